using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MitaiProxyServer
{
    /// <summary>
    /// This is the class definition storing the PbxInfo list objects
    /// The Configuration service downloads the PBX info, and these list objects are stored
    /// in this persistent format on disk.
    /// </summary>
    [Serializable]
    public class ConfigDataSerialalizer
    {
        string m_bMiTAIProxyServerIPAddress;
        int m_bMiTAIProxyServerPort;

        bool m_bSuppressWarningMsg;
        string m_bFullyQualifiedPathToXmlConfigDataFile;
        List<string> m_bNodes;
        [System.Xml.Serialization.XmlIgnore]
        public static string DBCacheFileName = "jaltaRen.Services.MiTAIProxyServer.DBCache.xml";

        // Data members for a list of 1 to many Media Server objects
        List<PbxInfo> m_bMediaServersList;
        string m_EnterpriseServerName;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ConfigDataSerialalizer()
        {
            m_bNodes = new List<string>();

            // The path is fixed once here, so Load and Save always use the file beside the
            // executing module.
            m_bFullyQualifiedPathToXmlConfigDataFile = GetXmlConfigFileName();

            m_bMediaServersList = new List<PbxInfo>();
        }

        private string GetXmlConfigFileName()
        {
            // If the module directory cannot be read, the bare file name is returned and later
            // file calls resolve it against the current directory.
            string fqName = DBCacheFileName;
            try
            {
                // Look for the XML data cache file name in the Service exe asm directory
                fqName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), DBCacheFileName);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} - {1}", ex.Message, ex.StackTrace);
            }

            return fqName;
        }

        /// <summary>
        /// Retrieves previously cached XML configuration data from disk.
        /// </summary>
        public void LoadConfigDataFromXMLFile()
        {
            try
            {
                // A missing cache is normal before the first successful download; the warning
                // below is logged at most once per instance.
                if (File.Exists(m_bFullyQualifiedPathToXmlConfigDataFile))
                {
                    using (StreamReader streamReader = File.OpenText(m_bFullyQualifiedPathToXmlConfigDataFile))
                    {
                        // Deserializing runs the default constructor on cds too, so its own path
                        // and lists are set but only the copied members matter.
                        XmlSerializer xs = new XmlSerializer(typeof(ConfigDataSerialalizer));
                        ConfigDataSerialalizer cds = xs.Deserialize(streamReader) as ConfigDataSerialalizer;

                        // Deserialize individual members, then copy to this instance
                        this.EnterpriseServerName = cds.m_EnterpriseServerName;
                        this.MiTAIProxyServerIPAddress = cds.m_bMiTAIProxyServerIPAddress;
                        this.MiTAIProxyServerPort = cds.m_bMiTAIProxyServerPort;
                        // This replaces the list instance rather than copying entries, so later
                        // Clear and Add calls act on the deserialized list.
                        this.MediaServersList = cds.m_bMediaServersList;

                        // Rebuilding m_bNodes in the same six-field form as Save lets an unchanged
                        // download skip the disk write after a restart. Load adds without
                        // clearing, so a second call duplicates entries.
                        foreach (PbxInfo mspi in this.MediaServersList)
                        {
                            m_bNodes.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", mspi.Pkey, mspi.NodeID, mspi.Name, mspi.PbxIpAddress, mspi.UserName, mspi.Password));
                        }
                    }
                }
                else
                {
                    if (!m_bSuppressWarningMsg)
                    {
                        Logger.Log(Level.Warning, "{0} - Could not find {1}. It will be generated when the service successfully connects to the ConfigService and downloads a configuration with at least one Node.", this, DBCacheFileName);
                        m_bSuppressWarningMsg = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} - {1}", ex.Message, ex.StackTrace);
            }// End Try/Catch
        }// End of LoadConfigDataFromXMLFile method

        /// <summary>
        /// Saves XML representation of the PBX list to disk in the service executable's directory
        /// </summary>
        /// <param name="pbxList">New List of Node data from ConfigurationService</param>
        public void SaveConfigDataToXMLFile(string mainServerName, string LocalIPAddress, int LocalPort, List<PbxInfo> pbxList)
        {
            try
            {
                List<string> strList = new List<string>();

                foreach (PbxInfo mspi in pbxList)
                {
                    strList.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", mspi.Pkey, mspi.NodeID, mspi.Name, mspi.PbxIpAddress, mspi.UserName, mspi.Password));
                }

                // Compare the two lists, if there are any discrepencies, update the list and the MediaServersList
                // in preparation to write these changes to disk
                bool doWriteCache = false;
                // A differing count alone forces a rewrite; with equal counts each incoming string
                // must appear in m_bNodes, so order changes alone never trigger a write.
                if (m_bNodes.Count != strList.Count)
                {
                    doWriteCache = true;
                }
                else
                {
                    foreach (string str in strList)
                    {
                        // Every field including the password takes part, so a changed password
                        // alone also rewrites the cache.
                        if (!m_bNodes.Contains(str))
                        {
                            doWriteCache = true;
                            break;
                        }
                    }
                }

                if (doWriteCache)
                {
                    MediaServersList.Clear();
                    foreach (PbxInfo mspi in pbxList)
                    {
                        // Entries are taken from the incoming list directly, so field values
                        // containing '|' are kept intact.
                        MediaServersList.Add(mspi);
                    }

                    // m_bNodes is refreshed only after the list is rebuilt, so a throw above
                    // leaves the old strings and the next call retries the rewrite.
                    m_bNodes.Clear();
                    m_bNodes.AddRange(strList);
                }

                // Server address, name and port are compared separately so that a change to any of
                // them alone still writes the file.
                if (MiTAIProxyServerIPAddress != LocalIPAddress)
                {
                    MiTAIProxyServerIPAddress = LocalIPAddress;
                    doWriteCache = true;
                }

                if (EnterpriseServerName != mainServerName)
                {
                    EnterpriseServerName = mainServerName;
                    doWriteCache = true;
                }

                if (MiTAIProxyServerPort != LocalPort)
                {
                    MiTAIProxyServerPort = LocalPort;
                    doWriteCache = true;
                }

                if (doWriteCache)
                {
                    // FileMode.Create truncates any existing file, so the cache always holds one
                    // complete serialization of this instance.
                    using (FileStream cacheStream = new FileStream(m_bFullyQualifiedPathToXmlConfigDataFile, FileMode.Create))
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(ConfigDataSerialalizer));
                        xs.Serialize(cacheStream, this);
                        Logger.Log(Level.Verbose, "{0} - Successfully generated/updated {1}", this, DBCacheFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} - {1}", ex.Message, ex.StackTrace);
            }
        }// end of SaveConfigDataToXMLFile

        /// <summary>
        /// Deletes the XML configuration data cache file
        /// </summary>
        public void DeleteDBCache()
        {
            try
            {
                Logger.Log(Level.Warning, "{0} - No Media Servers Exist, Deleting {1}", this, DBCacheFileName);
                // Clearing the node strings makes the next Save see a count difference and write
                // the cache again once nodes return.
                if (m_bNodes != null)
                {
                    m_bNodes.Clear();
                }

                // File.Delete does not throw when the file is already absent, so repeated calls
                // with no nodes only log the warning.
                File.Delete(GetXmlConfigFileName());
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} - {1}", ex.Message, ex.StackTrace);
            }

        }// end of DeleteDBCache

        /// <summary>
        /// Convenience property to retrieve IP Address of the Enterprise MiTAI Proxy Server.
        /// </summary>
        public string MiTAIProxyServerIPAddress
        {
            get { return m_bMiTAIProxyServerIPAddress; }
            set { m_bMiTAIProxyServerIPAddress = value; }
        }
        public int MiTAIProxyServerPort
        {
            get { return m_bMiTAIProxyServerPort; }
            set { m_bMiTAIProxyServerPort = value; }
        }

        /// <summary>
        /// Convenience property to retrieve the list of PBX Connection info for PBX's associated with this 
        /// EnterpriseMiTAI Proxy Server.
        /// </summary>
        [XmlElement("PbxInfo")]
        public List<PbxInfo> MediaServersList
        {
            get { return m_bMediaServersList; }
            set { m_bMediaServersList = value; }
        }

        /// <summary>
        /// Convenience property to retrieve name of the Main Enterprise Server
        /// </summary>
        public string EnterpriseServerName
        {
            get { return m_EnterpriseServerName; }
            set { m_EnterpriseServerName = value; }
        }

    }// end of class ConfigDataSerialalizer
}// end of namespace jaltaRen.MitaiProxyServer 
