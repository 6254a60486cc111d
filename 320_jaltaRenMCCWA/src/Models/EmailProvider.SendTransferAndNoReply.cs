/*
 * Handles agent actions on email conversations: sending a draft reply, transferring a conversation
 * to an agent, a queue or another destination, and completing it with no reply. It also checks
 * that template files and directories can be read, and that a chat queue's transcript address
 * matches a configured SMTP sender. Send and NoReply do their work in a callback passed to
 * MutexUtil.AcquireAndAct, under a name built from a conversation id by
 * Util.GetMutexNameByConversationId. A false result from that call is only logged as a warning.
 * Each action sets folder and last-agent properties on the original conversation, calls Update,
 * and publishes a WorkItemCompleteRequest or WorkItemTransferred message on mServiceBus.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ninject;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using MessageConversation = jaltaRen.MCC.Server.Common.MessageConversation;

#endregion

namespace jaltaRen.MCCWA.Models
{
    public partial class EmailProvider : IEmailProvider
    {
        /// <summary>
        /// Send works with two conversations: the draft being sent and the original it belongs to,
        /// found through GetOriginalId. The lock name comes from the original id, so Send on a
        /// draft and NoReply on its original build their names from the same id.
        /// </summary>
        public void Send(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, string employeeId)
        {
            Guid employeeIdGuid = Util.ValidateEmployeeIdAsGuid(employeeId);

            Guid agentId = mConfigProvider.GetAgentIdFromEmployeeIdByMedia(employeeIdGuid, NodeTypes.Email);
            // This check runs before any lock is taken, so a missing agent throws
            // MissingAgentException with no conversation changed.
            if (agentId == Guid.Empty)
            {
                throw new MissingAgentException("Agent ID is empty", employeeIdGuid);
            }

            string originalConversationId = GetOriginalId(draftConversation);

            string lock_file = Util.GetMutexNameByConversationId(originalConversationId, mMessageIndexController, mConfigProvider);

            // The timeout comes from Utilities.GetMutexTimeoutSeconds. When AcquireAndAct returns
            // false, the only visible effect is the warning below; no exception reaches the caller
            // on that path.
            if (!MutexUtil.AcquireAndAct(lock_file, () =>
            {
                Logger.Log(this, Level.DEBUG, "EmailProvider: {0} locked for Send", lock_file);
                MessageConversation originalConversation = new MessageConversation(originalConversationId, mMessageIndexController, mConfigProvider);

                // From, Ip and MessageId are read from the draft's stored properties, while To,
                // Cc, Bcc and Subject come from the caller's arguments.
                EmailAction emailaction = new EmailAction(draftConversation.ConversationId, originalId: originalConversationId);

                // BodyText holds the HTML body when one is given, otherwise the plain text body.
                emailaction.BodyText = !string.IsNullOrEmpty(emailHtmlBody) ? emailHtmlBody : emailPlainTextBody;
                emailaction.Bcc = bcc;
                emailaction.Cc = cc;
                emailaction.From = draftConversation.LoadProperty(PropertyName.From);
                emailaction.Id = draftConversation.ConversationId;
                emailaction.Ip = draftConversation.LoadProperty(PropertyName.DestinationIp);
                emailaction.To = to;
                emailaction.Subject = subject;
                emailaction.MessageId = draftConversation.LoadProperty(PropertyName.MessageId);

                // CreationDateTime takes the original conversation's start date only when one is
                // stored; otherwise it keeps EmailAction's default. The same value becomes the
                // eventTime of the completion request below.
                DateTime? createDate = originalConversation.LoadStartDate();
                if (createDate != null)
                {
                    emailaction.CreationDateTime = (DateTime)createDate;
                }

                // mMail is instance state shared by these methods; its ActionType is set here
                // before SaveEmail runs further down.
                mMail.ActionType = ActionType.Sent;
                // Attachment indexes run from 1 up to the count inclusive: a count of 2 reads
                // indexes 1 and 2, and a count of 0 skips the block.
                int attachmentCount = draftConversation.GetAttachmentCount();
                if (attachmentCount > 0)
                {
                    string originalInteractionId = originalConversation.ConversationId;
                    string originalAttachmentFolder = Utilities.GetInteractionAttachmentFolder(originalInteractionId);
                    string draftAttachmentFolder = Utilities.GetInteractionAttachmentFolder(draftConversation.ConversationId);

                    for (int attachmentIndex = 1; attachmentIndex <= attachmentCount; attachmentIndex++)
                    {
                        MessageConversation.Attachment attachment = draftConversation.GetAttachmentInfo(attachmentIndex);
                        // The file keeps its GuidName in both folders. It is added to the original
                        // only when FileCopy returns true, so a failed copy is skipped with no
                        // attachment recorded and no error raised.
                        string original_FilePath = Path.Combine(originalAttachmentFolder, attachment.GuidName);
                        string draft_FilePath = Path.Combine(draftAttachmentFolder, attachment.GuidName);
                        if (mMail.FileCopy(draft_FilePath, original_FilePath))
                        {
                            originalConversation.AddAttachment(attachment.Name, original_FilePath);
                        }
                    }
                }

                // When Send is called directly on the original (both ids equal), nothing is
                // deleted. Otherwise the draft is deleted only after the copy loop above has read
                // its attachment information.
                if (originalConversation.ConversationId != draftConversation.ConversationId)
                {
                    DeleteEmail(draftConversation);
                }

                // The original moves to the Sent folder and is marked as a reply email, and Update
                // runs before the completion request is published.
                originalConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Sent.ToString());
                originalConversation.UpdateProperty(PropertyName.OutboundType, OutboundTypes.ReplyEmail.ToString());
                originalConversation.Update();
                // The completion request carries the agent id resolved at the start and the
                // employee Guid. Its node type is loaded from the original conversation.
                WorkItemCompleteRequest wfcr = new(messageID: originalConversation.ConversationId,
                                                   reason: WorkItemCompletedReason.Sent,
                                                   nodeType: originalConversation.LoadNodeTypeFromConvoId(),
                                                   eventTime: emailaction.CreationDateTime)
                {
                    AgentID = agentId,
                    EmployeeID = employeeIdGuid
                };
                mServiceBus.Publish(wfcr);
                Logger.Log(this, Level.DEBUG, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for [original] Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})",
                                        WorkItemCompletedReason.Sent.ToString(), originalConversation.ConversationId, wfcr.AgentID, employeeIdGuid);

                // The outgoing email is saved through mMail only after the completion message has
                // been published.
                mMail.SaveEmail(emailaction);

                Logger.Log(this, Level.DEBUG, "Email sent via {0} server for Outbound Id: {1}", ChannelType.SMTP.ToString(), mMail.Id);

                // The last-agent properties go in with a second Update call. HandlingEmployeeId
                // stores employeeId as the caller passed it. The action date is the local
                // DateTime.Now in the Elasticsearch format.
                Agent assignedagent = GetAgentFromEmployeeId(employeeId, ActionType.Sent);
                originalConversation.UpdateProperty(PropertyName.LastAgentId, assignedagent.ID.ToString());
                originalConversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.Sent.ToString());
                originalConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTimeExtension.ToElasticsearchDateFormat(DateTime.Now));
                originalConversation.UpdateProperty(PropertyName.LastEmployeeName, assignedagent.Name);
                originalConversation.UpdateProperty(PropertyName.LastAgentReporting, assignedagent.Reporting);
                originalConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                originalConversation.Update();

                Logger.Log(this, Level.INFO, "EmailProvider: {0} released by Send", lock_file);
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.WARNING, "EmailProvider: Unable to aquire access to {0} for Send", lock_file);
            }
        }

        /// <summary>
        /// Transfer takes no lock. If invokingEmployeeId is not a GUID, TryParse leaves
        /// invokingEmployeeGuid as Guid.Empty, and that value is sent as fromDevice.
        /// </summary>
        public void Transfer(string conversationId, string invokingEmployeeId, TransferDestinationType destinationType, string destination)
        {
            MessageConversation originalConversation = new(
                conversationId,
               messageIndexController: mMessageIndexController,
               configProvider: mConfigProvider);

            Guid.TryParse(invokingEmployeeId, out Guid invokingEmployeeGuid);

            // Agent and Queue have their own branches. Every other destination type, Workflow
            // included, goes to TransferExternally.
            switch (destinationType)
            {
                case TransferDestinationType.Agent:
                    TransferToAgent(originalConversation, destination, invokingEmployeeGuid);
                    break;
                case TransferDestinationType.Queue:
                    TransferToQueue(conversationId, destination, invokingEmployeeGuid);
                    // TransferToQueue does not touch the conversation, so the Queued folder is set
                    // here on the original.
                    originalConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Queued.ToString());
                    break;
                default:
                    TransferExternally(originalConversation, destination, invokingEmployeeGuid);
                    break;
            }

            // Mark original conversation as Workflow specialFolder
            if (destinationType == TransferDestinationType.Workflow)
            {
                originalConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Workflow.ToString());
            }

            // update original conversation 
            Agent agent = GetAgentFromEmployeeId(invokingEmployeeId, ActionType.None);
            // When no agent is found, the last-agent properties are skipped, but Update below
            // still runs, so folder changes made by the branches are still applied.
            if (agent != null)
            {
                originalConversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                originalConversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.Transfer.ToString());
                originalConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTimeExtension.ToElasticsearchDateFormat(DateTime.Now));
                originalConversation.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
                originalConversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                originalConversation.UpdateProperty(PropertyName.HandlingEmployeeId, invokingEmployeeId);
            }
            originalConversation.Update();

            Logger.Log(this, Level.INFO, "Transferred ConversationId: {0} to Destination: {1} by Employee: {2}", conversationId, destination, invokingEmployeeId);
        }


        /// <summary>
        /// TransferToAgent sets the original's folder to Outbox but leaves its Update call to
        /// Transfer. Each draft, by contrast, is moved to Outbound and updated right away.
        /// </summary>
        private void TransferToAgent(MessageConversation originalConversation, string destination, Guid invokingEmployeeGuid)
        {
            // Before we transfer the email to agent, 
            // move the email to To Be Sent first.
            originalConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Outbox.ToString());

            // Get all the drafts and set the special folder to Outbound.
            List<string> drafts = originalConversation.GetDrafts();
            if (drafts.Any())
            {
                // More than one draft is logged as an error, but every draft is still moved to
                // Outbound.
                if (drafts.Count > 1)
                {
                    Logger.Log(this, Level.ERROR, "There are multiple drafts for ACD item {0}", originalConversation.ConversationId);
                }

                List<MessageConversation> draftConversations = drafts.Select(draftId => new MessageConversation(draftId, messageIndexController: mMessageIndexController, configProvider: mConfigProvider)).ToList();
                foreach (MessageConversation draftConversation in draftConversations)
                {
                    draftConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Outbound.ToString());
                    draftConversation.Update();
                }
            }

            // A destination that is not a GUID gives Guid.Empty as toDevice. The message is still
            // published.
            Guid.TryParse(destination, out Guid agentGuid);

            // The event time is the local DateTime.Now, and NodeType is always Email for agent
            // transfers.
            WorkItemTransferred wftx = new(
                messageID: originalConversation.ConversationId,
                fromDevice: invokingEmployeeGuid,
                toDevice: agentGuid,
                transferDestination: TransferDestination.Agent,
                eventTime: DateTime.Now)
            { NodeType = NodeTypes.Email };

            mServiceBus.Publish(wftx);
            Logger.Log(this, Level.DEBUG, "MT=> Published WorkItemTransferred by Employee Guid {0} to Agent Guid {1} for Interaction Id {2}", invokingEmployeeGuid, agentGuid, originalConversation.ConversationId);
        }

        /// <summary>
        /// TransferToQueue only publishes the transfer message. It takes the conversation id as a
        /// string and changes no conversation properties.
        /// </summary>
        private void TransferToQueue(string conversationId, string destination, Guid invokingEmployeeGuid)
        {
            Guid.TryParse(destination, out Guid queueGuid);

            WorkItemTransferred wftx = new(
                messageID: conversationId,
                fromDevice: invokingEmployeeGuid,
                toDevice: queueGuid,
                transferDestination: TransferDestination.Queue,
                eventTime: DateTime.Now)
            { NodeType = NodeTypes.Email };

            mServiceBus.Publish(wftx);
            Logger.Log(this, Level.DEBUG, "MT=> Published WorkItemTransferred by Employee Guid {0} to Queue Guid {1} for Interaction Id {2}", invokingEmployeeGuid, queueGuid, conversationId);
        }

        /// <summary>
        /// Returns true only when the file opens and one character can be read. A null or empty
        /// path returns false without trying, and any exception is swallowed as false. An empty
        /// file still returns true, because Read returns -1 without throwing.
        /// </summary>
        public bool CanReadTemplateFile(string filePath)
        {
            bool bResult = false;

            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    using (StreamReader templateReader = new StreamReader(filePath))
                    {
                        templateReader.Read();
                        templateReader.Close();
                        bResult = true;
                    }
                }
                catch
                {
                }
            }

            return bResult;
        }

        /// <summary>
        /// Creates the directory when it does not exist, so a successful check can leave a new
        /// directory behind. GetFiles is called only to prove the directory can be listed. Any
        /// exception, from creation or listing, gives false.
        /// </summary>
        public bool CanReadTemplateDirectory(string fileDirectory)
        {
            bool bResult = false;

            if (!string.IsNullOrEmpty(fileDirectory))
            {
                try
                {
                    if (!Directory.Exists(fileDirectory))
                        Directory.CreateDirectory(fileDirectory);

                    Directory.GetFiles(fileDirectory);

                    bResult = true;
                }
                catch
                {
                }
            }

            return bResult;
        }
        /// <summary>
        /// Returns true only when every step holds. The conversation's LastQueueId must parse to a
        /// GUID that matches a chat queue. That queue's TranscriptAddress must contain "@" and
        /// equal, ignoring case under the current culture, some SMTP server's FromEmailAddress or
        /// one of its aliases. Any exception is logged and gives false.
        /// </summary>
        public bool ValidateTranscriptEmail(string conversationId)
        {
            try
            {
                MessageConversation originalConversation = new(conversationId: conversationId, messageIndexController: mMessageIndexController, configProvider: mConfigProvider);
                // ValidateFilePath runs before any property is read, and any exception it throws
                // lands in the catch below as false.
                originalConversation.ValidateFilePath();
                string qIdStr = originalConversation.LoadProperty(PropertyName.LastQueueId);
                if (!string.IsNullOrEmpty(qIdStr))
                {
                    if (Guid.TryParse(qIdStr, out Guid qId))
                    {
                        QueueBase qBase = mConfigProvider.GetChatQueues().Query(queues => queues.FirstOrDefault(q => q.ID.Equals(qId)));
                        if (qBase != null)
                        {
                            // The queue from GetChatQueues is cast to ChatQueue. An
                            // InvalidCastException here would also be caught, logged and turned
                            // into false.
                            string transcriptAddress = ((ChatQueue)qBase).TranscriptAddress;
                            if (!string.IsNullOrEmpty(transcriptAddress) && transcriptAddress.Contains("@"))
                            {
                                foreach (SMTPServer smtpServer in mConfigProvider.SmtpServers.ToSafeList())
                                {
                                    if (smtpServer.FromEmailAddress.Equals(transcriptAddress, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        return true;
                                    }
                                    if (smtpServer.EmailAliases != null)
                                    {
                                        if (smtpServer.EmailAliases.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Any(curEmailAddress => curEmailAddress.Equals(transcriptAddress, StringComparison.CurrentCultureIgnoreCase)))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception) { Logger.Log(this, Level.ERROR, "Error validating transcript email {0}: {1}", conversationId, exception); }
            return false;
        }
        /// <summary>
        /// Unlike Send, NoReply builds the lock name from the given conversation id itself. The
        /// work happens inside the callback, so Guid.Parse throws there when employeeId is not a
        /// GUID.
        /// </summary>
        public void NoReply(string conversationId, string employeeId, NodeTypes nodeType)
        {
            string lock_file = Util.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(lock_file, () =>
            {
                Agent agent = null;
                Guid empid = Guid.Parse(employeeId);
                // When employeeId equals WORKFLOWGUID, no agent is looked up. AgentID is then
                // Guid.Empty, and the last-agent properties below are skipped.
                if (!empid.Equals(WORKFLOWGUID)) // The employee is selecting No Reply from the Complete button.
                {
                    agent = GetAgentFromEmployeeId(employeeId, ActionType.None);
                }

                MessageConversation originalConversation = new(conversationId: conversationId, messageIndexController: mMessageIndexController, configProvider: mConfigProvider);
                // The original moves to the Completed folder, and Update runs before the
                // completion message is published.
                originalConversation.UpdateProperty(PropertyName.CurrentFolder, FolderNames.Completed.ToString());
                originalConversation.Update();

                mMail.ActionType = ActionType.Completed;
                // The reason is NoReply, the node type is always Email here, and the event time is
                // DateTimeOffset.Now.
                WorkItemCompleteRequest wfcr = new(messageID: conversationId,
                                                   reason: WorkItemCompletedReason.NoReply,
                                                   nodeType: NodeTypes.Email,
                                                   eventTime: DateTimeOffset.Now)
                {
                    AgentID = (agent != null) ? agent.ID : Guid.Empty // If not one of our agents (TEMP) or the workflow agent
                };
                mServiceBus.Publish(wfcr);
                Logger.Log(this, Level.DEBUG, "MT=> Published WorkItemCompleteRequest with Reason '{0}' for [original] Interaction Id: {1}, Agent Guid: {2} (Employee Guid: {3})",
                                        WorkItemCompletedReason.NoReply.ToString(), conversationId, wfcr.AgentID, empid.ToString());

                // Every draft of the original is loaded and passed to DeleteEmail, so no reply
                // draft is left behind.
                List<string> drafts = originalConversation.GetDrafts();
                if (drafts.Any())
                {
                    drafts.Select(draftID => new MessageConversation(draftID, messageIndexController: mMessageIndexController, configProvider: mConfigProvider)).ToList().ForEach(DeleteEmail);
                }

                // OutboundType is cleared to an empty string, whether or not an agent was found.
                originalConversation.UpdateProperty(PropertyName.OutboundType, string.Empty);
                if (agent != null) // The employee is selecting No Reply from the Complete button.
                {
                    originalConversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                    originalConversation.UpdateProperty(PropertyName.LastAgentAction, ActionType.Completed.ToString());
                    originalConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTimeExtension.ToElasticsearchDateFormat(DateTime.Now));
                    originalConversation.UpdateProperty(PropertyName.LastEmployeeName, agent.Name);
                    originalConversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                }
                // HandlingEmployeeId is written whenever employeeId is non-empty, including the
                // workflow GUID case.
                if (!string.IsNullOrEmpty(employeeId))
                {
                    originalConversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                }
                originalConversation.Update();
            }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                // This message names GetReply even though it is logged by NoReply, so search for
                // that text when tracing NoReply lock failures.
                Logger.Log(this, Level.WARNING, "EmailProvider: Unable to aquire access to {0} for GetReply", lock_file);
            }
        }
    }
}
