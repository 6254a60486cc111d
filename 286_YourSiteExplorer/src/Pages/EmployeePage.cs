/*
 * Provides the Windows Forms page for editing an employee record, with the designer-created
 * controls declared here and built by InitializeComponent. The constructor configures pickers,
 * tooltips and a set of cancellable background workers, and adjusts the password area to the
 * enterprise authentication type. ResetState is the teardown step for reuse of the page: it
 * cancels a busy agent loader and waits a bounded time for a signal, releases a shared wait
 * handle, unhooks events and then marks every scheduling tab as only partially loaded again.
 * PageShown runs the base behavior first, then opens the directory-user picker for new employees
 * under LDAP authentication.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Framework.Common;
using static YourSiteExplorer.Actions;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Csla.Validation;
using CCS = jaltaRen.Configuration.BusinessObjects.CCS;
using YourSiteExplorer.Dialogs;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Timer = System.Windows.Forms.Timer;
using Microsoft.Win32;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        bool mLicenseTypeHasChanged = false;
        /// <summary>
        /// Built in the constructor with cancellation and progress reporting enabled; ResetState
        /// cancels it only when it is non-null and busy.
        /// </summary>
        private LoadWorker mAgentBackgroundWorker = null;
        /// <summary>
        /// Pairs the numeric pay-period values 0 to 3 with their localized display texts, in the
        /// order the items are listed; the list reference is readonly and is built once per page
        /// instance.
        /// </summary>
        private readonly List<ComboBoxDisplayMapping> mPayPeriod = new List<ComboBoxDisplayMapping>()
        {
            new ComboBoxDisplayMapping(0, Resources.Weekly),
            new ComboBoxDisplayMapping(1, Resources.BiWeekly),
            new ComboBoxDisplayMapping(2, Resources.FifteenAndThirty),
            new ComboBoxDisplayMapping(3, Resources.Monthly)
        };

        #region Availability
        /// <summary>
        /// These partially-loaded flags start true and ResetState sets all of them back to true, so
        /// after every reset each scheduling tab counts as not fully loaded.
        /// </summary>
        private bool mCcsWorkHoursTabPartiallyLoaded = true;
        private bool mCcsAvailabilityTabPartiallyLoaded = true;
        /// <summary>
        /// Created with the page and switched to support cancellation in the constructor.
        /// </summary>
        private BackgroundWorker mAvailabilityListWorker = new BackgroundWorker();     
        #endregion

        #region Overtime
        /// <summary>
        /// Null until a list is assigned, so readers must handle the unloaded case.
        /// </summary>
        private OvertimeCollection mFullOvertimeList = null;
        private BackgroundWorker mOvertimeAssignmentsWorker = new BackgroundWorker();    
        #endregion

        #region Timeoff      
        private TimeOffCollection mFullTimeOffList = null;
        private bool mCcsTimeOffTabPartiallyLoaded = true;
        /// <summary>
        /// Cancellation is enabled in the constructor, like the other scheduling workers.
        /// </summary>
        private BackgroundWorker mTimeOffWorker = new BackgroundWorker();    
        #endregion

        #region Skill
        /// <summary>
        /// Null until a skill list is assigned.
        /// </summary>
        private SkillCollection mFullSkillList = null;
        private bool mCcsSkillsTabPartiallyLoaded = true;  
        private BackgroundWorker mSkillWorker = new BackgroundWorker();
        /// <summary>
        /// Created unsignaled with auto-reset; ResetState calls Set, which releases one waiting
        /// thread, or, if none is waiting, stays signaled until the next wait consumes it.
        /// </summary>
        readonly EventWaitHandle mWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);      
        #endregion

        #region ACD Buttons
        /// <summary>
        /// Holds the ACD split button currently chosen, or null before any selection.
        /// </summary>
        CustomSplitButton mSelectedCustomSplitButton;
        /// <summary>
        /// Starts true for every new page instance.
        /// </summary>
        private bool mSafeSaveForAssociatedDevice = true;

        MediaServerBase mSelectedVoiceMediaServer;
        private string mErrorCosCorMessage = "";
        const string cMediaServerLookUp = "MediaServerLookup";

        /// <summary>
        /// Holds the action chosen from a split button, alongside the browse dialog field below.
        /// </summary>
        CustomSplitButtonAction mButtonAction;
        BrowseEntityCollectionDialog mBrowseEntityCollectionDialog;

        /// <summary>
        /// Created unsignaled; ResetState waits on it for at most 20 seconds after asking the agent
        /// worker to cancel, so another part of the page must Set it for that wait to end early.
        /// </summary>
        readonly AutoResetEvent mResetEvent = new AutoResetEvent(false);
        #endregion

        #region Profile tab
        string mPreviousEmailAddress;
        /// <summary>
        /// One banner text provider per page, created with the page and never replaced because the
        /// field is readonly.
        /// </summary>
        private readonly BannerTextProvider mBannerTextProvider = new BannerTextProvider();
        #endregion

        #region Controls
        /// <summary>
        /// Designer-managed control fields follow; the constructor uses several of them right after
        /// InitializeComponent, so they must be created there before any other setup runs.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private IContainer components;
        private Label lblFirstName;
        private TextBox firstNameTextBox;
        private Label labelEmployeeID;
        private TextBox reportingTextBox;
        private Label lblLastName;
        private TextBox lastNameTextBox;
        private Label lblEmail;
        private TextBox emailTextBox;
        private Label label30;
        private DateTimePicker hiredDateDateTimePicker;
        private TextBox txtSuffix;
        private TextBox txtMiddleName;
        private Label lblMiddleName;
        private Label lblSuffix;
        private Label lblNickname;
        private TextBox txtNickname;
        private SuperToolTip superToolTip1;
        private TabControlAdv tabControlMain;
        private TabPageAdv mLicensingTab;
        private EmployeeLicenseOptions mLicenseOptions;
        private Label lblNetworkPrinter;
        private TextBox txtNetworkPrinter;
        private Label lblPassword;
        private TabPageAdv tabWFS;
        /// <summary>
        /// Nested tab control holding the scheduling tabs for general, work hours, payroll,
        /// availability, time off and skills.
        /// </summary>
        private TabControlAdv tabControlCCS;
        private TabPageAdv tabCCSGeneral;
        private GroupBox mWorkforceSchedulingSupervisorGroupBox;
        private EntityCollectionControl ucSupervisor;
        private Label mScheduleSupervisorNameLabel;
        private CheckBox mIsSupervisorCheckBox;
        private TabPageAdv tabCCSWorkHours;
        private GroupBox groupBox4;
        private Label label7;
        private ListBox assignedOvertimeListBox;
        private Button unassignAllOvertimeButton;
        private Button assignAllOvertimeButton;
        private Button unassignOvertimeButton;
        private Button assignOvertimeButton;
        private ListBox availableOvertimeListBox;
        private Label label6;
        private GroupBox groupBox3;
        private TimeSpanEditControl minimumTimeBetweenShiftsTimeSpanEditControl;
        private Label label5;
        private GroupBox groupBox2;
        private TimeSpanEditControl maximumYearlyTimeSpanEdit;
        private TimeSpanEditControl minimumYearlyTimeSpanEdit;
        private Label label25;
        private TimeSpanEditControl maximumWeeklyTimeSpanEdit;
        private Label label4;
        private Button clearWorkHoursButton;
        private TimeSpanEditControl maximumDailyTimeSpanEdit;
        private TimeSpanEditControl minimumWeeklyTimeSpanEdit;
        private Label label3;
        private Label label2;
        private Label label1;
        private TimeSpanEditControl minimumDailyTimeSpanEdit;
        private TabPageAdv tabCCSPayroll;
        private GroupBox salaryGroupBox;
        private Label labelWorkingHours;
        private Label label10;
        private NullableNumericUpDown yearlySalaryNumericUpDown;
        private Label label9;
        private RadioButton yearlySalaryRadioButton;
        private RadioButton hourlySalaryRadioButton;
        private Button clearSalaryButton;
        private NullableNumericUpDown hourlySalaryNumericUpDown;
        private Label label8;
        private ComboBox payPeriodComboBox;
        private TimeSpanEditControl typicalWeeklyHoursTimeSpanEditControl;
        private Label salaryPeriodLabel;
        private GroupBox groupBox1;
        private RadioButton fullTimeRadioButton;
        private RadioButton partTimeRadioButton;
        private TabPageAdv tabCCSAvailability;
        private Label label11;
        private CheckBox useAvailabilityCheckBox;
        private GroupBox groupBox6;
        private Button removeAvailabilityButton;
        private ListBox availabilityListBox;
        private GroupBox groupBox5;
        private RadioButton fullDayRadioButton;
        private RadioButton partDayRadioButton;
        private DateTimePicker newAvailabilityStartTimeDateTimePicker;
        private Label label13;
        private ComboBox newAvailabilityWorkDayComboBox;
        private Label label15;
        private Label label14;
        private DateTimePicker newAvailabilityEndTimeDateTimePicker;
        private Button addNewAvailabilityButton;
        private TabPageAdv tabCCSTimeOff;
        private GroupBox groupBox9;
        private GroupBox groupBox11;
        /// <summary>
        /// Its maximum is raised to 365 days in the constructor, which allows up to 8760 hours.
        /// </summary>
        private TimeSpanEditControl hoursAvailableTimeSpanEditControl;
        private CheckBox overrideHoursAvailabeCheckBox;
        private Label label21;
        private DateTimePicker availableAsOfDateTimePicker;
        private Label label12;
        private NullableNumericUpDown overridePercentHoursWorkedNumericUpDown;
        private TimeSpanEditControl overrideAllowedCarryOverTimeSpanEdit;
        private CheckBox overrideAllowedCarryOverCheckBox;
        private CheckBox overridePercentHoursWorkedCheckBox;
        private TimeSpanEditControl overrideTotalHoursAllowedTimeSpanEdit;
        private CheckBox overrideTotalHoursAllowedCheckBox;
        private Label label18;
        private GroupBox groupBox8;
        private ListBox assignedTimeOffListBox;
        private Label label16;
        private Button unassignAllTimeOffButton;
        private Button assignAllTimeOffButton;
        private Button unassignTimeOffButton;
        private Button assignTimeOffButton;
        private ListBox availableTimeOffListBox;
        private Label label17;
        private GroupBox groupBox7;
        private DateTimePicker otherDateForCarryOverDateDateEdit;
        private RadioButton fixedDateAsCarryOverDateRadioButton;
        private RadioButton employeeStartDateAsCarryOverDateRadioButton;
        private TabPageAdv tabCCSSkills;
        private GroupBox groupBox10;
        private NullableNumericUpDown skillLevelNumericUpDown;
        private ListBox assignedSkillListBox;
        private Label label22;
        private Label label19;
        private Button unassignAllSkillButton;
        private Button assignAllSkillButton;
        private Button unassignSkillButton;
        private Button assignSkillButton;
        private ListBox availableSkillListBox;
        private Label label20;
        private TabPageAdv mProfileTab;
        private TextBox txtCity;
        private TextBox txtPager;
        private TextBox txtStateProvince;
        private TextBox txtZipPostal;
        private TextBox txtStreetAddress;
        private TextBox mHomePhoneTextBox;
        private Label lblCountry;
        private Label lblCity;
        private Label lblStateProvince;
        private Label lblPager;
        private Label lblZipPostal;
        private Label lblStreetAddress;
        private Label mHomePhoneLabel;
        private EntityCollectionControl mSelectCountryControl;
        private TextBox txtECPhone;
        private TextBox txtECName;
        private TextBox txtECRelationship;
        private Label mEmergencyContactPhoneLabel;
        private Label mEmergencyContactRelationshipLabel;
        private Label mEmergencyContactNameLabel;
        private TextBox txtBusinessPhone;
        private Label lblBusinessPhone;
        private DateTimePicker dtDateHired;
        private Label lblHiredDate;
        private DateTimePicker dtBirthDate;
        private Label lblBirthDate;
        private TabPageAdv mAdvancedTab;
        private GroupBox mDevicesGroupBox;
        private CustomSplitButton customSplitButtonEmail;
        private CustomSplitButton customSplitButtonChat;
        private CustomSplitButton customSplitButtonFax;
        private CustomSplitButton customSplitButtonVoiceGeneric;
        private CustomSplitButton customSplitButtonSMS;
        private EntityCollectionControl mWorkLoadPicker;
        private Label mWorkLoadLabel;
        private TabPageAdv tabPageGeneral;
        private ComboBox mLanguageComboBox;
        private TextBox txtUsername;
        private Label lblUsername;
        private Label mLanguageLabel;
        private TableLayoutPanel tlpGeneral;
        private Label lblLastNameDetailsTab;
        private Label lblFirstNameDetailsTab;
        private TextBox tbLastNameDetailsTab;
        private TextBox tbFirstNameDetailsTab;
        private TableLayoutPanel mProfileLayoutTable;
        private TableLayoutPanel mAdvancedTableLayoutPanel;
        private Label lblSecurityRole;
        private EntityCollectionControl ucSecurityRoles;
        private CheckBox mPrintLocallyCheckBox;
        private Label mPrintLocallyLabel;
        private Label lblSite;
        private EntityCollectionControl ucSite;
        private CustomSplitButton customSplitButtonAccountcode;
        private CustomSplitButton customSplitButtonExtension;
        private TableLayoutPanel tlpDevices;
        private Label mLineUriLabel;
        private TextBox txtLineURI;
        private Label mUseEmployeeEmailForDistrubtionLabel;
        private CheckBox mUseEmployeeEmailForDistrubtionCheckBox;
        private TextBox txtSipAddress;
        private Label lblSipAddress;
        private Label mMaySeeAllQueuesLabel;
        private CheckBox mMaySeeAllQueuesCheckBox;
        private Panel panelPassword;
        private ButtonAdv btnAdvGeneratePassword;
        private TextBox txtPassword;
        /// <summary>
        /// Paired with the password box and the generate button in the same panel.
        /// </summary>
        private CheckBox checkBoxForceChangePasswordWhenPasswordIsReset;
        #endregion

        /// <summary>
        /// Builds the controls first, then applies settings that the designer does not carry:
        /// picker buttons, worker options, tooltips and the password-area layout.
        /// </summary>
        public EmployeePage()
            : base()
        {
            // Must run before every line below, because each of them dereferences a
            // designer-created control.
            InitializeComponent();

            // The chained assignment sets ShowLaunchButton to true on all three pickers in one
            // statement.
            ucSecurityRoles.ShowLaunchButton = ucSite.ShowLaunchButton = mWorkLoadPicker.ShowLaunchButton = true;
            // The supervisor picker also gets a clear button, so its value can be emptied as well
            // as chosen.
            ucSupervisor.ShowLaunchButton = ucSupervisor.ShowClearButton = true;
            // Cancellation support is what lets ResetState call CancelAsync on this worker;
            // progress reporting is also enabled for it.
            mAgentBackgroundWorker = new LoadWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
            newAvailabilityWorkDayComboBox.SelectedIndex = 1; //default is Monday
            // BackgroundWorker.CancelAsync throws InvalidOperationException when
            // WorkerSupportsCancellation is false, so these four workers are made cancellable
            // before anything can cancel them.
            mAvailabilityListWorker.WorkerSupportsCancellation = true;
            mOvertimeAssignmentsWorker.WorkerSupportsCancellation = true;
            mTimeOffWorker.WorkerSupportsCancellation = true;
            mSkillWorker.WorkerSupportsCancellation = true;

            // Caps the hours-available edit at one year; for example 365 days equals 8760 hours,
            // and larger spans exceed the maximum.
            hoursAvailableTimeSpanEditControl.MaximumValue = TimeSpan.FromDays(365);
            // The five channel agent buttons get their tooltips through the shared helper, each
            // with its own resource text.
            SetAcdButtonToolTipBehavior(customSplitButtonVoiceGeneric, Resources.EmployeeVoiceAgentButtonToolTip);
            SetAcdButtonToolTipBehavior(customSplitButtonEmail, Resources.EmployeeEmailAgentButtonToolTip);
            SetAcdButtonToolTipBehavior(customSplitButtonFax, Resources.EmployeeFaxAgentButtonToolTip);
            SetAcdButtonToolTipBehavior(customSplitButtonChat, Resources.EmployeeChatAgentButtonToolTip);
            SetAcdButtonToolTipBehavior(customSplitButtonSMS, Resources.EmployeeSmsAgentButtonToolTip);

            // The extension and account code buttons only get plain tooltip text, set directly
            // rather than through SetAcdButtonToolTipBehavior.
            customSplitButtonExtension.ToolTipText = Resources.EmployeeExtensionButtonToolTip;
            customSplitButtonAccountcode.ToolTipText = Resources.EmployeeAccountCodeButtonToolTip;

            // Clicking the password box selects its whole contents, so a click followed by typing
            // replaces the full value.
            txtPassword.Click += (sender, args) => ((TextBox)sender).SelectAll();

            // Both availability time pickers show 24-hour time with seconds, so half past one in
            // the afternoon reads 13:30:00.
            newAvailabilityStartTimeDateTimePicker.CustomFormat = "HH:mm:ss";
            newAvailabilityEndTimeDateTimePicker.CustomFormat = "HH:mm:ss";
            // Under user/password or LDAP authentication the generate button is hidden and the
            // password box is widened to 300 to take up its row; any other authentication type
            // keeps the designer layout.
            if (LookUpManager.Enterprise.AuthenticationType == jaltaRen.Common.AuthenticationType.UserPasswordAuthentication ||
                LookUpManager.Enterprise.AuthenticationType == jaltaRen.Common.AuthenticationType.LdapAuthentication)
            {
                btnAdvGeneratePassword.Hide();
                txtPassword.Width = 300;
            }
        }

        /// <summary>
        /// Auto-property for IPersistPageStateInfo; the page stores whatever state object is
        /// assigned and does not build one itself.
        /// </summary>
        public IPageStateInfo PageStateInfo { get; set; }

        /// <summary>
        /// The order of steps matters: the worker is stopped before events are unhooked and the
        /// base state is reset, so loading does not run against a page already torn down.
        /// </summary>
        public override void ResetState()
        {
            // Cancellation is requested only for a worker that exists and is busy; an idle worker
            // is left alone and no wait happens.
            if (mAgentBackgroundWorker != null && mAgentBackgroundWorker.IsBusy)
            {
                mAgentBackgroundWorker.CancelAsync();
                // WaitOne returns false on timeout and the result is ignored here, so the reset
                // goes on after 20 seconds even if no signal ever arrives.
                mResetEvent.WaitOne(TimeSpan.FromSeconds(20));
            }
            // Signals the auto-reset handle so one thread blocked on it can continue; with no
            // waiter the signal stays set for the next wait.
            mWaitHandle.Set();
            // Events are unhooked before base.ResetState, so handlers do not fire on changes the
            // base reset makes.
            unhookEvents();
            base.ResetState();
            // Chained assignment sets all four partially-loaded flags to true together.
            mCcsWorkHoursTabPartiallyLoaded = mCcsAvailabilityTabPartiallyLoaded = 
                mCcsTimeOffTabPartiallyLoaded = mCcsSkillsTabPartiallyLoaded = true;
            // Binding is switched back on at the end, after the base reset, so the next data
            // source binds normally.
            BindingSuspended = false;
        }

        /// <summary>
        /// Uses an as cast, so it returns null when the base data source is absent or is not an
        /// Employee instead of throwing.
        /// </summary>
        public Employee DataSource
        {
            get
            {
                return base.DataSource as Employee;
            }
        }

        /// <summary>
        /// The first-name box is the control that takes focus when the page asks for its first
        /// control.
        /// </summary>
        public override void FocusFirstControl()
        {
            firstNameTextBox.Focus();
        }

        /// <summary>
        /// Calls the base first, then, only when authentication is LDAP and the employee has not
        /// yet been saved, asks the main form to open the directory-user picker; existing employees
        /// and other authentication types skip it.
        /// </summary>
        public override void PageShown()
        {
            // Runs before the LDAP check, so base page-shown behavior happens even when the picker
            // is not opened.
            base.PageShown();

            // for new users trigger the pick AD user dialog 
            if (LookUpManager.Enterprise.AuthenticationType == AuthenticationType.LdapAuthentication
                && DataSource.IsNew)
            {
                ((MainForm)App.ApplicationContext.MainForm).LaunchPickAdUser();
            }
        }
    } 
}
