/*
 * Describes one configured process or NT service as read from a processEntry element: flags come
 * from attributes, and path, image, service name, timeout and arguments come from child elements.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Settings
{
	/// <summary>
	/// Represents an individual process as it is defined in the
	/// application's configuration.
	/// </summary>
    [XmlType("processEntry")]
    public class ProcessEntry
	{
        
        #region Public Methods

        /// <summary>
        /// Initializes a new ProcessEntry.
        /// </summary>
        public ProcessEntry()
		{
			// Strings start empty rather than null and the timeout starts at 30 seconds, so any
			// element missing from the XML keeps these defaults. The bool flags default to false.
			Name = string.Empty;
			Path = string.Empty;
			ImageName = string.Empty;
			ServiceName = string.Empty;
			TimeOutSeconds = 30;
			Arguments = string.Empty;
            Description = string.Empty;
            FriendlyName = string.Empty;
        }

        #endregion

        #region XML Accessmen
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("isNTService")]
        public bool IsNTService { get; set; }

        [XmlAttribute("isSingleInstance")]
        public bool IsSingleInstance { get; set; }

        [XmlElement("path")]
        public string Path { get; set; }

        [XmlAttribute("isSystemService")]
        public bool IsSystemService { get; set; }

        /// <summary>
        /// Not serialized. It resolves Path through GetFullLocationFromPath, so a relative path is
        /// prefixed with the install location and an empty Path gives an empty string.
        /// </summary>
        [XmlIgnore]
        public string FullPath
        {
            get { return SettingsManager.Instance.GetFullLocationFromPath(Path); }
        }

        [XmlElement("imageName")]
        public string ImageName { get; set; }

        [XmlElement("serviceName")]
        public string ServiceName { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }

        [XmlElement("timeOutSeconds")]
        public int TimeOutSeconds { get; set; }

        [XmlElement("arguments")]
        public string Arguments { get; set; }

        [XmlElement("remoteProcess")]
        public bool RemoteProcess { get; set; }

        [XmlElement("friendlyName")]
        public string FriendlyName { get; set; }
        #endregion

        #region Overrided Methods

        /// <summary>
        /// Returns Name, the same value ProcessEntryCollection uses as its lookup key.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
