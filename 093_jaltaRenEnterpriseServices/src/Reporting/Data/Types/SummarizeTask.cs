using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Types
{
	/// <summary>
	/// Stored as a byte, so it can hold at most 256 values; declaration order sets the numbers, so
	/// Queued is 7 and not first.
	/// </summary>
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/", TypeName="SummarizeTask")]
	public enum SummarizeTask : byte
	{
		LoadDatabase,
		
		Summarize,
		
		DeleteStats,
		
		SendToSQL,
		
		/// <summary>
		/// Finished and FinishedNoData are both end states; code that checks for completion must
		/// test both.
		/// </summary>
		Finished,
		
		Collecting,
		
		Sequencing,
		
		Queued,
		
		Traffic,
		
		FinishedNoData,
		
		ProcessOAIData,
	}
}
