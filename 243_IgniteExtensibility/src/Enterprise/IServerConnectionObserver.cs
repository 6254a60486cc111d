/*
 * Callback contract matching the six connection events of IServerConnection, each call receiving
 * the connection that raised it.
 */
namespace Ignite.Extensibility.Enterprise
{
    public interface IServerConnectionObserver 
    {
        void OnConnecting(IServerConnection server);
        /// <summary>
        /// A failure passes a return code string, whereas a fault passes an error message.
        /// </summary>
        void OnConnectionFailed(IServerConnection server, string returnCode);
        void OnConnectionFaulted(IServerConnection server, string errorMessage);
        void OnConnected(IServerConnection server);
        void OnDisconnecting(IServerConnection server);
        void OnDisconnected(IServerConnection server);
    }
}
