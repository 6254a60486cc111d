/*
 * Exposes a per-call service over a table of work items, each with an identifier, a queue ID,
 * timestamps, a status, a priority and caller data. Add inserts an item as Pending. Acquire claims
 * the highest-priority due Pending item of a queue by setting it to InProgress. Release sets an
 * InProgress item back to Pending, and Complete, Cancel and Update rewrite an item found by its
 * identifier. Cleanup and PurgeQueue delete rows. Each write reads the row first and passes every
 * column to the same insert-or-update command, and each method returns its failure in HasErrors
 * and Error instead of throwing.
 */
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.DataAccess.Commands.Communications;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections;
using System.Data.SqlTypes;
using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Communications
{
    /// <summary>
    /// PerCall gives each request a fresh instance, so no instance state carries between calls; the
    /// static AcquireLock is the only state the calls share.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
    public class WorkItemService : IWorkItemService
    {
        #region Constructors
        public WorkItemService()
        {

        }
        #endregion

        /// <summary>
        /// Static, so every Acquire call in this process waits on the same monitor, even though
        /// each call runs on its own service instance.
        /// </summary>
        private static readonly object AcquireLock = new object();

        #region IWorkItemService implementation
        /// <summary>
        /// Inserts a new work item in the Pending state and returns the identifier generated for
        /// it, which the caller needs for Get, Release, Complete, Cancel and Update.
        /// </summary>
        public AddResponse Add(AddRequest request)
        {
            AddResponse response = new AddResponse();
            try
            {
                usp_InsertUpdatetblServices_Queueing insertWorkItem = new usp_InsertUpdatetblServices_Queueing();
                // The identifier is made here rather than by the database, so it is known before
                // the insert and can be returned without reading the row back.
                Guid identifier = Guid.NewGuid();
                // One timestamp is taken for both columns so a new row has equal created and
                // last-updated values; Cleanup measures TTL from the last-updated value.
                DateTime createdAndLastUpdatedTimeStamp = DateTime.Now;
                insertWorkItem.PIn_Identifier = new SqlGuid(identifier);
                insertWorkItem.PIn_CreatedTimeStamp = new SqlDateTime(createdAndLastUpdatedTimeStamp);
                insertWorkItem.PIn_LastUpdatedTimeStamp = new SqlDateTime(createdAndLastUpdatedTimeStamp);
                // New items start as Pending, the only status Acquire will claim.
                insertWorkItem.PIn_ItemStatus = new SqlByte((byte)WorkItemStatus.Pending);
                insertWorkItem.PIn_MarkedForDeletion = new SqlBoolean(false);
                insertWorkItem.PIn_QueueID = new SqlString(request.QueueID);
                insertWorkItem.PIn_RequestData = new SqlString(request.RequestData);
                // Response data starts empty; Complete or Update fill it in later.
                insertWorkItem.PIn_ResponseData = new SqlString(string.Empty);
                insertWorkItem.PIn_Priority = new SqlByte(request.Priority);
                insertWorkItem.PIn_CustomStatus = new SqlByte(request.Status);
                // The TTL is stored as given with no range check; only Update rejects values
                // outside 0 to 10080. Cleanup reads it as minutes and treats 0 as never expiring.
                insertWorkItem.PIn_TTL = new SqlInt64(request.TTL);
                // SqlDateTime only accepts dates from 1753 onward, so a request whose
                // ExecutionTime was left at its default DateTime throws here and comes back as an
                // error, before anything is written.
                insertWorkItem.PIn_ExecutionTime = new SqlDateTime(request.ExecutionTime);
                insertWorkItem.PIn_User  = new SqlString(request.User);

                insertWorkItem.Execute();
                // Set only after Execute returns, so a failed insert leaves Identifier at its
                // default value alongside HasErrors.
                response.Identifier = identifier;
            }
            catch (Exception exception)
            {
                // Every failure, including database errors, is turned into a flagged response
                // rather than an exception reaching the caller.
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }

            return response;
        }

        /// <summary>
        /// This method returns a work item that is unclaimed (ItemStatus of New) for the given QueueID.
        /// After the work item is identified, the item's status is update to "InProgress"
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AcquireResponse Acquire(AcquireRequest request)
        {
            AcquireResponse response = new AcquireResponse();
            // The lock covers both the read of pending rows and the write that marks the chosen
            // one InProgress. Two Acquire calls in this process therefore cannot both read the
            // same Pending row and both claim it. The guard only covers callers in this process;
            // it does not extend to other processes using the same table.
            lock (AcquireLock)
            try 
            {
                //Find all unclaimed work items for the given QueueID
                usp_SelecttblServices_QueueingByQueueID selectCommand = new usp_SelecttblServices_QueueingByQueueID();
                selectCommand.PIn_QueueID = new SqlString(request.QueueID);
                // The select returns rows of every status for the queue, so due Pending rows are
                // picked out in the loop below.
                usp_SelecttblServices_QueueingByQueueIDRowCollection workItemRows = selectCommand.Execute();

                ArrayList itemsQueued = new ArrayList();
                foreach (usp_SelecttblServices_QueueingByQueueIDRow workItemRow in workItemRows)
                {
                    // Comparing a SqlByte with a byte gives a SqlBoolean; a null ItemStatus gives
                    // SqlBoolean.Null, which the if below does not treat as true, so such rows are
                    // skipped.
                    SqlBoolean result = workItemRow.ItemStatus == (byte)WorkItemStatus.Pending;
                    // A row is due once the current time has reached its ExecutionTime. For
                    // example, with ExecutionTime 10:00, an Acquire at 09:59 skips it and one at
                    // 10:00 takes it.
                    if (result && SqlDateTime.GreaterThanOrEqual(new SqlDateTime(DateTime.Now), workItemRow.ExecutionTime))
                    {
                        itemsQueued.Add(workItemRow);
                    }
                }
                usp_SelecttblServices_QueueingByQueueIDRow foundItemRow = null;
                SqlDateTime claimedTimeStamp = SqlDateTime.Null;
                // When nothing is due, no row is written and WorkItemData stays unset, with no
                // error flagged; callers tell "queue empty" apart from failure by this.
                if (itemsQueued.Count > 0)
                {
                    //Sort on priority and executionTime
                    itemsQueued.Sort(new QueuedRowComparer());
                    // The first row after sorting is the one claimed; the others stay Pending for
                    // later calls.
                    foundItemRow = itemsQueued[0] as usp_SelecttblServices_QueueingByQueueIDRow;
                    //Update the status of the work item to show it being claimed
                    usp_InsertUpdatetblServices_Queueing updateCommand = new usp_InsertUpdatetblServices_Queueing();
                    updateCommand.PIn_Identifier = foundItemRow.Identifier;
                    // Kept in a variable so the response reports the same LastUpdatedTimeStamp
                    // that was written to the row.
                    claimedTimeStamp = new SqlDateTime(DateTime.Now);
                    updateCommand.PIn_LastUpdatedTimeStamp = claimedTimeStamp;
                    updateCommand.PIn_ItemStatus = (byte)WorkItemStatus.InProgress;

                    // Every other column is copied from the row as read so the insert-or-update
                    // call leaves them unchanged and only status and last-updated time differ.
                    updateCommand.PIn_CreatedTimeStamp = new SqlDateTime(foundItemRow.CreatedTimeStamp.Value);
                    updateCommand.PIn_CustomStatus = foundItemRow.CustomStatus.Value;
                    updateCommand.PIn_MarkedForDeletion = foundItemRow.MarkedForDeletion.Value;
                    updateCommand.PIn_Priority = foundItemRow.Priority.Value;
                    updateCommand.PIn_QueueID = foundItemRow.QueueID.Value;
                    updateCommand.PIn_RequestData = foundItemRow.RequestData.Value;
                    updateCommand.PIn_ResponseData = foundItemRow.ResponseData.Value;
                    updateCommand.PIn_TTL = foundItemRow.TTL.Value;
                    updateCommand.PIn_ExecutionTime = foundItemRow.ExecutionTime.Value;
                    updateCommand.PIn_User  = foundItemRow.User.Value;

                    // Runs inside the lock, so the next Acquire in this process only reads the
                    // table after this row is already InProgress.
                    updateCommand.Execute();
                }

                if (foundItemRow != null)
                {
                    // The response is built from the row as it was read, with ItemStatus and
                    // LastUpdatedTimeStamp set to the values stored by the claim.
                    response.WorkItemData = new WorkItemData(foundItemRow.Identifier.Value, foundItemRow.QueueID.Value, foundItemRow.CreatedTimeStamp.Value
                        , claimedTimeStamp.Value, foundItemRow.RequestData.Value, foundItemRow.ResponseData.Value, foundItemRow.Priority.Value
                        , WorkItemStatus.InProgress
                        , foundItemRow.CustomStatus.Value, Convert.ToInt32(foundItemRow.TTL.Value), foundItemRow.MarkedForDeletion.Value, foundItemRow.ExecutionTime.Value,foundItemRow.User.Value);
                }
            } catch (Exception exception) {
                // The lock is released as the lock block exits, whether the catch ran or not.
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }

        /// <summary>
        /// This method allows a work item to be released so it can be acquired by a different program that has the same
        /// QueueID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReleaseResponse Release(ReleaseRequest request)
        {
            ReleaseResponse response = new ReleaseResponse();
            try
            {

                //Check to see if the work item exists
                usp_SelecttblServices_Queueing selectCommand = new usp_SelecttblServices_Queueing();
                selectCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                usp_SelecttblServices_QueueingRowCollection workItemRows = selectCommand.Execute();
                // An unknown identifier does nothing and is not reported as an error.
                if (workItemRows.Count > 0)
                {
                    usp_SelecttblServices_QueueingRow workItemRow = workItemRows[0];
                    // Only an InProgress item is released; a Pending or Complete item is left as
                    // it is, again with no error.
                    if (workItemRow.ItemStatus.Value == (byte)WorkItemStatus.InProgress)
                    {
                        //Release the item
                        usp_InsertUpdatetblServices_Queueing updateCommand = new usp_InsertUpdatetblServices_Queueing();
                        updateCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                        updateCommand.PIn_LastUpdatedTimeStamp = new SqlDateTime(DateTime.Now);
                        // Back to Pending with its ExecutionTime unchanged, so an item whose time
                        // has already passed can be claimed by the very next Acquire on its queue.
                        updateCommand.PIn_ItemStatus = (byte)WorkItemStatus.Pending;

                        // The remaining columns are copied unchanged from the row so only status
                        // and last-updated time change.
                        updateCommand.PIn_CreatedTimeStamp = new SqlDateTime(workItemRow.CreatedTimeStamp.Value);
                        updateCommand.PIn_CustomStatus = workItemRow.CustomStatus.Value;
                        updateCommand.PIn_MarkedForDeletion = workItemRow.MarkedForDeletion.Value;
                        updateCommand.PIn_Priority = workItemRow.Priority.Value;
                        updateCommand.PIn_QueueID = workItemRow.QueueID.Value;
                        updateCommand.PIn_RequestData = workItemRow.RequestData.Value;
                        updateCommand.PIn_ResponseData = workItemRow.ResponseData.Value;
                        updateCommand.PIn_TTL = workItemRow.TTL.Value;
                        updateCommand.PIn_ExecutionTime = workItemRow.ExecutionTime.Value;
                        updateCommand.PIn_User  = workItemRow.User.Value;

                        updateCommand.Execute();
                    }
                }
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }

        /// <summary>
        /// This method indicates that a work item has finished processing.  When this method call returns, the work item
        /// state is "Done"
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CompleteResponse Complete(CompleteRequest request)
        {
            CompleteResponse response = new CompleteResponse();

            try
            {
                //Do not do anything if the given work item does not exist.
                usp_SelecttblServices_Queueing selectCommand = new usp_SelecttblServices_Queueing();
                selectCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                usp_SelecttblServices_QueueingRowCollection workItemRows = selectCommand.Execute();
                // When the identifier is not found, the method returns without checking
                // UpdateData, so a request with duplicate fields gets no error in that case.
                if (workItemRows.Count > 0)
                {
                    Hashtable parameters = new Hashtable();

                    //Validation.  Make sure that the update collection does not contain duplicate
                    //UpdateFields
                    for (int i = 0; i < request.UpdateData.Length; ++i)
                    {
                        // Each field may appear once; the Hashtable maps the field to the new
                        // value for lookup below.
                        UpdateFields field = request.UpdateData[i].FieldToUpdate;
                        //Throw an exception if the field name is already in the list
                        if (parameters.ContainsKey(field))
                        {
                            // For example, two entries that both set Priority fail here, the
                            // exception is caught below and nothing is written.
                            throw new ArgumentException("The UpdateData contains more than one update to the same field", "UpdateData");
                        }
                        // NewData is kept as an object and is converted or cast per field when the
                        // command is filled, so a value of the wrong type fails there.
                        parameters[field] = request.UpdateData[i].NewData;
                    }

                    // Only the first row is used; the identifier is expected to match at most one
                    // item.
                    usp_SelecttblServices_QueueingRow workItemRow = workItemRows[0];
                    //Do complete
                    usp_InsertUpdatetblServices_Queueing completeCommand = new usp_InsertUpdatetblServices_Queueing();
                    completeCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                    completeCommand.PIn_LastUpdatedTimeStamp = new SqlDateTime(DateTime.Now);
                    // The item is set to Complete whatever its current status, so a Pending item
                    // can be moved straight to Complete without being acquired.
                    completeCommand.PIn_ItemStatus = (byte)WorkItemStatus.Complete;

                    // Identity, queue and request data always come from the stored row; UpdateData
                    // cannot change them.
                    completeCommand.PIn_CreatedTimeStamp = new SqlDateTime(workItemRow.CreatedTimeStamp.Value);
                    completeCommand.PIn_QueueID = workItemRow.QueueID.Value;
                    completeCommand.PIn_RequestData = workItemRow.RequestData.Value;

                    // Each optional column below takes the value from UpdateData when that field
                    // was given, and otherwise keeps the stored value.
                    if (parameters.Contains(UpdateFields.ResponseData))
                    {
                        completeCommand.PIn_ResponseData = (string)parameters[UpdateFields.ResponseData];
                    }
                    else
                    {
                        completeCommand.PIn_ResponseData = workItemRow.ResponseData.Value;
                    }

                    if (parameters.Contains(UpdateFields.CustomStatus))
                    {
                        // Convert.ToByte throws for values outside 0 to 255, so a CustomStatus of
                        // 300 fails the whole call and nothing is written.
                        completeCommand.PIn_CustomStatus = Convert.ToByte(parameters[UpdateFields.CustomStatus]);
                    }
                    else
                    {
                        completeCommand.PIn_CustomStatus = workItemRow.CustomStatus.Value;
                    }

                    if (parameters.Contains(UpdateFields.Priority))
                    {
                        completeCommand.PIn_Priority = Convert.ToByte(parameters[UpdateFields.Priority]);
                    }
                    else
                    {
                        completeCommand.PIn_Priority = workItemRow.Priority.Value;
                    }

                    if (parameters.Contains(UpdateFields.MarkedForDeletion))
                    {
                        // A direct cast, so NewData must already be a bool; a string such as
                        // "true" throws InvalidCastException.
                        completeCommand.PIn_MarkedForDeletion = (bool)parameters[UpdateFields.MarkedForDeletion];
                    }
                    else
                    {
                        completeCommand.PIn_MarkedForDeletion = workItemRow.MarkedForDeletion.Value;
                    }

                    if (parameters.Contains(UpdateFields.TTL))
                    {
                        // The TTL value is converted with Convert.ToInt64, as in Update.
                        completeCommand.PIn_TTL = Convert.ToInt64(parameters[UpdateFields.TTL]);
                    }
                    else
                    {
                        // No range check is applied to the TTL here, unlike in Update.
                        completeCommand.PIn_TTL = workItemRow.TTL.Value;
                    }

                    if (parameters.Contains(UpdateFields.ExecutionTime))
                    {
                        // NewData must already be a DateTime; the cast does not parse strings.
                        completeCommand.PIn_ExecutionTime = (DateTime)parameters[UpdateFields.ExecutionTime];
                    }
                    else
                    {
                        completeCommand.PIn_ExecutionTime = workItemRow.ExecutionTime.Value;
                    }

                    if (parameters.Contains(UpdateFields.User))
                    {
                        completeCommand.PIn_User  = (string)parameters[UpdateFields.User];
                    }
                    else
                    {
                        completeCommand.PIn_User  = workItemRow.User.Value;
                    }

                    // One write stores the new status and any field changes together.
                    completeCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }


        /// <summary>
        /// This method marks a work item to be cancelled.  Cancelled work items are not cleaned up immediately.  Instead
        /// they are marked as cancelled awaiting cleanup.  This allows other applications that may be working on the item
        /// to detect that it has been cancelled.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CancelResponse Cancel(CancelRequest request)
        {
            CancelResponse response = new CancelResponse();

            try
            {
                //Find the work item
                usp_SelecttblServices_Queueing selectCommand = new usp_SelecttblServices_Queueing();
                selectCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                usp_SelecttblServices_QueueingRowCollection workItemRows = selectCommand.Execute();
                // An unknown identifier is ignored without flagging an error.
                if (workItemRows.Count > 0)
                {
                    usp_SelecttblServices_QueueingRow workItemRow = workItemRows[0];
                    //Execute the change on the item to mark it as cancelled
                    usp_InsertUpdatetblServices_Queueing changeCommand = new usp_InsertUpdatetblServices_Queueing();
                    changeCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                    changeCommand.PIn_LastUpdatedTimeStamp = new SqlDateTime(DateTime.Now);
                    // A cancelled item gets the Complete status plus the deletion flag, so Acquire
                    // no longer picks it and the next Cleanup deletes it. Until then Get still
                    // shows it, with MarkedForDeletion true, which is how a worker can see the
                    // cancel.
                    changeCommand.PIn_ItemStatus = (byte)WorkItemStatus.Complete;
                    changeCommand.PIn_MarkedForDeletion = new SqlBoolean(true);

                    // All other columns are kept from the stored row.
                    changeCommand.PIn_CreatedTimeStamp = new SqlDateTime(workItemRow.CreatedTimeStamp.Value);
                    changeCommand.PIn_CustomStatus = workItemRow.CustomStatus.Value;
                    changeCommand.PIn_Priority = workItemRow.Priority.Value;
                    changeCommand.PIn_QueueID = workItemRow.QueueID.Value;
                    changeCommand.PIn_RequestData = workItemRow.RequestData.Value;
                    changeCommand.PIn_ResponseData = workItemRow.ResponseData.Value;
                    changeCommand.PIn_TTL = workItemRow.TTL.Value;
                    changeCommand.PIn_ExecutionTime = workItemRow.ExecutionTime.Value;
                    changeCommand.PIn_User  = workItemRow.User.Value;

                    changeCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }

        /// <summary>
        /// This method returns the state of the work item with the given Identifier
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetResponse Get(GetRequest request)
        {
            GetResponse response = new GetResponse();
            try
            {
                usp_SelecttblServices_Queueing selectCommand = new usp_SelecttblServices_Queueing();
                selectCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                usp_SelecttblServices_QueueingRowCollection workItemRows = selectCommand.Execute();
                usp_SelecttblServices_QueueingRow workItem = null;
                // Unlike the other lookups, a missing item is reported as an error here.
                if (workItemRows.Count > 0)
                {
                    workItem = workItemRows[0];
                    response.WorkItemData = new WorkItemData(workItem.Identifier.Value, workItem.QueueID.Value, workItem.CreatedTimeStamp.Value
                        , workItem.LastUpdatedTimeStamp.Value, workItem.RequestData.Value, workItem.ResponseData.Value
                        , workItem.Priority.Value, (WorkItemStatus)workItem.ItemStatus.Value
                        , workItem.CustomStatus.Value, Convert.ToInt32(workItem.TTL.Value), workItem.MarkedForDeletion.Value, workItem.ExecutionTime.Value,workItem.User.Value);
                }
                else
                {
                    // The error is built from a new Exception so it goes through the same
                    // ESException conversion as caught failures.
                    string error = "No work item found in tblServices_Queueing";
                    response.HasErrors = true;
                    response.Error = ESException.FromException(new Exception(error));
                    // Both the not-found path and the catch below write to the log; the other
                    // methods only return the error.
                    Logger.Log(Level.Error, error);
                }
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
                Logger.Log(Level.Error, string.Format("Error occured while getting state of the work item  {0}", exception));
            }

            return response;
        }

        /// <summary>
        /// This method is used to update the data in a work item.  The result of this method is that the work item has new
        /// data (possibly none), but it remains in the same state as it was before the method was run.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UpdateResponse Update(UpdateRequest request)
        {
            UpdateResponse response = new UpdateResponse();
            try
            {
                // Duplicate checking runs before the lookup, so a request with a repeated field is
                // rejected even when the identifier does not exist.
                Hashtable parameters = new Hashtable();

                //Validation.  Make sure that the update collection does not contain duplicate
                //UpdateFields
                for (int i = 0; i < request.UpdateData.Length; ++i)
                {
                    UpdateFields field = request.UpdateData[i].FieldToUpdate;
                    //Throw an exception if the field name is already in the list
                    if (parameters.ContainsKey(field))
                    {
                        throw new ArgumentException("The UpdateData contains more than one update to the same field", "UpdateData");
                    }
                    parameters[field] = request.UpdateData[i].NewData;
                }

                //Find the work item
                usp_SelecttblServices_Queueing selectCommand = new usp_SelecttblServices_Queueing();
                selectCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                usp_SelecttblServices_QueueingRowCollection workItemRows = selectCommand.Execute();
                if (workItemRows.Count > 0)
                {
                    usp_SelecttblServices_QueueingRow workItemRow = workItemRows[0];
                    usp_InsertUpdatetblServices_Queueing updateCommand = new usp_InsertUpdatetblServices_Queueing();
                    updateCommand.PIn_Identifier = new SqlGuid(request.Identifier);
                    updateCommand.PIn_LastUpdatedTimeStamp = new SqlDateTime(DateTime.Now);
                    // The stored status is written back unchanged; Update never moves an item
                    // between states.
                    updateCommand.PIn_ItemStatus = workItemRow.ItemStatus;

                    // Created time, queue and request data are always kept from the row; only the
                    // fields below can change.
                    updateCommand.PIn_CreatedTimeStamp = new SqlDateTime(workItemRow.CreatedTimeStamp.Value);
                    updateCommand.PIn_QueueID = workItemRow.QueueID.Value;
                    updateCommand.PIn_RequestData = workItemRow.RequestData.Value;

                    // Each optional column takes the value from UpdateData when that field was
                    // given, and otherwise keeps the stored value.
                    if (parameters.Contains(UpdateFields.ResponseData))
                    {
                        updateCommand.PIn_ResponseData = (string)parameters[UpdateFields.ResponseData];
                    }
                    else
                    {
                        updateCommand.PIn_ResponseData = workItemRow.ResponseData.Value;
                    }

                    if (parameters.Contains(UpdateFields.CustomStatus))
                    {
                        // Convert.ToByte throws for values outside 0 to 255, which fails the call
                        // with nothing written.
                        updateCommand.PIn_CustomStatus = Convert.ToByte(parameters[UpdateFields.CustomStatus]);
                    }
                    else
                    {
                        updateCommand.PIn_CustomStatus = workItemRow.CustomStatus.Value;
                    }

                    if (parameters.Contains(UpdateFields.Priority))
                    {
                        updateCommand.PIn_Priority = Convert.ToByte(parameters[UpdateFields.Priority]);
                    }
                    else
                    {
                        updateCommand.PIn_Priority = workItemRow.Priority.Value;
                    }

                    if (parameters.Contains(UpdateFields.MarkedForDeletion))
                    {
                        updateCommand.PIn_MarkedForDeletion = (bool)parameters[UpdateFields.MarkedForDeletion];
                    }
                    else
                    {
                        updateCommand.PIn_MarkedForDeletion = workItemRow.MarkedForDeletion.Value;
                    }

                    if (parameters.Contains(UpdateFields.TTL))
                    {
                        Int64 newTTLValue = Convert.ToInt64(parameters[UpdateFields.TTL]);
                        // Seven days is 10080 minutes, so a TTL of 10080 is accepted and 10081 or
                        // -1 is rejected before any write.
                        if (newTTLValue < 0 || newTTLValue > (new TimeSpan(7, 0, 0, 0)).TotalMinutes)
                        {
                            throw new ArgumentException("TTL must be equal to or more than 0 and less than 7 days", "TTL");
                        }
                        updateCommand.PIn_TTL = newTTLValue;
                    }
                    else
                    {
                        updateCommand.PIn_TTL = workItemRow.TTL.Value;
                    }

                    if (parameters.Contains(UpdateFields.ExecutionTime))
                    {
                        // NewData must already be a DateTime; a later value here delays when
                        // Acquire can claim a Pending item.
                        updateCommand.PIn_ExecutionTime = (DateTime)parameters[UpdateFields.ExecutionTime];
                    }
                    else
                    {
                        updateCommand.PIn_ExecutionTime = workItemRow.ExecutionTime.Value;
                    }

                    if (parameters.Contains(UpdateFields.User))
                    {
                        updateCommand.PIn_User = (string)parameters[UpdateFields.User];
                    }
                    else
                    {
                        updateCommand.PIn_User = workItemRow.User.Value;
                    }
                    // One write stores all changed fields together with the new last-updated time.
                    updateCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }


        /// <summary>
        /// This method is used to clean up work items that should no longer be tracked.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public CleanupResponse Cleanup(CleanupRequest request)
        {
            CleanupResponse response = new CleanupResponse();
            try
            {
                // Identifiers are collected in full before any delete runs, so rows are not
                // removed while the result set is still being read.
                ArrayList deletedItemIdentifiers = new ArrayList();
                usp_SelecttblServices_QueueingAll selectAllCommand = new usp_SelecttblServices_QueueingAll();
                // Every row of every queue is read, so this call covers all queues at once.
                usp_SelecttblServices_QueueingAllRowCollection rows = selectAllCommand.Execute();
                //We check for all items that 
                //are marked for deletion                                       OR
                //have a TTL greater than zero and which have expired.
                DateTime now = DateTime.Now;
                // The single now value taken above is used for every row, so all rows are judged
                // against the same moment.
                foreach (usp_SelecttblServices_QueueingAllRow row in rows)
                {
                    // A row is removed when flagged, or when its TTL is positive and that many
                    // minutes have passed since its last update. For example, TTL 30 with last
                    // update at 10:00 is removed by a run at 10:31 but kept at 10:30. Since each
                    // write refreshes the last-updated time, any change restarts the countdown.
                    if ((row.MarkedForDeletion.Value == true) ||
                        ((row.TTL.Value > 0) && (row.LastUpdatedTimeStamp.Value.AddMinutes(row.TTL.Value) < now)))
                    {
                        deletedItemIdentifiers.Add(row.Identifier.Value);
                    }
                }

                // One command object is reused, with only its identifier changed before each
                // Execute.
                usp_DeletetblServices_Queueing deleteCommand = new usp_DeletetblServices_Queueing();
                foreach (Guid identifier in deletedItemIdentifiers)
                {
                    deleteCommand.PIn_Identifier = identifier;
                    // If a delete throws partway, the earlier deletes stay done, the catch flags
                    // the error and DeletedItemIdentifiers is left unset.
                    deleteCommand.Execute();
                }

                // The ArrayList is copied into a typed array for the response; with nothing to
                // delete this is an empty array, not null.
                Guid[] guidArray = new Guid[deletedItemIdentifiers.Count];
                deletedItemIdentifiers.CopyTo(guidArray);

                response.DeletedItemIdentifiers = guidArray;
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }

        /// <summary>
        /// This method deletes all the work items with the given QueueID.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PurgeQueueResponse PurgeQueue(PurgeQueueRequest request)
        {
            PurgeQueueResponse response = new PurgeQueueResponse();
            try
            {
                // Deletes every row with the queue ID whatever its status, including InProgress
                // items a worker may still hold.
                usp_DeletetblServices_QueueingByQueueID deleteCommand = new usp_DeletetblServices_QueueingByQueueID();
                deleteCommand.PIn_QueueID = new SqlString(request.QueueID);
                deleteCommand.Execute();
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }
            return response;
        }


        /// <summary>
        /// This method returns the state of all the work items with the the given QueueID
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetAllForQueueResponse GetAllForQueue(GetAllForQueueRequest request)
        {
            GetAllForQueueResponse response = new GetAllForQueueResponse();
            try
            {
                // Rows of every status are returned, in the order the select gives them; nothing
                // is filtered or sorted here.
                usp_SelecttblServices_QueueingByQueueID selectCommand = new usp_SelecttblServices_QueueingByQueueID();
                selectCommand.PIn_QueueID = new SqlString(request.QueueID);
                usp_SelecttblServices_QueueingByQueueIDRowCollection workItemRows = selectCommand.Execute();
                ArrayList responseData = new ArrayList();
                foreach (usp_SelecttblServices_QueueingByQueueIDRow workItemRow in workItemRows)
                {
                    // TTL is narrowed with Convert.ToInt32, which throws for values beyond the
                    // Int32 range and so fails the whole listing.
                    responseData.Add(new WorkItemData(workItemRow.Identifier.Value, workItemRow.QueueID.Value, workItemRow.CreatedTimeStamp.Value
                        , workItemRow.LastUpdatedTimeStamp.Value, workItemRow.RequestData.Value, workItemRow.ResponseData.Value
                        , workItemRow.Priority.Value, (WorkItemStatus)workItemRow.ItemStatus.Value
                        , workItemRow.CustomStatus.Value, Convert.ToInt32(workItemRow.TTL.Value), workItemRow.MarkedForDeletion.Value, workItemRow.ExecutionTime.Value,workItemRow.User.Value));
                }
                // Copied into a typed array so an empty queue yields an empty array, not null.
                WorkItemData[] responseDataArray = new WorkItemData[responseData.Count];
                responseData.CopyTo(responseDataArray);
                response.WorkItemDataCollection = responseDataArray;
            }
            catch (Exception exception)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(exception);
            }

            return response;
        }

        #endregion

        #region IComparer for QueueRow Comparisson

        /// <summary>
        /// Orders claimable rows for Acquire: higher priority first, then earlier ExecutionTime.
        /// </summary>
        private class QueuedRowComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                int priorityCompare = 0;
                // If either argument is not a queue row the comparer returns 0, treating the pair
                // as equal.
                if (x is usp_SelecttblServices_QueueingByQueueIDRow && y is usp_SelecttblServices_QueueingByQueueIDRow)
                {
                    usp_SelecttblServices_QueueingByQueueIDRow xRow = x as usp_SelecttblServices_QueueingByQueueIDRow;
                    usp_SelecttblServices_QueueingByQueueIDRow yRow = y as usp_SelecttblServices_QueueingByQueueIDRow;
                    // SqlByte.CompareTo gives a negative number when x has the lower priority;
                    // negating it puts the higher priority first, so priorities 5 and 2 compare as
                    // -1 with 5 ahead.
                    priorityCompare = xRow.Priority.CompareTo(yRow.Priority);

                    //Rows with numerically higher priority values come first,
                    // so the results of the compare are flipped.
                    priorityCompare = priorityCompare * -1;
                    //If the priority is the same, then determine which row has an earlier ExecutionTime
                    if (priorityCompare == 0)
                    {
                        // Only on equal priority does ExecutionTime decide, ascending, so the item
                        // due earliest is claimed first.
                        priorityCompare = xRow.ExecutionTime.CompareTo(yRow.ExecutionTime);
                    }
                }
                return priorityCompare;
            }

            #endregion
        }
        #endregion
    }
}
