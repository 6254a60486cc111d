/*
 * Exposes message-handling actions to COM clients and reports their outcomes back as COM events.
 * Each action either parses device keys from GUID strings (the ByPkey variants) or resolves them
 * through the parent's DBConfig from a node ID plus reporting value. It then forwards the request
 * to the parent's RTClient.MCCCtrl. Acknowledgements come back through HandleAck, which maps the
 * originating message's action type to one of the Return events and translates agent and queue
 * keys back to node ID and reporting values. HandleMccRoutingEvent does the same for routing
 * notifications and raises OnMessageDeleted for deleted items. Events are raised through shared
 * helpers that invoke each listener separately via the parent's SyncForm, so one failing listener
 * is logged and does not stop the rest.
 */
using System;
using System.Runtime.InteropServices;

using jaltaRen.RTStream;
using jaltaRen.Monitoring.Client;

using RTStreamCommon = jaltaRen.RTStream;

namespace jaltaRen.RTClient.Interop
{
	/// <summary>
	/// Declares IMccActionEvents as the COM source interface, so COM clients receive the events
	/// below by their DispId. ClassInterfaceType.None means no class interface is generated, so COM
	/// callers reach the actions through IMccActions.
	/// </summary>
	[ ComSourceInterfaces ( typeof ( IMccActionEvents ) ) ]
	[ ClassInterface ( ClassInterfaceType.None ) ]
	[ Guid ( "c8ea52ff-3df8-4325-97c3-9bf4a21df2d4" )]
	[ ProgId ( "jaltaRen.RTClient.Interop.RTClientInteropAdapter" ) ]

	public class MccActions : IMccActions
	{
		#region Private members

		//  --- Placeholder for containing class ---
		private jaltaRen.RTClient.Interop.RTClientInteropAdapter m_parent;

		#endregion

		#region Events

		/// <summary>
		/// Each DispId ties an event to a member of the COM source interface. The ids are not in
		/// numeric order here, and changing one breaks clients that bind by dispatch id. The plain
		/// ack events share MccActionAckHandler and are raised by FireAckHandler with node ID,
		/// reporting, message ID and return code.
		/// </summary>
		[ DispId(7) ] public event MccActionAckHandler              OnCreditAccountCodeReturn;
		[ DispId(6) ] public event MccActionAckHandler              OnForceForwardReturn;
		[ DispId(5) ] public event MccActionAckHandler              OnHoldReturn;
		// --- For Bug 7582 ---
		[ DispId(15) ] public event PingExchangeHandler				OnPingExchangeServerReturn;
		[ DispId(8) ] public event MccActionAckHandler              OnRemoveHoldReturn;
		[ DispId(4) ] public event MccActionAckHandler              OnPickReturn;
		[ DispId(3) ] public event MccActionAckHandler              OnSendReplyReturn;
		[ DispId(2) ] public event MccActionAckHandler              OnSetJunkReturn;
		[ DispId(1) ] public event MccActionAckHandler              OnSetNoReplyNeededReturn;
		/// <summary>
		/// The three transfer events use MccTransferActionAckHandler, whose extra destination
		/// argument is filled in by FireTransferAckHandler.
		/// </summary>
		[ DispId(11) ] public event MccTransferActionAckHandler     OnTransferToAgentReturn;
		[ DispId(10) ] public event MccTransferActionAckHandler     OnTransferToEmailAddressReturn;
		[ DispId(9) ] public event MccTransferActionAckHandler      OnTransferToQueueReturn;
		[ DispId(13) ] public event LinkStatusHandler               OnLinkStatus;
		/// <summary>
		/// Raised only from HandleMccRoutingEvent, when an ItemDeleted routing event arrives for an
		/// agent that DBConfig can resolve.
		/// </summary>
		[ DispId(12) ] public event MccMessageStatusHandler         OnMessageDeleted;

		#endregion

		#region Constructors

		/// <summary>
		/// Takes the owning adapter. Every other member dereferences its DBConfig, RTClient and
		/// SyncForm, and none of them checks the adapter itself for null.
		/// </summary>
		internal MccActions ( jaltaRen.RTClient.Interop.RTClientInteropAdapter parent )
		{
			m_parent = parent;
		}

