/*
 * Reply to a compress request that reports, as an int, how many files were compressed; it is 0
 * when never set.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CompressDataFilesResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
		private int m_numberOfFilesCompressed;

		public int NumberOfFilesCompressed
		{
			get {return this.m_numberOfFilesCompressed;}
			set {this.m_numberOfFilesCompressed = value;}
		}
	}
}
