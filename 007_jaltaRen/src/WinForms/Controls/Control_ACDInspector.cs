/*
 * Implements a WinForms control for searching parsed ACD event records and showing the results.
 * The criteria tab collects checked media servers, a list of dates and per-category settings, and
 * processACDSearch turns these into DataView-style filter strings that it passes to the
 * InspectorsController. Progress and results come back through events on the controller's
 * InspectorsState, which hookUpEvents wires to the State_* handlers. Results appear in five
 * DevExpress grids, four of them bound through DataViews over tables of State.DSSearchResult. Load
 * must run Initialize first, so that handlers are attached and bindings exist before media servers
 * are requested. It then loads media servers, which in turn triggers loadDefaults to reset every
 * criterion.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Resources;

using System.Linq;

using System.Globalization;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.WinForms.Controls.Inspectors;
using System.Collections.Generic;
using InspectorsShared;
using jaltaRen.WinForms.Wizards;

namespace jaltaRen.WinForms.Controls
{
	/// <summary>
	/// The control owns no search logic of its own: it reads criteria from its child controls and
	/// hands them to the controller, then reacts to state events.
	/// </summary>
	public class Control_ACDInspector : System.Windows.Forms.UserControl 
	{
		private System.Windows.Forms.ColumnHeader columnHeader_MediaServer;
		private System.Windows.Forms.ColumnHeader ColumnHeader_Date;
		private System.Windows.Forms.ColumnHeader columnHeader_AgentEvent;
		private System.Windows.Forms.TabControl tabControl_Main;
		private System.Windows.Forms.TabPage tabPage_ACDInspectorCriteria;
		private System.Windows.Forms.Button button_StartSearch;
		private System.Windows.Forms.Button button_StopSearch1;
		private System.Windows.Forms.Button button_ResetCriteria;
		private System.Windows.Forms.TabControl tabControl_Criteria;
		private System.Windows.Forms.TabPage tabPage_Criteria_AgentEvents;
		private System.Windows.Forms.GroupBox groupBox_AgentEvts_AgentEvents;
		private System.Windows.Forms.ListView listView_AgentEvents;
		private System.Windows.Forms.CheckBox checkBox_AgentEvents_SelectAll;
		private System.Windows.Forms.GroupBox groupBox_AgentEvts_AgentInfo;

		/// <summary>
		/// The end of the line-number range used in the agent-events filter; its Maximum and
		/// default Value are both 99.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_LineNumbers_End;
		/// <summary>
		/// The start of the line-number range; listView_AgentEvents_ItemCheck switches it between
		/// -1 (disabled) and 0 (enabled).
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_LineNumbers_Start;
		private System.Windows.Forms.Label label_Arrow1;
		private System.Windows.Forms.Label label_LineNumbers;
		private System.Windows.Forms.Label label_Extension;
		private System.Windows.Forms.TextBox textBox_Extension;
		private System.Windows.Forms.Label label_AgentID;
		private System.Windows.Forms.TextBox textBox_AgentID;
		private System.Windows.Forms.GroupBox groupBox_AgentEvts_ACDQueue;
		private System.Windows.Forms.Label label_ACDQueue;
		private System.Windows.Forms.TextBox textBox_ACDQueue;

		private System.Windows.Forms.TabPage tabPage_Criteria_QueueEvents;
		private System.Windows.Forms.GroupBox groupBox_QueueEvts_LongestWaitingSettings;
		private System.Windows.Forms.DateTimePicker dateTimePicker_RemoteLongestWaiting_End;
		private System.Windows.Forms.DateTimePicker dateTimePicker_RemoteLongestWaiting_Start;
		private System.Windows.Forms.DateTimePicker dateTimePicker_LocalLongestWaiting_End;
		private System.Windows.Forms.Label label_Arrow6;
		private System.Windows.Forms.Label label_RemoteLongestWaiting;
		private System.Windows.Forms.Label label_Arrow5;
		private System.Windows.Forms.Label label_LocalLongestWaiting;
		private System.Windows.Forms.GroupBox groupBox_QueueEvts_QueueInfo;
		private System.Windows.Forms.Label label_ACDQueueOrAgentGroup;
		private System.Windows.Forms.TextBox textBox_ACDQueueOrAgentGroup;
		private System.Windows.Forms.GroupBox groupBox_QueueEvts_CallWaitingSettings;
		private System.Windows.Forms.NumericUpDown numericUpDown_RemoteCallsWaiting_End;
		private System.Windows.Forms.NumericUpDown numericUpDown_RemoteCallsWaiting_Start;
		private System.Windows.Forms.Label label_Arrow4;
		private System.Windows.Forms.Label label_RemoteCallsWaiting;
		private System.Windows.Forms.NumericUpDown numericUpDown_LocalCallsWaiting_End;
		private System.Windows.Forms.NumericUpDown numericUpDown_LocalCallsWaiting_Start;
		private System.Windows.Forms.Label label_Arrow3;
		private System.Windows.Forms.Label label_LocalCallsWaiting;
		private System.Windows.Forms.GroupBox groupBox_QueueEvts_AgentInfo;
		private System.Windows.Forms.NumericUpDown numericUpDown_AgentsAvailable_End;
		private System.Windows.Forms.NumericUpDown numericUpDown_AgentsAvailable_Start;
		private System.Windows.Forms.Label label_Arrow2;
		private System.Windows.Forms.Label label_AgentsAvailable;
		private System.Windows.Forms.TabPage tabPage_Criteria_OptionEvents;
		private System.Windows.Forms.GroupBox groupBox_OptionEvts_ExceptionRecords;
		private System.Windows.Forms.CheckBox checkBox_InformationRecords;
		private System.Windows.Forms.CheckBox checkBox_ErrorRecords;
		private System.Windows.Forms.GroupBox groupBox_OptionEvts_OutputRecordCount;
		/// <summary>
		/// Caps the number of records a search may return; the value is passed as maxRecordCount to
		/// StartACDSearch.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDown_MaxOutputRecordCount;
		private System.Windows.Forms.Label label_MaxOutputRecordCount;
		private System.Windows.Forms.GroupBox groupBox_OptionEvts_TimeRanges;
		private System.Windows.Forms.DateTimePicker dateTimePicker_TimeRanges_End;
		private System.Windows.Forms.DateTimePicker dateTimePicker_TimeRanges_Start;
		private System.Windows.Forms.Label label_TimeRange_EndAt;
		private System.Windows.Forms.Label label_TimeRange_StartAt;
		private System.Windows.Forms.TabPage tabPage_ACDInspectorResults;
		private System.Windows.Forms.StatusBar statusBar_Results;
		private System.Windows.Forms.TabControl tabControl_ResultsGrids;
		private System.Windows.Forms.TabPage tabPage_ResultsGrids_AgentEvenst;
		private System.Windows.Forms.TabPage tabPage_ResultsGrids_QueueEvents;
		private System.Windows.Forms.TabPage tabPage_ResultsGrids_OptionEvents;
		private System.Windows.Forms.Button button_StopSearch2;
		private System.Windows.Forms.Button button_SaveSearch;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.StatusBarPanel statusBarPanel_SearchStatus;
		private System.Windows.Forms.StatusBarPanel statusBarPanel_BadRecords;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit4;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit5;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit6;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit7;
		private System.Windows.Forms.ListView listView_QueueEvents;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ListView listView_IdleEventModifiers;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit8;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit9;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit10;
		/// <summary>
		/// Shows agent events through dataView_ACDParsedAgentEvents, the only grid whose DataSource
		/// is set in InitializeComponent.
		/// </summary>
		private DevExpress.XtraGrid.GridControl AgentEventGrid;
		private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer;
		private DevExpress.XtraGrid.Columns.GridColumn colRecord;
		private DevExpress.XtraGrid.Columns.GridColumn colFKFunctionCode;
		private DevExpress.XtraGrid.Columns.GridColumn colRecordTime;
		private DevExpress.XtraGrid.Columns.GridColumn colExtnQueueID;
		private DevExpress.XtraGrid.Columns.GridColumn colAgentID2;
		private DevExpress.XtraGrid.Columns.GridColumn colLineNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colFKIdleModifier;
		private DevExpress.XtraGrid.GridControl QueueAgentGrpEventGrid;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn colRecord1;
		private DevExpress.XtraGrid.Columns.GridColumn colFKFunctionCode1;
		private DevExpress.XtraGrid.Columns.GridColumn colRecordTime1;
		private DevExpress.XtraGrid.Columns.GridColumn colQueueID;
		private DevExpress.XtraGrid.Columns.GridColumn colAgentsAvailable;
		private DevExpress.XtraGrid.Columns.GridColumn colCallsWaiting;
		private DevExpress.XtraGrid.Columns.GridColumn colLongestWaiting;
		private DevExpress.XtraGrid.Columns.GridColumn colRemoteCallsWaiting;
		private DevExpress.XtraGrid.Columns.GridColumn colRemoteLongestWaiting;
		private DevExpress.XtraGrid.GridControl DateEventGrid;
		private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer4;
		private DevExpress.XtraGrid.Columns.GridColumn colRecord2;
		private DevExpress.XtraGrid.Columns.GridColumn colFKFunctionCode2;
		private DevExpress.XtraGrid.Columns.GridColumn colRecordTime2;
		private DevExpress.XtraGrid.GridControl NonACDFormatEventGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
		private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer5;
		private DevExpress.XtraGrid.Columns.GridColumn colRecord3;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ACDParsedFunctionCodeLookup;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ACDParsedRetCodeLookup;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit11;
		/// <summary>
		/// Read-only view over the agent-events table; bindDataSources assigns its Table, and
		/// State_SearchStarted clears its RowFilter.
		/// </summary>
		private System.Data.DataView dataView_ACDParsedAgentEvents;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit MediaServerLookupEdit;
		private System.Data.DataView dataView_ACDParsedQueueAgentGrpEvents;
		private System.Data.DataView dataView_ACDParsedDateEvents;
		private System.Data.DataView dataView_ACDParsedNonACDFormatEvents;
		private System.Windows.Forms.GroupBox groupBox_SelectMediaServers;
		private System.Windows.Forms.ListView listView_MediaServers;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.GroupBox groupBox_SelectDates;
		private System.Windows.Forms.ListView listView_Dates;
		private System.Windows.Forms.Button button_DeleteDates;
		private System.Windows.Forms.Button button_SelectDates;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;

		private System.Windows.Forms.StatusBarPanel statusBarPanel_FilteredRecords;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit12;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit13;
		private System.Windows.Forms.ContextMenu contextMenu_Main;
		private System.Windows.Forms.TabPage tabPage_ResultsGrids_ExceptionEvents;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit14;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit15;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit16;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit17;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit18;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_IdleEvent;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit19;
		private SaveFileDialog saveFileDialog1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_AgentEvents;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_QueueEvents;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView_DateEvents;
		private LinkLabel linkLabel_ShowSearch;
		private DevExpress.XtraGrid.Columns.GridColumn colDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDate1;
		private DevExpress.XtraGrid.Columns.GridColumn colDate3;
		private DevExpress.XtraGrid.Columns.GridColumn colCausedByIP;
		private DevExpress.XtraGrid.Columns.GridColumn colCausedByName;
		private DevExpress.XtraGrid.Columns.GridColumn colReason;
		private DevExpress.XtraGrid.Columns.GridColumn colCausedByIP2;
		private DevExpress.XtraGrid.Columns.GridColumn colCausedByName2;
		private DevExpress.XtraGrid.Columns.GridColumn colReason2;
		private DevExpress.XtraGrid.Columns.GridColumn colMitaiGlobalICallId;
		private System.Windows.Forms.TabPage tabPage_ResultsGrids_MitaiQueueSyncEvents;
		/// <summary>
		/// Grid for MiTAI queue-sync events; its DataSource is set only in bindDataSources.
		/// </summary>
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// View over State.DSSearchResult.ACDParsedMiTAIQueueSyncEvents, used as the DataSource of
		/// gridControl1.
		/// </summary>
		private System.Data.DataView dataView_MitaiQueueSyncEvents;
		private DevExpress.XtraGrid.Columns.GridColumn colFKMediaServer1;
		private DevExpress.XtraGrid.Columns.GridColumn colRecord4;
        private DevExpress.XtraGrid.Columns.GridColumn colSequenceNum;
        private DevExpress.XtraGrid.Columns.GridColumn colFKFunctionCode3;
		private DevExpress.XtraGrid.Columns.GridColumn colRecordDay;
		private DevExpress.XtraGrid.Columns.GridColumn colRecordTime3;
        private DevExpress.XtraGrid.Columns.GridColumn colDialable;
        private DevExpress.XtraGrid.Columns.GridColumn colReporting;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colFKReturnCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFKDeviceType;

        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEditFunctionCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEditReturnCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEditQueueSyncDeviceType;
        /// <summary>
        /// Progress bar animated by timer1 while a search runs; State_SearchComplete fills it to
        /// Maximum.
        /// </summary>
        private ProgressBar progressBarAdv14;
        /// <summary>
        /// Drives the progress animation; State_SearchStarted starts it and State_SearchComplete
        /// stops it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Next progress value for timer1_Tick; it is reset to 0 when the bar reaches its Maximum.
        /// </summary>
        private int count = 0;
		/// <summary>
		/// When true at Load time, logging is redirected to c_LOGFILENAME in the user's personal
		/// log directory.
		/// </summary>
		private bool m_ActivateDebug = false;
        private DateTimePicker dateTimePicker_LocalLongestWaiting_Start;
        private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Created on first use by the Controller property; every State access goes through it.
		/// </summary>
		private InspectorsController m_controller = null;

		/// <summary>
		/// File name appended to the personal log directory when ActivateDebug is set.
		/// </summary>
		private const string c_LOGFILENAME = "ACDInspector.log";
		/// <summary>
		/// Only builds the child controls; hooking events and binding data wait for Initialize,
		/// which the Load handler calls.
		/// </summary>
		public Control_ACDInspector()
		{
			try
			{
				// If this throws, the exception is logged and swallowed, so any child controls not
				// yet created remain null.
				InitializeComponent();
			}
			catch (Exception ex)
			{
				// Only the message is logged, not the stack trace.
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error during Initialize: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Must be set before the Load event fires, because ACDInspectorControl_Load reads it only
		/// once.
		/// </summary>
		public bool ActivateDebug
		{
			get { return m_ActivateDebug; }
			set { m_ActivateDebug = value; }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// unHookEvents goes through State, which creates a controller through the lazy getter
			// if none exists yet.
			if (disposing)
			{
				// Detaches the State_* handlers so the shared state stops calling into a disposed
				// control.
				unHookEvents();
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls after this control's own cleanup.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Called from the Load handler before the DesignMode check, so it also runs in the
		/// designer.
		/// </summary>
		protected virtual void Initialize()
		{
			System.Windows.Forms.Application.EnableVisualStyles();			
			// Gives the state object this control as its synchronizing object before any handler
			// is attached.
			State.SynchronizingObject = this;
			
			// Events must be hooked before bindDataSources and before the media-server request in
			// Load, or the completion events would find no handler.
			hookUpEvents();
			// This first binding can happen before State.MediaServers is filled; State_DataUpdate
			// binds again later.
			bindDataSources();
		}

		/// <summary>
		/// Lazily creates one InspectorsController and reuses it for the life of the control, with
		/// no locking, so it assumes a single calling thread.
		/// </summary>
		private InspectorsController Controller
		{
			get
			{
				if (m_controller == null) 
				{
					m_controller = new InspectorsController();
				}
				return m_controller;
			}
		}

		/// <summary>
		/// Shortcut to the controller's state, which holds the search flag, the result DataSet and
		/// the media-server list.
		/// </summary>
		private InspectorsState State
		{
			get { return Controller.State; }
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control_ACDInspector));
			this.columnHeader_MediaServer = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader_Date = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_AgentEvent = new System.Windows.Forms.ColumnHeader();
			this.tabControl_Main = new System.Windows.Forms.TabControl();
			this.tabPage_ACDInspectorCriteria = new System.Windows.Forms.TabPage();
			this.linkLabel_ShowSearch = new System.Windows.Forms.LinkLabel();
			this.groupBox_SelectMediaServers = new System.Windows.Forms.GroupBox();
			this.listView_MediaServers = new System.Windows.Forms.ListView();
			this.groupBox_SelectDates = new System.Windows.Forms.GroupBox();
			this.listView_Dates = new System.Windows.Forms.ListView();
			this.button_DeleteDates = new System.Windows.Forms.Button();
			this.button_SelectDates = new System.Windows.Forms.Button();
			this.button_StartSearch = new System.Windows.Forms.Button();
			this.button_StopSearch1 = new System.Windows.Forms.Button();
			this.button_ResetCriteria = new System.Windows.Forms.Button();
			this.tabControl_Criteria = new System.Windows.Forms.TabControl();
			this.tabPage_Criteria_AgentEvents = new System.Windows.Forms.TabPage();
			this.listView_IdleEventModifiers = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.groupBox_AgentEvts_AgentEvents = new System.Windows.Forms.GroupBox();
			this.listView_AgentEvents = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.checkBox_AgentEvents_SelectAll = new System.Windows.Forms.CheckBox();
			this.groupBox_AgentEvts_AgentInfo = new System.Windows.Forms.GroupBox();
			this.numericUpDown_LineNumbers_End = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_LineNumbers_Start = new System.Windows.Forms.NumericUpDown();
			this.label_Arrow1 = new System.Windows.Forms.Label();
			this.label_LineNumbers = new System.Windows.Forms.Label();
			this.label_Extension = new System.Windows.Forms.Label();
			this.textBox_Extension = new System.Windows.Forms.TextBox();
			this.label_AgentID = new System.Windows.Forms.Label();
			this.textBox_AgentID = new System.Windows.Forms.TextBox();
			this.groupBox_AgentEvts_ACDQueue = new System.Windows.Forms.GroupBox();
			this.label_ACDQueue = new System.Windows.Forms.Label();
			this.textBox_ACDQueue = new System.Windows.Forms.TextBox();
			this.tabPage_Criteria_QueueEvents = new System.Windows.Forms.TabPage();
			this.listView_QueueEvents = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.groupBox_QueueEvts_LongestWaitingSettings = new System.Windows.Forms.GroupBox();
			this.dateTimePicker_RemoteLongestWaiting_End = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_RemoteLongestWaiting_Start = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_LocalLongestWaiting_End = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_LocalLongestWaiting_Start = new System.Windows.Forms.DateTimePicker();
			this.label_Arrow6 = new System.Windows.Forms.Label();
			this.label_RemoteLongestWaiting = new System.Windows.Forms.Label();
			this.label_Arrow5 = new System.Windows.Forms.Label();
			this.label_LocalLongestWaiting = new System.Windows.Forms.Label();
			this.groupBox_QueueEvts_QueueInfo = new System.Windows.Forms.GroupBox();
			this.label_ACDQueueOrAgentGroup = new System.Windows.Forms.Label();
			this.textBox_ACDQueueOrAgentGroup = new System.Windows.Forms.TextBox();
			this.groupBox_QueueEvts_CallWaitingSettings = new System.Windows.Forms.GroupBox();
			this.numericUpDown_RemoteCallsWaiting_End = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_RemoteCallsWaiting_Start = new System.Windows.Forms.NumericUpDown();
			this.label_Arrow4 = new System.Windows.Forms.Label();
			this.label_RemoteCallsWaiting = new System.Windows.Forms.Label();
			this.numericUpDown_LocalCallsWaiting_End = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_LocalCallsWaiting_Start = new System.Windows.Forms.NumericUpDown();
			this.label_Arrow3 = new System.Windows.Forms.Label();
			this.label_LocalCallsWaiting = new System.Windows.Forms.Label();
			this.groupBox_QueueEvts_AgentInfo = new System.Windows.Forms.GroupBox();
			this.numericUpDown_AgentsAvailable_End = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_AgentsAvailable_Start = new System.Windows.Forms.NumericUpDown();
			this.label_Arrow2 = new System.Windows.Forms.Label();
			this.label_AgentsAvailable = new System.Windows.Forms.Label();
			this.tabPage_Criteria_OptionEvents = new System.Windows.Forms.TabPage();
			this.groupBox_OptionEvts_ExceptionRecords = new System.Windows.Forms.GroupBox();
			this.checkBox_InformationRecords = new System.Windows.Forms.CheckBox();
			this.checkBox_ErrorRecords = new System.Windows.Forms.CheckBox();
			this.groupBox_OptionEvts_OutputRecordCount = new System.Windows.Forms.GroupBox();
			this.numericUpDown_MaxOutputRecordCount = new System.Windows.Forms.NumericUpDown();
			this.label_MaxOutputRecordCount = new System.Windows.Forms.Label();
			this.groupBox_OptionEvts_TimeRanges = new System.Windows.Forms.GroupBox();
			this.dateTimePicker_TimeRanges_End = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_TimeRanges_Start = new System.Windows.Forms.DateTimePicker();
			this.label_TimeRange_EndAt = new System.Windows.Forms.Label();
			this.label_TimeRange_StartAt = new System.Windows.Forms.Label();
			this.tabPage_ACDInspectorResults = new System.Windows.Forms.TabPage();
			this.progressBarAdv14 = new System.Windows.Forms.ProgressBar();
			this.statusBar_Results = new System.Windows.Forms.StatusBar();
			this.statusBarPanel_SearchStatus = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel_BadRecords = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel_FilteredRecords = new System.Windows.Forms.StatusBarPanel();
			this.tabControl_ResultsGrids = new System.Windows.Forms.TabControl();
			this.tabPage_ResultsGrids_AgentEvenst = new System.Windows.Forms.TabPage();
			this.AgentEventGrid = new DevExpress.XtraGrid.GridControl();
			this.dataView_ACDParsedAgentEvents = new System.Data.DataView();
			this.gridView_AgentEvents = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFKMediaServer = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit14 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecord = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFKFunctionCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit18 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecordTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colExtnQueueID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAgentID2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLineNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFKIdleModifier = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit_IdleEvent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCausedByIP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCausedByName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tabPage_ResultsGrids_OptionEvents = new System.Windows.Forms.TabPage();
			this.DateEventGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView_DateEvents = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFKMediaServer4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit16 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecord2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFKFunctionCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit19 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecordTime2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tabPage_ResultsGrids_MitaiQueueSyncEvents = new System.Windows.Forms.TabPage();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFKMediaServer1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit17 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colSequenceNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFKFunctionCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupEditFunctionCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecordDay = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRecordTime3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDialable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReporting = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFKReturnCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupEditReturnCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFKDeviceType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookupEditQueueSyncDeviceType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colRecord4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tabPage_ResultsGrids_QueueEvents = new System.Windows.Forms.TabPage();
			this.QueueAgentGrpEventGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView_QueueEvents = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEdit15 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecord1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFKFunctionCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ACDParsedFunctionCodeLookup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.colRecordTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQueueID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAgentsAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCallsWaiting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLongestWaiting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemoteCallsWaiting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemoteLongestWaiting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCausedByIP2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCausedByName2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReason2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMitaiGlobalICallId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.tabPage_ResultsGrids_ExceptionEvents = new System.Windows.Forms.TabPage();
			this.NonACDFormatEventGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFKMediaServer5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRecord3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.button_StopSearch2 = new System.Windows.Forms.Button();
			this.button_SaveSearch = new System.Windows.Forms.Button();
			this.dataView_ACDParsedDateEvents = new System.Data.DataView();
			this.dataView_MitaiQueueSyncEvents = new System.Data.DataView();
			this.dataView_ACDParsedQueueAgentGrpEvents = new System.Data.DataView();
			this.dataView_ACDParsedNonACDFormatEvents = new System.Data.DataView();
			this.ACDParsedRetCodeLookup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit13 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.MediaServerLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit12 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit11 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu_Main = new System.Windows.Forms.ContextMenu();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.tabControl_Main.SuspendLayout();
			this.tabPage_ACDInspectorCriteria.SuspendLayout();
			this.groupBox_SelectMediaServers.SuspendLayout();
			this.groupBox_SelectDates.SuspendLayout();
			this.tabControl_Criteria.SuspendLayout();
			this.tabPage_Criteria_AgentEvents.SuspendLayout();
			this.groupBox_AgentEvts_AgentEvents.SuspendLayout();
			this.groupBox_AgentEvts_AgentInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineNumbers_End)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineNumbers_Start)).BeginInit();
			this.groupBox_AgentEvts_ACDQueue.SuspendLayout();
			this.tabPage_Criteria_QueueEvents.SuspendLayout();
			this.groupBox_QueueEvts_LongestWaitingSettings.SuspendLayout();
			this.groupBox_QueueEvts_QueueInfo.SuspendLayout();
			this.groupBox_QueueEvts_CallWaitingSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RemoteCallsWaiting_End)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RemoteCallsWaiting_Start)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LocalCallsWaiting_End)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LocalCallsWaiting_Start)).BeginInit();
			this.groupBox_QueueEvts_AgentInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AgentsAvailable_End)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AgentsAvailable_Start)).BeginInit();
			this.tabPage_Criteria_OptionEvents.SuspendLayout();
			this.groupBox_OptionEvts_ExceptionRecords.SuspendLayout();
			this.groupBox_OptionEvts_OutputRecordCount.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxOutputRecordCount)).BeginInit();
			this.groupBox_OptionEvts_TimeRanges.SuspendLayout();
			this.tabPage_ACDInspectorResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_SearchStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_BadRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_FilteredRecords)).BeginInit();
			this.tabControl_ResultsGrids.SuspendLayout();
			this.tabPage_ResultsGrids_AgentEvenst.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AgentEventGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedAgentEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_AgentEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_IdleEvent)).BeginInit();
			this.tabPage_ResultsGrids_OptionEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DateEventGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_DateEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit19)).BeginInit();
			this.tabPage_ResultsGrids_MitaiQueueSyncEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupEditFunctionCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupEditReturnCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupEditQueueSyncDeviceType)).BeginInit();
			this.tabPage_ResultsGrids_QueueEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QueueAgentGrpEventGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_QueueEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ACDParsedFunctionCodeLookup)).BeginInit();
			this.tabPage_ResultsGrids_ExceptionEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NonACDFormatEventGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedDateEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_MitaiQueueSyncEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedQueueAgentGrpEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedNonACDFormatEvents)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ACDParsedRetCodeLookup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MediaServerLookupEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
			this.SuspendLayout();
			// 
			// columnHeader_MediaServer
			// 
			this.columnHeader_MediaServer.Name = "columnHeader_MediaServer";
			resources.ApplyResources(this.columnHeader_MediaServer, "columnHeader_MediaServer");
			// 
			// ColumnHeader_Date
			// 
			this.ColumnHeader_Date.Name = "ColumnHeader_Date";
			resources.ApplyResources(this.ColumnHeader_Date, "ColumnHeader_Date");
			// 
			// columnHeader_AgentEvent
			// 
			this.columnHeader_AgentEvent.Name = "columnHeader_AgentEvent";
			resources.ApplyResources(this.columnHeader_AgentEvent, "columnHeader_AgentEvent");
			// 
			// tabControl_Main
			// 
			resources.ApplyResources(this.tabControl_Main, "tabControl_Main");
			this.tabControl_Main.Controls.Add(this.tabPage_ACDInspectorCriteria);
			this.tabControl_Main.Controls.Add(this.tabPage_ACDInspectorResults);
			this.tabControl_Main.HotTrack = true;
			this.tabControl_Main.Name = "tabControl_Main";
			this.tabControl_Main.SelectedIndex = 0;
			// 
			// tabPage_ACDInspectorCriteria
			// 
			this.tabPage_ACDInspectorCriteria.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.linkLabel_ShowSearch);
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.groupBox_SelectMediaServers);
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.groupBox_SelectDates);
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.button_StartSearch);
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.button_StopSearch1);
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.button_ResetCriteria);
			this.tabPage_ACDInspectorCriteria.Controls.Add(this.tabControl_Criteria);
			resources.ApplyResources(this.tabPage_ACDInspectorCriteria, "tabPage_ACDInspectorCriteria");
			this.tabPage_ACDInspectorCriteria.Name = "tabPage_ACDInspectorCriteria";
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
            this.columnHeader_MediaServer});
			resources.ApplyResources(this.listView_MediaServers, "listView_MediaServers");
			this.listView_MediaServers.FullRowSelect = true;
			this.listView_MediaServers.Name = "listView_MediaServers";
			this.listView_MediaServers.UseCompatibleStateImageBehavior = false;
			this.listView_MediaServers.View = System.Windows.Forms.View.Details;
			this.listView_MediaServers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_MediaServers_ColumnClick);
			this.listView_MediaServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_MediaServers_KeyDown);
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
			this.button_StartSearch.Click += new System.EventHandler(this.button_StartSearch_Click);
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
			this.tabControl_Criteria.Controls.Add(this.tabPage_Criteria_AgentEvents);
			this.tabControl_Criteria.Controls.Add(this.tabPage_Criteria_QueueEvents);
			this.tabControl_Criteria.Controls.Add(this.tabPage_Criteria_OptionEvents);
			this.tabControl_Criteria.HotTrack = true;
			this.tabControl_Criteria.Name = "tabControl_Criteria";
			this.tabControl_Criteria.SelectedIndex = 0;
			// 
			// tabPage_Criteria_AgentEvents
			// 
			this.tabPage_Criteria_AgentEvents.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Criteria_AgentEvents.Controls.Add(this.listView_IdleEventModifiers);
			this.tabPage_Criteria_AgentEvents.Controls.Add(this.groupBox_AgentEvts_AgentEvents);
			this.tabPage_Criteria_AgentEvents.Controls.Add(this.groupBox_AgentEvts_AgentInfo);
			this.tabPage_Criteria_AgentEvents.Controls.Add(this.groupBox_AgentEvts_ACDQueue);
			resources.ApplyResources(this.tabPage_Criteria_AgentEvents, "tabPage_Criteria_AgentEvents");
			this.tabPage_Criteria_AgentEvents.Name = "tabPage_Criteria_AgentEvents";
			// 
			// listView_IdleEventModifiers
			// 
			this.listView_IdleEventModifiers.CheckBoxes = true;
			this.listView_IdleEventModifiers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
			resources.ApplyResources(this.listView_IdleEventModifiers, "listView_IdleEventModifiers");
			this.listView_IdleEventModifiers.Name = "listView_IdleEventModifiers";
			this.listView_IdleEventModifiers.UseCompatibleStateImageBehavior = false;
			this.listView_IdleEventModifiers.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// groupBox_AgentEvts_AgentEvents
			// 
			resources.ApplyResources(this.groupBox_AgentEvts_AgentEvents, "groupBox_AgentEvts_AgentEvents");
			this.groupBox_AgentEvts_AgentEvents.Controls.Add(this.listView_AgentEvents);
			this.groupBox_AgentEvts_AgentEvents.Controls.Add(this.checkBox_AgentEvents_SelectAll);
			this.groupBox_AgentEvts_AgentEvents.Name = "groupBox_AgentEvts_AgentEvents";
			this.groupBox_AgentEvts_AgentEvents.TabStop = false;
			// 
			// listView_AgentEvents
			// 
			this.listView_AgentEvents.CheckBoxes = true;
			this.listView_AgentEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
			resources.ApplyResources(this.listView_AgentEvents, "listView_AgentEvents");
			this.listView_AgentEvents.Name = "listView_AgentEvents";
			this.listView_AgentEvents.UseCompatibleStateImageBehavior = false;
			this.listView_AgentEvents.View = System.Windows.Forms.View.Details;
			this.listView_AgentEvents.SelectedIndexChanged += new System.EventHandler(this.listView_AgentEvents_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// checkBox_AgentEvents_SelectAll
			// 
			resources.ApplyResources(this.checkBox_AgentEvents_SelectAll, "checkBox_AgentEvents_SelectAll");
			this.checkBox_AgentEvents_SelectAll.Name = "checkBox_AgentEvents_SelectAll";
			this.checkBox_AgentEvents_SelectAll.CheckedChanged += new System.EventHandler(this.checkBox_AgentEvents_SelectAll_CheckedChanged);
			// 
			// groupBox_AgentEvts_AgentInfo
			// 
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.numericUpDown_LineNumbers_End);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.numericUpDown_LineNumbers_Start);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.label_Arrow1);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.label_LineNumbers);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.label_Extension);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.textBox_Extension);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.label_AgentID);
			this.groupBox_AgentEvts_AgentInfo.Controls.Add(this.textBox_AgentID);
			resources.ApplyResources(this.groupBox_AgentEvts_AgentInfo, "groupBox_AgentEvts_AgentInfo");
			this.groupBox_AgentEvts_AgentInfo.Name = "groupBox_AgentEvts_AgentInfo";
			this.groupBox_AgentEvts_AgentInfo.TabStop = false;
			// 
			// numericUpDown_LineNumbers_End
			// 
			resources.ApplyResources(this.numericUpDown_LineNumbers_End, "numericUpDown_LineNumbers_End");
			this.numericUpDown_LineNumbers_End.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.numericUpDown_LineNumbers_End.Name = "numericUpDown_LineNumbers_End";
			this.numericUpDown_LineNumbers_End.Value = new decimal(new int[] {
            99,
            0,
            0,
            0});
			// 
			// numericUpDown_LineNumbers_Start
			// 
			resources.ApplyResources(this.numericUpDown_LineNumbers_Start, "numericUpDown_LineNumbers_Start");
			this.numericUpDown_LineNumbers_Start.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.numericUpDown_LineNumbers_Start.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.numericUpDown_LineNumbers_Start.Name = "numericUpDown_LineNumbers_Start";
			// 
			// label_Arrow1
			// 
			resources.ApplyResources(this.label_Arrow1, "label_Arrow1");
			this.label_Arrow1.Name = "label_Arrow1";
			// 
			// label_LineNumbers
			// 
			resources.ApplyResources(this.label_LineNumbers, "label_LineNumbers");
			this.label_LineNumbers.Name = "label_LineNumbers";
			// 
			// label_Extension
			// 
			resources.ApplyResources(this.label_Extension, "label_Extension");
			this.label_Extension.Name = "label_Extension";
			// 
			// textBox_Extension
			// 
			resources.ApplyResources(this.textBox_Extension, "textBox_Extension");
			this.textBox_Extension.Name = "textBox_Extension";
			// 
			// label_AgentID
			// 
			resources.ApplyResources(this.label_AgentID, "label_AgentID");
			this.label_AgentID.Name = "label_AgentID";
			// 
			// textBox_AgentID
			// 
			resources.ApplyResources(this.textBox_AgentID, "textBox_AgentID");
			this.textBox_AgentID.Name = "textBox_AgentID";
			// 
			// groupBox_AgentEvts_ACDQueue
			// 
			resources.ApplyResources(this.groupBox_AgentEvts_ACDQueue, "groupBox_AgentEvts_ACDQueue");
			this.groupBox_AgentEvts_ACDQueue.Controls.Add(this.label_ACDQueue);
			this.groupBox_AgentEvts_ACDQueue.Controls.Add(this.textBox_ACDQueue);
			this.groupBox_AgentEvts_ACDQueue.Name = "groupBox_AgentEvts_ACDQueue";
			this.groupBox_AgentEvts_ACDQueue.TabStop = false;
			// 
			// label_ACDQueue
			// 
			resources.ApplyResources(this.label_ACDQueue, "label_ACDQueue");
			this.label_ACDQueue.Name = "label_ACDQueue";
			// 
			// textBox_ACDQueue
			// 
			resources.ApplyResources(this.textBox_ACDQueue, "textBox_ACDQueue");
			this.textBox_ACDQueue.Name = "textBox_ACDQueue";
			// 
			// tabPage_Criteria_QueueEvents
			// 
			this.tabPage_Criteria_QueueEvents.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Criteria_QueueEvents.Controls.Add(this.listView_QueueEvents);
			this.tabPage_Criteria_QueueEvents.Controls.Add(this.groupBox_QueueEvts_LongestWaitingSettings);
			this.tabPage_Criteria_QueueEvents.Controls.Add(this.groupBox_QueueEvts_QueueInfo);
			this.tabPage_Criteria_QueueEvents.Controls.Add(this.groupBox_QueueEvts_CallWaitingSettings);
			this.tabPage_Criteria_QueueEvents.Controls.Add(this.groupBox_QueueEvts_AgentInfo);
			resources.ApplyResources(this.tabPage_Criteria_QueueEvents, "tabPage_Criteria_QueueEvents");
			this.tabPage_Criteria_QueueEvents.Name = "tabPage_Criteria_QueueEvents";
			// 
			// listView_QueueEvents
			// 
			this.listView_QueueEvents.CheckBoxes = true;
			this.listView_QueueEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
			resources.ApplyResources(this.listView_QueueEvents, "listView_QueueEvents");
			this.listView_QueueEvents.Name = "listView_QueueEvents";
			this.listView_QueueEvents.UseCompatibleStateImageBehavior = false;
			this.listView_QueueEvents.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// groupBox_QueueEvts_LongestWaitingSettings
			// 
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.dateTimePicker_RemoteLongestWaiting_End);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.dateTimePicker_RemoteLongestWaiting_Start);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.dateTimePicker_LocalLongestWaiting_End);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.dateTimePicker_LocalLongestWaiting_Start);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.label_Arrow6);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.label_RemoteLongestWaiting);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.label_Arrow5);
			this.groupBox_QueueEvts_LongestWaitingSettings.Controls.Add(this.label_LocalLongestWaiting);
			resources.ApplyResources(this.groupBox_QueueEvts_LongestWaitingSettings, "groupBox_QueueEvts_LongestWaitingSettings");
			this.groupBox_QueueEvts_LongestWaitingSettings.Name = "groupBox_QueueEvts_LongestWaitingSettings";
			this.groupBox_QueueEvts_LongestWaitingSettings.TabStop = false;
			// 
			// dateTimePicker_RemoteLongestWaiting_End
			// 
			resources.ApplyResources(this.dateTimePicker_RemoteLongestWaiting_End, "dateTimePicker_RemoteLongestWaiting_End");
			this.dateTimePicker_RemoteLongestWaiting_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_RemoteLongestWaiting_End.Name = "dateTimePicker_RemoteLongestWaiting_End";
			this.dateTimePicker_RemoteLongestWaiting_End.ShowUpDown = true;
			this.dateTimePicker_RemoteLongestWaiting_End.Value = new System.DateTime(2000, 1, 1, 23, 59, 59, 0);
			// 
			// dateTimePicker_RemoteLongestWaiting_Start
			// 
			resources.ApplyResources(this.dateTimePicker_RemoteLongestWaiting_Start, "dateTimePicker_RemoteLongestWaiting_Start");
			this.dateTimePicker_RemoteLongestWaiting_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_RemoteLongestWaiting_Start.Name = "dateTimePicker_RemoteLongestWaiting_Start";
			this.dateTimePicker_RemoteLongestWaiting_Start.ShowUpDown = true;
			this.dateTimePicker_RemoteLongestWaiting_Start.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			// 
			// dateTimePicker_LocalLongestWaiting_End
			// 
			resources.ApplyResources(this.dateTimePicker_LocalLongestWaiting_End, "dateTimePicker_LocalLongestWaiting_End");
			this.dateTimePicker_LocalLongestWaiting_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_LocalLongestWaiting_End.Name = "dateTimePicker_LocalLongestWaiting_End";
			this.dateTimePicker_LocalLongestWaiting_End.ShowUpDown = true;
			this.dateTimePicker_LocalLongestWaiting_End.Value = new System.DateTime(2000, 1, 1, 23, 59, 59, 0);
			// 
			// dateTimePicker_LocalLongestWaiting_Start
			// 
			resources.ApplyResources(this.dateTimePicker_LocalLongestWaiting_Start, "dateTimePicker_LocalLongestWaiting_Start");
			this.dateTimePicker_LocalLongestWaiting_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker_LocalLongestWaiting_Start.Name = "dateTimePicker_LocalLongestWaiting_Start";
			this.dateTimePicker_LocalLongestWaiting_Start.ShowUpDown = true;
			this.dateTimePicker_LocalLongestWaiting_Start.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			// 
			// label_Arrow6
			// 
			resources.ApplyResources(this.label_Arrow6, "label_Arrow6");
			this.label_Arrow6.Name = "label_Arrow6";
			// 
			// label_RemoteLongestWaiting
			// 
			resources.ApplyResources(this.label_RemoteLongestWaiting, "label_RemoteLongestWaiting");
			this.label_RemoteLongestWaiting.Name = "label_RemoteLongestWaiting";
			// 
			// label_Arrow5
			// 
			resources.ApplyResources(this.label_Arrow5, "label_Arrow5");
			this.label_Arrow5.Name = "label_Arrow5";
			// 
			// label_LocalLongestWaiting
			// 
			resources.ApplyResources(this.label_LocalLongestWaiting, "label_LocalLongestWaiting");
			this.label_LocalLongestWaiting.Name = "label_LocalLongestWaiting";
			// 
			// groupBox_QueueEvts_QueueInfo
			// 
			this.groupBox_QueueEvts_QueueInfo.Controls.Add(this.label_ACDQueueOrAgentGroup);
			this.groupBox_QueueEvts_QueueInfo.Controls.Add(this.textBox_ACDQueueOrAgentGroup);
			resources.ApplyResources(this.groupBox_QueueEvts_QueueInfo, "groupBox_QueueEvts_QueueInfo");
			this.groupBox_QueueEvts_QueueInfo.Name = "groupBox_QueueEvts_QueueInfo";
			this.groupBox_QueueEvts_QueueInfo.TabStop = false;
			// 
			// label_ACDQueueOrAgentGroup
			// 
			resources.ApplyResources(this.label_ACDQueueOrAgentGroup, "label_ACDQueueOrAgentGroup");
			this.label_ACDQueueOrAgentGroup.Name = "label_ACDQueueOrAgentGroup";
			// 
			// textBox_ACDQueueOrAgentGroup
			// 
			resources.ApplyResources(this.textBox_ACDQueueOrAgentGroup, "textBox_ACDQueueOrAgentGroup");
			this.textBox_ACDQueueOrAgentGroup.Name = "textBox_ACDQueueOrAgentGroup";
			// 
			// groupBox_QueueEvts_CallWaitingSettings
			// 
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.numericUpDown_RemoteCallsWaiting_End);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.numericUpDown_RemoteCallsWaiting_Start);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.label_Arrow4);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.label_RemoteCallsWaiting);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.numericUpDown_LocalCallsWaiting_End);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.numericUpDown_LocalCallsWaiting_Start);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.label_Arrow3);
			this.groupBox_QueueEvts_CallWaitingSettings.Controls.Add(this.label_LocalCallsWaiting);
			resources.ApplyResources(this.groupBox_QueueEvts_CallWaitingSettings, "groupBox_QueueEvts_CallWaitingSettings");
			this.groupBox_QueueEvts_CallWaitingSettings.Name = "groupBox_QueueEvts_CallWaitingSettings";
			this.groupBox_QueueEvts_CallWaitingSettings.TabStop = false;
			// 
			// numericUpDown_RemoteCallsWaiting_End
			// 
			resources.ApplyResources(this.numericUpDown_RemoteCallsWaiting_End, "numericUpDown_RemoteCallsWaiting_End");
			this.numericUpDown_RemoteCallsWaiting_End.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown_RemoteCallsWaiting_End.Name = "numericUpDown_RemoteCallsWaiting_End";
			this.numericUpDown_RemoteCallsWaiting_End.Value = new decimal(new int[] {
            999,
            0,
            0,
            0});
			// 
			// numericUpDown_RemoteCallsWaiting_Start
			// 
			resources.ApplyResources(this.numericUpDown_RemoteCallsWaiting_Start, "numericUpDown_RemoteCallsWaiting_Start");
			this.numericUpDown_RemoteCallsWaiting_Start.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown_RemoteCallsWaiting_Start.Name = "numericUpDown_RemoteCallsWaiting_Start";
			// 
			// label_Arrow4
			// 
			resources.ApplyResources(this.label_Arrow4, "label_Arrow4");
			this.label_Arrow4.Name = "label_Arrow4";
			// 
			// label_RemoteCallsWaiting
			// 
			resources.ApplyResources(this.label_RemoteCallsWaiting, "label_RemoteCallsWaiting");
			this.label_RemoteCallsWaiting.Name = "label_RemoteCallsWaiting";
			// 
			// numericUpDown_LocalCallsWaiting_End
			// 
			resources.ApplyResources(this.numericUpDown_LocalCallsWaiting_End, "numericUpDown_LocalCallsWaiting_End");
			this.numericUpDown_LocalCallsWaiting_End.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown_LocalCallsWaiting_End.Name = "numericUpDown_LocalCallsWaiting_End";
			this.numericUpDown_LocalCallsWaiting_End.Value = new decimal(new int[] {
            999,
            0,
            0,
            0});
			// 
			// numericUpDown_LocalCallsWaiting_Start
			// 
			resources.ApplyResources(this.numericUpDown_LocalCallsWaiting_Start, "numericUpDown_LocalCallsWaiting_Start");
			this.numericUpDown_LocalCallsWaiting_Start.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown_LocalCallsWaiting_Start.Name = "numericUpDown_LocalCallsWaiting_Start";
			// 
			// label_Arrow3
			// 
			resources.ApplyResources(this.label_Arrow3, "label_Arrow3");
			this.label_Arrow3.Name = "label_Arrow3";
			// 
			// label_LocalCallsWaiting
			// 
			resources.ApplyResources(this.label_LocalCallsWaiting, "label_LocalCallsWaiting");
			this.label_LocalCallsWaiting.Name = "label_LocalCallsWaiting";
			// 
			// groupBox_QueueEvts_AgentInfo
			// 
			this.groupBox_QueueEvts_AgentInfo.Controls.Add(this.numericUpDown_AgentsAvailable_End);
			this.groupBox_QueueEvts_AgentInfo.Controls.Add(this.numericUpDown_AgentsAvailable_Start);
			this.groupBox_QueueEvts_AgentInfo.Controls.Add(this.label_Arrow2);
			this.groupBox_QueueEvts_AgentInfo.Controls.Add(this.label_AgentsAvailable);
			resources.ApplyResources(this.groupBox_QueueEvts_AgentInfo, "groupBox_QueueEvts_AgentInfo");
			this.groupBox_QueueEvts_AgentInfo.Name = "groupBox_QueueEvts_AgentInfo";
			this.groupBox_QueueEvts_AgentInfo.TabStop = false;
			// 
			// numericUpDown_AgentsAvailable_End
			// 
			resources.ApplyResources(this.numericUpDown_AgentsAvailable_End, "numericUpDown_AgentsAvailable_End");
			this.numericUpDown_AgentsAvailable_End.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown_AgentsAvailable_End.Name = "numericUpDown_AgentsAvailable_End";
			this.numericUpDown_AgentsAvailable_End.Value = new decimal(new int[] {
            999,
            0,
            0,
            0});
			// 
			// numericUpDown_AgentsAvailable_Start
			// 
			resources.ApplyResources(this.numericUpDown_AgentsAvailable_Start, "numericUpDown_AgentsAvailable_Start");
			this.numericUpDown_AgentsAvailable_Start.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDown_AgentsAvailable_Start.Name = "numericUpDown_AgentsAvailable_Start";
			// 
			// label_Arrow2
			// 
			resources.ApplyResources(this.label_Arrow2, "label_Arrow2");
			this.label_Arrow2.Name = "label_Arrow2";
			// 
			// label_AgentsAvailable
			// 
			resources.ApplyResources(this.label_AgentsAvailable, "label_AgentsAvailable");
			this.label_AgentsAvailable.Name = "label_AgentsAvailable";
			// 
			// tabPage_Criteria_OptionEvents
			// 
			this.tabPage_Criteria_OptionEvents.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_Criteria_OptionEvents.Controls.Add(this.groupBox_OptionEvts_ExceptionRecords);
			this.tabPage_Criteria_OptionEvents.Controls.Add(this.groupBox_OptionEvts_OutputRecordCount);
			this.tabPage_Criteria_OptionEvents.Controls.Add(this.groupBox_OptionEvts_TimeRanges);
			resources.ApplyResources(this.tabPage_Criteria_OptionEvents, "tabPage_Criteria_OptionEvents");
			this.tabPage_Criteria_OptionEvents.Name = "tabPage_Criteria_OptionEvents";
			// 
			// groupBox_OptionEvts_ExceptionRecords
			// 
			this.groupBox_OptionEvts_ExceptionRecords.Controls.Add(this.checkBox_InformationRecords);
			this.groupBox_OptionEvts_ExceptionRecords.Controls.Add(this.checkBox_ErrorRecords);
			resources.ApplyResources(this.groupBox_OptionEvts_ExceptionRecords, "groupBox_OptionEvts_ExceptionRecords");
			this.groupBox_OptionEvts_ExceptionRecords.Name = "groupBox_OptionEvts_ExceptionRecords";
			this.groupBox_OptionEvts_ExceptionRecords.TabStop = false;
			// 
			// checkBox_InformationRecords
			// 
			this.checkBox_InformationRecords.Checked = true;
			this.checkBox_InformationRecords.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox_InformationRecords, "checkBox_InformationRecords");
			this.checkBox_InformationRecords.Name = "checkBox_InformationRecords";
			// 
			// checkBox_ErrorRecords
			// 
			this.checkBox_ErrorRecords.Checked = true;
			this.checkBox_ErrorRecords.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox_ErrorRecords, "checkBox_ErrorRecords");
			this.checkBox_ErrorRecords.Name = "checkBox_ErrorRecords";
			// 
			// groupBox_OptionEvts_OutputRecordCount
			// 
			this.groupBox_OptionEvts_OutputRecordCount.Controls.Add(this.numericUpDown_MaxOutputRecordCount);
			this.groupBox_OptionEvts_OutputRecordCount.Controls.Add(this.label_MaxOutputRecordCount);
			resources.ApplyResources(this.groupBox_OptionEvts_OutputRecordCount, "groupBox_OptionEvts_OutputRecordCount");
			this.groupBox_OptionEvts_OutputRecordCount.Name = "groupBox_OptionEvts_OutputRecordCount";
			this.groupBox_OptionEvts_OutputRecordCount.TabStop = false;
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
			// label_MaxOutputRecordCount
			// 
			resources.ApplyResources(this.label_MaxOutputRecordCount, "label_MaxOutputRecordCount");
			this.label_MaxOutputRecordCount.Name = "label_MaxOutputRecordCount";
			// 
			// groupBox_OptionEvts_TimeRanges
			// 
			this.groupBox_OptionEvts_TimeRanges.Controls.Add(this.dateTimePicker_TimeRanges_End);
			this.groupBox_OptionEvts_TimeRanges.Controls.Add(this.dateTimePicker_TimeRanges_Start);
			this.groupBox_OptionEvts_TimeRanges.Controls.Add(this.label_TimeRange_EndAt);
			this.groupBox_OptionEvts_TimeRanges.Controls.Add(this.label_TimeRange_StartAt);
			resources.ApplyResources(this.groupBox_OptionEvts_TimeRanges, "groupBox_OptionEvts_TimeRanges");
			this.groupBox_OptionEvts_TimeRanges.Name = "groupBox_OptionEvts_TimeRanges";
			this.groupBox_OptionEvts_TimeRanges.TabStop = false;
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
			// tabPage_ACDInspectorResults
			// 
			this.tabPage_ACDInspectorResults.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_ACDInspectorResults.Controls.Add(this.progressBarAdv14);
			this.tabPage_ACDInspectorResults.Controls.Add(this.statusBar_Results);
			this.tabPage_ACDInspectorResults.Controls.Add(this.tabControl_ResultsGrids);
			this.tabPage_ACDInspectorResults.Controls.Add(this.button_StopSearch2);
			this.tabPage_ACDInspectorResults.Controls.Add(this.button_SaveSearch);
			resources.ApplyResources(this.tabPage_ACDInspectorResults, "tabPage_ACDInspectorResults");
			this.tabPage_ACDInspectorResults.Name = "tabPage_ACDInspectorResults";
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
			// tabControl_ResultsGrids
			// 
			resources.ApplyResources(this.tabControl_ResultsGrids, "tabControl_ResultsGrids");
			this.tabControl_ResultsGrids.Controls.Add(this.tabPage_ResultsGrids_AgentEvenst);
			this.tabControl_ResultsGrids.Controls.Add(this.tabPage_ResultsGrids_OptionEvents);
			this.tabControl_ResultsGrids.Controls.Add(this.tabPage_ResultsGrids_MitaiQueueSyncEvents);
			this.tabControl_ResultsGrids.Controls.Add(this.tabPage_ResultsGrids_QueueEvents);
			this.tabControl_ResultsGrids.Controls.Add(this.tabPage_ResultsGrids_ExceptionEvents);
			this.tabControl_ResultsGrids.HotTrack = true;
			this.tabControl_ResultsGrids.Name = "tabControl_ResultsGrids";
			this.tabControl_ResultsGrids.SelectedIndex = 0;
			// 
			// tabPage_ResultsGrids_AgentEvenst
			// 
			this.tabPage_ResultsGrids_AgentEvenst.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_ResultsGrids_AgentEvenst.Controls.Add(this.AgentEventGrid);
			resources.ApplyResources(this.tabPage_ResultsGrids_AgentEvenst, "tabPage_ResultsGrids_AgentEvenst");
			this.tabPage_ResultsGrids_AgentEvenst.Name = "tabPage_ResultsGrids_AgentEvenst";
			// 
			// AgentEventGrid
			// 
			resources.ApplyResources(this.AgentEventGrid, "AgentEventGrid");
			this.AgentEventGrid.DataSource = this.dataView_ACDParsedAgentEvents;
			// 
			// 
			// 
			this.AgentEventGrid.EmbeddedNavigator.Name = "";
			this.AgentEventGrid.MainView = this.gridView_AgentEvents;
			this.AgentEventGrid.Name = "AgentEventGrid";
			this.AgentEventGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit14,
            this.repositoryItemLookUpEdit18,
            this.repositoryItemLookUpEdit_IdleEvent});
            this.AgentEventGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_AgentEvents});
			this.AgentEventGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.AgentEventGrid_Paint);
			// 
			// dataView_ACDParsedAgentEvents
			// 
			this.dataView_ACDParsedAgentEvents.AllowDelete = false;
			this.dataView_ACDParsedAgentEvents.AllowEdit = false;
			this.dataView_ACDParsedAgentEvents.AllowNew = false;
			this.dataView_ACDParsedAgentEvents.ApplyDefaultSort = true;
			// 
			// gridView_AgentEvents
			// 
			this.gridView_AgentEvents.BestFitMaxRowCount = 1;
			this.gridView_AgentEvents.ColumnPanelRowHeight = 30;
			this.gridView_AgentEvents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFKMediaServer,
            this.colRecord,
            this.colFKFunctionCode,
            this.colRecordTime,
            this.colExtnQueueID,
            this.colAgentID2,
            this.colLineNumber,
            this.colFKIdleModifier,
            this.colDate,
            this.colCausedByIP,
            this.colCausedByName,
            this.colReason});
            this.gridView_AgentEvents.GridControl = this.AgentEventGrid;
			resources.ApplyResources(this.gridView_AgentEvents, "gridView_AgentEvents");
			this.gridView_AgentEvents.Name = "gridView_AgentEvents";
			this.gridView_AgentEvents.OptionsBehavior.Editable = false;
			this.gridView_AgentEvents.OptionsView.ColumnAutoWidth = false;
			this.gridView_AgentEvents.OptionsView.ShowGroupPanel = false;
			this.gridView_AgentEvents.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			this.gridView_AgentEvents.ColumnFilterChanged += new System.EventHandler(this.gridView1_ColumnFilterChanged);
			// 
			// colFKMediaServer
			// 
			resources.ApplyResources(this.colFKMediaServer, "colFKMediaServer");
			this.colFKMediaServer.ColumnEdit = this.repositoryItemLookUpEdit14;
			this.colFKMediaServer.Name = "colFKMediaServer";
			this.colFKMediaServer.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemLookUpEdit14
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit14, "repositoryItemLookUpEdit14");
            this.repositoryItemLookUpEdit14.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit14.DisplayMember = "Name";
			this.repositoryItemLookUpEdit14.Name = "repositoryItemLookUpEdit14";
			// 
			// colRecord
			// 
			resources.ApplyResources(this.colRecord, "colRecord");
			this.colRecord.Name = "colRecord";
			this.colRecord.OptionsColumn.ReadOnly = true;
			// 
			// colFKFunctionCode
			// 
			resources.ApplyResources(this.colFKFunctionCode, "colFKFunctionCode");
			this.colFKFunctionCode.ColumnEdit = this.repositoryItemLookUpEdit18;
			this.colFKFunctionCode.Name = "colFKFunctionCode";
			this.colFKFunctionCode.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemLookUpEdit18
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit18, "repositoryItemLookUpEdit18");
            this.repositoryItemLookUpEdit18.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit18.Name = "repositoryItemLookUpEdit18";
			// 
			// colRecordTime
			// 
			resources.ApplyResources(this.colRecordTime, "colRecordTime");
			this.colRecordTime.DisplayFormat.FormatString = "HH:mm:ss";
			this.colRecordTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colRecordTime.Name = "colRecordTime";
			this.colRecordTime.OptionsColumn.ReadOnly = true;
			// 
			// colExtnQueueID
			// 
			resources.ApplyResources(this.colExtnQueueID, "colExtnQueueID");
			this.colExtnQueueID.Name = "colExtnQueueID";
			this.colExtnQueueID.OptionsColumn.ReadOnly = true;
			// 
			// colAgentID2
			// 
			resources.ApplyResources(this.colAgentID2, "colAgentID2");
			this.colAgentID2.Name = "colAgentID2";
			this.colAgentID2.OptionsColumn.ReadOnly = true;
			// 
			// colLineNumber
			// 
			resources.ApplyResources(this.colLineNumber, "colLineNumber");
			this.colLineNumber.Name = "colLineNumber";
			this.colLineNumber.OptionsColumn.ReadOnly = true;
			// 
			// colFKIdleModifier
			// 
			resources.ApplyResources(this.colFKIdleModifier, "colFKIdleModifier");
			this.colFKIdleModifier.ColumnEdit = this.repositoryItemLookUpEdit_IdleEvent;
			this.colFKIdleModifier.Name = "colFKIdleModifier";
			this.colFKIdleModifier.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemLookUpEdit_IdleEvent
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit_IdleEvent, "repositoryItemLookUpEdit_IdleEvent");
            this.repositoryItemLookUpEdit_IdleEvent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit_IdleEvent.Name = "repositoryItemLookUpEdit_IdleEvent";
			// 
			// colDate
			// 
			resources.ApplyResources(this.colDate, "colDate");
			this.colDate.Name = "colDate";
			// 
			// colCausedByIP
			// 
			resources.ApplyResources(this.colCausedByIP, "colCausedByIP");
			this.colCausedByIP.Name = "colCausedByIP";
			// 
			// colCausedByName
			// 
			resources.ApplyResources(this.colCausedByName, "colCausedByName");
			this.colCausedByName.Name = "colCausedByName";
			// 
			// colReason
			// 
			resources.ApplyResources(this.colReason, "colReason");
			this.colReason.Name = "colReason";
			// 
			// tabPage_ResultsGrids_OptionEvents
			// 
			this.tabPage_ResultsGrids_OptionEvents.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_ResultsGrids_OptionEvents.Controls.Add(this.DateEventGrid);
			resources.ApplyResources(this.tabPage_ResultsGrids_OptionEvents, "tabPage_ResultsGrids_OptionEvents");
			this.tabPage_ResultsGrids_OptionEvents.Name = "tabPage_ResultsGrids_OptionEvents";
			// 
			// DateEventGrid
			// 
			resources.ApplyResources(this.DateEventGrid, "DateEventGrid");
			// 
			// 
			// 
			this.DateEventGrid.EmbeddedNavigator.Name = "";
            this.DateEventGrid.MainView = this.gridView_DateEvents;
			this.DateEventGrid.Name = "DateEventGrid";
			this.DateEventGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit16,
            this.repositoryItemLookUpEdit19});
            this.DateEventGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_DateEvents});
			this.DateEventGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.DateEventGrid_Paint);
			// 
			// gridView_DateEvents
			// 
			this.gridView_DateEvents.BestFitMaxRowCount = 1;
			this.gridView_DateEvents.ColumnPanelRowHeight = 30;
			this.gridView_DateEvents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFKMediaServer4,
            this.colRecord2,
            this.colFKFunctionCode2,
            this.colRecordTime2,
            this.colDate3});
            this.gridView_DateEvents.GridControl = this.DateEventGrid;
			resources.ApplyResources(this.gridView_DateEvents, "gridView_DateEvents");
			this.gridView_DateEvents.Name = "gridView_DateEvents";
			this.gridView_DateEvents.OptionsView.ColumnAutoWidth = false;
			this.gridView_DateEvents.OptionsView.ShowGroupPanel = false;
			this.gridView_DateEvents.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			this.gridView_DateEvents.ColumnFilterChanged += new System.EventHandler(this.gridView5_ColumnFilterChanged);
			// 
			// colFKMediaServer4
			// 
			resources.ApplyResources(this.colFKMediaServer4, "colFKMediaServer4");
			this.colFKMediaServer4.ColumnEdit = this.repositoryItemLookUpEdit16;
			this.colFKMediaServer4.Name = "colFKMediaServer4";
			this.colFKMediaServer4.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemLookUpEdit16
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit16, "repositoryItemLookUpEdit16");
            this.repositoryItemLookUpEdit16.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit16.Name = "repositoryItemLookUpEdit16";
			// 
			// colRecord2
			// 
			resources.ApplyResources(this.colRecord2, "colRecord2");
			this.colRecord2.Name = "colRecord2";
			this.colRecord2.OptionsColumn.ReadOnly = true;
			// 
			// colFKFunctionCode2
			// 
			resources.ApplyResources(this.colFKFunctionCode2, "colFKFunctionCode2");
			this.colFKFunctionCode2.ColumnEdit = this.repositoryItemLookUpEdit19;
			this.colFKFunctionCode2.Name = "colFKFunctionCode2";
			this.colFKFunctionCode2.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemLookUpEdit19
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit19, "repositoryItemLookUpEdit19");
            this.repositoryItemLookUpEdit19.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit19.DisplayMember = "Description";
			this.repositoryItemLookUpEdit19.Name = "repositoryItemLookUpEdit19";
			// 
			// colRecordTime2
			// 
			resources.ApplyResources(this.colRecordTime2, "colRecordTime2");
			this.colRecordTime2.DisplayFormat.FormatString = "HH:mm:ss";
			this.colRecordTime2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colRecordTime2.Name = "colRecordTime2";
			this.colRecordTime2.OptionsColumn.ReadOnly = true;
			// 
			// colDate3
			// 
			resources.ApplyResources(this.colDate3, "colDate3");
			this.colDate3.Name = "colDate3";
			// 
			// tabPage_ResultsGrids_MitaiQueueSyncEvents
			// 
			this.tabPage_ResultsGrids_MitaiQueueSyncEvents.Controls.Add(this.gridControl1);
			resources.ApplyResources(this.tabPage_ResultsGrids_MitaiQueueSyncEvents, "tabPage_ResultsGrids_MitaiQueueSyncEvents");
			this.tabPage_ResultsGrids_MitaiQueueSyncEvents.Name = "tabPage_ResultsGrids_MitaiQueueSyncEvents";
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			// 
			// 
			// 
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit17,
            this.lookupEditFunctionCode,
            this.lookupEditReturnCode,
            this.lookupEditQueueSyncDeviceType});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.gridControl1_Paint);
			// 
			// gridView1
			// 
			this.gridView1.ColumnPanelRowHeight = 30;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFKMediaServer1,
            this.colSequenceNum,
            this.colFKFunctionCode3,
            this.colRecordDay,
            this.colRecordTime3,
            this.colName,
            this.colDialable,
            this.colReporting,
            this.colFKReturnCode,
            this.colFKDeviceType,
            this.colRecord4});
            this.gridView1.GridControl = this.gridControl1;
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			// 
			// colFKMediaServer1
			// 
			resources.ApplyResources(this.colFKMediaServer1, "colFKMediaServer1");
			this.colFKMediaServer1.ColumnEdit = this.repositoryItemLookUpEdit17;
			this.colFKMediaServer1.Name = "colFKMediaServer1";
			// 
			// repositoryItemLookUpEdit17
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit17, "repositoryItemLookUpEdit17");
            this.repositoryItemLookUpEdit17.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit17.Name = "repositoryItemLookUpEdit17";
			// 
			// colSequenceNum
			// 
			resources.ApplyResources(this.colSequenceNum, "colSequenceNum");
			this.colSequenceNum.Name = "colSequenceNum";
			// 
			// colFKFunctionCode3
			// 
			resources.ApplyResources(this.colFKFunctionCode3, "colFKFunctionCode3");
			this.colFKFunctionCode3.ColumnEdit = this.lookupEditFunctionCode;
			this.colFKFunctionCode3.Name = "colFKFunctionCode3";
			// 
			// lookupEditFunctionCode
			// 
			resources.ApplyResources(this.lookupEditFunctionCode, "lookupEditFunctionCode");
            this.lookupEditFunctionCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupEditFunctionCode.Name = "lookupEditFunctionCode";
			// 
			// colRecordDay
			// 
			resources.ApplyResources(this.colRecordDay, "colRecordDay");
			this.colRecordDay.Name = "colRecordDay";
			// 
			// colRecordTime3
			// 
			resources.ApplyResources(this.colRecordTime3, "colRecordTime3");
			this.colRecordTime3.DisplayFormat.FormatString = "HH:mm:ss";
			this.colRecordTime3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colRecordTime3.Name = "colRecordTime3";
			this.colRecordTime3.OptionsColumn.ReadOnly = true;
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.Name = "colName";
			// 
			// colDialable
			// 
			resources.ApplyResources(this.colDialable, "colDialable");
			this.colDialable.Name = "colDialable";
			// 
			// colReporting
			// 
			resources.ApplyResources(this.colReporting, "colReporting");
			this.colReporting.Name = "colReporting";
			// 
			// colFKReturnCode
			// 
			resources.ApplyResources(this.colFKReturnCode, "colFKReturnCode");
			this.colFKReturnCode.ColumnEdit = this.lookupEditReturnCode;
			this.colFKReturnCode.Name = "colFKReturnCode";
			// 
			// lookupEditReturnCode
			// 
			resources.ApplyResources(this.lookupEditReturnCode, "lookupEditReturnCode");
            this.lookupEditReturnCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupEditReturnCode.Name = "lookupEditReturnCode";
			// 
			// colFKDeviceType
			// 
			resources.ApplyResources(this.colFKDeviceType, "colFKDeviceType");
			this.colFKDeviceType.ColumnEdit = this.lookupEditQueueSyncDeviceType;
			this.colFKDeviceType.Name = "colFKDeviceType";
			// 
			// lookupEditQueueSyncDeviceType
			// 
			resources.ApplyResources(this.lookupEditQueueSyncDeviceType, "lookupEditQueueSyncDeviceType");
            this.lookupEditQueueSyncDeviceType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookupEditQueueSyncDeviceType.Name = "lookupEditQueueSyncDeviceType";
			// 
			// colRecord4
			// 
			resources.ApplyResources(this.colRecord4, "colRecord4");
			this.colRecord4.Name = "colRecord4";
			// 
			// tabPage_ResultsGrids_QueueEvents
			// 
			this.tabPage_ResultsGrids_QueueEvents.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_ResultsGrids_QueueEvents.Controls.Add(this.QueueAgentGrpEventGrid);
			resources.ApplyResources(this.tabPage_ResultsGrids_QueueEvents, "tabPage_ResultsGrids_QueueEvents");
			this.tabPage_ResultsGrids_QueueEvents.Name = "tabPage_ResultsGrids_QueueEvents";
			// 
			// QueueAgentGrpEventGrid
			// 
			resources.ApplyResources(this.QueueAgentGrpEventGrid, "QueueAgentGrpEventGrid");
			// 
			// 
			// 
			this.QueueAgentGrpEventGrid.EmbeddedNavigator.Name = "";
            this.QueueAgentGrpEventGrid.MainView = this.gridView_QueueEvents;
			this.QueueAgentGrpEventGrid.Name = "QueueAgentGrpEventGrid";
			this.QueueAgentGrpEventGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit15});
            this.QueueAgentGrpEventGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_QueueEvents});
			this.QueueAgentGrpEventGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.QueueAgentGrpEventGrid_Paint);
			// 
			// gridView_QueueEvents
			// 
			this.gridView_QueueEvents.BestFitMaxRowCount = 1;
			this.gridView_QueueEvents.ColumnPanelRowHeight = 30;
			this.gridView_QueueEvents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.colRecord1,
            this.colFKFunctionCode1,
            this.colRecordTime1,
            this.colQueueID,
            this.colAgentsAvailable,
            this.colCallsWaiting,
            this.colLongestWaiting,
            this.colRemoteCallsWaiting,
            this.colRemoteLongestWaiting,
            this.colDate1,
            this.colCausedByIP2,
            this.colCausedByName2,
            this.colReason2,
            this.colMitaiGlobalICallId});
            this.gridView_QueueEvents.GridControl = this.QueueAgentGrpEventGrid;
			resources.ApplyResources(this.gridView_QueueEvents, "gridView_QueueEvents");
			this.gridView_QueueEvents.Name = "gridView_QueueEvents";
			this.gridView_QueueEvents.OptionsView.ColumnAutoWidth = false;
			this.gridView_QueueEvents.OptionsView.ShowGroupPanel = false;
			this.gridView_QueueEvents.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			this.gridView_QueueEvents.ColumnFilterChanged += new System.EventHandler(this.gridView3_ColumnFilterChanged);
			// 
			// gridColumn1
			// 
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.ColumnEdit = this.repositoryItemLookUpEdit15;
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemLookUpEdit15
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit15, "repositoryItemLookUpEdit15");
            this.repositoryItemLookUpEdit15.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit15.Name = "repositoryItemLookUpEdit15";
			// 
			// colRecord1
			// 
			resources.ApplyResources(this.colRecord1, "colRecord1");
			this.colRecord1.Name = "colRecord1";
			this.colRecord1.OptionsColumn.ReadOnly = true;
			// 
			// colFKFunctionCode1
			// 
			resources.ApplyResources(this.colFKFunctionCode1, "colFKFunctionCode1");
			this.colFKFunctionCode1.ColumnEdit = this.ACDParsedFunctionCodeLookup;
			this.colFKFunctionCode1.Name = "colFKFunctionCode1";
			this.colFKFunctionCode1.OptionsColumn.ReadOnly = true;
			// 
			// ACDParsedFunctionCodeLookup
			// 
            this.ACDParsedFunctionCodeLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ACDParsedFunctionCodeLookup.DisplayMember = "Description";
			this.ACDParsedFunctionCodeLookup.Name = "ACDParsedFunctionCodeLookup";
			// 
			// colRecordTime1
			// 
			resources.ApplyResources(this.colRecordTime1, "colRecordTime1");
			this.colRecordTime1.DisplayFormat.FormatString = "HH:mm:ss";
			this.colRecordTime1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colRecordTime1.Name = "colRecordTime1";
			this.colRecordTime1.OptionsColumn.ReadOnly = true;
			// 
			// colQueueID
			// 
			resources.ApplyResources(this.colQueueID, "colQueueID");
			this.colQueueID.Name = "colQueueID";
			this.colQueueID.OptionsColumn.ReadOnly = true;
			// 
			// colAgentsAvailable
			// 
			resources.ApplyResources(this.colAgentsAvailable, "colAgentsAvailable");
			this.colAgentsAvailable.Name = "colAgentsAvailable";
			this.colAgentsAvailable.OptionsColumn.ReadOnly = true;
			// 
			// colCallsWaiting
			// 
			resources.ApplyResources(this.colCallsWaiting, "colCallsWaiting");
			this.colCallsWaiting.Name = "colCallsWaiting";
			this.colCallsWaiting.OptionsColumn.ReadOnly = true;
			// 
			// colLongestWaiting
			// 
			resources.ApplyResources(this.colLongestWaiting, "colLongestWaiting");
			this.colLongestWaiting.Name = "colLongestWaiting";
			this.colLongestWaiting.OptionsColumn.ReadOnly = true;
			// 
			// colRemoteCallsWaiting
			// 
			resources.ApplyResources(this.colRemoteCallsWaiting, "colRemoteCallsWaiting");
			this.colRemoteCallsWaiting.Name = "colRemoteCallsWaiting";
			this.colRemoteCallsWaiting.OptionsColumn.ReadOnly = true;
			// 
			// colRemoteLongestWaiting
			// 
			resources.ApplyResources(this.colRemoteLongestWaiting, "colRemoteLongestWaiting");
			this.colRemoteLongestWaiting.Name = "colRemoteLongestWaiting";
			this.colRemoteLongestWaiting.OptionsColumn.ReadOnly = true;
			// 
			// colDate1
			// 
			resources.ApplyResources(this.colDate1, "colDate1");
			this.colDate1.Name = "colDate1";
			// 
			// colCausedByIP2
			// 
			resources.ApplyResources(this.colCausedByIP2, "colCausedByIP2");
			this.colCausedByIP2.Name = "colCausedByIP2";
			// 
			// colCausedByName2
			// 
			resources.ApplyResources(this.colCausedByName2, "colCausedByName2");
			this.colCausedByName2.Name = "colCausedByName2";
			// 
			// colReason2
			// 
			resources.ApplyResources(this.colReason2, "colReason2");
			this.colReason2.Name = "colReason2";
			// 
			// colMitaiGlobalICallId
			// 
			resources.ApplyResources(this.colMitaiGlobalICallId, "colMitaiGlobalICallId");
			this.colMitaiGlobalICallId.Name = "colMitaiGlobalICallId";
			// 
			// tabPage_ResultsGrids_ExceptionEvents
			// 
			this.tabPage_ResultsGrids_ExceptionEvents.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage_ResultsGrids_ExceptionEvents.Controls.Add(this.NonACDFormatEventGrid);
			resources.ApplyResources(this.tabPage_ResultsGrids_ExceptionEvents, "tabPage_ResultsGrids_ExceptionEvents");
			this.tabPage_ResultsGrids_ExceptionEvents.Name = "tabPage_ResultsGrids_ExceptionEvents";
			// 
			// NonACDFormatEventGrid
			// 
			resources.ApplyResources(this.NonACDFormatEventGrid, "NonACDFormatEventGrid");
			// 
			// 
			// 
			this.NonACDFormatEventGrid.EmbeddedNavigator.Name = "";
            this.NonACDFormatEventGrid.MainView = this.gridView6;
			this.NonACDFormatEventGrid.Name = "NonACDFormatEventGrid";
			this.NonACDFormatEventGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit17});
            this.NonACDFormatEventGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView6});
			this.NonACDFormatEventGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.NonACDFormatEventGrid_Paint);
			// 
			// gridView6
			// 
			this.gridView6.ColumnPanelRowHeight = 30;
			this.gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFKMediaServer5,
            this.colRecord3});
            this.gridView6.GridControl = this.NonACDFormatEventGrid;
			resources.ApplyResources(this.gridView6, "gridView6");
			this.gridView6.Name = "gridView6";
			this.gridView6.OptionsView.ColumnAutoWidth = false;
			this.gridView6.OptionsView.ShowGroupPanel = false;
			this.gridView6.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			this.gridView6.ColumnFilterChanged += new System.EventHandler(this.gridView6_ColumnFilterChanged);
			// 
			// colFKMediaServer5
			// 
			resources.ApplyResources(this.colFKMediaServer5, "colFKMediaServer5");
			this.colFKMediaServer5.ColumnEdit = this.repositoryItemLookUpEdit17;
			this.colFKMediaServer5.Name = "colFKMediaServer5";
			this.colFKMediaServer5.OptionsColumn.ReadOnly = true;
			// 
			// colRecord3
			// 
			resources.ApplyResources(this.colRecord3, "colRecord3");
			this.colRecord3.Name = "colRecord3";
			this.colRecord3.OptionsColumn.ReadOnly = true;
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
			// dataView_ACDParsedDateEvents
			// 
			this.dataView_ACDParsedDateEvents.AllowDelete = false;
			this.dataView_ACDParsedDateEvents.AllowEdit = false;
			this.dataView_ACDParsedDateEvents.AllowNew = false;
			this.dataView_ACDParsedDateEvents.ApplyDefaultSort = true;
			// 
			// dataView_ACDParsedQueueAgentGrpEvents
			// 
			this.dataView_ACDParsedQueueAgentGrpEvents.AllowDelete = false;
			this.dataView_ACDParsedQueueAgentGrpEvents.AllowEdit = false;
			this.dataView_ACDParsedQueueAgentGrpEvents.AllowNew = false;
			this.dataView_ACDParsedQueueAgentGrpEvents.ApplyDefaultSort = true;
			// 
			// dataView_ACDParsedNonACDFormatEvents
			// 
			this.dataView_ACDParsedNonACDFormatEvents.AllowDelete = false;
			this.dataView_ACDParsedNonACDFormatEvents.AllowEdit = false;
			this.dataView_ACDParsedNonACDFormatEvents.AllowNew = false;
			this.dataView_ACDParsedNonACDFormatEvents.ApplyDefaultSort = true;
			// 
			// ACDParsedRetCodeLookup
			// 
            this.ACDParsedRetCodeLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ACDParsedRetCodeLookup.Name = "ACDParsedRetCodeLookup";
			// 
			// repositoryItemLookUpEdit13
			// 
			this.repositoryItemLookUpEdit13.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit13.DisplayMember = "Name";
			this.repositoryItemLookUpEdit13.Name = "repositoryItemLookUpEdit13";
			this.repositoryItemLookUpEdit13.ValueMember = "PKey";
			// 
			// MediaServerLookupEdit
			// 
            this.MediaServerLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.MediaServerLookupEdit.DisplayMember = "Name";
			this.MediaServerLookupEdit.Name = "MediaServerLookupEdit";
			this.MediaServerLookupEdit.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit12
			// 
            this.repositoryItemLookUpEdit12.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit12.Name = "repositoryItemLookUpEdit12";
			// 
			// repositoryItemLookUpEdit11
			// 
            this.repositoryItemLookUpEdit11.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit11.Name = "repositoryItemLookUpEdit11";
			// 
			// repositoryItemLookUpEdit6
			// 
            this.repositoryItemLookUpEdit6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit6.DisplayMember = "Name";
			this.repositoryItemLookUpEdit6.Name = "repositoryItemLookUpEdit6";
			this.repositoryItemLookUpEdit6.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit7
			// 
            this.repositoryItemLookUpEdit7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit7.DisplayMember = "Description";
			this.repositoryItemLookUpEdit7.Name = "repositoryItemLookUpEdit7";
			this.repositoryItemLookUpEdit7.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit8
			// 
            this.repositoryItemLookUpEdit8.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit8.DisplayMember = "Name";
			this.repositoryItemLookUpEdit8.Name = "repositoryItemLookUpEdit8";
			this.repositoryItemLookUpEdit8.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit9
			// 
            this.repositoryItemLookUpEdit9.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit9.DisplayMember = "Description";
			this.repositoryItemLookUpEdit9.Name = "repositoryItemLookUpEdit9";
			this.repositoryItemLookUpEdit9.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit10
			// 
            this.repositoryItemLookUpEdit10.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit10.DisplayMember = "Name";
			this.repositoryItemLookUpEdit10.Name = "repositoryItemLookUpEdit10";
			this.repositoryItemLookUpEdit10.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit3
			// 
            this.repositoryItemLookUpEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit3.DisplayMember = "Name";
			this.repositoryItemLookUpEdit3.Name = "repositoryItemLookUpEdit3";
			this.repositoryItemLookUpEdit3.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit4
			// 
            this.repositoryItemLookUpEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit4.DisplayMember = "Description";
			this.repositoryItemLookUpEdit4.Name = "repositoryItemLookUpEdit4";
			this.repositoryItemLookUpEdit4.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit5
			// 
            this.repositoryItemLookUpEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit5.DisplayMember = "Description";
			this.repositoryItemLookUpEdit5.Name = "repositoryItemLookUpEdit5";
			this.repositoryItemLookUpEdit5.ValueMember = "PKey";
			// 
			// repositoryItemLookUpEdit1
			// 
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			// 
			// repositoryItemLookUpEdit2
			// 
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEdit2.DisplayMember = "Name";
			this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
			this.repositoryItemLookUpEdit2.ValueMember = "Pkey";
			// 
			// columnHeader1
			// 
			this.columnHeader1.Name = "columnHeader1";
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			this.columnHeader2.Name = "columnHeader2";
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader6
			// 
			this.columnHeader6.Name = "columnHeader6";
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			this.columnHeader7.Name = "columnHeader7";
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// saveFileDialog1
			// 
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// Control_ACDInspector
			// 
			this.ContextMenu = this.contextMenu_Main;
			this.Controls.Add(this.tabControl_Main);
			this.Name = "Control_ACDInspector";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.ACDInspectorControl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Control_ACDInspector_Paint);
			this.tabControl_Main.ResumeLayout(false);
			this.tabPage_ACDInspectorCriteria.ResumeLayout(false);
			this.groupBox_SelectMediaServers.ResumeLayout(false);
			this.groupBox_SelectDates.ResumeLayout(false);
			this.tabControl_Criteria.ResumeLayout(false);
			this.tabPage_Criteria_AgentEvents.ResumeLayout(false);
			this.groupBox_AgentEvts_AgentEvents.ResumeLayout(false);
			this.groupBox_AgentEvts_AgentInfo.ResumeLayout(false);
			this.groupBox_AgentEvts_AgentInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineNumbers_End)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LineNumbers_Start)).EndInit();
			this.groupBox_AgentEvts_ACDQueue.ResumeLayout(false);
			this.groupBox_AgentEvts_ACDQueue.PerformLayout();
			this.tabPage_Criteria_QueueEvents.ResumeLayout(false);
			this.groupBox_QueueEvts_LongestWaitingSettings.ResumeLayout(false);
			this.groupBox_QueueEvts_QueueInfo.ResumeLayout(false);
			this.groupBox_QueueEvts_QueueInfo.PerformLayout();
			this.groupBox_QueueEvts_CallWaitingSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RemoteCallsWaiting_End)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RemoteCallsWaiting_Start)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LocalCallsWaiting_End)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LocalCallsWaiting_Start)).EndInit();
			this.groupBox_QueueEvts_AgentInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AgentsAvailable_End)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AgentsAvailable_Start)).EndInit();
			this.tabPage_Criteria_OptionEvents.ResumeLayout(false);
			this.groupBox_OptionEvts_ExceptionRecords.ResumeLayout(false);
			this.groupBox_OptionEvts_OutputRecordCount.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxOutputRecordCount)).EndInit();
			this.groupBox_OptionEvts_TimeRanges.ResumeLayout(false);
			this.tabPage_ACDInspectorResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_SearchStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_BadRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel_FilteredRecords)).EndInit();
			this.tabControl_ResultsGrids.ResumeLayout(false);
			this.tabPage_ResultsGrids_AgentEvenst.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AgentEventGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedAgentEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_AgentEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_IdleEvent)).EndInit();
			this.tabPage_ResultsGrids_OptionEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DateEventGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_DateEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit19)).EndInit();
			this.tabPage_ResultsGrids_MitaiQueueSyncEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupEditFunctionCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupEditReturnCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookupEditQueueSyncDeviceType)).EndInit();
			this.tabPage_ResultsGrids_QueueEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.QueueAgentGrpEventGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView_QueueEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ACDParsedFunctionCodeLookup)).EndInit();
			this.tabPage_ResultsGrids_ExceptionEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NonACDFormatEventGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedDateEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_MitaiQueueSyncEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedQueueAgentGrpEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView_ACDParsedNonACDFormatEvents)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ACDParsedRetCodeLookup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MediaServerLookupEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Points every DataView and lookup editor at the current objects in State; because
		/// State_DataUpdate calls it again, grids pick up a replaced DSSearchResult or MediaServers
		/// list.
		/// </summary>
		private void bindDataSources()
		{
			// A DataView with no Table yields no rows, so this assignment is what lets the agent
			// grid show data.
			this.dataView_ACDParsedAgentEvents.Table = State.DSSearchResult.ACDParsedAgentEvents;
			
			// Bind Function Code Lookup to ACD Parsed Agent Events FKFunctionCode
			this.repositoryItemLookUpEdit18.DataSource = State.DSSearchResult.ACDFunctionCodeLookup;
			// Lookups translate the stored foreign key (ValueMember) into the text column
			// (DisplayMember) shown in the cell.
			this.repositoryItemLookUpEdit18.DisplayMember = "Description";
			// Reassigns the same name that InitializeComponent gave this editor.
			this.repositoryItemLookUpEdit18.Name = "repositoryItemLookUpEdit18";
			// PKey must match the key values stored in the agent events' FKFunctionCode column for
			// the description to appear.
			this.repositoryItemLookUpEdit18.ValueMember = "PKey";

			// Bind Idle Modifier Lookup to ACD Parsed Agent Events FKIdleModifier 
			this.repositoryItemLookUpEdit_IdleEvent.DataSource = State.DSSearchResult.ACDIdleModifierLookup;
			// The idle-modifier lookup shows Description for each FKIdleModifier key.
			this.repositoryItemLookUpEdit_IdleEvent.DisplayMember = "Description";
			// Matches ACDIdleModifierLookup.PKey against the FKIdleModifier values.
			this.repositoryItemLookUpEdit_IdleEvent.ValueMember = "PKey";
			
			// Bind Function Code Lookup to ACD Parsed Date Events FKFunctionCode
			this.repositoryItemLookUpEdit19.DataSource = State.DSSearchResult.ACDFunctionCodeLookup;
			// DisplayMember was already set to Description in InitializeComponent, so only the
			// name and key column are set here.
			this.repositoryItemLookUpEdit19.Name = "repositoryItemLookUpEdit19";
			// Keys in the date-events FKFunctionCode column are looked up by PKey.
			this.repositoryItemLookUpEdit19.ValueMember = "PKey";

			// gridControl1 has no DataSource in InitializeComponent, so the MiTAI grid is empty
			// until this runs.
			this.gridControl1.DataSource = this.dataView_MitaiQueueSyncEvents;

			// Bind Function Code Lookup to ACD Parsed Mitai Queue Sync Events FKFunctionCode 
			this.lookupEditFunctionCode.DataSource = State.DSSearchResult.ACDFunctionCodeLookup;
			// The same function-code lookup table backs four separate editors.
			this.lookupEditFunctionCode.DisplayMember = "Description";
			// PKey is the value column compared against FKFunctionCode.
			this.lookupEditFunctionCode.ValueMember = "PKey";

            // Bind Return Code Lookup to ACD Parsed Mitai Queue Sync Events FKReturnCode 
            this.lookupEditReturnCode.DataSource = State.DSSearchResult.ACDParsedReturnCodeLookup;
            // Return codes display their Description column.
            this.lookupEditReturnCode.DisplayMember = "Description";
            // PKey is compared against the FKReturnCode column of MiTAI rows.
            this.lookupEditReturnCode.ValueMember = "PKey";

            // Bind DeviceType Code Lookup to ACD Parsed Mitai Queue Sync Events FKDeviceType 
            this.lookupEditQueueSyncDeviceType.DataSource = State.DSSearchResult.QueueSyncDeviceTypeLookup;
            // The device-type lookup table names its text column Desc rather than Description.
            this.lookupEditQueueSyncDeviceType.DisplayMember = "Desc";
            // PKey is compared against FKDeviceType.
            this.lookupEditQueueSyncDeviceType.ValueMember = "PKey";

            // Bind ACD Parsed Queue Agent Group Events to its grid 
            this.QueueAgentGrpEventGrid.DataSource   = this.dataView_ACDParsedQueueAgentGrpEvents;

            //Bind Date Param1, Param2, Param3 to ACDDateEvents DataSource	
            this.DateEventGrid.DataSource= this.dataView_ACDParsedDateEvents;

			// Bind Function Code Lookup to ACD Parsed Queue Agent Group Events FKFunctionCode 
            this.ACDParsedFunctionCodeLookup.DataSource  = State.DSSearchResult.ACDFunctionCodeLookup;
            // DisplayMember Description was set in InitializeComponent; only the name and
            // ValueMember are set here.
            this.ACDParsedFunctionCodeLookup.Name = "ACDParsedFunctionCodeLookup";
            // PKey is compared against the queue events' FKFunctionCode.
            this.ACDParsedFunctionCodeLookup.ValueMember  = "PKey";

			//Bind the Exceptio data to DataGrid
			this.NonACDFormatEventGrid.DataSource = this.dataView_ACDParsedNonACDFormatEvents;

			// The grids' DataSource is set to these views first; the tables are attached
			// afterwards.
			this.dataView_ACDParsedDateEvents.Table            = State.DSSearchResult.ACDParsedDateEvents;
			// Feeds gridControl1 through dataView_MitaiQueueSyncEvents.
			this.dataView_MitaiQueueSyncEvents.Table = State.DSSearchResult.ACDParsedMiTAIQueueSyncEvents; 
			// Feeds QueueAgentGrpEventGrid.
			this.dataView_ACDParsedQueueAgentGrpEvents.Table  = State.DSSearchResult.ACDParsedQueueAgentGrpEvents;
			// Feeds NonACDFormatEventGrid.
			this.dataView_ACDParsedNonACDFormatEvents.Table   = State.DSSearchResult.ACDParsedNonACDFormatEvents;


			// Bind Media Server Lookup to ACD Parsed Mitai Queue Sync Events FKMediaServer 
			this.repositoryItemLookUpEdit17.DataSource  = State.MediaServers;
			// Name is the text shown for each media server.
			this.repositoryItemLookUpEdit17.DisplayMember = "Name";
			// Pkey is the Guid that State_GetMediaServersComplete also stores in the list items'
			// Tag.
			this.repositoryItemLookUpEdit17.ValueMember  = "Pkey";


            // Bind Media Server Lookup to ACD Parsed Queue Agent Group Events FKMediaServer 
            this.repositoryItemLookUpEdit15.DataSource  = State.MediaServers;
            // Queue-events grid shows server names through the same list.
            this.repositoryItemLookUpEdit15.DisplayMember = "Name";
            // Same Pkey key as the other media-server lookups.
            this.repositoryItemLookUpEdit15.ValueMember  = "Pkey";

			// Bind Media Server Lookup to ACD Parsed Date Events FKMediaServer 
			this.repositoryItemLookUpEdit16.DataSource = State.MediaServers;
			// Date-events grid media-server lookup.
			this.repositoryItemLookUpEdit16.DisplayMember = "Name";
			// Same Pkey key as the other media-server lookups.
			this.repositoryItemLookUpEdit16.ValueMember = "Pkey";

			// Bind Media Server Lookup to ACD Parsed Agent Events FKMediaServer 
			this.repositoryItemLookUpEdit14.DataSource  = State.MediaServers;
			// Agent-events grid media-server lookup.
			this.repositoryItemLookUpEdit14.DisplayMember = "Name";
			// Same Pkey key as the other media-server lookups.
			this.repositoryItemLookUpEdit14.ValueMember  = "Pkey";

		}

		private void Control_ACDInspector_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Each grid's Paint handler writes its own view's RowCount to the shared panel, so the
		/// panel shows the count of whichever grid painted last.
		/// </summary>
		private void AgentEventGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// RowCount reflects the column filters currently applied in the view.
			updatestatusBarFilteredTotals(this.gridView_AgentEvents.RowCount);
		}		 

		/// <summary>
		/// Same as the agent grid, for the queue view.
		/// </summary>
		private void QueueAgentGrpEventGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			updatestatusBarFilteredTotals(this.gridView_QueueEvents.RowCount);
		}

		/// <summary>
		/// Same as the agent grid, for the MiTAI view.
		/// </summary>
		private void gridControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			updatestatusBarFilteredTotals(this.gridView1.RowCount);
		}

		/// <summary>
		/// Same as the agent grid, for the date view.
		/// </summary>
		private void DateEventGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			updatestatusBarFilteredTotals(this.gridView_DateEvents.RowCount);
		}

		/// <summary>
		/// Same as the agent grid, for the non-ACD-format view.
		/// </summary>
		private void NonACDFormatEventGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			updatestatusBarFilteredTotals(this.gridView6.RowCount);
		}

		/// <summary>
		/// Asks the user for confirmation, then lets the shell open the file with its associated
		/// application; when No is chosen nothing happens.
		/// </summary>
		private void openFile(string fileName)
		{
			if (System.Windows.Forms.MessageBox.Show(Properties.Resources.DoYOuWantToOpenThisFile,
				Properties.Resources.ACDInspector,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					// The Process object is not kept or disposed after Start.
					System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
					myProcess.StartInfo.FileName = fileName;
					// The Open verb makes Windows pick the application registered for the file
					// type.
					myProcess.StartInfo.Verb = "Open";
					myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					myProcess.Start();
				}
				catch (Exception ex)
				{
					// Typically reached when no application is associated with the file or the
					// file cannot be found.
					jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error Opening File: {0}", ex.Message);
					// The user sees a fixed message; the exception text goes only to the log.
					System.Windows.Forms.MessageBox.Show(this,
						Properties.Resources.CannotfindSuitableApplicationforOpeningtheFile,
						Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Exports the grid on the currently selected results tab through the controller's export
		/// wizard.
		/// </summary>
		private void button_SaveSearch_Click(object sender, System.EventArgs e)
		{
			// The index follows the order in which InitializeComponent adds the pages: 0 agent, 1
			// date (the OptionEvents page), 2 MiTAI, 3 queue, 4 exception.
			int tabPageIndex = this.tabControl_ResultsGrids.SelectedIndex;

			DevExpress.XtraGrid.Views.Grid.GridView mGridView = null;

			// Views[0] is each grid's MainView, since each grid's ViewCollection holds exactly one
			// view.
			switch (tabPageIndex)
			{
				case 0 : mGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.AgentEventGrid.Views[0];
						break;
				case 2 : mGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.gridControl1.Views[0];   
						break;				 
				case 3 : mGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.QueueAgentGrpEventGrid.Views[0];    
						 break;
				case 1 : mGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.DateEventGrid.Views[0];  
						break;
				case 4 : mGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.NonACDFormatEventGrid.Views[0];
						break;
			}

			// An empty view, including one emptied by column filters, produces a warning instead
			// of an export.
			if(mGridView.RowCount == 0)
			{
				System.Windows.Forms.MessageBox.Show(this,Properties.Resources.CanNotSaveResult , 
					Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The view itself is handed over, rather than the table, so the wizard receives the
			// grid as currently shown.
			Controller.LaunchExportWizard(mGridView);
		}

		/// <summary>
		/// Runs once when the control is first loaded; all exceptions after Initialize are logged
		/// and the control stays usable.
		/// </summary>
		private void ACDInspectorControl_Load(object sender, System.EventArgs e)
		{
            // Placed before the DesignMode return, so handlers and bindings also exist at design
            // time.
            Initialize();

			if(this.DesignMode)
				return;

			try
			{
				// The log path is the personal log directory plus a backslash plus c_LOGFILENAME.
				if(ActivateDebug)
					jaltaRen.WinForms.Controls.Inspectors.Common.configureLogging(jaltaRen.Framework.Common.Logging.Logger.DetailedLogger.GetUserPersonalLogDirectory() + @"\" + c_LOGFILENAME);
	
				// Either starts an asynchronous fetch or, if servers are already cached in State,
				// fills the list immediately.
				processGetMedieaServers();

                // The tab controls and pages copy the host's BackColor so they blend with the
                // surrounding form.
                tabControl_Criteria.BackColor = this.BackColor;
                tabControl_Main.BackColor = this.BackColor;
                tabPage_ACDInspectorCriteria.BackColor = this.BackColor;
                tabPage_ACDInspectorResults.BackColor = this.BackColor;
				tabPage_Criteria_AgentEvents.BackColor = this.BackColor;
				tabPage_Criteria_OptionEvents.BackColor = this.BackColor;
				tabPage_Criteria_QueueEvents.BackColor = this.BackColor;
                tabPage_ResultsGrids_ExceptionEvents.BackColor = this.BackColor;
				tabPage_ResultsGrids_AgentEvenst.BackColor = this.BackColor;
				tabPage_ResultsGrids_OptionEvents.BackColor = this.BackColor;
				tabPage_ResultsGrids_QueueEvents.BackColor = this.BackColor;                                   
				// The Save button is made visible here; its Enabled state is governed by
				// showSearching.
				this.button_SaveSearch.Visible = true;                                         																					
			}
			catch(Exception ex)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error in Control Load: {0}", ex.Message);
			}
		}

		/// <summary>
		/// When State has no server list yet, the controller fetches it, and the result arrives
		/// through State_GetMediaServersComplete; otherwise that handler is called directly.
		/// </summary>
		private void processGetMedieaServers()
		{
			if (State.MediaServers == null)
			{
				// The fetch raises GetMediaServersStarted, which clears the lists, and
				// GetMediaServersComplete, which fills them.
				Controller.GetMediaServersToSearch();
			}
			else
			{
				// Null event args are passed; the handler never reads e, so this is enough to
				// replay the fill from the cached list.
				State_GetMediaServersComplete(this, null);
			}
		}

		/// <summary>
		/// Puts the control into the busy state and empties every list the completion handler and
		/// loadDefaults will repopulate.
		/// </summary>
		private void State_GetMediaServersStarted(object sender, EventArgs e)
		{
			jaltaRen.WinForms.Controls.Inspectors.Common.logMessage("Loading Defaults");
			showCursor(true);
			showSearching(true);

			listView_Dates.Items.Clear();
			listView_MediaServers.Items.Clear();
			listView_AgentEvents.Items.Clear();
			listView_IdleEventModifiers.Items.Clear();
			listView_QueueEvents.Items.Clear();
		}

		/// <summary>
		/// Fills the media-server list from State and then resets all criteria; the finally block
		/// clears the busy state even if loadDefaults throws.
		/// </summary>
		private void State_GetMediaServersComplete(object sender, TaskCompleteEventArgs e)
		{
			try
			{
				if (State.MediaServers != null)
				{
					// Each SummarizeMedia becomes one unchecked list item.
					foreach (jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.SummarizeMedia aSummarizeMedia in State.MediaServers)
					{
						ListViewItem item = new ListViewItem();
						// The Tag must hold a Guid, because mediaServers() casts it back to
						// System.Guid.
						item.Tag = aSummarizeMedia.Pkey;
						item.Text = aSummarizeMedia.Name;
						listView_MediaServers.Items.Add(item);
					}				
				}

				// Runs even when State.MediaServers is null, so criteria defaults are still
				// applied.
				loadDefaults();
			}
			catch (Exception ex)
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error in State_GetMediaServersComplete {0} {1}", ex.Message, ex.StackTrace);
			}
			finally 
			{
				// loadDefaults sets the busy state itself; this finally block is what clears it
				// again.
				showCursor(false);
				showSearching(false);
			}
		}

		/// <summary>
		/// Adds the dates chosen in the DatePickerForm dialog to listView_Dates, skipping any whose
		/// text is already listed.
		/// </summary>
		private void button_SelectDates_Click(object sender, System.EventArgs e)
		{
			DatePickerForm selectDateForm = new DatePickerForm();
			selectDateForm.ShowDialog();
			// SelectedDates is read before Dispose so the result survives the form's cleanup.
			var selectedDates = selectDateForm.SelectedDates;
			selectDateForm.Dispose();

			// A null result, such as from cancelling the dialog, leaves the list unchanged.
			if (selectedDates == null)
				return;

			// Setting up UI and update states
			foreach (DateTime dt in selectedDates)
			{
				// The invariant MM/dd/yyyy text is what GetDaystoSearch later hands to the date
				// formatter, so this format and that parser must stay in step.
				ListViewItem item = new ListViewItem(dt.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));

				// Duplicates are detected by comparing item text, which works because every item
				// uses the same fixed format.
				bool lvItemNotExist = true;
				// A linear scan for each selected date; fine for the small lists a user picks by
				// hand.
				for(int i=0; i<listView_Dates.Items.Count; i++)
				{
					if(listView_Dates.Items[i].Text == item.Text)
					{
						lvItemNotExist = false;
						break;
					}
				}

				if(lvItemNotExist)
					listView_Dates.Items.Add(item);
			}
		}	
			
		/// <summary>
		/// Cycles the dates list through None, then Ascending, then alternating between Descending
		/// and Ascending on each header click.
		/// </summary>
		private void listView_Dates_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Toggle the sort order.
			if (listView_Dates.Sorting == SortOrder.None)
				listView_Dates.Sorting = SortOrder.Ascending;
			else 
			{
				// Only Ascending and Descending can occur here, because None was handled above.
				switch (this.listView_Dates.Sorting)
				{
					case SortOrder.Descending: 
						listView_Dates.Sorting = SortOrder.Ascending;
						break;
					case SortOrder.Ascending: 
						listView_Dates.Sorting = SortOrder.Descending;
						break;
				} 
			}

			// Call the sort method to manually sort
			listView_Dates.Sort();
		}
		
		/// <summary>
		/// Same toggle as the dates list, applied to the media-server names.
		/// </summary>
		private void listView_MediaServers_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Toggle the sort order.
			if (listView_MediaServers.Sorting == SortOrder.None)
				listView_MediaServers.Sorting = SortOrder.Ascending;
			else 
			{
				// Only Ascending and Descending can occur here, because None was handled above.
				switch (this.listView_MediaServers.Sorting)
				{
					case SortOrder.Descending: 
						listView_MediaServers.Sorting = SortOrder.Ascending;
						break;
					case SortOrder.Ascending: 
						listView_MediaServers.Sorting = SortOrder.Descending;
						break;
				} 
			}

			// Call the sort method to manually sort
			listView_MediaServers.Sort();
		}

		/// <summary>
		/// Removes every selected date from the list.
		/// </summary>
		private void button_DeleteDates_Click(object sender, System.EventArgs e)
		{
			int index = 0;
			// The index advances only when an item is kept, because Remove shifts the following
			// items down by one; advancing after a removal would skip an item.
			while(index < listView_Dates.Items.Count)
			{
				ListViewItem lv = listView_Dates.Items[index];
				if(lv.Selected)
					lv.Remove();
				else
					index++;
			}
		}

		/// <summary>
		/// Copies the Select All state to every agent-event item; each change raises ItemCheck once
		/// AddHandlerforChangedEvent has run.
		/// </summary>
		private void checkBox_AgentEvents_SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			for(int i=0;i<listView_AgentEvents.Items.Count;i++)
				listView_AgentEvents.Items[i].Checked = checkBox_AgentEvents_SelectAll.Checked;
		}

		/// <summary>
		/// Ignores the click while a search is already running, then builds and submits a new one.
		/// </summary>
		private void button_StartSearch_Click(object sender, System.EventArgs e)
		{
			if (State.Searching) 
				return;
			
			processACDSearch();
			// The bar is shown after the request has been handed to the controller.
			progressBarAdv14.Show();
		}

		/// <summary>
		/// Validates that there is at least one date and one checked media server, builds the
		/// filter strings, and submits the search; validation failures show a warning and return
		/// without calling the controller.
		/// </summary>
		private void processACDSearch()
		{
			bool aMediaServerSelected = false;
			// The date check comes first, so with no dates the media-server selection is never
			// examined.
			if(listView_Dates.Items.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.SelectValidDate, 
					Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
				return;
			}
			
			System.Guid[] aMediaServerList;	
			aMediaServerList = mediaServers();
			// mediaServers() returns an empty array when no server is checked.
			if(aMediaServerList.Length > 0)
				aMediaServerSelected = true;
						
			if(!aMediaServerSelected)
			{
				showSearching(false);
				System.Windows.Forms.MessageBox.Show(Properties.Resources.SelectMediaServer, 
					Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
				return;
			}
			
			// The thread culture is captured here and put back in the finally block, whatever the
			// request does.
			System.Globalization.CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

			// Turns the listed date texts into DateTime values.
			DateTime[] formattedDates = GetDaystoSearch();
			// Build Agent Event Filter
			bool searchAgentEvents = this.searchAgentEvents(); 
			// The filter is built even when searchAgentEvents is false; both values go to the
			// controller.
			string agentEventsFilter = buildAgentEventsFilter();

			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Agent Events Filter: {0}", agentEventsFilter);

			// Depends only on whether the queue-list item tagged 81 is checked.
			bool searchQueueEvents = this.searchQueueEvents();

			// Build Queue Agent Event Filter
			string queueAgentGroupEventsFilter = buildQueueAgentGroupEventsFilter();
			// The same queue filter string is used for both the queue search and the agent-group
			// search.
			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Queue Events Filter: {0}", queueAgentGroupEventsFilter);

			bool searchAgentGroupStats = this.searchAgentGroupStats();
			// Logs queueAgentGroupEventsFilter again, because that is the filter passed for
			// agent-group statistics.
			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Agent Group Events Filter: {0}", queueAgentGroupEventsFilter);

			bool searchDateEvents = this.searchDateEvents();
			string optionEventsFilter = buildOptionsEventsFilter();
			jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, "Date Events Filter: {0}", optionEventsFilter);

			// Max Record Count
			int maxRecordCount = (int) numericUpDown_MaxOutputRecordCount.Value;

			try
			{ 
				// The queue filter appears twice in the argument list: once for queue events and
				// once for agent-group statistics.
				Controller.StartACDSearch(aMediaServerList, formattedDates, 
					maxRecordCount, searchAgentEvents, agentEventsFilter,
					searchQueueEvents, queueAgentGroupEventsFilter, searchAgentGroupStats, queueAgentGroupEventsFilter, searchDateEvents, optionEventsFilter);
            }
			catch (Exception ex)
			{
				// The full exception, not just its message, is logged.
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error in search request {0}", ex);
				// The user sees a resource string followed by the exception message.
				System.Windows.Forms.MessageBox.Show(jaltaRen.WinForms.Controls.Inspectors.Common.getString(8480) + "\n\n" + ex.Message ,		
					Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Restores the culture captured before the filters were built.
				System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
			}
		}

		/// <summary>
		/// Prepares the results tab for a new search: clears row filters, switches tabs and starts
		/// the progress animation.
		/// </summary>
		private void State_SearchStarted(object sender, EventArgs e)
		{
			showSearching(true);

			// Clears the row filters on the agent, date, non-ACD-format and queue views so new
			// rows are not hidden by earlier filters.
			this.dataView_ACDParsedAgentEvents.RowFilter = string.Empty;
			this.dataView_ACDParsedDateEvents.RowFilter = string.Empty;
			this.dataView_ACDParsedNonACDFormatEvents.RowFilter = string.Empty;
			this.dataView_ACDParsedQueueAgentGrpEvents.RowFilter = string.Empty;

			// Index 1 is the results page added second in InitializeComponent.
			tabControl_Main.SelectedIndex  = 1;
			this.timer1.Start();
			// The tick handler is detached and attached again each time a search starts.
			this.timer1.Tick-= new EventHandler(timer1_Tick);
			// The preceding removal means the tick handler is attached exactly once, however many
			// searches are started.
			this.timer1.Tick+= new EventHandler(timer1_Tick);
			// Requests a repaint of the control.
			this.Invalidate();
		}

		/// <summary>
		/// Advances the progress bar by one per tick and wraps to the start after reaching Maximum.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// The reset is checked before the assignment; with the default 0–100 range, a tick
			// that sets Value to 100 leaves count at 101, and the next tick resets both to 0 and
			// sets Value to 0.
			if(this.progressBarAdv14.Value == this.progressBarAdv14.Maximum)
			{
				this.progressBarAdv14.Value = this.progressBarAdv14.Minimum;
				this.count = 0;
			}
			// Post-increment writes the current count and then advances it.
			this.progressBarAdv14.Value = count++;
		}

		/// <summary>
		/// Stops the animation, reports the outcome of the search, and clears the searching flag.
		/// </summary>
		private void State_SearchComplete(object sender, TaskCompleteEventArgs e)
		{	
			try
			{
				timer1.Stop();
				// Filling the bar marks completion; the next search's first tick wraps it back to
				// Minimum.
				progressBarAdv14.Value = progressBarAdv14.Maximum;

				/** Search Status **/
				string status = String.Empty;
				// The error text chooses the message: an exact match on the ConstraintException
				// type name gives the read-error message, and any other error gives the no-data
				// message.
				if(e.HasErrors)
				{
					// The comparison is a plain string equality against the whole Errors value.
					if(e.Errors == "System.Data.ConstraintException")
						System.Windows.Forms.MessageBox.Show(Properties.Resources.ErrorReadingSearchResults, Properties.Resources.ACDInspector, 
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else
						System.Windows.Forms.MessageBox.Show( Properties.Resources.NoDataSelectanotherDate, 
							Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				
					jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Critical, "Error Searching: {0}", e.Errors);
				}
				else
				{
					try
					{
						if (e.HasErrors)
						{
							jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Critical, "Merge in Temp DataSet");
						}
						else
						{
							jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Call Begin Update on Grids");
							// The no-data text is written first and then replaced with the
							// search-complete text by the finally blocks.
							status = Properties.Resources.NoDataSelectanotherDate;
							statusBarPanel_SearchStatus.Text = status;

							// Convert.ToBoolean returns false for a missing (null) property, so
							// when the flag is absent no warning is shown.
							if(Convert.ToBoolean(State.DSSearchResult.ExtendedProperties["MaxRecordsSurpassed"]))
							{
								jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Max Records Surpassed");
								System.Windows.Forms.MessageBox.Show(Properties.Resources.SearchResultExceededMaximumPleaseRefine, 
									Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
					catch(System.Exception ex)
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error merging in temp dataset. {0} {1}", ex.Message, ex.StackTrace);
						// Rethrowing sends the exception to the outer catch, which logs it again
						// and shows the error dialog.
						throw ex;
					}
					finally
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Kill the Temp Dataset");
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Call End updat on the grids");
						// The status ends as search-complete whether or not the inner block threw.
						status = Properties.Resources.SearchComplete;
						statusBarPanel_SearchStatus.Text = status;
					}
				}
			}
			catch( Exception ex)
			{													 
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Error Updating Grid: {0} {1}", ex.Message, ex.StackTrace);
				System.Windows.Forms.MessageBox.Show(jaltaRen.WinForms.Controls.Inspectors.Common.getString(8480) + "\n\n" + ex.Message ,		
					Properties.Resources.ACDInspector, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{ 
				// Runs on every path, so the status panel always ends on the search-complete text.
				statusBarPanel_SearchStatus.Text = Properties.Resources.SearchComplete;
			}

			// These two lines sit outside the try, so they run after any handled exception and
			// re-enable Start.
			showSearching(false);
			// This handler is what clears the searching flag that button_StartSearch_Click tests.
			State.Searching = false;
		}

		/// <summary>
		/// Collects the Guid keys of the checked media servers, in list order; the result is empty
		/// when none are checked.
		/// </summary>
		private System.Guid[] mediaServers()
		{
			ArrayList selectedMediaServerList = new ArrayList(); 
									
			foreach(ListViewItem anItem in listView_MediaServers.Items)
			{
				// Only checked items count; highlighting an item without checking it has no
				// effect.
				if(anItem.Checked)
					selectedMediaServerList.Add((System.Guid) anItem.Tag);
			}

			selectedMediaServerList.TrimToSize();
			// ToArray with the Guid type returns an array that can be cast directly to Guid[].
			return (System.Guid[])selectedMediaServerList.ToArray(System.Type.GetType("System.Guid"));
		}

		/// <summary>
		/// Format Dates to be used for searching
		/// </summary>
		private DateTime[] GetDaystoSearch()
		{
			System.Globalization.CultureInfo currentCulture  = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());

			// Passes the item texts in list order, which depends on any sorting applied through
			// column clicks.
			return InspectorsShared.Utilities.FormatDatesForPhoneRecordSearch(listView_Dates.Items.Cast<ListViewItem>().Select(item => item.Text).ToList());
 		}

		/// <summary>
		/// Clears the text criteria and the search results, then reloads the media servers, which
		/// calls loadDefaults to reset the remaining criteria.
		/// </summary>
		private void button_ResetCriteria_Click(object sender, System.EventArgs e)
		{
			// Reset the ACDInspector Criteria and Results Page not clear searching status
			textBox_ACDQueue.Text				= string.Empty;
			textBox_ACDQueueOrAgentGroup.Text	 = string.Empty;
			textBox_AgentID.Text			    = string.Empty;
			textBox_Extension.Text			    = string.Empty;

			// Clear DataGrids
			AgentEventGrid.BeginUpdate();
			QueueAgentGrpEventGrid.BeginUpdate();
			DateEventGrid.BeginUpdate();
			NonACDFormatEventGrid.BeginUpdate();

			// If no result DataSet exists, there is nothing to clear.
			if (State.DSSearchResult != null)
			{
				State.DSSearchResult.Clear();
				// InitDataset is called after Clear, on the same State.
				State.InitDataset();
			}

			AgentEventGrid.EndUpdate();
			QueueAgentGrpEventGrid.EndUpdate();
			DateEventGrid.EndUpdate();
			NonACDFormatEventGrid.EndUpdate();

			// The lists are emptied here; processGetMedieaServers and loadDefaults refill them.
			listView_MediaServers.Items.Clear();
			listView_Dates.Items.Clear();
			listView_QueueEvents.Items.Clear();

			// Refills the server list and runs loadDefaults, which also rebuilds the agent-event
			// and idle-modifier lists.
			processGetMedieaServers();
		}

		/// <summary>
		/// Both stop buttons pass the same reason string to the controller.
		/// </summary>
		private void button_StopSearch2_Click(object sender, System.EventArgs e)
		{
			string aString = "StopSearch button is Clicked!";
			// The reason text is forwarded to Controller.CancelSearch.
			stopSearching(aString);
		}

		private void button_StopSearch1_Click(object sender, System.EventArgs e)
		{
			string aString = "StopSearch button is Clicked!";
			// Same as the other stop button.
			stopSearching(aString);
		}

		/// <summary>
		/// While a search runs, the wait cursor switches back to the default cursor over the stop
		/// button so it reads as clickable; MouseLeave puts the wait cursor back.
		/// </summary>
		private void button_StopSearch1_MouseEnter(object sender, System.EventArgs e)
		{
			if(State.Searching)
				showCursor(false);
		}

		private void button_StopSearch1_MouseLeave(object sender, System.EventArgs e)
		{
			// Restores the wait cursor set for the search.
			if(State.Searching)
				showCursor(true);
		}

		private void button_StopSearch2_MouseLeave(object sender, System.EventArgs e)
		{
			// Same as the first stop button.
			if(State.Searching)
				showCursor(true);
		}

        private void button_StopSearch2_MouseEnter(object sender, System.EventArgs e)
        {
            // Same as the first stop button.
            if (State.Searching)
                showCursor(false);
        }
		
		/// <summary>
		/// Attached to gridView_AgentEvents in InitializeComponent, so the panel is refreshed as
		/// soon as a column filter changes rather than on the next paint.
		/// </summary>
		private void gridView1_ColumnFilterChanged(object sender, System.EventArgs e)
		{
			updatestatusBarFilteredTotals(this.gridView_AgentEvents.RowCount);
		}

		private void gridView3_ColumnFilterChanged(object sender, System.EventArgs e)
		{
			// Attached to gridView_QueueEvents.
			updatestatusBarFilteredTotals(this.gridView_QueueEvents.RowCount);
		}

		private void gridView5_ColumnFilterChanged(object sender, System.EventArgs e)
		{
			// Attached to gridView_DateEvents.
			updatestatusBarFilteredTotals(this.gridView_DateEvents.RowCount);
		}

		private void gridView6_ColumnFilterChanged(object sender, System.EventArgs e)
		{
			// Attached to gridView6, the non-ACD-format view.
			updatestatusBarFilteredTotals(this.gridView6.RowCount);
		}

		private void listView_MediaServers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Shift+D in the media-server list opens a new, modeless Form_Data on each key press.
			if(e.Shift && e.KeyCode == Keys.D)
			{
				System.Windows.Forms.Form aForm = new jaltaRen.WinForms.Controls.Inspectors.Form_Data();
				aForm.Show();
			}
		}

		/// <summary>
		/// Asks the controller to cancel, then sets the buttons from the current value of
		/// State.Searching; if that flag is still true, the stop buttons remain enabled.
		/// </summary>
		private void stopSearching(string reason)
		{	
			Controller.CancelSearch(reason);
			showSearching(State.Searching);
		}

		/// <summary>
		/// Writes the given text to the first status panel; State_ACDStatusUpdate is its caller.
		/// </summary>
		private void OnReplayCurrentStreamTime(string status)
		{
			statusBarPanel_SearchStatus.Text = status;
		}

		private void updatestatusBarFilteredTotals(int total)
		{
			// Produces text of the form FilteredRecords: 42, with the label taken from resources.
			statusBarPanel_FilteredRecords.Text = Properties.Resources.FilteredRecords + ": " + total.ToString();
			
		}

		/// <summary>
		/// Returns true only when no agent-event item is checked; with three items and one checked,
		/// the loop stops at that item and returns false.
		/// </summary>
		private bool searchAgentEvents()
		{
			bool searchSelected = true;
			foreach (ListViewItem lv in listView_AgentEvents.Items)
			{
				if (lv.Checked)
				{
					searchSelected = false;
					break;
				}
			}

            return searchSelected;
		}

		private bool searchQueueEvents()
		{
			// True when every item tagged 81 is unchecked, and also when no item carries that tag,
			// because All is true on an empty sequence; each Tag must hold a boxed int for the
			// cast.
			return listView_QueueEvents.Items.Cast<ListViewItem>().Where(lv => (int)lv.Tag == 81).All(lv => !lv.Checked);
		}

		/// <summary>
		/// Scans the queue list, not a separate date list, and returns false as soon as the item
		/// tagged 82 is found checked.
		/// </summary>
		private bool searchDateEvents()
		{
			bool searchSelected = true;
			foreach(ListViewItem lv in listView_QueueEvents.Items)
			{
				if((int)lv.Tag == 82 && lv.Checked)
				{
					searchSelected = false;
					break;
				}
			}

			return searchSelected;
		}
		
		/// <summary>
		/// Same pattern as searchDateEvents, for the item tagged 75.
		/// </summary>
		private bool searchAgentGroupStats()
		{
			bool searchSelected = true;
			foreach(ListViewItem lv in listView_QueueEvents.Items)
			{
				if((int)lv.Tag == 75 && lv.Checked)
				{
					searchSelected = false;
					break;
				}
			}
			return searchSelected;
		}

		/// <summary>
		/// Builds a DataView-style expression for agent events from the checked event types, the
		/// line range, text boxes, idle modifiers and the time range.
		/// </summary>
		private string buildAgentEventsFilter()
		{
			int countOfItemsSelected = 0;

			System.Text.StringBuilder aStringBuilder = new System.Text.StringBuilder();
			
			// Every clause after this one is joined with AND, so only rows whose FKReturnCode is 1
			// can match.
			aStringBuilder.Append("FKReturnCode = 1");
			
			foreach (ListViewItem lv in listView_AgentEvents.Items)
			{
				if (lv.Checked)
				{
					// The first checked item opens the parenthesis and later ones add OR terms;
					// with tags 5 and 7 checked the text becomes " AND (FKFunctionCode = 5 OR
					// FKFunctionCode = 7)".
					if (countOfItemsSelected == 0)
					{
						aStringBuilder.Append(" AND (FKFunctionCode = " + lv.Tag);
					}
					else if (countOfItemsSelected > 0)
					{
						aStringBuilder.Append(" OR FKFunctionCode = " + lv.Tag);
					}

					countOfItemsSelected++;
				}
			}

			// With nothing checked, the clause FKFunctionCode < 0 is used in place of an empty
			// parenthesis.
			if (countOfItemsSelected == 0)
			{
				aStringBuilder.Append(" AND FKFunctionCode < 0");
			}
			else
			{
				// Closes the parenthesis opened by the first checked item.
				aStringBuilder.Append(")");
			}

			// checkWildCardTextBox supplies the text appended for the AgentID column.
			aStringBuilder.Append(jaltaRen.WinForms.Controls.Inspectors.Common.checkWildCardTextBox(textBox_AgentID, "AgentID"));
			int lineLowerLimit = (int) numericUpDown_LineNumbers_Start.Value;
			int lineUpperLimit = (int) numericUpDown_LineNumbers_End.Value;
			// With the defaults of -1 and 99 this adds " AND LineNumber >= -1 AND LineNumber <=
			// 99".
			aStringBuilder.Append(" AND LineNumber >= " + lineLowerLimit.ToString() + " AND LineNumber <= " + lineUpperLimit.ToString());

			// Extension and queue both filter the ExtnQueueID column.
			if (textBox_Extension.Text != string.Empty || textBox_ACDQueue.Text != string.Empty)
			{
				bool wasSet = false;
				if (textBox_Extension.Text != string.Empty)
				{
					wasSet = true;
					aStringBuilder.Append(jaltaRen.WinForms.Controls.Inspectors.Common.checkWildCardTextBox(textBox_Extension, "ExtnQueueID"));
				}
				if (textBox_ACDQueue.Text != string.Empty)
				{
					if (wasSet == true)
					{
						// When an extension clause was already added, the queue clause is built
						// with a third argument of true.
						aStringBuilder.Append(jaltaRen.WinForms.Controls.Inspectors.Common.checkWildCardTextBox(textBox_ACDQueue, "ExtnQueueID", true));
					}
					else
					{
						aStringBuilder.Append(jaltaRen.WinForms.Controls.Inspectors.Common.checkWildCardTextBox(textBox_ACDQueue, "ExtnQueueID"));
					}
				}
			}

			// Each unchecked modifier excludes its key; with every modifier checked, as
			// loadDefaults leaves them, no clause is added.
			foreach (ListViewItem lv in listView_IdleEventModifiers.Items)
			{
				if (!lv.Checked)
				{
					aStringBuilder.Append(" AND FKIdleModifier <> " + lv.Tag);
				}
			}
			
			// The picker values are written with the invariant culture's DateTime.ToString inside #
			// delimiters, so the date part of each picker value is part of the literal.
			aStringBuilder.Append(" AND RecordTime >= #" + dateTimePicker_TimeRanges_Start.Value.ToString(CultureInfo.InvariantCulture) + "# AND RecordTime <= #" + dateTimePicker_TimeRanges_End.Value.ToString(CultureInfo.InvariantCulture) + "#");
			// The finished string is logged and passed unchanged to the controller.
			return aStringBuilder.ToString();
		}

		/// <summary>
		/// Builds the filter for queue and agent-group events from the queue text box, the numeric
		/// ranges, the waiting-time ranges and the time range.
		/// </summary>
		private string buildQueueAgentGroupEventsFilter()
		{
			System.Text.StringBuilder aStringBuilder = new System.Text.StringBuilder();

			// As in the agent filter, every clause is joined with AND onto a FKReturnCode = 1
			// base.
			aStringBuilder.Append("FKReturnCode = 1");
			
			// An empty queue text box adds no QueueID clause.
			if (textBox_ACDQueueOrAgentGroup.Text != string.Empty)
			{
				aStringBuilder.Append(jaltaRen.WinForms.Controls.Inspectors.Common.checkWildCardTextBox(textBox_ACDQueueOrAgentGroup, "QueueID"));
			}

			// With the defaults this adds " AND AgentsAvailable >= 0 AND AgentsAvailable <= 999".
			aStringBuilder.Append(" AND AgentsAvailable >= " + numericUpDown_AgentsAvailable_Start.Value.ToString() + " AND AgentsAvailable <= " + numericUpDown_AgentsAvailable_End.Value.ToString());
			aStringBuilder.Append(" AND CallsWaiting >= " + numericUpDown_LocalCallsWaiting_Start.Value.ToString() + " AND CallsWaiting <= " + numericUpDown_LocalCallsWaiting_End.Value.ToString());
			aStringBuilder.Append(" AND RemoteCallsWaiting >= " + numericUpDown_RemoteCallsWaiting_Start.Value.ToString() + " AND RemoteCallsWaiting <= " + numericUpDown_RemoteCallsWaiting_End.Value.ToString());
			// Both ends of the waiting range go through getNumberSeconds, so the column is
			// compared against the numbers it returns.
			aStringBuilder.Append(" AND LongestWaiting >= " + jaltaRen.WinForms.Controls.Inspectors.Common.getNumberSeconds(this.dateTimePicker_LocalLongestWaiting_Start.Value).ToString() + " AND LongestWaiting <= " + jaltaRen.WinForms.Controls.Inspectors.Common.getNumberSeconds(this.dateTimePicker_LocalLongestWaiting_End.Value).ToString());
			aStringBuilder.Append(" AND RemoteLongestWaiting >= " + jaltaRen.WinForms.Controls.Inspectors.Common.getNumberSeconds(dateTimePicker_RemoteLongestWaiting_Start.Value).ToString() + " AND RemoteLongestWaiting <= " + jaltaRen.WinForms.Controls.Inspectors.Common.getNumberSeconds(dateTimePicker_RemoteLongestWaiting_End.Value).ToString());

			// Uses the same time-range clause as the agent and option filters.
			aStringBuilder.Append(" AND RecordTime >= #" + dateTimePicker_TimeRanges_Start.Value.ToString(CultureInfo.InvariantCulture) + "# AND RecordTime <= #" + dateTimePicker_TimeRanges_End.Value.ToString(CultureInfo.InvariantCulture) + "#");
			return aStringBuilder.ToString();
		}

		/// <summary>
		/// The date-event filter is the return-code clause plus the shared time-range clause.
		/// </summary>
		private string buildOptionsEventsFilter()
		{
			System.Text.StringBuilder aStringBuilder = new System.Text.StringBuilder();

			aStringBuilder.Append("FKReturnCode = 1");						

			aStringBuilder.Append(" AND RecordTime >= #" + dateTimePicker_TimeRanges_Start.Value.ToString(CultureInfo.InvariantCulture) + "# AND RecordTime <= #" + dateTimePicker_TimeRanges_End.Value.ToString(CultureInfo.InvariantCulture) + "#");

			return aStringBuilder.ToString();
		}

		/// <summary>
		/// Returns only the clause FKReturnCode &lt;&gt; 1, the complement of the base clause used
		/// by the other filters.
		/// </summary>
		private string buildExceptionEventsFilter()
		{
			System.Text.StringBuilder aStringBuilder = new System.Text.StringBuilder();

			aStringBuilder.Append("FKReturnCode <> 1");
			
			bool errorRecords = this.checkBox_ErrorRecords.Checked;

            bool infoRecords = this.checkBox_InformationRecords.Checked;

            return aStringBuilder.ToString();
		}

		/// <summary>
		/// Enables either the stop buttons (while searching) or every other action button
		/// (otherwise); the two groups are never enabled at the same time.
		/// </summary>
		private void showSearching(bool searching)
		{
			if(searching)
			{
				showCursor(true);
				button_StartSearch.Enabled	= false;
				button_ResetCriteria.Enabled		= false;
				button_SaveSearch.Enabled			= false;
				button_SelectDates.Enabled			= false;
				button_DeleteDates.Enabled			= false;

				button_StopSearch1.Enabled			= true;
				button_StopSearch2.Enabled			= true;
			}
			else
			{
				showCursor(false);
				button_StartSearch.Enabled	= true;
				button_ResetCriteria.Enabled		= true;
				button_SaveSearch.Enabled			= true;
				button_SelectDates.Enabled		= true;
				button_DeleteDates.Enabled		= true;	

				button_StopSearch1.Enabled			= false;
				button_StopSearch2.Enabled			= false;
			}
		}

		/// <summary>
		/// Resets every criterion; the order matters because the lists must be populated before
		/// their items can be checked.
		/// </summary>
		private void loadDefaults()
		{
			jaltaRen.WinForms.Controls.Inspectors.Common.logMessage("Loading Defaults");
			// Marks the control busy; State_GetMediaServersComplete clears this in its finally
			// block.
			showSearching(true);
			listViewUI();
			// Rebuilds the agent-event and queue lists from the function-code lookup table.
			populateFunctionCodeLookup();
			populateIdleModifyLookup();
			setAgentInformationCriteria();
			// Checks every agent event; the line-number picker was already set to -1 and disabled
			// just above.
			setAgentEventCriteria();
			setIdleEventModifier();
			setQueueEvent();
			setAgentInformation();
			setCallWaitingSettings();
			setTimeFields();
			setExceptionRecords();
			setOutputRecordCount();
			// Attaches the ItemCheck handler last, so the default checking above does not trigger
			// it on the first load.
			AddHandlerforChangedEvent();
		}

		/// <summary>
		/// Unchecks all servers, then checks the only one when exactly one exists, so a
		/// single-server setup is ready to search.
		/// </summary>
		private void listViewUI()
		{
			foreach (ListViewItem lv in listView_MediaServers.Items)
			{
				if (lv.Checked)
					lv.Checked = false;
			}

			if (listView_MediaServers.Items.Count == 1)
			{
				listView_MediaServers.Items[0].Checked = true;
			}
		}

		/// <summary>
		/// Splits the function-code lookup rows between the two lists by key: keys 75, 81, 82 and
		/// 98 to 101 go to the queue list, and all others go to the agent list.
		/// </summary>
		private void populateFunctionCodeLookup()
		{
            // BeginUpdate suppresses redraws while the lists are rebuilt.
            listView_QueueEvents.BeginUpdate();
            listView_AgentEvents.BeginUpdate();
			listView_QueueEvents.Items.Clear();
			listView_AgentEvents.Items.Clear();

            foreach (jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.DSDataAnalysis.ACDFunctionCodeLookupRow row in State.DSSearchResult.ACDFunctionCodeLookup.Rows)
			{
				ListViewItem lv = new ListViewItem();
				// The key stored in Tag is what the search helpers cast to int and the filter
				// builders append as text.
				lv.Tag = row.PKey;
				lv.Text = row.Description;

				if (row.PKey == 75 || row.PKey == 81 ||
					row.PKey == 82 || 
					row.PKey == 98 || row.PKey == 99 || 
					row.PKey == 100 || row.PKey == 101)
				{
					listView_QueueEvents.Items.Add(lv);
				}
				else
				{
					listView_AgentEvents.Items.Add(lv);
				}
			}
            // Both lists redraw once here.
            listView_QueueEvents.EndUpdate();
            listView_AgentEvents.EndUpdate();
		}

		/// <summary>
		/// Fills the idle-modifier list from its lookup table, with the key in Tag and the
		/// description as the text.
		/// </summary>
		private void populateIdleModifyLookup()
		{
			listView_IdleEventModifiers.BeginUpdate();
			listView_IdleEventModifiers.Items.Clear();
			foreach(jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.DSDataAnalysis.ACDIdleModifierLookupRow row in State.DSSearchResult.ACDIdleModifierLookup.Rows)
			{
				ListViewItem lv = new ListViewItem();
				lv.Tag = row.PKey;
				lv.Text = row.Description;
				listView_IdleEventModifiers.Items.Add(lv);
			}
			listView_IdleEventModifiers.EndUpdate();
		}

		/// <summary>
		/// Every picker gets the same date, the DateTimePicker's default minimum, so only the time
		/// of day differs between start and end values.
		/// </summary>
		private void setTimeFields()
		{
			// The waiting and time-range pickers default to the whole day, midnight through
			// 23:59:59.
			dateTimePicker_LocalLongestWaiting_Start.Value	= new DateTime(1753,  1, 1,  0,  0,  0, 0);
			dateTimePicker_RemoteLongestWaiting_Start.Value	= new DateTime(1753,  1, 1,  0,  0,  0, 0);
			dateTimePicker_LocalLongestWaiting_End.Value	= new DateTime(1753,  1, 1, 23, 59, 59, 0);
			dateTimePicker_RemoteLongestWaiting_End.Value	= new DateTime(1753,  1, 1, 23, 59, 59, 0);
			dateTimePicker_TimeRanges_Start.Value			= new DateTime(1753,  1, 1,  0,  0,  0, 0);
			dateTimePicker_TimeRanges_End.Value				= new DateTime(1753,  1, 1, 23, 59, 59, 0);
		}

		private void setAgentInformationCriteria()
		{
			// -1 is allowed because InitializeComponent sets this picker's Minimum to -1.
			numericUpDown_LineNumbers_Start.Value   = -1;
			// Disabled together with the -1 value, matching the state
			// listView_AgentEvents_ItemCheck sets when a line-less event type is checked.
			numericUpDown_LineNumbers_Start.Enabled = false;
			// 99 is the picker's Maximum.
			numericUpDown_LineNumbers_End.Value		= 99;
		}

		/// <summary>
		/// Checking Select All already checks every item through its CheckedChanged handler, so the
		/// loop then finds nothing left to change.
		/// </summary>
		private void setAgentEventCriteria()
		{
			//turn all results checkboxes on
			checkBox_AgentEvents_SelectAll.Checked = true;
			foreach (ListViewItem lv in listView_AgentEvents.Items)
			{
				if (!lv.Checked)
					lv.Checked = true;
			}
		}

		/// <summary>
		/// With every modifier checked, buildAgentEventsFilter adds no FKIdleModifier exclusions.
		/// </summary>
		private void setIdleEventModifier()
		{
			//turn all idle event modifiers on
			foreach (ListViewItem lv in listView_IdleEventModifiers.Items)
			{
				if (!lv.Checked)
					lv.Checked = true;
			}
		}

		/// <summary>
		/// Queue items are created unchecked by populateFunctionCodeLookup, and this loop writes
		/// false only to items that are already unchecked, so all three queue-search flags start as
		/// true.
		/// </summary>
		private void setQueueEvent()
		{
			foreach (ListViewItem lv in listView_QueueEvents.Items)
			{
				if (!lv.Checked)
					lv.Checked = false;
			}
		}

		/// <summary>
		/// 0 to 999 covers the picker's full range.
		/// </summary>
		private void setAgentInformation()
		{
			numericUpDown_AgentsAvailable_Start.Value = 0;
			numericUpDown_AgentsAvailable_End.Value   = 999;
		}

		/// <summary>
		/// 0 to 999 covers each picker's full range.
		/// </summary>
		private void setCallWaitingSettings()
		{
			numericUpDown_LocalCallsWaiting_Start.Value	 = 0;
			numericUpDown_RemoteCallsWaiting_Start.Value = 0;
			numericUpDown_LocalCallsWaiting_End.Value	 = 999;
			numericUpDown_RemoteCallsWaiting_End.Value	 = 999;
		}

		private void setExceptionRecords()
		{
			// Both boxes start checked, as in InitializeComponent.
			checkBox_ErrorRecords.Checked		= true;
			checkBox_InformationRecords.Checked = true;
		}

		private void setOutputRecordCount()
		{
			// Matches the designer default, well under the 500000 Maximum.
			numericUpDown_MaxOutputRecordCount.Value = 10000;
		}

		/// <summary>
		/// Add Handler to AgentEvent ItemCheck
		/// </summary>
		private void AddHandlerforChangedEvent()
		{
			// Each call adds one more subscription, since nothing here removes an earlier one.
			listView_AgentEvents.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(listView_AgentEvents_ItemCheck);
		}

		/// <summary>
		/// Handles the ACD status update
		/// </summary>
		private void State_ACDStatusUpdate(object sender, ACDStatusUpdateEventArgs e)
		{
			// InProgress produces "Started : <short time>" followed by a tab, Pending produces the
			// waiting text, and any other status produces an empty string that clears the panel.
			System.Text.StringBuilder playCurTime = new System.Text.StringBuilder();

			if (e.CheckStatusResponse.ItemStatus == WorkItemStatus.InProgress)
			{
				playCurTime.Append(Properties.Resources.StartedString + " : ");
				playCurTime.Append(e.CheckStatusResponse.CreatedTime.ToShortTimeString());
				playCurTime.Append("\t");
			}
			else if (e.CheckStatusResponse.ItemStatus == WorkItemStatus.Pending)
			{
				playCurTime.Append(Properties.Resources.WaitingForStatus + "...");
			}

			OnReplayCurrentStreamTime(playCurTime.ToString());
		}

		/// <summary>
		/// Brackets bulk changes to the result data: StartUpdate suspends painting on the grids,
		/// views and media-server lookups and rebinds them to State; EndUpdate resumes painting in
		/// a matching order.
		/// </summary>
		private void State_DataUpdate(object send, DataUpdateEventArgs e)
		{
			// A single event may carry both flags, in which case binding and resuming happen in
			// one call.
			if(e.StartUpdate)
			{
				AgentEventGrid.BeginUpdate();
				QueueAgentGrpEventGrid.BeginUpdate();
				DateEventGrid.BeginUpdate();
				NonACDFormatEventGrid.BeginUpdate();

				this.gridView_AgentEvents.BeginUpdate();
				this.gridView_DateEvents.BeginUpdate();
				this.gridView_QueueEvents.BeginUpdate();
				this.gridView6.BeginUpdate();

				this.repositoryItemLookUpEdit14.BeginUpdate();
				this.repositoryItemLookUpEdit15.BeginUpdate();
				this.repositoryItemLookUpEdit16.BeginUpdate();
				this.repositoryItemLookUpEdit17.BeginUpdate();

				// Rebinding inside the update bracket lets the grids switch to new tables without
				// intermediate repaints.
				bindDataSources();
			}

			// Every BeginUpdate above needs a matching EndUpdate, or the grids stay frozen.
			if(e.EndUpdate)
			{
				this.gridView_AgentEvents.EndUpdate();
				this.gridView_DateEvents.EndUpdate();
				this.gridView_QueueEvents.EndUpdate();
				this.gridView6.EndUpdate();

				AgentEventGrid.EndUpdate();
				QueueAgentGrpEventGrid.EndUpdate();
				DateEventGrid.EndUpdate();
				NonACDFormatEventGrid.EndUpdate();

				this.repositoryItemLookUpEdit17.EndUpdate();
				this.repositoryItemLookUpEdit14.EndUpdate();
				this.repositoryItemLookUpEdit15.EndUpdate();
				this.repositoryItemLookUpEdit16.EndUpdate();
			}
		}


		/// <summary>
		/// Subscribes the six State events; Initialize must run before any state task starts, or
		/// its events are missed.
		/// </summary>
		private void hookUpEvents()
		{
			State.GetMediaServersStarted += new System.EventHandler(this.State_GetMediaServersStarted);
			State.GetMediaServersComplete += new InspectorsState.TaskCompleteHandler(this.State_GetMediaServersComplete);
			State.SearchStarted += new System.EventHandler(this.State_SearchStarted);
			State.SearchComplete += new InspectorsState.TaskCompleteHandler(this.State_SearchComplete);
			State.ACDStatusUpdate += new InspectorsState.ACDStatusUpdateHandler(this.State_ACDStatusUpdate);
			State.DataUpdate += new InspectorsState.DataUpdateHandler(this.State_DataUpdate);
		}

		/// <summary>
		/// Removing works with new delegate instances because delegates compare equal when they
		/// share the same target and method.
		/// </summary>
		private void unHookEvents()
		{
			State.GetMediaServersStarted -= new System.EventHandler(this.State_GetMediaServersStarted);
			State.GetMediaServersComplete -= new InspectorsState.TaskCompleteHandler(this.State_GetMediaServersComplete);
			State.SearchStarted -= new System.EventHandler(this.State_SearchStarted);
			State.SearchComplete -= new InspectorsState.TaskCompleteHandler(this.State_SearchComplete);
			State.ACDStatusUpdate -= new InspectorsState.ACDStatusUpdateHandler(this.State_ACDStatusUpdate);
			State.DataUpdate -= new InspectorsState.DataUpdateHandler(this.State_DataUpdate);
		}

		/// <summary>
		/// A Line Numbers control was to be disabled if no FKFunctionCode is greter that 100 and less than 
		/// 300 was slected since idle event, eg. RetrieveStateCode received, answering a call, will have 
		/// a FKFunctionCode between 100 and 299. For agent events, some of them, eg, absent/pause/unpause/logoff
		/// will still receive lineNumber of -1. The rest of them is expected to receive LineNumber with value
		/// so LineNumbers control must be enalbed. This method will take care of this.
		/// 
		/// This function should honor the above tirem also that FKFunctionCode is greter that 300 and FK less
		/// than 400. Currentlye in AutomatedSlotFreed this LineNumbers are expected to be -1. Since in the 
		/// future there may be a control program slot which can be assigned to agent calls while AutomatedSlotFreed
		/// are not, as it stands now, this is ok. But if in the future a naming control program controll slot
		/// input those FKFunctionCode will share the same range of this agent events FKFunctionCode. In this 
		/// case the UI list must has a "Controlled Slot Freed" and the name is "Automated Slot Freed".
        /// </summary>
		private void listView_AgentEvents_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the item's state changes, so the item being toggled is judged
			// by e.NewValue and every other item by its current Checked value.
			bool setLineNumberControl = false;
			foreach (ListViewItem lv in listView_AgentEvents.Items) 
			{
				// The key is read as a character code; Char.IsLower is true when that code is a
				// lowercase letter, and keys 300 and 301 are matched explicitly.
				char functionCode = Convert.ToChar(lv.Tag);
				if (Char.IsLower(functionCode) || functionCode == 301 
					|| functionCode == 300) 
				{
					if (lv.Index == e.Index) 
					{
						if (e.NewValue == CheckState.Checked) 
						{
							setLineNumberControl = true;
							break;
						}
					} 
					else 
					{
						if (lv.Checked) 
						{
							setLineNumberControl = true;
							break;
						}
					}
				}
			}

			// When no matching item will be checked, the line range starts at 0 and the user may
			// edit it; otherwise it is forced to -1 and locked.
			if (setLineNumberControl == false) 
			{
				numericUpDown_LineNumbers_Start.Value = 0;
				numericUpDown_LineNumbers_Start.Enabled = true;
			} 
			else 
			{
				// Checking, for example, the item tagged 300 sets the start to -1 and disables the
				// picker.
				numericUpDown_LineNumbers_Start.Value = -1;
				numericUpDown_LineNumbers_Start.Enabled = false;
			}
		}

		/// <summary>
		/// Sets the cursor for this control and its children.
		/// </summary>
		private void showCursor(bool waiting)
		{
			if(waiting)
				Cursor = System.Windows.Forms.Cursors.WaitCursor;
			else
				Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void listView_AgentEvents_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

        private void linkLabel_ShowSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the link click to the controller.
            this.Controller.OnShowSearchClicked();
        }
	}
}
