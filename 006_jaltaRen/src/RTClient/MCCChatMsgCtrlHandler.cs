/*
 * Builds and sends web chat control messages for an agent and raises MCCChatRouting for incoming
 * chat messages. Each command checks connection and login first, then fills one MCCWebChatCtrlMsg
 * whose trailing string slots stay empty except those its action uses. It sends the message
 * through the client and returns it to the caller. Incoming chat traffic arrives through
 * OnMCCChatSrvrMsg, which the general MCC handler calls for chat message types.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
    public class MCCChatMsgCtrlHandler : RTSrvrMsgHandler
    {
        public event EventHandler<MCCSrvrMsgEventArgs> MCCChatRouting;
        /// <summary>
        /// Called from MCCMsgCtrlHandler for chat received, session closed and customer co-browse
        /// begin messages; does nothing when no handler is subscribed.
        /// </summary>
        public void OnMCCChatSrvrMsg(MCCSrvrMsg msg)
        {
            if (MCCChatRouting != null)
            {
                MCCChatRouting(this, new MCCSrvrMsgEventArgs(msg));
            }
        }
        
        public MCCChatMsgCtrlHandler(RTClient client) : base(client)
        {
        }

        public MCCWebChatCtrlMsg SendMsg(Guid agentPkey, string msgID, string msgBody)
        {
            VerifyConnection();

            // The message body goes in the sixth argument; the co-browse methods use the later
            // slots for the code, the URL and the target.
            MCCWebChatCtrlMsg refMsg = new MCCWebChatCtrlMsg(agentPkey, (Byte)MCCChatCtrlActionTypes.SendMsg, msgID, string.Empty, string.Empty, msgBody, String.Empty, String.Empty, String.Empty);
            m_client.SendMsg(refMsg, true); // need the message to hit the wire now!

            return refMsg;
        }

        public MCCWebChatCtrlMsg CoBrowseBegin(Guid agentPkey, string msgID, string code)
        {
            VerifyConnection();


            MCCWebChatCtrlMsg refMsg = new MCCWebChatCtrlMsg(agentPkey, (Byte)MCCChatCtrlActionTypes.CoBrowseBegin, msgID, string.Empty, string.Empty, string.Empty, code, string.Empty, string.Empty);
            // Unlike SendMsg, the co-browse and close commands pass no flush flag, so they take
            // the client's default send path.
            m_client.SendMsg(refMsg); 

            return refMsg;
        }

        public MCCWebChatCtrlMsg CoBrowseEnd(Guid agentPkey, string msgID, string code)
        {
            VerifyConnection();


            MCCWebChatCtrlMsg refMsg = new MCCWebChatCtrlMsg(agentPkey, (Byte)MCCChatCtrlActionTypes.CoBrwoseEnd, msgID, string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty);
            m_client.SendMsg(refMsg); 

            return refMsg;
        }

        public MCCWebChatCtrlMsg CoBrowseSetURL(Guid agentPkey, string msgID, string URL, string target)
        {
            VerifyConnection();

            MCCWebChatCtrlMsg refMsg = new MCCWebChatCtrlMsg(agentPkey, (Byte)MCCChatCtrlActionTypes.CoBrowseSetURL, msgID, String.Empty, String.Empty, String.Empty, String.Empty, URL, target);
            m_client.SendMsg(refMsg); 

            return refMsg;
        }

        public MCCWebChatCtrlMsg CloseSession(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCWebChatCtrlMsg refMsg = new MCCWebChatCtrlMsg(agentPkey, (Byte)MCCChatCtrlActionTypes.CloseSession, msgID, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            m_client.SendMsg(refMsg); 
            return refMsg;
        }

        protected internal override void Handle(SrvrMsg msg)
        {
            throw new NotImplementedException("MCCChatMsgCtrlHandler::Handle() is not implemented");
        }
    }
}
