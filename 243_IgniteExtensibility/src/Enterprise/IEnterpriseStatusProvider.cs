/*
 * Publishes sign-in, sign-out and employee load and unload, both as EventHandler events and
 * through registered IEnterpriseStatusObserver objects.
 */
using System;
using Ignite.Extensibility.Services;

namespace Ignite.Extensibility.Enterprise
{
	public interface IEnterpriseStatusProvider
	{
		/// <summary>
		/// With EventHandler&lt;T&gt;, subscribers get the sender and the payload, the same pair
		/// the observer's matching methods take.
		/// </summary>
		event EventHandler<IAuthenticationDetails> ApplicationSignedIn;
		event EventHandler<IAuthenticationDetails> ApplicationSignedOut;
		event EventHandler<IEmployeeAssistant> ApplicationLoadedEmployee;
		event EventHandler<IEmployeeAssistant> ApplicationUnloadedEmployee;

		void AddObserver(IEnterpriseStatusObserver observer);
		void RemoveObserver(IEnterpriseStatusObserver observer);
	}
}
