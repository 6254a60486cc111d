using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections.Generic;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [System.Xml.Serialization.XmlType(Namespace = ES_XmlNamespaces.ConfigurationMessagesNS,
        TypeName = "BackupRequest")]
    public class BackupRequest : BackupRestoreBase
    {
        public BackupRequest()
        {
            // A new request writes data without an inline schema unless the caller picks another
            // mode.
            this.XmlWriteMode = XmlWriteMode.IgnoreSchema;
        }

        public bool IsLocal { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The list of table names to back up. Nothing here fills it, so a request built with the
        /// parameterless constructor carries null.
        /// </summary>
        public List<string> Tables { get; set; }
        public XmlWriteMode XmlWriteMode { get; set; }
        public Version SchemaVersion { get; set; }
        public bool BackupAll { get; set; }
        public jaltaRen.DataAccess.DataSetExecutionConfig DataSetExecutionConfig { get; set; }
        public bool SaveAllReports { get; set; }
        public string ServerVersion { get; set; }
    }
}
