#region namespaces

using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.Properties;

#endregion

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// A page for editing and viewing an employee
    /// </summary>
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        #region methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeePage));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            superToolTip1 = new Syncfusion.Windows.Forms.Tools.SuperToolTip((System.Windows.Forms.Control)null);
            emailTextBox = new System.Windows.Forms.TextBox();
            mPrintLocallyLabel = new System.Windows.Forms.Label();
            mUseEmployeeEmailForDistrubtionLabel = new System.Windows.Forms.Label();
            tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            txtSipAddress = new System.Windows.Forms.TextBox();
            lblSipAddress = new System.Windows.Forms.Label();
            ucSite = new YourSiteExplorer.Controls.EntityCollectionControl();
            ucSecurityRoles = new YourSiteExplorer.Controls.EntityCollectionControl();
            lblSecurityRole = new System.Windows.Forms.Label();
            lblSite = new System.Windows.Forms.Label();
            mDevicesGroupBox = new System.Windows.Forms.GroupBox();
            tlpDevices = new System.Windows.Forms.TableLayoutPanel();
            customSplitButtonVoiceGeneric = new YourSiteExplorer.Controls.CustomSplitButton();
            customSplitButtonAccountcode = new YourSiteExplorer.Controls.CustomSplitButton();
            customSplitButtonChat = new YourSiteExplorer.Controls.CustomSplitButton();
            customSplitButtonExtension = new YourSiteExplorer.Controls.CustomSplitButton();
            customSplitButtonEmail = new YourSiteExplorer.Controls.CustomSplitButton();
            customSplitButtonSMS = new YourSiteExplorer.Controls.CustomSplitButton();
            customSplitButtonFax = new YourSiteExplorer.Controls.CustomSplitButton();
            lblFirstName = new System.Windows.Forms.Label();
            firstNameTextBox = new System.Windows.Forms.TextBox();
            lblLastName = new System.Windows.Forms.Label();
            lastNameTextBox = new System.Windows.Forms.TextBox();
            lblEmail = new System.Windows.Forms.Label();
            lblUsername = new System.Windows.Forms.Label();
            txtUsername = new System.Windows.Forms.TextBox();
            lblPassword = new System.Windows.Forms.Label();
            labelEmployeeID = new System.Windows.Forms.Label();
            reportingTextBox = new System.Windows.Forms.TextBox();
            mLineUriLabel = new System.Windows.Forms.Label();
            txtLineURI = new System.Windows.Forms.TextBox();
            panelPassword = new System.Windows.Forms.Panel();
            btnAdvGeneratePassword = new Syncfusion.Windows.Forms.ButtonAdv();
            txtPassword = new System.Windows.Forms.TextBox();
            checkBoxForceChangePasswordWhenPasswordIsReset = new System.Windows.Forms.CheckBox();
            mLanguageLabel = new System.Windows.Forms.Label();
            mLanguageComboBox = new System.Windows.Forms.ComboBox();
            txtBusinessPhone = new System.Windows.Forms.TextBox();
            lblBusinessPhone = new System.Windows.Forms.Label();
            mHomePhoneLabel = new System.Windows.Forms.Label();
            hiredDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
            mHomePhoneTextBox = new System.Windows.Forms.TextBox();
            label30 = new System.Windows.Forms.Label();
            txtNickname = new System.Windows.Forms.TextBox();
            txtMiddleName = new System.Windows.Forms.TextBox();
            dtDateHired = new System.Windows.Forms.DateTimePicker();
            lblSuffix = new System.Windows.Forms.Label();
            lblHiredDate = new System.Windows.Forms.Label();
            txtSuffix = new System.Windows.Forms.TextBox();
            dtBirthDate = new System.Windows.Forms.DateTimePicker();
            lblMiddleName = new System.Windows.Forms.Label();
            lblNickname = new System.Windows.Forms.Label();
            lblBirthDate = new System.Windows.Forms.Label();
            lblLastNameDetailsTab = new System.Windows.Forms.Label();
            lblFirstNameDetailsTab = new System.Windows.Forms.Label();
            tbLastNameDetailsTab = new System.Windows.Forms.TextBox();
            tbFirstNameDetailsTab = new System.Windows.Forms.TextBox();
            lblPager = new System.Windows.Forms.Label();
            txtPager = new System.Windows.Forms.TextBox();
            mProfileTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mProfileLayoutTable = new System.Windows.Forms.TableLayoutPanel();
            txtECPhone = new System.Windows.Forms.TextBox();
            mEmergencyContactPhoneLabel = new System.Windows.Forms.Label();
            mEmergencyContactRelationshipLabel = new System.Windows.Forms.Label();
            txtECRelationship = new System.Windows.Forms.TextBox();
            mEmergencyContactNameLabel = new System.Windows.Forms.Label();
            txtECName = new System.Windows.Forms.TextBox();
            txtZipPostal = new System.Windows.Forms.TextBox();
            lblZipPostal = new System.Windows.Forms.Label();
            txtCity = new System.Windows.Forms.TextBox();
            lblCountry = new System.Windows.Forms.Label();
            mSelectCountryControl = new YourSiteExplorer.Controls.EntityCollectionControl();
            txtStateProvince = new System.Windows.Forms.TextBox();
            lblStateProvince = new System.Windows.Forms.Label();
            lblCity = new System.Windows.Forms.Label();
            lblStreetAddress = new System.Windows.Forms.Label();
            txtStreetAddress = new System.Windows.Forms.TextBox();
            lblNetworkPrinter = new System.Windows.Forms.Label();
            txtNetworkPrinter = new System.Windows.Forms.TextBox();
            tabWFS = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            tabControlCCS = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            tabCCSGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mWorkforceSchedulingSupervisorGroupBox = new System.Windows.Forms.GroupBox();
            ucSupervisor = new YourSiteExplorer.Controls.EntityCollectionControl();
            mScheduleSupervisorNameLabel = new System.Windows.Forms.Label();
            mIsSupervisorCheckBox = new System.Windows.Forms.CheckBox();
            tabCCSWorkHours = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            groupBox4 = new System.Windows.Forms.GroupBox();
            label7 = new System.Windows.Forms.Label();
            assignedOvertimeListBox = new System.Windows.Forms.ListBox();
            unassignAllOvertimeButton = new System.Windows.Forms.Button();
            assignAllOvertimeButton = new System.Windows.Forms.Button();
            unassignOvertimeButton = new System.Windows.Forms.Button();
            assignOvertimeButton = new System.Windows.Forms.Button();
            availableOvertimeListBox = new System.Windows.Forms.ListBox();
            label6 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            minimumTimeBetweenShiftsTimeSpanEditControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            label5 = new System.Windows.Forms.Label();
            groupBox2 = new System.Windows.Forms.GroupBox();
            maximumYearlyTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            minimumYearlyTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            label25 = new System.Windows.Forms.Label();
            maximumWeeklyTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            label4 = new System.Windows.Forms.Label();
            clearWorkHoursButton = new System.Windows.Forms.Button();
            maximumDailyTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            minimumWeeklyTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            minimumDailyTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            tabCCSPayroll = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            salaryGroupBox = new System.Windows.Forms.GroupBox();
            labelWorkingHours = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            yearlySalaryNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            label9 = new System.Windows.Forms.Label();
            yearlySalaryRadioButton = new System.Windows.Forms.RadioButton();
            hourlySalaryRadioButton = new System.Windows.Forms.RadioButton();
            clearSalaryButton = new System.Windows.Forms.Button();
            hourlySalaryNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            label8 = new System.Windows.Forms.Label();
            payPeriodComboBox = new System.Windows.Forms.ComboBox();
            typicalWeeklyHoursTimeSpanEditControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            salaryPeriodLabel = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            fullTimeRadioButton = new System.Windows.Forms.RadioButton();
            partTimeRadioButton = new System.Windows.Forms.RadioButton();
            tabCCSAvailability = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            label11 = new System.Windows.Forms.Label();
            useAvailabilityCheckBox = new System.Windows.Forms.CheckBox();
            groupBox6 = new System.Windows.Forms.GroupBox();
            removeAvailabilityButton = new System.Windows.Forms.Button();
            availabilityListBox = new System.Windows.Forms.ListBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            fullDayRadioButton = new System.Windows.Forms.RadioButton();
            partDayRadioButton = new System.Windows.Forms.RadioButton();
            newAvailabilityStartTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label13 = new System.Windows.Forms.Label();
            newAvailabilityWorkDayComboBox = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            newAvailabilityEndTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            addNewAvailabilityButton = new System.Windows.Forms.Button();
            tabCCSTimeOff = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            groupBox9 = new System.Windows.Forms.GroupBox();
            groupBox11 = new System.Windows.Forms.GroupBox();
            hoursAvailableTimeSpanEditControl = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            overrideHoursAvailabeCheckBox = new System.Windows.Forms.CheckBox();
            label21 = new System.Windows.Forms.Label();
            availableAsOfDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label12 = new System.Windows.Forms.Label();
            overridePercentHoursWorkedNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            overrideAllowedCarryOverTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            overrideAllowedCarryOverCheckBox = new System.Windows.Forms.CheckBox();
            overridePercentHoursWorkedCheckBox = new System.Windows.Forms.CheckBox();
            overrideTotalHoursAllowedTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            overrideTotalHoursAllowedCheckBox = new System.Windows.Forms.CheckBox();
            label18 = new System.Windows.Forms.Label();
            groupBox8 = new System.Windows.Forms.GroupBox();
            assignedTimeOffListBox = new System.Windows.Forms.ListBox();
            label16 = new System.Windows.Forms.Label();
            unassignAllTimeOffButton = new System.Windows.Forms.Button();
            assignAllTimeOffButton = new System.Windows.Forms.Button();
            unassignTimeOffButton = new System.Windows.Forms.Button();
            assignTimeOffButton = new System.Windows.Forms.Button();
            availableTimeOffListBox = new System.Windows.Forms.ListBox();
            label17 = new System.Windows.Forms.Label();
            groupBox7 = new System.Windows.Forms.GroupBox();
            otherDateForCarryOverDateDateEdit = new System.Windows.Forms.DateTimePicker();
            fixedDateAsCarryOverDateRadioButton = new System.Windows.Forms.RadioButton();
            employeeStartDateAsCarryOverDateRadioButton = new System.Windows.Forms.RadioButton();
            tabCCSSkills = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            groupBox10 = new System.Windows.Forms.GroupBox();
            skillLevelNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            assignedSkillListBox = new System.Windows.Forms.ListBox();
            label22 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            unassignAllSkillButton = new System.Windows.Forms.Button();
            assignAllSkillButton = new System.Windows.Forms.Button();
            unassignSkillButton = new System.Windows.Forms.Button();
            assignSkillButton = new System.Windows.Forms.Button();
            availableSkillListBox = new System.Windows.Forms.ListBox();
            label20 = new System.Windows.Forms.Label();
            mLicensingTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mLicenseOptions = new YourSiteExplorer.Controls.EmployeeLicenseOptions();
            tabControlMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mAdvancedTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            mAdvancedTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            mWorkLoadPicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            mWorkLoadLabel = new System.Windows.Forms.Label();
            mPrintLocallyCheckBox = new System.Windows.Forms.CheckBox();
            mUseEmployeeEmailForDistrubtionCheckBox = new System.Windows.Forms.CheckBox();
            mMaySeeAllQueuesLabel = new System.Windows.Forms.Label();
            mMaySeeAllQueuesCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tlpGeneral.SuspendLayout();
            this.mDevicesGroupBox.SuspendLayout();
            this.tlpDevices.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.mProfileTab.SuspendLayout();
            this.mProfileLayoutTable.SuspendLayout();
            this.tabWFS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlCCS)).BeginInit();
            this.tabControlCCS.SuspendLayout();
            this.tabCCSGeneral.SuspendLayout();
            this.mWorkforceSchedulingSupervisorGroupBox.SuspendLayout();
            this.tabCCSWorkHours.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabCCSPayroll.SuspendLayout();
            this.salaryGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearlySalaryNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hourlySalaryNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabCCSAvailability.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabCCSTimeOff.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overridePercentHoursWorkedNumericUpDown)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabCCSSkills.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skillLevelNumericUpDown)).BeginInit();
            this.mLicensingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.mAdvancedTab.SuspendLayout();
            this.mAdvancedTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tabControlMain);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // superToolTip1
            // 
            this.superToolTip1.InitialDelay = 1000;
            this.superToolTip1.MaxWidth = 350;
            this.superToolTip1.ToolTipDuration = 15;
            // 
            // emailTextBox
            // 
            resources.ApplyResources(this.emailTextBox, "emailTextBox");
            this.emailTextBox.Name = "emailTextBox";
            toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(217, 231, 249);
            toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo1.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.emailTextBox, toolTipInfo1);
            // 
            // mPrintLocallyLabel
            // 
            resources.ApplyResources(this.mPrintLocallyLabel, "mPrintLocallyLabel");
            this.mPrintLocallyLabel.Name = "mPrintLocallyLabel";
            toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Body.Text = resources.GetString("resource.Text1");
            toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.mPrintLocallyLabel, toolTipInfo2);
            // 
            // mUseEmployeeEmailForDistrubtionLabel
            // 
            resources.ApplyResources(this.mUseEmployeeEmailForDistrubtionLabel, "mUseEmployeeEmailForDistrubtionLabel");
            this.mUseEmployeeEmailForDistrubtionLabel.Name = "mUseEmployeeEmailForDistrubtionLabel";
            toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Body.Text = resources.GetString("resource.Text");
            toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
            toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
            this.superToolTip1.SetToolTip(this.mUseEmployeeEmailForDistrubtionLabel, toolTipInfo3);
            // 
            // tlpGeneral
            // 
            resources.ApplyResources(this.tlpGeneral, "tlpGeneral");
            this.tlpGeneral.Controls.Add(this.txtSipAddress, 1, 4);
            this.tlpGeneral.Controls.Add(this.lblSipAddress, 0, 4);
            this.tlpGeneral.Controls.Add(this.ucSite, 1, 12);
            this.tlpGeneral.Controls.Add(this.ucSecurityRoles, 1, 13);
            this.tlpGeneral.Controls.Add(this.lblSecurityRole, 0, 13);
            this.tlpGeneral.Controls.Add(this.lblSite, 0, 12);
            this.tlpGeneral.Controls.Add(this.mDevicesGroupBox, 0, 14);
            this.tlpGeneral.Controls.Add(this.lblFirstName, 0, 0);
            this.tlpGeneral.Controls.Add(this.firstNameTextBox, 1, 0);
            this.tlpGeneral.Controls.Add(this.lblLastName, 0, 1);
            this.tlpGeneral.Controls.Add(this.lastNameTextBox, 1, 1);
            this.tlpGeneral.Controls.Add(this.lblEmail, 0, 5);
            this.tlpGeneral.Controls.Add(this.emailTextBox, 1, 5);
            this.tlpGeneral.Controls.Add(this.lblUsername, 0, 6);
            this.tlpGeneral.Controls.Add(this.txtUsername, 1, 6);
            this.tlpGeneral.Controls.Add(this.lblPassword, 0, 7);
            this.tlpGeneral.Controls.Add(this.labelEmployeeID, 0, 2);
            this.tlpGeneral.Controls.Add(this.reportingTextBox, 1, 2);
            this.tlpGeneral.Controls.Add(this.mLineUriLabel, 0, 3);
            this.tlpGeneral.Controls.Add(this.txtLineURI, 1, 3);
            this.tlpGeneral.Controls.Add(this.panelPassword, 1, 7);
            this.tlpGeneral.Controls.Add(this.checkBoxForceChangePasswordWhenPasswordIsReset, 1, 8);
            this.tlpGeneral.Name = "tlpGeneral";
            // 
            // txtSipAddress
            // 
            resources.ApplyResources(this.txtSipAddress, "txtSipAddress");
            this.txtSipAddress.Name = "txtSipAddress";
            // 
            // lblSipAddress
            // 
            resources.ApplyResources(this.lblSipAddress, "lblSipAddress");
            this.lblSipAddress.Name = "lblSipAddress";
            // 
            // ucSite
            // 
            this.ucSite.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucSite, "ucSite");
            this.ucSite.CustomHandlingOfClear = false;
            this.ucSite.Name = "ucSite";
            this.ucSite.ShowClearButton = false;
            this.ucSite.ShowClearButtonOnDisabled = false;
            this.ucSite.ShowLaunchButton = false;
            this.ucSite.ShowLaunchButtonOnDisabled = false;
            this.ucSite.LaunchSelectionDialog += OnSiteLaunchSelectionDialog;
            // 
            // ucSecurityRoles
            // 
            resources.ApplyResources(this.ucSecurityRoles, "ucSecurityRoles");
            this.ucSecurityRoles.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.ucSecurityRoles.CustomHandlingOfClear = false;
            this.ucSecurityRoles.Name = "ucSecurityRoles";
            this.ucSecurityRoles.ShowClearButton = false;
            this.ucSecurityRoles.ShowClearButtonOnDisabled = false;
            this.ucSecurityRoles.ShowLaunchButton = false;
            this.ucSecurityRoles.ShowLaunchButtonOnDisabled = false;
            this.ucSecurityRoles.LaunchSelectionDialog += OnSecurityRolesLaunchSelectionDialog;
            // 
            // lblSecurityRole
            // 
            resources.ApplyResources(this.lblSecurityRole, "lblSecurityRole");
            this.lblSecurityRole.Name = "lblSecurityRole";
            // 
            // lblSite
            // 
            resources.ApplyResources(this.lblSite, "lblSite");
            this.lblSite.Name = "lblSite";
            // 
            // mDevicesGroupBox
            // 
            resources.ApplyResources(this.mDevicesGroupBox, "mDevicesGroupBox");
            this.tlpGeneral.SetColumnSpan(this.mDevicesGroupBox, 2);
            this.mDevicesGroupBox.Controls.Add(this.tlpDevices);
            this.mDevicesGroupBox.Name = "mDevicesGroupBox";
            this.mDevicesGroupBox.TabStop = false;
            // 
            // tlpDevices
            // 
            resources.ApplyResources(this.tlpDevices, "tlpDevices");
            this.tlpDevices.Controls.Add(this.customSplitButtonVoiceGeneric, 0, 0);
            this.tlpDevices.Controls.Add(this.customSplitButtonAccountcode, 6, 0);
            this.tlpDevices.Controls.Add(this.customSplitButtonChat, 1, 0);
            this.tlpDevices.Controls.Add(this.customSplitButtonExtension, 5, 0);
            this.tlpDevices.Controls.Add(this.customSplitButtonEmail, 2, 0);
            this.tlpDevices.Controls.Add(this.customSplitButtonSMS, 3, 0);
            this.tlpDevices.Controls.Add(this.customSplitButtonFax, 4, 0);
            this.tlpDevices.Name = "tlpDevices";
            // 
            // customSplitButtonVoiceGeneric
            // 
            this.customSplitButtonVoiceGeneric.AllowAssociation = true;
            this.customSplitButtonVoiceGeneric.AllowCreation = true;
            this.customSplitButtonVoiceGeneric.AllowOnlyOneItem = false;
            this.customSplitButtonVoiceGeneric.ButtonEnabled = true;
            this.customSplitButtonVoiceGeneric.ButtonText = "";
            this.customSplitButtonVoiceGeneric.CollectionForContextMenu = null;
            this.customSplitButtonVoiceGeneric.ContextMenuHeaderText = "";
            this.customSplitButtonVoiceGeneric.CustomAssosiateLinkList = null;
            this.customSplitButtonVoiceGeneric.DeviceName = Properties.Resources.VoiceAgent;
            this.customSplitButtonVoiceGeneric.ImageContextmenuHistorical = global::YourSiteExplorer.Properties.Resources.AgentHistorical_ico;
            this.customSplitButtonVoiceGeneric.ImageContextmenuRealtime = global::YourSiteExplorer.Properties.Resources.AgentRealtime_ico;
            this.customSplitButtonVoiceGeneric.ImageMain = global::YourSiteExplorer.Properties.Resources.headset32x32;
            this.customSplitButtonVoiceGeneric.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonVoiceGeneric, "customSplitButtonVoiceGeneric");
            this.customSplitButtonVoiceGeneric.Name = "customSplitButtonVoiceGeneric";
            this.customSplitButtonVoiceGeneric.Node = jaltaRen.Lookup.NodeTypes.Employee;
            this.customSplitButtonVoiceGeneric.ShowCollectionItems = true;
            this.customSplitButtonVoiceGeneric.ShowOnlyDelete = false;
            this.customSplitButtonVoiceGeneric.ToolTipText = "";
            // 
            // customSplitButtonAccountcode
            // 
            this.customSplitButtonAccountcode.AllowAssociation = true;
            this.customSplitButtonAccountcode.AllowCreation = true;
            this.customSplitButtonAccountcode.AllowOnlyOneItem = false;
            this.customSplitButtonAccountcode.ButtonEnabled = true;
            this.customSplitButtonAccountcode.ButtonText = global::YourSiteExplorer.Properties.Resources.AccountCode;
            this.customSplitButtonAccountcode.CollectionForContextMenu = null;
            this.customSplitButtonAccountcode.ContextMenuHeaderText = "";
            this.customSplitButtonAccountcode.CustomAssosiateLinkList = null;
            this.customSplitButtonAccountcode.DeviceName = null;
            this.customSplitButtonAccountcode.ImageContextmenuHistorical = null;
            this.customSplitButtonAccountcode.ImageContextmenuRealtime = global::YourSiteExplorer.Properties.Resources.accountCode16x16;
            this.customSplitButtonAccountcode.ImageMain = global::YourSiteExplorer.Properties.Resources.accountCode32x32;
            this.customSplitButtonAccountcode.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonAccountcode, "customSplitButtonAccountcode");
            this.customSplitButtonAccountcode.Name = "customSplitButtonAccountcode";
            this.customSplitButtonAccountcode.Node = jaltaRen.Lookup.NodeTypes.Employee;
            this.customSplitButtonAccountcode.ShowCollectionItems = true;
            this.customSplitButtonAccountcode.ShowOnlyDelete = false;
            this.customSplitButtonAccountcode.ToolTipText = "";
            // 
            // customSplitButtonChat
            // 
            this.customSplitButtonChat.AllowAssociation = false;
            this.customSplitButtonChat.AllowCreation = false;
            this.customSplitButtonChat.AllowOnlyOneItem = true;
            this.customSplitButtonChat.ButtonEnabled = true;
            this.customSplitButtonChat.ButtonText = "";
            this.customSplitButtonChat.CollectionForContextMenu = null;
            this.customSplitButtonChat.ContextMenuHeaderText = "";
            this.customSplitButtonChat.CustomAssosiateLinkList = null;
            this.customSplitButtonChat.DeviceName = null;
            this.customSplitButtonChat.ImageContextmenuHistorical = null;
            this.customSplitButtonChat.ImageContextmenuRealtime = null;
            this.customSplitButtonChat.ImageMain = global::YourSiteExplorer.Properties.Resources.message32x32;
            this.customSplitButtonChat.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonChat, "customSplitButtonChat");
            this.customSplitButtonChat.Name = "customSplitButtonChat";
            this.customSplitButtonChat.Node = jaltaRen.Lookup.NodeTypes.Chat;
            this.customSplitButtonChat.ShowCollectionItems = false;
            this.customSplitButtonChat.ShowOnlyDelete = true;
            this.customSplitButtonChat.ToolTipText = "";
            // 
            // customSplitButtonExtension
            // 
            this.customSplitButtonExtension.AllowAssociation = true;
            this.customSplitButtonExtension.AllowCreation = true;
            this.customSplitButtonExtension.AllowOnlyOneItem = false;
            this.customSplitButtonExtension.ButtonEnabled = true;
            this.customSplitButtonExtension.ButtonText = global::YourSiteExplorer.Properties.Resources.Extension;
            this.customSplitButtonExtension.CollectionForContextMenu = null;
            this.customSplitButtonExtension.ContextMenuHeaderText = "";
            this.customSplitButtonExtension.CustomAssosiateLinkList = null;
            this.customSplitButtonExtension.DeviceName = null;
            this.customSplitButtonExtension.ImageContextmenuHistorical = global::YourSiteExplorer.Properties.Resources.extensionIcon16x16_Historical;
            this.customSplitButtonExtension.ImageContextmenuRealtime = global::YourSiteExplorer.Properties.Resources.extensionIcon16x16;
            this.customSplitButtonExtension.ImageMain = global::YourSiteExplorer.Properties.Resources.extensionIcon32x32;
            this.customSplitButtonExtension.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonExtension, "customSplitButtonExtension");
            this.customSplitButtonExtension.Name = "customSplitButtonExtension";
            this.customSplitButtonExtension.Node = jaltaRen.Lookup.NodeTypes.Employee;
            this.customSplitButtonExtension.ShowCollectionItems = true;
            this.customSplitButtonExtension.ShowOnlyDelete = false;
            this.customSplitButtonExtension.ToolTipText = "";
            // 
            // customSplitButtonEmail
            // 
            this.customSplitButtonEmail.AllowAssociation = false;
            this.customSplitButtonEmail.AllowCreation = false;
            this.customSplitButtonEmail.AllowOnlyOneItem = true;
            this.customSplitButtonEmail.ButtonEnabled = true;
            this.customSplitButtonEmail.ButtonText = "";
            this.customSplitButtonEmail.CollectionForContextMenu = null;
            this.customSplitButtonEmail.ContextMenuHeaderText = "";
            this.customSplitButtonEmail.CustomAssosiateLinkList = null;
            this.customSplitButtonEmail.DeviceName = null;
            this.customSplitButtonEmail.ImageContextmenuHistorical = null;
            this.customSplitButtonEmail.ImageContextmenuRealtime = null;
            this.customSplitButtonEmail.ImageMain = global::YourSiteExplorer.Properties.Resources.mail32x32;
            this.customSplitButtonEmail.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonEmail, "customSplitButtonEmail");
            this.customSplitButtonEmail.Name = "customSplitButtonEmail";
            this.customSplitButtonEmail.Node = jaltaRen.Lookup.NodeTypes.Email;
            this.customSplitButtonEmail.ShowCollectionItems = false;
            this.customSplitButtonEmail.ShowOnlyDelete = true;
            this.customSplitButtonEmail.ToolTipText = "";
            // 
            // customSplitButtonSMS
            // 
            this.customSplitButtonSMS.AllowAssociation = false;
            this.customSplitButtonSMS.AllowCreation = false;
            this.customSplitButtonSMS.AllowOnlyOneItem = true;
            this.customSplitButtonSMS.ButtonEnabled = true;
            this.customSplitButtonSMS.ButtonText = "";
            this.customSplitButtonSMS.CollectionForContextMenu = null;
            this.customSplitButtonSMS.ContextMenuHeaderText = "";
            this.customSplitButtonSMS.CustomAssosiateLinkList = null;
            this.customSplitButtonSMS.DeviceName = null;
            this.customSplitButtonSMS.ImageContextmenuHistorical = null;
            this.customSplitButtonSMS.ImageContextmenuRealtime = null;
            this.customSplitButtonSMS.ImageMain = global::YourSiteExplorer.Properties.Resources.pda_write32x32;
            this.customSplitButtonSMS.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonSMS, "customSplitButtonSMS");
            this.customSplitButtonSMS.Name = "customSplitButtonSMS";
            this.customSplitButtonSMS.Node = jaltaRen.Lookup.NodeTypes.SMS;
            this.customSplitButtonSMS.ShowCollectionItems = false;
            this.customSplitButtonSMS.ShowOnlyDelete = true;
            this.customSplitButtonSMS.ToolTipText = "";
            // 
            // customSplitButtonFax
            // 
            this.customSplitButtonFax.AllowAssociation = false;
            this.customSplitButtonFax.AllowCreation = false;
            this.customSplitButtonFax.AllowOnlyOneItem = true;
            this.customSplitButtonFax.ButtonEnabled = true;
            this.customSplitButtonFax.ButtonText = "";
            this.customSplitButtonFax.CollectionForContextMenu = null;
            this.customSplitButtonFax.ContextMenuHeaderText = "";
            this.customSplitButtonFax.CustomAssosiateLinkList = null;
            this.customSplitButtonFax.DeviceName = null;
            this.customSplitButtonFax.ImageContextmenuHistorical = null;
            this.customSplitButtonFax.ImageContextmenuRealtime = null;
            this.customSplitButtonFax.ImageMain = global::YourSiteExplorer.Properties.Resources.OpenMedia32x32;
            this.customSplitButtonFax.IsAtPressesState = false;
            resources.ApplyResources(this.customSplitButtonFax, "customSplitButtonFax");
            this.customSplitButtonFax.Name = "customSplitButtonFax";
            this.customSplitButtonFax.Node = jaltaRen.Lookup.NodeTypes.FaxNumber;
            this.customSplitButtonFax.ShowCollectionItems = false;
            this.customSplitButtonFax.ShowOnlyDelete = true;
            this.customSplitButtonFax.ToolTipText = "";
            // 
            // lblFirstName
            // 
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.Name = "lblFirstName";
            // 
            // firstNameTextBox
            // 
            resources.ApplyResources(this.firstNameTextBox, "firstNameTextBox");
            this.firstNameTextBox.Name = "firstNameTextBox";
            // 
            // lblLastName
            // 
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.Name = "lblLastName";
            // 
            // lastNameTextBox
            // 
            resources.ApplyResources(this.lastNameTextBox, "lastNameTextBox");
            this.lastNameTextBox.Name = "lastNameTextBox";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // labelEmployeeID
            // 
            resources.ApplyResources(this.labelEmployeeID, "labelEmployeeID");
            this.labelEmployeeID.Name = "labelEmployeeID";
            // 
            // reportingTextBox
            // 
            resources.ApplyResources(this.reportingTextBox, "reportingTextBox");
            this.reportingTextBox.Name = "reportingTextBox";
            // 
            // mLineUriLabel
            // 
            resources.ApplyResources(this.mLineUriLabel, "mLineUriLabel");
            this.mLineUriLabel.Name = "mLineUriLabel";
            // 
            // txtLineURI
            // 
            resources.ApplyResources(this.txtLineURI, "txtLineURI");
            this.txtLineURI.Name = "txtLineURI";
            // 
            // panelPassword
            // 
            this.panelPassword.Controls.Add(this.btnAdvGeneratePassword);
            this.panelPassword.Controls.Add(this.txtPassword);
            resources.ApplyResources(this.panelPassword, "panelPassword");
            this.panelPassword.Name = "panelPassword";
            // 
            // btnAdvGeneratePassword
            // 
            this.btnAdvGeneratePassword.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnAdvGeneratePassword.BackgroundImage = Properties.Resources.btn_add14x14;
            resources.ApplyResources(this.btnAdvGeneratePassword, "btnAdvGeneratePassword");
            this.btnAdvGeneratePassword.Name = "btnAdvGeneratePassword";
            this.btnAdvGeneratePassword.UseVisualStyle = true;
            this.btnAdvGeneratePassword.Click += new System.EventHandler(this.LaunchGeneratePasswordDialog);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // checkBoxForceChangePasswordWhenPasswordIsReset
            // 
            this.checkBoxForceChangePasswordWhenPasswordIsReset.Checked = true;
            this.checkBoxForceChangePasswordWhenPasswordIsReset.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxForceChangePasswordWhenPasswordIsReset, "checkBoxForceChangePasswordWhenPasswordIsReset");
            this.checkBoxForceChangePasswordWhenPasswordIsReset.Name = "checkBoxForceChangePasswordWhenPasswordIsReset";
            this.checkBoxForceChangePasswordWhenPasswordIsReset.CheckedChanged += new System.EventHandler(this.CheckBoxForceChangePasswordWhenPasswordIsResetChanged);
            // 
            // mLanguageLabel
            // 
            resources.ApplyResources(this.mLanguageLabel, "mLanguageLabel");
            this.mLanguageLabel.Name = "mLanguageLabel";
            // 
            // mLanguageComboBox
            // 
            resources.ApplyResources(this.mLanguageComboBox, "mLanguageComboBox");
            this.mLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mLanguageComboBox.FormattingEnabled = true;
            this.mLanguageComboBox.Name = "mLanguageComboBox";
            // 
            // txtBusinessPhone
            // 
            resources.ApplyResources(this.txtBusinessPhone, "txtBusinessPhone");
            this.txtBusinessPhone.Name = "txtBusinessPhone";
            // 
            // lblBusinessPhone
            // 
            resources.ApplyResources(this.lblBusinessPhone, "lblBusinessPhone");
            this.lblBusinessPhone.Name = "lblBusinessPhone";
            // 
            // mHomePhoneLabel
            // 
            resources.ApplyResources(this.mHomePhoneLabel, "mHomePhoneLabel");
            this.mHomePhoneLabel.Name = "mHomePhoneLabel";
            // 
            // hiredDateDateTimePicker
            // 
            resources.ApplyResources(this.hiredDateDateTimePicker, "hiredDateDateTimePicker");
            this.hiredDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.hiredDateDateTimePicker.Name = "hiredDateDateTimePicker";
            // 
            // mHomePhoneTextBox
            // 
            resources.ApplyResources(this.mHomePhoneTextBox, "mHomePhoneTextBox");
            this.mHomePhoneTextBox.Name = "mHomePhoneTextBox";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // txtNickname
            // 
            resources.ApplyResources(this.txtNickname, "txtNickname");
            this.txtNickname.Name = "txtNickname";
            // 
            // txtMiddleName
            // 
            resources.ApplyResources(this.txtMiddleName, "txtMiddleName");
            this.txtMiddleName.Name = "txtMiddleName";
            // 
            // dtDateHired
            // 
            resources.ApplyResources(this.dtDateHired, "dtDateHired");
            this.dtDateHired.Name = "dtDateHired";
            // 
            // lblSuffix
            // 
            resources.ApplyResources(this.lblSuffix, "lblSuffix");
            this.lblSuffix.Name = "lblSuffix";
            // 
            // lblHiredDate
            // 
            resources.ApplyResources(this.lblHiredDate, "lblHiredDate");
            this.lblHiredDate.Name = "lblHiredDate";
            // 
            // txtSuffix
            // 
            resources.ApplyResources(this.txtSuffix, "txtSuffix");
            this.txtSuffix.Name = "txtSuffix";
            // 
            // dtBirthDate
            // 
            resources.ApplyResources(this.dtBirthDate, "dtBirthDate");
            this.dtBirthDate.Name = "dtBirthDate";
            // 
            // lblMiddleName
            // 
            resources.ApplyResources(this.lblMiddleName, "lblMiddleName");
            this.lblMiddleName.Name = "lblMiddleName";
            // 
            // lblNickname
            // 
            resources.ApplyResources(this.lblNickname, "lblNickname");
            this.lblNickname.Name = "lblNickname";
            // 
            // lblBirthDate
            // 
            resources.ApplyResources(this.lblBirthDate, "lblBirthDate");
            this.lblBirthDate.Name = "lblBirthDate";
            // 
            // lblLastNameDetailsTab
            // 
            resources.ApplyResources(this.lblLastNameDetailsTab, "lblLastNameDetailsTab");
            this.lblLastNameDetailsTab.Name = "lblLastNameDetailsTab";
            // 
            // lblFirstNameDetailsTab
            // 
            resources.ApplyResources(this.lblFirstNameDetailsTab, "lblFirstNameDetailsTab");
            this.lblFirstNameDetailsTab.Name = "lblFirstNameDetailsTab";
            // 
            // tbLastNameDetailsTab
            // 
            resources.ApplyResources(this.tbLastNameDetailsTab, "tbLastNameDetailsTab");
            this.tbLastNameDetailsTab.Name = "tbLastNameDetailsTab";
            // 
            // tbFirstNameDetailsTab
            // 
            resources.ApplyResources(this.tbFirstNameDetailsTab, "tbFirstNameDetailsTab");
            this.tbFirstNameDetailsTab.Name = "tbFirstNameDetailsTab";
            // 
            // lblPager
            // 
            resources.ApplyResources(this.lblPager, "lblPager");
            this.lblPager.Name = "lblPager";
            // 
            // txtPager
            // 
            resources.ApplyResources(this.txtPager, "txtPager");
            this.txtPager.Name = "txtPager";
            // 
            // mProfileTab
            // 
            resources.ApplyResources(this.mProfileTab, "mProfileTab");
            this.mProfileTab.Controls.Add(this.mProfileLayoutTable);
            this.mProfileTab.Image = null;
            this.mProfileTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mProfileTab.Name = "mProfileTab";
            this.mProfileTab.ShowCloseButton = true;
            this.mProfileTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mProfileTab.ThemesEnabled = false;
            // 
            // mProfileLayoutTable
            // 
            resources.ApplyResources(this.mProfileLayoutTable, "mProfileLayoutTable");
            this.mProfileLayoutTable.Controls.Add(this.txtECPhone, 3, 9);
            this.mProfileLayoutTable.Controls.Add(this.mEmergencyContactPhoneLabel, 2, 9);
            this.mProfileLayoutTable.Controls.Add(this.mHomePhoneTextBox, 3, 6);
            this.mProfileLayoutTable.Controls.Add(this.mEmergencyContactRelationshipLabel, 2, 8);
            this.mProfileLayoutTable.Controls.Add(this.txtECRelationship, 3, 8);
            this.mProfileLayoutTable.Controls.Add(this.mEmergencyContactNameLabel, 2, 7);
            this.mProfileLayoutTable.Controls.Add(this.mHomePhoneLabel, 2, 6);
            this.mProfileLayoutTable.Controls.Add(this.txtBusinessPhone, 1, 8);
            this.mProfileLayoutTable.Controls.Add(this.txtECName, 3, 7);
            this.mProfileLayoutTable.Controls.Add(this.mLanguageComboBox, 1, 5);
            this.mProfileLayoutTable.Controls.Add(this.txtZipPostal, 3, 5);
            this.mProfileLayoutTable.Controls.Add(this.txtPager, 1, 9);
            this.mProfileLayoutTable.Controls.Add(this.lblZipPostal, 2, 5);
            this.mProfileLayoutTable.Controls.Add(this.txtCity, 3, 2);
            this.mProfileLayoutTable.Controls.Add(this.lblPager, 0, 9);
            this.mProfileLayoutTable.Controls.Add(this.lblCountry, 2, 4);
            this.mProfileLayoutTable.Controls.Add(this.mSelectCountryControl, 3, 4);
            this.mProfileLayoutTable.Controls.Add(this.lblBusinessPhone, 0, 8);
            this.mProfileLayoutTable.Controls.Add(this.mLanguageLabel, 0, 5);
            this.mProfileLayoutTable.Controls.Add(this.txtStateProvince, 3, 3);
            this.mProfileLayoutTable.Controls.Add(this.lblStateProvince, 2, 3);
            this.mProfileLayoutTable.Controls.Add(this.hiredDateDateTimePicker, 3, 10);
            this.mProfileLayoutTable.Controls.Add(this.lblCity, 2, 2);
            this.mProfileLayoutTable.Controls.Add(this.lblFirstNameDetailsTab, 0, 0);
            this.mProfileLayoutTable.Controls.Add(this.lblStreetAddress, 2, 0);
            this.mProfileLayoutTable.Controls.Add(this.dtDateHired, 1, 7);
            this.mProfileLayoutTable.Controls.Add(this.tbFirstNameDetailsTab, 1, 0);
            this.mProfileLayoutTable.Controls.Add(this.lblHiredDate, 0, 7);
            this.mProfileLayoutTable.Controls.Add(this.label30, 2, 10);
            this.mProfileLayoutTable.Controls.Add(this.dtBirthDate, 1, 6);
            this.mProfileLayoutTable.Controls.Add(this.lblMiddleName, 0, 1);
            this.mProfileLayoutTable.Controls.Add(this.lblBirthDate, 0, 6);
            this.mProfileLayoutTable.Controls.Add(this.txtMiddleName, 1, 1);
            this.mProfileLayoutTable.Controls.Add(this.lblLastNameDetailsTab, 0, 2);
            this.mProfileLayoutTable.Controls.Add(this.tbLastNameDetailsTab, 1, 2);
            this.mProfileLayoutTable.Controls.Add(this.lblSuffix, 0, 3);
            this.mProfileLayoutTable.Controls.Add(this.txtNickname, 1, 4);
            this.mProfileLayoutTable.Controls.Add(this.txtSuffix, 1, 3);
            this.mProfileLayoutTable.Controls.Add(this.lblNickname, 0, 4);
            this.mProfileLayoutTable.Controls.Add(this.txtStreetAddress, 3, 0);
            this.mProfileLayoutTable.Name = "mProfileLayoutTable";
            // 
            // txtECPhone
            // 
            resources.ApplyResources(this.txtECPhone, "txtECPhone");
            this.txtECPhone.Name = "txtECPhone";
            // 
            // mEmergencyContactPhoneLabel
            // 
            resources.ApplyResources(this.mEmergencyContactPhoneLabel, "mEmergencyContactPhoneLabel");
            this.mEmergencyContactPhoneLabel.Name = "mEmergencyContactPhoneLabel";
            // 
            // mEmergencyContactRelationshipLabel
            // 
            resources.ApplyResources(this.mEmergencyContactRelationshipLabel, "mEmergencyContactRelationshipLabel");
            this.mEmergencyContactRelationshipLabel.Name = "mEmergencyContactRelationshipLabel";
            // 
            // txtECRelationship
            // 
            resources.ApplyResources(this.txtECRelationship, "txtECRelationship");
            this.txtECRelationship.Name = "txtECRelationship";
            // 
            // mEmergencyContactNameLabel
            // 
            resources.ApplyResources(this.mEmergencyContactNameLabel, "mEmergencyContactNameLabel");
            this.mEmergencyContactNameLabel.Name = "mEmergencyContactNameLabel";
            // 
            // txtECName
            // 
            resources.ApplyResources(this.txtECName, "txtECName");
            this.txtECName.Name = "txtECName";
            // 
            // txtZipPostal
            // 
            resources.ApplyResources(this.txtZipPostal, "txtZipPostal");
            this.txtZipPostal.Name = "txtZipPostal";
            // 
            // lblZipPostal
            // 
            resources.ApplyResources(this.lblZipPostal, "lblZipPostal");
            this.lblZipPostal.Name = "lblZipPostal";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";
            // 
            // mSelectCountryControl
            // 
            this.mSelectCountryControl.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mSelectCountryControl, "mSelectCountryControl");
            this.mSelectCountryControl.CustomHandlingOfClear = false;
            this.mSelectCountryControl.Name = "mSelectCountryControl";
            this.mSelectCountryControl.ShowClearButton = false;
            this.mSelectCountryControl.ShowClearButtonOnDisabled = false;
            this.mSelectCountryControl.ShowLaunchButton = false;
            this.mSelectCountryControl.ShowLaunchButtonOnDisabled = false;
            this.mSelectCountryControl.Tag = "Country";
            this.mSelectCountryControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCountrySelectionDialog);
            // 
            // txtStateProvince
            // 
            resources.ApplyResources(this.txtStateProvince, "txtStateProvince");
            this.txtStateProvince.Name = "txtStateProvince";
            // 
            // lblStateProvince
            // 
            resources.ApplyResources(this.lblStateProvince, "lblStateProvince");
            this.lblStateProvince.Name = "lblStateProvince";
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Name = "lblCity";
            // 
            // lblStreetAddress
            // 
            resources.ApplyResources(this.lblStreetAddress, "lblStreetAddress");
            this.lblStreetAddress.Name = "lblStreetAddress";
            this.mProfileLayoutTable.SetRowSpan(this.lblStreetAddress, 2);
            // 
            // txtStreetAddress
            // 
            resources.ApplyResources(this.txtStreetAddress, "txtStreetAddress");
            this.txtStreetAddress.Name = "txtStreetAddress";
            this.mProfileLayoutTable.SetRowSpan(this.txtStreetAddress, 2);
            // 
            // lblNetworkPrinter
            // 
            resources.ApplyResources(this.lblNetworkPrinter, "lblNetworkPrinter");
            this.lblNetworkPrinter.Name = "lblNetworkPrinter";
            // 
            // txtNetworkPrinter
            // 
            resources.ApplyResources(this.txtNetworkPrinter, "txtNetworkPrinter");
            this.txtNetworkPrinter.Name = "txtNetworkPrinter";
            // 
            // tabWFS
            // 
            resources.ApplyResources(this.tabWFS, "tabWFS");
            this.tabWFS.Controls.Add(this.tabControlCCS);
            this.tabWFS.Image = null;
            this.tabWFS.ImageSize = new System.Drawing.Size(16, 16);
            this.tabWFS.Name = "tabWFS";
            this.tabWFS.ShowCloseButton = true;
            this.tabWFS.TabBackColor = System.Drawing.Color.Transparent;
            this.tabWFS.ThemesEnabled = false;
            // 
            // tabControlCCS
            // 
            resources.ApplyResources(this.tabControlCCS, "tabControlCCS");
            this.tabControlCCS.Controls.Add(this.tabCCSGeneral);
            this.tabControlCCS.Controls.Add(this.tabCCSWorkHours);
            this.tabControlCCS.Controls.Add(this.tabCCSPayroll);
            this.tabControlCCS.Controls.Add(this.tabCCSAvailability);
            this.tabControlCCS.Controls.Add(this.tabCCSTimeOff);
            this.tabControlCCS.Controls.Add(this.tabCCSSkills);
            this.tabControlCCS.FixedSingleBorderColor = System.Drawing.Color.Transparent;
            this.tabControlCCS.FocusOnTabClick = false;
            this.tabControlCCS.HotTrack = true;
            this.tabControlCCS.Name = "tabControlCCS";
            this.tabControlCCS.RotateTextWhenVertical = true;
            this.tabControlCCS.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.tabControlCCS.SelectedIndexChanged += new System.EventHandler(this.OnTabControlCcsSelectedIndexChanged);
            // 
            // tabCCSGeneral
            // 
            resources.ApplyResources(this.tabCCSGeneral, "tabCCSGeneral");
            this.tabCCSGeneral.Controls.Add(this.mWorkforceSchedulingSupervisorGroupBox);
            this.tabCCSGeneral.Image = null;
            this.tabCCSGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCCSGeneral.Name = "tabCCSGeneral";
            this.tabCCSGeneral.ShowCloseButton = true;
            this.tabCCSGeneral.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCCSGeneral.ThemesEnabled = false;
            // 
            // mWorkforceSchedulingSupervisorGroupBox
            // 
            this.mWorkforceSchedulingSupervisorGroupBox.Controls.Add(this.ucSupervisor);
            this.mWorkforceSchedulingSupervisorGroupBox.Controls.Add(this.mScheduleSupervisorNameLabel);
            this.mWorkforceSchedulingSupervisorGroupBox.Controls.Add(this.mIsSupervisorCheckBox);
            resources.ApplyResources(this.mWorkforceSchedulingSupervisorGroupBox, "mWorkforceSchedulingSupervisorGroupBox");
            this.mWorkforceSchedulingSupervisorGroupBox.Name = "mWorkforceSchedulingSupervisorGroupBox";
            this.mWorkforceSchedulingSupervisorGroupBox.TabStop = false;
            // 
            // ucSupervisor
            // 
            this.ucSupervisor.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucSupervisor, "ucSupervisor");
            this.ucSupervisor.CustomHandlingOfClear = false;
            this.ucSupervisor.Name = "ucSupervisor";
            this.ucSupervisor.ShowClearButton = false;
            this.ucSupervisor.ShowClearButtonOnDisabled = false;
            this.ucSupervisor.ShowLaunchButton = false;
            this.ucSupervisor.ShowLaunchButtonOnDisabled = false;
            this.ucSupervisor.LaunchSelectionDialog += new System.EventHandler(this.OnSupervisorLaunchSelectionDialog);
            // 
            // mScheduleSupervisorNameLabel
            // 
            resources.ApplyResources(this.mScheduleSupervisorNameLabel, "mScheduleSupervisorNameLabel");
            this.mScheduleSupervisorNameLabel.Name = "mScheduleSupervisorNameLabel";
            // 
            // mIsSupervisorCheckBox
            // 
            resources.ApplyResources(this.mIsSupervisorCheckBox, "mIsSupervisorCheckBox");
            this.mIsSupervisorCheckBox.Name = "mIsSupervisorCheckBox";
            this.mIsSupervisorCheckBox.UseVisualStyleBackColor = true;
            // 
            // tabCCSWorkHours
            // 
            resources.ApplyResources(this.tabCCSWorkHours, "tabCCSWorkHours");
            this.tabCCSWorkHours.Controls.Add(this.groupBox4);
            this.tabCCSWorkHours.Controls.Add(this.groupBox3);
            this.tabCCSWorkHours.Controls.Add(this.groupBox2);
            this.tabCCSWorkHours.Image = null;
            this.tabCCSWorkHours.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCCSWorkHours.Name = "tabCCSWorkHours";
            this.tabCCSWorkHours.ShowCloseButton = true;
            this.tabCCSWorkHours.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCCSWorkHours.ThemesEnabled = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.assignedOvertimeListBox);
            this.groupBox4.Controls.Add(this.unassignAllOvertimeButton);
            this.groupBox4.Controls.Add(this.assignAllOvertimeButton);
            this.groupBox4.Controls.Add(this.unassignOvertimeButton);
            this.groupBox4.Controls.Add(this.assignOvertimeButton);
            this.groupBox4.Controls.Add(this.availableOvertimeListBox);
            this.groupBox4.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // assignedOvertimeListBox
            // 
            this.assignedOvertimeListBox.DisplayMember = "DisplayName";
            this.assignedOvertimeListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.assignedOvertimeListBox.FormattingEnabled = true;
            resources.ApplyResources(this.assignedOvertimeListBox, "assignedOvertimeListBox");
            this.assignedOvertimeListBox.Name = "assignedOvertimeListBox";
            this.assignedOvertimeListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.assignedOvertimeListBox.ValueMember = "OvertimeID";
            this.assignedOvertimeListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAssignedOvertimeListBoxDrawItem);
            this.assignedOvertimeListBox.SelectedIndexChanged += new System.EventHandler(this.OnAssignedOvertimeListBoxSelectedIndexChanged);
            // 
            // unassignAllOvertimeButton
            // 
            resources.ApplyResources(this.unassignAllOvertimeButton, "unassignAllOvertimeButton");
            this.unassignAllOvertimeButton.Name = "unassignAllOvertimeButton";
            this.unassignAllOvertimeButton.UseVisualStyleBackColor = true;
            this.unassignAllOvertimeButton.Click += new System.EventHandler(this.OnUnassignAllOvertimeButtonClick);
            // 
            // assignAllOvertimeButton
            // 
            resources.ApplyResources(this.assignAllOvertimeButton, "assignAllOvertimeButton");
            this.assignAllOvertimeButton.Name = "assignAllOvertimeButton";
            this.assignAllOvertimeButton.UseVisualStyleBackColor = true;
            this.assignAllOvertimeButton.Click += new System.EventHandler(this.OnAssignAllOvertimeButtonClick);
            // 
            // unassignOvertimeButton
            // 
            resources.ApplyResources(this.unassignOvertimeButton, "unassignOvertimeButton");
            this.unassignOvertimeButton.Name = "unassignOvertimeButton";
            this.unassignOvertimeButton.UseVisualStyleBackColor = true;
            this.unassignOvertimeButton.Click += new System.EventHandler(this.OnUnassignOvertimeButtonClick);
            // 
            // assignOvertimeButton
            // 
            resources.ApplyResources(this.assignOvertimeButton, "assignOvertimeButton");
            this.assignOvertimeButton.Name = "assignOvertimeButton";
            this.assignOvertimeButton.UseVisualStyleBackColor = true;
            this.assignOvertimeButton.Click += new System.EventHandler(this.OnAssignOvertimeButtonClick);
            // 
            // availableOvertimeListBox
            // 
            this.availableOvertimeListBox.DisplayMember = "DisplayName";
            this.availableOvertimeListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.availableOvertimeListBox.FormattingEnabled = true;
            resources.ApplyResources(this.availableOvertimeListBox, "availableOvertimeListBox");
            this.availableOvertimeListBox.Name = "availableOvertimeListBox";
            this.availableOvertimeListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.availableOvertimeListBox.ValueMember = "OvertimeID";
            this.availableOvertimeListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAvailableOvertimeListBoxDrawItem);
            this.availableOvertimeListBox.SelectedIndexChanged += new System.EventHandler(this.OnAvailableOvertimeListBoxSelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.minimumTimeBetweenShiftsTimeSpanEditControl);
            this.groupBox3.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // minimumTimeBetweenShiftsTimeSpanEditControl
            // 
            this.minimumTimeBetweenShiftsTimeSpanEditControl.BackColor = System.Drawing.Color.White;
            this.minimumTimeBetweenShiftsTimeSpanEditControl.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.minimumTimeBetweenShiftsTimeSpanEditControl, "minimumTimeBetweenShiftsTimeSpanEditControl");
            this.minimumTimeBetweenShiftsTimeSpanEditControl.MaximumValue = System.TimeSpan.Parse("28.00:00:00");
            this.minimumTimeBetweenShiftsTimeSpanEditControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.minimumTimeBetweenShiftsTimeSpanEditControl.Name = "minimumTimeBetweenShiftsTimeSpanEditControl";
            this.minimumTimeBetweenShiftsTimeSpanEditControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.minimumTimeBetweenShiftsTimeSpanEditControl.Value = System.TimeSpan.Parse("00:00:00");
            this.minimumTimeBetweenShiftsTimeSpanEditControl.ValueChanged += new System.EventHandler(this.OnMinimumTimeBetweenShiftsTimeSpanEditControlValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.maximumYearlyTimeSpanEdit);
            this.groupBox2.Controls.Add(this.minimumYearlyTimeSpanEdit);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.maximumWeeklyTimeSpanEdit);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.clearWorkHoursButton);
            this.groupBox2.Controls.Add(this.maximumDailyTimeSpanEdit);
            this.groupBox2.Controls.Add(this.minimumWeeklyTimeSpanEdit);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.minimumDailyTimeSpanEdit);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // maximumYearlyTimeSpanEdit
            // 
            this.maximumYearlyTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.maximumYearlyTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.maximumYearlyTimeSpanEdit, "maximumYearlyTimeSpanEdit");
            this.maximumYearlyTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("365.00:00:00");
            this.maximumYearlyTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.maximumYearlyTimeSpanEdit.Name = "maximumYearlyTimeSpanEdit";
            this.maximumYearlyTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.maximumYearlyTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.maximumYearlyTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnMaximumYearlyTimeSpanEditValueChanged);
            // 
            // minimumYearlyTimeSpanEdit
            // 
            this.minimumYearlyTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.minimumYearlyTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.minimumYearlyTimeSpanEdit, "minimumYearlyTimeSpanEdit");
            this.minimumYearlyTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("365.00:00:00");
            this.minimumYearlyTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.minimumYearlyTimeSpanEdit.Name = "minimumYearlyTimeSpanEdit";
            this.minimumYearlyTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.minimumYearlyTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.minimumYearlyTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnMinimumYearlyTimeSpanEditValueChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // maximumWeeklyTimeSpanEdit
            // 
            this.maximumWeeklyTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.maximumWeeklyTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.maximumWeeklyTimeSpanEdit, "maximumWeeklyTimeSpanEdit");
            this.maximumWeeklyTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("7.00:00:00");
            this.maximumWeeklyTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.maximumWeeklyTimeSpanEdit.Name = "maximumWeeklyTimeSpanEdit";
            this.maximumWeeklyTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.maximumWeeklyTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.maximumWeeklyTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnMaximumWeeklyTimeSpanEditValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // clearWorkHoursButton
            // 
            resources.ApplyResources(this.clearWorkHoursButton, "clearWorkHoursButton");
            this.clearWorkHoursButton.Name = "clearWorkHoursButton";
            this.clearWorkHoursButton.UseVisualStyleBackColor = true;
            this.clearWorkHoursButton.Click += new System.EventHandler(this.OnClearWorkHoursButtonClick);
            // 
            // maximumDailyTimeSpanEdit
            // 
            this.maximumDailyTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.maximumDailyTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.maximumDailyTimeSpanEdit, "maximumDailyTimeSpanEdit");
            this.maximumDailyTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.maximumDailyTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.maximumDailyTimeSpanEdit.Name = "maximumDailyTimeSpanEdit";
            this.maximumDailyTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.maximumDailyTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.maximumDailyTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnMaximumDailyTimeSpanEditValueChanged);
            // 
            // minimumWeeklyTimeSpanEdit
            // 
            this.minimumWeeklyTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.minimumWeeklyTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.minimumWeeklyTimeSpanEdit, "minimumWeeklyTimeSpanEdit");
            this.minimumWeeklyTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("7.00:00:00");
            this.minimumWeeklyTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.minimumWeeklyTimeSpanEdit.Name = "minimumWeeklyTimeSpanEdit";
            this.minimumWeeklyTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.minimumWeeklyTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.minimumWeeklyTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnMinimumWeeklyTimeSpanEditValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // minimumDailyTimeSpanEdit
            // 
            this.minimumDailyTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.minimumDailyTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.minimumDailyTimeSpanEdit, "minimumDailyTimeSpanEdit");
            this.minimumDailyTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.minimumDailyTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.minimumDailyTimeSpanEdit.Name = "minimumDailyTimeSpanEdit";
            this.minimumDailyTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.minimumDailyTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.minimumDailyTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnMinimumDailyTimeSpanEditValueChanged);
            // 
            // tabCCSPayroll
            // 
            resources.ApplyResources(this.tabCCSPayroll, "tabCCSPayroll");
            this.tabCCSPayroll.Controls.Add(this.salaryGroupBox);
            this.tabCCSPayroll.Controls.Add(this.groupBox1);
            this.tabCCSPayroll.Image = null;
            this.tabCCSPayroll.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCCSPayroll.Name = "tabCCSPayroll";
            this.tabCCSPayroll.ShowCloseButton = true;
            this.tabCCSPayroll.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCCSPayroll.ThemesEnabled = false;
            // 
            // salaryGroupBox
            // 
            this.salaryGroupBox.Controls.Add(this.labelWorkingHours);
            this.salaryGroupBox.Controls.Add(this.label10);
            this.salaryGroupBox.Controls.Add(this.yearlySalaryNumericUpDown);
            this.salaryGroupBox.Controls.Add(this.label9);
            this.salaryGroupBox.Controls.Add(this.yearlySalaryRadioButton);
            this.salaryGroupBox.Controls.Add(this.hourlySalaryRadioButton);
            this.salaryGroupBox.Controls.Add(this.clearSalaryButton);
            this.salaryGroupBox.Controls.Add(this.hourlySalaryNumericUpDown);
            this.salaryGroupBox.Controls.Add(this.label8);
            this.salaryGroupBox.Controls.Add(this.payPeriodComboBox);
            this.salaryGroupBox.Controls.Add(this.typicalWeeklyHoursTimeSpanEditControl);
            this.salaryGroupBox.Controls.Add(this.salaryPeriodLabel);
            resources.ApplyResources(this.salaryGroupBox, "salaryGroupBox");
            this.salaryGroupBox.Name = "salaryGroupBox";
            this.salaryGroupBox.TabStop = false;
            // 
            // labelWorkingHours
            // 
            resources.ApplyResources(this.labelWorkingHours, "labelWorkingHours");
            this.labelWorkingHours.Name = "labelWorkingHours";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // yearlySalaryNumericUpDown
            // 
            this.yearlySalaryNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.yearlySalaryNumericUpDown, "yearlySalaryNumericUpDown");
            this.yearlySalaryNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.yearlySalaryNumericUpDown.Name = "yearlySalaryNumericUpDown";
            this.yearlySalaryNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.yearlySalaryNumericUpDown.ValueChanged += new System.EventHandler(this.OnYearlySalaryNumericUpDownValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // yearlySalaryRadioButton
            // 
            resources.ApplyResources(this.yearlySalaryRadioButton, "yearlySalaryRadioButton");
            this.yearlySalaryRadioButton.Name = "yearlySalaryRadioButton";
            this.yearlySalaryRadioButton.TabStop = true;
            this.yearlySalaryRadioButton.UseVisualStyleBackColor = true;
            this.yearlySalaryRadioButton.CheckedChanged += new System.EventHandler(this.OnSalaryRadioButtonsCheckedChanged);
            // 
            // hourlySalaryRadioButton
            // 
            resources.ApplyResources(this.hourlySalaryRadioButton, "hourlySalaryRadioButton");
            this.hourlySalaryRadioButton.Name = "hourlySalaryRadioButton";
            this.hourlySalaryRadioButton.TabStop = true;
            this.hourlySalaryRadioButton.UseVisualStyleBackColor = true;
            this.hourlySalaryRadioButton.CheckedChanged += new System.EventHandler(this.OnHourlyCheckedChanged);
            // 
            // clearSalaryButton
            // 
            resources.ApplyResources(this.clearSalaryButton, "clearSalaryButton");
            this.clearSalaryButton.Name = "clearSalaryButton";
            this.clearSalaryButton.UseVisualStyleBackColor = true;
            this.clearSalaryButton.Click += new System.EventHandler(this.OnClearSalaryButtonClick);
            // 
            // hourlySalaryNumericUpDown
            // 
            this.hourlySalaryNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.hourlySalaryNumericUpDown, "hourlySalaryNumericUpDown");
            this.hourlySalaryNumericUpDown.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.hourlySalaryNumericUpDown.Name = "hourlySalaryNumericUpDown";
            this.hourlySalaryNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // payPeriodComboBox
            // 
            this.payPeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payPeriodComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.payPeriodComboBox, "payPeriodComboBox");
            this.payPeriodComboBox.Name = "payPeriodComboBox";
            // 
            // typicalWeeklyHoursTimeSpanEditControl
            // 
            this.typicalWeeklyHoursTimeSpanEditControl.BackColor = System.Drawing.Color.White;
            this.typicalWeeklyHoursTimeSpanEditControl.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.typicalWeeklyHoursTimeSpanEditControl, "typicalWeeklyHoursTimeSpanEditControl");
            this.typicalWeeklyHoursTimeSpanEditControl.MaximumValue = System.TimeSpan.Parse("7.00:00:00");
            this.typicalWeeklyHoursTimeSpanEditControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.typicalWeeklyHoursTimeSpanEditControl.Name = "typicalWeeklyHoursTimeSpanEditControl";
            this.typicalWeeklyHoursTimeSpanEditControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.typicalWeeklyHoursTimeSpanEditControl.Value = System.TimeSpan.Parse("00:00:00");
            this.typicalWeeklyHoursTimeSpanEditControl.ValueChanged += new System.EventHandler(this.OnTypicalWeeklyHoursTimeSpanEditControlValueChanged);
            // 
            // salaryPeriodLabel
            // 
            resources.ApplyResources(this.salaryPeriodLabel, "salaryPeriodLabel");
            this.salaryPeriodLabel.Name = "salaryPeriodLabel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fullTimeRadioButton);
            this.groupBox1.Controls.Add(this.partTimeRadioButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // fullTimeRadioButton
            // 
            resources.ApplyResources(this.fullTimeRadioButton, "fullTimeRadioButton");
            this.fullTimeRadioButton.Name = "fullTimeRadioButton";
            this.fullTimeRadioButton.TabStop = true;
            this.fullTimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // partTimeRadioButton
            // 
            resources.ApplyResources(this.partTimeRadioButton, "partTimeRadioButton");
            this.partTimeRadioButton.Name = "partTimeRadioButton";
            this.partTimeRadioButton.TabStop = true;
            this.partTimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // tabCCSAvailability
            // 
            resources.ApplyResources(this.tabCCSAvailability, "tabCCSAvailability");
            this.tabCCSAvailability.Controls.Add(this.label11);
            this.tabCCSAvailability.Controls.Add(this.useAvailabilityCheckBox);
            this.tabCCSAvailability.Controls.Add(this.groupBox6);
            this.tabCCSAvailability.Controls.Add(this.groupBox5);
            this.tabCCSAvailability.Image = null;
            this.tabCCSAvailability.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCCSAvailability.Name = "tabCCSAvailability";
            this.tabCCSAvailability.ShowCloseButton = true;
            this.tabCCSAvailability.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCCSAvailability.ThemesEnabled = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // useAvailabilityCheckBox
            // 
            resources.ApplyResources(this.useAvailabilityCheckBox, "useAvailabilityCheckBox");
            this.useAvailabilityCheckBox.Name = "useAvailabilityCheckBox";
            this.useAvailabilityCheckBox.UseVisualStyleBackColor = true;
            this.useAvailabilityCheckBox.CheckedChanged += new System.EventHandler(this.OnUseAvailabilityCheckBoxCheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.removeAvailabilityButton);
            this.groupBox6.Controls.Add(this.availabilityListBox);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // removeAvailabilityButton
            // 
            resources.ApplyResources(this.removeAvailabilityButton, "removeAvailabilityButton");
            this.removeAvailabilityButton.Name = "removeAvailabilityButton";
            this.removeAvailabilityButton.UseVisualStyleBackColor = true;
            this.removeAvailabilityButton.Click += new System.EventHandler(this.OnRemoveAvailabilityButtonClick);
            // 
            // availabilityListBox
            // 
            this.availabilityListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.availabilityListBox, "availabilityListBox");
            this.availabilityListBox.FormattingEnabled = true;
            this.availabilityListBox.Name = "availabilityListBox";
            this.availabilityListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAvailabilityListBoxDrawItem);
            this.availabilityListBox.SelectedIndexChanged += new System.EventHandler(this.OnAvailabilityListBoxSelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.fullDayRadioButton);
            this.groupBox5.Controls.Add(this.partDayRadioButton);
            this.groupBox5.Controls.Add(this.newAvailabilityStartTimeDateTimePicker);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.newAvailabilityWorkDayComboBox);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.newAvailabilityEndTimeDateTimePicker);
            this.groupBox5.Controls.Add(this.addNewAvailabilityButton);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // fullDayRadioButton
            // 
            resources.ApplyResources(this.fullDayRadioButton, "fullDayRadioButton");
            this.fullDayRadioButton.Name = "fullDayRadioButton";
            this.fullDayRadioButton.TabStop = true;
            this.fullDayRadioButton.UseVisualStyleBackColor = true;
            // 
            // partDayRadioButton
            // 
            resources.ApplyResources(this.partDayRadioButton, "partDayRadioButton");
            this.partDayRadioButton.Name = "partDayRadioButton";
            this.partDayRadioButton.TabStop = true;
            this.partDayRadioButton.UseVisualStyleBackColor = true;
            this.partDayRadioButton.CheckedChanged += new System.EventHandler(this.OnPartDayRadioButtonCheckedChanged);
            // 
            // newAvailabilityStartTimeDateTimePicker
            // 
            resources.ApplyResources(this.newAvailabilityStartTimeDateTimePicker, "newAvailabilityStartTimeDateTimePicker");
            this.newAvailabilityStartTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.newAvailabilityStartTimeDateTimePicker.Name = "newAvailabilityStartTimeDateTimePicker";
            this.newAvailabilityStartTimeDateTimePicker.ShowUpDown = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // newAvailabilityWorkDayComboBox
            // 
            this.newAvailabilityWorkDayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.newAvailabilityWorkDayComboBox, "newAvailabilityWorkDayComboBox");
            this.newAvailabilityWorkDayComboBox.FormattingEnabled = true;
            this.newAvailabilityWorkDayComboBox.Items.AddRange(new object[] {
            resources.GetString("newAvailabilityWorkDayComboBox.Items"),
            resources.GetString("newAvailabilityWorkDayComboBox.Items1"),
            resources.GetString("newAvailabilityWorkDayComboBox.Items2"),
            resources.GetString("newAvailabilityWorkDayComboBox.Items3"),
            resources.GetString("newAvailabilityWorkDayComboBox.Items4"),
            resources.GetString("newAvailabilityWorkDayComboBox.Items5"),
            resources.GetString("newAvailabilityWorkDayComboBox.Items6")});
            this.newAvailabilityWorkDayComboBox.Name = "newAvailabilityWorkDayComboBox";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // newAvailabilityEndTimeDateTimePicker
            // 
            resources.ApplyResources(this.newAvailabilityEndTimeDateTimePicker, "newAvailabilityEndTimeDateTimePicker");
            this.newAvailabilityEndTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.newAvailabilityEndTimeDateTimePicker.Name = "newAvailabilityEndTimeDateTimePicker";
            this.newAvailabilityEndTimeDateTimePicker.ShowUpDown = true;
            // 
            // addNewAvailabilityButton
            // 
            resources.ApplyResources(this.addNewAvailabilityButton, "addNewAvailabilityButton");
            this.addNewAvailabilityButton.Name = "addNewAvailabilityButton";
            this.addNewAvailabilityButton.UseVisualStyleBackColor = true;
            this.addNewAvailabilityButton.Click += new System.EventHandler(this.OnAddNewAvailabilityButtonClick);
            // 
            // tabCCSTimeOff
            // 
            this.tabCCSTimeOff.Controls.Add(this.groupBox9);
            this.tabCCSTimeOff.Controls.Add(this.groupBox8);
            this.tabCCSTimeOff.Controls.Add(this.groupBox7);
            this.tabCCSTimeOff.Image = null;
            this.tabCCSTimeOff.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabCCSTimeOff, "tabCCSTimeOff");
            this.tabCCSTimeOff.Name = "tabCCSTimeOff";
            this.tabCCSTimeOff.ShowCloseButton = true;
            this.tabCCSTimeOff.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCCSTimeOff.ThemesEnabled = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox11);
            this.groupBox9.Controls.Add(this.overridePercentHoursWorkedNumericUpDown);
            this.groupBox9.Controls.Add(this.overrideAllowedCarryOverTimeSpanEdit);
            this.groupBox9.Controls.Add(this.overrideAllowedCarryOverCheckBox);
            this.groupBox9.Controls.Add(this.overridePercentHoursWorkedCheckBox);
            this.groupBox9.Controls.Add(this.overrideTotalHoursAllowedTimeSpanEdit);
            this.groupBox9.Controls.Add(this.overrideTotalHoursAllowedCheckBox);
            this.groupBox9.Controls.Add(this.label18);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.hoursAvailableTimeSpanEditControl);
            this.groupBox11.Controls.Add(this.overrideHoursAvailabeCheckBox);
            this.groupBox11.Controls.Add(this.label21);
            this.groupBox11.Controls.Add(this.availableAsOfDateTimePicker);
            this.groupBox11.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // hoursAvailableTimeSpanEditControl
            // 
            this.hoursAvailableTimeSpanEditControl.BackColor = System.Drawing.Color.White;
            this.hoursAvailableTimeSpanEditControl.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.hoursAvailableTimeSpanEditControl, "hoursAvailableTimeSpanEditControl");
            this.hoursAvailableTimeSpanEditControl.MaximumValue = System.TimeSpan.Parse("7.00:00:00");
            this.hoursAvailableTimeSpanEditControl.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.hoursAvailableTimeSpanEditControl.Name = "hoursAvailableTimeSpanEditControl";
            this.hoursAvailableTimeSpanEditControl.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.hoursAvailableTimeSpanEditControl.Value = System.TimeSpan.Parse("00:00:00");
            this.hoursAvailableTimeSpanEditControl.ValueChanged += new System.EventHandler(this.OnHoursAvailableTimeSpanEditControlValueChanged);
            // 
            // overrideHoursAvailabeCheckBox
            // 
            resources.ApplyResources(this.overrideHoursAvailabeCheckBox, "overrideHoursAvailabeCheckBox");
            this.overrideHoursAvailabeCheckBox.Name = "overrideHoursAvailabeCheckBox";
            this.overrideHoursAvailabeCheckBox.UseVisualStyleBackColor = true;
            this.overrideHoursAvailabeCheckBox.CheckedChanged += new System.EventHandler(this.OnOverrideHoursAvailabeCheckBoxCheckedChanged);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // availableAsOfDateTimePicker
            // 
            resources.ApplyResources(this.availableAsOfDateTimePicker, "availableAsOfDateTimePicker");
            this.availableAsOfDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.availableAsOfDateTimePicker.Name = "availableAsOfDateTimePicker";
            this.availableAsOfDateTimePicker.ValueChanged += new System.EventHandler(this.OnAvailableAsOfDateTimePickerValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // overridePercentHoursWorkedNumericUpDown
            // 
            this.overridePercentHoursWorkedNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.overridePercentHoursWorkedNumericUpDown, "overridePercentHoursWorkedNumericUpDown");
            this.overridePercentHoursWorkedNumericUpDown.Name = "overridePercentHoursWorkedNumericUpDown";
            this.overridePercentHoursWorkedNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.overridePercentHoursWorkedNumericUpDown.ValueChanged += new System.EventHandler(this.OnOverridePercentHoursWorkedNumericUpDownValueChanged);
            // 
            // overrideAllowedCarryOverTimeSpanEdit
            // 
            this.overrideAllowedCarryOverTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.overrideAllowedCarryOverTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.overrideAllowedCarryOverTimeSpanEdit, "overrideAllowedCarryOverTimeSpanEdit");
            this.overrideAllowedCarryOverTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("52.00:00:00");
            this.overrideAllowedCarryOverTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.overrideAllowedCarryOverTimeSpanEdit.Name = "overrideAllowedCarryOverTimeSpanEdit";
            this.overrideAllowedCarryOverTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.overrideAllowedCarryOverTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.overrideAllowedCarryOverTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnOverrideAllowedCarryOverTimeSpanEditValueChanged);
            // 
            // overrideAllowedCarryOverCheckBox
            // 
            resources.ApplyResources(this.overrideAllowedCarryOverCheckBox, "overrideAllowedCarryOverCheckBox");
            this.overrideAllowedCarryOverCheckBox.Name = "overrideAllowedCarryOverCheckBox";
            this.overrideAllowedCarryOverCheckBox.UseVisualStyleBackColor = true;
            this.overrideAllowedCarryOverCheckBox.CheckStateChanged += new System.EventHandler(this.OnOverrideAllowedCarryOverCheckBoxCheckStateChanged);
            // 
            // overridePercentHoursWorkedCheckBox
            // 
            resources.ApplyResources(this.overridePercentHoursWorkedCheckBox, "overridePercentHoursWorkedCheckBox");
            this.overridePercentHoursWorkedCheckBox.Name = "overridePercentHoursWorkedCheckBox";
            this.overridePercentHoursWorkedCheckBox.UseVisualStyleBackColor = true;
            this.overridePercentHoursWorkedCheckBox.CheckStateChanged += new System.EventHandler(this.OnOverridePercentHoursWorkedCheckBoxCheckStateChanged);
            // 
            // overrideTotalHoursAllowedTimeSpanEdit
            // 
            this.overrideTotalHoursAllowedTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.overrideTotalHoursAllowedTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.overrideTotalHoursAllowedTimeSpanEdit, "overrideTotalHoursAllowedTimeSpanEdit");
            this.overrideTotalHoursAllowedTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("52.00:00:00");
            this.overrideTotalHoursAllowedTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.overrideTotalHoursAllowedTimeSpanEdit.Name = "overrideTotalHoursAllowedTimeSpanEdit";
            this.overrideTotalHoursAllowedTimeSpanEdit.SelectedSlot = jaltaRen.CustomControls.CellModel.SelectedSlot.Minutes;
            this.overrideTotalHoursAllowedTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.overrideTotalHoursAllowedTimeSpanEdit.ValueChanged += new System.EventHandler(this.OnOverrideTotalHoursAllowedTimeSpanEditValueChanged);
            // 
            // overrideTotalHoursAllowedCheckBox
            // 
            resources.ApplyResources(this.overrideTotalHoursAllowedCheckBox, "overrideTotalHoursAllowedCheckBox");
            this.overrideTotalHoursAllowedCheckBox.Name = "overrideTotalHoursAllowedCheckBox";
            this.overrideTotalHoursAllowedCheckBox.UseVisualStyleBackColor = true;
            this.overrideTotalHoursAllowedCheckBox.CheckStateChanged += new System.EventHandler(this.OnOverrideTotalHoursAllowedCheckBoxCheckStateChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.assignedTimeOffListBox);
            this.groupBox8.Controls.Add(this.label16);
            this.groupBox8.Controls.Add(this.unassignAllTimeOffButton);
            this.groupBox8.Controls.Add(this.assignAllTimeOffButton);
            this.groupBox8.Controls.Add(this.unassignTimeOffButton);
            this.groupBox8.Controls.Add(this.assignTimeOffButton);
            this.groupBox8.Controls.Add(this.availableTimeOffListBox);
            this.groupBox8.Controls.Add(this.label17);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // assignedTimeOffListBox
            // 
            this.assignedTimeOffListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.assignedTimeOffListBox.FormattingEnabled = true;
            resources.ApplyResources(this.assignedTimeOffListBox, "assignedTimeOffListBox");
            this.assignedTimeOffListBox.Name = "assignedTimeOffListBox";
            this.assignedTimeOffListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAssignedTimeOffListBoxDrawItem);
            this.assignedTimeOffListBox.SelectedIndexChanged += new System.EventHandler(this.OnAssignedTimeOffListBoxSelectedIndexChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // unassignAllTimeOffButton
            // 
            resources.ApplyResources(this.unassignAllTimeOffButton, "unassignAllTimeOffButton");
            this.unassignAllTimeOffButton.Name = "unassignAllTimeOffButton";
            this.unassignAllTimeOffButton.UseVisualStyleBackColor = true;
            this.unassignAllTimeOffButton.Click += new System.EventHandler(this.OnUnassignAllTimeOffButtonClick);
            // 
            // assignAllTimeOffButton
            // 
            resources.ApplyResources(this.assignAllTimeOffButton, "assignAllTimeOffButton");
            this.assignAllTimeOffButton.Name = "assignAllTimeOffButton";
            this.assignAllTimeOffButton.UseVisualStyleBackColor = true;
            this.assignAllTimeOffButton.Click += new System.EventHandler(this.OnAssignAllTimeOffButtonClick);
            // 
            // unassignTimeOffButton
            // 
            resources.ApplyResources(this.unassignTimeOffButton, "unassignTimeOffButton");
            this.unassignTimeOffButton.Name = "unassignTimeOffButton";
            this.unassignTimeOffButton.UseVisualStyleBackColor = true;
            this.unassignTimeOffButton.Click += new System.EventHandler(this.OnUnassignTimeOffButtonClick);
            // 
            // assignTimeOffButton
            // 
            resources.ApplyResources(this.assignTimeOffButton, "assignTimeOffButton");
            this.assignTimeOffButton.Name = "assignTimeOffButton";
            this.assignTimeOffButton.UseVisualStyleBackColor = true;
            this.assignTimeOffButton.Click += new System.EventHandler(this.OnAssignTimeOffButtonClick);
            // 
            // availableTimeOffListBox
            // 
            this.availableTimeOffListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.availableTimeOffListBox.FormattingEnabled = true;
            resources.ApplyResources(this.availableTimeOffListBox, "availableTimeOffListBox");
            this.availableTimeOffListBox.Name = "availableTimeOffListBox";
            this.availableTimeOffListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.availableTimeOffListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAvailableTimeOffListBoxDrawItem);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.otherDateForCarryOverDateDateEdit);
            this.groupBox7.Controls.Add(this.fixedDateAsCarryOverDateRadioButton);
            this.groupBox7.Controls.Add(this.employeeStartDateAsCarryOverDateRadioButton);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // otherDateForCarryOverDateDateEdit
            // 
            resources.ApplyResources(this.otherDateForCarryOverDateDateEdit, "otherDateForCarryOverDateDateEdit");
            this.otherDateForCarryOverDateDateEdit.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.otherDateForCarryOverDateDateEdit.Name = "otherDateForCarryOverDateDateEdit";
            // 
            // fixedDateAsCarryOverDateRadioButton
            // 
            resources.ApplyResources(this.fixedDateAsCarryOverDateRadioButton, "fixedDateAsCarryOverDateRadioButton");
            this.fixedDateAsCarryOverDateRadioButton.Name = "fixedDateAsCarryOverDateRadioButton";
            this.fixedDateAsCarryOverDateRadioButton.TabStop = true;
            this.fixedDateAsCarryOverDateRadioButton.UseVisualStyleBackColor = true;
            this.fixedDateAsCarryOverDateRadioButton.CheckedChanged += new System.EventHandler(this.OnFixedDateAsCarryOverDateRadioButtonCheckedChanged);
            // 
            // employeeStartDateAsCarryOverDateRadioButton
            // 
            resources.ApplyResources(this.employeeStartDateAsCarryOverDateRadioButton, "employeeStartDateAsCarryOverDateRadioButton");
            this.employeeStartDateAsCarryOverDateRadioButton.Name = "employeeStartDateAsCarryOverDateRadioButton";
            this.employeeStartDateAsCarryOverDateRadioButton.TabStop = true;
            this.employeeStartDateAsCarryOverDateRadioButton.UseVisualStyleBackColor = true;
            // 
            // tabCCSSkills
            // 
            this.tabCCSSkills.Controls.Add(this.groupBox10);
            this.tabCCSSkills.Image = null;
            this.tabCCSSkills.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabCCSSkills, "tabCCSSkills");
            this.tabCCSSkills.Name = "tabCCSSkills";
            this.tabCCSSkills.ShowCloseButton = true;
            this.tabCCSSkills.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCCSSkills.ThemesEnabled = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.skillLevelNumericUpDown);
            this.groupBox10.Controls.Add(this.assignedSkillListBox);
            this.groupBox10.Controls.Add(this.label22);
            this.groupBox10.Controls.Add(this.label19);
            this.groupBox10.Controls.Add(this.unassignAllSkillButton);
            this.groupBox10.Controls.Add(this.assignAllSkillButton);
            this.groupBox10.Controls.Add(this.unassignSkillButton);
            this.groupBox10.Controls.Add(this.assignSkillButton);
            this.groupBox10.Controls.Add(this.availableSkillListBox);
            this.groupBox10.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // skillLevelNumericUpDown
            // 
            resources.ApplyResources(this.skillLevelNumericUpDown, "skillLevelNumericUpDown");
            this.skillLevelNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.skillLevelNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.skillLevelNumericUpDown.Name = "skillLevelNumericUpDown";
            this.skillLevelNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.skillLevelNumericUpDown.ValueChanged += new System.EventHandler(this.OnSkillLevelNumericUpDownValueChanged);
            // 
            // assignedSkillListBox
            // 
            this.assignedSkillListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.assignedSkillListBox.FormattingEnabled = true;
            resources.ApplyResources(this.assignedSkillListBox, "assignedSkillListBox");
            this.assignedSkillListBox.Name = "assignedSkillListBox";
            this.assignedSkillListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAssignedSkillListBoxDrawItem);
            this.assignedSkillListBox.SelectedIndexChanged += new System.EventHandler(this.OnAssignedSkillListBoxSelectedIndexChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // unassignAllSkillButton
            // 
            resources.ApplyResources(this.unassignAllSkillButton, "unassignAllSkillButton");
            this.unassignAllSkillButton.Name = "unassignAllSkillButton";
            this.unassignAllSkillButton.UseVisualStyleBackColor = true;
            this.unassignAllSkillButton.Click += new System.EventHandler(this.OnUnassignAllSkillButtonClick);
            // 
            // assignAllSkillButton
            // 
            resources.ApplyResources(this.assignAllSkillButton, "assignAllSkillButton");
            this.assignAllSkillButton.Name = "assignAllSkillButton";
            this.assignAllSkillButton.UseVisualStyleBackColor = true;
            this.assignAllSkillButton.Click += new System.EventHandler(this.OnAssignAllSkillButtonClick);
            // 
            // unassignSkillButton
            // 
            resources.ApplyResources(this.unassignSkillButton, "unassignSkillButton");
            this.unassignSkillButton.Name = "unassignSkillButton";
            this.unassignSkillButton.UseVisualStyleBackColor = true;
            this.unassignSkillButton.Click += new System.EventHandler(this.OnUnassignSkillButtonClick);
            // 
            // assignSkillButton
            // 
            resources.ApplyResources(this.assignSkillButton, "assignSkillButton");
            this.assignSkillButton.Name = "assignSkillButton";
            this.assignSkillButton.UseVisualStyleBackColor = true;
            this.assignSkillButton.Click += new System.EventHandler(this.OnAssignSkillButtonClick);
            // 
            // availableSkillListBox
            // 
            this.availableSkillListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.availableSkillListBox.FormattingEnabled = true;
            resources.ApplyResources(this.availableSkillListBox, "availableSkillListBox");
            this.availableSkillListBox.Name = "availableSkillListBox";
            this.availableSkillListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAvailableSkillListBoxDrawItem);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // mLicensingTab
            // 
            resources.ApplyResources(this.mLicensingTab, "mLicensingTab");
            this.mLicensingTab.Controls.Add(this.mLicenseOptions);
            this.mLicensingTab.Image = null;
            this.mLicensingTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mLicensingTab.Name = "mLicensingTab";
            this.mLicensingTab.ShowCloseButton = true;
            this.mLicensingTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mLicensingTab.ThemesEnabled = false;
            // 
            // mLicenseOptions
            // 
            resources.ApplyResources(this.mLicenseOptions, "mLicenseOptions");
            this.mLicenseOptions.Name = "mLicenseOptions";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageGeneral);
            this.tabControlMain.Controls.Add(this.mAdvancedTab);
            this.tabControlMain.Controls.Add(this.mLicensingTab);
            this.tabControlMain.Controls.Add(this.mProfileTab);
            this.tabControlMain.Controls.Add(this.tabWFS);
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.FocusOnTabClick = false;
            this.tabControlMain.HotTrack = true;
            this.tabControlMain.InactiveTabColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.TabPanelBackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.tabControlMain.TabStop = false;
            this.tabControlMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.OnTabControlMainSelectedIndexChanged);
            // 
            // tabPageGeneral
            // 
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Controls.Add(this.tlpGeneral);
            this.tabPageGeneral.Image = null;
            this.tabPageGeneral.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.ShowCloseButton = true;
            this.tabPageGeneral.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // mAdvancedTab
            // 
            resources.ApplyResources(this.mAdvancedTab, "mAdvancedTab");
            this.mAdvancedTab.Controls.Add(this.mAdvancedTableLayoutPanel);
            this.mAdvancedTab.Image = null;
            this.mAdvancedTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mAdvancedTab.Name = "mAdvancedTab";
            this.mAdvancedTab.ShowCloseButton = true;
            this.mAdvancedTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mAdvancedTab.ThemesEnabled = false;
            // 
            // mAdvancedTableLayoutPanel
            // 
            resources.ApplyResources(this.mAdvancedTableLayoutPanel, "mAdvancedTableLayoutPanel");
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mUseEmployeeEmailForDistrubtionLabel, 0, 7);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.lblNetworkPrinter, 0, 5);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.txtNetworkPrinter, 1, 5);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mWorkLoadPicker, 1, 2);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mWorkLoadLabel, 0, 2);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mPrintLocallyCheckBox, 1, 6);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mUseEmployeeEmailForDistrubtionCheckBox, 1, 7);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mPrintLocallyLabel, 0, 6);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mMaySeeAllQueuesLabel, 0, 8);
            this.mAdvancedTableLayoutPanel.Controls.Add(this.mMaySeeAllQueuesCheckBox, 1, 8);
            this.mAdvancedTableLayoutPanel.Name = "mAdvancedTableLayoutPanel";
            // 
            // mWorkLoadPicker
            // 
            this.mWorkLoadPicker.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.mWorkLoadPicker, "mWorkLoadPicker");
            this.mWorkLoadPicker.CustomHandlingOfClear = false;
            this.mWorkLoadPicker.Name = "mWorkLoadPicker";
            this.mWorkLoadPicker.ShowClearButton = false;
            this.mWorkLoadPicker.ShowClearButtonOnDisabled = false;
            this.mWorkLoadPicker.ShowLaunchButton = false;
            this.mWorkLoadPicker.ShowLaunchButtonOnDisabled = false;
            this.mWorkLoadPicker.LaunchSelectionDialog += new System.EventHandler(this.OnWorkLoadLaunchSelectionDialog);
            // 
            // mWorkLoadLabel
            // 
            resources.ApplyResources(this.mWorkLoadLabel, "mWorkLoadLabel");
            this.mWorkLoadLabel.Name = "mWorkLoadLabel";
            // 
            // mPrintLocallyCheckBox
            // 
            resources.ApplyResources(this.mPrintLocallyCheckBox, "mPrintLocallyCheckBox");
            this.mPrintLocallyCheckBox.Name = "mPrintLocallyCheckBox";
            this.mPrintLocallyCheckBox.UseVisualStyleBackColor = true;
            // 
            // mUseEmployeeEmailForDistrubtionCheckBox
            // 
            resources.ApplyResources(this.mUseEmployeeEmailForDistrubtionCheckBox, "mUseEmployeeEmailForDistrubtionCheckBox");
            this.mUseEmployeeEmailForDistrubtionCheckBox.Name = "mUseEmployeeEmailForDistrubtionCheckBox";
            this.mUseEmployeeEmailForDistrubtionCheckBox.UseVisualStyleBackColor = true;
            // 
            // mMaySeeAllQueuesLabel
            // 
            resources.ApplyResources(this.mMaySeeAllQueuesLabel, "mMaySeeAllQueuesLabel");
            this.mMaySeeAllQueuesLabel.Name = "mMaySeeAllQueuesLabel";
            // 
            // mMaySeeAllQueuesCheckBox
            // 
            resources.ApplyResources(this.mMaySeeAllQueuesCheckBox, "mMaySeeAllQueuesCheckBox");
            this.mMaySeeAllQueuesCheckBox.Name = "mMaySeeAllQueuesCheckBox";
            this.mMaySeeAllQueuesCheckBox.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeePage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            this.mDevicesGroupBox.ResumeLayout(false);
            this.tlpDevices.ResumeLayout(false);
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.mProfileTab.ResumeLayout(false);
            this.mProfileTab.PerformLayout();
            this.mProfileLayoutTable.ResumeLayout(false);
            this.mProfileLayoutTable.PerformLayout();
            this.tabWFS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlCCS)).EndInit();
            this.tabControlCCS.ResumeLayout(false);
            this.tabCCSGeneral.ResumeLayout(false);
            this.mWorkforceSchedulingSupervisorGroupBox.ResumeLayout(false);
            this.mWorkforceSchedulingSupervisorGroupBox.PerformLayout();
            this.tabCCSWorkHours.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabCCSPayroll.ResumeLayout(false);
            this.salaryGroupBox.ResumeLayout(false);
            this.salaryGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearlySalaryNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hourlySalaryNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabCCSAvailability.ResumeLayout(false);
            this.tabCCSAvailability.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabCCSTimeOff.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overridePercentHoursWorkedNumericUpDown)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabCCSSkills.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skillLevelNumericUpDown)).EndInit();
            this.mLicensingTab.ResumeLayout(false);
            this.mLicensingTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabControlMain.PerformLayout();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.mAdvancedTab.ResumeLayout(false);
            this.mAdvancedTableLayoutPanel.ResumeLayout(false);
            this.mAdvancedTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
