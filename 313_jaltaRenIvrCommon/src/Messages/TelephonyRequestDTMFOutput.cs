/*
 * A synchronous request to send a string of DTMF output on one device under the DTMFControl
 * controller name. The string is set once in the constructor and only read afterwards.
 */
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyRequestDTMFOutput : TelephonyRequestSync
    {
        #region Data Members

        /// <summary>
        /// The constructor overwrites this initial empty string with whatever it is given, null
        /// included.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private string m_dtmfOutput = string.Empty;

        #endregion Data Members

        #region Properties

        public override string ControllerID
        {
            get
            {
                return "DTMFControl";
            }
        }

        public string DTMFOutput
        {
            get
            {
                return this.m_dtmfOutput;
            }
        }

        #endregion Properties

        #region Constructors

        public TelephonyRequestDTMFOutput(jaltaRen.IQInterfaces.IDeviceID deviceID, string dtmfOutput)
            : base(deviceID)
        {
            this.m_dtmfOutput = dtmfOutput;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Prints the raw output string inside "DTMF Transmission (...)"; a null string leaves the
        /// parentheses empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("DTMF Transmission ({0})", this.m_dtmfOutput);
        }

        #endregion
    }
}
