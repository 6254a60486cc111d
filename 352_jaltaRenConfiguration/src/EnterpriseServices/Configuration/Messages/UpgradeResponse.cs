/*
 * Response to an upgrade request. It reports whether the data migration and the data directory
 * copy finished, how long the upgrade took, and any warnings raised. Every property is a plain
 * wrapper over its own field.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpgradeResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpgradeResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public UpgradeResponse()
        {

        }
        #region Properties

        /// <summary>
        /// Both completion flags start false, so a response that never sets them reads as if
        /// nothing finished.
        /// </summary>
        private bool m_copyDataDirectoryCompleted;
        private bool m_dataMigrationCompleted;
        /// <summary>
        /// Defaults to TimeSpan.Zero until set.
        /// </summary>
        private TimeSpan m_elapsedTime;
        /// <summary>
        /// Null until assigned, so readers must check for null before enumerating the warnings.
        /// </summary>
        private string[] m_warnings;

        /// <summary>
        /// Property for retrieving whether data migration occurred.
        /// </summary>
        public bool DataMigrationCompleted
        {
            get { return m_dataMigrationCompleted; }
            set { m_dataMigrationCompleted = value; }
        }

        /// <summary>
        /// Property for retrieving whether data directory was copied.
        /// </summary>
        public bool CopyDataDirectoryCompleted
        {
            get { return m_copyDataDirectoryCompleted; }
            set { m_copyDataDirectoryCompleted = value; }
        }

        public TimeSpan ElapsedTime
        {
            get { return m_elapsedTime; }
            set { m_elapsedTime = value; }
        }

        public string[] Warnings
        {
            get { return m_warnings; }
            set { m_warnings = value; }
        }

        #endregion
    }
}
