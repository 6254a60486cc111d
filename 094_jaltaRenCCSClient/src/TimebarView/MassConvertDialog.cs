/*
 * Converts one employee's unlocked primary shifts in a chosen date range into unavailable or
 * time-off events, and also holds a small observable list of selected row IDs. The dialog's
 * constructor opens a server-update batch and loads the employee's time-off types. The OK handler
 * checks that the range is loaded, offers to load it, picks the matching shifts and asks the user
 * to confirm. It then hands the rows to a BackgroundWorker, which replaces each shift and marshals
 * back to the UI thread to send the batch and close. On error, or when the user declines, the
 * batch is cancelled and the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using static jaltaRen.CCS.Data.TimeEventData;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Threading;

namespace jaltaRen.CCS.Client.TimebarView
{
    /// <summary>
    /// Wraps a list of selected row IDs and raises SelectedRowChanged only when a new list really
    /// differs in content.
    /// </summary>
    public class EmployeeListDataType
    {
        private List<Guid> m_selectedRows;
        
        public EmployeeListDataType()
        {
            SelectedRows = new List<Guid>();
        }
        
        public List<Guid> SelectedRows
        {
            get
            {
                return m_selectedRows;
            }
            set
            {
                // The comparison ignores order, so replacing [A, B] with [B, A] keeps the old list
                // and raises no event; only a change in membership replaces the field and
                // notifies.
                if (!CollectionUtil.AreEqualUnordered(m_selectedRows, value))
                {
                    m_selectedRows = value;
                    OnSelectedRowChanged(value);
                }
            }
        }
        
        public event SelectedRowChangedHandler SelectedRowChanged;
        
        /// <summary>
        /// Passes the new list to subscribers; the null check means setting the property with no
        /// subscribers only stores the value.
        /// </summary>
        internal virtual void OnSelectedRowChanged(List<Guid> selectedRows)
        {
            if (SelectedRowChanged != null)
            {
                SelectedRowChanged(selectedRows);
            }
        }
    }
    
    public class MassConvertDialog : Form
    {
        /// <summary>
        /// The employee whose shifts are converted; fixed for the life of the dialog and used in
        /// both row filters and in every replacement row.
        /// </summary>
        private Guid m_employeeID;
        /// <summary>
        /// Parallel to the combo box items: entry N is the ID for the display name at combo index
        /// N, because both are filled in the same loop.
        /// </summary>
        private List<Guid> m_timeoffTypeIDs;
        /// <summary>
        /// Copied from the combo box on the UI thread before the worker starts, so the worker never
        /// reads the control; stays -1 when Unavailable is chosen.
        /// </summary>
        private int m_selectedTimeoffTypeIndex = -1;
        /// <summary>
        /// Captured when OK is clicked and read by the worker to pick the event type and whether to
        /// add a time-off row.
        /// </summary>
        private bool m_timeoffSelected;

        public MassConvertDialog(Guid employeeID, string employeeName, DateTime date)
        {
            // DropDownList keeps the user from typing a name that has no matching entry in
            // m_timeoffTypeIDs.
            InitializeComponent();
            timeoffTypesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            // During mass convert, database updates from server should be discarded.
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.MassConvert);

            // The batch opened above is ended by the close paths below, either by sending it or by
            // cancelling it.
            m_employeeID = employeeID;
            employeeNameLabel.Text += employeeName;
            fromDateTimePicker.Value = date;
            toDateTimePicker.Value = date;
            unavailableRadioButton.Checked = true;

            m_timeoffTypeIDs = new List<Guid>();
            string filter = "EmployeeID = '" + m_employeeID.ToString() + "'";
            foreach (tblEmployeeTimeOffTypeRelationRow row in SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.Select(filter))
            {
                m_timeoffTypeIDs.Add(row.TimeOffTypeID);
                timeoffTypesComboBox.Items.Add(row.tblTimeOffTypeRow.DisplayName);
                // Setting the index on each pass leaves the first type selected whenever at least
                // one type exists.
                timeoffTypesComboBox.SelectedIndex = 0;
            }

            // With no assigned types the time-off option is disabled and the warning label shown,
            // so Unavailable, checked above, is the only choice.
            if (m_timeoffTypeIDs.Count > 0)
            {
                timeoffRadioButton.Enabled = true;
                noTimeoffsLabel.Visible = false;
            }
            else
            {
                timeoffRadioButton.Enabled = false;
                noTimeoffsLabel.Visible = true;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            bool abortMassConvert = false;
            bool loadAllData = true;

            // Stored before any prompt so the worker later sees the choice as it was at the moment
            // OK was clicked.
            m_timeoffSelected = timeoffRadioButton.Checked;

            StringBuilder sb = new StringBuilder();

            // Check if we've loaded the month
            SortedList<DateTime, DateTime> dts = SchedulingData.Instance.LoadedDateTimeSpans;
            // The range counts as loaded only if a single loaded span covers it from start to end;
            // the first such span stops the search.
            for (int i = 0; i < dts.Count; i++)
            {
                if (fromDateTimePicker.Value >= dts.Keys[i] && toDateTimePicker.Value <= dts.Values[i])
                {
                    loadAllData = false;
                    break;
                }
            }

            // Some or all of the requested datespan not loaded; ask user
            if (loadAllData)
            {
                // Lists the loaded spans as "start - end, " pairs; the trailing comma and space
                // are then trimmed for the warning text.
                for (int i = 0; i < dts.Count; i++)
                {
                    sb.Append(dts.Keys[i].ToShortDateString()).Append(" - ").Append(dts.Values[i].ToShortDateString()).Append(", ");
                }
                sb.Remove((sb.Length - 2), 2);

                DialogResult confirmResult = MessageBox.Show(String.Format(Strings.WarningMissingScheduleData, sb.ToString()), Strings.CaptionScheduleWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                // Yes loads the missing range and continues, No continues with what is already
                // loaded, and any other answer aborts.
                if (confirmResult == DialogResult.Yes)
                {
                    // Load data
                    SchedulingData.Instance.LoadEmployeesShiftData(m_employeeID, fromDateTimePicker.Value, toDateTimePicker.Value.AddDays(1));
                }
                else if (confirmResult != DialogResult.No)
                {
                    // Cancel everything
                    abortMassConvert = true;
                }
            }

            if (!abortMassConvert)
            {
                // Gather events in the range
                string filter = "EmployeeID = '" + m_employeeID.ToString() + "'";
                filter += " and StartDateTime >= '" + fromDateTimePicker.Value.ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
                // The upper bound is To plus one day and strict, so with From 3 March and To 5
                // March at midnight, shifts starting any time up to 6 March midnight are matched.
                filter += "' and StartDateTime < '" + toDateTimePicker.Value.AddDays(1).ToString(SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
                // Dates are formatted with the data set's own locale so the Select expression
                // parses them the same way the table compares them.
                filter += "' and EventType = 0 and Locked = 'False'"; // Primary/non-locked/shift only
                tblPrimaryTimeEventRow[] rows = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(filter) as tblPrimaryTimeEventRow[];
                // The builder is cleared here so it can be reused for the confirmation message.
                sb.Remove(0, sb.Length);

                if (rows.Length > 0)
                {
                    // Sorting by start time only orders the list shown to the user; the worker
                    // gets the unsorted array.
                    SortedList<System.DateTime, tblPrimaryTimeEventRow> sorted = new SortedList<DateTime, tblPrimaryTimeEventRow>();
                    foreach (tblPrimaryTimeEventRow r in rows)
                    {
                        sorted.Add(r.StartDateTime, r);
                    }

                    if (timeoffRadioButton.Checked)
                    {
                        sb.Append(Strings.MessageConvertToTimeoff);
                    }
                    else
                    {
                        sb.Append(Strings.MessageConvertToUnavailable);
                    }
                    sb.Append(Environment.NewLine).Append(Environment.NewLine);

                    foreach (tblPrimaryTimeEventRow r in sorted.Values)
                    {
                        sb.Append(r.StartDateTime).Append(", ");
                    }
                    sb.Remove((sb.Length - 2), 2);

                    if (MessageBox.Show(sb.ToString(), Strings.CaptionMassConvert, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Disable buttons and begin mass convert
                        okButton.Enabled = false;
                        // Both buttons stay disabled until the dialog closes, so
                        // the batch cannot be restarted or cancelled midway.
                        cancelButton.Enabled = false;
                        if (timeoffRadioButton.Checked)
                        {
                            // Only read when time-off is chosen, because the worker indexes
                            // m_timeoffTypeIDs with it.
                            m_selectedTimeoffTypeIndex = timeoffTypesComboBox.SelectedIndex;
                        }

                        // do background work
                        var arg = rows as object[];
                        BackgroundWorker bw = new BackgroundWorker();
                        bw.DoWork += new DoWorkEventHandler(backgroundWorker_processMassConvert);
                        // Handles only failures: a successful run closes the dialog from
                        // sendServerUpdate, so this handler does nothing when Error is null.
                        bw.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs ce)
                        {
                            if (ce.Error != null)
                            {
                                // An exception thrown inside the marshalled sendServerUpdate call
                                // comes back through Invoke to the worker, so it lands here as
                                // well.
                                Logger.Log(Level.Error, "Mass Convert Exception. {0} {1}", ce.Error.Message, ce.Error.StackTrace);
                                ServerUpdateManager.CancelServerUpdate(false);
                                DialogResult = DialogResult.None;
                                Close();
                            }
                        };
                        bw.RunWorkerAsync(arg);
                    }
                    else
                    {
                        // User cancelled
                        ServerUpdateManager.CancelServerUpdate(false);
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    // No shifts found
                    ServerUpdateManager.CancelServerUpdate(false);
                    MessageBox.Show(Strings.WarningNoShiftsToConvert, Strings.CaptionScheduleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                // User cancelled
                ServerUpdateManager.CancelServerUpdate(false);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void backgroundWorker_processMassConvert(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and reads only the fields captured on the UI thread, never
            // the controls.
            tblPrimaryTimeEventRow[] rows = e.Argument as tblPrimaryTimeEventRow[];
            Guid timeoffTypeID = Guid.Empty;
            EventType eventType = EventType.Unavailable;

            // With Unavailable chosen, the type ID stays Guid.Empty and no time-off row is added.
            if (m_timeoffSelected)
            {
                timeoffTypeID = m_timeoffTypeIDs[m_selectedTimeoffTypeIndex];
                eventType = EventType.Timeoff;
            }

            // The Starting and Completed calls bracket the whole batch of deletes and adds below.
            SchedulingData.Instance.OnTimeEventMassChangesStarting();

            foreach (tblPrimaryTimeEventRow r in rows)
            {
                // Get original EE shift info
                DateTime oldStart = r.StartDateTime;
                DateTime oldEnd = r.EndDateTime;
                // A null note becomes an empty string so the replacement row always has a non-null
                // Notes value.
                string notes = r.IsNotesNull() ? string.Empty : r.Notes;

                // Delete embedded events;
                tblEmbeddedTimeEventRow[] evtRows = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(r.TimeEventID).GettblEmbeddedTimeEventRows();
                foreach (tblEmbeddedTimeEventRow evtRow in evtRows)
                {
                    evtRow.Delete();
                }
                
                // Delete original primary shift
                r.Delete();

                // Create new replacement row
                tblPrimaryTimeEventRow newRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                // A fresh ID makes the replacement a new event rather than a reuse of the deleted
                // one, while the times and notes carry over.
                newRow.TimeEventID = Guid.NewGuid();
                newRow.EmployeeID = m_employeeID;
                newRow.StartDateTime = oldStart;
                newRow.EndDateTime = oldEnd;
                newRow.EventType = (byte)eventType;
                newRow.Locked = false;
                newRow.Notes = notes;
                SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newRow);

                // Make sure we also add a tblTimeOffTimeEventRow
                if (m_timeoffSelected)
                {
                    // Links the new primary row to the chosen time-off type in the time-off event
                    // table.
                    SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newRow, timeoffTypeID);
                }
            }
            SchedulingData.Instance.OnTimeEventMassChangesCompleted();

            // Send pending changes
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() => this.sendServerUpdate()));
            }
            else
            {
                this.sendServerUpdate();
            }
        }

        /// <summary>
        /// Sends the batch if anything is pending and then closes with OK; the close is marshalled
        /// again when called off the UI thread.
        /// </summary>
        private void sendServerUpdate()
        {
            try
            {
                // Send remaining server updates. This still occur when all events have been mass converted.
                if(ServerUpdateManager.HasPendingUpdateToSend == true)
                {
                    ServerUpdateManager.SendServerUpdate(false);
                }
            }
            catch (Exception ex)
            {
                StringBuilder errorStackTrace = new StringBuilder();
                Exception exception = ex;
                // Walks the inner-exception chain so every level's message and stack trace ends up
                // in the single log entry.
                while (exception != null)
                {
                    errorStackTrace.Append(exception.Message).Append(Environment.NewLine);
                    errorStackTrace.Append(exception.StackTrace).Append(Environment.NewLine);
                    errorStackTrace.Append(Environment.NewLine);
                    exception = exception.InnerException;
                }
                Logger.Log(Level.Error, "Mass Convert Exception. {0} {1}", ex.Message, errorStackTrace);

                // Allows error messages to show before mass convert dialog closes.
                Thread.Sleep(100);
                // After a rethrow the close below is skipped; the worker's completion handler closes the dialog.
                throw;
            }
            
            // Close dialog to allow user to input.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    delegate()
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                ));
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Runs only before a conversion starts, since both buttons are disabled once the worker is
        /// launched.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Mass Convert taking related changes shouldn't be updated;
            // Remove these changes.
            if (ServerUpdateManager.HasPendingUpdateToSend == true)
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }

            // Sets the result to None, replacing the Cancel result the button's DialogResult
            // property would give, so the dialog closes with None.
            this.DialogResult = DialogResult.None;
            Close();
        }

        /// <summary>
        /// The combo box is visible exactly while Time-off is checked; it starts hidden, matching
        /// the default Unavailable choice.
        /// </summary>
        private void timeoffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (timeoffRadioButton.Checked)
            {
                timeoffTypesComboBox.Visible = true;
            }
            else
            {
                timeoffTypesComboBox.Visible = false;
            }
        }

        /// <summary>
        /// This handler and the next keep From no later than To: moving one past the other drags
        /// the other along with it.
        /// </summary>
        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (fromDateTimePicker.Value > toDateTimePicker.Value)
            {
                toDateTimePicker.Value = fromDateTimePicker.Value;
            }
        }

        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (toDateTimePicker.Value < fromDateTimePicker.Value)
            {
                fromDateTimePicker.Value = toDateTimePicker.Value;
            }
        }

        #region Dispose

        /// <summary>
        /// Releases designer-created components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label employeeNameLabel;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton timeoffRadioButton;
        private System.Windows.Forms.RadioButton unavailableRadioButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// Hidden by default and shown only by the time-off radio button handler; its style is
        /// forced to DropDownList in the constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox timeoffTypesComboBox;
        /// <summary>
        /// Hidden by default; the constructor shows it only when the employee has no time-off
        /// types.
        /// </summary>
        private System.Windows.Forms.Label noTimeoffsLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.employeeNameLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.fromLabel = new System.Windows.Forms.Label();
            this.toLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.timeoffTypesComboBox = new System.Windows.Forms.ComboBox();
            this.timeoffRadioButton = new System.Windows.Forms.RadioButton();
            this.unavailableRadioButton = new System.Windows.Forms.RadioButton();
            this.noTimeoffsLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // employeeNameLabel
            // 
            this.employeeNameLabel.AutoSize = true;
            this.employeeNameLabel.Location = new System.Drawing.Point(13, 17);
            this.employeeNameLabel.Name = "employeeNameLabel";
            this.employeeNameLabel.Size = new System.Drawing.Size(59, 13);
            this.employeeNameLabel.TabIndex = 0;
            this.employeeNameLabel.Text = "Employee: ";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(110, 39);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(137, 20);
            this.fromDateTimePicker.TabIndex = 1;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point(110, 65);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(137, 20);
            this.toDateTimePicker.TabIndex = 2;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Location = new System.Drawing.Point(13, 45);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(36, 13);
            this.fromLabel.TabIndex = 3;
            this.fromLabel.Text = "From: ";
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new System.Drawing.Point(13, 71);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(26, 13);
            this.toLabel.TabIndex = 4;
            this.toLabel.Text = "To: ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fromDateTimePicker);
            this.groupBox1.Controls.Add(this.toLabel);
            this.groupBox1.Controls.Add(this.employeeNameLabel);
            this.groupBox1.Controls.Add(this.fromLabel);
            this.groupBox1.Controls.Add(this.toDateTimePicker);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(267, 102);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.timeoffTypesComboBox);
            this.groupBox2.Controls.Add(this.timeoffRadioButton);
            this.groupBox2.Controls.Add(this.unavailableRadioButton);
            this.groupBox2.Controls.Add(this.noTimeoffsLabel);
            this.groupBox2.Location = new System.Drawing.Point(12, 111);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(267, 85);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Event Type";
            // 
            // timeoffTypesComboBox
            // 
            this.timeoffTypesComboBox.FormattingEnabled = true;
            this.timeoffTypesComboBox.Location = new System.Drawing.Point(110, 43);
            this.timeoffTypesComboBox.Name = "timeoffTypesComboBox";
            this.timeoffTypesComboBox.Size = new System.Drawing.Size(137, 21);
            this.timeoffTypesComboBox.TabIndex = 2;
            this.timeoffTypesComboBox.Visible = false;
            // 
            // timeoffRadioButton
            // 
            this.timeoffRadioButton.AutoSize = true;
            this.timeoffRadioButton.Location = new System.Drawing.Point(6, 43);
            this.timeoffRadioButton.Name = "timeoffRadioButton";
            this.timeoffRadioButton.Size = new System.Drawing.Size(63, 17);
            this.timeoffRadioButton.TabIndex = 1;
            this.timeoffRadioButton.TabStop = true;
            this.timeoffRadioButton.Text = "Time-off";
            this.timeoffRadioButton.UseVisualStyleBackColor = true;
            this.timeoffRadioButton.CheckedChanged += new System.EventHandler(this.timeoffRadioButton_CheckedChanged);
            // 
            // unavailableRadioButton
            // 
            this.unavailableRadioButton.AutoSize = true;
            this.unavailableRadioButton.Location = new System.Drawing.Point(6, 19);
            this.unavailableRadioButton.Name = "unavailableRadioButton";
            this.unavailableRadioButton.Size = new System.Drawing.Size(81, 17);
            this.unavailableRadioButton.TabIndex = 0;
            this.unavailableRadioButton.TabStop = true;
            this.unavailableRadioButton.Text = "Unavailable";
            this.unavailableRadioButton.UseVisualStyleBackColor = true;
            // 
            // noTimeoffsLabel
            // 
            this.noTimeoffsLabel.AutoSize = true;
            this.noTimeoffsLabel.ForeColor = System.Drawing.Color.Red;
            this.noTimeoffsLabel.Location = new System.Drawing.Point(6, 63);
            this.noTimeoffsLabel.Name = "noTimeoffsLabel";
            this.noTimeoffsLabel.Size = new System.Drawing.Size(204, 13);
            this.noTimeoffsLabel.TabIndex = 3;
            this.noTimeoffsLabel.Text = "* This employee has no assigned time-offs";
            this.noTimeoffsLabel.Visible = false;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(123, 202);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(205, 202);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // MassConvertDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(292, 232);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MassConvertDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mass Convert";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
