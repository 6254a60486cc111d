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
    /// Carries nothing beyond the base response fields, such as any errors.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class CommitVADataResponse : jaltaRen.EnterpriseServices.Messages.Response
    {
        #region Constructors
        public CommitVADataResponse()
        {
        }

        #endregion
    }
}
