using System;
using System.Text;


using jaltaRen.IQInterfaces;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// This class provides a simple mechanism to provided failed responses from a commanding system. It's lets
    /// other subs know, "hey, something went wrong". Serializable.
    /// </summary>
    [Serializable]
    public class TelephonyResponseFailure : TelephonyResponse
    {
        #region system constants
        /// <summary>
        /// Failure responses report this fixed controller ID whichever controller produced the
        /// failure.
        /// </summary>
        private const string cControllerID = "NoCTRL";
        #endregion system constants

        #region overrides
        public override string ControllerID { get { return cControllerID; } }
        /// <summary>
        /// Counts as failed only if a message was given or the base has errors, so a null or empty
        /// message with no base error reports no errors.
        /// </summary>
        public override bool HasErrors { get { return !String.IsNullOrEmpty(m_errorMessage) || base.HasErrors; } }
        public override string ErrorMessage
        {
            get
            {
                // The base message, such as one from an Exception, comes first on its own line;
                // this instance's message follows with no trailing newline.
                StringBuilder l_ErrorStringBuilder = new StringBuilder();
                if (!String.IsNullOrEmpty(base.ErrorMessage))
                    l_ErrorStringBuilder.AppendLine(base.ErrorMessage);

                if (!String.IsNullOrEmpty(m_errorMessage))
                    l_ErrorStringBuilder.Append(m_errorMessage);

                return l_ErrorStringBuilder.ToString();
            }
        }
        #endregion overrides
        #region member variables
        private string m_errorMessage = string.Empty;
        #endregion member variables
        #region constructors
        public TelephonyResponseFailure(Guid commandID, IDeviceID deviceID, string errorMessage) : base(commandID, deviceID)
        {
            m_errorMessage = errorMessage;
        }
        public TelephonyResponseFailure(IDeviceID deviceID, string errorMessage) : base(deviceID)
        {
            m_errorMessage = errorMessage;
        }
        public TelephonyResponseFailure(Guid commandID, string errorMessage) : base(commandID)
        {
            m_errorMessage = errorMessage;
        }

        /// <summary>
        /// These constructors leave m_errorMessage empty, so HasErrors and ErrorMessage depend
        /// wholly on how the base treats Error.
        /// </summary>
        public TelephonyResponseFailure(Guid commandID, IDeviceID deviceID, Exception error) : base(commandID, deviceID)
        {
            this.Error = error;
        }
        public TelephonyResponseFailure(IDeviceID deviceID, Exception error) : base(deviceID)
        {
            this.Error = error;
        }
        public TelephonyResponseFailure(Guid commandID, Exception error) : base(commandID)
        {
            this.Error = error;
        }
        #endregion constructors
        /// <summary>
        /// Produces a readable output value where the failure reason corresponds to be printed
        /// </summary>
        /// <returns>The error name</returns>
        public override string ToString()
        {
            return "ResponseFailure <" + ErrorMessage + ">";
        }
        /// <summary>
        /// Sets the error for the response, recommended mode would be to wrap the ErrorMessage property
        /// </summary>
        /// <param name="errorMessage">The voicebank proxy error</param>
        public void SetError(string errorMessage)
        {
            // Replaces rather than appends to the message; passing null or empty clears this part
            // of the error.
            m_errorMessage = errorMessage;
        }
    }
}
