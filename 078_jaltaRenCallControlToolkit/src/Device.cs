using System;
using System.Threading;
using System.Collections.Generic;

namespace jaltaRen.CallControl.Toolkit
{
    ///<summary>
    ///Device is an abstract base class for different types of devices. <i>DeviceType</i> property indicates the type of device instance. User application should use <b>Dynamic Type Identification</b> with this property to accesss the specific device instance.
    ///</summary>
    ///<example>
    ///<code>
    /////Example of accessing a device with known DeviceID, <i>extensionToAdd</i>. The following code checks whether the <b>Single Step Conference</b> operation is supported. If yes, it casts it to Station object and invokes AddParty method.
    ///Device device = node.GetDevice("3050", DeviceType.Station);
    ///if(extension.CanAddParty(AddPartyMethod.SingleStepConference))
    ///{
    ///	Station station = device as Station;
    ///	station.AddParty("3050", AddPartyMethod.SingleStepConference);
    ///}
    ///</code>
    ///</example>
    ///<seealso cref="Node.GetDevice(string)"/>
    public abstract class Device
    {
        ///<summary>
        ///Constructor
        ///</summary>
        internal Device(Node node, string deviceID, DeviceType deviceType)
        {
            this.node = node;
            this.deviceID = deviceID;
            this.deviceType = deviceType;
        }

        ///<summary>
        ///DeviceType enumeration indicates the type of device.		
        ///</summary>
        public abstract DeviceType DeviceType { get; }

        ///<summary>
        ///Indicator for whether there are any monitors set on the device.
        ///</summary>
        public abstract bool IsMonitored { get; }

        ///<summary>
        ///Name of the device.
        ///</summary>
        public abstract string Name { get; }

        ///<summary>
        ///Dialable digits to reach the device at PBX level
        ///</summary>
        public abstract string Dialable { get; }


        ///<summary>
        ///Checks if the call control device type supports set monitor.
        ///</summary>
        ///<param name="monitorTypes">Types of device monitors to be set.</param>		
        public virtual bool CanSetMonitor(MonitorTypes monitorTypes) { return true; }

        ///<summary>
        ///Sets device state and status filter on the device.
        ///</summary>
        ///<returns>True, if device monitor is set.</returns>		
        public virtual bool SetMonitor() { return SetMonitor(MonitorTypes.All); }

        ///<summary>
        ///Sets device state and status filter on the given device type.
        ///</summary>
        ///<param name="monitorTypes">Types of device monitors to be set.</param>
        ///<returns>True, if device monitor is set.</returns>		
        public virtual bool SetMonitor(MonitorTypes monitorTypes) { return false; }

        ///<summary>
        ///Removes any monitors set on the device.
        ///</summary>
        ///<returns>True, if monitor removed successfully.</returns>
        public virtual bool RemoveMonitor() { return RemoveMonitor(MonitorTypes.All); }

        ///<summary>
        ///Removes any monitors set on the device.
        ///</summary>
        ///<returns>True, if monitor removed successfully.</returns>
        public virtual bool RemoveMonitor(MonitorTypes monitorTypes) { return true; }

        ///<summary>
        ///Checks if monitor is alredy set with the set of monitor types.
        ///</summary>
        ///<param name="monitorTypes">Types of device monitors to be checked.</param>
        ///<returns>True, if monitor is set with the set of monitor types</returns>
        public virtual bool IsMonitorSet(MonitorTypes monitorTypes)
        {
            // True if any one of the requested flags is set, not all of them;
            // IsMonitorSet(MonitorTypes.All) holds as soon as a single monitor type is set.
            return (monitorTypesSet & monitorTypes) != 0;
        }

        ///<summary>
        ///The protected method to add monitor type in the monitor types set of the device.
        ///</summary>
        ///<param name="monitorTypes">Types of device monitors to be added.</param>
        protected void SetMonitorTypes(MonitorTypes monitorTypes)
        {
            // Flags are OR-ed in, so setting a type that is already set changes nothing.
            this.monitorTypesSet |= monitorTypes;
        }

