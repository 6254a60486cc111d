/*
 * Authenticates with the config service through the provider manager and keeps the logout callback
 * that the service hands back. Register starts Authenticate, blocks for a configurable number of
 * milliseconds and reports success as a bool. Unregister runs the stored logout only if an earlier
 * authentication finished, and waits at most five seconds for it.
 */
using jaltaRen.Application.Data;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;

namespace jaltaRen.MCCWA.App_Start
{
	internal class ConfigLoader
	{
		private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);
		/// <summary>
		/// Fallback wait in milliseconds, used when the AuthenticationTimeout app setting is
		/// missing or is not an integer.
		/// </summary>
		private const int mAuthenticationTimeout = 60000; //60 seconds

		private readonly IProviderManager mProviderManager;
		/// <summary>
		/// Set only by a finished Authenticate continuation; null means there is nothing to log
		/// out.
		/// </summary>
		private Func<Task> mLogoutFunc;

		public ConfigLoader(IProviderManager providerManager)
		{
			if (providerManager == null)
			{
				throw new ArgumentNullException("providerManager");
			}
			mProviderManager = providerManager;
		}

		public bool Register(CancellationToken cancelToken)
		{
			try
			{
				Logger.Log(this, Level.Info, "Authenticating with the Config Service...");

				int timeout;
				if (!int.TryParse(ConfigurationManager.AppSettings["AuthenticationTimeout"], out timeout))
				{
					timeout = mAuthenticationTimeout;
				}
				// A false return means the timeout elapsed: a warning is logged and false
				// returned, but the authentication task keeps running. A failure inside the task
				// arrives as AggregateException, and cancellation of the token as
				// OperationCanceledException.
				if (Authenticate(cancelToken).Wait(timeout, cancelToken))
				{
					Logger.Log(this, Level.Info, "Authenticated with the Config Service!");
					return true;
				}
				Logger.Log(this, Level.Warn, "Failed to authenticate with the Config Service...");
			}
			catch (OperationCanceledException)
			{
				Logger.Log(this, Level.Info, "Registration to Config Service cancelled.");
			}
			catch (AggregateException ex)
			{
				Logger.Log(this, Level.Warn, "Failed to authenticate with the Config Service: {0}", ex.GetBaseException().Message);
			}
			return false;
		}

		public void Unregister()
		{
			if (mLogoutFunc != null && !mLogoutFunc().Wait(LogoutTimeout))
			{
				Logger.Log(this, Level.Warn, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
			}
		}

		private Task Authenticate(CancellationToken cancelToken)
		{
			// Cleared first so that a failed or timed-out attempt keeps no logout callback from an
			// earlier one.
			mLogoutFunc = null;
			return mProviderManager.InitializeForService(SynchronizationContext.Current).ContinueWith(task =>
			{
				// Unwrap flattens the nested task and Result blocks until the token arrives. Any
				// failure is rethrown into the task that Register waits on.
				var token = task.Unwrap().Result;
				mLogoutFunc = token.Logout;
			}, cancelToken);
		}
	}
}
