/*
 * Records outbound SMS messages in the Elasticsearch-backed message, case and contact indexes, and
 * serves the SMS queue list for an employee. Save works in this order: it resolves the recipient's
 * digits, looks for a matching local contact, and reuses or creates a case. It then builds the
 * message record, attaches contacts, the sender name and the queue, inserts the record, and
 * finally upserts the case. Delete reads the case from the message and removes that case only when
 * no other hit references it, then removes the message. All methods work through the search,
 * cache, configuration and index-controller fields inherited from MediaServiceBase.
 */
using LightDirectoryEntryModel = Elderix.Routing.Common.Elasticsearch.LightDirectoryEntryModel;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Passes every dependency to the base class and adds no state of its own; the m-prefixed
    /// fields used below come from that base.
    /// </summary>
    public class SmsService : MediaServiceBase, ISmsService
    {
        public SmsService(IObservableEntityCache entityCache, IMessageIndexController controller, ICaseIndexController caseIndexController, IConfiguration configuration, ISearch search, IContactIndexController contactIndexController,
                          ISignalRGroupService signalRGroupService) : base(entityCache, controller, caseIndexController, configuration, search, contactIndexController, signalRGroupService)
        { }

        /// <summary>
        /// Fixed to Sms so the base class treats every record handled here as SMS media.
        /// </summary>
        protected override MediaType MediaType
        {
            get { return MediaType.Sms; }
        }

        /// <summary>
        /// Returns the new message id, which is also used as its ticket. Any exception is logged
        /// with the sender and agent and then rethrown, so the caller sees the failure even when
        /// the message or contact was already inserted.
        /// </summary>
        public string Save(Employee employee, Agent agent, ConversationRequestModel model)
        {
            Guid siteKey;
            bool caseIsNew = false;
            LightDirectoryEntryModel directoryEntryModel;
            string mobileNumber, caseNumber, bodyText, id;
            SmsMediaServer mediaServer;
            QueueBase notificationQueue;
            MsgRecord message;
            ContactSearchResultItem directoryEntry;
            List<string> links;

            try
            {
                // At least one recipient source is required. When both are present, the first
                // directory entry wins over To for the number.
                if ((model.To == null) && (model.LightDirectoryEntryModels == null))
                    throw new Exception("Invalid ConversationRequestModel (both 'To' and 'LightDirectoryEntryModels' are null)");

                // The site key is stamped on the message and contact, and is used as the search
                // scope when site-based security is on.
                siteKey = GetSiteKeyFromEmployeeId(employee.ID);
                directoryEntryModel = model.LightDirectoryEntryModels?.FirstOrDefault();
                // Only digits are kept, so "+1 (555) 010-2000" becomes "15550102000". The leading
                // plus is lost here but kept when a contact is created further down.
                mobileNumber = directoryEntryModel != null
                    ? Regex.Replace(directoryEntryModel.MobilePhone, @"[^\d]", String.Empty)
                    : Regex.Replace(model.To, @"[^\d]", String.Empty);
                directoryEntry = null;
                // Local lookup runs only for Dummy and AD entries, because Elastic contacts
                // already are local records and queues cannot be matched to a contact.
                if (directoryEntryModel != null && directoryEntryModel.Type.ToDirectoryEntryType() != DirectoryEntryType.ElasticContact && directoryEntryModel.Type.ToDirectoryEntryType() != DirectoryEntryType.Queue)
                {
                    // The number is matched both as stored and in the reversed, digit-trimmed form
                    // produced by the helper, and only the first hit is kept.
                    string query = string.Format("mobilephone:{0} OR reversemobilephone:{1}", mobileNumber, OmniChannelHelper.ReverseAndKeepUpTo10Digits(mobileNumber));
                    // Guid.Empty is passed as the site scope when the enterprise does not use
                    // site-based security.
                    IEnumerable<ContactSearchResultItem> results = mSearch.SearchContactQuery(query, mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity ? siteKey : Guid.Empty, 0, 1, 0, null, null, string.Empty);
                    if (results.Any())
                        directoryEntry = results.First();
                }

                // A case given by the caller is used as is; case search and creation run only when
                // it is empty.
                caseNumber = model.Case;
                if (string.IsNullOrEmpty(caseNumber))
                {
                    bool searchForCase = true;
                    links = new List<string>();
                    if (directoryEntryModel == null)
                    {
                        links.Add(model.To);
                    }
                    else
                    {
                        // The links chosen here are what FindReusableCase matches against. A Dummy
                        // entry links to the local contact id when one was found, or else to its
                        // raw mobile number.
                        switch (directoryEntryModel.Type.ToDirectoryEntryType())
                        {
                            case DirectoryEntryType.Dummy:
                                links.Add(directoryEntry == null ? directoryEntryModel.MobilePhone : directoryEntry.Id);
                                break;
                            case DirectoryEntryType.ADUser:
                            case DirectoryEntryType.ADContact:
                            case DirectoryEntryType.ADGroup:
                                // if there's a local result for the active directory entry, link to that
                                if (directoryEntry != null)
                                    links.Add(directoryEntry.Id);
                                // otherwise, if the entry is a contact or if we want to link to active directory entries,
                                // it can be used to create a case now
                                else if ((directoryEntryModel.Type.ToDirectoryEntryType() == DirectoryEntryType.ADContact) ||
                                         Settings.Default.TreatADUsersAndGroupsLikeADContactsForOutboundInteractions)
                                    links.Add(directoryEntryModel.Id);
                                // if we shouldn't link to users or groups, and there was no local result, there's nothing
                                // useful that can be used for a case link
                                else
                                    searchForCase = false;
                                break;
                            case DirectoryEntryType.ElasticContact:
                                links.Add(directoryEntryModel.Id);
                                break;
                            case DirectoryEntryType.Queue:
                                // if the item is a queue, there's no way to link to it
                                searchForCase = false;
                                break;
                        }
                    }

                    // An open case is looked up within the site's configured look-back window. If
                    // none is found, a new 6-character code is generated and flagged new so
                    // UpsertCase creates it. When searchForCase is false the case number stays
                    // empty and no case is attached or upserted.
                    if (searchForCase)
                    {
                        caseNumber = mSearch.FindReusableCase(links, GetMaxDaysToSearchBackForReusableOpenCase(siteKey), siteKey: mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity ? siteKey : Guid.Empty);

                        if (string.IsNullOrEmpty(caseNumber))
                        {
                            caseNumber = TicketHelper.GetUniqueCode(6);
                            caseIsNew = true;
                        }
                    }
                }

                // A case that was supplied by the caller or found by search is checked against the
                // case index. If Peek returns false, it is treated as new and created by
                // UpsertCase.
                if (!string.IsNullOrEmpty(caseNumber) && !caseIsNew)
                    caseIsNew = !((ICaseIndexController)mCaseIndexController).Peek(caseNumber);

                // The transcript string is stored twice: with newlines turned into HTML in Body,
                // and stripped to plain text in BodyText.
                bodyText = Util.GenerateTranscriptString(DateTime.Now, model.From, model.Subject, true);
                // This id is the record key, the ticket and the return value of Save.
                id = TicketHelper.GetUniqueCode(6);
                message = new MsgRecord(id)
                {
                    Ticket = id,
                    DateCreated = DateTime.UtcNow,
                    Folder = FolderNames.Sent.ToString(),
                    Media = MediaType.Sms.ToString().ToUpper(),
                    From = model.From,
                    To = model.To,
                    Body = Util.ParseNewlinesToHTML(bodyText),
                    BodyText = MailItem.GetPlainTextFromHtml(bodyText),
                    SiteKey = siteKey,
                    HandlingEmployeeId = employee.ID,
                    LastEmployeeName = employee.Name,
                    LastAgentId = agent.ID,
                    LastAgentReporting = agent.Reporting,
                    LastAgentAction = ActionType.Sent.ToString(),
                    LastAgentActionDate = DateTime.UtcNow
                };
                // A message with no case number is saved without a Case value.
                if (!string.IsNullOrEmpty(caseNumber))
                {
                    message.Case = caseNumber;
                }
                // Contacts are attached only when the request carried directory entries. An empty
                // list makes directoryEntryModel null, so a contact is created from To. A request
                // with only To and no list attaches no contact at all.
                if (model.LightDirectoryEntryModels != null)
                {
                    if (directoryEntryModel != null)
                    {
                        switch (directoryEntryModel.Type.ToDirectoryEntryType())
                        {
                            case DirectoryEntryType.Dummy:
                                // This mirrors the link choice above. With a local match the
                                // existing contact is attached; otherwise a new contact is created
                                // from the entry's number.
                                if (directoryEntry != null)
                                {
                                    // use local info
                                    message.ToNames = directoryEntry.Name;
                                    message.Contacts = new List<NestedContactRecord>
                                    {
                                        new NestedContactRecord(
                                                directoryEntry.Id,
                                                directoryEntry.Name,
                                                directoryEntry.Email,
                                                directoryEntry.Phone == null ? null : directoryEntry.Phone.Replace(" ", ""),
                                                directoryEntry.MobilePhone == null ? null : directoryEntry.MobilePhone.Replace(" ", ""),
                                                directoryEntry.Extension)
                                    };
                                }
                                else
                                {
                                    // need to create new Contact row and use the newly created identity
                                    CreateElasticsearchContactAndUpdateMsgRecordModel(directoryEntryModel.MobilePhone, siteKey, message);
                                }
                                break;
                            // Same three-way choice as the link step: a local match becomes a
                            // contact, an AD contact (or any AD entry when the setting is on)
                            // becomes a Directory record, and otherwise nothing is attached and
                            // ToNames stays unset.
                            case DirectoryEntryType.ADUser:
                            case DirectoryEntryType.ADContact:
                            case DirectoryEntryType.ADGroup:
                                if (directoryEntry != null)
                                {
                                    // use local info
                                    message.ToNames = directoryEntry.Name;
                                    message.Contacts = new List<NestedContactRecord>
                                    {
                                        new NestedContactRecord(
                                                directoryEntry.Id,
                                                directoryEntry.Name,
                                                directoryEntry.Email,
                                                directoryEntry.Phone == null ? null : directoryEntry.Phone.Replace(" ", ""),
                                                directoryEntry.MobilePhone == null ? null : directoryEntry.MobilePhone.Replace(" ", ""),
                                                directoryEntry.Extension)
                                    };
                                }
                                else if ((directoryEntryModel.Type.ToDirectoryEntryType() == DirectoryEntryType.ADContact) ||
                                         Settings.Default.TreatADUsersAndGroupsLikeADContactsForOutboundInteractions)
                                {
                                    // create a Directory item
                                    message.ToNames = directoryEntryModel.Name;
                                    message.Directory = new List<NestedDirectoryRecord>
                                    {
                                        new NestedDirectoryRecord(
                                                directoryEntryModel.Id,
                                                directoryEntryModel.Name,
                                                directoryEntryModel.Email,
                                                directoryEntryModel.Phone == null ? null : directoryEntryModel.Phone.Replace(" ", ""),
                                                directoryEntryModel.MobilePhone == null ? null : directoryEntryModel.MobilePhone.Replace(" ", ""),
                                                directoryEntryModel.Type)
                                    };
                                }
                                break;
                            // Elastic contacts are copied unchanged, without the space stripping
                            // applied to the other branches.
                            case DirectoryEntryType.ElasticContact:
                                message.ToNames = directoryEntryModel.Name;
                                message.Contacts = new List<NestedContactRecord>
                                {
                                    new NestedContactRecord(
                                            directoryEntryModel.Id,
                                            directoryEntryModel.Name,
                                            directoryEntryModel.Email,
                                            directoryEntryModel.Phone,
                                            directoryEntryModel.MobilePhone,
                                            directoryEntryModel.Extension)
                                };
                                break;
                        }
                    }
                    else
                    {
                        // create Elasticsearch Contact row and use the newly created identity
                        CreateElasticsearchContactAndUpdateMsgRecordModel(model.To, siteKey, message);
                    }
                }

                // The sender name is looked up only when the agent's media server is an SMS media
                // server. Any other server type gives null and the step is skipped.
                mediaServer = mEntityCache.GetDevice<MediaServerBase>(agent.MediaServerRefId) as SmsMediaServer;
                if (mediaServer != null)
                {
                    try
                    {
                        // A provider matches when its id equals the server's first provider
                        // reference and the Value of its first ProviderInfo row equals the sending
                        // number. SingleOrDefault throws on several matches, which the catch below
                        // logs, leaving FromName unset.
                        SmsProvider smsProvider = mEntityCache.GetObservable<SmsProvider>().Query(c => c.SingleOrDefault(p => p.ID == mediaServer.SmsProviderRefIds[0] && p.ProviderInfo.Rows[0]["Value"].ToString() == model.From));

                        if (smsProvider != null)
                            message.FromName = smsProvider.Name;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Exception occured while finding SMS provider associated with dialable number {0} and SMS agent {1}: {2}", model.From, agent.Name, ex.Message);
                    }
                }

                // The queue must be reachable by the sending number, be one of the employee's
                // queues, sit on the agent's media server and be of SMS type. A lookup error or an
                // ambiguous match is logged and the queue stays null, so the save continues
                // without queue fields.
                notificationQueue = null;
                try
                {
                    IEnumerable<Guid> queueIds = mConfiguration.GetQueueIdsForEmployee(employee.ID);
                    notificationQueue = mEntityCache.GetDevicesByDialable<QueueBase>(model.From).SingleOrDefault(q => queueIds.Contains(q.ID) && q.MediaServerRefId == agent.MediaServerRefId && q.MediaServerType == NodeTypes.SMS);
                    if (notificationQueue != null)
                    {
                        message.LastQueueId = notificationQueue.ID;
                        message.LastQueueName = notificationQueue.Name;
                        message.LastQueueReporting = notificationQueue.Reporting;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Exception occured while finding SMS queue associated with dialable number {0} and SMS agent {1}: {2}", model.From, agent.Name, ex.Message);
                }

                // The message is inserted before the case is upserted, so a failure in UpsertCase
                // still leaves the message indexed.
                mMessageIndexController.Insert(message, true);

                if (!string.IsNullOrEmpty(caseNumber))
                {
                    // AD users and groups get no case upsert unless the setting treats them like
                    // contacts. The message can still carry the case number found or generated
                    // above.
                    if (directoryEntryModel != null &&
                        (directoryEntryModel.Type.ToDirectoryEntryType() == DirectoryEntryType.ADUser ||
                         directoryEntryModel.Type.ToDirectoryEntryType() == DirectoryEntryType.ADGroup) &&
                        !Settings.Default.TreatADUsersAndGroupsLikeADContactsForOutboundInteractions)
                    {
                        Logger.Log(this, Level.Information, $"No case will be created. Contact is {directoryEntryModel.Type.ToDirectoryEntryType()} and TreatADUsersAndGroupsLikeADContactsForOutboundInteractions is {Settings.Default.TreatADUsersAndGroupsLikeADContactsForOutboundInteractions}");
                    }
                    else
                    {
                        // The case title is the localized SmsFrom text followed by the sending
                        // number. The contacts or directory records attached to the message are
                        // passed on, along with the queue, which may be null.
                        UpsertCase(caseIsNew, caseNumber, string.Format("{0} {1}", Properties.Resources.SmsFrom, message.From), message.SiteKey, agent, notificationQueue, message.Contacts, message.Directory, false);
                    }
                }

                return id;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while saving outbound SMS from {0} and agent {1} in Elasticsearch: {2}", model.From, agent.Name, ex.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Each step catches and logs its own errors, so Delete never throws. A failed case lookup
        /// still lets the message delete run.
        /// </summary>
        public void Delete(string conversationId, string fromDialable)
        {
            string caseNumber;
            DateTime monthStart;

            // The 1st of the current UTC month at 01:00 is passed as the date argument to the read
            // and both deletes, so all three use the same value.
            monthStart = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1, 1, 0, 0);

            // find the related case; if it's not associated with other messages and doesn't contain anything else, delete it too
            try
            {
                // The case number is read from the stored message before the message is removed,
                // because afterwards it can no longer be read.
                caseNumber = ((IRollingIndexController<MsgRecord, PropertyName>)mMessageIndexController).Read(conversationId, PropertyName.Case, monthStart);
                // The case is deleted only if a search built from this conversation id and the
                // case number returns no hits. Otherwise the case is kept for the other messages.
                if (!string.IsNullOrEmpty(caseNumber) && !mSearch.SearchQuery($"{PropertyName.Id}:-{conversationId};{PropertyName.Case}:{caseNumber}", 0, 1).Any())
                {
                    ((ICaseIndexController)mCaseIndexController).Delete(caseNumber, monthStart);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while deleting case related to SMS from {0} in elasticsearch: {1}", fromDialable, ex.Message);
            }

            // Runs even when the case step failed, because that step's exceptions are caught
            // above.
            try
            {
                mMessageIndexController.Delete(conversationId, monthStart);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while deleting SMS from {0} in elasticsearch: {1}", fromDialable, ex.Message);
            }
        }

        /// <summary>
        /// Guid.Parse throws FormatException for a malformed id, and that exception is not caught
        /// here.
        /// </summary>
        public IEnumerable<QueueBase> GetQueues(string employeeId)
        {
            Guid employeeGuid = Guid.Parse(employeeId);
            // With no SMS agent for the employee, an empty list is returned rather than null.
            // Otherwise the agent's SMS queues are sorted by name.
            Agent agent = mConfiguration.GetAgentFromEmployeeIdByMedia(employeeGuid, NodeTypes.SMS, ActionType.Sms);
            if (agent != null)
                return mConfiguration.GetSmsQueuesForAgent(agent).OrderBy(queueBase => queueBase.Name);
            else
                return new List<QueueBase>();
        }

        /// <summary>
        /// Creates a new contact whose name and mobile phone are the normalized number, indexes it,
        /// and points the message's ToNames and Contacts at it. Any existing Contacts value on the
        /// message is replaced.
        /// </summary>
        private void CreateElasticsearchContactAndUpdateMsgRecordModel(string mobileNumber, Guid siteKey, MsgRecord message)
        {
            try
            {
                // Normalize the phone number: remove all non-digits, keeping a leading '+'
                string normalizedNumber = Regex.Replace(mobileNumber, @"[^\d]", String.Empty);
                // The plus sign is tested on the raw input. So "+44 20 7946" becomes "+44207946",
                // while "0044 20 7946" becomes "0044207946".
                normalizedNumber = mobileNumber.StartsWith("+") ? "+" + normalizedNumber : normalizedNumber;

                // The contact gets a new 6-character code as its id and is scoped to the sender's
                // site.
                ContactRecord contact = new ContactRecord(TicketHelper.GetUniqueCode(6))
                {
                    Name = normalizedNumber,
                    MobilePhone = normalizedNumber,
                    SiteKey = siteKey
                };

                // The contact is inserted before the message references it, so the message's
                // nested contact id points at an indexed record.
                mContactIndexController.Insert(contact, true);

                message.ToNames = contact.Name;
                // Only id, name and mobile are known for a contact created here; email, phone and
                // extension are left null.
                message.Contacts = new List<NestedContactRecord>
                {
                    new NestedContactRecord(
                            contact.Id,
                            contact.Name,
                            null,
                            null,
                            contact.MobilePhone,
                            null)
                };
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception occured while creating Elasticsearch Contact with mobile number {0} for outbound SMS: {1}", mobileNumber, ex.Message);
                // Rethrown so that Save logs the failure again and aborts before inserting the
                // message.
                throw;
            }
        }
    }
}