        ///<summary>
        ///The protected method to remove monitor type from the monitor types set of the device.
        ///</summary>
        ///<param name="monitorTypes">Types of device monitors to be removed.</param>
        protected void ClearMonitorTypes(MonitorTypes monitorTypes)
        {
            // Only the given flags are cleared; other monitor types stay set.
            this.monitorTypesSet &= ~monitorTypes;
        }

        #region Properties

        ///<summary>
        ///Identifier of the device.
        ///</summary>
        public string DeviceID
        {
            get { return deviceID; }
            protected set { deviceID = value; }
        }

        ///<summary>
        ///The Key property is internal identifier generated for the device instance by Node class. It uniquely represents the device instance amonsgst all reported devices in a Node.
        ///</summary>
        public Guid Key { get { return this.Pkey; } }

        ///<summary>
        ///Associated Node to which the device belongs.
        ///</summary>
        public Node Node
        {
            get { return node; }
        }

        ///<summary>
        ///IP Address of the switch to which the device belongs.
        ///</summary>
        public string PBXIPAddress
        {
            // Read from the owning Node on every access, so it follows any change to the node
            // rather than keeping a copy.
            get { return this.Node.IPAddress; }
        }

        ///<summary>
        ///Name of the switch to which the device belongs.
        ///</summary>
        public string PBXName
        {
            get { return this.Node.Name; }
        }

        ///<summary>
        ///To set/get the global time out value to be applied to all the acions performed on the device. The default value is 5000 milli secs. If new value is set to less than zero, then the timeout will be unchanged.
        ///Please note that per class-action it is also possible to set timeout value.
        ///</summary>
        public int ActionTimeout
        {
            get { return actionTimeout; }
            // Negative values are ignored and the current timeout is kept; 0 makes EndAction
            // return at once without waiting for an outcome.
            set { if (value >= 0) actionTimeout = value; }
        }

        ///<summary>
        ///The status of last executed action on the device
        ///</summary>
        public int LastActionStatus
        {
            get { return lastActionStatus; }
            internal set { lastActionStatus = value; }
        }

        ///<summary>
        ///The failure reason of last executed action on the device
        ///</summary>
        public string LastActionReason
        {
            get { return lastActionReason; }
            internal set { lastActionReason = value; }
        }

        ///<summary>
        ///The type of last executed action on the device
        ///</summary>
        public string LastActionType
        {
            get { return lastActionType; }
            internal set { lastActionType = value; }
        }

        #endregion

        #region Member Variables

        private string deviceID = string.Empty;
        private Guid pkey = Guid.Empty;
        private DeviceType deviceType;
        private Node node;

        #endregion

        #region Events

        ///<summary>
        ///<para>DeviceStateChanged event is raised on an <see cref="Device"/> when the Device's state is changed to one of the Available, In Service, Out of Service, Busy or Transient.</para>
        ///<para>Device phases are fired whenever conditions of device change, e.g. when the device goes from being in service to out of service. The event conveys status information to the associated Application, which can use or ignore the information as appropriate.</para>
        ///</summary>
        ///<example>
        ///<code>
        ///class TestApp
        ///{
        ///	try
        ///	{
        ///		m_Node = new Node(null, new NodeSettings("localhost", 0), null);
        ///		m_Node.InitializeDeviceManagers();
        ///
        ///		m_Node.MonitorsStarted += new EventHandler(node_MonitorsStarted);
        ///		m_Node.MonitorsStopped += new EventHandler(node_MonitorsStopped);
        ///		m_Node.MonitorNodeState(MonitorTypes.All);
        ///
        ///		Station extension = (Station)m_Node.GetDevice("3019", DeviceType.Station);
        ///		extension.DeviceStateChanged += new EventHandler&lt;DeviceStateChangedEventArgs&gt;(extension_DeviceStateChanged);
        ///		extension.MonitorDevice(MonitorTypes.All);
        ///		extension.GetDeviceState(5000);
        ///	}
        ///	catch(Exception exc)
        ///	{
        ///		Console.WriteLine("Exception: " + exc.Message);
        ///	}
        ///}
        ///void extension_DeviceStateChanged(object sender, DeviceStateChangedEventArgs e)
        ///{
        ///	Console.WriteLine("extension_DeviceStateChanged() ..." + e.OperationPhase);
        ///}
        ///</code>
        ///</example>
        public event EventHandler<DeviceStateChangedEventArgs> DeviceStateChanged;

