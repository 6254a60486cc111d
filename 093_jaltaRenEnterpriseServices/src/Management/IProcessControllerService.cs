/*
 * Declares the WCF contract for starting, stopping, restarting and listing processes, each call
 * exchanging one request message for one response message.
 */
using jaltaRen.EnterpriseServices.Management.Messages;
using System.ServiceModel;

namespace jaltaRen.EnterpriseServices.Management
{
	[ServiceContract]
	public interface IProcessControllerService
	{
		[OperationContract]
		StartResponse Start(StartRequest request);

		[OperationContract]
		StopResponse Stop(StopRequest request);

		[OperationContract]
		RestartResponse Restart(RestartRequest request);

		[OperationContract]
		GetProcessesResponse GetProcesses(GetProcessesRequest request);
	}
}
