/*
 * Gives reporting code its file locations. The RDL folder is rebuilt on every read from the
 * install location plus a fixed relative path, and the virtual RDL path is a constant. The Excel
 * and shared flexible-report folders come straight from common settings.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.BAL;

namespace jaltaRen.EnterpriseServices.Settings
{
    [XmlTypeAttribute("esReporting")]
    public sealed class ESReportingSettings
    {
        private string m_RDLLocation;
        private string m_ExcelReports;

        private const string C_RDLLOCATION = @"Websites\ZENVAFENWeb\Reporting\rdlLocation\";
        private const string C_EXCELLOCATION = @"Websites\ZENVAFENWeb\Reporting\excelLocation\";
        private const string C_VIRTUALRDLLOCATION = @"\ZENVAFENWeb\Reporting\rdlLocation\";


        /// <summary>
        /// Initializes a new instance of the <see cref="ESReportingSettings"/> class.
        /// </summary>
        public ESReportingSettings()
        {
        }


		[XmlElement(ElementName = "RDLFileLocation", Type = typeof(string))]
		public string RDLFileLocation
		{
			get
			{
				// The field is reassigned from the install location at each read, so the getter's
				// result depends only on that location and the constant.
				m_RDLLocation = SettingsManager.Instance.InstallLocation;

				// A separator is added only when it is missing, so "C:\App" and "C:\App\" both
				// give "C:\App\Websites\ZENVAFENWeb\Reporting\rdlLocation\".
				if (!m_RDLLocation.EndsWith(@"\"))
					m_RDLLocation += @"\";

				m_RDLLocation += C_RDLLOCATION;

				return m_RDLLocation;
			}
			set
			{
				m_RDLLocation = value;
			}
		}

		/// <summary>
		/// Read-only, like SharedFlexFolder: XmlSerializer skips properties without a setter, so
		/// neither is written to or read from the settings file.
		/// </summary>
		[XmlElement(ElementName = "C_VIRTUALRDLLOCATION", Type = typeof(string))]
		public string VirtualRDLLocation
		{
			get
			{
				return C_VIRTUALRDLLOCATION;
			}
		}

		[XmlElement(ElementName = "ExcelFileLocation", Type = typeof(string))]
		public string ExcelFileLocation
		{
			get
			{
				return jaltaRen.BAL.Settings.Common.FlexDir;
			}
			set
			{
				m_ExcelReports = value;
			}
		}

		[XmlElement(ElementName = "SharedFlexFolder", Type = typeof(string))]
		public string SharedFlexFolder
		{
			get
			{
				return jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir;
			}
		}
    }

}
