/*
 * Hosts a WinForms user control for searching SMDR call records. The criteria tab gathers dates,
 * checked media servers and filter settings, and the results tab shows parsed rows and exception
 * rows in two DevExpress grids. A search click validates the inputs and turns the criteria into a
 * DataView-style filter string in buildSMDRRowFilter. It hands that filter, with the servers, days
 * and row limit, to an InspectorsController. Progress comes back as events on the controller's
 * InspectorsState, which hookUpEvents wires to the State_* handlers that drive the progress bar,
 * status panels, grid batching and button enabling. That same State holds the search dataset, the
 * cached media server list and the Searching flag, and Initialize must run (it does from Load)
 * before any of this works.
 */
namespace jaltaRen.WinForms.Controls
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using System.Globalization;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Configuration.EnterpriseServices.Messages;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
    using InspectorsShared;
    using jaltaRen.WinForms.Wizards;
    using jaltaRen.WinForms.Controls.Inspectors;
    using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;

    ///<summary>
    ///Displays SMDR Inspector Records  in a user control.   
    ///</summary>
    public class Control_SMDRInspector : System.Windows.Forms.UserControl
    {
        #region Designer Fields

        /// <summary>
        /// Name of the log file created in the user's personal log directory when ActivateDebug is
        /// set before the control loads.
        /// </summary>
        private const string c_LOGFILENAME = "SMDRInspector.log";
        private System.Windows.Forms.ColumnHeader ColumnHeader_Date;
        private DevExpress.XtraGrid.GridControl ExceptionGrid;
        private DevExpress.XtraGrid.GridControl SMDRParsedGrid;
        private System.Windows.Forms.Button button_DeleteDates;
        private System.Windows.Forms.Button button_ResetCriteria;
        private System.Windows.Forms.Button button_SaveSearch;
        private System.Windows.Forms.Button button_SelectDates;
        private System.Windows.Forms.Button button_StartSearch;
        private System.Windows.Forms.Button button_StopSearch1;
        private System.Windows.Forms.Button button_StopSearch2;
        private System.Windows.Forms.CheckBox checkBox_Abandon;
        private System.Windows.Forms.CheckBox checkBox_Answer;
        private System.Windows.Forms.CheckBox checkBox_AnswerNonACD;
        private System.Windows.Forms.CheckBox checkBox_AnswerSupervision;
        private System.Windows.Forms.CheckBox checkBox_Blank;
        private System.Windows.Forms.CheckBox checkBox_Blank2;
        private System.Windows.Forms.CheckBox checkBox_BlankCallCompletion;
        private System.Windows.Forms.CheckBox checkBox_BusyCall;
        private System.Windows.Forms.CheckBox checkBox_C;
        private System.Windows.Forms.CheckBox checkBox_DialOutOfQueue;
        private System.Windows.Forms.CheckBox checkBox_ErrorRecords;
        private System.Windows.Forms.CheckBox checkBox_ErrorbyCaller;
        private System.Windows.Forms.CheckBox checkBox_Forward;
        private System.Windows.Forms.CheckBox checkBox_InformationRecords;
        private System.Windows.Forms.CheckBox checkBox_Interflow;
        private System.Windows.Forms.CheckBox checkBox_InternalCall;
        private System.Windows.Forms.CheckBox checkBox_Outbound;
        private System.Windows.Forms.CheckBox checkBox_Requeued;
        private System.Windows.Forms.CheckBox checkBox_Speed;
        private System.Windows.Forms.CheckBox checkBox_X;
        private System.Windows.Forms.CheckBox checkBox_TAFASAnswered;
        private System.Windows.Forms.CheckBox checkBox_Unavailable;
        private System.Windows.Forms.CheckBox checkBox_T;
        private DevExpress.XtraGrid.Columns.GridColumn colANI;
        private DevExpress.XtraGrid.Columns.GridColumn colANI1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colAssocCallID;
        private DevExpress.XtraGrid.Columns.GridColumn colAssocCallID1;
        private DevExpress.XtraGrid.Columns.GridColumn colAttendantFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colAttendantFlag1;
        private DevExpress.XtraGrid.Columns.GridColumn colCallCompletionFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colCallCompletionFlag1;
        private DevExpress.XtraGrid.Columns.GridColumn colCallID;
        private DevExpress.XtraGrid.Columns.GridColumn colCallID1;
        private DevExpress.XtraGrid.Columns.GridColumn colCallIDSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colCallIDSeq1;
        private DevExpress.XtraGrid.Columns.GridColumn colCalledEHDU;
        private DevExpress.XtraGrid.Columns.GridColumn colCalledParty;
        private DevExpress.XtraGrid.Columns.GridColumn colCalledParty1;
        private DevExpress.XtraGrid.Columns.GridColumn colCallingEHDU;
        private DevExpress.XtraGrid.Columns.GridColumn colCallingParty;
        private DevExpress.XtraGrid.Columns.GridColumn colCallingParty1;
        private DevExpress.XtraGrid.Columns.GridColumn colDNIS;
        private DevExpress.XtraGrid.Columns.GridColumn colDNIS1;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colDigitsDialed;
        private DevExpress.XtraGrid.Columns.GridColumn colDigitsDialed1;
        private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer;
        private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer1;
        private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer2;
        private DevExpress.XtraGrid.Columns.GridColumn colLongCallFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colLongCallFlag1;
        private DevExpress.XtraGrid.Columns.GridColumn colPKey;
        private DevExpress.XtraGrid.Columns.GridColumn colPriorityLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colPriorityLevel1;
        private DevExpress.XtraGrid.Columns.GridColumn colRecord;
        private DevExpress.XtraGrid.Columns.GridColumn colRecord1;
        private DevExpress.XtraGrid.Columns.GridColumn colRouteOptimizationFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colRouteOptimizationFlag1;
        private DevExpress.XtraGrid.Columns.GridColumn colSpeedCallForward;
        private DevExpress.XtraGrid.Columns.GridColumn colSpeedCallForward1;
        private DevExpress.XtraGrid.Columns.GridColumn colStartTime;
        private DevExpress.XtraGrid.Columns.GridColumn colSystemID;
        private DevExpress.XtraGrid.Columns.GridColumn colSystemID1;
        private DevExpress.XtraGrid.Columns.GridColumn colThirdParty;
        private DevExpress.XtraGrid.Columns.GridColumn colThirdParty1;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeToAns;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeToAns1;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDurationSecs;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDurationSecs1;
        private DevExpress.XtraGrid.Columns.GridColumn colTransConf;
        private DevExpress.XtraGrid.Columns.GridColumn colTransConf1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenu contextMenu_Main;
        private System.Data.DataView dataView_NonSMDR;
        private System.Data.DataView dataView_SMDRParsed;
        private System.Windows.Forms.DateTimePicker dateTimePicker_TimeRanges_End;
        private System.Windows.Forms.DateTimePicker dateTimePicker_TimeRanges_Start;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_SMDR;
        private System.Windows.Forms.GroupBox groupBox_AttendantInvolved;
        private System.Windows.Forms.GroupBox groupBox_CallCompletion;
        private System.Windows.Forms.GroupBox groupBox_CallDuration;
        private System.Windows.Forms.GroupBox groupBox_CallIdentification;
        private System.Windows.Forms.GroupBox groupBox_CallParties;
        private System.Windows.Forms.GroupBox groupBox_CallTypes;
        private System.Windows.Forms.GroupBox groupBox_DigitsDialed;
        private System.Windows.Forms.GroupBox groupBox_ExceptionRecords;
        private System.Windows.Forms.GroupBox groupBox_OutboundCalls;
        private System.Windows.Forms.GroupBox groupBox_OutputRecordCount;
        private System.Windows.Forms.GroupBox groupBox_SelectDates;
        private System.Windows.Forms.GroupBox groupBox_SelectMediaServers;
        private System.Windows.Forms.GroupBox groupBox_SpeedCall;
        private System.Windows.Forms.GroupBox groupBox_SystemID;
        private System.Windows.Forms.GroupBox groupBox_TimeRanges;
        private System.Windows.Forms.GroupBox groupBox_TimeToAnswer;
        private System.Windows.Forms.GroupBox groupBox_Transfer_Conference;
        private System.Windows.Forms.Label label_ANIDigits;
        private System.Windows.Forms.Label label_AccountCodes;
        private System.Windows.Forms.Label label_AssociatedID;
        private System.Windows.Forms.Label label_CallDurationFrom;
        private System.Windows.Forms.Label label_CallDurationTo;
        private System.Windows.Forms.Label label_CallID;
        private System.Windows.Forms.Label label_CalledParty;
        private System.Windows.Forms.Label label_CallingParty;
        private System.Windows.Forms.Label label_DNISDigits;
        private System.Windows.Forms.Label label_DigitsDialed;
        private System.Windows.Forms.Label label_MaximumRowstoDisplay;
        private System.Windows.Forms.Label label_OutPulsedDigits;
        private System.Windows.Forms.Label label_SequenceID;
        private System.Windows.Forms.Label label_ThirdParty;
        private System.Windows.Forms.Label label_TimeRange_EndAt;
        private System.Windows.Forms.Label label_TimeRange_StartAt;
        private System.Windows.Forms.Label label_TimeToAnswerFrom;
        private System.Windows.Forms.Label label_TimeToAnswerTo;
        private System.Windows.Forms.LinkLabel linkLabel_ShowSearch;
        private System.Windows.Forms.ListView listView_Dates;
        private System.Windows.Forms.ListView listView_MediaServers;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEditMediaServer;
        private System.Windows.Forms.MenuItem menuItem_About;
        private System.Windows.Forms.NumericUpDown numericUpDown_CD_From_H;
        private System.Windows.Forms.NumericUpDown numericUpDown_CD_From_M;
        private System.Windows.Forms.NumericUpDown numericUpDown_CD_From_S;
        private System.Windows.Forms.NumericUpDown numericUpDown_CD_To_H;
        private System.Windows.Forms.NumericUpDown numericUpDown_CD_To_M;
        private System.Windows.Forms.NumericUpDown numericUpDown_CD_To_S;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxOutputRecordCount;
        private System.Windows.Forms.NumericUpDown numericUpDown_SystemID;
        private System.Windows.Forms.NumericUpDown numericUpDown_TTA_From;
        private System.Windows.Forms.NumericUpDown numericUpDown_TTA_To;
        private System.Windows.Forms.ProgressBar progressBarAdv14;
        private System.Windows.Forms.RadioButton radioButton_Both;
        private System.Windows.Forms.RadioButton radioButton_No;
        private System.Windows.Forms.RadioButton radioButton_YES;
        private RepositoryItemCustomTextEdit repositoryItemCustomTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.StatusBarPanel statusBarPanel_BadRecords;
        private System.Windows.Forms.StatusBarPanel statusBarPanel_FilteredRecords;
        private System.Windows.Forms.StatusBarPanel statusBarPanel_SearchStatus;
        private System.Windows.Forms.StatusBar statusBar_Results;
        private System.Windows.Forms.TabControl tabControl_Criteria;
        private System.Windows.Forms.TabControl tabControl_Main;
        private System.Windows.Forms.TabControl tabControl_SMDRSearchResults;
        private System.Windows.Forms.TabPage tabPage_Criteria_CallParties;
        private System.Windows.Forms.TabPage tabPage_Criteria_CallTypes;
        private System.Windows.Forms.TabPage tabPage_Criteria_Options;
        private System.Windows.Forms.TabPage tabPage_ExceptionResults;
        private System.Windows.Forms.TabPage tabPage_SMDRInspectorCriteria;
        private System.Windows.Forms.TabPage tabPage_SMDRInspectorResults;
        private System.Windows.Forms.TabPage tabPage_SMDRSearchResults;
        private System.Windows.Forms.TextBox textBox_;
        private System.Windows.Forms.TextBox textBox_OutPulsedDigits;
        private System.Windows.Forms.TextBox textbox_ANIDigits;
        private System.Windows.Forms.TextBox textbox_AccountCodes;
        private System.Windows.Forms.TextBox textbox_AssociatedID;
        private System.Windows.Forms.TextBox textbox_CallID;
        private System.Windows.Forms.TextBox textbox_CalledParty;
        private System.Windows.Forms.TextBox textbox_CallingParty;
        private System.Windows.Forms.TextBox textbox_DNISDigits;
        private System.Windows.Forms.TextBox textbox_DigitsDialed;
        private System.Windows.Forms.TextBox textbox_SequenceID;
        private System.Windows.Forms.TextBox textbox_ThirdParty;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Next value written to the progress bar by timer1_Tick; it runs one ahead of the bar's
        /// Value and is reset to 0 when the bar wraps.
        /// </summary>
        private int count;
        /// <summary>
        /// Culture of the thread that constructs the control, captured once by the field
        /// initializer; ProcessSMDRSearch saves and restores its own local copy instead.
        /// </summary>
        private CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Builds the designer layout only. A failure in InitializeComponent is logged with message
        /// and stack trace rather than rethrown, so the control can come up partly built. The
        /// controller, state events and data bindings are set up later by Initialize during Load.
        /// </summary>
        public Control_SMDRInspector()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Error in initialize component {0} {1}", e.Message, e.StackTrace);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; timer1 is the one component
            // InitializeComponent registers into it.
            if (disposing && this.components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Implementation

        InspectorsController m_controller;
        /// <summary>
        /// Created on first access and kept for the control's lifetime, so every caller, State
        /// included, works with the same controller instance.
        /// </summary>
        private InspectorsController Controller
        {
            get 
            {
                if ( m_controller == null)
                {
                    m_controller = new InspectorsController();
                }
                return m_controller;
            }
        }

        /// <summary>
        /// Shortcut to the controller's state object, which holds the search dataset, the cached
        /// media servers and the Searching flag shared by the handlers below.
        /// </summary>
        InspectorsState State
        {
            get
            {
                return Controller.State;
            }
        }

        /// <summary>
        /// Read once in the Load handler; set it to true before the control loads to send log
        /// output to the per-user SMDRInspector log file.
        /// </summary>
        public bool ActivateDebug
        {
            get
            {
                return m_ActivateDebug;
            }
            set
            {
                m_ActivateDebug = value;
            }
        }

        
        private bool m_ActivateDebug = false;
        /// <summary>
        /// Runs from the Load handler before the design-mode check. The state gets this control,
        /// which implements ISynchronizeInvoke, as its SynchronizingObject before any handler is
        /// attached. bindDataSources then reads State.DSSearchResult, so that dataset must already
        /// exist when Load fires. An override must keep the hook-up and binding steps, or no State
        /// event reaches the UI.
        /// </summary>
        protected virtual void Initialize()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            this.State.SynchronizingObject = this;
            hookUpEvents();
            bindDataSources();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: creates the criteria and results tabs and the two grids bound to
        /// dataView_SMDRParsed and dataView_NonSMDR, and wires the button, list and grid events.
        /// The call type, completion, transfer and speed-call boxes start checked, the duration
        /// 'to' spinners start at 1000:59:59, and the row limit starts at 10000 with a 500000 cap.
        /// These must match the defaults tested in buildSMDRRowFilter and restored by loadDefaults.
        /// checkBox_DialOutOfQueue is configured but not placed in groupBox_CallTypes, so loops
        /// over that group's Controls see seven checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control_SMDRInspector));
            this.dataView_NonSMDR = new System.Data.DataView();
            this.button_StopSearch2 = new System.Windows.Forms.Button();
            this.button_SaveSearch = new System.Windows.Forms.Button();
            this.tabControl_Main = new System.Windows.Forms.TabControl();
            this.tabPage_SMDRInspectorCriteria = new System.Windows.Forms.TabPage();
            this.contextMenu_Main = new System.Windows.Forms.ContextMenu();
            this.menuItem_About = new System.Windows.Forms.MenuItem();
            this.linkLabel_ShowSearch = new System.Windows.Forms.LinkLabel();
            this.groupBox_SelectMediaServers = new System.Windows.Forms.GroupBox();
            this.listView_MediaServers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.groupBox_SelectDates = new System.Windows.Forms.GroupBox();
            this.listView_Dates = new System.Windows.Forms.ListView();
            this.ColumnHeader_Date = new System.Windows.Forms.ColumnHeader();
            this.button_DeleteDates = new System.Windows.Forms.Button();
            this.button_SelectDates = new System.Windows.Forms.Button();
            this.button_StartSearch = new System.Windows.Forms.Button();
            this.button_StopSearch1 = new System.Windows.Forms.Button();
            this.button_ResetCriteria = new System.Windows.Forms.Button();
            this.tabControl_Criteria = new System.Windows.Forms.TabControl();
            this.tabPage_Criteria_CallParties = new System.Windows.Forms.TabPage();
            this.groupBox_CallIdentification = new System.Windows.Forms.GroupBox();
            this.textbox_AssociatedID = new System.Windows.Forms.TextBox();
            this.textbox_SequenceID = new System.Windows.Forms.TextBox();
            this.textbox_CallID = new System.Windows.Forms.TextBox();
            this.label_AssociatedID = new System.Windows.Forms.Label();
            this.label_SequenceID = new System.Windows.Forms.Label();
            this.label_CallID = new System.Windows.Forms.Label();
            this.groupBox_CallParties = new System.Windows.Forms.GroupBox();
            this.textbox_ThirdParty = new System.Windows.Forms.TextBox();
            this.label_ThirdParty = new System.Windows.Forms.Label();
            this.textbox_CalledParty = new System.Windows.Forms.TextBox();
            this.label_CalledParty = new System.Windows.Forms.Label();
            this.textbox_CallingParty = new System.Windows.Forms.TextBox();
            this.label_CallingParty = new System.Windows.Forms.Label();
            this.groupBox_DigitsDialed = new System.Windows.Forms.GroupBox();
            this.textbox_AccountCodes = new System.Windows.Forms.TextBox();
            this.textbox_DNISDigits = new System.Windows.Forms.TextBox();
            this.textbox_ANIDigits = new System.Windows.Forms.TextBox();
            this.textbox_DigitsDialed = new System.Windows.Forms.TextBox();
            this.textBox_ = new System.Windows.Forms.TextBox();
            this.label_AccountCodes = new System.Windows.Forms.Label();
            this.label_DNISDigits = new System.Windows.Forms.Label();
            this.label_ANIDigits = new System.Windows.Forms.Label();
            this.label_DigitsDialed = new System.Windows.Forms.Label();
            this.groupBox_OutboundCalls = new System.Windows.Forms.GroupBox();
            this.textBox_OutPulsedDigits = new System.Windows.Forms.TextBox();
            this.label_OutPulsedDigits = new System.Windows.Forms.Label();
            this.tabPage_Criteria_CallTypes = new System.Windows.Forms.TabPage();
            this.groupBox_SystemID = new System.Windows.Forms.GroupBox();
            this.numericUpDown_SystemID = new System.Windows.Forms.NumericUpDown();
            this.groupBox_SpeedCall = new System.Windows.Forms.GroupBox();
            this.checkBox_Blank2 = new System.Windows.Forms.CheckBox();
            this.checkBox_Forward = new System.Windows.Forms.CheckBox();
            this.checkBox_Speed = new System.Windows.Forms.CheckBox();
            this.groupBox_Transfer_Conference = new System.Windows.Forms.GroupBox();
            this.checkBox_Blank = new System.Windows.Forms.CheckBox();
            this.checkBox_C = new System.Windows.Forms.CheckBox();
            this.checkBox_T = new System.Windows.Forms.CheckBox();
            this.checkBox_X = new System.Windows.Forms.CheckBox();
            this.groupBox_AttendantInvolved = new System.Windows.Forms.GroupBox();
            this.radioButton_Both = new System.Windows.Forms.RadioButton();
            this.radioButton_No = new System.Windows.Forms.RadioButton();
            this.radioButton_YES = new System.Windows.Forms.RadioButton();
            this.groupBox_CallCompletion = new System.Windows.Forms.GroupBox();
            this.checkBox_BlankCallCompletion = new System.Windows.Forms.CheckBox();
            this.checkBox_InternalCall = new System.Windows.Forms.CheckBox();
            this.checkBox_TAFASAnswered = new System.Windows.Forms.CheckBox();
            this.checkBox_ErrorbyCaller = new System.Windows.Forms.CheckBox();
            this.checkBox_BusyCall = new System.Windows.Forms.CheckBox();
            this.checkBox_AnswerSupervision = new System.Windows.Forms.CheckBox();
            this.groupBox_CallTypes = new System.Windows.Forms.GroupBox();
            this.checkBox_AnswerNonACD = new System.Windows.Forms.CheckBox();
            this.checkBox_Outbound = new System.Windows.Forms.CheckBox();
            this.checkBox_Unavailable = new System.Windows.Forms.CheckBox();
            this.checkBox_Requeued = new System.Windows.Forms.CheckBox();
            this.checkBox_Interflow = new System.Windows.Forms.CheckBox();
            this.checkBox_Abandon = new System.Windows.Forms.CheckBox();
            this.checkBox_Answer = new System.Windows.Forms.CheckBox();
            this.tabPage_Criteria_Options = new System.Windows.Forms.TabPage();
            this.groupBox_OutputRecordCount = new System.Windows.Forms.GroupBox();
            this.numericUpDown_MaxOutputRecordCount = new System.Windows.Forms.NumericUpDown();
            this.label_MaximumRowstoDisplay = new System.Windows.Forms.Label();
            this.groupBox_ExceptionRecords = new System.Windows.Forms.GroupBox();
            this.checkBox_InformationRecords = new System.Windows.Forms.CheckBox();
            this.checkBox_ErrorRecords = new System.Windows.Forms.CheckBox();
            this.groupBox_TimeToAnswer = new System.Windows.Forms.GroupBox();
            this.numericUpDown_TTA_To = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TTA_From = new System.Windows.Forms.NumericUpDown();
            this.label_TimeToAnswerTo = new System.Windows.Forms.Label();
            this.label_TimeToAnswerFrom = new System.Windows.Forms.Label();
            this.groupBox_CallDuration = new System.Windows.Forms.GroupBox();
            this.numericUpDown_CD_To_S = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CD_To_M = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CD_To_H = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CD_From_S = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CD_From_M = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_CD_From_H = new System.Windows.Forms.NumericUpDown();
            this.label_CallDurationTo = new System.Windows.Forms.Label();
            this.label_CallDurationFrom = new System.Windows.Forms.Label();
            this.groupBox_TimeRanges = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_TimeRanges_End = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_TimeRanges_Start = new System.Windows.Forms.DateTimePicker();
            this.label_TimeRange_EndAt = new System.Windows.Forms.Label();
            this.label_TimeRange_StartAt = new System.Windows.Forms.Label();
            this.tabPage_SMDRInspectorResults = new System.Windows.Forms.TabPage();
            this.progressBarAdv14 = new System.Windows.Forms.ProgressBar();
            this.statusBar_Results = new System.Windows.Forms.StatusBar();
            this.statusBarPanel_SearchStatus = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel_BadRecords = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel_FilteredRecords = new System.Windows.Forms.StatusBarPanel();
            this.tabControl_SMDRSearchResults = new System.Windows.Forms.TabControl();
            this.tabPage_SMDRSearchResults = new System.Windows.Forms.TabPage();
            this.SMDRParsedGrid = new DevExpress.XtraGrid.GridControl();
            this.dataView_SMDRParsed = new System.Data.DataView();
            this.gridView_SMDR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFKMediaServer1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalDurationSecs1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCustomTextEdit1 = new RepositoryItemCustomTextEdit();
            this.colCallingParty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colCallingEHDU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttendantFlag1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeToAns1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDigitsDialed1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallCompletionFlag1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpeedCallForward1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalledParty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalledEHDU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransConf1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThirdParty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRouteOptimizationFlag1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colANI1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDNIS1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallIDSeq1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssocCallID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLongCallFlag1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSystemID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRecord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPage_ExceptionResults = new System.Windows.Forms.TabPage();
            this.ExceptionGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFKMediaServer2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookupEditMediaServer = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colRecord1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBox_DialOutOfQueue = new System.Windows.Forms.CheckBox();
            this.colPKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFKMediaServer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLongCallFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalDurationSecs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallingParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttendantFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeToAns = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDigitsDialed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallCompletionFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpeedCallForward = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalledParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransConf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThirdParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRouteOptimizationFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSystemID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colANI = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDNIS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCallIDSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssocCallID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataView_NonSMDR)).BeginInit();
            this.tabControl_Main.SuspendLayout();
            this.tabPage_SMDRInspectorCriteria.SuspendLayout();
            this.groupBox_SelectMediaServers.SuspendLayout();
            this.groupBox_SelectDates.SuspendLayout();
            this.tabControl_Criteria.SuspendLayout();
            this.tabPage_Criteria_CallParties.SuspendLayout();
            this.groupBox_CallIdentification.SuspendLayout();
            this.groupBox_CallParties.SuspendLayout();
            this.groupBox_DigitsDialed.SuspendLayout();
            this.groupBox_OutboundCalls.SuspendLayout();
            this.tabPage_Criteria_CallTypes.SuspendLayout();
            this.groupBox_SystemID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SystemID)).BeginInit();
            this.groupBox_SpeedCall.SuspendLayout();
            this.groupBox_Transfer_Conference.SuspendLayout();
            this.groupBox_AttendantInvolved.SuspendLayout();
            this.groupBox_CallCompletion.SuspendLayout();
            this.groupBox_CallTypes.SuspendLayout();
            this.tabPage_Criteria_Options.SuspendLayout();
            this.groupBox_OutputRecordCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxOutputRecordCount)).BeginInit();
            this.groupBox_ExceptionRecords.SuspendLayout();
            this.groupBox_TimeToAnswer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TTA_To)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TTA_From)).BeginInit();
            this.groupBox_CallDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_To_S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_To_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_To_H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_From_S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_From_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_From_H)).BeginInit();
            this.groupBox_TimeRanges.SuspendLayout();
            this.tabPage_SMDRInspectorResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_SearchStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_BadRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_FilteredRecords)).BeginInit();
            this.tabControl_SMDRSearchResults.SuspendLayout();
            this.tabPage_SMDRSearchResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SMDRParsedGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView_SMDRParsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SMDR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCustomTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.tabPage_ExceptionResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExceptionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupEditMediaServer)).BeginInit();
            this.SuspendLayout();
            // 
            // button_StopSearch2
            // 
            resources.ApplyResources(this.button_StopSearch2, "button_StopSearch2");
            this.button_StopSearch2.Name = "button_StopSearch2";
            this.button_StopSearch2.Click += new System.EventHandler(this.button_StopSearch2_Click);
            this.button_StopSearch2.MouseEnter += new System.EventHandler(this.button_StopSearch2_MouseEnter);
            this.button_StopSearch2.MouseLeave += new System.EventHandler(this.button_StopSearch2_MouseLeave);
            // 
            // button_SaveSearch
            // 
            resources.ApplyResources(this.button_SaveSearch, "button_SaveSearch");
            this.button_SaveSearch.Name = "button_SaveSearch";
            this.button_SaveSearch.Click += new System.EventHandler(this.button_SaveSearch_Click);
            // 
            // tabControl_Main
            // 
            resources.ApplyResources(this.tabControl_Main, "tabControl_Main");
            this.tabControl_Main.Controls.Add(this.tabPage_SMDRInspectorCriteria);
            this.tabControl_Main.Controls.Add(this.tabPage_SMDRInspectorResults);
            this.tabControl_Main.HotTrack = true;
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            // 
            // tabPage_SMDRInspectorCriteria
            // 
            this.tabPage_SMDRInspectorCriteria.ContextMenu = this.contextMenu_Main;
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.linkLabel_ShowSearch);
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.groupBox_SelectMediaServers);
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.groupBox_SelectDates);
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.button_StartSearch);
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.button_StopSearch1);
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.button_ResetCriteria);
            this.tabPage_SMDRInspectorCriteria.Controls.Add(this.tabControl_Criteria);
            resources.ApplyResources(this.tabPage_SMDRInspectorCriteria, "tabPage_SMDRInspectorCriteria");
            this.tabPage_SMDRInspectorCriteria.Name = "tabPage_SMDRInspectorCriteria";
            // 
            // contextMenu_Main
            // 
            this.contextMenu_Main.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_About});
            // 
            // menuItem_About
            // 
            this.menuItem_About.Index = 0;
            resources.ApplyResources(this.menuItem_About, "menuItem_About");
            this.menuItem_About.Click += new System.EventHandler(this.menuItem_About_Click);
            // 
            // linkLabel_ShowSearch
            // 
            resources.ApplyResources(this.linkLabel_ShowSearch, "linkLabel_ShowSearch");
            this.linkLabel_ShowSearch.Name = "linkLabel_ShowSearch";
            this.linkLabel_ShowSearch.TabStop = true;
            this.linkLabel_ShowSearch.UseCompatibleTextRendering = true;
            this.linkLabel_ShowSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ShowSearch_LinkClicked);
            // 
            // groupBox_SelectMediaServers
            // 
            resources.ApplyResources(this.groupBox_SelectMediaServers, "groupBox_SelectMediaServers");
            this.groupBox_SelectMediaServers.Controls.Add(this.listView_MediaServers);
            this.groupBox_SelectMediaServers.Name = "groupBox_SelectMediaServers";
            this.groupBox_SelectMediaServers.TabStop = false;
            // 
            // listView_MediaServers
            // 
            this.listView_MediaServers.CheckBoxes = true;
            this.listView_MediaServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.listView_MediaServers, "listView_MediaServers");
            this.listView_MediaServers.FullRowSelect = true;
            this.listView_MediaServers.Name = "listView_MediaServers";
            this.listView_MediaServers.UseCompatibleStateImageBehavior = false;
            this.listView_MediaServers.View = System.Windows.Forms.View.Details;
            this.listView_MediaServers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_MediaServers_ColumnClick);
            this.listView_MediaServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_MediaServers_KeyDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // groupBox_SelectDates
            // 
            this.groupBox_SelectDates.Controls.Add(this.listView_Dates);
            this.groupBox_SelectDates.Controls.Add(this.button_DeleteDates);
            this.groupBox_SelectDates.Controls.Add(this.button_SelectDates);
            resources.ApplyResources(this.groupBox_SelectDates, "groupBox_SelectDates");
            this.groupBox_SelectDates.Name = "groupBox_SelectDates";
            this.groupBox_SelectDates.TabStop = false;
            // 
            // listView_Dates
            // 
            this.listView_Dates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader_Date});
            resources.ApplyResources(this.listView_Dates, "listView_Dates");
            this.listView_Dates.FullRowSelect = true;
            this.listView_Dates.Name = "listView_Dates";
            this.listView_Dates.UseCompatibleStateImageBehavior = false;
            this.listView_Dates.View = System.Windows.Forms.View.Details;
            this.listView_Dates.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_Dates_ColumnClick);
            // 
            // ColumnHeader_Date
            // 
            resources.ApplyResources(this.ColumnHeader_Date, "ColumnHeader_Date");
            // 
            // button_DeleteDates
            // 
            resources.ApplyResources(this.button_DeleteDates, "button_DeleteDates");
            this.button_DeleteDates.Name = "button_DeleteDates";
            this.button_DeleteDates.Click += new System.EventHandler(this.button_DeleteDates_Click);
            // 
            // button_SelectDates
            // 
            resources.ApplyResources(this.button_SelectDates, "button_SelectDates");
            this.button_SelectDates.Name = "button_SelectDates";
            this.button_SelectDates.Click += new System.EventHandler(this.button_SelectDates_Click);
            // 
            // button_StartSearch
            // 
            resources.ApplyResources(this.button_StartSearch, "button_StartSearch");
            this.button_StartSearch.Name = "button_StartSearch";
            this.button_StartSearch.Click += new System.EventHandler(this.ButtonStartSearchClick);
            // 
            // button_StopSearch1
            // 
            resources.ApplyResources(this.button_StopSearch1, "button_StopSearch1");
            this.button_StopSearch1.Name = "button_StopSearch1";
            this.button_StopSearch1.Click += new System.EventHandler(this.button_StopSearch1_Click);
            this.button_StopSearch1.MouseEnter += new System.EventHandler(this.button_StopSearch1_MouseEnter);
            this.button_StopSearch1.MouseLeave += new System.EventHandler(this.button_StopSearch1_MouseLeave);
            // 
            // button_ResetCriteria
            // 
            resources.ApplyResources(this.button_ResetCriteria, "button_ResetCriteria");
            this.button_ResetCriteria.Name = "button_ResetCriteria";
            this.button_ResetCriteria.Click += new System.EventHandler(this.button_ResetCriteria_Click);
            // 
            // tabControl_Criteria
            // 
            resources.ApplyResources(this.tabControl_Criteria, "tabControl_Criteria");
            this.tabControl_Criteria.Controls.Add(this.tabPage_Criteria_CallParties);
            this.tabControl_Criteria.Controls.Add(this.tabPage_Criteria_CallTypes);
            this.tabControl_Criteria.Controls.Add(this.tabPage_Criteria_Options);
            this.tabControl_Criteria.HotTrack = true;
            this.tabControl_Criteria.Name = "tabControl_Criteria";
            this.tabControl_Criteria.SelectedIndex = 0;
            // 
            // tabPage_Criteria_CallParties
            // 
            this.tabPage_Criteria_CallParties.Controls.Add(this.groupBox_CallIdentification);
            this.tabPage_Criteria_CallParties.Controls.Add(this.groupBox_CallParties);
            this.tabPage_Criteria_CallParties.Controls.Add(this.groupBox_DigitsDialed);
            this.tabPage_Criteria_CallParties.Controls.Add(this.groupBox_OutboundCalls);
            resources.ApplyResources(this.tabPage_Criteria_CallParties, "tabPage_Criteria_CallParties");
            this.tabPage_Criteria_CallParties.Name = "tabPage_Criteria_CallParties";
            // 
            // groupBox_CallIdentification
            // 
            resources.ApplyResources(this.groupBox_CallIdentification, "groupBox_CallIdentification");
            this.groupBox_CallIdentification.Controls.Add(this.textbox_AssociatedID);
            this.groupBox_CallIdentification.Controls.Add(this.textbox_SequenceID);
            this.groupBox_CallIdentification.Controls.Add(this.textbox_CallID);
            this.groupBox_CallIdentification.Controls.Add(this.label_AssociatedID);
            this.groupBox_CallIdentification.Controls.Add(this.label_SequenceID);
            this.groupBox_CallIdentification.Controls.Add(this.label_CallID);
            this.groupBox_CallIdentification.Name = "groupBox_CallIdentification";
            this.groupBox_CallIdentification.TabStop = false;
            // 
            // textbox_AssociatedID
            // 
            resources.ApplyResources(this.textbox_AssociatedID, "textbox_AssociatedID");
            this.textbox_AssociatedID.Name = "textbox_AssociatedID";
            // 
            // textbox_SequenceID
            // 
            resources.ApplyResources(this.textbox_SequenceID, "textbox_SequenceID");
            this.textbox_SequenceID.Name = "textbox_SequenceID";
            // 
            // textbox_CallID
            // 
            resources.ApplyResources(this.textbox_CallID, "textbox_CallID");
            this.textbox_CallID.Name = "textbox_CallID";
            // 
            // label_AssociatedID
            // 
            resources.ApplyResources(this.label_AssociatedID, "label_AssociatedID");
            this.label_AssociatedID.Name = "label_AssociatedID";
            // 
            // label_SequenceID
            // 
            resources.ApplyResources(this.label_SequenceID, "label_SequenceID");
            this.label_SequenceID.Name = "label_SequenceID";
            // 
            // label_CallID
            // 
            resources.ApplyResources(this.label_CallID, "label_CallID");
            this.label_CallID.Name = "label_CallID";
            // 
            // groupBox_CallParties
            // 
            resources.ApplyResources(this.groupBox_CallParties, "groupBox_CallParties");
            this.groupBox_CallParties.Controls.Add(this.textbox_ThirdParty);
            this.groupBox_CallParties.Controls.Add(this.label_ThirdParty);
            this.groupBox_CallParties.Controls.Add(this.textbox_CalledParty);
            this.groupBox_CallParties.Controls.Add(this.label_CalledParty);
            this.groupBox_CallParties.Controls.Add(this.textbox_CallingParty);
            this.groupBox_CallParties.Controls.Add(this.label_CallingParty);
            this.groupBox_CallParties.Name = "groupBox_CallParties";
            this.groupBox_CallParties.TabStop = false;
            // 
            // textbox_ThirdParty
            // 
            resources.ApplyResources(this.textbox_ThirdParty, "textbox_ThirdParty");
            this.textbox_ThirdParty.Name = "textbox_ThirdParty";
            // 
            // label_ThirdParty
            // 
            resources.ApplyResources(this.label_ThirdParty, "label_ThirdParty");
            this.label_ThirdParty.Name = "label_ThirdParty";
            // 
            // textbox_CalledParty
            // 
            resources.ApplyResources(this.textbox_CalledParty, "textbox_CalledParty");
            this.textbox_CalledParty.Name = "textbox_CalledParty";
            // 
            // label_CalledParty
            // 
            resources.ApplyResources(this.label_CalledParty, "label_CalledParty");
            this.label_CalledParty.Name = "label_CalledParty";
            // 
            // textbox_CallingParty
            // 
            resources.ApplyResources(this.textbox_CallingParty, "textbox_CallingParty");
            this.textbox_CallingParty.Name = "textbox_CallingParty";
            // 
            // label_CallingParty
            // 
            resources.ApplyResources(this.label_CallingParty, "label_CallingParty");
            this.label_CallingParty.Name = "label_CallingParty";
            // 
            // groupBox_DigitsDialed
            // 
            this.groupBox_DigitsDialed.Controls.Add(this.textbox_AccountCodes);
            this.groupBox_DigitsDialed.Controls.Add(this.textbox_DNISDigits);
            this.groupBox_DigitsDialed.Controls.Add(this.textbox_ANIDigits);
            this.groupBox_DigitsDialed.Controls.Add(this.textbox_DigitsDialed);
            this.groupBox_DigitsDialed.Controls.Add(this.textBox_);
            this.groupBox_DigitsDialed.Controls.Add(this.label_AccountCodes);
            this.groupBox_DigitsDialed.Controls.Add(this.label_DNISDigits);
            this.groupBox_DigitsDialed.Controls.Add(this.label_ANIDigits);
            this.groupBox_DigitsDialed.Controls.Add(this.label_DigitsDialed);
            resources.ApplyResources(this.groupBox_DigitsDialed, "groupBox_DigitsDialed");
            this.groupBox_DigitsDialed.Name = "groupBox_DigitsDialed";
            this.groupBox_DigitsDialed.TabStop = false;
            // 
            // textbox_AccountCodes
            // 
            resources.ApplyResources(this.textbox_AccountCodes, "textbox_AccountCodes");
            this.textbox_AccountCodes.Name = "textbox_AccountCodes";
            // 
            // textbox_DNISDigits
            // 
            resources.ApplyResources(this.textbox_DNISDigits, "textbox_DNISDigits");
            this.textbox_DNISDigits.Name = "textbox_DNISDigits";
            // 
            // textbox_ANIDigits
            // 
            resources.ApplyResources(this.textbox_ANIDigits, "textbox_ANIDigits");
            this.textbox_ANIDigits.Name = "textbox_ANIDigits";
            // 
            // textbox_DigitsDialed
            // 
            resources.ApplyResources(this.textbox_DigitsDialed, "textbox_DigitsDialed");
            this.textbox_DigitsDialed.Name = "textbox_DigitsDialed";
            // 
            // textBox_
            // 
            resources.ApplyResources(this.textBox_, "textBox_");
            this.textBox_.Name = "textBox_";
            // 
            // label_AccountCodes
            // 
            resources.ApplyResources(this.label_AccountCodes, "label_AccountCodes");
            this.label_AccountCodes.Name = "label_AccountCodes";
            // 
            // label_DNISDigits
            // 
            resources.ApplyResources(this.label_DNISDigits, "label_DNISDigits");
            this.label_DNISDigits.Name = "label_DNISDigits";
            // 
            // label_ANIDigits
            // 
            resources.ApplyResources(this.label_ANIDigits, "label_ANIDigits");
            this.label_ANIDigits.Name = "label_ANIDigits";
            // 
            // label_DigitsDialed
            // 
            resources.ApplyResources(this.label_DigitsDialed, "label_DigitsDialed");
            this.label_DigitsDialed.Name = "label_DigitsDialed";
            // 
            // groupBox_OutboundCalls
            // 
            this.groupBox_OutboundCalls.Controls.Add(this.textBox_OutPulsedDigits);
            this.groupBox_OutboundCalls.Controls.Add(this.label_OutPulsedDigits);
            resources.ApplyResources(this.groupBox_OutboundCalls, "groupBox_OutboundCalls");
            this.groupBox_OutboundCalls.Name = "groupBox_OutboundCalls";
            this.groupBox_OutboundCalls.TabStop = false;
            // 
            // textBox_OutPulsedDigits
            // 
            resources.ApplyResources(this.textBox_OutPulsedDigits, "textBox_OutPulsedDigits");
            this.textBox_OutPulsedDigits.Name = "textBox_OutPulsedDigits";
            // 
            // label_OutPulsedDigits
            // 
            resources.ApplyResources(this.label_OutPulsedDigits, "label_OutPulsedDigits");
            this.label_OutPulsedDigits.Name = "label_OutPulsedDigits";
            // 
            // tabPage_Criteria_CallTypes
            // 
            this.tabPage_Criteria_CallTypes.Controls.Add(this.groupBox_SystemID);
            this.tabPage_Criteria_CallTypes.Controls.Add(this.groupBox_SpeedCall);
            this.tabPage_Criteria_CallTypes.Controls.Add(this.groupBox_Transfer_Conference);
            this.tabPage_Criteria_CallTypes.Controls.Add(this.groupBox_AttendantInvolved);
            this.tabPage_Criteria_CallTypes.Controls.Add(this.groupBox_CallCompletion);
            this.tabPage_Criteria_CallTypes.Controls.Add(this.groupBox_CallTypes);
            resources.ApplyResources(this.tabPage_Criteria_CallTypes, "tabPage_Criteria_CallTypes");
            this.tabPage_Criteria_CallTypes.Name = "tabPage_Criteria_CallTypes";
            // 
            // groupBox_SystemID
            // 
            resources.ApplyResources(this.groupBox_SystemID, "groupBox_SystemID");
            this.groupBox_SystemID.Controls.Add(this.numericUpDown_SystemID);
            this.groupBox_SystemID.Name = "groupBox_SystemID";
            this.groupBox_SystemID.TabStop = false;
            // 
            // numericUpDown_SystemID
            // 
            resources.ApplyResources(this.numericUpDown_SystemID, "numericUpDown_SystemID");
            this.numericUpDown_SystemID.Name = "numericUpDown_SystemID";
            // 
            // groupBox_SpeedCall
            // 
            resources.ApplyResources(this.groupBox_SpeedCall, "groupBox_SpeedCall");
            this.groupBox_SpeedCall.Controls.Add(this.checkBox_Blank2);
            this.groupBox_SpeedCall.Controls.Add(this.checkBox_Forward);
            this.groupBox_SpeedCall.Controls.Add(this.checkBox_Speed);
            this.groupBox_SpeedCall.Name = "groupBox_SpeedCall";
            this.groupBox_SpeedCall.TabStop = false;
            // 
            // checkBox_Blank2
            // 
            this.checkBox_Blank2.Checked = true;
            this.checkBox_Blank2.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Blank2, "checkBox_Blank2");
            this.checkBox_Blank2.Name = "checkBox_Blank2";
            // 
            // checkBox_Forward
            // 
            this.checkBox_Forward.Checked = true;
            this.checkBox_Forward.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Forward, "checkBox_Forward");
            this.checkBox_Forward.Name = "checkBox_Forward";
            // 
            // checkBox_Speed
            // 
            this.checkBox_Speed.Checked = true;
            this.checkBox_Speed.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Speed, "checkBox_Speed");
            this.checkBox_Speed.Name = "checkBox_Speed";
            // 
            // groupBox_Transfer_Conference
            // 
            resources.ApplyResources(this.groupBox_Transfer_Conference, "groupBox_Transfer_Conference");
            this.groupBox_Transfer_Conference.Controls.Add(this.checkBox_Blank);
            this.groupBox_Transfer_Conference.Controls.Add(this.checkBox_C);
            this.groupBox_Transfer_Conference.Controls.Add(this.checkBox_T);
            this.groupBox_Transfer_Conference.Controls.Add(this.checkBox_X);
            this.groupBox_Transfer_Conference.Name = "groupBox_Transfer_Conference";
            this.groupBox_Transfer_Conference.TabStop = false;
            // 
            // checkBox_Blank
            // 
            this.checkBox_Blank.Checked = true;
            this.checkBox_Blank.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Blank, "checkBox_Blank");
            this.checkBox_Blank.Name = "checkBox_Blank";
            // 
            // checkBox_C
            // 
            this.checkBox_C.Checked = true;
            this.checkBox_C.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_C, "checkBox_C");
            this.checkBox_C.Name = "checkBox_C";
            // 
            // checkBox_T
            // 
            this.checkBox_T.Checked = true;
            this.checkBox_T.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_T, "checkBox_T");
            this.checkBox_T.Name = "checkBox_T";
            // 
            // checkBox_X
            // 
            this.checkBox_X.Checked = true;
            this.checkBox_X.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_X, "checkBox_X");
            this.checkBox_X.Name = "checkBox_X";
            // 
            // groupBox_AttendantInvolved
            // 
            resources.ApplyResources(this.groupBox_AttendantInvolved, "groupBox_AttendantInvolved");
            this.groupBox_AttendantInvolved.Controls.Add(this.radioButton_Both);
            this.groupBox_AttendantInvolved.Controls.Add(this.radioButton_No);
            this.groupBox_AttendantInvolved.Controls.Add(this.radioButton_YES);
            this.groupBox_AttendantInvolved.Name = "groupBox_AttendantInvolved";
            this.groupBox_AttendantInvolved.TabStop = false;
            // 
            // radioButton_Both
            // 
            this.radioButton_Both.Checked = true;
            resources.ApplyResources(this.radioButton_Both, "radioButton_Both");
            this.radioButton_Both.Name = "radioButton_Both";
            this.radioButton_Both.TabStop = true;
            // 
            // radioButton_No
            // 
            resources.ApplyResources(this.radioButton_No, "radioButton_No");
            this.radioButton_No.Name = "radioButton_No";
            // 
            // radioButton_YES
            // 
            resources.ApplyResources(this.radioButton_YES, "radioButton_YES");
            this.radioButton_YES.Name = "radioButton_YES";
            // 
            // groupBox_CallCompletion
            // 
            this.groupBox_CallCompletion.Controls.Add(this.checkBox_BlankCallCompletion);
            this.groupBox_CallCompletion.Controls.Add(this.checkBox_InternalCall);
            this.groupBox_CallCompletion.Controls.Add(this.checkBox_TAFASAnswered);
            this.groupBox_CallCompletion.Controls.Add(this.checkBox_ErrorbyCaller);
            this.groupBox_CallCompletion.Controls.Add(this.checkBox_BusyCall);
            this.groupBox_CallCompletion.Controls.Add(this.checkBox_AnswerSupervision);
            resources.ApplyResources(this.groupBox_CallCompletion, "groupBox_CallCompletion");
            this.groupBox_CallCompletion.Name = "groupBox_CallCompletion";
            this.groupBox_CallCompletion.TabStop = false;
            // 
            // checkBox_BlankCallCompletion
            // 
            this.checkBox_BlankCallCompletion.Checked = true;
            this.checkBox_BlankCallCompletion.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_BlankCallCompletion, "checkBox_BlankCallCompletion");
            this.checkBox_BlankCallCompletion.Name = "checkBox_BlankCallCompletion";
            // 
            // checkBox_InternalCall
            // 
            this.checkBox_InternalCall.Checked = true;
            this.checkBox_InternalCall.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_InternalCall, "checkBox_InternalCall");
            this.checkBox_InternalCall.Name = "checkBox_InternalCall";
            // 
            // checkBox_TAFASAnswered
            // 
            this.checkBox_TAFASAnswered.Checked = true;
            this.checkBox_TAFASAnswered.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_TAFASAnswered, "checkBox_TAFASAnswered");
            this.checkBox_TAFASAnswered.Name = "checkBox_TAFASAnswered";
            // 
            // checkBox_ErrorbyCaller
            // 
            this.checkBox_ErrorbyCaller.Checked = true;
            this.checkBox_ErrorbyCaller.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_ErrorbyCaller, "checkBox_ErrorbyCaller");
            this.checkBox_ErrorbyCaller.Name = "checkBox_ErrorbyCaller";
            // 
            // checkBox_BusyCall
            // 
            this.checkBox_BusyCall.Checked = true;
            this.checkBox_BusyCall.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_BusyCall, "checkBox_BusyCall");
            this.checkBox_BusyCall.Name = "checkBox_BusyCall";
            // 
            // checkBox_AnswerSupervision
            // 
            this.checkBox_AnswerSupervision.Checked = true;
            this.checkBox_AnswerSupervision.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_AnswerSupervision, "checkBox_AnswerSupervision");
            this.checkBox_AnswerSupervision.Name = "checkBox_AnswerSupervision";
            // 
            // groupBox_CallTypes
            // 
            this.groupBox_CallTypes.Controls.Add(this.checkBox_AnswerNonACD);
            this.groupBox_CallTypes.Controls.Add(this.checkBox_Outbound);
            this.groupBox_CallTypes.Controls.Add(this.checkBox_Unavailable);
            this.groupBox_CallTypes.Controls.Add(this.checkBox_Requeued);
            this.groupBox_CallTypes.Controls.Add(this.checkBox_Interflow);
            this.groupBox_CallTypes.Controls.Add(this.checkBox_Abandon);
            this.groupBox_CallTypes.Controls.Add(this.checkBox_Answer);
            resources.ApplyResources(this.groupBox_CallTypes, "groupBox_CallTypes");
            this.groupBox_CallTypes.Name = "groupBox_CallTypes";
            this.groupBox_CallTypes.TabStop = false;
            // 
            // checkBox_AnswerNonACD
            // 
            this.checkBox_AnswerNonACD.Checked = true;
            this.checkBox_AnswerNonACD.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_AnswerNonACD, "checkBox_AnswerNonACD");
            this.checkBox_AnswerNonACD.Name = "checkBox_AnswerNonACD";
            // 
            // checkBox_Outbound
            // 
            this.checkBox_Outbound.Checked = true;
            this.checkBox_Outbound.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Outbound, "checkBox_Outbound");
            this.checkBox_Outbound.Name = "checkBox_Outbound";
            // 
            // checkBox_Unavailable
            // 
            this.checkBox_Unavailable.Checked = true;
            this.checkBox_Unavailable.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Unavailable, "checkBox_Unavailable");
            this.checkBox_Unavailable.Name = "checkBox_Unavailable";
            // 
            // checkBox_Requeued
            // 
            this.checkBox_Requeued.Checked = true;
            this.checkBox_Requeued.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Requeued, "checkBox_Requeued");
            this.checkBox_Requeued.Name = "checkBox_Requeued";
            // 
            // checkBox_Interflow
            // 
            this.checkBox_Interflow.Checked = true;
            this.checkBox_Interflow.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Interflow, "checkBox_Interflow");
            this.checkBox_Interflow.Name = "checkBox_Interflow";
            this.checkBox_Interflow.CheckedChanged += new System.EventHandler(this.checkBox_Interflow_CheckedChanged);
            // 
            // checkBox_Abandon
            // 
            this.checkBox_Abandon.Checked = true;
            this.checkBox_Abandon.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Abandon, "checkBox_Abandon");
            this.checkBox_Abandon.Name = "checkBox_Abandon";
            // 
            // checkBox_Answer
            // 
            this.checkBox_Answer.Checked = true;
            this.checkBox_Answer.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBox_Answer, "checkBox_Answer");
            this.checkBox_Answer.Name = "checkBox_Answer";
            // 
            // tabPage_Criteria_Options
            // 
            this.tabPage_Criteria_Options.Controls.Add(this.groupBox_OutputRecordCount);
            this.tabPage_Criteria_Options.Controls.Add(this.groupBox_ExceptionRecords);
            this.tabPage_Criteria_Options.Controls.Add(this.groupBox_TimeToAnswer);
            this.tabPage_Criteria_Options.Controls.Add(this.groupBox_CallDuration);
            this.tabPage_Criteria_Options.Controls.Add(this.groupBox_TimeRanges);
            resources.ApplyResources(this.tabPage_Criteria_Options, "tabPage_Criteria_Options");
            this.tabPage_Criteria_Options.Name = "tabPage_Criteria_Options";
            // 
            // groupBox_OutputRecordCount
            // 
            resources.ApplyResources(this.groupBox_OutputRecordCount, "groupBox_OutputRecordCount");
            this.groupBox_OutputRecordCount.Controls.Add(this.numericUpDown_MaxOutputRecordCount);
            this.groupBox_OutputRecordCount.Controls.Add(this.label_MaximumRowstoDisplay);
            this.groupBox_OutputRecordCount.Name = "groupBox_OutputRecordCount";
            this.groupBox_OutputRecordCount.TabStop = false;
            // 
            // numericUpDown_MaxOutputRecordCount
            // 
            resources.ApplyResources(this.numericUpDown_MaxOutputRecordCount, "numericUpDown_MaxOutputRecordCount");
            this.numericUpDown_MaxOutputRecordCount.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_MaxOutputRecordCount.Maximum = new decimal(new int[] {
            500000,
            0,
            0,
            0});
            this.numericUpDown_MaxOutputRecordCount.Name = "numericUpDown_MaxOutputRecordCount";
            this.numericUpDown_MaxOutputRecordCount.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // label_MaximumRowstoDisplay
            // 
            resources.ApplyResources(this.label_MaximumRowstoDisplay, "label_MaximumRowstoDisplay");
            this.label_MaximumRowstoDisplay.Name = "label_MaximumRowstoDisplay";
            // 
            // groupBox_ExceptionRecords
            // 
            resources.ApplyResources(this.groupBox_ExceptionRecords, "groupBox_ExceptionRecords");
            this.groupBox_ExceptionRecords.Controls.Add(this.checkBox_InformationRecords);
            this.groupBox_ExceptionRecords.Controls.Add(this.checkBox_ErrorRecords);
            this.groupBox_ExceptionRecords.Name = "groupBox_ExceptionRecords";
            this.groupBox_ExceptionRecords.TabStop = false;
            // 
            // checkBox_InformationRecords
            // 
            resources.ApplyResources(this.checkBox_InformationRecords, "checkBox_InformationRecords");
            this.checkBox_InformationRecords.Name = "checkBox_InformationRecords";
            // 
            // checkBox_ErrorRecords
            // 
            resources.ApplyResources(this.checkBox_ErrorRecords, "checkBox_ErrorRecords");
            this.checkBox_ErrorRecords.Name = "checkBox_ErrorRecords";
            // 
            // groupBox_TimeToAnswer
            // 
            resources.ApplyResources(this.groupBox_TimeToAnswer, "groupBox_TimeToAnswer");
            this.groupBox_TimeToAnswer.Controls.Add(this.numericUpDown_TTA_To);
            this.groupBox_TimeToAnswer.Controls.Add(this.numericUpDown_TTA_From);
            this.groupBox_TimeToAnswer.Controls.Add(this.label_TimeToAnswerTo);
            this.groupBox_TimeToAnswer.Controls.Add(this.label_TimeToAnswerFrom);
            this.groupBox_TimeToAnswer.Name = "groupBox_TimeToAnswer";
            this.groupBox_TimeToAnswer.TabStop = false;
            // 
            // numericUpDown_TTA_To
            // 
            resources.ApplyResources(this.numericUpDown_TTA_To, "numericUpDown_TTA_To");
            this.numericUpDown_TTA_To.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_TTA_To.Name = "numericUpDown_TTA_To";
            // 
            // numericUpDown_TTA_From
            // 
            resources.ApplyResources(this.numericUpDown_TTA_From, "numericUpDown_TTA_From");
            this.numericUpDown_TTA_From.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_TTA_From.Name = "numericUpDown_TTA_From";
            // 
            // label_TimeToAnswerTo
            // 
            resources.ApplyResources(this.label_TimeToAnswerTo, "label_TimeToAnswerTo");
            this.label_TimeToAnswerTo.Name = "label_TimeToAnswerTo";
            // 
            // label_TimeToAnswerFrom
            // 
            resources.ApplyResources(this.label_TimeToAnswerFrom, "label_TimeToAnswerFrom");
            this.label_TimeToAnswerFrom.Name = "label_TimeToAnswerFrom";
            // 
            // groupBox_CallDuration
            // 
            this.groupBox_CallDuration.Controls.Add(this.numericUpDown_CD_To_S);
            this.groupBox_CallDuration.Controls.Add(this.numericUpDown_CD_To_M);
            this.groupBox_CallDuration.Controls.Add(this.numericUpDown_CD_To_H);
            this.groupBox_CallDuration.Controls.Add(this.numericUpDown_CD_From_S);
            this.groupBox_CallDuration.Controls.Add(this.numericUpDown_CD_From_M);
            this.groupBox_CallDuration.Controls.Add(this.numericUpDown_CD_From_H);
            this.groupBox_CallDuration.Controls.Add(this.label_CallDurationTo);
            this.groupBox_CallDuration.Controls.Add(this.label_CallDurationFrom);
            resources.ApplyResources(this.groupBox_CallDuration, "groupBox_CallDuration");
            this.groupBox_CallDuration.Name = "groupBox_CallDuration";
            this.groupBox_CallDuration.TabStop = false;
            // 
            // numericUpDown_CD_To_S
            // 
            resources.ApplyResources(this.numericUpDown_CD_To_S, "numericUpDown_CD_To_S");
            this.numericUpDown_CD_To_S.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_CD_To_S.Name = "numericUpDown_CD_To_S";
            this.numericUpDown_CD_To_S.Value = new decimal(new int[] {
            59,
            0,
            0,
            0});
            // 
            // numericUpDown_CD_To_M
            // 
            resources.ApplyResources(this.numericUpDown_CD_To_M, "numericUpDown_CD_To_M");
            this.numericUpDown_CD_To_M.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_CD_To_M.Name = "numericUpDown_CD_To_M";
            this.numericUpDown_CD_To_M.Value = new decimal(new int[] {
            59,
            0,
            0,
            0});
            // 
            // numericUpDown_CD_To_H
            // 
            resources.ApplyResources(this.numericUpDown_CD_To_H, "numericUpDown_CD_To_H");
            this.numericUpDown_CD_To_H.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDown_CD_To_H.Name = "numericUpDown_CD_To_H";
            this.numericUpDown_CD_To_H.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // numericUpDown_CD_From_S
            // 
            resources.ApplyResources(this.numericUpDown_CD_From_S, "numericUpDown_CD_From_S");
            this.numericUpDown_CD_From_S.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_CD_From_S.Name = "numericUpDown_CD_From_S";
            // 
            // numericUpDown_CD_From_M
            // 
            resources.ApplyResources(this.numericUpDown_CD_From_M, "numericUpDown_CD_From_M");
            this.numericUpDown_CD_From_M.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_CD_From_M.Name = "numericUpDown_CD_From_M";
            // 
            // numericUpDown_CD_From_H
            // 
            resources.ApplyResources(this.numericUpDown_CD_From_H, "numericUpDown_CD_From_H");
            this.numericUpDown_CD_From_H.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDown_CD_From_H.Name = "numericUpDown_CD_From_H";
            // 
            // label_CallDurationTo
            // 
            resources.ApplyResources(this.label_CallDurationTo, "label_CallDurationTo");
            this.label_CallDurationTo.Name = "label_CallDurationTo";
            // 
            // label_CallDurationFrom
            // 
            resources.ApplyResources(this.label_CallDurationFrom, "label_CallDurationFrom");
            this.label_CallDurationFrom.Name = "label_CallDurationFrom";
            // 
            // groupBox_TimeRanges
            // 
            this.groupBox_TimeRanges.Controls.Add(this.dateTimePicker_TimeRanges_End);
            this.groupBox_TimeRanges.Controls.Add(this.dateTimePicker_TimeRanges_Start);
            this.groupBox_TimeRanges.Controls.Add(this.label_TimeRange_EndAt);
            this.groupBox_TimeRanges.Controls.Add(this.label_TimeRange_StartAt);
            resources.ApplyResources(this.groupBox_TimeRanges, "groupBox_TimeRanges");
            this.groupBox_TimeRanges.Name = "groupBox_TimeRanges";
            this.groupBox_TimeRanges.TabStop = false;
            // 
            // dateTimePicker_TimeRanges_End
            // 
            resources.ApplyResources(this.dateTimePicker_TimeRanges_End, "dateTimePicker_TimeRanges_End");
            this.dateTimePicker_TimeRanges_End.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_TimeRanges_End.Name = "dateTimePicker_TimeRanges_End";
            this.dateTimePicker_TimeRanges_End.ShowUpDown = true;
            this.dateTimePicker_TimeRanges_End.Value = new System.DateTime(2000, 1, 1, 23, 59, 59, 0);
            // 
            // dateTimePicker_TimeRanges_Start
            // 
            resources.ApplyResources(this.dateTimePicker_TimeRanges_Start, "dateTimePicker_TimeRanges_Start");
            this.dateTimePicker_TimeRanges_Start.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_TimeRanges_Start.Name = "dateTimePicker_TimeRanges_Start";
            this.dateTimePicker_TimeRanges_Start.ShowUpDown = true;
            this.dateTimePicker_TimeRanges_Start.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            // 
            // label_TimeRange_EndAt
            // 
            resources.ApplyResources(this.label_TimeRange_EndAt, "label_TimeRange_EndAt");
            this.label_TimeRange_EndAt.Name = "label_TimeRange_EndAt";
            // 
            // label_TimeRange_StartAt
            // 
            resources.ApplyResources(this.label_TimeRange_StartAt, "label_TimeRange_StartAt");
            this.label_TimeRange_StartAt.Name = "label_TimeRange_StartAt";
            // 
            // tabPage_SMDRInspectorResults
            // 
            this.tabPage_SMDRInspectorResults.Controls.Add(this.progressBarAdv14);
            this.tabPage_SMDRInspectorResults.Controls.Add(this.statusBar_Results);
            this.tabPage_SMDRInspectorResults.Controls.Add(this.tabControl_SMDRSearchResults);
            this.tabPage_SMDRInspectorResults.Controls.Add(this.button_StopSearch2);
            this.tabPage_SMDRInspectorResults.Controls.Add(this.button_SaveSearch);
            resources.ApplyResources(this.tabPage_SMDRInspectorResults, "tabPage_SMDRInspectorResults");
            this.tabPage_SMDRInspectorResults.Name = "tabPage_SMDRInspectorResults";
            // 
            // progressBarAdv14
            // 
            resources.ApplyResources(this.progressBarAdv14, "progressBarAdv14");
            this.progressBarAdv14.Name = "progressBarAdv14";
            this.progressBarAdv14.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // statusBar_Results
            // 
            resources.ApplyResources(this.statusBar_Results, "statusBar_Results");
            this.statusBar_Results.Name = "statusBar_Results";
            this.statusBar_Results.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel_SearchStatus,
            this.statusBarPanel_BadRecords,
            this.statusBarPanel_FilteredRecords});
            this.statusBar_Results.ShowPanels = true;
            this.statusBar_Results.SizingGrip = false;
            // 
            // statusBarPanel_SearchStatus
            // 
            resources.ApplyResources(this.statusBarPanel_SearchStatus, "statusBarPanel_SearchStatus");
            // 
            // statusBarPanel_BadRecords
            // 
            resources.ApplyResources(this.statusBarPanel_BadRecords, "statusBarPanel_BadRecords");
            // 
            // statusBarPanel_FilteredRecords
            // 
            resources.ApplyResources(this.statusBarPanel_FilteredRecords, "statusBarPanel_FilteredRecords");
            // 
            // tabControl_SMDRSearchResults
            // 
            resources.ApplyResources(this.tabControl_SMDRSearchResults, "tabControl_SMDRSearchResults");
            this.tabControl_SMDRSearchResults.Controls.Add(this.tabPage_SMDRSearchResults);
            this.tabControl_SMDRSearchResults.Controls.Add(this.tabPage_ExceptionResults);
            this.tabControl_SMDRSearchResults.HotTrack = true;
            this.tabControl_SMDRSearchResults.Name = "tabControl_SMDRSearchResults";
            this.tabControl_SMDRSearchResults.SelectedIndex = 0;
            // 
            // tabPage_SMDRSearchResults
            // 
            this.tabPage_SMDRSearchResults.Controls.Add(this.SMDRParsedGrid);
            resources.ApplyResources(this.tabPage_SMDRSearchResults, "tabPage_SMDRSearchResults");
            this.tabPage_SMDRSearchResults.Name = "tabPage_SMDRSearchResults";
            // 
            // SMDRParsedGrid
            // 
            this.SMDRParsedGrid.DataSource = this.dataView_SMDRParsed;
            resources.ApplyResources(this.SMDRParsedGrid, "SMDRParsedGrid");
            this.SMDRParsedGrid.EmbeddedNavigator.Name = "";
            this.SMDRParsedGrid.MainView = this.gridView_SMDR;
            this.SMDRParsedGrid.Name = "SMDRParsedGrid";
            this.SMDRParsedGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit2,
            this.repositoryItemCustomTextEdit1,
            this.repositoryItemTextEdit1});
            this.SMDRParsedGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_SMDR});
            this.SMDRParsedGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.SMDRParsedGrid_Paint);
            // 
            // gridView_SMDR
            // 
            this.gridView_SMDR.BestFitMaxRowCount = 1;
            this.gridView_SMDR.ColumnPanelRowHeight = 30;
            this.gridView_SMDR.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFKMediaServer1,
            this.colStartTime,
            this.colDate1,
            this.colTotalDurationSecs1,
            this.colCallingParty1,
            this.colCallingEHDU,
            this.colAttendantFlag1,
            this.colTimeToAns1,
            this.colDigitsDialed1,
            this.colCallCompletionFlag1,
            this.colSpeedCallForward1,
            this.colCalledParty1,
            this.colCalledEHDU,
            this.colTransConf1,
            this.colThirdParty1,
            this.colAccountCode1,
            this.colRouteOptimizationFlag1,
            this.colPriorityLevel1,
            this.colANI1,
            this.colDNIS1,
            this.colCallID1,
            this.colCallIDSeq1,
            this.colAssocCallID1,
            this.colLongCallFlag1,
            this.colSystemID1,
            this.colRecord});
            this.gridView_SMDR.GridControl = this.SMDRParsedGrid;
            resources.ApplyResources(this.gridView_SMDR, "gridView_SMDR");
            this.gridView_SMDR.Name = "gridView_SMDR";
            this.gridView_SMDR.OptionsView.ColumnAutoWidth = false;
            this.gridView_SMDR.OptionsView.RowAutoHeight = true;
            this.gridView_SMDR.OptionsView.ShowDetailButtons = false;
            this.gridView_SMDR.OptionsView.ShowGroupPanel = false;
            this.gridView_SMDR.PaintStyleName = "WindowsXP";
            this.gridView_SMDR.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridView_SMDR.ColumnFilterChanged += new System.EventHandler(this.gridView3_ColumnFilterChanged);
            // 
            // colFKMediaServer1
            // 
            resources.ApplyResources(this.colFKMediaServer1, "colFKMediaServer1");
            this.colFKMediaServer1.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.colFKMediaServer1.Name = "colFKMediaServer1";
            this.colFKMediaServer1.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // colStartTime
            // 
            resources.ApplyResources(this.colStartTime, "colStartTime");
            this.colStartTime.DisplayFormat.FormatString = "HH:mm:ss";
            this.colStartTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.OptionsColumn.ReadOnly = true;
            // 
            // colDate1
            // 
            resources.ApplyResources(this.colDate1, "colDate1");
            this.colDate1.DisplayFormat.FormatString = "d";
            this.colDate1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDate1.Name = "colDate1";
            this.colDate1.OptionsColumn.ReadOnly = true;
            // 
            // colTotalDurationSecs1
            // 
            resources.ApplyResources(this.colTotalDurationSecs1, "colTotalDurationSecs1");
            this.colTotalDurationSecs1.ColumnEdit = this.repositoryItemCustomTextEdit1;
            this.colTotalDurationSecs1.Name = "colTotalDurationSecs1";
            this.colTotalDurationSecs1.OptionsColumn.AllowEdit = false;
            this.colTotalDurationSecs1.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCustomTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemCustomTextEdit1, "repositoryItemCustomTextEdit1");
            this.repositoryItemCustomTextEdit1.Name = "repositoryItemCustomTextEdit1";
            // 
            // colCallingParty1
            // 
            resources.ApplyResources(this.colCallingParty1, "colCallingParty1");
            this.colCallingParty1.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCallingParty1.Name = "colCallingParty1";
            this.colCallingParty1.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colCallingEHDU
            // 
            resources.ApplyResources(this.colCallingEHDU, "colCallingEHDU");
            this.colCallingEHDU.Name = "colCallingEHDU";
            // 
            // colAttendantFlag1
            // 
            resources.ApplyResources(this.colAttendantFlag1, "colAttendantFlag1");
            this.colAttendantFlag1.Name = "colAttendantFlag1";
            this.colAttendantFlag1.OptionsColumn.ReadOnly = true;
            // 
            // colTimeToAns1
            // 
            resources.ApplyResources(this.colTimeToAns1, "colTimeToAns1");
            this.colTimeToAns1.ColumnEdit = this.repositoryItemTextEdit1;
            this.colTimeToAns1.Name = "colTimeToAns1";
            this.colTimeToAns1.OptionsColumn.ReadOnly = true;
            // 
            // colDigitsDialed1
            // 
            resources.ApplyResources(this.colDigitsDialed1, "colDigitsDialed1");
            this.colDigitsDialed1.Name = "colDigitsDialed1";
            this.colDigitsDialed1.OptionsColumn.ReadOnly = true;
            // 
            // colCallCompletionFlag1
            // 
            resources.ApplyResources(this.colCallCompletionFlag1, "colCallCompletionFlag1");
            this.colCallCompletionFlag1.Name = "colCallCompletionFlag1";
            this.colCallCompletionFlag1.OptionsColumn.ReadOnly = true;
            // 
            // colSpeedCallForward1
            // 
            resources.ApplyResources(this.colSpeedCallForward1, "colSpeedCallForward1");
            this.colSpeedCallForward1.Name = "colSpeedCallForward1";
            this.colSpeedCallForward1.OptionsColumn.ReadOnly = true;
            // 
            // colCalledParty1
            // 
            resources.ApplyResources(this.colCalledParty1, "colCalledParty1");
            this.colCalledParty1.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCalledParty1.Name = "colCalledParty1";
            this.colCalledParty1.OptionsColumn.ReadOnly = true;
            // 
            // colCalledEHDU
            // 
            resources.ApplyResources(this.colCalledEHDU, "colCalledEHDU");
            this.colCalledEHDU.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCalledEHDU.Name = "colCalledEHDU";
            // 
            // colTransConf1
            // 
            resources.ApplyResources(this.colTransConf1, "colTransConf1");
            this.colTransConf1.Name = "colTransConf1";
            this.colTransConf1.OptionsColumn.ReadOnly = true;
            // 
            // colThirdParty1
            // 
            resources.ApplyResources(this.colThirdParty1, "colThirdParty1");
            this.colThirdParty1.Name = "colThirdParty1";
            this.colThirdParty1.OptionsColumn.ReadOnly = true;
            // 
            // colAccountCode1
            // 
            resources.ApplyResources(this.colAccountCode1, "colAccountCode1");
            this.colAccountCode1.ColumnEdit = this.repositoryItemTextEdit1;
            this.colAccountCode1.Name = "colAccountCode1";
            this.colAccountCode1.OptionsColumn.ReadOnly = true;
            // 
            // colRouteOptimizationFlag1
            // 
            resources.ApplyResources(this.colRouteOptimizationFlag1, "colRouteOptimizationFlag1");
            this.colRouteOptimizationFlag1.Name = "colRouteOptimizationFlag1";
            this.colRouteOptimizationFlag1.OptionsColumn.ReadOnly = true;
            // 
            // colPriorityLevel1
            // 
            resources.ApplyResources(this.colPriorityLevel1, "colPriorityLevel1");
            this.colPriorityLevel1.Name = "colPriorityLevel1";
            this.colPriorityLevel1.OptionsColumn.ReadOnly = true;
            // 
            // colANI1
            // 
            resources.ApplyResources(this.colANI1, "colANI1");
            this.colANI1.Name = "colANI1";
            this.colANI1.OptionsColumn.ReadOnly = true;
            // 
            // colDNIS1
            // 
            resources.ApplyResources(this.colDNIS1, "colDNIS1");
            this.colDNIS1.Name = "colDNIS1";
            this.colDNIS1.OptionsColumn.ReadOnly = true;
            // 
            // colCallID1
            // 
            resources.ApplyResources(this.colCallID1, "colCallID1");
            this.colCallID1.Name = "colCallID1";
            this.colCallID1.OptionsColumn.ReadOnly = true;
            // 
            // colCallIDSeq1
            // 
            resources.ApplyResources(this.colCallIDSeq1, "colCallIDSeq1");
            this.colCallIDSeq1.Name = "colCallIDSeq1";
            this.colCallIDSeq1.OptionsColumn.ReadOnly = true;
            // 
            // colAssocCallID1
            // 
            resources.ApplyResources(this.colAssocCallID1, "colAssocCallID1");
            this.colAssocCallID1.Name = "colAssocCallID1";
            this.colAssocCallID1.OptionsColumn.ReadOnly = true;
            // 
            // colLongCallFlag1
            // 
            resources.ApplyResources(this.colLongCallFlag1, "colLongCallFlag1");
            this.colLongCallFlag1.Name = "colLongCallFlag1";
            this.colLongCallFlag1.OptionsColumn.ReadOnly = true;
            // 
            // colSystemID1
            // 
            resources.ApplyResources(this.colSystemID1, "colSystemID1");
            this.colSystemID1.ColumnEdit = this.repositoryItemTextEdit1;
            this.colSystemID1.Name = "colSystemID1";
            this.colSystemID1.OptionsColumn.ReadOnly = true;
            // 
            // colRecord
            // 
            resources.ApplyResources(this.colRecord, "colRecord");
            this.colRecord.ColumnEdit = this.repositoryItemTextEdit1;
            this.colRecord.Name = "colRecord";
            this.colRecord.OptionsColumn.ReadOnly = true;
            // 
            // tabPage_ExceptionResults
            // 
            this.tabPage_ExceptionResults.Controls.Add(this.ExceptionGrid);
            resources.ApplyResources(this.tabPage_ExceptionResults, "tabPage_ExceptionResults");
            this.tabPage_ExceptionResults.Name = "tabPage_ExceptionResults";
            // 
            // ExceptionGrid
            // 
            this.ExceptionGrid.DataSource = this.dataView_NonSMDR;
            resources.ApplyResources(this.ExceptionGrid, "ExceptionGrid");
            this.ExceptionGrid.EmbeddedNavigator.Name = "";
            this.ExceptionGrid.MainView = this.gridView4;
            this.ExceptionGrid.Name = "ExceptionGrid";
            this.ExceptionGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupEditMediaServer});
            this.ExceptionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
            this.ExceptionGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.ExceptionGrid_Paint);
            // 
            // gridView4
            // 
            this.gridView4.ColumnPanelRowHeight = 30;
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFKMediaServer2,
            this.colRecord1});
            this.gridView4.GridControl = this.ExceptionGrid;
            resources.ApplyResources(this.gridView4, "gridView4");
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsView.ShowGroupPanel = false;
            this.gridView4.ColumnFilterChanged += new System.EventHandler(this.gridView4_ColumnFilterChanged);
            // 
            // colFKMediaServer2
            // 
            resources.ApplyResources(this.colFKMediaServer2, "colFKMediaServer2");
            this.colFKMediaServer2.ColumnEdit = this.lookupEditMediaServer;
            this.colFKMediaServer2.Name = "colFKMediaServer2";
            this.colFKMediaServer2.OptionsColumn.ReadOnly = true;
            // 
            // lookupEditMediaServer
            // 
            resources.ApplyResources(this.lookupEditMediaServer, "lookupEditMediaServer");
            this.lookupEditMediaServer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupEditMediaServer.Name = "lookupEditMediaServer";
            // 
            // colRecord1
            // 
            resources.ApplyResources(this.colRecord1, "colRecord1");
            this.colRecord1.Name = "colRecord1";
            // 
            // checkBox_DialOutOfQueue
            // 
            resources.ApplyResources(this.checkBox_DialOutOfQueue, "checkBox_DialOutOfQueue");
            this.checkBox_DialOutOfQueue.Name = "checkBox_DialOutOfQueue";
            // 
            // colPKey
            // 
            resources.ApplyResources(this.colPKey, "colPKey");
            this.colPKey.Name = "colPKey";
            // 
            // colFKMediaServer
            // 
            resources.ApplyResources(this.colFKMediaServer, "colFKMediaServer");
            this.colFKMediaServer.Name = "colFKMediaServer";
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            this.colDate.Name = "colDate";
            // 
            // colLongCallFlag
            // 
            resources.ApplyResources(this.colLongCallFlag, "colLongCallFlag");
            this.colLongCallFlag.Name = "colLongCallFlag";
            // 
            // colTotalDurationSecs
            // 
            resources.ApplyResources(this.colTotalDurationSecs, "colTotalDurationSecs");
            this.colTotalDurationSecs.Name = "colTotalDurationSecs";
            // 
            // colCallingParty
            // 
            resources.ApplyResources(this.colCallingParty, "colCallingParty");
            this.colCallingParty.Name = "colCallingParty";
            // 
            // colAttendantFlag
            // 
            resources.ApplyResources(this.colAttendantFlag, "colAttendantFlag");
            this.colAttendantFlag.Name = "colAttendantFlag";
            // 
            // colTimeToAns
            // 
            resources.ApplyResources(this.colTimeToAns, "colTimeToAns");
            this.colTimeToAns.Name = "colTimeToAns";
            // 
            // colDigitsDialed
            // 
            resources.ApplyResources(this.colDigitsDialed, "colDigitsDialed");
            this.colDigitsDialed.Name = "colDigitsDialed";
            // 
            // colCallCompletionFlag
            // 
            resources.ApplyResources(this.colCallCompletionFlag, "colCallCompletionFlag");
            this.colCallCompletionFlag.Name = "colCallCompletionFlag";
            // 
            // colSpeedCallForward
            // 
            resources.ApplyResources(this.colSpeedCallForward, "colSpeedCallForward");
            this.colSpeedCallForward.Name = "colSpeedCallForward";
            // 
            // colCalledParty
            // 
            resources.ApplyResources(this.colCalledParty, "colCalledParty");
            this.colCalledParty.Name = "colCalledParty";
            // 
            // colTransConf
            // 
            resources.ApplyResources(this.colTransConf, "colTransConf");
            this.colTransConf.Name = "colTransConf";
            // 
            // colThirdParty
            // 
            resources.ApplyResources(this.colThirdParty, "colThirdParty");
            this.colThirdParty.Name = "colThirdParty";
            // 
            // colAccountCode
            // 
            resources.ApplyResources(this.colAccountCode, "colAccountCode");
            this.colAccountCode.Name = "colAccountCode";
            // 
            // colRouteOptimizationFlag
            // 
            resources.ApplyResources(this.colRouteOptimizationFlag, "colRouteOptimizationFlag");
            this.colRouteOptimizationFlag.Name = "colRouteOptimizationFlag";
            // 
            // colSystemID
            // 
            resources.ApplyResources(this.colSystemID, "colSystemID");
            this.colSystemID.Name = "colSystemID";
            // 
            // colPriorityLevel
            // 
            resources.ApplyResources(this.colPriorityLevel, "colPriorityLevel");
            this.colPriorityLevel.Name = "colPriorityLevel";
            // 
            // colANI
            // 
            resources.ApplyResources(this.colANI, "colANI");
            this.colANI.Name = "colANI";
            // 
            // colDNIS
            // 
            resources.ApplyResources(this.colDNIS, "colDNIS");
            this.colDNIS.Name = "colDNIS";
            // 
            // colCallID
            // 
            resources.ApplyResources(this.colCallID, "colCallID");
            this.colCallID.Name = "colCallID";
            // 
            // colCallIDSeq
            // 
            resources.ApplyResources(this.colCallIDSeq, "colCallIDSeq");
            this.colCallIDSeq.Name = "colCallIDSeq";
            // 
            // colAssocCallID
            // 
            resources.ApplyResources(this.colAssocCallID, "colAssocCallID");
            this.colAssocCallID.Name = "colAssocCallID";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // Control_SMDRInspector
            // 
            this.ContextMenu = this.contextMenu_Main;
            this.Controls.Add(this.tabControl_Main);
            this.Name = "Control_SMDRInspector";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.Control_SMDRInspector_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataView_NonSMDR)).EndInit();
            this.tabControl_Main.ResumeLayout(false);
            this.tabPage_SMDRInspectorCriteria.ResumeLayout(false);
            this.groupBox_SelectMediaServers.ResumeLayout(false);
            this.groupBox_SelectDates.ResumeLayout(false);
            this.tabControl_Criteria.ResumeLayout(false);
            this.tabPage_Criteria_CallParties.ResumeLayout(false);
            this.groupBox_CallIdentification.ResumeLayout(false);
            this.groupBox_CallIdentification.PerformLayout();
            this.groupBox_CallParties.ResumeLayout(false);
            this.groupBox_CallParties.PerformLayout();
            this.groupBox_DigitsDialed.ResumeLayout(false);
            this.groupBox_DigitsDialed.PerformLayout();
            this.groupBox_OutboundCalls.ResumeLayout(false);
            this.groupBox_OutboundCalls.PerformLayout();
            this.tabPage_Criteria_CallTypes.ResumeLayout(false);
            this.groupBox_SystemID.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SystemID)).EndInit();
            this.groupBox_SpeedCall.ResumeLayout(false);
            this.groupBox_Transfer_Conference.ResumeLayout(false);
            this.groupBox_AttendantInvolved.ResumeLayout(false);
            this.groupBox_CallCompletion.ResumeLayout(false);
            this.groupBox_CallTypes.ResumeLayout(false);
            this.tabPage_Criteria_Options.ResumeLayout(false);
            this.groupBox_OutputRecordCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxOutputRecordCount)).EndInit();
            this.groupBox_ExceptionRecords.ResumeLayout(false);
            this.groupBox_TimeToAnswer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TTA_To)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TTA_From)).EndInit();
            this.groupBox_CallDuration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_To_S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_To_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_To_H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_From_S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_From_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CD_From_H)).EndInit();
            this.groupBox_TimeRanges.ResumeLayout(false);
            this.tabPage_SMDRInspectorResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_SearchStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_BadRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_FilteredRecords)).EndInit();
            this.tabControl_SMDRSearchResults.ResumeLayout(false);
            this.tabPage_SMDRSearchResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SMDRParsedGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView_SMDRParsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SMDR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCustomTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.tabPage_ExceptionResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ExceptionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupEditMediaServer)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Visual Events

        /// <summary>
        /// Refreshes the filtered-row panel on every repaint of the parsed grid, so the count
        /// follows column filters and new data without further hooks. It replaces the bare number
        /// written by gridView3_ColumnFilterChanged with the labelled form.
        /// </summary>
        private void SMDRParsedGrid_Paint(object sender, PaintEventArgs e)
        {
            this.updatestatusBarFilteredTotals(gridView_SMDR.RowCount);
        }

        /// <summary>
        /// Same as the parsed-grid handler but counts the exception grid's rows; whichever grid
        /// painted last owns the panel text.
        /// </summary>
        private void ExceptionGrid_Paint(object sender, PaintEventArgs e)
        {
            this.updatestatusBarFilteredTotals(gridView4.RowCount);
        }

        private void Control_SMDRInspector_Load(object sender, EventArgs e)
        {
            // Initialize runs first, even in the designer, so State events are hooked before
            // anything else. The early return then skips logging setup and the media server
            // request at design time.
            Initialize();
            if (this.DesignMode)
            {
                return;
            }

            if (ActivateDebug)
            {
                // The log path is the user's personal log directory joined to c_LOGFILENAME with a
                // backslash.
                Common.configureLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory() + "\\" + c_LOGFILENAME);
            }

            // Starts the media server load and copies the control's back color onto each tab
            // control and page. Any failure is logged at INFO level only and is not shown to the
            // user.
            try
            {
                this.processGetMedieaServers();
                this.tabControl_Criteria.BackColor = this.BackColor;
                this.tabControl_Main.BackColor = this.BackColor;
                this.tabPage_Criteria_CallParties.BackColor = this.BackColor;
                this.tabPage_Criteria_CallTypes.BackColor = this.BackColor;
                this.tabPage_Criteria_Options.BackColor = this.BackColor;
                this.tabPage_ExceptionResults.BackColor = this.BackColor;
                this.tabPage_SMDRInspectorCriteria.BackColor = this.BackColor;
                this.tabPage_SMDRInspectorResults.BackColor = this.BackColor;
                this.tabPage_SMDRSearchResults.BackColor = this.BackColor;
                this.button_SaveSearch.Visible = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.INFO, "Error on Control Load: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Clears every text criterion and the search results, then rebuilds the media server list.
        /// Checkboxes, radio buttons and spinners are not touched here. They return to defaults
        /// through loadDefaults, which State_GetMediaServersComplete calls once
        /// processGetMedieaServers delivers the servers: at once if the list is cached, otherwise
        /// when the state event fires.
        /// </summary>
        private void button_ResetCriteria_Click(object sender, EventArgs e)
        {
            this.textbox_AccountCodes.Text = string.Empty;
            this.textbox_ANIDigits.Text = string.Empty;
            this.textbox_AssociatedID.Text = string.Empty;
            this.textbox_CalledParty.Text = string.Empty;
            this.textbox_CallID.Text = string.Empty;
            this.textbox_CallingParty.Text = string.Empty;
            this.textbox_DigitsDialed.Text = string.Empty;
            this.textbox_DNISDigits.Text = string.Empty;
            this.textbox_SequenceID.Text = string.Empty;
            this.textbox_ThirdParty.Text = string.Empty;
            this.textBox_OutPulsedDigits.Text = string.Empty;

            // Grid updates are batched so clearing and reinitialising the dataset repaints each
            // grid once; each BeginUpdate here has a matching EndUpdate below.
            this.SMDRParsedGrid.BeginUpdate();
            this.ExceptionGrid.BeginUpdate();

            // Skipped when no search dataset exists yet; otherwise the tables are emptied and the
            // state reinitialises the dataset.
            if (this.State.DSSearchResult != null)
            {
                this.State.DSSearchResult.Clear();
                this.State.InitDataset();
            }

            this.SMDRParsedGrid.EndUpdate();
            this.ExceptionGrid.EndUpdate();   

            // The server list is emptied first so that reloading it does not add the same servers
            // twice.
            this.listView_Dates.Items.Clear();
            this.listView_MediaServers.Items.Clear();
            this.processGetMedieaServers();
        }

        /// <summary>
        /// Clicking the header flips the sort: an unsorted or descending list becomes ascending,
        /// and an ascending one becomes descending. Dates are compared as MM/dd/yyyy text, so
        /// ordering is by month first; a December date sorts after a January date of the following
        /// year.
        /// </summary>
        private void listView_Dates_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            switch (this.listView_Dates.Sorting)
            {
                case SortOrder.None:
                case SortOrder.Descending:
                    this.listView_Dates.Sorting = SortOrder.Ascending;
                    break;
                case SortOrder.Ascending:
                    this.listView_Dates.Sorting = SortOrder.Descending;
                    break;
            }
            this.listView_Dates.Sort();
        }

        /// <summary>
        /// Same toggle for the media server list, which is sorted by server name text; item checks
        /// and Guid tags move with their rows.
        /// </summary>
        private void listView_MediaServers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            switch (this.listView_MediaServers.Sorting)
            {
                case SortOrder.None:
                case SortOrder.Descending:
                    this.listView_MediaServers.Sorting = SortOrder.Ascending;
                    break;
                case SortOrder.Ascending:
                    this.listView_MediaServers.Sorting = SortOrder.Descending;
                    break;
            }
            this.listView_MediaServers.Sort();
        }

        /// <summary>
        /// Removes every selected date. The index advances only past unselected items, because
        /// Remove shifts the following items down one place. With items A, B, C and A, B selected,
        /// the index stays 0 while A and then B are removed, and C is kept.
        /// </summary>
        private void button_DeleteDates_Click(object sender, EventArgs e)
        {
            int index = 0;
            while (index < listView_Dates.Items.Count)
            {
                ListViewItem item = listView_Dates.Items[index];
                if (item.Selected)
                {
                    item.Remove();
                }
                else
                {
                    ++index;
                }
            }
        }

        private void button_SelectDates_Click(object sender, EventArgs e)
        {
            // Shows the date picker modally and reads SelectedDates before the form is disposed; a
            // null result adds nothing.
            DatePickerForm form = new DatePickerForm();
            form.ShowDialog();
            var selectedDates = form.SelectedDates;
            form.Dispose();
            if(selectedDates == null)
            {
                return;
            }
            foreach (DateTime date in selectedDates)
            {
                // Dates are stored as MM/dd/yyyy text in the invariant culture, so the list and
                // GetDaysToSearch see one format whatever the user's locale.
                ListViewItem item = new ListViewItem(date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));

                // A date already listed, compared by that text, is skipped, so overlapping picks
                // never create duplicates.
                bool notadded = true;
                for (int i = 0; i < this.listView_Dates.Items.Count; i++)
                {
                    if (this.listView_Dates.Items[i].Text == item.Text)
                    {
                        notadded = false;
                        break;
                    }
                }
                if(notadded)
                {
                    listView_Dates.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Both stop buttons cancel through stopSearching; only the reason string passed on
        /// differs.
        /// </summary>
        private void button_StopSearch1_Click(object sender, EventArgs e)
        {
            string reason = "StopSearch button is Clicked!";
            this.stopSearching(reason);
        }

        /// <summary>
        /// During a search the control shows a wait cursor. Over a stop button it switches back to
        /// the default pointer so the button looks clickable, and MouseLeave restores the wait
        /// cursor. Outside a search the cursor is left alone.
        /// </summary>
        private void button_StopSearch1_MouseEnter(object sender, EventArgs e)
        {
            if (this.State.Searching)
            {
                this.showCursor(false);
            }
           
        }

        private void button_StopSearch1_MouseLeave(object sender, EventArgs e)
        {
            if (this.State.Searching)
            {
                this.showCursor(true);
            }
            
        }

        private void button_StopSearch2_Click(object sender, EventArgs e)
        {
            string reason = "Stop Searchbutton is Clicked!";
            this.stopSearching(reason);
        }

        /// <summary>
        /// Same cursor handling as the first stop button.
        /// </summary>
        private void button_StopSearch2_MouseEnter(object sender, EventArgs e)
        {
            if (this.State.Searching)
            {
                this.showCursor(false);
            }
        }

        private void button_StopSearch2_MouseLeave(object sender, EventArgs e)
        {
            if (this.State.Searching)
            {
                this.showCursor(true);
            }
        }

        /// <summary>
        /// Exports the grid on the selected results tab: index 0 is the parsed SMDR grid and index
        /// 1 the exception grid. That grid's first view goes to the controller's export wizard. An
        /// empty view stops with a warning instead.
        /// </summary>
        private void button_SaveSearch_Click(object sender, EventArgs e)
        {
            int tabIndex = this.tabControl_SMDRSearchResults.SelectedIndex;
            GridView gridView = null;
            switch (tabIndex)
            {
                case 0:
                    gridView = (GridView)this.SMDRParsedGrid.Views[0];
                    break;
                case 1:
                    gridView = (GridView)this.ExceptionGrid.Views[0];
                    break;
                default:
                    break;
            }

            if (gridView.RowCount == 0)
            {
                MessageBox.Show(this, Properties.Resources.CanNotSaveResult, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Controller.LaunchExportWizard(gridView);
        }

        private void ButtonStartSearchClick(object sender, EventArgs e)
        {
            // Ignores clicks while State.Searching is set, so only one search runs at a time.
            if (this.State.Searching)
            {
                return;
            }
            this.ProcessSMDRSearch();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Checks, in order, for at least one date, at least one checked media server and at least
        /// one checked call type. The first failure shows its warning and returns without
        /// contacting the controller. On success it builds the day list, row filter and row limit
        /// and starts the search; results arrive later through the State events.
        /// </summary>
        private void ProcessSMDRSearch()
        {
            bool selectmediaserver = false;
            if (this.listView_Dates.Items.Count == 0)
            {
                MessageBox.Show(Properties.Resources.SelectValidDate, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Guid[] mediaServers = this.mediaServers();

            if (mediaServers.Length != 0)
            {
                selectmediaserver = true;
            }

            // showSearching(false) re-enables the buttons and resets the cursor before the
            // warning, so the user can correct the criteria.
            if (!selectmediaserver)
            {
                this.showSearching(false);
                MessageBox.Show(Properties.Resources.SelectMediaServer, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!this.checkCallType())
            {
                this.showSearching(false);
                MessageBox.Show(Properties.Resources.SelectCallType, Properties.Resources.SMDRInspector,MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The thread culture is saved here and restored in finally, so a culture change made
            // while starting the search does not stay on the UI thread.
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            DateTime[] daysToSearch = this.GetDaysToSearch();
            string filter = this.buildSMDRRowFilter();
            // The spinner limits this to 0..500000 in steps of 10, defaulting to 10000.
            var maxRowCount = (int)this.numericUpDown_MaxOutputRecordCount.Value;
            try
            {
                // calltypefiltered tells the controller whether the filter contains a call type
                // clause, and the raw out-pulsed digits are passed alongside the filter.
                this.Controller.StartSMDRSearch(mediaServers, daysToSearch, maxRowCount, filter, this.calltypefiltered(),this.textBox_OutPulsedDigits.Text);
            }
            catch (Exception ex)
            {
                // Failures to start are logged and shown to the user; State.Searching is not
                // changed here.
                Logger.Log(Level.ERROR, "Error in search request {0}", ex);
                MessageBox.Show(Properties.Resources.ErrorOccurredDuringSearch + "\n\n" + ex.Message, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentCulture;
            }
        }

        /// <summary>
        /// Raised by the state when a search begins. It disables the criteria buttons, switches to
        /// the results tab and clears row filters left on the two DataViews. The Tick handler is
        /// removed before being added, so repeated searches leave exactly one subscription on
        /// timer1.
        /// </summary>
        private void State_SearchStarted(object sender, EventArgs e)
        {
            this.showSearching(true);
            this.tabControl_Main.SelectedIndex = 1;
            this.Invalidate();
            this.dataView_NonSMDR.RowFilter = string.Empty;
            this.dataView_SMDRParsed.RowFilter = string.Empty;
            this.timer1.Start();
            this.timer1.Tick -= new EventHandler(this.timer1_Tick);
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
        }

        /// <summary>
        /// Animates the progress bar during a search. count is written and then incremented, so the
        /// bar steps 0, 1, 2 and so on; once Value reaches Maximum, Value and count go back to the
        /// start. For example, with Maximum 100, the tick after 100 writes 0 and the next one
        /// writes 1. The wrap check must stay before the assignment, or Value would be set past
        /// Maximum and throw.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (progressBarAdv14.Value == progressBarAdv14.Maximum)
            {
                progressBarAdv14.Value = progressBarAdv14.Minimum;
                count = 0;
            }
            progressBarAdv14.Value = count++;
        }

        /// <summary>
        /// Stops the animation and fills the bar. On error, the message is picked by e.Errors: the
        /// ConstraintException type name gives the read-error text, and anything else the no-data
        /// text. Without errors it reads the dataset's MaxRecordsSurpassed extended property and
        /// warns when the limit was hit; Convert.ToBoolean gives false when the property is absent.
        /// The final showSearching(false) re-enables the buttons in every case.
        /// </summary>
        private void State_SearchComplete(object sender, TaskCompleteEventArgs e)
        {
            this.timer1.Stop();
            progressBarAdv14.Value = progressBarAdv14.Maximum;

            if (e.HasErrors)
            {
                MessageBox.Show(e.Errors == "System.Data.ConstraintException" ? Properties.Resources.ErrorReadingSearchResults : Properties.Resources.NoDataSelectanotherDate, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    try
                    {
                        // The outer finally always overwrites this text with SearchComplete.
                        this.statusBarPanel_SearchStatus.Text = Properties.Resources.NoDataSelectanotherDate;
                        if (Convert.ToBoolean(this.State.DSSearchResult.ExtendedProperties["MaxRecordsSurpassed"]))
                        {
                            Logger.Log(Level.ERROR, "Max Records Surpassed");
                            MessageBox.Show(Properties.Resources.SearchResultExceededMaximumPleaseRefine, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "Error merging in temp dataset {0} {1}", ex.Message, ex.StackTrace);
                        // Rethrown to the outer handler, which logs it again and shows the error
                        // to the user.
                        throw ex;
                    }
                    finally
                    {
                        Logger.Log(Level.ERROR, "Call End updat on the grids");
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(Level.ERROR, "Error Updating Grid: {0}", exception);
                    MessageBox.Show(Properties.Resources.ErrorOccurredDuringSearch + "\n\n" + exception.Message, Properties.Resources.SMDRInspector, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.statusBarPanel_SearchStatus.Text = Properties.Resources.SearchComplete;
                }
            }
            this.showSearching(false);
        }

        /// <summary>
        /// Collects the Guid tags of checked media server items, so an empty selection gives an
        /// empty array, which ProcessSMDRSearch rejects. Each Tag must hold a boxed Guid, or the
        /// cast throws InvalidCastException.
        /// </summary>
        private Guid[] mediaServers()
        {
            ArrayList list = new ArrayList();
            foreach (ListViewItem item in this.listView_MediaServers.Items)
            {
                if (item.Checked)
                {
                    list.Add((Guid)item.Tag);
                }
            }
            list.TrimToSize();
            // ToArray with the Guid type produces a real Guid[] rather than object[], which is why
            // the outer cast succeeds.
            return (Guid[])list.ToArray(Type.GetType("System.Guid"));
        }

       
 
        /// <summary>
        /// Passes the listed date strings, in current list order, to the shared utility that turns
        /// them into the days sent with the search.
        /// </summary>
        private DateTime[] GetDaysToSearch()
        {
            return InspectorsShared.Utilities.FormatDatesForPhoneRecordSearch(this.listView_Dates.Items.Cast<ListViewItem>().Select(item => item.Text).ToList());
            
        }


        /// <summary>
        /// Builds a DataView row-filter expression. It starts with FKParsedRC = 1 and appends ' AND
        /// ...' clauses, so each clause narrows the match. Unchecked boxes exclude one flag value
        /// each, and ranges are added only when they differ from the loadDefaults values. For
        /// example, with only Busy unchecked, Attendant set to Yes and all call types checked, the
        /// filter holds the base clause, [Call Completion Flag] &lt;&gt; 'B', [Attendant Flag] =
        /// '*', the DateTime range and the text-box clauses from Common.checkWildCardTextBox.
        /// </summary>
        private string buildSMDRRowFilter()
        {
            StringBuilder retValue = new StringBuilder();
            retValue.Append("FKParsedRC = 1");

            // Digits Dialed and out-pulsed digits both filter the [Digits Dialed] column. The
            // out-pulsed text gets a leading % and, when a Digits Dialed clause is already
            // present, the extra true argument. It also restricts rows to FKCallType 6, the value
            // the Outbound checkbox uses below.
            if (this.textbox_DigitsDialed.Text != string.Empty || this.textBox_OutPulsedDigits.Text != string.Empty)
            {
                bool useandfilter = false;
                if (this.textbox_DigitsDialed.Text != string.Empty)
                {
                    useandfilter = true;
                    retValue.Append(Common.checkWildCardTextBox(this.textbox_DigitsDialed, "[Digits Dialed]"));
                }
                if (this.textBox_OutPulsedDigits.Text != string.Empty)
                {
                    if (useandfilter)
                    {
                        retValue.Append(Common.checkWildCardTextBox("%" + this.textBox_OutPulsedDigits.Text, "[Digits Dialed]",true));
                    }
                    else
                    {
                        retValue.Append(Common.checkWildCardTextBox("%" + this.textBox_OutPulsedDigits.Text, "[Digits Dialed]"));
                    }
                    retValue.Append(" AND [FKCallType] = 6");

                }
            }

            // ANI, DNIS and account code are sent to the helper even when empty, unlike the party
            // and ID boxes below, which are skipped when blank; what an empty box adds is up to
            // the helper.
            retValue.Append(Common.checkWildCardTextBox(this.textbox_ANIDigits, "ANI"));

            retValue.Append(Common.checkWildCardTextBox(this.textbox_DNISDigits, "DNIS"));

            retValue.Append(Common.checkWildCardTextBox(this.textbox_AccountCodes, "[Account Code]"));

            if (this.textbox_CallingParty.Text != string.Empty)
            {
                retValue.Append(Common.checkWildCardTextBox(this.textbox_CallingParty, "[Calling Party]"));
            }

            if (this.textbox_CalledParty.Text != string.Empty)
            {
                retValue.Append(Common.checkWildCardTextBox(this.textbox_CalledParty, "[Called Party]"));
            }
            if (this.textbox_ThirdParty.Text != string.Empty)
            {
                retValue.Append(Common.checkWildCardTextBox(this.textbox_ThirdParty, "[Third Party]"));
            }
            if (this.textbox_CallID.Text != string.Empty)
            {
                retValue.Append(Common.checkWildCardTextBox(this.textbox_CallID, "[Call ID]"));
            }
            if (this.textbox_SequenceID.Text != string.Empty)
            {
                retValue.Append(Common.checkWildCardTextBox(this.textbox_SequenceID, "[Call ID Seq]"));
            }
            if (this.textbox_AssociatedID.Text != string.Empty)
            {
                retValue.Append(Common.checkWildCardTextBox(this.textbox_AssociatedID, "[Assoc Call ID]"));
            }
            // Each unchecked completion box excludes one flag letter, and the blank box excludes
            // rows whose flag is ''. All six checked adds no completion clause.
            if (!this.checkBox_AnswerSupervision.Checked)
            {
                retValue.Append(" AND [Call Completion Flag] <> 'A'");
            }
            if (!this.checkBox_BusyCall.Checked)
            {
                retValue.Append(" AND [Call Completion Flag] <> 'B'");
            }
            if (!this.checkBox_ErrorbyCaller.Checked)
            {
                retValue.Append(" AND [Call Completion Flag] <> 'E'");
            }
            if (!this.checkBox_TAFASAnswered.Checked)
            {
                retValue.Append(" AND [Call Completion Flag] <> 'T'");
            }
            if (!this.checkBox_InternalCall.Checked)
            {
                retValue.Append(" AND [Call Completion Flag] <> 'I'");
            }
            if (!this.checkBox_BlankCallCompletion.Checked)
            {
                retValue.Append(" AND [Call Completion Flag] <> ''");
            }
            // Yes keeps rows flagged '*', No keeps rows with a blank flag, and Both adds no
            // clause.
            if (this.radioButton_YES.Checked)
            {
                retValue.Append(" AND [Attendant Flag] = '*'");
            }
            if (this.radioButton_No.Checked)
            {
                retValue.Append(" AND [Attendant Flag] = ''");
            }
            // Transfer/conference and speed-call boxes follow the same exclusion pattern on their
            // own columns.
            if (!this.checkBox_X.Checked)
            {
                retValue.Append(" AND [Trans Conf] <> 'X'");
            }
            if (!this.checkBox_T.Checked)
            {
                retValue.Append(" AND [Trans Conf] <> 'T'");
            }
            if (!this.checkBox_C.Checked)
            {
                retValue.Append(" AND [Trans Conf] <> 'C'");
            }
            if (!this.checkBox_Blank.Checked)
            {
                retValue.Append(" AND [Trans Conf] <> ''");
            }
            if (!this.checkBox_Speed.Checked)
            {
                retValue.Append(" AND [Speed Call Forward] <> 'S'");
            }
            if (!this.checkBox_Forward.Checked)
            {
                retValue.Append(" AND [Speed Call Forward] <> 'F'");
            }
            if (!this.checkBox_Blank2.Checked)
            {
                retValue.Append(" AND [Speed Call Forward] <> ''");
            }

            // The time range is always added. Both pickers' full values, date part included, are
            // written in invariant-culture form between # signs, the date literal syntax of
            // DataColumn expressions, so the filter reads the same in any locale.
            retValue.Append(" AND DateTime >= #" + this.dateTimePicker_TimeRanges_Start.Value.ToString(CultureInfo.InvariantCulture) + "# AND DateTime <= #" + this.dateTimePicker_TimeRanges_End.Value.ToString(CultureInfo.InvariantCulture) + "#");
            // Filtered only when either bound is non-zero. Both bounds are inclusive and used as
            // entered, so From must not exceed To for any row to match.
            if ((this.numericUpDown_TTA_From.Value != decimal.Zero) || (this.numericUpDown_TTA_To.Value != decimal.Zero))
            {
                retValue.Append(" AND [Time To Ans] >= " + this.numericUpDown_TTA_From.Value.ToString() + " AND [Time To Ans] <= " + this.numericUpDown_TTA_To.Value.ToString());
            }
            // Duration is filtered only when a spinner differs from the 0:00:00 to 1000:59:59
            // defaults; these literals must stay in step with setCallDuration. Bounds are turned
            // into seconds: From 0:01:30 gives 90, and the default To of 1000:59:59 gives 3603599.
            if (((((this.numericUpDown_CD_From_H.Value != decimal.Zero) || (this.numericUpDown_CD_From_M.Value != decimal.Zero)) || ((this.numericUpDown_CD_From_S.Value != decimal.Zero) || (this.numericUpDown_CD_To_H.Value != 1000M))) || (this.numericUpDown_CD_To_M.Value != 59M)) || (this.numericUpDown_CD_To_S.Value != 59M))
            {
                TimeSpan span = new TimeSpan((int)this.numericUpDown_CD_From_H.Value, (int)this.numericUpDown_CD_From_M.Value, (int)this.numericUpDown_CD_From_S.Value);
                TimeSpan span2 = new TimeSpan((int)this.numericUpDown_CD_To_H.Value, (int)this.numericUpDown_CD_To_M.Value, (int)this.numericUpDown_CD_To_S.Value);
                retValue.Append(" AND [Total Duration Secs] >= " + span.TotalSeconds.ToString() + " AND [Total Duration Secs] <= " + span2.TotalSeconds.ToString());
            }
            // When every box in groupBox_CallTypes is checked, no call type clause is needed. The
            // loop casts each child control to CheckBox, so any other control added to that group
            // would throw here and in calltypefiltered and checkCallType.
            bool flag = true;
            
            foreach (CheckBox box in this.groupBox_CallTypes.Controls)
            {
                if (!box.Checked)
                {
                    flag = false;
                    break;
                }
            }
            if (flag)
            {
                return retValue.ToString();
            }
            // Checked call types are joined with OR inside parentheses; checkBox_DialOutOfQueue,
            // outside the group, adds type 8 only here. The trailing ' OR ' is then cut from the
            // last four characters, so Answer plus Abandon gives ' AND ([FKCallType] = 1 OR
            // [FKCallType] = 2)'. From ProcessSMDRSearch at least one group box is checked, since
            // checkCallType runs first.
            retValue.Append(" AND (");
            if (this.checkBox_Answer.Checked)
            {
                retValue.Append("[FKCallType] = 1 OR ");
            }
            if (this.checkBox_Abandon.Checked)
            {
                retValue.Append("[FKCallType] = 2 OR ");
            }
            if (this.checkBox_Interflow.Checked)
            {
                retValue.Append("[FKCallType] = 3 OR ");
            }
            if (this.checkBox_Requeued.Checked)
            {
                retValue.Append("[FKCallType] = 4 OR ");
            }
            if (this.checkBox_Unavailable.Checked)
            {
                retValue.Append("[FKCallType] = 5 OR ");
            }
            if (this.checkBox_Outbound.Checked)
            {
                retValue.Append("[FKCallType] = 6 OR ");
            }
            if (this.checkBox_AnswerNonACD.Checked)
            {
                retValue.Append("[FKCallType] = 7 OR ");
            }
            if (this.checkBox_DialOutOfQueue.Checked)
            {
                retValue.Append("[FKCallType] = 8 OR ");
            }
            retValue.Replace(" OR ", string.Empty, retValue.Length - 4, 4);
            retValue.Append(")");
            return retValue.ToString();
        }

        private void menuItem_About_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shift+D in the media server list opens a Form_Data window on the current search dataset,
        /// without waiting for it to close.
        /// </summary>
        private void listView_MediaServers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.KeyCode == Keys.D)
            {
                Form_Data f = new Form_Data();
                f.Data = this.State.DSSearchResult;
                f.Show();
            }
        }

        /// <summary>
        /// Writes the bare row count after a column filter change in the parsed grid; the next
        /// paint replaces it with the labelled text.
        /// </summary>
        private void gridView3_ColumnFilterChanged(object sender, EventArgs e)
        {
            statusBarPanel_FilteredRecords.Text = gridView_SMDR.RowCount.ToString();
        }

        /// <summary>
        /// Same for the exception grid's view.
        /// </summary>
        private void gridView4_ColumnFilterChanged(object sender, EventArgs e)
        {
            statusBarPanel_FilteredRecords.Text = gridView4.RowCount.ToString();
        }

        #endregion 

        #region Utility Functions

        /// <summary>
        /// Points both DataViews at the state's parsed and non-parsed result tables. It also feeds
        /// the server list to both lookup editors, so FKMediaServer values, matched on Pkey,
        /// display as server names. It is rerun at each DataUpdate start so the views follow the
        /// tables the state currently holds.
        /// </summary>
        private void bindDataSources()
        {
            this.dataView_SMDRParsed.Table = this.State.DSSearchResult.SMDRParsed;
            this.dataView_NonSMDR.Table = this.State.DSSearchResult.SMDRNonParsed;
            this.repositoryItemLookUpEdit2.DataSource = this.State.MediaServers;
            this.repositoryItemLookUpEdit2.DisplayMember = "Name";
            this.repositoryItemLookUpEdit2.ValueMember = "Pkey";
            this.lookupEditMediaServer.DataSource = this.State.MediaServers;
            this.lookupEditMediaServer.DisplayMember = "Name";
            this.lookupEditMediaServer.ValueMember = "Pkey";
        }

        /// <summary>
        /// Writes the localized FilteredRecords label, then ': ' and the count, e.g. the label
        /// followed by ': 42'.
        /// </summary>
        private void updatestatusBarFilteredTotals(int total)
        {
            this.statusBarPanel_FilteredRecords.Text = Properties.Resources.FilteredRecords + ": " + total.ToString();
        }
                
        /// <summary>
        /// Shows the latest status text built by State_SMDRStatusUpdate in the first status panel.
        /// </summary>
        private void OnReplayCurrentStreamTime(string status)
        {
            this.statusBarPanel_SearchStatus.Text = status;
        }

        /// <summary>
        /// Asks the controller to cancel, then mirrors whatever State.Searching now reports. If the
        /// flag is still set, the buttons stay in search mode until something later calls
        /// showSearching(false).
        /// </summary>
        private void stopSearching(string reason)
        {
            Controller.CancelSearch(reason);
            showSearching(this.State.Searching);
                
        }

        /// <summary>
        /// True when at least one box in groupBox_CallTypes is unchecked. This is the same test
        /// buildSMDRRowFilter uses to decide on a call type clause, so the flag sent to the
        /// controller and the filter agree.
        /// </summary>
        private bool calltypefiltered()
        {
            bool returnvalue = true;
            foreach (CheckBox checkbox in this.groupBox_CallTypes.Controls)
            {
                if (!checkbox.Checked)
                {
                    returnvalue = false;
                    break;
                }
            }
            return (!returnvalue);
        }

        /// <summary>
        /// Switches the UI between search mode and idle and writes State.Searching, which the
        /// start, stop and cursor handlers read. Start, reset, date and save buttons are enabled
        /// only when idle, and the two stop buttons only while searching.
        /// </summary>
        private void showSearching(bool searching)
        {
            if(searching)
            {
                showCursor(true);
                this.State.Searching = true;
                this.button_StartSearch.Enabled = false;
                this.button_ResetCriteria.Enabled = false;
                this.button_DeleteDates.Enabled = false;
                this.button_SaveSearch.Enabled = false;
                this.button_SelectDates.Enabled = false;
                this.button_DeleteDates.Enabled = false;
                this.button_StopSearch1.Enabled = true;
                this.button_StopSearch2.Enabled = true;
            }
            else
            {
                showCursor(false);
                this.State.Searching = false;
                this.button_StartSearch.Enabled = true;
                this.button_ResetCriteria.Enabled = true;
                this.button_DeleteDates.Enabled = true;
                this.button_SaveSearch.Enabled = true;
                this.button_SelectDates.Enabled = true;
                this.button_DeleteDates.Enabled = true;
                this.button_StopSearch1.Enabled = false;
                this.button_StopSearch2.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the server list once. The first call asks the controller to fetch it, and the
        /// results come back through the GetMediaServersStarted and GetMediaServersComplete events.
        /// Later calls reuse State.MediaServers and run the completion handler directly with null
        /// event args.
        /// </summary>
        private void processGetMedieaServers()
        {
            if (State.MediaServers == null)
            {
                Controller.GetMediaServersToSearch();
            }
            else
            {
                State_GetMediaServersComplete(this, null);
            }
        }

        /// <summary>
        /// Puts the control in search mode while servers load, so searching and resetting are
        /// blocked. It empties both lists so the completion handler fills them from scratch.
        /// </summary>
        private void State_GetMediaServersStarted(object sender, EventArgs e)
        {
            jaltaRen.WinForms.Controls.Inspectors.Common.logMessage("Loading Defaults");
            this.showCursor(true);
            this.showSearching(true);
            this.listView_Dates.Items.Clear();
            this.listView_MediaServers.Items.Clear();
        }

        /// <summary>
        /// Adds one checkable item per server, with the name as text and Pkey as Tag. It then
        /// restores every criterion to its default and leaves search mode. e is never read, since
        /// processGetMedieaServers passes null.
        /// </summary>
        private void State_GetMediaServersComplete(object sender, TaskCompleteEventArgs e)
        {
            if (State.MediaServers != null)
            {
                foreach (SummarizeMedia msid in State.MediaServers)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = msid.Pkey;
                    item.Text = msid.Name;
                    this.listView_MediaServers.Items.Add(item);
                }
            }
            this.loadDefaults();
            this.showSearching(false);
            this.showCursor(false);
        }

        /// <summary>
        /// InProgress shows the localized Started label, the work item's creation time and a tab.
        /// Pending shows the waiting text with an ellipsis. Any other status yields an empty
        /// string, which clears the panel.
        /// </summary>
        private void State_SMDRStatusUpdate(object sender, SMDRStatusUpdateEventArgs e)
        {
            StringBuilder updateString = new StringBuilder();
    
            if (e.CheckStatusResponse.ItemStatus == jaltaRen.Configuration.EnterpriseServices.Types.WorkItemStatus.InProgress)
            {
                updateString.Append(Properties.Resources.StartedString + " : ");
                updateString.Append(e.CheckStatusResponse.CreatedTime.ToShortTimeString());
                updateString.Append("\t");               
            }
            else if (e.CheckStatusResponse.ItemStatus == jaltaRen.Configuration.EnterpriseServices.Types.WorkItemStatus.Pending)
            {
                updateString.Append(Properties.Resources.WaitingForStatus + "...");
            }
            OnReplayCurrentStreamTime(updateString.ToString());
        }

        /// <summary>
        /// Restores every criteria control to its starting value; these values must agree with what
        /// buildSMDRRowFilter treats as no filter. It runs whenever the server list is loaded,
        /// which is how Reset restores them too.
        /// </summary>
        private void loadDefaults()
        {       
            listViewUI();
            setCallTypes();
            setCallCompletion();
            setAttendantInvolved();
            setTransferConference();
            setSpeedCallForward();
            setSystemID();
            setTimeRanges();
            setTimeToAnswer();
            setCallDuration();
            setExceptionRecords();
            setRecordCount();
        }

        /// <summary>
        /// Unchecks every server, then checks the only one when exactly one exists, so a
        /// single-server setup can search without a manual pick.
        /// </summary>
        private void listViewUI()
        {
            foreach (ListViewItem item in this.listView_MediaServers.Items)
            {
                if (item.Checked)
                {
                    item.Checked = false;
                }
            }
            if (this.listView_MediaServers.Items.Count == 1)
            {
                this.listView_MediaServers.Items[0].Checked = true;
            }
        }

        /// <summary>
        /// Turns all eight call types on, DialOutOfQueue included. If Interflow changes to checked
        /// here, its handler also checks DialOutOfQueue and disables it.
        /// </summary>
        private void setCallTypes()
        {
            this.checkBox_Answer.Checked = true;
            this.checkBox_Abandon.Checked = true;
            this.checkBox_Interflow.Checked = true;
            this.checkBox_DialOutOfQueue.Checked = true;
            this.checkBox_Requeued.Checked = true;
            this.checkBox_Unavailable.Checked = true;
            this.checkBox_Outbound.Checked = true;
            this.checkBox_AnswerNonACD.Checked = true;
        }

        private void setCallCompletion()
        {
            this.checkBox_AnswerSupervision.Checked = true;
            this.checkBox_BusyCall.Checked = true;
            this.checkBox_ErrorbyCaller.Checked = true;
            this.checkBox_TAFASAnswered.Checked = true;
            this.checkBox_InternalCall.Checked = true;
            this.checkBox_BlankCallCompletion.Checked = true;
        }

        private void setAttendantInvolved()
        {
            this.radioButton_YES.Checked = false;
            this.radioButton_No.Checked = false;
            // Both is the choice that adds no attendant clause.
            this.radioButton_Both.Checked = true;
        }

        private void setTransferConference() 
        {
            this.checkBox_X.Checked = true;
            this.checkBox_T.Checked = true;
            this.checkBox_C.Checked = true;
            this.checkBox_Blank.Checked = true;
        }

        private void setSpeedCallForward()
        {
            this.checkBox_Speed.Checked = true;
            this.checkBox_Forward.Checked = true;
            this.checkBox_Blank2.Checked = true;
        }

        private void setSystemID()
        {
            this.numericUpDown_SystemID.Value = 0;
        }

        /// <summary>
        /// Resets the range to the whole day, midnight to 23:59:59; the date part comes from these
        /// invariant-culture strings, not from the designer's initial values.
        /// </summary>
        private void setTimeRanges()
        {
            this.dateTimePicker_TimeRanges_Start.Value = System.DateTime.Parse("1/1/1753", CultureInfo.InvariantCulture);
            this.dateTimePicker_TimeRanges_End.Value = System.DateTime.Parse("1/1/1753 11:59:59 PM", CultureInfo.InvariantCulture);
        }

        private void setTimeToAnswer()
        {
            // Zero for both bounds means buildSMDRRowFilter adds no time-to-answer clause.
            this.numericUpDown_TTA_From.Value = 0;
            this.numericUpDown_TTA_To.Value = 0;
        }

        private void setCallDuration()
        {
            // These six values are exactly the ones buildSMDRRowFilter compares against to skip
            // the duration clause.
            this.numericUpDown_CD_From_H.Value = 0;
            this.numericUpDown_CD_From_M.Value = 0;
            this.numericUpDown_CD_From_S.Value = 0;
            this.numericUpDown_CD_To_H.Value = 1000;
            this.numericUpDown_CD_To_M.Value = 59;
            this.numericUpDown_CD_To_S.Value = 59;
        }

        private void setExceptionRecords()
        {
            this.checkBox_ErrorRecords.Checked = true;
            this.checkBox_InformationRecords.Checked = true;
        }

        private void setRecordCount()
        {
            // Same as the designer's starting value.
            this.numericUpDown_MaxOutputRecordCount.Value = 10000;
        }

        /// <summary>
        /// Changes only this control's Cursor, not the application-wide one.
        /// </summary>
        private void showCursor(bool waiting)
        {
            if (waiting)
            {
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Batches grid refreshes around changes the state makes to the result data. On StartUpdate
        /// the grids, views and lookup editors enter update mode and the data sources are rebound;
        /// on EndUpdate they leave in reverse order. Both flags may arrive in one event, and a
        /// StartUpdate with no later EndUpdate leaves the grids frozen.
        /// </summary>
        private void State_DataUpdate(object send, DataUpdateEventArgs e)
        {
            if (e.StartUpdate)
            {
                this.SMDRParsedGrid.BeginUpdate();
                this.gridView_SMDR.BeginUpdate();
                this.ExceptionGrid.BeginUpdate();
                this.gridView4.BeginUpdate();
                this.repositoryItemLookUpEdit2.BeginUpdate();
                this.lookupEditMediaServer.BeginUpdate();
                this.bindDataSources();
            }
            if (e.EndUpdate)
            {
                this.repositoryItemLookUpEdit2.EndUpdate();
                this.lookupEditMediaServer.EndUpdate();
                this.gridView4.EndUpdate();
                this.ExceptionGrid.EndUpdate();
                this.gridView_SMDR.EndUpdate();
                this.SMDRParsedGrid.EndUpdate();           
            }
        }

        /// <summary>
        /// Attaches the six State handlers. It is called from Initialize, so running Initialize
        /// twice would attach each handler twice.
        /// </summary>
        private void hookUpEvents()
        {
            this.State.GetMediaServersStarted += new System.EventHandler(this.State_GetMediaServersStarted);
            this.State.GetMediaServersComplete += new InspectorsState.TaskCompleteHandler(this.State_GetMediaServersComplete);
            this.State.SearchStarted += new System.EventHandler(this.State_SearchStarted);
            this.State.SearchComplete += new InspectorsState.TaskCompleteHandler(this.State_SearchComplete);
            this.State.SMDRStatusUpdate += new InspectorsState.SMDRStatusUpdateHandler(this.State_SMDRStatusUpdate);
            this.State.DataUpdate += new InspectorsState.DataUpdateHandler(this.State_DataUpdate);
        }

        /// <summary>
        /// Removes the same six handlers; delegate removal matches on target and method, so these
        /// new delegate instances cancel the ones added in hookUpEvents.
        /// </summary>
        private void unHookEvents()
        {
            this.State.GetMediaServersStarted -= new System.EventHandler(this.State_GetMediaServersStarted);
            this.State.GetMediaServersComplete -= new InspectorsState.TaskCompleteHandler(this.State_GetMediaServersComplete);
            this.State.SearchStarted -= new System.EventHandler(this.State_SearchStarted);
            this.State.SearchComplete -= new InspectorsState.TaskCompleteHandler(this.State_SearchComplete);
            this.State.SMDRStatusUpdate -= new InspectorsState.SMDRStatusUpdateHandler(this.State_SMDRStatusUpdate);
            this.State.DataUpdate -= new InspectorsState.DataUpdateHandler(this.State_DataUpdate);
        }

        private void linkLabel_ShowSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Show Search link is handled entirely by the controller.
            Controller.OnShowSearchClicked();
        }

        /// <summary>
        /// True when any box in groupBox_CallTypes is checked; ProcessSMDRSearch refuses to search
        /// otherwise.
        /// </summary>
        private bool checkCallType()
        {
            bool returnvalue = false;
            foreach (CheckBox item in this.groupBox_CallTypes.Controls)
            {
                if (item.Checked)
                {
                    returnvalue =
                    true;
                    break;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Ties checkBox_DialOutOfQueue to Interflow. Checking Interflow checks and locks it, and
        /// unchecking Interflow unchecks and unlocks it. Fires on user clicks and when setCallTypes
        /// changes the value.
        /// </summary>
        private void checkBox_Interflow_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkbox = sender as CheckBox;
            this.checkBox_DialOutOfQueue.Checked = chkbox.Checked;
            this.checkBox_DialOutOfQueue.Enabled = !chkbox.Checked;
        }

        #endregion
    }

}
