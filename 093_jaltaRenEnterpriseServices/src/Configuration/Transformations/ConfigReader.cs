/*
 * Builds a TablesConfiguration from an XML element, which the .NET configuration system passes to
 * Create or which ReadFromFile takes as the root element of a loaded file.
 */
using System;
using System.IO;
using System.Xml;
using System.Configuration;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
	public sealed class ConfigReader : IConfigurationSectionHandler
	{
		#region IConfigurationSectionHandler Members

		public object Create(Object parent, Object input, XmlNode section) 
		{
			XmlElement xmlConfigFile = (XmlElement)section;
			return new TablesConfiguration(xmlConfigFile);
		}

		#endregion

		public TablesConfiguration ReadFromFile(string filePath)
		{
			TablesConfiguration tableConfig = null;

			// A null, empty or nonexistent path throws FileNotFoundException rather than returning
			// null, and malformed XML makes Load throw.
			if(filePath != null && filePath.Length > 0 && File.Exists(filePath))
			{
				Stream fs = null;

				try
				{
					XmlDocument xmlDoc = new XmlDocument();

					xmlDoc.Load(filePath);

					XmlElement xmlConfigFile = xmlDoc.DocumentElement;

					tableConfig = new TablesConfiguration(xmlConfigFile);
				}
				finally
				{
					if(fs != null)
						fs.Close();
				}
			}
			else
				throw new FileNotFoundException("The file does not exist : " + filePath);

			return tableConfig;
		}
	}
}
