using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Xml.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Linq;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using Xceed.Grid;
using Elderix.Routing.Workflow.Common.Telephony;
using DataRow = System.Data.DataRow;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;

namespace jaltaRen.WinForms.Monitors
{
    #region Port State

    /// <summary>
    /// The Port State Base
    /// </summary>
    [Serializable]
    public class PortState : GridMonitorState
    {
        /// <summary>
        /// These keys name the entries written by GetObjectData and read back by the serialization
        /// constructor, so renaming one makes earlier saved states load that entry's default
        /// instead.
        /// </summary>
        private const string c_INVALIDBACKCOLOR = "INVALIDBACKCOLOR";
        private const string c_INVALIDFORECOLOR = "INVALIDFORECOLOR";
        private const string c_GRIDCOLUMNSTATES = "GRIDCOLUMNSTATES";
        private const string c_GRIDCOLUMNMANAGERHEIGHTS = "GRIDCOLUMNMANAGERHEIGHTS";
        private const string c_GRIDGRIDSCROLLBARS = "GRIDGRIDSCROLLBARS";
        private const string c_GRIDGROUPPANELSVISIBLE = "GRIDGROUPPANELSVISIBLE";
        private const string c_GRIDSTYLES = "GRIDSTYLES";
        private const string c_SPLITTERPOSITION = "SPLITTERPOSITION";

        /// <summary>
        /// Starts as an empty table so that the first SetPortData call sees zero rows and builds
        /// the table from scratch.
        /// </summary>
        private DataTable m_portMonitorData = new DataTable();

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class.
        /// </summary>
        /// <param name="statePersistenceProvider"></param>
        public PortState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class with the serialized object.
        /// </summary>
        /// <param name="aSerializationInfo">Serialized object</param>
        /// <param name="aContext">Streaming context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected PortState(SerializationInfo aSerializationInfo, StreamingContext aContext)
            : base(aSerializationInfo, aContext)
        {
            // Every entry except the two colours is read with a default, so a saved state that
            // lacks a key still loads with an empty dictionary or a splitter position of -1.
            SerializationInfoHelper info = new SerializationInfoHelper(aSerializationInfo);
            InvalidBackColor = info.GetObject<Color>(c_INVALIDBACKCOLOR);
            InvalidForeColor = info.GetObject<Color>(c_INVALIDFORECOLOR);
            GridColumnStates = info.GetObject<Dictionary<string, System.Collections.Hashtable>>(c_GRIDCOLUMNSTATES,
                new Dictionary<string, System.Collections.Hashtable>());
            GridColumnManagerHeights = info.GetObject<Dictionary<string, int>>(c_GRIDCOLUMNMANAGERHEIGHTS, new Dictionary<string, int>());
            GridGridScrollBars = info.GetObject<Dictionary<string, GridScrollBars>>(c_GRIDGRIDSCROLLBARS, new Dictionary<string, GridScrollBars>());
            GridGroupPanelsVisible = info.GetObject<Dictionary<string, bool>>(c_GRIDGROUPPANELSVISIBLE, new Dictionary<string, bool>());
            GridStyles = info.GetObject<Dictionary<string, MemoryStream>>(c_GRIDSTYLES, new Dictionary<string, MemoryStream>());

            // -1 is the same "not set" value that Initialize uses, so a restored state without a
            // saved splitter behaves like a new one.
            SplitterPosition = info.GetObject<int>(c_SPLITTERPOSITION, -1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class.
        /// </summary>
        public PortState()
        {
            // Every constructor except the serialization one calls Initialize; the serialization
            // constructor sets the same members itself from the saved data.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class.
        /// </summary>
        /// <param name="aTaskId">A task id.</param>
        public PortState(Guid aTaskId)
            : base(aTaskId)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class.
        /// </summary>
        /// <param name="aTaskId">A task id.</param>
        /// <param name="aNavGraph">A navigation graph</param>
        public PortState(Guid aTaskId, string aNavGraph)
            : base(aTaskId, aNavGraph)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class.
        /// </summary>
        /// <param name="aTaskId">A task id.</param>
        /// <param name="aNavGraph">A navigation graph</param>
        /// <param name="aCurrentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        public PortState(Guid aTaskId, string aNavGraph, string aCurrentView)
            : base(aTaskId, aNavGraph, aCurrentView)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PortState"/> class.
        /// </summary>
        /// <param name="aTaskId">A task id.</param>
        /// <param name="aNavigationGraph">A navigation graph</param>
        /// <param name="aCurrentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        /// <param name="aNavigateValue"></param>
        /// <param name="aStatePersistence"></param>
        public PortState(Guid aTaskId, string aNavigationGraph, string aCurrentView, string aNavigateValue,
                          IStatePersistence aStatePersistence)
            : base(aTaskId, aNavigationGraph, aCurrentView, aNavigateValue, aStatePersistence)
        {
            Initialize();
        }

        /// <summary>
        /// Occurs when the refresh hast started.
        /// </summary>
        public event EventHandler<EventArgs> RefreshStarted;

        /// <summary>
        /// Occurs when the refresh is complete.
        /// </summary>
        public event EventHandler<EventArgs> RefreshComplete;

        /// <summary>
        /// Occurs when the server time elapsed.
        /// </summary>
        public event EventHandler<MediaTimeChangedEventArgs> ServerTimeElapsed;


        /// <summary>
        /// Gets the MonitorHelper
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // A new helper is created on every read, so callers should not expect the same
                // instance across calls.
                return new PortMonitorHelper();
            }
        }

        /// <summary>
        /// Gets the DeviceTypes
        /// </summary>
        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                return DeviceTypes.VoiceExtension;
            }
        }

