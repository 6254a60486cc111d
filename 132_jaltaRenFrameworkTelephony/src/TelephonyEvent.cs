/*
 * Base type for every telephony event. It records the device the event concerns, a command GUID,
 * optional caller information and the local time it was built. Derived classes must name their
 * controller through ControllerID. Only derived classes can change the device, command ID or time
 * after construction, while CallInfo is publicly settable. All constructors funnel into the
 * two-argument one, which stamps GenerationTime.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    [Serializable]
    public abstract class TelephonyEvent
    {
        #region Properties

        private jaltaRen.IQInterfaces.IDeviceID m_deviceID;
        public jaltaRen.IQInterfaces.IDeviceID DeviceID
        {
            get { return m_deviceID; }
            protected set { m_deviceID = value; }
        }

        private Guid m_commandID;
        public Guid CommandID
        {
            get { return m_commandID; }
            protected set { m_commandID = value; }
        }

        private ICallInfo m_callinfo;
        /// <summary>
        /// Returns or sets any call information such as ANI, DNIS and
        /// other caller dispay information
        /// </summary>
        public ICallInfo CallInfo
        {
            get { return m_callinfo; }
            set { m_callinfo = value; }
        }

        /// <summary>
        /// Returns the controller identification string
        /// </summary>
        public abstract string ControllerID
        {
            get;
        }

        private DateTime m_timeGenerated;
        public DateTime GenerationTime
        {
            get { return m_timeGenerated; }
            protected set { m_timeGenerated = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// new Guid() yields Guid.Empty rather than a unique value, whereas TelephonyRequest's
        /// constructors call Guid.NewGuid().
        /// </summary>
        public TelephonyEvent()
            : this(new Guid(), new jaltaRen.IQInterfaces.DeviceID()) { }
        public TelephonyEvent(jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this(new Guid(), deviceID) { }
        public TelephonyEvent(Guid commandID)
            : this(commandID, new jaltaRen.IQInterfaces.DeviceID()) { }
        public TelephonyEvent(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID)
        {
            m_commandID = commandID;
            m_deviceID = deviceID;
            // DateTime.Now records local time once at construction. Only a derived class can
            // change it later, through the protected setter.
            m_timeGenerated = DateTime.Now;
        }
        #endregion Constructor
    }
}
