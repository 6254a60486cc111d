/*
 * Wires up the enterprise server's dependencies in a Ninject kernel and brings up its MassTransit
 * bus. The constructor binds the service bus holder, the lazy Elasticsearch client and the
 * EnterpriseServer as singletons. It then resolves the server, sets up its logging and starts the
 * Elasticsearch connection without waiting for it. SetUpMassTransit fills that same bus holder,
 * posts or clears a connection alarm from the setup callback, and reports readiness.
 */
using MassTransit;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using Ninject;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Server.Messaging.Helpers;
using System;
using System.Configuration;
using System.Threading;

namespace jaltaRen.Services.EnterpriseServer
{
	public class Bootstrap
	{
		public Bootstrap()
		{
			mKernel = new StandardKernel();

			mKernel.Bind<IServiceBus>().To<ServiceBusHolder>().InSingletonScope();

			mKernel.Bind<ILazyElasticClient>().To<LazyElasticClient>().InSingletonScope();

			mKernel.Bind<EnterpriseServer>().ToSelf().InSingletonScope();

			EnterpriseServer = mKernel.Get<EnterpriseServer>();
			EnterpriseServer.SetupLogging();

			// Connect to Elastic search here
			mKernel.Get<ILazyElasticClient>().ConnectAsync();
		}

		/// <summary>
		/// Mutate TheServiceBus into place
		/// </summary>
		public bool SetUpMassTransit(int timeOut)
		{
			var serviceBus = mKernel.Get<IServiceBus>();
			var cancellationTokenSource = new CancellationTokenSource();

			// The cast holds because IServiceBus is bound to the singleton ServiceBusHolder, so
			// the instance set up here is the one every other resolver gets.
			ServiceBusResolver.SetupServiceBus(
				(ServiceBusHolder)serviceBus,
				ConfigurationManager.AppSettings["MassTransitEndpoint"],
				jaltaRen.BAL.Settings.Common.ComputerName,
				new object[] { EnterpriseServer.MCCRouterProxy, EnterpriseServer.IVRRouterProxy },
				success =>
				{
					MassTransitReady = success;
					if (success)
					{
						try
						{
							AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.UnableToConnectToMassTransit, string.Empty, false);
						}
						catch (Exception exc)
						{
							Logger.Log(exc);
						}
					}
					else
					{
						try
						{
							AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.UnableToConnectToMassTransit, string.Empty,
								true, string.Format("MachineName: [{0}] ProcessName: [{1}]", Environment.MachineName,
											 ProcessInfoHelper.CurrentProcessName));
						}
						catch (Exception exc)
						{
							Logger.Log(exc);
						}
					}
				},
				cancellationTokenSource).Wait(timeOut);

			// Wait returns once setup finishes or after timeOut milliseconds, and then the token
			// is cancelled; the value returned below is true only if the callback has already
			// reported success.
			cancellationTokenSource.Cancel();

			return MassTransitReady;
		}

		public volatile bool MassTransitReady;
		private readonly IKernel mKernel;
		public EnterpriseServer EnterpriseServer { get; private set; }
	}
}
