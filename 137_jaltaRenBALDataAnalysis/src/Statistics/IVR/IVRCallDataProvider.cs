/*
 * Keeps the set of IVR calls on one media server, keyed by global call id with each call's
 * direction, and turns call events into IVR records for a delta. Each handler updates IVRCalls and
 * builds a fresh record from call tracking through GetRecordFromLinker. It then stamps the
 * record's event state, appends it to IVRCallsDelta and marks the delta dirty. GenerateSnapshot
 * and RestoreRecord rebuild or reseed the tracked set for recovery, and ResetDelta empties the
 * delta after it is read.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Lookup;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IVR
{
    public class IVRCallDataProvider
    {
        #region Private Variables
        private readonly Guid MediaServerID;
        private readonly StatisticMgr DeviceManager;

        /// <summary>
        /// key = globalCallID
        /// </summary>
        private readonly ConcurrentDictionary<string, CallDirection> IVRCalls;

        /// <summary>
        /// Filled only by RestoreRecord here, keyed by the restored record's ConversationId.
        /// </summary>
        public Dictionary<string, IIVRRecord> RecoveredSnapshot;
        #endregion

        #region Public Variables
        public IVRCallData IVRCallsDelta;
        #endregion

        #region Constructor
        public IVRCallDataProvider(Guid mediaServerID, StatisticMgr deviceMgr)
        {
            DeviceManager = deviceMgr;
            MediaServerID = mediaServerID;

            IVRCallsDelta = new IVRCallData();
            IVRCalls = new ConcurrentDictionary<string, CallDirection>();
            RecoveredSnapshot = new Dictionary<string, IIVRRecord>();
        }
        #endregion

        #region Events Handling
        /// <summary>
        /// Any direction other than Inbound is stored as Outbound. The id is stored before the
        /// lookup so the record picks up that direction. It stays tracked even when call tracking
        /// cannot find the call and no record is made.
        /// </summary>
        public void HandleCallEntered(string CallID, ConvEvent agEvent)
        {
            if (agEvent.MyConversationEvent.CallDirection == global::Elderix.PlatformGateway.Messaging.CallDirection.Inbound)
            {
                IVRCalls[CallID] = CallDirection.Inbound;
            }
            else
            {
                IVRCalls[CallID] = CallDirection.Outbound;
            }

            var record = GetRecordFromLinker(CallID);
            if (record != null)
            {
                record.Direction = IVRCalls[CallID];
                record.RecordState = IVRCallEventState.CallEntered;
                // The entry record carries the event time rather than the call's offered time.
                record.TimeOfferedToSystem = agEvent.EventTime;
                IVRCallsDelta.Records.Add(record);
                IVRCallsDelta.Dirty = true;
            }
        }

        public void HandleCallExited(string CallID, ConvEvent agEvent)
        {
            try
            {
                // Removed before the lookup, so the record's direction falls back to Inbound.
                // Exceptions here are logged and swallowed.
                IVRCalls.TryRemove(CallID, out _);
                var record = GetRecordFromLinker(CallID);
                if (record != null)
                {
                    record.RecordState = IVRCallEventState.CallExited;
                    record.TimeOfferedToSystem = agEvent.EventTime;
                    IVRCallsDelta.Records.Add(record);
                    IVRCallsDelta.Dirty = true;
                }
            }
            catch (Exception ex) { Logger.Log(ex); }
        }

        /// <summary>
        /// Handles calls the linker dropped without an exit event. Only ids still tracked are acted
        /// on, and the metadata is passed in directly because the call may no longer be found by
        /// id.
        /// </summary>
        public void HandleCallLinkerRemoved(ConvMetadata call)
        {
            try
            {
                if (call != null && !string.IsNullOrEmpty(call.OriginalGlobalCallId) && IVRCalls.ContainsKey(call.OriginalGlobalCallId))
                {
                    IVRCalls.TryRemove(call.OriginalGlobalCallId, out _);
                    var record = GetRecordFromLinker(call.OriginalGlobalCallId, call);
                    if (record != null)
                    {
                        record.RecordState = IVRCallEventState.CallExited;
                        IVRCallsDelta.Records.Add(record);
                        IVRCallsDelta.Dirty = true;
                        Logger.Log(Level.Technical, "HandleCallLinkerRemoved - Found Stuck IVR Call: [{0}] - Removing it from EndPoint Monitor.", call.OriginalGlobalCallId);
                    }
                }
            }
            catch (Exception ex) { Logger.Log(ex); }
        }

        /// <summary>
        /// Only tracked calls are reported; the record keeps its offered time because no event time
        /// is applied.
        /// </summary>
        public void UpdateCallInfromation(string CallID, ConvMetadata Call)
        {
            if (Call != null && IVRCalls.ContainsKey(CallID))
            {
                var record = GetRecordFromLinker(CallID);
                if (record != null)
                {
                    record.RecordState = IVRCallEventState.CallInformationUpdated;
                    IVRCallsDelta.Records.Add(record);
                    IVRCallsDelta.Dirty = true;
                }
            }
        }

        /// <summary>
        /// Returns (call id, PFDNIS) pairs for tracked calls whose last event is at least the given
        /// minutes before DateTime.Now. For example, with 30, a call last seen 45 minutes ago is
        /// listed. Calls unknown to tracking are skipped, and on an exception the partial list is
        /// returned.
        /// </summary>
        public List<Tuple<string, string>> GetPotentialStalledEndpointMonitorItems(int auditIVREndpointCallsStuckForXMinutes)
        {
            var list = new List<Tuple<string, string>>();
            try
            {
                foreach (var item in IVRCalls)
                {
                    var call = DeviceManager.CallTracking.GetCallById(item.Key);
                    if (call != null)
                    {
                        if (DateTime.Now.Subtract(call.LastEventTime).TotalMinutes >= auditIVREndpointCallsStuckForXMinutes)
                        {
                            list.Add(new Tuple<string, string>(item.Key, call.PFDNIS));
                        }
                    }
                }
            }
            catch (Exception e) { Logger.Log(e); }
            return list;
        }

        #endregion

        #region Private Methods Helpers
        /// <summary>
        /// Builds a new record on every call, so earlier records in the delta are not changed.
        /// Direction defaults to Inbound for untracked ids, ConversationState is always RINGING,
        /// and RecordState starts as None for the caller to set. Missing party fields become empty
        /// strings, and null is returned when no call metadata is found.
        /// </summary>
        private IIVRRecord GetRecordFromLinker(string callID, ConvMetadata call = null)
        {
            if (call == null)
            {
                call = DeviceManager.CallTracking.GetCallById(callID);
            }
            var direction = CallDirection.Inbound;
            if (IVRCalls.ContainsKey(callID))
            {
                direction = IVRCalls[callID];
            }
            if (call != null)
            {
                IIVRRecord record = new IVRRecord();
                record.CollectedInfo = call.ClientInfo;

                record.ConversationId = call.UniqueID.ToString();
                record.ConversationState = ConverastionState.RINGING;
                record.Direction = direction;

                // Each map value is a tuple; only its first item is used.
                if (call.CallInfoMap.ContainsKey("FromAddress")) record.FromAddress = call.CallInfoMap["FromAddress"].Item1;
                else record.FromAddress = string.Empty;
                if (call.CallInfoMap.ContainsKey("FromName")) record.FromName = call.CallInfoMap["FromName"].Item1;
                else record.FromName = string.Empty;
                if (call.CallInfoMap.ContainsKey("ToAddress")) record.ToAddress = call.CallInfoMap["ToAddress"].Item1;
                else record.ToAddress = string.Empty;
                if (call.CallInfoMap.ContainsKey("ToName")) record.ToName = call.CallInfoMap["ToName"].Item1;
                else record.ToName = string.Empty;

                record.MediaServerId = MediaServerID;
                record.RecordState = IVRCallEventState.None;
                record.SupplementalDetails = call.GetAllDetails();
                record.TimeOfferedToSystem = call.TimeOfferedToSystem;
                record.TransferCount = call.TransferCount;

                return record;
            }

            return null;
        }
        #endregion

        #region Snapshots
        /// <summary>
        /// Re-registers the id with its direction so later events and snapshots treat the call as
        /// tracked.
        /// </summary>
        public void RestoreRecord(IIVRRecord record)
        {
            IVRCalls[record.ConversationId] = record.Direction;
            RecoveredSnapshot[record.ConversationId] = record;
        }
        /// <summary>
        /// Ids that call tracking no longer knows are collected in the loop and removed afterwards,
        /// so they drop out of tracking and later snapshots.
        /// </summary>
        public IList<IIVRRecord> GenerateSnapshot()
        {
            var records = new List<IIVRRecord>();
            IList<string> cleanup = new List<string>();
            foreach (var key in IVRCalls.Keys)
            {
                var record = GetRecordFromLinker(key);
                if (record != null)
                {
                    record.Direction = IVRCalls[key];
                    records.Add(record);
                }
                else
                {
                    cleanup.Add(key);
                }
            }
            foreach (var key in cleanup)
            {
                IVRCalls.TryRemove(key, out _);
            }
            return records;
        }
        #endregion

        #region Reset/Clear
        /// <summary>
        /// Clears the records but not the dirty flag, which IVRCallsDelta.Flush resets.
        /// </summary>
        public void ResetDelta()
        {
            IVRCallsDelta.Records.Clear();
        }
        #endregion
    }
}
