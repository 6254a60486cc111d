/*
 * Runs a nine-step wizard that builds one new schedule, with its business hours, shifts, breaks
 * and jobs, inside a private copy of the shared configuration data, then sends only the changes to
 * the server. The constructor copies the configuration, adds the new schedule row, and seeds
 * per-step DataTables and DataViews that feed the step grids. The Back and Next handlers move
 * through index-aligned arrays of panels, titles and hints; only step 0 is validated, and Next on
 * the last step hands off to a background thread. That thread sends the change set and closes the
 * form on the UI thread, while Cancel asks for confirmation once data has changed and cancels the
 * pending server update.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client.CustomControls;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationWizard : Form, IScheduleConfigurationDialog
    {
        /// <summary>
        /// Starts true so that the first successful validation of step 0 always refreshes the
        /// employee selection controls, even if the queue binding has not changed.
        /// </summary>
        private bool m_firstSchedValidation = true;
        private int m_snapToGridMinutes = 15;

        /// <summary>
        /// Builds every step's state before the form is shown; the order matters because later
        /// steps bind to tables and rows created earlier, such as the new schedule row that
        /// business-hours rows point to.
        /// </summary>
        public ScheduleConfigurationWizard()
        {
            InitializeComponent();
            // Paired with CancelServerUpdate in the Cancel handler, so the pending update started
            // here is cancelled when the wizard is abandoned.
            ServerUpdateManager.BeginSendServerUpdate(jaltaRen.CCS.Common.DataUpdateType.ScheduleConfigurationWizard);

            // The stored hour-format preference is a string parsed as an integer, so a non-numeric
            // value makes Int32.Parse throw and the form fails to construct.
            if (Int32.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(
                (short)jaltaRen.CCS.Common.Preference.General_HourFormat).Value) == (int)jaltaRen.CCS.Common.ViewPreferenceDateTimeFormat.HoursMinutesPM)
            {
                // 12-hour clock with an AM/PM designator; display, edit and mask formats are set
                // together so the typed text and the shown text match.
                timeTimeEdit.DisplayFormat.FormatString = "hh:mm tt";
                timeTimeEdit.EditFormat.FormatString = "hh:mm tt";
                timeTimeEdit.Mask.EditMask = "hh:mm tt";
            }
            else
            {
                // 24-hour clock, used for every preference value other than the AM/PM one.
                timeTimeEdit.DisplayFormat.FormatString = "HH:mm";
                timeTimeEdit.EditFormat.FormatString = "HH:mm";
                timeTimeEdit.Mask.EditMask = "HH:mm";
            }

            // All wizard edits go into this copy, leaving the shared configuration untouched until
            // ConfigurationChanges is sent at the end.
            localConfigurationData = SchedulingData.Instance.ConfigurationData.Copy() as jaltaRen.CCS.Data.ConfigurationData;

            m_snapToGridMinutes = jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.GetBoundedSnapToGrid();

            // The panels, titles and hints arrays are index-aligned by step number, and
            // m_currentStep indexes all three; adding a step means adding one entry to each array
            // in the same position.
            m_wizardPanels = new Panel[]{
                panel0CreateSchedule,
                panel1BusinessHours,
                panel2EmployeeSelection,
                panel3FixedShifts,
                panel4FixedBreaksJobs,
                panel5VariableShifts,
                panel6VariableBreaksJobs,
                panel7BreaksJobsAssignments,
                panel8SkillsJobs
            };

            m_stepTitleStrings = new string[]{
                DialogResources.ConfigWizardStep1Title,
                DialogResources.ConfigWizardStep2Title,
                DialogResources.ConfigWizardStep3Title,
                DialogResources.ConfigWizardStep4Title,
                DialogResources.ConfigWizardStep5Title,
                DialogResources.ConfigWizardStep6Title,
                DialogResources.ConfigWizardStep7Title,
                DialogResources.ConfigWizardStep8Title,
                DialogResources.ConfigWizardStep9Title
            };

            m_stepHintStrings = new string[]{
                DialogResources.ConfigWizardStep1Hint,
                DialogResources.ConfigWizardStep2Hint,
                DialogResources.ConfigWizardStep3Hint,
                DialogResources.ConfigWizardStep4Hint,
                DialogResources.ConfigWizardStep5Hint,
                DialogResources.ConfigWizardStep6Hint,
                DialogResources.ConfigWizardStep7Hint,
                DialogResources.ConfigWizardStep8Hint,
                DialogResources.ConfigWizardStep9Hint
            };

            // The new schedule row is added to the local copy at once so that business-hours rows
            // and the change set can refer to it; its name and binding are only filled in when
            // step 0 validates.
            m_newSchedRow = localConfigurationData.tblSchedule.NewtblScheduleRow();
            // A fresh Guid per wizard run identifies the new schedule, and deleteBusinessHoursRows
            // uses it to tell this schedule's hours from those of existing schedules.
            m_newSchedRow.ScheduleID = Guid.NewGuid();
            m_newSchedRow.DisplayName = string.Empty;
            m_newSchedRow.FirstDayOfScheduleWeek = 1; //intialized to Monday by default
            m_newSchedRow.IsActive = true;
            // Only month and day of AnnualStartDate carry meaning; the year is always pinned to
            // 1970 here and in annualStartDateTimePicker_ValueChanged.
            m_newSchedRow.AnnualStartDate = new DateTime(1970, 1, 1);
            localConfigurationData.tblSchedule.AddtblScheduleRow(m_newSchedRow);

            // Each queue becomes a ListItem holding its Guid and display name;
            // validateScheduleCreation later reads the Guid back from the selected ListItem.
            Dictionary<Guid, string> queueList = RemoteDataAccessManager.GetQueues();
            foreach (Guid queueID in queueList.Keys)
            {
                queueListComboBox.Items.Add(new ListItem(queueID, queueList[queueID]));
            }
            // Selects the first entry when the list is non-empty, so a queue binding has a default
            // choice.
            if (queueListComboBox.SelectedIndex == -1 && queueListComboBox.Items.Count > 0)
            {
                queueListComboBox.SelectedIndex = 0;
            }

            // Same pattern as the queue list, for queue groups.
            Dictionary<Guid, string> queueGroupList = RemoteDataAccessManager.GetQueueGroups();
            foreach (Guid queueGroupID in queueGroupList.Keys)
            {
                queueGroupListComboBox.Items.Add(new ListItem(queueGroupID, queueGroupList[queueGroupID]));
            }
            if (queueGroupListComboBox.SelectedIndex == -1 && queueGroupListComboBox.Items.Count > 0)
            {
                queueGroupListComboBox.SelectedIndex = 0;
            }

            // The index order of this data source is what
            // comboBoxStartOfScheduleWeek_SelectedIndexChanged stores as FirstDayOfScheduleWeek.
            WinUtil.SetDataSource(comboBoxStartOfScheduleWeek, EditTaskUtil.DaysOfWeek());

            // Fill in the values in the dropdown lists in the business hours pane.
            FillInBusinessHourDropDownLists();

            // set Business hours control pane
            m_checkBoxes = new CheckBox[] {
                checkBoxSunday,
                checkBoxMonday,
                checkBoxTuesday,
                checkBoxWednesday,
                checkBoxThursday,
                checkBoxFriday,
                checkBoxSaturday
            };

            // The three business-hours arrays are indexed by day with Sunday at 0 and Saturday at
            // 6, and reCalculateBusinessHours turns that index into a day offset of index times 24
            // hours.
            m_fromComboBoxes = new ComboBox[] {
                comboBoxFromSunday,
                comboBoxFromMonday,
                comboBoxFromTuesday,
                comboBoxFromWednesday,
                comboBoxFromThursday,
                comboBoxFromFriday,
                comboBoxFromSaturday
            };

            m_toComboBoxes = new ComboBox[] {
                comboBoxToSunday,
                comboBoxToMonday,
                comboBoxToTuesday,
                comboBoxToWednesday,
                comboBoxToThursday,
                comboBoxToFriday,
                comboBoxToSaturday
            };

            // Listeners are hooked before the defaults are set, so any selection change in the
            // loop below fires reCalculateBusinessHours and the business-hours rows follow the
            // initial control state.
            hookBusinessHoursControlsListeners();
            // Default range for each day is the first From entry through the last To entry, a
            // whole day.
            for (int i = 0; i < 7; i++)
            {
                m_fromComboBoxes[i].SelectedIndex = 0;
                m_toComboBoxes[i].SelectedIndex = m_toComboBoxes[i].Items.Count - 1;
            }


            // employee selection code
            m_addedEmployeesForSchedules = new Dictionary<Guid, List<Guid>>();
            // These collections start empty for every wizard run; the employee selection step
            // fills them.
            m_removedEmployeesForSchedules = new Dictionary<Guid, List<Guid>>();
            m_filterEmployeesBySelectedNode = false;
            m_visibleEmployees = new Dictionary<Guid, TreeNode>();

            // setup fixed shifts datatable
            m_fixedShiftsDataTable = new DataTable("FixedShifts");
            m_fixedShiftsDataTable.Columns.Add("IsAssigned", typeof(bool));
            m_fixedShiftsDataTable.Columns.Add("ShiftTypeID", typeof(Guid));
            m_fixedShiftsDataTable.Columns.Add("DisplayName", typeof(string));
            m_fixedShiftsDataTable.Columns.Add("TypicalDuration", typeof(TimeSpan));
            m_fixedShiftsDataTable.Columns.Add("MinimumStartTime", typeof(TimeSpan));
            m_fixedShiftsDataTable.Columns.Add("Color", typeof(int));
            // Rows are added by position below, so the order of these seven columns must match the
            // value arrays passed to Rows.Add.
            m_fixedShiftsDataTable.Columns.Add("AddedByWizard", typeof(bool));

            // create a dataview that allows us to filter and show the rows we want to display
            m_fixedShiftsDataView = new DataView(m_fixedShiftsDataTable);
            // CurrentRows keeps deleted rows out of the grid while leaving them in the table.
            m_fixedShiftsDataView.RowStateFilter = DataViewRowState.CurrentRows;
            m_fixedShiftsDataView.Sort = "DisplayName";
            // Unlike the break and job views, this one has no RowFilter, so every fixed shift type
            // is listed for assignment.
            gridControlFixedShifts.DataSource = m_fixedShiftsDataView;

            // Copies each fixed shift type with IsAssigned and AddedByWizard both false, so none
            // is assigned to the new schedule at the start.
            foreach (DataRow row in localConfigurationData.tblShiftType.Rows)
            {
                if ((bool)row["IsFixed"])
                {
                    m_fixedShiftsDataTable.Rows.Add(new object[]{
                                                        false,
                                                        row["ShiftTypeID"],
                                                        row["DisplayName"],
                                                        row["TypicalDuration"],
                                                        row["MinimumStartTime"],
                                                        row["Color"],
                                                        false
                                                    }
                    );
                }
            }
            // Hooked only after seeding, so the rows copied above do not fire the RowChanged
            // handler.
            m_fixedShiftsDataTable.RowChanged += new DataRowChangeEventHandler(m_fixedShiftsDataTable_RowChanged);
            
            
            // setup fixed breaks
            m_fixedBreaksDataTable = new DataTable("FixedBreaks");
            m_fixedBreaksDataTable.Columns.Add("BreakTypeID", typeof(Guid));
            m_fixedBreaksDataTable.Columns.Add("DisplayName", typeof(string));
            m_fixedBreaksDataTable.Columns.Add("Duration", typeof(TimeSpan));
            m_fixedBreaksDataTable.Columns.Add("IsPaid", typeof(bool));
            m_fixedBreaksDataTable.Columns.Add("MinimumStartFromShiftStart", typeof(TimeSpan));
            m_fixedBreaksDataTable.Columns.Add("Color", typeof(int));            
            m_fixedBreaksDataTable.Columns.Add("AddedByWizard", typeof(bool));
            
            // create a dataview that allows us to filter and show the rows we want to display
            m_fixedBreaksDataView = new DataView(m_fixedBreaksDataTable);
            // Only rows created in the wizard are shown; the copied existing fixed break types
            // stay in the table but are hidden by this filter.
            m_fixedBreaksDataView.RowFilter = "AddedByWizard = true";
            m_fixedBreaksDataView.RowStateFilter = DataViewRowState.CurrentRows;
            m_fixedBreaksDataView.Sort = "DisplayName";
            gridControlFixedBreaks.DataSource = m_fixedBreaksDataView;

            foreach (DataRow row in localConfigurationData.tblBreakType.Rows)
            {
                if ((bool)row["IsFixed"])
                {
                    // Existing types are copied with AddedByWizard false, which keeps them out of
                    // the filtered grid above.
                    m_fixedBreaksDataTable.Rows.Add(new object[]{
                                                        row["BreakTypeID"],
                                                        row["DisplayName"],
                                                        row["Duration"],
                                                        row["IsPaid"],
                                                        row["MinimumStartFromShiftStart"],
                                                        row["Color"],
                                                        false
                                                    }
                    );
                }
            }
            // Again hooked after seeding so the copied rows raise no RowChanged events.
            m_fixedBreaksDataTable.RowChanged += new DataRowChangeEventHandler(m_fixedBreaksDataTable_RowChanged);
            
            // setup fixed jobs
            m_fixedJobsDataTable = new JobTableWizardAdded("FixedJobs");
            
            // create a dataview that allows us to filter and show the rows we want to display
            m_fixedJobsDataView = new DataView(m_fixedJobsDataTable);
            m_fixedJobsDataView.RowFilter = "AddedByWizard = true";
            m_fixedJobsDataView.RowStateFilter = DataViewRowState.CurrentRows;
            m_fixedJobsDataView.Sort = "DisplayName";
            gridControlFixedJobs.DataSource = m_fixedJobsDataView;

            foreach (DataRow row in localConfigurationData.tblJobType.Rows)
            {
                if ((bool)row["IsFixed"])
                {
                    // For fixed jobs, the start offset and duration are taken straight from the
                    // job type row.
                    m_fixedJobsDataTable.Rows.Add(new object[]{
                                                        row["JobTypeID"],
                                                        row["DisplayName"],
                                                        row["IsACD"],
                                                        row["StartFromShiftStart"],
                                                        row["Duration"],
                                                        row["Color"],
                                                        false
                                                    }
                    );
                }
            }
            m_fixedJobsDataTable.RowChanged += new DataRowChangeEventHandler(m_fixedJobsDataTable_RowChanged);
            // Fixed jobs are the only wizard table here that also handles RowDeleting.
            m_fixedJobsDataTable.RowDeleting += new DataRowChangeEventHandler(m_fixedJobsDataTable_RowDeleting);

            // Lets the form see key events before the focused control does.
            this.KeyPreview = true;

            // These four designer DataViews read the local copy directly, split by IsFixed and
            // sorted by name, unlike the wizard working tables above.
            dataViewVariableBreaks.Table = localConfigurationData.tblBreakType;
            dataViewVariableJobs.Table = localConfigurationData.tblJobType;

            dataViewFixedBreaks.Table = localConfigurationData.tblBreakType;
            dataViewFixedJobs.Table = localConfigurationData.tblJobType;

            dataViewVariableBreaks.RowFilter = "IsFixed = false";
            dataViewVariableJobs.RowFilter = "IsFixed = false";

            dataViewFixedBreaks.RowFilter = "IsFixed = true";
            dataViewFixedJobs.RowFilter = "IsFixed = true";

            dataViewVariableBreaks.Sort = "DisplayName";
            dataViewVariableJobs.Sort = "DisplayName";

            dataViewFixedBreaks.Sort = "DisplayName";
            dataViewFixedJobs.Sort = "DisplayName";

            /* --- SETUP VARIABLE SHIFTS */

            m_varShiftsDataTable = new DataTable("VariableShifts");
            m_varShiftsDataTable.Columns.Add("IsAssigned", typeof(bool));
            m_varShiftsDataTable.Columns.Add("ShiftTypeID", typeof(Guid));
            m_varShiftsDataTable.Columns.Add("DisplayName", typeof(string));
            m_varShiftsDataTable.Columns.Add("MinimumDuration", typeof(TimeSpan));
            m_varShiftsDataTable.Columns.Add("TypicalDuration", typeof(TimeSpan));
            m_varShiftsDataTable.Columns.Add("MaximumDuration", typeof(TimeSpan));
            m_varShiftsDataTable.Columns.Add("MinimumStartTime", typeof(TimeSpan));
            m_varShiftsDataTable.Columns.Add("MaximumStartTime", typeof(TimeSpan));
            m_varShiftsDataTable.Columns.Add("Color", typeof(int));
            m_varShiftsDataTable.Columns.Add("AddedByWizard", typeof(bool));

            // create a dataview that allows us to filter and show the rows we want to display
            m_varShiftsDataView = new DataView(m_varShiftsDataTable);
            // As with fixed shifts, no RowFilter is set, so all variable shift types are offered
            // for assignment.
            m_varShiftsDataView.RowStateFilter = DataViewRowState.CurrentRows;
            m_varShiftsDataView.Sort = "DisplayName";
            gridControlVariableShifts.DataSource = m_varShiftsDataView;

            // Copies every non-fixed shift type, unassigned and marked as not added by the wizard.
            foreach (DataRow row in localConfigurationData.tblShiftType.Rows)
            {
                if (!(bool)row["IsFixed"])
                {
                    m_varShiftsDataTable.Rows.Add(new object[]{
                                                        false,
                                                        row["ShiftTypeID"],
                                                        row["DisplayName"],
                                                        row["MinimumDuration"],
                                                        row["TypicalDuration"],
                                                        row["MaximumDuration"],
                                                        row["MinimumStartTime"],
                                                        row["MaximumStartTime"],
                                                        row["Color"],
                                                        false
                                                    }
                    );
                }
            }
            // Hooked after seeding, like the other working tables.
            m_varShiftsDataTable.RowChanged += new DataRowChangeEventHandler(m_varShiftsDataTable_RowChanged);

            // setup variable breaks
            m_varBreaksDataTable = new DataTable("FixedBreaks");
            m_varBreaksDataTable.Columns.Add("BreakTypeID", typeof(Guid));
            m_varBreaksDataTable.Columns.Add("DisplayName", typeof(string));
            m_varBreaksDataTable.Columns.Add("Duration", typeof(TimeSpan));
            m_varBreaksDataTable.Columns.Add("IsPaid", typeof(bool));
            m_varBreaksDataTable.Columns.Add("TimeWorkedToQualify", typeof(TimeSpan));
            m_varBreaksDataTable.Columns.Add("MinimumStartFromShiftStart", typeof(TimeSpan));
            m_varBreaksDataTable.Columns.Add("MaximumEndFromShiftStart", typeof(TimeSpan));
            m_varBreaksDataTable.Columns.Add("MinimumTimeBeforeEndOfShift", typeof(TimeSpan));
            m_varBreaksDataTable.Columns.Add("Color", typeof(int));
            m_varBreaksDataTable.Columns.Add("AddedByWizard", typeof(bool));

            // create a dataview that allows us to filter and show the rows we want to display
            m_varBreaksDataView = new DataView(m_varBreaksDataTable);
            // Only breaks created in the wizard appear in the variable-breaks grid.
            m_varBreaksDataView.RowFilter = "AddedByWizard = true";
            m_varBreaksDataView.RowStateFilter = DataViewRowState.CurrentRows;
            m_varBreaksDataView.Sort = "DisplayName";
            gridControlVariableBreaks.DataSource = m_varBreaksDataView;

            // Copies every non-fixed break type with AddedByWizard false, so all of them are
            // hidden by the filter above.
            foreach (DataRow row in localConfigurationData.tblBreakType.Rows)
            {
                if (!(bool)row["IsFixed"])
                {
                    m_varBreaksDataTable.Rows.Add(new object[]{
                                                        row["BreakTypeID"],
                                                        row["DisplayName"],
                                                        row["Duration"],
                                                        row["IsPaid"],
                                                        row["TimeWorkedToQualify"],
                                                        row["MinimumStartFromShiftStart"],
                                                        row["MaximumEndFromShiftStart"],
                                                        row["MinimumTimeBeforeEndOfShift"],
                                                        row["Color"],
                                                        false
                                                    }
                    );
                }
            }
            // Hooked after seeding so the copied rows do not fire the handler.
            m_varBreaksDataTable.RowChanged += new DataRowChangeEventHandler(m_varBreaksDataTable_RowChanged);
            

            // setup variable jobs
            m_varJobsDataTable = new JobTableWizardAdded("VarJobs");
            
            // create a dataview that allows us to filter and show the rows we want to display
            m_varJobsDataView = new DataView(m_varJobsDataTable);
            m_varJobsDataView.RowFilter = "AddedByWizard = true";
            m_varJobsDataView.RowStateFilter = DataViewRowState.CurrentRows;
            m_varJobsDataView.Sort = "DisplayName";
            gridControlVariableJobs.DataSource = m_varJobsDataView;

            foreach (DataRow row in localConfigurationData.tblJobType.Rows)
            {
                if (!(bool)row["IsFixed"])
                {
                    // Zero TimeSpans fill the two time positions that the fixed-job seeding takes
                    // from the type row.
                    m_varJobsDataTable.Rows.Add(new object[]{
                                                        row["JobTypeID"],
                                                        row["DisplayName"],
                                                        row["IsACD"],
                                                        new TimeSpan(),
                                                        new TimeSpan(),
                                                        row["Color"],
                                                        false
                                                    }
                    );
                }
            }
            // Hooked after seeding, and unlike fixed jobs no RowDeleting handler is attached here.
            m_varJobsDataTable.RowChanged += new DataRowChangeEventHandler(m_varJobsDataTable_RowChanged);
            
            // Created after all working tables and views exist, since it receives this form.
            m_commonUtilities = new ScheduleConfigurationCommonUtilities(this);

            // DataMember is set before DataSource so the grid binds straight to the shift type
            // table of the local copy, then sorts by its second column.
            dataGridViewSelectShifts.DataMember = "tblShiftType";
            this.dataGridViewSelectShifts.DataSource = localConfigurationData;
            this.dataGridViewSelectShifts.Sort(dataGridViewSelectShifts.Columns[1], ListSortDirection.Ascending);

            // Register all controls and its events
            m_commonUtilities.RegisterControlEvents();

            this.listBoxSelectJobs.SelectedIndexChanged+=new EventHandler(listBoxSelectJobs_SelectedIndexChanged);

            // These handlers watch the shift type table of the local copy, so changes made
            // elsewhere in the wizard reach them.
            localConfigurationData.tblShiftType.RowChanged +=new DataRowChangeEventHandler(tblShiftType_RowChanged);
            localConfigurationData.tblShiftType.RowDeleted+=new DataRowChangeEventHandler(tblShiftType_RowDeleted);

            // The break and job selectors call back into this form to approve fixed break and
            // fixed job associations.
            this.gridViewSelectorBreaks.FixedBreakAssociationValidator = new FixedBreakAssociationValidator(this.ValidateFixedBreakAssociation);
            this.gridViewSelectorJobs.FixedJobAssociationValidator = new FixedJobAssociationValidator(this.ValidateFixedJobAssociation);
        }

        /// <summary>
        /// Builds a new DataSet holding only the rows added, changed or deleted in the local copy;
        /// each read calls GetChanges again and returns a fresh object.
        /// </summary>
        public jaltaRen.CCS.Data.ConfigurationData ConfigurationChanges
        {
            get{ return localConfigurationData.GetChanges() as jaltaRen.CCS.Data.ConfigurationData; }
        }

        #region StepNavigation
        /// <summary>
        /// Handler for back button click event.
        /// Navigates to the previous wizard step.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Hide the current panel and show the previous one.
            m_wizardPanels[m_currentStep].Visible = false;
            // Hides the current panel before the step index moves, so only the panel for the new
            // step stays visible.
            m_currentStep--;
            m_wizardPanels[m_currentStep].Visible = true;

            // Update the title and message description.
            labelStepTitle.Text = m_stepTitleStrings[m_currentStep];
            labelStepHint.Text = m_stepHintStrings[m_currentStep];

            // Hides the step 0 error label whenever Back lands on step 1.
            if (m_currentStep == 1)
            {
                labelInvalidSchedName.Visible = false;
            }
            // Enable or disable the back button if ncessary.
            if (m_currentStep > 0)
            {
                // Back is only enabled above step 0.
                buttonBack.Enabled = true;
            }
            else
            {
                buttonBack.Enabled = false;
            }

            // Set the next button label to finish on the last page.
            if (m_currentStep < m_wizardPanels.Length - 1)
            {
                // Going back always leaves the last step, so this branch sets the label to Next
                // unless there is only one panel.
                buttonNext.Text = Strings.WordNext;
            }
            else
            {
                buttonNext.Text = Strings.WordFinish;
            }
        }

        /// <summary>
        /// Handler for next button click event.
        /// navigates to the next wizard step or finishes the wizard process.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Only step 0 is checked; every other step advances without validation.
            bool valid = true;

            // Perform the step validation, return if necessary.
            if (m_currentStep == 0)
            {
                valid = validateScheduleCreation();
                // Back follows the validation result, so after a valid step 0 the wizard moves to
                // step 1 with Back enabled.
                buttonBack.Enabled = valid;
            }

            if (!valid)
            {
                return;
            }

            // Set on every successful Next, including Finish; the Cancel handler uses it to decide
            // whether to ask before discarding.
            m_dataChanged = true;
            // Otherwise, proceed to the next step.
            if (m_currentStep < m_wizardPanels.Length - 1)
            {
                // Hide the current panel and show the next one.
                m_wizardPanels[m_currentStep].Visible = false;
                // Advances one step; for example, from step 7 to step 8, the last index of the
                // nine panels, after which the button reads Finish.
                m_currentStep++;
                m_wizardPanels[m_currentStep].Visible = true;

                // Update the title and message description.
                labelStepTitle.Text = m_stepTitleStrings[m_currentStep];
                labelStepHint.Text = m_stepHintStrings[m_currentStep];

                // Set the next button label to finish on the last page.
                if (m_currentStep < m_wizardPanels.Length - 1)
                {
                    // On the last step the same button starts the finish path in the else branch
                    // below.
                    buttonNext.Text = Strings.WordNext;
                }
                else
                {
                    buttonNext.Text = Strings.WordFinish;
                }
            }
            else
            {            
                // Finish the wizard completion process.
                this.Enabled = false;
                // The send runs off the UI thread so the form does not block; as a background
                // thread it does not keep the process alive on exit.
                new System.Threading.Thread(processConfigurationChange)
                {
                    IsBackground = true,
                    Name = "Schedule Configuration Wizard Thread"
                }.Start();

            }
        }

        /// <summary>
        /// Sends the configuration changes to the server and closes the dialog.
        /// </summary>
        private void processConfigurationChange()
        {
            // Reads the first schedule row of the change set as the new schedule; when it was
            // created inactive, UnloadAllOtherSchedules is called with an empty Guid before
            // sending.
            if (!ConfigurationChanges.tblSchedule[0].IsActive)
            {
                SchedulingData.Instance.UnloadAllOtherSchedules(Guid.Empty);
            }
            // Sends the change set built from the local copy, tagged with the same update type
            // used when the server update began in the constructor.
            SchedulingData.Instance.SendConfigurationData(jaltaRen.CCS.Common.DataUpdateType.ScheduleConfigurationWizard, ConfigurationChanges);

            // This method normally runs on the worker thread, and a form must be closed on the
            // thread that created it, so the close is marshalled through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(CloseAsOk));
                return;
            }
            CloseAsOk();
        }

        /// <summary>
        /// Closes the dialog with an OK result.
        /// </summary>
        private void CloseAsOk()
        {
            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handler for cancel button click event.
        /// Prompts for confirmation, cancels any changes, and exits.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No prompt is shown until Next has succeeded at least once; otherwise the dialog
            // cancels at once.
            if (m_dataChanged)
            {
                // Any answer other than Yes keeps the wizard open with its data intact.
                if (MessageBox.Show(Strings.WarningCancelWithoutSaving, Strings.CaptionCancelOptions, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }
            // Ends the server update begun in the constructor without sending the local copy.
            ServerUpdateManager.CancelServerUpdate(false);

            DialogResult = DialogResult.Cancel;
            Close();
        }

        
        #endregion

        #region CreateSchedulePane
        /// <summary>
        /// The queue list is usable only while its radio button is checked;
        /// validateScheduleCreation reads its selection only in that case.
        /// </summary>
        private void boundToQueueRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            queueListComboBox.Enabled = boundToQueueRadioButton.Checked;
        }

        /// <summary>
        /// Same rule for the queue group list.
        /// </summary>
        private void boundToQueueGroupRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            queueGroupListComboBox.Enabled = boundToQueueGroupRadioButton.Checked;
        }

        /// <summary>
        /// Checks the name typed for the new schedule and, on success, writes the name, active flag
        /// and queue or queue-group binding onto the new schedule row, refreshing the employee
        /// selection controls only when needed.
        /// </summary>
        private bool validateScheduleCreation()
        {
            bool success = true;

            // An empty name fails here, but the checks below still run and may overwrite this
            // message.
            if (newScheduleName.Text.Length == 0)
            {
                labelInvalidSchedName.Text = "* " + Strings.ErrorEmptySchedName;
                success = false;
            }

            // A single quote would end the quoted string in the Select filter expression below, so
            // names with one are rejected before the duplicate check.
            if (newScheduleName.Text.Contains("'"))
            {
                labelInvalidSchedName.Text = "* " + DialogResources.NewSchedule_InvalidCharacter;
                success = false;
            }
            else if (SchedulingData.Instance.ConfigurationData.tblSchedule.Select(string.Format("DisplayName = '{0}'",
                                                                                                     newScheduleName.Text)).Length != 0)
            {
                labelInvalidSchedName.Text = "* " + string.Format(DialogResources.NewSchedule_NameAlreadyExists, newScheduleName.Text);
                success = false;
            }

            // On failure nothing is written to the row and the error label is shown instead.
            if (success)
            {
                bool reEvaluateEmployeeSelectionControls = false;

                m_newSchedRow.DisplayName = newScheduleName.Text;

                // Every successful pass resets the start of week to 1 and the annual start date to
                // 1 January 1970.
                m_newSchedRow.FirstDayOfScheduleWeek = 1;
                m_newSchedRow.IsActive = radioButtonIsActiveSchedule.Checked;
                m_newSchedRow.AnnualStartDate = new DateTime(1970, 1, 1);

                // make sure we run this code the first time through
                if (m_firstSchedValidation == true)
                {
                    m_firstSchedValidation = false;
                    reEvaluateEmployeeSelectionControls = true;
                }

                // bound to unbound
                if (unboundRadioButton.Checked)
                {
                    // Switching to unbound from a queue or queue-group binding needs a refresh;
                    // the two blocks below then clear both IDs.
                    if (m_newSchedRow.IsQueueIDNull() == false ||
                        m_newSchedRow.IsQueueGroupIDNull() == false)
                    {
                        reEvaluateEmployeeSelectionControls = true;

                    }
                }

                // bound to queue
                if (boundToQueueRadioButton.Checked)
                {
                    // Refreshes only when the queue is newly set or a different queue is chosen;
                    // picking the same queue again changes nothing.
                    if (m_newSchedRow.IsQueueIDNull() == true ||
                        m_newSchedRow.QueueID != ((ListItem)queueListComboBox.SelectedItem).ID)
                    {
                        m_newSchedRow.QueueID = ((ListItem)queueListComboBox.SelectedItem).ID;
                        reEvaluateEmployeeSelectionControls = true;
                    }
                }
                else
                {
                    // Any other choice clears a stored queue ID, so at most one of queue and queue
                    // group stays set.
                    if (m_newSchedRow.IsQueueIDNull() == false)
                    {
                        m_newSchedRow.SetQueueIDNull();
                        reEvaluateEmployeeSelectionControls = true;
                    }
                }

                // bound to queue group
                if (boundToQueueGroupRadioButton.Checked)
                {
                    // Same rule as the queue block, applied to the queue-group ID.
                    if (m_newSchedRow.IsQueueGroupIDNull() == true ||
                        m_newSchedRow.QueueGroupID != ((ListItem)queueGroupListComboBox.SelectedItem).ID)
                    {
                        m_newSchedRow.QueueGroupID = ((ListItem)queueGroupListComboBox.SelectedItem).ID;
                        reEvaluateEmployeeSelectionControls = true;
                    }
                }
                else
                {
                    // Clears the queue-group ID when that binding is not chosen; for example,
                    // going from queue group to queue clears this ID and sets the queue ID, and
                    // both steps ask for a refresh.
                    if (m_newSchedRow.IsQueueGroupIDNull() == false)
                    {
                        m_newSchedRow.SetQueueGroupIDNull();
                        reEvaluateEmployeeSelectionControls = true;
                    }
                }

                // The refresh runs at most once per call, however many of the checks above asked
                // for it.
                if (reEvaluateEmployeeSelectionControls)
                {
                    adjustEmployeeSelectionControls();
                }
            }
            else
            {
                labelInvalidSchedName.Visible = true;
            }

            return success;
        }            
        #endregion


        /// BusinessHoursPane
        #region BusinessHoursPane

        /// <summary>
        /// hookUpBusinessHoursListener
        ///     reHooks the listeners.
        /// </summary>
        private void hookBusinessHoursControlsListeners()
        {
            // Adds one pair of combo handlers and one checkbox handler per day; each call adds
            // again, so it must stay balanced with unHookBusinessHoursControlsListeners.
            for (int i = 0; i < 7; i++)
            {
                m_fromComboBoxes[i].SelectedIndexChanged += new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_toComboBoxes[i].SelectedIndexChanged += new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_checkBoxes[i].CheckedChanged += new EventHandler(dayOfWeekCheckBox_CheckedChanged);
            }

        }

        /// <summary>
        /// unHookUpBusinessHoursListener
        ///     unHooks the listeners.
        /// </summary>
        private void unHookBusinessHoursControlsListeners()
        {
            // Removes the same handlers; a new delegate for the same method and target matches the
            // one added, so -= detaches it.
            for (int i = 0; i < 7; i++)
            {
                m_fromComboBoxes[i].SelectedIndexChanged -= new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_toComboBoxes[i].SelectedIndexChanged -= new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_checkBoxes[i].CheckedChanged -= new EventHandler(dayOfWeekCheckBox_CheckedChanged);
            }
        }

        /// <summary>
        /// button24_7_Click
        /// sets the appropriate 24/7 coverage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button24_7_Click(object sender, EventArgs e)
        {
            // Without unhooking, each control change below would fire reCalculateBusinessHours,
            // deleting and rebuilding rows once per control instead of keeping the single row
            // added here.
            unHookBusinessHoursControlsListeners();

            deleteBusinessHoursRows();
            // add new 24/7 row
            localConfigurationData.tblScheduleBusinessHours.AddtblScheduleBusinessHoursRow(
                 m_newSchedRow,
                 new TimeSpan(0, 0, 0), new TimeSpan(24 * 7, 0, 0));

            // Controls are then brought in line with that row while no listener is hooked.
            setBusinessHoursControls24_7();

            hookBusinessHoursControlsListeners();
        }
 
        /// <summary>
        /// DayOfWeek checkbox CheckedChanged event.
        /// Make changes according to check state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dayOfWeekCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Finds which day the sender belongs to by matching it against m_checkBoxes, whose
            // index is the day with Sunday at 0.
            CheckBox checkBox = sender as CheckBox;
            int dayOfWeek = -1;

            // Find the day of week for the check box
            for(int i=0; i<7; i++)
            {
                if(checkBox == m_checkBoxes[i])
                {
                    dayOfWeek = i;
                    break;
                }
            }

            // A day's time range can be edited only while that day is checked.
            m_fromComboBoxes[dayOfWeek].Enabled = checkBox.Checked;
            m_toComboBoxes[dayOfWeek].Enabled = checkBox.Checked;

            // Set back to default values when uncheck
            if (checkBox.Checked == false)
            {
                // Unchecking restores the full-day range; with listeners hooked, these assignments
                // can also trigger recalculations before the one at the end.
                m_fromComboBoxes[dayOfWeek].SelectedIndex = 0;
                m_toComboBoxes[dayOfWeek].SelectedIndex = c_maxDropDownValue;
            }
            else
            {
                m_fromComboBoxes[dayOfWeek].Enabled = true;
                m_toComboBoxes[dayOfWeek].Enabled = true;
            }

            // Rebuilds all business-hours rows after every checkbox change, since a day can join
            // or split a span across days.
            reCalculateBusinessHours();
        }

        /// <summary>
        /// BusinessHoursComboBox SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void businessHoursComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change to a From or To index rebuilds every row, because one day's ends decide
            // whether it joins its neighbours.
            reCalculateBusinessHours();
        }

        /// <summary>
        /// reCalculateBusinessHours re-calculates and updates the
        /// tblScheduleBusinessHours table, which summarizes the time period
        /// in any given week that a workforce schedule is in effect.
        /// </summary>
        private void reCalculateBusinessHours()
        {
            // Deletes the new schedule's rows, then walks Sunday to Saturday, opening a row at the
            // first checked day and stretching it while days join end to start.
            deleteBusinessHoursRows();
            ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow = null;
            // update each day of the week
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                if (m_checkBoxes[dayOfWeek].Checked)
                {
                    if (businessHoursRow == null) // new row
                    {
                        // Offsets count from Sunday 00:00 in 15-minute steps; for example, Monday
                        // (index 1) with From index 36 starts at 24 h + 540 min, that is 1 day 9
                        // hours, and To index 67 ends at 24 h + 1020 min, that is 1 day 17 hours.
                        TimeSpan startOffset = new TimeSpan(dayOfWeek * 24, 15 * m_fromComboBoxes[dayOfWeek].SelectedIndex, 0);
                        TimeSpan endOffset = new TimeSpan(dayOfWeek * 24, 15 * (m_toComboBoxes[dayOfWeek].SelectedIndex + 1), 0);

                        businessHoursRow = localConfigurationData.tblScheduleBusinessHours.AddtblScheduleBusinessHoursRow(
                            m_newSchedRow,
                            startOffset,
                            endOffset);
                    }
                    else // adjust existing to encompass current day
                    {
                        // Extends the open row to this day's To time, so a span running from
                        // Monday to Tuesday stays a single row.
                        businessHoursRow.EndOffSet = new TimeSpan(dayOfWeek * 24, 15 * (m_toComboBoxes[dayOfWeek].SelectedIndex + 1), 0);
                    }
                }

                // Saturday has no next day, so the last row is left as it is.
                if (dayOfWeek != 6)
                {
                    // The span continues only when the next day is checked, this day's To index
                    // equals c_maxDropDownValue and the next day's From index is 0; otherwise the
                    // next checked day opens a new row.
                    if ((m_checkBoxes[dayOfWeek + 1].Checked == false)
                        || (((m_toComboBoxes[dayOfWeek].SelectedIndex != c_maxDropDownValue) || (m_fromComboBoxes[dayOfWeek + 1].SelectedIndex != 0)))) // they weren't contiguous
                    {
                        businessHoursRow = null;
                    }
                }
            }

        }

        /// <summary>
        /// deleteBusinessHoursRows removes all existing data from the
        /// tblScheduleBusinessHours table.
        /// </summary>
        private void deleteBusinessHoursRows()
        {
            // Rows are collected first and deleted afterwards, because deleting an added row
            // removes it from the collection being enumerated.
            List<ConfigurationData.tblScheduleBusinessHoursRow> rowsToDelete = new List<ConfigurationData.tblScheduleBusinessHoursRow>();
            foreach (DataRow row in localConfigurationData.tblScheduleBusinessHours.Rows)
            {
                // Deleted and detached rows are skipped, since reading ScheduleID from a deleted
                // row's current version throws.
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    ConfigurationData.tblScheduleBusinessHoursRow birrow = row as ConfigurationData.tblScheduleBusinessHoursRow;
                    // Only the new schedule's rows are removed; rows of other schedules in the
                    // local copy stay.
                    if (birrow.ScheduleID == m_newSchedRow.ScheduleID)
                    {
                        rowsToDelete.Add(birrow);
                    }
                }
            }

            foreach (ConfigurationData.tblScheduleBusinessHoursRow birrow in rowsToDelete)
            {
                // Delete on a row added in this session removes it outright, so such rows never
                // reach the change set.
                birrow.Delete();
            }
        }

        /// <summary>
        /// This function updates the screen for 24/7 coverage.
        /// </summary>
        private void setBusinessHoursControls24_7()
        {
            // Sets every day to checked with its full range; button24_7_Click unhooks the
            // listeners first, so these changes do not rebuild the rows.
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                m_checkBoxes[dayOfWeek].Checked = true;
                m_fromComboBoxes[dayOfWeek].Enabled = true;
                m_toComboBoxes[dayOfWeek].Enabled = true;
                m_fromComboBoxes[dayOfWeek].SelectedIndex = 0;
                m_toComboBoxes[dayOfWeek].SelectedIndex = m_toComboBoxes[dayOfWeek].Items.Count - 1;
            }
        }

        #endregion

        #region ExtraOptions
        /// <summary>
        /// Extra Options change value handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxStartOfScheduleWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected index as the start-of-week day, using the order of
            // EditTaskUtil.DaysOfWeek.
            m_newSchedRow.FirstDayOfScheduleWeek = (byte)comboBoxStartOfScheduleWeek.SelectedIndex;
        }

        private void annualStartDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the picked month and day and forces the year to 1970, as in the constructor
            // and validateScheduleCreation.
            m_newSchedRow.AnnualStartDate = new DateTime(1970, annualStartDateTimePicker.Value.Month, annualStartDateTimePicker.Value.Day);
        }
        #endregion
    }

}
