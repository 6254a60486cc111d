/*
 * Event data that carries one IPort, set in the constructor and exposed through a read-only
 * property.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public class PortEventArgs : EventArgs
    {
        #region Properties
        
        private IPort m_port;
        public IPort Port
        {
            get { return m_port; }
        }
        #endregion Properties

        #region Constructor

        public PortEventArgs(IPort port)
        {
            m_port = port;
        }
        #endregion Constructor
    }
}
