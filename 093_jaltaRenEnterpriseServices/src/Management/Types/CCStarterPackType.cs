/*
 * Starter pack levels, serialized by member name into the management types XML namespace even
 * though the CLR namespace differs from its siblings.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="CCStarterPackType")]
	public enum CCStarterPackType
	{
		None,
		
		Standard,
		
		Advanced,
		
		Premium,
	}
}
