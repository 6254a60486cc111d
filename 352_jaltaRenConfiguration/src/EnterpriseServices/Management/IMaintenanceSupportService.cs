using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
	#region service contract: IMaintenanceSupportService
	//********************************************************************* 
	// service contract: IMaintenanceSupportService
	//********************************************************************* 
	/// <summary>
	/// WCF service contract for MaintenanceSupport
	/// </summary>
	[ServiceContract()]
	public interface IMaintenanceSupportService
	{
		#region CreateSupportPackage operation

		/// <summary>
		/// Create a support package
		/// </summary>
		/// <param name="request">Create support package request</param>
		/// <returns>Support package result</returns>

		[OperationContract()]
		Messages.CreateSupportPackageResponse CreateSupportPackage(Messages.CreateSupportPackageRequest request);

		#endregion

		#region GetServerInfo operation

		/// <summary>
		/// Get server information
		/// </summary>
		/// <param name="request">Server properties request</param>
		/// <returns>Server information</returns>

		[OperationContract()]
		Messages.GetServerInfoResponse GetServerInfo(Messages.GetServerInfoRequest request);

		#endregion
	
		#region GetApplicationLogFiles operation

		/// <summary>
		/// Get application log files
		/// </summary>
		/// <param name="request">Application log file request</param>
		/// <returns>Application log files</returns>

		[OperationContract()]
		Messages.GetApplicationLogFilesResponse GetApplicationLogFiles(Messages.GetApplicationLogFilesRequest request);

		#endregion

		#region RunMaintenance operation

		/// <summary>
		/// Run maintenance
		/// </summary>
		/// <param name="request">Maintenance server to run now</param>
		/// <returns>Result of running maintenance</returns>

		[OperationContract()]
		Messages.RunMaintenanceResponse RunMaintenance(Messages.RunMaintenanceRequest request);

		#endregion
	
		#region ScheduleMaintenance operation

		/// <summary>
		/// Schedule maintenance
		/// </summary>
		/// <param name="request">Maintenance scheduling request</param>
		/// <returns>Maintenance server to schedule</returns>

		[OperationContract()]
		Messages.ScheduleMaintenanceResponse ScheduleMaintenance(Messages.ScheduleMaintenanceRequest request);

		#endregion
	}

	#endregion
}
