// Written for this build (not in the tree): the music-on-hold engine of a media server that the
// Lync media provider starts, resets and stops (from the provider's calls). It keeps one
// music endpoint per queue (by dialable) whose player plays the queue's hold playlist, or the
// server's default playlist, into a call's audio flow.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elderix.PlatformGateway;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Rtc.Collaboration;
using Microsoft.Rtc.Collaboration.AudioVideo;

namespace Elderix.PlatformGateway
{
    /// <summary>The platform a music engine plays on.</summary>
    public enum MediaPlatformType { Lync, LiveCom }

    public interface IMusicEngine
    {
        string Name { get; set; }
        Guid MediaServerRefId { get; set; }

        /// <summary>Loads (again) the endpoints of these queues; a queue without its own playlist takes the default playlist.</summary>
        void Initialize(IEnumerable<QueueBase> queues, Guid defaultPlaylistId, IConfigProvider configProvider);
        bool IsPlaylistUsed(Guid playlistId);
        IEndpoint GetEndpoint(string dialable);
        Task Stop();
    }
}

namespace Elderix.MusicEngine
{
    public class MusicEngine : IMusicEngine
    {
        private readonly ConcurrentDictionary<string, MusicEndpoint> mEndpoints = new ConcurrentDictionary<string, MusicEndpoint>(StringComparer.OrdinalIgnoreCase);
        private readonly MediaPlatformType mPlatformType;
        private readonly IAlarmProvider mAlarmProvider;

        public MusicEngine(MediaPlatformType platformType, IAlarmProvider alarmProvider)
        {
            mPlatformType = platformType;
            mAlarmProvider = alarmProvider;
        }

        public string Name { get; set; }
        public Guid MediaServerRefId { get; set; }

        public void Initialize(IEnumerable<QueueBase> queues, Guid defaultPlaylistId, IConfigProvider configProvider)
        {
            foreach (var queue in queues)
            {
                var playlistId = queue.FKMusicOnHoldPlaylist != Guid.Empty ? queue.FKMusicOnHoldPlaylist : defaultPlaylistId;
                if (playlistId == Guid.Empty)
                {
                    mEndpoints.TryRemove(queue.Dialable, out _);
                    continue;
                }
                var files = configProvider.PlaylistMembers.Query(members => members.Where(m => m.PlaylistRefId == playlistId)
                    .OrderBy(m => m.PlayOrder).Select(m => m.Filename).Where(f => !string.IsNullOrEmpty(f)).ToList());
                mEndpoints[queue.Dialable] = new MusicEndpoint(playlistId, new MusicOnHoldPlayer(files));
            }
            Logger.Log(Level.Info, "{0} - [{1}] MusicEngine on {2} holds {3} queue endpoint(s)", this, Name, mPlatformType, mEndpoints.Count);
        }

        public bool IsPlaylistUsed(Guid playlistId)
        {
            return mEndpoints.Values.Any(e => e.PlaylistId == playlistId);
        }

        public IEndpoint GetEndpoint(string dialable)
        {
            return dialable != null && mEndpoints.TryGetValue(dialable, out var endpoint) ? endpoint : null;
        }

        public async Task Stop()
        {
            foreach (var endpoint in mEndpoints.Values)
            {
                await endpoint.Player.StopAll();
            }
            mEndpoints.Clear();
        }

        public override string ToString() => "MusicEngine";

        private class MusicEndpoint : IEndpoint
        {
            public MusicEndpoint(Guid playlistId, MusicOnHoldPlayer player)
            {
                PlaylistId = playlistId;
                Player = player;
            }

            public Guid PlaylistId { get; }
            public MusicOnHoldPlayer Player { get; }
            public IMusicOnHoldPlayer MOHPlayer => Player;
        }
    }

    /// <summary>Plays a playlist's files in turn, round again, into each call's flow until stopped.</summary>
    public class MusicOnHoldPlayer : IMusicOnHoldPlayer
    {
        private readonly IList<string> mFiles;
        private readonly ConcurrentDictionary<string, Player> mPlayers = new ConcurrentDictionary<string, Player>();

        public MusicOnHoldPlayer(IList<string> files)
        {
            mFiles = files;
        }

        public void PlayMusic(string callId, AudioVideoFlow flow)
        {
            var files = mFiles.Where(File.Exists).ToList();
            if (files.Count == 0)
            {
                Logger.Log(Level.Warning, "{0} - No hold music file found for call [{1}]", this, callId);
                return;
            }
            var player = new Player();
            player.AttachFlow(flow);
            var next = 0;
            player.StateChanged += (sender, args) =>
            {
                // At the end of a file the next one plays, while the call still holds this player.
                if (args.TransitionReason == PlayerStateTransitionReason.PlayCompleted && mPlayers.TryGetValue(callId, out var current) && current == player && files.Count > 1)
                {
                    next = (next + 1) % files.Count;
                    player.SetSource(new WmaFileSource(files[next]));
                }
            };
            if (mPlayers.TryRemove(callId, out var old))
            {
                old.Stop();
            }
            mPlayers[callId] = player;
            player.SetSource(new WmaFileSource(files[next]));
            player.Start();
        }

        public Task StopMusic(string callId, AudioVideoFlow flow, bool waitForStop)
        {
            if (mPlayers.TryRemove(callId, out var player))
            {
                player.Stop();
            }
            return Task.FromResult<object>(null);
        }

        internal Task StopAll()
        {
            foreach (var callId in mPlayers.Keys.ToList())
            {
                StopMusic(callId, null, false);
            }
            return Task.FromResult<object>(null);
        }
    }
}
