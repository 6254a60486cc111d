using System;

namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Reports where the Communicator has moved; the parameterless form reports Right.
    /// </summary>
    public class CommunicatorPositionChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the position that the Communicator has moved to
        /// </summary>
        public CommunicatorPosition Position { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorPositionChangeEventArgs" /> class with a position
        /// of <see cref="CommunicatorPosition.Right"/> by default.
        /// </summary>
        public CommunicatorPositionChangeEventArgs()
            : this(CommunicatorPosition.Right)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorPositionChangeEventArgs"/> class.
        /// </summary>
        /// <param name="position">The new <see cref="CommunicatorPosition"/>.</param>
        public CommunicatorPositionChangeEventArgs(CommunicatorPosition position)
        {
            Position = position;
        }
    }
}
