/*
 * Defines the response to a CommitVAData request. It adds no members, so the outcome is carried
 * only by what the Response base class holds.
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
    public class CommitVADataResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        #region Constructors
        public CommitVADataResponse()
        {
        }

        #endregion
    }
}
