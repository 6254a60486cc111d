/*
 * Configures the Elasticsearch index for voice records on top of a shared media index base class.
 * It supplies the template name and pattern, the search aliases, and the primary shard and replica
 * counts read from application settings. It also builds the field mapping for VoiceRecord. The
 * alias getters return the mock alias names whenever IsMock is set. Property lookups on fetched
 * documents go to the base class, together with the property resolved by VoiceRecord.GetProperty.
 */
using System.Collections.Generic;
using System.Linq;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    internal class VoiceIndexClient : MediaIndexClientBase<VoiceRecord, VoicePropertyName>, IVoiceIndexClient
    {
        public VoiceIndexClient(ILazyElasticClient lazyClient)
            : base(lazyClient, false)
        {
        }

        public VoiceIndexClient(IDralelioElasticClient client)
            : base(client, false)
        {
        }

        /// <summary>
        /// Builds its client with Util.CreateMockElasticsearchClient and passes true to the base,
        /// where the other two constructors pass false.
        /// </summary>
        internal VoiceIndexClient()
            : base(Util.CreateMockElasticsearchClient(), true)
        {
        }

        protected override string DefaultTemplateName
        {
            get { return "voice_template"; }
        }

        protected override string DefaultTemplatePattern
        {
            // Index templates apply to any index whose name matches this wildcard pattern.
            get { return "elderix_voice_*"; }
        }

        public override string SearchAlias
        {
            // Mock instances read and write through separate aliases, so their data stays apart
            // from the regular voice aliases.
            get { return IsMock ? VoiceMockSearchAlias : VoiceSearchAlias; }
        }
            
        public override string SearchAllAlias 
        {
            get { return IsMock ? VoiceMockSearchAllAlias : VoiceSearchAllAlias; }
        }

        protected override int PrimaryShardCountSetting
        {
            get { return Settings.Default.VoicePrimaryShardCount; }
        }

        protected override int ReplicaShardCountSetting
        {
            get { return Settings.Default.VoiceReplicaShardCount; }
        }

        protected override PutMappingDescriptor<VoiceRecord> GetMappingDescriptor()
        {
            // AutoMap first infers fields from VoiceRecord, and the explicit Properties calls then
            // override those entries. Variables is mapped as an object keyed by
            // ImplicitlyLowerCasedKey. Contacts and Directory are nested types that are also
            // copied into the parent and root documents, so plain queries can match their fields
            // too. Name and Email each get an unindexed "raw" subfield.
            var putMappingDescriptor = new PutMappingDescriptor<VoiceRecord>().AutoMap()
                                      .Properties(p => p
                                          .Object<Dictionary<ImplicitlyLowerCasedKey, object>>(
                                              o => o.Name(v => v.Variables)))
                                      .Properties(p => p
                                          .Nested<NestedContactRecord>(no => no.Name(v => v.Contacts.First())
                                              .IncludeInParent(true).IncludeInRoot(true)
                                              .AutoMap()
                                              .Properties(np => np
                                                  .Text(s => s.Name(n => n.Name).Fields(
                                                      ns => ns.Text(e => e.Name("raw").Index(false)))))
                                              .Properties(np => np
                                                  .Text(s => s.Name(n => n.Email).Fields(
                                                      ns => ns.Text(e => e.Name("raw").Index(false)))))))
                                      .Properties(p => p
                                          .Nested<NestedDirectoryRecord>(no => no.Name(v => v.Directory.First())
                                              .IncludeInParent(true).IncludeInRoot(true)
                                              .AutoMap()
                                              .Properties(np => np
                                                  .Text(s => s.Name(n => n.Name).Fields(
                                                      ns => ns.Text(e => e.Name("raw").Index(false)))))
                                              .Properties(np => np
                                                  .Text(s => s.Name(n => n.Email).Fields(
                                                      ns => ns.Text(e => e.Name("raw").Index(false)))))));

            // Each tuple adds a stored text field named by Item1, with fielddata enabled so it can
            // be sorted. It also adds an Item2 subfield using the case-insensitive sort analyzer
            // and an unindexed Item3 subfield.
            RawSortProperties.VoiceExpressionFuncProperties.ForEach(func =>
            {
                putMappingDescriptor.Properties(p => p.Text(mf => mf
                    .Name(func.Item1)
                    .Store().Fielddata()
                    .Fields(fs => fs.Text(s => s.Name(n => n.Subject.Suffix("lower_case_sort")).Fielddata())
                        .Text(s => s.Name(func.Item3).Index(false))
                        .Text(s => s.Name(func.Item2).Fielddata().Analyzer(RawSortProperties.CaseInsentiveSort)))));
            });

            return putMappingDescriptor;
        }

        protected override string GetPropertyValue(VoicePropertyName propertyName, IGetResponse<VoiceRecord> response)
        {
            // The cast to GetResponse throws InvalidCastException if the response is some other
            // IGetResponse implementation.
            return GetPropertyValue(propertyName, (GetResponse<VoiceRecord>)response, VoiceRecord.GetProperty(propertyName));
        }
    }
}
