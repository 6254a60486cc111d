namespace jaltaRen.Application.Data
{
	using Application.Data.Configuration;
	using Application.Data.Properties;
	using Application.Data.RealTime;
	using Application.Data.RealTime.Commands;
	using Application.Data.RealTime.Statistics;
	using Framework.Common.HttpClient;
	using Framework.Common.TimeServices;
	using jaltaRen.Configuration.EnterpriseServices.Client;
	using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
	using System;
	using System.Reactive.Linq;
	using System.Threading;
	using TimeProvider = jaltaRen.Framework.Common.TimeServices.TimeProvider;

	/// <summary>
	/// Port over of ApiFactory in Manager.
	/// </summary>
	public class ApiFactory : IApiFactory
	{
		#region Fields

		private readonly Func<IEnterpriseConfigServiceClient> mEnterpriseConfigServiceFactory;

		private readonly Func<IRealTimeClient> mRealTimeClientFactory;

		private IRealTimeClient mRealTimeClient;

		/// <summary>
		/// Mins suffix.
		/// </summary>
		public const string MinsSuffix = "_MINS";

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApiFactory"/> class.
		/// </summary>
		public ApiFactory()
			: this(() => ServiceFactory.Configuration.CreateEnterpriseConfigService(), RealTimeFactory.GetRealtimeClient)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApiFactory"/> class.
		/// </summary>
		/// <param name="enterpriseConfigServiceFactory">The enterprise config service factory.</param>
		/// <param name="realTimeClientFactory">The real time client factory.</param>
		public ApiFactory(Func<IEnterpriseConfigServiceClient> enterpriseConfigServiceFactory, Func<IRealTimeClient> realTimeClientFactory)
		{
			mEnterpriseConfigServiceFactory = enterpriseConfigServiceFactory;
			mRealTimeClientFactory = realTimeClientFactory;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Creates EnterpriseConfigService.
		/// </summary>
		/// <returns></returns>
		public IEnterpriseConfigServiceClient CreateEnterpriseConfigService()
		{
			// Every call invokes the factory, so each caller gets whatever instance the factory
			// returns; nothing is cached here, unlike the real-time client.
			return mEnterpriseConfigServiceFactory();
		}

		/// <summary>
		/// Creates ConfigProvider.
		/// </summary>
		/// <returns></returns>
		public IConfigurationProvider CreateConfigProvider(SynchronizationContext context)
		{
			return new ConfigProvider(CreateEnterpriseConfigService(), context);
		}

		/// <summary>
		/// Creates MonitorManager
		/// </summary>
		/// <returns></returns>
		public IMonitorManager CreateMonitorManager(IConfigurationProvider configProvider, SynchronizationContext context)
		{
			// Each call reads the application data again from the given provider; callers are
			// expected to pass the same configuration provider they cached.
			return new MonitorManager(configProvider.GetApplicationData(), GetRealTimeClient(), context);
		}

		/// <summary>
		/// Creates RealTimeStateProvider.
		/// </summary>
		/// <returns></returns>
		public IRealTimeStateProvider CreateRealTimeStateProvider(IConfigurationProvider configProvider, IMonitorManager monitorManager, SynchronizationContext internalContext, SynchronizationContext marshallingContext)
		{
			return new RealTimeStateProvider(configProvider.GetApplicationData(), monitorManager, internalContext, marshallingContext);
		}

		/// <summary>
		/// Create CommandController.
		/// </summary>
		/// <returns></returns>
		public ICommandController CreateCommandController(IConfigurationProvider configProvider, bool useSsl, SynchronizationContext context)
		{
			IRealTimeClient realTimeClient = GetRealTimeClient();

            // The cast yields null when the client is not a RealTimeClientWrapper, so a test
            // double passed to the constructor reaches DeviceControlWrapper as null.
            RealTimeClientWrapper realTimeClientWrapper = realTimeClient as RealTimeClientWrapper;

            return new CommandController(
				new DeviceControlWrapper(realTimeClientWrapper),
				realTimeClient,
				configProvider.GetApplicationData(),
				new HttpPost(),
				Observable.Interval(Settings.Default.CommandTimeOutInterval).Select(ticks => DateTime.Now),
				() => Authentication.Instance.CurrentIdentity,
				useSsl,
				context);
		}

		/// <summary>
		/// Gets and, if necessary, creates RealTimeClient.
		/// </summary>
		/// <returns></returns>
		public IRealTimeClient GetRealTimeClient()
		{
			// The real-time client is created once on first use and then shared by every provider
			// built here, so the monitor manager, updater, command controller and time provider
			// all observe the same connection. The lazy check is not locked, so two threads racing
			// on first use could each call the factory.
			return mRealTimeClient ?? (mRealTimeClient = mRealTimeClientFactory());
		}

		/// <summary>
		/// Create RealTimeStatusUpdater.
		/// </summary>
		/// <returns></returns>
		public IRealTimeStateUpdater CreateRealTimeStateUpdater(IConfigurationProvider configProvider, SynchronizationContext context)
		{
			// MinsSuffix is handed to the updater as the suffix it works with; changing the
			// constant changes what the updater sees.
			return new RealTimeStateUpdater(GetRealTimeClient(), configProvider.GetApplicationData(), MinsSuffix, Settings.Default.ProcessAbandonedConversations, context);
		}

		/// <summary>
		/// Create MediaServerTimeProvider.
		/// </summary>
		/// <returns></returns>
		public IMediaServerTimeProvider CreateMediaServerTimeProvider(IConfigurationProvider configProvider)
		{
			return new MediaServerTimeProvider(GetRealTimeClient(), new TimeProvider(), configProvider);
		}

		/// <summary>
		/// Create ConcurrentAgentsProvider.
		/// </summary>
		/// <returns></returns>
		public IConcurrentAgentsProvider CreateConcurrentAgentsProvider()
		{
			return new ConcurrentAgentsProvider(GetRealTimeClient());
		}

		#endregion Methods
	}
}
