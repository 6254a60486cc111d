/*
 * Requests the start of an SMDR inspector search work item with the media servers and days to
 * search, a record limit, a filter string, a call type flag and out-pulsed digits. It also carries
 * the ErrorOccurred and Error members inherited from DataProcessingRequest.
 */
using System;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	/// <summary>
	/// describes a command message requesting the start of an smdrinspector search work item
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="StartSMDRInspectorSearchRequest")]
	public class StartSMDRInspectorSearchRequest : DataProcessingRequest
	{
		//smdrinspector-specific data
		private Guid[] m_mediaServerIDs;
		private DateTime[] m_daysToSearch;
		private int m_maxRecords;
		/// <summary>
		/// This request has a single filter string, unlike the four flag and string pairs of the
		/// ACD request. CallTypeFiltered is a separate bool, stored independently of the string.
		/// </summary>
		private string m_Filter;
		private bool m_CallTypeFiltered;
		private string m_OutPulsedDigits;

		public StartSMDRInspectorSearchRequest() : base() {}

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

		public string Filter
		{
			get {return m_Filter;}
			set {m_Filter = value;}
		}

		public bool CallTypeFiltered
		{
			get {return m_CallTypeFiltered;}
			set {m_CallTypeFiltered = value;}
		}

		public string OutPulsedDigits
		{
			get {return m_OutPulsedDigits;}
			set {m_OutPulsedDigits = value;}
		}

}
}
