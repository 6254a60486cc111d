using System;
using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Settings
{
	/// <summary>
	/// An entry in the process list
	/// </summary>
	[XmlTypeAttribute(TypeName = "processEntry")]
	public class ProcessEntry
	{
		/// <summary>
		/// Strings start empty rather than null so ToString and path lookups work for entries with
		/// missing elements.
		/// </summary>
		public ProcessEntry()
		{
			Name = string.Empty;
			Path = string.Empty;
			ImageName = string.Empty;
			ServiceName = string.Empty;
			// Start timeout is 30 seconds unless the file gives "timeOutSeconds".
			TimeOutSeconds = 30;
			Arguments = string.Empty;
			Description = string.Empty;
			FriendlyName = string.Empty;
		}

		/// <summary>
		/// Name of the process
		/// </summary>
		[XmlAttribute("name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is a NT service or an application.
		/// </summary>
		/// <value><c>true</c> if this instance is NT service; otherwise, <c>false</c>.</value>
		[XmlAttribute("isNTService")]
		public bool IsNTService { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is single instance.
		/// </summary>
		/// <value><c>true</c> if this instance is single instance; otherwise, <c>false</c>.</value>
		[XmlAttribute("isSingleInstance")]
		public bool IsSingleInstance { get; set; }

		/// <summary>
		/// The path of the Run
		/// </summary>
		[XmlElement("path")]
		public string Path { get; set; }


		/// <summary>
		/// Absent in the file means false, like the other bool attributes.
		/// </summary>
		[XmlAttribute("isSystemService")]
		public bool IsSystemService { get; set; }

		/// <summary>
		/// Gets the full path.
		/// </summary>
		/// <value>The full path.</value>
		[XmlIgnore]
		public string FullPath
		{
			// Worked out on each read from Path with the same rule as the settings paths; not
			// written to the XML.
			get { return SettingsManager.Instance.GetFullLocationFromPath(Path); }
		}

		/// <summary>
		/// The name of the executable 
		/// </summary>
		[XmlElement("imageName")]
		public string ImageName { get; set; }

		/// <summary>
		/// Gets or sets the name of the service.
		/// </summary>
		/// <value>The name of the service.</value>
		[XmlElement("serviceName")]
		public string ServiceName { get; set; }

		/// <summary>
		/// Gets or sets a human friendly description of this system component
		/// </summary>
		/// <value>The description.</value>
		[XmlElement("description")]
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the time out on starting the service/process (seconds).
		/// </summary>
		/// <value>The time out on starting the service/process (seconds).</value>
		[XmlElement("timeOutSeconds")]
		public int TimeOutSeconds { get; set; }

		/// <summary>
		/// The arugment collection
		/// </summary>
		[XmlElement("arguments")]
		public string Arguments { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ProcessEntry"/> is remote.
		/// </summary>
		/// <value><c>true</c> if remote; otherwise, <c>false</c>.</value>
		[XmlElement("remoteProcess")]
		public bool RemoteProcess { get; set; }

		/// <summary>
		/// Gets or sets the name of the friendly name.
		/// </summary>
		/// <value>The name of the friendly name.</value>
		[XmlElement("friendlyName")]
		public string FriendlyName { get; set; }

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			return Name;
		}
	}
}
