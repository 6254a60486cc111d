using System;
using System.Reactive.Linq;
using Microsoft.Rtc.Collaboration;
using Microsoft.Rtc.Collaboration.AudioVideo;
using jaltaRen.Common;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// A supervisor listening to (or coaching) a Lync conference: a back-to-back call between the
    /// supervisor and a leg in the conference.
    /// </summary>
    public class UcmaSupervisorAudioVideoCallSession : IDisposable
    {
        private readonly BackToBackCall mBackToBackCall;

        public UcmaSupervisorAudioVideoCallSession(BackToBackCall backToBackCall, AudioVideoCall conferenceLeg, string supervisorSipAddress)
        {
            mBackToBackCall = backToBackCall;
            AudioVideoCall = conferenceLeg;
            SupervisorSipAddress = supervisorSipAddress;
            SupervisorB2BCallState = Observable.FromEventPattern<BackToBackCallStateChangedEventArgs>(
                    h => mBackToBackCall.StateChanged += h, h => mBackToBackCall.StateChanged -= h)
                .Select(e => new SupervisorB2BCallStateEventArgs(SupervisorSipAddress, e.EventArgs));
        }

        /// <summary>The supervisor's leg in the conference, whose routes set what the supervisor hears and who hears them.</summary>
        public AudioVideoCall AudioVideoCall { get; }
        public IObservable<SupervisorB2BCallStateEventArgs> SupervisorB2BCallState { get; }
        public IDisposable SupervisorB2BCallStateDisposable { get; set; }
        public string SupervisorSipAddress { get; set; }
        public string AgentSipAddress { get; set; }
        public SilentMonitorLevel MonitoringLevel { get; set; }

        public void Dispose()
        {
            mBackToBackCall.TerminateAsync();
        }
    }
}
