/*
 * Event data reporting a line state for one device. Both values are fixed at construction.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public class PortStatusEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Pass LineState to the TelephonyEnums helpers, such as IsIdle or IsError, to classify it.
        /// </summary>
        private eLineState m_lineState;
        public eLineState LineState
        {
            get { return m_lineState; }
        }

        private jaltaRen.IQInterfaces.IDeviceID m_deviceID;
        public jaltaRen.IQInterfaces.IDeviceID DeviceID
        {
            get { return m_deviceID; }
        }
        #endregion Fields

        #region Constructor

        public PortStatusEventArgs(jaltaRen.IQInterfaces.IDeviceID deviceID, eLineState lineState)
        {
            m_deviceID = deviceID;
            m_lineState = lineState;
        }
        #endregion Constructors
    }
}
