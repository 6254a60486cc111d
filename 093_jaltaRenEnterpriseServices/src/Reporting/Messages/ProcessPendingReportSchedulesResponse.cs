/*
 * Reports the result of processing pending schedules: a DSReportScheduleProcessing with the
 * processing details and a separate flag for whether any errors occurred.
 */
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Reporting.Types;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class ProcessPendingReportSchedulesResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DSReportScheduleProcessing   m_ReportScheduleProcessingDataSet;
		/// <summary>
		/// Defaults to false, so a response whose flag is never set reads as error-free.
		/// </summary>
		private bool m_HasProcessingErrors;

		public ProcessPendingReportSchedulesResponse()
		{
		}

		public bool HasProcessingErrors
		{
			get{return m_HasProcessingErrors;}
			set{m_HasProcessingErrors = value;}
		}

		/// <summary>
		/// Null until the service assigns it, whatever the value of HasProcessingErrors.
		/// </summary>
		public DSReportScheduleProcessing  ReportScheduleProcessingDataSet 
		{
			get {return m_ReportScheduleProcessingDataSet ;}
			set {m_ReportScheduleProcessingDataSet = value;}
		}
	}
}
