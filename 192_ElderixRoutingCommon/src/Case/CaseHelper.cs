/*
 * Keeps an Elasticsearch case document in step with a routed conversation. UpsertElasticsearchCase
 * is the entry point: it resolves the conversation's media record, queue and case id, asks the
 * case index whether the case exists and what state it holds, and then chooses to insert a new
 * case, update the existing one, delete it, or do nothing. InsertElasticsearchCase and
 * UpdateElasticsearchCase build a CaseRecord, attach queue, agent, media type and contact entries,
 * and write it through the case index controller. Both fall back to
 * AddAgentToCaseIfEmailBelongsToEmployee when no contact is given for email or chat.
 * UpdateCaseContact separately merges one contact into a case record and writes it back. Most
 * failures are logged against the conversation and reported as a null result instead of being
 * thrown.
 */
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GenericLevel = jaltaRen.Framework.Common.Logging.Level;
using Contact = Elderix.Routing.Common.Elasticsearch.Contact;
using IConfigProvider = Elderix.Routing.Common.Configuration.IConfigProvider;

namespace Elderix.Routing.Common.Case
{
    public partial class CaseHelper : ICaseHelper
    {
        /// <summary>
        /// Source of the media record when the caller does not pass one; its variables supply the
        /// queue, the case id and the CreateNewCase flag.
        /// </summary>
        private readonly IConversationMgr mConversationMgr;
        /// <summary>
        /// Peeks, reads, inserts, updates and deletes case documents in the index; every
        /// persistence step in this class goes through it.
        /// </summary>
        private readonly ICaseIndexController mCaseIndexController;
        /// <summary>
        /// Resolves queue and agent ids to names and reporting values, and holds the employee and
        /// agent lists that are searched by email.
        /// </summary>
        private readonly IConfigProvider mConfigProvider;
        /// <summary>
        /// Used only by the Merged check in UpsertElasticsearchCase, to look for other records that
        /// carry this case id.
        /// </summary>
        private readonly ISearch mSearchProxy;

        /// <summary>
        /// Stores the four collaborators as given; nothing is validated, so a null argument
        /// surfaces only when a method first uses it.
        /// </summary>
        public CaseHelper(IConfigProvider configProvider, IConversationMgr conversationMgr, ICaseIndexController caseIndexController, ISearch searchProxy)
        {
            this.mConfigProvider = configProvider;
            this.mConversationMgr = conversationMgr;
            this.mCaseIndexController = caseIndexController;
            this.mSearchProxy = searchProxy;
        }

