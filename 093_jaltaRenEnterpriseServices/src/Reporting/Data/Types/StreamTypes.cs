using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Types
{
	/// <summary>
	/// Unknown is last, not 0, so an unset value reads as SMDR.
	/// </summary>
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/", TypeName="StreamTypes")]
	public enum StreamTypes
	{
		SMDR,
		
		ACD,
		
		TRAFFIC,
		
		RawOAI,
		
		Unknown,
	}
}
