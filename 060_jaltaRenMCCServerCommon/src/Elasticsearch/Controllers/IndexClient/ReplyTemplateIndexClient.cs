using System;
using System.Collections.Generic;
using System.Linq;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Client to manage a tenant's DraleLio document index.
    /// </summary>
    internal class ReplyTemplateIndexClient : IndexClientBase<ReplyTemplateRecord, ReplyTemplatePropertyName>, IReplyTemplateIndexClient
    {
        internal const int ReplyTemplatePrimaryShardCount = 1;
        internal const int ReplyTemplateReplicaShardCount = 1;

        /// <summary>
        /// The false passed to the base marks a real client; only the parameterless constructor
        /// passes true with a mock client.
        /// </summary>
        public ReplyTemplateIndexClient(ILazyElasticClient lazyClient) : base(lazyClient, false) { }
        public ReplyTemplateIndexClient(IDralelioElasticClient client) : base(client, false) { }
        internal ReplyTemplateIndexClient() : base(Util.CreateMockElasticsearchClient(), true) { }



        #region Read Operations

        /// <summary>
        /// Retrieves field from a document record in the tenant's ReplyTemplate document index
        /// </summary>
        /// <param name="recordId">ID of the record to read</param>
        /// <param name="indexName">Name of the tenant's ReplyTemplate document index</param>
        /// <param name="propertyNames">Desired fields of the document to read</param>
        /// <returns>Dictionary of Property Names to requested field values</returns>
        public override Dictionary<ReplyTemplatePropertyName, string> ReadRecord(string recordId, string indexName,
            IEnumerable<ReplyTemplatePropertyName> propertyNames)
        {
            try
            {
                return base.ReadRecord(recordId, indexName, propertyNames);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while reading fields of record '{1}' from index '{2}'", e.Message, recordId, indexName);
                // Rethrown with throw; so the original stack trace is kept after logging.
                throw;
            }
        }

        /// <summary>
        /// Gets the values of the given nested queue fields from a ReplyTemplate queue record.
        /// </summary>
        /// <param name="recordId">ID of the record to read.</param>
        /// <param name="nestedQueuePropertyNames">The nested queues to read.</param>
        /// <param name="indexName">Name of the index containing the queue.</param>
        /// <returns>Dictionary of nested queue property names to the list of values of that property.</returns>
        public Dictionary<NestedQueuePropertyName, IEnumerable<string>> GetQueueFields(string recordId,
            IEnumerable<NestedQueuePropertyName> nestedQueuePropertyNames, string indexName)
        {
            // Materialised once because the list is enumerated twice, once to build the stored
            // field names and once to fill the result; a caller's lazy sequence would otherwise
            // run twice.
            IList<NestedQueuePropertyName> nqpnList = nestedQueuePropertyNames as IList<NestedQueuePropertyName> ??
                                                      nestedQueuePropertyNames.ToList();

            var request = new GetRequest(indexName, recordId)
            {
                StoredFields = nqpnList.Select(p => p.ToLowerCaseString()).ToArray()
            };

            try
            {
                GetResponse<ReplyTemplateRecord> response =
                    ExecuteOperationWithShardCorruptionControl(() => Client.Get<ReplyTemplateRecord>(request), indexName);

                // Checked before IsValid, so a missing document (a 404 reply)
                // surfaces as MissingRecordException rather than the generic error below, letting
                // callers tell "not found" apart from a server failure.
                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }

                var returnedValues = new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();

                foreach (NestedQueuePropertyName propertyName in nqpnList)
                {
                    try
                    {
                        // A response without stored fields yields an empty list for every
                        // requested property instead of an error, so the result always holds one
                        // entry per requested name.
                        returnedValues.Add(propertyName, response.Fields == null
                            ? new List<string>()
                            : response.GetNestedQueuePropertyValues(propertyName));
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Information, "Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'", propertyName.ToLowerCaseString(), recordId, indexName);
                        returnedValues.Add(propertyName, new List<string>());
                    }

                }

                return returnedValues;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while getting record '{1}' from index '{2}'", e.Message, recordId, indexName);
                throw;
            }
        }

        #endregion

        #region ElasticSearch related

        protected override string DefaultTemplateName => "reply_template_template";

        protected override string DefaultTemplatePattern => "elderix_reply_template*";

        protected override bool IsRollingIndex => false;

        protected override int PrimaryShardCountSetting => ReplyTemplatePrimaryShardCount;

        protected override int ReplicaShardCountSetting => ReplyTemplateReplicaShardCount;

        protected override PutIndexTemplateV2Descriptor GetTemplateDescriptor(PutIndexTemplateV2Descriptor td,
            int primaryShardCount, int replicaShardCount)
        {
            // The custom analyzer must be declared in the template settings because the sort
            // sub-fields built in GetMappingDescriptor refer to it by name; indices matching the
            // pattern that are created without this template would lack it.
            return td.IndexPatterns(TemplatePattern)
                .Template(t => t
                    .Settings(s => s
                        .NumberOfShards(primaryShardCount)
                        .NumberOfReplicas(replicaShardCount)
                        .Analysis(an => an.Analyzers(anz => anz.Custom(RawSortProperties.CaseInsentiveSort, ca => ca
                        .Tokenizer("keyword").Filters("lowercase")))))
                    .Mappings(m => GetMappingDescriptor()));
        }

        /// <summary>
        /// Extracts the specified search result property from the ReplyTemplateRecord object.
        /// </summary>
        /// <param name="propertyName">ReplyTemplatePropertyName whose value is to be returned from the passed ReplyTemplateRecord object.</param>
        /// <param name="response">GetResponse&lt;ReplyTemplateRecord&gt; from elasticsearch.</param>
        /// <returns>The specified property's value</returns>
        protected override string GetPropertyValue(ReplyTemplatePropertyName propertyName, IGetResponse<ReplyTemplateRecord> response)
        {
            // The cast assumes the base always passes a GetResponse; any other IGetResponse
            // implementation throws InvalidCastException.
            return GetPropertyValue(propertyName, (GetResponse<ReplyTemplateRecord>)response,
                            ReplyTemplateRecord.GetProperty(propertyName));
        }


        /// <summary>
        /// Gets descriptor for document index mapping.
        /// </summary>
        /// <returns>Document index mapping descriptor.</returns>
        static PutMappingDescriptor<ReplyTemplateRecord> GetMappingDescriptor()
        {
            // The explicit properties are applied after AutoMap so they replace the automatic
            // mapping for Tags and the queue name.
            var descriptor = new PutMappingDescriptor<ReplyTemplateRecord>()
                .AutoMap()
                .Properties(p => p //for non raw data TextSearch and search
                     .Text(mf => mf.Name(t => t.Tags)
                         .Fields(fs => fs
                             .Text(s => s.Name(t => t.Tags.Suffix("raw")).Index(false.ToNullable())))))
                .Properties(p => p
                    .Nested<NestedQueueRecord>(no => no
    .Name(c => c.Queues.First())
    .IncludeInParent(true.ToNullable())
    .IncludeInRoot(true.ToNullable())
    .AutoMap()
    .Properties(np => np //for non raw data TextSearch and search
                     .Text(nps => nps.Name(n => n.Name)
                         .Fields(ns => ns
                             .Text(s => s.Name(n => n.Name.Suffix("raw")).Index(false.ToNullable()))))
                             )
));


            // Each tuple gives the stored text field (Item1), a keyword sub-field (Item3) and a
            // text sub-field (Item2) analysed with the case-insensitive sort analyzer, so the same
            // value can be matched exactly or sorted without regard to case.
            RawSortProperties.ReplyTemplateExpressionFuncProperties.ForEach(func => descriptor.Properties(
                p => p.Text(mf => mf
                     .Name(func.Item1)
                     .Fielddata()
                     .Store()
                     .Fields(fs => fs
                         .Keyword(s => s
                             .Name(func.Item3))
                         .Text(s => s
                             .Name(func.Item2)
                             .Fielddata()
                             .Analyzer(RawSortProperties.CaseInsentiveSort))))));

            return descriptor;
        }

        #endregion
    }
}
