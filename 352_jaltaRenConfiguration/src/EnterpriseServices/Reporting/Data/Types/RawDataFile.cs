/*
 * Describes one raw data file for a summarize media: its date, stream type, compressed bytes, an
 * existence flag and a full name, serialized as XML under the reporting types namespace. Name is
 * not stored but derived on every read from StreamType and Date.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types
{
    using System;
    using System.Xml.Serialization;

 [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
    public class RawDataFile
    {
        private DateTime m_date;
        private StreamTypes m_type;
        private byte[] m_compressedData;
        private SummarizeMedia m_summarizeMedia;
        private bool m_rawDataExits;
        private string m_FullName;

        /// <summary>
        /// XmlIgnore keeps the computed Name out of the XML; readers get it back by rebuilding it
        /// from StreamType and Date.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get {
                string name = string.Empty;
                // Six stream types map to one-letter prefixes; any other value adds no prefix,
                // which leaves only the date digits.
                if (this.m_type == StreamTypes.ACD)
                    name += "a";
                else if (this.m_type == StreamTypes.MIAI)
                    name += "s";
                else if (this.m_type == StreamTypes.TRAFFIC)
                    name += "t";
                else if (this.m_type == StreamTypes.RawOAI)
                    name += "o";
                else if (this.m_type == StreamTypes.Sip)
                    name += "p";
                else if (this.m_type == StreamTypes.ConversationEvents)
                    name += "C";

                // The year is not padded while month and day are padded to two digits, so month 3
                // and day 5 follow the year as 0305, and an unset Date (year 1) with ACD gives
                // a10101.
                name += this.m_date.Year.ToString() + this.m_date.Month.ToString("00") + this.m_date.Day.ToString("00");
                
                return name;
            }
        }

        public SummarizeMedia SummarizeMedia
        {
            get {return this.m_summarizeMedia;}
            set {this.m_summarizeMedia = value;}
        }

        public DateTime Date
        {
            get {return this.m_date;}
            set {this.m_date = value;}
        }

        public StreamTypes StreamType
        {
            get {return this.m_type;}
            set {this.m_type = value;}
        }
        public byte[] CompressedData
        {
            get { return this.m_compressedData; }
            set { this.m_compressedData = value; }
        }
        public bool RawDataExists
        {
            get { return this.m_rawDataExits; }
            set { this.m_rawDataExits = value; }
        }
        public string FullName
        {
            get { return this.m_FullName; }
            set { this.m_FullName = value; }
        }
    }
}
