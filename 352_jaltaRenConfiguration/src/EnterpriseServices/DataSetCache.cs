using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Security.Principal;
using Microsoft.Win32;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Threading;

namespace jaltaRen.Configuration.EnterpriseServices
{
    public class DataSetCache
    {
        private const string cClearMutextName = "{7F8D9E51-41AE-40e5-9DC0-ED69B758DE16}";
        private const string cDirectoryKey = "Directory";
        private const string cTtlKey = "TTLSeconds";
        private const string cRegistryBase = @"SOFTWARE\jaltaRen Software Inc\DSCache";
        private const string cCacheIdentifier = "CACHE";

        private readonly RegistryKey mRootKey;
        private readonly Boolean mIsAdmin;
        /// <summary>
        /// A single shared instance is created when the class loads. GetInstance always returns it.
        /// </summary>
        private static readonly DataSetCache mInstance = new DataSetCache();

        private DataSetCache()
        {
            try
            {
                // Administrators use the machine-wide registry area, and all other users use their
                // own. The default cache folder follows the same choice.
                this.mRootKey = Registry.LocalMachine;

                // Determine if the Admin is executing this, if not, all operations will occur in the Registry
                this.mIsAdmin = new WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                if (!this.mIsAdmin)
                {
                    this.mRootKey = Registry.CurrentUser;
                }

                if (Properties.Settings.Default.DisableDSCache)
                {
                    Logger.Log(Framework.Common.Logging.Level.Info, "DSCache is disabled and will not be loaded from the disk");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This is the state information which is queued for asynchronous writing.
        /// </summary>
        public class CacheDsRequest
        {
            /// <summary>
            /// Gets or sets the DataSet to be written.
            /// </summary>
            /// <value>The DataSet to be written.</value>
            public DataSet DataSet { get; set; }

            /// <summary>
            /// Gets or sets the minimum time before the dataset is updated.
            /// </summary>
            /// <value>The minimum time before the dataset is updated.</value>
            public TimeSpan TimeToLive { get; set; }

            /// <summary>
            /// Gets or sets the cache key.
            /// </summary>
            /// <value>The cache key.</value>
            public String CacheKey { get; set; }

            /// <summary>
            /// Gets or sets the time out.
            /// </summary>
            /// <value>The time out.</value>
            public TimeSpan TimeOut { get; set; }

            /// <summary>
            /// Gets a value indicating whether [retry failed].
            /// </summary>
            /// <value>
            /// 	<c>true</c> if [retry failed]; otherwise, <c>false</c>.
            /// </value>
            public Boolean Retry { get; private set; }

            /// <summary>
            /// Gets or sets the retries.
            /// </summary>
            /// <value>The retries.</value>
            public Int32 Retries { get; set; }

            /// <summary>
            /// Gets the max retries.
            /// </summary>
            /// <value>The max retries.</value>
            public Int32 MaxRetries { get; private set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="DataSetCache.CacheDsRequest"/> class.
            /// </summary>
            /// <param name="aDataSet">A data set.</param>
            /// <param name="timeToLive">The time to live.</param>
            /// <param name="aCacheKey">A cache key.</param>
            /// <param name="timeOut">The time out.</param>
            /// <param name="retries">The retries.</param>
            public CacheDsRequest(DataSet aDataSet, TimeSpan timeToLive, String aCacheKey, TimeSpan timeOut, Int32 retries)
            {
                this.DataSet = aDataSet;
                this.TimeToLive = timeToLive;
                this.CacheKey = aCacheKey;
                this.TimeOut = timeOut;
                this.Retries = retries;
                this.MaxRetries = retries;
                // Retry is computed only here. Later changes to Retries do not affect it.
                this.Retry = (this.Retries > 0);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="jaltaRen.Configuration.EnterpriseServices.DataSetCache.CacheDsRequest"/> class.
            /// </summary>
            /// <param name="aDataSet">A data set.</param>
            /// <param name="timeToLive">The time to live.</param>
            public CacheDsRequest(DataSet aDataSet, TimeSpan timeToLive) : this(aDataSet, timeToLive, null, TimeSpan.Zero, 0)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="DataSetCache.CacheDsRequest"/> class.
            /// </summary>
            /// <param name="aDataSet">A data set.</param>
            /// <param name="timeToLive">The time to live.</param>
            /// <param name="aCacheKey">A cache key.</param>
            public CacheDsRequest(DataSet aDataSet, TimeSpan timeToLive, String aCacheKey) : this(aDataSet, timeToLive, aCacheKey, TimeSpan.Zero, 0)
            {
            }
        }

        /// <summary>
        /// Delegate for performing the write to disk
        /// </summary>
        private delegate Boolean PerformWrite(CacheDsRequest request);

        /// <summary>
        /// Caches the data set to disk for faster loads.
        /// </summary>
        /// <param name="aDataSet">a data set.</param>
        /// <param name="aCacheKey">a cache key</param>
        /// <param name="timeOut">The time to wait on the lock</param>
        /// <param name="retries">number of times to retry on tiemout</param>
        public void CacheDataSet(DataSet aDataSet, String aCacheKey, TimeSpan timeOut, Int32 retries)
        {
            // The time to live is read from the registry on every call, so a change to it takes
            // effect on the next write.
            this.CacheDataSet(new CacheDsRequest(aDataSet, this.GetDefaultTimeToLive(), aCacheKey, timeOut, retries));
        }

        /// <summary>
        /// Caches the data set to disk for faster loads.
        /// </summary>
        /// <param name="aDataSet">a data set.</param>
        /// <param name="aCacheKey">a cache key</param>
        public void CacheDataSet(DataSet aDataSet, String aCacheKey)
        {
            this.CacheDataSet(new CacheDsRequest(aDataSet, this.GetDefaultTimeToLive(), aCacheKey));
        }

        /// <summary>
        /// Caches the data set to disk for faster loads.
        /// </summary>
        /// <param name="aDataSet">a data set.</param>
        public void CacheDataSet(DataSet aDataSet)
        {
            this.CacheDataSet(new CacheDsRequest(aDataSet, this.GetDefaultTimeToLive()));
        }

        /// <summary>
        /// Gets the DSCache instance.
        /// </summary>
        /// <returns></returns>
        public static DataSetCache GetInstance()
        {
            return mInstance;
        }

        /// <summary>
        /// Gets the data set.
        /// </summary>
        /// <param name="aDataSetName">Name of the data set.</param>
        /// <returns></returns>
        public DataSet GetDataSet(String aDatasetName)
        {
            return this.GetDataSetFromKey(aDatasetName, MakeKey(aDatasetName));
        }

        /// <summary>
        /// Gets the data set from key. This method allows you to pass a custom cache key to request a specific dataset
        /// </summary>
        /// <param name="aDataSetName">Name of the data set to request from the cache</param>
        /// <returns></returns>
        public DataSet GetDataSetFromKey(String aDataSetName)
        {
            return this.GetDataSetFromKey(aDataSetName, aDataSetName);
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        /// <param name="aDataSet">a data set.</param>
        public void ClearCache(DataSet aDataSet)
        {
            this.ClearCache(MakeKey(aDataSet));
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public void ClearCache()
        {
            Logger.Log(Framework.Common.Logging.Level.Verbose, "DSCache : Clearing all disk cached datasets");
            // This removes every value whose name contains "CACHE[", but keeps Directory and
            // TTLSeconds. The files stay on disk until Cleanup runs for their key.
            this.ClearCache(cCacheIdentifier + "[");
        }

        /// <summary>
        /// Gets the cache dir.
        /// </summary>
        /// <returns></returns>
        public String GetCacheDir()
        {
            String lCacheDir = null;

            try
            {
                using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                {
                    lCacheDir = (String)lRegKey.GetValue(cDirectoryKey, String.Empty);
                }
            }
            catch (Exception aEx)
            {
                LogVerbose("GetCacheDir", aEx);
            }

            // A missing or empty Directory value is filled with the default and saved. If saving
            // fails, the default is still used for this call.
            if (String.IsNullOrEmpty(lCacheDir))
            {
                lCacheDir = this.GetDefaultCacheDir();
                try
                {
                    using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                    {
                        lRegKey.SetValue(cDirectoryKey, lCacheDir);
                    }
                }
                catch (Exception aEx)
                {
                    LogVerbose("GetCacheDir",aEx);
                }
            }

            // The folder is created on demand, so the first read or write after a change of the
            // Directory value works without setup.
            if (!Directory.Exists(lCacheDir))
            {
                Directory.CreateDirectory(lCacheDir);
            }

            return lCacheDir;
        }

        /// <summary>
        /// Gets the registry base key.
        /// </summary>
        /// <returns></returns>
        public RegistryKey GetRegistryBaseKey()
        {
            return this.mRootKey.CreateSubKey32Bit(cRegistryBase);
        }

        /// <summary>
        /// Gets the name of the cached data set.
        /// </summary>
        /// <param name="aDatasetName">Name of the data set.</param>
        /// <returns></returns>
        internal String GetCachedDataSetName(String aDatasetName)
        {
            try
            {
                using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                {
                    return (String)lRegKey.GetValue(MakeKey(aDatasetName), String.Empty);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Without registry access the data set is treated as not cached.
                return String.Empty;
            }
        }

        /// <summary>
        /// Cache contains data set by tag name.
        /// </summary>
        /// <param name="aTagName">Name of a tag.</param>
        /// <returns></returns>
        internal Boolean CacheContainsDataSetByTagName(String aTagName)
        {
            return this.CacheContainsDataSet(DataSetCache.ParseDataSetName(aTagName));
        }

        /// <summary>
        /// Caches the data set to disk for faster loads.
        /// </summary>
        /// <param name="request">A <see cref="CacheDsRequest"/>.</param>
        internal void CacheDataSet(CacheDsRequest request)
        {
            if (request.DataSet != null)
            {
                // The write runs on a thread-pool thread, and the caller does not wait for it. A
                // null DataSet is silently ignored.
                new PerformWrite(this.DoPerformWrite).BeginInvoke(request, new AsyncCallback(this.EndCacheDataSet), request);
            }
        }

        /// <summary>
        /// Gets the data set from key.
        /// </summary>
        /// <param name="aDataSetName">Name of the data set.</param>
        /// <param name="aCacheKey">the key by which the set can be found in the registry</param>
        /// <returns></returns>      
        private DataSet GetDataSetFromKey(String aDataSetName, String aCacheKey)
        {
            DataSet lDataSet = null;
            try
            {
                String lFileName = this.GetCurrentFileName(aCacheKey);
                // DisableDSCache only blocks reads. Writes still go to disk.
                if (File.Exists(lFileName) && !Properties.Settings.Default.DisableDSCache)
                {
                    // Constraints stay off while the file is read, because rows can arrive before
                    // their parent rows. They are checked once the whole set is loaded. A
                    // ConstraintException then makes the method return null.
                    lDataSet = new DataSet { EnforceConstraints = false };
                    lDataSet.ReadEncrptedFromDisk(lFileName);
                    DataSetUtil.EnforceConstraints(lDataSet);
                    // The loaded set is renamed to the requested name, whatever name was saved in
                    // the file.
                    lDataSet.DataSetName = aDataSetName;
                }
            }
            catch (ConstraintException ex)
            {
                Logger.Log(Framework.Common.Logging.Level.Warning, "Contraint exception loading {0} key: {1} error:{2}", aDataSetName, aCacheKey, ex);
                lDataSet = null;
            }
            catch (Exception)
            {
                // Any failure, including a missing registry entry or an unreadable file, gives
                // null. Callers must then load the data another way.
                lDataSet = null;
            }

            return lDataSet;
        }

        /// <summary>
        /// Cache contains data set.
        /// </summary>
        /// <param name="aDataSetName">Name of a data set.</param>
        /// <returns></returns>
        private Boolean CacheContainsDataSet(String aDataSetName)
        {
            // An unknown key gives an empty path, and File.Exists returns false for it.
            return File.Exists(this.GetCurrentFileName(MakeKey(aDataSetName)));
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        /// <param name="aCacheIdentifier">a cache identifier.</param>
        private void ClearCache(String aCacheIdentifier)
        {
            // This uses one fixed mutex name for every clear, so clears are serialized with each
            // other. They do not take the per-key write locks.
            MutexUtil.AcquireAndAct(
                cClearMutextName,
                () =>
                    {
                        using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                        foreach (String key in lRegKey.GetValueNames())
                        {
                            // This is a substring match, not a prefix match, so it removes any
                            // value name that contains the identifier anywhere.
                            if (key.Contains(aCacheIdentifier))
                            {
                                lRegKey.DeleteValue(key);
                            }   
                        }
                     });
        }

        /// <summary>
        /// Ends the cache data set.
        /// </summary>
        /// <param name="aResult">a result.</param>
        private void EndCacheDataSet(IAsyncResult aResult)
        {
            try
            {
                // The callback only receives IAsyncResult, so the delegate is taken back from the
                // remoting AsyncResult to call EndInvoke. Every BeginInvoke needs a matching
                // EndInvoke.
                if (!((PerformWrite)((System.Runtime.Remoting.Messaging.AsyncResult)aResult).AsyncDelegate).EndInvoke(aResult))
                {
                    CacheDsRequest lRequest = (CacheDsRequest)aResult.AsyncState;

                    // Retry is fixed when the request is built: it is true only if retries was
                    // above zero at that point.
                    if (lRequest.Retry)
                    {
                        if (lRequest.Retries > 0)
                        {
                            Log(Framework.Common.Logging.Level.Verbose, "EndCacheDataSet", String.Format("Unable to acquire Mutex, DataSet {0} not cached. Retrying.", lRequest.DataSet.DataSetName));
                            // The same request object is queued again, so Retries counts down
                            // across attempts while MaxRetries keeps the first value for the final
                            // message.
                            lRequest.Retries--;
                            new PerformWrite(this.DoPerformWrite).BeginInvoke(lRequest, new AsyncCallback(this.EndCacheDataSet), lRequest);
                        }
                        else
                        {
                            Log(Framework.Common.Logging.Level.Verbose, "EndCacheDataSet", String.Format("Unable to acquire Mutex, DataSet {0} not cached after {1} retries", lRequest.DataSet.DataSetName, lRequest.MaxRetries));
                        }
                    }
                }
            }
            catch (Exception aEx)
            {
                LogVerbose("EndCacheDataSet",aEx);
            }
        }

        #region TTL

        /// <summary>
        /// Gets the default time to live.
        /// </summary>
        /// <returns></returns>
        private TimeSpan GetDefaultTimeToLive()
        {
            Double lMinutesToWait;
            RegistryKey lRegKey = this.GetRegistryBaseKey();
            try
            {
                lMinutesToWait = Convert.ToDouble(lRegKey.GetValue(cTtlKey, 0d));
            }
            catch (Exception) 
            {
                lMinutesToWait = 0d;
            }

            // A value at or below zero, or exactly 3600, is stored back as 0. Zero switches off
            // the freshness check in DoPerformWrite. A missing value, or one that cannot be read,
            // also ends up as 0.
            if (lMinutesToWait <= 0d || lMinutesToWait == (60 * 60))
            {
                try
                {
                    lMinutesToWait = 0d;
                    lRegKey.SetValue(cTtlKey, lMinutesToWait);
                }
                catch (Exception) { }
            }
            // The stored number is treated as seconds, matching the TTLSeconds value name. For
            // example, a stored 300 gives five minutes.
            lRegKey.Close();
            return TimeSpan.FromSeconds(lMinutesToWait);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns the default directory based on permissions
        /// </summary>
        /// <returns></returns>
        private String GetDefaultCacheDir()
        {
            // The trailing backslash is required, because file paths are built by plain string
            // concatenation. Administrators share a machine-wide folder, and other users get a
            // per-user folder.
            return Path.Combine(Environment.GetFolderPath(this.mIsAdmin ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData), @"pfdscache\");
        }

        /// <summary>
        /// Gets the name of the current file.
        /// </summary>
        /// <param name="aCacheKey">a cache key.</param>
        /// <returns></returns>
        private String GetCurrentFileName(String aCacheKey)
        {
            try
            {
                String lFileName;
                using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                {
                    lFileName = (String)lRegKey.GetValue(aCacheKey, string.Empty);
                }
                if (!String.IsNullOrEmpty(lFileName))
                {
                    // The registry holds only the file name, as set in SetCurrentFileName, and the
                    // cache folder is prepended here. The folder path must therefore end in a
                    // separator.
                    lFileName = this.GetCacheDir() + lFileName;
                }
                return lFileName;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Makes a key.
        /// </summary>
        /// <param name="aDataSetName">Name of a data set.</param>
        /// <returns></returns>
        private static String MakeKey(String aDataSetName)
        {
            // For example, "Orders" gives "CACHE[Orders]". This form is both the registry value
            // name and the file name prefix.
            return String.Format("{0}[{1}]", cCacheIdentifier, aDataSetName);
        }

        /// <summary>
        /// Makes a key.
        /// </summary>
        /// <param name="aDataSet">a data set.</param>
        /// <returns></returns>
        private static String MakeKey(DataSet aDataSet)
        {
            return MakeKey(aDataSet.DataSetName);
        }

        /// <summary>
        /// Parses the name of the data set.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        private static String ParseDataSetName(String fileName)
        {
            // For example, "CACHE[Orders]" gives "Orders". The text from the last '[' up to the
            // next ']' is used. Without a ']' after it, Remove throws.
            String lKey = fileName.Substring(fileName.LastIndexOf("[") + 1);
            return lKey.Remove(lKey.IndexOf("]"));
        }

        /// <summary>
        /// Sets the name of the current file.
        /// </summary>
        /// <param name="aCacheKey">a cache key.</param>
        /// <param name="aFileName">a file name.</param>
        private void SetCurrentFileName(String aCacheKey, String aFileName)
        {
            try
            {
                using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                {
                    lRegKey.SetValue(aCacheKey, Path.GetFileName(aFileName));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates the name of the new file.
        /// </summary>
        /// <param name="aCacheKey">a cache key.</param>
        /// <returns>a new unique file name</returns>
        private String CreateNewFileName(String aCacheKey)
        {
            // The result is the folder, the key and a GUID joined with no separators. For example,
            // for key CACHE[Orders] it is <dir>CACHE[Orders]<guid>.zip, so files for a key share
            // the key as a prefix, which Cleanup relies on.
            return String.Format("{0}{1}{2}.zip", this.GetCacheDir(), aCacheKey, Guid.NewGuid());
        }

        /// <summary>
        /// Iterates the registry containing the DS file names and compares each item in the 
        ///  registry to the file system. When a file matching the filter is found which does not exist in the registry 
        ///  keys collection, it will be deleted.
        /// </summary>
        /// <param name="aFilterString">a filter string</param>
        private void Cleanup(String aFilterString)
        {
            try
            {
                StringCollection lKeysCollection = new StringCollection();

                using (RegistryKey lRegKey = this.GetRegistryBaseKey())
                foreach (string lKey in lRegKey.GetValueNames())
                {
                    // Every value is collected, including Directory and TTLSeconds. Those are not
                    // cache file names and just never match.
                    lKeysCollection.Add((String)lRegKey.GetValue(lKey, string.Empty));
                }

                String lCacheDir = this.GetCacheDir();
                
                // Only files whose names start with the filter are checked. A file is kept if any
                // registry value names it, not just the value for this key.
                foreach (string lFileName in Directory.GetFiles(lCacheDir, aFilterString + "*"))
                {
                    if (!lKeysCollection.Contains(Path.GetFileName(lFileName)))
                    {
                        File.Delete(lFileName);
                    }
                }
            }
            catch (Exception aEx)
            {
                LogTrace("Cleanup", aEx);
            }
        }

        private Boolean DoPerformWrite(CacheDsRequest req)
        {
            // Keys that are missing or already start with the cache prefix are rebuilt from the
            // DataSet name, so such a key always takes the form CACHE[name]. Any other key is kept
            // as a custom key, and that is the key read back through GetDataSetFromKey(String).
            String lLocalCacheKey =
                (req.CacheKey == null || req.CacheKey.StartsWith(cCacheIdentifier)) ? MakeKey(req.DataSet) : req.CacheKey;
            
            // A zero or negative time to live skips the freshness check, so every request writes a
            // new file. Otherwise a current file newer than the time to live counts as a success
            // without writing.
            if (req.TimeToLive > TimeSpan.FromSeconds(0))
            {
                try
                {
                    String lCurrentFile = this.GetCurrentFileName(lLocalCacheKey);

                    if (File.Exists(lCurrentFile))
                    {
                        // Age is measured from the file's last write time in local time.
                        if (DateTime.Now - File.GetLastWriteTime(lCurrentFile) < req.TimeToLive)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    // Returning false here goes through the same retry path in EndCacheDataSet as
                    // a lock timeout does.
                    return false;
                }
            }

            // The mutex is named after the cache key, so writes for the same key never overlap,
            // while different keys can write at the same time. A false result means the lock was
            // not taken within req.TimeOut.
            Boolean lDidWrite = MutexUtil.AcquireAndAct(
                lLocalCacheKey,
                () => 
                    {
                        try
                        {
                            // Each write goes to a new file with a unique name, and the registry
                            // is pointed at it only after the write ends. Readers therefore keep
                            // loading the previous file until the switch.
                            String lNewFile = this.CreateNewFileName(lLocalCacheKey);
                            // We know that the DatSet is good since we got it above - there is no need to enforce constraints here, as we did when reading it
                            req.DataSet.WriteEncrypedToDisk(lNewFile);
                            this.SetCurrentFileName(lLocalCacheKey, lNewFile);
                        }
                        catch (Exception aEx)
                        {
                            // A failed write is only logged and still counts as done, because the
                            // lock was taken. Only a lock timeout returns false and leads to a
                            // retry.
                            LogVerbose("DoPerformWrite", aEx);
                        }
                        finally
                        {
                            // Cleanup runs even when the write fails. It removes any file for this
                            // key that no registry value names, so a partly written new file is
                            // deleted and the current one stays.
                            this.Cleanup(lLocalCacheKey);
                        }
                    }, req.TimeOut);

            if (!lDidWrite)
            {
                Log(Framework.Common.Logging.Level.Verbose, "DoPerformWrite", String.Format("Unable to acquire Mutex, DataSet {0} not cached", req.DataSet.DataSetName));
            }

            return lDidWrite;
        }

        #endregion

        #region Logging

        /// <summary>
        /// Logs the verbose.
        /// </summary>
        /// <param name="aMethodName">a method name</param>
        /// <param name="aException">an Exception.</param>
        private static void LogVerbose(String aMethodName, Exception aException)
        {
            LogVerbose(aMethodName, aException.ToString());
        }

        /// <summary>
        /// Logs the trace.
        /// </summary>
        /// <param name="aMethodName">a method name</param>
        /// <param name="aException">an Exception.</param>
        private static void LogTrace(String aMethodName, Exception aException)
        {
            Log(Framework.Common.Logging.Level.Debug, "DataSetCache - " + aMethodName, aException.ToString());
        }

        /// <summary>
        /// Logs the verbose.
        /// </summary>
        /// <param name="aMethodName">a method name</param>
        /// <param name="aMessage">a message</param>
        private static void LogVerbose(String aMethodName, String aMessage)
        {
            Log(Framework.Common.Logging.Level.Verbose, "DataSetCache - " + aMethodName, aMessage);
        }

        /// <summary>
        /// Logs the specified a event level.
        /// </summary>
        /// <param name="aEventLevel">a event level</param>
        /// <param name="aMethodName">a method name</param>
        /// <param name="aMessage">a message</param>
        private static void Log(Framework.Common.Logging.Level aEventLevel,
                                String aMethodName, String aMessage)
        {
            Logger.Log(aEventLevel, "DataSetCache - " + aMethodName + " - " + aMessage);
        }

        #endregion
    }
}
