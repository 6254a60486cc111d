using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using Util = jaltaRen.MCC.Server.Common.Util;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;

namespace jaltaRen.MCC.Server.Common
{
    /// <summary>
    /// Responsible to centralize and handle all smart files logic for messages
    /// </summary>
    public class MessageConversation : ConversationBase<IMessageIndexController, MsgRecord, PropertyName>
    {
        #region Fields
        /// <summary>
        /// Cached after the first successful build; both GetFilePath overloads return it unchanged
        /// from then on, so later changes to site key, date or archive path never take effect on
        /// this instance.
        /// </summary>
        private string mFilePath;
        private readonly string mStoragePath;
        #endregion Fields

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of <see cref="MessageConversation"/> class with the specified conversationId and the config provider.
        /// </summary>
        /// <param name="conversationId">The id of this conversation.</param>
        /// <param name="messageIndexController">The index controller to use to handle the conversation.</param>
        /// <param name="configProvider">The config provider to use for this conversation.</param>
        public MessageConversation(string conversationId, IMessageIndexController messageIndexController, IConfigProvider configProvider) : base(conversationId, messageIndexController)
        {
            mStoragePath = configProvider.StoragePath;
            mMediaIndexController = messageIndexController;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="MessageConversation"/> class with the specified conversationId and the storage path.
        /// </summary>
        /// <param name="conversationId">The id of this conversation.</param>
        /// <param name="messageIndexController">The index controller to use to handle the conversation.</param>
        /// <param name="storagePath">The storage path to use for this conversation.</param>
        public MessageConversation(string conversationId, IMessageIndexController messageIndexController, string storagePath) : base(conversationId, messageIndexController)
        {
            mStoragePath = storagePath;
            mMediaIndexController = messageIndexController;
        }

        /// <summary>
        /// Generates the storage file path of this conversation performing a file system search on generated file path.
        /// </summary>
        /// <param name="dateCreated">The hinted date created value to speed up the search performance.</param>
        /// <returns>The file path of this conversation.</returns>
        public string GetFilePath(DateTime? dateCreated = null)
        {
            //
            // If we already have the file path of this conversation, just return that so we avoid generating again
            //
            if (!string.IsNullOrEmpty(mFilePath))
                return mFilePath;

            // DateTime.MinValue is treated as "no hint" and dropped, so the index read searches
            // without a date instead of filtering on year one.
            if (dateCreated != null && dateCreated == DateTime.MinValue)
            {
                Logger.Log(this, Level.Info, "GetFilePath: the provided 'dateCreated' parameter is invalid and won't be used ({0}). Please provide a valid value to get an optimized result...", dateCreated.ToString());
                dateCreated = null;
            }

            var properties = new[] { PropertyName.SiteKey, PropertyName.ArchivePath, PropertyName.DateCreated, PropertyName.Type }.ToList();
            try
            {
                // The hinted date is only passed to the index read; the path itself is built from
                // the DateCreated stored in the index, parsed and converted to UTC.
                var properties_values = mMediaIndexController.Read(ConversationId, properties, dateCreated);
                // Missing or unparseable values fall back per field: an invalid site key becomes
                // Guid.Empty (flat layout under the storage root) and an invalid date becomes the
                // current UTC time.
                return GetFilePath(Guid.TryParse(properties_values[PropertyName.SiteKey], out var siteKey) ? siteKey : Guid.Empty, DateTime.TryParse(properties_values[PropertyName.DateCreated], out var dateCreatedParsed) ? dateCreatedParsed.ToUniversalTime() : DateTime.UtcNow, properties_values[PropertyName.ArchivePath]);
            }
            catch (Exception exception)
            {
                // Errors from the index read are logged and swallowed, and the method falls
                // through to the flat root path without caching anything beforehand.
                Logger.Log(this, exception);
            }

            //
            // Returns the file path in case of any error trying to read properties from index
            //
            var fallbackPath = GetFilePath(Guid.Empty, DateTime.UtcNow, string.Empty);
            mFilePath = null;
            return fallbackPath;
        }

        /// <summary>
        /// Generates the storage file path of this conversation
        /// </summary>
        /// <param name="siteKey">The site key that this conversation belongs to.</param>
        /// <param name="dateCreated">The created date of this conversation.</param>
        /// <param name="archivePath">The path where this conversation used to be archived.</param>
        /// <returns>The file path of this conversation.</returns>
        public string GetFilePath(Guid siteKey, DateTime dateCreated, string archivePath = null)
        {
            //
            // If we already have the file path of this conversation, just return that so we avoid generating again
            //
            if (!string.IsNullOrEmpty(mFilePath))
                return mFilePath;

            // Characters invalid in file names are collapsed to "_" per run, so "a/b:c" becomes
            // "a_b_c" before the extension is checked.
            var id = CleanFileName(ConversationId);
            var ext = HelperCommon.GetExtension();
            // The extension is appended only when missing, so an id already ending in it is not
            // doubled.
            if (!id.EndsWith(ext))
                id = id + ext;

            //
            // If this message was already archived, get the archived file path from index
            //
            if (!string.IsNullOrEmpty(archivePath))
            {
                // An archived message lives directly in its archive folder; site and date play no
                // part in that case.
                mFilePath = Path.Combine(archivePath, id);
                return mFilePath;
            }

            var root = mStoragePath;
            // Without a site key there is no per-site tree, so the file goes straight under the
            // storage root.
            if (siteKey == Guid.Empty)
            {
                mFilePath = Path.Combine(root, id);
                return mFilePath;
            }

            // A MinValue date would create a year-one folder; the current UTC date is used
            // instead.
            if (dateCreated == DateTime.MinValue)
                dateCreated = DateTime.UtcNow;
            var year = dateCreated.Year.ToString(CultureInfo.InvariantCulture);
            var month = dateCreated.Month.ToString(CultureInfo.InvariantCulture);

            // Layout is root/siteKey/year/month/id with unpadded invariant numbers, e.g. 2024 and
            // 3 give ".../2024/3/id".
            var path = Path.Combine(root, siteKey.ToString(), year, month, id);
            var directory = Path.GetDirectoryName(path);

            if (string.IsNullOrEmpty(directory))
            {
                mFilePath = Path.Combine(root, id);
                return mFilePath;
            }

            // A failed directory creation is only logged; the path is still cached and returned,
            // so a later write to it may fail.
            if (!Directory.Exists(directory))
            {
                try
                {
                    //
                    // Just to check if the folder is available to create folders
                    //
                    Directory.GetCreationTime(directory);
                    Directory.CreateDirectory(directory);
                }
                catch (Exception exception)
                {
                    Logger.Log(this, Level.Warning, "Error trying to access folder {0}: {1}", directory, exception.Message);
                }
            }

            mFilePath = path;
            return path;
        }

        /// <summary>
        /// Retrieves the value of an associative array item within a delimited text.
        /// Example: When temporaryField contains "MsgID:123456;MsgContentClassification:Welcome;PriorityLevel:High", the field MsgContentClassification has the value "Welcome".
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="temporaryField">The delimited text containing all values.</param>
        /// <returns></returns>
        public string GetTemporaryField(string fieldName, string temporaryField)
        {
            // Only an exact empty string short-circuits; a null value would throw on Split below.
            if (temporaryField == string.Empty)
                return string.Empty;

            // The first matching key wins, and a value containing ':' is cut at that colon, e.g.
            // "K:a:b" yields "a".
            var temporaryFields = temporaryField.Split(';').Select(field => field.Split(':')).Where(keyValue => keyValue[0] == fieldName);
            foreach (var keyValue in temporaryFields)
                return keyValue[1];
            return string.Empty;
        }

        /// <summary>
        /// Overwrites all of the properties of the temporary field. Takes an existing temporary field (delimited text) and overwrites field specified by fieldName with fieldValue.
        /// Example: existing temporary field contains "MsgID:123456;MsgContentClassification:Email_Template_,_Order_Confirmation;PriorityLevel:High". When UpdateTemporaryField("MsgContentClassification", "Welcome") is called, the temporary field becomes "MsgID:123456;MsgContentClassification:Welcome;PriorityLevel:High"
        /// </summary>
        /// <param name="fieldName">The name of the field to update.</param>
        /// <param name="fieldValue">The value to update the field to.</param>
        /// <param name="temporaryField">The full delimited text containing all the temporary fields, including the one to be updated.</param>
        /// <param name="dateCreated">The created date of this message.</param>
        public void UpdateTemporaryField(string fieldName, string fieldValue, string temporaryField, DateTime? dateCreated = null)
        {
            // A Temporary value already queued in this instance takes precedence over the caller's
            // copy, so repeated calls build on each other before commit.
            var existingTemporaryField = mPropertiesToUpdate.FirstOrDefault(p => p.Key == PropertyName.Temporary);
            if (existingTemporaryField.Key == PropertyName.Temporary && existingTemporaryField.Value != null)
                temporaryField = existingTemporaryField.Value;

            if (temporaryField == string.Empty)
            {
                // With nothing stored and nothing to add, the property is removed from the index
                // immediately rather than queued.
                if (fieldValue == string.Empty || fieldName == string.Empty)
                {
                    mMediaIndexController.Remove(ConversationId, PropertyName.Temporary, dateCreated);
                    return;
                }

                mPropertiesToUpdate.Add(new KeyValuePair<PropertyName, string>(PropertyName.Temporary, fieldName + ":" + fieldValue));
                return;
            }

            var indexToRemove = -1;
            var fieldPresent = false;
            var temporaryFieldItems = temporaryField.Split(';').ToList();
            for (var j = 0; j < temporaryFieldItems.Count(); j++)
            {
                // Only the first item with this key is changed; later duplicates are left as they
                // are.
                if (temporaryFieldItems[j].Split(':')[0] == fieldName)
                {
                    fieldPresent = true;
                    // A non-empty value replaces the item in place, keeping its position; an empty
                    // value marks it for removal.
                    if (fieldValue != string.Empty)
                    {
                        temporaryFieldItems[j] = fieldName + ":" + fieldValue;
                        break;
                    }

                    indexToRemove = j;
                    break;
                }
            }

            if (indexToRemove != -1)
                temporaryFieldItems.RemoveAt(indexToRemove);
            else if (!fieldPresent && fieldValue != string.Empty && fieldName != string.Empty)
                temporaryFieldItems.Add(fieldName + ":" + fieldValue);

            // When the last item is removed the property is deleted from the index at once; a
            // failure is logged and rethrown.
            if (temporaryFieldItems.Count == 0)
            {
                try
                {
                    mMediaIndexController.Remove(ConversationId, PropertyName.Temporary, dateCreated);
                }
                catch (Exception exception)
                {
                    Logger.Log(this, Level.Warning, "Exception occurred while removing properties of message '{0}': {1}", ConversationId, exception.Message);
                    throw;
                }
                if (existingTemporaryField.Key == PropertyName.Temporary)
                    mPropertiesToUpdate.Remove(existingTemporaryField);
                return;
            }

            var temporaryFieldSb = new StringBuilder();
            var temporaryFieldAppend = "";
            for (var j = 0; j < temporaryFieldItems.Count(); j++)
            {
                temporaryFieldSb.Append(temporaryFieldAppend);
                temporaryFieldAppend = ";";
                temporaryFieldSb.Append(temporaryFieldItems[j]);
            }

            // The earlier queued Temporary entry is replaced, so at most one is pending.
            if (existingTemporaryField.Key == PropertyName.Temporary)
                mPropertiesToUpdate.Remove(existingTemporaryField);
            mPropertiesToUpdate.Add(new KeyValuePair<PropertyName, string>(PropertyName.Temporary, temporaryFieldSb.ToString()));
        }

        /// <summary>
        /// Converts Draft IDs (comma delimited string) to Draft ID List and returns it.
        /// </summary>
        /// <param name="dateCreated">The created date of this message.</param>
        /// <returns>The list of draft IDs of this message.</returns>
        public List<string> GetDrafts(DateTime? dateCreated = null)
        {
            var draftIds = mMediaIndexController.Read(ConversationId, PropertyName.DraftId, dateCreated);
            return GetDrafts(draftIds);
        }

        /// <summary>
        /// Converts Draft IDs (comma delimited string) to Draft ID List and returns it.
        /// </summary>
        /// <param name="draftIds">The draftIds to perform conversion on.</param>
        /// <returns></returns>
        public List<string> GetDrafts(string draftIds)
        {
            // Whitespace-only input yields an empty list; otherwise items are kept as split, with
            // no trimming.
            if (!string.IsNullOrWhiteSpace(draftIds))
                return draftIds.Split(',').ToList();
            return new List<string>();
        }

        /// <summary>
        /// Updates a SentID property when a new sentId needs to be added.
        /// </summary>
        /// <param name="newSentId">The new sentId to add to the list of sentIds.</param>
        /// <param name="oldSentId">The other(s) sentId(s) are already there before the addition.</param>
        public void UpdateSentIdAdd(string newSentId, string oldSentId)
        {
            // Appends with a comma, e.g. "a" plus "b" gives "a,b"; the queued value replaces the
            // whole property, so oldSentId must be the full current list.
            if (oldSentId != string.Empty)
                oldSentId += ",";
            oldSentId += newSentId;
            mPropertiesToUpdate.Add(new KeyValuePair<PropertyName, string>(PropertyName.SentId, oldSentId));
        }

        /// <summary>
        /// Updates a DraftID when a new draftID needs to be added.
        /// </summary>
        /// <param name="newDraftID">The new draft ID to add to the list of draft IDs.</param>
        /// <param name="oldDraftId">The other(s) draft ID(s) are already there before the addition.</param>
        public void UpdateDraftAdd(string newDraftID, string oldDraftId)
        {
            // Same rule as sent ids: oldDraftId must hold the complete existing list or earlier
            // ids are lost.
            if (oldDraftId != string.Empty)
                oldDraftId += ",";
            oldDraftId += newDraftID;
            mPropertiesToUpdate.Add(new KeyValuePair<PropertyName, string>(PropertyName.DraftId, oldDraftId));
        }

        /// <summary>
        /// Removes the given DraftID if it is present in the draftIds.
        /// </summary>
        /// <param name="draftIdToRemove">The draft ID to remove.</param>
        /// <param name="dateCreated">The created date of this message.</param>
        public void UpdateDraftRemove(string draftIdToRemove, DateTime? dateCreated = null)
        {
            UpdateDraftRemove(draftIdToRemove, GetDrafts(dateCreated), dateCreated);
        }

        /// <summary>
        /// Removes the given DraftID if it is present in the draftIds.
        /// </summary>
        /// <param name="draftIdToRemove">The draft ID to remove.</param>
        /// <param name="draftIds">The list of draft IDs to remove from.</param>
        /// <param name="dateCreated">The created date of this message.</param>
        public void UpdateDraftRemove(string draftIdToRemove, List<string> draftIds, DateTime? dateCreated = null)
        {
            // Only the first occurrence is removed, and the list passed in is modified.
            if (draftIds.Contains(draftIdToRemove))
            {
                draftIds.Remove(draftIdToRemove);
            }

            var draftIdsSb = string.Empty;
            foreach (var draftId in draftIds)
            {
                if (draftIdsSb != string.Empty)
                    draftIdsSb += ",";
                draftIdsSb += draftId;
            }

            // An empty result removes the property from the index immediately instead of queuing
            // an empty value; failures are logged and rethrown.
            if (string.IsNullOrWhiteSpace(draftIdsSb))
            {
                try
                {
                    mMediaIndexController.Remove(ConversationId, Models.PropertyName.DraftId, dateCreated);
                }
                catch (Exception exception)
                {
                    Logger.Log(this, Level.Warning, "Exception occurred while removing properties of message '{0}': {1}", ConversationId, exception.Message);
                    throw;
                }
            }
            else
            {
                mPropertiesToUpdate.Add(new KeyValuePair<PropertyName, string>(PropertyName.DraftId, draftIdsSb));
            }
        }

        /// <summary>
        /// Throws FileNotFoundException when the resolved path does not exist, which may also be
        /// the fallback root path after an index error.
        /// </summary>
        public void ValidateFilePath()
        {
            //
            // Prepare file path...
            //
            var path = GetFilePath();
            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"Conversation file does not exist at '{path}'");
            }
        }

