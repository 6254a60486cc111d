/*
 * Returns report content as an untyped System.Data.DataSet rather than one of the typed DS classes
 * used by the other responses.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Data;

namespace jaltaRen.EnterpriseServices.Reporting.Messages
{
	[System.Xml.Serialization.XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/messages/")]
	public class GetReportXMLResponse : jaltaRen.EnterpriseServices.Messages.Response
	{
		private DataSet m_ReportDataSet;

		public GetReportXMLResponse()
		{
		}
		/// <summary>
		/// When serialized, a DataSet writes its schema along with its rows, so the receiver can
		/// rebuild the tables without a typed class.
		/// </summary>
		public DataSet ReportDataSet
		{
			get{return m_ReportDataSet;}
			set{m_ReportDataSet = value;}
		}

	}
}
