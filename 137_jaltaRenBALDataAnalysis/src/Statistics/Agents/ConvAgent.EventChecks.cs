#region [[ Using Directives ]]
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.Framework.Common;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Configuration;

using jaltaRen.RTStream;


using Elderix.PlatformGateway.Messaging;

using jaltaRen.Framework.ContactCenterManagement;
#endregion

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
	public abstract partial class ConvAgent : Agent
    {
        #region [[ Agent Override ]]
        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public AgnLineInfo GetCreateLine(string key)
        {
            // Lines are audited before the lookup, so whatever AuditLines changes in the
            // dictionary is already in effect when the key is searched or a new line is added.
            AuditLines(key);

            AgnLineInfo line = null;
            // A null or empty key creates nothing and returns null, so callers must check the
            // result.
            if (!string.IsNullOrEmpty(key))
            {
                // Repeated calls with the same key return the same line object, and only the first
                // call adds to the dictionary and advances the line counter.
                if (LinesDictionary.ContainsKey(key))
                {
                    line = LinesDictionary[key];
                }
                else
                {
                    // Line numbers wrap at 1000, so 999 is followed by 0 and an agent with many
                    // lines can hold two lines with the same number; the key, not the number, is
                    // what is unique.
                    mNextLineNumber = (mNextLineNumber + 1) % 1000;
                    line = new AgnLineInfo(this, key, mNextLineNumber);
                    LinesDictionary.Add(key, line);
                    if (Logger.ShouldLog(Level.debug))
                    {
                        Logger.Log(Level.debug, "ConvAgent::GetCreateLine() - created line [{0}] for agent [{1}]. Total lines [{2}]", key, ID, LinesDictionary.Count);
                    }
                }
            }

            return line;

        }

        public AgnLineInfo GetWorktimerLine()
        {
            AgnLineInfo ret = null;
            IList<AgnLineInfo> tmpLines = GetLinesInState(LineStates.Worktimer);
            if (tmpLines.Count > 0)
            {
                if (tmpLines.Count > 1)
                {
                    // When more than one line is in worktimer, a line that has an associated queue
                    // is preferred, so queue-related wrap-up is credited to that queue rather than
                    // to whichever line was listed first.
                    var worktimerLineWithQueue = tmpLines.FirstOrDefault(c => c.AssociatedQueue != null);
                    Logger.Log(Level.error, "More then one line is in worktimer. This should not be possible, using first.");
                    if (worktimerLineWithQueue != null)
                    {
                        // This overwrites only the local copy returned by GetLinesInState; the
                        // agent's own lines are not reordered.
                        tmpLines[0] = worktimerLineWithQueue;
                    }
                }
                // With exactly one line in worktimer it is returned as is; with none, the method
                // returns null.
                ret = tmpLines[0];
            }

            return ret;
        }

        /// <summary>
        /// Generate Worktimer ID.
        /// First: Attempt to use callId of message in the inbox.
        /// Second: Attempt to use callId of line in workitmer.
        /// Default:  If unable to get id then return empty.
        /// </summary>
        /// <returns></returns>
        public string GenerateWorktimerID()
        {
            string retId = String.Empty;
            // An inbox message id takes priority over the call on the worktimer line, so while the
            // inbox holds at least one message the worktimer id comes from the inbox even if a
            // worktimer line exists.
            if (Inbox != null && Inbox.InboxMessageIds != null && Inbox.InboxMessageIds.Count >= 1)
            {
                retId = Inbox.InboxMessageIds.ElementAt(0);
            }
            else
            {
                // If neither source is available the id stays empty, never null, unless the line's
                // CurrentCall is itself null.
                AgnLineInfo line = GetWorktimerLine();
                if (line != null) retId = line.CurrentCall;
            }


            return retId;
        }

        /// <summary>
        /// A new list is built on every call, so callers may change it without touching the agent's
        /// lines; an agent with no lines gives an empty list.
        /// </summary>
        public List<AgnLineInfo> GetLinesInState(LineStates state)
        {
            List<AgnLineInfo> linesInState = new List<AgnLineInfo>();

            foreach (AgnLineInfo line in LinesEnumerable)
			{
                if (line.CurrentLineState == state)
                    linesInState.Add(line);
			}
            return linesInState;
        }

        /// <summary>
        /// This stops at the first line in an active ACD state, so it only tells whether one
        /// exists, not which or how many.
        /// </summary>
        public bool HasActiveAcdLineState()
        {
            foreach (AgnLineInfo line in LinesEnumerable)
            {
                if (line.CurrentLineState.IsActiveACDState())
                    return true;
            }
            return false;
        }

        ///**********************************************************************************************************************
        /// <summary>
        /// create entries in Queue, Agent and Group Daily call stats tables
        /// to track preferred agents' and agents' in group talk times
        /// </summary>
        ///**********************************************************************************************************************/
        public override bool Flush()
        {
            // If the base flush fails, nothing below runs, so interval, shift and device-by-device
            // data are not flushed for this agent on that pass.
            if(!base.Flush())
            {
                return false;
            }

            // The same active media time is handed to both the interval data and the
            // device-by-device manager, so both stores close their periods at one instant.
            if (m_IntervalData != null)
            {
                m_IntervalData.Flush(GetActiveMediaTime());
            }

            // The null check is on m_Shifts while the flush goes through ShiftStats, so the two
            // are expected to be set together, as InitDataMgrs does.
            if (m_Shifts != null)
            {
                ShiftStats.Flush();
            }

            if (DeviceByDeviceMgr != null)
            {
                DeviceByDeviceMgr.Flush(GetActiveMediaTime());
            }

            return true;
        }


        //**********************************************************************************************************************
        /// <summary>
        /// function to handle actions that have to be undertaken by an agent when the ACD (sd=VirtualSiteDeviceID is activated) 
        /// or deactivated (ie roll over of data on midnight (ACD's time)
        /// </summary>
        //**********************************************************************************************************************
        public override void ACDDateChanged() 
        {
            // TRACE
            Logger.Log(Level.info, "ConvAgent::ACDDateChanged() - Agent [{0}] moving to new day.", Name);

            // shifts manager will send ended for any shift currently open, but will not credit until the first event occurs
            if (m_Shifts != null)
            {
                // Shift data is rolled over before the device-by-device statistics are reset for
                // the new day.
                ShiftStats.ACDDateChanged();
            }

            // Unlike Flush, this has no null check, so InitDataMgrs must have run before a date
            // change arrives.
            DeviceByDeviceMgr.ResetStats(GetActiveMediaTime());
        }

        /// <summary>
        /// Function invoked for each queue this agent is member/supervisor of
        /// </summary>
        /// <param name="queue">A queue object this agent is member or supervisor of</param>
        public override void AddQueue(Queue queue)
        {
            // need to add QueueNow Data if agent not yet a member/supervisor of this queue 
            // to the queue 
            base.AddQueue(queue);

            // Queues that are not ConvQueue only get the base handling; no group join and no
            // queue-now credit happen for them.
            ConvQueue cqueue = queue as ConvQueue;
	        if (cqueue == null)
		        return;

            //**********************************************************************************************************************
            /// In order to ensure that Inbound channels to agents are treated as ACD channels, 
            /// we need to join agents to all verification groups for all media routes at startup. 
            /// We don't have the group to media route associations, so instead, we just join 
            /// the agent to every group they are a member of to cover the verfication calls.
            /// Note: 1. use the Device function to retrieve the groups this agent is a member of rather than 
            ///          the one passed (see Device declaration)
            ///       2. statistics manager joins/splits agents from groups according to presence updates received
            ///          (consider group preference, etc)
            //**********************************************************************************************************************/
            string[] StrGroupArray = PresenceData.GroupListPresentIn.Select(c => c.Pkey.ToString()).ToArray();
            // With no groups present, JoinGroup is not called at all, rather than being called
            // with an empty array.
            if (StrGroupArray.Any())
            {
                JoinGroup(StrGroupArray);
            }

            //**********************************************************************************************************************
            /// fire event to credit agent with queuenow data so they are counted on startup, if their login state is based
            /// on logged into a protected queue (purple network etc)
            //**********************************************************************************************************************
            StatsQueueNowData queueNow = cqueue.QueueNow;
            if (queueNow != null)
            {
                // This should be zero like the other sd=0 queue now data members
                DateTime dtTime = StatisticManager.GetACDTimeByMedia(MediaServer.ID);

                queueNow.CreditAgentData(new AgentStateChangedEventArgs(dtTime, this));
            }
			else
			{
                Logger.Log(Level.error,"QueueNow data in ConvQueue is null.");
            }
		}

        private string GetCallIDToInvokeActionOn(string callID, DeviceCtrlActionType action)
        {
            // With no linked call an empty id is returned; as written, the loop below never picks
            // an id, so the method returns empty on every path.
            ConvMetadata cmd = GetLinkedCall(callID);

            if (cmd == null)
                return string.Empty;

            // Events are walked from newest to oldest.
            for (int i = cmd.Events.Count - 1; i >= 0; i--)
            {
                ConvEvent convEvent = (cmd.Events[i] as ConversationEventData).ConversationEvent;

                if (convEvent.IsNative && action != DeviceCtrlActionType.ModifyCallKey)
                {
                }
            }

            return string.Empty;
        }
        #endregion [[ Agent Override ]]

        /// <summary>
        /// initializes data managers, should be called in ctor of derived classes
        /// </summary>
        protected void InitDataMgrs ()
        {
            // All four managers are created here and nowhere else in this file; Flush and
            // ACDDateChanged rely on this having run in the derived constructor.
            m_Shifts = new AgnAgentShifts(this);
            m_IntervalData = new AgnAgentIntervalDataMgr(this);
            DeviceByDeviceMgr = new DeviceByDeviceDataMgr(this);
            m_presenceData = new AgentPresenceData(this);
        }

        protected virtual bool CheckCallEstablished(ConvEvent cEvent)
        {
            AgnLineInfo line = GetLineForEvent(cEvent);

            if (line != null)
            {
                // A conference event settles the question here and always returns true once a line
                // exists; no outbound or talk-state test below is reached for it.
                if (cEvent.EventCause == EventCause.conference)
                {
                    // On a non-native conference where the agent shows only as the voice switch,
                    // the agent's line URI is added once as a possible forwarding number, and a
                    // duplicate is not added.
                    if (!cEvent.IsNative && !Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine))
                        && !Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine))
                        && Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceSwitch))
                        && !cEvent.ConversationMetadata.PotentialCallForwardingDNs.Contains(Employee.LineUri))
                    {
                        cEvent.ConversationMetadata.PotentialCallForwardingDNs.Add(Employee.LineUri);
                    }
                    return true;
                }
                else if (cEvent.IsNative)
                {
                    // A native event where the agent is both voice line and main line and is also
                    // the native transferring device is refused, so the transferrer's own leg is
                    // not joined again.
                    if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine))
                        && Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine))
                        && cEvent.ConversationMetadata.NativeTransferringDevice == this)
                    { 
                        
                        // If we're already in an active call and this is the line we originated the transfer from then
                            // we're most likely receiving this callback in a bad state. This really should not be occuring. 
                        // We shouldn't even be transferring a second call if we're already in a call.
                        return false;
                    }
                    
                }

                // Outbound Call (ie PC Endpoint calling out), Agent line is OUTBOUND
                if (line.CurrentLineState.IsOutbound() || line.CurrentLineState.IsIdle() || line.CurrentLineState.IsOutboundHold())
                {
                    // In outbound, idle or outbound-hold states an event on the agent's main line
                    // from another transferring device is accepted, so the established leg is
                    // still joined.
                    if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine)) && cEvent.ConversationMetadata != null
                        && cEvent.ConversationMetadata.NativeTransferringDevice != this)
                    {
                        // The agent is transferring a supervisor on a phone and we got a buffer event  
                        // Attempt to recover by returning true.
                        return true;
                    }
                }

                // An outbound native call counts only when the main line id is an endpoint of this
                // agent's media server, which keeps events from other media servers out.
                if (line.CurrentLineState.IsOutbound() && Employee.Equals(cEvent.GetDeviceByType(DeviceType.SipEndpoint)) &&
                    cEvent.IsNative && cEvent.GetDeviceIdByType(DeviceType.MainLine) != null &&
                    StatisticManager.IsEndpointForThisMedia(MediaServer, cEvent.GetDeviceIdByType(DeviceType.MainLine).Id))
                {
                    //this is outbound call.
                    return true;

                }

                if ( line.CurrentLineState.IsOutbound() && Employee.Equals(cEvent.GetDeviceByType(DeviceType.VirtualDevice)))
                {
                    //The Employee is the target of the outbound call. We get an establish event for it.
                    return true;
                }

                // A line already in a talk state is not joined a second time; this check runs
                // after all the outbound cases above.
                if (line.CurrentLineState.IsTalkState())
                {
                    //we already in talk state or transfer, join not needed
                    return false;
                }
            }

            // The checks from here on also run when no line exists for the event.
            if (IsEmployeeConferencingDevice(cEvent))
            {
                return true;
            }


            // The data-media service-not-available request is only accepted when the line is
            // already on hold; without a line it falls through to the checks below.
            if (cEvent.MyConversationEvent != null && cEvent.MyConversationEvent.MediaType == MediaType.Data &&
                cEvent.EventCause == EventCause.ServiceNotAvailable && cEvent.EventType == EventType.Request &&
                Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine)))
            {
                if (line != null && line.CurrentLineState.IsHoldState())
                {
                    return true;
                }
            }

            // Voice-line ownership alone is enough only when the event carries no queue device;
            // with a queue present, the agent must match the queue, extension or native SIP
            // endpoint.
            if (cEvent.GetDeviceIdByType(DeviceType.Queue) == null && Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine)))
            {
                return true;
            }
            else if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.Queue)) 
                || Employee.Equals(cEvent.GetDeviceByType(DeviceType.Extension))
                || Employee.Equals(cEvent.GetDeviceByType(DeviceType.SipEndpoint)) && cEvent.IsNative)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// We need to check if the newly connected/ringing device is a conferencing device belonging to an agent
        /// </summary>
        /// <param name="cEvent"></param>
        /// <returns></returns>
        private bool IsEmployeeConferencingDevice(ConvEvent cEvent)
        {
            // Only Agent-type device ids are looked up by key, and the first one that resolves to
            // this employee returns true.
            foreach (DeviceId deviceId in cEvent.DeviceIDs)
            {
                if (deviceId.DeviceType == DeviceType.AGENT)
                {
                    if (Employee.Equals(StatisticManager.GetDeviceByPkey(deviceId.DevicePkey)))
                        return true;
                }
            }
            return false;
        }

        protected virtual bool CheckCallFailed(ConvEvent cEvent)
        {
            // Voicemail and direct ring have no deviceId
            if (cEvent.ContainsDevice(Employee))
                    return true;
                else
                    return false;
            }

        /// <summary>
        /// Returns true if a call was originated using this device.
        /// Joins call if originate with join event is received instead of originated.
        /// </summary>
        /// <param name="cEvent">the event </param>
        /// <returns></returns>
        private bool CheckOriginatedEvent(ConvEvent cEvent, out bool joinConv)
        {
            // Returning true always comes with joinConv set, so an originate event that involves
            // the employee always joins the conversation.
            if (cEvent.ContainsDevice(Employee))
            {
                joinConv = true;
                return true;
            }
            else
            {
                joinConv = false;
                return false;
            }
        }

        /// <summary>
        /// Returns true if CallReceived event is first event when conference is initiated to join the 
        /// conference. This is done to join the conference BUG 4668
        /// </summary>
        /// <param name="cEvent"></param>
        /// <param name="joinConv"></param>
        /// <returns></returns>
        protected virtual bool CheckCallReceivedEvent(ConvEvent cEvent, out bool joinConv)
        {
            joinConv = false;
            // Only an active device with a Transferred cause is treated as a call received; every
            // other case leaves joinConv false.
            if (cEvent.DeviceState == DeviceState.ACTIVE && cEvent.EventCause == EventCause.Transferred)
            {
                joinConv = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Verify if a ring event started for this device
        /// Occurs when :
        /// 1) agent or employee is direct called
        /// 2) headset is ringing.
        ///     a) If employee is ringing and they aren't in a Talk state already
        /// 
        /// Before being considered ringing, the call must either be deleted from the CallStore and the call must
        /// be in the appropriate Talk State.
        /// Without this validation, the call could be double credited due to Mivox processing having a delay in case
        /// of a call transfer not xfered event. This event is processed in CallStateManager first preventing duplicate credits.
        /// </summary>
        /// <param name="cEvent">event</param>
        /// <returns></returns>
        protected virtual bool CheckRingingEvent(ConvEvent cEvent, out bool joinConv)
        {
            bool flag = false;
            joinConv = false;

            AgnLineInfo line = GetLineForEvent(cEvent);

            if (line != null)
            {
                // A line already ringing or talking normally ignores a second ring, which prevents
                // crediting the same ring twice.
                if (line.CurrentLineState.IsTalkState() || line.CurrentLineState.IsRinging() || line.CurrentLineState.IsRingingNonACD())
                {
                    //We've already processed this event for this line, unless the call is going from non-acd to acd ringing.
                    //This is done to work around a mivox processing bug for direct ring, singlestep transfers and conferences
                    if (cEvent.EventCause == EventCause.Direct && line.CurrentLineState.IsRinging() || line.CurrentLineState.IsRingingNonACD())
                    {
                        Logger.Log(this, Level.info, "Ignoring returning false  as most likely this call is going from non-acd to acd ringing: CurrentLineState [{0}]", line.CurrentLineState);
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            if (cEvent.EventType == EventType.CallState && cEvent.DeviceState == DeviceState.RINGING)
            {
				// Rings are tried in order: main line with a queue as primary device, a transfer
				// to this employee, a caller already known to the line, and then the employee as
				// primary device. The first match joins the conversation.
				if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine)) && cEvent.PrimaryDevice is Queue)
				{
					// If the destinationdevice call key is subscriber and  its this device then call should be credited
                    flag = true;
					joinConv = true;
                }
                else if (cEvent.TransferId != null && Employee.Equals(cEvent.PrimaryDevice))
                {
					flag = true;
					joinConv = true;
                }
                else if (line != null && line.IsKnownCaller(cEvent))
                {
                    flag = true;
                    joinConv = true;
                }
                else if (Employee.Equals(cEvent.PrimaryDevice))
                {
                   flag= true;
                   joinConv = true;
                }
                
            }
            //In some cases mivox transfer ring event is 'ConferencedIn' event type instead, expected by legacy CM.
            else if (cEvent.EventType == EventType.Conference && cEvent.DeviceState == DeviceState.Ring)
            {
                bool isEmployeeASubscriber = Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine));
                bool isEmployeeASipEndpoint = Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine));

                // The lookup result is not used, and it runs only when the event carries a
                // voice-line device.
                if (cEvent.GetDeviceIdByType(DeviceType.VoiceLine) != null)
                    DeviceManager.GetDeviceBySipEndpoint(cEvent.Media.FKSite, cEvent.GetDeviceIdByType(DeviceType.VoiceLine).Id);

                if (isEmployeeASubscriber || isEmployeeASipEndpoint)
                {
                    // The SIP endpoint that started the native transfer must not join its own
                    // transfer's ring.
                    if (isEmployeeASipEndpoint && cEvent.ConversationMetadata.NativeTransferringDevice == this)
                    {
                        flag = false;
                        joinConv = false;
                    }
                    else
                    {
                        flag = true;
                        joinConv = true;
                    }
                }
            }
            else if (cEvent.EventType == EventType.Transferred)
            {
                bool isEmployeeASipEndpoint = Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine));
                if (cEvent.EventCause == EventCause.Transferred)
                {
                    if (isEmployeeASipEndpoint && cEvent.ConversationMetadata.NativeTransferringDevice == this)
                    {
                        joinConv = false;
                    }
                    else
                    {
                        joinConv = true;
                    }
                }
                // If the agent is the destination this sets joinConv even when the Transferred
                // branch above has set it to false.
                if (cEvent.EventCause == EventCause.InitiatedCall || cEvent.EventCause == EventCause.busy
                    || cEvent.EventCause == EventCause.Direct)
                {
                    if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.CalledDevice)))
                    {
                        joinConv = true;
                    }
                }
                // Every Transferred event returns true, whether or not joinConv was set.
                flag = true;
            }

            return flag;
        }

        private bool CheckChannelCreate(ConvEvent cEvent, out bool joinConv)
        {
            bool flag = false;
            joinConv = false;

            switch (cEvent.DeviceState)
            {
                case DeviceState.Idle:
                    // A channel-create event where the agent appears only as the virtual device,
                    // and not as the main line, is not credited.
                    if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.VirtualDevice)) && !Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine))) 
                    {
                        //If the channelcreate event is to confirm a muted agent joining the conference, then return false so that
                        //the call is not credited
                        flag = false;
                    }
                    else if (cEvent.ConversationMetadata.NativeTransferringDevice != this && !Employee.Equals(cEvent.GetDeviceByType(DeviceType.SipEndpoint)))
                    {
                        //When an agent is on a conference and confirm button is pressed, we get a channelcreate state 
                        //event indicating the agent is in a softhold state. allow joconv for this scenario
                        joinConv = true;
                        flag = true;
                    }
                    break;
                case DeviceState.Setup:
                    // In setup state, flag and joinConv are both true only when the employee is
                    // the primary device.
                    flag = joinConv = Employee.Equals(cEvent.PrimaryDevice);
                    break;
            }

            return flag;
        }

        private bool CheckHoldEvent(ConvEvent cEvent)
        {
            bool calculateTime = false;
            try
            {
                AgnLineInfo line = GetLineForEvent(cEvent);
                if (line != null)
                {
                    // Hold time is only counted for status-changed events, route-resource retrieve
                    // events, or agent-state events on ACD calls; park events on IXN nodes are
                    // handled in the next branch.
                    if (cEvent.EventType == EventType.StatusChanged || (cEvent.EventType == EventType.RouteResource && cEvent.EventCause == EventCause.Retrieve) ||
                        (cEvent.EventType == EventType.AgentState && cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.IsACD))
                    {
                        if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine)) ||
                            Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine)) ||
                            Employee.Equals(cEvent.GetDeviceByType(DeviceType.SipEndpoint)) ||
                            Employee.Equals(cEvent.GetDeviceByType(DeviceType.Queue)) ||
                            Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceSwitch)))
                        {
                            if (cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.IsConference)
                            {
                                //conferenced out, agent hold or agent resume event from agent handset
                                calculateTime = Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceSwitch));
                            }
                            else
                            {
                                //transfer
                                calculateTime = true;
                            }
                        }


                        if (!calculateTime && cEvent.PrimaryDevice != null && cEvent.PrimaryDevice.Equals(Employee))
                        {
                            //agent reconnect  or direct transfer resume
                            calculateTime = true;
                        }
                    }
                    else if (cEvent.IsParkEvent && MediaServer.NodeType == NodeTypes.IXN)
                    {
                        // Park handling is skipped only when a single device is affected and the
                        // line is outbound.
                        if (cEvent.AffectedDevices.Count > 1 || line.CurrentLineState != LineStates.Outbound)
                        {
                            //agent reconnect after park
                            if ((cEvent.PrimaryDevice != null && cEvent.PrimaryDevice.Equals(Employee)) ||
                                (Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine)) || (cEvent.ConversationMetadata != null &&
                                !cEvent.ConversationMetadata.IsConference && Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine)))))
                            {
                                calculateTime = true;
                            }
                        }
                    }
                }

                // For conferences only the agent's own voice-switch device may count hold time; if
                // the event has no voice switch, the earlier result stands.
                if (calculateTime && cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.IsConference)
                {
                    //BUG 5321: for conferences, only care about hold/resume or conferenced out (conference lost) events from the agent's device
                    Device subscriberDevice = cEvent.GetDeviceByType(DeviceType.VoiceSwitch);
                    if (subscriberDevice != null)
                    {
                        calculateTime = Employee.Equals(subscriberDevice);
                    }
                }

                // Runs on every path that does not throw, even when no time is counted, so the
                // holder and held record stays current for the retrieve checks.
                UpdateHeldAndHoldDevice(cEvent); //important to call this function even for confEvents and conf out events.
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            return calculateTime;
        }

        protected virtual bool CheckRetreiveHoldEvent(ConvEvent cEvent)
        {
            AgnLineInfo line = GetLineForEvent(cEvent);
            bool calculateTime = false;
            // A Retrieve cause counts time only when the retrieving device is this employee.
            if (cEvent.EventCause == EventCause.Retrieve)
            {
                calculateTime = Employee.Equals(cEvent.PrimaryDevice);
            }
            else
            {
                if (line != null && line.IsHold())
                {
                    if ((cEvent.EventType == EventType.Conference && cEvent.DeviceState == DeviceState.Connected) ||
                        cEvent.EventType == EventType.Connected || cEvent.EventType == EventType.Agent)
                    {
                        calculateTime = Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine)) ||
                                        Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine)) ||
                                        Employee.Equals(cEvent.GetDeviceByType(DeviceType.Queue)) ||
                                        Employee.Equals(cEvent.GetDeviceByType(DeviceType.ConferenceBridge)) ||
                                        Employee.Equals(cEvent.PrimaryDevice);
                    }
                    else if (cEvent.EventType == EventType.Retrieved) //Attempting to handle the retrieve call in case 21 as well
                    {
                        // A Retrieved event on a held line counts without checking which device it
                        // is on.
                        calculateTime = true;
                    }
                }
                else if (line != null && cEvent.EventType == EventType.Agent)
                {
                    calculateTime = Employee.Equals(cEvent.GetDeviceByType(DeviceType.VoiceLine)) ||
                                        Employee.Equals(cEvent.GetDeviceByType(DeviceType.MainLine));
                }
                else if (cEvent.EventType == EventType.Connected && cEvent.IsNative)
                {
                    //This case seems to be that the transfer agent has sent the TransferComplete, and now mivox
                    //sends a confpartyjoined as a connected for the one leg. We are crediting the time of this agent
                    calculateTime = Employee.Equals(cEvent.PrimaryDevice);
                }

            }
            // Every hold initiator is cleared after each check, whether or not time was counted.
            ClearHeldAndHoldDevice(cEvent);
            return calculateTime;
        }

        /*BUG FIX: 4392; All this group of code helps to debug hold/retreive time credits */
        /// <summary>
        /// Supervisor hold and retrieve agent time is being wrongly credited to the Agent.
        /// Hence always update the Holding / Held relationship for any event, and check it when hold and retrieve events are received.
        /// </summary>
        /// <param name="evt"></param>
        /// <returns></returns>
        private bool UpdateHeldAndHoldDevice(ConvEvent evt)
        {
            bool device = false;
            try
            {
                if (evt.ConversationMetadata == null)
                {
                    return false;
                }
                DeviceId voiceLine = evt.GetDeviceIdByType(DeviceType.VoiceLine);
                DeviceId main = evt.GetDeviceIdByType(DeviceType.MainLine);
                DeviceId switchDevice = evt.GetDeviceIdByType(DeviceType.VoiceSwitch);
                string holdInitiator = string.Empty;
                string originalHeldDevice = string.Empty;
                //Conference Involved
                if (switchDevice != null)//voice conference
                {
                    // A supervisor help request maps the voice switch as holder of the
                    // virtual-device agent; voiceLine and main must both be present here, or the
                    // Id reads throw and the exception is logged.
                    if ((evt.ConversationMetadata.RequestHelpBySupervisor != null) &&
                        evt.ConversationMetadata.RequestHelpBySupervisor.ContainsKey(Employee.LineUri) &&
                        voiceLine.Id == main.Id)
                    {
                        DeviceId agent = evt.GetDeviceIdByType(DeviceType.VirtualDevice);
                        if (agent != null)
                        {
                            evt.ConversationMetadata.UpdateHoldInitiatorHeldDevice(switchDevice.Id,agent.Id,true);
                            holdInitiator = switchDevice.Id;
                            originalHeldDevice = agent.Id;//held agent supervisor
                            device = true;
                        }
                    }
                    else
                    {
                        device = true;
                        string sdId = switchDevice.Id;
                        if (evt.ConversationMetadata.IsConference)
                        {
                            holdInitiator = sdId;
                            originalHeldDevice = sdId;
                            evt.ConversationMetadata.UpdateHoldInitiatorHeldDevice( holdInitiator, originalHeldDevice, true);
                        }
                        else if(voiceLine!=null && main!=null)
                        {
                            if (switchDevice.Id.Equals(main.Id))
                            {
                                holdInitiator = sdId;
                                originalHeldDevice = voiceLine.Id;
                            }
                            else
                            {
                                holdInitiator = sdId;
                                originalHeldDevice = main.Id;
                            }
                        }
                        else if(switchDevice!=null && evt.IsNative) //in native transfer we get only sd device in it
                        {
                            holdInitiator = sdId;
                            //sd device will be same as employee device  added this else if to log piece of code
                            originalHeldDevice = (evt.ConversationMetadata.ANI == switchDevice.Id) ? evt.ConversationMetadata.DNIS : evt.ConversationMetadata.ANI;
                            if (holdInitiator == originalHeldDevice && !string.IsNullOrEmpty(evt.ConversationMetadata.PFDNIS))
                            {
                                //Important!! In supervisor transfers all the 3 parties are on sip, so holdInitiator and held device detection fails using current logic. For such cases Handsfree SIP, the agent calls the
                                //supervisor through the PFDNS instead of the direct ANI or DNIS. Hence use this :) 
                                originalHeldDevice = evt.ConversationMetadata.PFDNIS;
                                Logger.Log(Level.info, "UpdateHeldAndHoldDevice" + " - Agent: [" + Name + "] - Using PFDNIS as HeldDevice" + " - HoldInitiator: [" + holdInitiator + "] - HeldDevice: [" + originalHeldDevice + "] ");
                            }else if (string.IsNullOrEmpty(originalHeldDevice) && !string.IsNullOrEmpty(holdInitiator) &&
                                evt.ConversationMetadata.CallInfoMap != null && evt.ConversationMetadata.CallInfoMap.ContainsKey("CallbackTimeReceived"))
                            {
                                DateTime time2;
                                // The parsed time is compared with DateTime.Now, which will almost
                                // never be equal, so this test passes whenever the callback time
                                // parses.
                                if (DateTime.TryParse(evt.ConversationMetadata.CallInfoMap["CallbackTimeReceived"].Item1, out time2) && time2 != DateTime.Now
                                    && evt.ConversationMetadata.CallInfoMap.ContainsKey("ToAddress"))
                                {
                                    originalHeldDevice = evt.ConversationMetadata.CallInfoMap["ToAddress"].Item1;
                                    Logger.Log(Level.info, "UpdateHeldAndHoldDevice" + " - Agent: [" + Name + "] - HoldInitiator: [" + holdInitiator + "] - " +
                                        string.Format("using To_Address as HeldDevice: [{0}] - Event: [{1}] - CallID: [{2}]", originalHeldDevice, evt.EventType, evt.GlobalCallId));
                                }
                            }
                        }
                    }
                }
                else if (evt.DeviceState == DeviceState.PendingTransfer)
                {
                    //comming from call_established + single step transfer
                    device = true;
                    if (evt.PrimaryDevice != null && evt.PrimaryDevice.PKey == Employee.PKey)
                    {
                        //Employee is initiating the transfer
                        originalHeldDevice = Employee.LineUri;
                    }
                    if (!evt.ConversationMetadata.HoldInitiatorHeldDevicePair.ContainsKey(Employee.LineUri)
                        && voiceLine != null && main != null)
                    {
                        // This usually happens when agent is placed on hold by device A and device A is trying to connect device B
                        holdInitiator = Employee.LineUri == main.Id ? voiceLine.Id : main.Id;
                        Logger.Log(this, Level.info, "Setting the hold initator [{0}] based on the other device being the held party [{1}] ", holdInitiator,originalHeldDevice);
                    }
                }

                // Nothing is written unless both the holder and the held party are known.
                if (device && !string.IsNullOrEmpty(originalHeldDevice) && !string.IsNullOrEmpty(holdInitiator))
                {
                    //handset should always be key. revert Supervisor Holding and employee. Agent is held by himself
                    //case 1: agent initiated - agent is held by self-agent, supervisor
                    //case 2: supervisor is initiated (agent is placed on hold by a supervisor) - agent is placed on hold by self - agent and superviosor
                    //To handle these cases, remove the key if found, and overwrite the new entry
                    if (evt.ConversationMetadata.HoldInitiatorHeldDevicePair.ContainsKey(originalHeldDevice)
                         && evt.ConversationMetadata.HoldInitiatorHeldDevicePair[originalHeldDevice] == holdInitiator)
                    {
                        evt.ConversationMetadata.UpdateHoldInitiatorHeldDevice(originalHeldDevice, holdInitiator, false);//remove key value
                    }
                    evt.ConversationMetadata.UpdateHoldInitiatorHeldDevice(holdInitiator, originalHeldDevice, true);//swap key value

                    Logger.Log(this, Level.info, "Current Held states for Agent [{0}]: Holding Initiator is [{1}] and the Held party is [{2}]", Name, holdInitiator, originalHeldDevice);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
            return device;
        }

        /// <summary>
        /// Clear In in case conference is dropped by consult (agent). Do not remove Hold as time has to be accrued 
        /// @see GLO-7956
        /// </summary>
        /// <param name="evt"></param>
        private void ClearHeldAndHoldDevice(ConvEvent evt)
        {
            if (evt.ConversationMetadata == null)
            {
                return;
            }
            evt.ConversationMetadata.ClearAllHoldInitiators();
        }

        private bool CheckCancelWorktimer(ConvEvent cEvent)
        {
            // Worktimer is cancelled only while it is running and the event's primary device is
            // this employee.
            return (IsWorkTimer && Employee.Equals(cEvent.PrimaryDevice));//worktimer should be from Agent. Iam Primary device
        }

        private bool CheckCallTransferredEvent(ConvEvent cEvent, ref Boolean joinconv, ref Boolean leaveconv)
        {
            bool flag = false;
            leaveconv = false;

            
            //Single step transfer. VoiceLine in Single Step transfer is joinConv (joinConv) just like Multi-step transfer

            if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.SipEndpoint)))
            {
                int globalCallId;

                // A native transfer with a numeric global call id leaves the conversation unless a
                // worktimer should start or is already running.
                if (cEvent.IsNative && int.TryParse(cEvent.GlobalCallId, out globalCallId))
                {
                    // verify worktimer is available
                    // verify we already have a WT line. If we do then we should credit otherwise go to sleep as we're way 
                    // too early on
                    bool shouldEnableWorkTimer = ShouldEnableWorkTimer(cEvent);
                    bool isAlreadyInWorktimer = IsAlreadyInWorktimer(cEvent);
                    if (!shouldEnableWorkTimer && !isAlreadyInWorktimer)
                    {
                        leaveconv = true;
                    }
                }
                flag = true;

            }
            else if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.Subscriber)))
            {
                flag = true;
                joinconv = true;
            }
            else if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.CallWaiting)) && (int)cEvent.EventCause == 128)
            {

                //check for 128 as cause, as SIP_SIP2Trans.xml and SIP_Framework.xml, have cause as online tx id, fm tx id respectively
                flag = true;

            }
            //Multi Step transfer verify if the call could be connected, cases where agent fails to connect. Which is a failed transfer not inconnect
            else if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.CallWaiting)) && cEvent.DeviceState == DeviceState.TRANSFERRING)
            {
                flag = true;
            }
            return flag;
        }

        public bool IsAbandonedCallClearedEvent(ConvEvent cEvent)
        {
            return (cEvent.EventType == EventType.ConnectionCleared && cEvent.EventCause == EventCause.newCall);
        }

        private bool ValidateConnectCancelledEvent( ConvEvent cEvent)
        {
            if (cEvent.EventType == EventType.ConnectionCleared && cEvent.EventCause == EventCause.newCall)
            {
                //Connectioncleared could also come to destination device; callKey =destination and vendorCause=AcdType3
                AgnLineInfo workTimerLine = GetWorktimerLine();
                // A cleared event for the call that is in worktimer is not treated as abandoned.
                if (workTimerLine != null && workTimerLine.CurrentCall == cEvent.GlobalCallId)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CheckConnectionClearedEvent(ConvEvent cEvent, out bool callAbandoned)
        {
            if ( !ValidateConnectCancelledEvent( cEvent ) )
            {
                callAbandoned = false;
            }
            else
            {
                // we should now handle the abandoned calls 
                // (Abandoned calls should only have NewCall as causecode)
                callAbandoned = IsAbandonedCallClearedEvent( cEvent );
            }
            return callAbandoned;
        }

        /// <summary>
        /// This function checks whether the work timer needs to be enabled or cancelled.
        /// For the moment, all we are doing is setting and cancelling a flag
        /// </summary>
        private bool CheckWorktimer(ConvEvent cEvent, ref Boolean joinConv, ref Boolean leaveConv)
        {

            bool flag = Employee.Equals(cEvent.PrimaryDevice);

            // Starting the worktimer always joins the conversation; the return value still depends
            // on the employee being the primary device.
            if (cEvent.EventCause == EventCause.StartWorkTimer)
            {
                joinConv = true;
                return flag;
            }

            //confirmedend would mean call is done 
            if (cEvent.EventCause == EventCause.EndWorkTimer)
            {
                // Ending the worktimer sets leaveConv but does not clear joinConv if the caller
                // had already set it.
                leaveConv = true;
            }

            return flag;
        }
    }
}
