/*
 * Keeps the local scheduling cache consistent when a schedule is activated or deactivated, and
 * formats diagnostics when applying a server update fails. Both schedule methods first unload
 * every loaded schedule. They call the remote service only when the change does not come from
 * server synchronization, then set and accept the schedule row's IsActive flag. Finally they
 * reload schedules in a way that depends on the client type. buildServerUpdateException and
 * getCurrentServerDataRowUpdateString read the shared m_currentUpdate and
 * m_finishServerUpdateStackTrace state to describe the update in progress.
 * handleInactiveShiftOverlap removes shifts of a loaded inactive schedule that overlap a primary
 * time event and records them in the shared m_deletedInactiveShifts list.
 */
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data.BusinessObjects;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace jaltaRen.CCS.Data
{
    public static partial class ServerUpdateManager
    {
        #region Private Methods


        /// <summary>
        /// Makes scheduleID the active schedule. Precondition: the schedule has a row in
        /// tblSchedule, because the FindByScheduleID result is used without a null check. When
        /// isServerSynchronizing is true the remote call is skipped, and
        /// overrideShiftsInOtherSchedules is passed only to that remote call.
        /// </summary>
        private static void activateSchedule(Guid scheduleID, bool overrideShiftsInOtherSchedules, bool isServerSynchronizing)
        {
            // Since the STM knows which schedule these shifts belonged to,
            // there is no reason to unload all inactive schedules.  However, due to
            // the way the load methods are written, such an unload is not a problem.

            List<Guid> unloadScheduleList = new List<Guid>();
            // Snapshot of every currently loaded schedule ID; the same list drives both the unload
            // now and the reload after the flag changes, so the previously loaded set comes back.
            foreach(TimeEventData.tblLoadedScheduleRow loadedRow in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
                unloadScheduleList.Add(loadedRow.ScheduleID);
            // When nothing is loaded, both this unload and the later reload of the snapshot are
            // skipped.
            if(unloadScheduleList.Count > 0)
            {
                SchedulingData.Instance.UnloadSchedules(unloadScheduleList.ToArray(),false, isServerSynchronizing);
            }

            if(!isServerSynchronizing)
            {
                // This will close any request bound to a shift that was activated.
                // This method must be called before updating the DataRowUpdatesRegistryDataSet!
                RemoteDataAccessManager.ActivateSchedule(scheduleID, overrideShiftsInOtherSchedules);
            }

            ConfigurationData.tblScheduleRow scheduleRow   = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            scheduleRow.IsActive                                           = true;
            // AcceptChanges right after setting IsActive leaves the row Unchanged, so the flag is
            // not seen as a pending local edit of tblSchedule.
            scheduleRow.AcceptChanges();

            // THIS MAY DISABLE THE RefreshSchedule TIMER if the schedule
            //being loaded or unloaded is active!
            if(unloadScheduleList.Count > 0)
            {
                SchedulingData.Instance.LoadSchedules(unloadScheduleList.ToArray());
            }

            // Only the Wfs client also loads the newly activated schedule and raises
            // OnScheduleActivated, even when nothing was loaded before; for Wfs this can be a
            // second LoadSchedules call in one activation.
            if(ServerUpdateManager.ClientRemoteMessenger.ClientType == ClientType.Wfs)
            {
                SchedulingData.Instance.LoadSchedules(new Guid[]{scheduleID});
                OnScheduleActivated(scheduleID);
            }
        }

        /// <summary>
        /// Counterpart of activateSchedule for turning a schedule off, with the same tblSchedule
        /// precondition. When not synchronizing, requests bound to the schedule are rejected or
        /// denied remotely before the schedule itself is deactivated, in that order.
        /// </summary>
        private static void deactivateSchedule(Guid scheduleID, bool isServerSynchronizing)
        {
            // Since the STM knows which schedule these shifts belonged to,
            // there is no reason to unload all inactive schedules.  However, due to
            // the way the load methods are written, such an unload is not a problem.

            List<Guid> unloadScheduleList = new List<Guid>();
            foreach(TimeEventData.tblLoadedScheduleRow loadedRow in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
                unloadScheduleList.Add(loadedRow.ScheduleID);
            if(unloadScheduleList.Count > 0)
            {
                SchedulingData.Instance.UnloadSchedules(unloadScheduleList.ToArray(),false, isServerSynchronizing);
            }

            if(!isServerSynchronizing)
            {
                RemoteDataAccessManager.RejectDenyRequestsOfDeActivatedSchedule(scheduleID);
                RemoteDataAccessManager.DeactivateSchedule(scheduleID);
            }

            ConfigurationData.tblScheduleRow scheduleRow   = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            scheduleRow.IsActive                                           = false;
            // As in activation, AcceptChanges keeps the IsActive=false change from appearing as a
            // pending edit.
            scheduleRow.AcceptChanges();

            // If no schedule was loaded beforehand, nothing is reloaded for either client type.
            if(unloadScheduleList.Count > 0)
            {
                // Wfm reload rule: during sync the deactivated schedule is dropped from the reload
                // list. Otherwise, if it was loaded, only it is reloaded, and if it was not, all
                // previously loaded schedules are reloaded. Example: with {A,B} loaded and no
                // sync, deactivating A reloads just A, while deactivating C reloads {A,B}.
                if(ServerUpdateManager.ClientRemoteMessenger.ClientType == ClientType.Wfm)
                {
                    if(isServerSynchronizing)
                    {
                        // We do not want to refresh the schedule in this case,
                        // because we know for a fact that there are no real
                        // changes to the schedule.  Reloading the schedule
                        // at this time would raise an exception due to datarows
                        // being marked deleted

                        if(unloadScheduleList.Contains(scheduleID))
                            unloadScheduleList.Remove(scheduleID);

                        SchedulingData.Instance.LoadSchedules(unloadScheduleList.ToArray());
                    }
                    else
                    {
                        if(unloadScheduleList.Contains(scheduleID))
                        {
                            // This triggers a RefreshSchedule
                            SchedulingData.Instance.LoadSchedules(new Guid[]{scheduleID});
                        }
                        else
                        {
                            // This triggers a Situation3 Recalculation
                            SchedulingData.Instance.LoadSchedules(unloadScheduleList.ToArray());
                        }
                    }
                }
                else if(ServerUpdateManager.ClientRemoteMessenger.ClientType == ClientType.Wfs)
                {
                    // Wfs never reloads the schedule it just deactivated; the others that were
                    // loaded come back. Example: with {A,B} loaded, deactivating A reloads only B.
                    if(unloadScheduleList.Contains(scheduleID))
                        unloadScheduleList.Remove(scheduleID);

                    SchedulingData.Instance.LoadSchedules(unloadScheduleList.ToArray());
                }
            }
        }


        #endregion Private Methods

        #region Exception Methods

        /// <summary>
        /// Turns a failure while sending an update into one Exception whose message is a multi-line
        /// report. It lists the login and Windows user names, the machine name, the original
        /// message and stack trace, and the saved finishServerUpdate stack trace if any. It ends
        /// with fields of m_currentUpdate chosen by its concrete type. The original exception is
        /// carried only as text, not as InnerException.
        /// </summary>
        private static Exception buildServerUpdateException(Exception ex)
        {
            StringBuilder exceptionMessage = new StringBuilder("Exception in sendToDatabase");
            
            exceptionMessage.Append(Environment.NewLine).Append("WFS LoginUserName: ").Append(ServerUpdateManager.LoginUserName);
            exceptionMessage.Append(Environment.NewLine).Append("UserName: ").Append(Environment.UserName);
            exceptionMessage.Append(Environment.NewLine).Append("MachineName: ").Append(Environment.MachineName);
            exceptionMessage.Append(Environment.NewLine).Append("Message: ").Append(ex.Message);
            exceptionMessage.Append(Environment.NewLine).Append("Exception StackTrace:");
            exceptionMessage.Append(Environment.NewLine).Append(ex.StackTrace);

            // Null and empty both leave the finishServerUpdate section out.
            if(!string.IsNullOrEmpty(m_finishServerUpdateStackTrace))
            {
                exceptionMessage.Append(Environment.NewLine).Append("finishServerUpdate StackTrace:");
                exceptionMessage.Append(Environment.NewLine).Append(m_finishServerUpdateStackTrace);
            }

            #region Write Current DataUpdate Stats to the Exception Message
            // With no update in progress, only the general lines are written.
            if(m_currentUpdate != null)
            {
                exceptionMessage.Append(Environment.NewLine).Append("UpdateID: ").Append(m_currentUpdate.ID);
                exceptionMessage.Append(Environment.NewLine).Append("UpdateType: ").Append(m_currentUpdate.UpdateType);

                // The type checks are tried in order and only the first match is written; an
                // update of any other type contributes just its ID and UpdateType.
                if(m_currentUpdate is DataRowUpdate)
                {
                    // Delegates the per-operation dump, which also writes the same text to the
                    // Debug log.
                    exceptionMessage.Append(Environment.NewLine).Append(getCurrentServerDataRowUpdateString());
                }
                else if(m_currentUpdate is MassDeleteUpdate)
                {
                    MassDeleteUpdate massDeleteUpdate = m_currentUpdate as MassDeleteUpdate;

                    exceptionMessage.Append(Environment.NewLine).Append("ScheduleID: ").Append(massDeleteUpdate.ScheduleID);
                    exceptionMessage.Append(Environment.NewLine).Append("StartDateTime: ").Append(massDeleteUpdate.StartDateTime);
                    exceptionMessage.Append(Environment.NewLine).Append("EndDateTime: ").Append(massDeleteUpdate.EndDateTime);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteBreaks: ").Append(massDeleteUpdate.DeleteBreaks);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteJobs: ").Append(massDeleteUpdate.DeleteJobs);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteLockedBreaks: ").Append(massDeleteUpdate.DeleteLockedBreaks);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteLockedJobs: ").Append(massDeleteUpdate.DeleteLockedJobs);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteLockedShifts: ").Append(massDeleteUpdate.DeleteLockedShifts);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteLockedTimeoffs: ").Append(massDeleteUpdate.DeleteLockedTimeoffs);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteLockedUnavailables: ").Append(massDeleteUpdate.DeleteLockedUnavailables);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteRecurring: ").Append(massDeleteUpdate.DeleteRecurring);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteShifts: ").Append(massDeleteUpdate.DeleteShifts);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteTimeoffs: ").Append(massDeleteUpdate.DeleteTimeoffs);
                    exceptionMessage.Append(Environment.NewLine).Append("DeleteUnavailables: ").Append(massDeleteUpdate.DeleteUnavailables);
                }
                else if(m_currentUpdate is ActivateDeactivateScheduleUpdate)
                {
                    ActivateDeactivateScheduleUpdate activateDeactivateScheduleUpdate = m_currentUpdate as ActivateDeactivateScheduleUpdate;

                    exceptionMessage.Append(Environment.NewLine).Append("ScheduleID: ").Append(activateDeactivateScheduleUpdate.ScheduleID);
                    exceptionMessage.Append(Environment.NewLine).Append("IsActivating: ").Append(activateDeactivateScheduleUpdate.IsActivating);
                }
                else if(m_currentUpdate is TimeEventCollisionsDeleteUpdate)
                {
                    // Writes one line per ID in CascadingOrMassPrimaryDeletes; for example, two
                    // collided events give two [TimeEventID] lines.
                    foreach(Guid timeEventID in m_currentUpdate.CascadingOrMassPrimaryDeletes)
                    {
                        exceptionMessage.Append(Environment.NewLine).Append("[TimeEventID]").Append(timeEventID);
                    }
                }
            }
            #endregion

            return new Exception(exceptionMessage.ToString());
        }
        #endregion

        #region Debugging Methods

        /// <summary>
        /// Builds a readable dump of the current DataRowUpdate: a header with the update type and
        /// operation count, then one indented line per operation. A delete line looks like '
        /// [Delete][&lt;table&gt;][&lt;key1&gt;][&lt;key2&gt;]'. For other operations the table
        /// name is followed by [Column]value for every column. Returns an empty string, still
        /// logged, when no DataRowUpdate is in progress.
        /// </summary>
        private static string getCurrentServerDataRowUpdateString()
        {
            StringBuilder debugString = new StringBuilder();

            // Any exception while reading the update is caught and its text appended, so the
            // partial dump built so far is still logged and returned.
            try
            {
                if(m_currentUpdate != null && m_currentUpdate is DataRowUpdate)
                {
                    DataRowUpdate dataRowUpdate = m_currentUpdate as DataRowUpdate;

                    debugString.Append("[").Append(dataRowUpdate.UpdateType).Append("]").Append("Current Server DataRow Update object has ");

                    if(dataRowUpdate.DataRowOperations == null)
                        debugString.Append("(NULL) operations.");
                    else
                        debugString.Append(dataRowUpdate.DataRowOperations.Length);

                    debugString.Append(" operations.");

                    foreach(DataRowOperation operation in dataRowUpdate.DataRowOperations)
                    {
                        debugString.Append(Environment.NewLine).Append("     ").Append("[").Append(operation.DataOperationType).Append("]");

                        // For a conflicting operation, the ConflictType is appended directly after
                        // the bracketed operation type, without brackets of its own.
                        if(operation.IsConflict)
                            debugString.Append(operation.ConflictType);

                        if(operation.DataOperationType == DataOperationType.Delete)
                        {
                            debugString.Append("[").Append(operation.DataTableName).Append("]");

                            if(operation.DataRowKeys != null)
                            {
                                // DataRowKeys.Keys is cast to object[] and each key value is
                                // bracketed in order.
                                foreach(object o in (object[]) operation.DataRowKeys.Keys)
                                    debugString.Append("[").Append(o).Append("]");
                            }
                            else
                                debugString.Append("[NULL DataRowKeys]");
                        }
                        else
                        {
                            // Non-delete operations are resolved to a DataRow through
                            // getDataRowFromOperation; a null result is written as [NULL DataRow]
                            // instead of column values.
                            DataRow dataRow = getDataRowFromOperation(operation);

                            if(dataRow != null)
                            {
                                debugString.Append("[").Append(dataRow.Table.TableName).Append("]");

                                foreach(DataColumn column in dataRow.Table.Columns)
                                    debugString.Append("[").Append(column.ColumnName).Append("]").Append(dataRow[column.ColumnName]);
                            }
                            else
                                debugString.Append("[NULL DataRow]");
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                debugString.Append(string.Format("DataRowUpdate was corrupted and raised the following exception: {0}", ex));
            }

            // Logged at Debug level on every call, including the empty case.
            Logger.Log(Level.Debug, debugString.ToString());

            return debugString.ToString();
        }


        #endregion Debugging Methods

        #region Other


        /// <summary>
        /// Takes a primary time event operation. When an inactive schedule is loaded, it asks the
        /// remote service to resolve overlaps between that employee's StartDateTime to EndDateTime
        /// span and the loaded schedule's shifts, then removes the reported shifts locally.
        /// </summary>
        private static void handleInactiveShiftOverlap(PrimaryTimeEventOperation primaryOp)
        {
            // we have to log the inactive shifts unscheduled 
            // in the Inactive Shift Deletions Window

            List<ShiftDetails> m_deletedInactiveShift = new List<ShiftDetails>();

            // Row 0 of tblLoadedSchedule is taken as the inactive schedule; when none is loaded,
            // the list stays empty and nothing is removed.
            if(SchedulingData.Instance.IsInactiveScheduleLoaded)
                m_deletedInactiveShift = RemoteDataAccessManager.HandleOverlapsToInactiveSchedule(
                    SchedulingData.Instance.TimeEventData.tblLoadedSchedule[0].ScheduleID,
                    primaryOp.EmployeeID, primaryOp.StartDateTime, primaryOp.EndDateTime);

            //Delete shifts that were deleted by the service manager from the collectons
            if(m_deletedInactiveShift.Count > 0)
            {
                // Accumulates across calls; this method never clears m_deletedInactiveShifts.
                m_deletedInactiveShifts.AddRange(m_deletedInactiveShift);

                foreach(ShiftDetails shiftInfo in m_deletedInactiveShift)
                {
                    // Delete marks each matching local row deleted (or removes it if newly added),
                    // so the cached view matches what the service removed.
                    TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow = 
                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(shiftInfo.TimeEventID);

                    if(primaryTimeEventRow != null)     //can be null if we removed a shift that has a corresponding import with no shift id row
                        primaryTimeEventRow.Delete();
                }
            }
        }

        #endregion Other
    }
}
