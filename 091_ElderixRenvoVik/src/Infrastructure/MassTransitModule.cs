/*
 * Registers a single shared MassTransit service bus in Ninject. The bus listens on an MSMQ queue
 * named renvovik on the local machine, or on the configured enterprise host when settings mark the
 * app as remote. It has message tracing and inbound and outbound tracing interceptors.
 */
using IApplicationSettingsService = Elderix.DralelioConfig.Services.IApplicationSettingsService;
using MassTransit;
using Ninject;
using Ninject.Modules;
using System.Runtime.Remoting.Contexts;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Server.Messaging.Helpers;
using Elderix.RenvoVik.Services;

namespace Elderix.RenvoVik.Infrastructure
{
    internal class MassTransitModule : NinjectModule
    {
        public override void Load()
        {
            var appSettings = Kernel.Get<IApplicationSettingsService>().GetSettings();
            string hostname = "localhost";

            if (appSettings.IsRemote)
            {
                hostname = appSettings.EnterpriseHostName;
            }

            var serverUri = $"msmq://{hostname}/renvovik";

            // The bus is built on its first resolve and then reused.
            Bind<IServiceBus>().ToMethod(sb => ServiceBusFactory.New(sbc =>
            {
                ServiceBusResolver.InitializeMassTransitService();
                sbc.Setup(serverUri);
                sbc.EnableMessageTracing();
                sbc.AddOutboundInterceptor(new Tracing.OutboundMessageInterceptor());
                sbc.AddInboundInterceptor(new Tracing.InboundMessageInterceptor());
            })).InSingletonScope();
        }
    }
}
