/*
 * Collects device control requests as message objects and runs them later in arrival order.
 * AgentControl builds either an offboard or an MCC message from the request fields and enqueues
 * it. MediaTypeHelper decides which kind by checking whether the node type is offboard media.
 * ProcessIncomingMsgs later dequeues each message and calls its own Handle, so the per-request
 * work lives in the DeviceControlMsg subclasses. Reset drops pending messages without handling
 * them.
 */
using System;
using System.Collections.Generic;
using jaltaRen.RTStream;
using jaltaRen.BAL;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.Services.EnterpriseServer.Offboard;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Carries one control request's fields, set once in the constructor and exposed read-only;
    /// subclasses supply Handle.
    /// </summary>
    public abstract class DeviceControlMsg
    {
        protected int m_reqID;
        protected DeviceCtrlActionType m_action;
        protected int m_node;
        protected string m_ID;
        protected string m_transID;
        protected string m_clientIP;
        protected Int64 m_clientHandle;
        protected string m_msgID;
        protected string m_code;
        protected string m_name;
        protected string[] m_groups;
        
        public int ReqID { get { return m_reqID; } }
        public DeviceCtrlActionType Action { get { return m_action; } }
        public int Node { get { return m_node; } }
        public string ID { get { return m_ID; } }
        public string TransID { get { return m_transID; } }
        public string ClientIP { get { return m_clientIP; } }
        public string MsgID { get { return m_msgID; } }
        public string Code { get { return m_code; } }
        public string Name { get { return m_name; } }
        public Int64 ClientHandle { get { return m_clientHandle; } }
        /// <summary>
        /// Returns the array the constructor received, with no copy, so a caller that changes its
        /// elements changes the message.
        /// </summary>
        public string[] Groups { get { return m_groups; } }

        public DeviceControlMsg(int reqID, DeviceCtrlActionType action, int node, string ID, string transID, string clientIP, Int64 clientHandle, string msgID, string code, string name, string[] groups)
        {
            m_reqID = reqID;
            m_action = action;
            m_node = node;
            m_ID = ID;
            m_transID = transID;
            m_clientIP = clientIP;
            m_clientHandle = clientHandle;
            m_msgID = msgID;
            m_code = code;
            m_name = name;
            m_groups = groups;
        }

        /// <summary>
        /// Does the work for this request; ProcessIncomingMsgs calls it in queue order after the
        /// message has been dequeued.
        /// </summary>
        public abstract void Handle();
    }

    public class DeviceControlProcessorFromGUIForm
    {
        /// <summary>
        /// Holds pending messages first-in, first-out; AddIncomingMessage fills it and
        /// ProcessIncomingMsgs drains it.
        /// </summary>
        private readonly Queue<DeviceControlMsg> m_inQueue;

        public DeviceControlProcessorFromGUIForm()
        {
            m_inQueue = new Queue<DeviceControlMsg>();
        }

        public void AddIncomingMessage(DeviceControlMsg msg)
        {
            m_inQueue.Enqueue(msg);
        }

        public void Reset()
        {
            m_inQueue.Clear();
        }

        public void ProcessIncomingMsgs()
        {
            // The count is read once, so messages enqueued while handlers run wait for the next
            // call: with 3 queued, if the first Handle adds one, the loop still runs 3 times and
            // leaves the new message queued.
            int count = m_inQueue.Count;
            while (count-- > 0)
            {
                DeviceControlMsg msg = m_inQueue.Dequeue();
                // An exception from Handle leaves the loop; this message is already removed, and
                // later ones stay queued.
                msg.Handle();
            }
        }

        public void AgentControl(NodeTypes nodeType, int lReqID, DeviceCtrlActionType lAction, int lNode, string pID, string pTransID, string pClientIP, Int64 lClientHandle, string pMsgID, string pCode, string pName)
        {
            DeviceControlMsg devCtrlMsg;
            // Offboard node types get an OffboardDeviceControlMsg; every other node type is
            // handled as MCC.
            if (MediaTypeHelper.IsOffboardMedia(nodeType))
            {
                devCtrlMsg = OffboardAgentControl(nodeType, lReqID, lAction, lNode, pID, pTransID, pClientIP, lClientHandle, pMsgID, pCode, pName);
            }
            else
            {
                devCtrlMsg = MCCAgentControl(nodeType, lReqID, lAction, lNode, pID, pTransID, pClientIP, lClientHandle, pMsgID, pCode, pName);
            }
            AddIncomingMessage(devCtrlMsg);
        }

        public OffboardDeviceControlMsg OffboardAgentControl(NodeTypes nodeType, int lReqID, DeviceCtrlActionType lAction, int lNode, string pID, string pTransID, string pClientIP, Int64 lClientHandle, string pMsgID, string pCode, string pName)
        {
            // The constructor arguments beyond the shared request data are filled with null, an
            // empty string and DateTime.MinValue.
            return new OffboardDeviceControlMsg(lReqID, lAction, lNode, pID, pTransID, pClientIP, lClientHandle, pMsgID, pCode, pName, null, string.Empty, DateTime.MinValue);
        }

        public MCC.MCCDeviceControlMsg MCCAgentControl(NodeTypes nodeType, int lReqID, DeviceCtrlActionType lAction, int lNode, string pID, string pTransID, string pClientIP, Int64 lClientHandle, string pMsgID, string pCode, string pName)
        {
            MCC.MCCDeviceControlMsg mccMsg = new MCC.MCCDeviceControlMsg(lReqID, lAction, lNode, pID, pTransID, pClientIP, lClientHandle, pMsgID, pCode, pName, null);
            return mccMsg;
        }
    }
}