        /// <summary>
        /// Returns the inserted or updated record, or null when nothing was written, when a lookup
        /// or write failed, or after the case was deleted. A null media record is fetched from the
        /// conversation manager, and an empty queueId or a blank caseId falls back to the media
        /// record's variables.
        /// </summary>
        public async Task<CaseRecord> UpsertElasticsearchCase(string conversationId, CaseState desiredCaseState, jaltaRen.Lookup.NodeTypes nodeType, Guid queueId, Guid agentId, IMediaRecord mediaRecord = null, Contact contact = null, string email = "", string caseId = "")
        {
            if (mediaRecord == null)
            {
                // Without a media record none of the case variables can be read, so the method
                // logs an error and stops here.
                mediaRecord = mConversationMgr.GetMediaRecord(conversationId);
                if (mediaRecord == null)
                {
                    this.ConversationLog(GenericLevel.Error, conversationId, "Unable to find media record in the ConversationMgr. Will not be able to properly update the case.");
                    return null;
                }
            }

            if (queueId == Guid.Empty)
            {
                // Guid.Empty means the caller chose no queue, so the conversation's stored queue
                // is used. If that is also Guid.Empty, both insert and update skip the queue
                // fields.
                queueId = mediaRecord.GetVariableData<Guid>("<<QueueId>>");
            }

            // Determine if existing/new case and case state
            if (string.IsNullOrWhiteSpace(caseId))
            {
                // An explicit caseId argument takes precedence over the conversation variable, so
                // a caller can target a case other than the one stored on the media record.
                caseId = mediaRecord.GetVariableData<string>("<<CaseId>>");

                // If a conversation is just starting, there might not be a case Id yet. This could be a child conversation
                if (string.IsNullOrWhiteSpace(caseId))
                {
                    this.ConversationLog(GenericLevel.Error, conversationId, "Unable to find a Case Id for the conversation... Will not be able to properly update the case.");
                    return null;
                }
            }

            // Set by Peek through its out parameter. A null value later makes
            // UpdateElasticsearchCase read the state from the index itself.
            string currentState = null;

            // Does case exist?
            var doesCaseExists = await Task.Factory.StartNew(() =>
            {
                // The synchronous Peek runs on a task so the awaiting caller is not blocked. The
                // result has three values: true when the case exists, false when it does not, and
                // null when the read threw.
                try
                {
                    return mCaseIndexController.Peek(caseId, CasePropertyName.State, out currentState);
                }
                catch (Exception e)
                {
                    this.ConversationLog(conversationId, e);
                    // The cast gives the lambda a bool? result type, so a failed read can be told
                    // apart from a missing case.
                    return (bool?)null;
                }
            });

            if (doesCaseExists == null)
            {
                // Because existence is unknown, neither insert nor update can be chosen; the
                // method logs an error and returns null.
                this.ConversationLog(GenericLevel.Error, conversationId, "Elasticsearch Case Id '{0}' could not be read... Will not be able to properly update the case.", caseId);
                return null;
            }

            // Non "real time" cases do not return an ID. Check if we are actually peeking a "real time" case
            var caseIsRealTime = await Task.Factory.StartNew(() =>
            {
                // This is true only when the desired state is Merged and the search returns no
                // hit; for any other state the search is not run. The format joins four
                // property:value pairs with semicolons: RealTimeId:caseId, Id:-conversationId,
                // CurrentFolder:-History and CurrentFolder:-Archive. Only whether any result comes
                // back is checked.
                if (desiredCaseState == CaseState.Merged && !mSearchProxy.SearchQuery(string.Format("{0}:{1};{2}:-{3};{4}:-{5};{4}:-{6}",
                    jaltaRen.MCC.Server.Common.Models.PropertyName.RealTimeId, caseId, jaltaRen.MCC.Server.Common.Models.PropertyName.Id, conversationId, jaltaRen.MCC.Server.Common.Models.PropertyName.CurrentFolder, FolderNames.History, FolderNames.Archive), 0, 1, jaltaRen.MCC.Server.Common.Models.SearchType.Equalsvalue, false).Any())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            });


            // Was there a state change to "inprogress" (the first phase) and is the conversation explicitly set to create a new case...
            var isNewCase = mediaRecord.GetVariableData<bool>("<<CreateNewCase>>") && doesCaseExists.Value && desiredCaseState == CaseState.InProgress;
            // Example: CreateNewCase is true, Peek found the case and the desired state is
            // InProgress. The existing case is then left alone and a new one is started under a
            // fresh id. When the case did not exist, no new id is generated and the stored id is
            // simply inserted.
            if (isNewCase)
            {
                caseId = TicketHelper.GetUniqueCode(6);
                // Writing the id back to the media record makes later upserts for this
                // conversation address the new case rather than the old one.
                mediaRecord.UpdateVariableData("<<CaseId>>", caseId);
                this.ConversationLog(GenericLevel.Debug, conversationId, "A new case Id was generated because the CreateNewCase variable was set to True: '{0}'", caseId);
            }

            // A missing case and a freshly generated id both take the insert path.
            if (!doesCaseExists.Value || isNewCase)
            {
                if (caseIsRealTime) // merge conversations moving to history
                {
                    // A Merged request for a case that does not exist, or that was just given a
                    // new id, writes nothing and returns null.
                    return null;
                }

                // Insert new case
                return await InsertElasticsearchCase(conversationId, caseId, mediaRecord, desiredCaseState, nodeType, queueId, agentId, contact, email);
            }
            else
            {
                // Case already exists, upsert the new and old values into Elasticsearch
                if (caseIsRealTime) // merge conversations moving to archive
                {
                    // Expunge archived "real time" cases from Elasticsearch because this instance cannot be reached if/when it is merged into another conversation's history
                    mCaseIndexController.Delete(caseId);
                    // The Delete call sits outside any try, so an exception from it propagates to
                    // the caller instead of producing a null result.
                    this.ConversationLog(GenericLevel.Info, conversationId, "Case Id {0} was expunged.", caseId);
                    return null;
                }

                // The state obtained by Peek is passed along, so the update can skip a second read
                // unless the EsOnly flag forces one.
                return await UpdateElasticsearchCase(conversationId, caseId, currentState, desiredCaseState, nodeType, queueId, agentId, contact, email, mediaRecord);
            }
        }

