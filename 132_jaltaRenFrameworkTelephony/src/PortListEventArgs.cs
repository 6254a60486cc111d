/*
 * Event data carrying a list of IPort objects. The list passed to the constructor is kept by
 * reference, not copied.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Telephony{
    public class PortListEventArgs : EventArgs{
        #region Properties
        private List<IPort> m_portList;
        public List<IPort> PortList {
            get { return m_portList; }
        }
        #endregion Properties

        #region Constructor
        public PortListEventArgs(List<IPort> portList){
            m_portList = portList;
        }
        #endregion Constructor
    }
}
