/*
 * A modal dialog that lets the user change which groups or queues a single agent, extension or
 * queue is joined to, using a paged, filterable grid with a checkbox on each record and nested
 * child tables. Each ShowFor method builds the parent and nested table layout, clears the tracking
 * lists, starts one background worker and shows the form while the grid stays disabled. The worker
 * reads the cached application data tables and loads entity collections off the UI thread. It
 * hands grid updates back as delegates through ReportProgress, which OnLoadWorkerProgressChanged
 * runs on the UI thread. When the worker completes, its Result becomes the grid's data source. On
 * OK, the checked ids are compared with the initial ids to fill JoiningDevices and LeavingDevices.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using ShellResources = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources;


namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
    public class AgentJoinLeaveGroupDialog : Form
    {
        private IContainer components;
        private jaltaRen.CustomControls.GroupingFilteredPagedList mGroupingPagedList;
        private Button mOkayButton;
        private Button mCancelButton;
        private BackgroundWorker mAgentLoadWorker;
        private BackgroundWorker mQueueLoadWorker;
        private BackgroundWorker mLoadExtensionRingGroupMembersBackgroundWork;

        /// <summary>
        /// The tracking lists hold entity ids. Initial holds what was joined when the dialog
        /// opened, Joining and Leaving hold the differences computed on OK, and PresentByDefault is
        /// the set that the Reset action restores. Every ShowFor method clears the first four
        /// before starting its worker, so a reused dialog does not mix results from two runs.
        /// </summary>
        private readonly List<Guid> mInitialJoinedDevices = new List<Guid>();
        private readonly List<Guid> mJoiningDevices = new List<Guid>();
        private readonly List<Guid> mLeavingDevices = new List<Guid>();
        private readonly List<Guid> mPresentByDefaultDevices = new List<Guid>();
        /// <summary>
        /// Filled from the caller's logged-out agent ids in ShowForQueue.
        /// </summary>
        private readonly List<Guid> mLoggedOutAgents = new List<Guid>();
        /// <summary>
        /// The parameterless form gives an editable dialog: checkboxes are not read-only.
        /// </summary>
        public AgentJoinLeaveGroupDialog() : this(false) {
            
        }

        /// <summary>
        /// Setting KeyPreview lets the form handle Enter and Escape before focused child controls
        /// do. The list is also hooked directly, because it may consume keys itself. The GridReady
        /// handler re-enables the list, which every ShowFor method disables before ShowDialog, so
        /// the user cannot tick boxes until the grid has finished binding. GroupCheckSelection is
        /// switched on for the list's grouping checkboxes.
        /// </summary>
        public AgentJoinLeaveGroupDialog( bool aIsReadOnly )
        {
            InitializeComponent();

            KeyPreview = true;
            KeyPress += OnKeyPressHandler;
            mGroupingPagedList.KeyPress += OnKeyPressHandler;

            mGroupingPagedList.GridReady += sender => mGroupingPagedList.Enabled = true;
            mGroupingPagedList.SetCheckboxReadonly( aIsReadOnly );

            mGroupingPagedList.GroupingFilteredList.Grid.TableControl.GridControlMouseMove += TableControl_GridControlMouseMove;
            mGroupingPagedList.GroupingFilteredList.GroupCheckSelection = true;
        }

        /// <summary>
        /// Shows agent groups as parent rows, with each group's queue memberships nested beneath.
        /// The caller's currently joined group ids become the initial checked set once the worker's
        /// progress delegate runs. ShowDialog blocks until the user closes the form, and the worker
        /// runs in the meantime.
        /// </summary>
        public DialogResult ShowForAgent( Guid aAgentId, IEnumerable<Guid> aCurrentlyJoinedGroups )
        {
            var parentTable = SetupAgentGroupGrid();
            SetupNestedQueueGrid( parentTable );

            mInitialJoinedDevices.Clear();
            mJoiningDevices.Clear();
            mLeavingDevices.Clear();
            mPresentByDefaultDevices.Clear();
            mAgentLoadWorker.RunWorkerAsync( new WorkerData( aAgentId, aCurrentlyJoinedGroups ) );

            mGroupingPagedList.Enabled = false;
            return ShowDialog();
        }

        /// <summary>
        /// Same flow as ShowForAgent, but the parent table is set up by SetupExtensionGrid and the
        /// nested rows are queue members related through MemberRefId. Loading is done by the
        /// extension ring-group worker.
        /// </summary>
        public DialogResult ShowForExtension( Guid extensionId, IEnumerable<Guid> aCurrentlyJoinedQueues )
        {
            var parentTable = SetupExtensionGrid();
            SetupNestedRingQueueGrid( parentTable );

            mInitialJoinedDevices.Clear();
            mJoiningDevices.Clear();
            mLeavingDevices.Clear();
            mPresentByDefaultDevices.Clear();
            mLoadExtensionRingGroupMembersBackgroundWork.RunWorkerAsync( new WorkerData( extensionId, aCurrentlyJoinedQueues ) );

            mGroupingPagedList.Enabled = false;
            return ShowDialog();
        }

        /// <summary>
        /// Builds a three-level layout: agents, then each agent's group memberships, then each
        /// group's queue memberships. SetupNestedAgentGroupGrid returns the child descriptor so the
        /// queue relation hangs under the membership level rather than under the agents.
        /// </summary>
        public DialogResult ShowForQueue( Guid aQueueId, IEnumerable<Guid> aCurrentlyJoinedAgents, IEnumerable<Guid> aLoggedOutAgents )
        {
            SetupNestedQueueGrid( SetupNestedAgentGroupGrid( SetupAgentGrid() ) );

            mInitialJoinedDevices.Clear();
            mJoiningDevices.Clear();
            mLeavingDevices.Clear();
            mPresentByDefaultDevices.Clear();
            mLoggedOutAgents.AddRange( aLoggedOutAgents );

            mQueueLoadWorker.RunWorkerAsync( new WorkerData( aQueueId, aCurrentlyJoinedAgents ) );

            mGroupingPagedList.Enabled = false;
            return ShowDialog();
        }

        /// <summary>
        /// Returns the live list rather than a copy. It is only filled by OnOkayButtonClick, so
        /// callers should read it after ShowDialog returned OK.
        /// </summary>
        public List<Guid> JoiningDevices { get { return mJoiningDevices; } }

        public List<Guid> LeavingDevices { get { return mLeavingDevices; } }

        /// <summary>
        /// Shortcut to the grid's named source lists. A relation's child table finds its rows here
        /// by the ChildTableName string.
        /// </summary>
        private Syncfusion.Grouping.SourceListSet SourceListSet { get { return mGroupingPagedList.GroupingFilteredList.Grid.SourceListSet; } }
        
        /// <summary>
        /// Replaces, by indexer assignment, whatever entry was registered under the name, such as
        /// the empty placeholder collections added during setup. Nested relations then read the new
        /// data.
        /// </summary>
        private void SetSource( string aSourceName, System.Collections.IEnumerable aSourceData )
        {
            SourceListSet[aSourceName] = new Syncfusion.Grouping.SourceListSetEntry( aSourceName, aSourceData );
        }

        /// <summary>
        /// Builds one grid column per SelectionColumnInfo, using the name as both column name and
        /// mapping name. When DisplayName is null or empty, the header text comes from the resource
        /// string keyed by the column name. For example, the Reporting entry of mAgentColumns has
        /// no DisplayName, so its header is looked up under that property name. Columns with
        /// AllowFiltering set are also registered in the parent list's filter column collection.
        /// </summary>
        private static void AddColumnsTo( Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptorCollection aColumns, jaltaRen.CustomControls.GroupingFilteredList aParentList, IEnumerable<MonitorStates.DeviceSelection.SelectionColumnInfo> aColumnsToAdd )
        {
            foreach( var columnToAdd in aColumnsToAdd )
            {
                var name = columnToAdd.Name;
                var displayName = string.IsNullOrEmpty( columnToAdd.DisplayName ) ? Properties.Resources.ResourceManager.GetString( name ) : columnToAdd.DisplayName;
                var newColumn = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor( name, name, displayName, true, columnToAdd.Width );
                newColumn.Appearance.AnyRecordFieldCell.CellType = columnToAdd.CellType;
                aColumns.Add( newColumn );

                if( columnToAdd.AllowFiltering )
                {
                    aParentList.GridColumnDescriptorsToFilterOn.Add( newColumn );
                }
            }
        }

        /// <summary>
        /// The Contains check makes a missing column name a no-op instead of a Remove on an absent
        /// entry.
        /// </summary>
        private static void RemoveColumnFrom( Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptorCollection aColumns, jaltaRen.CustomControls.GroupingFilteredList aParentList, string columnName )
        {
            if ( aColumns.Contains( columnName ) ) 
            {
                aColumns.Remove( columnName );
            }
        }

        /// <summary>
        /// Configures the top-level table for agent group rows. The cell model must be registered
        /// under cMediaServerLookup before columns whose CellType is that key are added. Otherwise
        /// the media server column would have no renderer to resolve its reference id into a name.
        /// </summary>
        private Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor SetupAgentGroupGrid()
        {
            mGroupingPagedList.SortByColumnName = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.Name.FieldName;

            var filteredList = mGroupingPagedList.GroupingFilteredList;

            filteredList.ShowCheckBoxesForEachRecord = true;
            filteredList.ShowContextMenu = true;
            // The Reset tool strip item is added hidden, so ResetToDefaultGroups can only be
            // reached if something makes this item visible.
            filteredList.ToolStrip.Items.Add( ShellResources.Reset, ShellResources.exchange_16x16, ResetToDefaultGroups ).Visible = false;
            filteredList.ContextMenuStrip.Items.Add( ShellResources.ExpandAll, null, ExpandAll );
            filteredList.ContextMenuStrip.Items.Add( ShellResources.CollapseAll, null, CollapseAll );

            mGroupingPagedList.PageSize = Configuration.App.Settings.PageSize;

            var tableModel = filteredList.Grid.TableModel;
            tableModel.CellModels.Add( cMediaServerLookup, new jaltaRen.CustomControls.EntityLookupCellModel<jaltaRen.Configuration.BusinessObjects.MediaServerCollection, jaltaRen.Configuration.BusinessObjects.MediaServerBase>( tableModel, jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServersAll ) );

            var parentTable = mGroupingPagedList.TableDescriptor;
            var columns = parentTable.Columns;
            
            AddColumnsTo( columns, filteredList, mAgentGroupColumns );
            // The ID column is kept in the descriptor but removed from the visible set, so each
            // record carries its id without showing it to the user.
            columns.Add( jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.ID.Name );
            parentTable.VisibleColumns.Remove( jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.ID.Name );

            // The same string is the key the agent worker later passes to SetSource for this
            // table's data.
            parentTable.Name = cAgentGroups;

            filteredList.AutosizeColumnWidths();

            var grid = mGroupingPagedList.GroupingFilteredList.Grid;
            // These options apply to every nested table: no caption bar and no add-new rows before
            // or after the child details, so the child tables stay read-only lists.
            grid.NestedTableGroupOptions.ShowCaption = false;
            grid.NestedTableGroupOptions.ShowAddNewRecordAfterDetails = false;
            grid.NestedTableGroupOptions.ShowAddNewRecordBeforeDetails = false;

            return mGroupingPagedList.TableDescriptor;
        }

        /// <summary>
        /// Mirrors SetupAgentGroupGrid for agent parent rows: sorts by agent name, uses
        /// mAgentColumns, keeps a hidden agent ID column and names the table cAgents, the key the
        /// queue worker uses for its first SetSource.
        /// </summary>
        private Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor SetupAgentGrid()
        {
            mGroupingPagedList.SortByColumnName = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Name.FieldName;

            var filteredList = mGroupingPagedList.GroupingFilteredList;

            filteredList.ShowCheckBoxesForEachRecord = true;
            filteredList.ShowContextMenu = true;
            filteredList.ToolStrip.Items.Add( ShellResources.Reset, ShellResources.exchange_16x16, ResetToDefaultGroups ).Visible = false;
            filteredList.ContextMenuStrip.Items.Add( ShellResources.ExpandAll, null, ExpandAll );
            filteredList.ContextMenuStrip.Items.Add( ShellResources.CollapseAll, null, CollapseAll );

            mGroupingPagedList.PageSize = Configuration.App.Settings.PageSize;

            var tableModel = filteredList.Grid.TableModel;
            tableModel.CellModels.Add( cMediaServerLookup, new jaltaRen.CustomControls.EntityLookupCellModel<jaltaRen.Configuration.BusinessObjects.MediaServerCollection, jaltaRen.Configuration.BusinessObjects.MediaServerBase>( tableModel, jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServersAll ) );

            var parentTable = mGroupingPagedList.TableDescriptor;
            var columns = parentTable.Columns;

            AddColumnsTo( columns, filteredList, mAgentColumns );
            columns.Add( jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.ID.Name );
            parentTable.VisibleColumns.Remove( jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.ID.Name );

            parentTable.Name = cAgents;

            filteredList.AutosizeColumnWidths();
            var grid = mGroupingPagedList.GroupingFilteredList.Grid;
            grid.NestedTableGroupOptions.ShowCaption = false;
            grid.NestedTableGroupOptions.ShowAddNewRecordAfterDetails = false;
            grid.NestedTableGroupOptions.ShowAddNewRecordBeforeDetails = false;

            return mGroupingPagedList.TableDescriptor;
        }
        
        /// <summary>
        /// Sets up the parent table for the extension view with mQueueColumns and a hidden
        /// Extension ID column. Unlike the other two setups, it also registers an empty
        /// ExtensionCollection under cExtension, which the extension worker later replaces through
        /// SetSource.
        /// </summary>
        private Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor SetupExtensionGrid() 
        {
            mGroupingPagedList.SortByColumnName = jaltaRen.Configuration.BusinessObjects.Extension.Properties.Name.FieldName;

            var filteredList = mGroupingPagedList.GroupingFilteredList;

            filteredList.ShowCheckBoxesForEachRecord = true;
            filteredList.ShowContextMenu = true;
            filteredList.ToolStrip.Items.Add( ShellResources.Reset, ShellResources.exchange_16x16, ResetToDefaultGroups ).Visible = false;
            filteredList.ContextMenuStrip.Items.Add( ShellResources.ExpandAll, null, ExpandAll );
            filteredList.ContextMenuStrip.Items.Add( ShellResources.CollapseAll, null, CollapseAll );

            mGroupingPagedList.PageSize = Configuration.App.Settings.PageSize;

            var tableModel = filteredList.Grid.TableModel;
            tableModel.CellModels.Add( cMediaServerLookup, new jaltaRen.CustomControls.EntityLookupCellModel<jaltaRen.Configuration.BusinessObjects.MediaServerCollection, jaltaRen.Configuration.BusinessObjects.MediaServerBase>( tableModel, jaltaRen.Configuration.BusinessObjects.LookUpManager.MediaServersAll ) );

            var parentTable = mGroupingPagedList.TableDescriptor;
            var columns = parentTable.Columns;

            AddColumnsTo( columns, filteredList, mQueueColumns );
            columns.Add( jaltaRen.Configuration.BusinessObjects.Extension.Properties.ID.Name );
            parentTable.VisibleColumns.Remove( jaltaRen.Configuration.BusinessObjects.Extension.Properties.ID.Name );

            parentTable.Name = cExtension;

            filteredList.AutosizeColumnWidths();

            var grid = mGroupingPagedList.GroupingFilteredList.Grid;
            grid.NestedTableGroupOptions.ShowCaption = false;
            grid.NestedTableGroupOptions.ShowAddNewRecordAfterDetails = false;
            grid.NestedTableGroupOptions.ShowAddNewRecordBeforeDetails = false;

            SourceListSet.Add( cExtension, new jaltaRen.Configuration.BusinessObjects.ExtensionCollection() );

            return mGroupingPagedList.TableDescriptor;
        }


        /// <summary>
        /// Collapses every record in the top-level table, hiding all nested child rows. It is wired
        /// to the context menu.
        /// </summary>
        private void CollapseAll(object aSender, EventArgs aE) {
            mGroupingPagedList.GroupingFilteredList.Grid.Table.CollapseAllRecords();
        }

        /// <summary>
        /// Relates each agent row to AgentGroupMember rows whose AgentRefID equals the agent's ID,
        /// as master and details. The child table reuses the agent group columns. An empty
        /// AgentGroupMemberCollection is registered so the relation has a source until the queue
        /// worker supplies real members. The child descriptor is returned so another relation can
        /// be nested under it.
        /// </summary>
        private Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor SetupNestedAgentGroupGrid( Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor aParentTable )
        {
            var childTable = new Syncfusion.Windows.Forms.Grid.Grouping.GridRelationDescriptor
                {
                    ChildTableName = cAgentGroupMembers,
                    RelationKind = Syncfusion.Grouping.RelationKind.RelatedMasterDetails,
                };

            childTable.RelationKeys.Add( jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.ID.Name, jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupMember.Properties.AgentRefID.Name );
            var childDesc = childTable.ChildTableDescriptor;
            childDesc.TableOptions.ShowRowHeader = false;
            AddColumnsTo( childDesc.Columns, mGroupingPagedList.GroupingFilteredList, mAgentGroupColumns );
            aParentTable.Relations.Add( childTable );
            SourceListSet.Add( cAgentGroupMembers, new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupMemberCollection() );
            return childDesc;
        }
        
        /// <summary>
        /// Relates each parent row's Extension ID to the MemberRefId of QueueMember rows. Unlike
        /// the other nested tables, row headers are shown here. An empty QueueMemberCollection
        /// placeholder is registered under cQueueMembers for the worker to replace.
        /// </summary>
        private void SetupNestedRingQueueGrid( Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor aParentTable )
        {
            var childTable = new Syncfusion.Windows.Forms.Grid.Grouping.GridRelationDescriptor
            {
                ChildTableName = cQueueMembers,
                RelationKind = Syncfusion.Grouping.RelationKind.RelatedMasterDetails,
            };
            childTable.RelationKeys.Add( jaltaRen.Configuration.BusinessObjects.Extension.Properties.ID.Name, jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.MemberRefId.Name );
            var childDesc = childTable.ChildTableDescriptor;
            childDesc.TableOptions.ShowRowHeader = true;
            AddColumnsTo( childDesc.Columns, mGroupingPagedList.GroupingFilteredList, mExtensionMemeberColumns );

            aParentTable.Relations.Add( childTable );
            SourceListSet.Add( cQueueMembers, new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection() );
        }

        /// <summary>
        /// Relates the parent's AgentGroup ID column to the QueueMember ID column and lists each
        /// membership with its answer position, queue name, reporting and media server. The
        /// placeholder collection under cQueueMembers is swapped out by the worker's SetSource
        /// call.
        /// </summary>
        private void SetupNestedQueueGrid( Syncfusion.Windows.Forms.Grid.Grouping.GridTableDescriptor aParentTable )
        {
            var childTable = new Syncfusion.Windows.Forms.Grid.Grouping.GridRelationDescriptor
                {
                    ChildTableName = cQueueMembers,
                    RelationKind = Syncfusion.Grouping.RelationKind.RelatedMasterDetails,
                };
            childTable.RelationKeys.Add( jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.ID.Name, jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.ID.Name );
            var childDesc = childTable.ChildTableDescriptor;
            childDesc.TableOptions.ShowRowHeader = false;
            AddColumnsTo( childDesc.Columns, mGroupingPagedList.GroupingFilteredList, mQueueMemberColumns );

            aParentTable.Relations.Add( childTable );
            SourceListSet.Add( cQueueMembers, new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection() );           
        }

        /// <summary>
        /// Selects membership rows whose FKExtension is in the given ids. Rows whose related
        /// extension or queue row is missing are dropped, because the initializer dereferences
        /// both. Each remaining row becomes a QueueMember keyed by extension and queue, taking its
        /// media server from the extension row's FKNode.
        /// </summary>
        private static jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection CreateRingGroupMemberCollectionFrom( IEnumerable<Guid> aAgentGroupIds )
        {
            var table = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_QueueAgentGroupMembers;
            var members = Framework.Common.Data.DataSetUtil.SelectIn( table, table.FKExtensionColumn.ColumnName, aAgentGroupIds ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_QueueAgentGroupMembersRow>().ToList();
            var returnCollection = new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection();
            returnCollection.AddRange( members
                .Where( aRow => aRow.tblConfig_ExtensionRow != null && aRow.tblConfig_QueueRow != null )
                .Select( aMemberRow => 
                    new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember( aMemberRow.FKExtension, aMemberRow.FKQueue )
                    {
                        AnswerByPosition = aMemberRow.AnswerByPosition,
                        MemberMediaServerRefId = aMemberRow.tblConfig_ExtensionRow.FKNode,
                        QueueName = aMemberRow.tblConfig_QueueRow.Name,
                        QueueReporting = aMemberRow.tblConfig_QueueRow.Reporting
                    } ) );
            return returnCollection;
        }

        /// <summary>
        /// Selects membership rows whose FKAgentGroup is in the given ids and keeps only those with
        /// both a related agent group row and a queue row. For example, with ids {G1} and rows
        /// (G1,Q1) and (G1,Q2), where Q2 has no queue row, one member results, for Q1. A null
        /// FKNode on the group maps to Guid.Empty instead of reading the null field.
        /// </summary>
        private static jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection CreateQueueMemberCollectionFrom( IEnumerable<Guid> aAgentGroupIds )
        {
            var table = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_QueueAgentGroupMembers;
            var members = Framework.Common.Data.DataSetUtil.SelectIn( table, table.FKAgentGroupColumn.ColumnName, aAgentGroupIds ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_QueueAgentGroupMembersRow>();
            var returnCollection = new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection();
            returnCollection.AddRange( members
                .Where( aRow => aRow.tblConfig_AgentGroupRow != null && aRow.tblConfig_QueueRow != null )
                .Select( aMemberRow => 
                    new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember( aMemberRow.FKAgentGroup, aMemberRow.FKQueue )
                    {
                        AnswerByPosition = aMemberRow.AnswerByPosition,
                        MemberMediaServerRefId = aMemberRow.tblConfig_AgentGroupRow.IsFKNodeNull() ? Guid.Empty : aMemberRow.tblConfig_AgentGroupRow.FKNode,
                        QueueName = aMemberRow.tblConfig_QueueRow.Name,
                        QueueReporting = aMemberRow.tblConfig_QueueRow.Reporting
                    } ) );
            return returnCollection;
        }

        /// <summary>
        /// Enter (13) and Escape (27) are routed to the buttons. KeyPreview lets the form see these
        /// keys first, and the list's own handler covers the keys it receives. The key is marked
        /// handled, so only one path fires for a single key press.
        /// </summary>
        private void OnKeyPressHandler( object sender, KeyPressEventArgs e ) {
            if( e.KeyChar == 13 ) {
                e.Handled = true;
                // PerformClick runs OnOkayButtonClick, and because the designer sets this button's
                // DialogResult to OK, the modal dialog then closes.
                mOkayButton.PerformClick();
            }
            else if( e.KeyChar == 27 ) {
                e.Handled = true;
                mCancelButton.PerformClick();
            }
        }

        /// <summary>
        /// Computes the difference between the checked ids and the initial ids. For example,
        /// initial {A,B} and checked {B,C} give Joining {C} and Leaving {A}, while B, unchanged,
        /// appears in neither list. Both checks use List.Contains, so each is linear in the list
        /// sizes.
        /// </summary>
        private void OnOkayButtonClick( object aSender, EventArgs aArgs )
        {
            var finalJoinedList = mGroupingPagedList.CheckedEntities;
            foreach( var finalJoin in finalJoinedList )
            {
                if( !mInitialJoinedDevices.Contains( finalJoin ) )
                {
                    mJoiningDevices.Add( finalJoin );
                }
            }

            foreach( var initiallJoined in mInitialJoinedDevices )
            {
                if ( !finalJoinedList.Contains( initiallJoined ) )
                {
                    mLeavingDevices.Add( initiallJoined );
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Order matters here: unchecking first means the result is exactly the default set, not a
        /// union with the current ticks. Only the agent worker fills mPresentByDefaultDevices, so
        /// in the extension and queue views this just clears all checks.
        /// </summary>
        private void ResetToDefaultGroups( object aSender, EventArgs aArgs )
        {
            mGroupingPagedList.UncheckAll();
            mGroupingPagedList.CheckEntities( mPresentByDefaultDevices );
        }

        /// <summary>
        /// Cancels the grid's own mouse-move processing whenever the renderer lookup under that key
        /// returns null, and lets it proceed otherwise.
        /// </summary>
        private void TableControl_GridControlMouseMove( object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e )
        {
            e.Cancel = mGroupingPagedList.GroupingFilteredList.Grid.TableControl.CellRenderers[string.Empty] == null;
        }

        /// <summary>
        /// Expands every record so all nested child tables are shown. It is the counterpart of
        /// CollapseAll.
        /// </summary>
        private void ExpandAll( object aSender, EventArgs aE ) {
            mGroupingPagedList.GroupingFilteredList.Grid.Table.ExpandAllRecords();
        }

        /// <summary>
        /// Runs on a worker thread. It finds the agent's group membership rows, loads the matching
        /// AgentGroup entities and posts a delegate that binds the agent groups and their queue
        /// memberships to the grid, then checks the caller's initially joined ids. shownGroups is a
        /// deferred LINQ query, so it is enumerated again inside the delegate on the UI thread. The
        /// loaded groups are returned as Result for OnDeviceLoadComplete to bind as the parent data
        /// source.
        /// </summary>
        private void OnAgentLoadWorkerDoWork( object aSender, DoWorkEventArgs aArgs )
        {
            var workerData = (WorkerData)aArgs.Argument;

            var applicationData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
            var agentMembersTable = applicationData.tblConfig_AgentGroupMembers;
            var agentMembers = Framework.Common.Data.DataSetUtil.SelectByColumn( agentMembersTable, agentMembersTable.FKAgentColumn.ColumnName, workerData.DeviceId ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_AgentGroupMembersRow>();
            var shownGroups = agentMembers.Select( aRow => aRow.FKAgentGroup );
            var agentGroups = new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupCollection().WhereIn( jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.ID, shownGroups ).Load();

            ( (BackgroundWorker)aSender ).ReportProgress( 0, (MethodInvoker)delegate
            {
            SetSource( cAgentGroups, agentGroups );
            SetSource( cQueueMembers, CreateQueueMemberCollectionFrom( shownGroups ) );

            mInitialJoinedDevices.AddRange( workerData.InitiallyJoinedIds );
            mGroupingPagedList.CheckEntities( mInitialJoinedDevices );
            } );
            // Collects the groups whose membership row has Presence equal to 1;
            // ResetToDefaultGroups re-checks this set. The line runs on the worker thread after
            // ReportProgress has queued the UI delegate.
            mPresentByDefaultDevices.AddRange( agentMembers.Where( aMemberRow => aMemberRow.Presence == 1 ).Select( aMemberRow => aMemberRow.FKAgentGroup ) );
            aArgs.Result = agentGroups;
        }

        /// <summary>
        /// Runs on a worker thread for the extension view. It picks the membership rows for this
        /// extension, then loads QueueMember entities whose MemberRefId matches, and then Extension
        /// entities whose ID matches those members' IDs. Because the rows are filtered by this
        /// extension's id, every element of extensions equals extensionID, repeated once per row.
        /// The posted delegate binds the extensions and members and checks the initial ids, and the
        /// loaded queues are returned as Result.
        /// </summary>
        private void OnLoadExtensionRingGroupMembersBackgroundWorkDoWork( object aSender, DoWorkEventArgs aArgs )
        {
            var workerData = (WorkerData)aArgs.Argument;

            var applicationData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();

            var extensionID = workerData.DeviceId;

            
            var extMembershipsTable = applicationData.tblConfig_QueueAgentGroupMembers;
            var ringMembers = Framework.Common.Data.DataSetUtil.SelectByColumn( extMembershipsTable, extMembershipsTable.FKExtensionColumn, extensionID ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_QueueAgentGroupMembersRow>();

            var shownQueues = ringMembers.Select( aExtMem => aExtMem.FKQueue );
            var extensions = ringMembers.Select( aExtMem => aExtMem.FKExtension );

            var extensionIDs = new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMemberCollection().WhereIn( jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.MemberRefId, extensions ).Load();

            var queues = new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueCollection().WhereIn( jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.ID, shownQueues ).Load();
            var extensionCollection = new jaltaRen.Configuration.BusinessObjects.ExtensionCollection().WhereIn( jaltaRen.Configuration.BusinessObjects.Extension.Properties.ID, extensionIDs.Select( ( jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember mem ) => mem.ID ) ).Load();
            ( (BackgroundWorker)aSender ).ReportProgress( 0, (MethodInvoker)delegate
            {
            SetSource( cExtension, extensionCollection );
            SetSource( cQueueMembers, extensionIDs );
            
            mInitialJoinedDevices.AddRange( workerData.InitiallyJoinedIds );
            mGroupingPagedList.CheckEntities( mInitialJoinedDevices );
            } );

            aArgs.Result = queues;
        }

        /// <summary>
        /// Walks from the queue to the agents in stages. It reads the queue's membership rows,
        /// keeps the agent groups that still exist in the agent group table, and reads those
        /// groups' agent members. It keeps only the agents the current principal passes
        /// CheckPresenceControlOfAgent for, and then loads Agent entities. agentGroupMembers is
        /// deferred, so the principal check runs again each time it is enumerated, here once for
        /// the agent load and once for memberCollection.
        /// </summary>
        private void OnQueueLoadWorkerDoWork( object aSender, DoWorkEventArgs aArgs )
        {
            var workerData = (WorkerData)aArgs.Argument;

            var applicationData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();

            var queueMembersTable = applicationData.tblConfig_QueueAgentGroupMembers;
            var queueMembers = Framework.Common.Data.DataSetUtil.SelectByColumn( queueMembersTable, queueMembersTable.FKQueueColumn.ColumnName, workerData.DeviceId ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_QueueAgentGroupMembersRow>();

            var agentGroupsTable = applicationData.tblConfig_AgentGroup;
            // SelectIn on the primary key keeps only ids that have an agent group row. For
            // example, if the queue lists groups G1 and G2 but only G1 exists, agentGroupIds
            // yields just G1.
            var agentGroupRows = Framework.Common.Data.DataSetUtil.SelectIn( agentGroupsTable, agentGroupsTable.PkeyColumn.ColumnName, queueMembers.Select( aRow => aRow.FKAgentGroup ) ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_AgentGroupRow>();
            var agentGroupIds = agentGroupRows.Select( aRow => aRow.Pkey );

            
            var lPrincipal = Configuration.App.GetPrincipal();

            var agentGroupMembersTable = applicationData.tblConfig_AgentGroupMembers;
            var agentGroupMembers = Framework.Common.Data.DataSetUtil.SelectIn( agentGroupMembersTable, agentGroupMembersTable.FKAgentGroupColumn.ColumnName, agentGroupIds ).Cast<Application.Data.Configuration.ApplicationData.tblConfig_AgentGroupMembersRow>()
                .Where( aRow =>
                    ( lPrincipal.CheckPresenceControlOfAgent( aRow.FKAgent ) ) );

            var agents = new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentCollection().WhereIn( jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.ID, agentGroupMembers.Select( aRow => aRow.FKAgent ) ).Load();
            ( (BackgroundWorker)aSender ).ReportProgress( 0, (MethodInvoker)( () => SetSource( cAgents, agents ) ) );

            var memberCollection = new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupMemberCollection();
            // Each membership becomes an AgentGroupMember carrying the group's name, reporting
            // flag and media server, with Guid.Empty when the group has no node. Rows without a
            // related group row are skipped, since their fields would be read from null.
            memberCollection.AddRange( agentGroupMembers.Where( aRow => aRow.tblConfig_AgentGroupRow != null ).Select( aRow => {
                var member = new jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroupMember( aRow.FKAgentGroup ) { AgentGroupRefID = aRow.FKAgentGroup, AgentRefID = aRow.FKAgent };
                member.MediaServerRefId = aRow.tblConfig_AgentGroupRow.IsFKNodeNull() ? Guid.Empty : aRow.tblConfig_AgentGroupRow.FKNode;
                member.Name = aRow.tblConfig_AgentGroupRow.Name;
                member.Reporting = aRow.tblConfig_AgentGroupRow.Reporting;
                return member;
            } ) );
            ( (BackgroundWorker)aSender ).ReportProgress( 0, (MethodInvoker)delegate
            {
            SetSource( cAgentGroupMembers, memberCollection );
            SetSource( cQueueMembers, CreateQueueMemberCollectionFrom( agentGroupIds ) );

            mInitialJoinedDevices.AddRange( workerData.InitiallyJoinedIds );
            mGroupingPagedList.CheckEntities( mInitialJoinedDevices );
            } );

            aArgs.Result = agents;
        }

        /// <summary>
        /// This runs back on the UI thread once a worker finishes. It casts the worker's Result to
        /// an entity collection to become the grid data source. If DoWork threw an exception,
        /// the error is shown and Result is not read.
        /// </summary>
        private void OnDeviceLoadComplete( object aSender, RunWorkerCompletedEventArgs aArgs )
        {
            if( aArgs.Error != null )
            {
                MessageBox.Show( this, aArgs.Error.Message, Text );
                return;
            }
            // Result is the parent collection built by whichever worker ran: agent groups, queues
            // or agents. The cast requires each of them to implement IEntityCollection.
            mGroupingPagedList.DataSource = (jaltaRen.Configuration.BusinessObjects.IEntityCollection)aArgs.Result;
        }

        /// <summary>
        /// Every worker passes a MethodInvoker as UserState with a percentage of 0. Running it
        /// here, on the UI thread where ProgressChanged is raised, is how the workers touch the
        /// grid and the tracking lists without cross-thread access.
        /// </summary>
        private void OnLoadWorkerProgressChanged( object aSender, ProgressChangedEventArgs aArgs )
        {
            ( (MethodInvoker)aArgs.UserState )();
        }

        /// <summary>
        /// Releases the designer component container when disposing from code, then lets Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the controls and wires the three workers to the shared ProgressChanged and
        /// RunWorkerCompleted handlers, each with its own DoWork. WorkerReportsProgress must stay
        /// true, because without it BackgroundWorker.ReportProgress throws and no grid update would
        /// be delivered.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager( typeof( AgentJoinLeaveGroupDialog ) );
            mGroupingPagedList = new jaltaRen.CustomControls.GroupingFilteredPagedList();
            mOkayButton = new Button();
            mCancelButton = new Button();
            mAgentLoadWorker = new BackgroundWorker();
            mQueueLoadWorker = new BackgroundWorker();
            mLoadExtensionRingGroupMembersBackgroundWork = new BackgroundWorker();
            SuspendLayout();
            // 
            // mGroupingPagedList
            // 
            resources.ApplyResources( mGroupingPagedList, "mGroupingPagedList" );
            mGroupingPagedList.HeaderText = "Page Header";
            mGroupingPagedList.HeaderVisible = false;
            mGroupingPagedList.Name = "mGroupingPagedList";
            mGroupingPagedList.PageSize = 0;
            mGroupingPagedList.ShowCheckBoxes = false;
            mGroupingPagedList.SortByColumnName = null;
            // 
            // mOkayButton
            // 
            resources.ApplyResources( mOkayButton, "mOkayButton" );
            mOkayButton.DialogResult = DialogResult.OK;
            mOkayButton.Name = "mOkayButton";
            mOkayButton.UseVisualStyleBackColor = true;
            mOkayButton.Click += OnOkayButtonClick;
            // 
            // mCancelButton
            // 
            resources.ApplyResources( mCancelButton, "mCancelButton" );
            mCancelButton.DialogResult = DialogResult.Cancel;
            mCancelButton.Name = "mCancelButton";
            mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mAgentLoadWorker
            // 
            mAgentLoadWorker.WorkerReportsProgress = true;
            mAgentLoadWorker.ProgressChanged += OnLoadWorkerProgressChanged;
            mAgentLoadWorker.DoWork += OnAgentLoadWorkerDoWork;
            mAgentLoadWorker.RunWorkerCompleted += OnDeviceLoadComplete;
            // 
            // mQueueLoadWorker
            // 
            mQueueLoadWorker.WorkerReportsProgress = true;
            mQueueLoadWorker.ProgressChanged += OnLoadWorkerProgressChanged;
            mQueueLoadWorker.DoWork += OnQueueLoadWorkerDoWork;
            mQueueLoadWorker.RunWorkerCompleted += OnDeviceLoadComplete;
            // 
            // mLoadExtensionRingGroupMembersBackgroundWork
            // 
            mLoadExtensionRingGroupMembersBackgroundWork.WorkerReportsProgress = true;
            mLoadExtensionRingGroupMembersBackgroundWork.ProgressChanged += OnLoadWorkerProgressChanged;
            mLoadExtensionRingGroupMembersBackgroundWork.DoWork += OnLoadExtensionRingGroupMembersBackgroundWorkDoWork;
            mLoadExtensionRingGroupMembersBackgroundWork.RunWorkerCompleted += OnDeviceLoadComplete;
            // 
            // AgentJoinLeaveGroupDialog
            // 
            AcceptButton = mOkayButton;
            resources.ApplyResources( this, "$this" );
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = mCancelButton;
            Controls.Add( mCancelButton );
            Controls.Add( mOkayButton );
            Controls.Add( mGroupingPagedList );
            Name = "AgentJoinLeaveGroupDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout( false );
        }

        /// <summary>
        /// Immutable argument bundle passed through RunWorkerAsync: the device whose memberships
        /// are edited and the ids the caller reports as already joined.
        /// </summary>
        private class WorkerData
        {
            public readonly Guid DeviceId;
            /// <summary>
            /// The caller's enumerable is stored as given and only enumerated later, when a
            /// progress delegate adds it to mInitialJoinedDevices on the UI thread.
            /// </summary>
            public readonly IEnumerable<Guid> InitiallyJoinedIds;
            
            public WorkerData( Guid aDeviceId, IEnumerable<Guid> aCurrentlyJoinedGroups )
            {
                DeviceId = aDeviceId;
                InitiallyJoinedIds = aCurrentlyJoinedGroups;
            }
        }

        /// <summary>
        /// Key under which the media server lookup cell model is registered; columns whose CellType
        /// equals it render through that model.
        /// </summary>
        private const string cMediaServerLookup = "MediaServerLookup";
        /// <summary>
        /// These strings are shared between table and relation names and SourceListSet keys, so a
        /// relation's ChildTableName must equal the key passed to SetSource for its rows to appear.
        /// </summary>
        private const string cQueueMembers = "QueueMembers";
        private const string cAgentGroups = "AgentGroups";
        private const string cExtension = "Extension";
        private const string cAgentGroupMembers = "AgentGroupMembers";
        private const string cAgents = "Agents";

        /// <summary>
        /// Agent parent-table columns: name with a resource header, reporting with a header looked
        /// up by column name, and media server shown through the lookup cell and excluded from
        /// filtering.
        /// </summary>
        private static readonly IEnumerable<MonitorStates.DeviceSelection.SelectionColumnInfo> mAgentColumns = new List<MonitorStates.DeviceSelection.SelectionColumnInfo>
            {
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Name.Name, Width =  200, DisplayName = ShellResources.AgentName },
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.Reporting.Name, Width = 75 },
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent.Properties.MediaServerRefId.Name, Width = 75, CellType = cMediaServerLookup, AllowFiltering = false },
            };

        /// <summary>
        /// Agent group columns, used both for the top-level table in the agent view and for the
        /// nested membership table in the queue view.
        /// </summary>
        private static readonly IEnumerable<MonitorStates.DeviceSelection.SelectionColumnInfo> mAgentGroupColumns = new List<MonitorStates.DeviceSelection.SelectionColumnInfo>
            {
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.Name.Name, Width =  200, DisplayName = ShellResources.AgentGroupName },
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.Reporting.Name, Width =  75 },
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup.Properties.MediaServerRefId.Name, Width =  75, CellType = cMediaServerLookup, AllowFiltering = false },
            };

        /// <summary>
        /// Parent-table columns for the extension view, built from the QueueBase property names.
        /// </summary>
        private static readonly IEnumerable<MonitorStates.DeviceSelection.SelectionColumnInfo> mQueueColumns = new List<MonitorStates.DeviceSelection.SelectionColumnInfo>
            {
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Name.Name, Width =  200, DisplayName = ShellResources.Name },
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Reporting.Name, Width =  75 },
                new MonitorStates.DeviceSelection.SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.MediaServerRefId.Name, Width =  75, CellType = cMediaServerLookup, AllowFiltering = false },
            };

        /// <summary>
        /// Queue membership columns. None of them is filterable, so the filter row only searches
        /// parent columns.
        /// </summary>
        private static readonly IEnumerable<MonitorStates.DeviceSelection.SelectionColumnInfo> mQueueMemberColumns = new List<MonitorStates.DeviceSelection.SelectionColumnInfo>
            {
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.AnswerByPosition.Name, Width = 120, AllowFiltering = false},
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.QueueName.Name, Width = 200, AllowFiltering = false},
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.QueueReporting.Name, Width = 100, AllowFiltering = false},
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.QueueMediaServerRefId.Name, Width = 100, CellType = cMediaServerLookup, AllowFiltering = false}
            };


        /// <summary>
        /// Membership columns for the extension view. They differ from mQueueMemberColumns by
        /// showing the member's Name, at 120 wide, in place of the queue name.
        /// </summary>
        private static readonly IEnumerable<MonitorStates.DeviceSelection.SelectionColumnInfo> mExtensionMemeberColumns = new List<MonitorStates.DeviceSelection.SelectionColumnInfo>
            {
                
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.AnswerByPosition.Name, Width = 120, AllowFiltering = false},
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.Name.Name, Width = 120, AllowFiltering = false},
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.QueueReporting.Name, Width = 100, AllowFiltering = false},
                new MonitorStates.DeviceSelection.SelectionColumnInfo {Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueMember.Properties.QueueMediaServerRefId.Name, Width = 100, CellType = cMediaServerLookup, AllowFiltering = false}
            };

    }
}