        /// <summary>
        /// Update all of the email properties if the email is being inserted/edited.
        /// </summary>
        /// <param name="email">IEmail object.</param>
        public void UpdateEmailProperties(IEmail email)
        {
            // An unparseable received date falls back to the current time, local or UTC as
            // DateTime.UtcNow provides it.
            if (!DateTime.TryParse(email.ReceivedDate, out var received))
            {
                received = DateTime.UtcNow;
            }

            UpdateEmailProperties(email, received);
        }

        /// <summary>
        /// Update all of the email properties if the email is being inserted/edited.
        /// </summary>
        /// <param name="email">IEmail object.</param>
        /// <param name="dateReceived">The email date received.</param>
        public void UpdateEmailProperties(IEmail email, DateTime dateReceived)
        {
            // HTML source comes first, then the HTML body, then plain text, so Body is never empty
            // when any of the three has content.
            var htmlContent = email.HtmlSource;
            if (string.IsNullOrEmpty(htmlContent))
            {
                htmlContent = email.BodyHtml;
                if (string.IsNullOrEmpty(htmlContent))
                {
                    htmlContent = email.BodyText;
                }
            }

            // Plain text is derived from the HTML only when no text body exists.
            var textContent = string.IsNullOrEmpty(email.BodyText) ? jaltaRen.Storage.Common.Models.MailItem.GetPlainTextFromHtml(htmlContent) : email.BodyText;

            // Email address has '@' symbol in it. toFormattedNames are html formatted name like "name <email@name.com>" which
            // doesn't have '@' symbol hence filtered out. For consistency purpose, where we converted ";" to "", we also need
            // to do the same over here. Hence the Linq and the removal of ";" (string.Replace(";", "")).
            var toFormattedNames = email.To.Where(t => t.Key.Contains("@")).Select(t => t.Value.Replace(";", ""));
            var toFormattedAddrs = email.To.Where(t => t.Key.Contains("@")).Select(t => t.Key.Replace(";", ""));

            // Any() is implied by Count()==1; the names and addresses are passed only when there
            // is exactly one recipient.
            var replyToCustomer = toFormattedAddrs.Any() && toFormattedAddrs.Count() == 1
                                      ? Util.GetLastReplyInEmailPlainTextBody(textContent, toFormattedNames.ToList()[0], toFormattedAddrs.ToList()[0])
                                      : Util.GetLastReplyInEmailPlainTextBody(textContent);


            // These are queued through UpdateProperty, not written, and take effect when the
            // record is next inserted or updated.
            this.UpdateProperty(PropertyName.Body, htmlContent);
            this.UpdateProperty(PropertyName.BodyText, textContent);
            this.UpdateProperty(PropertyName.CustomerText, replyToCustomer);
            this.UpdateProperty(PropertyName.Subject, email.Subject);
            this.UpdateProperty(PropertyName.ToNames, string.Join(";", toFormattedNames));
            this.UpdateProperty(PropertyName.To, string.Join(";", toFormattedAddrs));
            this.UpdateProperty(PropertyName.CcNames, string.Join(";", email.Cc.Select(t => t.Value.Replace(";", ""))));
            this.UpdateProperty(PropertyName.CcAddresses, string.Join(";", email.Cc.Select(t => t.Key.Replace(";", ""))));
            this.UpdateProperty(PropertyName.BccNames, string.Join(";", email.Bcc.Select(t => t.Value.Replace(";", ""))));
            this.UpdateProperty(PropertyName.BccAddresses, string.Join(";", email.Bcc.Select(t => t.Key.Replace(";", ""))));
            this.UpdateProperty(PropertyName.FromName, string.Join(";", email.From.Select(t => t.Value.Replace(";", ""))));
            this.UpdateProperty(PropertyName.From, string.Join(";", email.From.Select(t => t.Key.Replace(";", ""))));
            this.UpdateProperty(PropertyName.Media, email.MediaType.ToString());
            this.UpdateProperty(PropertyName.DateReceived, dateReceived.ToElasticsearchDateFormat());
        }

