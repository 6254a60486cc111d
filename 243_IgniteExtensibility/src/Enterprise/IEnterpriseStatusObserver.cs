/*
 * Declares the callbacks for application lifecycle events: sign-in, sign-out, a pre-sign-out
 * notice, employee load and unload, and enterprise load.
 */
using Ignite.Extensibility.Services;

namespace Ignite.Extensibility.Enterprise
{
	public interface IEnterpriseStatusObserver
	{
		void OnApplicationSignedIn(object sender, IAuthenticationDetails credentials);
		void OnApplicationSignedOut(object sender, IAuthenticationDetails credentials);
		void OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant);
		void OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant);
		/// <summary>
		/// This is the only callback with no sender and no payload.
		/// </summary>
		void OnApplicationPreSignOut();
		void OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterprise);
	}
}
