/*
 * Defines the request and response message pair for a SQL Server defragmentation call, serialized
 * as XML types in the management messages namespace; neither carries fields of its own.
 */
namespace jaltaRen.EnterpriseServices.Management.Messages
{
	using System.Xml.Serialization;
	using jaltaRen.EnterpriseServices.Messages;

	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/", TypeName="DefragSQLServerRequest") ]
	public class DefragSQLServerRequest : Request
	{
		public DefragSQLServerRequest()
		{
		}

	}

	[ XmlType(Namespace="http://www.jaltaren.com/es/2005/07/management/messages/", TypeName="DefragSQLServerResponse") ]
	public class DefragSQLServerResponse : Response
	{
		public DefragSQLServerResponse()
		{
		}
	}
}
