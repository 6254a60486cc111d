/*
 * Runs the installer wizard's last page, which shows either an uninstall-complete message or the
 * post-install options (launch the app, start at logon, review release notes, customer experience
 * program). The constructor picks the panel from the shared
 * GlobalData.ConfigurationData.UninstallMode. SetPageData reads the FinishedData entry from that
 * same configuration to set texts and visibility by FinishedPageStyle and to load the checkbox
 * states. GetPageData writes the checkbox states back into that entry. The finish command handler
 * runs the launch action, may add a startup-folder shortcut through CreateShortcutTask, checks
 * whether a reboot is needed after uninstall, and then shuts the application down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Maintenance;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for FinishedPage.xaml
    /// </summary>
    public partial class FinishedPage : BasePage
    {
        /// <summary>
        /// Will override the default start button action
        /// </summary>
        private Action mNextClickAction;

        /// <summary>
        /// Format string whose {0} the constructor fills with the configuration's DeploymentName,
        /// exactly as stored.
        /// </summary>
        private const string cCUninstallString = "{0} has been successfully uninstalled.  Thank you for using our product!";

        /// <summary>
        /// Returns false unconditionally, so the wizard never skips this page in either install or
        /// uninstall mode.
        /// </summary>
        public override bool ShouldSkip
        {
            get
            {
                return false;
            }
        }

        public FinishedPage()
        {
            // The named controls used by SetToolTips and the panel switch below exist only after
            // InitializeComponent has run, so this order must be kept.
            InitializeComponent();
            this.SetToolTips();

            // Uses the runtime type name, so a subclass of this page takes that subclass's name
            // instead.
            this.Name = this.GetType().Name;

            // Only one of the two panels is visible at a time. Neither branch touches the install
            // controls, whose states are set later by SetPageData.
            if(GlobalData.ConfigurationData.UninstallMode)
            {
                this.UninstallPanel.Visibility = Visibility.Visible;
                this.InstallPanel.Visibility = Visibility.Collapsed;
                this.UninstallDescription.Text = string.Format(cCUninstallString, GlobalData.ConfigurationData.DeploymentName);
            }
            else
            {
                this.UninstallPanel.Visibility = Visibility.Collapsed;
                this.InstallPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Each tooltip is built from a header resource and a body resource, and is attached to the
        /// customer experience panel, the launch checkbox and the release notes checkbox.
        /// </summary>
        private void SetToolTips()
        {
            Logger.Log(Level.Verbose, "Started FinishedPage.SetToolTips");

            this.CustomerExperienceProgramPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.FinishedPageCEPHeaderToolTip, Properties.Resources.FinishedPageCEPBodyToolTip);
            this.launchAppCheck.ToolTip = Utility.CreateToolTip(Properties.Resources.FinishedPageLaunchHeaderToolTip, Properties.Resources.FinishedPageLaunchBodyToolTip);
            this.ReviewReleaseNotesBox.ToolTip = Utility.CreateToolTip(Properties.Resources.FinishedPageReviewReleaseNotesHeaderToolTip, Properties.Resources.FinishedPageReviewReleaseNotesBodyToolTip);

            Logger.Log(Level.Verbose, "Finished FinishedPage.SetToolTips");
        }

        /// <summary>
        /// Fills the install panel from FinishedData. Texts and visibility come from the style
        /// switch, and checkbox states come from the data after the switch. If the entry is missing
        /// or any step throws, the controls keep whatever the XAML or earlier steps gave them,
        /// because both exceptions are only logged.
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log(Level.Verbose, "FinishedPage.SetPageData started");
            try
            {
                //Remove the "Repair" word from the deployment name
                var deploymentName = Regex.Replace(GlobalData.ConfigurationData.DeploymentName, "Repair ", "");
                // The patterns hold no regex metacharacters, so they act as literal text. Every
                // occurrence is removed, not only a leading one. For example, "Repair Demo"
                // becomes "Demo". Only the launch descriptions formatted below use this trimmed
                // name.
                deploymentName = Regex.Replace(deploymentName, "Uninstall ", "");

                // The start-at-logon box starts enabled, and branches of the switch below that
                // hide it disable it. Only its checked state comes from the data.
                this.launchOnStartupCheck.IsEnabled = true;

                // Per the catch below, a missing FinishedData entry can surface as
                // KeyNotFoundException. The null check covers a lookup that returns nothing
                // instead.
                var data = GlobalData.ConfigurationData.GetDataForType<FinishedData>();
                if (data != null)
                {
                    //override the default start button action if set
                    if (data.LaunchAction != null)
                    {
                        // The stored action only runs from CommandBindingExecuted, and only when
                        // not in uninstall mode and when the launch checkbox is checked.
                        mNextClickAction = data.LaunchAction;
                    }

                    switch (data.FinishedPageStyle)
                    {
                        // These three styles have no application to launch, so launch,
                        // start-at-logon and release notes controls are hidden and disabled. The
                        // nested conditional picks the description: license uses the license text,
                        // rotateCreds uses the rotate-credentials text, and authentication falls
                        // through to the authentication text. Each is formatted with the trimmed
                        // name.
                        case FinishedPageType.license:
                        case FinishedPageType.authentication:
                        case FinishedPageType.rotateCreds:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Visibility = Visibility.Collapsed;
                            this.launchAppCheck.Visibility = Visibility.Collapsed;
                            this.launchAppCheck.IsEnabled = false;
                            this.launchAppCheck.IsChecked = false;
                            this.LaunchDescription.Text = string.Format(data.FinishedPageStyle == FinishedPageType.license
                                    ? Properties.Resources.FinishedPageLicenseDescription
                                    : data.FinishedPageStyle == FinishedPageType.rotateCreds
                                        ? Properties.Resources.FinishedPageRotateCredsDescription
                                        : Properties.Resources.FinishedPageAuthenticationDescription, deploymentName);

                            this.launchOnStartupCheck.IsEnabled = false;
                            this.launchOnStartupCheck.Visibility = Visibility.Collapsed;
                            this.launchOnStartupText.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotes.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotesBox.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotesBox.IsEnabled = false;

                            break;
                        // Keeps every control visible and only swaps in this style's texts, so
                        // both the launch and start-at-logon boxes stay usable.
                        case FinishedPageType.ignite:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Text = Properties.Resources.FinishedPageIgniteCheckboxText;
                            this.LaunchDescription.Text = string.Format(Properties.Resources.FinishedPageIgniteDescription, deploymentName);
                            this.launchOnStartupText.Text = Properties.Resources.FinishedPageOnStartupIgniteCheckboxText;
                            break;
                        // The description is assigned without string.Format, so it does not
                        // include the deployment name.
                        case FinishedPageType.frontend:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Visibility = Visibility.Collapsed;
                            this.launchAppCheck.Visibility = Visibility.Collapsed;
                            this.launchAppCheck.IsEnabled = false;
                            this.LaunchDescription.Text = Properties.Resources.FinishedPageFrontEndDescription;

                            this.launchOnStartupCheck.IsEnabled = false;
                            this.launchOnStartupCheck.Visibility = Visibility.Collapsed;
                            this.launchOnStartupText.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotes.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotesBox.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotesBox.IsEnabled = false;

                            break;
                        // Same control layout as the frontend case. Only the description resource
                        // differs, and it is also unformatted.
                        case FinishedPageType.remote:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Visibility = Visibility.Collapsed;
                            this.launchAppCheck.Visibility = Visibility.Collapsed;
                            this.launchAppCheck.IsEnabled = false;
                            this.LaunchDescription.Text = Properties.Resources.FinishedPageRemoteServerDescription;

                            this.launchOnStartupCheck.IsEnabled = false;
                            this.launchOnStartupCheck.Visibility = Visibility.Collapsed;
                            this.launchOnStartupText.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotes.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotesBox.Visibility = Visibility.Collapsed;
                            this.ReviewReleaseNotesBox.IsEnabled = false;

                            break;
                        // The launch box stays available but start-at-logon is hidden and
                        // disabled. Its text is still set, even though it is not shown.
                        case FinishedPageType.yse:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Text = Properties.Resources.FinishedPageYSECheckboxText;
                            this.LaunchDescription.Text = string.Format(Properties.Resources.FinishedPageYSEDescription, deploymentName);
                            this.launchOnStartupText.Text = Properties.Resources.FinishedPageOnStartupYSECheckboxText;
                            this.launchOnStartupCheck.IsEnabled = false;
                            this.launchOnStartupCheck.Visibility = Visibility.Collapsed;
                            this.launchOnStartupText.Visibility = Visibility.Collapsed;
                            break;
                        case FinishedPageType.ccc:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Text = Properties.Resources.FinishedPageCCCCheckboxText;
                            this.LaunchDescription.Text = string.Format(Properties.Resources.FinishedPageCCCDescription, deploymentName);
                            this.launchOnStartupText.Text = Properties.Resources.FinishedPageOnStartupCCCCheckboxText;
                            break;
                        case FinishedPageType.ccmweb:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Text = Properties.Resources.FinishedPageZenvafenWebCheckboxText;
                            this.LaunchDescription.Text = string.Format(Properties.Resources.FinishedPageZenvafenWebDescription, deploymentName);
                            this.launchOnStartupText.Text = Properties.Resources.FinishedPageOnStartupZenvafenWebCheckboxText;
                            break;
                        // The start-at-logon controls are collapsed but left enabled. IsChecked is
                        // still loaded from AddToStartup below, and the finish handler has an
                        // archive shortcut case, so a shortcut can still be created for this
                        // style.
                        case FinishedPageType.archive:
                            Logger.Log(Level.Debug, $"Setting Finished page to {data.FinishedPageStyle} mode");

                            this.launchAppText.Text = Properties.Resources.FinishedPageESMCheckboxText;
                            this.LaunchDescription.Text = string.Format(Properties.Resources.FinishedPageArchiveDescription, deploymentName);

                            this.launchOnStartupCheck.Visibility = Visibility.Collapsed;
                            this.launchOnStartupText.Visibility = Visibility.Collapsed;
                            break;
                        // Any other style takes all three texts directly from the data, with no
                        // resource lookup and no formatting.
                        default:
                            Logger.Log(Level.Debug, "Setting custom finished page");

                            this.launchAppText.Text = data.ProcessCheckboxText;
                            this.LaunchDescription.Text = data.ProcessDescription;
                            this.launchOnStartupText.Text = data.ProcessOnStartupCheckboxText;
                            break;
                    }

                    // Hidden, unlike Collapsed, keeps the panel's layout space, so the other
                    // controls do not shift when it is not shown.
                    this.CustomerExperienceProgramPanel.Visibility = data.DisplayCustomerExperienceProgram
                        ? Visibility.Visible
                        : Visibility.Hidden;

                    // Applied for every style, including those whose start-at-logon box is hidden
                    // above.
                    this.launchOnStartupCheck.IsChecked = data.AddToStartup;

                    // This runs after the switch, so it replaces any Visibility a case gave the
                    // release notes box. The IsEnabled = false set in some cases is not changed
                    // here.
                    this.ReviewReleaseNotesBox.Visibility = data.DisplayReviewReleaseNotes ? Visibility.Visible : Visibility.Hidden;
                    this.ReviewReleaseNotesBox.IsChecked = data.ReviewReleaseNotes;

                    this.launchAppCheck.IsChecked = data.IsLaunchApplicationChecked;
                }
            }
            catch (KeyNotFoundException)
            {
                /* No data found; set defaults, which has already been handled soo, just ignore this exception. */
                Logger.Log(Level.Debug, "No data found.  Setting defaults");
            }
            catch(Exception ex)
            {
                // Logged and not rethrown, so the page still opens with whatever settings were
                // applied before the failure.
                Logger.Log(Level.Error, "Exception caught while attempting to FinishedPage.SetPageData: " + ex);
            }

            Logger.Log(Level.Verbose, "FinishedPage.SetPageData finished");
        }

        /// <summary>
        /// Copies the three checkbox states into the FinishedData object held by the shared
        /// configuration and returns that same object. An indeterminate (null) IsChecked is stored
        /// as false.
        /// </summary>
        public override BaseData GetPageData()
        {
            Logger.Log(Level.Debug, "FinishedPage.GetPageData started");
            var data = GlobalData.ConfigurationData.GetDataForType<FinishedData>();

            data.IsLaunchApplicationChecked = this.launchAppCheck.IsChecked ?? false;
            data.ReviewReleaseNotes = this.ReviewReleaseNotesBox.IsChecked ?? false;
            data.AddToStartup = this.launchOnStartupCheck.IsChecked ?? false;

            Logger.Log(Level.Debug, "FinishedPage.GetPageData finished");
            return data;
        }

        void ProcessHyperlinkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Starts whatever string the command supplies as its parameter, then marks the event
            // handled so it does not route further.
            Process.Start(new ProcessStartInfo(e.Parameter as string));
            e.Handled = true;
        }

        /// <summary>
        /// The finish command is always allowed to run, regardless of page state.
        /// </summary>
        void CommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Order matters: launch action first, then the startup shortcut, then the reboot prompt in
        /// uninstall mode, and finally application shutdown.
        /// </summary>
        void CommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (!GlobalData.ConfigurationData.UninstallMode && (this.launchAppCheck.IsChecked ?? false) && this.mNextClickAction != null)
            {
                this.mNextClickAction();
            }

            // && binds tighter than ||, so this reads (not uninstall AND start-at-logon checked)
            // OR uninstall. In uninstall mode the shortcut block runs whatever the checkbox says.
            // When installing, it runs only if the box is checked.
            if (!GlobalData.ConfigurationData.UninstallMode && (this.launchOnStartupCheck.IsChecked ?? false) || GlobalData.ConfigurationData.UninstallMode)
            {
                var data = GlobalData.ConfigurationData.GetDataForType<FinishedData>();
                if (data != null)
                {
                    string shortcutName = string.Empty, pathToExecutable = string.Empty, pathToIcon = string.Empty;

                    // For ccc, ignite and yse, an Enterprise deployment points the shortcut at the
                    // application executable with an empty icon path. Any other deployment type
                    // points it at the AppStart launcher and borrows the application's executable
                    // for the icon. For example, ccc on a non-Enterprise deployment gives
                    // CCCStart.exe with the ContactCenterClient.exe icon. The ccmweb and archive
                    // cases use one fixed path for both.
                    switch (data.FinishedPageStyle)
                    {
                        case FinishedPageType.ccc:
                            shortcutName = Utility.StartupFolderShortcutNames[FinishedPageType.ccc];
                            pathToExecutable = GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise ? @"[INSTALLDIR]\Applications\ContactCenterClient\ContactCenterClient.exe" : @"[INSTALLDIR]\Applications\AppStart\CCCStart.exe";
                            pathToIcon = GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise ? "" : @"[INSTALLDIR]\Applications\ContactCenterClient\ContactCenterClient.exe";
                            break;
                        case FinishedPageType.ignite:
                            shortcutName = Utility.StartupFolderShortcutNames[FinishedPageType.ignite];
                            pathToExecutable = GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise ? @"[INSTALLDIR]\Applications\Ignite\Ignite.exe" : @"[INSTALLDIR]\Applications\AppStart\IgniteStart.exe";
                            pathToIcon = GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise ? "" : @"[INSTALLDIR]\Applications\Ignite\Ignite.exe";
                            break;
                        case FinishedPageType.yse:
                            shortcutName = Utility.StartupFolderShortcutNames[FinishedPageType.yse];
                            pathToExecutable = GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise ? @"[INSTALLDIR]\Applications\YSE\YourSiteExplorer.exe" : @"[INSTALLDIR]\Applications\AppStart\YSEStart.exe";
                            pathToIcon = GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.Enterprise ? "" : @"[INSTALLDIR]\Applications\YSE\YourSiteExplorer.exe";
                            break;
                        case FinishedPageType.ccmweb:
                            shortcutName = Utility.StartupFolderShortcutNames[FinishedPageType.ccmweb];
                            pathToExecutable = @"[INSTALLDIR]\Applications\ZENVAFENWebStub\ZENVAFENWebStub.exe";
                            pathToIcon = @"[INSTALLDIR]\Applications\ZENVAFENWebStub\ZENVAFENWebStub.exe";
                            break;
                        case FinishedPageType.archive:
                            shortcutName = Utility.StartupFolderShortcutNames[FinishedPageType.archive];
                            pathToExecutable = @"[INSTALLDIR]\Support\ElasticsearchManager\ElasticsearchManager.exe";
                            pathToIcon = @"[INSTALLDIR]\Support\ElasticsearchManager\ElasticsearchManager.exe";
                            break;
                        // Other styles leave shortcutName empty, which the check below treats as
                        // "no shortcut".
                        default:
                            break;
                    }

                    // No shortcut is created for the license style or when no name was chosen.
                    // Both authentication and custom styles land here with an empty name.
                    if (data.FinishedPageStyle != FinishedPageType.license && !string.IsNullOrEmpty(shortcutName))
                    {
                        // The bracketed tokens such as [STARTUP] and [INSTALLDIR] are passed to
                        // the task unresolved, as literal parameter values.
                        CreateShortcutTask task = new CreateShortcutTask
                        {
                            Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>{
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("shortcutPath", "[STARTUP]"),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("shortcutName", shortcutName),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("pathToExecutable", pathToExecutable),
                            new jaltaRen.Configuration.TaskManagement.TaskParameter("pathToIcon", pathToIcon),
                        }
                        };

                        task.Process();
                    }
                }
            }

            // Runs after the shortcut step and before shutdown, so the reboot prompt is shown
            // while the application is still running.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                if (IsRebootRequiredAfterUninstall())
                {
                    ActionList.DisplayRebootPendingMessageBox("A reboot is required to complete the uninstallation.  Please press yes to restart now, no to restart later. ");
                }
            }

            // Reached on every path through this handler, so pressing the finish command always
            // ends the installer.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Returns true in either of two cases: the pending-reboot task signals a restart by
        /// throwing RestartRequiredException, or any service from the configured list still exists
        /// on the machine. Otherwise it returns false.
        /// </summary>
        private static bool IsRebootRequiredAfterUninstall()
        {
            try
            {
                // RunAlways is set so the task runs on this call. Any exception other than
                // RestartRequiredException propagates to the caller.
                CheckForRebootPendingTask task = new CheckForRebootPendingTask { RunAlways = true };
                task.Process();
            }
            catch (RestartRequiredException)
            {
                return true;
            }

            // Builds a filter that is evaluated lazily: each enumeration, such as Any below and
            // any enumeration inside GetServicesDisplayNames, calls DoesServiceExist again for
            // every listed name.
            IEnumerable<string> serviceNames = Settings.Default.DraleLioServicesList.Cast<string>().Where(Service.DoesServiceExist);
            IEnumerable<string> serviceDisplayNames = Utility.GetServicesDisplayNames(serviceNames);

            // For example, if the list holds three service names and one still exists, Any returns
            // true and a reboot is reported.
            if (serviceNames.Any())
            {
                // Aggregate with no seed needs a non-empty sequence, and this line is reached only
                // after Any found a remaining service. Display names are joined with commas, so A
                // and B become "A,B".
                Logger.Log(Level.Info, "The system needs to reboot to complete the uninstallation of services.", serviceDisplayNames.Aggregate((accumulation, next) => accumulation + "," + next));
                return true;
            }
            return false;
        }
    }
}
