/*
 * Per-device counters and durations sit in protected-set properties, so only this class and its
 * subclasses change them. Both constructors run Init first, which sets the listed strings to
 * empty, Guids to Guid.Empty, counts to zero and both timestamps to DateTime.MinValue. The event
 * constructor then stamps identity and date/time keys from one event. MergeDeviceFacts flattens a
 * two-level dictionary and folds each set of entries sharing a MergeCallID into a fresh object:
 * most numbers are summed, a few values keep the first or last non-empty one, and the timestamps
 * keep the latest.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Elderix.DraleLio.Reporting;

    using jaltaRen.CallControl.Events;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;


    /// <summary>
    /// Per-device statistics for one call, filled by subclasses through DispatchDraleLioEvent and
    /// combined per device and call by MergeDeviceFacts.
    /// </summary>
    public class DeviceFacts : IDeviceFacts
    {
        // The table StatisticWriterStream writes these facts to.
        public const string SchemaName = "DeviceFacts";

        /// <summary>
        /// Static, so one Token instance is shared by every DeviceFacts object and every subclass.
        /// </summary>
        protected static Token loggingToken = new Token("ConsolidatedReporting");

        /// <summary>
        /// Identity fields. MergeDeviceFacts carries over only DeviceInteractionKey,
        /// InteractionKey, NodeID and DeviceID, plus QueueInteractionKey by its own rule. On a
        /// merged object OtherPartyDN and GlobalCallID stay at their Init value, an empty string.
        /// </summary>
        public string OtherPartyDN { get; protected set; }
        public string GlobalCallID { get; protected set; }
        /// <summary>
        /// The event constructor sets this to a new Guid, so each instance built from an event gets
        /// its own key. A merged object takes the key of the first fact met in its group.
        /// </summary>
        public Guid DeviceInteractionKey { get; protected set; }
        public Guid InteractionKey { get; protected set; }
        /// <summary>
        /// Guid.Empty means no queue key. Merging keeps the first non-empty key found for the
        /// group.
        /// </summary>
        public Guid QueueInteractionKey { get; protected set; }
        public int NodeID { get; protected set; }
        public string DeviceID { get; protected set; }

        /// <summary>
        /// MergeDeviceFacts sums each of these across a group, except ACDRequeueTime, which keeps
        /// the first non-zero value.
        /// </summary>
        public int ACDRingingTime { get; protected set; }
        public int ACDCount { get; protected set; }
        public int ACDDuration { get; protected set; }
        public int ACDHoldCount { get; protected set; }
        public int ACDHoldDuration { get; protected set; }
        public int CustomerHoldCount { get; protected set; }
        public int CustomerHoldDuration { get; protected set; }
        public int ACDRequeueCount { get; protected set; }
        public int ACDRequeueTime { get; protected set; }
        public int ACDDeclineCount { get; protected set; }

        /// <summary>
        /// Summed field by field when facts for the same device and call are merged.
        /// </summary>
        public int NonACDRingingTime { get; protected set; }
        public int NonACDCount { get; protected set; }
        public int NonACDDuration { get; protected set; }
        public int NonACDHoldCount { get; protected set; }
        public int NonACDHoldDuration { get; protected set; }

        /// <summary>
        /// Also summed on merge.
        /// </summary>
        public int OutCount { get; protected set; }
        public int OutDialtime { get; protected set; }
        public int OutDuration { get; protected set; }
        public int OutHoldCount { get; protected set; }
        public int OutHoldDuration { get; protected set; }

        /// <summary>
        /// Summed on merge, like the ACD values above, apart from the string fields below.
        /// </summary>
        public int WorkTimerCount { get; protected set; }
        public int WorkTimerDuration { get; protected set; }
        public int AbandonCount { get; protected set; }
        public int AbandonDuration { get; protected set; }
        public int TransferOutCount { get; protected set; }
        public int TransferOutDialTime { get; protected set; }
        public int TransferOutConsultDuration { get; protected set; }
        public int TransferOutConsultHoldCount { get; protected set; }
        public int TransferOutConsultHoldDuration { get; protected set; }
        /// <summary>
        /// These names are not summed. Merging overwrites them with each later non-empty value, so
        /// an empty string never erases a name already set.
        /// </summary>
        public string TransferOutToDevice { get; protected set; }
        public string TransferOutToQueue { get; protected set; }
        /// <summary>
        /// These are ints, and merging sums them, so two facts each holding 1 give 2 in the merged
        /// object.
        /// </summary>
        public int TransferOutWasSupervised { get; protected set; }
        public int TransferOutResultIsTransferred { get; protected set; }
        public int TransferOutResultIsConferenced { get; protected set; }
        public int TransferInCount { get; protected set; }
        public int TransferInConsultDuration { get; protected set; }
        public int TransferInConsultHoldCount { get; protected set; }
        public int TransferInConsultHoldDuration { get; protected set; }
        public string TransferInFromQueue { get; protected set; }
        public string TransferInFromDevice { get; protected set; }
        public int TransferInWasComplete { get; protected set; }
        public int TransferInWasSupervised { get; protected set; }
        public int TransferInResultIsConference { get; protected set; }
        public int ConferenceInitiatorDuration { get; protected set; }
        public int ConferenceInitiatorHoldDuration { get; protected set; }
        public int ConferenceInitiatorCount { get; protected set; }
        public int ConferenceJoinCount { get; protected set; }
        public int ConferenceJoinDuration { get; protected set; }
        public int ConferenceJoinHoldDuration { get; protected set; }
        public int AccountCodeEntered { get; protected set; }
        /// <summary>
        /// DateTime.MinValue marks an unset timestamp. Merging keeps the latest value across the
        /// group.
        /// </summary>
        public DateTime HangupTimeStamp { get; protected set; }
        public DateTime CompleteTimeStamp { get; protected set; }

        /// <summary>
        /// Unlike the counts above, merging overwrites these with each fact's value, so the group
        /// ends with the last fact's numbers, zero included.
        /// </summary>
        public int RingGroupRingAllCount { get; protected set; }
        public int RingGroupRingAllRinging { get; protected set; }
        /// <summary>
        /// The event constructor fills these from the event time through ElderixCreditingHelper.
        /// Merging copies them from the first fact of each group only.
        /// </summary>
        public int DateKey { get; protected set; }
        public int TimeKey { get; protected set; }

        /// <summary>
        /// Init does not touch these four, so they start at the int default of 0. Merging sums
        /// them.
        /// </summary>
        public int Junk { get; protected set; }
        public int NoReply { get; protected set; }
        public int Parked { get; protected set; }
        public int Picked { get; protected set; }

        /// <summary>
        /// Key used to merge facts: length of the device ID, then device ID and call ID, so device
        /// "2001" with call "15" gives "4:200115" and device "20011" with call "5" gives "5:200115".
        /// </summary>
        private String MergeCallID
        {
            get
            {
                // The null-coalesce keeps a null DeviceID from throwing on Length. An empty device
                // ID gives a prefix of 0, so call "15" gives "0:15".
                return string.Format("{0}:{1}{2}", (DeviceID ?? string.Empty).Length, DeviceID, mCallID);
            }
        }

        /// <summary>
        /// Returns mCallID, which neither constructor sets. Objects made here, merged ones
        /// included, therefore return an empty string unless a subclass assigns it.
        /// </summary>
        public string GetCallID()
        {
            return mCallID;
        }

        /// <summary>
        /// Part of MergeCallID. While it stays empty, all facts for one device share a key:
        /// DeviceID "2001" gives "4:2001".
        /// </summary>
        protected string mCallID = string.Empty;

        /// <summary>
        /// Protected flag for subclasses, cleared by ResetDispatchFlag.
        /// </summary>
        protected bool mHasBeenDispatched;
        /// <summary>
        /// These start at DateTime.MinValue, the same unset marker Init uses for HangupTimeStamp
        /// and CompleteTimeStamp. Init itself does not reset them.
        /// </summary>
        protected DateTime mRingingTime = DateTime.MinValue;
        protected DateTime mEstablishedTime = DateTime.MinValue;
        protected DateTime mOriginatedTime = DateTime.MinValue;

        /// <summary>
        /// Gives an object in its Init state. MergeDeviceFacts uses this constructor for each
        /// merged result.
        /// </summary>
        public DeviceFacts()
        {
            Init();
        }

        /// <summary>
        /// Init runs first, so every field not stamped here, counters included, starts from its
        /// empty or zero value. The interaction and queue keys come from the caller.
        /// </summary>
        public DeviceFacts(IDralelioRawReportingEvent dralelioEvt, Guid InteractionID, Guid queueInteractionKey, string queueDN)
        {
            Init();
            NodeID = dralelioEvt.NodeID;
            DeviceID = dralelioEvt.MonitoredDN;
            GlobalCallID = dralelioEvt.GlobalCallID;
            InteractionKey = InteractionID;
            QueueInteractionKey = queueInteractionKey;
            DeviceInteractionKey = Guid.NewGuid();
            // Both keys derive from the EventTime of the event passed in, so they match each
            // other.
            DateKey = ElderixCreditingHelper.CalculateDateKey(dralelioEvt.EventTime);
            TimeKey = ElderixCreditingHelper.CalculateTimeKey(dralelioEvt.EventTime);
        }

        /// <summary>
        /// Does nothing in this class; subclasses override it to update the counters from each
        /// event.
        /// </summary>
        public virtual void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        { }

        /// <summary>
        /// The outer and inner dictionary keys are ignored, and entries are grouped only by their
        /// MergeCallID. For each group, the first entry met creates a new DeviceFacts holding its
        /// identity fields, and then every entry, the first included, is folded into it. Dictionary
        /// enumeration order is not defined, so "first" and "last" below follow that order.
        /// Example: two facts for device "2001" and call "15", with ACDCount 1 and 2, both map to
        /// "4:200115" and merge into one fact with ACDCount 3.
        /// </summary>
        public static List<DeviceFacts> MergeDeviceFacts(Dictionary<string, Dictionary<string, DeviceFacts>> allDeviceFacts)
        {
            // Keyed by MergeCallID; its values become the returned list.
            Dictionary<string, DeviceFacts> mergedDeviceFacts = new Dictionary<string, DeviceFacts>();
            // An exception, such as from a null inner dictionary or a null entry, is caught below.
            // The groups merged up to that point are still returned.
            try
            {
                foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> keyValueStDevFacts in allDeviceFacts)
                {
                    foreach (KeyValuePair<string, DeviceFacts> keyValueDevFacts in keyValueStDevFacts.Value)
                    {
                        DeviceFacts tempDevFacts = new DeviceFacts();
                        // A new group copies only the identity and date/time keys. Its counters
                        // start at zero from Init, and the additions below then count the first
                        // fact exactly once.
                        if (mergedDeviceFacts.ContainsKey(keyValueDevFacts.Value.MergeCallID) == false)
                        {
                            //Copy unique values to mergedDevFact
                            tempDevFacts.DeviceInteractionKey = keyValueDevFacts.Value.DeviceInteractionKey;
                            tempDevFacts.InteractionKey = keyValueDevFacts.Value.InteractionKey;
                            tempDevFacts.NodeID = keyValueDevFacts.Value.NodeID;
                            tempDevFacts.DeviceID = keyValueDevFacts.Value.DeviceID;
                            tempDevFacts.DateKey = keyValueDevFacts.Value.DateKey;
                            tempDevFacts.TimeKey = keyValueDevFacts.Value.TimeKey;
                            // Stored under the current fact's key, so later facts with the same
                            // key find this object.
                            mergedDeviceFacts.Add(keyValueDevFacts.Value.MergeCallID, tempDevFacts);
                        }
                        //Copy all ivr queue interaction keys pertinent to the call
                        if (keyValueDevFacts.Value.QueueInteractionKey != Guid.Empty &&
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].QueueInteractionKey == Guid.Empty)
                        {
                            // Only the first non-empty queue key per group is kept; later keys are
                            // ignored even if they differ.
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].QueueInteractionKey = keyValueDevFacts.Value.QueueInteractionKey;
                        }
                        //Add all device facts together, we don't care for now if they were NonACD or ACD.
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDRingingTime += keyValueDevFacts.Value.ACDRingingTime;
                        // Straight sums; for example, ACDCount values 1, 0 and 2 give 3.
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDCount += keyValueDevFacts.Value.ACDCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDDuration += keyValueDevFacts.Value.ACDDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDHoldCount += keyValueDevFacts.Value.ACDHoldCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDHoldDuration += keyValueDevFacts.Value.ACDHoldDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].CustomerHoldCount += keyValueDevFacts.Value.CustomerHoldCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].CustomerHoldDuration += keyValueDevFacts.Value.CustomerHoldDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDRequeueCount += keyValueDevFacts.Value.ACDRequeueCount;
                        // ACDRequeueTime is not summed. While the merged value is 0, the current
                        // fact's value is taken, so the first non-zero value wins: values 0, 12
                        // and 30 in that order give 12.
                        if (mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDRequeueTime == 0)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDRequeueTime = keyValueDevFacts.Value.ACDRequeueTime;
                        }
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ACDDeclineCount += keyValueDevFacts.Value.ACDDeclineCount;

                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].NonACDRingingTime += keyValueDevFacts.Value.NonACDRingingTime;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].NonACDCount += keyValueDevFacts.Value.NonACDCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].NonACDDuration += keyValueDevFacts.Value.NonACDDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].NonACDHoldCount += keyValueDevFacts.Value.NonACDHoldCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].NonACDHoldDuration += keyValueDevFacts.Value.NonACDHoldDuration;

                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].OutCount += keyValueDevFacts.Value.OutCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].OutDialtime += keyValueDevFacts.Value.OutDialtime;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].OutDuration += keyValueDevFacts.Value.OutDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].OutHoldCount += keyValueDevFacts.Value.OutHoldCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].OutHoldDuration += keyValueDevFacts.Value.OutHoldDuration;

                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].WorkTimerCount += keyValueDevFacts.Value.WorkTimerCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].WorkTimerDuration += keyValueDevFacts.Value.WorkTimerDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].AbandonCount += keyValueDevFacts.Value.AbandonCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].AbandonDuration += keyValueDevFacts.Value.AbandonDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutCount += keyValueDevFacts.Value.TransferOutCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutDialTime += keyValueDevFacts.Value.TransferOutDialTime;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutConsultDuration += keyValueDevFacts.Value.TransferOutConsultDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutConsultHoldCount += keyValueDevFacts.Value.TransferOutConsultHoldCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutConsultHoldDuration += keyValueDevFacts.Value.TransferOutConsultHoldDuration;
                        // Transfer names overwrite rather than add, and only when non-empty, so
                        // the last non-empty name in enumeration order is kept.
                        if (string.IsNullOrEmpty(keyValueDevFacts.Value.TransferOutToDevice) == false)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutToDevice = keyValueDevFacts.Value.TransferOutToDevice;
                        }
                        if (string.IsNullOrEmpty(keyValueDevFacts.Value.TransferOutToQueue) == false)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutToQueue = keyValueDevFacts.Value.TransferOutToQueue;
                        }
                        // These int markers are summed like counts.
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutWasSupervised += keyValueDevFacts.Value.TransferOutWasSupervised;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutResultIsTransferred += keyValueDevFacts.Value.TransferOutResultIsTransferred;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferOutResultIsConferenced += keyValueDevFacts.Value.TransferOutResultIsConferenced;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInCount += keyValueDevFacts.Value.TransferInCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInConsultDuration += keyValueDevFacts.Value.TransferInConsultDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInConsultHoldCount += keyValueDevFacts.Value.TransferInConsultHoldCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInConsultHoldDuration += keyValueDevFacts.Value.TransferInConsultHoldDuration;
                        if (string.IsNullOrEmpty(keyValueDevFacts.Value.TransferInFromQueue) == false)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInFromQueue = keyValueDevFacts.Value.TransferInFromQueue;
                        }
                        if (string.IsNullOrEmpty(keyValueDevFacts.Value.TransferInFromDevice) == false)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInFromDevice = keyValueDevFacts.Value.TransferInFromDevice;
                        }
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInWasComplete += keyValueDevFacts.Value.TransferInWasComplete;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInWasSupervised += keyValueDevFacts.Value.TransferInWasSupervised;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].TransferInResultIsConference += keyValueDevFacts.Value.TransferInResultIsConference;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ConferenceInitiatorDuration += keyValueDevFacts.Value.ConferenceInitiatorDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ConferenceInitiatorHoldDuration += keyValueDevFacts.Value.ConferenceInitiatorHoldDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ConferenceInitiatorCount += keyValueDevFacts.Value.ConferenceInitiatorCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ConferenceJoinCount += keyValueDevFacts.Value.ConferenceJoinCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ConferenceJoinDuration += keyValueDevFacts.Value.ConferenceJoinDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].ConferenceJoinHoldDuration += keyValueDevFacts.Value.ConferenceJoinHoldDuration;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].AccountCodeEntered += keyValueDevFacts.Value.AccountCodeEntered;
                        // Keeps the latest hangup time. While the merged value is still MinValue,
                        // the incoming value is taken as is, even if it is also MinValue.
                        if (mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].HangupTimeStamp == DateTime.MinValue || mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].HangupTimeStamp < keyValueDevFacts.Value.HangupTimeStamp)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].HangupTimeStamp = keyValueDevFacts.Value.HangupTimeStamp;
                        }
                        // Same latest-wins rule for CompleteTimeStamp.
                        if (mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].CompleteTimeStamp == DateTime.MinValue || mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].CompleteTimeStamp < keyValueDevFacts.Value.CompleteTimeStamp)
                        {
                            mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].CompleteTimeStamp = keyValueDevFacts.Value.CompleteTimeStamp;
                        }
                        // Plain assignment, so each fact replaces the previous value and the last
                        // fact's numbers stand, even if they are 0.
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].RingGroupRingAllCount = keyValueDevFacts.Value.RingGroupRingAllCount;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].RingGroupRingAllRinging = keyValueDevFacts.Value.RingGroupRingAllRinging;
                        // Summed. Init does not set these four, so the new merged object starts
                        // them at the int default of 0.
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].NoReply += keyValueDevFacts.Value.NoReply;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].Junk += keyValueDevFacts.Value.Junk;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].Picked += keyValueDevFacts.Value.Picked;
                        mergedDeviceFacts[keyValueDevFacts.Value.MergeCallID].Parked += keyValueDevFacts.Value.Parked;
                    }
                }
            }
            catch (Exception err)
            {
                // The exception is logged and not rethrown, and execution continues to the return
                // below.
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("DeviceFacts.MergeDeviceFacts {0}", err.ToString()));
            }
            // One DeviceFacts per distinct MergeCallID; an empty input gives an empty list.
            return mergedDeviceFacts.Values.ToList();
        }

        public void ResetDispatchFlag()
        {
            //Indicates wether an event has been dispatch to device facts,
            //reset on each call before processing event.
            mHasBeenDispatched = false;
        }

        /// <summary>
        /// Calling this on a live object clears every accumulated counter it lists. It leaves Junk,
        /// NoReply, Parked, Picked, mCallID, the dispatch flag and the protected DateTime fields as
        /// they are.
        /// </summary>
        protected void Init()
        {
            OtherPartyDN = string.Empty;
            GlobalCallID = string.Empty;
            DeviceInteractionKey = Guid.Empty;
            InteractionKey = Guid.Empty;
            QueueInteractionKey = Guid.Empty;
            NodeID = 0;
            DeviceID = string.Empty;
            ACDRingingTime = 0;
            ACDCount = 0;
            ACDDuration = 0;
            ACDHoldCount = 0;
            ACDHoldDuration = 0;
            CustomerHoldCount = 0;
            CustomerHoldDuration = 0;
            ACDRequeueCount = 0;
            ACDRequeueTime = 0;
            ACDDeclineCount = 0;
            NonACDRingingTime = 0;
            NonACDCount = 0;
            NonACDDuration = 0;
            NonACDHoldCount = 0;
            NonACDHoldDuration = 0;
            OutCount = 0;
            OutDialtime = 0;
            OutDuration = 0;
            OutHoldCount = 0;
            OutHoldDuration = 0;
            WorkTimerCount = 0;
            WorkTimerDuration = 0;
            AbandonCount = 0;
            AbandonDuration = 0;
            TransferOutCount = 0;
            TransferOutDialTime = 0;
            TransferOutConsultDuration = 0;
            TransferOutConsultHoldCount = 0;
            TransferOutConsultHoldDuration = 0;
            TransferOutToDevice = string.Empty;
            TransferOutToQueue = string.Empty;
            TransferOutWasSupervised = 0;
            TransferOutResultIsTransferred = 0;
            TransferOutResultIsConferenced = 0;
            TransferInCount = 0;
            TransferInConsultDuration = 0;
            TransferInConsultHoldCount = 0;
            TransferInConsultHoldDuration = 0;
            TransferInFromQueue = string.Empty;
            TransferInFromDevice = string.Empty;
            TransferInWasComplete = 0;
            TransferInWasSupervised = 0;
            TransferInResultIsConference = 0;
            ConferenceInitiatorDuration = 0;
            ConferenceInitiatorHoldDuration = 0;
            ConferenceInitiatorCount = 0;
            ConferenceJoinCount = 0;
            ConferenceJoinDuration = 0;
            ConferenceJoinHoldDuration = 0;
            DateKey = 0;
            TimeKey = 0;
            AccountCodeEntered = 0;
            HangupTimeStamp = DateTime.MinValue;
            CompleteTimeStamp = DateTime.MinValue;

            RingGroupRingAllCount = 0;
            RingGroupRingAllRinging = 0;
        }
    }
}
