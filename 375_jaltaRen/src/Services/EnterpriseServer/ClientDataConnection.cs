using System;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// This interface is to be used for exchange of data with CCA clients.  This is normally 
    /// going to be implemented by a wrapper class for TcpListener connections
    /// </summary>
    public interface ClientDataConnection
    {
        // the communication handle
        Int64 Handle { get; }

        /// <summary>
        /// Callers can check this before Send; the interface itself does not state what Send does
        /// on a closed connection.
        /// </summary>
        Boolean IsConnected { get; }

        // send data to the client
        void Send(Byte[] dataBuffer, int size);

        // remote hostname
        String RemoteAddress { get; }

        // close the connection
        void Close();
    }
}
