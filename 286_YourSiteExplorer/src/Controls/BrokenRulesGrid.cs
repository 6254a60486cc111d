/*
 * Shows records with Severity, Description, Priority and Source fields in a read-only grouping
 * grid, with one group per Source value and rows ordered by severity, most severe first, and then
 * by ascending priority. The constructor builds the columns and the sort and group descriptors and
 * hooks two grid events. The DataSource setter rebinds, restores the Source grouping and expands
 * every group. TableControl_SizeChanged records whether the vertical scroll bar is showing, and
 * TableModel_QueryColWidth reads that flag to stretch Description over the width left after
 * indents, the scroll bar and the Severity column.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Csla.Validation;

using jaltaRen.CustomControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

using YourSiteExplorer.Properties;

#endregion

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Represents a user-interface control that displays broken validation rules,
    /// grouped by their source and sorted by severity and priority.
    /// </summary>
    public class BrokenRulesGrid : UserControl
    {
        /// <summary>
        /// Holds the last value given to DataSource; the getter returns it rather than reading it
        /// back from the grid.
        /// </summary>
        private IEnumerable mDataSource;
        /// <summary>
        /// Set only by TableControl_SizeChanged and read by TableModel_QueryColWidth, so the
        /// Description width follows the scroll bar state from the latest resize.
        /// </summary>
        private bool mVScrollVisible;
        /// <summary>
        /// Pixel width of the group indent columns, recomputed on every QueryColWidth call.
        /// </summary>
        private int mIndentCols;
        private int mParentIndentCols;

        public BrokenRulesGrid()
        {
            InitializeComponent();
            // Related tables and add-new rows are switched off so that only the record rows and
            // their Source groups appear.
            this.gridGroupingControl.Grid.AutoPopulateRelations = false;
            this.gridGroupingControl.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridGroupingControl.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
            // Clearing any columns first ensures that only the four columns added below exist.
            this.gridGroupingControl.Grid.TableDescriptor.Columns.Clear();
            // Disabling every record cell keeps the grid display-only.
            this.gridGroupingControl.Grid.Appearance.AnyRecordFieldCell.Enabled = false;
            this.gridGroupingControl.ShowCheckBoxesForEachRecord = false;
            this.gridGroupingControl.ShowGroupByToolBar = false;
            this.gridGroupingControl.ShowSearchToolBar = false;
            this.gridGroupingControl.Grid.TableOptions.AllowSortColumns = false;
            this.gridGroupingControl.Grid.TableOptions.AllowDragColumns = false;
            this.gridGroupingControl.Grid.TableOptions.ListBoxSelectionMode = SelectionMode.One;

            // The cell type must be registered under this name before the Severity column can
            // refer to it as "PictureBoxCell".
            this.gridGroupingControl.Grid.TableModel.CellModels.Add("PictureBoxCell", 
                new jaltaRen.CustomControls.CellModel.PictureBoxCellModel(this.gridGroupingControl.Grid.TableModel));

            this.gridGroupingControl.Grid.TableDescriptor.Columns.Add(createGridColumnDescriptor("Severity", "Severity",
                Properties.Resources.Severity));
            this.gridGroupingControl.Grid.TableDescriptor.Columns["Severity"].Appearance.AnyRecordFieldCell.CellType =
                "PictureBoxCell";
            this.gridGroupingControl.Grid.TableDescriptor.Columns.Add(createGridColumnDescriptor("Description",
                "Description", Properties.Resources.Description));
            this.gridGroupingControl.Grid.TableDescriptor.Columns.Add(createGridColumnDescriptor("Priority", "Priority",
                Properties.Resources.Priority));
            // Priority stays in the descriptor so it can still drive sorting while remaining
            // hidden.
            this.gridGroupingControl.Grid.TableDescriptor.VisibleColumns.Remove("Priority");
            this.gridGroupingControl.Grid.TableDescriptor.Columns["Priority"].Appearance.AnyRecordFieldCell.
                HorizontalAlignment = GridHorizontalAlignment.Right;
            // Sort Severity desc and Priority asc, where Higher values are dependent with the breaking rule.
            this.gridGroupingControl.Grid.TableDescriptor.SortedColumns.Add(
                new SortColumnDescriptor("Severity", ListSortDirection.Descending) { Comparer = new CustomSeverityComparer() });
            // Priority is the second sort key, so it only orders rows whose Severity compares as
            // equal.
            this.gridGroupingControl.Grid.TableDescriptor.SortedColumns.Add("Priority", ListSortDirection.Ascending);
            this.gridGroupingControl.Grid.TableDescriptor.Columns.Add(createGridColumnDescriptor("Source", "Source",
                Properties.Resources.Source));
            this.gridGroupingControl.Grid.TableDescriptor.VisibleColumns.Remove("Source");
            // Source is hidden as a column but used as the grouping key, so its value shows in
            // each group caption instead.
            this.gridGroupingControl.Grid.TableDescriptor.GroupedColumns.Add("Source");

            // These handlers work as a pair: SizeChanged refreshes the scroll bar flag that
            // QueryColWidth reads.
            this.gridGroupingControl.Grid.TableControl.SizeChanged += this.TableControl_SizeChanged;
            this.gridGroupingControl.Grid.TableModel.QueryColWidth += this.TableModel_QueryColWidth;
            this.gridGroupingControl.Grid.TableModel.ColWidths.ResizeToFit(GridRangeInfo.Table());
        }
        /// <summary>
        /// Builds a bare descriptor; callers set cell type, alignment and visibility afterwards.
        /// </summary>
        private GridColumnDescriptor createGridColumnDescriptor(string name, string mappingName, string headerText)
        {
            GridColumnDescriptor columnDescriptor = new GridColumnDescriptor();
            columnDescriptor.MappingName = mappingName;
            columnDescriptor.Name = name;
            columnDescriptor.HeaderText = headerText;
            return columnDescriptor;
        }

        /// <summary>
        /// Returns the data source represented by the control.
        /// </summary>
        /// <returns>
        /// An <see cref="System.Collections.IEnumerable"/> based object.
        /// </returns>
        /// <seealso cref="System.Collections.IEnumerable" />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable DataSource
        {
            get
            {
                return this.mDataSource;
            }
            set
            {
                // Detaching the old source before the new one is assigned makes the grid rebind
                // even if the same collection is passed again.
                this.gridGroupingControl.Grid.DataSource = null;

                this.mDataSource = value;
                this.gridGroupingControl.Grid.DataSource = this.mDataSource;
                // Rebinding can change the grouping, so it is reset and Source is grouped again,
                // then all groups are expanded so no records start collapsed.
                this.gridGroupingControl.Grid.TableDescriptor.ResetGroupedColumns();
                this.gridGroupingControl.Grid.TableDescriptor.GroupedColumns.Add("Source");
                this.gridGroupingControl.Grid.Table.ExpandAllGroups();
                // The width handler is detached during the row height fit and reattached
                // afterwards, so the fit is not driven by the stretched Description width.
                this.gridGroupingControl.Grid.TableModel.QueryColWidth -= this.TableModel_QueryColWidth;
                this.gridGroupingControl.Grid.TableModel.RowHeights.ResizeToFit(
                       GridRangeInfo.Table());
                this.gridGroupingControl.Grid.TableModel.QueryColWidth += this.TableModel_QueryColWidth;
            }
        }

        /// <summary>
        ///  Returns the <see cref="GroupingFilteredList"/> control that makes up 
        ///  this control.
        /// </summary>
        /// <value>
        /// A <seealso cref="GroupingFilteredList"/> instance.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupingFilteredList Grid
        {
            get { return this.gridGroupingControl; }
        }

        #region Private methods

        private void TableControl_SizeChanged(object sender, EventArgs e)
        {
            // The flag is captured here because QueryColWidth needs it and has no size event of
            // its own.
            this.mVScrollVisible = this.gridGroupingControl.Grid.TableControl.VScroll;

            GridTableControl tableControl = sender as GridTableControl;
            // Invalidating triggers a repaint, which queries column widths again with the new
            // flag.
            tableControl.Invalidate();
        }

        /// <summary>
        /// Only the Description column is sized here; every other column keeps the width the grid
        /// computes from its content.
        /// </summary>
        private void TableModel_QueryColWidth(object sender, GridRowColSizeEventArgs e)
        {
            GridTableModel tableModel = sender as GridTableModel;
            GridTableControl tableControl = (GridTableControl)tableModel.ActiveGridView;
            if (tableModel != null && tableControl != null)
            {
                int scrollBarWidth = 0;
                if (this.mVScrollVisible)
                {
                    scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
                }

                // Indent width is the number of indent columns times the configured indent width.
                this.mIndentCols = tableModel.GetColumnIndentCount() * tableControl.GroupingControl.TableOptions.IndentWidth;
                // If index is greater than number of indents and the header cols, set to truncate to fit width.
                if (e.Index > tableModel.Cols.HeaderCount + tableModel.GetColumnIndentCount() - 1 &&
                    e.Index == tableControl.TableDescriptor.Columns.IndexOf("Description") +
                    (tableModel.Cols.HeaderCount + tableModel.GetColumnIndentCount()))
                {
                    this.mParentIndentCols = this.mVScrollVisible ? this.mIndentCols : this.mIndentCols - SystemInformation.VerticalScrollBarWidth;
                    // Example: a client width of 600, one indent of 20, a scroll bar width of 17
                    // and a Severity width of 40 give 600 - 20 - 17 - 40 = 523 for Description.
                    e.Size = tableControl.GroupingControl.ClientSize.Width - this.mIndentCols - scrollBarWidth - tableControl.TableDescriptor.Columns["Severity"].Width;
                    // Marking the event handled stops the grid from replacing this width with a
                    // content-based one.
                    e.Handled = true;
                }

                // else let grid handle calc based on content
            }


        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Cleans up all resources associated with this object.
        /// </summary>
        /// <param name="disposing">
        /// True to cleanup managed resources, otherwise False.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The group caption text combines the category and record count with the localized Items
        /// word.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokenRulesGrid));
            this.gridGroupingControl = new GroupingFilteredList();
            this.SuspendLayout();

            // gridGroupingControl
            // 
            this.gridGroupingControl.AllwaysDisableDeleteButton = false;
            resources.ApplyResources(this.gridGroupingControl, "gridGroupingControl");
            this.gridGroupingControl.EnableAddButton = true;
            this.gridGroupingControl.EnableGroupButton = true;
            this.gridGroupingControl.EnableUngroupButton = true;
            this.gridGroupingControl.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridGroupingControl.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + Properties.Resources.Items;
            this.gridGroupingControl.GroupByNothingText = Properties.Resources.Text_FormPromptlistEditor1;
            this.gridGroupingControl.IsInSelectAllCheckboxToggle = false;
            this.gridGroupingControl.Name = "gridGroupingControl";
            this.gridGroupingControl.ShowAddButton = false;
            this.gridGroupingControl.ShowDeleteButton = false;
            this.gridGroupingControl.ShowExportButton = false;
            this.gridGroupingControl.ShowGroupByToolBar = false;
            this.gridGroupingControl.ShowImportButton = false;
            this.gridGroupingControl.ShowQuickSetup = false;
            this.gridGroupingControl.ShowSearchToolBar = false;
            this.gridGroupingControl.ShowToolStripTopContainer = false;

            // BrokenRulesGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.gridGroupingControl);
            this.MinimumSize = new Size(0, 100);
            this.Name = "BrokenRulesGrid";
            this.ResumeLayout(false);
        }

        #endregion

        #region Implementation of Private Members
        private IContainer components;
        /// <summary>
        /// The hosted grid that every member of this class configures and binds; the Grid property
        /// exposes it.
        /// </summary>
        private GroupingFilteredList gridGroupingControl;
        #endregion



    }

    /// <summary>
    /// Orders severities from lowest to highest as Information, Warning, Error; combined with the
    /// descending sort above, Error rows come first.
    /// </summary>
    internal class CustomSeverityComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            // A missing value is compared as Information, so it sorts with the least severe rows.
            if (x == null)
            {
                x = new object();
                x = Csla.Validation.RuleSeverity.Information;
            }

            if (y == null)
            {
                y = new object();
                y = Csla.Validation.RuleSeverity.Information;
            }

            if (x is RuleSeverity && y is RuleSeverity)
            {
                // Example: Compare(Information, Warning) and Compare(Warning, Error) both return
                // -1, so x ranks below y.
                if ((RuleSeverity)x == RuleSeverity.Information && (RuleSeverity)y != RuleSeverity.Information ||
                    (RuleSeverity)x == RuleSeverity.Warning && (RuleSeverity)y == RuleSeverity.Error)
                {
                    return -1;
                }

                // Equal severities return 0, which leaves their order to the Priority sort.
                if ((RuleSeverity)x == (RuleSeverity)y)
                {
                    return 0;
                }

                // Reached when x outranks y, for example Compare(Error, Warning) or
                // Compare(Warning, Information).
                return 1;
            }

            // Any pair that is not both RuleSeverity compares as less than.
            return -1;
        }
    }
}
