/*
 * Runs the installer's deployment page. StartDeploymentTasks gets the list of processes to stop
 * ready and closes those processes, either silently or through a dialog. It then resets the page,
 * attaches handlers to the shared GlobalData.ConfigurationData.DeploymentSteps list and starts
 * that list's Process method through a delegate BeginInvoke, so the tasks run off the UI thread.
 * While they run, the TaskStarted, TaskProgressStatus and TaskComplete handlers update the
 * percentage, the status text and the error list, sending each change to the UI dispatcher. When
 * Finished fires, the handlers are detached, errors are shown, logs are copied on a clean install,
 * and the page moves itself forward if no errors were recorded. GetPageData detaches the same
 * handlers.
 */
namespace DraleLio.Installer.Core.Pages
{
    #region NameSpaces
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Actions;
    using Actions.ConfigureServicesTasks;
    using Actions.IISTasks;
    using Data;
    using jaltaRen.BAL;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.TaskManagement;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using Properties;
    using Utilities;
    #endregion

    /// <summary>
    /// Interaction logic for DeploymentPage.xaml
    /// </summary>
    public partial class DeploymentPage : BasePage, INotifyPropertyChanged
    {
        #region Data Members

        /// <summary>
        /// Format for the percentage text; an index-based value of 25 is shown as "25%".
        /// </summary>
        private const string cDeploymentPercentCompleteFormat = "{0}%";
        /// <summary>
        /// Counts the TaskStarted events since the last start and is the numerator of the
        /// percentage. It is reset to 0 in StartDeploymentTasks and post-incremented in
        /// DeploymentStepOnTaskStarted.
        /// </summary>
        private int mCurrentDeploymentStepIndex;
        /// <summary>
        /// False while tasks run and set true only in DeploymentTasksOnFinished; the Next command
        /// stays disabled until it is true.
        /// </summary>
        private bool mProcessingIsComplete;
        /// <summary>
        /// Errors reported by completed tasks. AddErrorMessage adds each one once, and the list is
        /// cleared on every start, so a retry begins empty.
        /// </summary>
        private ObservableCollection<IErrorDetail> mDeploymentErrorList = new ObservableCollection<IErrorDetail>();
        /// <summary>
        /// Created lazily by DeploymentErrorListView.
        /// </summary>
        private ICollectionView mDeploymentErrorListView;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised when processes are still running after the in-use dialog closes; the deployment
        /// is then not started.
        /// </summary>
        public event EventHandler BackPage;

        #endregion

        #region Properties

        /// <summary>
        /// Raises a change notification so that bindings and the command state can react when
        /// processing ends.
        /// </summary>
        public bool ProcessingIsComplete
        {
            get
            {
                return this.mProcessingIsComplete;
            }

            set
            {
                this.mProcessingIsComplete = value;
                this.NotifyPropertyChanged("ProcessingIsComplete");
            }
        }

        /// <summary>
        /// The deployment page is never skipped in the page sequence.
        /// </summary>
        public override bool ShouldSkip
        {
            get
            {
                return false;
            }
        }

        public ObservableCollection<IErrorDetail> DeploymentErrorList
        {
            get
            {
                return this.mDeploymentErrorList;
            }
            set
            {
                this.mDeploymentErrorList = value;
                this.NotifyPropertyChanged("DeploymentErrorList");
            }
        }

        /// <summary>
        /// Built on first access over whichever collection DeploymentErrorList holds at that
        /// moment, and ordered by the ErrorSeverity value, highest first.
        /// </summary>
        public ICollectionView DeploymentErrorListView
        {
            get
            {
                if (this.mDeploymentErrorListView == null)
                {
                    this.mDeploymentErrorListView = CollectionViewSource.GetDefaultView(this.DeploymentErrorList);
                    this.mDeploymentErrorListView.SortDescriptions.Add(new SortDescription("ErrorSeverity", ListSortDirection.Descending));
                }

                return this.mDeploymentErrorListView;
            }
        }

