#region Namespaces

using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

#endregion

namespace YourSiteExplorer
{
    public partial class MainForm : RibbonForm, Plugins.IProgressViewer
    {
        /// <summary>
        /// Load the YSE Trees based on privelige and license and populating the first node
        /// </summary>
        private void loadApplicationsAndCategories()
        {
            // The loading status is shown before any panel is removed or any data handler is
            // constructed.
            ObjectModel.App.ShowStatusMessage(this, Properties.Resources.LoadingProperties);

            // With no enterprise access, the enterprise header group is taken out of
            // YourSitePanel. It stays out for the rest of the session.
            if (ObjectModel.App.EnterpriseNoAccessEnabled)
            {
                YourSitePanel.Controls.Remove(kryptonHeaderGroupEnterprise);
            }
            // With no device access, the ribbon switches to the Home tab and the devices group is
            // removed. If the enterprise group is still present, it is docked to Fill so it takes
            // the space the devices group left.
            if (ObjectModel.App.DeviceNoAccessEnabled)
            {
                SelectRibbonTab(tabHome);
                YourSitePanel.Controls.Remove(kryptonHeaderGroupDevices);
                if (!ObjectModel.App.EnterpriseNoAccessEnabled)
                { 
                    kryptonHeaderGroupEnterprise.Dock = DockStyle.Fill;
                }
            }

            // Initialize the application..
            new ObjectModel.Handlers.YourSiteDataHandler();
            /* Update the yse tree and select the first node */

            enterpriseTree.SelectFirstNode();
            // Both trees get their first node selected even when their panels were removed above.
            deviceTree.SelectFirstNode();
           
            /* When there is no device access, remove the devices panel */
            if (ObjectModel.App.DeviceNoAccessEnabled)
            {
                YourSitePanel.Controls.Remove(kryptonHeaderGroupDevices);
            }

            // The CCS group needs the scheduling license and must not have WFS access denied. The
            // inner test comes down to this: the user either has device access or has a supervisor
            // license type other than None. For example, DeviceNoAccessEnabled true with
            // supervisor type None removes the group even when the license is present.
            if (ObjectModel.App.LicenseInfo.IsLicensedForContactCentreScheduling && !ObjectModel.App.WfsNoAccessEnabled)
            {
               if (!ObjectModel.App.DeviceNoAccessEnabled ||
               (ObjectModel.App.DeviceNoAccessEnabled && ObjectModel.App.EmployeeLicenseSupervisorType != jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.None))
                {
                    // Here, as in each group below, the handler is constructed before its tree's
                    // first node is selected.
                    new ObjectModel.Handlers.CCSDataHandler();
           
                    ccsTree1.SelectFirstNode();
                }
           
                else
                { groupBar.GroupBarItems.Remove(groupBarItemCCS); }
            }
            else
            {
                groupBar.GroupBarItems.Remove(groupBarItemCCS);
            }

            // Call accounting is shown only when the license is present, enterprise access is
            // allowed, and the enterprise does not use site based security. If any one of these
            // fails, the CA group item is removed.
            if (ObjectModel.App.LicenseInfo.IsLicensedForCallAccounting &&
                !ObjectModel.App.EnterpriseNoAccessEnabled &&
                !jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                new ObjectModel.Handlers.CallAccountingDataHandler();
                caTree.SelectFirstNode();
            }
            else
            {
                groupBar.GroupBarItems.Remove(groupBarItemCA);
            }

            // This test is separate from the one above. The subscriber insert button is removed
            // from the CA tab panel whenever the subscriber license is missing, whether or not the
            // CA group is shown.
            if (!ObjectModel.App.LicenseInfo.IsLicensedForCallAccountingSubscriber)
            {
                ((Control)toolStripTabCAItem.Panel).Controls.Remove(toolStripInsertSS);
            }
           

            // IVR stays when it is licensed and at least one of the three VWM access flags allows
            // access. Only when device, port callflow and prompt access are all denied is the IQ
            // group removed.
            if (ObjectModel.App.LicenseInfo.IsLicensedForIVR &&
                (!(ObjectModel.App.VwmDeviceNoAccessEnabled && ObjectModel.App.VwmPortCallflowDeviceNoAccessEnabled && ObjectModel.App.VwmPromptDeviceNoAccessEnabled)))
            {
                new ObjectModel.Handlers.IntelligentQueueDataHandler();
                iqTree.SelectFirstNode();
            }
            else
            {
                groupBar.GroupBarItems.Remove(groupBarItemIQ);
            }

            // MCC depends only on its license; no access flag is checked.
            if (ObjectModel.App.LicenseInfo.IsLicensedForMCC)
            {
                new ObjectModel.Handlers.MCCDataHandler();
                mccTree.SelectFirstNode();
            }
            else
            {
                groupBar.GroupBarItems.Remove(groupBarItemMcc);
            }

            // A user denied both device and enterprise access loses the whole YourSite tree group.
            if (ObjectModel.App.DeviceNoAccessEnabled && ObjectModel.App.EnterpriseNoAccessEnabled)
            { 
                // if you have an invalid role this group should not even appear.
                groupBar.GroupBarItems.Remove(groupBarItemYourSiteTree);
            }


        }


