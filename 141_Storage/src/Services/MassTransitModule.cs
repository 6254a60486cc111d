/*
 * Binds IServiceBus to a single bus that is created when it is first resolved. Creation first
 * initializes the MassTransit service helper and then builds a bus that is set up against the
 * Storage_EndPoint setting.
 */
using Ninject.Modules;
using Storage.Properties;
using MassTransit;
using jaltaRen.Server.Messaging.Configuration;
using Ninject.Activation;
using jaltaRen.Server.Messaging.Helpers;
using System.Threading;

namespace Storage.Services
{
	public class MassTransitModule : NinjectModule
	{
		public override void Load()
		{
			var RouterHost = Settings.Default.Storage_EndPoint;

			Bind<IServiceBus>().ToMethod(sb =>
			{
				ServiceBusResolver.InitializeMassTransitService(default(CancellationToken), null);
				return ServiceBusFactory.New(sbc =>
				{
					sbc.Setup(RouterHost);
				});
			}).InSingletonScope();
		}
	}
}
