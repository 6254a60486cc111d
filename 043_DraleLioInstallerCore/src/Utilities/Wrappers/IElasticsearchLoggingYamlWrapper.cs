namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Provides operations to update the Elasticsearch yaml file for Logging
    /// </summary>
    public interface IElasticsearchLoggingYamlWrapper
    {
        /// <summary>
        /// Updates the Elasticsearch yaml file for Logging
        /// </summary>
        /// <param name="loggingFilePath">The path to the Elasticsearch logging file.</param>
        void ConfigureElasticsearchLogging(string loggingFilePath);
    }
}
