/*
 * Event data for a device registration: the device id, a start and end time and a telephony event.
 * The parameterless constructor leaves the event null and both times at DateTime.MinValue until
 * they are set.
 */
using System;
using jaltaRen.IQInterfaces;

namespace jaltaRen.Ivr.Common.Simulator
{
    [Serializable]
    public class RegisterDeviceArgs : EventArgs
    {
        TelephonyEvent m_telephonyEvent;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        public IDeviceID DeviceID { get; set; }

        public TelephonyEvent TelephonyEvent
        {
            get { return m_telephonyEvent; }
            set { m_telephonyEvent = value; }
        }

        public RegisterDeviceArgs(TelephonyEvent telephonyEvent)
        {
            m_telephonyEvent = telephonyEvent;
        }

        public RegisterDeviceArgs()
        {
        }
        
    }
}
