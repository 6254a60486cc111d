namespace jaltaRen.Framework.Common.Logging.Core
{
    /// <summary>
    /// Specifies the destination to which the logged event shall be send.
    /// </summary>
    public enum ELoggingDestination
    {
        /// <summary>
        /// Send the logged event to the local logger medium only.
        /// </summary>
        Local,
        /// <summary>
        /// Send the logged event to the remote logging destination only.
        /// </summary>
        Remote,
        /// <summary>
        /// Send the logged event to the local logger medium and to the remote logging destination.
        /// </summary>
        Both
    }
}
