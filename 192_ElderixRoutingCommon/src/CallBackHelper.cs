/*
 * Builds and submits callback requests from the variables stored on a call's media record, and
 * checks whether a callback finished. GenerateRequest copies the record's callback variables into
 * a request row. It also writes the chosen reason back into <<CallbackReasonCode>>, which
 * HasCallBackRequestSuccessfullyCompleted reads later. SubmitCallBackRecordOnUserHangup runs when
 * the caller hangs up: it trims the recording filename, creates the prompt recording, then submits
 * a NewRequest_Abandon request through the reporting provider unless one was already submitted.
 * GetPersistantVariables serializes selected callback variables into the request's MediaRecord
 * text.
 */
using Elderix.Routing.Common.Configuration;

using Elderix.Routing.Common.Recording;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Newtonsoft.Json;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Storage.Common.Models;

using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.Routing.Common
{
    public static class CallBackHelper
    {
        #region Public Methods

        /// <summary>
        /// Each field comes from one named runtime variable on the record. The method has one side
        /// effect: it stores the reason back on the record before returning.
        /// </summary>
        public static tblAction_VWM_CallbackRequest GenerateRequest(IMediaRecord mediaRecord, IConfigProvider configProvider, CallbackRequestReason reason)
        {
            // AgentId is turned into text here so LastAgentHandled can be null when it equals the
            // empty Guid's text, and the id text otherwise.
            var agentId = mediaRecord.GetVariableData<Guid>("<<AgentId>>").ToString();
            // A null or empty client name falls back to <<CallerName>> for the Name field below.
            var callbackClientName = mediaRecord.GetVariableData<string>("<<CallbackClientName>>");
            // FKSite is filled from <<SiteId>> only when the enterprise uses site-based security,
            // otherwise it is Guid.Empty. PhoneNumberType is always External.
            tblAction_VWM_CallbackRequest callbackRequest = new tblAction_VWM_CallbackRequest()
            {
                Pkey = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>"),
                ANI = mediaRecord.GetVariableData<string>("<<ANI>>"),
                AttemptedCallsAgent = mediaRecord.GetVariableData<int>("<<CallbackCurrentAttemptsAgent>>"),
                AttemptedCallsClient = mediaRecord.GetVariableData<int>("<<CallbackCurrentAttemptsClient>>"),
                MaxAttempsToContactClient = mediaRecord.GetVariableData<int>("<<CallbackMaxAttemptsClient>>"),
                CallbackTimeExpiryDuration = mediaRecord.GetVariableData<TimeSpan>("<<CallbackPreferredDateTimeExpiry>>"),
                CallerPhoneNumber = mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>"),
                ClientAvailableFrom = mediaRecord.GetVariableData<DateTime>("<<CallbackPreferredDateTime>>"),
                DestinationNumber = mediaRecord.GetVariableData<string>("<<CallbackDestination>>"),
                DNIS = mediaRecord.GetVariableData<string>("<<DNIS>>"),
                GlobalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>"),
                LanguageType = mediaRecord.GetVariableData<int>("<<Language>>"),
                Name = string.IsNullOrEmpty(callbackClientName) ? mediaRecord.GetVariableData<string>("<<CallerName>>") : callbackClientName,
                OutboundWorkflowId = mediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>"),
                PhoneNumberType = Workflow.Common.Telephony.PhoneNumberType.External,
                Port = mediaRecord.GetVariableData<string>("<<PortDN>>"),
                Priority = mediaRecord.GetVariableData<CallbackRequestPriority>("<<CallbackPriority>>"),
                RecordedFileName = mediaRecord.GetVariableData<string>("<<LastRecordingFilename>>"),
                RequestTimeExpirationDuration = mediaRecord.GetVariableData<int>("<<CallbackNextRequestInMinutes>>"),
                TimeZoneId = mediaRecord.GetVariableData<int>("<<CallbackTimeZone>>"),
                Type = mediaRecord.GetVariableData<int>("<<CallbackType>>"),
                Reason = reason,
                FKSite = configProvider.EntityCache.GetEnterprise().UseSiteBasedSecurity ? mediaRecord.GetVariableData<Guid>("<<SiteId>>") : Guid.Empty,
                LastAgentHandled = agentId == Guid.Empty.ToString() ? null : agentId,
                MediaRecord = GetPersistantVariables(mediaRecord),
            };
            // Storing the reason lets HasCallBackRequestSuccessfullyCompleted later tell whether
            // this request ended Completed or PartialComplete.
            mediaRecord.UpdateVariableData("<<CallbackReasonCode>>", reason, false);
            Logger.Log(Level.Info, LoggingTokens.GetRedirectToken(mediaRecord), "GenerateRequest - Generating callback request: [{0}]", callbackRequest.ToString());

            return callbackRequest;
        }

        /// <summary>
        /// Exceptions anywhere in the sequence are logged and swallowed, so the caller never sees a
        /// failure. A null record only logs an error.
        /// </summary>
        public static void SubmitCallBackRecordOnUserHangup(IMediaRecord mediaRecord, IReportingProvider reportingProvider, IConfigProvider configProvider, Token loggingToken, IVoiceActions voiceActions)
        {
            try
            {
                if (mediaRecord != null)
                {
                    var newLastRecordedFilename = string.Empty;
                    // Matches a GUID-shaped run of lower-case letters and digits in 8-4-4-4-12
                    // groups; upper-case letters do not match.
                    string regexGuidPattern = @"([a-z0-9]{8}[-][a-z0-9]{4}[-][a-z0-9]{4}[-][a-z0-9]{4}[-][a-z0-9]{12})";
                    MatchCollection guidMatch;

                    string lastRecordedFileName = mediaRecord.GetVariableData<string>("<<LastRecordingFilename>>");

                    if (!string.IsNullOrEmpty(lastRecordedFileName))
                    {
                        Logger.Log(Level.Info, loggingToken, "LastRecordedFilename: {0}", lastRecordedFileName);

                        // Check for the GUID and remove it from the filename
                        guidMatch = Regex.Matches(lastRecordedFileName, regexGuidPattern);
                        if (guidMatch.Count > 0)
                        {
                            // Only the first match's text is used, but Replace removes every
                            // occurrence of it. For example,
                            // "prompt_0123abcd-0000-1111-2222-33334444aaaa.wav" becomes
                            // "prompt_.wav".
                            newLastRecordedFilename = lastRecordedFileName.Replace(guidMatch[0].ToString(), string.Empty);
                        }
                        else
                        {
                            newLastRecordedFilename = lastRecordedFileName;
                        }

                        // The trimmed name is written back to the record before the prompt
                        // recording step, which receives the same record.
                        mediaRecord.UpdateVariableData("<<LastRecordingFilename>>", newLastRecordedFilename, false);
                        Logger.Log(Level.Info, loggingToken, "Updated Filename: {0}", newLastRecordedFilename);
                    }

                    // The prompt recording is created whether or not a callback request is
                    // submitted afterwards.
                    RecordingHelper.CreatePromptRecording(mediaRecord, reportingProvider, configProvider, voiceActions);

                    var clientPhoneNumber = mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
                    // A client number of "0" is treated as not provided, so it fails the check
                    // below just like an empty number.
                    clientPhoneNumber = clientPhoneNumber == "0" ? null : clientPhoneNumber;

                    // Submit record if Callback Outbound Wf Id is provided and CB Number is populated.
                    if (mediaRecord.GetVariableData<Guid>("<<CallbackOutboundWorkflowId>>") != Guid.Empty &&
                        !string.IsNullOrEmpty(clientPhoneNumber))
                    {
                        // Only submit if callback request was not already submitted
                        if (mediaRecord.GetVariableData<bool>("<<CallbackWasSubmitted>>"))
                        {
                            // When the submitted flag is set, this hangup path only logs and
                            // returns, so no second request is generated.
                            Logger.Log(Level.Err, loggingToken, "Callback request was submitted before user hung up");
                            return;
                        }

                        var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                        var platform = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                        // GenerateRequest also writes NewRequest_Abandon into
                        // <<CallbackReasonCode>>, so HasCallBackRequestSuccessfullyCompleted
                        // returns false for this record until that code changes.
                        var callbackRequest = GenerateRequest(mediaRecord, configProvider, CallbackRequestReason.NewRequest_Abandon);

                        reportingProvider.SubmitCallbackRequest(callbackRequest);
                    }
                    else
                    {
                        Logger.Log(Level.Err, loggingToken, "Callback request was not submitted - <<CallbackClientNumber>> and/or <<CallbackOutboundWorkflowId>> not set.");
                    }
                }
                else
                {
                    Logger.Log(Level.Err, loggingToken, "Callback request was not submitted - mediaRecord is NULL.");
                }
            }
            catch (Exception e)
            {
                Logger.Log(loggingToken, e);
            }
        }

        /// <summary>
        /// Returns true only when the record has a non-empty &lt;&lt;CallbackReferenceId&gt;&gt;
        /// and its reason code is Completed or PartialComplete. Any exception, including one from a
        /// null record, is logged and gives false.
        /// </summary>
        public static bool HasCallBackRequestSuccessfullyCompleted(IMediaRecord mediaRecord)
        {
            bool hasCompletedRequestSuccessfully = false;
            try
            {
                Guid callbackRequestId = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                if (callbackRequestId != Guid.Empty)
                {
                    CallbackRequestReason reasonCode = mediaRecord.GetVariableData<CallbackRequestReason>("<<CallbackReasonCode>>");
                    if (reasonCode == CallbackRequestReason.Completed || reasonCode == CallbackRequestReason.PartialComplete)
                    {
                        hasCompletedRequestSuccessfully = true;
                        Logger.Log(Level.Info, "HasCallBackRequestSuccessfullyCompleted - Completed CallBackRequest - cbPkey: [{0}] - callbackReasonCode: [{1}]", callbackRequestId.ToString(), reasonCode.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return hasCompletedRequestSuccessfully;
        }

        /// <summary>
        /// Get all of the Callback variables assigned to this mediarecord (typed = Callback)
        /// </summary>
        static string GetPersistantVariables(IMediaRecord mediaRecord)
        {
            // Returns null when the record or its variable map is missing.
            if (mediaRecord != null && mediaRecord.Variables != null)
            {
                // Keeps only variables that are in the Callback category, are flagged
                // SendToScreenPop and have non-null Data, each as an (ID, Name, Data) tuple.
                var nameValuePairs = mediaRecord.Variables.Values
                    .Where(v => v.CategoryType == CategoryType.Callback && v.SendToScreenPop && v.Data != null)
                    .Select(v => new Tuple<Guid, string, object>(v.ID, v.Name, v.Data));
                // The query is lazy, so the filter itself runs inside SerializeObject. A failure
                // in either is caught here, logged as critical, and makes the method return null.
                // Json.NET writes each tuple as an object with Item1, Item2 and Item3 properties.
                try
                {
                    return JsonConvert.SerializeObject(nameValuePairs);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Crit, $"Error serializing persitant variables for callback. { e}");
                }
            }

            return null;
        }
        #endregion
    }
}
