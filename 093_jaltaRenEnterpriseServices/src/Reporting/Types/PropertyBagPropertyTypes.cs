using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Types
{
	/// <summary>
	/// Flags enum: UI, NONE and ALL are single bits that combine, e.g. UI | ALL = 5; REPORTWRITER
	/// is 0, the value with no bits set.
	/// </summary>
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/", TypeName="PropertyBagPropertyTypes")]
	[Flags()]
	public enum PropertyBagPropertyTypes
	{
		REPORTWRITER = 0,
		
		UI = 1,
		
		NONE = 2,
		
		ALL = 4,
	}
}
