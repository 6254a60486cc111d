/*
 * Summarize work item handed back to a caller: the media Guids to process, a start and end date, a
 * data files path and a flag for including OAI data, all as plain XML-serialized properties. No
 * check keeps StartDate before EndDate.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class AcquireSummarizeWorkItemResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		private System.Guid[] m_Medias;
		private System.DateTime m_StartDate;
		private System.DateTime m_EndDate;
		private string m_Path;
		private bool m_SummarizeOAIData;

		public System.Guid[] Medias
		{
			get{return this.m_Medias;}
			set{this.m_Medias = value;}
		}

		public System.DateTime StartDate
		{
			get {return this.m_StartDate;}
			set {this.m_StartDate = value;}
		}

		public System.DateTime EndDate
		{
			get {return this.m_EndDate;}
			set {this.m_EndDate = value;}
		}

		/// <summary>
		/// Exposed as DataFilesPath though backed by m_Path, so the XML element takes the property
		/// name.
		/// </summary>
		public string DataFilesPath
		{
			get {return this.m_Path;}
			set {this.m_Path = value;}
		}

		public bool SummarizeOAIData
		{
			get {return this.m_SummarizeOAIData;}
			set {this.m_SummarizeOAIData = value;}
		}

		public AcquireSummarizeWorkItemResponse()
		{
			
		}
	}
}
