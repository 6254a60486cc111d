/*
 * Wraps one TelephonyResponse so it can be raised through a standard .NET event. The response is
 * fixed at construction and exposed read-only.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public class ControllerResponseEventArgs : EventArgs
    {
        #region Properties
        
        private TelephonyResponse m_controllerResponse;
        public TelephonyResponse ControllerResponse
        {
            get { return m_controllerResponse; }
        }
        #endregion Properties

        #region Constructor

        public ControllerResponseEventArgs(TelephonyResponse controllerResponse)
        {
            m_controllerResponse = controllerResponse;
        }
        #endregion Constructor
    }
}
