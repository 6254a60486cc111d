using System;
using System.Collections.Generic;
using System.Linq;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    ///     Base class for rolling indices: index per day records stored for certain period of time and deleted automatically.
    ///     Rolling index client is keeping all indices of specific type within searched alias, allowing user to issue requests
    ///     only against certain time interval. This is done in more efficient way than with single index.
    /// </summary>
    /// <typeparam name="TRollingIndexRecord">
    ///     Type of the record in a rolling index. It must be derived from
    ///     <see cref="RollingRecordBase{TPropertyName}" />.
    /// </typeparam>
    /// <typeparam name="TPropertyName">Index propery name enumeration</typeparam>
    internal abstract class RollingIndexClientBase<TRollingIndexRecord, TPropertyName>
        : IndexClientBase<TRollingIndexRecord, TPropertyName>, IRollingIndexClient<TRollingIndexRecord, TPropertyName>
        where TRollingIndexRecord : RollingRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        /// <summary>
        ///     Elastic Search Alias of all rolling indices.
        /// </summary>
        public abstract string SearchAlias { get; }

        /// <summary>
        ///     Elastic Search Alias of all rolling indices.
        /// </summary>
        public abstract string SearchAllAlias { get; }

        /// <summary>
        ///     Gets number of primary shards.
        /// </summary>
        protected abstract override int PrimaryShardCountSetting { get; }

        /// <summary>
        ///     Gets number of replica shards.
        /// </summary>
        protected abstract override int ReplicaShardCountSetting { get; }

        /// <inheritdoc cref="RollingIndexClientBase{TRollingIndexRecord,TPropertyName}" />
        /// <param name="lazyClient">
        ///     A <see cref="ILazyElasticClient">LazyElasticClient</see> to interact with Elasticsearch
        /// </param>
        /// <param name="isMock">
        ///     True if this is index for MockUp environment.
        ///     False if this is index for production enviroment.
        /// </param>
        protected RollingIndexClientBase(ILazyElasticClient lazyClient, bool isMock) : base(lazyClient, isMock)
        {
        }

        /// <inheritdoc cref="RollingIndexClientBase{TRollingIndexRecord,TPropertyName}" />
        /// <param name="client">
        ///     A <see cref="IDralelioElasticClient">IDralelioElasticClient</see> to interact with Elasticsearch
        /// </param>
        /// <param name="isMock">
        ///     True if this is index for MockUp environment.
        ///     False if this is index for production enviroment.
        /// </param>
        protected RollingIndexClientBase(IDralelioElasticClient client, bool isMock) : base(client, isMock)
        {
        }

        /// <inheritdoc />
        protected override PutIndexTemplateV2Descriptor GetTemplateDescriptor(PutIndexTemplateV2Descriptor td,
            int primaryShardCount,
            int replicaShardCount)
        {
            // The template gives every matching daily index both aliases, so a new day's index
            // joins SearchAlias and SearchAllAlias as soon as it is created, with no separate
            // alias call.
            return td.IndexPatterns(TemplatePattern)
                .Template(t => t.Aliases(a => a.Alias(SearchAlias).Alias(SearchAllAlias))
                    .Settings(s => s.NumberOfReplicas(replicaShardCount)
                        .NumberOfShards(primaryShardCount)
                        .Analysis(analysis => analysis
                            .Normalizers(norm => norm.Custom(
                                "lowercase",
                                l => l.Filters("lowercase")))
                            .Analyzers(analyzers => analyzers.Custom(
                                RawSortProperties.CaseInsentiveSort,
                                ca => ca.Tokenizer("keyword")
                                    .Filters("lowercase")))
                        )
                    ).Mappings(m => GetMappingDescriptor())
                );
        }

        /// <summary>
        ///     Gets mapping for the elastic search document
        /// </summary>
        /// <returns>PutMappingDescriptor for document</returns>
        protected abstract PutMappingDescriptor<TRollingIndexRecord> GetMappingDescriptor();

        /// <inheritdoc />
        public virtual Dictionary<TPropertyName, string> ReadRecord(string recordId, string indexName,
            IEnumerable<TPropertyName> propertyNames)
        {
            // Reading errors are wrapped so they can be logged with the record and index names
            // before they reach the caller.
            try
            {
                return base.ReadRecord(recordId, indexName, propertyNames);
            }
            catch (MissingRecordException)
            {
                // A missing record is an expected outcome, so it passes through without an error
                // log.
                throw;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error,
                    "Exception occured '{0}' while reading fields of record '{1}' from index '{2}'", e.Message,
                    recordId, indexName);
                // re-throwing of exception is necessary to 
                // 1. Avoid resolver change and reindex in the case of saving
                // 2. Increase Monitoring dashboard successful/failed
                // 3. Use retry for resolver to read index record because of Exception
                throw;
            }
        }
        
        /// <inheritdoc />
        public void RemoveIndexFromSearchAlias(string index)
        {
            // Only SearchAlias is affected; the index stays in SearchAllAlias.
            RemoveIndexFromSearchAlias(index, SearchAlias);
        }

        /// <inheritdoc />
        public int GetIndexCountInSearchAlias()
        {
            return GetIndexCountInSearchAlias(SearchAlias);
        }

        /// <inheritdoc />
        public bool DoesSearchAliasExists()
        {
            return DoesSearchAliasExists(SearchAlias);
        }

        /// <inheritdoc />
        public Dictionary<NestedContactPropertyName, IEnumerable<string>> GetContactFields(string recordId,
            IEnumerable<NestedContactPropertyName> nestedContactPropertyNames,
            string indexName)
        {
            {
                // The names are materialised once because they are enumerated twice, first for the
                // source filter and then for the loop that reads the values.
                var propertyNameList = nestedContactPropertyNames as IList<NestedContactPropertyName> ??
                                       nestedContactPropertyNames.ToList();

                // SourceIncludes limits the returned source to the requested lower-case field
                // paths, so Source holds only those nested fields and not the whole record.
                var request = new GetRequest(indexName, recordId)
                {
                    SourceIncludes =
                        propertyNameList.Select(p => p.ToLowerCaseString()).ToArray()
                };

                try
                {
                    // The read goes through the shard-corruption wrapper so that a failure on this
                    // index is handled there before the response is inspected here.
                    var result = ExecuteOperationWithShardCorruptionControl(() => Client.Get<TRollingIndexRecord>(request), indexName);

                    // The Found check comes before IsValid so that a missing document surfaces as
                    // MissingRecordException, which callers can tell apart from other failures,
                    // rather than as a generic error.
                    if (!result.Found && result.ApiCall?.HttpStatusCode == 404)
                    {
                        throw new MissingRecordException(recordId,
                            $"Record {recordId} not found in index {indexName}");
                    }

                    // When the server gives no error details the message falls back to "Unknown
                    // error", so the outer catch still logs and rethrows something readable.
                    if (!result.IsValid)
                    {
                        throw new Exception(result.ServerError != null
                            ? result.ServerError.Error.ToString()
                            : "Unknown error");
                    }

                    var responseDictionary =
                        new Dictionary<NestedContactPropertyName, IEnumerable<string>>();

                    foreach (var property in propertyNameList)
                    {
                        try
                        {
                            // Only string-typed properties get an entry; any other requested
                            // property is left out of the returned dictionary entirely, so callers
                            // must not assume one key per requested name.
                            if (property.IsString())
                            {
                                var responseList = new List<string>();
                                // A missing source or a record without contacts yields an empty
                                // list for the property rather than no entry, so every string
                                // property requested is present in the result.
                                if (result.Source != null && result.Source.Contacts != null)
                                {
                                    foreach (var nestedContactRecord in result.Source.Contacts)
                                    {
                                        // The property name has its prefix removed before the
                                        // lookup, because the nested contact object holds the
                                        // field under the short name while the source filter uses
                                        // the full lower-case path.
                                        var responseElement =
                                            nestedContactRecord.GetPropertyValue(
                                                property.RemovePrefix()); 

                                        // Contacts that lack a value for this field are skipped,
                                        // so the list can be shorter than the number of contacts,
                                        // and it can be empty.
                                        if (responseElement != null)
                                        {
                                            responseList.Add(responseElement.ToString());
                                        }
                                    }
                                }
                                // Dictionary.Add throws on a repeated key, so the same property
                                // name passed twice fails here; that ArgumentException goes to the
                                // outer catch, where it is logged and rethrown.
                                responseDictionary.Add(property, responseList);
                            }
                        }
                        catch (NullReferenceException)
                        {
                            // A NullReferenceException while reading one nested field is treated
                            // as the field not existing in this index; it is logged as a warning
                            // and the property maps to an empty list, so the rest of the
                            // properties are still read.
                            Logger.Log(this, Level.Warning,
                                "Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'",
                                property.ToLowerCaseString(), recordId, indexName);
                            responseDictionary.Add(property, new List<string>());
                        }
                    }

                    return responseDictionary;
                }
                catch (MissingRecordException)
                {
                    // MissingRecordException is rethrown without logging so that an absent record
                    // is not reported as an error; callers handle it on their own.
                    throw;
                }
                catch (Exception e)
                {
                    // Every other failure is logged with the record and index before it is
                    // rethrown; callers rely on the exception, as the note below says.
                    Logger.Log(this, Level.Error,
                        "Exception occured '{0}' while getting record '{1}' from index '{2}'", e.Message, recordId,
                        indexName);
                    // re-throwing of exception is necessary to 
                    // 1. Avoid resolver change and reindex in the case of saving
                    // 2. Increase Monitoring dashboard successful/failed
                    // 3. Use retry for resolver to read index record because of Exception
                    throw;
                }
            }
        }
        
        /// <inheritdoc />
        public Dictionary<NestedDirectoryPropertyName, IEnumerable<string>> GetDirectoryFields(string recordId,
            IEnumerable<NestedDirectoryPropertyName> nestedDirectoryPropertyNames,
            string indexName)
        {
            {
                var propertyNameList = nestedDirectoryPropertyNames as IList<NestedDirectoryPropertyName> ??
                                       nestedDirectoryPropertyNames.ToList();

                var request = new GetRequest(indexName, recordId)
                {
                    SourceIncludes =
                        propertyNameList.Select(p => p.ToLowerCaseString()).ToArray()
                };

                try
                {
                    var result = ExecuteOperationWithShardCorruptionControl(
                        () => Client.Get<TRollingIndexRecord>(request),
                        indexName);

                    if (!result.Found && result.ApiCall?.HttpStatusCode == 404)
                    {
                        throw new MissingRecordException(recordId,
                            $"Record {recordId} not found in index {indexName}");
                    }

                    if (!result.IsValid)
                    {
                        throw new Exception(result.ServerError != null
                            ? result.ServerError.Error.ToString()
                            : "Unknown error");
                    }

                    var responseDictionary =
                        new Dictionary<NestedDirectoryPropertyName, IEnumerable<string>>();

                    foreach (var property in propertyNameList)
                    {
                        try
                        {
                            if (property.IsString())
                            {
                                var responseList = new List<string>();
                                // The same rules as for contacts apply here: a null source or
                                // directory gives an empty list, and only string properties get an
                                // entry.
                                if (result.Source != null && result.Source.Directory != null)
                                {
                                    foreach (var nestedDirectoryRecord in result.Source.Directory)
                                    {
                                        // The lookup uses the name without its prefix, matching
                                        // how fields are stored on the nested directory object.
                                        var responseElement =
                                            nestedDirectoryRecord.GetPropertyValue(
                                                property.RemovePrefix());

                                        if (responseElement != null)
                                        {
                                            responseList.Add(responseElement.ToString());
                                        }
                                    }
                                }
                                responseDictionary.Add(property, responseList);
                            }
                        }
                        catch (NullReferenceException)
                        {
                            Logger.Log(this, Level.Warning,
                                "Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'",
                                property.ToLowerCaseString(), recordId, indexName);
                            // A directory field that cannot be read maps to an empty list instead
                            // of failing the whole request.
                            responseDictionary.Add(property, new List<string>());
                        }
                    }

                    return responseDictionary;
                }
                catch (MissingRecordException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error,
                        "Exception occured '{0}' while getting record '{1}' from index '{2}'", e.Message, recordId,
                        indexName);
                    // re-throwing of exception is necessary to 
                    // 1. Avoid resolver change and reindex in the case of saving
                    // 2. Increase Monitoring dashboard successful/failed
                    // 3. Use retry for resolver to read index record because of Exception
                    throw;
                }
            }
        }

        /// <inheritdoc />
        public void Expunge(string indexName)
        {
            // This purges deleted documents from the given index; the work is done by ExpungeIndex
            // in the base client.
            ExpungeIndex(indexName);
        }
    }
}
