/*
 * Builds IMediaRecord instances for routing: a fresh record is seeded with every configured call
 * variable, then filled from a ringing request, from an outbound media server, or from a
 * conversation stored in the search index. Every path starts at CreateEmptyMediaRecord and then
 * writes named "<<...>>" variables through UpdateVariableData. Request variables that match no
 * configured variable are packed into a property-bag variable as "key=value|key=value". For email,
 * the To, CC and BCC addresses on the record are then matched against configured email queues to
 * fill the destination queues variable, so that step must follow the variable copy it reads from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Routing;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Routing.Multimedia.MediaProviders
{
    /// <summary>
    /// Holds four injected services: the realtime provider and message index controller go into
    /// every MediaRecord built, the config provider serves email queue matching, and the search
    /// index wrapper serves storage lookups.
    /// </summary>
    public class MediaRecordContructor : IMediaRecordConstructor
    {
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IConfigProvider mConfigProvider;
        private readonly ISearchIndexWrapper mSearchIndexWrapper;

        public MediaRecordContructor(IRealtimeProvider realtimeProvider,
                                     IMessageIndexController messageIndexController,
                                     IConfigProvider configProvider,
                                     ISearchIndexWrapper searchIndexWrapper)
        {
            mRealtimeProvider = realtimeProvider;
            mMessageIndexController = messageIndexController;
            mConfigProvider = configProvider;
            mSearchIndexWrapper = searchIndexWrapper;
        }

        /// <summary>
        /// Builds the record for an incoming contact. MediaServer and WorkflowToRun are checked
        /// first because their members are read below; a missing one raises MissingFieldException,
        /// and an empty record that can't be created raises InvalidOperationException rather than
        /// returning null. Exceptions from the variable copy or from email queue matching are not
        /// caught here and reach the caller.
        /// </summary>
        public IMediaRecord CreateMediaRecord(RingingRequestModel ringingRequest)
        {
            if (ringingRequest.MediaServer == null)
            {
                throw new MissingFieldException("The ringingRequestModel.MediaServer property must be set in order to construct the MediaRecord.");
            }
            if (ringingRequest.WorkflowToRun == null)
            {
                throw new MissingFieldException("The ringingRequestModel.WorkflowToRun property must be set in order to construct the MediaRecord.");
            }
            var mediaRecord = CreateEmptyMediaRecord();
            if (mediaRecord == null)
            {
                throw new InvalidOperationException("The empty MediaRecord could not be created; see the logged error for the cause.");
            }

            mediaRecord.UpdateVariableData("<<To>>", ringingRequest.To);
            mediaRecord.UpdateVariableData("<<From>>", ringingRequest.From);
            // Both received-time variables take the local clock at construction, not a time
            // carried on the request.
            mediaRecord.UpdateVariableData("<<CallReceivedTime>>", DateTime.Now);
            mediaRecord.UpdateVariableData("<<ContactReceivedTime>>", DateTime.Now);
            mediaRecord.UpdateVariableData("<<MediaId>>", ringingRequest.MediaServer.ID);
            // The conversation ID fills both the global call ID and the ticket ID.
            mediaRecord.UpdateVariableData("<<GlobalCallId>>", ringingRequest.ConversationId);
            mediaRecord.UpdateVariableData("<<TicketId>>", ringingRequest.ConversationId);
            mediaRecord.UpdateVariableData("<<NodeId>>", ringingRequest.MediaServer.NodeID);
            mediaRecord.UpdateVariableData("<<SiteId>>", ringingRequest.MediaServer.SiteRefId);
            mediaRecord.UpdateVariableData("<<PlatformType>>", ringingRequest.GetPlatformType());
            mediaRecord.UpdateVariableData("<<Subject>>", ringingRequest.Subject);
            mediaRecord.UpdateVariableData("<<WorkflowName>>", ringingRequest.WorkflowToRun.Name);
            mediaRecord.UpdateVariableData("<<IsContinuingCase>>", ringingRequest.IsContinuingCase);

            // CaseId is written only when non-empty, so a null or empty value leaves the record's
            // default in place.
            if (!string.IsNullOrEmpty(ringingRequest.CaseId))
            {
                mediaRecord.UpdateVariableData("<<CaseId>>", ringingRequest.CaseId);
            }

            // The request's own variables are applied after the fixed system variables, so an
            // entry naming one of those variables is the later write; unmatched entries go to a
            // property bag chosen by media type.
            UpdateMediaRecordVariables(mediaRecord, ringingRequest.VariableData, ringingRequest.GetMediaType());

            // Runs after the variable copy because queue matching reads <<To>>, <<CC>>, <<BCC>>
            // and <<MailServerId>> from the record.
            if (ringingRequest.GetMediaType() == MediaType.Email)
            {
                PopulateTransferQueueAddressesVariable(mediaRecord);
            }

            if (ringingRequest.GetMediaType() == MediaType.OpenMedia)
            {
                // For open media the sender address also fills <<Name>>, written after the
                // caller's variable data.
                mediaRecord.UpdateVariableData("<<Name>>", ringingRequest.From);
            }

            return mediaRecord;
        }

        /// <summary>
        /// Builds a record for an outbound contact. Unlike CreateMediaRecord it returns null when
        /// the empty record can't be created, and it logs rather than throws when setting a
        /// variable fails, returning the record as filled up to that point; a null mediaServer
        /// fails on its first read and is handled the same way.
        /// </summary>
        public IMediaRecord CreateOutboundMediaRecord(MediaServerBase mediaServer, string ticketNumber, string caseNumber, Guid? preferredAgent)
        {
            var mediaRecord = CreateEmptyMediaRecord();

            try
            {
                if (mediaRecord != null)
                {
                    mediaRecord.UpdateVariableData("<<CallReceivedTime>>", DateTime.Now);
                    mediaRecord.UpdateVariableData("<<ContactReceivedTime>>", DateTime.Now);
                    mediaRecord.UpdateVariableData("<<MediaId>>", mediaServer.ID);
                    mediaRecord.UpdateVariableData("<<CaseId>>", caseNumber);
                    mediaRecord.UpdateVariableData("<<GlobalCallId>>", ticketNumber);
                    mediaRecord.UpdateVariableData("<<TicketId>>", ticketNumber);
                    mediaRecord.UpdateVariableData("<<NodeId>>", mediaServer.NodeID);
                    mediaRecord.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId);

                    // The preferred agent is written under the name the system variable mapping
                    // gives for "<<PreferredAgent>>", and only when one is given.
                    if (preferredAgent != null)
                    {
                        mediaRecord.UpdateVariableData(SystemVariableConstants.CallVariableMapping["<<PreferredAgent>>"], preferredAgent);
                    }

                    // Exact runtime types are compared, so a subclass of a listed server type
                    // matches none of the branches, and an unlisted type leaves PlatformType at
                    // its value in the empty record.
                    var mediaServerType = mediaServer.GetType();

                    if (mediaServerType == typeof(ICP3300MediaServer))
                    {
                        mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Elderix);
                    }
                    else if (mediaServerType == typeof(SIPMediaServer))
                    {
                        mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.SIP);
                    }
                    else if (mediaServerType == typeof(ChatMediaServer))
                    {
                        mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Chat);
                    }
                    else if (mediaServerType == typeof(EmailMediaServer))
                    {
                        mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.Email);
                    }
                    else if (mediaServerType == typeof(OpenMediaMediaServer))
                    {
                        mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.OpenMedia);
                    }
                    else if (mediaServerType == typeof(SmsMediaServer))
                    {
                        mediaRecord.UpdateVariableData("<<PlatformType>>", PlatformType.SMS);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Cannot create standard variables: {0}", e.Message);
                Logger.Log(e);
            }
            return mediaRecord;
        }

        /// <summary>
        /// Rebuilds a record for an existing conversation from its search index entry. Returns null
        /// when the conversation isn't found or when anything throws, logging both with the
        /// conversation ID; if an entry is found but the empty record is null, the first variable
        /// write fails and ends in the same catch.
        /// </summary>
        public IMediaRecord CreateMediaRecordFromStorage(string conversationId)
        {
            try
            {
                var mediaRecord = CreateEmptyMediaRecord();
                var searchResult = mSearchIndexWrapper.SearchConversation(conversationId);

                if (searchResult != null)
                {
                    LoadMediaRecordFromSearchResults(mediaRecord, searchResult);
                    return mediaRecord;
                }

                Logger.Log(Level.Warning, "[{0}] We did not find the conversation in Elasticsearch so we are unable to set media record variables!", conversationId);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "[{0}] Unexpected error encountered when trying to build a media record using Elasticsearch", conversationId);
                Logger.Log(ex);
            }

            return null;
        }

        /// <summary>
        /// Public variant for open media form data. Entries with null or empty values are skipped;
        /// a key not starting with "&lt;&lt;" is wrapped, so "Color" becomes
        /// "&lt;&lt;Color&gt;&gt;". Entries the record rejects are joined into
        /// &lt;&lt;OpenMediaPropertyBag&gt;&gt;: Color=red and Size=L both unmatched give
        /// "Color=red|Size=L". Returns an empty string on success; only a missing bag variable or
        /// an exception gives a non-empty message, while unmatched variables alone are just logged
        /// at Info.
        /// </summary>
        public static string UpdateMediaRecordVariables(IMediaRecord mediaRecord, IDictionary<string, string> variableList)
        {
            var canNotFindVariableErrorMessage = string.Empty;
            var unexpectedVariableErrorMessage = string.Empty;
            var bagVariableName = "<<OpenMediaPropertyBag>>";
            var builder = new StringBuilder();

            try
            {
                // Attempt to update the Media Record Variable with the key-value pairs.
                foreach (var formData in variableList)
                {
                    if (!string.IsNullOrEmpty(formData.Value))
                    {
                        var variableName = formData.Key.StartsWith("<<") ? formData.Key : string.Format("<<{0}>>", formData.Key);
                        if (!mediaRecord.UpdateVariableData(variableName, formData.Value))
                        {
                            builder.Append(formData.Key);
                            builder.Append("=");
                            builder.Append(formData.Value);
                            builder.Append("|");

                            canNotFindVariableErrorMessage = $"Could not find custom variable [{formData.Key}] to set OpenMedia value [{formData.Value}]. Please make sure you've added this variable to YSE. The variable and value(s) are instead being stored inside the {bagVariableName} System Variable.";
                            Logger.Log(Level.Info, canNotFindVariableErrorMessage);
                        }
                    }
                }

                // Attempt to update the <<OpenMediaPropertyBag>> with any failed key-value pairs.
                var formPropertyBags = builder.ToString();

                if (!string.IsNullOrEmpty(formPropertyBags))
                {
                    // TrimEnd drops every trailing pipe, so any pipes ending the last value are
                    // removed along with the separator.
                    if (formPropertyBags.EndsWith("|"))
                    {
                        formPropertyBags = formPropertyBags.TrimEnd('|');
                    }

                    // If the bag variable itself is unknown, the unmatched pairs stay off the
                    // record and survive only in the log and the returned message.
                    if (!mediaRecord.UpdateVariableData(bagVariableName, formPropertyBags))
                    {
                        unexpectedVariableErrorMessage = string.Format("Could not find variable {0} to set with value [{1}]", bagVariableName, formPropertyBags);
                        Logger.Log(Level.Error, unexpectedVariableErrorMessage);

                        return unexpectedVariableErrorMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                unexpectedVariableErrorMessage = string.Format("Unexpected error updating media record variable");
                Logger.Log(Level.Error, unexpectedVariableErrorMessage);
                Logger.Log(ex);

                return unexpectedVariableErrorMessage;
            }


            return unexpectedVariableErrorMessage;
        }

        #region Private Methods

        /// <summary>
        /// Creates a pre-populated media record that contains all variables set with the default values from the database.
        /// </summary>
        private IMediaRecord CreateEmptyMediaRecord()
        {
            IMediaRecord mediaRecord = null;

            try
            {
                // Every configured call variable is cast to CallVariable and converted, so the
                // record starts with the full variable set; any failure here, including an item
                // that isn't a CallVariable, is logged and null is returned, which each public
                // method handles differently.
                mediaRecord = new MediaRecord(mRealtimeProvider, mMessageIndexController, CallVariableCollection.GetAll().Cast<CallVariable>().Select(item => item.ToLittleCallVariable()));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Cannot create MediaRecord: {0}", ex.Message);
                Logger.Log(ex);
            }

            return mediaRecord;
        }

        /// <summary>
        /// Private variant used by CreateMediaRecord. Unlike the public one it skips only null
        /// values, so empty strings are written, and it throws rather than returning a message: an
        /// exception on any entry is wrapped with that key and value and rethrown, abandoning the
        /// remaining entries and the bag. Open media uses &lt;&lt;OpenMediaPropertyBag&gt;&gt;;
        /// every other media type uses &lt;&lt;ChatPropertyBag&gt;&gt;.
        /// </summary>
        private static void UpdateMediaRecordVariables(IMediaRecord mediaRecord, IEnumerable<KeyValuePair<string, string>> variableList, MediaType mediaType)
        {
            var builder = new StringBuilder();
            var bagVariableName = mediaType == MediaType.OpenMedia ? "<<OpenMediaPropertyBag>>" : "<<ChatPropertyBag>>";
            var canNotFindVariableErrorMessage = string.Empty;
            var unexpectedVariableErrorMessage = string.Empty;

            foreach (var formData in variableList)
            {
                if (formData.Value != null)
                {
                    try
                    {
                        var variableName = formData.Key.StartsWith("<<") ? formData.Key : $"<<{formData.Key}>>";

                        if (!mediaRecord.UpdateVariableData(variableName, formData.Value))
                        {
                            builder.Append(formData.Key);
                            builder.Append("=");
                            builder.Append(formData.Value);
                            builder.Append("|");

                            canNotFindVariableErrorMessage = $"Could not find custom variable [{formData.Key}] to set {mediaType.ToString()} value. Please make sure you've added this variable to YSE. The variable and value(s) are instead being stored inside the {bagVariableName} System Variable.";
                            Logger.Log(Level.Info, canNotFindVariableErrorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        unexpectedVariableErrorMessage = $"Unexpected error updating variable [{formData.Key}] with value [{formData.Value}]";
                        throw new Exception(unexpectedVariableErrorMessage, ex);
                    }
                }
            }

            // Attempt to update the <<*PropertyBag>> with any failed key-value pairs.
            var propertyBags = builder.ToString();

            if (!propertyBags.IsNullOrEmpty())
            {
                if (propertyBags.EndsWith("|"))
                {
                    propertyBags = propertyBags.TrimEnd('|');
                }
                // A missing bag variable is only logged at Error; nothing is returned or thrown.
                if (!mediaRecord.UpdateVariableData(bagVariableName, propertyBags))
                {
                    unexpectedVariableErrorMessage = $"Could not find variable [{bagVariableName}] to set with value [{propertyBags}]";
                    Logger.Log(Level.Error, unexpectedVariableErrorMessage);
                }
            }
        }

        /// <summary>
        /// This methods determines the addresses that matched queues.
        /// The first task is to strip of any extra display name text from the <<To>> variable (if it has been set).
        /// 
        /// The veriables are then cleaned up and the destinations set.
        /// </summary>
        private bool PopulateTransferQueueAddressesVariable(IMediaRecord mediaRecord)
        {
            try
            {
                // Becomes true when any configured email queue has an address on the message, even
                // if the mail server narrowing below leaves no destination addresses.
                var queuesFound = false;
                var destinationQueuesEmail = new List<string>();
                var allEmailQueues = mConfigProvider.EmailQueues.Query<List<EmailQueue>>(queues => queues.OfType<EmailQueue>().ToList());
                var emailAddressesOnMessage = string.Empty;

                var to = mediaRecord.GetVariableData<string>("<<To>>");
                if (!string.IsNullOrEmpty(to))
                {
                    emailAddressesOnMessage += to;
                }

                var cc = mediaRecord.GetVariableData<string>("<<CC>>");
                if (!string.IsNullOrEmpty(cc))
                {
                    if (!string.IsNullOrEmpty(emailAddressesOnMessage))
                    {
                        emailAddressesOnMessage += ",";
                    }
                    emailAddressesOnMessage += cc;
                }

                var bcc = mediaRecord.GetVariableData<string>("<<BCC>>");
                if (!string.IsNullOrEmpty(bcc))
                {
                    if (!string.IsNullOrEmpty(emailAddressesOnMessage))
                    {
                        emailAddressesOnMessage += ",";
                    }
                    emailAddressesOnMessage += bcc;
                }

                // Both ',' and ';' are passed as separators, covering the commas added above as
                // well as either separator inside the address fields themselves.
                var cleanEmailAddresses = MediaRecord.RemoveDisplayNamesFromEmailAddresses(emailAddressesOnMessage, new[] { ',', ';' });

                // A queue matches when any of its addresses equals any message address, compared
                // case-insensitively under the current culture.
                var queuesSeenOnMessage = allEmailQueues.Where(queue => queue.AllEmailAddresses.Any(address => cleanEmailAddresses.Contains(address, StringComparer.CurrentCultureIgnoreCase))).Distinct().ToList();
                if (queuesSeenOnMessage.Count > 0)
                {
                    queuesFound = true;

                    // The incoming server is looked up by <<MailServerId>>; its aliases, when set,
                    // plus its From address make up the server's address list.
                    var incomingMailServer = mConfigProvider.GetSmtpServerByID(mediaRecord.GetVariableData<Guid>("<<MailServerId>>"));
                    var mailServerEmailAddresses = new List<string>();

                    if (!string.IsNullOrEmpty(incomingMailServer.EmailAliases))
                    {
                        mailServerEmailAddresses = MediaRecord.RemoveDisplayNamesFromEmailAddresses(incomingMailServer.EmailAliases, new[] { ',', ';' }).ToList();
                    }
                    mailServerEmailAddresses.Add(incomingMailServer.FromEmailAddress);

                    // Keeps only the matched queues that have an address among that server's
                    // addresses.
                    var queuesAttachedToImapServer = queuesSeenOnMessage.Where(queue => queue.AllEmailAddresses.Any(address => mailServerEmailAddresses.Contains(address, StringComparer.CurrentCultureIgnoreCase))).Distinct().ToList();
                    if (queuesAttachedToImapServer.Count > 0)
                    {
                        // Only the queue addresses that actually appear on the message are added,
                        // not every address the queue has.
                        queuesAttachedToImapServer.ForEach(queue =>
                        {
                            // The purpose of destinationQueuesEmail is to get all of the email addresses of the matched queues
                            queue.AllEmailAddresses.ForEach(address =>
                                {
                                    if (cleanEmailAddresses.Contains(address, StringComparer.CurrentCultureIgnoreCase))
                                    {
                                        destinationQueuesEmail.Add(address);
                                    }
                                }
                            );
                        });
                    }
                    else if (mConfigProvider.EmailMediaSmtpServers.Query(servers => servers.Count()) == 1)
                    {
                        // If there is once SMTP Server then we should look at all of the addresses in case they do not match
                        // the aliases in the server setting.

                        queuesSeenOnMessage.ForEach(queue =>
                        {
                            // Same collection as above, but over every queue matched on the
                            // message.
                            queue.AllEmailAddresses.ForEach(address =>
                            {
                                if (cleanEmailAddresses.Contains(address, StringComparer.CurrentCultureIgnoreCase))
                                {
                                    destinationQueuesEmail.Add(address);
                                }
                            }
                            );
                        });
                    }
                    else
                    {
                        // With several servers and no narrowed match, nothing is added and the
                        // destination list stays empty.
                        this.ConversationLog(Level.Warning, mediaRecord, "Unable to match any queues to the incoming mail server: {0}, the DestinationQueues variable will not bet set!", incomingMailServer.Name);
                    }
                }
                else
                {
                    // There are no cached queues seen on the email, nothing will be done and this email will be sent to the blank queue once routing is done
                    this.ConversationLog(Level.Warning, mediaRecord, "Unable to match any queues to the [To; Cc; Bcc] fields of the email, the DestinationQueues variable will not bet set!");
                }

                // The destination variable is written on every path that doesn't throw, with an
                // empty list when nothing matched, after duplicates are removed.
                mediaRecord.UpdateVariableData(
                    EmailVariableConstants.CallVariableMapping["<<DestinationQueues>>"],
                    MediaRecord.RemoveDuplicateDestinationQueueEmails(destinationQueuesEmail));

                return queuesFound;
            }
            catch (Exception ex)
            {
                // Errors are logged against the conversation and rethrown wrapped in
                // MediaProviderFailureException with an empty message, which CreateMediaRecord
                // lets through to its caller.
                this.ConversationLog(mediaRecord, ex);
                throw new MediaProviderFailureException(string.Empty, ex);
            }
        }
        
        /// <summary>
        /// Copies a stored conversation's fields into the record: system variables first, then each
        /// stored custom variable with its key always wrapped, so "Region" is written to
        /// "&lt;&lt;Region&gt;&gt;". Unlike the request path, unmatched custom variables go into no
        /// property bag; they are logged as warnings and dropped. The null check guards direct
        /// calls, since CreateMediaRecordFromStorage already tests for null.
        /// </summary>
        private static void LoadMediaRecordFromSearchResults(IMediaRecord mediaRecord, SearchResultsItem searchResult)
        {
            if (searchResult == null)
            {
                return;
            }

            // set system variables
            mediaRecord.UpdateVariableData("<<GlobalCallId>>", searchResult.Ticket);
            // The stored ticket fills both the global call ID and the ticket ID.
            mediaRecord.UpdateVariableData("<<TicketId>>", searchResult.Ticket);
            mediaRecord.UpdateVariableData("<<CaseId>>", searchResult.CaseId);
            mediaRecord.UpdateVariableData("<<CallReceivedTime>>", searchResult.DateReceived);
            mediaRecord.UpdateVariableData("<<ContactReceivedTime>>", searchResult.DateReceived);
            mediaRecord.UpdateVariableData("<<AgentId>>", searchResult.LastAgentId);
            mediaRecord.UpdateVariableData("<<AgentReporting>>", searchResult.LastAgentReporting);
            mediaRecord.UpdateVariableData("<<QueueId>>", searchResult.LastQueueId);
            mediaRecord.UpdateVariableData("<<QueueReporting>>", searchResult.LastQueueReporting);
            mediaRecord.UpdateVariableData("<<SiteId>>", searchResult.SiteId);
            mediaRecord.UpdateVariableData("<<EmployeeId>>", searchResult.HandlingEmployeeId);
            mediaRecord.UpdateVariableData("<<To>>", searchResult.To);
            mediaRecord.UpdateVariableData("<<From>>", searchResult.From);
            mediaRecord.UpdateVariableData("<<Subject>>", searchResult.Subject);

            // set custom variables
            foreach (var variable in searchResult.Variables)
            {
                if (!mediaRecord.UpdateVariableData(string.Format("<<{0}>>", variable.Key), variable.Value))
                {
                    Logger.Log(Level.Warning, "[{0}] Could not set variable as we couldn't find a match for the name [{1}]", searchResult.Ticket, variable.Key);
                }
            }
        }
        #endregion
    }
}
