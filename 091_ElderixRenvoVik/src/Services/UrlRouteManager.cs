using System;
using System.Collections.Concurrent;
using System.Net.Http;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Manages Route URLs
    /// </summary>
    internal static class UrlRouteManager
    {
        /// <summary>
        /// A lookup table for URLs since they don't change for a particular route
        /// </summary>
        private static ConcurrentDictionary<string, string> mCache;
        /// <summary>
        /// A lookup table for the route URL cache exclusions.
        /// This should not change the entire time the service is running
        /// </summary>
        private static ConcurrentDictionary<string, Object> mCacheExclusions;
        /// <summary>
        /// Initializes the <see cref="UrlRouteManager"/> class.
        /// </summary>
        static UrlRouteManager()
        {
            mCache = new ConcurrentDictionary<string, string>();
            mCacheExclusions = new ConcurrentDictionary<string, Object>();

            // Get the cache exclusions from the settings and add them to our cache exclusion dictionary
            string[] cacheExclusions = null;
            try
            {
                Logger.Log(Level.Verbose, "UrlRouteCacheExclusions: {0}", Properties.Settings.Default.UrlRouteCacheExclusions);
                cacheExclusions = Properties.Settings.Default.UrlRouteCacheExclusions.Split(new Char[] { ',', ' ' });
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                // Default Exclusions
                cacheExclusions = new string[] {
                    "GetDirectoryEntryById",
                    "GetContactById",
                    "GetConversationById",
                    "GetConversationByConversationId",
                    "GetCaseById"
                };
            }

            foreach (string cacheExclusion in cacheExclusions)
            {
                if (!String.IsNullOrEmpty(cacheExclusion))
                {
                    mCacheExclusions[cacheExclusion] = null;
                }
            }
        }
        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <returns>The URL.</returns>
        /// <param name="request">Request.</param>
        /// <param name="routeName">Route name.</param>
        /// <param name="routeValues">Route values.</param>
        internal static string GetUrl(this HttpRequestMessage request, string routeName, object routeValues = null)
        {
            string key = string.Empty;
            string url = string.Empty;
            bool doCache = true;
            
            // Check this route URL to see if it is a cache exclusion
            if (mCacheExclusions.ContainsKey(routeName))
            {
                doCache = false;
            }
            else
            {
                doCache = true;

                if (!string.IsNullOrEmpty(routeName))
                {
                    key = routeName;
                }
                if (routeValues != null)
                {
                    key += routeValues.ToString();
                }

                // Check the cache for matching URL
                if (mCache.TryGetValue(key, out url))
                {
                    return url;
                }
            }

            url = request.GetUrlHelper().Route(routeName, routeValues);

            // Cache this value for next time
            if (doCache)
            {
                mCache[key] = url;
                Logger.Log(Level.Debug, "Added Key {0} Value {1} to the Route URL cache. Total: {2}", key, url, mCache.Values.Count);
            }

            return url;
        }
    }
}
