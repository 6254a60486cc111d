/*
 * Saves a batch of deleted and edited entities through the data portal one at a time, then queries
 * the collection type T with the stored filters to set TotalRecordCount. Deletions run before
 * updates, and each success records the entity's ID. With ContinueOnError, which is true by
 * default, a failure becomes a FailedRecord and the batch goes on; otherwise the first failure is
 * rethrown. The affected-record total is set in a finally block, so it reflects completed saves
 * even when an exception escapes.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.Commands
{
	[Serializable]
	internal class UpdateCommand<T, C> : CommandBase
		where T : EntityCollection<T, C>, IEntityCollection, new()
		where C : Entity<C>
	{
		private const string cReportingField = "Reporting";

		/// <summary>
		/// Filters passed to T.Where after the saves to compute TotalRecordCount.
		/// </summary>
		private readonly IEnumerable<WhereInfo> mWhereInfos;

		internal UpdateCommand(List<C> aUpdatedEntities, C[] aDeletedEntities, IEnumerable<WhereInfo> aWhereInfos)
		{
			this.FailedRecords = new List<FailedRecord>();
			this.UpdatedEntityIDs = new List<Guid>();
			this.DeletedEntityIDs = new List<Guid>();

			this.ContinueOnError = true;
			this.EntitiesToUpdate = aUpdatedEntities;
			this.EntitiesToDelete = aDeletedEntities;
			this.mWhereInfos = aWhereInfos;
		}

		public bool ContinueOnError { get; set; }

		public List<Guid> DeletedEntityIDs { get; set; }

		public List<Guid> UpdatedEntityIDs { get; set; }

		#region Protected methods & functions

		protected override void DataPortal_Execute()
		{
			var lTotalRecordsAffected = 0;
			var lTotalRecordsDeleted = 0;
			var lTotalRecordsUpdated = 0;

			UpdatedEntityIDs = new List<Guid>();
			DeletedEntityIDs = new List<Guid>();

			try
			{
				if (EntitiesToDelete != null && EntitiesToDelete.Length > 0)
				{
					foreach (var entity in EntitiesToDelete)
					{
						try
						{
							// Deleted entities go through the same DataPortal.Update call as
							// edited ones.
							DataPortal.Update(entity);
							lTotalRecordsDeleted++;
							DeletedEntityIDs.Add(entity.ID);
						}
						catch (Exception ex)
						{
							if (!ContinueOnError)
							{
								throw;
							}

							var entityType = entity.GetType();

							//populates the FailedRecord to be added to the exception later on
							var mReportingProperty = entityType.GetProperty(cReportingField);

							// Entity types that have a Reporting property add its value to the
							// failure record; others get an empty string.
							if (mReportingProperty == null)
							{
								FailedRecords.Add(new FailedRecord(entity.ID, entity.GetType().Name, entity.Name, string.Empty, ex));
							}
							else
							{
								var entityReporting = entityType.InvokeMember(cReportingField,
									BindingFlags.GetProperty,
									null,
									entity, null) as string;
								FailedRecords.Add(new FailedRecord(entity.ID, entity.GetType().Name, entity.Name, entityReporting, ex));
							}
						}
					}
				}

				//Loop through the list
				if (EntitiesToUpdate != null && EntitiesToUpdate.Count > 0)
				{
					foreach (var entity in EntitiesToUpdate)
					{
						try
						{
							DataPortal.Update(entity);
							lTotalRecordsUpdated++;
							UpdatedEntityIDs.Add(entity.ID);
						}
						catch (Exception ex)
						{
							if (!ContinueOnError)
							{
								throw;
							}

							var entityType = entity.GetType();

							//populates the FailedRecord to be added to the exception later on
							var mReportingProperty = entityType.GetProperty(cReportingField);
							if (mReportingProperty == null)
							{
								FailedRecords.Add(new FailedRecord(entity.ID, entity.GetType().Name, entity.Name, string.Empty, ex));
							}
							else
							{
								var entityReporting = entityType.InvokeMember(cReportingField,
									BindingFlags.GetProperty,
									null,
									entity, null) as string;
								FailedRecords.Add(new FailedRecord(entity.ID, entity.GetType().Name, entity.Name, entityReporting, ex));
							}
						}
					}
				}

				// The query runs only when no failure was rethrown, since a rethrow leaves the try
				// block before this point.
				var lUpdatedData = new T().Where(mWhereInfos);
				TotalRecordCount = lUpdatedData.GetTotalRecordCount();

				if (FailedRecords.Count > 0)
				{
					// Only the first failure's exception is checked; if it is a
					// DataPortalException, every failed record is added to its base exception's
					// Data, keyed by entity ID.
					var lException = FailedRecords.Select(fr => fr.Exception).ToList().First();

					if ((lException is DataPortalException))
					{
						FailedRecords.ForEach(fr => lException.GetBaseException().Data.Add(fr.ID, fr));
					}
				}
			}
			finally
			{
				// Runs even when a failure is rethrown, so TotalRecordsAffected counts the deletes
				// and updates completed before it.
				lTotalRecordsAffected = lTotalRecordsUpdated + lTotalRecordsDeleted;
				TotalRecordsAffected = lTotalRecordsAffected;
			}
		}

		#endregion Protected methods & functions

		#region Properties

		public int TotalRecordsAffected { get; private set; }

		public int TotalRecordCount { get; private set; }

		public List<C> EntitiesToUpdate { get; set; }

		public C[] EntitiesToDelete { get; set; }

		public List<FailedRecord> FailedRecords { get; private set; }

		#endregion Properties
	}
}
