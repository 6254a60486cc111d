namespace jaltaRen.Framework.Common.Logging
{
    /// <summary>
    /// Fatal is -1, so it sorts below None. Error through Trace rise by one with verbosity, from 1
    /// to 5, and level comparisons by number depend on this order.
    /// </summary>
    public enum Level   
    {            
        Fatal = -1, //use this for a message that needs to be logged regardless of level
        /// <summary>
        /// Indicates no logging level
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates an Error log
        /// </summary>
        Error = 1,
        /// <summary>
        /// Indicates a Warning log
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Indicates an Info log
        /// </summary>
        Info = 3,
        /// <summary>
        /// Indicates a Verbose log
        /// </summary>
        Verbose = 4,
        /// <summary>
        /// Indicates a Trace log
        /// </summary>
        Trace = 5
    }
}
