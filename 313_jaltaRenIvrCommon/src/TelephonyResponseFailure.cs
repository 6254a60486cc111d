/*
 * Failure response that carries an error text, an exception, or a DN together with a Response or a
 * return code. ErrorMessage joins the base message and the text stored here, and HasErrors is true
 * when that text is non-empty or the base already reports errors. ControllerID is always the fixed
 * value below.
 */
using System;
using System.Text;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common
{
    [Serializable]
    public class TelephonyResponseFailure : TelephonyResponse
    {
        private const string cControllerID = "NoCTRL";

        /* Data members */
        public override string ControllerID { get { return cControllerID; } }

        public string DN { get; private set; }

        public string ReturnCode { get; private set; }

        public Response Response { get; set; }

        public long CallID { get; set; }

        /* Methods */

        public override bool HasErrors
        {
            get
            {
                // Constructors that take only a DN with a Response or a return code leave the text
                // empty, so for them HasErrors depends on the base alone.
                return !String.IsNullOrEmpty(m_errorMessage) || base.HasErrors;
            }
        }

        public override string ErrorMessage
        {
            get
            {
                // For example, a base message "Timeout" and a text "No device" give "Timeout", a
                // line break, then "No device". Either one alone gives just that text, and neither
                // gives an empty string.
                StringBuilder sb = new StringBuilder();

                if (!string.IsNullOrEmpty(base.ErrorMessage))
                {
                    sb.AppendLine(base.ErrorMessage);
                }
                if (!string.IsNullOrEmpty(m_errorMessage))
                {
                    sb.Append(m_errorMessage);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Set only by the error-message constructors and by SetError. It starts empty, so
        /// HasErrors is false until one of them sets it.
        /// </summary>
        private string m_errorMessage = string.Empty;

        public TelephonyResponseFailure(IDeviceID deviceID, string dn, Response response) : base(deviceID)
        {
            DN = dn;
            this.Response = response;
        }

        public TelephonyResponseFailure(IDeviceID deviceID, string dn, Response response, long callID) : base(deviceID)
        {
            DN = dn;
            this.Response = response;
            this.CallID = callID;
        }

        /// <summary>
        /// Here returnCode comes before dn, unlike the order in the other DN constructors.
        /// </summary>
        public TelephonyResponseFailure(IDeviceID deviceID, string returnCode, string dn) : base(deviceID)
        {
            DN = dn;
            ReturnCode = returnCode;
        }

        /// <summary>
        /// Use this response when a generic failure has occured (ie Could not find Asterisk Controller?)
        /// </summary>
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

        public TelephonyResponseFailure(Guid commandID, IDeviceID deviceID, Exception error)
            : base(commandID, deviceID)
        {
            // The exception constructors store the exception in the base Error property and leave
            // the text here empty.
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

        public override string ToString()
        {
            return "ResponseFailure <" + ErrorMessage + ">";
        }

        /// <summary>
        /// Replaces any earlier text; it does not append to it.
        /// </summary>
        public void SetError(string errorMessage)
        {
            m_errorMessage = errorMessage;
        }
    }
}
