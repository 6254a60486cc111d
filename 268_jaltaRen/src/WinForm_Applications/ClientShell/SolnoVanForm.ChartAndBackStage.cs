/*
 * Handles the shell form's ribbon and backstage commands. Chart commands go to whichever monitor
 * GetActiveControl returns, chosen by testing its concrete type. Backstage buttons call helper
 * methods that act through ShellController, which is the view's Controller cast to that type. The
 * New and Open helpers raise OnActivated once they finish. Logout clears the stored credentials,
 * closes chat, starts a new copy of the executable, releases the real-time client, auditor, soft
 * phone and report distribution, and then kills its own process. The file also reacts to agent
 * state changes, builds server URIs, and disposes the tray icon and components.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO.IsolatedStorage;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using Microsoft.WindowsAPICodePack.Shell;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Client;
using static jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Net;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.Charts;
using jaltaRen.WinForms.SoftPhone;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using Syncfusion.Windows.Forms.Tools;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using jaltaRen.Framework.Common.Diagnostics;
using static jaltaRen.WinForm_Applications.ClientShell.Properties.Resources;
using DataSet = System.Data.DataSet;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using BackStageButton = Syncfusion.Windows.Forms.BackStageButton;
using Screen = System.Windows.Forms.Screen;
using ToolStripSeparator = System.Windows.Forms.ToolStripSeparator;
namespace jaltaRen.WinForm_Applications.ClientShell
{
    public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
    {
        #region RibbonSetup

        /// <summary>
        /// Sends "enabled" to the active monitor's legend, then sets the toolbar button's Checked
        /// from the monitor's LegendChecked, so the button shows the monitor's state rather than
        /// its own toggle. If the control is null or none of the four types, the button is left
        /// unchanged.
        /// </summary>
        private void ChartLegendEnabled_Click(object sender, EventArgs e)
        {
            var control = GetActiveControl();
            if (control is not null)
            {
                // The type tests run in order and each match returns, so at most one monitor
                // receives the command.
                if (control is Monitor_CallCount)
                {
                    var dashboard = control as Monitor_CallCount;
                    dashboard.LegendCommand("enabled");
                    chartLegendEnabledToolStripButton.Checked = dashboard.LegendChecked();
                    return;
                }
                if (control is Monitor_CallGroupCount)
                {
                    var dashboard = control as Monitor_CallGroupCount;
                    dashboard.LegendCommand("enabled");
                    chartLegendEnabledToolStripButton.Checked = dashboard.LegendChecked();
                    return;
                }
                if (control is Monitor_ContactsByPeriod)
                {
                    var dashboard = control as Monitor_ContactsByPeriod;
                    dashboard.LegendCommand("enabled");
                    chartLegendEnabledToolStripButton.Checked = dashboard.LegendChecked();
                    return;
                }
                if (control is Monitor_ContactsGroupByPeriod)
                {
                    var dashboard = control as Monitor_ContactsGroupByPeriod;
                    dashboard.LegendCommand("enabled");
                    chartLegendEnabledToolStripButton.Checked = dashboard.LegendChecked();
                }
            }
        }

        /// <summary>
        /// The clicked gallery item's Tag, turned into text with ToString, is the legend command
        /// passed to the monitor, so every item in this gallery needs a non-null Tag.
        /// </summary>
        private void ChartLegendPosition_Click(object sender, ToolStripGalleryItemEventArgs args)
        {
            var item = args.GalleryItem;
            var control = GetActiveControl();
            if (control is not null)
            {
                if (control is Monitor_CallCount)
                {
                    var dashboard = control as Monitor_CallCount;
                    dashboard.LegendCommand(item.Tag.ToString());
                    return;
                }
                if (control is Monitor_CallGroupCount)
                {
                    var dashboard = control as Monitor_CallGroupCount;
                    dashboard.LegendCommand(item.Tag.ToString());
                    return;
                }
                if (control is Monitor_ContactsByPeriod)
                {
                    var dashboard = control as Monitor_ContactsByPeriod;
                    dashboard.LegendCommand(item.Tag.ToString());
                    return;
                }
                if (control is Monitor_ContactsGroupByPeriod)
                {
                    var dashboard = control as Monitor_ContactsGroupByPeriod;
                    dashboard.LegendCommand(item.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// The sender is cast straight to ToolStripMenuItem, so wiring this handler to any other
        /// kind of item throws InvalidCastException. The item's AccessibleName is the color
        /// command.
        /// </summary>
        private void ChartColor_Click(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem) sender;
            var control = GetActiveControl();
            if (control is not null)
            {
                if (control is Monitor_CallCount)
                {
                    var dashboard = control as Monitor_CallCount;
                    dashboard.ColorCommand(item.AccessibleName);
                    return;
                }
                if (control is Monitor_CallGroupCount)
                {
                    var dashboard = control as Monitor_CallGroupCount;
                    // Monitor_CallGroupCount and Monitor_ContactsByPeriod are called through
                    // Color_Command, while the other two types use ColorCommand.
                    dashboard.Color_Command(item.AccessibleName);
                    return;
                }
                if (control is Monitor_ContactsByPeriod)
                {
                    var dashboard = control as Monitor_ContactsByPeriod;
                    dashboard.Color_Command(item.AccessibleName);
                    return;
                }
                if (control is Monitor_ContactsGroupByPeriod)
                {
                    var dashboard = control as Monitor_ContactsGroupByPeriod;
                    dashboard.ColorCommand(item.AccessibleName);
                }
            }
        }

        /// <summary>
        /// Toggles point labels through PointsLabelCommand, which takes no argument, on whichever
        /// of the four monitor types is active.
        /// </summary>
        private void ChartPointsLabels_Click(object sender, EventArgs e)
        {
            var control = GetActiveControl();
            if (control is not null)
            {
                if (control is Monitor_CallCount)
                {
                    var dashboard = control as Monitor_CallCount;
                    dashboard.PointsLabelCommand();
                    return;
                }
                if (control is Monitor_CallGroupCount)
                {
                    var dashboard = control as Monitor_CallGroupCount;
                    dashboard.PointsLabelCommand();
                    return;
                }
                if (control is Monitor_ContactsByPeriod)
                {
                    var dashboard = control as Monitor_ContactsByPeriod;
                    dashboard.PointsLabelCommand();
                    return;
                }
                if (control is  Monitor_ContactsGroupByPeriod)
                {
                   var  dashboard = control as Monitor_ContactsGroupByPeriod;
                    dashboard.PointsLabelCommand();
                }
            }
        }

        /// <summary>
        /// Works on any ChartMonitorBase rather than on a fixed list of types; the as cast yields
        /// null for other controls, and those are ignored. The menu item's AccessibleName names the
        /// chart type to render.
        /// </summary>
        private void ChartTypeSelectionItemOnClick(object sender, EventArgs e)
        {
            var control = GetActiveControl();
            if ( control is not null)
            {
                var item = (ToolStripMenuItem) sender;
                var dashboard = control as ChartMonitorBase;
                if (dashboard is not null)
                {
                    dashboard.SetChartTypeAndRender(item.AccessibleName);
                }
            }
        }

        /// <summary>
        /// Opens the About form without blocking. The backstage About button goes through
        /// AboutHelper instead, which shows the form modally.
        /// </summary>
        private void aboutToolStripButton_Click(object sender, EventArgs e)
        {
            var form = new AboutForm();
            form.Show();
        }

        private void backStageButtonNew_Click(object sender, EventArgs e)
        {
            NewHelper();
        }

        private void backStageButtonOpen_Click(object sender, EventArgs e)
        {
            OpenHelper();
        }

        private void backStageButtonOpenFromFile_Click(object sender, EventArgs e)
        {
            // The backstage is hidden here, before the helper runs. OpenHelper, NewHelper and
            // SaveHelper hide it themselves, so their buttons don't.
            HideBackstage();
            OpenFromFileHelper();
        }

        private void backStageButtonSave_Click(object sender, EventArgs e)
        {
            SaveHelper();
        }

        private void backStageButtonSaveAs_Click(object sender, EventArgs e)
        {
            HideBackstage();
            SaveAsHelper();
        }

        private void backStageButtonSaveAsFile_Click(object sender, EventArgs e)
        {
            HideBackstage();
            SaveAsFileHelper();
        }

        private void backStageButtonOptions_Click(object sender, EventArgs e)
        {
            OptionsHelper();
        }

        private void backStageButtonAbout_Click(object sender, EventArgs e)
        {
            AboutHelper();
        }

        private void backStageButtonLogout_Click(object sender, EventArgs e)
        {
            HideBackstage();
            LogoutHelper();
        }

        private void backStageButtonExit_Click(object sender, EventArgs e)
        {
            HideBackstage();
            Close();
        }

        /// <summary>
        /// Stops only when the toolbar button is disabled and the backstage is hidden, so a click
        /// from a visible backstage goes ahead even while the toolbar button is disabled.
        /// </summary>
        private void NewHelper()
        {
            if (!newToolStripButton.Enabled && !ribbonControlAdv1.BackStageView.IsVisible)
            {
                return;
            }
            HideBackstage();

            var result = ShellController.CloseMainFormBeforeProfileChanged();

            // When the close is not cancelled, the auditor and soft phone stop before the default
            // profile loads and the main form is shown again.
            if (DialogResult.Cancel != result)
            {
                StopAuditor();
                StopSoftPhone();
                ShellController.LoadDefaultProfile();
                ShellController.ShowMainFormAfterProfileChanged();

                // Sets the global docking property PFSFullnameFormat to "0", after the default
                // profile has been loaded.
                DockingState.SetGlobalProperty("PFSFullnameFormat", "0");
            }
            // Runs whether or not the user cancelled the profile change.
            OnActivated(EventArgs.Empty);
        }

        private void HideBackstage()
        {
            ribbonControlAdv1.BackStageView.HideBackStage();
        }

        private void OpenHelper()
        {
            HideBackstage();
            ShellController.ShowOpenProfile();
            OnActivated(EventArgs.Empty);
        }

        /// <summary>
        /// Catches only InvalidProfileContentException; any other exception from the dialog leaves
        /// this method, and OnActivated is then skipped.
        /// </summary>
        private void OpenFromFileHelper()
        {
            try
            {
                ShellController.ShowOpenFromFileDialog();
            }
            catch (InvalidProfileContentException ex)
            {
                Logger.Log(this, ex);
                MessageBox.Show(Strings.NoProfileEntryErrorMessage,
                                Strings.ProfileLoadErrorTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            OnActivated(EventArgs.Empty);
        }

        private void SaveHelper()
        {
            // When saving isn't allowed, nothing happens and the backstage stays open.
            if (IsSaveAllowed)
            {
                // The wait cursor is set before the backstage hides, so it covers the whole save.
                Cursor = Cursors.WaitCursor;
                HideBackstage();
                try
                {
                    // Any exception from SaveState is logged and reported to the user, and the
                    // finally block still restores the cursor.
                    ShellController.SaveState();
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                    MessageBox.Show(Strings.SaveAbortedErrorMessage, Strings.ProfileSaveTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Unlike SaveAsFileHelper, this has no exception handling, so errors from ShowSaveAs reach
        /// the caller.
        /// </summary>
        private void SaveAsHelper()
        {
            if (IsSaveAsAllowed)
            {
                ShellController.ShowSaveAs();
            }
        }

        private void SaveAsFileHelper()
        {
            // The only check here is whether the toolbar button is enabled; no controller check
            // like IsSaveAsAllowed is made.
            if (saveAsFileToolStripButton.Enabled)
            {
                try
                {
                    ShellController.ShowSaveAsFileDialog();
                }
                catch (InvalidProfileContentException ex)
                {
                    Logger.Log(this, ex);
                    MessageBox.Show(Strings.SaveAbortedErrorMessage, Strings.ProfileSaveTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OptionsHelper()
        {
            ShellController.ShowOptionsForm();
        }

        /// <summary>
        /// Shows About modally. Any exception is logged without an owner object and is not shown to
        /// the user.
        /// </summary>
        private static void AboutHelper()
        {
            try
            {
                var form = new Winforms.AboutForm();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #endregion

        private void mainMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the ribbon to the opposite of the menu item's Checked state, then gives focus
            // to the mini phone view.
            SetRibbonVisibleState(!mainMenuToolStripMenuItem.Checked);
            mMiniPhoneView.Focus();
        }

        /// <summary>
        /// Returns true only when Shell libraries are supported and SessionName starts with "con",
        /// ignoring case. For example, "Console" gives true. A missing variable, or one that
        /// couldn't be read, leaves sessionName null or empty, so the result is false.
        /// </summary>
        private static bool IsShellLibraryPlatformSupported()
        {
            var sessionName = string.Empty;
            try
            {
                sessionName = Environment.GetEnvironmentVariable("SessionName");
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Error trying to rease SessionName environment variable: {0}", e);
            }

            return ShellLibrary.IsPlatformSupported && !string.IsNullOrEmpty(sessionName) &&
                   sessionName.StartsWith("con", StringComparison.InvariantCultureIgnoreCase);
        }

        #region StatusBar

        private void viewStatBarItem_Click(object sender, EventArgs e)
        {
            // Sets the status bar to the opposite of the menu item's Checked state.
            EnableStatusBar(!statusBarToolStripMenuItem.Checked);
        }

        private void RemoveContextRibbon()
        {
            // Calls SetContextRibbonBars with an empty name and a null value.
            SetContextRibbonBars("", null);
        }

        #endregion

        #region "Logout chat"

        private void LogoutChat()
        {
            // Does nothing unless chat is enabled. The owner is marked Unavailable and that status
            // is broadcast while the client is still open; only then is the client closed.
            if (ChatClient.Instance.ChatEnabled)
            {
                ChatClient.Instance.ChangeOwnerUserStatus(ChatUserStatus.Unavailable);
                ChatClient.Instance.BroadcastMyUserStatus();
                ChatClient.Instance.Close();
            }
        }       

        #endregion

        private void LogoutHelper()
        {
            // Nothing happens if CloseApp returns Cancel.
            if (DialogResult.Cancel != ShellController.CloseApp())
            {
                //turn off remember me
                BAL.Settings.Client.RememberCredentials = false;
                // Remember-me, username and password are cleared before the new instance starts,
                // so it won't find stored credentials.
                BAL.Settings.Client.Username = string.Empty;
                BAL.Settings.Client.Password = string.Empty;

                // Stop the chat services
                LogoutChat();

                // A fresh copy of the executable starts, with no arguments, before this process
                // shuts down.
                Process.Start(System.Windows.Forms.Application.ExecutablePath, string.Empty);
               
                // Resources are released by hand here because the process is killed next, and a
                // kill skips normal form closing and Dispose.
                OnBeforeClose();
                               
                var currentProcess = Process.GetCurrentProcess();
                var currentPid = currentProcess.Id;
                // Looks up the current process again by its own id and kills it, ending this
                // instance at once.
                var process = Process.GetProcessById(currentPid);
                process.Kill();
            }
        }

        /// <summary>
        /// Must run at most once: it sets mRealTimeClient to null after unsubscribing and disposing
        /// it, and a second call would dereference that null.
        /// </summary>
        private void OnBeforeClose()
        {
            mRealTimeClient.Connected -= RealTimeClient_Connected;
            mRealTimeClient.Disconnected -= RealTimeClient_Disconnected;
            mRealTimeClient.Dispose();
            mRealTimeClient = null;

            StopAuditor();
            StopSoftPhone();

            mReportDistribution.StopLocalDistribution();
        }

        #region RssFeedClick event

        private void RssFeedButtonClick(object sender, EventArgs e)
        {
            // Starts the feed process for the server address that Authentication currently holds.
            AlarmUtil.StartFeedProcess(Authentication.Instance.ServerIPAddress);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every helper in this file goes through this cast, which throws InvalidCastException if
        /// Controller is of another type.
        /// </summary>
        private ShellController ShellController => (ShellController) Controller;

        private ShellState State => ShellController.ShellState;

        /// <summary>
        /// True only when the controller allows saving the current profile and at least one save
        /// control, backstage or toolbar, exists and is enabled. For example, with CanSave true,
        /// backStageButtonSave null and the toolbar button enabled, the result is true.
        /// </summary>
        private bool IsSaveAllowed
        {
            get
            {
                var enabled = ShellController.CanSaveCurrentProfile();

                return enabled
                       && ((backStageButtonSave is not null && backStageButtonSave.Enabled)
                            || (saveToolStripButton is not null) && saveToolStripButton.Enabled);
            }
        }

        /// <summary>
        /// Works like IsSaveAllowed, but the controller check is CheckPersonalProfileManagement and
        /// the controls are the Save As buttons.
        /// </summary>
        private bool IsSaveAsAllowed
        {
            get
            {
                var enabled = ShellController.CheckPersonalProfileManagement();

                return enabled && ((backStageButtonSaveAs is not null && backStageButtonSaveAs.Enabled) ||
                                   (saveAsToolStripButton is not null) && saveAsToolStripButton.Enabled);
            }
        }

        #endregion

        /// <summary>
        /// Looks up the agent by e.AgentId in the configuration's tblConfig_Agent table and ignores
        /// unknown ids. Conversation commands are rebuilt only for the agent selected in the state
        /// or position monitor. Any exception is logged by its message only and not rethrown.
        /// </summary>
        private void OnNotifyOfAgentStateChange(object pkey, AgentStateChangeEventArgs e)
        {
            try
            {
                var agent = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(e.AgentId);
                if (agent is null)
                {
                    return;
                }

                // if the agent changed into the acd state, then the agent is no longer
                // being monitored in silent monitor mode
                if (mSilentMonitorTags.Contains(agent.Pkey))
                {
                    Logger.Log(this, Level.DEBUG, "Removing agent [{0}] from silent monitor tag list because the agent changed into the ACD state", agent.Pkey);
                    mSilentMonitorTags.Remove(agent.Pkey);
                }

                // Do not use if is not selected id 
                if (mSelectedAgentIdInStateOrPositionMonitor == agent.Pkey)
                {
                    BuildConversationCommands(agent, false);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, "NotifyOfAgentStateChange - {0}", ex.Message);
            }
        }

        private Uri FormatUri(string baseUri)
        {
            return new Uri(string.Format(baseUri, BAL.Settings.Common.SSL ? "s" : string.Empty,
                                         Authentication.Instance.ServerIPAddress,
                                         Thread.CurrentThread.CurrentUICulture));
        }

        /// <summary>
        /// Components and the tray icon are disposed only when disposing is true; base.Dispose runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is not null)
                {
                    components.Dispose();
                }

                if (mTrayIcon is not null)
                {
                    mTrayIcon.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
