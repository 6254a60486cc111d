/*
 * Hosts the server's remoting endpoint: the constructor creates one messenger, Start runs the
 * setup on a separate thread, and Stop disposes that messenger. The thread reads the port and
 * timeout from appSettings, picks an address to bind to, registers a TCP channel with binary
 * formatters and publishes the messenger. Setup errors are logged and rethrown on that thread, not
 * returned to the caller of Start.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using jaltaRen.CCSServer.ServerRemoting;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCSServer
{
	/// <summary>
	/// Enterprise server.
	/// </summary>
	public class ServerCCS : System.ComponentModel.Component
	{
		private const int c_defaultTcpChannel = 42440;

		/// <summary>
		/// Remoting interface.
		/// </summary>
		private ServerRemoteMessenger m_remoteMessenger;

		/// <summary>
		/// Main thread.
		/// </summary>
		private Thread m_mainThread;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ServerCCS()
		{
			m_remoteMessenger = new ServerRemoteMessenger();
		}

		/// <summary>
		/// Start all features.
		/// </summary>
		public void Start()
		{
			m_mainThread = new Thread(mainThreadProc);
			m_mainThread.Priority = ThreadPriority.AboveNormal;
			m_mainThread.Name = "Main CCS Server Thread";
			m_mainThread.Start();
		}

		/// <summary>
		/// Main thread procedure.
		/// </summary>
		private void mainThreadProc()
		{
			try {
				// Watch remote Settings
				ApplicationSettingsBase currSettings = global::CCSServer.Properties.Settings.Default;
				currSettings.WatchConfiguration();
				int tcpChannel = c_defaultTcpChannel;
				// An appSettings value replaces the default port 42440; a non-numeric value makes
				// int.Parse throw, which the catch below logs.
				string strTcpChannel = ConfigurationManager.AppSettings["tcpChannel"];
				if (strTcpChannel != null) {
					tcpChannel = int.Parse(strTcpChannel);
				}

				// Prep tcp channel
				BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
				serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
				BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();

				// Build Tcp Channel
				Dictionary<string, object> channelProps = new Dictionary<string, object>();
				channelProps["port"] = tcpChannel;

				string hostname = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;

				IPAddress ipAddress = IPAddress.None;
				if (!IPAddress.TryParse(hostname, out ipAddress))
				{
					IPAddress[] addressList = Dns.GetHostEntry(hostname).AddressList;
					foreach (IPAddress ipAddresEntry1 in addressList)
					{
						// A four-byte address is IPv4, and the first one found wins.
						if (ipAddresEntry1.GetAddressBytes().Length == 4)
						{
							ipAddress = ipAddresEntry1;
							break;
						}
					}
					// A failed TryParse leaves ipAddress null, so this falls back to the first
					// resolved entry when none is IPv4.
					if (ipAddress == null && addressList.Length > 0)
					{
						ipAddress = addressList[0];
					}
				}
				channelProps["bindTo"] = ipAddress.ToString();

				// Add remote timeout
				string strTcpTimeout = ConfigurationManager.AppSettings["tcpTimeout"];
				// The channel timeout is set only when the setting is present and non-empty.
				if (!string.IsNullOrEmpty(strTcpTimeout)) {
					channelProps["timeout"] = int.Parse(strTcpTimeout);
				}

				// Instantiate tcp channel
				ChannelServices.RegisterChannel(new TcpChannel(channelProps, clientProvider, serverProvider), false);
				// Clients reach this single messenger instance under the URI "CCSRemoteMessenger"
				// on the chosen port.
				RemotingServices.Marshal(m_remoteMessenger, "CCSRemoteMessenger");
			}
			catch(Exception e1)	{
				string msg = "CCS Server failed to intialize remoting.";
				Logger.Log(Level.Error, msg + e1.Message, e1.StackTrace);
				throw e1;
			}

			// Log
			Logger.Log(Level.Audit, "Server started.");
		}

		/// <summary>
		/// Stop all features.
		/// </summary>
		public void Stop()
		{
			// The messenger exists from construction, so this runs even if Start was never called.
			m_remoteMessenger.Dispose();

			// Log
			Logger.Log(Level.Audit, "Server stoped.");
		}
	}
}
