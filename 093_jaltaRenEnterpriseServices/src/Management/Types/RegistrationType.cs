/*
 * Registration kind whose XML type name is lower-case registrationType, unlike the CLR name; Demo
 * is the default.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Management.Types
{
	[XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/management/types/", TypeName="registrationType")]
	public enum RegistrationType
	{
		Demo,
		
		Full,
	}
}
