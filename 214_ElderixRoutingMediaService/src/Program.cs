/*
 * Entry point for the routing media service executable: it either installs or uninstalls the
 * service through a transacted installer, or starts the bootstrap host. Before starting, it
 * enables the TLS versions, hooks process-wide handlers for unhandled and unobserved task
 * exceptions, and, when run from a desktop session, stops an already running service instance.
 * When no arguments are given, a fixed set of per-channel outbound switches is passed to the
 * bootstrap.
 */
using Elderix.Routing.ServiceBootstrap;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using System;
using System.Configuration.Install;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace Elderix.RoutingMediaService {
  static class Program {
    public static void Main(string[] args) {
      ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13);

      // Handle install/uninstall
      if (args?.Length > 0) {
        // Only the first argument is checked. Any other value falls through and is later passed
        // unchanged to the bootstrap.
        switch (args[0]) {
          case @"/i":
          Console.WriteLine("Installing");
          Install();
          return;

          case @"/u":
          Console.WriteLine("Uninstalling");
          Uninstall();
          return;
        }
      }

      // Service initialization
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
      // The exception is marked observed first. Handle then logs each inner exception and returns
      // true, so none are rethrown.
      TaskScheduler.UnobservedTaskException += (sender, taskArgs) => {
        taskArgs.SetObserved();
        taskArgs.Exception.Handle(ex => {
          Logger.Log(Level.Error, "Unobserved task exception! Type: [{0}], Message: [{1}]; Stacktrace: [{2}]", ex.GetType(), ex.Message, ex.StackTrace);
          return true;
        });
      };

      // Create a new instance of the routing media service, specifying the service installer and the assembly location.
      Bootstrap svc = new Bootstrap(new ProjectInstaller(), Assembly.GetExecutingAssembly().Location);

      // True only for an empty array. Null args give false here but still receive the default
      // switches below.
      bool interactive = args?.Length == 0;
      string[] argsToPass = new string[] {
                            "/email:runOutbound",
                            "/chat:runOutbound",
                            "/sms:noOutbound",
                            "/openmedia:noOutbound",
                            "/freeswitch:noOutbound"};

      // Stopping the installed service when run from a desktop session keeps two instances from
      // running at once.
      if (Environment.UserInteractive) {
        StopServiceIfRunning();
      }

      // With no arguments, the bootstrap runs email and chat outbound and disables outbound for
      // sms, openmedia and freeswitch.
      svc.Main(serverMode: (bool)interactive, args: args?.Length > 0 ? args : argsToPass);
    }


    private static void StopServiceIfRunning() {
      try {
        const string serviceName = "jaltaRen Routing Media Service";
        Console.WriteLine(@"Stopping service: {0}", serviceName);
        // Waits at most 20 seconds for the stop. Any failure, such as a missing service, is only
        // printed to the console and startup continues.
        using (var srv = new System.ServiceProcess.ServiceController(serviceName)) {
        if (srv != null && srv.Status == System.ServiceProcess.ServiceControllerStatus.Running) {
          srv.Stop();
          srv.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
        }
        }
      } catch (Exception exception) {
        Console.WriteLine(@"Can't stop service: {0}", exception);
      }
    }

    static void Uninstall() {
      try {
        var ti = new TransactedInstaller();
        var mi = new ProjectInstaller();
        ti.Installers.Add(mi);
        // The installer is pointed at the running executable's own path.
        String path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
        String[] cmdline = { path };
        InstallContext ctx = new InstallContext("", cmdline);
        ti.Context = ctx;

        // Uninstall takes null saved state, while Install starts from an empty Hashtable. Errors
        // in either are logged and not rethrown.
        ti.Uninstall(null);
      } catch (Exception e) {
        Logger.Log(Level.Error, @"UnInstall failed {0}", e);
      }
    }

    static void Install() {
      try {
        var ti = new TransactedInstaller();
        var mi = new ProjectInstaller();
        ti.Installers.Add(mi);
        String path = String.Format("/assemblypath={0}", Assembly.GetExecutingAssembly().Location);
        String[] cmdline = { path };
        InstallContext ctx = new InstallContext("", cmdline);
        ti.Context = ctx;

        ti.Install(new System.Collections.Hashtable());
      } catch (Exception e) {
        Logger.Log(Level.Error, @"Install failed {0}", e);
      }
    }



    static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
      try {
        // Both handlers are wrapped in empty catches so that reporting can never throw from inside
        // the unhandled-exception event.
        var ex = (Exception) e.ExceptionObject;
        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Fatal, @"Unhandled Exception {0}", ex);
        try {
          if (ApplicationErrorReportingAndFeedback.IsAutoSendErrorReportingEnabled()) {
            var task = ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(ex, "");
            // Waits up to 8000 ms for the report to be sent before the handler returns.
            task.Wait(8000);
          }
        } catch {
        }
      } catch {
      }
    }
  }
}
