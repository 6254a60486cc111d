/*
 * Declares a socket client contract: connect and disconnect calls, connection state, the local
 * endpoint, and four events typed by delegates from jaltaRen.Net.Sockets.Client.
 */
#region Using
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
#endregion

namespace jaltaRen.Net.Sockets
{
    public interface IClient
    {
        void Connect();
        void Disconnect();
        bool IsConnected { get; }
        string LocalIPAddress { get; }
        int LocalPort { get; }

        event jaltaRen.Net.Sockets.Client.ConnectedEvent Connected;
        event jaltaRen.Net.Sockets.Client.DataReceivedEvent DataReceived;
        event  jaltaRen.Net.Sockets.Client.DisconnectedEvent Disconnected;
        event  jaltaRen.Net.Sockets.Client.ErrorEvent Error;
    }

    /// <summary>
    /// Internal two-state marker for a handler: 0 means unregistered, 1 means registered.
    /// </summary>
    internal enum RegistrationOnServer
    {
        UnregisteredClientHandler = 0,
        RegisteredClientHandler = 1
    }
    
}
