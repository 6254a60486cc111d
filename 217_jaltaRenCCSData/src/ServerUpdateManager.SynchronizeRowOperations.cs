/*
 * Applies server-reported row changes to the client's cached scheduling tables, which all live
 * under SchedulingData.Instance. The primary, embedded and employee handlers skip conflicting
 * operations and then branch on Add, Modify or Delete. New or changed rows take their values from
 * item arrays fetched through RemoteDataAccessManager, and a primary time event may be written
 * together with a child row in the time off, shift or shadow table. Employee changes reload or
 * unload the cached employee and then bring tblSupervisor in line through
 * checkAddRemoveSupervisor. A separate endless loop waits for queued employee portal messages and
 * for a resume signal, then hands the work to the invocation target's thread.
 */
using System;
using System.Linq;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using System.Windows.Forms;

namespace jaltaRen.CCS.Data
{
    public static partial class ServerUpdateManager
    {
        /// <summary>
        /// Synchronizes a primary time event operation from the server with the local time event data.
        /// </summary>
        /// <param name="primaryOp">
        /// The operation representing the change to the primary time event data.
        /// </param>
        private static void synchronizePrimaryTimeEventRowOperation(PrimaryTimeEventOperation primaryOp)
        {
            // if the datarowoperation is not a conflict then proceed
            if (!primaryOp.IsConflict)
            {
                #region Handle Inactive Shift Overlap
                // If an inactive schedule is currently loaded.
                if (SchedulingData.Instance.IsInactiveScheduleLoaded
                    // If a BMU or time off is being added.
                    && (primaryOp.EventType == EventType.Timeoff || primaryOp.EventType == EventType.BreakMealUnpaid)
                    // If the operation is an add or an edit.
                    && (primaryOp.DataOperationType == DataOperationType.Add || primaryOp.DataOperationType == DataOperationType.Modify))
                {
                    // This runs only for time off and BMU adds or edits while an inactive schedule
                    // is loaded. It runs before any branch below changes the local tables, so the
                    // incoming row is not yet written when handleInactiveShiftOverlap is called.
                    handleInactiveShiftOverlap(primaryOp);
                }
                #endregion
                // An add is applied only when withinLoadedTimeSpans accepts it. An add outside
                // those spans matches neither the Modify nor the Delete branch below, so it is
                // ignored.
                if( primaryOp.DataOperationType == DataOperationType.Add && withinLoadedTimeSpans(primaryOp) )
                {
                    //if were adding a deleted bmu or shift don't add it again
                    if (SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(primaryOp.TimeEventID) == null)
                    {
                        // The primary row values are fetched once here and shared by every event
                        // type branch. If the server returns null, nothing is added and nothing is
                        // logged.
                        object[] itemArray = RemoteDataAccessManager.GetPrimaryTimeEventRowItemArray(primaryOp.TimeEventID, primaryOp.EventType);
                        if (itemArray != null)
                        {
                            // A BMU needs only a primary row, and it is kept only for employees in
                            // VisibleEmployeeList. Events for other employees, and event types not
                            // handled below, are not added.
                            if (primaryOp.EventType == EventType.BreakMealUnpaid &&
                                SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID))
                            {
                                // add row
                                TimeEventData.tblPrimaryTimeEventRow newPrimaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                // Assigning ItemArray sets the columns positionally, so the
                                // server's array must follow tblPrimaryTimeEvent's column order.
                                newPrimaryRow.ItemArray = itemArray;
                                SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(newPrimaryRow);
                            }
                            else if (primaryOp.EventType == EventType.Timeoff &&
                                SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID))
                            {
                                // add row
                                TimeEventData.tblPrimaryTimeEventRow newPrimaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                // A time off event is stored as a primary row plus a child row in
                                // tblTimeOffTimeEvent. Both rows are created first but attached to
                                // their tables only when both server arrays are present. If either
                                // array is null, the new rows are never added.
                                TimeEventData.tblTimeOffTimeEventRow newTimeOffRow = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.NewRow() as TimeEventData.tblTimeOffTimeEventRow;

                                object[] timeOffArray = RemoteDataAccessManager.GetTimeOffTimeEventRowItemArray(primaryOp.TimeEventID);

                                if (itemArray != null && timeOffArray != null)
                                {
                                    newPrimaryRow.ItemArray = itemArray;
                                    newTimeOffRow.ItemArray = timeOffArray;
                                    // The parent primary row is added before its child, the same
                                    // order used for the shift and shadow pairs below.
                                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(newPrimaryRow);
                                    SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.Rows.Add(newTimeOffRow);
                                }
                                else
                                {
                                    // Neither row is added in this case, so the time off event
                                    // stays absent locally.
                                    Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or timeoffArray was NULL during an 'Add' Operation.");
                                }
                            }
                            else if (primaryOp.EventType == EventType.Shift)
                            {
                                // only add the shift to the primary table if it is part of a loaded schedule and is already present in tblLoadedSchedule
                                if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(primaryOp.ScheduleID) != null)
                                {
                                    // add row
                                    TimeEventData.tblPrimaryTimeEventRow newPrimaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                    // A shift whose schedule is in tblLoadedSchedule is kept as a
                                    // real shift: a primary row plus a tblShiftTimeEvent child
                                    // with the same TimeEventID.
                                    TimeEventData.tblShiftTimeEventRow newShiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.NewRow() as TimeEventData.tblShiftTimeEventRow;

                                    // Shift details are requested only after the loaded-schedule
                                    // check passed, so no shift lookup is made for shifts that
                                    // will not be stored as shifts.
                                    object[] shiftArray = RemoteDataAccessManager.GetShiftTimeEventRowItemArray(primaryOp.TimeEventID);

                                    if (itemArray != null && shiftArray != null)
                                    {
                                        newPrimaryRow.ItemArray = itemArray;
                                        newShiftRow.ItemArray = shiftArray;
                                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(newPrimaryRow);
                                        SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.Rows.Add(newShiftRow);
                                    }
                                    else
                                    {
                                        // Neither row is added, so the shift stays absent from
                                        // both tables.
                                        Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or shiftArray was NULL during an 'Add' Operation.");
                                    }
                                }
                                else if (SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID)
                                    && !(SchedulingData.Instance.IsInactiveScheduleLoaded)
                                    && SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(primaryOp.ScheduleID).IsActive)
                                {
                                    // add row
                                    TimeEventData.tblPrimaryTimeEventRow newPrimaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                    // This branch is reached when the shift's schedule is not
                                    // loaded, the employee is visible, no inactive schedule is
                                    // loaded and the schedule's tblSchedule row is active. Such a
                                    // shift is kept as a shadow with a tblShadowTimeEvent child.
                                    // If any of these conditions fails, the shift is not added.
                                    TimeEventData.tblShadowTimeEventRow newShadowRow = SchedulingData.Instance.TimeEventData.tblShadowTimeEvent.NewRow() as TimeEventData.tblShadowTimeEventRow;

                                    object[] shadowArray = RemoteDataAccessManager.GetShadowTimeEventRowItemArray(primaryOp.TimeEventID);

                                    if (itemArray != null && shadowArray != null)
                                    {
                                        // The order matters here: ItemArray is assigned first and
                                        // EventType is overwritten afterwards. This replaces the
                                        // server's Shift value with Shadow; swapping the two lines
                                        // would leave the row typed as Shift.
                                        newPrimaryRow.ItemArray = itemArray;
                                        newPrimaryRow.EventType = (byte)EventType.Shadow; //Since we are adding a shift from an unloaded schedule and the user loads schedules it will be a shadow.
                                        newShadowRow.ItemArray = shadowArray;
                                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(newPrimaryRow);
                                        SchedulingData.Instance.TimeEventData.tblShadowTimeEvent.Rows.Add(newShadowRow);
                                    }
                                    else
                                    {
                                        // No primary or shadow row is added in this case.
                                        Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or shadowArray was NULL during an 'Add' Operation.");
                                    }
                                }
                            }
                        }
                    }
                }
                else if (primaryOp.DataOperationType == DataOperationType.Modify)
                {
                    #region Edit
                    // The existing row is found by the operation's first key, cast to Guid. The
                    // lookup happens before the span check so that a row which is now outside the
                    // loaded spans can still be removed in the final else-if branch.
                    TimeEventData.tblPrimaryTimeEventRow pRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID((Guid)(primaryOp.DataRowKeys[0]));
                    // if the event is within the timeframe then actually edit the row
                    if (withinLoadedTimeSpans(primaryOp))
                    {
                        // get updated item array from the server
                        object[] itemArray = RemoteDataAccessManager.GetPrimaryTimeEventRowItemArray(primaryOp.TimeEventID, primaryOp.EventType);

                        // if the row is not already in the data
                        if (pRow == null)
                        {
                            #region pRow Is NULL
                            // When the edited row is not cached, the Modify is handled like an Add
                            // and follows the same event-type and visibility rules. One such case
                            // is an event whose edit moved it into the loaded spans.
                            if (itemArray != null)
                            {
                                if (primaryOp.EventType == EventType.BreakMealUnpaid &&
                                    SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID))
                                {
                                    // add row
                                    pRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                    // The BMU row is created from the freshly fetched values, as
                                    // in the add path.
                                    pRow.ItemArray = itemArray;
                                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(pRow);
                                }
                                else if (primaryOp.EventType == EventType.Timeoff &&
                                    SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID))
                                {
                                    // add row
                                    pRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                    // As with an add, the time off parent and child are attached
                                    // only if both server arrays came back.
                                    TimeEventData.tblTimeOffTimeEventRow toRow = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.NewRow() as TimeEventData.tblTimeOffTimeEventRow;

                                    object[] timeOffArray = RemoteDataAccessManager.GetTimeOffTimeEventRowItemArray(primaryOp.TimeEventID);

                                    if (itemArray != null && timeOffArray != null)
                                    {
                                        pRow.ItemArray = itemArray;
                                        toRow.ItemArray = timeOffArray;
                                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(pRow);
                                        SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.Rows.Add(toRow);
                                    }
                                    else
                                    {
                                        // Neither row is added, so the edited time off event stays
                                        // absent locally.
                                        Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or timeoffArray was NULL during a 'Modify' Operation.");
                                    }
                                }
                                else if (primaryOp.EventType == EventType.Shift)
                                {
                                    // This is the same loaded-schedule rule as in the add path:
                                    // only shifts of loaded schedules are stored with a
                                    // tblShiftTimeEvent child.
                                    if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(primaryOp.ScheduleID) != null)
                                    {
                                        // add row
                                        pRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                        TimeEventData.tblShiftTimeEventRow shRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.NewRow() as TimeEventData.tblShiftTimeEventRow;

                                        object[] shiftArray = RemoteDataAccessManager.GetShiftTimeEventRowItemArray(primaryOp.TimeEventID);

                                        if (itemArray != null && shiftArray != null)
                                        {
                                            pRow.ItemArray = itemArray;
                                            shRow.ItemArray = shiftArray;
                                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(pRow);
                                            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.Rows.Add(shRow);
                                        }
                                        else
                                        {
                                            // Neither row is added, so the edited shift stays
                                            // absent locally.
                                            Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or shiftArray was NULL during a 'Modify' Operation.");
                                        }
                                    }
                                    else if (SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID)
                                        && !(SchedulingData.Instance.IsInactiveScheduleLoaded)
                                        && SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(primaryOp.ScheduleID).IsActive)
                                    {
                                        // add row
                                        pRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewRow() as TimeEventData.tblPrimaryTimeEventRow;
                                        // This is the shadow fallback for shifts of unloaded,
                                        // active schedules, under the same conditions as in the
                                        // add path.
                                        TimeEventData.tblShadowTimeEventRow newShadowRow = SchedulingData.Instance.TimeEventData.tblShadowTimeEvent.NewRow() as TimeEventData.tblShadowTimeEventRow;

                                        object[] shadowArray = RemoteDataAccessManager.GetShadowTimeEventRowItemArray(primaryOp.TimeEventID);

                                        if (itemArray != null && shadowArray != null)
                                        {
                                            pRow.ItemArray = itemArray;
                                            pRow.EventType = (byte)EventType.Shadow; //Since we are adding a shift from an unloaded schedule and the user loads schedules it will be a shadow.
                                            newShadowRow.ItemArray = shadowArray;
                                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(pRow);
                                            SchedulingData.Instance.TimeEventData.tblShadowTimeEvent.Rows.Add(newShadowRow);
                                        }
                                        else
                                        {
                                            // No primary or shadow row is added in this case.
                                            Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or shadowArray was NULL during a 'Modify' Operation.");
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region pRow Is Not NULL
                            // A cached row is updated in place through ItemArray rather than
                            // replaced, so the same DataRow object keeps its identity and its
                            // child relations.
                            if (itemArray != null)
                            {
                                // A cached shift has three outcomes. If its schedule is loaded,
                                // the shift and its child are refreshed. If not, but the employee
                                // is visible, it is rewritten as a shadow. Otherwise the primary
                                // row is deleted.
                                if (primaryOp.EventType == EventType.Shift)
                                {
                                    // only modify the shift row if its part of a loaded schedule 
                                    if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(primaryOp.ScheduleID) != null)
                                    {
                                        // The child shift row uses the same TimeEventID, and
                                        // parent and child receive fresh server values together.
                                        TimeEventData.tblShiftTimeEventRow shRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(primaryOp.TimeEventID);

                                        object[] shiftArray = RemoteDataAccessManager.GetShiftTimeEventRowItemArray(primaryOp.TimeEventID);

                                        if (itemArray != null && shiftArray != null)
                                        {
                                            pRow.ItemArray = itemArray;
                                            shRow.ItemArray = shiftArray;
                                        }
                                        else
                                        {
                                            // Neither row is changed, so the cached shift keeps
                                            // its old values.
                                            Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or shiftArray was NULL during a 'Modify' Operation where pRow was not NULL.");
                                        }
                                    }
                                    //If this employee is one that we could now see.
                                    else if (SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID))
                                    {
                                        //Update the itemArray to a Shadow timeevent.
                                        itemArray[SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.EventTypeColumn.Ordinal] = (byte)EventType.Shadow;
                                        // The fetched values are patched before they are assigned:
                                        // the event type becomes Shadow and RecurrenceID becomes
                                        // DBNull.Value. Indexing by column Ordinal keeps the patch
                                        // pointed at the right fields whatever the column order
                                        // is.
                                        itemArray[SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.RecurrenceIDColumn.Ordinal] = DBNull.Value;
                                        //Grab the shadow time event and load it.
                                        TimeEventData.tblShadowTimeEventRow shRow = SchedulingData.Instance.TimeEventData.tblShadowTimeEvent.FindByTimeEventID(primaryOp.TimeEventID);
                                        // The shadow child row's values come from the server by
                                        // the same TimeEventID.
                                        object[] shadowArray = RemoteDataAccessManager.GetShadowTimeEventRowItemArray(primaryOp.TimeEventID);
                                        if (itemArray != null && shadowArray != null)
                                        {
                                            pRow.ItemArray = itemArray;
                                            shRow.ItemArray = shadowArray;
                                        }
                                        else
                                        {
                                            // Neither row is changed in this case.
                                            Logger.Log(Level.Error, "synchronizePrimaryTimeEventRowOperation - itemArray or shadowArray was NULL during a 'Modify' Operation where pRow was not NULL.");
                                        }
                                    }
                                    else
                                    {
                                        //Delete the shift as its not one for the current week.
                                        pRow.Delete();
                                    }
                                }
                                else if (SchedulingData.Instance.VisibleEmployeeList.Contains(primaryOp.EmployeeID))
                                {
                                    //Handle adding a bmu that we couldn't see before.
                                    if (primaryOp.EventType == EventType.BreakMealUnpaid)
                                    {
                                        // For a visible employee's BMU or time off, only the
                                        // primary row is refreshed. The tblTimeOffTimeEvent child
                                        // is not fetched again on this path. Rows of employees
                                        // that are not visible are left unchanged.
                                        pRow.ItemArray = itemArray;

                                    }
                                    //If its a time off time event, add it to the table.
                                    if (primaryOp.EventType == EventType.Timeoff)
                                    {
                                        pRow.ItemArray = itemArray;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    else if (pRow != null)
                    {
                        // An edit that moved a cached event outside the loaded spans removes the
                        // local copy. By DataRow rules, a row added since the last AcceptChanges
                        // is removed outright; any other row is marked Deleted.
                        pRow.Delete();
                    }
                    #endregion
                }
                else if (primaryOp.DataOperationType == DataOperationType.Delete)
                {
                    // The row to delete is located by the operation's first key, not by
                    // TimeEventID.
                    TimeEventData.tblPrimaryTimeEventRow pRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID((Guid)(primaryOp.DataRowKeys[0]));
                    if (pRow != null)
                    {
                        // The child to delete is chosen by the cached row's own EventType, not by
                        // the operation's. Only Timeoff and Shift rows have a child removed here;
                        // for any other type, only the primary row is deleted.
                        if (pRow.EventType == (byte)EventType.Timeoff)
                        {
                            //Get the child timeoff time event row and delete it prior to deleting the parent (No constraints).
                            pRow.GettblTimeOffTimeEventRows()[0].Delete();
                        }
                        else if (pRow.EventType == (byte)EventType.Shift)
                        {
                            //Get the child shift time event row and delete it prior to deleting the parent (No constraints).
                            pRow.GettblShiftTimeEventRows()[0].Delete();
                        }
                        // The parent is deleted last, after its child has been removed.
                        pRow.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Processes the timeevent operation.
        /// </summary>
        /// <param name="embeddedOp">The data operation.</param>
        private static void synchronizeEmbeddedTimeEventRowOperation(EmbeddedTimeEventOperation embeddedOp)
        {
            // if the datarowoperation is not a conflict then proceed
            if (!embeddedOp.IsConflict)
            {
                if (embeddedOp.DataOperationType == DataOperationType.Add)
                {
                    // An embedded add is applied only if shouldBeLoaded accepts it, the event is
                    // not cached yet, and its parent shift exists in tblShiftTimeEvent. An add
                    // that fails any of these checks is ignored.
                    if (shouldBeLoaded(embeddedOp))
                    {
                        if (SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(embeddedOp.TimeEventID) == null &&
                            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(embeddedOp.ParentShiftID) != null)
                        {
                            //Only add the embedded time event if its parent shift exists in the datatable.
                            // make sure this row doesn't already exist

                            // add row
                            object[] itemArray = RemoteDataAccessManager.GetEmbeddedTimeEventRowItemArray(embeddedOp.TimeEventID, embeddedOp.EventType);
                            // A null result from the server means the row is not added.
                            if (itemArray != null)
                            {
                                TimeEventData.tblEmbeddedTimeEventRow newEmbeddedRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NewRow() as TimeEventData.tblEmbeddedTimeEventRow;
                                // The values must follow tblEmbeddedTimeEvent's column order,
                                // because ItemArray sets columns by position.
                                newEmbeddedRow.ItemArray = itemArray;
                                SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.Rows.Add(newEmbeddedRow);
                            }
                        }
                    }
                }
                else if (embeddedOp.DataOperationType == DataOperationType.Modify)
                {
                    // The cached row is looked up before the checks so that the else branch can
                    // remove it when the event should no longer be loaded.
                    TimeEventData.tblEmbeddedTimeEventRow eRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID((Guid)(embeddedOp.DataRowKeys[0]));
                    // A Modify is kept only while shouldBeLoaded holds and the parent shift is
                    // cached. If either check fails, any cached copy of the embedded event is
                    // deleted below.
                    if (shouldBeLoaded(embeddedOp)
                        && SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(embeddedOp.ParentShiftID) != null)
                    {
                        object[] itemArray = RemoteDataAccessManager.GetEmbeddedTimeEventRowItemArray(embeddedOp.TimeEventID, embeddedOp.EventType);

                        // A missing row is created from the fetched values, which turns the edit
                        // into an add.
                        if (eRow == null)
                        {
                            if (itemArray != null)
                            {
                                // add row
                                eRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NewRow() as TimeEventData.tblEmbeddedTimeEventRow;
                                eRow.ItemArray = itemArray;
                                SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.Rows.Add(eRow);
                            }
                        }
                        else
                        {
                            // edit row
                            if (itemArray != null)
                            {
                                // The values assigned here come from a second
                                // GetEmbeddedTimeEventRowItemArray call; the earlier itemArray
                                // only decides whether the update happens.
                                eRow.ItemArray = RemoteDataAccessManager.GetEmbeddedTimeEventRowItemArray(embeddedOp.TimeEventID, embeddedOp.EventType);
                            }
                        }
                    }
                    else
                    {
                        // If nothing is cached, there is nothing to remove.
                        if (eRow != null)
                        {
                            // delete row
                            eRow.Delete();
                        }
                    }
                }
                else if (embeddedOp.DataOperationType == DataOperationType.Delete)
                {
                    // A Delete removes the embedded row found by the operation's first key and
                    // does not check the parent shift.
                    TimeEventData.tblEmbeddedTimeEventRow eRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID((Guid)(embeddedOp.DataRowKeys[0]));
                    if (eRow != null)
                    {
                        // delete row
                        eRow.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Processes the employee operation.
        /// </summary>
        /// <param name="operation">The operation.</param>
        private static void synchronizeEmployeeRowOperation(DataRowOperation operation)
        {
            // Conflicting employee operations are ignored entirely.
            if( !operation.IsConflict )
            {
                // The first key is the employee ID. It is used for both the tblEmployee and the
                // tblSupervisor lookups below.
                Guid employeeID = (Guid)(operation.DataRowKeys[0]);

                if (operation.DataOperationType == DataOperationType.Add)
                {
                    // Because && short-circuits, the licensing call to the server is made only
                    // when the employee is not cached yet. An employee who is already cached is
                    // not reloaded by an Add.
                    if (SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID) == null
                        && RemoteDataAccessManager.IsEmployeeLisencedForCCS(employeeID))
                    {
                        //If an employee doesn't have a cached schedule AND is licensed for CCS, add him.
                        SchedulingData.Instance.LoadOrRefreshEmployeeData(employeeID);
                    }
                    // Supervisor status is checked on every add, even when the employee was
                    // already cached or is not licensed.
                    checkAddRemoveSupervisor(employeeID);
                }
                else if (operation.DataOperationType == DataOperationType.Modify)
                {
                    // A Modify asks the server about licensing every time. A licensed employee is
                    // loaded or refreshed whether or not they are cached.
                    if (RemoteDataAccessManager.IsEmployeeLisencedForCCS(employeeID))
                    {
                        //If an employee is licensed for CCS, load or refresh him.
                        SchedulingData.Instance.LoadOrRefreshEmployeeData(employeeID);
                    }
                    else
                    {
                        //If an employee is no longer licensed for CCS, delete him.
                        ConfigurationData.tblEmployeeRow e = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
                        // The employee's time event data is unloaded before the employee row is
                        // deleted, so no cached events are left for an employee who is no longer
                        // present.
                        if (e != null)
                        {
                            //Remove his data.
                            SchedulingData.Instance.UnloadEmployeeTimeeventData(new Guid[] { employeeID });
                            //Remove him.
                            e.Delete();
                        }
                    }

                    // The supervisor row is synchronized after the employee row has been handled,
                    // whichever way it went.
                    checkAddRemoveSupervisor(employeeID);
                }
                else if (operation.DataOperationType == DataOperationType.Delete)
                {
                    // A Delete does not ask the server anything. It removes the cached employee,
                    // their time event data and any supervisor row with the same ID.
                    ConfigurationData.tblEmployeeRow e = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
                    if (e != null)
                    {
                        //Remove his data.
                        SchedulingData.Instance.UnloadEmployeeTimeeventData(new Guid[] { employeeID });
                        //Remove him.
                        e.Delete();
                    }
                    //Remove the supervisor as well.
                    ConfigurationData.tblSupervisorRow s = SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(employeeID);
                    // An employee who was never a supervisor has no row here, and nothing is
                    // deleted.
                    if (s != null)
                    {
                        s.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Brings tblSupervisor in line with the server's IsSupervisor answer. If the server says
        /// yes and no row is cached, a row is added from server values. If the server says no and a
        /// row is cached, that row is deleted. When both agree, nothing changes, so an existing
        /// supervisor row is not refreshed here.
        /// </summary>
        private static void checkAddRemoveSupervisor(Guid employeeID)
        {
            bool b = RemoteDataAccessManager.IsSupervisor(employeeID);
            ConfigurationData.tblSupervisorRow s = SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(employeeID);
            if (b && s == null)
            {
                s = SchedulingData.Instance.ConfigurationData.tblSupervisor.NewtblSupervisorRow();
                // The new row is filled from the server before it is added to the table, so it
                // enters the table with all its values set.
                s.ItemArray = RemoteDataAccessManager.GetSupervisorRowItemArray(employeeID);
                SchedulingData.Instance.ConfigurationData.tblSupervisor.AddtblSupervisorRow(s);
            }
            else if (!b && s != null)
            {
                s.Delete();
            }
        }

        /// <summary>
        /// This loop has no break or return, so it runs for as long as its thread runs. Each pass
        /// waits for work and for the resume signal, then processes the queue on the invocation
        /// target's thread.
        /// </summary>
        private static void processEmployeePortalMessages()
        {
            while (true)
            {
                // When the queue is empty or no invocation target is set, the loop waits up to
                // 5000 ms for the enqueue signal. The timeout makes it re-check even without a
                // signal; for example, with messages queued but a null target, it polls every 5
                // seconds.
                if (m_employeePortalMessageQueue.Count == 0 || m_invocationTarget == null)
                {
                    m_employeePortalMessageEnqueued.WaitOne(5000, false);
                }
                // This wait has no timeout. While m_serverSynchronizationCanResume is unsignaled,
                // no portal message is processed.
                m_serverSynchronizationCanResume.WaitOne();
                // The queue count and the target are checked again after the waits, because either
                // wait may end with nothing to do.
                if (m_employeePortalMessageQueue.Count > 0)
                {
                    if (m_invocationTarget != null)
                    {
                        // Control.Invoke runs the delegate on the thread that owns the target and
                        // blocks this loop until it finishes. When InvokeRequired is false, the
                        // call is made directly on this thread.
                        if (m_invocationTarget.InvokeRequired)
                        {
                            InvocationTarget.Invoke(new MethodInvoker(
                                        delegate()
                                        {
                                            // All message handling happens inside
                                            // threadSafeProcessEmployeePortalMessages; this loop
                                            // only schedules it.
                                            threadSafeProcessEmployeePortalMessages();
                                        }
                                    ));
                        }
                        else
                        {
                            threadSafeProcessEmployeePortalMessages();
                        }
                    }
                }
            }
        }
    }
}
