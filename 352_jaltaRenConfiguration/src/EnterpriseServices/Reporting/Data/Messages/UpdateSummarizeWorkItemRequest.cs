/*
 * Reports summarization progress for the work item identified by Ticket: the summarize type,
 * current task and time, an overall percent and processing seconds, and an error flag with its
 * exception. It derives from Request rather than DataProcessingRequest, so it declares its own
 * ErrorOccurred and Error instead of inheriting them.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	#region Request Messages

	/// <summary>
	/// describes a command message requesting work item status change for summarization
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="UpdateSummarizeWorkItemRequest")]
	public class UpdateSummarizeWorkItemRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		private Guid m_Ticket;
		private	SummarizeType m_SummarizeType;
		/// <summary>
		/// Stored as whole seconds in an int, so 90 stands for a minute and a half and fractions
		/// are not kept.
		/// </summary>
		private int m_OverallProcessingTimeSeconds;
		private SummarizeTask m_CurrentTask;
		private DateTime m_CurrentTime;
		/// <summary>
		/// A plain int with no range check here, so a value such as 150 is stored and sent
		/// unchanged.
		/// </summary>
		private int m_OverallSummarizeProgressPercent;

		private bool m_ErrorOccurred;
		private ESException m_Error;

		public UpdateSummarizeWorkItemRequest() : base() {}

		public Guid Ticket
		{
			get {return m_Ticket;}
			set {m_Ticket = value;}
		}

		public SummarizeTask CurrentTask
		{
			get {return m_CurrentTask;}
			set {m_CurrentTask = value;}
		}

		public DateTime CurrentTime
		{
			get {return m_CurrentTime;}
			set {m_CurrentTime = value;}
		}

		public SummarizeType SummarizeType
		{
			get {return m_SummarizeType;}
			set {m_SummarizeType = value;}
		}

		public int OverallSummarizeProgressPercent
		{
			get {return m_OverallSummarizeProgressPercent;}
			set {m_OverallSummarizeProgressPercent = value;}
		}

		public int OverallProcessingTimeSeconds
		{
			get {return m_OverallProcessingTimeSeconds;}
			set {m_OverallProcessingTimeSeconds = value;}
		}
		
		public bool ErrorOccurred
		{
			get {return m_ErrorOccurred;}
			set {m_ErrorOccurred = value;}
		}

		public ESException Error
		{
			get {return m_Error;}
			set {m_Error = value;}
		}
}

	#endregion

}
