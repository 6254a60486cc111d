/*
 * Wraps the ASP.NET runtime cache as a process-wide singleton whose entries expire after a sliding
 * window. The window comes from the CacheExpirationSeconds app setting and defaults to five
 * minutes. Every insert ties its entry to a marker cache key and to a file in the common
 * application data folder. ClearCache therefore drops all entries at once by removing the marker
 * key and touching the file. A zero or negative setting disables caching: Get returns null, and
 * Insert and Remove do nothing. One lock object guards both singleton creation and cache access.
 */
namespace jaltaRen.EnterpriseServices
{
	using System;
	using System.Collections.Generic;
	using System.Web.Caching;
	using System.Configuration;
	using System.IO;
	using jaltaRen.Framework.Common.Logging;
	using System.Web.SessionState;

	public class MemoryCacheProvider
	{
		#region consts

		private const string c_CACHEEXPIRATION = "CacheExpirationSeconds";
		private const string c_CACHEINVALIDATEKEY = "CACHEINVALIDATEKEY";
		private const string c_CACHEINVALIDATEFILE = "EnterpriseServicesCache.dat";

		#endregion

		#region members

		static MemoryCacheProvider instance = null;
		private TimeSpan m_cacheExpiration = new TimeSpan(0, 5, 0);		// default if not defined in config file
		private bool m_disableCache = false;
		private List<string> m_fileCacheDependancies;

		#endregion

		#region constructors

		public MemoryCacheProvider()
		{
			// get config
			if (ConfigurationManager.AppSettings.HasKeys())
			{
				string cacheSetting = ConfigurationManager.AppSettings.Get(c_CACHEEXPIRATION);
				double cacheExp;
				// A missing or non-numeric setting keeps the five-minute default. For example,
				// "30" gives a 30-second sliding window, and "0" or "-5" turns the cache off.
				if (!string.IsNullOrEmpty(cacheSetting) && double.TryParse(cacheSetting, out cacheExp))
				{
					if (cacheExp <= 0)
					{
						m_disableCache = true;
					}
					else
					{
						m_cacheExpiration = TimeSpan.FromSeconds(cacheExp);
					}
				}
			}
		}

		#endregion

		#region singleton

		static object syncObject = new object();
		public static MemoryCacheProvider Instance
		{
			get
			{
				// The null check is repeated inside the lock, so only one instance is built.
				if (instance == null)
				{
					lock (syncObject)
					{
						if (instance == null)
							instance = new MemoryCacheProvider();
					}
				}

				return instance;
			}
		} 

		#endregion

		#region public properties

		public TimeSpan CacheExpiration
		{
			get
			{
				return m_cacheExpiration;
			}
			set
			{
				m_cacheExpiration = value;
			}
		}

		private Cache MemoryCache
		{
			get
			{
				return System.Web.HttpRuntime.Cache;
			}
		}

		public int Count
		{
			get
			{
				return MemoryCache.Count;
			}
		}

		protected string CacheInvalidateFile
		{
			get
			{
				string cacheFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				// The backslash is added only when missing, so the result is the common data
				// folder followed by the fixed file name.
				if (!cacheFile.EndsWith("\\"))
				{
					cacheFile += "\\";
				}

				cacheFile += c_CACHEINVALIDATEFILE;

				return cacheFile;
			}
		}

		public List<string> FileCacheDependancies
		{
			get
			{
				// The list is built on first read and holds only the invalidation file. Callers
				// may add paths or replace the list, and those files then also become dependencies
				// of every later insert.
				if (m_fileCacheDependancies == null)
				{
					m_fileCacheDependancies = new List<string>();
					m_fileCacheDependancies.Add(CacheInvalidateFile);
				}

				return m_fileCacheDependancies;
			}
			set
			{
				m_fileCacheDependancies = value;
			}
		}

		#endregion

		#region public methods

		public object Get(string key)
		{
			if (m_disableCache)
			{
				return null;
			}

			Cache cache = MemoryCache;
			object obj;

			lock (syncObject)
			{
				obj = cache.Get(key);
			}

			return obj;
		}

		public void Insert(string key, object value)
		{
			Insert(key, value, null);
		}

		public void Insert(string key, object value, CacheItemRemovedCallback itemRemovedCallback)
		{
			if (m_disableCache)
			{
				return;
			}

			Cache cache = MemoryCache;
			lock (syncObject)
			{
				// Makes sure the marker key and file exist before the dependency that watches both
				// of them is built.
				createCacheDependancies();
				CacheDependency fileDepend = new CacheDependency(FileCacheDependancies.ToArray(), new string[] { c_CACHEINVALIDATEKEY });

				if (itemRemovedCallback == null)
				{
					// When the caller passes no callback, removals are logged at verbose level
					// with the key and the reason.
					itemRemovedCallback = new CacheItemRemovedCallback((itemText, item, reason) =>
					{
						Logger.Log(Level.Verbose, new Token(typeof(MemoryCacheProvider)), "MemoryCacheProvider: Item removed - {0} Reason {1}", itemText, reason);
					});
				}

				// Entries use only sliding expiration, so each read restarts the window.
				cache.Insert(key, value, fileDepend, Cache.NoAbsoluteExpiration, m_cacheExpiration, CacheItemPriority.Normal, itemRemovedCallback);
			}
		}

		public void Remove(string key)
		{
			if (m_disableCache)
			{
				return;
			}

			Cache cache = MemoryCache;
			lock (syncObject)
			{
				if (cache[key] != null)
				{
					cache.Remove(key);
				}
			}
		}

		public void ClearCache()
		{
			removeCacheDependancies();
		}

		#endregion

		#region private methods

		private void createCacheDependancies()
		{
			if (MemoryCache.Get(c_CACHEINVALIDATEKEY) == null)
			{
				MemoryCache.Insert(c_CACHEINVALIDATEKEY, DateTime.Now);
			}

			if (!File.Exists(CacheInvalidateFile))
			{
				FileStream stream = null;

				try
				{
					// A failure to create the file is caught and ignored, and the insert then goes
					// ahead with the dependency regardless.
					stream = File.Create(CacheInvalidateFile);
				}
				catch (Exception exc)
				{
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
						stream.Dispose();
						stream = null;
					}
				}
			}
		}

		private void removeCacheDependancies()
		{
			Cache cache = MemoryCache;
			lock (syncObject)
			{
				// Removing the marker key evicts every entry that depends on it. Touching the
				// file's timestamps changes the file dependency too, which reaches any process
				// whose entries watch the same file.
				cache.Remove(c_CACHEINVALIDATEKEY);

				if (File.Exists(CacheInvalidateFile))
				{
					FileInfo file = null;

					try
					{
						file = new FileInfo(CacheInvalidateFile);
						file.LastAccessTime = DateTime.Now;
						file.LastWriteTime = DateTime.Now;
					}
					catch (Exception exc)
					{
					}
					finally
					{
						file = null;
					}
				}
			}
		} 
		#endregion
	}
}
