/*
 * Response to cancelling an ACD inspector search, carrying a Ticket Guid alongside whatever its
 * Response base type holds; the value is stored as given.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CancelACDInspectorSearchResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
		private System.Guid m_Ticket;

		public System.Guid Ticket
		{
			get{return this.m_Ticket;}
			set{this.m_Ticket = value;}
		}
	}
}
