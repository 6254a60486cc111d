/*
 * Media state query routed under MediaControl. It carries no data of its own and derives straight
 * from TelephonyRequest rather than from the sync or async bases.
 */
using System;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyRequestMediaState : TelephonyRequest
    {
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "MediaControl";
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Parameterless form leaves all device and ID setup to the TelephonyRequest default
        /// constructor.
        /// </summary>
        public TelephonyRequestMediaState()
        {
        }

        public TelephonyRequestMediaState(IDeviceID deviceID)
            : base(deviceID)
        {
        }

        #endregion Constructor
    }
}
