/*
 * Keeps a background check of whether the RenvoVik service is ready and exposes the latest answer
 * through IsRenvoVikAvailable. Start creates the proxy and launches one long-running loop task,
 * and Stop clears the loop flag and signals the shared reset event so a pending wait ends at once.
 * Each round waits a heartbeat interval chosen from the previous result. On a remote server it
 * first pings the enterprise address, and only if that succeeds, or when not remote, it queries
 * the proxy's "status" endpoint. The flag is cleared on a failed ping, a not-ready status, or loop
 * exit.
 */
using Elderix.Routing.Common.Interfaces;
using Newtonsoft.Json.Linq;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Elderix.Routing.Common.Diagnostics
{
	public class RenvoVikDiagnostics : IRenvoVikDiagnostics
	{
		private RenvoVikProxy mRenvoVikProxy;
		private bool mIsRemoteServer;
		private bool mKeepCheckingAvailability = true;
		/// <summary>
		/// Starts unsignaled, so each wait normally runs to its timeout; only Stop signals it to
		/// cut the wait short.
		/// </summary>
		private readonly System.Threading.AutoResetEvent mResetEvent = new System.Threading.AutoResetEvent(false);

		public RenvoVikDiagnostics()
		{
			IsRenvoVikAvailable = false;
		}

		public RenvoVikProxy Proxy => mRenvoVikProxy;

		public void Start()
		{
			// A non-null proxy means a loop is already running, so repeated Start calls do not
			// launch a second loop.
			if (mRenvoVikProxy == null)
			{
				mRenvoVikProxy = new RenvoVikProxy();
				// Read once per Start, so it decides for the whole life of this loop whether pings
				// are attempted.
				mIsRemoteServer = RemoteServer.Installed;
				mKeepCheckingAvailability = true;

				Task.Factory.StartNew(CheckRenvoVikAvailability, TaskCreationOptions.LongRunning);
				Logger.Log(Level.Info, "Started RenvoVikDiagnostics");
			}
		}

		public void Stop()
		{
			mKeepCheckingAvailability = false;
			mResetEvent.Set();
			mRenvoVikProxy = null;
			Logger.Log(Level.Info, "Stopped RenvoVikDiagnostics");
		}
		
		public bool IsRenvoVikAvailable { get; set; }

		private void CheckRenvoVikAvailability()
		{
			while (mKeepCheckingAvailability)
			{
				// While available it waits the normal heartbeat (fallback 5 s); otherwise it waits
				// the after-no-response interval (fallback 2 s).
				mResetEvent.WaitOne(IsRenvoVikAvailable ? GetInterval() : GetIntervalAfterNoPreviousResponse());

				// Checked again after waking because Stop may have signaled the event, and no
				// probe should run then.
				if (mKeepCheckingAvailability)
				{
					if (mIsRemoteServer && !CanPingServer())
					{
						IsRenvoVikAvailable = false;
					}
					else
					{
						// Fire-and-forget: the loop does not wait, so the flag is set whenever the
						// status call completes while checking is still active, possibly after the
						// next wait has begun.
						// IsRenvoVikReady catches its own exceptions, so t.Result yields the bool
						// rather than faulting.
						IsRenvoVikReady().ContinueWith(t => { if (mKeepCheckingAvailability) IsRenvoVikAvailable = t.Result; });
					}
				}
			}

			// Leaves the flag false once the loop ends, so a stopped instance never reports
			// availability.
			IsRenvoVikAvailable = false;
		}

		private static System.TimeSpan GetIntervalAfterNoPreviousResponse()
		{
			System.TimeSpan interval = Properties.Settings.Default.RenvoVikHeartbeatIntervalAfterNoPreviousResponse;
			// Intervals under one second are rejected; for example, a configured 500 ms is logged
			// and replaced by 2 s.
			if (interval < System.TimeSpan.FromSeconds(1))
			{
				Logger.Log(Level.Error, "RenvoVikHeartbeatIntervalAfterNoPreviousResponse setting was incorrect (interval too small: {0}), it was reset to 2 seconds", interval);
				interval = System.TimeSpan.FromSeconds(2);
			}

			return interval;
		}

		private static System.TimeSpan GetInterval()
		{
			System.TimeSpan interval = Properties.Settings.Default.RenvoVikHeartbeatInterval;
			if (interval < System.TimeSpan.FromSeconds(1))
			{
				Logger.Log(Level.Error, "RenvoVikHeartbeatInterval setting was incorrect (interval too small: {0}), it was reset to 5 seconds", interval);
				interval = System.TimeSpan.FromSeconds(5);
			}

			return interval;
		}

		private static bool CanPingServer()
		{
			string serverIpAddress = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
			Ping ping = null;
			try
			{
				ping = new Ping();
				byte[] buffer = System.Text.Encoding.ASCII.GetBytes("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");

				Logger.Log(Level.Debug, "Pinging enterprise server at {0}", serverIpAddress);
				// Uses a 500 ms timeout and a fixed ASCII payload sent with DontFragment, so a
				// slow reply counts as failure.
				PingReply pingReply = ping.Send(serverIpAddress, 500, buffer, new PingOptions { DontFragment = true });
				if (pingReply != null && pingReply.Status == IPStatus.Success)
				{
					Logger.Log(Level.Debug, "Pinging of enterprise server successful");
					return true;
				}

				Logger.Log(Level.Error, "Cannot ping server at {0}. Ping status: {1}", serverIpAddress, pingReply == null ? IPStatus.Unknown.ToString() : pingReply.Status.ToString());
				return false;
			}
			catch (System.Exception ex)
			{
				Logger.Log(Level.Error, "Cannot ping server at {0}. {1}", serverIpAddress, ex.Message);
				return false;
			}
			finally
			{
				// Runs on every path, including the early return on success and the exception
				// path.
				ping?.Dispose();
			}
		}

		private async Task<bool> IsRenvoVikReady()
		{
			bool isReady = false;
			HttpResponseMessage response = null;

			try
			{
				// Logs at Trace while already available so repeated checks stay quiet, and at Info
				// while recovering.
				Logger.Log(IsRenvoVikAvailable ? Level.Trace : Level.Info, "Checking if RenvoVik is ready");

				response = await mRenvoVikProxy.GetAsync("status");

				if (response.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
				{
					Logger.Log(Level.Warning, "HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
					// 503 service unavailable status set from RenvoVik when RenvoVik is started and intercepting requests but the web server is still not started
					return false;
				}

				// Any non-success code other than 503 throws HttpRequestException here, which the
				// outer handler logs, leaving the result false.
				response = response.EnsureSuccessStatusCode();
				if (response.IsSuccessStatusCode)
				{
					try
					{
						string responseContent = response.Content.ReadAsStringAsync().Result;
						if (string.IsNullOrEmpty(responseContent))
						{
							Logger.Log(Level.Warning, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, response.RequestMessage.RequestUri);
							return false;
						}
						// Only JSON content is parsed. A missing or non-boolean "isReady" value or
						// a null content type throws into the inner catch, so the result stays
						// false.
						if (response.Content.Headers.ContentType.MediaType.Contains("json"))
						{
							isReady = (bool)JObject.Parse(responseContent)["isReady"];
						}
					}
					catch (System.Exception ex)
					{
						Logger.Log(Level.Error, "Exception occured while loading data {0}", ex.Message);
					}
				}
			}
			catch (HttpRequestException ex)
			{
				Logger.Log(Level.Error, "Exception occured while trying to connect to RenvoVik: {0}", ex.Message);
			}
			catch (System.Exception ex)
			{
				Logger.Log(ex);
			}
			finally
			{
				// Also runs after the early returns, so 503 and empty responses are disposed and
				// logged as not ready.
				response?.Dispose();
				if (isReady) Logger.Log(IsRenvoVikAvailable ? Level.Trace : Level.Info, "RenvoVik is ready");
				else Logger.Log(Level.Warning, "RenvoVik is not ready");
			}

			return isReady;
		}
	}
}
