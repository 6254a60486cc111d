/*
 * Handles agent-side email actions against the message index and storage: finding the draft behind
 * a forwarded conversation, preparing a conversation when an agent or supervisor accepts or
 * retries it, and counting likes. Each action opens a MessageConversation over the index
 * controller and storage path, reads or writes its properties, and persists them with Update.
 * PrepareEmail finds, creates or refreshes a draft tagged on the original message. After a self or
 * automatic supervised accept, it publishes an AgentAcceptRequest on the service bus. Retry takes
 * a lock named after the conversation and then writes a RetryLock temporary field. The static SMTP
 * size map and the static like lock are shared by every instance.
 */
#region Using directives

using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Enums;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elderix.RenvoVik.Properties;
using MassTransit;
using Message = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord;
using MediaType = Elderix.DralelioConfig.Models.MediaType;

#endregion Using directives

namespace Elderix.RenvoVik.Services
{
    public partial class EmailService : MediaServiceBase, IEmailService
    {
        #region Constructor

        // Dictionary mapping SMTP servers to their Max message sizes
        // Allows for quick lookup and without leaking SMTP server info out of email services.
        private static ConcurrentDictionary<Guid, long> mSmtpMaxMessageSizes;

        /// <summary>
        /// Bus used only to publish AgentAcceptRequest after a self accept or an automatic
        /// supervised accept has produced or refreshed a draft.
        /// </summary>
        private readonly IServiceBus mServiceBus;
        private Dictionary<string, EmailFileResourceInfo> mFilesToAttach;
        private Dictionary<string, EmailFileResourceInfo> mFilesToEmbed;

        private readonly bool mIsMultiTenant;
        private IReplyTemplateService mReplyTemplateService;
        /// <summary>
        /// Name of the temporary field on the original message that records which employee holds a
        /// retry; an empty value means nobody holds it.
        /// </summary>
        private readonly string mRetryLockString = "RetryLock";

        /// <summary>
        /// Static so that every EmailService instance in the process shares one lock; Like reads,
        /// increments and writes back, and two interleaved calls without it could both read the
        /// same count and lose one increment.
        /// </summary>
        private static readonly object mLikeLock = new object();

        public EmailService(IObservableEntityCache entityCache, IMessageIndexController messageIndexController,
            ICaseIndexController caseIndexController, IConfiguration configuration, ISearch search,
            IServiceBus serviceBus, IContactIndexController contactIndexController,
            ISignalRGroupService signalRGroupService, IReplyTemplateService replyTemplateService)
            : base(entityCache, messageIndexController, caseIndexController, configuration, search,
                contactIndexController, signalRGroupService)
        {
            // Stored for PrepareEmail; the other collaborators are kept by the base class and read
            // through the m-prefixed fields used below.
            mServiceBus = serviceBus;


            // create a static dictionary to match SMTP server ids to max message size.
            if (mSmtpMaxMessageSizes == null)
                mSmtpMaxMessageSizes = new ConcurrentDictionary<Guid, long>();

            // Runs on every construction, feeding each SMTP server device currently in the entity
            // cache to the shared size map.
            LoadSmtpServerMaxMailSizes(mEntityCache.GetDevices<SMTPServer>());

            // Read once per instance from the Enterprise device's UseSiteBasedSecurity flag.
            mIsMultiTenant = mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            mReplyTemplateService = replyTemplateService;
        }

        #endregion Constructor

        #region Media server

        /// <summary>
        /// Tells the base class that this service handles the Email media type.
        /// </summary>
        protected override MediaType MediaType => MediaType.Email;

        #endregion Media server

        /// <summary>
        /// Uses Draft Info coming from client to get the newest draft
        /// </summary>
        /// <param name="conversationId">ActionID</param>
        /// <param name="employeeId">employee id of agent that is creating the draft</param>
        /// <param name="actionType">Reply, ReplyAll or Forward</param>
        /// <returns>Draft conversation</returns>
        public EmailConversationModel GetDraftFromDraftId(string conversationId, string employeeId,
            ActionType actionType)
        {
            // forwarding an email

            var originalConversation = new MessageConversation(conversationId, mMessageIndexController,
                    mConfiguration.StoragePath);

            // The id passed in belongs to a forwarding draft, and this property points back to the
            // message being forwarded, which GetDraft needs as its first argument.
            var originalMessageId = originalConversation.LoadProperty(PropertyName.OriginalMessageIdForwardingFrom);
            if (string.IsNullOrWhiteSpace(originalMessageId))
            {
                // A forwarding draft with no source message cannot be resolved, so it is deleted
                // before the exception is thrown; the caller gets the exception either way.
                Logger.Log(this, Level.Error, "No original message id forwarding from found for {0}, deleting it.", conversationId);
                DeleteEmail(originalConversation);
                throw new Exception($"No original message id forwarding from found for {conversationId}, deleting it.");
            }
            // GetDraft receives the source message id and also the forwarding draft's own id as
            // its last argument.
            return GetDraft(originalMessageId, employeeId,
                actionType, conversationId);
        }

