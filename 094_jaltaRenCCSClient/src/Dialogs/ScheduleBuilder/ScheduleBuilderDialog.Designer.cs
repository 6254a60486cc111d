namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    public partial class ScheduleBuilderDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button buttonCancelBuilder;
        private System.Windows.Forms.Button buttonBuildSchedule;
        private System.Windows.Forms.TabControl tabControlScheduleRequirements;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageEmployeeFiltering;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxSchedule;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MonthCalendar monthCalendarExclusionCalendar;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBoxEmployeeRequirement;
        private System.Windows.Forms.ComboBox comboBoxEmployeeRequirements;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelExplicitRequirements;
        private System.Windows.Forms.NumericUpDown numericUpDownExplicitEmployeeRequirement;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelForecasted;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDownForecastAdjustment;
        private System.Windows.Forms.Panel panelEntireWorkforce;
        private System.Windows.Forms.CheckBox checkBoxEnableEmployeeFiltering;
        private System.Windows.Forms.TabPage tabPageTimeEventOptions;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button buttonClearAllShiftTypes;
        private System.Windows.Forms.Button buttonSelectAllShiftTypes;
        private System.Windows.Forms.CheckBox checkBoxScheduleBreaks;
        private System.Windows.Forms.CheckBox checkBoxScheduleShifts;
        private System.Windows.Forms.RadioButton radioButtonCustomTimeOfDay;
        private System.Windows.Forms.RadioButton radioButtonEntireDay;
        private System.Windows.Forms.RadioButton radioButtonUseBusinessHours;
        private System.Windows.Forms.GroupBox groupBoxBreakScheduling;
        private System.Windows.Forms.CheckBox checkBoxInsertBreaksOnExistingLockedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertBreaksOnExistingUnlockedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertBreaksOnNewShifts;
        private System.Windows.Forms.GroupBox groupBoxBreakCoverage;
        private System.Windows.Forms.CheckBox checkBoxCoverForBreaks;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxBreakDistribution;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numericUpDownFixedOffset;
        private System.Windows.Forms.RadioButton radioButtonUseFixedOffset;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TabPage tabPageEmployeeSorting;
        private System.Windows.Forms.TabPage tabPageOverrides;
        private System.Windows.Forms.TabPage tabPageAdvancedOptions;
        private System.Windows.Forms.GroupBox groupBoxAgentGroupFiltering;
        private System.Windows.Forms.GroupBox groupBoxEmployeeFiltering;
        private System.Windows.Forms.Label labelSelectedEmployeeCount;
        private System.Windows.Forms.Button buttonClearEmployees;
        private System.Windows.Forms.Button buttonSelectAllEmployees;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckedListBox checkedListBoxAgentGroups;
        private System.Windows.Forms.GroupBox groupBoxSkillFiltering;
        private System.Windows.Forms.Button buttonClearAllAgentGroups;
        private System.Windows.Forms.Button buttonSelectAllAgentGroups;
        private System.Windows.Forms.GroupBox groupBoxNameFiltering;
        private System.Windows.Forms.TextBox textBoxNameFilter;
        private System.Windows.Forms.NumericUpDown numericUpDownSkillLevel;
        private System.Windows.Forms.ComboBox comboBoxSkillComparer;
        private System.Windows.Forms.GroupBox groupBoxEmployeeSortingOrder;
        private System.Windows.Forms.CheckBox checkBoxUseEmployeeSorting;
        private System.Windows.Forms.Button buttonMoveSortOptionDown;
        private System.Windows.Forms.Button buttonMoveSortOptionUp;
        private System.Windows.Forms.Button buttonRemoveSorting;
        private System.Windows.Forms.Button buttonAddSorting;
        private System.Windows.Forms.ListBox listBoxAssignedSorting;
        private System.Windows.Forms.ListBox listBoxAvailableSorting;
        private jaltaRen.CCS.Client.CustomControls.DataGridViewSingleClick dataGridViewSelectedEmployees;
        private System.Windows.Forms.GroupBox groupBoxOverrideWorkHours;
        private System.Windows.Forms.CheckBox checkBoxOverrideDailyWorkHours;
        private System.Windows.Forms.GroupBox groupBoxOverrideAvailability;
        private System.Windows.Forms.CheckBox checkBoxOverrideUnavailableTimeEvents;
        private System.Windows.Forms.CheckBox checkBoxOverrideAvailability;
        private System.Windows.Forms.CheckBox checkBoxOverrideMinimumTimeBetweenShifts;
        private System.Windows.Forms.CheckBox checkBoxOverrideWeeklyWorkHours;
        private System.Windows.Forms.GroupBox groupBoxOverrideTimeOff;
        private System.Windows.Forms.CheckBox checkBoxOverrideTimeOffTimeEvents;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridView dataGridViewSelectedShiftTypes;
        private System.Windows.Forms.Button buttonClearAllSkills;
        private System.Windows.Forms.Button buttonSelectAllSkills;
        private System.Windows.Forms.CheckedListBox checkedListBoxSkillTypes;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dataGridViewSchedulingPriorityNumber;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox checkBoxOptimizeShiftSize;
        private System.Windows.Forms.CheckBox checkBoxOptimizeShiftPlacement;
        private System.Windows.Forms.CheckBox checkBoxOptimizeBreaks;
        private System.Windows.Forms.GroupBox groupBoxShiftOptions;
        private System.Windows.Forms.CheckBox checkBoxAlterExistingLockedShifts;
        private System.Windows.Forms.CheckBox checkBoxAlterExistingUnlockedShifts;
        private System.Windows.Forms.CheckBox checkBoxCountExistingShifts;
        private System.Windows.Forms.CheckBox checkBoxScheduleUnassignedShifts;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBoxEventTypes;
        private System.Windows.Forms.DataGridView dataGridViewSelectedBreakTypes;
        private System.Windows.Forms.Button buttonClearAllBreakTypes;
        private System.Windows.Forms.Button buttonSelectAllBreakTypes;
        private System.Windows.Forms.Label labelUncheckedShiftNote;
        private System.Windows.Forms.TabControl tabControlEventSelection;
        private System.Windows.Forms.TabPage tabPageShiftSelection;
        private System.Windows.Forms.TabPage tabPageBreakSelection;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExForecastSchedulingWeight;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExExplicitSchedulingWeight;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExOptimizationIterations;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExMaximumPenaltyThreshold;
        private System.Windows.Forms.ProgressBar progressBarScheduleBuilderProgress;
        private System.Windows.Forms.CheckBox checkBoxIgnoreAssignedShifts;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExNumberOfOptimizationIteration;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkBoxShowReport;
        private System.Windows.Forms.CheckBox checkBoxBalanceOverTheWeek;
        private System.Windows.Forms.Button buttonClearAllEmployees;
        private System.Windows.Forms.Button buttonSelectEmployees;
        private System.Windows.Forms.Label labelMinorProgressText;
        private System.Windows.Forms.CheckBox checkScheduleJobs;
        private System.Windows.Forms.TabPage tabPageFixedJobSelection;
        private System.Windows.Forms.Button buttonSelectAllFixedJobTypes;
        private System.Windows.Forms.Button buttonClearAllFixedJobTypes;
        private System.Windows.Forms.DataGridView dataGridViewSelectedFixedJobTypes;
        private System.Windows.Forms.GroupBox groupBoxFixedJobScheduling;
        private System.Windows.Forms.CheckBox checkBoxInsertFixedJobsOnExistingLockedFixedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertFixedJobsOnNewFixedShifts;
        private System.Windows.Forms.GroupBox groupBoxOverrideSkill;
        private System.Windows.Forms.CheckBox checkBoxOverrideSkills;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method initializes it's parent control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleBuilderDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonCancelBuilder = new System.Windows.Forms.Button();
            this.buttonBuildSchedule = new System.Windows.Forms.Button();
            this.tabControlScheduleRequirements = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxEventTypes = new System.Windows.Forms.GroupBox();
            this.tabControlEventSelection = new System.Windows.Forms.TabControl();
            this.tabPageShiftSelection = new System.Windows.Forms.TabPage();
            this.labelUncheckedShiftNote = new System.Windows.Forms.Label();
            this.buttonSelectAllShiftTypes = new System.Windows.Forms.Button();
            this.dataGridViewSelectedShiftTypes = new System.Windows.Forms.DataGridView();
            this.buttonClearAllShiftTypes = new System.Windows.Forms.Button();
            this.tabPageBreakSelection = new System.Windows.Forms.TabPage();
            this.dataGridViewSelectedBreakTypes = new System.Windows.Forms.DataGridView();
            this.buttonSelectAllBreakTypes = new System.Windows.Forms.Button();
            this.buttonClearAllBreakTypes = new System.Windows.Forms.Button();
            this.tabPageFixedJobSelection = new System.Windows.Forms.TabPage();
            this.dataGridViewSelectedFixedJobTypes = new System.Windows.Forms.DataGridView();
            this.buttonSelectAllFixedJobTypes = new System.Windows.Forms.Button();
            this.buttonClearAllFixedJobTypes = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkScheduleJobs = new System.Windows.Forms.CheckBox();
            this.checkBoxScheduleBreaks = new System.Windows.Forms.CheckBox();
            this.checkBoxScheduleShifts = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonCustomTimeOfDay = new System.Windows.Forms.RadioButton();
            this.radioButtonEntireDay = new System.Windows.Forms.RadioButton();
            this.radioButtonUseBusinessHours = new System.Windows.Forms.RadioButton();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.monthCalendarExclusionCalendar = new System.Windows.Forms.MonthCalendar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxSchedule = new System.Windows.Forms.ComboBox();
            this.groupBoxEmployeeRequirement = new System.Windows.Forms.GroupBox();
            this.comboBoxEmployeeRequirements = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelForecasted = new System.Windows.Forms.Panel();
            this.trackBarExForecastSchedulingWeight = new Syncfusion.Windows.Forms.Tools.TrackBarEx(1, 7);
            this.numericUpDownForecastAdjustment = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelExplicitRequirements = new System.Windows.Forms.Panel();
            this.trackBarExExplicitSchedulingWeight = new Syncfusion.Windows.Forms.Tools.TrackBarEx(1, 7);
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.numericUpDownExplicitEmployeeRequirement = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.panelEntireWorkforce = new System.Windows.Forms.Panel();
            this.checkBoxEnableEmployeeFiltering = new System.Windows.Forms.CheckBox();
            this.tabPageTimeEventOptions = new System.Windows.Forms.TabPage();
            this.groupBoxFixedJobScheduling = new System.Windows.Forms.GroupBox();
            this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertFixedJobsOnNewFixedShifts = new System.Windows.Forms.CheckBox();
            this.groupBoxShiftOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxIgnoreAssignedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxScheduleUnassignedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxCountExistingShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxAlterExistingLockedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxAlterExistingUnlockedShifts = new System.Windows.Forms.CheckBox();
            this.groupBoxBreakDistribution = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownFixedOffset = new System.Windows.Forms.NumericUpDown();
            this.radioButtonUseFixedOffset = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBoxBreakCoverage = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxCoverForBreaks = new System.Windows.Forms.CheckBox();
            this.groupBoxBreakScheduling = new System.Windows.Forms.GroupBox();
            this.checkBoxInsertBreaksOnExistingLockedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertBreaksOnExistingUnlockedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertBreaksOnNewShifts = new System.Windows.Forms.CheckBox();
            this.tabPageEmployeeFiltering = new System.Windows.Forms.TabPage();
            this.groupBoxNameFiltering = new System.Windows.Forms.GroupBox();
            this.textBoxNameFilter = new System.Windows.Forms.TextBox();
            this.groupBoxSkillFiltering = new System.Windows.Forms.GroupBox();
            this.buttonClearAllSkills = new System.Windows.Forms.Button();
            this.buttonSelectAllSkills = new System.Windows.Forms.Button();
            this.checkedListBoxSkillTypes = new System.Windows.Forms.CheckedListBox();
            this.numericUpDownSkillLevel = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSkillComparer = new System.Windows.Forms.ComboBox();
            this.groupBoxEmployeeFiltering = new System.Windows.Forms.GroupBox();
            this.buttonClearAllEmployees = new System.Windows.Forms.Button();
            this.buttonSelectEmployees = new System.Windows.Forms.Button();
            this.dataGridViewSelectedEmployees = new jaltaRen.CCS.Client.CustomControls.DataGridViewSingleClick();
            this.labelSelectedEmployeeCount = new System.Windows.Forms.Label();
            this.buttonClearEmployees = new System.Windows.Forms.Button();
            this.buttonSelectAllEmployees = new System.Windows.Forms.Button();
            this.groupBoxAgentGroupFiltering = new System.Windows.Forms.GroupBox();
            this.buttonClearAllAgentGroups = new System.Windows.Forms.Button();
            this.buttonSelectAllAgentGroups = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.checkedListBoxAgentGroups = new System.Windows.Forms.CheckedListBox();
            this.tabPageEmployeeSorting = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dataGridViewSchedulingPriorityNumber = new System.Windows.Forms.DataGridView();
            this.groupBoxEmployeeSortingOrder = new System.Windows.Forms.GroupBox();
            this.buttonMoveSortOptionDown = new System.Windows.Forms.Button();
            this.buttonMoveSortOptionUp = new System.Windows.Forms.Button();
            this.buttonRemoveSorting = new System.Windows.Forms.Button();
            this.buttonAddSorting = new System.Windows.Forms.Button();
            this.listBoxAssignedSorting = new System.Windows.Forms.ListBox();
            this.listBoxAvailableSorting = new System.Windows.Forms.ListBox();
            this.checkBoxUseEmployeeSorting = new System.Windows.Forms.CheckBox();
            this.tabPageOverrides = new System.Windows.Forms.TabPage();
            this.groupBoxOverrideSkill = new System.Windows.Forms.GroupBox();
            this.checkBoxOverrideSkills = new System.Windows.Forms.CheckBox();
            this.groupBoxOverrideTimeOff = new System.Windows.Forms.GroupBox();
            this.checkBoxOverrideTimeOffTimeEvents = new System.Windows.Forms.CheckBox();
            this.groupBoxOverrideAvailability = new System.Windows.Forms.GroupBox();
            this.checkBoxOverrideUnavailableTimeEvents = new System.Windows.Forms.CheckBox();
            this.checkBoxOverrideAvailability = new System.Windows.Forms.CheckBox();
            this.groupBoxOverrideWorkHours = new System.Windows.Forms.GroupBox();
            this.checkBoxOverrideYearlyWorkHours = new System.Windows.Forms.CheckBox();
            this.checkBoxOverrideMinimumTimeBetweenShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxOverrideWeeklyWorkHours = new System.Windows.Forms.CheckBox();
            this.checkBoxOverrideDailyWorkHours = new System.Windows.Forms.CheckBox();
            this.tabPageAdvancedOptions = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkBoxBalanceOverTheWeek = new System.Windows.Forms.CheckBox();
            this.trackBarExNumberOfOptimizationIteration = new Syncfusion.Windows.Forms.Tools.TrackBarEx(1, 10);
            this.label17 = new System.Windows.Forms.Label();
            this.checkBoxOptimizeBreaks = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.checkBoxOptimizeShiftPlacement = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxOptimizeShiftSize = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.trackBarExMaximumPenaltyThreshold = new Syncfusion.Windows.Forms.Tools.TrackBarEx(0, 10000000);
            this.trackBarExOptimizationIterations = new Syncfusion.Windows.Forms.Tools.TrackBarEx(10, 1000);
            this.label14 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.progressBarScheduleBuilderProgress = new System.Windows.Forms.ProgressBar();
            this.checkBoxShowReport = new System.Windows.Forms.CheckBox();
            this.labelMinorProgressText = new System.Windows.Forms.Label();
            this.tabControlScheduleRequirements.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxEventTypes.SuspendLayout();
            this.tabControlEventSelection.SuspendLayout();
            this.tabPageShiftSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedShiftTypes)).BeginInit();
            this.tabPageBreakSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedBreakTypes)).BeginInit();
            this.tabPageFixedJobSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedFixedJobTypes)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxEmployeeRequirement.SuspendLayout();
            this.panelForecasted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownForecastAdjustment)).BeginInit();
            this.panelExplicitRequirements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExplicitEmployeeRequirement)).BeginInit();
            this.panelEntireWorkforce.SuspendLayout();
            this.tabPageTimeEventOptions.SuspendLayout();
            this.groupBoxFixedJobScheduling.SuspendLayout();
            this.groupBoxShiftOptions.SuspendLayout();
            this.groupBoxBreakDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedOffset)).BeginInit();
            this.groupBoxBreakCoverage.SuspendLayout();
            this.groupBoxBreakScheduling.SuspendLayout();
            this.tabPageEmployeeFiltering.SuspendLayout();
            this.groupBoxNameFiltering.SuspendLayout();
            this.groupBoxSkillFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkillLevel)).BeginInit();
            this.groupBoxEmployeeFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedEmployees)).BeginInit();
            this.groupBoxAgentGroupFiltering.SuspendLayout();
            this.tabPageEmployeeSorting.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSchedulingPriorityNumber)).BeginInit();
            this.groupBoxEmployeeSortingOrder.SuspendLayout();
            this.tabPageOverrides.SuspendLayout();
            this.groupBoxOverrideSkill.SuspendLayout();
            this.groupBoxOverrideTimeOff.SuspendLayout();
            this.groupBoxOverrideAvailability.SuspendLayout();
            this.groupBoxOverrideWorkHours.SuspendLayout();
            this.tabPageAdvancedOptions.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancelBuilder
            // 
            resources.ApplyResources(this.buttonCancelBuilder, "buttonCancelBuilder");
            this.buttonCancelBuilder.Name = "buttonCancelBuilder";
            this.buttonCancelBuilder.UseVisualStyleBackColor = true;
            this.buttonCancelBuilder.Click += new System.EventHandler(this.buttonCancelBuilder_Click);
            // 
            // buttonBuildSchedule
            // 
            resources.ApplyResources(this.buttonBuildSchedule, "buttonBuildSchedule");
            this.buttonBuildSchedule.Name = "buttonBuildSchedule";
            this.buttonBuildSchedule.UseVisualStyleBackColor = true;
            this.buttonBuildSchedule.Click += new System.EventHandler(this.buttonBuildSchedule_Click);
            // 
            // tabControlScheduleRequirements
            // 
            resources.ApplyResources(this.tabControlScheduleRequirements, "tabControlScheduleRequirements");
            this.tabControlScheduleRequirements.Controls.Add(this.tabPageGeneral);
            this.tabControlScheduleRequirements.Controls.Add(this.tabPageTimeEventOptions);
            this.tabControlScheduleRequirements.Controls.Add(this.tabPageEmployeeFiltering);
            this.tabControlScheduleRequirements.Controls.Add(this.tabPageEmployeeSorting);
            this.tabControlScheduleRequirements.Controls.Add(this.tabPageOverrides);
            this.tabControlScheduleRequirements.Controls.Add(this.tabPageAdvancedOptions);
            this.tabControlScheduleRequirements.Name = "tabControlScheduleRequirements";
            this.tabControlScheduleRequirements.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBoxEventTypes);
            this.tabPageGeneral.Controls.Add(this.groupBox7);
            this.tabPageGeneral.Controls.Add(this.groupBox2);
            this.tabPageGeneral.Controls.Add(this.groupBox1);
            this.tabPageGeneral.Controls.Add(this.groupBoxEmployeeRequirement);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxEventTypes
            // 
            this.groupBoxEventTypes.Controls.Add(this.tabControlEventSelection);
            resources.ApplyResources(this.groupBoxEventTypes, "groupBoxEventTypes");
            this.groupBoxEventTypes.Name = "groupBoxEventTypes";
            this.groupBoxEventTypes.TabStop = false;
            // 
            // tabControlEventSelection
            // 
            this.tabControlEventSelection.Controls.Add(this.tabPageShiftSelection);
            this.tabControlEventSelection.Controls.Add(this.tabPageBreakSelection);
            this.tabControlEventSelection.Controls.Add(this.tabPageFixedJobSelection);
            resources.ApplyResources(this.tabControlEventSelection, "tabControlEventSelection");
            this.tabControlEventSelection.Name = "tabControlEventSelection";
            this.tabControlEventSelection.SelectedIndex = 0;
            // 
            // tabPageShiftSelection
            // 
            this.tabPageShiftSelection.Controls.Add(this.labelUncheckedShiftNote);
            this.tabPageShiftSelection.Controls.Add(this.buttonSelectAllShiftTypes);
            this.tabPageShiftSelection.Controls.Add(this.dataGridViewSelectedShiftTypes);
            this.tabPageShiftSelection.Controls.Add(this.buttonClearAllShiftTypes);
            resources.ApplyResources(this.tabPageShiftSelection, "tabPageShiftSelection");
            this.tabPageShiftSelection.Name = "tabPageShiftSelection";
            this.tabPageShiftSelection.UseVisualStyleBackColor = true;
            // 
            // labelUncheckedShiftNote
            // 
            resources.ApplyResources(this.labelUncheckedShiftNote, "labelUncheckedShiftNote");
            this.labelUncheckedShiftNote.Name = "labelUncheckedShiftNote";
            // 
            // buttonSelectAllShiftTypes
            // 
            resources.ApplyResources(this.buttonSelectAllShiftTypes, "buttonSelectAllShiftTypes");
            this.buttonSelectAllShiftTypes.Name = "buttonSelectAllShiftTypes";
            this.buttonSelectAllShiftTypes.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSelectedShiftTypes
            // 
            this.dataGridViewSelectedShiftTypes.AllowUserToAddRows = false;
            this.dataGridViewSelectedShiftTypes.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedShiftTypes.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedShiftTypes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSelectedShiftTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSelectedShiftTypes.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewSelectedShiftTypes, "dataGridViewSelectedShiftTypes");
            this.dataGridViewSelectedShiftTypes.Name = "dataGridViewSelectedShiftTypes";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedShiftTypes.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSelectedShiftTypes.RowHeadersVisible = false;
            // 
            // buttonClearAllShiftTypes
            // 
            resources.ApplyResources(this.buttonClearAllShiftTypes, "buttonClearAllShiftTypes");
            this.buttonClearAllShiftTypes.Name = "buttonClearAllShiftTypes";
            this.buttonClearAllShiftTypes.UseVisualStyleBackColor = true;
            // 
            // tabPageBreakSelection
            // 
            this.tabPageBreakSelection.Controls.Add(this.dataGridViewSelectedBreakTypes);
            this.tabPageBreakSelection.Controls.Add(this.buttonSelectAllBreakTypes);
            this.tabPageBreakSelection.Controls.Add(this.buttonClearAllBreakTypes);
            resources.ApplyResources(this.tabPageBreakSelection, "tabPageBreakSelection");
            this.tabPageBreakSelection.Name = "tabPageBreakSelection";
            this.tabPageBreakSelection.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSelectedBreakTypes
            // 
            this.dataGridViewSelectedBreakTypes.AllowUserToAddRows = false;
            this.dataGridViewSelectedBreakTypes.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedBreakTypes.AllowUserToResizeColumns = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedBreakTypes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewSelectedBreakTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSelectedBreakTypes.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridViewSelectedBreakTypes, "dataGridViewSelectedBreakTypes");
            this.dataGridViewSelectedBreakTypes.Name = "dataGridViewSelectedBreakTypes";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedBreakTypes.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewSelectedBreakTypes.RowHeadersVisible = false;
            // 
            // buttonSelectAllBreakTypes
            // 
            resources.ApplyResources(this.buttonSelectAllBreakTypes, "buttonSelectAllBreakTypes");
            this.buttonSelectAllBreakTypes.Name = "buttonSelectAllBreakTypes";
            this.buttonSelectAllBreakTypes.UseVisualStyleBackColor = true;
            // 
            // buttonClearAllBreakTypes
            // 
            resources.ApplyResources(this.buttonClearAllBreakTypes, "buttonClearAllBreakTypes");
            this.buttonClearAllBreakTypes.Name = "buttonClearAllBreakTypes";
            this.buttonClearAllBreakTypes.UseVisualStyleBackColor = true;
            //
            // tabPageFixedJobSelection
            //
            this.tabPageFixedJobSelection.Controls.Add(this.dataGridViewSelectedFixedJobTypes);
            this.tabPageFixedJobSelection.Controls.Add(this.buttonSelectAllFixedJobTypes);
            this.tabPageFixedJobSelection.Controls.Add(this.buttonClearAllFixedJobTypes);
            resources.ApplyResources(this.tabPageFixedJobSelection, "tabPageFixedJobSelection");
            this.tabPageFixedJobSelection.Name = "tabPageFixedJobSelection";
            this.tabPageFixedJobSelection.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSelectedFixedJobTypes
            // 
            this.dataGridViewSelectedFixedJobTypes.AllowUserToAddRows = false;
            this.dataGridViewSelectedFixedJobTypes.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedFixedJobTypes.AllowUserToResizeColumns = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedFixedJobTypes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewSelectedFixedJobTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSelectedFixedJobTypes.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dataGridViewSelectedFixedJobTypes, "dataGridViewSelectedFixedJobTypes");
            this.dataGridViewSelectedFixedJobTypes.Name = "dataGridViewSelectedFixedJobTypes";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedFixedJobTypes.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewSelectedFixedJobTypes.RowHeadersVisible = false;
            // 
            // buttonSelectAllFixedJobTypes
            // 
            resources.ApplyResources(this.buttonSelectAllFixedJobTypes, "buttonSelectAllFixedJobTypes");
            this.buttonSelectAllFixedJobTypes.Name = "buttonSelectAllFixedJobTypes";
            this.buttonSelectAllFixedJobTypes.UseVisualStyleBackColor = true;
            // 
            // buttonClearAllFixedJobTypes
            // 
            resources.ApplyResources(this.buttonClearAllFixedJobTypes, "buttonClearAllFixedJobTypes");
            this.buttonClearAllFixedJobTypes.Name = "buttonClearAllFixedJobTypes";
            this.buttonClearAllFixedJobTypes.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.checkScheduleJobs);
            this.groupBox7.Controls.Add(this.checkBoxScheduleBreaks);
            this.groupBox7.Controls.Add(this.checkBoxScheduleShifts);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // checkScheduleJobs
            //
            resources.ApplyResources(this.checkScheduleJobs, "checkScheduleJobs");
            this.checkScheduleJobs.Checked = true;
            this.checkScheduleJobs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkScheduleJobs.Name = "checkScheduleJobs";
            this.checkScheduleJobs.UseVisualStyleBackColor = true;
            // 
            // checkBoxScheduleBreaks
            // 
            resources.ApplyResources(this.checkBoxScheduleBreaks, "checkBoxScheduleBreaks");
            this.checkBoxScheduleBreaks.Checked = true;
            this.checkBoxScheduleBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScheduleBreaks.Name = "checkBoxScheduleBreaks";
            this.checkBoxScheduleBreaks.UseVisualStyleBackColor = true;
            // 
            // checkBoxScheduleShifts
            // 
            resources.ApplyResources(this.checkBoxScheduleShifts, "checkBoxScheduleShifts");
            this.checkBoxScheduleShifts.Checked = true;
            this.checkBoxScheduleShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScheduleShifts.Name = "checkBoxScheduleShifts";
            this.checkBoxScheduleShifts.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonCustomTimeOfDay);
            this.groupBox4.Controls.Add(this.radioButtonEntireDay);
            this.groupBox4.Controls.Add(this.radioButtonUseBusinessHours);
            this.groupBox4.Controls.Add(this.dateTimePickerStartTime);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.dateTimePickerEndTime);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // radioButtonCustomTimeOfDay
            // 
            resources.ApplyResources(this.radioButtonCustomTimeOfDay, "radioButtonCustomTimeOfDay");
            this.radioButtonCustomTimeOfDay.Name = "radioButtonCustomTimeOfDay";
            this.radioButtonCustomTimeOfDay.UseVisualStyleBackColor = true;
            // 
            // radioButtonEntireDay
            // 
            resources.ApplyResources(this.radioButtonEntireDay, "radioButtonEntireDay");
            this.radioButtonEntireDay.Name = "radioButtonEntireDay";
            this.radioButtonEntireDay.UseVisualStyleBackColor = true;
            // 
            // radioButtonUseBusinessHours
            // 
            resources.ApplyResources(this.radioButtonUseBusinessHours, "radioButtonUseBusinessHours");
            this.radioButtonUseBusinessHours.Name = "radioButtonUseBusinessHours";
            this.radioButtonUseBusinessHours.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerStartTime
            // 
            resources.ApplyResources(this.dateTimePickerStartTime, "dateTimePickerStartTime");
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Value = new System.DateTime(2008, 2, 22, 0, 0, 0, 0);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dateTimePickerEndTime
            // 
            resources.ApplyResources(this.dateTimePickerEndTime, "dateTimePickerEndTime");
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Value = new System.DateTime(2008, 2, 22, 0, 0, 0, 0);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.dateTimePickerStartDate);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.dateTimePickerEndDate);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerStartDate, "dateTimePickerStartDate");
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerEndDate, "dateTimePickerEndDate");
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.monthCalendarExclusionCalendar);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // monthCalendarExclusionCalendar
            // 
            resources.ApplyResources(this.monthCalendarExclusionCalendar, "monthCalendarExclusionCalendar");
            this.monthCalendarExclusionCalendar.MaxSelectionCount = 1;
            this.monthCalendarExclusionCalendar.Name = "monthCalendarExclusionCalendar";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxSchedule);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxSchedule
            // 
            this.comboBoxSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSchedule.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSchedule, "comboBoxSchedule");
            this.comboBoxSchedule.Name = "comboBoxSchedule";
            // 
            // groupBoxEmployeeRequirement
            // 
            this.groupBoxEmployeeRequirement.Controls.Add(this.comboBoxEmployeeRequirements);
            this.groupBoxEmployeeRequirement.Controls.Add(this.label6);
            this.groupBoxEmployeeRequirement.Controls.Add(this.panelForecasted);
            this.groupBoxEmployeeRequirement.Controls.Add(this.panelExplicitRequirements);
            this.groupBoxEmployeeRequirement.Controls.Add(this.panelEntireWorkforce);
            resources.ApplyResources(this.groupBoxEmployeeRequirement, "groupBoxEmployeeRequirement");
            this.groupBoxEmployeeRequirement.Name = "groupBoxEmployeeRequirement";
            this.groupBoxEmployeeRequirement.TabStop = false;
            // 
            // comboBoxEmployeeRequirements
            // 
            this.comboBoxEmployeeRequirements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmployeeRequirements.FormattingEnabled = true;
            this.comboBoxEmployeeRequirements.Items.AddRange(new object[] {
            resources.GetString("comboBoxEmployeeRequirements.Items"),
            resources.GetString("comboBoxEmployeeRequirements.Items1"),
            resources.GetString("comboBoxEmployeeRequirements.Items2")});
            resources.ApplyResources(this.comboBoxEmployeeRequirements, "comboBoxEmployeeRequirements");
            this.comboBoxEmployeeRequirements.Name = "comboBoxEmployeeRequirements";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelForecasted
            // 
            resources.ApplyResources(this.panelForecasted, "panelForecasted");
            this.panelForecasted.Controls.Add(this.trackBarExForecastSchedulingWeight);
            this.panelForecasted.Controls.Add(this.numericUpDownForecastAdjustment);
            this.panelForecasted.Controls.Add(this.label11);
            this.panelForecasted.Controls.Add(this.label10);
            this.panelForecasted.Controls.Add(this.label9);
            this.panelForecasted.Controls.Add(this.label8);
            this.panelForecasted.Name = "panelForecasted";
            // 
            // trackBarExForecastSchedulingWeight
            // 
            resources.ApplyResources(this.trackBarExForecastSchedulingWeight, "trackBarExForecastSchedulingWeight");
            this.trackBarExForecastSchedulingWeight.Name = "trackBarExForecastSchedulingWeight";
            this.trackBarExForecastSchedulingWeight.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExForecastSchedulingWeight.TimerInterval = 100;
            this.trackBarExForecastSchedulingWeight.Value = 4;
            // 
            // numericUpDownForecastAdjustment
            // 
            resources.ApplyResources(this.numericUpDownForecastAdjustment, "numericUpDownForecastAdjustment");
            this.numericUpDownForecastAdjustment.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numericUpDownForecastAdjustment.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            -2147483648});
            this.numericUpDownForecastAdjustment.Name = "numericUpDownForecastAdjustment";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panelExplicitRequirements
            // 
            resources.ApplyResources(this.panelExplicitRequirements, "panelExplicitRequirements");
            this.panelExplicitRequirements.Controls.Add(this.trackBarExExplicitSchedulingWeight);
            this.panelExplicitRequirements.Controls.Add(this.label22);
            this.panelExplicitRequirements.Controls.Add(this.label23);
            this.panelExplicitRequirements.Controls.Add(this.label24);
            this.panelExplicitRequirements.Controls.Add(this.numericUpDownExplicitEmployeeRequirement);
            this.panelExplicitRequirements.Controls.Add(this.label7);
            this.panelExplicitRequirements.Name = "panelExplicitRequirements";
            // 
            // trackBarExExplicitSchedulingWeight
            // 
            resources.ApplyResources(this.trackBarExExplicitSchedulingWeight, "trackBarExExplicitSchedulingWeight");
            this.trackBarExExplicitSchedulingWeight.Name = "trackBarExExplicitSchedulingWeight";
            this.trackBarExExplicitSchedulingWeight.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExExplicitSchedulingWeight.TimerInterval = 100;
            this.trackBarExExplicitSchedulingWeight.Value = 4;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // numericUpDownExplicitEmployeeRequirement
            // 
            resources.ApplyResources(this.numericUpDownExplicitEmployeeRequirement, "numericUpDownExplicitEmployeeRequirement");
            this.numericUpDownExplicitEmployeeRequirement.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericUpDownExplicitEmployeeRequirement.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownExplicitEmployeeRequirement.Name = "numericUpDownExplicitEmployeeRequirement";
            this.numericUpDownExplicitEmployeeRequirement.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panelEntireWorkforce
            // 
            this.panelEntireWorkforce.Controls.Add(this.checkBoxEnableEmployeeFiltering);
            resources.ApplyResources(this.panelEntireWorkforce, "panelEntireWorkforce");
            this.panelEntireWorkforce.Name = "panelEntireWorkforce";
            // 
            // checkBoxEnableEmployeeFiltering
            // 
            resources.ApplyResources(this.checkBoxEnableEmployeeFiltering, "checkBoxEnableEmployeeFiltering");
            this.checkBoxEnableEmployeeFiltering.Name = "checkBoxEnableEmployeeFiltering";
            this.checkBoxEnableEmployeeFiltering.UseVisualStyleBackColor = true;
            // 
            // tabPageTimeEventOptions
            // 
            this.tabPageTimeEventOptions.Controls.Add(this.groupBoxFixedJobScheduling);
            this.tabPageTimeEventOptions.Controls.Add(this.groupBoxShiftOptions);
            this.tabPageTimeEventOptions.Controls.Add(this.groupBoxBreakDistribution);
            this.tabPageTimeEventOptions.Controls.Add(this.groupBoxBreakScheduling);
            this.tabPageTimeEventOptions.Controls.Add(this.groupBoxBreakCoverage);
            resources.ApplyResources(this.tabPageTimeEventOptions, "tabPageTimeEventOptions");
            this.tabPageTimeEventOptions.Name = "tabPageTimeEventOptions";
            this.tabPageTimeEventOptions.UseVisualStyleBackColor = true;
            // 
            // groupBoxFixedJobScheduling
            // 
            this.groupBoxFixedJobScheduling.Controls.Add(this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts);
            this.groupBoxFixedJobScheduling.Controls.Add(this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts);
            this.groupBoxFixedJobScheduling.Controls.Add(this.checkBoxInsertFixedJobsOnNewFixedShifts);
            resources.ApplyResources(this.groupBoxFixedJobScheduling, "groupBoxFixedJobScheduling");
            this.groupBoxFixedJobScheduling.Name = "groupBoxFixedJobScheduling";
            this.groupBoxFixedJobScheduling.TabStop = false;
            // 
            // checkBoxInsertFixedJobsOnExistingLockedFixedShifts
            //
            resources.ApplyResources(this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts, "checkBoxInsertFixedJobsOnExistingLockedFixedShifts");
            this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts.Checked = true;
            this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts.Name = "checkBoxInsertFixedJobsOnExistingLockedFixedShifts";
            this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts
            // 
            resources.ApplyResources(this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts, "checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts");
            this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Checked = true;
            this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Name = "checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts";
            this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxInsertFixedJobsOnNewFixedShifts
            // 
            resources.ApplyResources(this.checkBoxInsertFixedJobsOnNewFixedShifts, "checkBoxInsertFixedJobsOnNewFixedShifts");
            this.checkBoxInsertFixedJobsOnNewFixedShifts.Checked = true;
            this.checkBoxInsertFixedJobsOnNewFixedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInsertFixedJobsOnNewFixedShifts.Name = "checkBoxInsertFixedJobsOnNewFixedShifts";
            this.checkBoxInsertFixedJobsOnNewFixedShifts.UseVisualStyleBackColor = true;
            // 
            // groupBoxShiftOptions
            // 
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxIgnoreAssignedShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxScheduleUnassignedShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxCountExistingShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxAlterExistingLockedShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxAlterExistingUnlockedShifts);
            resources.ApplyResources(this.groupBoxShiftOptions, "groupBoxShiftOptions");
            this.groupBoxShiftOptions.Name = "groupBoxShiftOptions";
            this.groupBoxShiftOptions.TabStop = false;
            // 
            // checkBoxIgnoreAssignedShifts
            // 
            resources.ApplyResources(this.checkBoxIgnoreAssignedShifts, "checkBoxIgnoreAssignedShifts");
            this.checkBoxIgnoreAssignedShifts.Name = "checkBoxIgnoreAssignedShifts";
            this.checkBoxIgnoreAssignedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxScheduleUnassignedShifts
            // 
            resources.ApplyResources(this.checkBoxScheduleUnassignedShifts, "checkBoxScheduleUnassignedShifts");
            this.checkBoxScheduleUnassignedShifts.Name = "checkBoxScheduleUnassignedShifts";
            this.checkBoxScheduleUnassignedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxCountExistingShifts
            // 
            resources.ApplyResources(this.checkBoxCountExistingShifts, "checkBoxCountExistingShifts");
            this.checkBoxCountExistingShifts.Checked = true;
            this.checkBoxCountExistingShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCountExistingShifts.Name = "checkBoxCountExistingShifts";
            this.checkBoxCountExistingShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlterExistingLockedShifts
            // 
            resources.ApplyResources(this.checkBoxAlterExistingLockedShifts, "checkBoxAlterExistingLockedShifts");
            this.checkBoxAlterExistingLockedShifts.Checked = true;
            this.checkBoxAlterExistingLockedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlterExistingLockedShifts.Name = "checkBoxAlterExistingLockedShifts";
            this.checkBoxAlterExistingLockedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlterExistingUnlockedShifts
            // 
            resources.ApplyResources(this.checkBoxAlterExistingUnlockedShifts, "checkBoxAlterExistingUnlockedShifts");
            this.checkBoxAlterExistingUnlockedShifts.Checked = true;
            this.checkBoxAlterExistingUnlockedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAlterExistingUnlockedShifts.Name = "checkBoxAlterExistingUnlockedShifts";
            this.checkBoxAlterExistingUnlockedShifts.UseVisualStyleBackColor = true;
            // 
            // groupBoxBreakDistribution
            // 
            this.groupBoxBreakDistribution.Controls.Add(this.label12);
            this.groupBoxBreakDistribution.Controls.Add(this.numericUpDownFixedOffset);
            this.groupBoxBreakDistribution.Controls.Add(this.radioButtonUseFixedOffset);
            this.groupBoxBreakDistribution.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBoxBreakDistribution, "groupBoxBreakDistribution");
            this.groupBoxBreakDistribution.Name = "groupBoxBreakDistribution";
            this.groupBoxBreakDistribution.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numericUpDownFixedOffset
            // 
            resources.ApplyResources(this.numericUpDownFixedOffset, "numericUpDownFixedOffset");
            this.numericUpDownFixedOffset.Name = "numericUpDownFixedOffset";
            // 
            // radioButtonUseFixedOffset
            // 
            resources.ApplyResources(this.radioButtonUseFixedOffset, "radioButtonUseFixedOffset");
            this.radioButtonUseFixedOffset.Name = "radioButtonUseFixedOffset";
            this.radioButtonUseFixedOffset.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // groupBoxBreakCoverage
            // 
            this.groupBoxBreakCoverage.Controls.Add(this.label1);
            this.groupBoxBreakCoverage.Controls.Add(this.checkBoxCoverForBreaks);
            resources.ApplyResources(this.groupBoxBreakCoverage, "groupBoxBreakCoverage");
            this.groupBoxBreakCoverage.Name = "groupBoxBreakCoverage";
            this.groupBoxBreakCoverage.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxCoverForBreaks
            // 
            resources.ApplyResources(this.checkBoxCoverForBreaks, "checkBoxCoverForBreaks");
            this.checkBoxCoverForBreaks.Checked = true;
            this.checkBoxCoverForBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCoverForBreaks.Name = "checkBoxCoverForBreaks";
            this.checkBoxCoverForBreaks.UseVisualStyleBackColor = true;
            // 
            // groupBoxBreakScheduling
            // 
            this.groupBoxBreakScheduling.Controls.Add(this.checkBoxInsertBreaksOnExistingLockedShifts);
            this.groupBoxBreakScheduling.Controls.Add(this.checkBoxInsertBreaksOnExistingUnlockedShifts);
            this.groupBoxBreakScheduling.Controls.Add(this.checkBoxInsertBreaksOnNewShifts);
            resources.ApplyResources(this.groupBoxBreakScheduling, "groupBoxBreakScheduling");
            this.groupBoxBreakScheduling.Name = "groupBoxBreakScheduling";
            this.groupBoxBreakScheduling.TabStop = false;
            // 
            // checkBoxInsertBreaksOnExistingLockedShifts
            // 
            resources.ApplyResources(this.checkBoxInsertBreaksOnExistingLockedShifts, "checkBoxInsertBreaksOnExistingLockedShifts");
            this.checkBoxInsertBreaksOnExistingLockedShifts.Checked = true;
            this.checkBoxInsertBreaksOnExistingLockedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInsertBreaksOnExistingLockedShifts.Name = "checkBoxInsertBreaksOnExistingLockedShifts";
            this.checkBoxInsertBreaksOnExistingLockedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxInsertBreaksOnExistingUnlockedShifts
            // 
            resources.ApplyResources(this.checkBoxInsertBreaksOnExistingUnlockedShifts, "checkBoxInsertBreaksOnExistingUnlockedShifts");
            this.checkBoxInsertBreaksOnExistingUnlockedShifts.Checked = true;
            this.checkBoxInsertBreaksOnExistingUnlockedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInsertBreaksOnExistingUnlockedShifts.Name = "checkBoxInsertBreaksOnExistingUnlockedShifts";
            this.checkBoxInsertBreaksOnExistingUnlockedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxInsertBreaksOnNewShifts
            // 
            resources.ApplyResources(this.checkBoxInsertBreaksOnNewShifts, "checkBoxInsertBreaksOnNewShifts");
            this.checkBoxInsertBreaksOnNewShifts.Checked = true;
            this.checkBoxInsertBreaksOnNewShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInsertBreaksOnNewShifts.Name = "checkBoxInsertBreaksOnNewShifts";
            this.checkBoxInsertBreaksOnNewShifts.UseVisualStyleBackColor = true;
            // 
            // tabPageEmployeeFiltering
            // 
            this.tabPageEmployeeFiltering.Controls.Add(this.groupBoxNameFiltering);
            this.tabPageEmployeeFiltering.Controls.Add(this.groupBoxSkillFiltering);
            this.tabPageEmployeeFiltering.Controls.Add(this.groupBoxEmployeeFiltering);
            this.tabPageEmployeeFiltering.Controls.Add(this.groupBoxAgentGroupFiltering);
            resources.ApplyResources(this.tabPageEmployeeFiltering, "tabPageEmployeeFiltering");
            this.tabPageEmployeeFiltering.Name = "tabPageEmployeeFiltering";
            this.tabPageEmployeeFiltering.UseVisualStyleBackColor = true;
            // 
            // groupBoxNameFiltering
            // 
            this.groupBoxNameFiltering.Controls.Add(this.textBoxNameFilter);
            resources.ApplyResources(this.groupBoxNameFiltering, "groupBoxNameFiltering");
            this.groupBoxNameFiltering.Name = "groupBoxNameFiltering";
            this.groupBoxNameFiltering.TabStop = false;
            // 
            // textBoxNameFilter
            // 
            resources.ApplyResources(this.textBoxNameFilter, "textBoxNameFilter");
            this.textBoxNameFilter.Name = "textBoxNameFilter";
            // 
            // groupBoxSkillFiltering
            // 
            this.groupBoxSkillFiltering.Controls.Add(this.buttonClearAllSkills);
            this.groupBoxSkillFiltering.Controls.Add(this.buttonSelectAllSkills);
            this.groupBoxSkillFiltering.Controls.Add(this.checkedListBoxSkillTypes);
            this.groupBoxSkillFiltering.Controls.Add(this.numericUpDownSkillLevel);
            this.groupBoxSkillFiltering.Controls.Add(this.comboBoxSkillComparer);
            resources.ApplyResources(this.groupBoxSkillFiltering, "groupBoxSkillFiltering");
            this.groupBoxSkillFiltering.Name = "groupBoxSkillFiltering";
            this.groupBoxSkillFiltering.TabStop = false;
            // 
            // buttonClearAllSkills
            // 
            resources.ApplyResources(this.buttonClearAllSkills, "buttonClearAllSkills");
            this.buttonClearAllSkills.Name = "buttonClearAllSkills";
            this.buttonClearAllSkills.UseVisualStyleBackColor = true;
            // 
            // buttonSelectAllSkills
            // 
            resources.ApplyResources(this.buttonSelectAllSkills, "buttonSelectAllSkills");
            this.buttonSelectAllSkills.Name = "buttonSelectAllSkills";
            this.buttonSelectAllSkills.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxSkillTypes
            // 
            this.checkedListBoxSkillTypes.FormattingEnabled = true;
            resources.ApplyResources(this.checkedListBoxSkillTypes, "checkedListBoxSkillTypes");
            this.checkedListBoxSkillTypes.Name = "checkedListBoxSkillTypes";
            // 
            // numericUpDownSkillLevel
            // 
            resources.ApplyResources(this.numericUpDownSkillLevel, "numericUpDownSkillLevel");
            this.numericUpDownSkillLevel.Name = "numericUpDownSkillLevel";
            // 
            // comboBoxSkillComparer
            // 
            this.comboBoxSkillComparer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSkillComparer, "comboBoxSkillComparer");
            this.comboBoxSkillComparer.FormattingEnabled = true;
            this.comboBoxSkillComparer.Items.AddRange(new object[] {
            resources.GetString("comboBoxSkillComparer.Items"),
            resources.GetString("comboBoxSkillComparer.Items1"),
            resources.GetString("comboBoxSkillComparer.Items2"),
            resources.GetString("comboBoxSkillComparer.Items3"),
            resources.GetString("comboBoxSkillComparer.Items4")});
            this.comboBoxSkillComparer.Name = "comboBoxSkillComparer";
            // 
            // groupBoxEmployeeFiltering
            // 
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonClearAllEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonSelectEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.dataGridViewSelectedEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.labelSelectedEmployeeCount);
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonClearEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonSelectAllEmployees);
            resources.ApplyResources(this.groupBoxEmployeeFiltering, "groupBoxEmployeeFiltering");
            this.groupBoxEmployeeFiltering.Name = "groupBoxEmployeeFiltering";
            this.groupBoxEmployeeFiltering.TabStop = false;
            // 
            // buttonClearAllEmployees
            // 
            resources.ApplyResources(this.buttonClearAllEmployees, "buttonClearAllEmployees");
            this.buttonClearAllEmployees.Name = "buttonClearAllEmployees";
            this.buttonClearAllEmployees.UseVisualStyleBackColor = true;
            // 
            // buttonSelectEmployees
            // 
            resources.ApplyResources(this.buttonSelectEmployees, "buttonSelectEmployees");
            this.buttonSelectEmployees.Name = "buttonSelectEmployees";
            this.buttonSelectEmployees.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSelectedEmployees
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedEmployees.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewSelectedEmployees.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSelectedEmployees.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.dataGridViewSelectedEmployees, "dataGridViewSelectedEmployees");
            this.dataGridViewSelectedEmployees.Name = "dataGridViewSelectedEmployees";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSelectedEmployees.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            // 
            // labelSelectedEmployeeCount
            // 
            resources.ApplyResources(this.labelSelectedEmployeeCount, "labelSelectedEmployeeCount");
            this.labelSelectedEmployeeCount.Name = "labelSelectedEmployeeCount";
            // 
            // buttonClearEmployees
            // 
            resources.ApplyResources(this.buttonClearEmployees, "buttonClearEmployees");
            this.buttonClearEmployees.Name = "buttonClearEmployees";
            this.buttonClearEmployees.UseVisualStyleBackColor = true;
            // 
            // buttonSelectAllEmployees
            // 
            resources.ApplyResources(this.buttonSelectAllEmployees, "buttonSelectAllEmployees");
            this.buttonSelectAllEmployees.Name = "buttonSelectAllEmployees";
            this.buttonSelectAllEmployees.UseVisualStyleBackColor = true;
            // 
            // groupBoxAgentGroupFiltering
            // 
            this.groupBoxAgentGroupFiltering.Controls.Add(this.buttonClearAllAgentGroups);
            this.groupBoxAgentGroupFiltering.Controls.Add(this.buttonSelectAllAgentGroups);
            this.groupBoxAgentGroupFiltering.Controls.Add(this.label15);
            this.groupBoxAgentGroupFiltering.Controls.Add(this.checkedListBoxAgentGroups);
            resources.ApplyResources(this.groupBoxAgentGroupFiltering, "groupBoxAgentGroupFiltering");
            this.groupBoxAgentGroupFiltering.Name = "groupBoxAgentGroupFiltering";
            this.groupBoxAgentGroupFiltering.TabStop = false;
            // 
            // buttonClearAllAgentGroups
            // 
            resources.ApplyResources(this.buttonClearAllAgentGroups, "buttonClearAllAgentGroups");
            this.buttonClearAllAgentGroups.Name = "buttonClearAllAgentGroups";
            this.buttonClearAllAgentGroups.UseVisualStyleBackColor = true;
            // 
            // buttonSelectAllAgentGroups
            // 
            resources.ApplyResources(this.buttonSelectAllAgentGroups, "buttonSelectAllAgentGroups");
            this.buttonSelectAllAgentGroups.Name = "buttonSelectAllAgentGroups";
            this.buttonSelectAllAgentGroups.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // checkedListBoxAgentGroups
            //
            this.checkedListBoxAgentGroups.FormattingEnabled = true;
            resources.ApplyResources(this.checkedListBoxAgentGroups, "checkedListBoxAgentGroups");
            this.checkedListBoxAgentGroups.Name = "checkedListBoxAgentGroups";
            // 
            // tabPageEmployeeSorting
            // 
            this.tabPageEmployeeSorting.Controls.Add(this.groupBox5);
            this.tabPageEmployeeSorting.Controls.Add(this.groupBoxEmployeeSortingOrder);
            resources.ApplyResources(this.tabPageEmployeeSorting, "tabPageEmployeeSorting");
            this.tabPageEmployeeSorting.Name = "tabPageEmployeeSorting";
            this.tabPageEmployeeSorting.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dataGridViewSchedulingPriorityNumber);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // dataGridViewSchedulingPriorityNumber
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSchedulingPriorityNumber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewSchedulingPriorityNumber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSchedulingPriorityNumber.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.dataGridViewSchedulingPriorityNumber, "dataGridViewSchedulingPriorityNumber");
            this.dataGridViewSchedulingPriorityNumber.Name = "dataGridViewSchedulingPriorityNumber";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSchedulingPriorityNumber.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            // 
            // groupBoxEmployeeSortingOrder
            // 
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.buttonMoveSortOptionDown);
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.buttonMoveSortOptionUp);
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.buttonRemoveSorting);
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.buttonAddSorting);
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.listBoxAssignedSorting);
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.listBoxAvailableSorting);
            this.groupBoxEmployeeSortingOrder.Controls.Add(this.checkBoxUseEmployeeSorting);
            resources.ApplyResources(this.groupBoxEmployeeSortingOrder, "groupBoxEmployeeSortingOrder");
            this.groupBoxEmployeeSortingOrder.Name = "groupBoxEmployeeSortingOrder";
            this.groupBoxEmployeeSortingOrder.TabStop = false;
            // 
            // buttonMoveSortOptionDown
            // 
            resources.ApplyResources(this.buttonMoveSortOptionDown, "buttonMoveSortOptionDown");
            this.buttonMoveSortOptionDown.Name = "buttonMoveSortOptionDown";
            this.buttonMoveSortOptionDown.UseVisualStyleBackColor = true;
            // 
            // buttonMoveSortOptionUp
            // 
            resources.ApplyResources(this.buttonMoveSortOptionUp, "buttonMoveSortOptionUp");
            this.buttonMoveSortOptionUp.Name = "buttonMoveSortOptionUp";
            this.buttonMoveSortOptionUp.UseVisualStyleBackColor = true;
            // 
            // buttonRemoveSorting
            // 
            resources.ApplyResources(this.buttonRemoveSorting, "buttonRemoveSorting");
            this.buttonRemoveSorting.Name = "buttonRemoveSorting";
            this.buttonRemoveSorting.UseVisualStyleBackColor = true;
            // 
            // buttonAddSorting
            // 
            resources.ApplyResources(this.buttonAddSorting, "buttonAddSorting");
            this.buttonAddSorting.Name = "buttonAddSorting";
            this.buttonAddSorting.UseVisualStyleBackColor = true;
            // 
            // listBoxAssignedSorting
            // 
            this.listBoxAssignedSorting.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxAssignedSorting.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxAssignedSorting, "listBoxAssignedSorting");
            this.listBoxAssignedSorting.Name = "listBoxAssignedSorting";
            // 
            // listBoxAvailableSorting
            // 
            this.listBoxAvailableSorting.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxAvailableSorting, "listBoxAvailableSorting");
            this.listBoxAvailableSorting.Name = "listBoxAvailableSorting";
            // 
            // checkBoxUseEmployeeSorting
            // 
            resources.ApplyResources(this.checkBoxUseEmployeeSorting, "checkBoxUseEmployeeSorting");
            this.checkBoxUseEmployeeSorting.Name = "checkBoxUseEmployeeSorting";
            this.checkBoxUseEmployeeSorting.UseVisualStyleBackColor = true;
            // 
            // tabPageOverrides
            // 
            this.tabPageOverrides.Controls.Add(this.groupBoxOverrideSkill);
            this.tabPageOverrides.Controls.Add(this.groupBoxOverrideTimeOff);
            this.tabPageOverrides.Controls.Add(this.groupBoxOverrideAvailability);
            this.tabPageOverrides.Controls.Add(this.groupBoxOverrideWorkHours);
            resources.ApplyResources(this.tabPageOverrides, "tabPageOverrides");
            this.tabPageOverrides.Name = "tabPageOverrides";
            this.tabPageOverrides.UseVisualStyleBackColor = true;
            // 
            // groupBoxOverrideSkill
            // 
            this.groupBoxOverrideSkill.Controls.Add(this.checkBoxOverrideSkills);
            resources.ApplyResources(this.groupBoxOverrideSkill, "groupBoxOverrideSkill");
            this.groupBoxOverrideSkill.Name = "groupBoxOverrideSkill";
            this.groupBoxOverrideSkill.TabStop = false;
            // 
            // checkBoxOverrideSkills
            // 
            resources.ApplyResources(this.checkBoxOverrideSkills, "checkBoxOverrideSkills");
            this.checkBoxOverrideSkills.Name = "checkBoxOverrideSkills";
            this.checkBoxOverrideSkills.UseVisualStyleBackColor = true;
            // 
            // groupBoxOverrideTimeOff
            // 
            this.groupBoxOverrideTimeOff.Controls.Add(this.checkBoxOverrideTimeOffTimeEvents);
            resources.ApplyResources(this.groupBoxOverrideTimeOff, "groupBoxOverrideTimeOff");
            this.groupBoxOverrideTimeOff.Name = "groupBoxOverrideTimeOff";
            this.groupBoxOverrideTimeOff.TabStop = false;
            // 
            // checkBoxOverrideTimeOffTimeEvents
            // 
            resources.ApplyResources(this.checkBoxOverrideTimeOffTimeEvents, "checkBoxOverrideTimeOffTimeEvents");
            this.checkBoxOverrideTimeOffTimeEvents.Name = "checkBoxOverrideTimeOffTimeEvents";
            this.checkBoxOverrideTimeOffTimeEvents.UseVisualStyleBackColor = true;
            // 
            // groupBoxOverrideAvailability
            // 
            this.groupBoxOverrideAvailability.Controls.Add(this.checkBoxOverrideUnavailableTimeEvents);
            this.groupBoxOverrideAvailability.Controls.Add(this.checkBoxOverrideAvailability);
            resources.ApplyResources(this.groupBoxOverrideAvailability, "groupBoxOverrideAvailability");
            this.groupBoxOverrideAvailability.Name = "groupBoxOverrideAvailability";
            this.groupBoxOverrideAvailability.TabStop = false;
            // 
            // checkBoxOverrideUnavailableTimeEvents
            // 
            resources.ApplyResources(this.checkBoxOverrideUnavailableTimeEvents, "checkBoxOverrideUnavailableTimeEvents");
            this.checkBoxOverrideUnavailableTimeEvents.Name = "checkBoxOverrideUnavailableTimeEvents";
            this.checkBoxOverrideUnavailableTimeEvents.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverrideAvailability
            // 
            resources.ApplyResources(this.checkBoxOverrideAvailability, "checkBoxOverrideAvailability");
            this.checkBoxOverrideAvailability.Name = "checkBoxOverrideAvailability";
            this.checkBoxOverrideAvailability.UseVisualStyleBackColor = true;
            // 
            // groupBoxOverrideWorkHours
            // 
            this.groupBoxOverrideWorkHours.Controls.Add(this.checkBoxOverrideYearlyWorkHours);
            this.groupBoxOverrideWorkHours.Controls.Add(this.checkBoxOverrideMinimumTimeBetweenShifts);
            this.groupBoxOverrideWorkHours.Controls.Add(this.checkBoxOverrideWeeklyWorkHours);
            this.groupBoxOverrideWorkHours.Controls.Add(this.checkBoxOverrideDailyWorkHours);
            resources.ApplyResources(this.groupBoxOverrideWorkHours, "groupBoxOverrideWorkHours");
            this.groupBoxOverrideWorkHours.Name = "groupBoxOverrideWorkHours";
            this.groupBoxOverrideWorkHours.TabStop = false;
            // 
            // checkBoxOverrideYearlyWorkHours
            // 
            resources.ApplyResources(this.checkBoxOverrideYearlyWorkHours, "checkBoxOverrideYearlyWorkHours");
            this.checkBoxOverrideYearlyWorkHours.Name = "checkBoxOverrideYearlyWorkHours";
            this.checkBoxOverrideYearlyWorkHours.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverrideMinimumTimeBetweenShifts
            // 
            resources.ApplyResources(this.checkBoxOverrideMinimumTimeBetweenShifts, "checkBoxOverrideMinimumTimeBetweenShifts");
            this.checkBoxOverrideMinimumTimeBetweenShifts.Name = "checkBoxOverrideMinimumTimeBetweenShifts";
            this.checkBoxOverrideMinimumTimeBetweenShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverrideWeeklyWorkHours
            // 
            resources.ApplyResources(this.checkBoxOverrideWeeklyWorkHours, "checkBoxOverrideWeeklyWorkHours");
            this.checkBoxOverrideWeeklyWorkHours.Name = "checkBoxOverrideWeeklyWorkHours";
            this.checkBoxOverrideWeeklyWorkHours.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverrideDailyWorkHours
            // 
            resources.ApplyResources(this.checkBoxOverrideDailyWorkHours, "checkBoxOverrideDailyWorkHours");
            this.checkBoxOverrideDailyWorkHours.Name = "checkBoxOverrideDailyWorkHours";
            this.checkBoxOverrideDailyWorkHours.UseVisualStyleBackColor = true;
            // 
            // tabPageAdvancedOptions
            // 
            this.tabPageAdvancedOptions.Controls.Add(this.groupBox8);
            this.tabPageAdvancedOptions.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPageAdvancedOptions, "tabPageAdvancedOptions");
            this.tabPageAdvancedOptions.Name = "tabPageAdvancedOptions";
            this.tabPageAdvancedOptions.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkBoxBalanceOverTheWeek);
            this.groupBox8.Controls.Add(this.trackBarExNumberOfOptimizationIteration);
            this.groupBox8.Controls.Add(this.label17);
            this.groupBox8.Controls.Add(this.checkBoxOptimizeBreaks);
            this.groupBox8.Controls.Add(this.label25);
            this.groupBox8.Controls.Add(this.checkBoxOptimizeShiftPlacement);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.checkBoxOptimizeShiftSize);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // checkBoxBalanceOverTheWeek
            // 
            resources.ApplyResources(this.checkBoxBalanceOverTheWeek, "checkBoxBalanceOverTheWeek");
            this.checkBoxBalanceOverTheWeek.Name = "checkBoxBalanceOverTheWeek";
            this.checkBoxBalanceOverTheWeek.UseVisualStyleBackColor = true;
            // 
            // trackBarExNumberOfOptimizationIteration
            // 
            resources.ApplyResources(this.trackBarExNumberOfOptimizationIteration, "trackBarExNumberOfOptimizationIteration");
            this.trackBarExNumberOfOptimizationIteration.Name = "trackBarExNumberOfOptimizationIteration";
            this.trackBarExNumberOfOptimizationIteration.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExNumberOfOptimizationIteration.TimerInterval = 100;
            this.trackBarExNumberOfOptimizationIteration.Value = 1;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // checkBoxOptimizeBreaks
            // 
            this.checkBoxOptimizeBreaks.Checked = true;
            this.checkBoxOptimizeBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxOptimizeBreaks, "checkBoxOptimizeBreaks");
            this.checkBoxOptimizeBreaks.Name = "checkBoxOptimizeBreaks";
            this.checkBoxOptimizeBreaks.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // checkBoxOptimizeShiftPlacement
            // 
            resources.ApplyResources(this.checkBoxOptimizeShiftPlacement, "checkBoxOptimizeShiftPlacement");
            this.checkBoxOptimizeShiftPlacement.Name = "checkBoxOptimizeShiftPlacement";
            this.checkBoxOptimizeShiftPlacement.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // checkBoxOptimizeShiftSize
            // 
            resources.ApplyResources(this.checkBoxOptimizeShiftSize, "checkBoxOptimizeShiftSize");
            this.checkBoxOptimizeShiftSize.Name = "checkBoxOptimizeShiftSize";
            this.checkBoxOptimizeShiftSize.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.trackBarExMaximumPenaltyThreshold);
            this.groupBox6.Controls.Add(this.trackBarExOptimizationIterations);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.label16);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // trackBarExMaximumPenaltyThreshold
            // 
            this.trackBarExMaximumPenaltyThreshold.LargeChange = 100000;
            resources.ApplyResources(this.trackBarExMaximumPenaltyThreshold, "trackBarExMaximumPenaltyThreshold");
            this.trackBarExMaximumPenaltyThreshold.Name = "trackBarExMaximumPenaltyThreshold";
            this.trackBarExMaximumPenaltyThreshold.SmallChange = 1000;
            this.trackBarExMaximumPenaltyThreshold.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExMaximumPenaltyThreshold.TimerInterval = 100;
            this.trackBarExMaximumPenaltyThreshold.Value = 5;
            // 
            // trackBarExOptimizationIterations
            // 
            resources.ApplyResources(this.trackBarExOptimizationIterations, "trackBarExOptimizationIterations");
            this.trackBarExOptimizationIterations.Name = "trackBarExOptimizationIterations";
            this.trackBarExOptimizationIterations.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExOptimizationIterations.TimerInterval = 100;
            this.trackBarExOptimizationIterations.Value = 10;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            //
            // progressBarScheduleBuilderProgress
            //
            resources.ApplyResources(this.progressBarScheduleBuilderProgress, "progressBarScheduleBuilderProgress");
            this.progressBarScheduleBuilderProgress.Name = "progressBarScheduleBuilderProgress";
            // 
            // checkBoxShowReport
            // 
            resources.ApplyResources(this.checkBoxShowReport, "checkBoxShowReport");
            this.checkBoxShowReport.Name = "checkBoxShowReport";
            this.checkBoxShowReport.UseVisualStyleBackColor = true;
            // 
            // labelMinorProgressText
            // 
            resources.ApplyResources(this.labelMinorProgressText, "labelMinorProgressText");
            this.labelMinorProgressText.Name = "labelMinorProgressText";
            // 
            // ScheduleBuilderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.labelMinorProgressText);
            this.Controls.Add(this.checkBoxShowReport);
            this.Controls.Add(this.progressBarScheduleBuilderProgress);
            this.Controls.Add(this.tabControlScheduleRequirements);
            this.Controls.Add(this.buttonBuildSchedule);
            this.Controls.Add(this.buttonCancelBuilder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ScheduleBuilderDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ScheduleBuilder_Load);
            this.tabControlScheduleRequirements.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupBoxEventTypes.ResumeLayout(false);
            this.tabControlEventSelection.ResumeLayout(false);
            this.tabPageShiftSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedShiftTypes)).EndInit();
            this.tabPageBreakSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedBreakTypes)).EndInit();
            this.tabPageFixedJobSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedFixedJobTypes)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxEmployeeRequirement.ResumeLayout(false);
            this.groupBoxEmployeeRequirement.PerformLayout();
            this.panelForecasted.ResumeLayout(false);
            this.panelForecasted.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownForecastAdjustment)).EndInit();
            this.panelExplicitRequirements.ResumeLayout(false);
            this.panelExplicitRequirements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExplicitEmployeeRequirement)).EndInit();
            this.panelEntireWorkforce.ResumeLayout(false);
            this.panelEntireWorkforce.PerformLayout();
            this.tabPageTimeEventOptions.ResumeLayout(false);
            this.groupBoxFixedJobScheduling.ResumeLayout(false);
            this.groupBoxFixedJobScheduling.PerformLayout();
            this.groupBoxShiftOptions.ResumeLayout(false);
            this.groupBoxShiftOptions.PerformLayout();
            this.groupBoxBreakDistribution.ResumeLayout(false);
            this.groupBoxBreakDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedOffset)).EndInit();
            this.groupBoxBreakCoverage.ResumeLayout(false);
            this.groupBoxBreakCoverage.PerformLayout();
            this.groupBoxBreakScheduling.ResumeLayout(false);
            this.groupBoxBreakScheduling.PerformLayout();
            this.tabPageEmployeeFiltering.ResumeLayout(false);
            this.groupBoxNameFiltering.ResumeLayout(false);
            this.groupBoxNameFiltering.PerformLayout();
            this.groupBoxSkillFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkillLevel)).EndInit();
            this.groupBoxEmployeeFiltering.ResumeLayout(false);
            this.groupBoxEmployeeFiltering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedEmployees)).EndInit();
            this.groupBoxAgentGroupFiltering.ResumeLayout(false);
            this.tabPageEmployeeSorting.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSchedulingPriorityNumber)).EndInit();
            this.groupBoxEmployeeSortingOrder.ResumeLayout(false);
            this.groupBoxEmployeeSortingOrder.PerformLayout();
            this.tabPageOverrides.ResumeLayout(false);
            this.groupBoxOverrideSkill.ResumeLayout(false);
            this.groupBoxOverrideSkill.PerformLayout();
            this.groupBoxOverrideTimeOff.ResumeLayout(false);
            this.groupBoxOverrideTimeOff.PerformLayout();
            this.groupBoxOverrideAvailability.ResumeLayout(false);
            this.groupBoxOverrideAvailability.PerformLayout();
            this.groupBoxOverrideWorkHours.ResumeLayout(false);
            this.groupBoxOverrideWorkHours.PerformLayout();
            this.tabPageAdvancedOptions.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
