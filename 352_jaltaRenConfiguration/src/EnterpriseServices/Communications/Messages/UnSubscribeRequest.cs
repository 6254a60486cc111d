/*
 * Request to cancel a subscription, identified by a SubscriptionID string; XmlType fixes its
 * serialized type name and namespace.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "UnSubscribeRequest")]
    public class UnSubscribeRequest : Request
    {
        #region Cstor
        public UnSubscribeRequest() { }
        #endregion

        #region Data Members
        private string m_subscriptionID;
        #endregion

        #region Public Properties
        /// <summary>
        /// Stays null until set, because the parameterless constructor assigns nothing.
        /// </summary>
        public string SubscriptionID
        {
            get { return m_subscriptionID; }
            set { m_subscriptionID = value; }
        }
        #endregion
    }
}
