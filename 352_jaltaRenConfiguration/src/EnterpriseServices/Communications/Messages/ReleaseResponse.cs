/*
 * Empty acknowledgement for a release call. Beyond what the Response base class holds it carries
 * no data, and its XmlType attribute sets the serialized name.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
    /// <summary>
    /// A return value from a method call. 
    /// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="ReleaseResponse")]
    public class ReleaseResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
    {
        public ReleaseResponse() : base()
        {
        }
    }
}
