/*
 * Provides index-level Elasticsearch upkeep for the derived index clients: existence and
 * open/closed checks, opening, closing, creating, deleting, expunging deleted documents and
 * removing an index from an alias. Most requests go through
 * ExecuteOperationWithShardCorruptionControl, which first checks the client, then runs the request
 * and, on a shard-failure error, may repair the index, wait and retry once. Operations such as
 * IndexExists, OpenIndex and CreateIndex turn an unsuccessful reply into an Exception carrying the
 * server error text, or "Unknown error" when there is none, then log it and rethrow it. The alias
 * checks instead read whether the reply from GetAliasResponse is valid.
 */
using Elasticsearch.Net;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using System;
using System.Threading;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Abstract; both constructors pass either a lazily created client or a ready one, along with
    /// the mock flag, unchanged to the cluster maintenance base.
    /// </summary>
    abstract class IndexMaintenanceClient : ElasticsearchClusterMaintenanceClient, IIndexMaintenanceClient
    {
        #region Constructors

        protected IndexMaintenanceClient(ILazyElasticClient lazyClient, bool isMock)
            :
            base(lazyClient, isMock)
        { }

        protected IndexMaintenanceClient(IDralelioElasticClient client, bool isMock)
            :
            base(client, isMock)
        { }

        #endregion

        #region Availibility

        public bool IndexExists(string indexName)
        {
            try
            {
                // ApiCall.Success is checked rather than IsValid, and the answer comes from
                // Exists, so a missing index yields false instead of an error.
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Indices.Exists(indexName), indexName);

                if (response != null && response.ApiCall.Success)
                {
                    return response.Exists;
                }
                else
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
            }

            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while checking existence of index '{1}' in elasticsearch", ex.Message, indexName);
                throw;
            }
        }

        public bool IsIndexOpen(string indexName)
        {
            try
            {
                // The cat request is filtered to this one name, and only the first record is read:
                // a status of "open" gives true and any other status gives false. If no record
                // comes back, the loop is skipped and control reaches the throw below.
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Cat.Indices(i => i.Index(indexName)), indexName);

                if (response.IsValid)
                {
                    foreach (var item in response.Records)
                    {
                        return item.Status == "open";
                    }
                }
                throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while getting status of index '{1}' from elasticsearch", ex.Message, indexName);
                throw;
            }

        }

        public bool IsIndexClosed(string indexName)
        {
            try
            {
                // This matches IsIndexOpen except that it compares with "close", the status text
                // cat reports for a closed index; a record with any other status gives false from
                // both methods.
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Cat.Indices(i => i.Index(indexName)), indexName);

                if (response.IsValid)
                {
                    foreach (var item in response.Records)
                    {
                        return item.Status == "close";
                    }
                }
                throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while getting status of index '{1}' from elasticsearch", ex.Message, indexName);
                throw;
            }
        }

        public void OpenIndex(string indexName)
        {
            try
            {
                // Opening goes through the shard-corruption wrapper, so a shard-failure reply can
                // trigger one repair and one retry before IsValid is judged.
                var openResponse = ExecuteOperationWithShardCorruptionControl(() => Client.Indices.Open(Indices.Index(indexName)), indexName);
                if (!openResponse.IsValid)
                {
                    throw new Exception(openResponse.ServerError != null ? openResponse.ServerError.Error.ToString() : "Unknown error");
                }
            }

            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while opening index '{1}'", ex.Message, indexName);
                throw;
            }
        }

        public void CloseIndex(string indexName)
        {
            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Indices.Close(Indices.Index(indexName)), indexName);
                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
            }

            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while closing index '{1}'", ex.Message, indexName);
                throw;
            }
        }


        #endregion

        #region Aliases

        public void RemoveIndexFromSearchAlias(string index, string alias)
        {
            try
            {
                // Removal is a no-op with a warning when the alias is absent from the cluster or
                // does not include this index, so calling it twice does not throw.
                if (!DoesSearchAliasExists(alias))
                {
                    Logger.Log(this, Level.Warn, "Cannot remove index {0} from alias {1} because the alias does not exist", index, alias);
                    return;
                }
                // Asking with both the index and the alias checks whether this particular index is
                // a member of the alias. This call and DeleteAlias bypass the shard-corruption
                // wrapper.
                var aliasExistResponse = Client.Indices.AliasExists(new AliasExistsRequest(index, alias));
                if (aliasExistResponse != null && !aliasExistResponse.ApiCall.Success)
                {
                    throw new Exception(aliasExistResponse.ServerError != null ? aliasExistResponse.ServerError.Error.ToString() : "Unknown error");
                }

                if (!aliasExistResponse.Exists)
                {
                    Logger.Log(this, Level.Warn, "Cannot remove index {0} from alias {1} because they are not associated", index, alias);
                    return;
                }

                // Only the pairing between index and alias is deleted; the index and any other
                // members of the alias remain.
                var deleteAliasResponse = Client.Indices.DeleteAlias(index, alias);
                if (deleteAliasResponse.IsValid && deleteAliasResponse.ApiCall.Success)
                {
                    Logger.Log(this, Level.Info, "Index {0} removed form alias {1}", index, alias);
                }
                else
                {
                    throw new Exception(deleteAliasResponse.ServerError != null ? deleteAliasResponse.ServerError.Error.ToString() : "Unknown error");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception {0} occured while removing index {1} from alias {2}", ex.Message, index, alias);
                throw;
            }

        }

        public int GetIndexCountInSearchAlias(string alias)
        {
            // The count is the number of indices in the reply that carry the alias. For example,
            // an alias over two indices gives 2, while an invalid reply, such as one for an alias
            // that does not exist, gives 0 rather than an exception.
            var response = GetAliasResponse(alias);

            if (response == null || !response.IsValid || response.Indices == null)
            {
                return 0;
            }
            return response.Indices.Count;
        }

        public bool DoesSearchAliasExists(string alias)
        {
            var response = GetAliasResponse(alias);
            // An alias the cluster does not have comes back as an unsuccessful, invalid reply, so
            // this returns false; exceptions from the lookup are logged and rethrown.
            return response != null && response.IsValid;
        }

        #endregion

        #region Other

        public void ExpungeIndex(string indexName)
        {
            try
            {
                Logger.Log(this, Level.Info, "Expunging '{0}' index", indexName);
                // OnlyExpungeDeletes limits the force merge to purging deleted documents from
                // segments instead of merging them down to a set count.
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Indices.ForceMerge(indexName, fmd => fmd.OnlyExpungeDeletes()), indexName);
                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
                Logger.Log(this, Level.Info, "Expunged '{0}' index", indexName);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while expunging index '{1}'", ex.Message, indexName);
                throw;
            }
        }

        #endregion

        #region Shard Corruption
        /// <summary>
        /// Runs one request and retries it at most once. The retry happens only when the reply is
        /// invalid, has a server error matching one of three shard-failure signatures, and the
        /// FixShardCorruption setting is on. The reply from the second attempt is returned whether
        /// or not it succeeded, and a null reply is returned unchanged.
        /// </summary>
        protected T ExecuteOperationWithShardCorruptionControl<T>(Func<T> operation, string indexName)
            where T : IResponse
        {
            // The client is checked before the operation delegate runs, so an unusable client
            // fails here instead of inside the request.
            ThrowIfClientNotValid();

            var response = operation();

            if (response != null && !response.IsValid && response.ServerError != null)
            {
                // A match on either the reason text or one of the two error types is enough to
                // trigger the repair path.
                if (response.ServerError.Error.Reason == "all shards failed" ||
                    response.ServerError.Error.Type == "unavailable_shards_exception" ||
                    response.ServerError.Error.Type == "no_shard_available_action_exception")
                {
                    if (Properties.Settings.Default.FixShardCorruption)
                    {
                        FixPotentialShardCorruption(indexName);
                        // The pause gives repaired shards time to initialize before the single
                        // retry.
                        Thread.Sleep(Properties.Settings.Default.ShardInitializationDelay);
                        response = operation();
                    }
                }
            }
            return response;
        }
        #endregion

        #region Private Methods
        private GetAliasResponse GetAliasResponse(string alias)
        {
            try
            {
                // The request names no index, only the alias, and an empty index name is handed to
                // the wrapper for any repair it triggers.
                return ExecuteOperationWithShardCorruptionControl(
                    () => Client.Indices.GetAlias(null, a => a.Name(alias)), String.Empty);

            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception {0} occured while searching for alias {1}", ex.Message, alias);
                throw;
            }
        }
        #endregion

        #region Internal Methods

        internal void CreateIndex(string indexName)
        {
            try
            {
                // The existence check makes repeated calls harmless: an index that already exists
                // is logged at Debug and left unchanged.
                if (IndexExists(indexName))
                {
                    Logger.Log(this, Level.Debug, "Index '{0}' already exists; will not be created", indexName);
                    return;
                }

                // Create passes only the index name, so no settings or mappings are set here.
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Indices.Create(indexName), indexName);
                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
                Logger.Log(this, Level.Info, "Index '{0}' created in Elasticsearch", indexName);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while creating index '{1}'", ex.Message, indexName);
                throw;
            }
        }

        internal void DeleteIndex(string indexName)
        {
            try
            {
                // A failed delete is logged at Debug level, unlike the Error level used by the
                // other operations, before it is rethrown.
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Indices.Delete(indexName), indexName);
                if (response.IsValid)
                {
                    Logger.Log(this, Level.Info, "Successfully deleted index '{0}'", indexName);
                }
                else
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Debug, "Exception occured '{0}' while deleting index '{1}'", ex.Message, indexName);
                throw;
            }
        }
        #endregion
    }
}
