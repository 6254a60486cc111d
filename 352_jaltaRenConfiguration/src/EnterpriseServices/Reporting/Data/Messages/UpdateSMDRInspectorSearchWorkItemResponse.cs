/*
 * Acknowledges an SMDR inspector search work item update. It adds no members to Response, and the
 * XmlType attribute fixes its serialized name and namespace apart from the class name.
 */
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Response Messages
	/// <summary>
	/// Describes a command message indicating a UpdateSMDRInspectorSearchWorkItemResponse
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="UpdateSMDRInspectorSearchWorkItemResponse")]
	public class UpdateSMDRInspectorSearchWorkItemResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
		{
		public UpdateSMDRInspectorSearchWorkItemResponse() : base() {}
	}

	#endregion
}
