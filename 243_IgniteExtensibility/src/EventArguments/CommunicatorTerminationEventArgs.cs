using System;

namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Reports the outcome of terminating the Communicator; the error text is kept in a property
    /// named LaunchError.
    /// </summary>
    public class CommunicatorTerminationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error thrown when terminating the Communicator if any
        /// </summary>
        public string LaunchError { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorTerminationEventArgs" /> class with an empty error.
        /// </summary>
        public CommunicatorTerminationEventArgs()
            : this(string.Empty)
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicatorTerminationEventArgs"/> class indicating an error
        /// related to launching or terminating in some way.
        /// </summary>
        /// <param name="errorMessage">
        /// The error message for the other app regarding a launch or terminate.
        /// </param>
        public CommunicatorTerminationEventArgs(string errorMessage)
        {
            LaunchError = errorMessage;
        }
    }
}
