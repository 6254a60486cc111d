/*
 * Records agent feedback on indexed email conversations and prepares parts of email drafts. The
 * five feedback methods (UndoLike, Reuse, Dislike, Warn, LinkToTemplate) each read the
 * conversation's stored creation date from mMessageIndexController. Each then writes back a
 * partial record carrying that date plus the one changed field. Each catches and logs its own
 * exceptions, so callers never see a failure. The draft helpers resolve a reusable case for a
 * recipient and copy stored attachment text onto a draft through short-lived files. They also
 * build the quoted HTML header placed under a reply or forward, and put the original case prefix
 * back into an edited draft subject.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Client;
using jaltaRen.Storage.Common.Models;


namespace Elderix.RenvoVik.Services
{
    public partial class EmailService : MediaServiceBase, IEmailService
    {
        /// <summary>
        /// Undo like for email.
        /// </summary>
        /// <param name="conversationId">Conversation id.</param>
        /// <param name="approximateDateCreated">Approximate date created.</param>
        public void UndoLike(string conversationId, DateTime? approximateDateCreated)
        {
            // Any failure in the read, the count parse or the update is logged below and
            // swallowed, so the caller cannot tell whether the like was removed.
            try
            {
                // The like count and the creation date are read together; the date is sent back
                // unchanged with the update, and approximateDateCreated is handed only to the
                // read.
                var values = mMessageIndexController.Read(conversationId,
                                                          new PropertyName[]
                                                          {
                                                              PropertyName.Likes,
                                                              PropertyName.DateCreated
                                                          },
                                                          approximateDateCreated);

                string likes = values[PropertyName.Likes];
                // A missing or empty count counts as zero, and a non-numeric value makes int.Parse
                // throw into the catch. For example, "3" becomes 3 and is written back as 2.
                int l = string.IsNullOrEmpty(likes) ? 0 : int.Parse(likes);

                // The count never goes below zero: when it is already 0 (or was empty), nothing is
                // written at all.
                if (l > 0)
                {
                    --l;
                    // Only the id, the converted creation date and the new count are set on the
                    // record sent to the index.
                    mMessageIndexController.Update(new MsgRecord(conversationId)
                                                      {
                                                          DateCreated =
                                                              GetIndexedDateCreated(values[PropertyName.DateCreated]),
                                                      Likes = l
                                      }
                                  );
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error undoing like for conversation id {0}: {1}", conversationId, e);
            }
        }

        /// <summary>
        /// Reuse for email.
        /// </summary>
        /// <param name="conversationId">Conversation id.</param>
        /// <param name="approximateDateCreated">Approximate date created.</param>
        public void Reuse(string conversationId, DateTime? approximateDateCreated)
        {
            try
            {
                var values = mMessageIndexController.Read(conversationId,
                                                          new PropertyName[] {PropertyName.Reuses, PropertyName.DateCreated},
                                                          approximateDateCreated);

                string reuses = values[PropertyName.Reuses];
                // An empty or missing count starts at zero, so the first reuse stores 1; "5" is
                // written back as 6.
                int r = string.IsNullOrEmpty(reuses) ? 0 : int.Parse(reuses);

                // Unlike UndoLike, the update is always written, whatever the current count is.
                ++r;

                mMessageIndexController.Update(new MsgRecord(conversationId)
                                               {
                                                   DateCreated =
                                                       GetIndexedDateCreated(values[PropertyName.DateCreated]),
                                                   Reuses = r
                                               }
                                              );
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error reusing conversation id {0}: {1}", conversationId, e);
            }
        }

        /// <summary>
        /// Dislike for email.
        /// </summary>
        /// <param name="conversationId">Conversation id.</param>
        /// <param name="approximateDateCreated">Approximate date created.</param>
        public void Dislike(string conversationId, DateTime? approximateDateCreated)
        {
            try
            {
                // Only the creation date is needed here, because the update sets a flag rather
                // than changing a counter.
                var values = mMessageIndexController.Read(conversationId,
                                                          new PropertyName[] {PropertyName.DateCreated},
                                                          approximateDateCreated);

                // Suggestable is set to false with no count kept, so repeated dislikes write the
                // same value again.
                mMessageIndexController.Update(new MsgRecord(conversationId)
                                               {
                                                   DateCreated =
                                                       GetIndexedDateCreated(values[PropertyName.DateCreated]),
                                                  Suggestable = false
                                               }
                                              );
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error disliking conversation id {0}: {1}", conversationId, e);
            }
        }

        /// <summary>
        /// Warn for email.
        /// </summary>
        /// <param name="conversationId">Conversation id.</param>
        /// <param name="employeeId">Employee id of employee that is creating the warning.</param>
        /// <param name="warningReason">Warning reason.</param>
        /// <param name="approximateDateCreated">Approximate date created.</param>
        public void Warn(string conversationId, Guid employeeId, string warningReason, DateTime? approximateDateCreated)
        {
            try
            {
                // A null or empty reason ends the call silently: nothing is written and nothing is
                // logged.
                if (!string.IsNullOrEmpty(warningReason))
                {
                    // The employee is looked up without a conversation; if none is found, the
                    // warning is dropped without a log entry.
                    Employee employee = mConfiguration.GetEmployee(employeeId, null);
                    if (employee != null)
                    {
                        var values = mMessageIndexController.Read(conversationId,
                                                                  new PropertyName[] {PropertyName.DateCreated},
                                                                  approximateDateCreated);

                        // The last-warned time, author name and reason are single fields, so each
                        // new warning overwrites the previous one.
                        mMessageIndexController.Update(new MsgRecord(conversationId)
                                                       {
                                                           DateCreated =
                                                               GetIndexedDateCreated(values[PropertyName.DateCreated]),
                                                           DateLastWarned = DateTime.UtcNow,
                                                           LastWarnedBy = employee.Name,
                                                           LastWarningReason = warningReason
                                                       }
                                                      );
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error warning for conversation id {0}: {1}", conversationId, e);
            }
        }

        /// <summary>
        /// Link the reply to a template.
        /// </summary>
        /// <param name="conversationId">Conversation id.</param>
        /// <param name="templateId">Template id.</param>
        /// <param name="approximateDateCreated">Approximate date created.</param>
        public void LinkToTemplate(string conversationId, string templateId, DateTime? approximateDateCreated)
        {
            try
            {
                var values = mMessageIndexController.Read(conversationId,
                                                          new PropertyName[]
                                                          {
                                                              PropertyName.DateCreated
                                                          },
                                                          approximateDateCreated);

                // The templateId is passed through without any check, alongside the re-read
                // creation date.
                mMessageIndexController.Update(new MsgRecord(conversationId)
                                               {
                                                   DateCreated =
                                                       GetIndexedDateCreated(values[PropertyName.DateCreated]),
                                                   GlobalReplyTemplateId = templateId
                                               }
                                              );
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error adding link to template id {0} for conversation id {1}: {2}", templateId, conversationId, e);
            }
        }

        /// <summary>
        /// Resolves the Employee, passing the original conversation to the lookup, and then
        /// delegates to the overload that takes an Employee.
        /// </summary>
        public EmailUpdateModel CreateEmailDraft(Guid employeeGuid, ActionType actionType,
                                                 MessageConversation originalMessageConversation = null,
                                                 string from = null, string to = null, string subject = null,
                                                 string emailCase = null, DirectoryEntryModel directoryEntryModel = null,
                                                 bool originalCase = false)
        {
            Employee employee = mConfiguration.GetEmployee(employeeGuid, originalMessageConversation);
            return CreateEmailDraft(employee, actionType, originalMessageConversation, from, to, subject, emailCase,
                                    directoryEntryModel, originalCase);
        }

        /// <summary>
        /// Returns null when no case is found. It returns a model holding only the case number when
        /// the case has no usable conversation. Otherwise it returns a full preview.
        /// </summary>
        public EmailConversationModel GetReusableCase(string to, Guid employeeId)
        {
            EmailConversationModel model = null;

            // The site key derived from the employee sets the search window and, under site-based
            // security, limits the search.
            Guid siteKey = GetSiteKeyFromEmployeeId(employeeId);

            // Guid.Empty is passed instead of the site key whenever the enterprise does not use
            // site-based security.
            string caseNumber =
                mSearch.FindReusableCase(new [] {to}, GetMaxDaysToSearchBackForReusableOpenCase(siteKey),
                                         mEntityCache.GetDevice<Enterprise>
                                             ().UseSiteBasedSecurity
                                             ? siteKey
                                             : Guid.Empty);

            if (!string.IsNullOrWhiteSpace(caseNumber))
            {
                SearchResultsItem item = GetReusableEmailConversation(caseNumber, siteKey);
                // A missing item or a Mobile item falls back to the bare case-number model below,
                // rather than a preview.
                if ((item != null) && (item.Media != jaltaRen.Storage.Common.Models.MediaType.Mobile))
                {
                    // The preview is requested with the employee id as a string, an empty string
                    // and false.
                    model = GetPreview(item.Id, employeeId.ToString(), "", false);
                }
                else
                {
                    model = new EmailConversationModel
                            {
                                Case = caseNumber
                            };
                }
            }

            return model;
        }

        /// <summary>
        /// Parses with the current culture, so the stored string must match that culture's format.
        /// Empty or unparsable input returns null, and the update then carries a null creation
        /// date.
        /// </summary>
        private DateTime? GetIndexedDateCreated(string indexedDateCreatedString)
        {
            DateTime indexedDateCreated;
            if (!string.IsNullOrEmpty(indexedDateCreatedString) && DateTime.TryParse(indexedDateCreatedString,
                                                                                     CultureInfo.CurrentCulture,
                                                                                     DateTimeStyles.None,
                                                                                     out indexedDateCreated))
            {
                // A string without an offset parses with unspecified kind and is treated as local
                // time here; one with an offset or Z is parsed to local first. Both end as UTC.
                return indexedDateCreated.ToUniversalTime();
            }
            return null;
        }

        private void CopyElasticAttachments(MessageConversation originalMessageConversation, RebexEmail draftEmail)
        {
            // Attachments go to an Attachments folder under the storage path, which is created on
            // first use.
            string path = Path.Combine(mConfiguration.StoragePath, "Attachments");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            foreach (NestedAttachmentRecord attachment in originalMessageConversation.GetAttachments())
            {
                // Path.GetFileName drops any directory part of the name. A null name gives the
                // folder path itself, so CreateText throws and the error is logged.
                string tempFile = Path.Combine(path, Path.GetFileName(attachment.Name ?? string.Empty));
                try
                {
                    // Attachments whose content is empty or whitespace are skipped and are not
                    // added to the draft.
                    if (!string.IsNullOrWhiteSpace(attachment.Content))
                    {
                        // The content is written as text, with File.CreateText's UTF-8 encoding.
                        using (StreamWriter file = File.CreateText(tempFile))
                        {
                            file.Write(attachment.Content);
                        }

                        // The attachment is built from the file while it still exists, because the
                        // finally block deletes that file straight after.
                        draftEmail.MailMessage.Attachments.Add(new Rebex.Mail.Attachment(tempFile));
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Error copying elastic attachments: {0}", e);
                }
                finally
                {
                    // The file is deleted whether the copy worked or not. Two attachments with the
                    // same name therefore reuse one path in turn without clashing.
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);
                }
            }
        }

        /// <summary>
        /// Builds the HTML header block placed above the original body: an optional start marker
        /// and a signature div, then a rule, From, Date, To, Cc and Subject lines, and finally the
        /// body itself.
        /// </summary>
        private string GetHtmlBody(string draftId, IRebexEmail rebexEmail, ActionType actionType,
                                   string originalLastQueueId, string originalFromAddress, string originalFromName,
                                   string originalDateReceived, string originalMedia,
                                   IReadOnlyList<string> originalToAddresses, IReadOnlyList<string> originalToNames,
                                   IReadOnlyList<string> originalCcAddresses, IReadOnlyList<string> originalCcNames,
                                   string originalSubject, string originalBody, bool originalCase)
        {
            StringBuilder htmlString = new StringBuilder();

            // The start marker and token are written for every action type except Aian.
            if (actionType != ActionType.Aian)
            {
                htmlString.Append(@"<div id=""dralelio-start""></div>!$start$!");
            }

            if ((actionType == ActionType.Reply) || (actionType == ActionType.ReplyAll) ||
                (actionType == ActionType.Forward) || (actionType == ActionType.Aian))
            {
                // Add a div around the queue signature so that we'll be able to find these later
                // using CKEditor
                htmlString.AppendFormat(@"<div id=""queueSignature{0}"">", draftId);
                // Only Aian fills the signature div; for Reply, ReplyAll and Forward it stays
                // empty, with an id based on the draft id.
                if (actionType == ActionType.Aian)
                {
                    try
                    {
                        htmlString.Append(rebexEmail.GetSignature(originalLastQueueId, draftId, ""));
                    }
                    catch (Exception e)
                    {
                        // A signature failure is logged and the div is still closed below, so the
                        // markup stays balanced.
                        Logger.Log(this, Level.Error, "Error inserting queue signature: {0}", e);
                    }
                }

                htmlString.Append("</div>");
            }

            // The rule's style is written twice, once as style and once as data-mce-style, and the
            // two copies must be kept identical.
            htmlString.Append(@"<hr style=""border: 0;height: 0;border-top: 1px solid rgba(0, 0, 0, 0.1);");
            htmlString.Append(@"border-bottom: 1px solid rgba(255, 255, 255, 0.3);"" ");
            htmlString.Append(@"data-mce-style=""border: 0; height: 0; border-top: 1px solid rgba(0, 0, 0, 0.1); ");
            htmlString.Append(@"border-bottom: 1px solid rgba(255, 255, 255, 0.3);"">");

            // With no address only the name is shown; otherwise the address follows the name
            // inside HTML-escaped angle brackets.
            if (String.IsNullOrWhiteSpace(originalFromAddress))
            {
                htmlString.AppendFormat(@"<div><b>{0}:</b> {1} ", Properties.Resources.From, originalFromName);
            }
            else
            {
                htmlString.AppendFormat(@"<div><b>{0}:</b> {1} &lt;{2}&gt; ", Properties.Resources.From, originalFromName,
                                        originalFromAddress);
            }

            // Aian actions and original cases show the original received date; every other action
            // gets the literal !$dateReceived$! token.
            htmlString.AppendFormat("<br/><b>{0}:</b> {1}", Properties.Resources.Date,
                                    ((actionType == ActionType.Aian) || originalCase
                                         ? originalDateReceived
                                         : "!$dateReceived$!"));

            // The To label is written only when there is at least one To address.
            if (originalToAddresses.Any())
            {
                htmlString.AppendFormat("<br/><b>{0}:</b> ", Properties.Resources.To);
                // This media check is an exact, case-sensitive match, unlike the ignore-case check
                // used for the Subject line.
                if (originalMedia != jaltaRen.Storage.Common.Models.MediaType.Chat.ToString())
                {
                    // Only as many pairs as the shorter list are shown. For example, 3 addresses
                    // and 2 names give 2 entries, and the third address is dropped.
                    int toCount = originalToAddresses.Count < originalToNames.Count
                                      ? originalToAddresses.Count
                                      : originalToNames.Count;

                    for (int i = 0; i < toCount; i++)
                    {
                        if (string.IsNullOrWhiteSpace(originalToAddresses[i]))
                        {
                            htmlString.Append(originalToNames[i]);
                        }
                        else if (string.IsNullOrWhiteSpace(originalToNames[i]))
                        {
                            htmlString.AppendFormat("&lt;{0}&gt;", originalToAddresses[i]);
                        }
                        else
                        {
                            htmlString.AppendFormat("{0} &lt;{1}&gt;", originalToNames[i], originalToAddresses[i]);
                        }

                        // Entries are separated by "; " with no separator after the last one.
                        if (i != (toCount - 1))
                        {
                            htmlString.Append("; ");
                        }
                    }
                }
                else
                {
                    // For chat, the To line shows the DN of the last queue. If the id does not
                    // parse or the queue has no DN, the label is left with nothing after it.
                    Guid lastQueueId;
                    if (!string.IsNullOrEmpty(originalLastQueueId) && Guid.TryParse(originalLastQueueId, out lastQueueId))
                    {
                        ChatQueue chatQueue =
                            mConfiguration.GetQueueForMedia(lastQueueId, NodeTypes.ChatQueue) as
                                ChatQueue;
                        if ((chatQueue != null) && !string.IsNullOrEmpty(chatQueue.DN))
                        {
                            htmlString.Append(chatQueue.DN);
                        }
                    }
                }
            }

            // The Cc line appears only when the first Cc address is non-blank, and Any() guards
            // the index 0 access.
            if (originalCcAddresses.Any() && !string.IsNullOrWhiteSpace(originalCcAddresses[0]))
            {
                htmlString.AppendFormat("<br/><b>{0}:</b> ", Properties.Resources.Cc);

                // As with To, the shorter of the address and name lists sets how many Cc entries
                // are written.
                int ccCount = originalCcAddresses.Count < originalCcNames.Count
                                  ? originalCcAddresses.Count
                                  : originalCcNames.Count;

                for (int i = 0; i < ccCount; i++)
                {
                    if (string.IsNullOrWhiteSpace(originalCcAddresses[i]))
                    {
                        htmlString.Append(originalCcNames[i]);
                    }
                    else if (string.IsNullOrWhiteSpace(originalCcNames[i]))
                    {
                        htmlString.AppendFormat("&lt;{0}&gt;", originalCcAddresses[i]);
                    }
                    else
                    {
                        htmlString.AppendFormat("{0} &lt;{1}&gt;", originalCcNames[i], originalCcAddresses[i]);
                    }

                    if (i != (ccCount - 1))
                    {
                        htmlString.Append("; ");
                    }
                }
            }

            // The Subject line is added only for Email or Chat media, matched ignoring case; any
            // other media gets no subject line.
            if (string.Equals(originalMedia, jaltaRen.Storage.Common.Models.MediaType.Email.ToString(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(originalMedia, jaltaRen.Storage.Common.Models.MediaType.Chat.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                htmlString.AppendFormat("<br/><b>{0}:</b> ", Properties.Resources.Subject);
                htmlString.Append(originalSubject);
            }

            // The header div is closed before a line break and the original body, which is
            // appended unchanged.
            htmlString.Append("</div>");

            htmlString.Append("<br/>");
            htmlString.Append(originalBody);

            return htmlString.ToString();
        }

        /// <summary>
        /// Returns draftSubject unchanged unless an original case id is set, the subject lacks it,
        /// and the server has no automatic numbering but does have a prefix. Only when the original
        /// subject also holds that prefix is a new subject returned.
        /// </summary>
        private string GetValidatedDraftSubject(string draftId, string draftSubject, string originalCaseId,
                                                string originalDraftSubject, Guid siteKey)
        {
            if (!string.IsNullOrEmpty(originalCaseId))
            {
                // This is a plain substring test, so any occurrence of the id text anywhere in the
                // subject counts as present.
                if (!draftSubject.Contains(originalCaseId))
                {
                    EmailMediaServer emailMediaServer = GetEmailMediaServer(siteKey);
                    if ((emailMediaServer != null) && !emailMediaServer.AutoCaseTicketNumberGeneration &&
                        !String.IsNullOrWhiteSpace(emailMediaServer.CaseNumberPrefix))
                    {
                        string mccPrefix = emailMediaServer.CaseNumberPrefix;
                        // Everything from the current "[prefix: " onward is cut off, and only the
                        // text before it is kept.
                        int currentPrefixIndex = draftSubject.IndexOf(String.Format("[{0}: ", mccPrefix));
                        string currentSubjectWithoutPrefix = currentPrefixIndex < 0
                                                                 ? draftSubject
                                                                 : draftSubject.Substring(0, currentPrefixIndex);
                        int originalPrefixIndex = originalDraftSubject.IndexOf(String.Format("[{0}: ", mccPrefix));
                        if (originalPrefixIndex >= 0)
                        {
                            // Example with prefix C and id 7: draft "Re: Hello [C: 9]" and
                            // original "Hello [C: 7]" give "Re: Hello" plus " " plus "[C: 7]".
                            string origingalPrefixAndCaseID = originalDraftSubject.Substring(originalPrefixIndex);
                            string addedOriginalPrefixAndCaseID =
                                currentSubjectWithoutPrefix.Trim() + " " + origingalPrefixAndCaseID;
                            Logger.Log(this, Level.Warning, 
                                        "The subject of draft id {0} did NOT contain the original case id {1}: '{2}'. That original case id was RESTORED in the draft subject so it looks like this now: '{3}'.",
                                        draftId, originalCaseId, draftSubject, addedOriginalPrefixAndCaseID);

                            return addedOriginalPrefixAndCaseID;
                        }
                        else if (currentPrefixIndex >= 0)
                        {
                            Logger.Log(this, Level.Warning, 
                                        "The subject of draft id {0} contains a case id that is NOT the original case id {1}: '{2}'. However that original case id is missing in the original draft subject ('{3}'), so the draft subject was NOT MODIFIED (the new case id was preserved in the draft subject)...",
                                        draftId, originalCaseId, draftSubject, originalDraftSubject);
                        }
                        else
                        {
                            Logger.Log(this, Level.Warning, 
                                        "The subject of draft id {0} does NOT contain the original case id {1} (it does not contain ANY case information: '{2}'). However that original case id is ALSO missing in the original draft subject ('{3}'), so the draft subject was NOT MODIFIED.",
                                        draftId, originalCaseId, draftSubject, originalDraftSubject);
                        }
                    }
                }
            }

            return draftSubject;
        }
    }
}
