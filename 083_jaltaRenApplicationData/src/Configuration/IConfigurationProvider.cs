using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System;
using System.Collections.Generic;

namespace jaltaRen.Application.Data.Configuration;

/// <summary>
/// Provides a collection of ApplicationData objects and events raised for modification of any of the values within.
/// </summary>
public interface IConfigurationProvider
{
	/// <summary>
	/// Events are marshaled based on the SynchronizationContext passed to its creation factory class.
	/// </summary>
	event EventHandler<ReceivedEventArgs> ConfigurationDataChanged;

	/// <summary>
	/// Occurs when the a restore of the configuration has started.  
	/// The RestoreStartedEventArgs contains the file path for the restore file in effect if you want to access to replace the existing data.
	/// </summary>
	event EventHandler<RestoreStartedEventArgs> RestoreStarted;

	/// <summary>
	/// Occurs when the configuration restore has completed.
	/// The RestoreCompleteEventArgs contains a flag if the restore completed successfully.
	/// </summary>
	event EventHandler<RestoreCompleteEventArgs> RestoreComplete;

	/// <summary>
	/// Invoked within this assembly before accepting the cascade changes and after the method ReflectConfigurationChangesIntoDataSet successfully completes.
	/// </summary>
	event Action ConfigurationBeforeAcceptChanges;

	/// <summary>
	/// Event raised when Devices have been deleted from the collection of GeneralConfigData.
	/// </summary>
	event Action<IEnumerable<Guid>> DevicesDeleted;

	/// <summary>
	/// Raised with the ApplicationData before it is filtered, which gives handlers a chance to
	/// inspect or adjust the complete set first.
	/// </summary>
	event Action<ApplicationData> BeforeFilterDataSet;

	/// <summary>
	/// Collection of ApplicationData objects, one for each Headquarters.
	/// </summary>
	/// <returns></returns>
	ApplicationData GetApplicationData();

	/// <summary>
	/// Gets the Enterprise business object for the main headquarters.
	/// </summary>
	jaltaRen.Configuration.BusinessObjects.Enterprise GetEnterprise();

	/// <summary>
	/// Retrieves media servers from the collection of headquarters.
	/// </summary>
	/// <param name="whereInfos"></param>
	/// <returns></returns>
	IEnumerable<MediaServerBase> GetMediaServers(params WhereInfo[] whereInfos);

	/// <summary>
	/// Retrieves a media servers from the collection of headquarters.
	/// </summary>
	/// <remarks>
	/// Headquarters identifier is no longer required to make this call
	/// </remarks>
	/// <param name="whereInfos"></param>
	/// <returns></returns>
	MediaServerBase GetMediaServer(params WhereInfo[] whereInfos);
}
