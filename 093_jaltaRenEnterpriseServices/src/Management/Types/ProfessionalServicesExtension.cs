/*
 * Plain data holder for one licensed extension: a key, name, description, file location and three
 * feature flags. The extension query fills one instance per result row. It has no logic; each
 * property reads and writes its own backing field.
 */
using System;

namespace jaltaRen.EnterpriseServices.Management.Types
{
    public class ProfessionalServicesExtension
    {
        private Guid m_ExtensionKey;
        private string m_ExtensionName;
        private string m_ExtensionDescription;
        private string m_ExtensionLocation;
        private bool m_IsScreenPop;
        private bool m_IsWorkForce;
        private bool m_ISOutBound;

        public Guid ExtensionKey
        {
            get { return m_ExtensionKey; }
            set { m_ExtensionKey = value; }
        }

        public string ExtensionName
        {
            get { return m_ExtensionName; }
            set { m_ExtensionName = value; }
        }

        public string ExtensionDescription
        {
            get { return m_ExtensionDescription; }
            set { m_ExtensionDescription = value; }
        }

        /// <summary>
        /// When filled from the query, holds the subdirectory combined with the connector assembly
        /// name.
        /// </summary>
        public string ExtensionLocation
        {
            get { return m_ExtensionLocation; }
            set { m_ExtensionLocation = value; }
        }

        /// <summary>
        /// The three flags start false; when filled from the query they are parsed from text
        /// columns.
        /// </summary>
        public bool IsScreenPop
        {
            get { return m_IsScreenPop; }
            set { m_IsScreenPop = value; }
        }

        public bool IsWorkForce
        {
            get { return m_IsWorkForce; }
            set { m_IsWorkForce = value; }
        }

        public bool IsOutBound
        {
            get { return m_ISOutBound; }
            set { m_ISOutBound = value; }
        }

    }
}
