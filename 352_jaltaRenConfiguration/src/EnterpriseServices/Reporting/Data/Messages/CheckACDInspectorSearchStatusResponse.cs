/*
 * Status reply for an ACD inspector search, built on WorkItemResponse: an IsDone flag, a raw byte
 * array of results and the stream time reached so far.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CheckACDInspectorSearchStatusResponse : jaltaRen.Configuration.EnterpriseServices.Messages.WorkItemResponse
	{
		private bool m_IsDone;
		private byte[] m_Data;
        private System.DateTime m_currentStreamTime;

		public bool IsDone
		{
			get{return this.m_IsDone;}
			set{this.m_IsDone = value;}
		}

		/// <summary>
		/// Results is backed by m_Data; being a byte array, it is written as base64 text in the
		/// XML.
		/// </summary>
		public byte[] Results
		{
			set{this.m_Data = value;}
			get{return this.m_Data;}
		}

        public System.DateTime CurrentStreamTime
        {
            set { this.m_currentStreamTime = value; }
            get { return this.m_currentStreamTime; }
        }
	}
}
