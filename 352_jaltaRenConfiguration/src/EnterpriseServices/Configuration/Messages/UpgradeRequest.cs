using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// When an element is absent, the flags default to false and the strings and RestoreData to
    /// null. RestoreData travels inline as base64 text, so a 3 MB restore file adds about 4 MB to
    /// the message.
    /// </summary>
    [XmlType("UpgradeRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpgradeRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        /// <summary>
        /// Should we attempt to migrate the 4.x data.
        /// </summary>
        public bool MigrateData { get; set; }

        /// <summary>
        /// The connection string to connect to the 4.x database framework.
        /// </summary>
        public string Version4ConnectionString { get; set; }

        /// <summary>
        /// Should we copy the 4.x data directory (log and report files)?.
        /// </summary>
        public bool CopyDataDir { get; set; }

        /// <summary>
        /// The path of the 4.x Data directy that houses the log and reports files.
        /// </summary>
        public string DataDirPath { get; set; }

        /// <summary>
        /// If this is a one click upgrade then we will transmit the data in this variable.
        /// </summary>
        public byte[] RestoreData { get; set; }

        /// <summary>
        /// If this is a one click upgrade then we will transmit the filename of the restore file.
        /// </summary>
        public string RestoreFileName { get; set; }

        /// <summary>
        /// Should we summarize the database after the upgrade.
        /// </summary>
        public bool SummarizeAfterUpgrade { get; set; }
    }
}
