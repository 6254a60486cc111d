/*
 * Property page that lists a chart monitor's constant (trend) lines in a read-only grid and lets
 * the user add, edit and delete them through a dialog. On load it builds m_constantLines from the
 * chart's trend lines. Every change goes to that collection, after which updateGrid rebinds the
 * grid and the ControlIsDirty event fires. Save, when the page is dirty, rewrites the chart's
 * trend lines and the monitor state's parallel color, text, thickness and value lists from the
 * collection. MonitorState must be set to a ChartMonitorState before the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Media;
using Visifire.Charts;
using Xceed.Grid;
using Color = System.Drawing.Color;
using Properties_ConstantLineDialog = jaltaRen.WinForms.Monitors.Properties_ConstantLineDialog;
using MonitorNames = jaltaRen.WinForms.Monitors.Resources;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
    public class Properties_ChartConstantLines : System.Windows.Forms.UserControl, IMonitorPersistedControl
	{
		/// <summary>
		/// Working set of lines shown in the grid; the chart changes only when updateChart copies
		/// these back.
		/// </summary>
		private jaltaRen.WinForms.Monitors.Charts.ConstantLineExCollection m_constantLines;

		#region Constructors
		public Properties_ChartConstantLines()
		{
			// Set before InitializeComponent, so the licence is in place when the grid control is
			// created.
			Xceed.Grid.Licenser.LicenseKey = "<XCEED_GRID_LICENSE_KEY>";

			InitializeComponent();

			this.ControlName = Strings.ConstantLineMenu;
        }
		#endregion

		#region Public Properties
        /// <summary>
        /// Raised when the control becomes dirty
        /// </summary>
        public event EventHandler ControlIsDirty = null;
        [Localizable(true)]
        public string ControlName
        {
            get;
            set;
        }

		public bool IsDirty
		{
			get;
		    set;
		}

	    public jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.MonitorState MonitorState
	    {
	        get;
	        set;
	    }
	    #endregion Public Properties

		#region Holder Methods
		public void Cancel()
		{
		}

		/// <summary>
		/// Cancel does nothing, so unsaved edits stay in m_constantLines; Save pushes them to the
		/// chart only if a button handler set IsDirty.
		/// </summary>
		public void Save()
		{
			if (this.IsDirty)
			{
				this.updateChart();
			}
		}
		#endregion Hold Methods

		#region  Machine generated code
		private Xceed.Grid.GridControl gridControl1;

		private Xceed.Grid.DataRow dataRowTemplate1;

		private Xceed.Grid.GroupByRow groupByRow1;

		private Xceed.Grid.ColumnManagerRow columnManagerRow1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Casts MonitorState; throws InvalidCastException if the state is not a chart monitor
        /// state.
        /// </summary>
        private jaltaRen.WinForms.Monitors.Charts.ChartMonitorState ChartMonitorState
        {
            get { return (jaltaRen.WinForms.Monitors.Charts.ChartMonitorState)MonitorState; }
        }
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private readonly System.ComponentModel.Container components;

		private void Properties_ChartConstantLines_Load(object sender, EventArgs e)
		{
            // The grid cannot be built without a state, so a missing one is reported at once.
            if (MonitorState == null)
				throw new ArgumentException("MonitorState is null.");

            m_constantLines = jaltaRen.WinForms.Monitors.Charts.ConstantLineExCollection.FromChartConstantLineCollection(ChartMonitorState.Chart.TrendLines);
			this.gridControl1.DataSource = m_constantLines;

			this.updateGrid();
		}

		/// <summary>
		/// Rebinds the grid to an array snapshot of m_constantLines and reapplies the column
		/// titles, widths and viewers. Columns are addressed by position: 0 name, 1 text, 2 value,
		/// 3 color, 4 width.
		/// </summary>
		private void updateGrid()
		{
			this.gridControl1.BeginInit();

			// Binding an empty list first drops the old rows, so the snapshot is always bound as a
			// new source.
			this.gridControl1.DataSource = new System.Collections.ArrayList();
			this.gridControl1.DataSource = m_constantLines.ToArray();

			gridControl1.Columns[0].Title = MonitorNames.Columnnames.Name_Header; 
			gridControl1.Columns[0].Width = 50;
			gridControl1.Columns[0].HorizontalAlignment = HorizontalAlignment.Center;

			gridControl1.Columns[1].Title = MonitorNames.Columnnames.Text_Header;
            gridControl1.Columns[1].Width = 75;
			gridControl1.Columns[1].HorizontalAlignment = HorizontalAlignment.Center;

			gridControl1.Columns[2].Title = MonitorNames.Columnnames.Value_Header;
			gridControl1.Columns[2].Width = 50;
			gridControl1.Columns[2].HorizontalAlignment = HorizontalAlignment.Center;

		    // Values show as plain doubles unless the monitored statistic is a TimeSpan.
		    gridControl1.Columns[2].CellViewer = new jaltaRen.WinForms.CustomControls.XceedTimeSpanViewer() {DisplayAsDouble = ChartMonitorState.StatSelectionType != typeof (TimeSpan)};

            gridControl1.Columns[3].Title = MonitorNames.Columnnames.Color_Header;
            gridControl1.Columns[3].Width = 50;
			gridControl1.Columns[3].HorizontalAlignment = HorizontalAlignment.Center;
			gridControl1.Columns[3].CellViewer = new jaltaRen.WinForms.CustomControls.XceedColorViewer();

			gridControl1.Columns[4].Title = MonitorNames.Columnnames.Width_Header;
			// Only the last column is sized to fit its contents instead of getting a fixed width.
			gridControl1.Columns[4].Width = gridControl1.Columns[4].GetFittedWidth();
			gridControl1.Columns[4].HorizontalAlignment = HorizontalAlignment.Center;

			this.gridControl1.EndInit();
		}

		/// <summary>
		/// Rebuilds the chart's trend lines and the four parallel lists in the monitor state from
		/// m_constantLines. All of them are cleared first and filled in the same loop, so index i
		/// in each list describes line i; with two lines, each list ends with two entries.
		/// </summary>
		private void updateChart()
		{
		    ChartMonitorState.TrendLineColor.Clear();
            ChartMonitorState.TrendLineText.Clear();
            ChartMonitorState.TrendLineThickness.Clear();
            ChartMonitorState.TrendLineValue.Clear();

			ChartMonitorState.Chart.TrendLines.Clear();
			var lines = jaltaRen.WinForms.Monitors.Charts.ConstantLineExCollection.FromConstantLineExCollection(this.m_constantLines);

			for (var lineIndex = 0; lineIndex < lines.Length; lineIndex++)
			{
				ChartMonitorState.Chart.TrendLines.Add(lines[lineIndex]);

                // Assumes each line color is a SolidColorBrush and copies its alpha, red, green
                // and blue bytes into a System.Drawing color.
                ChartMonitorState.TrendLineColor.Add(Color.FromArgb(((SolidColorBrush)lines[lineIndex].LineColor).Color.A, ((SolidColorBrush)lines[lineIndex].LineColor).Color.R, ((SolidColorBrush)lines[lineIndex].LineColor).Color.G, ((SolidColorBrush)lines[lineIndex].LineColor).Color.B));
                ChartMonitorState.TrendLineText.Add(lines[lineIndex].LabelText);
                ChartMonitorState.TrendLineThickness.Add(lines[lineIndex].LineThickness);
                ChartMonitorState.TrendLineValue.Add((double)lines[lineIndex].Value);
			}
		}

		/// <summary>
		/// Returns the line in m_constantLines whose Name matches the grid's current row, or null
		/// when there is no current row or no match. Only the name is used to match, which relies
		/// on the unique names that button_Add_Click assigns.
		/// </summary>
		private jaltaRen.WinForms.Monitors.Charts.ConstantLineEx getSelected()
		{
			jaltaRen.WinForms.Monitors.Charts.ConstantLineEx retValue = null;

            var currentRow = (DataRow)gridControl1.CurrentRow;
			if (currentRow != null)
			{
				var actualTr = new jaltaRen.WinForms.Monitors.Charts.ConstantLineEx
				               	{
				               		Name = currentRow.Cells["Name"].Value as string, 
                                    Color = (Color)currentRow.Cells["Color"].Value , 
                                    Text = (string)currentRow.Cells["Text"].Value , 
                                    Value = (double)currentRow.Cells["Value"].Value ,
                                    Width = (int)currentRow.Cells["Width"].Value
				               	};

				foreach (var line in m_constantLines)
				{
					if (line.Name == actualTr.Name)
					{
						retValue = line;
						break;
					}
				}
			}

			return retValue;
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			var dlg = new Properties_ConstantLineDialog();
            if (ChartMonitorState.StatSelectionType == typeof(TimeSpan))
			{
				//set this flag to make sure any TimeSpan is displayed in a TimeSpan format
				dlg.DisplayValueAsTimeSpan = true;
			}

			var result = dlg.ShowDialog(this);

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				var newCL = dlg.ConstantLine;
                // The name comes from the count. For example, with three lines it is "Line 4".
                // If that name is taken, the number goes up until the name is free.
                var lineNumber = this.m_constantLines.Count + 1;
                var nameTaken = true;
                while (nameTaken)
                {
                    // Cleared before each scan, so the loop ends only after a full pass finds no
                    // clash with the current number.
                    nameTaken = false;
                    foreach (var line in m_constantLines)
                    {
                        if (line.Name == "Line " + lineNumber.ToString())
                        {
                            nameTaken = true;
                            lineNumber++;
                            break;
                        }
                    }
                }
                newCL.Name = "Line " + lineNumber.ToString();
				m_constantLines.Add(dlg.ConstantLine);

				this.updateGrid();

				// Listeners are told first, then IsDirty is set so the next Save writes the lines
				// to the chart.
				if (ControlIsDirty != null)
				{
                    ControlIsDirty(this, null);
				}

				this.IsDirty = true;
			}
		}

		/// <summary>
		/// Hands the selected line object to the dialog. On OK only the grid is rebuilt from
		/// m_constantLines; nothing is copied back from the dialog.
		/// </summary>
		private void button_Edit_Click(object sender, EventArgs e)
		{
			var dlg = new Properties_ConstantLineDialog();
			dlg.ConstantLine = this.getSelected();
            if (ChartMonitorState.StatSelectionType == typeof(TimeSpan))
			{
				//set this flag to make sure any TimeSpan is displayed in a TimeSpan format
				dlg.DisplayValueAsTimeSpan = true;
			}

			var result = dlg.ShowDialog(this);

			if (result == System.Windows.Forms.DialogResult.OK)
			{
				this.updateGrid();

				if (ControlIsDirty != null)
				{
					ControlIsDirty(this, null);
				}

			    IsDirty = true;
			}
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			var selected = this.getSelected();

			// Does nothing when no row is current or the row's name matches no line.
			if (selected != null)
			{
				this.m_constantLines.Remove(selected);

				this.updateGrid();

                if (ControlIsDirty != null)
                {
                    ControlIsDirty(this, null);
                }

                IsDirty = true;
			}
		}

		/// <summary>
		/// The grid is read-only and its columns cannot be reordered or sorted, so rows change only
		/// through the three buttons.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_ChartConstantLines));
			this.gridControl1 = new Xceed.Grid.GridControl();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.button_Delete = new System.Windows.Forms.Button();
			this.button_Edit = new System.Windows.Forms.Button();
			this.button_Add = new System.Windows.Forms.Button();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.DataRowTemplate = this.dataRowTemplate1;
			this.gridControl1.FixedColumnSplitter.Visible = false;
			this.gridControl1.FixedHeaderRows.Add(this.groupByRow1);
			this.gridControl1.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ReadOnly = true;
			// 
			// dataRowTemplate1
			// 
			resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
			this.dataRowTemplate1.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
			this.dataRowTemplate1.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
			// 
			// groupByRow1
			// 
			resources.ApplyResources(this.groupByRow1, "groupByRow1");
			this.groupByRow1.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
			this.groupByRow1.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
			this.groupByRow1.Visible = false;
			// 
			// columnManagerRow1
			// 
			resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
			this.columnManagerRow1.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.AllowColumnResize = true;
			this.columnManagerRow1.AllowSort = false;
			this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
			this.columnManagerRow1.RowSelector.AccessibleDescription = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
			this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
			// 
			// button_Delete
			// 
			resources.ApplyResources(this.button_Delete, "button_Delete");
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// button_Edit
			// 
			resources.ApplyResources(this.button_Edit, "button_Edit");
			this.button_Edit.Name = "button_Edit";
			this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
			// 
			// button_Add
			// 
			resources.ApplyResources(this.button_Add, "button_Add");
			this.button_Add.Name = "button_Add";
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);

			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.button_Edit);
			this.Controls.Add(this.button_Add);
			this.Controls.Add(this.gridControl1);
			this.Name = "Properties_ChartConstantLines";
            resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.Properties_ChartConstantLines_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.Button button_Edit;
		private System.Windows.Forms.Button button_Add;
	}
}
