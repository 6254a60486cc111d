namespace jaltaRen.MassTransit.quareRa.Logging
{
    using global::MassTransit.Logging;

    /// <summary>
    /// Helps to configure the framework logging as the bus logger
    /// </summary>
    public class PfLogger : ILogger
    {

        /// <summary>
        /// The name is ignored. Every call returns a new PFLog, and all of them write to the same
        /// framework logger.
        /// </summary>
        public ILog Get(string name)
        {
            return new PFLog();
        }

        /// <summary>
        /// Uses the framework logger
        /// </summary>
        public static void Use()
        {
            // This replaces the bus's logger process-wide; the last Use call wins.
            Logger.UseLogger(new PfLogger());
        }

        /// <summary>
        /// Uses the framework logger; the specified file is not read.
        /// </summary>
        /// <param name="file">File.</param>
        public static void Use(string file)
        {
            Logger.UseLogger(new PfLogger());
        }
    }
}
