/*
 * A WPF installer page that lets the user choose an SSL certificate from the local machine stores,
 * then runs the shared SSL task list and reports how it went. A background load reads the My and
 * WebHosting stores and asks PowerShell which certificate IIS has bound to port 443.
 * SetDefaultCertificate then picks a default from that list. Recheck configures every ISslTask
 * with this page's data and starts the list, and the list's events update the progress text, the
 * error list and the panels through the dispatcher. The two sentinel certificates are compared by
 * reference everywhere, so only those exact instances count as "nothing chosen".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Actions.IISTasks;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Properties;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Application = System.Windows.Application;
using DataFormats = System.Windows.DataFormats;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;
using MessageBox = DraleLio.Installer.Core.UserControls.MetroMessageBox;
using Path = System.IO.Path;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for SslValidationPage.xaml
    /// </summary>
    public partial class SslValidationPage : BasePage, INotifyPropertyChanged
    {
        /// <summary>
        /// Format for the progress text; for example, 3 of 4 tasks started gives "75%".
        /// </summary>
        private const string cPreReqCount = "{0}%";
        /// <summary>
        /// Returned by WhitePaperLink so the XAML can bind a help link to it.
        /// </summary>
        private const string mWhitePaperLink = @"https://support.example/app/answers/answer_view/a_id/1010137/loc/en_US";

        /// <summary>
        /// Raised by NotifyPropertyChanged on whatever thread set the property; the page also
        /// listens itself, so a Certificate change recomputes the test result.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sentinel shown alone in Certificates when no certificate qualifies; it is also the
        /// starting PreferrerdCertificate, meaning no bound certificate is known yet.
        /// </summary>
        private readonly DisplayableCertificate mEmptyCertificate = new DisplayableCertificate("No certificates found", string.Empty);
        /// <summary>
        /// Sentinel that GetLocalCertificates puts at the head of a non-empty list; choosing it
        /// counts as no selection in CertificateSelected.
        /// </summary>
        private readonly DisplayableCertificate mNoCertificate = new DisplayableCertificate("No certificate selected", string.Empty);
        private DisplayableCertificate mCertificate;
        private TestResult mCertTestResult;
        /// <summary>
        /// True while a certificate load runs; both CanExecute handlers block their buttons until
        /// it clears.
        /// </summary>
        private bool mLoadingCerts;
        private bool mRequireSsl;
        private bool mCertsFound;
        private ObservableCollection<DisplayableCertificate> mCertificates;
        private string mCertTestToolTip;
        /// <summary>
        /// Tasks started so far in the current run; UpdateProgress reads it before incrementing it.
        /// </summary>
        private int mPreReqCount;
        /// <summary>
        /// Number of SSL tasks that ActionList.RunTask accepts, counted in StartSslTasks.
        /// </summary>
        private int mTotalPreReqCount;
        private bool mProcessingIsComplete;
        private bool mConfigurationComplete;
        /// <summary>
        /// Lets SetPageData run only after the first load finishes, so a saved choice is matched
        /// against a filled list and is not applied again on retries.
        /// </summary>
        private bool mLoadedOnce;
        private ObservableCollection<IErrorDetail> mSslErrorList;
        /// <summary>
        /// Certificate found on the port 443 binding, or after a recheck the one just applied;
        /// mEmptyCertificate while unknown.
        /// </summary>
        private DisplayableCertificate mPreferredCertificate;
        private bool mShowCertificateGrid;
        /// <summary>
        /// Replaced on every StartLoadCertificatesTask; cancelling the old source makes an older
        /// load stop at its next token check.
        /// </summary>
        private CancellationTokenSource mLoadingCertificatesCancellationTokenSource = new CancellationTokenSource();
        private readonly object mLoadingCertificatesLock = new object();
        /// <summary>
        /// Every assignment raises PropertyChanged, even the same value, and OnPropertyChanged then
        /// recomputes CertTestResult and CertTestToolTip.
        /// </summary>
        public DisplayableCertificate Certificate
        {
            get
            {
                return mCertificate;
            }
            set
            {
                mCertificate = value;
                NotifyPropertyChanged("Certificate");
            }
        }

        #region public properties to bind XAML to.

        /// <summary>
        /// Set by TasksFinished to true only when the run left no errors; Recheck then asks before
        /// running again, and ConfigureSslTasks resets the list.
        /// </summary>
        public bool ConfigurationComplete
        {
            get
            {
                return mConfigurationComplete;
            }
            set
            {
                mConfigurationComplete = value;
                NotifyPropertyChanged("ConfigurationComplete");
            }
        }

        /// <summary>
        /// Default view of SslErrorList sorted on ErrorSeverity in descending value order.
        /// </summary>
        public ICollectionView PreReqErrorListView
        {
            get
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(SslErrorList);
                view.SortDescriptions.Add(new System.ComponentModel.SortDescription("ErrorSeverity", System.ComponentModel.ListSortDirection.Descending));
                return view;
            }
        }

        public bool RequireSsl
        {
            get
            {
                return mRequireSsl;
            }
            set
            {
                mRequireSsl = value;
                NotifyPropertyChanged("RequireSsl");
            }
        }

        public TestResult CertTestResult
        {
            get
            {
                return mCertTestResult;
            }
            set
            {
                mCertTestResult = value;
                NotifyPropertyChanged("CertTestResult");
            }
        }

        public string CertTestToolTip
        {
            get
            {
                return mCertTestToolTip;
            }
            set
            {
                mCertTestToolTip = value;
                NotifyPropertyChanged("CertTestToolTip");
            }
        }

        public bool LoadingCerts
        {
            get
            {
                return mLoadingCerts;
            }
            set
            {
                mLoadingCerts = value;
                NotifyPropertyChanged("LoadingCerts");
            }
        }

        public ObservableCollection<DisplayableCertificate> Certificates
        {
            get
            {
                return mCertificates;
            }
            set
            {
                mCertificates = value;
                NotifyPropertyChanged("Certificates");
            }
        }

        public bool CertificatesFoundLocally
        {
            get
            {
                return mCertsFound;
            }
            set
            {
                mCertsFound = value;
                NotifyPropertyChanged("CertificatesFoundLocally");
            }
        }

        /// <summary>
        /// Marshals reads and writes onto the page's dispatcher so task handlers on worker threads
        /// can use the list; Invoke blocks until the UI thread has run it.
        /// </summary>
        public ObservableCollection<IErrorDetail> ThreadSafeSslErrorList
        {
            get
            {
                if (Dispatcher.CheckAccess())
                    return SslErrorList;
                else
                    return this.Dispatcher.Invoke(() => SslErrorList);
            }
            set
            {
                if (Dispatcher.CheckAccess())
                    SslErrorList = value;
                else
                    this.Dispatcher.Invoke(() => SslErrorList = value);
            }
        }
        public ObservableCollection<IErrorDetail> SslErrorList
        {
            get
            {
                return mSslErrorList;
            }
            set
            {
                mSslErrorList = value;
                NotifyPropertyChanged("SslErrorList");
            }
        }

        public bool ProcessingIsComplete
        {
            get
            {
                return mProcessingIsComplete;
            }
            set
            {
                mProcessingIsComplete = value;
                NotifyPropertyChanged("ProcessingIsComplete");
            }
        }

        public bool ShowCertificateGrid
        {
            get
            {
                return mShowCertificateGrid;
            }
            set
            {
                mShowCertificateGrid = value;
                NotifyPropertyChanged("ShowCertificateGrid");
            }
        }

        /// <summary>
        /// Same marshalling for Certificate; CertificateSelected and UpdateCertificate use it
        /// because they can run on the load task's thread.
        /// </summary>
        public DisplayableCertificate ThreadSafeCertificate
        {
            get
            {
                if (Dispatcher.CheckAccess())
                    return Certificate;
                else
                    return this.Dispatcher.Invoke(() => Certificate);
            }
            set
            {
                if (Dispatcher.CheckAccess())
                    Certificate = value;
                else
                    this.Dispatcher.Invoke(() => Certificate = value);
            }
        }

        /// <summary>
        /// Dispatcher-safe access to mPreferredCertificate; setting it raises no change
        /// notification.
        /// </summary>
        public DisplayableCertificate PreferrerdCertificate
        {
            get
            {
                if (Dispatcher.CheckAccess())
                    return mPreferredCertificate;
                else
                    return this.Dispatcher.Invoke(() => mPreferredCertificate);
            }
            set
            {
                if (Dispatcher.CheckAccess())
                    mPreferredCertificate = value;
                else
                    this.Dispatcher.Invoke(() => mPreferredCertificate = value);
            }
        }

        public string WhitePaperLink
        {
            get
            {
                return mWhitePaperLink;
            }
        }

        /// <summary>
        /// True only for a real entry: not null and neither sentinel instance, compared by
        /// reference.
        /// </summary>
        private bool CertificateSelected
        {
            get
            {
                return ThreadSafeCertificate != null && ThreadSafeCertificate != mNoCertificate && ThreadSafeCertificate != mEmptyCertificate;
            }
        }
        #endregion public properties to bind XAML to
        #region constructor
        /// <summary>
        /// The error list and the preferred sentinel are set before InitializeComponent, so they
        /// already exist when the XAML is loaded.
        /// </summary>
        public SslValidationPage()
        {
            SslErrorList = new ObservableCollection<IErrorDetail>();
            PreferrerdCertificate = mEmptyCertificate;
            InitializeComponent();
            Name = GetType().Name;
            // Self-subscription, so every Certificate change runs OnPropertyChanged.
            PropertyChanged += OnPropertyChanged;
        }
        #endregion constructor
        /// <summary>
        /// Example: preferred thumbprint AB and the user picks CD gives Warning; picking AB gives
        /// Success; picking the "No certificate selected" entry gives Failure with the "Select a
        /// certificate" tip.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName.Equals("Certificate"))
            {
                if (UpdateCertificate())
                {
                    CertTestResult = TestResult.Warning;
                    CertTestToolTip = "The selected certificate is not the one currently applied.";
                }
                else
                {
                    CertTestResult = CertificateSelected ? TestResult.Success : TestResult.Failure;
                    CertTestToolTip = CertificateSelected ? string.Empty : "Select a certificate";
                }
            }
        }

        #region task started events
        /// <summary>
        /// Runs for each SSL task start: hides the error panel, advances the percentage and shows
        /// the task's name.
        /// </summary>
        private void TasksTaskStarted(object sender, BaseActionTaskStartedEventArgs e)
        {
            DisplayErrorPanel(false);
            UpdateProgress();
            UpdateTextBlock(e.Task.Name);
        }

        /// <summary>
        /// Runs synchronously on the UI thread and computes the percent from the count before
        /// incrementing it. With 4 tasks, the four starts show 0%, 25%, 50% and 75%, and the extra
        /// call from TasksFinished shows 100%.
        /// </summary>
        private void UpdateProgress()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {
                preReqCountBlock.Text = string.Format(cPreReqCount, (int)(((float)mPreReqCount++ / (float)mTotalPreReqCount) * 100));
                return null;
            })
            , null);
        }

        /// <summary>
        /// Empty status messages are ignored, so the last text stays shown.
        /// </summary>
        private void TasksTaskProgressStatus(object sender, BaseActionTaskStatusEventArgs e)
        {
            DisplayErrorPanel(false);

            if (!string.IsNullOrEmpty(e.StatusMessage))
            {
                UpdateTextBlock(e.StatusMessage);
            }
        }

        /// <summary>
        /// Runs once the whole SSL list finishes, on the thread that raised the event.
        /// StartSslTasks subscribes again on each run, so removing all four handlers here keeps one
        /// handler per event per run.
        /// </summary>
        private void TasksFinished(object sender, EventArgs e)
        {
            Thread.Sleep(500);

            //Prevent crash
            GlobalData.ConfigurationData.SslTasks.TaskStarted -= TasksTaskStarted;
            GlobalData.ConfigurationData.SslTasks.TaskProgressStatus -= TasksTaskProgressStatus;
            GlobalData.ConfigurationData.SslTasks.Finished -= TasksFinished;
            GlobalData.ConfigurationData.SslTasks.TaskComplete -= TaskComplete;

            // This last increment brings the display to 100%.
            UpdateProgress();
            UpdateTextBlock("Finished");
            ProcessingIsComplete = true;

            ShowCertificateGrid = true;

            // The list holds the errors that TaskComplete queued; any entry, warning or error,
            // marks the configuration incomplete.
            ConfigurationComplete = !ThreadSafeSslErrorList.Any();
            SetProgressBar(false);

            if (ThreadSafeSslErrorList.Any())
            {
                DisplayErrorPanel(true);
            }

            // On the UI thread this refreshes command states. If there are no errors and the
            // deployment name does not contain "repair" in any case, it advances to the next page,
            // then re-enables Back, which StartSslTasks disabled.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
            {
                CommandManager.InvalidateRequerySuggested();

                //Allow the gui to update before embarking on a long-life command.
                Thread.Sleep(500);

                //If we're installing, move to the next page automagically if there were no errors.
                if (!SslErrorList.Any() && !GlobalData.ConfigurationData.DeploymentName.ToLower().Contains("repair"))
                {
                    // Nulls are accepted because the forwarding method passes this page as sender
                    // to the base.
                    ProcessNextClickExecuted(null, null);
                }

                IsBackAllowed = true;

                return null;
            })
            , null);

            //Write out prereqs failures to log
            foreach (var x in ThreadSafeSslErrorList)
            {
                Level level;
                // Only Warning and Error severities are mapped to log levels. Any other severity
                // throws, and the remaining entries are not logged.
                switch (x.ErrorSeverity)
                {
                    case ErrorSeverity.Warning:
                        level = Level.Warning;
                        break;
                    case ErrorSeverity.Error:
                        level = Level.Error;
                        break;
                    default:
                        throw new ArgumentException();
                }
                // One log entry per error, using its ToString text.
                Logger.Log(level, x.ToString());
            }

            // Try to automatically select the certificate used by IIS via its SSLCertHash.
            // If the result is not the same as the one selected the user will be prompted again to
            // select the one to be used for SSL.
            if (!CertificateSelected)
            {
                // Set true ahead of the load; the load task then sets it from what it actually
                // finds.
                CertificatesFoundLocally = true;
                StartLoadCertificatesTask();
            }
        }

        /// <summary>
        /// Runs after each single task: calls Utility.CreateRepairWorkflow every time, then queues
        /// the task's error detail if it has errors.
        /// </summary>
        private void TaskComplete(object sender, BaseActionTaskFinishedEventArgs e)
        {
            Utility.CreateRepairWorkflow();

            if (e.Task.HasErrors)
            {
                AddErrorMessage(e.Task.ErrorDetail);
            }
        }

        /// <summary>
        /// Switches between the checking panel and the error list; a call from another thread is
        /// re-posted at Background priority, so the switch happens later.
        /// </summary>
        private void DisplayErrorPanel(bool display)
        {
            if (errorListPanel.Dispatcher.CheckAccess())
            {
                if (display)
                {
                    CheckingPanel.Visibility = Visibility.Collapsed;
                    errorListPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    CheckingPanel.Visibility = Visibility.Visible;
                    errorListPanel.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                errorListPanel.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() => DisplayErrorPanel(display)));
            }
        }

        /// <summary>
        /// Off-thread calls are posted to the UI thread, so the bound collection is only changed
        /// there; the add therefore lands after this method returns.
        /// </summary>
        private void AddErrorMessage(IErrorDetail error)
        {
            if (textBlock.Dispatcher.CheckAccess())
            {
                SslErrorList.Add(error);
            }
            else
            {
                textBlock.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() => AddErrorMessage(error)));
            }
        }

        /// <summary>
        /// Posts the text change when called off the UI thread; posted updates run in the order
        /// they were queued.
        /// </summary>
        private void UpdateTextBlock(string message)
        {
            if (textBlock.Dispatcher.CheckAccess())
            {
                textBlock.Text = message;
            }
            else
            {
                textBlock.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() => textBlock.Text = message));
            }
        }

        /// <summary>
        /// Same pattern as UpdateTextBlock for the spinner's enabled state.
        /// </summary>
        private void SetProgressBar(bool enable)
        {
            if (circularProgressBar.Dispatcher.CheckAccess())
            {
                circularProgressBar.IsEnabled = enable;
            }
            else
            {
                circularProgressBar.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() => circularProgressBar.IsEnabled = enable));
            }
        }
        #endregion task started events

        private void StartLoadCertificatesTask()
        {
            // The lock is taken on a dedicated object; the field is then replaced
            // inside the lock. The earlier load is cancelled first, so only the newest load goes
            // on to publish Certificates and the preferred certificate.
            lock (mLoadingCertificatesLock)
            {
                mLoadingCertificatesCancellationTokenSource.Cancel();
                mLoadingCertificatesCancellationTokenSource = new CancellationTokenSource();
                var token = mLoadingCertificatesCancellationTokenSource.Token;

                // The token is also passed to StartNew, so a load cancelled before it starts never
                // runs its body or its finally block.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        token.ThrowIfCancellationRequested();
                        // These setters run on the pool thread and raise PropertyChanged there.
                        CertTestResult = TestResult.Checking;
                        CertTestToolTip = "Checking for Certificates";
                        LoadingCerts = true;

                        token.ThrowIfCancellationRequested();
                        var certificates = new List<DisplayableCertificate>();

                        // Store failures are logged and leave an empty list; cancellation is
                        // rethrown to the outer catch, which ignores it.
                        try
                        {
                            certificates = GetLocalCertificates();
                            token.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Error, "Error while searching for certificates in the local store on this machine: {0}", e);
                        }

                        // A store with certificates that all fail the filter still yields a list
                        // holding only mNoCertificate, so this is true in that case.
                        CertificatesFoundLocally = certificates.Any();

                        if(!certificates.Any())
                        {
                            // With nothing found, the list holds only the "No certificates found"
                            // sentinel, which SetDefaultCertificate then selects.
                            certificates.Add(mEmptyCertificate);
                        }

                        Certificates = new ObservableCollection<DisplayableCertificate>(certificates);

                        // Runs the PowerShell query synchronously on this worker thread after the
                        // list has been published.
                        GetPreferredCertificate();
                    }
                    catch (OperationCanceledException)
                    {
                        //Task was cancelled. Do nothing.
                    }
                    catch (AggregateException e)
                    {
                        Logger.Log(Level.Error, "Error while searching for certificates in the local store on this machine: {0}", e);
                    }
                    finally
                    {
                        // The finally block runs after success, cancellation or a logged error: it
                        // guarantees a non-null list, applies saved data once, clears LoadingCerts
                        // and posts the default choice.
                        if (Certificates == null)
                        {
                            Certificates = new ObservableCollection<DisplayableCertificate>();
                        }

                        if (!mLoadedOnce)
                        {
                            SetPageData();
                            mLoadedOnce = true;
                        }

                        LoadingCerts = false;

                        // Invoke blocks this worker until the UI callback, including its
                        // one-second pause, has finished.
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
                        {
                            CommandManager.InvalidateRequerySuggested();
                            Thread.Sleep(1000);
                            SetDefaultCertificate();
                            return null;
                        })
                       , null);
                    }
                }, mLoadingCertificatesCancellationTokenSource.Token);
            }
        }

        /// <summary>
        /// Acts only while no real certificate is selected. A list holding the empty sentinel
        /// selects it. Otherwise a preferred thumbprint found in the list wins, and failing that
        /// the head entry mNoCertificate is chosen. Example: preferred AB and the list [No
        /// certificate selected, CD, AB] selects AB.
        /// </summary>
        private void SetDefaultCertificate()
        {
            if (!CertificateSelected)
            {
                if(Certificates.Contains(mEmptyCertificate))
                {
                    Certificate = Certificates.First();
                }
                else if(PreferrerdCertificate != mEmptyCertificate && Certificates.Any(c => c.ThumbPrint == PreferrerdCertificate.ThumbPrint))
                {
                    Certificate = Certificates.First(c => c.ThumbPrint == PreferrerdCertificate.ThumbPrint);
                }
                else if(Certificates.Contains(mNoCertificate))
                {
                    Certificate = Certificates.First();
                }
            }
        }

        /// <summary>
        /// Runs the script through PowershellTask and reads its output. If the task reports errors,
        /// for example when there is no binding or certificate, PreferrerdCertificate keeps its old
        /// value.
        /// </summary>
        private void GetPreferredCertificate()
        {
            // The script finds the first SSL binding on port 443 and looks for its thumbprint in
            // LocalMachine WebHosting, then in My. It throws when either is missing and prints a
            // Name= line (friendly name, else subject) and a Thumbprint= line.
            var script = @"
            Import-Module WebAdministration;

            $binding = Get-ChildItem -Path IIS:SSLBindings | Where-Object { $_.Port -eq '443' } | Select-Object -First 1
            if(-not $binding) { throw 'No Binding' }

            $boundCert = Get-ChildItem Cert:\LocalMachine\WebHosting -SSLServerAuthentication | Where-Object { $_.Thumbprint -eq $binding.Thumbprint } 
            if(-not $boundCert) 
            { 
                $boundCert = Get-ChildItem Cert:\LocalMachine\My -SSLServerAuthentication | Where-Object { $_.Thumbprint -eq $binding.Thumbprint } 
            }
            if(-not $boundCert) { throw 'No Cert' }
            
            $name = ''
            if(-not [string]::IsNullOrEmpty($boundCert.FriendlyName))
            {
                $name = $boundCert.FriendlyName
            }
            elseif(-not [string]::IsNullOrEmpty($boundCert.SubjectName.Name))
            {
                $name = $boundCert.SubjectName.Name
            }
            
            Write-Output ""Name=$($name)""
            Write-Output ""Thumbprint=$($boundCert.Thumbprint)""
            ";

            var powerShellTask = new PowershellTask
            {
                Parameters = new List<jaltaRen.Configuration.TaskManagement.TaskParameter>()
                {
                    new jaltaRen.Configuration.TaskManagement.TaskParameter("script", script)
                }
            };

            powerShellTask.Process();

            if (!powerShellTask.HasErrors)
            {
                var name = string.Empty;
                var thumbPrint = string.Empty;

                // Takes the first matching line and keeps everything after its first '='. For
                // example, "Name=CN=host" gives "CN=host".
                if(powerShellTask.NonAsyncOutput.Any(x => x.Contains("Name=")))
                {
                    var nameStr = powerShellTask.NonAsyncOutput.First(x => x.Contains("Name="));
                    name = nameStr.Substring(nameStr.IndexOf("=") + 1);
                }

                if (powerShellTask.NonAsyncOutput.Any(x => x.Contains("Thumbprint=")))
                {
                    var tpStr = powerShellTask.NonAsyncOutput.First(x => x.Contains("Thumbprint="));
                    thumbPrint = tpStr.Substring(tpStr.IndexOf("=") + 1);
                }

                // A preferred certificate is recorded only with a thumbprint; the name may be
                // empty.
                if(!string.IsNullOrEmpty(thumbPrint))
                {
                    PreferrerdCertificate = new DisplayableCertificate(name, thumbPrint);
                }
            }
        }

        /// <summary>
        /// Raises the event synchronously on the caller's thread.
        /// </summary>
        private void NotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Handles the "CanExecute" routed event for the ProcessNextClick command
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Allow to move to next page if all required questions are answered otherwise prevent.
            e.CanExecute = true;
            // Only the first failing check sets the message, in this order: processing, loading,
            // none found, none selected, then any Error-severity entry; warnings alone do not
            // block.
            StringBuilder message = new StringBuilder();
            if (!ProcessingIsComplete)
            {
                message.AppendLine("wait for processing to complete.");
                e.CanExecute = false;
            }
            else if (LoadingCerts)
            {
                message.AppendLine("wait for certificates to load so one can be selected.");
                e.CanExecute = false;
            }
            else if (!CertificatesFoundLocally)
            {
                message.AppendLine("add a valid certificate to the local store.");
                e.CanExecute = false;
            }
            else if (!CertificateSelected)
            {
                message.AppendLine("select a certificate from the local store.");
                e.CanExecute = false;
            }
            else if (SslErrorList.Any(err => err != null && err.ErrorSeverity == ErrorSeverity.Error))
            {
                message.AppendLine("click retry to restart processing.");
                e.CanExecute = false;
            }

            if (e.CanExecute)
            {
                // Shows the success tooltip whenever all checks pass.
                var headerMessageBlock = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);

                NextGrid.ToolTip = headerMessageBlock;
            }
            else
            {
                NextGrid.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, message.ToString().TrimEnd(null));
            }

            // Holding left Ctrl, Alt and Shift enables Next regardless, after the tooltip has
            // already been set from the checks.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
                e.CanExecute = true;

            return;
        }

        private void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //The logic is in the base class but because the routed command is bound to be specific to this class, we need to "forward" the invokount to the base
            base.ProcessNextClickExecuted(this, e);
        }

        private void RecheckButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //Recheck after we've already processed, but errors might have been resolved by the user. OR we're rechecking due to the SSL checkbox being changed.
            //Or there was an issue finding a certificate and we retried.
            if (!CertificatesFoundLocally || !CertificateSelected)
            {
                // Only reloads certificates here; no tasks run in this branch.
                StartLoadCertificatesTask();
            }
            else
            {
                if (ConfigurationComplete)
                {
                    var metroWindow = new MessageBox
                    {
                        Caption = "Warning",
                        Message = "SSL is already configured. Retrying will overwrite the existing settings. Are you sure you want to proceed?",
                        Owner = Window.GetWindow(this)
                    };

                    metroWindow.ShowDialog();

                    // Closing the box without an answer gives None, which cancels like No; any
                    // other result continues.
                    if (metroWindow.Result == DialogResult.No || metroWindow.Result == DialogResult.None)
                    {
                        return;
                    }
                }

                // Tasks must be configured with the current page data before the list starts.
                ConfigureSslTasks();
                StartSslTasks();

                // The applied certificate becomes the preferred one, so later Certificate changes
                // compare against it; the result is set to Success directly.
                PreferrerdCertificate = Certificate;
                CertTestResult = TestResult.Success;
                CertTestToolTip = string.Empty;
            }
        }

        /// <summary>
        /// Fires when checking if the RecheckButton can be used or not.
        /// </summary>
        private void RecheckButtonCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The loading check comes first; when enabled, the tooltip names the action that
            // RecheckButtonExecuted will take based on whether a real certificate is selected.
            e.CanExecute = true;
            StringBuilder message = new StringBuilder();
            StringBuilder successMessage = new StringBuilder();

            if(LoadingCerts)
            {
                message.AppendLine("wait for certificates to load.");
                e.CanExecute = false;
            }
            else if (!ProcessingIsComplete)
            {
                message.AppendLine("wait for processing to complete.");
                e.CanExecute = false;
            }
            else if (!CertificateSelected)
            {
                successMessage.AppendLine("reload certificates from the local store.");
            }
            else if (CertificateSelected)
            {
                successMessage.AppendLine("restart processing.");
            }

            if(!e.CanExecute)
                RetryGrid.ToolTip = Utility.CreateToolTip(Properties.Resources.RecheckButtonHeaderToolTip, message.ToString().TrimEnd(null));
            else
                RetryGrid.ToolTip = Utility.CreateToolTip(Properties.Resources.RetryButtonSuccessHeaderToolTip, successMessage.ToString().TrimEnd(null)); 
        }

        /// <summary>
        /// Resets the whole list if an earlier run had errors or completed. Each ISslTask is then
        /// reset and given the SslConfigurationData built by GetPageData, which also detaches this
        /// page's PreReqs handlers.
        /// </summary>
        private void ConfigureSslTasks()
        {
            if (SslErrorList.Any() || ConfigurationComplete)
            {
                GlobalData.ConfigurationData.SslTasks.Reset();
            }

            var data = GetPageData() as SslConfigurationData;

            GlobalData.ConfigurationData.SslTasks.Where(x => x is ISslTask).Cast<ISslTask>().ForEach(t =>
            {
                t.Reset();
                t.Configure(data);
            });
        }

        /// <summary>
        /// Allows the use of the mouse wheel for the ErrorListBox while keeping the ability to scroll the page.
        /// </summary>
        private void ErrorListBoxMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // use the event unhandled, so the parent can get the scroll event
            e.Handled = false;
        }

        /// <summary>
        /// A string parameter is passed to Process.Start as a shell target. If that throws,
        /// explorer is started with /select on the same string. A non-string parameter is only
        /// logged, and the event is marked handled in every case.
        /// </summary>
        private void ProcessHyperlinkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is string)
            {
                try
                {
                    // open the link in a web browser
                    Process.Start(new ProcessStartInfo(e.Parameter as string));
                }
                catch (Exception)
                {
                    Logger.Log(Level.Info, "Could not open the log file... opening in windows explorer");
                    try
                    {
                        Process.Start(new ProcessStartInfo("explorer.exe", "/select," + e.Parameter));
                    }
                    catch (Exception winExErr)
                    {
                        Logger.Log(Level.Error, "Cannot open explorer.exe");
                        Logger.Log(Level.Error, winExErr);
                    }
                }
            }
            else
            {
                Logger.Log(Level.Info, "No link was supplied.  Cannot proceed to hyperlink.");
            }
            e.Handled = true;
        }

        /// <summary>
        /// Reads LocalMachine My, then WebHosting. mNoCertificate is added once, before the first
        /// non-empty store's entries. Only certificates with a subject and a private key are kept,
        /// newest NotAfter first within each store, named by friendly name or else subject. A
        /// certificate present in both stores appears twice.
        /// </summary>
        private List<DisplayableCertificate> GetLocalCertificates()
        {
            var localCertificates = new List<DisplayableCertificate>();
            var storeNames = new List<string>
                    {
                        StoreName.My.ToString(),
                        "WebHosting"
                    };

            storeNames.ForEach(storeName =>
            {
                // The collection taken from the store is used after Close.
                var store = new X509Store(storeName, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);

                var foundCerts = store.Certificates;
                store.Close();
                //There was an odd crash that occured here once in limbo. Possible contention. Adding some time seemed to fix.
                Thread.Sleep(1000);

                if (foundCerts.Count > 0)
                {
                    if (!localCertificates.Any())
                    {
                        localCertificates.Add(mNoCertificate);
                    }

                    foundCerts
                    .Cast<X509Certificate2>()
                    .Where(x => !string.IsNullOrEmpty(x.Subject) && x.HasPrivateKey)
                    .OrderByDescending(x => x.NotAfter)
                    .ForEach(x =>
                    {
                        if (x.Thumbprint != null)
                            localCertificates.Add(new DisplayableCertificate(string.IsNullOrEmpty(x.FriendlyName) ? x.Subject : x.FriendlyName, x.Thumbprint));
                    });
                }
            });

            return localCertificates;
        }

        //Makes sure we update the data binding one the source combobox is finished updating
        private void CertificateComboBoxSourceUpdated(object sender, DataTransferEventArgs e)
        {
            //Here's the piece about the binding bug in combo's
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate
            {
                // Refreshes command states, pauses, then applies the default choice once the combo
                // box has updated its source.
                CommandManager.InvalidateRequerySuggested();
                System.Threading.Thread.Sleep(1000);
                SetDefaultCertificate();

                return null;
            })
            , null);
        }

        /// <summary>
        /// True when a preferred certificate is known, a real one is chosen and the thumbprints
        /// differ; string == compares ordinally, so letter case counts.
        /// </summary>
        private bool UpdateCertificate()
        {
            return PreferrerdCertificate != mEmptyCertificate && CertificateSelected && ThreadSafeCertificate.ThumbPrint != PreferrerdCertificate.ThumbPrint;
        }

        /// <summary>
        /// Detaches this page's handlers from the PreReqs list, not the SSL list. A null
        /// Certificate gives empty name and thumbprint; a selected sentinel gives its text and an
        /// empty thumbprint.
        /// </summary>
        public override BaseData GetPageData()
        {
            DraleLio.Installer.Core.Data.GlobalData.ConfigurationData.PreReqs.TaskStarted -= TasksTaskStarted;
            DraleLio.Installer.Core.Data.GlobalData.ConfigurationData.PreReqs.Finished -= TasksFinished;
            DraleLio.Installer.Core.Data.GlobalData.ConfigurationData.PreReqs.TaskComplete -= TaskComplete;

            Logger.Log(Level.Debug, "Started SslValidationPage.GetPageData");

            var certificate = Certificate ?? new DisplayableCertificate();

            return new Data.SslConfigurationData
            {
                CertificateName = certificate.Name,
                CertificateThumbprint = certificate.ThumbPrint,
                RequireSsl = RequireSsl
            };
        }
        /// <summary>
        /// Runs once, after the first certificate load. Saved data is matched by thumbprint first,
        /// then by name, and only when both saved values are non-empty. RequireSsl is copied
        /// whenever data exists, and KeyNotFoundException is treated as no saved data.
        /// </summary>
        public override void SetPageData()
        {
            Logger.Log(Level.Debug, "Started SslValidationPage.SetPageData");

            //See if we have a SSL data set.  If we do, assume it was loaded from file and set up the GUI page
            try
            {
                var data = GlobalData.ConfigurationData.GetDataForType<SslConfigurationData>();

                //From file
                if (data != null)
                {
                    Logger.Log(Level.Info, "Ssl Configuration Data has been found. Setting data to page...");

                    if (!string.IsNullOrEmpty(data.CertificateName) &&
                        !string.IsNullOrEmpty(data.CertificateThumbprint) &&
                        Certificates.Any())
                    {
                        var cert = Certificates.FirstOrDefault(x => x.ThumbPrint == data.CertificateThumbprint);

                        if (cert != null)
                        {
                            Certificate = cert;
                        }
                        else
                        {
                            cert = Certificates.FirstOrDefault(x => x.Name == data.CertificateName);

                            if (cert != null)
                            {
                                Certificate = cert;
                            }
                        }
                    }
                    RequireSsl = data.RequireSsl;
                }
            }
            catch (KeyNotFoundException)
            {
                Logger.Log(Level.Verbose, "No data supplied.  Setting defaults");
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to run SslValidationPage.SetPageData: " + e);
            }

            Logger.Log(Level.Debug, "Finished SslValidationPage.SetPageData");
        }

        /// <summary>
        /// Skipped in uninstall mode or when location data says UseSSL is false; with no location
        /// data the page is shown.
        /// </summary>
        public override bool ShouldSkip
        {
            get
            {
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    return true;
                }

				var locationData = GlobalData.ConfigurationData.GetDataForType<LocationData>();
				if ((locationData != null) && (locationData.UseSSL == false))
				{
					Logger.Log(Level.Info, "UseSSL is false. Skipping SSL GUI page.");
					return true;
				}

                return false;
            }
        }

        /// <summary>
        /// Sets controls directly, so it expects the UI thread. It counts the runnable tasks,
        /// clears old errors, subscribes the handlers that TasksFinished later removes, and starts
        /// Process through BeginInvoke so it runs off the UI thread. Back stays disabled until
        /// TasksFinished re-enables it.
        /// </summary>
        public void StartSslTasks()
        {
            mPreReqCount = 0;
            mTotalPreReqCount = GlobalData.ConfigurationData.SslTasks.Where(ActionList.RunTask).ToList().Count;

            // Clear  the previous error messages
            SslErrorList.Clear();

            ProcessingIsComplete = false;
            // Start the progress bar circling
            circularProgressBar.IsEnabled = true;

            GlobalData.ConfigurationData.SslTasks.TaskStarted += TasksTaskStarted;
            GlobalData.ConfigurationData.SslTasks.TaskProgressStatus += TasksTaskProgressStatus;
            GlobalData.ConfigurationData.SslTasks.Finished += TasksFinished;
            GlobalData.ConfigurationData.SslTasks.TaskComplete += TaskComplete;

            new NoArgControllerDelegate(GlobalData.ConfigurationData.SslTasks.Process).BeginInvoke(null, null);

            // Prevent backing up while we're doing important stuff.
            IsBackAllowed = false;
        }
        /// <summary>
        /// Name and thumbprint pair; ToString returns the name for display. Equality is by
        /// reference, so each sentinel matches only itself, and lookups compare ThumbPrint instead.
        /// </summary>
        public class DisplayableCertificate
        {
            public DisplayableCertificate() : this(string.Empty, string.Empty) { }
            public DisplayableCertificate(string name, string thumbprint)
            {
                ThumbPrint = thumbprint;
                Name = name;
            }
            public string ThumbPrint { get; set; }
            public string Name { get; set; }
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Matches the signature of SslTasks.Process so StartSslTasks can start it with
        /// BeginInvoke.
        /// </summary>
        private delegate void NoArgControllerDelegate();
    }
}
