/*
 * Runs the configured prerequisite task list on a background thread and shows its progress, errors
 * and warnings on an installer page. StartPrereqs resets the page state, attaches four handlers to
 * the shared GlobalData.ConfigurationData.PreReqs events and starts PreReqs.Process through a
 * delegate's BeginInvoke, so the handlers can run off the UI thread. For that reason the UI
 * helpers check their dispatcher and re-post their updates when needed. TasksFinished, the
 * exception path in StartPrereqs and GetPageData each detach the same four handlers, so a later
 * StartPrereqs attaches only one set. When a run ends with an empty error list the page advances
 * by itself; otherwise the Next and Recheck commands read PreReqErrorList and ProcessingIsComplete
 * to decide what the user may do.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;

using DraleLio.Installer.Core.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using IErrorDetail=DraleLio.Installer.Core.Data.IErrorDetail;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for PreReqValidationPage.xaml
    /// </summary>
    public partial class PreReqValidationPage : BasePage, INotifyPropertyChanged
    {
        #region constants
        // Returns the correct Visibility from the current state of these flags
        private const string cVisVisible = "Visible";
        private const string cVisCollapsed = "Collapsed";

        // Numbers Formats
        private const string cPreReqCount = "{0}%";
        #endregion

        #region private vars

        /// <summary>
        /// Number of tasks started in the current run. StartPrereqs resets it and TasksTaskStarted
        /// post-increments it to compute the percentage shown.
        /// </summary>
        private int mPreReqCount = 0;
        private bool mProcessingIsComplete;
        /// <summary>
        /// Each holds one of the two Visibility names above, chosen by SetPageData from the
        /// deployment type.
        /// </summary>
        private string mReviewVisibilityStatus;
        private string mNextVisibilityStatus;

        /// <summary>
        /// Collects the error details reported by completed tasks. It is created once in the
        /// constructor and cleared, not replaced, at the start of each run.
        /// </summary>
        private ObservableCollection<IErrorDetail> mPreReqErrorList;

        /// <summary>
        /// Parameterless delegate type, used here to run PreReqs.Process asynchronously with
        /// BeginInvoke and EndInvoke.
        /// </summary>
        private delegate void NoArgControllerDelegate();

        #endregion

        #region public properties

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns the error list's default collection view, sorted by descending ErrorSeverity
        /// value.
        /// </summary>
        public ICollectionView PreReqErrorListView
        {
            get
            {
                ICollectionView preReqListView = CollectionViewSource.GetDefaultView(PreReqErrorList);
                preReqListView.SortDescriptions.Add(new SortDescription("ErrorSeverity", ListSortDirection.Descending));
                return preReqListView;
            }
        }

        /// <summary>
        /// Becomes true when a run ends, normally or by exception. ProcessNextClickCanExecute keeps
        /// Next disabled while it is false.
        /// </summary>
        public bool ProcessingIsComplete
        {
            get { return mProcessingIsComplete; }
            set
            {
                mProcessingIsComplete = value;
                NotifyPropertyChanged("ProcessingIsComplete");
            }
        }

        public ObservableCollection<IErrorDetail> PreReqErrorList
        {
            get { return mPreReqErrorList; }
            set
            {
                mPreReqErrorList = value;
                NotifyPropertyChanged("PreReqErrorList");
            }
        }

        public string ReviewVisibilityStatus
        {
            get
            {
                return mReviewVisibilityStatus;
            }
            set
            {
                mReviewVisibilityStatus = value;
                NotifyPropertyChanged("ReviewVisibilityStatus");
            }
        }

        public string NextVisibilityStatus
        {
            get
            {
                return mNextVisibilityStatus;
            }
            set
            {
                mNextVisibilityStatus = value;
                NotifyPropertyChanged("NextVisibilityStatus");
            }
        }
        #endregion


        /// <summary>
        /// The list is created before InitializeComponent, so it already exists when the page's
        /// XAML is loaded.
        /// </summary>
        public PreReqValidationPage()
        {
            PreReqErrorList = new ObservableCollection<IErrorDetail>();
            InitializeComponent();

            Name = GetType().Name;
        }

        /// <summary>
        /// Starts a prerequisite run, and is also called by RecheckButtonExecuted to run the checks
        /// again.
        /// </summary>
        public void StartPrereqs()
        {
            // Resetting the counter and the list lets a recheck start again from 0% with none of
            // the previous errors.
            mPreReqCount = 0;
            PreReqErrorList.Clear();
            ProcessingIsComplete = false;
            circularProgressBar.IsEnabled = true;           

            // Delete any shortcuts from the startup folder (like the shortcut to restart the installer)
            Utility.DeleteShortcutsFromStartupFolder(); 

            // The handlers are attached before Process starts, so no early event is missed. Every
            // exit path must detach these same four handlers.
            GlobalData.ConfigurationData.PreReqs.TaskStarted += TasksTaskStarted;
            GlobalData.ConfigurationData.PreReqs.TaskProgressStatus += TasksTaskProgressStatus;
            GlobalData.ConfigurationData.PreReqs.Finished += TasksFinished;
            GlobalData.ConfigurationData.PreReqs.TaskComplete += PreReqsTaskComplete;
            
            // BeginInvoke runs Process on a thread-pool thread, so this method returns at once and
            // the UI stays responsive.
            NoArgControllerDelegate InstallProcessThread = GlobalData.ConfigurationData.PreReqs.Process;
            InstallProcessThread.BeginInvoke(ar =>
            {
                try
                {
                    // EndInvoke rethrows any exception that Process threw, on this callback
                    // thread, which leads into the cleanup below.
                    InstallProcessThread.EndInvoke(ar);
                }
                catch (Exception exception)
                {
                    // On failure the handlers are detached and the page is put into the same
                    // finished state as TasksFinished, but without the Finished text, the severity
                    // logging or the auto-advance.
                    Logger.Log(Level.ERROR, exception);
                    GlobalData.ConfigurationData.PreReqs.TaskStarted -= TasksTaskStarted;
                    GlobalData.ConfigurationData.PreReqs.TaskProgressStatus -= TasksTaskProgressStatus;
                    GlobalData.ConfigurationData.PreReqs.Finished -= TasksFinished;
                    GlobalData.ConfigurationData.PreReqs.TaskComplete -= PreReqsTaskComplete;
                    ProcessingIsComplete = true;
                    SetProgressBar(false);
                    DisplayErrorPanel(true);
                    // The requery and IsBackAllowed are applied on the UI thread, because this
                    // callback runs on a pool thread.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CommandManager.InvalidateRequerySuggested();
                        IsBackAllowed = true;
                    }));
                }
            }, null);

            // The base page's Loaded handler is called directly with null sender and arguments, so
            // it must not depend on them.
            BasePage_Loaded(null, null);

            // Back stays disabled until the run finishes or fails; both of those paths set it back
            // to true.
            IsBackAllowed = false;
        }

        private void NotifyPropertyChanged(String prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Runs once per completed task. Outside SystemCheck deployments it calls
        /// Utility.CreateRepairWorkflow for every completed task. Any task that reports HasErrors
        /// has its ErrorDetail added to the list.
        /// </summary>
        private void PreReqsTaskComplete(object sender, BaseActionTaskFinishedEventArgs e)
        {

            if (GlobalData.ConfigurationData.DeploymentType != jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.SystemCheck)
            {
                Utility.CreateRepairWorkflow();
            }

            if (e.Task.HasErrors)
            {
                AddErrorMessage(e.Task.ErrorDetail);
            }
        }



        /// <summary>
        /// Clean up processing when the thread exists
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TasksFinished(object sender, EventArgs e)
        {
            // Handlers are detached first, so a later StartPrereqs attaches only one set.
            GlobalData.ConfigurationData.PreReqs.TaskStarted -= TasksTaskStarted;
            GlobalData.ConfigurationData.PreReqs.TaskProgressStatus -= TasksTaskProgressStatus;
            GlobalData.ConfigurationData.PreReqs.Finished -= TasksFinished;
            GlobalData.ConfigurationData.PreReqs.TaskComplete -= PreReqsTaskComplete;
            // This flag is set before the requery below, so ProcessNextClickCanExecute can enable
            // Next.
            ProcessingIsComplete = true;
            UpdateTextBlock("Finished");
            SetProgressBar(false);

            DisplayErrorPanel(true);

            // This fixes an issue with the disable next button not being 
            // repeatedly called by the dispatcher, when another error is added
            // to the front page
            Application.Current.Dispatcher.Invoke(
                    DispatcherPriority.Background,
                    (DispatcherOperationCallback)delegate(object obj)
                    {
                        // Earlier error additions were posted with BeginInvoke at the same
                        // Background priority, so they are queued ahead of this synchronous
                        // callback and the empty-list check below sees them.
                        CommandManager.InvalidateRequerySuggested();

                        // Brief delay to allow the listbox to show an error message
                        Thread.Sleep(500);

                        // No pre-req errors: enable next
                        if (!PreReqErrorList.Any())
                        {
                            // Only an empty list advances automatically, so a single warning is
                            // enough to keep the user on this page. Null arguments are passed on
                            // to the base handler.
                            ProcessNextClickExecuted(null, null);
                        }
                        IsBackAllowed = true;

                        return null;
                    },
                    null);

            // Each collected detail is logged under the System.Check token, warnings at INFO and
            // errors at ERROR. Any other severity throws ArgumentException and ends this handler.
            foreach (IErrorDetail error in PreReqErrorList)
            {
                Level level;
                switch (error.ErrorSeverity)
                {
                    case ErrorSeverity.Warning:
                        level = Level.INFO;
                        break;
                    case ErrorSeverity.Error:
                        level = Level.ERROR;
                        break;
                    default:
                        throw new ArgumentException();
                }
                Logger.Log(level, new Token("System.Check"), error.ToString());
            }
        }

        /// <summary>
        /// Like the helpers below, this runs directly on the control's dispatcher thread and
        /// otherwise re-posts itself at Background priority. A value of true shows the error list
        /// and hides the checking panel; false does the reverse.
        /// </summary>
        private void DisplayErrorPanel(bool display)
        {
            if(errorListPanel.Dispatcher.CheckAccess())
            {
                if(display)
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
                errorListPanel.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action(() =>
                    {
                        DisplayErrorPanel(display);
                    }));
            }
        }

        /// <summary>
        /// The add is done on the UI thread, because this list backs PreReqErrorListView.
        /// </summary>
        private void AddErrorMessage(IErrorDetail error)
        {
            if (textBlock.Dispatcher.CheckAccess())
            {
                PreReqErrorList.Add(error);
            }
            else
            {
                textBlock.Dispatcher.BeginInvoke(
                   DispatcherPriority.Background,
                   new Action(() =>
                   {
                       PreReqErrorList.Add(error);
                   }));
            }
        }

        private void UpdateTextBlock(string message)
        {
            if (textBlock.Dispatcher.CheckAccess())
            {
                textBlock.Text = message;
            }
            else
            {
                textBlock.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action(() =>
                    {
                        textBlock.Text = message;
                    }));
            }
        }

        private void SetProgressBar(bool enable)
        {
            if (circularProgressBar.Dispatcher.CheckAccess())
            {
                circularProgressBar.IsEnabled = enable;
            }
            else
            {
                circularProgressBar.Dispatcher.BeginInvoke(
                    DispatcherPriority.Background,
                    new Action(() =>
                    {
                        circularProgressBar.IsEnabled = enable;
                    }));
            }
        }

        /// <summary>
        /// Hides the error panel, shows the share of tasks started before this one and names the
        /// current task. Example: with 4 prerequisites the first start shows 0%, the third shows
        /// 2/4*100 = 50% and the last shows 75%.
        /// </summary>
        private void TasksTaskStarted(object sender, BaseActionTaskStartedEventArgs e)
        {
            DisplayErrorPanel(false);
            Application.Current.Dispatcher.Invoke(
                   DispatcherPriority.Normal,
                   new DispatcherOperationCallback((obj) =>
            {
                preReqCountBlock.Text = String.Format(cPreReqCount, (int)((((float)mPreReqCount++) /
                    GlobalData.ConfigurationData.PreReqs.Count) * 100f));

                return null;
            }), null);
            UpdateTextBlock(e.Task.Name);
        }

        /// <summary>
        /// A null or empty status message leaves the current text unchanged.
        /// </summary>
        private void TasksTaskProgressStatus(object sender, BaseActionTaskStatusEventArgs e)
        {
            DisplayErrorPanel(false);
            if (!string.IsNullOrEmpty(e.StatusMessage))
                UpdateTextBlock(e.StatusMessage);
        }


        /// <summary>
        /// Opens the string parameter through the shell. If that throws, it opens Explorer with the
        /// path selected instead. A non-string parameter is only logged, and the event is marked
        /// handled in every case.
        /// </summary>
        private void ProcessHyperlinkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is String)
            {
                try
                {
                    Process.Start(new ProcessStartInfo(e.Parameter as string));
                }
                catch (Exception)
                {
                    Logger.Log(Level.WARN, "Could not open the log file... opening in windows explorer");
                    try
                    {
                        Process.Start(new ProcessStartInfo("explorer.exe", "/select,\"" + e.Parameter + "\""));
                    }
                    catch(Exception exception)
                    {
                        Logger.Log(Level.ERROR, "Cannot open explorer.exe");
                        Logger.Log(Level.ERROR, exception);
                    }
                }
            }
            else
            {
                Logger.Log(Level.WARN, "No link was supplied.  Cannot proceed to hyperlink.");
            }
            e.Handled = true;
        }

        /// <summary>
        /// Next is allowed only when processing is complete and, outside SystemCheck deployments,
        /// no entry has Error severity; warnings never block it here. The tooltip lists each unmet
        /// condition on its own line, or shows the success text when there are none.
        /// </summary>
        private void ProcessNextClickCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            StringBuilder tooltip = new StringBuilder();
            // textBlock is null until InitializeComponent has assigned the named elements, so the
            // command stays disabled until then.
            if(textBlock != null)
            {
                if(!ProcessingIsComplete)
                {
                    tooltip.AppendLine("wait for processing to complete.");
                    e.CanExecute = false;
                }

                if(PreReqErrorList.Any(error => error != null && error.ErrorSeverity == ErrorSeverity.Error) &&  GlobalData.ConfigurationData.DeploymentType != jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.SystemCheck)
                {
                    tooltip.AppendLine("resolve any errors and restart processing.");
                    e.CanExecute = false;
                }
            }
            else
            {
                e.CanExecute = false;
            }

            if (e.CanExecute)
            {
                var nextButtonSuccessToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonSuccessHeaderToolTip, Properties.Resources.NextButtonSuccessToolTipContent);
                NextPanel.ToolTip = nextButtonSuccessToolTip;
            }
            else
            {
                NextPanel.ToolTip = Utility.CreateToolTip(Properties.Resources.NextButtonHeaderToolTip, tooltip.ToString().TrimEnd());
            }

            // Holding left Ctrl, Alt and Shift together enables Next whatever the checks above
            // decided, while the tooltip still shows any blocking reasons.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
                e.CanExecute = true;
        }

        /// <summary>
        /// Forwards to the BasePage implementation with this page as the sender. TasksFinished also
        /// calls it directly with null arguments.
        /// </summary>
        private void ProcessNextClickExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            base.ProcessNextClickExecuted(this, e);
        }

        /// <summary>
        /// Leaves the wheel event unhandled, so it keeps routing to parent elements.
        /// </summary>
        private void ErrorListBoxMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = false;
        }

        #region BasePage Overrides

        /// <summary>
        /// SystemCheck deployments show the Review control and collapse Next; all other deployments
        /// do the reverse.
        /// </summary>
        public override void SetPageData()
        {
            if (GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.SystemCheck)
            {
                ReviewVisibilityStatus = cVisVisible;
                NextVisibilityStatus = cVisCollapsed;
            }
            else
            {
                ReviewVisibilityStatus = cVisCollapsed;
                NextVisibilityStatus = cVisVisible;
            }

        }

        public override BaseData GetPageData()
        {
            // The same handlers are detached here as in TasksFinished.
            GlobalData.ConfigurationData.PreReqs.TaskStarted -= TasksTaskStarted;
            GlobalData.ConfigurationData.PreReqs.TaskProgressStatus -= TasksTaskProgressStatus;
            GlobalData.ConfigurationData.PreReqs.Finished -= TasksFinished;
            GlobalData.ConfigurationData.PreReqs.TaskComplete -= PreReqsTaskComplete;

            // Only SystemCheck runs produce page data: a SystemCheckData with the log path and the
            // warning and error counts. Other deployment types return null.
            if (GlobalData.ConfigurationData.DeploymentType == jaltaRen.Framework.Common.DraleLioSetup.DeploymentType.SystemCheck)
            {

                SystemCheckData data = new SystemCheckData();

                string assemblyName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string installerDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(PreReqValidationPage)).Location);
                string registryKeyDir = Utilities.Registry.RegistryUtility.GetRegistryKeyDir();
                // An empty registry directory falls back to the installer assembly's folder.
                // Example: an assembly named Setup with registry directory D gives D\Setup -
                // System Check.log.
                if (registryKeyDir == String.Empty) registryKeyDir = installerDir;
                string logFilename = registryKeyDir + @"\" + assemblyName + @" - System Check.log";

                data.LogFile = logFilename;
                foreach (IErrorDetail preReqErrorListItm in PreReqErrorList)
                {
                    // Any severity other than Warning or Error throws ArgumentException.
                    switch (preReqErrorListItm.ErrorSeverity)
                    {
                        case ErrorSeverity.Warning:
                            data.NumOfWarnings++;
                            break;
                        case ErrorSeverity.Error:
                            data.NumOfErrors++;
                            break;
                        default:
                            throw new ArgumentException("Unknown error type");
                    }
                }

                return data;
            }

            return null;
        }

        private void RecheckButtonExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            StartPrereqs();
        }

        /// <summary>
        /// Recheck is enabled only while the last run left at least one error or warning in the
        /// list.
        /// </summary>
        private void RecheckButtonCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = mPreReqErrorList.Any();
        }

        #endregion
    }
}
