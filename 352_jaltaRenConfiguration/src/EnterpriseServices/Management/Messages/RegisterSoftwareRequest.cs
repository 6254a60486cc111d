/*
 * Asks for the software to be registered with a serial number and a registration type. Both values
 * are data members, and RegistrationType is named as a known type for the data-contract
 * serializer.
 */
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "RegisterSoftwareRequest" ) ]
    [DataContract]
    [KnownType( typeof( RegistrationType ) )]
    public class RegisterSoftwareRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        #region	Constructors
        public RegisterSoftwareRequest()
        {
        }
        #endregion //Constructors

        #region Message Data
        private string m_SerialNum;
        /// <summary>
        /// Both members share Order 1, so within that group the data-contract serializer sorts them
        /// alphabetically and writes RegisterSoftwareAs before SerialNumber.
        /// </summary>
        [DataMember( Order = 1 )]
        public string SerialNumber
        {
            get
            {
                return m_SerialNum;
            }
            set
            {
                m_SerialNum = value;
            }
        }

        private RegistrationType m_RegAs;
        [DataMember( Order = 1 )]
        public jaltaRen.Configuration.EnterpriseServices.Management.Types.RegistrationType RegisterSoftwareAs
        {
            get
            {
                return m_RegAs;
            }
            set
            {
                m_RegAs = value;
            }
        }

		#endregion // Message Data
    }
}
