/*
 * Shows agent groups in an editable grid page: it loads an AgentGroupCollection, shapes the grid's
 * columns by license, wires two media server lookup cells, and adds context menu items that set
 * IsActive on the selected rows. Deleting is guarded: before the base confirmation runs, each
 * selected group's queue memberships are loaded, and either the confirmation text is replaced or
 * the delete is cancelled with a warning. GroupIsMemberOfWorkflowDevice and IsLastMemberOfMcdQueue
 * feed that handler with "Reporting - Name" strings. The menu items are built in
 * InitializeComponent and then moved into the shared grid menu by InitializeContextMenu.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.CustomControls.Types;
using jaltaRen.Lookup;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public class AgentGroupCategoryPage : CategoryPageBase
    {
        #region Construction / Destruction
        /// <summary>
        /// InitializeComponent must run first, because it sets up the designer controls and menu
        /// items that the two flag assignments below and the later overrides use.
        /// </summary>
        public AgentGroupCategoryPage()
        {
            InitializeComponent();
            groupingFilteredList.ShowImportButton = true;
            // Disable the Quick Setup button - General Manager 8.0.2 Feature - TFS 26964
            groupingFilteredList.ShowQuickSetup = groupingFilteredList.IsSupportedQuickSetUp = false;
        }
        #endregion
        #region Public Members
        public override void LoadState()
        {
            //Make sure no Grid events get triggered while loading the collection.
            BindingSuspended = true;
            // A fresh collection is assigned before base.LoadState, so the base load works on an
            // empty AgentGroupCollection rather than on stale data.
            m_collection = new AgentGroupCollection();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            // The new collection is assigned after base.ResetState, so the page is left holding an
            // empty collection once the base reset is done.
            m_collection = new AgentGroupCollection();
        }

        public override void PageLoad()
        {
            base.PageLoad();
        }

        #endregion
        #region Private Members
        /// <summary>
        /// Owns the designer-created components, including extendedContextMenuStrip, and Dispose
        /// releases them.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.ContextMenuStrip extendedContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem markDeviceInactiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markDeviceActiveToolStripMenuItem;

        #endregion
        #region Protected Members

        /// <summary>
        /// Identifies this page among the app's categories through the shared agent group
        /// identifier.
        /// </summary>
        public override Guid ID
        {
            get { return App.AgentGroupCategoryIdentifier; }
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();

            // Adding these items to GridContextMenu takes them out of extendedContextMenuStrip,
            // because a WinForms ToolStripItem belongs to only one strip at a time.
            GridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { markDeviceInactiveToolStripMenuItem, markDeviceActiveToolStripMenuItem });
        }

        protected override void GridContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            base.GridContextMenuStripOpening(sender, e);
            // With no current record, both items keep whatever visibility they had the last time
            // the menu opened.
            if (groupingFilteredList.Grid.Table.CurrentRecord != null)
            {
                // The row's "ID" cell is cast to Guid and resolved through App.Categories; a
                // result that is not an AgentGroup leaves the menu unchanged.
                var agentGroup = App.Categories.FindCategoryDataSourceByID((Guid)groupingFilteredList.Grid.Table.CurrentRecord.GetValue("ID")) as AgentGroup;
                if (agentGroup != null)
                {
                    // Exactly one of the two items is shown. For example, an active group shows
                    // only "inactive" and an inactive group shows only "active".
                    markDeviceInactiveToolStripMenuItem.Visible = agentGroup.IsActive;
                    markDeviceActiveToolStripMenuItem.Visible = !agentGroup.IsActive;
                }
            }
        }

        protected override void LoadColumns()
        {
            base.LoadColumns();
            // License pruning has to run after the base columns exist, because it removes columns
            // from that list and adds some back.
            RemoveColumnsBasedOnLicense();
        }

        protected override void InitializeGrid()
        {
            base.InitializeGrid();
            // The grid is set up only once, on the first initialization while no data source is
            // bound.
            if (!IsLoaded && groupingFilteredList.Grid.DataSource == null)
            {
                // The changes are batched between BeginUpdate and EndUpdate. EndUpdate sits in
                // finally, so grid updates resume even if loading the columns throws.
                groupingFilteredList.Grid.BeginUpdate();
                try
                {
                    // Define a list of columns. 
                    LoadColumns();
                    AddColumnsToSearchOn(groupingFilteredList.Grid.TableDescriptor.Columns["Reporting"]);
                    groupingFilteredList.ShowGroupByToolBar = false;
                    groupingFilteredList.ShowSearchToolBar = true;
                    groupingFilteredList.Grid.TableDescriptor.Name = Resources.AgentGroups;
                }
                finally
                {
                    groupingFilteredList.Grid.EndUpdate(true);
                }
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();

            // Both lookup cells list the same media servers, filtered by WhereIsDeviceMediaOnly.
            // The list comes from a delegate, so it is built when the cell model calls it, not
            // when the cell is registered.
            AddLookupBrowseButtonCell(AgentGroup.Properties.MediaServerRefId.Name, "MediaServerLookup",
                    new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(groupingFilteredList.Grid.TableModel, () => { return LookupManagerEx.GetLookupValueList(new MediaServerCollection().WhereIsDeviceMediaOnly()); }, AgentGroup.Properties.MediaServerRefId.Name),
                    //Load TableDescriptor for browse dialog
                    new BrowseEntityCollectionDialogInfo(Resources.SelectMediaServerTitle, new string[] { MediaServerBase.Properties.Name.Name }));

            AddLookupBrowseButtonCell(AgentGroup.Properties.FailOverMediaServerRefId.Name, "FailOverMediaServerLookup",
                    new LookupBrowseButtonCellModel<MediaServerCollection, MediaServerBase>(groupingFilteredList.Grid.TableModel, () => { return LookupManagerEx.GetLookupValueList(new MediaServerCollection().WhereIsDeviceMediaOnly()); }, AgentGroup.Properties.FailOverMediaServerRefId.Name),
                    //Load TableDescriptor for browse dialog
                    new BrowseEntityCollectionDialogInfo(Resources.SelectFailOverMediaServerTitle, new string[] { MediaServerBase.Properties.Name.Name }));
        }

        protected override void AddRowToGrid(int pos)
        {
            // The new AgentGroup is added to the bound data source first, so it is already there
            // when the base adds the grid row at pos.
            DataSourceContainer.DataSource.Add(AgentGroup.New());
            base.AddRowToGrid(pos);
        }
        #endregion

        /// <summary>
        /// This method checks group membership agains workflow devices
        /// </summary>
        private List<string> GroupIsMemberOfWorkflowDevice(List<QueueMember> memberships)
        {
            List<string> workflowMembers = new List<string>();

            // Only memberships whose NodeType is in InqueueNodeTypes count. Each one adds
            // "QueueReporting - QueueName", and an empty input gives an empty list.
            memberships.Where(q => MediaServerCollection.InqueueNodeTypes.Contains(q.NodeType)).ToList().ForEach(queue =>
            {
                workflowMembers.Add($"{queue.QueueReporting} - {queue.QueueName}");
            });

            return workflowMembers;
        }

        private bool IsElderix(AgentGroup currentGroup)
        {
            // Checks the group's MediaServerType against the same type set that
            // IsLastMemberOfMcdQueue uses for NodeType.
            return MediaServerCollection.All3300MediaServerTypes.Contains(currentGroup.MediaServerType);
        }

        private List<string> IsLastMemberOfMcdQueue(List<QueueMember> memberships)
        {
            List<string> lastMembersOf = new List<string>();

            // if the group/queue is the only one then we can't remove the group, removing this queue.
            memberships.Where(q => MediaServerCollection.All3300MediaServerTypes.Contains(q.NodeType)).ToList().ForEach(membership =>
            {
                // This runs one query per qualifying membership and loads every member of that
                // queue. A count of 1 means this group is the queue's only member, so that queue's
                // name is reported.
                if (new QueueMemberCollection().Where(QueueMember.Properties.QueueRefId, membership.QueueRefId).Load().ToList().Count == 1)
                {
                    lastMembersOf.Add($"{membership.QueueReporting} - {membership.QueueName}");
                }
            });

            return lastMembersOf;
        }

        #region Event Handlers
        protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            List<string> GroupIsMemberOfWorkflowDeviceNames = new List<string>();//Test for all selected queues for a qualifying member for workflow access.
            List<string> IsLastMemberQueueNames = new List<string>();
            bool IsFile30000 = false;

            // Each selected record is checked. Records that are not AgentGroups are skipped.
            foreach (SelectedRecord record in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                AgentGroup currentGroup = record.Record.GetData() as AgentGroup;
                if (currentGroup != null)
                {
                    // Loads the queue memberships in which this group is the member, leaving out
                    // rows with no queue reference. Both helper checks below use this list.
                    var memberships = new QueueMemberCollection().Where(QueueMember.Properties.MemberRefId, currentGroup.ID).WhereIsNotNull(QueueMember.Properties.QueueRefId).Load().ToList();

                    //Qualifying Media server to run additional delete logic,
                    if (!currentGroup.MediaServerRefId.Equals(Guid.Empty))
                    {
                        // The media server is looked up among all known servers. Whatever is
                        // found, or null, is passed on to SyncEnabledFor.
                        var deviceMedia = LookUpManager.MediaServersAll.FirstOrDefault(ms => ms.ID == currentGroup.MediaServerRefId);
                        if (MediaSyncUtil.SyncEnabledFor(deviceMedia) && currentGroup.IsEnabledForVoice &&
                            IsElderix(currentGroup) && currentGroup.ExistsOnMediaServer)
                        {
                            IsFile30000 = true;
                            // Leaving the loop here stops any further lists from being collected,
                            // but the flag takes priority below anyway, so the lists are not used
                            // in that case.
                            break; // Only need to find one case to prevent deletion.
                        }

                        // The last-member check runs only for groups that have a media server. The
                        // workflow check below runs for every AgentGroup.
                        IsLastMemberQueueNames.AddRange(IsLastMemberOfMcdQueue(memberships));
                    }

                    GroupIsMemberOfWorkflowDeviceNames.AddRange(GroupIsMemberOfWorkflowDevice(memberships));

                }
            }

            if (IsFile30000)
            {
                // In this case only the confirmation text is replaced. The delete is not cancelled
                // here, and the base handler still decides the outcome.
                e.MessageBoxArgs.Text = Resources.ConfirmDeleteFrom3300;
            }
            else if (IsLastMemberQueueNames.Count > 0 || GroupIsMemberOfWorkflowDeviceNames.Count > 0)
            {
                // The builder gathers up to two warning lines, one per kind of blocking
                // membership, each listing its queues joined by commas.
                System.Text.StringBuilder messageText = new System.Text.StringBuilder();

                if (IsLastMemberQueueNames.Count > 0)
                {
                    messageText.AppendLine(string.Format(Resources.CantDeleteTheOnlyAgentGroupForQueue, string.Join(", ", IsLastMemberQueueNames.ToArray())));
                }

                if (GroupIsMemberOfWorkflowDeviceNames.Count > 0)
                {
                    messageText.AppendLine(string.Format(Resources.CantDeleteMayInvalidateWorkflow, string.Join(", ", GroupIsMemberOfWorkflowDeviceNames.ToArray())));
                }

                e.MessageBoxArgs.Text = messageText.ToString();
                // The warning is shown here directly. Then Result is set to Cancel and Handled to
                // true, so the base call below receives an event that is already marked as
                // handled.
                System.Windows.MessageBox.Show(e.MessageBoxArgs.Text, e.MessageBoxArgs.Caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                e.MessageBoxArgs.Result = DialogResult.Cancel;//setting result to cancel doesn't delete the item.
                e.Handled = true;
            }

            // The base handler is called on every path, with the text, result and handled flags
            // set above.
            base.OnGroupingFilteredListQueryConfirmDelete(sender, e);
        }

        private void markDeviceInactiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the in-memory IsActive flag changes on each selected AgentGroup. Nothing here
            // saves the change.
            foreach (SelectedRecord selectedRecord in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                AgentGroup agentGroup = selectedRecord.Record.GetData() as AgentGroup;
                if (agentGroup != null)
                {
                    agentGroup.IsActive = false;
                }
            }
        }

        private void markDeviceActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This does the same as the inactive handler, but sets IsActive to true on each
            // selected AgentGroup.
            foreach (SelectedRecord selectedRecord in groupingFilteredList.Grid.Table.SelectedRecords)
            {
                AgentGroup agentGroup = selectedRecord.Record.GetData() as AgentGroup;
                if (agentGroup != null)
                {
                    agentGroup.IsActive = true;
                }
            }
        }

        private void RemoveColumnsBasedOnLicense()
        {
            // The fail-over media server column is removed when the SIPCC license is present.
            if (App.LicenseInfo.IsLicensedForSIPCC)
            {
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(AgentGroup.Properties.FailOverMediaServerRefId.Name);
            }

            // Without the MCC license, four media channel columns are removed. With it, the chat,
            // email and SMS columns are added back if they are missing.
            if (!App.LicenseInfo.IsLicensedForMCC)
            {
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(AgentGroup.Properties.IsEnabledForChat.Name);
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(AgentGroup.Properties.IsEnabledForEmail.Name);
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(AgentGroup.Properties.IsEnabledForSMS.Name);
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(AgentGroup.Properties.IsEnabledForOpenMedia.Name);
            }
            else
            {
                // Each Contains check keeps a column from being added twice when this method runs
                // again.
                if (!groupingFilteredList.Grid.TableDescriptor.Columns.Contains(AgentGroup.Properties.IsEnabledForChat.Name))
                {
                    groupingFilteredList.Grid.TableDescriptor.Columns.Add(AgentGroup.Properties.IsEnabledForChat.Name);
                }
                if (!groupingFilteredList.Grid.TableDescriptor.Columns.Contains(AgentGroup.Properties.IsEnabledForEmail.Name))
                {
                    groupingFilteredList.Grid.TableDescriptor.Columns.Add(AgentGroup.Properties.IsEnabledForEmail.Name);
                }
                if (!groupingFilteredList.Grid.TableDescriptor.Columns.Contains(AgentGroup.Properties.IsEnabledForSMS.Name))
                {
                    groupingFilteredList.Grid.TableDescriptor.Columns.Add(AgentGroup.Properties.IsEnabledForSMS.Name);
                }
            }

            // Without the ElderixCC licence the media server column is hidden.
            if (!App.LicenseInfo.IsLicensedForElderixCC)
            {
                groupingFilteredList.Grid.TableDescriptor.Columns.Remove(AgentGroup.Properties.MediaServerRefId.Name);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes extendedContextMenuStrip, which was created
            // with components as its owner.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it builds the two menu items and their strip, hooks up their Click
        /// handlers and applies localized resources to the inherited controls. The strip's Tag
        /// marks it as a holder for the items, not as a menu to attach.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentGroupCategoryPage));
            extendedContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            markDeviceInactiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            markDeviceActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panelContentContainer.SuspendLayout();
            extendedContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // groupingFilteredList
            // 
            groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(groupingFilteredList, "groupingFilteredList");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            informationBarControl.CloseVisible = false;
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // extendedContextMenuStrip
            // 
            resources.ApplyResources(extendedContextMenuStrip, "extendedContextMenuStrip");
            extendedContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { markDeviceInactiveToolStripMenuItem, markDeviceActiveToolStripMenuItem });
            extendedContextMenuStrip.Name = "extendedContextMenuStrip";
            extendedContextMenuStrip.Tag = "Do not attach this context menu";
            // 
            // markDeviceInactiveToolStripMenuItem
            // 
            markDeviceInactiveToolStripMenuItem.Name = "markDeviceInactiveToolStripMenuItem";
            resources.ApplyResources(markDeviceInactiveToolStripMenuItem, "markDeviceInactiveToolStripMenuItem");
            markDeviceInactiveToolStripMenuItem.Click += new System.EventHandler(markDeviceInactiveToolStripMenuItem_Click);
            // 
            // markDeviceActiveToolStripMenuItem
            // 
            markDeviceActiveToolStripMenuItem.Name = "markDeviceActiveToolStripMenuItem";
            resources.ApplyResources(markDeviceActiveToolStripMenuItem, "markDeviceActiveToolStripMenuItem");
            markDeviceActiveToolStripMenuItem.Click += new System.EventHandler(markDeviceActiveToolStripMenuItem_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "AgentGroupCategoryPage";
            UsePagingControl = true;
            Controls.SetChildIndex(kryptonHeader, 0);
            Controls.SetChildIndex(panelContentContainer, 0);
            panelContentContainer.ResumeLayout(false);
            extendedContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
