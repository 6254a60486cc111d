/*
 * Singleton that finds ESSettings.config, deserializes it into an ESSettings tree once and caches
 * the result. It also resolves relative paths against the install location for the settings
 * classes. Instance creates the manager lazily under a lock. GetSettings reads
 * ESSettingsConfigPath until one load succeeds and returns the cached object after that.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Settings
{
    [XmlType("dalnoren.enterpriseservices")]
    public sealed class SettingsManager : ISettingsManager // Singleton
    {
        #region Fields

        #region Constants

        private const string c_REGPATH = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        private const string c_INSTALLDIR = "InstallDir";

        private const string c_CONFIGFILE = "ESSettings.config";
        private const string c_ESWEBCONFIGFILE = @"Websites\EnterpriseServicesWeb\"+ c_CONFIGFILE;

        #endregion

        #region Data Members

        private ESSettings m_esConfiguration;

        #endregion

        #endregion


        #region Public Methods

        [XmlIgnore]
        public string InstallLocation => jaltaRen.BAL.Settings.Server.InstallDir;

        [XmlIgnore]
        public string ESSettingsConfigPath
        {
            get
            {
                var esSettingsConfigPath = string.Empty;
            
                // The file is looked for next to the executing assembly first. If that lookup
                // throws, the path stays empty and File.Exists fails, so the copy under the
                // install location's enterprise services website is used instead, whether or not
                // it exists.
                try
                {
                    var prairieDAL =  new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                    esSettingsConfigPath =  Path.Combine( prairieDAL, c_CONFIGFILE);
                }
                catch (Exception)
                {
                    //ignored
                }

                if (!File.Exists(esSettingsConfigPath))
                {
                    esSettingsConfigPath = Path.Combine(InstallLocation, c_ESWEBCONFIGFILE);
                }
            
                Logger.Log(Level.Debug, "ESSettings.config file location {0}", esSettingsConfigPath);
                return esSettingsConfigPath;
            }
        }

        public string GetFullLocationFromPath(string path)
        {
            var location = string.Empty;
            if (path != null && path.Length > 0)
            {
                // A path counts as full when :\ appears after its first character or \\ appears
                // anywhere. Example: D:\Backup and \\srv\share are returned as given, while
                // Backup\ becomes InstallLocation + Backup\ with no separator added. A single
                // leading backslash is also treated as relative.
                if (path.IndexOf(":\\") > 0 || path.IndexOf(@"\\") >= 0)
                {
                    location = path;
                }
                else
                {
                    location = InstallLocation + path;
                }
            }

            return location;
        }

        public ESSettings GetSettings()
        {
            if (m_esConfiguration == null)
            {
                var esSettingsPath = ESSettingsConfigPath;
                if ((esSettingsPath != null) && (esSettingsPath.Length > 0) && File.Exists(esSettingsPath))
                {
                    Stream esSettingsStream = null;

                    try
                    {
                        esSettingsStream = File.OpenRead(esSettingsPath);

                        var serializer = new XmlSerializer(typeof (ESSettings));
                        // Setting XmlResolver to null stops the reader from fetching external DTDs
                        // or entities while it parses the file.
                        m_esConfiguration =
                            (ESSettings) serializer.Deserialize(new XmlTextReader(esSettingsStream) { XmlResolver = null });
                    }
                    finally
                    {
                        if (esSettingsStream != null)
                        {
                            esSettingsStream.Close();
                        }
                    }
                }
                else
                {
                    // Nothing is cached when this is thrown, so a later call checks for the file
                    // again.
                    throw new FileNotFoundException(
                        "The Enterprise Services Configuration file " +
                        "cannot be found. You must add an entry to your app.config " +
                        "file indicating the location of the ESSettings.config file");
                }
            }

            return m_esConfiguration;
        }

        #endregion

        #region Singleton

        private SettingsManager()
        {
        }

        private static readonly object lockObj = new object();

        public static SettingsManager Instance
        {
            get
            {
                // Locking on every read keeps two threads from each creating an instance on first
                // access.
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

        private static volatile SettingsManager instance;

        #endregion
    }
}
