using System.Threading;
using MassTransit;
using Ninject;
using Elderix.Routing.Common;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using Storage.Auditors;
using Storage.Auditors.CaseAuditor;
using Storage.Auditors.EmailAuditor;
using Storage.Auditors.OpenMediaAuditor;
using Storage.EmailService;
using Storage.Mailer;
using Storage.Models;

namespace Storage.Services
{
	/// <summary>
	/// Builds the storage service's kernel (service bus, configuration and search) and starts the
	/// e-mail service, the Mailer, the real-time property updater and the auditors; Stop stops them again.
	/// </summary>
	public class ServiceStarter
	{
		private readonly CancellationTokenSource mTokenSource = new CancellationTokenSource();
		private IAuditor[] mAuditors = new IAuditor[0];
		private IEmailService mEmailService;
		private IMailer mMailer;

		public void Start()
		{
			try
			{
				Logger.Log( Level.Info, "Starting the storage services..." );
				var kernel = CreateKernel();

				mEmailService = kernel.Get<IEmailService>();
				mEmailService.Start();
				mMailer = kernel.Get<IMailer>();
				mMailer.Start();
				kernel.Get<IRealTimePropertyUpdater>().Start();
				mAuditors = new IAuditor[] { kernel.Get<ICaseAuditor>(), kernel.Get<IEmailAuditor>(), kernel.Get<IOpenMediaAuditor>() };
				foreach ( var auditor in mAuditors )
					auditor.Start();

				Logger.Log( Level.Info, "The storage services are started." );
			}
			catch ( System.Exception ex )
			{
				Logger.Log( Level.Alert, "Unable to start the storage services: {0}", ex );
			}
		}

		public void Stop()
		{
			Logger.Log( Level.Info, "Stopping the storage services..." );
			mTokenSource.Cancel();
			foreach ( var auditor in mAuditors )
				auditor.Stop();
			mMailer?.Stop();
			mEmailService?.Stop();
		}

		private IKernel CreateKernel()
		{
			var kernel = new StandardKernel();
			kernel.Load( new MassTransitModule() );
			kernel.Bind<IHelper>().To<HelperCommon>().InSingletonScope();
			kernel.Bind<IProviderManager>().ToMethod( c => new ProviderManager() ).InSingletonScope();
			kernel.Bind<IConfigProvider>().To<ConfigProvider>().InSingletonScope().WithConstructorArgument( "cancelToken", mTokenSource.Token );

			// The search index is reached through the lazy client, which connects in the background.
			kernel.Bind<ILazyElasticClient>().To<LazyElasticClient>().InSingletonScope();
			kernel.Get<ILazyElasticClient>().ConnectAsync( mTokenSource.Token );
			kernel.Bind<ICaseIndexController>().To<CaseIndexController>().InSingletonScope();
			kernel.Bind<ISearch>().To<ElasticsearchProxy>().InSingletonScope();

			kernel.Bind<ICaseAuditor>().To<CaseAuditor>().InSingletonScope();

			kernel.Bind<IObservableEntityCache>().ToMethod( c => ObservableEntityCache.Create() ).InSingletonScope();
			kernel.Bind<IAlarmProvider>().To<AlarmProvider>().InSingletonScope();
			kernel.Bind<IMessageIndexController>().To<MessageIndexController>().InSingletonScope();
			kernel.Bind<IEmail>().To<RebexEmail>();
			kernel.Bind<IStore>().To<Store>().InSingletonScope();
			kernel.Bind<IEmailServiceConfiguration>().To<EmailServiceConfiguration>().InSingletonScope();
			kernel.Bind<IEmailService>().To<EmailService.EmailService>().InSingletonScope();
			kernel.Bind<IMailer>().To<Mailer.Mailer>().InSingletonScope();
			kernel.Bind<IEmailAuditor>().To<Auditors.EmailAuditor.EmailAuditor>().InSingletonScope();
			kernel.Bind<IRealTimePropertyUpdater>().To<RealTimePropertyUpdater>().InSingletonScope();
			kernel.Bind<IOpenMediaAuditor>().To<Auditors.OpenMediaAuditor.OpenMediaAuditor>().InSingletonScope();
			return kernel;
		}
	}
}
