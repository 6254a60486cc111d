namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    partial class ScheduleBuilderWizard
    {
        private System.ComponentModel.IContainer components;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Wizard sbWizard;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageIntro;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageMethod;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageDateTime;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButtonCustomTimeOfDay;
        private System.Windows.Forms.RadioButton radioButtonEntireDay;
        private System.Windows.Forms.RadioButton radioButtonUseBusinessHours;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.MonthCalendar monthCalendarExclusionCalendar;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox checkBoxScheduleBreaks;
        private System.Windows.Forms.CheckBox checkBoxScheduleShifts;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageBreakSelection;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageShiftSelection;
        private System.Windows.Forms.GroupBox groupBoxShiftTypes;
        private System.Windows.Forms.Label labelUncheckedShiftNote;
        private System.Windows.Forms.Button buttonSelectAllShiftTypes;
        private System.Windows.Forms.DataGridView dataGridViewSelectedShiftTypes;
        private System.Windows.Forms.Button buttonClearAllShiftTypes;
        private System.Windows.Forms.DataGridView dataGridViewSelectedBreakTypes;
        private System.Windows.Forms.Button buttonSelectAllBreakTypes;
        private System.Windows.Forms.Button buttonClearAllBreakTypes;
        private System.Windows.Forms.GroupBox groupBoxBreakTypes;
        private System.Windows.Forms.Label label12;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageSelectEmployees;
        private System.Windows.Forms.GroupBox groupBoxSkillFiltering;
        private System.Windows.Forms.Button buttonClearAllSkills;
        private System.Windows.Forms.Button buttonSelectAllSkills;
        private System.Windows.Forms.CheckedListBox checkedListBoxSkillTypes;
        private System.Windows.Forms.NumericUpDown numericUpDownSkillLevel;
        private System.Windows.Forms.ComboBox comboBoxSkillComparer;
        private System.Windows.Forms.GroupBox groupBoxEmployeeFiltering;
        private jaltaRen.CCS.Client.CustomControls.DataGridViewSingleClick dataGridViewSelectedEmployees;
        private System.Windows.Forms.Label labelSelectedEmployeeCount;
        private System.Windows.Forms.Button buttonClearAllEmployees;
        private System.Windows.Forms.Button buttonSelectAllEmployees;
        private System.Windows.Forms.GroupBox groupBoxAgentGroupFiltering;
        private System.Windows.Forms.Button buttonClearAllAgentGroups;
        private System.Windows.Forms.Button buttonSelectAllAgentGroups;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckedListBox checkedListBoxAgentGroups;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageSorting;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.DataGridView dataGridViewSchedulingPriorityNumber;
        private System.Windows.Forms.GroupBox groupBoxEmployeeSortingOrder;
        private System.Windows.Forms.Button buttonMoveSortOptionDown;
        private System.Windows.Forms.Button buttonMoveSortOptionUp;
        private System.Windows.Forms.Button buttonRemoveSorting;
        private System.Windows.Forms.Button buttonAddSorting;
        private System.Windows.Forms.ListBox listBoxAssignedSorting;
        private System.Windows.Forms.ListBox listBoxAvailableSorting;
        private System.Windows.Forms.CheckBox checkBoxUseEmployeeSorting;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageOverrides;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPagePerformance;
        private System.Windows.Forms.GroupBox groupBoxOverrideTimeOff;
        private System.Windows.Forms.CheckBox checkBoxOverrideTimeOffTimeEvents;
        private System.Windows.Forms.GroupBox groupBoxOverrideAvailability;
        private System.Windows.Forms.CheckBox checkBoxOverrideUnavailableTimeEvents;
        private System.Windows.Forms.CheckBox checkBoxOverrideAvailability;
        private System.Windows.Forms.GroupBox groupBoxOverrideWorkHours;
        private System.Windows.Forms.CheckBox checkBoxOverrideMinimumTimeBetweenShifts;
        private System.Windows.Forms.CheckBox checkBoxOverrideWeeklyWorkHours;
        private System.Windows.Forms.CheckBox checkBoxOverrideDailyWorkHours;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageBuildingSchedule;
        private System.Windows.Forms.GroupBox groupBox35;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ProgressBar progressBarBuildSchedule;
        private System.Windows.Forms.Label label28;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.InfoContainer infoContainerIntro;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header4;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header3;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header2;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header1;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header8;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header7;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header6;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header12;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxSchedule;
        private System.Windows.Forms.GroupBox groupBoxNameFiltering;
        private System.Windows.Forms.TextBox textBoxNameFilter;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExOptimizationIterations;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExNumberOfOptimizationIteration;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExMaximumPenaltyThreshold;
        private System.Windows.Forms.CheckBox checkBoxOptimizeBreaks;
        private System.Windows.Forms.CheckBox checkBoxOptimizeShiftPlacement;
        private System.Windows.Forms.CheckBox checkBoxOptimizeShiftSize;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBoxEmployeeRequirement;
        private System.Windows.Forms.ComboBox comboBoxEmployeeRequirements;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxEnableEmployeeFiltering;
        private System.Windows.Forms.GroupBox groupBoxShiftOptions;
        private System.Windows.Forms.CheckBox checkBoxScheduleUnassignedShifts;
        private System.Windows.Forms.CheckBox checkBoxCountExistingShifts;
        private System.Windows.Forms.CheckBox checkBoxAlterExistingLockedShifts;
        private System.Windows.Forms.CheckBox checkBoxAlterExistingUnlockedShifts;
        private System.Windows.Forms.GroupBox groupBoxBreakCoverage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxCoverForBreaks;
        private System.Windows.Forms.GroupBox groupBoxBreakScheduling;
        private System.Windows.Forms.CheckBox checkBoxInsertBreaksOnExistingLockedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertBreaksOnExistingUnlockedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertBreaksOnNewShifts;
        private System.Windows.Forms.GroupBox groupBoxBreakDistribution;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownFixedOffset;
        private System.Windows.Forms.RadioButton radioButtonUseFixedOffset;
        private System.Windows.Forms.RadioButton radioButton1;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExForecastSchedulingWeight;
        private System.Windows.Forms.NumericUpDown numericUpDownForecastAdjustment;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxIgnoreAssignedShifts;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBoxEntireWorkforce;
        private System.Windows.Forms.GroupBox groupBoxForecasted;
        private System.Windows.Forms.GroupBox groupBoxExplicitRequirements;
        private Syncfusion.Windows.Forms.Tools.TrackBarEx trackBarExExplicitSchedulingWeight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numericUpDownExplicitEmployeeRequirement;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ListBox listBoxDatesExcluded;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ErrorProvider errorProviderShiftAndBreak;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ErrorProvider errorProviderSelectShifts;
        private System.Windows.Forms.ErrorProvider errorProviderSelectEmployees;
        private System.Windows.Forms.GroupBox groupBox33;
        private System.Windows.Forms.CheckBox checkBoxShowReport;
        private System.Windows.Forms.Button buttonBuildSchedule;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageCompleted;
        private System.Windows.Forms.ErrorProvider errorProviderSelectBreaks;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.InfoPage infoPage1;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.CheckBox checkBoxBalanceOverTheWeek;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button buttonSelectEmployees;
        private System.Windows.Forms.Button buttonClearEmployees;
        private System.Windows.Forms.Label labelMinorStepText;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.CheckBox checkScheduleJobs;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage wizardPageJobSelection;
        private jaltaRen.CCS.Client.CustomControls.WizardControl.Header header5;
        private System.Windows.Forms.GroupBox groupBoxFixedJobScheduling;
        private System.Windows.Forms.CheckBox checkBoxInsertFixedJobsOnExistingLockedFixedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts;
        private System.Windows.Forms.CheckBox checkBoxInsertFixedJobsOnNewFixedShifts;
        private System.Windows.Forms.GroupBox groupBoxFixedJobTypes;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DataGridView dataGridViewSelectedFixedJobTypes;
        private System.Windows.Forms.Button buttonSelectAllFixedJobTypes;
        private System.Windows.Forms.Button buttonClearAllFixedJobTypes;
        private System.Windows.Forms.GroupBox groupBoxOverrideSkill;
        private System.Windows.Forms.CheckBox checkBoxOverrideSkills;
        private System.Windows.Forms.CheckBox checkBoxOverrideYearlyWorkHours;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ToolTip toolTipBalance;
        private System.Windows.Forms.Label label38;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleBuilderWizard));
            this.label12 = new System.Windows.Forms.Label();
            this.errorProviderSelectShifts = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderSelectEmployees = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderSelectBreaks = new System.Windows.Forms.ErrorProvider(this.components);
            this.trackBarExForecastSchedulingWeight = new Syncfusion.Windows.Forms.Tools.TrackBarEx(1, 7);
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.trackBarExExplicitSchedulingWeight = new Syncfusion.Windows.Forms.Tools.TrackBarEx(1, 7);
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.sbWizard = new jaltaRen.CCS.Client.CustomControls.WizardControl.Wizard();
            this.wizardPagePerformance = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkBoxBalanceOverTheWeek = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeBreaks = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeShiftPlacement = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBoxOptimizeShiftSize = new System.Windows.Forms.CheckBox();
            this.trackBarExNumberOfOptimizationIteration = new Syncfusion.Windows.Forms.Tools.TrackBarEx(1, 10);
            this.label16 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.trackBarExMaximumPenaltyThreshold = new Syncfusion.Windows.Forms.Tools.TrackBarEx(0, 10000000);
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.trackBarExOptimizationIterations = new Syncfusion.Windows.Forms.Tools.TrackBarEx(10, 1000);
            this.label18 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.header9 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.wizardPageOverrides = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBoxOverrideSkill = new System.Windows.Forms.GroupBox();
            this.checkBoxOverrideSkills = new System.Windows.Forms.CheckBox();
            this.header8 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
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
            this.wizardPageSorting = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.header7 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.dataGridViewSchedulingPriorityNumber = new System.Windows.Forms.DataGridView();
            this.groupBoxEmployeeSortingOrder = new System.Windows.Forms.GroupBox();
            this.buttonMoveSortOptionDown = new System.Windows.Forms.Button();
            this.buttonMoveSortOptionUp = new System.Windows.Forms.Button();
            this.buttonRemoveSorting = new System.Windows.Forms.Button();
            this.buttonAddSorting = new System.Windows.Forms.Button();
            this.listBoxAssignedSorting = new System.Windows.Forms.ListBox();
            this.listBoxAvailableSorting = new System.Windows.Forms.ListBox();
            this.checkBoxUseEmployeeSorting = new System.Windows.Forms.CheckBox();
            this.wizardPageSelectEmployees = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBoxNameFiltering = new System.Windows.Forms.GroupBox();
            this.textBoxNameFilter = new System.Windows.Forms.TextBox();
            this.groupBoxSkillFiltering = new System.Windows.Forms.GroupBox();
            this.buttonClearAllSkills = new System.Windows.Forms.Button();
            this.buttonSelectAllSkills = new System.Windows.Forms.Button();
            this.checkedListBoxSkillTypes = new System.Windows.Forms.CheckedListBox();
            this.numericUpDownSkillLevel = new System.Windows.Forms.NumericUpDown();
            this.comboBoxSkillComparer = new System.Windows.Forms.ComboBox();
            this.groupBoxEmployeeFiltering = new System.Windows.Forms.GroupBox();
            this.buttonSelectEmployees = new System.Windows.Forms.Button();
            this.buttonClearEmployees = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGridViewSelectedEmployees = new jaltaRen.CCS.Client.CustomControls.DataGridViewSingleClick();
            this.labelSelectedEmployeeCount = new System.Windows.Forms.Label();
            this.buttonClearAllEmployees = new System.Windows.Forms.Button();
            this.buttonSelectAllEmployees = new System.Windows.Forms.Button();
            this.groupBoxAgentGroupFiltering = new System.Windows.Forms.GroupBox();
            this.buttonClearAllAgentGroups = new System.Windows.Forms.Button();
            this.buttonSelectAllAgentGroups = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.checkedListBoxAgentGroups = new System.Windows.Forms.CheckedListBox();
            this.header6 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.wizardPageJobSelection = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBoxFixedJobScheduling = new System.Windows.Forms.GroupBox();
            this.checkBoxInsertFixedJobsOnExistingLockedFixedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertFixedJobsOnNewFixedShifts = new System.Windows.Forms.CheckBox();
            this.groupBoxFixedJobTypes = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dataGridViewSelectedFixedJobTypes = new System.Windows.Forms.DataGridView();
            this.buttonSelectAllFixedJobTypes = new System.Windows.Forms.Button();
            this.buttonClearAllFixedJobTypes = new System.Windows.Forms.Button();
            this.header5 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.wizardPageBreakSelection = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBoxBreakScheduling = new System.Windows.Forms.GroupBox();
            this.checkBoxInsertBreaksOnExistingLockedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertBreaksOnExistingUnlockedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxInsertBreaksOnNewShifts = new System.Windows.Forms.CheckBox();
            this.groupBoxBreakDistribution = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownFixedOffset = new System.Windows.Forms.NumericUpDown();
            this.radioButtonUseFixedOffset = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBoxBreakTypes = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridViewSelectedBreakTypes = new System.Windows.Forms.DataGridView();
            this.buttonSelectAllBreakTypes = new System.Windows.Forms.Button();
            this.buttonClearAllBreakTypes = new System.Windows.Forms.Button();
            this.header4 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.groupBoxBreakCoverage = new System.Windows.Forms.GroupBox();
            this.checkBoxCoverForBreaks = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPageShiftSelection = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBoxShiftOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxScheduleUnassignedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnoreAssignedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxCountExistingShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxAlterExistingLockedShifts = new System.Windows.Forms.CheckBox();
            this.checkBoxAlterExistingUnlockedShifts = new System.Windows.Forms.CheckBox();
            this.groupBoxShiftTypes = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridViewSelectedShiftTypes = new System.Windows.Forms.DataGridView();
            this.labelUncheckedShiftNote = new System.Windows.Forms.Label();
            this.buttonSelectAllShiftTypes = new System.Windows.Forms.Button();
            this.buttonClearAllShiftTypes = new System.Windows.Forms.Button();
            this.header3 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.wizardPageDateTime = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.listBoxDatesExcluded = new System.Windows.Forms.ListBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.monthCalendarExclusionCalendar = new System.Windows.Forms.MonthCalendar();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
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
            this.header2 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.wizardPageMethod = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.header1 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.groupBoxEmployeeRequirement = new System.Windows.Forms.GroupBox();
            this.groupBoxEntireWorkforce = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.checkBoxEnableEmployeeFiltering = new System.Windows.Forms.CheckBox();
            this.groupBoxForecasted = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.numericUpDownForecastAdjustment = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBoxExplicitRequirements = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownExplicitEmployeeRequirement = new System.Windows.Forms.NumericUpDown();
            this.comboBoxEmployeeRequirements = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.wizardPageIntro = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.infoContainerIntro = new jaltaRen.CCS.Client.CustomControls.WizardControl.InfoContainer();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxSchedule = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.checkScheduleJobs = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.checkBoxScheduleBreaks = new System.Windows.Forms.CheckBox();
            this.checkBoxScheduleShifts = new System.Windows.Forms.CheckBox();
            this.wizardPageCompleted = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label32 = new System.Windows.Forms.Label();
            this.infoPage1 = new jaltaRen.CCS.Client.CustomControls.WizardControl.InfoPage();
            this.wizardPageBuildingSchedule = new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.label38 = new System.Windows.Forms.Label();
            this.checkBoxShowReport = new System.Windows.Forms.CheckBox();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.labelMinorStepText = new System.Windows.Forms.Label();
            this.buttonBuildSchedule = new System.Windows.Forms.Button();
            this.progressBarBuildSchedule = new System.Windows.Forms.ProgressBar();
            this.header12 = new jaltaRen.CCS.Client.CustomControls.WizardControl.Header();
            this.errorProviderShiftAndBreak = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTipBalance = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSelectShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSelectEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSelectBreaks)).BeginInit();
            this.sbWizard.SuspendLayout();
            this.wizardPagePerformance.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.wizardPageOverrides.SuspendLayout();
            this.groupBoxOverrideSkill.SuspendLayout();
            this.groupBoxOverrideTimeOff.SuspendLayout();
            this.groupBoxOverrideAvailability.SuspendLayout();
            this.groupBoxOverrideWorkHours.SuspendLayout();
            this.wizardPageSorting.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSchedulingPriorityNumber)).BeginInit();
            this.groupBoxEmployeeSortingOrder.SuspendLayout();
            this.wizardPageSelectEmployees.SuspendLayout();
            this.groupBoxNameFiltering.SuspendLayout();
            this.groupBoxSkillFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkillLevel)).BeginInit();
            this.groupBoxEmployeeFiltering.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedEmployees)).BeginInit();
            this.groupBoxAgentGroupFiltering.SuspendLayout();
            this.wizardPageJobSelection.SuspendLayout();
            this.groupBoxFixedJobScheduling.SuspendLayout();
            this.groupBoxFixedJobTypes.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedFixedJobTypes)).BeginInit();
            this.wizardPageBreakSelection.SuspendLayout();
            this.groupBoxBreakScheduling.SuspendLayout();
            this.groupBoxBreakDistribution.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedOffset)).BeginInit();
            this.groupBoxBreakTypes.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedBreakTypes)).BeginInit();
            this.groupBoxBreakCoverage.SuspendLayout();
            this.wizardPageShiftSelection.SuspendLayout();
            this.groupBoxShiftOptions.SuspendLayout();
            this.groupBoxShiftTypes.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedShiftTypes)).BeginInit();
            this.wizardPageDateTime.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.wizardPageMethod.SuspendLayout();
            this.groupBoxEmployeeRequirement.SuspendLayout();
            this.groupBoxEntireWorkforce.SuspendLayout();
            this.groupBoxForecasted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownForecastAdjustment)).BeginInit();
            this.groupBoxExplicitRequirements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExplicitEmployeeRequirement)).BeginInit();
            this.wizardPageIntro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.infoContainerIntro.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.wizardPageCompleted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.wizardPageBuildingSchedule.SuspendLayout();
            this.groupBox33.SuspendLayout();
            this.groupBox35.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderShiftAndBreak)).BeginInit();
            this.SuspendLayout();
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // errorProviderSelectShifts
            // 
            this.errorProviderSelectShifts.ContainerControl = this;
            // 
            // errorProviderSelectEmployees
            // 
            this.errorProviderSelectEmployees.ContainerControl = this;
            // 
            // errorProviderSelectBreaks
            // 
            this.errorProviderSelectBreaks.ContainerControl = this;
            // 
            // trackBarExForecastSchedulingWeight
            // 
            resources.ApplyResources(this.trackBarExForecastSchedulingWeight, "trackBarExForecastSchedulingWeight");
            this.trackBarExForecastSchedulingWeight.Name = "trackBarExForecastSchedulingWeight";
            this.trackBarExForecastSchedulingWeight.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExForecastSchedulingWeight.TimerInterval = 100;
            this.toolTipBalance.SetToolTip(this.trackBarExForecastSchedulingWeight, resources.GetString("trackBarExForecastSchedulingWeight.ToolTip"));
            this.trackBarExForecastSchedulingWeight.Value = 4;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTipBalance.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTipBalance.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTipBalance.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // trackBarExExplicitSchedulingWeight
            // 
            resources.ApplyResources(this.trackBarExExplicitSchedulingWeight, "trackBarExExplicitSchedulingWeight");
            this.trackBarExExplicitSchedulingWeight.Name = "trackBarExExplicitSchedulingWeight";
            this.trackBarExExplicitSchedulingWeight.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExExplicitSchedulingWeight.TimerInterval = 100;
            this.toolTipBalance.SetToolTip(this.trackBarExExplicitSchedulingWeight, resources.GetString("trackBarExExplicitSchedulingWeight.ToolTip"));
            this.trackBarExExplicitSchedulingWeight.Value = 4;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.toolTipBalance.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.toolTipBalance.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.toolTipBalance.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
            // 
            // sbWizard
            // 
            this.sbWizard.Controls.Add(this.wizardPageMethod);
            this.sbWizard.Controls.Add(this.wizardPageIntro);
            this.sbWizard.Controls.Add(this.wizardPageCompleted);
            this.sbWizard.Controls.Add(this.wizardPageBuildingSchedule);
            this.sbWizard.Controls.Add(this.wizardPagePerformance);
            this.sbWizard.Controls.Add(this.wizardPageOverrides);
            this.sbWizard.Controls.Add(this.wizardPageSorting);
            this.sbWizard.Controls.Add(this.wizardPageSelectEmployees);
            this.sbWizard.Controls.Add(this.wizardPageJobSelection);
            this.sbWizard.Controls.Add(this.wizardPageBreakSelection);
            this.sbWizard.Controls.Add(this.wizardPageShiftSelection);
            this.sbWizard.Controls.Add(this.wizardPageDateTime);
            resources.ApplyResources(this.sbWizard, "sbWizard");
            this.sbWizard.Name = "sbWizard";
            this.sbWizard.Pages.AddRange(new jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage[] {
            this.wizardPageIntro,
            this.wizardPageMethod,
            this.wizardPageDateTime,
            this.wizardPageShiftSelection,
            this.wizardPageBreakSelection,
            this.wizardPageJobSelection,
            this.wizardPageSelectEmployees,
            this.wizardPageSorting,
            this.wizardPageOverrides,
            this.wizardPagePerformance,
            this.wizardPageBuildingSchedule,
            this.wizardPageCompleted});
            // 
            // wizardPagePerformance
            // 
            this.wizardPagePerformance.Controls.Add(this.groupBox8);
            this.wizardPagePerformance.Controls.Add(this.groupBox6);
            this.wizardPagePerformance.Controls.Add(this.groupBox12);
            this.wizardPagePerformance.Controls.Add(this.header9);
            resources.ApplyResources(this.wizardPagePerformance, "wizardPagePerformance");
            this.wizardPagePerformance.IsFinishPage = false;
            this.wizardPagePerformance.Name = "wizardPagePerformance";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkBoxBalanceOverTheWeek);
            this.groupBox8.Controls.Add(this.checkBoxOptimizeBreaks);
            this.groupBox8.Controls.Add(this.checkBoxOptimizeShiftPlacement);
            this.groupBox8.Controls.Add(this.label21);
            this.groupBox8.Controls.Add(this.checkBoxOptimizeShiftSize);
            this.groupBox8.Controls.Add(this.trackBarExNumberOfOptimizationIteration);
            this.groupBox8.Controls.Add(this.label16);
            this.groupBox8.Controls.Add(this.label25);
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
            // checkBoxOptimizeBreaks
            // 
            this.checkBoxOptimizeBreaks.Checked = true;
            this.checkBoxOptimizeBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxOptimizeBreaks, "checkBoxOptimizeBreaks");
            this.checkBoxOptimizeBreaks.Name = "checkBoxOptimizeBreaks";
            this.checkBoxOptimizeBreaks.UseVisualStyleBackColor = true;
            // 
            // checkBoxOptimizeShiftPlacement
            // 
            resources.ApplyResources(this.checkBoxOptimizeShiftPlacement, "checkBoxOptimizeShiftPlacement");
            this.checkBoxOptimizeShiftPlacement.Name = "checkBoxOptimizeShiftPlacement";
            this.checkBoxOptimizeShiftPlacement.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // checkBoxOptimizeShiftSize
            // 
            resources.ApplyResources(this.checkBoxOptimizeShiftSize, "checkBoxOptimizeShiftSize");
            this.checkBoxOptimizeShiftSize.Name = "checkBoxOptimizeShiftSize";
            this.checkBoxOptimizeShiftSize.UseVisualStyleBackColor = true;
            // 
            // trackBarExNumberOfOptimizationIteration
            // 
            resources.ApplyResources(this.trackBarExNumberOfOptimizationIteration, "trackBarExNumberOfOptimizationIteration");
            this.trackBarExNumberOfOptimizationIteration.Name = "trackBarExNumberOfOptimizationIteration";
            this.trackBarExNumberOfOptimizationIteration.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExNumberOfOptimizationIteration.TimerInterval = 100;
            this.trackBarExNumberOfOptimizationIteration.Value = 1;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.trackBarExMaximumPenaltyThreshold);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // trackBarExMaximumPenaltyThreshold
            // 
            resources.ApplyResources(this.trackBarExMaximumPenaltyThreshold, "trackBarExMaximumPenaltyThreshold");
            this.trackBarExMaximumPenaltyThreshold.LargeChange = 100000;
            this.trackBarExMaximumPenaltyThreshold.Name = "trackBarExMaximumPenaltyThreshold";
            this.trackBarExMaximumPenaltyThreshold.SmallChange = 1000;
            this.trackBarExMaximumPenaltyThreshold.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExMaximumPenaltyThreshold.TimerInterval = 100;
            this.trackBarExMaximumPenaltyThreshold.Value = 5;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.trackBarExOptimizationIterations);
            this.groupBox12.Controls.Add(this.label18);
            this.groupBox12.Controls.Add(this.label26);
            this.groupBox12.Controls.Add(this.label27);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // trackBarExOptimizationIterations
            // 
            resources.ApplyResources(this.trackBarExOptimizationIterations, "trackBarExOptimizationIterations");
            this.trackBarExOptimizationIterations.Name = "trackBarExOptimizationIterations";
            this.trackBarExOptimizationIterations.Style = Syncfusion.Windows.Forms.Tools.TrackBarEx.Theme.Default;
            this.trackBarExOptimizationIterations.TimerInterval = 100;
            this.trackBarExOptimizationIterations.Value = 10;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // header9
            // 
            this.header9.BackColor = System.Drawing.SystemColors.Control;
            this.header9.CausesValidation = false;
            this.header9.Description = "Identify the amount of optimization you wish the Schedule Builder to utilize when building your schedule.";
            this.header9.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header9, "header9");
            this.header9.Name = "header9";
            this.header9.Title = "Scheduling algorithm preferences";
            // 
            // wizardPageOverrides
            // 
            this.wizardPageOverrides.Controls.Add(this.groupBoxOverrideSkill);
            this.wizardPageOverrides.Controls.Add(this.header8);
            this.wizardPageOverrides.Controls.Add(this.groupBoxOverrideTimeOff);
            this.wizardPageOverrides.Controls.Add(this.groupBoxOverrideAvailability);
            this.wizardPageOverrides.Controls.Add(this.groupBoxOverrideWorkHours);
            resources.ApplyResources(this.wizardPageOverrides, "wizardPageOverrides");
            this.wizardPageOverrides.IsFinishPage = false;
            this.wizardPageOverrides.Name = "wizardPageOverrides";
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
            // header8
            // 
            this.header8.BackColor = System.Drawing.SystemColors.Control;
            this.header8.CausesValidation = false;
            this.header8.Description = "Specify the employee preferences and time off events you want to ignore when building this schedule.";
            this.header8.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header8, "header8");
            this.header8.Name = "header8";
            this.header8.Title = "Schedule overrides";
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
            // wizardPageSorting
            // 
            this.wizardPageSorting.Controls.Add(this.header7);
            this.wizardPageSorting.Controls.Add(this.groupBox10);
            this.wizardPageSorting.Controls.Add(this.groupBoxEmployeeSortingOrder);
            resources.ApplyResources(this.wizardPageSorting, "wizardPageSorting");
            this.wizardPageSorting.IsFinishPage = false;
            this.wizardPageSorting.Name = "wizardPageSorting";
            // 
            // header7
            // 
            this.header7.BackColor = System.Drawing.SystemColors.Control;
            this.header7.CausesValidation = false;
            this.header7.Description = resources.GetString("header7.Description");
            this.header7.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header7, "header7");
            this.header7.Name = "header7";
            this.header7.Title = "Prioritize shift distribution";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.panel4);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label29);
            this.panel4.Controls.Add(this.dataGridViewSchedulingPriorityNumber);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // dataGridViewSchedulingPriorityNumber
            // 
            this.dataGridViewSchedulingPriorityNumber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSchedulingPriorityNumber, "dataGridViewSchedulingPriorityNumber");
            this.dataGridViewSchedulingPriorityNumber.Name = "dataGridViewSchedulingPriorityNumber";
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
            resources.ApplyResources(this.listBoxAssignedSorting, "listBoxAssignedSorting");
            this.listBoxAssignedSorting.FormattingEnabled = true;
            this.listBoxAssignedSorting.Name = "listBoxAssignedSorting";
            // 
            // listBoxAvailableSorting
            // 
            resources.ApplyResources(this.listBoxAvailableSorting, "listBoxAvailableSorting");
            this.listBoxAvailableSorting.FormattingEnabled = true;
            this.listBoxAvailableSorting.Name = "listBoxAvailableSorting";
            // 
            // checkBoxUseEmployeeSorting
            // 
            resources.ApplyResources(this.checkBoxUseEmployeeSorting, "checkBoxUseEmployeeSorting");
            this.checkBoxUseEmployeeSorting.Name = "checkBoxUseEmployeeSorting";
            this.checkBoxUseEmployeeSorting.UseVisualStyleBackColor = true;
            // 
            // wizardPageSelectEmployees
            // 
            this.wizardPageSelectEmployees.Controls.Add(this.groupBoxNameFiltering);
            this.wizardPageSelectEmployees.Controls.Add(this.groupBoxSkillFiltering);
            this.wizardPageSelectEmployees.Controls.Add(this.groupBoxEmployeeFiltering);
            this.wizardPageSelectEmployees.Controls.Add(this.groupBoxAgentGroupFiltering);
            this.wizardPageSelectEmployees.Controls.Add(this.header6);
            resources.ApplyResources(this.wizardPageSelectEmployees, "wizardPageSelectEmployees");
            this.wizardPageSelectEmployees.IsFinishPage = false;
            this.wizardPageSelectEmployees.Name = "wizardPageSelectEmployees";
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
            resources.ApplyResources(this.checkedListBoxSkillTypes, "checkedListBoxSkillTypes");
            this.checkedListBoxSkillTypes.FormattingEnabled = true;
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
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonSelectEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonClearEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.panel3);
            this.groupBoxEmployeeFiltering.Controls.Add(this.labelSelectedEmployeeCount);
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonClearAllEmployees);
            this.groupBoxEmployeeFiltering.Controls.Add(this.buttonSelectAllEmployees);
            resources.ApplyResources(this.groupBoxEmployeeFiltering, "groupBoxEmployeeFiltering");
            this.groupBoxEmployeeFiltering.Name = "groupBoxEmployeeFiltering";
            this.groupBoxEmployeeFiltering.TabStop = false;
            // 
            // buttonSelectEmployees
            // 
            resources.ApplyResources(this.buttonSelectEmployees, "buttonSelectEmployees");
            this.buttonSelectEmployees.Name = "buttonSelectEmployees";
            this.buttonSelectEmployees.UseVisualStyleBackColor = true;
            // 
            // buttonClearEmployees
            // 
            resources.ApplyResources(this.buttonClearEmployees, "buttonClearEmployees");
            this.buttonClearEmployees.Name = "buttonClearEmployees";
            this.buttonClearEmployees.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridViewSelectedEmployees);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // dataGridViewSelectedEmployees
            // 
            this.dataGridViewSelectedEmployees.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSelectedEmployees, "dataGridViewSelectedEmployees");
            this.dataGridViewSelectedEmployees.Name = "dataGridViewSelectedEmployees";
            // 
            // labelSelectedEmployeeCount
            // 
            resources.ApplyResources(this.labelSelectedEmployeeCount, "labelSelectedEmployeeCount");
            this.labelSelectedEmployeeCount.Name = "labelSelectedEmployeeCount";
            // 
            // buttonClearAllEmployees
            // 
            resources.ApplyResources(this.buttonClearAllEmployees, "buttonClearAllEmployees");
            this.buttonClearAllEmployees.Name = "buttonClearAllEmployees";
            this.buttonClearAllEmployees.UseVisualStyleBackColor = true;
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
            resources.ApplyResources(this.checkedListBoxAgentGroups, "checkedListBoxAgentGroups");
            this.checkedListBoxAgentGroups.FormattingEnabled = true;
            this.checkedListBoxAgentGroups.Name = "checkedListBoxAgentGroups";
            // 
            // header6
            // 
            this.header6.BackColor = System.Drawing.SystemColors.Control;
            this.header6.CausesValidation = false;
            this.header6.Description = "Specify the employees to be included in this schedule. Optionally, filter employees by agent group, skill, or employee name";
            this.header6.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header6, "header6");
            this.header6.Name = "header6";
            this.header6.Title = "Select employees to schedule";
            // 
            // wizardPageJobSelection
            // 
            this.wizardPageJobSelection.Controls.Add(this.groupBoxFixedJobScheduling);
            this.wizardPageJobSelection.Controls.Add(this.groupBoxFixedJobTypes);
            this.wizardPageJobSelection.Controls.Add(this.header5);
            resources.ApplyResources(this.wizardPageJobSelection, "wizardPageJobSelection");
            this.wizardPageJobSelection.IsFinishPage = false;
            this.wizardPageJobSelection.Name = "wizardPageJobSelection";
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
            // groupBoxFixedJobTypes
            // 
            this.groupBoxFixedJobTypes.Controls.Add(this.panel5);
            this.groupBoxFixedJobTypes.Controls.Add(this.buttonSelectAllFixedJobTypes);
            this.groupBoxFixedJobTypes.Controls.Add(this.buttonClearAllFixedJobTypes);
            resources.ApplyResources(this.groupBoxFixedJobTypes, "groupBoxFixedJobTypes");
            this.groupBoxFixedJobTypes.Name = "groupBoxFixedJobTypes";
            this.groupBoxFixedJobTypes.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.dataGridViewSelectedFixedJobTypes);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // dataGridViewSelectedFixedJobTypes
            // 
            this.dataGridViewSelectedFixedJobTypes.AllowUserToAddRows = false;
            this.dataGridViewSelectedFixedJobTypes.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedFixedJobTypes.AllowUserToResizeColumns = false;
            this.dataGridViewSelectedFixedJobTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSelectedFixedJobTypes, "dataGridViewSelectedFixedJobTypes");
            this.dataGridViewSelectedFixedJobTypes.Name = "dataGridViewSelectedFixedJobTypes";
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
            // header5
            // 
            this.header5.BackColor = System.Drawing.SystemColors.Control;
            this.header5.CausesValidation = false;
            this.header5.Description = "Specify the jobs to include in this schedule";
            this.header5.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header5, "header5");
            this.header5.Name = "header5";
            this.header5.Title = "Select jobs to schedule";
            // 
            // wizardPageBreakSelection
            // 
            this.wizardPageBreakSelection.Controls.Add(this.groupBoxBreakScheduling);
            this.wizardPageBreakSelection.Controls.Add(this.groupBoxBreakDistribution);
            this.wizardPageBreakSelection.Controls.Add(this.groupBoxBreakTypes);
            this.wizardPageBreakSelection.Controls.Add(this.header4);
            this.wizardPageBreakSelection.Controls.Add(this.groupBoxBreakCoverage);
            resources.ApplyResources(this.wizardPageBreakSelection, "wizardPageBreakSelection");
            this.wizardPageBreakSelection.IsFinishPage = false;
            this.wizardPageBreakSelection.Name = "wizardPageBreakSelection";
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
            // groupBoxBreakDistribution
            // 
            this.groupBoxBreakDistribution.Controls.Add(this.label13);
            this.groupBoxBreakDistribution.Controls.Add(this.numericUpDownFixedOffset);
            this.groupBoxBreakDistribution.Controls.Add(this.radioButtonUseFixedOffset);
            this.groupBoxBreakDistribution.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBoxBreakDistribution, "groupBoxBreakDistribution");
            this.groupBoxBreakDistribution.Name = "groupBoxBreakDistribution";
            this.groupBoxBreakDistribution.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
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
            // groupBoxBreakTypes
            // 
            this.groupBoxBreakTypes.Controls.Add(this.panel1);
            this.groupBoxBreakTypes.Controls.Add(this.buttonSelectAllBreakTypes);
            this.groupBoxBreakTypes.Controls.Add(this.buttonClearAllBreakTypes);
            resources.ApplyResources(this.groupBoxBreakTypes, "groupBoxBreakTypes");
            this.groupBoxBreakTypes.Name = "groupBoxBreakTypes";
            this.groupBoxBreakTypes.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridViewSelectedBreakTypes);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // dataGridViewSelectedBreakTypes
            // 
            this.dataGridViewSelectedBreakTypes.AllowUserToAddRows = false;
            this.dataGridViewSelectedBreakTypes.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedBreakTypes.AllowUserToResizeColumns = false;
            this.dataGridViewSelectedBreakTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSelectedBreakTypes, "dataGridViewSelectedBreakTypes");
            this.dataGridViewSelectedBreakTypes.Name = "dataGridViewSelectedBreakTypes";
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
            // header4
            // 
            this.header4.BackColor = System.Drawing.SystemColors.Control;
            this.header4.CausesValidation = false;
            this.header4.Description = "Specify the breaks to include in this schedule";
            this.header4.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header4, "header4");
            this.header4.Name = "header4";
            this.header4.Title = "Select breaks to schedule";
            // 
            // groupBoxBreakCoverage
            // 
            this.groupBoxBreakCoverage.Controls.Add(this.checkBoxCoverForBreaks);
            this.groupBoxBreakCoverage.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxBreakCoverage, "groupBoxBreakCoverage");
            this.groupBoxBreakCoverage.Name = "groupBoxBreakCoverage";
            this.groupBoxBreakCoverage.TabStop = false;
            // 
            // checkBoxCoverForBreaks
            // 
            resources.ApplyResources(this.checkBoxCoverForBreaks, "checkBoxCoverForBreaks");
            this.checkBoxCoverForBreaks.Checked = true;
            this.checkBoxCoverForBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCoverForBreaks.Name = "checkBoxCoverForBreaks";
            this.checkBoxCoverForBreaks.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // wizardPageShiftSelection
            // 
            this.wizardPageShiftSelection.Controls.Add(this.groupBoxShiftOptions);
            this.wizardPageShiftSelection.Controls.Add(this.groupBoxShiftTypes);
            this.wizardPageShiftSelection.Controls.Add(this.header3);
            resources.ApplyResources(this.wizardPageShiftSelection, "wizardPageShiftSelection");
            this.wizardPageShiftSelection.IsFinishPage = false;
            this.wizardPageShiftSelection.Name = "wizardPageShiftSelection";
            // 
            // groupBoxShiftOptions
            // 
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxScheduleUnassignedShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxIgnoreAssignedShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxCountExistingShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxAlterExistingLockedShifts);
            this.groupBoxShiftOptions.Controls.Add(this.checkBoxAlterExistingUnlockedShifts);
            resources.ApplyResources(this.groupBoxShiftOptions, "groupBoxShiftOptions");
            this.groupBoxShiftOptions.Name = "groupBoxShiftOptions";
            this.groupBoxShiftOptions.TabStop = false;
            // 
            // checkBoxScheduleUnassignedShifts
            // 
            resources.ApplyResources(this.checkBoxScheduleUnassignedShifts, "checkBoxScheduleUnassignedShifts");
            this.checkBoxScheduleUnassignedShifts.Name = "checkBoxScheduleUnassignedShifts";
            this.checkBoxScheduleUnassignedShifts.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreAssignedShifts
            // 
            resources.ApplyResources(this.checkBoxIgnoreAssignedShifts, "checkBoxIgnoreAssignedShifts");
            this.checkBoxIgnoreAssignedShifts.Name = "checkBoxIgnoreAssignedShifts";
            this.checkBoxIgnoreAssignedShifts.UseVisualStyleBackColor = true;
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
            // groupBoxShiftTypes
            // 
            this.groupBoxShiftTypes.Controls.Add(this.panel2);
            this.groupBoxShiftTypes.Controls.Add(this.labelUncheckedShiftNote);
            this.groupBoxShiftTypes.Controls.Add(this.buttonSelectAllShiftTypes);
            this.groupBoxShiftTypes.Controls.Add(this.buttonClearAllShiftTypes);
            resources.ApplyResources(this.groupBoxShiftTypes, "groupBoxShiftTypes");
            this.groupBoxShiftTypes.Name = "groupBoxShiftTypes";
            this.groupBoxShiftTypes.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridViewSelectedShiftTypes);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // dataGridViewSelectedShiftTypes
            // 
            this.dataGridViewSelectedShiftTypes.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dataGridViewSelectedShiftTypes.AllowUserToAddRows = false;
            this.dataGridViewSelectedShiftTypes.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedShiftTypes.AllowUserToResizeColumns = false;
            this.dataGridViewSelectedShiftTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSelectedShiftTypes, "dataGridViewSelectedShiftTypes");
            this.dataGridViewSelectedShiftTypes.Name = "dataGridViewSelectedShiftTypes";
            this.dataGridViewSelectedShiftTypes.RowHeadersVisible = false;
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
            // buttonClearAllShiftTypes
            // 
            resources.ApplyResources(this.buttonClearAllShiftTypes, "buttonClearAllShiftTypes");
            this.buttonClearAllShiftTypes.Name = "buttonClearAllShiftTypes";
            this.buttonClearAllShiftTypes.UseVisualStyleBackColor = true;
            // 
            // header3
            // 
            this.header3.BackColor = System.Drawing.SystemColors.Control;
            this.header3.CausesValidation = false;
            this.header3.Description = "Specify the shifts to include in this schedule";
            this.header3.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header3, "header3");
            this.header3.Name = "header3";
            this.header3.Title = "Select shifts to schedule";
            // 
            // wizardPageDateTime
            // 
            this.wizardPageDateTime.Controls.Add(this.groupBox5);
            this.wizardPageDateTime.Controls.Add(this.groupBox2);
            this.wizardPageDateTime.Controls.Add(this.header2);
            resources.ApplyResources(this.wizardPageDateTime, "wizardPageDateTime");
            this.wizardPageDateTime.IsFinishPage = false;
            this.wizardPageDateTime.Name = "wizardPageDateTime";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.groupBox13);
            this.groupBox5.Controls.Add(this.groupBox9);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.listBoxDatesExcluded);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // listBoxDatesExcluded
            // 
            resources.ApplyResources(this.listBoxDatesExcluded, "listBoxDatesExcluded");
            this.listBoxDatesExcluded.FormattingEnabled = true;
            this.listBoxDatesExcluded.Name = "listBoxDatesExcluded";
            this.listBoxDatesExcluded.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxDatesExcluded.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.listBoxDatesExcluded_Format);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.monthCalendarExclusionCalendar);
            this.groupBox9.Controls.Add(this.label17);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // monthCalendarExclusionCalendar
            // 
            this.monthCalendarExclusionCalendar.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.monthCalendarExclusionCalendar, "monthCalendarExclusionCalendar");
            this.monthCalendarExclusionCalendar.MaxSelectionCount = 1;
            this.monthCalendarExclusionCalendar.Name = "monthCalendarExclusionCalendar";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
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
            // header2
            // 
            this.header2.BackColor = System.Drawing.SystemColors.Control;
            this.header2.CausesValidation = false;
            this.header2.Description = resources.GetString("header2.Description");
            this.header2.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header2, "header2");
            this.header2.Name = "header2";
            this.header2.Title = "Schedule date range";
            // 
            // wizardPageMethod
            // 
            this.wizardPageMethod.Controls.Add(this.header1);
            this.wizardPageMethod.Controls.Add(this.groupBoxEmployeeRequirement);
            resources.ApplyResources(this.wizardPageMethod, "wizardPageMethod");
            this.wizardPageMethod.IsFinishPage = false;
            this.wizardPageMethod.Name = "wizardPageMethod";
            // 
            // header1
            // 
            this.header1.BackColor = System.Drawing.SystemColors.Control;
            this.header1.CausesValidation = false;
            this.header1.Description = "Select the scheduling options to be used when building the schedule.";
            this.header1.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header1, "header1");
            this.header1.Name = "header1";
            this.header1.Title = "Scheduling options";
            // 
            // groupBoxEmployeeRequirement
            // 
            this.groupBoxEmployeeRequirement.Controls.Add(this.groupBoxEntireWorkforce);
            this.groupBoxEmployeeRequirement.Controls.Add(this.groupBoxForecasted);
            this.groupBoxEmployeeRequirement.Controls.Add(this.groupBoxExplicitRequirements);
            this.groupBoxEmployeeRequirement.Controls.Add(this.comboBoxEmployeeRequirements);
            this.groupBoxEmployeeRequirement.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxEmployeeRequirement, "groupBoxEmployeeRequirement");
            this.groupBoxEmployeeRequirement.Name = "groupBoxEmployeeRequirement";
            this.groupBoxEmployeeRequirement.TabStop = false;
            // 
            // groupBoxEntireWorkforce
            // 
            this.groupBoxEntireWorkforce.Controls.Add(this.label37);
            this.groupBoxEntireWorkforce.Controls.Add(this.checkBoxEnableEmployeeFiltering);
            resources.ApplyResources(this.groupBoxEntireWorkforce, "groupBoxEntireWorkforce");
            this.groupBoxEntireWorkforce.Name = "groupBoxEntireWorkforce";
            this.groupBoxEntireWorkforce.TabStop = false;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // checkBoxEnableEmployeeFiltering
            // 
            resources.ApplyResources(this.checkBoxEnableEmployeeFiltering, "checkBoxEnableEmployeeFiltering");
            this.checkBoxEnableEmployeeFiltering.Name = "checkBoxEnableEmployeeFiltering";
            this.checkBoxEnableEmployeeFiltering.UseVisualStyleBackColor = true;
            // 
            // groupBoxForecasted
            // 
            this.groupBoxForecasted.Controls.Add(this.label36);
            this.groupBoxForecasted.Controls.Add(this.trackBarExForecastSchedulingWeight);
            this.groupBoxForecasted.Controls.Add(this.label10);
            this.groupBoxForecasted.Controls.Add(this.numericUpDownForecastAdjustment);
            this.groupBoxForecasted.Controls.Add(this.label8);
            this.groupBoxForecasted.Controls.Add(this.label11);
            this.groupBoxForecasted.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBoxForecasted, "groupBoxForecasted");
            this.groupBoxForecasted.Name = "groupBoxForecasted";
            this.groupBoxForecasted.TabStop = false;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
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
            // groupBoxExplicitRequirements
            // 
            this.groupBoxExplicitRequirements.Controls.Add(this.label35);
            this.groupBoxExplicitRequirements.Controls.Add(this.trackBarExExplicitSchedulingWeight);
            this.groupBoxExplicitRequirements.Controls.Add(this.label7);
            this.groupBoxExplicitRequirements.Controls.Add(this.label22);
            this.groupBoxExplicitRequirements.Controls.Add(this.numericUpDownExplicitEmployeeRequirement);
            this.groupBoxExplicitRequirements.Controls.Add(this.label23);
            this.groupBoxExplicitRequirements.Controls.Add(this.label24);
            resources.ApplyResources(this.groupBoxExplicitRequirements, "groupBoxExplicitRequirements");
            this.groupBoxExplicitRequirements.Name = "groupBoxExplicitRequirements";
            this.groupBoxExplicitRequirements.TabStop = false;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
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
            // comboBoxEmployeeRequirements
            // 
            this.comboBoxEmployeeRequirements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxEmployeeRequirements, "comboBoxEmployeeRequirements");
            this.comboBoxEmployeeRequirements.FormattingEnabled = true;
            this.comboBoxEmployeeRequirements.Items.AddRange(new object[] {
            resources.GetString("comboBoxEmployeeRequirements.Items"),
            resources.GetString("comboBoxEmployeeRequirements.Items1"),
            resources.GetString("comboBoxEmployeeRequirements.Items2")});
            this.comboBoxEmployeeRequirements.Name = "comboBoxEmployeeRequirements";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // wizardPageIntro
            // 
            this.wizardPageIntro.Controls.Add(this.pictureBox1);
            this.wizardPageIntro.Controls.Add(this.infoContainerIntro);
            resources.ApplyResources(this.wizardPageIntro, "wizardPageIntro");
            this.wizardPageIntro.IsFinishPage = false;
            this.wizardPageIntro.Name = "wizardPageIntro";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // infoContainerIntro
            // 
            this.infoContainerIntro.BackColor = System.Drawing.Color.White;
            this.infoContainerIntro.Controls.Add(this.groupBox11);
            this.infoContainerIntro.Controls.Add(this.label28);
            this.infoContainerIntro.Controls.Add(this.groupBox1);
            this.infoContainerIntro.Controls.Add(this.groupBox7);
            this.infoContainerIntro.Image = global::jaltaRen.CCS.Client.Properties.Resources.PurpleBar;
            resources.ApplyResources(this.infoContainerIntro, "infoContainerIntro");
            this.infoContainerIntro.Name = "infoContainerIntro";
            this.infoContainerIntro.PageTitle = "Welcome to the Schedule Builder Wizard";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label34);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label28
            // 
            this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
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
            resources.ApplyResources(this.comboBoxSchedule, "comboBoxSchedule");
            this.comboBoxSchedule.FormattingEnabled = true;
            this.comboBoxSchedule.Name = "comboBoxSchedule";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Controls.Add(this.checkScheduleJobs);
            this.groupBox7.Controls.Add(this.label31);
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Controls.Add(this.checkBoxScheduleBreaks);
            this.groupBox7.Controls.Add(this.checkBoxScheduleShifts);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // checkScheduleJobs
            // 
            this.checkScheduleJobs.Checked = true;
            this.checkScheduleJobs.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkScheduleJobs, "checkScheduleJobs");
            this.checkScheduleJobs.Name = "checkScheduleJobs";
            this.checkScheduleJobs.UseVisualStyleBackColor = true;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // checkBoxScheduleBreaks
            // 
            this.checkBoxScheduleBreaks.Checked = true;
            this.checkBoxScheduleBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxScheduleBreaks, "checkBoxScheduleBreaks");
            this.checkBoxScheduleBreaks.Name = "checkBoxScheduleBreaks";
            this.checkBoxScheduleBreaks.UseVisualStyleBackColor = true;
            // 
            // checkBoxScheduleShifts
            // 
            this.checkBoxScheduleShifts.Checked = true;
            this.checkBoxScheduleShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxScheduleShifts, "checkBoxScheduleShifts");
            this.checkBoxScheduleShifts.Name = "checkBoxScheduleShifts";
            this.checkBoxScheduleShifts.UseVisualStyleBackColor = true;
            // 
            // wizardPageCompleted
            // 
            this.wizardPageCompleted.Controls.Add(this.pictureBox2);
            this.wizardPageCompleted.Controls.Add(this.label32);
            this.wizardPageCompleted.Controls.Add(this.infoPage1);
            resources.ApplyResources(this.wizardPageCompleted, "wizardPageCompleted");
            this.wizardPageCompleted.IsFinishPage = false;
            this.wizardPageCompleted.Name = "wizardPageCompleted";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // infoPage1
            // 
            this.infoPage1.BackColor = System.Drawing.Color.White;
            this.infoPage1.Image = global::jaltaRen.CCS.Client.Properties.Resources.PurpleBar;
            resources.ApplyResources(this.infoPage1, "infoPage1");
            this.infoPage1.Name = "infoPage1";
            this.infoPage1.PageText = "";
            this.infoPage1.PageTitle = "Your schedule is now ready";
            // 
            // wizardPageBuildingSchedule
            // 
            this.wizardPageBuildingSchedule.Controls.Add(this.groupBox33);
            this.wizardPageBuildingSchedule.Controls.Add(this.groupBox35);
            this.wizardPageBuildingSchedule.Controls.Add(this.header12);
            resources.ApplyResources(this.wizardPageBuildingSchedule, "wizardPageBuildingSchedule");
            this.wizardPageBuildingSchedule.IsFinishPage = false;
            this.wizardPageBuildingSchedule.Name = "wizardPageBuildingSchedule";
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.label38);
            this.groupBox33.Controls.Add(this.checkBoxShowReport);
            resources.ApplyResources(this.groupBox33, "groupBox33");
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.TabStop = false;
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // checkBoxShowReport
            // 
            this.checkBoxShowReport.Checked = true;
            this.checkBoxShowReport.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxShowReport, "checkBoxShowReport");
            this.checkBoxShowReport.Name = "checkBoxShowReport";
            // 
            // groupBox35
            // 
            this.groupBox35.Controls.Add(this.labelMinorStepText);
            this.groupBox35.Controls.Add(this.buttonBuildSchedule);
            this.groupBox35.Controls.Add(this.progressBarBuildSchedule);
            resources.ApplyResources(this.groupBox35, "groupBox35");
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.TabStop = false;
            // 
            // labelMinorStepText
            // 
            resources.ApplyResources(this.labelMinorStepText, "labelMinorStepText");
            this.labelMinorStepText.Name = "labelMinorStepText";
            // 
            // buttonBuildSchedule
            // 
            resources.ApplyResources(this.buttonBuildSchedule, "buttonBuildSchedule");
            this.buttonBuildSchedule.Name = "buttonBuildSchedule";
            this.buttonBuildSchedule.UseVisualStyleBackColor = true;
            this.buttonBuildSchedule.Click += new System.EventHandler(this.buttonBuildSchedule_Click);
            // 
            // progressBarBuildSchedule
            // 
            resources.ApplyResources(this.progressBarBuildSchedule, "progressBarBuildSchedule");
            this.progressBarBuildSchedule.Name = "progressBarBuildSchedule";
            // 
            // header12
            // 
            this.header12.BackColor = System.Drawing.SystemColors.Control;
            this.header12.CausesValidation = false;
            this.header12.Description = "Click Build to begin building the schedule based on the preferences you specified in the Schedule Builder Wizard.";
            this.header12.Image = global::jaltaRen.CCS.Client.Properties.Resources.WizardIcon;
            resources.ApplyResources(this.header12, "header12");
            this.header12.Name = "header12";
            this.header12.Title = "Build schedule";
            // 
            // errorProviderShiftAndBreak
            // 
            this.errorProviderShiftAndBreak.ContainerControl = this.sbWizard;
            // 
            // ScheduleBuilderWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sbWizard);
            this.Name = "ScheduleBuilderWizard";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ScheduleBuilderWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSelectShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSelectEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSelectBreaks)).EndInit();
            this.sbWizard.ResumeLayout(false);
            this.wizardPagePerformance.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.wizardPageOverrides.ResumeLayout(false);
            this.groupBoxOverrideSkill.ResumeLayout(false);
            this.groupBoxOverrideSkill.PerformLayout();
            this.groupBoxOverrideTimeOff.ResumeLayout(false);
            this.groupBoxOverrideTimeOff.PerformLayout();
            this.groupBoxOverrideAvailability.ResumeLayout(false);
            this.groupBoxOverrideAvailability.PerformLayout();
            this.groupBoxOverrideWorkHours.ResumeLayout(false);
            this.groupBoxOverrideWorkHours.PerformLayout();
            this.wizardPageSorting.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSchedulingPriorityNumber)).EndInit();
            this.groupBoxEmployeeSortingOrder.ResumeLayout(false);
            this.groupBoxEmployeeSortingOrder.PerformLayout();
            this.wizardPageSelectEmployees.ResumeLayout(false);
            this.groupBoxNameFiltering.ResumeLayout(false);
            this.groupBoxNameFiltering.PerformLayout();
            this.groupBoxSkillFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkillLevel)).EndInit();
            this.groupBoxEmployeeFiltering.ResumeLayout(false);
            this.groupBoxEmployeeFiltering.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedEmployees)).EndInit();
            this.groupBoxAgentGroupFiltering.ResumeLayout(false);
            this.wizardPageJobSelection.ResumeLayout(false);
            this.groupBoxFixedJobScheduling.ResumeLayout(false);
            this.groupBoxFixedJobScheduling.PerformLayout();
            this.groupBoxFixedJobTypes.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedFixedJobTypes)).EndInit();
            this.wizardPageBreakSelection.ResumeLayout(false);
            this.groupBoxBreakScheduling.ResumeLayout(false);
            this.groupBoxBreakScheduling.PerformLayout();
            this.groupBoxBreakDistribution.ResumeLayout(false);
            this.groupBoxBreakDistribution.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedOffset)).EndInit();
            this.groupBoxBreakTypes.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedBreakTypes)).EndInit();
            this.groupBoxBreakCoverage.ResumeLayout(false);
            this.groupBoxBreakCoverage.PerformLayout();
            this.wizardPageShiftSelection.ResumeLayout(false);
            this.groupBoxShiftOptions.ResumeLayout(false);
            this.groupBoxShiftOptions.PerformLayout();
            this.groupBoxShiftTypes.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelectedShiftTypes)).EndInit();
            this.wizardPageDateTime.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.wizardPageMethod.ResumeLayout(false);
            this.groupBoxEmployeeRequirement.ResumeLayout(false);
            this.groupBoxEmployeeRequirement.PerformLayout();
            this.groupBoxEntireWorkforce.ResumeLayout(false);
            this.groupBoxEntireWorkforce.PerformLayout();
            this.groupBoxForecasted.ResumeLayout(false);
            this.groupBoxForecasted.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownForecastAdjustment)).EndInit();
            this.groupBoxExplicitRequirements.ResumeLayout(false);
            this.groupBoxExplicitRequirements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExplicitEmployeeRequirement)).EndInit();
            this.wizardPageIntro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.infoContainerIntro.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.wizardPageCompleted.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.wizardPageBuildingSchedule.ResumeLayout(false);
            this.groupBox33.ResumeLayout(false);
            this.groupBox35.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderShiftAndBreak)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
