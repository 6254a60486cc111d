/*
 * Routes an offboard device-control request by its action type. Most actions build an offboard
 * command from this message and the EnterpriseServer instance, and the command runs after the
 * switch. Call-removal actions work on the queue's call data directly instead. An action with no
 * case leaves the command null, so nothing runs. Only EnterpriseRTMsgException is caught, and it
 * is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Framework.Common.Logging.Token;

namespace jaltaRen.Services.EnterpriseServer.Offboard
{
	public class OffboardDeviceControlMsg : DeviceControlMsg
	{
		/// <summary>
		/// Call id that the RemoveCall and RemoveAbandonedCall actions use to find the call in the
		/// queue's call data.
		/// </summary>
		public string GlobalCallId { get; set; }
		/// <summary>
		/// Passed along with GlobalCallId only by RemoveAbandonedCall; no other action reads it.
		/// </summary>
		public DateTime TimeOfferedToQueue { get; set; }
		public OffboardDeviceControlMsg(int reqID, DeviceCtrlActionType action, int node, string ID, string transID, string clientIP, long clientHandle, string msgID, string code, string name, string[] groups, string globalCallId, DateTime TTQueue) :
			base(reqID, action, node, ID, transID, clientIP, clientHandle, msgID, code, name, groups)
		{
			GlobalCallId = globalCallId;
			TimeOfferedToQueue = TTQueue;
		}

		/// <summary>
		/// handle incoming messages
		/// </summary>
		public override void Handle()
		{
			// Stays null for actions handled inline: call removal, a DND toggle blocked by queue
			// control, or an action with no case. The null makes the check after the switch skip
			// execution.
			OffBoardDeviceCtrlCommand cmd = null;
			try
			{
				Node watcherNode;
				switch (m_action)
				{
					case DeviceCtrlActionType.AgentSetMKB:
						cmd = new OffboardAgentSetMKBCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.AgentRemMKB:
						cmd = new OffboardAgentRemMKBCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.opDNDSetDevice:
						cmd = new OffboardAgentSetDNDCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.opDNDRemoveDevice:
						cmd = new OffboardAgentRemDNDCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.opJoinGrpSkillLg:
					case DeviceCtrlActionType.opJoinGrpSkillGrp:
						cmd = new OffboardAgentJoinGroupCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.DeviceLeaveGroup:
					case DeviceCtrlActionType.opLeaveGroupSkillGrp:
						cmd = new OffboardAgentLeaveGroupCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.opSetRecordCounter:
						cmd = new OffboardAgentCancelWorkTimer(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.ExtnSetDND:
					case DeviceCtrlActionType.opCompleteDND:
						// When queue control is enforced, the toggle attempt is only logged. cmd
						// stays null, so no DND change is made.
						if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.EnforceQueueControl)
							Logger.Log(Level.info, "Queue Control is being enforced. Preventing manual DND Toggle on Queue[{0}] - Attempt by [{1} - {2}]", ID, Name, ClientIP);
						else
							cmd = new OffboardQueueDndCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.RemoveCall:
						// The node is looked up from the message's node id. Removal happens only
						// when that node is offboard; otherwise the action does nothing.
						watcherNode = EnterpriseServer.GetInstance().GetNode(Node);
						if (watcherNode.IsOffboard)
						{
							//Remove the call.
							Queue queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetQueue(Node.ToString(), ID);
							queue.CallData.RemoveCall(GlobalCallId);
						}
						break;
					case DeviceCtrlActionType.RemoveAbandonedCall:
						watcherNode = EnterpriseServer.GetInstance().GetNode(Node);
						if (watcherNode.IsOffboard)
						{
							//Remove the call.
							Queue abandonedQueue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetQueue(Node.ToString(), ID);
							abandonedQueue.CallData.RemoveAbandonedCall(GlobalCallId, TimeOfferedToQueue);
						}
						break;
					case DeviceCtrlActionType.AgentLogout:
						cmd = new OffboardAgentLogoutCommand(this, EnterpriseServer.GetInstance());
						break;
					case DeviceCtrlActionType.AgentLogin:
					case DeviceCtrlActionType.opDataLogin:
						cmd = new OffboardAgentDeviceCtrlLoginCommand(this, EnterpriseServer.GetInstance());
						cmd.Handle();
						break;
				}

				// Runs whichever command the switch built, so each case above only needs to choose
				// the command type.
				if (cmd != null)
				{
					cmd.Handle();
				}
			}
			catch (EnterpriseRTMsgException e)
			{
				Logger.Log(Level.Severe, new Token(typeof(OffboardDeviceControlMsg)), "Error in Offboard device ctrl {0} - {1} {2}",
						e.GetErrorCode(), e.Message, e);
			}
		}
	}
}
