/*
 * Report states numbered 0 to 10 in declaration order, so inserting a member shifts every later
 * value; NotApplicable is the default.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/types/", TypeName="States")]
	public enum States
	{
		NotApplicable,
		
		Pending,
		
		Processing,
		
		Complete,
		
		Failed,
		
		Deleted,
		
		NoData,
		
		NotAvailableForNode,
		
		SentToClient,
		
		DataLimitExceeded,
		
		FailedNoEmail,
	}
}
