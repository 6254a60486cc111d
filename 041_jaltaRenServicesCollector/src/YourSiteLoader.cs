/*
 * Keeps one shared DSYourSite configuration dataset, fills it from the configuration service or,
 * failing that, from XML copies on disk, and hands it to the collector's node manager. When the
 * collector is idle, Load fetches and applies the data at once. While the collector is collecting,
 * Load only bumps a pending counter. The background thread started by StartYourSiteLoad serves
 * that counter one request per pass: it fetches from the service alone, sets the node manager's
 * NeedToLoadAfterAsyncYourSiteLoad flag, and waits for that flag to clear before fetching again.
 * Datasets read from files go through ProcessOldSchemas, and a service dataset that Load applies
 * is written back as the cache file.
 */
using System;
using System.Reflection;
using System.Configuration;
using System.Threading;

using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.IO;

namespace jaltaRen.Services.Collector
{
    public class YourSiteLoader
    {
        #region Variables

        /// <summary>
        /// The loader thread. StartYourSiteLoad replaces it only when it is null or no longer
        /// alive, and the YourSiteDataSet getter takes null to mean no thread was ever started.
        /// </summary>
        protected static Thread m_worker;
        /// <summary>
        /// This counts reload requests made during collection. It is changed from both the caller's
        /// thread and the loader thread with atomic operations.
        /// </summary>
        protected static int m_numOfAsyncLoads = 0 ;
        /// <summary>
        /// Serialises StartYourSiteLoad so two callers cannot both see no live thread and start two
        /// loaders.
        /// </summary>
        private static readonly object m_startLock = new object();
        /// <summary>
        /// The dataset callers read. It is replaced whole rather than refilled, so a caller holding
        /// the old reference keeps the old data, and a failed fetch leaves it unchanged.
        /// </summary>
        protected static DSYourSite m_YourSiteDS = null;
        protected static bool m_bIsRunningOnServer;
        /// <summary>
        /// True when m_YourSiteDS came from a file rather than the service; it decides whether
        /// LoadInternalData writes the cache and whether it may fall back to it.
        /// </summary>
        protected static bool m_IsUsingCachedYourSiteDS = false;

        /// <summary>
        /// Folder of the executing assembly, made to end in a backslash so relative file names can
        /// be appended directly.
        /// </summary>
        protected static string m_appFilePath = "";
        /// <summary>
        /// Cache file written after a service dataset is applied and read first when falling back.
        /// </summary>
        protected static string m_yoursiteCacheFilename = "";
        /// <summary>
        /// Second XML copy, read only when the cache file cannot be loaded.
        /// </summary>
        protected static string m_yourSiteFilenameV4 = "";
        #endregion

        #region Constructor

