using System;
using System.Collections.Specialized;
using System.Diagnostics;

namespace Suitcase {
  // --------------------------------------------------------------------------------------
	/// <summary>
	/// This class encapsulates a suitcase plugin and 
	/// provides an easy way to get at the version
	/// </summary>
  public class Plugin
  {
    StringCollection pluginFiles = new StringCollection();
    StringCollection pluginDebugFiles = new StringCollection();

    public Plugin(string path)
    {
      pluginFiles.Add(path);
    }

    public Plugin(string pluginFilePath, string debugFilePath)
    {
      pluginFiles.Add(pluginFilePath);
      pluginDebugFiles.Add(debugFilePath);
    }

    public Plugin(StringCollection pluginFilePaths)
    {
      // The caller's collection is kept as is, not copied, so later changes to it show up in
      // PluginFiles.
      pluginFiles = pluginFilePaths;
    }

    public Plugin(StringCollection pluginFilePaths, StringCollection pluginDebugFilePaths)
    {
      pluginFiles = pluginFilePaths;
      pluginDebugFiles = pluginDebugFilePaths;
    }

    public StringCollection PluginFiles
    {
      get { return pluginFiles; }
    }

    public string PluginDebugFile 
      {
        get 
        {
          // With no debug file given, this returns an empty string instead of throwing.
          if(pluginDebugFiles.Count > 0)
          {
            return pluginDebugFiles[0]; 
          }

          return String.Empty;
        }
      }

		/// <summary>
		/// Returns the private build string from the file version info of the first plugin file
		/// </summary>
		public string Version
		{
			get 
			{ 
				try
				{
					return FileVersionInfo.GetVersionInfo(PluginFiles[0]).PrivateBuild;
				}
				catch(Exception)
				{
					return "0.0.0.0";
				}
  		}
		}
  }
}
