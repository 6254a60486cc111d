/*
 * Defines the XML-serialized enterprise services settings tree. ESSettings is the root and holds a
 * services URL and four section objects, which SettingsManager.GetSettings fills from
 * ESSettings.config with XmlSerializer. Most file-location properties store the raw text on set
 * but return it through SettingsManager.Instance.GetFullLocationFromPath on get, so callers see
 * full paths while the field keeps what the file said. XmlSerializer reads getters when writing,
 * so serializing an instance back out writes the resolved paths rather than the stored text. The
 * reporting section ignores stored values and builds its paths from the install location and fixed
 * constants.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Configuration.EnterpriseServices.Settings
{
    #region Enterprise Services Common Settings
    /// <summary>
    /// Carries no data. An esCommunications element deserializes into an empty instance, and a
    /// missing element leaves the root's property null.
    /// </summary>
    [XmlType("esCommunications")]
	public sealed class ESCommunicationsSettings
	{
        public ESCommunicationsSettings()
		{
		}
	}
	#endregion

    #region Enterprise Services Configuration Settings
    [XmlType("esConfiguration")]
    public sealed class ESConfigurationSettings
    {
        public ESConfigurationSettings()
        {
        }

        /// <summary>
        /// Example: stored Config\site.xml reads back as InstallLocation + Config\site.xml, while
        /// D:\site.xml or a UNC path reads back unchanged. A null or empty stored value reads back
        /// as an empty string.
        /// </summary>
        [XmlElement("updateYourSiteConfigurationFileLocation", typeof(string))]
        public string UpdateYourSiteConfigurationFileLocation
        {
            get
            {
                return SettingsManager.Instance.GetFullLocationFromPath(m_updateYourSiteFileLocation);
            }
            set
            {
                m_updateYourSiteFileLocation = value;
            }
        }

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
        /// Unlike the location properties, these two Pre4568 values are returned exactly as stored,
        /// with no path resolution. They stay null if their elements are absent.
        /// </summary>
        [XmlElement("Pre4568_SqlExpress_Install", typeof(string))]
        public string Pre4568_SqlExpress_Install
        {
            get
            {
                return m_Pre4568_SqlExpress_Install;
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
        /// A plain integer with no range check. It is 0 when the element is absent from the file.
        /// </summary>
        [XmlElement("numberOfDailyBackups", typeof(int))]
        public int NumberOfDailyBackups
        {
            get
            {
                return m_numberOfDailyBackups;
            }
            set
            {
                m_numberOfDailyBackups = value;
            }
        }

        #region Data Members

        private string m_backupConfigurationFileLocation;

        private string m_MccSchemaXSDLocation;

        private string m_version5TransformControlFileLocation;

        private int m_numberOfDailyBackups;

        private string m_updateYourSiteFileLocation;

        private string m_BackupPre45ExclusionFileLocation;

        private string m_BackupPre45FileLocation;

        private string m_Pre4568_KB_Reference;

        private string m_Pre4568_SqlExpress_Install;

        #endregion
    }
    #endregion

    #region Enterprise Services Management Settings
    [XmlType("esManagement")]
    public sealed class ESManagementSettings
    {
        public ESManagementSettings()
        {
        }
        /// <summary>
        /// The getter creates an empty collection on first read, so callers never get null, and the
        /// setter rejects null with ArgumentNullException. Entries are keyed by Name in
        /// ProcessEntryCollection, so adding two processEntry elements with the same name fails.
        /// </summary>
        [XmlArrayItem("processEntry", IsNullable = false)]
        [XmlArray("processEntries")]
        public ProcessEntryCollection ProcessEntries
        {
            get
            {
                if (m_processEntryCollection == null)
                {
                    m_processEntryCollection = new ProcessEntryCollection();
                }

                return m_processEntryCollection;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("processEntries");
                }

                m_processEntryCollection = value;
            }
        }

        #region Data Members

        private ProcessEntryCollection m_processEntryCollection;

        #endregion
    }
    #endregion

    #region Enterprise Services Reporting Settings

    [XmlType("esReporting")]
	public sealed class ESReportingSettings
    {
        public ESReportingSettings()
        {
        }

        [XmlElement("RDLFileLocation", typeof(string))]
        public string RDLFileLocation
        {
            // Rebuilt on every read from SettingsManager.InstallLocation: a trailing backslash is
            // added if missing, C_RDLLOCATION is appended, and the field is overwritten with the
            // result. Example: an install location of C:\App gives C:\App\ + C_RDLLOCATION, and
            // C:\App\ gives the same.
            get
            { 
                m_RDLLocation = SettingsManager.Instance.InstallLocation;
                if (!m_RDLLocation.EndsWith("\\"))
                {
                    m_RDLLocation = m_RDLLocation + "\\";
                }
                m_RDLLocation = m_RDLLocation + C_RDLLOCATION;
                return m_RDLLocation;
                  }
            set
            {
                // Whatever is stored here, including a value read from the file, is replaced by
                // the next get, so it never changes the returned location.
                m_RDLLocation = value;  
            }
        }

        /// <summary>
        /// Has no setter, so XmlSerializer leaves it out of both reading and writing. It only
        /// exposes the fixed virtual path constant.
        /// </summary>
        [XmlElement("C_VIRTUALRDLLOCATION", typeof(string))]
        public string VirtualRDLLocation
        {
            get
            {
                return C_VIRTUALRDLLOCATION;
            }
        }


        [XmlElement("ExcelFileLocation", typeof(string))]
        public string ExcelFileLocation
        {
            get
            {
                // Always comes from Common.FlexDir. The value given to the setter is kept in
                // m_ExcelReports and does not affect this result.
                return jaltaRen.BAL.Settings.Common.FlexDir;
            }
            set
            {
                m_ExcelReports = value;
            }
        }

        [XmlElement("SharedFlexFolder", typeof(string))]
        public string SharedFlexFolder
        {
            // Read-only like VirtualRDLLocation, so XmlSerializer skips it. It always reflects
            // Common.FlexibleReportsRDLDir.
            get
            {
                return jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir;
            }
        }

        #region Data Members

        private string m_RDLLocation;

        private string m_ExcelReports;

        private const string C_RDLLOCATION = @"Websites\ZENVAFENWeb\Reporting\rdlLocation\";

        private const string C_EXCELLOCATION = @"Websites\ZENVAFENWeb\Reporting\excelLocation\";

        private const string C_VIRTUALRDLLOCATION = @"\ZENVAFENWeb\Reporting\rdlLocation\";

        #endregion
    }
    #endregion

    /// <summary>
    /// Root of the settings file, with the same XmlType name as SettingsManager. The section
    /// properties are plain fields with no lazy creation, so any section missing from the file
    /// stays null and callers must check before use.
    /// </summary>
    [XmlType("dalnoren.enterpriseservices")]
    public sealed class ESSettings
    {
        public ESSettings()
		{
		}

        [XmlElement("standardServicesURL", typeof(string))]
        public string StandardServicesURL
        {
            get
            {
                // Returned as stored, with no path resolution or validation.
                return m_standardServicesURL;
            }
            set
            {
                m_standardServicesURL = value;
            }
        }

        [XmlElement("esCommunications", typeof(ESCommunicationsSettings))]
        public ESCommunicationsSettings ESCommunicationsSettings
        {
            get 
            {
                return m_esCommunicationsSettings;
            }
            set 
            {
                m_esCommunicationsSettings = value;
            }
        }

        [XmlElement("esConfiguration", typeof(ESConfigurationSettings))]
        public ESConfigurationSettings ESConfigurationSettings
        {
            get
            {
                return m_esConfigurationSettings;
            }
            set
            {
                m_esConfigurationSettings = value;
            }
        }

        [XmlElement("esManagement", typeof(ESManagementSettings))]
        public ESManagementSettings ESManagementSettings
        {
            get
            {
                return m_esManagementSettings;
            }
            set
            {
                m_esManagementSettings = value;
            }
        }

        [XmlElement("esReporting", typeof(ESReportingSettings))]
        public ESReportingSettings ESReportingSettings
        {
            get
            {
                return m_esReportingSettings;
            }
            set
            {
                m_esReportingSettings = value;
            }
        }

        #region Data Members

        private string m_standardServicesURL;
        private ESCommunicationsSettings m_esCommunicationsSettings;
        private ESConfigurationSettings m_esConfigurationSettings;
        private ESManagementSettings m_esManagementSettings;
        private ESReportingSettings m_esReportingSettings;

        #endregion
    }
}
