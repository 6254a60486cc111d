namespace jaltaRen.Application.Data
{
    using jaltaRen.Application.Data.Configuration;
    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.Application.Data.RealTime.Commands;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Threading;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.RTClient;
    using System;
    using System.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using System.Threading.Tasks;
    using Settings = jaltaRen.BAL.Settings;

    /// <summary>
    /// Main class of TalvaVio.Application.Data library.
    /// ProviderManager provides access to MonitorManager and RealTimeManager which actually subscribe to
    /// the state changes in TConnectManager. All calls to application data acquisition (observation of state,
    /// commands) require an instance of ProviderManager object
    /// which can be constructed (with an instance of SynchronizationContext object)
    /// by calling GetInstance method in the IoC container.
    /// </summary>
    public class ProviderManager : IProviderManager
    {
        #region Fields

        private readonly IApiFactory mApiFactory;

        private readonly Subject<ConnectedEventArgs> mConnectedObservable;

        private readonly Subject<DisconnectedEventArgs> mDisconnectedObservable;

        private IRealTimeStateProvider mRealTimeStateProvider;

        private IConcurrentAgentsProvider mConcurrentAgentsProvider;

        private IConfigurationProvider mConfigProvider;

        private IRealTimeStateUpdater mRealTimeStateUpdater;

        private IMonitorManager mMonitorManager;

        private SynchronizationContext mMarshallingContext;

        private ICommandController mCommandController;

        private bool mInitialized;

        private IMediaServerTimeProvider mMediaServerTimeProvider;

        private bool mHandledLogin;

        private SynchronizationContext mInternalContext;

        #endregion Fields

        #region Constructors

        public ProviderManager()
            : this(new ApiFactory())
        {
        }

        public ProviderManager(IApiFactory apiFactory)
        {
            mApiFactory = apiFactory;

            mHandledLogin = false;

            mConnectedObservable = new Subject<ConnectedEventArgs>();

            mDisconnectedObservable = new Subject<DisconnectedEventArgs>();
        }

        #endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether a secure connection to TConnect is made.
		/// </summary>
		/// <value>
		/// <c>true</c> if [use SSL]; otherwise, <c>false</c>.
		/// </value>
		public bool UseSsl
		{
			get;
			set;
		}

		/// <summary>
		/// Determines whether connected to the realtime server.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
		/// </value>
		public bool IsConnected
		{
			get { return GetRealTimeClient().IsLoggedIn(); }
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Realtimes the state provider.
		/// </summary>
		/// <returns></returns>
		public IRealTimeStateProvider GetRealTimeStateProvider()
		{
			return mRealTimeStateProvider ?? (mRealTimeStateProvider = mApiFactory.CreateRealTimeStateProvider(GetConfigProvider(), GetMonitorManager(), mInternalContext, mMarshallingContext));
		}

		/// <summary>
		/// Configurations the provider.
		/// </summary>
		/// <returns></returns>
		public IConfigurationProvider GetConfigProvider()
		{
			return mConfigProvider ?? (mConfigProvider = mApiFactory.CreateConfigProvider(mInternalContext));
		}

		/// <summary>
		/// Realtimes the state updater.
		/// </summary>
		/// <returns></returns>
		public IRealTimeStateUpdater GetRealTimeStateUpdater()
		{
			return mRealTimeStateUpdater ?? (mRealTimeStateUpdater = mApiFactory.CreateRealTimeStateUpdater(GetConfigProvider(), mInternalContext));
		}

		/// <summary>
		/// Monitors the manager.
		/// </summary>
		/// <returns></returns>
		public IMonitorManager GetMonitorManager()
		{
			return mMonitorManager ?? (mMonitorManager = mApiFactory.CreateMonitorManager(GetConfigProvider(), mInternalContext));
		}

		/// <summary>
		/// Gets the command controller.
		/// </summary>
		/// <returns></returns>
		public ICommandController GetCommandController()
		{
			return mCommandController ?? (mCommandController = mApiFactory.CreateCommandController(GetConfigProvider(), UseSsl, mInternalContext));
		}

		/// <summary>
		/// Initializes and Logins the current ClientContext/Unproxied process.
		/// </summary>
		/// <param name="marshallingContext">Synchronization Context which informs about marshalling thread.</param>
		/// <returns>
		/// Task outcome containing SrvrLoginAckEventArgs
		/// </returns>
		public Task<Task<AuthenticationToken>> InitializeForService(SynchronizationContext marshallingContext = null)
		{
			mHandledLogin = true;

			//
			// This could cause a jump to the central(yoursite) server
			//
			ClientContext.ForceLocalToCachedYourSite();

			//
			// in case e-mail or normal log in, doing a bootstrap
			//
			AuthenticationService.LoginProcess(Settings.Common.EnterpriseIPAddress, true, null, null);

			return LoginService(marshallingContext, null, null);
		}

		/// <summary>
		/// Initializes and Logins the current ClientContext/Unproxied process with Enterprise. App.Configuration.DataProvider class.
		/// </summary>
		/// <param name="marshallingContext">Synchronization Context which informs about marshalling thread.</param>
		/// <returns>
		/// Task outcome containing SrvrLoginAckEventArgs
		/// </returns>
		public async Task<Task<AuthenticationToken>> InitializeForService(string clientId, string clientSecret, SynchronizationContext marshallingContext = null)
		{
			mHandledLogin = true;

			//
			// This could cause a jump to the central(yoursite) server
			//
			ClientContext.ForceLocalToCachedYourSite();

			//
			// in case e-mail or normal log in, doing a bootstrap
			//
			AuthenticationService.LoginProcess(Settings.Common.EnterpriseIPAddress, true, clientId, clientSecret);

			var tokenValue = await LoginService(marshallingContext, clientId, clientSecret);
			return tokenValue;
		}

		public Task<SrvrLoginAckEventArgs> Initialize(RTStream.ClientType clientType, bool useSsl, SynchronizationContext marshallingContext = null, SynchronizationContext internalContext = null)
		{
			Logger.Log(this, Level.Debug, "Initializing ProviderManager...");

			mMarshallingContext = CreateSynchronizationContext(marshallingContext, "ProviderManager marshalling context");

			mInternalContext = CreateSynchronizationContext(internalContext, "ProviderManager internal context");
			Logger.Log(this, Level.Info, "Fetching configuration...");
			// Configuration is fetched first because every provider created below reads its
			// application data from the configuration provider.
			ClientContext.ForceLocalToDataSets(GetConfigProvider().GetApplicationData());

			Logger.Log(this, Level.Info, "Creating monitor manager...");
			GetMonitorManager();

			Logger.Log(this, Level.Info, "Creating real time updater...");
			GetRealTimeStateUpdater();

			Logger.Log(this, Level.Info, "Creating media time provider...");
			// The time provider is published through a static, so only one initialized manager at
			// a time can own it; Dispose resets it to null.
			StateTimeExtension.TimeProvider = GetMediaServerTimeProvider();

			Logger.Log(this, Level.Info, "Creating concurrent agents provider...");
			GetConcurrentAgentsProvider();

			IRealTimeClient client = GetRealTimeClient();
			// These handlers are attached before the connect task starts so the first LoggedIn is
			// not missed.
			client.LoggedIn += OnRealTimeConnect;
			client.Disconnected += OnRealTimeDisconnect;

			mInitialized = true;

			Logger.Log(this, Level.Debug, "ProviderManager initialization complete.");

			// Most of the operations we are performing are independent of which thread connects to the realtime. All operations
			// are marshalled back to the calling thread, apart from commands, and realtime connect called here. Our object model
			// is not thread safe, particularly the factory object. Ideally we could marshal all these calls back to the calling
			// thread, currently MFC does not marshal the realtime so this is not possible. The current connection is performed
			// on a threadpool thread, this could be changed to be made on a dedicated thread (more resource intensive) but is
			// application specific. Manager does something similar, dispatching connections onto a dedicated thread using the
			// .net resource manager.
			return Task.Factory.StartNew(
				() =>
				{
					Logger.Log(this, Level.Info, "Connecting to realtime...");

					Identity identity = AuthenticationService.CurrentIdentity;

					client.ClientType = clientType;
					// Command clients log in with an empty user name; other client types use the
					// authenticated identity's name.
					client.UserName = client.ClientType == RTStream.ClientType.ServiceLogin ? string.Empty : identity.Name;

					ManualResetEventSlim waitHandle = new ManualResetEventSlim();

					SrvrLoginAckEventArgs receivedArgs = null;

					// This handler is added on every Initialize and removed once the wait ends, and it
					// captures this call's wait handle.
					Action<SrvrLoginAckEventArgs> loggedInHandler = (SrvrLoginAckEventArgs args) =>
					{
						receivedArgs = args;

						waitHandle.Set();
					};
					client.LoggedIn += loggedInHandler.Invoke;

					client.Open(identity.RealTimeIPAddress, identity.RealTimePort);

					// Blocks the thread-pool thread with no timeout until LoggedIn fires; if the
					// server never acknowledges, the task never completes.
					waitHandle.Wait();
					client.LoggedIn -= loggedInHandler.Invoke;

					if (client.IsLoggedIn())
					{
						Logger.Log(this, Level.Info, "Connected to realtime.");

						// UseSsl is set before the command controller is created because the
						// controller reads it only when it is first built.
						UseSsl = useSsl;

						Logger.Log(this, Level.Info, "Creating command controller...");

						GetCommandController();
					}
					else
					{
						// A null acknowledgement is logged as LtFalse so the status always has a
						// value.
						Logger.Log(this, Level.Error, "Realtime connect failed with status {0}", receivedArgs == null ? RTStream.RTServerReturnCode.Failure : receivedArgs.RC);
					}

					return receivedArgs;
				}).TraceErrors();
		}

		public IDisposable Subscribe(IObserver<ConnectedEventArgs> observer)
		{
			return mConnectedObservable.Subscribe(observer);
		}

		public IDisposable Subscribe(IObserver<DisconnectedEventArgs> observer)
		{
			return mDisconnectedObservable.Subscribe(observer);
		}

		public void Dispose()
		{
			if (mInitialized)
			{
				// The subjects are disposed before the client is closed, so disconnect
				// notifications raised by Close are not forwarded.
				mConnectedObservable.Dispose();
				mDisconnectedObservable.Dispose();

				IRealTimeClient client = GetRealTimeClient();
				client.LoggedIn -= OnRealTimeConnect;
				client.Disconnected -= OnRealTimeDisconnect;
				client.Close();

				DisposeObject(mCommandController);
				DisposeObject(mConfigProvider);
				StateTimeExtension.TimeProvider = null;
				DisposeObject(mMediaServerTimeProvider);

				// Only logins started by InitializeForService are logged out here; callers of
				// Initialize alone keep their authentication.
				if (mHandledLogin)
				{
					Authentication.Instance.Logout();

					mHandledLogin = false;
				}
				mInitialized = false;
			}
		}

		public IMediaServerTimeProvider GetMediaServerTimeProvider()
		{
			return mMediaServerTimeProvider ?? (mMediaServerTimeProvider = mApiFactory.CreateMediaServerTimeProvider(GetConfigProvider()));
		}

		public IConcurrentAgentsProvider GetConcurrentAgentsProvider()
		{
			return mConcurrentAgentsProvider ?? (mConcurrentAgentsProvider = mApiFactory.CreateConcurrentAgentsProvider());
		}

		private static Authentication AuthenticationService
		{
			get
			{
				return Authentication.Instance;
			}
		}

		private Task<Task<AuthenticationToken>> LoginService(SynchronizationContext marshallingContext, string clientId, string clientSecret)
		{
			return AuthenticationService.LoginProcessAsync(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, clientId, clientSecret)
				.TraceErrors()
				.ContinueWith<Task<AuthenticationToken>>(
					async (task) =>
				{
					await task;
					ClientContext.Configure(Authentication.Instance.ServerIPAddress, null);
					ClientContext.ForceLocalToYourSite(mApiFactory.CreateEnterpriseConfigService());

					LookUpManager.AutoSynchronizeChanges();
					LookUpManager.Reset();

					// Initialize runs only after the enterprise login task completes successfully.
					SrvrLoginAckEventArgs x = await Initialize(RTStream.ClientType.ServiceLogin, jaltaRen.BAL.Settings.Common.SSL, marshallingContext).TraceErrors();

					var e = x;

					return new AuthenticationToken(e, LogoutAsync);
				});
		}

		private void OnRealTimeConnect(SrvrLoginAckEventArgs srvrLoginAckEventArgs)
		{
			// Guid.Empty is appended to the node keys so one extra media-server time monitor is
			// added alongside one per configured node.
			GetConfigProvider().GetApplicationData().tblEnterpriseConfig_Node
				.Select(row => row.Pkey)
				.Concat(new[] { Guid.Empty })
				.ForEach(GetMonitorManager().AddMediaServerTimeMonitor);

			mConnectedObservable.OnNext(new ConnectedEventArgs(GetRealTimeClient().ConnectedIp));
		}

		private void OnRealTimeDisconnect(object sender, EventArgs args)
		{
			mDisconnectedObservable.OnNext(new DisconnectedEventArgs(GetRealTimeClient().ConnectedIp));
		}

		private static SynchronizationContext CreateSynchronizationContext(SynchronizationContext context, string contextName)
		{
			// With no context passed, the caller's current context is used; an ASP.NET context is
			// refused and a dedicated thread context is created instead.
			context = context ?? SynchronizationContext.Current;

			// If we are on AspNet thread we need to deny/reset it
			if (context != null && context.GetType().Name.Contains("AspNet"))
			{
				context = null;
			}

			return context ?? new DedicatedThreadSynchronizationContext(contextName);
		}

		private static async Task LogoutAsync()
		{
			await Task.Factory.StartNew(() =>
			{
				AuthenticationService.Logout();
			});
		}

		private static void DisposeObject(object aObject)
		{
			IDisposable disposable = aObject as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		private IRealTimeClient GetRealTimeClient()
		{
			return mApiFactory.GetRealTimeClient();
		}

		#endregion Methods
	}
}
