/*
 * Runs a single-instance tray application that repackages installer redistributables in up to
 * three stages: updater zip repackaging or rehashing, the client component pack, and the remote
 * server pack. Main turns the command-line switches into static flags. It registers the process in
 * the current user's Run key so that a run cut short by a reboot restarts with the same switches.
 * It then copies the flags into SystemTrayDisplay and runs the message loop. The form hides itself
 * and starts a background worker that runs each selected stage and sets static finished flags.
 * When the worker completes, the loop ends and Main reads those flags to decide whether to remove
 * the Run entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using DraleLio.Installer.Core;
using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.FileReaderWriter;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.Common.Utils;

namespace DraleLio.RedistPacker
{
    /// <summary>
    /// Switch state is kept in static fields so that Main's parsing and the completion check after
    /// the message loop see the same values.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Passing -1 to AttachConsole attaches to the parent process's console, so usage text
        /// written with Console.WriteLine reaches the command window that started this Windows
        /// Forms executable.
        /// </summary>
        const int ATTACH_PARENT_PROCESS = -1;
        /// <summary>
        /// The mutex is named, so it is shared across processes. When a second instance creates it,
        /// it does not get ownership, and its zero-timeout WaitOne below fails.
        /// </summary>
        private static readonly System.Threading.Mutex mSingleApplicationMutex = new System.Threading.Mutex(true, "{A02406AE-42F7-4C02-80BA-F02D104FF2F7}");
        /// <summary>
        /// With no switch, all three repack stages run and rehash-only is off.
        /// </summary>
        private static bool repackCCP = true;
        private static bool repackRSP = true;
        private static bool repackUpdater = true;
        private static bool onlyReHash = false;
        /// <summary>
        /// This is set only when /onlyRehash is present and there is more than one argument, so
        /// otherwise it stays null. Select is deferred, so each name is converted only when the
        /// repackage task enumerates the sequence, not while arguments are parsed.
        /// </summary>
        public static IEnumerable<UpdaterPackageEnum> ApplicationsToReHash;

        [DllImport("kernel32.dll")] static extern bool AttachConsole(int dwProcessId);

        [STAThread]
        static void Main(String[] args)
        {
            // This runs before anything else so that later console output goes to the invoking
            // shell. When started from Explorer or the Run key there is no parent console, and the
            // return value is ignored.
            AttachConsole(ATTACH_PARENT_PROCESS);
            try
            {
                // Enables TLS 1.0 through 1.3 for any web requests made by the packaging tasks in
                // this process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13; 
                // If another process is already running with this mutex,
                // then exit immediately and send a message to the already running process to re-show the MainWindow
                if (!mSingleApplicationMutex.WaitOne(TimeSpan.Zero, true))
                {
                    // Logging is set up on this early-exit path too, so the already-running
                    // message is recorded.
                    ConfigureLogging();
                    Logger.Log(Level.Error, "Process is already running.  sending SHOWME.");
                    // PostMessage returns without waiting, so this instance exits straight away
                    // whether or not any window reacts.
                    NativeMethods.PostMessage(
                        (IntPtr)NativeMethods.HWND_BROADCAST,
                        NativeMethods.WM_SHOWME,
                        IntPtr.Zero,
                        IntPtr.Zero);
                    return;
                }

                ConfigureLogging();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Every recognised switch resets all four flags, so the last one wins. For
                // example, "/repackCCP /repackRSP" leaves only repackRSP true. Unrecognised
                // arguments change nothing.
                foreach (String arg in args)
                {
                    // The count test does not depend on the current argument, so more than two
                    // arguments shows usage on the first pass. Both this case and a help switch
                    // return before AddToRun, so no Run entry is written.
                    if (args.Length > 2 || String.Compare(arg, "/?", StringComparison.InvariantCultureIgnoreCase) == 0 || String.Compare(arg, "-?", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        if (args.Length > 2)
                        {
                            Console.WriteLine();
                            Console.WriteLine("ERROR: Incorrect number of arguments!");
                            Console.WriteLine();
                        }
                        Console.WriteLine();
                        Console.WriteLine("DraleLio.RedistPacker.exe <optional switch>");
                        Console.WriteLine();
                        Console.WriteLine("/repackCCP : only repackage the Client Component Pack.");
                        Console.WriteLine("/repackRSP : only repackage the Remote Server Pack.");
                        Console.WriteLine("/repackUpdater : only repackage the Updater zips and rehash.");
                        Console.WriteLine("/onlyRehash : only rehash ALL the existing updater zips.");
                        Console.WriteLine("/onlyRehash NAME;NAME;NAME : only rehash the specified existing updater zips.");
                        // Lists the enum names that may follow /onlyRehash, separated by
                        // semicolons.
                        Console.WriteLine("Rehashable Application Names:\n{0}", String.Join("\n", Enum.GetNames(typeof(UpdaterPackageEnum))));
                        Console.WriteLine();
                        return;
                    }

                    if (String.Compare(arg, "/repackCCP", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        repackCCP = true;
                        repackRSP = false;
                        repackUpdater = false;
                        onlyReHash = false;
                    }
                    if (String.Compare(arg, "/repackRSP", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        repackCCP = false;
                        repackRSP = true;
                        repackUpdater = false;
                        onlyReHash = false;
                    }
                    if (String.Compare(arg, "/repackUpdater", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        repackCCP = false;
                        repackRSP = false;
                        repackUpdater = true;
                        onlyReHash = false;
                    }
                    if (String.Compare(arg, "/onlyRehash", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        repackCCP = false;
                        repackRSP = false;
                        repackUpdater = false;
                        onlyReHash = true;
                        // The second argument is split on semicolons. For example, "/onlyRehash
                        // A;B" yields two names, A and B.
                        if (args.Length > 1)
                            ApplicationsToReHash = args[1].Split(';').Select(name => Utility.ConvertToEnum<UpdaterPackageEnum>(name, true));
                    }
                }
                // The entry is registered before any stage starts, so a reboot during a stage
                // restarts the tool with the same switches.
                AddToRun();
                // Application.Run blocks until Application.Exit is called, either by the worker's
                // completion handler or by the tray menu's Exit item.
                Application.Run(new SystemTrayDisplay
                {
                    repackCCP = repackCCP,
                    repackRSP = repackRSP,
                    repackUpdater = repackUpdater,
                    onlyReHash = onlyReHash
                });
                // If the user exits from the tray menu before the selected stages finish, their
                // finished flags stay false and the Run entry is kept, so the run starts again at
                // the next logon.
                CheckIfFinishedAndRemoveFromRun();
                Logger.Log(Level.Error, "Reached end of repackage run. Exiting..");
            }
            catch (Exception e)
            {
                // Any exception from setup, parsing or the message loop ends up here. The
                // completion check is then skipped, so the Run entry stays.
                Logger.Log(Level.Warning, "Exception caught while running DraleLio.RedistPacker: {0}", e);
            }
            finally
            {
                // Waits for queued log entries to be written so the final messages are not lost
                // when Main returns.
                Logger.Detailed.WaitUntilFinishedProcessing();
            }

        }

        /// <summary>
        /// Every selected stage must have finished, including updater or rehash, before the resume
        /// entry is removed.
        /// </summary>
        private static void CheckIfFinishedAndRemoveFromRun()
        {
            // If its was running as a startup process and we are finished running all the selected options
            // Then remove it from the startup on reboot
            if ((!repackCCP || (repackCCP && SystemTrayDisplay.repackCCPFinished)) &&
                 (!repackRSP || (repackRSP && SystemTrayDisplay.repackRSPFinished)) &&
                 (!repackUpdater || (repackUpdater && SystemTrayDisplay.repackUpdaterFinished)) &&
                 (!onlyReHash || (onlyReHash && SystemTrayDisplay.onlyReHashFinished))
               )
            {
                // A stage that was not selected counts as done. For example, with only /repackRSP,
                // repackRSPFinished alone must be true.
                RemoveFromRun();
            }
        }

        /// <summary>
        /// CreateSubKey opens the Run key, creating it if needed, before the delete.
        /// </summary>
        private static void RemoveFromRun()
        {
            // Remove us from the Run registry key
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                Logger.Log(Level.Error, "Removing Dralelio.RedistPacker from the Registry Run Key...");
                // The value name must match the one AddToRun writes. DeleteValue without the
                // throwOnMissingValue argument throws if the value is absent, and Main's catch
                // would log it.
                key.DeleteValue("resume DraleLio Repackaging");
            }
        }

        private static void AddToRun()
        {
            // The path is quoted so the Run entry still works when the install path contains
            // spaces. The original switches are appended, so a resumed run uses the same flags.
            String exePath = String.Format("\"{0}\"", Assembly.GetExecutingAssembly().Location);
            // GetCommandLineArgs starts with the program path, so it is skipped. Each switch is
            // quoted separately, so "/onlyRehash A;B" becomes the quoted executable path followed
            // by "/onlyRehash" and "A;B", each in quotes.
            foreach (String arg in Environment.GetCommandLineArgs().Skip(1))
                exePath += String.Format(" \"{0}\"", arg);

            // Sets us as a STARTUP process so, if we were re-booted during run-through, the process would re-start
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                Logger.Log(Level.Error, "Adding Dralelio.RedistPacker to the Registry Run Key...");
                // SetValue replaces an existing value of the same name, so a resumed run
                // re-registers the same command line rather than adding a second entry.
                key.SetValue("resume DraleLio Repackaging", exePath);
            }
        }

        /// <summary>
        /// Adds a new text medium to the detailed logger on each call. Main calls this method once
        /// on either path.
        /// </summary>
        private static void ConfigureLogging()
        {
            try
            {
                string logsDir = jaltaRen.BAL.Settings.Common.LogsDir;

                if (String.IsNullOrEmpty(logsDir))
                {
                    // When the settings give no log folder, the folder of the entry executable is
                    // used instead.
                    logsDir = new System.IO.FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
                }

                if (!System.IO.Directory.Exists(logsDir))
                {
                    System.IO.Directory.CreateDirectory(logsDir);
                }

                // From here on, logsDir holds the full log file path rather than the folder.
                logsDir = System.IO.Path.Combine(logsDir, "DraleLio.RedistPacker.log");

                TextLogger textMedium = new TextLogger(logsDir, 10 * 1024 * 1024, 3, true) { UseFlatFileFormat = true };

                Logger.Detailed.AddLoggerMedium(textMedium);
                Logger.Detailed.LoggingLevel = Level.Debug;

                Logger.Log(Level.Error, "Logging configured.");
            }
            catch (Exception)
            {
                // This can fail if the target Application folder does not contain registry settings just do not configure logging.
            }
        }
    }

    /// <summary>
    /// An invisible form whose only jobs are to own the tray icon and run the message loop. The
    /// stage work runs on the background worker. The finished flags are static so Program can read
    /// them after the form has closed.
    /// </summary>
    public class SystemTrayDisplay : Form
    {
        private readonly NotifyIcon mTrayIcon;
        private System.Windows.Forms.ContextMenu mContextMenu;
        /// <summary>
        /// RunWorkerAsync is called from OnLoad on the UI thread, so RunWorkerCompleted is raised
        /// back on that thread. DoWork runs on a thread-pool thread.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker mWorker = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// These are set by the worker and read by Program after Application.Run returns. Each is
        /// reset to false when a run starts.
        /// </summary>
        public static bool repackCCPFinished;
        public static bool repackRSPFinished;
        public static bool repackUpdaterFinished;
        public static bool onlyReHashFinished;
        /// <summary>
        /// These default to true, but Main's object initializer always overwrites all four with the
        /// parsed switches.
        /// </summary>
        public bool repackCCP = true;
        public bool repackRSP = true;
        public bool repackUpdater = true;
        public bool onlyReHash = true;

        public SystemTrayDisplay()
        {
            mWorker.DoWork += MWorkerOnDoWork;
            mWorker.ProgressChanged += MWorkerOnProgressChanged;
            mWorker.RunWorkerCompleted += MWorkerOnRunWorkerCompleted;

            mContextMenu = new ContextMenu();
            mContextMenu.MenuItems.Add("Exit", OnExit);

            // The icon is read from an embedded manifest resource, so the resource name must match
            // the embedded file's full manifest name.
            Icon icon = new ManifestStreamReader().ReadIntoIcon(typeof(SystemTrayDisplay), "DraleLio.RedistPacker.DraleLio_MediumGrey.ico");
            mTrayIcon = new NotifyIcon
                            {
                                Text = "MiContact Center Redistributable Packer",
                                Icon = icon,
                                ContextMenu = mContextMenu,
                                Visible = true
                            };
        }

        private void MWorkerOnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            // Ending the message loop returns control to Main, which then checks the finished
            // flags.
            Application.Exit();
        }

        private void MWorkerOnProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs progressChangedEventArgs)
        {
            // NO-OP
        }

        /// <summary>
        /// Stages run in a fixed order: updater or rehash, then the client pack, then the remote
        /// pack. Each stage has its own try block, so a failure is logged, the next stage still
        /// runs, and the failed stage's flag stays false, which keeps the Run entry.
        /// </summary>
        private void MWorkerOnDoWork(object sender, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
        {
            repackCCPFinished = false;
            repackRSPFinished = false;
            repackUpdaterFinished = false;
            onlyReHashFinished = false;

            Logger.Log(Level.Error, "DraleLio.RedistPacker run started with the following flags:");
            Logger.Log(Level.Error, "repackUpdater: {0}", repackUpdater);
            Logger.Log(Level.Error, "onlyReHash: {0}", onlyReHash);
            Logger.Log(Level.Error, "repackCCP: {0}", repackCCP);
            Logger.Log(Level.Error, "repackRSP: {0}", repackRSP);

            bool errors = false;
            try
            {
                // Both /onlyRehash and /repackUpdater go through the same task, and the onlyReHash
                // argument picks rehash-only. Both finished flags are set together, so either
                // switch satisfies the completion check.
                if (onlyReHash || repackUpdater)
                {
                    Logger.Log(Level.Error, "Started repackaging updater components.");
                    mTrayIcon.ShowBalloonTip(5, "Repackaging Updater packages", "We have started repackaging updater packages for Client and Remote packages.", ToolTipIcon.Info);

                    new RepackageRedistributablesTask(new FileAndDirectoryManager(), new PowershellTask(), new FileReaderWriter(), new GuidWrapper(), new FileAnalyzer(), new ManifestStreamReader(), onlyReHash) { ApplicationsToReHash = Program.ApplicationsToReHash }.Process();

                    repackUpdaterFinished = true;
                    onlyReHashFinished = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "repackaging updater components FAILED! -- Exception:{0}", e);
                errors = true;
            }

            try
            {
                if (repackCCP)
                {
                    Logger.Log(Level.Error, "Started creating CCP deployment manifest.");
                    mTrayIcon.ShowBalloonTip(5, "Creating CCP deployment manifest", "We have started creating CCP deployment manifest.", ToolTipIcon.Info);

                    // The deployment manifest is built before the pack itself. Parameters are
                    // passed as strings, so true.ToString() gives "True".
                    CreatePackageDeploymentManifestsTask createPackageDeploymentManifestsTask = new CreatePackageDeploymentManifestsTask();
                    createPackageDeploymentManifestsTask.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("createManifestForCCP", true.ToString()),
                        new TaskParameter("createManifestForRSP", false.ToString())
                    };
                    createPackageDeploymentManifestsTask.Process();

                    Logger.Log(Level.Error, "Started repackaging client component pack.");
                    mTrayIcon.ShowBalloonTip(5, "Repackaging Client Component Pack", "We have started repackaging the client component pack.", ToolTipIcon.Info);

                    new PackageCCPTask().Process();
                    repackCCPFinished = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "repackaging client component pack FAILED! -- Exception:{0}", e);
                errors = true;
            }

            try
            {
                if (repackRSP)
                {
                    Logger.Log(Level.Error, "Started creating RSP deployment manifest.");
                    mTrayIcon.ShowBalloonTip(5, "Creating RSP deployment manifest", "We have started creating RSP deployment manifest.", ToolTipIcon.Info);
                    // Same manifest task with the flags swapped, so only the remote server pack's
                    // manifest is requested.
                    CreatePackageDeploymentManifestsTask createPackageDeploymentManifestsTask = new CreatePackageDeploymentManifestsTask();
                    createPackageDeploymentManifestsTask.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("createManifestForCCP", false.ToString()),
                        new TaskParameter("createManifestForRSP", true.ToString())
                    };
                    createPackageDeploymentManifestsTask.Process();


                    Logger.Log(Level.Error, "Started repackaging remote server pack.");
                    mTrayIcon.ShowBalloonTip(5, "Repackaging Remote Server Pack", "We have started repackaging the remote server pack.", ToolTipIcon.Info);

                    new PackageRSPTask().Process();
                    repackRSPFinished = true;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warning, "repackaging remote server pack FAILED! -- Exception:{0}", e);
                errors = true;
            }
            // DoWork runs off the UI thread, so Invoke moves the dialog to the form's thread.
            // ShowDialog blocks the worker until the user closes it, so completion and exit wait
            // for that.
            if (errors)
                Invoke(new Action(() =>
                {
                    new DraleLio.Installer.Core.UserControls.MetroMessageBox
                    {
                        Caption = "Warning",
                        Message = "Errors were found while running the RedistPacker.\nPlease check the " + System.IO.Path.Combine(SettingsCommonWrapper.InstallDir, @"Logs\DraleLio.RedistPacker.log") + " to understand the errors.",
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                        YesButtonVisible = "Hidden",
                        NoButtonContent = "_Ok"
                    }.ShowDialog();
                })
                );
            Logger.Log(Level.Error, "Reached end of DraleLio.RedistPacker.");
        }

        /// <summary>
        /// Exits the loop without stopping the worker, so only stages that already finished count
        /// in Main's completion check.
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            Application.Exit();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Disposing the NotifyIcon removes it from the notification area when the form is
                // disposed.
                mTrayIcon.Dispose();
            }

            base.Dispose(isDisposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Application.Run shows the form, so it is hidden here and kept off the taskbar,
            // leaving only the tray icon.
            Visible = false;
            ShowInTaskbar = false;

            base.OnLoad(e);
            // The worker starts after base.OnLoad, once the form's handle exists, so the Invoke in
            // DoWork has a window to marshal to.
            mWorker.RunWorkerAsync();
        }
    }
}
