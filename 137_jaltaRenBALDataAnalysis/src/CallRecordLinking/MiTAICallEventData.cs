/*
 * Converts one call-control event from a media server into the values used for call record
 * linking: call IDs, a resolved device, call details and a device state, all computed once in the
 * constructor. The classification properties sort the event type into participant joined or left
 * and queue enter or exit, and GetParticipantDevice uses the queue flags to pick between a queue
 * lookup and an agent or extension lookup. Every device and DNIS lookup goes through the shared
 * StatisticMgr, keyed by the media server's ID and a DN taken from the event. The constructor's
 * extraction order matters, because ExtractCallDetails reads RawDevice, which only ExtractDevice
 * sets.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.CallControl.Events;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
	public class MiTAICallEventData : CallEventData
	{
		/// <summary>
		/// Lookup source for queues, extensions, agents and DNIS entries; it is set once in the
		/// constructor and used by every resolving helper below.
		/// </summary>
		private Statistics.StatisticMgr deviceManager;

		/// <summary>
		/// A CallClearedEvent counts as a join only while its work timer is active. With the timer
		/// inactive, the same event counts as a leave in IsParticipantLeftEvent, so a cleared event
		/// lands on exactly one side.
		/// </summary>
		public override bool IsParticipantJoinedEvent
		{
			get
			{
				var retVal = false;

				switch (BaseEvent.EventType)
				{
					case EventType.CallClearedEvent:
                        var clearedEvent = BaseEvent as CallClearedEvent;
                        if (clearedEvent != null && clearedEvent.IsWorkTimerActive)
                        {
                            retVal = true;
                        }
                        break;
                    case EventType.CallConferencedEvent:
					case EventType.CallDeliveredEvent:
					case EventType.CallDivertedEvent:
					case EventType.CallEstablishedEvent:
					case EventType.PathRequestEvent:
					case EventType.PathOffered:
					case EventType.Queued:
					case EventType.QueuedFinal:
					case EventType.ZipTone:
					case EventType.Engaged:
						retVal = true;
						break;
				}

				return retVal;
			}
		}

	    /// <summary>
	    /// Cleared and transferred events count as leaves only when no work timer is active. Queued
	    /// appears in this list and in the joined list, so a Queued event reports true for both.
	    /// </summary>
	    protected override bool IsParticipantLeftEvent
	    {
	        get
	        {
	            var retVal = false;

	            switch (BaseEvent.EventType)
	            {
	                case EventType.CallClearedEvent:
	                {
	                    var clearedEvent = BaseEvent as CallClearedEvent;
	                    if (clearedEvent != null && !clearedEvent.IsWorkTimerActive)
	                    {
	                        retVal = true;
	                    }
	                    break;
	                }
	                case EventType.CallTransferredEvent:
	                {
	                    var transferEvent = BaseEvent as CallTransferredEvent;
	                    if (transferEvent != null && !transferEvent.IsWorkTimerActive)
	                    {
	                        retVal = true;
	                    }
	                    break;
	                }
	                case EventType.Redirected:
	                case EventType.Unheld:
	                case EventType.PathCallAbandoned:
	                case EventType.PathCallConnected:
	                case EventType.PathCallRerouted:
	                case EventType.PathCallAnswered:
	                case EventType.PathCallTimedOut:
	                case EventType.PathCallWhisperBusy:
	                case EventType.Queued:
	                case EventType.Unqueued:
	                case EventType.PathCallDelivered:
	                case EventType.PathCallNoGoodSecondaryDevicePath:
	                case EventType.ZipToneStart:
	                case EventType.ZipToneStop:
	                case EventType.PathCallWhisperTermFailed:
	                case EventType.Disengaged:
	                    retVal = true;
	                    break;
	            }

	            return retVal;
	        }
	    }

	    /// <summary>
	    /// True only for PathCallDelivered, the one event type for which
	    /// GetSecondaryDeviceFromMiTAIEvent resolves a SecondaryDevice.
	    /// </summary>
	    public override bool ShouldAddSecondaryDevice
		{
			get
			{
				var retVal = false;
				if (BaseEvent.EventType == EventType.PathCallDelivered)
				{
					retVal = true;
				}
				return retVal;
			}
		}

		/// <summary>
		/// Queued appears in this list and in IsQueueExitEvent. PathCallConnected is an enter event
		/// here but not an exit event. A true result from either property makes
		/// GetParticipantDevice resolve a queue.
		/// </summary>
		public bool IsQueueEnterEvent
		{
			get
			{
				var retVal = false;
				switch (BaseEvent.EventType)
				{
					case EventType.PathRequestEvent:
					case EventType.PathCallConnected:
					case EventType.Queued:
					case EventType.QueuedFinal:
					case EventType.ZipTone:
					case EventType.Engaged:
						retVal = true;
						break;
				}
				return retVal;
			}
		}

		/// <summary>
		/// PathCallDelivered is a queue exit here, and ShouldAddSecondaryDevice also reports true
		/// for it.
		/// </summary>
		public bool IsQueueExitEvent
		{
			get
			{
				var retVal = false;
				switch (BaseEvent.EventType)
				{
					case EventType.PathCallAbandoned:
					case EventType.PathCallRerouted:
					case EventType.PathCallAnswered:
					case EventType.PathCallTimedOut:
					case EventType.PathCallWhisperBusy:
					case EventType.Queued:
					case EventType.Unqueued:
					case EventType.PathCallDelivered:
					case EventType.PathCallNoGoodSecondaryDevicePath:
					case EventType.PathCallWhisperTermFailed:
					case EventType.Disengaged:
						retVal = true;
						break;
				}
				return retVal;
			}
		}

		public MiTAICallEventData(BaseEvent callControlEvent, MediaServer mediaServer, StatisticMgr deviceMgr)
		{
			BaseEvent = callControlEvent;
			EventTime = callControlEvent.EventTime;
			Media = mediaServer;
			deviceManager = deviceMgr;


			// The order matters: ExtractDevice must set RawDevice before ExtractCallDetails,
			// because ExtractPath passes RawDevice to SetPath.
			ExtractCallIds();
			ExtractDevice();
            ExtractCallDetails();
            ExtractDeviceState();
		}

		public override Devices.Device GetParticipantDevice()
		{
            Devices.Device retVal = null;
            string queueDn = "";

            // Events that neither enter nor exit a queue resolve to an agent or extension. Queue
            // events resolve only to a queue.
            if (!IsQueueEnterEvent && !IsQueueExitEvent)
		    {
                if (BaseEvent.EventType == EventType.Dropped)
                {
                    // The cast assumes that every Dropped event is a DeviceDroppedEvent. Drop
                    // causes other than EC_CALLBACK leave retVal null.
                    var dropEvent = (DeviceDroppedEvent)BaseEvent;
                    if (dropEvent.EventCause == DeviceDroppedCause.EC_CALLBACK)
                    {
                        //Important: this event contains no DN - only the callback agent is given
                        //so we cannot get the Agent from the DN (unlike all other events)
                        //as the DN here is always the DN of the final agent that took the call,
                        //not the one that called back
                        retVal = deviceManager.GetAgentByReportingDN(Media.ID, dropEvent.DroppedDevice.Dn);
                    }
                }
                else
				    retVal = GetAgentOrExtension() ?? GetQueue(BaseEvent.DN);
		    }
		    else
		    {            
		        // Only PathEvent and GroupEvent carry the queue DN here. For any other event type,
		        // queueDn stays empty before the lookup.
		        if (BaseEvent is PathEvent)
		        {
		            queueDn = (BaseEvent as PathEvent).DN;
		        }
		        else if (BaseEvent is GroupEvent)
		        {
		            queueDn = (BaseEvent as GroupEvent).DN;
		        }
                retVal = GetQueue(queueDn);

            }
		    return retVal;
		}

        /// <summary>
        /// The default priority is 25. AddDNISDetail lowers it to 5 when the dialed number is not a
        /// known DNIS.
        /// </summary>
        private void AddDetail(CallEventDetailType detailType, string value, int priority = 25)
        {
            AddDetail(new CallEventDetail {DetailType = detailType, Value = value, Priority = priority});
        }

        /// <summary>
        /// Events that implement ICallIdEvent contribute their three global IDs. A non-ICallIdEvent
        /// MCCEvent contributes only its CallID, and any other event contributes no IDs.
        /// </summary>
        private void ExtractCallIds()
        {
            // the new, MiTAI V3 Call Ids

            var newStyleCallIdEvent = BaseEvent as ICallIdEvent;
            if (newStyleCallIdEvent != null)
            {
                var callData = newStyleCallIdEvent.GlobalCallId;

                if (callData != null)
                {
                    AddCallId(callData.GlobalCallId);	// same as NodeCallId (PFCALLID)
                    AddCallId(callData.PrimaryGlobalCallId);	// same as NetworkReference
                    AddCallId(callData.SecondaryGlobalCallId);	// same as NetworkReference
                }
                // still populate the old ones for backwards compatibility
                ExtractOldCallId(callData == null);
            }
            else
            {
                if (BaseEvent is MCCEvent)
                {
                    var mccEvent = BaseEvent as MCCEvent;

                    AddCallId(mccEvent.CallID.ID);
                }
            }
        }

        /// <summary>
        /// SupplementalCallId is set whenever the event is a CallEvent or PathEvent. It and the
        /// reference IDs are added to callIds only when overwriteCallId is true.
        /// </summary>
        void ExtractOldCallId(bool overwriteCallId)
        {
            List<string> refIDs = new List<string>();

            var callEvent = BaseEvent as CallEvent;
            if (callEvent != null)
            {
                SupplementalCallId = (callEvent.CallID != null ? callEvent.CallID.ID : null);
            }
            else if (BaseEvent is PathEvent)
            {
                var callId = ((PathEvent)BaseEvent).CallID;
                SupplementalCallId = (callId != null ? callId.ID : null);
            }

            // The reference IDs are fetched even when overwriteCallId is false, in which case they
            // are discarded.
            refIDs = GetRefIDs();

            if (overwriteCallId) // the older MiTAI V1 Computer Telephony Application Programming Interface does not provide NodeCallId (PFCALLID)
            {
                AddCallId(SupplementalCallId);

                foreach (var refID in refIDs)
                {
                    AddCallId(refID);
                }
            }
        }

        private List<string> GetRefIDs()
        {
            List<string> retVal = new List<string>();
            retVal = BaseEvent.GetCallIDs();
            return retVal;
        }

        /// <summary>
        /// Null or empty IDs are dropped, so the unconditional AddCallId calls above cannot add
        /// blank entries.
        /// </summary>
        protected void AddCallId(string callId)
        {
            if (!String.IsNullOrEmpty(callId))
            {
                callIds.Add(callId);
            }
        }

        protected void ExtractCallDetails()
        {
            // Path events get a Queue detail from the event DN and the device that ExtractDevice
            // already resolved.
            if (BaseEvent is PathEvent)
            {
                ExtractPath();
            }

            switch (BaseEvent.EventType)
            {
                case EventType.PathRequestEvent:
                    // This uses an "as" cast, so a mismatched type arrives as null, which
                    // HandlePathRequestEvent checks for. The CallReceivedEvent case below uses a
                    // direct cast instead.
                    HandlePathRequestEvent(BaseEvent as PathRequestEvent);
                    break;
                case EventType.CallReceivedEvent:
                    HandleCallReceivedEvent((CallReceivedEvent)BaseEvent);
                    break;
            }
        }

        void HandleCallReceivedEvent(CallReceivedEvent callReceivedEvent)
	    {
	        // For a conference, the queue detail is keyed on the original destination DN rather
	        // than the event DN.
	        if (callReceivedEvent.EventCause == CallReceivedCause.EC_CONFERENCE && callReceivedEvent.OriginalDestinationDevice != null)
	        {
	            var orgDestinationDn = callReceivedEvent.OriginalDestinationDevice.Dn;
	            var conferenceQueue = GetQueue(orgDestinationDn);
	            SetPath(orgDestinationDn, conferenceQueue);
	        }

	        if (callReceivedEvent.CallingDevice != null)
			{
				var callerName = callReceivedEvent.CallingDevice.Name;

				// A caller name that merely repeats the number is blanked. For example, Name
				// "2001" with Dn "2001" stores an empty PFCALLERNAME, while PFANI still gets
				// "2001".
				if (!String.IsNullOrEmpty(callerName) && callerName.Equals(callReceivedEvent.CallingDevice.Dn))
				{
					callerName = string.Empty;
				}

				AddDetail(CallEventDetailType.PFANI, callReceivedEvent.CallingDevice.Dn);
				AddDetail(CallEventDetailType.PFCALLERNAME, callerName);
				
				var calledNumber = callReceivedEvent.DialedDigits;
				if (!string.IsNullOrEmpty(calledNumber))
				{
				    // A dialed number that the manager recognizes as a DNIS keeps the normal
				    // priority of 25. Any other number is still recorded, but at priority 5. For
				    // example, unknown digits "5551234" are added with priority 5.
				    var dnisPriority = deviceManager.IsDNIS(calledNumber) ? 25 : 5;
				    AddDNISDetail(calledNumber, dnisPriority);	
				}			
			}
		}

        void HandlePathRequestEvent(PathRequestEvent pathRequestEvent)
        {
            if (pathRequestEvent != null && pathRequestEvent.AcdCallerDevice != null)
            {
                var callerName = pathRequestEvent.AcdCallerDevice.Name;

                if (!String.IsNullOrEmpty(callerName) && callerName.Equals(pathRequestEvent.AcdCallerDevice.Dn))
                {
                    callerName = string.Empty;
                }

                AddDetail(CallEventDetailType.PFANI, pathRequestEvent.AcdCallerDevice.Dn);
                AddDetail(CallEventDetailType.PFCALLERNAME, callerName);

                // Unlike the call-received path, this does not check for empty dialed digits and
                // always uses the default priority of 25.
                AddDNISDetail(pathRequestEvent.AcdCallerDevice.DialedDigits);
            }
        }

        /// <summary>
        /// PFDNIS is always added. PFDNISNAME follows, at the same priority, only when the number
        /// matches a configured DNIS on this media server.
        /// </summary>
        void AddDNISDetail(string dnis, int priority = 25)
        {
            AddDetail(CallEventDetailType.PFDNIS, dnis, priority);

            var matchingDnis = deviceManager.GetDNIS(Media.ID, dnis);

            if (matchingDnis != null)
            {
                AddDetail(CallEventDetailType.PFDNISNAME, matchingDnis.Name, priority);
            }
        }

        void ExtractPath()
        {
            SetPath(BaseEvent.DN, RawDevice);
        }

        /// <summary>
        /// A configured queue is identified by its PKey rather than its DN. For example, DN "5000"
        /// resolving to a Queue with PKey 12 stores the Queue detail "12". An extension, an agent
        /// or no match stores "5000".
        /// </summary>
        void SetPath(string rawDn, Devices.Device configuredDevice)
        {
            var pathNameToUse = rawDn;

            if (configuredDevice is Devices.Queue)
            {
                // for configured queues the PKey is used as the unique ID of the queue
                pathNameToUse = configuredDevice.PKey.ToString();
            }

            AddDetail(CallEventDetailType.Queue, pathNameToUse);

        }
        
        void ExtractDevice()
		{
			Devices.Device device = null; 

			// Path and queue events try the queue first, then the agent or extension. Alerted
			// tries the extension first, then the queue. Call events try the agent or extension
			// first, then the queue. ConfigEvent and any unlisted type leave RawDevice null.
			switch (BaseEvent.EventType)
			{
				case EventType.CallDivertedEvent:
				case EventType.CallEstablishedEvent:
				case EventType.PathRequestEvent:
				case EventType.PathCallAbandoned:
				case EventType.PathCallConnected:
				case EventType.PathOffered:
				case EventType.PathCallRerouted:
				case EventType.PathCallAnswered:
				case EventType.PathCallTimedOut:
				case EventType.PathCallWhisperBusy:
				case EventType.Queued:
				case EventType.QueuedFinal:
				case EventType.Unqueued:
				case EventType.TimerEnded:
				case EventType.PathCallDelivered:
				case EventType.PathCallNoGoodSecondaryDevicePath:
					device = GetQueue(BaseEvent.DN);
					if (device == null)
					{
                        device = GetAgentOrExtension();
				    }
				    break;
				case EventType.Alerted:
				    device = GetExtn();
				    if (device == null)
				    {
				        device = GetQueue(BaseEvent.DN);
				    }
                    break;
                    #region Other outcomes

                case EventType.CallClearedEvent:
				case EventType.CallConferencedEvent:
				case EventType.Redirected:
				case EventType.CallHeldEvent:
				case EventType.CallDeliveredEvent:
				case EventType.Generated:
				case EventType.CallTransferredEvent:
				case EventType.CallRetrievedEvent:
				case EventType.Queryed:
				case EventType.Dropped:
				case EventType.Unheld:
				    device = GetAgentOrExtension();
					if (device == null)
					{
                        device = GetQueue(BaseEvent.DN);
				    }
				    break;


                case EventType.ConfigEvent:
					break;
                    #endregion 
            }

			RawDevice = device;
		    // This is non-null only for PathCallDelivered events whose agent device has a DN.
		    SecondaryDevice = GetSecondaryDeviceFromMiTAIEvent(BaseEvent);
		}

		private Devices.Device GetSecondaryDeviceFromMiTAIEvent(BaseEvent baseEvent)
	    {
	        Devices.Device retVal = null;
	        if (baseEvent.EventType == EventType.PathCallDelivered)
	        {
                // The cast relies on every PathCallDelivered event being a PathCallDelivered
                // instance with a non-null AcdAgentDevice.
                var secondaryAgentDn = (baseEvent as PathCallDelivered).AcdAgentDevice.Dn;
                if (!string.IsNullOrEmpty(secondaryAgentDn))
                {
                    // The current media server's ID is passed as nodeID to an agent lookup that is
                    // not limited to this media server.
                    retVal = GetAgentByDNAnyMedia(Media.ID, secondaryAgentDn);
                }
	        }
	        return retVal;
	    }

	    /// <summary>
		/// For agents logged into extensions, we need to use the agent ID for anywhere sequences (agent with their extension DN), 
		/// and the extension number in everywhere else.
		/// For agents working in hotdesking, we only care about the current agent number for established/queued/failed/loggout
		/// </summary>
		Devices.Device GetAgentOrExtension()
		{
			Devices.Device retVal;

		    // A hotdesking agent always wins. Otherwise the extension for the DN is preferred, and
		    // a non-hotdesking agent is returned only when no extension matches.
		    var agent = GetAgent();

			if (agent != null && agent.IsHotdesking)
			{
                retVal = agent;
			}
			else
			{
                retVal = GetExtn();
			    if (retVal == null)
			    {
			        retVal = agent;
			    }
			}    		

			return retVal;
		}

		Extn GetExtn()
		{
			// Extensions are looked up on this media server only, by the event's own DN.
			return deviceManager.GetExtn(Media.ID, BaseEvent.DN);
		}

		Devices.Agent GetAgent()
		{
			// Agents are matched by reporting DN on this media server, using the event's DN.
			return deviceManager.GetAgentByReportingDN(Media.ID, BaseEvent.DN);
		}

        Devices.Agent GetAgentByDNAnyMedia(string nodeID, string dn)
        {
            return deviceManager.GetAgentByReportingDNAnyMediaServer(nodeID, dn);
        }

        Devices.Queue GetQueue(string dn)
		{
			// The queue is looked up on this media server only. The DN may come from the event,
			// from a conference's original destination, or from a path or group event.
			return deviceManager.GetQueue(Media.ID, dn);
		}

		private void ExtractDeviceState()
		{
			// Active and Inactive cover the listed types, and every other event type, Dropped
			// included, becomes Unknown. CallDeliveredEvent counts as Active, while
			// PathCallDelivered counts as Inactive.
			switch (BaseEvent.EventType)
			{
				case EventType.CallOriginatedEvent:
				case EventType.CallConferencedEvent:
				case EventType.Alerted:
				case EventType.TimerStarted:
				case EventType.CallDeliveredEvent:
				case EventType.CallDivertedEvent:
				case EventType.CallEstablishedEvent:
				case EventType.Generated:
				case EventType.CallRetrievedEvent:
				case EventType.Queryed:
				case EventType.DTMFDigits:
				case EventType.CallData:
				case EventType.Gone:
				case EventType.PathRequestEvent:
				case EventType.PathOffered:
				case EventType.PathCallAnswered:
				case EventType.QueuedFinal:
				case EventType.Unqueued:
				case EventType.ConfigEvent:
					DeviceState = CallEventDeviceState.Active;
					break;
				case EventType.CallClearedEvent:
				case EventType.Redirected:
				case EventType.CallHeldEvent:
				case EventType.CallTransferredEvent:
				case EventType.PathCallAbandoned:
				case EventType.PathCallConnected:
				case EventType.PathCallRerouted:
				case EventType.PathCallTimedOut:
				case EventType.PathCallWhisperBusy:
				case EventType.Queued:
				case EventType.TimerEnded:
                case EventType.PathCallDelivered:
                case EventType.PathCallNoGoodSecondaryDevicePath:
					DeviceState = CallEventDeviceState.Inactive;
					break;
				default:
					DeviceState = CallEventDeviceState.Unknown;
					break;
			}
		}

		
	}
}
