/*
 * Wraps one TelephonyRequest so it can be raised through a standard .NET event. The request is
 * fixed at construction and exposed read-only.
 */
using System;

namespace jaltaRen.Framework.Telephony
{
    public class ControllerRequestEventArgs : EventArgs
    {
        #region Properties

        private TelephonyRequest m_controllerRequest;
        public TelephonyRequest ControllerRequest
        {
            get { return m_controllerRequest; }
        }

        #endregion Properties

        #region Constructor

        public ControllerRequestEventArgs(TelephonyRequest controllerRequest)
        {
            m_controllerRequest = controllerRequest;
        }
        #endregion Constructor
    }
}
