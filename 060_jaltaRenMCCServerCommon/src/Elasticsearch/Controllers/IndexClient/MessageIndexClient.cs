/*
 * Reads selected stored attachment fields of one message record, appends chat or SMS transcript
 * text to a message record through a scripted upsert, and builds the index mapping for message
 * records. Each Elasticsearch call goes through the base class's
 * ExecuteOperationWithShardCorruptionControl together with the target index name. The
 * parameterless constructor passes true to the base for mock mode, which switches the template
 * pattern and both aliases to their mock forms. The upsert wraps its request in an action that an
 * outer loop reruns when the failure message mentions a version conflict.
 */
using Elasticsearch.Net;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Util = jaltaRen.MCC.Server.Common.Util;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    /// <summary>
    /// Message-specific index client: supplies the message template name, pattern, aliases and
    /// shard settings to the shared media base, and adds attachment reads and chat/SMS upserts.
    /// </summary>
    internal class MessageIndexClient : MediaIndexClientBase<MsgRecord, PropertyName>, IMessageIndexClient
    {
        public MessageIndexClient(ILazyElasticClient lazyClient) : base(lazyClient, false)
        {
        }
        public MessageIndexClient(IDralelioElasticClient client) : base(client, false)
        {
        }
        /// <summary>
        /// Mock instance over a mock client; the true flag is what makes IsMock select the mock
        /// pattern and aliases.
        /// </summary>
        internal MessageIndexClient() : base(Util.CreateMockElasticsearchClient(), true)
        {
        }

        protected override string DefaultTemplateName => "message_template";
        protected override string DefaultTemplatePattern => "message_*";
        /// <summary>
        /// In mock mode the prefix goes at the front, so "message_*" becomes MockIndexPrefix
        /// followed by "message_*".
        /// </summary>
        protected override string TemplatePattern => IsMock ? DefaultTemplatePattern.Insert(0, MockIndexPrefix) : DefaultTemplatePattern;
        public override string SearchAlias => IsMock ? MsgMockSearchAlias : MsgSearchAlias;
        public override string SearchAllAlias => IsMock ? MsgMockSearchAllAlias : MsgSearchAllAlias;
        protected override int PrimaryShardCountSetting => Properties.Settings.Default.MsgPrimaryShardCount;
        protected override int ReplicaShardCountSetting => Properties.Settings.Default.MsgReplicaShardCount;

        public Dictionary<AttachmentPropertyName, IEnumerable<string>> GetAttachmentFields(string recordId, IEnumerable<AttachmentPropertyName> attachmentPropertyNames, string indexName)
        {
            // Reuses the sequence as a list when it already is one, so it is enumerated once for
            // the request and again for the result loop without being re-evaluated.
            var savedAttachmentPropertyNames = attachmentPropertyNames as IList<AttachmentPropertyName> ?? attachmentPropertyNames.ToList();
            // Requests only the stored fields named by the lower-cased attachment property names,
            // not the whole source.
            var request = new GetRequest(indexName, recordId)
            {
                StoredFields = savedAttachmentPropertyNames.Select(p => p.ToLowerCaseString()).ToArray()
            };

            try
            {
                var response = ExecuteOperationWithShardCorruptionControl(() => Client.Get<MsgRecord>(request), indexName);
                // Checked before validity so that a missing record (a 404 reply) surfaces as
                // MissingRecordException, which the caller can tell apart from other failures.
                if (!response.Found && response.ApiCall?.HttpStatusCode == 404) throw new MissingRecordException(recordId, $"Record {recordId} not found in index {indexName}");
                // Any other failed reply becomes a plain exception carrying the server error text,
                // which the general catch logs and rethrows.
                if (!response.IsValid) throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");

                var result = new Dictionary<AttachmentPropertyName, IEnumerable<string>>();
                foreach (var propName in savedAttachmentPropertyNames)
                    try
                    {
                        // Every requested property gets an entry; when the reply has no fields at
                        // all, each one maps to an empty list.
                        result.Add(propName, response.Fields == null ? new List<string>() : response.GetNestedAttachmentPropertyValues(propName));
                    }
                    catch (NullReferenceException)
                    {
                        // A nested field absent from this record surfaces here as a null
                        // reference; it is logged at debug level only and treated as empty.
                        Logger.Log(this, Level.Debug, "Cannot get nested field '{0}' of record '{1}'; it does not exist in index '{2}'", propName.ToLowerCaseString(), recordId, indexName);
                        result.Add(propName, new List<string>());
                    }
                return result;
            }
            catch (MissingRecordException)
            {
                // Rethrown before the general handler so a missing record is not logged as an
                // error.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured '{0}' while getting record '{1}' from index '{2}'", ex.Message, recordId, indexName);
                throw;
            }
        }

        /// <summary>
        /// Appends one transcript chunk to the record's HTML body and plain-text body, and to its
        /// customer text when isCustomerText is set, creating the record if it does not exist.
        /// </summary>
        public void UpsertChatSmsMessage(string recordId, string messageTranscript, string messageContent, string indexName, bool isCustomerText)
        {
            // Kept as an action so the retry loop below can rerun the whole request, including
            // fresh timestamps.
            var job = new Action(() =>
            {
                try
                {
                    // Each appended chunk ends with a line break in HTML and a trailing space in
                    // plain text, so consecutive chunks stay separated.
                    var bodyHtml = $"{Util.ParseNewlinesToHTML(messageTranscript)} <br />";
                    var bodyText = $"{jaltaRen.Storage.Common.Models.MailItem.GetPlainTextFromHtml(messageTranscript)} ";
                    // An empty string means no customer text; the script tests for exactly this
                    // value.
                    var customerText = isCustomerText ? $"{messageContent}\n" : string.Empty;
                    // When body and bodytext both exist, the new text is appended and customertext
                    // is appended or created; otherwise the fields are overwritten. Customer text
                    // is only touched when the parameter is non-empty.
                    var script = "if(ctx._source.containsKey(\"body\") && ctx._source.containsKey(\"bodytext\")) { ctx._source.body += params.body; ctx._source.bodytext += params.bodytext; ctx._source.datemodified = params.datemodified;  if(params.customertext != \"\")   { if(ctx._source.containsKey(\"customertext\"))     { ctx._source.customertext += params.customertext; }     else     { ctx._source.customertext = params.customertext; }  }} else { ctx._source.body = params.body; ctx._source.bodytext = params.bodytext; ctx._source.datemodified = params.datemodified;   if(params.customertext != \"\") { ctx._source.customertext = params.customertext; }}";

                    // RetryOnConflict(10) lets the server retry the script itself; the Upsert
                    // document is stored as-is when the record is missing, with CustomerText null
                    // so the field is left out.
                    var response = ExecuteOperationWithShardCorruptionControl(() =>
                        Client.Update<MsgRecord>(recordId, u => u
                            .Index(indexName)
                            .RetryOnConflict(10)
                            .Script(s => s
                                .Source(script)
                                .Params(p => p
                                    .Add("body", bodyHtml)
                                    .Add("bodytext", bodyText)
                                    .Add("customertext", customerText)
                                    .Add("datemodified", DateTime.UtcNow)
                                )
                            )
                            .Upsert(new MsgRecord(recordId)
                            {
                                Body = bodyHtml,
                                BodyText = bodyText,
                                CustomerText = customerText == string.Empty ? null : customerText,
                                DateCreated = DateTime.UtcNow,
                                DateModified = DateTime.UtcNow
                            })
                        ), indexName);

                    // Only a valid reply counts as success; otherwise the server error text
                    // becomes the exception message that the retry loop inspects.
                    if (response.IsValid)
                        Logger.Log(this, Level.Info, "Successfully upserted body of chat/SMS record '{0}' in index '{1}'", recordId, indexName);
                    else
                        throw new Exception(response.ServerError?.Error.ToString() ?? "Unknown error");
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Exception occured while upserting body of chat/SMS record '{0}' in index '{1}', Exception: {2}", recordId, indexName, ex.Message);
                    throw;
                }
            });

            // Allows up to 5 retries after the first attempt, so 6 attempts in all, with 100 ms
            // between them.
            var retry = false;
            var retryCount = 0;
            do
            {
                try
                {
                    job();
                    retry = false;
                }
                catch (Exception ex)
                {
                    // Case-insensitive match on the message; for example, a third conflict in a
                    // row gives retryCount 3, which is below 5, so the job runs again.
                    if (ex.Message.ToLower().Contains("version conflict") && retryCount < 5)
                    {
                        retry = true;
                        retryCount++;

                        Logger.Log(this, Level.Warning, "Retrying upserting body of chat/SMS record '{0}' in index '{1}' due to version conflict exception. Retry attempt {2} of {3}", recordId, indexName, retryCount, 5);
                        Thread.Sleep(100);
                    }
                    else
                    {
                        // retryCount here is the number of retries already made, so a non-conflict
                        // error on the first attempt reports 0.
                        Logger.Log(this, Level.Error, "Failed to upsert body of chat/SMS record '{0}' in index '{1}' after {2} retries", recordId, indexName, retryCount);
                        throw;
                    }
                }
            }
            while (retry);
        }


        protected override string GetPropertyValue(PropertyName propertyName, IGetResponse<MsgRecord> response)
        {
            // Casts to the concrete response type and passes the record property that
            // MsgRecord.GetProperty maps to the requested name.
            return GetPropertyValue(propertyName, (GetResponse<MsgRecord>)response, MsgRecord.GetProperty(propertyName));
        }

        protected override PutMappingDescriptor<MsgRecord> GetMappingDescriptor()
        {
            // Starts from the automapped record, then maps attachments, contacts and directory
            // entries as nested objects that are also copied into the parent and root documents;
            // contact and directory names and emails get a "raw" subfield that is not indexed.
            var desc = new PutMappingDescriptor<MsgRecord>()
                .AutoMap()
                .Properties(p => p
                    .Nested<NestedAttachmentRecord>(no => no
                        .Name(m => m.Attachments.First())
                        .IncludeInParent()
                        .IncludeInRoot()
                        .AutoMap()
                    )
                )
                .Properties(p => p
                    .Nested<NestedContactRecord>(no => no
                        .Name(x => x.Contacts.First())
                        .IncludeInParent()
                        .IncludeInRoot()
                        .AutoMap()
                        .Properties(np => np.Text(nps => nps.Name(n => n.Name)
                            .Fields(ns => ns.Text(s => s.Name(n => n.Name.Suffix("raw")).Index(false))))
                        .Text(nps => nps.Name(n => n.Email)
                            .Fields(ns => ns.Text(s => s.Name(n => n.Email.Suffix("raw")).Index(false))))
                        )
                    )
                )
                .Properties(p => p
                    .Nested<NestedDirectoryRecord>(no => no
                        .Name(x => x.Directory.First())
                        .IncludeInParent()
                        .IncludeInRoot()
                        .AutoMap()
                        .Properties(np => np.Text(nps => nps.Name(n => n.Name)
                            .Fields(ns => ns.Text(s => s.Name(n => n.Name.Suffix("raw")).Index(false))))
                        .Text(nps => nps.Name(n => n.Email)
                            .Fields(ns => ns.Text(s => s.Name(n => n.Email.Suffix("raw")).Index(false))))
                        )
                    )
                )
                .Properties(p => p.Object<Dictionary<ImplicitlyLowerCasedKey, object>>(o => o.Name(x => x.Variables)));

            // Each entry adds a stored text field with fielddata, named by Item1, plus two
            // fielddata subfields: one whose name comes from Subject with the "lower_case_sort"
            // suffix, and one named by Item2 that uses the case-insensitive sort analyzer.
            RawSortProperties.MessageExpressionFuncProperties.ForEach(func =>
            {
                desc.Properties(p => p
                    .Text(mf => mf
                        .Name(func.Item1)
                        .Fielddata()
                        .Store()
                        .Fields(fs => fs
                            .Text(s => s.Name(n => n.Subject.Suffix("lower_case_sort")).Fielddata())
                            .Text(s => s.Name(func.Item2).Fielddata().Analyzer(RawSortProperties.CaseInsentiveSort))
                        )
                    )
                );
            });

            // The descriptor is returned unsent; the base class decides when to apply it.
            return desc;
        }
    }
}
