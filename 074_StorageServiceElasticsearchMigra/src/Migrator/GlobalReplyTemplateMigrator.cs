/*
 * Moves global reply templates from file folders into an Elasticsearch reply-template index, using
 * a staging folder in between. When the staging folder is missing and the index does not exist,
 * Migrate copies .msg files and then .txt files from the Email, Chat and Sms source roots into
 * staging, rebuilding each path as media\tag folders. It then walks the staging tree and turns
 * each file into a ReplyTemplateRecord: the name becomes the customer text, the folders become
 * tags, and the dates come from the original source file. Records that a count search already
 * finds are skipped, the rest are inserted, and each staged file is deleted once it is indexed or
 * found. Files that fail stay staged, so a later run that finds the staging folder skips copying
 * and retries only those; empty staging folders are removed at the end.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.MCC.Server.Common.Util;
using jaltaRen.Storage.Common.Models;

using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;

using Rebex.Mail;
using Magnum.Linq;
using jaltaRen.Framework.Common.Collections;

namespace StorageService.ElasticsearchMigration.Migrator
{
    #region GlobalReplyTemplateMigrator

    /// <summary>
    /// Migrate is the entry point; every other method is a step it drives, and all of them share
    /// the staging root and source root lists set in the constructor.
    /// </summary>
    internal class GlobalReplyTemplateMigrator : IMigrator
    {
        /// <summary>
        /// Progress and skipped files are logged under LoggingToken, and errors under the separate
        /// ErrorLoggingToken.
        /// </summary>
        private readonly Token LoggingToken = new Token("ReplyTemplateMigrator");
        private readonly Token ErrorLoggingToken = new Token("ReplyTemplateMigratorError");

        /// <summary>
        /// The extensions are compared case-insensitively with FileInfo.Extension, while the
        /// wildcards drive directory enumeration and select which pass, msg or txt, is running.
        /// </summary>
        private const string MsgExtension = ".msg";
        private const string MsgWildCard = "*.msg";
        private const string TxtExtension = ".txt";
        private const string TxtWildCard = "*.txt";

        /// <summary>
        /// Staging root. Files are copied here as &lt;root&gt;\&lt;media&gt;\&lt;tag
        /// folders&gt;\&lt;name&gt;, and whether it exists on entry decides if a run copies again
        /// or only retries what was left.
        /// </summary>
        private readonly string mReplyTemplatesToMigratePath;
        /// <summary>
        /// A root may appear in more than one of these lists. Copying handles it once, under the
        /// first of Email, Chat and Sms that lists it, while the original-file lookup searches only
        /// the list for the file's media.
        /// </summary>
        private readonly List<string> mEmailReplyTemplatesPaths;
        private readonly List<string> mChatReplyTemplatesPaths;
        private readonly List<string> mSmsReplyTemplatesPaths;
        /// <summary>
        /// Its client answers the index-exists check, and Insert writes each record.
        /// </summary>
        private readonly ReplyTemplateIndexController mReplyTemplateIndexController;
        /// <summary>
        /// Used only to count indexed records matching a template's name, media and tags before it
        /// is inserted.
        /// </summary>
        private readonly ISearch mSearch;

        public bool HasFailedWithException { get; private set; }


        /// <summary>
        /// Only stores the paths and services; no folder or index is touched until Migrate runs.
        /// </summary>
        public GlobalReplyTemplateMigrator(string replyTemplatesToMigratePath,
            List<string> emailReplyTemplatesPaths, List<string> chatReplyTemplatesPaths, List<string> smsReplyTemplatesPaths, ReplyTemplateIndexController replyTemplateIndexController, ISearch search)
        {
            mReplyTemplateIndexController = replyTemplateIndexController;
            mReplyTemplatesToMigratePath = replyTemplatesToMigratePath;
            mEmailReplyTemplatesPaths = emailReplyTemplatesPaths;
            mChatReplyTemplatesPaths = chatReplyTemplatesPaths;
            mSmsReplyTemplatesPaths = smsReplyTemplatesPaths;
            mSearch = search;
            HasFailedWithException = false;
        }

        /// <summary>
        /// Returns true when every staged msg and txt file was indexed (or found already indexed)
        /// and deleted, or when nothing is copied because the index already exists. Returns false
        /// when copying fails, when the staging folder cannot be created, or when any staged file
        /// remains.
        /// </summary>
        public bool Migrate()
        {
            try
            {
                // A missing staging folder means a fresh start. An existing one means an earlier
                // run left files behind, and only those are processed now.
                if (!Directory.Exists(mReplyTemplatesToMigratePath))
                {
                    // DoesReplyTemplateIndexExists also returns true when the check itself throws,
                    // so a failure to reach the index also ends the run as a success without
                    // copying.
                    if (DoesReplyTemplateIndexExists())
                    {
                        Logger.Log(Level.Info, LoggingToken, "The Reply Template index already exists in Elasticsearch. No more template files can be migrated...");
                        return true;
                    }
                    // The copy helpers and the index check catch their own exceptions, so the
                    // IOException handler below mainly covers this call.
                    Directory.CreateDirectory(mReplyTemplatesToMigratePath);
                    // .msg files are copied before .txt files. If the first call fails, the second
                    // is not run, and the staging folder created above is removed so that the next
                    // run copies again.
                    if(!CopyTemplatesToTemporaryMigrationFolders(MsgWildCard) || !CopyTemplatesToTemporaryMigrationFolders(TxtWildCard))
                    {
                        // The recursive delete removes any files copied before the failure. If the
                        // delete itself fails, the error is only logged and a partly filled
                        // staging folder remains, which the next run treats as left-over work.
                        try { Directory.Delete(mReplyTemplatesToMigratePath, true); }
                        catch (Exception ex) { Logger.Log(Level.Error, ErrorLoggingToken, ex.Message); }
                        return false;
                    }
                }
                else
                {
                    // Copying is skipped entirely in this branch, so templates added to the source
                    // roots after the staging folder was created are not picked up while it
                    // exists.
                    Logger.Log(Level.Info, LoggingToken, "The following path already exists: '{0}'. Only the templates found in that folder structure will be considered for the migration...", mReplyTemplatesToMigratePath);
                }

            }
            catch (IOException ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Migration could not start because the following path could not be created: '{0}'. Error: {1}", mReplyTemplatesToMigratePath, ex.Message);
                return false;
            }

            //when replyTemplatesToMigratePath exists or is created, migrate all template files (should be global reply templates only, but we'll check the folder structure before actual migration)
            Logger.Log(Level.Info, LoggingToken, "Migration started for global reply templates");

            // Both passes always run, even when the msg pass fails, and this flag only records
            // whether both completed.
            bool migrationSucceeds = true;
            //migrate msg files first
            if (MigrateTemplates(MsgWildCard))
                Logger.Log(Level.Info, LoggingToken, "Migration successful for msg files");
            else
            {
                Logger.Log(Level.Info, LoggingToken, "Migration incomplete for msg files");
                migrationSucceeds = false;
            }

            //then migrate txt files
            if (MigrateTemplates(TxtWildCard))
                Logger.Log(Level.Info, LoggingToken, "Migration successful for txt files");
            else
            {
                Logger.Log(Level.Info, LoggingToken, "Migration incomplete for txt files");
                migrationSucceeds = false;
            }

            // Runs after both passes so that folders emptied by deleting migrated files are
            // removed. If everything migrated, the staging root goes too, and the next run stops
            // at the index-existence check if the index exists by then.
            DeleteEmptyFolders();

            if (migrationSucceeds)
                Logger.Log(Level.Info, LoggingToken, "Migration successfully finished for global reply templates");
            else
                Logger.Log(Level.Info, LoggingToken, "Migration partially finished for global reply templates (some files were not migrated)");
            return migrationSucceeds;
        }

        /// <summary>
        /// Checks for the index named by the controller's IndexPrefix. Any exception counts as
        /// "exists", which makes Migrate stop early instead of copying into staging.
        /// </summary>
        private bool DoesReplyTemplateIndexExists()
        {
            try
            {
                return mReplyTemplateIndexController.Client.IndexExists(mReplyTemplateIndexController.IndexPrefix);
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Copies every file matching searchPattern from all source roots into staging. It returns
        /// false at the first root whose copy fails, leaving the remaining roots untouched; Migrate
        /// then deletes the whole staging folder. Example: with Email roots [A] and Chat roots [A,
        /// B], A is copied once in the Email loop and only B in the Chat loop.
        /// </summary>
        private bool CopyTemplatesToTemporaryMigrationFolders(string searchPattern)
        {
            try
            {
                //first copy Email templates
                foreach (string currentEmailPath in mEmailReplyTemplatesPaths)
                {
                    IEnumerable<FileInfo> templateFiles = GetTemplateFiles(currentEmailPath, searchPattern);
                    // A null file list means the enumeration failed; the helper then returns
                    // false, which aborts the remaining roots.
                    if (!CopyTemplateFilesToTemporaryMigrationFolders(currentEmailPath, templateFiles, searchPattern)) return false;
                }

                //then copy Chat templates (paths not already handled as Email paths)
                foreach (string currentChatPath in mChatReplyTemplatesPaths.Except(mEmailReplyTemplatesPaths).ToList())
                {
                    IEnumerable<FileInfo> templateFiles = GetTemplateFiles(currentChatPath, searchPattern);
                    if (!CopyTemplateFilesToTemporaryMigrationFolders(currentChatPath, templateFiles, searchPattern)) return false;
                }

                //then copy Sms templates (paths not already handled as Email or Chat paths)
                foreach (string currentSmsPath in mSmsReplyTemplatesPaths.Except(mEmailReplyTemplatesPaths).Except(mChatReplyTemplatesPaths).ToList())
                {
                    IEnumerable<FileInfo> templateFiles = GetTemplateFiles(currentSmsPath, searchPattern);
                    if (!CopyTemplateFilesToTemporaryMigrationFolders(currentSmsPath, templateFiles, searchPattern)) return false;
                }

                // Reached only when every root either had no matching files or copied all of them
                // without error.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Failed to copy global reply templates To temporary migration folders under '{0}'. Exception: {1}",
                    mReplyTemplatesToMigratePath, ex.Message);
                return false;
            }
        }



        /// <summary>
        /// Lists matching files in the whole tree under rootPath, oldest last write first. The
        /// ordering is deferred, so the sort runs each time the result is enumerated, and callers
        /// enumerate it twice (Any, then the batches). Errors raised during that later enumeration
        /// surface in the caller's own try block; null is returned only when setting up the
        /// enumeration throws.
        /// </summary>
        private IEnumerable<FileInfo> GetTemplateFiles(string rootPath, string searchPattern)
        {
            try
            {
                DirectoryInfo rootPathDir = new DirectoryInfo(rootPath);

                return rootPathDir.EnumerateFiles(searchPattern, SearchOption.AllDirectories).OrderBy(f => f.LastWriteTime);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies one root's files into their staging folders. Unlike the root loop, one failing
        /// file does not stop the others: every file is tried, and the result is false if any one
        /// failed. An empty list counts as success.
        /// </summary>
        private bool CopyTemplateFilesToTemporaryMigrationFolders(string replyTemplatesPath, IEnumerable<FileInfo> templateFiles, string searchPattern)
        {
            bool success;
            try
            {
                if (templateFiles == null) return false;
                if (!templateFiles.Any())
                {
                    Logger.Log(Level.Info, LoggingToken, "ReplyTemplates directory {0} does not contain any '{1}' files", replyTemplatesPath, searchPattern);
                    return true;
                }

                //copy files in batches...
                success = true;
                // The batches only group the work; each file is still handled one at a time in
                // last-write order, and the lambdas share the captured success flag.
                templateFiles.Batch(100).ForEach(batch =>
                {
                    batch.ToList().ForEach(templateFile =>
                    {
                        string temporaryMigrationFolder = GetTemporaryMigrationFolder(replyTemplatesPath, templateFile);
                        if (temporaryMigrationFolder == null)
                        {
                            success = false;
                            // This return leaves only the lambda for this file, and the loop
                            // continues with the next file.
                            return;
                        }

                        // An empty string marks a file to skip without affecting the result:
                        // outside a media folder, personal, or a .msg file under Chat or Sms.
                        if (temporaryMigrationFolder != string.Empty)
                        {
                            if (!CopyTemplateFileToTemporaryMigrationFolder(temporaryMigrationFolder, templateFile))
                                success = false;
                        }
                    });
                });
                return success;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Exception occured while copying global reply template files to temporary migration folders. Exception: '{0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps a source file to its staging folder, &lt;staging&gt;\&lt;media&gt;\&lt;tag
        /// folders&gt;. Returns an empty string for files to skip and null when the mapping throws.
        /// For the example below, the result is &lt;staging&gt;\Chat\Test.
        /// </summary>
        private string GetTemporaryMigrationFolder(string replyTemplatesPath, FileInfo templateFile)
        {
            try
            {
               //example: replyTemplatesPath = C:\Storage\ReplyTemplates\Global
               //           templateFile.FullName = C:\Storage\ReplyTemplates\Global\Chat\Test\Cat.txt

                if (templateFile.FullName.IndexOf(replyTemplatesPath) != 0)
                    return string.Empty;

                // The +1 skips the separator after the root, so replyTemplatesPath is expected
                // without a trailing backslash; for the example, this leaves "Chat\Test\Cat.txt".
                string templateFileFolder= templateFile.FullName.Substring(replyTemplatesPath.Length+1);

                int index = templateFileFolder.IndexOf("\\");
                // No separator means the file sits directly in the source root, with no media
                // folder.
                if (index == -1)
                    return string.Empty;

                // The media name keeps the casing found in the path ("Chat" here); only the
                // comparison below ignores case.
                string sMedia = templateFileFolder.Substring(0, index);
                if (string.Compare(sMedia, "Email", true) != 0 && string.Compare(sMedia, "Chat", true) != 0
                    && string.Compare(sMedia, "Sms", true) != 0)
                    return string.Empty;

                // Ignore a file if it ends with .msg AND it is under Chat or Sms
                if (string.Compare(templateFile.Extension, MsgExtension, true) == 0)
                {
                    // Only Email may carry .msg templates; under Chat and Sms, only .txt files are
                    // migrated.
                    if (string.Compare(sMedia, "Chat", true) == 0 || string.Compare(sMedia, "Sms", true) == 0)
                        return string.Empty;
                }

                // For the example this gives "Test\Cat.txt": the folders between the media folder
                // and the file, which later become tags.
                string sTagsPath = templateFileFolder.Substring(index + 1);

                // Skip personal reply templates
                if (sTagsPath.StartsWith("PersonalReplyTemplates\\"))
                    return string.Empty;

                int lastSlash = sTagsPath.LastIndexOf("\\");
                // lastSlash > 0 excludes a file lying directly in the media folder ("Cat.txt"
                // gives -1), which gets no tag folders. A nested path such as "A\B\Cat.txt" gives
                // ["A", "B"].
                string[] tagsFolders = lastSlash > 0 ? sTagsPath.Substring(0, lastSlash).Split(new char[] { '\\' }) : new string[0];

                return Path.Combine(new[] { mReplyTemplatesToMigratePath }.Concat(new[] { sMedia }).Concat(tagsFolders).ToArray()); //if there is no tags folders, it creates 'Path.Combine(new[] { mReplyTemplatesToMigratePath, sMedia })'
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Exception occured while getting the temporary migration folder for global reply template '{0}'. Exception: '{1}", templateFile.FullName, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Creates the staging folder on demand and copies the file there under its own name,
        /// overwriting any copy already present. Because roots are copied Email first, then Chat,
        /// then Sms, in list order, a later root's file replaces an earlier one that has the same
        /// relative path.
        /// </summary>
        private bool CopyTemplateFileToTemporaryMigrationFolder(string temporaryMigrationFolder, FileInfo templateFile)
        {
            try
            {
                if (!Directory.Exists(temporaryMigrationFolder))
                    Directory.CreateDirectory(temporaryMigrationFolder);

                File.Copy(templateFile.FullName, Path.Combine(temporaryMigrationFolder, Path.GetFileName(templateFile.FullName)), true);
                Logger.Log(Level.Info, LoggingToken, "global reply template '{0}' temporarily copied under '{1}'", templateFile.FullName, temporaryMigrationFolder);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Exception occured while copying global reply template '{0}' under '{1}'. Exception message: '{2}",
                    templateFile.FullName, temporaryMigrationFolder, ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Indexes every staged file matching searchPattern and deletes each one that is indexed or
        /// already present, leaving failures in place for a later run. Returns false when the
        /// listing fails, when any file fails, or when any delete fails; an empty staging tree
        /// counts as success.
        /// </summary>
        private bool MigrateTemplates(string searchPattern)
        {
            try
            {
                // The listing covers the whole staging tree, including files left behind by
                // earlier runs.
                IEnumerable<FileInfo> templateFiles = GetTemplateFiles(mReplyTemplatesToMigratePath, searchPattern);

                if (templateFiles == null)
                    return false;

                if (!templateFiles.Any())
                {
                    return true;
                }

                //migrate template files in batches
                bool success = true;
                templateFiles.Batch(100).ForEach(batch =>
                {
                    batch.ToList().ForEach(tf =>
                    {
                        // A file that could not be migrated is kept, not deleted, and the return
                        // moves on to the next file.
                        if (!Migrate(tf)) { success = false; return; }
                        
                        //delete template file at the end of the migration
                        try
                        {
                            // Clearing the read-only flag first lets Delete succeed on copies of
                            // read-only source files, since File.Copy carries that attribute over.
                            tf.IsReadOnly = false;
                            tf.Delete();
                            Logger.Log(Level.Info, LoggingToken, "Global reply template '{0}' successfully migrated to Elasticsearch", tf.FullName);
                        }
                        catch(Exception ex1)
                        {
                           Logger.Log(Level.Error, ErrorLoggingToken, "Exception occured while deleting global reply template '{0}' (the file was however migrated successfully to Elasticsearch). Exception: '{1}",
                                tf.FullName, ex1.Message);
                            // The record is already in the index, so a later run normally finds it
                            // through the duplicate check and deletes the file then.
                            success = false;                           
                        } });
                });
                return success;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Failed to migrate {0} global reply templates. Exception: {1}", searchPattern, ex.Message);
                return false;
            }
       }

        /// <summary>
        /// Turns one staged file into a record and indexes it unless a matching record exists.
        /// Returns true both for "indexed" and "already indexed", and false for any file to keep,
        /// including one whose name, HTML body or plain text would be blank, such as an empty .txt
        /// file.
        /// </summary>
        private bool Migrate(FileInfo templateFile)
        {
           try
            {
                FileInfo originalTemplateFile;
                ReplyTemplateRecord replyTemplateRecord = BuildReplyTemplateRecord(templateFile, out originalTemplateFile);
                if (replyTemplateRecord == null) return false;

                if (string.IsNullOrWhiteSpace(replyTemplateRecord.CustomerText) || string.IsNullOrWhiteSpace(replyTemplateRecord.Template) || string.IsNullOrWhiteSpace(replyTemplateRecord.TemplateText))
                {
                    Logger.Log(Level.Error, ErrorLoggingToken, "Did not migrate reply template '{0}' because the CustomerText, Template or TemplateText fields would have been empty...", templateFile.FullName);
                    return false;
                }

                // An exception from the duplicate check is caught by this method's handler, so the
                // file counts as not migrated.
                if (!IsReplyTemplateContentAlreadyIndexed(replyTemplateRecord))
                    return IndexReplyTemplateRecord(replyTemplateRecord);

               Logger.Log(Level.Info, LoggingToken, "Did not migrate global reply template '{0}' because it was already indexed...", templateFile.FullName);
                return true;
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Failed to migrate global reply template '{0}'. Exception: {1}", templateFile.FullName, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the record from a staged file's path and content: the name becomes CustomerText,
        /// the first folder Media, the remaining folders Tags joined by '|', the dates come from
        /// the original file, and the body fills Template (HTML) and TemplateText (plain). Returns
        /// null when the path does not fit or reading fails. Example:
        /// &lt;staging&gt;\Email\Sales\Promo\Offer.msg gives CustomerText "Offer", Media "Email"
        /// and Tags "Sales|Promo".
        /// </summary>
        private ReplyTemplateRecord BuildReplyTemplateRecord(FileInfo templateFile, out FileInfo originalTemplateFile)
        {
            originalTemplateFile = null;

            try
            {
                // The identifier comes from TicketHelper.GetUniqueCode on each build; the
                // duplicate check does not use it and matches on name, media and tags instead.
                ReplyTemplateRecord replyTemplateRecord = new ReplyTemplateRecord(TicketHelper.GetUniqueCode(6))
                {
                    CustomerText = Path.GetFileNameWithoutExtension(templateFile.FullName),
                };

                if (templateFile.FullName.IndexOf(mReplyTemplatesToMigratePath) != 0)
                {
                    Logger.Log(Level.Error, ErrorLoggingToken, "Did not migrate reply template '{0}' because the media could not be found at the beginning of the path (the path must have been modified)", templateFile.FullName);
                    return null;
                }

                string templateFileFolder = templateFile.FullName.Substring(mReplyTemplatesToMigratePath.Length + 1);

                 int index = templateFileFolder.IndexOf("\\");
               // A file directly under the staging root has no separator, so index is -1 and this
               // Substring throws; the handler below then returns null.
               string lMedia = templateFileFolder.Substring(0, index);
                if (string.Compare(lMedia, "Email", true) != 0 && string.Compare(lMedia, "Chat", true) != 0
                    && string.Compare(lMedia, "Sms", true) != 0)
                {
                    Logger.Log(Level.Error, ErrorLoggingToken, "Did not migrate reply template '{0}' because the media could not be found at the beginning of the path (the path must have been modified)", templateFile.FullName);
                    return null;
             }

                // Media keeps the folder's casing as found, and that value is both stored and used
                // in the duplicate search.
                replyTemplateRecord.Media = lMedia;

                // The dates are taken from the source file because the staged copy has its own
                // creation time. If the source was removed after copying, the template cannot be
                // migrated and stays staged.
                originalTemplateFile = FindOriginalTemplateFile(lMedia, templateFile.FullName);
                if(originalTemplateFile == null)
                {
                    Logger.Log(Level.Error, ErrorLoggingToken, "Did not migrate reply template '{0}' because the original file no longer exists: can't get the original created/modified date", templateFile.FullName);
                    return null;
                }
                replyTemplateRecord.DateCreated = originalTemplateFile.CreationTimeUtc;
                replyTemplateRecord.DateModified = originalTemplateFile.LastWriteTimeUtc;


                string lTagsPath = templateFileFolder.Substring(index + 1);
                int lastSlash = lTagsPath.LastIndexOf("\\");
                // Tags stay unset for a file lying directly in the media folder; the duplicate
                // search then compares against an empty tag value.
                if(lastSlash>0)
                    replyTemplateRecord.Tags = lTagsPath.Substring(0, lastSlash).Replace("\\", "|");


                if (string.Compare(templateFile.Extension, MsgExtension, true) == 0)
                {
                    var msgFile = new MailMessage();
                    msgFile.Load(templateFile.FullName);
                    // The HTML body is preferred. A plain-text-only message is converted with
                    // ParseNewlinesToHTML, and a message with neither gives an empty body, which
                    // Migrate later rejects.
                    string body = msgFile.HasBodyHtml ? msgFile.BodyHtml : msgFile.HasBodyText ? msgFile.BodyText.ParseNewlinesToHTML() : string.Empty;

                    foreach (var resource in msgFile.Resources)
                    {
                        // Only inline images that have a content id are embedded; other
                        // attachments are not carried into the template.
                        if (resource.ContentId != null && resource.MediaType != null && resource.MediaType.StartsWith("image/", StringComparison.OrdinalIgnoreCase))
                        {
                            var ms = new MemoryStream();
                            using (var stream = resource.GetContentStream()) stream.CopyTo(ms);
                            var data = ms.ToArray();

                            var cid = String.Format("cid:{0}", resource.ContentId.Id);
                            var data64 = String.Format("data:{0};base64,{1}", resource.MediaType, Convert.ToBase64String(data));
                            // Each "cid:<id>" reference in the HTML is replaced by a data URI. For
                            // example, id "logo" with type image/png turns "cid:logo" into
                            // "data:image/png;base64,...", so the template no longer depends on
                            // the message's parts.
                            body = body.Replace(cid, data64);
                        }
                    }

                    // Update the template record
                    replyTemplateRecord.Template = body;
                    if (!string.IsNullOrWhiteSpace(replyTemplateRecord.Template))
                    {
                        replyTemplateRecord.TemplateText = msgFile.HasBodyText ? msgFile.BodyText : string.Empty;
                        // When the message holds no usable plain text, it is derived from the HTML
                        // so that TemplateText can still be filled and the record passes Migrate's
                        // check.
                        if (string.IsNullOrWhiteSpace(replyTemplateRecord.TemplateText))
                        {
                            //try and extract plain tect from html body
                            string html = replyTemplateRecord.Template.IndexOf("<body ") >= 0 ? "<html>" + replyTemplateRecord.Template.Substring(replyTemplateRecord.Template.IndexOf("<body ")) : replyTemplateRecord.Template;
                            // The input is the HTML from "<body " onward prefixed with "<html>",
                            // so anything before the body tag is left out; without "<body ", the
                            // whole template is used.
                            string sPlainTextBody = MailItem.GetPlainTextFromHtml(html);
                            // If extraction also yields blank text, TemplateText stays blank and
                            // Migrate rejects the record.
                            if (!string.IsNullOrWhiteSpace(sPlainTextBody))
                            {
                                Logger.Log(Level.Info, LoggingToken, "No body text was found for global reply template '{0}' even though the file metadata indicated there was some...However plain text was successfully extracted from the body html and will be indexed instead", templateFile.FullName);
                                replyTemplateRecord.TemplateText = sPlainTextBody;
                            }
                        }
                     }
                }
                else
                {
                    string body = File.ReadAllText(templateFile.FullName);
                    if (!string.IsNullOrWhiteSpace(body))
                    {
                        // Line breaks become <br/> for the HTML field, so "Hi\r\nBye" gives
                        // "Hi<br/>Bye", while TemplateText keeps the text as read. A blank file
                        // leaves both fields unset, so Migrate rejects it.
                        replyTemplateRecord.Template = body.Replace("\r", "").Replace("\n", "<br/>");
                        replyTemplateRecord.TemplateText = body;
                    }
                }

                return replyTemplateRecord;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Did not migrate reply template '{0}' because of a failure to build the reply template record to index. Exception: {1}", templateFile.FullName, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Finds the source file a staged file was copied from. It swaps the staging root for each
        /// source root of the file's media, in list order, and returns the first path that exists,
        /// or null. Example: with staging root C:\Temp\Migrate and Email root
        /// C:\Storage\Global\Email, the file C:\Temp\Migrate\Email\Sales\Offer.msg maps to
        /// C:\Storage\Global\Email\Sales\Offer.msg.
        /// </summary>
        private FileInfo FindOriginalTemplateFile(string media, string templateFilePath)
        {
            try {
                //are there several possible paths as the input? try for the original in those folders
                if (string.Compare(media, "Email", true) == 0)
                {
                    foreach (string mEmailReplyTemplatesPath in mEmailReplyTemplatesPaths)
                    {
                        // A root ending in the media folder is cut back one level because the
                        // staged path already contains that folder. The suffix test is
                        // case-sensitive and uses the media casing from the staged path.
                        string mEmailReplyTemplatesPath2 =
                            mEmailReplyTemplatesPath.EndsWith("\\" + media)
                                ? mEmailReplyTemplatesPath.Substring(0, mEmailReplyTemplatesPath.LastIndexOf("\\"))
                                : mEmailReplyTemplatesPath;
                        // String.Replace swaps every occurrence of the staging root text, not only
                        // the leading one.
                        var testTemplateFile =
                            new FileInfo(templateFilePath.Replace(mReplyTemplatesToMigratePath, mEmailReplyTemplatesPath2));
                        if (testTemplateFile.Exists) return testTemplateFile;
                    }
                } else if (string.Compare(media, "Chat", true) == 0)
                {
                    foreach (string mChatReplyTemplatesPath in mChatReplyTemplatesPaths)
                    {
                        string mChatReplyTemplatesPath2 =
                            mChatReplyTemplatesPath.EndsWith("\\" + media)
                                ? mChatReplyTemplatesPath.Substring(0, mChatReplyTemplatesPath.LastIndexOf("\\"))
                                : mChatReplyTemplatesPath;
                        var testTemplateFile =
                            new FileInfo(templateFilePath.Replace(mReplyTemplatesToMigratePath, mChatReplyTemplatesPath2));
                        if (testTemplateFile.Exists) return testTemplateFile;
                    }
                }
                else
                {
                    // This branch serves Sms and any other media value; BuildReplyTemplateRecord
                    // passes only Email, Chat or Sms.
                    foreach (string mSmsReplyTemplatesPath in mSmsReplyTemplatesPaths)
                    {
                        string mSmsReplyTemplatesPath2 =
                            mSmsReplyTemplatesPath.EndsWith("\\" + media)
                                ? mSmsReplyTemplatesPath.Substring(0, mSmsReplyTemplatesPath.LastIndexOf("\\"))
                                : mSmsReplyTemplatesPath;
                        var testTemplateFile =
                            new FileInfo(templateFilePath.Replace(mReplyTemplatesToMigratePath, mSmsReplyTemplatesPath2));
                        if (testTemplateFile.Exists) return testTemplateFile;
                    }
                }
            } catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Could not find original template file for '{0}'. Exception: {1}", templateFilePath, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Counts records matching the template's customer text and media, filtered on the raw Tags
        /// field equal to the record's tags (empty when unset). Any hit means the template is
        /// treated as already migrated.
        /// </summary>
        private bool IsReplyTemplateContentAlreadyIndexed(ReplyTemplateRecord replyTemplateRecord)
        {
            try
            {
                return mSearch.Count($"#CUSTOMERTEXT={replyTemplateRecord.CustomerText};media:{replyTemplateRecord.Media}", 
                    SearchType.ReplyTemplates, false, 0, new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ReplyTemplatePropertyName.Tags+ ".raw", replyTemplateRecord.Tags != null ? replyTemplateRecord.Tags : String.Empty)
                }) > 0;
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Could not see if the reply template content was already indexed for '{0}'. The template will be kept for a later run. Exception: {1}", 
                    replyTemplateRecord.CustomerText, ex.Message);
                // On a search failure the exception is passed on. The file is then reported as
                // not migrated and stays staged, so a later run retries it.
                throw;
            }
        }

       /// <summary>
       /// Any exception from Insert is logged and reported as false, which keeps the staged file
       /// for a later run.
       /// </summary>
       private bool IndexReplyTemplateRecord(ReplyTemplateRecord replyTemplateRecord)
        {
            try
            {
                mReplyTemplateIndexController.Insert(replyTemplateRecord, true);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Failed to index global reply template. Exception: {0}", ex.Message);
                return false;
            }
        }




        #region Delete empty folders

        /// <summary>
        /// Walks the staging root's top-level folders and removes each empty subtree, then removes
        /// the root itself if nothing is left. Every failure is logged and swallowed, so cleanup
        /// never changes Migrate's result.
        /// </summary>
        private void DeleteEmptyFolders()
        {
            try
            {
                DirectoryInfo rootDir = new DirectoryInfo(mReplyTemplatesToMigratePath);

                IEnumerable<DirectoryInfo> templateDirectories;
                try
                {
                    // If the staging root is missing or unreadable, this logs and returns, which
                    // also skips the root deletion below.
                    templateDirectories = rootDir.EnumerateDirectories("*", SearchOption.TopDirectoryOnly);
                }
                catch(Exception ex){ Logger.Log(Level.Error, ErrorLoggingToken, ex.Message); return;}

                if (!templateDirectories.Any())
                    Logger.Log(Level.Info, LoggingToken, "No sub-directories were found under '{0}'", mReplyTemplatesToMigratePath);
                else
                {
                    Logger.Log(Level.Info, LoggingToken, "Removing empty sub-directories found under '{0}'...", mReplyTemplatesToMigratePath);
                    templateDirectories.ForEach(td => DeleteEmptyFolder(td));
                }

                //delete root directory if empty
                if (!rootDir.GetDirectories().Any() && !rootDir.GetFiles().Any())
                {
                    try
                    {
                        // Delete without recursion succeeds only on an empty folder, which matches
                        // the check just above.
                        rootDir.Delete();
                        Logger.Log(Level.Info, LoggingToken, "Removed empty reply template directory '{0}'", rootDir.Name);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, ErrorLoggingToken, "Could not remove empty reply template directory '{0}': {1}", rootDir.Name, ex.Message);
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Failed to delete empty folders. Exception: {0}", ex.Message);
            }
        }




        /// <summary>
        /// Works depth first: subfolders are handled before this folder is tested, so a chain
        /// emptied from the bottom, such as Email\Sales\Promo, is removed in one pass. A folder
        /// that still holds any file, such as an unmigrated template, is kept along with its
        /// parents.
        /// </summary>
        private void DeleteEmptyFolder(DirectoryInfo templateDirectory)
        {
            try
            {
                IEnumerable<DirectoryInfo> subfolders = templateDirectory.EnumerateDirectories("*", SearchOption.TopDirectoryOnly);
                if (subfolders.Any())
                {
                    subfolders.ForEach(td => DeleteEmptyFolder(td));
                }

                //delete the directory if empty
                if (!templateDirectory.GetDirectories().Any() && !templateDirectory.GetFiles().Any())
                {
                    try
                    {
                        templateDirectory.Delete();
                        Logger.Log(Level.Info, LoggingToken, "Removed empty reply template directory '{0}'", templateDirectory.Name);
                    }
                    catch (Exception ex)
                    {
                        // A delete failure is only logged, and the walk continues with the sibling
                        // folders.
                        Logger.Log(Level.Error, ErrorLoggingToken, "Could not remove empty reply template directory '{0}': {1}", templateDirectory.Name, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ErrorLoggingToken, "Failed to delete empty folder {0}. Exception: {1}", templateDirectory.Name, ex.Message);
            }
        }
    }




        #endregion
    #endregion


}