        protected YourSiteLoader() { }
        /// <summary>
        /// Runs once before first use and fixes the paths; a missing or empty app setting falls
        /// back to a default, e.g. with the assembly in C:\App and no YourSiteCacheFilename the
        /// cache path becomes C:\App\DataDirectory/jaltaRen.Services.Collector.DBCache.xml.
        /// </summary>
        static YourSiteLoader()
        {
            m_appFilePath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            if (!m_appFilePath.EndsWith(@"\")) m_appFilePath += @"\";

            string yscLoc = ConfigurationManager.AppSettings["YourSiteCacheFilename"];
            string ysLocV4 = ConfigurationManager.AppSettings["YourSiteV4Filename"];

            if (string.IsNullOrEmpty(yscLoc)) yscLoc = @"DataDirectory/jaltaRen.Services.Collector.DBCache.xml";
            if (string.IsNullOrEmpty(ysLocV4)) ysLocV4 = @"DataDirectory/CyberACDDB/CyberACDDB_V4.xml";

            m_yoursiteCacheFilename = m_appFilePath + yscLoc;
            m_yourSiteFilenameV4 = m_appFilePath + ysLocV4;

            m_bIsRunningOnServer = jaltaRen.BAL.Settings.Common.IsServer;
            m_YourSiteDS = null;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Starts the loader thread unless one is alive; the thread itself fetches only when Load
        /// has queued requests during collection.
        /// </summary>
        public static void StartYourSiteLoad()
        {
            lock (m_startLock)
            {
                if (m_worker != null && m_worker.IsAlive) return;
                // Readers get an empty dataset instead of null until a real one is loaded.
                if (null == m_YourSiteDS) m_YourSiteDS = new DSYourSite();

                m_worker = new Thread(new ThreadStart(LoadYourSiteThreadProc))
                {
                    Name = "YourSite Loader Thread",
                    IsBackground = true
                };
                m_worker.Start();
            }
        }
        public static DSYourSite YourSiteDataSet
        {
            // The first read starts the loader thread; what it returns may still be the empty
            // placeholder if nothing has been loaded yet.
            get { if (null == m_worker) StartYourSiteLoad(); return m_YourSiteDS; }
            set { m_YourSiteDS = value; }
        }
        public static bool IsUsingCachedYourSiteDS
        {
            get { return m_IsUsingCachedYourSiteDS; }
        }

        /// <summary>
        /// Returns false only when neither the service nor any file source gave data; true means
        /// applied or queued.
        /// </summary>
        public static bool Load()
        {
            // During collection nothing is loaded here; the request is counted and the loader
            // thread fetches it later.
            if (Collector.GetInstance().State == CollectorState.Collecting)
            {
                Interlocked.Increment(ref m_numOfAsyncLoads);
                return true;
            }

            //Try to load your site from yoursite services
            if (!GetYourSiteData(true)) return false;

            // Passing the cache flag keeps a file dataset from being written back over the cache
            // and rules out a second fallback.
            LoadInternalData(m_IsUsingCachedYourSiteDS);

            return true;
        }

        /// <summary>
        /// Tries sources in order and stops at the first that yields data: the service, then, when
        /// useCache is true, the cache file, the V4 file and the DSYoursiteLoader disk cache.
        /// Success replaces m_YourSiteDS and sets m_IsUsingCachedYourSiteDS; failure leaves both as
        /// they were.
        /// </summary>
        protected static bool GetYourSiteData(bool useCache)
        {
            #region Try Component

            //First attemp use yoursite active services

            DSYourSite tempYourSiteDS = DSYoursiteLoader.GetDSYoursiteUsingConfigService();

            if (null != tempYourSiteDS)
            {
                m_YourSiteDS = tempYourSiteDS;
                m_IsUsingCachedYourSiteDS = false;
                return true;
            }

            #endregion

            #region Load from Cache

            // The loader thread passes false, so a reload during collection never switches to file
            // data.
            if (useCache)
            {

                //Second attempt is to use Config service Cache
                ClientContext.ForceLocalToCachedYourSite();

                tempYourSiteDS = GetDSYoursiteFromLocalCache();
                if (null == tempYourSiteDS)
                {
                    tempYourSiteDS = DSYoursiteLoader.GetDSYoursiteUsingDiskCache();
                }

                if (null != tempYourSiteDS)
                {
                    m_YourSiteDS = tempYourSiteDS;
                    ProcessOldSchemas();
                    m_IsUsingCachedYourSiteDS = true;
                    return true;
                }
            }

            #endregion
            
            return false;
        }

        /// <summary>
        /// Both files are read into one dataset; LoadYourSiteFromFile clears it first, so rows from
        /// a half-read first file do not carry into the second attempt.
        /// </summary>
        private static DSYourSite GetDSYoursiteFromLocalCache()
        {
            DSYourSite tempYourSiteDS = new DSYourSite();

            if (LoadYourSiteFromFile(m_yoursiteCacheFilename, tempYourSiteDS))
                return tempYourSiteDS;

            if (LoadYourSiteFromFile(m_yourSiteFilenameV4, tempYourSiteDS))
                return tempYourSiteDS;

            return null;
        }
        public static void LoadInternalData()
        {
            LoadInternalData(false);
        }
        /// <summary>
        /// Pushes the current dataset into the node manager and, for a service dataset, saves it as
        /// the cache. If that throws for a service dataset, it reloads the cache file and calls
        /// itself with true; with true a failure is swallowed, so recursion goes one level deep. If
        /// the cache file cannot be read, the dataset that failed stays in place.
        /// </summary>
        protected static void LoadInternalData(bool isFromCachedDS)
        {
            try
            {
                Collector.GetInstance().NodeMgr.FinishLoadDB();
                // Saving comes after FinishLoadDB, so a dataset that made FinishLoadDB throw is
                // never written as the cache.
                if (false == isFromCachedDS) SaveYourSiteCache();
            }
            catch (Exception err)
            {
                if (false == isFromCachedDS)
                {
                    Logger.Log(Level.Error, new Token(typeof(YourSiteLoader)),
                        "YourSiteLoader.LoadInternalData - Failed to load internal data from currently loaded Your Site DS. " +
                        "Revert back to previous good DS and load it from there.", err.Message);

                    DSYourSite tempDS = new DSYourSite();
                    if (LoadYourSiteFromFile(m_yoursiteCacheFilename, tempDS))
                    {
                        m_YourSiteDS = tempDS;
                        ProcessOldSchemas();
                        LoadInternalData(true);
                    }
                }
            }
        }
        /// <summary>
        /// Skips datasets with row errors or a LoadingError extended property. The old file is
        /// deleted before writing, and any failure is logged, not rethrown.
        /// </summary>
        protected static void SaveYourSiteCache()
        {
            if (null == m_YourSiteDS || m_YourSiteDS.HasErrors || m_YourSiteDS.ExtendedProperties.ContainsKey("LoadingError")) return;

            try
            {
                if (File.Exists(m_yoursiteCacheFilename)) File.Delete(m_yoursiteCacheFilename);
                m_YourSiteDS.WriteXml(m_yoursiteCacheFilename);

                Logger.Log(Level.Info, new Token(typeof(YourSiteLoader)), "New backup saved to {0}", m_yoursiteCacheFilename);
            }
            catch (Exception err)
            {
                Logger.Log(Level.Error, new Token(typeof(YourSiteLoader)), "Unable to save cached YourSite configuration to {0} {1}",
                    m_yoursiteCacheFilename, err
                    );
            }
        }
        protected static bool LoadYourSiteFromFile(string fileName, DSYourSite tempYoursiteDS)
        {
            Logger.Log(Level.Info, new Token(typeof(YourSiteLoader)), "Attempting to load from cache file {0}", fileName);

            if (!File.Exists(fileName))
            {
                Logger.Log(Level.Error, new Token(typeof(YourSiteLoader)), "LoadYoursiteFromFile - File does not exist: {0}", fileName);
                return false;
            }

            tempYoursiteDS.Clear();
            // Constraints are turned off so ReadXml can load rows that break keys or null rules of
            // the current schema; they stay off afterwards.
            tempYoursiteDS.EnforceConstraints = false;
            try
            {
                tempYoursiteDS.ReadXml(fileName);
                // A file that parses but has no tblEnterpriseConfig_Node rows counts as a failure.
                if (tempYoursiteDS.tblEnterpriseConfig_Node.Count > 0)
                {
                    Logger.Log(Level.Info, new Token(typeof(YourSiteLoader)),
                        "LoadYoursiteFromFile - Successfully loaded Yoursite from local cache file: {0}", fileName);
                    return true;
                }
            }
            catch (Exception err)
            {
                Logger.Log(Level.Error, new Token(typeof(YourSiteLoader)),
                    "LoadYoursiteFromFile - Error loading from file: {0}\r\n{1}", fileName, err);
            }
            return false;
        }
        /// <summary>
        /// Fills columns that files from older schemas leave null, so these columns hold values
        /// when read. Paired columns are reset together: a null ComputerName or ComputerIP empties
        /// both, and a null RedundantIP or IsRedundencyEnabled turns redundancy off with an empty
        /// IP.
        /// </summary>
        protected static void ProcessOldSchemas()
        {
            foreach (DSYourSite.tblEnterprise_ComputerRow row in m_YourSiteDS.tblEnterprise_Computer.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterprise_Computer.Columns["ComputerName"]) ||
                    true == row.IsNull(m_YourSiteDS.tblEnterprise_Computer.Columns["ComputerIP"]))
                {
                    row.ComputerName = "";
                    row.ComputerIP = "";
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row row in m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX200.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX200.Columns["TrafficComportSettings"]))
                {
                    row.TrafficComportSettings = "";
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200RTRow row in m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX200RT.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX200RT.Columns["TrafficComportSettings"]))
                {
                    row.TrafficComportSettings = "";
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000ACDRow row in m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000ACD.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000ACD.Columns["TrafficComportSettings"]))
                {
                    row.TrafficComportSettings = "";
                }
                if (true == row.IsRedundantIPNull() ||
                    true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000ACD.Columns["IsRedundencyEnabled"]))
                {
                    row.IsRedundencyEnabled = false;
                    row.RedundantIP = "";
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000UCDRow row in m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000UCD.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000UCD.Columns["TrafficComportSettings"]))
                {
                    row.TrafficComportSettings = "";
                }
                if (true == row.IsRedundantIPNull() ||
                    true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000UCD.Columns["IsRedundencyEnabled"]))
                {
                    row.IsRedundencyEnabled = false;
                    row.RedundantIP = "";
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow row in m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Columns["TrafficComportSettings"]))
                {
                    row.TrafficComportSettings = "";
                }
                if (true == row.IsRedundantIPNull() ||
                    true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Columns["IsRedundencyEnabled"]))
                {
                    row.IsRedundencyEnabled = false;
                    row.RedundantIP = "";
                }
                // For SX2000MiTAI rows a missing IP or port clears both; the 3300ICPMiTAI loop
                // below defaults only the port.
                if (true == row.IsMiTAIIPNull() ||
                    true == row.IsNull("MiTAIPort"))
                {
                    row.MiTAIIP = "";
                    row.MiTAIPort = 0;
                }
            }
            foreach (DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row in m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Rows)
            {
                if (true == row.IsNull(m_YourSiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Columns["TrafficComportSettings"]))
                {
                    row.TrafficComportSettings = "";
                }
                if (true == row.IsNull("MiTAIPort"))
                {
                    row.MiTAIPort = 0;
                }
            }
        }

        /// <summary>
        /// This thread will wait until the collector is started to begin loading and will check to see
        /// if there is a yoursite load waiting.
        /// </summary>
        protected static void LoadYourSiteThreadProc()
        {
            // Polls about once a second for the life of the process; exceptions are swallowed so
            // the loop keeps running.
            while (true)
            {
                try
                {
                    if (Collector.GetInstance().State == CollectorState.Collecting)
                    {
                        int numOfTries = 0;
                        // A fetched dataset is still waiting for the node manager, so no new fetch
                        // starts until the flag drops. After 1001 checks of 500 ms, roughly 500
                        // seconds, the flag is cleared and pending requests are dropped.
                        while (Collector.GetInstance().NodeMgr.NeedToLoadAfterAsyncYourSiteLoad)
                        {
                            if (numOfTries > 1000)
                            {
                                Collector.GetInstance().NodeMgr.NeedToLoadAfterAsyncYourSiteLoad = false;
                                m_numOfAsyncLoads = 0;
                                break;
                            }
                            Thread.Sleep(500);

                            numOfTries++;
                        }
                        // One pending request is served per pass, e.g. three Load calls during
                        // collection give three fetches, at least a second apart.
                        if (m_numOfAsyncLoads > 0)
                        {
                            try
                            {
                                try
                                {
                                    // Service only; success tells the node manager that new data
                                    // is ready.
                                    if (GetYourSiteData(false))
                                    {
                                        Collector.GetInstance().NodeMgr.NeedToLoadAfterAsyncYourSiteLoad = true;
                                    }
                                }
                                catch { /* Ignore any errors */ }
                            }
                            finally
                            {
                                // Decremented even when the fetch fails or throws, so a failing
                                // service does not make the thread retry the same request forever.
                                Interlocked.Decrement(ref m_numOfAsyncLoads);
                            }
                        }
                    }
                    else
                    {
                        // Requests counted during collection are discarded once it stops, since
                        // Load then fetches directly.
                        m_numOfAsyncLoads = 0;
                    }
                }
                catch { /* Ignore */ }
                finally { System.Threading.Thread.Sleep(1000); }
            }
        }
        #endregion
    }
}
