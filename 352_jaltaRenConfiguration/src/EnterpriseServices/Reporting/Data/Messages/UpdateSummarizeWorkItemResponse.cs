/*
 * Acknowledges a summarize work item update and adds no members to Response; the XmlType attribute
 * fixes its serialized name and namespace regardless of the class name.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Response Messages
	/// <summary>
	/// Describes a command message indicating a UpdateSummarizeWorkItemResponse
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="UpdateSummarizeWorkItemResponse")]
	public class UpdateSummarizeWorkItemResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response 
	{
		public UpdateSummarizeWorkItemResponse() : base() {}
	}
	#endregion
}
