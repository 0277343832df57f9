/*
 * Manages the plugins that the program installs into other host applications. It reads the list of
 * hosts from a plist next to the executable, finds which hosts and plugins are present, and
 * reports them. It installs, updates and removes plugins through a separate installer process that
 * must be launched first. It also moves obsolete plugins into a folder on the desktop and keeps a
 * core directory in the machine PATH. The registry value that holds the core executable path is
 * written or deleted through SetupCoreStartup. supportedHostApps is the shared state:
 * UpdateInstallStatus rebuilds it, and every install or status check walks it.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace Suitcase
{
    public class PluginManager
    {
        /// <summary>
        /// Folder created on the user's desktop to receive obsolete plugins.
        /// </summary>
        private const string kDisabledPluginFolderName = "Quavavan Disabled Plug-ins"; // Do not localize
        /// <summary>
        /// Name of the environment variable read at machine scope.
        /// </summary>
        private const string kSystemPathRegKey = "Path"; // Do not localize

        /// <summary>
        /// Read from the directory of the running executable.
        /// </summary>
        private const string kHostAppPlistName = "HostApp.plist"; // Do not localize

        /// <summary>
        /// Used both as the registry value name and as the file name of the core executable.
        /// </summary>
        private const string kFMCoreRegistryValueName = "FMCore.exe"; // Do not localize
        /// <summary>
        /// Subkey under HKEY_LOCAL_MACHINE that holds the core executable path.
        /// </summary>
        private const string kRegistrySCSubKeyPath = "SOFTWARE\\Quavavan\\Suitcase Fusion"; // Suitcase Fusion 18

        private const string kStandaloneModeCmdLineOption = "-standalone";

        /// <summary>
        /// Every file move, folder delete, plugin install and PATH write goes through this process
        /// object, so it must be launched before those calls.
        /// </summary>
        PluginInstallerProcess  installerProcess  = new PluginInstallerProcess();

        /// <summary>
        /// Host apps grouped by type. LoadHostAppData clears and refills this one instance.
        /// </summary>
        private Dictionary<HostAppType, List<HostApp>> supportedHostApps = new Dictionary<HostAppType, List<HostApp>>();

        #region Constructor

        public PluginManager()
        {
            // Constructing the manager already loads the plist, probes the hosts and reports the
            // result.
            UpdateInstallStatus();
        } // PluginManager()

        #endregion Constructor

        #region Properties
        /// <summary>
        /// Returns the live dictionary, so callers see its contents change when UpdateInstallStatus
        /// runs again.
        /// </summary>
        public Dictionary<HostAppType, List<HostApp>> SupportedHostApps
        {
            get
            {
                return supportedHostApps;
            }
        } // SupportedHostApps (property)

        #endregion Properties

        #region Public Methods

        public void InstallPlugins()
        {
            // Refreshes the host flags first, since AutoInstallPlugins decides what to do from
            // them.
            UpdateInstallStatus();
            // Passing false installs plugins into every installed host, not only into hosts that
            // already have one.
            AutoInstallPlugins(false);
        } // InstallPlugins()

        public void Uninstall()
        {
            // The refresh comes first so that UninstallPlugin sees current IsInstalled and
            // IsPluginInstalled flags.
            UpdateInstallStatus();
            AutoUninstallPlugins();
            SetupCoreStartup(false);
        } // Uninstall()

        public void SetupCoreStartup(bool install)
        {
            if (install)
            {
                // The path of the core executable next to this assembly is stored in the registry;
                // on removal the whole subkey is deleted instead.
                string pathToFMCore = GetPathToFMCoreExe();
                SetPathToFMCoreExe(pathToFMCore);
            }
            else
            {
                RemovePathToFMCoreExe();
            }
        } // SetupCoreStartup()

        #endregion Public Methods

        #region Private Methods - Plugin Installation

        private bool ObsoletePluginsAreInstalled()
        {
            bool    isInstalled = false;

            foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
            {
                foreach (HostApp hostApp in listOfHostApps.Value)
                {
                    if (hostApp.ObsoletePluginsAreInstalled())
                    {
                        isInstalled = true;
                        // Leaves only the inner loop; the outer loop keeps going, but the result
                        // stays true.
                        break;
                    }
                }
            }

            return isInstalled;
        } // ObsoletePluginsAreInstalled()

        private bool MoveObsoletePluginsToDisabledFolder()
        {
            if (ObsoletePluginsAreInstalled())
            {
                // Returns false only when this folder can't be created. It returns true in every
                // other case, including when no obsolete plugins exist.
                if (!Directory.Exists(DisabledPluginFolderPath()))
                {
                    try
                    {
                        Directory.CreateDirectory(DisabledPluginFolderPath());
                    }
                    catch (Exception)
                    {
                        // Failed to create Disabled Plugin folder; give up.
                        return false;
                    }
                }

                foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
                {
                    foreach (HostApp hostApp in listOfHostApps.Value)
                    {
                        foreach (string oldPluginName in hostApp.ObsoletePluginsToUninstall)
                        {
                            string oldPluginPath = Path.Combine(Path.Combine(hostApp.AppFolderPath, hostApp.PluginsFolder), oldPluginName);
                            // Only the last path segment is kept. Example: an entry
                            // "sub\Old.plugin" moves from the host's plugins folder to the
                            // disabled folder as "Old.plugin".
                            string newPluginPath = Path.Combine(DisabledPluginFolderPath(), Path.GetFileName(oldPluginName));

                            if (File.Exists(oldPluginPath) || Directory.Exists(oldPluginPath))
                            {
                                // Remove whatever already sits under the same name in the Disabled plugin folder, so the move can succeed...
                                if (File.Exists(newPluginPath) || Directory.Exists(newPluginPath))
                                {
                                    // Tried once: if DeleteFolder can't remove it, the move below
                                    // fails and is not reported here.
                                    installerProcess.DeleteFolder(Program.TheMainFrame, newPluginPath);
                                }

                                installerProcess.MoveFile(Program.TheMainFrame, oldPluginPath, newPluginPath);
                            }
                        }
                    }
                }
            }

            return true;
        } // MoveObsoletePluginsToDisabledFolder()

        private void DeleteFoldersToRemove()
        {
            // Remove any folders that were specified in the host plists

            foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
            {
                foreach (HostApp hostApp in listOfHostApps.Value)
                {
                    foreach (string folderPath in hostApp.FoldersToRemove)
                    {
                        // Each path is passed to the installer exactly as the host data gives it.
                        installerProcess.DeleteFolder(Program.TheMainFrame, folderPath);
                    }
                }
            }
        } // DeleteFoldersToRemove()

        private string DisabledPluginFolderPath()
        {
            // Always on the current user's desktop, whatever the host.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), kDisabledPluginFolderName);
        } // DisabledPluginFolderPath()

        private static string GetFMCoreDirectory(bool standalone)
        {
            string pathToFMCore = GetPathToFMCoreExeFromRegistry(standalone);
            // A null from the registry passes this check, and Path.GetDirectoryName(null) returns
            // null, which callers check for.
            if (pathToFMCore != string.Empty)
            {
                return Path.GetDirectoryName(pathToFMCore);
            }
            return string.Empty;
        }

        public static bool SystemPathEnvVarNeedsFixing()
        {
            bool    fixIsNeeded = false;

            // Machine scope reads the system-wide PATH, not the value of this process.
            string  systemPathValue = Environment.GetEnvironmentVariable(kSystemPathRegKey, EnvironmentVariableTarget.Machine);
            if (systemPathValue == null)
            {
                // That means there is no system path in the registry.... this should never happen.
                return false;
            }

            try
            {
                // fm core path
                string startupCorePath = GetFMCoreDirectory(false);
                // standalone core path
                string standaloneCorePath = GetFMCoreDirectory(true);
                // Falls back to the directory of the running executable when the registry gives
                // nothing.
                if ((standaloneCorePath == null) || (standaloneCorePath == string.Empty))
                {
                    standaloneCorePath = Path.GetDirectoryName(Application.ExecutablePath);
                }

                if (standaloneCorePath != string.Empty)
                {
                    bool    standaloneCorePathFound = false;

                    // Try to find the path.
                    foreach (string systemPathValueComponent in systemPathValue.Split(new char[] { ';' }))
                    {
                        // Suitcase's FMCore path should no longer be the system path (legacy of Suitcase 17)
                        if (string.Compare(startupCorePath + @"\", systemPathValueComponent, true) == 0)
                        {
                            // The startup core directory in PATH always means a fix is needed, no
                            // matter what the other entries hold.
                            fixIsNeeded = true;
                            break;
                        }

                        if (string.Compare(standaloneCorePath + @"\", systemPathValueComponent, true) == 0)
                        {
                            standaloneCorePathFound = true;
                        }
                    }

                    // We didn't find *our* path so we need to add it.
                    if (!standaloneCorePathFound)
                    {
                        fixIsNeeded = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return fixIsNeeded;
        }

        private bool FixSystemPathEnvVar(IWin32Window parent)
        {
            bool    systemPathWasFixed = false;

            string  systemPathValue = Environment.GetEnvironmentVariable(kSystemPathRegKey, EnvironmentVariableTarget.Machine);
            if (systemPathValue == null)
            {
                // That means there is no system path in the registry.... this should never happen.
                return false;
            }

            try
            {
                // fm core path
                string startupCorePath = GetFMCoreDirectory(false);
                // standalone core path
                string standaloneCorePath = GetFMCoreDirectory(true);
                if ((standaloneCorePath == null) || (standaloneCorePath == string.Empty))
                {
                    standaloneCorePath = Path.GetDirectoryName(Application.ExecutablePath);
                }

                // Rebuilt from scratch: kept entries are each followed by ';', and the standalone
                // core entry goes last.
                StringBuilder newSystemPathValue = new StringBuilder();

                // Try to find the path.
                string[] pathValueComponents = systemPathValue.Split(new char[] { ';' });
                // Example: with standalone directory S, "A;S\;B" becomes "A;B;S\", because the old
                // entry is dropped and re-added at the end.
                for (int i = 0; i < pathValueComponents.Length; i++)
                {
                    // Drop any existing core path entries; the standalone path is appended below.
                    if ((string.Compare(startupCorePath + @"\", pathValueComponents[i], true) == 0) || (string.Compare(standaloneCorePath + @"\", pathValueComponents[i], true) == 0))
                    {
                        continue;
                    }

                    // Build up the new path value.
                    newSystemPathValue.Append(pathValueComponents[i]);
                    newSystemPathValue.Append(';');
                }

                // Always add the standalone core path.
                if (standaloneCorePath != string.Empty)
                {
                    // With the trailing backslash, the form that SystemPathEnvVarNeedsFixing finds.
                    newSystemPathValue.Append(standaloneCorePath + @"\");

                    // Nothing is written when the standalone directory is empty, and in that case
                    // the method returns false.
                    systemPathWasFixed = installerProcess.SetPathEnvironmentVariable(parent, newSystemPathValue.ToString());
                }
            }
            catch (Exception)
            {
            }

            return systemPathWasFixed;
        }

        public int AutoInstallPlugins(bool updateOnly)
        {
            int     properlyInstalledPluginCount = 0;

            // Nothing to do if plugins are up to date
            if (PluginsAreInstalledForAllHostApps() == false || InstalledPluginsAreUpToDate() == false)
            {
                // Make sure installer is launched for plugin installation
                if (installerProcess.Launch(Program.TheMainFrame) == false)
                {
                    Trace.Write("*** ERROR in AutoInstallPlugins:  installerProcess.Launch() failed.\n");
                    Trace.Flush();
                }
                else
                {
                    Trace.Write("AutoInstallPlugins:  installerProcess is running.\n");
                    Trace.Flush();

                    // Sometimes the system path is not fixed: 0000661: Certain system path environment variables not correctly installed at end of fresh install
                    // Check everytime, in case there is some conflict with custom installs...?
                    if (SystemPathEnvVarNeedsFixing())
                    {
                        FixSystemPathEnvVar(Program.TheMainFrame);
                    }

                    foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
                    {
                        foreach (HostApp hostApp in listOfHostApps.Value)
                        {
                            if (hostApp.IsInstalled)
                            {
                                // With updateOnly, hosts without a plugin are skipped, so only
                                // existing plugins are refreshed.
                                if (updateOnly == false || hostApp.IsPluginInstalled == true)
                                {
                                    // Install/update plugin if plugin is not up to date
                                    if (hostApp.IsPluginUpToDate == false)
                                    {
                                        // Only a successful install reloads the host's plugin data
                                        // and counts toward the result.
                                        if (installerProcess.InstallPlugin(Program.TheMainFrame, hostApp))
                                        {
                                            hostApp.LoadInstalledPlugin();
                                            ++properlyInstalledPluginCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // These two steps run on every call, even when nothing was installed or the launch
            // failed.
            DeleteFoldersToRemove();
            MoveObsoletePluginsToDisabledFolder();

            Trace.Write(string.Format("AutoInstallPlugins:  Returning {0} (number of plugins installed)\n", properlyInstalledPluginCount));
            Trace.Flush();

            return properlyInstalledPluginCount;
        } // AutoInstallPlugins()

        private int AutoUninstallPlugins()
        {
            int     properlyUninstalledPluginCount = 0;

            // Make sure installer is launched for plugin installation
            if (installerProcess.Launch(Program.TheMainFrame) == false)
            {
                Trace.Write("*** ERROR in AutoUninstallPlugins:  installerProcess.Launch() failed.\n");
                Trace.Flush();
            }
            else
            {
                Trace.Write("AutoUninstallPlugins:  installerProcess is running.\n");
                Trace.Flush();

                // Uninstall the plugin of every installed host app
                foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
                {
                    foreach (HostApp hostApp in listOfHostApps.Value)
                    {
                        if (hostApp.IsInstalled)
                        {
                            UninstallPlugin(hostApp);
                            // Counted for every installed host, whatever UninstallPlugin returns
                            // for it.
                            ++properlyUninstalledPluginCount;
                        }
                    }
                }
            }

            Trace.Write(string.Format("AutoUninstallPlugins:  Returning {0} (number of plugins removed)\n", properlyUninstalledPluginCount));
            Trace.Flush();

            // The host list is reloaded only when at least one host was counted.
            if (properlyUninstalledPluginCount > 0)
            {
                UpdateInstallStatus();
            }

            return properlyUninstalledPluginCount;
        } // AutoUninstallPlugins()

        public bool InstallPlugin(HostApp hostApp)
        {
            bool    pluginInstalled = false;

            // Make sure installer is launched for plugin installation
            if (installerProcess.Launch(Program.TheMainFrame) == false)
            {
                Trace.Write("*** ERROR in AutoInstallPlugins:  installerProcess.Launch() failed.\n");
                Trace.Flush();
                return false;
            }

            // The PATH check and repair run before the install, as in AutoInstallPlugins.
            if (SystemPathEnvVarNeedsFixing())
            {
                FixSystemPathEnvVar(Program.TheMainFrame);
            }

            // A host that isn't installed returns false without any install attempt.
            if (hostApp.IsInstalled)
            {
                pluginInstalled = installerProcess.InstallPlugin(Program.TheMainFrame, hostApp);
                if (pluginInstalled)
                {
                    hostApp.LoadInstalledPlugin();
                }
            }

            return pluginInstalled;
        } // InstallPlugin()

        public bool UninstallPlugin(HostApp hostApp)
        {
            bool    pluginUninstalled = false;

            // Acts only when both the host and its plugin are present; otherwise it returns false.
            if (hostApp.IsInstalled == true && hostApp.IsPluginInstalled == true)
            {
                // The host is passed by ref, so the installer may replace the local reference; the
                // reloaded plugin data is then read from that object.
                pluginUninstalled = installerProcess.UninstallPlugin(Program.TheMainFrame, ref hostApp);
                if (pluginUninstalled)
                {
                    hostApp.LoadInstalledPlugin();
                }
            }

            return pluginUninstalled;
        } // UninstallPlugin()

        /// <summary>
        /// Rebuilds the host list from the plist, finds installed hosts and reports the installed
        /// hosts and plugins by display name. If loading fails, it reports nothing and returns
        /// false.
        /// </summary>
        public bool UpdateInstallStatus()
        {
            bool    installerValid = false;

            if (LoadHostAppData())
            {
                // A host that isn't found is reported as not installed; the others still are.
                FindInstalledHostApps();

                List<string>    installedHostApps   = new List<string>();
                List<string>    installedPlugins    = new List<string>();

                foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
                {
                    foreach (HostApp hostApp in listOfHostApps.Value)
                    {
                        // Runs for every host before IsPluginInstalled is read below.
                        hostApp.DeterminePluginInstallStatus();

                        if (hostApp.IsInstalled)
                        {
                            installedHostApps.Add(hostApp.DisplayName);

                            if (hostApp.IsPluginInstalled)
                            {
                                installedPlugins.Add(hostApp.DisplayName);
                            }
                        }
                    }
                }

                // Both lists hold display names. A plugin is listed only when its host is
                // installed as well.
                UICore.UICoreManager.Instance.ReportInstalledPlugins(installedHostApps, installedPlugins);
                installerValid = true;
            }

            return installerValid;
        } // UpdateInstallStatus()

        public bool PluginsAreInstalledForAllHostApps()
        {
            foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
            {
                foreach (HostApp hostApp in listOfHostApps.Value)
                {
                    // Hosts that aren't installed are ignored; an empty host list gives true.
                    if (hostApp.IsInstalled && !hostApp.IsPluginInstalled)
                    {
                        return false;
                    }
                }
            }

            return true;
        } // PluginsAreInstalledForAllHostApps()

        public bool InstalledPluginsAreUpToDate()
        {
            foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
            {
                foreach (HostApp hostApp in listOfHostApps.Value)
                {
                    // Note: Explicitly check if obsolete plugins are installed, since they won't be counted as an installed plugin, but do require some special handling (removal by moveing to Disabled folder)...
                    if (hostApp.ObsoletePluginsAreInstalled() || (hostApp.IsPluginInstalled && hostApp.InstalledPlugin.Version != hostApp.LatestAvailablePlugin.Version))
                    {
                        return false;
                    }
                }
            }

            return true;
        } // InstalledPluginsAreUpToDate()

        bool PromptToUpdatePlugins()
        {
            Win32.TaskDialogButton[] buttons = new Win32.TaskDialogButton[]
            {
                new Win32.TaskDialogButton(Win32.TaskDialogResult.Yes, SuitcaseResources.PluginInstallButton),
                new Win32.TaskDialogButton(Win32.TaskDialogResult.No,  SuitcaseResources.No)
            };

            // True only when the user picks the install button.
            return Win32.TaskDialog.Show(Program.TheMainFrame, SuitcaseResources.ApplicationName, SuitcaseResources.PluginInstallMessage, null, buttons, Win32.TaskDialogIcon.Information) == DialogResult.Yes;
        } // PromptToUpdatePlugins()

        public bool ExitInstallerProcess()
        {
            return installerProcess.Exit();
        } // ExitInstallerProcess()

        #endregion Private Methods - Plugin Installation
        
        #region Private Methods - Host Data

        bool LoadHostAppData()
        {
            // The hosts are cleared first, so a failed load leaves only the hosts read before the
            // failure.
            bool    plistValid = true;

            // Delete any existing plist data
            ClearPListData();

            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are parsed, since plist files usually carry a DOCTYPE, and the null
                // resolver stops external resources from being fetched.
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                XmlDocument plistContents = new XmlDocument();
                using (XmlReader plistReader = XmlReader.Create(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), kHostAppPlistName), readerSettings))
                {
                    plistContents.Load(plistReader);
                }

                string appName = String.Empty;

                // Expects a dict under the root element whose children alternate key and dict.
                // Each dict becomes a host named by the key just before it.
                XmlNode xmlNode = plistContents.DocumentElement.SelectSingleNode("dict");
                if (xmlNode != null)
                {
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        if (node.Name == "key")
                        {
                            appName = node.InnerText;
                        }
                        else if (node.Name == "dict" && appName != String.Empty)
                        {
                            HostApp hostApp = new HostApp(appName);
                            hostApp.LoadFromXML(node);
                            // The first host of each type creates that type's list; later hosts of
                            // the same type are appended.
                            if (supportedHostApps.ContainsKey(hostApp.HostAppType) == false)
                            {
                                supportedHostApps[hostApp.HostAppType] = new List<HostApp>();
                            }

                            supportedHostApps[hostApp.HostAppType].Add(hostApp);
                            appName = String.Empty;
                        }
                    }
                }
                else
                {
                    plistValid = false;
                }
            }
            catch (XmlException e)
            {
                Trace.Write(string.Format("*** XmlException in LoadHostAppData on SourceUri \"{0}\":\n    {1}\n", e.SourceUri, e.Message));
                Trace.Flush();
                plistValid = false;
            }

            // If everything is good, try to load the available plugin for each application
            if (plistValid)
            {
                foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
                {
                    foreach (HostApp hostApp in listOfHostApps.Value)
                    {
                        hostApp.LoadAvailablePlugin();
                    }
                }
            }

            return plistValid;
        } // LoadHostAppData()

        void ClearPListData()
        {
            supportedHostApps.Clear();
        } // ClearPListData()

        bool FindInstalledHostApps()
        {
            bool    hostAppsFound = true;

            foreach (KeyValuePair<HostAppType, List<HostApp>> listOfHostApps in supportedHostApps)
            {
                foreach (HostApp hostApp in listOfHostApps.Value)
                {
                    // Every host is still probed after a failure; the result is false when any
                    // host was not found.
                    if (!hostApp.FindInstalledLocation())
                    {
                        hostAppsFound = false;
                    }
                }
            }

            return hostAppsFound;
        } // FindInstalledHostApps()

        #endregion Private Methods - Host Data
                
        #region Private Methods - Core Registry

        private static string GetRegistrySubKeyName()
        {
            return kRegistrySCSubKeyPath;
        } // GetRegistrySubKeyName()

        private static string GetPathToFMCoreExeFromRegistry(bool standalone)
        {
            string pathToFMCoreExe = "";

            try
            {
                // OpenSubKey returns null for a missing key, and the resulting exception is
                // swallowed, so "" is returned. A missing or non-string value gives null instead.
                using (RegistryKey coreKey = Registry.LocalMachine.OpenSubKey(GetRegistrySubKeyName()))
                {
                    pathToFMCoreExe = coreKey.GetValue(kFMCoreRegistryValueName) as string;
                }
            }
            catch
            {
            }

            return pathToFMCoreExe;
        } // GetPathToFMCoreExeFromRegistry()

        private static string GetPathToFMCoreExe()
        {
            // The assembly's CodeBase is a file URI, and LocalPath turns it into a file system
            // path whose directory holds the core executable.
            Uri uri = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);

            return Path.Combine(Path.GetDirectoryName(uri.LocalPath), kFMCoreRegistryValueName);
        } // GetPathToFMCoreExe()

        private void SetPathToFMCoreExe(string pathToFMCore)
        {
            try
            {
                // CreateSubKey opens the key or creates it. Failures such as missing rights are
                // swallowed, and nothing is reported.
                using (RegistryKey coreKey = Registry.LocalMachine.CreateSubKey(GetRegistrySubKeyName()))
                {
                    coreKey.SetValue(kFMCoreRegistryValueName, pathToFMCore);
                }
            }
            catch
            {
            }
        } // SetPathToFMCoreExe()

        private void RemovePathToFMCoreExe()
        {
            try
            {
                // Deletes the whole subkey. Any failure, including a missing key or one that has
                // subkeys, is swallowed.
                Registry.LocalMachine.DeleteSubKey(GetRegistrySubKeyName());
            }
            catch
            {
            }
        } // RemovePathToFMCoreExe()

        private string GetCoreCmdLineSwitch()
        {
            return kStandaloneModeCmdLineOption;
        } // GetCoreCmdLineSwitch()

        #endregion Private Methods - Core Registry
    }
}
