using System;
using Ignite.Extensibility.Services;

namespace Ignite.Extensibility.Enterprise
{
    /// <summary>
    /// Defines an object capable of encapsulating one or more enterprise servers.
    /// </summary>
    public interface IServerConnection
    {
        /// <summary>
        /// ConnectionFailed and ConnectionFaulted carry a string: a return code on a failed
        /// connect, an error message on a fault.
        /// </summary>
        event Action<IServerConnection> Connecting;
        event Action<IServerConnection> Connected;
        event Action<IServerConnection, string> ConnectionFailed;
        event Action<IServerConnection, string> ConnectionFaulted;
        event Action<IServerConnection> Disconnecting;
        event Action<IServerConnection> Disconnected;

        /// <summary>
        /// These four flags expose the lifecycle phases that the events announce.
        /// </summary>
        bool IsConnected { get; }
        bool IsConnecting { get; }
        bool IsDisconnecting { get; }
        bool IsFaulted { get; }

        string ServerName { get; }

        /// <summary>
        /// Attempts to connect to the server.
        /// </summary>
        /// <param name="authentication">Username, password and other authentication information.</param>
        void Connect(IAuthenticationDetails authentication);

        /// <summary>
        /// Attempts to disconnect from the server.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Observers receive the same lifecycle as the events, through IServerConnectionObserver.
        /// </summary>
        void AddObserver(IServerConnectionObserver observer);
        void RemoveObserver(IServerConnectionObserver observer);
    }
}
