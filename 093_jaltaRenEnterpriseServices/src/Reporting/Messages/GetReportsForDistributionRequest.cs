/*
 * Asks for one user's reports that are ready for distribution, with a flag carried in
 * ProcessRequest.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForDistributionRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private System.Guid m_UserID;
		/// <summary>
		/// Starts as true through the field initializer. XmlSerializer builds the object before it
		/// reads the XML, so a message that leaves this element out still reads as true, not false.
		/// </summary>
		private bool m_ProcessRequest = true;
		public GetReportsForDistributionRequest()
		{
			
		}
		public System.Guid UserID
		{
			get{return m_UserID;}
			set{m_UserID = value;}
		}
		public bool ProcessRequest
		{
			get{return m_ProcessRequest;}
			set{m_ProcessRequest = value;}
		}
	}
}
