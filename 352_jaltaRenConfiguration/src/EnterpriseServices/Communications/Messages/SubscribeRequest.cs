/*
 * Request to subscribe an EndPoint to a named event, optionally narrowed by a filter expression;
 * XmlType fixes its serialized type name and namespace.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "SubscribeRequest")]
    public class SubscribeRequest : Request
    {
        #region Cstor
        public SubscribeRequest() { }

        /// <summary>
        /// Shorthand for an unfiltered subscription, which passes an empty filter expression.
        /// </summary>
        public SubscribeRequest(string eventName, EndPoint endTo)
            : this(eventName, endTo, string.Empty) { }

        public SubscribeRequest(string eventName, EndPoint endTo, string filterExpression)
        {
            m_eventName = eventName;
            m_endTo = endTo;
            this.FilterExpression = filterExpression;
        }
        #endregion

        #region Private Data Members
        private string m_eventName;
        private EndPoint m_endTo;
        /// <summary>
        /// Defaults to empty, so a request built with the parameterless constructor serializes an
        /// empty filter rather than null. The three-argument constructor stores whatever it is
        /// given, null included.
        /// </summary>
        private string m_filterExpression = string.Empty;
        #endregion

        #region Public Properties
        public EndPoint EndTo
        {
            get { return m_endTo; }
            set { m_endTo = value; }
        }

        public string EventName
        {
            get { return m_eventName; }
            set { m_eventName = value; }
        }

        public string FilterExpression
        {
            get { return m_filterExpression; }
            set { m_filterExpression = value; }
        }
        #endregion
    }
}
