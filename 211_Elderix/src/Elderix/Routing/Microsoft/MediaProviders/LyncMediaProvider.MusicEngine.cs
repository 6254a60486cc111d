/*
 * Restarts the music engines kept in mMusicEngines, one per media server, keyed by server name and
 * guarded by mMusicEnginesLock. Callers pick the engines to restart in one of three ways: by media
 * server, by a single queue, or by matching changed playlists or playlist members against each
 * registered engine's IsPlaylistUsed. The server and queue variants create and register an engine
 * when none exists for that server, while the playlist variants only touch engines already
 * registered. Every restart runs through the four-argument ResetMusicEngine, which either stops
 * and unregisters the engine when its server has no queues or reinitializes it with queues and the
 * server's default playlist.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using Csla.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using jaltaRen.Server.Messaging;

using Elderix.PlatformGateway;
using Microsoft.Rtc.Collaboration;

using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Workflow.Common.Media;

using MassTransit;

namespace Elderix.Routing.Microsoft.MediaProviders
{
    public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions,
        Consumes<AcdLoginRequest>.All
    {
        #region Music Engine Methods

        /// <summary>
        ///     Method to Reset/Restart the Music Engine of the specified Media Server.
        /// </summary>
        /// <param name="fms">Media Server that the Music Engine runs on.</param>
        protected virtual async Task ResetMusicEngine(MediaServerBase fms)
        {
            // fms must be non-null here, since its Name is read for logging and the lookup before
            // any null check runs.
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                "{0} - Attempting to Restart MusicEngine for Media Server [{1}].", this, fms.Name);

            IMusicEngine musicEngine;
            // The lookup and the create-and-add happen under one lock, so two concurrent resets
            // for the same server name register only one engine.
            lock (mMusicEnginesLock)
            {
                if (mMusicEngines.ContainsKey(fms.Name))
                {
                    musicEngine = mMusicEngines[fms.Name];
                }
                else
                {
                    // The new engine keeps MediaServerRefId so the playlist-driven resets can
                    // later find its server through GetLyncMediaServer.
                    var me = new MusicEngine.MusicEngine(MediaPlatformType.LiveCom, mAlarmProvider);
                    me.Name = fms.Name;
                    me.MediaServerRefId = fms.ID;
                    musicEngine = me;
                    mMusicEngines.TryAdd(fms.Name, musicEngine);
                }
            }

            // Null queues makes the four-argument overload load every queue of this server, and
            // null playlists turns off queue filtering.
            await ResetMusicEngine(fms, musicEngine, null, null);
        }

        /// <summary>
        ///     Method to Reset/Restart <i>only</i> the Music Engine used by the specified Queue.
        /// </summary>
        /// <param name="queue">Queue that uses the Music Engine to Restart.</param>
        protected async Task ResetMusicEngine(QueueBase queue)
        {
            // A missing queue only logs a warning and leaves all engines untouched.
            if ((queue == null))
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning,
                    "{0} - Could not Restart  MusicEngine. Queue was not Supplied.", this);
                return;
            }

            // The server comes from the queue's MediaServerRefId. If it cannot be resolved, the
            // method returns before any engine is created.
            var fms = GetLyncMediaServer(queue.MediaServerRefId);
            if ((fms == null))
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning,
                    "{0} - Could not Restart  MusicEngine. No Media Server Found for the Queue [{1}].", this,
                    queue.Name);
                return;
            }
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                "{0} - Attempting to Restart MusicEngine for Media Server [{1}].", this, fms.Name);

            IMusicEngine musicEngine;
            lock (mMusicEnginesLock)
            {
                if (mMusicEngines.ContainsKey(fms.Name))
                {
                    musicEngine = mMusicEngines[fms.Name];
                }
                else
                {
                    var me = new MusicEngine.MusicEngine(MediaPlatformType.LiveCom, mAlarmProvider);
                    me.Name = fms.Name;
                    me.MediaServerRefId = fms.ID;
                    musicEngine = me;
                    mMusicEngines.TryAdd(fms.Name, musicEngine);
                }
            }

            // Only this queue is passed, so the engine is initialized with just this one queue.
            // Because the list is never empty, this path never stops the engine.
            await ResetMusicEngine(fms, musicEngine, new List<QueueBase> {queue}, null);
        }

        /// <summary>
        ///     Method to Reset/Restart <i>only</i> the Music Engine that are related to the specified Playlist.
        /// </summary>
        /// <param name="playlists">Playlists that have changed and that are used by the Music Engine to Restart.</param>
        protected async Task ResetMusicEngineRelatedToPlaylists(ICollection<Playlist> playlists)
        {
            // Keying by engine Name removes duplicates. For example, if playlists A and B are both
            // used by engine "fe1", fe1 is restarted once, not twice.
            var relatedEngines = new Dictionary<string, IMusicEngine>();
            lock (mMusicEnginesLock)
            {
                foreach (var playlist in playlists)
                {
                    // The lazy Where is enumerated by the foreach below while the lock is still
                    // held, so the scan sees a stable set of engines.
                    var engines = mMusicEngines.Values.Where(engine => engine.IsPlaylistUsed(playlist.ID));
                    foreach (var engine in engines)
                    {
                        if (!relatedEngines.ContainsKey(engine.Name))
                        {
                            relatedEngines.Add(engine.Name, engine);
                        }
                    }
                }
            }
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                "{0} - Attempting to Restart #[{1}] MusicEngine(s) Related to #[{2}] Playlist(s).", this,
                relatedEngines.Count, playlists.Count);
            // The restarts run outside the lock and are awaited one after another, in dictionary
            // order.
            if (relatedEngines.Count > 0)
            {
                foreach (var musicEngine in relatedEngines.Values)
                {
                    // An engine whose server no longer resolves is skipped and stays registered.
                    var frontEndMediaServer = GetLyncMediaServer(musicEngine.MediaServerRefId);
                    if ((frontEndMediaServer == null))
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                            "{0} - The Changed Item is not Used by the Media Server [{1}]. Skip.", this,
                            musicEngine.Name);

                        continue;
                    }
                    // Passing null queues reloads all queues of the server. The changed playlists
                    // then narrow them to the queues whose music-on-hold playlist is one of them.
                    await ResetMusicEngine(frontEndMediaServer, musicEngine, null, playlists);
                }
            }
        }

        /// <summary>
        ///     Method to Reset/Restart <i>only</i> the Music Engine that are related to the playlist members that
        ///     have been modified.
        /// </summary>
        /// <param name="playlistMembers">Playlist Members that have changed and that is used by the Music Engine to Restart.</param>
        protected async Task ResetMusicEngineRelatedToPlaylistMembers(ICollection<PlaylistMember> playlistMembers)
        {
            // A null collection returns at once. An empty collection still runs on and logs zero
            // engines.
            if ((playlistMembers == null))
            {
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                    "{0} - No Changed Item in the Play List Members. Skip.", this);

                return;
            }

            // get the playlists that contain the changed members
            var playlists = this.mConfigProvider.EntityCache.GetDevices<Playlist>(pl => playlistMembers.Any(
                pm => pm.PlaylistRefId == pl.ID));
            var relatedEngines = new Dictionary<string, IMusicEngine>();
            lock (mMusicEnginesLock)
            {
                foreach (var playlistMember in playlistMembers)
                {
                    // Engines are matched on the member's PlaylistRefId directly, so they are
                    // found even when that playlist is not returned from the cache above.
                    var engines = mMusicEngines.Values.Where(engine => engine.IsPlaylistUsed(playlistMember.PlaylistRefId));
                    foreach (var engine in engines)
                    {
                        if (!relatedEngines.ContainsKey(engine.Name))
                        {
                            relatedEngines.Add(engine.Name, engine);
                        }
                    }
                }
            }
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                "{0} - Attempting to Restart #[{1}] MusicEngine(s) Related to #[{2}] Playlist Member(s).", this,
                relatedEngines.Count, playlistMembers.Count);
            if (relatedEngines.Count > 0)
            {
                foreach (var musicEngine in relatedEngines.Values)
                {
                    var frontEndMediaServer = GetLyncMediaServer(musicEngine.MediaServerRefId);
                    if (frontEndMediaServer == null)
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                            "{0} - The Changed Item is not Used by the Media Server [{1}]. Skip.", this,
                            musicEngine.Name);

                        continue;
                    }
                    await ResetMusicEngine(frontEndMediaServer, musicEngine, null, playlists);
                }
            }
        }

        /// <summary>
        ///     Method to Reset/Restart the specified Music Engine with fresh Queue and Playlist configuration Data.
        /// </summary>
        /// <param name="fms">Media Server that the Music Engine runs on.</param>
        /// <param name="musicEngine">Music Engine to Restart.</param>
        /// <param name="changedQueues">Queues Associated with provided Music Engine.</param>
        /// <param name="changedPlaylists">Playlists used by the provided Queues.</param>
        protected async Task ResetMusicEngine(MediaServerBase fms, IMusicEngine musicEngine,
            List<QueueBase> changedQueues, IEnumerable<Playlist> changedPlaylists)
        {
            try
            {
                // A null server or engine returns at once without an exception.
                if (fms == null)
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                        "{0} - The Changed Item is not Used by a Media Server. Skip.", this);

                    return;
                }
                if (musicEngine == null)
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                        "{0} - The Changed Item is not Used by a MusicEngine. Skip.", this);

                    return;
                }

                // A null list means "all queues assigned to this media server in the entity
                // cache".
                if (changedQueues == null)
                {
                    changedQueues = mConfigProvider.EntityCache.GetDevicesByMediaServerId<QueueBase>(fms.ID).ToList();
                }

                // check if we have a queue to use and did not loose it
                if (changedQueues.Count == 0)
                {
                    // With no queues, the engine is removed under the lock and stopped outside it.
                    // TryRemove replaces musicEngine with whatever instance is registered under
                    // fms.Name, so the engine stopped is the registered one.
                    lock (mMusicEnginesLock)
                    {
                        mMusicEngines.TryRemove(fms.Name, out musicEngine);
                    }
                    // musicEngine is null here when nothing was registered under that name, and
                    // then Stop is skipped.
                    if (musicEngine != null)
                        await musicEngine.Stop();

                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning,
                        "{0} - Queue does not Exist. Stopped the MusicEngine for [{1}] - ", this, fms.Name);

                    return;
                }
                var queuesToUse = changedQueues;
                // Queues are kept only when their FKMusicOnHoldPlaylist matches a changed
                // playlist's ID. For example, with Q1 on playlist A, Q2 on playlist C and changed
                // {A}, only Q1 is passed to Initialize.
                if (changedPlaylists != null)
                {
                    queuesToUse = changedQueues.Where(qs => changedPlaylists.Any(l => l.ID == qs.FKMusicOnHoldPlaylist))
                        .ToList();
                }
                // The server's own FKMusicOnHoldPlaylist is passed alongside the queues as its
                // default playlist.
                musicEngine.Initialize(queuesToUse, fms.FKMusicOnHoldPlaylist, mConfigProvider);

                // The logged count is changedQueues, before filtering. The text reads "without"
                // when the server's default playlist is Guid.Empty.
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information,
                    "{0} - Successfully Restarted MusicEngine for Media Server [{1}]. [{2}] Queues {3} Default Playlist on Media Server.",
                    this, fms.Name, changedQueues.Count(),
                    (fms.FKMusicOnHoldPlaylist == Guid.Empty ? "without" : "with"));
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so awaiting callers complete normally.
                // In the playlist loops, a failure on one engine does not stop the restarts of
                // later ones.
                Logger.Log(this, ex);
            }
        }

        #endregion
    }
}
