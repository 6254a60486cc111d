/*
 * Warranty levels serialized by member name, so renaming a member changes the XML text; None is
 * the default value.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="WarrantyType")]
	public enum WarrantyType
	{
		None,
		
		Standard,
		
		Premium,
		
		TwentyFourSeven,
		
		UpgradesOnly,
	}
}
