/*
 * Response carrying the activation server's current date and time under the management XML
 * namespace.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetActivationServerTimeResponse")]
    public class GetActivationServerTimeResponse : Response
    {
        #region Constructors
        public GetActivationServerTimeResponse()
        {
            // A DateTime can't be null, so DateTime.MinValue marks a response whose time was never
            // filled in.
            ActivationServerCurrentDateTime = DateTime.MinValue;
        }
        #endregion

        #region Properties
        public DateTime ActivationServerCurrentDateTime { get; set; }
        #endregion
    }
}
