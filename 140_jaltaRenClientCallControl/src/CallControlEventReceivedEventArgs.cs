/*
 * Carries a raw call control event string to EventReceived subscribers; it is set once at
 * construction.
 */
using System;

namespace jaltaRen.Client.CallControl
{
    public class CallControlEventReceivedEventArgs : EventArgs
    {
        string m_strEventData;

        public CallControlEventReceivedEventArgs(string strEventData)
        {
            m_strEventData = strEventData;
        }

        public string EventData
        {
            get { return m_strEventData; }
        }
    }
}
