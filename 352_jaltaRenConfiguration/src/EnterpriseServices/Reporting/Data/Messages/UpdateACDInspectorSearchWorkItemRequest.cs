/*
 * Reports progress of an ACD inspector search work item, identified by a Guid ticket, with a done
 * flag, a file name and the current stream time, plus the error members inherited from
 * DataProcessingRequest.
 */
using System;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Request Messages

	/// <summary>
	/// describes a command message requesting work item status change for acdinspector search
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="UpdateACDInspectorSearchWorkItemRequest")]
	public class UpdateACDInspectorSearchWorkItemRequest : DataProcessingRequest
	{
		/// <summary>
		/// Holds Guid.Empty until set, and the DateTime field defaults to DateTime.MinValue, so an
		/// unset request still serializes these values.
		/// </summary>
		private Guid m_Ticket;
		private bool m_IsDone;
		private string m_FileName;
		private DateTime m_currentStreamTime;

		public UpdateACDInspectorSearchWorkItemRequest() : base() {}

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

		public DateTime CurrentStreamTime
		{
			get {return m_currentStreamTime;}
			set {m_currentStreamTime = value;}
		}

	}

	#endregion

}