        /// <summary>
        /// The method which actually instantiates the Business Object Explorer tabs
        /// </summary>
        /// <param name="container"></param>
        private void showEntityContainer(ObjectModel.Base.IBusinessObjectContainer container)
        {
            // lTab is declared outside the try so that the catch can still reach a tab that was
            // partly created.
            Tab lTab = null;
            try
            {
                // Tabs are looked up by container ID, so each container gets at most one tab
                // through this method. A tab already found skips the creation and event hook-up
                // below.
                lTab = ObjectModel.App.Tabs.FindByID(container.ID);
                if (lTab == null)
                {
                    lTab = new Tab(container);
                    // Layout is suspended while the new tab is made an MDI child and given its
                    // close button, then resumed.
                    dockingManager.SuspendLayout();
                    lTab.MdiParent = this;
                    m_tabbedMDIManager.ShowCloseButtonForForm(lTab, true);
                    dockingManager.ResumeLayout();

                    /* Hook up the events */
                    hookTabEvents(lTab);
                }
                // This inner try makes sure ResumeLayout and EndUpdateMDIChildAsync run even if
                // Show or Activate throws, so every BeginUpdateMDIChild call is matched.
                try
                {
                    m_tabbedMDIManager.BeginUpdateMDIChild(lTab);
                    dockingManager.SuspendLayout();

                    /* When tab is not visible, it should be shown */
                    if (!lTab.Visible)
                        lTab.Show();

                    /* when tab is visible just activate */
                    else
                    {
                        // A visible tab is only activated. The loading progress is hidden here
                        // unless a profile is being loaded, in which case it is left shown.
                        lTab.Activate();

                        /* if we are not loading a profile hide loading progress */
                        if (!ObjectModel.App.ProfileLoading)
                            ObjectModel.App.HideLoadingProgress(this, new ObjectModel.Types.HideLoadingProgressEventArgs());
                    }
                }
                finally
                {
                    /* Resume the layout stuff */
                    dockingManager.ResumeLayout();
                    m_tabbedMDIManager.EndUpdateMDIChildAsync(lTab);
                }
            }
            catch (Exception)
            {
                // Any exception is swallowed here. If the tab's page is a CategoryPageBase, its
                // WaitHandle is set so that anything waiting on that page is released rather than
                // left blocked.
                if (lTab != null && lTab.Page is Pages.CategoryPageBase)
                    ((Pages.CategoryPageBase)lTab.Page).WaitHandle.Set();
            }
        }


