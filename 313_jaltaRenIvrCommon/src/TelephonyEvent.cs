/*
 * Base types for telephony messages. TelephonyEvent holds the device, command id, call info and a
 * local creation time. TelephonyRequest and TelephonyRequestSync add only constructor defaults,
 * generating a new command id whenever none is passed.
 */
using System;
using jaltaRen.IQInterfaces;
namespace jaltaRen.Ivr.Common
{
    [Serializable]
    public abstract class TelephonyEvent
    {
        public abstract string ControllerID { get; }
        private IDeviceID m_deviceID;
        private Guid m_commandID;
        private ICallInfo m_callinfo;
        private DateTime m_timeGenerated;
        public IDeviceID DeviceID
        {
            get { return m_deviceID; }
            protected set { m_deviceID = value; }
        }

        public Guid CommandID
        {
            get { return m_commandID; }
            protected set { m_commandID = value; }
        }

        public ICallInfo CallInfo
        {
            get { return m_callinfo; }
            // Unlike the other properties, CallInfo has a public setter, so call details can be
            // attached after construction.
            set { m_callinfo = value; }
        }

        public DateTime GenerationTime
        {
            get { return m_timeGenerated; }
            protected set { m_timeGenerated = value; }
        }

        /// <summary>
        /// Constructors with no command id use the default Guid value rather than a generated one,
        /// unlike the request constructors below.
        /// </summary>
        public TelephonyEvent() : this(new Guid(), new DeviceID())
        {
        }

        public TelephonyEvent(IDeviceID deviceID) : this(new Guid(), deviceID)
        {
        }

        public TelephonyEvent(Guid commandID) : this(commandID, new DeviceID())
        {
        }

        public TelephonyEvent(Guid commandID, IDeviceID deviceID)
        {
            m_commandID = commandID;
            m_deviceID = deviceID;
            // DateTime.Now is local time, not UTC. It is stamped once here and only subclasses can
            // change it.
            m_timeGenerated = DateTime.Now;
        }
    }

    // request base classes

    [Serializable]
    public abstract class TelephonyRequest : TelephonyEvent
    {
        /// <summary>
        /// Every request constructor that lacks a command id calls Guid.NewGuid, so each request
        /// gets a freshly generated id.
        /// </summary>
        public TelephonyRequest() : base(Guid.NewGuid(), new DeviceID()) { }

        public TelephonyRequest(IDeviceID deviceID) : base(Guid.NewGuid(), deviceID) { }

        public TelephonyRequest(Guid commandID) : base(commandID, new DeviceID()) { }

        public TelephonyRequest(Guid commandID, IDeviceID deviceID) : base(commandID, deviceID) { }
    }

    [Serializable]
    public abstract class TelephonyRequestSync : TelephonyRequest
    {
        /// <summary>
        /// Re-declared abstract so each concrete synchronous request must supply its own controller
        /// id.
        /// </summary>
        public abstract override string ControllerID { get; }

        public TelephonyRequestSync()
            : base(Guid.NewGuid(), new DeviceID())
        {
        }

        public TelephonyRequestSync(IDeviceID deviceID)
            : base(Guid.NewGuid(), deviceID)
        {
        }

        public TelephonyRequestSync(Guid commandID)
            : base(commandID, new DeviceID())
        {
        }

        public TelephonyRequestSync(Guid commandID, IDeviceID deviceID)
            : base(commandID, deviceID)
        {
        }
    }
}
