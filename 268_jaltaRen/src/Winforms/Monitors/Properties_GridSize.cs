/*
 * A settings page that copies the columns of an existing grid into a read-only, non-selectable
 * preview grid and lets the user set the header row height and one shared width for every column.
 * The Load event fills the two number boxes from the shared XceedGridMonitorState and the current
 * column widths, and only then attaches their change handlers. Each change resizes the preview and
 * raises ControlIsDirty. Save writes the header height and each column width back into the state
 * and fires a state change. XceedGridMonitorState must be assigned before Load runs, because Load
 * reads it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Grid.Collections;

using jaltaRen.Common;


namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Changes the size of the grid
	/// </summary>
	public class Properties_GridSize : UserControl, IPersistedControl
	{
        #region private variables
        /// <summary>
        /// isDirty
        /// </summary>
        private bool m_isDirty;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown valColumnHeight;
        private System.Windows.Forms.NumericUpDown valCommonWidth;
        private System.Windows.Forms.Label lblColumnHeight;
        private System.Windows.Forms.Label lblCommonWidth;
        private Xceed.Grid.GridControl gridControl1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.ComponentModel.Container components;
        #endregion

        #region properties

        /// <summary>
        /// XceedGridMonitorState
        /// </summary>
        public XceedGridMonitorState XceedGridMonitorState { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Properties_GridSize
        /// </summary>
        /// <param name="list"></param>
		public Properties_GridSize(ColumnList list)
		{
            InitializeComponent();

            ControlName = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.ColDimensionTitle;
            
 
            //Add columns to grid, and set column's width to current grid's column width
            foreach (Column column in list)
            {
                //Make sure that this is not a Column like "Combo" used to display images in the grid
                if (column.DataType != null)
                {
                    // The copy keeps the field name, data type, title and visibility, and turns
                    // grouping off, so the preview matches the source grid's layout.
                    Column newcolumn = new Column(column.FieldName, column.DataType) { CanBeGrouped = false, Title = column.Title };
                    newcolumn.Visible = column.Visible;

                    // The source width is copied so that Load can average the current widths to
                    // seed the shared-width box.
                    newcolumn.Width = column.Width;
                    gridControl1.Columns.Add(newcolumn);


                }
            }
            
        }


        #endregion

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_GridSize));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.valCommonWidth = new System.Windows.Forms.NumericUpDown();
            this.lblCommonWidth = new System.Windows.Forms.Label();
            this.valColumnHeight = new System.Windows.Forms.NumericUpDown();
            this.lblColumnHeight = new System.Windows.Forms.Label();
            this.gridControl1 = new Xceed.Grid.GridControl();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.valCommonWidth);
            this.groupBox1.Controls.Add(this.lblCommonWidth);
            this.groupBox1.Controls.Add(this.valColumnHeight);
            this.groupBox1.Controls.Add(this.lblColumnHeight);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // valCommonWidth
            // 
            resources.ApplyResources(this.valCommonWidth, "valCommonWidth");
            this.valCommonWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.valCommonWidth.Name = "valCommonWidth";
            // 
            // lblCommonWidth
            // 
            resources.ApplyResources(this.lblCommonWidth, "lblCommonWidth");
            this.lblCommonWidth.Name = "lblCommonWidth";
            // 
            // valColumnHeight
            // 
            resources.ApplyResources(this.valColumnHeight, "valColumnHeight");
            this.valColumnHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.valColumnHeight.Name = "valColumnHeight";
            // 
            // lblColumnHeight
            // 
            resources.ApplyResources(this.lblColumnHeight, "lblColumnHeight");
            this.lblColumnHeight.Name = "lblColumnHeight";
            // 
            // gridControl1
            // 
            this.gridControl1.AllowCellNavigation = false;
            this.gridControl1.DataRowTemplate = this.dataRowTemplate1;
            this.gridControl1.FixedColumnSplitter.Visible = false;
            this.gridControl1.FixedHeaderRows.Add(this.groupByRow1);
            this.gridControl1.FixedHeaderRows.Add(this.columnManagerRow1);
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ReadOnly = true;
            this.gridControl1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // dataRowTemplate1
            // 
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
            this.dataRowTemplate1.AccessibleDescription = global::jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.dataRowTemplate1.CanBeSelected = false;
            this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.RowSelector.AccessibleDescription = global::jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
            // 
            // groupByRow1
            // 
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
            this.groupByRow1.AccessibleDescription = global::jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
            this.groupByRow1.RowSelector.AccessibleDescription = global::jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
            this.columnManagerRow1.AccessibleDescription = global::jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AllowColumnResize = false;
            this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
            this.columnManagerRow1.RowSelector.AccessibleDescription = global::jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
            // 
            // Properties_GridSize
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.groupBox1);
            this.Name = "Properties_GridSize";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.Properties_GridSize_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IPersistedControl Members
        /// <summary>
        /// Cancel
        /// </summary>
        public void Cancel()
        {
             
        }
        /// <summary>
        /// ControlIsDirty
        /// </summary>
        public event EventHandler ControlIsDirty;
        /// <summary>
        /// ControlName
        /// </summary>
        [Localizable(true)]
        public string ControlName { get; set; }
        /// <summary>
        /// IsDirty
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            // Setting IsDirty directly does not raise ControlIsDirty; only MakeDirty does.
            set { m_isDirty = value; }
        }
        /// <summary>
        /// Save
        /// </summary>
        public void Save()
        {

            // Without a prior change through either number box, Save writes nothing and fires no
            // event.
            if (m_isDirty)
            {
                XceedGridMonitorState.ColumnManagerHeight=columnManagerRow1.Height;
                foreach (Column col in gridControl1.Columns)
                {
                    // The lookup uses the column's FieldName, so the state needs an entry for each
                    // preview column; the entry gets its new width and is then stored back under
                    // the same key.
                    ColumnStateInfo colStateInfo = (ColumnStateInfo)XceedGridMonitorState.ColumnStates[col.FieldName];
                    colStateInfo.ColumnWidth = col.Width;
                    XceedGridMonitorState.ColumnStates[col.FieldName] = colStateInfo;
                }
                // Listeners get the "MonitorProperties" tag after all widths and the header height
                // are stored.
                XceedGridMonitorState.FireStateChanged("MonitorProperties");
            }
        }

        /// <summary>
        /// MakeDirty
        /// </summary>
        private void MakeDirty()
        {
            // The flag is set before the event is raised, so handlers that read IsDirty already
            // see true.
            m_isDirty = true;
            if (ControlIsDirty != null)
            {
                ControlIsDirty(this, EventArgs.Empty);
            }
        }


        #endregion

        /// <summary>
        /// Properties_GridSize_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Properties_GridSize_Load(object sender, EventArgs e)
        {
            //Set ColumnManagerRowHeight
            columnManagerRow1.Height = XceedGridMonitorState.ColumnManagerHeight != 0 ? XceedGridMonitorState.ColumnManagerHeight : 55;
            // The height comes from the state, or 55 when the state holds 0, and it must lie
            // within the box's 0–10000 range. It is assigned before the handler is attached, so
            // this first fill does not mark the page dirty.
            valColumnHeight.Value = columnManagerRow1.Height;
            valColumnHeight.ValueChanged += new EventHandler(valColumnHeight_ValueChanged);
            columnManagerRow1.CanBeSelected = false;
            //Set new grid's content width
            int curWidth = gridControl1.Columns.Cast<Column>(). Sum(col => col.Width);
            // Integer division truncates; for example, widths 100, 150 and 81 sum to 331, and 331
            // / 3 gives 110.
            valCommonWidth.Value = Convert.ToInt32(curWidth / gridControl1.Columns.Count);
            // As with the height box, the handler is attached only after the value is seeded.
            valCommonWidth.ValueChanged += new EventHandler(valCommonWidth_ValueChanged);
        }
        /// <summary>
        /// valColumnHeight_ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void valColumnHeight_ValueChanged(object sender, EventArgs e)
        {
            MakeDirty();
            // The spinner's decimal is converted to an int pixel height for the header row.
            columnManagerRow1.Height = Convert.ToInt32(valColumnHeight.Value);
        }
        /// <summary>
        /// valCommonWidth_ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void valCommonWidth_ValueChanged(object sender, EventArgs e)
        {
            foreach (Column column in gridControl1.Columns)
            {
                // Hidden columns get the same width as visible ones, so Save stores the shared
                // width for every column.
                column.Width = Convert.ToInt32(valCommonWidth.Value);
            }
            MakeDirty();
            // The header height is applied again from its box, keeping the header row as set after
            // the columns are resized.
            columnManagerRow1.Height = Convert.ToInt32(valColumnHeight.Value);
        }
    }
}
