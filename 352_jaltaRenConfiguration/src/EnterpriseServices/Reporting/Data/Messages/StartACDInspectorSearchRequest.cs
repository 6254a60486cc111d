/*
 * Requests the start of an ACD inspector search work item: the media servers and days to search, a
 * record limit, and four filters, each given as a bool flag plus a string. Because it derives from
 * DataProcessingRequest, it also carries ErrorOccurred and Error. All members are fields behind
 * properties, with no checks.
 */
using System;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	/// <summary>
	/// describes a command message requesting the start of an acdinspector search work item
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="StartACDInspectorSearchRequest")]
	public class StartACDInspectorSearchRequest : DataProcessingRequest
	{
		//acdinspector-specific data
		private Guid[] m_mediaServerIDs;
		private DateTime[] m_daysToSearch;
		/// <summary>
		/// Defaults to 0 when unset. No range check is made here, so a negative value is stored as
		/// given.
		/// </summary>
		private int m_maxRecords;
		/// <summary>
		/// Each filter is a flag field followed by its string. The two are stored separately, so a
		/// string can be set while its flag stays false.
		/// </summary>
		private bool m_Filteragent;
		private string m_Agentfilter;
		private bool m_Filterqueue;
		private string m_Queuefilter;
		private bool m_Filteragentgroup;
		private string m_Agentgroupfilter;
		private bool m_Filterdate;
		private string m_Datefilter;

		public StartACDInspectorSearchRequest() : base(){}

		public Guid[] MediaServerIDs
		{
			get {return m_mediaServerIDs;}
			set {m_mediaServerIDs = value;}
		}

		public DateTime[] DaysToSearch
		{
			get {return m_daysToSearch;}
			set {m_daysToSearch = value;}
		}

		public int MaxRecords
		{
			get {return m_maxRecords;}
			set {m_maxRecords = value;}
		}

		public bool FilterAgent
        {
			get { return m_Filteragent; }
			set { m_Filteragent = value; }
		}

		public string AgentFilter
		{
			get { return m_Agentfilter; }
			set { m_Agentfilter = value; }
		}

		public bool FilterQueue
		{
			get { return m_Filterqueue; }
			set { m_Filterqueue = value; }
		}

		public string QueueFilter
		{
			get { return m_Queuefilter; }
			set { m_Queuefilter = value; }
		}

		public bool FilterAgentGroup
		{
			get { return m_Filteragentgroup; }
			set { m_Filteragentgroup = value; }
		}

		public string AgentGroupFilter
		{
			get { return m_Agentgroupfilter; }
			set { m_Agentgroupfilter = value; }
		}

		public bool FilterDate
		{
			get { return m_Filterdate; }
			set { m_Filterdate = value; }
		}

		public string DateFilter
		{
			get { return m_Datefilter; }
			set { m_Datefilter = value; }
		}



}
}
