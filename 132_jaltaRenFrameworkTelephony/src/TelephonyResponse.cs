using System;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Base for controller replies. An event counts as failed when it holds a non-null Exception.
    /// </summary>
    [Serializable]
    public abstract class TelephonyResponse : TelephonyEvent
    {
        #region Fields

        private Exception m_error;

        /// <summary>
        /// Each response gets its own new ResponseID in the constructor. This ID is separate from
        /// the CommandID it answers.
        /// </summary>
        private Guid m_responseID = Guid.Empty;
        /// <summary>
        /// Returns or sets the responseID that matches the commandID that generated
        /// the response.
        /// </summary>
        public Guid ResponseID
        {
            get { return m_responseID; }
            protected set { m_responseID = value; }
        }
        /// <summary>
        /// Returns a Boolean value stating if an error occured or not during the
        /// processing of a request.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                bool bRet = false;
                if (m_error != null)
                {
                    bRet = true;
                }

                return bRet;
            }
        }

        public Exception Error
        {
            get { return m_error; }
            set { m_error = value; }
        }

        /// <summary>
        /// Returns an empty string, never null, when there is no error.
        /// </summary>
        public virtual string ErrorMessage
        {
            get
            {
                string result = string.Empty;

                if (m_error != null)
                {
                    result = m_error.Message;
                }

                return result;
            }
        }

        /// <summary>
        /// May still be null if the stored exception was never thrown.
        /// </summary>
        public string StackTrace
        {
            get
            {
                string result = string.Empty;
                if (m_error != null)
                {
                    result = m_error.StackTrace;
                }

                return result;
            }
        }

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructors without a command ID pass Guid.Empty, so such responses cannot be matched
        /// to a request.
        /// </summary>
        public TelephonyResponse()
            : this(new Guid(), new jaltaRen.IQInterfaces.DeviceID(), null) { }
        public TelephonyResponse(jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this(new Guid(), deviceID, null) { }
        public TelephonyResponse(jaltaRen.IQInterfaces.IDeviceID deviceID, Exception error)
            : this(new Guid(), deviceID, error) { }
        public TelephonyResponse(Guid commandID)
            : this(commandID, new jaltaRen.IQInterfaces.DeviceID(), null) { }
        public TelephonyResponse(Guid commandID, Exception error)
            : this(commandID, new jaltaRen.IQInterfaces.DeviceID(), error) { }
        public TelephonyResponse(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID)
            : this(commandID, deviceID, null) { }
        public TelephonyResponse(Guid commandID, jaltaRen.IQInterfaces.IDeviceID deviceID, Exception error)
            : base(commandID, deviceID)
        {
            m_error = error;
            m_responseID = Guid.NewGuid();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Sets the error object during processing from the calling code. This means
        /// that there was some failure during the process of creating a response object.
        /// </summary>
        /// <param name="ex"></param>
        public void SetError(Exception ex)
        {
            m_error = ex;
        }

        #endregion Public Methods
    }
}
