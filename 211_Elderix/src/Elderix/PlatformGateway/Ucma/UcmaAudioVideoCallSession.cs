using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration.AudioVideo;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// One UCMA audio/video call leg of a Lync conference (the caller's back-to-back leg, the
    /// conference's control leg): it plays files into the conference through its flow.
    /// </summary>
    public class UcmaAudioVideoCallSession : IDisposable
    {
        private readonly object mSync = new object();
        private Player mPlayer;

        public UcmaAudioVideoCallSession(AudioVideoCall call, string fromUri)
        {
            AudioVideoCall = call;
            FromUri = fromUri;
        }

        public AudioVideoCall AudioVideoCall { get; }
        public string FromUri { get; }

        /// <summary>Plays the files one after another; a started playback that is stopped ends the list.</summary>
        public async Task StartAudioPlayback(List<string> files, AudioPlaybackChannel target, bool bargeIn)
        {
            foreach (var file in files)
            {
                var source = new WmaFileSource(file);
                await Task.Factory.FromAsync((cb, state) => source.BeginPrepareSource(MediaSourceOpenMode.Buffered, cb, state), source.EndPrepareSource, null);
                var done = new TaskCompletionSource<PlayerStateTransitionReason>();
                var player = new Player();
                player.StateChanged += (s, e) => { if (e.State == PlayerState.Stopped) done.TrySetResult(e.TransitionReason); };
                lock (mSync)
                {
                    mPlayer = player;
                }
                player.AttachFlow(AudioVideoCall.Flow);
                player.SetSource(source);
                player.Start();
                var reason = await done.Task;
                source.Close();
                if (reason == PlayerStateTransitionReason.StoppedByUser)
                {
                    break;
                }
            }
        }

        public Task StopAudioPlayback()
        {
            lock (mSync)
            {
                mPlayer?.Stop();
                mPlayer = null;
            }
            return Task.FromResult<object>(null);
        }

        /// <summary>Text-to-speech on a UCMA call takes Microsoft.Speech's synthesizer, which this build has not.</summary>
        public Task<bool> Speak(CallLeg callLeg, string language, string voice, string text, bool bargeIn)
        {
            throw new NotSupportedException("Text-to-speech is not available on a Lync call");
        }

        public void Dispose()
        {
            StopAudioPlayback();
        }
    }
}
