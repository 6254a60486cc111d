/*
 * This part of ConvMetadata credits end-of-conversation statistics. It hands an event list to the
 * attached DraleLio stats object, taking the values of sortedEvents when UseSortedEvents() is true
 * and Events otherwise. It also removes the outbound dialing prefix from numbers on voice
 * callbacks and keeps two dictionaries keyed by initiator, one for hold (initiator to held device)
 * and one for transfer (initiator to state name), each with its own clear method. For silently
 * monitoring agents among the call participants, it updates the call info and then refreshes their
 * inboxes.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    using Framework.Common.Logging;
    using Framework.ContactCenterManagement;
    using global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
    using global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
    using global::jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
    using global::jaltaRen.BAL.DataAnalysis.Engine;
    using global::jaltaRen.BAL.DataAnalysis.Statistics;
    using global::jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using global::jaltaRen.Routing.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public abstract partial class ConvMetadata
    {
        /// <summary>
        /// Field bag describing a call that left a queue without being answered: when it happened,
        /// how long it was queued, and flags for how it left (dial-out, interflow, transfer out
        /// with no answer, abandon), whether the queue was closed, and how many devices were
        /// available.
        /// </summary>
        public class DequeuedUnansweredData
        {
            public Guid mPkey;
            public DateTime mTime;
            public int mTimeQueued;
            public bool mIsDialOutOfQueue;
            public bool mIsInterflow;
            public bool mIsTransferedOutNoAnswer;
            public bool mIsAbandoned;
            public bool mQueueIsClosed;
            public int mDevicesAvailableCount;
        }

        /// <summary>
        /// Setters are internal, so only code in this assembly fills these values.
        /// </summary>
        public class AbandonedCallsData
        {
            public DateTime EndTime { get; internal set; }
            public int Duration { get; internal set; }
        }

        /// <summary>
        /// Counts transfers out of a queue by the kind of destination, and records the time of the
        /// transfer to an unknown destination.
        /// </summary>
        public class QueueTransferCounts
        {
            public int TransferToNotAgent;
            public int TransferToAgent;
            public int TransferToUnknow;
            public DateTime TransferToUnknownEventTime;
        }

        /// <summary>
        /// A struct, so each copy holds its own start and end times.
        /// </summary>
        private struct QueueStateDuration
        {
            public DateTime mStartTime;
            public DateTime mEndTime;
        }
       
        /// <summary>
        /// Derived Conversation Stat on Conversation End
        /// </summary>
        public void CalculateEventStats()
        {
            // If the stats object is MitaiCallStats, the MiTAI crediting runs; anything else is
            // cast to MultiMediaStats. A stats object of another type makes that cast throw
            // InvalidCastException, and a null one reaches CreditStats as null. The sorted path
            // copies sortedEvents.Values into a new list.
            if (mDralelioCallStats is jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats)
            {
                ((jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats)mDralelioCallStats)
                    .CreditStats(UseSortedEvents()
                                ? sortedEvents.Values.ToList()
                                : Events);
            }
            else
            {
                ((jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats)mDralelioCallStats)
                    .CreditStats(UseSortedEvents()
                                ? sortedEvents.Values.ToList()
                                : Events);
            }
        }

        /// <summary>
        /// The cast is unconditional, so a stats object that is not MitaiCallStats throws
        /// InvalidCastException here.
        /// </summary>
        public void CalculateElderixStats()
        {
            ((jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts.MitaiCallStats)mDralelioCallStats)
                .CreditStats(UseSortedEvents()
                            ? sortedEvents.Values.ToList()
                            : Events);
        }

      public jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats CalculateMccStats()
        {
            // With "as", a stats object of another type gives null and the CreditStats call that
            // follows throws; on success, the same object that was credited is returned.
            var ret = mDralelioCallStats as jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts.MultiMediaStats;
            ret.CreditStats(UseSortedEvents()
                ? sortedEvents.Values.ToList()
                : Events);
            return ret;
        }

        /// <summary>
        /// The prefix is removed only on VWM callbacks where all of these hold: regional settings
        /// exist, the prefix is non-empty, LocalNumberMinLength is not Int16.MaxValue, the value is
        /// longer than that minimum, and it starts with the prefix. With prefix "9" and minimum 7,
        /// "912345678" (length 9) becomes "12345678", and "91234" is left as it is.
        /// </summary>
        public string StripOutboundPrefixForCallbacks(string value)
        {
            if (IsVWMCallback)
            {
                var m = CurrentMedia as VoiceMediaServer;
                if ((m.PhoneRegionalSettings != null) &&
                       !String.IsNullOrEmpty(m.PhoneRegionalSettings.OutboundDialingPrefix) &&
                       (m.PhoneRegionalSettings.LocalNumberMinLength != Int16.MaxValue) &&
                       (value != null) &&
                       (value.Length > m.PhoneRegionalSettings.LocalNumberMinLength) &&
                       (value.StartsWith(m.PhoneRegionalSettings.OutboundDialingPrefix)))
                {
                    value = value.Substring(m.PhoneRegionalSettings.OutboundDialingPrefix.Length);
                }
            }
            return value;
        }
        public string MediaRecord { get; set; }
        /// <summary>
        /// Adds or replaces the held device for an initiator, or removes the initiator when addItem
        /// is false. A null or empty initiator changes nothing. Removing a missing initiator is a
        /// no-op. Any exception is logged and not rethrown.
        /// </summary>
        public void UpdateHoldInitiatorHeldDevice(string initiator, string device, bool addItem = true)
        {
            try
            {
                if (!String.IsNullOrEmpty(initiator))
                {
                    if (addItem)
                    {
                        // The ContainsKey check lets a repeated initiator overwrite its entry;
                        // calling Add with an existing key would throw ArgumentException.
                        if (HoldInitiatorHeldDevicePair.ContainsKey(initiator))                                                                       
                            HoldInitiatorHeldDevicePair[initiator] = device;                        
                        else                        
                            HoldInitiatorHeldDevicePair.Add(initiator, device);                            
                    }
                    else
                    {
                        HoldInitiatorHeldDevicePair.Remove(initiator);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        public void ClearAllHoldInitiators()
        {
            HoldInitiatorHeldDevicePair.Clear();
        }
        /// <summary>
        /// Works like UpdateHoldInitiatorHeldDevice, but stores the enum name from state.ToString()
        /// as the value for each initiator.
        /// </summary>
        public void UpdateTransferInitiators(string initiator, TransferringState state, bool addInitiator = true)
        {
            try
            {
                if (!String.IsNullOrEmpty(initiator))
                {
                    if (addInitiator)
                    {
                        if (TransferInitiators.ContainsKey(initiator))                                                                        
                            TransferInitiators[initiator] = state.ToString();                        
                        else                        
                            TransferInitiators.Add(initiator, state.ToString());                                                        
                    }
                    else
                    {
                        TransferInitiators.Remove(initiator);
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        public void ClearAllTransferInitiators()
        {
            TransferInitiators.Clear();
        }

        /// <summary>
        /// Each participant key is parsed as a Guid to look up the employee. Only participants
        /// whose active voice agent is a ConvAgent that is silently monitoring are touched. A key
        /// that does not parse, or a lookup that fails, throws into the catch block, which logs and
        /// ends the loop for the participants that remain.
        /// </summary>
        public void RefreshSilentMonitorSupervisorInboxes()
        {
            try
            {
                foreach (var deviceInfo in CallParticipants)
                {
                    var agent = MyDeviceMgr.GetEmployee(Guid.Parse(deviceInfo.Key.ToString())).ActiveVoiceAgent as ConvAgent;
                    if(agent != null && agent.IsSilentMonitoring)
                    {
                        // The call info is updated before the inbox refresh, so the refresh for
                        // OriginalGlobalCallId picks up the monitor level just set.
                        UpdateCallInfo(c_OUTBOUNDCALLTYPE, GetMonitorSilentLevel(agent), true, false);
                        agent.Inbox.RefreshCallInfo(OriginalGlobalCallId);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Exception, ex.ToString());
            }
        }
    }
}
