/*
 * Carries a user's Guid, a date window and a culture string for the scheduled date-range query,
 * with the same shape as the _All and _NotScheduled requests.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForDateRange_ScheduledRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private System.Guid m_UserID;
		/// <summary>
		/// Both dates default to DateTime.MinValue if never set. No check on their order lives in
		/// this class.
		/// </summary>
		private System.DateTime m_StartDate;
		private System.DateTime m_EndDate;
		private string m_CultureString;

		public GetReportsForDateRange_ScheduledRequest()
		{
		}
		/// <summary>
		/// Null unless set; the string is passed on as is.
		/// </summary>
		public string CultureString
		{
			get{return m_CultureString;}
			set{m_CultureString = value;}
		}
		public System.Guid UserID
		{
			get{return m_UserID;}
			set{m_UserID = value;}
		}
		public System.DateTime StartDate
		{
			get{return m_StartDate;}
			set{m_StartDate = value;}
		}
		public System.DateTime EndDate
		{
			get{return m_EndDate;}
			set{m_EndDate = value;}
		}
	}
}
