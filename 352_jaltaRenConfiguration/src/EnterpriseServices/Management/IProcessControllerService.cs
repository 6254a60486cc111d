using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{

	#region service contract: IProcessControllerService
	//********************************************************************* 
	// service contract: IProcessControllerService
	//********************************************************************* 
	/// <summary>
	/// WCF service contract for ProcessController
	/// </summary>
	[ServiceContract()]
	public interface IProcessControllerService
	{
		#region Start operation

		/// <summary>
		/// Start processes
		/// </summary>
		/// <param name="request">Start request</param>
		/// <returns>Start response</returns>


		[OperationContract()]
		Messages.StartResponse Start(Messages.StartRequest request);

		#endregion

		#region Stop operation

		/// <summary>
		/// Stop processes
		/// </summary>
		/// <param name="request">Stop request</param>
		/// <returns>Stop response</returns>

		[OperationContract()]
		Messages.StopResponse Stop(Messages.StopRequest request);

		#endregion


		#region Restart operation

		/// <summary>
		/// Restart processes
		/// </summary>
		/// <param name="request">Restart request</param>
		/// <returns>Restart response</returns>

		[OperationContract()]
		Messages.RestartResponse Restart(Messages.RestartRequest request);

		#endregion

		#region GetProcesses operation

		/// <summary>
		/// Get process statuses
		/// </summary>
		/// <param name="request">Process status request</param>
		/// <returns>Process statuses</returns>

		[OperationContract()]
		Messages.GetProcessesResponse GetProcesses(Messages.GetProcessesRequest request);

		#endregion
	}

	#endregion

}
