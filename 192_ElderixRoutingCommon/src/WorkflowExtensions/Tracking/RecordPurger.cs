/*
 * Clears old routing data in two ways. PurgeTrackingRecords deletes event tracking rows older than
 * a cutoff with a single DELETE on a background thread. FindStateRecordsToPurgeAsync only selects
 * router state rows whose workflow ended long enough ago, asks the search index which of those
 * conversations are complete, and returns those to the caller. Both share the mProcessing flag, so
 * while one is running a second call to either returns at once without doing work. Database and
 * search errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Properties;
using System.Collections;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    /// <summary>
    /// Row shape for Database.SqlQuery, which maps the Id and ConversationId result columns onto
    /// these properties by name.
    /// </summary>
    public class TmpConversation
    {
        public int Id { get; set; }
        public string ConversationId { get; set; }
    }


    public class RecordPurger
    {
        #region Constants
        private const string SqlDateTimeFormat = "yyyyMMdd HH:mm:ss";
        #endregion



        #region Private Memebers

        /// <summary>
        /// Set for the whole of either public operation and cleared in a finally block, so an
        /// exception does not leave it set.
        /// </summary>
        private bool mProcessing;

        private readonly ISearchIndexWrapper mSearchProxy;

        #endregion

        #region Constructor

        public RecordPurger(ISearchIndexWrapper searchProxy)
        {
            mProcessing = false;
            mSearchProxy = searchProxy;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Blocks the caller until the async purge finishes; that method catches its own
        /// exceptions, so Wait normally returns without throwing.
        /// </summary>
        public void PurgeTrackingRecords(DateTime purgeTrackingRecordsOlder)
        {
            PurgeTrackingRecordsAsync(purgeTrackingRecordsOlder).Wait();
            Logger.Log(this, Level.Info, "Finished with PurgeTrackingRecords");
        }

        public async Task PurgeTrackingRecordsAsync(DateTime purgeTrackingRecordsOlder)
        {
            Logger.Log(this, Level.Info, "PurgeTrackingRecordsAsync beginning");

            if (mProcessing)
            {
                Logger.Log(this, Level.Warning, "PurgeTrackingRecordsAsync was called, but we're already in progress.  This means we have a very large set of records");
                return;
            }
            
            mProcessing = true;

            try
            {
                // LongRunning asks for a dedicated thread. The DELETE runs with CommandTimeout 0,
                // which ADO.NET treats as no time limit, so it can hold its thread for a long
                // time.
                await Task.Factory.StartNew(() =>
                {
                    using (var routerDbContext = new RouterDbContext(ConnectionInfo.GetConnectionString()))
                    {
                        ((IObjectContextAdapter)routerDbContext).ObjectContext.CommandTimeout = 0;
                        PurgeTrackingRecordsOlderThan(purgeTrackingRecordsOlder, routerDbContext);
                    }
                }, TaskCreationOptions.LongRunning);
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed! " + e);
                Logger.Log(this, Level.Warning, "PurgeTrackingRecords failed. Database could grow larger than expected. Error:{0}", e);
            }
            finally
            {
                mProcessing = false;
            }

            Logger.Log(this, Level.Info, "PurgeTrackingRecordsAsync ending");
        }

        /// <summary>
        /// Runs synchronously. On a failure partway through, it returns whatever conversations were
        /// collected before the exception.
        /// </summary>
        public List<Tuple<string, FolderNames?>> FindStateRecordsToPurgeAsync(IList<WorkflowType> workflowTypes, SearchType searchType, int purgeAfterNDays)
        {
            List<Tuple<string, FolderNames?>> ret = new List<Tuple<string, FolderNames?>>();

            Logger.Log(this, Level.Info, "PurgeStateRecordsAsync beginning");

            if (mProcessing)
            {
                Logger.Log(this, Level.Warning, "PurgeStateRecordsAsync was called, but we're already in progress.  This means we have a very large set of records");
                return ret;
            }
            
            mProcessing = true;

            try
            {
                using (var routerDbContext = new RouterDbContext(ConnectionInfo.GetConnectionString()))
                {
                    ((IObjectContextAdapter)routerDbContext).ObjectContext.CommandTimeout = 0;

                    int countOfTypes = workflowTypes.Count();
                    StringBuilder typeWhereClauseBuilder = new StringBuilder();
                    for (int i = 0; i < countOfTypes; i++)
                    {
                        // Builds an OR of enum values; for example, types with values 1 and 3 give
                        // "WorkflowType = 1 Or WorkflowType = 3". An empty list leaves the
                        // parentheses in the query empty, the query fails, and an empty list is
                        // returned.
                        typeWhereClauseBuilder.Append(string.Format("WorkflowType = {0}", (int)workflowTypes[i]));
                        if (i < countOfTypes - 1)
                        {
                            typeWhereClauseBuilder.Append(" Or ");
                        }
                    }

                    // A purgeAfterNDays of 30 becomes -30, so DATEADD selects rows whose workflow
                    // ended more than 30 days before the server's current time.
                    int daysInverted = 0 - purgeAfterNDays;

                    // Rows whose WorkflowEnded equals 1753-01-01, the lowest SQL datetime value,
                    // are excluded.
                    var sql = string.Format("SELECT Id,ConversationId FROM [dbo].[RouterStateRecords] WHERE WorkflowEnded < DATEADD(DAY,{0},GETDATE()) And WorkflowEnded <> (select cast('1753-1-1' as datetime)) And ({1})", daysInverted, typeWhereClauseBuilder);

                    var idList = routerDbContext.GetDatabase().SqlQuery<TmpConversation>(sql).Select(t => t.ConversationId).ToList();

                    int pageNumber = 0;
                    int pageSize = Settings.Default.ExpiredConversationValidationLimit;
                    // Each call passes the whole id list plus a page index and size. For example,
                    // 250 ids with a page size of 100 run pages 0, 1 and 2. The loop ends only
                    // when ExpiredConversationValidationLimit is above zero.
                    while (pageNumber * pageSize < idList.Count)
                    {
                        Logger.Log(this, Level.Info, "PurgeStateRecordsAsync:  Running validation for complete conversations. Page [{0}] PageSize [{1}]", pageNumber, pageSize);

                        // .Result waits for each page in turn. Each tuple holds the conversation
                        // id, whether it is complete, and its folder; only complete conversations
                        // are added to the result, together with their folder.
                        var scrubbedList = mSearchProxy.GetConversationExpiredState(idList, searchType, pageNumber, pageSize, TimeSpan.FromMinutes(1), true).Result.ToList();
                        pageNumber = pageNumber + 1;
                        
                        scrubbedList.ForEach((c => 
                        {
                            if(!c.Item2)
                            {
                                this.ConversationLog(Level.Info, c.Item1, "Conversation is not completed so router state recored will not be purged.");
                            }
                            else
                            {
                                this.ConversationLog(Level.Info, c.Item1, "PurgeStateRecordsAsync:  Conversation was in an completed state (FailedRoute, Handled, Junk or No Reply). Safe to remove from router state table.");
                                ret.Add(new Tuple<string, FolderNames?>(c.Item1, c.Item3));
                            }
                        }));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed! " + e);
                Logger.Log(this, Level.Warning, "PurgeStateRecordsAsync failed. Database could grow larger than expected. Error:{0}", e);
            }
            finally
            {
                mProcessing = false;
            }

            Logger.Log(this, Level.Info, "PurgeStateRecordsAsync ending");

            return ret;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The cutoff is formatted with the invariant culture as yyyyMMdd HH:mm:ss, which SQL
        /// Server reads the same way under any language setting. Fractions of a second are dropped,
        /// so the cutoff moves down to the whole second and rows within that last partial second
        /// are kept.
        /// </summary>
        private static void PurgeTrackingRecordsOlderThan(DateTime purgeAllOlder, IRouterDbContext db)
        {
            var sql = string.Format("DELETE FROM [dbo].[EventTrackingRecords] WHERE EventTime < '{0}'", purgeAllOlder.ToString(SqlDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
            
            Logger.Log(Level.Info, "Executing PurgeTrackingRecordsOlderThan SQL: {0}", sql);

            db.GetDatabase().ExecuteSqlCommand(sql);
        }

        #endregion
    }
}
