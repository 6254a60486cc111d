/*
 * Shows a dialog where the user picks a date range, schedules and event types for a mass delete,
 * and keeps those choices consistent with each other. The constructor opens a MassDelete server
 * update, and Cancel cancels it. OK subscribes to the progress and completion events of
 * SchedulingData.Instance and starts a background thread. That thread reads the selections through
 * Invoke, because the controls belong to the UI thread. The event handlers also marshal back with
 * Invoke to move the progress bar and, on completion, unsubscribe and close with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs {
	public partial class MassDeleteDialog : Form {
		/// <summary>
		/// Set while the list handler syncs the All Schedules box, so
		/// checkBoxAllSchedules_CheckedChanged does not re-check or uncheck every item in response.
		/// </summary>
		bool m_singleChange;

		public MassDeleteDialog() {
			InitializeComponent();

			// The server update begins as soon as the dialog is built, which is why
			// buttonCancel_Click must cancel it.
			ServerUpdateManager.BeginSendServerUpdate(jaltaRen.CCS.Common.DataUpdateType.MassDelete);
			// Current schedule rows are sorted by DisplayName, and only schedules that also appear
			// in tblLoadedSchedule are listed.
			foreach (DataRowView drv in new System.Data.DataView(jaltaRen.CCS.Data.SchedulingData.Instance.ConfigurationData.tblSchedule, string.Empty, "DisplayName", System.Data.DataViewRowState.CurrentRows)) {
				var schedRow = drv.Row as jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow;

				if (jaltaRen.CCS.Data.SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(schedRow.ScheduleID) != null) {
					checkedListBoxSchedules.Items.Add(new ScheduleItem(schedRow));
				}
			}

			// Every listed schedule starts checked, to agree with All Schedules, which starts
			// checked.
			for (int i = 0; i < checkedListBoxSchedules.Items.Count; i++)
				checkedListBoxSchedules.SetItemChecked(i, true);

			// Shrinks the form so the progress bar below the buttons stays out of view until OK
			// enlarges it.
			Height = 362;
		}

		/// <summary>
		/// While Unlocked Shifts is checked, Unlocked Breaks and Unlocked Jobs are forced checked
		/// and locked. Unchecking it frees and clears them. Changing them raises
		/// checkBox_CheckedChanged, so OK is re-evaluated through that path.
		/// </summary>
		private void checkBoxUnlockedShifts_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxUnlockedShifts.Checked) {
				checkBoxUnlockedBreaks.Enabled = false;
				checkBoxUnlockedBreaks.Checked = true;

				checkBoxUnlockedJobs.Enabled = false;
				checkBoxUnlockedJobs.Checked = true;
			}
			else {
				checkBoxUnlockedBreaks.Enabled = true;
				checkBoxUnlockedBreaks.Checked = false;

				checkBoxUnlockedJobs.Enabled = true;
				checkBoxUnlockedJobs.Checked = false;
			}
		}

		/// <summary>
		/// Mirrors the unlocked rule for the locked shift, break and job boxes.
		/// </summary>
		private void checkBoxLockedShifts_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxLockedShifts.Checked) {
				checkBoxLockedBreaks.Enabled = false;
				checkBoxLockedBreaks.Checked = true;

				checkBoxLockedJobs.Enabled = false;
				checkBoxLockedJobs.Checked = true;
			}
			else {
				checkBoxLockedBreaks.Enabled = true;
				checkBoxLockedBreaks.Checked = false;

				checkBoxLockedJobs.Enabled = true;
				checkBoxLockedJobs.Checked = false;
			}
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e) {
			buttonOK.Enabled = verifyOKEnable();
		}

		/// <summary>
		/// Returns false when no event type is checked. It also returns false when only shift,
		/// break or job types are checked and no schedule is. For example, Locked Jobs alone with
		/// zero schedules checked disables OK, while adding Locked Timeoffs enables it again.
		/// </summary>
		private bool verifyOKEnable() {
			bool retVal = true;

			if (checkBoxUnlockedBreaks.Checked == false &&
			   checkBoxUnlockedJobs.Checked == false &&
			   checkBoxUnlockedShifts.Checked == false &&
			   checkBoxUnlockedTimeoffs.Checked == false &&
			   checkBoxUnlockedUnavailables.Checked == false &&
			   checkBoxLockedBreaks.Checked == false &&
			   checkBoxLockedJobs.Checked == false &&
			   checkBoxLockedShifts.Checked == false &&
			   checkBoxLockedTimeoffs.Checked == false &&
			   checkBoxLockedUnavailables.Checked == false)
				retVal = false;

			if (checkBoxUnlockedBreaks.Checked == true ||
			   checkBoxUnlockedJobs.Checked == true ||
			   checkBoxUnlockedShifts.Checked == true ||
			   checkBoxLockedBreaks.Checked == true ||
			   checkBoxLockedJobs.Checked == true ||
			   checkBoxLockedShifts.Checked == true)
				if (checkBoxUnlockedTimeoffs.Checked == false &&
				   checkBoxUnlockedUnavailables.Checked == false &&
				   checkBoxLockedTimeoffs.Checked == false &&
				   checkBoxLockedUnavailables.Checked == false &&
				   checkedListBoxSchedules.CheckedIndices.Count <= 0)
					retVal = false;

			return retVal;
		}

		/// <summary>
		/// Skipped when the change came from the list itself. Otherwise it pushes the new state to
		/// every item. With no schedule checked, all shift, break and job boxes are cleared and
		/// disabled, because those types need a schedule.
		/// </summary>
		private void checkBoxAllSchedules_CheckedChanged(object sender, EventArgs e) {
			if (m_singleChange == false) {
				for (int i = 0; i < checkedListBoxSchedules.Items.Count; i++)
					checkedListBoxSchedules.SetItemChecked(i, checkBoxAllSchedules.Checked);

				buttonOK.Enabled = verifyOKEnable();

				if (checkedListBoxSchedules.CheckedItems.Count > 0) {
					checkBoxUnlockedShifts.Enabled = true;
					checkBoxLockedShifts.Enabled = true;
					checkBoxUnlockedBreaks.Enabled = true;
					checkBoxLockedBreaks.Enabled = true;
					checkBoxUnlockedJobs.Enabled = true;
					checkBoxLockedJobs.Enabled = true;
				}
				else if (checkedListBoxSchedules.CheckedItems.Count <= 0) {
					checkBoxUnlockedShifts.Checked = false;
					checkBoxUnlockedShifts.Enabled = false;
					checkBoxLockedShifts.Checked = false;
					checkBoxLockedShifts.Enabled = false;

					checkBoxUnlockedBreaks.Checked = false;
					checkBoxUnlockedBreaks.Enabled = false;
					checkBoxLockedBreaks.Checked = false;
					checkBoxLockedBreaks.Enabled = false;

					checkBoxUnlockedJobs.Checked = false;
					checkBoxUnlockedJobs.Enabled = false;
					checkBoxLockedJobs.Checked = false;
					checkBoxLockedJobs.Enabled = false;
				}
			}
		}

		/// <summary>
		/// All Schedules is checked only when every item is checked. For example, 3 of 4 checked
		/// leaves it unchecked. The flag stops that assignment from cascading back over the items.
		/// </summary>
		private void checkedListBoxSchedules_SelectedIndexChanged(object sender, EventArgs e) {
			m_singleChange = true;
			checkBoxAllSchedules.Checked = checkedListBoxSchedules.CheckedIndices.Count == checkedListBoxSchedules.Items.Count;
			m_singleChange = false;
			buttonOK.Enabled = verifyOKEnable();

			if (checkedListBoxSchedules.CheckedItems.Count > 0) {
				checkBoxUnlockedShifts.Enabled = true;
				checkBoxLockedShifts.Enabled = true;
				checkBoxUnlockedBreaks.Enabled = true;
				checkBoxLockedBreaks.Enabled = true;
				checkBoxUnlockedJobs.Enabled = true;
				checkBoxLockedJobs.Enabled = true;
			}
			else if (checkedListBoxSchedules.CheckedItems.Count == 0) {
				checkBoxUnlockedShifts.Checked = false;
				checkBoxUnlockedShifts.Enabled = false;
				checkBoxLockedShifts.Checked = false;
				checkBoxLockedShifts.Enabled = false;

				checkBoxUnlockedBreaks.Checked = false;
				checkBoxUnlockedBreaks.Enabled = false;
				checkBoxLockedBreaks.Checked = false;
				checkBoxLockedBreaks.Enabled = false;

				checkBoxUnlockedJobs.Checked = false;
				checkBoxUnlockedJobs.Enabled = false;
				checkBoxLockedJobs.Checked = false;
				checkBoxLockedJobs.Enabled = false;
			}
		}

		/// <summary>
		/// Pulls To forward if From passes it. For example, From set to the 5th with To on the 3rd
		/// moves To to the 5th. To's handler then finds no gap, so the two handlers do not loop.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e) {
			if (dateTimePickerFrom.Value > dateTimePickerTo.Value)
				dateTimePickerTo.Value = dateTimePickerFrom.Value;
		}

		private void dateTimePickerTo_ValueChanged(object sender, EventArgs e) {
			if (dateTimePickerTo.Value < dateTimePickerFrom.Value)
				dateTimePickerFrom.Value = dateTimePickerTo.Value;
		}

		/// <summary>
		/// The form is enlarged to show the progress bar, and both buttons are disabled so the
		/// dialog cannot be dismissed mid-run.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e) {
			Height = 400;
			buttonOK.Enabled = false;
			buttonCancel.Enabled = false;

			SchedulingData.Instance.MassDeleteProgress += new MassDeleteProgressHandler(SchedulingData_MassDeleteProgress);
			SchedulingData.Instance.MassDeleteCompleted += new EventHandler(SchedulingData_MassDeleteCompleted);

			// The thread is a background thread, so it does not keep the process alive on exit.
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(processMassDelete));
            thread.IsBackground = true;
            thread.Name = "Mass Delete Thread";
            thread.Start();
		}

		private void buttonCancel_Click(object sender, EventArgs e) {
			ServerUpdateManager.CancelServerUpdate(false);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Raised off the UI thread. Maximum is set before Value so that a value such as 30 of 50
		/// stays within range.
		/// </summary>
		private void SchedulingData_MassDeleteProgress(int current, int total) {
			Invoke(new MethodInvoker(() => {
				progressBar.Maximum = total;
				progressBar.Value = current;
				progressBar.Refresh();
			}));
		}

		/// <summary>
		/// Removal works with new delegate instances because delegates compare equal by target and
		/// method.
		/// </summary>
		private void SchedulingData_MassDeleteCompleted(object sender, EventArgs e) {
			Invoke(new MethodInvoker(() => {
				SchedulingData.Instance.MassDeleteCompleted -= new EventHandler(SchedulingData_MassDeleteCompleted);
				SchedulingData.Instance.MassDeleteProgress -= new MassDeleteProgressHandler(SchedulingData_MassDeleteProgress);
				DialogResult = DialogResult.OK;
				Close();
			}));
		}

		private void processMassDelete() {
			List<Guid> schedIds = new List<Guid>();
			bool[] deleteArr = null;
			Invoke(new MethodInvoker(() => {
			foreach (ScheduleItem si in checkedListBoxSchedules.CheckedItems)
				schedIds.Add(si.ScheduleRow.ScheduleID);

			// Order is unlocked then locked for shifts, timeoffs, unavailables, breaks and jobs.
			deleteArr = new bool[]{
				checkBoxUnlockedShifts.Checked,
				checkBoxLockedShifts.Checked,
				checkBoxUnlockedTimeoffs.Checked,
				checkBoxLockedTimeoffs.Checked,
				checkBoxUnlockedUnavailables.Checked,
				checkBoxLockedUnavailables.Checked,
				checkBoxUnlockedBreaks.Checked,
				checkBoxLockedBreaks.Checked,
				checkBoxUnlockedJobs.Checked,
				checkBoxLockedJobs.Checked
			};
			}));
		}

		/// <summary>
		/// Holds the schedule row so its ID can be read later, while ToString supplies the text the
		/// CheckedListBox displays.
		/// </summary>
		class ScheduleItem {
			jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow m_schedRow;
			public jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow ScheduleRow { get { return m_schedRow; } }

			public ScheduleItem(jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow schedRow) {
				m_schedRow = schedRow;
			}

			public override string ToString() {
				return m_schedRow.DisplayName;
			}
		}
	}
}
