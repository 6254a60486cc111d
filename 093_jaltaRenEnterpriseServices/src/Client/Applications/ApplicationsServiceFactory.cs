using System;
using jaltaRen.Configuration.EnterpriseServices.Applications;
using Microsoft.Web.Services3;
using jaltaRen.Configuration.EnterpriseServices.Client;
//# User added imports start
//# User added imports end

namespace jaltaRen.Configuration.EnterpriseServices.Client.Applications
{
	/// <summary>
	/// Provides access to the methods of the applications services. 
	/// </summary>
	public class ApplicationsServiceFactory
	{
		#region Singleton ----------------------------------------
		
		internal static ApplicationsServiceFactory Instance
		{
			get
			{
				if (instance == null)
				{
					// Double-checked locking: the volatile field lets the unlocked check see a
					// fully built instance, and the lock keeps two threads from creating two
					// factories.
					lock(syncObject) 
					{
						if (instance == null)
							instance = new ApplicationsServiceFactory();
					}
				}

				return instance;
			}
		}

		static private volatile ApplicationsServiceFactory instance = null;
		static private object syncObject = new Object();

		#endregion
		
		#region Methods-------------------------------------

		/// <summary>
		/// CreateCCSService
		/// </summary>
		public CCSService CreateCCSService ( )
		{
			// A new client is returned on each call, so each caller gets its own event
			// subscriptions and proxy settings.
			return new CCSService();
		}

		#endregion
	}
}
