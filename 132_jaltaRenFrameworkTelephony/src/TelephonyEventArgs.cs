/*
 * Event data wrapping one TelephonyEvent. Unlike the other args classes here, its event can be
 * replaced after construction through the public setter.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public class TelephonyEventArgs : EventArgs
    {
        #region Properties
        
        private TelephonyEvent m_telephonyEvent;
        public TelephonyEvent TelephonyEvent
        {
            get { return m_telephonyEvent; }
            set { m_telephonyEvent = value; }
        }
        #endregion Properties

        #region Constructors
        public TelephonyEventArgs(TelephonyEvent telephonyEvent)
        {
            m_telephonyEvent = telephonyEvent;
        }
        
        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Delegates to the wrapped event's ToString, so it throws NullReferenceException when that
        /// event is null.
        /// </summary>
        public override string ToString()
        {
            return m_telephonyEvent.ToString();
        }
        #endregion Overrides
    }
}
