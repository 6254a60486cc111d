/*
 * Holds one raw reporting data file: its date, stream type, compressed bytes, summarizing media,
 * an existence flag and full name, all as plain settable properties for XML serialization. Only
 * Name is computed from other properties rather than stored.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Types
{
	[XmlType("RawDataFile", Namespace="http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
	public class RawDataFile
	{
		private DateTime m_date;
		private StreamTypes m_type;
		private byte [] m_compressedData;
		private SummarizeMedia m_summarizeMedia;
		private bool m_rawDataExits;
		private string m_FullName;

		/// <summary>
		/// Name has no setter and is derived from StreamType and Date, so it is excluded from XML
		/// output.
		/// </summary>
		[XmlIgnore()]
		public string Name
		{
			get
			{
				string lsName = string.Empty;
				// Each of four stream types adds one prefix letter; any other type adds none,
				// leaving only the date digits.
				if (this.m_type == StreamTypes.ACD)
					lsName += "a";				
				else if (this.m_type == StreamTypes.DETAIL)
					lsName += "s";
				else if (this.m_type == StreamTypes.TRAFFIC)
					lsName += "t";
				else if (this.m_type == StreamTypes.RawOAI)
					lsName += "o";

				// Month and day are zero-padded to two digits but the year is not, so DETAIL with
				// month 7 and day 3 gives "s" + year + "0703".
				lsName += this.m_date.Year.ToString() + this.m_date.Month.ToString("00") + this.m_date.Day.ToString("00");
				return lsName;
			}
		}

		public SummarizeMedia SummarizeMedia
		{
			get
			{
				return this.m_summarizeMedia;
			}
			set
			{
				this.m_summarizeMedia = value;
			}
	  	}

		public DateTime Date
		{
			get
			{
				return this.m_date;
			}
			set
			{
				this.m_date = value;
			}
		}

		public StreamTypes StreamType
		{
			get
			{
				return this.m_type;
			}
			set
			{
				this.m_type = value;
			}
		}

		public byte [] CompressedData
		{
			get
			{
				return this.m_compressedData;
			}
			set
			{
				this.m_compressedData = value;
			}
		}

		public bool RawDataExists
		{
			get
			{
				return this.m_rawDataExits;
			}
			set
			{
				this.m_rawDataExits = value;
			}
		}

		public string FullName
		{
			get
			{
				return this.m_FullName;
			}
			set
			{
				this.m_FullName = value;
			}
		}

		public RawDataFile()
		{}
	}
}
