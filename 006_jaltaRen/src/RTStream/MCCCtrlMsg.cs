/*
 * Client control messages: MCCCtrlMsg carries an agent key, a one-byte action, a message id, a
 * code and a destination key under the MCCMsgCtrl tag, and MCCWebChatCtrlMsg builds on it for web
 * chat, adding random, session, body and co-browse fields and switching the tag to MCCWebChatCtrl.
 * Every value is fixed at construction and exposed through read-only properties.
 */
using System;

namespace jaltaRen.RTStream
{
    public class MCCCtrlMsg : jaltaRen.RTStream.ClientMsg
    {
        #region protected member variables

        protected Guid m_agentPkey;
        /// <summary>
        /// The action is a raw byte with no validation, so any value from 0 to 255 is accepted.
        /// </summary>
        protected byte m_action;
        protected string m_msgID;
        protected string m_code;
        protected Guid m_destPkey;

        #endregion

        #region Constructors

        public MCCCtrlMsg(Int16 seqNumber, Guid agentPkey, byte action, string msgID, string code, Guid destPkey)
            : base(seqNumber)
        {
            this.m_type = (byte)ClientMsgType.MCCMsgCtrl;

            this.m_agentPkey = agentPkey;
            this.m_action = action;
            this.m_msgID = msgID;
            this.m_code = code;
            this.m_destPkey = destPkey;
        }

        /// <summary>
        /// With no sequence number given, INVALID_SEQ_NUMBER is passed to the full constructor.
        /// </summary>
        public MCCCtrlMsg(Guid agentPkey, byte action, string msgID, string code, Guid destPkey) : 
            this(INVALID_SEQ_NUMBER, agentPkey, action, msgID, code, destPkey)
        { }

        #endregion

        #region Public properties

        public Guid AgentPkey
        {
            get { return this.m_agentPkey; }
        }

        public byte ActionType
        {
            get { return this.m_action; }
        }

        public string MsgID
        {
            get { return this.m_msgID; }
        }

        public string Code
        {
            get { return this.m_code; }
        }

        public Guid DestinationDevicePkey
        {
            get { return this.m_destPkey; }
        }
 
        #endregion
    }

    public class MCCWebChatCtrlMsg : MCCCtrlMsg
    {
        #region protected member variables

        protected string m_randID;
        protected string m_sessionID;
        protected string m_msgBody;
        protected string m_coBrowseURL;
        protected string m_coBrowseTarget;

        #endregion

        #region Constructors

        /// <summary>
        /// The base call puts coBrowseCode into the inherited code field and fixes the destination
        /// key to Guid.Empty, so for web chat messages Code returns the co-browse code and
        /// DestinationDevicePkey is always Guid.Empty.
        /// </summary>
        public MCCWebChatCtrlMsg(Int16 seqNumber, Guid agentPkey, byte action, string msgID, string randID, string sessionID, string msgBody, string coBrowseCode, string coBrowseURL, string coBrowseTarget)
            : base(seqNumber, agentPkey, action, msgID, coBrowseCode, System.Guid.Empty )
        {
            // Runs after the base constructor has set MCCMsgCtrl, so this assignment is what
            // leaves web chat messages tagged MCCWebChatCtrl.
            this.m_type = (byte)ClientMsgType.MCCWebChatCtrl;

            this.m_randID = randID;
            this.m_sessionID = sessionID;
            this.m_msgBody = msgBody;
            this.m_coBrowseURL = coBrowseURL;
            this.m_coBrowseTarget = coBrowseTarget;
        }

        /// <summary>
        /// Chains with INVALID_SEQ_NUMBER, which then flows through to the MCCCtrlMsg base.
        /// </summary>
        public MCCWebChatCtrlMsg(Guid agentPkey, byte action, string msgID, string randID, string sessionID, string msgBody, string coBrowseCode, string coBrowseURL, string coBrowseTarget) :
            this(INVALID_SEQ_NUMBER, agentPkey, action, msgID, randID, sessionID, msgBody, coBrowseCode, coBrowseURL, coBrowseTarget)
        { }

        #endregion

        #region Public properties

        public string RandID
        {
            get { return this.m_randID; }
        }

        public string SessionID
        {
            get { return this.m_sessionID; }
        }

        public string MsgBody
        {
            get { return this.m_msgBody; }
        }

        public string CoBrowseURL
        {
            get { return this.m_coBrowseURL; }
        }

        public string CoBrowseTarget
        {
            get { return this.m_coBrowseTarget; }
        }
        #endregion
    }
}
