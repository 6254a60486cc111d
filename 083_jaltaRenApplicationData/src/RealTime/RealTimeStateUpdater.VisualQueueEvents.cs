using jaltaRen.Application.Data.Configuration;
using jaltaRen.CallControl.Events;
using jaltaRen.Application.Data.Properties;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.RTClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common;

namespace jaltaRen.Application.Data.RealTime
{
    /// <summary>
    /// This class is used to retrieve information about agents' states, queued calls, statistics
    /// and virtual queues from the Real-Time Event Servers and to generate and send events based
    /// on those retrieved data. It will send events to the Real-Time clients to update the UI. Some
    /// of those events are not sent just to the Real-Time clients that are connected at that time
    /// but are saved for the Real-Time clients to retrieve at the time they connect so that they
    /// have the full picture of what it's going on starting from the time that it connects.
    /// </summary>
    internal partial class RealTimeStateUpdater : IRealTimeStateUpdater
    {
        private void LogVisualQueueDataReceived<T>(string header, Guid queueId, ICollection<T> numberOfRecords)
        {
            // A null collection is logged as 0 records.
            Logger.Log(this, Level.Debug, "{0} received for {1} with {2} records", header, queueId, numberOfRecords?.Count ?? 0);
        }

        #region Handling Events from the Real-Time Event Servers

        /// <summary>
        /// Method that triggers changes to the visual queue.  This method basically enqueues the conversations to process.
        /// </summary>
        /// <param name="args">Object holding the information about the event that came from the RTEventServer</param>
        private void OnVisualQueueDelta(VisualQueueDeltaEventArgs args)
        {
            using (new DebugStopWatch("Processing visual queue delta took", Level.Debug))
            {
                var recordsGroupedByQueueId = from recordDelta in args.RecordsDelta
                    group recordDelta by recordDelta.Queue;

                foreach (var queueGroup in recordsGroupedByQueueId)
                {
                    var queueId = queueGroup.Key;
                    var queuenowRow = mConfig.QueueNow.FindByPkey(queueId);

                    //We need to process all the conversations in the queue first before we can confidently say whether the current position in the queue state is correct.
                    bool auditPositionInQueueRequired = queueGroup.Select(
                        conversationDelta => ProcessConversationRecord(conversationDelta.Queue, conversationDelta.PositionInQueue, conversationDelta.Call, queuenowRow))
                        .Aggregate(false, (current, auditRequired) => auditRequired | current);

                    // An audit requested by the deltas runs only when the AuditPositionInIVQ
                    // setting is on.
                    if (auditPositionInQueueRequired && Settings.Default.AuditPositionInIVQ)
                    {
                        AuditPositionInQueue(queueId, queuenowRow);
                    }
                }
            }
        }

        private void AuditPositionInQueue(Guid queueId, ApplicationData.QueueNowRow queueNowRow)
        {
            // Positions start at 1 and run across the queue itself and every queue that shares a
            // virtual group with it. Calls are ordered by when they were offered, and Abandoned rows
            // are skipped.
            int currentPosition = 1;
            var visualQueueDataTable = mConfig.VisualQueue;
            var queueGroupMembersTable = mConfig.tblConfig_QueueGroupMembers;

            var queueGroupIds =
                queueGroupMembersTable.SelectByColumn(queueGroupMembersTable.FKQueueColumn, queueId)
                    .Cast<ApplicationData.tblConfig_QueueGroupMembersRow>()
                    .Select(row => row.FKQueueGroup).Distinct()
                    .ToList();

            var queueGroupTable = mConfig.tblConfig_QueueGroup;
            var onlyVirtualQueueGroupsInvolved = queueGroupTable.SelectIn(queueGroupTable.PkeyColumn, queueGroupIds)
                .Cast<ApplicationData.tblConfig_QueueGroupRow>()
                .Where(row => row.IsVirtual).Select(row => row.Pkey).Distinct()
                .ToList();

            // The queue itself is always included, so a queue that belongs to no virtual group is
            // still renumbered on its own.
            var queueGroupQueues = queueGroupMembersTable.SelectIn(queueGroupMembersTable.FKQueueGroupColumn, onlyVirtualQueueGroupsInvolved)
                .Cast<ApplicationData.tblConfig_QueueGroupMembersRow>()
                .Select(row => row.FKQueue).Concat(new[] { queueId }).Distinct()
                .ToList();

            visualQueueDataTable.SelectIn(visualQueueDataTable.QueueIdColumn, queueGroupQueues)
                .Cast<ApplicationData.VisualQueueRow>()
                .Where(row => row.State != (Int16)CallState.Abandoned)
                .OrderBy(row => row.TimeOffered)
                .ForEach(row => UpdatePosition(row, currentPosition++, queueNowRow));
        }

