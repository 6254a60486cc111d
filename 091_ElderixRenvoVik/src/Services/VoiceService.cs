/*
 * Records outbound voice calls as voice documents in the search index and ties each call to a
 * case, either reusing an open case found by a search over recent activity or creating one with a
 * new six-character code. Both overloads take the same path: settle the contact identity, settle
 * the case number, build a VoiceRecord, insert it through the voice index controller, then pass
 * the case details to the inherited UpsertCase. The employee-based overload files calls in the
 * Inbox folder with an Outbound action and the employee's first voice queue. The entity-based
 * overload files them in the Outbound folder with a Routing action and takes a queue only from a
 * queue entity.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.RenvoVik.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Adds outbound call indexing to the shared media behaviour of MediaServiceBase, which
    /// supplies the search, configuration, entity cache and case upsert used below.
    /// </summary>
    public class VoiceService : MediaServiceBase, IVoiceService
    {
        /// <summary>
        /// Receives each VoiceRecord built here; all other index writes go through the base class.
        /// </summary>
        private readonly IVoiceIndexController mVoiceIndexController;

        public VoiceService(IObservableEntityCache entityCache, IMessageIndexController messageIndexController,
            ICaseIndexController caseIndexController, IConfiguration configuration, ISearch search, IVoiceIndexController voiceIndexController, IContactIndexController contactIndexController, ISignalRGroupService signalRGroupService) :
            base(entityCache, messageIndexController, caseIndexController, configuration, search, contactIndexController, signalRGroupService)
        {
            mVoiceIndexController = voiceIndexController;
        }

        /// <summary>
        /// Written into every record's Media field as its string form.
        /// </summary>
        protected override MediaType MediaType => MediaType.Voice;

        /// <summary>
        /// Indexes a call placed by a known employee and agent. The case is reused or created from
        /// the employee's site before the record is inserted.
        /// </summary>
        public void IndexOutboundCallAndCaseInElasticsearch(Employee employee, Agent agent, string conversationId,
            DirectoryEntryModel activeDirectoryContact,
            ConversationRequestModel model)
        {
            try
            {
                // Nothing is indexed when there is no directory contact and no light entry list.
                // Past this point at least one of the two is non-null.
                if(activeDirectoryContact == null && model.LightDirectoryEntryModels == null)
                    return;

                var isNewCase = false;
                // This one site key scopes the case search and is also stored on the record and
                // the case.
                var siteKey = GetSiteKeyFromEmployeeId(employee.ID);
                var existingCaseNumber = model.Case;
                // A case number already supplied on the model is used as is, with no search.
                if (string.IsNullOrEmpty(existingCaseNumber))
                {
                    // Search identity, in order: the directory contact's Id, else the first light
                    // entry's Id, else model.To when the light list is empty.
                    var ids = new List<string>();
                    if (activeDirectoryContact != null)
                        ids.Add(activeDirectoryContact.Id);
                    else 
                    {
                        var firstLiteDirectoryEntry = model.LightDirectoryEntryModels.FirstOrDefault();
                        ids.Add(firstLiteDirectoryEntry != null ? firstLiteDirectoryEntry.Id : model.To);
                    }

                    // Guid.Empty is passed as the site when the enterprise does not use site-based
                    // security, so the search is not bound to one site.
                    existingCaseNumber = mSearch.FindReusableCase(ids, GetMaxDaysToSearchBackForReusableOpenCase(siteKey),
                        mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity ? siteKey : Guid.Empty);
                }

                // No case was supplied or found, so a new six-character code is made and isNewCase
                // tells UpsertCase to create the case rather than update it.
                if (string.IsNullOrEmpty(existingCaseNumber))
                {
                    existingCaseNumber = TicketHelper.GetUniqueCode(6);
                    isNewCase = true;
                }

                // The conversation id serves as both the document id and the Ticket. Each UtcNow
                // is read separately, so the three timestamps can differ slightly.
                var record = new VoiceRecord(conversationId)
                {
                    Ticket = conversationId,
                    Case = existingCaseNumber,
                    DateCreated = DateTime.UtcNow,
                    DateReceived = DateTime.UtcNow,
                    SiteKey = siteKey,
                    Folder = FolderNames.Inbox.ToString(),
                    Media = MediaType.ToString(),
                    From = model.From,
                    FromName = model.FromName,
                    To = model.To,
                    HandlingEmployeeId = employee.ID,
                    LastEmployeeName = employee.Name,
                    LastAgentId = agent.ID,
                    LastAgentReporting = agent.Reporting,
                    LastAgentAction = ActionType.Outbound.ToString(),
                    LastAgentActionDate = DateTime.UtcNow
                };

                // Only the employee's voice queues count. The first becomes LastQueueId, and the
                // whole list is later handed to UpsertCase; with none, LastQueueId is left unset.
                var queues = mConfiguration.GetQueuesForEmployee(employee.ID).Where(q => q.MediaServerType.ToMediaType() == MediaType.Voice).ToList();
                if (queues.Any())
                    record.LastQueueId = queues.First().ID;

                // A directory contact fills Directory with its type. A light entry fills Contacts
                // with its extension instead. Spaces are removed from phone numbers, so "12 34 56"
                // is stored as "123456".
                if (activeDirectoryContact != null)
                {
                    record.ToNames = activeDirectoryContact.Name;
                    record.Directory = new List<NestedDirectoryRecord>
                    {
                        new NestedDirectoryRecord(activeDirectoryContact.Id, activeDirectoryContact.Name, activeDirectoryContact.Email, activeDirectoryContact.Phone == null? null : activeDirectoryContact.Phone.Replace(" ", ""), activeDirectoryContact.MobilePhone == null? null : activeDirectoryContact.MobilePhone.Replace(" ", ""), activeDirectoryContact.Type.ToString())
                    };
                }
                else
                {
                    // When the light list is empty, ToNames and Contacts stay unset and UpsertCase
                    // receives null for both contact lists.
                    var firstLiteDirectoryEntry = model.LightDirectoryEntryModels.FirstOrDefault();
                    if (firstLiteDirectoryEntry != null)
                    {
                        record.ToNames = firstLiteDirectoryEntry.Name;
                        record.Contacts = new List<NestedContactRecord> {
                            new NestedContactRecord(firstLiteDirectoryEntry.Id, firstLiteDirectoryEntry.Name, firstLiteDirectoryEntry.Email, firstLiteDirectoryEntry.Phone == null? null : firstLiteDirectoryEntry.Phone.Replace(" ", ""), firstLiteDirectoryEntry.MobilePhone == null? null : firstLiteDirectoryEntry.MobilePhone.Replace(" ", ""), firstLiteDirectoryEntry.Extension)
                        };
                    }
                }

                // The call record is inserted before the case upsert. The case title is the
                // CallFrom resource text, a space, then the caller's From address.
                mVoiceIndexController.Insert(record);
                UpsertCase(isNewCase, existingCaseNumber, string.Format("{0} {1}", Properties.Resources.CallFrom, record.From), record.SiteKey, agent, null,
                    record.Contacts, record.Directory, false, queues);
            }
            catch (Exception ex)
            {
                // The failure is logged with the caller and agent, then rethrown unchanged so the
                // caller still sees the original exception.
                Logger.Log(this, Level.ERROR,
                    "Exception occured while saving outbound voice call and case from {0} (agent name: {1}). Exception: {2}",
                    model.From, agent.Name, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Indexes a call made on behalf of an entity such as a queue, with no employee or agent.
        /// Site, queue and search scope all come from the entity.
        /// </summary>
        public void IndexOutboundCallAndCaseInElasticsearch(string conversationId, IEntity entity,
            DirectoryEntryModel activeDirectoryContact,
            ConversationRequestModel model)
        {
            // Declared outside the try so the catch block can log the destination.
            var outboundConversationToAddress = string.Empty;
            var outboundConversationFromAddress = string.Empty;
            try
            {
                var existingCaseNumber = string.Empty;
                if(activeDirectoryContact == null && model.LightDirectoryEntryModels == null)
                    return;

                // With a directory contact, the destination is its raw phone number, From stays
                // empty, and model.Case is ignored, so a case is always searched for. Only without
                // a contact are the model's To, From and Case used.
                if (activeDirectoryContact != null)
                {
                    outboundConversationToAddress = activeDirectoryContact.Phone;
                }
                else if(model != null)
                {
                    outboundConversationToAddress = model.To;
                    outboundConversationFromAddress = model.From;
                    existingCaseNumber = model.Case;
                }
                var isNewCase = false;
                if (string.IsNullOrEmpty(existingCaseNumber))
                {
                    // The reusable case is looked up by the destination address, not by a contact
                    // Id, within the entity's site when site-based security is on.
                    existingCaseNumber = mSearch.FindReusableCase(new[] { outboundConversationToAddress }, GetMaxDaysToSearchBackForReusableOpenCase(entity.SiteRefId),
                        mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity ? entity.SiteRefId : Guid.Empty);
                }

                if (string.IsNullOrEmpty(existingCaseNumber))
                {
                    existingCaseNumber = TicketHelper.GetUniqueCode(6);
                    isNewCase = true;
                }

                var queueId = Guid.Empty;
                var queueName = string.Empty;
                // Queue fields are filled only when the entity is a QueueBase; for other entities
                // they stay Guid.Empty and an empty name.
                if (entity is QueueBase)
                {
                    queueId = entity.ID;
                    queueName = entity.Name;
                }

                // Unlike the employee overload, this record carries no employee or agent fields,
                // uses the Outbound folder and records the action as Routing.
                var record = new VoiceRecord(conversationId)
                {
                    Ticket = conversationId,
                    Case = existingCaseNumber,
                    DateCreated = DateTime.UtcNow,
                    DateReceived = DateTime.UtcNow,
                    SiteKey = entity.SiteRefId,
                    Folder = FolderNames.Outbound.ToString(),
                    Media = MediaType.ToString(),
                    From = outboundConversationFromAddress,
                    To = outboundConversationToAddress,
                    LastQueueId = queueId,     // QueueId from the called QueueId
                    LastQueueName = queueName, // QueueName from the called QueueId
                    LastAgentAction = ActionType.Routing.ToString(),
                    LastAgentActionDate = DateTime.UtcNow
                };

                // Same contact mapping as the employee overload: the directory contact goes to
                // Directory, else the first light entry goes to Contacts, with spaces stripped
                // from phone numbers.
                if (activeDirectoryContact != null)
                {
                    record.ToNames = activeDirectoryContact.Name;
                    record.Directory = new List<NestedDirectoryRecord>
                    {
                        new NestedDirectoryRecord(activeDirectoryContact.Id, activeDirectoryContact.Name, activeDirectoryContact.Email,
                        activeDirectoryContact.Phone == null? null :activeDirectoryContact.Phone.Replace(" ", ""), activeDirectoryContact.MobilePhone == null? null :activeDirectoryContact.MobilePhone.Replace(" ", ""), activeDirectoryContact.Type.ToString())
                    };
                }
                else
                {
                    var firstLiteDirectoryEntry = model.LightDirectoryEntryModels.FirstOrDefault();
                    if(firstLiteDirectoryEntry != null)
                    {
                        record.ToNames = firstLiteDirectoryEntry.Name;
                        record.Contacts = new List<NestedContactRecord> {
                            new NestedContactRecord(firstLiteDirectoryEntry.Id, firstLiteDirectoryEntry.Name, firstLiteDirectoryEntry.Email, firstLiteDirectoryEntry.Phone == null? null : firstLiteDirectoryEntry.Phone.Replace(" ", ""), firstLiteDirectoryEntry.MobilePhone == null? null : firstLiteDirectoryEntry.MobilePhone.Replace(" ", ""), firstLiteDirectoryEntry.Extension)
                        };
                    }
                }

                mVoiceIndexController.Insert(record);
                // UpsertCase gets null for the agent and the queue list. When a directory contact
                // was given, From is empty, so the title is the CallFrom text followed only by a
                // space.
                UpsertCase(isNewCase, existingCaseNumber, string.Format("{0} {1}", Properties.Resources.CallFrom, record.From), record.SiteKey, null, null, record.Contacts, record.Directory,
                    false, null);
            }
            catch (Exception ex)
            {
                // The logged destination can be empty if the exception came before it was
                // assigned.
                Logger.Log(this, Level.ERROR, "Exception occured while saving outbound voice call and case To {0} (Exception: {1}",
                    outboundConversationToAddress, ex.Message);
                throw;
            }
        }
    }
}
