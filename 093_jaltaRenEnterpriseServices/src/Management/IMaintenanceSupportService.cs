/*
 * Declares the WCF contract for maintenance and support calls: building a support package, reading
 * server information and application log files, and running or scheduling maintenance. Each
 * operation takes one request message and returns one response message.
 */
using jaltaRen.EnterpriseServices.Management.Messages;
using System.ServiceModel;

namespace jaltaRen.EnterpriseServices.Management
{
	[ServiceContract]
	public interface IMaintenanceSupportService
	{
		[OperationContract]
		CreateSupportPackageResponse CreateSupportPackage(CreateSupportPackageRequest request);

		[OperationContract]
		GetServerInfoResponse GetServerInfo(GetServerInfoRequest request);

		[OperationContract]
		GetApplicationLogFilesResponse GetApplicationLogFiles(GetApplicationLogFilesRequest request);

		[OperationContract]
		RunMaintenanceResponse RunMaintenance(RunMaintenanceRequest request);

		[OperationContract]
		ScheduleMaintenanceResponse ScheduleMaintenance(ScheduleMaintenanceRequest request);
	}
}