		#endregion

		#region Members for IMccActions

		/// <summary>
		/// The ByPkey actions bypass DBConfig, so pkey must already be a GUID string. new Guid
		/// throws FormatException on a malformed value or ArgumentNullException on null, before
		/// anything is sent. messageID.ToString() returns the same string, but it throws
		/// NullReferenceException when messageID is null.
		/// </summary>
		void IMccActions.SetAccountCodeByPkey ( string pkey, string messageID, string code )
		{
			Guid deviceKey = new Guid ( pkey );
			// The outcome is not returned here; it arrives later through HandleAck as
			// OnCreditAccountCodeReturn.
			m_parent.RTClient.MCCCtrl.CreditAccountCode ( deviceKey, messageID.ToString (), code );
		}

		void IMccActions.ForceForwardByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.ForceForward ( deviceKey, messageID.ToString () );
		}

		void IMccActions.HoldByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.SetHold ( deviceKey, messageID.ToString () );
		}

		void IMccActions.RetrieveByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.RemoveHold ( deviceKey, messageID.ToString () );
		}

		void IMccActions.PickupByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.Pick ( deviceKey, messageID.ToString () );
		}

		void IMccActions.SendReplyByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.SendReply ( deviceKey, messageID.ToString () );
		}

		void IMccActions.SetJunkByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.SetJunk ( deviceKey, messageID.ToString () );
		}

		void IMccActions.SetNoReplyNeededByPkey ( string pkey, string messageID )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.SetNoReplyNeeded ( deviceKey, messageID.ToString () );
		}

		/// <summary>
		/// Both keys are parsed before sending, so a malformed destination key stops the transfer
		/// even when the source key is valid.
		/// </summary>
		void IMccActions.TransferToAgentByPkey ( string pkey, string messageID, string toAgentPkey )
		{
			Guid deviceKey = new Guid ( pkey );
			Guid toAgentKey = new Guid ( toAgentPkey );
			m_parent.RTClient.MCCCtrl.TransferToAgent ( deviceKey, messageID.ToString (), toAgentKey );
		}

		/// <summary>
		/// The email address is passed on as given, with no check in this method.
		/// </summary>
		void IMccActions.TransferToEmailAddressByPkey ( string pkey, string messageID, string emailAddress )
		{
			Guid deviceKey = new Guid ( pkey );
			m_parent.RTClient.MCCCtrl.TransferToEmailAddress ( deviceKey, messageID.ToString (), emailAddress );
		}

		void IMccActions.TransferToQueueByPkey ( string pkey, string messageID, string toQueuePkey )
		{
			Guid deviceKey = new Guid ( pkey );
			Guid toQueueKey = new Guid ( toQueuePkey );
			m_parent.RTClient.MCCCtrl.TransferToQueue ( deviceKey, messageID.ToString (), toQueueKey );
		}

		// --- For bug 7582
		void IMccActions.Ping(int nodeID)
		{
			// Without DBConfig the reporting node ID cannot be turned into a pkey, so the call
			// throws instead of pinging.
			if(m_parent.DBConfig != null)
			{
				Guid pkey;
				m_parent.DBConfig.GetNodeByReporting ( nodeID, out pkey);

				// The reply comes back to HandleAck as PingExchangeServer and is raised as
				// OnPingExchangeServerReturn, carrying only the return code.
				m_parent.RTClient.MCCCtrl.PingExchangeServer(pkey);
			}
			else
			{
				throw new InvalidOperationException ( "Cannot find node pkey, DBConfig is not initialized on Interop Adapter" );
			}
		}

		/// <summary>
		/// The node-and-reporting actions follow one pattern. DBConfig must be present, or
		/// InvalidOperationException is thrown. The agent must then resolve to a pkey, or
		/// ApplicationException names nodeID and reporting. Only then is the MCCCtrl request sent.
		/// For example, SetAccountCode(3, "1001", id, code) sends CreditAccountCode with the pkey
		/// that DBConfig maps to node 3 and reporting "1001".
		/// </summary>
		void IMccActions.SetAccountCode(int nodeID, string reporting, string messageID, string code)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				// GetAgentByReporting returns false for an unknown agent and supplies the pkey
				// through its out parameter.
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.CreditAccountCode ( pkey, messageID.ToString (), code );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		void IMccActions.ForceForward(int nodeID, string reporting, string messageID)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.ForceForward ( pkey, messageID.ToString () );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		void IMccActions.Hold(int nodeID, string reporting, string messageID)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.SetHold ( pkey, messageID.ToString () );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		/// <summary>
		/// Sends RemoveHold; its acknowledgement raises OnRemoveHoldReturn.
		/// </summary>
		void IMccActions.Retrieve(int nodeID, string reporting, string messageID)
		{
			if(m_parent.DBConfig != null)
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID , reporting , out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.RemoveHold ( pkey, messageID.ToString () );
				}else{
					throw new ApplicationException(string.Format(
						"Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
				}
			}else{
				throw new InvalidOperationException(
					"Cannot look up device, DBConfig not present");
			}
		}

		/// <summary>
		/// Sends Pick; its acknowledgement raises OnPickReturn.
		/// </summary>
		void IMccActions.Pickup(int nodeID, string reporting, string messageID)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.Pick ( pkey, messageID.ToString () );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		void IMccActions.SendReply(int nodeID, string reporting, string messageID)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.SendReply ( pkey, messageID.ToString () );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		void IMccActions.SetJunk(int nodeID, string reporting, string messageID)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.SetJunk ( pkey, messageID.ToString () );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		void IMccActions.SetNoReplyNeeded(int nodeID, string reporting, string messageID)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.SetNoReplyNeeded ( pkey, messageID.ToString () );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		/// <summary>
		/// Resolves the source agent first and then the destination agent. The exception text shows
		/// which lookup failed, and nothing is sent unless both succeed.
		/// </summary>
		void IMccActions.TransferToAgent(int nodeID, string reporting, string messageID, int toAgentNodeID, string toAgentReporting)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					Guid toAgentPkey;
					if ( m_parent.DBConfig.GetAgentByReporting ( toAgentNodeID, toAgentReporting, out toAgentPkey ) )
					{
						m_parent.RTClient.MCCCtrl.TransferToAgent ( pkey, messageID.ToString (), toAgentPkey );
					}
					else
					{
						throw new ApplicationException ( string.Format ( "Cannot find destination agent - NodeID:[{0}] Reporting:[{1}]", toAgentNodeID, toAgentReporting ) );
					}
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		void IMccActions.TransferToEmailAddress(int nodeID, string reporting, string messageID, string emailAddress)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					m_parent.RTClient.MCCCtrl.TransferToEmailAddress ( pkey, messageID.ToString (), emailAddress );
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		/// <summary>
		/// The destination is resolved with GetQueueByReporting rather than the agent lookup, so
		/// toQueueNodeID and toQueueReporting must name a queue.
		/// </summary>
		void IMccActions.TransferToQueue(int nodeID, string reporting, string messageID, int toQueueNodeID, string toQueueReporting)
		{
			if ( m_parent.DBConfig != null )
			{
				Guid pkey;
				if ( m_parent.DBConfig.GetAgentByReporting ( nodeID, reporting, out pkey ) )
				{
					Guid toQueuePkey;
					if ( m_parent.DBConfig.GetQueueByReporting ( toQueueNodeID, toQueueReporting, out toQueuePkey ) )
					{
						m_parent.RTClient.MCCCtrl.TransferToQueue ( pkey, messageID.ToString (), toQueuePkey );
					}
					else
					{
						throw new ApplicationException ( string.Format ( "Cannot find destination agent - NodeID:[{0}] Reporting:[{1}]", toQueueNodeID, toQueueReporting ) );
					}
				}
				else
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}			
		}

		void IMccActions.PingWrapper()
		{
		}

		#endregion

		#region Incoming message processing

		/// <summary>
		/// Acks whose originating message is not an MCCCtrlMsg are ignored; the others are logged
		/// and dispatched by action type to the matching Return event. Agent lookups go through
		/// FindAgentByPkey, which throws when DBConfig is missing or the key is unknown. Such an
		/// ack therefore leaves this method as an exception without raising any event.
		/// </summary>
		internal void HandleAck ( SrvrAckEventArgs e )
		{
			string functionName = "MccActions - HandleAck";
			MCCCtrlMsg msg = e.Msg.OriginatingMessage as MCCCtrlMsg;
			if ( msg == null ) return; // Not Mcc Control Message
			
			// RC is the server return code, forwarded unchanged to every listener.
			int returnCode = e.Msg.RC;

			LoggerUtil.LogComment ( functionName , 
				string.Format ( "Received MccCtrl Ack - Type:[{0}] ReturnCode:[{1}]" , 
				(MCCCtrlActionTypes)msg.ActionType , e.Msg.RC ) );

			int nodeID = 0;
			string reporting = "";

			// ActionType is stored as a number and cast to MCCCtrlActionTypes. Every case except
			// PingExchangeServer first turns AgentPkey back into a node ID and reporting value.
			switch ( (RTStreamCommon.MCCCtrlActionTypes)msg.ActionType )
			{
				case RTStreamCommon.MCCCtrlActionTypes.CreditAccountCode:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnCreditAccountCodeReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.ForceForward:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnForceForwardReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.Hold:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnHoldReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.RemoveHold:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnRemoveHoldReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.Pick:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnPickReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.Reply:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnSendReplyReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.Junk:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnSetJunkReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.NoReplyNeeded:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireAckHandler ( OnSetNoReplyNeededReturn , nodeID , reporting , msg.MsgID , e.Msg.RC );

					break;

				// External transfers raise OnTransferToEmailAddressReturn, with msg.Code passed as
				// the destination argument.
				case RTStreamCommon.MCCCtrlActionTypes.TransferExternal:

					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					FireTransferAckHandler ( OnTransferToEmailAddressReturn , nodeID , reporting , msg.Code , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.TransferToAgent:
					
					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					int toAgentNodeID;
					string toAgentReporting;
					// The destination agent's node ID is looked up, but only its reporting value
					// reaches the listeners.
					FindAgentByPkey ( msg.DestinationDevicePkey , out toAgentNodeID , out toAgentReporting );
					FireTransferAckHandler ( OnTransferToAgentReturn , nodeID , reporting , toAgentReporting , msg.MsgID , e.Msg.RC );

					break;

				case RTStreamCommon.MCCCtrlActionTypes.TransferToQueue:
					
					FindAgentByPkey ( msg.AgentPkey, out nodeID, out reporting );
					int toQueueNodeID;
					string toQueueReporting;
					// Uses FindQueueByPkey, so the destination reporting comes from the queue
					// lookup, and an unknown queue throws ApplicationException.
					FindQueueByPkey ( msg.DestinationDevicePkey , out toQueueNodeID , out toQueueReporting );
					FireTransferAckHandler ( OnTransferToQueueReturn , nodeID , reporting , toQueueReporting , msg.MsgID , e.Msg.RC );

					break;

                //  --- For bug 7582 -- start
                case RTStreamCommon.MCCCtrlActionTypes.PingExchangeServer:

					// Needs no device lookup, so this event fires even when DBConfig is missing.
					FireExchangeServerPingReturn(OnPingExchangeServerReturn, returnCode);

					break;
                //  --- For bug 7582 -- end

                default:
					// Any action type without a case throws, so a new MCCCtrlActionTypes value
					// needs a case here before its acks arrive.
					throw new NotImplementedException ( string.Format ( "Unhandled message type - {0}" , (RTStreamCommon.MCCCtrlActionTypes)msg.ActionType ) );
			}
		}

		/// <summary>
		/// The routing message type selects the event, and e.TicketNumber is handed to listeners as
		/// the message ID.
		/// </summary>
		internal void HandleMccRoutingEvent ( MCCSrvrMsgEventArgs e )
		{
			string functionName = "MccActions - HandleMccRoutingEvent";
			MccMessageStatusHandler handler = null;

			LoggerUtil.LogComment(functionName, "Received MccRoutingEvent - Type:[{0}] Device:[{1}]", e.MCCMsgType, e.Pkey);
			
			// Only ItemDeleted maps to an event. The other types still go through the agent
			// lookup below, so they can throw when the pkey is unknown even though nothing is
			// fired.
			switch (e.MCCMsgType)
			{
				case MCCSrvrMsgTypes.ItemOffered:
					break;
				case MCCSrvrMsgTypes.ItemDeleted:
					handler = OnMessageDeleted;
					break;
				default:
					break;
			}

			// The lookup runs after the handler is chosen. When no handler applies, a successful
			// lookup simply returns with nothing fired.
			if (m_parent.DBConfig != null)
			{
				int nodeID = 0;
				string reporting = "";
				if (m_parent.DBConfig.GetAgentByPkey(e.Pkey, out nodeID, out reporting))
				{
					if (handler != null)
					{
						FireMccMessageStatus(handler, nodeID, reporting, e.TicketNumber);
					}
				}
				else
				{
					throw new ApplicationException(string.Format("Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting));
				}
			}
			else
			{
				throw new InvalidOperationException("Cannot look up device, DBConfig not present");
			}
		}

		#endregion

		#region Utility Functions

		/// <summary>
		/// Converts an agent pkey back to a node ID and reporting value for event arguments. A
		/// failed lookup or missing DBConfig throws instead of returning defaults, so callers never
		/// fire events for an unresolved agent.
		/// </summary>
		private void FindAgentByPkey(Guid pkey, out int nodeID, out string reporting )
		{
			if ( m_parent.DBConfig != null )
			{
				if ( !m_parent.DBConfig.GetAgentByPkey ( pkey, out nodeID, out reporting ) )
				{
					throw new ApplicationException ( string.Format ( "Cannot find agent - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

		/// <summary>
		/// Queue counterpart of FindAgentByPkey, used only for TransferToQueue acknowledgements.
		/// </summary>
		private void FindQueueByPkey(Guid pkey, out int nodeID, out string reporting )
		{
			if ( m_parent.DBConfig != null )
			{
				if ( !m_parent.DBConfig.GetQueueByPkey ( pkey, out nodeID, out reporting ) )
				{
					throw new ApplicationException ( string.Format ( "Cannot find queue - NodeID:[{0}] Reporting:[{1}]", nodeID, reporting ) );
				}
			}
			else
			{
				throw new InvalidOperationException ( "Cannot look up device, DBConfig not present" );
			}
		}

        //  --- For bug 7582 -- start
        /// <summary>
        /// Fire Exchange Server Ping Return
        /// </summary>
        private void FireExchangeServerPingReturn(PingExchangeHandler handler, int returnCode)
		{
			// Raises the ping result to each listener, with the return code as its only argument.
			// Listeners are invoked one at a time, so one that throws does not stop the others. A
			// COMException with the error code tested below is dropped silently. Other
			// COMExceptions are logged with a stack trace, and any other exception is logged as a
			// comment with the listener's index.
			string functionName = "MccActions - FireExchangeServerPingReturn";

			LoggerUtil.LogComment(functionName, string.Format("ReturnCode:[{0}]", returnCode));

			if (handler != null)
			{
				// GetInvocationList returns a copy of the subscribers, so subscribing or
				// unsubscribing during the loop does not change this pass.
				Delegate[] listeners = handler.GetInvocationList();
				for (int i = 0; i != listeners.Length; i++)
				{
					try
					{
						// The object array is the listener's argument list, in the order the
						// handler delegate declares.
						m_parent.SyncForm.Invoke(listeners[i], new object[] { returnCode});
					}
					catch (COMException ex)
					{
						if (ex.ErrorCode != -2147352570)
						{
							System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
							LoggerUtil.LogError(functionName, string.Format("{0}\r\n----\r\n{1}", ex.ToString(), st.ToString()));
						}
					}
					catch (Exception ex)
					{
						// Non-COM listener failures are logged as comments, not errors, together
						// with the listener's index and the total listener count.
						LoggerUtil.LogComment(functionName, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
							ex.GetType().Name, ex.Message, listeners.Length, i);
					}
				}
			}
		}
		//  --- For bug 7582 -- end

		private void FireAckHandler(MccActionAckHandler handler, int nodeID, string reporting, string messageID, int returnCode)
		{
			// Same per-listener pattern as the other fire helpers, but here every COMException is
			// logged, with no error-code filter and no stack trace.
			string functionName = "MccActions - FireAckHandler";

			LoggerUtil.LogComment(functionName, string.Format(
				"NodeID:[{0}] Reporting:[{1}] MessageID:[{2}] ReturnCode:[{3}]", nodeID, reporting, messageID, returnCode));

			if ( handler != null )
			{
				Delegate[] listeners = handler.GetInvocationList();
				for ( int i = 0 ; i != listeners.Length ; i++ )
				{
					try
					{
						// Arguments follow the MccActionAckHandler order: node ID, reporting,
						// message ID, return code.
						m_parent.SyncForm.Invoke( listeners[i], new object[] { nodeID, reporting, messageID, returnCode } );
					}
					catch ( COMException ex )
					{
						LoggerUtil.LogError( functionName, ex.ToString() );
					}
					catch ( Exception ex )
					{
						LoggerUtil.LogComment( functionName, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
							ex.GetType().Name, ex.Message, listeners.Length, i );
					}
				}
			}
		}

		/// <summary>
		/// Works like FireAckHandler, with a destination argument placed between reporting and
		/// message ID. The log line lists the destination after the message ID, while listeners
		/// receive it before.
		/// </summary>
		private void FireTransferAckHandler(MccTransferActionAckHandler handler, int nodeID, string reporting, string destination, string messageID, int returnCode)
		{
			string functionName = "MccActions - FireTransferAckHandler";

			LoggerUtil.LogComment(functionName, string.Format(
				"NodeID:[{0}] Reporting:[{1}] MessageID:[{2}] Destination:[{3}] ReturnCode:[{4}]", nodeID, reporting, messageID, destination, returnCode));

			if ( handler != null )
			{
				Delegate[] listeners = handler.GetInvocationList();
				for ( int i = 0 ; i != listeners.Length ; i++ )
				{
					try
					{
						m_parent.SyncForm.Invoke( listeners[i], new object[] { nodeID, reporting, destination, messageID, returnCode } );
					}
					catch ( COMException ex )
					{
						// COM errors with this one code are not logged; all other COM errors are
						// logged together with the current stack trace.
						if ( ex.ErrorCode != -2147352570 )
						{
							System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
							LoggerUtil.LogError( functionName, string.Format ( "{0}\r\n----\r\n{1}" , ex.ToString() , st.ToString () ) );
						}
					}
					catch ( Exception ex )
					{
						LoggerUtil.LogComment( functionName, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
							ex.GetType().Name, ex.Message, listeners.Length, i );
					}
				}
			}
		}

		/// <summary>
		/// Used for routing notifications. Here messageID is the integer ticket number, unlike the
		/// string message IDs in the ack helpers.
		/// </summary>
		private void FireMccMessageStatus(MccMessageStatusHandler handler, int nodeID, string reporting, int messageID)
		{
			string functionName = "MccActions - FireMccMessageStatus";

			LoggerUtil.LogComment(functionName, string.Format(
				"NodeID:[{0}] Reporting:[{1}] MessageID:[{2}]", nodeID, reporting, messageID));

			if (handler != null)
			{
				Delegate[] listeners = handler.GetInvocationList();
				for (int i = 0; i != listeners.Length; i++)
				{
					try
					{
						// Only three arguments are passed: node ID, reporting and the ticket
						// number.
						m_parent.SyncForm.Invoke(listeners[i], new object[] { nodeID, reporting, messageID });
					}
					catch (COMException ex)
					{
						if (ex.ErrorCode != -2147352570)
						{
							System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
							LoggerUtil.LogError(functionName, string.Format("{0}\r\n----\r\n{1}", ex.ToString(), st.ToString()));
						}
					}
					catch (Exception ex)
					{
						LoggerUtil.LogComment(functionName, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]",
							ex.GetType().Name, ex.Message, listeners.Length, i);
					}
				}
			}
		}

		#endregion
	}
}
