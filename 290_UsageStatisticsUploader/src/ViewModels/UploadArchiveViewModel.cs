/*
 * Uploads the entries of a chosen zip archive to every delivery endpoint listed in the application
 * settings. The browse command picks the archive, and the upload command starts a background
 * worker. For each endpoint in turn, the worker extracts each entry to the temporary folder, posts
 * it with WebClient and deletes the extracted copy. A failure on one entry is logged and recorded
 * in mUploadHasError without stopping the others, so a run can finish "with errors". Progress
 * counts one step per entry per endpoint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using UsageStatisticsUploader.Annotations;
using NotifyPropertyChangedInvocatorAttribute = Symerix.GridComponent.Annotations.NotifyPropertyChangedInvocatorAttribute;
using RelayCommand = jaltaRen.CustomControls.CommonLogin.LoginHelpers.RelayCommand<object>;
using UsageStatisticsUploader.Models;

namespace UsageStatisticsUploader.ViewModels
{
    public class UploadArchiveViewModel: INotifyPropertyChanged
    {
            /// <summary>
            /// Only ArchiveLocation of this model is read or written here.
            /// </summary>
            private readonly Archive mArchive;
            private readonly ICommand mBrowseToArchiveCommand;
            private readonly ICommand mCancelCommand;
            private readonly ICommand mUploadArhiveCommand;
            private readonly BackgroundWorker mUploadWorker;
            /// <summary>
            /// Set by any failed entry in the current run and reset when a run starts; it decides
            /// the final message and whether the selection is cleared.
            /// </summary>
            private bool mUploadHasError;
            private int mMaxProgress;
            private int mProgress;
            private bool mShowProgress;
            private string mProgressText;
            private string mStatusMessage;

            public UploadArchiveViewModel()
            {
                // With no endpoints configured this message stays up, and browse and upload both
                // stay disabled, because their can-execute checks require at least one endpoint.
                if (!UploadDestinations.Any())
                {
                    StatusMessage = "Unable to upload file. There are no delivery endpoints present in the application's config file. Please update the config file and restart the application.";
                }

                // Starts with an empty path, which the setter treats as no selection.
                mArchive = new Archive {ArchiveLocation = string.Empty};
                
                mBrowseToArchiveCommand = new RelayCommand(BrowseToArchive, CanBrowse);
                mUploadArhiveCommand = new RelayCommand(UploadArchive, CanUploadArchive);
                mCancelCommand = new RelayCommand(Cancel, CanCancel);
                
                mUploadWorker = new BackgroundWorker {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
                mUploadWorker.DoWork += UploadWorkerDoWork;
                mUploadWorker.ProgressChanged += UploadWorkerOnProgressChanged;
                mUploadWorker.RunWorkerCompleted += UploadWorkerRunWorkerCompleted;

                ResetProgress();
                ShowProgress = false;
                mUploadHasError = false;
            }

            public string ArchiveLocation
            {
                get { return mArchive.ArchiveLocation; }
                set
                {
                    // Empty clears the selection; any other value must be a path to an
                    // existing file, else the path is cleared and an exception is thrown.
                    if (value == string.Empty || File.Exists(value))
                    {
                        mArchive.ArchiveLocation = value;
                        OnPropertyChanged();
                    }
                    else
                    {
                        mArchive.ArchiveLocation = string.Empty;
                        OnPropertyChanged();
                        throw new ApplicationException("Invalid file");
                    }
                }
            }
            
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

            public event PropertyChangedEventHandler PropertyChanged;

            public ICommand UploadArchiveCommand
            {
                get { return mUploadArhiveCommand; }
            }

            public ICommand BrowseToArchiveCommand
            {
                get { return mBrowseToArchiveCommand; }
            }

            public ICommand CancelCommand
            {
                get { return mCancelCommand; }
            }

            /// <summary>
            /// Reads the DeliveryEndpoints setting again on every access and casts each item to a
            /// string; the worker enumerates it several times per run.
            /// </summary>
            private static IEnumerable<string> UploadDestinations
            {
                get { return Properties.Settings.Default.DeliveryEndpoints.Cast<string>(); }
            }

            private bool CanUploadArchive(object obj)
            {
                // Requires an idle worker, an existing file at the chosen path and at least one
                // endpoint.
                return !mUploadWorker.IsBusy && File.Exists(ArchiveLocation) && UploadDestinations.Any();
            }

            private void UploadArchive(object obj)
            {
                mUploadWorker.RunWorkerAsync();
            }

            private bool CanBrowse(object obj)
            {
                return !mUploadWorker.IsBusy && UploadDestinations.Any();
            }

            /// <summary>
            /// CheckFileExists keeps the dialog from returning a missing file, so the setter's
            /// existence check normally passes here.
            /// </summary>
            private void BrowseToArchive(object obj)
            {
                var openFileDialog = new OpenFileDialog
                {
                    Filter = "ZENVAFEN Usage Archives|*.zip",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    Multiselect = false,
                    CheckFileExists = true,
                    CheckPathExists = true,
                    AddExtension = true
                };

                if (openFileDialog.ShowDialog() == true)
                {
                    ArchiveLocation = openFileDialog.FileName;
                }
            }

            private bool CanCancel(object obj)
            {
                return mUploadWorker.IsBusy;
            }

            /// <summary>
            /// Only requests cancellation; the worker stops at its next check, which comes before
            /// each entry.
            /// </summary>
            private void Cancel(object obj)
            {
                mUploadWorker.CancelAsync();
            }

            /// <summary>
            /// Posts one extracted file to one endpoint. Its own catch logs any failure and sets
            /// mUploadHasError, so upload errors never reach the worker's catch. The finally
            /// deletes the extracted file whether or not the post succeeded.
            /// </summary>
            private void UploadFile(string filePath, string destination)
            {
                using (var client = new WebClient())
                {
                    try
                    {
                        Logger.Log(this, Level.INFO, "Uploading file {0} to {1}.", Path.GetFileName(filePath), destination);
                        var result = client.UploadFile(new Uri(destination), "POST", filePath);
                        // The response body is decoded as ASCII only to be logged.
                        Logger.Log(this, Level.INFO, "Upload complete. {0}", Encoding.ASCII.GetString(result));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.ERROR, "Error uploading file {0} to {1}. {2}", Path.GetFileName(filePath), destination, ex);
                        mUploadHasError = true;
                    }
                    finally
                    {
                        UsageReportUtil.DeleteFile(filePath);
                    }
                }
            }

            /// <summary>
            /// The error branch covers exceptions raised outside the per-entry catch, such as
            /// failing to open the archive. After a clean run the selection is cleared, which
            /// disables upload until another archive is chosen; after errors it is kept, so the
            /// same archive can be sent again.
            /// </summary>
            private void UploadWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error != null)
                {
                    Logger.Log(this, Level.ERROR, "Error uploading usage archive. {0}", e.Error);
                    StatusMessage = string.Format("Error uploading usage archive. {0}", e.Error.Message);
                }
                else if (e.Cancelled)
                {
                    StatusMessage = "Upload cancelled.";
                    Logger.Log(this, Level.INFO, StatusMessage);
                }
                else
                {
                    var message = string.Format("Upload completed{0}.", mUploadHasError ? " with errors" : string.Empty);
                    Logger.Log(this, Level.INFO, message);

                    if (mUploadHasError)
                    {
                        message += " Please review the application logs for more information.";
                    }
                        
                    StatusMessage = message;
                    if (!mUploadHasError)
                        ArchiveLocation = string.Empty;
                }

                HideProgressBar();
            }

            private void UploadWorkerOnProgressChanged(object sender, ProgressChangedEventArgs e)
            {
                // One step per entry per endpoint, e.g. 3 entries and 2 endpoints give a
                // MaxProgress of 6, and after 4 steps the text is "67%".
                Progress += e.ProgressPercentage;
                ProgressText = string.Format("{0:0%}", Progress/(double) MaxProgress);
            }

            /// <summary>
            /// Runs on a worker thread and returns no result. Per-entry failures are absorbed and
            /// only recorded in mUploadHasError.
            /// </summary>
            private void UploadWorkerDoWork(object sender, DoWorkEventArgs e)
            {
                mUploadHasError = false;
                ResetProgress();
                ShowProgress = true;
                var bw = (BackgroundWorker) sender;
                
                StatusMessage = string.Format("Uploading usage archive {0}", ArchiveLocation);
                Logger.Log(this, Level.INFO, StatusMessage);
                
                using (var fs = File.OpenRead(ArchiveLocation))
                using (var zipFile = new ZipFile(fs))
                {
                    // Convert.ToInt16 throws an OverflowException when the product exceeds 32767,
                    // and the run then ends in the completion handler's error branch.
                    MaxProgress = Convert.ToInt16(zipFile.Count * UploadDestinations.Count());

                    Logger.Log(this, Level.INFO, "Uploading {0} archive{1} to {2} location{3}"
                                    , zipFile.Count, zipFile.Count > 1 ? "s" : string.Empty
                                    , UploadDestinations.Count(), UploadDestinations.Count() > 1 ? "s":string.Empty);

                    // Endpoints form the outer loop, so every entry is extracted again for each
                    // endpoint; UploadFile deleted the earlier copy after posting it.
                    foreach (var destination in UploadDestinations)
                    {
                        foreach (ZipEntry zipEntry in zipFile)
                        {
                            // The break leaves only the inner loop. The outer loop moves on to the
                            // next endpoint, whose first check breaks at once, so no further
                            // entries are uploaded.
                            if (bw.CancellationPending)
                            {
                                StatusMessage = "Cancelling...";
                                e.Cancel = true;
                                break;
                            }

                            try
                            {
                                // A trailing separator is added so that the prefix test below
                                // cannot match a sibling folder whose name merely starts the same
                                // way, e.g. Temp2 next to Temp.
                                var tempDirectory = Path.GetFullPath(Path.GetTempPath());
                                if (!tempDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                                {
                                    tempDirectory += Path.DirectorySeparatorChar;
                                }

                                // An entry name that resolves outside the temporary folder, such
                                // as one starting with "..\", throws before anything is written;
                                // the catch logs it and counts it as an error.
                                var destinationFile = Path.GetFullPath(Path.Combine(tempDirectory, zipEntry.Name));
                                if (!destinationFile.StartsWith(tempDirectory, StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new InvalidOperationException(string.Format("Entry {0} resolves outside the temporary folder.", zipEntry.Name));
                                }

                                // Directory entries are skipped only after the path check; the
                                // finally still reports a step for them, so progress can reach its
                                // maximum.
                                if (zipEntry.IsDirectory)
                                {
                                    continue;
                                }

                                // Creates any subfolders named in the entry path, e.g. "a/b.zip"
                                // needs a folder "a" under the temporary folder.
                                Directory.CreateDirectory(Path.GetDirectoryName(destinationFile));

                                Logger.Log(this, Level.DEBUG, "Extracting {0} to {1}", zipEntry.Name, destinationFile);

                                using (var input = zipFile.GetInputStream(zipEntry))
                                using (var output = File.Create(destinationFile))
                                {
                                    StreamUtils.Copy(input, output, new byte[4096]);
                                }

                                // Upload errors are handled inside UploadFile, so the catch below
                                // covers extraction and path failures.
                                UploadFile(destinationFile, destination);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, Level.ERROR, "Error uploading file {0} to {1}. {2}",
                                    zipEntry.Name, destination, ex);

                                mUploadHasError = true;
                            }
                            finally
                            {
                                // Reports one step for every entry visited, whether it was
                                // uploaded, skipped or failed.
                                bw.ReportProgress(1);
                            }
                        }
                    }
                }
            }

            private void ResetProgress()
            {
                // Resets to 0 of 100 with the text "0%"; the worker then replaces MaxProgress with
                // its own step count.
                Progress = 0;
                ProgressText = string.Format("{0:0%}", Progress);
                MaxProgress = 100;
            }

            private void HideProgressBar()
            {
                ShowProgress = false;
                ProgressText = string.Empty;
            }

            [NotifyPropertyChangedInvocator]
            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                // The handler is copied to a local, so an unsubscribe between the null check and
                // the call cannot cause a null reference.
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
            }
        
    }
}
