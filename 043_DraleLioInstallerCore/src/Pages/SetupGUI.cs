/*
 * Builds the list of deployment workflows that the installer's workflow browser page shows, and
 * turns a click on one of them into an OptionSelected event. SetPageData runs each time the page
 * loads. If a "System Check.deploy" file sits next to the running executable, that file is the
 * only item listed and the main window's version texts are filled in. Otherwise the page reads
 * every .deploy file from the assembly folder and the program-data cache, sets a tooltip
 * explaining why an item cannot be applied, and drops items whose version does not match the
 * installer. It then renames, adds, removes and reorders Repair, Upgrade, Uninstall and Deploy
 * entries according to which products are installed. The resulting ConfigurationItemManager
 * becomes the DataContext, and ButtonClick reads the chosen item back from the button's Tag, where
 * a " /u" suffix on Filename marks an uninstall.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using System.Windows;
using jaltaRen.BAL.Settings;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DraleLio.Installer.Core.UserControls;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for WorkflowBrowserPage.xaml
    /// </summary>
    public partial class WorkflowBrowserPage : BasePage
    {
        /// <summary>
        /// Event that gets fired when a mode has been selected.
        /// </summary>
        public event EventHandler<LoadConfigEventArgs> OptionSelected;

        /// <summary>
        /// Constructor for installer page.
        /// </summary>
        public WorkflowBrowserPage()
        {
            // Any exception from InitializeComponent or logging is logged as fatal and swallowed,
            // so the page is still constructed, possibly without its XAML content.
            try
            {
                Logger.Log(Level.Debug, "Starting WorkflowBrowserPage's constructor");
                InitializeComponent();
                IsValid = true;
                
                Name = GetType().Name;

                Logger.Log(Level.Debug, "Finished WorkflowBrowserPage's constructor");
                
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "Exception caught in WorkflowBrowserPage: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Gets/sets configuration item manager.
        /// </summary>
        public ConfigurationItemManager ConfigurationItemManager { get; set; }

        /// <summary>
        /// Method that is run every time the page is loaded to bind data to the page's objects.
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log (Level.Info, "Started WorkflowBrowserPage Setting Data");
            // A new manager and an empty list are created on every call, so items from an earlier
            // load never carry over.
            ConfigurationItemManager = new ConfigurationItemManager();
            ConfigurationItemManager.ConfigurationItems = new List<ConfigurationItem>();
            var exePath = Process.GetCurrentProcess().MainModule.FileName;
            // Keeps everything up to the last backslash of the executable path, so for example
            // C:\Setup\Installer.exe gives C:\Setup\System Check.deploy.
            string systemCheckPath = exePath.Substring(0, exePath.LastIndexOf("\\")) + "\\System Check.deploy";

            List<string> deployFiles = new List<string>();

			// When the system check file exists, it is the only item listed, and the folder scan
			// and all repair, uninstall and ordering logic below are skipped.
			if (File.Exists(systemCheckPath))
			{
				ConfigurationData systemCheckData = DraleLio.Installer.Core.Data.ConfigurationData.Read(systemCheckPath);
				ConfigurationItemManager.ConfigurationItems.Add(new Data.ConfigurationItem()
				{
					CanRunWorkflow = systemCheckData.CanApply, 
					Filename = systemCheckPath, 
					Upgrade = systemCheckData.IsUpgrade, 
					Name = systemCheckData.DeploymentName, 
					BackgroundColor = systemCheckData.BackgroundColor,
					HotfixNumber = systemCheckData.HotfixNumber,
					Tooltip = "Used to verify if your system is compatible with the version of software that you plan on installing"
				});
				// Window.GetWindow only finds a window once the page is hosted, and the as-cast
				// yields null for any other window type, so this branch needs the page to sit
				// inside a MainWindow when SetPageData runs.
				MainWindow mainWindow = Window.GetWindow(this) as MainWindow;
				mainWindow.SCUVersion.Visibility = Visibility.Visible;
				mainWindow.MyVersion.Visibility = Visibility.Visible;
				mainWindow.MyVersion.Text = string.Format(MainWindow.VersionString, systemCheckData.Version);
				mainWindow.SCUVersion.Text = string.Format(MainWindow.SysCheckString, systemCheckData.SCUVersion);
				mainWindow.RecalculateBaselineMainText();
				DataContext = ConfigurationItemManager;
			}
			else
			{

				// The scan uses the folder of this assembly's file, which need not be the
				// executable folder used for the system check path above.
				string[] jobfiles = Directory.GetFiles(new FileInfo(Assembly.GetAssembly(typeof(WorkflowBrowserPage)).Location).Directory.FullName, "*.deploy");

				// ReorderFiles shifts elements inside jobfiles itself, so the array added next
				// already has the first Enterprise Server file at the front.
				ReorderFiles(jobfiles);

				deployFiles.AddRange(jobfiles);
				Logger.Log(this, Level.Info, "Found {0} deployment workflows in the current location", deployFiles.Count);

				// Checks if the program data cache exists, and it exists then reads the files from this folder
				string programDataDraleLioSetup = Common.ProgramDataDraleLioSetup;
				// Cache files are appended after the local ones, and nothing removes duplicates,
				// so a deployment present in both places can appear twice.
				if (Directory.Exists(programDataDraleLioSetup))
				{
					string[] files = Directory.GetFiles(programDataDraleLioSetup, "*.deploy");
					Logger.Log(Level.Info, "Found {0} deployment workflows in the program data cache", files.Length);
					deployFiles.AddRange(files);
				}


				foreach(string file in deployFiles)
				{
					// A file for which Read returns null is skipped without any log entry.
					ConfigurationData config = ConfigurationData.Read(file);

					if (config != null)
					{
						// This default tooltip is kept for applicable items; the branches below
						// replace it only when CanApply is false, using the first reason in their
						// order that holds.
						string tooltip = string.Format("Deploy {0} version {1}", config.DeploymentName, config.Version);

						// Hotfixes check installer/system version mismatch, then already applied,
						// then server not installed, then a generic message. Other types check
						// non-upgradeable version, then installer older than system, then invalid
						// upgrade path, then fall back to a co-location message.
						if (!config.CanApply)
						{
							Logger.Log(Level.Debug, "workflow cannot be applied.");
							if (config.DeploymentType == DeploymentType.Hotfix)
							{
								Logger.Log(Level.Debug, "hotfix, service pack, or fix pack detected..");
								
								string hotfixNumber = config.HotfixNumber;
								if(!VersionUtility.CheckDoesVersionOfInstallerMatchVersionOf())
								{
									tooltip = LogErrorAndGetIncompatibleVersionTooltipText();
								}
								else if (Hotfix.HasBeenApplied(hotfixNumber))
								{
									tooltip = string.Format("Hotfix {0} has already been applied.", hotfixNumber);
								}
								else if (!Server.Installed)
								{
									tooltip = string.Format("This deployment must only be performed on the {0}", config.RequiresPackage);
								}
								else
								{
									tooltip = string.Format("Cannot apply this workflow on {0} version {1}", string.Join(", ",Utility.ListDeployedPackages()), SettingsCommonWrapper.ProductVersion);
								}
							}							
							else if (!VersionUtility.IsValidUpgradeableVersion())
							{
								Logger.Log(Level.Debug, "not a valid upgradeable version.");
								tooltip = string.Format("This action cannot be performed on a system with version {0}. You must perform a clean install.", SettingsCommonWrapper.ProductVersion);
							}
							else if (VersionUtility.CheckIsVersionOfInstallerLessThanVersionOfSystem())
							{
								tooltip = LogErrorAndGetIncompatibleVersionTooltipText();
							}
							else if (!VersionUtility.IsValidUpgradePath(out string latestVersion))
							{
								Logger.Log(Level.Debug, "not a valid upgrade path.");
								tooltip = string.Format("This action cannot be performed on a system with version {0}. You must perform an upgrade to {1}.", SettingsCommonWrapper.ProductVersion, latestVersion);
							}
							else
							{
								Logger.Log (Level.Debug, "cannot colocate this deployment.");
								tooltip = string.Format ("Cannot co-locate this deployment with {0}", string.Join(", ",Utility.ListDeployedPackages()));
							}
						}

						// An item is listed only when its file version matches the installer, even
						// if it could be applied; mismatched files are only logged.
						if (VersionUtility.CheckDoesVersionOfInstallerMatchVersionOf(config.Version))
						{
							ConfigurationItemManager.ConfigurationItems.Add(new Data.ConfigurationItem()
							{
								CanRunWorkflow = config.CanApply, Filename = file, Upgrade = config.IsUpgrade, Name = config.DeploymentName, BackgroundColor = config.BackgroundColor, Tooltip = tooltip, HotfixNumber = config.HotfixNumber
							});
						}
						else
						{
							Logger.Log(Level.Warn, "Version of workflow {0} doesn't match with the current version. Workflow version: {1}. Current version: {2}. Skipping this workflow.", config.DeploymentName, config.Version, VersionUtility.AssemblyVersion);
						}
					}
				}

				Logger.Log(Level.Debug, "Finished detecting workflows.");

				// Gets called after detecting deployment workflows, as no installation workflow will be found if there is no matching deployment workflow
				// No deployments may be found if the installer isn't quite informed enough about what has been installed on the machine
				// Such as if the computer doesn't have a product key, or if the installation has not been connected to the license server yet
				var repairWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.StartsWith("Repair "));
				// With no ready-made repair item, the installed products decide which entry is
				// renamed. Server and archive are exclusive, with server checked first. The client
				// and remote checks run afterwards and reassign repairWorkflow, so it holds the
				// result of the last check that ran, even when that lookup found nothing.
				if (repairWorkflow == null)
				{
                    
					Logger.Log(Level.Debug, "No repair workflow found.");
					//For backwards compatibility
					RemoveInvalidDeployments();
				    if (SettingsServerWrapper.Installed)
				    {
				        repairWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.StartsWith("Enterprise Server"));
				        if (repairWorkflow != null)
				        {
				            // The Upgrade flag picks the prefix; for example "Enterprise Server"
				            // with Upgrade false becomes "Repair Enterprise Server".
				            repairWorkflow.Name = String.Format(repairWorkflow.Upgrade ? "Upgrade {0}" : "Repair {0}",
				                repairWorkflow.Name);
				        }
				        else
				        {
				            Logger.Log(Level.Warn, "Enterprise Server deployment detected, but no enterprise server workflow found.");
				        }
				    }
				    else if (SettingsArchiveWrapper.Installed)
				    {
				        repairWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.StartsWith("Archive Server"));
				        if (repairWorkflow != null)
				        {
				            repairWorkflow.Name = String.Format(repairWorkflow.Upgrade ? "Upgrade {0}" : "Repair {0}", repairWorkflow.Name);
				        }
				        else
				        {
				            Logger.Log(Level.Warn, "Archive Server deployment detected, but no archive server workflow found.");
				        }
				    }
				    else
				    {
				        Logger.Log(Level.Debug, "No enterprise or archive server deployment detected.");
						//Since we didn't detect an enterprise or archive server installation, make sure the menu items say deploy (and not repair)
					    foreach (var item in ConfigurationItemManager.ConfigurationItems.Where(c => c.Name.StartsWith("Enterprise Server") || c.Name.StartsWith("Archive Server")))
					    {
							if(item != null)
								item.Name = string.Format("Deploy {0}", item.Name);
						}
				    }

					if (SettingsClientWrapper.Installed)
				    {
						Logger.Log(Level.Debug, "Client deployment detected.");
						repairWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.StartsWith("Client Component Pack"));
				        if (repairWorkflow != null)
				        {
				            repairWorkflow.Name = String.Format(repairWorkflow.Upgrade ? "Upgrade {0}" : "Repair {0}", repairWorkflow.Name);
				        }
				    }

				    if (SettingsRemoteServerWrapper.Installed)
				    {
						Logger.Log(Level.Debug, "Remote server deployment detected.");
						repairWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.StartsWith("Remote Server Pack"));
				        if (repairWorkflow != null)
				        {
				            repairWorkflow.Name = String.Format(repairWorkflow.Upgrade ? "Upgrade {0}" : "Repair {0}", repairWorkflow.Name);
				        }
				    }
				}
				else
				{
					RemoveInvalidDeployments();

					Logger.Log(Level.Debug, "Pre-existing repair workflow detected.");
					// Removing "Repair " gives the plain name of the same product's deploy entry;
					// for example "Repair Client" finds "Client". That entry is removed so the
					// product is offered only as a repair.
					var uninstallWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.Equals(Regex.Replace(repairWorkflow.Name, "Repair ", string.Empty)));
				    if (uninstallWorkflow != null) ConfigurationItemManager.ConfigurationItems.Remove(uninstallWorkflow);
				}

			    if (repairWorkflow != null)
				{
					// All three prefixes are stripped to get the bare product name; for example
					// "Upgrade Enterprise Server" becomes "Enterprise Server", which is used in
					// the uninstall label and tooltip.
					string repairName = Regex.Replace(repairWorkflow.Name, "Repair ", string.Empty);
					repairName = Regex.Replace(repairName, "Upgrade ", string.Empty);
					repairName = Regex.Replace(repairName, "Deploy ", string.Empty);
					// Ensures that the repair option doesn't have a strikethrough 
					// Uses a different string to indicate repairing in different environment
					if (VersionUtility.CheckDoesVersionOfInstallerMatchVersionOf())
					{
					    // The uninstall entry reuses the repair file with " /u" appended, which
					    // ButtonClick detects and strips. It is runnable whenever the system
					    // version is not upgradeable or the upgrade path is invalid; otherwise it
					    // follows the repair item's CanRunWorkflow.
					    ConfigurationItemManager.ConfigurationItems.Add(new Data.ConfigurationItem()
					    {
					        CanRunWorkflow = !VersionUtility.IsValidUpgradeableVersion() ||
					                         !VersionUtility.IsValidUpgradePath() || repairWorkflow.CanRunWorkflow,
					        Upgrade = repairWorkflow.Upgrade,
					        Filename = string.Format("{0} /u", Regex.Replace(repairWorkflow.Filename, "Repair ", "")),
					        Name = string.Format("Uninstall {0}", repairName),
					        BackgroundColor = repairWorkflow.BackgroundColor,
					        Tooltip = string.Format("Uninstall {0} version {1}", repairName, VersionUtility.AssemblyVersion)
					    });
					}
					else if (VersionUtility.CheckIsVersionOfInstallerHigherThanVersionOfSystem() && SettingsCommonWrapper.ProductVersion != "0.0.0.0")
					{
						repairWorkflow.Name = Regex.Replace(repairWorkflow.Name, "Repair ", "Repair Upgrade to ");
					}
					else
					{
						Logger.Log(Level.Warn, "The Deploy File {0} version does not match the installer version {1}. Skipping deploy file.", repairWorkflow.Filename, VersionUtility.AssemblyVersion);
					}
				}

				// The uninstall item is moved to index 0 first and the repair item second, so
				// repair ends up first and uninstall second before the final sort.
				var uninstallEnterpriseServicesWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.StartsWith("Uninstall "));
				if (uninstallEnterpriseServicesWorkflow != null)
				{
					ConfigurationItemManager.ConfigurationItems.Remove(uninstallEnterpriseServicesWorkflow);
					ConfigurationItemManager.ConfigurationItems.Insert(0, uninstallEnterpriseServicesWorkflow);
				}

				if (repairWorkflow != null)
				{
					ConfigurationItemManager.ConfigurationItems.Remove(repairWorkflow);
					ConfigurationItemManager.ConfigurationItems.Insert(0, repairWorkflow);
				}

				if (SettingsCommonWrapper.ProductVersion == "0.0.0.0" || !Server.Installed)
				{
					var optionWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.Contains("Update License"));
					if (optionWorkflow != null) ConfigurationItemManager.ConfigurationItems.Remove(optionWorkflow);
				}

			    // If any item carries a hotfix number, every item without one is removed,
			    // including a repair or uninstall entry that has none, so only hotfixes remain.
			    if (DoesHotFixDeploymentExist())
			        ConfigurationItemManager.ConfigurationItems.RemoveAll(
			            item => string.IsNullOrEmpty(item.HotfixNumber));					
				
				// Adds a non-runnable placeholder so the list is never empty.
				if(!ConfigurationItemManager.ConfigurationItems.Any())
				{
					ConfigurationItemManager.ConfigurationItems.Add(new Data.ConfigurationItem()
					{
						CanRunWorkflow = false, Upgrade = false, Filename = string.Empty, Name = "No deployments found", BackgroundColor = string.Empty, Tooltip = "No deployments were found. If possible, please Repair product in Control Panel"
					});
				}

				// OrderBy is a stable sort on !CanRunWorkflow, so runnable items come first and
				// each group keeps its order; for example [Repair(no), Uninstall(yes), A(yes)]
				// becomes [Uninstall, A, Repair]. The DataContext is set after this so the binding
				// gets the sorted list.
				ConfigurationItemManager.ConfigurationItems = ConfigurationItemManager.ConfigurationItems.OrderBy(item => !item.CanRunWorkflow).ToList();
				DataContext = ConfigurationItemManager;
			}

			Logger.Log (Level.Info, "Finished WorkflowBrowserPage Setting Data");
        }


        /// <summary>
        /// The same resource format string is logged and returned, filled with the installer
        /// assembly version and the installed product version.
        /// </summary>
        private static string LogErrorAndGetIncompatibleVersionTooltipText()
        {
            Logger.Log(Level.Warn, Properties.Resources.ThisConfigurationOptionIsForDifferentVersion, VersionUtility.AssemblyVersion, SettingsCommonWrapper.ProductVersion);
            return string.Format(Properties.Resources.ThisConfigurationOptionIsForDifferentVersion, VersionUtility.AssemblyVersion, SettingsCommonWrapper.ProductVersion);
        }

        private bool DoesHotFixDeploymentExist()
        {
            // True when at least one listed item has a non-empty HotfixNumber.
            return ConfigurationItemManager.ConfigurationItems.Any(item => !string.IsNullOrEmpty(item.HotfixNumber));
        }

        /// <summary>
        /// Gets data from page if any.  This will always return null unless the page has data which it tracks.
        /// </summary>
        /// <returns></returns>
        public override BaseData GetPageData()
        {
            return null;
        }

        /// <summary>
        /// Handles the dockpanel click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DockPanelClick(object sender, RoutedEventArgs e)
        {
            // Leaving Handled false lets the click keep routing to other handlers.
            e.Handled = false;
        }

        /// <summary>
        /// Handles button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            // Only Button senders are handled, and the item is read from the button's Tag.
            if (!(sender is Button))
                return;

            Data.ConfigurationItem config = (sender as Button).Tag as Data.ConfigurationItem;

            // The " /u" suffix comes from the uninstall entry built in SetPageData; for example
            // "C:\x\A.deploy /u" gives isUninstall true and filename "C:\x\A.deploy".
            bool isUninstall = Regex.IsMatch(config.Filename, " /u$");
            string filename = Regex.Replace(config.Filename, " /u$", "");

            // If the deployment file is not a .deploy, doesn't set the uninstall flag and doesn't load the file into the installer's memory, and just launches it
            if (!filename.ToLower().EndsWith("deploy"))
            {
                // Files not ending in "deploy" (case-insensitive) are only opened through
                // explorer, and no event is raised.
                LaunchFilename(config);
                return;
            }

            if (isUninstall)
            {
                MetroMessageBox confirmUninstall = new MetroMessageBox()
                {
                    Message = "Are you sure you want to uninstall?",
                    Caption = "Warning",
                    Owner = Window.GetWindow(this)
                };
                confirmUninstall.ShowDialog();
                // Closing the dialog without an answer (None) is treated the same as No.
                if (confirmUninstall.Result == System.Windows.Forms.DialogResult.No || confirmUninstall.Result == System.Windows.Forms.DialogResult.None)
                {
                    return;
                }
            }

            if (!string.IsNullOrEmpty(config.HotfixNumber))
            {
                if (Hotfix.HasBeenApplied(config.HotfixNumber))
                {
                    MetroMessageBox prompHotFixForceDeploy = new MetroMessageBox()
                    {
                        Message = "This HotFix has already been applied. Are you sure you want to re-apply it?",
                        Caption = "Warning",
                        Owner = Window.GetWindow(this)
                    };
                    prompHotFixForceDeploy.ShowDialog();
                    if (prompHotFixForceDeploy.Result == System.Windows.Forms.DialogResult.No || prompHotFixForceDeploy.Result == System.Windows.Forms.DialogResult.None)
                        return;

                    // Re-applying a hotfix sets the shared ForceDeployAllFiles setting, and this
                    // method does not reset it afterwards.
                    Properties.Settings.Default.ForceDeployAllFiles = true;
                }
            }

            // The event is raised only when there is a subscriber, and it carries the path without
            // " /u" together with the Uninstall and Upgrade flags.
            if (OptionSelected != null)
                OptionSelected(this, new LoadConfigEventArgs() { ConfigFile = filename, Uninstall = isUninstall, Upgrade = config.Upgrade });
        }

        /// <summary>
        /// Launches application associated with given file extension specified by filename.
        /// </summary>
        /// <param name="configToLoad"></param>
        private static void LaunchFilename(Data.ConfigurationItem configToLoad)
        {
            Logger.Log(Level.Info, "Non-workflow was selected.  Attempting to execute: " + configToLoad.Filename);
            
            // The quotes keep a path with spaces as one argument, so explorer opens the file with
            // its associated application.
            Process.Start("explorer.exe", string.Format("\"{0}\"", configToLoad.Filename));            
                        
        }

        /// <summary>
        /// Calls parents focus method then calls base page loaded method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkflowBrowserLoaded(object sender, RoutedEventArgs e)
        {
            Focusable = true;
            // Focusable is set before the base handler runs.
            BasePage_Loaded(sender, e);
        }

        /// <summary>
        /// Sets control focus to false when this panel is unloaded.  This is so that the panel unloaded from the navigation service doesn't retain focus, which causes problems on loading users control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkflowBrowserUnloaded(object sender, RoutedEventArgs e)
        {
            Focusable = false;
        }

		/// <summary>
		/// Removes the deploy option for either enterprise service or archive server, depending on which one is installed.
		/// </summary>
		private void RemoveInvalidDeployments()
		{
			string deploymentToRemove = string.Empty;
			// If both products report installed, the server check wins and Archive Server is
			// removed; if neither does, the method returns without removing anything.
			if (SettingsServerWrapper.Installed)
			{
				Logger.Log(Level.Info, "RemoveInvalidDeployments() - Enterprise Server is installed, removing Archive Server deployment.");
				deploymentToRemove = "Archive Server";
			}
			else if (SettingsArchiveWrapper.Installed)
			{
				Logger.Log(Level.Info, "RemoveInvalidDeployments() - Archive server is installed, removing Enterprise Server deployment.");
				deploymentToRemove = "Enterprise Server";
			}

			if (string.IsNullOrEmpty(deploymentToRemove))
			{
				return;
			}

			// The match uses Contains, so an already prefixed name such as "Deploy Archive Server"
			// also matches; only the first match is removed.
			var optionWorkflow = ConfigurationItemManager.ConfigurationItems.FirstOrDefault(c => c.Name.Contains(deploymentToRemove));
			if (optionWorkflow != null)
			    ConfigurationItemManager.ConfigurationItems.Remove(optionWorkflow);
		}

		private void ReorderFiles(string[] files)
		{
			// The first Enterprise Server file is moved to position 0 and the other files keep
			// their order. For example, {A, B, Enterprise Server} becomes {Enterprise Server, A,
			// B}.
			if(files.Length > 1)
			{
				// Skipping the case where the Enterprise Server file is already first avoids a
				// pointless shift.
				if(Array.Exists(files, e => e.Contains("Enterprise Server")) && !files[0].Contains("Enterprise Server"))
				{
					int index = Array.FindIndex(files, e => e.Contains("Enterprise Server"));
					string enterprise = files[index];
					// Array.Copy handles an overlapping source and destination correctly, so the
					// first index entries move up one slot before the saved file is written to
					// slot 0.
					Array.Copy(files, 0, files, 1, index);
					files[0] = enterprise;
				}	
			}
		}
    }

    /// <summary>
    /// Class that holds data for a load config event.
    /// </summary>
    public class LoadConfigEventArgs : EventArgs
    {
        /// <summary>
        /// Gets/sets config filename.
        /// </summary>
        public string ConfigFile { get; set; }

        /// <summary>
        /// Gets/sets whether this workflow will be an uninstall or not.
        /// </summary>
        public bool Uninstall { get; set; }

        /// <summary>
        /// Gets/sets whether this is an upgrade workflow
        /// </summary>
        public bool Upgrade { get; set; }
    }
}
