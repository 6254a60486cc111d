/*
 * Lets a user move break types or job types between an available grid and an assigned grid for one
 * shift. Both grids bind to the same local EventTypes table through two binding sources filtered
 * on IsAvailable (true on the left, false on the right), so moving a row only flips that flag and
 * re-filters it into the other grid. Setup must run first: it chooses the break or job table from
 * the given ConfigurationData, records which columns to copy, sorts both grids by name and
 * subscribes to that table so local rows follow additions, renames and deletions.
 * HandleShiftSelectionChanged then rebuilds the local rows for a shift. The move buttons report
 * the matching configuration rows through MoveToAssigned and MoveToAvailable, and fixed types must
 * pass a validator before they can be assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.CustomControls
{
    public partial class GridViewSelector : UserControl
    {
        #region DelegatesWithInvokeMethod

        /// <summary>
        /// Called in break mode for each fixed break type being assigned; a false result keeps that
        /// type in the available grid.
        /// </summary>
        private FixedBreakAssociationValidator m_fixedBreakAssociationValidator;

        /// <summary>
        /// Called in job mode for each fixed job type being assigned; a false result keeps that
        /// type in the available grid.
        /// </summary>
        private FixedJobAssociationValidator m_fixedJobAssociationValidator;

        #endregion

        #region Events

        /// <summary>
        /// Raised once per type that passes validation, each time with a one-element list holding
        /// that type's configuration row.
        /// </summary>
        public event EventTypeSelectorHandler MoveToAssigned;

        /// <summary>
        /// Raised once per click, with the configuration rows of every type being returned to the
        /// available grid.
        /// </summary>
        public event EventTypeSelectorHandler MoveToAvailable;

        /// <summary>
        /// Raised only for selection changes in the available grid, with its selected local rows;
        /// an entry is null when a grid row is not bound to a DataRowView.
        /// </summary>
        public event EventTypeSelectorHandler SelectionChanged;

        #endregion

        /// <summary>
        /// These three column names are set by Setup; until then they are empty, so the row
        /// handlers and addEventType depend on Setup having run.
        /// </summary>
        private string m_idColumnName = string.Empty;
        private string m_nameColumnName = string.Empty;
        private string m_isFixedColumnName = string.Empty;

        /// <summary>
        /// Chooses between the break tables and the job tables in every lookup the control makes.
        /// </summary>
        bool m_isBreaks;

        ConfigurationData m_configData;
        /// <summary>
        /// The break or job type table that Setup subscribes to and that
        /// HandleShiftSelectionChanged reads to rebuild the local rows.
        /// </summary>
        DataTable m_configTable;

        #region Constructors

        public GridViewSelector()
        {
            // The control stays in job mode until Setup says otherwise.
            m_isBreaks = false;

            InitializeComponent();
        }

        #endregion

        #region Properties

        public bool IsBreaks
        {
            get { return this.m_isBreaks; }
        }

        public FixedBreakAssociationValidator FixedBreakAssociationValidator
        {
            set { this.m_fixedBreakAssociationValidator = value; }
        }

        public FixedJobAssociationValidator FixedJobAssociationValidator
        {
            set { this.m_fixedJobAssociationValidator = value; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Clearing the other grid keeps rows selected in at most one grid, which SelectedItem
        /// relies on when it picks a grid.
        /// </summary>
        private void dataGridAvailable_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridAvailable.SelectedRows.Count > 0)
                dataGridAssigned.ClearSelection();

            if (null == SelectionChanged)
                return;

            List<EventTypesData.EventTypesRow> eventTypes = new List<EventTypesData.EventTypesRow>();

            foreach (DataGridViewRow rowView in dataGridAvailable.SelectedRows)
            {
                DataRowView rowItem = rowView.DataBoundItem as DataRowView;
                eventTypes.Add(rowItem != null ? rowItem.Row as EventTypesData.EventTypesRow : null);
            }

            SelectionChanged(eventTypes);
        }

        /// <summary>
        /// Does the same for the other grid, but raises no event.
        /// </summary>
        private void dataGridAssigned_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridAssigned.SelectedRows.Count > 0)
                dataGridAvailable.ClearSelection();
        }

        #endregion

        #region Public Methods
        public void Clear()
        {
            this.ClearSelection();
            // Only the local rows are removed; the configuration data itself is left untouched.
            eventTypesData.EventTypes.Clear();
        }

        public void ClearSelection()
        {
            dataGridAssigned.ClearSelection();
            dataGridAvailable.ClearSelection();
        }

        public void Setup(ConfigurationData configData, bool isBreaks)
        {
            // The column names come from the shared SchedulingData configuration's tables, while
            // the rows are read from the configData passed in.
            m_isBreaks = isBreaks;
            m_configData = configData;

            if (isBreaks)
            {
                m_configTable = m_configData.tblBreakType;
                m_idColumnName = SchedulingData.Instance.ConfigurationData.tblBreakType.BreakTypeIDColumn.ColumnName;
                m_nameColumnName = SchedulingData.Instance.ConfigurationData.tblBreakType.DisplayNameColumn.ColumnName;
                m_isFixedColumnName = SchedulingData.Instance.ConfigurationData.tblBreakType.IsFixedColumn.ColumnName;

            }
            else
            {
                m_configTable = m_configData.tblJobType;
                m_idColumnName = SchedulingData.Instance.ConfigurationData.tblJobType.JobTypeIDColumn.ColumnName;
                m_nameColumnName = SchedulingData.Instance.ConfigurationData.tblJobType.DisplayNameColumn.ColumnName;
                m_isFixedColumnName = SchedulingData.Instance.ConfigurationData.tblJobType.IsFixedColumn.ColumnName;
            }

            // Column 1 is the DisplayName column in both grids, as set up in the designer.
            dataGridAvailable.Sort(dataGridAvailable.Columns[1], ListSortDirection.Ascending);
            dataGridAssigned.Sort(dataGridAssigned.Columns[1], ListSortDirection.Ascending);

            // Additions and renames in the configuration table are copied into the local rows
            // while this control is showing them.
            m_configTable.RowChanged += new DataRowChangeEventHandler(m_configTable_RowChanged);
            m_configTable.RowDeleting += new DataRowChangeEventHandler(m_configTable_RowDeleted);
        }

        /// <summary>
        /// Runs on the table's RowDeleting event; FindByID returns null when the type has no local
        /// row, for example when no shift is loaded, and then nothing happens.
        /// </summary>
        private void m_configTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
            {
                EventTypesData.EventTypesRow typesRow = eventTypesData.EventTypes.FindByID((System.Guid)e.Row[m_idColumnName]);
                if (typesRow != null)
                    typesRow.Delete();
            }
        }

        /// <summary>
        /// A newly added type always appears in the available grid. For changed rows only the
        /// display name is copied, so a change to IsFixed is not reflected until the list is
        /// rebuilt.
        /// </summary>
        private void m_configTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                EventTypesData.EventTypesRow typesRow = eventTypesData.EventTypes.NewEventTypesRow();
                typesRow.ID = (System.Guid)e.Row[m_idColumnName];
                typesRow.DisplayName = (string)e.Row[m_nameColumnName];
                typesRow.IsFixed = (bool)e.Row[m_isFixedColumnName];
                typesRow.IsAvailable = true;
                eventTypesData.EventTypes.AddEventTypesRow(typesRow);
            }

            else if (e.Action == DataRowAction.Change)
            {
                EventTypesData.EventTypesRow typesRow = eventTypesData.EventTypes.FindByID((System.Guid)e.Row[m_idColumnName]);
                if (typesRow != null)
                    typesRow.DisplayName = (string)e.Row[m_nameColumnName];
            }
        }

        /// <summary>
        /// Rebuilds the local rows for a shift. With Guid.Empty both grids stay empty. For example,
        /// if a relation row exists for shift S and break type B, B gets IsAvailable false and
        /// appears in the assigned grid.
        /// </summary>
        public void HandleShiftSelectionChanged(System.Guid shiftID)
        {
            eventTypesData.EventTypes.Clear();

            if (shiftID != Guid.Empty)
            {
                foreach (DataRow eventType in m_configTable.Rows)
                {
                    // Deleted and detached rows are skipped because their current values can't be
                    // read.
                    if (eventType.RowState != DataRowState.Deleted && eventType.RowState != DataRowState.Detached)
                    {
                        EventTypesData.EventTypesRow typesRow = addEventType(eventType);

                        if (m_isBreaks)
                        {
                            typesRow.IsAvailable = (null == m_configData.tblShiftTypeBreakTypeRelation.FindByShiftTypeIDBreakTypeID((System.Guid)shiftID, typesRow.ID));
                        }
                        else
                        {
                            typesRow.IsAvailable = (null == m_configData.tblShiftTypeJobTypeRelation.FindByShiftTypeIDJobTypeID((System.Guid)shiftID, typesRow.ID));
                        }
                    }
                }
            }

            ClearSelection();

            //These rows have to be made not visible since WindowsFormsHost and DataGridView works wierd
            dataGridAvailable.Columns[0].Visible = false;
            dataGridAssigned.Columns[0].Visible = false;
        }

        /// <summary>
        /// Copies ID, display name and IsFixed into a new local row that starts as available;
        /// callers overwrite IsAvailable afterwards if needed.
        /// </summary>
        private EventTypesData.EventTypesRow addEventType(DataRow eventType)
        {
            EventTypesData.EventTypesRow typesRow = eventTypesData.EventTypes.NewEventTypesRow();
            typesRow.ID = (Guid)eventType[m_idColumnName];
            typesRow.DisplayName = (string)eventType[m_nameColumnName];
            typesRow.IsFixed = (bool)eventType[m_isFixedColumnName];
            typesRow.IsAvailable = true;
            eventTypesData.EventTypes.AddEventTypesRow(typesRow);

            return typesRow;
        }

        /// <summary>
        /// The event is raised only when there are subscribers.
        /// </summary>
        private void OnMoveToAssigned(IList items)
        {
            if (MoveToAssigned != null)
                MoveToAssigned(items);
        }

        private void OnMoveToAvailable(IList items)
        {
            if (MoveToAvailable != null)
                MoveToAvailable(items);
        }

        #endregion

        #region 'Move' Button Event Handlers

        /// <summary>
        /// Selects every available row and then reuses the single-move handler, which ignores its
        /// sender and arguments.
        /// </summary>
        private void buttonMoveAllToAssigned_Click(object sender, EventArgs e)
        {
            dataGridAvailable.SelectAll();
            buttonMoveToAssigned_Click(null, null);
        }

        /// <summary>
        /// Gathers the selected local rows, keeps those the validator allows, flips them to
        /// assigned, and then selects them in the assigned grid.
        /// </summary>
        private void buttonMoveToAssigned_Click(object sender, EventArgs e)
        {
            if (dataGridAvailable.SelectedRows.Count <= 0)
                return;

            List<EventTypesData.EventTypesRow> moveToAssignedList = new List<EventTypesData.EventTypesRow>();
            ArrayList itemsToMove = new ArrayList();

            // Populate move-to-assigned list with items to be moved
            foreach (DataGridViewRow rowView in dataGridAvailable.SelectedRows)
                moveToAssignedList.Add((rowView.DataBoundItem as DataRowView).Row as EventTypesData.EventTypesRow);

            // Move any fixed breaks to the assigned grid, provided there
            // is no conflict
            moveToAssignedList = moveFixedBreaksJobsToAssigned(moveToAssignedList);

            // Turn off availability of items now moved-to-assigned, so that
            // they are no longer eligible for scheduling.
            foreach (EventTypesData.EventTypesRow eventType in moveToAssignedList)
            {
                // Setting the flag to false re-filters both binding sources, which moves the row
                // out of the available grid.
                eventType.IsAvailable = false;
                itemsToMove.Add(eventType);
            }

            selectMovedItems(itemsToMove, dataGridAssigned);
        }

        /// <summary>
        /// Looks up each type's configuration row. Types that aren't fixed always pass, and fixed
        /// ones are passed to the validator for the current mode. Each accepted type raises
        /// MoveToAssigned on its own before the next one is checked. Only the accepted types are
        /// returned, so rejected ones stay available.
        /// </summary>
        private List<EventTypesData.EventTypesRow> moveFixedBreaksJobsToAssigned(List<EventTypesData.EventTypesRow> eventTypes)
        {
            List<EventTypesData.EventTypesRow> moveToAssignedList = new List<EventTypesData.EventTypesRow>();
            List<EventTypesData.EventTypesRow> conflictList = new List<EventTypesData.EventTypesRow>();

            foreach (EventTypesData.EventTypesRow eventType in eventTypes)
            {
                bool canAssociate = true;
                DataRow row = null;

                if (m_isBreaks)
                {
                    row = m_configData.tblBreakType.FindByBreakTypeID(eventType.ID);
                }
                else
                {
                    row = m_configData.tblJobType.FindByJobTypeID(eventType.ID);
                }

                if (eventType.IsFixed)
                {
                    if (m_isBreaks)
                    {
                        canAssociate = m_fixedBreakAssociationValidator(row as jaltaRen.CCS.Data.ConfigurationData.tblBreakTypeRow);
                    }
                    else
                    {
                        canAssociate = m_fixedJobAssociationValidator(row as jaltaRen.CCS.Data.ConfigurationData.tblJobTypeRow);
                    }
                }

                if (canAssociate)
                {
                    moveToAssignedList.Add(eventType);
                    List<DataRow> addMeBack = new List<DataRow>();
                    addMeBack.Add(row);
                    OnMoveToAssigned(addMeBack);
                }
                else
                {
                    conflictList.Add(eventType);
                }
            }

            // One message is shown, however many types were rejected.
            if (conflictList.Count > 0)
            {
                MessageBox.Show(Strings.MessageCannotAssociate, Strings.CaptionUnableToAssociate);
            }
            return moveToAssignedList;
        }


        #endregion

        #region 'Remove' Button Event Handlers

        /// <summary>
        /// Selects every assigned row and then reuses the single-remove handler.
        /// </summary>
        private void buttonMoveAllToAvailable_Click(object sender, EventArgs e)
        {
            dataGridAssigned.SelectAll();
            buttonMoveToAvailable_Click(null, null);
        }
        /// <summary>
        /// No validation happens in this direction: every selected assigned type is flipped back to
        /// available.
        /// </summary>
        private void buttonMoveToAvailable_Click(object sender, EventArgs e)
        {
            if (dataGridAssigned.SelectedRows.Count <= 0)
                return;

            ArrayList itemsToRemove = new ArrayList();
            ArrayList itemsToMove = new ArrayList();

            // Populate 'remove' list with items to be removed
            foreach (DataGridViewRow rowView in dataGridAssigned.SelectedRows)
            {
                EventTypesData.EventTypesRow typesRow = (rowView.DataBoundItem as DataRowView).Row as EventTypesData.EventTypesRow;
                DataRow tblView = null;

                if (m_isBreaks)
                {
                    tblView = m_configData.tblBreakType.FindByBreakTypeID(typesRow.ID);
                }
                else
                {
                    tblView = m_configData.tblJobType.FindByJobTypeID(typesRow.ID);
                }

                // itemsToRemove collects configuration rows for the event, while itemsToMove
                // collects local rows for reselection.
                itemsToRemove.Add(tblView);
                typesRow.IsAvailable = true;
                itemsToMove.Add(typesRow);
            }

            OnMoveToAvailable(itemsToRemove);

            selectMovedItems(itemsToMove, dataGridAvailable);
        }

        #endregion

        /// <summary>
        /// Returns the configuration row, not the local row. It tries the available grid first and
        /// then the assigned grid, and returns null when neither grid has a selection.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                object row = this.SelectedAvailableItem != null ? this.SelectedAvailableItem : this.SelectedAssignedItem;
                return row;
            }
        }

        /// <summary>
        /// Uses only the first selected row; returns null when nothing is selected in the available
        /// grid.
        /// </summary>
        public object SelectedAvailableItem
        {
            get
            {
                DataRow tblView = null;

                if (dataGridAvailable.SelectedRows.Count > 0)
                {
                    EventTypesData.EventTypesRow typesRow = (dataGridAvailable.SelectedRows[0].DataBoundItem as DataRowView).Row as EventTypesData.EventTypesRow;
                    if (m_isBreaks)
                    {
                        tblView = m_configData.tblBreakType.FindByBreakTypeID(typesRow.ID);
                    }
                    else
                    {
                        tblView = m_configData.tblJobType.FindByJobTypeID(typesRow.ID);
                    }
                }

                return tblView;
            }
        }

        /// <summary>
        /// Same lookup as SelectedAvailableItem, but for the assigned grid.
        /// </summary>
        public object SelectedAssignedItem
        {
            get
            {
                DataRow tblView = null;

                if (dataGridAssigned.SelectedRows.Count > 0)
                {
                    EventTypesData.EventTypesRow typesRow = (dataGridAssigned.SelectedRows[0].DataBoundItem as DataRowView).Row as EventTypesData.EventTypesRow;
                    if (m_isBreaks)
                    {
                        tblView = m_configData.tblBreakType.FindByBreakTypeID(typesRow.ID);
                    }
                    else
                    {
                        tblView = m_configData.tblJobType.FindByJobTypeID(typesRow.ID);
                    }
                }

                return tblView;
            }
        }

        //Other Functions

        public string TextAssigned
        {
            get { return dataGridAssigned.Text; }
            set { dataGridAssigned.Text = value; }
        }
        private void clearSelection(DataGridView gridView)
        {
            foreach (DataGridViewRow row in gridView.Rows)
                if (row.Selected)
                    row.Selected = false;
        }

        /// <summary>
        /// After a move, selects the moved rows in the target grid by finding grid rows bound to
        /// those same DataRow objects.
        /// </summary>
        private void selectMovedItems(ArrayList itemsToMoved, DataGridView dataGrid)
        {
            dataGrid.ClearSelection();

            if (itemsToMoved.Count > 0)
            {
                foreach (DataGridViewRow row in dataGrid.Rows)
                {
                    if (itemsToMoved.Contains((row.DataBoundItem as DataRowView).Row))
                        row.Selected = true;
                }
            }
        }
    }
}
