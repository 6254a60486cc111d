/*
 * Collects the row operations that one client sends in a single update, as an abstract
 * serializable base whose subclasses supply MarkConflicts and GetParentOperations.
 * AddDataRowOperation merges each new operation with any earlier one on the same row key in
 * m_dataRowOpLookup. It then files non-delete time events into side indexes, per employee and
 * start day or per parent shift, and files business-hours rows into a per-schedule list; the query
 * methods read these indexes back. RemoveDataRowOperation keeps those indexes and the conflict
 * lookup in step with the main lookup. Conflicts are recorded through MarkConflict or
 * MarkBusinessHoursConflicts, and for database updates one conflict marks every other operation as
 * rolled back. The update also carries cascading or mass delete ids, special-case keys, an
 * availability request id and per-employee date ranges.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    /// <summary>
    /// Serializable, so an instance is serialized together with all of its lookups, and every
    /// object reachable from them has to be serializable as well.
    /// </summary>
    [Serializable]
    public abstract class DataUpdate
    {
        #region Member Variables
        /// <summary>
        /// Set to a fresh Guid by the constructor, but the ID setter can replace it, so nothing in
        /// this class keeps it unique.
        /// </summary>
        private Guid m_ID;
        private DataUpdateType m_updateType;

        private Guid m_clientID;
        private string m_clientName;
        private DateTime m_clientRequestTime;

        /// <summary>
        /// Main store, keyed by row key, so that AddDataRowOperation finds a second operation on
        /// the same row and merges it instead of storing both.
        /// </summary>
        private Dictionary<DataRowKey, DataRowOperation> m_dataRowOpLookup;
        /// <summary>
        /// Employee id, then start day (the midnight value of StartDateTime), then the non-delete
        /// primary time-event operations that start on that day.
        /// </summary>
        private Dictionary<Guid, Dictionary<DateTime, List<PrimaryTimeEventOperation>>> m_primaryTimeEventLookup;
        /// <summary>
        /// Parent shift id to its non-delete embedded operations; the key stays after removals, so
        /// a list may become empty.
        /// </summary>
        private Dictionary<Guid, List<EmbeddedTimeEventOperation>> m_embeddedTimeEventLookup;
        /// <summary>
        /// Operations marked as conflicts, keyed by row key; HasConflicts is true whenever this
        /// holds any entry.
        /// </summary>
        private Dictionary<DataRowKey, DataRowOperation> m_conflictDataRowOpsLookup;
        /// <summary>
        /// Used as a set of time-event ids: only the keys matter, and values added by this class
        /// are null. The constructor may store a caller's dictionary here instead of a new one.
        /// </summary>
        private Dictionary<Guid, Object> m_cascadingOrMassPrimaryDeletesLookup;
        private Dictionary<Guid, Object> m_cascadingOrMassEmbeddedDeletesLookup;
        /// <summary>
        /// Set of special-case keys gathered by AddDataRowOperation; every value stored is null.
        /// </summary>
        private Dictionary<DataRowKey, Object> m_specialCasesKeyLookup;
        /// <summary>
        /// Schedule id to the business-hours row operations recorded for it, deletes included.
        /// </summary>
        private Dictionary<Guid, List<DataRowOperation>> m_schedulesWithBusinessHoursChanges;



        // Tracks the request for auto assign availability for manager portal.
        private Guid m_availabilityRequestEmployeeID = Guid.Empty;

        /// <summary>
        /// To track requests to unassign shifts from manager portal.
        /// </summary>
        private Dictionary<Guid, Tuple<DateTime, DateTime>> m_modifiedEmployeesWithDates = new Dictionary<Guid, Tuple<DateTime, DateTime>>();
        #endregion

        #region Constructors
        /// <summary>
        /// Stamps a new ID, the local machine name and the local time of the request. Non-null
        /// delete dictionaries are stored by reference, not copied, so later
        /// AddCascading...DeleteID calls also change the caller's dictionary and the caller's
        /// changes show up here. A null argument gets an empty dictionary instead.
        /// </summary>
        public DataUpdate(Guid clientID, DataUpdateType updateType, Dictionary<Guid, Object> cascadingOrMassPrimaryDeletes, Dictionary<Guid, Object> cascadingOrMassEmbeddedDeletes)
        {
            this.m_ID = Guid.NewGuid();
            this.m_updateType = updateType;
            this.m_clientID = clientID;
            this.m_clientName = Environment.MachineName;
            this.m_clientRequestTime = DateTime.Now;

            this.m_dataRowOpLookup = new Dictionary<DataRowKey, DataRowOperation>();
            this.m_primaryTimeEventLookup = new Dictionary<Guid, Dictionary<DateTime, List<PrimaryTimeEventOperation>>>();
            this.m_embeddedTimeEventLookup = new Dictionary<Guid, List<EmbeddedTimeEventOperation>>();
            if (cascadingOrMassPrimaryDeletes == null)
                this.m_cascadingOrMassPrimaryDeletesLookup = new Dictionary<Guid, Object>();
            else
                this.m_cascadingOrMassPrimaryDeletesLookup = cascadingOrMassPrimaryDeletes;
            if (cascadingOrMassEmbeddedDeletes == null)
                this.m_cascadingOrMassEmbeddedDeletesLookup = new Dictionary<Guid, Object>();
            else
                this.m_cascadingOrMassEmbeddedDeletesLookup = cascadingOrMassEmbeddedDeletes;

            this.m_schedulesWithBusinessHoursChanges = new Dictionary<Guid, List<DataRowOperation>>();
            this.m_conflictDataRowOpsLookup = new Dictionary<DataRowKey, DataRowOperation>();
            this.m_specialCasesKeyLookup = new Dictionary<DataRowKey, object>();
        }
        #endregion

        #region Properties
        public Guid ID
        {
            get { return this.m_ID; }
            set { this.m_ID = value; }
        }

        /// <summary>
        /// Add employee/date listings for availabilities, unassigning, and other actions that require a recalculation of harmonies.
        /// </summary>
        /// <param name="EmployeeID"></param>
        /// <param name="startDateTime"></param>
        /// <param name="EndDateTime"></param>
        public void AddToModifiedEmployeesWithDates(Guid EmployeeID, DateTime startDateTime, DateTime EndDateTime)
        {
            // Locks on the dictionary itself, so that concurrent callers cannot interleave the
            // read-compare-write steps below for the same map.
            lock (m_modifiedEmployeesWithDates)
            {
                if (!m_modifiedEmployeesWithDates.ContainsKey(EmployeeID))
                { 


                    //Create the Tuple for the date times.
                    m_modifiedEmployeesWithDates.Add(EmployeeID, Tuple.Create(startDateTime, EndDateTime));

                }
                else
                {
                    // The stored range is only ever widened: the start moves earlier and the end
                    // moves later. Example: with 08:00-12:00 stored, a call with 07:00-10:00 sets
                    // the start to 07:00 and skips the end, giving 07:00-12:00; a call with
                    // 09:00-11:00 changes nothing.
                    Tuple<DateTime, DateTime> tempTuple;

                    this.m_modifiedEmployeesWithDates.TryGetValue(EmployeeID, out tempTuple);

                    //check to see if this has a "bigger" start time.
                    if (tempTuple.Item1 > startDateTime)
                    {
                        this.m_modifiedEmployeesWithDates[EmployeeID] = Tuple.Create(startDateTime, this.m_modifiedEmployeesWithDates[EmployeeID].Item2);
                    }

                    // check to see if this has an end time that should be "bigger"
                    if (tempTuple.Item2 < EndDateTime)
                    {
                        // Item1 is read back from the dictionary, not from tempTuple, so a start
                        // that was moved earlier in this same call is kept.
                        this.m_modifiedEmployeesWithDates[EmployeeID] = Tuple.Create(this.m_modifiedEmployeesWithDates[EmployeeID].Item1, EndDateTime);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the stored dictionary itself, not a copy, so changes made through it affect this
        /// update, and access through it does not take the lock used by
        /// AddToModifiedEmployeesWithDates.
        /// </summary>
        public Dictionary<Guid, Tuple<DateTime, DateTime>> GetModifiedEmployeesWithDates()
        {

            return this.m_modifiedEmployeesWithDates;
        }




        public DataUpdateType UpdateType
        {
            get { return this.m_updateType; }
            set { this.m_updateType = value; }
        }
        public Guid ClientID
        {
            get { return this.m_clientID; }
        }
        public string ClientName
        {
            get { return this.m_clientName; }
        }
        public DateTime ClientRequestTime
        {
            get { return m_clientRequestTime; }
        }
        /// <summary>
        /// Builds a new array from the lookup's values on every read, in the dictionary's
        /// enumeration order. Changing the array does not change this update, but the operation
        /// objects in it are the stored instances.
        /// </summary>
        public DataRowOperation[] DataRowOperations
        {
            get
            {
                List<DataRowOperation> dataRowList = new List<DataRowOperation>(this.m_dataRowOpLookup.Values);
                return dataRowList.ToArray();
            }
        }
        /// <summary>
        /// In this class, true exactly when the conflict lookup is non-empty, whether the entries
        /// came from MarkConflict, rollback marking or MarkBusinessHoursConflicts.
        /// </summary>
        public virtual bool HasConflicts
        {
            get
            {
                return this.m_conflictDataRowOpsLookup.Count > 0;
            }
        }
        /// <summary>
        /// Exposes only the ids, which are the dictionary keys, as a new array on each read; the
        /// same applies to the embedded deletes below.
        /// </summary>
        public Guid[] CascadingOrMassPrimaryDeletes
        {
            get
            {

                List<Guid> idList = new List<Guid>(this.m_cascadingOrMassPrimaryDeletesLookup.Keys);
                return idList.ToArray();
            }
        }
        public Guid[] CascadingOrMassEmbeddedDeletes
        {
            get
            {
                List<Guid> idList = new List<Guid>(this.m_cascadingOrMassEmbeddedDeletesLookup.Keys);
                return idList.ToArray();
            }
        }
        /// <summary>
        /// Stays Guid.Empty until a caller sets it.
        /// </summary>
        public Guid AvailabilityRequestEmployeeID
        {
            get { return this.m_availabilityRequestEmployeeID; }
            set { this.m_availabilityRequestEmployeeID = value; }
        }
        #endregion

        #region DataRowOperation Methods
        /// <summary>
        /// Adds a DataRowOperation to this data update.  If this data update already contains a DataRowOperation
        /// on the same DataRow of the parameterized one, the two are combined:
        ///   Insert-Insert/Update-Insert/Delete-Delete : The later is ignored.
        ///   Insert-Update : The former is replaced with the later, which is kept as an insert.
        ///   Insert-Delete : Both are ignored.
        ///   Update-Update/Update-Delete : The former is replaced with the later.
        ///   Delete-Insert : Both are ignored, except for business hours rows where the later replaces the former, kept as an update.
        ///   Delete-Update : The later is ignored; for relation rows the former is removed too.
        /// </summary>
        /// <param name="dataRowOp">The DataRowOperation to include in this DataUpdate.</param>
        /// <returns>
        /// True if the related DataRowOperation was successfully added to the datauodate lookup, otherwise, false.
        /// </returns>
        public bool AddDataRowOperation(DataRowOperation dataRowOp)
        {
            return AddDataRowOperation(dataRowOp, null);
        }
        /// <summary>
        /// The return value is false when the new operation is not stored, either because it was
        /// dropped or because it cancelled the earlier operation. It is true when the operation is
        /// now in the lookup. The DataOperationType of the passed operation may be changed in place
        /// before it is stored.
        /// </summary>
        public bool AddDataRowOperation(DataRowOperation dataRowOp, DataRowKey[] specialCaseKeys)
        {
            bool success = false;

            // Matching is by row key only, so any two operations on the same row meet here,
            // whatever their concrete class.
            DataRowOperation storedRowOp = GetDataRowOperation(dataRowOp.DataRowKeys);
            if (storedRowOp != null)
            {
                // This data update already contains an operation on this same DataRow.
                if (storedRowOp.DataOperationType == DataOperationType.Add &&
                    dataRowOp.DataOperationType == DataOperationType.Add)
                {
                    // Nothing to do, can't insert the same row twice.
                    return success;
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Add &&
                        dataRowOp.DataOperationType == DataOperationType.Modify)
                {
                    // Replace the insert with and insert + update (since this new one has new data).
                    this.RemoveDataRowOperation(storedRowOp.DataRowKeys);
                    dataRowOp.DataOperationType = DataOperationType.Add; // so it inserts the sent values instead of db values
                    // This new row op will be processed normally.
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Add &&
                        dataRowOp.DataOperationType == DataOperationType.Delete)
                {
                    //Remove the both since they will then be undone.
                    this.RemoveDataRowOperation(storedRowOp.DataRowKeys);
                    // The stored insert is removed and the delete is never stored, so this update
                    // no longer touches the row at all.
                    return success;
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Modify &&
                        dataRowOp.DataOperationType == DataOperationType.Add)
                {
                    // Nothing to do, can't insert the same row twice.
                    return success;
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Modify &&
                        dataRowOp.DataOperationType == DataOperationType.Modify)
                {
                    // Remove the previous update and add the new one, because only the last update can take effect.
                    this.RemoveDataRowOperation(storedRowOp.DataRowKeys);
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Modify &&
                        dataRowOp.DataOperationType == DataOperationType.Delete)
                {
                    // Remove the update and add the delete because only the delete will take effect and
                    // dont want the timeserver updading.
                    this.RemoveDataRowOperation(storedRowOp.DataRowKeys);
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Delete &&
                        dataRowOp.DataOperationType == DataOperationType.Add)
                {
                    // The insert undoes the delete, except for business hours where the insert is kept.
                    this.RemoveDataRowOperation(storedRowOp.DataRowKeys);
                    if (storedRowOp.DataTableName != "tblScheduleBusinessHours")
                    {
                        // For business-hours rows this branch falls through, and the insert is
                        // then added to the lookup in place of the removed delete.
                        return success;
                    }
                    // The row still exists in the database under this key, so the insert is sent
                    // as an update of that row.
                    dataRowOp.DataOperationType = DataOperationType.Modify;
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Delete &&
                        dataRowOp.DataOperationType == DataOperationType.Modify)
                {
                    //cant update a row that will then be deleted; relation rows drop the delete too.
                    if (storedRowOp.DataTableName == "tblScheduleShiftTypeRelation" ||
                        storedRowOp.DataTableName == "tblShiftTypeBreakTypeRelation" ||
                        storedRowOp.DataTableName == "tblShiftTypeJobTypeRelation" ||
                        storedRowOp.DataTableName == "tblJobTypeSkillTypeRelation")
                    {
                        this.RemoveDataRowOperation(storedRowOp.DataRowKeys);
                    }
                    // The update is never stored. For relation tables the delete is gone as well,
                    // so this update leaves the row untouched; for other tables the delete still
                    // stands.
                    return success;
                }
                else if (storedRowOp.DataOperationType == DataOperationType.Delete &&
                        dataRowOp.DataOperationType == DataOperationType.Delete)
                {
                    // Nothing to do, can't delete the same row twice.
                    return success;
                }
            }
            
            // Reached only when no operation was stored for this key or the stored one was removed
            // above, so the key is free; Dictionary.Add would throw on a duplicate key.
            this.m_dataRowOpLookup.Add(dataRowOp.DataRowKeys, dataRowOp);
            // Deletes are not indexed, so deleted events are never returned by
            // GetEmployeesPrimaryTimeEventOperations or GetEmbeddedTimeEventOperations.
            if (dataRowOp is PrimaryTimeEventOperation && dataRowOp.DataOperationType != DataOperationType.Delete)
            {
                PrimaryTimeEventOperation timeEventOp = dataRowOp as PrimaryTimeEventOperation;
                // Add this PrimaryTimeEventOperation to the tree because it needs to be accounted for during
                // collison detection and should not be sent to the client code.
                Dictionary<DateTime, List<PrimaryTimeEventOperation>> empTimeEvents;
                if (this.m_primaryTimeEventLookup.ContainsKey(timeEventOp.EmployeeID))
                {
                    empTimeEvents = this.m_primaryTimeEventLookup[timeEventOp.EmployeeID];
                }
                else
                {
                    empTimeEvents = new Dictionary<DateTime, List<PrimaryTimeEventOperation>>();
                    this.m_primaryTimeEventLookup.Add(timeEventOp.EmployeeID, empTimeEvents);
                }

                List<PrimaryTimeEventOperation> timeEvents;
                // Events are bucketed only by the calendar day of their start, so an event from
                // 22:00 to 02:00 sits in the first day's bucket.
                // GetEmployeesPrimaryTimeEventOperations also reads the neighbouring days'
                // buckets, so the event is still found from the day it ends on.
                DateTime timeEventDate = timeEventOp.StartDateTime.Date;
                if (empTimeEvents.ContainsKey(timeEventDate))
                {
                    timeEvents = empTimeEvents[timeEventDate];
                }
                else
                {
                    timeEvents = new List<PrimaryTimeEventOperation>();
                    empTimeEvents.Add(timeEventDate, timeEvents);
                }

                timeEvents.Add(timeEventOp);
            }
            else if (dataRowOp is EmbeddedTimeEventOperation && dataRowOp.DataOperationType != DataOperationType.Delete)
            {
                EmbeddedTimeEventOperation timeEventOp = dataRowOp as EmbeddedTimeEventOperation;
                // Add this EmbeddedTimeEventOperation to the tree because it needs to be accounted for during
                // collison detection and should not be sent to the client code.
                List<EmbeddedTimeEventOperation> timeEvents;
                if (this.m_embeddedTimeEventLookup.ContainsKey(timeEventOp.ParentShiftID))
                {
                    timeEvents = this.m_embeddedTimeEventLookup[timeEventOp.ParentShiftID];
                }
                else
                {
                    timeEvents = new List<EmbeddedTimeEventOperation>();
                    this.m_embeddedTimeEventLookup.Add(timeEventOp.ParentShiftID, timeEvents);
                }
                timeEvents.Add(timeEventOp);
            }
            else if (dataRowOp.DataTableName == "tblScheduleBusinessHours")
            {
                // Get Business Hours change info.
                Guid scheduleID = (Guid)dataRowOp.DataRowKeys[0];
                // The first part of the row key is cast to Guid and used as the schedule id; a
                // first part that is not a Guid throws InvalidCastException. A stored null list is
                // replaced so that the Add below has a list to append to.
                if (m_schedulesWithBusinessHoursChanges.ContainsKey(scheduleID))
                {
                    if (m_schedulesWithBusinessHoursChanges[scheduleID] == null)
                    {
                        m_schedulesWithBusinessHoursChanges[scheduleID] = new List<DataRowOperation>();
                    }
                }
                else
                {
                    m_schedulesWithBusinessHoursChanges.Add(scheduleID, new List<DataRowOperation>());
                }
                m_schedulesWithBusinessHoursChanges[scheduleID].Add(dataRowOp);
            }

            // Now add the special cases keys.
            if (specialCaseKeys != null)
            {
                // Duplicate keys, whether within the array or across calls, are ignored. Keys are
                // recorded only when the operation itself is stored, and they stay even if that
                // operation is later removed.
                foreach (DataRowKey dataKey in specialCaseKeys)
                {
                    if (!this.m_specialCasesKeyLookup.ContainsKey(dataKey))
                    {
                        this.m_specialCasesKeyLookup.Add(dataKey, null);
                    }
                }
            }

            success = true;
            return success;
        }
        /// <summary>
        /// Gets the DataRowOperation in this data update that contains the parameterized DataRowKey, if none
        /// exists, null is returned.
        /// </summary>
        /// <param name="key">The key of the DataRow to return the DataRowOperation from.</param>
        /// <returns></returns>
        public DataRowOperation GetDataRowOperation(Object key)
        {
            // A raw key value is wrapped in a new DataRowKey, so whether it finds a stored entry
            // depends on how DataRowKey implements equality.
            if (key is DataRowKey)
                return GetDataRowOperation(key as DataRowKey);
            else
                return GetDataRowOperation(new DataRowKey(key));
        }
        /// <summary>
        /// Returns null rather than throwing when the key is absent; AddDataRowOperation relies on
        /// that null to recognise the first operation on a row.
        /// </summary>
        public DataRowOperation GetDataRowOperation(DataRowKey datakey)
        {
            if (this.m_dataRowOpLookup.ContainsKey(datakey))
            {
                return this.m_dataRowOpLookup[datakey];
            }
            return null;
        }
        /// <summary>
        /// Removes the DataRowOperation with the parameterized DataRowKey.
        /// </summary>
        /// <param name="datakey">The key to the DataRowOperation to remove.</param>
        public void RemoveDataRowOperation(DataRowKey datakey)
        {
            // A key that is not present is ignored.
            if (this.m_dataRowOpLookup.ContainsKey(datakey))
            {
                // The stored operation, not the caller's object, decides which side index gets
                // cleaned.
                DataRowOperation rowOp = m_dataRowOpLookup[datakey];
                this.m_dataRowOpLookup.Remove(datakey);
                // The row's conflict entry is dropped as well, so HasConflicts can turn false
                // after a removal.
                if (m_conflictDataRowOpsLookup.ContainsKey(datakey))
                {
                    m_conflictDataRowOpsLookup.Remove(datakey);
                }
                // Uses the same filters as AddDataRowOperation, so it only looks up buckets that
                // were created for this operation. This assumes its EmployeeID and StartDateTime
                // have not changed since it was added.
                if (rowOp is PrimaryTimeEventOperation && rowOp.DataOperationType != DataOperationType.Delete)
                {
                    PrimaryTimeEventOperation timeEventOp = rowOp as PrimaryTimeEventOperation;
                    // Empty employee and date buckets are left in place; the query methods handle
                    // empty lists. Business-hours entries are removed from their schedule's list
                    // below.
                    this.m_primaryTimeEventLookup[timeEventOp.EmployeeID][timeEventOp.StartDateTime.Date].Remove(timeEventOp);
                }
                else if (rowOp is EmbeddedTimeEventOperation && rowOp.DataOperationType != DataOperationType.Delete)
                {
                    EmbeddedTimeEventOperation timeEventOp = rowOp as EmbeddedTimeEventOperation;
                    this.m_embeddedTimeEventLookup[timeEventOp.ParentShiftID].Remove(timeEventOp);
                }
                else if (rowOp.DataTableName == "tblScheduleBusinessHours")
                {
                    Guid scheduleID = (Guid)rowOp.DataRowKeys[0];
                    if (m_schedulesWithBusinessHoursChanges.ContainsKey(scheduleID) && m_schedulesWithBusinessHoursChanges[scheduleID] != null)
                    {
                        m_schedulesWithBusinessHoursChanges[scheduleID].Remove(rowOp);
                    }
                }
            }
        }
        /// <summary>
        /// The date must be a midnight value to match the bucket keys; a value with a time-of-day
        /// part matches nothing. Results come from that day, then the next day, then the previous
        /// day, as a new array that is empty if nothing matches. Example: for day D, a shift filed
        /// under D-1 that runs past midnight is included.
        /// </summary>
        public PrimaryTimeEventOperation[] GetEmployeesPrimaryTimeEventOperations(Guid employeeID, DateTime date)
        {
            List<PrimaryTimeEventOperation> returnList = new List<PrimaryTimeEventOperation>();
            if (this.m_primaryTimeEventLookup.ContainsKey(employeeID) &&
                    this.m_primaryTimeEventLookup[employeeID].ContainsKey(date))
            {
                foreach (PrimaryTimeEventOperation timeEventOp in m_primaryTimeEventLookup[employeeID][date])
                {
                    returnList.Add(timeEventOp);
                }
            }
            if (this.m_primaryTimeEventLookup.ContainsKey(employeeID) &&
                    this.m_primaryTimeEventLookup[employeeID].ContainsKey(date.AddDays(1)))
            {
                foreach (PrimaryTimeEventOperation timeEventOp in m_primaryTimeEventLookup[employeeID][date.AddDays(1)])
                {
                    returnList.Add(timeEventOp);
                }
            }
            if (this.m_primaryTimeEventLookup.ContainsKey(employeeID) &&
                this.m_primaryTimeEventLookup[employeeID].ContainsKey(date.AddDays(-1)))
            {
                foreach (PrimaryTimeEventOperation timeEventOp in m_primaryTimeEventLookup[employeeID][date.AddDays(-1)])
                {
                    returnList.Add(timeEventOp);
                }
            }
            return returnList.ToArray();
        }
        /// <summary>
        /// Returns null if the shift never had a non-delete embedded operation, but an empty array
        /// if it had some and all were removed, so callers must handle both results.
        /// </summary>
        public EmbeddedTimeEventOperation[] GetEmbeddedTimeEventOperations(Guid parentShiftID)
        {
            if (this.m_embeddedTimeEventLookup.ContainsKey(parentShiftID))
            {
                return m_embeddedTimeEventLookup[parentShiftID].ToArray();
            }
            return null;
        }
        /// <summary>
        /// True as soon as one of the schedule's business-hours operations is not marked as a
        /// conflict; false for an unknown schedule or when every operation is marked.
        /// </summary>
        public bool BusinessHoursChanged(Guid schedID)
        {
            bool businessHoursChanged = false;
            if (m_schedulesWithBusinessHoursChanges.ContainsKey(schedID))
            {
                foreach (DataRowOperation dataRowOp in m_schedulesWithBusinessHoursChanges[schedID])
                {
                    if (!dataRowOp.IsConflict)
                    {
                        businessHoursChanged = true;
                        break;
                    }
                }
            }
            return businessHoursChanged;
        }
        /// <summary>
        /// Marks every business-hours operation of the schedule, including any already marked, and
        /// registers each with Dictionary.Add, which throws if that row key is already a conflict.
        /// Unlike MarkConflict, this does not roll back the rest of the update.
        /// </summary>
        public void MarkBusinessHoursConflicts(Guid schedID)
        {
            if (m_schedulesWithBusinessHoursChanges.ContainsKey(schedID))
            {
                foreach (DataRowOperation dataRowOp in m_schedulesWithBusinessHoursChanges[schedID])
                {
                    dataRowOp.MarkAsConflict(ConflictType.BusinessHoursChangedInRecalc);
                    this.m_conflictDataRowOpsLookup.Add(dataRowOp.DataRowKeys, dataRowOp);
                }
            }
        }
        /// <summary>
        /// Applies the BusinessHoursChanged test to each schedule. Schedules whose list is null,
        /// empty or made up only of conflicts are left out.
        /// </summary>
        public Guid[] GetSchedulesWithBusinessHoursChanges()
        {
            List<Guid> schedList = new List<Guid>();
            foreach (Guid schedID in m_schedulesWithBusinessHoursChanges.Keys)
            {
                if (m_schedulesWithBusinessHoursChanges[schedID] != null)
                {
                    foreach (DataRowOperation dataRowOp in m_schedulesWithBusinessHoursChanges[schedID])
                    {
                        if (!dataRowOp.IsConflict)
                        {
                            schedList.Add(schedID);
                            break; // Break from and check the next schedID
                        }
                    }
                }
            }
            return schedList.ToArray();
        }
        /// <summary>
        /// Determines wether this data update contains the DataRowKey of the special cases deletes key.
        /// </summary>
        /// <param name="key">The key to determine if this data update contains it.</param>
        /// <returns></returns>
        public bool ContainsSpecialCaseKey(DataRowKey key)
        {
            // Tests membership in the set filled by AddDataRowOperation.
            return (m_specialCasesKeyLookup != null && m_specialCasesKeyLookup.ContainsKey(key));
        }
        #endregion

        #region Conflict methods
        /// <summary>
        /// Implemented by subclasses; this class supplies only the marking helpers below and the
        /// lookups they fill.
        /// </summary>
        public abstract void MarkConflicts(DataUpdate update);
        public abstract DataRowOperation[] GetParentOperations(DataRowOperation operation);
        /// <summary>
        /// Registers an operation that is already marked. For dbUpdate and dbUpdateSpecialCases,
        /// one conflict fails the whole update: every other unmarked operation is marked
        /// RolledBackInUpdate and registered as well. Example: with operations A, B and C,
        /// MarkConflict on B gives B its own type, marks A and C as RolledBackInUpdate, and leaves
        /// 3 conflict entries. Other update types record only the one operation. Dictionary.Add
        /// throws if the key is already a conflict.
        /// </summary>
        protected void addDataRowOperationConflict(DataRowOperation operation)
        {
            m_conflictDataRowOpsLookup.Add(operation.DataRowKeys, operation);
            if (this.m_updateType == DataUpdateType.dbUpdate ||
                    this.m_updateType == DataUpdateType.dbUpdateSpecialCases)
            {
                // Make all other ops that arent conflicts, conflicts also signifying rollback.
                foreach (DataRowOperation rowOp in this.DataRowOperations)
                {
                    // Skips the operation just registered (by reference) and any operation marked
                    // earlier, so those keep their own ConflictType and are not added twice.
                    if (!rowOp.IsConflict && rowOp != operation)
                    {
                        rowOp.MarkAsConflict(ConflictType.RolledBackInUpdate);
                        m_conflictDataRowOpsLookup.Add(rowOp.DataRowKeys, rowOp);
                    }
                }
            }
        }
        /// <summary>
        /// Checks to see if the given PrimaryTimeEvent id is contained in the lookup table for cascading,
        /// and/or mass deletes.
        /// </summary>
        /// <param name="timeEventID">The ID to look for.</param>
        /// <returns>True if contains.  False Otherwise.</returns>
        internal bool containsCascadingOrMassPrimaryDeleteID(Guid timeEventID)
        {
            // Looks the id up in the set, which may be a dictionary the caller passed to the
            // constructor.
            return (this.m_cascadingOrMassPrimaryDeletesLookup.ContainsKey(timeEventID));
        }
        /// <summary>
        /// Checks to see if the given EmbeddedTimeEvent id is contained in the lookup table for cascading,
        /// and/or mass deletes.
        /// </summary>
        /// <param name="timeEventID">The EmbeddedTimeEvent ID to look for.</param>
        /// <returns>True if contains.  False Otherwise.</returns>
        internal bool containsCascadingOrMassEmbeddedDeleteID(Guid timeEventID)
        {
            return (this.m_cascadingOrMassEmbeddedDeletesLookup.ContainsKey(timeEventID));
        }
        /// <summary>
        /// Adding an id twice has no effect. When the constructor stored a caller's dictionary, the
        /// id is added to that dictionary too.
        /// </summary>
        public void AddCascadingPrimaryDeleteID(Guid id)
        {
            if (!this.m_cascadingOrMassPrimaryDeletesLookup.ContainsKey(id))
                this.m_cascadingOrMassPrimaryDeletesLookup.Add(id, null);
        }
        public void AddCascadingEmbeddedDeleteID(Guid id)
        {
            if (!this.m_cascadingOrMassEmbeddedDeletesLookup.ContainsKey(id))
                this.m_cascadingOrMassEmbeddedDeletesLookup.Add(id, null);
        }
        /// <summary>
        /// Sets the conflict type on the operation first, then registers it; for database updates
        /// this also rolls back all other unmarked operations.
        /// </summary>
        public void MarkConflict(ConflictType conflictType, DataRowOperation operation)
        {
            operation.MarkAsConflict(conflictType);
            addDataRowOperationConflict(operation);
        }
        /// <summary>
        /// Clears only this operation. Operations marked RolledBackInUpdate because of it stay
        /// marked, and a key that is not registered is ignored by Remove.
        /// </summary>
        public void UnMarkConflict(DataRowOperation operation)
        {
            operation.UnMarkAsConflict();
            this.m_conflictDataRowOpsLookup.Remove(operation.DataRowKeys);
        }
        #endregion

        #region toString()
        /// <summary>
        /// Builds a multi-line diagnostic text. The indent string is reassigned as the output
        /// nests, one tab per level, and is reset after each section. The primary time-event index
        /// and the main lookup are listed in detail; most other lookups print only their size.
        /// </summary>
        public string GetDataUpdateString()
        {
            StringBuilder sb = new StringBuilder();
            string indent = Environment.NewLine + "\t";
            sb.Append(indent).Append("**DataUpdate info**");
            sb.Append(indent).Append("m_ID: "   ).Append(m_ID);
            sb.Append(indent).Append("m_updateType: "   ).Append(m_updateType);
            sb.Append(indent).Append("m_clientID: "   ).Append(m_clientID);
            sb.Append(indent).Append("m_clientName: "   ).Append( m_clientName);
            sb.Append(indent).Append("m_clientRequestTime: "   ).Append(m_clientRequestTime);

            if (m_primaryTimeEventLookup != null) {
                sb.Append(indent).Append("m_primaryTimeEventLookup:  size=").Append(m_primaryTimeEventLookup.Count);
                foreach (KeyValuePair<Guid, Dictionary<DateTime, List<PrimaryTimeEventOperation>>> dateLookup in m_primaryTimeEventLookup) {
                    sb.Append(indent).Append("GUID: ").Append(dateLookup.Key);
                    Dictionary<DateTime, List<PrimaryTimeEventOperation>> map2 = dateLookup.Value;
                    indent = Environment.NewLine + "\t\t";
                    foreach (KeyValuePair<DateTime, List<PrimaryTimeEventOperation>> dateMap2 in map2) {
                        sb.Append(indent).Append("DateTime key: + ").Append(dateMap2.Key);
                        List<PrimaryTimeEventOperation> timeEventOpList = dateMap2.Value;
                        // Each operation in a day bucket is written on one line, three tabs deep.
                        indent = Environment.NewLine + "\t\t\t";
                        foreach (PrimaryTimeEventOperation pteo in timeEventOpList) {
                            sb.Append(indent).Append("[TimeEventID=").Append(pteo.TimeEventID).Append("]");
                            sb.Append("[StartDateTime=").Append(pteo.StartDateTime).Append("]");
                            sb.Append("[EndDateTime=").Append(pteo.EndDateTime).Append("]");
                            sb.Append("[EmployeeID").Append(pteo.EmployeeID).Append("]");
                            sb.Append("[RecurrenceID").Append(pteo.RecurrenceID).Append("]");
                            sb.Append("[EventType=").Append(pteo.EventType).Append("]");
                            sb.Append("[ScheduleID=").Append(pteo.ScheduleID).Append("]");
                            sb.Append("[IsLocked=").Append(pteo.IsLocked).Append("]");
                            sb.Append("[IsInactive=").Append(pteo.IsInactive).Append("]");
                        }
                        indent = Environment.NewLine + "\t\t";
                    }
                    indent = Environment.NewLine + "\t";
                }
            }
            else 
            {
                sb.Append(indent).Append("m_primaryTimeEventLookup: null" );
            }
            if (m_dataRowOpLookup != null) {
                sb.Append(indent).Append("m_dataRowOpLookup:  size=").Append(m_dataRowOpLookup.Count);
                indent = Environment.NewLine + "\t\t";
                foreach (KeyValuePair<DataRowKey, DataRowOperation> map in m_dataRowOpLookup) {
                    DataRowOperation rowOp = map.Value;
                    // Each row operation is written as bracketed fields, followed by its row key
                    // parts, parent keys and special-case keys on the lines below.
                    sb.Append(indent).Append("[DataTableName=").Append(rowOp.DataTableName).Append("]");
                    sb.Append("[DataOperationType=").Append(rowOp.DataOperationType).Append("]");
                    sb.Append("[IsChildRow=").Append(rowOp.IsChildRow).Append("]");
                    sb.Append("[IsConflict=").Append(rowOp.IsConflict).Append("]");
                    sb.Append("[ConflictType=").Append(rowOp.ConflictType).Append("]");
                    indent = Environment.NewLine + "\t\t\t";
                        if (rowOp.DataRowKeys != null) {
                            indent = Environment.NewLine + "\t\t";
                            if (rowOp.DataRowKeys.Keys != null) {
                                sb.Append(indent).Append("rowOp.DataRowKeys length = ").Append(rowOp.DataRowKeys.Length).Append(" data = {");
                                for (int i = 0; i < rowOp.DataRowKeys.Length; i++) {
                                    sb.Append("[").Append(rowOp.DataRowKeys.Keys[i]).Append("]");
                                }
                                sb.Append("}");
                            } else  {
                                sb.Append(indent).Append("rowOp.DataRowKeys.Keys: null");
                            }
                        } else {
                            sb.Append(indent).Append("rowOp.DataRowKeys: null");
                        }
                        indent = Environment.NewLine + "\t\t";
                        if (rowOp.ParentRowKeys != null) {
                            sb.Append(indent).Append("rowOp.ParentRowKeys.Length: ").Append(rowOp.ParentRowKeys.Length); 
                            indent = Environment.NewLine + "\t\t";
                            for (int i = 0; i < rowOp.ParentRowKeys.Length; i++) {
                                sb.Append(indent).Append("rowOp.ParentRowKeys[").Append(i).Append("] = {");
                                if (rowOp.ParentRowKeys[i] != null) {
                                    foreach (Object keyObj in rowOp.ParentRowKeys[i].Keys) {
                                        sb.Append("[").Append(keyObj).Append("]");
                                    }
                                }
                                sb.Append("}");
                            }
                            indent = Environment.NewLine + "\t";
                        } else {
                            sb.Append(indent).Append("rowOp.ParentRowKeys: null");
                        }
                        if (rowOp.SpecialCaseKeys != null) {
                            sb.Append(indent).Append("rowOp.SpecialCaseKeys.Length: ").Append(rowOp.SpecialCaseKeys.Length);
                            indent = Environment.NewLine + "\t\t";
                            for (int i = 0; i < rowOp.SpecialCaseKeys.Length; i++) {
                                sb.Append(indent).Append("rowOp.SpecialCaseKeys[").Append(i).Append("] = {");
                                if (rowOp.SpecialCaseKeys[i] != null) {
                                    foreach (Object keyObj in rowOp.SpecialCaseKeys[i].Keys) {
                                        sb.Append("[").Append(keyObj).Append("]");
                                    }
                                }
                                sb.Append("}");
                            }
                            indent = Environment.NewLine + "\t";
                        } else {
                            sb.Append(indent).Append("rowOp.SpecialCaseKeys: null");
                        }
                }
                indent = Environment.NewLine + "\t";
            } else {
                sb.Append(indent).Append("m_dataRowOpLookup: null");
            }

            if (m_embeddedTimeEventLookup != null) {
                sb.Append(indent).Append("m_embeddedTimeEventLookup:  size=").Append(m_embeddedTimeEventLookup.Count);
                indent = Environment.NewLine+ "\t\t";
                foreach (KeyValuePair<Guid, List<EmbeddedTimeEventOperation>> embMap in m_embeddedTimeEventLookup) {
                    sb.Append(indent).Append(embMap.Key).Append(",").Append(embMap.Value);
                }
                indent = Environment.NewLine + "\t";
            } else {
                sb.Append(indent).Append("m_embeddedTimeEventLookup: null");
            }
            if (m_schedulesWithBusinessHoursChanges != null) {
                sb.Append(indent).Append("m_schedulesWithBusinessHoursChanges:  size=").Append(m_schedulesWithBusinessHoursChanges.Count);
            } else {
                sb.Append(indent).Append("m_schedulesWithBusinessHoursChanges: null");
            }
            if (m_conflictDataRowOpsLookup != null) {
                sb.Append(indent).Append("m_conflictDataRowOpsLookup:  size=").Append(m_conflictDataRowOpsLookup.Count);
            } else {
                sb.Append(indent).Append("m_conflictDataRowOpsLookup: null");
            }
            if (m_specialCasesKeyLookup != null) {
                 sb.Append(indent).Append("m_specialCasesKeyLookup:  size=").Append(m_specialCasesKeyLookup.Count);
            } else {
                sb.Append(indent).Append("m_specialCasesKeyLookup: null");
            }
            if (m_cascadingOrMassPrimaryDeletesLookup != null) {
                sb.Append(indent).Append(" m_cascadingOrMassPrimaryDeletesLookup:  size=").Append(m_cascadingOrMassPrimaryDeletesLookup.Count);
            } else {
                sb.Append(indent).Append(" m_cascadingOrMassPrimaryDeletesLookup: null");
            }

            return sb.ToString();
        }
        #endregion
    }
}
