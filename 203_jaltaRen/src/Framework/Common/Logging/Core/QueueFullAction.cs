namespace jaltaRen.Framework.Common.Logging.Core
{
    /// <summary>
    /// Chooses what the logger does when its event queue is full. Each choice either drops an event
    /// or blocks the caller.
    /// </summary>
    public enum QueueFullAction
    {
        /// <summary>
        /// Causes the logger to drop the oldest event in the queue to make room for the event being logged.
        /// </summary>
        DropOldestEventInQueue,
        /// <summary>
        /// Causes the logger to drop the event being logged.
        /// </summary>
        DropEventBeingLogged,
        /// <summary>
        /// Causes the logger to block on until space is available. This prevents additional events from being logged. However, events that are already logged are processed immediately.
        /// </summary>
        BlockLogEventUntilSpaceAvailable
    }
}
