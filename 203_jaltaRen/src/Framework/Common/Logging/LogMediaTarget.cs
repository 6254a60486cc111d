/*
 * Describes one log destination read from a logMediaTarget configuration element. Each property
 * reads its attribute through the base indexer, and several clamp the value or replace it with a
 * fallback before returning. Key picks the attribute that identifies the destination from
 * MediaType, and LogMediaTargetCollection uses it to key its entries. The file count and file size
 * fall back to Settings.Default when the attribute is absent, because the default is -1.
 */
using System.Configuration;
using jaltaRen.Framework.Common.Properties;

namespace jaltaRen.Framework.Common.Logging
{
    public class LogMediaTarget : ConfigurationElement
    {
        [ConfigurationProperty("mediaType", IsRequired = true)]
        public string MediaType
        {
            get
            {
                return this["mediaType"] as string;
            }
        }

        [ConfigurationProperty("maxLogLevel", IsRequired=false,DefaultValue=5)]
        public int MaxLogLevel
        {
            get
            {
                int logLevel = (int)this["maxLogLevel"];
                // Any value outside 0..5 becomes 5, the default. For example, 9 gives 5 and -1
                // gives 5, while 0 and 3 pass through unchanged.
                if (logLevel < 0 || logLevel > 5)  logLevel = 5;
                return logLevel;
            }
        }
        
        /// <summary>
        /// Uses FilePath for "textFile" and EventLogSource for "eventViewer", compared
        /// case-sensitively. Any other media type returns "", so all such targets share one key in
        /// the collection.
        /// </summary>
        public string Key
        {
            get
            {
                if (MediaType == "textFile")
                    return this.FilePath;
                if (MediaType == "eventViewer")
                    return this.EventLogSource;

                return "";
            }
        }
        [ConfigurationProperty("filePath", IsRequired=false)]
        public string FilePath
        {
            get
            {
                return this["filePath"] as string;
            }
        }
        [ConfigurationProperty("maxFiles", IsRequired=false,DefaultValue=-1)]
        public int MaxFiles
        {
            get
            {
                int maxFiles = (int)this["maxFiles"];
                // Any negative value, including the default -1, falls back to
                // Settings.Default.NumberOfLogFilesToRetain. Zero is kept as 0.
                if (maxFiles < 0) maxFiles = Settings.Default.NumberOfLogFilesToRetain;
                
                return maxFiles;
            }
        }
        [ConfigurationProperty("maxFileSize", IsRequired=false,DefaultValue=-1)]
        public int MaxFileSize
        {
            get
            {
                int maxFileSize = (int)this["maxFileSize"];
                // The setting is given in megabytes and converted to bytes. For example, a setting
                // of 10 gives 10 * 1024 * 1024 = 10485760.
                if (maxFileSize < 0) maxFileSize =
                    Settings.Default.LogFileRolloverSizeInMB * 1024 * 1024;

                return maxFileSize;
            }
        }
        [ConfigurationProperty("deleteOldFiles", IsRequired=false,DefaultValue=true)]
        public bool DeleteOldFiles
        {
            get
            {
                return (bool)this["deleteOldFiles"];
            }
        }
        [ConfigurationProperty("useFlatFileFormat", IsRequired=false,DefaultValue=true)]
        public bool UseFlatFileFormat
        {
            get
            {
                return (bool)this["useFlatFileFormat"];
            }
        }
        [ConfigurationProperty("baseLogLocation", IsRequired=false,DefaultValue="server")]
        public string BaseLogLocation
        {
            get
            {
                return (string)this["baseLogLocation"];
            }
        }
        [ConfigurationProperty("eventLogName", IsRequired=false,DefaultValue="jaltaRen")]
        public string EventLogName
        {
            get
            {
                return this["eventLogName"] as string;
            }
        }
        [ConfigurationProperty("eventLogSource", IsRequired=false,DefaultValue="jaltaRen")]
        public string EventLogSource
        {
            get
            {
                return this["eventLogSource"] as string;
            }
        }
        [ConfigurationProperty("maxEntries", IsRequired=false,DefaultValue=0)]
        public int MaxEntries
        {
            get
            {
                int maxEntries = (int)this["maxEntries"];
                // Negative counts are raised to 0, the same value as the default.
                if (maxEntries < 0) maxEntries = 0;
                return maxEntries;
            }
        }
        [ConfigurationProperty("alwaysOverwrite", IsRequired = false, DefaultValue = true)]
        public bool AlwaysOverwrite
        {
            get
            {
                return (bool)this["alwaysOverwrite"];
            }
        }
        [ConfigurationProperty("logEventHeaderLast", IsRequired = false, DefaultValue = false)]
        public bool LogEventHeaderLast
        {
            get
            {
                return (bool)this["logEventHeaderLast"];
            }
        }
    }
}
