using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Rtc.Collaboration;
using Microsoft.Rtc.Collaboration.AudioVideo;

namespace Elderix.PlatformGateway.Interfaces
{
    /// <summary>How a call is brought into a conference: as the client it is (a back-to-back leg).</summary>
    public enum InviteMode { Client }

    /// <summary>How a party is invited into a conference: dialled as a client.</summary>
    public enum ConferenceInviteMode { Client }
}

namespace Elderix.PlatformGateway
{
    public enum ConferenceJoinMode { Client }

    public enum ConferenceState { Idle, Active, Terminated }

    /// <summary>Which participant endpoint of a conference leg: the leg's own (its control) or a remote one.</summary>
    public enum ParticipantEndpointType { LocalControl, Remote }

    /// <summary>A music-on-hold endpoint of a music engine: its player plays hold music into a call's flow.</summary>
    public interface IEndpoint
    {
        IMusicOnHoldPlayer MOHPlayer { get; }
    }

    public interface IMusicOnHoldPlayer
    {
        void PlayMusic(string callId, AudioVideoFlow flow);

        /// <summary>Stops the music of the call; waitForStop waits for the player to have stopped.</summary>
        Task StopMusic(string callId, AudioVideoFlow flow, bool waitForStop);
    }

    /// <summary>Waits for one participant (by URI) to join a conference's MCU.</summary>
    public class ParticipantAttendanceEvent
    {
        private readonly ManualResetEvent mJoined = new ManualResetEvent(false);
        private string mParticipantUri;

        public void SetParticipant(string participantUri)
        {
            lock (mJoined)
            {
                mParticipantUri = participantUri;
                mJoined.Reset();
            }
        }

        public void Signal(string joinedUri)
        {
            lock (mJoined)
            {
                if (UcmaHelper.Contains(joinedUri, mParticipantUri, StringComparison.OrdinalIgnoreCase) ||
                    UcmaHelper.Contains(mParticipantUri, joinedUri, StringComparison.OrdinalIgnoreCase))
                {
                    mJoined.Set();
                }
            }
        }

        public bool WaitOne(int millisecondsTimeout)
        {
            return mJoined.WaitOne(millisecondsTimeout);
        }
    }

    public class SupervisorB2BCallStateEventArgs : EventArgs
    {
        public SupervisorB2BCallStateEventArgs(string supervisorSipAddress, BackToBackCallStateChangedEventArgs args)
        {
            SupervisorSipAddress = supervisorSipAddress;
            BackToBackCallStateChangedEventArgs = args;
        }

        public string SupervisorSipAddress { get; }
        public BackToBackCallStateChangedEventArgs BackToBackCallStateChangedEventArgs { get; }
    }
}
