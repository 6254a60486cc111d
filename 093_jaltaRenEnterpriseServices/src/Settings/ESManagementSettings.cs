using System;
using System.Xml.Serialization;
using jaltaRen.BAL;
using jaltaRen.Framework.Data;
using System.Data.SqlClient;
using System.Xml.Xsl;

namespace jaltaRen.EnterpriseServices.Settings
{
	/// <summary>
	/// Enterprise Server Management Settings
	/// </summary>
	[XmlTypeAttribute("esManagement")]
	public sealed class ESManagementSettings
	{

		private ProcessEntryCollection m_processEntryCollection;

		/// <summary>
		/// Initializes a new instance of the <see cref="ESManagementSettings"/> class.
		/// </summary>
		public ESManagementSettings()
		{
		}

		/// <summary>
		/// Gets the process entry collection.
		/// </summary>
		/// <value>The process entry collection.</value>
		[XmlArray("processEntries"), XmlArrayItem("processEntry", IsNullable = false)]
		public ProcessEntryCollection ProcessEntries
		{
			get
			{
				// The collection is made on first read, so callers never get null even when the
				// file has no process list.
				if (m_processEntryCollection == null)
				{
					m_processEntryCollection = new ProcessEntryCollection();
				}

				return m_processEntryCollection;
			}
			set
			{
				// Null is refused so the getter's never-null rule holds after a set.
				if (value == null)
					throw new ArgumentNullException("processEntries");

				m_processEntryCollection = value;
			}
		}

	}

}
