/*
 * Report languages with fixed numeric values; 4, 6, 7 and 8 are unused.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/", TypeName="Languages")]
	public enum Languages
	{
		English_UnitedStates = 1,
		
		French_Canada = 2,
		
		Spanish_Spain = 3,
		
		/// <summary>
		/// There is no zero member, so a default Languages value matches no name, and XmlSerializer
		/// rejects undeclared values when writing.
		/// </summary>
		English_UnitedKingdom = 5,
		
		Dutch_TheNetherlands = 9,
		
		Portuguese_Portugal = 10,
		
		German_Germany = 11,
		
		Italian_Italy = 12,
		
		French_France = 13,
		
		Spanish_Chile = 14,
		
		Chinese_Simplified = 15,
		
		Portuguese_Brazil = 16,
	}
}
