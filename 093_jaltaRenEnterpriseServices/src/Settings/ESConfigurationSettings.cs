using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Settings
{
	/// <summary>
	/// The Enterprise Configuration Settings
	/// </summary>
	[XmlTypeAttribute("esConfiguration")]
	public sealed class ESConfigurationSettings
	{
		/// <summary>
		/// The path fields hold the text as read; the getters turn it into a full path on each
		/// read, so saving this object writes full paths back.
		/// </summary>
		private string m_backupConfigurationFileLocation;
		private string m_MccSchemaXSDLocation;
		private string m_version5TransformControlFileLocation;
		private int m_numberOfDailyBackups;
		private string m_updateYourSiteFileLocation;
		private string m_BackupPre45ExclusionFileLocation;
		private string m_BackupPre45FileLocation;
		private string m_Pre4568_KB_Reference;
		private string m_Pre4568_SqlExpress_Install;


		/// <summary>
		/// Gets the update your site configuration file location.
		/// </summary>
		/// <value>The update your site configuration file location.</value>
		[XmlElement("updateYourSiteConfigurationFileLocation", typeof(string))]
		public string UpdateYourSiteConfigurationFileLocation
		{
			// A value holding ":\" or "\\" is returned as it is; anything else is added to the
			// install folder, and null or empty becomes empty.
			get
			{
				return SettingsManager.Instance.GetFullLocationFromPath(m_updateYourSiteFileLocation);
			}
			set
			{
				m_updateYourSiteFileLocation = value;
			}
		}

		/// <summary>
		/// Gets the backup configuration file location.
		/// </summary>
		/// <value>The backup configuration file location.</value>
		[XmlElement("backupConfigurationFileLocation", typeof(string))]
		public string BackupConfigurationFileLocation
		{
			get
			{
				return SettingsManager.Instance.GetFullLocationFromPath(m_backupConfigurationFileLocation);
			}
			set
			{
				m_backupConfigurationFileLocation = value;
			}
		}

		/// <summary>
		/// Gets the MCC schema XSD location.
		/// </summary>
		/// <value>The MCC schema XSD location.</value>
		[XmlElement("MccSchemaXSDLocation", typeof(string))]
		public string MccSchemaXSDLocation
		{
			get
			{
				return SettingsManager.Instance.GetFullLocationFromPath(m_MccSchemaXSDLocation);
			}
			set
			{
				m_MccSchemaXSDLocation = value;
			}
		}

		/// <summary>
		/// Gets the version5 transform control file location.
		/// </summary>
		/// <value>The version5 transform control file location.</value>
		[XmlElement("version5TransformControlFileLocation", typeof(string))]
		public string Version5TransformControlFileLocation
		{
			get
			{
				return SettingsManager.Instance.GetFullLocationFromPath(m_version5TransformControlFileLocation);
			}
			set
			{
				m_version5TransformControlFileLocation = value;
			}
		}

		/// <summary>
		/// Gets the backup Pre45 file location
		/// </summary>
		/// <value>The backup BackupPre45FileLocation  file location.</value>
		[XmlElement("BackupPre45FileLocation", typeof(string))]
		public string BackupPre45FileLocation
		{
			get
			{
				return SettingsManager.Instance.GetFullLocationFromPath(m_BackupPre45FileLocation);
			}
			set
			{
				m_BackupPre45FileLocation = value;
			}
		}

		/// <summary>
		/// Unlike the path settings, this value is returned exactly as stored and never completed
		/// with the install folder.
		/// </summary>
		[XmlElement("Pre4568_SqlExpress_Install", typeof(string))]
		public string Pre4568_SqlExpress_Install
		{
			get
			{
				return  m_Pre4568_SqlExpress_Install;
			}
			set
			{
				m_Pre4568_SqlExpress_Install = value;
			}
		}

		[XmlElement("Pre4568_KB_Reference", typeof(string))]
		public string Pre4568_KB_Reference
		{
			get
			{
				return m_Pre4568_KB_Reference;
			}
			set
			{
				 m_Pre4568_KB_Reference = value;
			}
		}

		/// <summary>
		/// Gets the backup Pre45ExclusionFileLocation file location
		/// </summary>
		/// <value>The backup Pre45ExclusionFileLocation file location.</value>
		[XmlElement("BackupPre45ExclusionFileLocation", typeof(string))]
		public string BackupPre45ExclusionFileLocation
		{
			get
			{
				return SettingsManager.Instance.GetFullLocationFromPath(m_BackupPre45ExclusionFileLocation);
			}
			set
			{
				m_BackupPre45ExclusionFileLocation = value;
			}
		}

		/// <summary>
		/// Gets the number of daily backups.
		/// </summary>
		/// <value>The number of daily backups.</value>
		[XmlElement("numberOfDailyBackups", typeof(int))]
		public int NumberOfDailyBackups
		{
			get
			{
				// No range is enforced; whatever integer the file holds is returned, including
				// zero or a negative number.
				return m_numberOfDailyBackups;
			}
			set
			{
				m_numberOfDailyBackups = value;
			}
		}
	}

}
