/*
 * Describes a mass delete of time events for one schedule between a start and end date. The base
 * receives the dictionaries of deleted primary and embedded time events. A flag array chooses
 * which event kinds are deleted, and the named Delete properties each read one fixed slot of it.
 * Conflict marking and parent operations are no-ops.
 */
using System;
using System.Collections.Generic;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class MassDeleteUpdate : DataUpdate
    {
        #region Declarations

        private DateTime m_start;
        private DateTime m_end;
        private Guid m_scheduleID;

        // This array will work like a bit array of 10 elements
        private bool[] m_eventTypes;
        /// <summary>
        /// Set only by the constructor and read back through DeleteRecurring.
        /// </summary>
        private bool m_deleteRecurring;

        #endregion

        #region Constructor

        public MassDeleteUpdate(Guid clientID, DateTime startDate, DateTime endDate, Guid scheduleID, bool[] eventTypes, bool deleteRecurring, Dictionary<Guid, object> deletedPrimaryTimeEvents, Dictionary<Guid, object> deletedEmbeddedTimeEvents)
            : base(clientID, DataUpdateType.MassDelete, deletedPrimaryTimeEvents, deletedEmbeddedTimeEvents)
        {
            this.m_start = startDate;
            this.m_end = endDate;
            this.m_scheduleID = scheduleID;
            // Stores the caller's array reference, not a copy, so later changes the caller makes
            // to that array show up through the properties below.
            this.m_eventTypes = eventTypes;
            this.m_deleteRecurring = deleteRecurring;
        }

        #endregion

        #region Properties

        public DateTime StartDateTime
        {
            get { return m_start; }
        }

        public DateTime EndDateTime
        {
            get { return m_end; }
        }

        public Guid ScheduleID
        {
            get { return m_scheduleID; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that writes to it changes what the Delete
        /// properties report.
        /// </summary>
        public bool[] EventTypesArray
        {
            get { return m_eventTypes; }
        }

        public bool DeleteRecurring
        {
            get { return m_deleteRecurring; }
        }

        /// <summary>
        /// The slots come in pairs, unlocked at the even index and locked at the odd one after it:
        /// 0/1 shifts, 2/3 time-offs, 4/5 unavailables, 6/7 breaks, 8/9 jobs. A null array throws
        /// NullReferenceException, and one shorter than the slot read throws
        /// IndexOutOfRangeException.
        /// </summary>
        public bool DeleteShifts
        {
            get { return m_eventTypes[0]; }
        }

        public bool DeleteLockedShifts
        {
            get { return m_eventTypes[1]; }
        }

        public bool DeleteTimeoffs
        {
            get { return m_eventTypes[2]; }
        }

        public bool DeleteLockedTimeoffs
        {
            get { return m_eventTypes[3]; }
        }

        public bool DeleteUnavailables
        {
            get { return m_eventTypes[4]; }
        }

        public bool DeleteLockedUnavailables
        {
            get { return m_eventTypes[5]; }
        }

        public bool DeleteBreaks
        {
            get { return m_eventTypes[6]; }
        }

        public bool DeleteLockedBreaks
        {
            get { return m_eventTypes[7]; }
        }

        public bool DeleteJobs
        {
            get { return m_eventTypes[8]; }
        }

        public bool DeleteLockedJobs
        {
            get { return m_eventTypes[9]; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A no-op: a mass delete never marks conflicts against a queued update.
        /// </summary>
        public override void MarkConflicts(DataUpdate enqueuedUpdate)
        {
            return;
        }

        /// <summary>
        /// Returns null, so callers must check for null before use.
        /// </summary>
        public override DataRowOperation[] GetParentOperations(DataRowOperation operation)
        {
            return null;
        }

        #endregion
    }
}
