/*
 * Declares an Identity subtype with no members of its own, serialized under the management types
 * XML namespace.
 */
namespace jaltaRen.EnterpriseServices.Management.Types
{
	#region usings

	using System.Xml.Serialization;

	#endregion

	[XmlType(Namespace = NamespaceConsts.ESMGMTTYPES, TypeName = "ProcessIdentity")]
	public class ProcessIdentity : Identity
	{
		#region constructors

		public ProcessIdentity()
		{
		}

		#endregion
	}
}
