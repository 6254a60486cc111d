/*
 * Reports whether the receive and transmit channels are open. The constructor takes the receive
 * flag first and the transmit flag second, and neither flag can change afterward.
 */
using System;
using jaltaRen.IQFramework;

namespace jaltaRen.MiAudioLib
{
    public class RXTXChannelEventArgs : EventArgs
    {
        bool m_bRXOpen;
        bool m_bTXOpen;

        public RXTXChannelEventArgs(bool bRXOpen, bool bTXOpen)
        {
            m_bRXOpen = bRXOpen;
            m_bTXOpen = bTXOpen;
        }

        
        public bool RXOpen         
        {
            get { return m_bRXOpen; }           
        }

        public bool TXOpen
        {
            get { return m_bTXOpen; }
        }
    }
}
