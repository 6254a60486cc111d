/*
 * Reads selected fields of one case record from an Elasticsearch index through NEST, and supplies
 * the index mapping for case records. Each read method builds a GetRequest limited to the
 * requested fields, either through source filtering or stored fields. It runs the request through
 * the base-class ExecuteOperationWithShardCorruptionControl with the index name, turns a 404 into
 * MissingRecordException and other invalid responses into a plain Exception, then maps each
 * requested name to its value or values. A NullReferenceException while extracting one field is
 * logged at Verbose and replaced with an empty value. Every other failure is logged at Error and
 * rethrown unchanged.
 */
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
    /// Case-record client on top of the rolling-index base class, which supplies Client, IsMock,
    /// RecordType, Logger and the shard-corruption wrapper that every read here uses.
    /// </summary>
    internal class CaseIndexClient : RollingIndexClientBase<CaseRecord, CasePropertyName>, ICaseIndexClient
    {
        #region Constructors

        /// <summary>
        /// Production constructor over a lazily created client; like the next constructor it passes
        /// false as the second base argument.
        /// </summary>
        public CaseIndexClient(ILazyElasticClient lazyClient) : base(lazyClient, false)
        {
        }

        public CaseIndexClient(IDralelioElasticClient client) : base(client, false)
        {
        }

        /// <summary>
        /// Builds the client over a mock Elasticsearch client and passes true where the other
        /// constructors pass false; that flag is what makes IsMock pick the mock aliases below.
        /// </summary>
        internal CaseIndexClient() : base(Util.CreateMockElasticsearchClient(), true)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Template name and index pattern handed to the base class; the pattern applies the
        /// template to every index whose name starts with elderix_case_.
        /// </summary>
        protected override string DefaultTemplateName => "case_template";
        protected override string DefaultTemplatePattern => "elderix_case_*";

        /// <summary>
        /// Searches go through an alias rather than a concrete index, so reads span the rolled
        /// indices; a mock instance uses its own alias so it never touches the real one.
        /// </summary>
        public override string SearchAlias => IsMock ? CaseMockSearchAlias : CaseSearchAlias;

        public override string SearchAllAlias => IsMock ? CaseMockSearchAllAlias : CaseSearchAllAlias;

        /// <summary>
        /// Shard counts come from application settings, so changing them needs no code change but
        /// only affects indices created afterwards.
        /// </summary>
        protected override int PrimaryShardCountSetting => jaltaRen.MCC.Server.Common.Properties.Settings.Default.CasePrimaryShardCount;

        protected override int ReplicaShardCountSetting => jaltaRen.MCC.Server.Common.Properties.Settings.Default.CaseReplicaShardCount;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns one string per requested top-level case property. Values come from the filtered
        /// _source through GetPropertyValue. A field that cannot be read yields an empty string
        /// rather than a missing key. A duplicate name in propertyNames makes Dictionary.Add throw
        /// ArgumentException, which the outer catch logs and rethrows.
        /// </summary>
        public override System.Collections.Generic.Dictionary<CasePropertyName, string> ReadRecord(string recordId, string indexName, IEnumerable<CasePropertyName> propertyNames)
        {
            try
            {
                // Materialised once because the names are enumerated twice, for the source filter
                // and for the result loop; a lazy sequence would otherwise run twice.
                var casePropertyNames = propertyNames as IList<CasePropertyName> ?? propertyNames.ToList();

                // Source filtering uses the lower-case form of each property name, so only those
                // fields come back in _source.
                var request = new GetRequest(indexName, recordId)
                {
                    SourceIncludes = casePropertyNames.Select(p => p.ToLowerCaseString()).ToArray()
                };

                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<CaseRecord>(request), indexName);

                // Found is tested before IsValid, so a 404, which NEST reports as not valid,
                // surfaces as MissingRecordException rather than as a generic exception; other
                // failures, which also report Found as false, take the generic path.
                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $@"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    // When the response carries no ServerError, the message falls back to "Unknown
                    // error".
                    throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }

                var result = new Dictionary<CasePropertyName, string>();

                foreach (var s in casePropertyNames)
                {
                    try
                    {
                        // Per-field try, so one unreadable field does not abort the whole read.
                        result.Add(s, GetPropertyValue(s, response));
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Verbose, @"Cannot get field '{0}' of record '{1}'; it does not exist in index '{2}'",
                            s, recordId, indexName);
                        // An empty string keeps a key for every requested name, so callers can
                        // index the result without checking for the key first.
                        result.Add(s, string.Empty);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Logs every failure, including MissingRecordException, and rethrows with throw;
                // so the original exception type and stack trace reach the caller.
                Logger.Log(this, Level.Error, @"Exception occured '{0}' while reading fields of record '{1}' from index '{2}'",
                    ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Returns all values of each requested nested note field, one list per name. It reads
        /// stored fields rather than _source, so only fields mapped with store can return anything.
        /// </summary>
        public Dictionary<NestedNotePropertyName, IEnumerable<string>> GetNoteFields(string recordId, IEnumerable<NestedNotePropertyName> nestedNotePropertyNames, string indexName)
        {
            var notePropertyNames = nestedNotePropertyNames as IList<NestedNotePropertyName> ?? nestedNotePropertyNames.ToList();

            // RecordType is appended to the stored field list so it is fetched along with the note
            // fields. The request is built outside the try, so a null name sequence throws here
            // without the Error log.
            var request = new GetRequest(indexName, recordId)
            {
                StoredFields = notePropertyNames.Select(p => p.ToLowerCaseString()).Append(RecordType).ToArray()
            };

            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<CaseRecord>(request), indexName);

                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $@"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }

                var result = new Dictionary<NestedNotePropertyName, IEnumerable<string>>();

                foreach (var s in notePropertyNames)
                {
                    try
                    {
                        // A response with no Fields at all, for example when none of the requested
                        // fields is stored for this record, gives an empty list for every name
                        // instead of an exception.
                        result.Add(s, response.Fields == null ? new List<string>() : response.GetNestedNotePropertyValues(s));
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Verbose, @"Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'",
                            s.ToLowerCaseString(), recordId, indexName);
                        result.Add(s, new List<string>());
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, @"Exception occured '{0}' while getting record '{1}' from index '{2}'",
                    ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Same flow as GetNoteFields, applied to the nested user-note fields and their extension
        /// reader.
        /// </summary>
        public Dictionary<NestedUserNotePropertyName, IEnumerable<string>> GetUserNoteFields(string recordId, IEnumerable<NestedUserNotePropertyName> nestedUserNotePropertyNames, string indexName)
        {
            var userNotePropertyNames = nestedUserNotePropertyNames as IList<NestedUserNotePropertyName> ?? nestedUserNotePropertyNames.ToList();

            var request = new GetRequest(indexName, recordId)
            {
                StoredFields = userNotePropertyNames.Select(p => p.ToLowerCaseString()).Append(RecordType).ToArray()
            };

            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<CaseRecord>(request), indexName);

                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $@"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }

                var result = new Dictionary<NestedUserNotePropertyName, IEnumerable<string>>();

                foreach (var s in userNotePropertyNames)
                {
                    try
                    {
                        // No Fields in the response means an empty list per name; otherwise the
                        // values come from the user-note extension reader.
                        result.Add(s, response.Fields == null ? new List<string>() : response.GetNestedUserNotePropertyValues(s));
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Verbose, @"Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'",
                            s.ToLowerCaseString(), recordId, indexName);
                        // The empty list keeps the key present, so the caller sees the name with
                        // no values.
                        result.Add(s, new List<string>());
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, @"Exception occured '{0}' while getting record '{1}' from index '{2}'",
                    ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Returns every media type value stored in the record's nested media types. A record
        /// without that field gives an empty list, while a missing record throws
        /// MissingRecordException.
        /// </summary>
        public IEnumerable<string> GetMediaTypes(string recordId, string indexName)
        {
            // Asks only for the media type stored field plus RecordType, the same stored-field
            // approach as the note readers.
            var request = new GetRequest(indexName, recordId)
            { StoredFields = new[] { NestedMediaTypePropertyName.MediaTypes_MediaType.ToLowerCaseString(), RecordType } };

            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<CaseRecord>(request), indexName);

                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $@"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }

                try
                {
                    // ToList runs the extraction inside this inner try, so a
                    // NullReferenceException raised while reading the values, even if they are
                    // produced lazily, lands in the catch below and not in the outer Error path.
                    return response.Fields != null ? response.GetNestedMediaTypePropertyValues(NestedMediaTypePropertyName.MediaTypes_MediaType).ToList() : new List<string>();
                }
                catch (NullReferenceException)
                {
                    Logger.Log(this, Level.Verbose, @"Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'",
                        NestedMediaTypePropertyName.MediaTypes_MediaType.ToLowerCaseString(), recordId, indexName);
                    // An unreadable field is reported at Verbose only and treated as no media
                    // types.
                    return new List<string>();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, @"Exception occured '{0}' while getting record '{1}' from index '{2}'",
                    ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Reads the nested queue objects from the filtered _source and collects, per requested
        /// name, the value of that property from each queue. Only names whose IsString or IsGuid is
        /// true get an entry; any other name is left out of the result without a log.
        /// </summary>
        public Dictionary<NestedQueuePropertyName, IEnumerable<string>> GetQueueFields(string recordId, IEnumerable<NestedQueuePropertyName> nestedQueuePropertyNames, string indexName)
        {
            var queuePropertyNames = nestedQueuePropertyNames as IList<NestedQueuePropertyName> ?? nestedQueuePropertyNames.ToList();

            var request = new GetRequest(indexName, recordId)
            {
                SourceIncludes = queuePropertyNames.Select(p => p.ToLowerCaseString()).ToArray()
            };

            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<CaseRecord>(request), indexName);

                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $@"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }

                var result = new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();

                foreach (var s in queuePropertyNames)
                {
                    try
                    {
                        // This type check decides whether a key appears at all, so callers must
                        // not assume one entry per requested name.
                        if (s.IsString() || s.IsGuid())
                        {
                            var nestedQueuePropertyValuesList = new List<string>();

                            if (response.Source != null && response.Source.Queues != null)
                            {
                                foreach (var nestedQueueRecord in response.Source.Queues)
                                {
                                    // The property is found by reflection on the queue object,
                                    // under the name left after RemovePrefix strips the nested
                                    // prefix from the enum name.
                                    object propertyValue = TypeUtil.GetPropertyValue(nestedQueueRecord, s.RemovePrefix());

                                    // Null values are skipped, so the list can be shorter than the
                                    // number of queues; with two queues where one lacks the value,
                                    // the list holds one string.
                                    if (propertyValue != null)
                                    {
                                        nestedQueuePropertyValuesList.Add(propertyValue.ToString());
                                    }
                                }
                            }

                            // Added even when Source or Queues is null, in which case the list is
                            // empty.
                            result.Add(s, nestedQueuePropertyValuesList);
                        }
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Verbose, @"Cannot get field '{0}' of record '{1}'; it does not exist in index '{2}'",
                            s, recordId, indexName);
                        result.Add(s, new List<string>());
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, @"Exception occured '{0}' while getting record '{1}' from index '{2}'",
                    ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Same flow as GetQueueFields over the nested agents, with DateTime properties also
        /// accepted. Their values become text through ToString, so the format follows the current
        /// culture.
        /// </summary>
        public Dictionary<NestedAgentPropertyName, IEnumerable<string>> GetAgentFields(string recordId, IEnumerable<NestedAgentPropertyName> nestedAgentPropertyNames, string indexName)
        {
            var agentPropertyNames = nestedAgentPropertyNames as IList<NestedAgentPropertyName> ?? nestedAgentPropertyNames.ToList();

            var request = new GetRequest(indexName, recordId)
            {
                SourceIncludes = agentPropertyNames.Select(p => p.ToLowerCaseString()).ToArray()
            };

            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<CaseRecord>(request), indexName);

                if (!response.Found && response.ApiCall?.HttpStatusCode == 404)
                {
                    throw new MissingRecordException(recordId, $@"Record {recordId} not found in index {indexName}");
                }

                if (!response.IsValid)
                {
                    throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }

                var result = new Dictionary<NestedAgentPropertyName, IEnumerable<string>>();

                foreach (var s in agentPropertyNames)
                {
                    try
                    {
                        // Names of other types get no entry in the result, silently.
                        if (s.IsString() || s.IsGuid() || s.IsDateTime())
                        {
                            var nestedAgentPropertyValuesList = new List<string>();

                            if (response.Source != null && response.Source.Agents != null)
                            {
                                foreach (var nestedAgentRecord in response.Source.Agents)
                                {
                                    // Reflection lookup on each agent object under the
                                    // prefix-stripped name; a null result is skipped below.
                                    object propertyValue = TypeUtil.GetPropertyValue(nestedAgentRecord, s.RemovePrefix());

                                    if (propertyValue != null)
                                    {
                                        nestedAgentPropertyValuesList.Add(propertyValue.ToString());
                                    }
                                }
                            }

                            result.Add(s, nestedAgentPropertyValuesList);
                        }
                    }
                    catch (NullReferenceException)
                    {
                        Logger.Log(this, Level.Verbose, @"Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'",
                            s.ToLowerCaseString(), recordId, indexName);
                        result.Add(s, new List<string>());
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, @"Exception occured '{0}' while getting record '{1}' from index '{2}'",
                    ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Builds the put-mapping for case records. AutoMap infers most fields from the CaseRecord
        /// type, and the explicit calls then override chosen ones. LastQueueName and LastAgentName,
        /// and the Name and Email fields of several nested types, get a "raw" text sub-field with
        /// Index(false). Each nested collection is named through First() on its collection purely
        /// so NEST can infer the field path. IncludeInParent and IncludeInRoot copy the nested
        /// fields into the parent and root documents, so they can also be queried without nested
        /// queries.
        /// </summary>
        protected override PutMappingDescriptor<CaseRecord> GetMappingDescriptor()
        {
            // Define case mappings.
            var mappingDescriptor = new PutMappingDescriptor<CaseRecord>()

            .AutoMap() // certain properties are preconfigured via .AutoMap()

            .Properties(p => p // LastQueueName
                .Text(mf => mf
                    .Name(t => t.LastQueueName)
                    .Fields(fs => fs
                        .Text(s => s
                            .Name(t => t.LastQueueName.Suffix("raw")) //this is the field suffix.
                            .Index(false)))))

            .Properties(p => p // LastAgentName
                .Text(mf => mf
                    .Name(t => t.LastAgentName)
                    .Fields(fs => fs
                        .Text(s => s
                            .Name(t => t.LastAgentName.Suffix("raw")) //this is the field suffix.
                            .Index(false)))))

            // Nested Note
            .Properties(p => p
                .Nested<NestedNoteRecord>(no => no
                    .Name(c => c.Notes.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()))

            // Nested UserNote
            .Properties(p => p
                .Nested<NestedUserNoteRecord>(no => no
                    .Name(c => c.UserNotes.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()))

            // Nested Contact
            .Properties(p => p
                .Nested<NestedContactRecord>(no => no
                    .Name(c => c.Contacts.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()
                    .Properties(np => np
                        .Text(nps => nps
                            .Name(n => n.Name)
                            .Fields(ns => ns
                                .Text(s => s
                                    .Name(n => n.Name.Suffix("raw"))
                                    .Index(false)))))
                    .Properties(np => np
                        .Text(nps => nps
                            .Name(n => n.Email)
                            .Fields(ns => ns
                                .Text(s => s
                                    .Name(n => n.Email.Suffix("raw"))
                                    .Index(false)))))))

            // Nested Queues
            .Properties(p => p
                .Nested<NestedQueueRecord>(no => no
                    .Name(c => c.Queues.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()
                    .Properties(np => np
                        .Text(nps => nps
                            .Name(n => n.Name)
                            .Fields(ns => ns
                                .Text(s => s
                                    .Name(n => n.Name.Suffix("raw"))
                                    .Index(false)))))))

            // Nested Agents
            .Properties(p => p
                .Nested<NestedAgentRecord>(no => no
                    .Name(c => c.Agents.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()
                    .Properties(np => np
                        .Text(nps => nps
                            .Name(n => n.Name)
                            .Fields(ns => ns
                                .Text(s => s
                                    .Name(n => n.Name.Suffix("raw"))
                                    .Index(false)))))))

            // Nested Directory
            .Properties(p => p
                .Nested<NestedDirectoryRecord>(no => no
                    .Name(c => c.Directory.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()
                    .Properties(np => np
                        .Text(nps => nps
                            .Name(n => n.Name)
                            .Fields(ns => ns
                                .Text(s => s
                                    .Name(n => n.Name.Suffix("raw"))
                                    .Index(false)))))
                        .Properties(np => np
                        .Text(nps => nps
                            .Name(n => n.Email)
                            .Fields(ns => ns
                                .Text(s => s
                                    .Name(n => n.Email.Suffix("raw"))
                                    .Index(false)))))))

            // Nested MediaTypes
            .Properties(p => p
                .Nested<NestedMediaTypeRecord>(no => no
                    .Name(c => c.MediaTypes.First())
                    .IncludeInParent()
                    .IncludeInRoot()
                    .AutoMap()));

            // Manually add the case insensitive sorts.
            RawSortProperties.CaseExpressionFuncProperties.ForEach(func =>
            {
                // For each sort entry, Item1 names a text field and Item2 the sub-field analysed
                // with the case-insensitive sort analyzer. Fielddata is switched on because
                // Elasticsearch refuses to sort or aggregate on text fields without it, and
                // Store(true) keeps the value retrievable as a stored field. A "lower_case_sort"
                // sub-field is added too; its name comes from the Subject suffix expression for
                // every entry.
                mappingDescriptor.Properties(p => p
                    .Text(mf => mf
                        .Name(func.Item1)
                        .Fielddata() //required by all aggregations
                        .Store(true)
                        .Fields(fs => fs
                            .Text(s => s
                                .Name(n => n.Subject.Suffix("lower_case_sort"))
                                .Fielddata()) //required by all aggregations
                            .Text(s => s
                                .Name(func.Item2) //this is the special field suffix.
                                .Fielddata()
                                .Analyzer(RawSortProperties.CaseInsentiveSort)))));
            });

            // The descriptor is returned unsent; the base class decides when and where the mapping
            // is applied.
            return mappingDescriptor;
        }

        /// <summary>
        /// Gives one case property as a string for ReadRecord. A response without _source, such as
        /// when the filter matched no fields, yields an empty string. Otherwise the base-class
        /// GetSourcePropertyValue reads the property described by CaseRecord.GetProperty. The cast
        /// needs the concrete NEST GetResponse type; any other IGetResponse implementation throws
        /// InvalidCastException, which ReadRecord does not catch per field, so it goes to the outer
        /// Error path.
        /// </summary>
        protected override string GetPropertyValue(CasePropertyName propertyName, IGetResponse<CaseRecord> response)
        {
            // Sanity check.
            if (response.Source == null)
            {
                return string.Empty;
            }

            return GetSourcePropertyValue(propertyName, (GetResponse<CaseRecord>)response, CaseRecord.GetProperty(propertyName));
        }

        #endregion Methods
    }
}
