/*
 * Plain data holder for a Guid key, an integer ID and a name, with an empty constructor for XML
 * serialization and a three-argument one that assigns all three through the setters.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Reporting.Data.Types
{
	[XmlType("SummarizeMedia", Namespace = "http://www.jaltaren.com/es/2005/07/reporting/data/types/")]
	public class SummarizeMedia
	{
		private Guid m_Pkey;
		private int m_ID;
		private string m_Name;


		public Guid Pkey
		{
			set { this.m_Pkey = value; }
			get { return this.m_Pkey; }
		}

		public int ID
		{
			set { this.m_ID = value; }
			get { return this.m_ID; }
		}

		public string Name
		{
			set { this.m_Name = value; }
			get { return this.m_Name; }
		}

		public SummarizeMedia()
		{
		}

		public SummarizeMedia(Guid pKey, int id, string name)
		{
			this.Pkey = pKey;
			this.ID = id;
			this.Name = name;
		}
	}
}
