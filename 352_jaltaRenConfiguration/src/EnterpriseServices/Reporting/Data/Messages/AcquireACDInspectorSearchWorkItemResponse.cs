/*
 * Describes an ACD inspector search work item handed back to a caller, as a plain bag of settable
 * properties serialized to XML under the reporting messages namespace. It holds the media server
 * IDs and days to scan, a record cap, and four flag-and-text pairs for agent, queue, agent group
 * and date filtering. Nothing here validates or links the values: the arrays stay null and
 * MaxRecords stays 0 until they are set.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class AcquireACDInspectorSearchWorkItemResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		private System.Guid[] m_mediaServerIDs;
		private System.DateTime[] m_daysToSearch;
		private int m_maxRecords;

       
        /// <summary>
        /// Each Filter* flag is stored apart from its matching *Filter string, and no code here
        /// clears the string when the flag is false or checks that a true flag has text.
        /// </summary>
        private bool m_Filteragent;
        public bool FilterAgent
        {
            set { this.m_Filteragent = value; }
            get { return this.m_Filteragent; }
        }

        private string m_Agentfilter;
        public string AgentFilter
        {
            set { this.m_Agentfilter = value; }
            get { return this.m_Agentfilter; }
        }

        private bool m_Filterqueue;
        public bool FilterQueue
        {
            set { this.m_Filterqueue = value; }
            get { return this.m_Filterqueue; }
        }

        private string m_Queuefilter;
        public string QueueFilter
        {
            set { this.m_Queuefilter = value; }
            get { return this.m_Queuefilter; }
        }

        private bool m_Filteragentgroup;
        public bool FilterAgentGroup
        {
            set { this.m_Filteragentgroup = value; }
            get { return this.m_Filteragentgroup; }
        }

        private string m_Agentgroupfilter;
        public string AgentGroupFilter
        {
            set { this.m_Agentgroupfilter = value; }
            get { return this.m_Agentgroupfilter; }
        }

        private bool m_Filterdate;
        public bool FilterDate
        {
            set { this.m_Filterdate = value; }
            get { return this.m_Filterdate; }
        }

        /// <summary>
        /// DateFilter is free text, independent of the DaysToSearch DateTime array below.
        /// </summary>
        private string m_Datefilter;
        public string DateFilter
        {
            set { this.m_Datefilter = value; }
            get { return this.m_Datefilter; }
        }

       

		public System.Guid[] MediaServerIDs
		{
			get{return this.m_mediaServerIDs;}
			set{this.m_mediaServerIDs = value;}
		}

		public System.DateTime[] DaysToSearch
		{
			get{return this.m_daysToSearch;}
			set{this.m_daysToSearch = value;}
		}

		public int MaxRecords
		{
			get{return this.m_maxRecords;}
			set{this.m_maxRecords = value;}
		}

		

		/// <summary>
		/// Public parameterless constructor, which XmlSerializer needs in order to create the
		/// object when reading XML.
		/// </summary>
		public AcquireACDInspectorSearchWorkItemResponse()
		{
		}
	}
}
