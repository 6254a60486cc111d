/*
 * Runs a WPF installer page where the user picks an install folder, enters an Enterprise server
 * address, optionally an Updater source address, and chooses SSL. Edits to the address boxes and
 * the SSL box are throttled through Reactive Extensions. Each throttled edit then starts a
 * background HTTP probe, whose outcome is stored in TestConnectionToEnterpriseResult or
 * TestConnectionToUpdaterResult. Each new probe first marks its result Checking, cancels and waits
 * for any running probe of the same kind, and swaps in a fresh cancellation source.
 * CommandBinding_CanExecute reads those results and the boxes' validation state to enable Next and
 * build its tooltip. SetPageData fills the page from defaults, the configuration file and the
 * static Common settings, and GetPageData writes the choices back both into the returned data and
 * into Common.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Net;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.UserControls;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Framework.Common.Utils;
using Common = jaltaRen.BAL.Settings.Common;

using static DraleLio.Installer.Core.Data.GlobalData;
using static DraleLio.Installer.Core.Properties.Resources;

using Utility = DraleLio.Installer.Core.Utilities.Utility;

namespace DraleLio.Installer.Core.Pages
{
    /// <summary>
    /// Interaction logic for RemoteInstallationPathsPage.xaml
    /// </summary>
    public partial class RemoteInstallationPathsPage : BasePage, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by NotifyPropertyChanged so the XAML bindings (DataContext is this page) refresh
        /// when a property setter runs.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds the most recent Enterprise probe task so CancelAnyRunningEnterpriseConnectionTest
        /// can find it, cancel it and wait for it before a new probe starts.
        /// </summary>
        private Task mTestEnterpriseConnectionTask;
        /// <summary>
        /// Holds the most recent Updater probe task, used the same way by
        /// CancelAnyRunningUpdaterConnectionTest.
        /// </summary>
        private Task mTestUpdaterSourceTask;
        private bool mSSL;
        private bool mSpecifyUpdaterIPAddress;

        /// <summary>
        /// Replaced with a new instance once cancellation has been requested, because a cancelled
        /// source stays cancelled and would stop every later probe from starting.
        /// </summary>
        private CancellationTokenSource mTestEnterpriseConnectionCancellationTokenSource = new();
        private CancellationTokenSource mTestUpdaterSourceCancellationTokenSource = new();

        /// <summary>
        /// Bound to the install path box; GetPageData appends a trailing backslash before storing
        /// it.
        /// </summary>
        public string InstallPath { 
            get => mInstallPath; 
            set { 
                mInstallPath = value; 
                NotifyPropertyChanged(nameof(InstallPath)); 
            } 
        }

        /// <summary>
        /// Read by both probe tasks to choose between http and https, and copied into both address
        /// validators in SetPageData.
        /// </summary>
        public bool SSL { 
            get => mSSL; 
            set { 
                mSSL = value; 
                NotifyPropertyChanged(nameof(SSL)); 
            } 
        }

        /// <summary>
        /// When false, TestUpdaterSourceConnection does nothing, CanExecute skips the Updater
        /// checks and GetPageData leaves UpdaterIP unset.
        /// </summary>
        public bool SpecifyUpdaterIPAddress { 
            get => mSpecifyUpdaterIPAddress; 
            set { 
                mSpecifyUpdaterIPAddress = value; 
                NotifyPropertyChanged(nameof(SpecifyUpdaterIPAddress)); 
            } 
        }

        private string mInstallPath = string.Empty;
        
        /// <summary>
        /// Starts as Checking, so Next stays disabled until the first Enterprise probe finishes.
        /// </summary>
        private TestResult mTestConnectionToEnterpriseResult = TestResult.Checking;
        public TestResult TestConnectionToEnterpriseResult { 
            get => mTestConnectionToEnterpriseResult; 
            set { 
                mTestConnectionToEnterpriseResult = value; 
                NotifyPropertyChanged(nameof(TestConnectionToEnterpriseResult)); 
            } 
        }

        /// <summary>
        /// Set by the Updater probe; CommandBinding_CanExecute does not read this value.
        /// </summary>
        private TestResult mTestConnectionToUpdaterResult = TestResult.Checking;
        public TestResult TestConnectionToUpdaterResult { 
            get => mTestConnectionToUpdaterResult; 
            set { 
                mTestConnectionToUpdaterResult = value; 
                NotifyPropertyChanged(nameof(TestConnectionToUpdaterResult)); 
            } 
        }

        /// <summary>
        /// Bound to the Enterprise address box; the probe reads EnterpriseIPBox.Text through the
        /// dispatcher instead of this field.
        /// </summary>
        private string mEnterpriseIP = string.Empty;
        /// <summary>
        /// Stores the Enterprise IP set in this page
        /// </summary>
        public string EnterpriseIP
        {
            get => mEnterpriseIP;
            set
            {
                mEnterpriseIP = value;
                NotifyPropertyChanged(nameof(EnterpriseIP));
            }
        }

        /// <summary>
        /// Bound to the Updater address box and copied into the page data only when
        /// SpecifyUpdaterIPAddress is true.
        /// </summary>
        private string mUpdaterIP = string.Empty;
        /// <summary>
        /// Stores the Updater source IP set in this page
        /// </summary>
        public string UpdaterIP { 
            get => mUpdaterIP; 
            set { 
                mUpdaterIP = value; 
                NotifyPropertyChanged(nameof(UpdaterIP)); 
            } 
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public RemoteInstallationPathsPage()
        {
            // InitializeComponent must run first, because every following step touches named XAML
            // elements.
            InitializeComponent();
            SetWhereToInstallDirectoryHeaderText();
            SetToolTips();
            // Binding to the page itself lets the XAML reach InstallPath, EnterpriseIP, SSL and
            // the two test results directly.
            this.DataContext = this;
            this.Name = this.GetType().Name;

            // The validators learn the high availability mode before any text is validated;
            // SetPageData sets this again when the page is filled.
            bool isHighAvailability = GlobalData.ConfigurationData.IsHighAvailability;
            EnterpriseAddressValidator.IsHighAvailability = isHighAvailability;
            UpdaterAddressValidator.IsHighAvailability = isHighAvailability;

            Observable.FromEventPattern<TextChangedEventHandler, TextChangedEventArgs>(
                        h => EnterpriseIPBox.TextChanged += h,
                        h => EnterpriseIPBox.TextChanged -= h)
                    .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default)
                    .Subscribe(TestEnterpriseServerConnection<TextChangedEventArgs>);

            // Toggling SSL changes the URL scheme, so both the checked and unchecked events also
            // restart the Enterprise probe.
            Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                        h => SSLCheckBox.Unchecked += h,
                        h => SSLCheckBox.Unchecked -= h)
                        .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default)
                        .Subscribe(TestEnterpriseServerConnection<RoutedEventArgs>);
            
            Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                        h => SSLCheckBox.Checked += h,
                        h => SSLCheckBox.Checked -= h)
                        .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default)
                        .Subscribe(TestEnterpriseServerConnection<RoutedEventArgs>);
            
            // Updater box edits are throttled the same way; the handler does nothing unless
            // SpecifyUpdaterIPAddress is set.
            Observable.FromEventPattern<TextChangedEventHandler, TextChangedEventArgs>(
                        h => UpdaterIPBox.TextChanged += h,
                        h => UpdaterIPBox.TextChanged -= h)
                        .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default)
                        .Subscribe(TestUpdaterSourceConnection<TextChangedEventArgs>);

            // SSL toggles also restart the Updater probe, since it builds its URL with the same
            // SSL flag.
            Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                        h => SSLCheckBox.Unchecked += h,
                        h => SSLCheckBox.Unchecked -= h)
                        .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default)
                        .Subscribe(TestUpdaterSourceConnection<RoutedEventArgs>);

            Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                        h => SSLCheckBox.Checked += h,
                        h => SSLCheckBox.Checked -= h)
                        .Throttle(TimeSpan.FromSeconds(2), Scheduler.Default)
                        .Subscribe(TestUpdaterSourceConnection<RoutedEventArgs>);
        }

        /// <summary>
        /// Sets the Where to Install Here header text
        /// </summary>
        private void SetWhereToInstallDirectoryHeaderText()
        {
            // Strips every "Repair " from the deployment name, so "Repair Server" yields "Where do
            // you want to install the Server?".
            WhereToInstallText.Text = string.Format("Where do you want to install the {0}?", Regex.Replace(GlobalData.ConfigurationData.DeploymentName, "Repair ", string.Empty));
        }
        
        /// <summary>
        /// Copies nothing and checks for null, so raising a change with no subscribers is harmless;
        /// it can be called from probe threads as well as the UI thread.
        /// </summary>
        public void NotifyPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// this methods sets tooltips for all controls for this page.
        /// </summary>
        private void SetToolTips()
        {
            // Both the grid and its header text get the same tooltip, so hovering either part
            // shows it; the same holds for the Enterprise address pair.
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Started RemoteInstallationPathsPage.SetToolTips");

            InstallPathGrid.ToolTip = Utility.CreateToolTip(InstallPathAndFolderPageInstallPathHeaderToolTip, InstallPathAndFolderPageInstallPathBodyToolTip);
            WhereToInstallText.ToolTip = Utility.CreateToolTip(InstallPathAndFolderPageInstallPathHeaderToolTip, InstallPathAndFolderPageInstallPathBodyToolTip);

            EnterpriseIPGrid.ToolTip = Utility.CreateToolTip(ComputerInformationIPAddressHeaderToolTip, ComputerInformationIPAddressBodyToolTip);
            IPAddressText.ToolTip = Utility.CreateToolTip(ComputerInformationIPAddressHeaderToolTip, ComputerInformationIPAddressBodyToolTip);

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Finished RemoteInstallationPathsPage.SetToolTips");
        }

        /// <summary>
        /// gets and returns RemoteInstallationPathsData from the GUI input
        /// </summary>
        /// <returns>RemoteInstallationPathsData</returns>
        public override BaseData GetPageData()
        {
            // Each chained assignment writes the value both into the returned data and into the
            // static Common settings. SetPageData reads those settings back later, so a revisit to
            // this page shows the last choices.
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Started RemoteInstallationPathsPage.GetPageData");

            // AppendIfDoesNotEndWith turns "D:\Apps" into "D:\Apps\" and leaves "D:\Apps\"
            // unchanged. An unchecked or indeterminate SSL box becomes false, and the test counts
            // as succeeded only for Success, not Warning.
            RemoteInstallationPathsData remoteInstallationPathsData = new()
            {
                InstallationPath = Common.InstallDir = InstallPath.AppendIfDoesNotEndWith("\\"),
                EnterpriseServerIP = Common.EnterpriseIPAddress = EnterpriseIP,
                SSL = Common.SSL = SSLCheckBox.IsChecked ?? false,
                EnterpriseServerIPTestSucceeded = TestConnectionToEnterpriseResult == TestResult.Success,
            };

            // Without this flag, neither the data nor Common.UpdaterIPAddress is written, so a
            // previously stored Updater address stays in Common.
            if(SpecifyUpdaterIPAddress)
            {
                remoteInstallationPathsData.UpdaterIP = Common.UpdaterIPAddress = UpdaterIP;
            }

            Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Finished RemoteInstallationPathsPage.GetPageData");

            return remoteInstallationPathsData;
        }

        /// <summary>
        /// sets page data for this page from the provided config file or
        /// defaults from BAL object
        /// </summary>
        public override void SetPageData()
        {
            // Values are applied in order of rising precedence: built-in default path, then the
            // configuration file, then the static Common settings.
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Started RemoteInstallationPathsPage.SetPageData");
            try
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, "Setting RemoteInstallationPaths defaults");

                bool isHighAvailability = GlobalData.ConfigurationData.IsHighAvailability;
                EnterpriseAddressValidator.IsHighAvailability = isHighAvailability;
                UpdaterAddressValidator.IsHighAvailability = isHighAvailability;
                // Validating on target update makes values set from code below get checked at
                // once, not only after the user edits a box.
                UpdaterAddressValidator.ValidatesOnTargetUpdated = EnterpriseAddressValidator.ValidatesOnTargetUpdated = true;

                // Takes the drive of the Windows folder, for example "C:\Windows" becomes "C:", so
                // the default path follows whichever drive Windows is on.
                var windowsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Windows).Substring(0, 2);
                // On a 64-bit system the default folder is the 32-bit program files folder.
                var programFilesDirectory = Utility.IsX64() ? "program files (x86)" : "program files";
                //this odd construct allows us to Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles+"(x86)") on 64bit machines.
                //it also solves the issue where customers sometimes have their C drive partitioned out, thus not having a C:\Program Files, and rather D:\Program Files.
                var defaultInstallDirectory = string.Format(@"{0}\{1}\Contoso Ltd\ZENVAFEN\", windowsDirectory, programFilesDirectory);
                InstallPath = defaultInstallDirectory;

                //set up page data from passed in config file .
                RemoteInstallationPathsData remoteInstallationPathsData = GlobalData.ConfigurationData.GetDataForType<RemoteInstallationPathsData>();
                // A null result means the configuration file has no section for this page, so the
                // default path stays and the addresses stay empty.
                if (remoteInstallationPathsData != null)
                {
                    InstallPath = remoteInstallationPathsData.InstallationPath;
                    EnterpriseIP = remoteInstallationPathsData.EnterpriseServerIP;

                    //if the remote installation is configured to specify the updater ip try and read it from configuration.
                    if(!string.IsNullOrEmpty(remoteInstallationPathsData.UpdaterIP))
                    {
                        UpdaterIP = remoteInstallationPathsData.UpdaterIP;
                        SpecifyUpdaterIPAddress = true;
                    }
                    else
                    {
                        SpecifyUpdaterIPAddress = false;
                        UpdaterIP = string.Empty;
                    }

                    SSL = remoteInstallationPathsData.SSL;
                }

                //set up page from static properties from BAL. we overwrite the config file try
                //this to make it easier for people to run through their installations.
                if (!string.IsNullOrEmpty(Common.InstallDir))
                {
                    InstallPath = Common.InstallDir;
                }
                if (!string.IsNullOrEmpty(Common.EnterpriseIPAddress))
                {
                    EnterpriseIP = Common.EnterpriseIPAddress;
                }
                if (Common.UpdaterIPAddressSpecified)
                {
                    UpdaterIP = Common.UpdaterIPAddress;
                    SpecifyUpdaterIPAddress = true;
                }
                // Common.SSL only ever switches SSL on here; a false value leaves the
                // configuration file's choice alone.
                if (Common.SSL)
                {
                    SSL = true;
                }

                // Set after SSL is final so the validators check addresses against the scheme that
                // the probes will actually use.
                EnterpriseAddressValidator.SslEnabled = SSL;
                UpdaterAddressValidator.SslEnabled = SSL;

                // Asks WPF to re-run CommandBinding_CanExecute so the Next button reflects the
                // values just loaded.
                Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested, DispatcherPriority.Normal);
            }
            catch (Exception e)
            {
                // Any failure is only logged; the page keeps whatever fields were set before the
                // exception.
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "Exception caught while attempting to run RemoteInstallationPathsPage.SetPageData: " + e);
            }
            finally
            {
                // Back is re-enabled even when loading failed, so the user can always leave the
                // page.
                IsBackAllowed = true;
            }
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.TRACE, "Finished RemoteInstallationPathsPage.SetPageData");
        }

        /// <summary>
        /// This method will automatically set the focus to the first Enabled textbox of this page.
        /// </summary>
        /// <param name="sender">The BasePage that just finished loading</param>
        /// <param name="e">The RoutedEventArgs used which are not used by this method</param>
        private void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            // The base handler runs first, then the page sets up the path box and starts both
            // probes at once instead of waiting for an edit.
            base.BasePage_Loaded(sender, e);
            ConfigureInstallPathUIAbility();
            // Null arguments are fine because both probe methods ignore their event argument.
            TestEnterpriseServerConnection<EventArgs>(null);
            TestUpdaterSourceConnection<EventArgs>(null);
        }

        /// <summary>
        /// The install path can be changed only on a clean install; focus goes to the path box only
        /// when it is enabled, because a disabled box cannot take focus.
        /// </summary>
        private void ConfigureInstallPathUIAbility()
        {
            InstallPathBox.IsEnabled = Utility.IsCleanInstall;
            InstallPathBrowseFolderControl.IsEnabled = Utility.IsCleanInstall;
            if(InstallPathBox.IsEnabled)
            {
                InstallPathBox.Focus();
            }
        }

        /// <summary>
        /// This method decides whether the CommandBinding (GlobalData.cProcessNextClick) of the NextPanel 
        /// can execute. Next is only allowed if everything in this page's GUI groups checks out; the tooltip 
        /// of the NextPanel lists what still has to be done.
        /// </summary>
        /// <param name="sender">Sender of this event, this will just be GlobalData.cProcessNextClick.</param>
        /// <param name="e">Event args used to report whether the command can execute.</param>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Starts as allowed and every failed check turns it off while adding one line to the
            // tooltip, so the tooltip lists all open problems at once.
            e.CanExecute = true;
            StringBuilder tooltipContent = new();

            // A null path box means the XAML elements are not ready yet, so Next is refused
            // without a tooltip message.
            if(InstallPathBox != null)
            {
                // An empty Enterprise address blocks Next in every deployment type except
                // Standalone.
                if((string.IsNullOrEmpty(EnterpriseIPBox.Text) && GlobalData.ConfigurationData.DeploymentType != DeploymentType.Standalone))
                {
                    e.CanExecute = false;
                    tooltipContent.AppendLine("enter the IP address or hostname of the Enterprise Server.");
                }

                if (Validation.GetHasError(EnterpriseIPBox))
                {
                    e.CanExecute = false;
                    tooltipContent.AppendLine("enter a valid enterprise IP address.");
                }
                
                if (Validation.GetHasError(InstallPathBox))
                {
                    e.CanExecute = false;
                    tooltipContent.AppendLine("enter a valid deployment path.");
                }

                // Empty and invalid are reported separately; a validation error is reported only
                // when the Updater box has text.
                if(SpecifyUpdaterIPAddress)
                {
                    if (string.IsNullOrEmpty(UpdaterIPBox.Text))
                    {
                        e.CanExecute = false;
                        tooltipContent.AppendLine("enter the IP address or hostname of the Updater source.");
                    }
                    else if (Validation.GetHasError(UpdaterIPBox))
                    {
                        e.CanExecute = false;
                        tooltipContent.AppendLine("enter a valid updater source IP address.");
                    }
                }
            }
            else
            {
                e.CanExecute = false;
            }

            // These two checks apply even when the boxes are not built yet. Warning is not tested,
            // so a Standalone probe failure, which becomes Warning, does not block Next.
            if (TestConnectionToEnterpriseResult == TestResult.Checking)
            {
                e.CanExecute = false;
                tooltipContent.AppendLine("wait for enterprise connection test to complete");
            }
            if (TestConnectionToEnterpriseResult == TestResult.Failure)
            {
                e.CanExecute = false;
                tooltipContent.AppendLine("enter a valid enterprise IP address");
            }

            if(e.CanExecute)
            {
                StackPanel nextButtonTooltip = Utility.CreateToolTip(NextButtonSuccessHeaderToolTip, NextButtonSuccessToolTipContent);
                NextPanel.ToolTip = nextButtonTooltip;
            }
            else
            {
                // TrimEnd removes the newline left by the last AppendLine.
                NextPanel.ToolTip = Utility.CreateToolTip(NextButtonHeaderToolTip, tooltipContent.ToString().TrimEnd());
            }

            // The following code is debug code that is intended to override deliverables checks if CTRL-ALT-SHIFT are held down.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
            {
                e.CanExecute = true;
            }
        }

        private void CommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Passes the command straight to ProcessNextClickExecuted from BasePage.
            ProcessNextClickExecuted(sender, e);
        }

        //-------------------------------------------------------------------------------------------------------------
        //---------------------------------------- Test the Connection ------------------------------------------------
        //-------------------------------------------------------------------------------------------------------------

        private void TestEnterpriseServerConnection<T>(System.Reactive.EventPattern<T> args) where T : EventArgs
        {
            // Runs on a new task so the cancel step, which can wait for the previous probe, never
            // blocks the caller. The order matters: show Checking, stop the old probe and renew
            // its token source, then start the new probe with the new token.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                SetEnterpriseCheckingResultAndRaiseRequerySuggested();
                CancelAnyRunningEnterpriseConnectionTest();
                StartNewTestEnterpriseConnectionTask();
            });
        }

        private void TestUpdaterSourceConnection<T>(System.Reactive.EventPattern<T> args) where T : EventArgs
        {
            // When the Updater address is not specified, no probe runs and the Updater result
            // keeps its last value.
            if(SpecifyUpdaterIPAddress)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    SetUpdaterCheckingResultAndRaiseRequerySuggested();
                    CancelAnyRunningUpdaterConnectionTest();
                    StartNewTestUpdaterSourceTask();
                });
            }
        }

        /// <summary>
        /// Matches an event handler signature, so it can be attached to an event; it only discards
        /// its arguments and forwards.
        /// </summary>
        private void SetEnterpriseCheckingResultAndRaiseRequerySuggested<T>(object sender, T args) where T : EventArgs
        {
            SetEnterpriseCheckingResultAndRaiseRequerySuggested();
        }

        private void SetUpdaterCheckingResultAndRaiseRequerySuggested<T>(object sender, T args) where T : EventArgs
        {
            SetUpdaterCheckingResultAndRaiseRequerySuggested();
        }

        /// <summary>
        /// Updates the validators before marking Checking, so each box's error state already
        /// reflects the new SSL setting when the next probes read it.
        /// </summary>
        private void SetBothCheckingResultAndRaiseRequerySuggested(object sender, RoutedEventArgs routedEventArgs)
        {
            UpdateUpdaterIpValidator();
            UpdateEnterpriseIpValidator();
            SetUpdaterCheckingResultAndRaiseRequerySuggested();
            SetEnterpriseCheckingResultAndRaiseRequerySuggested();
        }

        /// <summary>
        /// The result can be set from a worker thread. Invalidating through Dispatcher.Invoke makes
        /// CanExecute re-run on the UI thread, disabling Next while Checking.
        /// </summary>
        private void SetEnterpriseCheckingResultAndRaiseRequerySuggested()
        {
            TestConnectionToEnterpriseResult = TestResult.Checking;
            Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested, DispatcherPriority.Normal);
        }

        private void SetUpdaterCheckingResultAndRaiseRequerySuggested()
        {
            TestConnectionToUpdaterResult = TestResult.Checking;
            Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested, DispatcherPriority.Normal);
        }

        /// <summary>
        /// The validator is changed on the UI thread, either directly or through Dispatcher.Invoke.
        /// UpdateSource then pushes the box text through its binding so the validation rules run
        /// again with the new SSL flag.
        /// </summary>
        private void UpdateEnterpriseIpValidator()
        {
            if( Dispatcher.CheckAccess() )
            {
                EnterpriseAddressValidator.SslEnabled = SSL;
            }
            else
            {
                Dispatcher.Invoke(() => EnterpriseAddressValidator.SslEnabled = SSL);
            }
            EnterpriseIPBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void UpdateUpdaterIpValidator()
        {
            if( Dispatcher.CheckAccess() )
            {
                UpdaterAddressValidator.SslEnabled = SSL;
            }
            else
            {
                Dispatcher.Invoke(() => UpdaterAddressValidator.SslEnabled = SSL);
            }
            UpdaterIPBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// The token is read when StartNew runs. If it is already cancelled, the body never runs
        /// and the result keeps the Checking value set beforehand.
        /// </summary>
        private void StartNewTestEnterpriseConnectionTask()
        {
            mTestEnterpriseConnectionTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    SetEnterpriseCheckingResultAndRaiseRequerySuggested();

                    // Validation state and text belong to the UI thread, so both are read through
                    // Dispatcher.Invoke; an invalid or empty address fails without any network
                    // call.
                    if (Dispatcher.Invoke(() => Validation.GetHasError(EnterpriseIPBox), DispatcherPriority.Normal))
                    {
                        TestConnectionToEnterpriseResult = TestResult.Failure;
                        return;
                    }

                    var ipAddress = Dispatcher.Invoke(() => EnterpriseIPBox.Text, DispatcherPriority.Normal);

                    if (string.IsNullOrEmpty(ipAddress))
                    {
                        TestConnectionToEnterpriseResult = TestResult.Failure;
                        return;
                    }

                    string url = "http" + (SSL ? "s" : string.Empty) + "://" + ipAddress + Common.EnterpriseClientTestUrlPath;

                    WebResponse result;
                    try
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Test Connection Thread {0} testing {1}", Thread.CurrentThread.ManagedThreadId, url);
                        result = TestConnectionToUrl(url, mTestEnterpriseConnectionCancellationTokenSource.Token);
                    }
                    catch (WebException ex)
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, @"Test Connection Thread {0} testing {1} : web exception found: {2}", Thread.CurrentThread.ManagedThreadId, url, ex);
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Test Connection Thread {0} testing {1} with default network credentials", Thread.CurrentThread.ManagedThreadId, url);
                        result = ex.Response;
                    }

                    // Both 200 and 401 count as success, since either proves a server answered at
                    // that address; any other status, or no response, is a failure.
                    if (result is HttpWebResponse &&
                        ((result as HttpWebResponse).StatusCode == HttpStatusCode.OK ||
                         (result as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized))
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, @"Test Connection Thread {0} testing {1} SUCCESS!", Thread.CurrentThread.ManagedThreadId, url);
                        TestConnectionToEnterpriseResult = TestResult.Success;
                    }
                    else
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Test Connection Thread {0} testing {1} FAILED: {2}", Thread.CurrentThread.ManagedThreadId, url, result);
                        TestConnectionToEnterpriseResult = TestResult.Failure;
                    }
                    // The response is closed to release its connection; the null check covers
                    // failures with no response.
                    result?.Close();

                }
                catch (Exception ex)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Potential issue: exception caught during enterprise connection test. Exception: {0}", ex);
                    TestConnectionToEnterpriseResult = TestResult.Failure;
                }
                finally
                {
                    // In a Standalone deployment the Enterprise server is optional, so a failure
                    // is downgraded to Warning, which CanExecute does not block.
                    if (TestConnectionToEnterpriseResult == TestResult.Failure && GlobalData.ConfigurationData.DeploymentType == DeploymentType.Standalone)
                    {
                        TestConnectionToEnterpriseResult = TestResult.Warning;
                    }
                    // Runs on every exit path, including the early returns, so Next always
                    // re-evaluates once the probe ends.
                    Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested, DispatcherPriority.Normal);
                }
            }, mTestEnterpriseConnectionCancellationTokenSource.Token);
        }

        /// <summary>
        /// Mirrors the Enterprise probe with the Updater box, token source and result, but builds
        /// its URL with the same test path, Common.EnterpriseClientTestUrlPath.
        /// </summary>
        private void StartNewTestUpdaterSourceTask()
        {
            mTestUpdaterSourceTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    SetUpdaterCheckingResultAndRaiseRequerySuggested();

                    if (Dispatcher.Invoke(() => Validation.GetHasError(UpdaterIPBox), DispatcherPriority.Normal))
                    {
                        TestConnectionToUpdaterResult = TestResult.Failure;
                        return;
                    }

                    // Like the Enterprise probe, an invalid or empty Updater address fails at once
                    // without any network call.
                    var ipAddress = Dispatcher.Invoke(() => UpdaterIPBox.Text, DispatcherPriority.Normal);

                    if (string.IsNullOrEmpty(ipAddress))
                    {
                        TestConnectionToUpdaterResult = TestResult.Failure;
                        return;
                    }

                    string url = "http" + (SSL ? "s" : string.Empty) + "://" + ipAddress + Common.EnterpriseClientTestUrlPath;

                    WebResponse result;
                    try
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Test Connection Thread {0} testing {1}", Thread.CurrentThread.ManagedThreadId, url);
                        result = TestConnectionToUrl(url, mTestUpdaterSourceCancellationTokenSource.Token);
                    }
                    catch (WebException ex)
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, @"Test Connection Thread {0} testing {1} : web exception found: {2}", Thread.CurrentThread.ManagedThreadId, url, ex);
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Test Connection Thread {0} testing {1} with default network credentials", Thread.CurrentThread.ManagedThreadId, url);
                        result = ex.Response;
                    }

                    if (result is HttpWebResponse &&
                        ((result as HttpWebResponse).StatusCode == HttpStatusCode.OK ||
                         (result as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized))
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.INFO, @"Test Connection Thread {0} testing {1} SUCCESS!", Thread.CurrentThread.ManagedThreadId, url);
                        TestConnectionToUpdaterResult = TestResult.Success;
                    }
                    else
                    {
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Test Connection Thread {0} testing {1} FAILED: {2}", Thread.CurrentThread.ManagedThreadId, url, result);
                        TestConnectionToUpdaterResult = TestResult.Failure;
                    }
                    result?.Close();

                }
                catch (Exception ex)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.DEBUG, @"Potential issue: exception caught during enterprise connection test. Exception: {0}", ex);
                    TestConnectionToUpdaterResult = TestResult.Failure;
                }
                finally
                {
                    // Finishes like the Enterprise probe: the Standalone check runs here, and Next
                    // is always re-evaluated on every exit path.
                    if (TestConnectionToUpdaterResult == TestResult.Failure && GlobalData.ConfigurationData.DeploymentType == DeploymentType.Standalone)
                    {
                        TestConnectionToEnterpriseResult = TestResult.Warning;
                    }
                    Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested, DispatcherPriority.Normal);
                }
            }, mTestUpdaterSourceCancellationTokenSource.Token);
        }

        /// <summary>
        /// The token is checked before and after the blocking GetResponse; a cancel that arrives
        /// during the request takes effect only once the request returns or times out.
        /// </summary>
        private WebResponse TestConnectionToUrl(string url, CancellationToken cancellationToken, bool withDefaultNetworkCredentials = false)
        {
            // Both call sites pass no credentials, so the plain overload is used, and that
            // overload keeps the request's default timeout.
            WebRequest webRequestToUpdateServer = withDefaultNetworkCredentials
                                                      ? GetWebRequestToUrl(url, CredentialCache.DefaultNetworkCredentials)
                                                      : GetWebRequestToUrl(url);
            cancellationToken.ThrowIfCancellationRequested();
            WebResponse result = webRequestToUpdateServer.GetResponse();
            cancellationToken.ThrowIfCancellationRequested();
            return result;
        }

        private static WebRequest GetWebRequestToUrl(string url)
        {
            return WebRequest.Create(url);
        }

        /// <summary>
        /// Only this overload sets a 5 second timeout and attaches the given credentials.
        /// </summary>
        private static WebRequest GetWebRequestToUrl(string url, NetworkCredential credential)
        {
            WebRequest toReturn = WebRequest.Create(url);
            toReturn.Timeout = 5 * 1000; //5 seconds
            toReturn.Credentials = credential;
            return toReturn;
        }

        /// <summary>
        /// Only a task whose status is Running is cancelled and waited for. Wait rethrows the
        /// cancellation or fault as an AggregateException, which the inner catch swallows.
        /// </summary>
        private void CancelAnyRunningEnterpriseConnectionTest()
        {
            try
            {
                if (mTestEnterpriseConnectionTask != null && mTestEnterpriseConnectionTask.Status == TaskStatus.Running)
                {
                    try
                    {
                        mTestEnterpriseConnectionCancellationTokenSource.Cancel();
                        mTestEnterpriseConnectionTask.Wait();
                    }
                    catch { /* Ignore problems. */ }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, @"Friendly warning, exception occurred while attempting to cancel current connection test. Exception: {0}", ex);
            }
            finally
            {
                // Renews the token source only after it was cancelled, so the next probe gets a
                // usable token; an unused source is kept.
                if (mTestEnterpriseConnectionCancellationTokenSource.IsCancellationRequested)
                {
                    mTestEnterpriseConnectionCancellationTokenSource = new CancellationTokenSource();
                }
            }
        }

        /// <summary>
        /// Same cancel, wait and renew sequence as the Enterprise version, applied to the Updater
        /// task and its token source.
        /// </summary>
        private void CancelAnyRunningUpdaterConnectionTest()
        {
            try
            {
                if (mTestUpdaterSourceTask != null && mTestUpdaterSourceTask.Status == TaskStatus.Running)
                {
                    try
                    {
                        mTestUpdaterSourceCancellationTokenSource.Cancel();
                        mTestUpdaterSourceTask.Wait();
                    }
                    catch { /* Ignore problems. */ }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN, @"Friendly warning, exception occurred while attempting to cancel current connection test. Exception: {0}", ex);
            }
            finally
            {
                if (mTestUpdaterSourceCancellationTokenSource.IsCancellationRequested)
                {
                    mTestUpdaterSourceCancellationTokenSource = new CancellationTokenSource();
                }
            }
        }
    }
}
