/*
 * Carries the reply to an authorization-data request: one DSAuthorization payload beside the
 * fields inherited from Response. It has separate XmlType and DataContract namespaces, so either
 * serializer can write it under its own naming.
 */
using System.Xml.Schema;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Messages
{
    /// <summary>
    /// Response of a GetAuthorizationData request message
    /// </summary>
    [XmlType( Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetAuthorizationDataResponse" )]
    [DataContract( Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Management.Messages" )]
    public class GetAuthorizationDataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region public Constructor

        public GetAuthorizationDataResponse()
        {
        }

        #endregion //public Constructor

        #region Message Data

        /// <summary>
        /// Stays null until a handler assigns it, so readers should expect a null Data when nothing
        /// was set.
        /// </summary>
        private jaltaRen.Configuration.EnterpriseServices.Management.Types.DSAuthorization mData = null;
        [DataMember]
        public jaltaRen.Configuration.EnterpriseServices.Management.Types.DSAuthorization Data
        {
            get
            {
                return mData;
            }
            set
            {
                mData = value;
            }
        }

        #endregion //Message Data
    }
}
