using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using Elderix.PlatformGateway.Messaging;
using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
	public abstract partial class ConvMetadata
	{
		/// <summary>
		/// Link a target call into a source call.  Data will be copied from target call into source call.
		/// Target call will point to this call instance as its metadata instance.
		/// (Note:  This operaiton does not merge unrelated conversations.  Thus conversations which are being 
		/// merged should be expected to be logically related)
		/// </summary>
		/// <param name="targetCall"></param>
		public virtual void Link(ConvMetadata targetCall)
		{
			Level traceInfoLevel = Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Trace;
			// don't do any merging if we are about to merge ourselves into ourselves!!
			if (Equals(targetCall))
				return;

			if (string.IsNullOrEmpty(MediaRecord) && !string.IsNullOrEmpty(targetCall.MediaRecord))
			{
				this.MediaRecord = targetCall.MediaRecord;
			}
			
			if (!IgnoreNativeEvents)
			{
				IgnoreNativeEvents = targetCall.IgnoreNativeEvents;
			}

			//SLN/Lync conversations don't have call pickup group
			//But in above merge process, it will overwrite self call pickup.
			//Use target call's call pickup instead
			CallPickup = targetCall.CallPickup;

			// Merge all unique conversation events from the target call
			foreach (CallEventData ced in targetCall.Events)
				AddLinkedEvent(ced, false);

			if (targetCall.IQPort != "")
				IQPort = targetCall.IQPort;

			// Merge call info - only overwrite existing info if target call info has more knowledge
			foreach (var entry in targetCall.m_callInfoMap.Where(pair => pair.Value != null && pair.Value.Item1 != string.Empty))
			{
				// If the source has a valid metadata attribute, then overwrite the target entry
				// unless the target call is more important, in which case don't overwrite
				if (targetCall.IsMoreImportant(this))
				{
					if (!string.IsNullOrEmpty(entry.Value.Item1))
						m_callInfoMap[entry.Key] = entry.Value;
					else if (entry.Key == c_DNIS_KEY || entry.Key == "DNIS")
						UpdateCallInfo(entry.Key, entry.Value.Item1, true, false); // add to xml, update inifile, but don't update ZENVAFENConfig (server should not have access to this)
				}
				else
				{
					if (!m_callInfoMap.ContainsKey(entry.Key) || m_callInfoMap[entry.Key].Item1 == string.Empty ||
									   targetCall.TimeCreated < TimeCreated && targetCall.IQPort != "")
					{
						m_callInfoMap[entry.Key] = entry.Value;
					}
					else
					{
						if (entry.Key == c_DNIS_KEY || entry.Key == "DNIS")
							UpdateCallInfo(entry.Key, entry.Value.Item1, true, false); // add to xml, update inifile, but don't update ZENVAFENConfig (server should not have access to this)
					}
				}
			}

			IsHPiQ = IsHPiQ || targetCall.IsHPiQ;

			HashSet<string> mergedQueues;
			if (targetCall.IsMoreImportant(this))
			{
				// When the target is more important, its set becomes the shared result and this
				// call's queues are added to it, so both records then hold the same set object.
				mergedQueues = targetCall.AgentAndAnsweringQueue;
				mergedQueues.UnionWith(AgentAndAnsweringQueue);
				AgentAndAnsweringQueue = mergedQueues;
			}
			else
			{
				// Otherwise this call's set is kept and the target's queues are added to it; the
				// target keeps its own separate set.
				mergedQueues = AgentAndAnsweringQueue;
				mergedQueues.UnionWith(targetCall.AgentAndAnsweringQueue);
				AgentAndAnsweringQueue = mergedQueues;
			}

			// Merge info which indicates agent accepted a call in look ahead (and which queue that call was for)
			if (targetCall.TaggedToRecieveACDCall != null) // if the target call has this tagged, then overwrite the current call - with only the most important attribute kept in the map
				TaggedToRecieveACDCall = targetCall.TaggedToRecieveACDCall;
			
			// Merge all unique GlobalCallIDs
			foreach (string callID in targetCall.GlobalCallIDs.Where(callID => !GlobalCallIDs.Contains(callID)))
				GlobalCallIDs.Add(callID);

            foreach (KeyValuePair<string, DateTime> gcIdByTime in targetCall.GloballCallidsByTime)
            {
                if (!GloballCallidsByTime.ContainsKey(gcIdByTime.Key))
                {
                    GloballCallidsByTime.Add(gcIdByTime.Key, gcIdByTime.Value);
                }
                else if (GloballCallidsByTime[gcIdByTime.Key] > gcIdByTime.Value)
                {
                    GloballCallidsByTime[gcIdByTime.Key] = gcIdByTime.Value;
                }
            }

			// Overwrite oldest separately - not in call params
			UpdateCallInfo(c_OLDEST_GLOBAL_CALL_ID, OldestCallId, true, false);
			
			// Merge all unique LocalCallIDs
			foreach(string callKey in targetCall.LocalCallIDs.Where(callKey => !LocalCallIDs.Contains(callKey)))
				LocalCallIDs.Add(callKey);

			// Merge call ids by device id
			foreach (KeyValuePair<string, string> kvp in targetCall.CallIdsByDeviceIds)
			{
				if (!CallIdsByDeviceIds.ContainsKey(kvp.Key))
				{
					CallIdsByDeviceIds.Add(kvp.Key, kvp.Value);
				}
			}

			// Merge the conference ids by device id
			foreach (KeyValuePair<string, HashSet<string>> kvp in targetCall.ConferenceIdsByDeviceIds)
			{
				if (!ConferenceIdsByDeviceIds.ContainsKey(kvp.Key))
					ConferenceIdsByDeviceIds.Add(kvp.Key, new HashSet<string>());
				foreach (string id in kvp.Value)
				{
					if (!ConferenceIdsByDeviceIds[kvp.Key].Contains(id))
						ConferenceIdsByDeviceIds[kvp.Key].Add(id);
				}
			}

			// Account code entered by this agent - accumulate this data
			// allows capture of 'last' entered account code held by an agent - we don't know when a call begins
			foreach (KeyValuePair<Guid, AccCodeEntry> kvp in targetCall.LastAccCodeEntryByAgent)
			{
				if (LastAccCodeEntryByAgent.ContainsKey(kvp.Key))
				{
					// don't know when the last call was entered until the call is  closed - so just overwrite the last call
					// with whichever call is the oldest - target or source
					if (targetCall.IsMoreImportant(this))
					{
						//close the existing one
						CloseExistingAccountCode(kvp.Key, OriginatingMedia.ACDTime);
						LastAccCodeEntryByAgent.Add(kvp.Key, kvp.Value );
					}
					else
					{
						// Otherwise the target's entry for the agent is closed and this call's
						// entry is kept.
						targetCall.CloseExistingAccountCode(kvp.Key, targetCall.OriginatingMedia.ACDTime);
					}
				}
				else
				{
					LastAccCodeEntryByAgent.Add(kvp.Key, kvp.Value );
				}
			}

			//Merge the AccCodeEntries that we have gathered on ACD calls
			foreach (var kvp in targetCall.AccountCodesEnteredByAgents)
			{
				if (AccountCodesEnteredByAgents.ContainsKey(kvp.Key))
				{
					AccountCodesEnteredByAgents[kvp.Key].AddRange(kvp.Value);
				}
				else
				{
					AccountCodesEnteredByAgents.Add(kvp.Key, kvp.Value);
				}
			}

			//Merge the AccCodeEntries for AccCodesByAgent
			targetCall.AccountCodesByAgentByQueue.ForEach(code =>
			{
				if (!AccountCodesByAgentByQueue.ContainsKey(code.Key))
					AccountCodesByAgentByQueue.Add(code.Key, code.Value);
			});

			// Always regenerate xml string because there were some changes and this may or may not have been regenerated already.
			// It could corrupt the transfer chain plug in because of cyclic loops in the transfer chain CONV-13189
			m_XMLCallInfo = string.Empty;

			// overwrite this call id with target only if this call id is empty, or if the target is not empty
			// and the target was created before the current call id
			if (TimeOfferedToSystem == DateTime.MinValue ||
				TimeOfferedToSystem > targetCall.TimeOfferedToSystem && targetCall.TimeOfferedToSystem != DateTime.MinValue)
				TimeOfferedToSystem = targetCall.TimeOfferedToSystem;

			// overwrite this if it has been answered and is empty, or if the call start time is greater than
			// the target call answer time and the target call is not empty
			if (ACDTime == DateTime.MinValue ||
				ACDTime > targetCall.ACDTime && targetCall.ACDTime != DateTime.MinValue)
				ACDTime = targetCall.ACDTime;

			foreach (string arGrpId in targetCall.mTimeOfferedToDevice.Keys)
			{
				if (mTimeOfferedToDevice.ContainsKey(arGrpId))
				{
					if (targetCall.mTimeOfferedToDevice[arGrpId] < mTimeOfferedToDevice[arGrpId] &&
						targetCall.mTimeOfferedToDevice[arGrpId] != DateTime.MinValue) // The OfferedToDevice time is a dictionary containing a hash of arGrp to time pairs
						(mTimeOfferedToDevice[arGrpId]) = targetCall.mTimeOfferedToDevice[arGrpId]; // overwrite this if the offeredToDevice time is later than the target time and the target call is not empty
				}
				else
				{
					mTimeOfferedToDevice[arGrpId] = targetCall.mTimeOfferedToDevice[arGrpId]; // copy the target offered to device time as default if we have no existing device / time pair
				}
			}

			// target call ivr enter
			if (targetCall.IVREnter != DateTime.MinValue) // if the target call has an IVR enter time set
			{
				// set the target calls time Q'd and state if the target call is earlier than this one or this call is not Q'd yet
				if (IVREnter == DateTime.MinValue || IVREnter > targetCall.IVREnter)
				{
					IVREnter = targetCall.IVREnter;
				}
			}

			// target call IVR exit
			if (IVRExit == DateTime.MinValue || IVRExit < targetCall.IVRExit)
			{
				SetIVRExitTime(targetCall.IVRExit);
			}

			if(targetCall.CurrentCallData != null)
			{
				// The current call data with the earlier time offered to the system wins; an unset
				// target time never replaces a set one.
				if(CurrentCallData == null || 
					(CurrentCallData.TimeOfferedToSystem > targetCall.CurrentCallData.TimeOfferedToSystem && targetCall.CurrentCallData.TimeOfferedToSystem != DateTime.MinValue))
				{
					CurrentCallData = targetCall.CurrentCallData;
				}
			}

			// Combining state durations
			for (int i = 0; i < targetCall.StateDurations.Length; i++)
			{
				if (targetCall.StateDurations[i] != null)
				{
					if (StateDurations[i] == null)
					{
						StateDurations[i] = new ConcurrentDictionary<Guid, int>();
						StateDurations[i].AddAll(targetCall.StateDurations[i]);
					}
					else
					{
						foreach (Guid agnId in targetCall.StateDurations[i].Keys)
						{
							// returns true if it successfully adds
							if (!StateDurations[i].TryAdd(agnId, targetCall.StateDurations[i][agnId]))
							{
								// if it didn't successfully add this state data, it means it already exists, so we need to merge it in
								StateDurations[i][agnId] += targetCall.StateDurations[i][agnId];
							}
						}
					}
				}
			}

			// Combining queue state durations
			foreach (var agnKVPs in targetCall.QueueStateDurations)
			{
				if (agnKVPs.Value != null)
				{
					for (int i = 0; i < agnKVPs.Value.Length; i++)
					{
						List<QueueStateDuration> queueStateDuration = agnKVPs.Value[i];
						if (queueStateDuration != null)
						{
							for (int j = 0; j < queueStateDuration.Count; j++)
							{
								// Each agent gets one list slot per agent state, created the first
								// time that agent is seen.
								QueueStateDurations.TryAdd(agnKVPs.Key, new List<QueueStateDuration>[Enum.GetNames(typeof(AgentStates)).Length]);
								if (QueueStateDurations[agnKVPs.Key][i] == null)
									QueueStateDurations[agnKVPs.Key][i] = new List<QueueStateDuration>();
							
								QueueStateDurations[agnKVPs.Key][i].Add(queueStateDuration[j]);
							}
						}
					}
				}
			}

			foreach (var item in targetCall.CallSegmentInfos)
			{
				if(!CallSegmentInfos.ContainsKey(item.Key))
					CallSegmentInfos[item.Key] = new List<CallSegmentInfo>();

				CallSegmentInfos[item.Key].AddRange(item.Value);
			}

			// Combining call participants
			foreach (KeyValuePair<Guid, string> kvp in targetCall.CallParticipants)
			{
				if (!CallParticipants.ContainsKey(kvp.Key))
				{
					CallParticipants.Add(kvp.Key, kvp.Value);
					if (Logger.ShouldLog(traceInfoLevel))
						Logger.Log(traceInfoLevel, "LinkerTrace Link ConvMetaData1 callParticipants Add {0} - Count {1} - {2}",
									   kvp.Value, CallParticipants.Count, this.ToString());
				}
			}

			// Combining devices involved
			DevicesAffected.AddAll(targetCall.DevicesAffected);

			/// copy over other info
			// deep copy dictionary
			foreach (var kvp in targetCall.DequeuedUnansweredQueues.ToList())
			{
				List<DequeuedUnansweredData> list = new List<DequeuedUnansweredData>();
				list.AddRange(kvp.Value);

				if (DequeuedUnansweredQueues.Keys.Contains(kvp.Key))
					DequeuedUnansweredQueues[kvp.Key].AddAll(list);
				else
					DequeuedUnansweredQueues[kvp.Key] = list;
			}
			// copy over transfer chain info
			if (!ConvInterFlowData.Item1)
				ConvInterFlowData = targetCall.ConvInterFlowData;

			NonACDSupTransToQueue = false;

			if (CurrentEvent != null)
			{
				// Set when this call was delivered to a queue as an ACD call while the target had
				// no queue and was not ACD.
				if (CurrentEvent.EventType == EventType.Delivered &&
					null == targetCall.Queue &&
					!targetCall.IsACD
					&& Queue != null && IsACD)
				{
					NonACDSupTransToQueue = true;
				}
			}


			// Merge all credit qt items into the source
			foreach (KeyValuePair<Queue, QueueTransferCounts> kvp in targetCall.CreditQueueTransferOutCounts.ToList())
			{
				QueueTransferCounts qts = new QueueTransferCounts();
				qts.TransferToAgent = kvp.Value.TransferToAgent;
				qts.TransferToNotAgent = kvp.Value.TransferToNotAgent;


				if (CreditQueueTransferOutCounts.Keys.Contains(kvp.Key))
				{
					CreditQueueTransferOutCounts[kvp.Key] = qts;
				}
				else
				{
					CreditQueueTransferOutCounts.Add(kvp.Key, qts);
				}
			}

			if (Queue != null && targetCall.Queue != null)
			{
				// When the target's queue key differs, this call's queue key is kept as the previous
				// queue before this call's queue is replaced below.
				if (Queue.PKey != targetCall.Queue.PKey)
				{
					PreviousQueuePkey = Queue.PKey;
				}
			}

			// Copy future Q info - if we haven't been given future queue info explicitly, assume it is the queue we're going
			// to transfer to.  This is a big assumption, but for now will work in most cases.
			if (FutureQueueKey == Guid.Empty)
			{
				FutureQueueKey = targetCall.FutureQueueKey;
			}
			else if (targetCall.FutureQueueKey != Guid.Empty)
			{
				// When both calls name a future queue, the one whose original id is newer wins and
				// its queue key is written into both records' call info.
				if (OriginalGlobalCallIdTime < targetCall.OriginalGlobalCallIdTime)
				{
					FutureQueueKey = targetCall.FutureQueueKey;
					string temp = targetCall.GetData(c_QUEUE_KEY);
					if (!string.IsNullOrEmpty(temp))
						UpdateCallInfo(c_QUEUE_KEY, temp, true, false);
				}
				else
				{
					targetCall.UpdateCallInfo(c_QUEUE_KEY, FutureQueueKey.ToString(), true, false);
					UpdateCallInfo(c_QUEUE_KEY, FutureQueueKey.ToString(), true, false);
				}
			}

			// Copy call wait durations with unique keys - will override existing durations
			foreach (KeyValuePair<string, double> kvp in targetCall.CallWaitingDurations)
				CallWaitingDurations[kvp.Key] = kvp.Value;

			//Copy over transferred In/Out Devices
			foreach (KeyValuePair<string, bool> kvp in targetCall.TransferredIn)
				TransferredIn[kvp.Key] = kvp.Value;

			foreach (KeyValuePair<string, bool> kvp in targetCall.TransferredOut)
				TransferredOut[kvp.Key] = kvp.Value;

			// Copy time Q'ed
			if (TimeOfferedToQueue == DateTime.MinValue)
				TimeOfferedToQueue = targetCall.TimeOfferedToQueue;
			else if (targetCall.TimeOfferedToQueue != DateTime.MinValue)
				TimeOfferedToQueue = targetCall.TimeOfferedToQueue < TimeOfferedToQueue
										 ? targetCall.TimeOfferedToQueue
										 : TimeOfferedToQueue;

			// Copy time offered to devices - this may not be needed but is here just in case - targetConvo
			// will have pointer to target metaData object which might be itself as well?
			foreach (var kvp in targetCall.mTimeOfferedToDevice.Where(p => !mTimeOfferedToDevice.ContainsKey(p.Key)))
				mTimeOfferedToDevice[kvp.Key] = kvp.Value;

			// if the target call has a source queue, then overwrite this value with the target call queue
			// ...need to merge co tag here because we get different agents going to queues for different reasons.
			if (targetCall.Queue != null)
				Queue = targetCall.Queue;

			// Link Queue specific items
			// overwrite queues.
			foreach (KeyValuePair<string, Queue> kvp in targetCall.QueueForDevice)
			{
				// An existing device queue is only replaced by a non-null one; a new device key is
				// copied even when its queue is null.
				if (QueueForDevice.ContainsKey(kvp.Key))
				{
					if (kvp.Value != null)
					{
						QueueForDevice[kvp.Key] = kvp.Value;
					}
				}
				else
				{
					QueueForDevice[kvp.Key] = kvp.Value;
				}
			}

			// overwrite queues.
			foreach (KeyValuePair<string, HashSet<Queue>> kvp in targetCall.InterflowedQueueForDevice)
			{
				if (InterflowedQueueForDevice.ContainsKey(kvp.Key))
				{
					foreach (var q in kvp.Value)
					{
						InterflowedQueueForDevice[kvp.Key].Add(q);
					}
				}
				else
				{
					InterflowedQueueForDevice[kvp.Key] = kvp.Value;
				}
			}

			foreach (KeyValuePair<string, ANIDigits> kvp in targetCall.ANIForDevice)
				ANIForDevice[kvp.Key] = kvp.Value;

			if (FutureQueueKey == Guid.Empty)
				FutureQueueKey = targetCall.FutureQueueKey;

			IsACD = IsACD || targetCall.IsACD;
			fsOutCallToQueue = fsOutCallToQueue || targetCall.fsOutCallToQueue;

			// Positive when the target's original id is later, negative when earlier; for example
			// a target at 10:00:00.400 against this call at 10:00:00.900 gives -0.5.
			double timeDiff = targetCall.OriginalGlobalCallIdTime.Subtract(OriginalGlobalCallIdTime).TotalSeconds;
			if (Logger.ShouldLog(Level.Trace))
				Logger.Log(Level.Trace, "Link - TimeDiff is [{2}] OriginalGlobalCallIdTime [{0}]  and targetCall.OriginalGlobalCallIdTime  [{1}]",
				           OriginalGlobalCallIdTime, targetCall.OriginalGlobalCallIdTime, timeDiff);

			// The target's original id is taken only when it is less than one second older than
			// this call's, when this call has none, or when the target was created for a transfer;
			// an id a full second or more older is not taken by this step.
			if ((targetCall.OriginalGlobalCallIdTime != DateTime.MinValue && ((timeDiff < 0 && timeDiff > -1 )||(OriginalGlobalCallIdTime == DateTime.MinValue)))
				|| targetCall.IsCallCreatedForTransfer)
			{
				Logger.Log(this, Level.Debug, "overrride OriginaGlobalCallId [{0}] with the linked call id [{1}]",
				           OriginalGlobalCallId, targetCall.OriginalGlobalCallId);
				// The replaced id is kept so the id this call held before the link can still be
				// read.
				PreLinkOriginalGlobalCallId = OriginalGlobalCallId;
				OriginalGlobalCallIdTime = targetCall.OriginalGlobalCallIdTime;
				OriginalGlobalCallId = targetCall.OriginalGlobalCallId;
			}
			
			if (targetCall.CurrentEvent != null)
			{
				if ((targetCall.CurrentEvent.EventType == EventType.Transfer ||
					(CurrentEvent != null && CurrentEvent.EventType == EventType.Transfer)))
				{
					// On a transfer the older original id wins, whatever the one-second window
					// above decided.
					if (targetCall.OriginalGlobalCallIdTime < OriginalGlobalCallIdTime)
					{
						OriginalGlobalCallId = targetCall.OriginalGlobalCallId;	
					}
				}
			}

			if (IsACD)
			{
				Native = false;
				Guid temp;
				// An ACD call prefers an original id that parses as a Guid: the target's replaces
				// this one only when this one does not parse and the target's does.
				if (!Guid.TryParse(OriginalGlobalCallId, out temp) && Guid.TryParse(targetCall.OriginalGlobalCallId, out temp))
					OriginalGlobalCallId = targetCall.OriginalGlobalCallId;

				//fixup the SipGcid object.
				AgnConvMetadata acme = this as AgnConvMetadata;
				// The SIP id is rewritten only when its own original id is not a Guid, so a SIP id
				// that is already a Guid is kept.
				if (acme != null && !Guid.TryParse(acme.SipGcid.OriginalCallId, out temp))
					acme.SipGcid.ReplaceOriginalCallId(OriginalGlobalCallId);
			}
			else
			{
				// if origincal call id is the conference id, and the media record for initial leg is null, then this is non acd and native non aug out of zenvafen.
				// fix the orignal call id to the one that MedisAnywhere has.
				// this can be consolidated into acd/non acd call.
				AgnConvMetadata acme = this as AgnConvMetadata;
				if (acme != null)
				{
					Guid temp;
					// For a non-ACD call, a SIP original id that is not a Guid is replaced by the
					// natively transferred call id when one is known.
					if (!Guid.TryParse(acme.SipGcid.OriginalCallId, out temp) && !string.IsNullOrEmpty(acme.NativeTransferredCallid))
					{
						acme.SipGcid.ReplaceOriginalCallId(acme.NativeTransferredCallid);
					}
				}
			}

			// The target takes this call's transfer flag, so both linked records agree after the
			// merge.
			targetCall.IsCallCreatedForTransfer = IsCallCreatedForTransfer;

			foreach (KeyValuePair<string, string> pair in targetCall.RequestHelpByAgent)
				RequestHelpByAgent[pair.Key] = pair.Value;
			foreach (KeyValuePair<string, List<string>> pair in targetCall.RequestHelpBySupervisor)
				RequestHelpBySupervisor[pair.Key] = pair.Value;

			//SLN: Not Sure if we are doing blind transfer.
			if (!DeviceDomainSet && targetCall.DeviceDomainSet)
			{
				DeviceDomainSet = targetCall.DeviceDomainSet;
				ANIDomain = targetCall.ANIDomain;
				CalledDomain = targetCall.CalledDomain;
			}


			foreach (KeyValuePair<Guid, int> kvp in targetCall.RequeuedDevices)
			{
				if (RequeuedDevices.ContainsKey(kvp.Key))
				{
					RequeuedDevices[kvp.Key] += kvp.Value;
				}
				else
				{
					RequeuedDevices[kvp.Key] = kvp.Value;
				}
			}

			foreach (KeyValuePair<Guid, Tuple<DateTime, Guid>> kvp in targetCall.AnsweringAgentGroup)
			{
				if (AnsweringAgentGroup.ContainsKey(kvp.Key))
				{
					if (kvp.Value.Item1 > AnsweringAgentGroup[kvp.Key].Item1)
					{
						AnsweringAgentGroup[kvp.Key] = kvp.Value;
					}
				}
				else
				{
					AnsweringAgentGroup.Add(kvp.Key, kvp.Value);
				}
			}

			IsVWMCallback = IsVWMCallback || targetCall.IsVWMCallback;
			bool hasChangedParticipants = false;
			foreach (var party in targetCall.CallInfoParticipants)
			{
				if (!CallInfoParticipants.ContainsKey(party.Key))
				{
					// if the dictionary already contains the same key without the leading + signs, don't overwrite.
					if (CallInfoParticipants.Any(d => d.Key.TrimStart(new char[] { '+' }) == party.Key.TrimStart(new char[] { '+' })))
					{
						Logger.Log(Level.Info, "ConvMetaData: not adding Call participant [{0}] because a number without the leading +'s already exists", party.Key);
						continue;
					}

					if (CallInfoParticipants.TryAdd(party.Key, party.Value))
					{
						hasChangedParticipants = true;
					}
				}
			}

			// if this has a conferenced event, update the list of participants
			// we do not want null pkeys or duplicate items
			if (CurrentEvent != null && CurrentEvent.EventType == EventType.Conferenced &&
				CurrentEvent.EventCause == EventCause.Complete)
			{
				// Only device ids with a non-empty key that is not already present are added, so
				// the map gets no empty keys and no duplicates.
				foreach (var callParticipant in CurrentEvent.DeviceIDs)
				{
					if (callParticipant.DevicePkey != Guid.Empty && !CallParticipants.ContainsKey(callParticipant.DevicePkey))
					{
						CallParticipants.Add(callParticipant.DevicePkey, callParticipant.Id);
						// our call participant dictionary is small because only virtual devices are in it.
						if (Logger.ShouldLog(traceInfoLevel))
							Logger.Log(traceInfoLevel, "LinkerTrace Link ConvMetaData2 callParticipants Add {0} - Count {1} - {2}",
									   callParticipant.Id, CallParticipants.Count, this.ToString());
					}
				}
			}

			if (hasChangedParticipants)
				UpdateCallInfoParticipantString();

			foreach (KeyValuePair<long, ConversationDetailSegment> newSeg in targetCall.Segments)
			{
				if (!Segments.ContainsKey(newSeg.Key))
					Segments.Add(newSeg.Key, newSeg.Value);
			}

			foreach (KeyValuePair<Queue, List<Device>> answered in targetCall.m_AnsweredDevices)
			{
				if (m_AnsweredDevices.ContainsKey(answered.Key))
				{
					m_AnsweredDevices[answered.Key].AddAll(answered.Value);
				}
				else
				{
					m_AnsweredDevices.Add(answered.Key, answered.Value);
				}
			}

			// Fix All conversation segments to point to call segments of newest call 
			// by updating the call segment of the older call to point to the call segment object of the newer call.

			if (null != ActiveSegment)
			{
				// Don't go updating our CallSegment, until after we're determined that our data is incorrect
				// if our data needs to be replaced...
				if (null != targetCall.ActiveSegment)
				{
					// The segment with the earlier start is kept as the master; the other call's
					// active segment and every segment in its map are linked to it.
					if (ActiveSegment.ConvStartTime < targetCall.ActiveSegment.ConvStartTime)
					{
						targetCall.ActiveSegment.Link(ActiveSegment);
						targetCall.Segments.ForEach(kvp => kvp.Value.Link(ActiveSegment));
					}
					else
					{
						ActiveSegment.Link(targetCall.ActiveSegment);
						Segments.ForEach(kvp => kvp.Value.Link(targetCall.ActiveSegment));
					}

					// The target's active segment is added only once by its unique id, and this
					// call's active segment details are refreshed from its events.
					if (!Segments.ContainsKey(targetCall.ActiveSegment.UniqueId))
					{
						// Update both active segment and add target call segment.
						Segments.Add(targetCall.ActiveSegment.UniqueId, targetCall.ActiveSegment);
						ActiveSegment.UpdateDetails( targetCall.ActiveSegment.EventData );
					}
				}
			}
			else
			{
				// With no active segment here, the target's one is adopted as is, null included.
				ActiveSegment = targetCall.ActiveSegment;
			}

			// Allow devices to modify their data to adjust
			// for new conversation attributes and move nodes
			// to the changed conversation peer path.
			foreach (Device d in DevicesAffected)
				d.OnConversationsMerged(this, targetCall);

			// Set from the target's participants only: true when the target had any, false when it
			// had none.
			HasCallParticipantsChanged = targetCall.CallParticipants.Count() != 0;
			Tracker.UpdateParkedCalls(this, targetCall);
		}

		/// <summary>
		/// Merges our data into all child metadata objects that are passed in.  All actions such as data updates,
		/// and call segmentation updates, etc, happen automatically via the Link() method above.
		/// </summary>
		/// <param name="linkedCalls"></param>
		public void LinkCalls(IEnumerable<ConvMetadata> linkedCalls)
		{
			// This call itself is skipped, and each other call is merged in the order given.
			foreach (ConvMetadata c in linkedCalls.Where(linkedCall => linkedCall != this))
				Link(c);
		}
	}
}
