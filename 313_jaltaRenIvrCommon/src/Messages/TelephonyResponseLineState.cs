/*
 * Response reporting a line's eLineState under LineControl. Equals and GetHashCode both depend
 * only on that state, so matching states compare equal whatever device they came from.
 */
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponseLineState : TelephonyResponse
    {
        #region Data Members

        /// <summary>
        /// Fixed seed for GetHashCode.
        /// </summary>
        private const int hashValue = 97;

        /// <summary>
        /// UNKNOWN is only the field's initial value; the single constructor always replaces it
        /// with the caller's state.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private eLineState m_lineState = eLineState.UNKNOWN;

        #endregion Data Members

        #region Properties
        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        public eLineState LineState
        {
            get
            {
                return this.m_lineState;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Uses the device-only base constructor, so the command ID is Guid.Empty.
        /// </summary>
        public TelephonyResponseLineState(IQInterfaces.IDeviceID deviceID, eLineState lineState)
            : base(deviceID)
        {
            this.m_lineState = lineState;
        }
        #endregion Constructors

        #region Overrides

        /// <summary>
        /// 97 * 89 is 8633, so a state whose enum value is 2 hashes to 8635, consistent with the
        /// state-only Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return hashValue * 89 + (int)this.m_lineState;
        }

        /// <summary>
        /// True only when obj is another TelephonyResponseLineState with the same state; null fails
        /// the type test and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;

            if (obj is TelephonyResponseLineState)
            {
                TelephonyResponseLineState otherline = (TelephonyResponseLineState)obj;

                if (otherline.LineState == this.LineState)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds "TelEventLineState(&lt;state&gt;)".
        /// </summary>
        public override string ToString()
        {
            return "TelEventLineState(" + this.LineState.ToString() + ")";
        }

        #endregion Overrides      
    }
}
