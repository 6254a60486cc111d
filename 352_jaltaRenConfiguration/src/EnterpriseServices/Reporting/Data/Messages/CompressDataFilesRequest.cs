/*
 * Request to compress stored data files older than a given number of days for a set of summarize
 * medias.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/")]
    public class CompressDataFilesRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request
	{
		/// <summary>
		/// The field initializer makes 30 the default, so a new or deserialized request that lacks
		/// this value uses 30 days.
		/// </summary>
		private int m_compressFilesOlderThanDays = 30;
		private SummarizeMedia[] m_summarizeMedias;

		public int CompressFilesOlderThanDays
		{
			get{return this.m_compressFilesOlderThanDays;}
			set{this.m_compressFilesOlderThanDays = value;}
		}

		public SummarizeMedia[] SummarizeMedias
		{
			get{return this.m_summarizeMedias;}
			set{this.m_summarizeMedias = value;}
		}
	}
}
