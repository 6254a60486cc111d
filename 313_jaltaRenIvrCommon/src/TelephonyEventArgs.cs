/*
 * Event data wrapping one TelephonyEvent; its text form is the event's own ToString, or "Unknown"
 * when no event is held.
 */
using System;

namespace jaltaRen.Ivr.Common
{
    [Serializable]
    public class TelephonyEventArgs : EventArgs
    {
        TelephonyEvent m_telephonyEvent;

        public TelephonyEvent TelephonyEvent
        {
            get { return m_telephonyEvent; }
            set { m_telephonyEvent = value; }
        }

        public TelephonyEventArgs(TelephonyEvent telephonyEvent)
        {
            m_telephonyEvent = telephonyEvent;
        }

        public override string ToString()
        {
            // The property setter can also store null, so this check covers both the constructor
            // and later assignment.
            if (m_telephonyEvent != null)
            {
                return m_telephonyEvent.ToString();
            }
            else
            {
                return "Unknown";
            }
        }
    }
}
