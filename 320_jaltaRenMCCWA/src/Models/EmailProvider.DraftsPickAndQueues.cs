/*
 * Handles email drafts, agent picks, ad-hoc property changes and queue lookups for the email
 * provider. The draft and processed-state methods do their work inside named mutexes through
 * MutexUtil.AcquireAndAct, so concurrent requests on one conversation run one at a time; if the
 * lock is not taken within the configured timeout, the method logs an error and returns its
 * default. Pick publishes a MassTransit request, blocks on its task and turns the status set by
 * the reply handlers into an HTTP result. The queue methods combine an agent's configured email
 * queues with the addresses of the site's active SMTP servers.
 */
namespace jaltaRen.MCCWA.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Web.Mvc;

    using global::MassTransit;
    using global::MassTransit.RequestResponse;
    using Storage.Common;
    using MCC.Server.Common;
    using MCC.Server.Common.Elasticsearch.Controllers;
    using MCC.Server.Common.Elasticsearch.Extensions;
    using MCC.Server.Common.Elasticsearch.Search;
    using MCC.Server.Common.Models;
    using MCCWA.Resources;
    using Framework.Common;
    using Framework.Common.Logging;
    using Framework.Common.Threading;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Lookup;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Storage.Common.Models;

    public partial class EmailProvider : IEmailProvider
    {
        /// <summary>
        /// Reads the conversation's Folder property and asks the conversation whether it is a
        /// processed original, holding a mutex tied to its storage file while doing so.
        /// </summary>
        public bool IsProcessedOriginal(MessageConversation conversation)
        {
            // Starts as true and is replaced only if the lambda runs, so a lock timeout makes the
            // method report true.
            var returnValue = true;
            // The lock name comes from the conversation's file path run through SanitizeFilePath,
            // so the lock is bound to that file rather than to the conversation id.
            var mutexName = Util.SanitizeFilePath(conversation.GetFilePath()); ;
            if (
                !MutexUtil.AcquireAndAct(
                    mutexName,
                    () => returnValue = conversation.IsProcessedOriginal(conversation.LoadProperty(PropertyName.Folder)),
                    TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(
                    this,
                    Level.Error,
                    "EmailProvider: Unable to aquire access to {0} for IsProcessedOriginal",
                    mutexName);
            }

            return returnValue;
        }

        /// <summary>
        /// Under the original conversation's mutex, loads each draft id listed on the original,
        /// deletes those still in the InboxDraft folder, then clears the original's DraftId and
        /// saves it. Returns true if at least one draft was deleted, and false if none matched or
        /// the lock was not acquired.
        /// </summary>
        public bool DeleteInboxDraftsFromOriginal(string originalId)
        {
            Logger.Log(
                this,
                Level.Debug,
                "DeleteInboxDraftsFromOriginal on original conversation {0}",
                originalId);
            var hasDeleted = false;
            // The lock name is derived from the conversation id through the message index and
            // config, unlike IsProcessedOriginal, which locks on the file path.
            var mutexName = Util.GetMutexNameByConversationId(
                originalId,
                mMessageIndexController,
                mConfigProvider);
            if (
                !MutexUtil.AcquireAndAct(
                    mutexName,
                    () =>
                    {
                        var originalConversation = new MessageConversation(
                            originalId,
                            mMessageIndexController,
                            mConfigProvider);
                        foreach (
                            var draftId in
                                originalConversation.GetDrafts())
                        {
                            var draft = new MessageConversation(
                                draftId,
                                mMessageIndexController,
                                mConfigProvider);

                            // Only drafts whose Folder is InboxDraft are deleted. DraftId on the
                            // original is still cleared below whatever folder its drafts were in.
                            if (draft.LoadProperty(PropertyName.Folder) ==
                                FolderNames.InboxDraft.ToString())
                            {
                                Logger.Log(
                                    this,
                                    Level.Warning,
                                    "Deleting InboxDraft {0} for original conversation {1} in DeleteInboxDraftsFromOriginal",
                                    draftId,
                                    originalId);

                                DeleteEmail(draft);
                                hasDeleted = true;
                            }
                        }

                        // remove drafts from original
                        originalConversation.UpdateProperty(
                            PropertyName.DraftId,
                            string.Empty);
                        // Saves the cleared DraftId that UpdateProperty set on the original
                        // conversation above.
                        originalConversation.Update();
                    },
                    TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(
                  this,
                  Level.Error,
                  "EmailProvider: Unable to aquire access to {0} for DeleteInboxDrafts",
                  mutexName);
            }

            return hasDeleted;
        }
        
        /// <summary>
        /// Deletes one draft under the draft's own mutex, and only while its
        /// OriginalMessageIdReplyingTo still equals originalId. A FileNotFoundException raised
        /// anywhere in the call is taken to mean the draft is already gone and is logged as a
        /// warning instead of being rethrown.
        /// </summary>
        public void DeleteInboxDraft(
            string draftId,
            string originalId)
        {
            try
            {
                Logger.Log(
                    this,
                    Level.Debug,
                    "DeleteInboxDraft for draft conversation {0} and original conversation {1}",
                    draftId,
                    originalId);
                var mutexName = Util.GetMutexNameByConversationId(
                   draftId,
                   mMessageIndexController,
                   mConfigProvider);
                if (
                    !MutexUtil.AcquireAndAct(
                        mutexName,
                        () =>
                        {
                            var draft = new MessageConversation(
                                 draftId,
                                 mMessageIndexController,
                                 mConfigProvider);
                            // Guards against removing a draft that now replies to another message.
                            // For example, a draft replying to "A" is kept when originalId is "B".
                            if (draft.LoadProperty(PropertyName.OriginalMessageIdReplyingTo) ==
                                originalId)
                            {
                                Logger.Log(
                                    this,
                                    Level.Warning,
                                    "Deleting InboxDraft {0} for original conversation {1} in DeleteInboxDraft",
                                    draftId,
                                    originalId);

                                DeleteEmail(draft);
                            }
                        },
                        TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
                {
                    Logger.Log(
                        this,
                        Level.Error,
                        "EmailProvider: Unable to aquire access to {0} for DeleteInboxDraft",
                        mutexName);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // Only FileNotFoundException is caught here; any other exception reaches the
                // caller.
                Logger.Log(
                    this,
                    Level.Warning,
                    "Draft {0} has already been deleted",
                    draftId);
            }
        }

        /// <summary>
        /// Maps the employee to its email agent, publishes an AgentPickRequest on the service bus,
        /// waits for the request task and then turns the status recorded by the reply handlers into
        /// an HttpStatusCodeResult. A malformed employeeId makes Guid.Parse throw FormatException
        /// before anything is published.
        /// </summary>
        public HttpStatusCodeResult Pick(
            string conversationId,
            string employeeId)
        {
            // ServiceUnavailable marks that no handler has run yet. It survives only if the task
            // finishes without the ack, nack, fault or timeout handler setting a value.
            var returnCode = HttpStatusCode.ServiceUnavailable;

            var employeeIdGuid = Guid.Parse(employeeId);

            // need to convert Employee Guid to Agent Guid for MT requests
            var agentGuid = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(employeeIdGuid, NodeTypes.Email);

            // Guid.NewGuid gives each pick request its own id. The agent Guid, not the employee
            // Guid, travels in the request.
            var request = new AgentPickRequest(Guid.NewGuid(),
                                                agentGuid,
                                                conversationId,
                                                DateTimeOffset.Now);

            var result = mServiceBus.PublishRequestAsync(
                 request,
                 contextCallback =>
                 {
                     // An ack is the only path to HTTP 200.
                     contextCallback.Handle<OfferToAgentAck>(response =>
                     {
                         returnCode = HttpStatusCode.OK;
                     });

                     // A nack is recorded as InternalServerError, which the switch below reports
                     // as rejected by the Enterprise.
                     contextCallback.Handle<OfferToAgentNack>(response =>
                     {
                         Logger.Log(this, Level.Error, "Received OfferToAgentNack through MassTransit");
                         returnCode = HttpStatusCode.InternalServerError;
                     });

                     // The status is set before the ApplicationException is thrown, so
                     // InternalServerError is already recorded when the handler raises the error
                     // carrying the conversation and employee ids.
                     contextCallback.HandleFault(fault =>
                     {
                         Logger.Log(this, Level.Fatal, "Exception encountered in Pick: " + fault);
                         returnCode = HttpStatusCode.InternalServerError;
                         throw new ApplicationException(
                             string.Format("Item {0} could not be offered to employee {1}. The request to pick resulted in a fault...", conversationId,
                                                                                                                                         employeeIdGuid));
                     });

                     // Waits ten seconds for a reply before this handler runs. It records
                     // InternalServerError and then throws TimeoutException.
                     contextCallback.HandleTimeout(timeout: Magnum.Extensions.ExtensionsToTimeSpan.Seconds(10), handler: t =>
                     {
                         Logger.Log(this, Level.Fatal, "Timeout encountered in Pick");
                         returnCode = HttpStatusCode.InternalServerError;
                         throw new TimeoutException();
                     });
                 });
            // Log message for successful request.
            Logger.Log(
                this,
                Level.Info,
                "MT=> Published AgentPickRequest for Interaction Id: {0}, Agent Guid: {1} (Employee Guid: {2})",
                conversationId,
                agentGuid,
                employeeIdGuid);

            // Blocks the calling thread until the request task finishes, so the switch reads the
            // status left by whichever handler ran.
            result.Task.Wait();

            // Log message for response. Timing issues might occur at high volume, as the response may be returned after this point.
            Logger.Log(
                this,
                Level.Info,
                "MT=> Sending AgentPickRequest ReturnCode {0} for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})",
               returnCode.ToString(),
                conversationId,
                agentGuid,
                employeeIdGuid);

            string resultText;
            HttpStatusCode resultCode;
            // Maps the recorded status to the response. OK stays OK. InternalServerError from a
            // nack, fault or handled timeout gets the rejection text. An untouched
            // ServiceUnavailable becomes 500 with the timeout text, and any other value becomes
            // 500 with the unknown-cause text.
            switch (returnCode)
            {
                case HttpStatusCode.OK:
                    resultCode = returnCode;
                    resultText = string.Format("Item {0} is picked by employee {1}", conversationId, employeeId);
                    break;
                case HttpStatusCode.InternalServerError:
                    resultCode = returnCode;
                    resultText = string.Format(
                        "Item {0} could not be picked by employee {1}.  It was rejected by the Enterprise",
                        conversationId,
                        employeeId);
                    break;
                case HttpStatusCode.ServiceUnavailable:
                    // The initial sentinel is never returned as 503. It is always turned into 500.
                    resultCode = HttpStatusCode.InternalServerError;
                    resultText = string.Format("Item {0} could not be picked by employee {1}.  Timeout occured.", conversationId, employeeId);
                    break;
                default:
                    resultCode = HttpStatusCode.InternalServerError;
                    resultText = string.Format("Item {0} could not be picked by employee {1}.  Unknown cause", conversationId, employeeId);
                    break;
            }


            return new HttpStatusCodeResult(resultCode, resultText);
        }

        // this interface is used in chat and email process and will gradually phase out the use of a spec function implementatoin of change property

        public HttpStatusCodeResult ChangeProperty(
            string conversationId,
            string employeeId,
            string propertyName,
            string propertyValue,
            string actionType)
        {
            // Every exception thrown below, such as an unknown property name, a non-Guid
            // employeeId, a failed file validation or a failed save, lands in the catch. There it
            // is logged and returned as 400 with the conversation, property and value in the text.
            try
            {
                var message = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                message.ValidateFilePath();
                // Drops any pending property changes, so the Update call below writes only the
                // changes made in this call.
                message.ClearPropertiesToUpdate();

                // Make the requested property change
                // The assumption here is that propertyName parameter is a value PropertyName type
                PropertyName property;
                // Enum.TryParse also accepts numeric strings, so "999" parses to an undefined
                // PropertyName value. The IsDefined check below rejects such values with the same
                // error as a failed parse.
                var parseSuccess = Enum.TryParse(propertyName, ignoreCase: true, result: out property);
                if (parseSuccess)
                {
                    var isDefined = Enum.IsDefined(typeof(PropertyName), property);
                    if (isDefined)
                    {
                        message.UpdateProperty(property, propertyValue);
                    }
                    else
                    {
                        throw new Exception(string.Format("Error locating property {0}", propertyName));
                    }
                }
                else
                {
                    throw new Exception(string.Format("Error locating property {0}", propertyName));
                }

                ActionType actionEnum;
                // An actionType that cannot be parsed or is undefined is not an error. The
                // property change is still saved, just without any ownership fields.
                var enumParseSuccess = Enum.TryParse(actionType, ignoreCase: true, result: out actionEnum);
                if (enumParseSuccess)
                {
                    // Ownership fields change only for a defined action other than Accept together
                    // with a non-empty employeeId. For example, actionType "accept" skips the
                    // block and leaves HandlingEmployeeId as it was.
                    var isModeLegal = Enum.IsDefined(typeof(ActionType), actionEnum);
                    // if a valid action
                    if (isModeLegal && actionEnum != ActionType.Accept && !string.IsNullOrEmpty(employeeId))
                    {
                        // if ownership type property change and legal employee, do extra work to change owner name
                        if (!Guid.Parse(employeeId).Equals(WORKFLOWGUID))
                        {
                            // The agent lookup always passes ActionType.Accept, whatever action
                            // was requested. If no agent is found, the Last* fields are skipped
                            // but HandlingEmployeeId is still set below; the same holds when
                            // employeeId equals WORKFLOWGUID.
                            var agent = GetAgentFromEmployeeId(employeeId, ActionType.Accept);

                            if (agent != null)
                            {
                                message.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                                message.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
                                message.UpdateProperty(PropertyName.LastAgentAction, actionEnum.ToString());
                                // Stores the local time, formatted with ToElasticsearchDateFormat.
                                message.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
                            }
                        }

                        // legal employee and action change assignment to that employee
                        message.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                    }
                }

                // One save writes the requested property and any ownership fields together.
                message.Update();

                Logger.Log(
                    this,
                    Level.Warning,
                    "ChangeProperty requested for ConversationId: {0}. Item property {1} will be attempted to change with value {2}.",
                    conversationId,
                    propertyName,
                    propertyValue);

                // Adds a fixed five-second delay before every successful response is returned.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                return new HttpStatusCodeResult(
                    HttpStatusCode.OK,
                    string.Format(
                        "Item {0}; property {1} changed to value {2}!",
                        conversationId,
                        propertyName,
                        propertyValue));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return new HttpStatusCodeResult(
                    HttpStatusCode.BadRequest,
                    string.Format(
                        "Item {0}; property {1} change to value {2} fail!",
                        conversationId,
                        propertyName,
                        propertyValue));
            }
        }


        /// <summary>
        /// Builds one QueueInfo per active mail server at the employee's site. Each gets the
        /// server's name, an empty-Guid id, its From address as the primary email, and its
        /// semicolon-separated aliases with the primary appended as the email list. Returns an
        /// empty list when the site has no email media server or no active id matches a configured
        /// SMTP server.
        /// </summary>
        public List<QueueInfo> GetQueueInfoWithEmailAddressesAgainstMailServers(string employeeId)
        {
            // check if emails associated with queue match emails associated against mail servers
            // publish a NotificationCenter message in this event
            var queuesToReturn = new List<QueueInfo>();
            var employeeIdGuid = Util.ValidateEmployeeIdAsGuid(employeeId);
            var siteKey = GetSiteKeyFromEmployeeId(employeeIdGuid);
            var emailMediaServer = mConfigProvider.GetEmailMediaServer(siteKey);
            if (emailMediaServer != null)
            {
                foreach (var ms in emailMediaServer.ActiveMailServers)
                {
                    // Finds the SMTP server whose ID, in string form, equals the active server
                    // entry. An entry with no match yields null and is skipped.
                    var mailServer = mConfigProvider.EmailMediaServerSmtpServers
                        .Query(y => y.FirstOrDefault(e => e.ID.ToString() == ms));

                    if (mailServer != null)
                    {

                        // Alias example: " a@x; ;b@x " is split, trimmed and stripped of blank
                        // entries to give ["a@x","b@x"], and the primary address is then added at
                        // the end. A null alias string gives a list holding only the primary.
                        var queueToAdd = new QueueInfo
                        {
                            Name = mailServer.Name,
                            Id = Guid.Empty.ToString(),
                            PrimaryEmail = mailServer.FromEmailAddress,
                            EmailList =
                                (mailServer.EmailAliases ?? string.Empty).Split(';').Select(ea => ea.Trim()).Where(m => !string.IsNullOrWhiteSpace(m))
                                    .ToList()
                        };
                        queueToAdd.EmailList.Add(queueToAdd.PrimaryEmail);
                        queuesToReturn.Add(queueToAdd);

                    }
                }
            }

            return queuesToReturn;
        }

        /// <summary>
        /// Returns the agent's configured email queues as QueueInfo, sorted by name. Returns an
        /// empty list when employeeId equals WORKFLOWGUID or when no agent maps to the employee.
        /// </summary>
        public List<QueueInfo> GetEmailQueues(string employeeId, string conversationId)
        {
            var isOutboundEmail = false;
            var employeeIdGuid = Guid.Parse(employeeId);

            var convo = new MessageConversation(
                conversationId,
                mMessageIndexController,
                mConfigProvider);

            // Searches for the message this conversation replies to. Only the first hit's media
            // type is used, to decide whether the reply is outbound.
            var results = mSearch.SearchMessage(convo.LoadProperty(PropertyName.OriginalMessageIdReplyingTo), false, 0);
            // Uses the results as a list if they already are one, and otherwise enumerates them
            // once into a list.
            var result = results as IList<SearchResultsItem> ?? results.ToList();
            if (result.Any())
            {
                isOutboundEmail = result.ToList()[0].Media == MediaType.Outbound;
            }
            if (!employeeIdGuid.Equals(WORKFLOWGUID))
            {
                var agent = GetAgentFromEmployeeId(employeeId, ActionType.Accept);
                if (agent != null)
                {
                    var queues = mConfigProvider.GetEmailQueuesForAgent(agent);

                    // outbound reply/forward without queues should get all queues 
                    // from smtp servers
                    if (isOutboundEmail && (queues == null || !queues.Any()))
                    {
                        var queuesFromMailServers = GetQueueInfoWithEmailAddressesAgainstMailServers(employeeId);

                        if (queuesFromMailServers == null || !queuesFromMailServers.Any())
                        {
                            throw new Exception(Strings.NoEmailQueuesOrMailServers);
                        }
                        return queuesFromMailServers.OrderBy(x => x.Name).ToList();
                    }

                    return queues.Select(GetQueueInfo).OrderBy(x => x.Name).ToList();
                }
            }

            return new List<QueueInfo>();
        }

        /// <summary>
        /// Collects the From address and aliases of every active mail server at the employee's
        /// site. It then strips from each queue's EmailList every address not in that set,
        /// comparing case-insensitively. The QueueInfo objects passed in are changed in place and
        /// the same list is returned. Throws when the site has no email media server.
        /// </summary>
        public List<QueueInfo> VerifyQueueEmailsAgainstMailServers(string employeeId, List<QueueInfo> queues)
        {
            // calling this function checks if emails associated with queue match emails associated against 
            // mail servers and user is restricted by site accordingly.
            // currently called in conjunction with GetEmailQueues
            var emails = new List<string>();
            var employeeIdGuid = Util.ValidateEmployeeIdAsGuid(employeeId);
            var siteKey = GetSiteKeyFromEmployeeId(employeeIdGuid);
            var emailMediaServer = mConfigProvider.GetEmailMediaServer(siteKey);
            if (emailMediaServer == null)
            {
                throw new Exception(Strings.NoEmailQueuesOrMailServers);
            }
            foreach (var ms in emailMediaServer.ActiveMailServers)
            {
                var mailServer = mConfigProvider.EmailMediaServerSmtpServers
                    .Query(y => y.FirstOrDefault(e => e.ID.ToString() == ms));

                if (mailServer != null)
                {
                    emails.Add(mailServer.FromEmailAddress);

                    if (mailServer.EmailAliases != null)
                    {
                        // Aliases that equal the From address, compared case-sensitively, are not
                        // added again. This does not change the membership test below.
                        emails.AddRange(mailServer.EmailAliases
                            .Split(';')
                            .Select(ea => ea.Trim())
                            .Where(m => !string.IsNullOrWhiteSpace(m) && m != mailServer.FromEmailAddress));
                    }
                }
            }

            foreach (var m in queues)
            {
                // Iterates over a copy, because removing from m.EmailList while enumerating it
                // would throw InvalidOperationException.
                var queueEmails = new List<string>(m.EmailList);
                // Example: server addresses ["Sales@x"] and queue list ["sales@x","old@x"] leave
                // only "sales@x", since the match ignores case.
                foreach (var email in queueEmails.Where(email => !emails.Any(s => s.Equals(email, StringComparison.OrdinalIgnoreCase))))
                {
                    m.EmailList.Remove(email);
                }
            }

            return queues;
        }
        
        public Storage.Common.Models.NewFrom UpdateFrom(
            string conversationId,
            string queueId,
            string email)
        {
            // Passes the request straight to the mail component, adding this provider's helper
            // instance.
            return mMail.UpdateFrom(
                conversationId,
                queueId,
                email,
                mHelper);
        }

        /// <summary>
        /// Any folder other than Draft passes with 200. For a Draft, returns 200 only when
        /// draftLastQueueId matches the string form of an ID among the agent's email queues.
        /// Returns 403 with AgentNoLongerAnswersForQueue when the agent exists but lacks that
        /// queue, and 403 with NoEmailAgentAssociatedWithEmployee for WORKFLOWGUID or an employee
        /// with no agent.
        /// </summary>
        public HttpStatusCodeResult HasValidQueue(string draftFolder, string draftLastQueueId, string employeeId)
        {
            // Example: draftFolder "InboxDraft" does not equal the Draft name, so it returns 200
            // without any queue lookup.
            if (draftFolder != FolderNames.Draft.ToString())
            {
                return new HttpStatusCodeResult(HttpStatusCode.OK);
            }

            var employeeIdGuid = Guid.Parse(employeeId);
            if (!employeeIdGuid.Equals(WORKFLOWGUID))
            {
                var agent = GetAgentFromEmployeeId(employeeId, ActionType.Accept);
                if (agent != null)
                {
                    var queues = mConfigProvider.GetEmailQueuesForAgent(agent);
                    // The is EmailQueue test is false when FirstOrDefault finds no match and
                    // returns null.
                    if (queues.FirstOrDefault(q => q.ID.ToString() == draftLastQueueId) is EmailQueue)
                    {
                        return new HttpStatusCodeResult(HttpStatusCode.OK);
                    }
                    return new HttpStatusCodeResult(HttpStatusCode.Forbidden, Strings.AgentNoLongerAnswersForQueue);
                }
            }

            return new HttpStatusCodeResult(HttpStatusCode.Forbidden, Strings.NoEmailAgentAssociatedWithEmployee);
        }
    }
}