        ///<summary>
        ///<para>The DeviceControlStatus event is raised on an <see cref="Device"/> at the end of every action invoked on the device. Application should call one of the methods on device to  invoke the corresponding action.</para>
        ///</summary>
        public event EventHandler<DeviceControlStatusEventArgs> DeviceControlStatus;

        internal void OnDeviceStateChanged(DeviceStateChangedEventArgs args)
        {
            // The delegate is copied first so that a handler removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            EventHandler<DeviceStateChangedEventArgs> handler = this.DeviceStateChanged;
            // Handlers run on the calling thread, so a slow handler delays whoever raised the
            // event.
            if (handler != null) handler(this, args);
        }

        internal void OnDeviceControlStatus(DeviceControlStatusEventArgs args)
        {
            // Same copy-then-check pattern as OnDeviceStateChanged, for the same reason.
            EventHandler<DeviceControlStatusEventArgs> handler = this.DeviceControlStatus;
            if (handler != null) handler(this, args);
        }
        #endregion

        #region Internal - Helpers

        internal AutoResetEvent ActionSignal { get { return actionSignal; } }
        /// <summary>
        /// Created non-signalled and shared by every action on this device, which is why
        /// BeginAction and EndAction both reset it.
        /// </summary>
        AutoResetEvent actionSignal = new AutoResetEvent(false);
        int actionTimeout = 5000;

        /// <summary>
        /// -1 stands for no outcome received; EndAction treats only 0 as success.
        /// </summary>
        int lastActionStatus = -1;
        string lastActionReason = string.Empty;
        string lastActionType = string.Empty;

        MonitorTypes monitorTypesSet;

        #endregion

        #region Protected Methods

        protected void BeginAction()
        {
            // Status and reason are reset before the device is registered, so an outcome that
            // arrives right after registration is not overwritten afterwards.
            this.LastActionStatus = -1;
            this.LastActionReason = string.Empty;
            // Drops a signal left over from an earlier action so that EndAction waits for this
            // action's outcome alone.
            this.ActionSignal.Reset();
            // Registers the device under Pkey so the outcome can be matched back to it. Add throws
            // if the key is already present, so a second action on the same device must not begin
            // before EndAction of the first has run.
            DeviceManager.Instance.ActionsPerformed.Add(this.Pkey, this);
        }

        protected bool EndAction(CommandType action)
        {
            // Waits up to ActionTimeout milliseconds for the action's outcome; the result of the
            // wait is ignored, so a timeout is told apart from an answer only by LastActionStatus
            // still holding the -1 set in BeginAction. With the default 5000, a silent switch
            // blocks the caller for five seconds and then reports failure.
            this.ActionSignal.WaitOne(this.ActionTimeout, false);
            // Clears any signal that arrived after the wait ended, so a late outcome for this
            // action cannot release the wait of the next action on the same device.
            this.ActionSignal.Reset();
            // The entry is removed whether or not an outcome arrived, so a late outcome can no
            // longer be routed to this device through ActionsPerformed.
            if (DeviceManager.Instance.ActionsPerformed.ContainsKey(this.Pkey))
                DeviceManager.Instance.ActionsPerformed.Remove(this.Pkey);

            // DeviceControlStatus is raised after every action, including one that timed out,
            // before the result is returned.
            this.OnDeviceControlStatus(new DeviceControlStatusEventArgs(action, this.LastActionStatus, this.LastActionReason));
            // Only a status of 0 counts as success; -1 from a timeout and any other status give
            // false.
            return this.LastActionStatus == 0;
        }

        #endregion

        //This property needs to be implementd by device sub types
        internal abstract Guid Pkey { get; }
    }
}
