/*
 * Runs caller-supplied Elasticsearch operations against monthly indices named prefix_year_month,
 * opening a closed historical index first and closing it again afterwards. IndexBase holds the
 * open/close logic that both subclasses share. Index works on one fixed index name. IndexRoller
 * starts at the month of a creation date and steps back one month at a time, either when the
 * target index does not exist or when the operation reports the record missing. Each subclass's
 * Execute methods follow the same order: check the index exists, open it if closed, run the
 * operation, then close it in a finally block if this call opened it.
 */
using System;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.Index
{
    /// <summary>
    /// Base for index wrappers; Name is the index the next operation targets, and subclasses may
    /// change it between attempts.
    /// </summary>
    internal abstract class IndexBase : IIndex
    {
        protected readonly IIndexMaintenanceClient mClient;
        /// <summary>
        /// Used only to identify the record in log messages and exception text.
        /// </summary>
        protected readonly string mRecordId;

        public string Name { get; protected set; }

        protected IndexBase(IIndexMaintenanceClient client, string recordId, string indexName)
        {
            mClient = client;
            mRecordId = recordId;
            Name = indexName;
        }

        public abstract T ExecuteRead<T>(Func<string, T> operation);
        public abstract void Execute(Action<string> operation, CancellationToken token = default(CancellationToken));
        public abstract bool ExecuteRecordExists(Func<string, bool> recordExistsOperation, CancellationToken token = default(CancellationToken), int? maxRollAttempts = null);

        /// <summary>
        /// Returns true only when this call actually opened the index, so callers know they must
        /// close it again; returns false if the index was already open, if the setting is off, or
        /// if a current-month index turned open while waiting.
        /// </summary>
        protected bool OpenIndexIfClosed()
        {
            if (!mClient.IsIndexClosed(Name) || Settings.Default.OpenIndexIfClosedEnabled == false)
            {
                return false;
            }

            // The current month is formatted without zero padding, matching SetCurrentIndexName,
            // so in March 2024 this tests for the suffix "_2024_3".
            if (Name.EndsWith($"_{DateTime.UtcNow.Year}_{DateTime.UtcNow.Month}")) // is this month's index?
            {
                Logger.Log(this, Level.Info, $"Index '{Name}' appeared closed when trying to access record '{mRecordId}', however no attempt will be made to try to open it at the moment, because it was the current year/month index, and it is highly unlikely that this index was actually closed (only historical indices may be manually closed). It probably appeared closed because it previously didn't exist and an indexing operation occured quasi-simultaneously... The thread will sleep for {Settings.Default.ShardInitializationDelay.Milliseconds} milliseconds and see if the index still appears closed... Stack trace: {Environment.StackTrace}");
                // A current-month index can briefly report closed while it is being created.
                // Waiting up to two delays gives shard initialization time before falling through
                // to an explicit open.
                Thread.Sleep(Settings.Default.ShardInitializationDelay);
                if (!mClient.IsIndexClosed(Name))
                {
                    Logger.Log(this, Level.Info, $"Index '{Name}' no longer appeared closed when trying to access record '{mRecordId}'!");
                    return false;
                }

                Logger.Log(this, Level.Info, $"Index '{Name}' STILL appeared closed when trying to access record '{mRecordId}' after {Settings.Default.ShardInitializationDelay.Milliseconds} milliseconds... The thread will sleep for another {Settings.Default.ShardInitializationDelay.Milliseconds} milliseconds as a final check...");
                Thread.Sleep(Settings.Default.ShardInitializationDelay);
                if (!mClient.IsIndexClosed(Name))
                {
                    Logger.Log(this, Level.Info, $"Index '{Name}' no longer appeared closed when trying to access record '{mRecordId}'!");
                    return false;
                }
            }

            Logger.Log(this, Level.Info, $"Opening index '{Name}' to access record '{mRecordId}'");
            mClient.OpenIndex(Name);
            // The open is asynchronous on the cluster side, so this polls with no upper bound
            // until the index reports open.
            while (!mClient.IsIndexOpen(Name))
            {
                Thread.Sleep(Settings.Default.ShardInitializationDelay);
            }

            return true;
        }

        /// <summary>
        /// Closes the given index unless it is already closed, closing is disabled in settings, or
        /// it is the current month's index, which is always left open.
        /// </summary>
        protected void CloseIfOpened(string indexName)
        {
            if (mClient.IsIndexClosed(indexName) || Settings.Default.CloseIndexIfOpenedEnabled == false) {
                return;
            }

            if (indexName.EndsWith($"_{DateTime.UtcNow.Year}_{DateTime.UtcNow.Month}")) // is this month's index?
            {
                Logger.Log(this, Level.Info, $"No attempt will be made to close the current year/month index '{indexName}' after accessing record '{mRecordId}' (only historical indices may be closed)");
                return;
            }

            Logger.Log(this, Level.Info, $"Closing index '{indexName}' after accessing record '{mRecordId}'");
            mClient.CloseIndex(indexName);
            // Keeps reissuing the close request after each delay until the cluster reports the
            // index closed; there is no retry limit.
            while (!mClient.IsIndexClosed(indexName))
            {
                Thread.Sleep(Settings.Default.ShardInitializationDelay);

                mClient.CloseIndex(indexName);
            }
        }

        protected void CloseIfOpened()
        {
            CloseIfOpened(Name);
        }
    }

    /// <summary>
    /// Wrapper for a single named index with no rolling to earlier months.
    /// </summary>
    internal class Index : IndexBase
    {
        public Index(IIndexMaintenanceClient client, string recordId, string indexName) : base(client, recordId, indexName)
        {
            Name = indexName;
        }

        public override T ExecuteRead<T>(Func<string, T> operation)
        {
            // A missing index is an error for reads and writes, but ExecuteRecordExists below
            // treats it as a plain false.
            if (!mClient.IndexExists(Name))
            {
                throw new Exception($"Cannot perform read on record '{mRecordId}' because index '{Name}' does not exist");
            }

            var wasIndexClosed = OpenIndexIfClosed();

            try
            {
                return operation(Name);
            }
            finally
            {
                // The close sits in finally so an index this call opened is closed again even when
                // the operation throws.
                if (wasIndexClosed)
                {
                    CloseIfOpened();
                }
            }
        }

        public override void Execute(Action<string> operation, CancellationToken token = default(CancellationToken))
        {
            if (!mClient.IndexExists(Name))
            {
                throw new Exception($"Cannot perform operation on record '{mRecordId}' because index '{Name}' does not exist");
            }

            var wasIndexClosed = OpenIndexIfClosed();

            try
            {
                operation(Name);
            }
            finally
            {
                if (wasIndexClosed)
                {
                    CloseIfOpened();
                }
            }
        }

        public override bool ExecuteRecordExists(Func<string, bool> recordExistsOperation, CancellationToken token = default(CancellationToken), int? maxRollAttempts = null)
        {
            if (!mClient.IndexExists(Name))
            {
                return false;
            }

            var wasIndexClosed = OpenIndexIfClosed();

            try
            {
                return recordExistsOperation(Name);
            }
            finally
            {
                if (wasIndexClosed)
                {
                    CloseIfOpened();
                }
            }
        }
    }

    /// <summary>
    /// Searches backward month by month from a record's creation month until the operation finds
    /// the record or no index exists.
    /// </summary>
    internal class IndexRoller : IndexBase
    {
        private readonly string mPrefix;
        private int mMonth;
        private int mYear;

        public int MaxRollAttempts { get; set; }

        public IndexRoller(IIndexMaintenanceClient client, string recordId, DateTime? dateCreated, string indexPrefix) : base(client, recordId, indexPrefix)
        {
            // With no creation date, or DateTime.MinValue, the search starts at the current UTC
            // month.
            if (!dateCreated.HasValue || dateCreated.Value == DateTime.MinValue)
            {
                mMonth = DateTime.UtcNow.Month;
                mYear = DateTime.UtcNow.Year;
            }
            else
            {
                mMonth = dateCreated.Value.ToUniversalTime().Month;
                mYear = dateCreated.Value.ToUniversalTime().Year;
            }

            mPrefix = indexPrefix;
            // Replaces the bare prefix that the base constructor stored as Name with the full
            // prefix_year_month name.
            SetCurrentIndexName();
            MaxRollAttempts = -1;
        }

        public override T ExecuteRead<T>(Func<string, T> operation)
        {
            while (true)
            {
                // IndexExists may itself roll back through several months before it finds an
                // index, so Name can change here.
                if (!IndexExists())
                {
                    var errorMessage = $"Cannot perform read on record '{mRecordId}' because it does not exist in the checked indices (last index checked: '{Name}')";
                    throw new MissingRecordException(mRecordId, errorMessage);
                }

                var wasIndexClosed = OpenIndexIfClosed();
                // The opened index name is captured before the try because Roll in the catch
                // changes Name; the finally must close the index that was opened, not the next
                // one.
                var indexName = string.Empty;
                if (wasIndexClosed)
                {
                    indexName = string.Copy(Name);
                }
                try
                {
                    return operation(Name);
                }
                catch (MissingRecordException)
                {
                    Roll();
                }
                finally
                {
                    //..we don't want to keep old indices open if we can help it
                    if (wasIndexClosed && !string.IsNullOrEmpty(indexName))
                    {
                        CloseIfOpened(indexName);
                    }
                }
            }
        }

        public override void Execute(Action<string> operation, CancellationToken token = default(CancellationToken))
        {
            // Cancellation is checked before the first attempt and between the existence check,
            // the open and the operation, but not while the operation runs.
            token.ThrowIfCancellationRequested();
            var operationCompleted = false;

            while (!operationCompleted)
            {
                if (!IndexExists())
                {
                    var errorMessage = $"Cannot perform operation on record '{mRecordId}' because it does not exist in the checked indices (last index checked: '{Name}')";
                    throw new MissingRecordException(mRecordId, errorMessage);
                }

                token.ThrowIfCancellationRequested();

                var wasIndexClosed = OpenIndexIfClosed();
                var indexName = string.Empty;
                if (wasIndexClosed)
                {
                    indexName = string.Copy(Name);
                }
                token.ThrowIfCancellationRequested();

                try
                {
                    operation(Name);
                    // Only a normal return ends the loop; any exception other than
                    // MissingRecordException propagates after the finally block has run.
                    operationCompleted = true;
                }
                catch (MissingRecordException)
                {
                    Roll();
                }
                finally
                {
                    //..we don't want to keep old indices open if we can help it
                    if (wasIndexClosed && !string.IsNullOrEmpty(indexName))
                    {
                        CloseIfOpened(indexName);
                    }
                }
            }
        }

        public override bool ExecuteRecordExists(Func<string, bool> recordExistsOperation, CancellationToken token = default(CancellationToken), int? maxRollAttempts = null)
        {
            token.ThrowIfCancellationRequested();
            var rollAttempts = 0;

            while (true)
            {
                if (!IndexExists())
                {
                    Logger.Log(this, Level.Debug, $"Record '{mRecordId}' not found in checked indices. Last index checked '{Name}'");
                    return false;
                }

                token.ThrowIfCancellationRequested();

                var wasIndexClosed = OpenIndexIfClosed();
                var indexName = string.Empty;
                if (wasIndexClosed)
                {
                    indexName = string.Copy(Name);
                }
                token.ThrowIfCancellationRequested();

                try
                {
                    if (recordExistsOperation(Name))
                    {
                        return true;
                    }

                    // A null or zero maxRollAttempts allows rolling until IndexExists fails. With
                    // 2, the first miss rolls (count 1), the second rolls (count 2), and the third
                    // returns false, so three indices are queried. A negative value returns false
                    // after the first miss.
                    if (maxRollAttempts == null || maxRollAttempts == 0 || ++rollAttempts <= maxRollAttempts.Value)
                    {
                        Roll();
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, $"Max Roll attempts of {MaxRollAttempts} reached and record '{mRecordId}' not found in checked indices. Last index checked '{Name}'");
                        return false;
                    }
                }
                finally
                {
                    //..we don't want to keep old indices open if we can help it
                    if (wasIndexClosed && !string.IsNullOrEmpty(indexName))
                    {
                        CloseIfOpened(indexName);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the operation against the current month's index and then every earlier month that
        /// exists, stopping at the first missing index or on cancellation.
        /// </summary>
        public void ExecuteExpunge(Action<string> operation, CancellationToken cancellationToken)
        {
            var operationCompleted = false;
            do
            {
                if (!IndexExists())
                {
                    // In a do-while, continue jumps to the loop condition, which now ends the
                    // loop.
                    operationCompleted = true;
                    continue;
                }

                var wasIndexClosed = OpenIndexIfClosed();
                var indexName = string.Empty;
                if (wasIndexClosed)
                {
                    indexName = string.Copy(Name);
                }
                try
                {
                    operation(Name);
                }
                finally
                {
                    //..we don't want to keep old indices open if we can help it
                    if (wasIndexClosed && !string.IsNullOrEmpty(indexName))
                    {
                        CloseIfOpened(indexName);
                    }
                    // Roll runs in finally, so it happens after every pass, including one where
                    // the operation threw; that exception still leaves the method.
                    Roll();
                }
            } while (!operationCompleted && !cancellationToken.IsCancellationRequested);
        }

        /// <summary>
        /// Checks at most IndexExistsMaxRollAttempts months, rolling between checks. With a setting
        /// of 3 it checks the starting month, rolls, checks, rolls, checks, and then returns false
        /// without a third roll. A setting of 0 or less returns false at once. On false, Name is
        /// left at the last index checked.
        /// </summary>
        private bool IndexExists()
        {
            var rollAttempt = 1;

            while (rollAttempt <= Settings.Default.IndexExistsMaxRollAttempts)
            {
                if (mClient.IndexExists(Name))
                {
                    return true;
                }

                if (++rollAttempt <= Settings.Default.IndexExistsMaxRollAttempts)
                {
                    Roll();
                }
            }

            return false;
        }

        /// <summary>
        /// Steps to the previous month and wraps across the year boundary, for example from 2024_1
        /// to 2023_12.
        /// </summary>
        private void Roll()
        {
            if (--mMonth == 0)
            {
                mMonth = 12;
                mYear--;
            }

            SetCurrentIndexName();
        }

        private void SetCurrentIndexName()
        {
            Name = $"{mPrefix}_{mYear}_{mMonth}";
        }
    }
}