        /// <summary>
        /// Perform any post MDI tab closure cleanup
        /// </summary>
        private void cleanupFormerlyActiveMdiChild()
        {
            try
            {
                // Uses reflection to set the non-public FormerlyActiveMdiChild property of Form to
                // null on this form, so the form no longer holds the closed child.
                typeof(Form).InvokeMember("FormerlyActiveMdiChild"
                     , System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty
                     , null
                     , this
                     , new object[] { null });

                // Only when no tabs remain is the non-public ActiveMdiChildInternal property also
                // cleared.
                if (!ObjectModel.App.Tabs.Any())
                {
                    typeof(Form).InvokeMember("ActiveMdiChildInternal"
                    , System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty
                    , null
                    , this
                    , new object[] { null });
                }
            }
            catch (Exception ex)
            {
                // Reflection failures, such as a missing property, are logged and not rethrown, so
                // closing a tab goes on.
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error,
                                                                "Error occurred during MDI child cleanup:  {0}", ex);
            }
        }


        /// <summary>
        /// Check to see if the given business container is dirty or new.
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        private ObjectModel.Types.QueryCloseResult checkIfDirtyOrNew(Tab tab)
        {
            // Yes is the default. It is returned when the container is neither dirty nor new, and
            // when both save commands are disabled.
            ObjectModel.Types.QueryCloseResult lResult = ObjectModel.Types.QueryCloseResult.Yes;

            /* If the tab pased in is null return yes */
            if (tab.BusinessObjectContainer == null)
                return ObjectModel.Types.QueryCloseResult.Yes;

            // The prompt is reached only for a dirty or new container, and only when Save or Save
            // All is enabled. Otherwise the tab may close without asking.
            if (tab.BusinessObjectContainer.IsDirty || tab.BusinessObjectContainer.IsNew)
            {
                if (tsbMainMenuSaveAll.Enabled || toolStripButtonMainMenuSave.Enabled)
                {
                    // Button2 (No) is the default, so pressing Enter discards the changes.
                    DialogResult lMsgResult = MessageBox.Show(this,
                                                              string.Format(Properties.Resources.WarningSave, tab.BusinessObjectContainer.Name),
                                                              Properties.Resources.WarningString,
                                                              MessageBoxButtons.YesNoCancel,
                                                              MessageBoxIcon.Warning,
                                                              MessageBoxDefaultButton.Button2);

                    // On Yes, the tab is marked as closing and SaveAll runs on the app's active
                    // container, which is not necessarily tab.BusinessObjectContainer. Cancel is
                    // then returned, so this close request is stopped while IsClosing stays true.
                    if (DialogResult.Yes == lMsgResult)
                    {
                        tab.IsClosing = true;
                        SaveAll(ObjectModel.App.ActiveBusinessObjectContainer);
                        return ObjectModel.Types.QueryCloseResult.Cancel;
                    }

                    // On No, the tab is marked as closing and cleanup runs for containers other
                    // than a Category. Yes is then returned so the tab closes without saving.
                    if (DialogResult.No == lMsgResult)
                    {
                        tab.IsClosing = true;

                        /* Last second validation to see if we can remove the business entity
                         * container permanently from memeory */
                        if (!(tab.BusinessObjectContainer is ObjectModel.Types.Category))
                        {
                            // Each IEntity in the container's data source is handled, but only
                            // when the container's category can be found.
                            ObjectModel.Types.Category lCategory = ObjectModel.App.GetCategoryForContainer(tab.BusinessObjectContainer);
                            foreach (object lItem in tab.BusinessObjectContainer.DataSource)
                            {
                                var lEntity = lItem as jaltaRen.Configuration.BusinessObjects.IEntity;
                                if (lEntity != null && lCategory != null)
                                {
                                    // A saved entity whose category is still registered as an open
                                    // container causes the tab's container to be refreshed. This
                                    // happens once per such entity.
                                    if (ObjectModel.App.BusinessObjectContainers.FindByID(lCategory.ID) != null && !lEntity.IsNew)
                                    {
                                        ((ObjectModel.Base.IBusinessObjectContainer)tab.BusinessObjectContainer).Refresh();
                                    }
                                    else if (lEntity.IsNew)
                                    {
                                        ((jaltaRen.Configuration.BusinessObjects.IEntityCollection)lCategory.DataSource).Remove(lEntity.ID);
                                        /* Only media servers and inbound and outbound routing workflows are displayed
                                         * in the same category so through the media server, remove the inbound and
                                         * outbound routing workflows
                                         * This is happening for voice expert also if it is not modolified*/

                                        if (lEntity is jaltaRen.Configuration.BusinessObjects.MediaServerBase)
                                        {
                                            // A new media server's agent greeting, inbound and
                                            // outbound workflows are removed from the callflow
                                            // category. Each one is removed only if it is present,
                                            // and the whole step is skipped when that category is
                                            // not found.
                                            var lMediaServer = lEntity as jaltaRen.Configuration.BusinessObjects.MediaServerBase;
                                            ObjectModel.Types.Category lCallflowCategory = ObjectModel.App.Categories.FindByID(ObjectModel.App.CallflowCategoryIdentifier);
                                            if (lCallflowCategory != null)
                                            {
                                                if (lCallflowCategory.DataSource.Contains(lMediaServer.AgentGreetingWorkflow))
                                                    lCallflowCategory.DataSource.Remove(lMediaServer.AgentGreetingWorkflow);
                                                if (lCallflowCategory.DataSource.Contains(lMediaServer.InboundWorkflow))
                                                    lCallflowCategory.DataSource.Remove(lMediaServer.InboundWorkflow);
                                                if (lCallflowCategory.DataSource.Contains(lMediaServer.OutboundWorkflow))
                                                    lCallflowCategory.DataSource.Remove(lMediaServer.OutboundWorkflow);
                                            }

                                        }

                                        /* Remove the entities of placeholder canvas and queue workflows from callworkflowcategory
                                         * when the device is removed through MCC tree bc those are not removed because the device is
                                         * not saved */
                                        if (lEntity is jaltaRen.Configuration.BusinessObjects.MCCMediaServer)
                                        {
                                            // For a new MCC media server, only its response
                                            // workflow is removed from the callflow category.
                                            var lMccMediaServer = lEntity as jaltaRen.Configuration.BusinessObjects.MCCMediaServer;
                                            ObjectModel.Types.Category lCallflowCategory = ObjectModel.App.Categories.FindByID(ObjectModel.App.CallflowCategoryIdentifier);
                                            if (lCallflowCategory.DataSource.Contains(lMccMediaServer.ResponseWorkflow))
                                                lCallflowCategory.DataSource.Remove(lMccMediaServer.ResponseWorkflow);
                                        }

                                        // A new queue's in-queue routing, media and agent
                                        // workflows are removed only while each of them is itself
                                        // still new. Workflows that were already saved stay in the
                                        // callflow category.
                                        if (lEntity is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)
                                        {
                                            var lQueueBase = lEntity as jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase;
        
                                            ObjectModel.Types.Category lCallflowCategory = ObjectModel.App.Categories.FindByID(ObjectModel.App.CallflowCategoryIdentifier);
                                            if (lCallflowCategory != null)
                                            {

                                                if (lCallflowCategory.DataSource.Contains(lQueueBase.InqueueRoutingWorkflowEntity) && lQueueBase.InqueueRoutingWorkflowEntity.IsNew)
                                                    lCallflowCategory.DataSource.Remove(lQueueBase.InqueueRoutingWorkflowEntity);
                                                if (lCallflowCategory.DataSource.Contains(lQueueBase.MediaWorkflow) && lQueueBase.MediaWorkflow.IsNew)
                                                    lCallflowCategory.DataSource.Remove(lQueueBase.MediaWorkflow);
                                                if (lCallflowCategory.DataSource.Contains(lQueueBase.AgentWorkflow) && lQueueBase.AgentWorkflow.IsNew)
                                                    lCallflowCategory.DataSource.Remove(lQueueBase.AgentWorkflow);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Yes is returned after cleanup, so the tab closes with its changes
                        // discarded.
                        return ObjectModel.Types.QueryCloseResult.Yes;
                    }

                    // Cancel, or closing the dialog, clears IsClosing and blocks the close.
                    tab.IsClosing = false;
                    return ObjectModel.Types.QueryCloseResult.Cancel;
                }
            }
            return lResult;
        }


        /// <summary>
        /// Update the Mdi Mananger Settings...
        /// </summary>
        /// <param name="bOn"></param>
        private void updateMdiSettings(bool bOn)
        {
            // bOn enables the main Close button and switches the Window menu text between the
            // active windows label and None.
            toolStripButtonMainMenuClose.Enabled = bOn;
            windowToolStripMenuItem.Text = bOn ? Properties.Resources.ActiveWindows : Properties.Resources.None;
        }

        /// <summary>
        /// The timer is stopped first so it cannot fire again. The enterprise container is then
        /// saved once.
        /// </summary>
        private void OnTollFraudChangedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stop the timer.
            this.mTollFraudChangedTimer.Stop();

            this.SaveAll(this.m_enterpriseDataSourceContainer);
        }

        private void App_ShowYSEStartPageChanged(object sender, EventArgs e)
        {
            // Copies the client setting into the checkbox only when the two differ.
            if (this.chkShowStartPage.Checked != jaltaRen.BAL.Settings.Client.ShowYSEStartPage)
            {
                this.chkShowStartPage.Checked = jaltaRen.BAL.Settings.Client.ShowYSEStartPage;
            }
        }

        private void App_PbxSynchronizationStarting(object sender, ObjectModel.Types.PbxSynchronizationEventArgs e)
        {
            // Names the preview as the synchronization report before either path below uses it.
            e.SyncPreview.Name = Properties.Resources.SynchronizationReport;
            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig lPbxConfig = ObjectModel.App.PbxConfig;
            // A job already in progress is resumed straight from the job history, and the wizard
            // is not shown. If no current job row is found, the method ends without showing
            // anything.
            if (lPbxConfig.JobHistory.IsJobInProgress())
            {
                var lJobHistoryRow = lPbxConfig.JobHistory.GetCurrentJob();
                if (lJobHistoryRow != null)
                {
                    // With metadata present, it is deserialized into a MisyncMessage. The message
                    // supplies the device-sync and commit flags, and its media server IDs are
                    // loaded into SelectedMediaServers.
                    if (!string.IsNullOrEmpty(lJobHistoryRow.JobMetadata))
                    {
                        var lMessage = jaltaRen.Framework.Common.SerializationServices.Serializer.FromXml<jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages.MisyncMessage>(lJobHistoryRow.JobMetadata);
                        e.SyncPreview.IsDeviceSync = lMessage.SyncDevices;
                        e.SyncPreview.Commit = lMessage.CommitChanges;
                        e.SyncPreview.MisyncMessage = lMessage;
                        e.SyncPreview.SelectedMediaServers.AddAll(new jaltaRen.Configuration.BusinessObjects.MediaServerCollection().WhereIn(jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.ID, lMessage.MediaServerIds).Load());
                    }
                    else
                    {
                        // Without metadata, device sync and commit are both assumed, and media
                        // servers are matched by IP. For example, PBX rows with IPs A and B
                        // against lookup servers 5 (IP A) and 7 (IP C) load only server 5.
                        e.SyncPreview.IsDeviceSync = true;
                        e.SyncPreview.Commit = true;
                        IEnumerable<string> lMediaServerIPs = lPbxConfig.GetMediaServers().Select(msRow => msRow.IPAddress);
                        e.SyncPreview.SelectedMediaServers.AddAll(new jaltaRen.Configuration.BusinessObjects.MediaServerCollection().WhereIn(jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.ID, jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServersAll.Where(ms => lMediaServerIPs.Contains(ms.IPAddress)).Select(m => m.ID).ToList()).Load());
                    }
                    // Only one sync at a time is allowed in YSE so...
                    e.SyncPreview.SyncWasInProgress = true;
                    // The resumed preview opens in a new container, and the method returns before
                    // the wizard branch.
                    ObjectModel.Types.BusinessObjectContainer lContainer = new ObjectModel.Types.BusinessObjectContainer(e.SyncPreview);
                    lContainer.Show();
                    return;
                }
            }
            else
            {
                // The wizard is shown modally, centred on this form and resizable, and is disposed
                // when the using block ends.
                using (Dialogs.SyncWizardDialog lWizard = new Dialogs.SyncWizardDialog(e))
                {
                    lWizard.StartPosition = FormStartPosition.CenterParent;
                    lWizard.FormBorderStyle = FormBorderStyle.Sizable;
                    DialogResult lResult = lWizard.ShowDialog(this);
                    if (lResult == DialogResult.OK)
                    {
                        // PBX data reading is skipped only when the wizard asked to skip to device
                        // selection and no job is in progress.
                        if (lWizard.SkipToDeviceSelectionStep && !lPbxConfig.JobHistory.IsJobInProgress())
                        {
                            //If the sync is in progress we already have the PBXTemp in the database then we do not need to read
                            //If we do not read we need to get this from the database table PbxTemp
                            e.SyncPreview.SkipReadPBXData = true;
                        }
                        //Also since the user can be in middle of sync and user can select commit false.
                        //but there is no way for user to know if the sync is been commited
                        //so setting IsDeviceSync and Commit flags so that they can not change it
                        e.SyncPreview.IsDeviceSync = lWizard.IsDeviceSync;
                        // The wizard's selection replaces the SelectedMediaServers collection
                        // instead of being appended to it.
                        e.SyncPreview.SelectedMediaServers = lWizard.SelectedMediaServers;
                        e.SyncPreview.Commit = lWizard.AutoCommit;
                        // The PBX settings report is shown only for a first-time sync.
                        e.SyncPreview.ShowPBXSettingsReport = lWizard.IsFirstTimeSync;
                        ObjectModel.Types.BusinessObjectContainer lContainer = new ObjectModel.Types.BusinessObjectContainer(e.SyncPreview);
                        lContainer.Show();
                    }
                    else
                    {
                        // If the wizard ends with anything other than OK, no container is opened.
                        // Context info for the active container is re-announced with the Show
                        // action instead.
                        ObjectModel.App.NotifyContextSensitiveInfoChanged(this, new ContextSensitiveInfoEventArgs(ObjectModel.App.ActiveBusinessObjectContainer, Actions.Show));
                    }
                }
            }
        }

        private void tsButtonExecutePBXSync_Click(object sender, EventArgs e)
        {
            // Every item in the media server category's data source is cast to MediaServerBase.
            // Sync is refused if any of them is dirty.
            if (ObjectModel.App.Categories.FindByID(ObjectModel.App.MediaServerCategoryIdentifier).DataSource.Cast<jaltaRen.Configuration.BusinessObjects.MediaServerBase>().Any(ms => ms.IsDirty))
            {
                MessageBox.Show(Properties.Resources.CantSyncWhileMediaServerDirtyMessage, Properties.Resources.CantSyncWhileMediaServerDirtyHeader, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                // Unchecks the toolbar button so it does not stay pressed after a refused sync.
                tsButtonExecutePBXSync.Checked = false;
                return;
            }
            // If a sync progress tab is already open, it is selected instead of starting another
            // sync.
            Tab lTab = ObjectModel.App.Tabs.FindTabsWithPageOfType(typeof(Pages.SyncProgressPage)).FirstOrDefault();
            if (lTab != null)
            {
                lTab.Select();
                return;
            }
            // The progress form is created before the try so that the finally block can dispose
            // it.
            YourSiteExplorer.Controls.LoadingProgressForm lLoadingProgressForm = new YourSiteExplorer.Controls.LoadingProgressForm(YourSiteExplorer.Controls.LoadingProgressForm.Style.Message, false, true)
            {
                LoadingStatusMessage = Properties.Resources.Loading
            };
            

            try
            {
                ObjectModel.Types.PbxSynchronizationEventArgs lPbxSyncArgs = new ObjectModel.Types.PbxSynchronizationEventArgs();

                // The BackgroundWorker loads the SyncPreview away from the UI thread. Its result
                // is handed over through the shared lPbxSyncArgs variable.
                BackgroundWorker lSyncPreviewBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
                lSyncPreviewBackgroundWorker.DoWork += (lDoWorkSender, lDoWorkArgs) => 
                {
                    lPbxSyncArgs.SyncPreview = jaltaRen.Configuration.BusinessObjects.MediaSync.SyncPreview.Get();
                };
                // Started from the UI thread, the completed handler runs on that thread. Closing
                // the progress form here is what ends the modal ShowDialog below.
                lSyncPreviewBackgroundWorker.RunWorkerCompleted += (lCompSender, lCompArgs) =>
                    {
                        lLoadingProgressForm.Hide();
                        lLoadingProgressForm.Close();
                        // A load error is logged, the button is unchecked, and no synchronization
                        // is started.
                        if (lCompArgs.Error != null)
                        {
                            jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error,
                                                                            "Error occurred while loading the sync preview:  {0}", lCompArgs.Error);
                            tsButtonExecutePBXSync.Checked = false;
                            return;
                        }
                        // The button is passed on as the sender, together with the loaded preview.
                        ObjectModel.App.PerformPbxSynchronization(sender, lPbxSyncArgs);
                    };
                // The worker is started before ShowDialog. Its completion is handled inside the
                // modal loop, so the form is always open by the time the handler closes it.
                lSyncPreviewBackgroundWorker.RunWorkerAsync();
                lLoadingProgressForm.ShowDialog(this);
                
             
            }
            finally
            {
                // Disposes the progress form after ShowDialog returns, and also if setting up the
                // worker throws.
                if (lLoadingProgressForm != null)
                    lLoadingProgressForm.Dispose();
            }
           
        }
        /// <summary>
        /// Toggles the header group between two states: collapsed, with the header on the right and
        /// AutoSize on, and expanded, with the header on top, the first button at the far edge and
        /// AutoSize off.
        /// </summary>
        private void collapseButton_Click(object sender, EventArgs e)
        {
            //switch to collapse the headergroup
            if (kryptonHeaderGroup.HeaderPositionPrimary != ComponentFactory.Krypton.Toolkit.VisualOrientation.Right)
            {
                kryptonHeaderGroup.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
                kryptonHeaderGroup.ButtonSpecs[0].Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Inherit;
                kryptonHeaderGroup.AutoSize = true;
            }
            else
            {
                kryptonHeaderGroup.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Top;
                kryptonHeaderGroup.ButtonSpecs[0].Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
                kryptonHeaderGroup.AutoSize = false;
            }
        }

        private void displayMessageBox(object sender, jaltaRen.CustomControls.Types.MessageBoxArgs e)
        {
            // The dialog result is written back into the args so that whoever raised the event can
            // read the user's choice.
            e.Result = MessageBox.Show(this, e.Text, e.Caption, e.Buttons, e.Icon, e.DefaultButton, e.Options);
        }

        private void OnCloseAllButtonClick(object sender, EventArgs e)
        {
            CloseAllTabs();
        }

        public void CloseAllTabs()
        {
            // Closes each child listed by m_tabbedMDIManager.MdiChildren in turn.
            foreach (Form lForm in m_tabbedMDIManager.MdiChildren)
            {
                lForm.Close();
            }
        }

        private void OnCloseAllButThisClick(object sender, EventArgs e)
        {
            foreach (Form lForm in m_tabbedMDIManager.MdiChildren)
            {
                // The active tab is read on each pass. Every child whose container ID differs from
                // the active tab's is closed, and each child is cast to Tab for the comparison.
                var lTab = ActiveMdiChild as Tab;
                if (lTab != null && lTab.BusinessObjectContainer.ID != ((Tab)lForm).BusinessObjectContainer.ID)
                {
                    lForm.Close();
                }
            }
            // Selection listeners are notified once, after all the other tabs have been closed.
            ObjectModel.App.NotifySelectionChanged();
        }

    

        private static void OnTabbedMdiManagerBeforeDropDownPopup(object sender, DropDownPopupEventArgs e)
        {
            // Each drop-down from the tabbed MDI manager is given the Office2010 visual style
            // before it pops up.
            e.ParentBarItem.Style = VisualStyle.Office2010;
        }
    }
}
