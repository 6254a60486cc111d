using System;
using System.Activities;
using System.Threading.Tasks;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    /// <summary>
    /// How the fetch of a callback request ended (GetCallbackRequestActivity's Result).
    /// </summary>
    public enum CallbackState
    {
        GetCallbackRequestSucceeded = 0,
        GetCallbackRequestTimeout = 1,
        GetCallbackRequestFailed = 2,
    }

    /// <summary>
    /// GetCallbackRequestActivity's body: asks the callback service for the next callback to
    /// run and puts it on the media record (its id in &lt;&lt;CallbackReferenceId&gt;&gt;, empty when
    /// there is none, and its client, destination, recording and attempts in the callback
    /// variables, as the HPiQ device loads a stored callback).
    /// </summary>
    public sealed class BodyGetCallbackRequestActivity : CodeActivity<int>
    {
        [RequiredArgument]
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        protected override int Execute(CodeActivityContext context)
        {
            IMediaRecord mediaRecord = MediaRecord.Get(context);
            IReportingProvider reportingProvider = context.GetExtension<IReportingProvider>();
            try
            {
                var request = reportingProvider.CallbackApiProxy.GetNext();
                if (request == null)
                {
                    mediaRecord.UpdateVariableData("<<CallbackReferenceId>>", Guid.Empty, false);
                    return (int)CallbackState.GetCallbackRequestSucceeded;
                }

                mediaRecord.UpdateVariableData("<<CallbackReferenceId>>", request.Pkey, false);
                mediaRecord.UpdateVariableData("<<CallbackMaxAttemptsClient>>", request.MaxAttempsToContactClient, false);
                mediaRecord.UpdateVariableData("<<CallbackNextRequestInMinutes>>", request.RequestTimeExpirationDuration, false);
                mediaRecord.UpdateVariableData("<<CallbackClientNumber>>", request.CallerPhoneNumber, false);
                mediaRecord.UpdateVariableData("<<CallbackCurrentAttemptsAgent>>", request.AttemptedCallsAgent, false);
                mediaRecord.UpdateVariableData("<<CallbackRequestExpiry>>", request.RequestExpiry, false);
                mediaRecord.UpdateVariableData("<<CallbackCurrentAttemptsClient>>", request.AttemptedCallsClient, false);
                mediaRecord.UpdateVariableData("<<CallbackTimeZone>>", request.TimeZoneId, false);
                mediaRecord.UpdateVariableData("<<CallbackReasonCode>>", request.Reason, false);
                mediaRecord.UpdateVariableData("<<CallbackType>>", request.Type, false);
                mediaRecord.UpdateVariableData("<<CallbackOutboundWorkflowId>>", request.OutboundWorkflowId, false);
                mediaRecord.UpdateVariableData("<<CallbackDestination>>", request.DestinationNumber, false);
                mediaRecord.UpdateVariableData("<<CallbackClientRecording>>", request.RecordedFileName, false);
                mediaRecord.UpdateVariableData("<<CallbackPriority>>", request.Priority, false);
                mediaRecord.UpdateVariableData("<<CallbackTimeReceived>>", request.TimeReceived, false);
                mediaRecord.UpdateVariableData("<<CallbackPreferredDateTime>>", request.ClientAvailableFrom, false);
                mediaRecord.UpdateVariableData("<<CallbackCustomerLanguage>>", request.LanguageType, false);
                mediaRecord.UpdateVariableData("<<MediaRecord>>", request.MediaRecord, false);
                mediaRecord.UpdateVariableData("<<CallbackClientName>>", request.Name, false);
                return (int)CallbackState.GetCallbackRequestSucceeded;
            }
            catch (AggregateException ex) when (ex.InnerException is TaskCanceledException || ex.InnerException is TimeoutException)
            {
                Logger.Log(Level.Warning, "{0} - the callback service did not answer in time: {1}", this, ex.InnerException.Message);
                return (int)CallbackState.GetCallbackRequestTimeout;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} - could not get a callback request: {1}", this, ex.Message);
                return (int)CallbackState.GetCallbackRequestFailed;
            }
        }
    }
}
