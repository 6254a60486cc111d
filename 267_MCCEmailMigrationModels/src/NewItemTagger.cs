/*
 * Migrates exported email files into search storage. A background thread walks a replies folder
 * and then an originals folder. For each mail file with the expected extension it works out case
 * and ticket numbers, saves a renamed copy under a site, year and month folder, and inserts a
 * search record for it. The source file is then moved to a processed or a failed subfolder, and
 * the saved copy's attachments are indexed by tasks that are awaited once each folder is done.
 * IsRunning is set by StartTagging and cleared by StopTagging, and it is checked before each file,
 * so a stop takes effect between files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

using StorageService.ElasticsearchMigration.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using Util = jaltaRen.MCC.Server.Common.Util;

namespace MCCEmailMigration.Models
{
    public partial class NewItemTagger: IDisposable
    {
        #region Member variables
        /// <summary>
        /// Number of monthly indices the constructor counts when it derives mAliasCutoffDate: the
        /// current month plus the two before it.
        /// </summary>
        const int MaxNumberOfIndicesToKeepInSearchAlias = 3;
        readonly IConfigProvider mConfigProvider;
        /// <summary>
        /// Backing field for EmailMediaServer; filled on first read unless it is set from outside.
        /// </summary>
        EmailMediaServer mEmailMediaServer;
        readonly IMessageIndexController mMessageIndexController;
        /// <summary>
        /// Attachment-indexing tasks started by IndexAnyAttachmentsContent. AuditDir waits for
        /// every task in the list at the end of each folder pass, including tasks left from an
        /// earlier pass.
        /// </summary>
        readonly List<Task> mAttachmentTasks;

        /// <summary>
        /// Replies and Originals select the source folder in AuditDir. The two Processed names,
        /// through ToString, become the names of the subfolders that successfully tagged files are
        /// moved into.
        /// </summary>
        enum EmailItems
        {
            Replies = 0,
            Originals = 1,
            ProcessedReplies = 2,
            ProcessedOriginals = 3
        }

        #endregion
        
        #region Properties
        /// <summary>
        /// Read by AuditDir before each file; clearing it stops the loop before the next file, not
        /// in the middle of one.
        /// </summary>
        bool IsRunning { get; set; }
        string StoragePathToSave { get; set; }
        string ReplyItemsPath { get; set; }
        string OriginalItemsPath { get; set; }
        string CasePrefix { get; set; }
        string TicketPrefix { get; set; }
        Guid MediaServerIdForForwardingEmail { get; set; }

        public EmailMediaServer EmailMediaServer
        {
            get
            {
                // Looks the server up by MediaServerIdForForwardingEmail on first use. If the
                // lookup gives null or a server that is not an EmailMediaServer, the field stays
                // null and the lookup is repeated on the next read.
                return mEmailMediaServer ?? (mEmailMediaServer = MediaServerBase.GetByID(MediaServerIdForForwardingEmail) as EmailMediaServer);
            }

            set
            {
                mEmailMediaServer = value;
            }
        }
        #endregion

        public NewItemTagger (IConfigProvider configProvider, IMessageIndexController messageIndexController, Guid mediaServerIdForForwardingEmail,
            string storagePathToSave = @"C:\Program Files (x86)\Northwind Labs\ZENVAFEN\DataDirectory\SearchStorage", 
            string replyItemsPath = @"C:\Program Files (x86)\Northwind Labs\ZENVAFEN\DataDirectory\Replies",
            string originalItemsPath = @"C:\Program Files (x86)\Northwind Labs\ZENVAFEN\DataDirectory\Originals",
            string casePrefix = @"pfCase", string ticketPrefix = @"pfTicket")
        {
            mAttachmentTasks = new List<Task>();
            IsRunning = false;
            mConfigProvider = configProvider;
            mMessageIndexController = messageIndexController;
            StoragePathToSave = storagePathToSave;
            ReplyItemsPath = replyItemsPath; 
            OriginalItemsPath = originalItemsPath;
            CasePrefix = casePrefix;
            TicketPrefix = ticketPrefix;
            MediaServerIdForForwardingEmail = mediaServerIdForForwardingEmail;
            var dtNow = DateTime.UtcNow;
            // Truncates to midnight on day 1 of the current UTC month, then steps back
            // MaxNumberOfIndicesToKeepInSearchAlias - 1 months. If the constructor runs in month
            // 5, the cutoff is day 1 of month 3.
            dtNow = new DateTime(dtNow.Year, dtNow.Month, 1, 0, 0, 0, DateTimeKind.Utc);
            mAliasCutoffDate = dtNow.AddMonths(-MaxNumberOfIndicesToKeepInSearchAlias + 1);
        }

        #region Processing methods

        public void StartAuditThread()
        {
            Logger.Log(this, Level.Info, "Starting migration thread...");
            // A background thread does not keep the process alive, so if the process exits, the
            // migration ends wherever it is, even in the middle of a file.
            var thread = new Thread(StartTagging) { Name = "Email Migration Thread", IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Runs the whole migration synchronously on the calling thread; StartAuditThread calls it
        /// on a new thread.
        /// </summary>
        public void StartTagging()
        {
            // Without a storage root nothing is processed and IsRunning stays false.
            if (string.IsNullOrEmpty(StoragePathToSave))
            {
                Logger.Log(this, Level.Error, "Storage path is not assigned");
                return;
            }
            IsRunning = true;
            Audit();
        }

        /// <summary>
        /// Only clears the flag. The file being processed finishes, and AuditDir still waits for
        /// queued attachment tasks before returning.
        /// </summary>
        public void StopTagging()
        {
            Logger.Log(this, Level.Info, "Stopping to tag the Emails now...");
            IsRunning = false;
        }

        public void Dispose()
        {
            if (IsRunning)
                StopTagging();
        }

        void Audit()
        {
            // Replies are processed fully before originals. After StopTagging, the originals pass
            // still creates its subfolders but leaves at its first file.
            AuditDir(EmailItems.Replies);
            AuditDir(EmailItems.Originals);
        }

        void AuditDir(EmailItems itemsToProcess)
        {
            try
            {
                // Every value other than Replies selects the originals folder.
                var folderToProcess = itemsToProcess == EmailItems.Replies ? ReplyItemsPath : OriginalItemsPath;
                if (string.IsNullOrEmpty(folderToProcess))
                {
                    Logger.Log(this, Level.Warn, "Could not process any {0}: directory not specified...", itemsToProcess.ToString().ToLower());
                    return;
                }
                if (!Directory.Exists(folderToProcess))
                {
                    Logger.Log(this, Level.Info, "Did not process any {0}: directory does not exist ({1})...", itemsToProcess.ToString().ToLower(), folderToProcess);
                    return;
                }

                // Lists only top-level files, so the Processed and Failed subfolders created below
                // are not read again on a later run.
                var filesToProcess = Directory.GetFiles(folderToProcess);
                if (!filesToProcess.Any())
                {
                    Logger.Log(this, Level.Info, "Did not process any {0}: directory empty ({1})...", itemsToProcess.ToString().ToLower(), folderToProcess);
                    return;
                }

                Logger.Log(this, Level.Info, "{0} located in this folder will be processed: {1}", itemsToProcess.ToString(), folderToProcess);
                var folderForProcessedItems = Path.Combine(folderToProcess, itemsToProcess == EmailItems.Replies ? EmailItems.ProcessedReplies.ToString() : EmailItems.ProcessedOriginals.ToString());
                if (!Directory.Exists(folderForProcessedItems))
                    Directory.CreateDirectory(folderForProcessedItems);

                var folderForFailedItems = Path.Combine(folderToProcess, @"Failed");
                if (!Directory.Exists(folderForFailedItems))
                    Directory.CreateDirectory(folderForFailedItems);


                Logger.Log(this, Level.Info, "Starting to process {0}, processed items will be moved to the following folder: {1}", itemsToProcess.ToString().ToLower(), folderForProcessedItems);
                foreach (var itemToProcess in filesToProcess)
                {
                    // A file that was listed may have been removed since the listing was taken.
                    if (!File.Exists(itemToProcess))
                        continue;

                    if (!IsRunning)
                        break;

                    var extension = Path.GetExtension(itemToProcess);
                    // The extension is lower-cased before the comparison, so the value from
                    // HelperCommon.GetExtension must itself be lower case for any file to match.
                    if (extension == null || extension.ToLower() != HelperCommon.GetExtension()) continue;

                    // Tag returns false with an empty path when it stops before saving or throws.
                    // It returns false with a path when the copy was saved but TagFileForSearch
                    // did not index it.
                    var status = Tag(itemToProcess, itemsToProcess == EmailItems.Replies, out var newMailFilePath);
                    // The source is moved whatever the result, so a failed file is not retried on
                    // the next run unless it is moved back.
                    MoveFile(itemToProcess, status ? folderForProcessedItems : folderForFailedItems);
                    // Called even after a failed tag. It returns at once for an empty path and
                    // otherwise indexes the attachments of the saved copy.
                    IndexAnyAttachmentsContent(newMailFilePath);
                    // Pause between files, taken from the MigrationDelay setting.
                    Thread.Sleep(Settings.Default.MigrationDelay);
				}

                Logger.Log(this, Level.Info, "Waiting for completion of the tasks processing attachments contents...");
                // If any attachment task faulted, WaitAll throws an AggregateException, and the
                // catch below logs it in place of the completion message.
                Task.WaitAll(mAttachmentTasks.ToArray());
                Logger.Log(this, Level.Info, "Completed processing the {0}!", itemsToProcess.ToString().ToLower());
            }
            catch (Exception exception)
            {
                // An exception from directory access or listing ends the pass for this folder;
                // Audit still goes on to the next folder.
                Logger.Log(this, Level.Error, "Error processing: {0}", exception);
            }
        }

        /// <summary>
        /// Loads one mail file, assigns case and ticket numbers, saves a renamed copy under the
        /// storage root and inserts a search record for it. Returns true only when that insert
        /// succeeded.
        /// </summary>
        bool Tag(string filePath, bool isReplyItem, out string newMailFilePath)
        {
            try
            {
                IEmail email = new RebexEmail(mConfigProvider, mMessageIndexController);
                email.Load(filePath, false);
                var caseNumber = GetCaseNumber(email, filePath);
                // GetCaseNumber falls back to a generated code, so an empty value here comes only
                // from an exception inside it.
                if (caseNumber == string.Empty)
                {
                    Logger.Log(this, Level.Error, "Failed to tag email to migrate ({0})", filePath);
                    newMailFilePath = string.Empty;
                    return false;
                }
                var ticketNumber = GetTicketNumber(email, filePath);
                if (ticketNumber == string.Empty)
                {
                    Logger.Log(this, Level.Error, "Failed to tag email to migrate ({0})", filePath);
                    newMailFilePath = string.Empty;
                    return false;
                }

                // Only originals get a rewritten subject, and only when the forwarding server is
                // found and does not generate case and ticket numbers itself.
                if (!isReplyItem && EmailMediaServer != null && !EmailMediaServer.AutoCaseTicketNumberGeneration)
                    email.Subject = TicketHelper.ReplaceCaseAndTicketCodes(email.Subject, CasePrefix, caseNumber, TicketPrefix, ticketNumber);

                var dateReceived = GetDateReceived(email, filePath);
                // Each call logs in and syncs the site data again, and TagFileForSearch repeats it
                // for the same message. On any failure the message is not migrated.
                var siteKey = GetSiteKey().ToString();
                if (siteKey == Guid.Empty.ToString())
                {
                    Logger.Log(this, Level.Error, "Failed to get site key for email to migrate ({0})", filePath);
                    newMailFilePath = string.Empty;
                    return false;
                }
                // Layout is root, site key, year, then month without padding (3, not 03).
                // ReadDateCreatedFromMsgPath parses the last two folders back into a date, so both
                // depend on this layout. GetDateReceived always returns a value, so
                // GetValueOrDefault never falls to the default here.
                var storagePathToSave = Path.Combine(StoragePathToSave, siteKey, dateReceived.GetValueOrDefault().Year.ToString(), dateReceived.GetValueOrDefault().Month.ToString());
                if (!Directory.Exists(storagePathToSave))
                    Directory.CreateDirectory(storagePathToSave);
                // The new name is a six-character generated code plus the mail extension. Its base
                // name becomes the search record id and the conversation id for attachments.
                newMailFilePath = Path.Combine(storagePathToSave, $@"{TicketHelper.GetUniqueCode(6)}{HelperCommon.GetExtension()}");
                email.Save(newMailFilePath);
                // Keeps the date fallback of the saved copy equal to that of the source file.
                File.SetCreationTimeUtc(newMailFilePath, dateReceived.GetValueOrDefault());

                var folderName = GetFolderTag(email, filePath, isReplyItem);
                var isTagged = TagFileForSearch(newMailFilePath, email, caseNumber, ticketNumber, folderName);

                if (isTagged)
                    Logger.Log(this, Level.Info, "Successfully indexed migrated email with the following: [Case: {0}], [Ticket: {1}], [MediaServerIdForForwardingEmail: {2}], [FolderName: {3}], [File location: {4}]",
                        caseNumber, ticketNumber, MediaServerIdForForwardingEmail.ToString(), folderName, newMailFilePath);
                else
                    Logger.Log(this, Level.Info, "Could not index migrated email with the following: [Case: {0}], [Ticket: {1}], [MediaServerIdForForwardingEmail: {2}], [FolderName: {3}], [File location: {4}]",
                        caseNumber, ticketNumber, MediaServerIdForForwardingEmail.ToString(), folderName, newMailFilePath);
                // When indexing fails, the saved copy stays in storage and newMailFilePath keeps
                // its value, so the caller still indexes its attachments.
                return isTagged;
            }
            catch (Exception exception)
            {
                // Any exception, including one from loading or saving, yields false with an empty
                // path, so no attachment indexing follows.
                Logger.Log(this, Level.Info, "Could not migrate file. Following exception occured {0}", exception);
                newMailFilePath = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Tries the subject, then the file name, then a generated six-character code, so the
        /// result is empty only when an exception is caught.
        /// </summary>
        string GetCaseNumber(IEmail emailMessage, string filePath)
        {
            try
            {
                var inCaseNo = TicketHelper.ParseCaseNumber(CasePrefix, emailMessage.Subject);
                if (string.IsNullOrEmpty(inCaseNo))
                {
                    inCaseNo = ParseCaseNumberFromFileName(CasePrefix, Path.GetFileNameWithoutExtension(filePath));
                    if (string.IsNullOrEmpty(inCaseNo))
                        inCaseNo = TicketHelper.GetUniqueCode(6);
                }
                return inCaseNo;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Cannot get case number from email... Exception: {0}", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// The prefix goes into the pattern as is. The pattern needs a space, the prefix, a space,
        /// then the shortest text followed by a space and one more whitespace character. With
        /// prefix pfCase, the name "x pfCase 42  y" yields 42. IgnoreCase lets the prefix match in
        /// any case.
        /// </summary>
        static string ParseCaseNumberFromFileName(string casePrefix, string fileName)
        {
            string regex = "\\ " + casePrefix + @" (.*?) \s";
            Match match = Regex.Match(fileName ?? string.Empty, regex, RegexOptions.IgnoreCase);
            if (!match.Success) return string.Empty;
            return match.Groups[1].Value.Trim();
        }

        /// <summary>
        /// Reads only the file name; the subject is not consulted. Falls back to a generated
        /// six-character code, so an empty result means an exception was caught.
        /// </summary>
        string GetTicketNumber(IEmail emailMessage, string filePath)
        {
            try
            {
                var inTnNo = ParseTicketFromFileName(TicketPrefix, Path.GetFileNameWithoutExtension(filePath));
                if (string.IsNullOrEmpty(inTnNo))
                    inTnNo = TicketHelper.GetUniqueCode(6);
                return inTnNo;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Cannot get ticket number from email... Exception: {0}", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Needs a whitespace character and then a space before the prefix, then a space, the
        /// shortest text, and a whitespace character. With prefix pfTicket, "x  pfTicket 77 y" (two
        /// spaces before the prefix) yields 77, while a single space before the prefix does not
        /// match.
        /// </summary>
        static string ParseTicketFromFileName(string transactionPrefix, string fileName)
        {
            string regex = "\\s " + transactionPrefix + @" (.*?)\s";
            Match match = Regex.Match(fileName ?? String.Empty, regex, RegexOptions.IgnoreCase);
            if (!match.Success) return String.Empty;
            return match.Groups[1].Value.Trim();
        }

        /// <summary>
        /// Replies always go to Inbox. Originals whose subject or file name starts with JUNK ITEM
        /// go to Junk; this is checked first, so it wins over NO REPLY NEEDED, which gives Archive.
        /// Anything else is OpenWork. Both tests are case-sensitive.
        /// </summary>
        static string GetFolderTag(IEmail emailMessage, string filePath, bool isReplyItem)
        {
            if (isReplyItem)
                return FolderNames.Inbox.ToString();

            var fileName = Path.GetFileNameWithoutExtension(filePath);
            if (Regex.Match(emailMessage.Subject ?? String.Empty, @"^JUNK ITEM").Success || Regex.Match(fileName, @"^JUNK ITEM").Success)  
                return FolderNames.Junk.ToString();
			if (Regex.Match(emailMessage.Subject ?? String.Empty, @"^NO REPLY NEEDED").Success || Regex.Match(fileName, @"^NO REPLY NEEDED").Success)
                return FolderNames.Archive.ToString();

            return FolderNames.OpenWork.ToString();
		}

        /// <summary>
        /// Builds the search record from the saved copy and inserts it. Returns false when no site
        /// key can be obtained or the insert throws.
        /// </summary>
        bool TagFileForSearch(string filePath, IEmail email, string caseNumber, string ticketNumber, string category)
        {
            Logger.Log(this, Level.Debug, "Tagging {0} ...", email.Id);
            // Read again from the saved copy. If its date headers are empty, this falls back to
            // the creation time that Tag set to the same value.
            var dateReceived = GetDateReceived(email, filePath);
            var siteKey = GetSiteKey();
            if (siteKey == Guid.Empty)
            {
                Logger.Log(this, Level.Error, "Failed to get site key for {0}", filePath);
                return false;
            }
            // The record id is the generated base name of the saved file.
            var itemId = Path.GetFileNameWithoutExtension(filePath);
            // HTML is converted to plain text only when the message has no plain-text body.
            var bodyText = string.IsNullOrEmpty(email.BodyText) ? MailItem.GetPlainTextFromHtml(email.HtmlSource) : email.BodyText;

            // Address lists map address to display name: keys fill the address fields and values
            // fill the name fields, each joined with semicolons. CustomerText holds the last reply
            // only for the listed folders. Inbox, which GetFolderTag gives every reply, is not
            // among them, so replies get null.
            var item = new MsgRecord(itemId)
            {
                Subject = email.Subject,
                ToNames = string.Join(";", email.To.Select(t => t.Value)),
                To = string.Join(";", email.To.Select(t => t.Key)),
                FromName = string.Join(";", email.From.Select(t => t.Value)),
                From = string.Join(";", email.From.Select(t => t.Key)),
                CcNames = string.Join(";", email.Cc.Select(t => t.Value)),
                CcAddresses = string.Join(";", email.Cc.Select(t => t.Key)),
                BccNames = string.Join(";", email.Bcc.Select(t => t.Value)),
                BccAddresses = string.Join(";", email.Bcc.Select(t => t.Key)),
                Body = email.HtmlSource,
                BodyText = bodyText,
                Media = email.MediaType.ToString(),
                Case = caseNumber,
                Ticket = ticketNumber,
                SmtpId = MediaServerIdForForwardingEmail,
                IsMigrated = true,
                Folder = category,
                DateReceived = dateReceived,
                DateCreated = dateReceived,
                SiteKey = siteKey,
                CustomerText = string.IsNullOrWhiteSpace(category) || category == FolderNames.Sent.ToString() ||
                               category == FolderNames.global_Inbox.ToString() || category == FolderNames.All.ToString() ||
                               category == FolderNames.OpenWork.ToString() ||
                               category == FolderNames.Junk.ToString() || category == FolderNames.Archive.ToString()
                    ? Util.GetLastReplyInEmailPlainTextBody(bodyText)
                    : null
            };

            item.AddAttachments(email.MailMessage.Attachments);

            // The index name and the alias decision are both derived from DateCreated, which
            // equals the received date, and both are worked out before the insert.
            var messageIndexName = GetIndexName(item.DateCreated);
            var shouldRemoveAlias = ShouldRemoveAlias(messageIndexName, item.DateCreated);

            try
            {
                mMessageIndexController.Insert(item);
                // RemoveAlias swallows its own errors, so a failed alias change does not turn a
                // successful insert into false.
                if (shouldRemoveAlias)
                    RemoveAlias(messageIndexName);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Error, "Failed to index {0}: {1}", filePath, exception);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Logs in to the enterprise service, points the client context at it, syncs the site data
        /// and picks a site key from it. Any failure along the way is logged and gives Guid.Empty.
        /// </summary>
        internal static Guid GetSiteKey()
        {
            try
            {
                var loginStatus = Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress);
                if (loginStatus != jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                    throw new Exception("Could not connect to the ZENVAFEN Enterprise Service.");

                Logger.Log(Level.Debug, "Process logged in!");
                ClientContext.Configure(Common.EnterpriseIPAddress);

                var yourSiteDataSet = GetYourSiteDataSet();
                var siteKey = GetSiteKey(yourSiteDataSet);
                Logger.Log(Level.Info, "SiteKey is {0}", siteKey.ToString());
                return siteKey;
            }
            catch (Exception error)
            {
                Logger.Log(Level.Error, $"Error encountered in {System.Reflection.MethodBase.GetCurrentMethod().Name}: {error.Message}");
                return Guid.Empty;
            }
        }

        #region Private methods

        private static DSYourSite GetYourSiteDataSet()
        {
            try
            {
                Logger.Log(Level.Debug, "Retrieving DSYourSite");
                // The sync result's Data is the site data set; a null value is treated as an
                // error.
                var yourSite = ServiceFactory.Configuration.CreateEnterpriseConfigService().SyncYourSite().Data;
                if (yourSite == null)
                    throw new Exception("Could not get valid YourSite DataSet using the synchronization routine");

                // Marks every row in the data set as unchanged.
                yourSite.AcceptChanges();
                Logger.Log(Level.Debug, "Retrieved DSYourSite!");
                return yourSite;
            }
            catch (Exception error)
            {
                // Only the message of the caught exception is carried into the new one; GetSiteKey
                // catches it and returns Guid.Empty.
                throw new Exception($"An unexpected error occured while trying to get YourSite DataSet using the synchronization routine: {error.Message}");
            }
        }

        /// <summary>
        /// Prefers the site of the first email node. If that gives Guid.Empty, it falls through to
        /// the first site row, which throws when there is none.
        /// </summary>
        private static Guid GetSiteKey(DSYourSite yourSiteDataSet)
        {
            var siteKey = GetSiteKeyFromFirstEmailMediaServer(yourSiteDataSet);
            return siteKey != Guid.Empty ? siteKey : GetSiteKeyFromFirstSite(yourSiteDataSet);
        }

        private static Guid GetSiteKeyFromFirstEmailMediaServer(DSYourSite yourSiteDataSet)
        {
            var enterpriseConfigNodes = yourSiteDataSet.tblEnterpriseConfig_Node.Rows;
            if (enterpriseConfigNodes == null)
                Logger.Log(Level.Warn, "tblEnterpriseConfig_Node table didn't have any rows!");
            else
            {
                // Keeps non-null, non-historical rows whose node type is Email. When several email
                // nodes exist, the table's row order decides which site is used.
                var emailNodes = enterpriseConfigNodes.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>()
                                                                .Where(enterpriseConfigNode => enterpriseConfigNode != null && enterpriseConfigNode.FKNodeType == (int)jaltaRen.Lookup.NodeTypes.Email && !enterpriseConfigNode.IsHistorical)
                                                                .Where(e => !e.IsHistorical).ToList();

                if (emailNodes.Any())
                    return emailNodes.First().FKSite;
            }

            return Guid.Empty;
        }

        private static Guid GetSiteKeyFromFirstSite(DSYourSite yourSiteDataSet)
        {
            // Used only as a fallback. Throws when the table is null or has no non-null rows,
            // which the parameterless GetSiteKey turns into Guid.Empty.
            var enterpriseConfigSites = yourSiteDataSet.tblEnterpriseConfig_Site.Rows;
            if (enterpriseConfigSites != null)
            {
                var sites = enterpriseConfigSites.Cast<DSYourSite.tblEnterpriseConfig_SiteRow>()
                    .Where(enterpriseConfigSite => enterpriseConfigSite != null);

                if (sites.Any())
                    return sites.First().Pkey;
            }

            throw new Exception("tblEnterpriseConfig_Site table didn't have any rows!");
        }

        /// <summary>
        /// E-mail DateReceived
        /// if not available, falls back to the received date and then to the file creation datetime
        /// the date is returned in UTC
        /// </summary>
        private static DateTime? GetDateReceived(IEmail email, string filePath)
        {
            // Prefers the Date header, then the received date, then the file's creation time; a
            // header is skipped when it is null or equals DateTime.MinValue. The last branch
            // always yields a value, so the result is never null.
            return email.MailMessage.Date != null && email.MailMessage.Date.UniversalTime != DateTime.MinValue 
                ? (DateTime?)email.MailMessage.Date.UniversalTime 
                : (DateTime?)(email.MailMessage.ReceivedDate != null && email.MailMessage.ReceivedDate.UniversalTime != DateTime.MinValue ? email.MailMessage.ReceivedDate.UniversalTime : File.GetCreationTimeUtc(filePath));
        }

        /// <summary>
        /// Overwrites a file of the same name in the target folder. A failed move is logged and
        /// leaves the source in place, where the next run finds it again.
        /// </summary>
        private void MoveFile(string sourceFilePath, string targetDir)
        {
            try
            {
                var fileName = Path.GetFileName(sourceFilePath);
                if (string.IsNullOrEmpty(fileName))
                    return;

                var targetFilePath = Path.Combine(targetDir, fileName);
                if (File.Exists(targetFilePath))
                    File.Delete(targetFilePath);

                Logger.Log(this, Level.Info, "Moving processed email from '{0}' to '{1}'", sourceFilePath, targetDir);
				File.Move(sourceFilePath, targetFilePath);
                Logger.Log(this, Level.Debug, "Processed email moved from '{0}' to '{1}'", sourceFilePath, targetDir);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error moving the file: {0}", ex);
            }
        }

        void IndexAnyAttachmentsContent(string targetFilePath)
        {
            // Tag passes an empty path when it stopped before saving a copy.
            if (targetFilePath == string.Empty)
                return;

            try
            {
                var mailMessage = new MailMessage();
                mailMessage.Load(targetFilePath);
                // The conversation id is the saved file's base name, the same id TagFileForSearch
                // gave the search record.
                var msgConv = new MessageConversation(Path.GetFileNameWithoutExtension(targetFilePath), mMessageIndexController, string.Empty);
                // The date comes from the year and month folders of the saved path, not from the
                // message headers, so it is day 1 of the month the copy was filed under.
                var task = msgConv.UpdateAttachmentsContentAsync(mailMessage, ReadDateCreatedFromMsgPath(targetFilePath));
                mAttachmentTasks.Add(task);
                // Faults are logged here, and they also surface through Task.WaitAll in AuditDir.
                task.ContinueWith(t => { Logger.Log(this, Level.Error, "Exception '{0}' occured while indexing attachments of message '{1}'", t.Exception.InnerException.Message, msgConv.ConversationId); }, TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error moving the file: {0}", ex);
            }
        }

        /// <summary>
        /// Day 1, midnight UTC, of the month MaxNumberOfIndicesToKeepInSearchAlias - 1 months
        /// before the month in which this object was built; it stays fixed for the object's
        /// lifetime.
        /// </summary>
        private readonly DateTime mAliasCutoffDate;

        /// <summary>
        /// Expects the layout Tag builds: the parent folder is the month and the folder above it is
        /// the year. A path ending in Y, M, then the file name gives day 1 of month M of year Y in
        /// UTC. Non-numeric folder names make int.Parse throw, which IndexAnyAttachmentsContent
        /// catches.
        /// </summary>
        static DateTime ReadDateCreatedFromMsgPath(string msgPath)
        {
            var dir1 = Path.GetDirectoryName(msgPath);
            var dir2 = Path.GetDirectoryName(dir1);
            var monthOfCreation = int.Parse(Path.GetFileName(dir1));
            var yearOfCreation = int.Parse(Path.GetFileName(dir2));
            return new DateTime(yearOfCreation, monthOfCreation, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// Errors from removing the index from the search alias are discarded, so TagFileForSearch
        /// still reports success.
        /// </summary>
        void RemoveAlias(string index)
        {
            try
            {
                mMessageIndexController.RemoveIndexFromSearchAlias(index);
            }
            catch
            {
            }
        }
        #endregion

    }
}
