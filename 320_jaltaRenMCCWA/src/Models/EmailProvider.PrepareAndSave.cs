/*
 * Prepares an agent's email work on a conversation and saves the agent's draft edits. PrepareEmail
 * first checks the employee and agent. It then finds the original conversation's creation date
 * through search and acts on the accept type. For CallEmail, Reply, Forward and
 * DoomsdayEmailSupervisorPickup it reuses a draft listed on the original conversation or creates a
 * new one, and it purges listed drafts that have no file on disk. For AcceptRetry it takes a named
 * mutex and stamps the original conversation with the agent's details and a retry lock held in a
 * temporary field. SaveConversation writes the draft fields back and can release that lock, and
 * GetOriginalId resolves which message a draft answers or forwards.
 */
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.Storage.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using jaltaRen.Lookup;
using MassTransit;
using jaltaRen.Server.Messaging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;

namespace jaltaRen.MCCWA.Models
{
    public partial class EmailProvider : IEmailProvider
    {
        /// <summary>
        /// Returns the id of the draft the agent should edit. The id stays empty for AcceptRetry,
        /// for accept types not handled below, and when the retry mutex cannot be taken. It throws
        /// when the employee id is the empty Guid's text, when no employee matches, or when no
        /// email agent exists for any accept type other than AcceptRetry and Forward.
        /// </summary>
        public string PrepareEmail(string conversationId, string employeeId, string queueId, string queueReporting, string queueName, string emailAcceptType)
        {
            var newDraftId = string.Empty;
            if (employeeId != Guid.Empty.ToString())
            {
                // The match compares text against Guid.ToString output, which is lowercase and
                // hyphenated, so an id passed in another format finds no employee and ends in the
                // "Employee is null" exception.
                var employee = mConfigProvider.GetEmployees().Query(q => q.FirstOrDefault(e => e.ID.ToString() == employeeId));
                var agent = this.GetAgentFromEmployeeId(employeeId, ActionType.Email);


                if (employee != null)
                {
                    if (agent == null)
                    {
                        // Only AcceptRetry and Forward go on with a null agent. Later steps then
                        // fall back to an empty LastAgentId, to employee.Reporting, or pass the
                        // null agent to UpdateExistingEmailDraft.
                        if (emailAcceptType == ActionType.AcceptRetry.ToString() || emailAcceptType == ActionType.Forward.ToString())
                        {
                            Logger.Log(this, Level.Info, "No email agent found for conversation {0} for employee id {1}. Should be a supervisor.", conversationId, employeeId);
                        }
                        else
                        {
                            throw new Exception(string.Format("Agent is null for conversation {0} & employee id {1}!", conversationId, employeeId));
                        }
                    }
                    
                    var now = DateTime.Now;
                    // This fallback date is the first day of the current month at midnight, marked
                    // as UTC even though it comes from local time. For example, a local Now of 17
                    // March gives 1 March 00:00 UTC. It is used whenever search is unavailable or
                    // finds nothing.
                    var originalConversationDateCreated = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                    if (mSearch != null)
                    {
                        var tempConversationResults = mSearch.SearchMessage(conversationId, false);
                        // Reuses the result as a list when it already is one, so the search result
                        // is not enumerated twice.
                        var originalConversationsResults = tempConversationResults as IList<SearchResultsItem> ?? tempConversationResults.ToList();
                        if (originalConversationsResults.Any())
                        {
                            // Takes the first hit's creation date, so the outcome depends on the
                            // order the search returns.
                            originalConversationDateCreated = originalConversationsResults.ToList()[0].DateCreatedUtc;
                        }
                    }

                    MessageConversation newDraftConversation = null;
                    var originalConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                    if (emailAcceptType == ActionType.CallEmail.ToString() || emailAcceptType == ActionType.Reply.ToString() || emailAcceptType == ActionType.Forward.ToString()
                        || emailAcceptType == ActionType.DoomsdayEmailSupervisorPickup.ToString())
                    {
                        // The drafts come from the original conversation's draft tags, read under
                        // the creation date found above.
                        var draftConversationIds = originalConversation.GetDrafts(originalConversationDateCreated);
                        foreach (var draftConversationId in draftConversationIds)
                        {
                            // GetFilePath returns an empty string on error, and File.Exists is
                            // false for it, so a draft whose path cannot be built is purged the
                            // same way as one with no file.
                            if (!File.Exists(GetFilePath(draftConversationId)))
                            {
                                Logger.Log(this, Level.Error, "Draft {0} does not exist on disk for conversation {1}. Removing it from draft tags.", draftConversationId, conversationId);
                                // The tag removal is persisted before the index delete is tried,
                                // so the stale tag is gone even when the index delete throws.
                                originalConversation.UpdateDraftRemove(draftConversationId);
                                originalConversation.Update();
                                try
                                {
                                    if (mSearch != null)
                                    {
                                        var tempDraftResults = mSearch.SearchMessage(draftConversationId, false);
                                        var draftResultsList = tempDraftResults as IList<SearchResultsItem> ?? tempDraftResults.ToList();
                                        if (draftResultsList.Any())
                                        {
                                            // The index entry is deleted only when search can see
                                            // it; with no search available, only the tag is
                                            // removed.
                                            mMessageIndexController.Delete(draftConversationId);
                                            Logger.Log(this, Level.Info, "Deleted draft {0} from the index (no matching file found on disk)", draftConversationId);
                                        }
                                    }
                                    // Both the success and failure paths continue, so a draft
                                    // without a file is never chosen below.
                                    continue;
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(this, Level.Error, "Draft {0} could not be deleted from the index", draftConversationId);
                                    continue;
                                }
                            }

                            // For CallEmail and Reply, the first listed draft that still has a
                            // file is taken whoever owns it. The warning count includes ids
                            // already purged earlier in this loop.
                            if (emailAcceptType == ActionType.CallEmail.ToString() || emailAcceptType == ActionType.Reply.ToString())
                            {
                                if (draftConversationIds.Count > 1)
                                {
                                    Logger.Log(this, Level.Error, "There are multiple drafts for ACD item {0}, using first one listed {1}", conversationId, draftConversationId);
                                }

                                newDraftConversation = new MessageConversation(draftConversationId, mMessageIndexController, mConfigProvider);
                                newDraftId = draftConversationId;
                                break;
                            }

                            // For Forward and supervisor pickup, a draft is reused only if this
                            // employee handles it and it is still in the Draft folder; otherwise
                            // scanning goes on and a new draft may be created below.
                            if (emailAcceptType == ActionType.Forward.ToString()
                                || emailAcceptType == ActionType.DoomsdayEmailSupervisorPickup.ToString())
                            {
                                var tempDraftConversation = new MessageConversation(draftConversationId, mMessageIndexController, mConfigProvider);
                                if (tempDraftConversation.LoadProperty(PropertyName.HandlingEmployeeId) == employeeId && tempDraftConversation.LoadProperty(PropertyName.Folder) == FolderNames.Draft.ToString())
                                {
                                    newDraftConversation = tempDraftConversation;
                                    newDraftId = draftConversationId;
                                    break;
                                }
                            }
                        }

                        if (emailAcceptType == ActionType.CallEmail.ToString() || emailAcceptType == ActionType.Reply.ToString())
                        {
                            if (newDraftConversation == null)
                            {
                                // The new draft's id is pulled from the status text between
                                // "id:<<" and ">>". For example, "created id:<<abc123>>" yields
                                // "abc123". When there is no match, Groups[1] is empty, so an
                                // empty id is returned.
                                newDraftId = Regex.Match(this.CreateEmailDraft(employee, (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType), originalConversation).StatusDescription, @"id:<<([^>]*)>>").Groups[1].ToString();
                            }
                            else
                            {
                                Logger.Log(this, Level.Info, "Draft exists for conversation {0}, it's ID is {1}", originalConversation.ConversationId, newDraftConversation.ConversationId);
                                // For an existing draft, missing queue tags are filled first and
                                // the draft is refreshed. The original mail is then loaded into
                                // mMail before the To fields are reset from it.
                                this.VerifyLastKnownQueue(originalConversation, queueId, queueReporting, queueName);
                                this.UpdateExistingEmailDraft(agent, employee, (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType), originalConversation, newDraftConversation);
                                mMail.Load(originalConversation.GetFilePath(originalConversationDateCreated), originalConversation.ConversationId);
                                this.ResetToFields(conversationId, (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType), originalConversation, newDraftConversation, true);
                            }

                            // The agent cannot be null here, because CallEmail and Reply with no
                            // agent threw earlier. The accept request is published whether the
                            // draft was reused or newly created.
                            AgentAcceptRequest agentAcceptRequest = new AgentAcceptRequest(conversationId, DateTime.Now)
                            {
                                AgentID = agent.ID,
                                NodeType = NodeTypes.Email
                            };
                            mServiceBus.Publish(agentAcceptRequest);
                            Logger.Log(this, Level.Debug, "MT=> Published AgentAcceptRequest with for Interaction Id: {0}, Agent Guid: {1} (Employee Guid: {2})", conversationId, agent.ID, employeeId);
                        }
                        else if (emailAcceptType == ActionType.Forward.ToString() || emailAcceptType == ActionType.DoomsdayEmailSupervisorPickup.ToString())
                        {
                            // The Forward and supervisor pickup paths publish no
                            // AgentAcceptRequest.
                            if (newDraftConversation == null)
                            {
                                newDraftId = Regex.Match(this.CreateEmailDraft(employee, (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType), originalConversation).StatusDescription, @"id:<<([^>]*)>>").Groups[1].ToString();
                            }
                            else
                            {
                                Logger.Log(this, Level.Info, "Draft exists for conversation {0}, it's ID is {1}", originalConversation.ConversationId, newDraftConversation.ConversationId);
                                this.UpdateExistingEmailDraft(agent, employee, (ActionType)Enum.Parse(typeof(ActionType), emailAcceptType), originalConversation, newDraftConversation);
                            }
                        }
                    }
                    else if (emailAcceptType == ActionType.AcceptRetry.ToString())
                    {
                        // The mutex name is derived from the conversation, so concurrent retry
                        // accepts of one conversation run one at a time. A false result from
                        // AcquireAndAct is only logged, and the caller still gets an empty id.
                        var mutexName = Util.GetMutexNameByConversationId(originalConversation.ConversationId, mMessageIndexController, mConfigProvider, originalConversationDateCreated);
                        if (!MutexUtil.AcquireAndAct(
                            mutexName,
                            () =>
                            {
                                var originalProperties = originalConversation.LoadProperties(originalConversationDateCreated, PropertyName.ConversationId, PropertyName.Folder);

                                var originalConversationId = originalConversation.GetProperty(originalProperties, PropertyName.ConversationId);
                                var retryTempField = originalConversation.GetTemporaryField(mRetryLockString, originalConversationId);

                                // The retry lock can be taken when it is free (an empty temporary
                                // field) or already held by this same employee. This lets the same
                                // employee re-accept, while anyone else gets an
                                // AccessViolationException naming the current holder.
                                if (retryTempField == string.Empty || retryTempField == employeeId)
                                {
                                    // A conversation already in the Sent folder is refused before
                                    // any property is changed.
                                    if (originalConversation.GetProperty(originalProperties, PropertyName.Folder) == FolderNames.Sent.ToString())
                                    {
                                        throw new UpdateException(string.Format("Conversation <{0}> has already been sent", conversationId));
                                    }

                                    originalConversation.UpdateProperty(PropertyName.LastAgentId, agent == null ? string.Empty : agent.ID.ToString());
                                    originalConversation.UpdateProperty(PropertyName.AcceptType, emailAcceptType);
                                    originalConversation.UpdateProperty(PropertyName.DateAnswered, DateTime.Now.ToElasticsearchDateFormat());
                                    originalConversation.UpdateProperty(PropertyName.AgentName, employee.Name);
                                    originalConversation.UpdateProperty(PropertyName.AgentReporting, agent == null ? employee.Reporting : agent.Reporting);

                                    // Marks the conversation as locked by this employee.
                                    // SaveConversation clears the lock when called with
                                    // isRetryExitSave.
                                    originalConversation.UpdateTemporaryField(mRetryLockString, employeeId, originalConversationId);

                                    // The agent stamps and the lock are written together by this
                                    // single Update call, all inside the mutex.
                                    originalConversation.Update();
                                }
                                else
                                {
                                    throw new AccessViolationException(string.Format(
                                        "Conversation <{0}> is already being edited by id:<{1}> name:<{2}>",
                                        conversationId,
                                        retryTempField,
                                        originalConversation.LoadProperty(PropertyName.AgentName, originalConversationDateCreated)
                                        ));
                                }
                            },
                            TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())
                        ))
                        {
                            Logger.Log(this, Level.Warn, "EmailProvider: Unable to aquire access to {0} for EmailAccept: Retry", mutexName);
                        }
                    }

                }
                else
                {
                    throw new Exception(string.Format("Employee is null for conversation {0} & employee id {1}!", conversationId, employeeId));
                }
            }
            else
            {
                throw new Exception(string.Format("Employee id is empty for conversation {0}!", conversationId));
            }
            return newDraftId;
        }

