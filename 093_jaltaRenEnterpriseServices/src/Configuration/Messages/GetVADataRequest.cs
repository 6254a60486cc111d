/*
 * Defines the request for VA data. It adds nothing to GetDataRequest and, unlike
 * GetPhoneNumberDataRequest, takes no security roles.
 */
using System;
using System.Xml.Serialization;

using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Tools;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class GetVADataRequest : GetDataRequest
    {
        #region Constructors
        public GetVADataRequest()
        {
        }
        #endregion
    }
}
