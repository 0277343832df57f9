using System;
using System.Globalization;
using System.Management;

namespace Quavavan.CoreServices
{

	public class SystemInfo
	{

	/// <summary>
	/// Find out if this machine is running Windows 2000
	/// </summary>
	/// <returns>True if the machine is running Windows 2000, else false</returns>
	public static bool IsWin2k()
		{
			// Version 5.0 on the NT platform is Windows 2000; 5.1 and later fail the Minor check.
			if( Environment.OSVersion.Platform == PlatformID.Win32NT &&
				Environment.OSVersion.Version.Major == 5        &&
				Environment.OSVersion.Version.Minor == 0 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	
		/// <summary>
		/// Get an OS name like "Windows Vista Ultimate (x86)"
		/// </summary>
		 public static string GetWindowsVersionName()
		{
			// Stays empty when no instance has a Caption, giving a result like " (x64)".
			string currentOS = string.Empty;

			// WMI query on Win32_OperatingSystem; Get() may be slow and can throw if the WMI
			// service is unavailable. The searcher and its results are disposed once read.
			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM  Win32_OperatingSystem"))
			using (ManagementObjectCollection osInstances = searcher.Get())
			{
				foreach (ManagementObject os in osInstances)
				{
                    object osSeriesPropertyValue = os.GetPropertyValue("Caption");
	
					if (osSeriesPropertyValue != null)
					{
						currentOS = osSeriesPropertyValue.ToString();
						// Only the first instance with a non-null Caption is used.
						break;
					}
				}
			}

			// Reflects the OS bitness, not the process, so a 32-bit process on 64-bit Windows
			// still reports x64.
			return(String.Format("{0} ({1})", currentOS, Environment.Is64BitOperatingSystem ? "x64" : "x86"));
		}

	/// <summary>
	/// Find out if this machine is running Vista or later
	/// </summary>
	/// <returns>True if the machine is running Windows Vista or later, else false</returns>
	public static bool IsVista()
	{
		// Major 6 and above covers Vista and every later release, and the platform is not checked.
		if (Environment.OSVersion.Version.Major >= 6)
			return true;

		return false;
	}

	/// <summary>
	/// Find out the user UI is in Japanese
	/// </summary>
	/// <returns>True if the UI is using Japanese, else false</returns>
	public static bool IsJapanese()
		{
			// find out if our UI mode is Eng or Jpn
			// use ThreeLetterISOLanguageName to make life easier. 
			if( CultureInfo.CurrentCulture.ThreeLetterISOLanguageName == "jpn" )
				{
					return true;
				}
			else
				{
					return false;
				}
		}
	
}
}
