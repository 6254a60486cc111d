/*
 * Handles several ribbon actions of the main form: applying the first queue's settings to other
 * queues, alarm status display, memory monitoring, the start page toggle, refresh and logout, and
 * queue and data link tools. Long-running work goes through BackgroundWorker instances while a
 * modal progress form blocks the UI. Their completion handlers close that form and show the
 * outcome. Results pass from worker to completion handler through form fields:
 * mApplyToAllQueueMessageBoxString carries queue results, and mLoadingProgressForm and
 * mModalProgressBar hold the progress dialogs. The memory monitor is an Rx subscription kept in
 * mMemoryMonitor, started and stopped by a pair of methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows.Forms;
using Csla;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.CustomControls.Dialog;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Monitoring.Client.Alarms;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Controls.NetworkMonitor;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Messages;
using YourSiteExplorer.ObjectModel.Types;
using RefreshEventArgs = YourSiteExplorer.ObjectModel.Types.RefreshEventArgs;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Pages.Queues;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Properties;
using YourSiteExplorer.StartPage.WPFControls;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class MainForm : RibbonForm, IProgressViewer
    {
        private void toolStripButtonQueueApplyAllSpectrum_Click(object sender, EventArgs e)
        {
            // Both apply-to-all buttons are disabled so that a second apply cannot start while one
            // is running. They are re-enabled on cancel, on error, or in applyToAllQueuesWorkComplete.
            toolStripButtonQueueApplyAllBusinessHours.Enabled = false;
            toolStripButtonQueueApplyAllSpectrum.Enabled = false;
            // The dialog's default button is Cancel (Button2), so pressing Enter does not start
            // the bulk apply by accident.
            DialogResult dialogResult = MessageBox.Show(this, String.Format(Resources.ConfirmApplyToAllQueues, Resources.Spectrum),
              Resources.WarningString, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (DialogResult.OK != dialogResult)
            {
                toolStripButtonQueueApplyAllBusinessHours.Enabled = true;
                toolStripButtonQueueApplyAllSpectrum.Enabled = true;
            }
            // This second test is the mirror of the first, so exactly one of the two blocks runs
            // for any dialog result.
            if (DialogResult.OK==dialogResult)
            {
                BackgroundWorker projectWorker = new BackgroundWorker();
                projectWorker.DoWork += applyQueueSpectrumBackGroundWorker_DoWork;
                projectWorker.RunWorkerCompleted += applyQueueSpectrumBackGroundWorker_RunWorkerCompleted;

                mLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, false);
                mLoadingProgressForm.ProgressBar.ProgressStyle = ProgressBarStyles.Metro;
                mLoadingProgressForm.LoadingStatusMessage = Resources.ApplyingChangesToQueues;
                // The worker is started before ShowDialog, because ShowDialog blocks until the
                // progress form is disposed in the completion handler. The worker was created on
                // the UI thread, so its completion event arrives through the modal dialog's
                // message loop.
                projectWorker.RunWorkerAsync();
                mLoadingProgressForm.ShowDialog(App.ApplicationContext.MainForm);                
            }          


        }

        void applyQueueSpectrumBackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The first queue in the active page's list is the prototype whose settings are
            // copied. The list is read again in applyToAllQueuesWorkComplete to choose the result
            // message, so the active tab should still be the same page by then.
            IList qDataSource = ((QueueCategorySplitLayoutPage)App.ActiveTab.Page).DataSource;
            Guid mPrototypeQueueRefID = ((QueueBase)qDataSource[0]).ID;
            mApplyToAllQueueMessageBoxString = string.Empty;

            ApplyToQueuesCommand applyToQueuesCommand;
            // With several queues listed, the command targets exactly those IDs, and the prototype
            // is among them. With a single queue, it targets the queue's media server. The
            // completion message then speaks of all queues on that server.
            if (qDataSource.Count > 1)
            {                
                List<Guid> selectedQueueRefIDs = qDataSource.Cast<QueueBase>().AsQueryable().Select(queue => queue.ID).ToList();
                applyToQueuesCommand= new ApplyToQueuesCommand(selectedQueueRefIDs, mPrototypeQueueRefID, ApplyToQueuesOption.NotSet);
            }
            else
            {
                Guid mediaServerID = ((QueueBase)qDataSource[0]).MediaServerRefId;
                applyToQueuesCommand = new ApplyToQueuesCommand(mediaServerID, mPrototypeQueueRefID, ApplyToQueuesOption.NotSet);
            }

            ApplyToQueuesCommand result=DataPortal.Execute(applyToQueuesCommand);
            // A list of queues that were not changed. An empty or null value means every target
            // was updated, and applyToAllQueuesWorkComplete picks its message on that basis.
            mApplyToAllQueueMessageBoxString = result.MessageInvalidQueueList;
        }

        void applyQueueSpectrumBackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {           
            // On failure the buttons are re-enabled and the progress form is disposed here,
            // because applyToAllQueuesWorkComplete, which normally does both, is skipped.
            if (e.Error != null)
            {
                toolStripButtonQueueApplyAllBusinessHours.Enabled = true;
                toolStripButtonQueueApplyAllSpectrum.Enabled = true;
                if (mLoadingProgressForm != null) mLoadingProgressForm.Dispose();
                Logger.Log(this, Level.Error, string.Format("Applying settings to queues failed. The error was {0}", e.Error));
                MessageBox.Show(this, e.Error.Message, Resources.WarningString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            applyToAllQueuesWorkComplete();
        }

        private void applyToAllQueuesWorkComplete()
        {
            toolStripButtonQueueApplyAllBusinessHours.Enabled = true;
            toolStripButtonQueueApplyAllSpectrum.Enabled = true;

            // Disposing the progress form ends the modal ShowDialog started in the click handler,
            // so the result box below is not hidden behind it.
            if (mLoadingProgressForm!=null)mLoadingProgressForm.Dispose();

            IList qDataSource = ((QueueCategorySplitLayoutPage)App.ActiveTab.Page).DataSource;

            // The same count test as in the worker keeps the message in step with the command that
            // ran. For example, 3 queues with no invalid list shows AppliedToSelectedQueues, while
            // 1 queue shows AppliedToAllQueues with the media server name.
            if (qDataSource.Count > 1)
            {
                MessageBox.Show(this, string.IsNullOrEmpty(mApplyToAllQueueMessageBoxString) ? Resources.AppliedToSelectedQueues : string.Format(Resources.AppliedToSelectedQueuesExcept, mApplyToAllQueueMessageBoxString), Resources.InfoText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                string mMediaServerName = ((QueueBase)qDataSource[0]).MediaServerName;
                MessageBox.Show(this, string.IsNullOrEmpty(mApplyToAllQueueMessageBoxString) ? string.Format(Resources.AppliedToAllQueues, mMediaServerName) : string.Format(Resources.AppliedToQueuesExcept, mMediaServerName, mApplyToAllQueueMessageBoxString),
                    Resources.InfoText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Subscribes the same three handlers that unhookTabEvents removes. The two must stay
        /// paired so a closed tab keeps no reference to the form.
        /// </summary>
        private void hookTabEvents(Form tab)
        {
            tab.FormClosing += tab_FormClosing;
            tab.FormClosed += tab_FormClosed;
            tab.Activated += tab_Activated;
        }

        private void unhookTabEvents(Form tab)
        {
            tab.FormClosing -= tab_FormClosing;
            tab.FormClosed -= tab_FormClosed;
            tab.Activated -= tab_Activated;
        }

        /// <summary>
        /// Reads the highest alarm severity on the calling thread, then posts the UI update. The
        /// IsDisposed test and the BeginInvoke share one lock, so the post is not made to a form
        /// already marked disposed.
        /// </summary>
        private void UpdateAlarmStatus(object aSender, EventArgs aArgs)
        {
            AlarmSeverity status = AlarmUtil.GetHighestStatusFromFeed(Authentication.Instance.ServerIPAddress);
            lock (components)
            {
                if (!IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(() => SetAlarmStatus(status)));
                }
            }
        }

        static void OnFeedClick(object aSender, EventArgs aArgs)
        {
            AlarmUtil.StartFeedProcess(Authentication.Instance.ServerIPAddress);
        }

        private void OnClearSelectedAlarmsClick(object aSender, EventArgs aArgs)
        {
            // Sends the IDs of all currently selected alarms in one command. A selection with no
            // alarms yields an empty ID sequence.
            DataPortal.Execute(new ClearAlarmsCommand(GetSelectedAlarms().Select(aAlarm => aAlarm.ID)));
        }

        private void SetAlarmStatus(AlarmSeverity aStatus)
        {
            // The tooltip text serves as the record of the last shown status. The image is
            // replaced only when the new severity's text differs, case-insensitively, which avoids
            // reloading the image on each feed update.
            if (mAlarmStatusPicture.ToolTipText == null || !StringUtil.EqualsIgnoreCase(mAlarmStatusPicture.ToolTipText, EnumUtil.TypeConverterToString(aStatus)))
            {
                mAlarmStatusPicture.Image = AlarmUtil.GetImageFor(aStatus);
                mAlarmStatusPicture.ToolTipText = EnumUtil.TypeConverterToString(aStatus);
            }
        }

        private void StartMemoryMonitor()
        {
            Logger.Log(Level.Info, "Starting memory monitoring...");

            // Samples memory once every 60 seconds. Where comes before DistinctUntilChanged, so
            // only readings at or above the threshold are compared. With a threshold of 2000,
            // readings 2100, 1900, 2100 raise a single alert, because the 1900 is filtered out and
            // the second 2100 equals the previous one. A rise to 2200 would alert again.
            mMemoryMonitor = Observable
                            .Interval(TimeSpan.FromSeconds(60))
                            .Select(_ => GetPrivateMemorySize())
                            .Where(privateMb => privateMb >= Settings.Default.DefaultMemoryUsageThresholdMBytes)
                            .DistinctUntilChanged()
                            .ObserveOn(new ControlScheduler(this))
                            .Subscribe(
                                size =>
                                {
                                    // A forced, blocking, compacting full collection runs first,
                                    // so only memory that survives it triggers the warning.
                                    GC.Collect(2, GCCollectionMode.Forced, true);

                                    // 64b Install we need to calculate the private memory size again since the GC is released.
                                    var currentSize = GetPrivateMemorySize();
                                    if (currentSize >= Settings.Default.DefaultMemoryUsageThresholdMBytes)
                                    {
                                        // The log reports the sampled value from before the
                                        // collection, not currentSize.
                                        Logger.Log(this, Level.Warning, string.Format("HIGH MEMORY WARNING!!. Memory monitor has detected high memory that equals or exceeded {0} mb", size));
                                        MessageBox.Show(this, Resources.HighMemoryWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                },
                                error => Logger.Log(this, Level.Error, string.Format("Memory monitoring has stopped with an error. The error was {0}", error)),
                                () => Logger.Log(this, Level.Info, "Memory monitoring has finished or is disposed"));
        }

        private double GetPrivateMemorySize()
        {
            // 64b Dont use PrivateMemorySize as it returns a 32bit size that is capped at 4gb.
            var size = Process.GetCurrentProcess().PrivateMemorySize64;

            // Converts bytes to megabytes as a double. For example, 1,321,205,760 bytes divided by
            // 1,048,576 gives 1260 MB.
            var megabytes = size / (1024D * 1024D);

            // POP-41768 - Round the MB value so the threshold is only exceeded in increments of 100 MB
            var roundedMegabytesToNearestHundredMegabytes = Math.Round(megabytes / 100.0, 0) * 100;

            // Continuing the example, 1260 / 100 = 12.6, which rounds to 13, so 1300 is returned.
            // Math.Round defaults to banker's rounding, so an exact half such as 1250 (12.5)
            // becomes 1200.
            return roundedMegabytesToNearestHundredMegabytes;
        }

        private void StopMemoryMonitor()
        {
            // Disposing the subscription stops the interval timer. Without the null check, calling
            // this before StartMemoryMonitor would throw.
            if (mMemoryMonitor != null)
            {
                mMemoryMonitor.Dispose();
            }
        }

        #region - Toggle Start Page -
        private void chkShowStartPage_Click(object sender, EventArgs e)
        {
            // The setting is taken from the checkbox on every click. Unchecking only stores false
            // and leaves any open start page tab alone.
            jaltaRen.BAL.Settings.Client.ShowYSEStartPage = chkShowStartPage.Checked;

            if (jaltaRen.BAL.Settings.Client.ShowYSEStartPage)
            {
                // An existing start page tab is reused, so repeated checks never open duplicate
                // start pages.
                Tab startPageTab = App.Tabs.FirstOrDefault(tab => tab.Page.GetType() == typeof(Pages.StartPage));
                if (startPageTab != null)
                {
                    startPageTab.Select();
                }
                else
                {
                    // A new start page is shown through the normal container path, with a single
                    // data source and the localized start page name.
                    BusinessObjectContainer container = new BusinessObjectContainer(new List<StartPageDataSource>()
                    {
                        Pages.StartPage.CreateStartPageDataSource()
                    })
                    {
                        Name = Resources.StartPage
                    };                    
                    ShowContainer(container);
                }
            }
        }

        #endregion


        #region --Internal Event Emitters--
        private void refreshHelper(object sender, RefreshEventArgs lRefreshArgs)
        {
            // Refresh is disabled for the whole operation, so a second refresh cannot begin while
            // App.Refresh and the dialogs below are running.
            SetRefreshEnabled(false);

            App.Refresh(sender, lRefreshArgs);

            // App.Refresh may have saved pending changes first. The before-save and save responses
            // it left on the args are checked here.
            BeforeSaveResponse forcedBeforeSaveResponse = lRefreshArgs.QuerySaveBeforeRefreshBeforeSaveResponse;
            SaveResponse forcedSaveResponse = lRefreshArgs.QuerySaveBeforeRefreshSaveResponse;

            // A before-save failure takes precedence, so the save response is looked at only when
            // there is no failing before-save response.
            if (forcedBeforeSaveResponse != null && (forcedBeforeSaveResponse.HasBrokenRules || forcedBeforeSaveResponse.HasErrors))
            {
                Guid entityWithBrokenRules = forcedBeforeSaveResponse.BrokenEntity;
                // The broken entity's ID is looked up first among open containers and then among
                // categories. If neither has it, no dialog is shown.
                IEntity entityToShowInBrokenRulesDialog = App.BusinessObjectContainers.FindContainerDataSourceByID(entityWithBrokenRules) as IEntity ??
                                                          App.Categories.FindCategoryDataSourceByID(entityWithBrokenRules) as IEntity;
                if (entityToShowInBrokenRulesDialog != null)
                {
                    ShowBrokenEntityDialog(this, entityToShowInBrokenRulesDialog, Resources.WarningValidationMessage);
                }
            }
            else if (forcedSaveResponse != null)
            {
                if (forcedSaveResponse.HasBrokenRules || forcedSaveResponse.HasErrors)
                {
                    ShowBrokenEntityDialog(this, forcedSaveResponse);
                }
            }

            SetRefreshEnabled(true);
        }

        private void logoutHelper()
        {
            // as logged out disable remember me
            jaltaRen.BAL.Settings.Client.RememberCredentials = false;
            // The stored credentials are cleared before the tabs are checked, so they stay cleared
            // even if the user cancels the logout.
            jaltaRen.BAL.Settings.Client.Username = string.Empty;
            jaltaRen.BAL.Settings.Client.Password = string.Empty;

            TabCollection tabs = App.Tabs;
            bool logoutSuccessful = true;

            // The increment leaves i unchanged, so each pass takes the first remaining tab. The
            // loop advances only because each closed tab leaves App.Tabs.
            for (int i = 0; i < tabs.Count; i--, i++)
            {
                Tab tab = tabs.ElementAt(i);
                // Each tab is checked for unsaved or new content. A Cancel answer stops the loop
                // with the remaining tabs still open and the process left running.
                QueryCloseResult result = checkIfDirtyOrNew(tab);
                if (result == QueryCloseResult.Cancel)
                {
                    logoutSuccessful = false;
                    break;
                }
                // Closing notification is turned off because the unsaved-changes check has already
                // been made above.
                tab.DisableNotifyOnClosing = true;
                tab.Close();
            }

            // The form is not closed normally. A new instance of the executable is started, then
            // the current process kills itself, which also ends any remaining work in it.
            if (logoutSuccessful)
            {
                // Relaunch VWM
                Process.Start(Application.ExecutablePath, @"");

                // Kill the exisiting VWM
                Process vwmCurrentInstance = Process.GetProcessById(Process.GetCurrentProcess().Id);
                vwmCurrentInstance.Kill();
            }
        }
        #endregion --Internal Event Emitters--

        #region --VWMEnterprise Ribbon--

        #region --Initialization--

        public void InitializeVWMEnterpriseRibbon(CallbackGlobal callback)
        {
            Enterprise lEnterprise = LookUpManager.Enterprise;
            if (App.HasPremiumIvrLicense && !App.VwmDeviceNoAccessEnabled)
            {
                bool lDeviceReadOnlyEnabled = App.VwmDeviceReadOnlyEnabled;
            }
        }

        private void toolStripButtonCreateUnifiedQueueGroup_Click(object sender, EventArgs e)
        {
            Guid unifiedQueueGroupRefId = Guid.Empty;

            QueueCategorySplitLayoutPage queueListCategorySplitLayoutPage = App.ActiveTab.Page as QueueCategorySplitLayoutPage;

            // Queue group creation works only from a queue list page. Any other active page makes
            // the button do nothing.
            if (queueListCategorySplitLayoutPage == null)
            {
                return;
            }

            IList queueGroupList = queueListCategorySplitLayoutPage.DataSource;
            // An empty list cannot give a queue to base the group on, so the user is told to
            // select queues on the same media server.
            if (queueGroupList.Count == 0)
            {
                MessageBox.Show(Resources.SelectQueuesWithSameMediaServer);
                return;
            }
            
            // Any non-empty list is handed to the queue type selection dialog, which is disposed
            // when it closes, and the method returns.
            if (queueGroupList.Count > 0)
            {
                using (SelectQueueTypeForCreation selectQueueType = new SelectQueueTypeForCreation(queueGroupList))
                {
                    selectQueueType.ShowDialog();
                }
                return;
            }

            QueueBase lBaseQueue = (QueueBase)queueGroupList[0];
            Guid lQueueRefId = lBaseQueue.ID;

            // Check if queue is part of a unified queue.
            QueueGroupMemberCollection queueGroupMemberCollection = new QueueGroupMemberCollection()
                .Where(QueueGroupMember.Properties.QueueRefId, lQueueRefId)
                .WhereIn(QueueGroupMember.Properties.QueueGroupRefId, new QueueGroupCollection().Where(QueueGroup.Properties.IsUnified, true).Load().Select(qg => qg.ID))
                .Load();

            int unifiedQueueCount = queueGroupMemberCollection.Count;
            if (unifiedQueueCount > 0)
            {
                unifiedQueueGroupRefId = queueGroupMemberCollection[0].QueueGroupRefId;
            }

            QueueGroup lUnifiedQueueGroup;
            if (unifiedQueueGroupRefId == Guid.Empty)
            {
                lUnifiedQueueGroup = QueueGroup.New();
                lUnifiedQueueGroup.IsUnified = true;
                lUnifiedQueueGroup.Name = lBaseQueue.Name;
                lUnifiedQueueGroup.Reporting = lBaseQueue.Reporting.Replace("P", "");
                lUnifiedQueueGroup.AddToGroup(lBaseQueue);
            }
            else
            {
                lUnifiedQueueGroup = QueueGroup.GetByID(unifiedQueueGroupRefId);
            }

            QueueGroupPage lPage = new QueueGroupPage();
            using (PropertyForm lForm = new PropertyForm(Resources.QueueGroup, 
                                                          lPage, 
                                                          lUnifiedQueueGroup, true) {Store = false}) {
                if (lForm.ShowDialog() == DialogResult.OK)
                    lUnifiedQueueGroup.Save();
            }
        }
        #endregion

        private void toolStripButtonCopyQueueID_Click(object sender, EventArgs e)
        {
            Guid queueName = Guid.Empty;

            // Both casts assume the active MDI child is a Tab. Either page type may apply, and
            // each as-cast yields null for the other.
            QueuePageBase page = ((Tab)ActiveMdiChild).Page as QueuePageBase;

            QueueCategorySplitLayoutPage queueListSplitLayout = ((Tab)ActiveMdiChild).Page as QueueCategorySplitLayoutPage;

            // The split layout's property page takes precedence. The ID comes from the queue being
            // edited there, if its data source is a queue.
            if (queueListSplitLayout != null && queueListSplitLayout.PropertyPage != null)
            {
                QueueBase queue = queueListSplitLayout.PropertyPage.DataSource as QueueBase;
                if (queue != null)
                {
                    queueName = queue.ID;
                }
            }
            else if (page != null && page.DataSource != null)
            {
                queueName = page.DataSource.ID;
            }

            // Guid.Empty marks that no queue was found, in which case nothing is copied and no
            // message is shown.
            if (queueName != Guid.Empty)
            {
                Clipboard.SetText(queueName.ToString());
                MessageBox.Show(string.Format(Resources.QueueIdCoppiedToClipboard, queueName), Resources.Copy, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Show Data link status dialog.
        /// </summary>
        private void toolStripButtonDataLink_Click(object sender, EventArgs e)
        {
            // The worker runs before the modal bar is shown. ShowDialog then blocks until the
            // completion handler disposes the bar.
            this.mRealTimeConnectionWorker.RunWorkerAsync();
            this.mModalProgressBar = new ModalProgressBar {Text = Resources.ConnectingToDataLink};
            this.mModalProgressBar.ShowDialog(this);
        }

        /// <summary>
        /// Provides the real time connection worker DoWork event routine.
        /// </summary>
        private void OnRealTimeConnectionWorkerDoWork(object sender, DoWorkEventArgs args)
        {
            if (!ConfigProviderHost.IsConnected)
            {
                // Waits at most 30 seconds for the connection. The completion handler checks
                // IsConnected instead of relying on this wait's result.
                ConfigProviderHost.Initialize().Wait(TimeSpan.FromSeconds(30.0));
            }
        }

        /// <summary>
        /// Provides the real time connection worker RunWorkerCompleted event routine.
        /// </summary>
        private void OnRealTimeConnectionWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // The bar is set to null after disposal, so a later completion does not dispose it
            // twice.
            if (this.mModalProgressBar != null)
            {
                this.mModalProgressBar.Dispose();
                this.mModalProgressBar = null;
            }

            if (ConfigProviderHost.IsConnected)
            {
                // The active tab's first data source item is taken as the media server whose data
                // link is shown.
                MediaServerBase lMediaServerBase = (MediaServerBase)App.ActiveTab.BusinessObjectContainer.DataSource[0];

                VoiceMediaServerBase lVoiceMediaServerBase = lMediaServerBase as VoiceMediaServerBase;
                SIPMediaServer lSIPMediaServer = lMediaServerBase as SIPMediaServer;

                // Only voice media servers supply SMDR and ACD connection strings, and only SIP
                // servers supply an IP address. For other types these arguments are null.
                using (FormDataLink formDataLink = new FormDataLink(lMediaServerBase.ID,
                                                                    lMediaServerBase.Name,
                                                                    lVoiceMediaServerBase == null ? null : lVoiceMediaServerBase.SMDRConnection.DelimitedConnectionString,
                                                                    lVoiceMediaServerBase == null ? null : lVoiceMediaServerBase.ACDConnection.DelimitedConnectionString,
                                                                    lSIPMediaServer == null ? null : lSIPMediaServer.IPAddress))
                {
                    formDataLink.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, Resources.UnableToConnectToDataLink, Resources.DataLink);
            }

            // The provider is torn down on both the connected and the failed path, so each click
            // starts from a fresh connection.
            ConfigProviderHost.TearDown();
        }
        #endregion 

    }
}
