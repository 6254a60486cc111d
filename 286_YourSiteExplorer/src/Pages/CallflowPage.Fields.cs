/*
 * CallflowPage is the editor page for a call-flow workflow. It has four membership tabs (ports,
 * hunt groups, media servers, queues), and each tab has a members grid and a non-members grid with
 * its own paging state. Data loads on a BackgroundWorker. ResetState cancels that worker, and both
 * ResetState and Activate signal a shared wait handle. The page keeps a running count of
 * ConnectToCallerActivity items, seeded on selection and adjusted on each model change, and uses
 * it to set port warnings on the data source. The first assigned entity decides the media server
 * and platform type.
 */
using Csla;
using System;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Csla.Core;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.CustomControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class CallflowPage : WorkflowBasePage
    {
        /// <summary>
        /// An AutoResetEvent that starts unsignaled. Each Set releases a single waiting thread and
        /// then resets. A Set with no thread waiting stays signaled, so the next wait passes at
        /// once. ResetState and Activate both call Set.
        /// </summary>
        private readonly EventWaitHandle waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// There are eight page counters, one for each grid: the members and non-members grids of
        /// each of the four membership tabs. Each starts at page 1.
        /// </summary>
        private int m_currentPageMemberForHuntGroup = 1;
        private int m_currentPageNonMemberForHuntGroup = 1;
        private int m_currentPageMemberForPort = 1;
        private int m_currentPageNonMemberForPort = 1;
        private int m_currentPageMemberForMediaServer = 1;
        private int m_currentPageNonMemberForMediaServer = 1;
        private int m_currentPageMemberForQueue = 1;
        private int m_currentPageNonMemberForQueue = 1;

        /// <summary>
        /// There are eight collections, a members one and a non-members one per tab, each typed to
        /// its entity's collection class. All are created empty with the page.
        /// </summary>
        private IEntityCollection m_PortMembersDirty = new ExtensionCollection();
        private IEntityCollection m_PortNonMembersDirty = new ExtensionCollection();
        private IEntityCollection m_MediaServerMembersDirty = new MediaServerCollection();
        private IEntityCollection m_MediaServerNonMembersDirty = new MediaServerCollection();
        private IEntityCollection m_QueueMembersDirty = new QueueCollection();
        private IEntityCollection m_QueueNonMembersDirty = new QueueCollection();
        private IEntityCollection m_HuntGroupMembersDirty = new HuntGroupCollection();
        private IEntityCollection m_HuntGroupNonMembersDirty = new HuntGroupCollection();

        /// <summary>
        /// Turns the grid's sorted columns into OrderByInfo items, keeping their order and sort
        /// direction. Each column's property info is looked up by column name on the collection's
        /// first entity, so column names must match entity property names. If the collection is
        /// empty or its first entry is null, the result is an empty list. For example, a grid
        /// sorted by Name ascending and then Id descending gives two items in that order.
        /// </summary>
        private static IEnumerable<OrderByInfo> GetColumnSortInfo(GroupingFilteredList filteredList, IEntityCollection collection)
        {

            if (collection.Count > 0)
            {
                IEntity entity = collection.First();

                if (entity != null)
                {
                    return filteredList.Grid.TableDescriptor.SortedColumns.ToArray().Select(aCol => new OrderByInfo(entity.GetPropertyInfoByName(aCol.Name), aCol.SortDirection)).ToList();
                }
            }
            return new List<OrderByInfo>();
        }


        /// <summary>
        /// Builds the designer controls and shows the information bar with its fix-it and close
        /// buttons hidden. It then creates the background worker that loads the page data.
        /// </summary>
        public CallflowPage()
        {
            InitializeComponent();
            informationBarControl.FixItVisible = false;
            informationBarControl.CloseVisible = false;
            ShowInformationBar = true;

            // LoadData runs on a pool thread and LoadedData runs when it finishes. Cancellation is
            // enabled so that ResetState can call CancelAsync. That call only raises
            // CancellationPending, which the DoWork handler has to check for itself.
            m_bgWorker = new BackgroundWorker();
            m_bgWorker.DoWork += LoadData;
            m_bgWorker.RunWorkerCompleted += LoadedData;
            m_bgWorker.WorkerSupportsCancellation = true;
            m_bgWorker.WorkerReportsProgress = true;
        }

        /// <summary>
        /// The order matters here. The pending load is cancelled and the wait handle is released
        /// before events are unhooked and the base state is reset. Only after that are the grids
        /// detached and binding resumed.
        /// </summary>
        public override void ResetState()
        {
            if (m_bgWorker != null)
            {
                // Cancels all pending operations
                m_bgWorker.CancelAsync();
            }

            // Will let the background thread run to completion and exit
            waitHandle.Set();

            unhookEvents();

            base.ResetState();

            // Only the hunt group grids have their data sources cleared here. The other three
            // tabs' grids keep theirs through this method.
            dualGridHuntGroupMembershipControl.GridMembers.Grid.DataSource = null;
            dualGridHuntGroupMembershipControl.GridNonMembers.Grid.DataSource = null;
            // Binding is switched back on as the last step, after the grids are detached.
            BindingSuspended = false;
        }

        /// <summary>
        /// Refreshes all eight paging controls and keeps each control's current page index. Each
        /// gets the number of loaded items, the total count from the data source, and whether that
        /// total is more than one page. For example, with a page size of 50 and 120 assigned ports,
        /// the flag is true; with exactly 50 it is false. Each total method is called twice per
        /// control.
        /// </summary>
        private void UpdateMembersTotalControl()
        {
            this.dualGridPortMembershipControl.MembersPagingControl.Initialize(dualGridPortMembershipControl.MembersPagingControl.CurrentPageIndex, this.DataSource.AssignedPorts.Count, this.DataSource.TotalNumberOfAssignedPorts(), (this.DataSource.TotalNumberOfAssignedPorts() > App.Options.PageSize));
            this.dualGridPortMembershipControl.NonMembersPagingControl.Initialize(dualGridPortMembershipControl.NonMembersPagingControl.CurrentPageIndex, this.DataSource.UnassignedPorts.Count, this.DataSource.TotalNumberOfUnassignedPorts(), (this.DataSource.TotalNumberOfUnassignedPorts() > App.Options.PageSize));

            this.dualGridHuntGroupMembershipControl.MembersPagingControl.Initialize(dualGridHuntGroupMembershipControl.MembersPagingControl.CurrentPageIndex, this.DataSource.AssignedHuntGroups.Count, this.DataSource.TotalNumberOfAssignedHuntGroups(), (this.DataSource.TotalNumberOfAssignedHuntGroups() > App.Options.PageSize));
            this.dualGridHuntGroupMembershipControl.NonMembersPagingControl.Initialize(dualGridHuntGroupMembershipControl.NonMembersPagingControl.CurrentPageIndex, this.DataSource.UnassignedHuntGroups.Count, this.DataSource.TotalNumberOfUnassignedHuntGroups(), (this.DataSource.TotalNumberOfUnassignedHuntGroups() > App.Options.PageSize));

            this.dualGridMediaServerMembershipControl.MembersPagingControl.Initialize(dualGridMediaServerMembershipControl.MembersPagingControl.CurrentPageIndex, this.DataSource.AssignedMediaServers.Count, this.DataSource.TotalNumberOfAssignedMediaServers(), (this.DataSource.TotalNumberOfAssignedMediaServers() > App.Options.PageSize));
            this.dualGridMediaServerMembershipControl.NonMembersPagingControl.Initialize(dualGridMediaServerMembershipControl.NonMembersPagingControl.CurrentPageIndex, this.DataSource.UnassignedMediaServers.Count, this.DataSource.TotalNumberOfUnassignedMediaServers(), (this.DataSource.TotalNumberOfUnassignedMediaServers() > App.Options.PageSize));

            this.dualGridQueueMembershipControl.MembersPagingControl.Initialize(dualGridQueueMembershipControl.MembersPagingControl.CurrentPageIndex, this.DataSource.AssignedQueues.Count, this.DataSource.TotalNumberOfAssignedQueues(), (this.DataSource.TotalNumberOfAssignedQueues() > App.Options.PageSize));
            this.dualGridQueueMembershipControl.NonMembersPagingControl.Initialize(dualGridQueueMembershipControl.NonMembersPagingControl.CurrentPageIndex, this.DataSource.UnassignedQueues.Count, this.DataSource.TotalNumberOfUnassignedQueues(), (this.DataSource.TotalNumberOfUnassignedQueues() > App.Options.PageSize));

        }

        public override void Activate()
        {
            // Cleared before base.Activate runs, and the wait handle is set only after the base
            // activation has finished.
            mValidateOnActivate = false;
            base.Activate();
            waitHandle.Set();
        }

        /// <summary>
        /// Each membership tab is shown only for the workflow types listed here. Port and hunt
        /// group tabs also need the Elderix CC licence. The media server tab needs SIP CC only for
        /// out-of-hours and VQ workflows, and the open-media and engagement types show it
        /// regardless of licence. The queue tab depends on type alone.
        /// </summary>
        private void FilterTabVisibility()
        {
            // All four tabs are recomputed from the current type and licence on every call.
            WorkflowType workflowType = DataSource.Type;

            var showPortMembershipTab = ((App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.IntelligentQueueSetting) ||
                                        (App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.WorkflowForCallers) ||
                                        (App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.OutOfHoursSetting) ||
                                        (App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.VQWorkflow));

            var showHgMembershipTab = ((App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.IntelligentQueueSetting) ||
                                       (App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.OutOfHoursSetting) ||
                                       (App.LicenseInfo.IsLicensedForElderixCC && workflowType == WorkflowType.WorkflowForCallers));
            // MSPInfoGatheringForCallers shows the media server tab with no licence condition,
            // just like the document, open-media and engagement types in the group above.
            var showMediaServerMembershipTab = (App.LicenseInfo.IsLicensedForSIPCC && workflowType == WorkflowType.OutOfHoursSetting) ||
                                               (App.LicenseInfo.IsLicensedForSIPCC && workflowType == WorkflowType.VQWorkflow) ||
                                               ((workflowType == WorkflowType.DocumentProcessing ||
                                               workflowType == WorkflowType.IqOpenMedia_EmailEngagement ||
                                               workflowType == WorkflowType.IqOpenMedia_SmsEngagement ||
                                               workflowType == WorkflowType.IqOpenMedia_ChatEngagement ||
                                               workflowType == WorkflowType.IqOpenMedia_SocialEngagement ||
                                               workflowType == WorkflowType.IqOpenMedia_WorkItem ||
                                               workflowType == WorkflowType.AppointmentScheduling ||
                                               workflowType == WorkflowType.IqOpenMedia_VoiceEngagement ||
                                               workflowType == WorkflowType.IqOpenMedia_VoiceEngagement ||
                                               workflowType == WorkflowType.SmsEngagement ||
                                               workflowType == WorkflowType.SocialEngagement ||
                                               workflowType == WorkflowType.WorkItem)) ||
                                                (workflowType == WorkflowType.MSPInfoGatheringForCallers);
            // The queue tab needs no licence. It is shown for eight workflow types.
            var showQueueMembershipTab =((workflowType == WorkflowType.EmailInbound) ||
                                       (workflowType == WorkflowType.ChatInbound) ||
                                       (workflowType == WorkflowType.InQueueWorkflow) ||
                                       (workflowType == WorkflowType.SMSInbound) ||
                                       (workflowType == WorkflowType.OpenMedia) ||
                                       (workflowType == WorkflowType.EmailEngagement) ||
                                       (workflowType == WorkflowType.ChatEngagement) ||
                                       (workflowType == WorkflowType.HpiqMediaWorkflow));

            // All four visibilities are assigned on every call, so a tab hidden for an earlier
            // type reappears when the type qualifies.
            tabPagePortMembership.TabVisible = showPortMembershipTab;
            tabPageHGMembership.TabVisible = showHgMembershipTab;
            tabPageMediaServerMembership.TabVisible = showMediaServerMembershipTab;
            tabPageQueueMembership.TabVisible = showQueueMembershipTab;
        }

        /// <summary>
        /// When this page's workflow becomes the active one, the ConnectToCallerActivity count is
        /// taken in full from the data source. WorkflowManager_ModelChanged then adjusts it step by
        /// step from that base.
        /// </summary>
        protected override void App_SelectionChanged(object sender, EventArgs e)
        {
            base.App_SelectionChanged(sender, e);

            if (App.WorkflowManager.IsActive(DataSource))
            {
                mConnectToCallerActivities = DataSource.GetNumberOfConnectToCallerActivities();
            }
        }

        /// <summary>
        /// Turns off the application-wide wait cursor and resets the host's cursor before returning
        /// the host that the designer is drawn into.
        /// </summary>
        protected override ElementHost GetDesignSurfaceHost()
        {
            Application.UseWaitCursor = false;
            DesignSurfaceHost.Cursor = Cursors.Default;
            return DesignSurfaceHost;
        }

        /// <summary>
        /// Applies only to the active workflow. The type check uses Equals on the exact type, so an
        /// added or removed activity that merely derives from ConnectToCallerActivity is not
        /// counted. Validation runs after every model change, related or not. For example, if the
        /// count is 1 and that activity is removed, the count drops to 0 and both warnings are
        /// cleared.
        /// </summary>
        protected override void WorkflowManager_ModelChanged(object sender, WorkflowModelChangedArgs e)
        {
            base.WorkflowManager_ModelChanged(sender, e);

            if (App.WorkflowManager.IsActive(DataSource))
            {
                if (e.ChangeType == ModelChangeType.CollectionItemAdded)
                {
                    if (e.ValueType.Equals(typeof(ConnectToCallerActivity)))
                    {
                        mConnectToCallerActivities++;
                    }
                }
                else if (e.ChangeType == ModelChangeType.CollectionItemRemoved)
                {
                    if (e.ValueType.Equals(typeof(ConnectToCallerActivity)))
                    {
                        mConnectToCallerActivities--;
                    }
                }

                ValidateInqueueWorkflow();
            }
        }

        /// <summary>
        /// Warnings are only recomputed while the workflow holds at least one
        /// ConnectToCallerActivity. When the count drops to zero both flags are cleared.
        /// </summary>
        private void ValidateInqueueWorkflow()
        {
            if (mConnectToCallerActivities > 0)
            {
                if (DataSource.Type == WorkflowType.InQueueWorkflow)
                {
                    // The flag is set when any assigned queue reports that it has no UPiQ ports.
                    DataSource.InqueueWorkflowNoUpiqPortsWarning = !UpiqPortsAvailable();
                }
                else if (DataSource.Type == WorkflowType.HpiqMediaWorkflow)
                {
                    // The HPiQ flag is set the same way, using the queues' HPiQ check.
                    DataSource.HPiQWorkflowNoHPiQPortsWarning = !HPiQPortsAvailable();
                }
                else
                {
                    // Any other workflow type clears both flags, even while caller-connect
                    // activities exist.
                    DataSource.InqueueWorkflowNoUpiqPortsWarning = false;
                    DataSource.HPiQWorkflowNoHPiQPortsWarning = false;
                }
            }
            else
            {
                DataSource.InqueueWorkflowNoUpiqPortsWarning = false;
                DataSource.HPiQWorkflowNoHPiQPortsWarning = false;
            }
        }

        /// <summary>
        /// Returns false at the first assigned queue without UPiQ ports. It returns true only when
        /// every queue passes, so a workflow with no assigned queues never raises the warning.
        /// </summary>
        private bool UpiqPortsAvailable()
        {
            var list = DataSource.AssignedQueues;

            foreach (var entry in list)
            {
                if (!entry.UpiqPortsAvailable())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same rule as UpiqPortsAvailable, applied to HPiQ ports: true for no queues,
        /// false at the first queue that fails.
        /// </summary>
        private bool HPiQPortsAvailable()
        {
            var list = DataSource.AssignedQueues;

            foreach (var entry in list)
            {
                if (!entry.HPiQPortsAvailable())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Searches in the same fixed order as GetPlatformType. An assigned media server is
        /// returned directly. For a port, queue or hunt group, the server is looked up in
        /// LookUpManager.MediaServersAll by that first item's MediaServerRefId. Returns null when
        /// nothing is assigned.
        /// </summary>
        protected override IMediaServer GetMediaServer()
        {
            if (DataSource.AssignedMediaServers.Count != 0)
                return DataSource.AssignedMediaServers.First();

            if (DataSource.AssignedPorts.Count != 0)
                return LookUpManager.MediaServersAll[DataSource.AssignedPorts.First().MediaServerRefId];

            if (DataSource.AssignedQueues.Count != 0)
                return LookUpManager.MediaServersAll[DataSource.AssignedQueues.First().MediaServerRefId];

            if (DataSource.AssignedHuntGroups.Count != 0)
                return LookUpManager.MediaServersAll[DataSource.AssignedHuntGroups.First().MediaServerRefId];

            return null;
        }

        /// <summary>
        /// Picks the platform from the first assigned entity in the fixed order media server, port,
        /// queue, hunt group, so a workflow with both a media server and ports is judged by the
        /// media server alone. Only when nothing is assigned does it fall back to the workflow
        /// type, and then to the licence; the Elderix CC licence is checked before SIP CC, so
        /// holding both yields MCDV6.
        /// </summary>
        protected override PlatformType GetPlatformType()
        {
            if (DataSource.AssignedMediaServers.Count != 0)
                return GetPlatformType(DataSource.AssignedMediaServers.First());

            if (DataSource.AssignedPorts.Count != 0)
            {
                // Only the first assigned port is consulted. Ports on other media servers do not
                // affect the result.
                var assignedMediaServer = LookUpManager.MediaServersAll[DataSource.AssignedPorts.First().MediaServerRefId];
                return GetPlatformType(assignedMediaServer);
            }

            if (DataSource.AssignedQueues.Count != 0)
            {
                var assignedMediaServer = LookUpManager.MediaServersAll[DataSource.AssignedQueues.First().MediaServerRefId];
                return GetPlatformType(assignedMediaServer);
            }

            if (DataSource.AssignedHuntGroups.Count != 0)
            {
                var assignedMediaServer = LookUpManager.MediaServersAll[DataSource.AssignedHuntGroups.First().MediaServerRefId];
                return GetPlatformType(assignedMediaServer);
            }

            // These type checks are reached only when nothing is assigned. They run in the order
            // chat, email, SMS, open media, and the first match wins.
            if (DataSource.Type.IsChatType())
                return PlatformType.Chat;

            if (DataSource.Type.IsEmailType())
                return PlatformType.Email;

            if (DataSource.Type.IsSMSType())
                return PlatformType.SMS;

            if (DataSource.Type.IsOpenMediaType())
                return PlatformType.IqOpenMedia;

            // When no type check matches, the licence decides the platform. If there is no
            // licence, the result is None.
            if (App.LicenseInfo.IsLicensedForElderixCC)
                return PlatformType.MCDV6;

            if (App.LicenseInfo.IsLicensedForSIPCC)
                return PlatformType.SIPCC;

            return PlatformType.None;
        }

        /// <summary>
        /// The standard Windows Forms dispose pattern. The designer's components container is
        /// released only when disposing is true, and the base class is always called afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
