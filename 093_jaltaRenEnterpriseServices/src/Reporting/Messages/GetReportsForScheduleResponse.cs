/*
 * Returns a schedule's reports as one DSReporting. GetSingleReportScheduleResponse and
 * UpdateReportScheduleRequest use the same type.
 */
using System.Xml;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportsForScheduleResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReporting m_ReportingDataSet;

		public GetReportsForScheduleResponse()
		{
		}
		/// <summary>
		/// Null until the service assigns a result.
		/// </summary>
		public DSReporting ReportingDataSet
		{
			get {return m_ReportingDataSet;}
			set {m_ReportingDataSet = value;}
		}
	}
}