        /// <summary>
        /// Fills the last-known queue tags only when LastQueueId is blank; existing queue values
        /// are never overwritten here.
        /// </summary>
        private void VerifyLastKnownQueue(MessageConversation originalConversation, string queueId, string queueReporting, string queueName)
        {
            if (string.IsNullOrWhiteSpace(originalConversation.LoadProperty(PropertyName.LastQueueId)))
            {
                Logger.Log(this, Level.Warn, "Conversation {0} has no LastKnownQueue tags, updating with {1}, {2}, {3}", originalConversation.ConversationId, queueId, queueReporting, queueName);
                originalConversation.UpdateProperty(PropertyName.LastQueueId, queueId);
                originalConversation.UpdateProperty(PropertyName.LastQueueReporting, queueReporting);
                originalConversation.UpdateProperty(PropertyName.LastQueueName, queueName);
                originalConversation.Update();
            }
        }

        /// <summary>
        /// Builds a conversation's file path using the first day of the current month as its date.
        /// Any exception is logged and turned into an empty string, which callers treat as a
        /// missing file.
        /// </summary>
        private string GetFilePath(string conversationId)
        {
            try
            {
                var originalConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                var now = DateTime.Now;
                var originalConversationDateCreated = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                return originalConversation.GetFilePath(originalConversationDateCreated);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the reply-to and forward-from ids inside a retry helper and returns the reply id
        /// in preference to the forward id. It throws when both are blank, which includes the case
        /// where every read attempt failed and both stayed empty.
        /// </summary>
        public string GetOriginalId(MessageConversation draftConversation)
        {
            var replyId = string.Empty;
            var forwardId = string.Empty;
            int retryCount = 0;
            HelperCommon.RetryReadWriteAction( () =>
            {
                try
                {
                    var draftProperties = draftConversation.LoadProperties(PropertyName.ConversationId, PropertyName.OriginalMessageIdReplyingTo, PropertyName.OriginalMessageIdForwardingFrom);
                    replyId = draftConversation.GetProperty(draftProperties, PropertyName.OriginalMessageIdReplyingTo);
                    forwardId = draftConversation.GetProperty(draftProperties, PropertyName.OriginalMessageIdForwardingFrom);
                    return true;
                }
                catch (Exception ex)
                {
                    // retryCount is captured by the closure, so it counts failures across all
                    // attempts made by RetryReadWriteAction rather than resetting on each call.
                    retryCount += 1;
                    if (retryCount > MailRoot.MAX_RETRY_COUNT)
                    {
                        // Cannot connect to ES => return false
                        return false;
                    }
                    // Persisting connection failures => log and keep retrying
                    Logger.Log(this, Level.Warn, String.Format("Failed to get original id for {0}. Retryings ...", draftConversation.ConversationId), ex);
                    return true;
                }
            });

            // Example: reply "" and forward "F1" gives "F1"; reply "R1" and forward "F1" gives
            // "R1". A whitespace-only reply id counts as blank.
            var id = string.IsNullOrWhiteSpace(replyId) ? forwardId
                : replyId;

            if (string.IsNullOrWhiteSpace(id))
            {
                throw new Exception(string.Format("No original id found for draft: {0}", draftConversation.ConversationId));
            }
            
            return id;
        }

        /// <summary>
        /// Saves a draft's edits. transferSave also rewrites the stored mail through mMail before
        /// the properties are updated. The literal string "null" for to, cc or bcc means leave that
        /// field unchanged, while subject and both bodies are always overwritten.
        /// </summary>
        public void SaveConversation(MessageConversation draftConversation, string emailHtmlBody, string emailPlainTextBody, string to, string cc, string bcc, string subject, bool isRetryExitSave, bool transferSave = false)
        {
            if (transferSave)
            {
                mMail.Update(draftConversation, emailHtmlBody, emailPlainTextBody, to, cc, bcc, subject, DateTime.Now);
            }

            if (to != "null")
            {
                draftConversation.UpdateProperty(PropertyName.DraftTo, to);
            }
            if (cc != "null")
            {
                draftConversation.UpdateProperty(PropertyName.DraftCc, cc);
            }
            if (bcc != "null")
            {
                draftConversation.UpdateProperty(PropertyName.DraftBcc, bcc);
            }

            draftConversation.UpdateProperty(PropertyName.Subject, subject);
            // Only the HTML body goes through ConvertEmbeddedToCid before it is stored; the
            // plain-text body is stored as given.
            draftConversation.UpdateProperty(PropertyName.Body, mMail.ConvertEmbeddedToCid(emailHtmlBody));
            draftConversation.UpdateProperty(PropertyName.BodyText, emailPlainTextBody);

            // On a retry exit save, the retry lock set by PrepareEmail's AcceptRetry path is
            // cleared to an empty value, so another employee can then take the conversation. The
            // conversation id used for the lock is read from the draft itself.
            if (isRetryExitSave)
            {
                draftConversation.UpdateTemporaryField(mRetryLockString, string.Empty, draftConversation.LoadProperty(PropertyName.ConversationId));
            }
            // All the property and temporary-field changes above are written by this one Update
            // call.
            draftConversation.Update();
            Logger.Log(this, Level.Debug, "EmailProvider: Updated conversation for {0}", draftConversation.GetFilePath());
        }
    }
}
