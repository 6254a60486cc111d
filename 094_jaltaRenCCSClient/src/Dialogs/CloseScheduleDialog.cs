/*
 * Lists the schedules that are currently loaded and unloads the ones the user selects, showing
 * progress while it runs. The constructor builds a table of the loaded schedules' configuration
 * rows and binds it to the grid. A single flag makes the grid selection and the Select All check
 * box update each other without looping, and it stays off until the grid first becomes visible.
 * Close subscribes to the unloading progress event, unloads the selected IDs, unsubscribes, and
 * returns OK.
 */
using System;
using System.Windows.Forms;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using static jaltaRen.CCS.Data.TimeEventData;

namespace jaltaRen.CCS.Client.Dialogs
{
    public partial class CloseScheduleDialog : Form
    {
		#region Fields (1) 

        /// <summary>
        /// Starts true so that selection events fired while the grid is bound do nothing; the
        /// VisibleChanged handler switches processing on.
        /// </summary>
        private bool m_selectAllNoProcessing = true;

		#endregion Fields 

		#region Constructors (1) 

		public CloseScheduleDialog()
		{
            InitializeComponent();

            // Keeps the form short while the progress bar is hidden; Close grows it to 277.
            this.Height = 250;

            scheduleGridView1.MultiSelect = true;
            scheduleGridView1.VisibleChanged += new EventHandler(scheduleGridView1_VisibleChanged);

            bindScheduleTable();
		}

		#endregion Constructors 

        #region Methods (7) 

        // Private Methods (7) 

        private void bindScheduleTable()
        {
            // Clone copies only the schema, so the table starts empty and the shared configuration
            // table is left untouched.
            tblScheduleDataTable newScheduleTable =
                SchedulingData.Instance.ConfigurationData.tblSchedule.Clone() as tblScheduleDataTable;

            foreach (tblLoadedScheduleRow schedRow in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
            {
                newScheduleTable.ImportRow(
                    SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(schedRow.ScheduleID));
            }

            // ImportRow keeps each source row's state, so accepting marks every copied row as
            // unchanged.
            newScheduleTable.AcceptChanges();

            scheduleGridView1.BindScheduleTableAndSetColumns(newScheduleTable);
        }

        private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_selectAllNoProcessing)
            {
                // Set first so that the SelectionChanged events raised by SelectAll or
                // ClearSelection do not write back to this check box.
                m_selectAllNoProcessing = true;

                if (selectAllCheckBox.Checked)
                {
                    scheduleGridView1.SelectAll();
                }
                else
                {
                    scheduleGridView1.ClearSelection();
                }

                m_selectAllNoProcessing = false;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Disable controls
            scheduleGridView1.Enabled = false;
            buttonClose.Enabled = false;
            buttonCancel.Enabled = false;
            selectAllCheckBox.Enabled = false;

            // Get the selected schedule Ids
            Guid[] scheduleIds = scheduleGridView1.SelectedScheduleIDs;

            //Show progress bar and set dimensions
            scheduleDownloadProgress.Visible = true;
            scheduleDownloadProgress.Minimum = 0;
            // The schedule count is not known yet; the progress handler replaces this with the
            // reported total.
            scheduleDownloadProgress.Maximum = 8; //Arbitrary
            scheduleDownloadProgress.Value = 0;
            this.Height = 277;

            // Add progress handler before starting backgroud process
            SchedulingData.Instance.SchedulesUnloadingProgress += new SchedulesUnLoadingProgressHandler(SchedulingData_SchedulesUnloadingProgress);
            // Close schedules
            SchedulingData.Instance.UnloadSchedules(scheduleIds, false, false);
            // remove progress handler after background process
            SchedulingData.Instance.SchedulesUnloadingProgress -= new SchedulesUnLoadingProgressHandler(SchedulingData_SchedulesUnloadingProgress);

            // Close form
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SchedulingData_SchedulesUnloadingProgress(int current, int total)
        {
            // Invoke runs the update on the form's thread, whichever thread raises the event.
            this.Invoke((MethodInvoker)(() => { scheduleDownloadProgress.Maximum = total; scheduleDownloadProgress.Value = current; }));
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void scheduleGridView1_VisibleChanged(object sender, EventArgs e)
        {
            scheduleGridView1.ClearSelection();
            // so that selecting it will do the enabling/disabling
            m_selectAllNoProcessing = false;
        }

        private void scheduleGridView1_SelectionChanged(object sender, EventArgs e)
        {
            int numRowsSelected = scheduleGridView1.SelectedRows.Count;
            buttonClose.Enabled = (numRowsSelected > 0);

            if (!m_selectAllNoProcessing)
            {
                m_selectAllNoProcessing = true;
                // For example, with 3 rows, selecting all 3 checks the box and selecting 2 clears
                // it; the flag stops the CheckedChanged handler from changing the selection in
                // turn.
                selectAllCheckBox.Checked = (numRowsSelected == scheduleGridView1.Rows.Count);
                m_selectAllNoProcessing = false;
            }
        }

        #endregion Methods 
    }
}
