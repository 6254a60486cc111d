/*
 * Packs usage zip files into one archive through three background workers run in sequence. The get
 * worker collects either the unsent files in the UsageData folder or, with CollectSent set, the
 * files in its Sent subfolder created within the chosen dates, and writes them into a temporary
 * zip. Its completion handler asks for a save path and starts the save worker, which moves or
 * copies the zip there. A successful save starts the move worker, which shifts the packed unsent
 * files into Sent. All stages share the progress fields, the status text and the list of packed
 * names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using UsageStatisticsUploader.Annotations;
using NotifyPropertyChangedInvocatorAttribute = Symerix.GridComponent.Annotations.NotifyPropertyChangedInvocatorAttribute;
using RelayCommand = jaltaRen.CustomControls.CommonLogin.LoginHelpers.RelayCommand<object>;
using UsageStatisticsUploader.Models;
using Directory = System.IO.Directory;

namespace UsageStatisticsUploader.ViewModels
{
    public class GetArchiveViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the dates and the CollectSent flag; the constructor writes it directly, so the
        /// range checks in the StartDate and EndDate setters do not run for the defaults.
        /// </summary>
        private readonly Archive mArchive;
        private readonly ICommand mCancelCommand;
        private readonly ICommand mGetArchiveCommand;
        /// <summary>
        /// Only the get and save workers accept cancellation; once the move worker starts, it runs
        /// to the end.
        /// </summary>
        private readonly BackgroundWorker mGetWorker;
        private readonly BackgroundWorker mSaveWorker;
        private readonly BackgroundWorker mMoveFilesWorker;
        private int mMaxProgress;
        private int mProgress;
        private string mProgressText;
        private string mStatusMessage;
        private bool mShowProgress;
        /// <summary>
        /// Names of the files written into the last archive; cleared when each build starts and
        /// read by the move worker, so only files actually packed are moved to Sent.
        /// </summary>
        private readonly List<string> mArchivedFiles = new List<string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public GetArchiveViewModel()
        {
            // The default range is the month ending yesterday, e.g. on 10 May it runs from 9 April
            // to 9 May, with unsent files selected.
            mArchive = new Archive { CollectSent = false, EndDate = DateTime.Today.AddDays(-1), StartDate = DateTime.Today.AddDays(-1).AddMonths(-1) };

            mGetArchiveCommand = new RelayCommand(GetArchive, CanGetArchive);
            mCancelCommand = new RelayCommand(Cancel, CanCancel);

            mGetWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            mGetWorker.DoWork += GetWorkerDoWork;
            mGetWorker.ProgressChanged += GetWorkerProgressChanged;
            mGetWorker.RunWorkerCompleted += GetWorkerRunWorkerCompleted;

            mSaveWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            mSaveWorker.DoWork += SaveWorkerDoWork;
            mSaveWorker.ProgressChanged += SaveWorkerProgressChanged;
            mSaveWorker.RunWorkerCompleted += SaveWorkerRunWorkerCompleted;

            mMoveFilesWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = false };
            mMoveFilesWorker.DoWork += MoveFilesWorkerDoWork;
            mMoveFilesWorker.ProgressChanged += MoveFilesWorkerReportProgress;
            mMoveFilesWorker.RunWorkerCompleted += MoveFilesWorkerRunWorkerCompleted;

            // Starts at 0 of 100 with the text "0%", and keeps the bar hidden until a build
            // begins.
            ResetProgress();
            ShowProgress = false;
        }

        public ICommand GetArchiveCommand
        {
            get { return mGetArchiveCommand; }
        }

        public ICommand CancelCommand
        {
            get { return mCancelCommand; }
        }

        public bool CollectSent
        {
            get { return mArchive.CollectSent; }
            set
            {
                mArchive.CollectSent = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A start later than the stored end date throws and leaves the stored value unchanged; a
        /// start equal to the end is allowed and gives a one-day range.
        /// </summary>
        public DateTime StartDate
        {
            get { return mArchive.StartDate; }
            set
            {
                if (mArchive.EndDate >= value)
                {
                    mArchive.StartDate = value;
                    OnPropertyChanged();
                }
                else
                {
                    throw new ApplicationException("Invalid date range");
                }
            }
        }

        /// <summary>
        /// The end must not precede the start and must be no later than yesterday, e.g. on 10 May
        /// the 9th is accepted and the 10th throws. Each setter checks against the other's stored
        /// value, so a new range lying wholly before the current start needs StartDate set first.
        /// </summary>
        public DateTime EndDate
        {
            get { return mArchive.EndDate; }
            set
            {
                if (mArchive.StartDate <= value && value <= DateTime.Today.AddDays(-1))
                {
                    mArchive.EndDate = value;
                    OnPropertyChanged();
                }
                else
                {
                    throw new ApplicationException("Invalid date range");
                }
            }
        }

        /// <summary>
        /// Exposes the same yesterday limit that the EndDate setter enforces.
        /// </summary>
        public DateTime MaxDate
        {
            get { return DateTime.Today.AddDays(-1); }
        }

        /// <summary>
        /// Raises PropertyChanged only when the value differs; MaxProgress, ProgressText,
        /// StatusMessage and ShowProgress follow the same pattern.
        /// </summary>
        public int Progress
        {
            get { return mProgress; }
            set
            {
                if (value != mProgress)
                {
                    mProgress = value;
                    OnPropertyChanged();
                }
            }
        }

        public int MinProgress
        {
            get { return 0; }
        }

        public int MaxProgress
        {
            get { return mMaxProgress; }
            set
            {
                if (value != mMaxProgress)
                {
                    mMaxProgress = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ProgressText
        {
            get { return mProgressText; }
            set
            {
                if (value != mProgressText)
                {
                    mProgressText = value;
                    OnPropertyChanged();
                }
            }
        }

        public string StatusMessage
        {
            get { return mStatusMessage; }
            set
            {
                if (value != mStatusMessage)
                {
                    mStatusMessage = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool ShowProgress
        {
            get { return mShowProgress; }
            set
            {
                if (value != mShowProgress)
                {
                    mShowProgress = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns the full path of the UsageData folder under Common.DataDir, and creates the
        /// folder on every read if it is missing.
        /// </summary>
        private static string Directory
        {
            get { return System.IO.Directory.CreateDirectory(Path.Combine(Common.DataDir, @"UsageData\")).FullName; }
        }

        /// <summary>
        /// The Sent subfolder of that folder, also created on demand; packed unsent files end up
        /// here.
        /// </summary>
        private static string SentDirectory
        {
            get { return System.IO.Directory.CreateDirectory(Path.Combine(Directory, @"Sent\")).FullName; }
        }

        private bool CanGetArchive(object obj)
        {
            // The workers share the progress state, so a new archive cannot start while a build,
            // save or move is still running.
            return !mGetWorker.IsBusy && !mSaveWorker.IsBusy && !mMoveFilesWorker.IsBusy && (!CollectSent || (CollectSent && EndDate >= StartDate));
        }

        /// <summary>
        /// RunWorkerAsync throws if the worker is already busy, so this relies on CanGetArchive
        /// having disabled the command while any worker runs.
        /// </summary>
        private void GetArchive(object obj)
        {
            mGetWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The move worker is left out because it does not support cancellation.
        /// </summary>
        private bool CanCancel(object obj)
        {
            return mGetWorker.IsBusy || mSaveWorker.IsBusy;
        }

        /// <summary>
        /// This only requests cancellation; each worker checks CancellationPending itself, so the
        /// stop takes effect at that worker's next check.
        /// </summary>
        private void Cancel(object obj)
        {
            if (mGetWorker.IsBusy)
            {
                mGetWorker.CancelAsync();
            }

            if (mSaveWorker.IsBusy)
            {
                mSaveWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Runs after the get worker finishes. e.Result is read only in the success branch, because
        /// reading it after an error or a cancellation throws. An empty selection ends in the error
        /// branch, e.g. "Error compiling usage archive. No applicable files in range."
        /// </summary>
        private void GetWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                StatusMessage = string.Format("Error compiling usage archive. {0}", e.Error.Message);
                Logger.Log(this, Level.ERROR, string.Format("Error compiling usage archive. {0}", e.Error));
                HideProgressBar();
            }
            else if (e.Cancelled)
            {
                StatusMessage = "Compiling usage archive cancelled";
                Logger.Log(this, Level.INFO, StatusMessage);
                HideProgressBar();
            }
            else
            {
                Logger.Log(this, Level.INFO, "Compiling usage archive complete, prompting user.");
                // Proposes the temporary archive's own name, UsageSummary.zip, in the documents
                // folder; the overwrite prompt is what lets the save worker delete an existing
                // file at the chosen path.
                var saveFileDialog = new SaveFileDialog
                {
                    Filter = "ZENVAFEN Usage Archives|*.zip",
                    AddExtension = true,
                    OverwritePrompt = true,
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    FileName = Path.GetFileName((string) e.Result)
                };

                if (saveFileDialog.ShowDialog() == true)
                {
                    // Passes the temporary path and the chosen path as a pair; the progress bar
                    // stays visible through the save and move stages.
                    mSaveWorker.RunWorkerAsync(new Tuple<string, string>((string) e.Result, saveFileDialog.FileName));
                }
                else
                {
                    StatusMessage = "Save cancelled.";
                    // Declining the save discards the temporary archive; the source files stay
                    // where they are because the move worker never starts.
                    UsageReportUtil.DeleteFile((string) e.Result);
                    HideProgressBar();
                }
            }
        }

        /// <summary>
        /// Each report adds 1 per processed file, and the text is the ratio to the file count, e.g.
        /// 3 of 4 files gives "75%".
        /// </summary>
        private void GetWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Progress += e.ProgressPercentage;
            ProgressText = string.Format("{0:0%}", Progress/(double) MaxProgress);
        }

        /// <summary>
        /// Runs on a worker thread. It selects the files, writes each one into a single zip at a
        /// temporary path, records their names, and returns that path as the result. Any exception
        /// thrown here reaches the completion handler as e.Error.
        /// </summary>
        private void GetWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            ShowProgress = true;
            StatusMessage = "Compiling usage archive.";
            Logger.Log(this, Level.INFO, StatusMessage);
            if (CollectSent)
            {
                Logger.Log(this, Level.INFO, "Date range: {0} - {1}", StartDate, EndDate);
            }

            var bw = (BackgroundWorker) sender;

            // Only files whose extension ends with "zip" in any case are taken, so ".zip" and
            // ".ZIP" both match. GetFiles reads the folder once; the lazy filters re-run over that
            // same snapshot on each Any, Count and foreach.
            var files = (CollectSent ? System.IO.Directory.CreateDirectory(SentDirectory) : System.IO.Directory.CreateDirectory(Directory)).GetFiles()
                .Where(file => file.Extension.EndsWith("Zip", StringComparison.OrdinalIgnoreCase));

            if (CollectSent)
            {
                // The end date counts as a whole day: the upper bound is midnight after EndDate,
                // so for 1 to 31 March a file created at 23:59 on 31 March is taken and one
                // created at 00:00 on 1 April is not.
                files = files.Where(file => file.CreationTime >= StartDate && file.CreationTime < EndDate.AddDays(1));
            }

            if (!files.Any())
            {
                // An empty selection aborts the build through the error path before any temporary
                // file is created.
                throw new ApplicationException("No applicable files in range.");
            }

            ResetProgress();

            // One progress step per file, replacing the 100 set by ResetProgress.
            MaxProgress = files.Count();
            StatusMessage = string.Format("Adding {0}{1} files to usage archive", files.Count(), CollectSent ? " sent" : string.Empty);
            Logger.Log(this, Level.INFO, StatusMessage);


            // A fixed temporary name; File.Create overwrites any file an earlier run left there.
            var combinedFile = Path.Combine(Path.GetTempPath(), "UsageSummary.zip");

            // ZipConstants.DefaultCodePage is a static setting, so this value stays in effect for
            // later zip operations in the process.
            ZipConstants.DefaultCodePage = 850;

            // Cleared before writing, so after a failed or cancelled build the list holds only the
            // names that were actually packed.
            mArchivedFiles.Clear();
            using (var fs = File.Create(combinedFile))
            using (var s = new ZipOutputStream(fs))
            {
                // Highest compression level.
                s.SetLevel(9);
                foreach (var file in files)
                {
                    // Cancellation is checked once per file before that file is added; a file
                    // already being copied is finished first.
                    if (bw.CancellationPending)
                    {
                        StatusMessage = "Cancelling...";
                        e.Cancel = true;
                        break;
                    }

                    // A file that fails to add is logged and fails the build, so no archive
                    // missing a file is offered for saving.
                    try
                    {
                        Logger.Log(this, Level.INFO, "Adding file {0} to usage archive.", file.Name);
                        // CleanName turns the bare file name into an entry name, so the archive is
                        // flat, with no folders.
                        var entry = new ZipEntry(ZipEntry.CleanName(file.Name));
                        s.PutNextEntry(entry);

                        using (var fileStream = File.OpenRead(file.FullName))
                        {
                            // Streams the file contents into the current entry through a 4096-byte
                            // buffer.
                            StreamUtils.Copy(fileStream, s, new byte[4096]);
                        }

                        s.CloseEntry(); // Closes the entry for writing    
                        mArchivedFiles.Add(file.Name);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.ERROR, "Error adding file {0} to usage archive. {1}", file.Name, ex);
                        throw;
                    }
                    finally
                    {
                        // Reports one step per file, even when adding that file failed.
                        bw.ReportProgress(1);
                    }
                }
            }

            // The partly written zip is deleted only here, after the using blocks have closed its
            // streams.
            if (e.Cancel)
            {
                UsageReportUtil.DeleteFile(combinedFile);
            }

            StatusMessage = "Finished building archive";

            // The completion handler reads this path only when the build was not cancelled.
            e.Result = combinedFile;
        }

        /// <summary>
        /// Runs after the save worker. Only a successful save starts the move worker, which keeps
        /// the progress bar showing until the move finishes.
        /// </summary>
        private void SaveWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Log(this, Level.ERROR, "Error saving usage archive. {0}", e.Error);
                StatusMessage = string.Format("Error saving file. {0}", e.Error.Message);
                HideProgressBar();
            }
            else if (e.Cancelled)
            {
                Logger.Log(this, Level.INFO, "Cancelled saving of usage archive");
                HideProgressBar();
            }
            else
            {
                StatusMessage = string.Format("File saved to {0}", e.Result);
                Logger.Log(this, Level.INFO, StatusMessage);
                mMoveFilesWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Assigns rather than adds: the copy callback reports an overall percentage against the
        /// MaxProgress of 100 set by ResetProgress, e.g. a report of 40 shows "40%".
        /// </summary>
        private void SaveWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Progress = e.ProgressPercentage;
            ProgressText = string.Format("{0:0%}", Progress/(double) MaxProgress);
        }

        /// <summary>
        /// Item1 is the temporary archive and Item2 the chosen destination.
        /// </summary>
        private void SaveWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            ResetProgress();
            var bw = (BackgroundWorker) sender;
            var moveData = (Tuple<string, string>) e.Argument;

            StatusMessage = string.Format("Saving usage archive to {0}", moveData.Item2);
            Logger.Log(this, Level.INFO, StatusMessage);

            // On the same root volume the archive is moved. Any existing file at the target is
            // deleted first, because File.Move fails when the destination exists and the dialog
            // has already confirmed the overwrite.
            if (Path.GetPathRoot(moveData.Item1) == Path.GetPathRoot(moveData.Item2))
            {
                UsageReportUtil.DeleteFile(moveData.Item2);

                File.Move(moveData.Item1, moveData.Item2);
                bw.ReportProgress(100);
            }
            else
            {
                // Across volumes the archive is copied with a progress callback at 10-millisecond
                // intervals, and the temporary file is deleted after both streams are closed.
                using (var source = File.Open(moveData.Item1, FileMode.Open))
                using (var destination = File.Create(moveData.Item2))
                {
                    StreamUtils.Copy(source, destination, new byte[4096]
                        , (o, progressEventArgs) => bw.ReportProgress(Convert.ToInt16(progressEventArgs.PercentComplete)),
                        new TimeSpan(0, 0, 0, 0, 10), this, "This");
                }

                UsageReportUtil.DeleteFile(moveData.Item1);
            }

            // Cancellation is checked only after the move or copy has finished. A cancelled save
            // therefore still leaves the archive at the chosen path, while the completion handler
            // takes the cancelled branch and does not start the move worker.
            if (bw.CancellationPending)
            {
                e.Cancel = true;
            }

            e.Result = moveData.Item2;
        }

        /// <summary>
        /// Adds 1 per moved file, against a MaxProgress equal to the number of files to move.
        /// </summary>
        private void MoveFilesWorkerReportProgress(object sender, ProgressChangedEventArgs e)
        {
            Progress += e.ProgressPercentage;
            ProgressText = string.Format("{0:0%}", Progress/(double) MaxProgress);
        }

        /// <summary>
        /// Files are moved only for unsent builds; when CollectSent is set the packed files already
        /// sit in Sent, and this worker does nothing.
        /// </summary>
        private void MoveFilesWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CollectSent)
            {
                var bw = (BackgroundWorker) sender;
                // Takes the zip files in UsageData whose names were packed in the last build, so
                // files that arrived during the build stay unsent.
                var files = System.IO.Directory.CreateDirectory(Directory).GetFiles()
                    .Where(file => file.Extension.EndsWith("Zip", StringComparison.OrdinalIgnoreCase) && mArchivedFiles.Contains(file.Name));

                ResetProgress();
                MaxProgress = files.Count();

                Logger.Log(this, Level.INFO, "Moving packaged files to Sent directory.");

                foreach (var fileInfo in files)
                {
                    // A file of the same name already in Sent is deleted first, because File.Move
                    // fails when the destination exists.
                    UsageReportUtil.DeleteFile(Path.Combine(SentDirectory, fileInfo.Name));
                    File.Move(fileInfo.FullName, Path.Combine(SentDirectory, fileInfo.Name));
                    bw.ReportProgress(1);
                }
            }
        }

        /// <summary>
        /// The last stage of the pipeline: it hides the progress bar whether or not the move
        /// failed, and leaves StatusMessage showing the saved path.
        /// </summary>
        private void MoveFilesWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Log(this, Level.ERROR, "Error moving files to Sent directory. {0}", e.Error);
            }
            else
            {
                Logger.Log(this, Level.INFO, "Packaged files moved to Sent directory");
            }

            HideProgressBar();
        }

        /// <summary>
        /// Resets to 0 of 100 with the text "0%"; callers that count files replace MaxProgress
        /// afterwards.
        /// </summary>
        private void ResetProgress()
        {
            Progress = 0;
            ProgressText = string.Format("{0:0%}", Progress);
            MaxProgress = 100;
        }

        /// <summary>
        /// Hides the bar and clears its text, but leaves StatusMessage showing the last outcome.
        /// </summary>
        private void HideProgressBar()
        {
            ShowProgress = false;
            ProgressText = string.Empty;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