        /// <summary>
        /// Merges one contact into the supplied record's Contacts or Directory list, chosen by the
        /// contact's exact runtime type, then writes the whole record with UpdateAsync. A null
        /// record or a null contact logs a warning and writes nothing.
        /// </summary>
        public async Task UpdateCaseContact(string conversationId, CaseRecord caseRecord, Contact contact)
        {
            if (caseRecord == null)
            {
                this.ConversationLog(GenericLevel.Warn, conversationId, "Case not passed for the conversation... Will not be able to properly update the case contact");
                return;
            }

            if (contact == null)
            {
                this.ConversationLog(GenericLevel.Warn, conversationId, "Contact not passed for the conversation... Will not be able to properly update the case contact");
                return;
            }

            // GetType equality matches only the exact class and not subclasses. A contact of any
            // other type skips both branches, and the record is written back unchanged.
            if (contact.GetType() == typeof(ElasticsearchContact))
            {
                var readNestedContactRecord = new NestedContactRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone, ((ElasticsearchContact)contact).Extension);
                var contactProperties = new List<NestedContactPropertyName>
                {
                    NestedContactPropertyName.Email,
                    NestedContactPropertyName.Phone,
                    NestedContactPropertyName.MobilePhone,
                    NestedContactPropertyName.Name,
                    NestedContactPropertyName.Id,
                    NestedContactPropertyName.Extension
                };

                // The index is read to see whether the stored case already has contacts. If it
                // does, the new contact is appended when no entry in caseRecord.Contacts has the
                // same Id; otherwise the list is replaced by this single entry. This read sits
                // outside the try, so its exceptions reach the caller.
                if (Util.GetNestedContactRecords(mCaseIndexController.Read(caseRecord.Id, contactProperties)).Any())
                {
                    // if contact does not exist then add it
                    if (!caseRecord.Contacts.Any(c => c.Id == contact.Id))
                        caseRecord.Contacts.Add(readNestedContactRecord);
                }
                else
                {
                    caseRecord.Contacts = new List<NestedContactRecord> { readNestedContactRecord };
                }
            }
            else if (contact.GetType() == typeof(DirectoryContact))
            {
                // This is the same merge as above for directory contacts; their Type enum is
                // stored by its string name.
                var readNestedDirectoryRecord = new NestedDirectoryRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone, ((DirectoryContact)contact).Type.ToString());
                var contactProperties = new List<NestedDirectoryPropertyName>
                {
                    NestedDirectoryPropertyName.Email,
                    NestedDirectoryPropertyName.Phone,
                    NestedDirectoryPropertyName.MobilePhone,
                    NestedDirectoryPropertyName.Name,
                    NestedDirectoryPropertyName.Id,
                    NestedDirectoryPropertyName.Type
                };

                if (Util.GetNestedDirectoryRecords(mCaseIndexController.Read(caseRecord.Id, contactProperties)).Any())
                {
                    if (!caseRecord.Directory.Any(d => d.Id == contact.Id))
                        caseRecord.Directory.Add(readNestedDirectoryRecord);
                }
                else
                {
                    caseRecord.Directory = new List<NestedDirectoryRecord> { readNestedDirectoryRecord };
                }
            }

