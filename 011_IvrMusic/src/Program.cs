/*
 * Runs this program either as a Windows service or from the command line. It first enables the TLS
 * 1.0 to 1.3 protocol flags for outgoing connections, sets up logging and hooks unhandled
 * exceptions. Then the first argument picks a mode: "/i" or "/u" installs or uninstalls the
 * service through a transacted installer that points at this executable. Any other argument stops
 * a running "IvrMusic" service and calls ConfigureService on a new instance. No argument hands
 * control to the service control manager. Install, uninstall and stop errors are logged, not
 * rethrown.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace IvrMusic
{
    static class Program
    {
        /// <summary>
        /// Assigned only in the console branch.
        /// </summary>
        private static IvrMusicService proc;

        static void Main(string[] args)
        {
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls13
                | System.Net.SecurityProtocolType.Tls12
                | System.Net.SecurityProtocolType.Tls11
                | System.Net.SecurityProtocolType.Tls;
            // Logging is set up before anything else so that the branches below can log their
            // failures.
            ConfigureLogging();
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            if (args.Length > 0)
            {
                if (args[0] == "/i")
                {
                    Console.WriteLine("Installing");
                    Install();
                }
                else if (args[0] == "/u")
                {
                    Console.WriteLine("Uninstalling");
                    Uninstall();
                }
                else
                {
                    // Any argument other than "/i" or "/u" lands here, so the installed service is
                    // stopped before the console instance is created.
                    StopServices();
                    proc = new IvrMusicService();
                    proc.ConfigureService();
                }
            }
            else
            {
                //Run as a service!
                ServiceBase.Run(new ServiceBase[] { new IvrMusicService() });
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            // Logging here does not stop the runtime from ending the process after an unhandled
            // exception.
            Logger.Log(Level.Critical, "Unhandled Exception {0}", ex);
        }

        private static void StopServices()
        {
            try
            {
                // A missing service makes reading Status throw, which the catch below logs; states
                // other than Running are left alone.
                using (ServiceController sc = new ServiceController("IvrMusic"))
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    Logger.Log(Level.Info, "Stoping IvrMusic....");
                    sc.Stop();
                    // If the service has not stopped within 40 seconds, WaitForStatus throws and
                    // the catch logs it; otherwise a further 5-second pause follows.
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 40));
                    Thread.Sleep(5000);
                }
            }
            catch (Exception x)
            {
                Logger.Log(Level.Error, "Can't stop service: {0}", x);
            }
        }

        public static void Install()
        {
            try
            {
                TransactedInstaller instalador = new TransactedInstaller();
                ProjectInstaller installerObj = new ProjectInstaller();

                instalador.Installers.Add(installerObj);

                // The "/assemblypath=" argument points the installer at this running executable.
                string path = string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
                string[] cmdline = { path };
                InstallContext context = new InstallContext("", cmdline);
                instalador.Context = context;
                // An empty state dictionary starts a fresh install; TransactedInstaller rolls back
                // on failure before the exception reaches the catch.
                instalador.Install(new Hashtable());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Install failed {0}", ex);
            }
        }

        public static void Uninstall()
        {
            try
            {
                TransactedInstaller instalador = new TransactedInstaller();
                ProjectInstaller installerObj = new ProjectInstaller();

                instalador.Installers.Add(installerObj);

                string path = string.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
                string[] cmdline = { path };
                InstallContext context = new InstallContext("", cmdline);
                instalador.Context = context;
                instalador.Uninstall(null);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "UnInstall failed: {0}", ex);
            }
        }

        private static void ConfigureLogging()
        {
            try
            {
                // Errors are swallowed so that a logging setup failure never stops startup.
                Logger.Detailed.SetupStandardLoggingToLogsDir();
            }
            catch (Exception)
            {
                //Do nothing
            }
        }
    }
}
