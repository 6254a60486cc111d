/*
 * Excel output formats numbered 0, 1, 2 in declaration order; Excel2003 is the default.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Types
{
	public enum OutputExcelForm
	{
		Excel2003,
		Excel95,
		Excel2007
	}
}
