/*
 * Connects an answered caller to an outbound destination as a conference. It plays a pre-connect
 * prompt and dials the destination, passing the greeting prompt files and the called device type
 * to the outbound leg. Then it plays a connecting prompt, waits for the prompts to finish and
 * stops playback and hold music. For callback conferences it relabels both legs, and finally it
 * bridges the two calls and records the case id against the reporting queue. If the media server
 * has a retry count, dialing goes through a Polly policy that retries only invalid-destination
 * failures. Any other failure is logged and rethrown, with AggregateException unwrapped to its
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using static Elderix.Routing.Common.Providers.WorkflowProvider;
using jaltaRen.Framework.Common.Utils;
using Polly;
using Polly.Retry;


namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
        IFreeSwitchActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {


        #region Async Methods
        private async Task ConferenceCallImpl(IMediaRecord mediaRecord, string destination, string callerName, string callerNumber, int switchTimeout, Guid connectingToCustomerPromptId, Guid greetingPromptId, Guid preConnectPromptId)
        {
            int waitTimeForLongestPromptDurationToFinishPlaying;
            var routingLanguage = mediaRecord.GetVariableData<Languages>("<<Language>>");
            // The wait time is computed from the connecting and greeting prompts in the routing
            // language before dialing, and is only used once the connecting prompt has been
            // played.
            waitTimeForLongestPromptDurationToFinishPlaying = GetWaitTimeForLongestPromptDurationToFinishPlaying(mediaRecord, connectingToCustomerPromptId, greetingPromptId, routingLanguage);

            var callSession = CheckAndGetCallSession(mediaRecord);

            // The address is resolved before the emptiness check. The out deviceTypes value is
            // later sent to the outbound leg as a channel variable.
            string destinationAddress = GetFreeSwitchDestinationAddress(mediaRecord, destination, out var deviceTypes, true, true);

            // The check is on the raw destination, so a null or empty destination throws before
            // any prompt plays or any call is dialed.
            if (string.IsNullOrEmpty(destination))
            {
                Log(Level.Trace, callSession, "{0} Conference handling. - Destination is Empty - Aborting Conference Call.", this, destination);
                throw new MediaProviderInvalidDestinationException($"Conference failed - Invalid Destination: [{destination}]", string.Empty, destination);
            }

            await PlayPrompt(mediaRecord, CallLeg.Answered, false, preConnectPromptId, false);

            // A non-empty callback reference marks a callback call. The caller number variable is
            // cleared by exporting "name=" with an empty value on the caller's channel.
            if (mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
            {
                Logger.Log(Level.Trace, "{0} CallBackRequest - Clearing Variable [{1}] - CallID: [{2}]", this, FreeSwitchEventKeys.ElderixCallBackRequestCallerNumber.ToString(), callSession.VoiceConversationSession.CallId);
                ((FreeswitchAudioVideoCallSession)callSession.VoiceConversationSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCallBackRequestCallerNumber, string.Empty), callSession.VoiceConversationSession.CallId);
            }

            // The greeting prompts are reduced to full file paths, which EstablishOutbound
            // receives for the destination leg.
            List<string> filePaths = GetPromptsToPlay(mediaRecord, greetingPromptId, routingLanguage, false).Select(pm => pm.GetFullPath()).ToList();

            var mediaID = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
            var initialOutbound = new List<string>();
            var ms = mEntityCache.GetDevice<MediaServerBase>(mediaID);
            initialOutbound.Add(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableCalledDeviceType, deviceTypes.ToString()));
            string destCallID = string.Empty;

            // destCallID is passed by ref and filled here. The same id is later used for
            // EstablishOutbound and Bridge.
            var destCallSession = GetDestCallSession(callSession, destination, ms, ref destCallID);

            try
            {
                // A retry count of zero or less takes the single awaited attempt in the else
                // branch.
                int maxRetryCount = SIPTrunkIPMgr.GetRetryCount(mediaID);

                if (maxRetryCount > 0)
                {
                    // The policy retries only MediaProviderInvalidDestinationException, either
                    // directly or as an inner exception, which is how the blocking Wait reports
                    // it. It waits a fixed 100 ms between tries, so a count of 2 allows up to 3
                    // dial attempts.
                    RetryPolicy retryPolicy = Policy.Handle<Exception>(ex => ex.InnerException != null && ex.InnerException is MediaProviderInvalidDestinationException || ex is MediaProviderInvalidDestinationException).WaitAndRetry(
                      maxRetryCount,
                      retryAttempt => TimeSpan.FromMilliseconds(100),
                    (exception, timeSpan, retryCount, ct) =>
                    {
                        // Before each retry, the failure is recorded for this media server. The
                        // destination address is then recomputed; the lambda captures the
                        // variable, so the next attempt dials the new value.
                        SIPTrunkIPMgr.UpdateLastFailureTime(mediaID, exception);
                        Logger.Log(Level.Debug, "Conference Polly - RetryCount: [{0}] of {1} - IsLastRetry: [{2}] - Destination CallID: [{3}] - Destination: [{4}] - CallerNumber: [{5}]", retryCount, maxRetryCount, retryCount == maxRetryCount, destCallID, destinationAddress, callerNumber);
                        destinationAddress = GetFreeSwitchDestinationAddress(mediaRecord, destination, out deviceTypes, true, true);
                    });

                    retryPolicy.Execute(ct =>
                    {
                        // Each attempt obtains a fresh destination session and call id instead of
                        // reusing the failed one.
                        destCallSession = GetDestCallSession(callSession, destination, ms, ref destCallID);
                        // The policy is synchronous, so the task is blocked on. Its failure
                        // arrives as an AggregateException, which the handle predicate inspects
                        // through InnerException.
                        callSession.VoiceConversationSession.EstablishOutbound(destCallID, destinationAddress, false, switchTimeout, callerName, callerNumber, true, filePaths, initialOutbound).Wait();
                    }, new Polly.Context());
                }
                else
                {
                    await callSession.VoiceConversationSession.EstablishOutbound(destCallID, destinationAddress, false, switchTimeout, callerName, callerNumber, true, filePaths, initialOutbound);
                }

                // The connecting prompt plays on the caller's leg only after the outbound leg is
                // established.
                await PlayPrompt(mediaRecord, CallLeg.Answered, false, connectingToCustomerPromptId, false);

                if (waitTimeForLongestPromptDurationToFinishPlaying > 0)
                {
                    Logger.Log(Level.Info, "Conference - waitTimeForLongestPromptDurationToFinishPlaying = [{0}] ms - Destination CallID: [{1}] - DestinationAddress: [{2}] - CallerNumber: [{3}]", waitTimeForLongestPromptDurationToFinishPlaying, destCallID, destinationAddress, callerNumber);
                    // This blocks the current thread for the computed milliseconds rather than
                    // awaiting.
                    Thread.Sleep(waitTimeForLongestPromptDurationToFinishPlaying);
                }

                // invoke stopAudioPlayback to interrupt Callforwarding message in case we reached the caller that request callback
                callSession.VoiceConversationSession.StopAudioPlayback();
                //Invoke stopMusicOnHold to interrupt if hold music is playing in case we reached the caller that request callback
                callSession.VoiceConversationSession.StopMusicOnHold();
                // For a callback, both legs get a SIP To name of the callback text, " - " and the
                // client name. The outbound dialer tag is removed, and the IsCallbackConference
                // runtime variable is force-sent.
                if (mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>") != Guid.Empty)
                {
                    string callBackClientName = mediaRecord.GetVariableData<string>("<<CallbackClientName>>");
                    string calleeSipToName = $"{(global::Elderix.Routing.Common.Properties.Resources.CallbackText)} - {callBackClientName}";
                    (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(FSHelper.GetDeviceNumber(destinationAddress), calleeSipToName);
                    (destCallSession as FreeswitchAudioVideoCallSession).UpdateCalleeSipToHeader(FSHelper.GetDeviceNumber(destinationAddress), calleeSipToName);
                    string sipToUser = "";
                    string sipToDomain = "";
                    string sipToTag = "";
                    string sipToUriParams = "";
                    GetCalleeAndCallerInformation(callSession.VoiceConversationSession, ref sipToUser, ref sipToDomain, ref sipToTag, ref sipToUriParams, "");
                    RemoveTag(callSession.MediaRecord, OutboundDialerTag);
                    mediaRecord.UpdateAndForceSendRuntimeVariable<bool>(IsCallbackConference, IsCallbackConference, false, true, true);
                }
                // Bridging happens after any header updates, joining the caller's call with the
                // destination call id.
                await callSession.VoiceConversationSession.Bridge(destCallID, false);

                QueueBase queue = null;

                // Only a SIP queue whose dialable matches the reporting value is looked up.
                // Otherwise queue stays null when the case id is set.
                string queueId = mediaRecord.GetVariableData<string>("<<QueueReporting>>");
                if (!string.IsNullOrEmpty(queueId))
                {
                    queue = mConfigProvider.EntityCache.GetDevice<QueueBase>(q => q is SIPQueue && IsDestinationMatch(q.Dialable, queueId));
                }

                SetCaseIdAndUpdateElasticsearch(mediaRecord, queue, callSession.VoiceConversationSession.CallId);
            }
            catch (Exception ex)
            {
                // Unwrapping lets callers see the original exception type, such as
                // MediaProviderInvalidDestinationException, rather than the wrapper from Wait.
                if (ex is AggregateException)
                {
                    Logger.Log(ex.InnerException);
                    throw ex.InnerException;
                }
                else
                {
                    Logger.Log(ex);
                    throw;
                }
            }

            // This tag is added only when no exception escaped, so a failed conference leaves it
            // unset.
            callSession.VoiceConversationSession.Tags.TryAdd("TerminateCallOnHangup", "false");
        }
        #endregion
    }
}
