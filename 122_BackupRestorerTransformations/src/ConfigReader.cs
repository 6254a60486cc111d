/*
 * Builds a TablesConfiguration from XML, either as a .NET configuration section handler that is
 * given the section node, or by loading a whole file and passing on its root element.
 */
using System.Configuration;
using System.IO;
using System.Xml;

namespace BackupRestorer.Transformations
{
    public sealed class ConfigReader : IConfigurationSectionHandler
    {
        /// <summary>
        /// The configuration system calls this for the declared section; the cast throws
        /// InvalidCastException if the node is not an element.
        /// </summary>
        public object Create(object parent, object input, XmlNode section)
        {
            return new TablesConfiguration((XmlElement)section);
        }

        /// <summary>
        /// A null, empty or nonexistent path throws FileNotFoundException; a malformed file makes
        /// XmlDocument.Load throw instead.
        /// </summary>
        public TablesConfiguration ReadFromFile(string filePath)
        {
            TablesConfiguration ret = null;
            if (filePath != null && filePath.Length > 0 && File.Exists(filePath))
            {
                Stream stream = null;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);
                    ret = new TablesConfiguration(doc.DocumentElement);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
            }
            else
            {
                throw new FileNotFoundException("The file does not exist : " + filePath);
            }
            return ret;
        }
    }
}
