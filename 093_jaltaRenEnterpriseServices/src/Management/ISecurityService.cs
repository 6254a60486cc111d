/*
 * Declares the WCF contract for logging in and out, each call exchanging a single request message
 * for a single response message.
 */
using jaltaRen.EnterpriseServices.Management.Messages;
using System.ServiceModel;

namespace jaltaRen.EnterpriseServices.Management
{
	[ServiceContract]
	public interface ISecurityService
	{
		[OperationContract]
		LoginResponse Login(LoginRequest request);

		[OperationContract]
		LogoutResponse Logout(LogoutRequest request);
	}
}
