/*
 * Performs inserts, upserts, updates and deletes of one record type in Elasticsearch through a
 * client, while subclasses choose the index through the abstract GetIndex. Each write fills in the
 * record's dates, resolves an IIndex and calls the client. When delayedCommit is false, it waits
 * twice WriteFailureDelay and then retries a commit check up to MaxCommitRetries times. The async
 * variants run the synchronous path on a worker thread and race it against a timeout, sharing a
 * CancellationTokenSource whose token is checked between steps. A failed insert is retried once
 * after reopening the index if it exists but is closed.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Framework.Common.Logging;
    using Server.Common.Elasticsearch.Controllers.Index;
    using Server.Common.Elasticsearch.Controllers.IndexClient;
    using Server.Common.Elasticsearch.Models.IndexRecord;
    using Server.Common.Models;
    using Server.Common.Properties;

    /// <summary>
    /// <c>IndexControllerBase</c> is a base class that encapsulates basic functionalities to interact with the Elasticsearch Service
    /// </summary>
    public abstract class IndexControllerBase<TIndexClient, TIndexRecord, TPropertyName> : IIndexController<TIndexRecord, TPropertyName>
        where TIndexClient : IIndexCRUDClient<TIndexRecord, TPropertyName>, IIndexMaintenanceClient
        where TIndexRecord : IndexRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        /// <summary>
        /// Set once by the constructor; every client call here and in subclasses goes through it.
        /// </summary>
        internal TIndexClient Client { get; private set; }

        public string IndexPrefix { get; protected set; }

        /// <summary>
        /// <para>Gets a list of all the <c>TPropertyName</c> elements.</para>
        /// <para>Used for specified List-bound loop operations concerning all records of the target Index.</para>
        /// </summary>
        public IEnumerable<TPropertyName> AllProperties
        {
            // Enum.GetValues throws ArgumentException unless TPropertyName is an enum, which the
            // struct and IConvertible constraints alone do not ensure.
            get { return Enum.GetValues(typeof(TPropertyName)).Cast<TPropertyName>(); }
        }

        public void Insert(TIndexRecord record, bool delayedCommit = true)
        {
            Insert(record, delayedCommit, CancellationToken.None);
        }

        /// <summary>
        /// The timeout is in milliseconds: 0 waits with no limit, and any other value races the
        /// insert against Task.Delay(timeout), with 1 also delaying the insert by 100 ms so the
        /// delay can win. If the insert finishes first, the cancel only stops the delay, and
        /// awaiting rethrows any insert error. If the delay wins, the insert stops at its next
        /// token check, and that OperationCanceledException becomes a TimeoutException; an insert
        /// that completes or fails in another way is returned or rethrown unchanged.
        /// </summary>
        public async Task InsertAsync(TIndexRecord record, bool delayedCommit = true, int timeout = 0)
        {
            var cts = new CancellationTokenSource();
            var asyncTask = Task.Run(() =>
            {
                if (timeout == 1)
                {
                    Thread.Sleep(100); // Sleep for 100ms to ensure that the task does not complete instantly.
                }

                Insert(record, delayedCommit, cts.Token);
            }, cts.Token);

            if (timeout == 0)
            {
                await asyncTask;
            }
            else
            {
                var completedTask = await Task.WhenAny(asyncTask, Task.Delay(timeout, cts.Token));
                if (completedTask == asyncTask)
                {
                    cts.Cancel();
                    await asyncTask;
                }
                else
                {
                    try
                    {
                        cts.Cancel();
                        await asyncTask;
                    }
                    catch (OperationCanceledException)
                    {
                        throw new TimeoutException();
                    }
                }
            }
        }

        /// <summary>
        /// Dates that are null or DateTime.MinValue are set to now before GetIndex runs, so the
        /// index is chosen from the final DateCreated.
        /// </summary>
        protected virtual void Insert(TIndexRecord record, bool delayedCommit, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            if (!(record.DateCreated != null && record.DateCreated != DateTime.MinValue))
            {
                record.SetDateCreatedToNow();
            }

            if (!(record.DateModified != null && record.DateModified != DateTime.MinValue))
            {
                record.SetDateModifiedToNow();
            }

            var index = GetIndex(record.Id, record.DateCreated);

            try
            {
                Client.InsertRecord(record, index.Name);
            }
            catch
            {
                // A cancelled caller gets OperationCanceledException instead of a retry. Otherwise
                // the insert is repeated once, and only when an existing closed index was
                // reopened; in every other case the original exception is rethrown.
                token.ThrowIfCancellationRequested();
                
                if (OpenClosedExistingIndex(index.Name))
                {
                    Client.InsertRecord(record, index.Name);
                }
                else
                {
                    throw;
                }
            }

            if (!delayedCommit)
            {
                token.ThrowIfCancellationRequested();

                // Waits twice WriteFailureDelay before the first commit check, so the write has
                // time to land.
                Thread.Sleep(Settings.Default.WriteFailureDelay + Settings.Default.WriteFailureDelay);

                CommitInsert(record.Id, index.Name, token);
            }
        }
        
        /// <summary>
        /// Unlike Insert, DateModified is always overwritten and the index comes from the
        /// dateCreated argument, not the record; the timeout works as in InsertAsync through the
        /// shared helper.
        /// </summary>
        public async Task UpsertAsync(TIndexRecord record, DateTime dateCreated, bool delayedCommit = true, int timeout = 0)
        {
            var cts = new CancellationTokenSource();
            await UpdateAsync(record, cts, () =>
            {
                record.SetDateModifiedToNow();

                var indexName = GetIndex(record.Id, dateCreated).Name;
                Client.UpsertRecord(record, indexName);

                if (!delayedCommit)
                {
                    cts.Token.ThrowIfCancellationRequested();
                    
                    Thread.Sleep(Settings.Default.WriteFailureDelay + Settings.Default.WriteFailureDelay);

                    CommitInsert(record.Id, indexName, cts.Token);
                }

            }, timeout);
        }

        public void Update(TIndexRecord record)
        {
            Update(record, CancellationToken.None, true);
        }

        public async Task UpdateAsync(TIndexRecord record, int timeout = 0)
        {
            var cts = new CancellationTokenSource();
            await UpdateAsync(record, cts, () =>
            {
                Update(record, cts.Token, true);
            }, timeout);
        }

        /// <summary>
        /// The same timeout race as InsertAsync, for any action; the caller passes the source whose
        /// token the action checks, so the cancel on timeout reaches it.
        /// </summary>
        protected async Task UpdateAsync(TIndexRecord record, CancellationTokenSource cts, Action updateAction, int timeout = 0)
        {
            var asyncTask = Task.Run(() =>
            {
                if (timeout == 1)
                {
                    Thread.Sleep(100); // Sleep for 100ms to ensure that the task does not complete instantly.
                }

                updateAction();
            }, cts.Token);

            if (timeout == 0)
            {
                await asyncTask;
            }
            else
            {
                var completedTask = await Task.WhenAny(asyncTask, Task.Delay(timeout, cts.Token));
                if (completedTask == asyncTask)
                {
                    cts.Cancel();
                    await asyncTask;
                }
                else
                {
                    try
                    {
                        cts.Cancel();
                        await asyncTask;
                    }
                    catch (OperationCanceledException)
                    {
                        throw new TimeoutException();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the resolved index name so callers can commit or verify against it; failures
        /// from Execute are logged with the record ID and rethrown.
        /// </summary>
        protected virtual string Update(TIndexRecord record, CancellationToken token, bool updateDateModified = true)
        {
            if (updateDateModified)
            {
                record.SetDateModifiedToNow();
            }

            var index = GetIndex(record.Id, record.DateCreated);

            try
            {
                index.Execute(indexName =>
                {
                    Client.UpdateRecord(record, indexName);
                }, token);
            }
            catch(Exception e)
            {
                Logger.Log(this, Level.Error, "Exception occured while updating record '{0}'. {1}", record.Id, e.Message);
                throw;
            }

            return index.Name;
        }

        /// <summary>
        /// A blank ID throws. With delayedCommit false, CommitDelete confirms the removal, and it
        /// takes no token, so it cannot be cancelled.
        /// </summary>
        public void Delete(string recordId, DateTime? dateCreated = null, bool delayedCommit = true)
        {
            if (string.IsNullOrWhiteSpace(recordId))
            {
                Logger.Log(this, Level.Error, "Cannot delete record (missing ID)");
                throw new Exception("Cannot delete record (missing ID)");
            }

            var index = GetIndex(recordId, dateCreated);

            try
            {
                index.Execute(i => Client.DeleteRecord(recordId, i));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception occured while deleting record '{0}'. {1}", recordId, e.Message);
                throw;
            }

            if (!delayedCommit)
            {
                CommitDelete(recordId, index.Name);
            }
        }

        protected abstract IIndex GetIndex(string recordId, DateTime? dateCreated = null);

        protected IndexControllerBase(TIndexClient client)
        {
            Client = client;
        }

        /// <summary>
        /// Returns true only for an index that exists and was closed, after opening it and polling
        /// IsIndexOpen every ShardInitializationDelay until it reports open. A missing or already
        /// open index returns false, so Insert rethrows.
        /// </summary>
        private bool OpenClosedExistingIndex(string indexName)
        {
            if (Client.IndexExists(indexName))
            {
                if (Client.IsIndexClosed(indexName))
                {
                    Logger.Log(this, Level.Info, "Index {0} existed but was closed: opening it now...", indexName);

                    Client.OpenIndex(indexName);

                    while (!Client.IsIndexOpen(indexName))
                    {
                        Thread.Sleep(Settings.Default.ShardInitializationDelay);
                    }

                    Logger.Log(this, Level.Info, "Index {0} was successfully opened!", indexName);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the token before each attempt and retries Client.CommitInsert up to
        /// MaxCommitRetries times, with WriteFailureDelay after each failure. With a limit of 3 and
        /// three failures, it sleeps three times and then throws a CommitFailureException that
        /// carries the record ID.
        /// </summary>
        private void CommitInsert(string recordId, string indexName, CancellationToken token)
        {
            var commitCounter = 0;

            while (commitCounter < Settings.Default.MaxCommitRetries)
            {
                token.ThrowIfCancellationRequested();

                try
                {
                    Client.CommitInsert(recordId, indexName);
                    return;
                }
                catch (Exception)
                {
                    Thread.Sleep(Settings.Default.WriteFailureDelay);
                }
                finally
                {
                    ++commitCounter;
                }
            }

            if (commitCounter >= Settings.Default.MaxCommitRetries)
            {
                var error = string.Format("Failed to commit insertion of record '{0}' in index '{1}'", recordId, indexName);
                Logger.Log(this, Level.Error, error);
                throw new CommitFailureException(recordId, error);
            }
        }

        /// <summary>
        /// Follows the CommitInsert retry pattern but without a token, and throws a plain Exception
        /// after the last attempt.
        /// </summary>
        private void CommitDelete(string recordId, string indexName)
        {
            var commitCounter = 0;

            while (commitCounter < Settings.Default.MaxCommitRetries)
            {
                try
                {
                    Client.CommitDelete(recordId, indexName);
                    return;
                }
                catch (Exception)
                {
                    Thread.Sleep(Settings.Default.WriteFailureDelay);
                }
                finally
                {
                    ++commitCounter;
                }
            }

            if (commitCounter >= Settings.Default.MaxCommitRetries)
            {
                var error = string.Format("Failed to commit deletion of record '{0}' in index '{1}'", recordId, indexName);
                Logger.Log(this, Level.Error, error);
                throw new Exception(error);
            }
        }
    }
}
