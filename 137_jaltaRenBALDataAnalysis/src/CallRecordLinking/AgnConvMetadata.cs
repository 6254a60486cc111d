using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
	/// <summary>
	/// This class is used make an AGN conversation be able to be retrieved/matched in a db table.
	/// </summary>
	public class AgnConvMetadata : ConvMetadata
	{

		public AgnConvMetadata(MediaServer media, ConversationTracker tracker) : base(media, tracker, string.Empty)
		{
			// The conversation's own unique id is always registered as one of its global call ids.
			GlobalCallIDs.Add(UniqueID.ToString());
			SipGcid = new SIPGlobalCallId();
			// Native is true only when the PBX type has a value above zero.
			Native = (int)media.PBXType > 0;
		}

		/// <summary>
		/// AGN External session-initiated conversations may have a device domain where ANIDomain and calledDomain are same/set eitherway.
		/// In such scenarioes, this setter function prevents from over riding the domain and makes sure that ani and called device has same domain
		/// </summary>
		/// <param name="domain"></param>
		public override void SetDomain(DeviceDomain domain)
		{
			// Only the first domain is kept; later calls are ignored so the ANI and called domains
			// stay equal.
			if (DeviceDomainSet == false)
			{
				ANIDomain = domain;
				CalledDomain = domain;
				DeviceDomainSet = true;
			}

		}

		public Dictionary<String, Device> AnswerDeviceForQueue { get; set; }
		public SIPGlobalCallId SipGcid { get; set; }

		protected override void UpdateCallInfo(ConvEvent evt)
		{
			base.UpdateCallInfo(evt);
			if (OriginatingMedia != null && OriginatingMedia.NodeType == NodeTypes.MediaControlPoint)
			{
				if (evt.EventType == EventType.Disconnected) //Connected path has been disconnected.
				{
					Guid cid;
					// A disconnect whose call id parses as a Guid is flagged as an invalid call
					// id, unless the call is parked; later pickup or release events replace it.
					if ((IsParked == false)
						&& (evt.ConnectionID != null)
						&& Guid.TryParse(evt.ConnectionID.CallId, out cid))
					{
						SipGcid.ContainsInvalidCallId = true;
						SipGcid.InvalidCallId = evt.ConnectionID.CallId;
					}

					//If the transfer was rejected then make sure to reset state so next transfer can take place.
					if (evt.PrimaryDevice != null && TransferInitiators.ContainsKey(evt.PrimaryDevice.ID))
					{
						UpdateTransferInitiators(evt.PrimaryDevice.ID, TransferringState.Unknown, false);
					}
				}

				if (evt.EventType == EventType.BridgeEstablished)
				{
					var agentLegId = evt.GetDeviceIdByType(DeviceType.Station);
					var extLegId = evt.GetDeviceIdByType(DeviceType.ExternalParty);
					var agentExtLegId = evt.GetDeviceIdByType(DeviceType.AgentExternal);

					SipGcid.calledleg = agentLegId.DeviceCallid;
					SipGcid.callingleg = extLegId.DeviceCallid;
					SipGcid.AddCallId(agentLegId.DeviceCallid);
					SipGcid.AddCallId(extLegId.DeviceCallid);
					SipGcid.AddCallId(agentExtLegId.DeviceCallid);

					// The previous original id is kept as the second leg before being replaced by
					// the bridge's global call id.
					SipGcid.SecondLegId = SipGcid.OriginalCallId;

					OriginalGlobalCallId = evt.GlobalCallId;
					SipGcid.OriginalCallId = evt.GlobalCallId;

					//PG recreated new Conversations and it's previous conversation had Declined external Calls session leg.
					if (!string.IsNullOrEmpty(DeclineAgentsLegId))
					{
						// A leg from a declined session is replaced by the new bridge's id, then
						// cleared so it applies once.
						if (SipGcid.OriginalCallId.Equals(DeclineAgentsLegId))
							SipGcid.OriginalCallId = evt.GlobalCallId;

						if (OriginalGlobalCallId.Equals(DeclineAgentsLegId))
							OriginalGlobalCallId = evt.GlobalCallId;
						DeclineAgentsLegId = string.Empty;
					}

					if (extLegId.Id == agentLegId.Id) //extLegId.Id will always be filled.
					{
						HasCalledItself = true;
					}

					// For silent monitoring, the agent's leg becomes the original call id.
					if (!string.IsNullOrEmpty(evt.MyConversationEvent.ElderixSilentMonitorAgentCallId))
						SipGcid.OriginalCallId = agentLegId.DeviceCallid;
				}
				else if (evt.EventType == EventType.CallEnded && ((evt.EventCause == EventCause.NormalUnspecified) || (evt.EventCause == EventCause.PostdialStart)))
				{
					var dev = evt.GetDeviceByType(DeviceType.Queue);
					if (dev != null && dev is ConvQueue) { fsOutCallToQueue = true; }
				}
				else if (evt.EventType == EventType.CallEnded && evt.EventCause == EventCause.Invalid)
				{
					var stn = evt.GetDeviceIdByType(DeviceType.AGENT);
					if (stn != null)
					{
						SipGcid.OriginalCallId = stn.DeviceCallid;
						if (!SipGcid.CallLegsByEmployeePkey.ContainsKey(stn.DevicePkey.ToString()))
							SipGcid.CallLegsByEmployeePkey.Add(stn.DevicePkey.ToString(), stn.DeviceCallid);
						else
							SipGcid.CallLegsByEmployeePkey[stn.DevicePkey.ToString()] = stn.DeviceCallid;
					}
				}
				else if (evt.EventType == EventType.CallPickupNotificationPostEvent)
				{
					var AgentId = evt.GetDeviceIdByType(DeviceType.Station);
					var PickupId = evt.GetDeviceIdByType(DeviceType.ExternalParty);
					var AgentCallId = AgentId.DeviceCallid;
					var PickedupCallId = PickupId.DeviceCallid;

					// On a new key, the agent maps to the picked-up leg and the pickup device to
					// the agent leg; on an existing key, CallPickup decides which leg is stored.
					if (!SipGcid.CallLegsByEmployeePkey.ContainsKey(AgentId.DevicePkey.ToString()))
						SipGcid.CallLegsByEmployeePkey.Add(AgentId.DevicePkey.ToString(), PickedupCallId);
					else
						SipGcid.CallLegsByEmployeePkey[AgentId.DevicePkey.ToString()] = evt.ConversationMetadata.CallPickup ? AgentCallId : PickedupCallId;

					if (!SipGcid.CallLegsByEmployeePkey.ContainsKey(PickupId.DevicePkey.ToString()))
						SipGcid.CallLegsByEmployeePkey.Add(PickupId.DevicePkey.ToString(), AgentCallId);
					else
						SipGcid.CallLegsByEmployeePkey[PickupId.DevicePkey.ToString()] = evt.ConversationMetadata.CallPickup ? PickedupCallId : AgentCallId;

					// Legs are reassigned when the second leg was never set apart from the
					// original, or an invalid id was seen; the flag is then cleared.
					if (SipGcid.SecondLegId == SipGcid.OriginalCallId || SipGcid.ContainsInvalidCallId) //If new call leg is never assigned, it could be an indication of new GCID. Capture the orgnal call id here.
					{
						if (SipGcid.SecondLegId == SipGcid.InvalidCallId)
						{
							SipGcid.SecondLegId = (PickedupCallId == SipGcid.OriginalCallId) ? AgentCallId : PickedupCallId;
						}

						else if (SipGcid.OriginalCallId == SipGcid.InvalidCallId)
						{
							SipGcid.OriginalCallId = (PickedupCallId == SipGcid.SecondLegId) ? AgentCallId : PickedupCallId;
						}
						else if (SipGcid.OriginalCallId == SipGcid.SecondLegId)
						{
							SipGcid.OriginalCallId = evt.BridgeAId;
							SipGcid.SecondLegId = evt.BridgeBId;
						}

						Logger.Log(this, Level.Info, "Resetting OriginalCallId [{0}] SecondLegId [{1}] due to Gcid contains an invalid call leg [{2}] or orginal and secondleg are the same callid when processing the bridge event", SipGcid.OriginalCallId, SipGcid.SecondLegId, SipGcid.ContainsInvalidCallId);
						SipGcid.ContainsInvalidCallId = false;
					}
				}
				else if (SipGcid.ContainsInvalidCallId && evt.DeviceState == global::Elderix.PlatformGateway.Messaging.DeviceState.Released)
				{
					var AgentId = evt.GetDeviceIdByType(DeviceType.Station);
					var PickupId = evt.GetDeviceIdByType(DeviceType.ExternalParty);
					// The names are swapped against the pickup branch: AgentCallId holds the
					// external party's leg and PickedupCallId the station's.
					var AgentCallId = PickupId.DeviceCallid;
					var PickedupCallId = AgentId.DeviceCallid;

					if (SipGcid.OriginalCallId == SipGcid.InvalidCallId && SipGcid.OriginalCallId != SipGcid.SecondLegId)
					{
						SipGcid.OriginalCallId = PickedupCallId;
						OriginalGlobalCallId = SipGcid.OriginalCallId;

						Logger.Log(this, Level.Info, "Resetting OriginalCallId [{0}] due to Gcid contains an invalid call leg [{1}] ", SipGcid.OriginalCallId, SipGcid.ContainsInvalidCallId);
						SipGcid.ContainsInvalidCallId = false;
					}
				}
				else if (evt.EventType == EventType.Disconnected && (int)evt.EventCause == 140)
				{
					//Set the gcs's parent gcid to the previous parent gcid,
					//also make sure the gc side gagent call nad call id leg matches their original values.
					OriginalGlobalCallId = SipGcid.SecondLegId;
					// Event cause 140 restores the original, calling and current-call legs to the
					// second leg for every participant.
					SipGcid.OriginalCallId = SipGcid.SecondLegId;
					SipGcid.callingleg = SipGcid.SecondLegId;

					foreach (Guid emppkey in CallParticipants.Keys)
					{
						StatisticsEmployee stats = MyDeviceMgr.GetDeviceByPkey(emppkey) as StatisticsEmployee;
						if (stats != null)
						{
							ConvAgent convag = stats.ActiveVoiceAgent as ConvAgent;
							if (convag != null)
							{
								var line = convag.GetLineForEvent(evt);
								line.CurrentCall = SipGcid.SecondLegId;
							}

							stats.UpdateInboxItem(evt);
						}
					}
				}

				// Falls back to the event's global call id so OriginalCallId is never left empty
				// after an event.
				if (string.IsNullOrEmpty(SipGcid.OriginalCallId))
					SipGcid.OriginalCallId = evt.GlobalCallId;
			}
		}

		public override void Link(ConvMetadata targetCall)
		{
			if (OriginalGlobalCallIdTime != DateTime.MinValue)
			{
				//if targetCall originalcall id time is less than the call that this is being linked to or
				//the targetCall doesn't have an original gcid time i.e. missing the start event.
				if (OriginalGlobalCallIdTime < targetCall.OriginalGlobalCallIdTime || targetCall.OriginalGlobalCallIdTime == DateTime.MinValue)
				{
					Logger.Log(Level.Info, "Link - OriginalGlobalCallIdTime [{0}]  and targetCall.OriginalGlobalCallIdTime  [{1}]", OriginalGlobalCallIdTime, targetCall.OriginalGlobalCallIdTime);
					//capture the call side (less than) change of the conversation(Gcid).
					if (targetCall.CallParticipants.Count > 0)
					{
						//sometimes the original glocalcallid is different on the agn (ccs) side.
						SipGcid.AddCallId(targetCall.OriginalGlobalCallId);
					}
				}
			}

			var cstTarget = targetCall as AgnConvMetadata;
			if (cstTarget != null)
			{
				foreach (var x in cstTarget.SipGcid.CallLegsByEmployeePkey)
				{
					// Existing entries win; the target's legs only fill keys this call lacks.
					if (!SipGcid.CallLegsByEmployeePkey.ContainsKey(x.Key))
						SipGcid.CallLegsByEmployeePkey.Add(x.Key, x.Value);
				}
			}
			base.Link(targetCall);
		}

		/// <summary>
		/// Add an incoming event to the event list and sort it into place.
		/// </summary>
		public override void AddLinkedEvent(CallEventData targetEvent, Boolean live = true)
		{
			// The event is added to the list and also passed to AddSortedEvent.
			events.Add(targetEvent);
			AddSortedEvent(targetEvent);
		}

		public override Boolean CompareComplexCallId(SIPGlobalCallId gcid)
		{
			return SipGcid.IncludesFullGlobalCallId(gcid);
		}
	}
}
