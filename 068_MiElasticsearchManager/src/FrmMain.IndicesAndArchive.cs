/*
 * Runs the index archive and email message storage wizards of the main form. Handlers read the
 * user's choices from the wizard forms, do the work, and report back through message boxes and a
 * results label. Export and import each build a Task that runs a fixed series of repository,
 * snapshot, zip and file steps. The task's finally block removes the temporary "archive_temp"
 * repository and temporary files. The UI thread starts the task, shows the progress window
 * modally, then reads the task's Exception. Email folders are found by reading a year and month
 * from index names that contain "message", and the copy and delete helpers share that mapping.
 */
using Mi.GridComponent;
using Symerix.GridComponent;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Mi.ElasticsearchManager
{
    /// <summary>
    /// Main form for the application.
    /// </summary>
    public partial class FrmMain : Form
    {
        #region Event Handlers

        /// <summary>
        /// Event Handler when date range dialog is invoked from grid.
        /// </summary>
        /// <param name="myObject"></param>
        /// <param name="myArgs"></param>
        private void GridOnShowSelectDateDialog(object myObject, EventArgs myArgs)
        {
            // Once a form is disposed it cannot be shown again, so a new instance replaces it.
            // Otherwise the same instance, with whatever state it holds, is shown again.
            if (mSelectDateForm.IsDisposed)
            {
                mSelectDateForm = new FormSelectDate();
            }

            mSelectDateForm.ShowDialog();
        }

        /// <summary>
        /// Opening and closing share OpenMultipleIndices, and the boolean picks the direction. The
        /// string only names the action for ValidationOk.
        /// </summary>
        private void OnOpenIndicesButtonPressed(object myObject, EventArgs myArgs)
        {
            if (ValidationOk("Open Index"))
            {
                OpenMultipleIndices(true);
            }
        }

        private void OnCloseIndicesButtonPressed(object myObject, EventArgs myArgs)
        {
            if (ValidationOk("Close Index"))
            {
                OpenMultipleIndices(false);
            }
        }

        /// <summary>
        /// Event handler triggered when "Run" button on Email Msg Storage Wizard is pressed.
        /// </summary>
        /// <param name="myObject"></param>
        /// <param name="myArgs"></param>
        private void RunEmailMsgStorageWizard(Object myObject, EventArgs myArgs)
        {
            // All three wizard choices are read up front, before the grid refresh below.
            FormEmailMsgStorageWizard.ActionRadio action = mEmailMsgStorageWizard.GetAction();
            string queryString = mEmailMsgStorageWizard.GetQueryString();
            string destinationFolder = mEmailMsgStorageWizard.GetMoveFolder();
            // Putting the wizard's query in the grid search box and refreshing runs it through the
            // grid. mLastQuery then holds the query the refresh actually used, so the count and
            // the fetch below work on what the grid shows.
            mGrid.GetSearchTextBox().Text = queryString;
            RefreshResetGrid();
            queryString = mLastQuery;
            // The destination folder is logged only for Move. A Delete run logs just the action
            // and the query.
            Logger.Log(this, Level.LogInformation, "RunEmailMsgStorageWizard() - action[{0}],{1} queryString[{2}] ", action, action == FormEmailMsgStorageWizard.ActionRadio.Move ? $" destinationFolder[{destinationFolder}]," : string.Empty, queryString);
            try
            {
                if (action == FormEmailMsgStorageWizard.ActionRadio.Move)
                {
                    // Counts matches over the all-message alias with the same query. The float is
                    // used only to test for zero and for display.
                    float totalMoveCount = GetIndexDocumentCount(MessageSearchAllAlias, queryString);

                    if (totalMoveCount > 0)
                    {
                        mEmailMsgStorageWizard.GetResultsLabel().Text = "";
                        // A count of 1 gives "file" and any other count gives "files".
                        string plural = totalMoveCount == 1 ? "" : "s";
                        if (MessageBox.Show($"Your query contains {totalMoveCount.FormatNumber()} file{plural} to move. Are you sure you want to move these file{plural} to the folder below?\n\n{destinationFolder}", "Move Files", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Disables the wizard while it works. The finally block re-enables it
                            // on every path, including No, nothing found, or an exception.
                            mEmailMsgStorageWizard.EnableAllFormItems(false);

                            // Fetches every matching MsgRecord and hands them to Archive.
                            // Archive's return value, the number actually moved, can differ from
                            // the earlier count.
                            var searchResults = GetAllDocumentsInIndex<MsgRecord>(MessageSearchAllAlias, queryString, false);
                            int movedFilesCount = Archive(searchResults, ActionType.Move, destinationFolder);

                            Logger.Log(this, Level.LogInformation, "Email Msg Storage wizard finished moving messages with queryString [{0}] filesMoved [{1}] total [{2}]", queryString, movedFilesCount, totalMoveCount);
                            // Reports moved against counted, e.g. "48 of 50" when two records were
                            // not moved.
                            mEmailMsgStorageWizard.GetResultsLabel().InvokeEx(l => l.Text = $"{movedFilesCount.FormatNumber()} of {totalMoveCount.FormatNumber()} email Msg files moved to destination folder");
                            Logger.Log(this, Level.LogInformation, "{0} of {1} email Msg files moved to destination folder: {2}", movedFilesCount, totalMoveCount, destinationFolder);

                            // The cancel flag is checked only after Archive returns. If set, the
                            // label shows the cancelled text instead of the count, but the count
                            // is still logged.
                            if (mCancelBtnPressed)
                            {
                                mEmailMsgStorageWizard.GetResultsLabel().InvokeEx(l => l.Text = $"Move Email Msg files cancelled.");
                            }

                        }
                    }
                    else
                    {
                        // The message speaks of a date range because the query comes from the
                        // wizard's date selection.
                        MessageBox.Show($"There are no files found in the specified date range.", "No Files Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        mEmailMsgStorageWizard.GetResultsLabel().Text = "";
                    }
                }
                else if (action == FormEmailMsgStorageWizard.ActionRadio.Delete)
                {
                    // Delete follows the same count, confirm, fetch and Archive steps as Move, but
                    // passes an empty destination folder.
                    float totalDeleteCount = GetIndexDocumentCount(MessageSearchAllAlias, queryString);

                    if (totalDeleteCount > 0)
                    {
                        mEmailMsgStorageWizard.GetResultsLabel().Text = "";
                        string plural = totalDeleteCount == 1 ? "" : "s";

                        if (MessageBox.Show($"Your query contains {totalDeleteCount.FormatNumber()} email message file{plural} to delete. This will also delete attachments and extracted content from attachments. A record of the original attachment filenames will be retained in the index but the files will no longer be accessible.\n\nAre you sure you want continue?", "Delete Msg Files", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            mEmailMsgStorageWizard.EnableAllFormItems(false);

                            var searchResults = GetAllDocumentsInIndex<MsgRecord>(MessageSearchAllAlias, queryString, false);
                            int deletedFilesCount = Archive(searchResults, ActionType.Delete, "");

                            Logger.Log(this, Level.LogInformation, "Email Msg Storage wizard finished deleting messages with queryString [{0}] filesDeleted [{1}] total [{2}]", queryString, deletedFilesCount, totalDeleteCount);
                            mEmailMsgStorageWizard.GetResultsLabel().InvokeEx(l => l.Text = $"{deletedFilesCount.FormatNumber()} of {totalDeleteCount.FormatNumber()} email Msg files deleted");
                            Logger.Log(this, Level.LogInformation, "{0} of {1} email Msg files deleted.", deletedFilesCount, totalDeleteCount);

                            if (mCancelBtnPressed)
                            {
                                mEmailMsgStorageWizard.GetResultsLabel().InvokeEx(l => l.Text = $"Delete Email Msg files cancelled.");
                            }

                        }
                    }
                    else
                    {
                        MessageBox.Show($"There are no files found in the specified date range.", "No Files Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        mEmailMsgStorageWizard.GetResultsLabel().Text = "";
                    }
                }
            }
            catch (Exception e)
            {
                // Failures from the count, the fetch or Archive all land here. Only the exception
                // message is logged and shown.
                Logger.Log(this, Level.LogError, "RunEmailMsgStorageWizard() - Error archiving files - {0}", e.Message);
                MessageBox.Show($"An error was encountered while running Email Msg Storage Wizard. {e.Message}", "Email Msg Storage Wizard Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                mEmailMsgStorageWizard.EnableAllFormItems(true);
            }
        }

        private void RunIndexArchive(object sender, EventArgs e)
        {
            // The wizard's import or export mode picks which flow runs. Both use the same
            // mLoadingTask field.
            if (mIndexArchiveWizard.IsImport())
            {
                RunIndexArchiveImport();
            }
            else
            {
                RunIndexArchiveExport();
            }
        }

        /// <summary>
        /// Copies the email month folders behind the given message indices into a unique temporary
        /// folder ending in the site key. Returns that path, or null if no month folder was copied.
        /// For example, an index named "x_message_2021_03" maps to
        /// &lt;storage&gt;/&lt;siteKey&gt;/2021/03.
        /// </summary>
        private string CopyEmailFoldersToArchive(String[] indices)
        {
            try
            {
                // Tracks copied source paths so two indices for the same month copy that folder
                // only once.
                var emailFoldersCopied = new List<string>();
                var indexStorageRoot = GetSearchStoragePath();
                // Creates the storage root if it is absent, so the Directory.Exists checks below
                // run against a real root.
                if (!Directory.Exists(indexStorageRoot))
                {
                    Helper.CreateFolder(indexStorageRoot);
                }

                var siteKey = ElasticsearchUtil.GetSiteKeyFromFirstSite();
                var emailsSitePath = Path.Combine(indexStorageRoot, siteKey);

                // GetTempFileName creates an empty file with a unique name. Deleting it and
                // reusing the name without its extension gives a unique folder, e.g. tmpA1B2.tmp
                // becomes <temp>/tmpA1B2/<siteKey>. The export later deletes the parent of the
                // returned path, which is that unique folder.
                var tempFile = Path.GetTempFileName();
                File.Delete(tempFile);
                var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(tempFile), siteKey);

                bool doesSiteContainEmails = false;

                foreach (var indexName in indices)
                {
                    // Takes the first four-digit year, underscore and one- or two-digit month in
                    // the name. The "message" test is a case-sensitive substring match.
                    var match = Regex.Match(indexName, @"(\d{4})_(\d{1,2})");
                    if (indexName.Contains("message") && match.Success)
                    {
                        var folderToCopyRoot = match.Groups[1].Value;
                        var folderToCopySub = match.Groups[2].Value;

                        var emailsMonthSitePath = Path.Combine(emailsSitePath, folderToCopyRoot, folderToCopySub);

                        // Months with no folder on disk are skipped, so indices with no stored
                        // emails add nothing.
                        if (Directory.Exists(emailsMonthSitePath) && !emailFoldersCopied.Contains(emailsMonthSitePath))
                        {
                            var monthTempPath = Path.Combine(tempFolder, folderToCopyRoot, folderToCopySub);

                            Helper.CreateFolder(monthTempPath);

                            Logger.Log(this, Level.LogInformation, "Copy '{0}' to '{1}'", emailsMonthSitePath, monthTempPath);

                            // The Visual Basic file system helper copies the whole directory tree,
                            // subfolders included.
                            var computer = new Microsoft.VisualBasic.Devices.Computer();
                            computer.FileSystem.CopyDirectory(emailsMonthSitePath, monthTempPath);

                            emailFoldersCopied.Add(emailsMonthSitePath);

                            doesSiteContainEmails = true;
                        }
                    }
                }

                // Null tells the caller that no emails were found. The export tests it with
                // IsNullOrEmpty.
                return doesSiteContainEmails ? tempFolder : null;

            }
            catch (Exception e)
            {
                // The error is logged and rethrown so the export task fails and reports the error.
                Logger.Log(this, Level.LogError, "Failed to copy emails to temporary archive folder. {0}", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Uses the same index-name-to-month-folder mapping as CopyEmailFoldersToArchive and
        /// deletes each whole month folder under the site key. It does not check whether that
        /// folder was copied first.
        /// </summary>
        private void DeleteEmailMessages(string[] indices)
        {
            try
            {
                var siteKey = ElasticsearchUtil.GetSiteKeyFromFirstSite();
                var keySitePath = Path.Combine(GetSearchStoragePath(), siteKey);

                foreach (var indexName in indices)
                {
                    var match = Regex.Match(indexName, @"(\d{4})_(\d{1,2})");
                    if (indexName.Contains("message") && match.Success)
                    {
                        var folderToDeleteRoot = match.Groups[1].Value;
                        var folderToDeleteSub = match.Groups[2].Value;

                        Helper.DeleteFolder(Path.Combine(keySitePath, folderToDeleteRoot, folderToDeleteSub));
                    }
                }

            }
            catch (Exception e)
            {
                // Logged and rethrown, so a failed delete fails the whole export task.
                Logger.Log(this, Level.LogError, "Failed to delete email message folders. {0}", e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Event handler triggered when "Settings" button is pressed on Action Menu Panel.
        /// </summary>
        /// <param name="myObject"></param>
        /// <param name="myArgs"></param>
        private void OnShowSettingsDialog(Object myObject, EventArgs myArgs)
        {
            // Same reuse-or-recreate handling as the date dialog above.
            if (mSettingsForm.IsDisposed)
            {
                mSettingsForm = new FormSettings();
            }

            mSettingsForm.ShowDialog();
        }

        #endregion Event Handlers

        #region Other Events
        /// <summary>
        /// Exports the chosen indices to one zip. Steps: reset the temporary repository, snapshot
        /// into it, zip its folder, optionally zip the email folders, and then wrap the pieces into
        /// the chosen archive path.
        /// </summary>
        private void RunIndexArchiveExport()
        {
            string archiveZipPath = mIndexArchiveWizard.GetArchiveFolderExport();
            string archiveHomeFolder = Path.GetDirectoryName(archiveZipPath);

            // One name serves as the repository, the snapshot name (see CreateSnapshot below) and
            // the folder under BackupDir\SearchStorage that gets zipped.
            var repository = "archive_temp";
            var repositoryFolderSource = Path.Combine(jaltaRen.BAL.Settings.Common.BackupDir, "SearchStorage", repository);

            var indices = mIndexArchiveWizard.GetIndicesToArchive();
            // The middle zips are written next to the final archive under fixed Helper names. The
            // import expects the same names at the top of the archive. The finally block deletes
            // both.
            var indicesArchiveZipPath = Path.Combine(archiveHomeFolder, Helper.INDICES_ARCHIVE_FILENAME);
            var emailsArchiveZipPath = Path.Combine(archiveHomeFolder, Helper.EMAILS_ARCHIVE_FILENAME);
            var includeEmails = mIndexArchiveWizard.IncludeEmailMsgFiles();
            var deleteEmails = mIndexArchiveWizard.DeleteEmailMsgFiles();
            string emailsFolderSource = null;

            // Stays true unless an email zip was made. It decides whether the final archive holds
            // one zip or two.
            bool indicesOnly = true;

            var progressDialog = mGrid.GetProgressBarWindow();
            // The progress maximum here matches the 101 passed to UpdateProgressDialog at the end
            // of the task.
            progressDialog.Setup("Exporting Indices...", 101, null, false, true);

            // The task is only built here. It is started just before the modal progress window
            // opens.
            mLoadingTask = new Task(() =>
            {
                try
                {

                    Logger.Log(this, Level.LogInformation, "RunIndexArchiveExport() - archiveZipPath: [{0}], archiveHomeFolder: [{1}], repositoryFolderSource: [{2}], indicesCount: [{3}], indicesArchiveZipPath: [{4}], emailsArchiveZipPath: [{5}], includeEmails: [{6}], deleteEmails: [{7}]", archiveZipPath, archiveHomeFolder, repositoryFolderSource, indices.Count(), indicesArchiveZipPath, emailsArchiveZipPath, includeEmails, deleteEmails);

                    progressDialog.SetStatus1("Preparing repository...", true);
                    // Deleting first clears any repository left from an earlier run, so the
                    // snapshot starts empty.
                    DeleteRepository(repository);

                    progressDialog.SetStatus1("Creating snapshot...", true);
                    CreateSnapshot(indices, repository, repository);

                    progressDialog.SetStatus1("Creating indices zip...", true);
                    // Zips the repository folder, which holds the snapshot just made, into the
                    // indices zip.
                    CreateZip(repositoryFolderSource, indicesArchiveZipPath, 1);

                    if (includeEmails)
                    {
                        progressDialog.SetStatus1("Copying emails...", true);

                        // Returns null when no month folder exists for the chosen indices. The
                        // export then falls through to the indices-only archive.
                        emailsFolderSource = CopyEmailFoldersToArchive(indices);

                        if (String.IsNullOrEmpty(emailsFolderSource))
                        {
                            Logger.Log(this, Level.LogWarning, "User chose to include emails but there were none found.");
                        }
                        else
                        {
                            indicesOnly = false;
                            progressDialog.SetStatus1("Creating emails zip...", true);
                            CreateZip(emailsFolderSource, emailsArchiveZipPath, 1);

                            // The final archive holds the two zips side by side. That is the
                            // layout RunIndexArchiveImport checks for after its first unzip.
                            var filesToZip = new List<string>
                            {
                            indicesArchiveZipPath,
                            emailsArchiveZipPath
                            };
                            progressDialog.SetStatus1("Creating final archive zip...", true);
                            CreateZip(filesToZip, archiveZipPath, 0);
                        }

                        // Deletion happens only after the zips are written. It also runs when no
                        // email folders were found, because it checks only the chosen indices.
                        if (deleteEmails)
                        {
                            Logger.Log(this, Level.LogInformation, "User chose to delete email messages after archive. Deleting email messages now...");
                            progressDialog.SetStatus1("Deleting emails...", true);
                            DeleteEmailMessages(indices);
                        }
                        else
                        {
                            Logger.Log(this, Level.LogInformation, "User chose NOT to delete email messages after archive.");
                        }
                    }
                    // For example, with emails not included, or none found, the final archive
                    // holds only the indices zip.
                    if (indicesOnly)
                    {
                        progressDialog.SetStatus1("Creating final archive zip...", true);
                        CreateZip(indicesArchiveZipPath, archiveZipPath, 0);
                    }

                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.LogError, "RunIndexArchiveExport() - {0}", e.Message);
                    // Throws the inner exception when there is one, so the task's Exception wraps
                    // the more specific error.
                    throw e.InnerException ?? e;
                }
                finally
                {
                    // Cleanup runs after success and after failure. It removes the repository, its
                    // folder, the temporary email copy and both middle zips.
                    progressDialog.SetStatus1("Cleaning up temporary files and folders...", true);
                    Logger.Log(this, Level.LogInformation, "RunIndexArchiveExport() - Cleaning up temporary files and folders...");
                    DeleteRepository(repository);
                    // emailsFolderSource ends in the site key, so its parent is the unique
                    // temporary folder made by CopyEmailFoldersToArchive.
                    Helper.DeleteFolder(Path.GetDirectoryName(emailsFolderSource));
                    Helper.DeleteFile(indicesArchiveZipPath);
                    Helper.DeleteFile(emailsArchiveZipPath);
                    // Stays last in the finally block, so the cleanup status is shown before the
                    // progress window goes away.
                    UpdateProgressDialog(101, false, true);
                }
            });

            mLoadingTask.Start();
            // This call blocks until the task's finally block closes the progress window; the
            // task is then awaited so its Exception can be read safely afterwards.
            mGrid.GetProgressBarWindow().ShowDialog();
            Task.WhenAny(mLoadingTask).Wait();

            // Exception is the AggregateException wrapping whatever the task threw. A null means
            // every step finished.
            if (mLoadingTask.Exception == null)
            {
                mGrid.RefreshHeadToolstrip(true);
                mIndexArchiveWizard.Close();
                MessageBox.Show($"The index archive export wizard completed successfully.\n\nThe archive file is saved to:\n{archiveZipPath}", "Index archive export complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The inner exception's message is shown first, since the task wrapped the error
                // it threw.
                var message = mLoadingTask.Exception.InnerException.Message ?? mLoadingTask.Exception.Message;
                MessageBox.Show($"Index archive export wizard failed.\n\n{message}", "Index archive export failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns true only when the delete call succeeds. A blank name, a repository that does
        /// not exist, or any exception gives false, and nothing is thrown.
        /// </summary>
        private bool DeleteRepository(string repositoryName)
        {
            bool result = false;
            if (CollectionUtil.IsNullOrEmpty(repositoryName))
            {
                Logger.Log(this, Level.LogWarning, "DeleteRepository() - Unable to delete blank repository");
                return result;
            }

            // The work runs on another task and is waited on at once. Exceptions are caught
            // inside, so Wait returns normally and result holds the value the lambda set.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var getRepositoryResponse = mClient.Snapshot.GetRepository(r => r.RepositoryName(repositoryName));
                    // An invalid response, a failed call or an empty repository list are all
                    // treated as "does not exist".
                    if (!getRepositoryResponse.IsValid || !getRepositoryResponse.ApiCall.Success || !getRepositoryResponse.Repositories.Any())
                    {
                        Logger.Log(this, Level.LogInformation, "DeleteRepository() - Unable to delete repository [{0}] because it doesn't exist.", repositoryName);
                    }
                    else
                    {
                        // The first repository's settings are read as a file system repository. If
                        // it is another kind, the cast throws, the catch below logs it, and result
                        // stays false.
                        var repository = (Nest.FileSystemRepository)getRepositoryResponse.Repositories.First().Value;
                        // A ReadOnly setting that was never set counts as writable.
                        bool isReadOnlyRepository = repository.Settings.ReadOnly.HasValue ? repository.Settings.ReadOnly.Value : false;

                        var repositorySnapshots = ElasticsearchUtil.GetAllSnapshots(repositoryName);
                        // Snapshots in a read-only repository are left in place. Only the
                        // repository registration is deleted below.
                        if (repositorySnapshots.Any() && !isReadOnlyRepository)
                        {
                            Logger.Log(this, Level.LogInformation, "Deleting all snapshots in repository [{0}]...", repositoryName);
                            repositorySnapshots.ForEach(snapshot => ElasticsearchUtil.DeleteSnapshot(snapshot.Name, repositoryName));
                        }

                        Logger.Log(this, Level.LogInformation, "Deleting repository [{0}]", repositoryName);
                        var deleteResponse = mClient.Snapshot.DeleteRepository(repositoryName);
                        result = deleteResponse.IsValid && deleteResponse.ApiCall.Success;
                        if (result)
                        {
                            // The folder is removed only after the delete call succeeds. Its path
                            // matches the export's repositoryFolderSource for the same name.
                            string archiveRepoPath = Path.Combine(jaltaRen.BAL.Settings.Common.BackupDir, "SearchStorage", repositoryName);
                            // If repo folder exists, delete it
                            if (Directory.Exists(archiveRepoPath))
                            {
                                Directory.Delete(archiveRepoPath, true);
                                Logger.Log(this, Level.LogInformation, "DeleteRepository() - Deleted repository folder [{0}]", archiveRepoPath);
                            }
                            Logger.Log(this, Level.LogInformation, "The repository [{0}] deleted successfully.", repositoryName);
                        }
                        else
                        {
                            Logger.Log(this, Level.LogError, "The repository [{0}] failed to delete. {1}", repositoryName, deleteResponse.DebugInformation);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged and swallowed, so callers in cleanup blocks never fail here.
                    Logger.Log(this, Level.LogError, "Error deleting repository '{0}'. {1}", repositoryName, e.Message);
                }
            }).Wait();

            return result;
        }

        /// <summary>
        /// Uses the configured multimedia path, or InstallDir\DataDirectory\SearchStorage when none
        /// is set. Makes sure the folder exists on every call.
        /// </summary>
        private string GetMultimediaStoragePath()
        {
            var multimediaPath = jaltaRen.BAL.Settings.Common.MultimediaStoragePath;

            if (String.IsNullOrEmpty(multimediaPath))
            {
                multimediaPath = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, "DataDirectory", "SearchStorage");
            }
            Helper.CreateFolder(multimediaPath);

            return multimediaPath;

        }

        /// <summary>
        /// Imports an archive made by the export: optional full snapshot first, then reset the
        /// temporary repository, extract, restore, and clean up.
        /// </summary>
        private void RunIndexArchiveImport()
        {
            bool snapshotBeforeImport = mIndexArchiveWizard.SnapshotBeforeImport;
            string sourceZipPath = mIndexArchiveWizard.GetArchiveFolderImport();
            string repositoryName = "archive_temp";
            string indicesUnzipFolderDestination = Path.Combine(jaltaRen.BAL.Settings.Common.BackupDir, "SearchStorage");
            string emailsUnzipFolderDestination = GetMultimediaStoragePath();
            // Same unique temporary-name trick as the email copy, with no site key added. The two
            // inner zips are expected at the top of this folder.
            string tempFile = Path.GetTempFileName();
            File.Delete(tempFile);
            string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(tempFile));
            string indicesExtractedFilePath = Path.Combine(tempFolder, Helper.INDICES_ARCHIVE_FILENAME);
            string emailsExtractedFilePath = Path.Combine(tempFolder, Helper.EMAILS_ARCHIVE_FILENAME);
            // The list of existing indices is read on the UI thread before the task starts. It
            // decides whether the safety snapshot can be taken.
            string[] allIndices = mClient.Indices.GetAlias(mClient.DralelioIndexNameWildCards).Indices.Select(x => x.Key.ToString()).ToArray();

            // Set inside the task and read again after the task is waited on. If the user
            // declines, the completion message is skipped.
            bool continueWithImport = true;

            var progressDialog = mGrid.GetProgressBarWindow();
            progressDialog.Setup("Importing Indices...", 101, null, false, true);

            mLoadingTask = new Task(() =>
            {
                try
                {

                    Logger.Log(this, Level.LogInformation, "RunIndexArchiveImport() - sourceZipPath: [{0}], repository: [{1}], unzipFolderDestination: [{2}], snapshotBeforeImport: [{3}]", sourceZipPath, repositoryName, indicesUnzipFolderDestination, snapshotBeforeImport);

                    if (snapshotBeforeImport)
                    {
                        if (allIndices.Any())
                        {
                            Logger.Log(this, Level.LogInformation, "User chose to create full cluster snapshot before import.");
                            var clusterSnapshotRepo = ElasticsearchUtil.ArchiveRepository;
                            var clusterSnapshotName = CreateSnapshotName(allIndices, clusterSnapshotRepo);
                            progressDialog.SetStatus1("Creating full cluster snapshot...", true);
                            // Snapshots every existing index into the archive repository under a
                            // generated name, so it survives the temporary repository's deletion.
                            var wasSnapshotSuccessful = CreateSnapshot(allIndices, clusterSnapshotRepo, clusterSnapshotName, false, 1, 1);
                            if (wasSnapshotSuccessful)
                            {
                                Logger.Log(this, Level.LogInformation, "Successfully created snapshot '{0}'", clusterSnapshotName);
                            }
                            else
                            {
                                Logger.Log(this, Level.LogError, "Failed to create snapshot '{0}'", clusterSnapshotName);
                                var dialogResult = MessageBox.Show("Failed to create snapshot.\n\nWould you like to continue with the import?", "Snapshot Failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                // Answering No skips every import step. The finally block still
                                // runs its cleanup.
                                continueWithImport = (dialogResult == DialogResult.Yes);
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.LogInformation, "Not creating snapshot because there are no existing indices.");

                        }
                    }

                    if (continueWithImport)
                    {
                        progressDialog.SetStatus1("Preparing repository...", true);
                        // Any leftover repository is removed before the repository is registered
                        // again under the same name.
                        DeleteRepository(repositoryName);
                        ElasticsearchUtil.CreateRepository(repositoryName, repositoryName, true);

                        progressDialog.SetStatus1("Extracting archive...", true);
                        // The outer archive is extracted first. The checks below then look for the
                        // two inner zips by their fixed names.
                        Unzip(sourceZipPath, tempFolder);

                        if (File.Exists(indicesExtractedFilePath))
                        {
                            Logger.Log(this, Level.LogInformation, "RunIndexArchiveImport() - [{0}] found, unzipping to [{1}]...", Helper.INDICES_ARCHIVE_FILENAME, indicesUnzipFolderDestination);
                            progressDialog.SetStatus1("Extracting indices...", true);
                            // The indices zip goes under BackupDir\SearchStorage, the same base
                            // the export zipped the repository folder from.
                            Unzip(indicesExtractedFilePath, indicesUnzipFolderDestination);
                        }
                        else
                        {
                            Logger.Log(this, Level.LogError, "RunIndexArchiveImport() - '{0}' missing from '{1}'.", Helper.INDICES_ARCHIVE_FILENAME, sourceZipPath);
                            // Without the indices zip there is nothing to restore, so the import
                            // stops here. The catch below logs it and the failure message shows
                            // this text.
                            throw new Exception("The archive zip file is incompatible with the installed version.");
                        }

                        if (File.Exists(emailsExtractedFilePath))
                        {
                            Logger.Log(this, Level.LogInformation, "RunIndexArchiveImport() - [{0}] found, unzipping to [{1}]...", Helper.EMAILS_ARCHIVE_FILENAME, emailsUnzipFolderDestination);

                            progressDialog.SetStatus1("Extracting emails...", true);
                            // Emails are optional. They are extracted into the multimedia storage
                            // path, which GetMultimediaStoragePath creates if needed.
                            Unzip(emailsExtractedFilePath, emailsUnzipFolderDestination);
                        }
                        else
                        {
                            Logger.Log(this, Level.LogWarning, "RunIndexArchiveImport() - Friendly warning, '{0}' missing from '{1}'. This is ok if email messages were not included in the archive.", Helper.EMAILS_ARCHIVE_FILENAME, sourceZipPath);
                        }

                        progressDialog.SetStatus1("Restoring snapshot...", true);
                        // Restores the snapshot named after the repository, matching the name the
                        // export gave it.
                        RestoreSnapshot(repositoryName, repositoryName, false);
                    }

                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.LogError, "RunIndexArchiveImport() - {0}", e.Message);
                    throw e.InnerException ?? e;
                }
                finally
                {
                    progressDialog.SetStatus1("Cleaning up temporary files and folders...", true);
                    Logger.Log(this, Level.LogInformation, "RunIndexArchiveImport() - Cleaning up temp files and folders...");
                    // The temporary repository and extraction folder are removed whether the
                    // import succeeded, failed or was declined.
                    DeleteRepository(repositoryName);
                    Helper.DeleteFolder(tempFolder);
                    UpdateProgressDialog(101, false, true);
                }
            });

            mLoadingTask.Start();
            mGrid.GetProgressBarWindow().ShowDialog();
            Task.WhenAny(mLoadingTask).Wait();

            // When the user declined after a failed safety snapshot, no message is shown at all.
            if (continueWithImport)
            {
                if (mLoadingTask.Exception == null)
                {
                    mGrid.RefreshHeadToolstrip(true);
                    mIndexArchiveWizard.Close();
                    MessageBox.Show("The index archive import wizard completed successfully.", "Index archive import complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Prefers the inner exception's message, since the task wrapped the error it
                    // threw.
                    var message = mLoadingTask.Exception.InnerException.Message ?? mLoadingTask.Exception.Message;
                    MessageBox.Show($"Index archive import wizard failed.\n\n{message}", "Index archive import failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion Other Events

    }
}
