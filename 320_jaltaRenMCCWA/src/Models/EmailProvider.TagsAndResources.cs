/*
 * Tags email conversations with a folder and handling agent, copies FAQ images into reply drafts,
 * looks up a single FAQ resource in reply templates, and reads or sets whether a conversation sits
 * in the inbox. TagFolder works on a conversation object it is given: it stages property changes,
 * deletes related drafts for the Sent and Junk folders, and commits everything with one Update
 * call. CopyResources, IsInbox and TagInbox do their work inside a named mutex with a configured
 * timeout, and only log an error when the lock cannot be taken. GetFAQResource needs no lock and
 * scans template .msg files on disk for a matching content ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Rebex.Mail;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Storage.Common.Models;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.Framework.Common.Threading;

namespace jaltaRen.MCCWA.Models
{
    public partial class EmailProvider : IEmailProvider
    {
        /// <summary>
        /// Any exception is logged and turned into a BadRequest result instead of being thrown. The
        /// OK message lists deleted forward drafts as "conversationId:agentId" pairs inside
        /// DeletedItems&lt;&lt;...&gt;&gt;.
        /// </summary>
        public HttpStatusCodeResult TagFolder(MessageConversation conversation, string employeeId, string folder)
        {
            try
            {
                // tag whether the item was inbound or outbound.
                conversation.ClearPropertiesToUpdate();
                // SmtpId and DraftId are read once into this dictionary and read back through
                // GetProperty further down; DraftId drives the draft cleanup for the Sent and Junk
                // folders.
                Dictionary<PropertyName, string> properties = conversation.LoadProperties(PropertyName.SmtpId,
                                                                                          PropertyName.DraftId);
                Guid smtpIdGuid;

                // Check that the Smtp server associated with the conversation still exists.
                // If not, associate a new one.
                if (!Guid.TryParse(conversation.GetProperty(properties, PropertyName.SmtpId), out smtpIdGuid) ||
                    !mConfigProvider.EmailMediaServerSmtpServers.Query(smtpServers => smtpServers.Any(smtpServer => smtpServer.ID.Equals(smtpIdGuid))))
                {
                    // Falls back to the first configured SMTP server; if no server is configured,
                    // the stored SmtpId stays as it was.
                    SMTPServer defaultSmtpServer = mConfigProvider.EmailMediaServerSmtpServers.Query(q => q.FirstOrDefault());

                    if(defaultSmtpServer != null)
                    {
                        smtpIdGuid = defaultSmtpServer.ID;
                        conversation.UpdateProperty(PropertyName.SmtpId, smtpIdGuid.ToString());
                    }
                }

                if (!string.IsNullOrEmpty(employeeId))
                {
                    // Guid.Parse throws on a non-GUID employeeId, which goes to the catch and
                    // returns BadRequest before anything staged here is committed.
                    var ma = Guid.Parse(employeeId);
                    // The workflow identity skips the agent lookup and the handling-type changes,
                    // but is still recorded as HandlingEmployeeId below.
                    if (!ma.Equals(WORKFLOWGUID))
                    {
                        Agent agent = GetAgentFromEmployeeId(employeeId, ActionType.WorkItemTagged);
                        if (agent != null) //If we fail to find the agent, don't update anything
                        {
                            conversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                            conversation.UpdateProperty(PropertyName.AgentName, agent.Name);
                            conversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                            conversation.UpdateProperty(PropertyName.DateTagged, DateTime.Now.ToElasticsearchDateFormat());
                            // Sent and Junk map to a fixed ActionType and clear FailedRouteReason;
                            // any other folder name is stored as the handling type verbatim, and
                            // FailedRouteReason is left as it is.
                            if (folder.Equals(FolderNames.Sent.ToString()))
                            {
                                conversation.UpdateProperty(PropertyName.HandlingType, ActionType.Reply.ToString());
                                conversation.UpdateProperty(PropertyName.FailedRouteReason, string.Empty);
                            }
                            else if (folder.Equals(FolderNames.Junk.ToString()))
                            {
                                conversation.UpdateProperty(PropertyName.HandlingType, ActionType.Junk.ToString());
                                conversation.UpdateProperty(PropertyName.FailedRouteReason, string.Empty);
                            }
                            else
                            {
                                conversation.UpdateProperty(PropertyName.HandlingType, folder);
                            }
                        }
                    }
                    // Recorded whenever an employeeId is given, even when the agent lookup
                    // returned null and no agent fields were set.
                    conversation.UpdateProperty(PropertyName.HandlingEmployeeId, employeeId);
                }

                string deletedDrafts = string.Empty;

                // try to clear out any forwarding drafts
                if (folder == FolderNames.Sent.ToString())
                {
                    List<string> items = conversation.GetDrafts(conversation.GetProperty(properties, PropertyName.DraftId));
                    // The loop runs over a copy so that items can be changed through
                    // UpdateDraftRemove without breaking the enumeration.
                    foreach (string item in items.ToList())
                    {
                        MessageConversation draftConv = new MessageConversation(item, mMessageIndexController, mConfigProvider);
                        string type = draftConv.LoadProperty(PropertyName.Folder);

                        if (type == FolderNames.ForwardDraft.ToString())
                        {
                            // The separator goes only between entries, so forward drafts d1 (agent
                            // a1) and d2 (agent a2) give "d1:a1;d2:a2" with no leading semicolon.
                            if (deletedDrafts != string.Empty)
                            {
                                deletedDrafts += ";";
                            }

                            deletedDrafts += draftConv.ConversationId + ":" + draftConv.LoadProperty(PropertyName.LastAgentId);

                            Logger.Log(this, Level.Notify, "Deleting forward draft {0} for item {1} because we are rerouting", item, conversation.ConversationId);
                            // The draft reference is removed from the parent conversation before
                            // the draft conversation itself is deleted.
                            conversation.UpdateDraftRemove(item, items);
                            this.DeleteEmail(draftConv);
                        }
                    }
                }
                else if (folder == FolderNames.Junk.ToString())
                {
                    List<string> items = conversation.GetDrafts(conversation.GetProperty(properties, PropertyName.DraftId));
                    foreach (string item in items.ToList())
                    {
                        MessageConversation draftConv = new MessageConversation(item, mMessageIndexController, mConfigProvider);

                        // we only want to delete inactive drafts here.
                        string type = draftConv.LoadProperty(PropertyName.Folder);
                        if (type == FolderNames.InactiveDraft.ToString())
                        {
                            Logger.Log(this, Level.Notify, "Deleting inactive draft {0} for item {1} because we are junking", item, conversation.ConversationId);
                            conversation.UpdateDraftRemove(item, items);
                            this.DeleteEmail(draftConv);
                            // Unlike the Sent branch, this stops after the first inactive draft,
                            // and nothing is added to deletedDrafts.
                            break;
                        }
                    }
                }

                // Every tagging clears the pending-route flag and the routed, received and reached
                // timestamps, whatever folder is chosen.
                conversation.UpdateProperty(PropertyName.PendingRoute, "0");

                conversation.UpdateProperty(PropertyName.DateRouted, string.Empty);
                conversation.UpdateProperty(PropertyName.DateReceived, string.Empty);
                conversation.UpdateProperty(PropertyName.DateReached, string.Empty);

                conversation.UpdateProperty(PropertyName.Folder, folder);

                // This is the only commit point: if anything above throws, none of the staged
                // property changes are persisted.
                conversation.Update();

                Logger.Log(this, Level.Info, "TagFolder requested for ConversationId: {0}. Item was successfully tagged with folder {1}.",
                           conversation.ConversationId, folder);
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.OK, string.Format("Item {0} tagged with {1}! DeletedItems<<{2}>>", conversation.ConversationId, folder, deletedDrafts));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest, string.Format("Item {0} tagged with {1} fail!", conversation.ConversationId, folder));
            }
        }

        /// <summary>
        /// filePaths is decoded and then split on commas. Each path that exists is loaded as a
        /// message, and its linked resources that the FAQ HTML references are appended to the
        /// draft's resources. The draft is saved only if at least one resource was added. A failure
        /// on one path is logged and the loop moves on to the next.
        /// </summary>
        public void CopyResources(MessageConversation draftConversation, MessageConversation originalConversation, string faqHtml, string filePaths)
        {
            // Get just the file paths
            string[] paths = Util.DecodeFaqFilePath(filePaths).Split(',');
            // One RebexEmail instance is reused and reloaded for each path.
            IEmail faqEmail = new RebexEmail(mConfigProvider, mMessageIndexController);

            var draftFilePath = draftConversation.GetFilePath();
            Logger.Log(this, Level.Info, "EmailProvider: Copying Resources for {0}", draftFilePath);
            
            // The lock is named after the original conversation's file path, not the draft's, so
            // this work is serialised with other work keyed on the original conversation.
            var mutexName = Util.SanitizeFilePath(originalConversation.GetFilePath());
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
                {
                    // mMail is an instance field, so the draft is loaded into it only while the
                    // lock is held.
                    mMail.Load(draftFilePath, draftConversation.ConversationId);
                    bool needsSave = false;
                    try
                    {
                        foreach (string path in paths)
                        {
                            try
                            {
                                if (File.Exists(path))
                                {
                                    faqEmail.Load(path, false);

                                    if (faqEmail.MailMessage.Resources.Count > 0)
                                    {
                                        // Selection is a substring test of each resource's
                                        // ContentId.Id against faqHtml, so only resources the HTML
                                        // mentions are copied.
                                        foreach (LinkedResource resource in faqEmail.MailMessage.Resources.Where(resource => faqHtml.Contains(resource.ContentId.Id)))
                                        {
                                            needsSave = true;
                                            mMail.MailMessage.Resources.Add(resource);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        }
                        if (needsSave)
                        {
                            mMail.Save(draftFilePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {

                // Reached when AcquireAndAct reports failure within the configured timeout; the
                // copy is skipped and only logged.
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for CopyResources", mutexName);
            }
        }

        /// <summary>
        /// Resolves the employee's site and that site's email media server, then searches every
        /// .msg file below the reply-template folder, recursively, for a linked resource whose
        /// content ID equals faqId in angle brackets, so faqId "abc" matches "&lt;abc&gt;". Returns
        /// the first match, or null when there is no media server, no match, or directory
        /// enumeration fails.
        /// </summary>
        public LinkedResource GetFAQResource(string faqId, string employeeId)
        {
            IEmail faqEmail = new RebexEmail(mConfigProvider, mMessageIndexController);

            // These two calls sit outside the try blocks, so any exception they throw reaches the
            // caller.
            Guid employeeGuid = Util.ValidateEmployeeIdAsGuid(employeeId);
            Guid siteKey = GetSiteKeyFromEmployeeId(employeeGuid);

            EmailMediaServer mediaServer = mConfigProvider.GetEmailMediaServer(siteKey);
            if (mediaServer != null)
            {
                string basePath = mediaServer.ReplyTemplateLocation;

                // An empty ReplyTemplateLocation falls back to Templates/ReplyTemplates under the
                // install directory.
                if(string.IsNullOrEmpty(basePath))
                {
                    // Fallback to default location.
                    basePath = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "Templates", "ReplyTemplates");
                }
                
                try
                {
                    // This Any pass walks the directory tree once just to check that a .msg file
                    // exists; the foreach below walks it again.
                    if (Directory.EnumerateFiles(basePath, "*.*", SearchOption.AllDirectories).Any(fname => fname.EndsWith(".msg", StringComparison.OrdinalIgnoreCase)))
                    {
                        foreach (string f in Directory.EnumerateFiles(basePath, "*.*", SearchOption.AllDirectories).Where(fname => fname.EndsWith(".msg", StringComparison.OrdinalIgnoreCase)))
                        {
                            // Each template is loaded in its own try, so a file that fails to load
                            // is logged and skipped.
                            try
                            {
                                // Load the current reply templates
                                faqEmail.Load(f, false);

                                if (faqEmail.MailMessage.Resources.Count > 0)
                                {
                                    foreach (LinkedResource resource in faqEmail.MailMessage.Resources.Where(resource => resource.ContentId.ToString() == "<" + faqId + ">"))
                                    {
                                        return resource;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the Folder property while holding the conversation's mutex. Returns false both for
        /// items outside the inbox and when the lock times out, so a caller cannot tell these two
        /// cases apart.
        /// </summary>
        public bool IsInbox(string conversationId)
        {
            bool returnValue = false;
            var mutexName = Util.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
                {
                    MessageConversation conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                    returnValue = (conversation.LoadProperty(PropertyName.Folder) == FolderNames.Inbox.ToString());
                }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for IsInbox", mutexName);
            }
            return returnValue;
        }

        /// <summary>
        /// Under the conversation's mutex, moves the conversation to Handled when DateDraftSent is
        /// non-empty. Otherwise it moves it to FailedRoute with reason InboundMessageWithNoReply.
        /// The current folder is not checked first.
        /// </summary>
        public void TagInbox(string conversationId)
        {
            var mutexName = Util.GetMutexNameByConversationId(conversationId, mMessageIndexController, mConfigProvider);
            if (!MutexUtil.AcquireAndAct(mutexName, () =>
                {
                    MessageConversation conversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);
                    if (conversation.LoadProperty(PropertyName.DateDraftSent) != string.Empty)
                    {
                        Logger.Log(this, Level.Notify, "{0} has a sent draft, marking as handled", conversationId);
                        conversation.UpdateProperty(PropertyName.Folder, FolderNames.Handled.ToString());
                    }
                    else
                    {
                        Logger.Log(this, Level.Notify, "{0} has no sent draft, marking as failed route", conversationId);
                        conversation.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
                        conversation.UpdateProperty(PropertyName.FailedRouteReason, FailedRouteReason.InboundMessageWithNoReply.ToString());
                    }
                    conversation.Update();
                }, TimeSpan.FromSeconds(Utilities.GetMutexTimeoutSeconds())))
            {
                // When the lock times out, the conversation is left unchanged and only this error
                // is logged.
                Logger.Log(this, Level.Error, "EmailProvider: Unable to aquire access to {0} for HasSentDraft", mutexName);
            }
        }
    }
}
