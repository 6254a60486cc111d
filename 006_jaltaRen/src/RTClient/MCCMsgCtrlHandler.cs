/*
 * Issues mail routing control commands for an agent and dispatches incoming MCC server messages.
 * Each of the twelve command methods checks connection and login, then builds one MCCCtrlMsg from
 * a device key, an action code, a message identifier, a string argument and a target key. It sends
 * that message at once and returns it. Handle filters server messages to the MCC type, then
 * OnMCCSrvrMsg raises MCCRouting for offered and deleted items and hands chat types to the
 * client's chat handler.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.RTClient
{
     public class MCCMsgCtrlHandler : RTSrvrMsgHandler
    {
        /// <summary>
        /// Raised only for ItemOffered and ItemDeleted messages; chat messages are forwarded
        /// elsewhere and other subtypes are dropped.
        /// </summary>
        public event EventHandler<MCCSrvrMsgEventArgs> MCCRouting;

        public MCCMsgCtrlHandler(RTClient client) : base(client)
        {
        }

        /// <summary>
        /// Throws NotConnectedException or NotLoggedInException before anything is built; unused
        /// slots get an empty string and Guid.Empty.
        /// </summary>
        public MCCCtrlMsg Pick(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.Pick, msgID, string.Empty, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg ForceForward(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.ForceForward, msgID, string.Empty, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg SendReply(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.Reply, msgID, string.Empty, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg SetNoReplyNeeded(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            // This command and SetJunk place a fixed literal in the string argument, "0" here and
            // "1" there, instead of a caller value.
            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.NoReplyNeeded, msgID, "0", Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg SetJunk(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.Junk, msgID, "1", Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg SetHold(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.Hold, msgID, string.Empty, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg RemoveHold(Guid agentPkey, string msgID)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.RemoveHold, msgID, string.Empty, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg PingExchangeServer(Guid nodePkey)
        {
            VerifyConnection();
          
            // The node key takes the agent slot and the message identifier is fixed at "0", so the
            // ping needs only the node key from the caller.
            MCCCtrlMsg msg = new MCCCtrlMsg(nodePkey, (Byte)MCCCtrlActionTypes.PingExchangeServer, "0", string.Empty, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        /// <summary>
        /// The account code travels in the string argument.
        /// </summary>
        public MCCCtrlMsg CreditAccountCode(Guid agentPkey, string msgID, string code)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.CreditAccountCode, msgID, code, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg TransferToEmailAddress(Guid agentPkey, string msgID, string emailAddress)
        {
            VerifyConnection();

            // The address travels in the string argument under the TransferExternal action, with
            // no target key.
            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.TransferExternal, msgID, emailAddress, Guid.Empty);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg TransferToAgent(Guid agentPkey, string msgID, Guid toAgentPkey)
        {
            VerifyConnection();

            // The receiving agent's key goes in the target key slot; TransferToQueue uses the same
            // slot for the queue key.
            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.TransferToAgent, msgID, string.Empty, toAgentPkey);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        public MCCCtrlMsg TransferToQueue(Guid agentPkey, string msgID, Guid toQueuePkey)
        {
            VerifyConnection();

            MCCCtrlMsg msg = new MCCCtrlMsg(agentPkey, (Byte)MCCCtrlActionTypes.TransferToQueue, msgID, string.Empty, toQueuePkey);
            m_client.SendMsg(msg, true); // need the message to hit the wire now!

            return msg;
        }

        protected internal override void Handle(SrvrMsg msg)
        {
            // Messages of any other type are ignored here.
            if (msg.MsgType == SrvrMsgType.MCC)
            {
                OnMCCSrvrMsg(msg as MCCSrvrMsg);
            }
        }

        /// <summary>
        /// Routes by MCC subtype: offered and deleted items go to MCCRouting subscribers, the three
        /// chat subtypes go to the client's MCCChatCtrl, and any other subtype falls to the default
        /// case and is dropped.
        /// </summary>
        protected void OnMCCSrvrMsg(MCCSrvrMsg msg)
        {
            switch (msg.MCCMsgType)
            {
                case MCCSrvrMsgTypes.ItemOffered:
                case MCCSrvrMsgTypes.ItemDeleted:

                    if (MCCRouting != null)
                    {
                        MCCRouting(this, new MCCSrvrMsgEventArgs(msg));
                    }
                    break;

                // Chat Messages:
                case MCCSrvrMsgTypes.ChatMsgReceived:
                case MCCSrvrMsgTypes.ChatSessionClosed:
                case MCCSrvrMsgTypes.ChatCoBrowseBeginByCustomer:
                    // Route to ChatCtrl for handling:
                    if (m_client != null && m_client.MCCChatCtrl != null)
                    {
                        // Forwarding is skipped when the client or its chat handler is null, so
                        // these chat messages reach no subscriber in that case.
                        m_client.MCCChatCtrl.OnMCCChatSrvrMsg(msg);
                    }                  
                    break;
                default:                        
                    break;
            }
        }
    }
}
