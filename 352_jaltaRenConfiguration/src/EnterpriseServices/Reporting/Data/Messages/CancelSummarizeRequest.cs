/*
 * Request to cancel a summarize run, naming it by the Guid in Ticket; the Guid is passed through
 * without any check.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CancelSummarizeRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		private System.Guid m_Ticket;

		public System.Guid Ticket
		{
			get{return this.m_Ticket;}
			set{this.m_Ticket = value;}
		}
	}
}
