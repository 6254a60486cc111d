/*
 * Reply to a software registration, carrying an install error result and a derived success flag.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RegisterSoftwareResponse" ) ]
    [DataContract]
    [KnownType( typeof( InstallErrorResults ) )]
    public class RegisterSoftwareResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Properties
        /// <summary>
        /// Computed on each read and neither a data member nor included in XML. It is true only
        /// when the inherited HasErrors is false and InstallErrorResults equals NoError. A response
        /// with HasErrors set therefore reports failure even when the result is NoError.
        /// </summary>
        [XmlIgnore]
        public bool RegistrationSuccessful
        {
            get
            {
                return !HasErrors && m_installErrorResults == jaltaRen.Configuration.EnterpriseServices.Management.Types.InstallErrorResults.NoError;
            }
        }
        #endregion //Properties

        #region	Constructors

        public RegisterSoftwareResponse()
        {
        }
        #endregion //Constructors

        #region Message Data

        private InstallErrorResults m_installErrorResults;
        [DataMember( Order = 1 )]
        public InstallErrorResults InstallErrorResults
        {
            get
            {
                return m_installErrorResults;
            }
            set
            {
                m_installErrorResults = value;
            }
        }

        #endregion //Message Data
    }
}
