using System;
using System.IO;
using System.Xml.Serialization;
using jaltaRen.BAL;
using System.Reflection;

namespace jaltaRen.EnterpriseServices.Settings
{
	/// <summary>
	/// Loads and save the settings
	/// </summary>
	[XmlTypeAttribute(TypeName = "prairifyre.enterpriseservices")]
	public sealed class SettingsManager
	{
		#region Constants

		// Registry constants
		private const string c_REGPATH = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
		private const string c_INSTALLDIR = "InstallDir";
		private const string c_CONFIGFILE = @"ESSettings.config";

		// Configuration Files
		private const string c_ESWEBCONFIGFILE = @"Websites\EnterpriseServicesWeb\ESSettings.config";

		#endregion

		#region Private Members

		private ESSettings m_esConfiguration;

		#endregion

		#region Construction

		private SettingsManager()
		{
		}

		#endregion

		#region Singleton

		private static object lockObj = new object();

		/// <summary>
		/// Volatile, with creation inside the lock, so every thread sees one fully built instance.
		/// </summary>
		private static volatile SettingsManager instance;

		/// <summary>
		/// The SettingsManager Singleton
		/// </summary>
		public static SettingsManager Instance
		{
			get
			{
				// The lock is taken on every read, not only the first, which keeps creation to a
				// single instance.
				lock (lockObj)
				{
					if (instance == null)
					{
						instance = new SettingsManager();
					}
				}

				return instance;
			}
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the install location.
		/// </summary>
		/// <value>The install location.</value>
		[XmlIgnore]
		public string InstallLocation
		{
			get
			{
				return jaltaRen.BAL.Settings.Server.InstallDir;
			}
		}

		/// <summary>
		/// Gets the ES settings config path.
		/// </summary>
		/// <value>The ES settings config path.</value>
		[XmlIgnore]
		public string ESSettingsConfigPath
		{
			get
			{
				string lESSettingsConfigPath = string.Empty;

				// When the assembly location cannot be read, the path stays empty, File.Exists
				// returns false, and the install folder path is used.
				try
				{
					//try the current path of the ESService exe for the config file
					string filePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
					lESSettingsConfigPath = System.IO.Path.Combine(filePath, c_CONFIGFILE);
				}
				catch (Exception)
				{
					//some exceptions arise from this file not existing. Pay it no heed, but do try for the default install location
				}

				// A file next to the running assembly wins over the one in the install folder.
				if (!File.Exists(lESSettingsConfigPath))
				{
					//the default install location
					lESSettingsConfigPath = Path.Combine(this.InstallLocation, c_ESWEBCONFIGFILE);
				}

				return lESSettingsConfigPath;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the full location from path.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public string GetFullLocationFromPath(string path)
		{
			string lFullPath = string.Empty;

			if (path != null && path.Length > 0)
			{
				// IndexOf(":\") > 0 wants a drive letter before the colon; "\\" anywhere counts as
				// a share path. Other values are appended to InstallLocation with no separator
				// added, so "Data\x.xml" only works if the install folder ends with a backslash.
				if (path.IndexOf(@":\") > 0 || path.IndexOf(@"\\") >= 0)
				{
					lFullPath = path;
				}
				else
				{
					lFullPath = this.InstallLocation + path;
				}
			}

			return lFullPath;
		}

		/// <summary>
		/// Gets the settings.
		/// </summary>
		/// <returns></returns>
		public ESSettings GetSettings()
		{
			// Settings are read once and cached; later edits to the file are not seen. This check
			// is not locked, so two threads may both load the file.
			if (m_esConfiguration == null)
			{
				//get the config file
				string filePath = ESSettingsConfigPath;

				//make sure we got a file path...
				if (filePath != null && filePath.Length > 0 && File.Exists(filePath))
				{
					Stream fileStream = null;

					try
					{
						fileStream = File.OpenRead(filePath);

						XmlSerializer serializer = new XmlSerializer(typeof(ESSettings));
						// XmlResolver is null so external entities and DTD references in the file
						// are not fetched.
						m_esConfiguration = (ESSettings)serializer.Deserialize(new System.Xml.XmlTextReader(fileStream) { XmlResolver = null });
					}
					finally
					{
						// The stream is closed even when deserializing throws; the cache then
						// stays null and the next call tries again.
						if (fileStream != null)
							fileStream.Close();
					}
				}
				else
				{
					throw new FileNotFoundException(@"The Enterprise Services Configuration file cannot be found. You must add an entry to your app.config file indicating the location of the ESSettings.config file");
				}
			}

			return m_esConfiguration;
		}

		#endregion
	}

}
