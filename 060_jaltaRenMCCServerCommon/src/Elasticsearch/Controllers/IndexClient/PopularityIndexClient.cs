/*
 * Reads documents from the popularity index and defines its index template. The index is not a
 * rolling one, and its template, popularity_template, applies to index names matching
 * elderix_popularity* with two primary shards and one replica. ReadRecord fetches a document
 * limited to the requested properties, sending the request through the shard-corruption retry. It
 * then converts each property to a string through GetPropertyValue, using an empty string where a
 * value is absent. GetTemplateDescriptor combines the shard counts with the mapping built by
 * GetMappingDescriptor.
 */
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    class PopularityIndexClient : IndexClientBase<PopularityRecord, PopularityPropertyName>, IPopularityIndexClient
    {
        #region Constructors

        public PopularityIndexClient(ILazyElasticClient lazyClient)
            :
            base(lazyClient, false)
        { }

        public PopularityIndexClient(IDralelioElasticClient client)
            :
            base(client, false)
        { }


        /// <summary>
        /// This constructor is internal and builds a mock Elasticsearch client, passing true as the
        /// mock flag to the base class.
        /// </summary>
        internal PopularityIndexClient()
            :
            base(Util.CreateMockElasticsearchClient(), true)
        { }

        #endregion

        #region Public Methods

        public override Dictionary<PopularityPropertyName, string> ReadRecord(string recordId, string indexName,
            IEnumerable<PopularityPropertyName> propertyNames)
        {
            try
            {
                // The input is reused directly when it is already a list, so it is not enumerated
                // twice: once for the source filter and once for the result loop.
                var propertyNameList = (propertyNames as IList<PopularityPropertyName>) ?? propertyNames.ToList();

                // Source filtering sends each property enum in lower case, so only those fields of
                // the document come back.
                var request = new GetRequest(indexName, recordId)
                {
                    SourceIncludes = propertyNameList.
                        Select(p => p.ToLowerCaseString()).
                        ToArray<string>()
                };

                var response = ExecuteOperationWithShardCorruptionControl(()=> Client.Get<PopularityRecord>(request), indexName);
                
                // Checked before IsValid because a missing document (a 404 reply) is reported as
                // its own exception type, which callers can tell apart from server errors.
                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, String.Format("Record {0} not found in index {1}", recordId, indexName));
                }
                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }

                var fieldValues = new Dictionary<PopularityPropertyName, string>();
                // The result dictionary has one entry for each requested property. A property
                // requested twice makes Add throw, and that exception reaches the outer catch.
                foreach (var propertyName in propertyNameList)
                {
                    try
                    {
                        fieldValues.Add(propertyName, GetPropertyValue(propertyName, response));
                    }

                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Debug, "Cannot get field '{0}' of record '{1}'; it does not exist in index '{2}'", propertyName, recordId, indexName);
                        // A field absent from the stored document surfaces as a
                        // NullReferenceException and is recorded as an empty string, so one
                        // missing field does not fail the whole read.
                        fieldValues.Add(propertyName, string.Empty);
                    }
                }
                return fieldValues;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while reading fields of record '{1}' from index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        #endregion

        #region Index templates

        #region Properties

        protected override string DefaultTemplateName
        {
            get { return "popularity_template"; }
        }

        protected override string DefaultTemplatePattern
        {
            get { return "elderix_popularity*"; }
        }

        /// <summary>
        /// Reports to the base class that this index is not a rolling one.
        /// </summary>
        protected override bool IsRollingIndex
        {
            get { return false; }
        }

        protected override int PrimaryShardCountSetting
        {
            get { return PopularityPrimaryShardCount; }
        }

        protected override int ReplicaShardCountSetting
        {
            get { return PopularityReplicaShardCount; }
        }

        /// <summary>
        /// With two primary shards and one replica each, the index holds four shard copies in
        /// total: 2 × (1 + 1).
        /// </summary>
        internal const int PopularityPrimaryShardCount = 2;
        internal const int PopularityReplicaShardCount = 1;

        #endregion

        protected override PutIndexTemplateV2Descriptor GetTemplateDescriptor(PutIndexTemplateV2Descriptor td,
            int primaryShardCount, int replicaShardCount)
        {
            // Uses a composable (V2) template: the index patterns, the shard and replica counts
            // and the mapping are all set inside one template block.
            return td.IndexPatterns(TemplatePattern).Template(t => t
                .Settings(s => s.NumberOfShards(primaryShardCount).NumberOfReplicas(replicaShardCount))
                .Mappings(m => GetMappingDescriptor()));
        }

        protected override string GetPropertyValue(PopularityPropertyName propertyName, IGetResponse<PopularityRecord> response)
        {
            // A response without a source gives an empty string for every property, before the
            // cast below is attempted.
            if (response.Source == null)
            {
                return string.Empty;
            }
            // The cast to the concrete GetResponse is needed by GetSourcePropertyValue, and
            // PopularityRecord.GetProperty supplies the record property that matches the enum
            // value.
            return GetSourcePropertyValue(propertyName, (GetResponse<PopularityRecord>)response, PopularityRecord.GetProperty(propertyName));
        }

        private static PutMappingDescriptor<PopularityRecord> GetMappingDescriptor()
        {
            // AutoMap derives mappings from the record type first; the explicit Properties call
            // then redefines EmployeeName as text with a "raw" text sub-field that has Index set
            // to false.
            return new PutMappingDescriptor<PopularityRecord>()
                .AutoMap()
                .Properties(p => p
                    .Text(mf => mf
                        .Name(c => c.EmployeeName)
                    .Fields(fs => fs
                    .Text(s => s
                    .Name(t => t.EmployeeName.Suffix("raw"))
                    .Index(false)
                    )
                    )
                )
                    );

        }
        #endregion
    }
}
