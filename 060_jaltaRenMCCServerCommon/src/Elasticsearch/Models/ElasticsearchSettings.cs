/*
 * Holds the fixed Elasticsearch type names and a date format, and works out which endpoints to
 * connect to. A non-empty comma-separated setting wins; otherwise a single localhost endpoint is
 * used, with its scheme following the TLS setting.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models
{
    internal static class ElasticsearchSettings
    {
        internal const string MsgRecordTypeName = "msgrecord";
        internal const string VoiceRecordTypeName = "voicerecord";
        internal const string ContactRecordTypeName = "contactrecord";
        internal const string CaseRecordTypeName = "caserecord";
        internal const string PopularityRecordTypeName = "popularityrecord";
        internal const string ReplyTemplateRecordTypeName = "replytemplaterecord";

        internal const string DateTimeFormat = "date_optional_time";

        internal static string[] ElasticsearchEndpoints
            => ConfiguredElasticsearchEndpoints ?? new[] { ElasticsearchLocalEndpoint };

        internal static string ElasticsearchLocalEndpoint => $"http{(BAL.Settings.Common.ElasticTLS ? "s" : string.Empty)}://localhost:9200";
        internal static string ElasticsearchLocalRemoteIndexEndpoint => $"http{(BAL.Settings.Common.ElasticTLS ? "s" : string.Empty)}://localhost:9201";
        
        /// <summary>
        /// Split keeps whitespace and empty pieces, so "a, b," yields "a", " b" and "". Callers
        /// must trim entries before building a Uri. A non-empty setting always yields at least one
        /// entry.
        /// </summary>
        private static string[] ConfiguredElasticsearchEndpoints
            => !string.IsNullOrEmpty(Properties.Settings.Default.CommaDelimitedElasticsearchEndpoints)
                ? Properties.Settings.Default.CommaDelimitedElasticsearchEndpoints.Split(',')
                : null;
    }
}
