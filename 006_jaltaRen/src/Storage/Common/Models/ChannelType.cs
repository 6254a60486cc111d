namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// The channel an outgoing item is sent through.
    /// </summary>
    public enum ChannelType
    {
        SMTP,
    }
}
