/*
 * Migrates the message files under the storage path's Archive subdirectory through the base
 * migrator, then removes that directory and launches a separate case contact migration executable.
 * The base migrator pulls its work from GetMessages, which lists the archive newest first, and
 * calls the per-message Migrate override, which pauses for a configured delay after each message.
 * BackupChat overrides the backup location so that dated chats land in year and month folders
 * under an Archive folder of the base backup directory. Building an instance lowers the priority
 * of the whole current process.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using StorageService.ElasticsearchMigration.Properties;

namespace StorageService.ElasticsearchMigration.Migrator
{
    class ArchiveMigrator : MigratorBase
    {
        private const string ArchiveChatBackupDirName = "Archive";
        private readonly string mArchivePath;
        private readonly string mArchiveChatBackupDir;

        public ArchiveMigrator(string storagePath, Guid siteKey, MessageIndexController messageIndexController)
            : base(storagePath, siteKey, messageIndexController)
        {
            mArchivePath = Path.Combine(storagePath, ArchiveChatBackupDirName);
            // This applies to the entire current process, not just this migrator, and it takes
            // effect as soon as the object is constructed.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.BelowNormal;
            // mChatBackupDir comes from the base constructor, which has already run here.
            mArchiveChatBackupDir = Path.Combine(mChatBackupDir, ArchiveChatBackupDirName);
        }

        public override bool Migrate()
        {
            Logger.Log(this, Level.Critical, "Migration started for archive {0}", mArchivePath);

            // If the base pass fails, the method returns before the archive directory is inspected
            // or deleted.
            if (!base.Migrate())
            {
                Logger.Log(this, Level.Medium, "Migration incomplete for storage directory '{0}'", mStoragePath);
                return false;
            }

            // It is expected that archive will be migrated with case contact migration as well.
            // Migration is considered as complete only if delete of the archive directory succeeded.
            if (Directory.GetFiles(mArchivePath, MsgWildCard, SearchOption.AllDirectories).Length == 0)
            {
                // The delete is recursive, so any remaining files that do not match MsgWildCard
                // and all subfolders go with it.
                Directory.Delete(mArchivePath, true);
                Logger.Log(this, Level.Critical, "Archive {0} deleted", mArchivePath);

                // Start CaseContactMigration to migrate the archive case contacts to DB.
                DirectoryInfo applicationDirectory = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent;
                // If the base directory ends in a separator, such as C:\App\Bin\, GetParent gives
                // C:\App\Bin and Parent gives C:\App. The executable is then expected at
                // C:\App\CaseContactMigration.
                if (applicationDirectory != null && applicationDirectory.Exists)
                {
                    // The child process is not awaited and failures to start it are only logged,
                    // so the archive is reported finished either way.
                    StartProcess("Case Contact Migrator", Path.Combine(applicationDirectory.FullName, @"CaseContactMigration\StorageService.CaseContactMigration.exe"));
                }
            }
            else
            {
                Logger.Log(this, Level.Medium, "Cannot delete archive {0} because it is not empty", mArchivePath);
                return false;
            }

            Logger.Log(this, Level.Critical, "Migration finished for archive {0}", mArchivePath);
            return true;
        }

        /// <summary>
        /// The delay follows every message whether it succeeded or not. Thread.Sleep takes
        /// milliseconds, so the default setting of 1 pauses 1 ms.
        /// </summary>
        protected override bool Migrate(FileInfo message)
        {
            var result = base.Migrate(message);

            // put the migrator to sleep to let the system settle down
            Thread.Sleep(Settings.Default.MigrationDelay);

            return result;
        }

        protected override IEnumerable<FileInfo> GetMessages()
        {
            // OrderByDescending reads the whole directory tree before it yields the first file.
            DirectoryInfo messagesDir = new DirectoryInfo(mArchivePath);
            // Latest files first
            return messagesDir.EnumerateFiles(MsgWildCard, SearchOption.AllDirectories).OrderByDescending(f => f.LastWriteTime);
        }

        /// <summary>
        /// Undated chats go to the two-argument base overload. Dated ones go to Archive\year\month
        /// with unpadded invariant numbers, so March 2019 becomes Archive\2019\3. Any exception is
        /// logged and returned as false.
        /// </summary>
        protected override bool BackupChat(string path, MsgRecord chat)
        {
            try
            {
                string chatBackupDir;
                if (!chat.DateReceived.HasValue)
                {
                    BackupChat(chat.Id, path);
                    return true;
                }

                chatBackupDir = Path.Combine(mArchiveChatBackupDir, chat.DateReceived.Value.Year.ToString(CultureInfo.InvariantCulture), chat.DateReceived.Value.Month.ToString(CultureInfo.InvariantCulture));
                if (!Directory.Exists(chatBackupDir))
                {
                    Directory.CreateDirectory(chatBackupDir);
                }

                BackupChat(chat.Id, path, chatBackupDir);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Medium, "Exception occured while backing-up archive chat '{0}'. Exception message: '{1}", chat.Id, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The executable is launched hidden and without a window, and its priority is lowered. The
        /// Process handle is disposed at once without waiting for exit. Exceptions such as a
        /// missing file are logged and swallowed.
        /// </summary>
        private static void StartProcess(string name, string fileName)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = fileName,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true
            };
            Logger.Log(Level.Critical, "Starting the '{0}' with FileName = {1}", name, startInfo.FileName);
            try
            {
                using Process myProcess = Process.Start(startInfo);
                // Process.Start can return null when no new process was started, and then the
                // priority cannot be set.
                if (myProcess != null)
                {
                    myProcess.PriorityClass =
                        ProcessPriorityClass.BelowNormal;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Medium, ex);
            }
        }
    }
}
