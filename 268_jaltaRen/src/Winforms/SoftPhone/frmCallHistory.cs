/*
 * Keeps one always-on-top window of call history records, stored in a typed DataSet that is bound
 * to an Xceed grid. The static methods reach that single form through getInstance, which creates
 * it on first use, and use it to add rows, clear them, show it or hide it. Rows are grouped by
 * Time into relative buckets computed by determineGroupMembership. Those int keys index
 * lstTimeGroupings for group titles, and lstBoxTerms supplies the call-type labels. Searching
 * hides rows by changing their visibility. QueryGroupKeys then gives hidden rows a null key, so
 * GroupAdded hides that group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Utils.Collections;

namespace jaltaRen.WinForms.SoftPhone {
	public class frmCallHistory : Form {
		/// <summary>
		/// The single instance used by all static methods; nothing in this class resets it, because
		/// a user close only hides the form.
		/// </summary>
		static frmCallHistory s_instance;
		/// <summary>
		/// Lets CustomViewer turn a raw cell value into the text it paints.
		/// </summary>
		delegate string getValueToDisplay(object cellValue);

		private System.ComponentModel.IContainer components = null;
		private CallHistory callHistoryData;
		private Xceed.Grid.GridControl gridControl1;
		private Xceed.Grid.DataBoundColumn colCallID;
		private Xceed.Grid.DataBoundColumn colDN;
		private Xceed.Grid.DataBoundColumn colType;
		private Xceed.Grid.DataBoundColumn colTime;
		private Xceed.Grid.DataBoundColumn colName;
		private Xceed.Grid.DataBoundColumn colNumber;
		private Xceed.Grid.DataBoundColumn colDuration;
		private Xceed.Grid.DataBoundColumn colACDPath;
		private Xceed.Grid.DataBoundColumn colReason;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1CallID;
		private Xceed.Grid.DataCell celldataRowTemplate1DN;
		private Xceed.Grid.DataCell celldataRowTemplate1Type;
		private Xceed.Grid.DataCell celldataRowTemplate1Time;
		private Xceed.Grid.DataCell celldataRowTemplate1Name;
		private Xceed.Grid.DataCell celldataRowTemplate1Number;
		private Xceed.Grid.DataCell celldataRowTemplate1Duration;
		private Xceed.Grid.DataCell celldataRowTemplate1ACDPath;
		private Xceed.Grid.DataCell celldataRowTemplate1Reason;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CallID;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DN;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Type;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Time;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Name;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Number;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Duration;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ACDPath;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Reason;
		private System.Windows.Forms.ListBox lstBoxTerms;
		private Xceed.Grid.Group group1;
		private Xceed.Grid.GroupManagerRow groupManagerRow1;
		private System.Windows.Forms.ListBox lstTimeGroupings;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbFindType;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnFind;
		
		public frmCallHistory () {
			InitializeComponent();
		}

		/// <summary>
		/// Creates the form on the first call and returns the same object afterwards, so records
		/// added before the first Show are kept.
		/// </summary>
		static frmCallHistory getInstance() {
			if (s_instance==null)
				s_instance = new frmCallHistory();
			return s_instance;
		}

		public static void ShowCallHistory() {
			frmCallHistory instance = frmCallHistory.getInstance();
			instance.Show();
			instance.BringToFront();
		}
		public static void HideCallHistory() {
			frmCallHistory instance = frmCallHistory.getInstance();
			instance.Hide();
		}
		public static void AddCallHistoryRecord(int callID, string DN, byte callType, DateTime callTime, string Name, string Number, int duration, string ACDPath, string strReason) {
			frmCallHistory instance = frmCallHistory.getInstance();
			// callHistoryData exists as soon as the constructor has run, so adding works even if
			// the form was never shown.
			instance.callHistoryData._CallHistory.AddCallHistoryRow(callID, DN, callType, callTime, Name, Number, duration, ACDPath, strReason);
		}
		public static void ClearAllRecords() {
			frmCallHistory instance = frmCallHistory.getInstance();
			instance.callHistoryData.Clear();
		}

		/// <summary>
		/// The viewers are attached here so they are in place before the grid first paints; index 0
		/// of cbFindType selects the Name search.
		/// </summary>
		private void frmCallHistory_Load(object sender, EventArgs e) {

			// Tell the gridControl to use the custom viewer 
			this.colType.CellViewer = new CustomViewer(new getValueToDisplay(getCallType));
			this.colDuration.CellViewer = new CustomViewer(new getValueToDisplay(getCallDuration));
			this.cbFindType.SelectedIndex = 0;
		}

		private string getCallType(object value) {
			// The cell must hold a boxed byte; values 0 to 2 pick the matching lstBoxTerms entry
			// and any other value shows as empty.
			switch((byte)value) {
				case (byte)0: return this.lstBoxTerms.Items[0].ToString();
				case (byte)1: return this.lstBoxTerms.Items[1].ToString();
				case (byte)2: return this.lstBoxTerms.Items[2].ToString();
				default: return string.Empty;
			}
		}
		private string getCallDuration(object value) {
			TimeSpan seconds = TimeSpan.FromSeconds((int)value);
			// Example: 3725 seconds gives TotalHours 1.03, floored to 1, then 2 minutes and 5
			// seconds, so "01:02:05"; flooring TotalHours lets 90000 seconds show 25 hours instead
			// of wrapping.
			return string.Format("{0:00}:{1:00}:{2:00}", System.Math.Floor(seconds.TotalHours), seconds.Minutes, seconds.Seconds);
		}

		private void gridControl1_QueryGroupKeys(object sender, Xceed.Grid.QueryGroupKeysEventArgs e) {
			// Iterate through each of the grouping columns 
			for (int i = 0; i < this.gridControl1.GroupTemplates.Count; i++) { 
				// Only visible data rows get a grouping value
				if (e.DataRow.Visible) { 
					// Request the value for the grouping column from the current grouped row 
					Group group = this.gridControl1.GroupTemplates[i];
					switch(group.GroupBy) {
						case "Type":
							// The key is the display string itself, so a group's title needs no
							// lookup in GroupAdded.
							e.GroupKeys[i] = this.lstBoxTerms.Items[(byte)e.DataRow.Cells[colType.FieldName].Value];
							break;
						case "Time":
							DateTime timeValue = (DateTime)e.DataRow.Cells[colTime.FieldName].Value;
							e.GroupKeys[i] = determineGroupMembership(timeValue);
							break;
					}
				} else {
					// Use null for all grouping values as the data row is invisible
					e.GroupKeys[i] = null;
				}
			}
		}
		/// <summary>
		/// Returns 0 to 12, an index into lstTimeGroupings where a higher value means more recent.
		/// dayDiff counts calendar days. remainOnSameWeek compares DayOfWeek values (Sunday 0 to
		/// Saturday 6), which aligns the buckets to Sunday-started weeks. Example: today Wednesday,
		/// a call 12 days ago on a Friday gives false, so 3; a call 10 days ago on a Sunday gives
		/// true, so 4.
		/// </summary>
		private int determineGroupMembership(DateTime timeValue) {
			TimeSpan span = DateTime.Now.Date - timeValue.Date;
			bool remainOnSameWeek = DateTime.Now.DayOfWeek >= timeValue.DayOfWeek;
			int dayDiff = (int)span.TotalDays;

			// Today
			if (dayDiff < 1)
				return 12;
			// Yesterday
			if (dayDiff < 2)
				return 11;
			// This week
			if (dayDiff < 7) {
				if (remainOnSameWeek) {
					// Saturday cannot reach this switch: with today also Saturday, dayDiff is
					// either 0 or at least 7. The days of today and yesterday were already taken
					// above.
					switch (timeValue.DayOfWeek) {
						case DayOfWeek.Friday:
							return 10;
						case DayOfWeek.Monday:
							return 6;
						case DayOfWeek.Sunday:
							return 5;
						case DayOfWeek.Thursday:
							return 9;
						case DayOfWeek.Tuesday:
							return 7;
						case DayOfWeek.Wednesday:
							return 8;
						default:
							throw new ApplicationException();
					}
				} else {
					// A weekday later than today's, within 7 days, lies before this Sunday, so it
					// joins the same bucket as the next tier.
					return 4;
				}
			}
			// Last week
			if (dayDiff < 14) {
				if (!remainOnSameWeek) {
					return 3;
				} else {
					return 4;
				}
			}
			// 2 Weeks ago
			if (dayDiff < 21) {
				if (!remainOnSameWeek) {
					return 2;
				} else {
					return 3;
				}
			}
			// 3 Weeks ago
			if (dayDiff < 28) {
				if (!remainOnSameWeek) {
					return 1;
				} else {
					return 2;
				}
			}
			// Since the start of last month
			DateTime startOfMonth = new DateTime(DateTime.Now.Date.AddMonths(-1).Year, DateTime.Now.Date.AddMonths(-1).Month, 1);
			if (timeValue.Date >= startOfMonth)
				return 1;
			// Older...
			return 0;
		}

		private void gridControl1_GroupAdded(object sender, Xceed.Grid.GroupAddedEventArgs e) {
			// Time groups take their title from lstTimeGroupings by their int key. A null key
			// comes only from rows hidden by a search, so that group is hidden; for other columns
			// the grid's own title is kept.
			if(e.Group.GroupBy == colTime.FieldName) {
				// Is this a named group?
				if(e.Group.Key != null) {
					e.Group.Title = this.lstTimeGroupings.Items[(int)e.Group.Key].ToString();
				} else {
					e.Group.Visible = false;
				}
			} else if(e.Group.Key == null) {
				e.Group.Visible = false;
			}
		}
		private void frmCallHistory_FormClosing(object sender, FormClosingEventArgs e) {
			// Only a user close is turned into a hide; other close reasons proceed. This keeps
			// s_instance a live form.
			if(e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				this.Hide();
			}
		}

		private void btnFind_Click(object sender, EventArgs e) {
			string strButtonTag = this.btnFind.Tag.ToString();
			int separator = strButtonTag.IndexOf('|');
			// btnFind.Tag holds both captions as "Find|Clear"; when the button shows the second
			// one, a click empties the text so performSearch shows every row again.
			if (this.btnFind.Text==strButtonTag.Substring(separator+1)) {
				this.txtSearch.Text = string.Empty;
			}
			performSearch();
		}
		private void txtSearch_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) {
				// Suppressing the key press keeps Enter from reaching the text box after the
				// search runs.
				e.SuppressKeyPress = true;
				performSearch();
			}
		}

		private void performSearch() {
			string buttonTag = this.btnFind.Tag.ToString();
			int separator = buttonTag.IndexOf('|');
			// The blank test trims the text, but matching uses it as typed. Name matches ignore
			// case; Number matches use the default culture-sensitive StartsWith.
			if (txtSearch.Text.Trim().Length>0) {
				this.btnFind.Text = buttonTag.Substring(separator+1);
				foreach (Xceed.Grid.DataRow row in gridControl1.DataRows) {
					bool display = true;
					switch(this.cbFindType.SelectedIndex) {
						case 0: display = row.Cells[colName.FieldName].Value.ToString().StartsWith(this.txtSearch.Text, StringComparison.CurrentCultureIgnoreCase); break;
						case 1: display = row.Cells[colNumber.FieldName].Value.ToString().StartsWith(this.txtSearch.Text); break;
					}
					row.Visible = display;
				}
			} else {
				this.btnFind.Text = buttonTag.Substring(0, separator);
				foreach (Xceed.Grid.DataRow row in gridControl1.DataRows) {
					row.Visible=true;
				}
			}
			// Regrouping makes QueryGroupKeys run again, so rows just hidden get null keys and end
			// up in the hidden group.
			gridControl1.UpdateGrouping();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid is sorted by Time descending and grouped by Time through group1; "Type" and
		/// "Time" are the GroupBy strings that QueryGroupKeys switches on.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCallHistory));
			this.callHistoryData = new CallHistory();
			this.gridControl1 = new Xceed.Grid.GridControl();
			this.colCallID = new Xceed.Grid.DataBoundColumn();
			this.colDN = new Xceed.Grid.DataBoundColumn();
			this.colType = new Xceed.Grid.DataBoundColumn();
			this.colTime = new Xceed.Grid.DataBoundColumn();
			this.colName = new Xceed.Grid.DataBoundColumn();
			this.colNumber = new Xceed.Grid.DataBoundColumn();
			this.colDuration = new Xceed.Grid.DataBoundColumn();
			this.colACDPath = new Xceed.Grid.DataBoundColumn();
			this.colReason = new Xceed.Grid.DataBoundColumn();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1CallID = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1DN = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Type = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Time = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Name = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Number = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Duration = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1ACDPath = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1Reason = new Xceed.Grid.DataCell();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1CallID = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1DN = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Type = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Time = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Name = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Number = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Duration = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1ACDPath = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1Reason = new Xceed.Grid.ColumnManagerCell();
			this.group1 = new Xceed.Grid.Group();
			this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
			this.lstBoxTerms = new System.Windows.Forms.ListBox();
			this.lstTimeGroupings = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbFindType = new System.Windows.Forms.ComboBox();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// callHistoryData
			// 
			this.callHistoryData.DataSetName = "CallHistory";
			this.callHistoryData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.Columns.Add(this.colCallID);
			this.gridControl1.Columns.Add(this.colDN);
			this.gridControl1.Columns.Add(this.colType);
			this.gridControl1.Columns.Add(this.colTime);
			this.gridControl1.Columns.Add(this.colName);
			this.gridControl1.Columns.Add(this.colNumber);
			this.gridControl1.Columns.Add(this.colDuration);
			this.gridControl1.Columns.Add(this.colACDPath);
			this.gridControl1.Columns.Add(this.colReason);
			this.gridControl1.DataMember = "CallHistory";
			this.gridControl1.DataRowTemplate = this.dataRowTemplate1;
			this.gridControl1.DataSource = this.callHistoryData;
			this.gridControl1.FixedColumnSplitter.Visible = false;
			this.gridControl1.FixedHeaderRows.Add(this.groupByRow1);
			this.gridControl1.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridControl1.GroupTemplates.Add(this.group1);
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ReadOnly = true;
			this.gridControl1.SortedColumns.AddRange(new Xceed.Grid.Column[] { this.colTime });
			this.gridControl1.GroupAdded += new Xceed.Grid.GroupAddedEventHandler(this.gridControl1_GroupAdded);
			this.gridControl1.QueryGroupKeys += new Xceed.Grid.QueryGroupKeysEventHandler(this.gridControl1_QueryGroupKeys);
			// 
			// colCallID
			// 
			resources.ApplyResources(this.colCallID, "colCallID");
			this.colCallID.Visible = false;
			this.colCallID.Initialize("CallID");
			// 
			// colDN
			// 
			resources.ApplyResources(this.colDN, "colDN");
			this.colDN.Initialize("DN");
			// 
			// colType
			// 
			resources.ApplyResources(this.colType, "colType");
			this.colType.Initialize("Type");
			// 
			// colTime
			// 
			resources.ApplyResources(this.colTime, "colTime");
			this.colTime.SortDirection = Xceed.Grid.SortDirection.Descending;
			this.colTime.Initialize("Time");
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.Initialize("Name");
			// 
			// colNumber
			// 
			resources.ApplyResources(this.colNumber, "colNumber");
			this.colNumber.Initialize("Number");
			// 
			// colDuration
			// 
			this.colDuration.CanBeGrouped = false;
			resources.ApplyResources(this.colDuration, "colDuration");
			this.colDuration.Initialize("Duration");
			// 
			// colACDPath
			// 
			resources.ApplyResources(this.colACDPath, "colACDPath");
			this.colACDPath.Initialize("ACDPath");
			// 
			// colReason
			// 
			resources.ApplyResources(this.colReason, "colReason");
			this.colReason.Initialize("Reason");
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1CallID);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1DN);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Type);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Time);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Name);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Number);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Duration);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1ACDPath);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1Reason);
			this.celldataRowTemplate1CallID.Initialize("CallID");
			this.celldataRowTemplate1DN.Initialize("DN");
			this.celldataRowTemplate1Type.Initialize("Type");
			this.celldataRowTemplate1Time.Initialize("Time");
			this.celldataRowTemplate1Name.Initialize("Name");
			this.celldataRowTemplate1Number.Initialize("Number");
			this.celldataRowTemplate1Duration.Initialize("Duration");
			this.celldataRowTemplate1ACDPath.Initialize("ACDPath");
			this.celldataRowTemplate1Reason.Initialize("Reason");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1CallID);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1DN);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Type);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Time);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Name);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Number);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Duration);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1ACDPath);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1Reason);
			this.cellcolumnManagerRow1CallID.Initialize("CallID");
			this.cellcolumnManagerRow1DN.Initialize("DN");
			this.cellcolumnManagerRow1Type.Initialize("Type");
			this.cellcolumnManagerRow1Time.Initialize("Time");
			this.cellcolumnManagerRow1Name.Initialize("Name");
			this.cellcolumnManagerRow1Number.Initialize("Number");
			this.cellcolumnManagerRow1Duration.Initialize("Duration");
			this.cellcolumnManagerRow1ACDPath.Initialize("ACDPath");
			this.cellcolumnManagerRow1Reason.Initialize("Reason");
			// 
			// group1
			// 
			this.group1.GroupBy = "Time";
			this.group1.HeaderRows.Add(this.groupManagerRow1);
			// 
			// lstBoxTerms
			// 
			this.lstBoxTerms.FormattingEnabled = true;
			this.lstBoxTerms.Items.AddRange(new object[] {
				resources.GetString("lstBoxTerms.Items"),
				resources.GetString("lstBoxTerms.Items1"),
				resources.GetString("lstBoxTerms.Items2")});
			resources.ApplyResources(this.lstBoxTerms, "lstBoxTerms");
			this.lstBoxTerms.Name = "lstBoxTerms";
			// 
			// lstTimeGroupings
			// 
			this.lstTimeGroupings.FormattingEnabled = true;
			this.lstTimeGroupings.Items.AddRange(new object[] {
				resources.GetString("lstTimeGroupings.Items"),
				resources.GetString("lstTimeGroupings.Items1"),
				resources.GetString("lstTimeGroupings.Items2"),
				resources.GetString("lstTimeGroupings.Items3"),
				resources.GetString("lstTimeGroupings.Items4"),
				resources.GetString("lstTimeGroupings.Items5"),
				resources.GetString("lstTimeGroupings.Items6"),
				resources.GetString("lstTimeGroupings.Items7"),
				resources.GetString("lstTimeGroupings.Items8"),
				resources.GetString("lstTimeGroupings.Items9"),
				resources.GetString("lstTimeGroupings.Items10"),
				resources.GetString("lstTimeGroupings.Items11"),
				resources.GetString("lstTimeGroupings.Items12")});
			resources.ApplyResources(this.lstTimeGroupings, "lstTimeGroupings");
			this.lstTimeGroupings.Name = "lstTimeGroupings";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cbFindType
			// 
			resources.ApplyResources(this.cbFindType, "cbFindType");
			this.cbFindType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFindType.FormattingEnabled = true;
			this.cbFindType.Items.AddRange(new object[] {
				resources.GetString("cbFindType.Items"),
				resources.GetString("cbFindType.Items1")});
			this.cbFindType.Name = "cbFindType";
			// 
			// txtSearch
			// 
			resources.ApplyResources(this.txtSearch, "txtSearch");
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
			// 
			// btnFind
			// 
			resources.ApplyResources(this.btnFind, "btnFind");
			this.btnFind.Name = "btnFind";
			this.btnFind.Tag = "Find|Clear";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// frmCallHistory
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.cbFindType);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstTimeGroupings);
			this.Controls.Add(this.lstBoxTerms);
			this.Controls.Add(this.gridControl1);
			this.MinimizeBox = false;
			this.Name = "frmCallHistory";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCallHistory_FormClosing);
			this.Load += new System.EventHandler(this.frmCallHistory_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Paints the text returned by the delegate instead of the raw cell value; the Type and
		/// Duration columns use it.
		/// </summary>
		private class CustomViewer : ICellViewer {
			getValueToDisplay m_getValueToDisplay = null;
			// Define the class that will contain the image and description 
			public CustomViewer(getValueToDisplay getValueFunction) {
				m_getValueToDisplay = getValueFunction;
			}

			// The grid will ask to GetFittedHeight() and GetFittedWidth() to all specific view 
			// as each cell may have its own viewer 
			public int GetFittedHeight(Cell cell, AutoHeightMode mode) { 
				return -1; 
			} 
			public int GetFittedWidth(Cell cell) { 
				return -1; 
			}

			public bool PaintCellValue(GridPaintEventArgs e, Xceed.Grid.Cell cell) { 
				// The copy of GenericDefault keeps the alignment changed here off the shared
				// default, so other callers are not affected.
				StringFormat drawFormat = new StringFormat(StringFormat.GenericDefault);
				drawFormat.Alignment = StringAlignment.Near;
				// Maps the grid's alignment onto the StringFormat; any other value keeps Near.
				switch(cell.HorizontalAlignment) {
					case Xceed.Grid.HorizontalAlignment.Center: drawFormat.Alignment = StringAlignment.Center; break;
					case Xceed.Grid.HorizontalAlignment.Left: drawFormat.Alignment = StringAlignment.Near; break;
					case Xceed.Grid.HorizontalAlignment.Right: drawFormat.Alignment = StringAlignment.Far; break;
				}
				
				// The colour always comes from the Normal-state style, whatever state the cell is
				// currently in.
				using(Brush brush = new SolidBrush(cell.GetDisplayVisualStyle(Xceed.Grid.VisualGridElementState.Normal).ForeColor)) {
					e.Graphics.DrawString(m_getValueToDisplay(cell.Value), cell.Font, brush, e.ClientRectangle, drawFormat);
				}
				drawFormat.Dispose();
				return true; 
			}
		}

	}
}
