/*
 * Carries a device ID, a dispatcher ID and an optional telephony event to event subscribers. All
 * three are fixed at construction. CallInfo is the only member that can be set afterwards.
 */
using System;

using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common {
    public class DispatcherEventArgs: EventArgs {
        private IDeviceID m_deviceID;
        private ICallInfo m_callInfo;
        private string m_dispatcherID;
        private TelephonyEvent m_telephonyEvent;

        public IDeviceID DeviceID {
            get {
                return m_deviceID;
            }
        }

        public string DispatcherID {
            get {
                return m_dispatcherID;
            }
        }

        public TelephonyEvent Event {
            get {
                return m_telephonyEvent;
            }
        }

        #region ICallInfo members

        public ICallInfo CallInfo {
            get {
                return m_callInfo;
            }
            set {
                m_callInfo = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the three-argument constructor with a null event, so Event is null for args
        /// built this way.
        /// </summary>
        public DispatcherEventArgs(IDeviceID deviceID, string dispatcherID) : this(deviceID, dispatcherID, null) {
        }

        public DispatcherEventArgs(IDeviceID deviceID, string dispatcherID, TelephonyEvent evt) {
            this.m_deviceID = deviceID;
            this.m_dispatcherID = dispatcherID;
            this.m_telephonyEvent = evt;
        }

        #endregion
    }
}
