/*
 * Response that reports one DTMF digit under DTMFControl. Equality and hashing use only the digit,
 * so two responses for the same digit match even when their devices or IDs differ.
 */
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponseDTMFDigit : TelephonyResponse
    {
        #region Data Members

        /// <summary>
        /// Fixed seed for GetHashCode.
        /// </summary>
        const int hashVal = 26;

        [System.Runtime.Serialization.DataMember]
        private eDigit m_digit;

        #endregion Data Members
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "DTMFControl";
            }
        }

        public eDigit Digit
        {
            get
            {
                return m_digit;
            }
        }

        #endregion Properties
        #region Constructors

        /// <summary>
        /// Passes Guid.Empty as the command ID for digits not tied to a request.
        /// </summary>
        public TelephonyResponseDTMFDigit(jaltaRen.IQInterfaces.IDeviceID deviceID, eDigit digit)
            : this(Guid.Empty, deviceID, digit)
        {

        }

        /// <summary>
        /// The guid given here becomes the base command ID; ResponseID itself is freshly generated
        /// by the TelephonyResponse constructor.
        /// </summary>
        public TelephonyResponseDTMFDigit(Guid responseID, jaltaRen.IQInterfaces.IDeviceID deviceID, eDigit digit)
            : base(responseID, deviceID)
        {
            this.m_digit = digit;
        }

        #endregion Constructors
        #region Overrides

        /// <summary>
        /// Returns true only for another TelephonyResponseDTMFDigit with the same digit. Null or
        /// any other type gives false, and any exception raised during the check also gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;

            try
            {
                if (obj is TelephonyResponseDTMFDigit)
                {
                    TelephonyResponseDTMFDigit otherDigit = (TelephonyResponseDTMFDigit)obj;

                    if (otherDigit.Digit == this.Digit)
                    {
                        ret = true;
                    }
                }
            }
            catch
            {
                // irrelevant
            }
            return ret;
        }

        /// <summary>
        /// 26 * 37 is 962, so a digit whose enum value is 3 hashes to 965. Because Equals compares
        /// only the digit, equal objects get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return hashVal * 37 + (int)this.m_digit;
        }

        /// <summary>
        /// Fixed text; the digit itself is not included.
        /// </summary>
        public override string ToString()
        {
            return "TelEventDTMF - Digit Pressed";
        }

        #endregion Overrides
    }
}
