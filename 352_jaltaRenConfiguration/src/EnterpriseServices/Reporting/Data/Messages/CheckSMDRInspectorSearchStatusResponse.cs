/*
 * Status reply for an SMDR inspector search, built on WorkItemResponse: an IsDone flag, a raw byte
 * array of results and the stream time reached so far.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CheckSMDRInspectorSearchStatusResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		private bool m_IsDone;
		private byte[] m_result;

		private System.DateTime m_CurrentStreamTime;

		public bool IsDone
		{
			get{return this.m_IsDone;}
			set{this.m_IsDone = value;}
		}
		/// <summary>
		/// Backed by m_result; being a byte array, it is written as base64 text in the XML.
		/// </summary>
		public byte[] Results
		{
			set {this.m_result = value;}
			get {return this.m_result;}
		}

		public System.DateTime CurrentStreamTime
		{
			get{return this.m_CurrentStreamTime;}
			set{this.m_CurrentStreamTime = value;}
		}
	}
}
