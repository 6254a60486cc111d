/*
 * Wraps the process-wide MemoryCache.Default with typed lookups and add-once inserts that set no
 * expiration.
 */
using System;
using System.Runtime.Caching;

namespace jaltaRen.BAL.DataAnalysis
{
	static class Cacher
	{
		public static T Get<T>(string key) where T : class
		{
			try
			{
				// A stored value of another type makes the cast throw, which is caught so Get
				// returns null.
				return mCache.Contains(key) ? (T)mCache[key] : null;
			}
			catch(Exception)
			{
				return null;
			}
		}
		public static void Add<T>(string key, T objectToCache) where T : class
		{
			if(!mCache.Contains(key))
			{
				var item = new CacheItem(key, objectToCache);
				var policy = new CacheItemPolicy();
				mCache.Add(item, policy);
			}
		}
		public static void Remove(string key)
		{
			mCache.Remove(key);
		}
		public static bool Exists(string key)
		{
			return mCache.Contains(key);
		}
		private static readonly MemoryCache mCache = MemoryCache.Default;
	}
}
