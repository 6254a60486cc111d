using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace jaltaRen.Application.Data;

/// <summary>
/// Exposes the providers built during initialization and publishes connect and disconnect
/// notifications through the two observable interfaces.
/// </summary>
public interface IProviderManager : IObservable<ConnectedEventArgs>, IObservable<DisconnectedEventArgs>
{
	/// <summary>
	/// Reflects the current link to the real-time server, so callers should check it before issuing
	/// commands or adding monitors.
	/// </summary>
	bool IsConnected { get; }

	/// <summary>
	/// These getters hand back providers created by the factory; asking for one before the matching
	/// initialization has run may yield an instance that is not ready.
	/// </summary>
	IRealTimeStateProvider GetRealTimeStateProvider();
	IConfigurationProvider GetConfigProvider();
	IRealTimeStateUpdater GetRealTimeStateUpdater();
	IMediaServerTimeProvider GetMediaServerTimeProvider();
	IConcurrentAgentsProvider GetConcurrentAgentsProvider();
	IMonitorManager GetMonitorManager();
	ICommandController GetCommandController();

	/// <summary>
	/// Connects to either RTStream or MiTAI to sychronize real time events.
	/// Upon receiving SrvrLoginAck from RTClient.
	/// 
	/// If you are using MiTAI you must attach to each headquarters.
	/// </summary>
	/// <param name="clientType"></param>
	/// <param name="useSsl">Currently being used only by shared connections.</param>
	/// <param name="marshallingContext">The SynchronizationContext for sending realtime events, usually your app's UI thread.</param>
	/// <param name="internalContext">The SynchronizationContext for internal initialization events, usually null but if you want to create a different thread for this layer to do its work.</param>
	Task<RTClient.SrvrLoginAckEventArgs> Initialize(ClientType clientType, bool useSsl, SynchronizationContext? marshallingContext = null, SynchronizationContext? internalContext = null);

	/// <summary>
	/// Initialization call for a service that has not been granted authorization code.
	/// SynchronizationContext is optional and is used to raise events on the UI thread.
	/// </summary>
	/// <param name="marshallingContext">If this method is called from the UI thread this optional parameter is not required.</param>
	Task<Task<AuthenticationToken>> InitializeForService(SynchronizationContext? marshallingContext = null);   // This overload is for services that have not yet been granted authorization tokens

	/// <summary>
	/// Initialization call for a V12 service requiring both client credentials and corresponding secret code.
	/// SynchronizationContext is optional and is used to raise events on the UI thread.
	/// </summary>
	/// <param name="clientId">This is parameter received upon registering the service.</param>
	/// <param name="clientSecret">This is the secret code received upon registering the service.</param>
	/// <param name="marshallingContext">If this method is called from the UI thread this optional parameter is not required.</param>
	Task<Task<AuthenticationToken>> InitializeForService(string clientId, string clientSecret, SynchronizationContext? marshallingContext = null);
}
