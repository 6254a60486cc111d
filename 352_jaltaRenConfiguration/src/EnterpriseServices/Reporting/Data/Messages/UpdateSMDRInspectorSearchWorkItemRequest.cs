/*
 * Reports progress of an SMDR inspector search work item by ticket, with a done flag, a file name
 * and the current stream time, plus the inherited error members; its shape matches the ACD update
 * request.
 */
using System;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Request Messages

	/// <summary>
	/// describes a command message requesting work item status change for smdrinspector search
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="UpdateSMDRInspectorSearchWorkItemRequest")]
	public class UpdateSMDRInspectorSearchWorkItemRequest : DataProcessingRequest
	{
		private Guid m_Ticket;
		private bool m_IsDone;
		private string m_FileName;
		private DateTime m_CurrentTime;

		public UpdateSMDRInspectorSearchWorkItemRequest() : base() {}

		public Guid Ticket
		{
			get {return m_Ticket;}
			set {m_Ticket = value;}
		}

		public bool IsDone
		{
			get {return m_IsDone;}
			set {m_IsDone = value;}
		}

		public string FileName
		{
			get {return m_FileName;}
			set {m_FileName = value;}
		}

		/// <summary>
		/// Backed by m_CurrentTime, but XML serialization uses the property name, so the element is
		/// CurrentStreamTime, as in the ACD request.
		/// </summary>
		public DateTime CurrentStreamTime
		{
			get {return m_CurrentTime;}
			set {m_CurrentTime = value;}
		}

	}

	#endregion

}
