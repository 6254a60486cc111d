/*
 * Caches GetDataResponse objects in two layers: memory, keyed by the request type's full name, and
 * a disk DataSet cache, keyed by a generated tag. CacheDataResponse stamps that tag into the
 * DataSet's CACHE extended property and stores the response. LoadDataResponseFromCache reads the
 * memory layer and, when the client's tag matches that property, returns a copy with no data that
 * is marked in sync. LoadDataSetFromCache refills Data from disk by dataset name. Requests with
 * excluded tables bypass both layers, and failures are logged, not thrown.
 */
using System;
using System.Data;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    public class ConfigCacheManager
    {
        /// <summary>
        /// A new Guid makes each key unique; for example, a dataset named Orders yields
        /// CACHE[Orders], then a Guid, then .zip.
        /// </summary>
        private static string MakeCacheKey(string datasetName)
        {
            return string.Format("CACHE[{0}]{1}.zip", datasetName, Guid.NewGuid());
        }

        /// <summary>
        /// Returns the tag that CacheDataResponse stored, or an empty string when the property is
        /// absent or reading it throws, as it would for a null DataSet.
        /// </summary>
        private static string GetCachedKeyFromDataSet(DataSet ds)
        {
            string cacheKey = string.Empty;
            try
            {
                if (ds.ExtendedProperties.ContainsKey("CACHE") == true)
                {
                    cacheKey = ds.ExtendedProperties["CACHE"].ToString();
                }
            }
            catch (Exception)
            {
            }
            return cacheKey;
        }

        /// <summary>
        /// Both shorter overloads default the missing flags to true, so the response is cached to
        /// disk and to memory.
        /// </summary>
        public static void CacheDataResponse(GetDataRequest aRequest, GetDataResponse aResponse)
        {
            CacheDataResponse(aRequest, aResponse, true, true);
        }

        public static void CacheDataResponse(GetDataRequest aRequest, GetDataResponse aResponse, bool aCacheToDisk)
        {
            CacheDataResponse(aRequest, aResponse, aCacheToDisk, true);
        }
        public static void CacheDataResponse(GetDataRequest aRequest, GetDataResponse aResponse, bool aCacheToDisk, bool aCacheInMemory)
        {
            // Responses to requests that exclude any table are never cached, which matches the
            // same refusal in LoadDataResponseFromCache.
            if (aRequest == null || aResponse == null) return;
            if (aRequest.ExcludedTables != null && aRequest.ExcludedTables.Count > 0)
            {
                return;
            }
            try
            {
                string cacheTag = aResponse.CachedDataTagName;
                // An existing tag is reused; only an untagged response gets a new tag, and that
                // tag is written back onto the response.
                if (string.IsNullOrEmpty(cacheTag) == true)
                {
                    cacheTag = MakeCacheKey(aResponse.Data.DataSetName);//Since this was actual data. Generate a new cache tag to hand into datasetcache and memory cache
                    aResponse.CachedDataTagName = cacheTag;
                }
                // Stamping the tag into the DataSet lets LoadDataResponseFromCache compare it
                // later with the tag a client sends.
                aResponse.Data.ExtendedProperties["CACHE"] = cacheTag;
                if (aCacheInMemory == true)
                {
                    // The key is the request type, so all requests of one type share a single
                    // memory entry.
                    MemoryCacheProvider.Instance.Insert(aRequest.GetType().FullName, aResponse);
                }
                // Responses marked as in sync with the client are not written to disk, even when
                // aCacheToDisk is true.
                if (aResponse.ClientCacheInSync == false && aCacheToDisk == true)//Response was actual data and caller requested you cache it for future use
                {
                    DataSetCache.GetInstance().CacheDataSet(aResponse.Data, cacheTag);
                }
                Logger.Log(Level.D, "CacheDataResponse for: {0} - To Disk {1} In Memory {2}", aResponse.GetType(), aCacheToDisk, aCacheInMemory);
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the caller gets no sign that caching
                // failed.
                Logger.Log(Level.E, "CacheDataResponse failed with {0}", ex.Message);
            }
        }

        /// <summary>
        /// T must be the request type, because CacheDataResponse stores entries under the request's
        /// type name.
        /// </summary>
        public static bool CacheContains<T>()
        {
            return MemoryCacheProvider.Instance.Get(typeof(T).FullName) != null;
        }

        public static void ClearCache()
        {
            MemoryCacheProvider.Instance.ClearCache();
            DataSetCache.GetInstance().ClearCache();
        }

        public static GetDataResponse LoadDataResponseFromCache(GetDataRequest request)
        {
            if (request == null)
            {
                return null;
            }
            // This follows the caching rule: requests with excluded tables are never served from
            // the cache.
            if (request.ExcludedTables != null && request.ExcludedTables.Count > 0)
            {
                return null;
            }
            GetDataResponse response = null;
            try
            {
                response = MemoryCacheProvider.Instance.Get(request.GetType().FullName) as GetDataResponse;
                if (response != null)
                {
                    // These flags are set on the object the memory cache returned, before any copy
                    // is made.
                    response.LoadedFromMemoryCache = true;
                    response.LoadedFromCache = false;
                    if (request.CachedDataTagName != String.Empty)//client provided information about their cache
                    {
                        string cacheKey = GetCachedKeyFromDataSet(response.Data);
                        // The comparison ignores case, so a client tag starting cache[orders]
                        // matches a stored CACHE[Orders]; an empty stored tag never matches.
                        if (cacheKey != string.Empty && cacheKey.ToLower() == request.CachedDataTagName.ToLower())//return a very small EMPTY dataset to save on bandwidth
                        {
                            // Returning a copy means clearing its Data leaves the cached response
                            // whole, while the caller learns that its own copy is current.
                            GetDataResponse byref = response.Copy();
                            byref.Data = null;
                            byref.ClientCacheInSync = true;
                            return byref;
                        }
                    }
                    Logger.Log(Level.D, "LoadDataResponseFromCache:{0} LoadedFromMemoryCache:{1} LoadedFromCache:{2} CachedDataTagName: {3}", request.GetType(), response.LoadedFromMemoryCache, response.LoadedFromCache, response.CachedDataTagName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.E, "LoadDataResponseFromCache failed with " + ex.Message);
            }
            // If an exception occurs after the lookup, the response that was already fetched is
            // still returned; otherwise null is returned.
            return response;
        }

        /// <summary>
        /// Builds one line per errored row, in the form table name, colon, row error, for the log
        /// message below.
        /// </summary>
        private static string getDataSetErrors(DataSet ds)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DataTable dataTable in ds.Tables)
            {
                if (dataTable.HasErrors)
                {
                    foreach (DataRow row in dataTable.GetErrors())
                    {
                        builder.Append(dataTable.TableName + " : " + row.RowError + "\n");
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Fills response.Data from the disk cache by dataset name. On a merge error the disk cache
        /// for that dataset is cleared and Data is set to null, as when nothing is cached.
        /// </summary>
        public static void LoadDataSetFromCache(GetDataRequest request, GetDataResponse response)
        {
            response.CreateDataSet();
            DataSet dataSet = DataSetCache.GetInstance().GetDataSet(response.Data.DataSetName);
            if (dataSet != null)
            {
                try
                {
                    // Constraints are off during Merge; turning them back on throws if the merged
                    // rows break them, and that exception is handled by the catch below.
                    response.Data.EnforceConstraints = false;//When loading from cache we are insuring we have a complete copy of the parent+child data so we need to allow constraints to break
                    response.Data.Merge(dataSet);
                    response.Data.EnforceConstraints = true;
                    response.LoadedFromCache = true;
                    response.LoadedFromMemoryCache = false;
                    response.HasErrors = false;
                    response.Error = null;
                }
                catch (Exception ex)
                {
                    string errorInfo = "LoadDataSetFromCache:: Error loading data from disk cache. Clearing Disk Cache :: ";
                    if (response.Data != null)
                    {
                        errorInfo += getDataSetErrors(response.Data);
                    }
                    Logger.Log(Level.I, "{0} {1}", errorInfo, ex);
                    // ClearCache receives response.Data, so it must run before Data is set to
                    // null.
                    DataSetCache.GetInstance().ClearCache(response.Data);
                    response.Data = null;
                }
            }
            else
            {
                response.Data = null;//Nothing for us to tell the client if we don't have anything to send.
            }
        }

        public static string GetCachedDataSetName(string datasetName)
        {
            return DataSetCache.GetInstance().GetCachedDataSetName(datasetName);
        }
    }
}
