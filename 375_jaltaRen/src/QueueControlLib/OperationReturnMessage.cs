/*
 * Value returned from a call control operation. It ties a result to the operation ID, media server
 * number and dialable that were sent. It also carries an outcome category and, when that category
 * is MITAI_CODE, the switch's own return code. PendingQueueCommand matches it by OperationID and
 * then reads both codes.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// This structures encapsulates a call control return message
    /// </summary>
    public struct OperationReturnMessage
    {
        /// <summary>
        /// MITAI_CODE through FAIL_COLLECTOR_DOWN take the values 0 to 3 implicitly, so they run on
        /// without a gap into the explicit 4 and 5.
        /// </summary>
        public enum OP_RETURN_CODE
        {
            MITAI_CODE,
            FAIL_MEDIA_DOWN,
            FAIL_ENTERPRISE_DOWN,
            FAIL_COLLECTOR_DOWN,
            OP_FAIL = 4,
            OP_SUCCESS = 5,
        };

        int m_nOperationID;
        int m_nMediaServer;
        string m_strDialable;
        OP_RETURN_CODE m_ReturnCode;
        MITAI_RETURN_CODE m_MiTAICode;

        public int OperationID { get { return m_nOperationID; } }
        public int MediaServer { get { return m_nMediaServer; } }
        public string Dialable { get { return m_strDialable; } }
        public OP_RETURN_CODE ReturnCode { get { return m_ReturnCode; } }
        public MITAI_RETURN_CODE MiTAICode { get { return m_MiTAICode; } }

        public OperationReturnMessage(int operationID, int mediaID, string DN, OP_RETURN_CODE returnCode, int mitaiReturnCode)
        {
            m_nOperationID = operationID;
            m_nMediaServer = mediaID;
            m_strDialable = DN;
            m_ReturnCode = returnCode;
            // The integer is cast without checking, so a value with no named MITAI_RETURN_CODE
            // member is stored as it is.
            m_MiTAICode = (MITAI_RETURN_CODE)mitaiReturnCode;
        }
         public OperationReturnMessage(int operationID, int mediaID, string DN, OP_RETURN_CODE returnCode, MITAI_RETURN_CODE mitaiReturnCode)
        {
            m_nOperationID = operationID;
            m_nMediaServer = mediaID;
            m_strDialable = DN;
            m_ReturnCode = returnCode;
            m_MiTAICode = mitaiReturnCode;
        }

        public override string ToString()
        {
            return string.Format("Target: [{0}-{1}] Code:[{2}] MiTAICode:[{3}]"
                    , m_nMediaServer, m_strDialable, m_ReturnCode, m_MiTAICode);
        }
    }
}
