using System.Xml.Serialization;

namespace jaltaRen.EnterpriseServices.Settings
{
	/// <summary>
	/// The root type name must match the root element of the settings file, or loading fails.
	/// </summary>
	[XmlTypeAttribute(TypeName = "prairifyre.enterpriseservices")]
	public sealed class ESSettings
	{
		// elements
		private string m_standardServicesURL;

		/// <summary>
		/// Each section stays null when the file has no element for it, so readers must check for
		/// null.
		/// </summary>
		private ESCommunicationsSettings m_esCommunicationsSettings;
		private ESConfigurationSettings m_esConfigurationSettings;
		private ESManagementSettings m_esManagementSettings;
		private ESReportingSettings m_esReportingSettings;

		/// <summary>
		/// Initializes a new instance of the <see cref="ESSettings"/> class.
		/// </summary>
		public ESSettings()
		{
		}

		/// <summary>
		/// Gets the standard services URL.
		/// </summary>
		/// <value>The standard services URL.</value>
		[XmlElement("standardServicesURL", typeof(string))]
		public string StandardServicesURL
		{
			get
			{
				return m_standardServicesURL;
			}
			set
			{
				m_standardServicesURL = value;
			}
		}

		/// <summary>
		/// Gets the communications settings.
		/// </summary>
		/// <value>The communications settings.</value>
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

		/// <summary>
		/// Gets the configuration settings.
		/// </summary>
		/// <value>The configuration settings.</value>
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

		/// <summary>
		/// Gets the management settings.
		/// </summary>
		/// <value>The management settings.</value>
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

		/// <summary>
		/// Gets the reporting settings.
		/// </summary>
		/// <value>The reporting settings.</value>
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

	}

}
