/*
 * Carries an SMDR inspector search work item back to a caller as settable XML-serialized
 * properties: media server IDs, days to search, a record cap, a filter string, a call-type flag
 * and out-pulsed digits. Values are stored exactly as given, with no validation.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class AcquireSMDRInspectorSearchWorkItemResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		private System.Guid[] m_mediaServerIDs;
		private System.DateTime[] m_daysToSearch;
		/// <summary>
		/// Defaults to 0 when never set.
		/// </summary>
		private int m_maxRecords;
		private string m_Filter;
		/// <summary>
		/// CallTypeFiltered is kept apart from Filter and OutPulsedDigits; nothing here ties the
		/// flag to either string.
		/// </summary>
		private bool m_CallTypeFiltered;
		private string m_OutPulsedDigits;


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

		public string Filter
		{
			get{return this.m_Filter;}
			set{this.m_Filter = value;}
		}

		public bool CallTypeFiltered
		{
			get{return this.m_CallTypeFiltered;}
			set{this.m_CallTypeFiltered = value;}
		}

		public string OutPulsedDigits
		{
			get{return this.m_OutPulsedDigits;}
			set{this.m_OutPulsedDigits = value;}
		}
		

		public AcquireSMDRInspectorSearchWorkItemResponse()
		{
			
		}
	}
}
