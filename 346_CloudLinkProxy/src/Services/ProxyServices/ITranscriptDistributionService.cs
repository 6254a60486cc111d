using CloudLinkProxy.Services.Common;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Distributes chat transcripts to the router; started by ServerConnection.
    /// </summary>
    public interface ITranscriptDistributionService : IService
    {
    }
}
