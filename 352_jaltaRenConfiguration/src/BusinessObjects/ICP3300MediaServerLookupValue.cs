/*
 * Holds one media server's settings as plain auto-properties on top of MediaServerBaseLookupValue.
 * The class adds no logic, so each value is exactly what a caller assigned, and [Serializable]
 * lets instances be serialized.
 */
using System;
using System.Configuration;
using System.Linq;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Lookup values of an ICP3300 media server.
    /// </summary>

    [Serializable]
    public class ICP3300MediaServerLookupValue: MediaServerBaseLookupValue
    {
        /// <summary>
        /// Connection strings, IP addresses and the port are kept as raw strings and are not parsed
        /// or checked here. Any that are never set stay null.
        /// </summary>
        public string    ACDConnectionString { get; set; }
        /// <summary>
        /// No constructor or initializer sets these values, so unset numeric settings read 0 and
        /// unset flags read false.
        /// </summary>
        public int    AutoSyncMinutes { get; set; }
        public string    ClusterID { get; set; }
        public string    ClusterIdDigits { get; set; }
        public bool    ClusterSetting { get; set; }
        public bool    FileAllACDStreamRedundantEvents { get; set; }
        public bool    HasACDHotDesking { get; set; }
        public bool    IgnoreACDRTSeqErrorsAsRecordErrors { get; set; }
        public string    IPAddress_SCR1 { get; set; }
        public string    IPAddress_SCR2 { get; set; }
        public bool    IsInGdmMode { get; set; }
        public int    MaxMessagePerSecond { get; set; }
        public int    MaxMitaiMonitors { get; set; }
        public string    MiTAIPort { get; set; }
        public int    MiTAIRunTimeVersion { get; set; }
        public string    PbxVersion { get; set; }
        public bool    RunSimulationMiTAIIsConnected { get; set; }
        public int    SecondsToDelayOpen { get; set; }
        public string    SMDRConnectionString { get; set; }
    }
}
