/*
 * Caches data responses in two places and reads them back: the whole response in memory, keyed by
 * the request type's full name, and its DataSet on disk, keyed by a generated tag.
 * CacheDataResponse stamps one tag on both the response and the DataSet's "CACHE" extended
 * property, then stores the response. LoadDataResponseFromCache returns the memory entry, or a
 * data-less in-sync copy when the request already carries the same tag. LoadDataSetFromCache
 * merges a disk copy into a fresh DataSet. Requests with excluded tables are neither stored nor
 * looked up in memory.
 */
using System;
using System.Data;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Configuration.Types
{
    public class ConfigCacheManager
    {
        private static string MakeCacheKey(string datasetName)
        {
            // For example, dataset "Orders" yields "CACHE[Orders]" followed by a new GUID and
            // ".zip", so every call gives a different tag.
            return string.Format("CACHE[{0}]{1}.zip", datasetName, Guid.NewGuid());
        }

        private static string GetCachedKeyFromDataSet(DataSet ds)
        {
            string retVal = string.Empty;
            // Any failure, including a null ds, leaves the empty string, which callers read as "no
            // tag".
            try
            {
                if (ds.ExtendedProperties.ContainsKey("CACHE"))
                {
                    retVal = ds.ExtendedProperties["CACHE"].ToString();
                }
            }
            catch (Exception)
            {

            }

            return retVal;
        }

        public static void CacheDataResponse(GetDataRequest aRequest, GetDataResponse aResponse)
        {
            // Caches both to disk and in memory.
            CacheDataResponse(aRequest, aResponse, true, true);
        }

        public static void CacheDataResponse(GetDataRequest aRequest, GetDataResponse aResponse, bool aCacheToDisk)
        {
            CacheDataResponse(aRequest, aResponse, aCacheToDisk, true);
        }

        public static void CacheDataResponse(GetDataRequest aRequest, GetDataResponse aResponse, bool aCacheToDisk, bool aCacheInMemory)
        {
            if (aRequest == null || aResponse == null)
            {
                return;
            }

            if (aRequest.ExcludedTables != null && aRequest.ExcludedTables.Count > 0)
            {
                return;
            }

            try
            {
                // Key will not be set .. this means we need to set a new one...
                string lKey = aResponse.CachedDataTagName;
                // An existing tag is kept, so a client that already holds it can still match it
                // later.
                if (string.IsNullOrEmpty(lKey))
                {
                    lKey = MakeCacheKey(aResponse.Data.DataSetName);
                    aResponse.CachedDataTagName = lKey;
                }
                // The tag is written into the DataSet itself because LoadDataResponseFromCache
                // reads it back from there, not from CachedDataTagName.
                aResponse.Data.ExtendedProperties["CACHE"] = lKey;

                // Insert into the Memory 
                if (aCacheInMemory)
                {
                    // The memory key is only the request type, so there is one memory entry per
                    // request type.
                    MemoryCacheProvider.Instance.Insert(aRequest.GetType().FullName, aResponse);
                }


                //Insert to DiskCache
                if (!aResponse.ClientCacheInSync)
                {
                    // The disk write is skipped for in-sync responses, such as the data-less
                    // copies that LoadDataResponseFromCache returns.
                    if (aCacheToDisk)
                    {
                        DataSetCache.GetInstance().CacheDataSet(aResponse.Data, lKey);
                    }
                }
                Logger.Log(Level.Info, "CacheDataResponse for: {0} - To Disk {1} In Memory {2}", aResponse.GetType(), aCacheToDisk, aCacheInMemory);
            }
            catch (Exception lEx)
            {
                // Failures, such as a null Data at the tag steps, are only logged, so the caller
                // never learns that caching failed.
                Logger.Log(Level.Severe, "CacheDataResponse failed with {0}", lEx.Message);
            }
        }

        public static bool CacheContains<T>()
        {
            // Only the memory cache is checked, and T must be the request type because entries are
            // keyed by its full name.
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
                return null;

            if (request.ExcludedTables != null && request.ExcludedTables.Count > 0)
            {
                return null;
            }

            GetDataResponse retVal = null;
            try
            {
                // The as-cast turns an entry of another type into null, which takes the same path
                // as a miss.
                retVal = MemoryCacheProvider.Instance.Get(request.GetType().FullName) as GetDataResponse;
                if (retVal != null)
                {
                    // These flags are set on the stored instance itself, so the memory entry
                    // carries them afterwards.
                    retVal.LoadedFromMemoryCache = true;
                    retVal.LoadedFromCache = false;
                    if (request.CachedDataTagName != string.Empty)
                    {
                        String lCachedKey = GetCachedKeyFromDataSet(retVal.Data);
                        // The tags are compared case-insensitively, and an empty stored tag never
                        // matches.
                        if (lCachedKey != string.Empty && lCachedKey.ToLower() == request.CachedDataTagName.ToLower())
                        {
                            // A copy is used so the stored entry keeps its Data, and the client,
                            // already holding this tag, gets only an in-sync marker.
                            GetDataResponse lRes = retVal.Copy();
                            lRes.Data = null;
                            lRes.ClientCacheInSync = true;
                            return lRes;
                        }
                    }

                    Logger.Log(Level.Info, "LoadDataResponseFromCache:{0} LoadedFromMemoryCache:{1} LoadedFromCache:{2} CachedDataTagName: {3}", request.GetType(), retVal.LoadedFromMemoryCache, retVal.LoadedFromCache, retVal.CachedDataTagName);
                }
            }
            catch (Exception lEx)
            {
                Logger.Log(Level.Severe, "LoadDataResponseFromCache failed with " + lEx.Message);
            }
            // With no tag match this is the stored instance with its full data, and it is null on
            // a miss or when the lookup fails.
            return retVal;
        }

        static String getDataSetErrors(DataSet ds)
        {
            System.Text.StringBuilder dsErrors = new System.Text.StringBuilder();

            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    DataRow[] rows = dt.GetErrors();
                    foreach (DataRow row in rows)
                    {
                        // Each row error becomes one line, such as "Orders : bad value".
                        dsErrors.Append(dt.TableName + " : " + row.RowError + "\n");
                    }
                }
            }

            return dsErrors.ToString();
        }

        public static void LoadDataSetFromCache(GetDataRequest request, GetDataResponse response)
        {
            response.CreateDataSet();
            // The disk entry is found by the name of the DataSet that CreateDataSet has just
            // built.
            DataSet lDataSet = DataSetCache.GetInstance().GetDataSet(response.Data.DataSetName);
            if (lDataSet != null)
            {
                try
                {
                    // Constraints are off while merging so rows can arrive in any order; switching
                    // them back on checks the merged data and throws into the catch if it breaks
                    // them.
                    response.Data.EnforceConstraints = false;
                    response.Data.Merge(lDataSet);
                    response.Data.EnforceConstraints = true;
                    response.LoadedFromCache = true;
                    response.LoadedFromMemoryCache = false;
                    response.HasErrors = false;
                    response.Error = null;

                }
                catch (Exception e)
                {
                    string dtInfo = "LoadDataSetFromCache:: Error loading data from disk cache. Clearing Disk Cache :: ";
                    if (response.Data != null)
                    {
                        dtInfo += getDataSetErrors(response.Data);
                    }
                    Logger.Log(Level.Exception, "{0} {1}", dtInfo, e);

                    // The bad disk entry is cleared, and Data is set to null, so the caller sees
                    // the same result as a cache miss.
                    DataSetCache.GetInstance().ClearCache(response.Data);
                    response.Data = null;

                }
            }
            else
            {
                response.Data = null;
            }
        }

        public static String GetCachedDataSetName(String datasetName)
        {
            // Passes straight through to the disk cache.
            return DataSetCache.GetInstance().GetCachedDataSetName(datasetName);
        }
    }
}
