/*
 * A schedule picker grid that binds to a view of a schedule table sorted by display name and maps
 * each grid row back to its typed schedule row through getScheduleRow. The public properties and
 * methods read or change row selection and report the schedule IDs involved. The Select/UnSelect
 * methods both change the grid's selection and return the IDs they leave in scope as a set.
 * Binding, re-sorting and the select methods all act on the same row selection, so callers should
 * read selection state after these calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;

namespace jaltaRen.CCS.Client.CustomControls
{
    public class ScheduleGridView : DataGridView
    {
        private IContainer components;
        private DataGridViewTextBoxColumn DisplayName;
        private DataGridViewCheckBoxColumn IsActive;

        public ScheduleGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IDs come back in the order of SelectedRows, and the array is empty when nothing is
        /// selected.
        /// </summary>
        public Guid[] SelectedScheduleIDs
        {
            get
            {
                List<Guid> schedules = new List<Guid>();
                foreach (DataGridViewRow row in SelectedRows)
                {
                    schedules.Add(getScheduleRow(row).ScheduleID);
                }
                return schedules.ToArray();
            }
        }

        /// <summary>
        /// Stops at the first active row; an empty grid gives false.
        /// </summary>
        public bool HasActiveSchedules
        {
            get
            {
                bool hasActiveSchedule = false;

                foreach (DataGridViewRow row in Rows)
                {
                    if (getScheduleRow(row).IsActive)
                    {
                        hasActiveSchedule = true;
                        break;
                    }
                }

                return hasActiveSchedule;
            }
        }

        /// <summary>
        /// With no rows, or no active rows, nothing fails the check, so the result is true.
        /// </summary>
        public bool AllActiveSchedulesSelected
        {
            get
            {
                bool allActiveSchedulesSelected = true;
                foreach (DataGridViewRow row in Rows)
                {
                    if (getScheduleRow(row).IsActive && !row.Selected)
                    {
                        allActiveSchedulesSelected = false;
                        break;
                    }
                }

                return allActiveSchedulesSelected;
            }
        }

        /// <summary>
        /// An empty row filter keeps all rows, and CurrentRows leaves out deleted ones. Selection
        /// is cleared after binding so the grid starts with no row selected.
        /// </summary>
        public void BindScheduleTableAndSetColumns(tblScheduleDataTable scheduleTable)
        {
            DataView view = new DataView(scheduleTable,
                                                   string.Empty, "DisplayName",
                                                   DataViewRowState.CurrentRows);

            DataSource = view;

            ClearSelection();
        }

        /// <summary>
        /// Marks each active row selected and each inactive one unselected. The returned set holds
        /// the IDs of the active rows.
        /// </summary>
        public HashSet<Guid> SelectOnlyAndAllActiveSchedules()
        {
            HashSet<Guid> selectedScheduleIDs = new HashSet<Guid>();
            foreach (DataGridViewRow row in Rows)
            {
                tblScheduleRow scheduleRow = getScheduleRow(row);
                if (scheduleRow.IsActive)
                {
                    selectedScheduleIDs.Add(scheduleRow.ScheduleID);
                    row.Selected = true;
                }
                else
                {
                    if (row.Selected)
                    {
                        row.Selected = false;
                    }
                }
            }

            return selectedScheduleIDs;
        }

        /// <summary>
        /// Only rows whose ID differs are unselected, and the kept row is not selected here. The
        /// set holds scheduleToIgnore only if that ID appears in the grid, so it is empty when the
        /// ID is absent.
        /// </summary>
        public HashSet<Guid> UnSelectOtherSchedules(Guid scheduleToIgnore)
        {
            HashSet<Guid> selectedScheduleIDs = new HashSet<Guid>();
            foreach (DataGridViewRow row in Rows)
            {
                tblScheduleRow scheduleRow = getScheduleRow(row);
                if (scheduleRow.ScheduleID != scheduleToIgnore)
                {
                    row.Selected = false;
                }
                else
                {
                    selectedScheduleIDs.Add(scheduleRow.ScheduleID);
                }
            }

            return selectedScheduleIDs;
        }

        /// <summary>
        /// Unlike SelectOnlyAndAllActiveSchedules, active rows keep their current state. The set
        /// holds only those active rows that were already selected.
        /// </summary>
        public HashSet<Guid> UnSelectInactiveSchedules()
        {
            HashSet<Guid> activeSchedules = new HashSet<Guid>();
            foreach (DataGridViewRow row in Rows)
            {
                tblScheduleRow scheduleRow = getScheduleRow(row);
                if (!scheduleRow.IsActive)
                {
                    row.Selected = false;
                }
                else
                {
                    if (row.Selected)
                    {
                        activeSchedules.Add(scheduleRow.ScheduleID);
                    }
                }
            }

            return activeSchedules;
        }

        /// <summary>
        /// Bound rows arrive as a DataRowView when the source is a DataView, as in
        /// BindScheduleTableAndSetColumns, or as a DataRow otherwise. The result is null when the
        /// bound item is neither kind or not a tblScheduleRow.
        /// </summary>
        private tblScheduleRow getScheduleRow(DataGridViewRow gridViewRow)
        {
            tblScheduleRow scheduleRow = null;

            if (gridViewRow.DataBoundItem is DataRowView)
            {
                scheduleRow = ((DataRowView)gridViewRow.DataBoundItem).Row as tblScheduleRow;
            }
            else if (gridViewRow.DataBoundItem is DataRow)
            {
                scheduleRow = gridViewRow.DataBoundItem as tblScheduleRow;
            }

            return scheduleRow;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void ScheduleGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Negative indices mean a header cell, which has no schedule text.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // The column name comes from the shared schema rather than a literal, so the check
            // matches whatever the bound column is called there.
            string displayNameColumnName = SchedulingData.Instance.ConfigurationData.tblSchedule.DisplayNameColumn.ColumnName;
            if (Columns[e.ColumnIndex].Name == displayNameColumnName)
            {
                // Shows the full name as a tooltip, because the Name column is fixed at 200 pixels
                // and cannot be resized.
                e.ToolTipText = Rows[e.RowIndex].Cells[displayNameColumnName].FormattedValue.ToString();
            }
        }
        private void ScheduleGridView_Sorted(object sender, EventArgs e)
        {
            // Any selection is dropped each time the user re-sorts by a column header.
            ClearSelection();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two read-only columns bound by DataPropertyName to DisplayName and IsActive, then
        /// disables adding, deleting and resizing rows and columns.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.DisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DisplayName
            // 
            this.DisplayName.DataPropertyName = "DisplayName";
            this.DisplayName.HeaderText = "Name";
            this.DisplayName.Name = "DisplayName";
            this.DisplayName.ReadOnly = true;
            this.DisplayName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DisplayName.Width = 200;
            // 
            // IsActive
            // 
            this.IsActive.DataPropertyName = "IsActive";
            this.IsActive.HeaderText = "Active";
            this.IsActive.Name = "IsActive";
            this.IsActive.ReadOnly = true;
            this.IsActive.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IsActive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IsActive.Width = 63;
            // 
            // ScheduleGridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DisplayName,
            this.IsActive});
            this.MultiSelect = false;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Size = new System.Drawing.Size(260, 140);
            this.Sorted += new System.EventHandler(this.ScheduleGridView_Sorted);
            this.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.ScheduleGridView_CellToolTipTextNeeded);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
