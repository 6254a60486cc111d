namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    /// <summary>
    ///     Enumeration of valid change types for the queue snapshots
    /// </summary>
    internal enum SnapShotChangeType
    {
        /// <summary>
        ///     An item has been enqueued
        /// </summary>
        ItemEnqueued = 0,

        /// <summary>
        ///     An item has been requeued from AAG
        /// </summary>
        ItemRequeued = 1,

        /// <summary>
        ///     An item has been removed from the queue
        /// </summary>
        ItemRemoved = 2,

        /// <summary>
        ///     The priority of an item has changed
        /// </summary>
        PriorityChanged = 3
    }
}
