using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using System.Threading;

namespace jaltaRen.Application.Data;

/// <summary>
/// Builds each data-layer component from a shared configuration provider, so CreateConfigProvider
/// has to run first and its result is passed to the other factory methods.
/// </summary>
public interface IApiFactory
{
	/// <summary>
	/// Creates the general configuration provider based on the value of the useEnterpriseConfigService setting.
	/// </summary>
	/// <param name="context">The marshalling context for configuration events.</param>
	/// <returns></returns>
	IConfigurationProvider CreateConfigProvider(SynchronizationContext context);

	/// <summary>
	/// Additional initialization for the monitor manager.
	/// </summary>
	/// <param name="configProvider"></param>
	/// <param name="context">The SynchronizationContext for publishing earlier initialization events.</param>
	IMonitorManager CreateMonitorManager(IConfigurationProvider configProvider, SynchronizationContext context);

	/// <summary>
	/// Additional initialization for the real time state provider.
	/// </summary>
	/// <param name="configProvider"></param>
	/// <param name="monitorManager"></param>
	/// <param name="internalContext">The SynchronizationContext for publishing earlier initialization events.</param>
	/// <param name="marshallingContext">The SynchronizationContext for publishing real time events.</param>
	IRealTimeStateProvider CreateRealTimeStateProvider(IConfigurationProvider configProvider, IMonitorManager monitorManager, SynchronizationContext internalContext, SynchronizationContext marshallingContext);

	/// <summary>
	/// Additional initialization for the command controller.
	/// </summary>
	/// <param name="configProvider"></param>
	/// <param name="useSsl">Used when RTStream attempts to connect layer over a shared connection.</param>
	/// <param name="context">The SynchronizationContext for publishing earlier initialization events.</param>
	ICommandController CreateCommandController(IConfigurationProvider configProvider, bool useSsl, SynchronizationContext context);

	/// <summary>
	/// Creates the real time client if it wasn't already created.
	/// </summary>
	/// <returns></returns>
	IRealTimeClient GetRealTimeClient();

	/// <summary>
	/// Creates the required consumers and supporting classes to send real time state updates to the enterprise config service.
	/// </summary>
	/// <param name="configProvider"></param>
	/// <param name="context">The SynchronizationContext for publishing earlier initialization events.</param>
	/// <returns></returns>
	IRealTimeStateUpdater CreateRealTimeStateUpdater(IConfigurationProvider configProvider, SynchronizationContext context);

	/// <summary>
	/// Creates the provider responsible for server time change events.
	/// </summary>
	/// <param name="configProvider"></param>
	/// <returns></returns>
	IMediaServerTimeProvider CreateMediaServerTimeProvider(IConfigurationProvider configProvider);

	/// <summary>
	/// Creates the provider responsible for concurrent agents change events.
	/// </summary>
	/// <returns></returns>
	IConcurrentAgentsProvider CreateConcurrentAgentsProvider();

	/// <summary>
	/// EnterpriseConfigServiceClient connection
	/// </summary>
	/// <returns></returns>
	IEnterpriseConfigServiceClient CreateEnterpriseConfigService();

}
