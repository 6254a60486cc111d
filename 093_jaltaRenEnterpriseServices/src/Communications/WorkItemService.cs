/*
 * Runs a database-backed work-item queue as a WCF service, where each operation reads rows through
 * generated stored-procedure commands and writes whole rows back. A work item goes into the queue
 * as Queued through Add. Acquire hands out the best eligible item and marks it Acquired. Release
 * puts it back as Queued, while Complete and Cancel finish it. Cleanup deletes rows that are
 * marked for deletion or whose TTL has run out, and PurgeQueue empties a queue. Every operation
 * catches its own exceptions and reports them in the response through HasErrors and Error, rather
 * than letting them reach the caller.
 */
using System;
using System.Collections;
using System.Data.SqlTypes;
using System.ServiceModel;

using jaltaRen.EnterpriseServices.Communications.Messages;
using jaltaRen.EnterpriseServices.Communications.Types;

#pragma warning disable 2874

namespace jaltaRen.EnterpriseServices.Communications
{
	/// <summary>
	/// PerCall creates a new service instance for every request, so no instance state lasts between
	/// calls; the static AcquireLock is the only state shared between requests in this process.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	public class WorkItemService : global::jaltaRen.EnterpriseServices.Communications.IWorkItemService
	{
		public WorkItemService()
		{
		}

		/// <summary>
		/// Static so that it is shared by all per-call instances; only Acquire takes it, so it
		/// serializes Acquire calls against each other but not against the other operations.
		/// </summary>
		private static readonly object AcquireLock = new object();

		/// <summary>
		/// Inserts a new row for the request's queue and returns the freshly generated Guid that
		/// callers use as the handle for Get, Release, Complete, Cancel and Update.
		/// </summary>
		public AddResponse Add(AddRequest request)
		{
			AddResponse response = new AddResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing();

				// Generate the Identifier
				Guid identifier = Guid.NewGuid();
				// One timestamp is used for both Created and LastUpdated, so a new row starts with
				// both values equal.
				DateTime now = DateTime.Now;

				// Fill in the input
				cmd.PIn_Identifier = identifier;
				cmd.PIn_CreatedTimeStamp = now;
				cmd.PIn_LastUpdatedTimeStamp = now;
				// Starting as Queued makes the item visible to Acquire once its ExecutionTime has
				// been reached.
				cmd.PIn_ItemStatus = (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Queued;
				cmd.PIn_MarkedForDeletion = false;
				cmd.PIn_QueueID = request.QueueID;
				cmd.PIn_RequestData = request.RequestData;
				// A new item has no response yet; Complete or Update can fill ResponseData later.
				cmd.PIn_ResponseData = string.Empty;
				cmd.PIn_Priority = request.Priority;
				cmd.PIn_CustomStatus = request.Status;
				cmd.PIn_TTL = request.TTL;
				cmd.PIn_ExecutionTime = request.ExecutionTime;
				cmd.PIn_User = request.User;

				cmd.Execute();

				// Set only after Execute returns, so a failed insert leaves Identifier unset and
				// HasErrors true.
				response.Identifier = identifier;
			}
			catch (Exception ex)
			{
				// The same catch pattern appears in every operation: the exception is converted
				// with ESException.FromException and returned, so a caller must check HasErrors
				// instead of relying on a fault.
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Picks one Queued item from the queue whose ExecutionTime is not in the future, marks it
		/// Acquired, and returns it; if nothing qualifies, WorkItemData is left unset and no error
		/// is reported.
		/// </summary>
		public AcquireResponse Acquire(AcquireRequest request)
		{
			AcquireResponse response = new AcquireResponse();

			// The lock covers the select, the sort and the status update together, so two Acquire
			// calls in this process cannot both read the same row as Queued before either has
			// written Acquired.
			lock (AcquireLock)
			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueID cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueID();
				cmdSelect.PIn_QueueID = request.QueueID;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRowCollection result = cmdSelect.Execute();

				ArrayList queuedRowsSorted = new ArrayList();
				foreach (jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow row in result)
				{
					// Keeps only rows that are Queued and due, meaning the current time is at or
					// past ExecutionTime; Acquired, Completed and future-scheduled rows are
					// skipped.
					if (row.ItemStatus == (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Queued && SqlDateTime.GreaterThanOrEqual(new SqlDateTime(DateTime.Now), row.ExecutionTime) == true)
						queuedRowsSorted.Add(row);
				}

				{
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow row = null;
					// Taken once so that the LastUpdatedTimeStamp written to the row and the
					// timestamp returned in WorkItemData are the same value.
					DateTime acquiredTimeStamp = DateTime.Now;
					if (queuedRowsSorted.Count > 0)
					{
						// QueuedRowComparer puts the highest Priority first and breaks ties by the
						// earliest ExecutionTime, so index 0 is the item to hand out.
						queuedRowsSorted.Sort(new QueuedRowComparer());
						row = queuedRowsSorted[0] as jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow;

						// Do this as soon as possible, to prevent other AcquireRequests to receive the same message
						jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing();
						// The insert/update command receives every field; all fields except the
						// status and timestamp are copied from the row that was read, so only
						// those two change.
						cmd.PIn_Identifier = row.Identifier;
						cmd.PIn_LastUpdatedTimeStamp = acquiredTimeStamp;
						cmd.PIn_ItemStatus = (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Acquired;

						// Fill in all other fields with the old data
						cmd.PIn_CreatedTimeStamp = row.CreatedTimeStamp;
						cmd.PIn_CustomStatus = row.CustomStatus;
						cmd.PIn_MarkedForDeletion = row.MarkedForDeletion;
						cmd.PIn_Priority = row.Priority;
						cmd.PIn_QueueID = row.QueueID;
						cmd.PIn_RequestData = row.RequestData;
						cmd.PIn_ResponseData = row.ResponseData;
						cmd.PIn_TTL = row.TTL;
						cmd.PIn_ExecutionTime = row.ExecutionTime;
						cmd.PIn_User = row.User;

						cmd.Execute();
					}

					// When no row qualified, row is still null and the response goes back with no
					// WorkItemData.
					if (row != null)
						response.WorkItemData = new jaltaRen.EnterpriseServices.Communications.Types.WorkItemData(row.Identifier.Value, row.QueueID.Value, row.CreatedTimeStamp.Value, acquiredTimeStamp, row.RequestData.Value, row.ResponseData.Value, row.Priority.Value, jaltaRen.EnterpriseServices.Types.WorkItemStatus.Acquired, row.CustomStatus.Value, Convert.ToInt32(row.TTL.Value), row.MarkedForDeletion.Value, row.ExecutionTime.Value, row.User.Value);
				}
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Returns an Acquired item to Queued so that a later Acquire can pick it again; an unknown
		/// identifier or any other status leaves the row untouched and reports no error.
		/// </summary>
		public ReleaseResponse Release(ReleaseRequest request)
		{
			ReleaseResponse response = new ReleaseResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing();
				cmdSelect.PIn_Identifier = request.Identifier;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRowCollection result = cmdSelect.Execute();

				if (result.Count > 0)
				{
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRow row = result[0];

					// Only Acquired items are released, so releasing a Completed or already Queued
					// item does nothing.
					if (row.ItemStatus.Value == (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Acquired)
					{
						jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing();
						cmd.PIn_Identifier = request.Identifier;
						// A fresh LastUpdatedTimeStamp also restarts the TTL window that Cleanup
						// measures from this value.
						cmd.PIn_LastUpdatedTimeStamp = DateTime.Now;
						cmd.PIn_ItemStatus = (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Queued;

						// Fill in all other fields with the old data
						cmd.PIn_CreatedTimeStamp = row.CreatedTimeStamp.Value;
						cmd.PIn_CustomStatus = row.CustomStatus.Value;
						cmd.PIn_MarkedForDeletion = row.MarkedForDeletion.Value;
						cmd.PIn_Priority = row.Priority.Value;
						cmd.PIn_QueueID = row.QueueID.Value;
						cmd.PIn_RequestData = row.RequestData.Value;
						cmd.PIn_ResponseData = row.ResponseData.Value;
						cmd.PIn_TTL = row.TTL.Value;
						cmd.PIn_ExecutionTime = row.ExecutionTime.Value;
						cmd.PIn_User = row.User.Value;

						cmd.Execute();
					}
				}
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Marks an item Completed and applies the optional field changes in UpdateData in the same
		/// write; an unknown identifier does nothing and reports no error.
		/// </summary>
		public CompleteResponse Complete(CompleteRequest request)
		{
			CompleteResponse response = new CompleteResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing();
				cmdSelect.PIn_Identifier = request.Identifier;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRowCollection result = cmdSelect.Execute();

				if (result.Count > 0)
				{
					// Checking and preparing the update data
					Hashtable updates = new Hashtable();
					jaltaRen.EnterpriseServices.Communications.Types.UpdateFields updatingField;
					// A null UpdateData throws here and is reported through the catch; in this
					// method the field list is checked only after the row has been found.
					for (int i = 0; i < request.UpdateData.Length; i++)
					{
						updatingField = request.UpdateData[i].FieldToUpdate;
						if (updates.ContainsKey(updatingField) == true)
							throw new ArgumentException("The UpdateData contains more than one update to the same field", "UpdateData");
						updates[updatingField] = request.UpdateData[i].NewData;
					}

					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRow row = result[0];

					// Fill in all fields with the old data and then replace as necessary
					jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing();
					cmd.PIn_Identifier = request.Identifier;
					cmd.PIn_LastUpdatedTimeStamp = DateTime.Now;
					// Completed is always written, whatever status the item had before.
					cmd.PIn_ItemStatus = (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Completed;
					cmd.PIn_CreatedTimeStamp = row.CreatedTimeStamp.Value;
					cmd.PIn_QueueID = row.QueueID.Value;
					cmd.PIn_RequestData = row.RequestData.Value;

					// Set updates
					// Literally compare to the enum field types
					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ResponseData) == true)
						cmd.PIn_ResponseData = (string)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ResponseData];
					else
						cmd.PIn_ResponseData = row.ResponseData.Value;

					// Convert.ToByte throws OverflowException for values outside 0 to 255, which
					// ends up in the response error and prevents the write.
					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.CustomStatus) == true)
						cmd.PIn_CustomStatus = Convert.ToByte(updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.CustomStatus]);
					else
						cmd.PIn_CustomStatus = row.CustomStatus.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.Priority) == true)
						cmd.PIn_Priority = Convert.ToByte(updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.Priority]);
					else
						cmd.PIn_Priority = row.Priority.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.MarkedForDeletion) == true)
						cmd.PIn_MarkedForDeletion = (bool)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.MarkedForDeletion];
					else
						cmd.PIn_MarkedForDeletion = row.MarkedForDeletion.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.TTL) == true)
					{
						int newTTL = Convert.ToInt32(updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.TTL]);
						// Seven days is 10080 minutes: a TTL of 10080 is accepted and 10081 is
						// rejected, while 0 is allowed and means Cleanup never expires the item on
						// TTL alone.
						if (newTTL < 0 || newTTL > TimeSpan.FromDays(7).TotalMinutes)
							throw new ArgumentException("TTL must be equal to or more than 0 and less than 7 days", "TTL");
						cmd.PIn_TTL = newTTL;
					}
					else
					{
						cmd.PIn_TTL = row.TTL.Value;
					}

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ExecutionTime) == true)
						cmd.PIn_ExecutionTime = (DateTime)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ExecutionTime];
					else
						cmd.PIn_ExecutionTime = row.ExecutionTime.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.User) == true)
						cmd.PIn_User = (string)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.User];
					else
						cmd.PIn_User = row.User.Value;

					cmd.Execute();
				}
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Finishes an item as Completed with MarkedForDeletion set, so the next Cleanup deletes it
		/// whatever its TTL is.
		/// </summary>
		public CancelResponse Cancel(CancelRequest request)
		{
			CancelResponse response = new CancelResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing();
				cmdSelect.PIn_Identifier = request.Identifier;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRowCollection result = cmdSelect.Execute();

				if (result.Count > 0)
				{
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRow row = result[0];

					jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing();
					cmd.PIn_Identifier = request.Identifier;
					cmd.PIn_LastUpdatedTimeStamp = DateTime.Now;
					cmd.PIn_ItemStatus = (byte)jaltaRen.EnterpriseServices.Types.WorkItemStatus.Completed;

					// Fill in all other fields with the old data
					cmd.PIn_MarkedForDeletion = true;
					cmd.PIn_CreatedTimeStamp = row.CreatedTimeStamp.Value;
					cmd.PIn_CustomStatus = row.CustomStatus.Value;
					cmd.PIn_Priority = row.Priority.Value;
					cmd.PIn_QueueID = row.QueueID.Value;
					cmd.PIn_RequestData = row.RequestData.Value;
					cmd.PIn_ResponseData = row.ResponseData.Value;
					cmd.PIn_TTL = row.TTL.Value;
					cmd.PIn_ExecutionTime = row.ExecutionTime.Value;
					cmd.PIn_User = row.User.Value;

					cmd.Execute();
				}
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Reads one item by identifier and returns every stored field, including its current
		/// status cast back to WorkItemStatus.
		/// </summary>
		public GetResponse Get(GetRequest request)
		{
			GetResponse response = new GetResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing();
				cmdSelect.PIn_Identifier = request.Identifier;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRowCollection result = cmdSelect.Execute();

				{
					// If the select returns more than one row, only the first is used.
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRow row = null;
					if (result.Count > 0)
					{
						row = result[0];
					}

					response.WorkItemData = new jaltaRen.EnterpriseServices.Communications.Types.WorkItemData(row.Identifier.Value, row.QueueID.Value, row.CreatedTimeStamp.Value, row.LastUpdatedTimeStamp.Value, row.RequestData.Value, row.ResponseData.Value, row.Priority.Value, (jaltaRen.EnterpriseServices.Types.WorkItemStatus)row.ItemStatus.Value, row.CustomStatus.Value, Convert.ToInt32(row.TTL.Value), row.MarkedForDeletion.Value, row.ExecutionTime.Value, row.User.Value);
				}
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Changes the fields listed in UpdateData without changing the status; the field list is
		/// validated before the database is read, so a duplicate field fails without a select.
		/// </summary>
		public UpdateResponse Update(UpdateRequest request)
		{
			UpdateResponse response = new UpdateResponse();

			try
			{
				// Checking and preparing the update data
				Hashtable updates = new Hashtable();
				jaltaRen.EnterpriseServices.Communications.Types.UpdateFields updatingField;
				for (int i = 0; i < request.UpdateData.Length; i++)
				{
					updatingField = request.UpdateData[i].FieldToUpdate;
					if (updates.ContainsKey(updatingField) == true)
						throw new ArgumentException("The UpdateData contains more than one update to the same field", "UpdateData");
					updates[updatingField] = request.UpdateData[i].NewData;
				}

				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_Queueing();
				cmdSelect.PIn_Identifier = request.Identifier;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRowCollection result = cmdSelect.Execute();

				if (result.Count > 0)
				{
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingRow row = result[0];

					// Fill in all fields with the old data and then replace as necessary
					jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_InsertUpdatetblServices_Queueing();
					cmd.PIn_Identifier = request.Identifier;
					cmd.PIn_LastUpdatedTimeStamp = DateTime.Now;
					// The existing status is carried over, unlike Complete, which forces
					// Completed.
					cmd.PIn_ItemStatus = row.ItemStatus;
					cmd.PIn_CreatedTimeStamp = row.CreatedTimeStamp.Value;
					cmd.PIn_QueueID = row.QueueID.Value;
					cmd.PIn_RequestData = row.RequestData.Value;

					// Set updates
					// Literally compare to the enum field types
					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ResponseData) == true)
						cmd.PIn_ResponseData = (string)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ResponseData];
					else
						cmd.PIn_ResponseData = row.ResponseData.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.CustomStatus) == true)
						cmd.PIn_CustomStatus = Convert.ToByte(updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.CustomStatus]);
					else
						cmd.PIn_CustomStatus = row.CustomStatus.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.Priority) == true)
						cmd.PIn_Priority = Convert.ToByte(updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.Priority]);
					else
						cmd.PIn_Priority = row.Priority.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.MarkedForDeletion) == true)
						cmd.PIn_MarkedForDeletion = (bool)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.MarkedForDeletion];
					else
						cmd.PIn_MarkedForDeletion = row.MarkedForDeletion.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.TTL) == true)
					{
						// Read as long here, while Complete converts to int; the same 0 to 10080
						// minute range is enforced.
						long newTTL = Convert.ToInt64(updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.TTL]);
						if (newTTL < 0 || newTTL > TimeSpan.FromDays(7).TotalMinutes)
							throw new ArgumentException("TTL must be equal to or more than 0 and less than 7 days", "TTL");
						cmd.PIn_TTL = newTTL;
					}
					else
						cmd.PIn_TTL = row.TTL.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ExecutionTime) == true)
						cmd.PIn_ExecutionTime = (DateTime)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.ExecutionTime];
					else
						cmd.PIn_ExecutionTime = row.ExecutionTime.Value;

					if (updates.Contains(jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.User) == true)
						cmd.PIn_User = (string)updates[jaltaRen.EnterpriseServices.Communications.Types.UpdateFields.User];
					else
						cmd.PIn_User = row.User.Value;

					cmd.Execute();
				}
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Deletes every row in every queue that is marked for deletion or has outlived its TTL,
		/// and returns the identifiers it deleted.
		/// </summary>
		public CleanupResponse Cleanup(CleanupRequest request)
		{
			CleanupResponse response = new CleanupResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingAll cmdSelect = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingAll();
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingAllRowCollection result = cmdSelect.Execute();

				ArrayList markedForDeletion = new ArrayList();
				DateTime now = DateTime.Now;
				foreach (jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingAllRow row in result)
				{
					// Marked rows skip the TTL checks and are always collected.
					if (row.MarkedForDeletion.Value == false)
					{
						// Skip requests with no TTL
						if (row.TTL.Value <= 0)
							continue;

						// A row is kept while LastUpdated plus TTL minutes is still at or after
						// now; for example, LastUpdated 10:00 with TTL 30 is kept at 10:30 and
						// deleted at 10:31.
						if (row.LastUpdatedTimeStamp.Value.AddMinutes(row.TTL.Value) >= now)
							continue;
					}

					// This is marked for deletion
					markedForDeletion.Add(row.Identifier.Value);
				}

				// Perform the actual deletion
				jaltaRen.DataAccess.Commands.Communications.usp_DeletetblServices_Queueing cmd = new jaltaRen.DataAccess.Commands.Communications.usp_DeletetblServices_Queueing();
				// Rows are deleted one at a time with the same command object; if a delete throws,
				// the rows already deleted stay deleted, but DeletedItemIdentifiers is not set in
				// the error response.
				foreach (Guid identifier in markedForDeletion)
				{
					cmd.PIn_Identifier = identifier;
					cmd.Execute();
				}

				// Copied into a typed array because the response exposes Guid[] rather than the
				// untyped ArrayList.
				Guid[] deletedIdentifiers = new Guid[markedForDeletion.Count];
				markedForDeletion.CopyTo(deletedIdentifiers);
				response.DeletedItemIdentifiers = deletedIdentifiers;
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Deletes every row of the given queue in one command, whatever the status or TTL of each
		/// row.
		/// </summary>
		public PurgeQueueResponse PurgeQueue(PurgeQueueRequest request)
		{
			PurgeQueueResponse response = new PurgeQueueResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_DeletetblServices_QueueingByQueueID cmd = new jaltaRen.DataAccess.Commands.Communications.usp_DeletetblServices_QueueingByQueueID();
				cmd.PIn_QueueID = request.QueueID;
				cmd.Execute();
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		/// <summary>
		/// Returns every row of the queue with no filtering on status, due time or deletion flag,
		/// in the order the select returns them.
		/// </summary>
		public GetAllForQueueResponse GetAllForQueue(GetAllForQueueRequest request)
		{
			GetAllForQueueResponse response = new GetAllForQueueResponse();

			try
			{
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueID cmd = new jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueID();
				cmd.PIn_QueueID = request.QueueID;
				jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRowCollection result = cmd.Execute();

				ArrayList collection = new ArrayList();
				foreach (jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow row in result)
				{
					// Uses the stored LastUpdatedTimeStamp and status, so the caller sees
					// Acquired, Completed and marked rows as well.
					collection.Add(new jaltaRen.EnterpriseServices.Communications.Types.WorkItemData(row.Identifier.Value, row.QueueID.Value, row.CreatedTimeStamp.Value, row.LastUpdatedTimeStamp.Value, row.RequestData.Value, row.ResponseData.Value, row.Priority.Value, (jaltaRen.EnterpriseServices.Types.WorkItemStatus)row.ItemStatus.Value, row.CustomStatus.Value, Convert.ToInt32(row.TTL.Value), row.MarkedForDeletion.Value, row.ExecutionTime.Value, row.User.Value));
				}

				// Construct the response
				jaltaRen.EnterpriseServices.Communications.Types.WorkItemData[] workItemDataCollection = new jaltaRen.EnterpriseServices.Communications.Types.WorkItemData[collection.Count];
				collection.CopyTo(workItemDataCollection);
				response.WorkItemDataCollection = workItemDataCollection;
			}
			catch (Exception ex)
			{
				response.HasErrors = true;
				response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(ex);
			}

			return response;
		}

		#region Private Classes

		/// <summary>
		/// Orders queue rows for Acquire: higher Priority comes first, and for equal Priority the
		/// earlier ExecutionTime comes first.
		/// </summary>
		private class QueuedRowComparer : IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				int result = 0;
				// If either argument is not a queue row, the result stays 0 and the pair counts as
				// equal.
				if ((x is jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow) && (y is jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow))
				{
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow rowX = x as jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow;
					jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow rowY = y as jaltaRen.DataAccess.Commands.Communications.usp_SelecttblServices_QueueingByQueueIDRow;

					result = rowX.Priority.CompareTo(rowY.Priority);
					// Negating the ascending comparison turns it into a descending one; for
					// example, Priority 5 against 2 compares as positive, becomes negative, and 5
					// sorts first.
					result *= -1; // We want the highest priority to be at the top
					if (result == 0)
					{
						// ExecutionTime is not negated, so for Priority 3 at 09:00 and Priority 3
						// at 08:00, the 08:00 row sorts first.
						result = rowX.ExecutionTime.CompareTo(rowY.ExecutionTime);
					}
				}

				return result;
			}
			#endregion
		}
		#endregion Private Classes
	}
}
