/*
 * Support code for the email service that checks drafts and addresses before sending, finds a
 * conversation's file path, fills in missing last-queue properties and reports a missing
 * conversation file on the service bus. Most validation failures throw ValidationException with a
 * localized notification string. HasValidQueue instead returns false and passes back the reason
 * and the matched queue through out parameters. File-path lookup and conversation creation both
 * build a MessageConversation from the shared message index controller and the configured storage
 * path.
 */
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using MassTransit;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Elderix.Routing.Workflow.Common.Variable;
using MessageConversation = jaltaRen.MCC.Server.Common.MessageConversation;

namespace Elderix.RenvoVik.Services
{
    public partial class EmailService:MediaServiceBase, IEmailService
    {
        private void ConversationDoesNotExist(string conversationId, string employeeId = "")
        {
            // agentId stays Guid.Empty when no employee id is given, and the request is still
            // published with that empty agent. A non-blank but malformed employeeId makes
            // Guid.Parse throw, so nothing is published in that case.
            Guid agentId = Guid.Empty;
            if (string.IsNullOrWhiteSpace(employeeId))
            {
                Logger.Log(this, Level.Warning, "ConversationDoesNotExist -> empty employeeId");
            }
            else
            {
                agentId = mConfiguration.GetAgentIdFromEmployeeIdByMedia(Guid.Parse(employeeId),NodeTypes.EmailQueue);
            }

            Logger.Log(this, Level.Verbose, "The file [{0}] does not exist on the file system!", conversationId);
            // Completes the work item against the email queue node type with reason FileNotFound,
            // stamped with the local time.
            var request = new WorkItemCompleteRequest(conversationId, WorkItemCompletedReason.FileNotFound, NodeTypes.EmailQueue,  DateTimeOffset.Now) { AgentID = agentId };
            mServiceBus.Publish(request);
            Logger.Log(this, Level.Info, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})", WorkItemCompletedReason.FileNotFound.ToString(), conversationId, agentId, employeeId);
        }

