using System.ServiceModel;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
	#region service contract: ISecurityService

	//********************************************************************* 
	// service contract: ISecurityService
	//********************************************************************* 
	/// <summary>
	/// WCF service for Security
	/// </summary>
	[ServiceContract()]
	public interface ISecurityService 
	{
		#region Login operation
		
		/// <summary>
		/// Login
		/// </summary>
		/// <param name="request">Login request</param>
		/// <returns>Login response</returns>

		[OperationContract()]
		Messages.LoginResponse Login(Messages.LoginRequest request);

		#endregion

		#region Logout operation

		/// <summary>
		/// Logout
		/// </summary>
		/// <param name="request">Logout request</param>
		/// <returns>Logout response</returns>

		[OperationContract()]
		Messages.LogoutResponse Logout(Messages.LogoutRequest request);

		#endregion

		#region GetAuthorizationData operation

		/// <summary>
		/// Get authorization data
		/// </summary>
		/// <param name="request">Get security request</param>
		/// <returns>Get security response</returns>

		[OperationContract()]
		Messages.GetAuthorizationDataResponse GetAuthorizationData(Messages.GetAuthorizationDataRequest request);

		#endregion
	}

	#endregion
}