        /// <summary>
        /// The Selected Device Types
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // Trunks are selectable alongside extensions, but only extensions are the
                // displayed type.
                return new List<DeviceTypes> { DisplayedDeviceType, DeviceTypes.Trunk };
            }
        }

        /// <summary>
        /// The Invalid Background color
        /// </summary>
        public Color InvalidBackColor { get; set; }


        /// <summary>
        /// The Invalid Foreground colour
        /// </summary>
        public Color InvalidForeColor { get; set; }

        /// <summary>
        /// Gets or sets the synchronizing object.
        /// </summary>
        /// <value>
        /// The synchronizing object is used to marshall RT event
        /// handlers when interacting with the form. This is done
        /// because RT events are inherently multi-threaded.
        /// </value>
        public ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// The switch time
        /// </summary>
        /// <value>The current switch time.</value>
        public DateTime SwitchTime { get; private set; }

        /// <summary>
        /// Gets or sets the grid column states.
        /// </summary>
        /// <value>The grid column states.</value>
        public Dictionary<string, System.Collections.Hashtable> GridColumnStates { get; set; }

        /// <summary>
        /// Gets or sets the grid column manager heights.
        /// </summary>
        /// <value>The grid column manager heights.</value>
        public Dictionary<string, int> GridColumnManagerHeights { get; set; }

        /// <summary>
        /// Gets or sets the grid grid scroll bars.
        /// </summary>
        /// <value>The grid grid scroll bars.</value>
        public Dictionary<string, GridScrollBars> GridGridScrollBars { get; set; }

        /// <summary>
        /// Gets or sets the grid group panels visible.
        /// </summary>
        /// <value>The grid group panels visible.</value>
        public Dictionary<string, bool> GridGroupPanelsVisible { get; set; }

        /// <summary>
        /// Gets or sets the grid styles.
        /// </summary>
        /// <value>The grid styles.</value>
        public Dictionary<string, MemoryStream> GridStyles { get; set; }

        /// <summary>
        /// Gets or sets the splitter position.
        /// </summary>
        /// <value>The splitter position.</value>
        public int SplitterPosition { get; set; }

        /// <summary>
        /// Gets or sets the active calling record.
        /// </summary>
        /// <value>The active calling record.</value>
        public Guid ActiveCallingRecord { get; set; }

        #region Event Handlers

        /// <summary>
        /// Raises the ServerTimeElapsed Event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        public void OnServerTimeElapsed(object sender, MediaTimeChangedEventArgs e)
        {
            // Only node 1 updates SwitchTime and raises ServerTimeElapsed; events from any other
            // node are ignored.
            if (e.NodeID == 1)
            {
                SwitchTime = e.ACDTime;
                if (ServerTimeElapsed != null)
                {
                    ServerTimeElapsed(this, e);
                }
            }
        }

        /// <summary>
        /// The initialize state
        /// </summary>
        public void InitializeState()
        {
            SetDefaultMonitorTitle();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The get object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first and the keys used here must match the ones read in
            // the serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue(c_INVALIDBACKCOLOR, InvalidBackColor);
            info.AddValue(c_INVALIDFORECOLOR, InvalidForeColor);
            info.AddValue(c_GRIDCOLUMNSTATES, GridColumnStates);
            info.AddValue(c_GRIDCOLUMNMANAGERHEIGHTS, GridColumnManagerHeights);
            info.AddValue(c_GRIDGRIDSCROLLBARS, GridGridScrollBars);
            info.AddValue(c_GRIDGROUPPANELSVISIBLE, GridGroupPanelsVisible);
            info.AddValue(c_GRIDSTYLES, GridStyles);
            // The active calling record, the switch time and the port table are not written here,
            // so they start fresh after a reload.
            info.AddValue(c_SPLITTERPOSITION, SplitterPosition);
        }

        /// <summary>
        /// Handles state changes for extension objects</summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">The event args</param>
        public void OnExtensionStateChanged(object sender, ExtensionStateChangedEventArgs e)
        {
        }

        /// <summary>
        /// Handler for the RefreshStarted event so the UI can be updated
        /// using the SynchronizationObject to ensure smooth UI updates
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        protected void OnRefreshStarted(object sender, EventArgs e)
        {
            // Listeners are raised inside CccObjectModel.Invoke so that handlers touching the form
            // run through the object model rather than directly on the event's thread.
            CccObjectModel.Invoke((MethodInvoker)(() =>
            {
                if (RefreshStarted != null)
                {
                    RefreshStarted(this, e);
                }
            }));

        }

        /// <summary>
        /// Handler for the RefreshComplete event so the UI can be updated
        /// using the SynchronizationObject to ensure smooth UI updates
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        protected void OnRefreshComplete(object sender, EventArgs e)
        {
            CccObjectModel.Invoke((MethodInvoker)(() =>
            {
                if (RefreshComplete != null)
                {
                    RefreshComplete(this, e);
                }
            }));
        }
        #endregion

        public DataTable PortMonitorData
        {
            get { return m_portMonitorData; }
        }
        /// <summary>
        /// The set default title can be protected to allow inheritors to override the default functionality.
        /// </summary>
        private void SetDefaultMonitorTitle()
        {
            // A title that was set or restored is kept; only a null or empty title is replaced by
            // the resource default.
            if (string.IsNullOrEmpty(Title))
            {
                Title = MonitorResources.Port;
            }
        }

        /// <summary>
        /// Keeps the port table in step with the displayed devices: it builds the table on the
        /// first call, then adds rows for new extensions and drops rows for removed ones, leaving
        /// existing rows and their live values untouched.
        /// </summary>
        public DataTable SetPortData()
        {
            // Only extension rows that are accessible and among the displayed devices are used;
            // every live column starts empty, with HuntGroup set to the Invalid line state.
            IList<Guid> devices = GetDisplayedDevices();
            var table = DeviceData.tblConfig_Extension.AsEnumerable()
                           .Where(extConfigRow => DataSetUtil.IsAccessible(extConfigRow) &&
                                                  devices.Contains(extConfigRow.Pkey))
                           .Select(extConfigRow => new
                           {
                               extConfigRow.Pkey,
                               extConfigRow.Name,
                               Dialable = extConfigRow.Reporting,
                               extConfigRow.FKNode,
                               extConfigRow.FKExtensionType,
                               PhoneState=Guid.Empty,
                               MediaServer=string.Empty,       
                               ANI=string.Empty,       
                               DNIS=string.Empty,       
                               Redirect=string.Empty,       
                               HuntGroup= Convert.ToInt32(ePrimeLineState.UNKNOWN),       
                               ExecutingCallflow=string.Empty,       
                               PhoneDisplay=string.Empty,     
                               HuntGroupDialable=string.Empty
                           });
            //Update Ports datatable with the new records if it is first time
            if (m_portMonitorData.Rows.Count == 0)
            {
                // The table's columns come from the anonymous type's properties, so adding or
                // renaming a property in the projection changes the column set. If no device
                // matches, the table stays empty and the next call builds it again.
                m_portMonitorData = table.ToDataTable();
            }
            else
            {
                //Handle Added Ports
                foreach (var portData in table)
                {
                    // The filter puts the Guid in quotes, so each device costs one table scan;
                    // with n devices a refresh does n scans.
                    DataRow[] foundRows = m_portMonitorData.Select(string.Format("pkey = '{0}'", portData.Pkey));
                    if (!foundRows.Any())
                    {
                        // Each column is filled by name and must exist in the table built on the
                        // first call.
                        DataRow newRow = m_portMonitorData.NewRow();
                        newRow["Pkey"] = portData.Pkey;
                        newRow["Name"] = portData.Name;
                        newRow["Dialable"] = portData.Dialable;
                        newRow["FKNode"] = portData.FKNode;
                        newRow["PhoneState"] = portData.PhoneState;
                        newRow["MediaServer"] = portData.MediaServer;
                        newRow["ANI"] = portData.ANI;
                        newRow["DNIS"] = portData.DNIS;
                        newRow["Redirect"] = portData.Redirect;
                        newRow["PhoneDisplay"] = portData.PhoneDisplay;
                        newRow["HuntGroup"] = portData.HuntGroup;
                        newRow["ExecutingCallflow"] = portData.ExecutingCallflow;
                        newRow["FKExtensionType"] = portData.FKExtensionType;
                        newRow["HuntGroupDialable"] = portData.HuntGroupDialable;
                        m_portMonitorData.Rows.Add(newRow);
                    }
                }
                //Handle Deleted Ports and updates
                if (m_portMonitorData.Rows.Count > devices.Count)
                {
                    // A copy of the rows is taken first so that removing rows does not change the
                    // collection being looped over.
                    DataRow[] rows = m_portMonitorData.Select();
                    foreach (var row in rows.ToList())
                    {
                        if (!devices.Contains((Guid)row["Pkey"]))
                        {
                            m_portMonitorData.Rows.Remove(row);
                        }
                    }
                }
            }
            return m_portMonitorData;
        }


        /// <summary>
        /// Perform the generic initialization functions on a port.
        /// </summary>
        private void Initialize()
        {
            GridStyles = new Dictionary<string, MemoryStream>();
            GridGroupPanelsVisible = new Dictionary<string, bool>();
            GridGridScrollBars = new Dictionary<string, GridScrollBars>();
            GridColumnManagerHeights = new Dictionary<string, int>();
            GridColumnStates = new Dictionary<string, System.Collections.Hashtable>();
            InvalidForeColor = SystemColors.InactiveCaptionText;
            InvalidBackColor = SystemColors.InactiveBorder;
            // These defaults match the fallbacks in the serialization constructor so new and
            // restored states start alike; the colours are the only values restored without a
            // fallback.
            SplitterPosition = -1;
            SetDefaultMonitorTitle();
        }

        /// <summary>
        /// Sets the selected devices on the state, in this case, only port's will be valid device types.
        /// </summary>
        /// <param name="aSelectedDevices">The new list of selected devices of all device types</param>
        /// <param name="aAddedDisplayedDevices">The list of new devices of type port</param>
        /// <param name="aRemovedDisplayedDevices"></param>
        public override void SetSelectedDevices(IList<Guid> aSelectedDevices, IList<Guid> aAddedDisplayedDevices,
                                                 IList<Guid> aRemovedDisplayedDevices)
        {
            if (aAddedDisplayedDevices.Count > 0 || aRemovedDisplayedDevices.Count > 0)
            {
                // The base is called only when something was added or removed, so a call that
                // changes no displayed device leaves the state unchanged.
                base.SetSelectedDevices(aSelectedDevices, aAddedDisplayedDevices, aRemovedDisplayedDevices);
            }
        }
    }
    #endregion
}
