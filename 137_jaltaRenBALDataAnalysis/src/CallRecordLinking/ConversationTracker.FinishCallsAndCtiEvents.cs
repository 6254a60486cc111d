using System;
using System.Collections;
using System.Collections.Concurrent;
// For dictionary
using System.Collections.Generic;
using System.Linq;
using CTI = jaltaRen.CallControl;
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Concurrency;
// For log we need to get called method
using System.Runtime.CompilerServices;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.Event;
using System.Configuration;

using EventType = Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Keeps track of calls and conferences converted from Events.
    /// A call is different from a conference, so it has it's own class and own dictionary, but both 
    /// call and conference are the same concept... Its a few extra lines of code vs all the extra logic needed for a single call whenever we handle conferences.
    /// </summary>
    public partial class ConversationTracker
    {
        #region Public Methods and Properties

        private void ProcessToFinish(string callId, ConvMetadata call)
        {
            // Each call uses its own kill time unless DisposeOfCallObjectAfterXsec is positive, in
            // which case that setting overrides it for every call. For example, a
            // CallKillTimeSeconds of 30 with a setting of 120 means the call waits 120 seconds
            // after its last event.
            int killCallTimeSeconds = call.CallKillTimeSeconds;

            if (DisposeOfCallObjectAfterXsec > 0)
            {
                killCallTimeSeconds = DisposeOfCallObjectAfterXsec;
            }

            // Don't allow linker to remove calls immediately. We must wait the enough time before removing them
            // to  allow various media calculators to be done processing before removing the calls. This is sometimes
            // the CallKillTime. But this can be configured to a different time.
            // Let the other thread (stats calculator) complete it's job.
            if ((CurrentTime - call.LastEventTime).TotalSeconds >= killCallTimeSeconds)
            {
                string value;
                // The queue entry is dropped only once the wait has elapsed. A call that is still
                // too recent stays queued and is checked again on a later pass.
                if (mCallsToFinish.TryRemove(callId, out value))
                {
                    Level level = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Trace;
                    if (Logger.ShouldLog(level))
                        Logger.Log(level, "LinkerTrace ProcessToFinish mCallsToFinish Remove {0} - {1} - CurrentTime: [{2}] - evtType: [{3}] lastEvtTime: [{4}] call.lastEvtTime: [{5}]",
                        callId, call.ToString(), CurrentTime.ToString(), call.LastEvent != null ? call.LastEvent.EventType.ToString() : "N/A", call.LastEvent != null ? call.LastEvent.EventTime.ToString() : "N/A", call.LastEventTime.ToString());

                }
                // Only a finished call that has been neither cleaned up nor killed is credited
                // and, when analytics are enabled, given event statistics. Killed and already
                // cleaned-up calls are only removed from the lookups.
                if (call.IsFinished && !call.IsCleanedUp && !call.IsKilled)
                {
                    FinishConversation(call);

                    if (jaltaRen.BAL.DataAnalysis.Devices.Global.EnableDataAnalytics && call.IsValidToCalculateStatistics)
                    {
                        call.CalculateEventStats();
                    }
                }
                else if (call.IsKilled)
                {
                    CallFinished(call);

                    Logger.Log(Level.Info, "Call {0} is killed so it will not be credited.", call);
                }
                else if (call.IsCleanedUp)
                {
                    CallFinished(call);

                    Logger.Log(Level.Warning, "A call is queued for finishing but it is already cleaned up.. it was added twice {0}", call);
                }
                else if (!call.IsFinished)
                {
                    // The queue entry has already been removed here, so a call that gained a
                    // participant is not finished by this pass.
                    Logger.Log(Level.Warning, "A call is queued for finishing but it is not actually finished, this must mean it added a partcipant after removing all participants: {0}", call);
                }
            }
        }
        /// <summary>
        /// Processes calls marked as finished. Final finish processing is only done here, not on each disconnect that finished the call.
        /// </summary>
        public void ProcessCallsToFinish(bool forceProcess)
        {
            // If the clock has moved backwards since the last pass, the marker is pulled back to
            // now so that the interval check below cannot stay blocked until the clock catches up.
            if (m_dtLastProcessCallsToFinish > CurrentTime)
                m_dtLastProcessCallsToFinish = CurrentTime;

            // A forced pass skips the interval throttle. Otherwise the queue is scanned at most
            // once per c_PROCESS_CALLS_QUEUED_FOR_COMPLETION.
            if (!forceProcess)
            {
                //processing isn't executed yet: here is the condition for its execution start
                if (CurrentTime - m_dtLastProcessCallsToFinish < c_PROCESS_CALLS_QUEUED_FOR_COMPLETION)
                    return;
            }
            // The marker is stamped before the scan, so a pass that throws or returns early still
            // counts as a run for throttling.
            m_dtLastProcessCallsToFinish = CurrentTime;


            Stopwatch watch = new Stopwatch();

            try
            {

                watch.Start();

                if (mCallsToFinish.Count == 0)
                {
                    return;
                }
                //iterating over all calls that should be finished:
                foreach (KeyValuePair<string, string> pair in mCallsToFinish)
                {
                    string callId = pair.Key;
                    ConvMetadata call = null;

                    // The same id may sit in both the parked lookup and the main lookup, so each
                    // object found is processed. The second lookup still runs after the first has
                    // removed the queue entry.
                    call = GetParkedCallById(callId);
                    if (call != null)
                        ProcessToFinish(callId, call);
                    call = GetCallById(callId);
                    if (call != null)
                        ProcessToFinish(callId, call);
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(exc);
            }
            finally
            {
                watch.Stop();
                if (watch.ElapsedMilliseconds > 1500) Logger.Log(Level.Warning, "ConversationTracker:ProcessCallsToFinish() took {0}", watch.Elapsed);
            }
        }

        /// <summary>
        /// Processes calls marked as finished.
        /// </summary>
        public void ProcessFinishedMultimediaItemsOnEnterpriseInit()
        {
            m_dtLastProcessCallsToFinish = CurrentTime;


            Stopwatch watch = new Stopwatch();

            try
            {
                watch.Start();

                if (mCallsToFinish.Count == 0)
                {
                    return;
                }

                // This runs without the kill-time wait. Only exchange media calls are finished;
                // other ids stay queued for the regular pass.
                foreach (KeyValuePair<string, string> pair in mCallsToFinish)
                {
                    string callId = pair.Key;
                    string value;
                    ConvMetadata call = GetCallById(callId);

                    // The id is no longer in the global lookup, so its queue entry is dropped to
                    // keep it from being revisited.
                    if (call == null)
                    {
                        if (Logger.ShouldLog(Level.Trace))
                            Logger.Log(Level.Trace, "Callid {0} slated for finish but not be found. Must have been removed with a linked id.", callId);

                        mCallsToFinish.TryRemove(callId, out value);
                        Level level0 = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Trace;
                        Logger.Log(level0, "LinkerTrace ProcessFinishedMultimediaItemsOnEnterpriseInit1 mCallsToFinish Remove {0}", callId);
                        continue;
                    }

                    if (MediaTypeHelper.IsExchangeMedia(call.CurrentMedia.NodeType))
                    {
                        // Let the other thread (stats calculator) complete it's job.
                        mCallsToFinish.TryRemove(callId, out value);

                        if (call.IsFinished && !call.IsCleanedUp && !call.IsKilled)
                        {
                            FinishConversation(call);
                        }
                        else if (call.IsKilled)
                        {
                            // As in ProcessToFinish, a killed call is passed to CallFinished,
                            // which removes it from the lookups and lowers the active count.
                            CallFinished(call);
                            Logger.Log(Level.Info, "Call {0} is killed so it will not be credited.", call);
                        }
                        else if (call.IsCleanedUp)
                        {
                            if (Logger.ShouldLog(Level.Trace))
                                Logger.Log(Level.Trace,
                                @"A call is queued for finishing but it is already cleaned up.. it was added twice.");
                        }
                        else if (!call.IsFinished)
                        {
                            if (Logger.ShouldLog(Level.Trace))
                                Logger.Log(Level.Trace,
                                @"A call is queued for finishing but it is not actually finished, this must mean it added a partcipant after removing all participants.");
                        }
                    }
                }

            }
            catch (System.Exception exc)
            {
                Logger.Log(exc);
            }
            finally
            {
                watch.Stop();
                if (watch.ElapsedMilliseconds > 1500) Logger.Log(Level.Warning, "ConversationTracker:ProcessFinishedMultimediaItemsOnEnterpriseInit() took {0} : ", watch.Elapsed);
            }
        }

        private void FinishConversation(ConvMetadata call)
        {
            // CleanUpCall must come before CallFinished, because CallFinished only removes global
            // ids whose call is cleaned up or killed.
            call.CleanUpCall();

            // Listeners get a null CallEvent and an empty media key for the end notification, and
            // only in realtime mode.
            if (mRealtime && OnCallEnded != null)
                OnCallEnded(this, new ConvStateChangedEventArgs(call, Guid.Empty, (CallEvent)null));

            CallFinished(call);

            // In live realtime mode, an exchange media call is also removed from its queue's call
            // data, keyed by the original global call id.
            if (jaltaRen.BAL.DataAnalysis.Devices.Global.IsRunningInLiveRealtimeMode && MediaTypeHelper.IsExchangeMedia(call.CurrentMedia.NodeType))
            {
                Guid queuePkey = call.GetQueuePkey();
                if (queuePkey != Guid.Empty)
                {
                    Queue queue = DeviceMgr.GetQueueByPkey(queuePkey);
                    if (queue != null)
                    {
                        if (queue.CallData != null)
                        {
                            if (queue.CallData.Contains(call.OriginalGlobalCallId))
                            {
                                queue.CallData.RemoveCall(call.OriginalGlobalCallId);
                            }
                        }
                    }
                }
            }
        }
        public void AddCallFinishedHandler(EventHandler<ConvStateChangedEventArgs> evtHandler)
        {
            OnCallEnded += evtHandler;
        }

        /// <summary>
        /// Check if the calls's most recent event is a StatusEvent (or MiTAICADStatusEvent ) and the call linked with the linkedCall is already killed, if that is the case, the call
        /// should not be removed just yet, what happens is CSTA tells us device status events are disabled, which is a 
        /// false positive, the call is moved and the agent is the only participant on the call, also agents don't have 
        /// hold or transfer complete which is why we don't kill their calls, but because it does keep the original
        /// talk_wait event we get marked as BUSY. This works for most cases except if the agent is the only one on the call.
        /// If the agent is the left over participant on the call, then the event will be disabled when it resolves, in 
        /// this case the call id is no longer valid.
        /// </summary>
        /// <param name="linkedCalls"></param>
        /// <param name="callEventData"></param>
        /// <returns></returns>
        private bool CheckForHangingPathEvent(List<ConvMetadata> linkedCalls, CallEventData callEventData)
        {
            // Expiry is allowed unless a status-type MiTAI event arrives for a device that had a
            // TalkingStart event on one of the linked calls.
            bool okToExpire = true;

            // if it is an MiTAI event
            MiTAICallEventData mitaiCallEventData = callEventData as MiTAICallEventData;
            if (mitaiCallEventData != null)
            {
                CTI.Events.EventType baseEvtType = ((MiTAICallEventData)callEventData).BaseEvent.EventType;

                // pti_status event type
                switch (baseEvtType)
                {
                    case CTI.Events.EventType.StatusBusy:
                    case CTI.Events.EventType.StatusNotReady:
                    case CTI.Events.EventType.StatusOutOfService:
                    case CTI.Events.EventType.StatusReady:
                    case CTI.Events.EventType.StatusWorkNotReady:
                    case CTI.Events.EventType.StatusInService:
                    case CTI.Events.EventType.StatusAfterCallWorkItem:
                    case CTI.Events.EventType.StatusAfterCallWorkOutGoing:
                    case CTI.Events.EventType.StatusAfterCallWorkIncoming:
                    case CTI.Events.EventType.CadStatus:
                        // made only for case 60800211 case, should be extended later on if needed
                        foreach (var call in linkedCalls)
                        {
                            foreach (var evt in call.Events.OfType<MiTAICallEventData>())
                            {
                                // check current call ended due to HangingPathProviderEvent which is a talking start event
                                if (evt.BaseEvent.EventType == CTI.Events.EventType.TalkingStart && callEventData.Device == evt.Device)
                                    okToExpire = false;
                            }
                        }
                        break;
                }
            }

            return okToExpire;
        }

        /// <summary>
        /// Audits the calls of the given dictionary that match the predicate and queues the expired ones for finishing.
        /// When the dictionary is the global call id lookup the global call ids are audited, otherwise the local call ids.
        /// </summary>
        /// <param name="predicate">Selects the calls to audit</param>
        /// <param name="forceRemoval">Queue the calls for finishing even if they are not finished</param>
        /// <param name="handledList">The lookup whose calls are audited</param>
        private void RemoveExpiredCalls(Func<ConvMetadata, bool> predicate, bool forceRemoval, ConcurrentDictionary<string, ConvMetadata> handledList)
        {
            List<ConvMetadata> callsToDelete = new List<ConvMetadata>();
            // The global lookup is recognised by reference. With it, the global ids are audited;
            // with any other lookup, the local ids are.
            bool pegCalls = handledList == this.CallsByGlobalCallIDs;

            // Note: MiTAI may disregard InvokeID asociated with CSTA communication if it's over 10 minute... 
            // even with InvokeIDs we cannot break the weak reference logic because MITAI IS NOT CONFORMING TO CSTA STANDARD!
            var expiredValues = handledList.Values.Where(predicate);
            // The matches are copied into a list first, because auditing queues calls and can
            // change the lookup while it is being enumerated.
            callsToDelete.AddRange(expiredValues);

            foreach (ConvMetadata call in callsToDelete)
            {
                if (pegCalls)
                {
                    // Only ids still present with a non-null value are audited, so ids of a linked
                    // call already removed are skipped.
                    foreach (string callId in call.GlobalCallIDs.Where(callId => { return handledList.ContainsKey(callId) && handledList[callId] != null; }))
                    {
                        AuditExpiredCall(handledList, callId, forceRemoval, true);
                    }
                }
                else
                {
                    foreach (string localCallIds in call.LocalCallIDs.Where(localCallIds => { return handledList.ContainsKey(localCallIds) && handledList[localCallIds] != null; }))
                    {
                        AuditExpiredCall(handledList, localCallIds, forceRemoval, false);
                    }
                }
            }
        }

        private void AuditExpiredCall(ConcurrentDictionary<string, ConvMetadata> handledList, string callIdOrGlobalCallId, bool forceRemoval, bool pegCalls)
        {
            // An id removed between the filter above and this line is skipped.
            ConvMetadata auditedCall;
            if (handledList.TryGetValue(callIdOrGlobalCallId, out auditedCall))
                AuditedCallVerification(auditedCall);

            // Possiby still in process of being finished and it may be pegged, so remove from this weak list when noticed.
            ConvMetadata call;
            if (handledList.TryGetValue(callIdOrGlobalCallId, out call))
            {
                // The non-short-circuit | evaluates both sides. forceRemoval queues even an
                // unfinished call.
                if (call.IsFinished | forceRemoval)
                {
                    RaiseCallExpiredEvent(call);
                    QueueCallForFinish(call, "AuditExpiredCall", forceRemoval);
                }
            }
        }
        /// <summary>
        /// Mark a call as remove when all calls are are removed.
        /// </summary>
        /// <param name="finishedCall"></param>
        public void CallFinished(ConvMetadata finishedCall)
        {
            // We shouldn't make this much effort to remove calls, but because elderix doesn't want to standardize, it means most implementations of CSTA
            // will not release calls without weak-ref logic, and Elderix's implementation is probably a result of direct pinvoking to CSTA and trying to 
            // emulate CSTA using that code, (witchcraft)... at the very least they could have weak referenced the callID key,
            // but, they did not, since they didn't, we need weak referencing to prevent crashes, which still might occur since they
            // do send events after calling UninitializeCSTA.
            ConvMetadata result;
            // Global ids are removed only when their call is cleaned up or killed. A call still
            // live under one of these ids keeps its entry.
            foreach (string id in finishedCall.GlobalCallIDs)
            {
                if (CallsByGlobalCallIDs.TryGetValue(id, out result))
                {
                    if (result.IsCleanedUp || result.IsKilled)
                    {
                        RaiseCallExpiredEvent(result);

                        CallsByGlobalCallIDs.TryRemove(id, out ConvMetadata removedCall);

                        Level level0 = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Trace;
                        if (Logger.ShouldLog(level0))
                            Logger.Log(level0, "LinkerTrace CallFinished CallsByGlobalCallIDs Remove {0} - {1} Count: [{2}]",
                                id, result.ToString(), CallsByGlobalCallIDs.Count());

                        // The parked entry is dropped only when it holds the same object, so a
                        // different call parked under this id is kept.
                        if (ParkedCallsByGlobalCallIDs.TryGetValue(id, out ConvMetadata parkedCallsDictObj) && Equals(parkedCallsDictObj, result))
                        {
                            ParkedCallsByGlobalCallIDs.TryRemove(id, out parkedCallsDictObj);
                        }

                        // The active count is lowered once per removed global id and clamped at
                        // zero, so it cannot go negative.
                        ActiveCalls--;
                        if (ActiveCalls < 0)
                            ActiveCalls = 0;
                        CleanUpIVRCalls(removedCall);

                        Logger.Log(Level.Info, "CallFinished GCID {0} removed from primary list mCallsByMitaiGlobalCallIDs", id);
                    }
                }
            }

            // Local-id lookups are cleared unconditionally, whatever the state of the call stored
            // under each id.
            foreach (string id in finishedCall.LocalCallIDs)
            {
                if (mCallsByMitaiTradCallID.TryGetValue(id, out result))
                {
                    RaiseCallExpiredEvent(result);
                    mCallsByMitaiTradCallID.TryRemove(id, out ConvMetadata removedCall);
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "CallFinished LocalID {0} removed from list mCallsByMitaiTradCallID", id);
                }

                if (mCallsFromIQByDN.TryGetValue(id, out result))
                {
                    RaiseCallExpiredEvent(result);
                    mCallsFromIQByDN.TryRemove(id, out ConvMetadata removedCall);
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "CallFinished LocalID {0} removed from list mCallsFromIQByDN", id);
                }

                if (mCallsFromIQByTradCallID.TryGetValue(id, out result))
                {
                    RaiseCallExpiredEvent(result);
                    mCallsFromIQByTradCallID.TryRemove(id, out ConvMetadata removedCall);
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "CallFinished LocalID {0} removed from list mCallsFromIQByTradCallID", id);
                }
            }
        }
        /// <summary>
        /// This empties every lookup and the finish queue without raising expiry events or changing
        /// ActiveCalls.
        /// </summary>
        public void ForceClearLinker()
        {
            mCallsByMitaiTradCallID.Clear();
            mCallsFromIQByDN.Clear();
            mCallsFromIQByTradCallID.Clear();
            mCallsToFinish.Clear();
            CallsByGlobalCallIDs.Clear();
            ParkedCallsByGlobalCallIDs.Clear();
        }
        private void CleanUpIVRCalls(ConvMetadata call)
        {
            // Failures in the IVR provider are logged and swallowed, so the removal of a call from
            // the lookups is not interrupted.
            try
            {
                if (call != null && call.CurrentMedia != null)
                {
                    jaltaRen.BAL.DataAnalysis.Statistics.IVR.IVRCallDataProvider provider = call.CurrentMedia.IvrCallDataProvider;
                    if (provider != null)
                    {
                        provider.HandleCallLinkerRemoved(call);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(exc);
            }
        }
        private void RaiseCallExpiredEvent(ConvMetadata call)
        {
			//for Assure Non-Voice Calls keep running. SPotone will handle Email and other media processing.
			if (this.OnConvExpired != null && call.OriginatingMedia != null && MediaTypeHelper.IsVoiceMedia(call.OriginatingMedia.NodeType))
			{
				this.OnConvExpired(this, call);
			}
        }
        #endregion
        #region CTI Event Helpers
        private void NotifyCallCleared(ConvMetadata call, CallClearedEvent callEvent)
        {
            if (this.OnCallCleared != null)
            {
                this.OnCallCleared(this, new ConvStateChangedEventArgs(call, call.CurrentMedia.PKey, callEvent));
            }
        }
        private void NotifyDeviceDropped(ConvMetadata call, DeviceDroppedEvent callEvent)
        {
            if (this.OnDeviceDropped != null)
            {
                this.OnDeviceDropped(this, new ConvStateChangedEventArgs(call, call.CurrentMedia.PKey, callEvent));
            }
        }
        private void NofifyCallConferenced(ConvMetadata call, CallConferencedEvent callEvent)
        {
            if (this.OnCallConferenced != null)
            {
                this.OnCallConferenced(this, new ConvStateChangedEventArgs(call, call.CurrentMedia.PKey, callEvent));
            }
        }
        private void NotifyNewCall(ConvMetadata call, CallEstablishedEvent callEvent)
        {
            if (this.OnCallEstablished != null)
            {
                this.OnCallEstablished(this, new ConvStateChangedEventArgs(call, call.CurrentMedia.PKey, callEvent));
            }
        }

        private bool CheckRaiseCallReceivedEvent(ConvMetadata call)
        {
            if (call == null)
                return false;

            // Events are scanned newest first. The first CallReceived whose DN maps to a known
            // device raises the event, and the scan stops.
            int index = call.Events.Count - 1;
            for (int i = index; i >= 0; i--)
            {
                MiTAICallEventData mitaiCallEventData = call.Events[i] as MiTAICallEventData;

                if (mitaiCallEventData != null && mitaiCallEventData.BaseEvent != null && mitaiCallEventData.BaseEvent.EventType == CTI.Events.EventType.CallReceived)
                {
                    CallReceivedEvent evt = mitaiCallEventData.BaseEvent as CallReceivedEvent;
                    if (evt != null && CheckRaiseCallReceivedEvent(call, evt))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool CheckRaiseCallReceivedEvent(ConvMetadata call, CallReceivedEvent evt)
        {
            EventHandler<ConvStateChangedEventArgs> onCallReceived = this.OnCallReceived;
            if (onCallReceived != null)
            {
                jaltaRen.BAL.DataAnalysis.Devices.Device media = m_deviceMgr.GetDeviceByPkey(call.CurrentMedia.PKey);
                if (media != null)
                {
                    // The agent is looked up by reporting DN first, with a fallback to the
                    // extension. Nothing is raised if neither is found.
                    Device device = m_deviceMgr.GetAgentByReportingDN(media.ID, evt.DN);
                    if (device == null)
                        device = m_deviceMgr.GetExtn(media.ID, evt.DN);

                    if (device != null)
                    {
                        onCallReceived(this, new ConvStateChangedEventArgs(call, call.CurrentMedia.PKey, evt));
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Reads media ids from the App.Config and populates the media dictionary with corresponding MediaServer objects, 
        /// so that the linker can diferentiate calls from monitored medias and non-monitored medias.
        /// </summary>
        private void PopulateMonitoredMedias()
        {
            try
            {
                //Defined by name e.g. <add key="MiTAILinkerMonitoredMedias" value="IQ-Dev-E7," />
                string medias = ConfigurationManager.AppSettings["MiTAILinkerMonitoredMedias"];
                if (!string.IsNullOrEmpty(medias))
                {
                    // Names are split on commas and spaces, so "A, B" yields A and B. Empty pieces
                    // are dropped.
                    string[] mediaToAdd = medias.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string media in mediaToAdd)
                    {
                        //checking whether media exists in a cache of previously encountered medias
                        MediaServer mediaServer = null;
                        if (m_deviceMgr != null && m_deviceMgr.Media != null && m_deviceMgr.Media.ContainsKey(media))
                        {
                            //such media was previously defined, will be assigned to the monitoring list
                            mediaServer = m_deviceMgr.Media[media];
                        }

                        // A media not yet known to the device manager is still recorded, with a
                        // null MediaServer. A repeated name is added only once.
                        if (m_monitoredMedias == null)
                        {
                            m_monitoredMedias = new Dictionary<string, MediaServer>();
                        }

                        if (!m_monitoredMedias.ContainsKey(media))
                        {
                            m_monitoredMedias.Add(media, mediaServer);

                            Logger.Log(Level.Info, "MitaiCallTracking::PopulateMonitoredMedias - Added media {0} to the list of the Mitai Linker's monitored medias", media);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(Level.Critical, "Error while populating MiTAI Linker's monitored medias {0}", exc);
            }
        }

        private void AddConferenceIdsByDevicePkey(ConvEvent cEvent, ConvMetadata call, string callID)
        {
            try
            {
                if (cEvent.PrimaryDeviceId != null && cEvent.PrimaryDeviceId.DevicePkey != Guid.Empty)
                {
                    var conferenceIdsVsCallIds = call.ConferenceIdsByDeviceIds;

                    // The first call id seen for a device key creates its set. Later call ids for
                    // the same device are added to that set.
                    if (!conferenceIdsVsCallIds.ContainsKey(cEvent.PrimaryDeviceId.DevicePkey.ToString()))
                    {
                        HashSet<string> callIdsList = new HashSet<string>();
                        callIdsList.Add(callID);
                        conferenceIdsVsCallIds.Add(cEvent.PrimaryDeviceId.DevicePkey.ToString(), callIdsList);
                    }
                    else
                    {
                        conferenceIdsVsCallIds[cEvent.PrimaryDeviceId.DevicePkey.ToString()].Add(callID);
                    }
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(Level.Critical, "Failed to AddConferenceIdsByDevicePkey {0}", exc);
            }
        }
      
        /// <summary>
        /// For Handling duplicate 19008 Call Delivered Event from Elderix (LABS-1123) on NODE MCC1V and IVR Analytics Reporting.
        /// </summary>
        /// <param name="call"></param>
        /// <param name="cEvent"></param>
        /// <returns></returns>
        private Boolean isDuplicateCallDeliveredEvent(ConvMetadata call, ConvEvent cEvent)
        {

            Boolean returnValue = false;

            try
            {
                // A duplicate is only considered for native events on a call that has called
                // itself. It must repeat the previous event's global call id, connection device,
                // CallDelivered type, and calling and called device ids.
                if (cEvent.IsNative && call.HasCalledItself)
                {
                    if (call.LastEvent != null)
                    {
                        if (
                               (call.LastEvent.GlobalCallId == cEvent.GlobalCallId)
                            && (call.LastEvent.ConnectionID.DeviceId == cEvent.ConnectionID.DeviceId)
                            && (cEvent.EventType == EventType.Delivered)
                            && (call.LastEvent.EventType == EventType.Delivered)
                            && (cEvent.GetDeviceIdByType(DeviceType.Calling).Id == call.LastEvent.GetDeviceIdByType(DeviceType.Calling).Id)
                            && (cEvent.GetDeviceIdByType(DeviceType.Called).Id == call.LastEvent.GetDeviceIdByType(DeviceType.Called).Id)
                            )
                        {
                            returnValue = true;
                            Logger.Log(Level.Warning, "isDuplicateCallDeliveredEvent - Duplicate Native Delivered Event for CallID: [{0}]", cEvent.GlobalCallId);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }


            return returnValue;
        }

        /// <summary>
        /// Reads port/port ranges out of App.config and populates into a list for which filtering of CSTA events 
        /// is to be performed by the MiTAI Provider
        /// </summary>
        private void PopulatePortIgnoreList()
        {
            try
            {
                // added to android to remove CS events from certain connections
                //<add key="MiTAILinkerPortIgnoreList" value="400700-400799, 401204, 401205, 401208, 410208, 242661" />
                string portsListStr = ConfigurationManager.AppSettings["MiTAILinkerPortIgnoreList"];
                if (!string.IsNullOrEmpty(portsListStr))
                {
                    string[] portsToIgnore = portsListStr.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string port in portsToIgnore)
                    {
                        if (mPortIgnoreList == null)
                        {
                            mPortIgnoreList = new Dictionary<string, string>();
                        }

                        // Port Range

                        int hyphenIndex = port.IndexOf("-");
                        // A hyphen at position 0 is not treated as a range, so such a token is
                        // stored as a single port string.
                        if (hyphenIndex > 0)
                        {
                            // A range is expanded inclusively. For example, "400700-400799" adds
                            // 100 entries, while a reversed range adds none. A token that
                            // int.Parse rejects throws, and the tokens after it are not read.
                            int fromRange = int.Parse(port.Substring(0, hyphenIndex));
                            int toRange = int.Parse(port.Substring(hyphenIndex + 1, port.Length - hyphenIndex - 1));

                            for (int i = fromRange; i <= toRange; i++)
                            {
                                // Keys are decimal strings, so a single port given with leading
                                // zeros does not match the expanded range entries.
                                string portNumber = i.ToString();

                                if (!mPortIgnoreList.ContainsKey(portNumber))
                                {
                                    mPortIgnoreList.Add(portNumber, portNumber);
                                }
                            }

                            Logger.Log(Level.Info, "MitaiCallTracking::PopulatePortIgnoreList - Added ports {0} to the Mitai Linker's port ignore list.", port);
                        }
                        // Single Port
                        else if (!mPortIgnoreList.ContainsKey(port))
                        {
                            mPortIgnoreList.Add(port, port);

                            Logger.Log(Level.Info, "MitaiCallTracking::PopulatePortIgnoreList - Added port {0} to the Mitai Linker's port ignore list.", port);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log(Level.Critical, "Error while populating MiTAI Linker's port ignore list - {0}", exc);
            }
        }
        private void SetStaleThresholds(Statistics.GlobalStats.SMSettings setting)
        {
            // Each media kind keeps its own stale threshold. Open media takes the fax setting.
            mStaleCallLimitsInSeconds.Voice = setting.VoiceStaleCallFlushingTime;

            mStaleCallLimitsInSeconds.Email = setting.MCCEmailStaleCallFlushingTime;

            mStaleCallLimitsInSeconds.OpenMedia = setting.MCCFaxStaleCallFlushingTime;

            mStaleCallLimitsInSeconds.SMS = setting.MCCSMSStaleCallFlushingTime;

            mStaleCallLimitsInSeconds.Chat = setting.MCCChatStaleCallFlushingTime;

            mStaleCallLimitsInSeconds.SIP = setting.SIPStaleCallFlushingTime;
        }
       
        /// <summary>
        /// Helper method for classes that may like to create the call IDs the same way the linker does
        /// </summary>
        /// <param name="media"></param>
        /// <param name="callID"></param>
        /// <returns></returns>
        public static string CreateCallIDKey(MediaServer media, string callID)
        {
            // For example, a media with ID 5 and call id 123 gives "5_123".
            return media.ID + "_" + callID;
        }

        /// <summary>
        /// Validates Determining whether a new call is being established on a disabled agent (Dnd ON) and if that's the case, correct Link is found
        /// </summary>
        /// <param name="callEventData"></param>
        /// <param name="call"></param>
        private void ValidateReEstablishedEvent(ConversationEventData callEventData, ref ConvMetadata call)
        {
            try
            {
                // A re-established call is only relinked when it is coming off hold, its calling
                // party equals the call's ANI and the ANI differs from the DNIS.
                if ((callEventData.ConversationEvent != null) && (callEventData.ConversationEvent.EventType == EventType.CallReestablished)
                    && (call.DNIS != call.ANI)
                    && (callEventData.ConversationEvent.GetDeviceIdByType(DeviceType.Calling).Id == call.ANI)
                    && (callEventData.ConversationEvent.MyConversationEvent != null)
                    && (callEventData.ConversationEvent.MyConversationEvent.IsRemovingHold))
                {
                    // Called and calling are swapped deliberately: the parked call's ANI is this
                    // event's called device and its DNIS is the calling device.
                    string parkedCallANI = callEventData.ConversationEvent.GetDeviceIdByType(DeviceType.Called).Id;
                    string parkedCallDNIS = callEventData.ConversationEvent.GetDeviceIdByType(DeviceType.Calling).Id;
                    Device agentDevice = m_deviceMgr.GetAgentByReportingDN(call.CurrentMedia.ID, parkedCallDNIS);
                    if ((agentDevice != null) && (agentDevice is ConvAgent))
                    {
                        ConvAgent convAgent = agentDevice as ConvAgent;
                        // Relinking is only tried for an agent with exactly one line, and only to
                        // an unfinished parked call whose ANI and DNIS both match.
                        if ((convAgent.LinesEnumerable != null) && (convAgent.LinesEnumerable.Count() == 1))
                        {
                            AgnLineInfo lineInfo = convAgent.LinesEnumerable.FirstOrDefault(l => !string.IsNullOrEmpty(l.CurrentCall));
                            if ((lineInfo != null) && (lineInfo.CurrentParkedCallMetadata != null))
                            {
                                ConvMetadata parkedCallMetadata = lineInfo.CurrentParkedCallMetadata;
                                if (!parkedCallMetadata.IsFinished && parkedCallMetadata.ANI == parkedCallANI && parkedCallMetadata.DNIS == parkedCallDNIS)
                                {
                                    call = parkedCallMetadata;
                                    Logger.Log(Level.Info, "LinkTrace: Change Linking to a correct call [{0}]", call.OriginalGlobalCallId);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
        }

        /// <summary>
        /// This returns false only to refuse a link. On any exception the link is allowed.
        /// </summary>
        private bool ValidateCallLink(string callId, ConvMetadata call)
        {
            try
            {
                if (mCallsToFinish.ContainsKey(callId))
                {
                    string linkedCallID = null;
                    ConvMetadata linkedCallMetaData = CallsByGlobalCallIDs.ContainsKey(callId) ? CallsByGlobalCallIDs[callId] : null;
                    string currentCallID = call.OriginalGlobalCallId;

                    if (linkedCallMetaData != null)
                    {
                        linkedCallID = linkedCallMetaData.OriginalGlobalCallId;
                    }
                    /// Down below logic is applied for the case when incoming parkedcall has first event as 19008 and last event is 19005 and linked call has been finished/marked to remove, 
                    /// dont link the incoming call as the call linking will will be incorrect else incoming call will also be marked as finished and removed despite being valid call
                    /// as the last event would cause the call to be finished.
                    if (currentCallID != null && 
                        linkedCallID != null && 
                        call.GlobalCallIDs.Contains(linkedCallID) && 
                        callId == linkedCallID &&
                        currentCallID != linkedCallID &&
                        linkedCallMetaData.LastEvent != null &&
                        call.CurrentEvent != null &&
                        isWorktimerEndOrCancel(linkedCallMetaData, call))
                    {
                        int killCallTimeSeconds = linkedCallMetaData.CallKillTimeSeconds;

                        if (DisposeOfCallObjectAfterXsec > 0)
                        {
                            killCallTimeSeconds = DisposeOfCallObjectAfterXsec;
                        }

                        // Don't allow linker to remove calls immediately. We must wait the enough time before removing them
                        // to  allow various media calculators to be done processing before removing the calls. This is sometimes
                        // the CallKillTime. But this can be configured to a different time.
                        // Let the other thread (stats calculator) complete it's job.
                        if ((call.CurrentEvent.EventTime - linkedCallMetaData.LastEvent.EventTime).TotalSeconds < killCallTimeSeconds)
                        {
                            Logger.Log(Level.Warning, "LinkTrace: Call ID {0} already linked to Another Call [{1}] and is marked as finished and is waiting to remove from memory so dont link the new call", linkedCallID,
                                linkedCallMetaData.ToString());
                            Logger.Log(Level.Warning, "LinkTrace : Suspected Correct Call Last Event Details : Event Type {0} and Event Cause {1}", linkedCallMetaData.LastEvent.EventType.ToString(), linkedCallMetaData.LastEvent.EventCause.ToString());
                            Logger.Log(Level.Warning, "LinkTrace : Suspected Consult Call Current Event Details : Event Type {0} and Event Cause {1}, that should not be linked", call.CurrentEvent.EventType.ToString(), call.CurrentEvent.EventCause.ToString());
                            return false; 
                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
                return true;
            }
        }
    }
}
