/*
 * Phone state response under LineControl. It carries an ePrimeLineState and a display string, both
 * read-only after construction. The shorter constructor fills the display with string.Empty.
 */
using jaltaRen.IQInterfaces;
using System;

namespace jaltaRen.Ivr.Common.Messages
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class TelephonyResponsePhoneState : TelephonyResponse
    {
        #region Properties

        public override string ControllerID
        {
            get
            {
                return "LineControl";
            }
        }

        public ePrimeLineState PhoneState
        {
            get
            {
                return m_phoneState;
            }
        }

        /// <summary>
        /// Backs PhoneState and is assigned in both constructors.
        /// </summary>
        private ePrimeLineState m_phoneState;

        /// <summary>
        /// Set only by the constructor; it is string.Empty when the caller gives no display text.
        /// </summary>
        public string PhoneDisplay
        {
            get;
            private set;
        }
        #endregion Properties
        #region Constructors

        /// <summary>
        /// Device-only base constructor, so the command ID is Guid.Empty and no error is attached.
        /// </summary>
        public TelephonyResponsePhoneState(jaltaRen.IQInterfaces.IDeviceID deviceID, ePrimeLineState phoneState, string phoneDisplay)
            : base(deviceID)
        {
            m_phoneState = phoneState;
            PhoneDisplay = phoneDisplay;
        }

        /// <summary>
        /// Delegates with an empty display. The state is then assigned again with the same value,
        /// so the result matches the three-argument form.
        /// </summary>
        public TelephonyResponsePhoneState(jaltaRen.IQInterfaces.IDeviceID deviceID, ePrimeLineState phoneState)
            : this(deviceID, phoneState, string.Empty)
        {
            m_phoneState = phoneState;                        
        }

        #endregion Constructors
        #region Overrides

        /// <summary>
        /// Shows the phone state name; the display text is left out.
        /// </summary>
        public override string ToString()
        {
            return "TelEventPhoneState(" + this.PhoneState.ToString() + ")";
        }

        #endregion Overrides
    }
}
