namespace Ignite.Extensibility.EventArguments
{
    /// <summary>
    /// Represents the attached docking position of the Communicator window
    /// </summary>
    public enum CommunicatorPosition
    {
        /// <summary>
        /// Left or right side for docking the Communicator window.
        /// </summary>
        Left,
        Right
    }
}
