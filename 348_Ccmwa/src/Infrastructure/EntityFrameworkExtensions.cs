using jaltaRen.Framework.Common.Logging;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Ccmwa.Infrastructure
{
	public static class EntityFrameworkExtensions
	{
		/// <summary>
		/// Retries SaveChanges on concurrency conflicts by refreshing the original values from the
		/// database. It returns the rows saved, or 0 if every attempt failed. Other errors are
		/// rethrown.
		/// </summary>
		public static int SaveChangesSafe(this DbContext context, int maxRetries = 10)
		{
			int rowsAffected = 0;

			bool retryNeeded = false;
			int retries = 0;
			Exception lastExceptionIfAny = null;

			do
			{
				try
				{
					rowsAffected = context.SaveChanges();
					retryNeeded = false;

					Logger.Log(Level.Debug, "Saved changes. {0} rows affected.", rowsAffected);

					if (rowsAffected == 0)
					{
						Logger.Log(Level.Debug, "Zero rows affected while saving changes to EF database");
						retryNeeded = false;
					}
				}
				catch (DbUpdateConcurrencyException ex)
				{
					Logger.Log(Level.Warn, "Error saving changes due to a concurrency exception. Retrying [{0}/{1}]...", retries, maxRetries);

					lastExceptionIfAny = ex;
					retryNeeded = true;

					// Single() throws if the conflict involves more or fewer than one entry.
					var entry = ex.Entries.Single();
					entry.OriginalValues.SetValues(entry.GetDatabaseValues());
				}
				catch (DbUpdateException ex)
				{
					// Handle failed optimistic concurrency
					if (ex.InnerException is OptimisticConcurrencyException)
					{
						// No records were updated -> Something is wrong
						// Or it can also happens when a conversation is started and chat is linked to another
						// conversations. After that, this new conversation cannot be saved, so we move forward
						if (ex.Entries.Any() == false)
						{
							retryNeeded = false;
                            Logger.Log(Level.Info, "Detected that the item had been removed from database (optimistic concurrency exception). It can be ignored safely.");
						}
						else
						{
							retryNeeded = true;

							Logger.Log(Level.Warn, "Error saving changes due to a optimistic concurrency exception. Retrying [{0}/{1}]...",
								retries, maxRetries);

							lastExceptionIfAny = ex;

							var entry = ex.Entries.Single();
							entry.OriginalValues.SetValues(entry.GetDatabaseValues());
						}
					}
					// Handle unexpected concurrency with addings or other updates
					else if (ex.InnerException is UpdateException)
					{
						var entries = ex.Entries.ToList();
						var databaseValues = entries.Count == 1 ? entries[0].GetDatabaseValues() : null;
						if (databaseValues == null)
						{
							throw;
						}

						retryNeeded = true;

						Logger.Log(Level.Warn, "Error saving changes. Retrying [{0}/{1}]...", retries, maxRetries);

						lastExceptionIfAny = ex;

						var entry = entries[0];
						entry.OriginalValues.SetValues(databaseValues);
					}
					else
					{
						// Non-concurrency failures propagate to the caller unchanged.
						throw;
					}
				}

				if (retryNeeded == false)
				{
					break;
				}
			}
			while (retries++ < maxRetries);

			// This check is true only when the final attempt also failed.
			if (retryNeeded)
			{
				Logger.Log(Level.Error, "Error saving changes. Max retry attempts [{0}] reached! Unable to save. Final exception to follow in next log line.",
					maxRetries);

				if (lastExceptionIfAny != null)
				{
					Logger.Log(lastExceptionIfAny);
				}
			}

			return rowsAffected;
		}
	}
}
