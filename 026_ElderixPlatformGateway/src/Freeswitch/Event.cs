namespace Elderix.PlatformGateway.Freeswitch
{
    /// <summary>
    /// The FreeSWITCH channel events that <see cref="Events"/> holds.
    /// </summary>
    public enum Event
    {
        ChannelAnswer,
        ChannelBridge,
        ChannelCreate,
        ChannelDestroy,
        ChannelExecute,
        ChannelHangup,
        ChannelOutgoing,
        ChannelPark,
        ChannelProgress,
        ChannelState,
        ChannelUnbridge,
        ChannelUnpark
    }
}
