/*
 * Wraps the bundled 7-Zip command-line tool for zipping and unzipping through a PowerShell task,
 * and holds the form handlers for the document cleanup wizard, index copying and disk watermark
 * settings. Long operations share one pattern: a background Task does the work while a second task
 * (StartProgressBarTask or an inline ticker) drives the progress dialog from a time estimate, and
 * a CancellationTokenSource cancelled in a finally block stops that ticker whatever the outcome.
 * Zip work writes the source paths to a list file in a fresh temp folder so 7-Zip can read them
 * with its @file syntax, and every path inside a script is single-quoted by QuoteForPowershell.
 * The cleanup wizard and the select-date handler both push their query into the grid's search box
 * and re-run the grid query before reading back mLastQuery. Index copies run one after another,
 * each reindexing into a "_copy" index and carrying over the source's aliases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Mi.GridComponent;

using Mi.Settings;

using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

using ElasticsearchUtil = jaltaRen.MCC.Server.Common.Elasticsearch.ElasticsearchUtil;
using PowershellTask = jaltaRen.MCC.Server.Common.Elasticsearch.Helpers.PowershellTask;
using Version = jaltaRen.MCC.Server.Common.Elasticsearch.ElasticsearchUtil.Version;
using Nest;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.BAL;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        #region Constants

        // Keeps the message box on top of other windows
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        #endregion

        #region Form Helpers

        /// <summary>
        /// Creates a file containing a list of files and folders to be added to a 7zip archive
        /// </summary>
        /// <param name="sourceFilesOrFolders">Files to add to the file list</param>
        private string Create7ZipListFile(List<string> sourceFilesOrFolders)
        {
            // Any failure is logged and rethrown; in CreateZip this happens before ledgerFile is
            // assigned, so its finally block skips the list cleanup but still stops the progress
            // task.
            try
            {
                Logger.Log(this, Level.Informational, "Creating 7zip source file list...");
                
                // GetTempFileName creates a zero-byte, uniquely named .tmp file in the temp
                // folder; its name without the extension becomes the name of a new folder beside
                // it, so the list file gets a folder of its own.
                var randomString = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
                var tempFolderPath = Path.Combine(Path. GetTempPath(), randomString);
                Directory.CreateDirectory(tempFolderPath);
                var tempFilePath = Path.Combine(tempFolderPath, "filesAndFolders.lst");
                
                // Each path is wrapped in double quotes and written on its own line, so 7-Zip
                // reads a path containing spaces as one entry; for C:\a b and D:\c.txt the file
                // holds "C:\a b" and "D:\c.txt" on two lines.
                File.WriteAllText(tempFilePath,string.Join(Environment.NewLine, sourceFilesOrFolders.Select(x => $"\"{x}\"".ToString())));
                
                Logger.Log(this, Level.Informational, $"7zip source file list successfully created: [{tempFilePath}]");
                // The returned path points at the list file itself; its folder and the reserving
                // .tmp file are removed by CreateZip's finally block.
                return tempFilePath;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"Error creating 7zip source file list. {e.Message}");
                throw e;
            }
        }

        /// <summary>
        /// Sums the byte sizes of the listed entries, counting every file under a folder
        /// recursively; paths that are neither an existing folder nor an existing file add nothing.
        /// The result only feeds the progress time estimate, so an exception is logged and the
        /// partial total reached so far is returned rather than failing the zip. Example: a folder
        /// holding 300 and 700 byte files plus a separate 1,000 byte file gives 2,000.
        /// </summary>
        private double GetFilesize(List<string> sourceFilesOrFolders)
        {
            double filesize = 0;

            try
            {
                foreach (var sourceFileOrFolder in sourceFilesOrFolders)
                {
                    if (Directory.Exists(sourceFileOrFolder))
                    {
                        filesize += Directory.EnumerateFiles(sourceFileOrFolder, "*", SearchOption.AllDirectories).Sum(fileInfo => new FileInfo(fileInfo).Length);
                    }
                    else if (File.Exists(sourceFileOrFolder))
                    {
                        filesize += new FileInfo(sourceFileOrFolder).Length;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"GetFilesize() - Failed to get size of sourceFilesOrFolders. {e.Message}");
            }

            return filesize;
        }

        /// <summary>
        /// Wraps a value in a literal PowerShell string so that no part of it is expanded or executed
        /// </summary>
        private static string QuoteForPowershell(string value)
        {
            // Inside single quotes PowerShell expands no variables or subexpressions, and a
            // literal quote is written by doubling it; for example C:\it's here becomes 'C:\it''s
            // here'. Null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Single-source overload: a null or empty source is logged and skipped instead of being
        /// passed on; otherwise it delegates to the list overload with the same destination and
        /// level.
        /// </summary>
        private void CreateZip(string sourceFileOrFolder, string destinationFile, int compressionLevel = 5)
        {
            if (String.IsNullOrEmpty(sourceFileOrFolder))
            {
                Logger.Log(this, Level.Informational, "Skipping create .zip file because there is no source file or folder.");
                return;
            }

            CreateZip(new List<string> { sourceFileOrFolder }, destinationFile, compressionLevel);
        }

        /// <summary>
        /// Compresses the given files and folders into one zip at destinationFile by running the
        /// bundled 7za.exe through a PowerShell task, while a progress task estimates completion
        /// from the total input size. An empty destination is an error, but a null or empty source
        /// list is a logged no-op. Script errors are rethrown after logging, and the list file, its
        /// folder and the reserving .tmp file are removed whatever the outcome.
        /// </summary>
        private void CreateZip(List<string> sourceFilesOrFolders, string destinationFile, int compressionLevel = 5)
        {
            if (String.IsNullOrEmpty(destinationFile))
            {
                Logger.Log(this, Level.Error, "CreateZipFile() - destinationFile is empty");
                throw new Exception("DestinationFile is empty");
            }

            if (sourceFilesOrFolders == null || sourceFilesOrFolders.Count == 0)
            {
                Logger.Log(this, Level.Informational, "Skipping create .zip file because there are no source files or folders.");
                return;
            }

            // The exe is checked before any progress task is started, so a missing tool fails
            // without touching the progress dialog.
            var sevenZipExePath = Path.Combine(Common.InstallDir, @"PreReqs\7za.exe");
            if (!File.Exists(sevenZipExePath))
            {
                throw new Exception($"7zip exe missing from [{sevenZipExePath}]");
            }

            // Levels outside this set fall back to 5, e.g. 4 or 10 becomes 5 while 7 stays 7; the
            // chosen value ends up in the -mx switch of the script.
            var validCompressionLevel = new int[] { 0, 1, 3, 5, 7, 9 };
            compressionLevel = validCompressionLevel.Contains(compressionLevel) ? compressionLevel : 5;  // Installer uses diskarchive's compression setting to get the right parameter for Start-Process '-mx7'

            //  Time estimate is rounded-up to the nearest second
            var filesize = GetFilesize(sourceFilesOrFolders);
            // Worked example: if the form's bytesPerSecond were 5,000,000, a 12,000,000-byte input
            // gives Ceiling(2.4) + 1 = 4 seconds and an empty input gives 1. StartProgressBarTask
            // divides by this value, so it must stay above zero.
            var estimatedSeconds = Math.Ceiling(filesize / bytesPerSecond) + 1;
            estimatedSeconds = Math.Max(estimatedSeconds, 1);

            Logger.Log(this, Level.Informational, "CreateZipFile() - sourceFilesOrFolders ({0}), destinationFile: [{1}], fileSize: [{2}], bytesPerSecond: [{3}], estimatedSeconds: [{4}]", sourceFilesOrFolders.Count, destinationFile, filesize, bytesPerSecond, estimatedSeconds);
            // Declared outside the try so the finally block can tell whether a list file was made;
            // it stays null if Create7ZipListFile throws.
            string ledgerFile = null;
            
            // Shared with the progress task; cancelling it in finally is what stops that task on
            // success and failure alike.
            var cancelToken = new CancellationTokenSource();
            
            try
            {
                // Returns at once; the progress task runs while the list file is written and the
                // script executes.
                StartProgressBarTask(estimatedSeconds, "Create zip", cancelToken);
                
                var task = new PowershellTask();
                ledgerFile = Create7ZipListFile(sourceFilesOrFolders);
                // The script aliases the exe as sz and runs "a -tzip -mx<level> <dest> @<list>
                // -y": add to a zip-format archive at the chosen level, read the sources from the
                // list file and answer yes to prompts. Quoting "@" together with the list path
                // keeps them one argument. The working directory is the destination's folder.
                task.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>
                    {
                        new jaltaRen.Configuration.TaskManagement.TaskParameter("workingdirectory", Path.GetDirectoryName(destinationFile)),
                        new jaltaRen.Configuration.TaskManagement.TaskParameter("script", $"set-alias sz {QuoteForPowershell(sevenZipExePath)}; sz a -tzip -mx{compressionLevel} {QuoteForPowershell(destinationFile)} {QuoteForPowershell("@" + ledgerFile)} -y;")
                    };
                // Script failures are reported through HasErrors and ErrorDetails, which are
                // checked next and turned into an exception.
                task.Process();

                if (task.HasErrors)
                {
                    Logger.Log(this, Level.Error, "CreateZipFile() - The powershell script had the following error: {0}", task.ErrorDetails.Message);
                    throw new Exception(task.ErrorDetails.Message);
                }

                // Removes the list file after a successful run; the finally block below also
                // deletes its whole folder, which covers the failure path.
                if (File.Exists(ledgerFile))
                {
                    File.SetAttributes(ledgerFile, FileAttributes.Normal);
                    File.Delete(ledgerFile);
                }

                Logger.Log(this, Level.Informational, "CreateZipFile() - Successfully created .zip file [{0}]", destinationFile);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Informational, "CreateZipFile() - Failed to create .zip file [{0}]. {1}", destinationFile, e.Message);
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
            finally
            {
                // Stops the progress task first; without this it would keep looping and updating
                // the dialog after the zip has ended.
                cancelToken.Cancel();

                if (ledgerFile != null)
                {
                    try
                    {
                        // The list folder is named after the zero-byte .tmp file that reserved it.
                        var ledgerFolder = Path.GetDirectoryName(ledgerFile);
                        if (Directory.Exists(ledgerFolder))
                        {
                            Directory.Delete(ledgerFolder, true);
                        }
                        // For a folder %TEMP%\tmpAB12 this rebuilds %TEMP%\tmpAB12.tmp;
                        // File.Delete does not throw when that file no longer exists.
                        File.Delete(ledgerFolder + ".tmp");
                    }
                    catch (Exception cleanupException)
                    {
                        // Cleanup errors are only logged so they never replace the zip result or
                        // the exception being rethrown.
                        Logger.Log(this, Level.Error, "CreateZipFile() - Failed to remove 7zip source file list. {0}", cleanupException.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Extracts a zip into destinationFolder with the bundled 7za.exe through a PowerShell
        /// task, using the same progress and error pattern as CreateZip but estimating time from
        /// the compressed archive size. A null, empty or missing archive path is rejected before
        /// anything starts.
        /// </summary>
        private void Unzip(string sourceZipPath, string destinationFolder)
        {
            if (string.IsNullOrEmpty(sourceZipPath) || !System.IO.File.Exists(sourceZipPath))
            {
                throw new Exception($@"'{sourceZipPath}' not found.");
            }

            var sevenZipExePath = System.IO.Path.Combine(Common.InstallDir, @"PreReqs\7za.exe");
            if (!File.Exists(sevenZipExePath))
            {
                throw new Exception($"7zip exe missing from [{sevenZipExePath}]");
            }

            //  Time estimate is rounded-up to the nearest second
            var filesize = (File.Exists(sourceZipPath)) ? new FileInfo(sourceZipPath).Length : 0;
            // The estimate uses the archive's compressed length; with bytesPerSecond at 5,000,000
            // a 3,000,000-byte zip gives Ceiling(0.6) + 1 = 2 seconds.
            var estimatedSeconds = Math.Ceiling(filesize / bytesPerSecond) + 1;
            estimatedSeconds = Math.Max(estimatedSeconds, 1);

            Logger.Log(this, Level.Informational, "Unzip() - sourceZipPath: [{0}], destinationFolder: [{1}], fileSize: [{2}], bytesPerSecond: [{3}], estimatedSeconds: [{4}]", sourceZipPath, destinationFolder, filesize, bytesPerSecond, estimatedSeconds);
            
            var cancelToken = new CancellationTokenSource();
            try
            {
                StartProgressBarTask(estimatedSeconds, "Unzip", cancelToken);
                
                var task = new PowershellTask();
                // "x" extracts while keeping the folder paths stored in the archive; -o must be
                // joined to the output folder with no space, which is why "-o" is quoted together
                // with the path as one argument, and -y answers yes to prompts such as
                // overwriting. The working directory is the destination folder's parent.
                task.Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>
                    {
                        new jaltaRen.Configuration.TaskManagement.TaskParameter("workingdirectory", Path.GetDirectoryName(destinationFolder)),
                        new jaltaRen.Configuration.TaskManagement.TaskParameter("script", $"set-alias sz {QuoteForPowershell(sevenZipExePath)}; sz x {QuoteForPowershell(sourceZipPath)} {QuoteForPowershell("-o" + destinationFolder)} -y;")
                    };
                task.Process();

                if (task.HasErrors)
                {
                    Logger.Log(this, Level.Error, "Unzip() - The powershell script had the following error: {0}", task.ErrorDetails.Message);
                    throw new Exception(task.ErrorDetails.Message);
                }

                Logger.Log(this, Level.Informational, "Unzip() - Successfully unzipped [{0}] to [{1}]", sourceZipPath, destinationFolder);
                // Cancelled here on success and again in finally, so the progress task stops on
                // every exit path.
                cancelToken.Cancel();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Unzip() - Failed to unzip [{0}] to [{1}]. {2}", sourceZipPath, destinationFolder, e.Message);
                throw;
            }
            finally
            {
                cancelToken.Cancel();
            }
        }

        /// <summary>
        /// Starts a background task that moves the progress dialog every 250 ms from elapsed time
        /// against the estimate, until the given token is cancelled. The percentage is capped at 99
        /// so the bar never reads complete while work is still running. Example: with an estimate
        /// of 4 seconds, 2 seconds in gives 50 and 6 seconds in gives 150, shown as 99. The started
        /// task is not kept or awaited; its loop ends by throwing OperationCanceledException, which
        /// marks that task cancelled.
        /// </summary>
        private void StartProgressBarTask(double estimatedSeconds, string taskName, CancellationTokenSource cancelToken)
        {
            // Passing the token to StartNew also means the task does not run at all if it is
            // cancelled before it is scheduled.
            Task.Factory.StartNew(() =>
            {
                var percentage = 0;
                var progressBarStopwatch = new Stopwatch();
                var updateStopwatch = new Stopwatch();
                progressBarStopwatch.Start();
                updateStopwatch.Start();
                
                while (true)
                {
                    if (cancelToken.IsCancellationRequested)
                    {
                        Logger.Log(this, Level.Informational, "Task '{0}' ended.", taskName);
                        cancelToken.Token.ThrowIfCancellationRequested();
                    }
                    
                    // The cast truncates, so 1.9 seconds of a 4-second estimate gives 47, not 48.
                    percentage = (int)((progressBarStopwatch.Elapsed.TotalSeconds / estimatedSeconds) * 100);
                    percentage = Math.Min(percentage, 99);
                    UpdateProgressDialog(percentage, false, true);
                    
                    // A cancel arriving during this sleep is noticed on the next loop pass, after
                    // one more CheckTaskRunning call and before any further dialog update.
                    Thread.Sleep(250);

                    CheckTaskRunning(taskName, updateStopwatch, progressBarStopwatch);
                }
            }, cancelToken.Token);
        }

        /// <summary>
        /// Restarts paging at the first page with the configured page size and clears the grid
        /// before querying, so rows from an earlier query are not mixed with the new ones; the
        /// query must run before RefreshGrid shows its results.
        /// </summary>
        private void RefreshResetGrid()
        {
            mMessagesToSkip = 0;
            mMessagesQuerySize = mGlobal.PageSize;
            ResetGrid();
            QueryElasticIndex();
            RefreshGrid();
        }
        
        #endregion

        #region Callbacks

        /// <summary>
        /// Handler for the cleanup wizard's run action: applies the wizard's query to the grid,
        /// counts matching case, multimedia and voice documents, asks for confirmation and then
        /// deletes the selected kinds on a background task. Nothing is deleted unless the user
        /// answers Yes, and only kinds that are both selected and have matches are fetched.
        /// </summary>
        private void RunCleanupWizard(object myObject, EventArgs myArgs)
        {
            var deleteMessage = mCleanupWizard.GetDeleteMessages();
            var deleteVoice = mCleanupWizard.GetDeleteVoice();
            var deleteCase = mCleanupWizard.GetDeleteCase();
            var queryString = mCleanupWizard.GetQueryString();
            // Kept in form fields rather than locals, so the values persist after this handler
            // returns.
            deleteOneAtATime = mCleanupWizard.GetDeleteOneAtATime();
            publishWorkItemComplete = mCleanupWizard.GetPublishComplete();

            // Validate servicebus readiness before proceeding
            if (!isArchiveServer && publishWorkItemComplete)
            {
                // Only checked when completions will be published and this is not an archive
                // server; if the service bus is not ready the handler returns before the grid is
                // touched.
                if (!Helper.CheckMassTransitReadiness(mGrid.ServiceBusInitialized()))
                {
                    return;
                }
            }

            // Update grid
            mGrid.GetSearchTextBox().Text = queryString;
            RefreshResetGrid();

            // Values of queryString could adjust in RefreshResetGrid when date range is selected
            queryString = mLastQuery;

            Logger.Log(this, Level.Informational, "RunCleanupWizard() - deleteMessage[{0}] deleteVoice[{1}] deleteCase[{2}] queryString[{3}]", deleteMessage, deleteVoice, deleteCase, queryString);
            // Filled by the background task and read in the Invoke callback; each stays 0 for a
            // kind that was not selected, had no matches or was skipped by cancel.
            float deleteMessageCount = 0;
            float deleteVoiceCount = 0;
            float deleteCaseCount = 0;

            // Counted before the task is built, so the confirmation dialog can show them and kinds
            // with zero matches are skipped.
            float messageCount = GetIndexDocumentCount(MessageSearchAllAlias, queryString);
            float voiceCount = GetIndexDocumentCount(VoiceSearchAllAlias, queryString);
            float caseCount = GetIndexDocumentCount(CaseSearchAllAlias, queryString);

            mCancelWizardBtnPressed = false;
            // Created but not started; it only runs after a Yes in the confirmation below. Cases
            // are handled first, then multimedia, then voice, and the cancel flag is checked
            // before each fetch and again before each delete.
            var task = new Task(() =>
            {
                if (!(mCancelWizardBtnPressed) && deleteCase && caseCount > 0)
                {
                    // Get all cases that match query
                    var caseData = GetAllDocumentsInIndex<CaseRecord>(CaseSearchAllAlias, queryString, true);

                    // Delete cases
                    if (!mCancelWizardBtnPressed)
                    {
                        deleteCaseCount = DeleteData<CaseRecord>(caseData, true);
                        Logger.Log(this, Level.Informational, "Cleanup wizard finished deleting cases with queryString [{0}]", queryString);
                    }
                }
                if (!(mCancelWizardBtnPressed) && deleteMessage && messageCount > 0)
                {
                    // Get all messages that match query
                    var messageData = GetAllDocumentsInIndex<MsgRecord>(MessageSearchAllAlias, queryString, true);

                    // Delete multimedia messages
                    if (!mCancelWizardBtnPressed)
                    {
                        deleteMessageCount = DeleteData<MsgRecord>(messageData, true);
                        Logger.Log(this, Level.Informational, "Cleanup wizard finished deleting multimedia messages with queryString [{0}]", queryString);
                    }
                }
                if (!(mCancelWizardBtnPressed) && deleteVoice && voiceCount > 0)
                {
                    // Get all voice messages that match query
                    var voiceData = GetAllDocumentsInIndex<VoiceRecord>(VoiceSearchAllAlias, queryString, true);

                    // Delete voice messages
                    if (!mCancelWizardBtnPressed)
                    {
                        deleteVoiceCount = DeleteData<VoiceRecord>(voiceData, true);
                        Logger.Log(this, Level.Informational, "Cleanup wizard finished deleting voice messages with queryString [{0}]", queryString);
                    }
                }
                
                // Invoke runs this block on the UI thread and blocks the task until it completes,
                // so the one-second sleep inside also holds the UI thread.
                Invoke(new MethodInvoker(() =>
                {
                    // Wait a bit before refreshing the results label so the finished delete operations get indices....
                    System.Threading.Thread.Sleep(1000);

                    // The singular noun is used only for a count of exactly 1, e.g. 1 gives "1
                    // Multimedia document" and 0 gives "0 Multimedia documents".
                    mCleanupWizard.GetResultsLabel().Text = $"Deleted {deleteMessageCount.FormatNumber()} Multimedia {(deleteMessageCount == 1 ? "document" : "documents")}, " +
                        $"{deleteVoiceCount.FormatNumber()} Voice {(deleteVoiceCount == 1 ? "document" : "documents")}, and {deleteCaseCount.FormatNumber()} {(deleteCaseCount == 1 ? "case" : "cases")}.";
                    // casesDeleted and popularityRecordsDeleted are form-level collections; their
                    // counts are read here before being cleared below.
                    mCleanupWizard.GetResultsLabel2().Text = $"Deleted {casesDeleted.Count.FormatNumber()} associated {(casesDeleted.Count == 1 ? "case" : "cases")} and {popularityRecordsDeleted.Count.FormatNumber()} popularity {(popularityRecordsDeleted.Count == 1 ? "record" : "records")}.";
                }));
                
                // Clean up in case query parameters are changed
                associatedCasesToDelete.Clear();
                // These collections are fields, so without clearing them the next run would start
                // with this run's entries.
                popularityRecordsToDelete.Clear();

                // Reset tallies
                casesDeleted.Clear();
                popularityRecordsDeleted.Clear();

                // Reset cancel button press
                mCancelBtnPressed = false;

                // Update the wizard
                mCleanupWizard.EnableAllFormItems(true);
                // Re-enables the wizard controls that were disabled just before task.Start.
                mCleanupWizard.EnableDeleteRadio();
            });

            // & binds tighter than |, so this reads (messageCount > 0 and deleteMessage) or
            // (voiceCount > 0 and deleteVoice) or (caseCount > 0 and deleteCase); any kind that is
            // both selected and matched leads to the confirmation.
            if (messageCount > 0 & deleteMessage | voiceCount > 0 & deleteVoice | caseCount > 0 & deleteCase)
            {
                // Only the selected kinds are listed, each with its count; answering No leaves the
                // task unstarted and the form enabled.
                if (MessageBox.Show($"Are you sure you want to run the Document Cleanup Wizard to Delete documents and associated records?\n\n" +
                    $"{(deleteCase ? "Cases that will be deleted: " + caseCount.FormatNumber() + "\n" : "")}{(deleteMessage ? "Multimedia documents that will be deleted: " + messageCount.FormatNumber() + "\n" : "")}{(deleteVoice ? "Voice documents that will be deleted: " + voiceCount.FormatNumber() : "")}", "Run Document Cleanup Wizard",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Disable wizard button
                    mCleanupWizard.EnableAllFormItems(false);
                    task.Start();
                }
            }
            else
            {
                // Also shown when matches exist only for kinds that were not selected.
                MessageBox.Show($"There are no documents found in the specified date range.", "No Documents Found",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Applies the date form's query to the grid through the same reset-and-query path as the
        /// cleanup wizard.
        /// </summary>
        private void GridOnSelectDateRunButtonPressed(object myObject, EventArgs myArgs)
        {
            var queryString = mSelectDateForm.GetQueryString();
            
            // Update grid
            mGrid.GetSearchTextBox().Text = queryString;
            RefreshResetGrid();

            // Read back after the refresh because the grid query can rewrite the text; here it is
            // only used for the log line.
            queryString = mLastQuery;

            Logger.Log(this, Level.Informational, "GridOnSelectDateRunButtonPressed() - Search using queryString[{0}]", queryString);
        }

        private void OnCopyIndicesButtonPressed(Object myObject, EventArgs myArgs)
        {
            // CopyIndices runs only when ValidationOk returns true for this prompt.
            if (ValidationOk("Copy Index", "", MessageBoxIcon.Question))
            {
                CopyIndices();
            }
        }

        /// <summary>
        /// Copies each index checked in the index management form into a new index with a "_copy"
        /// suffix, reindexing its documents and re-adding its aliases, while a modal progress
        /// dialog runs. The copies run one after another on a background task; after the dialog
        /// closes, a summary reports how many were copied and whether the run was cancelled or
        /// failed.
        /// </summary>
        private void CopyIndices()
        {
            var selectedIndices = mIndexManagementForm.GetSelectedIndices();
            var total = (float) selectedIndices.Count();
            var count = 0f;
            var progressDialog = mGrid.GetProgressBarWindow();
            // The maximum of 101 is the same value the task's finally block reports when it ends.
            progressDialog.Setup("Copying Indices...", 101, GridOnCancelLoadingBtnClicked, true);
            progressDialog.SetStatus1("Please wait...", true);
            // Reset so a cancel left over from an earlier run does not stop this run after its
            // first index.
            mCancelBtnPressed = false;
            mLoadingCancelToken = new System.Threading.CancellationTokenSource();

            Logger.Log(this, Level.Informational, "Copying selected indices...");

            mLoadingTask = new Task(() => {

                try
                {
                    // Each index runs in its own inner task that is waited on immediately, so
                    // copies are strictly sequential and the cancel check runs between them.
                    foreach (var indexName in selectedIndices)
                    {
                        //  Copying a copy caused 409 from NEST "resource_already_exists_exception"...
                        Task.Factory.StartNew(() =>
                        {
                            var cancelToken = new CancellationTokenSource();

                            try
                            {
                                // Copies of copies are refused and that index is skipped;
                                // returning from the inner lambda ends only this index and the
                                // loop moves on. The box is shown from a background thread with no
                                // owner window, and the top-most option keeps it in front of the
                                // progress dialog.
                                if (Helper.IsIndexCopy(indexName))
                                {
                                    MessageBox.Show(
                                        $@"Cannot copy index '{indexName}' because it's a copy.",
                                        "Cannot Copy Index",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxTopMost);

                                    return;
                                }

                                var indexCopyName = $"{indexName}_copy";
                                // CreateIndexNameCopy returns Yes to go ahead, No on failure
                                // (reported here) and Cancel to skip this index silently.
                                var result = CreateIndexNameCopy(indexCopyName);

                                if (result == DialogResult.No)
                                {
                                    MessageBox.Show($@"Failed to make a copy of index '{indexName}'.", "Error Creating Index Copy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                if (result == DialogResult.Cancel)
                                {
                                    return;
                                }
                                if (result == DialogResult.Yes)
                                {
                                    // Remove checkmark from texts that appear twice
                                    mIndexManagementForm.PopulateIndices();

                                    // Time estimate is rounded-up to the nearest second
                                    var docCount = (double)ElasticsearchUtil.GetIndexDocumentCount(indexName);
                                    // Example: 1,500 documents at 300 per second gives Ceiling(5)
                                    // + 1 = 6 seconds; an empty index gives 1, so the progress
                                    // task never divides by zero.
                                    var docsPerSecond = 300d;
                                    var estimatedSeconds = Math.Ceiling(docCount / docsPerSecond) + 1;
                                    // Aliases are read from the source before reindexing and added
                                    // to the copy afterwards, so the copy carries the same alias
                                    // names.
                                    var aliases = ElasticsearchUtil.GetAliases(indexName);

                                    Logger.Log(this, Level.Informational,
                                        "CopyIndices() - index: [{0}], docCount: [{1}], docsPerSecond: [{2}], estimatedSeconds: [{3}]",
                                        indexName, docCount.FormatNumber(), docsPerSecond, estimatedSeconds);
                                    // This per-index token is cancelled in the finally block
                                    // below, which stops its progress task whether the copy
                                    // succeeded or threw.
                                    StartProgressBarTask(estimatedSeconds, "Copy index", cancelToken);
                                    progressDialog.SetStatus1($"Copying index '{indexName}'", true);
                                    // count + 1 is the position of the copy now running, e.g. "2
                                    // of 5" while the second successful copy runs; because count
                                    // advances only on success, a skipped index does not move the
                                    // number.
                                    progressDialog.SetStatus2($"{(count + 1).FormatNumber()} of {total.FormatNumber()}", true);
                                    ElasticsearchUtil.Reindex(indexName, indexCopyName, ElasticsearchUtil.Version.New, docCount);

                                    foreach (var alias in aliases)
                                    {
                                        ElasticsearchUtil.AddAlias(indexCopyName, alias);
                                    }

                                    Logger.Log(this, Level.Informational, "CopyIndices() - Successfully copied index '{0}'.", indexName);

                                    //  Get latest indices to update states. (Green, Yellow, Red)
                                    mIndexManagementForm.PopulateIndices();
                                    // Only this branch increments count, so refused, declined or
                                    // failed indices are not counted in the summary.
                                    count++;
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Log(this, Level.Error, "Copy index failed with exception {0}", e.Message);
                                // Whatever escapes here is wrapped in an AggregateException by
                                // Wait, which the outer catch unwraps again.
                                throw e.InnerException ?? e;
                            }
                            finally
                            {
                                cancelToken.Cancel();
                            }
                        }).Wait();  // Wait only works if a task is started...

                        // Checked only after the current index finishes, so a cancel takes effect
                        // between indices.
                        if (mCancelBtnPressed)
                        {
                            Logger.Log(this, Level.Informational, "CopyIndices() - Cancel button pressed.");
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Copy index failed with exception {0}", e.Message);
                    // Unwraps the AggregateException from Wait so the original error becomes the
                    // InnerException of mLoadingTask.Exception, whose message the summary shows. A
                    // failure ends the whole loop, so later indices are not copied.
                    throw e.InnerException ?? e;
                }
                finally
                {
                    // Runs on every exit path, success, failure or cancellation, reporting the 101
                    // given as the maximum in Setup.
                    UpdateProgressDialog(101, false, true);
                }
            });

            // Only step into loading dialog when there's work to do ...
            if (total > 0)
            {
                // With no selection the task is never started and no dialog is shown.
                mLoadingTask.Start();
                // ShowDialog is modal, so the summary below runs only after the dialog closes.
                progressDialog.ShowDialog();
                
                // User either cancelled or we finished copying
                if (mCancelBtnPressed)
                {
                    // Reset cancel button press on Cancel
                    mCancelBtnPressed = false;

                    /*
                     * Copy indices
                     */
                    // Set checkmarks back to neutral
                    mGrid.RefreshHeadToolstrip(true);
                    mIndexManagementForm.UncheckAllCheckboxes();
                    mIndexManagementForm.PopulateIndices();

                    // The checkboxes and grid toolstrip are reset the same way as after success,
                    // and count shows how many copies finished before the stop.
                    MessageBox.Show($"Copy indices cancelled. {count} of {total} indices were copied.", "Copy Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A null Exception means the loop ran to the end; indices that were refused or
                    // declined still count as not copied, so count can be below total here.
                    if (mLoadingTask.Exception == null)
                    {
                        /*
                         * Copy indices
                         */
                        // Set checkmarks back to neutral
                        mGrid.RefreshHeadToolstrip(true);
                        mIndexManagementForm.UncheckAllCheckboxes();
                        mIndexManagementForm.PopulateIndices();

                        MessageBox.Show($"Successfully copied {count} of {total} indices.", "Copy Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Shows the original error's message where there is one, falling back to
                        // the AggregateException's own message.
                        var message = mLoadingTask.Exception.InnerException != null ? mLoadingTask.Exception.InnerException.Message : mLoadingTask.Exception.Message;
                        MessageBox.Show($"Copy indices failed. {count} of {total} indices were copied.\n\n{message}", "Copy Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    }
                }
            }
            else
            {
                Logger.Log(this, Level.Informational, "There are no indices to copy.");
                MessageBox.Show($"There are no indices to copy.", "Copy Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Saves the disk watermark settings from the settings form to Elasticsearch and, when the
        /// form asks for it, restarts the Elasticsearch service, all on a background task behind a
        /// modal progress dialog with no cancel handler. The result box reports success only when
        /// that task ended without an exception.
        /// </summary>
        private void SaveWatermarkSettings(object myObject, EventArgs myArgs)
        {
            mGrid.GetProgressBarWindow().Setup("Saving Settings...", 100, null);
            mGrid.GetProgressBarWindow().SetStatus1("Please wait...");
            mLoadingCancelToken = new System.Threading.CancellationTokenSource();

            // Controls only the inline progress ticker below; it is cancelled in finally so the
            // ticker stops however the save ends.
            var cancelToken = new CancellationTokenSource();
            mLoadingTask = new Task(() =>
            {
                try
                {
                    // Report progress (from 0 to 99)
                    Task.Factory.StartNew(() =>
                    {
                        // Steps one percent every 50 ms, so the bar reaches its 99 cap after about
                        // 5 seconds and waits there until the work finishes; the ticker is never
                        // awaited, and throwing TaskCanceledException only ends it.
                        var percentage = 0;
                        do
                        {
                            percentage++;
                            percentage = Math.Min(percentage, 99);
                            UpdateProgressDialog(percentage, false);
                            System.Threading.Thread.Sleep(50);
                        } while (!cancelToken.IsCancellationRequested);

                        throw new TaskCanceledException();
                    }, cancelToken.Token);

                    ElasticsearchUtil.SetDiskWatermarkOption(mSettingsForm.GetDiskWatermarkDictionary());
                
                    // The status line is updated first, then the "elasticsearchv8" service is
                    // stopped before it is started again.
                    if (mSettingsForm.restartAfterSave)
                    {
                        mGrid.GetProgressBarWindow().SetStatus1("Restarting Elasticsearch service, please wait...");
                        Logger.Log(this, Level.Informational, "SaveWatermarkSettings() - User chose to restart Elasticsearch service.");
                        ElasticsearchUtil.StopService("elasticsearchv8");
                        ElasticsearchUtil.StartService("elasticsearchv8");
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "SaveWatermarkSettings() - Failed to save settings or restart service. {0}", e.Message);
                    // The bare throw faults mLoadingTask, which is how the summary below learns
                    // that the save failed.
                    throw;
                }
                finally
                {
                    cancelToken.Cancel();
                    // Sets the bar to 100, the maximum given in Setup, once the work and the
                    // ticker are done.
                    UpdateProgressDialog(100, false);
                }
            });
            
            mLoadingTask.Start();
            mGrid.GetProgressBarWindow().ShowDialog();

            // Read after the modal dialog closes; a faulted task means either the save or the
            // restart failed, and the message does not say which.
            var successful = mLoadingTask.Exception == null;
            MessageBox.Show($"{(successful ? "Successfully updated" : "Failed to restart service or save")} Elasticsearch disk watermark settings.", successful ? "Success" : "Failed", MessageBoxButtons.OK, successful ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }
        
        #endregion

    }
}
