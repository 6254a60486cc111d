/*
 * Backup request that adds to BackupRestoreBase a local flag, a file name, the tables to back up
 * and the XmlWriteMode to use. A new request starts with five fixed table names and IgnoreSchema;
 * code works with the list through Tables, and the XML serializer through TablesXml as a string
 * array.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Collections.Generic;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/", TypeName = "MccBackupRequest")]
    public class MccBackupRequest : BackupRestoreBase
    {
        private bool m_isLocal;
        private String m_fileName;
        private List<string> m_tables;
        /// <summary>
        /// Static, and overwritten with a new list on each MCCpopulate call; each request still
        /// gets its own list, because the constructor keeps the returned reference.
        /// </summary>
        static List<string> mtables;
        private static List<string> MCCpopulate()
        {
            // The lock spans building and returning the list, so two constructors running at once
            // cannot interleave their Add calls on the shared field.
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

        private XmlWriteMode m_xmlWriteMode = XmlWriteMode.IgnoreSchema;

        public MccBackupRequest()
        {
            // The default table set is the five exchange tables, and callers may replace the list
            // through Tables, and the XML serializer through TablesXml.
            m_tables = MCCpopulate();
        }

        public bool IsLocal
        {
            get { return m_isLocal; }
            set { m_isLocal = value; }
        }

        public String FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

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
            // ToArray hands out a copy, so editing the returned array leaves the request's list
            // unchanged.
            get { return m_tables == null ? null : m_tables.ToArray(); }
            set { m_tables = value == null ? null : new List<string>(value); }
        }

        public XmlWriteMode XmlWriteMode
        {
            get { return m_xmlWriteMode; }
            set { m_xmlWriteMode = value; }
        }
    }

}