        private string GetFilePath(string conversationId)
        {
            try
            {
                var tmpConversation = new MessageConversation(conversationId, mMessageIndexController, mConfiguration.StoragePath);
                var now = DateTime.Now;
                // The lookup time is day 1 of the current month at midnight, built from local date
                // parts but marked as UTC, so every day of a month resolves to the same path. Any
                // exception is logged and the caller gets an empty string.
                var time = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                return tmpConversation.GetFilePath(time);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return string.Empty;
        }

        private void VerifyLastKnownQueue(MessageConversation originalConversation,
            string queueId, string queueReporting, string queueName)
        {
            // Writes only when LastQueueId is blank, so existing queue tags are never overwritten.
            // The single Update() call after all three properties saves them together.
            if (string.IsNullOrWhiteSpace(originalConversation.LoadProperty(PropertyName.LastQueueId)))
            {
                Logger.Log(this, Level.Warning,
                    "Conversation {0} has no LastKnownQueue tags, updating with {1}, {2}, {3}",
                    originalConversation.ConversationId, queueId, queueReporting, queueName);
                originalConversation.UpdateProperty(PropertyName.LastQueueId, queueId);
                originalConversation.UpdateProperty(PropertyName.LastQueueReporting, queueReporting);
                originalConversation.UpdateProperty(PropertyName.LastQueueName, queueName);
                originalConversation.Update();
            }
        }

        private bool HasValidQueue( string draftFolder, string draftLastQueueId, string employeeId, out string reason, out QueueBase queue)
        {
            reason = "";
            queue = null;
            // Only drafts in the OutboxSent folder need a queue. Drafts in any other folder pass
            // with a null queue and an empty reason.
            if (draftFolder != FolderNames.OutboxSent.ToString())
            {
                return true;
            }
            // A malformed employeeId throws here rather than returning false.
            Guid employeeIdGuid = Guid.Parse(employeeId);
            // The workflow employee skips the agent lookup and falls through to the "no email
            // agent" failure, as does an employee with no email agent.
            if (!employeeIdGuid.Equals(SystemVariableConstants.WorkflowEmployeeId))
            {
                var agent = mConfiguration.GetAgentFromEmployeeIdByMedia(employeeIdGuid, NodeTypes.Email,
                    ActionType.Search);
                if (agent != null)
                {
                    var emailQueues = mConfiguration.GetEmailQueuesForAgent(agent);
                    // The match compares ID.ToString() with draftLastQueueId exactly, so the
                    // stored id must have the same text form. A match that is not an EmailQueue
                    // becomes null after the cast and fails the same way as no match.
                    queue = emailQueues.FirstOrDefault(q => q.ID.ToString() == draftLastQueueId) as EmailQueue;
                    if (queue == null)
                    {
                        reason = ConfigurationService.GetNotificationString(Properties.Resources.YouNoLongerHaveAnEmailAgentThatAnswers);
                        return false;
                    }

                    return true;
                }
            }

            reason = ConfigurationService.GetNotificationString(Properties.Resources.NoEmailAgentIsAssociatedWithYourEmployee);
            return false;
        }

        private void PerformEmptyFromFieldValidation(string queueId, string conversationId)
        {
            // An empty queueId skips the check entirely.
            if (!string.IsNullOrEmpty(queueId))
            {
                Guid guid = Guid.Empty;
                if (Guid.TryParse(queueId, out guid))
                {
                    var queue = mConfiguration.GetQueueForMedia(
                        Guid.Parse(queueId), NodeTypes.EmailQueue) as jaltaRen.Configuration.BusinessObjects.MediaEntities.EmailQueue;
                    // Throws only when the queue lets the sender pick a From address and has no
                    // mail-server fallback, because an empty From field then has no address to
                    // use.
                    if (queue != null && queue.AllowPickFromAddress && !queue.UseMailServerFromAddressWhenQueueAddressIsNotDefined)
                    {
                        throw new ValidationException(ConfigurationService.GetNotificationString(Properties.Resources.FromFieldIsEmpty));
                    }
                }
                else
                {
                    // A queueId that is not a Guid is only logged, and validation passes.
                    Logger.Log(this, Level.Verbose, "PerformEmptyFromFieldValidation() - Unable to parse queueId [{0}] as Guid with conversationId [{1}]", queueId, conversationId);
                }
            }
        }

        private static void ValidateEmailAddresses(string to, string cc, string bcc)
        {
            // Fails when all three fields are blank or when any field fails CheckValidEmail.
            if ((string.IsNullOrWhiteSpace(to) && string.IsNullOrWhiteSpace(cc) && string.IsNullOrWhiteSpace(bcc))
                || !EmailUtilities.CheckValidEmail(to) || !EmailUtilities.CheckValidEmail(cc) || !EmailUtilities.CheckValidEmail(bcc))
            {
                if (!string.IsNullOrEmpty(to) && to.Contains(',') && to.Count(c => c == '@') > 1
                    || !string.IsNullOrEmpty(cc) && cc.Contains(',') && cc.Count(c => c == '@') > 1
                    || !string.IsNullOrEmpty(bcc) && bcc.Contains(',') && bcc.Count(c => c == '@') > 1)
                {
                    throw new ValidationException(ConfigurationService.GetNotificationString(Properties.Resources.SemicolonsMustBeUsedToSeperateMultipleEmailAddresses));
                }

                throw new ValidationException(ConfigurationService.GetNotificationString(Properties.Resources.InvalidEmailAddressPresent));
            }
        }

        /// <summary>
        /// This function strips any character from a string that is not a valid
        /// file name character value
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveSpecialCharacters(string str)
        {
            // Removes every run of characters other than ASCII letters, digits, underscore and
            // period, so "my file-1.txt" becomes "myfile1.txt". A null str makes Regex.Replace
            // throw.
            return Regex.Replace(str, @"[^a-zA-Z0-9_.]+", string.Empty, RegexOptions.Compiled);
        }

        private MessageConversation CreateMessageConversation(string draftID)
        {
            return new MessageConversation(draftID, mMessageIndexController, mConfiguration.StoragePath);
        }

        private void LogReplyToAddress(Rebex.Mime.Headers.MailAddress s)
        {
            Logger.Log(this, Level.Info, "ReplyTo - Name: {0} - Address {1}", s.DisplayName, s.Address);
        }

    }
}