        /// <summary>
        /// Updates attachments content asynchronously.
        /// </summary>
        /// <param name="mailMessage">The mail message to get attachments.</param>
        /// <param name="dateCreated">The creation date of the message.</param>
        public async System.Threading.Tasks.Task UpdateAttachmentsContentAsync(MailMessage mailMessage, DateTime? dateCreated = null)
        {
            // Skips when the setting is off or no attachment qualifies for indexing.
            if (!Settings.Default.IndexAttachmentContent || !mailMessage.HasIndexableAttachments())
                return;
            try
            {
                // Failures inside the task are logged there and never reach the caller.
                await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // A new record carrying only the attachment content is sent, separate from the
                    // queued properties.
                    var mRecord = new MsgRecord(ConversationId) { DateCreated = dateCreated };
                    try
                    {
                        mRecord.AddAttachments(mailMessage.Attachments, true);
                        ((IIndexController<MsgRecord, Models.PropertyName>)mMediaIndexController).Update(mRecord);
                        Logger.Log(this, Level.Debug, "Successfully indexed content of attachments of message '{0}'", ConversationId);
                    }
                    catch (Exception exception)
                    {
                        Logger.Log(this, Level.Warning, "Exception '{0}' occured while indexing content of attachments of record '{1}'", exception.Message, ConversationId);
                    }
                });
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Warning, "Exception '{0}' occured while indexing content of attachments of record '{1}'", exception.Message, ConversationId);
            }
        }

        /// <summary>
        /// Get file attachments from the db property.
        /// </summary>
        /// <param name="dateCreated">The created date of this message.</param>
        /// <returns>The list of attachments of this message.</returns>
        public List<NestedAttachmentRecord> GetAttachments(DateTime? dateCreated = null)
        {
            try
            {
                var properties = new[] { AttachmentPropertyName.Attachments_Name, AttachmentPropertyName.Attachments_Size, AttachmentPropertyName.Attachments_Content };
                var attachmentRecords = Util.GetAttachmentListFromDictionary(mMediaIndexController.Read(ConversationId, properties, dateCreated));

                // When the file is gone, attachments are renamed for display: those with empty
                // content get the deleted marker extension, the rest get "txt".
                if (!File.Exists(GetFilePath(dateCreated))) // message deleted, attachment content is no longer present.
                {
                    foreach (var attachment in attachmentRecords)
                    {
                        RenameAttachment(attachmentRecords, attachment, attachment.Content == string.Empty ? Properties.Resources.deleted : "txt");
                    }
                }

                return attachmentRecords;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Warning, "Error getting attachments for {0}: {1}", ConversationId, exception);
            }
            return new List<NestedAttachmentRecord>();
        }

        /// <summary>
        /// The number of attachments the index records for this message.
        /// </summary>
        public int GetAttachmentCount(DateTime? dateCreated = null) => GetAttachments(dateCreated).Count;

        /// <summary>
        /// The attachment at a 1-based position, as the senders count them: its name, which is also the name of its
        /// file in the interaction's attachment folder (AddAttachment records it so).
        /// </summary>
        public Attachment GetAttachmentInfo(int index, DateTime? dateCreated = null)
        {
            var record = GetAttachments(dateCreated)[index - 1];
            return new Attachment { Name = record.Name, GuidName = record.Name };
        }

        /// <summary>
        /// Records a file copied into the interaction's attachment folder as one more attachment of this message.
        /// </summary>
        public void AddAttachment(string name, string filePath)
        {
            var record = new MsgRecord(ConversationId);
            record.SetPropertyValues(LoadAllProperties());
            record.Attachments = GetAttachments();
            record.Attachments.Add(new NestedAttachmentRecord(name, string.Empty, new FileInfo(filePath).Length));
            Update(record);
        }

        /// <summary>
        /// The node type of the conversation's medium (its Media property): chat for a chat, e-mail otherwise.
        /// </summary>
        public jaltaRen.Lookup.NodeTypes LoadNodeTypeFromConvoId()
        {
            return Enum.TryParse(LoadProperty(PropertyName.Media), out MediaType media) && media == MediaType.Chat ? jaltaRen.Lookup.NodeTypes.Chat : jaltaRen.Lookup.NodeTypes.Email;
        }

        /// <summary>
        /// When the conversation started (its creation date); null when the index has none.
        /// </summary>
        public DateTime? LoadStartDate()
        {
            return DateTime.TryParse(LoadProperty(PropertyName.DateCreated), out var dateCreated) ? dateCreated : (DateTime?)null;
        }

        /// <summary>
        /// One attachment of a message: its name, and the name of its file in the interaction's attachment folder.
        /// </summary>
        public class Attachment
        {
            public string Name { get; set; }

            public string GuidName { get; set; }
        }

        /// <summary>
        /// Deletes the saved attachment in the processed file.
        /// </summary>
        public void DeleteAttachments()
        {
            // Re-inserts the record built from the current index values; attachments are left out
            // unless LoadAllProperties returns them.
            var extRecord = new MsgRecord(ConversationId);
            //
            // get current record from index
            //
            extRecord.SetPropertyValues(LoadAllProperties());

            try
            {
                mMediaIndexController.Insert(extRecord, true);
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Warning, "Exception {0} occured while deleting indexed attachments of record '{1}'", exception.Message, ConversationId);
            }
        }

        /// <summary>
        /// Delete this conversation from the Archive Db and notify the processor.
        /// </summary>
        public void Delete()
        {
            //
            // Delete the file from the file system
            //
            var filePath = GetFilePath();
            // If the file is missing, nothing is deleted, not even the index record.
            if (File.Exists(filePath))
            {
                Logger.Log(this, Level.Debug, "Deleting file {0}", filePath);
                // The file and the index record are deleted together under a named mutex keyed by
                // the sanitized path, so another process cannot touch the file in between.
                if (!MutexUtil.AcquireAndAct(Util.SanitizeFilePath(filePath), () =>
                {
                    File.Delete(filePath);
                    Logger.Log(this, Level.Debug, "Deleted {0}", filePath);
                    //
                    // Delete the parent record and all its child records from the index
                    //
                    mMediaIndexController.Delete(ConversationId);
                    Logger.Log(this, Level.Debug, "Deleted record {0} from the index", ConversationId);
                }
                , Settings.Default.StorageCommonMutexTimeout)) //thread must wait w/o idfiniteTimeout, in the new multi-app server environment
                {
                    // On timeout neither the file nor the index record is deleted; this is only
                    // logged.
                    Logger.Log(this, Level.Info, "Unable to aquire access to {0} for delete", filePath);
                }
            }
        }

        /// <summary>
        /// Returns true when the current folder indicates this is the latest copy we have.
        /// Otherwise the conversation file is a deliberate copy and should not get updated, 
        /// such as a reply (outbound msg being created, and a duplicate inbound one might exist in the archive db)
        /// </summary>
        /// <param name="folder">A valid FolderName (see <see cref="FolderNames"/>)</param>
        /// <returns>True if the current folder indicates this is latest copy we have, else false.</returns>
        public bool IsProcessedOriginal(string folder)
        {
            // Null or empty folder counts as a copy, not the original.
            if (!string.IsNullOrEmpty(folder))
            {
                return folder == FolderNames.Inbox.ToString() ||
                        folder == FolderNames.Outbox.ToString() ||
                        folder == FolderNames.Sent.ToString() ||
                        folder == FolderNames.Draft.ToString() ||
                        folder == FolderNames.DeletedEmail.ToString();
            }
            return false;
        }

        /// <summary>
        /// Inserts the record for a conversationId.
        /// After this, the record cannot be inserted again for this conversationId
        /// </summary>
        /// <param name="mailMessage">The mail message to insert</param>
        /// <param name="delayedCommit">Whether to perform a delayed commit for this insert</param>
        public void Insert(MailMessage mailMessage, bool delayedCommit = true)
        {
            // Attachments are added from the mail with false, unlike the attachment-content path,
            // which passes true.
            var record = InitRecord();
            record.AddAttachments(mailMessage.Attachments, false);
            base.Insert(record, delayedCommit);
        }

        /// <summary>
        /// Updates the record for a conversationId.
        /// Use sparingly, as repeated updates may affect the performance
        /// </summary>
        /// <param name="mailMessage">The mail message to update</param>
        public void UpdateAttachments(MailMessage mailMessage)
        {
            // Empty queued values are dropped first so they do not overwrite stored values.
            RemoveNullOrEmptyProperties();
            var record = InitRecord();
            record.AddAttachments(mailMessage.Attachments, false);
            Update(record);
        }

        #endregion Public Methods

        #region Protected Methods 

        protected override MsgRecord InitRecord()
        {
            var extRecord = new MsgRecord(ConversationId);
            //
            // get new record to update index
            //
            extRecord.SetPropertyValues(mPropertiesToUpdate.FindAll(s => !CollectionUtil.IsNullOrEmpty(s.Value)));
            return extRecord;
        }

        #endregion Protected Methods

        #region Private Methods

        private static string CleanFileName(string name)
        {
            // The character class is escaped so characters such as ']' or '\' in the invalid set
            // cannot break the pattern.
            var regexSearch = new string(Path.GetInvalidFileNameChars());
            var r = new Regex($"[{Regex.Escape(regexSearch)}]+");
            return r.Replace(name, "_");
        }

        private static void RenameAttachment(List<NestedAttachmentRecord> attachmentRecords, NestedAttachmentRecord nestedAttachmentRecord, string newExtension)
        {
            // Returns at once if the name already ends with this extension, so the rename is not
            // applied twice.
            if (nestedAttachmentRecord.Name.EndsWith("." + newExtension))
                return;
            var counter = 1;
            var newAttachmentName = nestedAttachmentRecord.Name + "." + newExtension;
            // Numbers the name until it is unique in the list, e.g. "a.pdf.txt" taken gives
            // "a.pdf(1).txt", then "a.pdf(2).txt".
            while (attachmentRecords.Exists(a => a.Name == newAttachmentName))
            {
                newAttachmentName = nestedAttachmentRecord.Name + "(" + counter + ")." + newExtension;
                counter++;
            }
            nestedAttachmentRecord.Name = newAttachmentName;
        }

        #endregion Private Methods
    }
}
