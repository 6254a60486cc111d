/*
 * Holds descriptive data about one extension: a Guid key, a name, a description, a location, and
 * flags for screen pop, workforce and outbound. The class has no serialization attributes, so
 * XmlSerializer writes its seven public read/write properties under their own names. Until they
 * are set, the strings are null, the key is Guid.Empty and the flags are false.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
    public class ProfessionalServicesExtension
    {
        Guid m_ExtensionKey;
        string m_ExtensionName;
        string m_ExtensionDescription;
        string m_ExtensionLocation;

        bool m_IsScreenPop;
        bool m_IsWorkForce;
        bool m_ISOutBound;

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

        public string ExtensionLocation
        {
            get { return m_ExtensionLocation; }
            set { m_ExtensionLocation = value; }
        }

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
