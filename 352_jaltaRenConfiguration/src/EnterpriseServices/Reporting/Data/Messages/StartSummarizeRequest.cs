/*
 * Requests a summarization work item for a set of media IDs over a date range, with a
 * SummarizeOAIData flag. It derives from WorkItemRequest directly, so unlike the inspector search
 * requests it has no ErrorOccurred or Error members.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	/// <summary>
	/// describes a command message requesting the start of summarization of the given medias
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="StartSummarizeRequest")]
	public class StartSummarizeRequest : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemRequest 
	{
		/// <summary>
		/// These are Guid identifiers, not the SummarizeMedia values the other messages use.
		/// </summary>
		private Guid[] m_Medias;
		private	DateTime	m_StartDate;
		private	DateTime	m_EndDate;
		private bool		m_summarizeOAIData;

		public StartSummarizeRequest() : base(){}

		public Guid[] Medias
		{
			get {return m_Medias;}
			set {m_Medias = value;}
		}

		public	DateTime	StartDate
		{
			get {return m_StartDate;}
			set {m_StartDate = value;}
		}

		public	DateTime	EndDate
		{
			get {return m_EndDate;}
			set {m_EndDate = value;}
		}

		public bool SummarizeOAIData
		{
			get { return m_summarizeOAIData; }
			set { m_summarizeOAIData = value; }
		}

		
	}
}
