/*
 * Holds FreeSWITCH socket connections keyed by host in the inherited Connections map, and creates
 * SIP endpoints and outbound call sessions bound to them. Startup opens at most one connection per
 * host, blocks until it has started, and then sets mStarted. Creating an outbound session waits on
 * that signal. Lookups by host fall back to the first stored connection.
 */
using Elderix.PlatformGateway.Freeswitch.FSSocket;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// FreeswitchPlatform implements a FreeSWITCH media platform.
    /// </summary>
    public class FreeswitchPlatform : BasePlatform
    {
        /// <summary>
        /// Manual-reset, so once the first Startup sets it, every later wait returns at once.
        /// </summary>
        private ManualResetEvent mStarted = new ManualResetEvent(false);

        /// <summary>
        /// Fetch and return FreeswitchPlatformConnection for sending commands
        /// </summary>
        /// <param name="hostIP"></param>
        /// <returns>FreeswitchPlatformConnection</returns>
        public FSSocketPlatformConnection FetchPlaformConnectionByIP(string hostIP)
        {
            if (string.IsNullOrEmpty(hostIP))
            {
                // With no connections stored, FirstOrDefault yields a default pair whose Value is
                // null, so null is returned.
                return (FSSocketPlatformConnection)Connections.FirstOrDefault().Value;
            }

            // An unknown host also falls back to the first stored connection rather than failing.
            Connections.TryGetValue(hostIP, out IPlatformConnection platformConnection);
            if (platformConnection == null)
            {
                platformConnection = Connections.FirstOrDefault().Value;
            }
            return (FSSocketPlatformConnection) platformConnection;
        }

        /// <summary>
        /// Starts the platform.
        /// </summary>
        /// <param name="settings">The platform settings.</param>
        public override Task Startup(PlatformSettings settings)
        {
            var fsSettings = (FreeswitchPlatformSettings)settings;
            // A host already present is skipped, so repeated Startup calls for it do nothing.
            if (!Connections.ContainsKey(fsSettings.Host))
            {
                Logger.Log(Level.Info, "{0} - Starting FreeSwitch platform IP: [{1}]", this, fsSettings.Host);
                // Blocks on the start. Start errors are logged inside the helper, and whatever
                // connection object it returns is still stored, after which mStarted is set.
                FSSocketPlatformConnection connection = StartFSSocketPlatformConnection(fsSettings).Result;
                Connections.TryAdd(fsSettings.Host, connection);
                mStarted.Set();
                Logger.Log(Level.Info, "{0} - Started FreeSwitch platform IP: [{1}]", this, fsSettings.Host);
            }
            return Task.FromResult<object>(null);
        }

        /// <inheritdoc />
        protected override ILocalEndpoint CreateAndStartSipEndpoint(string mediaName, string mediaServerIPAddresses, string fsHostIP, string uri, bool isRoutingEndpoint, bool enableMediaByPass)
        {
            Logger.Log(Level.Info, "{0} - Starting endpoint: [{1}] - MediaServer: [{2}] - PlatformConnection IP: [{3}]", this, uri, mediaName, fsHostIP);
            IPlatformConnection platformConnection = null;
            // Returns null when the host has no connection, so callers must check the result.
            if (!Connections.TryGetValue(fsHostIP, out platformConnection))
            {
                Logger.Log(Level.Error, "{0} - Failed to find PlatformConnection for IP: [{1}] - Cannot CreateAndStartSipEndpoint", this, fsHostIP);
                return null;
            }

            var sipEndpoint = new FreeswitchSipEndpoint((FSSocketPlatformConnection)platformConnection, uri, mediaName, SplitMediaServers(mediaServerIPAddresses))
            {
                EndpointHost = fsHostIP,
                IsRoutingEndpoint = isRoutingEndpoint,
                IsMediaByPassEnabled = enableMediaByPass
            };
            // Waits synchronously for the endpoint to start before it is returned.
            sipEndpoint.Start().Wait();
            Logger.Log(Level.Info, "{0} - Successfully started endpoint: [{1}] - MediaServer: [{2}] - PlatformConnection IP: [{3}]", this, uri, mediaName, fsHostIP);
            return sipEndpoint;


        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "FreeSwitchPlatform";
        }

        /// <summary>
        /// Creates the outbound audio video call session.
        /// </summary>
        /// <param name="conn">The FreeSWITCH Platform Connection</param>
        /// <param name="IsMediaByPassEnabled"></param>
        /// <returns></returns>
        public IAudioVideoCallSession CreateOutboundAudioVideoCallSession(FSSocketPlatformConnection conn, bool IsMediaByPassEnabled)
        {
            // Waits up to five seconds for the first Startup to finish and throws after that. The
            // passed connection is used as given, with no lookup.
            if (mStarted.WaitOne(TimeSpan.FromSeconds(5)))
            {
                return new FreeswitchOutboundAudioVideoCallSession(conn, IsMediaByPassEnabled);
            }

            throw new Exception("Could not get a FSSocketPlatformConnection, waited 5 seconds");
        }
        /// <summary>
        /// Convert string of free switch media servers into List<> of it.
        /// </summary>
        /// <param name="ipAddresses"></param>
        /// <returns>List<string></returns>
        public static List<string> SplitMediaServers(string ipAddresses)
        {
            if (!string.IsNullOrEmpty(ipAddresses))
            {
                // Splits on commas without trimming, so "a,b" gives ["a","b"] while "a, b" keeps a
                // leading space on the second entry.
                return ipAddresses.Split(',').ToList();
            }
            return new List<string>();
        }
        /// <summary>
        /// Catches and logs start errors. It returns null if construction threw, or the unstarted
        /// connection if Start threw.
        /// </summary>
        private async Task<FSSocketPlatformConnection> StartFSSocketPlatformConnection(FreeswitchPlatformSettings settings)
        {
            FSSocketPlatformConnection conn = null;
            try
            {
                conn = new FSSocketPlatformConnection(settings.Host, settings.Port.ToString(), settings.Password, true);
                await conn.Start();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return conn;
        }
    }
}
