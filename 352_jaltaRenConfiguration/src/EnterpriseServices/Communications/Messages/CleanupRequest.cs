using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Messages
{
	/// <summary>
	/// A method call tells an activity what to do. We describe it here.
	/// </summary>
    [XmlTypeAttribute(Namespace=jaltaRen.Configuration.EnterpriseServices.Messages.Namespaces.Communications.Messages, TypeName="CleanupRequest")]
	public class CleanupRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CleanupRequest() : base()
		{
		}
	}
}
