/*
 * Replies to an SMDR inspector search start without adding members to WorkItemResponse; its
 * serialized name and namespace come from the XmlType attribute rather than the class name.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Response Messages
	/// <summary>
	/// Describes a command message indicating an smdrinspector work item
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="StartSMDRInspectorSearchResponse")]
	public class StartSMDRInspectorSearchResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		public StartSMDRInspectorSearchResponse() : base() {}
	}
	#endregion
}
