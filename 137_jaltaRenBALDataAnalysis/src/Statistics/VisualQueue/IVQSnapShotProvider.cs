/*
 * Keeps a snapshot of queued calls as call IDs bucketed by priority, in two parallel arrays of
 * lists (one for requeued calls, one for newly queued calls), plus a set of every ID currently
 * held. Enqueue and Requeue both go through AddCallToQueue, which resolves the ID through the
 * statistics manager's call tracking, drops any earlier entry, inserts the ID by time offered to
 * queue and reports its position. Readers such as GetAllCalls, GetCallPosition and ToString walk
 * the priorities from index 0 upward, taking the requeued list before the queued list, and turn
 * IDs back into records from call tracking. The ID set, the lists and the queued-call count are
 * shared state that RemoveCall and AddCallToQueue keep in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common.Logging;



namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    public class IVQSnapShotProvider
    {
        /// <summary>
        /// Size of both per-priority arrays. A priority byte is used directly as the index, so
        /// accepted priorities run from 0 to 64.
        /// </summary>
        public const int PathPriorityCount = 65;

        /// <summary>
        /// IDs of the calls currently held in either array. GetGlobalDInQueuedCalls matches
        /// incoming IDs against this set, so a call counts as queued only once it has been added
        /// here.
        /// </summary>
        protected HashSet<string> mLinkedCalls;
        /// <summary>
        /// A slot in either array stays null until a call of that priority is first added to it.
        /// </summary>
        protected List<string>[] mRequeuedCallsList;
        protected List<string>[] mQueuedCallsList;
        /// <summary>
        /// Incremented once per successful add and decremented once per successful removal.
        /// </summary>
        protected int mQueuedCallCount;
        protected StatisticMgr mStatsMgr;

        public int QueuedCallCount { get { return mQueuedCallCount; } }

        public IVQSnapShotProvider(StatisticMgr statisticMgr)
        {
            mLinkedCalls = new HashSet<string>();
            mRequeuedCallsList = new List<string>[PathPriorityCount];
            mQueuedCallsList = new List<string>[PathPriorityCount];

            // mStatsMgr is only assigned for a non-null manager; every ID lookup and record read
            // goes through its CallTracking.
            if (statisticMgr != null)
            {
                mStatsMgr = statisticMgr;
            }
        }




        /// <summary>
        /// Writes a header with the count, then one line per resolvable call, visiting the lists in
        /// the same order as BuildFlatCallCollection.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Calls:[{0}]\r\n", mQueuedCallCount);

            for (int i = 0; i != PathPriorityCount; ++i)
            {
                if (mRequeuedCallsList[i] != null)
                {
                    AppendCollectionToStringBuilder(mRequeuedCallsList[i], ref builder);
                }

                if (mQueuedCallsList[i] != null)
                {
                    AppendCollectionToStringBuilder(mQueuedCallsList[i], ref builder);
                }
            }

            return builder.ToString();
        }


        public int Requeue(string callGlobalCallId, byte priority)
        {
            return AddCallToQueue(callGlobalCallId, priority, mRequeuedCallsList);
        }



        public int Enqueue(string callGlobalCallId, byte priority)
        {
            return AddCallToQueue(callGlobalCallId, priority, mQueuedCallsList);
        }



        public BaseRecord RemoveCall(string globalID)
        {
            BaseRecord baseRecord = null;

            // The incoming ID may differ from the stored one; the lists and the set hold the
            // resolved stored ID.
            globalID = GetGlobalDInQueuedCalls(globalID);
            if (globalID != null)
            {
                // The record is fetched before the ID leaves mLinkedCalls, because
                // GetBaseRecordFromCall rewrites the record's ID through GetGlobalDInQueuedCalls,
                // which only finds IDs still in the set. The entries are removed even when
                // tracking no longer has the call, in which case null is returned.
                baseRecord = GetBaseRecordFromCall(globalID);

                RemoveFromCallList(mQueuedCallsList, globalID);
                RemoveFromCallList(mRequeuedCallsList, globalID);
                mLinkedCalls.Remove(globalID);
                // AddCallToQueue removes an ID before re-adding it, so through these paths an ID
                // sits in at most one list, and one decrement matches one increment.
                --mQueuedCallCount;
            }

            return baseRecord;
        }

        /// <summary>
        /// Visits every non-null slot that contains the ID; List.Remove drops only the first
        /// occurrence in each list.
        /// </summary>
        private static void RemoveFromCallList(List<string>[] callList, string globalID)
        {
            //use LINQ to locate the List with the specified globalID
            foreach (List<string> list in callList.Where(list => list != null && list.Contains(globalID)))
            {
                //remove the call from the List                
                list.Remove(globalID);
            }
        }

        public void ReplaceCall(string globalID, BaseRecord callRecord)
        {
        }


        /// <summary>
        /// True only for IDs that resolve to a member of mLinkedCalls, not for calls that are
        /// merely known to tracking.
        /// </summary>
        public bool ContainsCall(string globalID)
        {
            return GetGlobalDInQueuedCalls(globalID) != null;
        }


        /// <summary>
        /// Returns the tracking entry under the stored ID, or null when the call is not queued
        /// here.
        /// </summary>
        public ConvMetadata GetCall(string globalID)
        {
            ConvMetadata call = null;
            globalID = GetGlobalDInQueuedCalls(globalID);
            if (globalID != null)
            {
                call = mStatsMgr.CallTracking.GetCall(globalID);
            }

            return call;
        }


        public string GetGlobalDInQueuedCalls(string globalID)
        {
                        
            return (mStatsMgr.CallTracking.GetKnownGlobalIDFromCollection(globalID, mLinkedCalls));
        }


        /// <summary>
        /// Position is the zero-based index in the flat list. Example: priority 0 queued holds W,
        /// priority 3 requeued holds X, and priority 3 queued holds Y and Z. The flat order is W,
        /// X, Y, Z, so Z gets 3.
        /// </summary>
        public int GetCallPosition(string globalID)
        {
            string globalCallId = GetGlobalDInQueuedCalls(globalID);
            int position = 0;

            if (globalCallId != null)
            {
                List<BaseRecord> flatCollection = BuildFlatCallCollection();
                foreach (BaseRecord record in flatCollection)
                {
                    // We found it, break out
                    if (record.MiTAIGlobalId == globalCallId)
                    {
                        break;
                    }

                    // Only records that resolve and are cloned appear in the flat list, so skipped
                    // calls take no position. If the ID is never met, the result equals the flat
                    // list's length.
                    ++position;
                }

                return position;
            }

            // -1 means the ID is not queued here.
            return -1;
        }


        public List<BaseRecord> GetAllCalls()
        {
            return BuildFlatCallCollection();
        }


        /// <summary>
        /// Set order, not queue order.
        /// </summary>
        public List<string> GetAllCallIDs()
        {
            return mLinkedCalls.ToList();
        }


        /// <summary>
        /// Returns the new position from GetCallPosition, or -1 when the ID is null or tracking
        /// lacks the call or its current data.
        /// </summary>
        protected int AddCallToQueue(string callGlobalCallId, byte priority, List<string>[] callCollection)
        {
            // if the call is not queued yet, use the given id
            string globalCallId = GetGlobalDInQueuedCalls(callGlobalCallId) ?? callGlobalCallId;

            // the id should never be null, so let's log it
            if (globalCallId == null)
            {
                Logger.Log(Level.Info, "AddCallToQueue: conv ID is null");
                return -1;
            }
            // call exists in linker
            ConvMetadata call = mStatsMgr.CallTracking.GetCall(globalCallId);
            // unchecked makes the count increment wrap instead of throwing on overflow.
            unchecked
            {
                if (call == null)
                {
                    Logger.Log(Level.Info, "AddCallToQueue: Conv does not exist in the linker [{0}]", globalCallId);
                    return -1;
                }

                if (call.CurrentCallData == null)
                {
                    Logger.Log(Level.Info, "AddCallToQueue: LinkedCall.CurrentCallData is null [{0}]", globalCallId);
                    return -1;
                }

                // Drops any existing entry from both arrays and the ID set, along with its count,
                // so a requeue or a priority change moves the call rather than duplicating it.
                RemoveCall(globalCallId);

                if (callCollection[priority] == null)
                {
                    callCollection[priority] = new List<string>();
                }

                // The priority on the tracked record is overwritten to match the slot the call is
                // placed in.
                call.CurrentCallData.Priority = priority;

                // insert the call at the appropriate spot based on time offered to queue.
                DateTime timeOffered = call.CurrentCallData.TimeOfferedToQueue;
                bool placed = false;

                if (callCollection[priority].Count != 0)
                {
                    // The new ID goes before the first entry offered later than it. With entries
                    // offered at t=2 and t=8, a call at t=5 lands between them, while one at t=8
                    // goes after the existing t=8 because the test is strict. Entries that cannot
                    // be resolved are passed over.
                    for (int i = 0; i < callCollection[priority].Count; ++i)
                    {
                        if (callCollection[priority][i] == null)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "AddCallToQueue: callCollection[priority][x] is null - [{0}], [{1}]", i, globalCallId);
                            continue;
                        }
                        ConvMetadata otherCall = mStatsMgr.CallTracking.GetCall(callCollection[priority][i]);
                        if (otherCall == null)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "AddCallToQueue: GetCall returned null - [{0}], [{1}], [{2}]", i, callCollection[priority][i], globalCallId);
                            continue;
                        }

                        if (otherCall.CurrentCallData == null)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "AddCallToQueue: call.CurrentCallData is null - [{0}], [{1}], [{2}]", i, callCollection[priority][i], globalCallId);
                            continue;
                        }

                        DateTime otherTimeOffered = otherCall.CurrentCallData.TimeOfferedToQueue;

                        // earlist time first
                        if (timeOffered < otherTimeOffered)
                        {
                            callCollection[priority].Insert(i, globalCallId);
                            placed = true;
                            break;
                        }
                    }
                }

                // Appends when the list is empty or no resolvable entry was offered later.
                if (!placed)
                {
                    callCollection[priority].Add(globalCallId);
                }

                ++mQueuedCallCount;
            }
            // Add to linked calls after we insert into call collection so we make sure everything...queued up...cycle...is correct
            AddCallToLinkedCalls(globalCallId);

            // GetCallPosition resolves the ID through mLinkedCalls, so the set must already hold
            // it.
            return GetCallPosition(globalCallId);
        }


        private void AddCallToLinkedCalls(string globalId)
        {
            // don't add duplicates
            if (mLinkedCalls.Contains(globalId))
            {
                return;
            }

            mLinkedCalls.Add(globalId);
        }

        /// <summary>
        /// Takes the tracked call's CurrentCallData and writes onto it: its ID is set to the queued
        /// ID matching the call's first global ID, or kept when none matches, and the HPiQ flag is
        /// copied over. Returns null when tracking has no call or no current data.
        /// </summary>
        private BaseRecord GetBaseRecordFromCall(string callID)
        {            
            ConvMetadata call = mStatsMgr.CallTracking.GetCall(callID);//should be no clone required...

            if (call == null)
            {                
                return null;
            }
           
            BaseRecord data = call.CurrentCallData;
            if (data == null)
            {                
                return null;
            }
            string currGlobalId = data.MiTAIGlobalId;
            // First throws when the call has no global IDs.
            data.MiTAIGlobalId = GetGlobalDInQueuedCalls(call.GlobalCallIDs.First<string>()) ?? currGlobalId;
            data.IsHPiQRecord = call.IsHPiQ;
                        
            return data;
        }


        /// <summary>
        /// Resolves each ID, drops the ones tracking cannot supply, and appends clones of Call and
        /// MCC records in list order. Records of other types, or whose object does not match their
        /// Type, are left out.
        /// </summary>
        private void AddPriorityCollectionToFlatCollection(List<string> priorityCollection, ref List<BaseRecord> flatCallCollection)
        {
            if ((priorityCollection != null) && (priorityCollection.Count > 0))
            {
                // Call Info received, get a local list of converted objects
                List<BaseRecord> baseRecordList = new List<BaseRecord>(priorityCollection.Select(callID => GetBaseRecordFromCall(callID)).Where(baseRecord => baseRecord != null));

                // Add them to the return list
                if (baseRecordList.Count > 0)
                {
                    List<BaseRecord> clonedObjectList = new List<BaseRecord>();
                    // Clone new objects to follow VQR model of passing unique objects back from the snapshot provider
                    foreach (var record in baseRecordList)
                    {
                        if (record.Type == RecordType.Call)
                        {
                            CallRecord cRecord = record as CallRecord;
                            if (cRecord == null)
                            {
                                Logger.Log(Level.Info, "IVQSnapShotProvider::AddPriorityCollectionToFlatCollection - Record type/object mismatch. Type[{0}] CallID[{1}]", RecordType.Call.ToString(), record.MiTAIGlobalId);
                            }
                            else
                            {
                                cRecord = cRecord.Clone();
                                clonedObjectList.Add(cRecord);
                            }
                        }
                        else if (record.Type == RecordType.MCC)
                        {
                            MCCRecord mRecord = record as MCCRecord;
                            if (mRecord == null)
                            {
                                Logger.Log(Level.Info, "IVQSnapShotProvider::AddPriorityCollectionToFlatCollection - Record type/object mismatch. Type[{0}] CallID[{1}]", RecordType.MCC.ToString(), record.MiTAIGlobalId);
                            }
                            else
                            {
                                mRecord = mRecord.Clone();
                                clonedObjectList.Add(mRecord);
                            }
                        }                        
                    }
                    
                    flatCallCollection.AddRange(clonedObjectList);
                }
            }
        }



        private List<BaseRecord> BuildFlatCallCollection()
        {
            // The capacity is only a hint; the list can end up shorter than the count when records
            // are skipped.
            List<BaseRecord> flatCallCollection = new List<BaseRecord>(mQueuedCallCount);

            for (int i = 0; i != PathPriorityCount; ++i)
            {
                
                // Add requeued calls in list index order
                List<string> list = mRequeuedCallsList[i];
                AddPriorityCollectionToFlatCollection(list, ref flatCallCollection);

                list = mQueuedCallsList[i];
                AddPriorityCollectionToFlatCollection(list, ref flatCallCollection);
            }

            return flatCallCollection;
        }

        private void AppendCollectionToStringBuilder(IEnumerable<string> callList, ref StringBuilder builder)
        {
            // As in the flat collection, calls that cannot be resolved from tracking are skipped.
            foreach (var item in callList.Select(callID => GetBaseRecordFromCall(callID)).Where(record => record != null))
            {
                // The ID shown is the one GetBaseRecordFromCall has just written onto the record.
                builder.AppendFormat("GlobalId:[{0}] Priority:[{1}-R] State:[{2}] CallerName:[{3}] CallerNumber:[{4}]\r\n",
                    item.MiTAIGlobalId,
                    item.Priority,
                    item.State,
                    item.CallerInfo.Name,
                    item.CallerInfo.Dn);
            }
        }


    }




    /// <summary>
    /// event args for when the visual queue queue has changed
    /// </summary>
    class SnapShotChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the affected call's ID, its record and the kind of change. The fields are
        /// internal, so they are read only within this assembly.
        /// </summary>
        internal string GlobalID;
        internal BaseRecord Record;
        internal SnapShotChangeType Type;

        internal SnapShotChangedEventArgs(string globalID, BaseRecord record, SnapShotChangeType type)
        {
            this.GlobalID = globalID;
            this.Record = record;
            this.Type = type;
        }
    }
}
