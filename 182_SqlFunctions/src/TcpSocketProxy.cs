using System.Net.Sockets;
namespace SqlFunctions
{
    /// <summary>
    /// Socket connection that forwards its notifications to the owning host.
    /// </summary>
    internal sealed class TcpSocketProxy: TcpSocketBase
    {

        /// <summary>
        /// Typed reference to the owner, so notifications can be forwarded without casting.
        /// </summary>
        private ConnectionHost Host;

        /// <summary>
        /// Creates a wrapper class for the given socket.
        /// </summary>
        /// <param name="owner">The error reporter object.</param>
        /// <param name="socket">The socket.</param>
        /// <param name="syncObject">The object to be used for synchronization.</param>
        public TcpSocketProxy(ConnectionHost owner, Socket socket, object syncObject) : base(owner, socket, syncObject) => this.Host = owner;

        /// <summary>
        /// Forwards an error to the host.
        /// </summary>
        /// <param name="error">The error details.</param>
        public override void HandleError(Asn1Exception error) => this.Host.fv(error);

        /// <summary>
        /// Forwards an asynchronous error notification to the host.
        /// </summary>
        /// <param name="error">The error details.</param>
        public override void NotifyErrorAsync(Asn1Exception error) => this.Host.fn(error);

        /// <summary>
        /// Forwards received data to the host.
        /// </summary>
        /// <param name="buffer">The data buffer.</param>
        /// <param name="flag">The flag passed along with the data.</param>
        public override void OnDataReceived(byte[] buffer, bool flag) => this.Host.rK(buffer, flag);

        /// <summary>
        /// Forwards a socket error to the host.
        /// </summary>
        /// <param name="error">The error details.</param>
        public override void OnWriteError(Asn1Exception error) => this.Host.fE(error);

        /// <summary>
        /// Notifies the host.
        /// </summary>
        public override void OnConnected() => this.Host.fp();

        /// <summary>
        /// Forwards a write notification to the host.
        /// </summary>
        /// <param name="actualSent">The number of bytes were written.</param>
        /// <param name="buffer">The data buffer.</param>
        public override void OnDataSent(int actualSent, byte[] buffer) => this.Host.rf(actualSent, buffer);
    }

}
