/*
 * Links contacts found for a call to its voice conversation and case records in the search
 * indexes, pushes ACD conversation updates to clients per agent, and buffers events and deferred
 * index operations. IndexTransferee turns a transfer target's phone number into a directory entry,
 * an existing contact or a newly created contact, and hands the result to
 * AppendNewContactToConversationAndCase. That method appends the entry to the nested lists of the
 * conversation and of its case. If the conversation is not yet in the voice index, it asks the
 * voice service to index the call and case instead. The nested EventProcessor guards its action
 * map and event buffer with one lock and its queue of index operations with another. It stores
 * each operation as a common delegate plus its data, so different record types share one queue.
 */
using LightDirectoryEntryModel = Elderix.Routing.Common.Elasticsearch.LightDirectoryEntryModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Speech.Synthesis;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.CallRecording.MIR;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Storage.Common.Models;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using Magnum.Extensions;
using Collections.Pooled;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Framework.Common.Net;
using Elderix.RenvoVik.Models;

namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        /// <summary>
        /// Fixed one-second span; being static, it is shared by every StatisticsService instance.
        /// </summary>
        private static readonly TimeSpan mBufferTime = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Adds one contact or one directory entry to the nested lists of both the voice
        /// conversation and its case. When both arguments are given, only the contact is used. When
        /// both are null and the conversation exists, nothing is written. Each list is read,
        /// extended and written back whole, so the update replaces the stored list. An entry whose
        /// Id is already in a list is skipped, so repeated calls for the same contact leave both
        /// records unchanged.
        /// </summary>
        private void AppendNewContactToConversationAndCase(string conversationId, IEntity entity, ElasticsearchContact elasticsearchContact, DirectoryEntryModel directoryEntryModel)
        {
            // Only the case link and the timestamp are needed from the conversation; the timestamp
            // is passed on to the contact reads below.
            List<VoicePropertyName> lVoicePropertyNames = new List<VoicePropertyName>() { VoicePropertyName.Case, VoicePropertyName.Timestamp };
            Dictionary<VoicePropertyName, string> lConversationProperties;
            DateTime lTimestamp;
            // Peek reports whether the conversation is already in the voice index, looking back at
            // most the configured number of months. A false result sends control to the outbound
            // indexing path in the else branch.
            if (mVoiceIndexController.Peek(
                    conversationId, lVoicePropertyNames, out lConversationProperties, null, true, Elderix.RenvoVik.Properties.Settings.Default.ActiveVoiceCallMaxMonthsToLookbackOnPeek))
            {
                string lCaseId = lConversationProperties[VoicePropertyName.Case];
                // Without a case ID the case record can't be updated, so the whole append is
                // abandoned, including the conversation side.
                if (lCaseId.IsNullOrEmpty())
                {
                    Logger.Log(Level.Error, "Could not get Case ID from conversation Id {0} (StatisticsService::AppendNewContactToConversationAndCase)", conversationId);
                    return;
                }
                DateTime? lDateTime = null;
                // Parsed with the current culture; if the stored text doesn't parse, lDateTime
                // stays null and the contact reads get no date.
                if (DateTime.TryParse(lConversationProperties[VoicePropertyName.Timestamp], CultureInfo.CurrentCulture, DateTimeStyles.None, out lTimestamp))
                {
                    lDateTime = lTimestamp;
                }
                // The six fields read here match the six values given to each new
                // NestedContactRecord below.
                List<NestedContactPropertyName> lNestedContactPropertyNames = new List<NestedContactPropertyName>
                                                                                  {
                                                                                      NestedContactPropertyName.Id, 
                                                                                      NestedContactPropertyName.Name, 
                                                                                      NestedContactPropertyName.Email, 
                                                                                      NestedContactPropertyName.Phone, 
                                                                                      NestedContactPropertyName.MobilePhone,
                                                                                      NestedContactPropertyName.Extension
                                                                                  };
                // The six fields read here match the six values given to each new
                // NestedDirectoryRecord below, with Type in place of Extension.
                List<NestedDirectoryPropertyName> lNestedDirectoryPropertyNames = new List<NestedDirectoryPropertyName>
                                                                                  {
                                                                                      NestedDirectoryPropertyName.Id, 
                                                                                      NestedDirectoryPropertyName.Name, 
                                                                                      NestedDirectoryPropertyName.Email, 
                                                                                      NestedDirectoryPropertyName.Phone, 
                                                                                      NestedDirectoryPropertyName.MobilePhone, 
                                                                                      NestedDirectoryPropertyName.Type
                                                                                  };

                if (elasticsearchContact != null)
                {
                    // Current contacts of the conversation, used to skip a contact whose Id is
                    // already present.
                    List<NestedContactRecord> lVoiceContacts = mVoiceIndexController.Read(conversationId, lNestedContactPropertyNames, lDateTime).GetNestedContactRecords();
                    if (!lVoiceContacts.Any(f => f.Id == elasticsearchContact.Id))
                    {
                        // Spaces are removed from both phone numbers, so "555 0100" is stored as
                        // "5550100"; a null number stays null.
                        lVoiceContacts.Add(new NestedContactRecord(
                            elasticsearchContact.Id,
                            elasticsearchContact.Name,
                            elasticsearchContact.Email,
                            (elasticsearchContact.Phone == null) ? null : elasticsearchContact.Phone.Replace(" ", ""),
                            (elasticsearchContact.MobilePhone == null) ? null : elasticsearchContact.MobilePhone.Replace(" ", ""),
                            elasticsearchContact.Extension));

                        // The record carries only the conversation ID and the contact list, so the
                        // update sends just that list.
                        VoiceRecord lVoiceRecord = new VoiceRecord(conversationId)
                        {
                            Contacts = lVoiceContacts
                        };

                        mVoiceIndexController.Update(lVoiceRecord);
                        Logger.Log(Level.Debug, "ElasticUpdate - AppendNewContactToConversationAndCase_0 - ID: [{0}] - Folder: [{1}]", conversationId, lVoiceRecord.Folder != null ? lVoiceRecord.Folder.ToString() : string.Empty);
                    }

                    // The case is checked on its own, so a contact already on the conversation can
                    // still be added to the case, and the reverse.
                    List<NestedContactRecord> lCaseContacts = mCaseIndexController.Read(lCaseId, lNestedContactPropertyNames, lDateTime).GetNestedContactRecords();
                    if (!lCaseContacts.Any(f => f.Id == elasticsearchContact.Id))
                    {
                        lCaseContacts.Add(new NestedContactRecord(
                            elasticsearchContact.Id,
                            elasticsearchContact.Name,
                            elasticsearchContact.Email,
                            (elasticsearchContact.Phone == null) ? null : elasticsearchContact.Phone.Replace(" ", ""),
                            (elasticsearchContact.MobilePhone == null) ? null : elasticsearchContact.MobilePhone.Replace(" ", ""),
                            elasticsearchContact.Extension));

                        mCaseIndexController.Update(new CaseRecord(lCaseId)
                        {
                            Contacts = lCaseContacts
                        });
                    }
                }
                else if (directoryEntryModel != null)
                {
                    // Unlike the contact reads, the directory reads pass no timestamp.
                    List<NestedDirectoryRecord> lVoiceDirectory = mVoiceIndexController.Read(conversationId, lNestedDirectoryPropertyNames).GetNestedDirectoryRecords();
                    if (!lVoiceDirectory.Any(f => f.Id == directoryEntryModel.Id))
                    {
                        // Same space stripping as for contacts; Type is stored as its ToString
                        // text.
                        lVoiceDirectory.Add(new NestedDirectoryRecord(
                                            directoryEntryModel.Id,
                                            directoryEntryModel.Name,
                                            directoryEntryModel.Email,
                                            (directoryEntryModel.Phone == null) ? null : directoryEntryModel.Phone.Replace(" ", ""),
                                            (directoryEntryModel.MobilePhone == null) ? null : directoryEntryModel.MobilePhone.Replace(" ", ""),
                                            directoryEntryModel.Type.ToString()));

                        VoiceRecord lVoiceRecord = new VoiceRecord(conversationId) { Directory = lVoiceDirectory };

                        mVoiceIndexController.Update(lVoiceRecord);
                        Logger.Log(Level.Debug, "ElasticUpdate - AppendNewContactToConversationAndCase_1 - ID: [{0}] - Folder: [{1}]", conversationId, lVoiceRecord.Folder != null ? lVoiceRecord.Folder.ToString() : string.Empty);
                    }

                    // Checked separately from the conversation, as in the contact branch.
                    List<NestedDirectoryRecord> lCaseDirectory = mCaseIndexController.Read(lCaseId, lNestedDirectoryPropertyNames).GetNestedDirectoryRecords();
                    if (!lCaseDirectory.Any(f => f.Id == directoryEntryModel.Id))
                    {
                        lCaseDirectory.Add(new NestedDirectoryRecord(
                                            directoryEntryModel.Id,
                                            directoryEntryModel.Name,
                                            directoryEntryModel.Email,
                                            (directoryEntryModel.Phone == null) ? null : directoryEntryModel.Phone.Replace(" ", ""),
                                            (directoryEntryModel.MobilePhone == null) ? null : directoryEntryModel.MobilePhone.Replace(" ", ""),
                                            directoryEntryModel.Type.ToString()));

                        mCaseIndexController.Update(new CaseRecord(lCaseId) { Directory = lCaseDirectory });
                    }
                }
            }
            else
            {
                // Peek did not find the conversation, so the case ID is read through
                // ReadVoiceConversationProperties instead.
                string lCaseId = ReadVoiceConversationProperties(conversationId, new List<VoicePropertyName> { VoicePropertyName.Case })[VoicePropertyName.Case];

                ConversationRequestModel lConversation = null;

                if (elasticsearchContact != null)
                {
                    // Only a contact produces a request model; for a directory entry the model
                    // stays null and the entry goes to the voice service as its own argument. To
                    // takes the contact's phone as given, while the nested entry's Phone has its
                    // spaces removed.
                    lConversation = new ConversationRequestModel
                    {
                        Case = lCaseId,
                        // Why fail because someone doesn't know if to populate this or not. Let's not...
                        From = string.Empty,
                        To = elasticsearchContact.Phone,
                        LightDirectoryEntryModels = new List<LightDirectoryEntryModel>
                                                    {
                                                        new LightDirectoryEntryModel
                                                        {
                                                            // The single nested entry mirrors the contact, with
                                                            // spaces stripped from both phone numbers as in the
                                                            // update path above.
                                                            Id = elasticsearchContact.Id,
                                                            Name = elasticsearchContact.Name,
                                                            Email = elasticsearchContact.Email,
                                                            Phone = (elasticsearchContact.Phone == null) ? null : elasticsearchContact.Phone.Replace(" ", ""),
                                                            MobilePhone = (elasticsearchContact.MobilePhone == null) ? null : elasticsearchContact.MobilePhone.Replace(" ", ""),
                                                            Extension = elasticsearchContact.Extension
                                                        }
                                                    }

                    };
                }

                // The voice service receives both the directory entry and the request model,
                // either of which may be null.
                mVoiceService.IndexOutboundCallAndCaseInElasticsearch(conversationId, entity, directoryEntryModel, lConversation);
            }
        }

        /// <summary>
        /// Resolves the transfer target address to a contact and links it to the conversation and
        /// case. Nothing is linked when the helper reports that the number can't be indexed as an
        /// external contact.
        /// </summary>
        private void IndexTransferee(string conversationId, IEntity entity, string toAddress, Guid mediaServerId)
        {
            DirectoryEntryModel lDirectoryEntryModel = null;
            ContactSearchResultItem lContactSearchResultItem = null;
            Enterprise lEnterprise = mEntityCache.GetDevice<Enterprise>();
            // toAddress is the only address the helper gets; the other string arguments are empty.
            OmniChannelHelper lOmniChannelHelper = new OmniChannelHelper(conversationId, entity.SiteRefId, string.Empty, toAddress, string.Empty, string.Empty, mSearch, mContactIndexController, mIsMultiTenant, lEnterprise.DisableLdapSearching);
            // The call fills the two ref values, and which of them comes back set chooses the
            // branch below. Neither set means no match, so a new contact is built from the
            // helper's data.
            if (lOmniChannelHelper.CanContactWithPhoneBeIndexedAsExternalContact(mConfiguration, mediaServerId, true, ref lDirectoryEntryModel, ref lContactSearchResultItem))
            {
                if (lDirectoryEntryModel == null && lContactSearchResultItem == null)
                {
                    ElasticsearchContact lElasticsearchContact = lOmniChannelHelper.CreateElasticsearchContact();

                    // A null contact from the helper means nothing is appended.
                    if (lElasticsearchContact != null)
                    {
                        AppendNewContactToConversationAndCase(conversationId, entity, lElasticsearchContact, null);
                    }
                }
                else if (lDirectoryEntryModel != null)
                {
                    // A directory match wins even if a contact result was also returned, because
                    // this branch is tested before the contact one.
                    AppendNewContactToConversationAndCase(conversationId, entity, null, lDirectoryEntryModel);
                }
                else
                {
                    // Only a contact search result remains. It is copied field by field into an
                    // ElasticsearchContact, with SiteId mapped to SiteKey and DateCreatedUtc to
                    // DateCreated.
                    AppendNewContactToConversationAndCase(conversationId, entity, new ElasticsearchContact
                    {
                        Id = lContactSearchResultItem.Id,
                        DateCreated = lContactSearchResultItem.DateCreatedUtc,
                        DateModified = lContactSearchResultItem.DateModified,
                        Email = lContactSearchResultItem.Email,
                        Extension = lContactSearchResultItem.Extension,
                        MobilePhone = lContactSearchResultItem.MobilePhone,
                        Name = lContactSearchResultItem.Name,
                        Phone = lContactSearchResultItem.Phone,
                        ReverseMobilePhone = lContactSearchResultItem.ReverseMobilePhone,
                        ReversePhone = lContactSearchResultItem.ReversePhone,
                        SiteKey = lContactSearchResultItem.SiteId
                    }, null);
                }
            }
        }

        /// <summary>
        /// Pushes upserted conversations to clients grouped by agent, with one SendAcdData call per
        /// AgentId, then sends the voice items the same way through SendInboundCallData. Voice
        /// items go out only when upsertedItems is non-empty, so an empty first array means nothing
        /// is sent at all. Example: items for agents A, A, B give two sends, one with two
        /// conversations and one with one.
        /// </summary>
        private void SendSignalRAndUpsertVoiceItems(AcdConversation[] upsertedItems, AcdConversation[] upsertedVoiceItems)
        {
            if (upsertedItems.Any())
            {
                var indexedConversationIds = new Dictionary<string, string>();
                upsertedItems
                    .GroupBy(a => a.AgentId)
                    .ForEach(e =>
                    {
                        // Every item in a group already has the group's AgentId, so this filter
                        // keeps the whole group.
                        AcdConversation[] conversations = e.Where(a => a.AgentId == e.Key).ToArray();
                        mSignalrHelper.SendAcdData(conversations);
                    });

                if (upsertedVoiceItems.Any())
                {
                    upsertedVoiceItems
                        .GroupBy(a => a.AgentId)
                        .ForEach(e =>
                        {
                            AcdConversation[] conversations = e.Where(a => a.AgentId == e.Key).ToArray();
                            mSignalrHelper.SendInboundCallData(conversations);
                        });
                }

            }
        }

        private partial class EventProcessor
        {
            /// <summary>
            /// Maps event type T to its handler. It shares mLocker with AddEvent, so registration
            /// and event buffering don't interleave.
            /// </summary>
            public void Register<T>(Action<IEnumerable<object>> action)
            {
                lock (mLocker)
                {
                    mActionMap.Add(typeof(T), action);
                }
            }

            /// <summary>
            /// Each Add...ElasticOp method wraps its typed action in a common three-argument
            /// delegate that casts the object sequence back with CastAs when it runs. This lets
            /// operations for different record types share one buffer. The tuple holds the
            /// delegate, the items and two dictionaries, and any slot an operation doesn't use is
            /// null.
            /// </summary>
            public void AddAcdUpdateElasticOp(Action<List<AcdConversation>, IDictionary<string, string>> action, IEnumerable<object> acdConversations, IDictionary<string, string> indexedAcdConversations)
            {
                // The third dictionary argument is ignored; only the indexed conversation IDs
                // reach the action.
                Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>> lAction = (l, d1, d2) => { action(l.CastAs<List<AcdConversation>>(), d1); };

                lock (mElasticOpLocker)
                {
                    // mElasticOpLocker is separate from mLocker, so queuing index work doesn't
                    // wait on event buffering or registration.
                    elasticOperationsBuffer.Enqueue(new Tuple<Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>(lAction, acdConversations, indexedAcdConversations, null));
                }
            }

            public void AddAcdDeleteElasticOp(Action<List<AcdConversation>> action, IEnumerable<object> acdConversations)
            {
                // Deletes need no dictionaries; both slots are null and the wrapper ignores them.
                Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>> lAction = (l, d1, d2) => { action(l.CastAs<List<AcdConversation>>()); };

                lock (mElasticOpLocker)
                {
                    elasticOperationsBuffer.Enqueue(new Tuple<Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>(lAction, acdConversations, null, null));
                }
            }

            public void AddQueueConvUpdateElasticOp(Action<List<QueuedConversation>, IDictionary<string, string>, IDictionary<string, string>> action, IEnumerable<object> queueConversations, IDictionary<string, string> indexConversationIds, IDictionary<string, string> indexedConversationFolders)
            {
                // The only operation that uses both dictionaries, passing the conversation IDs and
                // the conversation folders through unchanged.
                Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>> lAction = (l, d1, d2) => { action(l.CastAs<List<QueuedConversation>>(), d1, d2); };

                lock (mElasticOpLocker)
                {
                    elasticOperationsBuffer.Enqueue(new Tuple<Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>(lAction, queueConversations, indexConversationIds, indexedConversationFolders));
                }
            }

            public void AddQueuedDeleteElasticOp(Action<List<QueuedConversation>> action, IEnumerable<object> queuedConversations)
            {
                Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>> lAction = (l, d1, d2) => { action(l.CastAs<List<QueuedConversation>>()); };

                lock (mElasticOpLocker)
                {
                    elasticOperationsBuffer.Enqueue(new Tuple<Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>(lAction, queuedConversations, null, null));
                }
            }

            public void AddAcdIndexOutboundElasticOp(Action<IEnumerable<AcdConversation>> action, IEnumerable<AcdConversation> voiceOutboundUpdates)
            {
                // Casts to IEnumerable rather than List, matching the action's parameter type.
                Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>> lAction = (l, d1, d2) => { action(l.CastAs<IEnumerable<AcdConversation>>()); };

                lock (mElasticOpLocker)
                {
                    elasticOperationsBuffer.Enqueue(new Tuple<Action<IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>, IEnumerable<object>, IDictionary<string, string>, IDictionary<string, string>>(lAction, voiceOutboundUpdates, null, null));
                }
            }

            /// <summary>
            /// Buffers event data under a key made of T and the given key. Tuple equality compares
            /// both parts, so equal keys for different event types are stored as separate entries.
            /// </summary>
            public void AddEvent<T>(object key, object eventData)
            {
                lock (mLocker)
                {
                    mEventBuffer.Add(new Tuple<Type, object>(typeof(T), key), eventData);
                }

                // The counter is bumped outside the lock. Any failure is logged and swallowed, and
                // since the event is already buffered by then, a counter problem never loses it.
                try
                {
                    PerformanceCounterMiddleware.counterHelper.Increment(StandardCounters.StatisticsServiceAddEventsPerSecond);
                }
                catch (Exception e)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, new Token("RenvoVikDebug"), "{0}", e);
                }
            }
        }
    }
}
