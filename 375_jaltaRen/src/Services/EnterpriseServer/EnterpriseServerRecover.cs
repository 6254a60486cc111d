/*
 * Restores live statistics after a restart by reading a recovery snapshot database and applying
 * each stored record to the matching device in the statistics manager. RecoverStates is the entry
 * point. It reloads configuration, binds the statistics manager, worktimer manager and
 * conversation tracker, then runs the steps in a fixed order: extensions, agents, media, queues,
 * employees, call linker, lines. Earlier steps keep their snapshot records in fields that later
 * steps read again, so the order matters. Each step runs on a thread-pool task and returns true
 * once it finishes, so the combined result is false only when the database is missing.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using Extension = jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Interfaces;
using jaltaRen.Realtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace jaltaRen.Services.EnterpriseServer
{
	/// <summary>
	/// Holds snapshot records between steps, so one instance serves one recovery pass and must
	/// start with RecoverStates.
	/// </summary>
	public class EnterpriseServerRecover
	{
		#region Feilds
		/// <summary>
		/// Snapshot reader queried by every step; it is created with the instance and is the only
		/// source of recovered data.
		/// </summary>
		private readonly RTStatsSnapshot.RTStats m_RecoveryStats = new RTStatsSnapshot.RTStats(false);

		/// <summary>
		/// Assigned in RecoverStates; every step dereferences it, so calling a step before
		/// RecoverStates throws.
		/// </summary>
		private StatisticMgr m_StatsMgr;
		/// <summary>
		/// Registry that the linker step fills with rebuilt conversations, which RecoverLineStates
		/// then looks up by message id.
		/// </summary>
		private ConversationTracker conversationTracker;

		private List<Framework.ContactCenterManagement.Realtime.Common.StateData.ExtensionNowData> m_ExtensionsNowData;
		/// <summary>
		/// Filled by RecoverExtensions with every stored extension state, including those skipped
		/// there, and reread by RecoverLinker, RecoverEmployees and RecoverLineStates.
		/// </summary>
		private Dictionary<Guid, ExtensionStateData> m_ExtensionStates;

		/// <summary>
		/// Filled by RecoverAgents and reread by RecoverLinker, RecoverEmployees and
		/// RecoverLineStates.
		/// </summary>
		private Dictionary<Guid, AgentStateData> m_AgentStates;
		/// <summary>
		/// Keyed by agent key; RecoverLinker copies caller details from its items, and
		/// RecoverLineStates takes line timing from each agent's first item.
		/// </summary>
		private Dictionary<Guid, AgentInboxData> m_AgentInboxes;
		/// <summary>
		/// Read again by RecoverLineStates to restore accumulated hold time on the extension's
		/// first line.
		/// </summary>
		private List<AgentShiftData> m_AgentShifts;
		private Dictionary<Guid, PresenceData> m_AgentsPresence;

		private List<jaltaRen.Realtime.QueueNowData> m_QueueNowData;
		private List<jaltaRen.Realtime.QueueTotalsData> m_QueueTotals;
		private Dictionary<Guid, List<QueueByPeriodStateData>> m_QueueByPeriodData;
		/// <summary>
		/// Keyed by string; only the values are used, and each one becomes a queued linked call.
		/// </summary>
		private Dictionary<string, BaseRecord> m_VisualQueueSnapshot;
		private PFWorktimerManager m_pfWorktimerMgr;
		#endregion

		/// <summary>
		/// Combines the step results with &amp;=, so any false would clear the result. An exception
		/// that escapes a step propagates out of this method instead of producing false.
		/// </summary>
		public async Task<bool> RecoverStates(CPFBALStateMachineWrapper BALStateMachine)
		{
			if (!m_RecoveryStats.IsDatabaseExists)
			{
				Logger.Log(Level.Confidential, "Recovery database doesn't exist, nothing to recover");
				return false;
			}

			// Recovering Settings
			m_RecoveryStats.UpdateConfiguration("EXTENSION");
			// Configuration for each device category is reloaded before any state record is read.
			m_RecoveryStats.UpdateConfiguration("AGENT");
			m_RecoveryStats.UpdateConfiguration("QUEUE");
			m_RecoveryStats.UpdateConfiguration("MEDIA");
			m_RecoveryStats.UpdateConfiguration("EMPLOYEE");

			bool result = true;

			m_StatsMgr = BALStateMachine.ObjectLinkerMgr.StatisticManager;
			// A fresh worktimer manager on every call; RecoverLineStates notifies it for each
			// recovered voice agent.
			m_pfWorktimerMgr = new PFWorktimerManager(m_StatsMgr);
			conversationTracker = BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking;

			result &= await RecoverExtensions();
			result &= await RecoverAgents();
			// Media recovery restores IVR records before RecoverLinker reads each media server's
			// RecoveredSnapshot.
			result &= await RecoverMediaSpecificInfo();
			result &= await RecoverQueues();
			result &= await RecoverEmployees();
			// The linker step needs the extension and agent states and inboxes stored by the
			// earlier steps.
			result &= await RecoverLinker();

			// Runs last because conversation-agent lines look up conversations that RecoverLinker
			// registered.
			result &= await RecoverLines();

			return result;
		}

		private async Task<bool> RecoverExtensions()
		{
			await Task.Run(() =>
			{
				try
				{
					m_ExtensionsNowData = m_RecoveryStats.GetExtensionNow();
					foreach (var entry in m_ExtensionsNowData)
					{
						// A hard cast: a device of another type throws, and the catch below ends
						// the whole extension step.
						var extn = (Extension.VoiceExtn)m_StatsMgr.GetDeviceByPkey(entry.PKey);
						if (extn != null) 
							extn.ExtensionNow.RecoverState(entry);
						else
							Logger.Log(Level.Confidential, "Can not recover state of the extension {0} because it doesn't exist in the system", entry.PKey);
					}

					m_ExtensionStates = m_RecoveryStats.GetExtensionState();
					// Only states with an available state other than None are applied here. The
					// full dictionary is still kept for the later steps.
					foreach (ExtensionStateData extnStateData in m_ExtensionStates.Values.Where(extnStateData => (AgentStates)extnStateData.AvailableState != AgentStates.None))
					{
						var extn = (Extension.VoiceExtn) m_StatsMgr.GetDeviceByPkey(extnStateData.PKey);
						if (extn != null) 
							extn.RecoverState(extnStateData);
						else
							Logger.Log(Level.Confidential, "Can not recover state of the extension {0} because it doesn't exist in the system", extnStateData.PKey);
					}

					Logger.Log(Level.Confidential, "RecoverExtensions() - done");
				}
				catch (Exception ex)
				{
					// Logs and swallows the exception. Records after the failing one in this step
					// are not applied, and the step still returns true.
					Logger.Log(Level.Error, ex);
				}
			});
			return true;
		}

		private async Task<bool> RecoverAgents()
		{
			await Task.Run(() =>
			{
				try
				{
					// Inboxes are applied first, keyed by agent key, and are kept for the linker
					// and line steps.
					m_AgentInboxes = m_RecoveryStats.GetAgentInbox();				
					foreach (var entry in m_AgentInboxes)
					{
						Agent agent = m_StatsMgr.GetAgentByPkey(entry.Key);
						if (agent != null)
							agent.RecoverState(entry.Value);
						else
							Logger.Log(Level.Confidential, "Can not recover Agent Inbox for agent {0} because agent doesn't exist in the system", entry.Key);
					}

					m_AgentStates = m_RecoveryStats.GetAgentState();
					foreach (var agentState in m_AgentStates.Values)
					{
						Agent agent = m_StatsMgr.GetAgentByPkey(agentState.PKey);
						if (agent != null)
						{
							// Links the agent to its recorded extension, and that extension to the
							// queue whose key is stored in Path. The as-casts leave either link
							// null when the device is missing or of another type.
							agent.AssocExtn = m_StatsMgr.GetDeviceByPkey(agentState.AssocExtension) as Extension.VoiceExtn;
							if (agent.AssocExtn != null)
							{
								((Extension.VoiceExtn)agent.AssocExtn).AssocQueue = m_StatsMgr.GetDeviceByPkey(agentState.Path) as Queue;
							}

							agent.RecoverState(agentState);
						}
						else
							Logger.Log(Level.Confidential, "Can not recover state of the agent {0} because agent doesn't exist in the system", agentState.PKey);
					}

					m_AgentShifts = m_RecoveryStats.GetAgentShift();
					foreach (AgentShiftData item in m_AgentShifts)
					{
						Agent agent = m_StatsMgr.GetAgentByPkey(item.PKey);
						if (agent != null)
						{
							agent.RecoverState(item);
						}
						else
							Logger.Log(Level.Confidential, "Can not recover AgentShift for agent {0} because agent doesn't exist in the system", item.PKey);
					}

					// Presence is keyed by agent id and applied per agent; missing agents are only
					// logged.
					m_AgentsPresence = m_RecoveryStats.GetQueueAgentsPresence();
					foreach (var agentId in m_AgentsPresence.Keys)
					{
						Agent agent = m_StatsMgr.GetAgentByPkey(agentId);
						if (agent != null)
							agent.RecoverState(m_AgentsPresence[agentId]);
						else
							Logger.Log(Level.Confidential, "Can not recover presence of the agent {0} because agent doesn't exist in the system", agentId);
					}
					Logger.Log(Level.Confidential, "RecoverAgents() - done");
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, ex);
				}
			});
			return true;
		}

		private async Task<bool> RecoverQueues()
		{
			// recover queues
			await Task.Run(() =>
			{
				try
				{
					m_QueueNowData = m_RecoveryStats.GetQueueNow();
					foreach (var item in m_QueueNowData)
					{
						Queue queue = m_StatsMgr.GetQueueByPkey(item.PKey);
						if (queue != null)
							queue.RecoverState(item);
						else
							Logger.Log(Level.Confidential, "Can not recover QueueNow for the queue {0}. Queue doesn't exist in the system", item.PKey);
					}

					// Collects distinct queue-group keys from queues whose totals were restored.
					// For example, queue A in groups G1 and G2 plus queue B in G2 yields [G1, G2],
					// so each group loads once.
					List<string> queueGroupIds = new List<string>();
					m_QueueTotals = m_RecoveryStats.GetQueueTotals();
					foreach (var item in m_QueueTotals)
					{
						Queue queue = m_StatsMgr.GetQueueByPkey(item.PKey);
						if (queue != null)
						{
							queue.RecoverState(item);
							queue.QueueGroups.ForEach(queueGroupKey =>
							{
								if (!queueGroupIds.Contains(queueGroupKey))
								{
									queueGroupIds.Add(queueGroupKey);
								}
							});
						}
						else
							Logger.Log(Level.Confidential, "Can not recover QueueTotals for the queue {0}. Queue doesn't exist in the system", item.PKey);
					}

					// Per-period lists are keyed by queue key and applied after totals.
					m_QueueByPeriodData = m_RecoveryStats.GetQueueByPeriod();
					foreach (Guid queuePKey in m_QueueByPeriodData.Keys)
					{
						Queue queue = m_StatsMgr.GetQueueByPkey(queuePKey);
						if (queue != null)
							queue.RecoverState(m_QueueByPeriodData[queuePKey]);
						else
							Logger.Log(Level.Confidential, "Can not recover QueueByPeriod for the queue {0}. Queue doesn't exist in the system", queuePKey);
					}

					// Groups load only after all queue totals and period data are in place. Groups
					// of queues with no totals record are never loaded.
					foreach (string id in queueGroupIds)
					{
						var queueGroup = m_StatsMgr.GetQueueGrp(id);
						if (queueGroup != null)
							queueGroup.Load();
						else
							Logger.Log(Level.Confidential, "Can not recover QueueGroupTotals for the queue group {0}. Queue group doesn't exist in the system", id);
					}
					Logger.Log(Level.Confidential, "RecoverQueues() - done");
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, ex);
				}
			});
			return true;
		}

		private async Task<bool> RecoverLinker()
		{
			await Task.Run(() =>
			{
				try
				{
					// Each IVR call in a media server's recovered snapshot becomes a conversation
					// keyed by its call id. It is timed from TimeOfferedToSystem and placed on the
					// media server in ConnectorOut state.
					foreach (var mediaServer in m_StatsMgr.Media.Values)
					{
						if (mediaServer.IvrCallDataProvider.RecoveredSnapshot != null)
						{
							foreach (var pair in mediaServer.IvrCallDataProvider.RecoveredSnapshot)
							{
								AgnConvMetadata newConv = new AgnConvMetadata(mediaServer, conversationTracker);
								newConv.AddCallId(pair.Key);
								newConv.IVREnter = pair.Value.TimeOfferedToSystem.DateTime;
								newConv.TimeCreated = pair.Value.TimeOfferedToSystem.DateTime;
								newConv.TransferCount = pair.Value.TransferCount;
								var convDev = new CallEventDevice() { BaseDevice = mediaServer };
								newConv.DeviceStates[convDev] = CallEventDeviceState.ConnectorOut;
								conversationTracker.UpdateCallIdMap(newConv);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "Recovery: Failed to recover linker data from IVR calls data");
					Logger.Log(Level.Error, ex);
				}
				
				try
				{
					m_VisualQueueSnapshot = m_RecoveryStats.GetVisualQueueRecords();

					// Position counter passed to each queue-enter argument. It advances only for
					// records whose queue exists, so the first recovered call gets 0.
					int i = 0;
					foreach (var pair in m_VisualQueueSnapshot.Values)
					{
						var queue1 = m_StatsMgr.GetDeviceByPkey(pair.Queue);
						if (queue1 == null)
						{
							Logger.Log(Level.Confidential, "Can not recover visual queue call for the queue {0}. Queue doesn't exist in the system", pair.Queue);
							continue;
						}
						var mediaServer = queue1.MediaServer;
						LinkedCall newConv = new LinkedCall(mediaServer, conversationTracker);
						newConv.CurrentCallData = pair;
						newConv.TimeCreated = pair.TimeOfferedToSystem;
						newConv.GlobalCallIDs.Add(pair.MiTAIGlobalId);

						// Converts the call's XML details to key/value pairs, each stored with a
						// false flag as the conversation's call info.
						var currentNewConvData = ConvMetadata.CreateKeyValueDataFromXMLData(newConv.CurrentCallData.Details);
						var convData = new Dictionary<string, Tuple<string, bool>>();
						foreach (var kvp in currentNewConvData)
						{
							convData[kvp.Key] = new Tuple<string, bool>(kvp.Value, false);
						}
						newConv.CallInfoMap = convData;

						var convDev = new CallEventDevice() {BaseDevice = queue1};
						// The call is registered at its queue in QueueIn state, and the queue is
						// added as a participant.
						newConv.DeviceStates[convDev] = CallEventDeviceState.QueueIn;
						newConv.CallParticipants.Add(queue1.PKey, queue1.ID);
						conversationTracker.UpdateCallIdMap(newConv);
						conversationTracker.UpdateVisualQCallDetail(newConv, false);
						var queue = queue1 as Queue;
						var vqEnterArgs = new QueueCallEventArgs(QueueCallEventState.Enter, pair, queue.PKey, i++);
						// The call id is enqueued with the queue's priority into the snapshot
						// provider of the matching call-data type. Other call-data types skip the
						// enqueue but are still marked dirty.
						if (queue.CallData is QueueCallData)
						{
							(queue.CallData as QueueCallData).PathEventsHandler.SnapShotProvider.Enqueue(pair.MiTAIGlobalId, queue.CallData.Priority);
						}
						else if (queue.CallData is AgnConvData)
						{
							(queue.CallData as AgnConvData).SnapShotProvider.Enqueue(pair.MiTAIGlobalId, queue.CallData.Priority);
						}
						queue.CallData.Dirty = true;
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "Recovery: Failed to recover linker data from Visual Queue calls data");
					Logger.Log(Level.Error, ex);
				}

				try
				{
					// Iterates every stored extension state, including those skipped by
					// RecoverExtensions.
					foreach (ExtensionStateData extnState in m_ExtensionStates.Values)
					{
						if (!string.IsNullOrEmpty(extnState.GlobalCallID))
						{
							var device1 = m_StatsMgr.GetDeviceByPkey(extnState.PKey);
							var mediaServer = device1.MediaServer;
							// GlobalCallID holds semicolon-separated ids, and blank entries are
							// dropped; "A;;B;" yields A and B.
							string[] callIds = extnState.GlobalCallID.Split(';');
							foreach (string callId in callIds.Where(callID => !string.IsNullOrWhiteSpace(callID)))
							{
								ConvMetadata newConv;
								// Reuses a conversation already registered by an earlier block,
								// such as a visual queue call, so the extension is added as
								// another device on it. Otherwise a RecoveredCall is created whose
								// original id is this call id.
								if (conversationTracker.CallsByGlobalCallIDs.ContainsKey(callId))
								{
									newConv = conversationTracker.CallsByGlobalCallIDs[callId];
								}
								else
								{
									newConv = new RecoveredCall(mediaServer, conversationTracker);
									newConv.GlobalCallIDs.Add(callId);
									newConv.OriginalGlobalCallId = callId;
								}
								var convDev = new CallEventDevice() {BaseDevice = device1};
								newConv.DeviceStates[convDev] = CallEventDeviceState.QueueIn;
								conversationTracker.UpdateCallIdMap(newConv);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "Recovery: Failed to recover linker data from Extension States data");
					Logger.Log(Level.Error, ex);
				}

				try
				{
					foreach (AgentStateData agentState in m_AgentStates.Values)
					{
						if (!CollectionUtil.IsNullOrEmpty(agentState.CurrentCallGlobalCallID))
						{
							var device = m_StatsMgr.GetDeviceByPkey(agentState.PKey);
							var mediaServer = device.MediaServer;
							// Same reuse rule as for extensions. New calls here get the global id
							// but no original global call id.
							foreach (string callId in agentState.CurrentCallGlobalCallID.Where(callID => !string.IsNullOrWhiteSpace(callID)))
							{
								ConvMetadata newConv;
								if (conversationTracker.CallsByGlobalCallIDs.ContainsKey(callId))
								{
									newConv = conversationTracker.CallsByGlobalCallIDs[callId];
								}
								else
								{
									newConv = new RecoveredCall(mediaServer, conversationTracker);
									newConv.GlobalCallIDs.Add(callId);
								}
								var convDev = new CallEventDevice() {BaseDevice = device};
								newConv.DeviceStates[convDev] = CallEventDeviceState.QueueIn;
								conversationTracker.UpdateCallIdMap(newConv);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, "Recovery: Failed to recover linker data from Agent States data");
					Logger.Log(Level.Error, ex);
				}

				// Each inbox item has its own try, so one failure skips only that item. The
				// indexer throws when no earlier block registered a conversation for the message
				// id.
				foreach (AgentInboxData agentInbox in m_AgentInboxes.Values)
				{
					foreach (var item in agentInbox.Items)
					{
						try
						{
							var conv = conversationTracker.CallsByGlobalCallIDs[item.MessageID];

							// Items tied to a queue mark the conversation as ACD and bind the
							// agent's queue. Voice agents also get the worktimer call id, and MCC
							// agents get the message id for worktimer events.
							if (item.QueueID != Guid.Empty)
							{
								conv.IsACD = true;
								var agent = m_StatsMgr.GetDeviceByPkey(agentInbox.AgentPkey) as Agent;
								if (agent is VoiceAgent)
								{
									(agent as VoiceAgent).CurrentWorktimerGcid = new MiTAIGlobalCallId(item.MessageID, "", "");
									agent.AssocQueue = m_StatsMgr.GetDeviceByPkey(item.QueueID) as Queue;
								}
								else 
									if (agent is jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent)
								{
									agent.AssocQueue = (Queue)(m_StatsMgr.GetDeviceByPkey(item.QueueID) as jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCQueue);
									(agent as jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent).SpecificWorktimerMessageIdForEvent = item.MessageID;
								}

								Logger.Log(Level.Confidential, "Agent [{0}] MessageID [{1}] QueueID [{2}] AssocQueue [{3}]", agent.ID, item.MessageID, item.QueueID, agent.AssocQueue == null ? "NULL" : agent.AssocQueue.Name);
							}
							var currentNewConvData = ConvMetadata.CreateKeyValueDataFromXMLData(item.ClientInfo);
							var convData = new Dictionary<string, Tuple<string, bool>>();
							foreach (var kvp in currentNewConvData)
							{
								convData[kvp.Key] = new Tuple<string, bool>(kvp.Value, false);
							}
							// These fixed keys are written after the client-info pairs, so they
							// replace any same-named keys from the XML.
							convData["PFCALLERNAME"] = new Tuple<string, bool>(item.FromName, false);
							convData["PFANI"] = new Tuple<string, bool>(item.FromAddress, false);
							convData["PFDNISNAME"] = new Tuple<string, bool>(item.ToName, false);
							convData["PFDNIS"] = new Tuple<string, bool>(item.ToAddress, false);
							convData["Queue"] = new Tuple<string, bool>(item.QueueID.ToString(), false);
							convData["TimeAgentEstablished"] = new Tuple<string, bool>(item.TimeEstablishedByAgent.ToString(), false);
							convData["TimeEnteredQueue"] = new Tuple<string, bool>(item.TimeOfferedToQueue.ToString(), false);
							convData["TimeOfferedToAgent"] = new Tuple<string, bool>(item.TimeOfferedToAgent.ToString(), false);
							convData["TransferCount"] = new Tuple<string, bool>(item.TransferCount.ToString(), false);
							conv.CallInfoMap = convData;
							conv.TimeCreated = item.TimeOfferedToSystem;
							conv.CurrentCallData.TimeOfferedToQueue = item.TimeOfferedToQueue;
							conv.CurrentCallData.TimeOfferedToQueue = item.TimeOfferedToQueue;
							conversationTracker.UpdateCallIdMap(conv);
						}
						catch (Exception ex)
						{
							Logger.Log(Level.Error, ex.Message);
						}	
					}
				} // foreach(AgentInbox)
				Logger.Log(Level.Confidential, "RecoverLinker() - done");
			});
			return true;
		}

		private void RecoverLineStates()
		{
			try
			{
				// The filter and the body each look up the device; only voice agents whose event
				// state is not None are handled.
				foreach (var agentState in m_AgentStates.Values.Where(
					agentState => m_StatsMgr.GetDeviceByPkey(agentState.PKey) as VoiceAgent != null))
				{
					VoiceAgent agent = m_StatsMgr.GetDeviceByPkey(agentState.PKey) as VoiceAgent;
					AgentStates agentStateEventState = (AgentStates) agentState.EventState;
					if (agentStateEventState != AgentStates.None)
					{
						var extn = m_StatsMgr.GetDeviceByPkey(agentState.AssocExtension) as Extension.VoiceExtn;
						if (extn != null)
						{
							LineInfo line = extn.GetCreateLine(0);
							line.CurrentLineState = LineStateHelper.GetLineStateForAgentState(agentStateEventState);
							extn.AssocAgent = agent;
							agent.AssocExtn = extn;

							AgentInboxData agentInboxData;
							// Timing comes from the first inbox item only, and only when the
							// extension has a line and the inbox is non-empty.
							if (extn.Lines.Count > 0 && m_AgentInboxes.TryGetValue(agent.PKey, out agentInboxData) && agentInboxData.Items.Any())
							{
								extn.Lines[0].LastStateChange = agentInboxData.Items[0].TimeOfLastTransition;
								extn.Lines[0].StartTimeOfCall = agentInboxData.Items[0].TimeEstablishedByAgent;
							}

							var agentShiftData = m_AgentShifts.FirstOrDefault(item => item.PKey == agent.PKey);
							if (agentShiftData != null && extn.Lines.Count > 0)
							{
								// Hold time is stored in seconds; a HoldACDDuration of 1 minute 30
								// seconds gives 90.0.
								extn.Lines[0].AccumulatedHoldTime = Convert.ToDouble(agentShiftData.HoldACDDuration.TotalSeconds);
							}

							// Only talk or worktimer states restart their timers from the recorded
							// event start.
							if (LineStateHelper.IsTalkState(line.CurrentLineState) || LineStateHelper.IsWorktimer(line.CurrentLineState))
							{
								line.SetStateTimes(agentState.EventStartedAt);
							}

							// Nested try, so a failed worktimer notification for one agent does
							// not stop the others.
							try
							{
	                            Logger.Log(this, Level.Confidential, "Recover Lines for Agent [{0}] AssocExt [{1}] AssocQueue [{2}]", agent.ID, agent.AssocExtn == null ? "NULL" : agent.AssocExtn.ID, agent.AssocQueue == null ? "NULL" : agent.AssocQueue.ID);

								m_pfWorktimerMgr.OnAgentStateChange(agent, new AgentStateChangedEventArgs(m_StatsMgr.GetACDTimeByMedia(agent.ActiveMedia.ID), agent));
							}
							catch (Exception ex)
							{
								Logger.Log(this, ex);
							}
						}
					}
				}

				foreach (var agentState in m_AgentStates.Values.Where(agentState => 
					m_StatsMgr.GetDeviceByPkey(agentState.PKey) as ConvAgent != null))
				{
					ConvAgent agent = m_StatsMgr.GetDeviceByPkey(agentState.PKey) as ConvAgent;
					AgentStates agentStateEventState = (AgentStates) agentState.EventState;
					if (agentStateEventState != AgentStates.None)
					{
						foreach (var item in agent.Inbox.Items)
						{
							var conv = conversationTracker.GetCallById(item.MessageID);
							if (conv == null)
								continue;
							// One line per conversation, keyed by the conversation's unique id.
							// Items whose message id has no registered conversation are skipped.
							var line = agent.GetCreateLine(conv.UniqueID.ToString());
							line.CurrentCall = item.MessageID;
							// Inbox states without a case leave the line state as created.
							switch (item.State)
							{
								case InboxItemState.Alert:
									line.CurrentLineState = LineStates.Ringing;
									break;
								case InboxItemState.OfferedHardAlerting:
									line.CurrentLineState = LineStates.Ringing;
									break;
								case InboxItemState.Connected:
									line.CurrentLineState = LineStates.OnDial;
									break;
								case InboxItemState.LocalHold:
									line.CurrentLineState = LineStates.Hold;
									break;
								case InboxItemState.LocalHoldInitiated:
									line.CurrentLineState = LineStates.LocalHoldInitiated;
									break;
								case InboxItemState.RemoteHold:
									line.CurrentLineState = LineStates.RemoteHold;
									break;
							}
						}
					}
				}

				foreach (var extnState in m_ExtensionStates.Values.Where(extnState => extnState.InService))
				{
					var extn = m_StatsMgr.GetDeviceByPkey(extnState.PKey) as Extension.VoiceExtn;
					AgentStates extnStateEventState = (AgentStates) extnState.EventState;
					if (extn != null && extnStateEventState != AgentStates.None)
					{
						LineInfo line = extn.GetCreateLine(0);
						line.CurrentLineState = LineStateHelper.GetLineStateForAgentState(extnStateEventState);
					}
				}
			}
			catch (Exception ex)
			{
				// One outer catch: a failure here abandons all remaining line recovery.
				Logger.Log(Level.Error, ex.Message);
			}
		}

		/// <summary>
		/// Wraps the synchronous line recovery so it fits the awaited sequence in RecoverStates.
		/// </summary>
		private async Task<bool> RecoverLines()
		{
			await Task.Run(() => RecoverLineStates());
			return true;
		}

		private async Task<bool> RecoverMediaSpecificInfo()
		{
			await Task.Run(() =>
			{
				try
				{
					// Keyed by integer media id, while the manager's media map uses its string
					// form. Item1 is the ACD time and Item2 the SMDR time. A missing media id
					// throws and ends this step.
					Dictionary<int, Tuple<DateTime, DateTime>> times = m_RecoveryStats.GetMediaTimes();

					foreach (int id in times.Keys)
					{
						m_StatsMgr.Media[id.ToString()].ACDTime = times[id].Item1;
						m_StatsMgr.Media[id.ToString()].SMDRTime = times[id].Item2;
					}

					var ivrCallsState = m_RecoveryStats.GetIVRCallsState();

					foreach (var item in ivrCallsState)
					{
						// A hard cast; a device of another type throws into the catch and stops
						// the remaining IVR records.
						var mediaServer = (MediaServer) m_StatsMgr.GetDeviceByPkey(item.MediaServerId);
						if (mediaServer != null)
						{
							mediaServer.IvrCallDataProvider.RestoreRecord(item);
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, ex.Message);
				}
			});
			return true;
		}

		private async Task<bool> RecoverEmployees()
		{
			await Task.Run(() =>
			{
				try
				{
					var snapshotData = m_RecoveryStats.GetEmployeeStates();

					foreach (EmployeeStateData item in snapshotData.Values) 
					{
						IDeviceNowData deviceNowData = null;
						Employee employee = m_StatsMgr.GetDeviceByPkey(item.PKey) as Employee;

						// Only employees with a non-empty agent id are restored.
						if (employee != null && item.AgentID != Guid.Empty)
						{
							if (m_AgentStates.ContainsKey(item.AgentID))
							{
								deviceNowData = m_AgentStates[item.AgentID];
							}

							// Checked after the agent states, so if a key appears in both
							// dictionaries the extension data wins. If it appears in neither,
							// RecoverState receives null.
							if (m_ExtensionStates.ContainsKey(item.AgentID))
							{
								deviceNowData = m_ExtensionStates[item.AgentID];
							}

							// The overriding agent is set before state and shifts are recovered;
							// the as-cast leaves it null for non-agent devices.
							employee.EmployeeNow.OverridingAgent = m_StatsMgr.GetDeviceByPkey(item.AgentID) as Agent;
							employee.RecoverState(deviceNowData);
							employee.RecoverEmployeeShifts();
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, ex.Message);
				}
			});
			return true;
		}

		/// <summary>
		/// Classifies a stored agent state by the live device type behind its key; false when no
		/// device is found.
		/// </summary>
		private bool IsVoiceAgentState(AgentStateData agentState)
		{
			return m_StatsMgr.GetDeviceByPkey(agentState.PKey) is VoiceAgent;
		}

		private bool IsChatAgentState(AgentStateData agentState)
		{
			return m_StatsMgr.GetDeviceByPkey(agentState.PKey) is ConvAgent;
		}
	}
}
