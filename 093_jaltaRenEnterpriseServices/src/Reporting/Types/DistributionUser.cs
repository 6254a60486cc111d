/*
 * Holds one report distribution recipient: a Guid key, name, email, preferred printer and two
 * flags, one for printing locally and one for using the employee email address. Instances are
 * plain data with read-write properties, shaped for XML serialization under a fixed type name and
 * namespace. Each constructor fills more fields than the one before; anything not passed keeps its
 * default.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.Common;
using System.Data.SqlClient;
using jaltaRen.Framework.Common;



namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Types
{
    #region Classes
    /// <summary>
    /// XmlSerializer writes this class under this type name and namespace, and needs the public
    /// parameterless constructor below to rebuild it.
    /// </summary>
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/reporting/data/types/", TypeName="DistributionUser")]
    public class DistributionUser{
        //Parameters
        private Guid m_User;
        /// <summary>
        /// Strings start empty rather than null, so a default-constructed user yields empty text
        /// instead of null.
        /// </summary>
        private string m_strName = string.Empty;
        private string m_strEmail = string.Empty;
        private string m_strPreferredPrinter = string.Empty;
        private bool m_bPrintLocally;
        private bool m_bUseEmpEmail;

        //Constructors
        public DistributionUser() {}
        /// <summary>
        /// Leaves the printer empty and both flags false.
        /// </summary>
        public DistributionUser(Guid pKey, string name, string email)
        {
            this.m_User = pKey;
            this.m_strName = name;
            this.m_strEmail = email;
        }
        public DistributionUser(Guid pKey, string name, string email, string strPreferredPrinter, bool bPrintLocally)
        {
            this.m_User = pKey;
            this.m_strName = name;
            this.m_strEmail = email;
            this.m_bPrintLocally = bPrintLocally;
            // A null printer keeps the empty-string default, so PreferredPrinter reads "" rather
            // than null.
            if (strPreferredPrinter != null)
            {
                this.m_strPreferredPrinter = strPreferredPrinter;
            }
        }
        public DistributionUser(Guid pKey, string name, string email, string strPreferredPrinter, bool bPrintLocally, bool bUseEmpEmail)
        {
            this.m_User = pKey;
            this.m_strName = name;
            this.m_strEmail = email;
            this.m_bPrintLocally = bPrintLocally;
            if (strPreferredPrinter != null)
            {
                this.m_strPreferredPrinter = strPreferredPrinter;
            }

            this.m_bUseEmpEmail = bUseEmpEmail;
        }
        //Properties
        public Guid Pkey
        {
            get { return this.m_User; }
            set { this.m_User = value; }
        }
        public string UserName
        {
            get { return this.m_strName; }
            set { this.m_strName = value; }
        }
        public string Email
        {
            get { return this.m_strEmail; }
            set { this.m_strEmail = value;  }
        }
        public string PreferredPrinter
        {
            get { return this.m_strPreferredPrinter; }
            // Unlike the constructors, this setter stores null as given.
            set { this.m_strPreferredPrinter = value; }
        }
        public bool PrintsLocally
        {
            get { return this.m_bPrintLocally; }
            set { this.m_bPrintLocally = value;}
        }
        public bool UseEmployeeEmailAddress
        {
            get { return this.m_bUseEmpEmail; }
            set { this.m_bUseEmpEmail = value; }
        }
    }
    #endregion //Classes






}
