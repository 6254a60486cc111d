using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration;
using Microsoft.Rtc.Collaboration.AudioVideo;

namespace Elderix.PlatformGateway
{
    /// <summary>
    /// The UCMA begin/end operations that the Lync call sessions await, as tasks.
    /// </summary>
    public static class UcmaExtensions
    {
        public static Task JoinConferenceAsync(this ConferenceSession session, string conferenceUri, ConferenceJoinOptions options)
        {
            return Task.Factory.FromAsync((cb, state) => session.BeginJoin(conferenceUri, options, cb, state), session.EndJoin, null);
        }

        public static Task EjectAsync(this ConferenceSession session, ConversationParticipant participant)
        {
            return Task.Factory.FromAsync((cb, state) => session.BeginEject(participant, cb, state), session.EndEject, null);
        }

        public static Task EstablishAsync(this AudioVideoCall call, AudioVideoCallEstablishOptions options)
        {
            return Task.Factory.FromAsync((cb, state) => call.BeginEstablish(options, cb, state), call.EndEstablish, null);
        }

        public static Task EstablishAsync(this BackToBackCall call)
        {
            return Task.Factory.FromAsync(call.BeginEstablish, call.EndEstablish, null);
        }

        public static Task TerminateAsync(this BackToBackCall call)
        {
            return Task.Factory.FromAsync(call.BeginTerminate, call.EndTerminate, null);
        }

        public static Task DialOutAsync(this AudioVideoMcuSession session, string destinationUri, McuDialOutOptions options)
        {
            return Task.Factory.FromAsync((cb, state) => session.BeginDialOut(destinationUri, options, cb, state), session.EndDialOut, null);
        }

        public static Task AddDefaultMcuRoutingAsync(this AudioVideoMcuSession session, ParticipantEndpoint endpoint, AddToDefaultRoutingOptions options)
        {
            return Task.Factory.FromAsync((cb, state) => session.BeginAddToDefaultRouting(endpoint, options, cb, state), session.EndAddToDefaultRouting, null);
        }

        public static Task RemoveFromDefaultMcuRoutingAsync(this AudioVideoMcuSession session, ParticipantEndpoint endpoint, RemoveFromDefaultRoutingOptions options)
        {
            return Task.Factory.FromAsync((cb, state) => session.BeginRemoveFromDefaultRouting(endpoint, options, cb, state), session.EndRemoveFromDefaultRouting, null);
        }

        public static Task UpdateAudioRoutesAsync(this AudioVideoMcuRouting routing, IList<OutgoingAudioRoute> outgoingRoutes, IList<IncomingAudioRoute> incomingRoutes)
        {
            return Task.Factory.FromAsync((cb, state) => routing.BeginUpdateAudioRoutes(outgoingRoutes, incomingRoutes, cb, state), routing.EndUpdateAudioRoutes, null);
        }

        /// <summary>Incoming routes first (the tone leg changes only those).</summary>
        public static Task UpdateAudioRoutesAsync(this AudioVideoMcuRouting routing, IList<IncomingAudioRoute> incomingRoutes, IList<OutgoingAudioRoute> outgoingRoutes)
        {
            return routing.UpdateAudioRoutesAsync(outgoingRoutes, incomingRoutes);
        }

        /// <summary>The exception's type and message, those of each inner exception, and the stack, for a log line.</summary>
        public static string ToDetailedString(this Exception exception)
        {
            var text = new StringBuilder();
            for (var e = exception; e != null; e = e.InnerException)
            {
                if (text.Length > 0) text.Append(" ---> ");
                text.Append(e.GetType().FullName).Append(": ").Append(e.Message);
            }
            return text.Append(Environment.NewLine).Append(exception?.StackTrace).ToString();
        }
    }

    public static class UcmaHelper
    {
        /// <summary>Whether the UCMA 4.0 runtime (the Microsoft.Rtc.Collaboration assembly) loads on this machine.</summary>
        public static bool IsUcma4Dot0RuntimeInstalled()
        {
            return Type.GetType("Microsoft.Rtc.Collaboration.CollaborationPlatform, Microsoft.Rtc.Collaboration") != null;
        }

        public static bool Contains(string source, string value, StringComparison comparison)
        {
            return source != null && value != null && source.IndexOf(value, comparison) >= 0;
        }
    }

    public static class UcmaExceptionHelper
    {
        /// <summary>The one exception a failed UCMA operation raised, else the aggregate as it is.</summary>
        public static Exception TranslateException(AggregateException exception)
        {
            var flat = exception.Flatten();
            return flat.InnerExceptions.Count == 1 ? flat.InnerExceptions[0] : flat;
        }
    }
}
