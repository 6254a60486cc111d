/*
 * Entry point for the Windows service host. It sets the process-wide TLS protocol mask, sets up
 * logging and clears the global MassTransit-ready flag. It then builds a Windsor container and
 * hands control to Topshelf, which resolves RuntimeServices from that container and drives its
 * Start and Stop. The service name is this namespace, the same name the designer installer
 * registers and the one RuntimeServices looks up when it stops an installed copy.
 */
using System.Net;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using ConfigService;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using Topshelf;
using jaltaRen.Services.MassTransitRuntimeServices;

namespace jaltaRen.Services.MassTransitRuntimeServices {
    class Program {
        static void Main(string[] args) {
            // ORs four SecurityProtocolType flag values so that all of them are allowed; it is set
            // before any connection is opened.
            const SecurityProtocolType SecurityProtocolTypeDefault = (SecurityProtocolType)(0xc0 | 0x300 | 0xc00 | 0x3000);
            ServicePointManager.SecurityProtocol = SecurityProtocolTypeDefault;

            // Setup logging
            ConfigureLogging();
            jaltaRen.Framework.Common.Logging.Logger.Log(Framework.Common.Logging.Level.Debug, "Setting Mass Transit Ready to false");
            // Stays false until RuntimeServices reports that the subscription service started.
            jaltaRen.BAL.Settings.Common.IsMassTransitReady = false;

            // Windsor container
            var container = new WindsorContainer();
            // The typed-factory facility must be added before Install, because the installer
            // registers SubscriptionServiceFactory with AsFactory(), which depends on it.
            container.AddFacility<TypedFactoryFacility>();
            // The installer reads the connection string during this call, so settings must already
            // be loadable here.
            container.Install(new RuntimeServicesInstaller());

            // Configure our service
            HostFactory.Run(config => {
                config.SetServiceName(typeof(Program).Namespace);
                config.SetDisplayName("jaltaRen MassTransit Runtime Services");
                config.SetDescription("MassTransit Runtime Services (Subscription, Timeout, Health Monitoring)");
                config.RunAsLocalSystem();

                // Topshelf calls this when it needs the service instance, so RuntimeServices and
                // its dependencies are built from the container at that point.
                config.Service<RuntimeServices>(() => container.Resolve<RuntimeServices>());

                config.EnableServiceRecovery(recover => {
                    // Asks for a restart when the process crashes, not when it stops normally.
                    recover.RestartService(1).OnCrashOnly();
                });
            });
        }

        /// <summary>
        /// Any error from logging setup is swallowed, so a bad log directory does not stop the
        /// service from starting.
        /// </summary>
        private static void ConfigureLogging() {
            try {
                Logger.Detailed.SetupStandardLogging(BAL.Settings.Common.LogsDir, Framework.Common.Logging.Level.Verbose);                
            } catch {
            }
        }
    }
}
