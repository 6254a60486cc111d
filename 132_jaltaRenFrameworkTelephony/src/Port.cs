using System;
using System.Reflection;
using System.Collections.Generic;
using jaltaRen.IQFramework;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Port assumes the role of opening and closing the connection
    /// to the telephony switch.
    /// 
    /// Controllers are assigned to the port and will execute the commands
    /// that get passed into the port instance.
    /// 
    /// </summary>
    [Serializable]
    public abstract class Port : IPort, ICommandProcessor, IOwnable
    {
        #region Events
        public static string NO_DN = "NO_DN";
        public static string NO_IP = "0.0.0.0";

        private event EventHandler<TelephonyEventArgs> m_controllerEvent;

        public void SubscribeControllerEvent(EventHandler<TelephonyEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_controllerEvent, subscriber);
        }

        public void UnsubscribeControllerEvent(EventHandler<TelephonyEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_controllerEvent, subscriber);
        }

		protected void FireControllerEvent(TelephonyEventArgs controllerEventArgs)
        {
            EventHelper.FireEvent(m_controllerEvent, controllerEventArgs, true);
        }

        private event EventHandler<ControllerResponseEventArgs> m_controllerSyncResponseEvent;

        public void SubscribeControllerSyncResponseEvent(EventHandler<ControllerResponseEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_controllerSyncResponseEvent, subscriber);
        }

        public void UnsubscribeControllerSyncResponseEvent(EventHandler<ControllerResponseEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_controllerSyncResponseEvent, subscriber);
        }

		protected void FireControllerSyncResponse(ControllerResponseEventArgs controllerResponseEventArgs)
        {
            EventHelper.FireEvent(m_controllerSyncResponseEvent, controllerResponseEventArgs, true);
        }

        private event EventHandler<ControllerRequestEventArgs> m_controllerAsyncRequestEvent;

        public void SubscribeControllerAsyncRequestEvent(EventHandler<ControllerRequestEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_controllerAsyncRequestEvent, subscriber);
        }

        public void UnsubscribeControllerAsyncRequestEvent(EventHandler<ControllerRequestEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_controllerAsyncRequestEvent, subscriber);
        }

        public void FireControllerAsyncRequestEvent(ControllerRequestEventArgs controllerRequestAsyncEventArgs)
        {
            EventHelper.FireEvent(m_controllerAsyncRequestEvent, controllerRequestAsyncEventArgs, true);
        }

        private event EventHandler<ControllerRequestEventArgs> m_controllerRequestSyncEvent;

        public void SubscribeControllerSyncRequestEvent(EventHandler<ControllerRequestEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_controllerRequestSyncEvent, subscriber);
        }

        public void UnsubscribeControllerSyncRequestEvent(EventHandler<ControllerRequestEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_controllerRequestSyncEvent, subscriber);
        }

        public void FireControllerSyncRequestEvent(ControllerRequestEventArgs controllerRequestSyncEventArgs)
        {
            EventHelper.FireEvent(m_controllerRequestSyncEvent, controllerRequestSyncEventArgs, true);
        }

        private event EventHandler<TelephonyLogEventArgs> m_logEvent;

        public void SubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.SubscribeEvent(ref m_logEvent, subscriber);
        }

        public void UnsubscribeLogEvent(EventHandler<TelephonyLogEventArgs> subscriber)
        {
            EventHelper.UnsubscribeEvent(ref m_logEvent, subscriber);
        }

        /// <summary>
        /// Stamps each log with a source before relaying it to subscribers.
        /// </summary>
        protected void FireLogEvent(TelephonyLogEventArgs logEventArgs)
        {
            if (logEventArgs is DeviceLogEventArgs)
            {
                // ok the idea here is to stamp the log with this device.. 
                // because this device is the only device who has direct object reference to the log event..
                // EXCEPT in the case, where something like a MessageBuffer sucks down a queued event/log
                // so check to see if the event has DeviceId, and if so, it wins!
                // if not, set it to mine.
                DeviceLogEventArgs e = (logEventArgs as DeviceLogEventArgs);
                // A DeviceID already on the event comes from its true source, such as a buffered
                // event, and is kept; only an empty one gets this port's id.
                if (e.DeviceID == null)
                {
                    e.DeviceID = this.m_deviceID;
                }
            }
            else
            {
                // if its not a DeviceLogEvent, tag the prefix with the DN identifier
                // of this port.. so we can see whos sending us a log..
                logEventArgs.Prefix = m_deviceID.DN;
            }

            EventHelper.FireEvent(m_logEvent, logEventArgs, true);
        }

        #endregion

        #region Member Variables

        private object m_syncStateLock = new object();
        private bool m_enabled = true;
        private jaltaRen.IQInterfaces.IDeviceID m_deviceID;
        private eLineState m_lineState = eLineState.UNKNOWN;
        private CallRecord m_callrecord;
        private eOwnershipRights m_rights = eOwnershipRights.FullControlExclusive;
        private List<ICertificate> m_certificates = new List<ICertificate>();

        #endregion

        #region Constructors
        /// <summary>
        /// Create a new port with no lineid information.
        /// </summary>
        public Port()
        {
            m_deviceID = new jaltaRen.IQInterfaces.DeviceID();
            m_callrecord = new CallRecord();
        }

        /// <summary>
        /// Create a new port for the given device id.
        /// </summary>
        /// <param name="deviceID">Identifies the device this port represents.</param>
        public Port(jaltaRen.IQInterfaces.IDeviceID deviceID)
        {
            if (deviceID == null)
            {
                throw new ArgumentNullException("devideID", "deviceID cannot be a null value. Use the empty contructor if you wish this class to create an empty deviceID.");
            }
            // This constructor does not create a CallRecord, so CallInfo and CallRecord stay null
            // until a subclass sets one.
            m_deviceID = deviceID;
        }
        #endregion

        #region Public Methods and Properties

        #region Acquire/Release
        /// <summary>
        /// Provide a means for outside devices to aquire a port.
        /// </summary>
        /// <param name="certificate"></param>
        /// <returns></returns>
        public ICertificate Acquire(ICertificate certificate)
        {
            if (m_certificates.Count == 0)
            {
                certificate.SetOwnership(this);
                m_certificates.Add(certificate);
            }
            else
            {
                certificate.BlockOwnership("Ports have exclusive acquisition. Port already in use.");
            }


            return certificate;
        }

        /// <summary>
        /// Provide a means for oustide devices to release a port.
        /// </summary>
        /// <param name="certificate"></param>
        /// <returns></returns>
        public ICertificate Release(ICertificate certificate)
        {
            ICertificate certRelease = null;

            foreach (ICertificate cert in m_certificates)
            {
                if (cert.Owner == certificate.Owner)
                {
                    cert.ReleaseOwnership();
                    certRelease = cert;
                    break;
                }
            }

            if (certRelease != null)
            {
                m_certificates.Remove(certRelease);
            }

            return certificate;
        }
        #endregion

        #region Equals
        public override bool Equals(object m1)
        {
            bool result = false;
            try
            {
                // Two ports are equal when their DeviceIDs are equal; a null DeviceID throws,
                // which is logged, and the result is false.
                if (m1 is Port && ((Port)m1).DeviceID.Equals(DeviceID))
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                FireLogEvent(new DeviceLogEventArgs(MethodInfo.GetCurrentMethod(), DeviceID, e.Message, e.StackTrace));
            }
            return result;
        }

        /// <summary>
        /// A constant hash is consistent with the DeviceID-based Equals, at the price of every port
        /// sharing one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Returns string representation of port in the form 
        /// of [m_deviceID.DN + "-" + m_deviceID.HostAddress]
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string value = "NO DEVICEID";
            if (m_deviceID != null)
            {
                value = String.Format("[{0}-{1}]", m_deviceID.DN, m_deviceID.HostAddress);
            }

            return value;
        }
        #endregion

        #region Methods for starting/stopping port
		public abstract void Start();
		public abstract void Stop();

        /// <summary>
        /// Proceses a telephony command provided by the controller
        /// invocation method
        /// </summary>
        /// <param name="request">The command to run.</param>
        /// <returns></returns>
        public abstract TelephonyResponse ExecuteCommand(TelephonyRequest request);


        #endregion

        #region Properties
        /// <summary>
        /// Get property for lineid object.
        /// </summary>
        public jaltaRen.IQInterfaces.IDeviceID DeviceID
        {
            get
            {
                return m_deviceID;
            }
			protected set
			{
				m_deviceID = value;
			}
        }

        /// <summary>
        /// The CallInfo for this Port
        /// </summary>
        public ICallInfo CallInfo
        {
            get
            {
                return m_callrecord;
            }
        }

        /// <summary>
        /// The CallRecord for this Port
        /// </summary>
		public ICallRecord CallRecord
        {
            get
            {
                return m_callrecord;
            }
			protected set
			{
                // The cast throws InvalidCastException for any ICallRecord that is not a
                // CallRecord.
                m_callrecord = (CallRecord) value;
			}
        }

		/// <summary>
        /// The IsInitialized for this Port
		/// 
		/// Always returns true.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Is this port able to receive commands...
        /// ie, might be locked / not done doing something..
        /// </summary>
        public bool Idle
        {
			get
			{
				// Only DISCONNECTED counts as idle; UNKNOWN, the starting state, does not.
				bool idle = false;
				//need to lock this becacse line state may changing
				lock (m_syncStateLock)
				{
					//if linestate is disconnected
					if (m_lineState == eLineState.IDLE)
					{
						idle = true;
					}
				}
				return idle;
			}
        }

        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }

        /// <summary>
        /// Returns the current Line State for this port
        /// </summary>
        public eLineState LineState
        {
            get
            {
				eLineState linestate = eLineState.UNKNOWN;
				// Read under the same lock that guards Idle so a reader never sees a state
				// mid-change.
				lock (m_syncStateLock)
				{
					linestate = m_lineState;
				}

				return linestate;
            }
        }

        public eOwnershipRights Rights
        {
            get
            {
                return m_rights;
            }
            protected set
            {
                m_rights = value;
            }
        }

        public List<ICertificate> Certificates
        {
            get
            {
                return m_certificates;
            }
            protected set
            {
                m_certificates = value;
            }
        }

        #endregion
        #endregion
    }
}
