/*
 * Starts a tray-only Windows Forms application and lets only one instance run at a time, using a
 * named mutex. A second launch sets up logging, broadcasts a show message and returns at once. The
 * first launch configures file logging and runs the tray form's message loop, then logs once that
 * loop ends. ConfigureLogging uses the configured logs directory, falls back to the executable's
 * folder, and creates the folder if needed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using DraleLio.Installer.Core;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

namespace DraleLio.SqlScriptRunner
{
    internal static class Program
    {
        /// <summary>
        /// Initial ownership is requested, so the process that creates this name owns it; a later
        /// process opens the existing mutex without owning it.
        /// </summary>
        private static readonly Mutex mSingleApplicationMutex = new Mutex(true, @"{D0BA47BD-29E3-4234-8982-79D66096ED80}");

        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);

        /// <summary>
        /// Win32 value telling AttachConsole to use the console of the parent process.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;

        [STAThread]
        private static void Main()
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                       | System.Net.SecurityProtocolType.Tls11
                                       | System.Net.SecurityProtocolType.Tls12
                                       | System.Net.SecurityProtocolType.Tls13;
            
            // Lets console output from this windowed process appear in the console it was launched
            // from; the result is ignored, so having no console is not an error.
            AttachConsole(ATTACH_PARENT_PROCESS);
            // A zero timeout returns at once: true in the owning instance, false while another
            // process holds the mutex.
            if (!mSingleApplicationMutex.WaitOne(TimeSpan.Zero, true))
            {
                // Logging is configured here too so that the duplicate launch is recorded.
                ConfigureLogging();
                Logger.Log(Level.Info, "Process is already running.  sending SHOWME.");
                // HWND_BROADCAST posts to every top-level window, and PostMessage does not wait
                // for the message to be handled.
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
            // Blocks until Application.Exit is called, either from the tray menu or when the
            // background work completes.
            Application.Run(new SystemTrayDisplay());
            
            Logger.Log(Level.Info, "Reached end of applying data table indexes. Exiting..");
        }

        private static void ConfigureLogging()
        {
            // Any exception here is discarded, so start-up goes on with logging unconfigured.
            try
            {
                string lLogDir = Common.LogsDir;
                if (string.IsNullOrEmpty(lLogDir))
                {
                    // Used when Common.LogsDir is null or empty.
                    lLogDir = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
                }
                if (!Directory.Exists(lLogDir))
                {
                    Directory.CreateDirectory(lLogDir);
                }
                // From here on, lLogDir holds the full log file path rather than the directory.
                lLogDir = System.IO.Path.Combine(lLogDir, "DraleLio.SqlScriptRunner.log");
                var lLogMedium = new TextLogger(lLogDir, 10485760, 3, true)
                {
                    UseFlatFileFormat = true
                };
                Logger.Detailed.AddLoggerMedium(lLogMedium);
                Logger.Detailed.LoggingLevel = Level.Debug;
                Logger.Log(Level.Info, "Logging configured.");
            }
            catch (Exception)
            {
            }
        }
    }
}
