/*
 * Provides do-nothing versions of the router database context and tracker, for running without a
 * routing database. Both report the database as present and connected, but the tracker never
 * allows updates. Nothing is saved, and lookups return null.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Data.Entity;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public class NullRouterDbContext : IRouterDbContext
    {
        /// <summary>
        /// Both sets are plain auto-properties that stay null unless something assigns them.
        /// </summary>
        public IDbSet<EventTrackingRecord> TrackingRecords { get; set; }
        public IDbSet<RouterStateRecord> RouterStateRecord { get; set; }

        public int SaveChanges()
        {
            // Returns 0 as the count of written entries, since nothing is tracked.
            return 0;
        }

        public Database GetDatabase()
        {
            return null;
        }

        /// <summary>
        /// Reports the database as existing without trying to connect; DatabaseConnected does the
        /// same.
        /// </summary>
        public bool DatabaseExists()
        {
            return true;
        }

        public bool DatabaseConnected()
        {
            return true;
        }

        /// <summary>
        /// Returns null rather than an empty DbSet for every entity type.
        /// </summary>
        public DbSet<TEntity> Set<TEntity>() where TEntity : class
        {
            return null;
        }

        public void DeleteRouterStateRecord(RouterStateRecord routerStateRecord)
        {
        }

        public void Dispose()
        {
            
        }
    }

    public class NullRouterDbTracker : IRouterDbTracker
    {       
        public bool IsDatabaseConnected()
        {
            // Reports itself connected yet not updatable: this returns true while
            // CanUpdateDatabase returns false.
            return true;
        }

        public bool CanUpdateDatabase()
        {
            return false;
        }

        public void UpdateConnectionStatus( Exception exception )
        {            
        }

        /// <summary>
        /// No connection string is held, so this is null.
        /// </summary>
        public string ConnectionString => null;

        public void DeleteRouterStateRecord( string conversationId )
        {
        }
        
        /// <summary>
        /// Workflow start, end and in-queue updates are all discarded, so GetStateByConversationId
        /// still returns null afterwards.
        /// </summary>
        public void UpdateWorkflowStartedState( DateTime time, WorkflowType workflowType, Guid workflowInstanceId, IMediaRecord mediaRecord )
        {
        }

        public void UpdateWorkflowEndedState( DateTime time, Guid workflowInstanceId, IMediaRecord mediaRecord )
        {            
        }

        public void UpdateLastInqueueRecord(DateTime time, IMediaRecord mediaRecord, WorkItemEnqueued workItemEnqueued )
        {            
        }

        public void Start()
        {
        }

        /// <summary>
        /// Returns null for every conversation id.
        /// </summary>
        public RouterStateRecord GetStateByConversationId( string conversationId )
        {
            return null;
            
        }

        public void UpdateZenvafenRoutingDbConnectedAlarm( bool alarming )
        {
          
        }

        public IObservable<List<Tuple<string, FolderNames?>>> OnExpiredConversation
        {
            get { throw new NotImplementedException(); }
        }
        public IObservable<List<Tuple<string, FolderNames?>>> OnExpiredVoiceConversation
        {
            get { throw new NotImplementedException(); }
        }
    }
}
