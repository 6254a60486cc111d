/*
 * Models a voice queue that credits statistics from conversation events. The constructor wires the
 * queue-now, interval, spectrum and device-by-device managers, plus one AgnConvData that serves as
 * both MyAgnConvData and CallData. CreditConvEvent first asks EventAffectsMe whether an event
 * concerns this queue, which per event type also sets the join and leave flags. It then dispatches
 * to queued, offered, dequeued, transfer or DND handling and ends by updating group statistics.
 * Transfers in both paths go through CheckTransferEvent, which also detects an agent stolen
 * mid-transfer. Date rollover and Flush fan out to the sub-managers.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class ConvQueue : Queue
    {
        public ConvQueue(Guid pKey, MediaServer mediaServer, String iD, String name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            QueueNow = new AgnQueueNowData(this);
            IntervalData = new VoiceQueueIntervalDataMgr(this);
            SpectrumDataMgr = new QueueSpectrumDataMgr(this);

            DeviceByDeviceManager = new DeviceByStatisticsQueueDataMgr(this);

            // The same instance is assigned to CallData, so changes through either reference
            // affect one call list.
            MyAgnConvData = new AgnConvData(this, deviceMgr);
            CallData = MyAgnConvData;
        }
               
        public override bool IsCredittingEventBased
        {
            get
            {
                return true;
            }
        }

        public AgnConvData MyAgnConvData { get; set; }       

        /// <summary>
        /// The base result is kept as the default, but its join and leave flags are discarded and
        /// recomputed here. Event types with no case below keep the base answer with both flags
        /// false.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            bool affects = base.EventAffectsMe(cEvent, ref joinConv, ref leaveConv);
            leaveConv = false;
            joinConv = false;

            switch (cEvent.EventType)
            {
                case EventType.Offered:
                {
                    // Only a ROUTEEACTIVE offer whose ContactCenter device is this queue counts,
                    // matching the check in HandleOfferedEvent.
                    if (cEvent.EventCause == EventCause.ROUTEEACTIVE && (this.Equals(cEvent.GetDeviceByType(DeviceType.ContactCenter))))
                    {
                        affects = true;
                    }

                    break;
                }
                case EventType.ENQUEUED:
                case EventType.Queued:
                {
                    // Matching either the primary device or the ContactQueue device lets this
                    // queue join the conversation.
                    if (this.Equals(cEvent.PrimaryDevice) || this.Equals(cEvent.GetDeviceByType(DeviceType.ContactQueue)))
                    {
                        affects = true;
                        joinConv = true;
                    }
                    break;
                }
                case EventType.Established:
                {
                    if (this.Equals(cEvent.PrimaryDevice))
                    {
                        affects = true;
                        leaveConv = true;
                    }
                    break;
                }

                case EventType.DROPPED:
                {
                    // The default-affects flag on the event also counts here, even when neither
                    // device is this queue.
                    if (this.Equals(cEvent.PrimaryDevice) || this.Equals(cEvent.GetDeviceByType(DeviceType.ContactQueue)) || cEvent.defaultEventAffectsMe)
                    {
                        affects = true;
                        leaveConv = true;
                    
                        // Avoid the case where an abandonned call just set the agent to 2m wrapup timer
                        if (cEvent.EventCause == EventCause.ABANDONED)
                        {
                            cEvent.ConversationMetadata.CallKillTimeSeconds = 10;
                        }
                    }
                    break;
                }
                case EventType.ABANDONED: //use for taking calls away during steal
                {
                    affects = true;
                    leaveConv = true;
                    break;
                }
                case EventType.UNSUPPORTED:
                {
                    // Forces false even if the base class reported the event as affecting this
                    // queue.
                    affects = false;
                    break;
                }
                case EventType.SETDND:
                {
                    affects = true;

                    break;
                }
                case EventType.REMOVEDND:
                {
                    affects = true;
                    break;
                }
                case EventType.Transferred:
                {
                    affects = CheckTransferEvent(cEvent, ref joinConv, ref leaveConv);

                    break;
                }
            }
            
            return affects;            
        }

        /// <summary>
        /// IsACD is set on the metadata before filtering, so every credited event marks the
        /// conversation as ACD whether or not it affects this queue.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {
            base.CreditConvEvent(cEvent);
            if (cEvent.ConversationMetadata != null)
                cEvent.ConversationMetadata.IsACD = true;

            bool joinConv = false;
            bool leaveConv = false;

            if (EventAffectsMe(cEvent, ref joinConv, ref leaveConv))
            {
                switch (cEvent.EventType)
                {
                    // ENQUEUED passes EventAffectsMe but has no case here, so it only triggers the
                    // group statistics update.
                    case EventType.Queued:
                        {

                            HandleQueuedEvent(cEvent);
                            break;
                        }
                    case EventType.Offered:
                        {
                            
                            HandleOfferedEvent(cEvent);
                            break;
                        }
                    case EventType.Established:
                    case EventType.DROPPED:
                    case EventType.ABANDONED:
                        {
                            HandleDequeuedEvent(cEvent);
                            break;
                        }

                
                    case EventType.REMOVEDND:
                    {
                        HandleRemoveDnd(cEvent);
                        break;
                    }
                    case EventType.SETDND:
                    {
                        HandleSetDnd(cEvent);
                        break;
                    }

                    case EventType.Transferred:
                        HandleTransferredEvent(cEvent);                   
                        break;
                    
                }

                //All queue stats
                UpdateQueueGrpStats();                
            }
        }


        /// <summary>
        /// Re-checks the offered condition because the base class can make other Offered events
        /// affect this queue too.
        /// </summary>
        private void HandleOfferedEvent(ConvEvent cEvent)
        {
            // Handle native (inter-queue) transfers.
            if (cEvent.EventCause == EventCause.ROUTEEACTIVE && (this.Equals(cEvent.GetDeviceByType(DeviceType.ContactCenter))))
            {
                cEvent.ConversationMetadata.SetTransferredIn(this, true);
            }
        }

        /// <summary>
        /// Base state is rolled first, then interval and call data. The device-by-device statistics
        /// are reset to the ACD time of this queue's media.
        /// </summary>
        public override void ACDDateChanged()
        {
            Logger.Log(Level.Debug, "ConvQueue::ACDDateChanged() - Queue [{0}] is moving to new day.", this.Name);

            base.ACDDateChanged();
            IntervalData.ACDDateChanged();
            MyAgnConvData.ACDDateChanged();

            DeviceByDeviceManager.ResetStats(StatisticManager.GetACDTimeByMedia(this.GetMediaID()));
        }

        private void HandleTransferredEvent(ConvEvent cEvent)
        {
            bool jointConv = false;
            bool leaveConv = false;
            // The transfer check is re-evaluated; the join and leave flags it sets are not used
            // here.
            if (CheckTransferEvent(cEvent, ref jointConv, ref leaveConv))
            {               
                // Get the device that is getting the transfer.
                Device xferDevice = cEvent.GetDeviceByType(DeviceType.TransferredTo);
                if (xferDevice != null)
                {
                    // Registers the transfer with the receiving device, which handles it itself.
                    xferDevice.AddPotentialTransfer(cEvent);
                }
                else
                {
                    Logger.Log(Level.Debug, "Received a transfer event but the xfer is to an unknown device.");
                }

                if (!cEvent.IsNative)
                {
                    // Captured before the dequeue handling runs, so it reflects whether the call
                    // was waiting at the moment of transfer.
                    bool waiting = QueueNow.IsWaitingCall(cEvent.ConversationMetadata);

                    // Skip the case where an inter-queue transfer, which results in a Dequeued event on the source queue.
                    if (!this.Equals(cEvent.GetDeviceByType(DeviceType.TransferredTo)))
                    {
                        HandleDequeuedEvent(cEvent);
                    }
                    // Check to see if we need to credit a transfer for this queue.

                    if (waiting || (cEvent.TransferringDevice != null && cEvent.TransferringDevice.Equals(this)))
                    {                      
                        // A dequeued-unanswered entry with cause ROUTEEACTIVE is recorded only
                        // when the call accumulated no ACD duration on this queue.
                        if (cEvent.ConversationMetadata.GetTotalACDCallDuration(this) == 0)
                        {
                            cEvent.ConversationMetadata.AddDequeuedUnanswered(this, cEvent.EventTime, EventCause.ROUTEEACTIVE);
                        }
                    }
                }

                // Native transfer in. Need to set the agent time comparison flag to true.
                if (cEvent.IsNative && this.Equals(cEvent.GetDeviceByType(DeviceType.TransferredTo)))
                {
                    cEvent.ConversationMetadata.SetTransferredIn(this, true);
                }
            }
        }

        /// <summary>
        /// If the base flush fails, none of the sub-managers are flushed. The three flushes share
        /// one ACD timestamp for this media server.
        /// </summary>
        public override bool Flush()
        {
             if (!base.Flush())
            {
                return false;
            }            

            DateTime flushTime = StatisticManager.GetACDTimeByMedia(MediaServer.ID);

            IntervalData.Flush(flushTime);
            
            SpectrumDataMgr.Flush(flushTime);

            DeviceByDeviceManager.Flush(flushTime);            

            return true;
        }

        /// <summary>
        /// The checks run in order and the first match wins. First, this queue as the primary
        /// device affects without joining. Second, as the transfer target it joins, but only for
        /// native transfers with overriding state true. Third, holding the call as waiting makes it
        /// leave.
        /// </summary>
        private bool CheckTransferEvent(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            bool affects = false;

            bool overridingState = true;
            if (cEvent.IsNative)
            {
                //Get the original destination agents current agent, and compare it to the conversation's destination agent agent
                //If they don't match, than the agent has been stolen mid xfer
                
                Employee currentDestinationEmployee = cEvent.GetDeviceByType(DeviceType.AssignedAgent) as Employee;
                ConvAgent currentDestAgent = null;
               
                if ((currentDestinationEmployee != null) && (currentDestinationEmployee.ActiveVoiceAgent != null))
                {
                    currentDestAgent = currentDestinationEmployee.ActiveVoiceAgent as ConvAgent;
                }
                
                // When the agent now active on the assigned employee differs from the agent tagged
                // for the call, overridingState becomes true. That happens if no agent was tagged,
                // or if the tagged agent's overriding state is neither Ready nor ForwardReady. For
                // example, a tagged agent that is still Ready gives false, and this queue does not
                // join as the transfer target.
                if (!ReferenceEquals(currentDestAgent, cEvent.ConversationMetadata.TaggedToRecieveACDCall))
                {
                    //The only special case overriding state I have seen, is for agents that supervisors have forwarded thier phones
                    overridingState = cEvent.ConversationMetadata.TaggedToRecieveACDCall == null ? true
                        : cEvent.ConversationMetadata.TaggedToRecieveACDCall.GetOverridingState() != AgentStates.Ready
                        && cEvent.ConversationMetadata.TaggedToRecieveACDCall.GetOverridingState() != AgentStates.ForwardReady;
                }
            }

            // Queue as initiators.
            if (this.Equals(cEvent.PrimaryDevice))
            {
                affects = true;
            }
            // Queue is getting the transfer (if attended, this counts as a Queued event instead)
            else if (this.Equals(cEvent.GetDeviceByType(DeviceType.TransferredTo)) &&
                overridingState && cEvent.IsNative)      // Transfer to agent from a stolen agent!
            {
                affects = true;
                joinConv = true;
            }
            // Queue was a queue transferred from.
            else if (QueueNow.IsWaitingCall(cEvent.ConversationMetadata))
            {
                affects = true;
                leaveConv = true;
            }
            return affects;
        }

        /// <summary>
        /// Closes the queue; the closed state is attributed to business hours unless the cause is
        /// OUTOFSERVICE. The state-changed event fires only when IsClosed actually flips, so a
        /// repeated DND does not fire it again.
        /// </summary>
        private void HandleSetDnd(ConvEvent cEvent)
        {
            bool fireQueueStateChangedEvent = QueueNow.IsClosed;
            QueueNow.IsClosed = true;
            QueueNow.IsClosedDueToBusinessHours = !(cEvent.EventCause == EventCause.OUTOFSERVICE);

            if (StatisticManager != null && fireQueueStateChangedEvent != QueueNow.IsClosed)
            {
                FireQueueStateChangedEvent(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            }

            Logger.Log(Level.Debug, "Set DND/Closed for Queue:{2} IsClosed:{0} IsClosedDueToBusinessHours{1}", QueueNow.IsClosed, QueueNow.IsClosedDueToBusinessHours,this);
        }

        /// <summary>
        /// Reopens the queue and recomputes the business-hours flag from the event time. As with
        /// SetDnd, the event fires only on a real change of IsClosed.
        /// </summary>
        private void HandleRemoveDnd(ConvEvent cEvent)
        {
            bool fireQueueStateChangedEvent = QueueNow.IsClosed;
            QueueNow.IsClosed = false;
            QueueNow.IsClosedDueToBusinessHours = !IsWithinBusinessHours(cEvent.EventTime);

            if (StatisticManager != null && fireQueueStateChangedEvent != QueueNow.IsClosed)
            {
                FireQueueStateChangedEvent(StatisticManager.GetACDTimeByMedia(MediaServer.ID));
            }

            Logger.Log(Level.Debug, "Removed DND/Closed for Queue:{2} IsClosed:{0} IsClosedDueToBusinessHours:{1}", QueueNow.IsClosed, QueueNow.IsClosedDueToBusinessHours,this);
        }

    }

    /// <summary>
    /// Adds only a typed reference back to the owning ConvQueue on top of the base queue-now data.
    /// </summary>
    class AgnQueueNowData : StatsQueueNowData
    {
        public AgnQueueNowData(ConvQueue queue)
            : base(queue)
        {
            MyConvQueue = queue;
        }

        #region Properties

        public ConvQueue MyConvQueue { get; set; }

        #endregion
    }
}
