/*
 * Wraps the process-wide ASP.NET runtime cache behind ICache, adding one fixed prefix to every key
 * so entries stored here keep apart from other entries in the same cache.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace Ccmwa.Services
{
    public class AspNetCache : ICache
    {
		private readonly Cache _cache = HttpRuntime.Cache;
        
        private const string CacheKeyPrefix = "JABBR_";

        public object Get(string key)
        {
            return _cache.Get(GetKey(key));
        }

        public void Set(string key, object value, TimeSpan expiresIn)
        {
            // Sliding expiration: each read pushes removal back by expiresIn, and there is no
            // absolute deadline.
            _cache.Insert(GetKey(key), value, null, Cache.NoAbsoluteExpiration, expiresIn);
        }

        public void Remove(string key)
        {
            _cache.Remove(GetKey(key));
        }

        private string GetKey(string key)
        {
            return CacheKeyPrefix + key;
        }
    }
}
