using System.Threading;
using MassTransit;
using Ninject;
using jaltaRen.Application.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using Storage.Auditors;
using Storage.Auditors.CaseAuditor;

namespace Storage.Services
{
	/// <summary>
	/// Builds the storage service's kernel (service bus, configuration and search) and starts the
	/// auditors; Stop stops them again.
	/// </summary>
	public class ServiceStarter
	{
		private readonly CancellationTokenSource mTokenSource = new CancellationTokenSource();
		private IAuditor[] mAuditors = new IAuditor[0];

		public void Start()
		{
			try
			{
				Logger.Log( Level.Info, "Starting the storage services..." );
				var kernel = CreateKernel();

				mAuditors = new IAuditor[] { kernel.Get<ICaseAuditor>() };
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
			return kernel;
		}
	}
}
