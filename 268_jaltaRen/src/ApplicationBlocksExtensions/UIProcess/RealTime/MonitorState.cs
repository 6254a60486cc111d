using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Lookup;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using LicenseInformation = jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation;
using System.Collections.Specialized;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
    /// <summary>
    /// This is the state object class for all the monitor classes including the
    /// MonitorController objects, the C++ / ActiveX based DockingForms, as well as the 
    /// ToolControl classes.
    /// </summary>
    [Serializable]
    public abstract class MonitorState : DockingState, IACDEventsConsumer
    {
        #region Constants

        /// <summary>
        /// Keys under which state is serialized; renaming one breaks reading previously saved
        /// state.
        /// </summary>
        private const string cMonitorAlarms = "MonitorAlarms";
        private const string cApplyMyFilter = "ApplyMyFilter";
        private const string cParentTaskId = "ParentTaskID";

        /// <summary>
        /// Checked Devices - Serialization
        /// </summary>
        private const string cCheckedDevices = "CheckedDevices";

        /// <summary>
        /// Selected Devices - Serialization
        /// </summary>
        private const string cSelectedDevices = "SelectedDevices";

        private ApplicationData mDeviceData;
        /// <summary>
        /// Lookup cache built from mDisplayedDevices; rebuilt when its count no longer matches that
        /// list.
        /// </summary>
        private IDictionary<Guid, Guid> mIndexedDisplayedDevices;
        private IList<Guid> mDisplayedDevices;
        private readonly Hashtable m_alarms = new Hashtable();
        private List<Guid> mSelectedDevices = new List<Guid>();
        /// <summary>
        /// Displayed Devices
        /// </summary>
        public const string cDisplayedDevices = "DisplayedDevices";
        /// <summary>
        /// Monitor Properties
        /// </summary>
        public const string cProperties = "MonitorProperties";
        /// <summary>
        /// Card Design
        /// </summary>
        public const string cCardDesign = "CARDDESIGN";
        /// <summary>
        /// All Device States Received
        /// </summary>
        public const string cAllDeviceStatesReceived = "AllDeviceStateReceived";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="statePersistenceProvider"></param>
        protected MonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// Deserialization constructor for MonitorState class.
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="aContext"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true),
         SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected MonitorState(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
            var lInfo = new SerializationInfoHelper(aInfo);

            // Saved selections are stored as an ArrayList and converted back to Guids here; the
            // saved checked devices are then appended.
            mSelectedDevices = new List<Guid>(((ArrayList)lInfo.GetObject<ArrayList>(cSelectedDevices))
                .ToArray(typeof(Guid)).Cast<Guid>());
            mSelectedDevices.AddRange(lInfo.GetObject<List<Guid>>(cCheckedDevices, new List<Guid>()));

            ParentTaskID = lInfo.GetObject<Guid>(cParentTaskId);

            // The title is applied without notification so restoring state raises no change event.
            var lTitle = lInfo.GetObject<string>("MonitorTitle");

            if (!String.IsNullOrEmpty(lTitle))
            {
                SetTitleWithoutNofity(lTitle);
            }

            ApplyMyFilter = lInfo.GetObject<bool>(cApplyMyFilter);
            // Falls back to an empty table when no alarms were saved.
            m_alarms = lInfo.GetObject<Hashtable>(cMonitorAlarms, new Hashtable());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        protected MonitorState()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId"></param>
        protected MonitorState(Guid taskId)
            : base(taskId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="navGraph"></param>
        protected MonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="navGraph"></param>
        /// <param name="currentView"></param>
        protected MonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorState"/> class.
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="navigationGraph"></param>
        /// <param name="currentView"></param>
        /// <param name="navigateValue"></param>
        /// <param name="statePersistence"></param>
        protected MonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        /// <summary>
        /// Supplies device data up front so that DeviceData skips the configuration provider.
        /// </summary>
        protected MonitorState(ApplicationData deviceData)
        {
            mDeviceData = deviceData;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the alarms app bookmark.
        /// </summary>
        /// <value>The app bookmark.</value>
        public Hashtable Alarms
        {
            get
            {
                return m_alarms;
            }
        }

        /// <summary>
        /// Returns previously cached device data or convenience method for returning 
        /// down cast object created by configuration provider.
        /// </summary>
        public virtual ApplicationData DeviceData
        {
            get 
            {
                // Loaded once and then cached for the lifetime of this state.
                return mDeviceData ?? (mDeviceData = ConfigProvider.GetApplicationData());
            }
        }

        /// <summary>
        /// Obtains Resilient information license configured via the management console.
        /// </summary>
        public bool IsResilient
        {
            get
            {
                bool isResilient = false;

                UserIdentity identity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();

                //Verify that resilient information can be found allocated to the 
                //particular user.
                if (identity.LicenseInfo != null)
                {
                    isResilient = identity.LicenseInfo.IsLicensedForResiliency;
                }

                return isResilient;
            }
        }

        /// <summary>
        /// License information access...
        /// </summary>
        public LicenseInformation LicenseInformation
        {
            get
            {
                return LicenseUtil.GetLicense();
            }
        }

        /// <summary>
        /// Convenience property that returns the TaskId.
        /// </summary>
        public Guid Id
        {
            get
            {
                return TaskId;
            }
        }

        /// <summary>
        /// GlobalDevicePkey 
        /// </summary>
        public Guid GlobalDevicePkey { get; protected set; }

        /// <summary>
        /// Applies My Filter.
        /// </summary>
        public bool ApplyMyFilter { get; set; }

        /// <summary>
        /// Parameters to the Monitor Task - Useful When Task Is Task Is Launched With Parameters.
        /// </summary>
        public StringDictionary Parameters { get; set; }

        /// <summary>
        /// Task ID of the Parent Monitor Task
        /// </summary>
        public Guid ParentTaskID { get; set; }

        /// <summary>
        /// Represents the final DockableForm of the monitor.
        /// </summary>
        public WindowsFormView Monitor { get; set; }

        /// <summary>
        /// Batch Monitor Booleans - True If Waiting For Batch Monitor ID
        /// </summary>
        public bool IsWaitingOnBatchMonitorID { get; set; }
        /// <summary>
        /// Batch Monitor ID
        /// </summary>
        public Int32 BatchMonitorID { get; set; }

        /// <summary>
        /// Task Arguments - TaskArgument object that is passed to and from a task.
        /// </summary>
        public TaskArgumentsHolder TaskArgs { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Batch monitor completed event handler.
        /// </summary>
        /// <param name="batchID"></param>
        public void BatchMonitorCompleted(Int16 batchID)
        {
            // The real-time event can arrive off the UI thread, so processing is marshalled
            // through CccObjectModel.Invoke.
            CccObjectModel.Invoke((MethodInvoker)(delegate { ProcessBatchMonitorCompleted(batchID); }));
        }

        /// <summary>
        /// Returns the current cached datatable for the state.
        /// </summary>
        /// <returns>Returns the current cached datatable for the state.</returns>
        public DataTable GetStateTable()
        {
            return GetTableWithName(StateTableName);
        }

        /// <summary>
        /// Sets the list of selected devices, and makes appropriate state changes.
        /// </summary>
        /// <param name="aSelectedDevices"></param>
        /// <param name="aAddedDisplayedDevices"></param>
        /// <param name="aRemovedDisplayedDevices"></param>
        public virtual void SetSelectedDevices(IList<Guid> aSelectedDevices, IList<Guid> aAddedDisplayedDevices, IList<Guid> aRemovedDisplayedDevices)
        {
            // Both caches are cleared so the next read recomputes the displayed devices from the
            // new selection.
            mDisplayedDevices = null;
            // Stores a copy, so later changes to the caller's list do not affect this state.
            mSelectedDevices = new List<Guid>(aSelectedDevices);
            mIndexedDisplayedDevices = null;
            FireStateChanged(cDisplayedDevices, aAddedDisplayedDevices, aRemovedDisplayedDevices);
        }

        /// <summary>
        /// Returns the selected devices
        /// </summary>
        public IList<Guid> GetRawSelectedDevices()
        {
            return mSelectedDevices;
        }

        /// <summary>
        /// Returns the list of selected devices (both those displayed and those selected, but not
        /// displayed).
        /// </summary>
        public IList<Guid> GetSelectedDevices()
        {
            return FilterSelectedDevices(mSelectedDevices);
        }

        /// <summary>
        /// Filters out any devices not selected
        /// </summary>
        /// <param name="aDevices"></param>
        /// <returns>List of Devices</returns>
        public virtual IList<Guid> FilterSelectedDevices(IList<Guid> aDevices)
        {
            //Considers the current state changes...
            return aDevices;
        }

        /// <summary>
        /// Filters out any devices not selected
        /// </summary>
        /// <param name="aDevices"></param>
        /// <returns>List of Devices</returns>
        public virtual IDictionary<DeviceTypes, IList<Guid>> FilterSelectedDevices(IDictionary<DeviceTypes, IList<Guid>> aDevices)
        {
            //Considers the current state changes...
            return aDevices;
        }

        /// <summary>
        /// Serialization method called when MonitorState is serialized and stored off to
        /// an XML stream.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Stored as an ArrayList to match what the deserialization constructor reads back.
            info.AddValue(cSelectedDevices, new ArrayList(mSelectedDevices));
            info.AddValue(cParentTaskId, ParentTaskID);
            info.AddValue(cMonitorAlarms, m_alarms);
            info.AddValue(cApplyMyFilter, ApplyMyFilter);
        }

        /// <summary>
        /// Gets the list of displayed devices, and resets or creates indexed map
        /// of the same list.
        /// </summary>
        /// <returns></returns>
        public IList<Guid> GetDisplayedDevices()
        {
            //Caching result is up to the find displayed devices. We should never get a null here,
            // but leaving this condition since it is harmless to do this check.
            return mDisplayedDevices ?? (mDisplayedDevices = FindDisplayedDevices(GetSelectedDevices()));
        }

        /// <summary>
        /// Resets the displayed devices list.
        /// </summary>
        /// <remarks>Used to invalidate and force recalculation of displayed devices.</remarks>
        public void ResetDisplayedDevices()
        {
            mDisplayedDevices = null;
            mIndexedDisplayedDevices = null;
        }

        /// <summary>
        /// Creates user defined device list by mapping which devices
        /// will be displayed for provided set of selected devices.
        /// </summary>
        /// <param name="aSelectedDevices">List of selected devices.</param>
        public IList<Guid> FindDisplayedDevices(IEnumerable<Guid> aSelectedDevices)
        {
            return ApplicationDataUtil.GetDeviceIdsFor(DeviceData, aSelectedDevices, SelectedDeviceTypes, DisplayedDeviceType);
        }

        /// <summary>
        /// Creates user defined device list by mapping which devices
        /// will be displayed for provided set of selected devices.
        /// </summary>
        /// <param name="aSelectedDevices">List of selected devices.</param>
        public IList<Guid> FindDisplayedDevices(IDictionary<DeviceTypes, IList<Guid>> aSelectedDevices)
        {
            return ApplicationDataUtil.GetDeviceIdsFor(DeviceData, aSelectedDevices, DisplayedDeviceType);
        }

        /// <summary>
        /// Returns collections of device ids to use referenced by key and indexed
        /// by Device ID.
        /// </summary>
        /// <remarks>This is used to improve performance in cache performance for lookups, that can
        /// happen 10s of thousands of times during realtime events on a screen.</remarks>
        public IDictionary<Guid, Guid> GetIndexedDisplayedDevices()
        {
            var lDeviceList = GetDisplayedDevices();

            // A different count triggers a rebuild, but a list with the same count and different
            // IDs keeps the old map.
            if (mIndexedDisplayedDevices == null || mIndexedDisplayedDevices.Count != lDeviceList.Count)
            {
                // Duplicate IDs in the displayed list make ToDictionary throw.
                mIndexedDisplayedDevices = lDeviceList.ToDictionary(aId => aId);
            }

            return mIndexedDisplayedDevices;
        }

        /// <summary>
        /// Table name should be overriden for each monitor.
        /// </summary>
        protected virtual string StateTableName
        {
            get
            {
                return "tblState";
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Used by derived classes probably more than once (unless convenience methods are created to
        /// wrap this functionality for that derived class).
        /// </summary>
        /// <param name="aTableName">Name of DataTable whose table reference is desired.</param>
        /// <returns>DataTable presently selected by the derived class unless it
        /// isn't one of those available on the DeviceData object.</returns>
        protected DataTable GetTableWithName(string aTableName)
        {
            return DeviceData.Tables[aTableName];
        }

        private void ProcessBatchMonitorCompleted(Int16 aBatchId)
        {
            // A completion is only reported for the batch ID this state is waiting on; events for
            // other batches are ignored.
            if (IsWaitingOnBatchMonitorID && BatchMonitorID == aBatchId)
            {
                FireStateChanged(cAllDeviceStatesReceived);
            }
        }

        private void FireStateChanged(String aKey, IList<Guid> aAddedDisplayedDevices,
                                      IList<Guid> aRemovedDisplayedDevices)
        {   
            // State is marked dirty before listeners run so that it gets persisted.
            MakeStateDirty();
            FireStateChanged(new MonitorStateChangedEventArgs(aKey, aAddedDisplayedDevices, aRemovedDisplayedDevices));
        }

        #endregion

        /// <summary>
        /// Returns the corresponding <see cref="IMonitorHelper"/> defined for a specific monitor implementation type.
        /// </summary>
        public abstract IMonitorHelper MonitorHelper { get; }

        /// <summary>
        /// Displayed Device Type - Uses these monitors to display devices}
        /// </summary>
        public abstract DeviceTypes DisplayedDeviceType { get; }

        /// <summary>
        /// Selected Device Type - Determines for which device types the selection list can perform
        /// the lookup to setup the monitor with observers.
        /// </summary>
        public abstract IList<DeviceTypes> SelectedDeviceTypes { get;  }
    }
}
