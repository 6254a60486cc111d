using System;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;
using System.Security.Principal;
using System.Reflection;
using System.Threading;

namespace Mi.ElasticsearchManager
{
    static class Program
    {
        static Mutex mutex;
        static Token mToken = new Token(typeof(Program));

        [STAThread]
        static int Main(string[] args)
        {
            // Sets the TLS versions allowed on outgoing connections for the whole process,
            // including Elasticsearch calls, before anything connects.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
            int result = 0;
            bool createdNew;
            // A named mutex held from start to exit allows only one instance. A second copy finds
            // it already owned and quits with -1.
            mutex = new Mutex(true, "{243e3c55-387a-4ab7-9651-6f454c3c66c7}", out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("Application already started!", string.Empty, MessageBoxButtons.OK);
                return -1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var frmMain = new FrmMain()
            {
                WindowState = FormWindowState.Maximized
            };

            // Test mode is switched on only by a single "/t" argument.
            if (args != null && args.Length == 1 && args[0] == "/t") {
                frmMain.IsInTestMode = true;
            }

            if (!IsRunningAsAdministrator())
            {
                Logger.Log(Level.Info, mToken, "Restarting application and running as Administrator.");

                // Create a new process info object and set its properties
                ProcessStartInfo processInfo = new ProcessStartInfo(Assembly.GetEntryAssembly().CodeBase)
                {
                    Arguments = frmMain.IsInTestMode ? "/t" : string.Empty,
                    UseShellExecute = true,
                    Verb = "runas" // Instructs Windows to run the process with elevated privileges
                };

                mutex.ReleaseMutex();
                try
                {
                    // Start the new process
                    Process.Start(processInfo);
                }
                catch (Exception ex)
                {
                    // Handle the exception if the process could not be started
                    Logger.Log(Level.Error, mToken, "Error running as administrator {0}", ex);
                }
                // This instance always exits after trying to relaunch, whether or not the elevated
                // copy started. It releases its mutex before relaunching, so the new copy can take it.
                return -1;
            }

            Application.Run(frmMain);
            // Keeps the mutex reachable until the form closes; otherwise it could be
            // garbage-collected early and a second instance could start.
            GC.KeepAlive(mutex);
            return result;
        }

        private static bool IsRunningAsAdministrator()
        {
            bool isAdmin = false;

            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            if (identity != null)
            {
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }

            return isAdmin;
        }
    }
}
