/*
 * Starts a single-instance WPF application that asks the user to join the customer experience
 * program, either as a visible window or, with the -tray argument, as a notification-area icon.
 * OnStartup enables logging, reads the arguments and tests a mutex named from the App type's GUID;
 * a second instance broadcasts WM_SHOWME to the first and exits. In tray mode the app exits at
 * once if a choice was already recorded. Otherwise it registers itself in the machine-wide Run
 * key, creates the tray icon and the balloon timer, and builds a hidden MainWindow. Every exit
 * goes through the static Shutdown, which ends the process with Environment.Exit and can also
 * remove the Run entry.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;
using MouseEventHandler = System.Windows.Forms.MouseEventHandler;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using Timer = System.Windows.Forms.Timer;

namespace CustomerExperience
{
    public partial class App : Application
    {
        /// <summary>
        /// Created with initial ownership requested, so the first process holds the mutex from type
        /// initialization on; a later process that finds it already held gets false from WaitOne in
        /// IsDuplicateInstanceRunning. The name comes from the GUID of this application's App
        /// type object, not from the assembly itself.
        /// </summary>
        private static readonly Mutex mSingleApplicationMutex = new Mutex(true, typeof(App).GUID.ToString());
        /// <summary>
        /// Created only by SetupSystemTrayIcon in tray mode; it stays null when the app runs as a
        /// plain window.
        /// </summary>
        private NotifyIcon mSystemTrayIcon = null;
        private const string mCustomerExperienceTitle = @"Customer Experience Program";
        private const string mCustomerExperienceInquiryText = @"Would you click to participate in our customer experience program? Click for more information.";
        private const string mCustomerExperienceIconName = @"businessman_view.ico";
        /// <summary>
        /// Compared exactly against the first command-line argument, and appended to the Run entry
        /// so that logon launches come back in tray mode.
        /// </summary>
        private const string mRunAsTrayApplicationArgumentName = @"-tray";
        /// <summary>
        /// Opened under HKEY_LOCAL_MACHINE, so the entry applies to every user of the machine;
        /// registry failures in the methods below are logged, not thrown.
        /// </summary>
        private const string mRegistryRunHiveLocation = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        [DllImport(@"user32.dll", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Subscribed before any startup work so that exceptions escaping RunParticipationApp
            // or later code get logged; the handler only logs and cannot keep the process alive.
            AppDomain.CurrentDomain.UnhandledException += HandleCurrentDomainUnhandledException;

            RunParticipationApp(e);
        }

        /// <summary>
        /// Set by ProcessApplicationArguments and read by MainWindow's Cancel and Closing handlers
        /// to choose between hiding the window and ending the process.
        /// </summary>
        public static bool IsTrayApplicationModeEnabled { get; set; }

        protected override void OnExit(ExitEventArgs e)
        {
            // The catch covers runs where no icon was created, such as window mode, where the
            // field is still null.
            try
            {
                Logger.Log(Level.Debug, @"disposing systemtrayicon");
                mSystemTrayIcon.Dispose();
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Error, @"Attempted to dispose system tray icon but couldn't find it: {0}", exception);
            }

            base.OnExit(e);
        }

        private static void DisableRunOnStartup()
        {
            Logger.Log(Level.Debug, @"disabling run on startup");
            try
            {
                Logger.Log(Level.Debug, @"opening registry run key");
                // OpenSubKey returns null when the Run key is missing, and DeleteValue throws when
                // the CustomerExperience value is absent; both cases end in the catch, so
                // disabling an entry that is not there only logs an error.
                using(Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(mRegistryRunHiveLocation, true))
                {
                    Logger.Log(Level.Debug, @"deleting customer experience subkey in Run key");
                    subkey.DeleteValue(@"CustomerExperience");
                }
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Error, @"Unable to delete customer experience sub key: {0}", exception);
            }
        }

        private static void EnableRunOnStartup()
        {
            Logger.Log(Level.Debug, @"Creating cep registry subkey inside Run key");
            try
            {
                // CreateSubKey makes sure the Run key exists; the value is then written through a
                // second, writable handle from OpenSubKey.
                using(Microsoft.Win32.RegistryKey runKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(mRegistryRunHiveLocation))
                {
                    using(Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(mRegistryRunHiveLocation, true))
                    {
                        Logger.Log(Level.Debug, @"Setting cep registry subkey value");
                        // The value is the quoted entry-assembly path plus the tray flag, for
                        // example "C:\Apps\Cep.exe" -tray, so paths with spaces still parse and
                        // the logon launch starts in tray mode.
                        subkey.SetValue(@"CustomerExperience", @"""" + Assembly.GetEntryAssembly().Location + @""" " + mRunAsTrayApplicationArgumentName, Microsoft.Win32.RegistryValueKind.String);
                    }
                }
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Error, @"Unable to add cep subkey inside Run key: {0}", exception);
            }
        }
        
        private void EnableLogging()
        {
            Logger.Detailed.SetupStandardLogging(Level.Information);
            Logger.Detailed.WaitUntilFinishedProcessing();
            Logger.Log(Level.Debug, @"ACRONYM: cep = Customer Experience Program");
        }

        private void HandleCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.Log(Level.Error, @"Unhandled exception!: {0}", e.ExceptionObject.ToString());
        }

        private bool IsDuplicateInstanceRunning()
        {
            try
            {
                // A zero timeout makes this a non-blocking test. In the first process the
                // constructor already took ownership, so this re-entrant wait succeeds; in a later
                // process the first one owns the mutex, so the wait fails at once.
                if(!mSingleApplicationMutex.WaitOne(TimeSpan.Zero, true))
                {
                    Logger.Log(Level.Debug, @"found another instance of this application running");
                    //the application is already running, post a message to its window so that it shows itself if currently hidden
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                    return true; //allow the existing instance to launch
                }
                else
                {
                    Logger.Log(Level.Debug, @"did not find another instance of this application running, continuing execution");
                }
            }
            catch(Exception exception)
            {
                // An abandoned mutex means an earlier instance exited without releasing it, and
                // the wait still acquires it, so this process goes on as the only instance. Any
                // other error also falls through to false and lets the app start.
                if(exception.GetType() == typeof(AbandonedMutexException))
                {
                    Logger.Log(Level.Debug, @"Abandoned mutex found, continuing execution: {0}", exception);
                }
                else
                {
                    Logger.Log(Level.Error, @"Error while checking to see if another instance is running: {0}", exception);
                }
            }

            return false;
        }

        private static bool IsEnabledRunOnStartup()
        {
            Logger.Log(Level.Debug, @"enabling cep on start up");
            try
            {
                Logger.Log(Level.Debug, @"Checking for cep registry subkey in Run key");
                using(Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(mRegistryRunHiveLocation, true))
                {
                    // True only when the CustomerExperience value exists; a missing Run key makes
                    // subkey null, and the resulting exception counts as not enabled.
                    if(subkey.GetValue(@"CustomerExperience") != null)
                    {
                        Logger.Log(Level.Debug, @"Cep registry subkey found, cep is ENABLED to run on startup");
                        return true;
                    }
                }
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Debug, @"Unable to determine if customer experience program application is enabled to run on startup. Assuming it is not. Error: {0}", exception);
            }

            Logger.Log(Level.Debug, @"Cep registry subkey not found, cep is DISABLED to run on startup");
            return false;
        }

        private void RunParticipationApp(StartupEventArgs e, bool hideWindow = true)
        {
            EnableLogging();
            ProcessApplicationArguments(e);

            Logger.Log(Level.Debug, @"checking if another instance is running");
            // Shutdown calls Environment.Exit, so nothing after this runs in a duplicate instance.
            if(IsDuplicateInstanceRunning())
            {
                Shutdown(false);
            }

            if(IsTrayApplicationModeEnabled)
            {
                // A recorded yes or no ends a tray launch before the Run entry is rewritten, so a
                // user who already answered sees no icon.
                if(ApplicationErrorReportingAndFeedback.IsEitherCustomerExperienceProgramOptionChosen())
                {
                    Logger.Log(Level.Debug, @"customer epxerience program was already {0} -> exiting application", ApplicationErrorReportingAndFeedback.IsCustomerExperienceProgramAuthorized() ? "enabled" : "disabled");
                    Shutdown(false);
                }

                // Rewritten on every undecided tray launch; the entry stays until OK is pressed
                // and Shutdown(true) deletes it.
                EnableRunOnStartup();
                SetupSystemTrayIcon();

                Logger.Log(Level.Debug, @"creating MainWindow and hiding it");
                // Every call shown passes the default true, so the window is built hidden and
                // appears only through the tray icon, the balloon or WM_SHOWME.
                MainWindow = new MainWindow(hideWindow);
            }
            else
            {
                MainWindow = new MainWindow(false);
            }
        }

        private void OnBubbleDisplayTimerTick(object sender, EventArgs e)
        {
            // The balloon repeats only while no window is on screen; a visible window suppresses
            // it.
            if(MainWindow == null || !MainWindow.IsVisible)
            {
                mSystemTrayIcon.ShowBalloonTip(9000);
            }
        }

        private void OnSystemTrayIconClick(object sender, EventArgs e)
        {
            ShowMainWindow();
        }

        private static void ProcessApplicationArguments(StartupEventArgs e)
        {
            // Reset first, so a missing, unknown or unreadable argument leaves the app in window
            // mode.
            IsTrayApplicationModeEnabled = false;
            Logger.Log(Level.Debug, @"Checking if arguments exist");
            try
            {
                if(e.Args.Length > 0)
                {
                    Logger.Log(Level.Debug, @"Found {0} arguments", e.Args.Length);
                    // Only the first argument is checked, with a case-sensitive ordinal
                    // comparison, so "-Tray" is rejected and any later arguments are ignored.
                    if(e.Args[0].Equals(mRunAsTrayApplicationArgumentName))
                    {
                        Logger.Log(Level.Debug, @"Argument {0} found; running application as system tray app", mRunAsTrayApplicationArgumentName);
                        IsTrayApplicationModeEnabled = true;
                    }
                    else
                    {
                        Logger.Log(Level.Warn, @"Unknown Argument! : {0}", e.Args[0]);
                    }
                }
                else
                {
                    Logger.Log(Level.Debug, @"No arguments found.");
                }
            }
            catch(Exception exception)
            {
                Logger.Log(Level.Warn, @"Error reading arguments, exception caught: {0}", exception);
            }
        }

        private void SetupSystemTrayIcon()
        {
            Logger.Log(Level.Debug, @"setting up system tray icon");
            Logger.Log(Level.Debug, @"creating bubble display timer");
            Timer bubbleDisplayTimer = new Timer();

            Logger.Log(Level.Debug, @"initializing system tray icon");
            mSystemTrayIcon = new NotifyIcon();
            mSystemTrayIcon.Text = mCustomerExperienceTitle;

            Logger.Log(Level.Debug, @"setting system tray icon image");
            // The icon file is loaded from the entry assembly's folder; no catch surrounds this,
            // so a missing file makes the Icon constructor throw out of startup.
            mSystemTrayIcon.Icon = new Icon(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)+@"/"+mCustomerExperienceIconName);

            mSystemTrayIcon.MouseClick += OnSystemTrayIconClick;
            // A click on the icon and a click on the balloon both open the window through
            // ShowMainWindow.
            mSystemTrayIcon.BalloonTipClicked += OnSystemTrayIconClick;
            mSystemTrayIcon.Visible = true;
            mSystemTrayIcon.BalloonTipTitle = mCustomerExperienceTitle;
            mSystemTrayIcon.BalloonTipText = mCustomerExperienceInquiryText;
            mSystemTrayIcon.ShowBalloonTip(9000);

            bubbleDisplayTimer.Tick += OnBubbleDisplayTimerTick;
            //if the participation window is hidden, the bubble will display every hour for 9 seconds
            bubbleDisplayTimer.Interval = 3600000;
            Logger.Log(Level.Debug, @"starting bubble display timer");
            bubbleDisplayTimer.Start();
        }

        internal void ShowMainWindow()
        {
            if(MainWindow == null)
            {
                Logger.Log(Level.Debug, @"initializing MainWindow");
                // The constructor argument defaults to false, so a newly built window is already
                // shown; the calls below make an existing hidden window appear and take focus.
                MainWindow = new MainWindow();
            }

            Logger.Log(Level.Debug, @"showing and activating MainWindow and showing it in taskbar");
            MainWindow.ShowInTaskbar = true;
            MainWindow.Show();
            MainWindow.Activate();
        }

        internal static void Shutdown(bool removeFromStartup = false)
        {
            // The Run entry is removed only when the caller asks for it and the value is present;
            // among the calls shown, only the OK button passes true.
            if(removeFromStartup && IsEnabledRunOnStartup())
            {
                Logger.Log(Level.Debug, @"Disabling run on start up");
                DisableRunOnStartup();
            }

            Logger.Log(Level.Debug, @"Shutting down");
            Environment.Exit(0);
        }
    }
}
