using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Represents a collection of TimeEvent data objects needed to build a bulk transaction.
    /// Used by Server-side logic to build calls to stored procs to modify TimeEvent data in the DB.
    /// </summary>
    internal class TimeEventBulkTransaction
    {
        private List<TimeEventData.tblPrimaryTimeEventRow> m_addedShifts;
        private List<TimeEventData.tblPrimaryTimeEventRow> m_addedTimeOffs;
        private List<TimeEventData.tblPrimaryTimeEventRow> m_addedUnavailables;
        private List<TimeEventData.tblEmbeddedTimeEventRow> m_addedBreaks;
        private List<TimeEventData.tblEmbeddedTimeEventRow> m_addedJobs;
        private List<TimeEventData.tblRecurrenceRow> m_addedRecurrences;
        private List<Guid> m_deletedShiftIDs;
        private List<Guid> m_deletedTimeoffIDs;
        private List<Guid> m_deletedUnavailableIDs;
        private List<Guid> m_deletedBreakIDs;
        private List<Guid> m_deletedJobIDs;
        private List<DataRowOperation> m_modifyOperations;

        /// <summary>
        /// Constructs a TimeEventsBulkTransaction instance.
        /// </summary>
        internal TimeEventBulkTransaction()
        {
            // All lists start empty. Each bulk call is skipped when its list is empty, so an empty
            // transaction makes no remote calls.
            m_addedShifts = new List<TimeEventData.tblPrimaryTimeEventRow>();
            m_addedTimeOffs = new List<TimeEventData.tblPrimaryTimeEventRow>();
            m_addedUnavailables = new List<TimeEventData.tblPrimaryTimeEventRow>();
            m_addedBreaks = new List<TimeEventData.tblEmbeddedTimeEventRow>();
            m_addedJobs = new List<TimeEventData.tblEmbeddedTimeEventRow>();
            m_addedRecurrences = new List<TimeEventData.tblRecurrenceRow>();
            m_deletedShiftIDs = new List<Guid>();
            m_deletedTimeoffIDs = new List<Guid>();
            m_deletedUnavailableIDs = new List<Guid>();
            m_deletedBreakIDs = new List<Guid>();
            m_deletedJobIDs = new List<Guid>();
            m_modifyOperations = new List<DataRowOperation>();
        }

        /// <summary>
        /// Gets the modifications in this bulk transaction.
        /// </summary>
        internal DataRowOperation[] ModifyOperations
        {
            // Returns a copy, so callers cannot change the queued operations. These operations are
            // not sent by ExecuteBulkDBTransactions and are left for the caller to apply.
            get { return m_modifyOperations.ToArray(); }
        }

        /// <summary>
        /// Adds Recurrences to the TimeEvents bulk transaction
        /// </summary>
        internal void AddAddedRecurrence(TimeEventData.tblRecurrenceRow recurrenceRow)
        {
            // No type or duplicate check is made here; every row passed in is inserted.
            m_addedRecurrences.Add(recurrenceRow);
        }

        /// <summary>
        /// Adds added shift to the the TimeEvents bulk transaction.
        /// </summary>
        internal void AddAddedShift(TimeEventData.tblPrimaryTimeEventRow primaryRow)
        {
            // The add is skipped when the row's EventType is not Shift, so a mistyped row is
            // silently dropped rather than sent to the wrong table. Contains compares row
            // references, so the same row object is queued once, but a different row with the same
            // data is not caught.
            if (primaryRow.EventType == (byte)jaltaRen.CCS.Common.EventType.Shift && !m_addedShifts.Contains(primaryRow))
                m_addedShifts.Add(primaryRow);
        }

        /// <summary>
        /// Adds timeoff to an added bulk data row queue.
        /// </summary>
        internal void AddAddedTimeoff(TimeEventData.tblPrimaryTimeEventRow primaryRow)
        {
            if (primaryRow.EventType == (byte)EventType.Timeoff && !m_addedTimeOffs.Contains(primaryRow))
                m_addedTimeOffs.Add(primaryRow);
        }

        /// <summary>
        /// Adds an unavaialble to an added bulk data row queue.
        /// </summary>
        internal void AddAddedUnavailable(TimeEventData.tblPrimaryTimeEventRow primaryRow)
        {
            if (primaryRow.EventType == (byte)EventType.Unavailable && !m_addedUnavailables.Contains(primaryRow))
                m_addedUnavailables.Add(primaryRow);
        }

        /// <summary>
        /// Adds embedded event to an added bulk data row queue.
        /// </summary>
        internal void AddAddedEmbedded(TimeEventData.tblEmbeddedTimeEventRow embeddedRow)
        {
            // Only Break goes to the break queue; every other embedded type, including an
            // unrecognised one, is queued as a job. Unlike the primary adders, this method applies
            // no duplicate check, so adding the same row twice sends it twice.
            if (embeddedRow.EventType == (byte)EventType.Break)
                m_addedBreaks.Add(embeddedRow);
            else
                m_addedJobs.Add(embeddedRow);
        }

        /// <summary>
        /// Adds a deleted primary event to the queue of deleted ids.
        /// </summary>
        internal void AddDeletedPrimaryEvent(Guid timeEventID, EventType eventType)
        {
            // Event types other than Shift, Timeoff and Unavailable are dropped without error, so
            // a deleted row of any other type never reaches the database.
            if (eventType == EventType.Shift)
                m_deletedShiftIDs.Add(timeEventID);
            else if (eventType == EventType.Timeoff)
                m_deletedTimeoffIDs.Add(timeEventID);
            else if (eventType == EventType.Unavailable)
                m_deletedUnavailableIDs.Add(timeEventID);
        }

        /// <summary>
        /// Adds deleted embedded event to the queue of embedded deleted ids.
        /// </summary>
        internal void AddDeletedEmbeddedEvent(Guid timeEventID, EventType eventType)
        {
            // Only Break and WorkAssignment IDs are kept; any other type is dropped. This differs
            // from AddAddedEmbedded, which queues every non-break as a job.
            if (eventType == EventType.Break)
                m_deletedBreakIDs.Add(timeEventID);
            else if (eventType == EventType.Job)
                m_deletedJobIDs.Add(timeEventID);
        }

        /// <summary>
        /// Adds a modification to this bulk transaction.
        /// </summary>
        internal void AddModifiedDataRowOperation(DataRowOperation dataRowOp)
        {
            m_modifyOperations.Add(dataRowOp);
        }

        /// <summary>
        /// Commits the queued deletions and additions of this bulk transaction to the DB using RemoteDataAccessManager.
        /// </summary>
        internal void ExecuteBulkDBTransactions()
        {
            //delete operations:
            if (m_deletedBreakIDs.Count > 0)
                RemoteDataAccessManager.BulkDeleteBreaks(m_deletedBreakIDs.ToArray());
            // Deletes run before adds. An ID that is both removed and re-added in one transaction
            // therefore ends up present rather than being deleted after its insert.
            if (m_deletedJobIDs.Count > 0)
                RemoteDataAccessManager.BulkDeleteJobs(m_deletedJobIDs.ToArray());
            // Embedded events (breaks and jobs) are deleted before primary events, so children go
            // first. Keep this order if the database ties breaks and jobs to their parent shift.
            if (m_deletedShiftIDs.Count > 0)
                RemoteDataAccessManager.BulkDeleteShifts(m_deletedShiftIDs.ToArray());
            if (m_deletedTimeoffIDs.Count > 0)
                RemoteDataAccessManager.BulkDeleteTimeoffs(m_deletedTimeoffIDs.ToArray());
            if (m_deletedUnavailableIDs.Count > 0)
                RemoteDataAccessManager.BulkDeleteUnavailables(m_deletedUnavailableIDs.ToArray());

            //add operations:
            if (m_addedRecurrences.Count > 0)
                RemoteDataAccessManager.bulkCopyRecurrence(m_addedRecurrences.ToArray());
            if (m_addedShifts.Count > 0)
                RemoteDataAccessManager.bulkCopyShift(m_addedShifts.ToArray());
            if (m_addedTimeOffs.Count > 0)
                RemoteDataAccessManager.bulkCopyTimeoff(m_addedTimeOffs.ToArray());
            if (m_addedUnavailables.Count > 0)
                RemoteDataAccessManager.bulkCopyUnavailable(m_addedUnavailables.ToArray());
            if (m_addedBreaks.Count > 0)
                RemoteDataAccessManager.bulkCopyEmbedded(m_addedBreaks.ToArray());
            // Breaks and jobs go through the same bulk call, one batch per list.
            if (m_addedJobs.Count > 0)
                RemoteDataAccessManager.bulkCopyEmbedded(m_addedJobs.ToArray());
        }
    }
}
