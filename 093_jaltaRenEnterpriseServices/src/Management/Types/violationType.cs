/*
 * Violation kinds under XML type name violationType; each member name is its serialized text, so
 * respelling one changes the wire format, and NoViolation is the default.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="violationType")]
	public enum ViolationType
	{
		NoViolation,
		
		ToManyMediaServers,
		
		ToManyEmployees,
		
		ToManyExtensions,
		
		ConcurrentEmployeeAgentLogin,
	}
}
