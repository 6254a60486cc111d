/*
 * Makes the Lync media provider follow live configuration and connection state, so that media
 * servers, endpoints, queues, outbound dialers and music-on-hold change as the configuration is
 * edited. LoadMedia first hooks the real-time provider's connected event, and reports to the
 * enterprise at once if the provider is already connected. It then starts every currently
 * configured Lync front-end media server on its own background task. Next it subscribes to
 * collection and child-property observables of the configuration provider; each subscription
 * filters by change action or property name and passes the item to helpers such as
 * LoadFrontEndMediaServer, AddEndpoint, the UCMA platform's RemoveEndpoint, RemoveOutboundDialer
 * and the ResetMusicEngine family. The handlers share the UCMA platform, the entity cache and the
 * outbound dialer map keyed by media server ID, and the endpoint handlers block until the
 * platform's starting event is signalled.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Elderix.Routing.Microsoft.MediaProviders
{
    public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions,
        Consumes<AcdLoginRequest>.All
    {
        #region Private Main Functions
        /// <summary>
        /// Each call adds a new set of subscriptions whose handles are discarded, so calling this
        /// twice would make every configuration change be handled twice.
        /// </summary>
        private void LoadMedia()
        {
            // The connected handler is registered before IsConnected is checked below, so a
            // connection that completes after that check still triggers reporting and the
            // concurrent-calls alarm check.
            mRealtimeProvider.ProviderManager.Subscribe<jaltaRen.Application.Data.RealTime.ConnectedEventArgs>((onNext) =>
                {
                    Logger.Log(this, Level.Info, "{0} - ProviderManager is now connected. Now reporting data to enterprise...", this);
                    // The connect path passes false, while the start-up path below calls
                    // ReportDataToEnterprise with no argument.
                    ReportDataToEnterprise(false);
                    CheckAndSetConcurrentCallsAlarm(PlatformType.LyncConnection);
                });                
            
            //Report data to enterprise if ProviderManager is connected.
            if (mRealtimeProvider.ProviderManager.IsConnected)
            {
                // Covers the case where the provider is already connected when LoadMedia runs.
                ReportDataToEnterprise();
                CheckAndSetConcurrentCallsAlarm(PlatformType.LyncConnection);
            }

            // Find Front-End media servers to start.
            GetLyncMediaServers().ForEach(ms =>
                {
                    try
                    {
                        Logger.Log(this, Level.Info, "{0} - [LyncMediaServers] found {1}", this, ms.Name);
                        // Each server loads on its own task, so one slow server does not hold up
                        // the others or the subscriptions registered below. An exception thrown
                        // inside LoadFrontEndMediaServer ends up on that task, so this catch
                        // covers only the logging and the task creation.
                        Task.Factory.StartNew(() => LoadFrontEndMediaServer(ms));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });
            
            // Monitor new media server add and remove events.
            mConfigProvider.LyncMediaServers.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add).SelectMany(args => args.NewItems).
                Subscribe(ms =>
                {
                    try
                    {
                        Logger.Log(this, Level.Info, "{0} - [LyncMediaServers] Added {1}. Wait for 60 seconds to start the media server ...", this, ms.Name);

                        // An added server, unlike those found at start-up, is loaded synchronously
                        // on the thread raising the collection change. The as cast yields null for
                        // an item that is not a FrontEndMediaServer.
                        LoadFrontEndMediaServer(ms as FrontEndMediaServer);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            mConfigProvider.LyncMediaServers.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove).SelectMany(args => args.OldItems).
                Subscribe(ms =>
                {
                    try
                    {
                        Logger.Log(this, Level.Info, "{0} - [LyncMediaServers] Removed {1}", this, ms.Name);
                        // The unload is not awaited; its result is passed to LogExceptions, so
                        // this catch sees only failures raised before that call returns.
                        UnLoadFrontEndMediaServer(ms as FrontEndMediaServer).LogExceptions();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Monitor FrontEnd MediaServers adding/removal
            mConfigProvider.SIPMediaServerMembers.AsCollectionObservable()
                .SelectMany(args => args.NewItems).Subscribe(computer =>
                {
                    // A member with an empty NodeRefID is logged as a removal, and any other
                    // member is logged as an addition with the node it refers to; nothing is
                    // reconfigured.
                    if (computer.NodeRefID == System.Guid.Empty)
                        Logger.Log(this, Level.Info, "{0} - [FrontEndMediaServerMembers] Removed {1}", this, computer.Name);
                    else
                        Logger.Log(this, Level.Info, "{0} - [FrontEndMediaServerMembers] Added (Name: {1}, NodeRefID: {2})", this, computer.Name, computer.NodeRefID);
                });

            //Create endpoint if new endpoint is created with a MediaServer well defined.
            mConfigProvider.EndPoints.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems).Subscribe(endpoint =>
                {
                    try
                    {
                        //Get newly added endpoint MediaServer.
                        var mediaServer = GetLyncMediaServers().FirstOrDefault(ms => ms.ID == endpoint.NodeRefID);

                        // An endpoint whose NodeRefID matches no Lync media server ID is ignored
                        // without a log entry.
                        if (mediaServer != null)
                        {
                            Logger.Log(this, Level.Info, "{0} - Added [EndPoint] Name: [{1}] - sip: [{2}]. Wait for 60 seconds to start IVR endpoint.", this, endpoint.Name, endpoint.Sip);
                            // WaitOne blocks the thread delivering this change until the
                            // platform's starting event is signalled, so the endpoint is never
                            // added before the platform is up.
                            mUcmaPlatform.PlatformStartingMnualResetEvent.WaitOne(); // We need to wait for the UCMA Platform To be full up before we can traverse the list of Endpoints...
                            // Configured endpoints pass true as the last argument, whereas queue
                            // endpoints below pass false and use the queue's Dialable address
                            // instead of a Sip.
                            AddEndpoint(mediaServer.ID, mediaServer.Name, mediaServer.IPAddress, endpoint.Sip, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Remove corresponding endpoint if endpoints is removed.
            mConfigProvider.EndPoints.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems).Subscribe(endpoint =>
                {
                    try
                    {
                        //Get removed endpoint MediaServer.
                        var mediaServer = GetLyncMediaServer(endpoint.NodeRefID);

                        // GetLyncMediaServer looks the server up by the removed endpoint's
                        // NodeRefID; a null result only produces the warning below, and nothing is
                        // removed.
                        if (mediaServer != null)
                        {
                            Logger.Log(this, Level.Info, "{0} - Removed Name: [{1}] - sip: [{2}]", this, endpoint.Name, endpoint.Sip);
                            // Only the first entry of MediaEndpoints is searched. Every endpoint
                            // in it whose Uri equals the removed Sip is removed, under the ID and
                            // name of the server found above.
                            var ep = mUcmaPlatform.MediaEndpoints.FirstOrDefault();
                            ep.Value.ForEach(e => { if (e.Uri == endpoint.Sip) { mUcmaPlatform.RemoveEndpoint(mediaServer.ID, mediaServer.Name, e.Uri); } });
                        }
                        else
                        {
                            Logger.Log(this, Level.Warn, "{0} - Cannot find LyncServer with Name: [{1}] - LyncServer most likely deleted already.", this, endpoint.Name);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });
            
            //Re-add endpoint if the name for endpoint has changed.
            mConfigProvider.EndPoints.AsChildPropertyObservable().Where(args => args.PropertyName == Endpoint.Properties.Name.Name)
                .Subscribe(args =>
                {
                    try
                    {
                        var endpoint = args.ChildElement;
                        // No null check follows, so if NodeRefID matches no Lync media server,
                        // reading mediaServer.ID throws and the catch below logs it.
                        var mediaServer = GetLyncMediaServer(endpoint.NodeRefID);

                        Logger.Log(this, Level.Info, "{0} - Name: [{1}] - sip: [{2}]. Wait for 60 seconds to start IVR endpoint.", this, endpoint.Name, endpoint.Sip);
                        mUcmaPlatform.PlatformStartingMnualResetEvent.WaitOne(); // We need to wait for the UCMA Platform To be full up before we can traverse the list of Endpoints...
                        // A rename re-adds the endpoint with the same arguments used for a newly
                        // added endpoint, taking its current Sip.
                        AddEndpoint(mediaServer.ID, mediaServer.Name, mediaServer.IPAddress, endpoint.Sip, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Log Port change for UCMA Trusted peer
            mConfigProvider.SIPMediaServerMembers.AsChildPropertyObservable().Where(args => args.PropertyName == jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember.Properties.TrustedApplicationPort.Name)
                .Subscribe(args =>
                {
                    try
                    {
                        var computer = args.ChildElement;

                        // Trusted port and threshold changes are only logged; neither handler
                        // reconfigures anything.
                        Logger.Log(this, Level.Info, "{0} - [FrontEndMediaServerMembers->TrustedApplicationPort] Received PropertyChanged [{1}] - Name: [{2}] - IP: [{3}] - Threshold: [{4}] Trusted Port: [{5}]", this, args.PropertyName, computer.Name, computer.ComputerIP, computer.Threshold, computer.TrustedApplicationPort);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Log Threshold change for FrontEnd MediaServer members.
            mConfigProvider.SIPMediaServerMembers.AsChildPropertyObservable().Where(args => args.PropertyName == jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember.Properties.Threshold.Name)
                .Subscribe(args =>
                {
                    try
                    {
                        var computer = args.ChildElement;

                        Logger.Log(this, Level.Info, "{0} - [FrontEndMediaServerMembers->Threshold] Received PropertyChanged [{1}] - Name: [{2}] - IP: [{3}] - Threshold: [{4}] Trusted Port: [{5}]", this, args.PropertyName, computer.Name, computer.ComputerIP, computer.Threshold, computer.TrustedApplicationPort);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });                
            
            //Update outbound dialer setting and launch modified workflow if modified SimulatenousCalls or AlwaysRun are changed.
            mConfigProvider.Workflows.AsChildPropertyObservable().Where(args => args.PropertyName == Callflow.Properties.SimultaneousCalls.Name || args.PropertyName == Callflow.Properties.ContinuouslyExecute.Name)
            .Subscribe(args =>
            {
                try
                {
                    var cf = args.ChildElement;
                    // cachedVal gates the start branch below: a ContinuouslyExecute change starts
                    // the dialer only when this cached value is false.
                    var cachedVal = base.GetCachedAlwaysRunVal(cf.ID);
                    Logger.Log(this, Level.Info, "{0} - [Workflows] Received PropertyChanged [{1}] - SimultaneousCalls: [{2}], ContinuouslyExecute: [{3}], Callflow: {4}, ID: [{5}]", this, args.PropertyName, cf.SimultaneousCalls, cf.ContinuouslyExecute, cf.Name, cf.ID);
                        // Only FrontEndMediaServer assignments are processed. Because the try
                        // wraps the whole loop, an exception for one server, such as a missing
                        // dialer, leaves the remaining servers unprocessed.
                        mEntityCache.GetAssignedMediaServers(cf).OfType<FrontEndMediaServer>().ToList().ForEach(mediaServer =>
                        {

                            // The Sip of the first endpoint member is used later to look the media
                            // server up again for EvaluateOutboundWfToStart.
                            var endpoint = mediaServer.EndpointHelper.Members.FirstOrDefault<Endpoint>();

                            // FirstOrDefault over the dialer map returns a default pair when no
                            // dialer is registered under this server ID, so outDialer is null in
                            // that case.
                            var outDialer = mOutbountDialers.FirstOrDefault(n => n.Key == mediaServer.ID).Value;

                            // Worked example: with AlwaysRun cached as false, turning
                            // ContinuouslyExecute on for a callflow with 5 simultaneous calls sets
                            // Prev 0 and Curr 5 and evaluates which outbound workflow to start.
                            // Later raising SimultaneousCalls from 5 to 8 sets Prev 5 and Curr 8
                            // without starting anything. Turning ContinuouslyExecute off resets
                            // Prev to 0 and leaves Curr unchanged.
                            if (cf.ContinuouslyExecute)
                            {
                                // A ContinuouslyExecute event while the cached value is already
                                // true matches neither branch, so Prev and Curr stay as they were.
                                if (!cachedVal && args.PropertyName == Callflow.Properties.ContinuouslyExecute.Name)
                                {
                                    outDialer.PrevSimVal = 0;
                                    // Curr is read from the entity cache's copy of the callflow,
                                    // not from cf.
                                    outDialer.CurrSimVal = mEntityCache.GetDevice<Callflow>(cf.ID).SimultaneousCalls;
                                    base.EvaluateOutboundWfToStart(FetchMediaServerBySip(endpoint.Sip));
                                }
                                else if (args.PropertyName == Callflow.Properties.SimultaneousCalls.Name)
                                {
                                    outDialer.PrevSimVal = outDialer.CurrSimVal;
                                    outDialer.CurrSimVal = cf.SimultaneousCalls;
                                }
                            }
                            else
                            {
                                outDialer.PrevSimVal = 0;
                            }

                            // The flag is copied in every branch, including the one that changes
                            // no counts.
                            outDialer.ContinuouslyExecute = cf.ContinuouslyExecute;

                            Logger.Log(this, Level.Info, "{0} - Updated Outbound Dialer Settings for MediaServer: [{1}] - AlwaysRun: [{2}] - PrevSimVal: [{3}] - CurrSimmVal: [{4}]", cOutboundDialerLogPrefix, mediaServer.Name, outDialer.ContinuouslyExecute, outDialer.PrevSimVal, outDialer.CurrSimVal);
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Stop the local outbound dialer if OutboundRoutingWorkflowRefID is changed.             
            mConfigProvider.LyncMediaServers.AsChildPropertyObservable().Where(args => (args.PropertyName == FrontEndMediaServer.Properties.InboundRoutingWorkflowRefID.Name) ||
                (args.PropertyName == FrontEndMediaServer.Properties.OutboundRoutingWorkflowRefID.Name))
            .Subscribe(ms =>
            {            
                try
                {
                    var server = (FrontEndMediaServer)ms.ChildElement;

                    Logger.Log(this, Level.Info, "{0} - [LyncMediaServers] Name: [{1}] - InboundWorkflowID: [{2}] - OutboundWorkflowID: [{3}]", this, server.Name, server.InboundRoutingWorkflowRefID.ToString(), server.OutboundRoutingWorkflowRefID.ToString());

                    // Inbound workflow changes are only logged; only an outbound workflow change
                    // can stop a dialer.
                    if (ms.PropertyName == FrontEndMediaServer.Properties.OutboundRoutingWorkflowRefID.Name)
                    {
                        // The dialer is removed only when this machine is one of the server's
                        // members, which is found through the IsLocal flag of the loaded node
                        // members.
                        var member = server.NodeMemberHelper.Members.Load().FirstOrDefault<jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember>(fmm => fmm.IsLocal);
                        if (member != null)
                        {
                            base.RemoveOutboundDialer(server); //Stop Outbound Dialer.
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            });            

            //Lync MediaServer MusicOnHold Playlist handling: Reset/Reload MusicEngine
            mConfigProvider.LyncMediaServers.AsChildPropertyObservable().Where(args => args.PropertyName == MediaServerBase.Properties.FKMusicOnHoldPlaylist.Name)
                .Subscribe(arg =>
                {
                    try
                    {
                        Logger.Log(this, Level.Info, "{0} - [MusicOnHoldPlaylist] Changed on Media Server: [{1}]", this, arg.ChildElement.Name);
                        // The server overload of ResetMusicEngine is used here and the queue
                        // overload below. The result is not awaited and is passed to
                        // LogExceptions.
                        ResetMusicEngine(arg.ChildElement as FrontEndMediaServer).LogExceptions();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Lync Queue MusicOnHold Playlist handling: Reset/Reload MusicEngine
            mConfigProvider.Queues.AsChildPropertyObservable().Where(args => args.PropertyName == QueueBase.Properties.FKMusicOnHoldPlaylist.Name)
                .Subscribe(arg =>
                {
                    try
                    {
                        Logger.Log(this, Level.Info, "{0} - [MusicOnHoldPlaylist] Changed on Queue: [{1}] - Dialable: [{2}] - MediaServer: [{3}] - MusicOnHoldPlaylist: [{4}]. Wait for 60 seconds to start queue endpoint ...", this, arg.ChildElement.Name, arg.ChildElement.Dialable, arg.ChildElement.MediaServerName, arg.ChildElement.FKMusicOnHoldPlaylist);
                        ResetMusicEngine(arg.ChildElement).LogExceptions();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Create queue endpoint if a queue is added or replaced with a Lync MediaServer well defined.
            mConfigProvider.Queues.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Replace)
                .SelectMany(args => args.NewItems).Subscribe(queue =>
                {
                    try
                    {
                        // Only queues bound to a Lync media server get an endpoint. An empty
                        // MediaServerRefId or another media server type is ignored, and so is any
                        // change while mUcmaPlatform is null.
                        if (queue.MediaServerRefId != System.Guid.Empty && queue.MediaServerType == NodeTypes.Lync)
                        {
                            Logger.Log(this, Level.Info, "{0} - [Queues] Changed. Name: [{1}] - Dialable: [{2}] - MediaServer: [{3}]. Wait for 60 seconds to start queue endpoint. ", this, queue.Name, queue.Dialable, queue.MediaServerName);

                            if (mUcmaPlatform != null)
                            {
                                // The music engine is reset before the queue endpoint is added.
                                ResetMusicEngine(queue).LogExceptions();

                                // Queue endpoints are registered under the queue's Dialable
                                // address with false as the last argument, and the IP address
                                // comes from queue.GetMediaServer().
                                AddEndpoint(queue.MediaServerRefId, queue.MediaServerName, queue.GetMediaServer().IPAddress, queue.Dialable, false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Remove corresponding endpoint if endpoints is removed.
            mConfigProvider.Queues.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems).Subscribe(queue =>
                {
                    try
                    {

                        // The same Lync and non-empty server filter as in the add handler applies,
                        // so only queues that could have received an endpoint are removed.
                        if (queue.MediaServerRefId != System.Guid.Empty && queue.MediaServerType == NodeTypes.Lync)
                        {
                            Logger.Log(this, Level.Info, "{0} - [Queues] Removed. Name: [{1}] - Dialable: [{2}] - MediaServer: [{3}]", this, queue.Name, queue.Dialable, queue.MediaServerName);
                            if (mUcmaPlatform != null)
                            {
                                ResetMusicEngine(queue).LogExceptions();                                
                                // Removal uses the same server ID, name and Dialable address that
                                // the add handler registered.
                                mUcmaPlatform.RemoveEndpoint(queue.MediaServerRefId, queue.MediaServerName, queue.Dialable);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                });

            //Monitor MusicOnHold Playlist Member handling: Reset/Reload MusicEngine
            mConfigProvider.PlaylistMembers.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .Subscribe(playlistMember =>
                {                    
                    Logger.Log(this, Level.Info, "{0} - [PlaylistMember]  [{1}] Removed.", this, string.Join(",", playlistMember.OldItems.Select(song => song.Name)));
                    // The whole batch of removed members is passed at once, so one reset call
                    // covers every member in the change.
                    ResetMusicEngineRelatedToPlaylistMembers(playlistMember.OldItems).LogExceptions();
                });

            mConfigProvider.PlaylistMembers.AsCollectionObservable().Where(args => args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Replace)
                .Subscribe(playlistMember =>
                {
                    Logger.Log(this, Level.Info, "{0} - [PlaylistMember] [{1}] Changed.", this, string.Join(",", playlistMember.NewItems.Select(song => song.Name)));
                    // For a Replace only the new members are passed; the replaced members are not.
                    ResetMusicEngineRelatedToPlaylistMembers(playlistMember.NewItems).LogExceptions();
                });

            //Monitor Playlist modification: Reset/Reload MusicEngine
            mConfigProvider.Playlists.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Replace)
                .Subscribe(playlists =>
                {
                    Logger.Log(this, Level.Info, "{0} - [Playlist] - [{1}] added.", this, string.Join(",", playlists.NewItems.Select(playlist => playlist.Name)));                
                    // As with playlist members, a Replace passes only the new playlists to the
                    // reset helper.
                    ResetMusicEngineRelatedToPlaylists(playlists.NewItems).LogExceptions();                    
                });

            mConfigProvider.Playlists.AsCollectionObservable()
                .Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .Subscribe(playlists =>
                {
                    Logger.Log(this, Level.Info, "{0} - [Playlist] [{1}] Removed.", this, string.Join(",", playlists.OldItems.Select(playlist => playlist.Name)));
                    // Removed playlists go to the same helper as added ones, so one method handles
                    // both directions of change.
                    ResetMusicEngineRelatedToPlaylists(playlists.OldItems).LogExceptions();
                });
        }        
        #endregion
    }
}