        /// <summary>
        /// Prepares for email accepting
        /// </summary>
        /// <remarks>Creates the original message (not a copy) so
        /// when you use the reply feature, you'll see who sent the original</remarks>
        /// <param name="conversationId">Id of the conversation</param>
        /// <param name="employeeId">Employee id of agent accepting email</param>
        /// <param name="queueId"></param>
        /// <param name="queueReporting"></param>
        /// <param name="queueName"></param>
        /// <param name="emailAcceptType"></param>
        /// <param name="emailForwardType"></param>
        /// <returns>draft Id</returns>
        public string PrepareEmail(string conversationId, string employeeId, string queueId, string queueReporting,
            string queueName, string emailAcceptType, string emailForwardType = null)
        {
            Agent agent;
            // Stays empty for the Retry branch and for any accept type not handled below; only the
            // self, automatic and supervised accept branches assign it.
            var draftId = string.Empty;
            // Guid.Parse throws FormatException on a null or malformed id before the check below
            // runs.
            var employeeIdGuid = Guid.Parse(employeeId);

            if (employeeIdGuid == Guid.Empty)
                throw new Exception($"Employee id is empty for conversation {conversationId}!");

            var employee = mConfiguration.GetEmployee(employeeIdGuid);
            // Looks up the employee's email agent for the Accept action; a supervisor may have
            // none, which is handled after the employee check.
            agent = mConfiguration.GetAgentFromEmployeeIdByMedia(employeeIdGuid, NodeTypes.Email,
                ActionType.Accept);

            if (employee == null)
                throw new Exception($"Employee is null for conversation {conversationId} & employee id {employeeId}!");

            // A missing agent is tolerated only for Retry and SupervisedAccept. Later steps then
            // store an empty LastAgentId and use the employee's reporting in place of the agent's.
            // Every other accept type throws here.
            if (agent == null)
            {
                // make sure the agent is not null as its needed for visibility
                // if its null and we are either retrying or starting a supervised accept then its an issue
                if (emailAcceptType == ActionType.Retry.ToString() ||
                    emailAcceptType == ActionType.SupervisedAccept.ToString())
                {
                    Logger.Log(this, Level.Debug,
                        "No email agent found for conversation {0} for employee id {1}. Should be a supervisor.",
                        conversationId, employeeId);
                }
                else
                {
                    throw new Exception($"Agent is null for conversation {conversationId} & employee id {employeeId}!");
                }
            }

            // Fallback creation date used as the lookup hint for file paths and properties: the
            // first day of the current local month at midnight, marked UTC. For example, if Now
            // falls on the 17th, the value becomes the 1st of that month at 00:00.
            var originalConversationDateCreated = DateTime.Now;
            originalConversationDateCreated = new DateTime(
                originalConversationDateCreated.Year,
                originalConversationDateCreated.Month,
                1,
                0,
                0,
                0,
                DateTimeKind.Utc);


            // do not use ToLocalTime with DateCreatedUtc

            if (mSearch != null)
            {
                // When search finds the conversation, the first hit's DateCreatedUtc replaces the
                // month-start fallback.
                var searchResultsItems = mSearch.SearchMessage(conversationId);
                var searchResults = searchResultsItems as IList<SearchResultsItem> ?? searchResultsItems.ToList();
                if (searchResults.Any())
                {
                    originalConversationDateCreated = searchResults.ToList()[0].DateCreatedUtc;
                }
            }

            MessageConversation draftConversation = null;
            // Handle on the original message; its tags hold the draft ids and its folder shows
            // whether it is being processed.
            var originalMessageConversation = new MessageConversation(conversationId, mMessageIndexController,
                mConfiguration.StoragePath);

            // The three accept types share the draft lookup below. Retry takes its own branch, and
            // any other value skips both and returns an empty id.
            if ((emailAcceptType == ActionType.SelfAccept.ToString()) ||
                (emailAcceptType == ActionType.SupervisedAcceptAutomatic.ToString()) ||
                (emailAcceptType == ActionType.SupervisedAccept.ToString()))
            {
                // both agent and supervisor supervised accept are going to add .1 and then look for it
                // to see if a draft already exists.

                if (emailAcceptType == ActionType.SupervisedAccept.ToString())
                {
                    // A supervised accept requires the original to already be in a processed
                    // folder, while the self and automatic branch requires the opposite. Either
                    // mismatch throws a bare InvalidOperationException before any draft is
                    // touched.
                    if (
                        !originalMessageConversation.IsProcessedOriginal(
                            originalMessageConversation.LoadProperty(PropertyName.Folder)))
                    {
                        throw new InvalidOperationException();
                    }
                }
                else if (
                    emailAcceptType == ActionType.SelfAccept.ToString() ||
                    emailAcceptType == ActionType.SupervisedAcceptAutomatic.ToString())
                {
                    // for self accept need to make sure we are not in current processing status for agent
                    if (originalMessageConversation.IsProcessedOriginal(
                        originalMessageConversation.LoadProperty(PropertyName.Folder)))
                    {
                        throw new InvalidOperationException();
                    }
                }

                // draft tag structure:
                // <action type>-<employee id>
                // a conversation can have multiple drafts for a conversation adding support
                // for supervised accept where draft exists for agent and draft exists for supervisor
                var allDraftsForOriginalMessage =
                    originalMessageConversation.GetDrafts(originalConversationDateCreated);

                // Drafts whose file is missing are removed from the original's tags and from the
                // index and then skipped. The first draft that passes the checks for the accept
                // type ends the loop.
                foreach (var draftToCheck in allDraftsForOriginalMessage)
                {
                    if (!File.Exists(GetFilePath(draftToCheck)))
                    {
                        Logger.Log(this, Level.Error,
                            $"Draft {draftToCheck} does not exist on disk for conversation {conversationId}. Removing it from draft tags.");
                        // The tag removal is persisted before the index delete, so it remains even
                        // if the delete fails and the catch below only logs.
                        originalMessageConversation.UpdateDraftRemove(draftToCheck);
                        originalMessageConversation.Update();
                        try
                        {
                            if (mSearch != null)
                            {
                                var items = mSearch.SearchMessage(draftToCheck);
                                var searchResults = items as IList<SearchResultsItem> ?? items.ToList();
                                if (searchResults.Any())
                                {
                                    mMessageIndexController.Delete(draftToCheck);

                                    Logger.Log(this, Level.Debug,
                                        $"Deleted draft {draftToCheck} from the index (no matching file found on disk)");
                                }
                            }
                            // Both the success and failure paths move on to the next tagged draft,
                            // so a stale entry never becomes the chosen draft.
                            continue;
                        }
                        catch (Exception)
                        {
                            Logger.Log(this, Level.Error,
                                $"Draft {draftToCheck} could not be deleted from the index");
                            continue;
                        }
                    }
                    if (emailAcceptType == ActionType.SelfAccept.ToString() ||
                        emailAcceptType == ActionType.SupervisedAcceptAutomatic.ToString())
                    {
                        // The count covers every tagged draft, including ones already skipped
                        // above for a missing file.
                        if (allDraftsForOriginalMessage.Count > 1)
                        {
                            // os interaction id should be for a single agent
                            // but adding a warning if overlap issues pop up
                            Logger.Log(this, Level.Error,
                                $"There are multiple drafts for ACD item {conversationId}, using first one listed {draftToCheck}");
                        }

                        draftConversation = new MessageConversation(draftToCheck, mMessageIndexController,
                            mConfiguration.StoragePath);
                        draftId = draftToCheck;
                        // found a draft, we are done
                        break;
                    }

                    // Agent and supervisor drafts hang off the same original, so a supervisor's
                    // draft is matched both by handling employee and by still being in the Draft
                    // folder.
                    if (emailAcceptType == ActionType.SupervisedAccept.ToString())
                    {
                        var checkDraftConversation = new MessageConversation(draftToCheck,
                            mMessageIndexController,
                            mConfiguration.StoragePath);

                        // both agent and supervisor have same ado so need to check the folder too
                        if ((checkDraftConversation.LoadProperty(
                                PropertyName.HandlingEmployeeId) == employeeId) &&
                            ((checkDraftConversation.LoadProperty(PropertyName.Folder) ==
                              FolderNames.Draft.ToString())))
                        {
                            draftConversation = checkDraftConversation;
                            draftId = draftToCheck;
                            // found a draft, we are done
                            break;
                        }
                    }
                }

                // did we find a draft?

                if ((emailAcceptType == ActionType.SelfAccept.ToString()) ||
                    (emailAcceptType == ActionType.SupervisedAcceptAutomatic.ToString()))
                {
                    // No usable draft was found, so one is created from the original's primary
                    // data; only the accept type is supplied, and the other optional inputs are
                    // null or false.
                    if (draftConversation == null)
                    {
                        // Prepare for answering the email
                        // create the draft, copy primary data from message to draft
                        draftId = CreateEmailDraft(employee,
                            (ActionType) Enum.Parse(typeof(ActionType), emailAcceptType),
                            originalMessageConversation, null, null, null, null, null, false).Id;
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug,
                            $"Draft exists for conversation {originalMessageConversation.ConversationId}, its ID is {draftConversation.ConversationId}");
                       // For an existing draft, the queue is checked and the draft is updated for
                       // this employee and agent. Then the original message's file, located with
                       // the creation date found above, is loaded so ResetToFields can rebuild the
                       // recipients.
                       VerifyLastKnownQueue(originalMessageConversation, queueId, queueReporting, queueName);
                        UpdateExistingEmailDraft(agent, employee,
                            (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType),
                            originalMessageConversation, draftConversation);

                        // force an update of the fields
                        var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
                        var draftFilePath = originalMessageConversation.GetFilePath(originalConversationDateCreated);
                        rebexEmail.Load(draftFilePath, originalMessageConversation.ConversationId);
                        ResetToFields(rebexEmail, conversationId,
                            (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType),
                                                      originalMessageConversation, draftConversation, true);
                    }

                    // The accept request is published only when an agent exists, since it carries
                    // the agent id; otherwise only a warning is logged.
                    if (agent != null)
                    {
                        mServiceBus.Publish<AgentAcceptRequest>(new AgentAcceptRequest(conversationId, DateTime.Now)
                        {
                            AgentID = agent.ID,
                            NodeType = NodeTypes.Email
                        });

                        Logger.Log(this, Level.Info,
                            $"MT=> Published AgentAcceptRequest for Interaction Id: {conversationId}, Agent Guid: {agent.ID} (Employee Guid: {employeeId})");
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning,
                            $"MT=> Could not publish AgentAcceptRequest for Interaction Id {conversationId} and Employee Guid {employeeId} because the agent object was null");
                    }
                }
                else if (emailAcceptType == ActionType.SupervisedAccept.ToString())
                {
                    // A supervised accept passes emailForwardType through, so a new draft can be
                    // built as a historical reply or reply-all.
                    if (draftConversation == null)
                    {
                        // Prepare for answering the email
                        // create the draft, copy primary data from message to draft
                        draftId = CreateEmailDraft(employee,
                            (ActionType) Enum.Parse(typeof(ActionType), emailAcceptType),
                            originalMessageConversation, null, null, null, null, null, false, emailForwardType).Id;
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug,
                            $"Draft exists for conversation {originalMessageConversation.ConversationId}, its ID is {draftConversation.ConversationId}");
                        UpdateExistingEmailDraft(agent, employee,
                            (ActionType) Enum.Parse(typeof(ActionType), emailAcceptType),
                            originalMessageConversation, draftConversation);

                        // force an update of the fields for HistoricalReplyAll and HistoricalReply
                        if (emailForwardType != null && (
                                StringUtil.EqualsIgnoreCase(emailForwardType, "HistoricalReply") ||
                                StringUtil.EqualsIgnoreCase(emailForwardType, "HistoricalReplyAll")))
                        {
                            var rebexEmail = new RebexEmail(mMessageIndexController, mConfiguration, mEntityCache);
                            ResetToFields(rebexEmail, conversationId,
                                (ActionType) Enum.Parse(typeof(ActionType), emailAcceptType),
                                originalMessageConversation, draftConversation, true, emailForwardType);
                        }
                    }
                }
            }
            else if (emailAcceptType == ActionType.Retry.ToString())
            {
                // The lock name is derived from the conversation, so concurrent retries of the
                // same conversation run one at a time.
                var mutexName =
                    EmailUtilities.GetMutexNameByConversationId(
                        originalMessageConversation.ConversationId,
                        mMessageIndexController,
                        mConfiguration, originalConversationDateCreated);

                // AcquireAndAct returns false when the lock cannot be taken within
                // EmailMutexTimeout, which leads to the exception below.
                if (!MutexUtil.AcquireAndAct(mutexName,
                    () =>
                    {
                        var originalMessage = originalMessageConversation.LoadProperties(
                            originalConversationDateCreated, PropertyName.DateReceived, PropertyName.Folder);

                        var originalDateReceived =
                            originalMessageConversation.GetProperty(originalMessage, PropertyName.DateReceived);
                        // The retry holder is stored as a temporary field keyed by the original's
                        // DateReceived, which is read together with the folder in one
                        // LoadProperties call.
                        var retryLock = originalMessageConversation.GetTemporaryField(
                            mRetryLockString,
                            originalDateReceived);
                        // Someone else might have issued a retry before we got the thread lock
                        if (retryLock == string.Empty || retryLock == employeeId)
                        {
                            // A conversation already in the Sent folder cannot be retried.
                            if (originalMessageConversation.GetProperty(originalMessage, PropertyName.Folder) ==
                                FolderNames.Sent.ToString())
                            {
                                throw new InvalidOperationException(
                                    $"Conversation <{conversationId}> has already been sent");
                            }
                            // Prepare for answering the email
                            // Update the state, agent id
                            originalMessageConversation.UpdateProperty(PropertyName.LastAgentId,
                                agent == null ? string.Empty : agent.ID.ToString());
                            originalMessageConversation.UpdateProperty(PropertyName.LastAgentAction, emailAcceptType);
                            originalMessageConversation.UpdateProperty(PropertyName.LastAgentActionDate,
                                DateTime.Now.ToElasticsearchDateFormat());
                            originalMessageConversation.UpdateProperty(
                                PropertyName.LastEmployeeName,
                                employee.Name);
                            originalMessageConversation.UpdateProperty(
                                PropertyName.LastAgentReporting,
                                (agent == null) ? employee.Reporting : agent.Reporting);

                            // Hold off on creating the draft, mark the conversation as being retried by this employee
                            originalMessageConversation.UpdateTemporaryField(mRetryLockString, employeeId,
                                originalDateReceived);

                            // DateReceived did not change
                            originalMessageConversation.Update();
                        }
                        else
                        {
                            // Another employee holds the retry, so their id and the stored
                            // LastEmployeeName are reported in the exception.
                            throw new AccessViolationException(
                                $"Conversation <{conversationId}> is already being edited by id:<{retryLock}> name:<{originalMessageConversation.LoadProperty(PropertyName.LastEmployeeName, originalConversationDateCreated)}>");
                        }
                    },
                    Properties.Settings.Default.EmailMutexTimeout))
                {
                    // Reached only when the lock was not obtained in time.
                    Logger.Log(this, Level.Warning, "EmailService: Unable to aquire access to {0} for EmailAccept: Retry", mutexName);
                    throw new Exception(string.Format("Unable to acquire mutex lock {0}", mutexName));
                }
            }

            return draftId;
        }

        /// <summary>
        /// Reads Likes and DateCreated, adds one and writes the record back with its DateCreated. A
        /// missing or empty count counts as 0, so the first like stores 1 and a stored "7" becomes
        /// 8. Any failure, such as a non-numeric count, is caught and logged, so the caller gets no
        /// signal and the count is left unchanged.
        /// </summary>
        public void Like(string conversationId, DateTime? approximateDateCreated)
        {
            try
            {
                // get the current likes, increment, save
                lock (mLikeLock)
                {
                // The approximate creation date is handed to Read as a lookup hint; it may be
                // null.
                var conversationIndex = mMessageIndexController.Read(conversationId, new[]
                {
                    PropertyName.Likes, PropertyName.DateCreated
                }, approximateDateCreated);

                var likesString = conversationIndex[PropertyName.Likes];
                var likes = string.IsNullOrEmpty(likesString) ? 0 : int.Parse(likesString);
                likes++;

                // Only Likes and DateCreated are set on the update record, with the stored date
                // string converted by GetIndexedDateCreated.
                mMessageIndexController.Update(new Message(conversationId)
                {
                    DateCreated = GetIndexedDateCreated(conversationIndex[PropertyName.DateCreated]),
                    Likes = likes
                });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, $"Error liking conversation id {conversationId}: {ex}");
            }
        }
    }
}
