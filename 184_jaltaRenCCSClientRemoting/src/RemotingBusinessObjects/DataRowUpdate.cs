using System;
using System.Collections.Generic;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
	/// <summary>
	/// contains the list of all DataRowOpertions that hold the instructions for 
	/// adding/deleting/updating a row in a datatable, with parent
	/// </summary>
	[Serializable]
	public class DataRowUpdate : DataUpdate
	{
		#region Private Members
		#endregion

		#region Constructors
		public DataRowUpdate(DataUpdateType updateType) :
			base(Guid.Empty, updateType, new Dictionary<Guid, object>(), new Dictionary<Guid, object>())
		{}

		public DataRowUpdate(Guid clientID, DataUpdateType updateType) :
			base(clientID, updateType, new Dictionary<Guid, object>(), new Dictionary<Guid, object>())
		{ }

		public DataRowUpdate(DataUpdateType updateType, Dictionary<Guid, object> cascadingPrimaryDeletes, Dictionary<Guid, object> cascadingEmbeddedDeletes) :
			base(Guid.Empty, updateType, cascadingPrimaryDeletes, cascadingEmbeddedDeletes)
		{ }

		public DataRowUpdate(Guid clientID, DataUpdateType updateType, Dictionary<Guid, object> cascadingPrimaryDeletes, Dictionary<Guid, object> cascadingEmbeddedDeletes) :
			base(clientID, updateType, cascadingPrimaryDeletes, cascadingEmbeddedDeletes)
		{ }
		#endregion

		#region Protected Methods
		/// <summary>
		/// Marks our operations that clash with an update already queued. Checks run in order and
		/// each one stops at its first hit for that operation: queued deletes of the time event,
		/// business hours, a same-key queued operation, a deleted parent, special-case keys, then
		/// time overlaps. A second pass then spreads conflicts from our own updated parents to
		/// their updated children.
		/// </summary>
		public override void MarkConflicts(DataUpdate enqueuedUpdate)
		{
			// A queued mass delete is checked only against its delete ID lists. No row-key, parent
			// or overlap analysis is done against it.
			if (enqueuedUpdate is MassDeleteUpdate)
			{
				// this is our flag for valid mass delete safe deletes
				MassDeleteUpdate masterDelete = enqueuedUpdate as MassDeleteUpdate;
				foreach (DataRowOperation ourDataRowOperation in DataRowOperations)
				{
					if (ourDataRowOperation.IsConflict == false)
					{
						if (ourDataRowOperation is PrimaryTimeEventOperation)
						{
							PrimaryTimeEventOperation pteo = ourDataRowOperation as PrimaryTimeEventOperation;
							// is there a mass delete event associated with this PTE?
							if (masterDelete.containsCascadingOrMassPrimaryDeleteID(pteo.TimeEventID))
							{
								MarkConflict(ConflictType.DeleteConflictingWithUpdateAndInsert, ourDataRowOperation);
							}
						}
						else if (ourDataRowOperation is EmbeddedTimeEventOperation)
						{
							EmbeddedTimeEventOperation teo = ourDataRowOperation as EmbeddedTimeEventOperation;
							if (masterDelete.containsCascadingOrMassEmbeddedDeleteID(teo.TimeEventID))
							{
								MarkConflict(ConflictType.DeleteConflictingWithUpdateAndInsert, ourDataRowOperation);
							}
						}
					}
				}
			}
			else
			{
				// find out if the other update is an availability one
				if (enqueuedUpdate.UpdateType == DataUpdateType.CreateAvailabilityRequests && UpdateType == DataUpdateType.CreateAvailabilityRequests)
				{
					// bug hit in mass request generation - by marking everything in us as being in conflict (as with overlaps)
					// the incoming generated request is automatically safe deleted

					if (enqueuedUpdate.AvailabilityRequestEmployeeID == this.AvailabilityRequestEmployeeID)
					{
						// avail reqs only compete if they are for the same employee
						markAllOperationsAsAvailabilityConflict();
					}

				}
				else
				{

					foreach (DataRowOperation ourDataRowOperation in DataRowOperations)
					{
						if (ourDataRowOperation.IsConflict == false)
						{
							if (ourDataRowOperation is PrimaryTimeEventOperation)
							{
								PrimaryTimeEventOperation pteo = ourDataRowOperation as PrimaryTimeEventOperation;
								// is there a mass delete event associated with this PTE?
								if (enqueuedUpdate.containsCascadingOrMassPrimaryDeleteID(pteo.TimeEventID))
								{
									MarkConflict(ConflictType.DeleteConflictingWithUpdateAndInsert, ourDataRowOperation);
									continue;
								}
							}
							else if (ourDataRowOperation is EmbeddedTimeEventOperation)
							{
								EmbeddedTimeEventOperation teo = ourDataRowOperation as EmbeddedTimeEventOperation;
								if (enqueuedUpdate.containsCascadingOrMassEmbeddedDeleteID(teo.TimeEventID))
								{
									MarkConflict(ConflictType.DeleteConflictingWithUpdateAndInsert, ourDataRowOperation);
									continue;
								}
							}


							// Business hours rows are matched by ID through BusinessHoursChanged,
							// not by row key. The first key element must be a Guid or the cast
							// throws.
							if (ourDataRowOperation.DataTableName == "tblScheduleBusinessHours")
							{
								Guid id = (Guid)ourDataRowOperation.DataRowKeys[0];
								if (enqueuedUpdate.BusinessHoursChanged(id))
								{
									MarkBusinessHoursConflicts(id);
									continue;
								}
							}
							else
							{
								DataRowOperation enqueuedDataRowOperation = enqueuedUpdate.GetDataRowOperation(ourDataRowOperation.DataRowKeys);

								/// ************** Basic Table Level Overlap Analysis *******************
								/// 
								if (enqueuedDataRowOperation != null)
								{
									// A queued operation already in conflict is ignored, since it
									// will not be applied ahead of ours.
									if (enqueuedDataRowOperation.IsConflict == false)
									{
										// ok, we have a MASTER MATCH!
										// so we need to do our Table Level Overlap Analysis 
										if (enqueuedDataRowOperation.DataOperationType == DataOperationType.Delete)
										{
											MarkConflict(ConflictType.DeleteConflictingWithUpdateAndInsert, ourDataRowOperation);
											continue;
										}
										else
											if (enqueuedDataRowOperation.DataOperationType == DataOperationType.Add)
											{
												MarkConflict(ConflictType.OutOfOrderInsert, ourDataRowOperation);
												continue;
											}
											else
												if (enqueuedDataRowOperation.DataOperationType == DataOperationType.Modify)
												{
													MarkConflict(ConflictType.UpdateToBeUpdated, ourDataRowOperation);
													continue;
												}
									}
								}
							}

							/// Check to see if our parents are in conflict
							if (ourDataRowOperation.ParentRowKeys != null)
							{
								foreach (DataRowKey parentRowKey in ourDataRowOperation.ParentRowKeys)
								{
									DataRowOperation parentOperation = enqueuedUpdate.GetDataRowOperation(parentRowKey);
									if (parentOperation != null && !parentOperation.IsConflict && parentOperation.DataOperationType == DataOperationType.Delete)
									{
										// YES WE ARE!
										MarkConflict(ConflictType.ClientParentConflict, ourDataRowOperation);
										break;
									}
								}
							}
							else
							{
								Logger.Log(Level.Error, new Token("HandledEx"), "MarkConflicts dataRowOp.ParentRowKeys is null line 152");
							}

							/// *********************** Special Cases **************************
							/// 
							// Certain tables such as template side and doctor profile have non-standard 
							// primary keys.  As such, there needs to be special cases in place to check
							// the conflicts that will emerge.  In the case where there are special cases,
							// the check should already have been made on the basic primary key above,
							// so now we need to check the special cases.

							if (ourDataRowOperation.SpecialCaseKeys != null)
							{
								if (ourDataRowOperation.SpecialCaseKeys.Length > 0)
								{
									foreach (DataRowKey snd in ourDataRowOperation.SpecialCaseKeys)
									{
										if (enqueuedUpdate.ContainsSpecialCaseKey(snd))
										{
											MarkConflict(ConflictType.SpecialCase, ourDataRowOperation);
											break;
										}
									}
								}
							}

							// Time overlap is checked last and only for operations still free of
							// conflict. Primary events are compared with the same employee's
							// queued events that start on the same calendar day.
							if (ourDataRowOperation.IsConflict == false)
							{
								if (ourDataRowOperation is PrimaryTimeEventOperation)
								{
									PrimaryTimeEventOperation pteo = ourDataRowOperation as PrimaryTimeEventOperation;
									PrimaryTimeEventOperation[] enqueuedPrimaryTimeEventOperations = enqueuedUpdate.GetEmployeesPrimaryTimeEventOperations(pteo.EmployeeID, pteo.StartDateTime.Date);
									if (enqueuedPrimaryTimeEventOperations != null)
									{
										if (enqueuedPrimaryTimeEventOperations.Length > 0)
										{
											foreach (PrimaryTimeEventOperation pteo2 in enqueuedPrimaryTimeEventOperations)
											{
												if (pteo.ConflictsWith(pteo2))
												{
													MarkConflict(ConflictType.EmployeeTimeEventConflict, ourDataRowOperation);
													break;
												}
											}
										}
									}
								}
								else if (ourDataRowOperation is EmbeddedTimeEventOperation)
								{
									EmbeddedTimeEventOperation teo = ourDataRowOperation as EmbeddedTimeEventOperation;
									EmbeddedTimeEventOperation[] enqueuedEmbeddedEvents = enqueuedUpdate.GetEmbeddedTimeEventOperations(teo.ParentShiftID);
									if (enqueuedEmbeddedEvents != null)
									{
										if (enqueuedEmbeddedEvents.Length > 0)
										{
											// now we need to check to see if any of the 
											// enqueuedEmbeddedEvents collide with this event
											foreach (EmbeddedTimeEventOperation etoEnqueued in enqueuedEmbeddedEvents)
											{
												// Collisions add up on the operation across calls. A
												// break tolerates one colliding embedded event and
												// conflicts at the second, while a meal conflicts at
												// the first.
												if (teo.CollidesWith(etoEnqueued))
												{
													teo.AddCollision(etoEnqueued.TimeEventID);
													if (((teo.EventType == EventType.Break) && (teo.CollisionCount >= 2)) || ((teo.EventType == EventType.Meal) && (teo.CollisionCount >= 1)))
													{
														MarkConflict(ConflictType.EmployeeTimeEventConflict, teo);
														break;
													}
												}
											}
										}
									}
								}
							}
						}
					}


					// now we need to look at each of our update operations that are not in conflict
					// and mark them when a parent update of theirs is in conflict.
					foreach (DataRowOperation ourDataRowOperation in DataRowOperations)
					{
						if (ourDataRowOperation.DataOperationType == DataOperationType.Modify && !ourDataRowOperation.IsConflict)
						{
							if (ourDataRowOperation.ParentRowKeys != null)
							{
								foreach (DataRowKey parentRowKey in ourDataRowOperation.ParentRowKeys)
								{
									DataRowOperation parentOperation = GetDataRowOperation(parentRowKey);
									// Only a conflicting parent update spreads to child updates.
									// Child inserts and deletes are left as they are.
									if (parentOperation != null && parentOperation.IsConflict && parentOperation.DataOperationType == DataOperationType.Modify)
									{
										MarkConflict(ConflictType.DeleteOverriddenByParentDelete, ourDataRowOperation);
										break;
									}
								}
							}
							else
							{
								Logger.Log(Level.Error, new Token("HandledEx"), "MarkConflicts dataRowOp.ParentRowKeys is null line 252");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null, not an empty array, when no parent key resolves to an operation in this
		/// update.
		/// </summary>
		public override DataRowOperation[] GetParentOperations(DataRowOperation operation)
		{
			List<DataRowOperation> returnOperations = new List<DataRowOperation>();
			if (operation.ParentRowKeys != null)
			{
				foreach (DataRowKey parentKey in operation.ParentRowKeys)
				{
					DataRowOperation parentOp = GetDataRowOperation(parentKey);
					if (parentOp != null)
					{
						returnOperations.Add(parentOp);
					}
				}
			}
			else
			{
				Logger.Log(Level.Error, new Token("HandledEx"), "GetParentOperations operation.ParentRowKeys is null line 286");
			}

			if (returnOperations.Count > 0)
			{
				return returnOperations.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Marks every operation, including ones already in conflict, with
		/// AvailabilityRequestConflict.
		/// </summary>
		public void markAllOperationsAsAvailabilityConflict()
		{
			foreach (DataRowOperation operation in DataRowOperations)
			{
				MarkConflict(ConflictType.AvailabilityRequestConflict, operation);
			}
		}
		#endregion
	}
}
