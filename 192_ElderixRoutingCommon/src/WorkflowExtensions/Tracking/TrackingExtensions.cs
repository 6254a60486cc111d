using System;
using System.Activities.Tracking;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public static class TrackingExtensions
    {
        // Cache table name for each entity.
        private static readonly ConcurrentDictionary<RuntimeTypeHandle, string> TypeTableName = new ConcurrentDictionary<RuntimeTypeHandle, string>();

        // these are the activity type names we don't want to track.
        // To prevent log file to grow too big (more than 1G), we dismiss such activities into database.  
        // If we decide to trace these activities in future, please REMOVE these types names.
        private const string WorkflowCanvasTypeName = "jaltaRen.Routing.Workflow.Activities.Base.WorkflowCanvas";
        private const string InqueueWorkflowCanvasTypeName = "jaltaRen.Routing.Workflow.Activities.Base.InqueueWorkflowCanvas";
        private const string DynamicActivityTypeName = "System.Activities.DynamicActivity";

        /// <summary>
        /// Returns a non-null EventTrackingRecord based on the TrackingRecord type.
        /// 
        /// This intercepts a TrackingRecord and specifies what event is to be saved in our database.
        /// It returns a null if we're not interested in a tracking record type.
        /// </summary>
        public static EventTrackingRecord ToEventTrackingRecord(this TrackingRecord record)
        {
            // The event time is converted to local time, so stored times follow the server's time
            // zone.
            var eventTrackingRecord = new EventTrackingRecord
            {
                WorkflowInstanceId = record.InstanceId,
                WorkflowRecordNumber = record.RecordNumber,
                EventTime = record.EventTime.ToLocalTime(),
            };

            var instanceRecord = record as WorkflowInstanceRecord;
            if (instanceRecord != null)
            {
                // Idle instance records are dropped because no activity is running at that point.
                if (instanceRecord.State == "Idle")
                {
                    // If this workflow instance is idle there's no 
                    // Activities being executed, so will skip this record.
                    return null;
                }

                eventTrackingRecord.EventType = instanceRecord.GetType().Name;
                eventTrackingRecord.Source = instanceRecord.InstanceId.ToString();
                eventTrackingRecord.Data = String.Format("State:{0}", instanceRecord.State);
                return eventTrackingRecord;
            }

            var faultPropagationRecord = record as FaultPropagationRecord;
            if (faultPropagationRecord != null)
            {
                eventTrackingRecord.EventType = faultPropagationRecord.GetType().Name;
                eventTrackingRecord.Source = faultPropagationRecord.FaultSource.Name;
                // The data string holds the fault text followed by the full record text, so it can
                // get long.
                eventTrackingRecord.Data = "Faulted:" + faultPropagationRecord.Fault.ToString() + " - " + faultPropagationRecord.ToString();
                return eventTrackingRecord;
            }

            var activityStateRecord = record as ActivityStateRecord;
            if (activityStateRecord != null)
            {
                // don't track the workflow activities - there are too many and they are filling up the log files.
                if (activityStateRecord.Activity.TypeName == WorkflowCanvasTypeName
                    || activityStateRecord.Activity.TypeName == InqueueWorkflowCanvasTypeName
                    || activityStateRecord.Activity.TypeName == DynamicActivityTypeName)
                {
                    // Canvas and DynamicActivity records are dropped to keep the stored trace
                    // small.
                    return null;
                }
                eventTrackingRecord.EventType = activityStateRecord.GetType().Name;
                eventTrackingRecord.Source = activityStateRecord.Activity.Name;
                eventTrackingRecord.Data = String.Format("State:{0} Id:{1} Type:{2}", activityStateRecord.State, activityStateRecord.Activity.Id, activityStateRecord.Activity.TypeName);
                return eventTrackingRecord;

            }

            // Any other record type comes back with only the id, number and time filled in;
            // EventType, Source and Data are left null.
            return eventTrackingRecord;
        }
        #region Trace file related extensions
        public static string GetTableName<T>(this DbContext context) where T : class
        {
            return ((IObjectContextAdapter)context).ObjectContext.GetTableName<T>();
        }

        /// <summary>
        /// Returns the name of the table Entity Framework uses to store entities of type T in the database.
        /// </summary>
        public static string GetTableName<T>(this ObjectContext context) where T : class
        {
            string sql = context.CreateObjectSet<T>().ToTraceString();
            // The table name is taken from the FROM clause of the generated SQL, so the result
            // depends on the exact shape of Entity Framework's query text.
            var regex = new Regex(@"FROM (?<table>.*) AS");
            var match = regex.Match(sql);

            // If nothing matches, the group value is an empty string, and BulkLoad then falls back
            // to its own type-based lookup.
            string table = match.Groups["table"].Value;
            return table;
        }
        #endregion

        /// <summary>
        /// This will setup the tracking participant so that we can save the tracking data in a file and database.
        /// </summary>
        public static void SetupFullTrackingProfile(this TrackingParticipant trackingParticipant)
        {
            var profile = new TrackingProfile
            {
                Name = "BindingProfile",
                Queries = 
            {
                new WorkflowInstanceQuery{States = { "*" }},
                new CustomTrackingQuery
                {
                    Name = "*", ActivityName = "*"
                }
            }
            };

            trackingParticipant.TrackingProfile = profile;
        }

        #region SQL Bulk save methods

        /// <summary>
        /// BulkSaveMethod
        /// </summary>
        public static void BulkLoad<T>(this SqlConnection cnn, IEnumerable<T> records, string tableName = "")
        {
            // Count() walks the whole sequence once, and WriteToServer walks it again, so the
            // sequence must produce the same items on every pass.
            if (records.Count() == 0)
            {
                return;
            }

            // Only a connection opened here is disposed of here; a connection the caller passed in
            // already open stays open.
            bool closeConnection = cnn.State != ConnectionState.Open;
            try
            {
                if (closeConnection) cnn.Open();

                var type = typeof(T);
                tableName = string.IsNullOrEmpty(tableName) ? GetTableName(type) : tableName;

                using (var bcp = new SqlBulkCopy(cnn))
                {
                    bcp.DestinationTableName = tableName;
                    // The copy may run up to 120 seconds and sends rows in batches of 5000, so
                    // 12000 rows go in three batches.
                    bcp.BulkCopyTimeout = 120;
                    bcp.BatchSize = 5000;
                    bcp.WriteToServer(records.AsDataReader());
                }
            }
            finally
            {
                if (closeConnection) cnn.Dispose();
            }
        }

        /// <summary>
        /// Find the table name based on the type of object
        /// </summary>
        private static string GetTableName(Type type)
        {
            string tableName;
            // Names are cached per type, so a TableAttribute added to a type after its first
            // lookup is not seen.
            if (!TypeTableName.TryGetValue(type.TypeHandle, out tableName))
            {
                tableName = type.Name;
                // An interface such as IFoo maps to the table name Foo.
                if (type.IsInterface && tableName.StartsWith("I"))
                    tableName = tableName.Substring(1);

                // The attribute is matched by name rather than by type, so any attribute class
                // called TableAttribute works; two such attributes on one type make
                // SingleOrDefault throw.
                var tableAttr = type
                        .GetCustomAttributes(false)
                        .Where(attr => attr.GetType().Name == "TableAttribute")
                        .SingleOrDefault();

                if (tableAttr != null)
                    tableName = (string)tableAttr.GetType().GetProperty("Name").GetValue(tableAttr, null);

                TypeTableName[type.TypeHandle] = tableName;
            }

            return tableName;
        }

        #endregion
    }
}
