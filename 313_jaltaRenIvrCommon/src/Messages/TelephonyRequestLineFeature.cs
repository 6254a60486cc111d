/*
 * Asynchronous request that turns on a line feature, given as an eLineFeature, for one device
 * under the LineControl controller name. The feature is set once by the only constructor, which
 * forwards the command ID and device ID to the async base.
 */
using jaltaRen.IQInterfaces;
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    /// <summary>
    /// Telephony request object used to command the telephony driver to change line state for a particular device.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyRequestLineFeature : TelephonyRequestAsync
    {
        #region Data Members

        [System.Runtime.Serialization.DataMember]
        private eLineFeature m_featureCommand;

        #endregion Data Members
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        public eLineFeature Feature
        {
            get
            {
                return this.m_featureCommand;
            }
        }

        #endregion Properties

        #region Constructor
        /// <summary>
        /// The parameter is named commandLineType but holds the eLineFeature value that Feature
        /// returns.
        /// </summary>
        public TelephonyRequestLineFeature(Guid commandID, IDeviceID deviceID, eLineFeature commandLineType)
            : base(commandID, deviceID)
        {
            this.m_featureCommand = commandLineType;
        }

        #endregion Constructor

        #region Overrides
        /// <summary>
        /// Gives just the feature's enum name, with no device or command ID.
        /// </summary>
        public override string ToString()
        {
            return this.m_featureCommand.ToString();
        }

        #endregion
    }
}
