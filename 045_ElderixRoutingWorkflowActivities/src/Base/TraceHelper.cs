using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Activities;


namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// Provides extension methods for tracing that add the activity's system name to the conversation log.
    /// </summary>
    public static class TraceHelper
    {
        /// <summary>
        /// This method is responsible for handling the conversation logging for Error Information from within an Activity.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="context">NativeActivityContext</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="exception">Exception object</param>
        public static void DbTraceError(this object activity, NativeActivityContext context, IMediaRecord mediaRecord, Exception exception)
        {
            activity.DbTraceError(GetSystemName(activity), context, mediaRecord, exception);
        }

        /// <summary>
        /// This method is responsible for handling the conversation logging for Error Information from within an Activity.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="context">NativeActivityContext</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="errorMessage">Error message.</param>
        public static void DbTraceError(this object activity, NativeActivityContext context, IMediaRecord mediaRecord, string errorMessage)
        {
            activity.DbTraceError(GetSystemName(activity), context, mediaRecord, errorMessage);
        }

        /// <summary>
        /// This method is responsible for handling the conversation logging for Error Information from within an Activity.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="trackingParticipant">Tracking participant</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="ex">Exception object</param>
        public static void DbTraceError(this object activity, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, Exception ex)
        {
            activity.DbTraceError(GetSystemName(activity), trackingParticipant, mediaRecord, ex);
        }

        /// <summary>
        /// This method is responsible for handling the conversation logging for Error Information from within an Activity.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="trackingParticipant">Tracking participant</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="errorMessage">Error message.</param>
        public static void DbTraceError(this object activity, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, string errorMessage)
        {
            activity.DbTraceError(GetSystemName(activity), trackingParticipant, mediaRecord, errorMessage);
        }


        /// <summary>
        /// Writes a log entry to the database using conversation logging.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="context">NativeActivityContext</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="logMessage">Log message.</param>        
        public static void DbTraceLog(this object activity, NativeActivityContext context, IMediaRecord mediaRecord, string logMessage)
        {
            activity.DbTraceLog(GetSystemName(activity), context, mediaRecord, logMessage);
        }

        /// <summary>
        /// Writes a log entry to the database using conversation logging.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="trackingParticipant">Tracking participant</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="logMessage">Log message.</param>        
        /// <param name="eventType">Event type.</param>        
        public static void DbTraceLog(this object activity, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, string logMessage, string eventType = "Activity")
        {
            activity.DbTraceLog(GetSystemName(activity), trackingParticipant, mediaRecord, logMessage, eventType);
        }

        /// <summary>
        /// Gets activity system name.
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        private static string GetSystemName(object activity)
        {
            // get system name
            string SystemName = string.Empty;

            // NOTE: ConditionBase is identified by its ConditionName
            if (activity is IUniquelyIdentifiable)
            {
                SystemName = (activity as IUniquelyIdentifiable).SystemName;
            }
            else if (activity is ConditionBase)
            {
                SystemName = (activity as ConditionBase).ConditionName;
            }

            // return system name
            return SystemName;
        }

        /// <summary>
        /// This method is responsible for handling the conversation logging.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="mediaRecord">Audio record object</param>
        /// <param name="ex">Exception object</param>
        /// <param name="updatedLastExceptionVariable">if true, the inqueue needs to updated the last variable automatically.</param>
        public static void ConversationLog(this object activity, IMediaRecord mediaRecord, Exception ex, bool updatedLastExceptionVariable = false)
        {
            var activityName = activity.GetType().Name;
            // NOTE: if activity is AsyncNativeActivity, log id and display name
            // this is to facilitate cleaner tracing for asynchronous activities because transitory display names
            // which tend to display at level 3 for Speak and Play activities for example can hinder trace
            // debugging. Thus, track with key activity name (id) | activity display name which can be followed by
            // human users more easily over asynchronous scenarios
            if (activity is AsyncNativeActivity)
            {
                // Async activities log as "Id|TypeName", for example "1.5|SpeakActivity", so that
                // interleaved asynchronous entries can be grouped by activity id.
                activityName = string.Format("{0}|{1}", (activity as AsyncNativeActivity).Id, activityName);
            }
            // log activity
            activity.ConversationLog(activityName, mediaRecord, ex, updatedLastExceptionVariable);

        }


        /// <summary>
        /// This method is responsible for handling the conversation logging.
        /// </summary>
        /// <param name="activity">ActivityContext</param>
        /// <param name="level">Level of output</param>
        /// <param name="mediaRecord">Audio record object</param>        
        /// <param name="messageFormat">Message format</param>
        /// <param name="messageParams">Message params</param>
        public static void ConversationLog(this object activity, jaltaRen.Framework.Common.Logging.Level level, IMediaRecord mediaRecord, string messageFormat, params object[] messageParams)
        {
            var activityName = activity.GetType().Name;
            // NOTE: if activity is AsyncNativeActivity, log id and display name
            // this is to facilitate cleaner tracing for asynchronous activities because transitory display names
            // which tend to display at level 3 for Speak and Play activities for example can hinder trace
            // debugging. Thus, track with key activity name (id) | activity display name which can be followed by
            // human users more easily over asynchronous scenarios
            if (activity is AsyncNativeActivity)
            {
                activityName = string.Format("{0}|{1}", (activity as AsyncNativeActivity).Id, activityName);
            }
            // log activity
            activity.ConversationLog(activityName, level, mediaRecord, messageFormat, messageParams);

        }

        /// <summary>
        /// Trims a string to only the specified length.  So, if you don't want to get a huge log line in output just use this.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string TrimLongLogLineOutput(this object activity, int length, string message)
        {
            // A length of 0 means no trimming. A negative length reaches Substring and throws, and
            // a null message throws on .Length.
            if (length == 0 || length >= message.Length)
                return message;
            return message.Substring(0, length);
        }
    }
}
