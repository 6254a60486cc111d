/*
 * Login outcomes serialized by member name; FailedUnknown comes first, value 0, so it is what an
 * unset LoginStatus holds.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="LoginStatus")]
	public enum LoginStatus
	{
		FailedUnknown,
		
		Success,
		
		AccessDenied,
		
		InvalidCredentials,
		
		ServerUnavailable,
		
		DemoExpired,
	}
}
