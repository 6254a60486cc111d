/*
 * Describes a request to cancel subscriptions, identified by a subscription ID, an event name and
 * an EndTo string. The only constructor sets nothing, so all three start null. The request carries
 * whichever combination the caller fills in, and no check here requires any of them.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A method call tells an activity what to do. We describe it here.
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="CancelSubscriptionsRequest")]
    public class CancelSubscriptionsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
    {
        private string m_subscriptionID;
        private string m_eventName;
        /// <summary>
        /// Null until assigned, like the other two fields, and serialized under the property name
        /// EndTo.
        /// </summary>
        private string m_endTo;

        public CancelSubscriptionsRequest() : base()
        {
        }
        public string SubscriptionID
        {
            get
            {
                return this.m_subscriptionID;
            }
            set
            {
                this.m_subscriptionID = value;
            }
        }
        public string EventName
        {
            get
            {
                return this.m_eventName;
            }
            set
            {
                this.m_eventName = value;
            }
        }
        public string EndTo
        {
            get
            {
                return this.m_endTo;
            }
            set
            {
                this.m_endTo = value;
            }
        }
    }
}
