/*
 * Client id and secret pair for a remote daemon.
 */
namespace CloudLinkProxy.Models
{
    public class RemoteDaemonCredentialModel
    {
        public string RemoteDaemonClientId { get; set; }
        public string RemoteDaemonClientSecret { get; set; }
    }
}
