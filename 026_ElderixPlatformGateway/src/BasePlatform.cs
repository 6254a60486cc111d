/*
 * Tracks two things: server connections keyed by host IP, and, per media ID, a list of local
 * endpoints. AddEndpoint builds endpoints through the virtual CreateAndStartSipEndpoint, and
 * treats an endpoint as a duplicate when an entry in that media's list has the same Uri and
 * EndpointHost. The lists are plain Lists, so code here reads or changes one only while holding a
 * lock on that list. Shutdown stops every endpoint first, then removes and stops each connection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elderix.PlatformGateway;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway
{
    public partial class BasePlatform : IPlatform
    {
        /// <summary>
        /// Shutdown(string) takes entries out of this map by host IP and stops them.
        /// </summary>
        public ConcurrentDictionary<string, IPlatformConnection> Connections { get; set; }

        /// <summary>
        /// A media key stays in the map even after its list becomes empty. Later adds for that
        /// media then take the branch that locks the existing list.
        /// </summary>
        public ConcurrentDictionary<Guid, List<ILocalEndpoint>> MediaEndpoints { get; set; }

        public BasePlatform()
        {
            // Both maps are created here, so the add, remove and shutdown paths never start from
            // null maps.
            this.Connections = new ConcurrentDictionary<string, IPlatformConnection>();
            this.MediaEndpoints = new ConcurrentDictionary<Guid, List<ILocalEndpoint>>();
        }

        /// <summary>
        /// Connects the platform to one server; each platform reads its own settings type.
        /// </summary>
        public virtual Task Startup(PlatformSettings settings)
        {
            // Returns an already completed task. A derived platform overrides this to connect
            // using its own settings.
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Creates and starts an endpoint on the server connection of fsHostIP; each platform makes its own kind.
        /// </summary>
        protected virtual ILocalEndpoint CreateAndStartSipEndpoint(string mediaName, string mediaServerIPAddresses, string fsHostIP, string uri, bool isRoutingEndpoint, bool enableMediaByPass)
        {
            // Because the base throws, AddEndpoint works only on a derived platform that overrides
            // this method.
            throw new NotSupportedException(this + " has no SIP endpoints");
        }

        /// <summary>
        /// Returns the started endpoint, or null when the media already has one with this Uri on
        /// this host; that case is logged as an error. Example: media A holds uri "x" on host h1.
        /// Adding "x" on h2 succeeds, but adding "x" on h1 again returns null.
        /// </summary>
        public virtual ILocalEndpoint AddEndpoint(Guid mediaID, string mediaName, string mediaServerIPAddresses, string fsHostIP, string uri, bool isRoutingEndpoint, bool enableMediaByPass)
        {
            ILocalEndpoint platformEndpoint = null;

            if (!MediaEndpoints.ContainsKey(mediaID))
            {
                // No list exists yet for this media, so the endpoint is created and started before
                // any lock is taken.
                ILocalEndpoint localEndpoint = CreateAndStartSipEndpoint(mediaName, mediaServerIPAddresses, fsHostIP, uri, isRoutingEndpoint, enableMediaByPass);

                // If another thread added this mediaID first, TryAdd fails and the endpoint just
                // started joins that list, unless it duplicates one there, in which case it is stopped.
                if (MediaEndpoints.TryAdd(mediaID, new List<ILocalEndpoint>() { localEndpoint }))
                {
                    platformEndpoint = localEndpoint;
                }
                else
                {
                    List<ILocalEndpoint> existing = MediaEndpoints[mediaID];
                    lock (existing)
                    {
                        if (existing.FirstOrDefault(x => x.Uri == uri && x.EndpointHost == fsHostIP) == null)
                        {
                            existing.Add(localEndpoint);
                            platformEndpoint = localEndpoint;
                        }
                    }

                    if (platformEndpoint == null)
                    {
                        // Stopped here so an endpoint that was started but not kept does not go on
                        // running untracked.
                        localEndpoint.Stop().Wait();
                    }
                }
            }
            else
            {
                var item = MediaEndpoints.FirstOrDefault(x => x.Key == mediaID);

                // In this branch the endpoint is created while the list lock is held. A second
                // caller with the same Uri and host waits, then sees the new entry and gets null.
                lock (item.Value)
                {
                    if (item.Value.FirstOrDefault(x => x.Uri == uri && x.EndpointHost == fsHostIP) == null)
                    {
                        ILocalEndpoint localEndpoint = CreateAndStartSipEndpoint(mediaName, mediaServerIPAddresses, fsHostIP, uri, isRoutingEndpoint, enableMediaByPass);
                        item.Value.Add(localEndpoint);
                        platformEndpoint = localEndpoint;
                    }
                }
            }

            if (platformEndpoint == null)
            {
                Logger.Log(Level.Error, "{0} - Endpoint: [{1}] already exists - Media: [{2}] - fsHostIP: [{3}]", this, uri, mediaName, fsHostIP);
            }

            return platformEndpoint;
        }

        /// <summary>
        /// Stops the endpoint before taking it out of the list, all under the list lock. Returns
        /// null, with an error log, when the media or the endpoint is not found.
        /// </summary>
        public virtual ILocalEndpoint RemoveEndpoint(Guid mediaID, string mediaName, string fsHostIP, string uri)
        {
            List<ILocalEndpoint> eps = null;

            ILocalEndpoint localEndpoint = null;

            if (MediaEndpoints.TryGetValue(mediaID, out eps))
            {
                lock (eps)
                {
                    var endpoint = eps.FirstOrDefault(item => item.Uri == uri && item.EndpointHost == fsHostIP);

                    if (endpoint != null)
                    {
                        endpoint.Stop().Wait();
                        eps.RemoveWhere(item => item.Uri == uri && item.EndpointHost == fsHostIP);
                        localEndpoint = endpoint;
                    }
                }
            }

            if (localEndpoint != null)
            {
                Logger.Log(Level.Info, "{0} Removed Endpoint: [{1}] - Media: [{2}] - fsHostIP: [{3}]", this, uri, mediaName, fsHostIP);
            }
            else
            {
                Logger.Log(Level.Error, "{0} - Could not remove Endpoint: [{1}] - Media: [{2}] - fsHostIP: [{3}]  does not exists.", this, uri, mediaName, fsHostIP);
            }

            return localEndpoint;
        }

        public virtual void RemoveEndpoint(Guid mediaID, string fsHostIP)
        {
            List<ILocalEndpoint> media = null;

            if (MediaEndpoints.TryGetValue(mediaID, out media))
            {
                lock (media)
                {
                    // Iterates over a copy because the loop removes items from the real list, and
                    // changing a List while enumerating it throws.
                    List<ILocalEndpoint> endpoints = new List<ILocalEndpoint>();
                    endpoints.AddRange(media);

                    endpoints.ForEach(endpoint =>
                    {
                        if (endpoint.EndpointHost == fsHostIP)
                        {
                            endpoint.Stop().Wait();
                            // The first match removes every entry for this host from the list.
                            // Later matches in the copy are still stopped and logged.
                            media.RemoveWhere(item => item.EndpointHost == fsHostIP);
                            Logger.Log(Level.Info, "{0} Removed Endpoint: [{1}] - Media: [{2}] - fsHostIP: [{3}]", this, endpoint.Uri, mediaID, fsHostIP);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// A failure to stop one endpoint is logged and the loop moves on. Stopped endpoints are
        /// left in their lists.
        /// </summary>
        public virtual async Task Shutdown()
        {
            if (this.MediaEndpoints != null)
            {
                this.MediaEndpoints.Values.ForEach(endpoints =>
                {
                    lock (endpoints)
                    {
                        endpoints.ForEach(item =>
                        {
                            try
                            {
                                if (item != null)
                                {
                                    item.Stop().Wait();
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(ex);
                            }
                        });
                    }
                });
            }

            // Connections are shut down one after another, each fully stopped before the next.
            // Blocking waits run on a pool thread rather than the caller's.
            await Task.Run(() => { this.Connections.ForEach(c => Shutdown(c.Key).Wait()); });
        }

        public virtual async Task Shutdown(string hostIP)
        {
            await Task.Run(() =>
                {
                    IPlatformConnection toRemove;
                    // TryRemove lets only one caller get a given connection, so repeated or
                    // concurrent shutdowns for the same host stop it once.
                    if (this.Connections.TryRemove(hostIP, out toRemove))
                    {
                        Logger.Log(Level.Info, "{0} - Stopping FreeSwitch platform IP: [{1}]", this, hostIP);
                        toRemove.Stop().Wait();
                        Logger.Log(Level.Info, "{0} - Stopped FreeSwitch platform IP: [{1}]", this, hostIP);
                    }
                });
        }
    }
}
