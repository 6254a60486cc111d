/*
 * Credits one conversation's statistics to a single agent's interval bucket by overriding the base
 * interval's per-category credit hooks: ACD, non-ACD, outbound, abandoned, account codes,
 * conference, transfer and requeue. Each hook asks the ConvMetadata whether the conversation
 * qualifies for this interval's Device, adds to the matching counters and durations, and returns
 * whether anything was counted. For segment-based categories the counts rise once per call while
 * durations add up across segments, so a call with several qualifying segments is one call but
 * carries all of its time. CreditWorktimer is called separately and folds work-timer time into the
 * ACD durations without touching any count.
 */
using System;
using System.Collections.Generic;

using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgnAgentInterval : AgentInterval
    {
        #region Constructor

        public AgnAgentInterval(ConvAgent agent, DateTime time)
            : base(agent, time)
        {
        }

        #endregion Constructor

        #region Overriden Methods

        /// <summary>
        /// Walks this device's ACD segments; a segment qualifies only when it is flagged ACD and
        /// has a positive acdTime. The three local flags keep InternalACDCount, ExternalACDCount
        /// and ACDCount from rising more than once per call. Example: two internal segments of 30
        /// and 45 give InternalACDCount +1, InternalACDDuration +75, ACDCount +1 and ACDDuration
        /// +75.
        /// </summary>
        protected override bool CreditACD(ConvMetadata call)
        {
            bool counted = false;
            bool internalCalled = false;
            bool externalCalled = false;
            bool acdCounted = false;

            {
                List<CallSegmentInfo> segInfo;
                if (call.IsACDConvForDevice(Device, out segInfo))
                {
                    foreach (CallSegmentInfo segment in segInfo)
                    {
                        // A segment with zero acdTime is skipped entirely, so it adds neither a
                        // count nor time to answer.
                        if (segment.isAcd && segment.acdTime > 0)
                        {
                            if (segment.domain == DeviceDomain.Internal)
                            {
                                if (!internalCalled)
                                {
                                    ++InternalACDCount;
                                    internalCalled = true;
                                }
                                InternalACDDuration += segment.acdTime;
                            }
                            else if (segment.domain == DeviceDomain.External)
                            {
                                if (!externalCalled)
                                {
                                    ++ExternalACDCount;
                                    externalCalled = true;
                                }
                                ExternalACDDuration += segment.acdTime;
                            }

                            // A segment whose domain is neither Internal nor External still
                            // reaches this point and feeds the overall ACD totals.
                            if (!acdCounted)
                            {
                                ++ACDCount;
                                acdCounted = true;
                            }
                            ACDDuration += segment.acdTime;
                            // Time to answer is summed for every qualifying segment, not once per
                            // call.
                            ACDTimeToAns += segment.timeToAnswer;
                            counted = true;
                        }
                    }
                }
            }
            return counted;
        }

        /// <summary>
        /// A call that was not requeued from this device is always credited. When it was requeued,
        /// the abandon is credited only to the agent whose PKey matches RecievingAgentKey, and no
        /// agent is credited when that key is empty. The Guid constructor throws FormatException if
        /// the key is not in a GUID format.
        /// </summary>
        private bool ShouldCreditAbandon(ConvMetadata call)
        {
            bool shouldCredit = true;
            int caughtTime = 0;
            if (call.IsRequeuedDevice(Device, out caughtTime))
            {
                if (!string.IsNullOrEmpty(call.RecievingAgentKey))
                {
                    Guid key = new Guid(call.RecievingAgentKey);
                    shouldCredit = key.Equals(Device.PKey);
                }
                else
                {
                    shouldCredit = false;
                }
            }
            return shouldCredit;
        }

        /// <summary>
        /// First looks for abandonments tied directly to this agent; each entry adds one to
        /// AbandonCount and its Duration to TotalTTAbd. Only when none is found does it fall back
        /// to abandons from the queue linked to this device. That fallback is gated by
        /// ShouldCreditAbandon and uses each entry's time queued as the time to abandon.
        /// </summary>
        protected override bool CreditAbandoned(ConvMetadata call)
        {
            bool credited = false;
            bool counted = false;
            List<ConvMetadata.AbandonedCallsData> abandondedCalls;
            if (call.IsAbandonedForAgent(this.Device as ConvAgent, out abandondedCalls))
            {
                if (abandondedCalls != null)
                {
                    foreach (ConvMetadata.AbandonedCallsData data in abandondedCalls)
                    {
                        ++AbandonCount;
                        TotalTTAbd += data.Duration;
                        counted = true;
                        credited = true;
                    }
                }
            }

            // credited is set only when at least one agent-level entry exists, so a true result
            // with an empty list still lets the queue path run.
            if (!credited)
            {
                List<ConvMetadata.DequeuedUnansweredData> abandondedForQueue;
                Queue assocQueue = call.GetQueueForDevice(Device);
                if (call.IsAbandonedForQueue(assocQueue, out abandondedForQueue))
                {
                    if (abandondedForQueue != null && ShouldCreditAbandon(call))
                    {
                        foreach (ConvMetadata.DequeuedUnansweredData data in abandondedForQueue)
                        {
                            ++AbandonCount;
                            TotalTTAbd += data.mTimeQueued;
                            counted = true;
                        }
                    }
                }
            }
            return counted;
        }

        /// <summary>
        /// An outbound call counts only when it was established, or when the media server is set to
        /// credit unanswered outbound calls. There is a single duration per call, so each
        /// qualifying call adds exactly one to OutCount.
        /// </summary>
        protected override bool CreditAnswerOutbound(ConvMetadata call)
        {
            bool counted = false;

            DeviceDomain outboundDomain;
            int duration;
            if (call.IsOutboundCallForDevice(Device, out duration, out outboundDomain))
            {
                if (call.IsEstablished || Device.MediaServer.CreditNonAnsweredOutboundCalls)
                {
                    if (outboundDomain == DeviceDomain.Internal)
                    {
                        ++InternalOutCount;
                        InternalOutDuration += duration;
                    }
                    else if (outboundDomain == DeviceDomain.External)
                    {
                        ++ExternalOutCount;
                        ExternalOutDuration += duration;
                    }
                    ++OutCount;
                    OutDuration += duration;
                    counted = true;
                }
            }
            return counted;
        }

        /// <summary>
        /// Mirrors CreditACD, but a segment qualifies only when both nonAcdTime and nonACDOnly are
        /// positive, and nonACDOnly is the duration credited. Example: an external segment with
        /// nonAcdTime 90 and nonACDOnly 60 gives NonACDCount +1, ExternalNonACDCount +1, and 60
        /// added to both non-ACD durations.
        /// </summary>
        protected override bool CreditNonACD(ConvMetadata call)
        {
            bool counted = false;
            bool internalNonAcdCounted = false;
            bool externalNonAcdCounted = false;
            bool nonAcdCounted = false;
            List<CallSegmentInfo> segInfo;
            if (call.IsNonACDConvForDevice(Device, out segInfo))
            {
                foreach (CallSegmentInfo segment in segInfo)
                {
                    if (segment.nonAcdTime > 0 && segment.nonACDOnly > 0)
                    {
                        if (!nonAcdCounted)
                        {
                            ++NonACDCount;
                            nonAcdCounted = true;
                        }
                        int nonAcdTime = segment.nonACDOnly;
                        if (segment.domain == DeviceDomain.Internal)
                        {
                            if (!internalNonAcdCounted)
                            {
                                ++InternalNonACDCount;
                                internalNonAcdCounted = true;
                            }
                            InternalNonACDDuration += nonAcdTime;
                        }
                        else if (segment.domain == DeviceDomain.External)
                        {
                            if (!externalNonAcdCounted)
                            {
                                ++ExternalNonACDCount;
                                externalNonAcdCounted = true;
                            }
                            ExternalNonACDDuration += nonAcdTime;
                        }
                        NonACDDuration += nonAcdTime;
                        counted = true;
                    }
                }
            }
            return counted;
        }

        /// <summary>
        /// Looks up the codes this agent entered on the call, keyed by its PKey. On an ACD or
        /// non-ACD call every code counts as inbound, and ACDCountWithAccountCode rises at most
        /// once per call, and only when the call is ACD and at least one code is not the default
        /// non-compliance code. On a qualifying outbound call, each non-default code adds one.
        /// </summary>
        protected override bool CreditAccountCodes(ConvMetadata call)
        {
            bool counted = false;
            int duration;
            List<AccCode> accountCode = new List<AccCode>();
            List<CallSegmentInfo> segInfo = new List<CallSegmentInfo>();
            DeviceDomain domain;

            // When the key is missing, TryGetValue sets accountCode to null and replaces the list
            // created above, so the null check below is what handles a missing entry.
            call.AccountCodesEnteredByAgents.TryGetValue(Device.PKey, out accountCode);
            if (accountCode != null)
            {
                // The non-ACD check runs only when the ACD check fails. A call that is neither
                // falls through to the outbound branch.
                if (call.IsACDConvForDevice(Device) || call.IsNonACDConvForDevice(Device, out segInfo))
                {
                    bool hasAccountCode = false;
                    foreach (AccCode acct in accountCode)
                    {
                        InboundAccountCodesCount++; //it doesn't matter whether it's the default or not
                        // IsACD describes the whole call, not this device's segments.
                        if (call.IsACD && !hasAccountCode && !acct.IsDefaultNonCompliance)
                        {
                            ACDCountWithAccountCode++;
                            hasAccountCode = true;
                        }
                        counted = true;

                    }
                }
                else if (call.IsOutboundCallForDevice(Device, out duration, out domain))
                {
                    // This is the same established-or-configured gate as CreditAnswerOutbound, so
                    // outbound account codes are counted for the same calls as outbound calls.
                    if (call.IsEstablished || Device.MediaServer.CreditNonAnsweredOutboundCalls)
                    {
                        foreach (AccCode acct in accountCode)
                        {
                            if (!acct.IsDefaultNonCompliance)
                            {
                                OutboundAccountCodesCount++;
                                counted = true;
                            }
                        }

                    }
                }
            }
            return counted;
        }

        /// <summary>
        /// Conference, transfer-in and transfer-out each add exactly one per call when the metadata
        /// reports that event for this device.
        /// </summary>
        protected override bool CreditConferenced(ConvMetadata call)
        {
            bool counted = false;
            if (call.IsConferenced(Device))
            {
                ++ConfCount;
                counted = true;
            }
            return counted;
        }

        protected override bool CreditTransferredIn(ConvMetadata call)
        {
            bool counted = false;
            if (call.IsTransferredIn(Device))
            {
                ++TransInCount;

                counted = true;
            }
            return counted;
        }

        protected override bool CreditTransferredOut(ConvMetadata call)
        {
            bool counted = false;
            if (call.IsTransferredOut(Device))
            {
                ++TransOutCount;
                counted = true;
            }
            return counted;
        }

        /// <summary>
        /// RequeueCount grows by the caughtTime value the metadata returns, not by one per call.
        /// </summary>
        protected override bool CreditRequeued(ConvMetadata call)
        {
            bool counted = false;
            int caughtTime;
            if (call.IsRequeuedDevice(Device, out caughtTime))
            {
                RequeueCount += caughtTime;
                counted = true;
            }
            return counted;
        }


        #endregion OverridenMethods

        #region Custom Methods

        /// <summary>
        /// Adds the duration to ACDDuration and to the Internal or External ACD duration. Any other
        /// domain affects only the overall total, and no count changes.
        /// </summary>
        public void CreditWorktimer(int duration, DeviceDomain callDomain)
        {
            ACDDuration += duration;
            switch (callDomain)
            {
                case DeviceDomain.Internal:
                    InternalACDDuration += duration;
                    break;

                case DeviceDomain.External:
                    ExternalACDDuration += duration;
                    break;

            }
        }

        #endregion Custom Methods
    }
}