        private static void UpdatePosition(ApplicationData.VisualQueueRow conversationRow, int position, ApplicationData.QueueNowRow queueNowRow)
        {
            bool isUnchanged = false;
            // The edit bracket is opened only for Unchanged rows, so CancelEdit can leave them
            // Unchanged when no field differs. Added or Modified rows are edited directly.
            if (conversationRow.RowState == DataRowState.Unchanged)
            {
                isUnchanged = true;
                conversationRow.BeginEdit();
            }

            var updateRequired = false;
            var virtualQueueTable = (ApplicationData.VisualQueueDataTable)conversationRow.Table;
            UpdateField(conversationRow, virtualQueueTable.PositionColumn, position, ref updateRequired);
            if (queueNowRow != null)
            {
                TimeSpan estimatedWaitTime;
                // With no agents available, the wait is the average handle time times the
                // position: 120 s at position 3 gives 360 s. Otherwise it is the average talk time
                // times the position divided by the available agents: 90 s × 3 / 2 gives 135 s.
                if (queueNowRow.AgentsAvailable == 0)
                {
                    estimatedWaitTime = TimeUtil.Multiply(queueNowRow.AverageTTHandle, conversationRow.Position);
                }
                else
                {
                    estimatedWaitTime = TimeUtil.Divide(TimeUtil.Multiply(queueNowRow.AverageTalk, conversationRow.Position),
                        queueNowRow.AgentsAvailable);
                }
                UpdateField(conversationRow, virtualQueueTable.EstimatedWaitTimeColumn,
                    estimatedWaitTime, ref updateRequired);
            }
            if (isUnchanged)
            {
                if (updateRequired)
                {
                    conversationRow.EndEdit();
                }
                else
                {
                    conversationRow.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Method that handles a snapshot of the visual queue.  This snapshot includes all the conversations in the con. center.
        /// </summary>
        /// <param name="args">Object holding the information about the event that came from the RTEventServer</param>
        private void OnVisualQueueSnapShot(VisualQueueSnapshotEventArgs args)
        {
            using (new DebugStopWatch("Processing visual queue snapshot took", Level.Debug))
            {
                // A missing record list is treated as empty, so the device's queue is still
                // cleared.
                var records = args.RecordsInQueue ?? new List<BaseRecord>();
                var associatedQueueGuids = records.Select(record => record.Queue).Distinct().ToList();
                //NOTE The info Avaya is telling us via SES is that which event topic it is coming from is more reliable than the queue in the call control record, so I'm forcing AC to trust that as well
                associatedQueueGuids.AddUnique(args.DevicePKey);
                // All rows for the snapshot's queues, plus the device's own queue, are removed
                // before the snapshot is replayed. Rows absent from the snapshot therefore
                // disappear. With an empty snapshot, this clears only the device's queue.
                ClearQueuedConversationsFromQueues(associatedQueueGuids);

                var recordQueueIds = records.Select(row => row.Queue);
                var queueGroupMembersTable = mConfig.tblConfig_QueueGroupMembers;
                var virtualQueueMemberGroupIds = queueGroupMembersTable
                    .Where(membersRow => recordQueueIds.Contains(membersRow.FKQueue)).Cast<ApplicationData.tblConfig_QueueGroupMembersRow>()
                    .Select(row => row.FKQueueGroup).Distinct()
                    .ToList();

                var queueGroupTable = mConfig.tblConfig_QueueGroup;
                var virtQueuesGroupIds =
                    queueGroupTable.SelectIn(queueGroupTable.PkeyColumn, virtualQueueMemberGroupIds)
                        .Cast<ApplicationData.tblConfig_QueueGroupRow>()
                        .Where(row => row.IsVirtual).Select(row => row.Pkey)
                        .Distinct()
                        .ToList();

                var queueGroupMemberQueueDict = GetQueueGroupMemberToQueueGroupDictFromQueueIds(recordQueueIds);

                Guid abandonedId = Guid.Empty;
                // Abandoned calls form one group whatever their queue. A live call is keyed by its
                // virtual group when its queue maps to one, and otherwise by its own queue.
                var recordsGroupedbyMostSignificantQueue = from record in records
                                                           group record by (record.State == CallState.Abandoned)
                                                               ? abandonedId
                                                               : (queueGroupMemberQueueDict.ContainsKey(record.Queue) &&
                        virtQueuesGroupIds.Contains(queueGroupMemberQueueDict[record.Queue]))
                                                                        ? queueGroupMemberQueueDict[record.Queue]
                                                                        : record.Queue;

                var virtualQueueGroupsRecords = recordsGroupedbyMostSignificantQueue
                    .Where(group => group.Key != abandonedId && virtQueuesGroupIds.Contains(group.Key));
                foreach (var virtualQueueGroupRecords in virtualQueueGroupsRecords)
                    ProcessVirtualQueueRecords(virtualQueueGroupRecords);

                //NOTE: WE need to update positions in the queue only for conversations actually in a queue
                recordsGroupedbyMostSignificantQueue
                    .Where(group => group.Key != abandonedId && !virtQueuesGroupIds.Contains(group.Key))
                    .ForEach(ProcessIvqOrderedQueuedRecords);

                // This is null when the snapshot has no Abandoned calls; ProcessIvqAbandonedRecords
                // accepts that.
                var abandonedRecords = recordsGroupedbyMostSignificantQueue.FirstOrDefault(group => group.Key == abandonedId);
                ProcessIvqAbandonedRecords(abandonedRecords);
            }
        }

        private void ProcessVirtualQueueRecords(IGrouping<Guid, BaseRecord> virtualQueueGroupRecords)
        {
            var queueGroupTable = mConfig.tblConfig_QueueGroup;

            var queueGroupMemberQueueIds =
                queueGroupTable.FindByPkey(virtualQueueGroupRecords.Key).GettblConfig_QueueGroupMembersRows()
                    .Select(queueGroupMember => queueGroupMember.FKQueue);

            virtualQueueGroupRecords.ForEach(record =>
            {
                var queueNowRow = mConfig.QueueNow.FindByPkey(record.Queue);
                if (queueNowRow != null)
                {
                    // Each record is first stored at position 1. The loop below assigns the real
                    // positions.
                    ProcessConversationRecord(record.Queue, 0, record, queueNowRow); //NOTE: This means taking the initial position of any row while it's being abandoned.
                }
            });

            // This renumbers every live call across all member queues of the group, ordered by
            // offer time, and not just the calls in this snapshot.
            var queueMemberRecords = mConfig.VisualQueue.Where(record => !record.IsStateNull() && record.State != (Int16)CallState.Abandoned && queueGroupMemberQueueIds.Contains(record.QueueId));
            int position = 1;

            queueMemberRecords.OrderBy(conversation => conversation.TimeOffered).ForEach(conversation =>
            {
                var queueNowRow = mConfig.QueueNow.FindByPkey(conversation.QueueId);
                // Rows whose queue has no QueueNow row are skipped and do not use up a position.
                if (queueNowRow != null)
                {
                    UpdatePosition(conversation, position, queueNowRow);
                    ++position;
                }
            });
        }

        private Dictionary<Guid, Guid> GetQueueGroupMemberToQueueGroupDictFromQueueIds(IEnumerable<Guid> recordQueueIds)
        {

            // This dictionary serves only as a set for the membership lookup.
            var queueIds = recordQueueIds.Distinct().ToDictionary(id => id);
            // A queue that belongs to several groups keeps only its first membership, so
            // ToDictionary gets one group per queue and never sees a duplicate key.
            return mConfig.tblConfig_QueueGroupMembers
                .Where(membersRow => queueIds.ContainsKey(membersRow.FKQueue)).Distinct(queueGroupMember => queueGroupMember.FKQueue)
                .ToDictionary(queueGroupMember => queueGroupMember.FKQueue, queueGroupMember => queueGroupMember.FKQueueGroup);
        }

        private void ProcessIvqOrderedQueuedRecords(IEnumerable<BaseRecord> virtualQueueGroupRecords)
        {
            // Positions follow the order in which the snapshot lists the records. A record whose
            // queue has no QueueNow row takes no position.
            var posInQueue = 0;
            virtualQueueGroupRecords.ForEach(record =>
                {
                    var queueNowRow = mConfig.QueueNow.FindByPkey(record.Queue);
                    if (queueNowRow != null)
                    {
                        ProcessConversationRecord(record.Queue, posInQueue++, record, queueNowRow);
                    }
                }
            );
        }

        private void ProcessIvqAbandonedRecords(IEnumerable<BaseRecord> abandonedRecordsToProcess)
        {
            if (abandonedRecordsToProcess != null)
            {
                // Abandoned calls are applied in the order they were abandoned, with -1 so that
                // they never get a queue position.
                abandonedRecordsToProcess.OrderBy(record => record.TimeAbandoned).ForEach(record =>
                {
                    var queueNowRow = mConfig.QueueNow.FindByPkey(record.Queue);
                    if (queueNowRow != null)
                    {
                        ProcessConversationRecord(record.Queue, -1, record, queueNowRow);
                    }
                });
            }
        }

        #region Helper Methods

        /// <summary>
        /// Method that will clear any stale calls from configured queues
        /// </summary>
        /// <param name="queueGuids">List of queues configured for the vq</param>
        private void ClearQueuedConversationsFromQueues(IEnumerable<Guid> queueGuids)
        {
            var visualQueueDataTable = mConfig.VisualQueue;
            visualQueueDataTable.SelectIn(visualQueueDataTable.QueueIdColumn, queueGuids).ForEach(row =>
            {
                // AcceptChanges after Delete removes the row outright, leaving no pending deletion
                // in the table.
                row.Delete();
                row.AcceptChanges();
            });
        }

        private void ClearInboxItemsForAgent(Guid agentPkey)
        {
            var inboxItemsDataTable = mConfig.AcdConversation;
            inboxItemsDataTable.SelectByColumn(inboxItemsDataTable.AgentIdColumn, agentPkey).ForEach(row =>
            {
                row.Delete();
                row.AcceptChanges();
            });
        }

        private bool ProcessConversationRecord(Guid queueId, int positionInQueue, BaseRecord conversationRecord, ApplicationData.QueueNowRow queueNowRow)
        {
            var auditPositionInQueueRequired = false;

            // We want to start processing the queue from position 1
            positionInQueue++;

            var virtualQueueDataTable = mConfig.VisualQueue;
            ApplicationData.VisualQueueRow conversationRow = FindBy(queueId, GetConversationId(conversationRecord));
            bool isNewRow = false;
            if (conversationRow == null)
            {
                conversationRow = virtualQueueDataTable.NewVisualQueueRow();
                isNewRow = true;
            }
            conversationRow.BeginEdit();

            if (mExitedCallStates.Contains(conversationRecord.State) ||
                    (!mProcessAbandonedConversations && conversationRecord.State == CallState.Abandoned))
            {
                if (!isNewRow)
                {
                    // An audit is needed only if the row was still counted in the queue. A row
                    // that was already Abandoned held no position.
                    auditPositionInQueueRequired = conversationRow.State != (Int16)CallState.Abandoned;
                    conversationRow.State = (int)conversationRecord.State;
                    conversationRow.Delete();
                }
                // A record in an exited state, or an Abandoned record while abandoned calls are not
                // processed, never creates a row. If no row existed, it is discarded.
                isNewRow = false; //Row did not exist so this record does not add any data
            }
            else
            {
                auditPositionInQueueRequired = PopulateVisualQueueDataRow(queueId, positionInQueue, conversationRecord, conversationRow, queueNowRow)
                    || isNewRow || (conversationRow.State != (Int16)CallState.Abandoned && conversationRecord.State == CallState.Abandoned);
            }

            if (isNewRow)
            {
                // A new row joins the table only with a position of 1 or more, or when it is
                // Abandoned. Abandoned records reach position 0 here, so they are kept only because
                // their state is Abandoned.
                if (conversationRow.Position >= 1 || conversationRecord.State == CallState.Abandoned)
                {
                    virtualQueueDataTable.Rows.Add(conversationRow);
                }
                else
                {
                    LogNegativePositionCallRecord(positionInQueue, conversationRecord);
                }
            }

            conversationRow.SafeAcceptChanges();
            conversationRow.EndEdit();

            return auditPositionInQueueRequired;
        }

        private ApplicationData.VisualQueueRow FindBy(Guid queueId, string callId)
        {
            return mConfig.VisualQueue.Select(
                String.Format("[{0}] = '{1}' AND [{2}] = '{3}'",
                    mConfig.VisualQueue.QueueIdColumn, queueId,
                    mConfig.VisualQueue.ConversationIdColumn, callId?.Replace("'", "''"))).Cast<ApplicationData.VisualQueueRow>().FirstOrDefault();
        }
        #endregion
        #endregion
    }
}
