/*
 * Asks for reports older than a given number of days to be purged. It sits in the
 * jaltaRen.Configuration.EnterpriseServices namespace and base class, but uses the same XML
 * namespace as the other messages.
 */
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class PurgeReportsRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		private int m_deleteReportsOlderThanDays;

		/// <summary>
		/// Defaults to 0. This class puts no range on the value and accepts zero or negative
		/// numbers as is.
		/// </summary>
		public int DeleteReportsOlderThanDays
		{
			get{return m_deleteReportsOlderThanDays;}
			set{m_deleteReportsOlderThanDays = value;}
		}
		public PurgeReportsRequest()
		{
		}
	}
}
