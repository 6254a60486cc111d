using System;
using System.Activities;
using System.Threading.Tasks;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Common.Logging
{
    /// <summary>Extension methods formatting and optimizing logging messages for Contact Center Management.</summary>
    public static class ConversationLogExtensions
    {
        /// <summary>
        /// The NativeActivityContext overloads resolve the tracking participant from the workflow
        /// extensions. Every failure, including a null context, is logged rather than thrown back
        /// into the activity.
        /// </summary>
        public static void DbTraceError(this object activity, string systemName, NativeActivityContext context, IMediaRecord mediaRecord, Exception exception)
        {
            try {
                if (context == null) {
                    throw new ArgumentNullException(nameof(context));
                }

                DbTraceError(activity, systemName, context.GetExtension<ITrackingParticipant>(), mediaRecord, exception);
            }
            catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        public static void DbTraceError(this object activity, string systemName, NativeActivityContext context, IMediaRecord mediaRecord, string errorMessage)
        {
            try {
                if (context == null) {
                    throw new ArgumentNullException(nameof(context));
                }

                DbTraceError(activity, systemName, context.GetExtension<ITrackingParticipant>(), mediaRecord, errorMessage);
            }
            catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Records the exception type, message and stack trace as one "Error" tracking event.
        /// </summary>
        public static void DbTraceError(this object activity, string systemName, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, Exception ex)
        {
            string eventName = string.Format("Exception Thrown! Type [{0}] Message [{1}] Stack [{2}]", ex.GetType(), ex.Message, ex.StackTrace);
            DbTraceLog(activity, systemName, trackingParticipant, mediaRecord, eventName, "Error");
        }

        public static void DbTraceError(this object activity, string systemName, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, string errorMessage)
        {
            DbTraceLog(activity, systemName, trackingParticipant, mediaRecord, errorMessage, "Error");
        }

        public static void DbTraceLog(this object activity, string systemName, NativeActivityContext context, IMediaRecord mediaRecord, string logMessage)
        {
            try {
                if (context == null) {
                    throw new ArgumentNullException(nameof(context));
                }

                DbTraceLog(activity, systemName, context.GetExtension<ITrackingParticipant>(), mediaRecord, logMessage);
            }
            catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Posts a tracking record only for multimedia workflow types. For other types, nothing is
        /// posted. Null arguments are logged, not thrown.
        /// </summary>
        public static void DbTraceLog(this object activity, string systemName, ITrackingParticipant trackingParticipant, IMediaRecord mediaRecord, string logMessage, string eventType = "Activity")
        {
            try {
                if (trackingParticipant == null) {
                    throw new ArgumentNullException(nameof(trackingParticipant));
                }

                if (mediaRecord == null) {
                    throw new ArgumentNullException(nameof(mediaRecord));
                }

                // The workflow type and conversation id are read from system variables held in the
                // media record.
                WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                if (WorkflowTypeHelper.IsMultimediaType(workflowType)) {
                    var record = new EventTrackingRecord {
                        ConversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>"),
                        EventTime = DateTime.Now,
                        // MES-1401: explicitly append class name to the string.
                        Source = string.Format("{0} ({1})", activity.GetType().Name, systemName),
                        EventType = eventType,
                        Data = logMessage
                    };

                    trackingParticipant.PostTrackingRecord(record);
                }
            }
            catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>Writes the conversation log using the info from the media record, current activity and the exception.</summary>
        /// <param name="updatedLastExceptionVariable">If true, the last exception variable will be updated based on the exception passed in.</param>
        public static void ConversationLog(this object activity, IMediaRecord mediaRecord, Exception ex, bool updatedLastExceptionVariable = false)
        {
            ConversationLog(activity.GetType().Name, mediaRecord, ex, updatedLastExceptionVariable);
        }

        public static void ConversationLog(this object activity, Level level, IMediaRecord mediaRecord, string messageFormat, params object[] messageParams)
        {
            ConversationLog(activity.GetType().Name, level, mediaRecord, messageFormat, messageParams);
        }

        public static void ConversationLog(this object activity, string className, IMediaRecord mediaRecord, Exception ex, bool updatedLastExceptionVariable = false)
        {
            ConversationLog(className, mediaRecord, ex, updatedLastExceptionVariable);
        }

        public static void ConversationLog(this object activity, string className, Level level, IMediaRecord mediaRecord, string messageFormat, params object[] messageParams)
        {
            try {
                if (mediaRecord != null) {
                    ConversationLog(className, level, mediaRecord, messageFormat, messageParams);
                } else {
                    // With no media record, an empty token is used, so the message is still
                    // written without conversation context.
                    ConversationLog(className, level, new Token(string.Empty), messageFormat, messageParams);
                }
            }
            catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>Writes the conversation exception log using the info from the logging token.</summary>
        public static void ConversationLog(Token loggingToken, Exception ex)
        {
            try {
                var message = new System.Text.StringBuilder(ex.Message);
                message.Append("\t\t\t" + loggingToken.RedirectToken);
                Logger.Log(Level.Error, "{0} - \n{1}", message, ex.StackTrace);
            }
            catch (Exception ex2) {
                Logger.Log(ex2);
            }
        }

        /// <summary>
        /// Does nothing unless the logger accepts this level, so no formatting cost is paid for
        /// filtered-out messages.
        /// </summary>
        public static void ConversationLog(string className, Level level, IMediaRecord mediaRecord, string messageFormat, params object[] messageParams)
        {
            if (Logger.ShouldLog(level)) {
                // The following code catches any exceptions logging may have and logs a local error
                // to avoid interrupting other areas of the application.  This approach is used by
                // .NET because debugging applications in the field was too difficult having to deal
                // with exceptions in logging and having to wade through lots of debugging messages.

                try {
                    Token LoggingToken = mediaRecord.GetRedirectToken();
                    WorkflowType workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                    // Any workflow type whose name contains "voice", ignoring case, gets the
                    // token-suffixed format. All other types get the conversation-id prefix from
                    // FormatLogMessage.
                    if (workflowType.ToString().ToLower().Contains("voice"))
                    {
                        ConversationLog(className, level, LoggingToken, messageFormat, messageParams);
                    }
                    else
                    {
                        messageFormat = FormatLogMessage(className, mediaRecord, messageFormat, workflowType);
                        Logger.Log(level, LoggingToken, messageFormat, messageParams);
                    }
                }
                catch (Exception ex) {
                    Logger.Log(ex);
                }
            }
        }

        /// <summary>Writes the conversation log using the info from the media record, current activity and the exception.</summary>
        public static void ConversationLog(string className, IMediaRecord mediaRecord, Exception ex, bool updatedLastExceptionVariable = false)
        {
            Token loggingToken = mediaRecord.GetRedirectToken();
            string messageFormat = FormatLogMessage(className, mediaRecord, ex.Message);
            Logger.Log(Level.Error, loggingToken, messageFormat);
            Logger.Log(loggingToken, ex);

            if (updatedLastExceptionVariable) {
                UpdateLastExceptionVariable(ex, mediaRecord);
            }
        }

        /// <summary>Logs exceptions which occurred executing the given task.</summary>
        public static void LogExceptions(this Task task)
        {
            // The continuation runs only on fault, so t.Exception is never null here. Flattening
            // the exceptions logs each inner failure separately.
            task.ContinueWith(t => {
                foreach (var innerEx in t.Exception.Flatten().InnerExceptions) {
                    Logger.Log(innerEx);
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>Logs exceptions which occurred executing the given task.</summary>
        public static void LogExceptions(this Task task, Token token)
        {
            task.ContinueWith(t => {
                foreach (var innerEx in t.Exception.Flatten().InnerExceptions) {
                    Logger.Log(token, innerEx);
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>Logs exceptions which occurred executing the given task.</summary>
        public static void LogTaskExceptions(this Task task)
        {
            if (task.Exception != null) {
                foreach (var innerEx in task.Exception.Flatten().InnerExceptions) {
                    Logger.Log(innerEx);
                }
            }
        }

        /// <summary>Writes the conversation log using the info from the conversation and log message.</summary>
        /// <remarks>Should be used for non-workflow activities.</remarks>
        public static void ConversationLog(this object loggedObject, Level level, string conversationId, string messageFormat, params object[] messageParams)
        {
            messageFormat = string.Format("[{0}] {1}", conversationId, messageFormat);
            Logger.Log(loggedObject, level, messageFormat, messageParams);
        }

        /// <summary>Writes the conversation log using the info from the conversation and log message.</summary>
        /// <remarks>Should be used for non-workflow activities.</remarks>
        public static void ConversationLog(string className, Level level, string conversationId, string messageFormat, params object[] messageParams)
        {
            messageFormat = string.Format("[{0}] [{1}] {2}", conversationId, className, messageFormat);
            Logger.Log(level, messageFormat, messageParams);
        }

        /// <summary>Writes the conversation log using the info from the conversation and log message.</summary>
        /// <remarks>Should be used for non-workflow activities.</remarks>
        public static void ConversationLog(this object loggedObject, string conversationId, Exception ex)
        {
            string messageFormat = string.Format("[{0}] {1}", conversationId, ex.Message);
            Logger.Log(loggedObject, Level.Error, messageFormat);
            Logger.Log(loggedObject, ex);
        }

        /// <summary>Writes the conversation log using the info from the conversation and log message.</summary>
        /// <remarks>Should be used for non-workflow activities.</remarks>
        public static void ConversationLog(string className, string conversationId, Exception ex)
        {
            string messageFormat = string.Format("[{0}] [{1}] {2}", conversationId, className, ex.Message);
            Logger.Log(Level.Error, messageFormat);
            Logger.Log(ex);
        }

        public static void ConversationLog(this object loggedObject, Level level, Token loggingToken, string messageFormat, params object[] messageParams)
        {
            // The following code catches any exceptions logging may have and logs a local error
            // to avoid interrupting other areas of the application.  This approach is used by
            // .NET because debugging applications in the field was too difficult having to deal
            // with exceptions in logging and having to wade through lots of debugging messages.
            try {
                messageFormat = string.Format("{0} - {1} \t\t\t{2}", loggedObject, messageFormat, loggingToken.RedirectToken);
                Logger.Log(level, messageFormat, messageParams);
            } catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        public static void ConversationLog(string className, Level level, Token loggingToken, string messageFormat, params object[] messageParams)
        {
            // The following code catches any exceptions logging may have and logs a local error
            // to avoid interrupting other areas of the application.  This approach is used by
            // .NET because debugging applications in the field was too difficult having to deal
            // with exceptions in logging and having to wade through lots of debugging messages.
            try {
                messageFormat = string.Format("{0} - {1} \t\t\t{2}", className, messageFormat, loggingToken.RedirectToken);
                Logger.Log(level, loggingToken, messageFormat, messageParams);
            } catch (Exception ex) {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// For multimedia types, the result is "[conversationId] [className] message", with "
        /// (workflowName)" appended when a name is set. For example, "[c1] [Dial] failed (Sales)".
        /// Other types return the message unchanged.
        /// </summary>
        private static string FormatLogMessage(string className, IMediaRecord mediaRecord, string messageFormat, WorkflowType? workflowType = null)
        {
            // The workflow type is read from the record only when the caller did not supply one.
            if (workflowType == null && mediaRecord != null) {
                workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
            }

            bool isMultimediaType = workflowType.HasValue && WorkflowTypeHelper.IsMultimediaType(workflowType.Value);
            if (isMultimediaType) {
                string conversationId = string.Empty;
                string workflowName = string.Empty;
                if (mediaRecord != null) {
                    conversationId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>") ?? string.Empty;
                    workflowName = mediaRecord.GetVariableData<string>("<<WorkflowName>>") ?? string.Empty;
                }

                messageFormat = string.Format("[{0}] [{1}] {2}", conversationId, className, messageFormat);
                if (!string.IsNullOrEmpty(workflowName)) {
                    messageFormat = string.Format("{0} ({1})", messageFormat, workflowName);
                }
            }
            return messageFormat;
        }

        private static void UpdateLastExceptionVariable(Exception exception, IMediaRecord mediaRecord)
        {
            if (mediaRecord == null) {
                Logger.Log(Level.Warning, "Unable to update system variable 'LastException': media record is null.");
                return;
            }

            // The exception is written whole through its ToString, so the variable includes the
            // stack trace.
            string lastException = string.Format("[Date: {0}] [Error: {1}]", DateTime.Now, exception);
            mediaRecord.UpdateVariableData("<<LastException>>", lastException, false);
        }

        /// <summary>Gets the log message token from the media record.</summary>
        public static Token GetRedirectToken(this IMediaRecord mediaRecord)
        {
            // Logging Tokens are not guaranteed to be set across workflows. For example,
            // outbound workflows timeout and return to queue, and reset the log token
            // And... Dialer Recalls spawn duplicate log tokens too and may not strip properly
            // So we check on the way out too 

            if (!(mediaRecord is MediaRecord mediaRec)) {
                return LoggingTokens.GetRedirectToken(mediaRecord);
            } else {
                return mediaRec.LogToken ?? (mediaRec.LogToken = LoggingTokens.GetRedirectToken(mediaRecord));
            }
        }
    }
}
