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
    /// Carries no fields of its own. The outcome is in the base response.
    /// </summary>
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/messages/")]
    [Serializable]
    public class CompleteVADataJobResponse : jaltaRen.EnterpriseServices.Messages.Response
    {

        #region Constructors
        public CompleteVADataJobResponse()
        {
        }
        #endregion
    }
}
