using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// A concrete implementation of <see cref="MonitorState"/> used to inform the <see cref="VisualQ"/>
    /// Windows Forms monitor what devices to monitor, how to format it's underlying grid control, what 
    /// to set a monitor's title in the client shell hosting the monitor, etc.
    /// </summary>
    [Serializable]
    [DesignTimeVisible(false)]
    public class VisualQState
        : GridMonitorState
    {
        /// <summary>
        /// These keys name the values in the serialized stream, so renaming one orphans settings
        /// saved under the old key; the misspelt TRANSFERED and doubled GRIDGRID must stay as they
        /// are.
        /// </summary>
        private const string cInvalidBackColor = "INVALIDBACKCOLOR";
        private const string cInvalidForeColor = "INVALIDFORECOLOR";
        private const string cTransferredCallBackColor = "TRANSFEREDCALLBACKCOLOR";
        private const string cTransferredCallForeColor = "TRANSFEREDCALLFORECOLOR";
        private const string cGridColumnStates = "GRIDCOLUMNSTATES";
        private const string cGridColumnManagerHeights = "GRIDCOLUMNMANAGERHEIGHTS";
        private const string cGridScrollBars = "GRIDGRIDSCROLLBARS";
        private const string cGridGroupPanelsVisible = "GRIDGROUPPANELSVISIBLE";
        private const string cGridStyles = "GRIDSTYLES";
        private const string cSplitterPosition = "SPLITTERPOSITION";
        /// <summary>
        /// The stored key says position while the property is CallbackHeight; both sides of
        /// serialization use this constant, so only the string value matters for saved data.
        /// </summary>
        private const string mCallbackPosition = "CALLBACKPOSITION";

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQState"/> class.
        /// </summary>
        /// <param name="statePersistenceProvider">The UI process state persistence mechanism.</param>
        public VisualQState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
            Initialize();
        }

        /// <summary>
        /// For deserialization only, note that user should never create a <see cref="VisualQState"/>
        /// using this constructor.
        /// </summary>
        /// <param name="aSerializationInfo">The serialization info.</param>
        /// <param name="aContext">The serialization context.</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected VisualQState(SerializationInfo aSerializationInfo, StreamingContext aContext)
            : base(aSerializationInfo, aContext)
        {
            // Values missing from an older stream fall back to the defaults given here, such as an
            // empty dictionary or -1, rather than to the values Initialize would set, since this
            // constructor never calls Initialize.
            SerializationInfoHelper info = new SerializationInfoHelper(aSerializationInfo);
            // A stored title wins over the default; it is applied without notification because the
            // object is still being rebuilt and nothing should react yet.
            string monitorTitle = info.GetObject<String>("TITLE");
            if (!string.IsNullOrEmpty(monitorTitle))
            {
                SetTitleWithoutNofity(monitorTitle);
            }
            // The four colours take no default, so a stream without them yields whatever the
            // helper returns for a missing Color.
            InvalidBackColor = info.GetObject<Color>(cInvalidBackColor);
            InvalidForeColor = info.GetObject<Color>(cInvalidForeColor);
            TransferedCallBackColor = info.GetObject<Color>(cTransferredCallBackColor);
            TransferedCallForeColor = info.GetObject<Color>(cTransferredCallForeColor);
            GridColumnStates = info.GetObject<Dictionary<string, Hashtable>>(cGridColumnStates, new Dictionary<string, Hashtable>());
            GridColumnManagerHeights = info.GetObject<Dictionary<string, int>>(cGridColumnManagerHeights, new Dictionary<string, int>());
            GridGridScrollBars = info.GetObject<Dictionary<string, Xceed.Grid.GridScrollBars>>(cGridScrollBars, new Dictionary<string, Xceed.Grid.GridScrollBars>());
            GridGroupPanelsVisible = info.GetObject<Dictionary<string, bool>>(cGridGroupPanelsVisible, new Dictionary<string, bool>());
            GridStyles = info.GetObject<Dictionary<string, System.IO.MemoryStream>>(cGridStyles, new Dictionary<string, System.IO.MemoryStream>());
            // The active grid is never persisted; it starts empty after loading and must be set
            // before any per-grid property is read.
            ActiveGridName = string.Empty;
            // -1 means no saved splitter position, the same value Initialize uses.
            SplitterPosition = info.GetObject<int>(cSplitterPosition, -1);
            // CallbackHeight also uses -1 for no saved height; a freshly constructed state leaves
            // it at 0 because Initialize does not set it.
            CallbackHeight = info.GetObject<int>(mCallbackPosition, -1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQState"/> class.
        /// </summary>
        public VisualQState()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        public VisualQState(Guid taskId)
            : base(taskId)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navGraph">The nav graph.</param>
        public VisualQState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navGraph">The nav graph.</param>
        /// <param name="currentView">The current view.</param>
        public VisualQState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQState"/> class.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        /// <param name="navigationGraph">The navigation graph.</param>
        /// <param name="currentView">The current view.</param>
        /// <param name="navigateValue">The navigation value.</param>
        /// <param name="statePersistence">Defines a state persistence token that an executed command
        /// can return to Smart Client Factory to signal how application
        /// state should be persisted.</param>
        public VisualQState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            Initialize();
        }

        /// <summary>
        /// This override has no setter, so assigning ColumnStates through this type writes to the
        /// base field, which this getter never reads.
        /// </summary>
        public override System.Collections.Hashtable ColumnStates
        {
            get
            {
                // Every per-grid property indexes its dictionary by ActiveGridName, so a grid name
                // with no entry throws KeyNotFoundException here and in the other getters; only
                // GridStyle checks for the key first.
                return GridColumnStates[ActiveGridName];
            }
        }

        /// <summary>
        /// Gets or sets the height of the grid's ColumnManagerRow.
        /// </summary>
        public override int ColumnManagerHeight
        {
            get
            {
                return GridColumnManagerHeights[ActiveGridName];
            }
            set
            {
                // Setting a value adds an entry for the active grid if none exists, so a value
                // must be written before it can be read back.
                GridColumnManagerHeights[ActiveGridName] = value;
            }
        }

        public override Xceed.Grid.GridScrollBars GridScrollBars
        {
            get
            {
                return GridGridScrollBars[ActiveGridName];
            }
            set
            {
                GridGridScrollBars[ActiveGridName] = value;
            }
        }

        public override bool GroupPanelVisible
        {
            get
            {
                return GridGroupPanelsVisible[ActiveGridName];
            }
            set
            {
                GridGroupPanelsVisible[ActiveGridName] = value;
            }
        }

        /// <summary>
        /// Gets/sets the style of the grid that displays the state of the monitor.
        /// </summary>
        public override System.IO.MemoryStream GridStyle
        {
            get
            {
                System.IO.MemoryStream aStyle = null;
                // A grid with no saved style returns null instead of throwing, so the grid can
                // keep its own default look.
                if (GridStyles.ContainsKey(ActiveGridName))
                {
                    aStyle = GridStyles[ActiveGridName];
                }
                return aStyle;
            }


            set
            {
                GridStyles[ActiveGridName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>The color of the back.</value>
        public Color InvalidBackColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the fore.
        /// </summary>
        /// <value>The color of the fore.</value>
        public Color InvalidForeColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the transfered call back.
        /// </summary>
        /// <value>The color of the transfered call back.</value>
        public Color TransferedCallBackColor { get; set; }


        /// <summary>
        /// Gets or sets the color of the transfered call fore.
        /// </summary>
        /// <value>The color of the transfered call fore.</value>
        public Color TransferedCallForeColor { get; set; }

        public IList<Guid> QueueIds
        {
            get
            {
                // The list comes from the displayed devices each time it is read, so it reflects
                // the current selection.
                return GetDisplayedDevices();
            }
        }

        public ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// Helps the monitor implementation (<see cref="VisualQ"/>) 
        /// set appropriate metadata on the monitor state where help is needed to 
        /// set that metadata
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // A new helper is returned on every read, so it keeps no state between calls.
                return new VisualQMonitorHelper();
            }
        }

        /// <summary>
        /// Gets the type of device the monitor implementation is expected to monitor. DeviceTypes.None
        /// when this is not the case.
        /// </summary>
        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.Queue; }
        }

        /// <summary>
        /// Get the list of device types that will be monitored by the visual Q monitor. These device
        /// types are monitored in the order supplied in the returned IList. If the monitoring of 
        /// these types of devices doesn't matter simply return an unsorted list of device types that
        /// this monitor is expected to monitor.
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // Users come before queues because this list sets the order in which device types
                // are monitored.
                return new List<DeviceTypes>() { DeviceTypes.User, this.DisplayedDeviceType };
            }
        }

        /// <summary>
        /// This dictionary is static, so it is shared by every VisualQ monitor in the process and
        /// maps each queue id to its name. Entries are only ever added here, never removed.
        /// </summary>
        public static Dictionary<Guid, string> OpenMonitors { get; private set; }
        public string ActiveGridName { get; set; }
        public Dictionary<string, Hashtable> GridColumnStates { get; set; }
        public Dictionary<string, int> GridColumnManagerHeights { get; set; }
        public Dictionary<string, Xceed.Grid.GridScrollBars> GridGridScrollBars { get; set; }
        public Dictionary<string, bool> GridGroupPanelsVisible { get; set; }
        public Dictionary<string, System.IO.MemoryStream> GridStyles { get; set; }
        public int SplitterPosition { get; set; }
        public int CallbackHeight { get; set; }

        /// <summary>
        /// Sets the initial state of the monitor.
        /// </summary>
        public void InitializeState()
        {
            // The title is set first so a monitor without one shows the default name.
            SetDefaultMonitorTitle();
            if (OpenMonitors == null)
            {
                OpenMonitors = new Dictionary<Guid, string>();
            }

            // Queues already present are skipped, so several monitors showing the same queue never
            // add a duplicate key. FindByPkey must find the id, or reading Name fails.
            foreach (Guid deviceId in GetDisplayedDevices())
            {
                if (!OpenMonitors.ContainsKey(deviceId))
                {
                    OpenMonitors.Add(deviceId, DeviceData.tblConfig_Queue.FindByPkey(deviceId).Name);
                }
            }
        }

        public void UpdateOpenMonitorState()
        {
            // The displayed devices are refreshed before new queues are recorded; queues no longer
            // displayed stay in OpenMonitors.
            ResetDisplayedDevices();
            if (OpenMonitors == null)
            {
                OpenMonitors = new Dictionary<Guid, string>();
            }

            foreach (Guid deviceId in GetDisplayedDevices())
            {
                if (!OpenMonitors.ContainsKey(deviceId))
                {
                    OpenMonitors.Add(deviceId, DeviceData.tblConfig_Queue.FindByPkey(deviceId).Name);
                }
            }
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base writes its values first, and each key here must match one read in the
            // deserialization constructor.
            base.GetObjectData(info, context);
            info.AddValue(cInvalidBackColor, InvalidBackColor);
            info.AddValue(cInvalidForeColor, InvalidForeColor);
            info.AddValue(cTransferredCallBackColor, TransferedCallBackColor);
            info.AddValue(cTransferredCallForeColor, TransferedCallForeColor);
            info.AddValue(cGridColumnStates, GridColumnStates);
            info.AddValue(cGridColumnManagerHeights, GridColumnManagerHeights);
            info.AddValue(cGridScrollBars, GridGridScrollBars);
            info.AddValue(cGridGroupPanelsVisible, GridGroupPanelsVisible);
            info.AddValue(cGridStyles, GridStyles);
            info.AddValue(cSplitterPosition, SplitterPosition);
            info.AddValue(mCallbackPosition, CallbackHeight);
        }

        /// <summary>
        /// Sets the default title of the monitor.
        /// </summary>
        private void SetDefaultMonitorTitle()
        {
            if (string.IsNullOrEmpty(Title))
            {
                Title = MonitorResources.VisualQ;
            }
        }

        private void Initialize()
        {
            // Every per-grid dictionary starts empty, so each grid has to be populated before its
            // values are read.
            GridStyles = new Dictionary<string, System.IO.MemoryStream>();
            GridGroupPanelsVisible = new Dictionary<string, bool>();
            GridGridScrollBars = new Dictionary<string, Xceed.Grid.GridScrollBars>();
            GridColumnManagerHeights = new Dictionary<string, int>();
            GridColumnStates = new Dictionary<string, Hashtable>();

            // System colours are used so the defaults follow the Windows theme, and transferred
            // and invalid calls keep distinct looks.
            TransferedCallForeColor = SystemColors.InfoText;
            TransferedCallBackColor = SystemColors.Info;
            InvalidForeColor = SystemColors.InactiveCaptionText;
            InvalidBackColor = SystemColors.InactiveBorder;
            SplitterPosition = -1;

            SetDefaultMonitorTitle();
        }
        
        /// <summary>
        /// ConversationKey identifies one waiting call in the grid by its queue, offer time, call
        /// id, media server and media type, so a call offered to two queues gives two distinct
        /// keys.
        /// </summary>
        public struct ConversationKey
        {
            private static readonly string mQueueId;
            private static readonly string mTimeOffered;
            private static readonly string mCallId;
            private static readonly string mMediaServerRefId;
            private static readonly string mMediaType;
            
            /// <summary>
            /// Column names are taken once from a new VisualQueueDataTable, so the keys follow any
            /// renaming of those columns.
            /// </summary>
            static ConversationKey()
            {
                jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable visualQTable =
                    new jaltaRen.Application.Data.Configuration.ApplicationData.VisualQueueDataTable();

                mQueueId = visualQTable.QueueIdColumn.ColumnName;
                mTimeOffered = visualQTable.TimeOfferedColumn.ColumnName;
                mCallId = visualQTable.ConversationIdColumn.ColumnName;
                mMediaServerRefId = visualQTable.QueueMediaServerIdColumn.ColumnName;
                mMediaType = visualQTable.QueueMediaServerTypeColumn.ColumnName;
            }

            /// <summary>
            /// Key used to index rows in the grid, which correspond to calls. Use
            /// a Pkey to ensure uniqueness.
            /// </summary>
            /// <param name="xceedCellRow"></param>
            /// <returns></returns>
            public static ConversationKey Create(Xceed.Grid.CellRow xceedCellRow)
            {
                // Each cell is cast directly, so a null or wrongly typed cell value throws an
                // InvalidCastException or NullReferenceException rather than yielding a partial
                // key.
                ConversationKey aConversationKey =
                    new ConversationKey((Guid)xceedCellRow.Cells[mQueueId].Value,
                        (DateTime)xceedCellRow.Cells[mTimeOffered].Value,
                        (string)xceedCellRow.Cells[mCallId].Value,
                        (Guid)xceedCellRow.Cells[mMediaServerRefId].Value,
                        (NodeTypes)xceedCellRow.Cells[mMediaType].Value);

                return aConversationKey;
            }

            /// <summary>
            /// Calling this() sets every auto-property's backing field before assignment, as a
            /// struct constructor requires.
            /// </summary>
            private ConversationKey(Guid queue, DateTime timeOfferedToQueue, string callId, Guid mediaServerRefId, NodeTypes nodeType)
                : this()
            {
                this.Queue = queue;
                this.TimeOfferedToQueue = timeOfferedToQueue;
                this.ConversationId = callId;
                this.MediaServerRefId = mediaServerRefId;
                this.NodeType = nodeType;
            }

            public Guid Queue { get; private set; }
            public Guid MediaServerRefId { get; private set; }
            public DateTime TimeOfferedToQueue { get; private set; }
            public string ConversationId { get; private set; }
            public NodeTypes NodeType { get; private set; }
        }
    }
}
