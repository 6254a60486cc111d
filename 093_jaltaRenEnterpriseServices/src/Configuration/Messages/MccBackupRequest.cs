using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using System.Data;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// A request to Backup the MCC Environment
    /// </summary>
    [XmlType(Namespace = jaltaRen.EnterpriseServices.Configuration.NamespaceConstants.Messages,
        TypeName = "MccBackupRequest")]
    public class MccBackupRequest : BackupRestoreBase
    {
        #region Fields
        /// <summary>
        /// Set by the client and sent with the request; nothing in this class reads it.
        /// </summary>
        private bool m_isLocal;
        private string m_fileName;
        private List<string> m_tables;
        private System.Data.XmlWriteMode m_xmlWriteMode = System.Data.XmlWriteMode.IgnoreSchema;
        private static List<string> mtables;
        /// <summary>
        /// Builds a new list of five fixed table names on every call and stores it in the shared
        /// static field, so each instance receives its own list object.
        /// </summary>
        private static List<string> MCCpopulate()
        {
            // Locking on the type serialises concurrent constructors, so the static field is never
            // reassigned while another call is filling it.
            lock (typeof(MccBackupRequest))
            {
                mtables = new List<string>();
                mtables.Add("tblExchange_Case");
                mtables.Add("tblExchange_Customer");
                mtables.Add("tblExchange_Message");
                mtables.Add("tblExchange_MessageAttributes");
                mtables.Add("tblExchange_MessageTracker");
                return mtables;
            }
        }
        #endregion
        /// <summary>
        /// Initializes a new <see cref="MccBackupRequest"/> instance.
        /// </summary>
        public MccBackupRequest()
        {
            // Every new request starts with the default table list; a caller may replace it through
            // Tables, and the XML serializer through TablesXml.
            m_tables = MCCpopulate();
        }

        /// <summary>
        /// Indicates if the backup is local
        /// </summary>
        public bool IsLocal
        {
            get { return m_isLocal; }
            set { m_isLocal = value; }
        }
        /// <summary>
        /// The file name to use to store the backup
        /// </summary>
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        /// <summary>
        /// The table(s) to backup
        /// </summary>
        [XmlIgnore]
        public List<string> Tables
        {
            get { return m_tables; }
            set { m_tables = value; }
        }

        /// <summary>
        /// The table(s) to backup, as written to and read from XML; reading replaces the whole list
        /// </summary>
        [XmlArray("Tables")]
        public string[] TablesXml
        {
            get { return m_tables == null ? null : m_tables.ToArray(); }
            set { m_tables = value == null ? null : new List<string>(value); }
        }

        /// <summary>
        /// Defaults to IgnoreSchema, so a backup written with this mode holds rows without the
        /// schema unless the caller picks another mode.
        /// </summary>
        public System.Data.XmlWriteMode XmlWriteMode
        {
            get { return m_xmlWriteMode; }
            set { m_xmlWriteMode = value; }
        }
    }
}
