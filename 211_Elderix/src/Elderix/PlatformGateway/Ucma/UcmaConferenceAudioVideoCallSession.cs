using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration;
using Microsoft.Rtc.Collaboration.AudioVideo;
using Elderix.PlatformGateway.Interfaces;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Logging;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// A Lync conference that an endpoint keeps for one queued call. Its control leg is the
    /// application's own trusted leg in the conference; callers, agents and supervisors come in
    /// through back-to-back calls whose conference side impersonates them.
    /// </summary>
    public class UcmaConferenceAudioVideoCallSession : IDisposable
    {
        private readonly LocalEndpoint mEndpoint;
        private readonly List<BackToBackCall> mBackToBackCalls = new List<BackToBackCall>();

        public UcmaConferenceAudioVideoCallSession(LocalEndpoint endpoint)
        {
            mEndpoint = endpoint;
            ConferenceId = Guid.NewGuid().ToString();
            ControlCallSipAddress = endpoint.Uri;
            ControlCallLeg = new UcmaAudioVideoCallSession(new AudioVideoCall(new Conversation(endpoint)), endpoint.Uri);
            State = ConferenceState.Idle;
        }

        public string ConferenceId { get; }
        public string ControlCallSipAddress { get; }
        public UcmaAudioVideoCallSession ControlCallLeg { get; }
        public ConferenceSession Conference => ControlCallLeg.AudioVideoCall.Conversation.ConferenceSession;
        public BackToBackCall CustomerB2BCall { get; private set; }
        public BackToBackCall AgentB2BCall { get; private set; }
        public ConferenceState State { get; private set; }
        /// <summary>True while a party is being invited (an agent's offer).</summary>
        public bool IsInvitingParticipant { get; private set; }

        /// <summary>The endpoint's ad hoc audio/video conference for this id.</summary>
        private string ConferenceUri => String.Format("{0};gruu;opaque=app:conf:audio-video:id:{1}", mEndpoint.Uri, ConferenceId);

        /// <summary>Joins the control leg to the conference as a trusted participant and establishes its call.</summary>
        public async Task Answer()
        {
            await Conference.JoinConferenceAsync(ConferenceUri, new ConferenceJoinOptions { JoinMode = JoinMode.TrustedParticipant });
            await ControlCallLeg.AudioVideoCall.EstablishAsync(new AudioVideoCallEstablishOptions());
            State = ConferenceState.Active;
        }

        /// <summary>Brings the call into the conference through a back-to-back leg that presents the caller.</summary>
        public async Task<UcmaAudioVideoCallSession> AddToConference(IAudioVideoCallSession call, InviteMode inviteMode, ConferenceJoinMode joinMode,
            List<KeyValuePair<string, string>> customHeaders)
        {
            var leg = await JoinLeg(call.FromUri);
            var caller = call as UcmaAudioVideoCallSession;
            CustomerB2BCall = await EstablishBackToBack(caller != null ? caller.AudioVideoCall : null, leg);
            return new UcmaAudioVideoCallSession(leg, call.FromUri);
        }

        /// <summary>Dials the destination into the conference; the agent's call is the last one invited.</summary>
        public async Task InviteToConference(ConferenceInviteMode inviteMode, string destination, TimeSpan timeout, List<KeyValuePair<string, string>> customHeaders)
        {
            IsInvitingParticipant = true;
            try
            {
                AgentB2BCall = await WithTimeout(DialIn(destination), timeout);
            }
            finally
            {
                IsInvitingParticipant = false;
            }
        }

        /// <summary>Dials the supervisor into the conference; what the supervisor hears is routed afterwards.</summary>
        public async Task<UcmaSupervisorAudioVideoCallSession> InviteSupervisorToConference(string supervisorUri, string agentUri, TimeSpan timeout,
            List<KeyValuePair<string, string>> customHeaders)
        {
            var backToBack = await WithTimeout(DialIn(supervisorUri), timeout);
            return new UcmaSupervisorAudioVideoCallSession(backToBack, (AudioVideoCall)backToBack.Call2, supervisorUri);
        }

        /// <summary>Ends the invite under way, if any.</summary>
        public async Task<bool> CancelInviteToConference()
        {
            if (!IsInvitingParticipant || AgentB2BCall == null)
            {
                return false;
            }
            await AgentB2BCall.TerminateAsync();
            return true;
        }

        public async Task RemoveFromConference(string uri)
        {
            foreach (var endpoint in Conference.GetRemoteParticipantEndpoints().Where(p => UcmaHelper.Contains(p.Participant.Uri, uri, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                await Conference.EjectAsync(endpoint.Participant);
            }
        }

        /// <summary>Ejects every remote participant through the control leg's conference, then ends the back-to-back calls.</summary>
        public async Task RemoveAllParticipantsFromConference(UcmaAudioVideoCallSession controlCallLeg)
        {
            var conference = controlCallLeg.AudioVideoCall.Conversation.ConferenceSession;
            foreach (var endpoint in conference.GetRemoteParticipantEndpoints().ToList())
            {
                await conference.EjectAsync(endpoint.Participant);
            }
            await TerminateBackToBackCalls();
            State = ConferenceState.Terminated;
        }

        public ParticipantEndpoint GetParticipantEndpoint(AudioVideoCall callLeg, ParticipantEndpointType type, Func<ParticipantEndpoint, bool> match = null)
        {
            if (type == ParticipantEndpointType.LocalControl)
            {
                return new ParticipantEndpoint(callLeg.Conversation.LocalParticipant, callLeg.CallId);
            }
            return callLeg.Conversation.ConferenceSession.GetRemoteParticipantEndpoints().FirstOrDefault(p => match == null || match(p));
        }

        public Task RemoveParticipantFromDefaultRouting(AudioVideoCall callLeg, ParticipantEndpoint endpoint)
        {
            return callLeg.Conversation.ConferenceSession.AudioVideoMcuSession.RemoveFromDefaultMcuRoutingAsync(endpoint, new RemoveFromDefaultRoutingOptions());
        }

        /// <summary>Routes the leg's audio to (outgoing) and from (incoming) the participant.</summary>
        public Task ModifyAudioRouting(AudioVideoCall callLeg, ParticipantEndpoint endpoint, RouteUpdateOperation outgoing, RouteUpdateOperation incoming)
        {
            if (endpoint == null || callLeg.AudioVideoMcuRouting == null)
            {
                Logger.Log(this, Level.Warning, "[{0}] - No participant or MCU routing to route call [{1}] to", ConferenceId, callLeg.CallId);
                return Task.FromResult<object>(null);
            }
            return callLeg.AudioVideoMcuRouting.UpdateAudioRoutesAsync(
                new List<OutgoingAudioRoute> { new OutgoingAudioRoute(endpoint) { Operation = outgoing } },
                new List<IncomingAudioRoute> { new IncomingAudioRoute(endpoint) { Operation = incoming } });
        }

        public void Dispose()
        {
            if (State != ConferenceState.Terminated)
            {
                State = ConferenceState.Terminated;
                TerminateBackToBackCalls().LogExceptions();
            }
            ControlCallLeg.Dispose();
        }

        /// <summary>A leg that joins the conference presenting the URI.</summary>
        private async Task<AudioVideoCall> JoinLeg(string impersonatedUri)
        {
            var leg = new AudioVideoCall(new Conversation(mEndpoint));
            leg.Conversation.Impersonate(impersonatedUri, String.Empty, String.Empty);
            await leg.Conversation.ConferenceSession.JoinConferenceAsync(Conference.ConferenceUri, new ConferenceJoinOptions());
            await leg.EstablishAsync(new AudioVideoCallEstablishOptions());
            return leg;
        }

        /// <summary>Calls the destination and joins it back to back with a conference leg that presents it.</summary>
        private async Task<BackToBackCall> DialIn(string destination)
        {
            var leg = await JoinLeg(destination);
            var outbound = new AudioVideoCall(new Conversation(mEndpoint));
            return await EstablishBackToBack(outbound, leg);
        }

        private async Task<BackToBackCall> EstablishBackToBack(AudioVideoCall farCall, AudioVideoCall conferenceLeg)
        {
            var backToBack = new BackToBackCall(farCall, conferenceLeg);
            await backToBack.EstablishAsync();
            lock (mBackToBackCalls)
            {
                mBackToBackCalls.Add(backToBack);
            }
            return backToBack;
        }

        private async Task TerminateBackToBackCalls()
        {
            List<BackToBackCall> calls;
            lock (mBackToBackCalls)
            {
                calls = mBackToBackCalls.ToList();
                mBackToBackCalls.Clear();
            }
            foreach (var call in calls)
            {
                await call.TerminateAsync();
            }
        }

        private static async Task<T> WithTimeout<T>(Task<T> task, TimeSpan timeout)
        {
            if (await Task.WhenAny(task, Task.Delay(timeout)) != task)
            {
                throw new TimeoutException("Timeout");
            }
            return await task;
        }
    }
}
