/*
 * Request message that describes a server address change: a new enterprise address, a new SQL
 * Server name, and the authentication mode, credentials and flags used to reach that server. Each
 * property reads and writes its own private field with no checks, so any value, including a null
 * string, passes through unchanged. There are no XmlElement attributes, so XmlSerializer names the
 * elements after the public properties, not the fields. Renaming a property therefore changes the
 * message that is written.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateServerAddressRequest", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateServerAddressRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region member fields

        /// <summary>
        /// Backs UpdateOnlySQLAddressServerAddress; its property name differs from the field name,
        /// and only the property name appears in the serialized message.
        /// </summary>
        private bool m_UpdateOnlySQLServerAddress;
        private string m_Password;
        private string m_NewEnterpriseAddress;
        /// <summary>
        /// Backs NewSQLServerName; no property named ServerName exists.
        /// </summary>
        private string m_ServerName;
        private string m_Authentication;
        private string m_UserName;
        /// <summary>
        /// This flag and the next both start false when the parameterless constructor is used, and
        /// stay false until set.
        /// </summary>
        private bool m_Default;
        /// <summary>
        /// Backs IntefratedSecurity; callers and serialized messages use that property spelling.
        /// </summary>
        private bool m_IntegratedSecurity;

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpdateServerAddressRequest()
        {

        }


        public bool UpdateOnlySQLAddressServerAddress
        {
            get
            {
                return m_UpdateOnlySQLServerAddress;
            }
            set
            {
                m_UpdateOnlySQLServerAddress = value;
            }
        }

        /// <summary>
        /// Null until assigned, because the constructor sets no fields.
        /// </summary>
        public string NewEnterpriseAddress
        {
            get
            {
                return m_NewEnterpriseAddress;
            }
            set
            {
                m_NewEnterpriseAddress = value;
            }
        }

        /// <summary>
        /// Gets and sets newMicrosoft SQL Server name.
        /// </summary>
        public string NewSQLServerName
        {
            get
            {
                return m_ServerName;
            }
            set
            {
                m_ServerName = value;
            }
        }

        /// <summary>
        /// Gets and sets the authentication mode.
        /// </summary>
        public string Authentication
        {
            get
            {
                return m_Authentication;
            }
            set
            {
                m_Authentication = value;
            }
        }

        /// <summary>
        /// Gets or sets username for Microsoft SQL Server AuthAlias.
        /// </summary>
        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        /// <summary>
        /// Gets or sets password for MicrosoftSQL Server AuthAlias.
        /// </summary>
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }

        /// <summary>
        /// Gets and sets default
        /// </summary>
        public bool Default
        {
            get
            {
                return m_Default;
            }
            set
            {
                m_Default = value;
            }
        }

        /// <summary>
        /// Gets and sets integreatedSecurity
        /// </summary>
        public bool IntefratedSecurity
        {
            get
            {
                return m_IntegratedSecurity;
            }
            set
            {
                m_IntegratedSecurity = value;
            }
        }
    }

}
