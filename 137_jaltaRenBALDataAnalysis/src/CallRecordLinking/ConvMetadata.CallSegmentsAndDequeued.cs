using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    //This class provides the central data source for all call segments and 
    //call duration data for one Conversation.
    //The structure contains a list of devices and for each device
    //it contains a list of call segment structures. Each call segment has a 
    //type time in queue and talk time that will result in the device being
    //affected in the Conversation.  
    public abstract partial class ConvMetadata
    {
        #region Define Call Segment Details

        /// <summary>
        /// Call segments are a list of states of talking/ringing time a particular
        /// device is affected for. The starting point is where the first device is
        /// affected by the conversation, usually this is ANI. 
        /// The segments describe a period of time in which a device has
        /// a certain behaviour. For example, ANI was ringing 10 seconds then was transferred
        /// to an agent that did not want the call.  Then ANI was transferred to
        /// another agent.  The conversation then has two segments for each device.
        /// One segment for the agent that did not want the call and another segment
        /// for the agent that answered the call.
        /// </summary>
        public void StartCallSegment(DateTime eventTime, Device device, int ringingTime = 0,
            Queue assocQueue = null, bool requeued = false, bool appendToPreviousQueueSegment = false, bool forceACD = false)
        {
            if (device != null)
            {
                List<CallSegmentInfo> subSegments;
                if (!CallSegmentInfos.ContainsKey(device.PKey))
                {
                    subSegments = new List<CallSegmentInfo>();
                    CallSegmentInfos[device.PKey] = subSegments;
                }
                else
                {
                    subSegments = CallSegmentInfos[device.PKey];
                }
                // GetTotalCallWaiting returns the device's whole waiting time for the
                // conversation. The loop below subtracts what earlier segments already took, so
                // this segment gets only the new part. For example, 40 seconds in total minus 25
                // already held by earlier segments leaves 15.
                int callWaiting = (int)GetTotalCallWaiting(device);
                List<CallSegmentInfo> queueSegments;
                // With an associated queue that already has segments, the subtraction uses the
                // queue's segments, not this device's. The queue's earlier waiting is then not
                // counted a second time on the agent's segment.
                if (assocQueue != null && CallSegmentInfos.ContainsKey(assocQueue.PKey))
                {
                    queueSegments = CallSegmentInfos[assocQueue.PKey];
                }
                else
                {
                    // This lookup cannot fail, because the device's list was created just above
                    // when it was missing.
                    queueSegments = CallSegmentInfos[device.PKey];
                }
                foreach (CallSegmentInfo queueSegment in queueSegments)
                {
                    callWaiting -= queueSegment.callWaitingTime;
                }
                // A negative result means the earlier segments hold more waiting than the device's
                // total. It is clamped to zero so timeToAnswer can never go below ringingTime.
                if (callWaiting < 0)
                {
                    Logger.Log(Level.CONVERSATION_BUILDING, "Adding time to answer but the call waiting time {0} was < 0. Setting to 0", callWaiting);
                    callWaiting = 0;
                }
                if (ringingTime < 0)
                {
                    Logger.Log(Level.CONVERSATION_BUILDING, "Adding time to answer but the ringingTime {0} was < 0. Setting to 0", ringingTime);
                    ringingTime = 0;
                }
                // Time to answer is waiting plus ringing. For example, 15 seconds waiting and 8
                // seconds ringing gives 23.
                int ringingAndCallWaitingTime = callWaiting + ringingTime;
                bool isDeviceAnsweringService = forceACD;//Setting this based on input, for a case where answering service initiated.

                CallSegmentInfo lastCallSegmentInfo = null; //The last call segment will either be replaced with a new one
                //or will be accumulated with the last call segment based on the requeued status

                string creditingLine = string.Empty;
                // A queue device, or any device reached through an associated queue, is marked as
                // an answering service. The caller's forceACD value then no longer matters.
                if (device is Queue)
                {
                    isDeviceAnsweringService = true; //A queue is always an ACS
                }
                else if (assocQueue != null)
                {
                    isDeviceAnsweringService = true; //The associated queue is always an ACS
                    // Only agents reached through a queue record a crediting line. Every other
                    // device keeps the empty string.
                    if (device is ConvAgent)
                    {
                        var currentCredittingLine = (device as ConvAgent).CurrentCredittingLine;
                        creditingLine = currentCredittingLine == null ? string.Empty : currentCredittingLine.CurrentCall;
                    }
                }

                //Determine if this is the first call segment or if we should use the last call segment in the list
                bool appendedToLastSegment = false;
                if (subSegments.Count > 0)
                {
                    // There are three cases where time is merged into an existing segment instead
                    // of starting a new one. The first is when the last segment was requeued. The
                    // second is a queue with appendToPreviousQueueSegment set. The third is a
                    // VoiceExtn that already has an ACD segment, which is the first ACD segment
                    // and not always the last one.
                    if ((subSegments[subSegments.Count - 1].requeued) || ((device is Queue) && appendToPreviousQueueSegment)
                        || ((device is VoiceExtn) && ContainsACDCallSegmentInfo(subSegments, out lastCallSegmentInfo)))
                    {
                        //Determine if we are going to add to the previous call segment in case where the device is requeued or
                        //if we are going to use the new call segment info so new data can be written.
                        //When it is appened, the data will be merged with the prvious queue segment info data
                        lastCallSegmentInfo = lastCallSegmentInfo ?? subSegments[subSegments.Count - 1];
                        lastCallSegmentInfo.ringingTime += ringingTime;
                        lastCallSegmentInfo.timeToAnswer += ringingAndCallWaitingTime;
                        lastCallSegmentInfo.callWaitingTime += callWaiting;
                        // The merged segment takes this call's requeued flag. If the flag is
                        // false, the next StartCallSegment call will no longer merge on that
                        // basis.
                        lastCallSegmentInfo.requeued = requeued;
                        appendedToLastSegment = true;
                    }
                }
                if (!appendedToLastSegment)
                {
                    lastCallSegmentInfo = new CallSegmentInfo(eventTime, ringingTime, ringingAndCallWaitingTime, callWaiting, this.ANIDomain, requeued, isDeviceAnsweringService);
                    lastCallSegmentInfo.CreditingLine = creditingLine;
                    subSegments.Add(lastCallSegmentInfo);
                }

                // Once there are at least two segments, talk time is settled on the one just
                // before the newest. That earlier segment is then closed before more time accrues.
                if (subSegments.Count > 1)
                {
                    UpdateCallSegmentDetails(device, subSegments.Count - 2);
                }
                //Associated queue segment
                if (assocQueue != null)
                {
                    // The associated queue gets its own matching segment, using the same ringing
                    // time. Passing null as its queue stops the recursion after one level. Passing
                    // false for forceACD does not matter, because a queue device is always marked
                    // as an answering service.
                    StartCallSegment(eventTime, assocQueue, ringingTime, null, requeued, appendToPreviousQueueSegment, false);
                }
            }
        }


        /// <summary>
        /// Returns the first segment in list order whose isAcd is set, or null and false if there
        /// is none.
        /// </summary>
        private bool ContainsACDCallSegmentInfo(List<CallSegmentInfo> list, out CallSegmentInfo callSegmentInfo)
        {
            foreach (CallSegmentInfo info in list)
            {
                if (info.isAcd)
                {
                    callSegmentInfo = info;
                    return true;
                }
            }
            callSegmentInfo = null;
            return false;
        }

        /// <summary>
        /// Changes the last call segment of the time passed to an acd type call
        /// segment and updates the correct data.  This is to ensure the correct
        /// time is attributed to talking time for a particular device.
        /// </summary>
        /// <param name="device"></param>
        private void UpdateCallSegmentDetails(Device device, int indexOfCallSegmentToAppend)
        {
            if (device != null)
            {
                //This section is to determine if the device was in an acd
                //call on either a queue segment or on a subsegment

                int acdDuration = this.GetOnlyACDCallDuration(device);
                int nonAcdDuration = GetTotalNonACDCallDuration(device);
                int nonAcdOnlyDuration = GetTotalNonACDOnlyCallDuration(device);
                int onlyOutDuration = GetTotalOutOnllyCallDuration(device);

                int ttaTotal = 0;

                // Subtracting what earlier segments already hold turns the conversation totals
                // into only the unassigned part. For example, 120 seconds of ACD talk minus 90
                // already held leaves 30 to add. The subtraction includes the target segment's own
                // earlier value, so calling this again adds nothing new.
                for (int i = 0; i <= indexOfCallSegmentToAppend; i++)
                {
                    CallSegmentInfo callSegment = CallSegmentInfos[device.PKey][i];
                    acdDuration -= callSegment.acdTime;
                    nonAcdDuration -= callSegment.nonAcdTime;
                    nonAcdOnlyDuration -= callSegment.nonACDOnly;
                    onlyOutDuration -= callSegment.outOnly;
                    // Both branches give the same value. ttaTotal ends as the timeToAnswer of the
                    // segment at the target index, so writing it back below leaves that value as
                    // it was.
                    ttaTotal = callSegment.requeued ? callSegment.timeToAnswer : callSegment.timeToAnswer;
                }

                // Negatives are clamped here, so the "< 0" log branches below can no longer be
                // reached.
                if (acdDuration < 0) acdDuration = 0;
                if (nonAcdDuration < 0) nonAcdDuration = 0;
                if (nonAcdOnlyDuration < 0) nonAcdOnlyDuration = 0;
                if (onlyOutDuration < 0) onlyOutDuration = 0;

                if (acdDuration > 0)
                {
                    int agentGroupIndex = 0;
                    Queue queue = device as Queue;
                    if (queue == null)
                    {
                        // A non-queue device takes its queue from GetQueueForDevice. If there is
                        // no queue, agentGroupIndex stays 0 and agentGroupPkey stays Guid.Empty.
                        queue = GetQueueForDevice(device);
                    }
                    Guid answeringAgentGroup = Guid.Empty;
                    if (queue != null)
                    {
                        answeringAgentGroup = GetAnsweringAgentGroup(queue.PKey);
                        if (answeringAgentGroup != Guid.Empty)
                        {
                            AgentGrp ag = queue.DeviceManager.GetAgentGrpByPkey(answeringAgentGroup);
                            // The reporting index is only set when the answering agent group's ID
                            // is in the queue's AnsByAgentGrpReporting map. Otherwise it stays 0.
                            if (queue.AnsByAgentGrpReporting.ContainsKey(ag.ID))
                            {
                                agentGroupIndex = queue.AnsByAgentGrpReporting[ag.ID];
                            }
                        }
                    }

                    CallSegmentInfo callSegment = CallSegmentInfos[device.PKey][indexOfCallSegmentToAppend];
                    callSegment.acdTime += acdDuration;

                    callSegment.agentGroupIndex = agentGroupIndex;
                    callSegment.agentGroupPkey = answeringAgentGroup;

                    // A segment becomes ACD as soon as any talk time is added to it. Later
                    // StartCallSegment calls for a VoiceExtn then merge into this segment.
                    callSegment.isAcd = true;
                    callSegment.timeToAnswer = ttaTotal;
                }
                else if (acdDuration < 0)
                {
                    Logger.Log(Level.CONVERSATION_BUILDING, "Trying to add talk time but the time {0} was < 0.", acdDuration);
                }

                if (nonAcdDuration > 0)
                {
                    CallSegmentInfo callSegment = CallSegmentInfos[device.PKey][indexOfCallSegmentToAppend];
                    callSegment.nonAcdTime += nonAcdDuration;
                    // nonACDOnly and outOnly are added as remainders, like nonAcdTime, so each
                    // call adds only the part not already held by earlier segments.
                    callSegment.nonACDOnly += nonAcdOnlyDuration;
                    callSegment.outOnly += onlyOutDuration;
                }
                else if (nonAcdDuration < 0)
                {
                    Logger.Log(Level.CONVERSATION_BUILDING, "Trying to add non Acd time but the time {0} was < 0.", nonAcdDuration);
                }
            }
        }

        /// <summary>
        /// Returns the call segment info for the a particular device in this
        /// conversation.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public List<CallSegmentInfo> GetCallSegments(Device device)
        {
            List<CallSegmentInfo> segments = null;
            if (device == null)
            {
                Logger.Log(Level.ERROR, "Device is null for requested call segments. Returning null");
            }
            else
            {
                if (CallSegmentInfos.ContainsKey(device.PKey))
                {
                    segments = CallSegmentInfos[device.PKey];
                }
                else
                {
                    segments = new List<CallSegmentInfo>(0);
                    CallSegmentInfos[device.PKey] = segments;
                }
                if (segments.Count > 0)
                {
                    UpdateCallSegmentDetails(device, segments.Count - 1);
                }
            }
            return segments;
        }
        #endregion

        /// <summary>
        /// Records that a queue was dequeued without being answered, to determine if a queue was
        /// handled as an acd vs. a dequeued abandon
        /// </summary>
        /// <param name="queue"></param>
        public void AddDequeuedUnanswered(Queue queue, DateTime time, ABANDON_TYPE abandonType)
        {
            // An overflow for want of agents is dequeued as an interflow (unavailable when short);
            // a hang-up before the overflow as an abandon.
            AddDequeuedUnanswered(queue, time, abandonType == ABANDON_TYPE.AbandonAgentsUnavailable
                ? global::Elderix.PlatformGateway.Messaging.EventCause.INTERFLOW
                : global::Elderix.PlatformGateway.Messaging.EventCause.@override);
        }

        public void AddDequeuedUnanswered(Queue queue, DateTime time, global::Elderix.PlatformGateway.Messaging.EventCause cause)
        {
            if (queue != null)
            {
                // Any dequeue cause other than OBSERVED marks the whole conversation as ACD. This
                // overwrites the value set by earlier calls.
                IsACD = cause != global::Elderix.PlatformGateway.Messaging.EventCause.OBSERVED;

                int durationSeconds = 0;
                DateTime timeOffered = DateTime.MinValue;
                if (!mTimeOfferedToDevice.TryGetValue(queue.MakeKey(), out timeOffered))
                {
                    //No offered time for the queue, so offered time is the TimeOfferedToQueue
                    timeOffered = this.TimeOfferedToQueue;
                }

                // For off-board media with a usable offered time, time in queue is the wall-clock
                // gap, worked out in UTC. Otherwise it is the recorded waiting duration plus the
                // queue's NOANSWER state time.
                if (MediaTypeHelper.IsOffboardMedia(CallType) && timeOffered > DateTime.MinValue && time > timeOffered)
                {
                    durationSeconds = (int)(time.ToUniversalTime() - timeOffered.ToUniversalTime()).TotalSeconds;
                }
                else
                {
                    string key = queue.MakeKey();
                    if (CallWaitingDurations.ContainsKey(key))
                    {
                        durationSeconds = (int)CallWaitingDurations[key];
                    }
                    durationSeconds += GetStateDuration(queue, AgentStates.NOANSWER);
                }

                /*
                 * Create dictionary key collection if the queue isn't already present.
                 */
                if (!DequeuedUnansweredQueues.Keys.Contains(queue.PKey))
                {
                    DequeuedUnansweredQueues[queue.PKey] = new List<DequeuedUnansweredData>();
                }

                DequeuedUnansweredData duData = new DequeuedUnansweredData();
                duData.mPkey = queue.PKey;
                duData.mTimeQueued = durationSeconds;
                duData.mTime = time;
                // The OBSERVED cause sets both dial-out and interflow, which is what the duplicate
                // test above looks for.
                duData.mIsDialOutOfQueue = cause == global::Elderix.PlatformGateway.Messaging.EventCause.OBSERVED;
                // A redirect only counts as transferred out with no answer when the queue had no
                // ACD talk time at all.
                duData.mIsTransferedOutNoAnswer = (GetTotalACDCallDuration(queue) == 0
                                                   && cause == global::Elderix.PlatformGateway.Messaging.EventCause.REDIRECT);
                duData.mIsInterflow = cause == global::Elderix.PlatformGateway.Messaging.EventCause.INTERFLOW || cause == global::Elderix.PlatformGateway.Messaging.EventCause.OBSERVED;
                duData.mIsAbandoned = cause == global::Elderix.PlatformGateway.Messaging.EventCause.@override || cause == global::Elderix.PlatformGateway.Messaging.EventCause.CUT_ORIGINAL_CALL;
                // The closed state and the available-device count are captured now, because later
                // checks use the values at dequeue time.
                duData.mQueueIsClosed = queue.QueueNow.IsClosed;
                duData.mDevicesAvailableCount = queue.QueueNow.DevicesAvailable.Count;

                bool dqEventExists = false;

                // Each new record's time queued is reduced by the time held in earlier records, so
                // each record holds only its own interval. The loop stops before subtracting when
                // it finds a duplicate: a second abandon, or an OVERRIDE after a record that is
                // both dial-out and interflow. A duplicate is not added.
                foreach (DequeuedUnansweredData existingDuData in DequeuedUnansweredQueues[queue.PKey])
                {
                    if (existingDuData.mIsDialOutOfQueue
                        && existingDuData.mIsInterflow
                        && cause == global::Elderix.PlatformGateway.Messaging.EventCause.@override
                        ||
                        existingDuData.mIsAbandoned
                        && duData.mIsAbandoned
                        )
                    {
                        dqEventExists = true;
                        break;
                    }

                    duData.mTimeQueued -= existingDuData.mTimeQueued;
                }

                if (duData.mTimeQueued < 0)
                {
                    Logger.Log(Level.ERROR, "dequeue unanswered data calculates negative time for time to dequeue for queue {0}.",
                        queue);

                    duData.mTimeQueued = 0;
                }

                if (!dqEventExists)
                {
                    DequeuedUnansweredQueues[queue.PKey].Add(duData);
                    AddDeviceAffected(queue);
                }
            }
        }

        /// <summary>
        /// Provides a mechanism to add to calculated queue time on interflows, redirects, and dial out of queues. 
        /// </summary>
        public void AddTimeToDequeueUnanswered(Queue queue, int timeSeconds, DateTime stateEnteredtime)
        {
            DequeuedUnansweredData dequeuedUnansweredData = GetLastDequeuedUnanswered(queue);
            // Time is only added when the given state time comes before the last record's time.
            // That record then moves to the earlier time. A record flagged as transferred out with
            // no answer loses that flag once it has any time queued.
            if (dequeuedUnansweredData != null && stateEnteredtime != DateTime.MinValue
                && stateEnteredtime < dequeuedUnansweredData.mTime
                )
            {
                dequeuedUnansweredData.mTime = stateEnteredtime; // keep the earliest event time in the list
                dequeuedUnansweredData.mTimeQueued += timeSeconds;
                if (dequeuedUnansweredData.mIsTransferedOutNoAnswer && dequeuedUnansweredData.mTimeQueued > 0)
                {
                    // if there is queue time, the event is not elbible for TOTNA 
                    dequeuedUnansweredData.mIsTransferedOutNoAnswer = false;
                }
            }
        }

        /// <summary>
        /// Returns the most recent queue abandon in this conversation
        /// </summary>
        public DequeuedUnansweredData LastDequeuedUnanswered
        {
            get
            {
                DequeuedUnansweredData latestData = null;
                foreach (List<DequeuedUnansweredData> duds in DequeuedUnansweredQueues.Values)
                {
                    foreach (DequeuedUnansweredData dud in duds)
                    {
                        if (latestData == null || dud.mTime > latestData.mTime)
                        {
                            latestData = dud;
                        }
                    }
                }
                return latestData;
            }
        }

        /// <summary>
        /// Returns the most recent dequeued unanswered (queue abandon) for a queue in this
        /// conversation.
        /// </summary>
        /// <param name="queue"></param>
        /// <returns></returns>
        public DequeuedUnansweredData GetLastDequeuedUnanswered(Queue queue)
        {
            DequeuedUnansweredData result = null;
            // Returns the last record added for the queue, which is not always the one with the
            // latest mTime, because AddTimeToDequeueUnanswered can move times earlier.
            if (queue != null && DequeuedUnansweredQueues.Contains(queue.PKey)
                && DequeuedUnansweredQueues[queue.PKey].Count > 0)
            {
                result = DequeuedUnansweredQueues[queue.PKey].Last();
            }
            return result;
        }

        /// <summary>
        /// Returns the entire list of dequeued unanswered conditions in this conversation.
        /// </summary>
        /// <param name="queue"></param>
        /// <returns></returns>
        public System.Collections.ObjectModel.ReadOnlyCollection<DequeuedUnansweredData> GetDequeuedUnanswered(Queue queue)
        {
            System.Collections.ObjectModel.ReadOnlyCollection<DequeuedUnansweredData> result = null;
            if (queue != null && DequeuedUnansweredQueues.Contains(queue.PKey)
                && DequeuedUnansweredQueues[queue.PKey].Count > 0)
            {
                // The read-only view wraps the live list, so later additions show through it. It
                // returns null, not an empty collection, when the queue has no records.
                result = DequeuedUnansweredQueues[queue.PKey].AsReadOnly();
            }
            return result;
        }

        /// <summary>
        /// Used to return a true for the conversation characteristic IsInterflow on queues.
        /// </summary>
        /// <returns></returns>
        public bool IsInterflowForQueue(Queue queue, out List<DequeuedUnansweredData> interflowData)
        {
            interflowData = null;
            if (DequeuedUnansweredQueues == null || queue == null || !DequeuedUnansweredQueues.Contains(queue.PKey))
            {
                return false;
            }

            foreach (DequeuedUnansweredData data in DequeuedUnansweredQueues[queue.PKey])
            {
                // time queued comparison is to eliminate transient interflow during break and logout thresholds
                if ((data.mIsInterflow
                     && data.mTimeQueued >= queue.ShortAbdn)
                    || data.mIsTransferedOutNoAnswer
                    || (data.mIsInterflow && data.mIsDialOutOfQueue)
                    )
                {
                    if (interflowData == null)
                    {
                        interflowData = new List<DequeuedUnansweredData>();
                    }
                    interflowData.Add(data);
                }
            }

            // else return the result of the list
            return interflowData != null && interflowData.Count > 0;
        }

        /// <summary>
        /// Used to return a true for the conversation characteristic IsUnavailable on queues.
        /// </summary>
        /// <returns></returns>
        public bool IsUnavailbleForQueue(Queue queue, out List<DequeuedUnansweredData> unavailableData)
        {
            unavailableData = null;
            if (DequeuedUnansweredQueues == null || queue == null || !DequeuedUnansweredQueues.Contains(queue.PKey))
            {
                return false;
            }

            foreach (DequeuedUnansweredData data in DequeuedUnansweredQueues[queue.PKey])
            {
                // This counts an interflow, or an abandon while the queue was closed, when the
                // queue was closed or the time queued was under ShortAbdn. Dial-outs are excluded.
                if ((data.mIsInterflow ||
                     (data.mIsAbandoned && data.mQueueIsClosed))
                    && ((data.mQueueIsClosed || data.mTimeQueued < queue.ShortAbdn)
                        && !data.mIsDialOutOfQueue
                       ))
                {
                    if (unavailableData == null)
                    {
                        unavailableData = new List<DequeuedUnansweredData>();
                    }
                    unavailableData.Add(data);
                }
            }

            // else return the result of the list
            return unavailableData != null && unavailableData.Count > 0;
        }

        public bool IsDialOutOfQueue(Queue queue, out List<DequeuedUnansweredData> dialOutData)
        {
            dialOutData = null;
            if (DequeuedUnansweredQueues == null || queue == null || !DequeuedUnansweredQueues.Contains(queue.PKey))
            {
                return false;
            }

            List<DequeuedUnansweredData> dequeuedUnansweredDatas = DequeuedUnansweredQueues[queue.PKey];

            bool wasDialOutOfQueue = false;
            foreach (DequeuedUnansweredData data in dequeuedUnansweredDatas)
            {
                if (data.mIsDialOutOfQueue)
                {
                    if (dialOutData == null)
                    {
                        dialOutData = new List<DequeuedUnansweredData>();
                    }
                    dialOutData.Add(data);
                    wasDialOutOfQueue = true;
                }
            }
            return wasDialOutOfQueue;
        }

        /// <summary>
        /// Used to return a true for the conversation characteristic IsAbandoned on an agent
        /// </summary>
        /// <returns></returns>
        public bool IsAbandonedForAgent(ConvAgent agent, out List<AbandonedCallsData> abandonedData)
        {
            abandonedData = null;
            if (AbandonedCallsByAgent == null || agent == null || !AbandonedCallsByAgent.Contains(agent.PKey))
            {
                return false;
            }

            /* No short abandon seconds for agents right now since they don't have the concept and they're more
             * appropriate for tracking "abandons" based on the status of their line(s). */
            foreach (AbandonedCallsData data in AbandonedCallsByAgent[agent.PKey])
            {
                if (abandonedData == null)
                {
                    abandonedData = new List<AbandonedCallsData>();
                }
                abandonedData.Add(data);
            }
            // else return the result of the list
            return abandonedData != null && abandonedData.Count > 0;
        }

        /// <summary>
        /// Used to return a true for the conversation characteristic IsAbandoned on a queue, ignoring
        /// abandons while the queue was closed.
        /// </summary>
        /// <returns></returns>
        public bool IsAbandonedForQueue(Queue queue, out List<DequeuedUnansweredData> abandonedData)
        {
            abandonedData = null;
            if (DequeuedUnansweredQueues == null || queue == null || !DequeuedUnansweredQueues.Contains(queue.PKey))
            {
                return false;
            }

            foreach (DequeuedUnansweredData data in DequeuedUnansweredQueues[queue.PKey])
            {
                // Abandons while the queue was closed are left out here. IsUnavailbleForQueue
                // counts them instead.
                if (data.mIsAbandoned
                    && !data.mQueueIsClosed)
                {
                    if (abandonedData == null)
                    {
                        abandonedData = new List<DequeuedUnansweredData>();
                    }
                    abandonedData.Add(data);
                }
            }
            // else return the result of the list
            return abandonedData != null && abandonedData.Count > 0;
        }

        public bool IsTransferOutToRingGroup(Device device)
        {
            CallOriginatedEvent callOriginEvent = null;
            bool isRedirected = false;
            bool isToRingGroup = false;
            if (!IsTransferredOut(device))
            {
                // make sure this call was xferred out
                return false;
            }


            // Finds the first ORIGINATED event from this device with a forward cause. Only a
            // DELIVERED event to the same device at or after that time is then checked for a ring
            // group target.
            foreach (CallEventData callEventData in Events)
            {
                if (callEventData.BaseEvent.EventType == EventType.CallOriginatedEvent)
                {
                    callOriginEvent = (CallOriginatedEvent)callEventData.BaseEvent;
                    if (callOriginEvent.DN == device.ID && callOriginEvent.EventCause == CallOriginatedCause.REASON_FORWARD)
                    {
                        isRedirected = true;
                        break;
                    }
                }
            }

            if (isRedirected)
            {
                foreach (CallEventData callEventData in Events)
                {
                    if (callEventData.BaseEvent.EventType == EventType.CallDeliveredEvent)
                    {
                        CallDeliveredEvent callDeliveredEvent = (CallDeliveredEvent)callEventData.BaseEvent;
                        if (callDeliveredEvent.DN == device.ID && callDeliveredEvent.EventTime >= callOriginEvent.EventTime)
                        {
                            Queue devInEvent = MyDeviceMgr.GetQueueAnyMediaServer(OriginatingMedia.ID, callDeliveredEvent.CalledDevice.Dn);
                            if (devInEvent is Statistics.Queues.RingGroup)
                            {
                                isToRingGroup = true;
                            }
                            // Only the first matching delivery is checked, whether or not its
                            // target is a ring group.
                            break;
                        }
                    }
                }
            }

            return isRedirected && isToRingGroup;
        }

        public bool IsOverflowedFromRingGroup(Device device)
        {
            CallReceivedEvent callReceivedEvent = null;
            foreach (CallEventData callEventData in Events.Where(ev => (null != ev && null != ev.BaseEvent)))
            {
                if (callEventData.BaseEvent.EventType == EventType.CallReceivedEvent)
                {
                    callReceivedEvent = (CallReceivedEvent)callEventData.BaseEvent;

                    Statistics.Queues.RingGroup rg = MyDeviceMgr.GetQueueAnyMediaServer(OriginatingMedia.ID, callReceivedEvent.GroupDevice.Dn) as Statistics.Queues.RingGroup;

                    // A device counts as overflowed from a ring group if it is the group's
                    // overflow point, or if the original destination was the group's own dialable
                    // number.
                    if (null != rg && callReceivedEvent.EventCause == CallReceivedCause.SATISFACTION_RECEIVED)
                    {
                        if (device.ID.Equals(rg.OverflowPointID) || rg.Dialable.Equals(callReceivedEvent.OriginalDestinationDevice.Dn))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        internal bool IsPerformingTransfer()
        {
            return this.TransferInitiators.Count != 0;
        }

        /// <summary>
        /// Determines if the conversation was abandoned for the device.
        /// </summary>
        /// <returns></returns>
        public bool IsAbandonedForDevice(Device device)
        {
            List<DequeuedUnansweredData> data;
            if (device is Queue)
            {
                return IsAbandonedForQueue(device as Queue, out data);
            }
            else if (GetQueueForDevice(device) != null)
            {
                return IsAbandonedForQueue(GetQueueForDevice(device), out data);
            }
            else
            {
                int noAnswer = GetStateDuration(device, AgentStates.NOANSWER) + GetStateDuration(device, AgentStates.CALL_FORWARDING_NA);
                int qTime = GetTotalACDCallDuration(device);
                int talkTime = GetTotalNonACDCallDuration(device);
                return qTime == 0 && talkTime == 0 && noAnswer > 0;
            }
        }

        /// <summary>
        /// For a given device, determines if a ConvEvent of type DIVERT exists in this metadata's EventList.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsDivertedForDevice(Device device)
        {
            return Events.Any(e => e.BaseEvent.EventType == EventType.CallDivertedEvent && e.BaseEvent.DN == device.ID);
        }

        public void AddRequeuedDevice(Device device)
        {
            if (!RequeuedDevices.ContainsKey(device.PKey))
            {
                RequeuedDevices.Add(device.PKey, 1);
            }
            else
            {
                RequeuedDevices[device.PKey]++;
            }
        }

        public bool IsEstablishedDueToTransfer(string deviceid, string callid)
        {
            return Events.Any(e =>
            {
                ConversationEventData ced = e as ConversationEventData;
                return ced != null &&
                       ced.ConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.TRANSFER &&
                       ced.ConversationEvent.ConnectionID.CallId.Equals(callid) &&
                       ced.ConversationEvent.TransferringDevice.ID == deviceid;
            });
        }

        public bool IsRequeuedDevice(Device device, out int count)
        {
            bool requeued = false;
            count = 0;
            if (device == null)
            {
                Logger.Log(Level.CONVERSATION_BUILDING, "Device is null in IsRequeuedDevice");
                return requeued;
            }
            if (RequeuedDevices.ContainsKey(device.PKey))
            {
                requeued = true;
                count = RequeuedDevices[device.PKey];
            }
            return requeued;
        }

        public bool IsACDConvForDevice(Device device)
        {
            List<CallSegmentInfo> callSegments;
            return IsACDConvForDevice(device, out callSegments);
        }

        public bool IsACDConvForDevice(Device device, out List<CallSegmentInfo> callSegments)
        {
            callSegments = this.GetCallSegments(device);
            int acdDuration = this.GetOnlyACDCallDuration(device);
            Queue answeringQueue;
            // Needs all three: the device is among the answered devices for some queue, it has
            // segments, and the conversation is ACD. acdDuration is not used in the result, and
            // GetCallSegments may change segments as a side effect.
            bool didExist = TryGetAnsweredQueueForDevice(device, out answeringQueue) && callSegments.Count > 0 && IsACD;
            return didExist;
        }

        private bool TryGetAnsweredQueueForDevice(Device device, out Queue queue)
        {
            // A queue device matches its own entry. Any other device matches the first queue whose
            // answered list contains it.
            foreach (KeyValuePair<Queue, List<Device>> kvp in m_AnsweredDevices)
            {
                if (device is Queue && kvp.Key == device)
                {
                    queue = device as Queue;
                    return true;
                }
                else if (kvp.Value.Contains(device))
                {
                    queue = kvp.Key;
                    return true;
                }
            }
            queue = null;
            return false;
        }

        /// <summary>
        /// Returns true if the agent entered the particular account code in this conversation
        /// and returns the duration and entered count.
        /// </summary>
        public bool IsACDConvForAccCodeAndAgent(AccCode device, Agent agent, out int acdDuration, out int enteredCount)
        {
            acdDuration = 0;
            enteredCount = 0;
            // Sums the recorded durations over every entry for this code and agent across queues.
            // The fractional seconds of each entry are dropped before adding.
            List<KeyValuePair<AccCodeEntry, double>> codes = AccountCodesByAgentByQueue.Where(x => x.Key.AccountCode.PKey == device.PKey && x.Key.Agent.PKey == agent.PKey).ToList();
            foreach (KeyValuePair<AccCodeEntry, double> kvp in codes)
            {
                acdDuration += (int)kvp.Value;
                enteredCount++;
            }
            return codes.Count > 0;
        }

        public bool IsACDConvForDeviceOnQueue(Device device, Queue queue, out List<CallSegmentInfo> callSegments)
        {
            Queue answeringQueue;
            // If the device answered through no queue, answeringQueue is null, so a null queue
            // argument would count as a match.
            TryGetAnsweredQueueForDevice(device, out answeringQueue);
            bool didBelongToQueue = queue == answeringQueue;
            bool didSegmentsExist = IsACDConvForDevice(device, out callSegments);
            return this.IsACD && didSegmentsExist && didBelongToQueue;
        }

        public bool IsNonACDConvForDevice(Device device, out List<CallSegmentInfo> callSegments)
        {
            bool didExist = false;
            callSegments = this.GetCallSegments(device);
            foreach (CallSegmentInfo callSegment in callSegments)
            {
                if (callSegment.nonAcdTime > 0)
                {
                    didExist = true;
                    break;
                }
            }
            // Needs both a segment with non-ACD talk time and the device being marked as affected.
            return didExist && this.GetDeviceAffected(device);
        }

        /// <summary>
        /// The non-ACD form that the account code and DNIS statistics call: the non-ACD talk time
        /// of the device's segments, with the domain and time to answer of the first of them.
        /// </summary>
        public bool IsNonACDConvForDevice(Device device, out DeviceDomain domain, out int nonAcdDuration, out int timeToAnswer)
        {
            List<CallSegmentInfo> callSegments;
            bool found = IsNonACDConvForDevice(device, out callSegments);
            SumSegments(callSegments, s => s.nonAcdTime, out domain, out nonAcdDuration, out timeToAnswer);
            return found;
        }

        /// <summary>
        /// The ACD form on one queue: the ACD talk time of the device's segments, with the domain
        /// and time to answer of the first of them.
        /// </summary>
        public bool IsACDConvForDeviceOnQueue(Device device, Queue queue, out DeviceDomain domain, out int acdDuration, out int timeToAnswer)
        {
            List<CallSegmentInfo> callSegments;
            bool found = IsACDConvForDeviceOnQueue(device, queue, out callSegments);
            SumSegments(callSegments, s => s.acdTime, out domain, out acdDuration, out timeToAnswer);
            return found;
        }

        /// <summary>
        /// Outbound (out-only) time of the device in this conversation, in the domain of the
        /// called party.
        /// </summary>
        public bool IsOutboundCallForDevice(Device device, out int duration, out DeviceDomain domain)
        {
            domain = CalledDomain;
            duration = GetTotalOutOnllyCallDuration(device);
            return duration > 0;
        }

        /// <summary>
        /// Whether an account code is credited as ACD for an agent and/or a queue (a null agent or
        /// queue matches any): count is the number of matching entries made on ACD calls,
        /// duration the seconds they stood.
        /// </summary>
        public bool ShouldCreditAccCodeAgentQueue(AccCode accountCode, Agent agent, Queue queue, out DeviceDomain domain, out int count, out int duration)
        {
            domain = ANIDomain;
            count = 0;
            duration = 0;
            if (accountCode == null || !IsACD)
            {
                return false;
            }
            foreach (KeyValuePair<AccCodeEntry, double> kvp in GetEntriesForDevice(accountCode, agent, queue))
            {
                count++;
                duration += (int)kvp.Value;
            }
            return count > 0;
        }

        /// <summary>
        /// Answered (ACD) on the queue: talk time of the queue's segments, ringing time on the
        /// queue, in the caller's domain.
        /// </summary>
        public bool IsACDConvForQueue(Queue queue, out DeviceDomain domain, out int talkTime, out int ringTime)
        {
            int timeToAnswer;
            List<CallSegmentInfo> callSegments;
            bool found = IsACDConvForDevice(queue, out callSegments);
            SumSegments(callSegments, s => s.acdTime, out domain, out talkTime, out timeToAnswer);
            if (callSegments == null || callSegments.Count == 0)
            {
                domain = ANIDomain;
            }
            ringTime = GetStateDuration(queue, AgentStates.Ringing);
            return found;
        }

        /// <summary>
        /// Abandoned on the queue (IsAbandonedForQueue): the time queued of the last abandon, short
        /// when under the queue's short abandon seconds.
        /// </summary>
        public bool IsAbandonedConvForQueue(Queue queue, out int abandonTime, out DeviceDomain domain, out bool isShortAbandon)
        {
            List<DequeuedUnansweredData> abandonedData;
            domain = ANIDomain;
            abandonTime = 0;
            isShortAbandon = false;
            if (!IsAbandonedForQueue(queue, out abandonedData))
            {
                return false;
            }
            abandonTime = abandonedData[abandonedData.Count - 1].mTimeQueued;
            isShortAbandon = abandonTime < queue.ShortAbdn;
            return true;
        }

        /// <summary>
        /// Interflowed from the queue (IsInterflowForQueue), with the time queued of the last one.
        /// </summary>
        public bool IsInterflowedForQueue(Queue queue, out int waitTime)
        {
            List<DequeuedUnansweredData> interflowData;
            waitTime = 0;
            if (!IsInterflowForQueue(queue, out interflowData))
            {
                return false;
            }
            waitTime = interflowData[interflowData.Count - 1].mTimeQueued;
            return true;
        }

        /// <summary>
        /// Unavailable on the queue (IsUnavailbleForQueue), with the time queued of the last one.
        /// </summary>
        public bool IsUnavailableForQueue(Queue queue, out int unavailableTime)
        {
            List<DequeuedUnansweredData> unavailableData;
            unavailableTime = 0;
            if (!IsUnavailbleForQueue(queue, out unavailableData))
            {
                return false;
            }
            unavailableTime = unavailableData[unavailableData.Count - 1].mTimeQueued;
            return true;
        }

        private static void SumSegments(List<CallSegmentInfo> callSegments, Func<CallSegmentInfo, int> time, out DeviceDomain domain, out int total, out int timeToAnswer)
        {
            domain = DeviceDomain.Internal;
            total = 0;
            timeToAnswer = 0;
            bool first = true;
            foreach (CallSegmentInfo segment in callSegments ?? new List<CallSegmentInfo>(0))
            {
                int t = time(segment);
                if (t <= 0)
                {
                    continue;
                }
                if (first)
                {
                    domain = segment.domain;
                    timeToAnswer = segment.timeToAnswer;
                    first = false;
                }
                total += t;
            }
        }

        public bool IsExternalOutbound(Device device, out int duration)
        {
            DeviceDomain domain;
            return IsOutboundCallForDevice(device, out duration, out domain) && domain == DeviceDomain.External;
        }

        #region Determine Acc Code versus device for account code

        /// <summary>
        /// Determines if this account code was entered by another device in this
        /// conversation
        /// </summary>
        /// <param name="accountCode"></param>
        /// <param name="enteringDevice"></param>
        /// <returns></returns>
        public bool IsCodeEnteredByDevice(Device accountCode, Device enteringDevice)
        {
            bool isEnteredByDevice = false;
            List<AccCode> accCodesForAgent = new List<AccCode>();
            if (AccountCodesEnteredByAgents.TryGetValue(enteringDevice.PKey, out accCodesForAgent))
            {
                if (accCodesForAgent.Contains<Device>(accountCode))
                {
                    isEnteredByDevice = true;
                }
            }
            return isEnteredByDevice;
        }

        #endregion

        /// <summary>
        /// Determines whether this device was transferred in for a given device. 
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsTransferredIn(Device device)
        {
            bool xferIn = false;
            if (device != null && TransferredIn.ContainsKey(device.MakeKey()))
            {
                xferIn = TransferredIn[device.MakeKey()];
            }
            return xferIn;
        }

        /// <summary>
        /// Used to set the device as transferred in to this conversation. 
        /// </summary>
        /// <param name="device"></param>
        public void SetTransferredIn(Device device, bool xferIn)
        {
            TransferredIn[device.MakeKey()] = xferIn;
        }

        /// <summary>
        /// Determines whether this device was transferred out for a given device. 
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsTransferredOut(Device device)
        {
            bool xferOut = false;
            // Unlike IsTransferredIn, this does not check for a null device.
            if (TransferredOut.ContainsKey(device.MakeKey()))
            {
                xferOut = TransferredOut[device.MakeKey()];
            }
            return xferOut;
        }

        /// <summary>
        /// Used to set the device as transferred out to this conversation. 
        /// </summary>
        /// <param name="device"></param>
        public void SetTransferredOut(Device device, bool xferOut)
        {
            TransferredOut[device.MakeKey()] = xferOut;
        }

        /// <summary>
        /// Used to add the last transfer event to the listing of last transfers for information
        /// about how this conversation ended for a given device. 
        /// </summary>
        /// <param name="device"></param>
        /// <param name="cEvent"></param>
        public void SetLastTransfer(Device device, ConvEvent cEvent)
        {
            // This is keyed by the PKey string, while the transferred-in and transferred-out maps
            // use MakeKey.
            LastTransfer[device.PKey.ToString()] = cEvent;
        }
    }
}
