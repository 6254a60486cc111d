/*
 * Holds one setting read from an import XML element, plus the constants that name that XML's
 * elements and attributes; DAL.ImportSettings reads each attribute by these names.
 */
namespace jaltaRen.ConfigHarvest
{
	public class ConfigSetting
	{
		public const string ROOT = "ConfigSettings";
		public const string ELEMENT = "ConfigSetting";
		public const string APPLICATION = "Application";
		public const string SECTIONGROUP = "SectionGroup";
		public const string SECTION = "Section";
		public const string NAME = "Name";
		public const string VALUE = "Value";
		public const string DESCRIPTION = "Description";
		/// <summary>
		/// FILEPATH names the ConfigFilePath attribute, matching the property below.
		/// </summary>
		public const string FILEPATH = "ConfigFilePath";
		public const string NEW_ELEMENT = "NewConfigSetting";

		public string Application
		{
			get;
			set;
		}

		public string SectionGroup
		{
			get;
			set;
		}

		public string Section
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Value
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string ConfigFilePath
		{
			get;
			set;
		}
	}
}
