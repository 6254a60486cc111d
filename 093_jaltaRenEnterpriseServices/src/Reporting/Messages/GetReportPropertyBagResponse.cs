/*
 * Returns the property bag to the caller as one DSReportPropertyBag, held in a private field and
 * exposed through a read/write property so it gets serialized.
 */
using System.Xml;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportPropertyBagResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReportPropertyBag m_ReportPropertyBagDataSet;

		public GetReportPropertyBagResponse()
		{
		}
		/// <summary>
		/// Stays null until the service assigns it.
		/// </summary>
		public DSReportPropertyBag ReportPropertyBagDataSet
		{
			get{return m_ReportPropertyBagDataSet;}
			set{m_ReportPropertyBagDataSet = value;}
		}
	}
}
