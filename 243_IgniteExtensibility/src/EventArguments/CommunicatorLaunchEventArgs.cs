using System;

namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Reports the outcome of launching the Communicator; an empty LaunchError means no error was
    /// given.
    /// </summary>
    public class CommunicatorLaunchEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error encountered when launching the Communicator if any
        /// </summary>
        public string LaunchError { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorLaunchEventArgs" /> class with an empty error.
        /// </summary>
        public CommunicatorLaunchEventArgs()
            : this(string.Empty)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorLaunchEventArgs"/> class indicating an error
        /// related to launching in some way.
        /// </summary>
        /// <param name="errorMessage">
        /// The error message for the other app regarding a launch.
        /// </param>
        public CommunicatorLaunchEventArgs(string errorMessage)
        {
            LaunchError = errorMessage;
        }
    }
}
