/*
 * Shows a modal choice of how far an edit to a recurring time event reaches (this event only, from
 * this day onward, or the whole series) and applies that edit through RecurrenceManager. Each
 * public constructor records one request: moving a primary event, shifting embedded job or break
 * events, changing lock status, or deleting. Every one of them chains to the parameterless
 * constructor, which opens a server update of recurrence type. OK looks up the matching data rows
 * and calls the delete or alter routine, and the two handler methods answer the conflicts
 * RecurrenceManager raises during an alter. OnClosing cancels the server update whenever the
 * dialog ends with any result other than OK; callers read ChangePerformed afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CCS.Data.BusinessObjects;
using BusinessObjects = jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Client.TimebarView
{
	public class EditRecurringEventWarningForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonChangeOnward;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.RadioButton radioButtonChangeAll;
		private System.Windows.Forms.RadioButton radioButtonChangeSelectionOnly;
		private System.Windows.Forms.Label labelExplanation;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// Picks the delete path or the alter path in buttonOK_Click; Change and LockStatus both
		/// take the alter path.
		/// </summary>
		private TimeEventChangeType m_changeType;

		/// <summary>
		/// When set, buttonOK_Click takes the primary-event path; when null it works on
		/// m_embeddedTimeEvents instead, so each constructor sets only one of the two.
		/// </summary>
		private BusinessObjects.PrimaryTimeEvent m_primaryTimeEvent;
		private bool m_lockStatus;
		private Guid m_employeeID;
		/// <summary>
		/// Target times for a primary event; buttonOK_Click turns them into offsets from the
		/// event's current start and end.
		/// </summary>
		private DateTime m_startDateTime;
		private DateTime m_endDateTime;

		private EmbeddedTimeEvent[] m_embeddedTimeEvents;
		/// <summary>
		/// Parallel to m_embeddedTimeEvents: entry i travels with the row looked up for event i.
		/// Unset for deletes.
		/// </summary>
		private TimeSpan[] m_startDeltas;
		private TimeSpan[] m_durations;

		/// <summary>
		/// Set true only on the success path at the end of buttonOK_Click; exposed through
		/// ChangePerformed.
		/// </summary>
		private bool m_changePerformed;
		private System.Windows.Forms.Label timeEventlabel;
		private System.Windows.Forms.Label dateLabel;

		public EditRecurringEventWarningForm( BusinessObjects.PrimaryTimeEvent primaryTimeEvent,
											  DateTime newStartDateTime,
											  DateTime newEndDateTime,
											  Guid newEmployeeID ) : this()
		{
			m_changeType = TimeEventChangeType.Change;

			// The new employee ID and times go to the alter call, with lock status passed as
			// false.
			m_employeeID = newEmployeeID;
			m_lockStatus = false;
			m_startDateTime = newStartDateTime;
			m_endDateTime = newEndDateTime;

			m_primaryTimeEvent = primaryTimeEvent;

			setText(primaryTimeEvent);
		}

		public EditRecurringEventWarningForm( EmbeddedTimeEvent[] embeddedTimeEvents,
											  TimeSpan[] newStartDeltas,
											  TimeSpan[] newDurations ) : this()
		{
			m_changeType = TimeEventChangeType.Change;

			// Index 0 is read here and in setText, so the array needs at least one element; the
			// employee comes from that event's parent, cast as a primary event.
			m_employeeID = ((BusinessObjects.PrimaryTimeEvent)embeddedTimeEvents[0].ParentShiftTimeEvent).EmployeeID;
			m_lockStatus = false;
			m_startDeltas = newStartDeltas;
			m_durations = newDurations;

			m_embeddedTimeEvents = embeddedTimeEvents;

			setText(embeddedTimeEvents[0]);
		}

		public EditRecurringEventWarningForm( BusinessObjects.PrimaryTimeEvent primaryTimeEvent,
											  bool newlockStatus ) : this()
		{
			m_changeType = TimeEventChangeType.LockStatus;

			m_employeeID = primaryTimeEvent.EmployeeID;
			m_lockStatus = newlockStatus;
			// Start and end are copied from the event itself, so the deltas computed on OK are
			// zero and only the lock status changes.
			m_startDateTime = primaryTimeEvent.StartDateTime;
			m_endDateTime = primaryTimeEvent.EndDateTime;

			m_startDeltas = null;
			m_durations = null;

			m_primaryTimeEvent = primaryTimeEvent;

			setText(primaryTimeEvent);
		}

		public EditRecurringEventWarningForm( BusinessObjects.PrimaryTimeEvent primaryTimeEventToDelete ) : this()
		{
			// Only the event is stored, because the delete path needs no times, employee or lock
			// status.
			m_changeType = TimeEventChangeType.Delete;
			m_primaryTimeEvent = primaryTimeEventToDelete;

			setText(primaryTimeEventToDelete);
		}

		public EditRecurringEventWarningForm( EmbeddedTimeEvent[] embeddedTimeEventsToDelete ) : this()
		{
			m_changeType = TimeEventChangeType.Delete;
			m_embeddedTimeEvents = embeddedTimeEventsToDelete;

			setText(embeddedTimeEventsToDelete[0]);
		}

		public EditRecurringEventWarningForm()
		{
			InitializeComponent();

			// Every constructor chains here, so a server update is open as soon as the form
			// exists; OnClosing cancels it unless the dialog ends with OK.
			ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.Reccurrence);
		}

		/// <summary>
		/// Fills the heading with the event type and employee name, and the date label with the
		/// event's start. A type not matched below leaves both names empty, giving ", ". Job and
		/// break events read m_embeddedTimeEvents, which is why the embedded constructors assign it
		/// before calling here.
		/// </summary>
		private void setText(TimeEvent timeEvent)
		{
			string timeEventType = string.Empty;
			string timeEventEmployeeName = string.Empty;

			if (timeEvent is JobTimeEvent)
			{
				timeEventType = Strings.EventTypeJob;
				timeEventEmployeeName = ((EmbeddedTimeEvent)timeEvent).EmployeeName;
				// With more than one embedded event the date shown would belong only to the first,
				// so the label is hidden.
				if (m_embeddedTimeEvents.Length > 1) dateLabel.Visible = false;
			}
			else if (timeEvent is BreakTimeEvent)
			{
				timeEventType = Strings.EventTypeBreak;
				timeEventEmployeeName = ((EmbeddedTimeEvent)timeEvent).EmployeeName;
				if (m_embeddedTimeEvents.Length > 1) dateLabel.Visible = false;
			}
			else if (timeEvent is BusinessObjects.ShiftTimeEvent)
			{
				timeEventType = Strings.EventTypeShift;
				timeEventEmployeeName = ((BusinessObjects.PrimaryTimeEvent)timeEvent).EmployeeName;
			}
			else if (timeEvent is BusinessObjects.TimeOffTimeEvent)
			{
				timeEventType = Strings.EventTypeTimeoff;
				timeEventEmployeeName = ((BusinessObjects.PrimaryTimeEvent)timeEvent).EmployeeName;
			}
			else if (timeEvent is BusinessObjects.UnavailableTimeEvent)
			{
				timeEventType = Strings.EventTypeUnavailable;
				timeEventEmployeeName = ((BusinessObjects.PrimaryTimeEvent)timeEvent).EmployeeName;
			}


			this.timeEventlabel.Text = string.Format("{0}, {1}", timeEventType, timeEventEmployeeName);
			this.dateLabel.Text = timeEvent.StartDateTime.ToString();
		}

		/// <summary>
		/// Runs on every close, whether from Cancel, an Abort set below, or the window frame.
		/// </summary>
		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			base.OnClosing( e );

			// indicates a change was not successful (or not attempted) - rollback the update
			if (this.DialogResult != DialogResult.OK)
			{
				ServerUpdateManager.CancelServerUpdate(false);
			}
		}

		private void buttonOK_Click( object sender, EventArgs e )
		{
			// Falls back to this event only, but the designer checks radioButtonChangeAll, so the
			// whole series is chosen unless the user changes it.
			RecurrenceModificationType recurrenceModificationType = RecurrenceModificationType.ThisEventOnly;

			if (this.radioButtonChangeOnward.Checked)
			{
				recurrenceModificationType = RecurrenceModificationType.FromThisDayForward;
			}
			else if (this.radioButtonChangeAll.Checked)
			{
				recurrenceModificationType = RecurrenceModificationType.EntireRecurrence;
			}


			if (m_primaryTimeEvent != null)
			{
				// The event must still have a row in tblPrimaryTimeEvent, as the checks below read
				// primaryRow directly.
				TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(m_primaryTimeEvent.TimeEventID);

				// confirm that the type of event represented by the row is the same as that for the enclosing DataTable
				if (primaryRow.EventType == (byte)EventType.Shift && (SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(primaryRow.TimeEventID)) == null)
				{
					// When the subtype table lacks a row for the declared type, a warning is
					// logged and the method returns with m_changePerformed false.
					Logger.Log(Level.Warning, "row.EventType == (byte)EventType.Shift");
					m_changePerformed = false;
					return;
				}
				else if (primaryRow.EventType == (byte)EventType.Timeoff && (SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.FindByTimeEventID(primaryRow.TimeEventID)) == null)
				{
					Logger.Log(Level.Warning, "row.EventType == (byte)EventType.Timeoff");
					m_changePerformed = false;
					return;
				}
				else if (primaryRow.EventType == (byte)EventType.Unavailable && (SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(primaryRow.TimeEventID)) == null)
				{
					Logger.Log(Level.Warning, "row.EventType == (byte)EventType.Unavailable");
					m_changePerformed = false;
					return;
				}
				else
				{
					try
					{
						if (m_changeType == TimeEventChangeType.Delete)
						{
							RecurrenceManager.Instance.DeleteRecurring(recurrenceModificationType, primaryRow);
						}
						else
						{
							// Example: an event at 09:00–17:00 moved to 10:00–18:30 gives
							// deltaStart +1:00 and deltaEnd +1:30, which the alter call applies
							// over the chosen range.
							TimeSpan deltaStart = m_startDateTime.Subtract(m_primaryTimeEvent.StartDateTime);
							TimeSpan deltaEnd = m_endDateTime.Subtract(m_primaryTimeEvent.EndDateTime);

							// RecurrenceManager calls the two handlers when it meets conflicts; a
							// false return is treated as failure, so the form closes with Abort
							// and OnClosing cancels the server update.
							if (!RecurrenceManager.Instance.AlterRecurringTimeEvents(recurrenceModificationType, primaryRow,
									deltaStart, deltaEnd, m_employeeID, m_lockStatus,
									new UnresolvableConflictDetectedHandler(unresolvableConflictDetectedHandler), new TimeEventConflictDetectedHandler(timeEventConflictDetectedHandler)))
							{
								m_changePerformed = false;
								DialogResult = DialogResult.Abort;
								Close();
								return;
							}
						}
					}
					catch (ConstraintException)
					{
						// When this runs off the UI thread, the result and Close are marshalled to
						// the form's thread through Invoke.
						if (this.InvokeRequired)
						{
							this.Invoke(new MethodInvoker(delegate
							{
								m_changePerformed = false;
								DialogResult = DialogResult.Abort;
								Close();
							}));
						}
						else
						{
							m_changePerformed = false;
							DialogResult = DialogResult.Abort;
							Close();
							return;
						}
					}
					catch (Exception threadEx)
					{
						// Any other exception is logged with its full text and rethrown unchanged.
						Logger.Log(Level.Error,
							   "Exception thrown while editing a recurring primary time event: {0}",
							   threadEx.ToString());
						throw;
					}
				}
			}
			else
			{
				// One row per embedded event, in the same order, so the delta and duration arrays
				// line up with the rows.
				TimeEventData.tblEmbeddedTimeEventRow[] embeddedRows = new TimeEventData.tblEmbeddedTimeEventRow[m_embeddedTimeEvents.Length];
				try
				{
					for (int eventIndex = 0; eventIndex < m_embeddedTimeEvents.Length; eventIndex++)
					{
						embeddedRows[eventIndex] = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(m_embeddedTimeEvents[eventIndex].TimeEventID);
					}

					if (m_changeType == TimeEventChangeType.Delete)
					{
						RecurrenceManager.Instance.DeleteRecuringEmbedded(recurrenceModificationType, embeddedRows);
					}
					else
					{
						// The first event decides the kind for the whole set: breaks move by start
						// delta only, while jobs also take new durations.
						if (m_embeddedTimeEvents[0] is BreakTimeEvent)
						{
							if (!RecurrenceManager.Instance.AlterRecurringBreakTimeEvents(recurrenceModificationType, embeddedRows, m_startDeltas))
							{
								m_changePerformed = false;
								DialogResult = DialogResult.Abort;
								Close();
								return;
							}
						}
						else
						{
							if (!RecurrenceManager.Instance.AlterRecurringJobTimeEvents(recurrenceModificationType, embeddedRows, m_startDeltas, m_durations))
							{
								m_changePerformed = false;
								DialogResult = DialogResult.Abort;
								Close();
								return;
							}
						}
					}
				}
				catch (ConstraintException)
				{
					if (this.InvokeRequired)
					{
						this.Invoke(new MethodInvoker(delegate
						{
							m_changePerformed = false;
							DialogResult = DialogResult.Abort;
							Close();
						}));
					}
					else
					{
						m_changePerformed = false;
						DialogResult = DialogResult.Abort;
						Close();
						return;
					}
				}
				catch (Exception threadEx)
				{
					Logger.Log(Level.Error,
						   "Exception thrown while editing a recurring embedded time event: {0}",
						   threadEx.ToString());
					throw;
				}
			}

			// Setting OK before Close keeps OnClosing from cancelling the server update.
			m_changePerformed = true;

			// indicates the change was successful
			DialogResult = DialogResult.OK;

			this.Close();
		}

		/// <summary>
		/// Read by the caller after the dialog closes to learn whether the recurrence call went
		/// through.
		/// </summary>
		public bool ChangePerformed
		{
			get
			{
				return m_changePerformed;
			}
		}

		/// <summary>
		/// Called for conflicts RecurrenceManager cannot resolve. Only Shadow and Shift conflicts
		/// prompt the user; any other type keeps the default No and returns Cancel without a
		/// prompt. Yes becomes MultipleQueryResult.Yes and anything else becomes Cancel.
		/// </summary>
		private MultipleQueryResult unresolvableConflictDetectedHandler( Guid employeeID, DateTime conflictingShiftDate, Common.EventType eventType )
		{
			DialogResult result = DialogResult.No;

			if (eventType == Common.EventType.Shadow)
			{
				result = MessageBox.Show(
					   string.Format( jaltaRen.CCS.Client.Strings.WarningRecurrenceUnresolvableShadow, conflictingShiftDate, employeeID ),
					   jaltaRen.CCS.Client.Strings.CaptionRecurrenceError,
					   MessageBoxButtons.YesNo,
					   MessageBoxIcon.Warning );
			}
			else if (eventType == Common.EventType.Shift)
			{
				result = MessageBox.Show(
					   string.Format( jaltaRen.CCS.Client.Strings.WarningRecurrenceUnresolvableShift, conflictingShiftDate, employeeID ),
					   jaltaRen.CCS.Client.Strings.CaptionRecurrenceError,
					   MessageBoxButtons.YesNo,
					   MessageBoxIcon.Warning );
			}

			if (result == DialogResult.Yes)
			{
				return MultipleQueryResult.Yes;
			}
			else
			{
				return MultipleQueryResult.Cancel;
			}
		}

		/// <summary>
		/// Called for conflicts the user may override. The message names the employee, the event
		/// type (shift unless Timeoff or Unavailable) and the short date, and the dialog's Result
		/// goes back unchanged. The employee must exist in tblEmployee, since FullName is read
		/// without a null check.
		/// </summary>
		private MultipleQueryResult timeEventConflictDetectedHandler( Guid employeeID, DateTime conflictingShiftDate, Common.EventType eventType )
		{
			ConfigurationData.tblEmployeeRow employeeRow =
				SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID( employeeID );

			string timeEvent = Strings.EventTypeShift;

			if (eventType == Common.EventType.Timeoff)
			{
				timeEvent = Strings.EventTypeTimeoff;
			}
			else if (eventType == Common.EventType.Unavailable)
			{
				timeEvent = Strings.EventTypeUnavailable;
			}
			Dialogs.YesNoToAllDialog existDialog = new Dialogs.YesNoToAllDialog(string.Format(jaltaRen.CCS.Client.Strings.WarningRecurrenceTimeEventConflict, employeeRow.FullName, timeEvent, conflictingShiftDate.ToShortDateString()));
			existDialog.ShowDialog();
			return existDialog.Result;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonChangeOnward = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.radioButtonChangeAll = new System.Windows.Forms.RadioButton();
            this.radioButtonChangeSelectionOnly = new System.Windows.Forms.RadioButton();
            this.labelExplanation = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.timeEventlabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButtonChangeOnward
            // 
            this.radioButtonChangeOnward.Location = new System.Drawing.Point(7, 112);
            this.radioButtonChangeOnward.Name = "radioButtonChangeOnward";
            this.radioButtonChangeOnward.Size = new System.Drawing.Size(224, 16);
            this.radioButtonChangeOnward.TabIndex = 7;
            this.radioButtonChangeOnward.Text = "Apply Changes from this day onwards.";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(39, 152);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // radioButtonChangeAll
            // 
            this.radioButtonChangeAll.Checked = true;
            this.radioButtonChangeAll.Location = new System.Drawing.Point(7, 128);
            this.radioButtonChangeAll.Name = "radioButtonChangeAll";
            this.radioButtonChangeAll.Size = new System.Drawing.Size(224, 16);
            this.radioButtonChangeAll.TabIndex = 8;
            this.radioButtonChangeAll.TabStop = true;
            this.radioButtonChangeAll.Text = "Apply Changes to series of events";
            // 
            // radioButtonChangeSelectionOnly
            // 
            this.radioButtonChangeSelectionOnly.Location = new System.Drawing.Point(7, 96);
            this.radioButtonChangeSelectionOnly.Name = "radioButtonChangeSelectionOnly";
            this.radioButtonChangeSelectionOnly.Size = new System.Drawing.Size(224, 16);
            this.radioButtonChangeSelectionOnly.TabIndex = 6;
            this.radioButtonChangeSelectionOnly.Text = "Apply Changes to selected event(s) only";
            // 
            // labelExplanation
            // 
            this.labelExplanation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExplanation.Location = new System.Drawing.Point(4, 61);
            this.labelExplanation.Name = "labelExplanation";
            this.labelExplanation.Size = new System.Drawing.Size(216, 32);
            this.labelExplanation.TabIndex = 5;
            this.labelExplanation.Text = "This operation involves recurring event(s).  Please select one of the following" +
    " options:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(120, 152);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            // 
            // timeEventlabel
            // 
            this.timeEventlabel.AutoSize = true;
            this.timeEventlabel.Location = new System.Drawing.Point(7, 13);
            this.timeEventlabel.Name = "timeEventlabel";
            this.timeEventlabel.Size = new System.Drawing.Size(35, 13);
            this.timeEventlabel.TabIndex = 11;
            this.timeEventlabel.Text = "label1";
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new System.Drawing.Point(7, 26);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(35, 13);
            this.dateLabel.TabIndex = 12;
            this.dateLabel.Text = "label1";
            // 
            // EditRecurringEventWarningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 187);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.timeEventlabel);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.radioButtonChangeOnward);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.radioButtonChangeAll);
            this.Controls.Add(this.radioButtonChangeSelectionOnly);
            this.Controls.Add(this.labelExplanation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditRecurringEventWarningForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Recurrence";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
