/*
 * Reads chosen fields of one contact record from an Elasticsearch index, and supplies the template
 * name, pattern, shard counts and field mappings that the inherited index client uses for contact
 * indices. ReadRecord builds a get request limited to the requested fields and runs it through the
 * base class's shard-corruption wrapper. It turns a 404 into MissingRecordException and any other
 * invalid reply into a generic exception. It then returns one dictionary entry per requested
 * property. The template members are overrides of the base class, and the contact index is
 * declared non-rolling.
 */
using Nest;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    using Common.Elasticsearch.Extensions;
    using Common.Elasticsearch.Models;
    using Common.Elasticsearch.Models.IndexRecord;
    using Common.Models;
    using Framework.Common.Logging;

    internal class ContactIndexClient : IndexClientBase<ContactRecord, ContactPropertyName>, IContactIndexClient
    {
        internal const int ContactPrimaryShardCount = 5;

        internal const int ContactReplicaShardCount = 1;

        public ContactIndexClient(ILazyElasticClient lazyClient) : base(lazyClient, false)
        {
        }

        public ContactIndexClient(IDralelioElasticClient client) : base(client, false)
        {
        }
        
        /// <summary>
        /// Passes a mock client and true to the base constructor, while the two public constructors
        /// pass a real client and false.
        /// </summary>
        internal ContactIndexClient() : base(Util.CreateMockElasticsearchClient(), true)
        {
        }

        public override Dictionary<ContactPropertyName, string> ReadRecord(string recordId, string indexName, IEnumerable<ContactPropertyName> propertyNames)
        {
            try
            {
                // Reuses the list when the caller already passed one, so the sequence is
                // enumerated only once even though it is used twice: for SourceIncludes and for
                // the output loop.
                var properties = propertyNames as IList<ContactPropertyName> ?? propertyNames.ToList();
                // SourceIncludes narrows the returned _source to the requested fields, named by
                // their lower-cased form.
                var request = new GetRequest(indexName, recordId)
                {
                    SourceIncludes = properties.Select(p => p.ToLowerCaseString()).ToArray()
                };

                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<ContactRecord>(request), indexName);

                // A missing record (a 404 reply) is reported as MissingRecordException, so callers
                // can tell "not found" from other failures.
                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $"Record {recordId} not found in index {indexName}");
                }
                
                // This check comes after the 404 test, so a missing record raises
                // MissingRecordException rather than this generic exception, whose message is the
                // server error text when there is one.
                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
                }

                var output = new Dictionary<ContactPropertyName, string>();
                // A property listed twice makes Dictionary.Add throw ArgumentException, which the
                // outer catch logs and rethrows.
                foreach (var property in properties)
                {
                    try
                    {
                        output.Add(property, GetPropertyValue(property, response));
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Framework.Common.Logging.Level.DEBUG, "Cannot get field '{0}' of record '{1}'; it does not exist in index '{2}'", property, recordId, indexName);
                        // The field is treated as absent, so it maps to an empty string and the
                        // remaining fields are still read.
                        output.Add(property, string.Empty);
                    }
                }
                return output;
            }
            catch (Exception e)
            {
                Logger.Log(this, Framework.Common.Logging.Level.ERROR, "Exception occured '{0}' while reading fields of record '{1}' from index '{2}'", e.Message, recordId, indexName);
                // Every failure, MissingRecordException included, is logged at error level and
                // rethrown with its original stack trace.
                throw;
            }
        }

        protected override string DefaultTemplateName
        {
            get { return "contact_template"; }
        }

        protected override string DefaultTemplatePattern
        {
            get { return "elderix_contact*"; }
        }
        
        protected override bool IsRollingIndex
        {
            get { return false; }
        }
        
        protected override int PrimaryShardCountSetting
        {
            get { return ContactPrimaryShardCount; }
        }
        
        protected override int ReplicaShardCountSetting
        {
            get { return ContactReplicaShardCount; }
        }

        protected override PutIndexTemplateV2Descriptor GetTemplateDescriptor(PutIndexTemplateV2Descriptor td, int primaryShardCount, int replicaShardCount)
        {
            // The template uses the shard counts passed in, not the constants above directly.
            return td.IndexPatterns(TemplatePattern)
                    .Template(t => t
                      .Settings(s => s
                          .NumberOfReplicas(replicaShardCount)
                          .NumberOfShards(primaryShardCount))
                      .Mappings(ma => GetMappingDescriptor())
                    );
        }

        protected override string GetPropertyValue(ContactPropertyName propertyName, IGetResponse<ContactRecord> response)
        {
            // With no source returned, every requested field reads as an empty string.
            if (response.Source == null)
            {
                return string.Empty;
            }

            // The cast requires the response to be the concrete GetResponse type.
            return GetSourcePropertyValue(
                propertyName,
                (GetResponse<ContactRecord>)response,
                ContactRecord.GetProperty(propertyName));
        }

        /// <summary>
        /// Auto-maps ContactRecord, then remaps Name as text with fielddata plus a "raw" keyword
        /// subfield, and maps Custom as an object keyed by ImplicitlyLowerCasedKey.
        /// </summary>
        private static PutMappingDescriptor<ContactRecord> GetMappingDescriptor()
        {
            return new PutMappingDescriptor<ContactRecord>()
                .AutoMap(null, 0)
                .Properties(p => p
                    .Text(mf => mf
                        .Name(c => c.Name).Fielddata()
                        .Fields(fs => fs
                            .Keyword(s => s
                                .Name(t => t.Name.Suffix("raw"))
                ))))
                .Properties(p => p
                    .Object<IDictionary<ImplicitlyLowerCasedKey, object>>(o => o
                        .Name(x => x.Custom)
                    )
                );
        }
    }
}
