using System;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Communications.Types;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.EnterpriseServices.ErrorHandling;
using jaltaRen.ResourceManager;
using jaltaRen.Tools;

namespace jaltaRen.EnterpriseServices.Configuration.Messages
{
    /// <summary>
    /// Request with no fields. It asks the server to hand out a VA data job.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class AquireVADataJobRequest : jaltaRen.EnterpriseServices.Messages.Request
    {
        public AquireVADataJobRequest()
        {
        }
    }
}
