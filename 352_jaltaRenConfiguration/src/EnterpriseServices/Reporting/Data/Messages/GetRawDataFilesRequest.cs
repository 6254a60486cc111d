/*
 * Holds the criteria for a raw data file query: dates, summarize medias, stream types, a count of
 * recent days to include and a flag asking for file paths only. Each property wraps a field with
 * no checks, so unset arrays stay null and the count stays 0. KnownType lists SummarizeMedia and
 * StreamTypes for data contract serialization, alongside the XmlType name.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;

#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
	/// <summary>
	/// describes a command message requesting raw data files
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/messages/",TypeName="GetRawDataFilesRequest")]
	[KnownType(typeof(SummarizeMedia))]
	[KnownType(typeof(StreamTypes))]
	public class GetRawDataFilesRequest : jaltaRen.Configuration.EnterpriseServices.Messages.Request 
	{
		private DateTime[] m_Dates;
		private SummarizeMedia[] m_Medias;
		private StreamTypes[] m_Streams;
		private int	m_recentNumberofDaysToInclude;
		private bool m_ReturnFilePathOnly;

		public GetRawDataFilesRequest() : base(){}

		public DateTime[] Dates
		{
			get {return m_Dates;}
			set {m_Dates = value;}
		}

		public SummarizeMedia[] Medias
		{
			get {return m_Medias;}
			set {m_Medias = value;}
		}

		/// <summary>
		/// The property shares its name with the StreamTypes type, and its backing field is
		/// m_Streams.
		/// </summary>
		public StreamTypes [] StreamTypes
		{
			get {return m_Streams;}
			set {m_Streams = value;}
		}

		public int RecentNumberofDaysToInclude
		{
			get {return m_recentNumberofDaysToInclude;}
			set {m_recentNumberofDaysToInclude = value;}
		}

		public bool ReturnFilePathOnly
		{
            get { return m_ReturnFilePathOnly; }
            set { m_ReturnFilePathOnly = value; }
		}
		
		
	} 
}
