/*
 * Asks for the reports belonging to one schedule, given only its Guid.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForScheduleRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private System.Guid m_ScheduleID;

		public GetReportsForScheduleRequest()
		{
		}
		/// <summary>
		/// Reads Guid.Empty unless set.
		/// </summary>
		public System.Guid ScheduleID
		{
			get{return m_ScheduleID;}
			set{m_ScheduleID = value;}
		}
	}
}
