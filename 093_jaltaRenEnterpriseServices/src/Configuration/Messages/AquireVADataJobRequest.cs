/*
 * Defines an empty request type for AquireVADataJob. It adds no fields to Request, so only the
 * base class's members are sent, and it is marked both XmlType and Serializable.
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
    public class AquireVADataJobRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        public AquireVADataJobRequest()
        {
        }
    }
}
