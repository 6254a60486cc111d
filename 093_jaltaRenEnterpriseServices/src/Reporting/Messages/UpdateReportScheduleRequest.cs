/*
 * Sends a changed report schedule as a DSReporting, the type returned by
 * GetSingleReportScheduleResponse.
 */
using System.Xml;
using System.Xml.Serialization;

using jaltaRen.EnterpriseServices.Reporting.Types;
namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class UpdateReportScheduleRequest : jaltaRen.EnterpriseServices.Messages.Request
	{
		private DSReporting m_ReportingDataSet;

		public UpdateReportScheduleRequest()
		{
		}
		/// <summary>
		/// Null unless the caller assigns the edited data.
		/// </summary>
		public DSReporting ReportingDataSet
		{
			get{return m_ReportingDataSet;}
			set{m_ReportingDataSet = value;}
		}
	}
}
