using System;

namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Reports a change in the Communicator connection; the parameterless form reports Connected.
    /// </summary>
    public class CommunicatorConnectionChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the type of the change that occurred regarding the Communicator connection status
        /// </summary>
        public ConnectionStatus ConnectionStatus { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorConnectionChangeEventArgs"/> class initializing the 
        /// <see cref="ConnectionStatus"/> to <see cref="ConnectionStatus.Connected"/> by default.
        /// </summary>
        public CommunicatorConnectionChangeEventArgs()
            : this(ConnectionStatus.Connected)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorConnectionChangeEventArgs"/> class.
        /// </summary>
        /// <param name="connectionStatus">
        /// A value indicating a <see cref="ConnectionStatus"/> that has changed.
        /// </param>
        public CommunicatorConnectionChangeEventArgs(ConnectionStatus connectionStatus)
        {
            ConnectionStatus = connectionStatus;
        }
    }
}
