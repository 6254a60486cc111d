/*
 * Defines the empty response to CompleteVADataJobRequest. It declares no members beyond the
 * Response base class and is marked XmlType and Serializable.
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
    public class CompleteVADataJobResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {

        #region Constructors
        public CompleteVADataJobResponse()
        {
        }
        #endregion
    }
}
