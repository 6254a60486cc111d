/*
 * Shows two data-bound grids, one of available rows and one of selected rows, with Add, Add All,
 * Remove and Remove All buttons and mouse dragging between them. The buttons never change either
 * data source themselves. Each one gathers the affected DataRows into a ListItemsChangedEventArgs
 * and raises an Adding or Removing event that handlers may cancel. Only when no handler cancels
 * does it refresh the button states and raise the matching Added or Removed event. Dragging runs
 * through three hooks in order: a selection-changing hook records a press on an already selected
 * cell and blocks the reselection, the mouse-move hook starts the drag once the pointer has
 * travelled far enough, and the mouse-up hook clears that state and adjusts the selection. Two
 * per-grid flags and one shared press point carry the state between these steps.
 */
namespace YourSiteExplorer.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using jaltaRen.Common;
    using YourSiteExplorer.ObjectModel;

    /// <summary>
    /// The host binds data through GridAllAvailable and GridSelected. Every handler checks the
    /// DataSource type at the moment it runs, so the sources can be swapped at any time.
    /// </summary>
    public class DuelListBox : UserControl
    {
        private Button buttonAdd;
        private Button buttonAddAll;
        private Button buttonRemove;
        private Button buttonRemoveAll;
        private IContainer components;
        /// <summary>
        /// Set when a press in the available grid lands on a cell that is already selected, which
        /// marks the press as a possible drag start. It is cleared on mouse up, or once a drag has
        /// been started.
        /// </summary>
        private bool m_ignoreClickOnAllAvailableGrid;
        /// <summary>
        /// Same role as the flag above, for the selected grid.
        /// </summary>
        private bool m_ignoreClickOnSelectedGrid;
        /// <summary>
        /// Client coordinates of the last press on a selected cell, stored by
        /// selectionChangingDragDrop. Both grids share this one point, and mouseMoveDragDrop
        /// measures the drag distance from it.
        /// </summary>
        private Point m_mouseDownPoint;
        private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gridAllAvailable;
        private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gridSelected;
        private Label labelAllAvailable;
        private Label labelSelected;
        private TableLayoutPanel tableLayoutPanel;
        private FlowLayoutPanel flowLayoutPanel;

        /// <summary>
        /// Raised after AddingToSelectedList, with the same argument object, when no handler set
        /// Cancel.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<ListItemsChangedEventArgs> AddedToSelectedList;

        /// <summary>
        /// Raised first by both add buttons. A handler can set Cancel on the arguments to skip the
        /// button refresh and the AddedToSelectedList event.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<ListItemsChangedEventArgs> AddingToSelectedList;

        /// <summary>
        /// Raised after RemovingFromSelectedList, with the same argument object, when no handler
        /// set Cancel.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<ListItemsChangedEventArgs> RemovedFromSelectedList;

        /// <summary>
        /// Raised first by both remove buttons. Setting Cancel on the arguments skips the button
        /// refresh and the RemovedFromSelectedList event.
        /// </summary>
        [Browsable(true)]
        public event EventHandler<ListItemsChangedEventArgs> RemovingFromSelectedList;

        public DuelListBox()
        {
            this.InitializeComponent();
            // The selection hooks are attached after InitializeComponent because the grids and
            // their models only exist once it has run.
            this.gridAllAvailable.Model.SelectionChanging += new Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventHandler(this.gridAllAvailableModel_SelectionChanging);
            this.gridSelected.Model.SelectionChanging += new Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventHandler(this.gridSelectedModel_SelectionChanging);
        }

        /// <summary>
        /// Collects the bound rows under every selected range of the available grid, in the order
        /// the ranges are listed, and passes them toward the selected grid.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            ListItemsChangedEventArgs args = new ListItemsChangedEventArgs();
            DataTable srcTable = null;
            // The source table is resolved only to confirm a supported source that has rows. A
            // source of any other type, or a DataSet whose DataMember names no table, makes the
            // click do nothing.
            if (this.gridAllAvailable.DataSource is DataView)
            {
                // ToTable builds a new table, but that copy only feeds the checks below; the rows
                // placed in the arguments are read from the bound list.
                srcTable = (this.gridAllAvailable.DataSource as DataView).ToTable();
            }
            else if (this.gridAllAvailable.DataSource is DataTable)
            {
                srcTable = this.gridAllAvailable.DataSource as DataTable;
            }
            else if (this.gridAllAvailable.DataSource is DataSet)
            {
                srcTable = (this.gridAllAvailable.DataSource as DataSet).Tables[this.gridAllAvailable.DataMember];
            }
            if (srcTable != null)
            {
                // A range covering grid rows 2 to 4 adds three rows, one for each grid row.
                foreach (Syncfusion.Windows.Forms.Grid.GridRangeInfo range in this.gridAllAvailable.Model.SelectedRanges)
                {
                    for (int curRow = range.Top; curRow <= range.Bottom; curRow++)
                    {
                        if (srcTable.Rows.Count > 0)
                        {
                            // Grid row indices include the header row, so each one is mapped to a
                            // list position before reading the bound list. Items then holds the
                            // bound rows themselves, in view order.
                            DataRow curRow2 = this.getBoundRow(this.gridAllAvailable, curRow);
                            args.Items.Add(curRow2);
                        }
                    }
                }
                args.SourceList = this.gridAllAvailable;
                args.TargetList = this.gridSelected;
                // Handlers see the arguments first and may set Cancel. The Added event and the
                // button refresh follow only when none did.
                this.OnAddingToSelectedList(this.gridAllAvailable, args);
                if (!args.Cancel)
                {
                    this.updateButtonStates();
                    // Puts the current cell on the first data row of the available grid, if it has
                    // any rows left.
                    this.highlightFirstRow(this.gridAllAvailable);
                    this.OnAddedToSelectedList(this.gridAllAvailable, args);
                }
            }
        }

        /// <summary>
        /// Passes every row of the available source in table order, whatever the grid selection is.
        /// </summary>
        private void buttonAddAll_Click(object sender, EventArgs e)
        {
            ListItemsChangedEventArgs args = new ListItemsChangedEventArgs();
            DataTable tableToCopy = null;
            if (this.gridAllAvailable.DataSource is DataView)
            {
                // With a DataView source the rows come from the new table that ToTable creates.
                // They are therefore copies, not the DataRow objects the grid is bound to, and
                // they include only the rows visible through the view.
                tableToCopy = (this.gridAllAvailable.DataSource as DataView).ToTable();
            }
            else if (this.gridAllAvailable.DataSource is DataTable)
            {
                tableToCopy = this.gridAllAvailable.DataSource as DataTable;
            }
            else if (this.gridAllAvailable.DataSource is DataSet)
            {
                tableToCopy = (this.gridAllAvailable.DataSource as DataSet).Tables[this.gridAllAvailable.DataMember];
            }
            if (tableToCopy != null)
            {
                // An empty table still raises both events, with an empty Items list.
                DataRow[] rows = new DataRow[tableToCopy.Rows.Count];
                tableToCopy.Rows.CopyTo(rows, 0);
                args.Items.AddRange(rows);
                args.SourceList = this.gridAllAvailable;
                args.TargetList = this.gridSelected;
                this.OnAddingToSelectedList(this.gridAllAvailable, args);
                if (!args.Cancel)
                {
                    // When the add goes ahead, the source grid's selection is cleared rather than
                    // moved to its first row.
                    this.gridAllAvailable.Selections.Clear();
                    this.updateButtonStates();
                    this.OnAddedToSelectedList(this.gridAllAvailable, args);
                }
            }
        }

        /// <summary>
        /// Same steps as buttonAdd_Click with the grids swapped: the selected grid is the source
        /// and the available grid is the target.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ListItemsChangedEventArgs args = new ListItemsChangedEventArgs();
            DataTable srcTable = null;
            if (this.gridSelected.DataSource is DataView)
            {
                srcTable = (this.gridSelected.DataSource as DataView).ToTable();
            }
            else if (this.gridSelected.DataSource is DataTable)
            {
                srcTable = this.gridSelected.DataSource as DataTable;
            }
            else if (this.gridSelected.DataSource is DataSet)
            {
                srcTable = (this.gridSelected.DataSource as DataSet).Tables[this.gridSelected.DataMember];
            }
            if (srcTable != null)
            {
                foreach (Syncfusion.Windows.Forms.Grid.GridRangeInfo range in this.gridSelected.Model.SelectedRanges)
                {
                    for (int curRow = range.Top; curRow <= range.Bottom; curRow++)
                    {
                        // Each grid row goes through getBoundRow, so Items holds the rows the
                        // selected grid is bound to.
                        DataRow curRow2 = this.getBoundRow(this.gridSelected, curRow);
                        args.Items.Add(curRow2);
                    }
                }
                args.SourceList = this.gridSelected;
                args.TargetList = this.gridAllAvailable;
                // Removing handlers may set Cancel. When one does, the button states and the
                // current cell stay as they were, and no Removed event follows.
                this.OnRemovingFromSelectedList(this.gridSelected, args);
                if (!args.Cancel)
                {
                    this.updateButtonStates();
                    this.highlightFirstRow(this.gridSelected);
                    this.OnRemovedFromSelectedList(this.gridSelected, args);
                }
            }
        }

        /// <summary>
        /// Same steps as buttonAddAll_Click for the selected grid, passing all of its rows back
        /// toward the available grid.
        /// </summary>
        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            ListItemsChangedEventArgs args = new ListItemsChangedEventArgs();
            DataTable tableToCopy = null;
            if (this.gridSelected.DataSource is DataView)
            {
                tableToCopy = (this.gridSelected.DataSource as DataView).ToTable();
            }
            else if (this.gridSelected.DataSource is DataTable)
            {
                tableToCopy = this.gridSelected.DataSource as DataTable;
            }
            else if (this.gridSelected.DataSource is DataSet)
            {
                tableToCopy = (this.gridSelected.DataSource as DataSet).Tables[this.gridSelected.DataMember];
            }
            if (tableToCopy != null)
            {
                DataRow[] rows = new DataRow[tableToCopy.Rows.Count];
                tableToCopy.Rows.CopyTo(rows, 0);
                args.Items.AddRange(rows);
                args.SourceList = this.gridSelected;
                args.TargetList = this.gridAllAvailable;
                this.OnRemovingFromSelectedList(this.gridSelected, args);
                if (!args.Cancel)
                {
                    // When the removal goes ahead, the selected grid's selection is cleared rather
                    // than moved to its first row.
                    this.gridSelected.Selections.Clear();
                    this.updateButtonStates();
                    this.OnRemovedFromSelectedList(this.gridSelected, args);
                }
            }
        }

        /// <summary>
        /// Sets the starting button states from whatever the grids hold when the control loads.
        /// </summary>
        private void DuelListBox_Load(object sender, EventArgs e)
        {
            this.updateButtonStates();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both grids share the same drag helpers. The grid is passed in so each helper can tell
        /// which flag applies.
        /// </summary>
        private void gridAllAvailable_MouseMove(object sender, MouseEventArgs e)
        {
            this.mouseMoveDragDrop(sender as Syncfusion.Windows.Forms.Grid.GridDataBoundGrid, e);
        }

        private void gridAllAvailable_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseUpDragDrop(sender as Syncfusion.Windows.Forms.Grid.GridDataBoundGrid, e);
        }

        private void gridAllAvailableModel_SelectionChanging(object sender, Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventArgs e)
        {
            // The grid field is passed directly because this handler is attached to the grid's
            // model, not to the grid itself.
            this.selectionChangingDragDrop(this.gridAllAvailable, e);
        }

        private void gridSelected_MouseMove(object sender, MouseEventArgs e)
        {
            this.mouseMoveDragDrop(sender as Syncfusion.Windows.Forms.Grid.GridDataBoundGrid, e);
        }

        private void gridSelected_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseUpDragDrop(sender as Syncfusion.Windows.Forms.Grid.GridDataBoundGrid, e);
        }

        private void gridSelectedModel_SelectionChanging(object sender, Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventArgs e)
        {
            this.selectionChangingDragDrop(this.gridSelected, e);
        }

        /// <summary>
        /// Finds the DataRow behind a grid row. It asks the grid's binder for the list position,
        /// then reads that item from the CurrencyManager for the same DataSource and DataMember.
        /// The list items must be DataRowView objects, which holds for DataTable, DataView and
        /// DataSet sources; any other list makes the cast throw.
        /// </summary>
        private DataRow getBoundRow(Syncfusion.Windows.Forms.Grid.GridDataBoundGrid grid, int rowIndex)
        {
            CurrencyManager cm = (CurrencyManager) grid.BindingContext[grid.DataSource, grid.DataMember];
            return ((DataRowView) cm.List[grid.Binder.RowIndexToListManagerPosition(rowIndex)]).Row;
        }

        /// <summary>
        /// Moves the current cell to row 1, column 1, the first cell past the header row and
        /// column. A grid with no rows is left unchanged.
        /// </summary>
        private void highlightFirstRow(Syncfusion.Windows.Forms.Grid.GridDataBoundGrid aGrid)
        {
            if (aGrid.Model.RowCount > 0)
            {
                aGrid.CurrentCell.MoveTo(1, 1);
            }
        }

        /// <summary>
        /// Builds the layout. The available grid sits in column 0 and the selected grid in column 3
        /// of the table panel, each spanning three rows, and the four buttons sit in a flow panel
        /// at column 1, row 2. Both grids use multi-extended selection, accept drops, block adding
        /// and removing rows, sort on double click and send MouseMove and MouseUp to the drag
        /// handlers. Text and sizes come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DuelListBox));
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle5 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle6 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle7 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle8 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle9 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle10 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle11 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle12 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
            Syncfusion.Windows.Forms.Grid.GridStyleInfo gridStyleInfo1 = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
            this.labelAllAvailable = new Label();
            this.labelSelected = new Label();
            this.buttonAdd = new Button();
            this.buttonRemove = new Button();
            this.buttonRemoveAll = new Button();
            this.buttonAddAll = new Button();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.gridSelected = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.flowLayoutPanel = new FlowLayoutPanel();
            this.gridAllAvailable = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.tableLayoutPanel.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.labelAllAvailable, "labelAllAvailable");
            this.labelAllAvailable.Name = "labelAllAvailable";
            resources.ApplyResources(this.labelSelected, "labelSelected");
            this.labelSelected.Name = "labelSelected";
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            resources.ApplyResources(this.buttonRemoveAll, "buttonRemoveAll");
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += new EventHandler(this.buttonRemoveAll_Click);
            resources.ApplyResources(this.buttonAddAll, "buttonAddAll");
            this.buttonAddAll.Name = "buttonAddAll";
            this.buttonAddAll.UseVisualStyleBackColor = true;
            this.buttonAddAll.Click += new EventHandler(this.buttonAddAll_Click);
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.gridSelected, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.labelAllAvailable, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelSelected, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.flowLayoutPanel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.gridAllAvailable, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.gridSelected.AllowDragSelectedCols = true;
            this.gridSelected.AllowDrop = true;
            gridBaseStyle5.Name = "Row Header";
            gridBaseStyle5.StyleInfo.BaseStyle = "Header";
            gridBaseStyle5.StyleInfo.CellType = "RowHeaderCell";
            gridBaseStyle5.StyleInfo.Enabled = true;
            gridBaseStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle6.Name = "Column Header";
            gridBaseStyle6.StyleInfo.BaseStyle = "Header";
            gridBaseStyle6.StyleInfo.CellType = "ColumnHeaderCell";
            gridBaseStyle6.StyleInfo.Enabled = false;
            gridBaseStyle6.StyleInfo.Font.Bold = false;
            gridBaseStyle6.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle7.Name = "Standard";
            gridBaseStyle7.StyleInfo.CheckBoxOptions.CheckedValue = "True";
            gridBaseStyle7.StyleInfo.CheckBoxOptions.UncheckedValue = "False";
            gridBaseStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Window);
            gridBaseStyle8.Name = "Header";
            gridBaseStyle8.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle8.StyleInfo.CellType = "Header";
            gridBaseStyle8.StyleInfo.Font.Bold = true;
            gridBaseStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.White, Color.LightSteelBlue);
            gridBaseStyle8.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.gridSelected.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] { gridBaseStyle5, gridBaseStyle6, gridBaseStyle7, gridBaseStyle8 });
            this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.gridSelected, "gridSelected");
            this.gridSelected.EnableAddNew = false;
            this.gridSelected.EnableEdit = false;
            this.gridSelected.EnableRemove = false;
            this.gridSelected.ListBoxSelectionMode = SelectionMode.MultiExtended;
            this.gridSelected.Name = "gridSelected";
            this.gridSelected.OptimizeInsertRemoveCells = true;
            this.gridSelected.Properties.BackgroundColor = Color.White;
            this.tableLayoutPanel.SetRowSpan(this.gridSelected, 3);
            this.gridSelected.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.gridSelected.SmartSizeBox = false;
            this.gridSelected.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            this.gridSelected.UseListChangedEvent = true;
            this.gridSelected.MouseMove += new MouseEventHandler(this.gridSelected_MouseMove);
            this.gridSelected.MouseUp += new MouseEventHandler(this.gridSelected_MouseUp);
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Controls.Add(this.buttonAdd);
            this.flowLayoutPanel.Controls.Add(this.buttonRemove);
            this.flowLayoutPanel.Controls.Add(this.buttonAddAll);
            this.flowLayoutPanel.Controls.Add(this.buttonRemoveAll);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.gridAllAvailable.AllowDragSelectedCols = true;
            this.gridAllAvailable.AllowDrop = true;
            gridBaseStyle9.Name = "Row Header";
            gridBaseStyle9.StyleInfo.BaseStyle = "Header";
            gridBaseStyle9.StyleInfo.CellType = "RowHeaderCell";
            gridBaseStyle9.StyleInfo.Enabled = true;
            gridBaseStyle9.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridBaseStyle10.Name = "Column Header";
            gridBaseStyle10.StyleInfo.BaseStyle = "Header";
            gridBaseStyle10.StyleInfo.CellType = "ColumnHeaderCell";
            gridBaseStyle10.StyleInfo.Enabled = false;
            gridBaseStyle10.StyleInfo.Font.Bold = false;
            gridBaseStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridBaseStyle11.Name = "Standard";
            gridBaseStyle11.StyleInfo.CheckBoxOptions.CheckedValue = "True";
            gridBaseStyle11.StyleInfo.CheckBoxOptions.UncheckedValue = "False";
            gridBaseStyle11.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(SystemColors.Window);
            gridBaseStyle12.Name = "Header";
            gridBaseStyle12.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle12.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle12.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle12.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridBaseStyle12.StyleInfo.CellType = "Header";
            gridBaseStyle12.StyleInfo.Font.Bold = true;
            gridBaseStyle12.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.White, Color.LightSteelBlue);
            gridBaseStyle12.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            this.gridAllAvailable.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] { gridBaseStyle9, gridBaseStyle10, gridBaseStyle11, gridBaseStyle12 });
            this.gridAllAvailable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.gridAllAvailable, "gridAllAvailable");
            this.gridAllAvailable.EnableAddNew = false;
            this.gridAllAvailable.EnableRemove = false;
            this.gridAllAvailable.ListBoxSelectionMode = SelectionMode.MultiExtended;
            this.gridAllAvailable.Name = "gridAllAvailable";
            this.gridAllAvailable.OptimizeInsertRemoveCells = true;
            this.gridAllAvailable.Properties.BackgroundColor = Color.White;
            this.tableLayoutPanel.SetRowSpan(this.gridAllAvailable, 3);
            this.gridAllAvailable.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.gridAllAvailable.SmartSizeBox = false;
            this.gridAllAvailable.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            gridStyleInfo1.Interior = new Syncfusion.Drawing.BrushInfo(Color.White);
            this.gridAllAvailable.TableStyle = gridStyleInfo1;
            this.gridAllAvailable.UseListChangedEvent = true;
            this.gridAllAvailable.MouseMove += new MouseEventHandler(this.gridAllAvailable_MouseMove);
            this.gridAllAvailable.MouseUp += new MouseEventHandler(this.gridAllAvailable_MouseUp);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BorderStyle = BorderStyle.Fixed3D;
            base.Controls.Add(this.tableLayoutPanel);
            base.Name = "DuelListBox";
            base.Load += new EventHandler(this.DuelListBox_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.flowLayoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Starts an OLE drag only while the left button is down and the press was flagged as
        /// landing on an already selected cell. A press anywhere else leaves the grid to handle its
        /// own selection.
        /// </summary>
        private void mouseMoveDragDrop(Syncfusion.Windows.Forms.Grid.GridDataBoundGrid grid, MouseEventArgs e)
        {
            // The pointer must move more than half the system drag size on either axis. With a
            // drag size of 4 by 4, a move of 3 pixels from the press point exceeds 2 and starts
            // the drag, while a move of 2 pixels does not.
            if ((((e.Button == MouseButtons.Left) && ((this.m_ignoreClickOnAllAvailableGrid && (grid == this.GridAllAvailable)) || (this.m_ignoreClickOnSelectedGrid && (grid == this.GridSelected)))) && ((Math.Abs((int) (e.X - this.m_mouseDownPoint.X)) > (SystemInformation.DragSize.Width / 2)) || (Math.Abs((int) (e.Y - this.m_mouseDownPoint.Y)) > (SystemInformation.DragSize.Height / 2)))))
            {
                // The table is only checked for null below. Without a supported source, the drag
                // still carries text but no row list.
                DataTable tableToCopy = null;
                Point currentPoint = new Point(e.X, e.Y);
                if (grid.DataSource is DataView)
                {
                    tableToCopy = (grid.DataSource as DataView).ToTable();
                }
                else if (grid.DataSource is DataTable)
                {
                    tableToCopy = grid.DataSource as DataTable;
                }
                else if (grid.DataSource is DataSet)
                {
                    tableToCopy = (grid.DataSource as DataSet).Tables[grid.DataMember];
                }
                // Ends the current cell's activation before the selected ranges are read and
                // copied.
                grid.CurrentCell.Deactivate(false);
                Syncfusion.Windows.Forms.Grid.GridRangeInfoList ranges;
                if (grid.Model.Selections.GetSelectedRanges(out ranges, false))
                {
                    Syncfusion.Windows.Forms.Grid.GridRangeInfo info = ranges.ActiveRange;
                    // Only the active range is expanded, to cells bounded by row 1, column 1 and
                    // the last row and column, and only that range feeds the text payload.
                    info = info.ExpandRange(1, 1, grid.Model.RowCount, grid.Model.ColCount);
                    ranges = new Syncfusion.Windows.Forms.Grid.GridRangeInfoList();
                    ranges.Add(info);
                    int left;
                    int top;
                    string textToBuffer;
                    // Writes the range as text and returns left and top, which are passed on in
                    // the OLE query arguments below.
                    grid.Model.TextDataExchange.CopyTextToBuffer(out textToBuffer, ranges, out left, out top);
                    DataObject container = new DataObject(DataFormats.Text, textToBuffer);
                    if (tableToCopy != null)
                    {
                        // Unlike the text, the row payload covers every selected range, with each
                        // grid row mapped through getBoundRow.
                        List<DataRow> rows = new List<DataRow>();
                        foreach (Syncfusion.Windows.Forms.Grid.GridRangeInfo curRange in grid.Model.SelectedRanges)
                        {
                            for (int curRow = curRange.Top; curRow <= curRange.Bottom; curRow++)
                            {
                                DataRow curDataRow = this.getBoundRow(grid, curRow);
                                rows.Add(curDataRow);
                            }
                        }
                        // The list's own type is used as the data format, so a drop target reads
                        // it back with GetData for List<DataRow>.
                        container.SetData(rows.GetType(), rows);
                    }
                    // Lets grid model listeners add to the container before the drag begins.
                    grid.Model.RaiseQueryOleDataSourceData(new Syncfusion.Windows.Forms.Grid.GridQueryOleDataSourceDataEventArgs(container, ranges, Syncfusion.Windows.Forms.Grid.GridDragDropFlags.Compose, left, top));
                    // Offers both move and copy effects. DoDragDrop returns only once the drop has
                    // finished or been cancelled.
                    grid.DoDragDrop(container, DragDropEffects.Move | DragDropEffects.Copy);
                }
                // Clearing the flag stops further mouse moves from starting a second drag until
                // the next press sets it again.
                if (grid == this.GridAllAvailable)
                {
                    this.m_ignoreClickOnAllAvailableGrid = false;
                }
                else
                {
                    this.m_ignoreClickOnSelectedGrid = false;
                }
            }
        }

        /// <summary>
        /// Finishes a press on either grid. It clears the drag flag, toggles select-all on the
        /// corner cell, and trims the clicked row out of a multi-row selection when no modifier is
        /// held. It then syncs the CurrencyManager to a lone selected row and refreshes the
        /// buttons.
        /// </summary>
        private void mouseUpDragDrop(Syncfusion.Windows.Forms.Grid.GridDataBoundGrid grid, MouseEventArgs e)
        {
            if (grid == this.GridAllAvailable)
            {
                // A release without the flag means the press was not on a selected cell; in that
                // case the other grid is repainted.
                if (!this.m_ignoreClickOnAllAvailableGrid)
                {
                    this.GridSelected.Refresh();
                }
                this.m_ignoreClickOnAllAvailableGrid = false;
            }
            else
            {
                if (!this.m_ignoreClickOnSelectedGrid)
                {
                    this.GridAllAvailable.Refresh();
                }
                this.m_ignoreClickOnSelectedGrid = false;
            }
            if (grid.Model.RowCount > 0)
            {
                // Reads the current pointer position, converted to grid client coordinates, rather
                // than the coordinates in e.
                Point clickPoint = grid.PointToClient(Control.MousePosition);
                int rowIndex;
                int colIndex;
                if (grid.PointToRowCol(clickPoint, out rowIndex, out colIndex))
                {
                    // The corner cell at row 0, column 0 acts as a toggle. It selects rows 1 to
                    // RowCount unless that whole span already lies inside a selected range, in
                    // which case the selection is cleared.
                    if ((rowIndex == 0) && (colIndex == 0))
                    {
                        if (!grid.Selections.Ranges.AnyRangeContains(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(1, grid.Model.RowCount)))
                        {
                            grid.Selections.Clear();
                            grid.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(1, grid.Model.RowCount));
                        }
                        else
                        {
                            grid.Selections.Clear();
                        }
                    }
                    // Takes each selected range that holds the clicked row. A row outside every
                    // range skips the loop.
                    Syncfusion.Windows.Forms.Grid.GridRangeInfoList rowRanges = grid.Selections.Ranges.GetRangesContaining(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(rowIndex));
                    foreach (Syncfusion.Windows.Forms.Grid.GridRangeInfo range in rowRanges)
                    {
                        // Row ranges are trimmed only when neither the ControlKey nor the ShiftKey
                        // flag is set.
                        if (!(ObjectModel.Types.Keyboard.ControlKey | ObjectModel.Types.Keyboard.ShiftKey) && range.IsRows)
                        {
                            // A single-row range at the clicked row resets the whole selection to
                            // just that row.
                            if ((rowIndex == range.Top) && (rowIndex == range.Bottom))
                            {
                                grid.Selections.Clear();
                                grid.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(rowIndex));
                            }
                            else if ((rowIndex == range.Bottom) && (rowIndex != range.Top))
                            {
                                // Clicked row at the bottom of the range: with rows 3 to 7 and a
                                // click on row 7, rows 3 to 6 remain.
                                grid.Selections.ChangeSelection(range, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(range.Top, rowIndex - 1));
                            }
                            else if ((rowIndex == range.Top) && (rowIndex != range.Bottom))
                            {
                                // Clicked row at the top of the range: with rows 3 to 7 and a
                                // click on row 3, rows 4 to 7 remain.
                                grid.Selections.ChangeSelection(range, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(range.Top + 1, range.Bottom));
                            }
                            else
                            {
                                // Clicked row inside the range: a click on row 5 of rows 3 to 7
                                // splits it into rows 3 to 4 and rows 6 to 7.
                                grid.Selections.Ranges.Remove(range);
                                grid.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(range.Top, rowIndex - 1));
                                grid.Selections.Add(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Rows(rowIndex + 1, range.Bottom));
                            }
                            // When exactly one single-row range remains, the CurrencyManager
                            // position becomes that grid row minus the header row. For example,
                            // grid row 4 becomes list position 3.
                            if ((grid.Selections.Ranges.Count == 1) && ((grid.Selections.Ranges[0].Bottom - grid.Selections.Ranges[0].Top) == 0))
                            {
                                CurrencyManager cm = (CurrencyManager) grid.BindingContext[grid.DataSource, grid.DataMember];
                                cm.Position = grid.Selections.Ranges[0].Bottom - 1;
                            }
                            grid.Refresh();
                        }
                    }
                }
            }
            else
            {
                // An empty grid has its selection ranges cleared.
                grid.Selections.Ranges.Clear();
            }
            // Runs on every release, including the empty-grid case, so the buttons match the new
            // selection.
            this.updateButtonStates();
        }

        /// <summary>
        /// Raises the event through EventsHelper. A subclass can override this to act around the
        /// event.
        /// </summary>
        protected virtual void OnAddedToSelectedList(object sender, ListItemsChangedEventArgs e)
        {
            EventsHelper.Fire<ListItemsChangedEventArgs>(this.AddedToSelectedList, sender, e);
        }

        /// <summary>
        /// Called before anything else on the add path. Handlers set Cancel on e to stop the rest
        /// of it.
        /// </summary>
        protected virtual void OnAddingToSelectedList(object sender, ListItemsChangedEventArgs e)
        {
            EventsHelper.Fire<ListItemsChangedEventArgs>(this.AddingToSelectedList, sender, e);
        }

        protected virtual void OnRemovedFromSelectedList(object sender, ListItemsChangedEventArgs e)
        {
            EventsHelper.Fire<ListItemsChangedEventArgs>(this.RemovedFromSelectedList, sender, e);
        }

        /// <summary>
        /// Called before anything else on the remove path. Handlers set Cancel on e to stop the
        /// rest of it.
        /// </summary>
        protected virtual void OnRemovingFromSelectedList(object sender, ListItemsChangedEventArgs e)
        {
            EventsHelper.Fire<ListItemsChangedEventArgs>(this.RemovingFromSelectedList, sender, e);
        }

        /// <summary>
        /// Runs before either grid changes its selection. If a selection exists and the pointer is
        /// over a cell that intersects it, the change is cancelled, the press point is stored and
        /// that grid's flag is set. The existing rows therefore stay selected for dragging.
        /// </summary>
        private void selectionChangingDragDrop(Syncfusion.Windows.Forms.Grid.GridDataBoundGrid grid, Syncfusion.Windows.Forms.Grid.GridSelectionChangingEventArgs e)
        {
            Syncfusion.Windows.Forms.Grid.GridRangeInfoList selectedRanges;
            if (grid.Model.Selections.GetSelectedRanges(out selectedRanges, false))
            {
                this.m_mouseDownPoint = grid.PointToClient(Control.MousePosition);
                int rowIndex;
                int colIndex;
                if (grid.PointToRowCol(this.m_mouseDownPoint, out rowIndex, out colIndex, -1))
                {
                    Syncfusion.Windows.Forms.Grid.GridRangeInfo queryRange = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(rowIndex, colIndex);
                    if (selectedRanges.AnyRangeIntersects(queryRange))
                    {
                        e.Cancel = true;
                        if (grid == this.GridAllAvailable)
                        {
                            this.m_ignoreClickOnAllAvailableGrid = true;
                        }
                        else
                        {
                            this.m_ignoreClickOnSelectedGrid = true;
                        }
                    }
                }
            }
            else
            {
                this.m_ignoreClickOnAllAvailableGrid = false;
            }
        }

        /// <summary>
        /// Add and Remove each need at least one selected row in their own source grid, plus a
        /// non-empty grid. The two All buttons need only a non-empty grid.
        /// </summary>
        private void updateButtonStates()
        {
            this.buttonRemove.Enabled = (this.gridSelected.Selections.GetSelectedRows(true, false).Count > 0) & (this.gridSelected.Model.RowCount > 0);
            this.buttonRemoveAll.Enabled = this.gridSelected.Model.RowCount > 0;
            this.buttonAdd.Enabled = (this.gridAllAvailable.Selections.GetSelectedRows(true, false).Count > 0) & (this.gridAllAvailable.Model.RowCount > 0);
            this.buttonAddAll.Enabled = this.gridAllAvailable.Model.RowCount > 0;
        }

        /// <summary>
        /// The drag helpers compare the grid they receive against these properties to pick the
        /// matching flag.
        /// </summary>
        public Syncfusion.Windows.Forms.Grid.GridDataBoundGrid GridAllAvailable
        {
            get
            {
                return this.gridAllAvailable;
            }
        }

        public Syncfusion.Windows.Forms.Grid.GridDataBoundGrid GridSelected
        {
            get
            {
                return this.gridSelected;
            }
        }
    }
}
