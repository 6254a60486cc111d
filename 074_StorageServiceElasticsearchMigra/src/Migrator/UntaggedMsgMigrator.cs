/*
 * Imports message files that carry no migration tag from a separate directory tree, stamping each
 * with caller-supplied addresses and folder before indexing and filing it. From, To, Cc, Bcc and
 * Folder must be set before Migrate(). Migrate() refuses to run unless the storage and source
 * directories exist, From is set and at least one of To, Cc or Bcc is set. For each file it builds
 * the record from the mail content plus those values, indexes it through the base, rewrites the
 * file with the new addresses and then moves it into the dated site tree.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace StorageService.ElasticsearchMigration.Migrator
{
    internal class UntaggedMsgMigrator : MigratorBase
    {
        #region Properties

        /// <summary>
        /// Source root, scanned recursively for message files.
        /// </summary>
        private readonly string mUnTaggedMsgDir;

        public string From { get; set; }

        public string To { get; set; }

        public string Cc { get; set; }

        public string Bcc { get; set; }

        /// <summary>
        /// Folder written to the record; null or empty means Inbox.
        /// </summary>
        public string Folder { get; set; }

        #endregion Properties

        #region Constructor

        public UntaggedMsgMigrator(string storagePath, Guid siteKey, MessageIndexController messageIndexController, string unTaggedMsgDir) : base(storagePath, siteKey, messageIndexController)
        {
            mUnTaggedMsgDir = unTaggedMsgDir;
        }

        #endregion Constructor

        #region IMigrator Overrides

        /// <summary>
        /// Checks its preconditions before delegating to the base run; each failed check logs and
        /// returns false without touching any file.
        /// </summary>
        public override bool Migrate()
        {
            if (!Directory.Exists(mStoragePath))
            {
                Logger.Log(this, Level.Info, "Untagged message migration failed, storage directory {0} does not exist", mStoragePath);
                return false;
            }

            if (!Directory.Exists(mUnTaggedMsgDir))
            {
                Logger.Log(this, Level.Info, "Untagged message migration failed, directory {0} does not exist", mUnTaggedMsgDir);
                return false;
            }

            if (string.IsNullOrEmpty(From))
            {
                Logger.Log(this, Level.Info, "Untagged message migration failed, from address not specified");
                return false;
            }

            // Any one destination field is enough.
            if (string.IsNullOrEmpty(To) && string.IsNullOrEmpty(Cc) && string.IsNullOrEmpty(Bcc))
            {
                Logger.Log(this, Level.Info, "Untagged message migration failed, destination address (to, cc, or bcc) not specified");
                return false;
            }

            Logger.Log(this, Level.Info, "Untagged message migration from '{0}' to storage directory '{1}' started", mUnTaggedMsgDir, mStoragePath);

            if (base.Migrate())
            {
                Logger.Log(this, Level.Info, "Untagged message migration from '{0}' to storage directory '{1}' completed successfully", mUnTaggedMsgDir, mStoragePath);
                return true;
            }

            Logger.Log(this, Level.Info, "Untagged message migration from '{0}' to storage directory '{1}' incomplete", mUnTaggedMsgDir, mStoragePath);
            return false;
        }

        /// <summary>
        /// Replaces the base per-file step. The record is built from the file itself instead of by
        /// the reader, so no Media tag is needed, and the record's Id is the file name without
        /// extension.
        /// </summary>
        protected override bool Migrate(FileInfo msgFile)
        {
            var id = Path.GetFileNameWithoutExtension(msgFile.FullName);
            try
            {
                var mail = new MailMessage();
                mail.Load(msgFile.FullName);

                // Media is set to Email here, and Folder resolves to Inbox when none was given.
                var record = new MsgRecord(id)
                {
                    Body = mail.GetMessageBody(),
                    BodyText = mail.GetMessageBodyText(),
                    Subject = mail.Subject,
                    SiteKey = mSiteKey,
                    From = From,
                    Folder = string.IsNullOrEmpty(Folder) ? FolderNames.Inbox.ToString() : Folder,
                    DateModified = msgFile.LastWriteTime,
                    Media = MediaType.Email.ToString()
                };
                // Runs after the initializer because it needs the resolved Folder value.
                record.CustomerText = mail.GetMessageCustomerText(record.Folder);

                // Empty address fields are left at the record's defaults instead of being
                // overwritten.
                if (!string.IsNullOrEmpty(To))
                {
                    record.To = To;
                }

                if (!string.IsNullOrEmpty(Cc))
                {
                    record.CcAddresses = Cc;
                }

                if (!string.IsNullOrEmpty(Bcc))
                {
                    record.BccAddresses = Bcc;
                }

                // Dates come from the mail and the file; Move later relies on DateReceived being
                // set.
                record.SetDateReceivedAndDateCreated(mail, msgFile);
                IndexMsgRecord(record);

                // The file is rewritten in place with the supplied addresses before Move, so the
                // copy that lands in the site tree carries them. This happens after indexing, so a
                // save failure leaves the record indexed but the file unmoved.
                mail.From = From;
                mail.To = To;
                mail.CC = Cc;
                mail.Bcc = Bcc;
                mail.Save(msgFile.FullName, MailFormat.OutlookMsg);
                Logger.Log(this, Level.Info, "Message {0} file updated, from address set to {1}; to address set to {2}; cc address set to {3}; bcc address set to {4}", id, From, To, Cc, Bcc);

                if (record.Media == MediaType.Chat.ToString())
                {
                    return true;
                }
                return Move(msgFile.FullName, record);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to migrate untagged message '{0}'. Exception: {1}", id, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Recursive over all subfolders of the source root, newest write time first.
        /// </summary>
        protected override IEnumerable<FileInfo> GetMessages()
        {
            return new DirectoryInfo(mUnTaggedMsgDir).EnumerateFiles(MsgWildCard, SearchOption.AllDirectories).OrderByDescending(f => f.LastWriteTime);
        }

        protected override bool BackupChat(string path, MsgRecord chat)
        {
            // Not reached from this class, since its Migrate(FileInfo) never calls BackupChat.
            throw new NotSupportedException();
        }

        #endregion IMigrator Overrides
    }
}