        /// <summary>
        /// The increments in DeploymentStepOnTaskStarted change the field directly, so they raise
        /// no notification for this property.
        /// </summary>
        public int DeploymentStep
        {
            get
            {
                return this.mCurrentDeploymentStepIndex;
            }
            set
            {
                this.mCurrentDeploymentStepIndex = value;
                this.NotifyPropertyChanged("DeploymentStep");
            }
        }

        #endregion

        #region Constructors

        public DeploymentPage()
        {
            this.InitializeComponent();
            // The page name becomes the type name, "DeploymentPage".
            this.Name = this.GetType().Name;
        }

        #endregion

        #region INotifyPropertyChanged members

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// The page takes no input data.
        /// </summary>
        public override void SetPageData()
        {
        }

        /// <summary>
        /// Detaches the same four handlers that StartDeploymentTasks attaches, so leaving the page
        /// stops further updates from the task list. It returns null because the page produces no
        /// data.
        /// </summary>
        public override BaseData GetPageData()
        {
            GlobalData.ConfigurationData.DeploymentSteps.TaskStarted -= this.DeploymentStepOnTaskStarted;
            GlobalData.ConfigurationData.DeploymentSteps.Finished -= this.DeploymentTasksOnFinished;
            GlobalData.ConfigurationData.DeploymentSteps.TaskComplete -= this.DeploymentStepOnTaskComplete;
            GlobalData.ConfigurationData.DeploymentSteps.ForEach(action => action.TaskProgressStatus -= this.SystemChecksOnTaskProgressStatus);
            return null;
        }

        #endregion

        #region Event Handlers
   
        /// <summary>
        /// A retry runs the whole start sequence again: the process check, the state reset,
        /// reattaching the handlers and a new Process call.
        /// </summary>
        private void RetryButtonClicked(object sender, ExecutedRoutedEventArgs e)
        {
            Logger.Log(Level.Info, "RETRYING DEPLOYMENT");

            this.StartDeploymentTasks(true);
        }
        
        /// <summary>
        /// Next is enabled only when the error list exists, processing is complete and no entry has
        /// Error severity; entries of other severities do not block it. Each reason it is blocked
        /// adds one line to the tooltip. For example, a run still in progress that already holds an
        /// Error entry lists both lines.
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                StringBuilder requirementsStringBuilder = new StringBuilder();

                e.CanExecute = true;

                if (this.DeploymentErrorList != null)
                {
                    if (!this.ProcessingIsComplete)
                    {
                        requirementsStringBuilder.AppendLine(@"wait until deployment is complete.");
                        e.CanExecute = false;
                    }

                    if (this.DeploymentErrorList.Any(error => error != null && error.ErrorSeverity == ErrorSeverity.Error))
                    {
                        requirementsStringBuilder.AppendLine(@"resolve errors and redeploy the software.");
                        e.CanExecute = false;
                    }
                }
                else
                {
                    e.CanExecute = false;
                }

