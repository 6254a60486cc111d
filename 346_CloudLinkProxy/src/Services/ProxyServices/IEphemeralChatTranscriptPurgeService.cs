using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Purges ephemeral chat transcripts; started by ServerConnection.
    /// </summary>
    public interface IEphemeralChatTranscriptPurgeService : IService
    {
    }
}
