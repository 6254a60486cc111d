/*
 * Connects a schedule-configuration dialog's controls to its local configuration dataset. It adds
 * or deletes rows in relation tables: shift/break and shift/job pairs for the selected shift, and
 * job/skill pairs for the selected job. It also edits the skill level of a job/skill pair. The
 * constructor builds a job view sorted by name and fills the job list, RegisterControlEvents
 * subscribes the handlers, and Dispose removes the same handlers and clears the selectors, so the
 * two calls belong together. validateBreakJobAssociation and CheckAndWarnIfDuplicateName check a
 * timing or a name and report a failure through the dialog's message box.
 */
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Client.Data;
using Skill = jaltaRen.CCS.Client.Data.Skill;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
	/// <summary>
	/// Holds no data of its own beyond the dialog reference and one view; every edit made here goes
	/// straight into the dialog's LocalConfigurationData.
	/// </summary>
	public class ScheduleConfigurationCommonUtilities : IDisposable
	{
		/// <summary>
		/// Every control and the dataset are reached through this reference; it is set once in the
		/// constructor and never checked for null.
		/// </summary>
		private IScheduleConfigurationDialog m_parentDialog = null;
		/// <summary>
		/// Kept so tblJobType_RowChanged can refill the job list box in the same DisplayName order
		/// without building a new view.
		/// </summary>
		private DataView m_dataViewJobs = null;

		public ScheduleConfigurationCommonUtilities(IScheduleConfigurationDialog parentDialog)
		{
			m_parentDialog = parentDialog;

			// A DataView over tblJobType reflects later row changes, so refilling the list only
			// needs to re-enumerate it.
			m_dataViewJobs = new DataView(m_parentDialog.LocalConfigurationData.tblJobType);
			m_dataViewJobs.Sort = "DisplayName";
			FillInJobListBoxes(m_dataViewJobs);

			// Both selectors get the same dataset; the boolean passed to Setup is the only
			// difference between the breaks and jobs setup.
			m_parentDialog.GridViewSelectBreaks.Setup(m_parentDialog.LocalConfigurationData, true);
			m_parentDialog.GridViewSelectJobs.Setup(m_parentDialog.LocalConfigurationData, false);
		}

		#region Common Methods
		/// <summary>
		/// Registers for control events
		/// </summary>
		public void RegisterControlEvents()
		{
			// None of the handlers below run until this method is called; Dispose removes each of
			// them again.
			m_parentDialog.NumericUpDownSkillLevel.ValueChanged += new EventHandler(numericUpDownSkillLevel_ValueChanged);
			// Any change to a job row refills the job list box, and a job row that is being
			// deleted is first passed to the dialog's RemoveJobRow.
			m_parentDialog.LocalConfigurationData.tblJobType.RowChanged += new DataRowChangeEventHandler(tblJobType_RowChanged);
			m_parentDialog.LocalConfigurationData.tblJobType.RowDeleting += new DataRowChangeEventHandler(tblJobType_RowDeleting);

			// Skills tab, Job Selection
			m_parentDialog.ListBoxSelectorSkills.DisplayMember = @"DisplayName";
			m_parentDialog.ListBoxSelectorSkills.MoveToAssigned += new EventTypeSelectorHandler(listBoxSelectorSkills_MoveToAssigned);
			m_parentDialog.ListBoxSelectorSkills.MoveToAvailable += new EventTypeSelectorHandler(listBoxSelectorSkills_MoveToAvailable);
			m_parentDialog.ListBoxSelectorSkills.AssignedSelectionChanged += new EventTypeSelectorHandler(listBoxSelectorSkills_AssignedSelectionChanged);

			//Jobs Tab
			m_parentDialog.GridViewSelectShifts.SelectionChanged += new EventHandler(GridViewSelectShifts_SelectionChanged);
			m_parentDialog.GridViewSelectBreaks.MoveToAssigned += new EventTypeSelectorHandler(GridViewSelectBreaks_MoveToAssigned);
			m_parentDialog.GridViewSelectBreaks.MoveToAvailable += new EventTypeSelectorHandler(GridViewSelectBreaks_MoveToAvailable);
			m_parentDialog.GridViewSelectJobs.MoveToAssigned += new EventTypeSelectorHandler(GridViewSelectJobs_MoveToAssigned);
			m_parentDialog.GridViewSelectJobs.MoveToAvailable += new EventTypeSelectorHandler(GridViewSelectJobs_MoveToAvailable);

			// Calls the shift handler directly so the breaks and jobs grids show a shift that is
			// already selected at registration; it is skipped when the grid has no rows.
			if (m_parentDialog.GridViewSelectShifts.RowCount > 0) {
				GridViewSelectShifts_SelectionChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region BreaksTab

		/// <summary>
		/// Returns true without checks when the shift is null or not fixed. For a fixed shift, the
		/// new item must end by TypicalDuration and must not overlap another fixed item. Overlap is
		/// tested on half-open intervals, so touching ends pass: with a fixed break at 2:00 lasting
		/// 0:30, a new 2:30–2:45 passes because 2:30 &lt; 2:30 is false, while 2:15–2:45 fails.
		/// showMessage controls only the message box; the result is the same either way.
		/// </summary>
		internal bool validateBreakJobAssociation(
			tblShiftTypeRow shiftRow, DataRow embeddedRow, 
			TimeSpan newStart, TimeSpan newEnd, bool showMessage)
		{
			if (shiftRow == null || !shiftRow.IsFixed) {
				return true;
			}

			bool retVal = true;
			try {
				// Any row that is not a break row goes down the job branch below.
				if (embeddedRow is tblBreakTypeRow) {
					tblBreakTypeRow breakRow = embeddedRow as tblBreakTypeRow;

					// Check if the break is bound in the shift bounds 
					if (newEnd > shiftRow.TypicalDuration) {
						retVal = false;
						if (showMessage) {
							m_parentDialog.ShowMessageBox(
								string.Format(Strings.ErrorInvalideEndTime, Strings.EventTypeBreak),
								Strings.CaptionUnableToAssociate);
						}
					} else {
						// Check if there are any overlaps with the fixed breaks of this shift
						foreach (tblShiftTypeBreakTypeRelationRow relationRow in shiftRow.GettblShiftTypeBreakTypeRelationRows()) {
							// Deleted or detached relations are skipped, so an item just moved
							// back to available no longer counts as an overlap.
							if (relationRow.RowState != DataRowState.Deleted && relationRow.RowState != DataRowState.Detached) {
								tblBreakTypeRow relBreakRow = relationRow.tblBreakTypeRow;
								// Only fixed breaks have a set position; the break being checked
								// is excluded so that it is not compared against its own existing
								// placement.
								if (relBreakRow.IsFixed && relBreakRow != breakRow) {
									// For breaks, the other item's placement is
									// MinimumStartFromShiftStart through that value plus Duration.
									TimeSpan otherStart = relBreakRow.MinimumStartFromShiftStart;
									TimeSpan otherEnd = otherStart.Add(relBreakRow.Duration);
									if (relationRow.ShiftTypeID == shiftRow.ShiftTypeID) {
										if (newStart < otherEnd && newEnd > otherStart) {
											if (showMessage) {
												m_parentDialog.ShowMessageBox(
													Strings.ErrorBreakOverlap,
													Strings.CaptionUnableToAssociate);
											}
											retVal = false;
											// Stops at the first overlap so that at most one
											// message is shown.
											break;
										}
									}
								}
							}
						}
					}
				}
				else {
					tblJobTypeRow jobRow = embeddedRow as tblJobTypeRow;

					// Check if the job is bound in the shift bounds 
					if (newEnd > shiftRow.TypicalDuration) {
						retVal = false;
						if (showMessage) {
							m_parentDialog.ShowMessageBox(
								string.Format(Strings.ErrorInvalideEndTime, Strings.EventTypeJob),
								Strings.CaptionUnableToAssociate);
						}
					} else {
						// Check if there are any overlaps with the fixed jobs of this shift
						int numOverlaps = 0;
						foreach (tblShiftTypeJobTypeRelationRow relationRow in
							shiftRow.GettblShiftTypeJobTypeRelationRows())
						{
							if (relationRow.RowState != DataRowState.Deleted && relationRow.RowState != DataRowState.Detached) {
								tblJobTypeRow relJobRow = relationRow.tblJobTypeRow;
								if (relJobRow.IsFixed && relJobRow != jobRow) {
									// Jobs are placed by StartFromShiftStart, whereas breaks use
									// MinimumStartFromShiftStart.
									TimeSpan otherStart = relJobRow.StartFromShiftStart;
									TimeSpan otherEnd = otherStart.Add(relJobRow.Duration);
									if (relationRow.ShiftTypeID == shiftRow.ShiftTypeID) {
										if (newStart < otherEnd && newEnd > otherStart) {
											++numOverlaps;
										}
										// The count is tested right after each increment, so the
										// loop ends at the first overlap and the count never goes
										// past one.
										if (numOverlaps > 0) {
											if (showMessage) {
												m_parentDialog.ShowMessageBox(
													Strings.ErrorJobOverlap,
													Strings.CaptionUnableToAssociate);
											}
											retVal = false;
											break;
										}
									}
								}
							}
						}
					}

				}
			}
			catch (Exception oEx) {
				// Any exception is only written to the console, and whatever retVal holds at that
				// point is returned.
				Console.WriteLine(oEx.Message);
			}
			return retVal;
		}

		#region Dataset Manipulation Methods

		/// <summary>
		/// Each break's relation is found by its composite key of shift ID and break ID.
		/// DataRow.Delete detaches a row that was only added and marks an existing one Deleted,
		/// which is why validation skips both states.
		/// </summary>
		internal void UpdateDatasetMoveBreakToAvailable(tblShiftTypeRow selectedShift, IList breaks)
		{
			foreach (tblBreakTypeRow break_ in breaks) {
				tblShiftTypeBreakTypeRelationRow relationBreakShiftRow =
					m_parentDialog.LocalConfigurationData.
					tblShiftTypeBreakTypeRelation.FindByShiftTypeIDBreakTypeID(
					selectedShift.ShiftTypeID, break_.BreakTypeID);
				relationBreakShiftRow.Delete();
			}
		}

		/// <summary>
		/// Each break gets a new relation row; the IDs are set before the row is added to the
		/// table.
		/// </summary>
		internal void UpdateDatasetMoveBreakToAssigned(tblShiftTypeRow selectedShift, IList breaks)
		{
			foreach (tblBreakTypeRow break_ in breaks) {
				tblShiftTypeBreakTypeRelationRow relationBreakShiftRow =
					m_parentDialog.LocalConfigurationData.
					tblShiftTypeBreakTypeRelation.NewtblShiftTypeBreakTypeRelationRow();

				relationBreakShiftRow.ShiftTypeID = selectedShift.ShiftTypeID;
				relationBreakShiftRow.BreakTypeID = break_.BreakTypeID;

				m_parentDialog.LocalConfigurationData.
					tblShiftTypeBreakTypeRelation.
					AddtblShiftTypeBreakTypeRelationRow(relationBreakShiftRow);
			}
		}

		#endregion

		/// <summary>
		/// With no selected shift, both grids are emptied; otherwise both are given the selected
		/// shift's ID. The first shift column is hidden again after every change.
		/// </summary>
		private void GridViewSelectShifts_SelectionChanged(object sender, EventArgs e)
		{
			if (m_parentDialog.GridViewSelectShifts.SelectedRows.Count < 1) {
				m_parentDialog.GridViewSelectBreaks.Clear();
				m_parentDialog.GridViewSelectJobs.Clear();
				return;
			}
			tblShiftTypeRow shiftRow = getSelectedShiftOnAssigningBreaksJobs();
			m_parentDialog.GridViewSelectBreaks.HandleShiftSelectionChanged(shiftRow.ShiftTypeID);
			m_parentDialog.GridViewSelectJobs.HandleShiftSelectionChanged(shiftRow.ShiftTypeID);
			m_parentDialog.GridViewSelectShifts.Columns[0].Visible = false;
		}

		/// <summary>
		/// Reads the row bound to the first selected grid row, so with several selected only the
		/// first counts; returns null when nothing is selected.
		/// </summary>
		internal tblShiftTypeRow getSelectedShiftOnAssigningBreaksJobs()
		{
			tblShiftTypeRow shiftRow = null;
			if (m_parentDialog.GridViewSelectShifts.SelectedRows.Count > 0)
				shiftRow = (m_parentDialog.GridViewSelectShifts.SelectedRows[0].DataBoundItem as DataRowView).Row as tblShiftTypeRow;
			return shiftRow;
		}

		#endregion

		#region Checking methods

		/// <summary>
		/// Passing no reference row means that any existing row with this name counts as a
		/// duplicate.
		/// </summary>
		internal bool CheckAndWarnIfDuplicateName(DataTable localData, string newName)
		{
			return CheckAndWarnIfDuplicateName(localData, newName, null);
		}
		
		internal bool CheckAndWarnIfDuplicateName(DataTable localData, string newName, DataRow referenceRow)
		{
			bool retVal = false;
			// Single quotes are doubled for the Select filter syntax, so Tea 'n' break becomes
			// DisplayName = 'Tea ''n'' break'; a null name searches for an empty name.
			DataRow[] dataRows = localData.Select(string.Format(@"DisplayName = '{0}'", (newName ?? string.Empty).Replace("'", "''")));
			if (dataRows.Length > 0) {
				// Several matches always include another row; a single match counts unless it is referenceRow.
				if (dataRows.Length > 1 || dataRows[0] != referenceRow) {
					string localType = string.Empty;
					// The table kind is taken from the typed table class or from its name, and the
					// first match wins; with no match, the warning shows an empty type word.
					if (localData is tblBreakTypeDataTable || localData.TableName.Contains("Break")) {
						localType = Strings.EventTypeBreak;
					} 
					else if (localData is tblJobTypeDataTable || localData.TableName.Contains("Job")) {
						localType = Strings.EventTypeJob;
					} 
					else if (localData is tblShiftTypeDataTable || localData.TableName.Contains("Shift")) {
						localType = Strings.EventTypeShift;
					}
					m_parentDialog.ShowMessageBox(
						string.Format(Strings.WarningDuplicateName, localType),
						Strings.CaptionConflictDetected);

					// True means a duplicate was found and the user has already been warned.
					retVal = true;
				}
			}
			return retVal;
		}
		#endregion

		#region Specialized Event Handlers

		/// <summary>
		/// Both break handlers do nothing when no shift is selected.
		/// </summary>
		private void GridViewSelectBreaks_MoveToAvailable(IList breaks)
		{
			tblShiftTypeRow shiftRow = getSelectedShiftOnAssigningBreaksJobs();
			if (shiftRow != null) {
				UpdateDatasetMoveBreakToAvailable(shiftRow, breaks);
			}
		}

		private void GridViewSelectBreaks_MoveToAssigned(IList breaks)
		{
			tblShiftTypeRow shiftRow = getSelectedShiftOnAssigningBreaksJobs();
			if (shiftRow != null) {
				UpdateDatasetMoveBreakToAssigned(shiftRow, breaks);
			}
		}
		
		#endregion

		#region Utility Methods

		/// <summary>
		/// Handles the SkillTab Job RowDeleting event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tblJobType_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			// The cast assumes this handler is only attached to tblJobType; it runs during
			// RowDeleting, before the deletion completes.
			m_parentDialog.RemoveJobRow((tblJobTypeRow)e.Row);
		}

		/// <summary>
		/// Handles the SkillTab Job RowChanged event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tblJobType_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Runs for every RowChanged action, including adds, edits and commits, and rebuilds
			// the whole list each time.
			FillInJobListBoxes(m_dataViewJobs);
		}

		private void FillInJobListBoxes(DataView jobView)
		{
			m_parentDialog.ListBoxSelectJobs.DisplayMember = @"DisplayName";
			// The list holds the DataRow objects themselves, in the view's DisplayName order.
			m_parentDialog.ListBoxSelectJobs.Items.Clear();

			foreach (DataRowView drv in jobView) {
				m_parentDialog.ListBoxSelectJobs.Items.Add(drv.Row);
			}
		}

		/// <summary>
		/// Both job handlers do nothing when no shift is selected.
		/// </summary>
		private void GridViewSelectJobs_MoveToAvailable(IList list)
		{
			tblShiftTypeRow shiftRow = getSelectedShiftOnAssigningBreaksJobs();
			if (shiftRow != null) {
				UpdateDatasetMoveJobToAvailable(shiftRow, list);
			}
		}

		private void GridViewSelectJobs_MoveToAssigned(IList list)
		{
			tblShiftTypeRow shiftRow = getSelectedShiftOnAssigningBreaksJobs();
			if (shiftRow != null) {
				UpdateDatasetMoveJobToAssigned(shiftRow, list);
			}
		}

		/// <summary>
		/// Unlike the break version, a job without a relation to this shift is skipped instead of
		/// being looked up further.
		/// </summary>
		private void UpdateDatasetMoveJobToAvailable(tblShiftTypeRow selectedShift, IList jobs)
		{
			foreach (tblJobTypeRow job in jobs) {
				tblShiftTypeJobTypeRelationRow shiftJobRelationRow =
					m_parentDialog.LocalConfigurationData.tblShiftTypeJobTypeRelation.
					FindByShiftTypeIDJobTypeID(selectedShift.ShiftTypeID, job.JobTypeID);

				if (shiftJobRelationRow != null) {
					shiftJobRelationRow.Delete();
				}
			}
		}

		/// <summary>
		/// Each job gets a new shift/job relation row, filled before it is added.
		/// </summary>
		private void UpdateDatasetMoveJobToAssigned(tblShiftTypeRow selectedShift, IList jobs)
		{
			foreach (tblJobTypeRow job in jobs) {
				tblShiftTypeJobTypeRelationRow relationJobShiftRow =
					m_parentDialog.LocalConfigurationData.
					tblShiftTypeJobTypeRelation.NewtblShiftTypeJobTypeRelationRow();

				relationJobShiftRow.ShiftTypeID = selectedShift.ShiftTypeID;
				relationJobShiftRow.JobTypeID = job.JobTypeID;

				m_parentDialog.LocalConfigurationData.
					tblShiftTypeJobTypeRelation.
					AddtblShiftTypeJobTypeRelationRow(relationJobShiftRow);
			}
		}

		#endregion

		#region Skills Tab

		/// <summary>
		/// Fills in the skill control
		/// </summary>
		/// <param name="jobRow">The selected job row</param>
		/// <param name="selector">The skill selector control</param>
		internal void FillInSkillControl(tblJobTypeRow jobRow, ListBoxSelector selector)
		{
			// Splits every skill type into assigned and unassigned by looking up a job/skill
			// relation. Assigned skills are built with the job ID. A null job leaves both lists
			// empty, which sets up the selector with nothing in it.
			var remainingSkills = new List<Skill>();
			var existingSkills = new List<Skill>();
			if (jobRow != null) {
				foreach (tblSkillTypeRow skillRow in m_parentDialog.LocalConfigurationData.tblSkillType) {
					if (m_parentDialog.LocalConfigurationData.
						tblJobTypeSkillTypeRelation.FindByJobTypeIDSkillTypeID(
						jobRow.JobTypeID, skillRow.SkillTypeID) != null) {
						existingSkills.Add(new Skill(skillRow, jobRow.JobTypeID, m_parentDialog.LocalConfigurationData));
					} else {
						remainingSkills.Add(new Skill(skillRow, m_parentDialog.LocalConfigurationData));
					}
				}
			}
			// Set up ListBoxSelector
			selector.Setup(remainingSkills, existingSkills);
		}

		#region Skill Event Handlers

		/// <summary>
		/// Handles the MoveToAvailable event for ListBoxSelectorSkills
		/// </summary>
		/// <param name="list">The IList containing the available skills</param>
		private void listBoxSelectorSkills_MoveToAvailable(IList list)
		{
			// Without a selected job there is no relation to change, so the move is ignored.
			tblJobTypeRow jobRow = m_parentDialog.GetListBoxSelectedItem();
			if (jobRow == null) {
				return;
			}
			UpdateDatasetMoveSkillToAvailable(jobRow, list);
		}

		/// <summary>
		/// Handles the MoveToAssigned event for ListBoxSelectorSkills
		/// </summary>
		/// <param name="list">The IList containing the assigned skills</param>
		private void listBoxSelectorSkills_MoveToAssigned(IList list)
		{
			tblJobTypeRow jobRow = m_parentDialog.GetListBoxSelectedItem();
			if (jobRow == null) {
				return;
			}
			UpdateDatasetMoveSkillToAssigned(jobRow, list);
		}

		#endregion

		#region Dataset Manipulation Methods

		// Dataset manipulation methods
		private void UpdateDatasetMoveSkillToAvailable(tblJobTypeRow selectedJob, IList skills)
		{
			// Only skills that have a relation to this job are changed: the relation is deleted
			// and the Skill's job association is reset to Guid.Empty.
			foreach (Skill skill in skills) {
				tblJobTypeSkillTypeRelationRow jobSkillRelationRow =
					m_parentDialog.LocalConfigurationData.tblJobTypeSkillTypeRelation.
					FindByJobTypeIDSkillTypeID(selectedJob.JobTypeID, skill.SkillTypeID);

				if (jobSkillRelationRow != null) {
					jobSkillRelationRow.Delete();
					skill.AssociateJob(Guid.Empty);
				}
			}
		}

		private void UpdateDatasetMoveSkillToAssigned(tblJobTypeRow selectedJob, IList skills)
		{
			foreach (Skill skill in skills) {
				tblJobTypeSkillTypeRelationRow relationJobSkillRow =
					m_parentDialog.LocalConfigurationData.
					tblJobTypeSkillTypeRelation.NewtblJobTypeSkillTypeRelationRow();

				relationJobSkillRow.JobTypeID = selectedJob.JobTypeID;
				relationJobSkillRow.SkillTypeID = skill.SkillTypeID;
				// New assignments start at level 1, the same value Dispose resets the level
				// control to.
				relationJobSkillRow.SkillLevel = 1;

				// The Skill object is given the job ID before the relation row is added to the
				// table.
				skill.AssociateJob(relationJobSkillRow.JobTypeID);

				m_parentDialog.LocalConfigurationData.
					tblJobTypeSkillTypeRelation.
					AddtblJobTypeSkillTypeRelationRow(relationJobSkillRow);
			}
		}

		#endregion

		#region ListBoxSelector Event Handlers

		private void listBoxSelectorSkills_AssignedSelectionChanged(IList list)
		{
			// Exactly one selected assigned skill enables the level control, and zero or several
			// disable it. When one skill is selected but it has no relation, Enabled is left
			// unchanged.
			if (list.Count == 1) {
				tblJobTypeRow jobRow = m_parentDialog.GetListBoxSelectedItem();
				Skill skill = list[0] as Skill;

				tblJobTypeSkillTypeRelationRow jobSkillRelationRow =
					m_parentDialog.LocalConfigurationData.
					tblJobTypeSkillTypeRelation.FindByJobTypeIDSkillTypeID(
					jobRow.JobTypeID, skill.SkillTypeID);

				if (jobSkillRelationRow != null) {
					// The handler is detached while the stored level is loaded, so setting the
					// control does not write the value back or force a redraw.
					m_parentDialog.NumericUpDownSkillLevel.ValueChanged -= new EventHandler(numericUpDownSkillLevel_ValueChanged);
					m_parentDialog.NumericUpDownSkillLevel.Value = jobSkillRelationRow.SkillLevel;
					m_parentDialog.NumericUpDownSkillLevel.ValueChanged += new EventHandler(numericUpDownSkillLevel_ValueChanged);

					m_parentDialog.NumericUpDownSkillLevel.Enabled = true;
				}
			}
			else {
				m_parentDialog.NumericUpDownSkillLevel.Enabled = false;
			}
		}
		#endregion

		#region Control Event Handlers

		/// <summary>
		/// Handler for when the numericUpDownSkillLevel value changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void numericUpDownSkillLevel_ValueChanged(object sender, EventArgs e)
		{
			// Writes the control's value into the relation of the selected job and the selected
			// assigned skill, and does nothing if either lookup fails.
			tblJobTypeRow jobRow = m_parentDialog.GetListBoxSelectedItem();
			if (jobRow == null) {
				return;
			}
			Skill skill = m_parentDialog.ListBoxSelectorSkills.SelectedAssignedItem as Skill;
			tblJobTypeSkillTypeRelationRow jobSkillRelationRow =
				m_parentDialog.LocalConfigurationData.tblJobTypeSkillTypeRelation.
				FindByJobTypeIDSkillTypeID(jobRow.JobTypeID, skill.SkillTypeID);

			if (jobSkillRelationRow == null) {
				return;
			}

			// Convert.ToInt16 rounds the decimal to the nearest even whole number, so 2.5 is
			// stored as 2.
			jobSkillRelationRow.SkillLevel = Convert.ToInt16(m_parentDialog.NumericUpDownSkillLevel.Value);
			// The assigned list is redrawn so that it shows the new level.
			m_parentDialog.ListBoxSelectorSkills.ForceAssignedRedraw();
		}
		#endregion


		#endregion
		
		#region Dispose Methods
		
		/// <summary>
		/// Unregisters the control events and clears the selectors
		/// </summary>
		public void Dispose()
		{

			// A newly created delegate still removes the earlier subscription because delegates
			// compare by target and method. This list has to mirror RegisterControlEvents.
			m_parentDialog.NumericUpDownSkillLevel.ValueChanged -= new EventHandler(numericUpDownSkillLevel_ValueChanged);
			m_parentDialog.LocalConfigurationData.tblJobType.RowChanged -= new DataRowChangeEventHandler(tblJobType_RowChanged);
			m_parentDialog.LocalConfigurationData.tblJobType.RowDeleting -= new DataRowChangeEventHandler(tblJobType_RowDeleting);

			// Skills tab, Job Selection
			m_parentDialog.ListBoxSelectorSkills.MoveToAssigned -= new EventTypeSelectorHandler(listBoxSelectorSkills_MoveToAssigned);
			m_parentDialog.ListBoxSelectorSkills.MoveToAvailable -= new EventTypeSelectorHandler(listBoxSelectorSkills_MoveToAvailable);
			m_parentDialog.ListBoxSelectorSkills.AssignedSelectionChanged -= new EventTypeSelectorHandler(listBoxSelectorSkills_AssignedSelectionChanged);
			// Value is reset after ValueChanged has been detached, so setting it to 1 does not
			// write into any relation row.
			m_parentDialog.ListBoxSelectorSkills.Clear();
			m_parentDialog.NumericUpDownSkillLevel.Enabled = false;
			m_parentDialog.NumericUpDownSkillLevel.Value = 1;

			//Jobs Tab
			m_parentDialog.GridViewSelectShifts.SelectionChanged -= new EventHandler(GridViewSelectShifts_SelectionChanged);

			m_parentDialog.GridViewSelectBreaks.MoveToAssigned -= new EventTypeSelectorHandler(GridViewSelectBreaks_MoveToAssigned);
			m_parentDialog.GridViewSelectBreaks.MoveToAvailable -= new EventTypeSelectorHandler(GridViewSelectBreaks_MoveToAvailable);

			m_parentDialog.GridViewSelectJobs.MoveToAssigned -= new EventTypeSelectorHandler(GridViewSelectJobs_MoveToAssigned);
			m_parentDialog.GridViewSelectJobs.MoveToAvailable -= new EventTypeSelectorHandler(GridViewSelectJobs_MoveToAvailable);

			// The grids are cleared last, after their events have been detached.
			m_parentDialog.GridViewSelectBreaks.Clear();
			m_parentDialog.GridViewSelectJobs.Clear();
		}
		#endregion

	}
}
