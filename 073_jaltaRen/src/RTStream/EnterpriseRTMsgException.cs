/*
 * Exception that carries a short return code together with the component that produced it, so the
 * code can later be shown as a name from that component's own code enumeration.
 */
using System;

namespace jaltaRen.RTStream
{
    public class EnterpriseRTMsgException : Exception
    {
        protected RealtimeRCType m_originator;
        protected short m_RC;

        public EnterpriseRTMsgException(RealtimeRCType originator, short RC, string message)
            : base(message)
        {
            m_originator = originator;
            m_RC = RC;
        }

        public RealtimeRCType Originator
        {
            get { return m_originator; }
        }

        public short RC
        {
            get { return m_RC; }
        }

        /// <summary>
        /// Casts RC to the enum of the originating component and uses the member name. A value with
        /// no named member, or an originator not listed, yields the plain number: RC 5 with no
        /// matching member gives "5".
        /// </summary>
        public string GetErrorCode()
        {
            string errorCode;
            switch (m_originator)
            {
                case RealtimeRCType.RTClient:
                    errorCode = ((RTClientReturnCode)m_RC).ToString();
                    break;
                case RealtimeRCType.RTServer:
                    errorCode = ((RTServerReturnCode)m_RC).ToString();
                    break;
                case RealtimeRCType.MiTAI:
                    errorCode = ((jaltaRen.Interfaces.MiTAI.MITAI_RETURN_CODE)m_RC).ToString();
                    break;
                case RealtimeRCType.MCCRoutingEngine:
                    errorCode = ((MCCRoutingRCTypes)m_RC).ToString();
                    break;
                default:
                    errorCode = m_RC.ToString();
                    break;
            }
            return errorCode;
        }
    }
}