            try
            {
                // Only this write is guarded; a failure is logged as a warning and the method
                // still completes normally.
                await mCaseIndexController.UpdateAsync(caseRecord);
            }
            catch (Exception excp)
            {
                this.ConversationLog(GenericLevel.Warn, conversationId, "Elasticsearch Case Id '{0}' could not be updated with the latest contact details. {1}", caseRecord.Id, excp.Message);
            }
        }

        /// <summary>
        /// Builds a new case from the media record and the routing ids, then inserts it. Returns
        /// the record on success, or null after logging any exception raised while building or
        /// inserting.
        /// </summary>
        private async Task<CaseRecord> InsertElasticsearchCase(string conversationId, string caseId, IMediaRecord mediaRecord, CaseState desiredCaseState, jaltaRen.Lookup.NodeTypes nodeType, Guid queueId, Guid agentId, Contact contact, string email)
        {
            try
            {
                string mediaType;
                string subject;

                // Each media node type maps to a stored media type name and a subject. Email and
                // chat use the Subject variable. Social, SMS and every other type build the
                // subject from the From variable and a resource string; for example, an SMS yields
                // SmsFrom, a space, then the sender.
                switch (nodeType)
                {
                    case jaltaRen.Lookup.NodeTypes.Email:
                        mediaType = jaltaRen.Storage.Common.Models.MediaType.Email.ToString();
                        subject = mediaRecord.GetVariableData<string>("<<Subject>>");
                        break;
                    case jaltaRen.Lookup.NodeTypes.InstantMessage:
                        mediaType = jaltaRen.Storage.Common.Models.MediaType.Chat.ToString();
                        subject = mediaRecord.GetVariableData<string>("<<Subject>>");
                        break;
                    case jaltaRen.Lookup.NodeTypes.Social:
                        mediaType = jaltaRen.Storage.Common.Models.MediaType.Social.ToString();
                        subject = mediaRecord.GetVariableData<string>("<<From>>") + " " + Resources.OpenConversation;
                        break;
                    case jaltaRen.Lookup.NodeTypes.Sms:
                        mediaType = jaltaRen.Storage.Common.Models.MediaType.Sms.ToString();
                        subject = Resources.SmsFrom + " " + mediaRecord.GetVariableData<string>("<<From>>");
                        break;
                    default:
                        mediaType = jaltaRen.Storage.Common.Models.MediaType.Generic.ToString();
                        subject = Resources.CallFrom + " " + mediaRecord.GetVariableData<string>("<<From>>");
                        break;
                }

                // WasReopened starts false. The media type list holds only the type chosen above,
                // which also becomes LastMediaType.
                var caseRecord = new CaseRecord(caseId)
                {
                    State = desiredCaseState.ToString(),
                    SiteKey = mediaRecord.GetVariableData<Guid>("<<SiteId>>"),
                    Subject = subject,
                    LastMediaType = mediaType,
                    WasReopened = false,
                    MediaTypes = new List<NestedMediaTypeRecord> { new NestedMediaTypeRecord(mediaType) }
                };

                // always write to separate system note record
                mCaseIndexController.AddSystemNoteToCaseRecord(caseRecord, new List<NestedNoteRecord>(), SystemNoteType.Generic);

                // The contact goes into Contacts or Directory according to its exact type; any
                // other type leaves both unset.
                if (contact != null)
                {
                    if (contact.GetType() == typeof(ElasticsearchContact))
                    {
                        caseRecord.Contacts = new List<NestedContactRecord> { new NestedContactRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone, ((ElasticsearchContact)contact).Extension) };
                    }
                    else if (contact.GetType() == typeof(DirectoryContact))
                    {
                        caseRecord.Directory = new List<NestedDirectoryRecord> { new NestedDirectoryRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone, ((DirectoryContact)contact).Type.ToString()) };
                    }
                }

                // Queue and agent fields are set only for non-empty ids. Each seeds its list with
                // one entry, whose name and reporting values come from the config provider.
                if (queueId != Guid.Empty)
                {
                    caseRecord.LastQueueId = queueId;
                    caseRecord.LastQueueName = mConfigProvider.GetQueueNameFromId(queueId);
                    caseRecord.LastQueueReporting = mConfigProvider.GetQueueReportingFromId(queueId);
                    caseRecord.Queues = new List<NestedQueueRecord> { new NestedQueueRecord(queueId, caseRecord.LastQueueReporting, caseRecord.LastQueueName) };
                }

                if (agentId != Guid.Empty)
                {
                    caseRecord.LastAgentId = agentId;
                    caseRecord.LastAgentName = mConfigProvider.GetAgentNameFromId(agentId);
                    caseRecord.LastAgentReporting = mConfigProvider.GetAgentReportingFromId(agentId);
                    // The agent entry is stamped with the current UTC time.
                    caseRecord.Agents = new List<NestedAgentRecord> { new NestedAgentRecord(agentId, caseRecord.LastAgentReporting, caseRecord.LastAgentName, DateTime.UtcNow) };
                }

                // With no contact, an email or chat case may still get an agent entry when the
                // given email address belongs to an employee.
                if (contact == null)
                {
                    if (nodeType == jaltaRen.Lookup.NodeTypes.Email || nodeType == jaltaRen.Lookup.NodeTypes.InstantMessage)
                    {
                        AddAgentToCaseIfEmailBelongsToEmployee(conversationId, caseRecord, nodeType, email);
                    }
                }

                // The insert happens last, so the document is written with every field populated
                // above.
                await mCaseIndexController.InsertAsync(caseRecord);

                this.ConversationLog(GenericLevel.Debug, conversationId, "Created new Elasticsearch Case Id '{0}'", caseId);
                return caseRecord;
            }
            catch (Exception excp)
            {
                this.ConversationLog(GenericLevel.Warn, conversationId, "Elasticsearch Case Id '{0}' could not be created. {1}", caseId, excp.Message);
                return null;
            }
        }

        /// <summary>
        /// Applies a state change to an existing case and merges queue, agent, media type and
        /// contact entries into a CaseRecord built from caseId, then writes it with UpdateAsync.
        /// Returns null when the transition is rejected or any step throws.
        /// </summary>
        private async Task<CaseRecord> UpdateElasticsearchCase(string conversationId, string caseId, string currentState, CaseState desiredCaseState, jaltaRen.Lookup.NodeTypes nodeType, Guid queueId, Guid agentId, Contact contact, string email, IMediaRecord mediaRecord)
        {
            try
            {
                // Only go to DB for original query states, otherwise update via Elasticsearch
                if (currentState == null || (string)ConfigurationManager.GetFlagSetting(ConfigurationManager.FlagSettings.EsOnly) == ConfigurationManager.YesResponse)
                {
                    // The state is read again from the index when Peek supplied none, and also
                    // whenever the EsOnly flag equals the yes response.
                    currentState = mCaseIndexController.Read(caseId, CasePropertyName.State);
                }

                // IsValidTransition decides using the state names. A rejected move writes nothing,
                // and the log treats the rejection as either already being in that state or a
                // disallowed move.
                if (CaseHelper.IsValidTransition(currentState, desiredCaseState.ToString()))
                {
                    currentState = desiredCaseState.ToString();

                    var caseRecord = new CaseRecord(caseId) { State = currentState };

                    // Closed and Resolved cases move to the History folder; other states leave
                    // CurrentFolder untouched.
                    if (currentState == CaseState.Closed.ToString() || currentState == CaseState.Resolved.ToString())
                    {
                        caseRecord.CurrentFolder = FolderNames.History;
                    }

                    if (queueId != Guid.Empty)
                    {
                        // on escalation where the user is in queue, agent should not be added and media or queues should not be removed
                        // from the case
                        if (!IsChildConversation(conversationId, mediaRecord) || queueId != mediaRecord.GetVariableData<Guid>(global::Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.Queue))
                        {
                            // A new queue is appended through the index controller rather than by
                            // replacing the list, and it also becomes the last queue.
                            if (caseRecord.Queues == null || !caseRecord.Queues.Any(q => q.Id == queueId))
                            {
                                caseRecord.LastQueueId = queueId;
                                caseRecord.LastQueueName = mConfigProvider.GetQueueNameFromId(queueId);
                                caseRecord.LastQueueReporting = mConfigProvider.GetQueueReportingFromId(queueId);
                                mCaseIndexController.AddNestedQueueRecordToCaseRecord(caseRecord, new List<NestedQueueRecord> { new NestedQueueRecord(queueId, caseRecord.LastQueueReporting, caseRecord.LastQueueName) });
                            }

                            // Agent entries follow the same rule and also need a non-empty
                            // agentId.
                            if (agentId != Guid.Empty && (caseRecord.Agents == null || !caseRecord.Agents.Any(a => a.Id == agentId)))
                            {
                                caseRecord.LastAgentId = agentId;
                                caseRecord.LastAgentName = mConfigProvider.GetAgentNameFromId(agentId);
                                caseRecord.LastAgentReporting = mConfigProvider.GetAgentReportingFromId(agentId);
                                mCaseIndexController.AddNestedAgentRecordToCaseRecord(caseRecord, new List<NestedAgentRecord> { new NestedAgentRecord(agentId, caseRecord.LastAgentReporting, caseRecord.LastAgentName, DateTime.UtcNow) });
                            }
                            // The media type comes from the CaseMediaType variable, not from
                            // nodeType as on the insert path.
                            caseRecord.LastMediaType = mediaRecord.GetVariableData<string>(global::Elderix.Routing.Workflow.Common.Variable.SystemVariableConstants.CaseMediaType);
                            if (caseRecord.MediaTypes == null || !caseRecord.MediaTypes.Any(n => n.MediaType == caseRecord.LastMediaType))
                            {
                                mCaseIndexController.AddNestedMediaTypeRecordToCaseRecord(caseRecord, new List<NestedMediaTypeRecord> { new NestedMediaTypeRecord(caseRecord.LastMediaType) });
                            }
                        }
                    }

                    if (contact != null)
                    {
                        if (contact.GetType() == typeof(ElasticsearchContact))
                        {
                            // The list starts empty here, before the index is checked for stored
                            // contacts.
                            caseRecord.Contacts = new List<NestedContactRecord>();
                            var readNestedContactRecord = new NestedContactRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone, ((ElasticsearchContact)contact).Extension);
                            var caseContacts = new List<NestedContactPropertyName>
                            {
                                NestedContactPropertyName.Email,
                                NestedContactPropertyName.Phone,
                                NestedContactPropertyName.MobilePhone,
                                NestedContactPropertyName.Name,
                                NestedContactPropertyName.Id
                            };

                            // When stored contacts exist, the new one is added unless an entry
                            // matches it by email, phone or mobile phone; otherwise it becomes the
                            // only contact. Matching here uses contact details, not the Id as in
                            // UpdateCaseContact.
                            if (Util.GetNestedContactRecords(mCaseIndexController.Read(caseId, caseContacts)).Any())
                            {
                                // if contact does not exist then add it. contact found in edge case where email of agent is same as caller's numbers
                                if (!caseRecord.Contacts.Any(c => c.Email == readNestedContactRecord.Email || c.Phone == readNestedContactRecord.Phone || c.MobilePhone == readNestedContactRecord.MobilePhone))
                                    caseRecord.Contacts.Add(readNestedContactRecord);
                            }
                            else
                            {
                                caseRecord.Contacts = new List<NestedContactRecord> { readNestedContactRecord };
                            }
                        }
                        else if (contact.GetType() == typeof(DirectoryContact))
                        {
                            caseRecord.Directory = new List<NestedDirectoryRecord>();
                            var readNestedDirectoryRecord = new NestedDirectoryRecord(contact.Id, contact.Name, contact.Email, contact.Phone, contact.MobilePhone, ((DirectoryContact)contact).Type.ToString());

                            var caseDirectory = new List<NestedDirectoryPropertyName>
                            {
                                NestedDirectoryPropertyName.Email,
                                NestedDirectoryPropertyName.Phone,
                                NestedDirectoryPropertyName.MobilePhone,
                                NestedDirectoryPropertyName.Name,
                                NestedDirectoryPropertyName.Id
                            };

                            // Directory contacts follow the same pattern, matching on email, phone
                            // or mobile phone.
                            if (Util.GetNestedDirectoryRecords(mCaseIndexController.Read(caseId, caseDirectory)).Any())
                            {
                                if (!caseRecord.Directory.Any(d => d.Email == readNestedDirectoryRecord.Email || d.Phone == readNestedDirectoryRecord.Phone || d.MobilePhone == readNestedDirectoryRecord.MobilePhone))
                                    caseRecord.Directory.Add(readNestedDirectoryRecord);

                            }
                            else
                            {
                                caseRecord.Directory = new List<NestedDirectoryRecord> { readNestedDirectoryRecord };
                            }
                        }
                    }
                    // As on insert, a case with no contact may gain an agent found from the email
                    // address, for email or chat only.
                    if (contact == null)
                    {
                        if (nodeType == jaltaRen.Lookup.NodeTypes.Email || nodeType == jaltaRen.Lookup.NodeTypes.InstantMessage)
                        {
                            AddAgentToCaseIfEmailBelongsToEmployee(conversationId, caseRecord, nodeType, email);
                        }
                    }

                    // The record is written only after every field is set, and the log then
                    // records the new state.
                    await mCaseIndexController.UpdateAsync(caseRecord);

                    this.ConversationLog(GenericLevel.Debug, conversationId, string.Format("Updated Elasticsearch Case Id '{0}'. State = {1}", caseId, currentState));
                    return caseRecord;
                }
                else
                {
                    this.ConversationLog(GenericLevel.Debug, conversationId, string.Format("Elasticsearch Case Id '{0}' was not updated. It was already in the desired state '{1}' or not allowed to transition", caseId, currentState));
                    return null;
                }
            }
            catch (Exception excp)
            {
                // Exceptions from any read, lookup or write above end here, so the caller sees
                // null, just as for a rejected transition.
                this.ConversationLog(GenericLevel.Warn, conversationId, string.Format("Elasticsearch Case Id '{0}' could not be updated. {1}", caseId, excp.Message));
                return null;
            }
        }

        /// <summary>
        /// Adds to caseRecord.Agents, in memory only, the agent whose employee's email matches
        /// ignoring case and whose media server type equals nodeType; the caller persists the
        /// record. An empty email, no matching employee or no such agent leaves the record
        /// unchanged. Exceptions are logged and swallowed, so the surrounding insert or update
        /// continues.
        /// </summary>
        private void AddAgentToCaseIfEmailBelongsToEmployee(string conversationId, CaseRecord caseRecord, jaltaRen.Lookup.NodeTypes nodeType, string email)
        {
            try
            {
                // The first query tests for a match and the second fetches it; both use the same
                // case-insensitive comparison.
                if (!string.IsNullOrEmpty(email) && mConfigProvider.Employees.Query((empList) => empList.Any(emp => string.Equals(emp.EmailAddress, email, StringComparison.OrdinalIgnoreCase))))
                {
                    var employee = mConfigProvider.Employees.Query(emps => emps.FirstOrDefault(emp => string.Equals(emp.EmailAddress, email, StringComparison.OrdinalIgnoreCase)));
                    if (employee != null)
                    {
                        // All agents linked to the employee are collected, and the one for the
                        // current media type is picked below.
                        var employeeAgents = mConfigProvider.Agents.Query(agents => agents.Where(agent => agent.EmployeeRefId == employee.ID));
                        if (employeeAgents != null && employeeAgents.Any())
                        {
                            var agent = employeeAgents.FirstOrDefault(employeeAgent => employeeAgent.MediaServerType == nodeType);

                            // A null list is replaced by an empty one, so the record ends up with
                            // an Agents list even when no agent is added.
                            if (caseRecord.Agents == null)
                            {
                                caseRecord.Agents = new List<NestedAgentRecord>();
                            }

                            // The Id check stops the same agent from being added twice, for
                            // example when it was already added through agentId.
                            if (agent != null && caseRecord.Agents.All(a => a.Id != agent.ID))
                            {
                                caseRecord.Agents.Add(new NestedAgentRecord(agent.ID, this.mConfigProvider.GetAgentReportingFromId(agent.ID), this.mConfigProvider.GetAgentNameFromId(agent.ID), DateTime.UtcNow));
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                this.ConversationLog(GenericLevel.Warn, conversationId, "Agent could not be added to Elasticsearch Case Id '{0}'. {1}", caseRecord.Id, excp.Message);
            }
        }
    }
}
