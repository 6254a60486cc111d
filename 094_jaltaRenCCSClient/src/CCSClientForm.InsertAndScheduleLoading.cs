/*
 * Builds and maintains the insert toolbar's three cascading drop-downs and keeps the form's
 * controls in step with schedule load, unload and mass-change events. The first combo picks an
 * insert type, the second a schedule or event type, and the third, only for shifts, a shift type.
 * Their contents and last selected indexes are cached per insert mode in nested dictionaries that
 * populateInsertDropdowns rebuilds from the loaded configuration. The combo handlers read from
 * those caches and finish by calling PrepareForInsert, which hands the chosen event type, ID and
 * default duration to the timebar view. Load, unload and mass-change handlers re-enable tool
 * buttons, rebuild the caches and reset undo history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using jaltaRen.CCS.Client.Properties;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using static jaltaRen.CCS.Data.TimeEventData;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Tools;
using System.Xml.Serialization;
using jaltaRen.CCS.ClientRemoting;

namespace jaltaRen.CCS.Client
{
    public partial class CCSClientForm : RibbonForm
    {
        /// <summary>
        /// Refills or clears the third combo when the second combo's selection changes, then
        /// remembers the chosen index for the current insert mode and type. Changes made while the
        /// combo is disabled or has no selection are ignored, so a programmatic clear does not
        /// overwrite the cache.
        /// </summary>
        private void insertComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (insertComboBox2.Enabled && insertComboBox2.SelectedIndex != -1)
            {
                InsertType itemType = ((InsertTypeListItem)insertComboBox1.SelectedItem).InsertType;
                // Only shift inserts need a third level; every other type is fully described by
                // the second combo.
                if ((itemType == InsertType.FixedShift) || (itemType == InsertType.VariableShift))
                {
                    insertComboBox3.Items.Clear();
                    Guid itemVal = ((InsertListItem)insertComboBox2.SelectedItem).ID;
                    // The third combo's items come from the list cached for this mode, type and
                    // schedule ID. populateInsertDropdowns creates that list for every non-deleted
                    // schedule, so the lookup finds a list even when it is empty.
                    foreach (InsertListItem li in m_comboBox3ItemsLists[timebarView.InsertMode][itemType][itemVal])
                    {
                        insertComboBox3.Items.Add(li);
                    }

                    // The combo is enabled before its index is restored because
                    // insertComboBox3_SelectedIndexChanged ignores changes on a disabled combo.
                    // Setting the index fires that handler, which calls PrepareForInsert with the
                    // shift type.
                    insertComboBox3.Enabled = true;
                    insertComboBox3.SelectedIndex = m_comboBox3SelectionCache[timebarView.InsertMode][itemType][itemVal];
                }
                else
                {
                    insertComboBox3.Enabled = false;
                    insertComboBox3.SelectedIndex = -1;

                    // Without a third level there is no later selection event, so the timebar is
                    // prepared here.
                    this.PrepareForInsert();
                }

                m_comboBox2SelectionCache[timebarView.InsertMode][itemType] = insertComboBox2.SelectedIndex;
            }
        }

        /// <summary>
        /// Prepares the timebar for the chosen shift type and caches the index under the mode, type
        /// and schedule ID currently selected in the first two combos. The enabled check skips the
        /// -1 reset done when the combo is disabled.
        /// </summary>
        private void insertComboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (insertComboBox3.Enabled && insertComboBox3.SelectedIndex != -1)
            {
                this.PrepareForInsert();

                InsertType itemType = ((InsertTypeListItem)insertComboBox1.SelectedItem).InsertType;
                Guid item2Val = ((InsertListItem)insertComboBox2.SelectedItem).ID;
                m_comboBox3SelectionCache[timebarView.InsertMode][itemType][item2Val] = insertComboBox3.SelectedIndex;
            }
        }

        /// <summary>
        /// Turns the three combo selections into the arguments for timebarView.PrepareForInsert.
        /// The initial values are what gets passed for any insert type the switch does not match.
        /// </summary>
        private void PrepareForInsert()
        {
            InsertType insertType = ((InsertTypeListItem)insertComboBox1.SelectedItem).InsertType;
            EventType eventType = EventType.Break;
            Guid eventTypeID = Guid.Empty;
            TimeSpan eventDuration = TimeSpan.Zero;
            Guid parentShiftID = Guid.Empty;

            switch (insertType)
            {
                case InsertType.Break:
                    {
                        eventType = EventType.Break;
                        eventTypeID = ((InsertListItem)insertComboBox2.SelectedItem).ID;
                        // A break takes the duration configured on its break type row.
                        eventDuration = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(eventTypeID).Duration;
                        break;
                    }
                case InsertType.Job:
                    {
                        eventType = EventType.Job;
                        eventTypeID = ((InsertListItem)insertComboBox2.SelectedItem).ID;
                        tblJobTypeRow jobTypeRow = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(eventTypeID);
                        // Only fixed job types have a set length. Any other job type gets 30
                        // minutes, which the user can resize.
                        eventDuration = (jobTypeRow.IsFixed) ? jobTypeRow.Duration : new TimeSpan(0, 30, 0);
                        break;
                    }
                case InsertType.Unavailable:
                    {
                        eventType = EventType.Unavailable;
                        // Unavailable time has no subtype, so the type ID stays Guid.Empty and the
                        // default block is 8 hours.
                        eventDuration = new TimeSpan(8, 0, 0);
                        break;
                    }
                case InsertType.Timeoff:
                    {
                        eventType = EventType.Timeoff;
                        eventTypeID = ((InsertListItem)insertComboBox2.SelectedItem).ID;
                        // Time off carries its type ID from the second combo and also starts as an
                        // 8 hour block.
                        eventDuration = new TimeSpan(8, 0, 0);
                        break;
                    }
                case InsertType.VariableShift:
                case InsertType.FixedShift:
                    {
                        eventType = EventType.Shift;
                        // For shifts the second combo holds the schedule, which becomes the parent
                        // ID, and the third holds the shift type, whose TypicalDuration sets the
                        // length.
                        parentShiftID = ((InsertListItem)insertComboBox2.SelectedItem).ID;
                        eventTypeID = ((InsertListItem)insertComboBox3.SelectedItem).ID;
                        eventDuration = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(eventTypeID).TypicalDuration;
                        break;
                    }
            }

            timebarView.PrepareForInsert(eventType, eventTypeID, eventDuration, parentShiftID);
        }

        /// <summary>
        /// Rebuilds every cached item list and selection index for both insert modes from the
        /// current configuration and loaded schedules. It then tells the timebar view which insert
        /// categories exist. It forces select mode first so no insert is in progress while the
        /// lists it depends on are replaced.
        /// </summary>
        private void populateInsertDropdowns()
        {
            forceSelectMode();

            m_comboBox1SelectionCache.Clear();
            m_comboBox2SelectionCache.Clear();
            m_comboBox3SelectionCache.Clear();

            m_comboBox1ItemsLists.Clear();
            m_comboBox2ItemsLists.Clear();
            m_comboBox3ItemsLists.Clear();

            m_comboBox1SelectionCache.Add(InsertMode.DragInsert, 0);
            m_comboBox1SelectionCache.Add(InsertMode.DropInsert, 0);

            m_comboBox1ItemsLists.Add(InsertMode.DragInsert, new List<InsertTypeListItem>());
            m_comboBox1ItemsLists.Add(InsertMode.DropInsert, new List<InsertTypeListItem>());

            m_comboBox2SelectionCache.Add(InsertMode.DragInsert, new Dictionary<InsertType, int>());
            m_comboBox2SelectionCache.Add(InsertMode.DropInsert, new Dictionary<InsertType, int>());

            m_comboBox2ItemsLists.Add(InsertMode.DragInsert, new Dictionary<InsertType, List<InsertListItem>>());
            m_comboBox2ItemsLists.Add(InsertMode.DropInsert, new Dictionary<InsertType, List<InsertListItem>>());

            // Every InsertType value cast from 0 through 5 gets a zero selection index and an
            // empty item list in both modes. The combo2 lookups in the handlers therefore always
            // find a key.
            for (int i = 0; i < 6; i++)
            {
                m_comboBox2SelectionCache[InsertMode.DragInsert].Add((InsertType)i, 0);
                m_comboBox2SelectionCache[InsertMode.DropInsert].Add((InsertType)i, 0);

                m_comboBox2ItemsLists[InsertMode.DragInsert].Add((InsertType)i, new List<InsertListItem>());
                m_comboBox2ItemsLists[InsertMode.DropInsert].Add((InsertType)i, new List<InsertListItem>());
            }

            m_comboBox3SelectionCache.Add(InsertMode.DragInsert, new Dictionary<InsertType, Dictionary<Guid, int>>());
            m_comboBox3SelectionCache.Add(InsertMode.DropInsert, new Dictionary<InsertType, Dictionary<Guid, int>>());

            // Third-level caches exist only for fixed shifts in drag mode and for variable shifts
            // in both modes. This matches the first combo, which never offers fixed shifts in drop
            // mode.
            m_comboBox3SelectionCache[InsertMode.DragInsert].Add(InsertType.FixedShift, new Dictionary<Guid, int>());
            m_comboBox3SelectionCache[InsertMode.DragInsert].Add(InsertType.VariableShift, new Dictionary<Guid, int>());
            m_comboBox3SelectionCache[InsertMode.DropInsert].Add(InsertType.VariableShift, new Dictionary<Guid, int>());

            m_comboBox3ItemsLists.Add(InsertMode.DragInsert, new Dictionary<InsertType, Dictionary<Guid, List<InsertListItem>>>());
            m_comboBox3ItemsLists.Add(InsertMode.DropInsert, new Dictionary<InsertType, Dictionary<Guid, List<InsertListItem>>>());

            m_comboBox3ItemsLists[InsertMode.DragInsert].Add(InsertType.FixedShift, new Dictionary<Guid, List<InsertListItem>>());
            m_comboBox3ItemsLists[InsertMode.DragInsert].Add(InsertType.VariableShift, new Dictionary<Guid, List<InsertListItem>>());
            m_comboBox3ItemsLists[InsertMode.DropInsert].Add(InsertType.VariableShift, new Dictionary<Guid, List<InsertListItem>>());

            foreach (tblScheduleRow scheduleRow in SchedulingData.Instance.ConfigurationData.tblSchedule)
            {
                // Every non-deleted schedule gets an empty shift-type list and a zero index,
                // loaded or not. The relation rows below only add items for loaded schedules.
                if (scheduleRow.RowState != DataRowState.Deleted)
                {
                    m_comboBox3SelectionCache[InsertMode.DragInsert][InsertType.FixedShift].Add(scheduleRow.ScheduleID, 0);
                    m_comboBox3SelectionCache[InsertMode.DragInsert][InsertType.VariableShift].Add(scheduleRow.ScheduleID, 0);
                    m_comboBox3SelectionCache[InsertMode.DropInsert][InsertType.VariableShift].Add(scheduleRow.ScheduleID, 0);

                    m_comboBox3ItemsLists[InsertMode.DragInsert][InsertType.FixedShift].Add(scheduleRow.ScheduleID, new List<InsertListItem>());
                    m_comboBox3ItemsLists[InsertMode.DragInsert][InsertType.VariableShift].Add(scheduleRow.ScheduleID, new List<InsertListItem>());
                    m_comboBox3ItemsLists[InsertMode.DropInsert][InsertType.VariableShift].Add(scheduleRow.ScheduleID, new List<InsertListItem>());
                }
            }

            List<tblScheduleShiftTypeRelationRow> fixedShiftTypeRows = new List<tblScheduleShiftTypeRelationRow>();
            List<tblScheduleShiftTypeRelationRow> variableShiftTypeRows = new List<tblScheduleShiftTypeRelationRow>();
            List<Guid> addedFixedScheduleRows = new List<Guid>();
            List<Guid> addedVariableScheduleRows = new List<Guid>();
            // Walks the schedule to shift-type relations and keeps only non-deleted rows whose
            // schedule is loaded. Each row is classed as fixed or variable by its shift type's
            // IsFixed flag.
            foreach (tblScheduleShiftTypeRelationRow sstRelRow in SchedulingData.Instance.ConfigurationData.tblScheduleShiftTypeRelation)
            {
                if ((sstRelRow.RowState != DataRowState.Deleted) &&
                    (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(sstRelRow.ScheduleID) != null))
                {
                    Guid scheduleID = sstRelRow.ScheduleID;
                    Guid shiftTypeID = sstRelRow.ShiftTypeID;
                    if (SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTypeID).IsFixed)
                    {
                        // A schedule linked to several shift types would otherwise be listed once
                        // per link. The added-ID lists keep one second-combo entry per schedule,
                        // in the order the relation rows are met.
                        if (!addedFixedScheduleRows.Contains(scheduleID))
                        {
                            addedFixedScheduleRows.Add(scheduleID);
                            // Fixed-shift schedules are listed only for drag insert.
                            m_comboBox2ItemsLists[InsertMode.DragInsert][InsertType.FixedShift].Add(new InsertListItem(scheduleID, sstRelRow.tblScheduleRow.DisplayName));
                        }
                        fixedShiftTypeRows.Add(sstRelRow);
                    }
                    else
                    {
                        if (!addedVariableScheduleRows.Contains(scheduleID))
                        {
                            addedVariableScheduleRows.Add(scheduleID);
                            m_comboBox2ItemsLists[InsertMode.DragInsert][InsertType.VariableShift].Add(new InsertListItem(scheduleID, sstRelRow.tblScheduleRow.DisplayName));
                            m_comboBox2ItemsLists[InsertMode.DropInsert][InsertType.VariableShift].Add(new InsertListItem(scheduleID, sstRelRow.tblScheduleRow.DisplayName));
                        }
                        variableShiftTypeRows.Add(sstRelRow);
                    }
                }
            }
            // Shift types are sorted by display name before they are spread into the per-schedule
            // lists. Each schedule's third combo is therefore alphabetical.
            fixedShiftTypeRows.Sort(((firstRow, secondRow) => firstRow.tblShiftTypeRow.DisplayName.CompareTo(secondRow.tblShiftTypeRow.DisplayName)));
            variableShiftTypeRows.Sort(((firstRow, secondRow) => firstRow.tblShiftTypeRow.DisplayName.CompareTo(secondRow.tblShiftTypeRow.DisplayName)));

            foreach (tblScheduleShiftTypeRelationRow relRow in fixedShiftTypeRows)
            {
                m_comboBox3ItemsLists[InsertMode.DragInsert][InsertType.FixedShift][relRow.ScheduleID].Add(new InsertListItem(relRow.ShiftTypeID, relRow.tblShiftTypeRow.DisplayName));
            }

            foreach (tblScheduleShiftTypeRelationRow relRow in variableShiftTypeRows)
            {
                m_comboBox3ItemsLists[InsertMode.DragInsert][InsertType.VariableShift][relRow.ScheduleID].Add(new InsertListItem(relRow.ShiftTypeID, relRow.tblShiftTypeRow.DisplayName));
                m_comboBox3ItemsLists[InsertMode.DropInsert][InsertType.VariableShift][relRow.ScheduleID].Add(new InsertListItem(relRow.ShiftTypeID, relRow.tblShiftTypeRow.DisplayName));
            }

            // The first combo offers a shift category only when at least one loaded schedule has a
            // shift type of that kind. Fixed shifts appear for drag insert only.
            if (fixedShiftTypeRows.Count > 0)
            {
                m_comboBox1ItemsLists[InsertMode.DragInsert].Add(new InsertTypeListItem(InsertType.FixedShift, Strings.InsertTypeFixedShift));
            }

            if (variableShiftTypeRows.Count > 0)
            {
                m_comboBox1ItemsLists[InsertMode.DragInsert].Add(new InsertTypeListItem(InsertType.VariableShift, Strings.InsertTypeVariableShift));
                m_comboBox1ItemsLists[InsertMode.DropInsert].Add(new InsertTypeListItem(InsertType.VariableShift, Strings.InsertTypeVariableShift));
            }

            bool noTimeoffs = false;
            bool noUnavailables = false;
            // Unavailable and time off are offered only when a schedule is loaded and the first
            // loaded schedule is active. Time off also needs at least one time-off type.
            if ((SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count > 0) &&
                (SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(SchedulingData.Instance.TimeEventData.tblLoadedSchedule[0].ScheduleID).IsActive))
            {
                // noUnavailables, like the other flags below, is set true exactly when its
                // category is added to the lists. The flags are passed on to the timebar view in
                // that sense.
                noUnavailables = true;

                m_comboBox1ItemsLists[InsertMode.DragInsert].Add(new InsertTypeListItem(InsertType.Unavailable, Strings.InsertTypeUnavailable));
                m_comboBox1ItemsLists[InsertMode.DropInsert].Add(new InsertTypeListItem(InsertType.Unavailable, Strings.InsertTypeUnavailable));
                if (SchedulingData.Instance.ConfigurationData.tblTimeOffType.Count > 0)
                {
                    noTimeoffs = true;

                    m_comboBox1ItemsLists[InsertMode.DragInsert].Add(new InsertTypeListItem(InsertType.Timeoff, Strings.InsertTypeTimeoff));
                    m_comboBox1ItemsLists[InsertMode.DropInsert].Add(new InsertTypeListItem(InsertType.Timeoff, Strings.InsertTypeTimeoff));

                    // The DataView with CurrentRows leaves out deleted time-off types and returns
                    // the rest sorted by DisplayName.
                    DataView dv = new DataView(SchedulingData.Instance.ConfigurationData.tblTimeOffType, null, "DisplayName ASC", DataViewRowState.CurrentRows);
                    foreach (DataRowView drv in dv)
                    {
                        tblTimeOffTypeRow timeoffRow = drv.Row as tblTimeOffTypeRow;

                        m_comboBox2ItemsLists[InsertMode.DragInsert][InsertType.Timeoff].Add(new InsertListItem(timeoffRow.TimeOffTypeID, timeoffRow.DisplayName));
                        m_comboBox2ItemsLists[InsertMode.DropInsert][InsertType.Timeoff].Add(new InsertListItem(timeoffRow.TimeOffTypeID, timeoffRow.DisplayName));
                    }
                }
            }

            List<tblBreakTypeRow> breakTypeRows = new List<tblBreakTypeRow>();
            List<tblJobTypeRow> jobTypeRows = new List<tblJobTypeRow>();
            // Break and job types are collected from every shift type linked to a loaded schedule,
            // variable ones first, then fixed. The Contains checks compare row objects, so a type
            // shared by several shift types appears once.
            foreach (tblScheduleShiftTypeRelationRow relRow in variableShiftTypeRows)
            {
                foreach (tblShiftTypeBreakTypeRelationRow sstbtRelRow in relRow.tblShiftTypeRow.GettblShiftTypeBreakTypeRelationRows())
                {
                    if (!breakTypeRows.Contains(sstbtRelRow.tblBreakTypeRow))
                    {
                        breakTypeRows.Add(sstbtRelRow.tblBreakTypeRow);
                    }
                }

                foreach (tblShiftTypeJobTypeRelationRow sstjtRelRow in relRow.tblShiftTypeRow.GettblShiftTypeJobTypeRelationRows())
                {
                    if (!jobTypeRows.Contains(sstjtRelRow.tblJobTypeRow))
                    {
                        jobTypeRows.Add(sstjtRelRow.tblJobTypeRow);
                    }
                }
            }
            foreach (tblScheduleShiftTypeRelationRow relRow in fixedShiftTypeRows)
            {
                foreach (tblShiftTypeBreakTypeRelationRow sstbtRelRow in relRow.tblShiftTypeRow.GettblShiftTypeBreakTypeRelationRows())
                {
                    if (!breakTypeRows.Contains(sstbtRelRow.tblBreakTypeRow))
                    {
                        breakTypeRows.Add(sstbtRelRow.tblBreakTypeRow);
                    }
                }

                foreach (tblShiftTypeJobTypeRelationRow sstjtRelRow in relRow.tblShiftTypeRow.GettblShiftTypeJobTypeRelationRows())
                {
                    if (!jobTypeRows.Contains(sstjtRelRow.tblJobTypeRow))
                    {
                        jobTypeRows.Add(sstjtRelRow.tblJobTypeRow);
                    }
                }
            }
            // Both lists are sorted by name before use, so the collection order above does not
            // reach the combos.
            breakTypeRows.Sort((firstRow, secondRow) => firstRow.DisplayName.CompareTo(secondRow.DisplayName));
            jobTypeRows.Sort((firstRow, secondRow) => firstRow.DisplayName.CompareTo(secondRow.DisplayName));

            bool noBreaks = false;
            if (breakTypeRows.Count > 0)
            {
                noBreaks = true;
                // Breaks are offered for drag insert only. Jobs, below, are offered in both modes.
                m_comboBox1ItemsLists[InsertMode.DragInsert].Add(new InsertTypeListItem(InsertType.Break, Strings.InsertTypeBreak));
                foreach (tblBreakTypeRow btRow in breakTypeRows)
                {
                    m_comboBox2ItemsLists[InsertMode.DragInsert][InsertType.Break].Add(new InsertListItem(btRow.BreakTypeID, btRow.DisplayName));
                }
            }

            bool noJobs = false;
            if (jobTypeRows.Count > 0)
            {
                noJobs = true;
                m_comboBox1ItemsLists[InsertMode.DragInsert].Add(new InsertTypeListItem(InsertType.Job, Strings.InsertTypeJob));
                m_comboBox1ItemsLists[InsertMode.DropInsert].Add(new InsertTypeListItem(InsertType.Job, Strings.InsertTypeJob));

                foreach (tblJobTypeRow jtRow in jobTypeRows)
                {
                    m_comboBox2ItemsLists[InsertMode.DragInsert][InsertType.Job].Add(new InsertListItem(jtRow.JobTypeID, jtRow.DisplayName));
                    m_comboBox2ItemsLists[InsertMode.DropInsert][InsertType.Job].Add(new InsertListItem(jtRow.JobTypeID, jtRow.DisplayName));
                }
            }

            // The first combo's order is fixed shift, variable shift, unavailable, time off,
            // break, then job, wherever each is present. The six flags passed here mark which of
            // these categories were found.
            timebarView.ChangeInsertLists((fixedShiftTypeRows.Count > 0), (variableShiftTypeRows.Count > 0), noTimeoffs, noBreaks, noJobs, noUnavailables);
        }

        /// <summary>
        /// Suspends details view redrawing while schedules load. SchedulingData_SchedulesLoaded
        /// makes the matching EndUpdate call.
        /// </summary>
        private void SchedulingData_SchedulesLoading(Guid[] loadedSchedules)
        {
            detailsView.BeginUpdate();
        }

        private void SchedulingData_SchedulesLoaded(Guid[] loadedSchedules)
        {
            detailsView.EndUpdate();

            // An empty ID array means the load left nothing loaded, so the controls are set up as
            // if no schedule were open.
            if (loadedSchedules.Length == 0)
            {
                schedulesLoadedUnloadedHandler(true);
            }
            else
            {
                schedulesLoadedUnloadedHandler(false);
            }
        }

        private void SchedulingData_SchedulesUnLoaded(bool noSchedulesRemainLoaded)
        {
            this.schedulesLoadedUnloadedHandler(noSchedulesRemainLoaded);
        }


        /// <summary>
        /// Shared by the load and unload handlers. Resets the toolbar to select mode, enables or
        /// disables the schedule tools, refreshes the caption and insert lists, and clears undo
        /// history.
        /// </summary>
        private void schedulesLoadedUnloadedHandler(bool noSchedulesLoaded)
        {
            this.selectToolStripButton.Enabled = true;
            this.selectToolStripButton.CheckState = CheckState.Checked;
            if (noSchedulesLoaded)
            {
                this.dragInsertToolStripButton.Enabled = false;
                this.dropInsertToolStripButton.Enabled = false;

                this.selectEmployeesToolStripButton.Enabled = false;
                this.configureEmployeesToolStripButton.Enabled = false;
                this.massDeleteToolStripButton.Enabled = false;
                this.massJobToolStripButton.Enabled = false;
                this.massRecurrtoolStripButton.Enabled = false;
                this.massTimeoffToolStripButton.Enabled = false;
                this.schedBldrToolStripButton.Enabled = false;
                this.schedBldrWizToolStripButton.Enabled = false;
                this.schedConfigToolStripButton.Enabled = false;
            }
            else
            {
                // Drag insert is enabled only when the schedule view combo has one of its first
                // six entries selected (index 0 to 5).
                this.dragInsertToolStripButton.Enabled = (schedViewToolStripComboBox.SelectedIndex >= 0 && schedViewToolStripComboBox.SelectedIndex < 6);
                this.dropInsertToolStripButton.Enabled = true;

                this.selectEmployeesToolStripButton.Enabled = true;
                this.configureEmployeesToolStripButton.Enabled = true;
                this.massDeleteToolStripButton.Enabled = true;
                this.massJobToolStripButton.Enabled = true;
                this.massRecurrtoolStripButton.Enabled = true;
                this.massTimeoffToolStripButton.Enabled = true;
                this.schedBldrToolStripButton.Enabled = true;
                this.schedBldrWizToolStripButton.Enabled = true;
                this.schedConfigToolStripButton.Enabled = true;

                // The views are synchronized here only if the sync check box is checked.
                if (this.synchViewsToolStripCheckBox.CheckState == CheckState.Checked)
                {
                    this.SynchronizeViews();
                }
            }

            this.UpdateTitleBar();
            // The insert lists are rebuilt after every load or unload because they depend on which
            // schedules are loaded.
            this.populateInsertDropdowns();

            // UndoManager.Reset is marshalled to the form's thread with Invoke when this runs on
            // another thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => UndoManager.Reset()));
            }
            else
            {
                UndoManager.Reset();
            }
        }

        /// <summary>
        /// Suspends details view redrawing during a mass change.
        /// SchedulingData_TimeEventMassChangesCompleted makes the matching EndUpdate call.
        /// </summary>
        private void SchedulingData_TimeEventMassChangesStarting()
        {
            detailsView.BeginUpdate();
        }

        /// <summary>
        /// Restores select mode and the insert buttons after a mass change, using the same rules as
        /// schedulesLoadedUnloadedHandler. It rebuilds the insert lists before redrawing resumes.
        /// </summary>
        private void SchedulingData_TimeEventMassChangesCompleted()
        {
            this.selectToolStripButton.Enabled = true;
            this.selectToolStripButton.CheckState = CheckState.Checked;
            if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count > 0)
            {
                this.dragInsertToolStripButton.Enabled = (schedViewToolStripComboBox.SelectedIndex >= 0 && schedViewToolStripComboBox.SelectedIndex < 6);
                this.dropInsertToolStripButton.Enabled = true;
            }
            else
            {
                this.dragInsertToolStripButton.Enabled = false;
                this.dropInsertToolStripButton.Enabled = false;
            }

            this.populateInsertDropdowns();
            detailsView.EndUpdate();
        }

        /// <summary>
        /// Sets the caption to the application caption followed by the loaded schedule names. For
        /// schedules A, B and C loaded in that order the result is the caption plus " - A, B, C".
        /// </summary>
        private void UpdateTitleBar()
        {
            StringBuilder sb = new StringBuilder(Strings.CaptionCCS);
            if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count > 0)
            {
                sb.Append(" - ");
                // The loop stops one short so that only names before the last get a trailing ", ";
                // the last name is appended alone.
                for (int i = 0; i < SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count - 1; i++)
                {
                    string schedName = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(SchedulingData.Instance.TimeEventData.tblLoadedSchedule[i].ScheduleID).DisplayName;
                    sb.Append(schedName).Append(", ");
                }

                string lastSchedName = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(SchedulingData.Instance.TimeEventData.tblLoadedSchedule[SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count - 1].ScheduleID).DisplayName;
                sb.Append(lastSchedName);
            }
            this.Text = sb.ToString();
            // If reading Text back gives fewer characters than were assigned, the last three
            // characters kept are replaced with "..." so the cut is visible.
            if (this.Text.Length < sb.Length)
            {
                StringBuilder sb2 = new StringBuilder(this.Text);
                sb2.Remove(this.Text.Length - 3, 3);
                sb2.Append("...");
                this.Text = sb2.ToString();
            }
        }

        /// <summary>
        /// Rebuilds the Office menu's recent-schedules panel whenever the recent list changes. The
        /// old buttons are removed from the panel and disposed before new ones are made, so none
        /// stay in use.
        /// </summary>
        private void RecentSchedules_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.ribbonControlAdv.OfficeMenu.AuxPanel.Items.Clear();
            foreach (ToolStripButton tsb in m_recentSchedulesButtons)
            {
                tsb.Dispose();
            }
            m_recentSchedulesButtons.Clear();

            if (SchedulingData.Instance.RecentSchedules.Count > 0)
            {
                for (int i = 0; i < SchedulingData.Instance.RecentSchedules.Count; i++)
                {
                    tblScheduleRow schedRow = SchedulingData.Instance.RecentSchedules[i];

                    // One text-only button is made per recent schedule, in list order, all wired
                    // to the same click handler.
                    ToolStripButton tsb = new ToolStripButton();
                    tsb.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    tsb.Size = new Size(229, 19);
                    tsb.Text = schedRow.DisplayName;
                    tsb.TextAlign = ContentAlignment.MiddleLeft;
                    tsb.Click += new EventHandler(handleRecentScheduleToolStripButtonClick);
                    m_recentSchedulesButtons.Add(tsb);
                }
            }
            else
            {
                // With no recent schedules, a single blank button with no click handler fills the
                // panel.
                ToolStripButton tsb = new ToolStripButton();
                tsb.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tsb.Size = new Size(229, 19);
                tsb.Text = string.Empty;
                tsb.TextAlign = ContentAlignment.MiddleLeft;
                m_recentSchedulesButtons.Add(tsb);
            }
            this.ribbonControlAdv.OfficeMenu.AuxPanel.Items.AddRange(m_recentSchedulesButtons.ToArray());
        }
    }
}
