/*
 * Handles the agent workflow picker on a queue page and the loading and display of the queue's
 * members. An agent workflow can be picked from a filtered callflow browser, created from a
 * default template or cleared; picking or creating one passes it to App.WorkflowManager. Member
 * data sources are prepared on a background worker under mMembershipSyncLock, and the worker then
 * waits on mWaitHandle before it completes. The completion handler either reports the error or
 * loads the members, validates and repaints, and always hides the loading progress. The members
 * appear as a capped list of link labels, and each link opens a container window for that member.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Routing.Common;
using Syncfusion.GridExcelConverter.ExcelConversionImpl;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using System.Xml.Linq;
using jaltaRen.Framework.Common;
using System.ComponentModel.DataAnnotations;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages.Queues
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Queues the page base.
    /// </summary>
    public partial class QueuePageBase : DataPageBase
    {
        /// <summary>
        /// Event handler.  Called by eccAgentWorkflow for LaunchSelectionDialog events.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event information to send to registered event handlers.</param>
        void eccAgentWorkflow_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends, whatever the outcome. It lists
            // callflows through a CallflowPage and shows the callflow Name field as its column.
            using (BrowseEntityCollectionDialog browseEntityCollectionDialog = new BrowseEntityCollectionDialog(Resources.SelectCallflowTitle,
                                                                                                                 new string[] { Callflow.Properties.Name.FieldName },
                                                                                                                 false,
                                                                                                                 false,
                                                                                                                 new CallflowPage()))
            {
                // These where clauses limit the list to callflows that are visible, have
                // validation enabled and are of the agent workflow type.
                List<WhereInfo> whereInfo = new List<WhereInfo>();

                whereInfo.Add(new WhereInfo(Callflow.Properties.Visible, true));
                whereInfo.Add(new WhereInfo(Callflow.Properties.EnableValidationRule, true));
                whereInfo.Add(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallflowCollection.WhereClauseByWorkflowType(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Agent));
                browseEntityCollectionDialog.SetDataSource<CallflowCollection, Callflow>(Callflow.New(),
                                                                                             whereInfo);

                browseEntityCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // With multi-select off, GetSelectedRecord can return at most one record.
                browseEntityCollectionDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (browseEntityCollectionDialog.ShowDialog() == DialogResult.OK)
                {
                    // The "as" cast yields null when no Callflow record is returned. In that case
                    // the add button is shown again and nothing is loaded into the workflow
                    // manager.
                    DataSource.AgentWorkflow = browseEntityCollectionDialog.GetSelectedRecord() as Callflow;
                    this.eccAgentWorkflow.ShowAddButton = (DataSource.AgentWorkflow == null);

                    if (DataSource.AgentWorkflow != null)
                    {
                        // Opens the selected workflow in the shared workflow manager for this
                        // queue's platform type and media server, with ehAgentWorkflow passed as
                        // the last argument.
                        App.WorkflowManager.Load(this.AgentWorkflow, this.AgentWorkflow.Type, GetPlatformType(DataSource), GetMediaServer(DataSource), false, this.ehAgentWorkflow);
                    }
                }
            }
        }

        /// <summary>
        /// Event Handler.  Called by eccAgentWorkflow for LaunchAddNewDialog events.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void eccAgentWorkflow_LaunchAddNewDialog(object sender, System.EventArgs e)
        {
            // The designer definition is built over this assembly only. It is the source that
            // GetDefaultWorkflow uses to produce the default agent workflow.
            var workflowDesignerDefinition = new Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerDefinition(new List<global::System.Reflection.Assembly>
                         {
                          typeof(QueuePageBase).Assembly
                         });


            // Creates a new agent-type workflow for the queue's platform and passes the queue's
            // Name to the helper. The direct cast throws if the helper returns anything other than
            // a Callflow.
            DataSource.AgentWorkflow = (Callflow)Utils.WorkflowHelper.GetDefaultWorkflow(workflowDesignerDefinition, GetPlatformType(DataSource), jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Agent, DataSource.Name);
            this.eccAgentWorkflow.ShowAddButton = (DataSource.AgentWorkflow == null);

            App.WorkflowManager.Load(this.AgentWorkflow, this.AgentWorkflow.Type, GetPlatformType(DataSource), GetMediaServer(DataSource), false, this.ehAgentWorkflow);
        }

        /// <summary>
        /// Event Handler.  Called by eccAgentWorkflow for ClearButtonClicked Events.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void OnAgentWorkflowClearButtonClicked(object sender, System.EventArgs e)
        {
            if (DataSource.AgentWorkflow != null)
            {
                // Clearing goes ahead only when the workflow manager reports the queue's agent
                // workflow key as active. Otherwise the click leaves both the workflow and the
                // manager untouched.
                if (YourSiteExplorer.ObjectModel.App.WorkflowManager.IsActive(DataSource.FKAgentWorkflow))
                {
                    // The manager is cleared before the reference is dropped, and the add button
                    // is then shown because the workflow is now null.
                    YourSiteExplorer.ObjectModel.App.WorkflowManager.Clear();
                    DataSource.AgentWorkflow = null;
                    this.eccAgentWorkflow.ShowAddButton = (DataSource.AgentWorkflow == null);
                }
            }
        }

        /// <summary>
        /// Background Worker DoWork event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Args</param>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Holding mMembershipSyncLock keeps membership initialization from overlapping
                // with any other code that takes the same lock. If the call throws, the finally
                // block still waits, and the exception then reaches the completion handler as
                // e.Error.
                lock (mMembershipSyncLock)
                {
                    InitializeMembershipControlDataSources();
                }
            }
            finally
            {
                if (!e.Cancel)
                {
                    // Unless already cancelled, the worker does not finish until mWaitHandle is
                    // signalled, polling once a second so that a cancel request on the worker ends
                    // the wait. Completion, and therefore OnLoadMembersWorkerComplete, is held back
                    // until that signal arrives.
                    while (!mWaitHandle.WaitOne(1000))
                    {
                        // Setting e.Cancel here makes the completion event report Cancelled, so
                        // OnLoadMembersWorkerComplete returns without loading members.
                        if (e.Cancel || (sender as BackgroundWorker)?.CancellationPending == true)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                }
            }
        }


        #region Working Methods
        /// <summary>
        /// Loads the work flows.
        /// </summary>
        protected void LoadWorkFlows()
        {
            if (DataSource != null)
            {
                // Each of the four workflow entities is fetched by its key only when the key is
                // not Guid.Empty and the entity is still null. Calling this again therefore never
                // refetches. For example, if FKAgentWorkflow is set and AgentWorkflow is null,
                // AgentWorkflow is filled by Callflow.GetByID.
                if (DataSource.FKInQueueRoutingWorkflow != Guid.Empty
                    && DataSource.InqueueRoutingWorkflowEntity == null)
                {
                    DataSource.InqueueRoutingWorkflowEntity = Callflow.GetByID(DataSource.FKInQueueRoutingWorkflow);
                }

                if (DataSource.FKAgentWorkflow != Guid.Empty
                    && DataSource.AgentWorkflow == null)
                {
                    DataSource.AgentWorkflow = Callflow.GetByID(DataSource.FKAgentWorkflow);
                }

                if (DataSource.FKMediaWorkflow != Guid.Empty
                    && DataSource.MediaWorkflow == null)
                {
                    DataSource.MediaWorkflow = Callflow.GetByID(DataSource.FKMediaWorkflow);
                }

                if (DataSource.FKHPiQWorkflow != Guid.Empty
                    && DataSource.HPiQWorkflowEntity == null)
                {
                    DataSource.HPiQWorkflowEntity = Callflow.GetByID(DataSource.FKHPiQWorkflow);
                }

            }
        }

        /// <summary>
        /// Handles the LoadMembersWorker Complete event.
        /// </summary>
        /// <param name="sender">Object that invokes this event</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnLoadMembersWorkerComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run, or a page that is closing or disposed, skips all further work.
                // The outer finally still hides the loading progress.
                if (e.Cancelled || IsClosing || IsDisposed)
                {
                    return;
                }

                // Check whether the worker aborted due to an exception
                if (e.Error != null)
                {
                    Exception ex = e.Error;
                    StringBuilder sb = new StringBuilder();
                    // Endpoint-not-found, socket and data portal exceptions all produce the
                    // communication error text, and any other exception produces the unknown error
                    // text. In every case the exception message follows on the next line.
                    if (ex is EndpointNotFoundException)
                    {
                        sb.AppendLine(Resources.ErrorCommunication);
                    }
                    else if (ex is SocketException)
                    {
                        sb.AppendLine(Resources.ErrorCommunication);
                    }
                    else if (ex is Csla.DataPortalException)
                    {
                        sb.AppendLine(Resources.ErrorCommunication);
                    }
                    else
                    {
                        sb.AppendLine(Resources.ErrorUnknown);
                    }

                    sb.AppendLine(ex.Message);
                    Logger.Log(Level.Error, "RunWorkerCompleted {0}", e.Error);
                    MessageBox.Show(sb.ToString(), Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After the error box closes, member loading, validation and repainting are
                    // all skipped.
                    return;
                }

                try
                {
                    if (DataSource != null)
                    {
                        // Members are loaded only when a data source exists. A null data source
                        // still gets the repaint below.
                        AfterMemberLoadComplete();
                    }
                }
                finally
                {
                    if (DataSource != null)
                    {
                        // Validation and the repaint sit in a finally block, so they run even when
                        // member loading throws. That exception then propagates once the outer
                        // finally has hidden the progress.
                        DataSource.Validate();
                    }

                    Invalidate(true);
                    Update();
                }
            }
            finally
            {
                // Runs on every path through the handler, including the early returns and
                // exceptions, so the loading indicator is never left showing.
                App.HideLoadingProgress(null, new HideLoadingProgressEventArgs());
            }
        }

        /// <summary>
        /// Subclasses can override this step. The base version loads the members into the data
        /// source and then rebuilds the link list from them.
        /// </summary>
        protected virtual void AfterMemberLoadComplete()
        {
            DataSource.LoadMembers();
            UpdateMembersListFromMembers();
        }

        /// <summary>
        /// Runs both steps directly on the calling thread, without the background worker or
        /// mMembershipSyncLock.
        /// </summary>
        protected void ReloadMembershipGrid()
        {
            this.InitializeMembershipControlDataSources();
            this.AfterMemberLoadComplete();
        }


        /// <summary>
        /// With showAll false the list is capped. Passing true lists every member.
        /// </summary>
        private void UpdateMembersListFromMembers(bool showAll = false)
        {
            if (ShowMembersLinkList)
            {
                if (DataSource.Members.Count > 0)
                {
                    // The panel is cleared and its previous links disposed before rebuilding. An
                    // empty member list clears the links and hides the label.
                    ClearMembersPanel();
                    mMembersLabel.Visible = true;
                    foreach (var member in DataSource.Members)
                    {
                        // The cap is checked before each member is added. Once the panel holds six
                        // links, the next member adds a Show all link instead and the loop stops.
                        // For example, seven or more members give six links plus Show all, while
                        // exactly six members give six links and no Show all.
                        if (mMembersFlowLayoutPanel.Controls.Count > 5 && !showAll)
                        {
                            var showAllLabel = CreateLinkLabel();
                            showAllLabel.Text = Resources.ShowAll;
                            // Clicking Show all rebuilds the whole list uncapped. The rebuild
                            // disposes this label along with the other old links.
                            showAllLabel.LinkClicked += (sender, args) =>
                            {
                                UpdateMembersListFromMembers(true);
                            };
                            mMembersFlowLayoutPanel.Controls.Add(showAllLabel);
                            break;
                        }

                        var label = CreateLinkLabelFromMember(member);

                        mMembersFlowLayoutPanel.Controls.Add(label);
                    }
                }
                else
                {
                    ClearMembersPanel();
                    mMembersLabel.Visible = false;
                }

            }
        }

        private void ClearMembersPanel()
        {
            // The controls are copied to a list first, because disposing a control removes it from
            // its parent's collection, which would change the collection during enumeration.
            foreach (Control oldLabel in mMembersFlowLayoutPanel.Controls.Cast<Control>().ToList())
            {
                oldLabel.Dispose();
            }
            mMembersFlowLayoutPanel.Controls.Clear();
        }

        /// <summary>
        /// The member is stored in Tag so that the shared static click handler can find out which
        /// member was clicked.
        /// </summary>
        private static LinkLabel CreateLinkLabelFromMember(IEntity member)
        {
            var label = CreateLinkLabel();
            label.Text = member.Name;
            label.Tag = member;
            label.LinkClicked += ShowQueueMember;
            return label;
        }

        private static LinkLabel CreateLinkLabel()
        {
            // Fill docking with auto-size lets each link take its natural size inside the flow
            // layout panel.
            var label = new LinkLabel()
            {
                Dock = DockStyle.Fill,
                AutoSize = true,
            };
            return label;
        }

        private static void ShowQueueMember(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender is Control control)
            {
                // Only QueueMember tags are acted on. Clicks on links carrying any other tag are
                // ignored.
                if (control.Tag is QueueMember member)
                {
                    var memberId = member.MemberRefId;

                    // A container already registered under the member's ID is reused. Otherwise
                    // the agent group lookup is tried first and the extension lookup second. If
                    // neither lookup contains the ID, nothing is shown.
                    var window = App.BusinessObjectContainers.FindByID(memberId);

                    if (window == null && LookUpManager.AgentGroupAll.Contains(memberId))
                    {
                        window = new BusinessObjectContainer(LookUpManager.AgentGroupAll[memberId]);
                    }

                    else if (window == null && LookUpManager.Extensions.Contains(memberId))
                    {
                        window = App.BusinessObjectContainers.FindByID(memberId)
                            ?? new BusinessObjectContainer(LookUpManager.Extensions[memberId]);
                    }

                    window?.Show();
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and base disposal
            // always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
