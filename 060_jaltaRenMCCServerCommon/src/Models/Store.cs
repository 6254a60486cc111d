/*
 * Handles three service bus messages that the constructor subscribes, and lets callers set a
 * preferred agent on incoming mail. SetPreferredAgent skips mail whose sender is one of the
 * system's own queue or media server addresses. Otherwise it searches for handled conversations
 * with the same case number and takes the owner of the newest one. UpdateCaseNumber and
 * LastChatQueue write or read a single property of an index record through
 * mMessageIndexController. DuplicateEmailMessage clones a conversation once per target queue, and
 * its finally block always publishes a response, which rolls back every clone when any step has
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MassTransit;
using Nest;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Models
{
    public class Store : IStore
    {
        /// <summary>
        /// Supplies the enterprise settings, email queues, media servers and subject prefixes read
        /// throughout, and is passed into every MessageConversation and RebexEmail built here.
        /// </summary>
        public IConfigProvider ConfigProvider { get; set; }
        private readonly ISearch mSearch;
        private readonly IServiceBus mServiceBus;
        private readonly IHelper mHelper;
        /// <summary>
        /// Reads and updates single index records, and is handed to the conversation and email
        /// objects so that they use the same index.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;

        public Store(
            IConfigProvider configProvider,
            ISearch search,
            IServiceBus serviceBus,
            IHelper helper,
            IMessageIndexController messageIndexController)
        {
            ConfigProvider = configProvider;
            mSearch = search;
            mServiceBus = serviceBus;
            mHelper = helper;
            mMessageIndexController = messageIndexController;

            // Handlers are subscribed only after every field is assigned, so a message that
            // arrives as soon as the subscription exists still finds the search, bus and index
            // controller set.
            mServiceBus.SubscribeHandler<UpdateCaseNumber>(UpdateCaseNumber);
            // Subscribed with a context handler because LastChatQueue must reply to the requester
            // through context.Respond, while the other two handlers return nothing.
            mServiceBus.SubscribeContextHandler<LastChatQueueRequest>(LastChatQueue);
            mServiceBus.SubscribeHandler<DuplicateEmailMessageRequest>(DuplicateEmailMessage);
        }

        public void SetPreferredAgent(INewMail newMailMessage, string caseNumber)
        {
            try
            {
                // Reads FromList[0], so a message with no sender throws here and ends in the catch
                // below, and no preferred agent is set.
                if (FromQueueOrEmailServer(newMailMessage))
                {
                    Logger.Log(this, Level.Info, "[{0}] The from address [{1}] matched a queue or email media server email address. This means it was our system that sent the email. Not setting preferred agent...", newMailMessage.MailItem.ConversationId, newMailMessage.MailItem.FromList[0]);
                    return;
                }

                Logger.Log(this, Level.Info, "Setting preferred agent for {0} that has case {1} ...", newMailMessage.MailItem.MessageId, caseNumber);
                // Restricts the search to conversations that carry this case number and are in the
                // Handled folder.
                var query = $"{PropertyName.Case}:{caseNumber};{PropertyName.Folder}:{FolderNames.Handled}";
                IEnumerable<SearchResultsItem> searchResults;

                // With site-based security the search is limited to the site key of the receiving
                // server, which is Guid.Empty when no media server matches the message's SMTP
                // server.
                if (ConfigProvider.GetEnterprise() != null && ConfigProvider.GetEnterprise().UseSiteBasedSecurity)
                    searchResults = mSearch.SearchQuery(query, GetSiteKey(newMailMessage));
                else
                    searchResults = mSearch.SearchQuery(query);

                // Newest DateReceived comes first, so index 0 is the most recently received
                // handled conversation, and its owner becomes the preferred agent; with no results
                // PreferredAgent is left unchanged.
                var closedConversations = searchResults.OrderByDescending(r => r.DateReceived).ToList();

                if (closedConversations.Count > 0)
                {
                    newMailMessage.PreferredAgent = closedConversations[0].OwnerId;
                    Logger.Log(this, Level.Debug, "Found preferred agent for {0} that has caseNumber {1}. [{2}]", newMailMessage.MailItem.MessageId, caseNumber, newMailMessage.PreferredAgent);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so mail processing continues without a
                // preferred agent; the null checks keep this logging from throwing when the
                // message itself caused the error.
                string sessionId = newMailMessage != null && newMailMessage.MailItem != null ? newMailMessage.MailItem.ConversationId : string.Empty;
                Logger.Log(this, Level.Error, "ConversationId of SetPreferredAgent failure [{0}]", sessionId);
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Returns the SiteRefId of the first email media server whose ActiveMailServers contains
        /// the message's SmtpServerId as a string. A missing match and any exception both fall
        /// through to the same error log and to Guid.Empty.
        /// </summary>
        private Guid GetSiteKey(INewMail newMailMessage)
        {
            string messageID;
            try
            {
                EmailMediaServer emailMediaServer = ConfigProvider.EmailMediaServers.Query(mediaServers => mediaServers.Cast<EmailMediaServer>().FirstOrDefault(e => e.ActiveMailServers.Contains(newMailMessage.SmtpServerId.ToString())));
                if (emailMediaServer != null)
                    return emailMediaServer.SiteRefId;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            messageID = newMailMessage != null && newMailMessage.MailItem != null ? newMailMessage.MailItem.ConversationId : null;
            Logger.Log(this, Level.Error, "Could not get site key [ConversationId {0}]", messageID ?? "unknown");

            return Guid.Empty;
        }

        /// <summary>
        /// True when the first From entry, stripped of its display name, equals any address of any
        /// email queue or the FromEmailAddress of any media server SMTP server, compared
        /// case-insensitively.
        /// </summary>
        private bool FromQueueOrEmailServer(INewMail newMailMessage)
        {
            // Only the first comma-separated entry is checked; a From value made only of commas
            // splits into nothing, and ElementAt(0) then throws.
            string cleanEmailAddress = RemoveDisplayNamesFromEmailAddresses(newMailMessage.MailItem.FromList[0], new[] { ',' }).ElementAt(0);

            bool foundInQueueEmails = ConfigProvider.GetEmailQueues().Query(queueList =>
                queueList.Any(queue =>
                ((EmailQueue)queue).AllEmailAddresses.Any(address =>
                    cleanEmailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase))));

            bool foundInMediaServers = ConfigProvider.EmailMediaServerSmtpServers.Query(emsList =>
                emsList.Any(ems => cleanEmailAddress.Equals(ems.FromEmailAddress, StringComparison.CurrentCultureIgnoreCase)));

            return foundInQueueEmails || foundInMediaServers;
        }

        private static IEnumerable<string> RemoveDisplayNamesFromEmailAddresses(string addresses, char[] delimiter)
        {
            var emailList = addresses.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            var cleanEmailList = new List<string>();

            emailList.ForEach(address =>
            {
                var cleanEmail = address;

                // The index is found in the trimmed string and applied to it, so a leading
                // space does not shift it; the final Trim cleans up what is left.
                var index = address.Trim().IndexOf(' ');

                if (index >= 0)
                {
                    cleanEmail = address.Trim().Remove(index);
                }

                cleanEmailList.Add(cleanEmail.Trim());
            });

            return cleanEmailList;
        }

        /// <summary>
        /// Builds a MsgRecord carrying only the message id and the new case number and hands it to
        /// Update; errors are logged and no reply is sent to the publisher.
        /// </summary>
        private void UpdateCaseNumber(UpdateCaseNumber updateCaseNumberMessage)
        {
            try
            {
                Logger.Log(this, Level.Info, "Updating case number for ticket {0}. Setting case number to [{1}]...", updateCaseNumberMessage.MessageID, updateCaseNumberMessage.CaseNumber);
                mMessageIndexController.Update(new MsgRecord(updateCaseNumberMessage.MessageID)
                {
                    Case = updateCaseNumberMessage.CaseNumber
                });
                Logger.Log(this, Level.Info, "Done setting case number for ticket {0}. Set case number to [{1}].", updateCaseNumberMessage.MessageID, updateCaseNumberMessage.CaseNumber);
            }
            catch (Exception ex)
            {
                var sessionId = updateCaseNumberMessage != null ? updateCaseNumberMessage.MessageID : string.Empty;
                Logger.Log(this, Level.Error, "ConversationId of UpdateCaseNumber failure [{0}]", sessionId);
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Reads LastQueueId from the index record and always replies. A value that parses as a
        /// Guid yields Success true; an empty or unparsable value yields Guid.Empty with Success
        /// false.
        /// </summary>
        private void LastChatQueue(IConsumeContext<LastChatQueueRequest> context)
        {
            try
            {
                Logger.Log(this, Level.Info, "Retrieving last chat queue for ticket {0}...", context.Message.MessageID);
                var lastQueue = mMessageIndexController.Read(context.Message.MessageID, PropertyName.LastQueueId);

                if (Guid.TryParse(lastQueue, out Guid lastQueueValue))
                {
                    context.Respond(new LastChatQueueResponse(context.Message.CorrelationId, string.Empty, lastQueueValue) { Success = true });
                    Logger.Log(this, Level.Debug, "Retrieved last chat queue for ticket {0} as {1}", context.Message.MessageID, lastQueue);
                }
                else
                {
                    context.Respond(new LastChatQueueResponse(context.Message.CorrelationId, string.Empty, Guid.Empty) { Success = false });
                    Logger.Log(this, Level.Warning, "Failed to retrieve last chat queue for ticket {0}. Last queue value was {1}.", context.Message.MessageID, lastQueue);
                }
            }
            catch (Exception ex)
            {
                var sessionId = context != null && context.Message != null ? context.Message.MessageID : string.Empty;
                Logger.Log(this, Level.Error, "Retrieving last chat queue failure [{0}]", sessionId);
                Logger.Log(this, ex);
                // Replies even after an exception so the requester is not left waiting; the
                // correlation id falls back to Guid.Empty when the message is missing.
                context.Respond(new LastChatQueueResponse((context != null && context.Message != null ? context.Message.CorrelationId : Guid.Empty), string.Empty, Guid.Empty) { Success = false });
            }
        }

        private void DuplicateEmailMessage(DuplicateEmailMessageRequest duplicateEmailMessage)
        {
            // Created before the try so that the finally block can always publish it;
            // ConversationList maps each clone's conversation id to the queue it was made for.
            var response = new DuplicateEmailMessageResponse(duplicateEmailMessage.CorrelationId, duplicateEmailMessage.MessageID, new Dictionary<string, Guid>());
            var originalConversation = new MessageConversation(duplicateEmailMessage.MessageID, mMessageIndexController, ConfigProvider);            

        	try
        	{
        	    // Records whose DuplicateOf is this message show that duplicates already exist, so
        	    // Success is reported with an empty ConversationList and nothing new is created.
        	    if (mSearch.Count($"{PropertyName.DuplicateOf}:{duplicateEmailMessage.MessageID}") > 0)
        	    {
        	        Logger.Log(this, Level.Warning, "Duplicates found for conversation {0}!", duplicateEmailMessage.MessageID);
        	        response.Success = true;
        	        return;
                }

        		// One property dictionary is loaded and reused as the template for every clone,
        		// with Id, Ticket, DuplicateOf, LastQueueId and sometimes Subject overwritten on
        		// each pass.
        		var originalConversationPropertyResults = originalConversation.LoadAllProperties();
                // Refuses to duplicate a conversation that is itself a duplicate, so clones never
                // chain.
                if (!string.IsNullOrEmpty(originalConversationPropertyResults[PropertyName.DuplicateOf]))
                {
                    Logger.Log(this, Level.Warning, "{0} is already a duplicate conversation of {1}, so we will not duplicate it again. This should only happen if we re-routed a duplicate email and the queue no longer exists.", duplicateEmailMessage.MessageID, originalConversationPropertyResults[PropertyName.DuplicateOf]);
                    response.Success = true;
                    return;
                }

        		Logger.Log(this, Level.Debug, duplicateEmailMessage.QueueIdList.Count > 1 ? "Creating {0} duplicate emails for conversation {1}" : "Creating {0} duplicate email for conversation {1}",
        			duplicateEmailMessage.QueueIdList.Count,
        			duplicateEmailMessage.MessageID);

                // The original's message file is loaded once, and each queue gets its own clone of
                // it.
                var duplicateEmail = new RebexEmail(ConfigProvider, mMessageIndexController);
        		duplicateEmail.Load(originalConversation.GetFilePath(), duplicateEmailMessage.MessageID);

        		foreach (var queueId in duplicateEmailMessage.QueueIdList)
        		{                    
                    // A SiteKey that is not a valid Guid leaves siteKey as Guid.Empty, and that
                    // value then drives the clone, its file path and the media server lookup.
                    Guid.TryParse(originalConversationPropertyResults[PropertyName.SiteKey], out Guid siteKey);
                    var cloneConversation = duplicateEmail.Clone(mMessageIndexController, mHelper, siteKey);
                    // This path is kept for the later subject rewrite and for deleting the file
                    // when indexing fails.
                    var clonedConversationPath = cloneConversation.GetFilePath(siteKey, DateTime.UtcNow, string.Empty);

                    // These writes change the shared dictionary, so a later clone starts from the
                    // Subject already rewritten for the previous clone rather than the original's.
                    originalConversationPropertyResults[PropertyName.Id] = cloneConversation.ConversationId;
                    originalConversationPropertyResults[PropertyName.Ticket] = cloneConversation.ConversationId;
                    originalConversationPropertyResults[PropertyName.DuplicateOf] = originalConversation.ConversationId;
                    originalConversationPropertyResults[PropertyName.LastQueueId] = queueId.ToString();

                    var emailMediaServer = ConfigProvider.GetEmailMediaServer(siteKey);
                    // Case and ticket codes in the subject are rewritten only when the site's
                    // server exists, does not generate case and ticket numbers itself, and has
                    // subject prefixes configured; the case code keeps the original's case and the
                    // ticket code becomes the clone's id.
                    if (emailMediaServer != null
                        && !emailMediaServer.AutoCaseTicketNumberGeneration
                        && ConfigProvider.GetEmailSubjectPrefixes(siteKey, out string caseNumberPrefix, out string ticketNumberPrefix))
                    {
                        originalConversationPropertyResults[PropertyName.Subject] = originalConversationPropertyResults[PropertyName.Subject].ReplaceCaseAndTicketCodes(caseNumberPrefix, originalConversationPropertyResults[PropertyName.Case], ticketNumberPrefix, cloneConversation.ConversationId);
                    }

        			// Properties must be applied before Insert so that the indexed record carries
        			// the clone's id, ticket, queue and DuplicateOf link.
        			cloneConversation.UpdateProperties(originalConversationPropertyResults);

        			try
        			{
        				cloneConversation.Insert(duplicateEmail.MailMessage, false);
        			}
        			catch (CommitFailureException)
        			{
        				// The clone is removed from both index and disk, and setting Exception
        				// makes the finally block delete every duplicate created so far and
        				// publish an empty list.
        				Logger.Log(this, Level.Error, "Record {0} was indexed but could not be searched in the configured amount of time. It will be deleted from the index and the msg file will be deleted from disk.", cloneConversation.ConversationId);
                        cloneConversation.Delete();
                        response.Exception = new Exception("Failed to create a duplicate.");
                        return;
            		}
        			catch (Exception)
        			{
        				// Here only the file at the clone's path is deleted before the same
        				// rollback through the finally block.
        				Logger.Log(this, Level.Error, "Failed to index record {0}. The msg file will be deleted from disk.", cloneConversation.ConversationId);
        				duplicateEmail.Delete(clonedConversationPath);                        
                        response.Exception = new Exception("Failed to create a duplicate.");
                        return;
            		}

                    // Do this outside the lock so we don't block source drives with the same file while we are loading attachments.
                    cloneConversation.UpdateAttachmentsContentAsync(duplicateEmail.MailMessage);

        		    // We are updating the subject of the mail message. URL encoding happens now, so we don't want to make 
                    // the subject readable by a human beforehand
                    MutexUtil.AcquireAndAct(Util.SanitizeFilePath(clonedConversationPath), () =>
                    {
                        // A failure to rewrite the subject is only logged; the clone stays indexed
                        // and is still reported.
                        try
                        {
                            // Ignoring unparsable headers lets messages with malformed headers
                            // load, so their subject can still be replaced.
                            var mailMessage = new Rebex.Mail.MailMessage { Settings = { IgnoreUnparsableHeaders = true } };
                            mailMessage.Load(clonedConversationPath);
                            mailMessage.Subject = originalConversationPropertyResults[PropertyName.Subject];
                            mailMessage.Save(clonedConversationPath, Rebex.Mail.MailFormat.Mime);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this, ex);
                        }
                    });

                    // A queue id listed twice yields two separate clones, each added under its own
                    // conversation id.
                    response.ConversationList.Add(cloneConversation.ConversationId, queueId);
        		}

                // Reached only after every queue id has a clone.
                response.Success = true;
            }
        	catch (Exception ex)
        	{
        		// Recording the exception makes PublishDuplicateEmailResponse roll back any clones
        		// already created.
        		Logger.Log(this, ex);
                response.Exception = ex;
            }
            finally
        	{
                PublishDuplicateEmailResponse(response, originalConversation);
            }
        }

        /// <summary>
        /// Publishes the response in every case, including the early returns. When an exception was
        /// recorded, every conversation whose DuplicateOf points at the original is deleted first
        /// and ConversationList is emptied, so subscribers never see a partial set.
        /// </summary>
        private void PublishDuplicateEmailResponse(DuplicateEmailMessageResponse response, MessageConversation originalConversation)
        {
            if (response.Exception != null)
            {
                // If we fail to create all the duplicates we need, delete any that did get created, and publish a response with no duplicates.
                // When location rule tries to clean up again, it will just put the conversation back in the queue
                DeleteExistingDuplicates(originalConversation);
                response.ConversationList.Clear();
            }

            mServiceBus.Publish(response);
            Logger.Log(this, Level.Info, "MT=> Published DuplicateEmailMessageResponse for Interaction Id {0}", response.MessageID);
        }

        /// <summary>
        /// Finds every record whose DuplicateOf is this conversation and deletes each one; errors
        /// are only logged, so a failed search leaves the clones in place while the response is
        /// still published.
        /// </summary>
        private void DeleteExistingDuplicates(MessageConversation conversation)
        {
            try
            {
                var duplicates = mSearch.SearchQuery($"{PropertyName.DuplicateOf}:{conversation.ConversationId}").ToList();

                if (duplicates.Any())
                {
                    Logger.Log(this, Level.Debug, "Found {0} duplicate{1} for conversation {2}", duplicates.Count, duplicates.Count > 1 ? "s" : "", conversation.ConversationId);

                    foreach (var dup in duplicates)
                    {
                        var duplicateConversation = new MessageConversation(dup.Id, mMessageIndexController, ConfigProvider);
                        duplicateConversation.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }
    }
}
