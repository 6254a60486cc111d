namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    /// <summary>
    ///     Different log levels available
    /// </summary>
    public enum LoggingLevel
    {
        /// <summary>
        ///     Log can be forced even with "silent" logging
        /// </summary>
        Silent = 0,

        /// <summary>
        ///     Error log level
        /// </summary>
        Error = 1,

        /// <summary>
        ///     Warning log level
        /// </summary>
        Warning = 2,

        /// <summary>
        ///     Informational log level
        /// </summary>
        Info = 3,

        /// <summary>
        ///     Comment log level
        /// </summary>
        Comment = 4
    }
}
