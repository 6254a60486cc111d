/*
 * Credits one conversation event to this agent. PrivCreditConvEvent checks that the event concerns
 * the agent and picks the line it applies to. It then dispatches on the event type, and for
 * CallState events on the device state, to handlers that change agent and line state. It compares
 * the agent's overriding state and the line state before and after the handler runs, and either
 * credits the whole event to the inbox or only refreshes the inbox item. AuditInbox follows each
 * full credit and resets lines whose call legs FreeSWITCH no longer knows. Some flags carry across
 * events: mForceInboxUpdateOnCallCleared and IsCallfoward are set by one event and read by a later
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.PlatformGateway.Messaging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents {
	public abstract partial class ConvAgent : Agent {

		/// <summary>
		/// Takes snapshots of state, runs exactly one case of the switch, and then decides from the
		/// differences how the inbox is told. Some branches return early (NetworkReached retrieval
		/// echo, Established call forward), and those skip the inbox crediting at the end entirely.
		/// </summary>
		private void PrivCreditConvEvent(ConvEvent cEvent) {
			// Taken before any handler runs so the comparison after the switch can tell whether
			// this event changed the agent's overriding state.
			AgentStates beforeCreditState = GetOverridingState();
			var beforeLineState = LineStates.Unknown;

			// Both flags are filled by EventAffectsMe through ref.
			bool eventAffectsMe = false;
			bool considerMyInbox = false;
			bool memberHasLines = false;
			// These start as empty DeviceId values and are replaced only in the NetworkReached and
			// Established cases.
			var calledDeviceId = new DeviceId();
			var remoteEPDeviceId = new DeviceId();

			if (EventAffectsMe(cEvent, ref eventAffectsMe, ref memberHasLines)) {
				// The line can be null. In that case beforeLineState and afterLineState both stay
				// Unknown, so a line change can never trigger the inbox credit.
				CurrentCredittingLine = GetLineForEvent(cEvent);
				if (CurrentCredittingLine != null) {
					beforeLineState = CurrentCredittingLine.CurrentLineState;
					Logger.Log(Level.Trace, "ConvAgent::LineTrace() Retrieved line [{0}] for agent [{1}]. EventType [{2}]", CurrentCredittingLine.LineKey, ID, cEvent.EventType.ToString());
				}
				// Stored before dispatch so handlers that read EventTime see this event's time.
				EventTime = cEvent.EventTime;

				switch (cEvent.EventType) {
					case EventType.ForceLogOutAndCleanUpConvMetadata:
						ForceLogOutAndCleanUpConvMetadata(cEvent.EventTime);
						break;
					case EventType.AgentCancelWKT:
						CancelWorkTimer(cEvent, CurrentCredittingLine, false);
						break;
					case EventType.AgentJoinGrp:
						JoinGroup(cEvent.Groups);
						break;
					case EventType.AgentLeaveGrp:
						LeaveGroup(cEvent.Groups);
						break;

					case EventType.AgentLogin:
						// The request flag is set before Login and cleared before LogOut, so it
						// records what the agent asked for even if the state handler changes
						// nothing.
						HasLogInRequested = true;
						Login(cEvent.EventTime);
						break;
					case EventType.AgentLogout:
						HasLogInRequested = false;
						LogOut(cEvent.EventTime);
						break;
					case EventType.AgentRemDND:
						RemoveDND();
						break;

					case EventType.AgentRemMKB:
						RemoveMKB();
						break;

					case EventType.AgentSetDND:
						SetDND(cEvent.EventTime, cEvent.DNDCode);
						break;

					case EventType.AgentSetMKB:
						SetMKB(cEvent);
						break;

					case EventType.CallCleared:
						HandleCallClearedEvent(cEvent, CurrentCredittingLine);
						// The flag is set by an Unbridged event with cause callPickup. Only the
						// first CallCleared after that pickup is considered here, because the flag
						// is reset below whether or not it was used.
						if (mForceInboxUpdateOnCallCleared) {
							var hasInboxItem = false;
							if (Inbox != null && Inbox.Items != null) {
								hasInboxItem = Inbox.Items.Any(f => CurrentCredittingLine != null && f.MessageID == CurrentCredittingLine.CurrentCall);
							}
							// The inbox is refreshed when there is no line, when the line is not
							// idle, or when the inbox still holds an item for the line's current
							// call.
							if (CurrentCredittingLine == null || !CurrentCredittingLine.IsIdle || hasInboxItem) {
								considerMyInbox = mForceInboxUpdateOnCallCleared;
							}
							mForceInboxUpdateOnCallCleared = false;
						}
						break;

					case EventType.CallState:
						switch (cEvent.DeviceState) {
							case DeviceState.HANGUP:
								HandleCallClearedEvent(cEvent, CurrentCredittingLine);
								break;

							case DeviceState.HELD:
								Hold(cEvent, CurrentCredittingLine);
								considerMyInbox = true;
								break;

							case DeviceState.UNHELD:
								RetrieveHold(cEvent, CurrentCredittingLine);
								break;

							case DeviceState.RINGING:

							// If the agent is only the called side, this is a ringing call. If the
							// agent is the calling side (including a call to itself), the else
							// branch treats it as an outbound call. That branch applies only when
							// the line is not already Outbound and the agent is not listed among
							// the monitoring devices.
							bool isCalledDevice = Employee.Equals(cEvent.GetDeviceByType(DeviceType.CalledDevice));
							bool isCallingDevice = Employee.Equals(cEvent.GetDeviceByType(DeviceType.CallingDevice));
							if (isCalledDevice && !isCallingDevice) {
								Ringing(cEvent, CurrentCredittingLine);
							}
							else if (isCallingDevice && CurrentCredittingLine.CurrentLineState != LineStates.Outbound && !cEvent.ConversationMetadata.MonitoringDevices.Contains(Employee.LineUri)) {
									// Goes on when no voicemail device is in the event, or when
									// the voicemail device is this agent's own line URI. Otherwise
									// it only logs, as below.
									bool isVoiceMail = cEvent.MyConversationEvent.DeviceIds.Any(c => c.DeviceType == DeviceType.VoiceMail);
									if (!isVoiceMail || cEvent.GetDeviceIdByType(DeviceType.VoiceMail).Id.Equals(Employee.LineUri)) {
									Device calledDeviceObj = cEvent.GetDeviceByType(DeviceType.CalledDevice);
									// An idle line calling a special DN whose called device is not
									// a StatisticsEmployee is left untouched rather than marked
									// outbound.
									if (CurrentCredittingLine.CurrentLineState == LineStates.Idle
										&& cEvent.ConversationMetadata.SpecialDeviceDN.Any()
										&& calledDeviceObj != null
										&& !(calledDeviceObj is StatisticsEmployee)
									   )
									{
										Logger.Log(Level.Trace, "{0} Ignoring populating Agent [{1}] because of the line being Idle and is Ringing", this, ID);
									}
									else
									{
										Logger.Log(Level.Trace, "{0} placing an outbound call which has been delivered to the client", this);
										Outbound(cEvent, CurrentCredittingLine);
										// While a consultation call exists, the outbound ringing
										// leg records this agent as a transfer initiator.
										if (HasConsultationCall())
										{
											if (cEvent.DeviceState == DeviceState.RINGING)
												cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri, TransferringState.Outbound, true);
											else if(cEvent.DeviceState == DeviceState.Delivered)
												cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri, TransferringState.Consulting, true);
										}
									}
									} else {
										Logger.Log(Level.Trace, "{0} skipping placing an outbound call which because a  brdger event will follow", this);
									}
								}
							break;
						}
						break;

					case EventType.NetworkReached:
						// Only NetworkReached events with an UNKNOWN device state are processed;
						// any other device state leaves this case with no change.
						if (cEvent.DeviceState == DeviceState.UNKNOWN) {
							var myUri = cEvent.GetDeviceIdByType(DeviceType.CallingDevice);
							calledDeviceId = cEvent.GetDeviceIdByType(DeviceType.CalledDevice);
							remoteEPDeviceId = cEvent.GetDeviceIdByType(DeviceType.AnsweringDevice);
							var x = cEvent.ConversationMetadata;
							// The flag to ignore native events is copied onto the shared metadata
							// for later events of the same conversation.
							x.IgnoreNativeEvents = cEvent.MyConversationEvent.SurpressProcessingNativeEvent;

							// The event is dropped with no inbox handling when the metadata's ANI
							// is the called device and its DNIS is this calling device while the
							// call is being retrieved. Example: metadata ANI=1001, DNIS=1002 with
							// the event calling 1002 and called 1001.
							if (x.ANI == calledDeviceId.Id && x.DNIS == myUri.Id && x.IsBeingRetrieved)
								return;

							// Silent monitoring leg: the agent's line keeps the original call id,
							// while this event's GlobalCallId is stored as the monitoring call id.
							if (!string.IsNullOrEmpty(cEvent.MyConversationEvent.ElderixSilentMonitorAgentCallId))
								{
									if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.CalledDevice)))
									{
										CurrentCredittingLine.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
										cEvent.ConversationMetadata.SilentMonitoringCallId = cEvent.GlobalCallId;
										var otherLegDeviceId = cEvent.GetDeviceIdByType(DeviceType.CallingDevice);
										if (otherLegDeviceId != null)
											CurrentCredittingLine.OtherLegId = otherLegDeviceId.DeviceCallid;

										// ANI and DNIS are rewritten only when the calling and
										// called ids differ. The receiving agent key comes from
										// the called endpoint's active voice agent, if that agent
										// is a ConvAgent.
										if (myUri != null && calledDeviceId != null && myUri.Id != calledDeviceId.Id)
										{
											cEvent.ConversationMetadata.ANI = myUri.Id;
											cEvent.ConversationMetadata.DNIS = calledDeviceId.Id;

											Employee emp = DeviceManager.GetDeviceBySipEndpoint(MediaServer.FKSite, calledDeviceId.Id) as Employee;
											ConvAgent agent = null;
											if (emp != null)
												agent = emp.ActiveVoiceAgent as ConvAgent;
											if (agent != null)
												cEvent.ConversationMetadata.RecievingAgentKey = agent.PKey.ToString();
										}
									}
								}
							  else
								{
						   // Computed before the line-specific branches because they decide below
						   // which leg id goes into OtherLegId.
						   bool calledC_me = Employee.Equals(cEvent.GetDeviceByType(DeviceType.CalledDevice));
						   bool callingC_me = Employee.Equals(cEvent.GetDeviceByType(DeviceType.CallingDevice));
								if (CurrentCredittingLine != null)
								{
									CurrentCredittingLine.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
									// For voicemail, DNIS and the receiving agent come from the
									// answering device rather than the called device.
									if (cEvent.GetDeviceByType(DeviceType.VoiceMail) != null) {
										cEvent.ConversationMetadata.ANI = cEvent.GetDeviceIdByType(DeviceType.CallingDevice).Id;
										cEvent.ConversationMetadata.DNIS = cEvent.GetDeviceIdByType(DeviceType.AnsweringDevice).Id;
										Employee emp = DeviceManager.GetDeviceBySipEndpoint(MediaServer.FKSite, cEvent.GetDeviceIdByType(DeviceType.AnsweringDevice).Id) as Employee;
										ConvAgent agent = null;
										if (emp != null)
											agent = emp.ActiveVoiceAgent as ConvAgent;
										if (agent != null)
											cEvent.ConversationMetadata.RecievingAgentKey = agent.PKey.ToString();

									}
									else if (myUri != null && calledDeviceId != null && myUri.Id != calledDeviceId.Id) {
										cEvent.ConversationMetadata.ANI = myUri.Id;
										cEvent.ConversationMetadata.DNIS = calledDeviceId.Id;

										Employee emp = DeviceManager.GetDeviceBySipEndpoint(MediaServer.FKSite, cEvent.GetDeviceIdByType(DeviceType.CalledDevice).Id) as Employee;
										ConvAgent agent = null;
										if (emp != null)
											agent = emp.ActiveVoiceAgent as ConvAgent;
										if (agent != null)
											cEvent.ConversationMetadata.RecievingAgentKey = agent.PKey.ToString();

										// The line counts as transferred from a queue when either
										// leg's call id is among the calls the queue offered.
										CurrentCredittingLine.IsTransferredFromQueue = cEvent.ConversationMetadata.QueuedOfferredCallIds.Contains(calledDeviceId.DeviceCallid) || cEvent.ConversationMetadata.QueuedOfferredCallIds.Contains(myUri.DeviceCallid);
									}
									else if (myUri != null && calledDeviceId != null && myUri.Id == calledDeviceId.Id)
									{
										cEvent.ConversationMetadata.ANI = myUri.Id;
										cEvent.ConversationMetadata.DNIS = calledDeviceId.Id;

										Employee emp = DeviceManager.GetDeviceBySipEndpoint(MediaServer.FKSite, cEvent.GetDeviceIdByType(DeviceType.CalledDevice).Id) as Employee;
										ConvAgent agent = null;
										if (emp != null)
											agent = emp.ActiveVoiceAgent as ConvAgent;
										if (agent != null)
											cEvent.ConversationMetadata.RecievingAgentKey = agent.PKey.ToString();
									}
								}
								// When the agent is the calling device, OtherLegId takes the
								// calling device's leg id; otherwise it takes the called device's.
								// The inbox item is refreshed here directly, apart from the check
								// after the switch.
								if ((calledC_me || callingC_me) && CurrentCredittingLine != null) {
									if (callingC_me)
										CurrentCredittingLine.OtherLegId = myUri.DeviceCallid;
									else if (calledC_me)
										CurrentCredittingLine.OtherLegId = calledDeviceId.DeviceCallid;

									Inbox.UpdateInboxItem(CurrentCredittingLine, cEvent);
								}
							}
						}
						break;

					case EventType.Conferenced:
						HandleCallConferencedEvent(cEvent, CurrentCredittingLine);
						considerMyInbox = true;
						break;

					case EventType.ConnectionCleared:
						HandleCallClearedEvent(cEvent, CurrentCredittingLine);
						break;

					case EventType.CallKilled:
						HandleCallKilledEvent(cEvent, CurrentCredittingLine);
						break;

					case EventType.Diverted:
						HandleDivertedEvent(cEvent, CurrentCredittingLine);
						break;

					case EventType.Ringing:
						Ringing(cEvent, CurrentCredittingLine);
						break;

					case EventType.Established:

						calledDeviceId = cEvent.GetDeviceIdByType(DeviceType.CalledDevice);
						remoteEPDeviceId = cEvent.GetDeviceIdByType(DeviceType.AnsweringDevice);
						// On MIVC calls answered by a device other than the one called, the called
						// device is dropped from the participants. Example: a call to extension A
						// answered by voicemail B removes A.
						if (cEvent.IsMIVC() && remoteEPDeviceId != null && calledDeviceId != null && calledDeviceId.Id != remoteEPDeviceId.Id) {
							if (cEvent.ConversationMetadata.CallParticipants.ContainsKey(calledDeviceId.DevicePkey)) {
								Logger.Log(Level.Warn, "ConvAgent::PrivCreditConvEvent() - Removing CallParticipant [{0}] from CallId [{1}] because it was answered by [{2}] (voicemail or callforward)", calledDeviceId.Id, cEvent.GlobalCallId, remoteEPDeviceId.Id);
								cEvent.ConversationMetadata.CallParticipants.Remove(calledDeviceId.DevicePkey);
							}
						}


						// A forwarded call is credited to the agent's queue as dequeued-unanswered
						// with cause callForward, but only when the answering endpoint is not a
						// known device. The item is then forced out of the inbox and the line set
						// idle. IsCallfoward stays true so a later Bridge on an idle line is
						// ignored.
						if (IsCallfowardForMe(cEvent)) {
							bool IsStatsEmp = DeviceManager.GetDeviceByPkey(remoteEPDeviceId.DevicePkey) != null;

							if (IsStatsEmp == false && AssocQueue != null && cEvent.IsMIVC()) {
								Logger.Log(this, Level.Warn, "Agent [{0}] CallForwarded to [{1}], credit the Queue [{2}] with offered/interflow count", ID, remoteEPDeviceId.Id, AssocQueue.Name);
								cEvent.ConversationMetadata.AddDequeuedUnanswered(AssocQueue, cEvent.EventTime, EventCause.callForward);
							}

							Inbox.ForceRemovalOfInboxItem(cEvent.GlobalCallId);

							SetIdle(cEvent, CurrentCredittingLine);

							IsCallfoward = true;
							Logger.Log(this, Level.Warn, "Ignoring Established Event with CallForward for Agent: [{0}]", ID);
							return;
						}
						else
						{
							// Reset here so a normally established call clears the marker left by
							// an earlier forward.
							IsCallfoward = false;
						}

						HandleCallEstablishedEvent(cEvent, CurrentCredittingLine);
						considerMyInbox = true;
						break;

					case EventType.Failed:
						HandleCallFailedEvent(cEvent, CurrentCredittingLine);
						break;

					case EventType.Held:
						Hold(cEvent, CurrentCredittingLine);
						considerMyInbox = true;
						break;

					case EventType.Queued: {
					// A ReSource event for this agent (original called device or video mail) on a
					// line not in talk state brings the call back. It is retrieved if held and
					// rung otherwise, and pending transfer initiators are cleared.
					if (cEvent.EventCause == EventCause.ReSource) {
							Device calledDevice = cEvent.GetDeviceByType(DeviceType.OriginalCalledDevice);

							if (Employee.Equals(calledDevice) || Employee.Equals(cEvent.GetDeviceByType(DeviceType.VideoMail))) {
								if (!CurrentCredittingLine.IsTalkState()) {
									if (CurrentCredittingLine.IsHold()) {
										RetrieveHold(cEvent, CurrentCredittingLine);
									} else {
										Ringing(cEvent, CurrentCredittingLine);
									}
									cEvent.ConversationMetadata.ClearAllTransferInitiators();
								}
							}
							considerMyInbox = true;
						} else {
							// Other queued events clear the transfer initiators only if no
							// participant employee is listed as one, so a transfer in progress
							// keeps its markers.
							bool hasTransfInit = false;
							foreach (KeyValuePair<Guid, string> qPart in cEvent.ConversationMetadata.CallParticipants) {
								Employee stat = DeviceManager.GetEmployee(qPart.Value);
								if (stat != null && cEvent.ConversationMetadata.TransferInitiators.ContainsKey(stat.LineUri))
									hasTransfInit = true;
							}
							if (hasTransfInit == false)
								cEvent.ConversationMetadata.ClearAllTransferInitiators();
							Ringing(cEvent, CurrentCredittingLine);
						}
						break;
					}
					case EventType.Originated:
						HandleCallOriginatedEvent(cEvent, CurrentCredittingLine);
						break;

					case EventType.Retrieved:
					case EventType.Bridge:
						// A barge is credited as an answer. It counts as outbound if the previous
						// state was TelDowngrade or the agent placed the call. It counts as
						// non-ACD when no queue is found or the answer is one-step. Otherwise it
						// counts as ACD against the queue that SetQueueForDevice returns.
						if (cEvent.EventCause == EventCause.Barge) {
							Queue answeringQueue = null;
							bool isMyOutboundCall = AmItheOutCaller(cEvent);

							// The transferred-in marker is set once, only for the called agent,
							// and not when the call was transferred to a queue.
							if (AmITheCalledDevice(cEvent) && (!cEvent.ConversationMetadata.IsTransferredIn(this) && !cEvent.ConversationMetadata.IsCallTransferredToQueue)) {
								cEvent.ConversationMetadata.SetTransferredIn(this, true);
							}

							// Interflow data (true, false) marks an inbound interflow unless the
							// agent was UC_Holding. It is reset to (false, false) so only this
							// answer consumes it.
							bool interflowInboundCall = cEvent.ConversationMetadata.ConvInterFlowData.Item1 && !cEvent.ConversationMetadata.ConvInterFlowData.Item2 &&
								!(PreviousOveridingState == AgentStates.UC_Holding);

							if (interflowInboundCall) {
								cEvent.ConversationMetadata.ConvInterFlowData = new Tuple<bool, bool>(false, false);
							}

							bool isOneStepAnswer = AmItheNonACDCaller(cEvent) || interflowInboundCall;

							// The queue is looked up only when needed; a null result later sends
							// the answer down the non-ACD path.
							if (!isOneStepAnswer && !isMyOutboundCall) {
								answeringQueue = cEvent.ConversationMetadata.SetQueueForDevice(this);
							}

							if (PreviousOveridingState == AgentStates.TelDowngrade || isMyOutboundCall) {
								Outbound(cEvent, CurrentCredittingLine);
							} else if (answeringQueue == null || isOneStepAnswer) {
								AnswerNonACD(cEvent, CurrentCredittingLine);
							} else {
								AnswerACD(cEvent, CurrentCredittingLine, answeringQueue);
								ValidateDomain(cEvent);
							}

							if (!HasConsultationCall()) {
								//we're done with the transfer
								if (cEvent.ConversationMetadata.TransferInitiators.ContainsValue(TransferringState.Consulting.ToString())) {
									// With no consultation call left, the first TransferInitiators
									// entry is set to Unknown once any entry is still Consulting.
									cEvent.ConversationMetadata.UpdateTransferInitiators(cEvent.ConversationMetadata.TransferInitiators.FirstOrDefault().Key, TransferringState.Unknown, false);
								}
							}
						}

						// A Retrieved event means the consultation was abandoned, so no
						// consultation leg stays pending for clearing.
						if (cEvent.EventType == EventType.Retrieved) {
							Logger.Log(Level.Trace, "{0} - Clearing AgtConsCallLegToClear ConsultationCall Cancelled by Agent = [{1}]", this, Employee.ID);
							AgtConsCallLegToClear = null;
						}

						if (HasConsultationCall() && cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.TransferInitiators.ContainsKey(Employee.LineUri)) {
							// An initiator entry already reset to Unknown is left alone; any other
							// state returns to Consulting while the consultation call exists.
							if (cEvent.ConversationMetadata.TransferInitiators[Employee.LineUri] != TransferringState.Unknown.ToString()) {
								cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri, TransferringState.Consulting, true);
							}
						}

						if (IsCallfoward && CurrentCredittingLine.IsIdle) {
							Logger.Log(this, Level.Warn, "Ignoring Bridge Event with CallForward for Agent: [{0}]", ID);
						}
						else {
							// RetrieveHold runs first. If the line is still idle afterwards, the
							// bridge is the first sign of the call, so it is credited as
							// established.
							RetrieveHold(cEvent, CurrentCredittingLine);
							if (CurrentCredittingLine.IsIdle) {
								Logger.Log(this, Level.Trace, "Bridge event is being processed on Agent [{0}] however the line is Idle for call [{1}], calling HandleCallEstablished", ID, CurrentCredittingLine.CurrentCall);
								HandleCallEstablishedEvent(cEvent, CurrentCredittingLine);
							}
							considerMyInbox = true;
						}
						break;

					case EventType.AccountCode:
						SetAccountCode(cEvent);
						break;
					case EventType.SilentMonitorInvoked:
						HandleSilentMonitorInvokedEvent(cEvent);
						break;

					case EventType.SiletMonitorDevice:
						HandleSilentMonitorEvent(cEvent);
						break;

					case EventType.Transferred:
						HandleCallTransferredEvent(cEvent, CurrentCredittingLine);
						// Whether a completed transfer refreshes the inbox is decided by
						// ShouldUpdateInboxOnTransferComplete.
						considerMyInbox = ShouldUpdateInboxOnTransferComplete(cEvent, CurrentCredittingLine);
						break;
					case EventType.Unbridged:
						// A Park91 unbridge puts the line on hold unless it is already in a hold
						// state. A callPickup unbridge clears the call and arms the forced inbox
						// update for the next CallCleared.
						if (cEvent.EventCause == EventCause.Park91) {
							if (!CurrentCredittingLine.CurrentLineState.IsHoldState()) {
								Hold(cEvent, CurrentCredittingLine);
								considerMyInbox = true;
							}
						} else if (cEvent.EventCause == EventCause.callPickup) {
							HandleCallClearedEvent(cEvent, CurrentCredittingLine);
							mForceInboxUpdateOnCallCleared = true;
						}
						break;

					case EventType.WorkTimer:
						HandleWorkTimerEvent(cEvent, CurrentCredittingLine);
						considerMyInbox = true;
						break;

					case EventType.CallReceived: //we don't want to credit line state, just the inbox
						HandleCallReceivedEvent(cEvent);
						break;
				}

				AgentStates afterCreditState = GetOverridingState();
				LineStates afterLineState = LineStates.Unknown;
				if (CurrentCredittingLine != null) {
					afterLineState = CurrentCredittingLine.CurrentLineState;
				}

				bool messageEventToSend = false;
				// The full inbox credit runs when the overriding state or line state changed, on a
				// Ping, or on any native event while the agent is logged out. Example: Idle before
				// and Talking after sends; Idle before and after, with no other condition, at most
				// refreshes the item.
				if (beforeCreditState != afterCreditState || cEvent.EventType == EventType.Ping || beforeLineState != afterLineState || (cEvent.IsNative && !(LoggedIn))) {
					messageEventToSend = true;
				}
				else if (considerMyInbox) {
					Inbox.UpdateInboxItem(CurrentCredittingLine, cEvent);
				}

				if (messageEventToSend || ((beforeCreditState == AgentStates.Idle) && (afterCreditState == AgentStates.Idle) && cEvent.EventType == EventType.Unbridged && cEvent.EventCause == EventCause.callPickup)) // Transfer is set as Idle (while being checked) after updateInboxItem and so not updating the InboxItem Message Body
				{
					// Only the Idle-to-Idle pickup case reaches here without messageEventToSend,
					// so the warning marks that case.
					if (!messageEventToSend) {
						Logger.Log(Level.Warn, "We received an UnbridgeEvent but beforeCreditState/afterCreditState = IDLE - Clear Inbox - Type: [{0}] - GCLID: [{1}] - EventTime: [{2}]", cEvent.EventType, cEvent.GlobalCallId, cEvent.EventTime.ToString());
					}
					if (Inbox != null) {

						// A new queued call whose called device is a Queue flags the conversation
						// as transferred to a queue. The inbox is then searched from the last item
						// down, and the first item that is a duplicate offer of this consult call
						// is killed through its own last event.
						if (cEvent.EventType == EventType.Queued && cEvent.EventCause == EventCause.newCall) {
							Queue destinationQueue = cEvent.GetDeviceByType(DeviceType.CalledDevice) as Queue;
							cEvent.ConversationMetadata.IsCallTransferredToQueue = destinationQueue != null;

							//Remove the duplicate inbox item.
							for (int i = Inbox.Items.Count - 1; i >= 0; i--) {
								ConvMetadata call = StatisticManager.CallTracking.GetCallById(Inbox.Items[i].MessageID);
								if (CheckForDuplicateOfferedEvent(call, cEvent)) {
									Logger.Log(Level.Warn, "Duplicate Inbox item with callid [{0}] found for consult call made by agent {1}. Hence removing it. Retaining the actual callid [{2}] for consult call", Inbox.Items[i].MessageID, ID, cEvent.GlobalCallId);
									AgnLineInfo lineInfo = GetLineForEvent(call.LastEvent);
									HandleCallKilledEvent(call.LastEvent, lineInfo);
									break;
								}
							}
						}


						// The audit runs after crediting so it sees the inbox as this event left
						// it, against the state after the event.
						Inbox.CreditConversationEvent(cEvent, CurrentCredittingLine);
						AuditInbox(afterCreditState);
					}
					if (cEvent.ConversationMetadata != null) {
						// Records that this agent was affected by the conversation, only on the
						// paths that credited the inbox.
						cEvent.ConversationMetadata.AddDeviceAffected(this);
					}
				}
			}
			else {
				Logger.Log(this, Level.Trace, "This Event is not for Agent agent [{0}]. EventType [{1}]", ID, cEvent.EventType.ToString());
			}
		}

		/// <summary>
		/// Acts only when the inbox is empty while the state claims talk or hold. In realtime
		/// tracking, each line not in Unknown state whose current call parses as a Guid is checked
		/// against FreeSWITCH with a blocking wait. A missing leg is reset with a synthetic event
		/// stamped at the current ACD time in UTC. Any exception is logged and not rethrown.
		/// </summary>
		private void AuditInbox(AgentStates curState) {
			try {
				if (Inbox.Items.Count == 0) {
					if (curState.IsTalkState() || curState.IsHoldState()) {
						Logger.Log(this, Level.Warn, "AuditInbox for Agent {0} - has no inbox items but overriding state {1}", ID, curState);

						//check that the call id exists
						LinesEnumerable.Where(l => l.CurrentLineState != LineStates.Unknown).ToList().ForEach(f => {
							Guid id;
							if (StatisticManager.CallTracking.Realtime && Guid.TryParse(f.CurrentCall, out id)) {
								if (!global::Elderix.PlatformGateway.Freeswitch.FSWebClient.CallLegExists(f.CurrentCall).Result)
								{
									Logger.Log(this, Level.Warn, "AuditInbox for Agent {0} - callID {1} does not exist in freeswitch trying to clear the invalid line", ID, f.CurrentCall);
									var Message = new global::Elderix.PlatformGateway.Messaging.ConversationEvent {
										Time = MediaServer.ACDTime.ToUniversalTime()
									};
									var convEvent = new ConvEvent(Message, DeviceManager, MediaServer.ID);
									SetIdle(convEvent, f);
								}
							}
						});
					}
				}
			}
			catch (Exception e) {
				Logger.Log(this, e);
			}
		}

		/// <summary>
		/// Compares the called device's key with EmployeePKey; false when the event has no called
		/// device.
		/// </summary>
		private bool AmITheCalledDevice(ConvEvent convEvent) {
			if (convEvent.GetDeviceByType(DeviceType.CalledDevice) != null)
				return convEvent.GetDeviceByType(DeviceType.CalledDevice).PKey.Equals(EmployeePKey);
			else return false;
		}

		/// <summary>
		/// True only when this agent's employee is the calling device and the previous overriding
		/// state was ACD_Held or ALT_Held. That combination is treated above as a one-step answer
		/// that needs no queue.
		/// </summary>
		private bool AmItheNonACDCaller(ConvEvent convEvent) {
			if (convEvent.GetDeviceByType(DeviceType.CallingDevice) != null) {
				if (convEvent.GetDeviceByType(DeviceType.CallingDevice).PKey.Equals(Employee.PKey)) {
					if (PreviousOveridingState == AgentStates.ACD_Held || PreviousOveridingState == AgentStates.ALT_Held)
						return true;
				}
			}
			return false;
		}



	}
}
