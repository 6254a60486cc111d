/*
 * Works out which grid fields to hide for the category this page shows, loads and binds the grid's
 * records through BackgroundWorker handlers, lays out the page, and runs a two-phase delete of
 * selected rows. The load path runs PopulateGrid in mBackgroundWorkerOnDoWork, which then waits on
 * waitHandle. mBackgroundWorkerOnRunWorkerCompleted then binds m_collection to the grid, sets up
 * paging and raises Refreshed. Deletion keeps its shared state in DeleteItemsState. Its DoWork
 * half deletes entities and queues tabs to close, and its Completed half closes those tabs, fixes
 * the page index and releases licenses.
 */
using Csla;
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Csla.Reflection;
using EO.Base.UI;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using static jaltaRen.Configuration.BusinessObjects.DNIS;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Validation;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using jaltaRen.Windows.Forms.Controls;
using YourSiteExplorer.CustomException;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using SIPMediaServer = jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class CategoryPageBase : DesignModeUserControl, IEntityPage, IUniqueID
    {
        /// <summary>
        /// Static, so one lock instance is shared by every CategoryPageBase on every thread.
        /// </summary>
        private static ReaderWriterLockSlim readerWriterLockSlim = new ReaderWriterLockSlim();

        /// <summary>
        /// Returns the property names to strip from this page's grid, chosen from the category ID
        /// and the license flags. A category matching none of the branches gets an empty list. For
        /// example, a queue page without the ElderixCC license gets IsMitaiEnabled and QueueType.
        /// </summary>
        private List<string> GetFieldsToRemoveByLicense()
        {
            List<string> fieldsToBeRemoved = new List<string>();

            // The branches test ID in turn, so at most one category's rules apply.
            if (ID == App.DNISCategoryIdentifier)
            {
                // With SIPCC licensed, DNIS pages hide all six carrier, rate and subscriber-plan
                // reference columns. Without it they hide nothing.
                if (App.LicenseInfo.IsLicensedForSIPCC)
                {
                    fieldsToBeRemoved.Add(DNIS.Properties.CallTypeRefId.Name);
                    fieldsToBeRemoved.Add(DNIS.Properties.CarrierPlanRefId.Name);
                    fieldsToBeRemoved.Add(DNIS.Properties.RateRefId.Name);
                    fieldsToBeRemoved.Add(DNIS.Properties.SubscriberPlanRateRefId.Name);
                    fieldsToBeRemoved.Add(DNIS.Properties.SubscriberPlanCallTypeRefId.Name);
                    fieldsToBeRemoved.Add(DNIS.Properties.SubscriberPlanRefId.Name);
                }
            }
            else if (ID == App.QueueGroupCategoryIdentifier)
            {
                if (!App.LicenseInfo.IsLicensedForElderixCC)
                {
                    fieldsToBeRemoved.Add(QueueGroup.Properties.IsVirtual.Name);
                }
            }
            else if (ID == App.TrafficCategoryIdentifier)
            {
                // A literal column name rather than a property descriptor. Traffic pages drop it
                // whatever the license.
                fieldsToBeRemoved.Add("Pkey");
            }
            else if (ID == App.QueueCategoryIdentifier)
            {
                // Hidden on every queue page. QueueType is hidden only when ElderixCC is not
                // licensed.
                fieldsToBeRemoved.Add(QueueBase.Properties.IsMitaiEnabled.Name);

                if (!App.LicenseInfo.IsLicensedForElderixCC)
                {
                    fieldsToBeRemoved.Add(QueueBase.Properties.QueueType.Name);
                }
            }
            else if (ID == App.ExtensionCategoryIdentifier)
            {
                fieldsToBeRemoved.Add(jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType.Name);
                // The fail-over server column is hidden only when both conditions hold. A
                // workgroup edition with resiliency keeps it.
                if (App.LicenseInfo.IsLicensedForResiliency && !App.LicenseInfo.IsWorkgroupEdition)
                {
                    fieldsToBeRemoved.Add(jaltaRen.Configuration.BusinessObjects.Extension.Properties.FailOverMediaServerRefId.Name);
                }
            }
            else if (ID == App.AgentGroupCategoryIdentifier)
            {
                // Both columns are always hidden for agent groups. The fail-over column also goes
                // when ElderixCC is not licensed.
                fieldsToBeRemoved.Add(AgentGroup.Properties.IsActive.Name);
                fieldsToBeRemoved.Add(AgentGroup.Properties.MediaServerRefId.Name);

                if (!App.LicenseInfo.IsLicensedForElderixCC)
                {
                    fieldsToBeRemoved.Add(AgentGroup.Properties.FailOverMediaServerRefId.Name);
                }
            }
            else if (ID == App.EmployeeCategoryIdentifier)
            {
                fieldsToBeRemoved.Add(Employee.Properties.HasLicenseForMCC.Name);
                fieldsToBeRemoved.Add(Employee.Properties.HasLicenseForVoice.Name);

                // The endpoint column is hidden under SIPCC. The scheduling columns below are
                // hidden only when workforce scheduling is not licensed.
                if (App.LicenseInfo.IsLicensedForSIPCC)
                {
                    fieldsToBeRemoved.Add(Employee.Properties.TelephonyEndPoint.Name);
                }

                if (!App.LicenseInfo.IsLicensedForWorkforceScheduling)
                {
                    fieldsToBeRemoved.Add(Employee.Properties.IsSupervisor.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.SupervisorID.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MaximumDailyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MaximumMonthlyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MaximumWeeklyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MaximumYearlyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MinimumDailyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MinimumMonthlyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MinimumWeeklyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MinimumYearlyWorkTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.MinimumTimeBetweenShifts.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.PayPeriod.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.PayType.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.IsFullTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.HasAvailability.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.IsFullTime.Name);
                    fieldsToBeRemoved.Add(Employee.Properties.IsScheduled.Name);
                }
            }
            else if (ID == App.AgentCategoryIdentifier)
            {
                // The ElderixCC branch below is reached only when SIPCC is not licensed, so SIPCC
                // takes precedence for agents.
                if (App.LicenseInfo.IsLicensedForSIPCC)
                {
                    fieldsToBeRemoved.Add(Agent.Properties.FailOverMediaServerRefId.Name);
                    fieldsToBeRemoved.Add(Agent.Properties.CosRefID.Name);
                    fieldsToBeRemoved.Add(Agent.Properties.CorRefID.Name);
                    fieldsToBeRemoved.Add(Agent.Properties.IsMitaiEnabled.Name);

                    // Only the first voice media server is inspected. An empty list, or a first
                    // entry that is not a SIPMediaServer, adds nothing beyond the four fields
                    // above.
                    var sipServers = LookUpManager.MediaServerVoiceOnly;
                    if (sipServers.Count > 0)
                    {
                        var sipServer = sipServers.First() as SIPMediaServer;
                        if (sipServer != null)
                        {
                            // When the type is either of the first two tested, only the softphone
                            // password is hidden. When it is none of the four listed types, the
                            // gateway column goes as well. RFC3261 and Native keep both columns.
                            if (sipServer.ServerType == PbxType.Asterisk ||
                                sipServer.ServerType == PbxType.FreeSwitch)
                            {
                                fieldsToBeRemoved.Add(Agent.Properties.IntegratedSoftphonePassword.Name);
                            }
                            else if (sipServer.ServerType != PbxType.Asterisk &&
                                     sipServer.ServerType != PbxType.FreeSwitch &&
                                     sipServer.ServerType != PbxType.RFC3261 &&
                                     sipServer.ServerType != PbxType.Native)
                            {
                                fieldsToBeRemoved.Add(Agent.Properties.GatewayMediaServerRefId.Name);
                                fieldsToBeRemoved.Add(Agent.Properties.IntegratedSoftphonePassword.Name);
                            }
                        }
                    }
                }
                else if (App.LicenseInfo.IsLicensedForElderixCC)
                {
                    // Under ElderixCC without SIPCC, agents lose only the employee reference
                    // column.
                    fieldsToBeRemoved.Add(Agent.Properties.EmployeeRefId.Name);
                }
            }
            return fieldsToBeRemoved;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the context menu is built once the control
        /// loads.
        /// </summary>
        private void CategoryPageBase_Load(object sender, EventArgs e)
        {
            InitializeContextMenu();
        }

        /// <summary>
        /// DoWork handler for the grid load. It applies the caller's culture so resources read on
        /// this worker thread match the UI. It then populates, and holds the worker open until
        /// waitHandle is signalled or cancellation is requested. The finally block runs even when
        /// PopulateGrid throws. The exception still surfaces as e.Error after the wait.
        /// </summary>
        private void mBackgroundWorkerOnDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker lBackgroundWorker = sender as BackgroundWorker;
            try
            {
                // Any other argument, including null, leaves the worker thread's UI culture
                // unchanged.
                if (e.Argument is CultureInfo)
                {
                    Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;
                }
                PopulateGrid();
            }
            finally
            {
                if (lBackgroundWorker != null)
                {
                    if (!lBackgroundWorker.CancellationPending)
                    {
                        // Waits in one-second slices so a cancellation request is noticed within
                        // about a second. If the handle is signalled after 2.5 seconds, WaitOne
                        // runs three times and the loop exits without setting Cancel.
                        while (!waitHandle.WaitOne(1000))
                        {
                            if (lBackgroundWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Cancellation was already requested, so the wait is skipped entirely.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void mBackgroundWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This return comes before the try blocks, so the loading panel and progress are not
            // hidden and Refreshed is not raised in these cases.
            if (e.Cancelled || IsClosing || IsDisposed)
            {
                // We cancelled...no need to update the UI.
                return;
            }

            try
            {
                if (e.Error != null)
                {
                    string errorMessage;
                    // Endpoint, socket and data-portal failures all map to the same communication
                    // message. Any other error type except ProfileMismatchException gets the
                    // unknown-error text.
                    if (e.Error is System.ServiceModel.EndpointNotFoundException)
                    {
                        errorMessage = Resources.ErrorCommunication;
                    }
                    else if (e.Error is System.Net.Sockets.SocketException)
                    {
                        errorMessage = Resources.ErrorCommunication;
                    }
                    else if (e.Error is Csla.DataPortalException)
                    {
                        errorMessage = Resources.ErrorCommunication;
                    }
                    else if (e.Error is ProfileMismatchException)
                    {
                        // Rethrown rather than shown. The outer finally still hides the loading
                        // indicators and raises Refreshed before it propagates.
                        throw e.Error;
                    }
                    else
                    {
                        errorMessage = Resources.ErrorUnknown;
                    }

                    // The error is logged and a dialog is shown, and the early return skips grid
                    // binding. The outer finally still runs.
                    Logger.Log(Level.Error, "RunWorkerCompleted {0}", e.Error);
                    TaskDialog.ShowStandardErrorDialog(e.Error, errorMessage, false, null,
                                                       Resources.ErrorMessageTitle, "", true, true);
                    return;
                }

                try
                {
                    // Binding happens between BeginUpdate and EndUpdate so the grid redraws once
                    // after the new source is set.
                    if (groupingFilteredList != null && groupingFilteredList.Grid != null)
                    {
                        groupingFilteredList.Grid.BeginUpdate();
                        groupingFilteredList.Grid.DataSource = m_collection;

                        // Paging is initialized only when a collection was actually bound, so a
                        // null m_collection leaves the pager untouched.
                        if (groupingFilteredList.Grid.DataSource != null)
                        {
                            // The pager receives the current page, the rows on this page, the
                            // overall total and whether more pages follow.
                            pagingControl.Initialize(m_currentPage, m_collection.Count, GetTotalRecordCount(),
                                                     m_collection.HasMorePages);
                        }
                        groupingFilteredList.Grid.EndUpdate(false);
                    }
                }
                finally
                {
                    // Runs even if binding throws, so a first row is still selected and the grid
                    // popup is closed.
                    SelectFirstRecord();
                    HideGridPopup();
                }
            }
            finally
            {
                // Runs on success and after an error dialog alike, so the loading indicators
                // always clear and listeners are told the refresh finished.
                mLoadingStatusPanel.Visible = false;
                App.HideLoadingProgress(null, new HideLoadingProgressEventArgs());
                RaiseRefreshEvent();
                groupingFilteredList.Grid.Reinitialize();
            }
        }

        private void RaiseRefreshEvent()
        {
            // Refreshed is raised only when something has subscribed.
            if (Refreshed != null)
            {
                Refreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Disposes designer components first, then brackets base disposal with the BeforeDispose
        /// and AfterDispose hooks. Both hooks are skipped when the control is in design mode.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (!InDesignMode)
            {
                BeforeDispose();
            }

            base.Dispose(disposing);

            if (!InDesignMode)
            {
                AfterDispose();
            }
        }

        /// <summary>
        /// Builds the page with layout suspended: a header on top, and a content panel holding the
        /// grouping grid and an information bar. It also builds a grid context menu whose autosize
        /// item opens a three-entry submenu. The grid caption strings use {TableName},
        /// {RecordCount}, {CategoryCaption} and {Category} as placeholders for the grid to fill in.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryPageBase));
            this.kryptonHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.panelContentContainer = new System.Windows.Forms.Panel();
            this.groupingFilteredList = new jaltaRen.CustomControls.GroupingFilteredList();
            this.informationBarControl = new jaltaRen.Windows.Forms.Controls.InformationDisplayControl();
            this.gridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openInNewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autosizeColumnHeadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerRowHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnWidthsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerRowHeightAndColumnWidthsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelContentContainer.SuspendLayout();
            this.gridContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.SystemColors.ActiveCaption;
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.groupingFilteredList);
            this.panelContentContainer.Controls.Add(this.informationBarControl);
            this.panelContentContainer.Name = "panelContentContainer";
            // 
            // groupingFilteredList
            // 
            this.groupingFilteredList.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.groupingFilteredList, "groupingFilteredList");
            this.groupingFilteredList.EnableAddButton = true;
            this.groupingFilteredList.EnableGroupButton = true;
            this.groupingFilteredList.EnableUngroupButton = true;
            this.groupingFilteredList.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.groupingFilteredList.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + global::YourSiteExplorer.Properties.Resources.Items;
            this.groupingFilteredList.GroupByNothingText = "";
            this.groupingFilteredList.IsInSelectAllCheckboxToggle = false;
            this.groupingFilteredList.Name = "groupingFilteredList";
            this.groupingFilteredList.ShowExportButton = false;
            this.groupingFilteredList.ShowImportButton = false;
            this.groupingFilteredList.ShowQuickSetup = false;
            this.groupingFilteredList.ShowSearchToolBar = false;
            // 
            // informationBarControl
            // 
            this.informationBarControl.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.ErrorBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.HighlightBackColorError = System.Drawing.Color.Red;
            this.informationBarControl.HighlightBackColorInformation = System.Drawing.SystemColors.Highlight;
            this.informationBarControl.HighlightBackColorWarning = System.Drawing.Color.Yellow;
            this.informationBarControl.HighlightForeColorError = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightForeColorInformation = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightForeColorWarning = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationBarControl.HighlightLinkLabelColor = System.Drawing.Color.Black;
            this.informationBarControl.Icon = null;
            this.informationBarControl.InformationBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.Name = "informationBarControl";
            this.informationBarControl.NormalBackColor = System.Drawing.SystemColors.Info;
            this.informationBarControl.NormalForeColor = System.Drawing.SystemColors.ControlText;
            this.informationBarControl.NormalLinkLabelColor = System.Drawing.Color.Blue;
            this.informationBarControl.WarningBackColor = System.Drawing.Color.Yellow;
            // 
            // gridContextMenuStrip
            // 
            resources.ApplyResources(this.gridContextMenuStrip, "gridContextMenuStrip");
            this.gridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openInNewWindowToolStripMenuItem,
            this.columnOptionsToolStripMenuItem,
            this.autosizeColumnHeadersToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.gridContextMenuStrip.Name = "contextMenuStrip";
            this.gridContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.GridContextMenuStripOpening);
            // 
            // openInNewWindowToolStripMenuItem
            // 
            this.openInNewWindowToolStripMenuItem.Name = "openInNewWindowToolStripMenuItem";
            resources.ApplyResources(this.openInNewWindowToolStripMenuItem, "openInNewWindowToolStripMenuItem");
            this.openInNewWindowToolStripMenuItem.Click += new System.EventHandler(this.openInNewWindowToolStripMenuItem_Click);
            // 
            // columnOptionsToolStripMenuItem
            // 
            this.columnOptionsToolStripMenuItem.Name = "columnOptionsToolStripMenuItem";
            resources.ApplyResources(this.columnOptionsToolStripMenuItem, "columnOptionsToolStripMenuItem");
            this.columnOptionsToolStripMenuItem.Click += new System.EventHandler(this.columnOptionsToolStripMenuItem_Click);
            // 
            // autosizeColumnHeadersToolStripMenuItem
            // 
            this.autosizeColumnHeadersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.headerRowHeightToolStripMenuItem,
            this.columnWidthsToolStripMenuItem,
            this.headerRowHeightAndColumnWidthsToolStripMenuItem});
            this.autosizeColumnHeadersToolStripMenuItem.Name = "autosizeColumnHeadersToolStripMenuItem";
            resources.ApplyResources(this.autosizeColumnHeadersToolStripMenuItem, "autosizeColumnHeadersToolStripMenuItem");
            // 
            // headerRowHeightToolStripMenuItem
            // 
            this.headerRowHeightToolStripMenuItem.Name = "headerRowHeightToolStripMenuItem";
            resources.ApplyResources(this.headerRowHeightToolStripMenuItem, "headerRowHeightToolStripMenuItem");
            this.headerRowHeightToolStripMenuItem.Click += new System.EventHandler(this.headerRowHeightToolStripMenuItem_Click);
            // 
            // columnWidthsToolStripMenuItem
            // 
            this.columnWidthsToolStripMenuItem.Name = "columnWidthsToolStripMenuItem";
            resources.ApplyResources(this.columnWidthsToolStripMenuItem, "columnWidthsToolStripMenuItem");
            this.columnWidthsToolStripMenuItem.Click += new System.EventHandler(this.columnWidthsToolStripMenuItem_Click);
            // 
            // headerRowHeightAndColumnWidthsToolStripMenuItem
            // 
            this.headerRowHeightAndColumnWidthsToolStripMenuItem.Name = "headerRowHeightAndColumnWidthsToolStripMenuItem";
            resources.ApplyResources(this.headerRowHeightAndColumnWidthsToolStripMenuItem, "headerRowHeightAndColumnWidthsToolStripMenuItem");
            this.headerRowHeightAndColumnWidthsToolStripMenuItem.Click += new System.EventHandler(this.headerRowHeightAndColumnWidthsToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // CategoryPageBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelContentContainer);
            this.Controls.Add(this.kryptonHeader);
            this.MinimumSize = new System.Drawing.Size(2, 2);
            this.Name = "CategoryPageBase";
            this.Load += new System.EventHandler(this.CategoryPageBase_Load);
            this.panelContentContainer.ResumeLayout(false);
            this.gridContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Carries the data shared by one delete run between its DoWork and Completed handlers. The
        /// caller must set page, the progress form and all four lists before the run, because the
        /// handlers only add to those lists and never create them.
        /// </summary>
        private sealed class DeleteItemsState
        {
            public YourSiteExplorer.Controls.LoadingProgressForm lLoadingProgressForm;
            public List<object> gridRowsToDelete;
            public List<IEntity> lEntityItemsToDelete;
            public YourSiteExplorer.Pages.CategoryPageBase page;
            /// <summary>
            /// Copied from the BeforeDelete arguments. No other step sets it.
            /// </summary>
            public bool lHasErrors;
            public List<IEntity> lEntityItemsSuccessfullyDeleted;
            public List<Tab> tabsToCloseAfterDelete;

            public DeleteItemsState()
            {
            }

            /// <summary>
            /// Converts the selected grid rows to entities with progress feedback and lets
            /// BeforeDelete veto the run. It then deletes each entity from the grid's collection
            /// and cleans up containers, category data sources and the new-items list. Tabs are
            /// only queued here; DeleteItemsCompleted closes them.
            /// </summary>
            internal void DeleteItemsDoWork(object sender, System.ComponentModel.DoWorkEventArgs lWorkArgs)
            {
                if (lLoadingProgressForm == null)
                {
                    throw new ArgumentException("loadingProgressForm");
                }

                // Polls for up to 30 seconds, yielding with Sleep(0), for the progress form to get
                // a window handle. If none appears, every progress update below is skipped but the
                // deletion still proceeds.
                var lStopWatch = Stopwatch.StartNew();
                while (!lLoadingProgressForm.IsHandleCreated && lStopWatch.ElapsedMilliseconds < 30000)
                {
                    Thread.Sleep(0);
                }
                lStopWatch.Stop();

                if (lLoadingProgressForm.IsHandleCreated)
                {
                    // Invoke runs the update on the thread that owns the progress bar's handle and
                    // blocks until it finishes.
                    lLoadingProgressForm.ProgressBar.Invoke((MethodInvoker)delegate
                      {
                          lLoadingProgressForm.ProgressBar.Maximum = gridRowsToDelete.Count;
                      });
                }

                for (var lIndex = 0; lIndex < gridRowsToDelete.Count; lIndex++)
                {
                    // The as cast turns any row that is not an IEntity into a null entry in the
                    // list.
                    lEntityItemsToDelete.Add(gridRowsToDelete[lIndex] as IEntity);
                    if (lLoadingProgressForm.IsHandleCreated)
                    {
                        // Invoke is synchronous, so the captured lIndex is read before the loop
                        // advances it. With three rows the bar shows 1, 2, 3 and ends at its
                        // Maximum.
                        lLoadingProgressForm.ProgressBar.Invoke((MethodInvoker)delegate
                          {
                              // This updates the progress bar.
                              lLoadingProgressForm.ProgressBar.Value = lIndex + 1;
                          });
                    }
                }

                if (lLoadingProgressForm.IsHandleCreated)
                {
                    lLoadingProgressForm.Invoke((MethodInvoker)delegate
                    {
                        lLoadingProgressForm.LoadingStatusMessage = string.Format("{0}...", Resources.MessageDeleting);
                    });
                }

                var lErrorMessages = new List<string>();
                try
                {
                    // Reset the progress bar to zero.
                    if (lLoadingProgressForm.IsHandleCreated)
                    {
                        lLoadingProgressForm.ProgressBar.Invoke((MethodInvoker)delegate
                          {
                              lLoadingProgressForm.ProgressBar.Value = 0;
                          });
                    }

                    // Subscribers can veto the whole run before anything is deleted. Their
                    // messages are kept, and the finally below still returns them as the result.
                    var beforeDeleteEventArgs = new BeforeDeleteEventArgs(lEntityItemsToDelete);
                    page.OnBeforeDelete(page, beforeDeleteEventArgs);
                    lErrorMessages.AddRange(beforeDeleteEventArgs.ErrorMessages);
                    lHasErrors = beforeDeleteEventArgs.HasErrors;
                    if (beforeDeleteEventArgs.Cancel || beforeDeleteEventArgs.HasErrors)
                    {
                        return;
                    }

                    // The grid's current DataSource must be an IEntityCollection. A failed cast is
                    // caught below and becomes the result.
                    var lCollectionFromGrid = (IEntityCollection)page.GroupingFilteredList.Grid.DataSource;

                    foreach (var lEntityItem in lEntityItemsToDelete)
                    {
                        // Each entity is recorded as deleted only after its Delete returns. An
                        // exception stops the loop, and the entities already deleted stay in the
                        // success list.
                        lCollectionFromGrid.Delete(lEntityItem);
                        lEntityItemsSuccessfullyDeleted.Add(lEntityItem);
                    }

                    // A second pass over the entities tidies application-wide state after all grid
                    // deletions have succeeded.
                    foreach (var lEntityItem in lEntityItemsToDelete)
                    {
                        IBusinessObjectContainer lContainer = App.BusinessObjectContainers.FindByID(lEntityItem.ID);
                        Guid lID = App.GetCategoryIDForDatasource(lEntityItem);
                        // If the entity has an open container, its tab is queued for
                        // DeleteItemsCompleted and the container is disposed with this page as the
                        // argument.
                        if (lContainer != null)
                        {
                            // Close tab if exist
                            Tab lTab = App.Tabs.FindByID(lEntityItem.ID);
                            if (lTab != null)
                            {
                                tabsToCloseAfterDelete.Add(lTab);
                            }

                            // Dispose container
                            lContainer.Dispose(page);
                        }

                        // Guid.Empty means no category was found for the entity, so no category
                        // data source is erased.
                        if (lID != Guid.Empty)
                        {
                            // Erase after the get.
                            var lDataSource = App.Categories.FindByID(lID).DataSource as IEntityCollection;
                            if (lDataSource != null)
                            {
                                lDataSource.Erase(lEntityItem);
                            }
                        }

                        // Remove from new items list
                        page.m_newItems.Remove(lEntityItem.ID);
                    }
                }
                catch (Exception lException)
                {
                    // The exception is stored as the result instead of propagating, so
                    // RunWorkerCompleted sees no Error and must inspect Result.
                    lWorkArgs.Result = lException;
                }
                finally
                {
                    // Always set lWorkArgs Result so delete can be logged the rest of the state can be managed.
                    if (lWorkArgs.Result == null)
                    {
                        // The result is therefore either the caught exception or the collected
                        // error messages, which may be an empty list.
                        lWorkArgs.Result = lErrorMessages;
                    }
                }
            }

            /// <summary>
            /// Closes the tabs queued during DoWork, with closing notifications suppressed, and
            /// disposes their containers. When a progress form exists it also clamps the pager,
            /// syncs lookups and releases licenses for the deleted entities.
            /// </summary>
            internal void DeleteItemsCompleted(object lSender, System.ComponentModel.RunWorkerCompletedEventArgs lCompleteArgs)
            {
                // Close state tabs
                foreach (Tab tab in tabsToCloseAfterDelete)
                {
                    tab.DisableNotifyOnClosing = true;
                    tab.Close();
                    if (tab.BusinessObjectContainer != null)
                    {
                        tab.BusinessObjectContainer.Dispose(page);
                    }
                }

                if (lLoadingProgressForm != null)
                {
                    var lTotalRecordCount = page.GetTotalRecordCount();

                    // Clamps the page index to the last page that still exists. With 45 records,
                    // 20 per page and index 3, the ceiling is 3 and the index stays. With 35
                    // records the index drops to 2. Zero records, a single page of records or an
                    // index of 1 all reset it to 1.
                    if (lTotalRecordCount > 0 && lTotalRecordCount > page.pagingControl.CurrentPageSize && page.pagingControl.CurrentPageIndex > 1)
                    {
                        var lMaxPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(lTotalRecordCount) / Convert.ToDouble(page.pagingControl.CurrentPageSize)));
                        if (page.pagingControl.CurrentPageIndex > lMaxPageCount)
                        {
                            page.pagingControl.CurrentPageIndex = lMaxPageCount;
                        }
                    }
                    else
                    {
                        page.pagingControl.CurrentPageIndex = 1;
                    }

                    // Only entities whose grid deletion succeeded are synced and have their
                    // licenses removed, and license removal applies only to those the tracker
                    // supports.
                    App.SyncLookupMangerAsync(lEntityItemsSuccessfullyDeleted);

                    lEntityItemsSuccessfullyDeleted.Where(LicenseTracker.Get().IsSupported).ForEach(
                        LicenseTracker.Get().RemoveLicenses);

                    lLoadingProgressForm.Hide();
                    // The progress form is hidden first and then given the completion arguments,
                    // which carry the exception or message list set in DoWork.
                    lLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = lCompleteArgs;
                }
            }

        }
    }

    /// <summary>
    /// Returns 0 for every pair, so a sort with this comparer treats all items as equal. Compare
    /// never reads SortBasedColumn.
    /// </summary>
    class CustomDummyComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return 0;
        }
        public string SortBasedColumn = string.Empty;
    }
    /// <summary>
    /// Collects the exceptions from a grid load. HasErrors is true exactly when the list holds at
    /// least one entry.
    /// </summary>
    internal class PopulateGridResponse
    {
        public PopulateGridResponse()
        {
        }

        public PopulateGridResponse(Exception exception)
        {
            m_errors.Add(exception);
        }

        public PopulateGridResponse(List<Exception> exceptions)
        {
            // Stores the caller's list itself, so later changes to that list show up in Errors.
            m_errors = exceptions;
        }

        public bool HasErrors
        {
            get { return m_errors.Count > 0; }
        }

        private List<Exception> m_errors = new List<Exception>();

        public List<Exception> Errors
        {
            get { return m_errors; }
            // Replaces the whole list. HasErrors then reflects the new list's count.
            set { m_errors = value; }
        }
    }
}
