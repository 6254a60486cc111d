/*
 * Wraps a Syncfusion grouping grid in a Windows Forms user control. Around it sit a search tool
 * strip, a main tool strip of action buttons, a group-by drop-down, a filter drop-down and a pair
 * of up/down buttons. Most buttons only raise events, so the hosting form does the real add, edit,
 * delete, import, export, move and search work, while this control keeps the UI state: enabled
 * flags, grouping, selection and per-record checkbox values. Typing in the search box restarts a
 * two-second timer; its tick builds a LIKE expression over the columns in
 * GridColumnDescriptorsToFilterOn, can apply it as a grid record filter, and raises PerformSearch.
 * Checkbox state lives in a dictionary keyed by unsorted record index, which QueryValue feeds into
 * an unbound column and which RecordValueChanged, SaveCellText and the Check/Uncheck methods
 * update. The constructor wires grid events through hookEvents, and Dispose reverses them through
 * unHookEvents, which also drops the grid reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Dialog;
using jaltaRen.CustomControls.Properties;
using jaltaRen.CustomControls.Types;
using jaltaRen.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.WaveLib.EventArgs;
using Syncfusion.Collections;
using Syncfusion.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using EventsHelper = jaltaRen.Common.EventsHelper;
using ButtonType = YourSiteExplorer.Controls.ButtonType;

namespace jaltaRen.CustomControls
{
    public partial class GroupingFilteredList : DesignModeUserControl
    {
        /// <summary>
        /// Name of the unbound Boolean column that shows a checkbox on each record. It is also the
        /// field name passed to Record.GetValue and SetValue, and the name compared in the
        /// RecordValueChanged and QueryValue handlers.
        /// </summary>
        internal const string cCheckBoxColumn = "checkbox";
        /// <summary>
        /// Because the field is ThreadStatic, each thread lazily builds its own painter through
        /// IconPainter, so one instance is never shared between threads.
        /// </summary>
        [ThreadStatic]
        private static IconPaint iconPainter;
        /// <summary>
        /// Called by the delete button with the current SelectedRecord objects. The objects passed
        /// are the selection entries, not their bound data. Returning false stops the delete before
        /// any event is raised or any confirmation is asked for.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<List<object>, bool> ValidateDelete { get; set; }
        /// <summary>
        /// Gates drag starts in TableControl_ScrollControlHandledMouseDown. The setter also sets
        /// record field cells to disabled while dragging is allowed and to enabled when it is not.
        /// </summary>
        private bool m_allowDragAndDropFromAnyCell = true;
        /// <summary>
        /// Set by BeginEdit and cleared by EndEdit. While it is set, initializeCheckboxColumn and
        /// initializeGroupByDropDown return at once, so a batch of column changes does not rebuild
        /// them once per change.
        /// </summary>
        private bool isEditing;
        /// <summary>
        /// When true, BuildSearchRequest also installs the search expression as a grid record
        /// filter. When false, the expression is only handed to PerformSearch handlers.
        /// </summary>
        private bool m_clientSideFilteringEnabled;
        /// <summary>
        /// Rows flagged as invalid by inline validation. FillInactiveCellSupport maintains the
        /// list, and QueryCellStyleInfo reads it to give those rows the error style.
        /// </summary>
        protected List<InvalidCell> m_InvalidCells = new List<InvalidCell>();
        /// <summary>
        /// Checked state keyed by unsorted record index. Only true values are kept, because
        /// unchecking removes the key. The key count therefore equals the number of checked
        /// records, which UpdateSelectAllToggleState compares against the filtered record count.
        /// </summary>
        private readonly IDictionary<int, bool> mCheckboxValues = new Dictionary<int, bool>();
        /// <summary>
        /// Backing field for the FilterLogicalOperator property, which defaults to Or.
        /// </summary>
        private FilterLogicalOperator m_gridColumnDescriptorsFilterLogicalOperator = FilterLogicalOperator.Or;
        /// <summary>
        /// Columns left out of the group-by drop-down. Its Added, Removed, Changed and Cleared
        /// events each rebuild the drop-down.
        /// </summary>
        private NotifiableCollection<GridColumnDescriptor> m_columnsNotToAllowGroupBy;
        /// <summary>
        /// Set after BuildSearchRequest has turned on AllowFilter for the filter columns, so that
        /// loop runs only on the first client-side search. The Removed and Cleared handlers check
        /// it before turning AllowFilter back off.
        /// </summary>
        private bool m_filteringInitialized;
        /// <summary>
        /// Columns the search text is matched against. It is created and hooked lazily by the
        /// GridColumnDescriptorsToFilterOn getter.
        /// </summary>
        private NotifiableCollection<GridColumnDescriptor> m_gridColumnDescriptorsToFilterOn;
        /// <summary>
        /// First entry of the group-by drop-down, inserted by initializeGroupByDropDown. Clicking
        /// it clears all grouping, and GroupByNothingText reads and writes its caption.
        /// </summary>
        private readonly ToolStripMenuItem m_groupByNothingMenuItem = new ToolStripMenuItem(Properties.Resources.Nothing);
        /// <summary>
        /// MappingNames recorded by SetPreGroupedBy. On each data source change,
        /// Engine_DataSourceChanged clicks the group-by menu items whose Tag is in this list.
        /// </summary>
        private readonly List<string> m_preGroupedByColumnDescriptorNames = new List<string>();
        /// <summary>
        /// Column resizes to this width or below are cancelled in
        /// gridGroupingControl_TableControlResizingColumns.
        /// </summary>
        private int m_minimumColumnWidth;
        private bool m_supportedQuickSetUp = true;
        /// <summary>
        /// Value shown in the top-left select-all checkbox. gridGroupingControl_SaveCellText sets
        /// it when that checkbox is toggled, UpdateSelectAllToggleState recomputes it, and
        /// QueryCellStyleInfo pushes it into the cell.
        /// </summary>
        private bool mSelectAllToggleState;
        /// <summary>
        /// Backing field for ShowCheckBoxesForEachRecord. Every path that reads or raises checkbox
        /// changes tests it first.
        /// </summary>
        private bool mShowCheckBoxesForEachRecord;
        /// <summary>
        /// Data objects to mark as checked the first time QueryValue asks for their checkbox value.
        /// Each match is removed once applied, so a later uncheck of that record is not undone.
        /// </summary>
        private List<object> m_preCheckedRecords = new List<object>();
        /// <summary>
        /// Filter options currently checked in the filter drop-down, keyed by menu text, with the
        /// WhereInfo clauses taken from the item's Tag. GetFilterOptionsApplied concatenates them.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<WhereInfo>> m_filterList = new Dictionary<string, IEnumerable<WhereInfo>>();

        /// <summary>
        /// Builds the designer controls, then sets the placeholder search text, the group-by
        /// drop-down and the event hooks. Each step after InitializeComponent relies on the
        /// controls that call creates.
        /// </summary>
        public GroupingFilteredList()
        {
            // Default validator that accepts every delete. Hosts replace it to veto deletes.
            ValidateDelete = a =>
                {
                    return true;
                };
            // The backing field is assigned before InitializeComponent, ahead of any control
            // setup.
            m_sortOnColumnHeaderRightClick = false;
            // Every statement below uses controls created here, so this call must come first.
            InitializeComponent();
            try
            {
                // The TextChanged handler is detached while the placeholder is written, so writing
                // it does not start the search timer. The finally block reattaches it even if one
                // of these assignments throws.
                toolStripTextBoxSearch.TextChanged -= toolStripTextBoxSearch_TextChanged;
                // The placeholder is recognised elsewhere by its text together with a non-black
                // colour. This colour, not Color.Black, is what lets a real search for the same
                // word be told apart.
                toolStripTextBoxSearch.ForeColor = SystemColors.InactiveCaptionText;
                toolStripTextBoxSearch.Text = Properties.Resources.Search;
                toolStripButtonResetSearch.Visible = false;
            }
            finally
            {
                toolStripTextBoxSearch.TextChanged += toolStripTextBoxSearch_TextChanged;    
            }

            // Keeps the table descriptor, and with it the column setup done in this class, when
            // DataSource is later set to null.
            gridGroupingControl.Engine.AllowResetTableDescriptorWhenDataSourceSetNull = false;
            ToolStripTextBoxDisposeHelper.CreateToolStripDisposeHelpers(toolStripSearch);

            // The collection must exist before initializeGroupByDropDown, which reads it. The four
            // handlers rebuild the drop-down whenever the collection changes.
            m_columnsNotToAllowGroupBy = new NotifiableCollection<GridColumnDescriptor>();
            m_columnsNotToAllowGroupBy.Changed += m_columnsNotToAllowGroupBy_Changed;
            m_columnsNotToAllowGroupBy.Removed += m_columnsNotToAllowGroupBy_Removed;
            m_columnsNotToAllowGroupBy.Cleared += m_columnsNotToAllowGroupBy_Cleared;
            m_columnsNotToAllowGroupBy.Added += m_columnsNotToAllowGroupBy_Added;

            // Lists the columns present now. Later column changes rebuild the list through
            // Columns_Changed, which this call subscribes.
            initializeGroupByDropDown();
            toolStripContainer.TopToolStripPanel.AutoSize = true;

            // Starts in the ungrouped state, shown by the Nothing item being checked.
            m_groupByNothingMenuItem.Checked = true;
            gridGroupingControl.Engine.TableDescriptor.RecordFilters.LogicalOperator = FilterLogicalOperator.Or;
            // Places the search strip first and the main strip after it. It also clears grouping
            // when the main strip is hidden.
            AutoToolStripLayout();
            hookEvents();
            mSelectAllToggleState = false;
            gridGroupingControl.BindToCurrencyManager = false;
            // The grid gets this control's ContextMenuStrip override, which returns
            // cxtMenuStripMain. That replaces the contextMenuStripForGrid assigned by the
            // designer.
            gridGroupingControl.ContextMenuStrip = ContextMenuStrip;
            // Lets a click on a checkbox of a multi-selected record set every selected record at
            // once; see TableControl_GridControlMouseDown.
            gridGroupingControl.TableControl.GridControlMouseDown += TableControl_GridControlMouseDown;
            // The current-cell highlight is hooked only at run time, so the designer surface does
            // not run it.
            if (!DesignModeUserControl.InDesignMode)
            {
                Grid.TableControl.PrepareViewStyleInfo += TableControl_PrepareViewStyleInfo;
            }
        }

        #region events
        /// <summary>
        /// Raised by ExecuteSearch only when BuildSearchRequest returns a request. Each On method
        /// in this region forwards to EventsHelper.Fire with the same sender and arguments.
        /// </summary>
        public event EventHandler<PerformSearchEventArgs> PerformSearch;
        protected void OnPerformSearch(object sender, PerformSearchEventArgs e)
        {
            EventsHelper.Fire(PerformSearch, sender, e);
        }

        /// <summary>
        /// First of three events raised by the add button. Handlers can set
        /// ClearAllSelectedAndCheckedRecords on the shared args before AddRow and AfterAddRow
        /// receive the same instance.
        /// </summary>
        public event EventHandler<AddRowEventArgs> BeforeAddRow;
        protected void OnBeforeAddingRow(object sender, AddRowEventArgs e)
        {
            EventsHelper.Fire(BeforeAddRow, sender, e);
        }

        public event EventHandler<AddRowEventArgs> AddRow;
        protected void OnAddingRow(object sender, AddRowEventArgs e)
        {
            EventsHelper.Fire(AddRow, sender, e);
        }

        public event EventHandler<AddRowEventArgs> AfterAddRow;
        protected void OnAfterAddingRow(object sender, AddRowEventArgs e)
        {
            EventsHelper.Fire(AfterAddRow, sender, e);
        }

        /// <summary>
        /// Raised after ValidateDelete accepts the selection and before confirmation is queried.
        /// </summary>
        public event EventHandler<BeforeDeleteEventArgs> BeforeDelete;
        protected void OnBeforeDeleteRow(object sender, BeforeDeleteEventArgs e)
        {
            EventsHelper.Fire(BeforeDelete, sender, e);
        }

        /// <summary>
        /// Handlers may set Handled and ConfirmDelete, or leave a result on the wrapped
        /// MessageBoxArgs. Either way, toolStripButtonDelete_Click reads them to decide whether to
        /// delete.
        /// </summary>
        public event EventHandler<QueryConfirmDeleteEventArgs> QueryConfirmDelete;
        protected void OnQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            EventsHelper.Fire(QueryConfirmDelete, sender, e);    
        }

        /// <summary>
        /// Raised right after DeletingRow, once the selection has been cleared.
        /// </summary>
        public event EventHandler<System.EventArgs> DeletedComplete;
        protected void OnDeletedCompleted(object sender, System.EventArgs e)
        {
            EventsHelper.Fire(DeletedComplete, sender, e);
        }

        /// <summary>
        /// Its args carry the bound data of every record that was selected when the delete was
        /// confirmed.
        /// </summary>
        public event EventHandler<DeleteRowEventArgs> DeletingRow;
        protected void OnDeletingRow(object sender, DeleteRowEventArgs e)
        {
            EventsHelper.Fire(DeletingRow, sender, e);
        }

        /// <summary>
        /// Raised once per batch of checkbox changes from OnRecordValuesChanged, not once for each
        /// record.
        /// </summary>
        public event EventHandler<RecordsCheckChangedEventArgs> RecordsCheckChanged;
        private void OnRecordCheckChanged(object sender, RecordsCheckChangedEventArgs e)
        {
            EventsHelper.Fire(RecordsCheckChanged, sender, e);
        }

        public event EventHandler<System.EventArgs> ExportClicked;
        protected void OnExportClicked(object sender, System.EventArgs e)
        {
            EventsHelper.Fire(ExportClicked, sender, e);
        }

        public event EventHandler<System.EventArgs> ImportClicked;
        protected void OnImportClicked(object sender, System.EventArgs e)
        {
            EventsHelper.Fire(ImportClicked, sender, e);
        }

        /// <summary>
        /// Carries the play toggle's Checked state after CheckOnClick has flipped it.
        /// </summary>
        public event EventHandler<PlayEventArgs> PlayClicked;
        protected void OnPlayClicked(object sender, PlayEventArgs e)
        {
            EventsHelper.Fire(PlayClicked, sender, e);
        }

        /// <summary>
        /// Carries the record button's Checked state, captured before its text and image are
        /// swapped.
        /// </summary>
        public event EventHandler<RecordingEventArgs> RecordingClicked;
        protected void OnRecordingClicked(object sender, RecordingEventArgs e)
        {
            EventsHelper.Fire(RecordingClicked, sender, e);
        }

        public event EventHandler<Syncfusion.Grouping.SelectedRecordsChangedEventArgs> SelectedRecordsChanged;
        protected void OnSelectedRecordsChanged(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
        {
            EventsHelper.Fire(SelectedRecordsChanged, sender, e);
        }

        /// <summary>
        /// Raised by the reset button, and by BuildSearchRequest when the search text yields no
        /// tokens.
        /// </summary>
        public event EventHandler<System.EventArgs> SearchReset;
        protected void OnSearchReset(object sender, System.EventArgs e)
        {
            EventsHelper.Fire(SearchReset, sender, e);
        }

        /// <summary>
        /// Carries the quick-setup toggle's new Checked state.
        /// </summary>
        public event EventHandler<QuickSetupEventArgs> QuickSetupClicked;
        protected void OnQuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            EventsHelper.Fire(QuickSetupClicked, sender, e);
        }

        public event EventHandler<System.EventArgs> GroupSelection;
        protected void OnGroupClicked(object sender, System.EventArgs e)
        {
            EventsHelper.Fire(GroupSelection, sender, e);
        }

        public event EventHandler<System.EventArgs> UngroupSelection;
        protected void OnUngroupClicked(object sender, System.EventArgs e)
        {
            EventsHelper.Fire(UngroupSelection, sender, e);
        }

        /// <summary>
        /// A right-click on a column header sorts only when SortOnColumnHeaderRightClick is true.
        /// Clicks with other buttons are left to the grid's default handling.
        /// </summary>
        protected virtual void TableControl_QueryAllowSortColumn(object sender, GridQueryAllowSortColumnEventArgs e)
        {
            if (e.CellClickEventArgs.MouseEventArgs.Button == MouseButtons.Right)
            {
                if (!m_sortOnColumnHeaderRightClick)
                {
                    e.AllowSort = false;                    
                }
            }
        }

        /// <summary>
        /// Handlers can set Cancel on the args to stop EditRow from being raised.
        /// </summary>
        public event EventHandler<EditRowEventArgs> BeforeEditRow;
        protected virtual void OnBeforeEditRow(object sender, EditRowEventArgs e)
        {
            EventsHelper.Fire(BeforeEditRow, sender, e);
        }

        public event EventHandler<EditRowEventArgs> EditRow;
        protected virtual void OnEditRow(object sender, EditRowEventArgs e)
        {
            EventsHelper.Fire(EditRow, sender, e);
        }

        /// <summary>
        /// Raised by the group configuration button with the first selected record.
        /// </summary>
        public event EventHandler<GroupConfigurationEventArgs> GroupConfiguration;

        protected virtual void OnGroupConfigurationRow(object sender, GroupConfigurationEventArgs e)
        {
            EventsHelper.Fire(GroupConfiguration, sender, e);
        }

        /// <summary>
        /// Raised after each filter option click with the full combined WhereInfo list from
        /// GetFilterOptionsApplied.
        /// </summary>
        public event EventHandler<FilterEventArgs> FilterBySelection;

        /// <summary>
        /// Raised by the up button. The args hold each selected item, keyed with its source
        /// position, and the grid as SourceList.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<GridItemMovedEventArgs> MoveSelectedUp;
        [Browsable(true)]
        public event EventHandler<GridItemMovedEventArgs> MoveSelectedDown;

        protected virtual void OnMoveSelectedUp(object sender, GridItemMovedEventArgs e)
        {
            EventsHelper.Fire(MoveSelectedUp, sender, e);
        }

        protected virtual void OnMoveSelectedDown(object sender, GridItemMovedEventArgs e)
        {
            EventsHelper.Fire(MoveSelectedDown, sender, e);
        }

        /// <summary>
        /// Handles the top-left select-all checkbox. It selects or deselects every filtered record
        /// and, when checkboxes are shown, sets their check values to match.
        /// </summary>
        protected virtual void gridGroupingControl_SaveCellText(object sender, Syncfusion.Windows.Forms.Grid.GridCellTextEventArgs e)
        {
            var lGridTableCellStyleInfo = e.Style as GridTableCellStyleInfo;
            // Only the top-left header cell in a multi-select mode qualifies; any other cell's
            // text is saved by the grid normally.
            if (IsTopLeftHeaderCellAsCheckboxEnabled && lGridTableCellStyleInfo != null
                && lGridTableCellStyleInfo.TableCellIdentity.TableCellType == GridTableCellType.ColumnHeaderRowHeaderCell)
            {
                // Lets other code tell these batch selection changes apart from user clicks. The
                // finally block always resets it.
                IsInSelectAllCheckboxToggle = true;
                // The grid hands the checkbox's new state as text, so it is parsed back into a
                // Boolean.
                mSelectAllToggleState = Boolean.Parse(e.Text);

                // Marks the save as handled, so the grid does not store the text into the header
                // cell itself.
                e.Handled = true;
                try
                {
                    gridGroupingControl.Cursor = Cursors.WaitCursor;
                    // Selection events are suspended only when there are at least two filtered
                    // records. A single record just raises its one normal change.
                    if (gridGroupingControl.Table.FilteredRecords.Count > 1)
                    {
                        gridGroupingControl.Table.SelectedRecords.DisableEvents();
                    }
                    // Check changes are gathered here and applied in one batch after the loop,
                    // which gives a single RecordsCheckChanged.
                    var list = new List<RecordSet>();
                    for (var i = 0; i < gridGroupingControl.Table.FilteredRecords.Count; i++)
                    {   
                        var aRecord = gridGroupingControl.Table.FilteredRecords[i];
                        aRecord.SetSelected(mSelectAllToggleState);
                        if (mShowCheckBoxesForEachRecord)
                        {
                            list.Add(new RecordSet(aRecord, GetUnsortedIndexOf(aRecord), mSelectAllToggleState));
                        }
                        // With 5 filtered records, i + 2 >= 5 first holds at i = 3. Events are
                        // therefore back on before the last record (i = 4) is selected, so that
                        // final SetSelected raises a selection change notification after the
                        // batch.
                        if (i + 2 >= gridGroupingControl.Table.FilteredRecords.Count)
                        {
                            gridGroupingControl.Table.SelectedRecords.EnableEvents();
                        }
                    }
                    // When checkboxes are hidden the list is empty and nothing changes.
                    SetRecordsCheckValue(list);
                }
                catch
                {
                    // Turns selection events back on before rethrowing, so a failure part-way
                    // through does not leave the grid with events off.
                    gridGroupingControl.Table.SelectedRecords.EnableEvents();
                    throw;
                }
                finally
                {
                    IsInSelectAllCheckboxToggle = false;
                    // Repaints so the new selection and checkbox values show, whether or not the
                    // loop completed.
                    gridGroupingControl.Refresh();
                    gridGroupingControl.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Outside design mode, grid events are unhooked and the grid reference is released before
        /// the designer's components are disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (!DesignModeUserControl.InDesignMode)
            {
                unHookEvents();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion events

        /// <summary>
        /// True for the two multi-select modes. That decides whether the top-left cell is set up as
        /// a select-all checkbox and whether SaveCellText acts on it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean IsTopLeftHeaderCellAsCheckboxEnabled
        {
            get
            {
                return gridGroupingControl.TableOptions.ListBoxSelectionMode == SelectionMode.MultiExtended ||
                       gridGroupingControl.TableOptions.ListBoxSelectionMode == SelectionMode.MultiSimple;
            }
        }

        /// <summary>
        /// In single-select mode, checking a record first unchecks every other record (see
        /// OnRecordValuesChanged).
        /// </summary>
        private Boolean IsSingleSelect
        {
            get
            {
                return gridGroupingControl.TableOptions.ListBoxSelectionMode == SelectionMode.One;
            }
        }

        /// <summary>
        /// UpdateCaptionText overwrites this same caption each time it runs.
        /// </summary>
        [Browsable(false)]
        public string GridTopCaptionText
        {
            get{return gridGroupingControl.TableDescriptor.TopLevelGroupOptions.CaptionText;}
            set{gridGroupingControl.TableDescriptor.TopLevelGroupOptions.CaptionText = value;}
        }

        public GridGroupingControl Grid
        {
            get
            {
                return gridGroupingControl;
            }
        }

        private bool m_AllwaysDisableDeleteButton = false;
        /// <summary>
        /// Setting it true disables delete at once, and EnableDeleteButton keeps delete disabled
        /// while it stays true. Setting it false enables nothing; the next EnableDeleteButton
        /// assignment decides.
        /// </summary>
        public bool AllwaysDisableDeleteButton
        {
            get
            {
                return m_AllwaysDisableDeleteButton;
            }
            set
            {
                m_AllwaysDisableDeleteButton = value;
                if (m_AllwaysDisableDeleteButton)
                {
                    EnableDeleteButton = false;
                }
            }
        }

        /// <summary>
        /// Only a getter is overridden, so the control always reports cxtMenuStripMain. The
        /// constructor hands this menu to the grid.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return cxtMenuStripMain;
            }
        }

        [DefaultValue(false)]
        public bool ShowContextMenu
        {
            get
            {
                return cxtMenuStripMain.Visible;
            }
            set
            {
                cxtMenuStripMain.Visible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NotifiableCollection<GridColumnDescriptor> GridColumnDescriptorsNotToAllowGroupBy
        {
            get { return m_columnsNotToAllowGroupBy; }
            set { m_columnsNotToAllowGroupBy = value; }
        }

        /// <summary>
        /// Shows or hides the whole top panel that holds both tool strips.
        /// </summary>
        [DefaultValue(true)]
        public Boolean ShowToolStripTopContainer
        {
            get { return toolStripContainer.TopToolStripPanelVisible; }
            set { toolStripContainer.TopToolStripPanelVisible = value; }
        }

        /// <summary>
        /// Like most button setters here, it ANDs the value with !ReadOnly at the moment of
        /// assignment. Setting ReadOnly later leaves buttons as they already are.
        /// </summary>
        [DefaultValue(true)]
        public Boolean ShowImportButton
        {
            get { return toolStripButtonImport.Visible; }
            set { toolStripButtonImport.Visible = value && !ReadOnly ; }
        }

        [DefaultValue(true)]
        public Boolean EnableImportButton
        {
            get { return toolStripButtonImport.Enabled; }
            set { toolStripButtonImport.Enabled = value && !ReadOnly; }
        }

        [DefaultValue(true)]
        public Boolean EnableExportButton
        {
            get { return toolStripButtonExport.Enabled; }
            set
            {
                toolStripButtonExport.Enabled = value && !ReadOnly;
            }
        }

        public Boolean EnableAddButton
        {
            get { return toolStripButtonAdd.Enabled; }
            set { toolStripButtonAdd.Enabled = value && !ReadOnly; }
        }

        [DefaultValue(true)]
        public Boolean ShowExportButton
        {
            get { return toolStripButtonExport.Visible; }
            set { toolStripButtonExport.Visible = value && !ReadOnly;}
        }

        [DefaultValue(typeof(GridVisualStyles), "Office2007Blue")]
        public GridVisualStyles GridVisualStyle
        {
            get { return gridGroupingControl.TableOptions.GridVisualStyles; }
            set { gridGroupingControl.TableOptions.GridVisualStyles = value; }
        }

        /// <summary>
        /// Re-runs the strip layout after the visibility change.
        /// </summary>
        [DefaultValue(true)]
        public Boolean ShowGroupByToolBar
        {
            get { return toolStripDropDownButtonGroupBy.Visible; }
            set
            {
                toolStripDropDownButtonGroupBy.Visible = value;
                AutoToolStripLayout();
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Boolean ShowSearchToolBar
        {
            get { return toolStripSearch.Visible; }
            set
            {
                toolStripSearch.Visible = value;
                AutoToolStripLayout();
            }
        }

        /// <summary>
        /// The setter adds or removes the checkbox column immediately, unless a BeginEdit is open.
        /// </summary>
        [DefaultValue(false)]
        public Boolean ShowCheckBoxesForEachRecord
        {
            get { return mShowCheckBoxesForEachRecord; }
            set
            {
                mShowCheckBoxesForEachRecord = value;
                initializeCheckboxColumn();
            }
        }

        [DefaultValue(true)]
        public Boolean ShowQuickSetup
        {
            get { return toolStripButtonQuickSetUp.Visible; }
            set { toolStripButtonQuickSetUp.Visible = value && !ReadOnly; }
        }

        /// <summary>
        /// Unlike most button setters, this one does not check ReadOnly.
        /// </summary>
        [DefaultValue(true)]
        public Boolean EnableQuickSetup
        {
            get { return toolStripButtonQuickSetUp.Enabled; }
            set { toolStripButtonQuickSetUp.Enabled = value; }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public Boolean IsSupportedQuickSetUp
        {
            get
            {
                return m_supportedQuickSetUp;
            }
            set
            {
                m_supportedQuickSetUp = value;
            }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public Boolean ShowPlayButton
        {
            get { return tsPlay.Visible; }
            set { tsPlay.Visible = value && !ReadOnly; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowFilterDropDown
        {
            get { return this.toolStripDropDownFilter.Visible; }
            set { this.toolStripDropDownFilter.Visible = value; }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public Boolean ShowRecordingButton
        {
            get { return tsRecStopButton.Visible; }
            set
            {
                tsRecStopButton.Visible = value;
            }
        }

        [DefaultValue("Nothing")]
        public String GroupByNothingText
        {
            get
            {
                return m_groupByNothingMenuItem.Text;
            }
            set
            {
                m_groupByNothingMenuItem.Text = value;
            }
        }

        /// <summary>
        /// The setter writes the inverse to the record field cells' Enabled flag: cells are
        /// disabled while drag from any cell is allowed.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowDragAndDropFromAnyCell
        {
            get { return m_allowDragAndDropFromAnyCell; }
            set
            {
                m_allowDragAndDropFromAnyCell = value;
                gridGroupingControl.Appearance.AnyRecordFieldCell.Enabled = !m_allowDragAndDropFromAnyCell;
            }
        }

        /// <summary>
        /// A read-only wrapper over the current list. Entries drop out of it as QueryValue applies
        /// them.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.ReadOnlyCollection<Object> PreCheckedRecords
        {
            get { return new ReadOnlyCollection<object>(m_preCheckedRecords); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NotifiableCollection<GridColumnDescriptor> GridColumnDescriptorsToFilterOn
        {
            // Created on first read, with handlers that enable the search strip only while at
            // least one filter column is listed.
            get
            {
                if (m_gridColumnDescriptorsToFilterOn == null)
                {
                    m_gridColumnDescriptorsToFilterOn = new NotifiableCollection<GridColumnDescriptor>();
                    m_gridColumnDescriptorsToFilterOn.Changed += m_gridColumnDescriptorsToFilterOn_Changed;
                    m_gridColumnDescriptorsToFilterOn.Added += m_gridColumnDescriptorsToFilterOn_Added;
                    m_gridColumnDescriptorsToFilterOn.Removed += m_gridColumnDescriptorsToFilterOn_Removed;
                    m_gridColumnDescriptorsToFilterOn.Cleared += m_gridColumnDescriptorsToFilterOn_Cleared;
                }
                return m_gridColumnDescriptorsToFilterOn;
            }
            set { m_gridColumnDescriptorsToFilterOn = value; }
        }

        [DefaultValue(FilterLogicalOperator.Or)]
        [Browsable(false)]
        public FilterLogicalOperator FilterLogicalOperator
        {
            get { return m_gridColumnDescriptorsFilterLogicalOperator; }
            set { m_gridColumnDescriptorsFilterLogicalOperator = value; }
        }

        /// <summary>
        /// Allows for resizing a column to the smallest width possible.  This is a hack in that some smaller
        /// number then the column header width is not workable in Syncfusion .NET grid.  User should
        /// specify a width that you want that column to resize to when the settings are applied.
        /// </summary>
        [DefaultValue(0)]
        public int MinimumColumnWidth
        {
            get { return this.m_minimumColumnWidth; }
            set { this.m_minimumColumnWidth = value; }
        }

        [DefaultValue(true)]
        public Boolean ShowAddButton
        {
            get { return toolStripButtonAdd.Visible; }
            set { toolStripButtonAdd.Visible = value && !ReadOnly; }
        }

        [DefaultValue(true)]
        public Boolean ShowDeleteButton
        {
            get { return toolStripButtonDelete.Visible; }
            set { toolStripButtonDelete.Visible = value && !ReadOnly; }
        }

        [DefaultValue(false)]
        public Boolean ShowEditButton
        {
            get { return toolStripButtonEdit.Visible; }
            set { toolStripButtonEdit.Visible = value && !ReadOnly; }
        }

        [DefaultValue(false)]
        public Boolean ShowGroupConfigurationButton
        {
            get { return toolStripButtonGroupConfiguration.Visible; }
            set { toolStripButtonGroupConfiguration.Visible = value && !ReadOnly; }
        }

        [DefaultValue(false)]
        public Boolean ShowGroupButton
        {
            get { return toolStripButtonGroup.Visible; }
            set { toolStripButtonGroup.Visible = value && !ReadOnly; }
        }

        [DefaultValue(false)]
        public Boolean EnableGroupButton
        {
            get { return toolStripButtonGroup.Enabled; }
            set { toolStripButtonGroup.Enabled = value && !ReadOnly; }
        }

        [DefaultValue(false)]
        public Boolean ShowUngroupButton
        {
            get { return toolStripButtonUngroup.Visible; }
            set { toolStripButtonUngroup.Visible = value && !ReadOnly; }
        }

        [DefaultValue(false)]
        public Boolean EnableUngroupButton
        {
            get { return toolStripButtonUngroup.Enabled; }
            set { toolStripButtonUngroup.Enabled = value && !ReadOnly; }
        }

        /// <summary>
        /// Adds the add button's height to the main strip's location, relative to that strip's
        /// parent. For example, a strip at (120, 0) with a 25-pixel-high button gives (120, 25),
        /// just below the strip.
        /// </summary>
        public System.Drawing.Point AddButtonLocation
        {
            get
            {
                Point groupingFilteredListToolStripPos = this.toolStripMain.Location;
                groupingFilteredListToolStripPos.Y += toolStripButtonAdd.Size.Height;
                return groupingFilteredListToolStripPos;
            }
        }

        /// <summary>
        /// Shows or hides the panel holding the up and down buttons.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowPrioritzer
        {
            get { return this.flowLayoutPanel2.Visible; }
            set { this.flowLayoutPanel2.Visible = value; }
        }

        /// <summary>
        /// Write-only. The button is enabled only when the value is true,
        /// AllwaysDisableDeleteButton is false and ReadOnly is false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean EnableDeleteButton
        {
            set { toolStripButtonDelete.Enabled = value && !m_AllwaysDisableDeleteButton && !ReadOnly; }
        }

        [Browsable(false)]
        public Boolean EnableEditButton
        {
            set { toolStripButtonEdit.Enabled = value && !ReadOnly; }
        }

        [Browsable(false)]
        public Boolean EnableGroupConfigurationButton
        {
            set { toolStripButtonGroupConfiguration.Enabled = value && !ReadOnly; }
        }

        /// <summary>
        /// After enabling or disabling the record button, this reapplies the recording state. While
        /// the record button is checked, add, delete and play are turned off again.
        /// </summary>
        public Boolean EnableRecordingButton
        {
            set
            {
                tsRecStopButton.Enabled = value && !ReadOnly;
                ToggleToolStripBarRecording(tsRecStopButton.Checked);
            }
        }

        public Boolean EnablePlayButton
        {
            set { tsPlay.Enabled = value && !ReadOnly; }
        }

        /// <summary>
        /// Assigning Checked does not raise Click, so PlayClicked is not fired by this setter.
        /// </summary>
        public Boolean PlayButtonChecked
        {
            set { tsPlay.Checked =  value&& !ReadOnly; }
        }

        /// <summary>
        /// When true, uses the filtering feature of Syncfusion.Windows.Forms.Grid.Grouping to limit records based on search.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public Boolean ClientSideFilteringEnabled
        {
            get { return m_clientSideFilteringEnabled; }
            set { m_clientSideFilteringEnabled = value; }
        }

        /// <summary>
        /// Setting the text raises TextChanged, which restarts the search timer unless the text is
        /// the placeholder in its non-black colour.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String SearchText
        {
            get { return toolStripTextBoxSearch.Text; }
            set
            {
                toolStripTextBoxSearch.Text = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortColumnDescriptorCollection GroupedColumns
        {
            get { return gridGroupingControl.Engine.TableDescriptor.GroupedColumns; }
        }

        private Boolean m_sortOnColumnHeaderRightClick = false;
        [Browsable(true)]
        [DefaultValue(false)]
        public Boolean SortOnColumnHeaderRightClick
        {
            get { return m_sortOnColumnHeaderRightClick; }
            set { m_sortOnColumnHeaderRightClick = value; }
        }

        [Browsable(false)]
        public ToolStrip ToolStrip
        {
            get { return this.toolStripMain; }
        }

        /// <summary>
        /// When on, Model_QueryColWidth stretches the last column to fill the remaining client
        /// width; turning it off unsubscribes that handler.
        /// </summary>
        private bool m_columnAutoSize;
        [DefaultValue(false)]
        public Boolean ColumnAutoSize
        {
            get { return m_columnAutoSize; }
            set
            {
                if (value)
                {
                    Grid.TableModel.QueryColWidth += Model_QueryColWidth;
                }
                else
                {
                    Grid.TableModel.QueryColWidth -= Model_QueryColWidth;
                }
                m_columnAutoSize = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<int> GetAllCheckedRecordsUnsortedRecordIndexes()
        {
            return mCheckboxValues.Keys.ToList();
        }

        /// <summary>
        /// When true, checking a checkbox checks all records in a group.
        /// </summary>
        [DefaultValue(false)]
        public Boolean GroupCheckSelection { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<InvalidCell> InvalidCells
        {
            get { return m_InvalidCells; }
            set { m_InvalidCells = value; }
        }

        /// <summary>
        /// Applied when the checkbox column is created, and by SetCheckboxReadonly when the column
        /// already exists.
        /// </summary>
        private Boolean m_checkBoxColumnReadOnly = false;
        private Boolean m_allowValidationInLine = false;

        /// <summary>
        /// Turning it on hooks the three handlers that revalidate edited records and draw error
        /// marks; turning it off unhooks them.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowValidationInLine
        {
            get { return m_allowValidationInLine; }
            set
            {
                if (value)
                {
                    gridGroupingControl.TableControlCurrentCellEditingComplete += gridGroupingControl_TableControlCurrentCellEditingComplete;
                    gridGroupingControl.SourceListRecordChanged += gridGroupingControl_SourceListRecordChanged;
                    gridGroupingControl.TableControlCellDrawn += Grid_TableControlCellDrawn;
                }
                else
                {
                    gridGroupingControl.TableControlCurrentCellEditingComplete -= gridGroupingControl_TableControlCurrentCellEditingComplete;
                    gridGroupingControl.SourceListRecordChanged -= gridGroupingControl_SourceListRecordChanged;
                    gridGroupingControl.TableControlCellDrawn -= Grid_TableControlCellDrawn;
                }
                m_allowValidationInLine = value;
            }
        }

        /// <summary>
        /// Paint validation popups for on-screen cells.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Grid_TableControlCellDrawn(Object sender, GridTableControlDrawCellEventArgs e)
        {
            // Paints a translucent overlay and an icon over record cells whose style Tag is a
            // string. QueryCellStyleInfo sets that Tag to "Error" for invalid rows.
            var lStyleInfo = (GridTableCellStyleInfo)e.Inner.Style;

            var lCelltype = lStyleInfo.TableCellIdentity.TableCellType;
            if (lCelltype == GridTableCellType.RecordFieldCell || lCelltype == GridTableCellType.AlternateRecordFieldCell)
            {
                var lTag = (lStyleInfo.Tag as String);
                if (lTag != null)
                {
                    // An alpha of 64 out of 255 tints the whole cell red at about a quarter
                    // opacity.
                    var lBrush = new SolidBrush(Color.FromArgb(64, Color.Red));
                    e.Inner.Graphics.FillRectangle(lBrush, e.Inner.Bounds);
                    lBrush.Dispose();

                    try
                    {
                        // A 15-pixel-wide box at the cell's right edge, moved 2 pixels left. A
                        // cell whose right edge is at 200 gets a box spanning 185 to 200, then 183
                        // to 198.
                        var lBounds = Rectangle.FromLTRB(e.Inner.Bounds.Right - 15, e.Inner.Bounds.Top, e.Inner.Bounds.Right, e.Inner.Bounds.Bottom);
                        lBounds.Offset(-2, 0);

                        // "Error" uses a red icon colour. A "Warning" tag uses the same resource
                        // icon with a light yellow colour.
                        if ((lStyleInfo.Tag as String) == "Error")
                        {
                            // Paint error icon
                            IconPainter.PaintIcon(e.Inner.Graphics, lBounds, Point.Empty, Properties.Resources.SFERROR, Color.Red);
                        }
                        else if ((lStyleInfo.Tag as String) == "Warning")
                        {
                            IconPainter.PaintIcon(e.Inner.Graphics, lBounds, Point.Empty, Properties.Resources.SFERROR, Color.LightYellow);
                        }
                    }
                    catch
                    {
                        // Do nothing
                    }
                }
            }
        }
        /// <summary>
        /// The "jaltaRen.CustomControls." prefix and the executing assembly are handed to IconPaint
        /// to locate embedded icon resources.
        /// </summary>
        internal static IconPaint IconPainter
        {
            get 
            {
                // The prefix "jaltaRen.CustomControls." is handed to IconPaint with the executing
                // assembly to locate embedded icon resources.
                return iconPainter ?? (iconPainter = new IconPaint("jaltaRen.CustomControls.", System.Reflection.Assembly.GetExecutingAssembly()));
            }
        }

        /// <summary>
        /// Re-runs validation bookkeeping for a record changed in the source list.
        /// </summary>
        private void gridGroupingControl_SourceListRecordChanged(Object sender, RecordChangedEventArgs e)
        {
            var lRecord = e.Record;
            GridRangeInfo.Auto(Grid.Table.NestedDisplayElements.IndexOf(e.Record), -1);

            if (lRecord != null)
            {
                lRecord.GetData();
                FillInactiveCells(lRecord);
            }
        }

        /// <summary>
        /// Commits the edit, then validates only the column just edited. The grid column index
        /// minus one is used to pick the column descriptor.
        /// </summary>
        private void gridGroupingControl_TableControlCurrentCellEditingComplete(object sender, GridTableControlEventArgs e)
        {
            Grid.Table.EndEdit();
            var lEntity = Grid.Table.CurrentElement.GetData() as IValidation;
            UpdateGridUpdate(lEntity.Validate(Grid.TableDescriptor.Columns[e.TableControl.CurrentCell.ColIndex - 1].Name));
            // Refreshes the invalid-cell list for the current row after the rule's outcome is
            // known.
            FillInactiveCells();
        }

        /// <summary>
        /// Fill inactive array for
        /// invalid data on the cell 
        /// </summary>
        protected void FillInactiveCells(Record rec)
        {
            // The row index stored for the record is its position among the table's display
            // elements.
            var lEntity = rec.GetData() as IValidation;
            Int32 lCurrRow = Grid.Table.DisplayElements.IndexOf(rec);
            FillInactiveCellSupport(lEntity, lCurrRow);
        }

        /// <summary>
        /// Fill inactive array for invalid data on the cell 
        /// </summary>
        protected void FillInactiveCells()
        {
            // The list is updated only when the first selected record's data is the same object as
            // the data at the current cell's row. The flag therefore lands on the row being
            // edited.
            Int32 lCurrRow = Grid.TableControl.CurrentCell.RowIndex;
            IValidation lEntity =  null;
            if (Grid.Table.SelectedRecords.Count > 0)
            {
                lEntity = Grid.Table.SelectedRecords[0].Record.GetData() as IValidation;
            }
            
            if (Grid.TableControl.Model.GetDisplayElementAt(lCurrRow) != null
                &&  lEntity == (Grid.TableControl.Model.GetDisplayElementAt(lCurrRow).GetData() as IValidation))
            {
                FillInactiveCellSupport(lEntity, lCurrRow);
            }
        }

        /// <summary>
        /// A null rule changes nothing. Otherwise the list is refreshed first, so the description
        /// goes to the entry marked current for this row.
        /// </summary>
        public void UpdateGridUpdate(ValidationError rule)
        {
            if (rule != null)
            {
                FillInactiveCells();
                foreach (InvalidCell invCell in m_InvalidCells)
                {
                    if (invCell.IsCurrent)
                    {
                        invCell.Description = rule.Description;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// An invalid entity gets at most one entry per row: an existing entry for the row is
        /// marked current and all others are marked not current. A valid entity removes entries
        /// whose row equals the grid's current cell row.
        /// </summary>
        private void FillInactiveCellSupport(IValidation ent, int currentRowIndex)
        {
            if (ent != null)
            {
                if (!ent.IsValid)
                {
                    // The description starts empty; UpdateGridUpdate fills it in from the
                    // validation rule.
                    var lInactiveCell = new InvalidCell(currentRowIndex, String.Empty);
                    var lFound = false;
                    foreach (InvalidCell invCell in m_InvalidCells)
                    {
                        if (invCell.RowIndex == lInactiveCell.RowIndex)
                        {
                            lInactiveCell.IsCurrent = true;
                            invCell.IsCurrent = true;
                            lFound = true;
                        }
                        else
                        {
                            invCell.IsCurrent = false;
                        }
                    }
                    if (!lFound)
                    {
                        m_InvalidCells.Add(lInactiveCell);
                    }
                }
                else
                {
                    for (Int32 index = 0; index < m_InvalidCells.Count; index++)
                    {
                        if (m_InvalidCells[index].RowIndex == Grid.TableControl.CurrentCell.RowIndex)
                        {
                            m_InvalidCells.RemoveAt(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads each record's checkbox column, which QueryValue answers from the dictionary, so
        /// the result follows the table's displayed record order. It returns an empty list when
        /// checkboxes are hidden.
        /// </summary>
        public List<object> GetAllCheckedItemsInDisplayedOrder() 
        {
            var checkedItems = new List<object>();
            if (mShowCheckBoxesForEachRecord)
            {
                checkedItems.AddRange((from Record lRecord in gridGroupingControl.Table.Records
                                       where IsChecked(lRecord)
                                       select lRecord.GetData()));
            }
            return checkedItems;
        }

        /// <summary>
        /// Maps each checked unsorted index back through UnsortedRecords to its data. Order follows
        /// the dictionary, not the display.
        /// </summary>
        public List<object> GetAllCheckedItems()
        {
            var checkedItems = new List<object>();
            if (mShowCheckBoxesForEachRecord)
            {
                checkedItems.AddRange(from lKeyValuePair in mCheckboxValues
                                      where lKeyValuePair.Value
                                      select (gridGroupingControl.Table.UnsortedRecords[lKeyValuePair.Key]).GetData());
            }
            return checkedItems;
        }

        public List <object> GetAllSelectedItems()
        {
            return (from SelectedRecord sr in gridGroupingControl.Table.SelectedRecords select sr.Record.GetData()).ToList();
        }

        /// <summary>
        /// Each record must have an "ID" field whose text parses as a Guid.
        /// </summary>
        public List<Guid> GetAllSelectedIDs()
        {
            return (from SelectedRecord sr in gridGroupingControl.Table.SelectedRecords select GetId(sr)).ToList();
        }

        public List<Guid> GetAllIDItems()
        {
            return (from Record lRecord in gridGroupingControl.Table.Records select GetId(lRecord)).ToList();
        }

        /// <summary>
        /// Replaces the whole list; calling with no arguments leaves it empty. Records are only
        /// marked when QueryValue next asks for them, so this must come before the grid asks for
        /// checkbox values.
        /// </summary>
        public void SetPreCheckedRecords(params object[] preCheckedRecords)
        {
            m_preCheckedRecords = new List<object>(preCheckedRecords);
        }

        /// <summary>
        /// An unknown column name is ignored. Names are only recorded here; grouping happens on the
        /// next data source change.
        /// </summary>
        public void SetPreGroupedBy(string columnName)
        {
            var colDesc = (GridColumnDescriptor)gridGroupingControl.TableDescriptor.Columns[columnName];
            if (colDesc != null)
            {
                SetPreGroupedBy(colDesc);
            }
        }

        public void SetPreGroupedBy(GridColumnDescriptor gcd)
        {
            m_preGroupedByColumnDescriptorNames.Add(gcd.MappingName);
        }

        /// <summary>
        /// Clears both the selection and every check value. Check events are not raised for these
        /// removals.
        /// </summary>
        public void ClearAllSelectedAndCheckedRecords()
        {
            gridGroupingControl.Table.SelectedRecords.Clear();
            mCheckboxValues.Clear();
        }

        /// <summary>
        /// Uses the filtered records when the index is within them, otherwise falls back to the
        /// unsorted records. With 10 filtered records, index 3 picks FilteredRecords[3] and makes
        /// it current and selected.
        /// </summary>
        public void SetActiveRecord(int index)
        {
            if (gridGroupingControl.Table.Records.Count < index)
            {
                return;
            }
            // When the VirtualMode optimization is on, the grid is reinitialized before any record
            // collection is read.
            if ((gridGroupingControl.AllowedOptimizations & EngineOptimizations.VirtualMode) == EngineOptimizations.VirtualMode)
            {
                gridGroupingControl.Reinitialize();
            }
            Record lRecord;
            if ((object)gridGroupingControl.Table.FilteredRecords != null && (index < gridGroupingControl.Table.FilteredRecords.Count))
            {
                lRecord = gridGroupingControl.Table.FilteredRecords[index];
            }
            else
            {
                lRecord = gridGroupingControl.Table.UnsortedRecords[index];
            }

            lRecord.SetCurrent();
            lRecord.SetSelected(true);
        }
        /// <summary>
        /// Finds the first record whose data, cast to IEntity, has the given Name. Only
        /// FilteredRecords is searched when it exists; UnsortedRecords only when it is null.
        /// Nothing happens when no record matches.
        /// </summary>
        public void SetActiveRecord(string matchName)
        {
            if ((gridGroupingControl.AllowedOptimizations & EngineOptimizations.VirtualMode) == EngineOptimizations.VirtualMode)
            {
                gridGroupingControl.Reinitialize();
            }
            Record lFoundRecord = null;

            // Casting to object forces a plain reference check against null.
            if ((object)gridGroupingControl.Table.FilteredRecords != null)
            {
                foreach (Record lRecord in gridGroupingControl.Table.FilteredRecords)
                {
                    if (((IEntity)lRecord.GetData()).Name == matchName) 
                    {
                        lFoundRecord = lRecord.GetRecord();
                        break;
                    }
                }
            }
            else
            {
                foreach (Record lRecord in gridGroupingControl.Table.UnsortedRecords)
                {
                    if (((IEntity)lRecord.GetData()).Name == matchName)
                    {
                        lFoundRecord = lRecord;
                        break;
                    }
                }
            }
            if (lFoundRecord != null)
            {
                lFoundRecord.SetCurrent();
                lFoundRecord.SetSelected(true); 
            }
        }

        /// <summary>
        /// Goes through PerformClick so the normal Click path runs: it flips Checked, toggles the
        /// add button and raises QuickSetupClicked. It does nothing when the button is already in
        /// the requested state.
        /// </summary>
        public void SetQuickSetupButtonState(bool clicked)
        {
            if (toolStripButtonQuickSetUp.Checked != clicked)
            {
                toolStripButtonQuickSetUp.PerformClick();
            }
        }

        /// <summary>
        /// Returns null when the text is the placeholder, when no filter columns exist, or when the
        /// text yields no tokens. Otherwise it returns the raw text, the built expression, the
        /// tokens and the filter column names.
        /// </summary>
        public PerformSearchEventArgs BuildSearchRequest()
        {
            PerformSearchEventArgs performSearchEventArgs = null;
            if (m_clientSideFilteringEnabled)
            {
                if (!m_filteringInitialized)
                {
                    // The AllowFilter changes are batched inside BeginUpdate and EndUpdate so the
                    // grid is not redrawn once per column.
                    gridGroupingControl.BeginUpdate();
                    foreach (var field in m_gridColumnDescriptorsToFilterOn)
                    {
                        gridGroupingControl.Engine.TableDescriptor.Columns[field.Name].AllowFilter = true;
                    }
                    gridGroupingControl.EndUpdate(false);
                    m_filteringInitialized = true;
                }
                // Earlier search filters are cleared on every call, so filters never pile up
                // across searches.
                gridGroupingControl.Engine.TableDescriptor.RecordFilters.Clear();
            }
            if (toolStripTextBoxSearch.Text != null)
            {
                // Text counts as a search unless it equals the placeholder and is not black. A
                // user typing the placeholder word in black text still searches.
                if (toolStripTextBoxSearch.Text != Properties.Resources.Search || toolStripTextBoxSearch.ForeColor == Color.Black)
                {
                    var searchTokenToUse = new List<SearchStringToken>();
                    if ((object) m_gridColumnDescriptorsToFilterOn != null)
                    {

                        try
                        {
                            // Named groups capture quoted text, the words and/or, and plain text,
                            // matching case-insensitively. Alternatives are tried in order at each
                            // position, so plain text with no quotes, such as foo bar, matches
                            // only the last alternative and becomes one token.
                            var regEx = new Regex(
                                @"""(?<tokenInQuotes>.*)""\s(?<logicalOperator>and|or)|\G\s""(?<tokenInQuotes>.*)""|""(?<tokenInQuotes>.*)""|\G(?<logicalOperator>and|or)\s|(?<logicalOperator>and|or)\s|(?<token>[^\""]*\"")|(?<token>[^\""]*)",
                                RegexOptions.IgnoreCase);
                            for (Match m = regEx.Match(toolStripTextBoxSearch.Text.Trim());
                                 m.Success;
                                 m = m.NextMatch())
                            {
                                // Group 0 is the whole match, so the loop starts at 1. Every
                                // non-empty named capture, including and/or captures, becomes a
                                // token, flagged as quoted when it came from tokenInQuotes.
                                for (var i = 1; i < m.Groups.Count; i++)
                                {
                                    var cg = m.Groups[i];
                                    if (regEx.GroupNameFromNumber(i) == "token" ||
                                        regEx.GroupNameFromNumber(i) == "tokenInQuotes" ||
                                        regEx.GroupNameFromNumber(i) == "logicalOperator")
                                    {
                                        if (cg.Success && cg.Value != string.Empty)
                                        {
                                            searchTokenToUse.Add(
                                                new SearchStringToken(cg.Value,
                                                                      regEx.GroupNameFromNumber(i) == "tokenInQuotes"));
                                        }
                                    }
                                }
                            }
                            // If empty then we should act as if nothing entered into search textbox, e.g. user just left quotes alone.
                            if (searchTokenToUse.Count == 0)
                            {
                                // With no tokens left, such as when only quotes were typed, the
                                // timer stops and SearchReset is raised, just as for an empty box.
                                tmr_Search.Stop();
                                OnSearchReset(this, new System.EventArgs());
                                return performSearchEventArgs;
                            }
                        }
                        catch (ArgumentException)
                        {
                        }

                        // With filter columns mapped to Name and Code and tokens a and b, the
                        // result is ([Name] LIKE '*a*' OR [Name] LIKE '*b*') OR ([Code] LIKE '*a*'
                        // OR [Code] LIKE '*b*'). Here a and b stand for each token's string form.
                        var sb = new StringBuilder();
                        var fieldNames = new List<string>();
                        for (var i = 0; i < m_gridColumnDescriptorsToFilterOn.Count; i++)
                        {
                            sb.Append("(");
                            for (var j = 0; j < searchTokenToUse.Count; j++)
                            {
                                sb.Append(string.Format("[{0}] LIKE '{1}'",
                                                        m_gridColumnDescriptorsToFilterOn[i].MappingName,
                                                        string.Format("*{0}*", searchTokenToUse[j])));
                                if (j + 1 < searchTokenToUse.Count)
                                {
                                    sb.Append(" OR ");
                                }
                            }
                            sb.Append(")");

                            if (i + 1 < m_gridColumnDescriptorsToFilterOn.Count)
                            {
                                sb.Append(" OR ");
                            }

                            // fieldNames collects the descriptor Name of each filter column for
                            // the request args.
                            if (m_gridColumnDescriptorsToFilterOn[i] != null)
                            {
                                fieldNames.Add(m_gridColumnDescriptorsToFilterOn[i].Name);
                            }
                        }
                        if (m_clientSideFilteringEnabled)
                        {
                            // Only in client-side mode is the same expression handed to the grid
                            // as a record filter.
                            gridGroupingControl.Engine.TableDescriptor.RecordFilters.Add(sb.ToString());
                        }
                        performSearchEventArgs = new PerformSearchEventArgs(toolStripTextBoxSearch.Text, sb.ToString(), searchTokenToUse, fieldNames);
                    }

                }
            }
            return performSearchEventArgs;
        }

        /// <summary>
        /// Rebuilds the top-level caption from the grouped columns, the record count word and the
        /// active search text.
        /// </summary>
        public void UpdateCaptionText()
        {
            var sb = new StringBuilder();
            for (var index = 0; index < gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Count; index++)
            {
                // Grouped columns are looked up by mapping name and skipped when not found.
                // Headers are joined with the localized "then" resource, for example Name then
                // Code.
                var cd = gridGroupingControl.TableDescriptor.Columns.FindByMappingName(
                    gridGroupingControl.Engine.TableDescriptor.GroupedColumns[index].Name);
                if (cd != null)
                {
                    sb.Append(cd.HeaderText);
                    if ((index + 1) < gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Count)
                    {
                        sb.Append(string.Format(" {0} ", Properties.Resources.then));
                    }
                }
            }

            var groupOptions = gridGroupingControl.TableDescriptor.TopLevelGroupOptions;
            // The doubled braces survive string.Format as {TableName} and {RecordCount}, which are
            // placeholders inside the caption text itself; {0}{1}{2} become the record word,
            // search part and grouping part.
            var groupOptionsCaptionTextFormat = "{{TableName}}: {{RecordCount}} {0}{1}{2}";       
            // A count of zero picks the Record resource; any other count picks Records.
            var recordsText = gridGroupingControl.Table.Records.Count == 0 ? Properties.Resources.Record : Properties.Resources.Records;
            // The search part appears only when the box holds real text, not when it holds the
            // placeholder.
            var searchText = (toolStripTextBoxSearch.Text.Length > 0 && toolStripTextBoxSearch.Text != Properties.Resources.Search) ? string.Format(" {0} ", string.Format(Properties.Resources.SearchResultsFor, toolStripTextBoxSearch.Text)) : string.Empty;
            var groupedBy = sb.Length > 0 ? string.Format(" {0} ", Properties.Resources.GroupedBy) + sb : sb.ToString();
            groupOptions.CaptionText = string.Format(groupOptionsCaptionTextFormat, recordsText, searchText, groupedBy);
        }

        /// <summary>
        /// Does nothing while checkboxes are hidden. The index is looked up in UnsortedRecords.
        /// </summary>
        public void UncheckRecord(int unsortedRecordIndex)
        {
            if (mShowCheckBoxesForEachRecord)
            {
                UncheckRecord(gridGroupingControl.Table.UnsortedRecords[unsortedRecordIndex], unsortedRecordIndex);
            }
        }

        public void UncheckRecord(Record aRecord)
        {
            UncheckRecords(new List<Record>{aRecord});
        }

        public void UncheckRecord(Record aRecord, int aUnsortedRecordIndex)
        {
            SetRecordCheckValue(new RecordSet(aRecord, aUnsortedRecordIndex, false));
        }

        public void CheckRecord(int aUnsortedRecordIndex)
        {
            if (mShowCheckBoxesForEachRecord)
            {
                CheckRecord(gridGroupingControl.Table.UnsortedRecords[aUnsortedRecordIndex], aUnsortedRecordIndex);
            }
        }

        public void CheckRecord(Record aRecord)
        {
            CheckRecords(new List<Record> {aRecord});
        }


        /// <summary>
        /// Computes each record's unsorted index, then applies all values in one batch, so one
        /// RecordsCheckChanged covers the lot.
        /// </summary>
        public void CheckRecords(IEnumerable<Record> aRecords)
        {
            var lRecordSets = new List<RecordSet>();
            aRecords.ForEach(aRecord => lRecordSets.Add(new RecordSet(aRecord, GetUnsortedIndexOf(aRecord), true)));
            SetRecordsCheckValue(lRecordSets);
        }

        public void UncheckRecords(IEnumerable<Record> aRecords)
        {
            var lRecordSets = new List<RecordSet>();
            aRecords.ForEach(aRecord => lRecordSets.Add(new RecordSet(aRecord, GetUnsortedIndexOf(aRecord), false)));
            SetRecordsCheckValue(lRecordSets);
        }

        public void CheckRecord(Record aRecord, int aUnsortedRecordIndex)
        {
            SetRecordCheckValue(new RecordSet(aRecord, aUnsortedRecordIndex, true));
        }

        private void SetRecordCheckValue(RecordSet aRecordSet)
        {
            SetRecordsCheckValue(new List<RecordSet> {aRecordSet});
        }

        /// <summary>
        /// Skips null records and records already in the requested state. Changed records are
        /// written to the dictionary and, when checkboxes are shown, to the column; the collected
        /// changes are then raised together and the grid repainted once.
        /// </summary>
        private void SetRecordsCheckValue(IEnumerable<RecordSet> aRecordSets)
        {
            var lRecordValuesChanged = new List<RecordCheckChangedEventArgs>();
            foreach (var lRecordSet in aRecordSets)
            {
                if (lRecordSet.Record != null && IsRecordChecked(lRecordSet.UnsortedIndex) != lRecordSet.Value)
                {
                    // The value is written, then removed when false, so the dictionary keeps only
                    // checked entries. The dictionary is updated even while checkboxes are hidden.
                    mCheckboxValues[lRecordSet.UnsortedIndex] = lRecordSet.Value;
                    if (!lRecordSet.Value)
                    {
                        mCheckboxValues.Remove(lRecordSet.UnsortedIndex);
                    }
                    if (ShowCheckBoxesForEachRecord)
                    {
                        lRecordSet.Record.SetValue(cCheckBoxColumn, lRecordSet.Value);
                        lRecordValuesChanged.Add(new RecordCheckChangedEventArgs(lRecordSet.Value, cCheckBoxColumn, gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].FieldDescriptor, lRecordSet.Record, lRecordSet.UnsortedIndex));
                    }
                }
            }
            if (lRecordValuesChanged.Count > 0)
            {
                // Runs only when something actually changed, so a batch of no-ops raises no event
                // and causes no repaint.
                OnRecordValuesChanged(lRecordValuesChanged);
                gridGroupingControl.Refresh();
            }
        }

        /// <summary>
        /// Uses the same placeholder rule as BuildSearchRequest: the placeholder text in any colour
        /// other than black means no search.
        /// </summary>
        public bool IsSearchActive()
        {
            return toolStripTextBoxSearch.Text != null && (toolStripTextBoxSearch.Text != Properties.Resources.Search || toolStripTextBoxSearch.ForeColor == Color.Black);
        }

        private static Boolean IsChecked(Record aRecord)
        {
            // The column value comes from TableDescriptor_QueryValue while checkboxes are shown.
            return (Boolean) aRecord.GetValue(cCheckBoxColumn);
        }

        private static Guid GetId(SelectedRecord aRecord)
        {
            return GetId(aRecord.Record);
        }

        private static Guid GetId(Record aRecord)
        {
            // The record's "ID" value is turned into text and parsed as a Guid.
            return new Guid((aRecord.GetValue("ID")).ToString());
        }

        private Boolean IsRecordChecked(int aUnsortedRecordIndex)
        {
            Boolean lChecked;
            // A missing key counts as unchecked.
            return mCheckboxValues.TryGetValue(aUnsortedRecordIndex, out lChecked) && lChecked;
        }

        /// <summary>
        /// An immutable triple of a record, its unsorted index and the check value to apply, used
        /// to batch changes.
        /// </summary>
        private class RecordSet
        {
            public RecordSet(Record aRecord, int aUnsortedIndex, Boolean aValue)
            {
                Record = aRecord;
                UnsortedIndex = aUnsortedIndex;
                Value = aValue;
            }

            public Record Record { get; private set; }
            public int UnsortedIndex { get; private set; }
            public Boolean Value { get; private set; }
        }

        /// <summary>
        /// Adds an unbound Boolean field and a matching first column shown as a centred checkbox,
        /// or removes both when checkboxes are turned off. The Contains check stops a re-entrant
        /// call, through Columns_Changed, from adding a second column.
        /// </summary>
        private void initializeCheckboxColumn()
        {
            if (isEditing)
            {
                return;
            }

            if (mShowCheckBoxesForEachRecord)
            {
                if (!gridGroupingControl.TableDescriptor.Columns.Contains(cCheckBoxColumn))
                {
                    var checkBoxField = new FieldDescriptor(cCheckBoxColumn, typeof (Boolean));
                    gridGroupingControl.TableDescriptor.UnboundFields.Add(checkBoxField);
                    // Inserting at index 0 puts the checkbox column first.
                    gridGroupingControl.TableDescriptor.Columns.Insert(0, new GridColumnDescriptor(checkBoxField));
                    gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].Appearance.AnyRecordFieldCell.CellType = "CheckBox";
                    gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;
                    gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].HeaderText = " ";
                    gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].Appearance.AnyRecordFieldCell.Enabled = true;
                    // Adding the column here raises the collection's Added event, which rebuilds
                    // the group-by drop-down without it.
                    if (!m_columnsNotToAllowGroupBy.Contains(gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn]))
                    {
                        m_columnsNotToAllowGroupBy.Add(gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn]);
                    }
                    gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].ReadOnly = m_checkBoxColumnReadOnly;
                }
            }
            else
            {
                if (gridGroupingControl.TableDescriptor.UnboundFields.Contains(cCheckBoxColumn))
                {
                    gridGroupingControl.TableDescriptor.UnboundFields.Remove(cCheckBoxColumn);
                }
                if (gridGroupingControl.TableDescriptor.Columns.Contains(cCheckBoxColumn))
                {
                    m_columnsNotToAllowGroupBy.Remove(gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn]);
                    gridGroupingControl.TableDescriptor.Columns.Remove(cCheckBoxColumn);
                }
            }
        }

        /// <summary>
        /// Rebuilds the group-by menu from the current columns, sorted by header text. It leaves
        /// out columns in m_columnsNotToAllowGroupBy and puts the Nothing item first when any
        /// column is listed.
        /// </summary>
        private void initializeGroupByDropDown()
        {
            if (isEditing)
            {
                return;
            }

            toolStripDropDownButtonGroupBy.DropDownItems.Clear();
            // Detaching before the loop and reattaching at the end keeps exactly one
            // Columns_Changed subscription, however many times this runs.
            gridGroupingControl.TableDescriptor.Columns.Changed -= Columns_Changed;
            foreach (GridColumnDescriptor cd in gridGroupingControl.TableDescriptor.Columns.Cast<GridColumnDescriptor>().OrderBy<GridColumnDescriptor, string>(gcd => gcd.HeaderText))
            {
                if (!m_columnsNotToAllowGroupBy.Contains(cd))
                {
                    // Tag holds the MappingName, which both the click handler and
                    // Engine_DataSourceChanged use to find the grouped column.
                    var menuItem = new ToolStripMenuItem(cd.Name)
                                   {
                                       Text = cd.HeaderText,
                                       Tag = cd.MappingName
                                   };
                    menuItem.Click += groupByMenuItem_Click;
                    menuItem.Checked = false;
                    toolStripDropDownButtonGroupBy.DropDownItems.Add(menuItem);
                }
            }
            // With no groupable columns, the menu stays empty and has no Nothing item either.
            if (toolStripDropDownButtonGroupBy.DropDownItems.Count > 0)
            {
                toolStripDropDownButtonGroupBy.DropDownItems.Insert(0, m_groupByNothingMenuItem);
            }
            gridGroupingControl.TableDescriptor.Columns.Changed += Columns_Changed;            
        }

        /// <summary>
        /// Resets every column to its default width, then fits the whole table with NoShrinkSize.
        /// Columns can grow past the reset width to fit content but are not shrunk below it.
        /// </summary>
        public virtual void AutosizeColumnWidths()
        {
            foreach (GridColumnDescriptor cd in gridGroupingControl.TableControl.Table.TableDescriptor.Columns)
            {
                cd.ResetWidth();
            }
            this.gridGroupingControl.TableModel.ColWidths.ResizeToFit(GridRangeInfo.Table(), GridResizeToFitOptions.NoShrinkSize);
        }

        /// <summary>
        /// Only columns whose width is exactly 0 are reset to their default width.
        /// </summary>
        public virtual void GrowAnyHiddenColumns()
        {
            foreach (GridColumnDescriptor cd in gridGroupingControl.TableControl.Table.TableDescriptor.Columns)
            {
                if (cd.Width == 0)
                {
                    cd.ResetWidth();
                }
            }
        }

        /// <summary>
        /// The descriptor reset is chosen from the range's right column, while ResizeToFit covers
        /// the whole range.
        /// </summary>
        public virtual void AutosizeColumnWidths(GridRangeInfo columns)
        {
            var columnindex = gridGroupingControl.TableControl.Table.TableDescriptor.ColIndexToField(columns.Right);
            gridGroupingControl.TableControl.Table.TableDescriptor.Columns[columnindex].ResetWidth();
            this.gridGroupingControl.TableModel.ColWidths.ResizeToFit(columns, GridResizeToFitOptions.NoShrinkSize);
        }

        public virtual void AutosizeHeaderRowHeight(int headerRowIndex)
        {
            this.gridGroupingControl.TableModel.RowHeights.ResizeToFit(GridRangeInfo.Row(headerRowIndex), GridResizeToFitOptions.NoShrinkSize);
        }

        /// <summary>
        /// Pair with EndEdit. Until then, column changes do not rebuild the checkbox column or the
        /// group-by menu.
        /// </summary>
        public void BeginEdit()
        {
            isEditing = true;
        }

        /// <summary>
        /// With refresh false, changes made during the edit stay unreflected until the next column
        /// change rebuilds them.
        /// </summary>
        public void EndEdit(Boolean refresh)
        {
            isEditing = false;
            if (refresh)
            {
                initializeCheckboxColumn();
                initializeGroupByDropDown();
            }
        }

        #region setColumnDescriptor
        /// <summary>
        /// Set the Column and add a the supplied Cell view if it exists.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="columnName"></param>
        /// <param name="cellViewer"></param>
        /// <param name="displayName"></param>
        /// <param name="width"></param>
        public void setColumnDescriptor(String fieldName, String columnName, String displayName, String cellViewer, int width)
        {
            // Does nothing if a column with this name exists. Otherwise the new column goes at the
            // end, read-only, with ellipsis trimming, and takes the given cell type only when one
            // is supplied.
            if (!Grid.TableDescriptor.Columns.Contains(columnName))
            {
                var gcd = new GridColumnDescriptor
                               {
                                   MappingName = fieldName,
                                   Name = columnName,
                                   HeaderText = displayName,
                                   Width = width

                               };
                gcd.Appearance.AnyRecordFieldCell.Trimming = StringTrimming.EllipsisCharacter;
                gcd.ReadOnly = true;
                var columnIndex = Grid.TableDescriptor.Columns.Count;
                Grid.TableDescriptor.Columns.Insert(columnIndex, gcd);
                if (!string.IsNullOrEmpty(cellViewer))
                {
                    gcd.Appearance.AnyRecordFieldCell.CellType = cellViewer;
                }
            }
        }
        #endregion //setColumnDescriptor

        /// <summary>
        /// The search event fires only when BuildSearchRequest produces a request.
        /// </summary>
        public void ExecuteSearch()
        {
            var performSearchEventArgs = BuildSearchRequest();
            if (performSearchEventArgs != null)
            {
                OnPerformSearch(this, performSearchEventArgs);
            }
        }

        public void UncheckAll()
        {
            // Covers every unsorted record, including those hidden by a filter.
            UncheckRecords(gridGroupingControl.Table.UnsortedRecords.Cast<Record>());
        }

        public void CheckAll()
        {
            CheckRecords(gridGroupingControl.Table.UnsortedRecords.Cast<Record>());
        }

        public bool IsInSelectAllCheckboxToggle
        {
            get;
            set;
        }

        /// <summary>
        /// Stored so a checkbox column created later gets the same setting.
        /// </summary>
        public void SetCheckboxReadonly(Boolean isReadOnly)
        {
            m_checkBoxColumnReadOnly = isReadOnly;
            if (gridGroupingControl.TableDescriptor.Columns.Contains(cCheckBoxColumn))
            {
                gridGroupingControl.TableDescriptor.Columns[cCheckBoxColumn].ReadOnly = m_checkBoxColumnReadOnly;
            }
        }

        /// <summary>
        /// True only when there are filtered records and all of them are selected or, with
        /// checkboxes shown, the checked count matches. With 4 filtered records, 3 selected and 4
        /// checked, it is true; with 0 filtered records it is always false.
        /// </summary>
        public virtual void UpdateSelectAllToggleState()
        {
            var dataSetRecordCount = gridGroupingControl.Table.FilteredRecords.Count;
            mSelectAllToggleState = dataSetRecordCount > 0 && (gridGroupingControl.Table.SelectedRecords.Count == dataSetRecordCount || (ShowCheckBoxesForEachRecord && mCheckboxValues.Count == dataSetRecordCount));
            // The tooltip says deselect when everything is already selected, and select otherwise.
            gridGroupingControl.Appearance.TopLeftHeaderCell.CellTipText = mSelectAllToggleState ? Properties.Resources.TopLeftHeaderDeselectAllCellToolTip : Properties.Resources.TopLeftHeaderSelectAllCellToolTip;
            gridGroupingControl.TableControl.Invalidate();
        }

        public void SetEditButtonText(string text)
        {
            toolStripButtonEdit.Text = text;
        }

        /// <summary>
        /// Registers the cell model under the type name if new, sets the column's browse button
        /// info, and opens the info's dialog on button clicks. Each call adds another click
        /// subscription to the given model.
        /// </summary>
        public virtual void AddLookupBrowseButtonCell(String columnMappingName, String cellTypeName, Office2007ButtonEditCellModel cellModel, BrowseEntityCollectionDialogInfo info)
        {
            InitializeLookupOffice2007BrowseButtonCell(gridGroupingControl, columnMappingName, cellTypeName, cellModel, info);
            cellModel.GridButtonClick += OnBrowseButtonCellButtonClicked;
        }

        public void AddFilterByOption(String name, List<WhereInfo> whereInfoClauses)
        {
            AddFilterByOption(name, whereInfoClauses, false);
        }

        /// <summary>
        /// The name serves as both the item's Name, used by Find and PeformClickOnFilterOption, and
        /// its visible text, used as the key in m_filterList.
        /// </summary>
        public void AddFilterByOption(String name, List<WhereInfo> whereInfoClauses, bool checkState)
        {
            var tsmi = new ToolStripMenuItem(name)
            {
                Name = name,
                Tag = whereInfoClauses,
                Checked = checkState
            };
            tsmi.Click += OnFilterOptionClick;
            toolStripDropDownFilter.DropDownItems.Add(tsmi);
        }

        public void RemoveFilterByOption(String name)
        {
            // Find searches nested items too; only the first match is removed.
            var t = toolStripDropDownFilter.DropDownItems.Find(name, true).FirstOrDefault();
            if (t == null) return;
            t.Click -= OnFilterOptionClick;
            toolStripDropDownFilter.DropDownItems.Remove(t);
        }

        public void SetFilterVisibilityByOption(String name, bool isVisible)
        {
            var t = toolStripDropDownFilter.DropDownItems.Find(name, true).FirstOrDefault();
            if (t == null) return;
            t.Visible = isVisible;
        }

        [Browsable(false)]
        public Boolean HasFilterOptionsApplied
        {
            get
            {
                return m_filterList.Any();
            }
        }

        /// <summary>
        /// return a list containing all valid Where filter criteria selected by the user.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public IEnumerable<WhereInfo> GetFilterOptionsApplied()
        {
            var ret = new List<WhereInfo>();
            if (m_filterList.Keys.Any())
            {
                ret.Add(WhereInfo.BeginGroup());//(
                foreach (var filterList in m_filterList.Keys)
                {
                    ret.AddRange(m_filterList[filterList]);
                }
                ret.Add(WhereInfo.EndGroup());//)
            }
            return ret;
        }

        /// <summary>
        /// Matches on the item Name and clicks only the first match, so the normal
        /// OnFilterOptionClick path runs.
        /// </summary>
        public void PeformClickOnFilterOption(String text)
        {
            foreach (ToolStripMenuItem t in toolStripDropDownFilter.DropDownItems)
            {
                if (t.Name == text)
                {
                    t.PerformClick();
                    break;
                }
            }
        }

        /// <summary>
        /// Toggles the clicked item, keeps m_filterList in step, and raises FilterBySelection with
        /// the combined clauses. The first drop-down item is treated as the None entry, which
        /// GroupingFilteredList_Load adds first.
        /// </summary>
        private void OnFilterOptionClick(object sender, System.EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                item.Checked = !item.Checked;
                var f = new FilterEventArgs();
                // Clicking None unchecks every other option and empties the list. The check below
                // then re-checks None, so None always ends up checked after its own click.
                if (item.Text == Properties.Resources.None)
                {
                    for (var i = 0; i < toolStripDropDownFilter.DropDownItems.Count; i++)
                    {
                        if ((string)toolStripDropDownFilter.DropDownItems[i].Text != Properties.Resources.None)
                        {
                            ((ToolStripMenuItem)toolStripDropDownFilter.DropDownItems[i]).Checked = false;
                            m_filterList.Clear();
                        }
                    }
                }
                else
                {
                    if (item.Checked)
                    {
                        // Uses the item text as the key, the same key Remove uses when the item is
                        // unchecked again.
                        m_filterList.Add(item.Text, item.Tag as IEnumerable<WhereInfo>);
                    }
                    else
                    {
                        m_filterList.Remove(item.Text);
                    }
                    ((ToolStripMenuItem)toolStripDropDownFilter.DropDownItems[0]).Checked = false;
                }
                // Once no option is left checked, None is checked again, so the drop-down never
                // shows an empty state.
                if (!m_filterList.Any())
                {
                    ((ToolStripMenuItem)toolStripDropDownFilter.DropDownItems[0]).Checked = true;    
                }
                f.WhereInfos = GetFilterOptionsApplied();
                EventsHelper.Fire(FilterBySelection, sender, f);
            }
        }

        /// <summary>
        /// Shows the browse dialog modally only when the click supplies one.
        /// </summary>
        protected virtual void OnBrowseButtonCellButtonClicked(Object sender, Office2007ButtonEditCellClickedEventArgs e)
        {
            if (e.BrowseDialog != null)
            {
                e.BrowseDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Disables and hides the edit buttons, then sets ReadOnly so later Show and Enable setters
        /// cannot turn them back on. Every current column is also made read-only.
        /// </summary>
        public void executeReadOnlyHiding()
        {
            EnableAddButton = false;
            EnableDeleteButton = false;
            EnableEditButton = false;
            EnableExportButton = false;
            EnableGroupButton = false;
            EnableGroupConfigurationButton = false;
            EnableImportButton = false;
            EnablePlayButton = false;
            EnableQuickSetup = false;
            EnableRecordingButton = false;
            EnableUngroupButton = false;
            ShowAddButton = false;
            ShowDeleteButton = false;
            readOnlyEnabled = true;
            foreach (GridColumnDescriptor column in Grid.TableDescriptor.Columns)
            {
                if (column != null)
                {
                    column.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Backing field for ReadOnly. The setter only stores the value; buttons change only when
        /// their own setters run afterwards.
        /// </summary>
        private bool readOnlyEnabled = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public bool ReadOnly
        {
            get { return readOnlyEnabled; }
            set { readOnlyEnabled= value; }
        }

        /// <summary>
        /// Pushes the enabled state to the grid and both tool strips, then swaps between blue
        /// styling with normal text when enabled and silver, grey text and Professional rendering
        /// when disabled.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            gridGroupingControl.Enabled = Enabled;
            toolStripContainer.Enabled = Enabled;
            toolStripMain.Enabled = Enabled;
            toolStripSearch.Enabled = Enabled;

            if (Enabled)
            {
                gridGroupingControl.TableOptions.GridVisualStyles = GridVisualStyles.Office2007Blue;
                gridGroupingControl.TableDescriptor.Appearance.AnyCell.Enabled = true;
                gridGroupingControl.TableDescriptor.Appearance.AnyCell.ResetTextColor();
                toolStripContainer.TopToolStripPanel.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                toolStripMain.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                toolStripSearch.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            }
            else
            {
                gridGroupingControl.TableOptions.GridVisualStyles = GridVisualStyles.Office2007Silver;
                gridGroupingControl.TableDescriptor.Appearance.AnyCell.Enabled = false;
                gridGroupingControl.TableDescriptor.Appearance.AnyCell.TextColor = SystemColors.GrayText;
                toolStripContainer.TopToolStripPanel.RenderMode = ToolStripRenderMode.Professional;
                toolStripMain.RenderMode = ToolStripRenderMode.Professional;
                toolStripSearch.RenderMode = ToolStripRenderMode.Professional;
            }
        }

        /// <summary>
        /// Escape in the search box resets the search. Delete clicks the delete button unless a
        /// cell is being edited or has a drop-down open. Ctrl+A selects every record, and Ctrl+N
        /// clicks the add button. The key is always passed on to the base handler as well.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
        {
            if (aKeyData == Keys.Escape)
            {
                if (toolStripTextBoxSearch.Focused)
                {
                    toolStripButtonResetSearch.PerformClick();                    
                }
            }
            else if (aKeyData == (Keys.Delete))
            {
                // Do not perform the delete cell of the custom control itself
                // when the cell editor currently has focus
                // In that case, the control will be handled by the gridcontrol object instead
                if (gridGroupingControl.TableControl.CurrentCell != null 
                    && !gridGroupingControl.TableControl.CurrentCell.IsEditing 
                    && !gridGroupingControl.TableControl.CurrentCell.IsDroppedDown)
                {
                    toolStripButtonDelete.PerformClick();
                }
            }
            else if (aKeyData == (Keys.A | Keys.Control))
            {
                // The selection is cleared first so the final selection is exactly the table's
                // records.
                gridGroupingControl.Table.SelectedRecords.Clear();
                foreach (Record lRecord in gridGroupingControl.Table.Records)
                {
                    gridGroupingControl.Table.SelectedRecords.Add(lRecord);
                }
            }
            else if (aKeyData == (Keys.N | Keys.Control))
            {
                toolStripButtonAdd.PerformClick();
            }
            return base.ProcessCmdKey(ref aMessage, aKeyData);
        }

        /// <summary>
        /// Calls the handler directly, so it runs even while the add button is disabled or hidden.
        /// </summary>
        public void PerformAddRowClick()
        {
            toolStripButtonAdd_Click(this, EventArgs.Empty);
        }
            
        #region Private Events
        
        #region M_ColumnsNotToAllowGroupBy Events
        private void m_columnsNotToAllowGroupBy_Cleared(object sender, System.EventArgs e)
        {
            initializeGroupByDropDown();
        }

        private void m_columnsNotToAllowGroupBy_Removed(object sender, NotifiableItemEventArgs<GridColumnDescriptor> e)
        {
            initializeGroupByDropDown();
        }

        private void m_columnsNotToAllowGroupBy_Added(object sender, NotifiableItemEventArgs<GridColumnDescriptor> e)
        {
            initializeGroupByDropDown();
        }

        private void m_columnsNotToAllowGroupBy_Changed(object sender, NotifiableItemEventArgs<GridColumnDescriptor> e)
        {
            initializeGroupByDropDown();
        }
        #endregion

        /// <summary>
        /// Toggles the item and adds or removes its mapped column from grouping, ascending. The
        /// grouping change triggers GroupedColumns_Changed, which keeps the Nothing item in step.
        /// </summary>
        private void groupByMenuItem_Click(object sender, EventArgs e)
        {
            var selectedMenuItem = (ToolStripMenuItem)sender;
            selectedMenuItem.Checked = !selectedMenuItem.Checked;
            if (selectedMenuItem.Checked)
            {
                if (!gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Contains(selectedMenuItem.Tag.ToString()))
                {
                    gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Add(selectedMenuItem.Tag.ToString(), ListSortDirection.Ascending);
                }
            }
            else
            {
                if (gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Contains(selectedMenuItem.Tag.ToString()))
                {
                    gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Remove(selectedMenuItem.Tag.ToString());
                }
            }
            UpdateCaptionText();
        }

        /// <summary>
        /// Checks Nothing, unchecks every other item and clears all grouped columns, then refreshes
        /// the caption.
        /// </summary>
        private void m_groupByNothingMenuItem_Click(object sender, EventArgs e)
        {
            m_groupByNothingMenuItem.Checked = true;
            foreach (ToolStripMenuItem item in toolStripDropDownButtonGroupBy.DropDownItems)
            {
                if (item != m_groupByNothingMenuItem)
                {
                    item.Checked = false;
                }
            }
            gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Clear();
            UpdateCaptionText();
        }

        /// <summary>
        /// Any column change can add or drop the checkbox column and changes the list of groupable
        /// columns, so both are rebuilt.
        /// </summary>
        private void Columns_Changed(object sender, ListPropertyChangedEventArgs e)
        {
            initializeCheckboxColumn();
            initializeGroupByDropDown();
        }

        /// <summary>
        /// When the last grouping is removed, clicking Nothing resets every menu check; any
        /// remaining grouping just unchecks Nothing.
        /// </summary>
        private void GroupedColumns_Changed(object sender, ListPropertyChangedEventArgs e)
        {
            if (gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Count == 0)
            {
                m_groupByNothingMenuItem.PerformClick();
            }
            else
            {
                m_groupByNothingMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Each keystroke stops and restarts the two-second timer, so the search runs two seconds
        /// after the last change. Typing three letters within a second gives one search. Nothing
        /// starts while a reset is in progress or the placeholder is showing.
        /// </summary>
        private void toolStripTextBoxSearch_TextChanged(object sender, EventArgs e)
        {
            tmr_Search.Stop();
            if (pauseSearch || toolStripTextBoxSearch.Text == Properties.Resources.Search && toolStripTextBoxSearch.ForeColor != Color.Black)
            {
                return;
            }
            tmr_Search.Start();
        }

        /// <summary>
        /// Set by the reset button so clearing the text does not start another search.
        /// </summary>
        private bool pauseSearch = false;
        private void toolStripButtonResetSearch_Click(object sender, EventArgs e)
        {
            tmr_Search.Stop();
            pauseSearch = true;
            try
            {
                // The box is left empty. The placeholder comes back only when the box loses focus
                // (see toolStripTextBoxSearch_Leave).
                this.toolStripTextBoxSearch.Text = string.Empty;
                if (m_clientSideFilteringEnabled)
                {
                    // In client-side mode, the grid's filter is removed so all records show again.
                    gridGroupingControl.Engine.TableDescriptor.RecordFilters.Clear();
                }
                OnSearchReset(this, new System.EventArgs());
                UpdateCaptionText();
            }
            finally
            {
                pauseSearch = false;
            }
        }

        /// <summary>
        /// Repaints the whole table after a resize.
        /// </summary>
        private static void TableControl_SizeChanged(Object sender, EventArgs e)
        {
            ((GridTableControl)sender).Invalidate();
        }

        /// <summary>
        /// Starts a drag of the selected items when a non-right mouse button goes down on a record
        /// cell or record row header that is not a checkbox. The data object holds the selected
        /// data list and the grid, each keyed by its own type, so drop targets can fetch them by
        /// those types.
        /// </summary>
        private void TableControl_ScrollControlHandledMouseDown(Object sender, MouseEventArgs e)
        {
            var lGridControl = ((GridTableControl) sender).GroupingControl;
            if (!m_allowDragAndDropFromAnyCell)
            {
                return;
            }
            // Weird bug fix when user dragging and then resizing the column, 
            //will activate the drag mode instead            
            if (gridGroupingControl.TableControl.ActiveController != null && gridGroupingControl.TableControl.ActiveController.GetType() == typeof(GridResizeCellsMouseController))
            {
                return;
            }

            if (lGridControl != null && e.Button != MouseButtons.Right)
            {
                // Any nonzero selected count converts to true.
                EnableDeleteButton = Convert.ToBoolean(gridGroupingControl.Table.SelectedRecords.Count);
                var lGridTableControl = lGridControl.TableControl;
                var lPoint = new Point(e.X, e.Y);

                int lRow;
                int lCol;
                if (lGridTableControl.PointToRowCol(lPoint, out lRow, out lCol))
                {
                    var lTableCellStyleInfo = lGridTableControl.Model[lRow, lCol];
                    if ((lTableCellStyleInfo.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell
                      || lTableCellStyleInfo.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell)
                      || m_allowDragAndDropFromAnyCell &&
                          (lTableCellStyleInfo.TableCellIdentity.TableCellType == GridTableCellType.RecordRowHeaderCell ||
                           lTableCellStyleInfo.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordRowHeaderCell))
                    {
                        if (lTableCellStyleInfo.CellType != "CheckBox")
                        {
                            var lDataObject = new DataObject();
                            // Add this part in the Drop action in any of the controls so that they can access the code
                            var lSelectedItems = new List<Object>();
                            // The list stays empty when the grid has no data source, but the drag
                            // still starts.
                            if(gridGroupingControl.DataSource != null)
                                lSelectedItems.AddRange((from SelectedRecord aRecord in lGridControl.Table.SelectedRecords select aRecord.Record.GetData()));
                            lDataObject.SetData(lSelectedItems.GetType(), lSelectedItems);
                            lDataObject.SetData(lGridControl.GetType(), lGridControl);

                            // Returns only when the drag operation ends.
                            lGridTableControl.DoDragDrop(lDataObject, DragDropEffects.All);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While SuspendTableDescriptorRecordValueChanged is true, the current record's edit is
        /// cancelled instead, which undoes the value change. Otherwise a checkbox change is routed
        /// into OnRecordValuesChanged.
        /// </summary>
        private void TableDescriptor_RecordValueChanged(Object aSender, RecordValueChangedEventArgs aArgs)
        {
            if (!SuspendTableDescriptorRecordValueChanged)
            {
                if (aArgs.Column == cCheckBoxColumn)
                {
                    var lRecord = aArgs.Record;
                    OnRecordValuesChanged(new List<RecordCheckChangedEventArgs> { new RecordCheckChangedEventArgs(IsChecked(lRecord), aArgs.Column, aArgs.FieldDescriptor, lRecord, GetUnsortedIndexOf(lRecord)) });
                }
            }
            else
            {
                Grid.Table.CurrentRecord.CancelEdit();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean SuspendTableDescriptorRecordValueChanged { get; set; }

        private int GetUnsortedIndexOf(Record aRecord)
        {
            // IndexOf gives -1 for a record not in the unsorted list; callers check for an index
            // of at least 0.
            return gridGroupingControl.Table.UnsortedRecords.IndexOf(aRecord);
        }

        /// <summary>
        /// For each checkbox change on a known record, it reads the column value again, updates the
        /// dictionary, commits the edit and leaves the record. It then raises one
        /// RecordsCheckChanged for the batch.
        /// </summary>
        private void OnRecordValuesChanged(IEnumerable<RecordCheckChangedEventArgs> aChanges)
        {
            if (mShowCheckBoxesForEachRecord)
            {
                var lRecordChanges = new List<RecordCheckChangedEventArgs>();
                foreach (var lRecordChange in aChanges)
                {
                    var lUnsortedRecordIndex = GetUnsortedIndexOf(lRecordChange.Record);
                    if (lRecordChange.FieldDescriptor.Name == cCheckBoxColumn && lUnsortedRecordIndex >= 0)
                    {
                        var lIsChecked = IsChecked(lRecordChange.Record);

                        if (lIsChecked)
                        {
                            if (IsSingleSelect)
                            {
                                // UncheckAll runs before this record's entry is written, so in
                                // single-select mode the line after leaves this record as the only
                                // checked one. UncheckAll raises its own batch event.
                                UncheckAll();
                            }
                            mCheckboxValues[lUnsortedRecordIndex] = true;
                        }
                        else
                        {
                            mCheckboxValues.Remove(lUnsortedRecordIndex);
                        }

                        // Ending the edit and leaving the record commits the checkbox change at
                        // once instead of leaving the row in edit mode.
                        lRecordChange.Record.EndEdit();
                        gridGroupingControl.Table.CurrentRecordManager.LeaveRecord(true);
                        lRecordChanges.Add(new RecordCheckChangedEventArgs(lIsChecked, lRecordChange.Column, lRecordChange.FieldDescriptor, lRecordChange.Record, lUnsortedRecordIndex));
                    }
                }
                if (lRecordChanges.Count > 0)
                {
                    OnRecordCheckChanged(this, new RecordsCheckChangedEventArgs(lRecordChanges));
                }
            }
        }

        /// <summary>
        /// Answers the unbound checkbox column from the dictionary. The first time a pre-checked
        /// record's value is asked for, it is marked checked and dropped from the pre-check list.
        /// </summary>
        private void TableDescriptor_QueryValue(Object sender, FieldValueEventArgs aArgs)
        {
            if (mShowCheckBoxesForEachRecord)
            {
                var lUnsortedRecordIndex = GetUnsortedIndexOf(aArgs.Record);
                if (aArgs.Field.Name == cCheckBoxColumn && lUnsortedRecordIndex >= 0)
                {
                    if (m_preCheckedRecords != null && m_preCheckedRecords.Count > 0
                        && m_preCheckedRecords.Contains(aArgs.Record.GetData()))
                    {
                        mCheckboxValues[lUnsortedRecordIndex] = true;
                        m_preCheckedRecords.Remove(aArgs.Record.GetData());
                    }

                    aArgs.Value = IsRecordChecked(lUnsortedRecordIndex);
                }
            }
        }

        /// <summary>
        /// Cancels a resize to the minimum width or below; widths of -1 and -2 are left alone. With
        /// a minimum of 20, dragging to 15 is cancelled; with the default 0, only 0 or less is
        /// cancelled.
        /// </summary>
        private void gridGroupingControl_TableControlResizingColumns(Object sender, GridTableControlResizingColumnsEventArgs e)
        {
            if (e.Inner.Width != -1
                && e.Inner.Width != -2
                && e.Inner.Width <= m_minimumColumnWidth)
            {
                e.Inner.Cancel = true;
            }
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Puts the search strip at the origin and the main strip straight after it. A search strip
        /// 200 pixels wide puts the main strip at (200, 0).
        /// </summary>
        private void AutoToolStripLayout()
        {
            this.toolStripSearch.Location = new System.Drawing.Point(0, 0);
            if (toolStripMain.Visible && this.toolStripSearch.Visible)
            {
                this.toolStripMain.Location = new System.Drawing.Point(this.toolStripSearch.Location.X + this.toolStripSearch.Width, this.toolStripSearch.Location.Y);
            }
            else if (this.toolStripMain.Visible && !this.toolStripSearch.Visible)
            {
                this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            }

            //IMPORTANT. This if statement that clears the grouped columns has to be the last item to happen
            //Just in case something else, like setting ShowGroupByToolBar, causes grouping
            //IMPORTANT!!!
            if (!this.toolStripMain.Visible)
            {
                gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Clear();
            }
        }

        private void m_gridColumnDescriptorsToFilterOn_Changed(object sender, NotifiableItemEventArgs<GridColumnDescriptor> e)
        {
            // The search strip is enabled only while at least one filter column exists. The Added,
            // Removed and Cleared handlers apply the same rule.
            this.toolStripSearch.Enabled = m_gridColumnDescriptorsToFilterOn != null && m_gridColumnDescriptorsToFilterOn.Count > 0;
        }

        private void m_gridColumnDescriptorsToFilterOn_Cleared(object sender, EventArgs e)
        {
            this.toolStripSearch.Enabled = m_gridColumnDescriptorsToFilterOn != null && m_gridColumnDescriptorsToFilterOn.Count > 0;
            // AllowFilter is switched back off only if BuildSearchRequest turned it on. Clearing
            // turns it off for every grid column, not only the former filter columns.
            if (m_filteringInitialized)
            {
                foreach (GridColumnDescriptor column in gridGroupingControl.TableDescriptor.Columns)
                {
                    column.AllowFilter = false;
                }
            }
        }

        private void m_gridColumnDescriptorsToFilterOn_Removed(object sender, NotifiableItemEventArgs<GridColumnDescriptor> e)
        {
            this.toolStripSearch.Enabled = m_gridColumnDescriptorsToFilterOn != null && m_gridColumnDescriptorsToFilterOn.Count > 0;
            if (m_filteringInitialized)
            {
                e.Item.AllowFilter = false;
            }
        }

        private void m_gridColumnDescriptorsToFilterOn_Added(object sender, NotifiableItemEventArgs<GridColumnDescriptor> e)
        {
            this.toolStripSearch.Enabled = m_gridColumnDescriptorsToFilterOn != null && m_gridColumnDescriptorsToFilterOn.Count > 0;
        }

        private void tmr_Search_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each pause in typing give exactly one search.
            tmr_Search.Stop();
            ExecuteSearch();
            UpdateCaptionText();
        }

        /// <summary>
        /// Runs ValidateDelete, raises BeforeDelete, then asks QueryConfirmDelete handlers to
        /// confirm. On confirmation it gathers the selected data, clears selection and checks,
        /// disables delete, then raises DeletingRow and DeletedComplete.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (gridGroupingControl.Table.SelectedRecords.Count == 0)
            {
                return;
            }

            //Not even going to show anything if validation rule is not met, that would be confusing to a user
            if (!ValidateDelete(gridGroupingControl.Table.SelectedRecords.OfType<object>().ToList()))
                return;

            // Any exception raised by the events below is swallowed, so a failing handler ends the
            // delete without reaching the user.
            try
            {
                //Setup user notifications for before the actual message box, the event is first to happen for the user,
                //fired from the inheritting form, so lets Mirrror that direction on the control.
                var bdea = new BeforeDeleteEventArgs();
                OnBeforeDeleteRow(sender, bdea);

                //The default message box.
                var mbArgs = new MessageBoxArgs(Properties.Resources.ConfirmDeleteItemsGeneric, Properties.Resources.ConfirmDeleteItemsTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                //Event for the inheriting form to handle custom messages and other results
                var queryConfirmDelArgs = new QueryConfirmDeleteEventArgs(mbArgs);
                // This method shows no dialog itself. The result on mbArgs is whatever
                // QueryConfirmDelete handlers left there.
                OnQueryConfirmDelete(sender, queryConfirmDelArgs); //inheriting form does stuff

                //These are the event args sent over for delete the actual row after making the customers choose
                var deleteRowEventArgs = new DeleteRowEventArgs();

                //AS long as they didnt choose some type or incorrect query
                if (
                    (queryConfirmDelArgs.Handled && queryConfirmDelArgs.ConfirmDelete) || (mbArgs.Result == DialogResult.OK) )
                {
                    // The data is gathered before ClearAllSelectedAndCheckedRecords runs, because
                    // that call empties the selection.
                    foreach (SelectedRecord itemToDelete in gridGroupingControl.Table.SelectedRecords)
                    {
                        deleteRowEventArgs.DeletedRows.Add(itemToDelete.Record.GetData());
                    }
                    ClearAllSelectedAndCheckedRecords();
                    EnableDeleteButton = false;

                    OnDeletingRow(sender, deleteRowEventArgs);
                    OnDeletedCompleted(sender, new EventArgs());
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Raises BeforeAddRow, optionally clears selection and checks, then raises AddRow and
        /// AfterAddRow, all with the same args instance.
        /// </summary>
        private void toolStripButtonAdd_Click(object sender, EventArgs e)
        {
            var addRowEventArgs = new AddRowEventArgs();
            OnBeforeAddingRow(sender, addRowEventArgs);
            if (addRowEventArgs.ClearAllSelectedAndCheckedRecords)
            {
                ClearAllSelectedAndCheckedRecords();
            }
            OnAddingRow(sender, addRowEventArgs);
            OnAfterAddingRow(sender, addRowEventArgs);
        }

        /// <summary>
        /// Only the first selected record is passed to the edit events; with nothing selected,
        /// nothing is raised.
        /// </summary>
        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            if (gridGroupingControl.Table.SelectedRecords.Count == 0)
            {
                return;
            }

            var ere = new EditRowEventArgs(gridGroupingControl.Table.SelectedRecords[0].Record);
            OnBeforeEditRow(sender, ere);
            if (!ere.Cancel)
            {
                OnEditRow(sender, ere);
            }
        }
        /// <summary>
        /// Does nothing without a selection. Otherwise the first selected record goes to
        /// GroupConfiguration.
        /// </summary>
        private void toolStripButtonAdvancedGroupConfiguration_Click(object sender, EventArgs e)
        {
            if (gridGroupingControl.Table.SelectedRecords.Count == 0)
            {
                return;
            }

            var gcea = new GroupConfigurationEventArgs(gridGroupingControl.Table.SelectedRecords[0].Record);
            if (!gcea.Cancel)
            {
                OnGroupConfigurationRow(sender, gcea);
            }
        }

        private void toolStripButtonImport_Click(object sender, EventArgs e)
        {
            OnImportClicked(sender, new System.EventArgs());
        }

        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            OnExportClicked(sender, new System.EventArgs());
        }

        private void toolStripButtonQuickSetUp_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked before Click runs, so the new state is what
            // gets applied and reported.
            ToggleToolStripBarQuickSetup(toolStripButtonQuickSetUp.Checked);
            OnQuickSetupClicked(sender, new QuickSetupEventArgs() { Checked = toolStripButtonQuickSetUp.Checked });
        }

        private void tsPlay_Click(object sender, EventArgs e)
        {
            OnPlayClicked(sender, new PlayEventArgs() { Checked = tsPlay.Checked });
        }

        private void tsRecStopButton_Click(object sender, EventArgs e)
        {
            // The args capture Checked before the text and image are swapped.
            var recordingEventArgs = new RecordingEventArgs() { Checked = tsRecStopButton.Checked };

            ToggleToolStripBarRecording(tsRecStopButton.Checked);
            if (tsRecStopButton.CheckState == CheckState.Checked)
            {
                tsRecStopButton.Text = "Stop";
                tsRecStopButton.Image = Properties.Resources.media_stop16x16;
            }
            else
            {
                tsRecStopButton.Text = "Record";
                tsRecStopButton.Image = Properties.Resources.media_rec16x16;
            }
            OnRecordingClicked(sender, recordingEventArgs);            
        }

        private void toolStripButtonGroup_Click(object sender, EventArgs e)
        {
            OnGroupClicked(sender, e);
        }

        private void toolStripButtonUngroup_Click(object sender, EventArgs e)
        {
            OnUngroupClicked(sender, e);
        }

        /// <summary>
        /// Sets Enabled directly, so ReadOnly is not consulted here.
        /// </summary>
        private void ToggleToolStripBarQuickSetup(Boolean bQuickSetup)
        {
            toolStripButtonAdd.Enabled = !bQuickSetup;
        }

        /// <summary>
        /// While recording, add, delete and play are disabled. Their setters still apply ReadOnly,
        /// and the delete one also applies AllwaysDisableDeleteButton.
        /// </summary>
        private void ToggleToolStripBarRecording(Boolean bRecording)
        {
            EnableAddButton = !bRecording;
            EnableDeleteButton = (!bRecording && !m_AllwaysDisableDeleteButton);
            EnablePlayButton = !bRecording;
        }

        #endregion

        #region groupingFilteredListSearchBar
        /// <summary>
        /// On first focus, the placeholder is swapped for empty black text and the reset button is
        /// shown. TextChanged is detached meanwhile so clearing does not start a search.
        /// </summary>
        private void toolStripTextBoxSearch_Enter(object sender, EventArgs e)
        {
            if (toolStripTextBoxSearch.Text == Properties.Resources.Search)
            {
                toolStripTextBoxSearch.TextChanged -= toolStripTextBoxSearch_TextChanged;
                toolStripTextBoxSearch.Text = string.Empty;
                toolStripTextBoxSearch.ForeColor = Color.Black;
                toolStripButtonResetSearch.Visible = true;
                toolStripTextBoxSearch.TextChanged += toolStripTextBoxSearch_TextChanged;                

            }
        }

        /// <summary>
        /// An empty box gets the placeholder back. The colour is set before the text, so the
        /// TextChanged raised by the text sees a non-black placeholder and does not start the
        /// timer.
        /// </summary>
        private void toolStripTextBoxSearch_Leave(object sender, EventArgs e)
        {
            if (toolStripTextBoxSearch.Text == string.Empty)
            {
                toolStripTextBoxSearch.ForeColor = SystemColors.InactiveCaptionText;
                toolStripTextBoxSearch.Text = Properties.Resources.Search;
                toolStripButtonResetSearch.Visible = false;
            }
        }

        #endregion

        #region gridGroupingControl
        /// <summary>
        /// Adds a tooltip with the full text to cells whose text does not fit. It feeds the
        /// select-all state into the top-left cell and, with inline validation on, gives invalid
        /// rows the error tag, colour and description.
        /// </summary>
        private void gridGroupingControl_QueryCellStyleInfo(Object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (e.TableCellIdentity != null)
            {
                if (e.TableCellIdentity.Column != null)
                {
                    var lGraphics = e.TableCellIdentity.GetGridModel().GetGraphicsProvider().Graphics;
                    var lFont = new Font(e.Style.Font.GdipFont.FontFamily, e.Style.Font.Size);
                    var lSize = lGraphics.MeasureString(e.Style.Text, lFont);
                    // A cell text measuring 130 pixels in a 120-pixel column gets its full text as
                    // tooltip; text measuring under 120 gets none here.
                    if (lSize.Width >= e.TableCellIdentity.Column.Width)
                    {
                        e.Style.CellTipText = e.Style.Text;
                    }

                }
                
                // The top-left header cell always shows the current select-all state.
                if (e.TableCellIdentity.TableCellType == GridTableCellType.ColumnHeaderRowHeaderCell)
                {
                    e.Style.CellValue = mSelectAllToggleState;
                }
                
                if (AllowValidationInLine)
                {
                    foreach (InvalidCell invalidCell in m_InvalidCells)
                    {
                        if (invalidCell.RowIndex == e.TableCellIdentity.RowIndex)
                        {
                            // The row's data must implement IValidation. The error style is
                            // applied only while it is still invalid, even if an entry for the row
                            // remains.
                            if (!((IValidation)e.TableCellIdentity.DisplayElement.GetData()).IsValid)
                            {
                                e.Style.Tag = "Error";
                                e.Style.BackColor = Color.MistyRose;
                                e.Style.CellTipText = invalidCell.Description;
                                e.Style.Error = invalidCell.Description;
                            }
                        }    
                    }
                }
            }
        }
        #endregion

        #region engine
        /// <summary>
        /// Clears grouping, then clicks each group-by item whose column was requested through
        /// SetPreGroupedBy, so pre-grouping is reapplied after every data source change.
        /// </summary>
        private void Engine_DataSourceChanged(object sender, EventArgs e)
        {
            gridGroupingControl.TableDescriptor.GroupedColumns.Clear();
            foreach (ToolStripItem item in toolStripDropDownButtonGroupBy.DropDownItems)
            {
                if (m_preGroupedByColumnDescriptorNames.Contains((String)item.Tag))
                {
                    item.PerformClick();
                }
            }
        }
        #endregion

        #region groupingFilteredList
        #region Event Hooks

        /// <summary>
        /// Subscribes the grid handlers this control depends on. unHookEvents removes them again.
        /// </summary>
        private void hookEvents()
        {
            gridGroupingControl.Engine.DataSourceChanged += Engine_DataSourceChanged;
            gridGroupingControl.TableControl.SizeChanged += TableControl_SizeChanged;
            m_groupByNothingMenuItem.Click += m_groupByNothingMenuItem_Click;
            gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Changed += GroupedColumns_Changed;
            gridGroupingControl.TableDescriptor.QueryValue += TableDescriptor_QueryValue;
            gridGroupingControl.TableDescriptor.RecordValueChanged += TableDescriptor_RecordValueChanged;
            gridGroupingControl.SaveCellText += gridGroupingControl_SaveCellText;
            gridGroupingControl.Table.SelectedRecordsChanged += Table_SelectedRecordsChanged;
            gridGroupingControl.TableControl.ScrollControlHandledMouseDown += TableControl_ScrollControlHandledMouseDown;
            gridGroupingControl.TableControl.QueryAllowSortColumn += TableControl_QueryAllowSortColumn;
            gridGroupingControl.TableOptions.Changed += TableOptions_Changed;
            gridGroupingControl.SelectedRecordsChanged += Grid_SelectedRecordsChanged;
        }

        private void Grid_SelectedRecordsChanged(Object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
        {
            UpdatePriorityButtonStates();
        }

        /// <summary>
        /// A selection mode change can turn the top-left select-all checkbox on or off, so that
        /// cell is set up again.
        /// </summary>
        private void TableOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
        {
            if (e.Sip.PropertyName.Equals("ListBoxSelectionMode"))
            {
                initializeTopLeftHeaderCellAsCheckbox();
            }
        }

        /// <summary>
        /// Recomputes the select-all state only while checkboxes are hidden. Delete is enabled for
        /// any selection, edit only for exactly one selected record, and the event is then passed
        /// on.
        /// </summary>
        private void Table_SelectedRecordsChanged(Object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
        {
            if (!ShowCheckBoxesForEachRecord)
            {
                UpdateSelectAllToggleState();
            }
            Boolean lHasSelectedRecords = Convert.ToBoolean(gridGroupingControl.Table.SelectedRecords.Count);
            EnableDeleteButton = lHasSelectedRecords;
            EnableEditButton = gridGroupingControl.Table.SelectedRecords.Count == 1;
            OnSelectedRecordsChanged(sender, e);
        }


        /// <summary>
        /// Unhooks grid and collection handlers, empties and releases the control's collections,
        /// and detaches list-control data sources from cell models. It then clears caches and
        /// releases the grid, which cannot be used afterwards.
        /// </summary>
        private void unHookEvents()
        {
            gridGroupingControl.Engine.DataSourceChanged -= Engine_DataSourceChanged;
            m_preGroupedByColumnDescriptorNames.Clear();
            gridGroupingControl.TableControl.SizeChanged -= TableControl_SizeChanged;
            m_groupByNothingMenuItem.Click -= m_groupByNothingMenuItem_Click;
            gridGroupingControl.Engine.TableDescriptor.GroupedColumns.Changed -= GroupedColumns_Changed;
            gridGroupingControl.TableDescriptor.QueryValue -= TableDescriptor_QueryValue;
            gridGroupingControl.TableDescriptor.RecordValueChanged -= TableDescriptor_RecordValueChanged;
            gridGroupingControl.SaveCellText -= gridGroupingControl_SaveCellText;
            gridGroupingControl.Table.SelectedRecordsChanged -= Table_SelectedRecordsChanged;
            gridGroupingControl.TableControl.ScrollControlHandledMouseDown -= TableControl_ScrollControlHandledMouseDown;
            gridGroupingControl.TableDescriptor.Columns.Changed -= Columns_Changed;
            gridGroupingControl.TableControl.QueryAllowSortColumn -= TableControl_QueryAllowSortColumn;
            toolStripTextBoxSearch.TextChanged -= toolStripTextBoxSearch_TextChanged;
            toolStripTextBoxSearch.Enter -= toolStripTextBoxSearch_Enter;
            toolStripTextBoxSearch.Leave -= toolStripTextBoxSearch_Leave;
            gridGroupingControl.TableOptions.Changing -= TableOptions_Changed;
            gridGroupingControl.SelectedRecordsChanged -= Grid_SelectedRecordsChanged;

            Grid.TableControl.PrepareViewStyleInfo -= TableControl_PrepareViewStyleInfo;
            if (m_gridColumnDescriptorsToFilterOn != null)
            {
                m_gridColumnDescriptorsToFilterOn.Changed -= m_gridColumnDescriptorsToFilterOn_Changed;
                m_gridColumnDescriptorsToFilterOn.Added -= m_gridColumnDescriptorsToFilterOn_Added;
                m_gridColumnDescriptorsToFilterOn.Removed -= m_gridColumnDescriptorsToFilterOn_Removed;
                m_gridColumnDescriptorsToFilterOn.Cleared -= m_gridColumnDescriptorsToFilterOn_Cleared;
                m_gridColumnDescriptorsToFilterOn.Clear();
                m_gridColumnDescriptorsToFilterOn = null;
            }
            if (m_columnsNotToAllowGroupBy != null)
            {
                m_columnsNotToAllowGroupBy.Changed -= m_columnsNotToAllowGroupBy_Changed;
                m_columnsNotToAllowGroupBy.Removed -= m_columnsNotToAllowGroupBy_Removed;
                m_columnsNotToAllowGroupBy.Cleared -= m_columnsNotToAllowGroupBy_Cleared;
                m_columnsNotToAllowGroupBy.Added -= m_columnsNotToAllowGroupBy_Added;
                m_columnsNotToAllowGroupBy.Clear();
                m_columnsNotToAllowGroupBy = null;
            }
            if (m_preCheckedRecords != null)
            {
                m_preCheckedRecords.Clear();
                m_preCheckedRecords = null;
            }

            // Each registered cell model whose grid model is a GridListControlModel has its list
            // control's data source cleared. The loop ends at the first entry that is not a
            // GridCellModelBase.
            var lEnumerator = gridGroupingControl.Table.TableModel.CellModels.GetEnumerator();
            while (lEnumerator.MoveNext())
            {
                var lGridCellModelBase = ((System.Collections.DictionaryEntry)lEnumerator.Current).Value as GridCellModelBase;
                if(lGridCellModelBase == null) return;

                var lGridListControlModel = (object)lGridCellModelBase.Grid.Model as GridListControlModel;
                if (lGridListControlModel != null)
                {
                    var dataSource = lGridListControlModel.ListControl;
                    if (dataSource != null)
                    {
                        dataSource.DataSource = null;
                    }

                    ((GridListControlModel)(object)lGridCellModelBase.Grid.Model).ListControl.DataSource = null;
                }
            }

            gridGroupingControl.Table.ClearCollectionCaches();
            if (gridGroupingControl.TableDescriptor.SortedColumns != null)
            {
                gridGroupingControl.TableDescriptor.SortedColumns.Dispose();
            }
  
            gridGroupingControl.DataSource = null;
            // After this the field is null, so no member that touches the grid can run again.
            gridGroupingControl = null;
        }

        #endregion


        /// <summary>
        /// Move the list item(s) up in the list
        /// The designer must assign the MoveSelectedUp event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Builds the move args from the selected records and raises MoveSelectedUp. A DataView
            // is copied with ToTable, a DataTable is used as is, and a DataSet's table is taken by
            // DataMember; rows are then picked by each record's source position.
            var gie = new jaltaRen.CustomControls.GridItemMovedEventArgs();
            System.Data.DataTable dataTable = null;
            if (gridGroupingControl.DataSource is System.Data.DataView)
                dataTable = (gridGroupingControl.DataSource as System.Data.DataView).ToTable();
            else if (gridGroupingControl.DataSource is System.Data.DataTable)
                dataTable = (gridGroupingControl.DataSource as System.Data.DataTable);
            else if (gridGroupingControl.DataSource is System.Data.DataSet)
            {
                var lDataView = (gridGroupingControl.DataSource as System.Data.DataSet).Tables[gridGroupingControl.DataMember];
                dataTable = lDataView;
            }
            if (dataTable != null)
            {
                foreach (SelectedRecord lSelectedRecord in gridGroupingControl.Table.SelectedRecords)
                {
                    // Rows are looked up only when the table has any; with other data sources, the
                    // bound objects are passed instead.
                    if (dataTable.Rows.Count > 0)
                    {
                        DataRow lDataRow = dataTable.Rows[lSelectedRecord.GetSourcePosition()];
                        gie.Items.Add(lDataRow, lSelectedRecord.GetSourcePosition());
                    }
                }
            }
            else
            {
                foreach (SelectedRecord lSelectedRecord in gridGroupingControl.Table.SelectedRecords)
                {
                    gie.Items.Add(lSelectedRecord.Record.GetData(), lSelectedRecord.GetSourcePosition());
                }
            }
            gie.SourceList = gridGroupingControl;
            OnMoveSelectedUp(gridGroupingControl, gie);
        }
        /// <summary>
        /// Move list item(s) down in the list
        /// The designer must assign the MoveSelectedDown event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            // Same as the up handler but raises MoveSelectedDown; the item list is built the same
            // way.
            var gie = new jaltaRen.CustomControls.GridItemMovedEventArgs();
            System.Data.DataTable dataTable = null;
            if (gridGroupingControl.DataSource is System.Data.DataView)
                dataTable = (gridGroupingControl.DataSource as System.Data.DataView).ToTable();
            else if (gridGroupingControl.DataSource is System.Data.DataTable)
                dataTable = (gridGroupingControl.DataSource as System.Data.DataTable);
            else if (gridGroupingControl.DataSource is System.Data.DataSet)
            {
                var lDataView = (gridGroupingControl.DataSource as System.Data.DataSet).Tables[gridGroupingControl.DataMember];
                dataTable = lDataView;
            }

            if (dataTable != null)
            {
                foreach (SelectedRecord lSelectedRecord in gridGroupingControl.Table.SelectedRecords)
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        DataRow lDataRow = dataTable.Rows[lSelectedRecord.GetSourcePosition()];
                        gie.Items.Add(lDataRow, lSelectedRecord.GetSourcePosition());
                    }
                }
            }
            else
            {
                foreach (SelectedRecord lSelectedRecord in gridGroupingControl.Table.SelectedRecords)
                {
                    gie.Items.Add(lSelectedRecord.Record.GetData(), lSelectedRecord.GetSourcePosition());
                }
            }

            gie.SourceList = gridGroupingControl;
            OnMoveSelectedDown(gridGroupingControl, gie);
        }
        #endregion
        /// <summary>
        /// Sizes only the last column so all columns together fill the grid's client width. With a
        /// client width of 600 and the other columns totalling 450, the last column gets 150.
        /// </summary>
        private static void Model_QueryColWidth(Object sender, GridRowColSizeEventArgs e)
        {
            var lTableModel = (GridTableModel) sender;
            var lGridControl = lTableModel.ActiveGridView;
            if (lGridControl != null)
            {
                int last = lTableModel.ColCount - 1;
                if (e.Index == last)
                {
                    var WidthOfOtherColumns = lTableModel.ColCount > 0 ? lTableModel.ColWidths.GetTotal(0, last - 1) : 0;
                    e.Size = lGridControl.ClientRectangle.Width - WidthOfOtherColumns;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Sets up the top-left cell, then rebuilds the filter drop-down with a single checked None
        /// item first. OnFilterOptionClick assumes that item sits at index 0.
        /// </summary>
        private void GroupingFilteredList_Load(object sender, System.EventArgs e)
        {
            initializeTopLeftHeaderCellAsCheckbox();
            toolStripDropDownFilter.DropDownItems.Clear();
            AddFilterByOption(Properties.Resources.None, null, true);
            ((System.Windows.Forms.ToolStripMenuItem)this.toolStripDropDownFilter.DropDownItems[0]).Checked = true;
            UpdatePriorityButtonStates();
        }
        /// <summary>
        /// Up is enabled when there are records and a selection, unless the first selected entry is
        /// the first record. Down follows the same rule with the last selected entry and the last
        /// record. With 5 records and records 2 and 5 selected, up is enabled and down is disabled.
        /// </summary>
        public void UpdatePriorityButtonStates()
        {
            // enable the up button if we have a record, and they are not the same record
            buttonUp.Enabled = gridGroupingControl.Table.Records.Count > 0
                                & gridGroupingControl.Table.SelectedRecords.Count >= 1;
            if (buttonUp.Enabled)
            {
                if (gridGroupingControl.Table.SelectedRecords[0].Record == gridGroupingControl.Table.Records[0])
                {
                    buttonUp.Enabled = false;
                }
            }
            // disable the down button if we don't have any records
            buttonDown.Enabled = gridGroupingControl.Table.Records.Count > 0
                                 & gridGroupingControl.Table.SelectedRecords.Count >= 1;
            if (buttonDown.Enabled)
            {
                if (gridGroupingControl.Table.SelectedRecords[gridGroupingControl.Table.SelectedRecords.Count-1].Record == gridGroupingControl.Table.Records[gridGroupingControl.Table.Records.Count-1])
                {
                    buttonDown.Enabled = false;
                }
            }

        }
        /// <summary>
        /// In a multi-select mode, the top-left cell becomes an editable flat checkbox whose
        /// tooltip follows the select-all state. Otherwise it reverts to a disabled row header cell
        /// with no value type or tooltip.
        /// </summary>
        private void initializeTopLeftHeaderCellAsCheckbox()
        {
            if (IsTopLeftHeaderCellAsCheckboxEnabled)
            {
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellType = "CheckBox";
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellValueType = typeof(Boolean);
                gridGroupingControl.Appearance.TopLeftHeaderCell.CheckBoxOptions.FlatLook = true;
                gridGroupingControl.Appearance.TopLeftHeaderCell.ReadOnly = false;
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellTipText = Properties.Resources.TopLeftHeaderSelectAllCellToolTip;
                gridGroupingControl.Appearance.TopLeftHeaderCell.Enabled = true;
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellTipText = mSelectAllToggleState
                                                                                   ? Properties.Resources.TopLeftHeaderDeselectAllCellToolTip
                                                                                   : Properties.Resources.TopLeftHeaderSelectAllCellToolTip;
            }
            else
            {
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellType = "RowHeaderCell";
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellValueType = null;
                gridGroupingControl.Appearance.TopLeftHeaderCell.CheckBoxOptions.FlatLook = true;
                gridGroupingControl.Appearance.TopLeftHeaderCell.ReadOnly = false;
                gridGroupingControl.Appearance.TopLeftHeaderCell.CellTipText = String.Empty;
                gridGroupingControl.Appearance.TopLeftHeaderCell.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the current cell with the fixed colour given here, skipping header rows and header
        /// columns.
        /// </summary>
        private void TableControl_PrepareViewStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.GridPrepareViewStyleInfoEventArgs e)
        {
            var currentCell = Grid.TableControl.CurrentCell;
            var currentGrid = currentCell.Grid;

            if (e.RowIndex > currentGrid.Model.Rows.HeaderCount
                && e.ColIndex > currentGrid.Model.Cols.HeaderCount
                && currentCell.HasCurrentCellAt(e.RowIndex, e.ColIndex))
            {
                e.Style.Interior = new BrushInfo(Color.FromArgb(191, 219, 255));
            }
        }

        /// <summary>
        /// With GroupCheckSelection on, a plain left click on a checkbox of a record that is part
        /// of a multi-record selection sets every selected record to the inverse of the clicked
        /// value. The click is then cancelled so the grid does not toggle that one cell again. With
        /// three records selected and the clicked box clear, all three become checked.
        /// </summary>
        private  void TableControl_GridControlMouseDown(object aSender, CancelMouseEventArgs aArgs)
        {
            if (GroupCheckSelection
                && aArgs.MouseEventArgs.Button == MouseButtons.Left
                && ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                && ((Control.ModifierKeys & Keys.Shift) != Keys.Shift))
            {
                var lMousePosition = aArgs.MouseEventArgs.Location;
                var lSender = (GridTableControl) aSender;

                int lRow;
                int lColumn;
                lSender.PointToRowCol(lMousePosition, out lRow, out lColumn);
                var lStyleInfo = lSender.Table.GetTableCellStyle(lRow, lColumn);

                var lGridGroupingFilteredListControlStyleInfoIdentity = (GridTableCellStyleInfoIdentity)lStyleInfo.CellIdentity;
                if (lGridGroupingFilteredListControlStyleInfoIdentity.Column != null
                    && lGridGroupingFilteredListControlStyleInfoIdentity.Column.FieldDescriptor.Name == cCheckBoxColumn
                    && lStyleInfo.CellType == "CheckBox"
                    && gridGroupingControl.Table.SelectedRecords.Count > 1
                    && gridGroupingControl.Table.SelectedRecords.Contains(lGridGroupingFilteredListControlStyleInfoIdentity.DisplayElement.GetRecord()))
                {
                    SetRecordsCheckValue(
                        gridGroupingControl.Table.SelectedRecords.Cast<SelectedRecord>()
                                   .Select(
                                       aSelectedRecord =>
                                       new RecordSet(aSelectedRecord.Record, GetUnsortedIndexOf(aSelectedRecord.Record),
                                                     !((Boolean) lStyleInfo.CellValue))));
                    aArgs.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Registers the cell model under the type name only if that name is new. Then, for the
        /// first column with the given mapping name, it sets a Browse button type and the dialog
        /// info as tag on that column's record-cell style properties; no such column means only the
        /// model is registered.
        /// </summary>
        private static void InitializeLookupOffice2007BrowseButtonCell(GridGroupingControl grid, String columnMappingName, String cellTypeName, GridCellModelBase cellModel, BrowseEntityCollectionDialogInfo info)
        {
            if (!grid.TableModel.CellModels.ContainsKey(cellTypeName))
            {
                grid.TableModel.CellModels.Add(cellTypeName, cellModel);
            }

            var columnDescriptor = grid.TableDescriptor.Columns.OfType<GridColumnDescriptor>().FirstOrDefault(cd => cd.MappingName == columnMappingName);
            if (columnDescriptor != null)
            {
                var properties = new Office2007ButtonEditStyleProperties(columnDescriptor.Appearance.AnyRecordFieldCell);
                properties.ButtonEditInfo.ButtonEditType = ButtonType.Browse;
                properties.ButtonEditInfo.Tag = info;                
            }
        }
    }
}
