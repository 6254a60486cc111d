/*
 * Declares the gateway's shared enumerations for audio playback channel, party, blind transfer,
 * call, endpoint and hold states. Several members have explicit values, so their numbers do not
 * simply follow declaration order.
 */
namespace Elderix.PlatformGateway
{
    public enum AudioPlaybackChannel
    {
        Both,
        AChannel,
        BChannel,
        /// <summary>
        /// Both, AChannel and BChannel take 0, 1 and 2 implicitly, so None follows at 3.
        /// </summary>
        None = 3,
        Local = 4,
    }


    /// <summary>What the other party of a connected leg is.</summary>
    public enum PartyTypes
    {
        Customer,
        Callee,
        External,
    }


    public enum BlindTransferState
    {
        None,
        HoldParty,
        DestinationParty,
        TransferringParty,
        /// <summary>
        /// NONE has the same value as None (0), so the two names compare equal.
        /// </summary>
        NONE = None,
        /// <summary>
        /// AGENT starts at 4, after the implicit values 0 to 3 of the first four members.
        /// </summary>
        AGENT = 4,
        Accepted = 5,
        Alerting = 6,
        Initial = 7,
        PartyA = 8,
        PartyB = 9,
        Pending = 10,
        Transferring = 11,
    }


    public enum CallState
    {
        Unknown = -1,
        Idle = 0,
        Incoming = 1,
        Establishing = 2,
        Established = 3,
        /// <summary>
        /// Values 4 and 6 are skipped, so casting either number gives an unnamed CallState.
        /// </summary>
        Transferring = 5,
        Terminating = 7,
        Terminated = 8,
        Parking = 9,
        Holding = 10,
        Conferencing = 11,
        Conferenced = 12
    }

    public enum CallType
    {
        Normal,
        Silent,
        Whisper,
        Barge
    }

    public enum EndpointState
    {
        Idle = 0,
        Establishing = 1,
        Established = 2,
        Reestablishing = 3,
        Draining = 4,
        Terminating = 5,
        Terminated = 6,
    }

    public enum HoldType
    {
        None = 0,
        Park = 1,
        Hold = 2,
        Dynamic = 3,
    }
}
