/*
 * Abstract base for telephony responses. It carries a response ID, generated when the object is
 * built, and an optional exception. The error properties derive their values from that exception
 * and fall back to empty strings when none is attached. All constructors funnel into the
 * three-argument one, which passes the command ID and device ID to TelephonyEvent.
 */
using jaltaRen.IQInterfaces;
using System;

namespace jaltaRen.Ivr.Common
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public abstract class TelephonyResponse : TelephonyEvent
    {
        #region Data Members

        /// <summary>
        /// The Guid.Empty initializer is overwritten by the constructor with a new Guid.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private Guid m_responseID = Guid.Empty;

        [System.Runtime.Serialization.DataMember]
        private Exception m_error = null;

        #endregion Data Members

        #region Properties

        /// <summary>
        /// Distinct from the command ID given to the constructor: it is a fresh Guid for each
        /// response, and only subclasses can change it.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid ResponseID 
        {
            get
            {
                return m_responseID;
            }
            protected set
            {
                m_responseID = value;
            }
        }

        /// <summary>
        /// True exactly when an exception is attached, whether through the constructor, Error or
        /// SetError.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                bool returnVal = false;
                if (m_error != null)
                {
                    returnVal = true;
                }

                return returnVal;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public System.Exception Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }

        /// <summary>
        /// The exception's Message when an error is attached, else string.Empty, so callers need
        /// not null-check.
        /// </summary>
        public virtual string ErrorMessage
        {
            get
            {
                string error = string.Empty;

                if (m_error != null)
                {
                    error = m_error.Message;
                }

                return error;
            }
        }

        /// <summary>
        /// string.Empty when no error is attached. For an exception that was created but never
        /// thrown, .NET reports a null stack trace, so this can still be null.
        /// </summary>
        public string StackTrace
        {
            get
            {
                string error = string.Empty;

                if (m_error != null)
                {
                    error = m_error.StackTrace;
                }

                return error;
            }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Defaults to Guid.Empty for the command ID, a new DeviceID, and no error.
        /// </summary>
        public TelephonyResponse()
            : this(Guid.Empty, new DeviceID(), null)
        {
        }

        public TelephonyResponse(IDeviceID deviceID)
            : this(Guid.Empty, deviceID, null)
        {
        }

        public TelephonyResponse(IDeviceID deviceID, Exception error)
            : this(Guid.Empty, deviceID, error)
        {
        }

        public TelephonyResponse(Guid commandID)
            : this(commandID, new DeviceID(), null)
        {
        }

        public TelephonyResponse(Guid commandID, Exception error)
            : this(commandID, new DeviceID(), error)
        {
        }

        public TelephonyResponse(Guid commandID, IDeviceID deviceID)
            : this(commandID, deviceID, null)
        {
        }

        /// <summary>
        /// Only this constructor assigns state. Every other overload reaches it, so each response
        /// gets its own ResponseID however it was built.
        /// </summary>
        public TelephonyResponse(Guid commandID, IDeviceID deviceID, Exception error)
            : base(commandID, deviceID)
        {
            this.m_error = error;
            this.m_responseID = Guid.NewGuid();
        }
        #endregion Constructor

        #region Setters

        /// <summary>
        /// Same effect as the Error setter; passing null clears the error and makes HasErrors
        /// false.
        /// </summary>
        public void SetError(Exception ex)
        {
            this.m_error = ex;
        }

        #endregion
    }
}