                // The tooltip explains either success or the collected reasons.
                if (e.CanExecute == true)
                {
                    StackPanel toolTip = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);
                    this.NextPanel.ToolTip = toolTip;
                }
                else
                {
                    // TrimEnd drops the line break that AppendLine leaves after the last reason.
                    this.NextPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, requirementsStringBuilder.ToString().TrimEnd());
                }
            }
            catch (Exception exception)
            {
                // Any exception while checking leaves Next disabled.
                Logger.Log(Level.Error, @"Exception encountered while checking for ProcessNextClickCanExecute: " + exception);
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Opens the command parameter through the shell when it is a non-empty string. The event
        /// is marked handled either way.
        /// </summary>
        private void ProcessHyperlinkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Parameter as string))
            {
                Process.Start(new ProcessStartInfo(e.Parameter as string));
            }

            e.Handled = true;
        }
        
        #endregion

        #region Deployment Functions


        /// <summary>
        /// Starts or restarts the deployment. The order matters: processes are stopped first, then
        /// the state is reset, then handlers are attached, and Process starts last so that no event
        /// is missed.
        /// </summary>
        public void StartDeploymentTasks(bool retryClicked = false)
        {
            // Going back is blocked for the whole run and is allowed again only in the finally
            // block of the finish callback.
            this.IsBackAllowed = false;

            // If the packer step already completed without errors, the packer and 7za processes
            // are taken off the shutdown list so they are not killed. Otherwise both are added,
            // unless an entry with the same Name already exists.
            if (HasRedistPackerLaunchedAlreadyDuringThisDeployment())
            {
                Logger.Log(Level.Info, @"This version's DraleLio Redist Packer is expected to be running or finished, will not attempt to kill this process.");
                GlobalData.ConfigurationData.ProcessesToShutDown.RemoveAll(item => item.Name.Equals(Properties.Resources.NameOf7zaProcess, StringComparison.CurrentCultureIgnoreCase) || item.Name.Equals(Properties.Resources.NameOfRedistPackerProcess, StringComparison.CurrentCultureIgnoreCase));
            }
            else
            {
                Logger.Log(Level.Info, @"This version's DraleLio Redist Packer has not been launched yet, will attempt to kill any currently running processes.");

                // These checks compare names with != (exact, case-sensitive), while the removal
                // above ignores case.
                if (GlobalData.ConfigurationData.ProcessesToShutDown.All(proc => proc.Name != Properties.Resources.NameOf7zaProcess))
                {
                    GlobalData.ConfigurationData.ProcessesToShutDown.Add(new RunningProcess() { FriendlyName = Properties.Resources.FriendlyNameOf7zaProcess, Name = Properties.Resources.NameOf7zaProcess });
                }

                if (GlobalData.ConfigurationData.ProcessesToShutDown.All(proc => proc.Name != Properties.Resources.NameOfRedistPackerProcess))
                {
                    GlobalData.ConfigurationData.ProcessesToShutDown.Add(new RunningProcess() { FriendlyName = Properties.Resources.FriendlyNameOfRedistPacker, Name = Properties.Resources.NameOfRedistPackerProcess });
                }
            }

            // ensure that all running processes are stopped before continuing.
            if (GlobalData.ConfigurationData.SilentMode)
            {
                // Silent mode kills every process in the RunningProcessesList of a new
                // MetroInUsePage without asking.
                Logger.Log(Level.Info, @"Silent mode is attempting to kill all required processes.");

                MetroInUsePage metroInUsePage = new MetroInUsePage();
                if (metroInUsePage.RunningProcessesList.Any())
                {
                    metroInUsePage.RunningProcessesList.ForEach(proc => MetroInUsePage.KillProcess(proc.ProcessID));
                }
            }
            else
            {
                // The dialog is modal. If any process is still listed after it closes, BackPage is
                // raised and the deployment does not start.
                MetroInUsePage metroInUsePage = new MetroInUsePage();
                metroInUsePage.ShowDialog();
                if (metroInUsePage.RunningProcessesList.Count > 0)
                {
                    if (this.BackPage != null)
                    {
                        this.BackPage(this, new EventArgs());
                    }

                    return;
                }
            }

            // Resets the counter, the errors and the completion flag before any handler is
            // attached, so the first TaskStarted of this run shows 0%.
            this.mCurrentDeploymentStepIndex = 0;
            this.DeploymentErrorList.Clear();
            this.ProcessingIsComplete = false;
            this.circularProgressBar.IsEnabled = true;

            // The reordering runs on every start, retries included, and it changes the shared step
            // list in place.
            if (GlobalData.ConfigurationData.UninstallMode)
            {
                ReorderTasksForUninstall();
            }

            // Each call attaches the handlers once more; DeploymentTasksOnFinished and GetPageData
            // remove them.
            GlobalData.ConfigurationData.DeploymentSteps.TaskStarted += this.DeploymentStepOnTaskStarted;
            GlobalData.ConfigurationData.DeploymentSteps.Finished += this.DeploymentTasksOnFinished;
            GlobalData.ConfigurationData.DeploymentSteps.TaskComplete += this.DeploymentStepOnTaskComplete;

            GlobalData.ConfigurationData.DeploymentSteps.ForEach(action => action.TaskProgressStatus += this.SystemChecksOnTaskProgressStatus);

            // This check includes the verification task. It is true only when
            // every step, verification included, finished and reported no errors. It is false on a
            // first run, when nothing is complete yet.
            bool allTasksCompletedWithoutErrors = GlobalData.ConfigurationData.DeploymentSteps.All(step => step.IsComplete && !step.HasErrors);
            // Mark the affected tasks as incomplete so that retry will work as intended.
            if (!allTasksCompletedWithoutErrors)
            {
                // When the verification task reported errors, the stop-services, application-pool,
                // package-deployment and start-services tasks are marked incomplete. Other
                // completed steps keep their IsComplete value.
                if (GlobalData.ConfigurationData.DeploymentSteps.Any(step => step is DeploymentVerificationTask && step.HasErrors))
                {
                    GlobalData.ConfigurationData.DeploymentSteps.Where(step => step is StopServicesTask).ForEach(step => step.IsComplete = false);
                    GlobalData.ConfigurationData.DeploymentSteps.Where(step => step is StartOrStopApplicationPoolsTask).ForEach(step => step.IsComplete = false);
                    GlobalData.ConfigurationData.DeploymentSteps.Where(step => step is DeployPackageTask).ForEach(step => step.IsComplete = false);
                    GlobalData.ConfigurationData.DeploymentSteps.Where(step => step is StartServicesTask).ForEach(step => step.IsComplete = false);
                }
            }

            // Delegate BeginInvoke runs Process on a thread-pool thread with no callback, so the
            // page learns that it ended only through the Finished event. The argument is true only
            // when every step already completed cleanly.
            Action<bool> action1 = GlobalData.ConfigurationData.DeploymentSteps.Process;
            action1.BeginInvoke(allTasksCompletedWithoutErrors, null, null);
        }

        /// <summary>
        /// Moves steps to the end of the list in this order: the archive-server task when
        /// SettingsArchiveWrapper.Installed is true, otherwise the package task; then the registry
        /// task; then all shortcut tasks in their current relative order. For example, [A,
        /// DeployPackage, Registry, Shortcut1, B, Shortcut2] becomes [A, B, DeployPackage,
        /// Registry, Shortcut1, Shortcut2]. First throws if a required step type is missing, and
        /// the exact type comparison ignores subclasses.
        /// </summary>
        public static void ReorderTasksForUninstall()
        {
            //Move deploy archive server to the end of the list.
            //it's a weird situation where we redeploy an old archive into the SQL install directory.
            if (SettingsArchiveWrapper.Installed)
            {
                BaseActionTask deployArchiveServerTask = GlobalData.ConfigurationData.DeploymentSteps.First(step => step.GetType() == typeof(DeployArchiveServerTask));
                GlobalData.ConfigurationData.DeploymentSteps.Remove(deployArchiveServerTask);
                GlobalData.ConfigurationData.DeploymentSteps.Add(deployArchiveServerTask);
            }
            else
            {
                BaseActionTask deployPackageTask = GlobalData.ConfigurationData.DeploymentSteps.First(step => step.GetType() == typeof(DeployPackageTask));
                GlobalData.ConfigurationData.DeploymentSteps.Remove(deployPackageTask);
                GlobalData.ConfigurationData.DeploymentSteps.Add(deployPackageTask);
            }

            // Move reg task to end of list.
            BaseActionTask registryTask = GlobalData.ConfigurationData.DeploymentSteps.First(step => step.GetType() == typeof(SynchronizeRegistryTask));
            GlobalData.ConfigurationData.DeploymentSteps.Remove(registryTask);
            GlobalData.ConfigurationData.DeploymentSteps.Add(registryTask);

            // Move create shortcut tasks to end of list.
            IEnumerable<BaseActionTask> createShortcutTasks = GlobalData.ConfigurationData.DeploymentSteps.Where(step => step.GetType() == typeof(CreateShortcutTask)).ToList();
            GlobalData.ConfigurationData.DeploymentSteps.RemoveAll(step => step.GetType() == typeof(CreateShortcutTask));
            GlobalData.ConfigurationData.DeploymentSteps.AddRange(createShortcutTasks);
        }

        /// <summary>
        /// True when some CommandLineTask has completed without errors and has a "filename"
        /// parameter whose value contains the packer process name, ignoring case.
        /// </summary>
        private static bool HasRedistPackerLaunchedAlreadyDuringThisDeployment()
        {
            return GlobalData.ConfigurationData.DeploymentSteps.Any(step =>
            {
                if (step is CommandLineTask)
                {
                    if ((step as CommandLineTask).Parameters.Any(param => param.Key.Equals("filename", StringComparison.CurrentCultureIgnoreCase) && param.Value.IndexOf(Properties.Resources.NameOfRedistPackerProcess, StringComparison.CurrentCultureIgnoreCase) >= 0) && step.IsComplete)
                    {
                        return !step.HasErrors;
                    }
                }

                return false;
            });
        }
        #endregion

        #region AsyncCallback Methods

        /// <summary>
        /// Forwards each task's progress message to the status text.
        /// </summary>
        private void SystemChecksOnTaskProgressStatus(object sender, BaseActionTaskStatusEventArgs e)
        {
            this.UpdateTextBlock(e.StatusMessage);
        }

        /// <summary>
        /// Records the errors of a completed deployment task and aborts the deployment on critical errors
        /// </summary>
        /// <param name="sender">Object that reported the completed task</param>
        /// <param name="e"><see cref="BaseActionTaskFinishedEventArgs"/></param>                
        private void DeploymentStepOnTaskComplete(object sender, BaseActionTaskFinishedEventArgs e)
        {
            // Called for every completed task, before its errors are checked.
            Utility.CreateRepairWorkflow();

            // This placeholder is logged if an exception occurs before the task's name is read.
            string failedTaskName = "UNKNOWN";

            try
            {
                if (e.Task.HasErrors)
                {
                    failedTaskName = e.Task.Name;

                    Logger.Log(Level.Error, "Error caught in task: {0}", failedTaskName);

                    this.AddErrorMessage(e.Task.ErrorDetail);

                    // Aborts only when the DontStopOnErrorsNoMatterWhat setting is off and the
                    // error has Error severity. Errors of any other severity are recorded, and the
                    // run continues.
                    if (!Properties.Settings.Default.DontStopOnErrorsNoMatterWhat && e.Task != null && e.Task.ErrorDetail != null && e.Task.ErrorDetail.ErrorSeverity == ErrorSeverity.Error)
                    {
                        Logger.Log(Level.Error, "ABORTING INSTALL due to error caught in task: " + e.Task.Name);
                        e.Abort = true;
                    }
                    else
                    {
                        Logger.Log(Level.Info, "CONTINUING INSTALL regardless of the error found in: " + e.Task.Name);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Exception caught while checking if task {0} has errors. Exception: {1}",
                    failedTaskName, exception);
                // Any exception while inspecting the task aborts the run.
                e.Abort = true;
            }
        }

        /// <summary>
        /// Uses a synchronous Invoke, unlike the other UI helpers, so the worker thread waits until
        /// the error is in the bound collection. That collection must be changed on the UI thread.
        /// Duplicates are detected through Contains, that is, by Equals.
        /// </summary>
        private void AddErrorMessage(IErrorDetail error)
        {
            if (!this.textBlock.Dispatcher.CheckAccess())
            {
                this.textBlock.Dispatcher.Invoke(
                    DispatcherPriority.Background,
                    new Action((() =>
                    {
                        this.AddErrorMessage(error);
                    })));
                return;
            }

            if (!this.DeploymentErrorList.Contains(error))
            {
                this.DeploymentErrorList.Add(error);
            }

            // Logged even when the error was already in the list.
            Logger.Log(Level.Debug, "Adding error detail: {0}", error);            
        }

        /// <summary>
        /// Runs once when Process ends. It detaches every handler first, so that a later
        /// StartDeploymentTasks does not attach them twice.
        /// </summary>
        private void DeploymentTasksOnFinished(object sender, EventArgs eventArgs)
        {
            try
            {
                GlobalData.ConfigurationData.DeploymentSteps.TaskStarted -= this.DeploymentStepOnTaskStarted;
                GlobalData.ConfigurationData.DeploymentSteps.Finished -= this.DeploymentTasksOnFinished;
                GlobalData.ConfigurationData.DeploymentSteps.TaskComplete -= this.DeploymentStepOnTaskComplete;
                GlobalData.ConfigurationData.DeploymentSteps.ForEach(action => action.TaskProgressStatus -= this.SystemChecksOnTaskProgressStatus);

                // Setting this true is what lets ProcessNextClickCanExecute enable Next once
                // commands are requeried.
                this.ProcessingIsComplete = true;
                Logger.Log(Level.Info, "processing is complete");

                this.UpdateTextBlock(@"Finished");
                this.SetProgressBar(false);
                this.DisplayErrorPanel(true);

                // Only Error-severity entries count as a failed install; a list of warnings alone
                // still goes on to finalize.
                if (!DeploymentErrorList.IsNullOrEmpty<IErrorDetail>() && this.DeploymentErrorList.Any(error => error != null && error.ErrorSeverity == ErrorSeverity.Error))
                {
                    Logger.Log(Level.Info, @"Installation encountered errors.  Installation must be re-run.");
                }
                else
                {
                    Logger.Log(Level.Info, @"Installation completed with no errors.  Finalizing installation.");

                    if (!GlobalData.ConfigurationData.UninstallMode)
                    {
                        try
                        {
                            // A migration failure is only logged and does not change the outcome
                            // of the deployment.
                            MigrateLogsFromAssemblyFolder();
                        }
                        catch (Exception migrationException)
                        {
                            Logger.Log(Level.Error, @"Exception caught while migrating logs: {0}", migrationException);
                        }
                    }
                }

                // Allow limbo state to complete
                this.NextButton.Dispatcher.BeginInvoke(
                    DispatcherPriority.Normal,
                    (Action)(() =>
                    {
                        // Runs later on the dispatcher of the Next button, after the status
                        // updates already queued.
                        try
                        {
                            Logger.Log(Level.Info, @"End of run progression begun");
                            // Makes WPF re-evaluate ProcessNextClickCanExecute now that
                            // ProcessingIsComplete is true.
                            CommandManager.InvalidateRequerySuggested();

                            // Blocks the UI thread for half a second before moving on
                            // automatically.
                            Thread.Sleep(500);

                            // Moving on automatically needs a completely empty list. Any entry,
                            // even a warning, stops it, although Next stays enabled in that case.
                            if (CollectionUtil.IsNullOrEmpty<IErrorDetail>(this.DeploymentErrorList))
                            {
                                Logger.Log(Level.Info, @"No errors were encountered. auto-next");
                                this.ProcessNextClickExecuted(this, null);
                            }
                            else
                            {
                                Logger.Log(Level.Info, @"Errors were encountered.  No auto-next");
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.Log(Level.Error, @"Exception caught while attempting to complete deployment: {0}", exception);
                        }
                        finally
                        {
                            // Going back is allowed again even if the automatic move fails.
                            this.IsBackAllowed = true;
                        }
                    }));
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, @"Exception caught while attempting to finalize the deployment page: {0}", exception);
            }
        }

        /// <summary>
        /// Hides the base handler: it deletes the repair workflow file when no entry has Error
        /// severity, then calls the base. A null entry makes All false, so the file is kept in that
        /// case.
        /// </summary>
        private new void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // remove the repair workflow file when there are no critical errors
            if (DeploymentErrorList.IsNullOrEmpty<IErrorDetail>() || DeploymentErrorList.All(error => error != null && !(error.ErrorSeverity == ErrorSeverity.Error)))
            {
                Utility.DeleteRepairWorkflowFile();
            }

            base.ProcessNextClickExecuted(sender, e);
        }

        /// <summary>
        /// Copies (it does not move) up to five logs into Common.LogsDir. They are the latest
        /// pre-update log, renamed to "&lt;name&gt; &lt;previous&gt; to &lt;current&gt;", and four
        /// logs beside the executing assembly named from the assembly's base name. Each file is
        /// copied only if it exists.
        /// </summary>
        private static void MigrateLogsFromAssemblyFolder()
        {
            var pathToLatestPreUpdateLog = BaseActionTask.GetPathToLatestLogFile();

            // CollectionUtil.IsNullOrEmpty treats the path string as a collection of characters,
            // so a null or empty path skips this log.
            if (!CollectionUtil.IsNullOrEmpty(pathToLatestPreUpdateLog))
            {
                var preUpgradeLogFileInfo = new FileInfo(pathToLatestPreUpdateLog);
                if (preUpgradeLogFileInfo.Exists)
                {
                    MigrateLogFile(preUpgradeLogFileInfo.FullName, $"{Logger.NameWithoutExtension(preUpgradeLogFileInfo)} {Common.PreviousVersion} to {GlobalData.ConfigurationData.Version}");
                }
            }

            // The installer's own logs sit in the folder of the running assembly, named after that
            // assembly.
            var assemblyFileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);

            var installerDir = assemblyFileInfo.DirectoryName;
            var assemblyNameWithoutExtension = Logger.NameWithoutExtension(assemblyFileInfo);
            var installerLogFileInfo = new FileInfo(Path.Combine(installerDir, assemblyNameWithoutExtension + ".log"));

            if (installerLogFileInfo.Exists)
            {
                MigrateLogFile(installerLogFileInfo.FullName, Logger.NameWithoutExtension(installerLogFileInfo));
            }

            var deploymentLogFileInfo = new FileInfo(Path.Combine(installerDir, assemblyNameWithoutExtension + " - Deployment.log"));

            if (deploymentLogFileInfo.Exists)
            {
                MigrateLogFile(deploymentLogFileInfo.FullName, Logger.NameWithoutExtension(deploymentLogFileInfo));
            }

            var verificationLogFileInfo = new FileInfo(Path.Combine(installerDir, assemblyNameWithoutExtension + " - Deployment Verification.log"));

            if (verificationLogFileInfo.Exists)
            {
                MigrateLogFile(verificationLogFileInfo.FullName, Logger.NameWithoutExtension(verificationLogFileInfo));
            }

            var migratingDocumentationLogFileInfo = new FileInfo(Path.Combine(installerDir, assemblyNameWithoutExtension + " - Migrating Documentation.log"));

            if (migratingDocumentationLogFileInfo.Exists)
            {
                MigrateLogFile(migratingDocumentationLogFileInfo.FullName, Logger.NameWithoutExtension(migratingDocumentationLogFileInfo));
            }
        }

        /// <summary>
        /// File.Copy without overwrite needs a destination that does not exist yet, which
        /// GetPathToLatestMigratedLogFile provides.
        /// </summary>
        private static void MigrateLogFile(string logFullFilePath, string migratedLogFileName)
        {
            string destinationLogPath = GetPathToLatestMigratedLogFile(migratedLogFileName);

            Logger.Log(Level.Info, @"Migrating Log file from {0} to {1}", logFullFilePath, destinationLogPath);
            File.Copy(logFullFilePath, destinationLogPath);
        }

        /// <summary>
        /// Returns the first free name in Common.LogsDir. For example, if "Deploy.log" and
        /// "Deploy_1.log" both exist, the loop tries "Deploy_1.log" (attempt 1) and then
        /// "Deploy_2.log", which it returns.
        /// </summary>
        private static string GetPathToLatestMigratedLogFile(string logFileName)
        {
            string logFileNameWithExtension = string.Format("{0}.log", logFileName);
            int attempt = 1;

            while (File.Exists(Path.Combine(Common.LogsDir, logFileNameWithExtension)))
            {
                logFileNameWithExtension = string.Format("{0}_{1}.log", logFileName, attempt++);
            }

            return Path.Combine(Common.LogsDir, logFileNameWithExtension);
        }

        #endregion

        #region WPF UI Functions

        /// <summary>
        /// Uses the same dispatcher pattern as UpdateTextBlock: calls from other threads are posted
        /// at Background priority and do not wait.
        /// </summary>
        private void SetProgressBar(bool enable)
        {
            if (!this.circularProgressBar.Dispatcher.CheckAccess())
            {
                this.circularProgressBar.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action((() =>
                    {
                        this.SetProgressBar(enable);
                    })));
                return;
            }

            this.circularProgressBar.IsEnabled = enable;
        }

        /// <summary>
        /// Hides the error list while a task runs. The percentage uses the count of tasks started
        /// before this one, so with 8 steps the first shows 0%, the second 12% (12.5 truncated) and
        /// the last 87%; this handler never shows 100%.
        /// </summary>
        private void DeploymentStepOnTaskStarted(object sender, BaseActionTaskStartedEventArgs e)
        {
            this.DisplayErrorPanel(false);

            // DispatcherOperationCallback must return a value, hence the null. The synchronous
            // Invoke keeps the counter update on the UI thread in order.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
            {
                this.preReqCountBlock.Text = string.Format(DeploymentPage.cDeploymentPercentCompleteFormat, (int)(this.mCurrentDeploymentStepIndex++ / (float)GlobalData.ConfigurationData.DeploymentSteps.Count() * 100f));
                return null;
            }, null);

            string taskName = e.Task.Name;
            // The status line shows the name of the task just started.
            this.UpdateTextBlock(string.Format(taskName));
        }

        /// <summary>
        /// Updates from other threads are posted asynchronously and recall this method on the UI
        /// thread, where the text is set.
        /// </summary>
        private void UpdateTextBlock(string message)
        {
            if (!this.textBlock.Dispatcher.CheckAccess())
            {
                this.textBlock.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action((() =>
                    {
                        this.UpdateTextBlock(message);
                    })));
                return;
            }

            this.textBlock.Text = message;
        }

        /// <summary>
        /// Switches between the progress panel and the error list, and focuses the list when it is
        /// shown. It is hidden at each task start and shown once processing finishes.
        /// </summary>
        private void DisplayErrorPanel(bool display)
        {
            if (!this.ErrorListPanel.Dispatcher.CheckAccess())
            {
                this.ErrorListPanel.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action((() =>
                    {
                        this.DisplayErrorPanel(display);
                    })));
                return;
            }

            if (display)
            {
                this.CheckingPanel.Visibility = Visibility.Collapsed;
                this.ErrorListPanel.Visibility = Visibility.Visible;
                this.ErrorListBox.Focus();
            }
            else
            {
                this.CheckingPanel.Visibility = Visibility.Visible;
                this.ErrorListPanel.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
    }
}
