using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Data
{
    // The synchronization piece: the table listeners that turn the user's row changes into the
    // operations of the open update, the thread that applies the other clients' broadcast updates
    // to the local data, the employee portal messages, and the licence flags of the login.
    public static partial class ServerUpdateManager
    {
        #region Licensing

        /// <summary>
        /// Takes the adherence and employee portal licences from the licence answer of the login.
        /// With no answer both stay off.
        /// </summary>
        public static void UpdateLicensing(LicenseInformation licenseInformation)
        {
            IsLicensedForAdherence = licenseInformation != null && licenseInformation.IsLicensedForRealTimeScheduleAherence;
            IsLicensedForEmployeePortal = licenseInformation != null && licenseInformation.IsLicensedForEmployeePortal;
            Logger.Log(Level.Information, "UpdateLicensing; adherence: {0}; employee portal: {1}", IsLicensedForAdherence, IsLicensedForEmployeePortal);
        }

        #endregion

        #region Suspending Synchronization

        /// <summary>
        /// Holds back the other clients' updates: they stay queued until UnsuspendServerSychronization.
        /// </summary>
        private static void SuspendServerSynchronization()
        {
            m_serverSynchronizationSuspended = true;
            m_serverSynchronizationCanResume.Reset();
        }

        /// <summary>
        /// Lets the queued updates be applied again. This also ends the hold that the
        /// CCSClientWaitToUpdate setting puts on the queue at start-up.
        /// </summary>
        private static void UnsuspendServerSychronization()
        {
            m_waitToProcessQueue = false;
            m_serverSynchronizationSuspended = false;
            m_serverSynchronizationCanResume.Set();
            m_serverUpdateEnqueued.Set();
        }

        #endregion

        #region Data Table Listeners

        private static void addDataTableListeners()
        {
            if (m_dataTableListenersActive || m_suspendCount > 0)
            {
                return;
            }
            foreach (DataTable table in listenedTables())
            {
                table.RowChanged += dataTable_RowChanged;
                table.RowDeleting += dataTable_RowDeleting;
            }
            m_dataTableListenersActive = true;
        }

        private static void removeDataTableListeners()
        {
            foreach (DataTable table in listenedTables())
            {
                table.RowChanged -= dataTable_RowChanged;
                table.RowDeleting -= dataTable_RowDeleting;
            }
            m_dataTableListenersActive = false;
        }

        /// <summary>
        /// Every table of both data sets but tblLoadedSchedule, which only records what this client
        /// has open.
        /// </summary>
        private static IEnumerable<DataTable> listenedTables()
        {
            foreach (DataTable table in SchedulingData.Instance.TimeEventData.Tables)
            {
                if (table != SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
                {
                    yield return table;
                }
            }
            foreach (DataTable table in SchedulingData.Instance.ConfigurationData.Tables)
            {
                yield return table;
            }
        }

        private static void dataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                recordOperation(e.Row, DataOperationType.Add);
            }
            else if (e.Action == DataRowAction.Change)
            {
                recordOperation(e.Row, DataOperationType.Modify);
            }
        }

        /// <summary>
        /// Deletes are taken before the row goes, while its values can still be read; the row is
        /// kept in the deleted lookup, where updateDatabase finds it.
        /// </summary>
        private static void dataTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            recordOperation(e.Row, DataOperationType.Delete);
        }

        private static void recordOperation(DataRow row, DataOperationType operationType)
        {
            if (m_currentUpdate == null)
            {
                return;
            }

            // A change to a time event's detail row (shift, time off, shadow) travels as a change of
            // its primary row; adding or deleting one goes with the primary row's own operation.
            DataRow primary = null;
            if (row is TimeEventData.tblShiftTimeEventRow)
                primary = ((TimeEventData.tblShiftTimeEventRow)row).tblPrimaryTimeEventRow;
            else if (row is TimeEventData.tblTimeOffTimeEventRow)
                primary = ((TimeEventData.tblTimeOffTimeEventRow)row).tblPrimaryTimeEventRow;
            else if (row is TimeEventData.tblShadowTimeEventRow)
                primary = ((TimeEventData.tblShadowTimeEventRow)row).tblPrimaryTimeEventRow;
            if (row.Table.DataSet == SchedulingData.Instance.TimeEventData &&
                (row is TimeEventData.tblShiftTimeEventRow || row is TimeEventData.tblTimeOffTimeEventRow || row is TimeEventData.tblShadowTimeEventRow))
            {
                if (operationType != DataOperationType.Modify || primary == null || primary.RowState == DataRowState.Deleted)
                {
                    return;
                }
                row = primary;
            }

            DataRowOperation operation = buildOperation(row, operationType);
            if (operation == null)
            {
                return;
            }
            if (operationType == DataOperationType.Delete)
            {
                m_deletedDataRowLookup[operation.DataRowKeys] = row;
            }
            m_currentUpdate.AddDataRowOperation(operation);
        }

        private static DataRowOperation buildOperation(DataRow row, DataOperationType operationType)
        {
            if (row.Table.PrimaryKey.Length == 0)
            {
                return null;
            }

            if (row is TimeEventData.tblPrimaryTimeEventRow)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = (TimeEventData.tblPrimaryTimeEventRow)row;
                Guid scheduleID = Guid.Empty;
                TimeEventData.tblShiftTimeEventRow shiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(primaryRow.TimeEventID);
                if (shiftRow != null && shiftRow.RowState != DataRowState.Deleted && !shiftRow.IsScheduleIDNull())
                {
                    scheduleID = shiftRow.ScheduleID;
                }
                ConfigurationData.tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);

                m_currentUpdate.AddToModifiedEmployeesWithDates(primaryRow.EmployeeID, primaryRow.StartDateTime, primaryRow.EndDateTime);
                if (operationType == DataOperationType.Modify && primaryRow.HasVersion(DataRowVersion.Original))
                {
                    m_currentUpdate.AddToModifiedEmployeesWithDates((Guid)primaryRow["EmployeeID", DataRowVersion.Original],
                        (DateTime)primaryRow["StartDateTime", DataRowVersion.Original], (DateTime)primaryRow["EndDateTime", DataRowVersion.Original]);
                }

                return new PrimaryTimeEventOperation(row.Table.TableName, operationType, primaryRow.TimeEventID, primaryRow.EmployeeID,
                    primaryRow.IsRecurrenceIDNull() ? Guid.Empty : primaryRow.RecurrenceID, primaryRow.StartDateTime, primaryRow.EndDateTime,
                    (EventType)primaryRow.EventType, scheduleID, !primaryRow.IsLockedNull() && primaryRow.Locked,
                    scheduleRow != null && !scheduleRow.IsActive);
            }

            if (row is TimeEventData.tblEmbeddedTimeEventRow)
            {
                TimeEventData.tblEmbeddedTimeEventRow embeddedRow = (TimeEventData.tblEmbeddedTimeEventRow)row;
                TimeEventData.tblShiftTimeEventRow shiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(embeddedRow.ParentShiftID);
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(embeddedRow.ParentShiftID);
                DateTime shiftStart = DateTime.MinValue;
                DateTime shiftEnd = DateTime.MinValue;
                bool isRecurring = false;
                bool isLocked = false;
                if (primaryRow != null && primaryRow.RowState != DataRowState.Deleted)
                {
                    shiftStart = primaryRow.StartDateTime;
                    shiftEnd = primaryRow.EndDateTime;
                    isRecurring = !primaryRow.IsRecurrenceIDNull();
                    isLocked = !primaryRow.IsLockedNull() && primaryRow.Locked;
                    m_currentUpdate.AddToModifiedEmployeesWithDates(primaryRow.EmployeeID, shiftStart, shiftEnd);
                }

                return new EmbeddedTimeEventOperation(row.Table.TableName, operationType, embeddedRow.TimeEventID, embeddedRow.ParentShiftID,
                    embeddedRow.IsEventTypeIDNull() ? Guid.Empty : embeddedRow.EventTypeID, embeddedRow.StartDelta, embeddedRow.Duration,
                    (EventType)embeddedRow.EventType,
                    shiftRow != null && shiftRow.RowState != DataRowState.Deleted && !shiftRow.IsScheduleIDNull() ? shiftRow.ScheduleID : Guid.Empty,
                    isRecurring, shiftStart, shiftEnd, isLocked);
            }

            DataSetType dataSetType = row.Table.DataSet == SchedulingData.Instance.TimeEventData ? DataSetType.TimeEventData : DataSetType.ConfigurationData;
            return new DataRowOperation(dataSetType, row.Table.TableName, operationType, getDataRowKeys(row), null, null);
        }

        /// <summary>
        /// The primary key values of the row (the original ones of a deleted row).
        /// </summary>
        private static DataRowKey getDataRowKeys(DataRow row)
        {
            DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            return new DataRowKey(row.Table.PrimaryKey.Select(column => row[column, version]).ToArray());
        }

        /// <summary>
        /// The local row that the operation names, looked up by its keys in the table of that name
        /// (time event tables first, then configuration tables); null when it is not held here.
        /// </summary>
        private static DataRow getDataRowFromOperation(DataRowOperation operation, out object[] rowKeys, out DataTable table)
        {
            rowKeys = operation.DataRowKeys.Keys;
            table = SchedulingData.Instance.TimeEventData.Tables[operation.DataTableName] ??
                    SchedulingData.Instance.ConfigurationData.Tables[operation.DataTableName];
            if (table == null || table.PrimaryKey.Length != rowKeys.Length)
            {
                return null;
            }
            return table.Rows.Find(rowKeys);
        }

        /// <summary>
        /// Another client changed the row this update deleted: the delete is undone here, so the row
        /// stands as the other client left it.
        /// </summary>
        private static void handleDeleteOperationConflict(DataRowOperation operation, DataRow deleteRow)
        {
            Logger.Log(Level.Warning, "Delete of a row of {0} conflicts ({1}); the row is kept.", operation.DataTableName, operation.ConflictType);
            if (deleteRow.RowState == DataRowState.Deleted)
            {
                deleteRow.RejectChanges();
            }
        }

        #endregion

        #region Applying the Other Clients' Updates

        /// <summary>
        /// The thread that applies the broadcast updates of the other clients, one after another, on
        /// the invocation target's thread, whenever synchronization is not suspended.
        /// </summary>
        private static void synchronizeServerUpdates()
        {
            while (true)
            {
                m_serverUpdateEnqueued.WaitOne(5000, false);
                m_serverSynchronizationCanResume.WaitOne();
                if (m_invocationTarget == null || m_waitToProcessQueue)
                {
                    continue;
                }
                lock (m_serverUpdateQueue)
                {
                    if (m_serverUpdateQueue.Count == 0)
                    {
                        continue;
                    }
                }
                try
                {
                    if (m_invocationTarget.InvokeRequired)
                    {
                        m_invocationTarget.Invoke(new MethodInvoker(threadSafeSynchronizeServerUpdates));
                    }
                    else
                    {
                        threadSafeSynchronizeServerUpdates();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
        }

        private static void threadSafeSynchronizeServerUpdates()
        {
            while (!m_serverSynchronizationSuspended)
            {
                DataUpdate update;
                lock (m_serverUpdateQueue)
                {
                    if (m_serverUpdateQueue.Count == 0)
                    {
                        return;
                    }
                    update = m_serverUpdateQueue.Dequeue();
                }
                synchronizeServerUpdate(update);
            }
        }

        /// <summary>
        /// Applies one broadcast update to the local data: what it deleted goes, what it added or
        /// changed is read again from the server where this client holds or shows it.
        /// </summary>
        private static void synchronizeServerUpdate(DataUpdate update)
        {
            if (update is ShutDownCommandUpdate)
            {
                OnShutDownCommandReceived(((ShutDownCommandUpdate)update).Message);
                return;
            }

            OnBeginServerSynch(update.UpdateType);
            m_deletedInactiveShifts = new List<ShiftDetails>();
            List<string> deletedScheduleNames = new List<string>();
            bool enforceConstraints = SchedulingData.Instance.TimeEventData.EnforceConstraints;
            SchedulingData.Instance.TimeEventData.EnforceConstraints = false;
            try
            {
                if (update is ActivateDeactivateScheduleUpdate)
                {
                    ActivateDeactivateScheduleUpdate scheduleUpdate = (ActivateDeactivateScheduleUpdate)update;
                    if (scheduleUpdate.IsActivating)
                        activateSchedule(scheduleUpdate.ScheduleID, scheduleUpdate.OverrideShiftsInOtherSchedules, true);
                    else
                        deactivateSchedule(scheduleUpdate.ScheduleID, true);
                }
                else
                {
                    deleteLocalTimeEvents(update.CascadingOrMassPrimaryDeletes, update.CascadingOrMassEmbeddedDeletes);

                    HashSet<string> tablesToReload = new HashSet<string>();
                    foreach (DataRowOperation operation in update.DataRowOperations)
                    {
                        try
                        {
                            if (operation is PrimaryTimeEventOperation)
                                synchronizePrimaryTimeEventRowOperation((PrimaryTimeEventOperation)operation);
                            else if (operation is EmbeddedTimeEventOperation)
                                synchronizeEmbeddedTimeEventRowOperation((EmbeddedTimeEventOperation)operation);
                            else if (operation.DataTableName == SchedulingData.Instance.ConfigurationData.tblEmployee.TableName)
                                synchronizeEmployeeRowOperation(operation);
                            else if (!operation.IsConflict)
                                synchronizeDataRowOperation(operation, tablesToReload, deletedScheduleNames);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, new Token("HandledEx"), "Synchronizing {0} of {1} failed: {2}", operation.DataOperationType, operation.DataTableName, ex);
                        }
                    }
                    foreach (string tableName in tablesToReload)
                    {
                        reloadConfigurationTable(tableName);
                    }
                }

                // What came from the server is what the server holds: none of it is sent back.
                SchedulingData.Instance.TimeEventData.AcceptChanges();
                SchedulingData.Instance.ConfigurationData.AcceptChanges();
                SchedulingData.Instance.SynchTimeEventList();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token("HandledEx"), "Synchronizing update '{0}' failed: {1}", update.ID, ex);
            }
            finally
            {
                try
                {
                    SchedulingData.Instance.TimeEventData.EnforceConstraints = enforceConstraints;
                }
                catch (ConstraintException ex)
                {
                    Logger.Log(Level.Error, new Token("HandledEx"), "Constraints after synchronizing update '{0}': {1}", update.ID, ex.Message);
                }
                OnEndServerSynch(update.UpdateType);
            }

            if (deletedScheduleNames.Count > 0)
            {
                OnSchedulesDeletedSynch(deletedScheduleNames.ToArray());
            }
            if (m_deletedInactiveShifts.Count > 0)
            {
                OnInactiveShiftsDeletedSynch(m_deletedInactiveShifts);
            }
        }

        /// <summary>
        /// Removes the deleted time events (a primary one with its detail rows and, for a shift,
        /// its breaks and jobs) where this client holds them.
        /// </summary>
        private static void deleteLocalTimeEvents(Guid[] primaryIDs, Guid[] embeddedIDs)
        {
            TimeEventData data = SchedulingData.Instance.TimeEventData;
            foreach (Guid id in embeddedIDs)
            {
                TimeEventData.tblEmbeddedTimeEventRow embeddedRow = data.tblEmbeddedTimeEvent.FindByTimeEventID(id);
                if (embeddedRow != null)
                    embeddedRow.Delete();
            }
            foreach (Guid id in primaryIDs)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = data.tblPrimaryTimeEvent.FindByTimeEventID(id);
                if (primaryRow == null)
                    continue;
                foreach (TimeEventData.tblShiftTimeEventRow shiftRow in primaryRow.GettblShiftTimeEventRows())
                {
                    foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedRow in shiftRow.GettblEmbeddedTimeEventRows())
                        embeddedRow.Delete();
                    shiftRow.Delete();
                }
                foreach (TimeEventData.tblTimeOffTimeEventRow timeOffRow in primaryRow.GettblTimeOffTimeEventRows())
                    timeOffRow.Delete();
                foreach (TimeEventData.tblShadowTimeEventRow shadowRow in primaryRow.GettblShadowTimeEventRows())
                    shadowRow.Delete();
                primaryRow.Delete();
            }
        }

        /// <summary>
        /// A change to any other table: a delete removes the local row; an add or change has its
        /// table read again from the server once the whole update is gone through.
        /// </summary>
        private static void synchronizeDataRowOperation(DataRowOperation operation, HashSet<string> tablesToReload, List<string> deletedScheduleNames)
        {
            object[] rowKeys;
            DataTable table;
            DataRow row = getDataRowFromOperation(operation, out rowKeys, out table);
            if (table == null)
            {
                return;
            }
            if (operation.DataOperationType == DataOperationType.Delete)
            {
                if (row != null)
                {
                    if (row is ConfigurationData.tblScheduleRow)
                        deletedScheduleNames.Add(((ConfigurationData.tblScheduleRow)row).DisplayName);
                    row.Delete();
                }
            }
            else
            {
                tablesToReload.Add(table.TableName);
            }
        }

        /// <summary>
        /// Reads a configuration table again through its loader in RemoteDataAccessManager.
        /// </summary>
        private static void reloadConfigurationTable(string tableName)
        {
            switch (tableName)
            {
                case "tblSchedule": RemoteDataAccessManager.LoadSchedulesTableData(LoadOption.OverwriteChanges); break;
                case "tblSupervisor": RemoteDataAccessManager.LoadSupervisorTableData(); break;
                case "tblScheduleEmployeeRelation": RemoteDataAccessManager.LoadScheduldEmployeeRelationTableData(); break;
                case "tblShiftType": RemoteDataAccessManager.LoadShiftTypeTableData(); break;
                case "tblTimeOffType": RemoteDataAccessManager.LoadTimeOffTypeTableData(); break;
                case "tblBreakType": RemoteDataAccessManager.LoadBreakTypeTableData(); break;
                case "tblJobType": RemoteDataAccessManager.LoadJobTypeTableData(); break;
                case "tblOvertimeType": RemoteDataAccessManager.LoadOvertimeTypeTableData(); break;
                case "tblEmployeeOvertimeTypeRelation": RemoteDataAccessManager.LoadEmployeeOvertimeTypeRelationTableData(); break;
                case "tblScheduleShiftTypeRelation": RemoteDataAccessManager.LoadScheduleShiftTypeRelationTableData(); break;
                case "tblShiftTypeBreakTypeRelation": RemoteDataAccessManager.LoadShiftTypeBreakTypeRelationTableData(); break;
                case "tblShiftTypeJobTypeRelation": RemoteDataAccessManager.LoadShiftTypeJobTypeRelationTableData(); break;
                case "tblEmployeeAvailability": RemoteDataAccessManager.LoadEmployeeAvailabilityTableData(); break;
                case "tblSkillType": RemoteDataAccessManager.LoadSkillTypeTableData(); break;
                case "tblJobTypeSkillTypeRelation": RemoteDataAccessManager.LoadJobTypeSkillTypeRelationDataTable(); break;
                case "tblEmployeeTimeOffTypeRelation": RemoteDataAccessManager.LoadEmployeeTimeOffTypeRelationTableData(); break;
                case "tblTimeOffOverride": RemoteDataAccessManager.LoadTimeOffOverrideTableData(); break;
                case "tblHoliday": RemoteDataAccessManager.LoadHolidayTableData(); break;
                case "tblScheduleBusinessHours": RemoteDataAccessManager.LoadBusinessHours(); break;
                case "tblEmployeeSchedulingProfile": RemoteDataAccessManager.LoadEmployeeSchedulingProfiles(); break;
                case "tblEmployeeSkillTypeRelation": RemoteDataAccessManager.LoadEmployeeSkillTypeRelationTableData(); break;
                case "tblEmployeeShiftTypeRelation": RemoteDataAccessManager.LoadEmployeeShiftTypeRelationTableData(); break;
                case "tblEmployeePayroll": RemoteDataAccessManager.LoadEmployeePayrollTableData(); break;
                case "tblPreference": RemoteDataAccessManager.LoadPreferenceTableData(); break;
                default:
                    Logger.Log(Level.Debug, "Synchronization: no loader for {0}; its rows come with the time events that use them.", tableName);
                    break;
            }
        }

        /// <summary>
        /// True when the event lies, at least in part, in a date span this client has loaded.
        /// </summary>
        private static bool withinLoadedTimeSpans(PrimaryTimeEventOperation primaryOp)
        {
            return overlapsLoadedTimeSpans(primaryOp.StartDateTime, primaryOp.EndDateTime);
        }

        /// <summary>
        /// True when the break or job's shift lies, at least in part, in a loaded date span.
        /// </summary>
        private static bool shouldBeLoaded(EmbeddedTimeEventOperation embeddedOp)
        {
            return overlapsLoadedTimeSpans(embeddedOp.ShiftStart, embeddedOp.ShiftEnd);
        }

        private static bool overlapsLoadedTimeSpans(DateTime start, DateTime end)
        {
            foreach (KeyValuePair<DateTime, DateTime> span in SchedulingData.Instance.LoadedDateTimeSpans)
            {
                if (span.Key < end && start < span.Value)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Employee Portal Messages

        /// <summary>
        /// True when a portal message not yet taken in names an employee or shift this update changes.
        /// </summary>
        private static bool hasEmployeePortalConflict(DataRowUpdate update)
        {
            if (update == null)
            {
                return false;
            }
            Dictionary<Guid, Tuple<DateTime, DateTime>> employees = update.GetModifiedEmployeesWithDates();
            lock (m_employeePortalMessageQueue)
            {
                foreach (EmployeePortalMessage message in m_employeePortalMessageQueue)
                {
                    if (employees.ContainsKey(message.EmployeeID) || employees.ContainsKey(message.BidderID) ||
                        (message.ShiftID != Guid.Empty && update.GetDataRowOperation(new DataRowKey(message.ShiftID)) != null))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes in the queued portal messages on the invocation target's thread: the availability
        /// is read again when it changed; for a request, bid or unlock the employee's time events in
        /// the loaded spans are read again.
        /// </summary>
        private static void threadSafeProcessEmployeePortalMessages()
        {
            List<EmployeePortalMessage> messages;
            lock (m_employeePortalMessageQueue)
            {
                messages = new List<EmployeePortalMessage>(m_employeePortalMessageQueue);
                m_employeePortalMessageQueue.Clear();
            }

            HashSet<Guid> employees = new HashSet<Guid>();
            bool availabilityChanged = false;
            foreach (EmployeePortalMessage message in messages)
            {
                if (message.PortalEventType == PortalEventType.AvailabilityChanged)
                {
                    availabilityChanged = true;
                }
                if (message.EmployeeID != Guid.Empty)
                    employees.Add(message.EmployeeID);
                if (message.BidderID != Guid.Empty)
                    employees.Add(message.BidderID);
            }

            try
            {
                if (availabilityChanged)
                {
                    RemoteDataAccessManager.LoadEmployeeAvailabilityTableData();
                }
                foreach (Guid employeeID in employees)
                {
                    if (!SchedulingData.Instance.VisibleEmployeeList.Contains(employeeID))
                        continue;
                    foreach (KeyValuePair<DateTime, DateTime> span in SchedulingData.Instance.LoadedDateTimeSpans)
                    {
                        SchedulingData.Instance.LoadEmployeeTimeEventsWithoutSynchronizingLists(employeeID, span.Key, span.Value);
                    }
                }
                SchedulingData.Instance.SynchTimeEventList();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token("HandledEx"), "Processing employee portal messages failed: {0}", ex);
            }
        }

        #endregion
    }
}
