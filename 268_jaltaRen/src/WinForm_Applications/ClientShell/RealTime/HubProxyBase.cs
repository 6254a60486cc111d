/*
 * Keeps one bearer-authenticated SignalR hub connection to the server and reconnects it when it
 * drops. The constructor builds the connection and proxy, then calls SubscribeToHubEvents so
 * subclasses register handlers before the first start, then starts connecting. A timer checks
 * every 10 seconds and calls Connect again whenever the state is Disconnected. Connect stores the
 * outcome in IsConnected and runs the optional callback on success. On a 401 response it refreshes
 * the access token and replaces the Authorization header, so the next timer retry uses the new
 * token. StateChanged keeps IsConnected in step with the Reconnecting and Connected states.
 */
using Microsoft.AspNet.SignalR.Client;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Timers;

namespace jaltaRen.WinForm_Applications.ClientShell.RealTime
{
	public class HubProxyBase
	{
		private readonly HubConnection mConnection;

		private readonly Timer mTmr;

		private readonly string mHubName;

		/// <summary>
		/// Written by the StateChanged handler, by the Connect continuation and by the public
		/// setter, so it reflects whichever wrote last.
		/// </summary>
		private bool mIsConnected;

		private Action mConnectionCallback;

		/// <summary>
		/// Static, so all instances of every subclass share one field; each constructor overwrites
		/// it with the proxy for its own hub.
		/// </summary>
		protected static IHubProxy Proxy;

		public HubConnection Connection
		{
			get
			{
				return this.mConnection;
			}
		}

		public bool IsConnected
		{
			get
			{
				return this.mIsConnected;
			}
			set
			{
				this.mIsConnected = value;
			}
		}

		public string ConnectionId
		{
			get
			{
				return this.mConnection.ConnectionId;
			}
		}

		/// <summary>
		/// The callback is set before connecting starts, so an early successful start invokes it.
		/// </summary>
		protected HubProxyBase(string hubName, Action connectionCallback = null) : this(hubName, Authentication.Instance.ServerAddress, connectionCallback)
		{
		}

		protected HubProxyBase(string hubName, string serverAddress) : this(hubName, serverAddress, null)
		{
		}

		private HubProxyBase(string hubName, string serverAddress, Action connectionCallback)
		{
			this.mConnectionCallback = connectionCallback;
			// A server address S gives the URL S/renvovik/signalr/hubs.
			string lConnectionUrl = string.Format("{0}/renvovik/signalr/hubs", serverAddress);
			this.mConnection = new HubConnection(lConnectionUrl);
			// Uses the token current at construction; Connect swaps it out only after a 401.
			this.mConnection.Headers.Add(new KeyValuePair<string, string>("Authorization", "Bearer " + Authentication.Instance.CurrentIdentity.AccessToken));
			this.mHubName = hubName;
			Proxy = this.mConnection.CreateHubProxy(this.mHubName);
			// Proxy must already be assigned here, and this virtual call runs before any subclass
			// constructor body.
			this.SubscribeToHubEvents();
			// Enabled at once, so the first Elapsed comes 10 seconds after construction, on a
			// thread-pool thread.
			this.mTmr = new Timer
			{
				Interval = 10000.0,
				Enabled = true
			};
			this.mTmr.Elapsed += new ElapsedEventHandler(this.tmr_Elapsed);
			this.mConnection.StateChanged += delegate(StateChange e)
			{
				if (e.NewState == ConnectionState.Reconnecting)
				{
					this.mIsConnected = false;
				}
				else if (e.NewState == ConnectionState.Connected)
				{
					this.mIsConnected = true;
				}
				else if (e.NewState == ConnectionState.Disconnected)
				{
					Logger.Log(Level.Warn, "[{0}] is disconnected. Restarting hub connection on [{1}]", new object[]
					{
						this.mHubName,
						lConnectionUrl
					});
					// Stop is called on Disconnected, and the timer later sees the Disconnected
					// state and starts the connection again.
					this.mConnection.Stop();
				}
				Logger.Log(Level.Debug, "[{0}] changed from [{1}] to [{2}], mIsConnected: [{3}], lConnectionUrl: [{4}]", new object[]
				{
					this.mHubName,
					e.OldState,
					e.NewState,
					this.mIsConnected,
					lConnectionUrl
				});
			};
			// The returned task is not awaited, so the constructor returns while the connection is
			// still starting.
			this.Connect();
		}

		private Task<bool> Connect()
		{
			Logger.Log(this, Level.Info, "Starting connection to SignalR hub [{0}]", new object[]
			{
				this.mHubName
			});
			return this.mConnection.Start().ContinueWith(delegate(Task task)
			{
				// A faulted or canceled start both count as a failure.
				this.mIsConnected = task.Status == TaskStatus.RanToCompletion;
				if (this.mIsConnected)
				{
					Logger.Log(this, Level.Info, "Connected to SignalR hub [{0}]", new object[]
					{
						this.mHubName
					});
					if (this.mConnectionCallback != null)
					{
						this.mConnectionCallback();
					}
				}
				else
				{
					Logger.Log(this, Level.Warn, "Failed to connect to SignalR hub [{0}]", new object[]
					{
						this.mHubName
					});
					if (task.Exception != null)
					{
						// Scans the flattened inner exceptions and stops at the first
						// HttpClientException, whatever its status; other exception types are
						// passed over.
						foreach (Exception lEx in task.Exception.Flatten().InnerExceptions)
						{
							if (lEx is HttpClientException)
							{
								HttpResponseMessage httpResponseMessage = (lEx as HttpClientException).Response;
								if (httpResponseMessage == null || httpResponseMessage.StatusCode != HttpStatusCode.Unauthorized)
								{
									break;
								}
								UserIdentity lUserIdentity = (UserIdentity)Authentication.Instance.CurrentIdentity;
								AuthenticationUtil.ClientCredentialsContainer lClientCredentials = AuthenticationUtil.GetClientCredentials();
								// Wait blocks this continuation until the token refresh finishes;
								// the new token only takes effect on the next Start.
								AuthenticationUtil.UpdateAccessToken(lUserIdentity, lUserIdentity.Name, AuthenticationUtil.CreateProcessLoginRequest(lClientCredentials.ClientId, lClientCredentials.ClientSecret)).Wait();
								// The old header is removed first so that Add does not meet an
								// existing Authorization key.
								this.mConnection.Headers.Remove("Authorization");
								this.mConnection.Headers.Add(new KeyValuePair<string, string>("Authorization", "Bearer " + Authentication.Instance.CurrentIdentity.AccessToken));
								break;
							}
						}
					}
				}
				return this.mIsConnected;
			});
		}

		private void tmr_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Only a fully Disconnected connection is retried; the Reconnecting state is left to
			// SignalR.
			if (this.mConnection.State == ConnectionState.Disconnected)
			{
				try
				{
					// Stopping the timer keeps ticks from overlapping a slow connect, and the
					// finally block restarts it even if Wait throws.
					this.mTmr.Stop();
					this.Connect().Wait();
				}
				finally
				{
					this.mTmr.Start();
				}
			}
		}

		/// <summary>
		/// No-op by default; overrides register handlers on Proxy.
		/// </summary>
		protected virtual void SubscribeToHubEvents()
		{
		}
	}
}
