/*
 * Status reply for a summarize run, built on WorkItemResponse, reporting the summarize type, the
 * current task and time, an overall progress percentage and total processing seconds. All values
 * are plain settable properties with no checks between them.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CheckSummarizeStatusResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		private SummarizeType m_SummarizeType;
		/// <summary>
		/// Whole seconds held as an int; it is 0 when never set.
		/// </summary>
		private int m_OverallProcessingTimeSeconds;
		private SummarizeTask m_CurrentTask;

		private System.DateTime m_CurrentTime;
		/// <summary>
		/// Plain int with no clamping, so values outside 0 to 100 pass through unchanged.
		/// </summary>
		private int m_OverallSummarizeProgressPercent;

		public SummarizeTask CurrentTask
		{
			get{return this.m_CurrentTask;}
			set{this.m_CurrentTask = value;}
		}

		public System.DateTime CurrentTime 
		{
			get{return this.m_CurrentTime;}
			set{this.m_CurrentTime = value;}
		}

		public SummarizeType SummarizeType
		{
			get{return this.m_SummarizeType;}
			set{this.m_SummarizeType = value;}
		}

		public int OverallSummarizeProgressPercent
		{
			get{return this.m_OverallSummarizeProgressPercent;}
			set{this.m_OverallSummarizeProgressPercent = value;}
		}

		public int OverallProcessingTimeSeconds
		{
			get{return this.m_OverallProcessingTimeSeconds;}
			set{this.m_OverallProcessingTimeSeconds = value;}
		}
		
	}
}
