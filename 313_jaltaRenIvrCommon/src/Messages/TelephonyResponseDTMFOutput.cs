/*
 * Response carrying the DTMF output string for a request under DTMFControl, optionally with the
 * exception that ended it.
 */
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponseDTMFOutput : TelephonyResponse
    {
        #region Data Members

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

        /// <summary>
        /// Chains with a null exception, so HasErrors reads false for this form.
        /// </summary>
        public TelephonyResponseDTMFOutput(jaltaRen.IQInterfaces.IDeviceID deviceID, Guid commandID, string dtmfOutput)
            : this(deviceID, commandID, null, dtmfOutput)
        {

        }

        /// <summary>
        /// Note the argument order: device ID first, then command ID. The base receives them the
        /// other way round, together with the exception.
        /// </summary>
        public TelephonyResponseDTMFOutput(jaltaRen.IQInterfaces.IDeviceID deviceID, Guid commandID, Exception ex, string dtmfOutput)
            : base(commandID, deviceID, ex)
        {
            this.m_dtmfOutput = dtmfOutput;
        }

        #endregion Constructors
    }
}
