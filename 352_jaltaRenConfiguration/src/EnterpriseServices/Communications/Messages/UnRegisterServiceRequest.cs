/*
 * Request to remove an EndPoint's registration, with a flag for its events; XmlType fixes the
 * serialized type name and namespace.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/communications/messages/", TypeName = "UnRegisterServiceRequest")]
    public class UnRegisterServiceRequest : Request
    {
        #region Cstor
        public UnRegisterServiceRequest()
            : base()
        {
            // UnregisterEvents starts as true, so the flag is sent as true unless a caller clears
            // it; the endpoint has no default and stays null until set.
            UnregisterEvents = true;
        }
        #endregion

        #region Private Fields
        private EndPoint m_endPoint;
        #endregion

        #region Public Properties
        public EndPoint EndPoint
        {
            get { return m_endPoint; }
            set { m_endPoint = value; }
        }

        public bool UnregisterEvents { get; set; }
        #endregion
    }
}
