/*
 * Returns whether the pinged endpoint was listening, and its constructor only calls the base.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A return value from a method call. 
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="PingResponse")]
    public class PingResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// False by default, so an unset response reads the same as a negative answer. Only the
        /// setter changes it.
        /// </summary>
        private bool m_isListening;
        public PingResponse() : base()
        {
        }
        public bool IsListening
        {
            get
            {
                return m_isListening;
            }
            set
            {
                m_isListening = value;
            }
        }
    }
}
