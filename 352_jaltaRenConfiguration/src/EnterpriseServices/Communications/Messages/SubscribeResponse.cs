/*
 * Reply to a SubscribeRequest, holding the identifier of the created subscription and the time it
 * expires, under its own XML type name.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "SubscribeResponse")]
    public class SubscribeResponse : Response
    {
        #region Cstor
        public SubscribeResponse() { }
        #endregion

        #region Private Data Members
        private string m_subscriptionID;
        /// <summary>
        /// Stays at DateTime.MinValue unless the sender sets Expires.
        /// </summary>
        private DateTime m_expires;
        #endregion

        #region Public Properties
        public string SubscriptionID
        {
            get { return m_subscriptionID; }
            set { m_subscriptionID = value; }
        }

        public DateTime Expires
        {
            get { return m_expires; }
            set { m_expires = value; }
        }
        #endregion
    }
}
