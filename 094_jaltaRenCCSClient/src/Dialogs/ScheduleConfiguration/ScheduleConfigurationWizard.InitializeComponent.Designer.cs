#pragma warning disable CS8981
#pragma warning disable CS0108
#pragma warning disable CA1510

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    partial class ScheduleConfigurationWizard
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleConfigurationWizard));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.selectedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.employeeSelectionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            localConfigurationData = new jaltaRen.CCS.Data.ConfigurationData();
            panel0CreateSchedule = new System.Windows.Forms.Panel();
            groupBox2 = new System.Windows.Forms.GroupBox();
            radioButtonIsInactiveSchedule = new System.Windows.Forms.RadioButton();
            radioButtonIsActiveSchedule = new System.Windows.Forms.RadioButton();
            labelActiveSchedule = new System.Windows.Forms.Label();
            m_labelScheduleName = new System.Windows.Forms.Label();
            newScheduleName = new System.Windows.Forms.TextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            unboundRadioButton = new System.Windows.Forms.RadioButton();
            boundToQueueRadioButton = new System.Windows.Forms.RadioButton();
            boundToQueueGroupRadioButton = new System.Windows.Forms.RadioButton();
            queueListComboBox = new System.Windows.Forms.ComboBox();
            queueGroupListComboBox = new System.Windows.Forms.ComboBox();
            labelInvalidSchedName = new System.Windows.Forms.Label();
            panel1BusinessHours = new System.Windows.Forms.Panel();
            groupBoxBusinessHours = new System.Windows.Forms.GroupBox();
            annualStartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label3 = new System.Windows.Forms.Label();
            comboBoxStartOfScheduleWeek = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            labelBusinessHours = new System.Windows.Forms.Label();
            checkBoxSunday = new System.Windows.Forms.CheckBox();
            comboBoxToSunday = new System.Windows.Forms.ComboBox();
            comboBoxFromSunday = new System.Windows.Forms.ComboBox();
            checkBoxSaturday = new System.Windows.Forms.CheckBox();
            comboBoxToSaturday = new System.Windows.Forms.ComboBox();
            comboBoxFromSaturday = new System.Windows.Forms.ComboBox();
            checkBoxFriday = new System.Windows.Forms.CheckBox();
            comboBoxToFriday = new System.Windows.Forms.ComboBox();
            comboBoxFromFriday = new System.Windows.Forms.ComboBox();
            checkBoxThursday = new System.Windows.Forms.CheckBox();
            comboBoxToThursday = new System.Windows.Forms.ComboBox();
            comboBoxFromThursday = new System.Windows.Forms.ComboBox();
            checkBoxWednesday = new System.Windows.Forms.CheckBox();
            comboBoxToWednesday = new System.Windows.Forms.ComboBox();
            comboBoxFromWednesday = new System.Windows.Forms.ComboBox();
            checkBoxTuesday = new System.Windows.Forms.CheckBox();
            comboBoxToTuesday = new System.Windows.Forms.ComboBox();
            comboBoxFromTuesday = new System.Windows.Forms.ComboBox();
            checkBoxMonday = new System.Windows.Forms.CheckBox();
            comboBoxToMonday = new System.Windows.Forms.ComboBox();
            comboBoxFromMonday = new System.Windows.Forms.ComboBox();
            labelTo = new System.Windows.Forms.Label();
            labelFrom = new System.Windows.Forms.Label();
            button24_7 = new System.Windows.Forms.Button();
            panelHints = new System.Windows.Forms.Panel();
            labelStepHint = new System.Windows.Forms.Label();
            labelStepTitle = new System.Windows.Forms.Label();
            panel2EmployeeSelection = new System.Windows.Forms.Panel();
            groupBySupervisorCheckBox = new System.Windows.Forms.CheckBox();
            queueInfoAgentListSplit = new System.Windows.Forms.SplitContainer();
            acdDeviceTree = new System.Windows.Forms.TreeView();
            selectedEmployeeGrid = new DevExpress.XtraGrid.GridControl();
            selectEmployeeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            employeeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            supervisorNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            editEmployee = new System.Windows.Forms.Button();
            removeButton = new System.Windows.Forms.Button();
            includeButton = new System.Windows.Forms.Button();
            availableSelectedLabel = new System.Windows.Forms.Label();
            panel3FixedShifts = new System.Windows.Forms.Panel();
            buttonAssignAllFixedShifts = new System.Windows.Forms.Button();
            buttonDeleteFixedShifts = new System.Windows.Forms.Button();
            buttonAddFixedShift = new System.Windows.Forms.Button();
            gridControlFixedShifts = new DevExpress.XtraGrid.GridControl();
            gridViewFixedShifts = new DevExpress.XtraGrid.Views.Grid.GridView();
            colFShiftAssign = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEditFShifts = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colFShiftTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            colFShiftDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            colFShiftTypicalDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            durationTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            colFShiftMinimumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            timeTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            colFShiftColor = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            panel4FixedBreaksJobs = new System.Windows.Forms.Panel();
            gridControlFixedJobs = new DevExpress.XtraGrid.GridControl();
            gridViewFixedJobs = new DevExpress.XtraGrid.Views.Grid.GridView();
            colFJobTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobIsACD = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobStartFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobColor = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobNote = new DevExpress.XtraGrid.Columns.GridColumn();
            colFJobIsFixed = new DevExpress.XtraGrid.Columns.GridColumn();
            gridControlFixedBreaks = new DevExpress.XtraGrid.GridControl();
            gridViewFixedBreaks = new DevExpress.XtraGrid.Views.Grid.GridView();
            colFBreakTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakTimeWorkedToQualify = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakMinimumStartFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakMaximumEndFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakMinimumTimeBeforeEndOfShift = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakColor = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakNote = new DevExpress.XtraGrid.Columns.GridColumn();
            colFBreakIsFixed = new DevExpress.XtraGrid.Columns.GridColumn();
            buttonDeleteFixedJobs = new System.Windows.Forms.Button();
            buttonAddFixedJob = new System.Windows.Forms.Button();
            buttonDeleteFixedBreaks = new System.Windows.Forms.Button();
            buttonAddFixedBreak = new System.Windows.Forms.Button();
            dataViewFixedJobs = new System.Data.DataView();
            dataViewFixedBreaks = new System.Data.DataView();
            panel6VariableBreaksJobs = new System.Windows.Forms.Panel();
            gridControlVariableJobs = new DevExpress.XtraGrid.GridControl();
            dataViewVariableJobs = new System.Data.DataView();
            gridViewVariableJobs = new DevExpress.XtraGrid.Views.Grid.GridView();
            colVJobTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            colVJobDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            colVJobIsACD = new DevExpress.XtraGrid.Columns.GridColumn();
            colVJobColor = new DevExpress.XtraGrid.Columns.GridColumn();
            colVJobNote = new DevExpress.XtraGrid.Columns.GridColumn();
            buttonAddVariableJobs = new System.Windows.Forms.Button();
            buttonDeleteVariableJobs = new System.Windows.Forms.Button();
            gridControlVariableBreaks = new DevExpress.XtraGrid.GridControl();
            dataViewVariableBreaks = new System.Data.DataView();
            gridViewVariableBreaks = new DevExpress.XtraGrid.Views.Grid.GridView();
            colVBreakTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakTimeWorkedToQualify = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakMinimumStartFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakMaximumEndFromShiftStart = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakMinimumTimeBeforeEndOfShift = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakColor = new DevExpress.XtraGrid.Columns.GridColumn();
            colVBreakNote = new DevExpress.XtraGrid.Columns.GridColumn();
            buttonAddVariableBreaks = new System.Windows.Forms.Button();
            buttonDeleteVariableBreaks = new System.Windows.Forms.Button();
            panelReview = new System.Windows.Forms.Panel();
            panel5VariableShifts = new System.Windows.Forms.Panel();
            gridControlVariableShifts = new DevExpress.XtraGrid.GridControl();
            gridViewVariableShifts = new DevExpress.XtraGrid.Views.Grid.GridView();
            colVIsAssigned = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEditVShifts = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colVShiftTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftMinimumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftTypicalDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftMaximumDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftMinimumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftMaximumStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            colVShiftColor = new DevExpress.XtraGrid.Columns.GridColumn();
            buttonAssignAllVarShifts = new System.Windows.Forms.Button();
            buttonDeleteVariableShifts = new System.Windows.Forms.Button();
            buttonAddVarShifts = new System.Windows.Forms.Button();
            panel8SkillsJobs = new System.Windows.Forms.Panel();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            listBoxSelectorSkills = new jaltaRen.CCS.Client.CustomControls.ListBoxSelector();
            numericUpDownSkillLevel = new System.Windows.Forms.NumericUpDown();
            label14 = new System.Windows.Forms.Label();
            groupBoxSelectJob = new System.Windows.Forms.GroupBox();
            listBoxSelectJobs = new System.Windows.Forms.ListBox();
            panel7BreaksJobsAssignments = new System.Windows.Forms.Panel();
            groupBoxJobs = new System.Windows.Forms.GroupBox();
            gridViewSelectorJobs = new jaltaRen.CCS.Client.CustomControls.GridViewSelector();
            groupBoxBreaks = new System.Windows.Forms.GroupBox();
            gridViewSelectorBreaks = new jaltaRen.CCS.Client.CustomControls.GridViewSelector();
            groupBoxSelectShifts = new System.Windows.Forms.GroupBox();
            dataGridViewSelectShifts = new System.Windows.Forms.DataGridView();
            shiftTypeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            displayNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            minimumDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            typicalDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            maximumDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            minimumStartTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            maximumStartTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            isFixedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            shiftSelectionClonedData = new jaltaRen.CCS.Data.ConfigurationData();
            ((System.ComponentModel.ISupportInitialize)(this.employeeSelectionCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(localConfigurationData)).BeginInit();
            panel0CreateSchedule.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            panel1BusinessHours.SuspendLayout();
            groupBoxBusinessHours.SuspendLayout();
            panelHints.SuspendLayout();
            panel2EmployeeSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(queueInfoAgentListSplit)).BeginInit();
            queueInfoAgentListSplit.Panel1.SuspendLayout();
            queueInfoAgentListSplit.Panel2.SuspendLayout();
            queueInfoAgentListSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(selectedEmployeeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selectEmployeeGridView)).BeginInit();
            panel3FixedShifts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlFixedShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFixedShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditFShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(durationTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(timeTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit1)).BeginInit();
            panel4FixedBreaksJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlFixedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFixedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlFixedBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFixedBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewFixedJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewFixedBreaks)).BeginInit();
            panel6VariableBreaksJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlVariableJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewVariableJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewVariableJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlVariableBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewVariableBreaks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewVariableBreaks)).BeginInit();
            panel5VariableShifts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlVariableShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewVariableShifts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditVShifts)).BeginInit();
            panel8SkillsJobs.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownSkillLevel)).BeginInit();
            groupBoxSelectJob.SuspendLayout();
            panel7BreaksJobsAssignments.SuspendLayout();
            groupBoxJobs.SuspendLayout();
            groupBoxBreaks.SuspendLayout();
            groupBoxSelectShifts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewSelectShifts)).BeginInit();
            dataGridViewSelectShifts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(shiftSelectionClonedData)).BeginInit();
            this.SuspendLayout();
            // 
            // selectedColumn
            // 
            this.selectedColumn.Caption = "Include in schedule";
            this.selectedColumn.ColumnEdit = employeeSelectionCheckEdit;
            this.selectedColumn.FieldName = "IsSelectedEmployee";
            this.selectedColumn.Name = "selectedColumn";
            this.selectedColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.selectedColumn.Visible = true;
            this.selectedColumn.VisibleIndex = 0;
            this.selectedColumn.Width = 103;
            // 
            // employeeSelectionCheckEdit
            // 
            this.employeeSelectionCheckEdit.AllowGrayed = true;
            this.employeeSelectionCheckEdit.AutoHeight = false;
            this.employeeSelectionCheckEdit.Name = "employeeSelectionCheckEdit";
            this.employeeSelectionCheckEdit.CheckedChanged += new System.EventHandler(this.employeeSelectionCheckEdit_CheckedChanged);
            this.employeeSelectionCheckEdit.CheckStateChanged += new System.EventHandler(this.employeeSelectionCheckEdit_CheckStateChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(707, 486);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(626, 486);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Enabled = false;
            this.buttonBack.Location = new System.Drawing.Point(545, 486);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // localConfigurationData
            // 
            localConfigurationData.DataSetName = "ConfigurationData";
            localConfigurationData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel0CreateSchedule
            // 
            panel0CreateSchedule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel0CreateSchedule.Controls.Add(groupBox2);
            panel0CreateSchedule.Controls.Add(m_labelScheduleName);
            panel0CreateSchedule.Controls.Add(newScheduleName);
            panel0CreateSchedule.Controls.Add(groupBox1);
            panel0CreateSchedule.Controls.Add(labelInvalidSchedName);
            panel0CreateSchedule.Location = new System.Drawing.Point(200, 12);
            panel0CreateSchedule.Name = "panel0CreateSchedule";
            panel0CreateSchedule.Size = new System.Drawing.Size(582, 452);
            panel0CreateSchedule.TabIndex = 3;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(radioButtonIsInactiveSchedule);
            groupBox2.Controls.Add(radioButtonIsActiveSchedule);
            groupBox2.Controls.Add(labelActiveSchedule);
            groupBox2.Location = new System.Drawing.Point(17, 200);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(435, 142);
            groupBox2.TabIndex = 22;
            groupBox2.TabStop = false;
            groupBox2.Text = "Active Schedule";
            // 
            // radioButtonIsInactiveSchedule
            // 
            radioButtonIsInactiveSchedule.AutoSize = true;
            radioButtonIsInactiveSchedule.Location = new System.Drawing.Point(6, 42);
            radioButtonIsInactiveSchedule.Name = "radioButtonIsInactiveSchedule";
            radioButtonIsInactiveSchedule.Size = new System.Drawing.Size(253, 17);
            radioButtonIsInactiveSchedule.TabIndex = 11;
            radioButtonIsInactiveSchedule.Text = "This schedule is used for planning purposes only";
            radioButtonIsInactiveSchedule.UseVisualStyleBackColor = true;
            // 
            // radioButtonIsActiveSchedule
            // 
            radioButtonIsActiveSchedule.AutoSize = true;
            radioButtonIsActiveSchedule.Checked = true;
            radioButtonIsActiveSchedule.Location = new System.Drawing.Point(6, 19);
            radioButtonIsActiveSchedule.Name = "radioButtonIsActiveSchedule";
            radioButtonIsActiveSchedule.Size = new System.Drawing.Size(133, 17);
            radioButtonIsActiveSchedule.TabIndex = 10;
            radioButtonIsActiveSchedule.TabStop = true;
            radioButtonIsActiveSchedule.Text = "This schedule is active";
            radioButtonIsActiveSchedule.UseVisualStyleBackColor = true;
            // 
            // labelActiveSchedule
            // 
            labelActiveSchedule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            labelActiveSchedule.Location = new System.Drawing.Point(6, 66);
            labelActiveSchedule.Name = "labelActiveSchedule";
            labelActiveSchedule.Size = new System.Drawing.Size(423, 70);
            labelActiveSchedule.TabIndex = 9;
            labelActiveSchedule.Text = resources.GetString("labelActiveSchedule.Text");
            // 
            // m_labelScheduleName
            // 
            m_labelScheduleName.AutoSize = true;
            m_labelScheduleName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_labelScheduleName.Location = new System.Drawing.Point(17, 16);
            m_labelScheduleName.Name = "m_labelScheduleName";
            m_labelScheduleName.Size = new System.Drawing.Size(81, 13);
            m_labelScheduleName.TabIndex = 19;
            m_labelScheduleName.Text = "Schedule name";
            // 
            // newScheduleName
            // 
            newScheduleName.Location = new System.Drawing.Point(109, 13);
            newScheduleName.Name = "newScheduleName";
            newScheduleName.Size = new System.Drawing.Size(343, 20);
            newScheduleName.TabIndex = 20;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(unboundRadioButton);
            groupBox1.Controls.Add(boundToQueueRadioButton);
            groupBox1.Controls.Add(boundToQueueGroupRadioButton);
            groupBox1.Controls.Add(queueListComboBox);
            groupBox1.Controls.Add(queueGroupListComboBox);
            groupBox1.Location = new System.Drawing.Point(17, 39);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(435, 155);
            groupBox1.TabIndex = 21;
            groupBox1.TabStop = false;
            groupBox1.Text = "Employee association";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(147, 13);
            label1.TabIndex = 15;
            label1.Text = "You can use this schedule for";
            // 
            // unboundRadioButton
            // 
            unboundRadioButton.AutoSize = true;
            unboundRadioButton.Checked = true;
            unboundRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            unboundRadioButton.Location = new System.Drawing.Point(6, 33);
            unboundRadioButton.Name = "unboundRadioButton";
            unboundRadioButton.Size = new System.Drawing.Size(92, 17);
            unboundRadioButton.TabIndex = 10;
            unboundRadioButton.TabStop = true;
            unboundRadioButton.Text = "All employees ";
            unboundRadioButton.UseVisualStyleBackColor = true;
            // 
            // boundToQueueRadioButton
            // 
            boundToQueueRadioButton.AutoSize = true;
            boundToQueueRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            boundToQueueRadioButton.Location = new System.Drawing.Point(6, 102);
            boundToQueueRadioButton.Name = "boundToQueueRadioButton";
            boundToQueueRadioButton.Size = new System.Drawing.Size(228, 17);
            boundToQueueRadioButton.TabIndex = 11;
            boundToQueueRadioButton.Text = "Employees associated with this Queue only";
            boundToQueueRadioButton.UseVisualStyleBackColor = true;
            boundToQueueRadioButton.CheckedChanged += new System.EventHandler(this.boundToQueueRadioButton_CheckedChanged);
            // 
            // boundToQueueGroupRadioButton
            // 
            boundToQueueGroupRadioButton.AutoSize = true;
            boundToQueueGroupRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            boundToQueueGroupRadioButton.Location = new System.Drawing.Point(6, 56);
            boundToQueueGroupRadioButton.Name = "boundToQueueGroupRadioButton";
            boundToQueueGroupRadioButton.Size = new System.Drawing.Size(260, 17);
            boundToQueueGroupRadioButton.TabIndex = 12;
            boundToQueueGroupRadioButton.Text = "Employees associated with this Queue Group only";
            boundToQueueGroupRadioButton.UseVisualStyleBackColor = true;
            boundToQueueGroupRadioButton.CheckedChanged += new System.EventHandler(this.boundToQueueGroupRadioButton_CheckedChanged);
            // 
            // queueListComboBox
            // 
            queueListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            queueListComboBox.Enabled = false;
            queueListComboBox.FormattingEnabled = true;
            queueListComboBox.Location = new System.Drawing.Point(25, 125);
            queueListComboBox.Name = "queueListComboBox";
            queueListComboBox.Size = new System.Drawing.Size(404, 21);
            queueListComboBox.TabIndex = 14;
            // 
            // queueGroupListComboBox
            // 
            queueGroupListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            queueGroupListComboBox.Enabled = false;
            queueGroupListComboBox.FormattingEnabled = true;
            queueGroupListComboBox.Location = new System.Drawing.Point(25, 79);
            queueGroupListComboBox.Name = "queueGroupListComboBox";
            queueGroupListComboBox.Size = new System.Drawing.Size(404, 21);
            queueGroupListComboBox.TabIndex = 13;
            // 
            // labelInvalidSchedName
            // 
            labelInvalidSchedName.ForeColor = System.Drawing.Color.Red;
            labelInvalidSchedName.Location = new System.Drawing.Point(458, 8);
            labelInvalidSchedName.Name = "labelInvalidSchedName";
            labelInvalidSchedName.Size = new System.Drawing.Size(113, 186);
            labelInvalidSchedName.TabIndex = 23;
            labelInvalidSchedName.Visible = false;
            // 
            // panel1BusinessHours
            // 
            panel1BusinessHours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1BusinessHours.Controls.Add(groupBoxBusinessHours);
            panel1BusinessHours.Location = new System.Drawing.Point(200, 12);
            panel1BusinessHours.Name = "panel1BusinessHours";
            panel1BusinessHours.Size = new System.Drawing.Size(582, 452);
            panel1BusinessHours.TabIndex = 5;
            panel1BusinessHours.Visible = false;
            // 
            // groupBoxBusinessHours
            // 
            groupBoxBusinessHours.Controls.Add(annualStartDateTimePicker);
            groupBoxBusinessHours.Controls.Add(label3);
            groupBoxBusinessHours.Controls.Add(comboBoxStartOfScheduleWeek);
            groupBoxBusinessHours.Controls.Add(label2);
            groupBoxBusinessHours.Controls.Add(labelBusinessHours);
            groupBoxBusinessHours.Controls.Add(checkBoxSunday);
            groupBoxBusinessHours.Controls.Add(comboBoxToSunday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromSunday);
            groupBoxBusinessHours.Controls.Add(checkBoxSaturday);
            groupBoxBusinessHours.Controls.Add(comboBoxToSaturday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromSaturday);
            groupBoxBusinessHours.Controls.Add(checkBoxFriday);
            groupBoxBusinessHours.Controls.Add(comboBoxToFriday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromFriday);
            groupBoxBusinessHours.Controls.Add(checkBoxThursday);
            groupBoxBusinessHours.Controls.Add(comboBoxToThursday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromThursday);
            groupBoxBusinessHours.Controls.Add(checkBoxWednesday);
            groupBoxBusinessHours.Controls.Add(comboBoxToWednesday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromWednesday);
            groupBoxBusinessHours.Controls.Add(checkBoxTuesday);
            groupBoxBusinessHours.Controls.Add(comboBoxToTuesday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromTuesday);
            groupBoxBusinessHours.Controls.Add(checkBoxMonday);
            groupBoxBusinessHours.Controls.Add(comboBoxToMonday);
            groupBoxBusinessHours.Controls.Add(comboBoxFromMonday);
            groupBoxBusinessHours.Controls.Add(labelTo);
            groupBoxBusinessHours.Controls.Add(labelFrom);
            groupBoxBusinessHours.Controls.Add(button24_7);
            groupBoxBusinessHours.Location = new System.Drawing.Point(3, 3);
            groupBoxBusinessHours.Name = "groupBoxBusinessHours";
            groupBoxBusinessHours.Size = new System.Drawing.Size(574, 217);
            groupBoxBusinessHours.TabIndex = 2;
            groupBoxBusinessHours.TabStop = false;
            groupBoxBusinessHours.Text = "Business Hours";
            // 
            // annualStartDateTimePicker
            // 
            annualStartDateTimePicker.CustomFormat = "dd MMMM";
            annualStartDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            annualStartDateTimePicker.Location = new System.Drawing.Point(225, 47);
            annualStartDateTimePicker.MaxDate = new System.DateTime(1970, 12, 31, 0, 0, 0, 0);
            annualStartDateTimePicker.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            annualStartDateTimePicker.Name = "annualStartDateTimePicker";
            annualStartDateTimePicker.ShowUpDown = true;
            annualStartDateTimePicker.Size = new System.Drawing.Size(121, 20);
            annualStartDateTimePicker.TabIndex = 37;
            annualStartDateTimePicker.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            annualStartDateTimePicker.ValueChanged += new System.EventHandler(this.annualStartDateTimePicker_ValueChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(4, 53);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(131, 13);
            label3.TabIndex = 36;
            label3.Text = "Annual calendar start date";
            // 
            // comboBoxStartOfScheduleWeek
            // 
            comboBoxStartOfScheduleWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxStartOfScheduleWeek.FormattingEnabled = true;
            comboBoxStartOfScheduleWeek.Items.AddRange(new object[] {
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            comboBoxStartOfScheduleWeek.Location = new System.Drawing.Point(225, 18);
            comboBoxStartOfScheduleWeek.Name = "comboBoxStartOfScheduleWeek";
            comboBoxStartOfScheduleWeek.Size = new System.Drawing.Size(121, 21);
            comboBoxStartOfScheduleWeek.TabIndex = 35;
            comboBoxStartOfScheduleWeek.SelectedIndexChanged += new System.EventHandler(this.comboBoxStartOfScheduleWeek_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(5, 22);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(214, 13);
            label2.TabIndex = 34;
            label2.Text = "Select the day of week the schedule begins";
            // 
            // labelBusinessHours
            // 
            labelBusinessHours.AutoSize = true;
            labelBusinessHours.Location = new System.Drawing.Point(6, 83);
            labelBusinessHours.Name = "labelBusinessHours";
            labelBusinessHours.Size = new System.Drawing.Size(208, 13);
            labelBusinessHours.TabIndex = 33;
            labelBusinessHours.Text = "Select the business hours for this schedule";
            // 
            // checkBoxSunday
            // 
            checkBoxSunday.AutoSize = true;
            checkBoxSunday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxSunday.Location = new System.Drawing.Point(501, 138);
            checkBoxSunday.Name = "checkBoxSunday";
            checkBoxSunday.Size = new System.Drawing.Size(62, 17);
            checkBoxSunday.TabIndex = 32;
            checkBoxSunday.Text = "Sunday";
            checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToSunday
            // 
            comboBoxToSunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToSunday.Enabled = false;
            comboBoxToSunday.FormattingEnabled = true;
            comboBoxToSunday.IntegralHeight = false;
            comboBoxToSunday.Location = new System.Drawing.Point(501, 184);
            comboBoxToSunday.Name = "comboBoxToSunday";
            comboBoxToSunday.Size = new System.Drawing.Size(70, 21);
            comboBoxToSunday.TabIndex = 31;
            // 
            // comboBoxFromSunday
            // 
            comboBoxFromSunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromSunday.Enabled = false;
            comboBoxFromSunday.FormattingEnabled = true;
            comboBoxFromSunday.IntegralHeight = false;
            comboBoxFromSunday.Location = new System.Drawing.Point(501, 157);
            comboBoxFromSunday.Name = "comboBoxFromSunday";
            comboBoxFromSunday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromSunday.TabIndex = 30;
            // 
            // checkBoxSaturday
            // 
            checkBoxSaturday.AutoSize = true;
            checkBoxSaturday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxSaturday.Location = new System.Drawing.Point(425, 138);
            checkBoxSaturday.Name = "checkBoxSaturday";
            checkBoxSaturday.Size = new System.Drawing.Size(68, 17);
            checkBoxSaturday.TabIndex = 29;
            checkBoxSaturday.Text = "Saturday";
            checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToSaturday
            // 
            comboBoxToSaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToSaturday.Enabled = false;
            comboBoxToSaturday.FormattingEnabled = true;
            comboBoxToSaturday.IntegralHeight = false;
            comboBoxToSaturday.Location = new System.Drawing.Point(425, 184);
            comboBoxToSaturday.Name = "comboBoxToSaturday";
            comboBoxToSaturday.Size = new System.Drawing.Size(70, 21);
            comboBoxToSaturday.TabIndex = 28;
            // 
            // comboBoxFromSaturday
            // 
            comboBoxFromSaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromSaturday.Enabled = false;
            comboBoxFromSaturday.FormattingEnabled = true;
            comboBoxFromSaturday.IntegralHeight = false;
            comboBoxFromSaturday.Location = new System.Drawing.Point(425, 157);
            comboBoxFromSaturday.Name = "comboBoxFromSaturday";
            comboBoxFromSaturday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromSaturday.TabIndex = 27;
            // 
            // checkBoxFriday
            // 
            checkBoxFriday.AutoSize = true;
            checkBoxFriday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxFriday.Location = new System.Drawing.Point(349, 138);
            checkBoxFriday.Name = "checkBoxFriday";
            checkBoxFriday.Size = new System.Drawing.Size(54, 17);
            checkBoxFriday.TabIndex = 26;
            checkBoxFriday.Text = "Friday";
            checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToFriday
            // 
            comboBoxToFriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToFriday.Enabled = false;
            comboBoxToFriday.FormattingEnabled = true;
            comboBoxToFriday.IntegralHeight = false;
            comboBoxToFriday.Location = new System.Drawing.Point(349, 184);
            comboBoxToFriday.Name = "comboBoxToFriday";
            comboBoxToFriday.Size = new System.Drawing.Size(70, 21);
            comboBoxToFriday.TabIndex = 25;
            // 
            // comboBoxFromFriday
            // 
            comboBoxFromFriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromFriday.Enabled = false;
            comboBoxFromFriday.FormattingEnabled = true;
            comboBoxFromFriday.IntegralHeight = false;
            comboBoxFromFriday.Location = new System.Drawing.Point(349, 157);
            comboBoxFromFriday.Name = "comboBoxFromFriday";
            comboBoxFromFriday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromFriday.TabIndex = 24;
            // 
            // checkBoxThursday
            // 
            checkBoxThursday.AutoSize = true;
            checkBoxThursday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxThursday.Location = new System.Drawing.Point(273, 138);
            checkBoxThursday.Name = "checkBoxThursday";
            checkBoxThursday.Size = new System.Drawing.Size(70, 17);
            checkBoxThursday.TabIndex = 23;
            checkBoxThursday.Text = "Thursday";
            checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToThursday
            // 
            comboBoxToThursday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToThursday.Enabled = false;
            comboBoxToThursday.FormattingEnabled = true;
            comboBoxToThursday.IntegralHeight = false;
            comboBoxToThursday.Location = new System.Drawing.Point(273, 184);
            comboBoxToThursday.Name = "comboBoxToThursday";
            comboBoxToThursday.Size = new System.Drawing.Size(70, 21);
            comboBoxToThursday.TabIndex = 22;
            // 
            // comboBoxFromThursday
            // 
            comboBoxFromThursday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromThursday.Enabled = false;
            comboBoxFromThursday.FormattingEnabled = true;
            comboBoxFromThursday.IntegralHeight = false;
            comboBoxFromThursday.Location = new System.Drawing.Point(273, 157);
            comboBoxFromThursday.Name = "comboBoxFromThursday";
            comboBoxFromThursday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromThursday.TabIndex = 21;
            // 
            // checkBoxWednesday
            // 
            checkBoxWednesday.AutoSize = true;
            checkBoxWednesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxWednesday.Location = new System.Drawing.Point(191, 137);
            checkBoxWednesday.Name = "checkBoxWednesday";
            checkBoxWednesday.Size = new System.Drawing.Size(83, 17);
            checkBoxWednesday.TabIndex = 20;
            checkBoxWednesday.Text = "Wednesday";
            checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToWednesday
            // 
            comboBoxToWednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToWednesday.Enabled = false;
            comboBoxToWednesday.FormattingEnabled = true;
            comboBoxToWednesday.IntegralHeight = false;
            comboBoxToWednesday.Location = new System.Drawing.Point(191, 183);
            comboBoxToWednesday.Name = "comboBoxToWednesday";
            comboBoxToWednesday.Size = new System.Drawing.Size(70, 21);
            comboBoxToWednesday.TabIndex = 19;
            // 
            // comboBoxFromWednesday
            // 
            comboBoxFromWednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromWednesday.Enabled = false;
            comboBoxFromWednesday.FormattingEnabled = true;
            comboBoxFromWednesday.IntegralHeight = false;
            comboBoxFromWednesday.Location = new System.Drawing.Point(191, 156);
            comboBoxFromWednesday.Name = "comboBoxFromWednesday";
            comboBoxFromWednesday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromWednesday.TabIndex = 18;
            // 
            // checkBoxTuesday
            // 
            checkBoxTuesday.AutoSize = true;
            checkBoxTuesday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxTuesday.Location = new System.Drawing.Point(115, 137);
            checkBoxTuesday.Name = "checkBoxTuesday";
            checkBoxTuesday.Size = new System.Drawing.Size(67, 17);
            checkBoxTuesday.TabIndex = 17;
            checkBoxTuesday.Text = "Tuesday";
            checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToTuesday
            // 
            comboBoxToTuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToTuesday.Enabled = false;
            comboBoxToTuesday.FormattingEnabled = true;
            comboBoxToTuesday.IntegralHeight = false;
            comboBoxToTuesday.Location = new System.Drawing.Point(115, 183);
            comboBoxToTuesday.Name = "comboBoxToTuesday";
            comboBoxToTuesday.Size = new System.Drawing.Size(70, 21);
            comboBoxToTuesday.TabIndex = 16;
            // 
            // comboBoxFromTuesday
            // 
            comboBoxFromTuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromTuesday.Enabled = false;
            comboBoxFromTuesday.FormattingEnabled = true;
            comboBoxFromTuesday.IntegralHeight = false;
            comboBoxFromTuesday.Location = new System.Drawing.Point(115, 156);
            comboBoxFromTuesday.Name = "comboBoxFromTuesday";
            comboBoxFromTuesday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromTuesday.TabIndex = 15;
            // 
            // checkBoxMonday
            // 
            checkBoxMonday.AutoSize = true;
            checkBoxMonday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            checkBoxMonday.Location = new System.Drawing.Point(39, 137);
            checkBoxMonday.Name = "checkBoxMonday";
            checkBoxMonday.Size = new System.Drawing.Size(64, 17);
            checkBoxMonday.TabIndex = 14;
            checkBoxMonday.Text = "Monday";
            checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // comboBoxToMonday
            // 
            comboBoxToMonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxToMonday.Enabled = false;
            comboBoxToMonday.FormattingEnabled = true;
            comboBoxToMonday.IntegralHeight = false;
            comboBoxToMonday.Location = new System.Drawing.Point(39, 183);
            comboBoxToMonday.Name = "comboBoxToMonday";
            comboBoxToMonday.Size = new System.Drawing.Size(70, 21);
            comboBoxToMonday.TabIndex = 13;
            // 
            // comboBoxFromMonday
            // 
            comboBoxFromMonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFromMonday.Enabled = false;
            comboBoxFromMonday.FormattingEnabled = true;
            comboBoxFromMonday.IntegralHeight = false;
            comboBoxFromMonday.Location = new System.Drawing.Point(39, 156);
            comboBoxFromMonday.Name = "comboBoxFromMonday";
            comboBoxFromMonday.Size = new System.Drawing.Size(70, 21);
            comboBoxFromMonday.TabIndex = 12;
            // 
            // labelTo
            // 
            labelTo.AutoSize = true;
            labelTo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            labelTo.Location = new System.Drawing.Point(6, 182);
            labelTo.Name = "labelTo";
            labelTo.Size = new System.Drawing.Size(23, 13);
            labelTo.TabIndex = 2;
            labelTo.Text = "To:";
            // 
            // labelFrom
            // 
            labelFrom.AutoSize = true;
            labelFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            labelFrom.Location = new System.Drawing.Point(6, 157);
            labelFrom.Name = "labelFrom";
            labelFrom.Size = new System.Drawing.Size(33, 13);
            labelFrom.TabIndex = 1;
            labelFrom.Text = "From:";
            // 
            // button24_7
            // 
            button24_7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            button24_7.Location = new System.Drawing.Point(6, 102);
            button24_7.Name = "button24_7";
            button24_7.Size = new System.Drawing.Size(75, 23);
            button24_7.TabIndex = 0;
            button24_7.Text = "Open 24/7";
            button24_7.UseVisualStyleBackColor = true;
            button24_7.Click += new System.EventHandler(this.button24_7_Click);
            // 
            // panelHints
            // 
            panelHints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelHints.Controls.Add(labelStepHint);
            panelHints.Controls.Add(labelStepTitle);
            panelHints.Location = new System.Drawing.Point(12, 12);
            panelHints.Name = "panelHints";
            panelHints.Size = new System.Drawing.Size(182, 452);
            panelHints.TabIndex = 6;
            // 
            // labelStepHint
            // 
            labelStepHint.Location = new System.Drawing.Point(3, 38);
            labelStepHint.Name = "labelStepHint";
            labelStepHint.Size = new System.Drawing.Size(173, 302);
            labelStepHint.TabIndex = 1;
            labelStepHint.Text = "Type a unique, meaningful schedule name.   \r\n\r\nSelect a group of employees to ass" +
    "ociate to the schedule.\r\n\r\nSpecify whether the schedule is active or inactive.";
            // 
            // labelStepTitle
            // 
            labelStepTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            labelStepTitle.Location = new System.Drawing.Point(3, 2);
            labelStepTitle.Name = "labelStepTitle";
            labelStepTitle.Size = new System.Drawing.Size(173, 30);
            labelStepTitle.TabIndex = 0;
            labelStepTitle.Text = "Step 1: Getting started";
            // 
            // panel2EmployeeSelection
            // 
            panel2EmployeeSelection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel2EmployeeSelection.Controls.Add(groupBySupervisorCheckBox);
            panel2EmployeeSelection.Controls.Add(queueInfoAgentListSplit);
            panel2EmployeeSelection.Controls.Add(editEmployee);
            panel2EmployeeSelection.Controls.Add(removeButton);
            panel2EmployeeSelection.Controls.Add(includeButton);
            panel2EmployeeSelection.Controls.Add(availableSelectedLabel);
            panel2EmployeeSelection.Location = new System.Drawing.Point(200, 12);
            panel2EmployeeSelection.Name = "panel2EmployeeSelection";
            panel2EmployeeSelection.Size = new System.Drawing.Size(582, 452);
            panel2EmployeeSelection.TabIndex = 7;
            panel2EmployeeSelection.Visible = false;
            // 
            // groupBySupervisorCheckBox
            // 
            groupBySupervisorCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            groupBySupervisorCheckBox.AutoSize = true;
            groupBySupervisorCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            groupBySupervisorCheckBox.Location = new System.Drawing.Point(451, 3);
            groupBySupervisorCheckBox.Name = "groupBySupervisorCheckBox";
            groupBySupervisorCheckBox.Size = new System.Drawing.Size(120, 17);
            groupBySupervisorCheckBox.TabIndex = 15;
            groupBySupervisorCheckBox.Text = "Group by supervisor";
            groupBySupervisorCheckBox.UseVisualStyleBackColor = true;
            groupBySupervisorCheckBox.CheckedChanged += new System.EventHandler(this.groupBySupervisorCheckBox_CheckedChanged);
            // 
            // queueInfoAgentListSplit
            // 
            queueInfoAgentListSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            queueInfoAgentListSplit.Location = new System.Drawing.Point(0, 20);
            queueInfoAgentListSplit.Name = "queueInfoAgentListSplit";
            // 
            // queueInfoAgentListSplit.Panel1
            // 
            queueInfoAgentListSplit.Panel1.Controls.Add(acdDeviceTree);
            // 
            // queueInfoAgentListSplit.Panel2
            // 
            queueInfoAgentListSplit.Panel2.Controls.Add(selectedEmployeeGrid);
            queueInfoAgentListSplit.Size = new System.Drawing.Size(582, 398);
            queueInfoAgentListSplit.SplitterDistance = 235;
            queueInfoAgentListSplit.TabIndex = 14;
            // 
            // acdDeviceTree
            // 
            acdDeviceTree.Dock = System.Windows.Forms.DockStyle.Fill;
            acdDeviceTree.Location = new System.Drawing.Point(0, 0);
            acdDeviceTree.Name = "acdDeviceTree";
            acdDeviceTree.Size = new System.Drawing.Size(235, 398);
            acdDeviceTree.TabIndex = 0;
            acdDeviceTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.acdDeviceTree_BeforeExpand);
            acdDeviceTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.acdDeviceTree_AfterSelect);
            // 
            // selectedEmployeeGrid
            // 
            selectedEmployeeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            selectedEmployeeGrid.EmbeddedNavigator.Name = "";
            selectedEmployeeGrid.Location = new System.Drawing.Point(0, 0);
            selectedEmployeeGrid.LookAndFeel.SkinName = "The Asphalt World";
            selectedEmployeeGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            selectedEmployeeGrid.MainView = selectEmployeeGridView;
            selectedEmployeeGrid.Name = "selectedEmployeeGrid";
            selectedEmployeeGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            employeeSelectionCheckEdit});
            selectedEmployeeGrid.Size = new System.Drawing.Size(343, 398);
            selectedEmployeeGrid.TabIndex = 0;
            selectedEmployeeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            selectEmployeeGridView});
            // 
            // selectEmployeeGridView
            // 
            selectEmployeeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            selectedColumn,
            employeeNameColumn,
            supervisorNameColumn});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = selectedColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            selectEmployeeGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            selectEmployeeGridView.GridControl = selectedEmployeeGrid;
            selectEmployeeGridView.Name = "selectEmployeeGridView";
            selectEmployeeGridView.OptionsCustomization.AllowColumnMoving = false;
            selectEmployeeGridView.OptionsCustomization.AllowColumnResizing = false;
            selectEmployeeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            selectEmployeeGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            selectEmployeeGridView.OptionsSelection.MultiSelect = true;
            selectEmployeeGridView.OptionsView.ShowGroupPanel = false;
            selectEmployeeGridView.PaintStyleName = "Skin";
            // 
            // employeeNameColumn
            // 
            this.employeeNameColumn.Caption = "Employee name";
            this.employeeNameColumn.FieldName = "EmployeeName";
            this.employeeNameColumn.Name = "employeeNameColumn";
            this.employeeNameColumn.OptionsColumn.AllowEdit = false;
            this.employeeNameColumn.OptionsColumn.ReadOnly = true;
            this.employeeNameColumn.Visible = true;
            this.employeeNameColumn.VisibleIndex = 1;
            this.employeeNameColumn.Width = 219;
            // 
            // supervisorNameColumn
            // 
            this.supervisorNameColumn.Caption = "Supervisor Name";
            this.supervisorNameColumn.FieldName = "SupervisorName";
            this.supervisorNameColumn.Name = "supervisorNameColumn";
            this.supervisorNameColumn.OptionsColumn.AllowEdit = false;
            this.supervisorNameColumn.OptionsColumn.ReadOnly = true;
            // 
            // editEmployee
            // 
            editEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            editEmployee.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            editEmployee.Location = new System.Drawing.Point(333, 424);
            editEmployee.Name = "editEmployee";
            editEmployee.Size = new System.Drawing.Size(82, 23);
            editEmployee.TabIndex = 13;
            editEmployee.Text = "Edit employee";
            editEmployee.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            removeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            removeButton.Location = new System.Drawing.Point(421, 424);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(75, 23);
            removeButton.TabIndex = 12;
            removeButton.Text = "Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += new System.EventHandler(removeButton_Click);
            // 
            // includeButton
            // 
            includeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            includeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            includeButton.Location = new System.Drawing.Point(502, 424);
            includeButton.Name = "includeButton";
            includeButton.Size = new System.Drawing.Size(75, 23);
            includeButton.TabIndex = 11;
            includeButton.Text = "Include";
            includeButton.UseVisualStyleBackColor = true;
            includeButton.Click += new System.EventHandler(includeButton_Click);
            // 
            // availableSelectedLabel
            // 
            availableSelectedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            availableSelectedLabel.AutoSize = true;
            availableSelectedLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            availableSelectedLabel.Location = new System.Drawing.Point(87, 429);
            availableSelectedLabel.Name = "availableSelectedLabel";
            availableSelectedLabel.Size = new System.Drawing.Size(240, 13);
            availableSelectedLabel.TabIndex = 10;
            availableSelectedLabel.Text = "Available agents = 0000, Selected agents = 0000";
            // 
            // panel3FixedShifts
            // 
            panel3FixedShifts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel3FixedShifts.Controls.Add(buttonAssignAllFixedShifts);
            panel3FixedShifts.Controls.Add(buttonDeleteFixedShifts);
            panel3FixedShifts.Controls.Add(buttonAddFixedShift);
            panel3FixedShifts.Controls.Add(gridControlFixedShifts);
            panel3FixedShifts.Location = new System.Drawing.Point(200, 12);
            panel3FixedShifts.Name = "panel3FixedShifts";
            panel3FixedShifts.Size = new System.Drawing.Size(582, 452);
            panel3FixedShifts.TabIndex = 8;
            panel3FixedShifts.Visible = false;
            // 
            // buttonAssignAllFixedShifts
            // 
            buttonAssignAllFixedShifts.Location = new System.Drawing.Point(170, 8);
            buttonAssignAllFixedShifts.Name = "buttonAssignAllFixedShifts";
            buttonAssignAllFixedShifts.Size = new System.Drawing.Size(75, 23);
            buttonAssignAllFixedShifts.TabIndex = 12;
            buttonAssignAllFixedShifts.Text = "Assign all";
            buttonAssignAllFixedShifts.UseVisualStyleBackColor = true;
            buttonAssignAllFixedShifts.Click += new System.EventHandler(this.buttonAssignAllFixedShifts_Click);
            // 
            // buttonDeleteFixedShifts
            // 
            buttonDeleteFixedShifts.Enabled = false;
            buttonDeleteFixedShifts.Location = new System.Drawing.Point(89, 8);
            buttonDeleteFixedShifts.Name = "buttonDeleteFixedShifts";
            buttonDeleteFixedShifts.Size = new System.Drawing.Size(75, 23);
            buttonDeleteFixedShifts.TabIndex = 11;
            buttonDeleteFixedShifts.Text = "Delete";
            buttonDeleteFixedShifts.UseVisualStyleBackColor = true;
            buttonDeleteFixedShifts.Click += new System.EventHandler(this.buttonDeleteFixedShift_Click);
            // 
            // buttonAddFixedShift
            // 
            buttonAddFixedShift.Location = new System.Drawing.Point(9, 8);
            buttonAddFixedShift.Name = "buttonAddFixedShift";
            buttonAddFixedShift.Size = new System.Drawing.Size(75, 23);
            buttonAddFixedShift.TabIndex = 10;
            buttonAddFixedShift.Text = "Add";
            buttonAddFixedShift.UseVisualStyleBackColor = true;
            buttonAddFixedShift.Click += new System.EventHandler(this.buttonAddFixedShift_Click);
            // 
            // gridControlFixedShifts
            // 
            gridControlFixedShifts.EmbeddedNavigator.Name = "";
            gridControlFixedShifts.Location = new System.Drawing.Point(7, 37);
            gridControlFixedShifts.LookAndFeel.SkinName = "The Asphalt World";
            gridControlFixedShifts.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlFixedShifts.MainView = gridViewFixedShifts;
            gridControlFixedShifts.Name = "gridControlFixedShifts";
            gridControlFixedShifts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditFShifts,
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            gridControlFixedShifts.ShowOnlyPredefinedDetails = true;
            gridControlFixedShifts.Size = new System.Drawing.Size(564, 296);
            gridControlFixedShifts.TabIndex = 9;
            gridControlFixedShifts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewFixedShifts});
            // 
            // gridViewFixedShifts
            // 
            gridViewFixedShifts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colFShiftAssign,
            colFShiftTypeID,
            colFShiftDisplayName,
            colFShiftTypicalDuration,
            colFShiftMinimumStartTime,
            colFShiftColor});
            gridViewFixedShifts.GridControl = gridControlFixedShifts;
            gridViewFixedShifts.Name = "gridViewFixedShifts";
            gridViewFixedShifts.OptionsCustomization.AllowColumnMoving = false;
            gridViewFixedShifts.OptionsCustomization.AllowGroup = false;
            gridViewFixedShifts.OptionsView.ColumnAutoWidth = false;
            gridViewFixedShifts.OptionsView.ShowGroupPanel = false;
            gridViewFixedShifts.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewFixedShifts_ShowingEditor);
            gridViewFixedShifts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewFixedShifts_FocusedRowChanged);
            gridViewFixedShifts.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewFixedShifts_CustomUnboundColumnData);
            gridViewFixedShifts.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewFixedShifts_ValidatingEditor);
            // 
            // colFShiftAssign
            // 
            this.colFShiftAssign.Caption = "Assign";
            this.colFShiftAssign.ColumnEdit = this.repositoryItemCheckEditFShifts;
            this.colFShiftAssign.FieldName = "IsAssigned";
            this.colFShiftAssign.Name = "colFShiftAssign";
            this.colFShiftAssign.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colFShiftAssign.Visible = true;
            this.colFShiftAssign.VisibleIndex = 0;
            // 
            // repositoryItemCheckEditFShifts
            // 
            this.repositoryItemCheckEditFShifts.AutoHeight = false;
            this.repositoryItemCheckEditFShifts.Name = "repositoryItemCheckEditFShifts";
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
            this.colFShiftDisplayName.VisibleIndex = 1;
            this.colFShiftDisplayName.Width = c_maxDropDownValue;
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
            this.colFShiftTypicalDuration.VisibleIndex = 3;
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
            this.durationTimeEdit.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.durationTimeEdit_Spin);
            // 
            // colFShiftMinimumStartTime
            // 
            this.colFShiftMinimumStartTime.Caption = "Start time";
            this.colFShiftMinimumStartTime.ColumnEdit = this.timeTimeEdit;
            this.colFShiftMinimumStartTime.FieldName = "colFShiftMinimumStartTime";
            this.colFShiftMinimumStartTime.MinWidth = 75;
            this.colFShiftMinimumStartTime.Name = "colFShiftMinimumStartTime";
            this.colFShiftMinimumStartTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colFShiftMinimumStartTime.Visible = true;
            this.colFShiftMinimumStartTime.VisibleIndex = 2;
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
            this.timeTimeEdit.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.durationTimeEdit_Spin);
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
            this.colFShiftColor.VisibleIndex = 4;
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // panel4FixedBreaksJobs
            // 
            panel4FixedBreaksJobs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel4FixedBreaksJobs.Controls.Add(gridControlFixedJobs);
            panel4FixedBreaksJobs.Controls.Add(gridControlFixedBreaks);
            panel4FixedBreaksJobs.Controls.Add(buttonDeleteFixedJobs);
            panel4FixedBreaksJobs.Controls.Add(buttonAddFixedJob);
            panel4FixedBreaksJobs.Controls.Add(buttonDeleteFixedBreaks);
            panel4FixedBreaksJobs.Controls.Add(buttonAddFixedBreak);
            panel4FixedBreaksJobs.Location = new System.Drawing.Point(200, 12);
            panel4FixedBreaksJobs.Name = "panel4FixedBreaksJobs";
            panel4FixedBreaksJobs.Size = new System.Drawing.Size(582, 452);
            panel4FixedBreaksJobs.TabIndex = 9;
            panel4FixedBreaksJobs.Visible = false;
            // 
            // gridControlFixedJobs
            // 
            gridControlFixedJobs.EmbeddedNavigator.Name = "";
            gridControlFixedJobs.Location = new System.Drawing.Point(10, 204);
            gridControlFixedJobs.LookAndFeel.SkinName = "The Asphalt World";
            gridControlFixedJobs.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlFixedJobs.MainView = gridViewFixedJobs;
            gridControlFixedJobs.Name = "gridControlFixedJobs";
            gridControlFixedJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            gridControlFixedJobs.ShowOnlyPredefinedDetails = true;
            gridControlFixedJobs.Size = new System.Drawing.Size(564, 132);
            gridControlFixedJobs.TabIndex = 17;
            gridControlFixedJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewFixedJobs});
            // 
            // gridViewFixedJobs
            // 
            gridViewFixedJobs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colFJobTypeID,
            colFJobDisplayName,
            colFJobIsACD,
            colFJobStartFromShiftStart,
            colFJobDuration,
            colFJobColor,
            colFJobNote,
            colFJobIsFixed});
            gridViewFixedJobs.GridControl = gridControlFixedJobs;
            gridViewFixedJobs.Name = "gridViewFixedJobs";
            gridViewFixedJobs.OptionsCustomization.AllowColumnMoving = false;
            gridViewFixedJobs.OptionsCustomization.AllowGroup = false;
            gridViewFixedJobs.OptionsView.ColumnAutoWidth = false;
            gridViewFixedJobs.OptionsView.ShowGroupPanel = false;
            gridViewFixedJobs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewFixedJobs_FocusedRowChanged);
            gridViewFixedJobs.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewFixedJobs_CustomUnboundColumnData);
            gridViewFixedJobs.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewFixedJobs_ValidatingEditor);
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
            this.colFJobStartFromShiftStart.Width = 106;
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
            // gridControlFixedBreaks
            // 
            gridControlFixedBreaks.EmbeddedNavigator.Name = "";
            gridControlFixedBreaks.Location = new System.Drawing.Point(9, 37);
            gridControlFixedBreaks.LookAndFeel.SkinName = "The Asphalt World";
            gridControlFixedBreaks.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlFixedBreaks.MainView = gridViewFixedBreaks;
            gridControlFixedBreaks.Name = "gridControlFixedBreaks";
            gridControlFixedBreaks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            gridControlFixedBreaks.ShowOnlyPredefinedDetails = true;
            gridControlFixedBreaks.Size = new System.Drawing.Size(564, 132);
            gridControlFixedBreaks.TabIndex = 13;
            gridControlFixedBreaks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewFixedBreaks});
            // 
            // gridViewFixedBreaks
            // 
            gridViewFixedBreaks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colFBreakTypeID,
            colFBreakDisplayName,
            colFBreakDuration,
            colFBreakIsPaid,
            colFBreakTimeWorkedToQualify,
            colFBreakMinimumStartFromShiftStart,
            colFBreakMaximumEndFromShiftStart,
            colFBreakMinimumTimeBeforeEndOfShift,
            colFBreakColor,
            colFBreakNote,
            colFBreakIsFixed});
            gridViewFixedBreaks.GridControl = gridControlFixedBreaks;
            gridViewFixedBreaks.Name = "gridViewFixedBreaks";
            gridViewFixedBreaks.OptionsCustomization.AllowColumnMoving = false;
            gridViewFixedBreaks.OptionsCustomization.AllowGroup = false;
            gridViewFixedBreaks.OptionsView.ColumnAutoWidth = false;
            gridViewFixedBreaks.OptionsView.ShowGroupPanel = false;
            gridViewFixedBreaks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewFixedBreaks_FocusedRowChanged);
            gridViewFixedBreaks.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewFixedBreaks_CustomUnboundColumnData);
            gridViewFixedBreaks.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewFixedBreaks_ValidatingEditor);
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
            this.colFBreakIsPaid.Caption = "Is paid";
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
            this.colFBreakMinimumStartFromShiftStart.Width = 98;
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
            // buttonDeleteFixedJobs
            // 
            buttonDeleteFixedJobs.Enabled = false;
            buttonDeleteFixedJobs.Location = new System.Drawing.Point(91, 175);
            buttonDeleteFixedJobs.Name = "buttonDeleteFixedJobs";
            buttonDeleteFixedJobs.Size = new System.Drawing.Size(91, 23);
            buttonDeleteFixedJobs.TabIndex = 11;
            buttonDeleteFixedJobs.Text = "Delete job";
            buttonDeleteFixedJobs.UseVisualStyleBackColor = true;
            buttonDeleteFixedJobs.Click += new System.EventHandler(this.buttonDeleteFixedJob_Click);
            // 
            // buttonAddFixedJob
            // 
            buttonAddFixedJob.Location = new System.Drawing.Point(9, 175);
            buttonAddFixedJob.Name = "buttonAddFixedJob";
            buttonAddFixedJob.Size = new System.Drawing.Size(75, 23);
            buttonAddFixedJob.TabIndex = 10;
            buttonAddFixedJob.Text = "Add job";
            buttonAddFixedJob.UseVisualStyleBackColor = true;
            buttonAddFixedJob.Click += new System.EventHandler(this.buttonAddFixedJob_Click);
            // 
            // buttonDeleteFixedBreaks
            // 
            buttonDeleteFixedBreaks.Enabled = false;
            buttonDeleteFixedBreaks.Location = new System.Drawing.Point(91, 8);
            buttonDeleteFixedBreaks.Name = "buttonDeleteFixedBreaks";
            buttonDeleteFixedBreaks.Size = new System.Drawing.Size(91, 23);
            buttonDeleteFixedBreaks.TabIndex = 1;
            buttonDeleteFixedBreaks.Text = "Delete break";
            buttonDeleteFixedBreaks.UseVisualStyleBackColor = true;
            buttonDeleteFixedBreaks.Click += new System.EventHandler(this.buttonDeleteFixedBreak_Click);
            // 
            // buttonAddFixedBreak
            // 
            buttonAddFixedBreak.Location = new System.Drawing.Point(10, 8);
            buttonAddFixedBreak.Name = "buttonAddFixedBreak";
            buttonAddFixedBreak.Size = new System.Drawing.Size(75, 23);
            buttonAddFixedBreak.TabIndex = 0;
            buttonAddFixedBreak.Text = "Add break";
            buttonAddFixedBreak.UseVisualStyleBackColor = true;
            buttonAddFixedBreak.Click += new System.EventHandler(this.buttonAddFixedBreak_Click);
            // 
            // dataViewFixedJobs
            // 
            dataViewFixedJobs.Table = localConfigurationData.tblJobType;
            // 
            // dataViewFixedBreaks
            // 
            dataViewFixedBreaks.Table = localConfigurationData.tblBreakType;
            // 
            // panel6VariableBreaksJobs
            // 
            panel6VariableBreaksJobs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel6VariableBreaksJobs.Controls.Add(gridControlVariableJobs);
            panel6VariableBreaksJobs.Controls.Add(buttonAddVariableJobs);
            panel6VariableBreaksJobs.Controls.Add(buttonDeleteVariableJobs);
            panel6VariableBreaksJobs.Controls.Add(gridControlVariableBreaks);
            panel6VariableBreaksJobs.Controls.Add(buttonAddVariableBreaks);
            panel6VariableBreaksJobs.Controls.Add(buttonDeleteVariableBreaks);
            panel6VariableBreaksJobs.Location = new System.Drawing.Point(200, 12);
            panel6VariableBreaksJobs.Name = "panel6VariableBreaksJobs";
            panel6VariableBreaksJobs.Size = new System.Drawing.Size(582, 452);
            panel6VariableBreaksJobs.TabIndex = 11;
            panel6VariableBreaksJobs.Visible = false;
            // 
            // gridControlVariableJobs
            // 
            gridControlVariableJobs.DataSource = dataViewVariableJobs;
            gridControlVariableJobs.EmbeddedNavigator.Name = "";
            gridControlVariableJobs.Location = new System.Drawing.Point(10, 204);
            gridControlVariableJobs.LookAndFeel.SkinName = "The Asphalt World";
            gridControlVariableJobs.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlVariableJobs.MainView = gridViewVariableJobs;
            gridControlVariableJobs.Name = "gridControlVariableJobs";
            gridControlVariableJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            gridControlVariableJobs.ShowOnlyPredefinedDetails = true;
            gridControlVariableJobs.Size = new System.Drawing.Size(564, 132);
            gridControlVariableJobs.TabIndex = 15;
            gridControlVariableJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewVariableJobs});
            // 
            // dataViewVariableJobs
            // 
            dataViewVariableJobs.Table = localConfigurationData.tblJobType;
            // 
            // gridViewVariableJobs
            // 
            gridViewVariableJobs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colVJobTypeID,
            colVJobDisplayName,
            colVJobIsACD,
            colVJobColor,
            colVJobNote});
            gridViewVariableJobs.GridControl = gridControlVariableJobs;
            gridViewVariableJobs.Name = "gridViewVariableJobs";
            gridViewVariableJobs.OptionsCustomization.AllowColumnMoving = false;
            gridViewVariableJobs.OptionsCustomization.AllowGroup = false;
            gridViewVariableJobs.OptionsView.ColumnAutoWidth = false;
            gridViewVariableJobs.OptionsView.ShowGroupPanel = false;
            gridViewVariableJobs.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewVariableJobs_FocusedRowChanged);
            gridViewVariableJobs.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewVariableJobs_CustomUnboundColumnData);
            gridViewVariableJobs.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewVariableJobs_ValidatingEditor);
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
            // buttonAddVariableJobs
            // 
            buttonAddVariableJobs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonAddVariableJobs.Location = new System.Drawing.Point(9, 175);
            buttonAddVariableJobs.Name = "buttonAddVariableJobs";
            buttonAddVariableJobs.Size = new System.Drawing.Size(78, 23);
            buttonAddVariableJobs.TabIndex = 14;
            buttonAddVariableJobs.Text = "Add job";
            buttonAddVariableJobs.UseVisualStyleBackColor = true;
            buttonAddVariableJobs.Click += new System.EventHandler(this.buttonVariableJobsAdd_Click);
            // 
            // buttonDeleteVariableJobs
            // 
            buttonDeleteVariableJobs.Enabled = false;
            buttonDeleteVariableJobs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonDeleteVariableJobs.Location = new System.Drawing.Point(93, 175);
            buttonDeleteVariableJobs.Name = "buttonDeleteVariableJobs";
            buttonDeleteVariableJobs.Size = new System.Drawing.Size(91, 23);
            buttonDeleteVariableJobs.TabIndex = 13;
            buttonDeleteVariableJobs.Text = "Delete job";
            buttonDeleteVariableJobs.UseVisualStyleBackColor = true;
            buttonDeleteVariableJobs.Click += new System.EventHandler(this.buttonVariableJobsDelete_Click);
            // 
            // gridControlVariableBreaks
            // 
            gridControlVariableBreaks.DataSource = dataViewVariableBreaks;
            gridControlVariableBreaks.EmbeddedNavigator.Name = "";
            gridControlVariableBreaks.Location = new System.Drawing.Point(9, 37);
            gridControlVariableBreaks.LookAndFeel.SkinName = "The Asphalt World";
            gridControlVariableBreaks.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlVariableBreaks.MainView = gridViewVariableBreaks;
            gridControlVariableBreaks.Name = "gridControlVariableBreaks";
            gridControlVariableBreaks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            gridControlVariableBreaks.ShowOnlyPredefinedDetails = true;
            gridControlVariableBreaks.Size = new System.Drawing.Size(564, 132);
            gridControlVariableBreaks.TabIndex = 11;
            gridControlVariableBreaks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewVariableBreaks});
            // 
            // dataViewVariableBreaks
            // 
            dataViewVariableBreaks.Table = localConfigurationData.tblBreakType;
            // 
            // gridViewVariableBreaks
            // 
            gridViewVariableBreaks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colVBreakTypeID,
            colVBreakDisplayName,
            colVBreakDuration,
            colVBreakIsPaid,
            colVBreakTimeWorkedToQualify,
            colVBreakMinimumStartFromShiftStart,
            colVBreakMaximumEndFromShiftStart,
            colVBreakMinimumTimeBeforeEndOfShift,
            colVBreakColor,
            colVBreakNote});
            gridViewVariableBreaks.GridControl = gridControlVariableBreaks;
            gridViewVariableBreaks.Name = "gridViewVariableBreaks";
            gridViewVariableBreaks.OptionsCustomization.AllowColumnMoving = false;
            gridViewVariableBreaks.OptionsCustomization.AllowGroup = false;
            gridViewVariableBreaks.OptionsView.ColumnAutoWidth = false;
            gridViewVariableBreaks.OptionsView.ShowGroupPanel = false;
            gridViewVariableBreaks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewVariableBreaks_FocusedRowChanged);
            gridViewVariableBreaks.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewVariableBreaks_CustomUnboundColumnData);
            gridViewVariableBreaks.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewVariableBreaks_ValidatingEditor);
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
            this.colVBreakMinimumStartFromShiftStart.Width = 146;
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
            this.colVBreakMaximumEndFromShiftStart.Width = 146;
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
            // buttonAddVariableBreaks
            // 
            buttonAddVariableBreaks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonAddVariableBreaks.Location = new System.Drawing.Point(9, 8);
            buttonAddVariableBreaks.Name = "buttonAddVariableBreaks";
            buttonAddVariableBreaks.Size = new System.Drawing.Size(77, 23);
            buttonAddVariableBreaks.TabIndex = 10;
            buttonAddVariableBreaks.Text = "Add break";
            buttonAddVariableBreaks.UseVisualStyleBackColor = true;
            buttonAddVariableBreaks.Click += new System.EventHandler(this.buttonVariableBreaksAdd_Click);
            // 
            // buttonDeleteVariableBreaks
            // 
            buttonDeleteVariableBreaks.Enabled = false;
            buttonDeleteVariableBreaks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonDeleteVariableBreaks.Location = new System.Drawing.Point(92, 8);
            buttonDeleteVariableBreaks.Name = "buttonDeleteVariableBreaks";
            buttonDeleteVariableBreaks.Size = new System.Drawing.Size(91, 23);
            buttonDeleteVariableBreaks.TabIndex = 9;
            buttonDeleteVariableBreaks.Text = "Delete break";
            buttonDeleteVariableBreaks.UseVisualStyleBackColor = true;
            buttonDeleteVariableBreaks.Click += new System.EventHandler(this.buttonDeleteVariableBreak_Click);
            // 
            // panelReview
            // 
            panelReview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelReview.Location = new System.Drawing.Point(200, 12);
            panelReview.Name = "panelReview";
            panelReview.Size = new System.Drawing.Size(582, 343);
            panelReview.TabIndex = 13;
            panelReview.Visible = false;
            // 
            // panel5VariableShifts
            // 
            panel5VariableShifts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel5VariableShifts.Controls.Add(gridControlVariableShifts);
            panel5VariableShifts.Controls.Add(buttonAssignAllVarShifts);
            panel5VariableShifts.Controls.Add(buttonDeleteVariableShifts);
            panel5VariableShifts.Controls.Add(buttonAddVarShifts);
            panel5VariableShifts.Location = new System.Drawing.Point(200, 12);
            panel5VariableShifts.Name = "panel5VariableShifts";
            panel5VariableShifts.Size = new System.Drawing.Size(582, 452);
            panel5VariableShifts.TabIndex = 14;
            panel5VariableShifts.Visible = false;
            // 
            // gridControlVariableShifts
            // 
            gridControlVariableShifts.EmbeddedNavigator.Name = "";
            gridControlVariableShifts.Location = new System.Drawing.Point(7, 37);
            gridControlVariableShifts.LookAndFeel.SkinName = "The Asphalt World";
            gridControlVariableShifts.LookAndFeel.UseDefaultLookAndFeel = false;
            gridControlVariableShifts.MainView = gridViewVariableShifts;
            gridControlVariableShifts.Name = "gridControlVariableShifts";
            gridControlVariableShifts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditVShifts,
            this.repositoryItemColorEdit1,
            this.durationTimeEdit,
            this.timeTimeEdit});
            gridControlVariableShifts.ShowOnlyPredefinedDetails = true;
            gridControlVariableShifts.Size = new System.Drawing.Size(564, 296);
            gridControlVariableShifts.TabIndex = 5;
            gridControlVariableShifts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewVariableShifts});
            // 
            // gridViewVariableShifts
            // 
            this.gridViewVariableShifts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colVIsAssigned,
            this.colVShiftTypeID,
            this.colVShiftDisplayName,
            this.colVShiftMinimumDuration,
            this.colVShiftTypicalDuration,
            this.colVShiftMaximumDuration,
            this.colVShiftMinimumStartTime,
            this.colVShiftMaximumStartTime,
            this.colVShiftColor});
            this.gridViewVariableShifts.GridControl = gridControlVariableShifts;
            this.gridViewVariableShifts.Name = "gridViewVariableShifts";
            this.gridViewVariableShifts.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewVariableShifts.OptionsCustomization.AllowGroup = false;
            this.gridViewVariableShifts.OptionsMenu.EnableColumnMenu = false;
            this.gridViewVariableShifts.OptionsMenu.EnableFooterMenu = false;
            this.gridViewVariableShifts.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewVariableShifts.OptionsView.ColumnAutoWidth = false;
            this.gridViewVariableShifts.OptionsView.ShowGroupPanel = false;
            this.gridViewVariableShifts.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewVariableShifts_ShowingEditor);
            this.gridViewVariableShifts.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewVariableShifts_FocusedRowChanged);
            this.gridViewVariableShifts.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewVariableShifts_CustomUnboundColumnData);
            this.gridViewVariableShifts.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewVariableShifts_ValidatingEditor);
            // 
            // colVIsAssigned
            // 
            this.colVIsAssigned.Caption = "Assign";
            this.colVIsAssigned.ColumnEdit = this.repositoryItemCheckEditVShifts;
            this.colVIsAssigned.FieldName = "IsAssigned";
            this.colVIsAssigned.Name = "colVIsAssigned";
            this.colVIsAssigned.Visible = true;
            this.colVIsAssigned.VisibleIndex = 0;
            // 
            // repositoryItemCheckEditVShifts
            // 
            this.repositoryItemCheckEditVShifts.AutoHeight = false;
            this.repositoryItemCheckEditVShifts.Name = "repositoryItemCheckEditVShifts";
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
            this.colVShiftDisplayName.VisibleIndex = 1;
            this.colVShiftDisplayName.Width = c_maxDropDownValue;
            // 
            // colVShiftMinimumDuration
            // 
            this.colVShiftMinimumDuration.Caption = "Minimum hours";
            this.colVShiftMinimumDuration.ColumnEdit = this.durationTimeEdit;
            this.colVShiftMinimumDuration.FieldName = "colVShiftMinimumDuration";
            this.colVShiftMinimumDuration.MinWidth = c_maxDropDownValue;
            this.colVShiftMinimumDuration.Name = "colVShiftMinimumDuration";
            this.colVShiftMinimumDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMinimumDuration.Visible = true;
            this.colVShiftMinimumDuration.VisibleIndex = 2;
            this.colVShiftMinimumDuration.Width = c_maxDropDownValue;
            // 
            // colVShiftTypicalDuration
            // 
            this.colVShiftTypicalDuration.Caption = "Typical hours";
            this.colVShiftTypicalDuration.ColumnEdit = this.durationTimeEdit;
            this.colVShiftTypicalDuration.FieldName = "colVShiftTypicalDuration";
            this.colVShiftTypicalDuration.MinWidth = c_maxDropDownValue;
            this.colVShiftTypicalDuration.Name = "colVShiftTypicalDuration";
            this.colVShiftTypicalDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftTypicalDuration.Visible = true;
            this.colVShiftTypicalDuration.VisibleIndex = 3;
            this.colVShiftTypicalDuration.Width = c_maxDropDownValue;
            // 
            // colVShiftMaximumDuration
            // 
            this.colVShiftMaximumDuration.Caption = "Maximum hours";
            this.colVShiftMaximumDuration.ColumnEdit = this.durationTimeEdit;
            this.colVShiftMaximumDuration.FieldName = "colVShiftMaximumDuration";
            this.colVShiftMaximumDuration.MinWidth = c_maxDropDownValue;
            this.colVShiftMaximumDuration.Name = "colVShiftMaximumDuration";
            this.colVShiftMaximumDuration.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMaximumDuration.Visible = true;
            this.colVShiftMaximumDuration.VisibleIndex = 4;
            this.colVShiftMaximumDuration.Width = c_maxDropDownValue;
            // 
            // colVShiftMinimumStartTime
            // 
            this.colVShiftMinimumStartTime.Caption = "Minimum start";
            this.colVShiftMinimumStartTime.ColumnEdit = this.timeTimeEdit;
            this.colVShiftMinimumStartTime.FieldName = "colVShiftMinimumStartTime";
            this.colVShiftMinimumStartTime.MinWidth = c_maxDropDownValue;
            this.colVShiftMinimumStartTime.Name = "colVShiftMinimumStartTime";
            this.colVShiftMinimumStartTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMinimumStartTime.Visible = true;
            this.colVShiftMinimumStartTime.VisibleIndex = 5;
            this.colVShiftMinimumStartTime.Width = c_maxDropDownValue;
            // 
            // colVShiftMaximumStartTime
            // 
            this.colVShiftMaximumStartTime.Caption = "Maximum start";
            this.colVShiftMaximumStartTime.ColumnEdit = this.timeTimeEdit;
            this.colVShiftMaximumStartTime.FieldName = "colVShiftMaximumStartTime";
            this.colVShiftMaximumStartTime.MinWidth = c_maxDropDownValue;
            this.colVShiftMaximumStartTime.Name = "colVShiftMaximumStartTime";
            this.colVShiftMaximumStartTime.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colVShiftMaximumStartTime.Visible = true;
            this.colVShiftMaximumStartTime.VisibleIndex = 6;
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
            this.colVShiftColor.VisibleIndex = 7;
            this.colVShiftColor.Width = 52;
            // 
            // buttonAssignAllVarShifts
            // 
            buttonAssignAllVarShifts.Location = new System.Drawing.Point(172, 8);
            buttonAssignAllVarShifts.Name = "buttonAssignAllVarShifts";
            buttonAssignAllVarShifts.Size = new System.Drawing.Size(75, 23);
            buttonAssignAllVarShifts.TabIndex = 2;
            buttonAssignAllVarShifts.Text = "Assign all";
            buttonAssignAllVarShifts.UseVisualStyleBackColor = true;
            buttonAssignAllVarShifts.Click += new System.EventHandler(this.buttonAssignAllVarShifts_Click);
            // 
            // buttonDeleteVariableShifts
            // 
            buttonDeleteVariableShifts.Enabled = false;
            buttonDeleteVariableShifts.Location = new System.Drawing.Point(91, 8);
            buttonDeleteVariableShifts.Name = "buttonDeleteVariableShifts";
            buttonDeleteVariableShifts.Size = new System.Drawing.Size(75, 23);
            buttonDeleteVariableShifts.TabIndex = 1;
            buttonDeleteVariableShifts.Text = "Delete";
            buttonDeleteVariableShifts.UseVisualStyleBackColor = true;
            buttonDeleteVariableShifts.Click += new System.EventHandler(this.buttonDeleteVarShifts_Click);
            // 
            // buttonAddVarShifts
            // 
            buttonAddVarShifts.Location = new System.Drawing.Point(10, 8);
            buttonAddVarShifts.Name = "buttonAddVarShifts";
            buttonAddVarShifts.Size = new System.Drawing.Size(75, 23);
            buttonAddVarShifts.TabIndex = 0;
            buttonAddVarShifts.Text = "Add";
            buttonAddVarShifts.UseVisualStyleBackColor = true;
            buttonAddVarShifts.Click += new System.EventHandler(this.buttonAddVarShifts_Click);
            // 
            // panel8SkillsJobs
            // 
            panel8SkillsJobs.Controls.Add(label7);
            panel8SkillsJobs.Controls.Add(label8);
            panel8SkillsJobs.Controls.Add(groupBox3);
            panel8SkillsJobs.Controls.Add(groupBoxSelectJob);
            panel8SkillsJobs.Location = new System.Drawing.Point(200, 12);
            panel8SkillsJobs.Name = "panel8SkillsJobs";
            panel8SkillsJobs.Size = new System.Drawing.Size(582, 452);
            panel8SkillsJobs.TabIndex = 15;
            panel8SkillsJobs.Visible = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(419, 108);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(50, 13);
            label7.TabIndex = 25;
            label7.Text = "Assigned";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(99, 108);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(50, 13);
            label8.TabIndex = 24;
            label8.Text = "Available";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(listBoxSelectorSkills);
            groupBox3.Controls.Add(numericUpDownSkillLevel);
            groupBox3.Controls.Add(label14);
            groupBox3.Location = new System.Drawing.Point(19, 120);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(544, 290);
            groupBox3.TabIndex = 23;
            groupBox3.TabStop = false;
            groupBox3.Text = "Skills";
            // 
            // listBoxSelectorSkills
            // 
            listBoxSelectorSkills.DisplayMember = "";
            listBoxSelectorSkills.Location = new System.Drawing.Point(6, 16);
            listBoxSelectorSkills.Name = "listBoxSelectorSkills";
            listBoxSelectorSkills.Size = new System.Drawing.Size(528, 242);
            listBoxSelectorSkills.TabIndex = 4;
            listBoxSelectorSkills.TextAssigned = "";
            // 
            // numericUpDownSkillLevel
            // 
            numericUpDownSkillLevel.Enabled = false;
            numericUpDownSkillLevel.Location = new System.Drawing.Point(442, 264);
            numericUpDownSkillLevel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            numericUpDownSkillLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDownSkillLevel.Name = "numericUpDownSkillLevel";
            numericUpDownSkillLevel.Size = new System.Drawing.Size(36, 20);
            numericUpDownSkillLevel.TabIndex = 2;
            numericUpDownSkillLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(355, 266);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(86, 13);
            label14.TabIndex = 3;
            label14.Text = "Skill level for job:";
            // 
            // groupBoxSelectJob
            // 
            groupBoxSelectJob.Controls.Add(listBoxSelectJobs);
            groupBoxSelectJob.Location = new System.Drawing.Point(19, 13);
            groupBoxSelectJob.Name = "groupBoxSelectJob";
            groupBoxSelectJob.Size = new System.Drawing.Size(544, 92);
            groupBoxSelectJob.TabIndex = 22;
            groupBoxSelectJob.TabStop = false;
            groupBoxSelectJob.Text = "Jobs";
            // 
            // listBoxSelectJobs
            // 
            listBoxSelectJobs.FormattingEnabled = true;
            listBoxSelectJobs.Location = new System.Drawing.Point(6, 14);
            listBoxSelectJobs.Name = "listBoxSelectJobs";
            listBoxSelectJobs.Size = new System.Drawing.Size(528, 69);
            listBoxSelectJobs.TabIndex = 5;
            // 
            // panel7BreaksJobsAssignments
            // 
            panel7BreaksJobsAssignments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel7BreaksJobsAssignments.Controls.Add(groupBoxJobs);
            panel7BreaksJobsAssignments.Controls.Add(groupBoxBreaks);
            panel7BreaksJobsAssignments.Controls.Add(groupBoxSelectShifts);
            panel7BreaksJobsAssignments.Location = new System.Drawing.Point(200, 12);
            panel7BreaksJobsAssignments.Name = "panel7BreaksJobsAssignments";
            panel7BreaksJobsAssignments.Size = new System.Drawing.Size(582, 452);
            panel7BreaksJobsAssignments.TabIndex = 16;
            // 
            // groupBoxJobs
            // 
            groupBoxJobs.Controls.Add(gridViewSelectorJobs);
            groupBoxJobs.Location = new System.Drawing.Point(18, 281);
            groupBoxJobs.Name = "groupBoxJobs";
            groupBoxJobs.Size = new System.Drawing.Size(544, 159);
            groupBoxJobs.TabIndex = 22;
            groupBoxJobs.TabStop = false;
            groupBoxJobs.Text = "Jobs";
            // 
            // gridViewSelectorJobs
            // 
            gridViewSelectorJobs.Location = new System.Drawing.Point(6, 14);
            gridViewSelectorJobs.Name = "gridViewSelectorJobs";
            gridViewSelectorJobs.Size = new System.Drawing.Size(528, 141);
            gridViewSelectorJobs.TabIndex = 0;
            gridViewSelectorJobs.TextAssigned = "";
            // 
            // groupBoxBreaks
            // 
            groupBoxBreaks.Controls.Add(gridViewSelectorBreaks);
            groupBoxBreaks.Location = new System.Drawing.Point(18, 118);
            groupBoxBreaks.Name = "groupBoxBreaks";
            groupBoxBreaks.Size = new System.Drawing.Size(544, 159);
            groupBoxBreaks.TabIndex = 21;
            groupBoxBreaks.TabStop = false;
            groupBoxBreaks.Text = "Breaks";
            // 
            // gridViewSelectorBreaks
            // 
            gridViewSelectorBreaks.Location = new System.Drawing.Point(6, 15);
            gridViewSelectorBreaks.Name = "gridViewSelectorBreaks";
            gridViewSelectorBreaks.Size = new System.Drawing.Size(528, 141);
            gridViewSelectorBreaks.TabIndex = 0;
            gridViewSelectorBreaks.TextAssigned = "";
            // 
            // groupBoxSelectShifts
            // 
            groupBoxSelectShifts.Controls.Add(dataGridViewSelectShifts);
            groupBoxSelectShifts.Location = new System.Drawing.Point(18, 11);
            groupBoxSelectShifts.Name = "groupBoxSelectShifts";
            groupBoxSelectShifts.Size = new System.Drawing.Size(544, 101);
            groupBoxSelectShifts.TabIndex = 20;
            groupBoxSelectShifts.TabStop = false;
            groupBoxSelectShifts.Text = "Shifts";
            // 
            // dataGridViewSelectShifts
            // 
            dataGridViewSelectShifts.AllowUserToAddRows = false;
            dataGridViewSelectShifts.AllowUserToDeleteRows = false;
            dataGridViewSelectShifts.AllowUserToResizeColumns = false;
            dataGridViewSelectShifts.AllowUserToResizeRows = false;
            dataGridViewSelectShifts.AutoGenerateColumns = false;
            dataGridViewSelectShifts.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewSelectShifts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewSelectShifts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            shiftTypeIDDataGridViewTextBoxColumn,
            displayNameDataGridViewTextBoxColumn,
            minimumDurationDataGridViewTextBoxColumn,
            typicalDurationDataGridViewTextBoxColumn,
            maximumDurationDataGridViewTextBoxColumn,
            minimumStartTimeDataGridViewTextBoxColumn,
            maximumStartTimeDataGridViewTextBoxColumn,
            colorDataGridViewTextBoxColumn,
            isFixedDataGridViewCheckBoxColumn});
            dataGridViewSelectShifts.DataMember = "tblShiftType";
            dataGridViewSelectShifts.DataSource = shiftSelectionClonedData;
            dataGridViewSelectShifts.Location = new System.Drawing.Point(6, 15);
            dataGridViewSelectShifts.MultiSelect = false;
            dataGridViewSelectShifts.Name = "dataGridViewSelectShifts";
            dataGridViewSelectShifts.ReadOnly = true;
            dataGridViewSelectShifts.RowHeadersVisible = false;
            dataGridViewSelectShifts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridViewSelectShifts.Size = new System.Drawing.Size(528, 79);
            dataGridViewSelectShifts.TabIndex = 0;
            // 
            // shiftTypeIDDataGridViewTextBoxColumn
            // 
            shiftTypeIDDataGridViewTextBoxColumn.DataPropertyName = "ShiftTypeID";
            shiftTypeIDDataGridViewTextBoxColumn.HeaderText = "ShiftTypeID";
            shiftTypeIDDataGridViewTextBoxColumn.Name = "shiftTypeIDDataGridViewTextBoxColumn";
            shiftTypeIDDataGridViewTextBoxColumn.ReadOnly = true;
            shiftTypeIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // displayNameDataGridViewTextBoxColumn
            // 
            displayNameDataGridViewTextBoxColumn.DataPropertyName = "DisplayName";
            displayNameDataGridViewTextBoxColumn.HeaderText = "Name";
            displayNameDataGridViewTextBoxColumn.Name = "displayNameDataGridViewTextBoxColumn";
            displayNameDataGridViewTextBoxColumn.ReadOnly = true;
            displayNameDataGridViewTextBoxColumn.Width = 360;
            // 
            // minimumDurationDataGridViewTextBoxColumn
            // 
            minimumDurationDataGridViewTextBoxColumn.DataPropertyName = "MinimumDuration";
            minimumDurationDataGridViewTextBoxColumn.HeaderText = "MinimumDuration";
            minimumDurationDataGridViewTextBoxColumn.Name = "minimumDurationDataGridViewTextBoxColumn";
            minimumDurationDataGridViewTextBoxColumn.ReadOnly = true;
            minimumDurationDataGridViewTextBoxColumn.Visible = false;
            // 
            // typicalDurationDataGridViewTextBoxColumn
            // 
            typicalDurationDataGridViewTextBoxColumn.DataPropertyName = "TypicalDuration";
            typicalDurationDataGridViewTextBoxColumn.HeaderText = "TypicalDuration";
            typicalDurationDataGridViewTextBoxColumn.Name = "typicalDurationDataGridViewTextBoxColumn";
            typicalDurationDataGridViewTextBoxColumn.ReadOnly = true;
            typicalDurationDataGridViewTextBoxColumn.Visible = false;
            // 
            // maximumDurationDataGridViewTextBoxColumn
            // 
            maximumDurationDataGridViewTextBoxColumn.DataPropertyName = "MaximumDuration";
            maximumDurationDataGridViewTextBoxColumn.HeaderText = "MaximumDuration";
            maximumDurationDataGridViewTextBoxColumn.Name = "maximumDurationDataGridViewTextBoxColumn";
            maximumDurationDataGridViewTextBoxColumn.ReadOnly = true;
            maximumDurationDataGridViewTextBoxColumn.Visible = false;
            // 
            // minimumStartTimeDataGridViewTextBoxColumn
            // 
            minimumStartTimeDataGridViewTextBoxColumn.DataPropertyName = "MinimumStartTime";
            minimumStartTimeDataGridViewTextBoxColumn.HeaderText = "MinimumStartTime";
            minimumStartTimeDataGridViewTextBoxColumn.Name = "minimumStartTimeDataGridViewTextBoxColumn";
            minimumStartTimeDataGridViewTextBoxColumn.ReadOnly = true;
            minimumStartTimeDataGridViewTextBoxColumn.Visible = false;
            // 
            // maximumStartTimeDataGridViewTextBoxColumn
            // 
            maximumStartTimeDataGridViewTextBoxColumn.DataPropertyName = "MaximumStartTime";
            maximumStartTimeDataGridViewTextBoxColumn.HeaderText = "MaximumStartTime";
            maximumStartTimeDataGridViewTextBoxColumn.Name = "maximumStartTimeDataGridViewTextBoxColumn";
            maximumStartTimeDataGridViewTextBoxColumn.ReadOnly = true;
            maximumStartTimeDataGridViewTextBoxColumn.Visible = false;
            // 
            // colorDataGridViewTextBoxColumn
            // 
            colorDataGridViewTextBoxColumn.DataPropertyName = "Color";
            colorDataGridViewTextBoxColumn.HeaderText = "Color";
            colorDataGridViewTextBoxColumn.Name = "colorDataGridViewTextBoxColumn";
            colorDataGridViewTextBoxColumn.ReadOnly = true;
            colorDataGridViewTextBoxColumn.Visible = false;
            // 
            // isFixedDataGridViewCheckBoxColumn
            // 
            isFixedDataGridViewCheckBoxColumn.DataPropertyName = "IsFixed";
            isFixedDataGridViewCheckBoxColumn.HeaderText = "Fixed";
            isFixedDataGridViewCheckBoxColumn.Name = "isFixedDataGridViewCheckBoxColumn";
            isFixedDataGridViewCheckBoxColumn.ReadOnly = true;
            isFixedDataGridViewCheckBoxColumn.Width = 148;
            // 
            // shiftSelectionClonedData
            // 
            this.shiftSelectionClonedData.DataSetName = "ConfigurationData";
            this.shiftSelectionClonedData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ScheduleConfigurationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(794, 521);
            ControlBox = false;
            Controls.Add(panel0CreateSchedule);
            Controls.Add(panel1BusinessHours);
            Controls.Add(this.buttonBack);
            Controls.Add(this.buttonNext);
            Controls.Add(this.buttonCancel);
            Controls.Add(panelHints);
            Controls.Add(panelReview);
            Controls.Add(panel2EmployeeSelection);
            Controls.Add(panel3FixedShifts);
            Controls.Add(panel4FixedBreaksJobs);
            Controls.Add(panel5VariableShifts);
            Controls.Add(panel6VariableBreaksJobs);
            Controls.Add(panel7BreaksJobsAssignments);
            Controls.Add(panel8SkillsJobs);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "ScheduleConfigurationWizard";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Schedule Configuration Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.employeeSelectionCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(localConfigurationData)).EndInit();
            panel0CreateSchedule.ResumeLayout(false);
            panel0CreateSchedule.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1BusinessHours.ResumeLayout(false);
            groupBoxBusinessHours.ResumeLayout(false);
            groupBoxBusinessHours.PerformLayout();
            panelHints.ResumeLayout(false);
            panel2EmployeeSelection.ResumeLayout(false);
            panel2EmployeeSelection.PerformLayout();
            queueInfoAgentListSplit.Panel1.ResumeLayout(false);
            queueInfoAgentListSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(queueInfoAgentListSplit)).EndInit();
            queueInfoAgentListSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(selectedEmployeeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(selectEmployeeGridView)).EndInit();
            panel3FixedShifts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlFixedShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFixedShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditFShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(durationTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(timeTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemColorEdit1)).EndInit();
            panel4FixedBreaksJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlFixedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFixedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlFixedBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewFixedBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewFixedJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewFixedBreaks)).EndInit();
            panel6VariableBreaksJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlVariableJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewVariableJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewVariableJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControlVariableBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataViewVariableBreaks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewVariableBreaks)).EndInit();
            panel5VariableShifts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlVariableShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewVariableShifts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditVShifts)).EndInit();
            panel8SkillsJobs.ResumeLayout(false);
            panel8SkillsJobs.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownSkillLevel)).EndInit();
            groupBoxSelectJob.ResumeLayout(false);
            panel7BreaksJobsAssignments.ResumeLayout(false);
            groupBoxJobs.ResumeLayout(false);
            groupBoxBreaks.ResumeLayout(false);
            groupBoxSelectShifts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridViewSelectShifts)).EndInit();
            dataGridViewSelectShifts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(shiftSelectionClonedData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
