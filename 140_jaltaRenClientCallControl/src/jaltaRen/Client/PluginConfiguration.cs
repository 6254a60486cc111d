/*
 * Reads an XML plugin configuration file from a plugins folder beside the running executable and
 * hands it out through one lazily created instance. GetConfiguration builds that instance on its
 * first call, and the constructor deserializes the file into a ConfigurationNode tree: a
 * PluginNode with two connector definitions, plus a list of CommandBar entries mapped from XML
 * attributes. ReloadConfiguration only drops the cached instance, so the file is read again on the
 * next GetConfiguration call. If the file is missing, or fails to open or deserialize, the
 * configuration is null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Client
{
    public class PluginConfiguration
    {
        private const string STR_CONFIG_FILENAME = "plugins.config";
        private const string STR_PLUGIN_FOLDER = "plugins";

        private static PluginConfiguration s_instance = null;

        ConfigurationNode m_configNode;

        private PluginConfiguration()
        {
            m_configNode = null;

            // The relative path plugins/plugins.config is anchored to the entry assembly's
            // directory, so the lookup does not depend on the current working directory. For
            // example, an executable in app/ reads app/plugins/plugins.config.
            string strConfigFile = Path.Combine(STR_PLUGIN_FOLDER, STR_CONFIG_FILENAME );
            strConfigFile = Path.Combine(Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ), strConfigFile);

            try
            {
                // If the file is absent, m_configNode stays null and nothing is logged; callers
                // must handle a null configuration.
                if (File.Exists(strConfigFile))
                {
                    using (FileStream configFile = new FileStream(strConfigFile, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationNode));
                        // Malformed XML throws here and is caught below. That exception is logged
                        // with its stack trace and leaves m_configNode null.
                        m_configNode = serializer.Deserialize(configFile) as ConfigurationNode;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "PluginConfiguration::ctor - {0} {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Both branches return the same cached field, so the file is read only when no instance
        /// exists. That is the first call, or the first call after ReloadConfiguration. The result
        /// can be null.
        /// </summary>
        public static ConfigurationNode GetConfiguration()
        {
            ConfigurationNode node = null;
            if (s_instance == null)
            {
                s_instance = new PluginConfiguration();
                node = s_instance.m_configNode;
            }
            else
                node = s_instance.m_configNode;

            return node;
        }

        public static void ReloadConfiguration()
        {
            // No file is read here, and nodes already returned to callers are not changed. The new
            // contents appear only on the next GetConfiguration call.
            s_instance = null;
        }
    }

    /// <summary>
    /// Maps the root element configuration, which has a plugins child and a commandbars list made
    /// of commandbar elements.
    /// </summary>
    [XmlRoot(ElementName = "configuration", IsNullable = true)]
    public class ConfigurationNode
    {
        private PluginNode m_plugin;
        private List<CommandBar> m_commandBars;

        [XmlElement(ElementName = "plugins")]
        public PluginNode Plugins
        {
            get { return m_plugin; }
            set { m_plugin = value; }
        }

        [XmlArray("commandbars")]
        [XmlArrayItem("commandbar")]
        public List<CommandBar> CommandBars
        {
            get { return m_commandBars; }
            set { m_commandBars = value; }
        }



        
    }


    public class PluginNode
    {
        private PluginDefinitionNode m_connector;
        private PluginDefinitionNode m_displayConnector;

        /// <summary>
        /// IsNullable lets an element marked xsi:nil deserialize to null, just as an absent element
        /// does.
        /// </summary>
        [XmlElement(ElementName = "displayConnector", IsNullable = true)]
        public PluginDefinitionNode DisplayConnector
        {
            get { return m_displayConnector; }
            set { m_displayConnector = value; }
        }

        [XmlElement(ElementName = "connector", IsNullable = true)]
        public PluginDefinitionNode Connector
        {
            get { return m_connector; }
            set { m_connector = value; }
        }
    }

    public class PluginDefinitionNode
    {
        private string m_strType;
        [XmlAttribute(AttributeName = "type")]
        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        /// <summary>
        /// The field starts as true, and XmlSerializer sets it only when the DisplayToaster
        /// attribute is present. So a definition without that attribute shows the toaster.
        /// </summary>
        private bool m_bDisplayToaster = true;

        [XmlAttribute(AttributeName = "DisplayToaster")]
        public bool DisplayToaster
        {
            get { return m_bDisplayToaster; }
            set { m_bDisplayToaster = value; }
        }

    }

    [XmlType("commandbar")]
    public class CommandBar
    {
        string m_name;
        string m_text;
        string m_type;
        /// <summary>
        /// Integer and boolean attributes that are left out keep their defaults of 0 and false.
        /// </summary>
        int m_minHeight;
        bool m_hideDropDownButton;
        bool m_occupyFullRow;
        int m_maxLength;
        string m_securityDemand;
        int m_rowIndex;
        bool m_runAtStartup;
        /// <summary>
        /// These two attributes default to an empty string when left out. The other string
        /// attributes stay null.
        /// </summary>
        string m_allowDockedBorders = String.Empty;
        string m_taskName = String.Empty;

        [XmlAttribute("name")]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [XmlAttribute("text")]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        [XmlAttribute("type")]
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        [XmlAttribute("minheight")]
        public int MinHeight
        {
            get { return m_minHeight; }
            set { m_minHeight = value; }
        }

        [XmlAttribute("hidedropdownbutton")]
        public bool HideDropDownButton
        {
            get { return m_hideDropDownButton; }
            set { m_hideDropDownButton = value; }
        }

        [XmlAttribute("occupyfullrow")]
        public bool OccupyFullRow
        {
            get { return m_occupyFullRow; }
            set { m_occupyFullRow = value; }
        }

        [XmlAttribute("maxlength")]
        public int MaxLength
        {
            get { return m_maxLength; }
            set { m_maxLength = value; }
        }

        [XmlAttribute("securitydemand")]
        public string SecurityDemand
        {
            get { return m_securityDemand; }
            set { m_securityDemand = value; }
        }

        [XmlAttribute("rowindex")]
        public int RowIndex
        {
            get { return m_rowIndex; }
            set { m_rowIndex = value; }
        }

        [XmlAttribute("runatstartup")]
        public bool RunAtStartup
        {
            get { return m_runAtStartup; }
            set { m_runAtStartup = value; }
        }

        [XmlAttribute("alloweddockborders")]
        public string AllowDockedBorders
        {
            get { return m_allowDockedBorders; }
            set { m_allowDockedBorders = value; }
        }

        [XmlAttribute("taskname")]
        public string TaskName
        {
            get { return m_taskName; }
            set { m_taskName = value; }
        }
    }



}
