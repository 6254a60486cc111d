/*
 * Event data holding a list of device IDs, plus a flag telling whether the list concerns outbound
 * use. Both are set only in the constructor.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Telephony
{
    public class DeviceListEventArgs : EventArgs
    {
        #region Properties
        
        /// <summary>
        /// The caller's list is stored by reference, so later changes to it, or edits made through
        /// PortList, are seen by every holder of these args.
        /// </summary>
        private List<jaltaRen.IQInterfaces.IDeviceID> m_portList;
        public List<jaltaRen.IQInterfaces.IDeviceID> PortList
        {
            get { return m_portList; }
        }
        
        private bool m_bIsOutbound;
        public bool IsOutbound
        {
            get { return m_bIsOutbound; }
        }
        #endregion Properties

        #region Constructor

        public DeviceListEventArgs(List<jaltaRen.IQInterfaces.IDeviceID> portList, bool isOutbound)
        {
            m_portList = portList;
            m_bIsOutbound = isOutbound;
        }
        #endregion Constructor
    }
}
