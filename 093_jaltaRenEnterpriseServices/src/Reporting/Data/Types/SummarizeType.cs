using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Types
{
	/// <summary>
	/// Values are implicit, 0 to 2; append new kinds at the end.
	/// </summary>
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/", TypeName="SummarizeType")]
	public enum SummarizeType
	{
		Voice,
		
		Traffic,
		
		Adherence,
	}
}
