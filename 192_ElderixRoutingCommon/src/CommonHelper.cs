/*
 * Shared helpers for routing workflows. The largest, ReplaceRuntimeVariableValues, expands
 * <<name>> tokens in prompt text using the media record's variables and the entity cache, wraps
 * values in say-as markup by type, then escapes and flattens the result. The rest are small
 * independent helpers: alarm handling for a workflow path, site language lookup with an English
 * (United States) fallback, and a null-tolerant string search. Others map media-provider
 * exceptions to originate failure reasons, format lists and chat transcripts, and link or abort
 * the conversations and subroutines of a dial-out-of-queue call. Most of them catch and log their
 * own exceptions and return a default instead.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;

using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;

using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.MCC.Server.Common;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Server.Messaging;

using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Elderix.Routing.Common
{
    public static class CommonHelper
    {
        #region Fields

        /// <summary>
        /// Logger token used only by the missing-site messages of the GetLanguage overloads.
        /// </summary>
        private static readonly Token mLogToken = new Token(typeof(CommonHelper));

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Public mutable static field shared across the process; assigning it changes the text for
        /// every caller that reads it.
        /// </summary>
        public static string HangUpReason = "Terminate workflow, cause hangup activity";

        #endregion Public Properties

        #region Public Methods

        #region String Formatting

        /// <summary>
        /// Finds and replaces runtime variable values in the given string.
        /// </summary>
        /// <param name="mediaRecord">Current workflow media record.</param>
        /// <param name="text">Text containing runtime variable(s).</param>
        /// <returns></returns>
        public static string ReplaceRuntimeVariableValues(IMediaRecord mediaRecord, string text)
        {
            var resultText = text;

            // The say-as check looks at the original text, not the expanded result. When the
            // caller already supplies <speak or <say-as markup, non-device values are inserted raw
            // instead of being wrapped in say-as elements below. The text must not be null.
            bool teleVoiceSayAs = text.Contains("<speak") || text.Contains("<say-as");

            //reserve the cache chached by observer.
            var cache = mediaRecord.GetEntityCache();

            // These three values keep the loop from spinning on a token it cannot replace.
            // lastText holds the text from the previous pass, and lastEnd holds the index just
            // past that pass's token.
            var searchFrom = 0;
            var lastEnd = 0;
            string lastText = null;
            // Worked example: "Hi <<Name>> <<Nope>>" with Name set to "Bob" and no Nope variable.
            // Pass one replaces <<Name>>. Pass two finds <<Nope>> and leaves the text unchanged.
            // Pass three sees the same text, searches from after <<Nope>>, finds no "<<" and
            // breaks, leaving "Hi Bob <<Nope>>" for the final escaping.
            while (resultText.Contains("<<") && resultText.Contains(">>"))
            {
                // A pass that changed nothing leaves its token in place, so the search moves past it.
                if (resultText == lastText) searchFrom = lastEnd;
                lastText = resultText;
                // Takes the next "<<" through the first ">>" after it.
                var start = resultText.IndexOf("<<", searchFrom);
                // The end is searched from start, so a ">>" before the next "<<" is ignored. When
                // no "<<", or no ">>" after it, remains past searchFrom, the loop ends.
                var end = start < 0 ? -1 : resultText.IndexOf(">>", start);
                if (end < 0) break;
                lastEnd = end + 2;
                // The token keeps its brackets, e.g. "<<Name>>", and goes to GetVariable as-is.
                // Replace later swaps every occurrence of it in the text, not only this one.
                var runtimeVariable = resultText.Substring(start, end - start + 2);
                // A token with no matching variable is never replaced and stays in the text.
                LittleCallVariable lcVariable = mediaRecord.GetVariable(runtimeVariable);
                if (lcVariable != null)
                {
                    // A found variable with null Data skips all formatting and drops to the end of
                    // this block, where the token is replaced by its bare name.
                    if (lcVariable.Data != null)
                    {
                        #region parse for the device which is stored by its ID
                        Guid pKey;
                        // Data that parses as a Guid is treated as an entity id: it is looked up
                        // by VariableType and never reaches the say-as formatting below. If the
                        // type is not one of the five handled here, or the entity is not found,
                        // the token stays in place and the loop skips past it.
                        if (Guid.TryParse(lcVariable.Data.ToString(), out pKey))
                        {
                            if (lcVariable.VariableType == VariableType.Queue)
                            {
                                #region If the runtime variable is about an queue

                                // Queue, subroutine, hunt group, extension and agent lookups use
                                // the cache captured above, while prompts go through
                                // Prompt.GetByID instead.
                                var queue = cache.GetDevice<QueueBase>(pKey);
                                if (queue == null)
                                    continue;

                                resultText = resultText.Replace(runtimeVariable, queue.Name);
                                #endregion
                                continue;
                            }
                            if (lcVariable.VariableType == VariableType.Subroutine)
                            {
                                #region If the runtime variable is about an subroutine

                                var subroutine = cache.GetDevice<Subroutine>(pKey);
                                if (subroutine == null)
                                    continue;

                                resultText = resultText.Replace(runtimeVariable, subroutine.Name);
                                #endregion
                                continue;
                            }
                            if (lcVariable.VariableType == VariableType.HuntGroup)
                            {
                                #region If the runtime variable is about an HuntGroup
                                var huntGroup = cache.GetDevice<HuntGroup>(pKey);
                                if (huntGroup == null)
                                    continue;

                                resultText = resultText.Replace(runtimeVariable, huntGroup.Name);
                                #endregion
                                continue;
                            }
                            if (lcVariable.VariableType == VariableType.PromptEntity)
                            {
                                #region If the runtime variable is about an prompt
                                var prompt = Prompt.GetByID(pKey);
                                if (prompt == null)
                                    continue;

                                resultText = resultText.Replace(runtimeVariable, prompt.Name);
                                #endregion
                                continue;
                            }
                            if (lcVariable.VariableType == VariableType.Agent)
                            {
                                #region If the runtime variable is about an agent or its extension
                                // For Agent variables the id is tried as an extension first,
                                // giving the extension's Name. Only if no extension matches is it
                                // tried as an agent, giving EmployeeName.
                                var device = cache.GetDevice<Extension>(pKey);
                                if (device != null)
                                {
                                    resultText = resultText.Replace(runtimeVariable, device.Name);
                                    continue;
                                }

                                var agent = cache.GetDevice<Agent>(pKey);
                                if (agent == null)
                                    continue;

                                resultText = resultText.Replace(runtimeVariable, agent.EmployeeName);
                                #endregion
                            }
                            continue;
                        }
                        #endregion

                        #region teleVoiceSayAs
                        // Reached only for data that is not a Guid. With caller-supplied SSML the
                        // value goes in as plain text.
                        if (teleVoiceSayAs)
                        {
                            resultText = resultText.Replace(runtimeVariable, lcVariable.Data.ToString());
                            continue;
                        }
                        #endregion

                        #region do it for a non device variables
                        // Each case replaces the token with SSML say-as markup. For example,
                        // Currency_Dollars with data "12.50" gives <say-as
                        // interpret-as="currency">$12.50</say-as>, and ALPHANUMERIC uses
                        // interpret-as="characters".
                        switch (lcVariable.VariableType)
                        {
                            case VariableType.Currency_Dollars:
                                resultText = resultText.Replace(runtimeVariable, string.Format(@"<say-as interpret-as=""currency"">${0}</say-as>", lcVariable.Data));
                                continue;
                            case VariableType.Currency_Euros:
                                resultText = resultText.Replace(runtimeVariable, string.Format(@"<say-as interpret-as=""currency"">EUR{0}</say-as>", lcVariable.Data));
                                continue;
                            case VariableType.Currency_Pounds:
                                resultText = resultText.Replace(runtimeVariable, string.Format(@"<say-as interpret-as=""currency"">GBP{0}</say-as>", lcVariable.Data));
                                continue;
                            case VariableType.ALPHANUMERIC:
                                resultText = resultText.Replace(runtimeVariable, string.Format(@"<say-as interpret-as=""characters"">{0}</say-as>", lcVariable.Data));
                                continue;
                            case VariableType.Date:
                                // The data is parsed using the variable's own date and time format
                                // settings; the date part is written as year, then two-digit
                                // month, then two-digit day.
                                var dateTimeValue = TelephonyHelper.ConvertToDateTime(lcVariable.Data.ToString(), lcVariable.DateFormatType, lcVariable.TimeFormatType);
                                var dateValue = dateTimeValue.Date;
                                var dateString = string.Empty;
                                var timeString = string.Empty;
                                if (lcVariable.DateFormatType != DateFormatType.None)
                                {
                                    var strDay = dateValue.Day.ToString();
                                    var strMonth = dateValue.Month.ToString();
                                    var strYear = dateValue.Year.ToString();
                                    // Example: day 5 of month 3 gives "05" and "03". With
                                    // MMDDNoYear or DDMMNoYear the year becomes "????", so the
                                    // date text is "????0305".
                                    if (strMonth.Length < 2) strMonth = string.Format("0{0}", strMonth);
                                    if (strDay.Length < 2) strDay = string.Format("0{0}", strDay);
                                    if (lcVariable.DateFormatType == DateFormatType.MMDDNoYear || lcVariable.DateFormatType == DateFormatType.DDMMNoYear)
                                    {
                                        strYear = "????";
                                    }
                                    dateString = string.Format(@"<say-as interpret-as=""date"">{0}</say-as>", strYear + strMonth + strDay);
                                }
                                // Time markup is appended after any date markup. AMPM uses hms12
                                // with the culture-dependent "h:mm tt" rendering, so 14:05 becomes
                                // "2:05 PM" under an English culture; other formats give "14:05"
                                // with hms24. If both formats are None, the token becomes an empty
                                // string.
                                if (lcVariable.TimeFormatType != TimeFormatType.None)
                                {
                                    var formatType = lcVariable.TimeFormatType == TimeFormatType.AMPM ? "hms12" : "hms24";
                                    var timeFormat = lcVariable.TimeFormatType == TimeFormatType.AMPM ? "h:mm tt" : "H:mm";

                                    timeString = string.Format(@"<say-as interpret-as=""time"" format=""{0}"">{1}</say-as>", formatType, dateTimeValue.ToString(timeFormat));
                                }
                                var resultString = string.Format("{0}{1}", dateString, timeString);
                                resultText = resultText.Replace(runtimeVariable, resultString);
                                continue;
                            default:
                                // The pattern needs at least one letter, at least one digit and
                                // nothing else. So "AB12" is spelled out in lower case as "ab12",
                                // while "1234", "ABC" or "A-1" are inserted unchanged.
                                if (Regex.IsMatch(lcVariable.Data.ToString(), @"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]+$"))
                                {
                                    resultText = resultText.Replace(runtimeVariable, string.Format(@"<say-as interpret-as=""spell"" format=""alphanumeric"">{0}</say-as>", lcVariable.Data.ToString().ToLowerInvariant()));
                                    continue;
                                }
                                resultText = resultText.Replace(runtimeVariable, lcVariable.Data.ToString());
                                continue;
                        }
                        #endregion
                    }
                    // Reached only when Data is null, since every non-null path above ends in
                    // continue; the brackets are stripped and the bare name replaces the token.
                    string ignorRuntime = runtimeVariable.Replace("<<", string.Empty).Replace(">>", string.Empty);
                    resultText = resultText.Replace(runtimeVariable, ignorRuntime);
                }
            }
            // Escaping runs once on the finished text, so ampersands from inserted values are
            // escaped along with those in the template.
            resultText = resultText.Replace("&", "&amp;");
            // Apostrophes are backslash-escaped only for the Mobility platform and deleted on
            // every other platform.
            if (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>") == PlatformType.Mobility)
            {
                resultText = resultText.Replace("'", "\\'");
            }
            else
            {
                resultText = resultText.Replace("'", "");
            }
            // Newlines, carriage returns and tabs are removed outright, joining lines without a
            // space.
            return resultText.Replace("\n", "")
                                .Replace("\r", "")
                                .Replace("\t", "");
        }
        #endregion

        #region MCC Commmon Helpers
        /// <summary>
        /// Only checks that the path text is non-empty. An empty one raises the workflow-failed
        /// alarm under the classifier, and a non-empty one clears it. If the alarm provider throws,
        /// the exception is logged and false is returned even for a non-empty path.
        /// </summary>
        public static bool IsValidXamlPath(string xaml, string classifier, IAlarmProvider alarmProvider)
        {
            bool valid = false;
            try
            {
                if (string.IsNullOrEmpty(xaml))
                {
                    alarmProvider.RaiseAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, classifier, null);
                }
                else
                {
                    alarmProvider.ClearAlarm(AlarmIdentifiers.VwmWorkflowFailedToExecute, classifier);

                    valid = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return valid;
        }

        /// <summary>
        /// Returns the site language based on the site associated with the media server. 
        /// Used for message queue server.
        /// </summary>
        /// <param name="mediaServer"> The media server.</param>
        /// <returns>The site language.</returns>    
        public static jaltaRen.Lookup.Languages GetLanguage(this MediaServerBase mediaServer, IConfigProvider configProvider)
        {
            // Falls back to English (United States) when no site is found for the media server or
            // the lookup throws.
            var language = jaltaRen.Lookup.Languages.English_UnitedStates;
            try
            {
                var site = configProvider.GetSite(mediaServer);
                if (site == null)
                {
                    Logger.Log(Level.Err, mLogToken, "No site found for mediaserver [{0}]", mediaServer.Name);
                }
                else
                {
                    language = site.LanguageRefId;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return language;
        }

        /// <summary>
        /// Returns the site language based on the site associated with the media server. 
        /// Used for message queue server.
        /// </summary>
        /// <param name="nodeID"> The media server nodeID.</param>
        /// <returns>The site language.</returns>    
        public static jaltaRen.Lookup.Languages GetLanguage(int nodeID, IConfigProvider configProvider)
        {
            // Same fallback rule as the media-server overload, with the site found by node id
            // instead.
            var language = jaltaRen.Lookup.Languages.English_UnitedStates;
            try
            {
                var site = configProvider.GetSite(nodeID);
                if (site == null)
                {
                    Logger.Log(Level.Err, mLogToken, "No site found for Node ID [{0}]", nodeID);
                }
                else
                {
                    language = site.LanguageRefId;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return language;
        }


        #endregion

        /// <summary>
        /// Returns false for a null or empty source or a null value. An empty value in a non-empty
        /// source gives true, because IndexOf finds it at 0. An undefined comparison value makes
        /// IndexOf throw, which is logged and gives false.
        /// </summary>
        public static bool Contains(this string source, string value, StringComparison compareMode)
        {
            var result = false;
            try
            {
                if (!string.IsNullOrEmpty(source) && value != null)
                {
                    result = source.IndexOf(value, compareMode) >= 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return result;
        }

        /// <summary>
        /// Checks run in order and the first match wins, looking at the exception and at most one
        /// level of InnerException. The silent-monitor and coach types are matched only on the
        /// outer exception, and anything unmatched gives Unknown. ex must not be null.
        /// </summary>
        public static OriginateResponseReason GetFailureReasonFromException(Exception ex)
        {
            OriginateResponseReason failureReason = OriginateResponseReason.Unknown;
            // Set Failure reason in callback transaction if transfer failed
            if (ex is TimeoutException || ex.InnerException is TimeoutException || ex is MediaProviderNoAnswerException)
            {
                failureReason = OriginateResponseReason.NoAnswer;
            }
            else if (ex is MediaProviderAgentDisconnectedException || ex.InnerException is MediaProviderAgentDisconnectedException)
            {
                // Agent-disconnected and user-declined both map to InvalidDestination, while an
                // invalid-destination exception maps to Error together with a general provider
                // failure.
                failureReason = OriginateResponseReason.InvalidDestination;
            }
            else if (ex is MediaProviderDestinationBusyException || ex.InnerException is MediaProviderDestinationBusyException)
            {
                failureReason = OriginateResponseReason.DestinationBusy;
            }
            else if (ex is MediaProviderInvalidDestinationException || ex is MediaProviderFailureException || ex.InnerException is MediaProviderInvalidDestinationException || ex.InnerException is MediaProviderFailureException)
            {
                failureReason = OriginateResponseReason.Error;
            }
            else if (ex is MediaProviderUserDeclinedException || ex.InnerException is MediaProviderUserDeclinedException)
            {
                failureReason = OriginateResponseReason.InvalidDestination;
            }
            else if (ex is MediaProviderSilentMonitorException)
            {
                failureReason = OriginateResponseReason.SilentMonitor;
            }
            else if (ex is MediaProviderCoachException)
            {
                failureReason = OriginateResponseReason.Coached;
            }
            return failureReason;
        }

        /// <summary>
        /// Helper function to format a list of string and return csv list as a sting..
        /// </summary>
        /// <param name="itemList">List of string values.</param>
        /// <returns>formattted csv string.</returns>
        public static string GetListAsString(System.Collections.Generic.IEnumerable<object> itemList)
        {
            // Items are joined with semicolons, e.g. 1, "a", 2 gives "1;a;2". An empty sequence
            // gives an empty string, and a null item throws.
            return string.Join(";", itemList.Select(item => item.ToString()));
        }

        /// <summary>
        /// Helper function to get Chat transcript from a list of messageViewModel.
        /// </summary>
        /// <param name="messageList">list of chat messages.</param>
        /// <returns>formatted transcript string.</returns>
        public static string GenerateTranscriptString(System.Collections.Generic.IEnumerable<MessageViewModel> messageList)
        {
            var sb = new StringBuilder();

            // Each message becomes one line through the single-message overload, so the result
            // ends with a line break; an empty list gives an empty string.
            foreach (var message in messageList)
            {
                sb.AppendLine(GenerateTranscriptString(message));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Helper function to get Chat transcript from a messageViewModel.
        /// </summary>
        /// <param name="message">chat message.</param>
        /// <returns>formatted transcript string.</returns>
        public static string GenerateTranscriptString(MessageViewModel message)
        {
            // Formats from the message time, the sender's name and the content, so message.User
            // must be set.
            return Util.GenerateTranscriptString(message.When.DateTime, message.User.Name, message.Content, false);
        }

        /// <summary>
        /// Helper function to determine is call is originated from Webignite server or not
        /// </summary>
        /// <param name="conversation"></param>
        /// <returns>Boolean</returns>
        public static bool IsCallOriginatedFromWebignite(IAcdConversation conversation)
        {
            // Returns true only when the voice session has a RequestReason tag whose value equals
            // the name of WorkItemOfferRequestReason.Assist. A missing session or tag, or any
            // exception, gives false.
            try
            {
                if (conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.Tags.ContainsKey(VoiceMediaProvider.RequestReason))
                {
                    if (conversation.VoiceConversationSession.Tags[VoiceMediaProvider.RequestReason].Equals(WorkItemOfferRequestReason.Assist.ToString()))
                    {
                        //we know this is an assist request (aka dial out of queue out-dial leg)
                        Logger.Log(Level.Info, "IsCallOriginatedFromWebignite - conversationID: [{0}] - TRUE", conversation.ConversationId);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        /// <summary>
        /// Helper function to set linked-leg info for the dialoutofqueue leg and primary call
        /// </summary>
        /// <param name="converationMgrExt"></param>
        /// <param name="conversation"></param>
        public static void SetDialOutOfQueueLinkedLeg(IConversationRouterExtension converationMgrExt, IAcdConversation conversation)
        {
            try
            {
                // Linking needs an agent-leg call id here and a voice session on the conversation
                // it names; otherwise nothing changes. Each side then points at the other: the
                // agent-leg conversation stores this conversation's id with false, and this
                // conversation stores the agent-leg id with true.
                if (!string.IsNullOrEmpty(conversation.VoiceConversationSession.AgentLegCallId))
                {
                    var activeLegConversation = converationMgrExt.GetConversation(conversation.VoiceConversationSession.AgentLegCallId);
                    if (activeLegConversation != null && activeLegConversation.VoiceConversationSession != null)
                    {
                        activeLegConversation.VoiceConversationSession.DialOutOfQueueLinkedLeg = Tuple.Create<string, bool>(conversation.ConversationId, false);
                        conversation.VoiceConversationSession.DialOutOfQueueLinkedLeg = Tuple.Create<string, bool>(conversation.VoiceConversationSession.AgentLegCallId, true);

                        Logger.Log(Level.Info, "Setting DialOutOfQueueLinkedLeg - Linking conversation (ActiveLeg): [{0}] and [{1}]", activeLegConversation.ConversationId, conversation.ConversationId);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Helper function for Abort specific subroutines being executed by parent media workflow
        /// </summary>
        /// <param name="conversation"></param>
        /// <param name="workflowProvider"></param>
        public static void AbortMediaWorkflowSubroutines(IAcdConversation conversation, IWorkflowProvider workflowProvider)
        {
            try
            {
                // Item1 is the media workflow instance id, used only as the guard and in the
                // termination text; Item2 holds the subroutine workflow ids, each terminated with
                // Abort. The try surrounds the whole loop, so an exception from one termination
                // stops the remaining ones and is only logged.
                if (conversation.SubroutinesRunningByMediaWorkflow != null && conversation.SubroutinesRunningByMediaWorkflow.Item1 != Guid.Empty)
                {
                    foreach (var subroutineWfId in conversation.SubroutinesRunningByMediaWorkflow.Item2)
                    {
                        workflowProvider.TerminateWorkFlow(subroutineWfId, string.Format("DialOutOfQueue - Aborting Subroutine for MediaWfInstanceID: {0}", conversation.SubroutinesRunningByMediaWorkflow.Item1), WorkflowTerminationType.Abort, conversation.MediaRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        #endregion
    }
}
