/*
 * Migrates the message files lying directly in the storage directory, using the shared base engine
 * and wrapping it with start and end log entries. Chats are backed up into the default chat backup
 * folder, and an exception there is logged and becomes a false result for that file.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace StorageService.ElasticsearchMigration.Migrator
{
    internal class RootMigrator : MigratorBase
    {
        #region Constructor

        public RootMigrator(string storagePath, Guid siteKey, MessageIndexController messageIndexController) : base(storagePath, siteKey, messageIndexController)
        {
        }

        #endregion Constructor

        #region IMigrator Overrides

        public override bool Migrate()
        {
            Logger.Log(this, Level.Info, "Migration started for storage directory {0}", mStoragePath);

            if (base.Migrate())
            {
                Logger.Log(this, Level.Info, "Migration finished for storage directory '{0}'", mStoragePath);
                return true;
            }

            Logger.Log(this, Level.Error, "Migration incomplete for storage directory '{0}'", mStoragePath);
            return false;
        }

        /// <summary>
        /// Only top-level files are taken, newest write time first. The site and backup subfolders
        /// under the storage path are skipped, so files already moved aren't picked up again.
        /// </summary>
        protected override IEnumerable<FileInfo> GetMessages()
        {
            return new DirectoryInfo(mStoragePath).EnumerateFiles(MsgWildCard, SearchOption.TopDirectoryOnly).OrderByDescending(f => f.LastWriteTime);
        }

        protected override bool BackupChat(string path, MsgRecord chat)
        {
            try
            {
                // Arguments go as (id, source), so the backup file is named after the chat's
                // record Id.
                BackupChat(chat.Id, path);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while backing-up chat '{0}' in directory '{1}'. Exception message: '{2}", chat.Id, mChatBackupDir, ex.Message);
                return false;
            }
        }

        #endregion IMigrator Overrides
    }
}
