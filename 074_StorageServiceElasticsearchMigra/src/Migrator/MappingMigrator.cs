using Nest;
using Health = Elasticsearch.Net.Health;
using Conflicts = Elasticsearch.Net.Conflicts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace StorageService.ElasticsearchMigration.Migrator
{
    class MappingMigrator
    {
        private IDralelioElasticClient Client;
        private MessageIndexController IndexController;

        public MappingMigrator()
        {
            Client = Util.CreateElasticsearchClient();
            IndexController = new MessageIndexController(Client);
        }

        private void RetryClusterHealth(Action action, int interval = 30000, int retryCount = 20)
        {
            int count = 0;
            while (count < retryCount)
            {
                var healthResponse = Client.Cluster.Health();
                if (healthResponse != null && healthResponse.IsValid && healthResponse.Status != Health.Red)
                {
                    // the cluster is in a healthy enough state to perform an update
                    action();
                    return;
                }
                else
                {
                    count += 1;
                    if (count == retryCount)
                    {
                        Logger.Log(Level.Error, "Failed to get a  healthy cluster");
                        throw new Exception("Unable to get the cluster in a healthy state");
                    }
                    else
                    {
                        //wait and try again
                        Logger.Log(Level.Warning, "Failed to get a healthy cluster, trying again");
                        Thread.Sleep(interval);
                    }
                }

            }
        }

        /// <summary>
        /// Updates the Mappings in the Message and Voice Indices to make them up-to-date with MCC
        /// </summary>
        public void UpdateMappings()
        {
            // WARNING: Don't use Task.Run This applications relies on the clusters health and states
            // Running this in a task has caused issues 
            RetryClusterHealth(() =>
            {
                var indices = Client.Cat.Indices();
                if (indices.Records.Count() == 0)
                {
                    Logger.Log(Level.Info, "No indices to update mappings");
                    return;
                }

                // Lazy LINQ query over the Records captured before "_all" is closed, so it still
                // holds the indices that were closed when the tool started; it is re-evaluated on
                // each use below.
                var closedIndices = indices.Records.Where(i => i.Status.ToLower() == "close");
                try
                {
                    // Analyzers can only be added to a closed index, so every index is closed
                    // first and all of them are reopened once the analyzer pass is done.
                    IndexController.Client.CloseIndex("_all");
                    foreach (var index in indices.Records)
                    {
                        string indexName = index.Index;
                        if (indexName.Contains(RawSortProperties.MessageIndexString) || indexName.Contains(RawSortProperties.VoiceIndexString))
                        {
                            var settingsResponse = Client.Indices.GetSettings(indexName, g => g.Index(indexName));
                            // Assumes the response holds exactly one index; Analysis is null when
                            // an index has no custom analysis settings, which counts as "analyzer
                            // missing".
                            var analyzers = settingsResponse.Indices.FirstOrDefault().Value.Settings.Analysis?.Analyzers;
                            if (analyzers != null && analyzers.ContainsKey(RawSortProperties.CaseInsentiveSort))
                            {
                                Logger.Log(Level.Info, "Case insensitive sort analyzer already exists on index {0}", indexName);
                            }
                            else
                            {
                                //wait for shards to be initialized
                                while (!IndexController.Client.IsIndexClosed(indexName))
                                {
                                    Thread.Sleep(Settings.Default.ShardInitializationDelay);
                                    IndexController.Client.CloseIndex(indexName);
                                }

                                // Keyword tokenizer plus lowercase filter keeps the whole value as
                                // one lowercased token, so sorting ignores case without splitting
                                // text into words.
                                var updateResponse = Client.Indices.UpdateSettings(indexName, u => u.IndexSettings(s => s.Analysis(a => a.Analyzers(an => an.Custom(RawSortProperties.CaseInsentiveSort, ca => ca.Tokenizer("keyword").Filters("lowercase"))))));
                                if (updateResponse.ApiCall.HttpStatusCode == 200)
                                {
                                    Logger.Log(Level.Info, "Succesfully added case insensitive sort analyzer for index {0}", indexName);
                                }
                                else
                                {
                                    Logger.Log(Level.Info, "Error adding case insensitive sort analyzer for index {0}: {1}", indexName, updateResponse.DebugInformation);
                                }
                            }
                        }
                    }

                    IndexController.Client.OpenIndex("_all");
                    // Reopening "_all" leaves shards initializing, so mapping work waits for a
                    // non-red cluster again. A failure there throws into the catch below like any
                    // other error.
                    RetryClusterHealth(() =>
                    {
                        foreach (var index in indices.Records)
                        {
                            string indexName = index.Index;
                            if (indexName.Contains(RawSortProperties.MessageIndexString))
                            {
                                MapMultiFields(RawSortProperties.MessageExpressionFuncProperties, indexName);
                            }
                            else if (indexName.Contains(RawSortProperties.VoiceIndexString))
                            {
                                MapMultiFields(RawSortProperties.VoiceExpressionFuncProperties, indexName);
                            }
                            // close any indexes that were closed to prep them for the migration tool
                            // shutting down and the the service starting
                            // causes conflicts when the service is checking to see if all the referenced indexes exists
                            // that can causes problems with the service saying its ready when it really isnt
                            if (closedIndices.FirstOrDefault(r => r.Index == indexName) != null)
                            {
                                //wait for shards to be initialized
                                while (!IndexController.Client.IsIndexClosed(indexName))
                                {
                                    Thread.Sleep(Settings.Default.ShardInitializationDelay);
                                    IndexController.Client.CloseIndex(indexName);
                                }
                            }
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Info, "Error updating mappings: {0}", ex);
                    // Reopen whenever some index was open when the tool started, wherever the
                    // failure happened; the loop below closes the previously closed ones again.
                    if (indices.Records.Any(r => r.Status.ToLower() != "close"))
                    {
                        IndexController.Client.OpenIndex("_all");
                    }

                    // Same restore as the success path, so previously closed indices end closed
                    // before the error is rethrown.
                    foreach (var index in indices.Records)
                    {
                        // close any indexes that were closed to prep them for the migration tool
                        // shutting down and the the service starting
                        // causes conflicts when the service is checking to see if all the referenced indexes exists
                        // that can causes problems with the service saying its ready when it really isnt
                        if (closedIndices.FirstOrDefault(r => r.Index == index.Index) != null)
                        {
                            //wait for shards to be initialized
                            while (!IndexController.Client.IsIndexClosed(index.Index))
                            {
                                Thread.Sleep(Settings.Default.ShardInitializationDelay);
                                IndexController.Client.CloseIndex(index.Index);
                            }
                        }
                    }
                    // Rethrown as is, so RetryClusterHealth does not retry after a failed
                    // migration; it retries only on an unhealthy cluster.
                    throw;
                }

                Logger.Log(Level.Info, "Update Mappings Completed");
            });
        }

        /// <summary>
        /// Each tuple is (text field, case-insensitive sort sub-field, unindexed sub-field).
        /// Existing fields are left alone; sub-fields are only added where the sort sub-field is
        /// not mapped yet.
        /// </summary>
        private void MapMultiFields<T>(List<Tuple<Expression<Func<T, object>>, Expression<Func<T, object>>, Expression<Func<T, object>>>> funcProperties, string indexName) where T : class
        {
            bool requiresUpdate = false;
            funcProperties.ForEach(func =>
            {
                // update field mapping for multi field (.sort)
                // this is so we can "set" the requires_field_data mapping to true for aggregations
                try
                {
                    var mapping = GetFieldMapping(func.Item2, indexName);
                    // An empty Mappings result means the sort sub-field is not mapped yet; any
                    // existing mapping is left untouched because sub-fields can be added to a
                    // field but not rewritten.
                    if (mapping.Indices.FirstOrDefault().Value.Mappings.Count == 0)
                    {
                        // Reads the current mapping of the parent field so the remapped text field
                        // keeps its existing store setting; an unmapped parent field counts as
                        // not stored.
                        var fieldMapping = GetFieldMapping(func.Item1, indexName).Indices.FirstOrDefault().Value.Mappings.FirstOrDefault().Value;
                        bool store = fieldMapping != null &&
                            fieldMapping.Mapping.Values.FirstOrDefault() is ICoreProperty coreProperty && coreProperty.Store == true;

                        var response = Client.Map<T>(m => m.Index(indexName).Properties(props => props.Text(mf => mf.Name(func.Item1).Store(store).Fields(fs => fs.Text(s => s.Name(func.Item3).Index(false)).Text(s => s.Name(func.Item2).Analyzer(RawSortProperties.CaseInsentiveSort))))));
                        if (response.ApiCall.HttpStatusCode == 200)
                        {
                            // Set when at least one field gained sub-fields; existing documents
                            // only get the new sub-fields indexed after the update-by-query below.
                            requiresUpdate = true;
                            Logger.Log(Level.Info, "Succesfully added mappings for {0} in index {1}", func.Item1.ToString(), indexName);
                        }
                        else
                        {
                            Logger.Log(Level.Info, "Error adding mappings for {0} in index {1}: {2}", func.Item1.ToString(), indexName, response.DebugInformation);
                        }
                    }
                    else
                    {
                        // I dont plan on upgrading fields to become multi fields if they exist
                        // If upgrading to a new version with brand new fields just make sure to start with an empty index
                        // this is simply for sorting text fields, so this is not a requirement for operation and just a nice feature.
                        // keeping the desired mapping is the most important factor
                        Logger.Log(Level.Info, "Mappings for {0} in index {1} already exist", func.Item1.ToString(), indexName);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error updating property {0} for index {1}: {2}", func.Item1.ToString(), indexName, ex);
                    // Rethrowing from inside ForEach stops the remaining fields for this index and
                    // propagates into UpdateMappings' catch.
                    throw;
                }
            });

            if (requiresUpdate)
            {
                // An empty update-by-query rewrites every document in place so the new sub-fields
                // get indexed. Version conflicts are skipped rather than aborting, and Refresh
                // makes the results searchable at once. Waiting on the task keeps the run
                // synchronous, so no index is closed again while a reindex is still running.
                var response = Client.UpdateByQueryAsync<T>(u => u.Index(indexName).Refresh(true).Conflicts(Conflicts.Proceed).WaitForCompletion());
                response.Wait();
                if (response.Result.ApiCall.HttpStatusCode == 200)
                {
                    requiresUpdate = true;
                    Logger.Log(Level.Info, "Succesfully updated index {0}", indexName);
                }
                else
                {
                    Logger.Log(Level.Info, "Error updating index {0}: {1}", indexName, response.Result.DebugInformation);
                }
            }
            else
            {
                Logger.Log(Level.Info, "No update required for index {0}", indexName);
            }
        }

        private GetFieldMappingResponse GetFieldMapping<T>(Expression<Func<T, object>> expression, string indexName) where T : class
        {
            GetFieldMappingResponse result = null;
            // Five attempts two seconds apart, about eight seconds of sleep in all. After the last
            // failure the non-200 response is still returned, so callers must handle an unusable
            // result.
            int retryCount = 5;
            int count = 0;
            while (count < retryCount)
            {
                result = Client.Indices.GetFieldMapping<T>(Infer.Fields(expression), d => d.Index(indexName));
                if (result.ApiCall.HttpStatusCode == 200)
                {
                    return result;
                }
                else
                {
                    count += 1;
                    if (count == retryCount)
                    {
                        Logger.Log(Level.Error, "Failed to get field mapping for {0} in index {1}", expression.ToString(), indexName);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "Failed to get field mapping for {0} in index {1}, trying again", expression.ToString(), indexName);
                        Thread.Sleep(2000);
                    }
                }

            }
            return result;
        }
    }
}
