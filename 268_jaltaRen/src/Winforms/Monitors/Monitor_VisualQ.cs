/*
 * Shows two Xceed grids of calls, one read as queued calls and one as abandoned calls, inside a
 * monitor built on MonitorBase. The constructor builds the designer controls and points the shared
 * drag helper at this monitor's icon list. It also makes closing the monitor close any callback
 * monitors hosted in the second split panel. Both grids share one context menu, so the print and
 * properties handlers use the menu's source control to pick a grid. RefreshMonitor asks the
 * real-time client to refresh each displayed queue. Dispose detaches this monitor from timers,
 * events, registrations and the controller before releasing the designer components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Xceed.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using StateChangedEventHandler = Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler;

using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;

using ZENVAFENMonitors = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Collections;
using ApplicationBlockExtensions = jaltaRen.ApplicationBlockExtensions;

namespace jaltaRen.WinForms.Monitors {
    public partial class Monitor_VisualQ : MonitorBase {

        /// <summary>
        /// Fixed identifiers parsed once when the type is initialized and shared by every instance;
        /// Guid.Parse would throw there, not at use, if the text were not a valid Guid.
        /// </summary>
        private static readonly Guid mQueueCallsAlarms = Guid.Parse("BA2BDC7B-83B7-4E5C-BEF9-F92C8334E577");
        private static readonly Guid mAbandonedCallsAlarms = Guid.Parse("FED91C68-25A3-4DB7-93B7-3B82A2A0C706");

        /// <summary>
        /// One shared helper from GetInstance, not owned by this monitor; the constructor points
        /// its Imagelist at this monitor's icons, and Dispose checks whether it still does before
        /// releasing them.
        /// </summary>
        private readonly jaltaRen.Graphics.ImageListDrag mImageListDrag;
        private bool mIsInitializing;
        /// <summary>
        /// Timed helpers for each grid; Dispose checks them for null, so a monitor can be disposed
        /// whether or not they were ever created.
        /// </summary>
        private ZENVAFENMonitors.Reusable.TimedTrawler mUpdateTimerQueuedCallsTrawler;
        private ZENVAFENMonitors.Reusable.TimedTrawler mUpdateTimerAbandonedCallsTrawler;
        /// <summary>
        /// Holds GetPropertyValue as a delegate built once in the constructor, so the same delegate
        /// instance is reused wherever it is passed; readonly, so it cannot be swapped afterwards.
        /// </summary>
        private readonly GetPropertyValueDelegate mGetPropertyValueDelegate;
        private jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.GridGroupTitleLookupManager mQueuedCallsGroupByTitleManager;
        private jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.GridGroupTitleLookupManager mAbandonedCallsGroupbytitleManager;
        /// <summary>
        /// Container for designer-created components; Dispose disposes it as a whole, after first
        /// taking the icon list out of it when the shared drag helper still uses that list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// First grid; the print and properties handlers compare the context menu's source control
        /// with this reference, and any other source is treated as the abandoned-calls grid.
        /// </summary>
        private Xceed.Grid.GridControl queuedCallsGridControl;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataBoundColumn colQueue;
        private Xceed.Grid.DataBoundColumn colQueueMediaServer; 
        private Xceed.Grid.DataBoundColumn colFromAddress;
        private Xceed.Grid.DataBoundColumn colState;
        private Xceed.Grid.DataBoundColumn colPosition;
        private Xceed.Grid.DataBoundColumn colTimeOffered;
        private Xceed.Grid.Column colTotalQueuedTime;
        private Xceed.Grid.DataBoundColumn colName;
        private Xceed.Grid.DataBoundColumn colQueueName;
        private Xceed.Grid.DataBoundColumn colQueueDialable;
        private Xceed.Grid.DataBoundColumn colTransferCount;
        private Xceed.Grid.DataCell celldataRowTemplate1Queue;
        private Xceed.Grid.DataCell celldataRowTemplate1QueueMediaServer;
        private Xceed.Grid.DataCell celldataRowTemplate1FrommAddress;
        private Xceed.Grid.DataCell celldataRowTemplate1State;
        private Xceed.Grid.DataCell celldataRowTemplate1Position;
        private Xceed.Grid.DataCell celldataRowTemplate1TimeOffered;
        private Xceed.Grid.DataCell celldataRowTemplate1TotalQueuedTime;
        private Xceed.Grid.DataCell celldataRowTemplate1DN;
        private Xceed.Grid.DataCell celldataRowTemplate1Name;
        private Xceed.Grid.DataCell celldataRowTemplate1TransferCount;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Queue;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1QueueMediaServer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1FromAddress;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1State;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Position;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TimeOffered;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalQueuedTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DN;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Name;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TransferCount;
        private System.Windows.Forms.ImageList iconImageList;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel countLabel;
        private System.Windows.Forms.ToolStripStatusLabel dialableLabel;
        private PopupMenu popupMenu1;
        private ParentBarItem parentBarItem1;
        private Xceed.Grid.DataBoundColumn colOriginalTimeOffered;
        private Xceed.Grid.Column colTotalTime;
        private Xceed.Grid.DataCell celldataRowTemplate1OriginalTimeOffered;
        private Xceed.Grid.DataCell celldataRowTemplate1TotalTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1OriginalTimeOffered;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalTime;
        private Xceed.Grid.DataBoundColumn colPriority;
        private Xceed.Grid.DataCell celldataRowTemplate1Priority;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Priority;
        private System.Windows.Forms.ToolTip toolTip1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Second grid; Dispose detaches UpdateAlarms from its FirstVisibleRowChanged event, so
        /// that handler is expected to be attached to this grid and not the first.
        /// </summary>
        private Xceed.Grid.GridControl abandonnedCallsGridControl;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private Point mMouseLocation = Point.Empty;
        /// <summary>
        /// Starts as an empty array rather than null, so code that loops over it needs no null
        /// check before any value is assigned.
        /// </summary>
        private string[] mFixedColumns = new string[0];
        /// <summary>
        /// Three column names kept as a readonly reference; the list object itself can still be
        /// changed, only the field cannot be pointed elsewhere.
        /// </summary>
        private readonly IList<string> mHiddenColums = new List<string> {
                                                                            "EstimatedWaitTime",
                                                                            "SupplementalDetails",
                                                                            "ClassificationCodeRequired"
                                                                        };
        /// <summary>
        /// Data views whose ListChanged event has OnDataViewListChanged attached; Dispose removes
        /// that handler from each entry and then empties the list, so any view added here must have
        /// had that handler attached.
        /// </summary>
        private readonly IList<DataView> mListeningList = new List<DataView>();
        /// <summary>
        /// Columns with the suffix 1 repeat the first set of column names and pair with the
        /// dataRowTemplate2 and columnManagerRow2 cells.
        /// </summary>
        private Xceed.Grid.DataBoundColumn colQueue1;
        private Xceed.Grid.DataBoundColumn colQueueMediaServer1;        
        private Xceed.Grid.DataBoundColumn colFromAddress1;
        private Xceed.Grid.DataBoundColumn colState1;
        private Xceed.Grid.DataBoundColumn colPosition1;
        private Xceed.Grid.DataBoundColumn colTimeOffered1;
        private Xceed.Grid.Column colTotalQueuedTime1;
        private Xceed.Grid.DataBoundColumn colDN1;
        private Xceed.Grid.DataBoundColumn colName1;
        private Xceed.Grid.DataBoundColumn colQueueName1;
        private Xceed.Grid.DataBoundColumn colQueueDialable1;
        private Xceed.Grid.DataBoundColumn colTransferCount1;
        private Xceed.Grid.DataBoundColumn colOriginalTimeOffered1;
        private Xceed.Grid.Column colTotalTime1;
        private Xceed.Grid.DataBoundColumn colPriority1;
        private Xceed.Grid.DataCell celldataRowTemplate2Queue;
        private Xceed.Grid.DataCell celldataRowTemplate2QueueMediaServer;
        private Xceed.Grid.DataCell celldataRowTemplate2FromAddress;
        private Xceed.Grid.DataCell celldataRowTemplate2State;
        private Xceed.Grid.DataCell celldataRowTemplate2Position;
        private Xceed.Grid.DataCell celldataRowTemplate2TimeOffered;
        private Xceed.Grid.DataCell celldataRowTemplate2TotalQueuedTime;
        private Xceed.Grid.DataCell celldataRowTemplate2DN;
        private Xceed.Grid.DataCell celldataRowTemplate2Name;
        private Xceed.Grid.DataCell celldataRowTemplate2TransferCount;
        private Xceed.Grid.DataCell celldataRowTemplate2OriginalTimeOffered;
        private Xceed.Grid.DataCell celldataRowTemplate2TotalTime;
        private Xceed.Grid.DataCell celldataRowTemplate2Priority;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Queue;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2QueueMediaServer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2FromAddress;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2State;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Position;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TimeOffered;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TotalQueuedTime;        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2DN;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Name;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TransferCount;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2OriginalTimeOffered;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TotalTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2Priority;
        private Xceed.Grid.DataBoundColumn colTimeAbandoned;
        private Xceed.Grid.Column colTotalAbandonTime;
        private Xceed.Grid.DataCell celldataRowTemplate1TimeAbandoned;
        private Xceed.Grid.DataCell celldataRowTemplate1TotalAbandonTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TimeAbandoned;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalAbandonTime;
        private Xceed.Grid.DataBoundColumn colTimeAbandoned1;
        private Xceed.Grid.Column colTotalAbandonTime1;
        private Xceed.Grid.DataCell celldataRowTemplate2TimeAbandoned;
        private Xceed.Grid.DataCell celldataRowTemplate2TotalAbandonTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TimeAbandoned;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TotalAbandonTime;
        private Xceed.Grid.DataBoundColumn colLastCallbackTime;
        private Xceed.Grid.DataBoundColumn colLastCallbackEmployee;
        private Xceed.Grid.DataCell celldataRowTemplate1LastCallbackTime;
        private Xceed.Grid.DataCell celldataRowTemplate1LastCallbackEmployee;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastCallbackTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1LastCallbackEmployee;
        private Xceed.Grid.DataBoundColumn colLastCallbackTime1;
        private Xceed.Grid.DataBoundColumn colLastCallbackEmployee1;
        private Xceed.Grid.DataCell celldataRowTemplate2LastCallbackTime;
        private Xceed.Grid.DataCell celldataRowTemplate2LastCallbackEmployee;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2LastCallbackTime;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2LastCallbackEmployee;
        private Xceed.Grid.Column colTimeSinceLastCallback;
        private Xceed.Grid.DataCell celldataRowTemplate1TimeSinceLastCallback;        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TimeSinceLastCallback;
        private Xceed.Grid.Column colTimeSinceLastCallback1;
        private Xceed.Grid.DataCell celldataRowTemplate2TimeSinceLastCallback;        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2TimeSinceLastCallback;
        private Xceed.Grid.DataBoundColumn colDNISNumber;
        private Xceed.Grid.DataBoundColumn colDNISName;
        private Xceed.Grid.DataBoundColumn colCollectedDigits;
        private Xceed.Grid.DataBoundColumn colCollectedInfo;
        private Xceed.Grid.DataBoundColumn colHPiQ;
        private Xceed.Grid.DataCell celldataRowTemplate1DNISNumber;
        private Xceed.Grid.DataCell celldataRowTemplate1DNISName;
        private Xceed.Grid.DataCell celldataRowTemplate1CollectedDigits;
        private Xceed.Grid.DataCell celldataRowTemplate1CollectedInfo;
        private Xceed.Grid.DataCell celldataRowTemplate1HPiQ;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DNISNumber;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1DNISName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CollectedDigits;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1CollectedInfo;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HPiQ;
        private Xceed.Grid.DataBoundColumn colDNISNumber1;
        private Xceed.Grid.DataBoundColumn colDNISName1;
        private Xceed.Grid.DataBoundColumn colCollectedDigits1;
        private Xceed.Grid.DataBoundColumn colCollectedInfo1;
        private Xceed.Grid.DataBoundColumn colHPiQ1;
        private Xceed.Grid.DataCell celldataRowTemplate2DNISNumber;
        private Xceed.Grid.DataCell celldataRowTemplate2DNISName;
        private Xceed.Grid.DataCell celldataRowTemplate2CollectedDigits;
        private Xceed.Grid.DataCell celldataRowTemplate2CollectedInfo;
        private Xceed.Grid.DataCell celldataRowTemplate2HPiQ;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2DNISNumber;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2DNISName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2CollectedDigits;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2CollectedInfo;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2HPiQ;
        private Xceed.Grid.DataBoundColumn colIsCallback;
        private Xceed.Grid.DataCell celldataRowTemplate1IsCallback;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1IsCallback;
        private Xceed.Grid.DataBoundColumn colTargetTimeForServiceLevel;
        private Xceed.Grid.DataCell celldataRowTemplate1TargetTimeForServiceLevel;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TargetTimeForServiceLevel;
        private Xceed.Grid.Column colServiceLevelCountDown;
        private Xceed.Grid.DataCell celldataRowTemplate1ServiceLevelCountDown;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ServiceLevelCountDown;
        private DataBoundColumn colQueueReporting;
        private DataCell celldataRowTemplate1QueueReporting;
        private ColumnManagerCell cellcolumnManagerRow1QueueReporting;
        private DataBoundColumn colQueueMediaServerType;
        private DataCell celldataRowTemplate1QueueMediaServerType;
        private ColumnManagerCell cellcolumnManagerRow1QueueMediaServerType;
        private SplitContainer splitContainer2;
        private DataBoundColumn colIsCallback1;
        private DataCell celldataRowTemplate2IsCallback;
        private ColumnManagerCell cellcolumnManagerRow2IsCallback;
        private DataBoundColumn colTargetTimeForServiceLevel1;
        private DataCell celldataRowTemplate2TargetTimeForServiceLevel;
        private ColumnManagerCell cellcolumnManagerRow2TargetTimeForServiceLevel;
        private Xceed.Grid.Column colServiceLevelCountDown1;
        private DataCell celldataRowTemplate2ServiceLevelCountDown;
        private ColumnManagerCell cellcolumnManagerRow2ServiceLevelCountDown;
        private DataBoundColumn colQueueReporting1;
        private DataCell celldataRowTemplate2QueueReporting;
        private ColumnManagerCell cellcolumnManagerRow2QueueReporting;
        private DataBoundColumn colQueueMediaServerType1;
        private DataCell celldataRowTemplate2QueueMediaServerType;
        private ColumnManagerCell cellcolumnManagerRow2QueueMediaServerType;
        /// <summary>
        /// Maps a column key to a pair of names: X is the short resource name and Y the
        /// full one. Some keys use the same resource for both, so short and full text match for
        /// those columns. Keys must be unique, because the initializer throws on a duplicate.
        /// </summary>
        private readonly IDictionary<string, Tuple<string, string>> mColumnMap = new Dictionary<string, Tuple<string, string>> {
                                                                                                                                    {"Position", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.PositionNumber, 
                                                                                                                                        Resources.Columnnames.PositionNumber_Full)},
                                                                                                                                    {"QueueMediaServerType", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.QueueMediaServerType, 
                                                                                                                                        Resources.Columnnames.QueueMediaServerType)},
                                                                                                                                    {"QueueName", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.QueueName1, 
                                                                                                                                        Resources.Columnnames.QueueName1)},
                                                                                                                                    {"Priority", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.Priority, 
                                                                                                                                        Resources.Columnnames.Priority)},
                                                                                                                                    {"TotalQueuedTime", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.TotalQueuedTime, 
                                                                                                                                        Resources.Columnnames.TotalQueuedTime_Full)},
                                                                                                                                    {"OriginalTimeOffered", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.OriginalTimeOffered, 
                                                                                                                                        Resources.Columnnames.OriginalTimeOffered_Full)},
                                                                                                                                    {"TotalTime", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.TotalTime, 
                                                                                                                                        Resources.Columnnames.TotalTime_Full)},
                                                                                                                                    {"TimeOffered", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.TimeOffered, 
                                                                                                                                        Resources.Columnnames.TimeOffered_Full)},
                                                                                                                                    {"TransferCount", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.TransferCount, 
                                                                                                                                        Resources.Columnnames.TransferCount)},
                                                                                                                                    {"Dialable", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.AniContactIdFullName, 
                                                                                                                                        Resources.Columnnames.AniContactIdFullName)},
                                                                                                                                    {"CollectedDigits", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.Subject, 
                                                                                                                                        Resources.Columnnames.Subject)},
                                                                                                                                    {"ServiceLevelCountDown", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.ServiceLevelCountDown, 
                                                                                                                                        Resources.Columnnames.ServiceLevelCountDown_Full)},
                                                                                                                                    {"Name", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.ContactName, 
                                                                                                                                        Resources.Columnnames.ContactName)},
                                                                                                                                    {"DNISNumber", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.ToAddress, 
                                                                                                                                        Resources.Columnnames.ToAddress)},
                                                                                                                                    {"DNISName", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.ToName, 
                                                                                                                                        Resources.Columnnames.ToName)},
                                                                                                                                    {"QueueReporting", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.QueueReporting1, 
                                                                                                                                        Resources.Columnnames.QueueReporting1)},
                                                                                                                                    {"QueueDialable", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.QueueDialable1, 
                                                                                                                                        Resources.Columnnames.QueueDialable1)},
                                                                                                                                    {"CollectedInfo", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.CollectedInfo, 
                                                                                                                                        Resources.Columnnames.CollectedInfo_Full)},
                                                                                                                                    {"TimeSinceLastCallback", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.TimeSinceLastCallback, 
                                                                                                                                        Resources.Columnnames.TimeSinceLastCallback_Full)},
                                                                                                                                    {"RequestExpiry", new Tuple<string, string>(
                                                                                                                                        Resources.Columnnames.RequestTimeAbbreviatedName, 
                                                                                                                                        Resources.Columnnames.RequestTimeFullName)},
                                                                                                                                    {"IsHPiQ", new Tuple<string, string>(Resources.Columnnames.HoldPositionInQueueRes,
                                                                                                                                        Resources.Columnnames.HoldPositionInQueueRes)}
                                                                                                                                  };
        private IEnumerable<Guid> employeeQueueIds;
        /// <summary>
        /// The Closing handler set in the constructor does not use this field; it searches
        /// splitContainer2.Panel2 for every Monitor_CallbackGlobal and closes each one.
        /// </summary>
        private Monitor_CallbackGlobal callbackMonitor;
        private Xceed.Grid.DataCell cell;
        private const string cMediaServerLookUp = "MediaServerLookup";
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label4;


        /// <summary>
        /// Builds the monitor; InitializeComponent must run first because the following lines read
        /// columnManagerRow1 and iconImageList, which it creates, and would hit null references
        /// otherwise.
        /// </summary>
        public Monitor_VisualQ() {
            this.InitializeComponent();
            // Turns sorting on for the first grid's column manager row only; the second grid's row
            // keeps whatever InitializeComponent set.
            this.columnManagerRow1.AllowSort = true;
            this.mImageListDrag = jaltaRen.Graphics.ImageListDrag.GetInstance();
            // Overwrites the shared helper's image list, so with several monitors open the one
            // constructed last owns it; Dispose relies on this when it decides whether to release
            // iconImageList.
            this.mImageListDrag.Imagelist = this.iconImageList;
            // Method-group conversion to the delegate type; the result is stored so a single
            // instance is kept for the monitor's lifetime.
            this.mGetPropertyValueDelegate = GetPropertyValue;
            WorksInAuditorMode(false);
            // On closing, every Monitor_CallbackGlobal found among Panel2's controls is closed,
            // whether zero, one or several; the lambda captures this monitor and is attached to
            // its own event, so it needs no separate detach.
            this.Closing += (sender, args) => splitContainer2.Panel2.Controls.OfType<Monitor_CallbackGlobal>().ForEach(callbackGlobal => callbackGlobal.Close());
        }
       
        /// <summary>
        /// Uses an as cast, so this is null when the controller's state is some other type;
        /// RefreshMonitor and Dispose dereference it directly and so assume it is a VisualQState.
        /// </summary>
        public VisualQState VisualQState { get { return MonitorController.State as VisualQState; } }
        /// <summary>
        /// Same as cast for the controller; the menu handlers and Dispose call through it without a
        /// null check and assume it is a VisualQController.
        /// </summary>
        public VisualQController VisualQController { get { return Controller as VisualQController; } }

        #region Monitor Members
        //Monitor_VisualQ doesn't support adding/removing the devices that getting monitored by using state (since there's no any devices)
        public override bool ShowAddRemoveDevices { get { return false; } }

        /// <summary>
        /// Reported as false to the base class for this monitor type.
        /// </summary>
        public override bool ContainsTimeAlarms { get { return false; } }

        /// <summary>
        /// Asks the real-time client to resend data for each queue currently shown; with no client,
        /// or no displayed queues, nothing is sent and no error is raised.
        /// </summary>
        public void RefreshMonitor()
        {
            IRealTimeClient realTimeClient = RealTimeFactory.GetRealtimeClient();
            // RealTimeFactory can return null, in which case the refresh silently does nothing.
            if (realTimeClient != null) { 
                // A null device list becomes an empty list, so the loop below runs zero times
                // instead of throwing; with three displayed queues it runs three times.
                IList<Guid> DisplayedVisualQs = this.VisualQState.GetDisplayedDevices() ?? new List<Guid>();
                foreach (Guid queue in DisplayedVisualQs) { 
                    // One request per queue Guid, all tagged as visual queue monitor data, so two
                    // displayed queues yield two separate refresh calls.
                    realTimeClient.RefreshMonitor(jaltaRen.Realtime.eDATA_TYPE.VISUAL_QUEUE_MONITOR, queue);
                }
            }
        }

        #endregion

        #region Overrides of MonitorBase

        /// <summary>
        /// Runs the base setup first, then gives both grids the same menu strip; because the strip
        /// is shared, handlers must read SourceControl to learn which grid opened it.
        /// </summary>
        protected override void initContextMenu(ContextMenuStrip menuStrip)
        {
            base.initContextMenu(menuStrip);
            queuedCallsGridControl.ContextMenuStrip = menuStrip;
            abandonnedCallsGridControl.ContextMenuStrip = menuStrip;
            // Attaches OnContextMenuOpening to the strip's Opening event, so it runs every time
            // the menu is about to show on either grid.
            menuStrip.Opening += OnContextMenuOpening;
        }

        /// <summary>
        /// Prints whichever grid opened the context menu; the casts assume the sender is a
        /// ToolStripMenuItem owned by a ContextMenuStrip and throw InvalidCastException otherwise.
        /// </summary>
        protected override void PrintGridItem_Click(object sender, EventArgs args)
        {
            var contextMenu = (ContextMenuStrip)((ToolStripMenuItem)sender).Owner;
            // SourceControl is the control that opened the menu; only a match with the queued grid
            // picks it, every other value, including null, picks the abandoned grid.
            this.VisualQController.Print(ReferenceEquals(contextMenu.SourceControl, this.queuedCallsGridControl) ? queuedCallsGridControl : abandonnedCallsGridControl);
        }

        /// <summary>
        /// Opens the column properties dialog for the grid that opened the menu, passing a flag for
        /// which grid it was and that grid's column collection.
        /// </summary>
        protected override void PropertiesItem_Click(object sender, EventArgs args)
        {
            // Same source-control test as printing: true only when the queued grid opened the
            // menu, so a null or any other source control yields false.
            bool isQueueCall = ReferenceEquals(((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl, this.queuedCallsGridControl);
            GridControl gridControl = isQueueCall ? queuedCallsGridControl : abandonnedCallsGridControl;

            // The flag and the columns passed here always come from the same grid, because both
            // are derived from isQueueCall.
            this.VisualQController.ShowPropertiesDialog(isQueueCall, gridControl.Columns);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; when false, only the base call at
            // the end runs.
            if (disposing)
            {
                // Disposing and then nulling each timed helper means a second Dispose call finds
                // null and skips it instead of disposing it twice.
                if (this.mUpdateTimerAbandonedCallsTrawler != null)
                {
                    mUpdateTimerAbandonedCallsTrawler.Dispose();
                    mUpdateTimerAbandonedCallsTrawler = null;
                }

                if (this.mUpdateTimerQueuedCallsTrawler != null)
                {
                    mUpdateTimerQueuedCallsTrawler.Dispose();
                    mUpdateTimerQueuedCallsTrawler = null;
                }

                // Removing a handler that was never attached is a no-op for C# events, so this
                // line is harmless even if UpdateAlarms was not subscribed.
                abandonnedCallsGridControl.FirstVisibleRowChanged -= UpdateAlarms;

                // Removes both menu handlers from the shared provider instance; the provider
                // outlives this monitor, and while registered it would keep referring to a
                // disposed monitor.
                ApplicationBlockExtensions.UIProcess.ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(VisualQMenuItem);
                ApplicationBlockExtensions.UIProcess.ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(VisualQCommandsMenuItem);

                // Detaches from the state's change event before the controller is closed, so later
                // state changes no longer reach this monitor.
                this.VisualQState.StateChanged -= OnVisualQueueStateChanged;

                // Detaches OnDataViewListChanged from every tracked view and then clears the list,
                // so the views no longer refer back to this monitor.
                this.mListeningList.ForEach(view  => view.ListChanged -= OnDataViewListChanged);
                this.mListeningList.Clear();

                // Detaches from the object model's profile-loading event, reached through a shared
                // path rather than through this monitor, so it can outlive the monitor.
                jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.LoadingProfileStarted -= OnCccObjectModelLoadedProfile;

                // Called after all the listeners above are detached and before the designer
                // components are disposed.
                this.VisualQController.CloseMonitor();

                // components can be null when the designer created no components that needed a
                // container.
                if (this.components != null)
                {
                    // The shared drag instance may still show this icon list for other monitors.
                    if (this.mImageListDrag.Imagelist == this.iconImageList)
                    {
                        // Removing the icon list from the container before disposing it keeps the
                        // list out of the container's Dispose, so the shared drag helper can keep
                        // using it.
                        this.components.Remove(this.iconImageList);
                    }
                    // Disposes every component still in the container; the icon list is included
                    // only when the shared drag helper no longer uses it.
                    this.components.Dispose();
                }
            }
            // The base class cleanup always runs, whether disposing is true or false, and after
            // this monitor's own cleanup.
            base.Dispose(disposing);
        }
    }
}
