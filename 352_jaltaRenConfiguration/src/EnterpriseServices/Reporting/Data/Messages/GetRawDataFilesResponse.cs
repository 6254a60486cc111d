/*
 * Returns the raw data files found for a query in a RawDataFileCollection, together with a
 * separately set availability flag and a computed HasData check.
 */
using System.Xml.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;


#pragma warning disable 1591
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages
{
    /// <summary>
    /// describes a command message returning raw data files
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/data/messages/", TypeName = "GetRawDataFilesResponse")]
    [System.Runtime.Serialization.KnownType(typeof(RawDataFile))]
    public class GetRawDataFilesResponse : jaltaRen.Configuration.EnterpriseServices.Messages.Response
	{
		private RawDataFileCollection m_rawDataFiles;
		private bool m_RawDataAvailable;


		public GetRawDataFilesResponse() : base() {}

		/// <summary>
		/// Computed from the collection and left out of XML by XmlIgnore: null or a count of 0
		/// gives false, and a collection of 3 files gives true. It does not read RawDataAvailable.
		/// </summary>
		[XmlIgnore]
		public bool HasData
		{
			get { return this.m_rawDataFiles != null && m_rawDataFiles.Count > 0; }
		}

		public RawDataFileCollection RawDataFiles
		{
			get {return m_rawDataFiles;}
			set {m_rawDataFiles = value;}
		}

		public bool RawDataAvailable
		{
			get {return m_RawDataAvailable;}
			set {m_RawDataAvailable = value;}
		}


	}
}
