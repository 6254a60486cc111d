/*
 * Reads and writes connection settings stored as HKLM registry values under a fixed base key. Each
 * subkey path is opened anew by OpenHive on every GetValue or SetValue call. Setters fan a value
 * out to several subkeys. The database setters also rebuild two connection strings and rewrite the
 * ConnString entry in the site's web.config. Getters fall back to "" when a key or value is
 * missing, but SetValue needs the subkey to already exist.
 */
using System;
using System.Xml;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
namespace jaltaRen.Tools
{
	public class ZENVAFENConnection
	{
		public ZENVAFENConnection()
		{
			m_LMRootKey = Microsoft.Win32.Registry.LocalMachine;
		}
		/// <summary>
		/// The setter writes the same address to four values across three subkeys.
		/// </summary>
		public string EnterpriseIPAddress
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_ENTERPRISE_IP_ADDRESS, ""));
			}
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_ENTERPRISE_IP_ADDRESS, value);
				SetValue(Tools.ZENVAFENConnection.S_CYBERACD_COMMON, Tools.ZENVAFENConnection.S_MASTER_IPADDRESS, value);
				SetValue(Tools.ZENVAFENConnection.S_CYBERACD_COMMON, Tools.ZENVAFENConnection.S_HTTP_SERVER, value);
				SetValue(Tools.ZENVAFENConnection.S_CYBERACD_RT_SERVER, Tools.ZENVAFENConnection.S_RTSERVER_IP, value);
			}
		}

		public string EnterprisePort
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_ENTERPRISE_PORT, ""));
			}
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_ENTERPRISE_PORT, value);
				SetValue(Tools.ZENVAFENConnection.S_CYBERACD_COMMON, Tools.ZENVAFENConnection.S_MASTER_PORT, value);
				SetValue(Tools.ZENVAFENConnection.S_CYBERACD_RT_SERVER, Tools.ZENVAFENConnection.S_RTSERVER_PORT, value);
			}
		}

		public string DatabaseIPAddress
		{
			get
			{
				string result = Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_DATASOURCE_NAME, ""));
				return result;
			}
			// Stores the address, then rebuilds both connection strings from the stored username
			// and password. Setting ZENVAFENDatabaseConnectionString inside EditConnectionString
			// already rewrites web.config once. The call below then rewrites it again from the
			// parts. If address, username and password are all empty, the ConnString value becomes
			// "".
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_DATASOURCE_NAME, value);
				this.EditConnectionString(value, this.DBUsername, this.DBPassword);
				this.EditWebsiteConn("", value, this.DBUsername, this.DBPassword);
			}
		}

		public string DBUsername
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_SQL_USERNAME, ""));
			}
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_SQL_USERNAME, value);
				this.EditConnectionString(this.DatabaseIPAddress, value, this.DBPassword);
				this.EditWebsiteConn("", this.DatabaseIPAddress, value, this.DBPassword);
			}
		}

		public string DBPassword
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_SQL_PASSWORD, ""));
			}
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_SQL_PASSWORD, value);
				this.EditConnectionString(this.DatabaseIPAddress, this.DBUsername, value);
				this.EditWebsiteConn("", this.DatabaseIPAddress, this.DBUsername, value);
			}
		}	


		/// <summary>
		/// Besides the registry write, the setter copies the whole string verbatim into web.config,
		/// because all three part arguments are empty.
		/// </summary>
		public string ZENVAFENDatabaseConnectionString
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_6110_DATABASE_CONNECTION, ""));
			}
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_6110_DATABASE_CONNECTION, value);
				this.EditWebsiteConn(value, "", "", "");
			}
		}

		public string CyberACDConnectionString
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_CYBERACD_COMMON, Tools.ZENVAFENConnection.S_CYBERACD_DATABASE_CONNECTION, ""));
			}
			set
			{
				SetValue(Tools.ZENVAFENConnection.S_CYBERACD_COMMON, Tools.ZENVAFENConnection.S_CYBERACD_DATABASE_CONNECTION, value);
			}
		}

		/// <summary>
		/// Folder holding web.config; EditWebsiteConn adds a trailing backslash if one is missing.
		/// </summary>
		public string VirtualDirectoryPath
		{
			get
			{
				return Conversions.ToString(GetValue(Tools.ZENVAFENConnection.S_6110_COMMON, Tools.ZENVAFENConnection.S_VIRTUALDIRECTORY_PATH, ""));
			}
		}

		/// <summary>
		/// Loads web.config and replaces the value attribute of the first appSettings child whose
		/// key is ConnString. When any part argument is non-empty, the value is built from the
		/// parts; otherwise ConnectionString is used as given. It then sets compilation debug to
		/// "false" and saves. Any failure, such as a missing appSettings or compilation node, is
		/// rethrown after the caller's registry write has already happened.
		/// </summary>
		private void EditWebsiteConn(string ConnectionString, string IPAddress = "", string Username = "", string Password = "")
		{
			try
			{
				string path = this.VirtualDirectoryPath;
				if (!path.EndsWith("\\"))
				{
					path += "\\";
				}
				XmlDocument xmlDocument = new XmlDocument();
				string text = path + "web.config";
				xmlDocument.Load(text);
				XmlNode xmlNode = xmlDocument.SelectSingleNode("//appSettings");
				XmlNodeList childNodes = xmlNode.ChildNodes;
				foreach (XmlNode xmlNode2 in childNodes)
				{
					if (xmlNode2.Attributes != null && xmlNode2.Attributes.GetNamedItem("key") != null && Operators.CompareString(xmlNode2.Attributes.GetNamedItem("key").Value, "ConnString", false) == 0)
					{
						XmlAttribute xmlAttribute = xmlDocument.CreateAttribute("value");
						XmlNode namedItem = xmlNode2.Attributes.GetNamedItem("value");
						if (IPAddress.Length == 0 && Username.Length == 0 && Password.Length == 0)
						{
							xmlAttribute.Value = ConnectionString;
						}
						else
						{
							xmlAttribute.Value = "Data Source=" + IPAddress + ";Initial Catalog=jaltaren;User ID=" + Username + ";Password=" + Password + ";";
						}
						xmlNode2.Attributes.SetNamedItem(xmlAttribute);
						break;
					}
				}
				xmlNode = xmlDocument.SelectSingleNode("//compilation");
				XmlAttribute xmlAttribute2 = xmlDocument.CreateAttribute("debug");
				XmlNode namedItem2 = xmlNode.Attributes.GetNamedItem("debug");
				xmlAttribute2.Value = "false";
				xmlNode.Attributes.SetNamedItem(xmlAttribute2);
				xmlDocument.Save(text);
			}
			catch (Exception projectError)
			{
				ProjectData.SetProjectError(projectError);
				throw projectError;
			}
		}

		private void EditConnectionString(string IPaddress, string Username, string Password)
		{
			// Builds two formats of the same target: an OLE DB provider string and a SqlClient
			// string, both with a fixed catalog.
			CyberACDConnectionString = "Provider=SQLOLEDB.1;Persist Security Info=False;User ID=" + Username + ";Password=" + Password + ";Initial Catalog=jaltaren;Data Source=" + IPaddress + "";
			ZENVAFENDatabaseConnectionString = "Data Source=" + IPaddress + ";Initial Catalog=jaltaren;User ID=" + Username + ";Password=" + Password + ";";
		}

		private void DBIPUpdate(string sIPAddress, string sConnection)
		{
		}

		/// <summary>
		/// Closes the previously opened key before opening the next, so m_ProgRoot always refers to
		/// the last subkey touched. It opens the key writable. OpenSubKey returns null for a
		/// missing key instead of throwing.
		/// </summary>
		private void OpenHive(string sRegKeyBase)
		{
			m_BaseRegistryKey = S_REGBASE_PFSOFTWARE + sRegKeyBase;
			if (m_ProgRoot != null)
			{
				m_ProgRoot.Close();
				m_ProgRoot = null;
			}
			try
			{
				m_ProgRoot = m_LMRootKey.OpenSubKey(this.m_BaseRegistryKey, true);
			}
			catch (Exception projectError)
			{
				ProjectData.SetProjectError(projectError);

				ProjectData.ClearProjectError();
				throw;
			}
		}

		private object GetValue(string sSubKey, string sKey, object oDefault)
		{
			OpenHive(sSubKey);
			// A missing subkey or value yields oDefault.
			object result = m_ProgRoot == null ? oDefault : m_ProgRoot.GetValue(sKey, oDefault);
			return result;
		}

		private void SetValue(string sSubKey, string sKey, object oValue)
		{
			OpenHive(sSubKey);
			// Does not create the subkey; when it is missing, m_ProgRoot is null and this call
			// throws.
			m_ProgRoot.SetValue(sKey, oValue);
		}

		/// <summary>
		/// Each subkey constant ends with a backslash and is appended to this base to form the full
		/// path under HKLM.
		/// </summary>
		protected const string S_REGBASE_PFSOFTWARE = "SOFTWARE\\jaltaRen Software Inc\\";

		private const string S_6110_COMMON = "6110ZENVAFEN\\Common\\";
		private const string S_CYBERACD_COMMON = "CyberACD\\Common\\";
		private const string S_CYBERACD_RT_SERVER = "CyberACD\\RT Server\\";
		private const string S_ENTERPRISE_IP_ADDRESS = "EnterpriseIPAddress";
		private const string S_ENTERPRISE_PORT = "EnterprisePort";
		private const string S_DATASOURCE_NAME = "SQLDataSourceName";
		private const string S_6110_DATABASE_CONNECTION = "DatabaseConnection";
		private const string S_SQL_USERNAME = "SQLUserName";
		private const string S_SQL_PASSWORD = "SQLPassword";
		private const string S_HTTP_SERVER = "HTTPServer";
		private const string S_MASTER_IPADDRESS = "MasterCyberACDIPAddress";
		private const string S_MASTER_PORT = "MasterCyberACDPORT";
		private const string S_RTSERVER_IP = "IP Address";
		private const string S_RTSERVER_PORT = "Port";
		private const string S_CYBERACD_DATABASE_CONNECTION = "DatabaseConnection";
		private const string S_VIRTUALDIRECTORY_PATH = "VirtualDirectoryPath";
		private const string S_WEBCONFIG_LOCATION = "\\Inetpub\\wwwroot\\6110ZENVAFEN\\web.config";
		private const string S_WEBCONFIG_FILE = "web.config";
		private string m_BaseRegistryKey;
		private Microsoft.Win32.RegistryKey m_LMRootKey;
		private Microsoft.Win32.RegistryKey m_ProgRoot;

		public enum Hive
		{
			ZENVAFEN,
			CyberACD
		}
	}
	}
