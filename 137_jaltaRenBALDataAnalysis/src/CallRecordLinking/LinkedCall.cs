/*
 * LinkedCall extends ConvMetadata for voice calls. It turns the stream of call-control events into
 * a call-info map of caller number, caller name, dialed digits, participants, call IDs and
 * receiving or sending agent, and it decides when a call counts as finished. Each event goes
 * through Add, which runs the base handling first and then, for voice media only, ProcessCallEvent
 * to track participants, transfer initiators, hold pairs and call IDs. The
 * UpdateCallInfo(BaseEvent) override sets the path and the caller fields from the same kinds of
 * events, and it shares the received-event and delivered-event lists and the agent-received flag
 * with the helpers. CalculateCallFinished and AuditAndRemoveCall apply static timeouts read from
 * settings, and IsSimilarTo compares the last events of two calls so they can be linked.
 */
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using EventType = jaltaRen.CallControl.Events.EventType;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
	/// <summary>
	/// The keys used below, such as c_ANI_KEY or c_CALLPARTICIPANTS, are static members reached
	/// through LinkedCall but inherited from the base class, and every value is written through
	/// UpdateCallInfo into the shared call-info map.
	/// </summary>
	public class LinkedCall : ConvMetadata
	{
		/// <summary>
		/// Returns the live list, not a copy. UpdateCallReceivedEvents inserts at index 0, so index
		/// 0 is always the most recent CallReceivedEvent and index 1 the one before it.
		/// </summary>
		public List<CallReceivedEvent> CallReceivedEvents
		{
			get
			{
				return this.m_callReceivedEvents;
			}
		}

		/// <summary>
		/// Returns the live list. Events are appended in arrival order, so FindLast and
		/// FindLastIndex give the most recent delivery for a DN.
		/// </summary>
		public List<CallDeliveredEvent> CallDeliveredEvents
		{
			get
			{
				return this.m_CallDeliveredEvents;
			}
		}

		public List<CallAnnotation> Annotations
		{
			get
			{
				return base.GetAnnotations(-1);
			}
		}

		/// <summary>
		/// Set only when UpdateCallInfo sees a CallDivertedEvent. Nothing in this class resets it,
		/// so once true it stays true for the life of the call.
		/// </summary>
		public bool ContainsCallDivertedEvent { get; private set; }

		/// <summary>
		/// Runs from the three-argument constructor after the base constructor has finished. It
		/// resets the received-event list and the agent flag, stamps LastEventTime, reloads the
		/// shared timeouts, hooks the participant handler and picks the record type.
		/// </summary>
		private void init()
		{
			this.m_callReceivedEvents = new List<CallReceivedEvent>();
			this.m_CallInfoAlreadyUpdatedByAgentCallReceivedEvent = false;
			// The parameterless constructor passes a null tracker, so in that case LastEventTime
			// keeps whatever the base constructor gave it.
			if (this.Tracker != null)
			{
				this.LastEventTime = this.Tracker.CurrentTime;
			}
			// TryParse writes 0 to the out variable on failure, so the 15 is never used as a
			// value. The static field changes only when the setting parses. For example "45" gives
			// a 45-second threshold, while "abc" leaves the field as it was.
			int endCallSeconds = 15;
			if (int.TryParse(ConfigurationManager.AppSettings["MitaiLinkerMaxTimeInSecsToRecycleAfterCallCleared"], out endCallSeconds))
			{
				// The field is static, so every construction reassigns the threshold for every
				// LinkedCall, not just this one.
				LinkedCall.m_cEndCallThreshold = TimeSpan.FromSeconds((double)endCallSeconds);
			}
			int ivrSeconds = 180;
			if (int.TryParse(ConfigurationManager.AppSettings["MitaiLinkerMaxTimeInSecsInIVRBeforeRouting"], out ivrSeconds))
			{
				LinkedCall.m_cMaxTimeInIVRBeforeRouting = TimeSpan.FromSeconds((double)ivrSeconds);
			}
			// After this, every change to CallParticipants rebuilds the c_CALLPARTICIPANTS entry
			// and recomputes IsFinished in CallParticipants_CollectionChanged.
			this.CallParticipants.CollectionChanged += this.CallParticipants_CollectionChanged;
			// An exchange-media origin gets an MCCRecord and any other origin, including a null
			// one, gets a CallRecord. Both start with an empty BaseDevice as the caller.
			if (this.OriginatingMedia != null && MediaTypeHelper.IsExchangeMedia(this.OriginatingMedia.NodeType))
			{
				this.CurrentCallData = new MCCRecord
				{
					CallerInfo = new BaseDevice()
				};
				return;
			}
			this.CurrentCallData = new CallRecord
			{
				CallerInfo = new BaseDevice()
			};
		}

		/// <summary>
		/// Chains to the three-argument constructor with no media, an empty IVR port and no
		/// tracker, so CalculateCallFinished marks such a call finished on its first run.
		/// </summary>
		public LinkedCall()
			: this(null, string.Empty, null)
		{
		}

		public LinkedCall(Devices.MediaServer media, ConversationTracker tracker)
			: this(media, string.Empty, tracker)
		{
		}

		/// <summary>
		/// The base constructor takes the IVR port as its third argument, after the tracker, which
		/// is not the order this constructor uses.
		/// </summary>
		public LinkedCall(Devices.MediaServer media, string IVRPort, ConversationTracker tracker)
			: base(media, tracker, IVRPort)
		{
			this.init();
		}

		/// <summary>
		/// Sets the defaults once per process: the end-call threshold comes from the application
		/// settings and the IVR limit starts at three minutes. AppSettings values then override
		/// both. Each instance's init repeats the AppSettings override.
		/// </summary>
		static LinkedCall()
		{
			LinkedCall.m_cEndCallThreshold = TimeSpan.FromSeconds(Properties.Settings.Default.EndCallThreshold);
			LinkedCall.m_cMaxTimeInIVRBeforeRouting = TimeSpan.FromMinutes(3.0);
			int seconds = 15;
			if (int.TryParse(ConfigurationManager.AppSettings["MitaiLinkerMaxTimeInSecsToRecycleAfterCallCleared"], out seconds))
			{
				LinkedCall.m_cEndCallThreshold = TimeSpan.FromSeconds(seconds);
			}
			// Logs the value actually in effect, after any override.
			Logger.Log(Level.Debug, "MitaiLinkerMaxTimeInSecsToRecycleAfterCallCleared: [{0}]", new object[] { LinkedCall.m_cEndCallThreshold });
			int seconds2 = 180;
			if (int.TryParse(ConfigurationManager.AppSettings["MitaiLinkerMaxTimeInSecsInIVRBeforeRouting"], out seconds2))
			{
				LinkedCall.m_cMaxTimeInIVRBeforeRouting = TimeSpan.FromSeconds(seconds2);
			}
			Logger.Log(Level.Debug, "MitaiLinkerMaxTimeInSecsInIVRBeforeRouting: [{0}]", new object[] { LinkedCall.m_cMaxTimeInIVRBeforeRouting });
		}

		/// <summary>
		/// The base Add runs first, so the event is already in Events when ProcessCallEvent runs.
		/// Events from non-voice media get only the base handling.
		/// </summary>
		public override void Add(CallEventData targetEvent, bool live = true)
		{
			base.Add(targetEvent, live);
			if (MediaTypeHelper.IsVoiceMedia(targetEvent.Media.NodeType))
			{
				this.ProcessCallEvent(targetEvent);
			}
		}

		/// <summary>
		/// Dispatches on the event type and updates the participant list, transfer initiators, hold
		/// pairs and call IDs. Any exception is logged and swallowed. The steps of the case that
		/// ran before the failure stay applied, and the rest of that case is skipped.
		/// </summary>
		private void ProcessCallEvent(CallEventData evtData)
		{
			try
			{
				BaseEvent baseEvent = evtData.BaseEvent;
				if (baseEvent != null)
				{
					switch (baseEvent.EventType)
					{
					case EventType.CallOriginatedEvent:
					{
						CallOriginatedEvent callOriginatedEvent = (CallOriginatedEvent)baseEvent;
						// For an automatic outcall the originating DN is reset to Unknown and the
						// other device is taken out of the participant list. For a consultation
						// the originating DN is marked Transferred and paired with the waiting
						// device as its held party.
						if (callOriginatedEvent.EventCause == CallOriginatedCause.AutoOutcall)
						{
							this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Unknown, false);
							this.UpdateCallInfoParticipants(((CallEvent)callOriginatedEvent).OtherDevice.Dn, false);
						}
						else if (callOriginatedEvent.EventCause == CallOriginatedCause.Consultation)
						{
							this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Transferred, true);
							this.UpdateHoldInitiatorHeldDevice(baseEvent.DN, callOriginatedEvent.WaitingDevice, true);
						}
						break;
					}
					case EventType.CallDeliveredEvent:
					{
						CallDeliveredEvent newEvent = baseEvent as CallDeliveredEvent;
						this.UpdateCallInfoParticipants(baseEvent.DN, true);
						// A delivery to a DN that is already a transfer initiator marks it
						// Transferred. It also sets the caller name to the agent reporting on that
						// DN, or to an empty string when no agent is found.
						if (this.TransferInitiators.ContainsKey(baseEvent.DN))
						{
							this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Transferred, true);
							string callerName = string.Empty;
							Devices.Agent agentByReportingDN2 = this.MyDeviceMgr.GetAgentByReportingDN(evtData.Media.ID, baseEvent.DN);
							if (agentByReportingDN2 != null)
							{
								callerName = agentByReportingDN2.Name;
							}
							this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, callerName, true, false);
						}
						// On a listen-in barge-in the supervisor's key and the "connected" state
						// are recorded. The outbound call type becomes Listen only if no type was
						// set before, so an earlier RequestHelp value is kept. The supervisor's
						// current call info is then copied in.
						if (newEvent.EventCause == CallDeliveredCause.ListenInBargeIn)
						{
							Devices.Agent agentByReportingDN3 = this.MyDeviceMgr.GetAgentByReportingDN(evtData.Media.ID, baseEvent.DN);
							if (agentByReportingDN3 != null && agentByReportingDN3.Employee != null)
							{
								this.UpdateCallInfo(LinkedCall.c_REQUEST_HELP_SUPERVISORID, agentByReportingDN3.Employee.PKey.ToString(), true, false);
								this.UpdateCallInfo(LinkedCall.c_REQUEST_HELP_STATE, "connected", true, false);
							}
							if (string.IsNullOrEmpty(this.GetData(LinkedCall.c_OUTBOUNDCALLTYPE)))
							{
								this.UpdateCallInfo(LinkedCall.c_OUTBOUNDCALLTYPE, SilentMonitorLevel.Listen.ToString(), true, false);
							}
							this.UpdateSupervisorCallInfoMap(newEvent.CalledDevice.Dn, evtData.Media.ID);
						}
						break;
					}
					case EventType.CallReceivedEvent:
					{
						CallReceivedEvent callReceivedEvent = baseEvent as CallReceivedEvent;
						// Only callers in the private domain are added to the participant list.
						// External calling devices are not.
						if (callReceivedEvent.CallingDevice.DeviceDomain == DeviceDomain.Private)
						{
							this.UpdateCallInfoParticipants(callReceivedEvent.CallingDevice.Dn, true);
						}
						// A ring-back receive is treated as a help request. It sets the supervisor
						// key, the RequestHelp call type and the state "in_progress", which a
						// later listen-in barge-in turns into "connected".
						if (callReceivedEvent.EventCause == CallReceivedCause.ReceiveRingback)
						{
							Devices.Agent agentByReportingDN = this.MyDeviceMgr.GetAgentByReportingDN(evtData.Media.ID, callReceivedEvent.DN);
							if (agentByReportingDN != null && agentByReportingDN.Employee != null)
							{
								this.UpdateCallInfo(LinkedCall.c_REQUEST_HELP_SUPERVISORID, agentByReportingDN.Employee.PKey.ToString(), true, false);
							}
							this.UpdateCallInfo(LinkedCall.c_OUTBOUNDCALLTYPE, SilentMonitorLevel.RequestHelp.ToString(), true, false);
							this.UpdateCallInfo(LinkedCall.c_REQUEST_HELP_STATE, "in_progress", true, false);
							this.UpdateSupervisorCallInfoMap(callReceivedEvent.CallingDevice.Dn, evtData.Media.ID);
						}
						else if (callReceivedEvent.EventCause == CallReceivedCause.AdHocConference)
						{
							this.UpdateHoldInitiatorHeldDevice(callReceivedEvent.DN, string.Empty, false);
						}
						// The per-event call ID and the global, primary and secondary global IDs
						// accumulate as pipe-terminated lists. Empty IDs and IDs already present
						// are skipped.
						if (callReceivedEvent.CallID != null)
						{
							this.UpdateCallIDs(LinkedCall.c_Call_ID, callReceivedEvent.CallID.ID);
						}
						this.UpdateCallIDs(baseEvent, c_GlobalCallIDsList);
						// When an internal device that maps to an AdHocMCC extension starts a
						// single-step conference, IsHPiQ is set. If CurrentMedia is null, the
						// lookup uses media ID "1".
						if (callReceivedEvent.EventCause == CallReceivedCause.SingleStepConferenceInitiated)
						{
							BaseDevice callingDevice = callReceivedEvent.CallingDevice;
							if (callingDevice.DeviceDomain == DeviceDomain.Internal)
							{
								Extn extnAnyMediaServer = this.MyDeviceMgr.GetExtnAnyMediaServer((this.CurrentMedia != null) ? this.CurrentMedia.ID : "1", callingDevice.Dn);
								if (extnAnyMediaServer != null && extnAnyMediaServer.ExtensionType == ExtensionType.AdHocMCC)
								{
									this.IsHPiQ = true;
								}
							}
						}
						break;
					}
					case EventType.CallEstablishedEvent:
					{
						CallEstablishedEvent callEstablishedEvent = baseEvent as CallEstablishedEvent;
						this.UpdateCallInfoParticipants(baseEvent.DN, true);
						// Clears any redirect target that PathCallRedirected recorded, because the
						// call has now reached a device.
						this.UpdateCallInfo(LinkedCall.c_PathRedirectedTo, string.Empty, true, false);
						Guid originalQueueKey;
						// OriginalQueueKey is only replaced when the stored queue value parses as
						// a Guid. Otherwise the previous key stays.
						if (this.CallInfoMap.ContainsKey(LinkedCall.c_QUEUE_KEY) && Guid.TryParse(this.CallInfoMap[LinkedCall.c_QUEUE_KEY].Item1, out originalQueueKey))
						{
							this.OriginalQueueKey = originalQueueKey;
						}
						// When any initiator is in the Transferred state, the controller device
						// becomes both the DNIS and the To party of the call.
						if (this.TransferInitiators.ContainsValue(TransferringState.Transferred.ToString()) && callEstablishedEvent.ControllerDevice != null)
						{
							this.UpdateCallInfo(LinkedCall.c_DNIS_NAME_KEY, callEstablishedEvent.ControllerDevice.Name, true, false);
							this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, callEstablishedEvent.ControllerDevice.Dn, true, false);
							this.UpdateCallInfo(LinkedCall.c_TO_NAME, callEstablishedEvent.ControllerDevice.Name, true, false);
							this.UpdateCallInfo(LinkedCall.c_TO_ADDRESS, callEstablishedEvent.ControllerDevice.Dn, true, false);
						}
						// Only one of these branches runs, in this order: a known transfer
						// initiator first, then Reactivated or CompleteCallWaiting, then
						// AnsweredInvoked.
						if (this.TransferInitiators.ContainsKey(baseEvent.DN))
						{
							this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Answered, true);
							this.UpdateCallInfoParticipants(callEstablishedEvent.ConnectedDevice.Dn, true);
							if (callEstablishedEvent.EventCause == CallEstablishedCause.Reactivated)
							{
								string name = string.Empty;
								Devices.Agent establishedAgent = this.MyDeviceMgr.GetAgentByReportingDN(evtData.Media.ID, callEstablishedEvent.DN);
								if (establishedAgent != null)
								{
									name = establishedAgent.Name;
								}
								this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, name, true, false);
							}
						}
						else if (callEstablishedEvent.EventCause == CallEstablishedCause.Reactivated || callEstablishedEvent.EventCause == CallEstablishedCause.CompleteCallWaiting)
						{
							// If stripping the outbound prefix leaves an empty string, the
							// participant is stored as "Private" so it still has a key.
							string text3 = this.StripOutboundPrefixForCallbacks(callEstablishedEvent.ConnectedDevice.Dn);
							if (text3 == string.Empty)
							{
								text3 = "Private";
							}
							this.IsHPiQ = false;
							this.UpdateCallInfoParticipants(text3, true);
						}
						else if (callEstablishedEvent.EventCause == CallEstablishedCause.AnsweredInvoked)
						{
							// The name comes from dnToNameMatch, which QueuedEvents fill, and
							// falls back to the device name when the entry is missing or blank.
							if (callEstablishedEvent.ConnectedDevice != null)
							{
								string name2 = string.Empty;
								this.dnToNameMatch.TryGetValue(callEstablishedEvent.ConnectedDevice.Dn, out name2);
								if (string.IsNullOrWhiteSpace(name2))
								{
									name2 = callEstablishedEvent.ConnectedDevice.Name;
								}
								this.UpdateCallInfo(LinkedCall.c_ANI_KEY, callEstablishedEvent.ConnectedDevice.Dn, true, false);
								this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, name2, true, false);
								this.UpdateCallInfo(LinkedCall.c_FROM_ADDRESS, callEstablishedEvent.ConnectedDevice.Dn, true, false);
								this.UpdateCallInfo(LinkedCall.c_FROM_NAME, name2, true, false);
							}
							// The controller's initiator entry and hold pair are reset, and the
							// controller is removed from the participant list.
							this.UpdateTransferInitiators(callEstablishedEvent.ControllerDevice.Dn, TransferringState.Unknown, false);
							this.UpdateHoldInitiatorHeldDevice(callEstablishedEvent.ControllerDevice.Dn, "", false);
							this.UpdateCallInfoParticipants(callEstablishedEvent.ControllerDevice.Dn, false);
						}
						// These two steps run for every established event, whichever branch ran
						// above.
						this.UpdateCallIDs(baseEvent, c_GlobalCallIDsList);
						string agentAndAnsweringQueue3 = ConvMetadata.GetAgentAndAnsweringQueue(this);
						this.UpdateCallInfo(LinkedCall.c_AgentAndQueue, agentAndAnsweringQueue3, true, false);
						break;
					}
					case EventType.DeviceDroppedEvent:
					{
						DeviceDroppedEvent deviceDroppedEvent = baseEvent as DeviceDroppedEvent;
						// An empty dropped DN is replaced by "Private" so the removal matches the
						// key stored for private parties.
						string text2 = deviceDroppedEvent.DroppedDevice.Dn;
						if (text2 == string.Empty)
						{
							text2 = "Private";
						}
						if (!string.IsNullOrEmpty(text2))
						{
							this.UpdateCallInfoParticipants(text2, false);
						}
						else
						{
							Logger.Log(this, Level.Warn, "CallID: [{0}] missing DroppedDevice DN", new object[] { deviceDroppedEvent.GlobalCallId.GlobalCallId });
						}
						this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Unknown, false);
						// Unless the drop completes a conference, the device this DN had on hold
						// is removed from the participants and the hold pair is cleared.
						if (deviceDroppedEvent.EventCause != DeviceDroppedCause.ConferenceComplete && this.HoldInitiatorHeldDevicePair.ContainsKey(baseEvent.DN))
						{
							string dn = this.HoldInitiatorHeldDevicePair[baseEvent.DN];
							this.UpdateCallInfoParticipants(dn, false);
							this.UpdateHoldInitiatorHeldDevice(baseEvent.DN, string.Empty, false);
						}
						// A switch-internal drop also clears the invite initiator.
						if (deviceDroppedEvent.EventCause == DeviceDroppedCause.SwitchInternalCause)
						{
							this.UpdateHoldInitiatorHeldDevice(baseEvent.DN, string.Empty, false);
							this.UpdateCallInfo(LinkedCall.c_InviteInitiator, string.Empty, true, false);
							this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Unknown, false);
						}
						// Every remaining participant agent's inbox is asked to refresh its call
						// info for this global call ID.
						this.RefreshParicipantsInboxItem(deviceDroppedEvent.GlobalCallId.GlobalCallId, "");
						break;
					}
					case EventType.CallConferencedEvent:
					{
						CallConferencedEvent callConferencedEvent = baseEvent as CallConferencedEvent;
						// A conference ends every pending transfer and hold, so both tables are
						// cleared before the participants are updated.
						this.ClearAllHoldInitiators();
						this.ClearAllTransferInitiators();
						Guid conferenceQueueKey;
						if (this.CallInfoMap.ContainsKey(LinkedCall.c_QUEUE_KEY) && Guid.TryParse(this.CallInfoMap[LinkedCall.c_QUEUE_KEY].Item1, out conferenceQueueKey))
						{
							this.OriginalQueueKey = conferenceQueueKey;
						}
						// When the two DNs differ, the first participant that is neither of them
						// becomes the ANI. For example, with participants 2001, 2002 and 5551234
						// and DNs 2001 and 2002, the ANI becomes 5551234. If several remain, the
						// key order of the concurrent dictionary decides which is taken.
						if (baseEvent.DN != callConferencedEvent.OtherDevice.Dn)
						{
							string externalConfMember = this.GetExternalConfMember(new List<string>
							{
								baseEvent.DN,
								callConferencedEvent.OtherDevice.Dn
							});
							if (externalConfMember != string.Empty)
							{
								this.UpdateCallInfo(LinkedCall.c_ANI_KEY, externalConfMember, true, false);
							}
						}
						this.UpdateCallInfoParticipants(callConferencedEvent.DN, true);
						break;
					}
					case EventType.CallConferenceMemberEvent:
					{
						CallConferenceMemberEvent callConferenceMemberEvent = (CallConferenceMemberEvent)baseEvent;
						// The remote device extension is preferred over the member DN when it is
						// not empty.
						if (callConferenceMemberEvent.ConferenceMemberInfo != null)
						{
							if (!string.IsNullOrEmpty(callConferenceMemberEvent.ConferenceMemberInfo.RemoteDeviceExtension))
							{
								this.UpdateCallInfoParticipants(callConferenceMemberEvent.ConferenceMemberInfo.RemoteDeviceExtension, true);
							}
							else
							{
								this.UpdateCallInfoParticipants(callConferenceMemberEvent.ConferenceMemberInfo.DN, true);
							}
						}
						break;
					}
					case EventType.CallTransferredEvent:
					{
						// The transferring DN always leaves the participant list. Only a blind
						// transfer in the idle or alerting state also clears its initiator and
						// hold entries and recomputes the agent-and-queue value.
						this.UpdateCallInfoParticipants(baseEvent.DN, false);
						CallTransferredEvent callTransferredEvent = baseEvent as CallTransferredEvent;
						if (callTransferredEvent.EventCause == CallTransferredEventCause.BlindTransfer && (callTransferredEvent.EventState == EventState.IdleState || callTransferredEvent.EventState == EventState.Alerting))
						{
							this.UpdateTransferInitiators(callTransferredEvent.DN, TransferringState.Unknown, false);
							this.UpdateHoldInitiatorHeldDevice(callTransferredEvent.DN, string.Empty, false);
							string agentAndAnsweringQueue2 = ConvMetadata.GetAgentAndAnsweringQueue(this);
							this.UpdateCallInfo(LinkedCall.c_AgentAndQueue, agentAndAnsweringQueue2, true, false);
						}
						break;
					}
					case EventType.CallClearedEvent:
					{
						CallClearedEvent callClearedEvent = baseEvent as CallClearedEvent;
						// The early return also skips the redirect-target and agent-and-queue
						// updates at the end of this case.
						if (callClearedEvent.CallAnsweredByAnotherGrpMember)
						{
							Logger.Log(this, Level.Warn, "Ignoring CallClearedEvent for DN: [{0}], CallAnsweredByAnotherGrpMember == true - CallID: [{1}]", new object[]
							{
								baseEvent.DN,
								callClearedEvent.GlobalCallId.GlobalCallId
							});
							return;
						}
						// A single-step-conference completion keeps the DN in the participant list
						// and its initiator entry as they are.
						if (callClearedEvent.EventCause != CallClearedCause.SingleStepConferenceComplete)
						{
							this.UpdateCallInfoParticipants(baseEvent.DN, false);
							// The flag stays true unless the newest received event came through a
							// ring group with more than one present device and a
							// GroupCallDistributedEvent offered the call to the clearing DN. In
							// that case the member's transfer-initiator entry is kept.
							bool flag = true;
							VoiceMediaServer voiceMediaServer = this.CurrentMedia as VoiceMediaServer;
							if (this.m_callReceivedEvents.Count > 0)
							{
								RingGroup ringGroup2 = this.MyDeviceMgr.GetQueueByDialable(voiceMediaServer.Cluster, this.m_callReceivedEvents[0].GroupDevice.Dn) as RingGroup;
								if (ringGroup2 != null && this.MyDeviceMgr.IsRingGroup(DeviceTypes.RingGroup, ringGroup2.PKey) && ringGroup2.QueueNow.DevicesPresent.Count > 1)
								{
									foreach (CallEventData callEventData in this.Events)
									{
										if (callEventData.BaseEvent.EventType == EventType.GroupCallDistributedEvent)
										{
											GroupCallDistributedEvent groupCallDistributedEvent = (GroupCallDistributedEvent)callEventData.BaseEvent;
											if (groupCallDistributedEvent.DN == ringGroup2.ID && callClearedEvent.DN == groupCallDistributedEvent.GroupMemberDevice.Dn)
											{
												flag = false;
												break;
											}
										}
									}
								}
							}
							if (flag)
							{
								this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Unknown, false);
							}
						}
						this.UpdateCallInfo(LinkedCall.c_PathRedirectedTo, string.Empty, true, false);
						string agentAndAnsweringQueue = ConvMetadata.GetAgentAndAnsweringQueue(this);
						this.UpdateCallInfo(LinkedCall.c_AgentAndQueue, agentAndAnsweringQueue, true, false);
						break;
					}
					case EventType.CallRetrievedEvent:
					{
						CallRetrievedEvent retrieved = baseEvent as CallRetrievedEvent;
						// On a consultation retrieval, the DNIS is taken from the connected device
						// when some initiator has answered, and the third device is recorded as
						// held by this DN.
						if (retrieved.EventCause == CallRetreivedCause.Consultation)
						{
							if (this.TransferInitiators.ContainsValue(TransferringState.Answered.ToString()))
							{
								this.UpdateCallInfo(LinkedCall.c_DNIS_NAME_KEY, retrieved.ConnectedDevice.Name, true, true);
								this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, retrieved.ConnectedDevice.Dn, true, true);
							}
							this.UpdateHoldInitiatorHeldDevice(baseEvent.DN, retrieved.ThirdDevice.Dn, true);
						}
						else if (retrieved.EventCause == CallRetreivedCause.Reconnect || retrieved.EventCause == CallRetreivedCause.Normal)
						{
							if (retrieved.EventCause == CallRetreivedCause.Reconnect)
							{
								this.UpdateTransferInitiators(retrieved.DN, TransferringState.Unknown, false);
							}
							// On the original call, with no transfer initiators left, a normal or
							// reconnect retrieval clears the hold pair. On any other call only a
							// reconnect does so, and only when the DN has a hold pair.
							if (evtData.CallIds.FirstOrDefault<string>() == this.OriginalGlobalCallId && this.TransferInitiators.Count == 0)
							{
								this.UpdateHoldInitiatorHeldDevice(retrieved.DN, string.Empty, false);
							}
							else if (retrieved.EventCause == CallRetreivedCause.Reconnect && this.HoldInitiatorHeldDevicePair.ContainsKey(retrieved.DN))
							{
								this.UpdateHoldInitiatorHeldDevice(retrieved.DN, string.Empty, false);
							}
						}
						else if (this.IsConference)
						{
							this.UpdateHoldInitiatorHeldDevice(retrieved.DN, string.Empty, false);
						}
						break;
					}
					case EventType.PathCallRedirected:
					{
						// The exit device is recorded as the redirect target. Established and
						// cleared events clear it again.
						PathCallRedirected pathCallRedirected = baseEvent as PathCallRedirected;
						if (pathCallRedirected.AcdPathExitDevice != null)
						{
							this.UpdateCallInfo(LinkedCall.c_PathRedirectedTo, pathCallRedirected.AcdPathExitDevice.Dn, true, false);
						}
						break;
					}
					case EventType.CallHeldEvent:
					{
						string heldAgentAndQueue = ConvMetadata.GetAgentAndAnsweringQueue(this);
						this.UpdateCallInfo(LinkedCall.c_AgentAndQueue, heldAgentAndQueue, true, false);
						break;
					}
					case EventType.GroupCallDisconnectedEvent:
					{
						// A disconnect from a ring group with more than one present device resets
						// this DN's initiator to Unknown.
						GroupCallDisconnectedEvent groupCallDisconnectedEvent = baseEvent as GroupCallDisconnectedEvent;
						VoiceMediaServer voiceMediaServer = this.CurrentMedia as VoiceMediaServer;
						RingGroup ringGroup = this.MyDeviceMgr.GetQueueByDialable(voiceMediaServer.Cluster, groupCallDisconnectedEvent.DN) as RingGroup;
						if (ringGroup != null && this.MyDeviceMgr.IsRingGroup(DeviceTypes.RingGroup, ringGroup.PKey) && ringGroup.QueueNow.DevicesPresent.Count > 1)
						{
							this.UpdateTransferInitiators(baseEvent.DN, TransferringState.Unknown, false);
						}
						break;
					}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Adds a participant when toAdd is true and removes it when false, then rewrites the
		/// c_CALLPARTICIPANTS entry. DNs that match the pattern, such as "T 12" or "t5", are
		/// ignored. "Tom" is kept because a digit must follow. The rebuilt value has a trailing
		/// pipe, for example "2001|2002|".
		/// </summary>
		private void UpdateCallInfoParticipants(string participant, bool toAdd)
		{
			try
			{
				if (!Regex.Match(participant, "^[tT][ ]{0,}[0-9]").Success)
				{
					string text = string.Empty;
					// A participant already present is neither added again nor replaced.
					if (toAdd && !this.CallInfoParticipants.ContainsKey(participant))
					{
						this.CallInfoParticipants.TryAdd(participant, new DeviceId
						{
							Id = participant
						});
					}
					if (!toAdd)
					{
						DeviceId deviceId;
						this.CallInfoParticipants.TryRemove(participant, out deviceId);
					}
					// The whole list is rewritten on every call, even when nothing was added or
					// removed.
					foreach (string text2 in this.CallInfoParticipants.Keys)
					{
						text += text2;
						text += "|";
					}
					this.UpdateCallInfo(LinkedCall.c_CALLPARTICIPANTS, text, true, false);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Returns the first participant not in the given list, or an empty string when none
		/// remains or the lookup fails.
		/// </summary>
		private string GetExternalConfMember(List<string> internalConfMembers)
		{
			string text = string.Empty;
			try
			{
				List<string> list = new List<string>();
				// The keys are copied to a list, so removing the internal members does not touch
				// the participant dictionary.
				list = this.CallInfoParticipants.Keys.ToList<string>();
				foreach (string item in internalConfMembers)
				{
					list.Remove(item);
				}
				if (list.Count > 0)
				{
					text = list[0];
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
			return text;
		}

		/// <summary>
		/// Appends the global, primary and secondary global IDs of a call-control event under one
		/// key. An event that is not a BaseCallControlEvent fails the cast, and the exception is
		/// logged.
		/// </summary>
		private void UpdateCallIDs(BaseEvent mitaiEvent, string key)
		{
			try
			{
				BaseCallControlEvent baseCallControlEvent = (BaseCallControlEvent)mitaiEvent;
				if (baseCallControlEvent.GlobalCallId != null)
				{
					this.UpdateCallIDs(key, baseCallControlEvent.GlobalCallId.GlobalCallId);
					this.UpdateCallIDs(key, baseCallControlEvent.GlobalCallId.PrimaryGlobalCallId);
					this.UpdateCallIDs(key, baseCallControlEvent.GlobalCallId.SecondaryGlobalCallId);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Appends the value followed by "|". For example, "" with "A1" gives "A1|", and then "B2"
		/// gives "A1|B2|". The presence test is a substring check, so with "91234|" stored, "123"
		/// counts as present and is not added.
		/// </summary>
		private void UpdateCallIDs(string key, string value)
		{
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					string text = this.GetData(key);
					if (!text.Contains(value))
					{
						StringBuilder stringBuilder = new StringBuilder(text.Length + value.Length + 1);
						stringBuilder.Append(text);
						stringBuilder.Append(value);
						stringBuilder.Append("|");
						text = stringBuilder.ToString();
						this.UpdateCallInfo(key, text, true, false);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Checks the reporting DN on every configured node and returns true at the first node
		/// where it is a VWM, port or VWM fixed-callflow extension.
		/// </summary>
		public override bool IsIVRPort(string reporting)
		{
			foreach (DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow in Global.YoursiteDS.tblEnterpriseConfig_Node.Rows)
			{
				Extn extn = this.MyDeviceMgr.GetExtn(tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting);
				if (extn != null && (Extension.IsVWMExtensionType(extn.ExtensionType) || Extension.IsPort(extn.ExtensionType) || Extension.IsVWMFixedCallflowExtensionType(extn.ExtensionType)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Keeps the newest event at index 0. A single-step conference receive on the same DN as
		/// the newest event replaces that event instead of being inserted. This way index 0 and
		/// index 1 still mean the current and the previous receiving party for
		/// GetAgentAndExtnFromCallByPosition.
		/// </summary>
		private void UpdateCallReceivedEvents(CallReceivedEvent callReceivedEvent)
		{
			if (this.m_callReceivedEvents.Count > 0 && callReceivedEvent.DN == this.m_callReceivedEvents[0].DN && callReceivedEvent.EventCause == CallReceivedCause.SingleStepConferenceInitiated)
			{
				this.m_callReceivedEvents[0] = callReceivedEvent;
				return;
			}
			this.m_callReceivedEvents.Insert(0, callReceivedEvent);
		}

		/// <summary>
		/// Unlike IsIVRPort, this looks only at the current media's node, and it is true only for
		/// an IPPortQueue extension.
		/// </summary>
		private bool IsIQPort(string reporting)
		{
			DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(this.CurrentMedia.PKey);
			if (tblEnterpriseConfig_NodeRow != null)
			{
				Extn extn = this.MyDeviceMgr.GetExtn(tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting);
				return extn != null && extn.ExtensionType == ExtensionType.IPPortQueue;
			}
			Logger.Log(Level.Warn, "LinkedCall::IsIQPort - CurrentMedia [{0}] not found", new object[] { this.CurrentMedia.PKey });
			return false;
		}

		/// <summary>
		/// True when an agent reports on the DN, or when the DN's voice extension has a logged-in
		/// associated agent. Returns false with a warning when the current media's node is not
		/// found.
		/// </summary>
		private bool IsAgentDn(string reporting)
		{
			Devices.Agent agent = null;
			DSYourSite.tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(this.CurrentMedia.PKey);
			if (tblEnterpriseConfig_NodeRow != null)
			{
				agent = this.MyDeviceMgr.GetAgentByReportingDN(tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting);
			}
			else
			{
				Logger.Log(Level.Warn, "LinkedCall::IsAgentDn - CurrentMedia [{0}] not found", new object[] { this.CurrentMedia.PKey });
				return false;
			}
			if (agent != null)
			{
				return true;
			}
			VoiceExtn voiceExtn = this.MyDeviceMgr.GetExtn(tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as VoiceExtn;
			return voiceExtn != null && voiceExtn.AssocAgent != null && voiceExtn.AssocAgent.LoggedIn;
		}

		/// <summary>
		/// First derives the queue path from the event, then updates the caller fields for the
		/// event's type. A null event is ignored.
		/// </summary>
		protected override void UpdateCallInfo(BaseEvent evt)
		{
			if (evt == null)
			{
				return;
			}
			// An MCC queued event sets the path to its queue ID. Other path events, except the
			// excluded types, set it only if no later non-redirect path event is already stored.
			// For example, a path event at 5 s that arrives after one at 7 s leaves the path
			// unchanged.
			if (evt is MCCEvent && evt.EventType == EventType.QueuedEvent)
			{
				this.SetPath(((MCCEvent)evt).QueueID, evt.EventTime);
			}
			else if (evt is PathEvent && evt.EventType != EventType.PathCallRedirected && evt.EventType != EventType.PathRequestReleased && evt.EventType != EventType.TransferringEvent && evt.EventType != EventType.PathAbandoning && !this.events.Any((CallEventData e) => e is MiTAICallEventData && (e as MiTAICallEventData).BaseEvent is PathEvent && !((e as MiTAICallEventData).BaseEvent is PathCallRedirected) && (e as MiTAICallEventData).BaseEvent.EventTime > evt.EventTime))
			{
				this.SetPath(evt.DN, evt.EventTime, true);
			}
			else if (evt is GroupCallDistributedEvent)
			{
				this.SetPath(evt.DN, evt.EventTime, true);
			}
			else if (evt is PathEvent && (evt.EventType == EventType.PathRequestReleased || evt.EventType == EventType.TransferringEvent || evt.EventType == EventType.PathAbandoning))
			{
				this.FutureQueueKey = Guid.Empty;
			}
			// Starts true when there is no valid IQ port and is passed as the third argument of
			// UpdateCallInfo. For CallReceivedEvents it is also widened when the current ANI
			// belongs to an agent.
			bool isCalledDeviceIVR = !this.HasValidIQPort;
			switch (evt.EventType)
			{
			case EventType.QueuedEvent:
			{
				PathRequestEvent pathRequestEvent = evt as PathRequestEvent;
				// A queued event updates the caller only until an agent's CallReceivedEvent has
				// set the flag. IQ and IVR ports are never taken as the ANI, but the DNIS from the
				// caller's dialed digits is written in either case.
				if (pathRequestEvent != null && pathRequestEvent.AcdCallerDevice != null && !this.m_CallInfoAlreadyUpdatedByAgentCallReceivedEvent)
				{
					if (this.IsIQPort(pathRequestEvent.AcdCallerDevice.Dn) || this.IsIVRPort(pathRequestEvent.AcdCallerDevice.Dn) || (this.HasValidIQPort && pathRequestEvent.AcdCallerDevice.Dn.Equals(this.IQPort)))
					{
						if (Logger.ShouldLog(Level.Verbose))
						{
							Logger.Log(Level.Verbose, "LinkedCall() - UpdateCallInfo: Ignoring the following ANI because it is an IQport: {0}", new object[] { pathRequestEvent.AcdCallerDevice.Dn });
						}
					}
					else
					{
						this.UpdateCallInfo(LinkedCall.c_ANI_KEY, pathRequestEvent.AcdCallerDevice.Dn, isCalledDeviceIVR, false);
						this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, pathRequestEvent.AcdCallerDevice.Name, isCalledDeviceIVR, false);
						// TryAdd keeps the first name seen for a DN. AnsweredInvoked handling in
						// ProcessCallEvent reads it back.
						this.dnToNameMatch.TryAdd(pathRequestEvent.AcdCallerDevice.Dn, pathRequestEvent.AcdCallerDevice.Name);
					}
					this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, pathRequestEvent.AcdCallerDevice.DialedDigits, isCalledDeviceIVR, false);
					return;
				}
				break;
			}
			case EventType.CallReceivedEvent:
			{
				CallReceivedEvent callReceivedEvent = evt as CallReceivedEvent;
				// A barge-in with a known original destination sets the path to that destination.
				if (callReceivedEvent.EventCause == CallReceivedCause.BargedIn && callReceivedEvent.OriginalDestinationDevice != null)
				{
					this.SetPath(callReceivedEvent.OriginalDestinationDevice.Dn, evt.EventTime, false);
				}
				// The event is recorded before the caller fields are worked out, so
				// UpdateReceivingAgentAndExtension below already sees it at index 0.
				this.UpdateCallReceivedEvents(callReceivedEvent);
				// Once the agent flag is set, only BargedIn receives are kept from changing the
				// caller fields. Every other cause still updates them.
				if (!this.m_CallInfoAlreadyUpdatedByAgentCallReceivedEvent || callReceivedEvent.EventCause != CallReceivedCause.BargedIn)
				{
					if (callReceivedEvent.CallingDevice != null)
					{
						if (!string.IsNullOrEmpty(this.GetData(LinkedCall.c_ANI_KEY)))
						{
							isCalledDeviceIVR |= this.IsAgentDn(this.GetData(LinkedCall.c_ANI_KEY));
						}
						// The ANI is replaced only for a private-domain caller or when no ANI is
						// stored yet. IQ and IVR ports are skipped here as well.
						if (callReceivedEvent.CallingDevice.DeviceDomain == DeviceDomain.Private || string.IsNullOrEmpty(this.GetData(LinkedCall.c_ANI_KEY)))
						{
							if (this.IsIQPort(callReceivedEvent.CallingDevice.Dn) || this.IsIVRPort(callReceivedEvent.CallingDevice.Dn) || (this.HasValidIQPort && callReceivedEvent.CallingDevice.Dn.Equals(this.IQPort)))
							{
								if (Logger.ShouldLog(Level.Verbose))
								{
									Logger.Log(Level.Verbose, "LinkedCall() - UpdateCallInfo: Ignoring the following ANI because it is an IQport: {0}", new object[] { callReceivedEvent.CallingDevice.Dn });
								}
							}
							else
							{
								this.UpdateCallInfo(LinkedCall.c_ANI_KEY, callReceivedEvent.CallingDevice.Dn, isCalledDeviceIVR, false);
								string text = callReceivedEvent.CallingDevice.Name;
								// When the setting is off, the configured device's name is
								// preferred over the name the PBX sent.
								if (!Properties.Settings.Default.UpdateDeviceNameFromPBX)
								{
									Device device = this.FindDeviceByDeviceNumber(callReceivedEvent.CallingDevice.Dn);
									if (device != null)
									{
										text = device.Name;
									}
								}
								this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, text, isCalledDeviceIVR, false);
							}
						}
						// A single-step conference initiator always overwrites the ANI and caller
						// name, even if the port check above skipped it.
						if (callReceivedEvent.EventCause == CallReceivedCause.SingleStepConferenceInitiated)
						{
							this.UpdateCallInfo(LinkedCall.c_ANI_KEY, callReceivedEvent.CallingDevice.Dn, true, true);
							this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, callReceivedEvent.CallingDevice.Name, true, false);
						}
						// When NeedtoReplaceDNIS agrees, the DNIS becomes the caller's dialed
						// digits. The DNIS name is the receiving DN's device name, or the dialed
						// digits when no device is found.
						if (this.NeedtoReplaceDNIS(LinkedCall.c_DNIS_KEY, callReceivedEvent.DialedDigits) && callReceivedEvent.CallingDevice != null)
						{
							this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, callReceivedEvent.CallingDevice.DialedDigits, isCalledDeviceIVR, false);
							string text2 = callReceivedEvent.CallingDevice.DialedDigits;
							Device device2 = this.FindDeviceByDeviceNumber(callReceivedEvent.DN);
							if (device2 != null)
							{
								text2 = device2.Name;
							}
							this.UpdateCallInfo(LinkedCall.c_DNIS_NAME_KEY, text2, isCalledDeviceIVR, false);
						}
					}
					else if (Logger.ShouldLog(Level.Verbose))
					{
						Logger.Log(Level.Verbose, "LinkedCall() - UpdateCallInfo: Not updating the ANI/DNIS/CALLER NAME for the following event because these fields have already been set: {0}", new object[] { callReceivedEvent.RawData });
					}
				}
				this.UpdateReceivingAgentAndExtension();
				// When the receiving DN belongs to an agent, the flag is set so that later queued
				// and barge-in events no longer rewrite the caller.
				if (this.IsAgentDn(callReceivedEvent.DN))
				{
					this.m_CallInfoAlreadyUpdatedByAgentCallReceivedEvent = true;
					return;
				}
				break;
			}
			case EventType.CallDeliveredEvent:
			{
				CallDeliveredEvent callDeliveredEvent = evt as CallDeliveredEvent;
				if (callDeliveredEvent != null)
				{
					this.m_CallDeliveredEvents.Add(callDeliveredEvent);
					this.UpdateReceivingAgentAndExtension();
					// Any pending transfer initiator makes this true. It is used as the third
					// UpdateCallInfo argument for all writes below.
					bool flag = this.TransferInitiators.Count<KeyValuePair<string, string>>() > 0;
					Device device3 = this.FindDeviceByDeviceNumber(callDeliveredEvent.DN);
					if (device3 != null)
					{
						// During a transfer, the existing caller-name and ANI entries are
						// rewritten with their flag set to false before they are overwritten.
						if (flag)
						{
							if (this.m_callInfoMap.ContainsKey(LinkedCall.c_CALLER_NAME_KEY))
							{
								this.m_callInfoMap[LinkedCall.c_CALLER_NAME_KEY] = new Tuple<string, bool>(this.GetData(LinkedCall.c_CALLER_NAME_KEY), false);
							}
							if (this.m_callInfoMap.ContainsKey(LinkedCall.c_ANI_KEY))
							{
								this.m_callInfoMap[LinkedCall.c_ANI_KEY] = new Tuple<string, bool>(this.GetData(LinkedCall.c_ANI_KEY), false);
							}
						}
						// The ANI becomes the ID of the delivering DN's device, which is an agent
						// when a logged-in agent is on it.
						this.UpdateCallInfo(LinkedCall.c_ANI_KEY, device3.ID, flag, false);
						if (!Properties.Settings.Default.UpdateDeviceNameFromPBX)
						{
							this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, device3.Name, flag, false);
						}
					}
					if (callDeliveredEvent.CalledDevice != null)
					{
						this.UpdateCallInfo(LinkedCall.c_DNIS_NAME_KEY, callDeliveredEvent.CalledDevice.Name, flag, false);
						// The DNIS uses the called device's DN, and falls back to its dialed
						// digits when the DN is empty. With no called device, it uses the event's
						// own dialed digits when they are present.
						if (string.IsNullOrEmpty(callDeliveredEvent.CalledDevice.Dn))
						{
							this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, callDeliveredEvent.CalledDevice.DialedDigits, flag, false);
						}
						else
						{
							this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, callDeliveredEvent.CalledDevice.Dn, flag, false);
						}
					}
					else if (!string.IsNullOrEmpty(callDeliveredEvent.DialedDigits))
					{
						this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, callDeliveredEvent.DialedDigits, flag, false);
					}
					// On an overflowed-barred delivery, if the original destination is the current
					// ANI, the caller is restored from that DN's last delivery. Otherwise the
					// destination just leaves the participant list.
					if (callDeliveredEvent.EventCause == CallDeliveredCause.OverflowedBarred && callDeliveredEvent.OriginalDestinationDevice != null)
					{
						if (callDeliveredEvent.OriginalDestinationDevice.Dn == this.GetData(LinkedCall.c_ANI_KEY))
						{
							this.UpdateCallerDataWithLastCallDeliveredEvent(callDeliveredEvent.OriginalDestinationDevice.Dn);
						}
						else
						{
							this.UpdateCallInfoParticipants(callDeliveredEvent.OriginalDestinationDevice.Dn, false);
						}
					}
				}
				break;
			}
			case EventType.CallDivertedEvent:
				this.ContainsCallDivertedEvent = true;
				break;
			case EventType.CallTransferredEvent:
			{
				CallTransferredEvent callTransferredEvent = evt as CallTransferredEvent;
				// When the current ANI transfers the call, the code checks that DN's last
				// delivery. If it went to the current DNIS, the caller is taken from the DN's last
				// receive. Otherwise it is taken from its last delivery.
				if (callTransferredEvent != null && callTransferredEvent.DN == this.GetData(LinkedCall.c_ANI_KEY))
				{
					CallDeliveredEvent callDeliveredEvent2 = this.CallDeliveredEvents.FindLast((CallDeliveredEvent item) => item.DN == callTransferredEvent.DN);
					if (callDeliveredEvent2 != null && callDeliveredEvent2.CalledDevice.Dn == this.GetData(LinkedCall.c_DNIS_KEY))
					{
						this.UpdateCallerDataWithLastCallReceivedEvent(callTransferredEvent.DN);
					}
					else
					{
						this.UpdateCallerDataWithLastCallDeliveredEvent(callTransferredEvent.DN);
					}
				}
				break;
			}
			case EventType.GroupCallAnsweredEvent:
			{
				GroupCallAnsweredEvent newEvent = evt as GroupCallAnsweredEvent;
				if (newEvent != null)
				{
					// The queue is looked up on any media server, starting from the originating
					// media. The answering member is resolved to an agent or extension through
					// FindDeviceByDeviceNumber.
					Devices.Queue queueAnyMediaServer = this.MyDeviceMgr.GetQueueAnyMediaServer(this.OriginatingMedia.ID, newEvent.DN);
					Device device4 = this.FindDeviceByDeviceNumber(newEvent.GroupMemberDevice.Dn);
					this.AddAnsweredDevice(device4, queueAnyMediaServer);
				}
				break;
			}
			case EventType.CallEstablishedEvent:
			{
				CallEstablishedEvent callEstablishedEvent = evt as CallEstablishedEvent;
				// An AnsweredInvoked establishment overwrites the ANI, caller name and DNIS from
				// the connected device.
				if (callEstablishedEvent != null && callEstablishedEvent.ConnectedDevice != null && callEstablishedEvent.EventCause == CallEstablishedCause.AnsweredInvoked)
				{
					this.UpdateCallInfo(LinkedCall.c_ANI_KEY, callEstablishedEvent.ConnectedDevice.Dn, false, false);
					this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, callEstablishedEvent.ConnectedDevice.Name, false, false);
					this.UpdateCallInfo(LinkedCall.c_DNIS_KEY, callEstablishedEvent.ConnectedDevice.DialedDigits, false, false);
				}
				break;
			}
			}
		}

		/// <summary>
		/// Marks the call finished when no tracker exists, when a call with no events has waited
		/// too long, or when the last event has been quiet past its threshold. UpdateIVRExitTime
		/// runs afterwards unless an early return skips it.
		/// </summary>
		public override void CalculateCallFinished()
		{
			if (this.Tracker == null)
			{
				if (Logger.ShouldLog(Level.Verbose))
				{
					Logger.Log(Level.Verbose, "m_tracker is NULL... marking call as finished {0}", new object[] { this.ClientInfo });
				}
				this.IsFinished = true;
				this.UpdateIVRExitTime();
				return;
			}
			if (this.IsFinished)
			{
				return;
			}
			DateTime currentTime = this.Tracker.CurrentTime;
			TimeSpan t = currentTime - this.TimeCreated;
			// With no events, a call without a valid IQ port finishes at once. With one, it waits
			// the IVR limit measured from creation. For example, with the 180-second default, a
			// call created 200 s ago finishes.
			if (this.Events.Count == 0)
			{
				if (!this.HasValidIQPort)
				{
					this.IsFinished = true;
				}
				else if (t > LinkedCall.m_cMaxTimeInIVRBeforeRouting)
				{
					this.IsFinished = true;
				}
			}
			else if (this.Events.Count > 0 && this.Events[this.Events.Count - 1] is MiTAICallEventData)
			{
				BaseEvent baseEvent = this.Events[this.Events.Count - 1].BaseEvent;
				TimeSpan threshold = LinkedCall.m_cEndCallThreshold;
				// A held call with more than one global ID gets at least 10 min 10 s. For example,
				// 15 s becomes 00:10:10, while a 20-minute setting stays 20 minutes.
				if (baseEvent.EventType == EventType.CallHeldEvent && this.GlobalCallIDs.Count > 1)
				{
					TimeSpan timeSpan = new TimeSpan(0, 10, 10);
					threshold = ((threshold > timeSpan) ? threshold : timeSpan);
				}
				// After a clear, transfer or work-timer expiry, any participant key that resolves
				// to a queue raises the threshold to at least two hours. The first such queue ends
				// the search.
				if (this.CallParticipants != null && this.MyDeviceMgr != null && (baseEvent.EventType == EventType.CallClearedEvent || baseEvent.EventType == EventType.CallTransferredEvent || baseEvent.EventType == EventType.WorkTimerExpiredEvent))
				{
					using (IEnumerator<Guid> enumerator = this.CallParticipants.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Guid pkey = enumerator.Current;
							Devices.Queue queueByPkey = this.MyDeviceMgr.GetQueueByPkey(pkey);
							if (queueByPkey != null)
							{
								TimeSpan timeSpan2 = new TimeSpan(2, 0, 0);
								threshold = ((threshold > timeSpan2) ? threshold : timeSpan2);
								if (Logger.ShouldLog(Level.Verbose))
								{
									Logger.Log(Level.Verbose, "Extending timeout for call to finish since the call still contains a queue participant {0}.", new object[] { queueByPkey });
								}
								break;
							}
						}
					}
				}
				switch (baseEvent.EventType)
				{
				// A released path with a forwarding DN means the call continues elsewhere, so the
				// method returns without auditing or updating the IVR exit time.
				case EventType.PathRequestReleased:
				{
					PathRequestDisconnectedEvent pathRequestDisconnectedEvent = baseEvent as PathRequestDisconnectedEvent;
					if (pathRequestDisconnectedEvent.AcdForwardingDevice.Dn != null && pathRequestDisconnectedEvent.AcdForwardingDevice.Dn != string.Empty)
					{
						return;
					}
					this.AuditAndRemoveCall(baseEvent, currentTime, threshold);
					break;
				}
				// These event types finish the call once it has been quiet for the threshold.
				case EventType.CallDivertedEvent:
				case EventType.CallHeldEvent:
				case EventType.WorkTimerExpiredEvent:
				case EventType.PathQueuePositionEvent:
				case EventType.PathAbandoning:
				case EventType.TransferringEvent:
				case EventType.ParticipantLeavingEvent:
				case EventType.PathCallDelivered:
				case EventType.GroupCallCustomerAbandonEvent:
					this.AuditAndRemoveCall(baseEvent, currentTime, threshold);
					break;
				// A redirect is ignored when a CallDeliveredEvent to the same exit DN has exactly
				// the same event time, because the call has already moved on.
				case EventType.PathCallRedirected:
				{
					PathCallRedirected pathCallRedirected = baseEvent as PathCallRedirected;
					using (List<CallEventData>.Enumerator enumerator2 = this.Events.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							CallEventData callEventData = enumerator2.Current;
							if (callEventData.BaseEvent.EventType == EventType.CallDeliveredEvent && ((CallDeliveredEvent)callEventData.BaseEvent).CalledDevice != null && pathCallRedirected.AcdPathExitDevice != null && ((CallDeliveredEvent)callEventData.BaseEvent).CalledDevice.Dn == pathCallRedirected.AcdPathExitDevice.Dn && callEventData.BaseEvent.EventTime.Equals(baseEvent.EventTime))
							{
								return;
							}
						}
					}
					this.AuditAndRemoveCall(baseEvent, currentTime, threshold);
					break;
				}
				// While the work timer is active after a clear or a transfer, the call is kept
				// open regardless of how long it has been quiet.
				case EventType.CallClearedEvent:
				{
					CallClearedEvent callClearedEvent = baseEvent as CallClearedEvent;
					if (!callClearedEvent.IsWorkTimerActive)
					{
						this.AuditAndRemoveCall(baseEvent, currentTime, threshold);
					}
					break;
				}
				case EventType.CallTransferredEvent:
				{
					CallTransferredEvent callTransferredEvent = baseEvent as CallTransferredEvent;
					if (!callTransferredEvent.IsWorkTimerActive)
					{
						this.AuditAndRemoveCall(baseEvent, currentTime, threshold);
					}
					break;
				}
				}
			}
			this.UpdateIVRExitTime();
		}

		/// <summary>
		/// Decides whether another call is the same conversation. A call with no events but a valid
		/// IQ port matches a call whose last event is a QueuedEvent from that IQ port, provided the
		/// other call's own IQ port is not valid. Otherwise both calls need events and last-event
		/// times within timeDiff of each other.
		/// </summary>
		public bool IsSimilarTo(ConvMetadata call, TimeSpan timeDiff)
		{
			if (this.Events.Count == 0 && this.HasValidIQPort && call.Events.Count > 0 && !this.IsValidIQPort(call.IQPort))
			{
				// When the other call's last event is not MiTAICallEventData, baseEvent is null and
				// no match is made here.
				BaseEvent baseEvent = (call.Events[call.Events.Count - 1] is MiTAICallEventData) ? call.Events[call.Events.Count - 1].BaseEvent : null;
				if (baseEvent != null && baseEvent.EventType == EventType.QueuedEvent && ((PathRequestEvent)baseEvent).AcdCallerDevice != null && ((PathRequestEvent)baseEvent).AcdCallerDevice.Dn == this.IQPort)
				{
					return true;
				}
			}
			if (this.Events.Count == 0 || call.Events.Count == 0)
			{
				return false;
			}
			DateTime lastEventTime = this.LastEventTime;
			DateTime lastEventTime2 = call.LastEventTime;
			// The time gap is taken as an absolute value. For example, last events at 2 s and 0 s
			// with a timeDiff of 3 s pass the check.
			if (((lastEventTime > lastEventTime2) ? (lastEventTime - lastEventTime2) : (lastEventTime2 - lastEventTime)) > timeDiff)
			{
				return false;
			}
			BaseEvent baseEvent2 = (this.Events[this.Events.Count - 1] is MiTAICallEventData) ? this.Events[this.Events.Count - 1].BaseEvent : null;
			BaseEvent baseEvent3 = (call.Events[call.Events.Count - 1] is MiTAICallEventData) ? call.Events[call.Events.Count - 1].BaseEvent : null;
			if (baseEvent2 == null || baseEvent3 == null)
			{
				return false;
			}
			// Matches a receive on this call with a path delivery on the other: the path's agent
			// DN must be the receiving DN, and the receive's original destination must be the path
			// DN.
			if (baseEvent2.EventType == EventType.CallReceivedEvent && baseEvent3.EventType == EventType.PathCallDelivered)
			{
				CallReceivedEvent callReceivedEvent = baseEvent2 as CallReceivedEvent;
				PathCallDelivered pathCallDelivered = baseEvent3 as PathCallDelivered;
				return pathCallDelivered.AcdAgentDevice != null && callReceivedEvent.OriginalDestinationDevice != null && pathCallDelivered.AcdAgentDevice.Dn == callReceivedEvent.DN && callReceivedEvent.OriginalDestinationDevice.Dn == pathCallDelivered.DN;
			}
			// When this call is already established, the same test is made with the
			// CallReceivedEvent just before the establishment.
			if (baseEvent2.EventType == EventType.CallEstablishedEvent && baseEvent3.EventType == EventType.PathCallDelivered)
			{
				if (this.Events.Count > 1)
				{
					BaseEvent baseEvent4 = (this.Events[this.Events.Count - 2] as MiTAICallEventData).BaseEvent;
					if (baseEvent4.EventType == EventType.CallReceivedEvent)
					{
						CallReceivedEvent callReceivedEvent2 = baseEvent4 as CallReceivedEvent;
						PathCallDelivered pathCallDelivered2 = baseEvent3 as PathCallDelivered;
						return pathCallDelivered2.AcdAgentDevice != null && callReceivedEvent2.OriginalDestinationDevice != null && pathCallDelivered2.AcdAgentDevice.Dn == callReceivedEvent2.DN && callReceivedEvent2.OriginalDestinationDevice.Dn == pathCallDelivered2.DN;
					}
				}
			}
			else
			{
				// Matches a queued event with a delivery: the path DN must be the called device
				// and the caller device must be the delivering DN.
				if (baseEvent2.EventType == EventType.QueuedEvent && baseEvent3.EventType == EventType.CallDeliveredEvent)
				{
					PathRequestEvent pathRequestEvent = baseEvent2 as PathRequestEvent;
					CallDeliveredEvent callDeliveredEvent = baseEvent3 as CallDeliveredEvent;
					return callDeliveredEvent != null && callDeliveredEvent.CalledDevice != null && pathRequestEvent != null && pathRequestEvent.AcdCallerDevice != null && pathRequestEvent.DN == callDeliveredEvent.CalledDevice.Dn && pathRequestEvent.AcdCallerDevice.Dn == callDeliveredEvent.DN;
				}
				// For a receive against a delivery, one match of either pair of DNs is enough.
				if (baseEvent2.EventType == EventType.CallReceivedEvent && baseEvent3.EventType == EventType.CallDeliveredEvent)
				{
					CallReceivedEvent callReceivedEvent3 = baseEvent2 as CallReceivedEvent;
					CallDeliveredEvent callDeliveredEvent2 = baseEvent3 as CallDeliveredEvent;
					return callDeliveredEvent2 != null && callDeliveredEvent2.CalledDevice != null && callReceivedEvent3 != null && callReceivedEvent3.CallingDevice != null && (callReceivedEvent3.DN == callDeliveredEvent2.CalledDevice.Dn || callReceivedEvent3.CallingDevice.Dn == callDeliveredEvent2.DN);
				}
			}
			return false;
		}

		/// <summary>
		/// Builds a Root element holding ANI, caller-name and DNIS child elements, named by the
		/// keys. Errors are logged and whatever was written so far is returned.
		/// </summary>
		internal static string CreateXMLData(string IQPort, string callerNumber, string callerName, string dialedDigits)
		{
			XmlWriterSettings settings = new XmlWriterSettings
			{
				ConformanceLevel = ConformanceLevel.Auto
			};
			StringBuilder stringBuilder = new StringBuilder();
			XmlWriter xmlWriter = null;
			try
			{
				xmlWriter = XmlWriter.Create(stringBuilder, settings);
				if (xmlWriter != null)
				{
					xmlWriter.WriteStartDocument();
					xmlWriter.WriteStartElement("Root");
					xmlWriter.WriteElementString(LinkedCall.c_ANI_KEY, callerNumber);
					xmlWriter.WriteElementString(LinkedCall.c_CALLER_NAME_KEY, callerName);
					xmlWriter.WriteElementString(LinkedCall.c_DNIS_KEY, dialedDigits);
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndDocument();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, new Token("LinkedCall:CreateXMLData"), ex.ToString(), Array.Empty<object>());
			}
			finally
			{
				// Closing the writer in finally flushes its output into the StringBuilder before
				// the string is read.
				if (xmlWriter != null)
				{
					xmlWriter.Close();
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Sets the receiving and sending agent and extension keys from the newest and
		/// second-newest CallReceivedEvents. An empty string is written where none exists.
		/// </summary>
		protected void UpdateReceivingAgentAndExtension()
		{
			if (this.m_callReceivedEvents.Count > 0)
			{
				VoiceExtn voiceExtn = this.FindDeviceByDeviceNumber(this.m_callReceivedEvents[0].DN) as VoiceExtn;
				VoiceMediaServer voiceMediaServer = this.CurrentMedia as VoiceMediaServer;
				// When the newest receive was on a ring-group extension whose ring group has more
				// than one present device, both extension keys get the ring-group constant and the
				// agent keys are left unchanged.
				if (voiceExtn != null && voiceExtn.IsRingGroupExtn && voiceMediaServer != null)
				{
					RingGroup ringGroup = this.MyDeviceMgr.GetQueueByDialable(voiceMediaServer.Cluster, this.m_callReceivedEvents[0].GroupDevice.Dn) as RingGroup;
					if (ringGroup != null && this.MyDeviceMgr.IsRingGroup(DeviceTypes.RingGroup, ringGroup.PKey) && ringGroup.QueueNow.DevicesPresent.Count > 1)
					{
						this.UpdateCallInfo(LinkedCall.c_RECEIVING_EXTENSION_KEY, LinkedCall.m_RingGroupExtensionKeyValue, true, false);
						this.UpdateCallInfo(LinkedCall.c_SENDING_EXTENSION_KEY, LinkedCall.m_RingGroupExtensionKeyValue, true, false);
						return;
					}
				}
			}
			Devices.Agent agent;
			Extn extn;
			this.GetAgentAndExtnFromCallByPosition(out agent, out extn, 0);
			this.UpdateCallInfo(LinkedCall.c_RECEIVING_AGENT_KEY, (agent != null) ? agent.ID : string.Empty, true, false);
			this.UpdateCallInfo(LinkedCall.c_RECEIVING_EXTENSION_KEY, (extn != null) ? extn.ID : string.Empty, true, false);
			Devices.Agent agent2;
			Extn extn2;
			this.GetAgentAndExtnFromCallByPosition(out agent2, out extn2, 1);
			this.UpdateCallInfo(LinkedCall.c_SENDING_AGENT_KEY, (agent2 != null) ? agent2.ID : string.Empty, true, false);
			this.UpdateCallInfo(LinkedCall.c_SENDING_EXTENSION_KEY, (extn2 != null) ? extn2.ID : string.Empty, true, false);
		}

		/// <summary>
		/// Resolves a DN only on voice media and returns null otherwise. A hotdesking agent is
		/// returned while logged in, and the extension is returned when not. For other DNs the
		/// extension is returned, or its logged-in associated agent. Agents are looked up on the
		/// current media first and then on the originating one, but extensions only on the current
		/// media.
		/// </summary>
		public override Device FindDeviceByDeviceNumber(string deviceNumber)
		{
			Device device = null;
			VoiceMediaServer voiceMediaServer = this.CurrentMedia as VoiceMediaServer;
			if (voiceMediaServer != null)
			{
				Devices.Agent reportingAgent = this.MyDeviceMgr.GetAgentByReportingDN(voiceMediaServer.ID, deviceNumber);
				if (reportingAgent == null && this.OriginatingMedia != null)
				{
					reportingAgent = this.MyDeviceMgr.GetAgentByReportingDN(this.OriginatingMedia.ID, deviceNumber);
				}
				if (reportingAgent != null && reportingAgent.IsHotdesking)
				{
					VoiceAgent voiceAgent = reportingAgent as VoiceAgent;
					device = ((voiceAgent == null || !voiceAgent.LoggedIn) ? this.MyDeviceMgr.GetExtn(voiceMediaServer.ID, deviceNumber) : (Device)voiceAgent);
				}
				else
				{
					device = this.MyDeviceMgr.GetExtn(voiceMediaServer.ID, deviceNumber);
					VoiceExtn voiceExtn = device as VoiceExtn;
					if (voiceExtn != null && voiceExtn.AssocAgent != null && voiceExtn.AssocAgent.LoggedIn)
					{
						device = voiceExtn.AssocAgent;
					}
				}
			}
			return device;
		}

		/// <summary>
		/// An extension yields itself plus its associated agent when that agent is logged in. An
		/// agent yields itself plus any associated extension. Any other device yields two nulls.
		/// </summary>
		protected static void GetAgentAndExtensionFromDevice(Device device, out Devices.Agent agent, out Devices.Extn extension)
		{
			agent = null;
			extension = null;
			if (device is VoiceExtn)
			{
				VoiceExtn voiceExtn = device as VoiceExtn;
				extension = voiceExtn;
				if (voiceExtn.AssocAgent != null && voiceExtn.AssocAgent.LoggedIn)
				{
					agent = voiceExtn.AssocAgent;
					return;
				}
			}
			else if (device is VoiceAgent)
			{
				VoiceAgent voiceAgent = device as VoiceAgent;
				agent = voiceAgent;
				if (voiceAgent.AssocExtn != null)
				{
					extension = voiceAgent.AssocExtn;
				}
			}
		}

		/// <summary>
		/// Position 0 is the newest receiving party and position 1 the previous one. Both outputs
		/// are null when the list is too short or the DN is not a voice agent or extension.
		/// </summary>
		protected void GetAgentAndExtnFromCallByPosition(out Devices.Agent agent, out Devices.Extn extension, int position)
		{
			agent = null;
			extension = null;
			if (this.m_callReceivedEvents.Count > position)
			{
				Device device = this.FindDeviceByDeviceNumber(this.m_callReceivedEvents[position].DN);
				if (device != null && (device is VoiceAgent || device is VoiceExtn))
				{
					LinkedCall.GetAgentAndExtensionFromDevice(device, out agent, out extension);
				}
			}
		}

		/// <summary>
		/// Uses the DN's last delivery and makes the party it was delivered to the caller.
		/// </summary>
		private void UpdateCallerDataWithLastCallDeliveredEvent(string dn)
		{
			int num = this.m_CallDeliveredEvents.FindLastIndex((CallDeliveredEvent item) => item.DN == dn);
			if (num > -1)
			{
				CallDeliveredEvent callDeliveredEvent = this.m_CallDeliveredEvents[num];
				this.UpdateCallInfo(LinkedCall.c_ANI_KEY, callDeliveredEvent.CalledDevice.Dn, true, false);
				this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, callDeliveredEvent.CalledDevice.Name, true, false);
			}
		}

		/// <summary>
		/// Uses the DN's last receive and makes its calling device the caller.
		/// </summary>
		private void UpdateCallerDataWithLastCallReceivedEvent(string dn)
		{
			CallReceivedEvent callReceivedEvent = this.CallReceivedEvents.FindLast((CallReceivedEvent item) => item.DN == dn);
			if (callReceivedEvent != null)
			{
				this.UpdateCallInfo(LinkedCall.c_ANI_KEY, callReceivedEvent.CallingDevice.Dn, true, false);
				this.UpdateCallInfo(LinkedCall.c_CALLER_NAME_KEY, callReceivedEvent.CallingDevice.Name, true, false);
			}
		}

		/// <summary>
		/// The threshold is measured from the last event, not from creation. For example, with 15 s
		/// a call quiet for 10 s is left alone, and one quiet for 20 s is finished. The 2-hour
		/// queue extension has Hours of 2 and logs an error, while 00:10:10 does not.
		/// </summary>
		private void AuditAndRemoveCall(BaseEvent callEvent, DateTime currentTime, TimeSpan threshold)
		{
			if (currentTime - this.LastEventTime < threshold)
			{
				return;
			}
			this.IsFinished = true;
			if (threshold.Hours > 1)
			{
				Logger.Log(Level.Error, "Call:{0} with timeout:{1} > 1 hour was audited to finish. Unrequired memory for long time.", new object[] { this, threshold });
			}
			Devices.Agent agent;
			Devices.Extn extn;
			this.GetAgentAndExtnFromCallByPosition(out agent, out extn, 0);
			// Only when the newest receiving agent has a voice inbox is its item force-removed,
			// keyed by the first global call ID. An error, such as an empty ID list, is logged.
			if (agent != null && agent.Inbox is VoiceAgentInbox)
			{
				try
				{
					CallEvent callEvent2 = callEvent as CallEvent;
					// A work-timer expiry on another DN, or on the agent's DN while not idle,
					// skips the inbox removal. IsFinished has already been set by then.
					if (callEvent2 != null && callEvent2.EventType == EventType.WorkTimerExpiredEvent && (callEvent2.DN != agent.ID || (callEvent2.DN == agent.ID && callEvent2.EventState != EventState.IdleState)))
					{
						if (callEvent2.DN == agent.ID)
						{
							Logger.Log(Level.Warn, "{0} - AuditAndRemoveCall - Ignoring WorkTimerExpiredEvent on DN: [{1}], call state is not IDLE, call is still on DN", new object[]
							{
								this,
								callEvent.DN
							});
							return;
						}
						Logger.Log(Level.Warn, "{0} - AuditAndRemoveCall - Ignoring WorkTimerExpiredEvent on DN: [{1}] - no intended for DN: [{2}].", new object[]
						{
							this,
							callEvent.DN,
							agent.ID
						});
						return;
					}
					string globalCallID = this.GlobalCallIDs.First<string>();
					Logger.Log(Level.Warn, "{0} - AuditAndRemoveCall - ForceRemoveInboxItemDueToAudit - eventType: [{1}] on DN: [{2}] - callID: [{3}].", new object[]
					{
						this,
						callEvent.EventType.ToString(),
						agent.ID,
						globalCallID,
						globalCallID
					});
					(agent.Inbox as VoiceAgentInbox).ForceRemoveInboxItemDueToAudit(globalCallID);
				}
				catch (Exception ex)
				{
					Logger.Log(Level.Error, new Token(typeof(ConvMetadata)), "{0}-{1}", new object[] { ex.Message, ex.StackTrace });
				}
			}
		}

		/// <summary>
		/// Rebuilds the participant entry joined by "|" with no trailing pipe. It then sets
		/// IsFinished to whether CallParticipants is empty, which can turn a finished call back to
		/// unfinished.
		/// </summary>
		private void CallParticipants_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (string text in this.CallInfoParticipants.Keys)
			{
				if (!string.IsNullOrEmpty(stringBuilder.ToString()))
				{
					stringBuilder.Append("|");
				}
				stringBuilder.Append(text);
			}
			this.UpdateCallInfo(LinkedCall.c_CALLPARTICIPANTS, stringBuilder.ToString(), true, false);
			this.IsFinished = (this.CallParticipants.Count == 0);
		}

		/// <summary>
		/// Finds the call behind the supervisor agent's first inbox item among the tracker's calls
		/// and copies every info value that differs into this call. The call-ID keys and the help
		/// state and from-name keys are not copied.
		/// </summary>
		private void UpdateSupervisorCallInfoMap(string agtDn, string nodeId)
		{
			try
			{
				Devices.Agent agent = this.MyDeviceMgr.GetAgentByReportingDN(nodeId, agtDn);
				if (agent != null && agent.Inbox != null && agent.Inbox is VoiceAgentInbox && agent.Inbox.Items != null)
				{
					ConvMetadata convMetadata = this.Tracker.CallsByGlobalCallIDs.FirstOrDefault((KeyValuePair<string, ConvMetadata> item) => item.Key == agent.Inbox.Items[0].MessageID).Value;
					if (convMetadata != null)
					{
						foreach (KeyValuePair<string, Tuple<string, bool>> keyValuePair in convMetadata.CallInfoMap)
						{
							if (keyValuePair.Key != LinkedCall.c_Call_ID && keyValuePair.Key != LinkedCall.c_GLOBAL_CALL_ID && keyValuePair.Key != LinkedCall.c_REQUEST_HELP_FROM_NAME && keyValuePair.Key != LinkedCall.c_REQUEST_HELP_STATE && keyValuePair.Key != LinkedCall.c_PRIMARY_GLOBAL_CALL_ID && keyValuePair.Key != LinkedCall.c_SECONDARY_GLOBAL_CALL_ID)
							{
								string item2 = convMetadata.CallInfoMap[keyValuePair.Key].Item1;
								if (this.GetData(keyValuePair.Key) != item2)
								{
									this.UpdateCallInfo(keyValuePair.Key, item2, true, false);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Asks each participant's reporting agent inbox to refresh this call's info. The
		/// participant equal to toExclude is skipped, and the empty default skips only an empty
		/// key.
		/// </summary>
		private void RefreshParicipantsInboxItem(string callId, string toExclude = "")
		{
			try
			{
				foreach (string text in this.CallInfoParticipants.Keys)
				{
					if (!(text == toExclude))
					{
						Device device = this.FindDeviceByDeviceNumber(text);
						if (device != null)
						{
							Devices.Agent agentByReportingDN = this.MyDeviceMgr.GetAgentByReportingDN(device.MediaServer.ID, device.ID);
							if (agentByReportingDN != null && agentByReportingDN.Inbox != null)
							{
								Logger.Log(Level.Debug, "{0} - RefreshCallInfo on Agent: [{1}] - CallID: [{2}]", new object[]
								{
									this.ToString(),
									agentByReportingDN.ID,
									callId
								});
								agentByReportingDN.Inbox.RefreshCallInfo(callId);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Decides whether this ACD call counts as ACD for the agent. Recovered calls always do.
		/// Otherwise a barged-in receive must be on the agent's DN, or be linked to it through an
		/// AnsweredInvoked establishment or a single-step conference receive.
		/// </summary>
		public bool IsAcdCallForAgent(Devices.Agent agent)
		{
			if (this.IsACD)
			{
				if (this.RecoveredCallIsACD || this is RecoveredCall)
				{
					return true;
				}
				// The agent's own ID is used for hotdesking agents or agents without an extension.
				// Otherwise the associated extension ID is used.
				string text = agent.ID;
				if (!agent.IsHotdesking && agent.AssocExtn != null)
				{
					text = agent.AssocExtn.ID;
				}
				// The loops walk a copy of Events, so events added during the scan do not disturb
				// the enumeration.
				List<CallEventData> lst = new List<CallEventData>(this.Events);
				foreach (CallEventData callEventData in lst)
				{
					if (callEventData.BaseEvent is CallReceivedEvent)
					{
						CallReceivedEvent callReceivedEvent = callEventData.BaseEvent as CallReceivedEvent;
						if (callReceivedEvent.EventCause == CallReceivedCause.BargedIn)
						{
							if (callReceivedEvent.DN == text)
							{
								return true;
							}
							foreach (CallEventData callEventData2 in lst)
							{
								if (callEventData2.BaseEvent is CallEstablishedEvent)
								{
									CallEstablishedEvent callEstablishedEvent = callEventData2.BaseEvent as CallEstablishedEvent;
									if (callEstablishedEvent.EventCause == CallEstablishedCause.AnsweredInvoked && callEstablishedEvent.DN == text && callReceivedEvent.DN == callEstablishedEvent.ControllerDevice.Dn)
									{
										return true;
									}
								}
								else if (callEventData2.BaseEvent is CallReceivedEvent)
								{
									CallReceivedEvent callReceivedEvent2 = callEventData2.BaseEvent as CallReceivedEvent;
									if (callReceivedEvent2.EventCause == CallReceivedCause.SingleStepConferenceInitiated && callReceivedEvent2.DN == text && callReceivedEvent2.OriginalDestinationDevice != null && callReceivedEvent.DN == callReceivedEvent2.OriginalDestinationDevice.Dn)
									{
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Set once a CallReceivedEvent lands on an agent's DN. After that, queued events and
		/// barge-in receives no longer rewrite the caller fields.
		/// </summary>
		protected bool m_CallInfoAlreadyUpdatedByAgentCallReceivedEvent;

		/// <summary>
		/// Shared by every instance and reassigned by each construction when the AppSettings value
		/// parses.
		/// </summary>
		protected static TimeSpan m_cEndCallThreshold;

		/// <summary>
		/// Maximum wait for a call with no events and a valid IQ port. It is measured from creation
		/// and defaults to 180 seconds.
		/// </summary>
		protected static TimeSpan m_cMaxTimeInIVRBeforeRouting;

		/// <summary>
		/// Newest receive first, so position 0 is the current receiving party.
		/// </summary>
		protected List<CallReceivedEvent> m_callReceivedEvents;

		protected List<CallDeliveredEvent> m_CallDeliveredEvents = new List<CallDeliveredEvent>();

		protected const string m_RingGroupExtensionKeyValue = "...";

		/// <summary>
		/// Maps a caller DN to the name seen on its QueuedEvent. Only the first name per DN is
		/// kept.
		/// </summary>
		private ConcurrentDictionary<string, string> dnToNameMatch = new ConcurrentDictionary<string, string>();
	}
}
