/*
 * Response that reports an address change as before-and-after pairs: the old and new enterprise
 * address, and the old and new SQL Server name. Each property maps straight to its own field with
 * no checks, so any value left unset stays null.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType("UpdateServerAddressResponse", Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    public class UpdateServerAddressResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region member fields

        private string m_oldEnterpriseAddress;
        private string m_newEnterpriseAddress;
        /// <summary>
        /// Backs OldSQLServerName. The matching new-name property is spelled NewSqlServerName, and
        /// XML element names follow these property spellings exactly.
        /// </summary>
        private string m_oldSqlServerName;
        private string m_newSqlServerName;

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpdateServerAddressResponse()
        {

        }

        public string OldEnterpriseAddress
        {
            get
            {
                return m_oldEnterpriseAddress;
            }
            set
            {
                m_oldEnterpriseAddress = value;
            }
        }

        public string NewEnterpriseAddress
        {
            get
            {
                return m_newEnterpriseAddress;
            }
            set
            {
                m_newEnterpriseAddress = value;
            }
        }

        public string OldSQLServerName
        {
            get
            {
                return m_oldSqlServerName;
            }
            set
            {
                m_oldSqlServerName = value;
            }
        }

        public string NewSqlServerName
        {
            get
            {
                return m_newSqlServerName;
            }
            set
            {
                m_newSqlServerName = value;
            }
        }

    }
}
