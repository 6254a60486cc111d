/*
 * Carries one DTMF digit and the device it came from as event data. Both are set once in the
 * constructor.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public class DTMFEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// NOT_SET is only the field initializer, and the constructor always overwrites it with the
        /// digit passed in.
        /// </summary>
        private eDigit m_digit = eDigit.NOT_SET;
        public eDigit Digit
        {
            get { return m_digit;}
        }

        private jaltaRen.IQInterfaces.IDeviceID m_deviceID;
        public jaltaRen.IQInterfaces.IDeviceID DeviceID
        {
            get { return m_deviceID; }
        }
        #endregion Properties

        #region Constructor

        public DTMFEventArgs(jaltaRen.IQInterfaces.IDeviceID deviceID, eDigit digit)
        {
            m_deviceID = deviceID;
            m_digit = digit;
        }
        #endregion Constructor
    }
}
