using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A return value from a method call. 
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="BroadcastMessageResponse")]
    public class BroadcastMessageResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BroadcastMessageResponse() : base()
        {
        }
    }
}
