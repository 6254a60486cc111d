/*
 * Moves stored message files into a per-site directory tree and indexes them, as the shared engine
 * behind the concrete migrators. Migrate() asks the subclass for the files through GetMessages,
 * then handles each one through Migrate(FileInfo). That method reads the file into a record,
 * writes it to the search index via IndexMsgRecord, and then either moves it under
 * SiteKey/Year/Month or hands a chat message to the subclass's BackupChat. Attachment indexing
 * started during moves runs as background tasks kept in a shared list, and Migrate() waits for all
 * of them before returning its overall result.
 */
using Magnum.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using StorageService.ElasticsearchMigration.Reader;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace StorageService.ElasticsearchMigration.Migrator
{
    internal abstract class MigratorBase : IMigrator
    {
        #region Constants

        /// <summary>
        /// File pattern the subclasses pass to EnumerateFiles to pick up message files.
        /// </summary>
        protected const string MsgWildCard = "*.msg";

        /// <summary>
        /// Number of monthly indices kept in the search alias, counting the current month; the
        /// constructor turns it into mAliasCutoffDate.
        /// </summary>
        private const int MaxNumberOfIndicesToKeepInSearchAlias = 3;

        /// <summary>
        /// Subfolder of the storage path that receives chat messages instead of the dated site
        /// tree.
        /// </summary>
        private const string ChatBackupDirName = "OldChatMsgs";

        #endregion Constants

        #region Fields

        protected readonly string mStoragePath;

        protected readonly string mChatBackupDir;

        protected readonly Guid mSiteKey;

        private readonly MessageIndexController mMessageIndexController;

        /// <summary>
        /// storagePath/siteKey, the root of the Year/Month tree that Move writes into.
        /// </summary>
        private readonly string mSiteDirPath;

        private readonly MsgRecordReader mReader;

        /// <summary>
        /// Attachment-indexing tasks started by Move during a run; Migrate() waits on all of them
        /// before reporting.
        /// </summary>
        private readonly List<Task> mAttachmentTasks = new List<Task>();

        /// <summary>
        /// Start of the oldest month whose index stays in the search alias; records created earlier
        /// are candidates for alias removal.
        /// </summary>
        private readonly DateTime mAliasCutoffDate;

        #endregion Fields

        #region Constructor

        protected MigratorBase(string storagePath, Guid siteKey, MessageIndexController messageIndexController)
        {
            mStoragePath = storagePath;
            mSiteKey = siteKey;
            mMessageIndexController = messageIndexController;
            mReader = new MsgRecordReader(mSiteKey);
            mSiteDirPath = Path.Combine(storagePath, siteKey.ToString());

            var utcNow = DateTime.UtcNow;
            // Truncates now to midnight UTC on the first of the current month and steps back 3 - 1
            // = 2 months. With current month M, the cutoff is the first of M-2, so months M-2, M-1
            // and M keep their indices in the alias.
            mAliasCutoffDate = new DateTime(utcNow.Year, utcNow.Month, 1, 0, 0, 0, DateTimeKind.Utc).AddMonths(-(MaxNumberOfIndicesToKeepInSearchAlias - 1));

            mChatBackupDir = Path.Combine(storagePath, ChatBackupDirName);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Reset at the start of each base Migrate() run and set when reading or indexing a message
        /// throws. Callers can use it to tell exception failures from ordinary ones such as a
        /// missing tag.
        /// </summary>
        public bool HasFailedWithException { get; private set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Returns false if the file list can't be obtained and true at once for an empty list.
        /// Otherwise it processes every file and returns true only if each one succeeded.
        /// </summary>
        public virtual bool Migrate()
        {
            IEnumerable<FileInfo> messages;
            try
            {
                messages = GetMessages();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return false;
            }

            if (!messages.Any())
            {
                Logger.Log(this, Level.Info, "Storage directory {0} is empty, migration finished", mStoragePath);
                return true;
            }

            if (!Directory.Exists(mSiteDirPath))
            {
                Directory.CreateDirectory(mSiteDirPath);
            }

            var success = true;
            HasFailedWithException = false;

            // Files are taken in groups of 100 and handled one at a time. A failed file clears
            // success but doesn't stop the loop, so the rest are still attempted.
            messages.Batch(100).ForEach(batch =>
            {
                batch.ForEach(message =>
                    {
                        if (!Migrate(message))
                        {
                            success = false;
                        }
                    });
            });

            // Attachment indexing runs in the background from Move, so the run only ends once
            // those tasks finish. A faulted task makes WaitAll throw an AggregateException out of
            // this method instead of returning false.
            Task.WaitAll(mAttachmentTasks.ToArray());
            return success;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Reads the file into a record, indexes it, then places the file. Indexing happens before
        /// the file moves, so a record can be in the index while its file stays in place if the
        /// move fails.
        /// </summary>
        protected virtual bool Migrate(FileInfo message)
        {
            MsgRecord record;
            try
            {
                record = mReader.Read(message);
                // A null record means the reader found no Media tag; the file is left untouched
                // and counted as a failure.
                if (record != null)
                {
                    IndexMsgRecord(record);
                }
                else
                {
                    Logger.Log(this, Level.Error, "Did not migrate message '{0}' because the 'Media' tag was missing. This means the file was not indexed in DraleLio v7.x, so this is an invalid operation...", Path.GetFileNameWithoutExtension(message.FullName));
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to migrate message '{0}'. Exception: {1}", Path.GetFileNameWithoutExtension(message.FullName), ex.Message);
                // This is the only place the flag is set; a missing tag or a failed move returns
                // false without it.
                HasFailedWithException = true;
                return false;
            }

            // Anything whose Media isn't Chat goes into the dated site tree; chats go to the
            // backup directory through the subclass.
            if (record.Media != MediaType.Chat.ToString())
            {
                return Move(message.FullName, record);
            }

            if (!Directory.Exists(mChatBackupDir))
            {
                Directory.CreateDirectory(mChatBackupDir);
            }

            return BackupChat(message.FullName, record);
        }

        /// <summary>
        /// Backs up into the default chat backup directory under the storage path.
        /// </summary>
        protected void BackupChat(string id, string source)
        {
            BackupChat(id, source, mChatBackupDir);
        }

        protected void BackupChat(string id, string source, string backupDir)
        {
            // If backupDir/id.msg already exists, a leftover source is deleted rather than moved
            // again, so a rerun after a partial run doesn't fail on the existing file. Exceptions
            // from File.Move or File.Delete propagate to the caller.
            var destination = Path.Combine(backupDir, $"{id}.msg");
            if (File.Exists(destination))
            {
                if (File.Exists(source))
                {
                    Logger.Log(this, Level.Info, "Chat '{0}' already exists in backup directory '{1}'; deleting original at '{2}'", id, backupDir, source);
                    File.Delete(source);
                }
                else
                {
                    Logger.Log(this, Level.Info, "Chat '{0}' already moved to backup directory '{1}'", id, backupDir);
                }
                return;
            }

            File.Move(source, destination);
            Logger.Log(this, Level.Info, "Chat '{0}' backed up in '{1}'", id, backupDir);
        }

        #endregion Protected Methods

        /// <summary>
        /// Supplies the files for one run; an exception here makes Migrate() return false.
        /// </summary>
        protected abstract IEnumerable<FileInfo> GetMessages();

        /// <summary>
        /// Places a chat message after it is indexed and returns whether that succeeded.
        /// </summary>
        protected abstract bool BackupChat(string path, MsgRecord chat);

        /// <summary>
        /// Writes the record to its monthly index; the second Insert argument is true for every
        /// non-chat record.
        /// </summary>
        protected void IndexMsgRecord(MsgRecord record)
        {
            var index = GetIndexName(record.DateCreated);
            // Checked before Insert, so it reflects whether the index existed before this record
            // was written.
            var removeIndexFromAlias = ShouldRemoveAlias(index, record.DateCreated);

            mMessageIndexController.Insert(record, record.Media != MediaType.Chat.ToString());

            // An old month's index that didn't exist beforehand is taken out of the search alias;
            // a failure here is swallowed so it doesn't fail the message.
            if (removeIndexFromAlias)
            {
                try
                {
                    mMessageIndexController.RemoveIndexFromSearchAlias(index);
                }
                catch { }
            }
        }

        /// <summary>
        /// Migrates a message to directory "SiteKey/Year/Month"
        /// </summary>
        protected bool Move(string sourcePath, MsgRecord record)
        {
            // The target folder comes from DateReceived, so without it the file stays where it is
            // and the move counts as failed.
            if (!record.DateReceived.HasValue)
            {
                Logger.Log(this, Level.Error, "Cannot move message '{0}' to site directory because it does not have a DateReceived", record.Id);
                return false;
            }

            try
            {
                // Year and month are unpadded invariant-culture numbers; for example, a message
                // received in March lands in SiteKey/<year>/3.
                var dateDir = Path.Combine(mSiteDirPath, record.DateReceived.Value.Year.ToString(CultureInfo.InvariantCulture), record.DateReceived.Value.Month.ToString(CultureInfo.InvariantCulture));
                if (!Directory.Exists(dateDir))
                {
                    Directory.CreateDirectory(dateDir);
                }

                var destinationPath = Path.Combine(dateDir, $"{record.Id}.msg");
                // Handled like BackupChat: an existing destination counts as success and only a
                // leftover source is removed. Attachments are not indexed again in this case.
                if (File.Exists(destinationPath))
                {
                    if (File.Exists(sourcePath))
                    {
                        Logger.Log(this, Level.Info, "Message '{0}' already exists at '{1}'; deleting copy at '{2}'", record.Id, destinationPath, sourcePath);
                        File.Delete(sourcePath);
                    }
                    else
                    {
                        Logger.Log(this, Level.Info, "Message '{0}' already moved to directory '{1}'", record.Id, dateDir);
                    }
                    return true;
                }

                File.Move(sourcePath, destinationPath);
                Logger.Log(this, Level.Info, "Message '{0}' moved from '{1}' to '{2}'", record.Id, mStoragePath, dateDir);

                // Loads the file from its new location so attachment content can be indexed; only
                // files with indexable attachments start a background task.
                var mail = new Rebex.Mail.MailMessage();
                mail.Load(destinationPath);
                if (mail.HasIndexableAttachments())
                {
                    IndexAttachmentsContent(record, mail);
                }
                return true;
            }
            catch (Exception ex2)
            {
                // Any I/O or load error fails just this message without stopping the run.
                Logger.Log(this, Level.Error, "Exception occured while moving message '{0}'. Exception message: '{1}", record.Id, ex2.Message);
                return false;
            }
        }

        #region Private Methods

        /// <summary>
        /// Starts attachment-content indexing for the record and keeps the task so Migrate() can
        /// wait for it; nothing here awaits it.
        /// </summary>
        private void IndexAttachmentsContent(MsgRecord record, Rebex.Mail.MailMessage mail)
        {
            Task task = new MessageConversation(record.Id, mMessageIndexController, string.Empty).UpdateAttachmentsContentAsync(mail, record.DateCreated);
            mAttachmentTasks.Add(task);
        }

        private bool ShouldRemoveAlias(string index, DateTime? dateCreated)
        {
            // Removal is considered only for records created before the cutoff; records without a
            // date or in the kept months never leave the alias.
            if (!dateCreated.HasValue || dateCreated.Value >= mAliasCutoffDate)
            {
                return false;
            }

            try
            {
                // True only when the monthly index doesn't exist yet; if the existence check
                // throws, the alias is left alone.
                return !((IIndexMaintenanceClient)mMessageIndexController.Client).IndexExists(index);
            }
            catch
            {
                return false;
            }
        }

        private string GetIndexName(DateTime? dateCreated)
        {
            // Builds prefix_year_month with an unpadded month from DateCreated, falling back to
            // the current UTC year and month when the date is missing. For example, a record
            // created in March gives a name ending in _3.
            return $"{mMessageIndexController.IndexPrefix}_{(dateCreated.HasValue ? dateCreated.Value.Year : DateTime.UtcNow.Year)}_{(dateCreated.HasValue ? dateCreated.Value.Month : DateTime.UtcNow.Month)}";
        }

        #endregion Private Methods
    }
}
