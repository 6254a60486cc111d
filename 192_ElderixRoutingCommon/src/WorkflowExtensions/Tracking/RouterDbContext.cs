/*
 * Entity Framework context for the router's SQL Server tables: router state rows keyed by the
 * conversation id read from a media record, plus event tracking rows. A workflow start finds or
 * creates the row. A workflow end fills in the end time only when the workflow instance id
 * matches, and an enqueue event updates an existing row. Each write saves immediately, and because
 * change tracking is off, each write sets the entity's state through Entry before calling
 * SaveChanges. OnModelCreating registers CreateAndMigrateDatabaseInitializer, which calls back
 * into CreateMonitorProcAsync here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using EntityState = System.Data.Entity.EntityState;
using System.IO;
using System.Linq;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public sealed class RouterDbContext : DbContext, IRouterDbContext
    {
        /// <summary>
        /// With createDb true, a missing database is created immediately through the migrating
        /// initializer instead of waiting for the first query.
        /// </summary>
        public RouterDbContext(string connectionString,
                               bool createDb = false)
            : base(connectionString)
        {
            try
            {
                var dataSource = new SqlConnectionStringBuilder(connectionString)["data source"];
                Logger.Log(this, Level.Init, "Creating ZENVAFEN Routing Db context using data source: {0}", dataSource);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error trying to parse connection string {0}", e);
            }

            base.Configuration.ValidateOnSaveEnabled = false;       // for faster performance
            // With automatic change detection off, SaveChanges does not notice edits to loaded
            // entities; every write below therefore marks the entity's state itself.
            base.Configuration.AutoDetectChangesEnabled = false;    // for faster performance
            base.Configuration.LazyLoadingEnabled = false;
            // Proxy creation and lazy loading are off, so queries return plain entity instances
            // and navigation properties are not filled in on access.
            base.Configuration.ProxyCreationEnabled = false;

            if (createDb && !Database.Exists())
                CreateDb();
        }

        /// <summary>
        /// Uses the DbContext default constructor, which finds the connection by convention from
        /// the context's name.
        /// </summary>
        public RouterDbContext()
        { }

        public IDbSet<EventTrackingRecord> TrackingRecords { get; set; }
        public IDbSet<RouterStateRecord> RouterStateRecord { get; set; }

        public bool DatabaseExists()
        {
            return this.Database.Exists();
        }

        /// <summary>
        /// Returns true only when a query against the state table completes; any exception is
        /// logged and yields false.
        /// </summary>
        public bool DatabaseConnected()
        {
            var result = false;

            try
            {
                Set<RouterStateRecord>().FirstOrDefault(); // Fake a query to see if this results in an exception.
                result = true;
            }
            catch (Exception cbe)
            {
                Logger.Log(this, cbe);
            }

            return result;
        }

        public Database GetDatabase()
        {
            return this.Database;
        }

        /// <summary>
        /// Reads proc_DatabaseUsageMonitor.sql from the application base directory and runs it
        /// batch by batch. A missing file is logged and nothing is run.
        /// </summary>
        public void CreateMonitorProcAsync(DbContext context)
        {
            string path = string.Format(@"{0}{1}", AppDomain.CurrentDomain.BaseDirectory, "proc_DatabaseUsageMonitor.sql");

            if (!File.Exists(path))
            {
                Logger.Log(Level.Error, "The script file does not exist in [{0}] ", path);
                return;
            }

            try
            {
                // GO is a client-tool batch separator that ExecuteSqlCommand does not accept, so
                // the text is split on the exact string "GO", each piece is trimmed, and blank
                // pieces are dropped.
                var sqlStatements = File.ReadAllText(path)
                    .Split(new string[] { "GO" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(sqlStatement => sqlStatement.Trim())
                    .Where(trimmedSqlStatement => !string.IsNullOrEmpty(trimmedSqlStatement));

                foreach (var statement in sqlStatements)
                {
                    try
                    {
                        // Each batch has its own catch, so a failing batch is logged and the later
                        // batches still run.
                        context.Database.ExecuteSqlCommand(statement);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        
        /// <summary>
        /// Returns the first row matching the conversation id, or null; when duplicate rows exist,
        /// only one of them is returned.
        /// </summary>
        private RouterStateRecord FindRouterStateRecord(string conversationId)
        {
            // Try to find existing entry!
            var existingEntry = Set<RouterStateRecord>().Where(r => r.ConversationId == conversationId).FirstOrDefault();

            if (existingEntry == null)
            {
                this.ConversationLog(Level.Debug, conversationId, "Failed to find entry in router state records.");
            }
            else
            {
                this.ConversationLog(Level.Debug, conversationId, "Successfully found in router state records.");
            }

            return existingEntry;
        }

        /// <summary>
        /// Any, Count and ToList each send their own query. More than one match is logged as a
        /// warning, and all matches are returned.
        /// </summary>
        private List<RouterStateRecord> FindRouterStateRecords(string conversationId)
        {
            // Try to find existing entry!
            var existingEntryCollection = Set<RouterStateRecord>().Where(r => r.ConversationId == conversationId);

            if(!existingEntryCollection.Any())
            {
                this.ConversationLog(Level.Debug, conversationId, "Failed to find entry in router state records.");
            }
            else if (existingEntryCollection.Count() == 1)
            {
                this.ConversationLog(Level.Debug, conversationId, "Successfully found in router state records.");
            }
            else
            {
                this.ConversationLog(Level.Warning, conversationId, "Found [{0}] router state records.", existingEntryCollection.Count());
            }

            return existingEntryCollection.ToList();
        }

        /// <summary>
        /// Never returns null. When no row exists, it returns a new unattached record with Id 0,
        /// which InsertUpdateRouterStateRecord then treats as an insert.
        /// </summary>
        private RouterStateRecord FindCreateRouterStateRecord(string conversationId)
        {
            RouterStateRecord routerStateRecord = FindRouterStateRecord(conversationId);

            if (routerStateRecord == null)
            {
                routerStateRecord = new RouterStateRecord();
                routerStateRecord.ConversationId = conversationId;
                routerStateRecord.CreatedOn = DateTime.Now;
                routerStateRecord.TimeInSystem = DateTime.Now;
            }

            return routerStateRecord;
        }

        private void InsertUpdateRouterStateRecord(RouterStateRecord routerStateRecord)
        {
            try
            {
                // An Id of 0 marks a record not yet in the table, so it is added; any other Id is
                // saved as an update of every column.
                Entry(routerStateRecord).State = routerStateRecord.Id == 0
                                                           ? EntityState.Added
                                                           : EntityState.Modified;
                // A failure is logged and swallowed, and the record is detached from the context.
                SaveChanges();
            }
            catch (Exception ex)
            {
                string conversationId = routerStateRecord == null ? "Null" : routerStateRecord.ConversationId;
                if (routerStateRecord != null)
                    Entry(routerStateRecord).State = EntityState.Detached;
                Logger.Log(this, Level.Error,
                           "Failed to insert or update router state record with conversationId [{0}]: {1}",
                           conversationId, ex);
            }
        }

        /// <summary>
        /// Only DbUpdateConcurrencyException is caught, which SaveChanges throws when the UPDATE
        /// affects no rows; any other exception reaches the caller.
        /// </summary>
        private void UpdateRouterStateRecord(RouterStateRecord routerStateRecord)
        {
            try
            {
                Entry(routerStateRecord).State = EntityState.Modified;
                SaveChanges();
            }
            catch (DbUpdateConcurrencyException)
            {
                string conversationId = routerStateRecord == null ? "Null" : routerStateRecord.ConversationId;
                Logger.Log(Level.Info,
                           "Tried to update row with conversationId [{0}] but the row wasn't there (or there were multiplerows with the same conversationId. It can be a normal case that this record doesn't exist however.",
                           conversationId);
            }
        }

        /// <summary>
        /// Deletes by the entity's key; exceptions are not caught here.
        /// </summary>
        public void DeleteRouterStateRecord(RouterStateRecord routerStateRecord)
        {
            Logger.Log(this, Level.Info, "Deleting router state record with ConversationId [{0}] row Id [{1}].", routerStateRecord.ConversationId, routerStateRecord.Id);
            Entry(routerStateRecord).State = EntityState.Deleted;
            SaveChanges();
        }

        /// <summary>
        /// Deletes every row with this conversation id, saving once per row; a failure is logged
        /// and stops the remaining deletes.
        /// </summary>
        internal void DeleteRouterStateRecord(string conversationId)
        {
            try
            {
                List<RouterStateRecord> existingRecords = FindRouterStateRecords(conversationId);

                if(existingRecords != null && existingRecords.Count > 0)
                {
                    Logger.Log(this, Level.Info, "Deleting {0} router state record(s) with ConversationId [{1}].", existingRecords.Count, conversationId);
                }

                foreach (var existingRecord in existingRecords)
                {
                    if (existingRecord != null)
                    {
                        Entry(existingRecord).State = EntityState.Deleted;
                        SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error,
                           "Failed to delete router state record(s) with conversationId [{0}]: {1}",
                           conversationId, ex);
            }
        }

        public void UpdateWorkflowStartedState(DateTime time, WorkflowType workflowType, Guid workflowInstanceId, IMediaRecord mediaRecord)
        {
            // Locking the media record's SyncLock serializes state writes made for that same media
            // record.
            lock (mediaRecord.SyncLock)
            {
                string conversationId = mediaRecord.GetVariableData<string>(global::Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.GlobalCallId);
                // The found or new row is reset for a fresh run: new instance id, start time now,
                // and WorkflowEnded at DateTime.MinValue.
                var routerStateRecord = FindCreateRouterStateRecord(conversationId);

                if (routerStateRecord != null)
                {
                    routerStateRecord.MediaRecord = mediaRecord.ToJson();
                    routerStateRecord.ModifiedOn = DateTime.Now;
                    routerStateRecord.WorkflowInstanceId = workflowInstanceId;
                    routerStateRecord.WorkflowStarted = DateTime.Now;
                    routerStateRecord.WorkflowEnded = DateTime.MinValue;
                    routerStateRecord.WorkflowType = (short)workflowType;

                    InsertUpdateRouterStateRecord(routerStateRecord);
                }
            }
        }

        public void UpdateWorkflowEndedState(DateTime time, Guid workflowInstanceId, IMediaRecord mediaRecord)
        {
            lock (mediaRecord.SyncLock)
            {
                // This reads a literal key, while UpdateWorkflowStartedState uses
                // Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.GlobalCallId. Both must name the same variable to reach the same
                // row.
                string conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                // When no row exists, the new record carries an empty WorkflowInstanceId, so
                // unless the id passed in is also empty the check below fails and nothing is
                // written.
                var routerStateRecord = FindCreateRouterStateRecord(conversationId);

                if (routerStateRecord != null)
                {
                    // Only the workflow instance recorded at start may mark the row ended, so an
                    // end event from an older instance leaves a newer run's row untouched.
                    if (routerStateRecord.WorkflowInstanceId == workflowInstanceId)
                    {
                        routerStateRecord.MediaRecord = mediaRecord.ToJson();
                        routerStateRecord.ModifiedOn = DateTime.Now;
                        routerStateRecord.WorkflowEnded = DateTime.Now;
                        InsertUpdateRouterStateRecord(routerStateRecord);
                    }
                }
                else
                {
                    this.ConversationLog(Level.Warning, conversationId, "Failed to find existing record.");
                }
            }
        }

        public void UpdateLastInqueueRecord(DateTime time, IMediaRecord mediaRecord, WorkItemEnqueued workItemEnqueued)
        {
            lock (mediaRecord.SyncLock)
            {
                string conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                // Uses the plain lookup, so an enqueue event for a conversation with no row is
                // ignored rather than creating one.
                var routerStateRecord = FindRouterStateRecord(conversationId);

                if (routerStateRecord != null)
                {
                    routerStateRecord.ModifiedOn = DateTime.Now;
                    routerStateRecord.LastWorkItemEnqueuedEvent = workItemEnqueued.ToJson();
                    
                    UpdateRouterStateRecord(routerStateRecord);
                }
            }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            Logger.Log(this, Level.Debug, "Creating ZENVAFEN Routing Db Model: {0}", modelBuilder);

            // EF builds the model once per context type, so this registers the initializer once,
            // before EF first runs it for this context type.
            Database.SetInitializer(new CreateAndMigrateDatabaseInitializer<RouterDbContext, Configuration>(ConnectionInfo.GetConnectionString()));

            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// Runs the initializer directly on this instance through its explicit interface
        /// implementation.
        /// </summary>
        private void CreateDb()
        {
            Logger.Log(this, Level.Info, "Attempt to create the ZenvafenRouting Db.");

            var initializer = new CreateAndMigrateDatabaseInitializer<RouterDbContext, Configuration>(ConnectionInfo.GetConnectionString());
            ((IDatabaseInitializer<RouterDbContext>)initializer).InitializeDatabase(this);
        }

        /// <summary>
        /// Exposes DbContext.Set through IRouterDbContext.
        /// </summary>
        System.Data.Entity.DbSet<TEntity> IRouterDbContext.Set<TEntity>()
        {
            return base.Set<TEntity>();
        }
    }
}
