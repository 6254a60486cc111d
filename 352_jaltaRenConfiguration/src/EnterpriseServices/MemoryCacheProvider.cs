using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Caching;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices
{
	/// <summary>
	/// MemoryCacheProvider Singleton
	/// </summary>
	public class MemoryCacheProvider
	{
        // configurable app.config values
        private const string c_CACHEEXPIRATION = "CacheExpirationSeconds";

        // internal cache vars
        private const string c_CACHEINVALIDATEKEY = "CACHEINVALIDATEKEY";
        /// <summary>
        /// Touching this file under CommonApplicationData invalidates every entry that this
        /// provider inserted through its cache dependency.
        /// </summary>
        private const string c_CACHEINVALIDATEFILE = "EnterpriseServicesCache.dat";

        // production cache vars
        private TimeSpan m_cacheExpiration = new TimeSpan(0, 5, 0);

        // disabled cache
        private bool m_disableCache = false;

        // the active file dependancies 
        private List<string> m_fileCacheDependancies;

        // synchronization per instance
        private static object syncObject = new object();
		/// <summary>
		/// The singleton shares HttpRuntime.Cache, so all instances see the same entries.
		/// syncObject is static and guards all of them.
		/// </summary>
		private static MemoryCacheProvider instance;

        /// <summary>
        /// default cachexpiration is 5 minutes
        /// </summary>
		public MemoryCacheProvider()
		{
			// read the cache expiration value from the app.config AppSettings
			// apps can set it lower for new data
			if (ConfigurationManager.AppSettings.HasKeys())
			{
				string strCacheExpiration = ConfigurationManager.AppSettings.Get(c_CACHEEXPIRATION);
				double dblCacheExpirationSeconds;
				// A value of zero or less disables the cache for this instance: Get returns null,
				// and Insert and Remove do nothing. A missing or unparsable value keeps the
				// 5-minute default.
				if (!string.IsNullOrEmpty(strCacheExpiration) && double.TryParse(strCacheExpiration, out dblCacheExpirationSeconds))
				{
					if(dblCacheExpirationSeconds <= 0)
						m_disableCache = true;
					else
						m_cacheExpiration = TimeSpan.FromSeconds(dblCacheExpirationSeconds);
				}
			}
		}

        /// <summary>
        /// getter and setter for cache expiration
        /// </summary>
        public TimeSpan CacheExpiration
        {
            get { return m_cacheExpiration; }
            // Applies only to items inserted after it is set, because the value is passed per
            // Insert.
            set { m_cacheExpiration = value; }
        }

        #region helpers

        /// <summary>
        /// http://msdn2.microsoft.com/es-es/library/system.web.caching.cache(loboTambien).aspx
        /// </summary>
        private System.Web.Caching.Cache MemoryCache
        {
            get
            {
                return HttpRuntime.Cache;
            }
        }

        /// <summary>
        /// Returns the number of items in the cache
        /// </summary>
        public int Count
        {
            get { return MemoryCache.Count; }
        }

        /// <summary>
        /// Gets the cache invalidate file
        /// </summary>
        protected string CacheInvalidateFile
        {
            get
            {
                string parentDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (!parentDir.EndsWith("\\")) parentDir = parentDir + "\\";

                parentDir = parentDir + c_CACHEINVALIDATEFILE;
                return parentDir;
            }
        }
        #endregion

        // Singleton accessor
        public static MemoryCacheProvider Instance
		{
			get
			{
				// The null check happens outside the lock and is repeated inside it, so
				// concurrent first calls create only one instance.
				if (instance == null)
					lock (syncObject)
					{
						if (instance == null)
							instance = new MemoryCacheProvider();
					}
				return instance;
			}
		}

        #region CACHE CONTROL
        /// <summary>
        /// list of file dependancies
        /// </summary>
        public List<string> FileCacheDependancies
        {
            get
            {
                if (m_fileCacheDependancies == null)
                {
                    m_fileCacheDependancies = new List<string>();
                    // The invalidate file is always the default dependency. A caller that replaces
                    // the list also drops it unless it adds the file again.
                    m_fileCacheDependancies.Add(CacheInvalidateFile);
                }
                return m_fileCacheDependancies;
            }
            set
            {
                m_fileCacheDependancies = value;
            }
        }

        /// <summary>
        /// get a value from the cache.  Any invalid cachedependancies will automatically
        /// remove the object from the cache
        /// </summary>
        /// <param name="key"></param>
        public object Get(string key)
        {
            if (m_disableCache)
                return null;

            System.Web.Caching.Cache cache = MemoryCache;
            object returnObject;

            // synchronized code
            lock (syncObject)
            {
                returnObject = cache.Get(key);
            }
            return returnObject;
        }

        /// <summary>
        /// insert an object into memory cache with no delegate
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Insert(string key, object value)
        {
            Insert(key, value, null);
        }

        /// <summary>
        /// insert an object into memory cache
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="itemRemovedCallback"></param>
        public void Insert(string key, object value, CacheItemRemovedCallback itemRemovedCallback)
        {
            if (m_disableCache)
                return;

			System.Web.Caching.Cache cache = MemoryCache;

			// synchronized insert
			lock (syncObject)
            {
                // build dependancy files
                createCacheDependancies();

                // attach the dependancies.  If anyone of these changes the cache will be invalidated
                CacheDependency dependancy = new CacheDependency(FileCacheDependancies.ToArray(), new string[] { c_CACHEINVALIDATEKEY });

                // default to an empty callback
                if (itemRemovedCallback == null)
                {
                    itemRemovedCallback = new CacheItemRemovedCallback(delegate(string itemText, object item, CacheItemRemovedReason reason)
                    {
                        #pragma warning disable CS0618
                        Logger.Log(Level.Debug, new Token(typeof(MemoryCacheProvider)), "MemoryCacheProvider: Item removed - {0} Reason {1}", itemText, reason);
                        #pragma warning restore CS0618
                    });
                }
                // Sliding expiration: an item stays as long as it is read within
                // m_cacheExpiration.
                cache.Insert(key, value, dependancy, System.Web.Caching.Cache.NoAbsoluteExpiration, m_cacheExpiration, CacheItemPriority.Normal, itemRemovedCallback);
            }
        }

        /// <summary>
        /// remove an item
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            if (m_disableCache)
                return;

			System.Web.Caching.Cache cache = MemoryCache;

			// synchronized removal
			lock (syncObject)
			{
				// An entry that has expired or was never inserted is skipped.
				if (cache[key] != null)
					cache.Remove(key);
			}
        }

        /// <summary>
        /// Clears the entire cache
        /// </summary>
        public void ClearCache()
        {
            // Does not remove items directly. It breaks the shared dependencies so every dependent
            // entry is evicted.
            removeCacheDependancies();
        }
        #endregion

        #region helpers

        private void createCacheDependancies()
        {
            // this key is used to invalidate the entire cache
            if (MemoryCache.Get(c_CACHEINVALIDATEKEY) == null)
                MemoryCache.Insert(c_CACHEINVALIDATEKEY, DateTime.Now);

            // these files are used to invalidate the cache if changed
            if (!File.Exists(CacheInvalidateFile))
            {
                FileStream fs = null;
                try
                {
                    // A failure to create the file is ignored, so a missing file silently weakens
                    // invalidation through the file.
                    fs = File.Create(CacheInvalidateFile);
                }
                catch (Exception) { }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }
            }
        }

        private void removeCacheDependancies()
        {
			System.Web.Caching.Cache cache = MemoryCache;

			// synchronized invalidation
			lock (syncObject)
            {
                // clear the cache item
                cache.Remove(c_CACHEINVALIDATEKEY);

                // invalidate the file
                if (File.Exists(CacheInvalidateFile))
                {
                    try
                    {
                        FileInfo fi = new FileInfo(CacheInvalidateFile);
                        fi.LastAccessTime = DateTime.Now;
                        // Updating the timestamps triggers the file dependency. Failures are
                        // ignored, so the key removal is the main invalidation.
                        fi.LastWriteTime = DateTime.Now;
                    }
                    catch (Exception) { }
                    finally { }
                }
            }
        }
        #endregion
    }
}
