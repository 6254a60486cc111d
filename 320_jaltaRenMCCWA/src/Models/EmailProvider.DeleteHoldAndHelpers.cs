/*
 * Handles the delete, hold and sender-address side of draft and conversation handling: deleting a
 * draft, working out a reply draft's From address, moving a conversation and its drafts between
 * hold and normal folders, and finding the email agent for an employee id. Conversations are
 * MessageConversation objects built over the shared message index controller and config provider.
 * Their property changes take effect only when Update is called. Toggling hold first writes the
 * folder change to the conversation, then to each draft, then publishes a hold or remove-hold bus
 * message and stamps the agent details. The agent lookups log their errors and return null instead
 * of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using MassTransit;
using Elderix.Routing.Workflow.Common.Variable;
using Ninject;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using Rebex.Mime.Headers;
using MailAddress = Rebex.Mime.Headers.MailAddress;

namespace jaltaRen.MCCWA.Models
{
    public partial class EmailProvider : IEmailProvider
    {
        /// <summary>
        /// Delete a saved draft email and remove the draft from the data store.
        /// </summary>
        /// <param name="draftConversation"></param>
        public void DeleteEmail(MessageConversation draftConversation)
        {
            Logger.Log(this, Level.Debug, "Deleting draft email {0}", draftConversation.ConversationId);

            try
            {
                // The path is read before the index record is deleted, and the index delete runs
                // even when the file later turns out to be missing.
                var filePath = draftConversation.GetFilePath();
                mMessageIndexController.Delete(draftConversation.ConversationId);

                // A missing file only produces a warning and leaves the index deletion in place.
                if (File.Exists(filePath))
                    mMail.Delete(filePath);
                else
                    Logger.Log(this, Level.Warn, "{0} not found for Delete Email", draftConversation.GetFilePath());
            }
            catch(Exception ex)
            {
                // Any failure from the index delete or the file delete is logged and swallowed, so
                // the method returns normally either way.
                Logger.Log(this, Level.Error, "Error deleting {0} from elastic: {1} for Delete Email", draftConversation.ConversationId, ex);
            }

        }

        /// <summary>
        /// Gets the maximum message size allowed for the SMTP server.
        /// </summary>
        /// <param name="server"></param>
        /// <returns>maximum message buffer size</returns>
        private long GetMaxMessageSize(SMTPServer server)
        {
            // This default is returned unless the per-server limit is switched on and positive.
            // For example, with a 10 MB default, a server entry of 0 keeps 10 MB and an entry of
            // 25 MB gives 25 MB.
            long maxMsgSize = Utilities.GetEmailSizeLimitBytes();
            
            // The setting is lower-cased before the comparison, so "True" and "TRUE" also turn on
            // the per-server limit.
            if (ConfigurationManager.AppSettings["UseSmtpSizeLimit"].ToLower() == "true")
            {
                try
                {
                    // If the lookup for this server ID throws, the catch below logs a warning and
                    // the default limit stays.
                    long maxMessageSize = smtpMaxMessageSizes[server.ID];

                    if (maxMessageSize > 0)
                    {
                        maxMsgSize = maxMessageSize;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warn, "EmailProvider: Max message size for {0} doesn't exist. Exception was: {1}", server.Name, ex.Message);
                }
            }

            return maxMsgSize;
        }

        /// <summary>
        /// Sets the draft's FromName and From from the SMTP server. The queue's primary address or
        /// a matching original recipient can override From. Nothing changes when smtpId is empty or
        /// no server is found, and an unparsable queueId or an unknown queue leaves the server's
        /// own address.
        /// </summary>
        private void ResetFrom(string smtpId, string queueId, MessageConversation draftConversation, string orignalId)
        {
            if (!string.IsNullOrEmpty(smtpId))
            {
                // Guid.Parse throws on a malformed smtpId, whereas queueId below goes through
                // TryParse and is skipped quietly.
                var smtpServer = SMTPServer.GetByID(Guid.Parse(smtpId));

                if (smtpServer != null)
                {     
                    var fromEmailAddress = smtpServer.FromEmailAddress;

                    if (!string.IsNullOrEmpty(queueId))
                    {
                        Guid qId;
                        if (Guid.TryParse(queueId, out qId))
                        {
                            // The result is cast with "as", so a queue that matches but is not an
                            // EmailQueue is treated like no queue, and the server address is kept.
                            var queue = mConfigProvider.GetEmailQueues().Query(queues => queues.FirstOrDefault(q => q.ID.Equals(qId))) as EmailQueue;

                            if (queue != null)
                            {
                                // Search for email from Queue.PrimaryEmailAddress
                                if (!string.IsNullOrEmpty(queue.PrimaryEmailAddress) && queue.PrimaryEmailAddress.Contains("@"))
                                {
                                    fromEmailAddress = queue.PrimaryEmailAddress;
                                }
                                else
                                {
                                    var smtpServers = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(queue.MediaServerRefId);

                                    // Collect the addresses and aliases of the SMTP servers available to the queue's media server
                                    var allSmtpServerEmailAddresses = new List<string>();
                                    for (int n = 0; n < smtpServers.Count; n++)
                                    {
                                        allSmtpServerEmailAddresses.Add(smtpServers[n].FromEmailAddress);
                                        if (!string.IsNullOrEmpty(smtpServers[n].EmailAliases))
                                        {
                                            allSmtpServerEmailAddresses.AddRange(smtpServers[n].EmailAliases.Split(new char[] { ';' }).Where(a => a.Length > 0));
                                        }
                                    }

                                    // Search for email among the original's recipients. Could be multiple in Reply All.
                                    var emailAddresses = mMessageIndexController.Read(orignalId, PropertyName.To).Split(new char[] { ';' }).Where(a => a.Length > 0);
                                    // Recipients are tried in their To-field order and the first
                                    // one found among the server addresses wins, ignoring case. If
                                    // none matches, the earlier choice stands.
                                    foreach (var emailAddress in emailAddresses)
                                    {
                                        if (allSmtpServerEmailAddresses.Contains(emailAddress, StringComparer.InvariantCultureIgnoreCase))
                                        {
                                            fromEmailAddress = emailAddress;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // FromName always comes from the SMTP server, even when From was taken from
                    // the queue or a recipient.
                    draftConversation.UpdateProperty(PropertyName.FromName, smtpServer.FromName);
                    draftConversation.UpdateProperty(PropertyName.From, fromEmailAddress);
                }
            }
        }
        /// <summary>
        /// Toggles the hold status on an email for thin client
        /// </summary>
        /// <param name="conversationId"></param>
        /// <param name="employeeId"></param>
        /// <param name="nodeType"></param>
        /// <param name="actionType"></param>
        private void ToggleHold(string conversationId, string employeeId, NodeTypes nodeType, ActionType actionType)
        {
            // Guid.Parse throws on a non-GUID employeeId before any property is changed. The
            // parsed value is only used in the trace messages.
            var tempEmployeeId = Guid.Parse(employeeId);

            var conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

            conversation.ValidateFilePath();

            // Hold moves the conversation to Hold, and every other action type moves it to
            // Personal. Drafts below follow with MyHeld and My.
            conversation.UpdateProperty(PropertyName.HandlingState, actionType == ActionType.Hold ? FolderNames.Hold.ToString() : FolderNames.Personal.ToString());
            conversation.Update();

            var drafts = conversation.GetDrafts();
            if (drafts.Any())
            {
                // Several drafts are logged as an error, but the loop still updates every one of
                // them.
                if (drafts.Count > 1)
                    Logger.Log(this, Level.Error, "There are multiple drafts for ACD item {0}", conversationId);

                foreach (var draft in drafts.Select(draftId => new MessageConversation(draftId, mMessageIndexController, mConfigProvider)))
                {
                    draft.UpdateProperty(PropertyName.HandlingState, actionType == ActionType.Hold ? FolderNames.MyHeld.ToString() : FolderNames.My.ToString());
                    draft.Update();
                }
            }

            // The folder changes are already written at this point. When no agent is found, for
            // example for the system employee, no bus message is sent and no agent fields are set.
            var agent = GetAgentFromEmployeeId(employeeId);
            if (agent != null)
            {
                if (actionType == ActionType.Hold)
                {
                    // The bus message takes a DateTimeOffset.Now timestamp, while the index field
                    // below uses DateTime.Now in Elasticsearch format.
                    var agentHoldWorkItem = new AgentHoldWorkItem(conversationId, agent.ID, DateTimeOffset.Now);
                    mServiceBus.Publish(agentHoldWorkItem);

                    Logger.Log(this, Level.Trace, "MT=> Published AgentHoldWorkItem for Interaction Id: {0}, Agent Guid: {1} (Employee Guid: {2})", conversationId, agent.ID, tempEmployeeId);
                }
                else
                {
                    var agentRoiHoldWorkItem = new AgentRemoveHoldOnWorkItem(conversationId, agent.ID, DateTimeOffset.Now);
                    mServiceBus.Publish(agentRoiHoldWorkItem);

                    Logger.Log(this, Level.Trace, "MT=> Published AgentRemoveHoldOnWorkItem for Interaction Id: {0}, Agent Guid: {1} (Employee Guid: {2})", conversationId, agent.ID, tempEmployeeId);
                }

                // update the ACD interaction index with agent
                conversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                // The action is stored by its enum name, such as "Hold".
                conversation.UpdateProperty(PropertyName.ActionType, actionType.ToString());
                conversation.UpdateProperty(PropertyName.StateTransitionDateTime, DateTime.Now.ToElasticsearchDateFormat());
                conversation.UpdateProperty(PropertyName.AgentName, agent.Name);
                conversation.UpdateProperty(PropertyName.AgentReporting, agent.Reporting);
                // A second Update is needed because the agent fields were set after the first one.
                conversation.Update();
            }
        }

        /// <summary>
        /// For the system workflow employee this returns null without a lookup. A missing agent is
        /// logged only as a warning here, unlike the string overload. FirstOrDefault gives null
        /// when no agent has the resolved id.
        /// </summary>
        private Agent GetAgentFromEmployeeId(Guid employeeId)
        {
            Agent returnAgent = null;

            // Ignore employee id of the System
            if (employeeId != SystemVariableConstants.WorkflowEmployeeId)
            {
                try
                {
                    var agentId = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(employeeId, NodeTypes.EmailQueue);
                    returnAgent =
                        mConfigProvider.GetAgents()
                            .Query(q => q.FirstOrDefault(a => a.ID == agentId));
                }
                catch (MissingAgentException missingAgentException)
                {
                    Logger.Log(this, Level.Warn, "Could not find an email agent associated with the employee [{0}].",
                        missingAgentException.EmployeeId);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }

            return returnAgent;
        }

        /// <summary>
        /// The system id is matched as an exact string against Guid.ToString(), so a differently
        /// formatted system id goes on to validation and lookup.
        /// </summary>
        private Agent GetAgentFromEmployeeId(string employeeId, ActionType actionType = ActionType.Completed)
        {
            
            // Ignore employee id of the System
            if (employeeId != SystemVariableConstants.WorkflowEmployeeId.ToString())
            {
                try
                {
                    // An InvalidOperationException from this step or the lookup is logged as an
                    // invalid employee id. actionType only adds to that message and is left out
                    // for the default Completed.
                    var tmpEmpId = Util.ValidateEmployeeIdAsGuid(employeeId);
                    var agentId = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(tmpEmpId, NodeTypes.EmailQueue);
                    return mConfigProvider.GetAgents()
                            .Query(q => q.FirstOrDefault(a => a.ID == agentId));
                }
                catch (InvalidOperationException)
                {
                    Logger.Log(this, Level.Error, "GetAgentFromEmployeeId: Invalid employee id [{0}].{1}", employeeId, actionType != ActionType.Completed ? " ActionType: " + actionType : string.Empty);   
                }
                catch (MissingAgentException missingAgentException)
                {
                    Logger.Log(this, Level.Error, "GetAgentFromEmployeeId: Could not find an email agent associated with the employee [{0}].",
                        missingAgentException.EmployeeId);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }

            return null;
        }
        /// <summary>
        /// Both casts to EmailQueue are direct, so passing a queue of any other type throws
        /// InvalidCastException.
        /// </summary>
        private static QueueInfo GetQueueInfo(QueueBase queue)
        {
            return new QueueInfo {Name = queue.Name, Id = queue.ID.ToString(), PrimaryEmail = ((EmailQueue)queue).PrimaryEmailAddress, EmailList = ((EmailQueue)queue).AllEmailAddresses};
        }

        /// <summary>
        /// Remove special characters from a string to facilitate use in file path
        /// </summary>
        /// <param name="str">String containing specials characters</param>
        /// <returns>String w/o special characters</returns>
        public static string RemoveSpecialCharacters(string str)
        {
            // Keeps only ASCII letters, digits, underscores and dots. For example, "Re: Order
            // #12.pdf" becomes "ReOrder12.pdf".
            return Regex.Replace(str, "[^a-zA-Z0-9_.]+", "", RegexOptions.Compiled);
        }

        private void LogReplyToAddress(MailAddress s)
        {
            Logger.Log(this, Level.Trace, "ReplyTo - Name: {0} - Address {1}", s.DisplayName, s.Address);
        }

        /// <summary>
        /// Carries attachment content either as a stream or as a byte array, together with its MIME
        /// type. It has no logic of its own.
        /// </summary>
        public class EmailAttachmentStream
        {
            public MemoryStream AttachmentMemoryStream { get; set; }

            public byte[] AttachmentByteArray { get; set; }

            /// <summary>
            /// The MIME type of the attached file should be associated with the downloaded item
            /// </summary>
            public string MimeType { get; set; }
        }

        private MessageConversation GetMessageConversation(string draftID)
        {
            // Builds the conversation over the same index controller and config provider that
            // ToggleHold uses, so both see the same index state.
            return new MessageConversation(draftID, mMessageIndexController, mConfigProvider);
        }
    }
}
