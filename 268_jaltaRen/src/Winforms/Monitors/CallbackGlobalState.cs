/*
 * Keeps the state of a global callback-request monitor: grid layout settings that survive
 * serialization, and a live typed DataSet of callback requests that follows a SignalR hub and a
 * callback API proxy. InitializeState builds the device lookup map, subscribes to hub connection
 * changes and creates DSCallbackData. Each time the hub connects, GetViewableCallbackRequests
 * fetches the viewable requests in the background, deserializes the JSON and passes them through
 * CccObjectModel.Invoke to ProcessCallbackRecord. ProcessCallbackRecord merges each request into
 * the table by Pkey, using FindDevice to resolve the destination. It then recounts the rows, which
 * raises PropertyChanged and the three count events. DSCallbackData and m_lookupDevice are only
 * created in InitializeState, so it must run before any request is loaded.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Xceed.Grid;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using jaltaRen.Realtime;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Callback;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;


namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Uses the ISerializable pattern: GetObjectData writes each layout setting under a c_ key, and
    /// the protected constructor reads the same keys back.
    /// </summary>
    [Serializable]
    [DesignTimeVisible(false)]
    public class CallbackGlobalState : GridMonitorState
    {
        #region events

        /// <summary>
        /// Both refresh events are raised through CccObjectModel.Invoke by OnRefreshStarted and
        /// OnRefreshComplete, with this state as sender.
        /// </summary>
        public event EventHandler<EventArgs> RefreshStarted;
        public event EventHandler<EventArgs> RefreshComplete;
        /// <summary>
        /// Connected is raised when the hub connection enters Connected. Disconnected is raised
        /// when it enters Reconnecting, not when it enters Disconnected.
        /// </summary>
        public event EventHandler<EventArgs> Connected;
        public event EventHandler<EventArgs> Disconnected;
        /// <summary>
        /// Raised only for server time events whose NodeID is 1, after SwitchTime has been updated.
        /// </summary>
        public event EventHandler<MediaTimeChangedEventArgs> ServerTimeElapsed;
        /// <summary>
        /// Raised for every OnPropertyChanged call. The three count events below are raised in
        /// addition to it, with the boxed count value as their sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangedEventHandler TotalCallbackPropertyChange;
        public event PropertyChangedEventHandler RejectedCallbackCountPropertyChange;
        public event PropertyChangedEventHandler RequeuedCallbackCountPropertyChange;
        /// <summary>
        /// Raised at the end of every ProcessCallbackRecord call, even one that throws, after the
        /// counts have been recalculated.
        /// </summary>
        public event EventHandler LoadingComplete;

        #endregion

        #region const

        /// <summary>
        /// Serialization keys shared by GetObjectData and the deserialization constructor. Renaming
        /// one means values saved under the old key are no longer read back.
        /// </summary>
        private const string c_INVALIDBACKCOLOR = "INVALIDBACKCOLOR";
        private const string c_INVALIDFORECOLOR = "INVALIDFORECOLOR";
        private const string c_GRIDCOLUMNSTATES = "GRIDCOLUMNSTATES";
        private const string c_GRIDCOLUMNMANAGERHEIGHTS = "GRIDCOLUMNMANAGERHEIGHTS";
        private const string c_GRIDGRIDSCROLLBARS = "GRIDGRIDSCROLLBARS";
        private const string c_GRIDGROUPPANELSVISIBLE = "GRIDGROUPPANELSVISIBLE";
        private const string c_GRIDSTYLES = "GRIDSTYLES";
        private const string c_SPLITTERPOSITION = "SPLITTERPOSITION";

        #endregion

        #region ctors

        /// <summary>
        /// Passes the persistence provider to the base class. Initialize then fills every layout
        /// setting with its default.
        /// </summary>
        public CallbackGlobalState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
            Initialize();
        }

        /// <summary>
        /// Deserialization constructor. It does not call Initialize, so every setting that
        /// Initialize would set is read or assigned here instead. The dictionaries and the splitter
        /// position are read with an explicit default argument; the two colors are not.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected CallbackGlobalState(SerializationInfo aSerializationInfo, StreamingContext aContext)
            : base(aSerializationInfo, aContext)
        {
            SerializationInfoHelper helper = new SerializationInfoHelper(aSerializationInfo);

            InvalidBackColor = helper.GetObject<System.Drawing.Color>(c_INVALIDBACKCOLOR);
            InvalidForeColor = helper.GetObject<System.Drawing.Color>(c_INVALIDFORECOLOR);
            GridColumnStates = helper.GetObject<Dictionary<string, Hashtable>>(c_GRIDCOLUMNSTATES, new Dictionary<string, Hashtable>());
            GridColumnManagerHeights = helper.GetObject<Dictionary<string, int>>(c_GRIDCOLUMNMANAGERHEIGHTS, new Dictionary<string, int>());
            GridGridScrollBars = helper.GetObject<Dictionary<string, GridScrollBars>>(c_GRIDGRIDSCROLLBARS, new Dictionary<string, GridScrollBars>());
            GridGroupPanelsVisible = helper.GetObject<Dictionary<string, bool>>(c_GRIDGROUPPANELSVISIBLE, new Dictionary<string, bool>());
            GridStyles = helper.GetObject<Dictionary<string, MemoryStream>>(c_GRIDSTYLES, new Dictionary<string, MemoryStream>());
            // -1 matches the default that Initialize uses for SplitterPosition.
            SplitterPosition = helper.GetObject<int>(c_SPLITTERPOSITION, -1);
            // Set here because this constructor skips Initialize, which would otherwise assign
            // GlobalDevicePkey.
            GlobalDevicePkey = MonitorHandler.s_CallbackGlobalDeviceKey;
        }

        public CallbackGlobalState()
        {
            Initialize();
        }

        public CallbackGlobalState(Guid taskId)
            : base(taskId)
        {
            Initialize();
        }

        public CallbackGlobalState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
            Initialize();
        }

        public CallbackGlobalState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
            Initialize();
        }

        public CallbackGlobalState(Guid taskId, string navigationGraph, string currentView,
                               string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            Initialize();
        }

        #endregion

        #region nested type

        /// <summary>
        /// Result type of FindDevice. When no lookup table matches, Dialable and DeviceName stay
        /// null and CallbackDialableType keeps its default, Agent.
        /// </summary>
        public class DeviceWrapper
        {
            public CallbackDialableDeviceType CallbackDialableType { get; set; }

            public string DeviceName { get; set; }

            public string Dialable { get; set; }
        }

        /// <summary>
        /// Agent is the first member (value 0), so an unresolved request shows "Agent" as its
        /// DeviceTypeName. External has no entry in m_lookupDevice, so FindDevice never returns it.
        /// </summary>
        public enum CallbackDialableDeviceType
        {
            Agent,
            Extension,
            Queue,
            Variable,
            External,
            QueueGroup
        }
        #endregion

        /// <summary>
        /// Gets the realtime monitor helper.
        /// </summary>
        public override jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.IMonitorHelper MonitorHelper
        {
            // Returns a new helper instance on every read.
            get
            {
                return new CallbackGlobalMonitorHelper();
            }
        }

        public override jaltaRen.Lookup.DeviceTypes DisplayedDeviceType
        {
            // This monitor always reports callback requests as its displayed device type.
            get { return DeviceTypes.CallbackRequest; }
        }

        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // Builds a new one-element list on each read, so changes made to it by a caller
                // are not kept.
                return new List<DeviceTypes> { DisplayedDeviceType };
            }
        }

        public Color InvalidBackColor { get; set; }
        public Color InvalidForeColor { get; set; }

        public Guid CallbackRequestID
        {
            // Returns the first displayed device Guid, or Guid.Empty when there are none.
            get { return GetDisplayedDevices().FirstOrDefault(); }
        }

        public ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// Written only by OnServerTimeElapsed, from the ACDTime of NodeID 1 events.
        /// </summary>
        public DateTime SwitchTime { get; private set; }

        /// <summary>
        /// Layout settings keyed by string. All five dictionaries are serialized by GetObjectData
        /// and start out empty in Initialize.
        /// </summary>
        public Dictionary<string, Hashtable> GridColumnStates { get; set; }
        public Dictionary<string, int> GridColumnManagerHeights { get; set; }
        public Dictionary<string, GridScrollBars> GridGridScrollBars { get; set; }
        public Dictionary<string, bool> GridGroupPanelsVisible { get; set; }
        public Dictionary<string, MemoryStream> GridStyles { get; set; }
        /// <summary>
        /// -1 is the value used when nothing has been set or restored.
        /// </summary>
        public int SplitterPosition { get; set; }

        public Guid ActiveCallingRecord { get; set; }

        /// <summary>
        /// Created in InitializeState. ProcessCallbackRecord locks on this object while it merges
        /// rows.
        /// </summary>
        public DSCallback DSCallbackData { get; set; }

        /// <summary>
        /// Backing field for RejectedCallbackCount. UpdateCallbackCounts writes it with a full
        /// recount of the table.
        /// </summary>
        private int mRejectedCallbackCount;
        public int RejectedCallbackCount
        {
            get { return mRejectedCallbackCount; }
            set
            {
                // Negative values are clamped, so setting -3 stores 0. The change event fires on
                // every set, even when the value is unchanged.
                mRejectedCallbackCount = (value >= 0) ? value : 0;
                OnPropertyChanged("RejectedCallbackCount");
            }
        }

        /// <summary>
        /// OnPropertyChanged compares against this string to decide whether to raise
        /// RequeuedCallbackCountPropertyChange.
        /// </summary>
        private const string mRequeueCallbackCountPropertyName = "CallbackRequeueCount";
        private int mCallbackRequeueCount;
        public int CallbackRequeueCount
        {
            get { return mCallbackRequeueCount; }
            set
            {
                // Clamped to zero the same way as the rejected count.
                mCallbackRequeueCount = (value >= 0) ? value : 0;
                OnPropertyChanged(mRequeueCallbackCountPropertyName);
            }
        }

        /// <summary>
        /// Both names are compared in OnPropertyChanged to route a change to its specific event, so
        /// each must equal the string its setter passes.
        /// </summary>
        private const string mTotalCallbackCountPropertyName = "TotalCallbackRequestCount";
        private const string mRejectedCallbackCountPropertyName = "RejectedCallbackCount";
        private int mTotalCallbackCount;
        public int TotalCallbackRequestCount
        {
            get { return mTotalCallbackCount; }
            set
            {
                // Clamped to zero. Like the other counts, it is set by UpdateCallbackCounts after
                // each recount.
                mTotalCallbackCount = (value >= 0) ? value : 0;
                OnPropertyChanged(mTotalCallbackCountPropertyName);
            }
        }

        /// <summary>
        /// Occurs when a device has received a property change.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyChanged)
        {
            // The general PropertyChanged event is raised first, with this state as sender, before
            // any count-specific event.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyChanged));
            }

            // Only this branch checks for subscribers here. The other two branches rely on the
            // null check inside FirePropertyChangedEvent.
            if (propertyChanged == mTotalCallbackCountPropertyName && this.TotalCallbackPropertyChange != null)
            {
                FireTotalCallbackPropertyChangeEvent();
            }

            if (propertyChanged == mRejectedCallbackCountPropertyName)
            {
                FireRejectedCallbackCountPropertyChanged();
            }

            if (propertyChanged == mRequeueCallbackCountPropertyName)
            {
                FireRequeueCallbackCountPropertyChanged();
            }
        }

        private void FireRequeueCallbackCountPropertyChanged()
        {
            // Passes the current requeue count, so handlers receive it as their sender.
            FirePropertyChangedEvent(this.RequeuedCallbackCountPropertyChange, CallbackRequeueCount, of: mRequeueCallbackCountPropertyName);
        }

        private void FireRejectedCallbackCountPropertyChanged()
        {
            FirePropertyChangedEvent(this.RejectedCallbackCountPropertyChange, RejectedCallbackCount, of: mRejectedCallbackCountPropertyName);
        }

        private void FireTotalCallbackPropertyChangeEvent()
        {
            FirePropertyChangedEvent(this.TotalCallbackPropertyChange, TotalCallbackRequestCount, of: mTotalCallbackCountPropertyName);
        }

        /// <summary>
        /// Raises the given event with the value itself as sender. For example, with
        /// TotalCallbackRequestCount at 5, handlers get the boxed int 5 as sender and the property
        /// name in the event args. An empty name suppresses the event.
        /// </summary>
        private static void FirePropertyChangedEvent(PropertyChangedEventHandler propertyChangedEvent, object property, string of)
        {
            if (propertyChangedEvent != null && !string.IsNullOrEmpty(of))
            {
                propertyChangedEvent(property, new PropertyChangedEventArgs(of));
            }
        }

        #region Callback event handlers

        public void OnServerTimeElapsed(object sender, MediaTimeChangedEventArgs e)
        {
            // Events from any other node are ignored completely. The event is raised on the
            // caller's thread, with no Invoke.
            if (e.NodeID == 1)
            {
                SwitchTime = e.ACDTime;
                if (this.ServerTimeElapsed != null)
                    this.ServerTimeElapsed(this, e);
            }
        }

        /// <summary>
        /// Determines whether the callback service monitoring is running.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is callback service running]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCallbackServiceRunning()
        {
            // Reads IsConnected through WrapProxyCall, so any exception thrown while reading it
            // gives false.
            return WrapProxyCall(() => Monitor_CallbackGlobal.CallbackHubProxy.IsConnected);
        }

        /// <summary>
        /// Initializes the state.
        /// </summary>
        public void InitializeState()
        {
            // Resets the title only if it is empty or still the default resource text.
            SetDefaultMonitorTitle();
            // FindDevice walks these keys in the dictionary's enumeration order and stops at the
            // first type that yields a Dialable. It reads the tables from DeviceData directly, not
            // from the stored values.
            m_lookupDevice = new Dictionary<CallbackDialableDeviceType, DataTable>
            {
                    { CallbackDialableDeviceType.Queue, DeviceData.tblConfig_Queue },
                    { CallbackDialableDeviceType.QueueGroup, DeviceData.tblConfig_QueueGroup },
                    { CallbackDialableDeviceType.Agent, DeviceData.tblConfig_Agent },
                    { CallbackDialableDeviceType.Extension, DeviceData.tblConfig_Extension },
                    { CallbackDialableDeviceType.Variable, DeviceData.tblConfig_VWM_Variables }
            };

            // handle connection state changes of the callback hub...
            ((Connection)Monitor_CallbackGlobal.CallbackHubProxy.Connection).StateChanged += e =>
            {
                // A fresh connection raises Connected and then reloads the full viewable list.
                // This happens on the first connect and again after every successful reconnect.
                if (e.NewState == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected)
                {
                    CccObjectModel.Invoke(
                        (System.Windows.Forms.MethodInvoker)delegate
                        {
                            if (this.Connected != null)
                                this.Connected(this, EventArgs.Empty);
                        });
                    GetViewableCallbackRequests();
                }
                else if (e.NewState == Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting)
                {
                    // Only the Reconnecting state raises Disconnected. Other states, such as
                    // Disconnected or Connecting, raise nothing.
                    CccObjectModel.Invoke(
                        (System.Windows.Forms.MethodInvoker)delegate
                            {
                                if (this.Disconnected != null)
                                    this.Disconnected(this, EventArgs.Empty);
                            });

                }
            };

            // Subscribing to RowChanged keeps the counts current for single changes.
            // UpdateCallbackCounts ignores them while a batch load has mLoadingCallbackRecords
            // set.
            DSCallbackData = new DSCallback();
            DSCallbackData.tblAction_VWM_CallbackRequest.RowChanged += tblCallbackRequestRowChanged;
        }

        /// <summary>
        /// Gets the viewable callback requests.
        /// </summary>
        public void GetViewableCallbackRequests()
        {
            // Starts the request and returns at once, without awaiting the returned task.
            // WrapProxyCall catches only exceptions thrown while starting GetViewable. Failures
            // inside the continuation are handled by the inner try.
            WrapProxyCall(() =>
            {
                return Monitor_CallbackGlobal.CallbackApiProxy.GetViewable(ClientContext.AssociatedSite)
                .ContinueWith(requestTask =>
                {
                    try
                    {
                        // The antecedent task has finished by now. If it faulted, Result throws an
                        // AggregateException, which the catch below logs.
                        var viewableCallbackHttpResponseMessage = requestTask.Result;
                        // Throws on a non-success status, so the IsSuccessStatusCode test below is
                        // always true whenever it is reached.
                        viewableCallbackHttpResponseMessage.EnsureSuccessStatusCode();

                        if (viewableCallbackHttpResponseMessage.IsSuccessStatusCode)
                        {
                            // Blocks the continuation thread until the whole response body has
                            // been read as a string.
                            var callbackResults = requestTask.Result.Content.ReadAsStringAsync().Result;

                            // convert to DTO(tblAction_VWM_CallbackRequest) --> client DataBinding(DSCallback.tblAction_VWM_CallbackRequestRow)
                            var cbResults = JsonConvert
                                .DeserializeObject<List<tblAction_VWM_CallbackRequest>>(callbackResults)
                                .AsQueryable();

                            // Count enumerates the deserialized list once, only for the log
                            // message.
                            Logger.Log(this, Level.Verbose,"Loaded {0} 'viewable' callback requests", cbResults.Count());
                            // The merge into DSCallbackData is passed through
                            // CccObjectModel.Invoke rather than running on the continuation
                            // thread.
                            CccObjectModel.Invoke(
                                    (System.Windows.Forms.MethodInvoker)delegate { this.ProcessCallbackRecord(cbResults); });
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure is only logged. The DataSet keeps whatever rows it already
                        // had.
                        Logger.Log(this, e);
                    }
                });
            });
        }

        /// <summary>
        /// Loads the request by Guid, overwrites status, reason, priority and ModifiedBy, then
        /// writes it back. It returns 1 whenever the delegate completes, even if Get returned null
        /// and nothing was written. It returns 0 when WrapProxyCall caught an exception and gave
        /// default(int).
        /// </summary>
        public async Task<int> UpdateCallback(Guid guid, CallbackRequestStatus cbStatus, CallbackRequestReason cbReason, CallbackRequestPriority cbPriority, string lastModifiedBy)
        {
            int updatedValue = 0;

            try
            {
                // Task.Run moves the synchronous proxy calls off the calling thread; the method
                // then awaits their result.
                Task<int> taskResponse = Task.Run(() =>
                {
                    return WrapProxyCall(() =>
                    {
                        var updated_cbRequest = Monitor_CallbackGlobal.CallbackApiProxy.Get(guid);
                        if (updated_cbRequest != null)
                        {
                            updated_cbRequest.Status = cbStatus;
                            updated_cbRequest.Reason = cbReason;
                            updated_cbRequest.Priority = cbPriority;
                            updated_cbRequest.ModifiedBy = lastModifiedBy;

                            Monitor_CallbackGlobal.CallbackApiProxy.InsertOrUpdate(updated_cbRequest);
                        }

                        return 1;
                    });
                });

                updatedValue = await taskResponse;
            }
            catch (Exception ex)
            {
                // Reached only by exceptions that escape WrapProxyCall, since that method already
                // logs and swallows errors from the proxy calls.
                Logger.Log(Level.Error, "Unable to update callback. Guid:{0} Status:{1} Reason:{2} Priority:{3} Last Modified By:{4} Exception:{5} {6}", guid, cbStatus, cbReason, cbPriority, lastModifiedBy, ex.Message, ex.StackTrace);
            }

            return updatedValue;
        }


        /// <summary>
        /// When the destination parses as a Guid, each table is matched by Pkey. Otherwise queues
        /// match on Dialable, and queue groups, agents and extensions match on Reporting. For
        /// example, "4001" is compared with Queue.Dialable, virtual QueueGroup.Reporting,
        /// Agent.Reporting and Extension.Reporting, in key order. Variables match only on a Guid.
        /// </summary>
        public DeviceWrapper FindDevice(tblAction_VWM_CallbackRequest cbRequest)
        {
            Guid resultDestNumber;
            DeviceWrapper dialableDevice = new DeviceWrapper();

            string destinationNumber = GetCallbackDestination(cbRequest);
            bool isDestNumberGuid = Guid.TryParse(destinationNumber, out resultDestNumber);

            foreach (var deviceType in m_lookupDevice.Keys)
            {
                if (deviceType == CallbackDialableDeviceType.Queue)
                {
                    // Takes the first matching row in table order. Any later duplicates are
                    // ignored.
                    var queueRow = !isDestNumberGuid
                        ? DeviceData.tblConfig_Queue.ToList().FirstOrDefault(c => c.Dialable == destinationNumber)
                        : DeviceData.tblConfig_Queue.ToList().FirstOrDefault(c => c.Pkey == resultDestNumber);
                    if (queueRow != null)
                    {
                        dialableDevice.Dialable = queueRow.Dialable;
                        dialableDevice.DeviceName = queueRow.Name;
                        dialableDevice.CallbackDialableType = deviceType;
                    }
                }
                else if (deviceType == CallbackDialableDeviceType.QueueGroup)
                {
                    // Only virtual queue groups are considered. Their Reporting value becomes the
                    // dialable number.
                    var queGroupRow = !isDestNumberGuid
                        ? DeviceData.tblConfig_QueueGroup.ToList().FirstOrDefault(c => c.IsVirtual && c.Reporting == destinationNumber)
                        : DeviceData.tblConfig_QueueGroup.ToList().FirstOrDefault(c => c.IsVirtual && c.Pkey == resultDestNumber);
                    if (queGroupRow != null)
                    {
                        dialableDevice.Dialable = queGroupRow.Reporting;
                        dialableDevice.DeviceName = queGroupRow.Name;
                        dialableDevice.CallbackDialableType = deviceType;
                    }
                }
                else if (deviceType == CallbackDialableDeviceType.Agent)
                {
                    var agentRow = !isDestNumberGuid
                        ? DeviceData.tblConfig_Agent.ToList().FirstOrDefault(c => c.Reporting == destinationNumber)
                        : DeviceData.tblConfig_Agent.ToList().FirstOrDefault(c => c.Pkey == resultDestNumber);
                    if (agentRow != null)
                    {
                        dialableDevice.Dialable = agentRow.Reporting;
                        // Builds the name as last name, a comma, then first name, with no space
                        // between them.
                        dialableDevice.DeviceName = agentRow.LastName + "," + agentRow.FirstName;
                        dialableDevice.CallbackDialableType = deviceType;
                    }
                }
                else if (deviceType == CallbackDialableDeviceType.Extension)
                {
                    var extnRow = !isDestNumberGuid
                        ? DeviceData.tblConfig_Extension.ToList().FirstOrDefault(c => c.Reporting == destinationNumber)
                        : DeviceData.tblConfig_Extension.ToList().FirstOrDefault(c => c.Pkey == resultDestNumber);
                    if (extnRow != null)
                    {
                        dialableDevice.Dialable = extnRow.Reporting;
                        dialableDevice.DeviceName = extnRow.Name;
                        dialableDevice.CallbackDialableType = deviceType;
                    }
                }
                else if (deviceType == CallbackDialableDeviceType.Variable)
                {
                    // A non-Guid destination can never match a variable, so the lookup is skipped
                    // and the row is null.
                    var varRow = isDestNumberGuid
                        ? DeviceData.tblConfig_VWM_Variables.ToList().FirstOrDefault(c => c.Pkey == resultDestNumber)
                        : null;
                    if (varRow != null)
                    {
                        // A variable's Name serves as both its dialable value and its display
                        // name.
                        dialableDevice.Dialable = varRow.Name;
                        dialableDevice.DeviceName = varRow.Name;
                        dialableDevice.CallbackDialableType = deviceType;
                    }
                }

                // Stops at the first device type that produced a Dialable, so earlier keys take
                // priority over later ones.
                if (!string.IsNullOrEmpty(dialableDevice.Dialable))
                    return dialableDevice;
            }

            // Reached when nothing matched: an empty wrapper whose type is the default Agent.
            return dialableDevice;
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first; each key below must match what the deserialization
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue(c_INVALIDBACKCOLOR, InvalidBackColor);
            info.AddValue(c_INVALIDFORECOLOR, InvalidForeColor);
            info.AddValue(c_GRIDCOLUMNSTATES, GridColumnStates);
            info.AddValue(c_GRIDCOLUMNMANAGERHEIGHTS, GridColumnManagerHeights);
            info.AddValue(c_GRIDGRIDSCROLLBARS, GridGridScrollBars);
            info.AddValue(c_GRIDGROUPPANELSVISIBLE, GridGroupPanelsVisible);
            info.AddValue(c_GRIDSTYLES, GridStyles);
            info.AddValue(c_SPLITTERPOSITION, SplitterPosition);
        }

        /// <summary>
        /// Handles an extension state change and logs the resulting callback reason.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="jaltaRen.RTClient.ExtensionStateChangedEventArgs"/> instance containing the event data.</param>
        public void OnExtensionStateChanged(object sender, ExtensionStateChangedEventArgs e)
        {
            // The extension statistics' EventState is interpreted as an agent state.
            eAGENT_STATES state = (eAGENT_STATES)e.Stats.EventState;

            // reset
            CallbackRequestStatus status = CallbackRequestStatus.Unknown;
            CallbackRequestReason reason = CallbackRequestReason.Unknown;

            // Ringing is tested before talking and idle. Any state matched by none of the three
            // leaves status Unknown, and nothing else happens.
            if (IsRinging(state))
            {
                status = CallbackRequestStatus.InProgress;
                reason = CallbackRequestReason.InProgress_Dialing_Agent;
            }
            else if (IsTalking(state))
            {
                status = CallbackRequestStatus.InProgress;
                reason = CallbackRequestReason.InProgress_Agent;
            }
            else if (IsIdle(state))
            {
                status = CallbackRequestStatus.Requeued;
                reason = CallbackRequestReason.Requeued_Agent;
            }

            // The derived status and reason are only written to the log; this method does nothing
            // else with them.
            if (status != CallbackRequestStatus.Unknown)
            {
                Logger.Log(this, Level.Info, "Send reason to IVR server:  {0}", reason);
            }
        }

        #region private members

        /// <summary>
        /// Merges a batch of requests into DSCallbackData. Existing rows, found by Pkey, are edited
        /// in place. New rows are created detached, collected, and added only after the loop.
        /// mLoadingCallbackRecords stops RowChanged from triggering a recount for each row. Expects
        /// InitializeState to have run so that DSCallbackData exists.
        /// </summary>
        public void ProcessCallbackRecord(IEnumerable<tblAction_VWM_CallbackRequest> calllbackRequests)
        {
            try
            {
                mLoadingCallbackRecords = true;
                lock (DSCallbackData)
                {
                    List<DSCallback.tblAction_VWM_CallbackRequestRow> queuedNewCallbackReqs = new List<DSCallback.tblAction_VWM_CallbackRequestRow>();

                    foreach (var cbRequest in calllbackRequests)
                    {
                        try
                        {
                            var callbackRequest = cbRequest;
                            // Returns null when no row with this Pkey is in the table yet.
                            var callback_lRow = FindByCallbackRecord(callbackRequest.Pkey);
                            bool isNewRow = false;

                            if (callback_lRow == null)
                            {
                                // NewRow makes a detached row that carries the table schema. It
                                // joins the table only in the ForEach after the loop.
                                callback_lRow = (DSCallback.tblAction_VWM_CallbackRequestRow)DSCallbackData.tblAction_VWM_CallbackRequest.NewRow();
                                callback_lRow.Pkey = callbackRequest.Pkey;
                                isNewRow = true;
                            }

                            // Resolved for every request, whether new or existing, so each update
                            // refreshes the device name, type and dialable value.
                            DeviceWrapper dwrapper = FindDevice(callbackRequest);

                            // BeginEdit and EndEdit group the field writes into a single edit of
                            // the row.
                            callback_lRow.BeginEdit();

                            callback_lRow.CallerPhoneNumber = callbackRequest.CallerPhoneNumber;
                            callback_lRow.Name = callbackRequest.Name;
                            callback_lRow.DeviceName = dwrapper.DeviceName;
                            callback_lRow.DeviceTypeName = dwrapper.CallbackDialableType.ToString();
                            callback_lRow.DestinationNumber = dwrapper.Dialable;
                            // Enum values are stored as Int16 columns, and are cast back to the
                            // enums when counting and testing viewability.
                            callback_lRow.Priority = Convert.ToInt16(callbackRequest.Priority);
                            callback_lRow.Status = Convert.ToInt16(callbackRequest.Status);
                            // Nullable fields are copied only when they have a value. Otherwise an
                            // existing row keeps its previous value.
                            if (callbackRequest.RequestExpiry != null) callback_lRow.RequestExpiry = callbackRequest.RequestExpiry.Value;
                            callback_lRow.DNIS = callbackRequest.DNIS;
                            callback_lRow.ANI = callbackRequest.ANI;
                            if (callbackRequest.LastAttemptedAgent != null) callback_lRow.LastAttemptedAgent = callbackRequest.LastAttemptedAgent.Value;
                            if (callbackRequest.LastAttemptedClient != null) callback_lRow.LastAttemptedClient = callbackRequest.LastAttemptedClient.Value;
                            callback_lRow.AttemptedCallsAgent = callbackRequest.AttemptedCallsAgent;
                            if (callbackRequest.ClientAvailableFrom != null) callback_lRow.ClientAvailableFrom = callbackRequest.ClientAvailableFrom.Value;
                            if (callbackRequest.ClientAvailableTo != null) callback_lRow.ClientAvailableTo = callbackRequest.ClientAvailableTo.Value;
                            callback_lRow.AttemptedCallsClient = callbackRequest.AttemptedCallsClient;
                            callback_lRow.IPAddressWeb = callbackRequest.IPAddressWeb;
                            if (callbackRequest.TimeReceived != null) callback_lRow.TimeReceived = callbackRequest.TimeReceived.Value;
                            callback_lRow.Reason = Convert.ToInt16(callbackRequest.Reason);
                            callback_lRow.RecordedFileName = callbackRequest.RecordedFileName;
                            callback_lRow.CountryName = callbackRequest.CountryName;
                            callback_lRow.AreaCityName = callbackRequest.AreaCityName;
                            if (callbackRequest.FKCountryCode != null) callback_lRow.FKCountryCode = callbackRequest.FKCountryCode.Value;
                            if (callbackRequest.FKAreaCityCode != null) callback_lRow.FKAreaCityCode = callbackRequest.FKAreaCityCode.Value;

                            Guid resultDestNumber;
                            // FKQueueDestination is written only when the raw destination is a
                            // Guid. A non-Guid destination leaves the column unchanged.
                            var isFkQueueDest = Guid.TryParse(callbackRequest.DestinationNumber, out resultDestNumber);
                            if (isFkQueueDest)
                                callback_lRow.FKQueueDestination = resultDestNumber;

                            callback_lRow.RegionName = callbackRequest.RegionName;
                            callback_lRow.Port = callbackRequest.Port;
                            callback_lRow.Type = Convert.ToInt16(callbackRequest.Type);
                            callback_lRow.LanguageType = Convert.ToInt16(callbackRequest.LanguageType);

                            if (isNewRow)
                            {
                                queuedNewCallbackReqs.Add(callback_lRow);
                                Logger.Log(this, Level.Info, "CallbackRequest Added: {0}", callbackRequest.ToString());
                            }
                            else
                            {
                                Logger.Log(this, Level.Info, "Received CallbackRequest Update - Reason {0} - Status {1} -> CallbackRequest Info {2}", callbackRequest.Reason, callbackRequest.Status, callbackRequest.ToString());

                                // Uses the status just written. Only existing rows are removed
                                // when they are not viewable; new rows are always added.
                                var isCallbackViewable = tblAction_VWM_CallbackRequest.IsViewable((CallbackRequestStatus)callback_lRow.Status);
                                if (!isCallbackViewable)
                                {
                                    DSCallbackData.tblAction_VWM_CallbackRequest.RemovetblAction_VWM_CallbackRequestRow(callback_lRow);
                                }
                            }

                            callback_lRow.EndEdit();
                        }
                        catch (Exception ex)
                        {
                            // An exception stops only the current request. It is logged and the
                            // loop moves on to the next one.
                            Logger.Log(this, ex);
                        }
                    }

                    queuedNewCallbackReqs.ForEach(row =>
                    {
                        // AcceptChanges after adding marks each new row as unchanged.
                        DSCallbackData.tblAction_VWM_CallbackRequest.Rows.Add(row);
                        row.AcceptChanges();
                    });
                }
            }
            finally
            {
                // The flag is cleared before UpdateCallbackCounts, so the recount actually runs.
                // LoadingComplete follows once the counts are current.
                mLoadingCallbackRecords = false;
                UpdateCallbackCounts();
                FireLoadingCompleteEvent();
            }
        }

        /// <summary>
        /// Maps the talking, consult, unpark and conference states to true; every other state gives
        /// false.
        /// </summary>
        private static bool IsTalking(eAGENT_STATES agentState)
        {
            switch (agentState)
            {
                case eAGENT_STATES.AGENT_TALK:
                case eAGENT_STATES.AGENT_TALK_CONSULT:
                case eAGENT_STATES.AGENT_UNPARK:
                case eAGENT_STATES.AGENT_TALK_CONFERENCE:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the two select states, which OnExtensionStateChanged treats as ringing.
        /// </summary>
        private static bool IsRinging(eAGENT_STATES agentState)
        {
            switch (agentState)
            {
                case eAGENT_STATES.AGENT_SELECT:
                case eAGENT_STATES.AGENT_SELECT_CONSULT:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the idle and idle-limbo states, which lead to a Requeued status in
        /// OnExtensionStateChanged.
        /// </summary>
        private static bool IsIdle(eAGENT_STATES agentState)
        {
            switch (agentState)
            {
                case eAGENT_STATES.AGENT_IDLE:
                case eAGENT_STATES.AGENT_IDLE_LIMBO:
                    return true;
            }

            return false;
        }

        #endregion

        #region 'Find's

        private DSCallback.tblAction_VWM_CallbackRequestRow FindByCallbackRecord(Guid callbackRequestId)
        {
            // Uses the typed table's primary-key lookup on Pkey.
            return DSCallbackData.tblAction_VWM_CallbackRequest.FindByPkey(callbackRequestId);
        }

        #endregion

        /// <summary>
        /// Logs and swallows any exception the delegate throws synchronously, then returns
        /// default(T): false, 0 or null. When the delegate returns a Task, exceptions raised later
        /// inside that task are not caught here.
        /// </summary>
        public T WrapProxyCall<T>(Func<T> action)
        {
            try
            {
                return action.Invoke();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return default(T);
        }

        protected void OnRefreshStarted(object sender, EventArgs e)
        {
            // The incoming sender is ignored; handlers always receive this state as sender. The
            // event is raised through CccObjectModel.Invoke.
            CccObjectModel.Invoke(
            (System.Windows.Forms.MethodInvoker)delegate
            {
                if (this.RefreshStarted != null)
                    this.RefreshStarted(this, e);
            });
        }

        protected void OnRefreshComplete(object sender, EventArgs e)
        {
            // Same marshalling as OnRefreshStarted, with this state as sender.
            CccObjectModel.Invoke(
            (System.Windows.Forms.MethodInvoker)delegate
            {
                if (this.RefreshComplete != null)
                    this.RefreshComplete(this, e);
            });
        }

        private void FireLoadingCompleteEvent()
        {
            // Raised synchronously on whatever thread finished ProcessCallbackRecord.
            if (LoadingComplete != null)
                LoadingComplete(this, new EventArgs());
        }

        private void UpdateCallbackCounts()
        {
            // Recounts the whole table. For example, 3 rows where one has a rejected reason and
            // two have a requeue status give rejected 1, requeue 2 and total 3. The counts are set
            // in that order, and each setter raises its events.
            if (!mLoadingCallbackRecords && DSCallbackData.tblAction_VWM_CallbackRequest != null)
            {
                int totalCallbackRequest = 0, queryRejectedCount = 0, queryRequeueCount = 0;
                DSCallbackData.tblAction_VWM_CallbackRequest.ForEach(lRow =>
                {
                    totalCallbackRequest++;

                    // Whether a row counts as rejected or requeued is decided by the static
                    // CallbackApiProxy helpers, from the row's reason and its status.
                    var isRejected = Application.Data.Proxy.CallbackApiProxy.IsCallbackRejected(((CallbackRequestReason)lRow.Reason));
                    if (isRejected) queryRejectedCount++;

                    var isRequeue = Application.Data.Proxy.CallbackApiProxy.IsCallbackRequeue(((CallbackRequestStatus)lRow.Status));
                    if (isRequeue) queryRequeueCount++;
                });

                RejectedCallbackCount = queryRejectedCount;
                CallbackRequeueCount = queryRequeueCount;
                TotalCallbackRequestCount = totalCallbackRequest;
            }
        }

        /// <summary>
        /// Runs for every row change. Outside a batch load, each change triggers a full recount of
        /// the table.
        /// </summary>
        private void tblCallbackRequestRowChanged(object sender, DataRowChangeEventArgs e)
        {
            UpdateCallbackCounts();
        }

        /// <summary>
        /// Gets the callback destination number
        /// </summary>
        /// <returns></returns>
        private static string GetCallbackDestination(tblAction_VWM_CallbackRequest cbRequest)
        {
            // Returns the raw destination string, which FindDevice then parses as a Guid or
            // compares with the dialable fields.
            return cbRequest.DestinationNumber;
        }

        /// <summary>
        /// Sets the default monitor title.
        /// </summary>
        private void SetDefaultMonitorTitle()
        {
            // A custom title is kept. Only an empty title, or one still equal to the default
            // resource text, is set to the default.
            if (String.IsNullOrEmpty(Title) || String.Equals(Title, MonitorResources.CallbackRequests))
            {
                Title = MonitorResources.CallbackRequests;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Defaults shared by every constructor except the deserialization one: empty
            // dictionaries, inactive system colors and a splitter position of -1.
            GridStyles = new Dictionary<string, MemoryStream>();
            GridGroupPanelsVisible = new Dictionary<string, bool>();
            GridGridScrollBars = new Dictionary<string, GridScrollBars>();
            GridColumnManagerHeights = new Dictionary<string, int>();
            GridColumnStates = new Dictionary<string, Hashtable>();
            InvalidForeColor = SystemColors.InactiveCaptionText;
            InvalidBackColor = SystemColors.InactiveBorder;
            SplitterPosition = -1;

            SetDefaultMonitorTitle();
            GlobalDevicePkey = MonitorHandler.s_CallbackGlobalDeviceKey;
        }
        #endregion

        /// <summary>
        /// True only while ProcessCallbackRecord is merging a batch; it makes UpdateCallbackCounts
        /// skip its recount.
        /// </summary>
        private bool mLoadingCallbackRecords;
        /// <summary>
        /// Built in InitializeState. FindDevice uses only its keys, to fix which device types are
        /// tried and in what order.
        /// </summary>
        private Dictionary<CallbackDialableDeviceType, DataTable> m_lookupDevice;
    }
}
