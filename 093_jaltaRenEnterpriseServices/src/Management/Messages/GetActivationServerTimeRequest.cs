/*
 * Request for the current time on the activation server. It carries a wait time in milliseconds,
 * which gets a default at construction.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Messages;

namespace jaltaRen.EnterpriseServices.Management.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/management/messages/", TypeName = "GetActivationServerTimeRequest")]
    public class GetActivationServerTimeRequest : Request
    {
        #region Constructors
        public GetActivationServerTimeRequest()
        {
            // The default is 30 seconds, which is 30000 ms, so the cast to int loses nothing.
            WaitTime = (int)TimeSpan.FromSeconds(30).TotalMilliseconds;
        }
        #endregion

        #region Properties
        public int WaitTime { get; set; }
        #endregion
    }
}
