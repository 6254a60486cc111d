/*
 * Connects COM clients to the real-time MCC chat control in both directions. Outgoing calls come
 * in two families. The "ByPkey" methods parse an agent GUID string. The other methods look the
 * agent up from a node ID and reporting string through the parent's DBConfig. Both families then
 * forward to m_parent.RTClient.MCCChatCtrl. Incoming acknowledgements and server routing events
 * enter through HandleAck and HandleMccChatRoutingEvent, which map the agent pkey back to node ID
 * and reporting with FindAgentByPkey and then raise COM events through the Fire helpers. All of
 * this reaches the chat control, configuration and SyncForm only through the single parent adapter
 * held in m_parent.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
    /// <summary>
    /// The implementation for the RTClientInteropAdapter.MccChatActions COM class.  
    /// </summary>
    [Guid("4ba0c370-3740-4175-bc77-ed5f87863694")]
    [ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IMccChatActionEvents))]
    public class MccChatActions : IMccChatActions
    {
        #region Fields

        /// <summary>
        /// Set once by the constructor and never reassigned; every outgoing call and every event
        /// dispatch reads RTClient, DBConfig or SyncForm through it.
        /// </summary>
        private RTClientInteropAdapter m_parent;

        #endregion

        #region Events

        /// <summary>
        /// This COM event is raised when a MccChatMessageReceived event is received on the ES.
        /// </summary>
        public event MccChatMessageReceivedHandler OnMessageReceived;

        /// <summary>
        /// This COM event is raised when a MccMessageStatus event is received on the ES.
        /// </summary>
        public event MccMessageStatusHandler OnSessionClosed;

        /// <summary>
        /// This COM event is raised when a CoBrowseByCustomer event is received on the ES.
        /// </summary>
        public event MccChatCoBrowseByCustomerHandler OnCoBrowseBeginByCustomer;

        /// <summary>
        /// This COM event is raised when a CoBrowseByCustomer event is received on the ES.
        /// </summary>
        public event MccChatCoBrowseByCustomerHandler OnCoBrowseEndByCustomer;

        /// <summary>
        /// This COM event is raised when a CoBrowseNewPageByCustomer event is received on the ES.
        /// </summary>
        public event MccChatCoBrowseNewPageByCustomerHandler OnCoBrowseNewPageByCustomer;

        /// <summary>
        /// This COM event is raised when a MccActionAck event is received on the ES.
        /// </summary>
        public event MccActionAckHandler OnSendMsgRC;

        #endregion

        #region Construction

        /// <summary>
        /// Only code in this assembly can construct this class, passing the adapter that all later
        /// calls use; a null parent is not checked here and would fail on the first call that
        /// touches it.
        /// </summary>
        internal MccChatActions(RTClientInteropAdapter parent)
        {
            this.m_parent = parent;
        }

        #endregion

        #region IMccChatActions Implementation

        /// <summary>
        /// new Guid(pkey) throws FormatException for text that is not a GUID and
        /// ArgumentNullException for null, so nothing is sent in those cases. messageID.ToString()
        /// returns the same text but throws NullReferenceException when messageID is null.
        /// </summary>
        void IMccChatActions.SendMsgByPkey(string pkey, string messageID, string messageBody)
        {
            this.m_parent.RTClient.MCCChatCtrl.SendMsg(new Guid(pkey), messageID.ToString(), messageBody);
        }

        /// <summary>
        /// Parses the pkey the same way as SendMsgByPkey and passes code to the control unchanged.
        /// </summary>
        void IMccChatActions.CoBrowseBeginByPkey(string pkey, string messageID, string code)
        {
            m_parent.RTClient.MCCChatCtrl.CoBrowseBegin(new Guid(pkey), messageID.ToString(), code);
        }

        void IMccChatActions.CoBrowseEndByPkey(string pkey, string messageID, string code)
        {
            // parameter change messes us up, but the ctrl msg uses the same begin and end code to differentiate between begin/end
            // so the MCC guys actuall had a bug preventing cobrowsing from working
            m_parent.RTClient.MCCChatCtrl.CoBrowseBegin(new Guid(pkey), messageID.ToString(), code);
        }

        /// <summary>
        /// URL and target are forwarded exactly as given, with no checks on their content.
        /// </summary>
        void IMccChatActions.CoBrowseSetURLByPkey(string pkey, string messageID, string URL, string target)
        {
            this.m_parent.RTClient.MCCChatCtrl.CoBrowseSetURL(new Guid(pkey), messageID.ToString(), URL, target);
        }

        /// <summary>
        /// The control's acknowledgement of this close later comes back through HandleAck, which
        /// raises OnSessionClosed with the same string message ID.
        /// </summary>
        void IMccChatActions.CloseSessionByPkey(string pkey, string messageID)
        {
            this.m_parent.RTClient.MCCChatCtrl.CloseSession(new Guid(pkey), messageID.ToString());
        }

        /// <summary>
        /// Returns at once and touches neither the parent nor the chat control.
        /// </summary>
        void IMccChatActions.PingWrapper()
        {
        }

        /// <summary>
        /// Checks run in a fixed order: a missing DBConfig throws InvalidOperationException, then a
        /// failed lookup throws ApplicationException, and only a successful lookup sends. For
        /// example, nodeID 3 with reporting "1001" and no matching agent throws "Cannot find agent
        /// - NodeID:[3] Reporting:[1001]" and nothing is sent.
        /// </summary>
        void IMccChatActions.SendMsg(int nodeID, string reporting, string messageID, string messageBody)
        {
            if (this.m_parent.DBConfig != null)
            {
                Guid pkey;

                // The out pkey is used only when the lookup returns true.
                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    // The acknowledgement for this send is raised later by HandleAck as
                    // OnSendMsgRC, carrying this messageID and the server return code.
                    this.m_parent.RTClient.MCCChatCtrl.SendMsg(pkey, messageID.ToString(), messageBody);
                }
                else
                {
                    throw new ApplicationException(String.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        /// <summary>
        /// Same lookup-then-forward sequence as SendMsg, passing code through to the control's
        /// CoBrowseBegin.
        /// </summary>
        void IMccChatActions.CoBrowseBegin(int nodeID, string reporting, string messageID, string code)
        {
            if (this.m_parent.DBConfig != null)
            {
                Guid pkey;

                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    this.m_parent.RTClient.MCCChatCtrl.CoBrowseBegin(pkey, messageID.ToString(), code);
                }
                else
                {
                    throw new ApplicationException(String.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        /// <summary>
        /// This path calls the control's CoBrowseEnd; CoBrowseEndByPkey sends CoBrowseBegin for the
        /// reason noted there.
        /// </summary>
        void IMccChatActions.CoBrowseEnd(int nodeID, string reporting, string messageID, string code)
        {
            if (this.m_parent.DBConfig != null)
            {
                Guid pkey;

                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    this.m_parent.RTClient.MCCChatCtrl.CoBrowseEnd(pkey, messageID.ToString(), code);
                }
                else
                {
                    throw new ApplicationException(String.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        /// <summary>
        /// Same lookup-then-forward sequence, with URL and target passed on unchanged.
        /// </summary>
        void IMccChatActions.CoBrowseSetURL(int nodeID, string reporting, string messageID, string URL, string target)
        {
            if (this.m_parent.DBConfig != null)
            {
                Guid pkey;

                if (this.m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    this.m_parent.RTClient.MCCChatCtrl.CoBrowseSetURL(pkey, messageID.ToString(), URL, target);
                }
                else
                {
                    throw new ApplicationException(String.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        /// <summary>
        /// Same lookup-then-forward sequence; the matching acknowledgement raises OnSessionClosed
        /// through HandleAck.
        /// </summary>
        void IMccChatActions.CloseSession(int nodeID, string reporting, string messageID)
        {
            if (this.m_parent.DBConfig != null)
            {
                Guid pkey;

                if (m_parent.DBConfig.GetAgentByReporting(nodeID, reporting, out pkey))
                {
                    this.m_parent.RTClient.MCCChatCtrl.CloseSession(pkey, messageID.ToString());
                }
                else
                {
                    throw new ApplicationException(String.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Acts only on acknowledgements whose originating message is an MCCWebChatCtrlMsg; any
        /// other acknowledgement returns without logging or raising anything.
        /// </summary>
        internal void HandleAck(SrvrAckEventArgs e)
        {
            string logComponent = "MccChatActions - HandleAck";
            int returnCode = e.Msg.RC;

            if (e.Msg.OriginatingMessage is jaltaRen.RTStream.MCCWebChatCtrlMsg)
            {
                jaltaRen.RTStream.MCCWebChatCtrlMsg msgCast = ((jaltaRen.RTStream.MCCWebChatCtrlMsg)e.Msg.OriginatingMessage);

                LoggerUtil.LogComment(logComponent, "Received MccChatCtrl Ack - Type:[{0}] ReturnCode:[{1}]", (jaltaRen.RTStream.MCCChatCtrlActionTypes)msgCast.ActionType, returnCode);

                // These defaults never reach an event, because every case either fills them
                // through FindAgentByPkey or throws first.
                int nodeID = 0;
                string reporting = "";

                // Each case resolves the agent, so an unknown pkey throws even for the co-browse
                // acks that raise no event. Only CloseSession and SendMsg reach a COM listener.
                switch ((jaltaRen.RTStream.MCCChatCtrlActionTypes)msgCast.ActionType)
                {
                    case jaltaRen.RTStream.MCCChatCtrlActionTypes.CloseSession:
                        FindAgentByPkey(msgCast.AgentPkey, out nodeID, out reporting);
                        // A close-session ack is reported through OnSessionClosed with the string
                        // message ID. The server ChatSessionClosed path uses the same event with the
                        // numeric ticket number.
                        FireMccStatusEvent(this.OnSessionClosed, nodeID, reporting, msgCast.MsgID);
                        break;
                    case jaltaRen.RTStream.MCCChatCtrlActionTypes.CoBrowseSetURL:
                        FindAgentByPkey(msgCast.AgentPkey, out nodeID, out reporting);
                        break;
                    case jaltaRen.RTStream.MCCChatCtrlActionTypes.CoBrowseBegin:
                        FindAgentByPkey(msgCast.AgentPkey, out nodeID, out reporting);
                        break;
                    case jaltaRen.RTStream.MCCChatCtrlActionTypes.CoBrwoseEnd:
                        FindAgentByPkey(msgCast.AgentPkey, out nodeID, out reporting);
                        break;
                    case jaltaRen.RTStream.MCCChatCtrlActionTypes.SendMsg:
                        FindAgentByPkey(msgCast.AgentPkey, out nodeID, out reporting);
                        // The return code is passed to listeners as received; this method does not
                        // interpret it.
                        FireMccActionAckHandler(this.OnSendMsgRC, nodeID, reporting, msgCast.MsgID, e.Msg.RC);
                        break;
                    default:
                        // An action type outside the five handled ones is logged above and then
                        // thrown back to whoever called HandleAck.
                        throw new NotImplementedException(String.Format( "Unhandled message type - {0}", ((jaltaRen.RTStream.MCCChatCtrlActionTypes)msgCast.ActionType) ) );
                }
            }
        }

        /// <summary>
        /// Every handled message type resolves e.Pkey before raising anything, so an unknown agent
        /// throws before any listener runs. An unknown message type throws NotImplementedException.
        /// </summary>
        internal void HandleMccChatRoutingEvent(MCCSrvrMsgEventArgs e)
        {
            LoggerUtil.LogComment("MccChatActions - HandleMccChatRoutingEvent", "Received MccChatRoutingEvent - Type:[{0}] Device:[{1}]", e.MCCMsgType, e.Pkey);
            int nodeID = 0;
            string reporting = "";

            switch (e.MCCMsgType)
            {
                case jaltaRen.RTStream.MCCSrvrMsgTypes.ChatMsgReceived:
                    FindAgentByPkey(e.Pkey, out nodeID, out reporting);
                    // The server's TicketNumber is passed as the Int32 message ID, unlike the
                    // string message IDs carried by acknowledgements.
                    FireMccChatMessageReceivedEvent(this.OnMessageReceived, nodeID, reporting, e.TicketNumber, e.MsgBody);
                    break;
                case jaltaRen.RTStream.MCCSrvrMsgTypes.ChatSessionClosed:
                    FindAgentByPkey(e.Pkey, out nodeID, out reporting);
                    // The server closing the session is raised to listeners as OnSessionClosed.
                    FireMccMessageStatusEvent(this.OnSessionClosed, nodeID, reporting, e.TicketNumber);
                    break;
                case jaltaRen.RTStream.MCCSrvrMsgTypes.ChatCoBrowseBeginByCustomer:
                    FindAgentByPkey(e.Pkey, out nodeID, out reporting);
                    // Listeners of both customer co-browse events receive a code of 0 from this
                    // method in every case.
                    Int32 beginCode = 0;
                    FireMccChatCoBrowseByCustomerEvent(this.OnCoBrowseBeginByCustomer, nodeID, reporting, e.TicketNumber, beginCode);
                    break;
                case jaltaRen.RTStream.MCCSrvrMsgTypes.ChatCoBrowseEndByCustomer:
                    FindAgentByPkey(e.Pkey, out nodeID, out reporting);
                    Int32 endCode = 0;
                    FireMccChatCoBrowseByCustomerEvent(this.OnCoBrowseEndByCustomer, nodeID, reporting, e.TicketNumber, endCode);
                    break;
                case jaltaRen.RTStream.MCCSrvrMsgTypes.ChatCoBrowseNewPageByCustomer:
                    FindAgentByPkey(e.Pkey, out nodeID, out reporting);
                    // The new-page event is raised with empty url and target strings; nothing from
                    // e is copied into them.
                    string url = "";
                    string target = "";
                    FireMccChatCoBrowseNewPageByCustomerEvent(this.OnCoBrowseNewPageByCustomer, nodeID, reporting, e.TicketNumber, url, target);
                    break;

                default:
                    throw new NotImplementedException(String.Format("Unhandled message type - Type:[{0}]", e.MCCMsgType));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reverse lookup from an agent GUID to node ID and reporting. It throws
        /// InvalidOperationException when DBConfig is absent and ApplicationException when the
        /// agent is not found. In the not-found case the message shows whatever values
        /// GetAgentByPkey left in its out parameters, since C# requires them to be assigned.
        /// </summary>
        private void FindAgentByPkey(Guid pkey, out int nodeID, out string reporting)
        {
            if (this.m_parent.DBConfig != null)
            {
                if (!m_parent.DBConfig.GetAgentByPkey(pkey, out nodeID, out reporting))
                {
                    throw new ApplicationException(String.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot look up device, DBConfig not present");
            }
        }

        /// <summary>
        /// Shows the dispatch pattern that all the Fire helpers repeat. Each one logs its
        /// arguments, takes the handler's invocation list, and invokes each listener separately
        /// through m_parent.SyncForm, so one failing listener does not stop the ones after it. This
        /// helper carries a string message ID.
        /// </summary>
        private void FireMccStatusEvent(MccMessageStatusHandler handler, int nodeID, string reporting, string messageID)
        {
            string logComponent = "MccChatActions - FireMccStatusEvent";

            LoggerUtil.LogComment(logComponent, "NodeID:[{0}] Reporting:[{1}] MessageID:[{2}]", nodeID, reporting, messageID);

            if (handler != null)
            {
                // Delegates are immutable, so this array stays fixed for the whole loop even if
                // listeners subscribe or unsubscribe meanwhile.
                Delegate[] iEventHandlers = handler.GetInvocationList();

                for (int x = 0; x != iEventHandlers.Length; x++)
                {
                    try
                    {
                        // The object array must match the handler's parameter order (nodeID,
                        // reporting, messageID). A mismatch shows up only at run time and lands in
                        // the general catch below.
                        this.m_parent.SyncForm.Invoke(iEventHandlers[x], new object[] { nodeID, reporting, messageID });
                    }
                    catch (COMException ce)
                    {
                        // A COMException with exactly this ErrorCode is dropped without logging;
                        // any other COMException is logged as an error together with the current
                        // stack trace.
                        if (ce.ErrorCode != -2147352570)
                        {
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                            LoggerUtil.LogError(logComponent,
                                                string.Format("{0}\r\n----\r\n{1}", ce.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        // Other exceptions are logged only as comments, with the zero-based
                        // listener index and the total count. For example, "ListenerCount:[3]
                        // Listener:[1]" means the second of three listeners threw; the loop then
                        // moves on to the next listener.
                        LoggerUtil.LogComment(logComponent, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, iEventHandlers.Length, x);
                    }
                }
            }
        }

        /// <summary>
        /// Same per-listener dispatch, passing an Int32 message ID and a code.
        /// </summary>
        private void FireMccChatCoBrowseByCustomerEvent(MccChatCoBrowseByCustomerHandler handler, int nodeID, string reporting, Int32 messageID, Int32 code)
        {
            string logComponent = "MccChatActions - FireMccChatCoBrowseByCustomerEvent";

            LoggerUtil.LogComment(logComponent, "NodeID:[{0}] Reporting:[{1}] MessageID:[{2}] Code:[{3}]", nodeID, reporting, messageID, code);

            if (handler != null)
            {
                Delegate[] iEventHandlers = handler.GetInvocationList();

                for (int x = 0; x != iEventHandlers.Length; x++)
                {
                    try
                    {
                        this.m_parent.SyncForm.Invoke(iEventHandlers[x], new object[] { nodeID, reporting, messageID, code });
                    }
                    catch (COMException ce)
                    {
                        if (ce.ErrorCode != -2147352570)
                        {
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                            LoggerUtil.LogError(logComponent,
                                                string.Format("{0}\r\n----\r\n{1}", ce.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(logComponent, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, iEventHandlers.Length, x);
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch; the full message text is also written to the comment log before any
        /// listener runs.
        /// </summary>
        private void FireMccChatMessageReceivedEvent(MccChatMessageReceivedHandler handler, int nodeID, string reporting, Int32 messageID, string text)
        {
            string logComponent = "MccChatActions - FireMccChatMessageReceivedEvent";

            LoggerUtil.LogComment(logComponent, "NodeID:[{0}] Reporting:[{1}] MessageID:[{2}] Text:[{3}]", nodeID, reporting, messageID, text);

            if (handler != null)
            {
                Delegate[] iEventHandlers = handler.GetInvocationList();

                for (int x = 0; x != iEventHandlers.Length; x++)
                {
                    try
                    {
                        this.m_parent.SyncForm.Invoke(iEventHandlers[x], new object[] { nodeID, reporting, messageID, text });
                    }
                    catch (COMException ce)
                    {
                        if (ce.ErrorCode != -2147352570)
                        {
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                            LoggerUtil.LogError(logComponent,
                                                string.Format("{0}\r\n----\r\n{1}", ce.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(logComponent, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, iEventHandlers.Length, x);
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as FireMccStatusEvent, but the message ID is boxed as an Int32 instead of
        /// a string.
        /// </summary>
        private void FireMccMessageStatusEvent(MccMessageStatusHandler handler, int nodeID, string reporting, Int32 messageID)
        {
            string logComponent = "MccChatActions - FireMccMessageStatusEvent";

            LoggerUtil.LogComment(logComponent, "NodeID:[{0}] Reporting:[{1}] MessageID:[{2}]", nodeID, reporting, messageID);

            if (handler != null)
            {
                Delegate[] iEventHandlers = handler.GetInvocationList();

                for (int x = 0; x != iEventHandlers.Length; x++)
                {
                    try
                    {
                        this.m_parent.SyncForm.Invoke(iEventHandlers[x], new object[] { nodeID, reporting, messageID });
                    }
                    catch (COMException ce)
                    {
                        if (ce.ErrorCode != -2147352570)
                        {
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                            LoggerUtil.LogError(logComponent,
                                                string.Format("{0}\r\n----\r\n{1}", ce.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(logComponent, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, iEventHandlers.Length, x);
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch with five arguments, ending in url and target.
        /// </summary>
        private void FireMccChatCoBrowseNewPageByCustomerEvent(MccChatCoBrowseNewPageByCustomerHandler handler, int nodeID, string reporting, Int32 messageID, string url, string target)
        {
            string logComponent = "MccChatActions - FireMccChatCoBrowseNewPageByCustomerEvent";

            LoggerUtil.LogComment(logComponent, "NodeID:[{0}] Reporting:[{1}] MessageID:[{2}] Url:[{3}] Target:[{4}]", nodeID, reporting, messageID, url, target);

            if (handler != null)
            {
                Delegate[] iEventHandlers = handler.GetInvocationList();

                for (int x = 0; x != iEventHandlers.Length; x++)
                {
                    try
                    {
                        this.m_parent.SyncForm.Invoke(iEventHandlers[x], new object[] { nodeID, reporting, messageID, url, target });
                    }
                    catch (COMException ce)
                    {
                        if (ce.ErrorCode != -2147352570)
                        {
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                            LoggerUtil.LogError(logComponent,
                                                string.Format("{0}\r\n----\r\n{1}", ce.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(logComponent, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, iEventHandlers.Length, x);
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch, passing the string message ID and the integer return code.
        /// </summary>
        private void FireMccActionAckHandler(MccActionAckHandler handler, int nodeID, string reporting, string messageID, int returnCode)
        {
            string logComponent = "MccChatActions - FireMccActionAckHandler";

            LoggerUtil.LogComment(logComponent, "NodeID:[{0}] Reporting:[{1}] MessageID:[{2}] ReturnCode[{3}]", nodeID, reporting, messageID, returnCode);

            if (handler != null)
            {
                Delegate[] iEventHandlers = handler.GetInvocationList();

                for (int x = 0; x != iEventHandlers.Length; x++)
                {
                    try
                    {
                        this.m_parent.SyncForm.Invoke(iEventHandlers[x], new object[] { nodeID, reporting, messageID, returnCode });
                    }
                    catch (COMException ce)
                    {
                        if (ce.ErrorCode != -2147352570)
                        {
                            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                            LoggerUtil.LogError(logComponent,
                                                string.Format("{0}\r\n----\r\n{1}", ce.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(logComponent, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, iEventHandlers.Length, x);
                    }
                }
            }
        }
        #endregion
    }
}
