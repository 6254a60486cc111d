namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    partial class ScheduleConfigurationDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.checkButtonJobs = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.checkButtonShiftAssignments = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.checkButtonBreaks = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.checkButtonShifts = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.buttonSchedules = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.kryptonCheckSet1 = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
            this.kryptonGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
            this.panelSchedules = new System.Windows.Forms.Panel();
            this.labelPleaseWait = new System.Windows.Forms.Label();
            this.pictureBoxPleaseWait = new System.Windows.Forms.PictureBox();
            this.groupBoxSchedules = new System.Windows.Forms.GroupBox();
            this.buttonRenameSchedule = new System.Windows.Forms.Button();
            this.buttonDeleteSchedule = new System.Windows.Forms.Button();
            this.buttonAddSchedule = new System.Windows.Forms.Button();
            this.listBoxSchedules = new System.Windows.Forms.ListBox();
            this.dataViewSchedule = new System.Data.DataView();
            this.localConfigurationData = new jaltaRen.CCS.Data.ConfigurationData();
            this.groupBoxBusinessHours = new System.Windows.Forms.GroupBox();
            this.annualStartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxStartOfScheduleWeek = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.comboBoxToSunday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromSunday = new System.Windows.Forms.ComboBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.comboBoxToSaturday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromSaturday = new System.Windows.Forms.ComboBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.comboBoxToFriday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromFriday = new System.Windows.Forms.ComboBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.comboBoxToThursday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromThursday = new System.Windows.Forms.ComboBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.comboBoxToWednesday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromWednesday = new System.Windows.Forms.ComboBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.comboBoxToTuesday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromTuesday = new System.Windows.Forms.ComboBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.comboBoxToMonday = new System.Windows.Forms.ComboBox();
            this.comboBoxFromMonday = new System.Windows.Forms.ComboBox();
            this.labelSunday = new System.Windows.Forms.Label();
            this.labelSaturday = new System.Windows.Forms.Label();
            this.labelFriday = new System.Windows.Forms.Label();
            this.labelThursday = new System.Windows.Forms.Label();
            this.labelWednesday = new System.Windows.Forms.Label();
            this.labelTuesday = new System.Windows.Forms.Label();
            this.labelMonday = new System.Windows.Forms.Label();
            this.labelOpen = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.button24_7 = new System.Windows.Forms.Button();
            this.panelShifts = new System.Windows.Forms.Panel();
            this.tabControlAdvShifts = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdvFixedShifts = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gridControlFixedShifts = new DevExpress.XtraGrid.GridControl();
            this.dataViewFixedShifts = new System.Data.DataView();
            this.gridViewFixedShifts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFShiftTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFShiftDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFShiftMinimumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFShiftTypicalDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.durationTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.colFShiftMaximumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFShiftMinimumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.timeTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.colFShiftMaximumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFShiftColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.colFShiftNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFShiftIsFixed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonFixedShiftsAdd = new System.Windows.Forms.Button();
            this.buttonFixedShiftsDelete = new System.Windows.Forms.Button();
            this.tabPageAdvVariableShifts = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.buttonVariableShiftsAdd = new System.Windows.Forms.Button();
            this.buttonVariableShiftsDelete = new System.Windows.Forms.Button();
            this.gridControlVariableShifts = new DevExpress.XtraGrid.GridControl();
            this.dataViewVariableShifts = new System.Data.DataView();
            this.gridViewVariableShifts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colVShiftTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftMinimumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftTypicalDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftMaximumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftMinimumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftMaximumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVShiftNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelBreaks = new System.Windows.Forms.Panel();
            this.tabControlAdvBreaks = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdvFixedBreaks = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gridControlFixedBreaks = new DevExpress.XtraGrid.GridControl();
            this.dataViewFixedBreaks = new System.Data.DataView();
            this.gridViewFixedBreaks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFBreakTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakTimeWorkedToQualify = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakMinimumStartFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakMaximumEndFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakMinimumTimeBeforeEndOfShift = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFBreakIsFixed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonFixedBreaksAdd = new System.Windows.Forms.Button();
            this.buttonFixedBreaksDelete = new System.Windows.Forms.Button();
            this.tabPageAdvVariableBreaks = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gridControlVariableBreaks = new DevExpress.XtraGrid.GridControl();
            this.dataViewVariableBreaks = new System.Data.DataView();
            this.gridViewVariableBreaks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colVBreakTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakTimeWorkedToQualify = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakMinimumStartFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakMaximumEndFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakMinimumTimeBeforeEndOfShift = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVBreakNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonVariableBreaksAdd = new System.Windows.Forms.Button();
            this.buttonVariableBreaksDelete = new System.Windows.Forms.Button();
            this.panelJobs = new System.Windows.Forms.Panel();
            this.tabControlAdvJobs = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdvFixedJobs = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gridControlFixedJobs = new DevExpress.XtraGrid.GridControl();
            this.dataViewFixedJobs = new System.Data.DataView();
            this.gridViewFixedJobs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFJobTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobIsACD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobStartFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFJobIsFixed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonFixedJobsAdd = new System.Windows.Forms.Button();
            this.buttonFixedJobsDelete = new System.Windows.Forms.Button();
            this.tabPageAdvVariableJobs = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.gridControlVariableJobs = new DevExpress.XtraGrid.GridControl();
            this.dataViewVariableJobs = new System.Data.DataView();
            this.gridViewVariableJobs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colVJobTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVJobDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVJobIsACD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVJobColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVJobNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonVariableJobsAdd = new System.Windows.Forms.Button();
            this.buttonVariableJobsDelete = new System.Windows.Forms.Button();
            this.panelAssignments = new System.Windows.Forms.Panel();
            this.tabControlAssignments = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageAdvShifts = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBoxSelectSchedules = new System.Windows.Forms.GroupBox();
            this.listBoxSelectSchedules = new System.Windows.Forms.ListBox();
            this.groupBoxFixedShifts = new System.Windows.Forms.GroupBox();
            this.listBoxSelectorFixedShifts = new jaltaRen.CCS.Client.CustomControls.ListBoxSelector();
            this.groupBoxVarShifts = new System.Windows.Forms.GroupBox();
            this.listBoxSelectorVarShifts = new jaltaRen.CCS.Client.CustomControls.ListBoxSelector();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPageAdvBreaksAndJobs = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.groupBoxJobs = new System.Windows.Forms.GroupBox();
            this.gridViewSelectorJobs = new jaltaRen.CCS.Client.CustomControls.GridViewSelector();
            this.groupBoxBreaks = new System.Windows.Forms.GroupBox();
            this.gridViewSelectorBreaks = new jaltaRen.CCS.Client.CustomControls.GridViewSelector();
            this.groupBoxSelectShifts = new System.Windows.Forms.GroupBox();
            this.dataGridViewSelectShifts = new System.Windows.Forms.DataGridView();
            this.shiftTypeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.minimumDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typicalDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maximumDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.minimumStartTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maximumStartTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isFixedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabPageAdvSkills = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxSkills = new System.Windows.Forms.GroupBox();
            this.buttonAddSkill = new System.Windows.Forms.Button();
            this.listBoxSelectorSkills = new jaltaRen.CCS.Client.CustomControls.ListBoxSelector();
            this.labelSkillLevel = new System.Windows.Forms.Label();
            this.numericUpDownSkillLevel = new System.Windows.Forms.NumericUpDown();
            this.groupBoxSelectJob = new System.Windows.Forms.GroupBox();
            this.listBoxSelectJobs = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.colShiftTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinimumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTypicalDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaximumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinimumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaximumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).BeginInit();
            this.kryptonGroup1.Panel.SuspendLayout();
            this.kryptonGroup1.SuspendLayout();
            this.checkButtonJobs.SuspendLayout();
            this.checkButtonShiftAssignments.SuspendLayout();
            this.checkButtonBreaks.SuspendLayout();
            this.checkButtonShifts.SuspendLayout();
            this.buttonSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2)).BeginInit();
            this.kryptonGroup2.Panel.SuspendLayout();
            this.kryptonGroup2.SuspendLayout();
            this.panelSchedules.SuspendLayout();
            this.pictureBoxPleaseWait.SuspendLayout();
            this.groupBoxSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localConfigurationData)).BeginInit();
            this.groupBoxBusinessHours.SuspendLayout();
            this.panelShifts.SuspendLayout();
            this.tabControlAdvShifts.SuspendLayout();
            this.tabControlAdvShifts.SuspendLayout();
            this.tabPageAdvFixedShifts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFixedShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFixedShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFixedShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            this.tabPageAdvVariableShifts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewVariableShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVariableShifts)).BeginInit();
            this.panelBreaks.SuspendLayout();
            this.tabControlAdvBreaks.SuspendLayout();
            this.tabControlAdvBreaks.SuspendLayout();
            this.tabPageAdvFixedBreaks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFixedBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFixedBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFixedBreaks)).BeginInit();
            this.tabPageAdvVariableBreaks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewVariableBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVariableBreaks)).BeginInit();
            this.panelJobs.SuspendLayout();
            this.tabControlAdvJobs.SuspendLayout();
            this.tabControlAdvJobs.SuspendLayout();
            this.tabPageAdvFixedJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFixedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFixedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFixedJobs)).BeginInit();
            this.tabPageAdvVariableJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewVariableJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVariableJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.panelAssignments.SuspendLayout();
            this.tabControlAssignments.SuspendLayout();
            this.tabControlAssignments.SuspendLayout();
            this.tabPageAdvShifts.SuspendLayout();
            this.groupBoxSelectSchedules.SuspendLayout();
            this.groupBoxFixedShifts.SuspendLayout();
            this.groupBoxVarShifts.SuspendLayout();
            this.tabPageAdvBreaksAndJobs.SuspendLayout();
            this.groupBoxJobs.SuspendLayout();
            this.groupBoxBreaks.SuspendLayout();
            this.groupBoxSelectShifts.SuspendLayout();
            this.dataGridViewSelectShifts.SuspendLayout();
            this.tabPageAdvSkills.SuspendLayout();
            this.groupBoxSkills.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkillLevel)).BeginInit();
            this.groupBoxSelectJob.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonGroup1
            // 
            this.kryptonGroup1.Location = new System.Drawing.Point(13, 13);
            this.kryptonGroup1.Name = "kryptonGroup1";
            // 
            // kryptonGroup1.Panel
            // 
            this.kryptonGroup1.Panel.Controls.Add(this.checkButtonJobs);
            this.kryptonGroup1.Panel.Controls.Add(this.checkButtonShiftAssignments);
            this.kryptonGroup1.Panel.Controls.Add(this.checkButtonBreaks);
            this.kryptonGroup1.Panel.Controls.Add(this.checkButtonShifts);
            this.kryptonGroup1.Panel.Controls.Add(this.buttonSchedules);
            this.kryptonGroup1.Size = new System.Drawing.Size(124, 468);
            this.kryptonGroup1.TabIndex = 0;
            // 
            // checkButtonJobs
            // 
            this.checkButtonJobs.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
            this.checkButtonJobs.Location = new System.Drawing.Point(4, 99);
            this.checkButtonJobs.Name = "checkButtonJobs";
            this.checkButtonJobs.Size = new System.Drawing.Size(114, 25);
            this.checkButtonJobs.TabIndex = 4;
            this.checkButtonJobs.Text = "Jobs";
            this.checkButtonJobs.Values.ExtraText = "";
            this.checkButtonJobs.Values.Image = null;
            this.checkButtonJobs.Values.Text = "Jobs";
            // 
            // checkButtonShiftAssignments
            // 
            this.checkButtonShiftAssignments.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
            this.checkButtonShiftAssignments.Location = new System.Drawing.Point(4, 130);
            this.checkButtonShiftAssignments.Name = "checkButtonShiftAssignments";
            this.checkButtonShiftAssignments.Size = new System.Drawing.Size(114, 25);
            this.checkButtonShiftAssignments.TabIndex = 3;
            this.checkButtonShiftAssignments.Text = "Assignments";
            this.checkButtonShiftAssignments.Values.ExtraText = "";
            this.checkButtonShiftAssignments.Values.Image = null;
            this.checkButtonShiftAssignments.Values.Text = "Assignments";
            // 
            // checkButtonBreaks
            // 
            this.checkButtonBreaks.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
            this.checkButtonBreaks.Location = new System.Drawing.Point(4, 68);
            this.checkButtonBreaks.Name = "checkButtonBreaks";
            this.checkButtonBreaks.Size = new System.Drawing.Size(114, 25);
            this.checkButtonBreaks.TabIndex = 2;
            this.checkButtonBreaks.Text = "Breaks";
            this.checkButtonBreaks.Values.ExtraText = "";
            this.checkButtonBreaks.Values.Image = null;
            this.checkButtonBreaks.Values.Text = "Breaks";
            // 
            // checkButtonShifts
            // 
            this.checkButtonShifts.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
            this.checkButtonShifts.Location = new System.Drawing.Point(4, 36);
            this.checkButtonShifts.Name = "checkButtonShifts";
            this.checkButtonShifts.Size = new System.Drawing.Size(114, 25);
            this.checkButtonShifts.TabIndex = 1;
            this.checkButtonShifts.Text = "Shifts";
            this.checkButtonShifts.Values.ExtraText = "";
            this.checkButtonShifts.Values.Image = null;
            this.checkButtonShifts.Values.Text = "Shifts";
            // 
            // buttonSchedules
            // 
            this.buttonSchedules.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ListItem;
            this.buttonSchedules.Checked = true;
            this.buttonSchedules.Location = new System.Drawing.Point(4, 4);
            this.buttonSchedules.Name = "buttonSchedules";
            this.buttonSchedules.Size = new System.Drawing.Size(114, 25);
            this.buttonSchedules.TabIndex = 0;
            this.buttonSchedules.Text = "Schedules";
            this.buttonSchedules.Values.ExtraText = "";
            this.buttonSchedules.Values.Image = null;
            this.buttonSchedules.Values.Text = "Schedules";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(486, 497);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(567, 497);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // kryptonCheckSet1
            // 
            this.kryptonCheckSet1.CheckButtons.Add(this.buttonSchedules);
            this.kryptonCheckSet1.CheckButtons.Add(this.checkButtonShifts);
            this.kryptonCheckSet1.CheckButtons.Add(this.checkButtonBreaks);
            this.kryptonCheckSet1.CheckButtons.Add(this.checkButtonShiftAssignments);
            this.kryptonCheckSet1.CheckButtons.Add(this.checkButtonJobs);
            this.kryptonCheckSet1.CheckedButton = this.buttonSchedules;
            this.kryptonCheckSet1.CheckedButtonChanged += new System.EventHandler(this.kryptonCheckSet1_CheckedButtonChanged);
            // 
            // kryptonGroup2
            // 
            this.kryptonGroup2.Location = new System.Drawing.Point(144, 13);
            this.kryptonGroup2.Name = "kryptonGroup2";
            // 
            // kryptonGroup2.Panel
            // 
            this.kryptonGroup2.Panel.Controls.Add(this.panelSchedules);
            this.kryptonGroup2.Panel.Controls.Add(this.panelShifts);
            this.kryptonGroup2.Panel.Controls.Add(this.panelBreaks);
            this.kryptonGroup2.Panel.Controls.Add(this.panelJobs);
            this.kryptonGroup2.Panel.Controls.Add(this.panelAssignments);
            this.kryptonGroup2.Size = new System.Drawing.Size(588, 468);
            this.kryptonGroup2.TabIndex = 3;
            // 
            // panelSchedules
            // 
            this.panelSchedules.BackColor = System.Drawing.Color.Transparent;
            this.panelSchedules.Controls.Add(this.labelPleaseWait);
            this.panelSchedules.Controls.Add(this.pictureBoxPleaseWait);
            this.panelSchedules.Controls.Add(this.groupBoxSchedules);
            this.panelSchedules.Controls.Add(this.groupBoxBusinessHours);
            this.panelSchedules.Location = new System.Drawing.Point(0, 0);
            this.panelSchedules.Name = "panelSchedules";
            this.panelSchedules.Size = new System.Drawing.Size(587, 453);
            this.panelSchedules.TabIndex = 0;
            // 
            // labelPleaseWait
            // 
            this.labelPleaseWait.AutoSize = true;
            this.labelPleaseWait.Location = new System.Drawing.Point(402, 418);
            this.labelPleaseWait.Name = "labelPleaseWait";
            this.labelPleaseWait.Size = new System.Drawing.Size(70, 13);
            this.labelPleaseWait.TabIndex = 3;
            this.labelPleaseWait.Text = "Please wait...";
            this.labelPleaseWait.Visible = false;
            // 
            // pictureBoxPleaseWait
            // 
            this.pictureBoxPleaseWait.Enabled = false;
            this.pictureBoxPleaseWait.Image = global::jaltaRen.CCS.Client.Properties.Resources.processing;
            this.pictureBoxPleaseWait.Location = new System.Drawing.Point(344, 400);
            this.pictureBoxPleaseWait.Name = "pictureBoxPleaseWait";
            this.pictureBoxPleaseWait.Size = new System.Drawing.Size(52, 49);
            this.pictureBoxPleaseWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPleaseWait.TabIndex = 2;
            this.pictureBoxPleaseWait.TabStop = false;
            this.pictureBoxPleaseWait.Visible = false;
            // 
            // groupBoxSchedules
            // 
            this.groupBoxSchedules.Controls.Add(this.buttonRenameSchedule);
            this.groupBoxSchedules.Controls.Add(this.buttonDeleteSchedule);
            this.groupBoxSchedules.Controls.Add(this.buttonAddSchedule);
            this.groupBoxSchedules.Controls.Add(this.listBoxSchedules);
            this.groupBoxSchedules.Location = new System.Drawing.Point(7, 4);
            this.groupBoxSchedules.Name = "groupBoxSchedules";
            this.groupBoxSchedules.Size = new System.Drawing.Size(327, 152);
            this.groupBoxSchedules.TabIndex = 0;
            this.groupBoxSchedules.TabStop = false;
            this.groupBoxSchedules.Text = "Schedules:";
            // 
            // buttonRenameSchedule
            // 
            this.buttonRenameSchedule.Enabled = false;
            this.buttonRenameSchedule.Location = new System.Drawing.Point(246, 80);
            this.buttonRenameSchedule.Name = "buttonRenameSchedule";
            this.buttonRenameSchedule.Size = new System.Drawing.Size(75, 23);
            this.buttonRenameSchedule.TabIndex = 3;
            this.buttonRenameSchedule.Text = "Rename";
            this.buttonRenameSchedule.UseVisualStyleBackColor = true;
            this.buttonRenameSchedule.Click += new System.EventHandler(this.buttonRenameSchedule_Click);
            // 
            // buttonDeleteSchedule
            // 
            this.buttonDeleteSchedule.Enabled = false;
            this.buttonDeleteSchedule.Location = new System.Drawing.Point(246, 50);
            this.buttonDeleteSchedule.Name = "buttonDeleteSchedule";
            this.buttonDeleteSchedule.Size = new System.Drawing.Size(75, 23);
            this.buttonDeleteSchedule.TabIndex = 2;
            this.buttonDeleteSchedule.Text = "Delete";
            this.buttonDeleteSchedule.UseVisualStyleBackColor = true;
            this.buttonDeleteSchedule.Click += new System.EventHandler(this.buttonDeleteSchedule_Click);
            // 
            // buttonAddSchedule
            // 
            this.buttonAddSchedule.Location = new System.Drawing.Point(246, 20);
            this.buttonAddSchedule.Name = "buttonAddSchedule";
            this.buttonAddSchedule.Size = new System.Drawing.Size(75, 23);
            this.buttonAddSchedule.TabIndex = 1;
            this.buttonAddSchedule.Text = "Add";
            this.buttonAddSchedule.UseVisualStyleBackColor = true;
            this.buttonAddSchedule.Click += new System.EventHandler(this.buttonAddSchedule_Click);
            // 
            // listBoxSchedules
            // 
            this.listBoxSchedules.DataSource = this.dataViewSchedule;
            this.listBoxSchedules.DisplayMember = "DisplayName";
            this.listBoxSchedules.FormattingEnabled = true;
            this.listBoxSchedules.Location = new System.Drawing.Point(7, 20);
            this.listBoxSchedules.Name = "listBoxSchedules";
            this.listBoxSchedules.Size = new System.Drawing.Size(233, 121);
            this.listBoxSchedules.Sorted = false;
            this.listBoxSchedules.TabIndex = 0;
            this.listBoxSchedules.SelectedIndexChanged += new System.EventHandler(this.listBoxSchedules_SelectedIndexChanged);
            // 
            // dataViewSchedule
            // 
            this.dataViewSchedule.Sort = "DisplayName";
            this.dataViewSchedule.Table = this.localConfigurationData.tblSchedule;
            // 
            // localConfigurationData
            // 
            this.localConfigurationData.DataSetName = "ConfigurationData";
            this.localConfigurationData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // groupBoxBusinessHours
            // 
            this.groupBoxBusinessHours.Controls.Add(this.annualStartDateTimePicker);
            this.groupBoxBusinessHours.Controls.Add(this.label1);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxStartOfScheduleWeek);
            this.groupBoxBusinessHours.Controls.Add(this.label11);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxSunday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToSunday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromSunday);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxSaturday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToSaturday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromSaturday);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxFriday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToFriday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromFriday);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxThursday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToThursday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromThursday);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxWednesday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToWednesday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromWednesday);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxTuesday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToTuesday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromTuesday);
            this.groupBoxBusinessHours.Controls.Add(this.checkBoxMonday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxToMonday);
            this.groupBoxBusinessHours.Controls.Add(this.comboBoxFromMonday);
            this.groupBoxBusinessHours.Controls.Add(this.labelSunday);
            this.groupBoxBusinessHours.Controls.Add(this.labelSaturday);
            this.groupBoxBusinessHours.Controls.Add(this.labelFriday);
            this.groupBoxBusinessHours.Controls.Add(this.labelThursday);
            this.groupBoxBusinessHours.Controls.Add(this.labelWednesday);
            this.groupBoxBusinessHours.Controls.Add(this.labelTuesday);
            this.groupBoxBusinessHours.Controls.Add(this.labelMonday);
            this.groupBoxBusinessHours.Controls.Add(this.labelOpen);
            this.groupBoxBusinessHours.Controls.Add(this.labelTo);
            this.groupBoxBusinessHours.Controls.Add(this.labelFrom);
            this.groupBoxBusinessHours.Controls.Add(this.button24_7);
            this.groupBoxBusinessHours.Location = new System.Drawing.Point(7, 162);
            this.groupBoxBusinessHours.Name = "groupBoxBusinessHours";
            this.groupBoxBusinessHours.Size = new System.Drawing.Size(576, 205);
            this.groupBoxBusinessHours.TabIndex = 1;
            this.groupBoxBusinessHours.TabStop = false;
            this.groupBoxBusinessHours.Text = "Business Days and Hours";
            // 
            // annualStartDateTimePicker
            // 
            this.annualStartDateTimePicker.CustomFormat = "dd MMMM";
            this.annualStartDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.annualStartDateTimePicker.Location = new System.Drawing.Point(163, 46);
            this.annualStartDateTimePicker.MaxDate = new System.DateTime(1970, 12, 31, 0, 0, 0, 0);
            this.annualStartDateTimePicker.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.annualStartDateTimePicker.Name = "annualStartDateTimePicker";
            this.annualStartDateTimePicker.ShowUpDown = true;
            this.annualStartDateTimePicker.Size = new System.Drawing.Size(121, 20);
            this.annualStartDateTimePicker.TabIndex = 35;
            this.annualStartDateTimePicker.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.annualStartDateTimePicker.ValueChanged += new System.EventHandler(this.annualStartDateTimePicker_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Annual calendar start date";
            // 
            // comboBoxStartOfScheduleWeek
            // 
            this.comboBoxStartOfScheduleWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStartOfScheduleWeek.FormattingEnabled = true;
            this.comboBoxStartOfScheduleWeek.Items.AddRange(new object[] {
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            this.comboBoxStartOfScheduleWeek.Location = new System.Drawing.Point(163, 19);
            this.comboBoxStartOfScheduleWeek.Name = "comboBoxStartOfScheduleWeek";
            this.comboBoxStartOfScheduleWeek.Size = new System.Drawing.Size(121, 21);
            this.comboBoxStartOfScheduleWeek.TabIndex = 33;
            this.comboBoxStartOfScheduleWeek.SelectedIndexChanged += new System.EventHandler(this.comboBoxStartOfScheduleWeek_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(151, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "First day of the schedule week";
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoSize = true;
            this.checkBoxSunday.Enabled = false;
            this.checkBoxSunday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSunday.Location = new System.Drawing.Point(526, 182);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSunday.TabIndex = 32;
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToSunday
            // 
            this.comboBoxToSunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToSunday.Enabled = false;
            this.comboBoxToSunday.FormattingEnabled = true;
            this.comboBoxToSunday.IntegralHeight = false;
            this.comboBoxToSunday.Location = new System.Drawing.Point(501, 155);
            this.comboBoxToSunday.Name = "comboBoxToSunday";
            this.comboBoxToSunday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToSunday.TabIndex = 31;
            // 
            // comboBoxFromSunday
            // 
            this.comboBoxFromSunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromSunday.Enabled = false;
            this.comboBoxFromSunday.FormattingEnabled = true;
            this.comboBoxFromSunday.IntegralHeight = false;
            this.comboBoxFromSunday.Location = new System.Drawing.Point(501, 128);
            this.comboBoxFromSunday.Name = "comboBoxFromSunday";
            this.comboBoxFromSunday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromSunday.TabIndex = 30;
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoSize = true;
            this.checkBoxSaturday.Enabled = false;
            this.checkBoxSaturday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSaturday.Location = new System.Drawing.Point(450, 182);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSaturday.TabIndex = 29;
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToSaturday
            // 
            this.comboBoxToSaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToSaturday.Enabled = false;
            this.comboBoxToSaturday.FormattingEnabled = true;
            this.comboBoxToSaturday.IntegralHeight = false;
            this.comboBoxToSaturday.Location = new System.Drawing.Point(425, 155);
            this.comboBoxToSaturday.Name = "comboBoxToSaturday";
            this.comboBoxToSaturday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToSaturday.TabIndex = 28;
            // 
            // comboBoxFromSaturday
            // 
            this.comboBoxFromSaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromSaturday.Enabled = false;
            this.comboBoxFromSaturday.FormattingEnabled = true;
            this.comboBoxFromSaturday.IntegralHeight = false;
            this.comboBoxFromSaturday.Location = new System.Drawing.Point(425, 128);
            this.comboBoxFromSaturday.Name = "comboBoxFromSaturday";
            this.comboBoxFromSaturday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromSaturday.TabIndex = 27;
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoSize = true;
            this.checkBoxFriday.Enabled = false;
            this.checkBoxFriday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxFriday.Location = new System.Drawing.Point(374, 182);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFriday.TabIndex = 26;
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToFriday
            // 
            this.comboBoxToFriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToFriday.Enabled = false;
            this.comboBoxToFriday.FormattingEnabled = true;
            this.comboBoxToFriday.IntegralHeight = false;
            this.comboBoxToFriday.Location = new System.Drawing.Point(349, 155);
            this.comboBoxToFriday.Name = "comboBoxToFriday";
            this.comboBoxToFriday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToFriday.TabIndex = 25;
            // 
            // comboBoxFromFriday
            // 
            this.comboBoxFromFriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromFriday.Enabled = false;
            this.comboBoxFromFriday.FormattingEnabled = true;
            this.comboBoxFromFriday.IntegralHeight = false;
            this.comboBoxFromFriday.Location = new System.Drawing.Point(349, 128);
            this.comboBoxFromFriday.Name = "comboBoxFromFriday";
            this.comboBoxFromFriday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromFriday.TabIndex = 24;
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoSize = true;
            this.checkBoxThursday.Enabled = false;
            this.checkBoxThursday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxThursday.Location = new System.Drawing.Point(298, 182);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxThursday.TabIndex = 23;
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToThursday
            // 
            this.comboBoxToThursday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToThursday.Enabled = false;
            this.comboBoxToThursday.FormattingEnabled = true;
            this.comboBoxToThursday.IntegralHeight = false;
            this.comboBoxToThursday.Location = new System.Drawing.Point(273, 155);
            this.comboBoxToThursday.Name = "comboBoxToThursday";
            this.comboBoxToThursday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToThursday.TabIndex = 22;
            // 
            // comboBoxFromThursday
            // 
            this.comboBoxFromThursday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromThursday.Enabled = false;
            this.comboBoxFromThursday.FormattingEnabled = true;
            this.comboBoxFromThursday.IntegralHeight = false;
            this.comboBoxFromThursday.Location = new System.Drawing.Point(273, 128);
            this.comboBoxFromThursday.Name = "comboBoxFromThursday";
            this.comboBoxFromThursday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromThursday.TabIndex = 21;
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoSize = true;
            this.checkBoxWednesday.Enabled = false;
            this.checkBoxWednesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxWednesday.Location = new System.Drawing.Point(222, 182);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxWednesday.TabIndex = 20;
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToWednesday
            // 
            this.comboBoxToWednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToWednesday.Enabled = false;
            this.comboBoxToWednesday.FormattingEnabled = true;
            this.comboBoxToWednesday.IntegralHeight = false;
            this.comboBoxToWednesday.Location = new System.Drawing.Point(197, 155);
            this.comboBoxToWednesday.Name = "comboBoxToWednesday";
            this.comboBoxToWednesday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToWednesday.TabIndex = 19;
            // 
            // comboBoxFromWednesday
            // 
            this.comboBoxFromWednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromWednesday.Enabled = false;
            this.comboBoxFromWednesday.FormattingEnabled = true;
            this.comboBoxFromWednesday.IntegralHeight = false;
            this.comboBoxFromWednesday.Location = new System.Drawing.Point(197, 128);
            this.comboBoxFromWednesday.Name = "comboBoxFromWednesday";
            this.comboBoxFromWednesday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromWednesday.TabIndex = 18;
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoSize = true;
            this.checkBoxTuesday.Enabled = false;
            this.checkBoxTuesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxTuesday.Location = new System.Drawing.Point(146, 182);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTuesday.TabIndex = 17;
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToTuesday
            // 
            this.comboBoxToTuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToTuesday.Enabled = false;
            this.comboBoxToTuesday.FormattingEnabled = true;
            this.comboBoxToTuesday.IntegralHeight = false;
            this.comboBoxToTuesday.Location = new System.Drawing.Point(121, 155);
            this.comboBoxToTuesday.Name = "comboBoxToTuesday";
            this.comboBoxToTuesday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToTuesday.TabIndex = 16;
            // 
            // comboBoxFromTuesday
            // 
            this.comboBoxFromTuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromTuesday.Enabled = false;
            this.comboBoxFromTuesday.FormattingEnabled = true;
            this.comboBoxFromTuesday.IntegralHeight = false;
            this.comboBoxFromTuesday.Location = new System.Drawing.Point(121, 128);
            this.comboBoxFromTuesday.Name = "comboBoxFromTuesday";
            this.comboBoxFromTuesday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromTuesday.TabIndex = 15;
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoSize = true;
            this.checkBoxMonday.Enabled = false;
            this.checkBoxMonday.Location = new System.Drawing.Point(70, 182);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(15, 14);
            this.checkBoxMonday.TabIndex = 14;
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToMonday
            // 
            this.comboBoxToMonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToMonday.Enabled = false;
            this.comboBoxToMonday.FormattingEnabled = true;
            this.comboBoxToMonday.IntegralHeight = false;
            this.comboBoxToMonday.Location = new System.Drawing.Point(45, 155);
            this.comboBoxToMonday.Name = "comboBoxToMonday";
            this.comboBoxToMonday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxToMonday.TabIndex = 13;
            // 
            // comboBoxFromMonday
            // 
            this.comboBoxFromMonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromMonday.Enabled = false;
            this.comboBoxFromMonday.FormattingEnabled = true;
            this.comboBoxFromMonday.IntegralHeight = false;
            this.comboBoxFromMonday.Location = new System.Drawing.Point(45, 128);
            this.comboBoxFromMonday.Name = "comboBoxFromMonday";
            this.comboBoxFromMonday.Size = new System.Drawing.Size(70, 21);
            this.comboBoxFromMonday.TabIndex = 12;
            // 
            // labelSunday
            // 
            this.labelSunday.AutoSize = true;
            this.labelSunday.Location = new System.Drawing.Point(512, 112);
            this.labelSunday.Name = "labelSunday";
            this.labelSunday.Size = new System.Drawing.Size(43, 13);
            this.labelSunday.TabIndex = 11;
            this.labelSunday.Text = "Sunday";
            // 
            // labelSaturday
            // 
            this.labelSaturday.AutoSize = true;
            this.labelSaturday.Location = new System.Drawing.Point(435, 112);
            this.labelSaturday.Name = "labelSaturday";
            this.labelSaturday.Size = new System.Drawing.Size(49, 13);
            this.labelSaturday.TabIndex = 10;
            this.labelSaturday.Text = "Saturday";
            // 
            // labelFriday
            // 
            this.labelFriday.AutoSize = true;
            this.labelFriday.Location = new System.Drawing.Point(365, 112);
            this.labelFriday.Name = "labelFriday";
            this.labelFriday.Size = new System.Drawing.Size(35, 13);
            this.labelFriday.TabIndex = 9;
            this.labelFriday.Text = "Friday";
            // 
            // labelThursday
            // 
            this.labelThursday.AutoSize = true;
            this.labelThursday.Location = new System.Drawing.Point(280, 112);
            this.labelThursday.Name = "labelThursday";
            this.labelThursday.Size = new System.Drawing.Size(51, 13);
            this.labelThursday.TabIndex = 8;
            this.labelThursday.Text = "Thursday";
            // 
            // labelWednesday
            // 
            this.labelWednesday.AutoSize = true;
            this.labelWednesday.Location = new System.Drawing.Point(199, 112);
            this.labelWednesday.Name = "labelWednesday";
            this.labelWednesday.Size = new System.Drawing.Size(64, 13);
            this.labelWednesday.TabIndex = 7;
            this.labelWednesday.Text = "Wednesday";
            // 
            // labelTuesday
            // 
            this.labelTuesday.AutoSize = true;
            this.labelTuesday.Location = new System.Drawing.Point(131, 112);
            this.labelTuesday.Name = "labelTuesday";
            this.labelTuesday.Size = new System.Drawing.Size(48, 13);
            this.labelTuesday.TabIndex = 6;
            this.labelTuesday.Text = "Tuesday";
            // 
            // labelMonday
            // 
            this.labelMonday.AutoSize = true;
            this.labelMonday.Location = new System.Drawing.Point(58, 112);
            this.labelMonday.Name = "labelMonday";
            this.labelMonday.Size = new System.Drawing.Size(45, 13);
            this.labelMonday.TabIndex = 5;
            this.labelMonday.Text = "Monday";
            // 
            // labelOpen
            // 
            this.labelOpen.AutoSize = true;
            this.labelOpen.Location = new System.Drawing.Point(6, 182);
            this.labelOpen.Name = "labelOpen";
            this.labelOpen.Size = new System.Drawing.Size(36, 13);
            this.labelOpen.TabIndex = 3;
            this.labelOpen.Text = "Open:";
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(6, 153);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(23, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "To:";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(6, 128);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(33, 13);
            this.labelFrom.TabIndex = 1;
            this.labelFrom.Text = "From:";
            // 
            // button24_7
            // 
            this.button24_7.Enabled = false;
            this.button24_7.Location = new System.Drawing.Point(6, 86);
            this.button24_7.Name = "button24_7";
            this.button24_7.Size = new System.Drawing.Size(75, 23);
            this.button24_7.TabIndex = 0;
            this.button24_7.Text = "Open 24/7";
            this.button24_7.UseVisualStyleBackColor = true;
            this.button24_7.Click += new System.EventHandler(this.button24_7_Click);
            // 
            // panelShifts
            // 
            this.panelShifts.BackColor = System.Drawing.Color.Transparent;
            this.panelShifts.Controls.Add(this.tabControlAdvShifts);
            this.panelShifts.Location = new System.Drawing.Point(0, 0);
            this.panelShifts.Name = "panelShifts";
            this.panelShifts.Size = new System.Drawing.Size(587, 468);
            this.panelShifts.TabIndex = 1;
            this.panelShifts.Visible = false;
            // 
            // tabControlAdvShifts
            // 
            this.tabControlAdvShifts.ActiveTabColor = System.Drawing.Color.Orange;
            this.tabControlAdvShifts.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControlAdvShifts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControlAdvShifts.Controls.Add(this.tabPageAdvFixedShifts);
            this.tabControlAdvShifts.Controls.Add(this.tabPageAdvVariableShifts);
            this.tabControlAdvShifts.Location = new System.Drawing.Point(3, 3);
            this.tabControlAdvShifts.Name = "tabControlAdvShifts";
            this.tabControlAdvShifts.Size = new System.Drawing.Size(584, 464);
            this.tabControlAdvShifts.TabGap = 10;
            this.tabControlAdvShifts.TabIndex = 0;
            this.tabControlAdvShifts.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdvShifts.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);			
            // 
            // tabPageAdvFixedShifts
            // 
            this.tabPageAdvFixedShifts.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvFixedShifts.Controls.Add(this.gridControlFixedShifts);
            this.tabPageAdvFixedShifts.Controls.Add(this.buttonFixedShiftsAdd);
            this.tabPageAdvFixedShifts.Controls.Add(this.buttonFixedShiftsDelete);
            this.tabPageAdvFixedShifts.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvFixedShifts.Name = "tabPageAdvFixedShifts";
            this.tabPageAdvFixedShifts.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvFixedShifts.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabPageAdvFixedShifts.TabIndex = 1;
            this.tabPageAdvFixedShifts.Text = "Fixed Shifts";
            this.tabPageAdvFixedShifts.ThemesEnabled = false;
            // 
            // gridControlFixedShifts
            // 
            this.gridControlFixedShifts.DataSource = this.dataViewFixedShifts;
            this.gridControlFixedShifts.EmbeddedNavigator.Name = "";
            this.gridControlFixedShifts.Location = new System.Drawing.Point(7, 37);
            this.gridControlFixedShifts.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlFixedShifts.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlFixedShifts.MainView = this.gridViewFixedShifts;
            this.gridControlFixedShifts.Name = "gridControlFixedShifts";
            this.gridControlFixedShifts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            this.gridControlFixedShifts.ShowOnlyPredefinedDetails = true;
            this.gridControlFixedShifts.Size = new System.Drawing.Size(564, 370);
            this.gridControlFixedShifts.TabIndex = 8;
            this.gridControlFixedShifts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFixedShifts});
            // 
            // dataViewFixedShifts
            // 
            this.dataViewFixedShifts.Table = this.localConfigurationData.tblShiftType;
            // 
            // gridViewFixedShifts
            // 
            this.gridViewFixedShifts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFShiftTypeID,
            this.colFShiftDisplayName,
            this.colFShiftMinimumDuration,
            this.colFShiftTypicalDuration,
            this.colFShiftMaximumDuration,
            this.colFShiftMinimumStartTime,
            this.colFShiftMaximumStartTime,
            this.colFShiftColor,
            this.colFShiftNote,
            this.colFShiftIsFixed});
            this.gridViewFixedShifts.GridControl = this.gridControlFixedShifts;
            this.gridViewFixedShifts.Name = "gridViewFixedShifts";
            this.gridViewFixedShifts.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewFixedShifts.OptionsCustomization.AllowGroup = false;
            this.gridViewFixedShifts.OptionsView.ColumnAutoWidth = false;
            this.gridViewFixedShifts.OptionsView.ShowGroupPanel = false;
            this.gridViewFixedShifts.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellChanging);
            this.gridViewFixedShifts.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewFixedShifts_CustomUnboundColumnData);
            this.gridViewFixedShifts.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewFixedShifts_ValidatingEditor);
            // 
            // colFShiftTypeID
            // 
            this.colFShiftTypeID.Caption = "ShiftTypeID";
            this.colFShiftTypeID.FieldName = "ShiftTypeID";
            this.colFShiftTypeID.MinWidth = 80;
            this.colFShiftTypeID.Name = "colFShiftTypeID";
            this.colFShiftTypeID.Width = 80;
            // 
            // colFShiftDisplayName
            // 
            this.colFShiftDisplayName.Caption = "Name";
            this.colFShiftDisplayName.FieldName = "DisplayName";
            this.colFShiftDisplayName.MinWidth = c_maxDropDownValue;
            this.colFShiftDisplayName.Name = "colFShiftDisplayName";
            this.colFShiftDisplayName.Visible = true;
            this.colFShiftDisplayName.VisibleIndex = 0;
            this.colFShiftDisplayName.Width = c_maxDropDownValue;
            // 
            // colFShiftMinimumDuration
            // 
            this.colFShiftMinimumDuration.Caption = "MinimumDuration";
            this.colFShiftMinimumDuration.FieldName = "MinimumDuration";
            this.colFShiftMinimumDuration.Name = "colFShiftMinimumDuration";
            // 
            // colFShiftTypicalDuration
            // 
            this.colFShiftTypicalDuration.Caption = "Duration";
            this.colFShiftTypicalDuration.ColumnEdit = this.durationTimeEdit;
            this.colFShiftTypicalDuration.FieldName = "colFShiftTypicalDuration";
            this.colFShiftTypicalDuration.MinWidth = 75;
            this.colFShiftTypicalDuration.Name = "colFShiftTypicalDuration";
            this.colFShiftTypicalDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFShiftTypicalDuration.Visible = true;
            this.colFShiftTypicalDuration.VisibleIndex = 2;
            // 
            // durationTimeEdit
            // 
            this.durationTimeEdit.AutoHeight = false;
            this.durationTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.durationTimeEdit.DisplayFormat.FormatString = "HH:mm";
            this.durationTimeEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.durationTimeEdit.EditFormat.FormatString = "HH:mm";
            this.durationTimeEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.durationTimeEdit.Mask.EditMask = "HH:mm";
            this.durationTimeEdit.Name = "durationTimeEdit";
            this.durationTimeEdit.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.timeTimeEdit_Spin);
            // 
            // colFShiftMaximumDuration
            // 
            this.colFShiftMaximumDuration.Caption = "MaximumDuration";
            this.colFShiftMaximumDuration.FieldName = "MaximumDuration";
            this.colFShiftMaximumDuration.Name = "colFShiftMaximumDuration";
            // 
            // colFShiftMinimumStartTime
            // 
            this.colFShiftMinimumStartTime.Caption = "Start Time";
            this.colFShiftMinimumStartTime.ColumnEdit = this.timeTimeEdit;
            this.colFShiftMinimumStartTime.FieldName = "colFShiftMinimumStartTime";
            this.colFShiftMinimumStartTime.MinWidth = 75;
            this.colFShiftMinimumStartTime.Name = "colFShiftMinimumStartTime";
            this.colFShiftMinimumStartTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFShiftMinimumStartTime.Visible = true;
            this.colFShiftMinimumStartTime.VisibleIndex = 1;
            // 
            // timeTimeEdit
            // 
            this.timeTimeEdit.AutoHeight = false;
            this.timeTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeTimeEdit.DisplayFormat.FormatString = "hh:mm tt";
            this.timeTimeEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeTimeEdit.EditFormat.FormatString = "hh:mm tt";
            this.timeTimeEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeTimeEdit.Mask.EditMask = "hh:mm tt";
            this.timeTimeEdit.Name = "timeTimeEdit";
            this.timeTimeEdit.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.timeTimeEdit_Spin);
            // 
            // colFShiftMaximumStartTime
            // 
            this.colFShiftMaximumStartTime.Caption = "MaximumStartTime";
            this.colFShiftMaximumStartTime.FieldName = "MaximumStartTime";
            this.colFShiftMaximumStartTime.Name = "colFShiftMaximumStartTime";
            // 
            // colFShiftColor
            // 
            this.colFShiftColor.Caption = "Color";
            this.colFShiftColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colFShiftColor.FieldName = "colFShiftColor";
            this.colFShiftColor.MinWidth = 75;
            this.colFShiftColor.Name = "colFShiftColor";
            this.colFShiftColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFShiftColor.Visible = true;
            this.colFShiftColor.VisibleIndex = 3;
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemColorEdit1.ColorText = DevExpress.XtraEditors.Controls.ColorText.None;
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // colFShiftNote
            // 
            this.colFShiftNote.Caption = "Note";
            this.colFShiftNote.FieldName = "Note";
            this.colFShiftNote.Name = "colFShiftNote";
            // 
            // colFShiftIsFixed
            // 
            this.colFShiftIsFixed.Caption = "IsFixed";
            this.colFShiftIsFixed.FieldName = "IsFixed";
            this.colFShiftIsFixed.Name = "colFShiftIsFixed";
            // 
            // buttonFixedShiftsAdd
            // 
            this.buttonFixedShiftsAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFixedShiftsAdd.Location = new System.Drawing.Point(6, 8);
            this.buttonFixedShiftsAdd.Name = "buttonFixedShiftsAdd";
            this.buttonFixedShiftsAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonFixedShiftsAdd.TabIndex = 7;
            this.buttonFixedShiftsAdd.Text = "Add";
            this.buttonFixedShiftsAdd.UseVisualStyleBackColor = true;
            this.buttonFixedShiftsAdd.Click += new System.EventHandler(this.buttonFixedShiftsAdd_Click);
            // 
            // buttonFixedShiftsDelete
            // 
            this.buttonFixedShiftsDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFixedShiftsDelete.Location = new System.Drawing.Point(87, 8);
            this.buttonFixedShiftsDelete.Name = "buttonFixedShiftsDelete";
            this.buttonFixedShiftsDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonFixedShiftsDelete.TabIndex = 6;
            this.buttonFixedShiftsDelete.Text = "Delete";
            this.buttonFixedShiftsDelete.UseVisualStyleBackColor = true;
            this.buttonFixedShiftsDelete.Click += new System.EventHandler(this.buttonFixedShiftsDelete_Click);
            // 
            // tabPageAdvVariableShifts
            // 
            this.tabPageAdvVariableShifts.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvVariableShifts.Controls.Add(this.buttonVariableShiftsAdd);
            this.tabPageAdvVariableShifts.Controls.Add(this.buttonVariableShiftsDelete);
            this.tabPageAdvVariableShifts.Controls.Add(this.gridControlVariableShifts);
            this.tabPageAdvVariableShifts.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvVariableShifts.Name = "tabPageAdvVariableShifts";
            this.tabPageAdvVariableShifts.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvVariableShifts.TabIndex = 1;
            this.tabPageAdvVariableShifts.Text = "Variable Shifts";
            this.tabPageAdvVariableShifts.ThemesEnabled = false;
            // 
            // buttonVariableShiftsAdd
            // 
            this.buttonVariableShiftsAdd.Location = new System.Drawing.Point(6, 8);
            this.buttonVariableShiftsAdd.Name = "buttonVariableShiftsAdd";
            this.buttonVariableShiftsAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonVariableShiftsAdd.TabIndex = 3;
            this.buttonVariableShiftsAdd.Text = "Add";
            this.buttonVariableShiftsAdd.UseVisualStyleBackColor = true;
            this.buttonVariableShiftsAdd.Click += new System.EventHandler(this.buttonVariableShiftsAdd_Click);
            // 
            // buttonVariableShiftsDelete
            // 
            this.buttonVariableShiftsDelete.Location = new System.Drawing.Point(87, 8);
            this.buttonVariableShiftsDelete.Name = "buttonVariableShiftsDelete";
            this.buttonVariableShiftsDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonVariableShiftsDelete.TabIndex = 2;
            this.buttonVariableShiftsDelete.Text = "Delete";
            this.buttonVariableShiftsDelete.UseVisualStyleBackColor = true;
            this.buttonVariableShiftsDelete.Click += new System.EventHandler(this.buttonVariableShiftsDelete_Click);
            // 
            // gridControlVariableShifts
            // 
            this.gridControlVariableShifts.DataSource = this.dataViewVariableShifts;
            this.gridControlVariableShifts.EmbeddedNavigator.Name = "";
            this.gridControlVariableShifts.Location = new System.Drawing.Point(7, 37);
            this.gridControlVariableShifts.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlVariableShifts.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlVariableShifts.MainView = this.gridViewVariableShifts;
            this.gridControlVariableShifts.Name = "gridControlVariableShifts";
            this.gridControlVariableShifts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            this.gridControlVariableShifts.ShowOnlyPredefinedDetails = true;
            this.gridControlVariableShifts.Size = new System.Drawing.Size(564, 370);
            this.gridControlVariableShifts.TabIndex = 4;
            this.gridControlVariableShifts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVariableShifts});
            // 
            // dataViewVariableShifts
            // 
            this.dataViewVariableShifts.Table = this.localConfigurationData.tblShiftType;
            // 
            // gridViewVariableShifts
            // 
            this.gridViewVariableShifts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colVShiftTypeID,
            this.colVShiftDisplayName,
            this.colVShiftMinimumDuration,
            this.colVShiftTypicalDuration,
            this.colVShiftMaximumDuration,
            this.colVShiftMinimumStartTime,
            this.colVShiftMaximumStartTime,
            this.colVShiftColor,
            this.colVShiftNote});
            this.gridViewVariableShifts.GridControl = this.gridControlVariableShifts;
            this.gridViewVariableShifts.Name = "gridViewVariableShifts";
            this.gridViewVariableShifts.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewVariableShifts.OptionsCustomization.AllowGroup = false;
            this.gridViewVariableShifts.OptionsMenu.EnableColumnMenu = false;
            this.gridViewVariableShifts.OptionsMenu.EnableFooterMenu = false;
            this.gridViewVariableShifts.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewVariableShifts.OptionsView.ColumnAutoWidth = false;
            this.gridViewVariableShifts.OptionsView.ShowGroupPanel = false;
            this.gridViewVariableShifts.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridViewVariableShifts_InvalidRowException);
            this.gridViewVariableShifts.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewVariableShifts_ValidateRow);
            this.gridViewVariableShifts.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellChanging);
            this.gridViewVariableShifts.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewVariableShifts_CustomUnboundColumnData);
            this.gridViewVariableShifts.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewVariableShifts_ValidatingEditor);
            // 
            // colVShiftTypeID
            // 
            this.colVShiftTypeID.Caption = "ShiftTypeID";
            this.colVShiftTypeID.FieldName = "ShiftTypeID";
            this.colVShiftTypeID.Name = "colVShiftTypeID";
            this.colVShiftTypeID.Width = 20;
            // 
            // colVShiftDisplayName
            // 
            this.colVShiftDisplayName.Caption = "Name";
            this.colVShiftDisplayName.FieldName = "DisplayName";
            this.colVShiftDisplayName.MinWidth = c_maxDropDownValue;
            this.colVShiftDisplayName.Name = "colVShiftDisplayName";
            this.colVShiftDisplayName.Visible = true;
            this.colVShiftDisplayName.VisibleIndex = 0;
            this.colVShiftDisplayName.Width = c_maxDropDownValue;
            // 
            // colVShiftMinimumDuration
            // 
            this.colVShiftMinimumDuration.Caption = "Minimum Hours";
            this.colVShiftMinimumDuration.ColumnEdit = this.durationTimeEdit;
            this.colVShiftMinimumDuration.FieldName = "colVShiftMinimumDuration";
            this.colVShiftMinimumDuration.MinWidth = c_maxDropDownValue;
            this.colVShiftMinimumDuration.Name = "colVShiftMinimumDuration";
            this.colVShiftMinimumDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMinimumDuration.Visible = true;
            this.colVShiftMinimumDuration.VisibleIndex = 1;
            this.colVShiftMinimumDuration.Width = c_maxDropDownValue;
            // 
            // colVShiftTypicalDuration
            // 
            this.colVShiftTypicalDuration.Caption = "Typical Hours";
            this.colVShiftTypicalDuration.ColumnEdit = this.durationTimeEdit;
            this.colVShiftTypicalDuration.FieldName = "colVShiftTypicalDuration";
            this.colVShiftTypicalDuration.MinWidth = c_maxDropDownValue;
            this.colVShiftTypicalDuration.Name = "colVShiftTypicalDuration";
            this.colVShiftTypicalDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftTypicalDuration.Visible = true;
            this.colVShiftTypicalDuration.VisibleIndex = 2;
            this.colVShiftTypicalDuration.Width = c_maxDropDownValue;
            // 
            // colVShiftMaximumDuration
            // 
            this.colVShiftMaximumDuration.Caption = "Maximum Hours";
            this.colVShiftMaximumDuration.ColumnEdit = this.durationTimeEdit;
            this.colVShiftMaximumDuration.FieldName = "colVShiftMaximumDuration";
            this.colVShiftMaximumDuration.MinWidth = c_maxDropDownValue;
            this.colVShiftMaximumDuration.Name = "colVShiftMaximumDuration";
            this.colVShiftMaximumDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMaximumDuration.Visible = true;
            this.colVShiftMaximumDuration.VisibleIndex = 3;
            this.colVShiftMaximumDuration.Width = c_maxDropDownValue;
            // 
            // colVShiftMinimumStartTime
            // 
            this.colVShiftMinimumStartTime.Caption = "Minimum Start";
            this.colVShiftMinimumStartTime.ColumnEdit = this.timeTimeEdit;
            this.colVShiftMinimumStartTime.FieldName = "colVShiftMinimumStartTime";
            this.colVShiftMinimumStartTime.MinWidth = c_maxDropDownValue;
            this.colVShiftMinimumStartTime.Name = "colVShiftMinimumStartTime";
            this.colVShiftMinimumStartTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMinimumStartTime.Visible = true;
            this.colVShiftMinimumStartTime.VisibleIndex = 4;
            this.colVShiftMinimumStartTime.Width = c_maxDropDownValue;
            // 
            // colVShiftMaximumStartTime
            // 
            this.colVShiftMaximumStartTime.Caption = "Maximum Start";
            this.colVShiftMaximumStartTime.ColumnEdit = this.timeTimeEdit;
            this.colVShiftMaximumStartTime.FieldName = "colVShiftMaximumStartTime";
            this.colVShiftMaximumStartTime.MinWidth = c_maxDropDownValue;
            this.colVShiftMaximumStartTime.Name = "colVShiftMaximumStartTime";
            this.colVShiftMaximumStartTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMaximumStartTime.Visible = true;
            this.colVShiftMaximumStartTime.VisibleIndex = 5;
            this.colVShiftMaximumStartTime.Width = c_maxDropDownValue;
            // 
            // colVShiftColor
            // 
            this.colVShiftColor.Caption = "Color";
            this.colVShiftColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colVShiftColor.FieldName = "colVShiftColor";
            this.colVShiftColor.Name = "colVShiftColor";
            this.colVShiftColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftColor.Visible = true;
            this.colVShiftColor.VisibleIndex = 6;
            this.colVShiftColor.Width = 52;
            // 
            // colVShiftNote
            // 
            this.colVShiftNote.Caption = "Note";
            this.colVShiftNote.FieldName = "Note";
            this.colVShiftNote.Name = "colVShiftNote";
            this.colVShiftNote.Width = 131;
            // 
            // panelBreaks
            // 
            this.panelBreaks.BackColor = System.Drawing.Color.Transparent;
            this.panelBreaks.Controls.Add(this.tabControlAdvBreaks);
            this.panelBreaks.Location = new System.Drawing.Point(0, 0);
            this.panelBreaks.Name = "panelBreaks";
            this.panelBreaks.Size = new System.Drawing.Size(587, 468);
            this.panelBreaks.TabIndex = 2;
            this.panelBreaks.Visible = false;
            // 
            // tabControlAdvBreaks
            // 
            this.tabControlAdvBreaks.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControlAdvBreaks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControlAdvBreaks.Controls.Add(this.tabPageAdvFixedBreaks);
            this.tabControlAdvBreaks.Controls.Add(this.tabPageAdvVariableBreaks);
            this.tabControlAdvBreaks.Location = new System.Drawing.Point(3, 3);
            this.tabControlAdvBreaks.Name = "tabControlAdvBreaks";
            this.tabControlAdvBreaks.Size = new System.Drawing.Size(584, 464);
            this.tabControlAdvBreaks.TabGap = 10;
            this.tabControlAdvBreaks.TabIndex = 0;
            this.tabControlAdvBreaks.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdvBreaks.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);			
            // 
            // tabPageAdvFixedBreaks
            // 
            this.tabPageAdvFixedBreaks.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvFixedBreaks.Controls.Add(this.gridControlFixedBreaks);
            this.tabPageAdvFixedBreaks.Controls.Add(this.buttonFixedBreaksAdd);
            this.tabPageAdvFixedBreaks.Controls.Add(this.buttonFixedBreaksDelete);
            this.tabPageAdvFixedBreaks.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvFixedBreaks.Name = "tabPageAdvFixedBreaks";
            this.tabPageAdvFixedBreaks.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvFixedBreaks.TabIndex = 1;
            this.tabPageAdvFixedBreaks.Text = "Fixed Breaks";
            this.tabPageAdvFixedBreaks.ThemesEnabled = false;
            // 
            // gridControlFixedBreaks
            // 
            this.gridControlFixedBreaks.DataSource = this.dataViewFixedBreaks;
            this.gridControlFixedBreaks.EmbeddedNavigator.Name = "";
            this.gridControlFixedBreaks.Location = new System.Drawing.Point(7, 37);
            this.gridControlFixedBreaks.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlFixedBreaks.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlFixedBreaks.MainView = this.gridViewFixedBreaks;
            this.gridControlFixedBreaks.Name = "gridControlFixedBreaks";
            this.gridControlFixedBreaks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            this.gridControlFixedBreaks.ShowOnlyPredefinedDetails = true;
            this.gridControlFixedBreaks.Size = new System.Drawing.Size(564, 370);
            this.gridControlFixedBreaks.TabIndex = 12;
            this.gridControlFixedBreaks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFixedBreaks});
            // 
            // dataViewFixedBreaks
            // 
            this.dataViewFixedBreaks.Table = this.localConfigurationData.tblBreakType;
            // 
            // gridViewFixedBreaks
            // 
            this.gridViewFixedBreaks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFBreakTypeID,
            this.colFBreakDisplayName,
            this.colFBreakDuration,
            this.colFBreakIsPaid,
            this.colFBreakTimeWorkedToQualify,
            this.colFBreakMinimumStartFromShiftStart,
            this.colFBreakMaximumEndFromShiftStart,
            this.colFBreakMinimumTimeBeforeEndOfShift,
            this.colFBreakColor,
            this.colFBreakNote,
            this.colFBreakIsFixed});
            this.gridViewFixedBreaks.GridControl = this.gridControlFixedBreaks;
            this.gridViewFixedBreaks.Name = "gridViewFixedBreaks";
            this.gridViewFixedBreaks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewFixedBreaks.OptionsCustomization.AllowGroup = false;
            this.gridViewFixedBreaks.OptionsView.ColumnAutoWidth = false;
            this.gridViewFixedBreaks.OptionsView.ShowGroupPanel = false;
            this.gridViewFixedBreaks.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellChanging);
            this.gridViewFixedBreaks.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewFixedBreaks_CustomUnboundColumnData);
            this.gridViewFixedBreaks.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewFixedBreaks_ValidatingEditor);
            // 
            // colFBreakTypeID
            // 
            this.colFBreakTypeID.Caption = "BreakTypeID";
            this.colFBreakTypeID.FieldName = "BreakTypeID";
            this.colFBreakTypeID.Name = "colFBreakTypeID";
            // 
            // colFBreakDisplayName
            // 
            this.colFBreakDisplayName.Caption = "Name";
            this.colFBreakDisplayName.FieldName = "DisplayName";
            this.colFBreakDisplayName.MinWidth = c_maxDropDownValue;
            this.colFBreakDisplayName.Name = "colFBreakDisplayName";
            this.colFBreakDisplayName.Visible = true;
            this.colFBreakDisplayName.VisibleIndex = 0;
            this.colFBreakDisplayName.Width = 106;
            // 
            // colFBreakDuration
            // 
            this.colFBreakDuration.Caption = "Duration";
            this.colFBreakDuration.ColumnEdit = this.durationTimeEdit;
            this.colFBreakDuration.FieldName = "colFBreakDuration";
            this.colFBreakDuration.MinWidth = 75;
            this.colFBreakDuration.Name = "colFBreakDuration";
            this.colFBreakDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFBreakDuration.Visible = true;
            this.colFBreakDuration.VisibleIndex = 3;
            // 
            // colFBreakIsPaid
            // 
            this.colFBreakIsPaid.Caption = "Is Paid";
            this.colFBreakIsPaid.FieldName = "IsPaid";
            this.colFBreakIsPaid.MinWidth = 75;
            this.colFBreakIsPaid.Name = "colFBreakIsPaid";
            this.colFBreakIsPaid.Visible = true;
            this.colFBreakIsPaid.VisibleIndex = 1;
            // 
            // colFBreakTimeWorkedToQualify
            // 
            this.colFBreakTimeWorkedToQualify.Caption = "TimeWorkedToQualify";
            this.colFBreakTimeWorkedToQualify.FieldName = "TimeWorkedToQualify";
            this.colFBreakTimeWorkedToQualify.Name = "colFBreakTimeWorkedToQualify";
            // 
            // colFBreakMinimumStartFromShiftStart
            // 
            this.colFBreakMinimumStartFromShiftStart.Caption = "Time into Shift";
            this.colFBreakMinimumStartFromShiftStart.ColumnEdit = this.durationTimeEdit;
            this.colFBreakMinimumStartFromShiftStart.FieldName = "colFBreakMinimumStartFromShiftStart";
            this.colFBreakMinimumStartFromShiftStart.MinWidth = 75;
            this.colFBreakMinimumStartFromShiftStart.Name = "colFBreakMinimumStartFromShiftStart";
            this.colFBreakMinimumStartFromShiftStart.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFBreakMinimumStartFromShiftStart.Visible = true;
            this.colFBreakMinimumStartFromShiftStart.VisibleIndex = 2;
            this.colFBreakMinimumStartFromShiftStart.Width = 93;
            // 
            // colFBreakMaximumEndFromShiftStart
            // 
            this.colFBreakMaximumEndFromShiftStart.Caption = "MaximumEndFromShiftStart";
            this.colFBreakMaximumEndFromShiftStart.FieldName = "MaximumEndFromShiftStart";
            this.colFBreakMaximumEndFromShiftStart.Name = "colFBreakMaximumEndFromShiftStart";
            // 
            // colFBreakMinimumTimeBeforeEndOfShift
            // 
            this.colFBreakMinimumTimeBeforeEndOfShift.Caption = "MinimumTimeBeforeEndOfShift";
            this.colFBreakMinimumTimeBeforeEndOfShift.FieldName = "MinimumTimeBeforeEndOfShift";
            this.colFBreakMinimumTimeBeforeEndOfShift.Name = "colFBreakMinimumTimeBeforeEndOfShift";
            // 
            // colFBreakColor
            // 
            this.colFBreakColor.Caption = "Color";
            this.colFBreakColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colFBreakColor.FieldName = "colFBreakColor";
            this.colFBreakColor.Name = "colFBreakColor";
            this.colFBreakColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFBreakColor.Visible = true;
            this.colFBreakColor.VisibleIndex = 4;
            // 
            // colFBreakNote
            // 
            this.colFBreakNote.Caption = "Note";
            this.colFBreakNote.FieldName = "Note";
            this.colFBreakNote.Name = "colFBreakNote";
            // 
            // colFBreakIsFixed
            // 
            this.colFBreakIsFixed.Caption = "IsFixed";
            this.colFBreakIsFixed.FieldName = "IsFixed";
            this.colFBreakIsFixed.Name = "colFBreakIsFixed";
            // 
            // buttonFixedBreaksAdd
            // 
            this.buttonFixedBreaksAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFixedBreaksAdd.Location = new System.Drawing.Point(6, 8);
            this.buttonFixedBreaksAdd.Name = "buttonFixedBreaksAdd";
            this.buttonFixedBreaksAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonFixedBreaksAdd.TabIndex = 11;
            this.buttonFixedBreaksAdd.Text = "Add";
            this.buttonFixedBreaksAdd.UseVisualStyleBackColor = true;
            this.buttonFixedBreaksAdd.Click += new System.EventHandler(this.buttonFixedBreaksAdd_Click);
            // 
            // buttonFixedBreaksDelete
            // 
            this.buttonFixedBreaksDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFixedBreaksDelete.Location = new System.Drawing.Point(87, 8);
            this.buttonFixedBreaksDelete.Name = "buttonFixedBreaksDelete";
            this.buttonFixedBreaksDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonFixedBreaksDelete.TabIndex = 10;
            this.buttonFixedBreaksDelete.Text = "Delete";
            this.buttonFixedBreaksDelete.UseVisualStyleBackColor = true;
            this.buttonFixedBreaksDelete.Click += new System.EventHandler(this.buttonFixedBreaksDelete_Click);
            // 
            // tabPageAdvVariableBreaks
            // 
            this.tabPageAdvVariableBreaks.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvVariableBreaks.Controls.Add(this.gridControlVariableBreaks);
            this.tabPageAdvVariableBreaks.Controls.Add(this.buttonVariableBreaksAdd);
            this.tabPageAdvVariableBreaks.Controls.Add(this.buttonVariableBreaksDelete);
            this.tabPageAdvVariableBreaks.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvVariableBreaks.Name = "tabPageAdvVariableBreaks";
            this.tabPageAdvVariableBreaks.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvVariableBreaks.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabPageAdvVariableBreaks.TabIndex = 1;
            this.tabPageAdvVariableBreaks.Text = "Variable Breaks";
            this.tabPageAdvVariableBreaks.ThemesEnabled = false;
            // 
            // gridControlVariableBreaks
            // 
            this.gridControlVariableBreaks.DataSource = this.dataViewVariableBreaks;
            this.gridControlVariableBreaks.EmbeddedNavigator.Name = "";
            this.gridControlVariableBreaks.Location = new System.Drawing.Point(7, 37);
            this.gridControlVariableBreaks.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlVariableBreaks.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlVariableBreaks.MainView = this.gridViewVariableBreaks;
            this.gridControlVariableBreaks.Name = "gridControlVariableBreaks";
            this.gridControlVariableBreaks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            this.gridControlVariableBreaks.ShowOnlyPredefinedDetails = true;
            this.gridControlVariableBreaks.Size = new System.Drawing.Size(564, 370);
            this.gridControlVariableBreaks.TabIndex = 8;
            this.gridControlVariableBreaks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVariableBreaks});
            // 
            // dataViewVariableBreaks
            // 
            this.dataViewVariableBreaks.Table = this.localConfigurationData.tblBreakType;
            // 
            // gridViewVariableBreaks
            // 
            this.gridViewVariableBreaks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colVBreakTypeID,
            this.colVBreakDisplayName,
            this.colVBreakDuration,
            this.colVBreakIsPaid,
            this.colVBreakTimeWorkedToQualify,
            this.colVBreakMinimumStartFromShiftStart,
            this.colVBreakMaximumEndFromShiftStart,
            this.colVBreakMinimumTimeBeforeEndOfShift,
            this.colVBreakColor,
            this.colVBreakNote});
            this.gridViewVariableBreaks.GridControl = this.gridControlVariableBreaks;
            this.gridViewVariableBreaks.Name = "gridViewVariableBreaks";
            this.gridViewVariableBreaks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewVariableBreaks.OptionsCustomization.AllowGroup = false;
            this.gridViewVariableBreaks.OptionsView.ColumnAutoWidth = false;
            this.gridViewVariableBreaks.OptionsView.ShowGroupPanel = false;
            this.gridViewVariableBreaks.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellChanging);
            this.gridViewVariableBreaks.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewVariableBreaks_CustomUnboundColumnData);
            this.gridViewVariableBreaks.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewVariableBreaks_ValidatingEditor);
            // 
            // colVBreakTypeID
            // 
            this.colVBreakTypeID.Caption = "BreakTypeID";
            this.colVBreakTypeID.FieldName = "BreakTypeID";
            this.colVBreakTypeID.Name = "colVBreakTypeID";
            // 
            // colVBreakDisplayName
            // 
            this.colVBreakDisplayName.Caption = "Name";
            this.colVBreakDisplayName.FieldName = "DisplayName";
            this.colVBreakDisplayName.MinWidth = 90;
            this.colVBreakDisplayName.Name = "colVBreakDisplayName";
            this.colVBreakDisplayName.Visible = true;
            this.colVBreakDisplayName.VisibleIndex = 0;
            this.colVBreakDisplayName.Width = 90;
            // 
            // colVBreakDuration
            // 
            this.colVBreakDuration.Caption = "Duration";
            this.colVBreakDuration.ColumnEdit = this.durationTimeEdit;
            this.colVBreakDuration.FieldName = "colVBreakDuration";
            this.colVBreakDuration.MinWidth = 90;
            this.colVBreakDuration.Name = "colVBreakDuration";
            this.colVBreakDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVBreakDuration.Visible = true;
            this.colVBreakDuration.VisibleIndex = 1;
            this.colVBreakDuration.Width = 90;
            // 
            // colVBreakIsPaid
            // 
            this.colVBreakIsPaid.Caption = "Paid";
            this.colVBreakIsPaid.FieldName = "IsPaid";
            this.colVBreakIsPaid.MinWidth = 45;
            this.colVBreakIsPaid.Name = "colVBreakIsPaid";
            this.colVBreakIsPaid.Visible = true;
            this.colVBreakIsPaid.VisibleIndex = 2;
            this.colVBreakIsPaid.Width = 45;
            // 
            // colVBreakTimeWorkedToQualify
            // 
            this.colVBreakTimeWorkedToQualify.Caption = "Time to qualify";
            this.colVBreakTimeWorkedToQualify.ColumnEdit = this.durationTimeEdit;
            this.colVBreakTimeWorkedToQualify.FieldName = "colVBreakTimeWorkedToQualify";
            this.colVBreakTimeWorkedToQualify.MinWidth = 90;
            this.colVBreakTimeWorkedToQualify.Name = "colVBreakTimeWorkedToQualify";
            this.colVBreakTimeWorkedToQualify.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVBreakTimeWorkedToQualify.Visible = true;
            this.colVBreakTimeWorkedToQualify.VisibleIndex = 3;
            this.colVBreakTimeWorkedToQualify.Width = 90;
            // 
            // colVBreakMinimumStartFromShiftStart
            // 
            this.colVBreakMinimumStartFromShiftStart.Caption = "Must start time into shift";
            this.colVBreakMinimumStartFromShiftStart.ColumnEdit = this.durationTimeEdit;
            this.colVBreakMinimumStartFromShiftStart.FieldName = "colVBreakMinimumStartFromShiftStart";
            this.colVBreakMinimumStartFromShiftStart.MinWidth = c_maxDropDownValue;
            this.colVBreakMinimumStartFromShiftStart.Name = "colVBreakMinimumStartFromShiftStart";
            this.colVBreakMinimumStartFromShiftStart.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVBreakMinimumStartFromShiftStart.Visible = true;
            this.colVBreakMinimumStartFromShiftStart.VisibleIndex = 4;
            this.colVBreakMinimumStartFromShiftStart.Width = 144;
            // 
            // colVBreakMaximumEndFromShiftStart
            // 
            this.colVBreakMaximumEndFromShiftStart.Caption = "Must end time into shift";
            this.colVBreakMaximumEndFromShiftStart.ColumnEdit = this.durationTimeEdit;
            this.colVBreakMaximumEndFromShiftStart.FieldName = "colVBreakMaximumEndFromShiftStart";
            this.colVBreakMaximumEndFromShiftStart.MinWidth = 90;
            this.colVBreakMaximumEndFromShiftStart.Name = "colVBreakMaximumEndFromShiftStart";
            this.colVBreakMaximumEndFromShiftStart.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVBreakMaximumEndFromShiftStart.Visible = true;
            this.colVBreakMaximumEndFromShiftStart.VisibleIndex = 5;
            this.colVBreakMaximumEndFromShiftStart.Width = 141;
            // 
            // colVBreakMinimumTimeBeforeEndOfShift
            // 
            this.colVBreakMinimumTimeBeforeEndOfShift.Caption = "Minimum time before end of shift";
            this.colVBreakMinimumTimeBeforeEndOfShift.ColumnEdit = this.durationTimeEdit;
            this.colVBreakMinimumTimeBeforeEndOfShift.FieldName = "colVBreakMinimumTimeBeforeEndOfShift";
            this.colVBreakMinimumTimeBeforeEndOfShift.MinWidth = 177;
            this.colVBreakMinimumTimeBeforeEndOfShift.Name = "colVBreakMinimumTimeBeforeEndOfShift";
            this.colVBreakMinimumTimeBeforeEndOfShift.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVBreakMinimumTimeBeforeEndOfShift.Visible = true;
            this.colVBreakMinimumTimeBeforeEndOfShift.VisibleIndex = 6;
            this.colVBreakMinimumTimeBeforeEndOfShift.Width = 177;
            // 
            // colVBreakColor
            // 
            this.colVBreakColor.Caption = "Color";
            this.colVBreakColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colVBreakColor.FieldName = "colVBreakColor";
            this.colVBreakColor.MinWidth = 46;
            this.colVBreakColor.Name = "colVBreakColor";
            this.colVBreakColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVBreakColor.Visible = true;
            this.colVBreakColor.VisibleIndex = 7;
            this.colVBreakColor.Width = 46;
            // 
            // colVBreakNote
            // 
            this.colVBreakNote.Caption = "Note";
            this.colVBreakNote.FieldName = "Note";
            this.colVBreakNote.Name = "colVBreakNote";
            // 
            // buttonVariableBreaksAdd
            // 
            this.buttonVariableBreaksAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonVariableBreaksAdd.Location = new System.Drawing.Point(6, 8);
            this.buttonVariableBreaksAdd.Name = "buttonVariableBreaksAdd";
            this.buttonVariableBreaksAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonVariableBreaksAdd.TabIndex = 7;
            this.buttonVariableBreaksAdd.Text = "Add";
            this.buttonVariableBreaksAdd.UseVisualStyleBackColor = true;
            this.buttonVariableBreaksAdd.Click += new System.EventHandler(this.buttonVariableBreaksAdd_Click);
            // 
            // buttonVariableBreaksDelete
            // 
            this.buttonVariableBreaksDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonVariableBreaksDelete.Location = new System.Drawing.Point(87, 8);
            this.buttonVariableBreaksDelete.Name = "buttonVariableBreaksDelete";
            this.buttonVariableBreaksDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonVariableBreaksDelete.TabIndex = 6;
            this.buttonVariableBreaksDelete.Text = "Delete";
            this.buttonVariableBreaksDelete.UseVisualStyleBackColor = true;
            this.buttonVariableBreaksDelete.Click += new System.EventHandler(this.buttonVariableBreaksDelete_Click);
            // 
            // panelJobs
            // 
            this.panelJobs.BackColor = System.Drawing.Color.Transparent;
            this.panelJobs.Controls.Add(this.tabControlAdvJobs);
            this.panelJobs.Location = new System.Drawing.Point(0, -1);
            this.panelJobs.Name = "panelJobs";
            this.panelJobs.Size = new System.Drawing.Size(587, 468);
            this.panelJobs.TabIndex = 4;
            this.panelJobs.Visible = false;
            // 
            // tabControlAdvJobs
            // 
            this.tabControlAdvJobs.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControlAdvJobs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControlAdvJobs.Controls.Add(this.tabPageAdvFixedJobs);
            this.tabControlAdvJobs.Controls.Add(this.tabPageAdvVariableJobs);
            this.tabControlAdvJobs.Location = new System.Drawing.Point(1, 2);
            this.tabControlAdvJobs.Name = "tabControlAdvJobs";
            this.tabControlAdvJobs.Size = new System.Drawing.Size(584, 464);
            this.tabControlAdvJobs.TabGap = 10;
            this.tabControlAdvJobs.TabIndex = 22;
            this.tabControlAdvJobs.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdvJobs.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);			
            // 
            // tabPageAdvFixedJobs
            // 
            this.tabPageAdvFixedJobs.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvFixedJobs.Controls.Add(this.gridControlFixedJobs);
            this.tabPageAdvFixedJobs.Controls.Add(this.buttonFixedJobsAdd);
            this.tabPageAdvFixedJobs.Controls.Add(this.buttonFixedJobsDelete);
            this.tabPageAdvFixedJobs.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvFixedJobs.Name = "tabPageAdvFixedJobs";
            this.tabPageAdvFixedJobs.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvFixedJobs.TabIndex = 2;
            this.tabPageAdvFixedJobs.Text = "Fixed Jobs";
            this.tabPageAdvFixedJobs.ThemesEnabled = false;
            // 
            // gridControlFixedJobs
            // 
            this.gridControlFixedJobs.DataSource = this.dataViewFixedJobs;
            this.gridControlFixedJobs.EmbeddedNavigator.Name = "";
            this.gridControlFixedJobs.Location = new System.Drawing.Point(7, 37);
            this.gridControlFixedJobs.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlFixedJobs.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlFixedJobs.MainView = this.gridViewFixedJobs;
            this.gridControlFixedJobs.Name = "gridControlFixedJobs";
            this.gridControlFixedJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            this.gridControlFixedJobs.ShowOnlyPredefinedDetails = true;
            this.gridControlFixedJobs.Size = new System.Drawing.Size(564, 297);
            this.gridControlFixedJobs.TabIndex = 16;
            this.gridControlFixedJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFixedJobs});
            // 
            // dataViewFixedJobs
            // 
            this.dataViewFixedJobs.Table = this.localConfigurationData.tblJobType;
            // 
            // gridViewFixedJobs
            // 
            this.gridViewFixedJobs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFJobTypeID,
            this.colFJobDisplayName,
            this.colFJobIsACD,
            this.colFJobStartFromShiftStart,
            this.colFJobDuration,
            this.colFJobColor,
            this.colFJobNote,
            this.colFJobIsFixed});
            this.gridViewFixedJobs.GridControl = this.gridControlFixedJobs;
            this.gridViewFixedJobs.Name = "gridViewFixedJobs";
            this.gridViewFixedJobs.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewFixedJobs.OptionsCustomization.AllowGroup = false;
            this.gridViewFixedJobs.OptionsView.ColumnAutoWidth = false;
            this.gridViewFixedJobs.OptionsView.ShowGroupPanel = false;
            this.gridViewFixedJobs.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellChanging);
            this.gridViewFixedJobs.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewFixedJobs_CustomUnboundColumnData);
            this.gridViewFixedJobs.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewFixedJobs_ValidatingEditor);
            // 
            // colFJobTypeID
            // 
            this.colFJobTypeID.Caption = "JobTypeID";
            this.colFJobTypeID.FieldName = "JobTypeID";
            this.colFJobTypeID.Name = "colFJobTypeID";
            // 
            // colFJobDisplayName
            // 
            this.colFJobDisplayName.Caption = "Name";
            this.colFJobDisplayName.FieldName = "DisplayName";
            this.colFJobDisplayName.MinWidth = c_maxDropDownValue;
            this.colFJobDisplayName.Name = "colFJobDisplayName";
            this.colFJobDisplayName.Visible = true;
            this.colFJobDisplayName.VisibleIndex = 0;
            this.colFJobDisplayName.Width = c_maxDropDownValue;
            // 
            // colFJobIsACD
            // 
            this.colFJobIsACD.Caption = "Is ACD";
            this.colFJobIsACD.FieldName = "IsACD";
            this.colFJobIsACD.MinWidth = 75;
            this.colFJobIsACD.Name = "colFJobIsACD";
            this.colFJobIsACD.Visible = true;
            this.colFJobIsACD.VisibleIndex = 1;
            // 
            // colFJobStartFromShiftStart
            // 
            this.colFJobStartFromShiftStart.Caption = "Time into Shift";
            this.colFJobStartFromShiftStart.ColumnEdit = this.durationTimeEdit;
            this.colFJobStartFromShiftStart.FieldName = "colFJobStartFromShiftStart";
            this.colFJobStartFromShiftStart.MinWidth = 75;
            this.colFJobStartFromShiftStart.Name = "colFJobStartFromShiftStart";
            this.colFJobStartFromShiftStart.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFJobStartFromShiftStart.Visible = true;
            this.colFJobStartFromShiftStart.VisibleIndex = 2;
            this.colFJobStartFromShiftStart.Width = 100;
            // 
            // colFJobDuration
            // 
            this.colFJobDuration.Caption = "Duration";
            this.colFJobDuration.ColumnEdit = this.durationTimeEdit;
            this.colFJobDuration.FieldName = "colFJobDuration";
            this.colFJobDuration.MinWidth = 75;
            this.colFJobDuration.Name = "colFJobDuration";
            this.colFJobDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFJobDuration.Visible = true;
            this.colFJobDuration.VisibleIndex = 3;
            // 
            // colFJobColor
            // 
            this.colFJobColor.Caption = "Color";
            this.colFJobColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colFJobColor.FieldName = "colFJobColor";
            this.colFJobColor.MinWidth = 75;
            this.colFJobColor.Name = "colFJobColor";
            this.colFJobColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFJobColor.Visible = true;
            this.colFJobColor.VisibleIndex = 4;
            // 
            // colFJobNote
            // 
            this.colFJobNote.Caption = "Note";
            this.colFJobNote.FieldName = "Note";
            this.colFJobNote.Name = "colFJobNote";
            // 
            // colFJobIsFixed
            // 
            this.colFJobIsFixed.Caption = "IsFixed";
            this.colFJobIsFixed.FieldName = "IsFixed";
            this.colFJobIsFixed.Name = "colFJobIsFixed";
            // 
            // buttonFixedJobsAdd
            // 
            this.buttonFixedJobsAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFixedJobsAdd.Location = new System.Drawing.Point(6, 8);
            this.buttonFixedJobsAdd.Name = "buttonFixedJobsAdd";
            this.buttonFixedJobsAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonFixedJobsAdd.TabIndex = 15;
            this.buttonFixedJobsAdd.Text = "Add";
            this.buttonFixedJobsAdd.UseVisualStyleBackColor = true;
            this.buttonFixedJobsAdd.Click += new System.EventHandler(this.buttonFixedJobsAdd_Click);
            // 
            // buttonFixedJobsDelete
            // 
            this.buttonFixedJobsDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFixedJobsDelete.Location = new System.Drawing.Point(86, 8);
            this.buttonFixedJobsDelete.Name = "buttonFixedJobsDelete";
            this.buttonFixedJobsDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonFixedJobsDelete.TabIndex = 14;
            this.buttonFixedJobsDelete.Text = "Delete";
            this.buttonFixedJobsDelete.UseVisualStyleBackColor = true;
            this.buttonFixedJobsDelete.Click += new System.EventHandler(this.buttonFixedJobsDelete_Click);
            // 
            // tabPageAdvVariableJobs
            // 
            this.tabPageAdvVariableJobs.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvVariableJobs.Controls.Add(this.gridControlVariableJobs);
            this.tabPageAdvVariableJobs.Controls.Add(this.buttonVariableJobsAdd);
            this.tabPageAdvVariableJobs.Controls.Add(this.buttonVariableJobsDelete);
            this.tabPageAdvVariableJobs.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvVariableJobs.Name = "tabPageAdvVariableJobs";
            this.tabPageAdvVariableJobs.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvVariableJobs.TabIndex = 2;
            this.tabPageAdvVariableJobs.Text = "Variable Jobs";
            this.tabPageAdvVariableJobs.ThemesEnabled = false;
            // 
            // gridControlVariableJobs
            // 
            this.gridControlVariableJobs.DataSource = this.dataViewVariableJobs;
            this.gridControlVariableJobs.EmbeddedNavigator.Name = "";
            this.gridControlVariableJobs.Location = new System.Drawing.Point(7, 37);
            this.gridControlVariableJobs.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlVariableJobs.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlVariableJobs.MainView = this.gridViewVariableJobs;
            this.gridControlVariableJobs.Name = "gridControlVariableJobs";
            this.gridControlVariableJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            this.gridControlVariableJobs.ShowOnlyPredefinedDetails = true;
            this.gridControlVariableJobs.Size = new System.Drawing.Size(564, 370);
            this.gridControlVariableJobs.TabIndex = 12;
            this.gridControlVariableJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVariableJobs,
            this.gridView2});
            // 
            // dataViewVariableJobs
            // 
            this.dataViewVariableJobs.Table = this.localConfigurationData.tblJobType;
            // 
            // gridViewVariableJobs
            // 
            this.gridViewVariableJobs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colVJobTypeID,
            this.colVJobDisplayName,
            this.colVJobIsACD,
            this.colVJobColor,
            this.colVJobNote});
            this.gridViewVariableJobs.GridControl = this.gridControlVariableJobs;
            this.gridViewVariableJobs.Name = "gridViewVariableJobs";
            this.gridViewVariableJobs.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewVariableJobs.OptionsCustomization.AllowGroup = false;
            this.gridViewVariableJobs.OptionsView.ColumnAutoWidth = false;
            this.gridViewVariableJobs.OptionsView.ShowGroupPanel = false;
            this.gridViewVariableJobs.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellChanging);
            this.gridViewVariableJobs.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewVariableJobs_CustomUnboundColumnData);
            this.gridViewVariableJobs.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewVariableJobs_ValidatingEditor);
            // 
            // colVJobTypeID
            // 
            this.colVJobTypeID.Caption = "JobTypeID";
            this.colVJobTypeID.FieldName = "JobTypeID";
            this.colVJobTypeID.Name = "colVJobTypeID";
            // 
            // colVJobDisplayName
            // 
            this.colVJobDisplayName.Caption = "Name";
            this.colVJobDisplayName.FieldName = "DisplayName";
            this.colVJobDisplayName.MinWidth = 90;
            this.colVJobDisplayName.Name = "colVJobDisplayName";
            this.colVJobDisplayName.Visible = true;
            this.colVJobDisplayName.VisibleIndex = 0;
            this.colVJobDisplayName.Width = 90;
            // 
            // colVJobIsACD
            // 
            this.colVJobIsACD.Caption = "Is ACD";
            this.colVJobIsACD.FieldName = "IsACD";
            this.colVJobIsACD.MinWidth = 55;
            this.colVJobIsACD.Name = "colVJobIsACD";
            this.colVJobIsACD.Visible = true;
            this.colVJobIsACD.VisibleIndex = 1;
            this.colVJobIsACD.Width = 55;
            // 
            // colVJobColor
            // 
            this.colVJobColor.Caption = "Color";
            this.colVJobColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.colVJobColor.FieldName = "colVJobColor";
            this.colVJobColor.MinWidth = 45;
            this.colVJobColor.Name = "colVJobColor";
            this.colVJobColor.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVJobColor.Visible = true;
            this.colVJobColor.VisibleIndex = 2;
            this.colVJobColor.Width = 45;
            // 
            // colVJobNote
            // 
            this.colVJobNote.Caption = "Note";
            this.colVJobNote.FieldName = "Note";
            this.colVJobNote.MinWidth = 120;
            this.colVJobNote.Name = "colVJobNote";
            this.colVJobNote.Width = 120;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControlVariableJobs;
            this.gridView2.Name = "gridView2";
            // 
            // buttonVariableJobsAdd
            // 
            this.buttonVariableJobsAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonVariableJobsAdd.Location = new System.Drawing.Point(6, 8);
            this.buttonVariableJobsAdd.Name = "buttonVariableJobsAdd";
            this.buttonVariableJobsAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonVariableJobsAdd.TabIndex = 11;
            this.buttonVariableJobsAdd.Text = "Add";
            this.buttonVariableJobsAdd.UseVisualStyleBackColor = true;
            this.buttonVariableJobsAdd.Click += new System.EventHandler(this.buttonVariableJobsAdd_Click);
            // 
            // buttonVariableJobsDelete
            // 
            this.buttonVariableJobsDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonVariableJobsDelete.Location = new System.Drawing.Point(87, 8);
            this.buttonVariableJobsDelete.Name = "buttonVariableJobsDelete";
            this.buttonVariableJobsDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonVariableJobsDelete.TabIndex = 10;
            this.buttonVariableJobsDelete.Text = "Delete";
            this.buttonVariableJobsDelete.UseVisualStyleBackColor = true;
            this.buttonVariableJobsDelete.Click += new System.EventHandler(this.buttonVariableJobsDelete_Click);
            // 
            // panelAssignments
            // 
            this.panelAssignments.BackColor = System.Drawing.Color.Transparent;
            this.panelAssignments.Controls.Add(this.tabControlAssignments);
            this.panelAssignments.Location = new System.Drawing.Point(0, 0);
            this.panelAssignments.Name = "panelAssignments";
            this.panelAssignments.Size = new System.Drawing.Size(587, 468);
            this.panelAssignments.TabIndex = 3;
            this.panelAssignments.Visible = false;
            // 
            // tabControlAssignments
            // 
            this.tabControlAssignments.ActiveTabColor = System.Drawing.Color.Orange;
            this.tabControlAssignments.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControlAssignments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabControlAssignments.Controls.Add(this.tabPageAdvShifts);
            this.tabControlAssignments.Controls.Add(this.tabPageAdvBreaksAndJobs);
            this.tabControlAssignments.Controls.Add(this.tabPageAdvSkills);
            this.tabControlAssignments.Location = new System.Drawing.Point(1, 2);
            this.tabControlAssignments.Name = "tabControlAssignments";
            this.tabControlAssignments.Size = new System.Drawing.Size(584, 464);
            this.tabControlAssignments.TabGap = 10;
            this.tabControlAssignments.TabIndex = 19;
            this.tabControlAssignments.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAssignments.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);			
            // 
            // tabPageAdvShifts
            // 
            this.tabPageAdvShifts.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvShifts.Controls.Add(this.groupBoxSelectSchedules);
            this.tabPageAdvShifts.Controls.Add(this.groupBoxFixedShifts);
            this.tabPageAdvShifts.Controls.Add(this.groupBoxVarShifts);
            this.tabPageAdvShifts.Controls.Add(this.label7);
            this.tabPageAdvShifts.Controls.Add(this.label8);
            this.tabPageAdvShifts.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvShifts.Name = "tabPageAdvShifts";
            this.tabPageAdvShifts.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvShifts.TabIndex = 1;
            this.tabPageAdvShifts.Text = "Shifts";
            this.tabPageAdvShifts.ThemesEnabled = false;
            // 
            // groupBoxSelectSchedules
            // 
            this.groupBoxSelectSchedules.Controls.Add(this.listBoxSelectSchedules);
            this.groupBoxSelectSchedules.Location = new System.Drawing.Point(16, 7);
            this.groupBoxSelectSchedules.Name = "groupBoxSelectSchedules";
            this.groupBoxSelectSchedules.Size = new System.Drawing.Size(544, 92);
            this.groupBoxSelectSchedules.TabIndex = 18;
            this.groupBoxSelectSchedules.TabStop = false;
            this.groupBoxSelectSchedules.Text = "Schedules";
            // 
            // listBoxSelectSchedules
            // 
            this.listBoxSelectSchedules.FormattingEnabled = true;
            this.listBoxSelectSchedules.Location = new System.Drawing.Point(6, 16);
            this.listBoxSelectSchedules.Name = "listBoxSelectSchedules";
            this.listBoxSelectSchedules.Size = new System.Drawing.Size(528, 69);
            this.listBoxSelectSchedules.TabIndex = 3;
            this.listBoxSelectSchedules.SelectedIndexChanged += new System.EventHandler(this.listBoxSelectSchedules_SelectedIndexChanged);
            // 
            // groupBoxFixedShifts
            // 
            this.groupBoxFixedShifts.Controls.Add(this.listBoxSelectorFixedShifts);
            this.groupBoxFixedShifts.Location = new System.Drawing.Point(16, 114);
            this.groupBoxFixedShifts.Name = "groupBoxFixedShifts";
            this.groupBoxFixedShifts.Size = new System.Drawing.Size(544, 159);
            this.groupBoxFixedShifts.TabIndex = 17;
            this.groupBoxFixedShifts.TabStop = false;
            this.groupBoxFixedShifts.Text = "Fixed Shifts";
            // 
            // listBoxSelectorFixedShifts
            // 
            this.listBoxSelectorFixedShifts.DisplayMember = "";
            this.listBoxSelectorFixedShifts.Location = new System.Drawing.Point(6, 16);
            this.listBoxSelectorFixedShifts.Name = "listBoxSelectorFixedShifts";
            this.listBoxSelectorFixedShifts.Size = new System.Drawing.Size(528, 141);
            this.listBoxSelectorFixedShifts.TabIndex = 4;
            this.listBoxSelectorFixedShifts.TextAssigned = "";
            // 
            // groupBoxVarShifts
            // 
            this.groupBoxVarShifts.Controls.Add(this.listBoxSelectorVarShifts);
            this.groupBoxVarShifts.Location = new System.Drawing.Point(16, 277);
            this.groupBoxVarShifts.Name = "groupBoxVarShifts";
            this.groupBoxVarShifts.Size = new System.Drawing.Size(544, 159);
            this.groupBoxVarShifts.TabIndex = 16;
            this.groupBoxVarShifts.TabStop = false;
            this.groupBoxVarShifts.Text = "Variable Shifts";
            // 
            // listBoxSelectorVarShifts
            // 
            this.listBoxSelectorVarShifts.DisplayMember = "";
            this.listBoxSelectorVarShifts.Location = new System.Drawing.Point(6, 16);
            this.listBoxSelectorVarShifts.Name = "listBoxSelectorVarShifts";
            this.listBoxSelectorVarShifts.Size = new System.Drawing.Size(528, 141);
            this.listBoxSelectorVarShifts.TabIndex = 5;
            this.listBoxSelectorVarShifts.TextAssigned = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(425, 119);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Assigned";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(109, 119);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(50, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Available";
            // 
            // tabPageAdvBreaksAndJobs
            // 
            this.tabPageAdvBreaksAndJobs.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvBreaksAndJobs.Controls.Add(this.groupBoxJobs);
            this.tabPageAdvBreaksAndJobs.Controls.Add(this.groupBoxBreaks);
            this.tabPageAdvBreaksAndJobs.Controls.Add(this.groupBoxSelectShifts);
            this.tabPageAdvBreaksAndJobs.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvBreaksAndJobs.Name = "tabPageAdvBreaksAndJobs";
            this.tabPageAdvBreaksAndJobs.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvBreaksAndJobs.TabIndex = 2;
            this.tabPageAdvBreaksAndJobs.Text = "Breaks and Jobs";
            this.tabPageAdvBreaksAndJobs.ThemesEnabled = false;
            // 
            // groupBoxJobs
            // 
            this.groupBoxJobs.Controls.Add(this.gridViewSelectorJobs);
            this.groupBoxJobs.Location = new System.Drawing.Point(19, 276);
            this.groupBoxJobs.Name = "groupBoxJobs";
            this.groupBoxJobs.Size = new System.Drawing.Size(544, 159);
            this.groupBoxJobs.TabIndex = 19;
            this.groupBoxJobs.TabStop = false;
            this.groupBoxJobs.Text = "Jobs";
            // 
            // gridViewSelectorJobs
            // 
            this.gridViewSelectorJobs.Location = new System.Drawing.Point(6, 14);
            this.gridViewSelectorJobs.Name = "gridViewSelectorJobs";
            this.gridViewSelectorJobs.Size = new System.Drawing.Size(528, 141);
            this.gridViewSelectorJobs.TabIndex = 0;
            this.gridViewSelectorJobs.TextAssigned = "";
            // 
            // groupBoxBreaks
            // 
            this.groupBoxBreaks.Controls.Add(this.gridViewSelectorBreaks);
            this.groupBoxBreaks.Location = new System.Drawing.Point(19, 113);
            this.groupBoxBreaks.Name = "groupBoxBreaks";
            this.groupBoxBreaks.Size = new System.Drawing.Size(544, 159);
            this.groupBoxBreaks.TabIndex = 18;
            this.groupBoxBreaks.TabStop = false;
            this.groupBoxBreaks.Text = "Breaks";
            // 
            // gridViewSelectorBreaks
            // 
            this.gridViewSelectorBreaks.Location = new System.Drawing.Point(6, 15);
            this.gridViewSelectorBreaks.Name = "gridViewSelectorBreaks";
            this.gridViewSelectorBreaks.Size = new System.Drawing.Size(528, 141);
            this.gridViewSelectorBreaks.TabIndex = 0;
            this.gridViewSelectorBreaks.TextAssigned = "";
            // 
            // groupBoxSelectShifts
            // 
            this.groupBoxSelectShifts.Controls.Add(this.dataGridViewSelectShifts);
            this.groupBoxSelectShifts.Location = new System.Drawing.Point(19, 6);
            this.groupBoxSelectShifts.Name = "groupBoxSelectShifts";
            this.groupBoxSelectShifts.Size = new System.Drawing.Size(544, 101);
            this.groupBoxSelectShifts.TabIndex = 17;
            this.groupBoxSelectShifts.TabStop = false;
            this.groupBoxSelectShifts.Text = "Shifts";
            // 
            // dataGridViewSelectShifts
            // 
            this.dataGridViewSelectShifts.AllowUserToAddRows = false;
            this.dataGridViewSelectShifts.AllowUserToDeleteRows = false;
            this.dataGridViewSelectShifts.AllowUserToResizeColumns = false;
            this.dataGridViewSelectShifts.AllowUserToResizeRows = false;
            this.dataGridViewSelectShifts.AutoGenerateColumns = false;
            this.dataGridViewSelectShifts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewSelectShifts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSelectShifts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.shiftTypeIDDataGridViewTextBoxColumn,
            this.displayNameDataGridViewTextBoxColumn,
            this.minimumDurationDataGridViewTextBoxColumn,
            this.typicalDurationDataGridViewTextBoxColumn,
            this.maximumDurationDataGridViewTextBoxColumn,
            this.minimumStartTimeDataGridViewTextBoxColumn,
            this.maximumStartTimeDataGridViewTextBoxColumn,
            this.colorDataGridViewTextBoxColumn,
            this.isFixedDataGridViewCheckBoxColumn});
            this.dataGridViewSelectShifts.DataMember = "tblShiftType";
            this.dataGridViewSelectShifts.DataSource = this.localConfigurationData;
            this.dataGridViewSelectShifts.Location = new System.Drawing.Point(6, 15);
            this.dataGridViewSelectShifts.MultiSelect = false;
            this.dataGridViewSelectShifts.Name = "dataGridViewSelectShifts";
            this.dataGridViewSelectShifts.ReadOnly = true;
            this.dataGridViewSelectShifts.RowHeadersVisible = false;
            this.dataGridViewSelectShifts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSelectShifts.Size = new System.Drawing.Size(528, 79);
            this.dataGridViewSelectShifts.TabIndex = 0;
            // 
            // shiftTypeIDDataGridViewTextBoxColumn
            // 
            this.shiftTypeIDDataGridViewTextBoxColumn.DataPropertyName = "ShiftTypeID";
            this.shiftTypeIDDataGridViewTextBoxColumn.HeaderText = "ShiftTypeID";
            this.shiftTypeIDDataGridViewTextBoxColumn.Name = "shiftTypeIDDataGridViewTextBoxColumn";
            this.shiftTypeIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.shiftTypeIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // displayNameDataGridViewTextBoxColumn
            // 
            this.displayNameDataGridViewTextBoxColumn.DataPropertyName = "DisplayName";
            this.displayNameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.displayNameDataGridViewTextBoxColumn.Name = "displayNameDataGridViewTextBoxColumn";
            this.displayNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.displayNameDataGridViewTextBoxColumn.Width = 360;
            // 
            // minimumDurationDataGridViewTextBoxColumn
            // 
            this.minimumDurationDataGridViewTextBoxColumn.DataPropertyName = "MinimumDuration";
            this.minimumDurationDataGridViewTextBoxColumn.HeaderText = "MinimumDuration";
            this.minimumDurationDataGridViewTextBoxColumn.Name = "minimumDurationDataGridViewTextBoxColumn";
            this.minimumDurationDataGridViewTextBoxColumn.ReadOnly = true;
            this.minimumDurationDataGridViewTextBoxColumn.Visible = false;
            // 
            // typicalDurationDataGridViewTextBoxColumn
            // 
            this.typicalDurationDataGridViewTextBoxColumn.DataPropertyName = "TypicalDuration";
            this.typicalDurationDataGridViewTextBoxColumn.HeaderText = "TypicalDuration";
            this.typicalDurationDataGridViewTextBoxColumn.Name = "typicalDurationDataGridViewTextBoxColumn";
            this.typicalDurationDataGridViewTextBoxColumn.ReadOnly = true;
            this.typicalDurationDataGridViewTextBoxColumn.Visible = false;
            // 
            // maximumDurationDataGridViewTextBoxColumn
            // 
            this.maximumDurationDataGridViewTextBoxColumn.DataPropertyName = "MaximumDuration";
            this.maximumDurationDataGridViewTextBoxColumn.HeaderText = "MaximumDuration";
            this.maximumDurationDataGridViewTextBoxColumn.Name = "maximumDurationDataGridViewTextBoxColumn";
            this.maximumDurationDataGridViewTextBoxColumn.ReadOnly = true;
            this.maximumDurationDataGridViewTextBoxColumn.Visible = false;
            // 
            // minimumStartTimeDataGridViewTextBoxColumn
            // 
            this.minimumStartTimeDataGridViewTextBoxColumn.DataPropertyName = "MinimumStartTime";
            this.minimumStartTimeDataGridViewTextBoxColumn.HeaderText = "MinimumStartTime";
            this.minimumStartTimeDataGridViewTextBoxColumn.Name = "minimumStartTimeDataGridViewTextBoxColumn";
            this.minimumStartTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.minimumStartTimeDataGridViewTextBoxColumn.Visible = false;
            // 
            // maximumStartTimeDataGridViewTextBoxColumn
            // 
            this.maximumStartTimeDataGridViewTextBoxColumn.DataPropertyName = "MaximumStartTime";
            this.maximumStartTimeDataGridViewTextBoxColumn.HeaderText = "MaximumStartTime";
            this.maximumStartTimeDataGridViewTextBoxColumn.Name = "maximumStartTimeDataGridViewTextBoxColumn";
            this.maximumStartTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.maximumStartTimeDataGridViewTextBoxColumn.Visible = false;
            // 
            // colorDataGridViewTextBoxColumn
            // 
            this.colorDataGridViewTextBoxColumn.DataPropertyName = "Color";
            this.colorDataGridViewTextBoxColumn.HeaderText = "Color";
            this.colorDataGridViewTextBoxColumn.Name = "colorDataGridViewTextBoxColumn";
            this.colorDataGridViewTextBoxColumn.ReadOnly = true;
            this.colorDataGridViewTextBoxColumn.Visible = false;
            // 
            // isFixedDataGridViewCheckBoxColumn
            // 
            this.isFixedDataGridViewCheckBoxColumn.DataPropertyName = "IsFixed";
            this.isFixedDataGridViewCheckBoxColumn.HeaderText = "Fixed";
            this.isFixedDataGridViewCheckBoxColumn.Name = "isFixedDataGridViewCheckBoxColumn";
            this.isFixedDataGridViewCheckBoxColumn.ReadOnly = true;
            this.isFixedDataGridViewCheckBoxColumn.Width = 148;
            // 
            // tabPageAdvSkills
            // 
            this.tabPageAdvSkills.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageAdvSkills.Controls.Add(this.label6);
            this.tabPageAdvSkills.Controls.Add(this.label5);
            this.tabPageAdvSkills.Controls.Add(this.groupBoxSkills);
            this.tabPageAdvSkills.Controls.Add(this.groupBoxSelectJob);
            this.tabPageAdvSkills.Controls.Add(this.label3);
            this.tabPageAdvSkills.Controls.Add(this.label4);
            this.tabPageAdvSkills.Location = new System.Drawing.Point(1, 22);
            this.tabPageAdvSkills.Name = "tabPageAdvSkills";
            this.tabPageAdvSkills.Size = new System.Drawing.Size(582, 441);
            this.tabPageAdvSkills.TabIndex = 3;
            this.tabPageAdvSkills.Text = "Skills";
            this.tabPageAdvSkills.ThemesEnabled = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(413, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Assigned";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(93, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Available";
            // 
            // groupBoxSkills
            // 
            this.groupBoxSkills.Controls.Add(this.buttonAddSkill);
            this.groupBoxSkills.Controls.Add(this.listBoxSelectorSkills);
            this.groupBoxSkills.Controls.Add(this.labelSkillLevel);
            this.groupBoxSkills.Controls.Add(this.numericUpDownSkillLevel);
            this.groupBoxSkills.Location = new System.Drawing.Point(17, 123);
            this.groupBoxSkills.Name = "groupBoxSkills";
            this.groupBoxSkills.Size = new System.Drawing.Size(544, 290);
            this.groupBoxSkills.TabIndex = 19;
            this.groupBoxSkills.TabStop = false;
            this.groupBoxSkills.Text = "Skills";
            // 
            // buttonAddSkill
            // 
            this.buttonAddSkill.Location = new System.Drawing.Point(6, 261);
            this.buttonAddSkill.Name = "buttonAddSkill";
            this.buttonAddSkill.Size = new System.Drawing.Size(75, 23);
            this.buttonAddSkill.TabIndex = 5;
            this.buttonAddSkill.Text = "Add Skill";
            this.buttonAddSkill.UseVisualStyleBackColor = true;
            this.buttonAddSkill.Click += new System.EventHandler(this.buttonAddSkill_Click);
            // 
            // listBoxSelectorSkills
            // 
            this.listBoxSelectorSkills.DisplayMember = "";
            this.listBoxSelectorSkills.Location = new System.Drawing.Point(6, 16);
            this.listBoxSelectorSkills.Name = "listBoxSelectorSkills";
            this.listBoxSelectorSkills.Size = new System.Drawing.Size(528, 242);
            this.listBoxSelectorSkills.TabIndex = 4;
            this.listBoxSelectorSkills.TextAssigned = "";
            // 
            // labelSkillLevel
            // 
            this.labelSkillLevel.AutoSize = true;
            this.labelSkillLevel.Location = new System.Drawing.Point(412, 261);
            this.labelSkillLevel.Name = "labelSkillLevel";
            this.labelSkillLevel.Size = new System.Drawing.Size(86, 13);
            this.labelSkillLevel.TabIndex = 3;
            this.labelSkillLevel.Text = "Skill level for job:";
            // 
            // numericUpDownSkillLevel
            // 
            this.numericUpDownSkillLevel.Enabled = false;
            this.numericUpDownSkillLevel.Location = new System.Drawing.Point(498, 259);
            this.numericUpDownSkillLevel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSkillLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSkillLevel.Name = "numericUpDownSkillLevel";
            this.numericUpDownSkillLevel.Size = new System.Drawing.Size(36, 20);
            this.numericUpDownSkillLevel.TabIndex = 2;
            this.numericUpDownSkillLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBoxSelectJob
            // 
            this.groupBoxSelectJob.Controls.Add(this.listBoxSelectJobs);
            this.groupBoxSelectJob.Location = new System.Drawing.Point(17, 16);
            this.groupBoxSelectJob.Name = "groupBoxSelectJob";
            this.groupBoxSelectJob.Size = new System.Drawing.Size(544, 92);
            this.groupBoxSelectJob.TabIndex = 18;
            this.groupBoxSelectJob.TabStop = false;
            this.groupBoxSelectJob.Text = "Jobs";
            // 
            // listBoxSelectJobs
            // 
            this.listBoxSelectJobs.FormattingEnabled = true;
            this.listBoxSelectJobs.Location = new System.Drawing.Point(6, 14);
            this.listBoxSelectJobs.Name = "listBoxSelectJobs";
            this.listBoxSelectJobs.Size = new System.Drawing.Size(528, 69);
            this.listBoxSelectJobs.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(425, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Assigned";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(109, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Available";
            // 
            // colShiftTypeID
            // 
            this.colShiftTypeID.Caption = "ShiftTypeID";
            this.colShiftTypeID.FieldName = "ShiftTypeID";
            this.colShiftTypeID.Name = "colShiftTypeID";
            // 
            // colDisplayName
            // 
            this.colDisplayName.Caption = "Name";
            this.colDisplayName.FieldName = "DisplayName";
            this.colDisplayName.Name = "colDisplayName";
            this.colDisplayName.Visible = true;
            this.colDisplayName.VisibleIndex = 0;
            // 
            // colMinimumDuration
            // 
            this.colMinimumDuration.Caption = "Minimum Duration";
            this.colMinimumDuration.FieldName = "MinimumDuration";
            this.colMinimumDuration.Name = "colMinimumDuration";
            this.colMinimumDuration.Visible = true;
            this.colMinimumDuration.VisibleIndex = 1;
            // 
            // colTypicalDuration
            // 
            this.colTypicalDuration.Caption = "Typical Duration";
            this.colTypicalDuration.FieldName = "TypicalDuration";
            this.colTypicalDuration.Name = "colTypicalDuration";
            this.colTypicalDuration.Visible = true;
            this.colTypicalDuration.VisibleIndex = 2;
            // 
            // colMaximumDuration
            // 
            this.colMaximumDuration.Caption = "Maximum Duration";
            this.colMaximumDuration.FieldName = "MaximumDuration";
            this.colMaximumDuration.Name = "colMaximumDuration";
            this.colMaximumDuration.Visible = true;
            this.colMaximumDuration.VisibleIndex = 3;

            // 
            // colMinimumStartTime
            // 
            this.colMinimumStartTime.Caption = "Minimum Start Time";
            this.colMinimumStartTime.FieldName = "MinimumStartTime";
            this.colMinimumStartTime.Name = "colMinimumStartTime";
            this.colMinimumStartTime.Visible = true;
            this.colMinimumStartTime.VisibleIndex = 4;
            // 
            // colMaximumStartTime
            // 
            this.colMaximumStartTime.Caption = "Maximum Start Time";
            this.colMaximumStartTime.FieldName = "MaximumStartTime";
            this.colMaximumStartTime.Name = "colMaximumStartTime";
            this.colMaximumStartTime.Visible = true;
            this.colMaximumStartTime.VisibleIndex = 5;
            // 
            // colColor
            // 
            this.colColor.Caption = "Color";
            this.colColor.FieldName = "Color";
            this.colColor.Name = "colColor";
            this.colColor.Visible = true;
            this.colColor.VisibleIndex = 6;
            // 
            // colNote
            // 
            this.colNote.Caption = "Note";
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.Visible = true;
            this.colNote.VisibleIndex = 7;
            // 
            // buttonApply
            // 
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(648, 497);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 4;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // ScheduleConfigurationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(742, 532);
            this.ControlBox = false;
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.kryptonGroup2);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.kryptonGroup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ScheduleConfigurationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedules";
            this.kryptonGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup1)).EndInit();
            this.kryptonGroup1.ResumeLayout(false);
            this.checkButtonJobs.ResumeLayout(false);
            this.checkButtonShiftAssignments.ResumeLayout(false);
            this.checkButtonBreaks.ResumeLayout(false);
            this.checkButtonShifts.ResumeLayout(false);
            this.buttonSchedules.ResumeLayout(false);
            this.kryptonGroup2.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroup2)).EndInit();
            this.kryptonGroup2.ResumeLayout(false);
            this.panelSchedules.ResumeLayout(false);
            this.panelSchedules.PerformLayout();
            this.pictureBoxPleaseWait.ResumeLayout(false);
            this.groupBoxSchedules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataViewSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localConfigurationData)).EndInit();
            this.groupBoxBusinessHours.ResumeLayout(false);
            this.groupBoxBusinessHours.PerformLayout();
            this.panelShifts.ResumeLayout(false);
            this.tabControlAdvShifts.ResumeLayout(false);
            this.tabControlAdvShifts.ResumeLayout(false);
            this.tabPageAdvFixedShifts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFixedShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFixedShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFixedShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            this.tabPageAdvVariableShifts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewVariableShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVariableShifts)).EndInit();
            this.panelBreaks.ResumeLayout(false);
            this.tabControlAdvBreaks.ResumeLayout(false);
            this.tabControlAdvBreaks.ResumeLayout(false);
            this.tabPageAdvFixedBreaks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFixedBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFixedBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFixedBreaks)).EndInit();
            this.tabPageAdvVariableBreaks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewVariableBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVariableBreaks)).EndInit();
            this.panelJobs.ResumeLayout(false);
            this.tabControlAdvJobs.ResumeLayout(false);
            this.tabControlAdvJobs.ResumeLayout(false);
            this.tabPageAdvFixedJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFixedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewFixedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFixedJobs)).EndInit();
            this.tabPageAdvVariableJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVariableJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataViewVariableJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVariableJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.panelAssignments.ResumeLayout(false);
            this.tabControlAssignments.ResumeLayout(false);
            this.tabControlAssignments.ResumeLayout(false);
            this.tabPageAdvShifts.ResumeLayout(false);
            this.tabPageAdvShifts.PerformLayout();
            this.groupBoxSelectSchedules.ResumeLayout(false);
            this.groupBoxFixedShifts.ResumeLayout(false);
            this.groupBoxVarShifts.ResumeLayout(false);
            this.tabPageAdvBreaksAndJobs.ResumeLayout(false);
            this.groupBoxJobs.ResumeLayout(false);
            this.groupBoxBreaks.ResumeLayout(false);
            this.groupBoxSelectShifts.ResumeLayout(false);
            this.dataGridViewSelectShifts.ResumeLayout(false);
            this.tabPageAdvSkills.ResumeLayout(false);
            this.tabPageAdvSkills.PerformLayout();
            this.groupBoxSkills.ResumeLayout(false);
            this.groupBoxSkills.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSkillLevel)).EndInit();
            this.groupBoxSelectJob.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
