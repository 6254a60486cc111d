/*
 * Identifies a media to summarize by a Guid key, an int ID and a name, as a plain XML-serialized
 * type.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types
{
 [XmlTypeAttribute(Namespace = "http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
    public class SummarizeMedia
    {
        private Guid m_Pkey;
        private int m_ID;
        private string m_Name;

        public Guid Pkey
        {
            get { return this.m_Pkey; }
            set { this.m_Pkey = value; }
        }

        public int ID
        {
            get { return this.m_ID; }
            set { this.m_ID = value; }
        }

        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; the properties keep their defaults
        /// until set.
        /// </summary>
        public SummarizeMedia()
        {
        }

        /// <summary>
        /// Assigns all three values through the setters, which only store them.
        /// </summary>
        public SummarizeMedia(System.Guid pKey, int id, string name)
        {
            this.Pkey = pKey;
            this.ID = id;
            this.Name = name;
        }
    
    }
}
