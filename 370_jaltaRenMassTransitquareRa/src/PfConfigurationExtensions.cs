namespace jaltaRen.MassTransit.quareRa
{
    using System;
    using System.IO;
    using BAL.Settings;
    using global::MassTransit.BusConfigurators;
    using global::MassTransit.Util;
    using Logging;

    /// <summary>
    /// Extension methods that install the framework logger as the bus logger. The configurator
    /// argument is never read, so logging is set for the whole process.
    /// </summary>
    public static class PfConfigurationExtensions
    {
        /// <summary>
        /// Uses the framework logging.
        /// </summary>
        /// <param name="configurator">The configurator.</param>
        public static void UsePfLogging([CanBeNull] this ServiceBusConfigurator configurator)
        {
            PfLogger.Use();
        }


        /// <summary>
        /// Uses the framework logging. Sets up standard logging and, if configFileName
        /// exists in the application directory, uses the logger with that file.
        /// </summary>
        /// <param name="configurator">The configurator.</param>
        /// <param name="configFileName">Name of the configuration file.</param>
        public static void UsePfLogging(
            [NotNull] this ServiceBusConfigurator configurator,
            string configFileName)
        {
            // Standard logging is set up before the bus logger is installed, so the framework is
            // ready once the bus starts logging.
            ConfigureLogging();
            PfLogger.Use();
            var logConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFileName);
            // The second Use call happens only when the file exists next to the application;
            // otherwise the logger installed above stays.
            if (new FileInfo(logConfigPath).Exists)
            {
                PfLogger.Use(logConfigPath);
            }
        }


        private static void ConfigureLogging(string logsDir = null)
        {
            // A null or empty argument falls back to Common.LogsDir.
            if (string.IsNullOrEmpty(logsDir))
            {
                logsDir = Common.LogsDir;
            }

            try
            {
                Framework.Common.Logging.Logger.Detailed.SetupStandardLogging(logsDir, Framework.Common.Logging.Level.Verbose);
            }
            catch (Exception)
            {
            }
        }
    }
}
