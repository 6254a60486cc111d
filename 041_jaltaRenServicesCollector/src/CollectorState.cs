namespace jaltaRen.Services.Collector {
    /// <summary>
    /// Lifecycle of a collector. Unknown is the default value 0.
    /// </summary>
    public enum CollectorState {
        Unknown = 0,
        Initializing,
        /// <summary>
        /// Collector is running
        /// </summary>
        Collecting,
        Stopped
    }
}
