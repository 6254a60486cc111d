/*
 * Applies one pending change to a row of the in-memory scheduling dataset (an add, modify or
 * delete) to the database, then accepts or rejects that row's changes so the local copy matches
 * what was stored. updateDatabase is the entry point: it sends primary time events, embedded time
 * events and recurrence rows to their own handlers, and handles every other table itself. Each
 * handler either writes at once through RemoteDataAccessManager or, when m_bulkTransactions is
 * set, queues the write on that object. Deleted rows are taken from m_deletedDataRowLookup by
 * their keys and removed from it as they are processed. Shift-related changes also report time
 * spans to m_adherenceEngineMessage. Failures are logged with the operation and SQL error details,
 * then rethrown.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using System.Threading;
using System.Text;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using Aspose.Recurrence;

namespace jaltaRen.CCS.Data
{
    public static partial class ServerUpdateManager
    {
        /// <summary>
        /// Responsible for updating the database for the
        /// specified <see cref="DataRowOperation"/> based on
        /// the <see cref="DataOperationType"/> property.
        /// <paramref name="operation"/> must be well formed.
        /// </summary>
        /// <param name="operation">The operation to be updated in the database</param>
        private static void updateDatabase(DataRowOperation operation)
        {
            // Every branch, including the specialised handlers, runs inside this try, so any
            // failure is logged with the operation's details before it reaches the caller.
            try
            {
                // The type checks come before the table-name check, so a PrimaryTimeEventOperation
                // or EmbeddedTimeEventOperation is never routed by its table name. Every operation
                // that matches none of the three goes to the generic branch below.
                if (operation is PrimaryTimeEventOperation)
                    updateDatabasePrimaryTimeEvent(operation as PrimaryTimeEventOperation);
                else if (operation is EmbeddedTimeEventOperation)
                    updateDatabaseEmbeddedTimeEvent(operation as EmbeddedTimeEventOperation);
                else if (operation.DataTableName == SchedulingData.Instance.TimeEventData.tblRecurrence.TableName)
                    updateDatabaseRecurrenceRow(operation);
                else
                {
                    // Added support to send notifications when a schedule has changed.
                    EntityDataChange scheduleChange = null;

                    // Only these two tables produce a change notification. For the
                    // schedule-employee relation the employee ID is key index 1; for the schedule
                    // table the schedule ID is key index 0. The schedule table name is compared
                    // case-insensitively, while the relation table name must match exactly.
                    if (operation.DataTableName == SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.TableName)
                    {
                        // Added support to send notifications when a schedule has changed.
                        ConfigurationData.tblEmployeeRow empRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID((Guid)operation.DataRowKeys[1]);
                        // If the employee is not in the cached table, no notification is built,
                        // but the row is still written below.
                        if (empRow != null)
                            scheduleChange = new EntityDataChange(empRow.EmployeeID, empRow.FullName, EntityDataChangeType.AssignmentChanged,
                                "Employee", "jaltaRen.BusinessObjects.Employee", ClientRemoteMessenger.GetServerCurrentDateTime(),
                                m_loginUserName, Process.GetCurrentProcess().ProcessName, Process.GetCurrentProcess().Id, Environment.MachineName);
                    }
                    else if (operation.DataTableName.ToLower().Equals(SchedulingData.Instance.ConfigurationData.tblSchedule.TableName.ToLower()))
                    {
                        // Added support to send notifications when a schedule has changed.
                        ConfigurationData.tblScheduleRow schedRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID((Guid)operation.DataRowKeys[0]);
                        // As with the employee case, a schedule missing from the cache only
                        // suppresses the notification, not the write.
                        if (schedRow != null)
                            scheduleChange = new EntityDataChange(schedRow.ScheduleID, schedRow.DisplayName, EntityDataChangeType.AssignmentChanged,
                                "Schedule", "jaltaRen.BusinessObjects.Schedule", ClientRemoteMessenger.GetServerCurrentDateTime(),
                                m_loginUserName, Process.GetCurrentProcess().ProcessName, Process.GetCurrentProcess().Id, Environment.MachineName);
                    }

                    // The three operation-type checks are separate ifs rather than an else-if
                    // chain, but an operation carries a single DataOperationType, so only one of
                    // them runs.
                    if (operation.DataOperationType == DataOperationType.Add)
                    {
                        // The one-argument overload at the end of this class discards the resolved
                        // keys and table, so only the row is used here.
                        DataRow addRow = getDataRowFromOperation(operation);

                        // For an Added row, ADO.NET's RejectChanges removes the row from its
                        // table, so a conflicting add leaves no trace in the local dataset and
                        // nothing is sent to the database.
                        if (operation.IsConflict)
                            addRow.RejectChanges(); // rather than delete the row just reject the changes
                        else
                        {
                            // Commit new data to the database
                            RemoteDataAccessManager.AddDatabaseRow(addRow);
                            // AcceptChanges is skipped when the row ended up detached during the
                            // add. Only a row still in its table is moved to the Unchanged state.
                            if (addRow.RowState != DataRowState.Detached)   // Only accept changes if they're applied.
                                addRow.AcceptChanges();
                        }
                    }

                    if (operation.DataOperationType == DataOperationType.Modify)
                    {
                        // On a conflict, RejectChanges restores the row's Original values, which
                        // discards the local edit.
                        DataRow modifyRow = getDataRowFromOperation(operation);

                        if (operation.IsConflict)
                        {
                            modifyRow.RejectChanges(); // rather than delete the row just reject the changes
                            // For an availability follow-up update, a conflict rolls back every
                            // pending change in both availability tables, not just this row.
                            // Related edits made in the same follow-up therefore do not survive on
                            // their own.
                            if (m_currentUpdate.UpdateType == DataUpdateType.AvailabilityRequestFollowUp)
                            {
                                SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.RejectChanges();
                                SchedulingData.Instance.TimeEventData.tblEmployeeAvailabilityRequestPeriods.RejectChanges();
                            }
                        }
                        else
                        {
                            // Commit new data to the database
                            RemoteDataAccessManager.UpdateDatabaseRow(modifyRow);
                            // Accepting after a successful write makes the current values the new
                            // Original ones, so the same edit is not seen as pending again. If
                            // UpdateDatabaseRow throws, this line is not reached and the row stays
                            // Modified.
                            modifyRow.AcceptChanges();
                            if (m_currentUpdate.UpdateType == DataUpdateType.AvailabilityRequestFollowUp)
                            {
                                // The availability request is completed only after this row's
                                // write and accept succeed.
                                RemoteDataAccessManager.CompleteAvailabilityRequest(m_currentUpdate.AvailabilityRequestEmployeeID);
                            }
                        }
                    }

                    // Deleted rows are looked up in m_deletedDataRowLookup by DataRowKeys. The
                    // entry is removed before the database call, so it is consumed even if the
                    // delete then fails.
                    if (operation.DataOperationType == DataOperationType.Delete)
                    {
                        // Get the appropriate row from the deleted lookup table
                        DataRow deleteRow = m_deletedDataRowLookup[operation.DataRowKeys];
                        m_deletedDataRowLookup.Remove(operation.DataRowKeys);

                        // The conflict path passes the row to handleDeleteOperationConflict and
                        // makes no database call for it.
                        if (operation.IsConflict)
                        {
                            // Reconcile conflict that occured while trying to delete the row
                            handleDeleteOperationConflict(operation, deleteRow);
                        }
                        else
                        {
                            // Commit new data to the database
                            RemoteDataAccessManager.DeleteDatabaseRow(deleteRow);
                            // For a row in the Deleted state, AcceptChanges detaches it from its
                            // table for good.
                            deleteRow.AcceptChanges();
                        }
                    }

                    #region Send notifications for any schedule changes.
                    // This point is reached only when the add, modify or delete branch finished
                    // without an exception, so a failed write sends no notification. Conflict
                    // paths still reach it, so a rejected change to these tables still notifies.
                    if (scheduleChange != null)
                        jaltaRen.Configuration.BusinessObjects.Enterprise.NotifyEntityChanged(scheduleChange);
                    #endregion Send notifications for any schedule changes.
                }
            }
            catch (SqlException sqlEx)
            {
                // SQL errors get the full SqlException dump first, then the operation details. The
                // general branch below logs the operation details and the stack trace instead.
                string logMessage = "ServerUpdateManager updateDatabase SqlException";
                logMessage += getSqlExceptionString(sqlEx);
                logMessage += getDataRowOperationString(operation);
                // Add a more verbose error message to this trace
                Logger.Log(Level.ERROR, logMessage);
                // The bare throw that follows rethrows the original exception with its stack trace
                // intact.
                Thread.Sleep(100); // Give the logger thread a little time to do its thing
                throw;
            }
            catch (Exception ex)
            {
                // Any exception other than SqlException lands here, including those raised inside
                // the time event and recurrence handlers.
                string logMessage = "ServerUpdateManager updateDatabase Exception";
                logMessage += getDataRowOperationString(operation);
                logMessage += ex.StackTrace;
                // Add a more verbose error message to this trace
                Logger.Log(Level.ERROR, logMessage);
                Thread.Sleep(100); // Give the logger thread a little time to do its thing
                throw;
            }
        }

        /// <summary>
        /// Builds a multi-line, tab-indented dump of the operation for the error log. A null
        /// operation gives only the header and "operation: null", so this can run on whatever
        /// argument the failing call received.
        /// </summary>
        private static string getDataRowOperationString(DataRowOperation operation)
        {
            StringBuilder stringBuilder = new StringBuilder();     

            // Linebreak sets the indent level. It is deepened before nested items are written and
            // restored to one tab afterwards, so later top-level fields line up again.
            String Linebreak = Environment.NewLine + "\t";
            stringBuilder.Append(Linebreak).Append("**DataRowOperation info**");

            if (operation != null)
            {
                stringBuilder.Append(Linebreak).Append("DataTableName: ").Append(operation.DataTableName);
                stringBuilder.Append(Linebreak).Append("DataOperationType: ").Append(operation.DataOperationType);
                if (operation.DataRowKeys != null)
                {
                    // The loop below uses DataRowKeys.Length as its bound and casts Keys to
                    // object[]. With two keys it writes "operation.DataRowKeys.Keys[0] == ..." and
                    // "[1] == ..." at two tabs. A null key element prints as an empty value.
                    stringBuilder.Append(Linebreak + "operation.DataRowKeys.Length: " + operation.DataRowKeys.Length);
                    Linebreak = Environment.NewLine + "\t\t";
                    if (operation.DataRowKeys.Keys != null)
                    {
                        for(int i=0;i<operation.DataRowKeys.Length;i++)
                            stringBuilder.Append(Linebreak + "operation.DataRowKeys.Keys[" + i.ToString() + "] == " + ((object[])operation.DataRowKeys.Keys)[i]?.ToString());
                    }
                    Linebreak = Environment.NewLine + "\t";
                }
                else
                {
                    stringBuilder.Append(Linebreak).Append("operation.DataRowKeys: null");
                }
                if (operation.ParentRowKeys != null)
                {
                    // Each parent key set gets a header line at two tabs, and its individual key
                    // values follow at three tabs. A null entry prints only its header.
                    stringBuilder.Append(Linebreak).Append("operation.ParentRowKeys.Length: ").Append(operation.ParentRowKeys.Length);
                    Linebreak = Environment.NewLine + "\t\t";
                    for (int i = 0; i < operation.ParentRowKeys.Length; i++)
                    {
                        stringBuilder.Append(Linebreak).Append("operation.ParentRowKeys[").Append(i).Append("]  ");
                        Linebreak = Environment.NewLine + "\t\t\t";
                        if (operation.ParentRowKeys[i] != null)
                        {
                            foreach (object keyParent in (object[])operation.ParentRowKeys[i].Keys)
                                stringBuilder.Append(Linebreak).Append(keyParent);
                        }
                        Linebreak = Environment.NewLine + "\t\t";
                    }
                    Linebreak = Environment.NewLine + "\t";
                }
                else
                {
                    stringBuilder.Append(Linebreak).Append("operation.ParentRowKeys: null");
                }

                if (operation.SpecialCaseKeys != null)
                {
                    // The header gives the count of special-case key sets. Each set's line also
                    // appends the key object itself before its individual values, which are
                    // indented one level deeper.
                    stringBuilder.Append(Linebreak).Append("SpecialCaseKeys: ").Append(operation.SpecialCaseKeys.Length);
                    Linebreak = Environment.NewLine + "\t\t";
                    for (int i = 0; i < operation.SpecialCaseKeys.Length; i++)
                    {
                        stringBuilder.Append(Linebreak).Append("operation.SpecialCaseKeys[").Append(i).Append("]  ").Append(operation.SpecialCaseKeys[i]);
                        Linebreak = Environment.NewLine + "\t\t\t";
                        if (operation.SpecialCaseKeys[i] != null)
                        {
                            foreach (Object keySpecial in (object[])operation.SpecialCaseKeys[i].Keys)
                                stringBuilder.Append(Linebreak).Append(keySpecial);
                        }
                        Linebreak = Environment.NewLine + "\t\t";
                    }
                    Linebreak = Environment.NewLine + "\t";
                }
                else
                {
                    stringBuilder.Append(Linebreak).Append("SpecialCaseKeys: null");
                }

                // These three flags come last, so every operation dump ends with its conflict
                // state.
                stringBuilder.Append(Linebreak).Append("IsChildRow: ").Append(operation.IsChildRow);
                stringBuilder.Append(Linebreak).Append("IsConflict: ").Append(operation.IsConflict);
                stringBuilder.Append(Linebreak).Append("ConflictType: ").Append(operation.ConflictType);
            }
            else
            {
                stringBuilder.Append(Linebreak).Append("operation: null");
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Turns a SqlException into an indented text block: the top-level properties, then any
        /// Data entries at two tabs, then each SqlError in Errors. For example, an exception with
        /// two errors adds an "Errors:" line followed by "0:" and "1:", each with six fields.
        /// </summary>
        private static string getSqlExceptionString(SqlException ex)
        {
            // Identify any errors in the Error Collection of the Sql Exception
            StringBuilder stringBuilder = new StringBuilder();
            String strLinebreak = Environment.NewLine + "\t";
            stringBuilder.Append(strLinebreak).Append("**SqlException Info**");
            stringBuilder.Append(strLinebreak).Append("Server: ").Append(ex.Server);
            stringBuilder.Append(strLinebreak).Append("Message : ").Append(ex.Message);
            stringBuilder.Append(strLinebreak).Append("Class: ").Append(ex.Class);
            stringBuilder.Append(strLinebreak).Append("ErrorCode: ").Append(ex.ErrorCode);
            stringBuilder.Append(strLinebreak).Append("State: ").Append(ex.State);
            stringBuilder.Append(strLinebreak).Append("Number: ").Append(ex.Number);
            stringBuilder.Append(strLinebreak).Append("Source: ").Append(ex.Source);
            stringBuilder.Append(strLinebreak).Append("Procedure: ").Append(ex.Procedure);
            stringBuilder.Append(strLinebreak).Append("LineNumber: ").Append(ex.LineNumber);
            stringBuilder.Append(strLinebreak).Append("HelpLink: ").Append(ex.HelpLink);
            stringBuilder.Append(strLinebreak).Append("InnerException: ").Append(ex.InnerException);
            stringBuilder.Append(strLinebreak).Append("StackTrace: ").Append(Environment.NewLine).Append(ex.StackTrace);
            stringBuilder.Append(strLinebreak).Append("Data.Count: ").Append(ex.Data.Count);
            // The Data section is written only when there are entries. Each entry prints its key
            // via ToString and its value as given.
            if (ex.Data != null && ex.Data.Count > 0)
            {
                stringBuilder.Append(strLinebreak).Append("Data:");
                strLinebreak = Environment.NewLine + "\t\t";
                foreach (DictionaryEntry entry in ex.Data)
                {
                    stringBuilder.Append(strLinebreak).Append("Key: ").Append(entry.Key.ToString());
                    stringBuilder.Append("  Value: ").Append(entry.Value);
                }
                strLinebreak = Environment.NewLine + "\t";
            }
            // Each SqlError in the collection is written with its message, class, number, state,
            // procedure and line number, which can differ from the top-level values above.
            stringBuilder.Append(strLinebreak).Append("Errors.Count: ").Append(ex.Errors.Count);
            if (ex.Errors != null && ex.Errors.Count > 0)
            {
                stringBuilder.Append(strLinebreak).Append("Errors:");
                strLinebreak = Environment.NewLine + "\t\t";
                for (int i = 0; i < ex.Errors.Count; ++i)
                {
                    stringBuilder.Append(strLinebreak).Append(i).Append(":");
                    stringBuilder.Append(strLinebreak).Append("Message: ").Append(ex.Errors[i].Message);
                    stringBuilder.Append(strLinebreak).Append("Class: ").Append(ex.Errors[i].Class);
                    stringBuilder.Append(strLinebreak).Append("Number: ").Append(ex.Errors[i].Number);
                    stringBuilder.Append(strLinebreak).Append("State: ").Append(ex.Errors[i].State);
                    stringBuilder.Append(strLinebreak).Append("Procedure: ").Append(ex.Errors[i].Procedure);
                    stringBuilder.Append(strLinebreak).Append("LineNumber: ").Append(ex.Errors[i].LineNumber);
                }
                strLinebreak = Environment.NewLine + "\t";
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Handles primary time events. Timeoff and Shift events also have a child row that shares
        /// the same TimeEventID, and that child must be written, accepted or rejected with the
        /// primary. Add looks up the primary by operation.TimeEventID, while Modify uses
        /// DataRowKeys[0]. Each completed path returns at once. If the row is not found, the later
        /// type checks do not match, so the method does nothing.
        /// </summary>
        private static void updateDatabasePrimaryTimeEvent(PrimaryTimeEventOperation operation)
        {
            if (operation.DataOperationType == DataOperationType.Add)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(operation.TimeEventID);

                if (primaryRow != null)
                {
                    // For a conflicting add, the child row is rejected, and for a shift so are its
                    // still-Added embedded rows, so nothing of the new event is left locally.
                    if (operation.IsConflict)
                    {
                        // Reject the changes in both the Primary and appropriate child table
                        if (primaryRow.EventType == (int)EventType.Timeoff)
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.FindByTimeEventID((Guid)operation.DataRowKeys[0]).RejectChanges();
                        else if (primaryRow.EventType == (int)EventType.Shift)
                        {
                            // Reject the shift and any children
                            TimeEventData.tblShiftTimeEventRow row = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID((Guid)operation.DataRowKeys[0]);
                            TimeEventData.tblEmbeddedTimeEventRow[] embeddedRows = row.GettblEmbeddedTimeEventRows();
                            foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedRow in embeddedRows)
                            {
                                if (embeddedRow.RowState == DataRowState.Added)
                                {
                                    // Each Added embedded row is also marked as conflicting in
                                    // m_currentUpdate under its own keys. When its own operation
                                    // is processed it then takes the conflict path instead of
                                    // being written.
                                    m_currentUpdate.GetDataRowOperation(getDataRowKeys(embeddedRow)).MarkAsConflict(ConflictType.PrimaryTimeEventConflict);
                                    embeddedRow.RejectChanges();
                                }
                            }

                            row.RejectChanges();
                        }
                        primaryRow.RejectChanges(); // do this lastest so we dont ignore the child rows elsewhere

                        return;
                    }
                    else
                    {
                        // Unavailable time has no child row, so only the primary row is written
                        // and accepted.
                        if (primaryRow.EventType == (int)EventType.Unavailable)
                        {
                            // Commit new data to the database
                            if (m_bulkTransactions == null)
                                RemoteDataAccessManager.bulkCopyUnavailable(new TimeEventData.tblPrimaryTimeEventRow[] { primaryRow });
                            else
                                m_bulkTransactions.AddAddedUnavailable(primaryRow);

                            // AcceptChanges runs in both modes. In bulk mode the row is accepted
                            // before the queued write is actually sent.
                            primaryRow.AcceptChanges();
                            return; // Nothing else to do for Unavailable Time                           
                        }
                        else if (primaryRow.EventType == (int)EventType.Timeoff)
                        {
                            // The time-off child row is found under the same key as the primary
                            // row.
                            TimeEventData.tblTimeOffTimeEventRow timeoffRow = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.FindByTimeEventID((Guid)operation.DataRowKeys[0]);

                            // Commit new data to the database
                            if (m_bulkTransactions == null)
                                RemoteDataAccessManager.bulkCopyTimeoff(new TimeEventData.tblTimeOffTimeEventRow[] { timeoffRow });
                            else
                                m_bulkTransactions.AddAddedTimeoff(primaryRow);

                            primaryRow.AcceptChanges();
                            timeoffRow.AcceptChanges();
                            return;
                        }
                        else if (primaryRow.EventType == (int)EventType.Shift)
                        {
                            TimeEventData.tblShiftTimeEventRow shiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID((Guid)operation.DataRowKeys[0]);

                            // Commit new data to the database
                            if (m_bulkTransactions == null)
                                RemoteDataAccessManager.bulkCopyShift(new TimeEventData.tblShiftTimeEventRow[] { shiftRow });
                            else
                                m_bulkTransactions.AddAddedShift(primaryRow);

                            primaryRow.AcceptChanges();
                            shiftRow.AcceptChanges();
                            // Adherence is updated only when the server is licensed for it, the
                            // loaded schedule is not the inactive one, and the message is
                            // collecting small time-event changes. For a new shift only its new
                            // span is sent.
                            if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded && m_adherenceEngineMessage.IsSmallTimeEventsChange)
                                m_adherenceEngineMessage.AddEmployeeScheduleChange(primaryRow.StartDateTime, primaryRow.EndDateTime, primaryRow.EmployeeID);
                            return;
                        }
                    }
                }
            }

            // For a conflicting modify only the primary row is rejected. Otherwise the
            // type-specific update is called, or in bulk mode the whole operation is queued
            // instead of the row.
            if (operation.DataOperationType == DataOperationType.Modify)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID((Guid)operation.DataRowKeys[0]);

                if (primaryRow != null)
                {
                    if (operation.IsConflict)
                    {
                        primaryRow.RejectChanges();

                        // Note: Child updates will never conflict - the two never seperated
                        return;
                    }

                    if (primaryRow.EventType == (int)EventType.Unavailable)
                    {
                        // Commit new data to the database
                        if (m_bulkTransactions == null)
                            RemoteDataAccessManager.UpdateUnavailableTimeEventRow(primaryRow);
                        else
                            m_bulkTransactions.AddModifiedDataRowOperation(operation);
                    }
                    else if (primaryRow.EventType == (int)EventType.Timeoff)
                    {
                        // Commit new data to the database
                        if (m_bulkTransactions == null)
                            RemoteDataAccessManager.UpdateTimeoffTimeEventRow(primaryRow);
                        else
                            m_bulkTransactions.AddModifiedDataRowOperation(operation);
                    }
                    else if (primaryRow.EventType == (int)EventType.Shift)
                    {
                        // Commit new data to the database
                        if (m_bulkTransactions == null)
                            RemoteDataAccessManager.UpdateShiftTimeEventRow(primaryRow);
                        else
                            m_bulkTransactions.AddModifiedDataRowOperation(operation);

                        // Both the new and the Original span of the shift are sent, so adherence
                        // is recomputed where the shift now lies and where it used to lie. For
                        // example, a shift moved from 09:00–17:00 to 10:00–18:00 sends 10:00–18:00
                        // and 09:00–17:00.
                        if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded && m_adherenceEngineMessage.IsSmallTimeEventsChange)
                        {
                            // Call the adherence engine to update adherence as required.
                            m_adherenceEngineMessage.AddEmployeeScheduleChange(primaryRow.StartDateTime, primaryRow.EndDateTime, primaryRow.EmployeeID);

                            // Also tell the adherence engine about the old start time.
                            Guid employeeID = (Guid)primaryRow["EmployeeID", DataRowVersion.Original];
                            // The Original values must be read before the AcceptChanges below,
                            // because after it Original equals Current and the old span would be
                            // lost.
                            DateTime oldStartTime = (DateTime)primaryRow["StartDateTime", DataRowVersion.Original];
                            DateTime oldEndTime = (DateTime)primaryRow["EndDateTime", DataRowVersion.Original];
                            m_adherenceEngineMessage.AddEmployeeScheduleChange(oldStartTime, oldEndTime, employeeID);
                        }
                    }

                    // This accept covers only the primary row. Child rows of a modify are not
                    // touched here.
                    primaryRow.AcceptChanges();
                    return;
                }
            }

            // A deleted primary and its child both sit in m_deletedDataRowLookup. The child's key
            // is the pair [TimeEventID, child table name], which is built below to find it.
            if (operation.DataOperationType == DataOperationType.Delete)
            {
                // Get the appropriate row from the deleted lookup table
                DataRow deletedRow = m_deletedDataRowLookup[operation.DataRowKeys];
                m_deletedDataRowLookup.Remove(operation.DataRowKeys);

                if (operation.IsConflict)
                {
                    if (operation != null)
                    {
                        PrimaryTimeEventOperation primaryOP = (PrimaryTimeEventOperation)operation;
                        // RejectChanges on a Deleted row returns it to its Original, Unchanged
                        // state, so the event reappears locally.
                        deletedRow.RejectChanges(); // reject the changes on the primary also marks conflict for childern as deleted

                        if (primaryOP.EventType == EventType.Timeoff)
                        {
                            // The child row's deletion is undone too and its lookup entry removed,
                            // so the primary and its time-off or shift child come back together.
                            DataRowKey childKey = new DataRowKey(new object[] { primaryOP.TimeEventID, SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.TableName });
                            m_deletedDataRowLookup[childKey].RejectChanges();
                            m_deletedDataRowLookup.Remove(childKey);
                        }
                        else if (primaryOP.EventType == EventType.Shift)
                        {
                            DataRowKey childKey = new DataRowKey(new object[] { primaryOP.TimeEventID, SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.TableName });
                            m_deletedDataRowLookup[childKey].RejectChanges();
                            m_deletedDataRowLookup.Remove(childKey);
                        }
                    }
                }
                else
                {
                    TimeEventData.tblPrimaryTimeEventRow deletedPrimaryRow;

                    // On a successful delete the child row (time off or shift) is accepted first,
                    // which detaches it. Unavailable time has no child to handle.
                    if (operation.EventType == EventType.Timeoff)
                    {
                        DataRowKey childKey = new DataRowKey(new object[] { operation.TimeEventID, SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.TableName });
                        TimeEventData.tblTimeOffTimeEventRow deletedChildRow = m_deletedDataRowLookup[childKey] as TimeEventData.tblTimeOffTimeEventRow;
                        m_deletedDataRowLookup.Remove(childKey);
                        deletedChildRow.AcceptChanges();
                    }
                    else if (operation.EventType == EventType.Shift)
                    {
                        DataRowKey childKey = new DataRowKey(new object[] { operation.TimeEventID, SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.TableName });
                        TimeEventData.tblShiftTimeEventRow deletedChildRow = m_deletedDataRowLookup[childKey] as TimeEventData.tblShiftTimeEventRow;
                        m_deletedDataRowLookup.Remove(childKey);
                        deletedChildRow.AcceptChanges();
                    }

                    // The row is Deleted, so its fields can only be read through the Original
                    // version, as below. In ADO.NET, reading the Current values of a deleted row
                    // throws.
                    deletedPrimaryRow = deletedRow as TimeEventData.tblPrimaryTimeEventRow;
                    // If this was a shift then send it to the adherence engine
                    if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded && m_adherenceEngineMessage.IsSmallTimeEventsChange)
                    {
                        // The span reported here is the deleted event's old start and end for its
                        // employee.
                        Guid employeeID = (Guid)deletedPrimaryRow["EmployeeID", DataRowVersion.Original];
                        DateTime oldStartTime = (DateTime)deletedPrimaryRow["StartDateTime", DataRowVersion.Original];
                        DateTime oldEndTime = (DateTime)deletedPrimaryRow["EndDateTime", DataRowVersion.Original];
                        m_adherenceEngineMessage.AddEmployeeScheduleChange(oldStartTime, oldEndTime, employeeID);
                    }

                    // The direct delete passes the row itself, while bulk mode only needs the
                    // TimeEventID and EventType carried by the operation.
                    if (m_bulkTransactions == null)
                        RemoteDataAccessManager.DeletePrimaryTimeEventRow(deletedPrimaryRow);
                    else
                        m_bulkTransactions.AddDeletedPrimaryEvent(operation.TimeEventID, operation.EventType);

                    // Accepting the deletion detaches the primary row, which completes the removal
                    // from the local dataset.
                    deletedRow.AcceptChanges();
                }
            }
        }

        
        /// <summary>
        /// Handles embedded time events, which belong to a shift. Adherence spans for them are
        /// worked out through the parent shift's primary row.
        /// </summary>
        private static void updateDatabaseEmbeddedTimeEvent(EmbeddedTimeEventOperation operation)
        {
            if (operation.DataOperationType == DataOperationType.Add)
            {
                TimeEventData.tblEmbeddedTimeEventRow embeddedRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(operation.TimeEventID);

                if (embeddedRow != null)
                {
                    // On a conflicting add, only a row still in the Added state is rejected, which
                    // removes it. A conflicting row in any other state is left as it is, and the
                    // method then ends with no write.
                    if (operation.IsConflict)
                    {
                        if (embeddedRow != null && embeddedRow.RowState == DataRowState.Added)
                        {
                            // We only consider state added to be conflicting - let changes override removals
                            embeddedRow.RejectChanges();
                            return;
                        }
                    }
                    else
                    {
                        // Commit new data to the database
                        if (m_bulkTransactions == null)
                            RemoteDataAccessManager.bulkCopyEmbedded(new TimeEventData.tblEmbeddedTimeEventRow[] { embeddedRow });
                        else
                            m_bulkTransactions.AddAddedEmbedded(embeddedRow);

                        embeddedRow.AcceptChanges();
                        // For a new embedded event, the whole parent shift's span is reported to
                        // adherence, not just the embedded event's own span.
                        if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded && m_adherenceEngineMessage.IsSmallTimeEventsChange)
                        {
                            TimeEventData.tblPrimaryTimeEventRow parentRow = embeddedRow.tblShiftTimeEventRow.tblPrimaryTimeEventRow;
                            m_adherenceEngineMessage.AddEmployeeScheduleChange(parentRow.StartDateTime, parentRow.EndDateTime, parentRow.EmployeeID);
                        }
                    }
                }
            }

            if (operation.DataOperationType == DataOperationType.Modify)
            {
                TimeEventData.tblEmbeddedTimeEventRow embeddedRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID((Guid)operation.DataRowKeys[0]);

                if (embeddedRow != null)
                {
                    if (operation.IsConflict)
                    {
                        embeddedRow.RejectChanges();
                        return; // no point in updating a row that wont close/change
                    }

                    // Commit new data to the database
                    if (m_bulkTransactions == null)
                    {
                        // Break events use their own update call, and every other embedded event
                        // type goes through the job update.
                        if (embeddedRow.EventType == (int)EventType.Break)
                            RemoteDataAccessManager.UpdateBreakTimeEventRow(embeddedRow);
                        else
                            RemoteDataAccessManager.UpdateJobTimeEventRow(embeddedRow);
                    }
                    else
                        m_bulkTransactions.AddModifiedDataRowOperation(operation);

                    if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded && m_adherenceEngineMessage.IsSmallTimeEventsChange)
                    {
                        // Reuse the parent object if it's required - separate objs may be created for Orginal and Current versions of rows
                        // but actually point back to the same object.
                        DataRow parentRow = embeddedRow.tblShiftTimeEventRow.tblPrimaryTimeEventRow;
                        // The current window is the parent's start plus StartDelta, lasting
                        // Duration. For example, a parent start of 08:00, a StartDelta of 2 hours
                        // and a Duration of 30 minutes give 10:00–10:30.
                        DateTime currentStartTime = ((DateTime)parentRow["StartDateTime", DataRowVersion.Current]).Add((TimeSpan)embeddedRow["StartDelta", DataRowVersion.Current]);
                        DateTime currentEndTime = ((DateTime)currentStartTime.Add((TimeSpan)embeddedRow["Duration", DataRowVersion.Current]));
                        m_adherenceEngineMessage.AddEmployeeScheduleChange(currentStartTime, currentEndTime, embeddedRow.tblShiftTimeEventRow.tblPrimaryTimeEventRow.EmployeeID);

                        // Get the previous start and end times and add in an area for adherence calculation if required
                        DateTime origStartTime = (((DateTime)parentRow["StartDateTime", DataRowVersion.Current]).Add((TimeSpan)embeddedRow["StartDelta", DataRowVersion.Original]));
                        DateTime origEndTime = (origStartTime.Add((TimeSpan)embeddedRow["Duration", DataRowVersion.Original]));
                        m_adherenceEngineMessage.AddEmployeeScheduleChange(origStartTime, origEndTime, embeddedRow.tblShiftTimeEventRow.tblPrimaryTimeEventRow.EmployeeID);
                    }
                    // AcceptChanges comes after both windows are built, because the Original
                    // versions read above are gone once it runs.
                    embeddedRow.AcceptChanges();
                    return;
                }
            }

            if (operation.DataOperationType == DataOperationType.Delete)
            {
                // Get the appropriate row from the deleted lookup table
                DataRow embeddedRow = m_deletedDataRowLookup[operation.DataRowKeys];
                m_deletedDataRowLookup.Remove(operation.DataRowKeys);


                if (operation.IsConflict)
                {
                    // Reconcile conflict that occured while trying to delete the row
                    handleDeleteOperationConflict(operation, embeddedRow);
                    return;
                }
                
                // If this embedded event was for a shift then send it to the adherence engine
                if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded && m_adherenceEngineMessage.IsSmallTimeEventsChange)
                {
                    // The parent is found through the deleted row's Original ParentShiftID. If the
                    // parent is no longer in the table, no adherence span is sent, but the delete
                    // still goes ahead.
                    Guid parentKey = (Guid)embeddedRow["ParentShiftID", DataRowVersion.Original];
                    TimeEventData.tblPrimaryTimeEventRow parentRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(parentKey);
                    if (parentRow != null)
                    {
                        Guid employeeID;
                        DateTime startDateTime;

                        // A parent deleted in the same update can only be read through its
                        // Original values. An Unchanged or Modified parent gives its current
                        // values. An Added parent throws, and that exception is logged and
                        // rethrown by updateDatabase.
                        if (parentRow.RowState == DataRowState.Deleted)
                        {
                            employeeID = (Guid)parentRow["EmployeeID", DataRowVersion.Original];
                            startDateTime = (DateTime)parentRow["StartDateTime", DataRowVersion.Original];
                        }
                        else if (parentRow.RowState == DataRowState.Unchanged || parentRow.RowState == DataRowState.Modified)
                        {
                            employeeID = parentRow.EmployeeID;
                            startDateTime = parentRow.StartDateTime;
                        }
                        else
                        {
                            throw new Exception("The primary row should not be in this RowState");
                        }

                        // The old window is the parent start plus the Original StartDelta, lasting
                        // the Original Duration. For example, 08:00 plus 3 hours with 1 hour gives
                        // 11:00–12:00.
                        DateTime origStartTime = startDateTime.Add((TimeSpan)embeddedRow["StartDelta", DataRowVersion.Original]);
                        DateTime origEndTime = origStartTime.Add((TimeSpan)embeddedRow["Duration", DataRowVersion.Original]);
                        m_adherenceEngineMessage.AddEmployeeScheduleChange(origStartTime, origEndTime, employeeID);
                    }
                }

                // Commit new data to the database
                if (m_bulkTransactions == null)
                    RemoteDataAccessManager.DeleteEmbeddedTimeEventRow(embeddedRow as TimeEventData.tblEmbeddedTimeEventRow);
                else
                    m_bulkTransactions.AddDeletedEmbeddedEvent((Guid)embeddedRow["TimeEventID", DataRowVersion.Original], (EventType)embeddedRow["EventType", DataRowVersion.Original]);

                embeddedRow.AcceptChanges();
            }
        }
        

        /// <summary>
        /// Recurrence rows follow the same add, modify and delete pattern as the other handlers,
        /// keyed by RecurrenceID at DataRowKeys[0]. Deletes always go straight through
        /// DeleteDatabaseRow, even when m_bulkTransactions is set. If the row is not found, an add
        /// or modify does nothing.
        /// </summary>
        private static void updateDatabaseRecurrenceRow(DataRowOperation operation)
        {
            if (operation.DataOperationType == DataOperationType.Add)
            {
                TimeEventData.tblRecurrenceRow recRow = SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID((Guid)operation.DataRowKeys[0]);

                if (recRow != null)
                {
                    if (operation.IsConflict)
                    {
                        // A conflicting recurrence add or modify is rolled back locally and sends
                        // nothing to the database.
                        recRow.RejectChanges();
                        return;
                    }

                    // Commit new data to the database
                    if (m_bulkTransactions == null)
                        RemoteDataAccessManager.bulkCopyRecurrence(new TimeEventData.tblRecurrenceRow[] { recRow });
                    else
                        m_bulkTransactions.AddAddedRecurrence(recRow);

                    // In bulk mode the row is accepted here before the queued copy is actually
                    // sent.
                    recRow.AcceptChanges();
                    return;
                }
            }

            if (operation.DataOperationType == DataOperationType.Modify)
            {
                TimeEventData.tblRecurrenceRow recRow = SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID((Guid)operation.DataRowKeys[0]);

                if (recRow != null)
                {
                    if (operation.IsConflict)
                    {
                        recRow.RejectChanges();
                        return;
                    }

                    // Commit new data to the database
                    if (m_bulkTransactions == null)
                        RemoteDataAccessManager.UpdateRecurrenceRow(recRow);
                    else
                        m_bulkTransactions.AddModifiedDataRowOperation(operation);

                    recRow.AcceptChanges();
                    return;
                }
            }

            if (operation.DataOperationType == DataOperationType.Delete)
            {
                // Get the appropriate row from the deleted lookup table
                DataRow recRow = m_deletedDataRowLookup[operation.DataRowKeys];
                m_deletedDataRowLookup.Remove(operation.DataRowKeys);

                if (operation.IsConflict)
                {
                    // Reconcile conflict that occured while trying to delete the row
                    handleDeleteOperationConflict(operation, recRow);
                    return;
                }

                // Commit new data to the database
                RemoteDataAccessManager.DeleteDatabaseRow(recRow);
                // Accepting the Deleted row detaches it, which completes the removal locally.
                recRow.AcceptChanges();
            }
        }

        /// <summary>
        /// Convenience overload for callers that only need the row. The resolved keys and table
        /// from the three-argument overload are discarded.
        /// </summary>
        private static DataRow getDataRowFromOperation(DataRowOperation operation)
        {
            object[] rowKeys;
            DataTable table;

            return getDataRowFromOperation(operation, out rowKeys, out table);
        }
    }
}
