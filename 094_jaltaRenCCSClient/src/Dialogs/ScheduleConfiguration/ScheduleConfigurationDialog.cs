/*
 * Edits a private copy of the scheduling configuration data (schedules, shift, break, job and
 * skill types, and which shift types each schedule offers) inside a Windows Forms dialog.
 * initializeDialog copies SchedulingData's ConfigurationData and marks each schedule with a
 * computed IsLoaded flag. It then binds the copy's tables to filtered, sorted DataViews and to
 * selector controls, and subscribes to the copy's row events. A row change or deletion in any
 * table enables the apply button. Moving shifts between a selector's lists adds or deletes
 * tblScheduleShiftTypeRelation rows for the selected schedule. ConfigurationChanges returns only
 * the edits made to the copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using static jaltaRen.CCS.Data.ConfigurationData;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.Configuration;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
	public partial class ScheduleConfigurationDialog : System.Windows.Forms.Form, IScheduleConfigurationDialog
	{
        #region constants

        private const int c_maxDropDownValue = 95;  // constants to make the buisness hours dropdownlist read only

        #endregion

		#region member data
		
        /// <summary>
        /// Created on each initialization with this dialog as its argument, after
        /// localConfigurationData has been replaced; the previous instance is disposed first, and
        /// RegisterControlEvents is called on the new one later in the same pass.
        /// </summary>
        private ScheduleConfigurationCommonUtilities m_commonUtilities;
		/// <summary>
		/// Rebuilt on each initialization over the current copy's tblSchedule and bound as the
		/// DataSource of listBoxSelectSchedules; its Count decides whether a repeated
		/// initialization selects the first schedule.
		/// </summary>
		private ScheduleList m_scheduleList;

        /// <summary>
        /// These three arrays share one day order, Sunday at index 0 through Saturday at index 6,
        /// so index i names the same weekday's checkbox, start combo and end combo.
        /// </summary>
        private CheckBox[] m_checkBoxes;
        private ComboBox[] m_fromComboBoxes;
        private ComboBox[] m_toComboBoxes;

        /// <summary>
        /// Replaced with a fresh view over tblSkillType on every initialization; it is sorted by
        /// DisplayName and has no row filter.
        /// </summary>
        private DataView m_dataViewSkills;
        /// <summary>
        /// Reset to a new empty list on every initialization, so entries never carry over from a
        /// discarded configuration copy.
        /// </summary>
        private List<Guid> m_schedulesWithNoBusinessHours;

        private bool m_doNotShowUnsavedInfoDialogAgain = false;

        /// <summary>
        /// Starts at 15 and is overwritten once, on the first initialization, by
        /// ScheduleBuilder.GetBoundedSnapToGrid.
        /// </summary>
        private int m_snapToGridMinutes = 15;

        #endregion

		#region components

        /// <summary>
        /// Plain backing field for InvocationTarget; the property only stores and returns it, with
        /// no checks.
        /// </summary>
        private Control invocationTarget = null;
        public Control InvocationTarget

        {
            get { return invocationTarget; }
            set { invocationTarget = value; }

        }
		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup1;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton checkButtonShiftAssignments;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton checkButtonBreaks;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton checkButtonShifts;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonSchedules;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckSet kryptonCheckSet1;
        private ComponentFactory.Krypton.Toolkit.KryptonGroup kryptonGroup2;
        private System.Windows.Forms.Panel panelAssignments;
        private System.Windows.Forms.Panel panelBreaks;
        private System.Windows.Forms.Panel panelShifts;
        private System.Windows.Forms.Panel panelSchedules;
        private GroupBox groupBoxSchedules;
		private Button buttonRenameSchedule;
		private Button buttonDeleteSchedule;
		private Button buttonAddSchedule;
		private ListBox listBoxSchedules;
		private GroupBox groupBoxBusinessHours;
		private Label labelTuesday;
		private Label labelMonday;
		private Label labelOpen;
		private Label labelTo;
		private Label labelFrom;
		private Button button24_7;
		private CheckBox checkBoxMonday;
		private ComboBox comboBoxToMonday;
		private ComboBox comboBoxFromMonday;
		private Label labelSunday;
		private Label labelSaturday;
		private Label labelFriday;
		private Label labelThursday;
		private Label labelWednesday;
		private CheckBox checkBoxTuesday;
		private ComboBox comboBoxToTuesday;
		private ComboBox comboBoxFromTuesday;
		private CheckBox checkBoxSunday;
		private ComboBox comboBoxToSunday;
		private ComboBox comboBoxFromSunday;
		private CheckBox checkBoxSaturday;
		private ComboBox comboBoxToSaturday;
		private ComboBox comboBoxFromSaturday;
		private CheckBox checkBoxFriday;
		private ComboBox comboBoxToFriday;
		private ComboBox comboBoxFromFriday;
		private CheckBox checkBoxThursday;
		private ComboBox comboBoxToThursday;
		private ComboBox comboBoxFromThursday;
		private CheckBox checkBoxWednesday;
		private ComboBox comboBoxToWednesday;
		private ComboBox comboBoxFromWednesday;
        private TabControlAdv tabControlAdvShifts;
        private TabPageAdv tabPageAdvFixedShifts;
        private TabPageAdv tabPageAdvFixedBreaks;
        private TabPageAdv tabPageAdvFixedJobs;
        /// <summary>
        /// The dialog's working copy of the configuration; all edits land here, and a repeated
        /// initialization swaps in a new copy and drops any edits not yet saved.
        /// </summary>
        private ConfigurationData localConfigurationData;
        /// <summary>
        /// Each table is bound to two of these views, one for rows with IsFixed false and one for
        /// rows with IsFixed true.
        /// </summary>
        private DataView dataViewVariableShifts;
        private DataView dataViewVariableBreaks;
		private DataView dataViewVariableJobs;
        private DataView dataViewSchedule;
		private TabControlAdv tabControlAdvBreaks;
		private TabPageAdv tabPageAdvVariableShifts;
		private TabPageAdv tabPageAdvVariableBreaks;
		private DevExpress.XtraGrid.Columns.GridColumn colShiftTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colMinimumDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colTypicalDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colMaximumDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colMinimumStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colMaximumStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colColor;
		private DevExpress.XtraGrid.Columns.GridColumn colNote;
		private TabPageAdv tabPageAdvVariableJobs;
		private Button buttonVariableShiftsAdd;
		private Button buttonVariableShiftsDelete;
		private Button buttonFixedShiftsAdd;
		private Button buttonFixedShiftsDelete;
		private Button buttonFixedBreaksAdd;
		private Button buttonFixedBreaksDelete;
		private Button buttonFixedJobsAdd;
		private Button buttonFixedJobsDelete;
		private DevExpress.XtraGrid.GridControl gridControlVariableShifts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewVariableShifts;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftMinimumDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftTypicalDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftMaximumDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftMinimumStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftMaximumStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftColor;
		private DevExpress.XtraGrid.Columns.GridColumn colVShiftNote;
		private Button buttonVariableBreaksAdd;
		private Button buttonVariableBreaksDelete;
		private Button buttonVariableJobsAdd;
		private Button buttonVariableJobsDelete;
		private DevExpress.XtraGrid.GridControl gridControlVariableBreaks;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewVariableBreaks;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakIsPaid;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakTimeWorkedToQualify;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakMinimumStartFromShiftStart;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakMaximumEndFromShiftStart;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakMinimumTimeBeforeEndOfShift;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakColor;
		private DevExpress.XtraGrid.Columns.GridColumn colVBreakNote;
		private DevExpress.XtraGrid.GridControl gridControlVariableJobs;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewVariableJobs;
		private DevExpress.XtraGrid.Columns.GridColumn colVJobTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colVJobDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colVJobIsACD;
		private DevExpress.XtraGrid.Columns.GridColumn colVJobColor;
		private DevExpress.XtraGrid.Columns.GridColumn colVJobNote;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DataView dataViewFixedShifts;
		private DataView dataViewFixedBreaks;
		private DataView dataViewFixedJobs;
		private DevExpress.XtraGrid.GridControl gridControlFixedShifts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewFixedShifts;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftMinimumDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftTypicalDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftMaximumDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftMinimumStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftMaximumStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftColor;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftNote;
		private DevExpress.XtraGrid.Columns.GridColumn colFShiftIsFixed;
		private DevExpress.XtraGrid.GridControl gridControlFixedBreaks;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewFixedBreaks;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakIsPaid;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakTimeWorkedToQualify;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakMinimumStartFromShiftStart;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakMaximumEndFromShiftStart;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakMinimumTimeBeforeEndOfShift;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakColor;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakNote;
		private DevExpress.XtraGrid.Columns.GridColumn colFBreakIsFixed;
		private DevExpress.XtraGrid.GridControl gridControlFixedJobs;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewFixedJobs;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobTypeID;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobDisplayName;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobIsACD;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobStartFromShiftStart;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobDuration;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobColor;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobNote;
		private DevExpress.XtraGrid.Columns.GridColumn colFJobIsFixed;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit durationTimeEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeTimeEdit;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton checkButtonJobs;
        private Panel panelJobs;
        private Label labelSkillLevel;
        private NumericUpDown numericUpDownSkillLevel;
        private ListBoxSelector listBoxSelectorVarShifts;
        private ListBoxSelector listBoxSelectorFixedShifts;
        private ListBox listBoxSelectSchedules;
        private ListBox listBoxSelectJobs;
		private ListBoxSelector listBoxSelectorSkills;
		private Label label3;
		private Label label4;
		private Label label7;
		private Label label8;
        private GroupBox groupBoxSkills;
        private GroupBox groupBoxSelectJob;
        private Label label6;
        private Label label5;
		private GroupBox groupBoxSelectSchedules;
		private GroupBox groupBoxFixedShifts;
		private GroupBox groupBoxVarShifts;
        private ComboBox comboBoxStartOfScheduleWeek;
		private Label label11;
		private Button buttonAddSkill;
        private Button buttonApply;
        private PictureBox pictureBoxPleaseWait;
        private Label labelPleaseWait;
        private TabControlAdv tabControlAdvJobs;
        private TabControlAdv tabControlAssignments;
        private TabPageAdv tabPageAdvShifts;
        private TabPageAdv tabPageAdvBreaksAndJobs;
        private TabPageAdv tabPageAdvSkills;
        private GroupBox groupBoxJobs;
        private GroupBox groupBoxBreaks;
		private GroupBox groupBoxSelectShifts;
        private GridViewSelector gridViewSelectorJobs;
        private GridViewSelector gridViewSelectorBreaks;
		private DataGridView dataGridViewSelectShifts;
		private DataGridViewTextBoxColumn shiftTypeIDDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn displayNameDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn minimumDurationDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn typicalDurationDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn maximumDurationDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn minimumStartTimeDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn maximumStartTimeDataGridViewTextBoxColumn;
		private DataGridViewTextBoxColumn colorDataGridViewTextBoxColumn;
		private DataGridViewCheckBoxColumn isFixedDataGridViewCheckBoxColumn;
        private DateTimePicker annualStartDateTimePicker;
        private Label label1;
        #endregion
        #region constructor

        /// <summary>
        /// InitializeComponent has to run first because initializeDialog reads designer-created
        /// members such as timeTimeEdit, the day combos and the DataViews.
        /// </summary>
        public ScheduleConfigurationDialog()
		{
			InitializeComponent();
            initializeDialog(true); // true = first initialization                       
		}

        /// <summary>
        /// This method is called from the constructor and is used to load data when the dialog is first opened
        /// </summary>
        private void initializeDialog(bool firstInitialization) 
        {
            // BeginSendServerUpdate is called with DataUpdateType.ScheduleConfiguration on every
            // initialization, first or repeated, before the new local copy is taken.
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.ScheduleConfiguration);

            //The time formating the RepositoryTimeEdit controls should be read from the database preference table

            if (firstInitialization)
            {
                // Alias for the designer's time editor; the format settings below are applied
                // through it.
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit time = timeTimeEdit;

                // The General_HourFormat preference is parsed as an integer, and int.Parse throws
                // if it is not numeric. A value of 0 selects the twelve-hour pattern, so 14:30
                // shows as 02:30 PM; any other number selects HH:mm, so it shows as 14:30.
                bool isTwelveHourClock = int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_HourFormat).Value) == 0;
                string timeFormat = isTwelveHourClock ? "hh:mm tt" : "HH:mm";
                time.DisplayFormat.FormatString = timeFormat;
                time.EditFormat.FormatString = timeFormat;
                // The edit mask uses the same pattern as the display and edit formats, so typed
                // input matches what is shown.
                time.Mask.EditMask = isTwelveHourClock ? "hh:mm tt" : "HH:mm";
                // The business-hour lists and the start-of-week combo are filled only once because
                // these controls live for the whole life of the form.
                FillInBusinessHourDropDownLists();
                WinUtil.SetDataSource(comboBoxStartOfScheduleWeek, EditTaskUtil.DaysOfWeek());

                // Arrays are built before the listeners are hooked, because they are the same
                // controls the listeners are attached to.
                m_checkBoxes = new CheckBox[] { checkBoxSunday, checkBoxMonday, checkBoxTuesday, checkBoxWednesday, checkBoxThursday, checkBoxFriday, checkBoxSaturday };
                m_fromComboBoxes = new ComboBox[] { comboBoxFromSunday, comboBoxFromMonday, comboBoxFromTuesday, comboBoxFromWednesday, comboBoxFromThursday, comboBoxFromFriday, comboBoxFromSaturday };
                m_toComboBoxes = new ComboBox[] { comboBoxToSunday, comboBoxToMonday, comboBoxToTuesday, comboBoxToWednesday, comboBoxToThursday, comboBoxToFriday, comboBoxToSaturday };

                // Listeners are attached only on the first pass; a repeated pass would subscribe
                // the same handlers a second time.
                hookBusinessHoursControlsListeners();
            }

            // On a repeated pass, the handlers on the old copy's tables are removed before the
            // copy is replaced, so the discarded tables no longer call into the dialog.
            if (!firstInitialization)
            {
                // Mirrors the subscriptions made further down on the new tblShiftType, keeping
                // exactly one subscription per live table.
                localConfigurationData.tblShiftType.RowChanged -= tblShiftType_RowChanged;
                localConfigurationData.tblShiftType.RowDeleted -= tblShiftType_RowDeleted;

                foreach (DataTable dsTable in localConfigurationData.Tables)
                {
                    // These handlers are removed from the old tables before the copy is
                    // replaced. The new tables get their own subscriptions further down, so this
                    // block unhooks the discarded tables from ConfigurationDataChanged.
                    dsTable.RowChanged -= ConfigurationDataChanged;
                    dsTable.RowDeleted -= ConfigurationDataChanged;
                }
            }
            

            // make an explicit copy of the configuration data
            localConfigurationData = SchedulingData.Instance.ConfigurationData.Copy() as ConfigurationData;

            // The IsLoaded column is added to the fresh copy only, never to SchedulingData's
            // original. Because a new copy is made on every pass, the column is added once per
            // copy.
            localConfigurationData.tblSchedule.Columns.Add("IsLoaded", typeof(bool));
            foreach (ConfigurationData.tblScheduleRow row in localConfigurationData.tblSchedule)
            {
                // True when TimeEventData's tblLoadedSchedule has a row for this ScheduleID. For
                // example, a schedule with no such row gets false and is hidden by
                // dataViewSchedule's filter.
                row["IsLoaded"] = SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID((Guid)row["ScheduleID"]) != null;
            }
            // Resets every schedule row to Unchanged, so the IsLoaded values just written do not
            // appear in ConfigurationChanges. The change handlers are not attached yet, so writing
            // these values does not enable the apply button either.
            localConfigurationData.tblSchedule.AcceptChanges();

            // setup the schedule data list and bindings and selectors
            if (m_commonUtilities != null)
            {
                // The old utilities object was created against the previous copy, so it is
                // disposed before a new one is built for the new copy.
                m_commonUtilities.Dispose(); 
            }

            
            m_commonUtilities = new ScheduleConfigurationCommonUtilities(this);

            //set data bindings for grids and shift selector lists
            dataViewSchedule.Table = localConfigurationData.tblSchedule;
            // Variable and fixed views point at the same table; only their IsFixed filters, set
            // below, split the rows between the two grids.
            dataViewVariableShifts.Table = localConfigurationData.tblShiftType;
            dataViewVariableBreaks.Table = localConfigurationData.tblBreakType;
            dataViewVariableJobs.Table = localConfigurationData.tblJobType;
            dataViewFixedShifts.Table = localConfigurationData.tblShiftType;
            dataViewFixedBreaks.Table = localConfigurationData.tblBreakType;
            dataViewFixedJobs.Table = localConfigurationData.tblJobType;
            // A new view is made each pass because the old one still points at the discarded
            // copy's table.
            m_dataViewSkills = new DataView(localConfigurationData.tblSkillType);

            //set row filters
            dataViewSchedule.RowFilter = "IsLoaded = true"; // take care of old mock schedules
            // A row with IsFixed false appears only in the variable view, and a row with IsFixed
            // true only in the fixed view; editing IsFixed moves the row between grids.
            dataViewVariableShifts.RowFilter = "IsFixed = false";
            dataViewVariableBreaks.RowFilter = "IsFixed = false";
            dataViewVariableJobs.RowFilter = "IsFixed = false";
            dataViewFixedShifts.RowFilter = "IsFixed = true";
            dataViewFixedBreaks.RowFilter = "IsFixed = true";
            dataViewFixedJobs.RowFilter = "IsFixed = true";

            //set sorts
            dataViewSchedule.Sort = "DisplayName";
            // Every view is sorted by DisplayName, so each grid lists rows alphabetically by name.
            dataViewVariableShifts.Sort = "DisplayName";
            dataViewVariableBreaks.Sort = "DisplayName";
            dataViewVariableJobs.Sort = "DisplayName";
            dataViewFixedShifts.Sort = "DisplayName";
            dataViewFixedBreaks.Sort = "DisplayName";
            dataViewFixedJobs.Sort = "DisplayName";
            m_dataViewSkills.Sort = "DisplayName";

            // Lets the form receive key events before the focused child control does.
            this.KeyPreview = true;
            // Built from the whole tblSchedule, not from the IsLoaded-filtered dataViewSchedule.
            m_scheduleList = new ScheduleList(this.localConfigurationData.tblSchedule);

            listBoxSelectSchedules.DataSource = m_scheduleList;
            // DataMember names the table inside the DataSet assigned on the next line; the grid
            // shows every shift type, with no IsFixed filter.
            dataGridViewSelectShifts.DataMember = "tblShiftType";
            dataGridViewSelectShifts.DataSource = localConfigurationData;
            // Sorting is reapplied after each rebind because binding a new source resets the
            // grid's sort.
            dataGridViewSelectShifts.Sort(dataGridViewSelectShifts.Columns[1], ListSortDirection.Ascending);


            // Attached to the new copy's tblShiftType, matching the removal made on repeated
            // passes, so the shift selectors follow additions and deletions.
            localConfigurationData.tblShiftType.RowChanged += tblShiftType_RowChanged;
            localConfigurationData.tblShiftType.RowDeleted += tblShiftType_RowDeleted;

            //initialize m_scheduleList that were loaded with no saved business hours
            m_schedulesWithNoBusinessHours = new List<Guid>();
            if (firstInitialization)
            {
            #region Initialize Selection Components for the firest run
            // Read only on the first pass, so m_snapToGridMinutes keeps this value across later
            // reinitializations.
            m_snapToGridMinutes= jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.GetBoundedSnapToGrid();
            listBoxSelectorVarShifts.DisplayMember = "DisplayName";
            listBoxSelectorFixedShifts.DisplayMember = "DisplayName";
            
            // events
            listBoxSelectorFixedShifts.MoveToAssigned += UpdateDatasetMoveShiftToAssigned;
            listBoxSelectorFixedShifts.MoveToAvailable += UpdateDatasetMoveShiftToAvailable;
            // Both shift selectors share the same two handlers. These controls outlive
            // reinitialization, so subscribing again on a later pass would run each move twice and
            // add duplicate relation rows.
            listBoxSelectorVarShifts.MoveToAssigned += UpdateDatasetMoveShiftToAssigned;
            listBoxSelectorVarShifts.MoveToAvailable += UpdateDatasetMoveShiftToAvailable;

            // The validators are assigned to the selector controls once; the methods read the
            // dialog's current state whenever they are called.
            gridViewSelectorBreaks.FixedBreakAssociationValidator = ValidateFixedBreakAssociation;
            gridViewSelectorJobs.FixedJobAssociationValidator = ValidateFixedJobAssociation;
            #endregion

            // Hooked only on the first pass for the same reason: a second subscription would run
            // the handler twice per selection.
            listBoxSelectJobs.SelectedIndexChanged += listBoxSelectJobs_SelectedIndexChanged;

        }//end if for first pass

            // register control events
            m_commonUtilities.RegisterControlEvents();

            // Every table of the new copy reports row changes and deletions to
            // ConfigurationDataChanged. This comes after the AcceptChanges above, so only user
            // edits reach it.
            foreach (DataTable dt in localConfigurationData.Tables)
            {
                dt.RowChanged +=ConfigurationDataChanged;
                dt.RowDeleted += ConfigurationDataChanged;
            }

            //force the listbox to reload the business hours controls for the selected business hours, the start of the work week, and the wage factor
            if (!firstInitialization && m_scheduleList.Count > 0)
            {
                // Setting SelectedIndex to a value it already has raises no SelectedIndexChanged
                // in Windows Forms, so setBusinessHoursControls is called directly to refresh the
                // business-hour controls from the new copy.
                listBoxSchedules.SelectedIndex = 0;
                setBusinessHoursControls();
            }                
        }

        /// <summary>
        /// Shared by the RowChanged and RowDeleted events of every table in the copy; any edit,
        /// addition or deletion enables the apply button.
        /// </summary>
        private void ConfigurationDataChanged(object sender, DataRowChangeEventArgs e)
        {
            EnableApplyButton();
        }

        /// <summary>
        /// Covers grid cell edits as well as the table row events.
        /// </summary>
        private void gridView_CellChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            EnableApplyButton();
        }

        /// <summary>
        /// The cast yields null when nothing is selected or the item is not a Schedule; both shift
        /// selectors are then emptied so they don't show the previous schedule's assignments.
        /// </summary>
        private void listBoxSelectSchedules_SelectedIndexChanged(object sender, EventArgs e)
        {
            Schedule schedule = listBoxSelectSchedules.SelectedItem as Schedule;
            if (schedule != null)
            {
                FillInShiftSelectors(schedule);
            }
            else
            {
                listBoxSelectorFixedShifts.Clear();
                listBoxSelectorVarShifts.Clear();
            }
        }

        /// <summary>
        /// Puts each live shift type into one of four lists, variable or fixed by IsFixed, and
        /// assigned or available by whether tblScheduleShiftTypeRelation has a row for this
        /// schedule and shift type. For example, a variable shift type with a relation row goes to
        /// the variable assigned list, and a fixed one without goes to the fixed available list.
        /// </summary>
        private void FillInShiftSelectors(Schedule schedule)
        {
            if (schedule == null)
            {
                return;
            }

            // Both selectors are cleared first, so refilling for another schedule does not append
            // to the previous schedule's lists.
            listBoxSelectorVarShifts.Clear();
            listBoxSelectorFixedShifts.Clear();
            

            foreach (ConfigurationData.tblShiftTypeRow row in localConfigurationData.tblShiftType)
            {
                // Fields of a Deleted row cannot be read from its current version without an
                // exception, and Detached rows belong to no table, so both are skipped.
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    if (!row.IsFixed)
                    {
                        // The lookup uses the selected schedule's ID together with this shift
                        // type's ID, so one shift type can be assigned to some schedules and
                        // available for others.
                        ConfigurationData.tblScheduleShiftTypeRelationRow dr = localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(schedule.ScheduleID, row.ShiftTypeID);
                        if (dr == null)
                        {
                            listBoxSelectorVarShifts.AddAvailable(row);
                        }
                        else
                        {
                            listBoxSelectorVarShifts.AddAssigned(row);
                        }
                    }
                    else
                    {
                        ConfigurationData.tblScheduleShiftTypeRelationRow dr = localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(schedule.ScheduleID, row.ShiftTypeID);
                        if (dr == null)
                        {
                            listBoxSelectorFixedShifts.AddAvailable(row);
                        }
                        else
                        {
                            listBoxSelectorFixedShifts.AddAssigned(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// By the time RowDeleted fires the row is Deleted and its IsFixed value can no longer be
        /// read, so the row is removed from both selectors instead of choosing one.
        /// </summary>
        private void tblShiftType_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            //clean up all references to this item in the config dialog
            this.listBoxSelectorFixedShifts.Remove(e.Row);
            this.listBoxSelectorVarShifts.Remove(e.Row);
        }

        /// <summary>
        /// Only additions are handled here. A new shift type starts in the available list of the
        /// selector that matches its IsFixed value; other row actions do not move it between
        /// selectors.
        /// </summary>
        private void tblShiftType_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                ConfigurationData.tblShiftTypeRow row = e.Row as ConfigurationData.tblShiftTypeRow;
                if (row.IsFixed)
                {
                    listBoxSelectorFixedShifts.AddAvailable(e.Row);
                }
                else
                {
                    listBoxSelectorVarShifts.AddAvailable(e.Row);
                }
            }
        }

        /// <summary>
        /// Deletes the selected schedule's relation row for each moved shift type. Deleting a row
        /// that was Added in this session removes it outright, while an Unchanged row is marked
        /// Deleted so that GetChanges carries the removal.
        /// </summary>
        private void UpdateDatasetMoveShiftToAvailable(IList list)
        {
            Schedule schedule = this.listBoxSelectSchedules.SelectedItem as Schedule;
            
            foreach (ConfigurationData.tblShiftTypeRow row in list)
            {
                ConfigurationData.tblScheduleShiftTypeRelationRow dr = localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(schedule.ScheduleID, row.ShiftTypeID);
                if (dr != null)
                {
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// Adds one relation row per moved shift type, pairing the selected schedule's ID with the
        /// shift type's ID. The row is created Added, so it appears in ConfigurationChanges.
        /// </summary>
        private void UpdateDatasetMoveShiftToAssigned(IList list)
        {
            Schedule schedule = this.listBoxSelectSchedules.SelectedItem as Schedule;
            foreach (ConfigurationData.tblShiftTypeRow row in list)
            {
                // add a new record to indicate that this shiftType is available for this schedule
                ConfigurationData.tblScheduleShiftTypeRelationRow newRow = localConfigurationData.tblScheduleShiftTypeRelation.NewtblScheduleShiftTypeRelationRow();
                newRow.ScheduleID = schedule.ScheduleID;
                newRow.ShiftTypeID = row.ShiftTypeID;
                localConfigurationData.tblScheduleShiftTypeRelation.AddtblScheduleShiftTypeRelationRow(newRow);
            }
        }

        /// <summary>
        /// DataSet.GetChanges returns only the rows that are added, modified or deleted in the
        /// copy, and returns null when there are none.
        /// </summary>
        public ConfigurationData ConfigurationChanges
        {
            get { return localConfigurationData.GetChanges() as ConfigurationData; }
        }

        /// <summary>
        /// Returns the live working copy itself, including unchanged rows and the IsLoaded column.
        /// </summary>
        public ConfigurationData LocalConfigurationData
        {
            get { return localConfigurationData; }
        }
        /// <summary>
        /// These accessors return the designer's own controls, not copies, so callers act directly
        /// on what the dialog displays.
        /// </summary>
        public ListBoxSelector ListBoxSelectorVarShifts
        {
            get { return listBoxSelectorVarShifts; }
        }
        public ListBoxSelector ListBoxSelectorFixedShifts
        {
            get { return listBoxSelectorFixedShifts; }
        }

        public System.Windows.Forms.DataGridView GridViewSelectShifts
        {
            get { return this.dataGridViewSelectShifts; }
        }
        public GridViewSelector GridViewSelectBreaks
        {
            get { return gridViewSelectorBreaks; }
        }
        public GridViewSelector GridViewSelectJobs
        {
            get { return gridViewSelectorJobs; }
        }
        
        public ListBoxSelector ListBoxSelectorSkills
        {
            get { return listBoxSelectorSkills; }
        }
        public ListBox ListBoxSelectJobs
        {
            get { return listBoxSelectJobs; }
        }
        public NumericUpDown NumericUpDownSkillLevel
        {
            get { return numericUpDownSkillLevel; }
        }

 

        /// <summary>
        /// Returns null when no job is selected or the selected item is not a tblJobTypeRow.
        /// </summary>
        public ConfigurationData.tblJobTypeRow GetListBoxSelectedItem()
        {
            ConfigurationData.tblJobTypeRow selectedJob = listBoxSelectJobs.SelectedItem as ConfigurationData.tblJobTypeRow;
            return selectedJob;
        }

        #endregion
    }
}
