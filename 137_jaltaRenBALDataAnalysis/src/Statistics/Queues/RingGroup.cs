/*
 * Models a ring group as a statistics queue. Its members, overflow point, failover media server
 * and ring algorithm come from the configuration dataset, and call control events become
 * per-conversation metadata and real-time queue credits. Load rebuilds the member dictionary. In
 * live realtime mode it first snapshots the previous members, so AddExtension can mark newly added
 * members present and CheckRemovedExtensions can update extensions that dropped out; the snapshot
 * is cleared when Load finishes. CreditDevice writes queue times, distribution targets, overflow
 * and abandon data onto the linked ConvMetadata, and CreditConversation later reads those dequeue
 * records back to report abandons by ANI. Extension state changes flow through
 * OnExtensionStateChanged into RingGroupIntervalDataMgr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.CallControl.Events;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class RingGroup : StatisticsQueue
    {
        /// <summary>
        /// Member extensions keyed by VoiceExtn.MakeKey(), exposed read-only as Extensions; emptied
        /// and refilled on every Load, so it only ever holds the members from the latest
        /// configuration.
        /// </summary>
        protected Dictionary<String, VoiceExtn> mExtension;
        /// <summary>
        /// Snapshot of the previous members taken at the start of Load in live realtime mode, and
        /// set back to null before Load returns true. While it is null, AddExtension marks no
        /// presence and CheckRemovedExtensions does nothing.
        /// </summary>
        protected Dictionary<String, VoiceExtn> mCachedMembers;
        public RingAlgorithm RingingAlgorithm { get; set; }
        public string OverflowPointID { get; set; }
        public MediaServer SecondaryMediaServer { get; private set; }
        public Dictionary<String, VoiceExtn> Extensions { get { return mExtension; } }

        /// <summary>
        /// True when DeviceManager.FailedRingGroups holds the key built from the failover server ID
        /// and this group's ID. CreditDevice adds that key on a FAILOVER out-of-service event and
        /// removes it on FALLBACK. SecondaryMediaServer must be non-null, because its ID is read
        /// unconditionally.
        /// </summary>
        public bool IsInFailover
        {
            get
            {
                var key = DeviceHelper.MakeKey(SecondaryMediaServer.ID, this.ID);

                if (DeviceManager.FailedRingGroups.ContainsKey(key))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Always true for ring groups; CreditDevice is where this queue takes its credits from
        /// call control events.
        /// </summary>
        public override bool IsCredittingEventBased { get { return true; } }
		
        public Boolean CallDistributed { get; set; }

        public override bool IsRingGroup { get { return true; } }

        /// <summary>
        /// Installs a RingGroupIntervalDataMgr as IntervalData, which OnExtensionStateChanged
        /// relies on when it casts IntervalData to that type.
        /// </summary>
        public RingGroup(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
			: base (pKey, mediaServer, iD, name, deviceMgr)
		{
			mExtension = new Dictionary<string, VoiceExtn>();
			IntervalData = new RingGroupIntervalDataMgr(this);
            this.CallDistributed = false;
		}

        public override bool Load()
        {
            if (Global.IsRunningInLiveRealtimeMode)
            {
                // The copy must be taken before the Clear below, or the snapshot would always be
                // empty and every member would look newly added to AddExtension.
                mCachedMembers = new Dictionary<String, VoiceExtn>(mExtension);
            }

            mExtension.Clear();

			// If the base load fails, the method returns false with the member dictionary already
			// cleared and the snapshot left set.
			if (!base.Load())
				return false;

			tblConfig_RingGroupPropertiesRow rgRow = Global.YoursiteDS.tblConfig_RingGroupProperties.FindByFKQueue(PKey);
			
			if (rgRow != null)
			{
                if (!rgRow.IsNull(rgRow.OverflowPointColumn))
                {
                    OverflowPointID = rgRow.OverflowPoint;
                }
                else if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Ring group has no configured overflow point - RingGroup[{0}]", PKey);
                }

                // When a failover media server is configured, this group is also registered in
                // DeviceManager.Queues under that server's ID combined with both the group ID and
                // its Dialable. Lookups keyed by the failover server then find this same object.
                // The ContainsKey checks keep a repeated Load from adding a duplicate key, which
                // Dictionary.Add would reject with an exception.
                if (!rgRow.IsNull(rgRow.FailoverMediaServerRefIdColumn))
                {
                    SecondaryMediaServer = DeviceManager.GetDeviceByPkey(rgRow.FailoverMediaServerRefId) as MediaServer;
                    if (SecondaryMediaServer != null)
                    {
                        var deviceMgr = DeviceManager;

                        if (!deviceMgr.Queues.ContainsKey(DeviceHelper.MakeKey(SecondaryMediaServer.ID, this.ID)))
                            deviceMgr.Queues.Add(DeviceHelper.MakeKey(SecondaryMediaServer.ID, this.ID), this);

                        if (!deviceMgr.Queues.ContainsKey(DeviceHelper.MakeKey(SecondaryMediaServer.ID, this.Dialable)))
                            deviceMgr.Queues.Add(DeviceHelper.MakeKey(SecondaryMediaServer.ID, this.Dialable), this);
                    }
                }
                else
                {
                    SecondaryMediaServer = null;
                }

                // The stored integer is cast straight to the enum, with no range check, so an
                // unknown value is kept as it is.
                RingingAlgorithm = (RingAlgorithm)rgRow.RingAlgorithm;
			}
			else
			{
				Logger.Log(Level.ERROR, "Ring group does not have associated property row - RingGroup[{0}] ", PKey);
			}

            QueueNow.AuditPresentNotOnThisQueue();

            // Clearing the snapshot here means AddExtension calls made outside a reload never mark
            // presence.
            mCachedMembers = null;
            IncludeWorkTimer = false;

			return true;
        }

        /// <summary>
        /// For each cached member missing from the new key set, the not-present time is updated at
        /// the media server's ACD time. This happens only when the extension belongs to no ring
        /// group at all. An extension that still belongs to another ring group keeps its presence
        /// timing.
        /// </summary>
        protected override void CheckRemovedExtensions()
        {
            if (mCachedMembers != null)
            {
                foreach (VoiceExtn extn in mCachedMembers.Values)
                {
                    if (!Extensions.ContainsKey(extn.MakeKey()))
                    {
                        if (extn.RingGroups == null || extn.RingGroups.Count == 0)
                            extn.ExtensionNow.UpdateNotPresentTime(MediaServer.ACDTime);
                    }
                }
            }
        }

        /// <summary>
        /// The linked call is found by the first call ID of the event's global call ID and is null
        /// when there is no global call ID. Each case records its event-specific data, and
        /// QueueNow.Credit runs after the switch for every event type. The method always returns
        /// true.
        /// </summary>
        public override bool CreditDevice(BaseCallControlEvent callControlEvent)
        {
            var convMetaData = callControlEvent.GlobalCallId == null ? null : GetLinkedCall(callControlEvent.GlobalCallId.GetFirstCallID());
            
            switch (callControlEvent.EventType)
            {
                // Stores when the call was offered and this queue's key on the conversation, so
                // later queue credits can find the offer time.
                case EventType.GroupCallQueued:
                    if (convMetaData != null)
                    {
                        convMetaData.TimeOfferedToQueue = callControlEvent.EventTime;
                        convMetaData.FutureQueueKey = this.PKey;
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "Call queued but no attached call was found.");
                    }
                    break;
                // A FAILOVER out-of-service event puts this group in the failed set, which makes
                // IsInFailover true; any other cause is ignored.
                case EventType.GroupOutOfService:
                    var outOfSerivceEvent = callControlEvent as OutOfServiceEvent;
                    
                    if (outOfSerivceEvent != null && outOfSerivceEvent.EventCause == OutServiceCause.FAILOVER)
                    {
                        DeviceManager.AddRingGroupToFailed(this);
                    }

                    break;
                // Only a FALLBACK in-service event takes this group out of the failed set.
                case EventType.GroupInService:
                    var inServiceEvent = callControlEvent as InServiceEvent;
                    
                    if (inServiceEvent != null && inServiceEvent.EventCause == InServiceCause.FALLBACK)
                    {
                        DeviceManager.RemoveRingGroupFromFailed(this);
                    }
                    break;
                // Marks the group as having distributed a call and records this group as affected,
                // with the calling device's domain and the time the call was offered to it.
                case EventType.CallDistributed:
                    var distEvent = callControlEvent as GroupCallDistributedEvent;
                    
                    if (distEvent != null)
                    {
                        CallDistributed = true;

                        if (convMetaData != null)
                        {
                            convMetaData.AddDeviceAffected(this);
                            convMetaData.SetDomain(distEvent.CallingDevice.DeviceDomain);
                            convMetaData.SetTimeOfferedToDevice(this, callControlEvent.EventTime);
                        }

                        if (distEvent.GroupMemberDevice != null && !String.IsNullOrEmpty(distEvent.GroupMemberDevice.Dn))
                        {
                            // this call was distributed to a member, so notify the member that they are being offered a call at that
                            // moment.
                            var distributedExtensionId = distEvent.GroupMemberDevice.Dn;
                            // Members are matched by ID with a linear scan of the dictionary
                            // values, not by dictionary key.
                            var extn = Extensions.Values.FirstOrDefault(e => e.ID.Equals(distributedExtensionId));

                            if (extn != null)
                            {
                                extn.SetRingGroupPresence(this, true);
                                QueueNow.SetPresence(extn, true);

                                if (convMetaData != null)
                                {
                                    convMetaData.SetQueueForDevice(extn, this);
                                    extn.CallDistributed = true;
                                }
                            }
                            else
                            {
                                // When the distributed DN is not a member, every member is tied to
                                // this queue for the call and flagged as distributed, but presence
                                // is left unchanged. This only happens when a linked call exists.
                                if (convMetaData != null)
                                {
                                    foreach (var extension in Extensions.Values)
                                    {
                                        convMetaData.SetQueueForDevice(extension, this);
                                        extension.CallDistributed = true;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case EventType.CallOverflowed:
                    var overflowEvent = callControlEvent as GroupCallOverflowedEvent;
                    
                    if (overflowEvent != null)
                    {
                        // Only a TIMEOUT overflow is credited and recorded as an
                        // AbandonAgentsUnavailable dequeue, with the final caller ANI. Other
                        // overflow causes only get the credit at the end of the method.
                        if (overflowEvent.Cause.Equals(GroupEventCause.TIMEOUT))
                        {
                            QueueNow.Credit(callControlEvent);

                            if (convMetaData != null)
                            {
                                convMetaData.SetFinalANICallerForQueue(this, GetFinalANI(overflowEvent.CallingDevice));
                                convMetaData.AddDequeuedUnanswered(this, callControlEvent.EventTime, ABANDON_TYPE.AbandonAgentsUnavailable);       
                                convMetaData.SetDomain(overflowEvent.GroupOverflowDevice.DeviceDomain);
                            }
                        }

                        break;
                    }
                    break;
                case EventType.CallAnswered:
                    var answeredEvent = callControlEvent as GroupCallAnsweredEvent;
                    if (answeredEvent != null)
                    {
                        if (convMetaData != null) {
                            string dn = answeredEvent.CallingDevice.Dn;
                            if (!String.IsNullOrEmpty(dn)) {
                                // The ANI is looked up only for internal calling devices; for an
                                // external caller no ANI is set here.
                                if (answeredEvent.CallingDevice.DeviceDomain == DeviceDomain.Internal)
                                {
                                    var aniInfo = DeviceManager.GetANI(dn);
                                    if (aniInfo != null)
                                    {
                                        convMetaData.SetANIForDevice(this, aniInfo);
                                    }
                                }
                            }

                            convMetaData.AddDeviceAffected(this);
                            convMetaData.SetDomain(answeredEvent.CallingDevice.DeviceDomain);
                        }
                    }
                    break;
                // This case and CallDisconnected credit QueueNow here and again at the end of
                // the method, so these events are credited twice.
                case EventType.CallWaitingPartyDisconnected:
                    QueueNow.Credit(callControlEvent);

                    var waitingDisconnectEvent = callControlEvent as GroupCallWaitingPartyDisconnectedEvent;
                    if (waitingDisconnectEvent != null && convMetaData != null)
                    {
                        convMetaData.AddDequeuedUnanswered(this, callControlEvent.EventTime, ABANDON_TYPE.AbandonBeforeOverflow);
                    }
                    break;
                case EventType.CallDisconnected:
                    QueueNow.Credit(callControlEvent);

                    var groupCallDisconnected = callControlEvent as GroupCallDisconnectedEvent;

                    // Only ABANDON or CALLERDISCONNECT with a linked call records an
                    // AbandonBeforeOverflow dequeue and leaves the switch early. Every other case
                    // logs the error below, including a correctly typed event with another cause.
                    if (convMetaData != null && groupCallDisconnected != null)
                    {
                        if (groupCallDisconnected.Cause == GroupEventCause.ABANDON ||
                            groupCallDisconnected.Cause == GroupEventCause.CALLERDISCONNECT)
                        {
                            convMetaData.AddDequeuedUnanswered(this, callControlEvent.EventTime, ABANDON_TYPE.AbandonBeforeOverflow);
                            convMetaData.SetFinalANICallerForQueue(this, GetFinalANI(groupCallDisconnected.CallingDevice));
                            break;
                        }
                    }
                    //dont break! Fell through if not assinable to group callDisconnected
                    Logger.Log(Level.ERROR, "Incorrect object type with event type call disconnected or attached conversation is null: {0}",
                        callControlEvent);
                    break;
                case EventType.XferredMiTAIGroupPresenceFeature:
                    var presenceEvent = callControlEvent as GroupPresenceFeatureEvent;
                    if (presenceEvent != null)
                    {
                        // Presence is rebuilt from the event. Every member is first marked absent,
                        // then each DN listed in the event is looked up on this media server and
                        // marked present. Marking does not check membership, so any extension the
                        // lookup resolves is marked, even one not in Extensions.
                        foreach (var ext in Extensions.Values)
                        {
                            ext.SetRingGroupPresence(this, false);
                            QueueNow.SetPresence(ext, false);
                        }
                        foreach (var member in presenceEvent.Groups)
                        {
                            var ext = DeviceManager.GetExtnAnyMediaServer(MediaServer.ID, member) as VoiceExtn;
                            if (ext != null)
                            {
                                ext.SetRingGroupPresence(this, true);
                                QueueNow.SetPresence(ext, true);
                            }
                        }
                    }
                    break;
                case EventType.CallDivertedEvent:
                    var devtedEvent = callControlEvent as CallDivertedEvent;
                    if (devtedEvent != null)
                    {
                        // A diversion caused by an agent login ties the destination extension to
                        // this ring group for the call. It needs a destination DN and a linked
                        // call; any other diversion is only credited at the end of the method.
                        if (devtedEvent.EventCause == CallDivertedCause.AGENTLOGIN &&
                            devtedEvent.DestinationDevice != null &&
                            !String.IsNullOrEmpty(devtedEvent.DestinationDevice.Dn) &&
                            convMetaData != null)
                        {
                            var distributedDN = devtedEvent.DestinationDevice.Dn;
                            var extn = MediaServer.StatisticManager.GetExtnAnyMediaServer(MediaServer.ID, 
                                devtedEvent.DestinationDevice.Dn);
                            if (extn != null)
                            {
                                if (Logger.ShouldLog(Level.DEBUG))
                                {
                                    Logger.Log(Level.DEBUG, "DN:{0} is answering a call for ring group {1}.",
                                        distributedDN, this);
                                }
                                convMetaData.SetQueueForDevice(extn, this);
                            }
                        }
                    }
                    break;
            }

            QueueNow.Credit(callControlEvent);

            return true;
        }

        /// <summary>
        /// After the base credit, an abandoned call's dequeue entries are reported by full caller
        /// ANI with the flag false. Entries queued for less than ShortAbdn are skipped: with
        /// ShortAbdn 5, entries of 3 and 12 report only the 12.
        /// </summary>
        public override void CreditConversation(ConvMetadata convMetadata)
        {
            base.CreditConversation(convMetadata);
            List<ConvMetadata.DequeuedUnansweredData> allTimesAbdqueued;
            
            if (convMetadata.IsAbandonedForQueue(this, out allTimesAbdqueued))
            {
                if (allTimesAbdqueued != null)
                {
                    foreach (var timeAband in allTimesAbdqueued)
                    {
                        if (timeAband.mTimeQueued >= ShortAbdn)
                        {
                            var aniFullCaller = convMetadata.GetFullANICallerForQueue(this);
                            DeviceManager.VoiceDeviceStatStream.UpdateQueueAbandonByANI(this, aniFullCaller,
                                timeAband.mTimeQueued, timeAband.mTime, false, convMetadata.GetData("PFCALLERNAME"));
                        }
                    }
                }
            }
            else
            {
                // A call that was not abandoned may still have been unavailable. Each such entry
                // is reported with the flag true and the final caller ANI, and the time offered to
                // this group is used in place of the entry's own time.
                List<ConvMetadata.DequeuedUnansweredData> allTimesUnavailable;
                if (convMetadata.IsUnavailbleForQueue(this, out allTimesUnavailable))
                {
                    if (allTimesUnavailable != null)
                    {
                        foreach (var subType in allTimesUnavailable)
                        {
                            var timeFinishedRinging = convMetadata.GetTimeOfferedTodevice(this);
                            var finalANICaller = convMetadata.GetFinalANICallerForQueue(this);
                            DeviceManager.VoiceDeviceStatStream.UpdateQueueAbandonByANI(this, finalANICaller,
                                subType.mTimeQueued, timeFinishedRinging, true, convMetadata.GetData("PFCALLERNAME"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A state change is credited to the interval data and the live queue stats when the new
        /// state starts within business hours, or when out-of-hours reporting is on. Otherwise it
        /// still counts if the linked call was created strictly between the day's start and end
        /// times, taken at the media's ACD time. Out-of-hours changes with no global call ID are
        /// dropped.
        /// </summary>
        public void OnExtensionStateChanged(VoiceExtn sender, AgentStates oldState, DateTime oldStateStartTime, AgentStates newState, DateTime newStateStartTime, MiTAIGlobalCallId globalCallID)
        {
            if (IsWithinBusinessHours(newStateStartTime) || ReportOutsideOfBusinessHours)
            {
                ((RingGroupIntervalDataMgr)IntervalData).ExtensionStateChanged(sender, oldState, oldStateStartTime, newState, newStateStartTime);
                QueueNow.ExtensionStateChanged(sender, oldState, newState);
            }
            else if (!ReportOutsideOfBusinessHours && globalCallID != null)
            {
                var linkedCall = GetLinkedCall(globalCallID.GetFirstCallID());

                if (linkedCall != null)
                {
                    if (linkedCall.TimeCreated.TimeOfDay < GetEndTimeForDay(StatisticManager.GetACDTimeByMedia(GetMediaID()))
                        && linkedCall.TimeCreated.TimeOfDay > GetStartTimeForDay(StatisticManager.GetACDTimeByMedia(GetMediaID())))
                    {
                        ((RingGroupIntervalDataMgr)IntervalData).ExtensionStateChanged(sender, oldState, oldStateStartTime, newState, newStateStartTime);
                        QueueNow.ExtensionStateChanged(sender, oldState, newState);
                    }
                }
            }
        }

        /// <summary>
        /// Updates both sides of presence: the queue's live statistics and the extension's own
        /// record of its ring groups.
        /// </summary>
        public void SetPresence(VoiceExtn extn, bool isPresent)
        {
            this.QueueNow.SetPresence(extn, isPresent);
            extn.SetRingGroupPresence(this, isPresent);
        }

        /// <summary>
        /// A null or empty ID is never a member. Other IDs are checked against the dictionary keys,
        /// which come from VoiceExtn.MakeKey().
        /// </summary>
        public bool IsMember(string extensionId)
        {
            return (!String.IsNullOrEmpty(extensionId) && Extensions.ContainsKey(extensionId));
        }

        /// <summary>
        /// Rows whose extension row is missing, or whose device is not a VoiceExtn, are logged and
        /// skipped. Otherwise the link is made both ways: the extension records this group, and
        /// this group records the extension.
        /// </summary>
        protected override void LoadQueueAgentGroupMembersRow(tblConfig_QueueAgentGroupMembersRow queueAgentGroupMembersRow)
        {
            var extensionRow = Global.YoursiteDS.tblConfig_Extension.FindByPkey(queueAgentGroupMembersRow.FKExtension);
            if (extensionRow == null)
            {
                Logger.Log(Level.WARN, "Agent group Members rows did not correspond to an Extension");
                return;
            }

            VoiceExtn extn = DeviceManager.GetDeviceByPkey(extensionRow.Pkey) as VoiceExtn;
            if (extn == null)
            {
                Logger.Log(Level.ERROR, "Extension row for a ring group {0} exists but Extn {1} is not a VoiceExtn.",
                    this.ID, extensionRow.Pkey);
                return;
            }

            extn.AddRingGroup(this);
            AddExtension(extn);
        }

        /// <summary>
        /// A key already present is ignored. During a live reload, only a member absent from the
        /// snapshot is marked present, so existing members keep their presence state.
        /// </summary>
        private void AddExtension(VoiceExtn extn)
        {
            var key = extn.MakeKey();
            if (!Extensions.ContainsKey(key))
            {
                Extensions.Add(key, extn);

                if (Global.IsRunningInLiveRealtimeMode && mCachedMembers != null && !mCachedMembers.ContainsKey(key))
                {
                    extn.ExtnPresenceData.SetPresence(this, true);
                }
            }
        }

        /// <summary>
        /// Only the group's side of the link is removed; the extension's own ring group list is not
        /// touched here.
        /// </summary>
        internal void RemoveExtension(VoiceExtn extn)
        {
            var key = extn.MakeKey();
            Extensions.Remove(key);
        }

        /// <summary>
        /// An external device's DN is used directly as the ANI. An internal DN is resolved through
        /// DeviceManager.GetANI, and the result is its ID, or null when no ANI is found.
        /// </summary>
        private String GetFinalANI(BaseDevice device)
        {
            if (device.DeviceDomain == DeviceDomain.External)
            {
                return device.Dn;
            }

            var aniResult = DeviceManager.GetANI(device.Dn);
            if (aniResult == null)
            {
                return null;
            }
   
            return aniResult.ID;
        }
    }
}
