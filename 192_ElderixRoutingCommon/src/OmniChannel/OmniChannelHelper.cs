/*
 * Keeps Elasticsearch contact, case and conversation records in step with one incoming
 * interaction, and copies matched contact data back into the media record's variables. The
 * constructor normalizes the caller's email, phone, mobile and name once. Every search, merge and
 * creation then reuses those values through one proxy built from the same media record. For voice,
 * UpdateCaseId stores <<CaseId>>; UpdateElasticsearch later reads it back, upserts the
 * conversation and the case, then links the caller's contact. Multimedia items use
 * UpdateMultimediaConversationContact. Many methods log and swallow their own exceptions and
 * return null, false or an empty value instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.BusinessObjects.OCS;
using Elderix.Routing.Common.Elasticsearch;
using MCC = jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.MCC.Server.Common;
using Client = jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using SystemNoteType = jaltaRen.MCC.Server.Common.Models.SystemNoteType;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common.Properties;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Common.Providers;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Common.Logging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using Elderix.Routing.Common.Interfaces;
using Contact = Elderix.Routing.Common.Elasticsearch.Contact;

namespace Elderix.Routing.Common.OmniChannel
{
    /// <summary>
    /// Update contact and case information in Elasticsearch for omni-channel reporting features 
    /// </summary>
    public class OmniChannelHelper
    {
        #region 

        /// <summary>
        /// Media record of the current interaction. Its variables (&lt;&lt;CaseId&gt;&gt;,
        /// &lt;&lt;MediaId&gt;&gt;, &lt;&lt;Name&gt;&gt; and others) are read and written here. It
        /// is also passed to every log call and to the proxy.
        /// </summary>
        private IMediaRecord MediaRecord { get; set; }
        /// <summary>
        /// Used only by UpdateMultimediaConversationContact as the conversation to attach a contact
        /// to. Voice updates take their id from callId or from the global call id variables
        /// instead.
        /// </summary>
        private string ConversationId { get; set; }
        private string Name { get; set; }
        /// <summary>
        /// Copied into every contact search model, created contact and inserted case as SiteKey or
        /// SiteId, so lookups and new records carry the same site.
        /// </summary>
        private Guid SiteKey { get; set; }
        /// <summary>
        /// Trimmed in the constructor but not otherwise validated, so any non-blank text counts as
        /// an email strong key.
        /// </summary>
        private string Email { get; set; }
        /// <summary>
        /// After the constructor this holds only digits with an optional leading '+'. It can still
        /// be empty, so IsValidPhoneNumber guards each use.
        /// </summary>
        private string Phone { get; set; }
        private string MobilePhone { get; set; }
        /// <summary>
        /// The pattern is non-greedy, so each '&lt;...&gt;' tag is matched separately.
        /// '&lt;b&gt;555&lt;/b&gt;' becomes '555' instead of losing everything between the first
        /// '&lt;' and the last '&gt;'.
        /// </summary>
        private static readonly Regex mHtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);
        /// <summary>
        /// A single proxy built in the constructor serves all Elasticsearch and directory reads and
        /// writes. If the constructor throws before assigning it, it stays null.
        /// </summary>
        private ApiProxies.ElasticsearchProxy Proxy { get; set; }
        /// <summary>
        /// Set by UpdateCaseId. It is true only when the caller is not internal and the phone
        /// lookup found a contact with an extension, or found hits it could not resolve to one
        /// contact.
        /// </summary>
        public bool IsContactHavingAnExtension { get; private set; }
        #endregion

        /// <summary>
        /// Names the caller attribute that drives a contact search. The other two attributes are
        /// then either merged into the matched contact or used as fallback search keys.
        /// </summary>
        public enum StrongKeyType
        {
            Email,
            Phone,
            MobilePhone
        };
        /// <summary>
        /// Normalizes the caller attributes once, so every later search and comparison uses the
        /// same form. Example: phone '&lt;span&gt;+1 (555) 123-4567&lt;/span&gt;' loses its tags,
        /// is trimmed, and becomes '+15551234567'. Null inputs become empty strings. Any exception
        /// is logged and swallowed; fields assigned before the failing step keep their values and
        /// the rest stay at their defaults.
        /// </summary>
        public OmniChannelHelper(IRenvoVikDiagnostics renvoVikDiagnostics, IMediaRecord mediaRecord, string conversationId, Guid siteKey, string email, string phone, string mobilePhone, string name)
        {
            try
            {
                MediaRecord = mediaRecord;
                ConversationId = conversationId;
                SiteKey = siteKey;
                Email = (email ?? string.Empty).Trim();
                // Tags are removed before the digit filter, so digits inside tag text such as
                // '<x1>' do not end up in the number.
                Phone = StripNonNumericCharactersExceptLeadingPlus(mHtmlRegex.Replace(phone ?? string.Empty, string.Empty).Trim());
                MobilePhone = StripNonNumericCharactersExceptLeadingPlus(mHtmlRegex.Replace(mobilePhone ?? string.Empty, string.Empty).Trim());
                Name = (name ?? string.Empty).Trim();
                Proxy = new ApiProxies.ElasticsearchProxy(renvoVikDiagnostics, mediaRecord);
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
        }

        /// <summary>
        /// Builds a comparison key from the last ten digits of a number, read backwards, so numbers
        /// that differ only in country prefix or punctuation compare equal. Example: '+1 (555)
        /// 123-4567' keeps the digits '15551234567', reverses them to '76543215551' and returns
        /// '7654321555'. '555-123-4567' gives the same key. Null or empty input is returned
        /// unchanged, and input with no digits returns an empty string.
        /// </summary>
        public static string ReverseAndKeepUpTo10Digits(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                char[] arr = s.Where(c => char.IsDigit(c)).ToArray();
                Array.Reverse(arr);
                string result = new string(arr);
                return result.Substring(0, Math.Min(result.Length, 10));
            }
            return s;
        }

        /// <summary>
        /// Removes every non-digit character and restores a '+' only when the input started with
        /// one. '+1-555' becomes '+1555', while '1+555' becomes '1555'. Null or empty input is
        /// returned as is.
        /// </summary>
        private string StripNonNumericCharactersExceptLeadingPlus(string phoneNumber)
        {
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                Regex rgx = new Regex("[^\\d]");
                string ret = rgx.Replace(phoneNumber, string.Empty);
                if (phoneNumber.StartsWith("+"))
                {
                    ret = "+" + ret;
                }
                return ret;
            }

            return phoneNumber;
        }

        /// <summary>
        /// Finds the stored contact that matches the caller, or uses the one passed in. It may move
        /// that contact's phone into the mobile field, then copies its values into empty
        /// media-record variables. Returns the contact used, or null when none was found, the found
        /// one had an extension, or an exception was logged. The search model is built even when a
        /// contact is passed, because the variable update needs it to tell which caller values were
        /// empty.
        /// </summary>
        public ElasticsearchContact UpdateOmniChannelVariables(ElasticsearchContact contact = null)
        {
            ElasticsearchContact contactFound = null;

            try
            {
                ElasticsearchContact contactModel = BuildElasticsearchContactModel();
                // A contact passed in skips the search, and with it GetContact's rule that drops
                // contacts with an extension.
                contactFound = contact ?? GetContact(contactModel);
                if (contactFound != null)
                {
                    // Runs before the variable update, so a phone moved into MobilePhone is
                    // offered to <<MobilePhoneNumber>> rather than <<PhoneNumber>>.
                    SwitchPhoneAndMobilePhoneIfNeeded(contactFound);

                    UpdateOmniChannelVariables(contactFound, contactModel);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return contactFound;
        }

        /// <summary>
        /// Chooses the case id for this interaction and stores it in &lt;&lt;CaseId&gt;&gt;.
        /// Internal callers skip the extension lookup. If the caller's phone maps to a contact with
        /// an extension, or to hits that cannot be resolved, a fresh id is generated. Otherwise
        /// FindUsableCase looks for a reusable case for contactInfo within siteId and falls back to
        /// a fresh id. Both async calls are waited on synchronously, so this blocks the calling
        /// thread.
        /// </summary>
        public string UpdateCaseId(string contactInfo, Guid siteId, Configuration.IConfigProvider configProvider, Guid mediaServerId)
        {
            // Reset first so the result of an earlier call on the same instance does not carry
            // over.
            IsContactHavingAnExtension = false;

            string caseId = string.Empty;

            if (IsInternalContact(configProvider, mediaServerId))
            {
                IsContactHavingAnExtension = false;
            }
            else
            {
                // A cancelled or faulted lookup leaves the flag false, so the method goes on as if
                // no extension was found.
                IsContactHavingAnExtensionForPhone().ContinueWith(t =>
                {
                    if (!t.IsCanceled && !t.IsFaulted)
                    {
                        IsContactHavingAnExtension = t.Result;
                    }
                }).Wait();
            }

            if (!IsContactHavingAnExtension)
            {
                FindUsableCase(contactInfo, siteId).ContinueWith(t =>
                {
                    caseId = t.Result;
                }).Wait();
            }
            else
            {
                // We have an extension for the current SN: always assign a new caseId
                caseId = TicketHelper.GetUniqueCode(6);
            }

            // UpdateElasticsearch reads <<CaseId>> back from the media record rather than taking
            // it as a parameter. This write is how the two calls share the id.
            MediaRecord.UpdateVariableData("<<CaseId>>", caseId,false);

            return caseId;
        }

        /// <summary>
        /// Records a voice interaction in Elasticsearch in three steps: upsert the voice
        /// conversation, upsert the case as Open with the queue if any, then link the caller's
        /// contact to the case and the conversation. Returns without writing when
        /// &lt;&lt;MediaId&gt;&gt; is empty. The conversation and case writes are waited on. The
        /// contact work runs in continuations that nothing waits on, so it may still be running
        /// when this method returns.
        /// </summary>
        public void UpdateElasticsearch(global::Elderix.Routing.Common.Configuration.IConfigProvider configProvider, QueueBase queue, string callId, NodeTypes nodeType)
        {
            try
            {
                var mediaId = MediaRecord.GetVariableData<Guid>("<<MediaId>>");

                if (!ValidateBeforeUpdatingElasticsearch(mediaId))
                {
                    return;
                }

                // A CaseId should have been set at this point. Did our earlier call to UpdateCaseId() work?
                // If it didn't, we'll wait a little bit and see what AFR says.
                string caseId = MediaRecord.GetVariableData<string>("<<CaseId>>");
                // Polls the variable up to 16 times at 250 ms intervals, so about 4 seconds at
                // most pass before a new id is generated below.
                int numWaits = 0;
                while (string.IsNullOrEmpty(caseId) && numWaits < 16)
                {
                    System.Threading.Thread.Sleep(System.TimeSpan.FromMilliseconds(250));
                    ++numWaits;
                    caseId = MediaRecord.GetVariableData<string>("<<CaseId>>");
                }

                // The custom variable list feeds both the secondary call id lookup and the
                // SupplementalDetails of the conversation record.
                var variables = Providers.WorkflowProvider.CreateCustomVariableList(MediaRecord, WorkflowType.B2BUA, Languages.English_UnitedStates);
                var secondGlobalCallId = GetSecondaryGlobalCallId(variables, nodeType);
                // For callbacks with a secondary or global call id, that id replaces callId as the
                // conversation id. If both are empty, callId is kept.
                var conversationId = string.IsNullOrEmpty(secondGlobalCallId) ? callId : secondGlobalCallId;

                if (string.IsNullOrEmpty(caseId))
                {
                    // UpdateCaseId() didn't work above and we've never identified a case before, so just reset everything now
                    this.ConversationLog(Level.Warning, MediaRecord, "The case Id was not set yet, which is abnormal... Setting a new one now");
                    caseId = TicketHelper.GetUniqueCode(6);
                    MediaRecord.UpdateVariableData("<<CaseId>>", caseId, false);
                }
                else if (MediaRecord.GetVariableData<bool>("<<CreateNewCase>>"))
                {
                    // We already have a caseId from earlier, but the call flow has decided that we have to create a new case anyway
                    caseId = TicketHelper.GetUniqueCode(6);
                    MediaRecord.UpdateVariableData("<<CaseId>>", caseId,false);
                    this.ConversationLog(Level.Info, conversationId, "A new case Id was generated because the CreateNewCase variable was set to True: '{0}'", caseId);
                }

                // <<DNIS>> becomes the conversation's ToAddress, while the normalized caller phone
                // becomes its FromAddress.
                var elasticsearchConversation = BuildElasticsearchConversationModel(conversationId, mediaId, caseId, MediaRecord.GetVariableData<string>("<<DNIS>>"), variables, queue);             

                // Waited on so the voice record exists before UpdateVoiceRecordContact later peeks
                // for it.
                UpsertVoiceRecord(elasticsearchConversation).Wait();

                // The case is upserted without a contact here. The contact is attached afterwards
                // by UpdateCaseContactForVoice, which sends a case object holding only the id and
                // a contact list. Guid.Empty stands for no queue.
                UpsertCase(configProvider, caseId, null, MCC.CaseState.Open, nodeType, (queue != null ? queue.PKey : Guid.Empty), Guid.Empty).Wait();

                // Internal callers are not searched or upserted. The conversation update gets a
                // null contact and false for updateTemporaryField. The continuation only logs, and
                // only when that update faulted.
                if (IsInternalContact(configProvider, mediaId))
                {
                    UpdateVoiceRecordContact(conversationId, null, false).ContinueWith(upsertVoiceRecordContactTask =>
                        this.ConversationLog(Level.Error, MediaRecord,
                            "Error upserting voice record with contact information in Elasticsearch"),
                        TaskContinuationOptions.OnlyOnFaulted);
                }
                else
                {
                    // Upsert contact is the default when the caller Id is known
                    UpsertContact(OmniChannelHelper.StrongKeyType.Phone, configProvider).ContinueWith(upsertContactTask =>

                    {
                        // UpsertContact catches its own exceptions, so Result is either a contact
                        // or null. Both following updates accept null; the case update simply
                        // returns false.
                        Contact contact = upsertContactTask.Result;

                        // The conversation update is chained after the case update finishes,
                        // whatever its result. This overload of UpsertContact does not drop
                        // contacts with an extension; UpdateCaseContactForVoice and
                        // UpdateVoiceRecordContact each apply that check themselves.
                        UpdateCaseContactForVoice(caseId, contact).ContinueWith(updateCaseTask =>
                        {
                            UpdateVoiceRecordContact(conversationId, contact, true).ContinueWith(upsertVoiceRecordContactTask =>
                                this.ConversationLog(Level.Error, MediaRecord,
                                    "Error upserting voice record with contact information in Elasticsearch"),
                                TaskContinuationOptions.OnlyOnFaulted);
                        });
                    });
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
        }

        /// <summary>
        /// Handles non-voice items identified by ConversationId. It finds or creates the contact
        /// using the strong key implied by nodeType, then attaches it to the conversation of the
        /// matching media type. The case is not touched. The contact is returned even when the
        /// conversation update reports false, since that result is not checked. Null means no
        /// contact was found or an exception was logged.
        /// </summary>
        public async Task<Contact> UpdateMultimediaConversationContact(NodeTypes nodeType, Configuration.IConfigProvider configProvider)
        {
            try
            {
                var upsertedContact = await UpsertContact(nodeType, configProvider);

                if (upsertedContact == null)
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Unable to find any contact! Item ID: {0}", this.ConversationId);
                    return null;
                }

                await UpdateConversationContact(GetMediaType(nodeType), this.ConversationId, upsertedContact, false);

                return upsertedContact;
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, MediaRecord, "Unable to update conversation contacts for multimedia conversation Id {0}",
                    this.ConversationId);
                Logger.Log(ex);
                return null;
            }
        }

        /// <summary>
        /// Searches contacts by the caller's phone alone. Returns true when the resolved match has
        /// an extension, or when the hits could not be resolved, because GetElasticsearchContact
        /// then returns null. No valid phone, no hits, or an exception gives false.
        /// </summary>
        private async Task<bool> IsContactHavingAnExtensionForPhone()
        {
            try
            {
                if (IsValidPhoneNumber(Phone))
                {
                    ElasticsearchContact elasticsearchContactModel =
                        BuildElasticsearchContactModel(StrongKeyType.Phone);

                    var contacts = await Proxy.GetElasticsearchContacts(elasticsearchContactModel, 5);

                    var searchedProperties = GetSearchedContactProperties(elasticsearchContactModel);

                    if (contacts != null && contacts.Any())
                    {
                        string searchAnalysis;
                        var contact = GetElasticsearchContact(searchedProperties, contacts, out searchAnalysis);
                        // A null contact here means several hits could not be told apart. It is
                        // treated the same as an extension, which makes UpdateCaseId generate a
                        // fresh case id.
                        if (contact == null || !CollectionUtil.IsNullOrEmpty(contact.Extension))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return false;
        }

        /// <summary>
        /// Asks the proxy for a reusable case only when the caller has a valid phone, even though
        /// the lookup key passed is contactInfo. With no valid phone, an empty result or an error,
        /// a fresh id from TicketHelper replaces the empty value.
        /// </summary>
        private async Task<string> FindUsableCase(string contactInfo, Guid siteKey)
        {
            var caseId = string.Empty;

            try
            {
                if (IsValidPhoneNumber(Phone))
                {
                    caseId = await Proxy.FindReusableCase(contactInfo, siteKey);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
            
            if (string.IsNullOrEmpty(caseId))
            {
                caseId = TicketHelper.GetUniqueCode(6);
            }

            return caseId;
        }

        #region UpdateElasticServer

        /// <summary>
        /// An anonymous or invalid phone only logs a warning and does not stop the update; only an
        /// empty media id does. Returns true to continue.
        /// </summary>
        private bool ValidateBeforeUpdatingElasticsearch(Guid mediaServerId)
        {
            if (!IsValidPhoneNumber(Phone))
            {
                this.ConversationLog(Level.Warning, MediaRecord,
                    "The caller was anonymous: no contact record will be created, and a new case will be assigned.");
            }

            if (mediaServerId == Guid.Empty)
            {
                this.ConversationLog(Level.Error, MediaRecord,
                    "Cannot upsert Elasticsearch case, voice and contact records because the [{0}] information is missing",
                    "mediaId");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the voice conversation document in the Active folder, with Inbound as the last
        /// agent action. Custom variables are flattened to string pairs, with null values stored as
        /// empty strings. A null or empty dictionary leaves SupplementalDetails null. Queue fields
        /// are set only when a queue is given.
        /// </summary>
        private ElasticsearchConversation BuildElasticsearchConversationModel(string conversationId, Guid mediaServerId, string caseId, string to, Dictionary<Client.ImplicitlyLowerCasedKey, object> variables, QueueBase queue)
        {
            ElasticsearchConversation elasticsearchConversationModel =
                new ElasticsearchConversation
                {
                    ConversationId = conversationId,
                    MediaType = MediaType.Voice,
                    MediaServerId = mediaServerId,
                    Folder = FolderNames.Active,
                    LastAgentAction = ActionType.Inbound,
                    Case = caseId,
                    ToAddress = to,
                    FromAddress = Phone,
                    FromName = Name,
                    SupplementalDetails = variables != null && variables.Any()
                        ? variables.ToDictionary(
                         kvp => kvp.Key.ToString(),
                         kvp => kvp.Value == null ? string.Empty : kvp.Value.ToString())
                        : null
                };

            if (queue != null)
            {
                elasticsearchConversationModel.QueueId = queue.PKey;
                elasticsearchConversationModel.QueueName = queue.Name;
                elasticsearchConversationModel.QueueReporting = queue.Reporting;
            }

            return elasticsearchConversationModel;
        }

        /// <summary>
        /// Only CallBack nodes use an alternate id: SecondaryGlobalCallId when it is set, otherwise
        /// GlobalCallId, which may itself be empty. A null variable list or any other node type
        /// gives an empty string, and the caller then falls back to callId.
        /// </summary>
        private string GetSecondaryGlobalCallId(Dictionary<Client.ImplicitlyLowerCasedKey, object> variables, NodeTypes nodeType)
        {
            if (variables != null && nodeType == NodeTypes.CallBack)
            {
                var secondaryGlobalCallId = MediaRecord.GetVariableData<string>("<<SecondaryGlobalCallId>>");
                if (!string.IsNullOrEmpty(secondaryGlobalCallId))
                {
                    return secondaryGlobalCallId;
                }
                else
                {
                    var globalCallId = MediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                    return globalCallId;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Peeks for the conversation, then sends a PUT when it exists or a POST when it does not.
        /// The continuation blocks on whichever request it chose. Exceptions, including a faulted
        /// peek surfacing through Result, are logged. The method returns false on every path;
        /// UpdateElasticsearch only waits on it.
        /// </summary>
        private async Task<bool> UpsertVoiceRecord(ElasticsearchConversation elasticsearchConversation)
        {
            try
            {
                await
                    Proxy.PeekElasticsearchVoiceConversation(elasticsearchConversation.ConversationId)
                        .ContinueWith(
                            t =>
                                t.Result
                                    ? Proxy.PutElasticsearchConversation(elasticsearchConversation).Result
                                    : Proxy.PostElasticsearchConversation(elasticsearchConversation).Result);
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return false;
        }

        /// <summary>
        /// Builds a search model from every caller attribute that is present: the email when
        /// non-blank, and each valid phone together with its reversed ten-digit key.
        /// UpdateOmniChannelVariables later uses this model's empty fields to decide which
        /// variables may be filled from the found contact.
        /// </summary>
        private ElasticsearchContact BuildElasticsearchContactModel()
        {
            ElasticsearchContact searchModel = new ElasticsearchContact();

            try
            {
                // Site key is gettable from call Workflow.
                searchModel.SiteKey = SiteKey;

                // Email might be empty
                if (!string.IsNullOrWhiteSpace(Email))
                {
                    searchModel.Email = Email;
                }

                // Phone number and mobile phone number might be absent, or internal
                if (IsValidPhoneNumber(Phone))
                {
                    searchModel.Phone = Phone;
                    searchModel.ReversePhone = ReverseAndKeepUpTo10Digits(Phone);
                }
                if (IsValidPhoneNumber(MobilePhone))
                {
                    searchModel.MobilePhone = MobilePhone;
                    searchModel.ReverseMobilePhone = ReverseAndKeepUpTo10Digits(MobilePhone);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return searchModel;
        }

        /// <summary>
        /// Builds a search model from one attribute only, so a lookup by one key is not affected by
        /// the others. The Email case copies Email even when it is blank, while the phone cases
        /// leave their fields unset for an invalid number. Callers check for a non-blank key before
        /// searching.
        /// </summary>
        private ElasticsearchContact BuildElasticsearchContactModel(StrongKeyType strongKeyType)
        {
            ElasticsearchContact searchModel = new ElasticsearchContact();

            try
            {
                // Site key is gettable from call Workflow.
                searchModel.SiteKey = SiteKey;

                switch (strongKeyType)
                {
                    case StrongKeyType.Email:

                        searchModel.Email = Email;
                        break;

                    case StrongKeyType.Phone:

                        if (IsValidPhoneNumber(Phone))
                        {
                            searchModel.Phone = Phone;
                            searchModel.ReversePhone = ReverseAndKeepUpTo10Digits(Phone);
                        }
                        break;

                    case StrongKeyType.MobilePhone:

                        if (IsValidPhoneNumber(MobilePhone))
                        {
                            searchModel.MobilePhone = MobilePhone;
                            searchModel.ReverseMobilePhone = ReverseAndKeepUpTo10Digits(MobilePhone);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return searchModel;
        }

        /// <summary>
        /// Directory counterpart of the single-key search model. It carries only the raw attribute,
        /// with no site key or reversed number.
        /// </summary>
        private DirectoryContact BuildDirectoryContactModel(StrongKeyType strongKeyType)
        {
            DirectoryContact directoryContactModel = new DirectoryContact();

            try
            {
                switch (strongKeyType)
                {
                    case StrongKeyType.Email:

                        directoryContactModel.Email = Email;
                        break;

                    case StrongKeyType.Phone:

                        if (IsValidPhoneNumber(Phone))
                        {
                            directoryContactModel.Phone = Phone;
                        }
                        break;

                    case StrongKeyType.MobilePhone:

                        if (IsValidPhoneNumber(MobilePhone))
                        {
                            directoryContactModel.MobilePhone = MobilePhone;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return directoryContactModel;
        }

        /// <summary>
        /// Accepts an optional leading '+' followed by one or more digits, '*' or '#', after
        /// trimming. '+15551234567' and '*72' pass; '+', '' and '555-1234' fail. The constructor
        /// has already removed '*' and '#' from Phone and MobilePhone, so for those fields this
        /// means a non-empty digit string with an optional '+'.
        /// </summary>
        private bool IsValidPhoneNumber(string phoneNumber)
        {
            return !string.IsNullOrWhiteSpace(phoneNumber) && Regex.IsMatch(phoneNumber.Trim(), @"^\+?[\*#0-9]+$");
        }

        /// <summary>
        /// Searches with the combined model and resolves the hits to one contact. A contact with an
        /// extension is discarded, so these variables are not filled from it. The search analysis
        /// is logged either way, and null is returned on failure.
        /// </summary>
        private ElasticsearchContact GetContact(ElasticsearchContact contactModel)
        {
            try
            {
                string searchedProperties;

                var contacts = GetContacts(contactModel, out searchedProperties);

                string searchAnalysis;
                var contact = GetElasticsearchContact(searchedProperties, contacts, out searchAnalysis);

                if (contact != null && !CollectionUtil.IsNullOrEmpty(contact.Extension))
                {
                    contact = null;
                }

                this.ConversationLog(Level.Info, MediaRecord,
                    (contact == null ?
                    "{0}: the OmniChannel system variables won't be updated." :
                    "{0}: updating the OmniChannel system variables accordingly..."), searchAnalysis);

                return contact;
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return null;
        }

        /// <summary>
        /// Resolves search hits to one contact or null, and explains the outcome in searchAnalysis
        /// for logging. A single hit wins outright. With exactly two hits, the one with more
        /// non-blank strong keys wins; on a tie, the only named one wins. Otherwise the caller's
        /// Name must appear, ignoring case, in exactly one hit's name. Failing that, a prefix of
        /// Name is tried. Any other outcome returns null.
        /// </summary>
        private ElasticsearchContact GetElasticsearchContact(string searchedProperties, IReadOnlyList<ElasticsearchContact> contacts, out string searchAnalysis)
        {
            try
            {
                if (contacts == null || !contacts.Any())
                {
                    searchAnalysis = string.Format("{0} (searched '{1}')", "No Elasticsearch contacts found", searchedProperties);
                    return null;
                }

                if (contacts.Count == 1)
                {
                    searchAnalysis = string.Format("{0} (searched '{1}')", "Elasticsearch contact found", searchedProperties);
                    return contacts[0];
                }

                // Example: a hit with email and phone (2 keys) beats a hit with phone only (1
                // key). Two hits with equal counts where both or neither have a name fall through
                // to name matching.
                if (contacts.Count == 2)
                {
                    int first = GetElasticsearchContactStrongKeyCount(contacts[0]);
                    int second = GetElasticsearchContactStrongKeyCount(contacts[1]);

                    if (first > second)
                    {
                        searchAnalysis = string.Format("{0} (searched '{1}')", "Elasticsearch contact found", searchedProperties);
                        return contacts[0];
                    }
                    else if (first < second)
                    {
                        searchAnalysis = string.Format("{0} (searched '{1}')", "Elasticsearch contact found", searchedProperties);
                        return contacts[1];
                    }
                    else if (string.IsNullOrEmpty(contacts[0].Name) || string.IsNullOrEmpty(contacts[1].Name))
                    {
                        if (!string.IsNullOrEmpty(contacts[0].Name) || !string.IsNullOrEmpty(contacts[1].Name))
                        {
                            searchAnalysis = string.Format("{0} (searched '{1}')", "Elasticsearch contact found", searchedProperties);
                            return string.IsNullOrEmpty(contacts[0].Name) ? contacts[1] : contacts[0];
                        }
                    }
                }

                // Without a caller name, more than one hit cannot be resolved. This includes a
                // two-hit tie that fell through above.
                if (string.IsNullOrWhiteSpace(Name))
                {
                    searchAnalysis = string.Format("{0} (searched '{1}')", "Too many Elasticsearch contacts found", searchedProperties);
                    return null;
                }

                // This is containment, not equality. Caller 'Doe' matches both 'Jane Doe' and 'Jon
                // Doerr', which counts as two matches and returns null.
                var sameContacts = contacts.Where(contact => !string.IsNullOrWhiteSpace(contact.Name) && contact.Name.ToLowerInvariant().Contains(Name.ToLowerInvariant())).ToList();
                if (sameContacts.Count == 1)
                {
                    searchAnalysis = string.Format("{0} (searched '{1};name contains {2}')", "Elasticsearch contact found", searchedProperties, Name);
                    return sameContacts[0];
                }
                if (sameContacts.Count > 1)
                {
                    searchAnalysis = string.Format("{0} (searched '{1};name contains {2}')", "Too many Elasticsearch contacts found", searchedProperties, Name);
                    return null;
                }

                // Second-time search using shortened name (Contact.Name has been built by contatenating firstName and lastName)
                string shorterName = Name.Length > 5 ? Name.Substring(0, 5) : (Name.Length > 3 ? Name.Substring(0, 3) : Name);
                // Prefix rule: names longer than 5 characters keep their first 5, names of length
                // 4 or 5 keep their first 3, and shorter names are kept whole. 'Janette' tries
                // 'Janet' and 'Jane' tries 'Jan'. When the prefix equals the full name (3
                // characters or fewer), a retry would repeat the failed search, so null is
                // returned.
                if (shorterName.ToLowerInvariant() == Name.ToLowerInvariant())
                {
                    searchAnalysis = string.Format("{0} (searched '{1}', found no match whose name contains '{2}', and the name is too small to try to refine the search)", "Too many Elasticsearch contacts found", searchedProperties, Name);
                    return null;
                }

                var sameContactsForShortName = contacts.Where(contact => !string.IsNullOrWhiteSpace(contact.Name) && contact.Name.ToLowerInvariant().Contains(shorterName.ToLowerInvariant())).ToList();
                int count = sameContactsForShortName.Count();
                if (count == 0)
                {
                    searchAnalysis = string.Format("{0} (searched '{1}', found too many matches, found no match whose name contains '{2}', then found no match whose name contains the shorter name '{3}')", "Too many Elasticsearch contacts found", searchedProperties, Name, shorterName);
                    return null;
                }
                if (count == 1)
                {
                    searchAnalysis = string.Format("{0} (searched '{1}', found too many matches, found no match whose name contains '{2}', then found a match using the shorter name '{3}')", "Elasticsearch contact found", searchedProperties, Name, shorterName);
                    return sameContactsForShortName[0];
                }
                
                // Several hits share the prefix. searchAnalysis records this and the method
                // reaches the final return of null.
                searchAnalysis = string.Format("{0} (searched '{1}', found too many matches, found no match whose name contains '{2}', then found too many matches whose name contains the shorter name '{3}')", "Too many Elasticsearch contacts found", searchedProperties, Name, shorterName);
            }
            catch (Exception ex)
            {
                // On any exception searchAnalysis still gets a value, as an out parameter must,
                // and null is returned.
                this.ConversationLog(MediaRecord, ex);
                searchAnalysis = "Search analysis failed";
            }

            return null;
        }

        /// <summary>
        /// Counts the non-blank strong keys (email, mobile, phone) on a stored contact, giving 0 to
        /// 3; whitespace-only values do not count. It is used only to break ties between two hits.
        /// </summary>
        private int GetElasticsearchContactStrongKeyCount(ElasticsearchContact elasticsearchContact)
        {
            int count = 0;

            if (!string.IsNullOrEmpty(elasticsearchContact.Email) && !string.IsNullOrWhiteSpace(elasticsearchContact.Email))
            {
                ++count;
            }

            if (!string.IsNullOrEmpty(elasticsearchContact.MobilePhone) && !string.IsNullOrWhiteSpace(elasticsearchContact.MobilePhone))
            {
                ++count;
            }

            if (!string.IsNullOrEmpty(elasticsearchContact.Phone) && !string.IsNullOrWhiteSpace(elasticsearchContact.Phone))
            {
                ++count;
            }

            return count;
        }

        /// <summary>
        /// Picks one directory hit. With several hits and a caller name, a unique name containment
        /// (ignoring case) wins, then the first AD user, then the first AD group. In every other
        /// case, including a single hit or no caller name, the first hit is returned. Null or empty
        /// input gives null.
        /// </summary>
        private DirectoryContact GetDirectoryContact(IReadOnlyList<DirectoryContact> contacts)
        {
            try
            {
                if (contacts == null || !contacts.Any())
                {
                    return null;
                }

                if (contacts.Count > 1 && !string.IsNullOrWhiteSpace(Name))
                {
                    var sameContacts = contacts.Where(contact => !string.IsNullOrWhiteSpace(contact.Name) && contact.Name.ToLowerInvariant().Contains(Name.ToLowerInvariant())).ToList();
                    if (sameContacts.Count() == 1)
                    {
                        return sameContacts[0];
                    }

                    var sameAdUserContacts = contacts.Where(contact => contact.Type == DirectoryContactType.ADUser).ToList();
                    if (sameAdUserContacts.Count >= 1)
                    {
                        return sameAdUserContacts[0];
                    }

                    var sameGroupContacts = contacts.Where(contact => contact.Type == DirectoryContactType.ADGroup).ToList();
                    if (sameGroupContacts.Count >= 1)
                    {
                        return sameGroupContacts[0];
                    }
                }

                return contacts[0];
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return null;
        }

        /// <summary>
        /// Handles a stored contact whose only number is in Phone but equals the caller's mobile.
        /// When the stored MobilePhone is empty and the last ten digits of the stored Phone match
        /// the caller's mobile, the number is moved to MobilePhone and written back. Example:
        /// stored Phone '5551234567' and caller mobile '+15551234567' both reduce to '7654321555'.
        /// If the write fails or throws, the in-memory contact is restored to its stored form.
        /// </summary>
        private void SwitchPhoneAndMobilePhoneIfNeeded(ElasticsearchContact contact)
        {
            if (contact != null &&
                string.IsNullOrEmpty(contact.MobilePhone) && 
                !string.IsNullOrEmpty(MobilePhone) && 
                (ReverseAndKeepUpTo10Digits(contact.Phone) == ReverseAndKeepUpTo10Digits(MobilePhone)))
            {
                var phone = contact.Phone;

                contact.MobilePhone = phone;
                contact.Phone = string.Empty;

                ElasticsearchContact contactUpdated = null;
                try
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Switching phone and mobile phone for contact id {0}", contact.Id);

                    // Result blocks until the PUT finishes. A failed request throws there and is
                    // caught below, and the finally block then restores the fields.
                    var task = Proxy.PutElasticsearchContact(contact);

                    if (task.IsFaulted || task.Exception != null)
                    {
                        this.ConversationLog(Level.Error, MediaRecord, "Elasticsearch contact Id {0} could not be updated", contact.Id);
                    }
                    else
                    {
                        contactUpdated = task.Result;
                    }
                }
                catch (Exception ex)
                {
                    this.ConversationLog(MediaRecord, ex);
                }
                finally
                {
                    // contactUpdated stays null on every failure path; it is the only signal used
                    // to undo the swap.
                    if (contactUpdated == null)
                    {
                        contact.Phone = phone;
                        contact.MobilePhone = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Fills a media-record variable only where the caller supplied no value and the stored
        /// contact has one, so caller data is not overwritten here. contactModel holds the caller's
        /// values as they went into the search model, so an invalid phone counts as missing.
        /// </summary>
        private void UpdateOmniChannelVariables(ElasticsearchContact contact, ElasticsearchContact contactModel)
        {
            try
            {
                var strongKeys = GetStrongKeys();
                UpdateOmniChannelVariable(strongKeys, "<<Email>>", contactModel.Email, contact.Email);
                UpdateOmniChannelVariable(strongKeys, "<<PhoneNumber>>", contactModel.Phone, contact.Phone);
                UpdateOmniChannelVariable(strongKeys, "<<MobilePhoneNumber>>", contactModel.MobilePhone, contact.MobilePhone);

                // Name rule: the stored name is used when it is non-blank and the caller name is
                // blank, has no space, or the stored name has a space. Example: caller 'Jane' with
                // stored 'Jane Doe' updates <<Name>>, while caller 'Jane Doe' with stored 'Doe'
                // does not.
                if (!string.IsNullOrWhiteSpace(contact.Name) && (string.IsNullOrWhiteSpace(Name) || !Name.Contains(" ") || contact.Name.Contains(" ")))
                {
                    this.ConversationLog(Level.Debug, MediaRecord, "[{0}] Updating the OmniChannel {1} system variable to '{2}'", strongKeys, "<<Name>>", contact.Name);
                    MediaRecord.UpdateVariableData("<<Name>>", contact.Name,false);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
        }

        /// <summary>
        /// oldValue is the caller's value and newValue the stored one. The variable is written only
        /// when the first is blank and the second is not. strongKeys is used only in the log line.
        /// </summary>
        private void UpdateOmniChannelVariable(string strongKeys, string variableName, string oldValue, string newValue)
        {

            try
            {
                if (string.IsNullOrWhiteSpace(oldValue) && !string.IsNullOrWhiteSpace(newValue))
                {
                    this.ConversationLog(Level.Debug, MediaRecord, "[{0}] Updating the OmniChannel {1} system variable to '{2}'", strongKeys, variableName, newValue);
                    MediaRecord.UpdateVariableData(variableName, newValue,false);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
        }

        /// <summary>
        /// Fallback search. For each attribute other than strongKeyType that has a value, in the
        /// order email, phone, mobile, it searches by that attribute alone and tries to update the
        /// resolved hit. The first non-null update is returned. searchedProperties grows as 'A then
        /// B' for the not-found log. Returns null when no other key has a value, nothing matched,
        /// or every update returned null.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContactMatchingOtherStrongKey(StrongKeyType strongKeyType, string searchedProperties)
        {
            bool isOtherStrongKeyTypeFound = false;

            try
            {
                // The try block wraps the whole loop, so an exception in one iteration ends it and
                // the remaining keys are not tried.
                foreach (var otherStrongKeyType in GetOtherStrongKeyTypesHavingValues(strongKeyType))
                {
                    isOtherStrongKeyTypeFound = true;

                    ElasticsearchContact contactModel;

                    switch (otherStrongKeyType)
                    {
                        case StrongKeyType.Phone:
                            contactModel = BuildElasticsearchContactModel(StrongKeyType.Phone);
                            break;

                        case StrongKeyType.Email:
                            contactModel = BuildElasticsearchContactModel(StrongKeyType.Email);
                            break;

                        case StrongKeyType.MobilePhone:
                        default:
                            contactModel = BuildElasticsearchContactModel(StrongKeyType.MobilePhone);
                            break;
                    }

                    string currentSearchedProperties;
                    var contacts = GetContacts(contactModel, out currentSearchedProperties);
                    // An empty starting value, as passed from UpsertContact when the first search
                    // found nothing, means this search's description is used alone.
                    searchedProperties = (searchedProperties == string.Empty) ? currentSearchedProperties : string.Format("{0} then {1}", searchedProperties, currentSearchedProperties);

                    if (contacts != null && contacts.Any())
                    {
                        var contact = await UpdateElasticsearchContact(searchedProperties, otherStrongKeyType, contacts);

                        if (contact != null)
                        {
                            return contact;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            if (isOtherStrongKeyTypeFound)
            {
                this.ConversationLog(Level.Info, MediaRecord, "Elasticsearch contact not found (searched '{0}')", searchedProperties);
            }

            return null;
        }

        /// <summary>
        /// Lists the attributes other than the given one that can drive a search: a non-blank
        /// email, a valid phone and a valid mobile, in that fixed order. Example: for Phone, with
        /// an email and a mobile present, the result is Email then MobilePhone.
        /// </summary>
        private IEnumerable<StrongKeyType> GetOtherStrongKeyTypesHavingValues(StrongKeyType strongKeyType)
        {
            List<StrongKeyType> otherStrongKeyTypesHavingValues = new List<StrongKeyType>();

            if (strongKeyType != StrongKeyType.Email && !string.IsNullOrWhiteSpace(Email))
            {
                otherStrongKeyTypesHavingValues.Add(StrongKeyType.Email);
            }
            if (strongKeyType != StrongKeyType.Phone && IsValidPhoneNumber(Phone))
            {
                otherStrongKeyTypesHavingValues.Add(StrongKeyType.Phone);
            }
            if (strongKeyType != StrongKeyType.MobilePhone && IsValidPhoneNumber(MobilePhone))
            {
                otherStrongKeyTypesHavingValues.Add(StrongKeyType.MobilePhone);
            }

            return otherStrongKeyTypesHavingValues;
        }

        /// <summary>
        /// Synchronous contact search that also returns the searched-properties description for
        /// logging. It blocks on the proxy task with Result. An AggregateException is logged with
        /// its inner exception, unwrapped one more level when that inner one is also aggregate. Any
        /// failure returns null, which callers treat like no hits.
        /// </summary>
        private List<ElasticsearchContact> GetContacts(ElasticsearchContact contactModel, out string searchedProperties)
        {
            searchedProperties = GetSearchedContactProperties(contactModel);

            try
            {
                return Proxy.GetElasticsearchContacts(contactModel, 5).Result;
            }
            catch (Exception ex)
            {
                if (ex is AggregateException)
                {
                    this.ConversationLog(Level.Error, MediaRecord, "Elasticsearch contact could not be searched (tried to search '{0}'). {1}", searchedProperties, (ex.InnerException is AggregateException ? ex.InnerException.InnerException : ex.InnerException));
                }
                else
                {
                    this.ConversationLog(MediaRecord, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Posts a new contact built from the caller's current attributes and returns the proxy's
        /// task directly, so a failure of the request itself is not caught here. An exception
        /// raised while building or starting the request is logged, and a completed task holding
        /// null is returned.
        /// </summary>
        private Task<ElasticsearchContact> CreateElasticsearchContact()
        {
            try
            {
                this.ConversationLog(Level.Info, MediaRecord, "Creating Elasticsearch contact...");
                var elasticsearchContact = BuildElasticsearchContact();
                return Proxy.PostElasticsearchContact(elasticsearchContact);
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return Task.FromResult<ElasticsearchContact>(null);
        }

        /// <summary>
        /// Unlike the search models, this includes the name and leaves out the reversed number
        /// keys. Each attribute is set only when it is non-blank or a valid phone.
        /// </summary>
        private ElasticsearchContact BuildElasticsearchContact()
        {
            ElasticsearchContact contactModel = new ElasticsearchContact();

            try
            {
                contactModel.SiteKey = SiteKey;

                if (!string.IsNullOrWhiteSpace(Email))
                {
                    contactModel.Email = Email;
                }
                if (IsValidPhoneNumber(Phone))
                {
                    contactModel.Phone = Phone;
                }
                if (IsValidPhoneNumber(MobilePhone))
                {
                    contactModel.MobilePhone = MobilePhone;
                }
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    contactModel.Name = Name;
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return contactModel;
        }

        /// <summary>
        /// Resolves the hits to one contact and merges the caller's other attributes into it. When
        /// GetPropertiesToUpdate finds nothing new, the contact is returned without a write. A null
        /// result comes from an unresolved search or a logged failure.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContact(string searchedProperties, StrongKeyType strongKeyType, IReadOnlyList<ElasticsearchContact> contacts)
        {
            try
            {
                string searchAnalysis;
                var contactToUpdate = GetElasticsearchContact(searchedProperties, contacts, out searchAnalysis);

                // Only phone searches take this shortcut. A contact with an extension that shares
                // neither email nor mobile with the caller is returned unchanged, and later
                // extension checks reject it. For email or mobile searches, such a contact is
                // merged and written like any other.
                if (strongKeyType == StrongKeyType.Phone && contactToUpdate != null && !CollectionUtil.IsNullOrEmpty(contactToUpdate.Extension) && !CanContactWithExtensionBeAssociatedOrUpdated(contactToUpdate))
                {
                    // Nothing to update: leave the case alone
                    return contactToUpdate;
                }

                // The description also serves as the change test: an empty string means no field
                // would differ, so the PUT is skipped.
                string propertiesToUpdate = GetPropertiesToUpdate(strongKeyType, contactToUpdate);
                if (propertiesToUpdate == string.Empty)
                {
                    this.ConversationLog(Level.Verbose, MediaRecord, "{0}: No properties to update for contact with strong key {1}.", searchAnalysis, strongKeyType.ToString());
                    return contactToUpdate;
                }

                this.ConversationLog(Level.Info, MediaRecord, 
                    (contactToUpdate == null ?
                    "{0}: No contacts found to update with strong key {2}. Cannot update with newly available data ({1})." :
                    "{0}: updating it now with newly available data ({1}). Strong key {2}"), searchAnalysis, propertiesToUpdate, strongKeyType.ToString());

                if (contactToUpdate != null)
                {
                    return await UpdateElasticsearchContact(contactToUpdate, strongKeyType);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return null;
        }

        /// <summary>
        /// Merges the caller's attributes into the contact object in place and PUTs it. The result
        /// is whatever the proxy returns, or null after a logged exception.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContact(ElasticsearchContact contactToUpdate, StrongKeyType strongKeyType)
        {
            try
            {
                UpdateElasticsearchContactProperties(contactToUpdate, strongKeyType);

                return await Proxy.PutElasticsearchContact(contactToUpdate);
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return null;
        }

        /// <summary>
        /// Only attributes other than the search key are copied, so the key that found the contact
        /// is not rewritten. The name is replaced only when the stored one is blank or a single
        /// word. Example: stored 'Doe' becomes 'Jane Doe' for caller 'Jane Doe', while stored 'Jane
        /// Doe' is kept when the caller says 'Janie'.
        /// </summary>
        private void UpdateElasticsearchContactProperties(ElasticsearchContact contactToUpdate, StrongKeyType strongKeyType)
        {
            try
            {
                if (strongKeyType != StrongKeyType.Email)
                {
                    UpdateElasticsearchContactProperty(contactToUpdate, StrongKeyType.Email);
                }
                if (strongKeyType != StrongKeyType.Phone)
                {
                    UpdateElasticsearchContactProperty(contactToUpdate, StrongKeyType.Phone);
                }
                if (strongKeyType != StrongKeyType.MobilePhone)
                {
                    UpdateElasticsearchContactProperty(contactToUpdate, StrongKeyType.MobilePhone);
                }

                if (!string.IsNullOrWhiteSpace(Name) && contactToUpdate.Name != Name)
                {
                    if (string.IsNullOrWhiteSpace(contactToUpdate.Name) || !contactToUpdate.Name.Contains(" "))
                    {
                        contactToUpdate.Name = Name;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
        }

        /// <summary>
        /// Overwrites one field with the caller's value when that value is usable (a non-blank
        /// email or a valid phone) and differs from the stored one. Unusable caller values never
        /// blank out stored data.
        /// </summary>
        private void UpdateElasticsearchContactProperty(ElasticsearchContact contactToUpdate, StrongKeyType strongKeyType)
        {
            try
            {
                switch (strongKeyType)
                {
                    case StrongKeyType.Email:
                        if (!string.IsNullOrWhiteSpace(Email) && contactToUpdate.Email != Email)
                        {
                            contactToUpdate.Email = Email;
                        }
                        break;
                    case StrongKeyType.Phone:
                        if (IsValidPhoneNumber(Phone) && contactToUpdate.Phone != Phone)
                        {
                            contactToUpdate.Phone = Phone;
                        }
                        break;
                    case StrongKeyType.MobilePhone:
                        if (IsValidPhoneNumber(MobilePhone) && contactToUpdate.MobilePhone != MobilePhone)
                        {
                            contactToUpdate.MobilePhone = MobilePhone;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }
        }

        /// <summary>
        /// Creates the case when a peek reports it absent; otherwise fetches it and applies
        /// UpdateCase. A blank case id, a faulted peek or a faulted fetch returns false. The
        /// insert, fetch and update run inside continuations that block on their inner requests.
        /// Exceptions that escape are logged with their message only.
        /// </summary>
        private async Task<bool> UpsertCase(Configuration.IConfigProvider configProvider, string caseId, Contact contact, MCC.CaseState desiredCaseState, NodeTypes nodeType, Guid queueId, Guid agentId)
        {
            if (string.IsNullOrWhiteSpace(caseId))
            {
                this.ConversationLog(Level.Warning, MediaRecord, "Case id missing: the case cannot be upserted");
                return false;
            }

            try
            {
                return await Proxy.PeekElasticsearchCase(caseId).ContinueWith(peekTask =>
                {
                    if (peekTask.IsFaulted)
                    {
                        this.ConversationLog(Level.Warning, MediaRecord, "Elasticsearch Case Id '{0}' could not be peeked... Will not be able to properly upsert the case.", caseId);
                        return false;
                    }

                    if (!peekTask.Result)
                    {
                        // InsertCase runs synchronously inside the continuation and blocks on its
                        // POST.
                        return InsertCase(configProvider, contact, desiredCaseState, nodeType, queueId, agentId, caseId);
                    }

                    // The fetch is blocked on inside the outer continuation, so its bool becomes
                    // the outer task's result.
                    return Proxy.GetElasticsearchCase(caseId).ContinueWith(getTask =>
                    {
                        if (getTask.IsFaulted)
                        {
                            return false;
                        }

                        return UpdateCase(getTask.Result, configProvider, contact, desiredCaseState, queueId, agentId, nodeType);
                    }).Result;
                });
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Warning, MediaRecord, "Elasticsearch Case Id '{0}' could not be upserted. {1}", caseId, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a new case document. The media type and subject follow the node type. A creation
        /// system note is added when its localized text is available, and contact, queue and agent
        /// details are added when given. Queue and agent names and reporting values come from
        /// configProvider. Returns the POST result, or false after logging.
        /// </summary>
        private bool InsertCase(Configuration.IConfigProvider configProvider, Contact contact, MCC.CaseState desiredCaseState, NodeTypes nodeType, Guid queueId, Guid agentId, string caseId)
        {
            try
            {
                MediaType mediaType;
                string subject;
                switch (nodeType)
                {
                    case NodeTypes.EmailGateway:
                        mediaType = MediaType.Email;
                        subject = MediaRecord.GetVariableData<string>("<<Subject>>");
                        break;

                    case NodeTypes.MultimediaItemGateway:
                        mediaType = MediaType.Chat;
                        subject = MediaRecord.GetVariableData<string>("<<Subject>>");
                        break;

                    case NodeTypes.WebCallback:
                        mediaType = MediaType.WebCallback;
                        subject = MediaRecord.GetVariableData<string>("<<From>>") + " " + Properties.Resources.OpenConversation;
                        break;

                    case NodeTypes.ShortMessageServicesGateway:
                        mediaType = MediaType.ShortMessageInbound;
                        subject = Properties.Resources.SmsFrom + " " + MobilePhone;
                        break;

                    // CallBack and every unlisted node type are recorded as voice, with the
                    // caller's valid phone or the Anonymous resource in the subject.
                    case NodeTypes.CallBack:
                    default:
                        mediaType = MediaType.Voice;
                        subject = Properties.Resources.CallFrom + " " + (IsValidPhoneNumber(Phone) ? Phone : Properties.Resources.Anonymous);
                        break;
                }

                ElasticsearchCase elasticsearchCaseModel = new ElasticsearchCase
                {
                    Id = caseId,
                    State = desiredCaseState,
                    SiteId = SiteKey,
                    Subject = subject,
                    LastMediaType = mediaType,
                    WasReopened = false,
                    MediaTypes = new List<Client.NestedMediaTypeRecord>()
                    {
                        new Client.NestedMediaTypeRecord(mediaType.ToString())
                    }
                };

                // When the localized note text is blank, the case is still created, without notes.
                string systemNoteParameter = Util.BuildSystemNoteLocalizedText(SystemNoteType.CaseCreated, desiredCaseState.ToString());
                if (string.IsNullOrWhiteSpace(systemNoteParameter))
                {
                    Logger.Log(Level.Warning, "Cannot add system note for case Id {0} due to invalid system note parameter. System note type: {1}, Parameter: {2}", elasticsearchCaseModel.Id, SystemNoteType.CaseCreated.ToString(), desiredCaseState.ToString());
                }
                else
                {
                    elasticsearchCaseModel.Notes = new List<Client.NestedNoteRecord>()
                    {
                        new Client.NestedNoteRecord(TicketHelper.GetUniqueCode(6),
                        systemNoteParameter,
                        Properties.Resources.System,
                        DateTime.UtcNow,
                        DateTime.UtcNow)
                    };
                }

                // Types are compared exactly, so subclasses of either contact type are ignored. An
                // Elasticsearch contact with an extension is not attached to the case.
                if (contact != null)
                {
                    if (contact.GetType() == typeof(ElasticsearchContact))
                    {
                        if (CollectionUtil.IsNullOrEmpty(((ElasticsearchContact)contact).Extension))
                        {
                            elasticsearchCaseModel.Contacts = new List<ElasticsearchContact>() { (ElasticsearchContact)contact };
                        }
                    }
                    else if (contact.GetType() == typeof(DirectoryContact))
                    {
                        elasticsearchCaseModel.Directory = new List<DirectoryContact>() { (DirectoryContact)contact };
                    }
                }

                // Guid.Empty means no queue or agent. A given id starts its history list with a
                // single entry.
                if (queueId != Guid.Empty)
                {
                    elasticsearchCaseModel.LastQueueId = queueId;
                    elasticsearchCaseModel.LastQueueName = configProvider.GetQueueNameFromId(queueId);
                    elasticsearchCaseModel.LastQueueReporting = configProvider.GetQueueReportingFromId(queueId);

                    elasticsearchCaseModel.Queues = new List<Client.NestedQueueRecord>() {
                        new Client.NestedQueueRecord(queueId, elasticsearchCaseModel.LastQueueReporting,
                        elasticsearchCaseModel.LastQueueName)
                    };
                }

                if (agentId != Guid.Empty)
                {
                    elasticsearchCaseModel.LastAgentId = agentId;
                    elasticsearchCaseModel.LastAgentName = configProvider.GetAgentNameFromId(agentId);
                    elasticsearchCaseModel.LastAgentReporting = configProvider.GetAgentReportingFromId(agentId);

                    elasticsearchCaseModel.Agents = new List<Client.NestedAgentRecord>() {
                        new Client.NestedAgentRecord(agentId, elasticsearchCaseModel.LastAgentReporting, elasticsearchCaseModel.LastAgentName, DateTime.UtcNow)
                    };
                }

                return Proxy.PostElasticsearchCase(elasticsearchCaseModel).Result;
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, MediaRecord, "Elasticsearch Case Id '{0}' could not be inserted. {1}", caseId, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Applies one interaction to an existing case. It handles the state transition with a
        /// system note, adds the contact when it is not already listed, records queue and agent for
        /// Open or QueueWait, and updates the last media type, subject and media type list. The
        /// whole object is written with PUT and false as the second argument. Returns the PUT
        /// result, or false after logging.
        /// </summary>
        private bool UpdateCase(ElasticsearchCase elasticsearchCase, Configuration.IConfigProvider configProvider, Contact contact, MCC.CaseState desiredCaseState, Guid queueId, Guid agentId, NodeTypes nodeType)
        {
            try
            {
                // Reopening is flagged before the state logic runs. A Closed case asked to become
                // Open ends up Open with WasReopened set.
                if (elasticsearchCase.State == MCC.CaseState.Closed && desiredCaseState == MCC.CaseState.Open)
                {
                    elasticsearchCase.WasReopened = true;
                }

                bool stateChanged = false;
                // The state stays unchanged when it already equals the desired one, while an agent
                // is working the case, or when a Pending case is asked to become Targeted. A
                // request for Assigned is stored as Targeted, with no change if the case is
                // already Targeted. Example: QueueWait asked for Assigned becomes Targeted;
                // AgentWork asked for Open stays AgentWork.
                if (elasticsearchCase.State != desiredCaseState && elasticsearchCase.State != MCC.CaseState.AgentWork)
                {
                    if (!(elasticsearchCase.State == MCC.CaseState.Pending && desiredCaseState == MCC.CaseState.Targeted))
                    {
                        // Ignore the state picked based on this contact (we are just adding a second SN or a new contact to an existing case)
                        if (desiredCaseState == MCC.CaseState.Assigned)
                        {
                            if (elasticsearchCase.State != MCC.CaseState.Targeted)
                            {
                                elasticsearchCase.State = MCC.CaseState.Targeted;
                                stateChanged = true;
                            }
                        }
                        else
                        {
                            elasticsearchCase.State = desiredCaseState;
                            stateChanged = true;
                        }
                    }
                }

                // The modification date and the system note are recorded only when the state
                // actually changed.
                if (stateChanged)
                {
                    elasticsearchCase.DateStateModified = DateTime.UtcNow;

                    string systemNoteParameter = Util.BuildSystemNoteLocalizedText(SystemNoteType.CaseStateChange, elasticsearchCase.State.ToString());
                    if (string.IsNullOrWhiteSpace(systemNoteParameter))
                    {
                        Logger.Log(Level.Warning, "Cannot add system note for case Id {0} due to invalid system note parameter. System note type: {1}, Parameter: {2}", elasticsearchCase.Id, SystemNoteType.CaseStateChange.ToString(), elasticsearchCase.State.ToString());
                    }
                    else
                    {
                        if (!elasticsearchCase.Notes.Any())
                        {
                            elasticsearchCase.Notes = new List<Client.NestedNoteRecord>();
                        }
                        elasticsearchCase.Notes.Add(new Client.NestedNoteRecord(TicketHelper.GetUniqueCode(6),
                            systemNoteParameter,
                            Properties.Resources.System,
                            DateTime.UtcNow,
                            DateTime.UtcNow));
                    }
                }

                if (contact != null)
                {
                    if (contact.GetType() == typeof(ElasticsearchContact))
                    {
                        if (elasticsearchCase.Contacts == null)
                        {
                            elasticsearchCase.Contacts = new List<ElasticsearchContact>();
                        }

                        // An Elasticsearch contact is added only when it has no extension and no
                        // listed contact shares its email, phone or mobile.
                        if (CollectionUtil.IsNullOrEmpty(((ElasticsearchContact)contact).Extension) && 
                            !elasticsearchCase.Contacts.Exists(c => c.Email == contact.Email || 
                                                                    c.Phone == contact.Phone || 
                                                                    c.MobilePhone == contact.MobilePhone))
                        {
                            elasticsearchCase.Contacts.Add((ElasticsearchContact)contact);
                        }
                    }
                    else if (contact.GetType() == typeof(DirectoryContact))
                    {
                        if (elasticsearchCase.Directory == null)
                        {
                            elasticsearchCase.Directory = new List<DirectoryContact>();
                        }

                        if (!elasticsearchCase.Directory.Exists(d => d.Email == contact.Email || 
                                                                     d.Phone == contact.Phone || 
                                                                     d.MobilePhone == contact.MobilePhone))
                        {
                            elasticsearchCase.Directory.Add((DirectoryContact)contact);
                        }
                    }
                }

                // Now take care of the queue/agent information

                if (desiredCaseState == MCC.CaseState.Open || desiredCaseState == MCC.CaseState.QueueWait)
                {
                    // Queue and agent details are recorded only for Open or QueueWait requests.
                    // Each id is added to its history list once, while the Last* fields are
                    // refreshed on every such call.
                    if (queueId != Guid.Empty)
                    {
                        elasticsearchCase.LastQueueId = queueId;
                        elasticsearchCase.LastQueueName = configProvider.GetQueueNameFromId(queueId);
                        elasticsearchCase.LastQueueReporting = configProvider.GetQueueReportingFromId(queueId);

                        if (elasticsearchCase.Queues == null)
                        {
                            elasticsearchCase.Queues = new List<Client.NestedQueueRecord>();
                        }
                        if (elasticsearchCase.Queues.All(n => n.Id != queueId))
                        {
                            elasticsearchCase.Queues.Add(new Client.NestedQueueRecord(queueId, elasticsearchCase.LastQueueReporting, elasticsearchCase.LastQueueName));
                        }
                    }

                    if (agentId != Guid.Empty)
                    {
                        elasticsearchCase.LastAgentId = agentId;
                        elasticsearchCase.LastAgentName = configProvider.GetAgentNameFromId(agentId);
                        elasticsearchCase.LastAgentReporting = configProvider.GetAgentReportingFromId(agentId);

                        if (elasticsearchCase.Agents == null)
                        {
                            elasticsearchCase.Agents = new List<Client.NestedAgentRecord>();
                        }
                        if (elasticsearchCase.Agents.All(n => n.Id != agentId))
                        {
                            elasticsearchCase.Agents.Add(new Client.NestedAgentRecord(agentId, elasticsearchCase.LastAgentReporting, elasticsearchCase.LastAgentName, DateTime.UtcNow));
                        }
                    }
                }

                // The last media type comes from the node type, so CallBack and other unlisted
                // types count as voice.
                elasticsearchCase.LastMediaType = GetMediaType(nodeType);

                // The subject is reset to the caller line on every update unless a system note
                // mentions an employee-updated subject, compared ignoring case. The replacement is
                // built from Phone, or from the Anonymous resource when Phone is invalid.
                if (!elasticsearchCase.Notes.Any(n => n.From == Properties.Resources.System && n.Text.ToUpper().Contains(Properties.Resources.EmployeeUpdatedSubject.ToUpper())))
                {
                    elasticsearchCase.Subject = Properties.Resources.CallFrom + " " + (IsValidPhoneNumber(Phone) ? Phone : Properties.Resources.Anonymous);
                }

                // The media type list keeps one entry per type, matched by its string form.
                if (elasticsearchCase.MediaTypes.All(n => n.MediaType != elasticsearchCase.LastMediaType.ToString()))
                {
                    elasticsearchCase.MediaTypes.Add(new Client.NestedMediaTypeRecord(elasticsearchCase.LastMediaType.ToString()));
                }

                return Proxy.PutElasticsearchCase(elasticsearchCase, false).Result;
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, MediaRecord, "Elasticsearch Case Id '{0}' could not be updated. {1}", elasticsearchCase.Id, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds the caller's contact to an existing case without resending the rest of it. A case
        /// object holding only the id and the merged contact or directory list is sent with PUT and
        /// true as the second argument. Returns false without writing when the case id or contact
        /// is missing, the contact has an extension not tied to the caller, the case cannot be
        /// peeked or fetched, or a matching entry is already listed.
        /// </summary>
        private async Task<bool> UpdateCaseContactForVoice(string caseId, Contact contact)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(caseId))
                {
                    this.ConversationLog(Level.Warning, MediaRecord, "Case id missing: the case cannot be updated with contact information");
                    return false;
                }

                if (contact == null)
                {
                    this.ConversationLog(Level.Verbose, MediaRecord, "Contact is missing: the case cannot be updated with contact information");
                    return false;
                }

                if (contact.GetType() == typeof(ElasticsearchContact))
                {
                    if (!CollectionUtil.IsNullOrEmpty(((ElasticsearchContact)contact).Extension) && !CanContactWithExtensionBeAssociatedOrUpdated((ElasticsearchContact)contact))
                    {
                        this.ConversationLog(Level.Verbose, MediaRecord, "Matching Contact has a extension: the case cannot be updated with that contact information");
                        return false;
                    }
                }

                return await Proxy.PeekElasticsearchCase(caseId).ContinueWith(peekTask =>
                {
                    // A case that does not exist yet is not created here; UpdateElasticsearch
                    // upserts it before this runs.
                    if (peekTask.IsFaulted || !peekTask.Result)
                    {
                        this.ConversationLog(Level.Warning, MediaRecord, "Elasticsearch Case Id '{0}' could not be peeked... Will not be able to properly update the case with contact information", caseId);
                        return false;
                    }

                    return Proxy.GetElasticsearchCase(caseId).ContinueWith(getTask =>
                    {
                        if (getTask.IsFaulted || getTask.Result == null)
                        {
                            return false;
                        }

                        // The existing list from the fetched case is copied in, so earlier entries
                        // are sent along with the new one.
                        ElasticsearchCase elasticsearchCase = new ElasticsearchCase()
                        {
                            Id = caseId
                        };

                        if (contact.GetType() == typeof(ElasticsearchContact))
                        {
                            elasticsearchCase.Contacts = getTask.Result.Contacts ?? new List<ElasticsearchContact>();

                            if (CollectionUtil.IsNullOrEmpty(((ElasticsearchContact)contact).Extension) || CanContactWithExtensionBeAssociatedOrUpdated((ElasticsearchContact)contact))
                            {
                                if (!elasticsearchCase.Contacts.Exists(c => c.Email == contact.Email || c.Phone == contact.Phone || c.MobilePhone == contact.MobilePhone))
                                {
                                    elasticsearchCase.Contacts.Add((ElasticsearchContact)contact);
                                }
                                else
                                {
                                    // No contact to add: no update should be done
                                    return false;
                                }
                            }
                        }
                        else if (contact.GetType() == typeof(DirectoryContact))
                        {
                            elasticsearchCase.Directory = getTask.Result.Directory ?? new List<DirectoryContact>();

                            if (!elasticsearchCase.Directory.Exists(d => d.Email == contact.Email || d.Phone == contact.Phone || d.MobilePhone == contact.MobilePhone))
                            {
                                elasticsearchCase.Directory.Add((DirectoryContact)contact);
                            }
                            else
                            {
                                // No contact to add: no update should be done
                                return false;
                            }
                        }

                        // The true second argument sets this partial write apart from UpdateCase's
                        // full write, which passes false.
                        return Proxy.PutElasticsearchCase(elasticsearchCase, true).Result;
                    }).Result;
                });
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, MediaRecord, "Elasticsearch Case Id '{0}' could not be updated with contact/directory information. {1}", caseId, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Attaches the contact to an existing voice conversation, or records in Temporary why no
        /// contact was attached: there was no contact (with separate text for a known and an
        /// unknown ANI), or it had an extension not tied to the caller. Directory contacts also
        /// carry their type. A failed or negative peek returns false without writing.
        /// </summary>
        private async Task<bool> UpdateVoiceRecordContact(string conversationId, Contact contact, bool updateTemporaryField)
        {
            try
            {
                return await Proxy.PeekElasticsearchVoiceConversation(conversationId).ContinueWith(peekTask =>
                {
                    if (peekTask.IsFaulted || !peekTask.Result)
                    {
                        this.ConversationLog(Level.Warning, MediaRecord, "Elasticsearch Conversation Id '{0}' could not be peeked... Will not be able to properly update the conversation with contact information", conversationId);
                        return false;
                    }

                    ElasticsearchConversation elasticsearchConversation = new ElasticsearchConversation()
                    {
                        ConversationId = conversationId,
                        MediaType = MediaType.Voice
                    };

                    if (contact == null)
                    {
                        // Whether this text is stored depends on updateTemporaryField, which
                        // UpdateElasticsearch passes as false for internal callers.
                        elasticsearchConversation.Temporary = (IsValidPhoneNumber(Phone) ? "Contact not associated" : "Contact not associated because of unknown ANI");
                    }
                    else if (contact.GetType() == typeof(ElasticsearchContact))
                    {
                        if (!CollectionUtil.IsNullOrEmpty(((ElasticsearchContact)contact).Extension) && !CanContactWithExtensionBeAssociatedOrUpdated((ElasticsearchContact)contact))
                        {
                            elasticsearchConversation.Temporary = "Contact not associated because of extension";
                        }
                        else
                        {
                            elasticsearchConversation.Contacts = new List<LightDirectoryEntryModel>()
                            {
                                new LightDirectoryEntryModel()
                                {
                                    Id = contact.Id,
                                    Name =  contact.Name,
                                    Phone = contact.Phone,
                                    MobilePhone = contact.MobilePhone,
                                    Email = contact.Email
                                }
                            };
                        }
                    }
                    else if (contact.GetType() == typeof(DirectoryContact))
                    {
                        elasticsearchConversation.Directory = new List<LightDirectoryEntryModel>()
                        {
                            new LightDirectoryEntryModel()
                            {
                                Id = contact.Id,
                                Name =  contact.Name,
                                Phone = contact.Phone,
                                MobilePhone = contact.MobilePhone,
                                Email = contact.Email,
                                Type = ((DirectoryContact)contact).Type.ToString()
                            }
                        };
                    }

                    return Proxy.PutElasticsearchConversationContacts(elasticsearchConversation, updateTemporaryField).Result;
                });
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return false;
        }

        /// <summary>
        /// A contact with an extension may be used only when it matches the caller directly: the
        /// emails are equal ignoring case, or the mobiles are equal as text ignoring case or by
        /// their last ten digits. Example: caller mobile '+15551234567' and stored '555-123-4567'
        /// both reduce to '7654321555', so the contact is allowed. A match on Phone alone does not
        /// qualify.
        /// </summary>
        private bool CanContactWithExtensionBeAssociatedOrUpdated(ElasticsearchContact contactWithExtension)
        {
            return (!string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(contactWithExtension.Email) && string.Compare(Email, contactWithExtension.Email, true) == 0) ||
                   (!string.IsNullOrWhiteSpace(MobilePhone) && !string.IsNullOrWhiteSpace(contactWithExtension.MobilePhone) && (string.Compare(MobilePhone, contactWithExtension.MobilePhone, true) == 0 || string.Compare(ReverseAndKeepUpTo10Digits(MobilePhone), ReverseAndKeepUpTo10Digits(contactWithExtension.MobilePhone), true) == 0));
        }

        /// <summary>
        /// Picks the strong key from the channel: email for email and multimedia items, mobile for
        /// SMS, and phone for callbacks and any other type. Web callbacks use the email if given,
        /// else the phone if valid, else the mobile. The found or created contact is then dropped
        /// when it is an Elasticsearch contact with an extension not tied to the caller.
        /// </summary>
        private async Task<Contact> UpsertContact(NodeTypes nodeType, Configuration.IConfigProvider configProvider)
        {
            StrongKeyType strongKeyType;

            switch (nodeType)
            {
                case NodeTypes.EmailGateway:
                case NodeTypes.MultimediaItemGateway:
                    strongKeyType = StrongKeyType.Email;
                    break;

                case NodeTypes.ShortMessageServicesGateway:
                    strongKeyType = StrongKeyType.MobilePhone;
                    break;

                case NodeTypes.WebCallback:
                    strongKeyType = string.IsNullOrWhiteSpace(Email) ? (IsValidPhoneNumber(Phone) ? StrongKeyType.Phone : StrongKeyType.MobilePhone) : StrongKeyType.Email;
                    break;

                case NodeTypes.CallBack:
                default:
                    strongKeyType = StrongKeyType.Phone;
                    break;
            }

            Contact contact = await UpsertContact(strongKeyType, configProvider);
            // Only this channel-based overload drops contacts with an extension. The direct
            // UpsertContact(StrongKeyType) call in UpdateElasticsearch keeps them and relies on
            // later checks.
            if (contact != null && contact.GetType() == typeof(ElasticsearchContact))
            {
                if (!CollectionUtil.IsNullOrEmpty(((ElasticsearchContact)contact).Extension) && !CanContactWithExtensionBeAssociatedOrUpdated((ElasticsearchContact)contact))
                {
                    // A voice activity should not be associated with a contact having an extension
                    contact = null;
                }
            }

            return contact;
        }

        /// <summary>
        /// Finds or creates the caller's contact in this order. First it skips internal callers and
        /// callers with no usable attribute. Next it searches by the chosen key and merges into the
        /// resolved hit, or falls back to the other keys. Then it searches the directory when
        /// allowed and rejects an email that belongs to an employee. Otherwise it creates a new
        /// Elasticsearch contact. Returns the first contact obtained, or null after a skip or a
        /// logged exception.
        /// </summary>
        private async Task<Contact> UpsertContact(StrongKeyType strongKeyType, Configuration.IConfigProvider configProvider)
        {
            try
            {
                // The media id is passed to IsInternalContact as its media server id, which drives
                // the SIP endpoint and short-number checks.
                var mediaId = MediaRecord.GetVariableData<Guid>("<<MediaId>>");

                if (IsInternalContact(configProvider, mediaId))
                {
                    return null;
                }

                // At least one of email, valid phone or valid mobile is required. The chosen key
                // itself may still be empty; in that case the first search is skipped.
                if (string.IsNullOrWhiteSpace(Email) && !IsValidPhoneNumber(Phone) && !IsValidPhoneNumber(MobilePhone))
                {
                    this.ConversationLog(Level.Verbose, MediaRecord, "No contact parameters found: no contact will be upserted");
                    return null;
                }

                ElasticsearchContact contactModel = BuildElasticsearchContactModel(strongKeyType);
                if (!string.IsNullOrWhiteSpace(contactModel.Email) || !string.IsNullOrWhiteSpace(contactModel.Phone) || !string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    var contacts = await Proxy.GetElasticsearchContacts(contactModel, 5);

                    var searchedProperties = GetSearchedContactProperties(contactModel);

                    // Once the chosen key has hits, the method ends here. If both update paths
                    // return null, null is returned, and neither the directory search nor creation
                    // is tried.
                    if (contacts != null && contacts.Any())
                    {
                        var contact = await UpdateElasticsearchContact(searchedProperties, strongKeyType, contacts);
                        if (contact != null)
                        {
                            return contact;
                        }

                        return await UpdateElasticsearchContactMatchingOtherStrongKey(strongKeyType, searchedProperties);
                    }
                }

                // Reached when the chosen key was blank or found no hits. The other keys are then
                // searched with a fresh description.
                var elasticsearchContact = await UpdateElasticsearchContactMatchingOtherStrongKey(strongKeyType, String.Empty);
                if (elasticsearchContact != null)
                {
                    return elasticsearchContact;
                }

                // Directory search requires multi-tenancy to be off, at least one enterprise to
                // exist, and LDAP searching not to be disabled on the first enterprise.
                Enterprise enterprise = configProvider.Enterprise.ToSafeList().FirstOrDefault();
                if (!(configProvider.IsMultiTenantEnabled()) && enterprise != null && !enterprise.DisableLdapSearching)
                {
                    DirectoryContact directoryContactModel = BuildDirectoryContactModel(strongKeyType);
                    if (!string.IsNullOrWhiteSpace(directoryContactModel.Email) || !string.IsNullOrWhiteSpace(directoryContactModel.Phone) || !string.IsNullOrWhiteSpace(directoryContactModel.MobilePhone))
                    {
                        var contacts = await Proxy.GetDirectoryContacts(directoryContactModel);
                        if (contacts != null && contacts.Any())
                        {
                            var contact = GetDirectoryContact(contacts);
                            // A directory hit must also pass IsDirectoryContactValid; a hit whose
                            // numbers do not contain the searched digits is rejected.
                            if (contact != null && IsDirectoryContactValid(directoryContactModel, contact))
                            {
                                return contact;
                            }
                        }
                    }

                    var directoryContact = await GetValidDirectoryContactMatchingOtherStrongKey(strongKeyType);
                    if (directoryContact != null)
                    {
                        return directoryContact;
                    }
                }

                // Only an email-keyed model reaches this test, since contactModel.Email is set
                // only for the Email key. A match with any employee address, ignoring case,
                // prevents creation.
                if (!string.IsNullOrEmpty(contactModel.Email) && configProvider.Employees.Query<bool>(empList => empList.Any(emp => string.Equals(emp.EmailAddress, contactModel.Email, StringComparison.OrdinalIgnoreCase))))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the email address of an employee: {0})", contactModel.Email);
                    return null;
                }

                return await CreateElasticsearchContact();
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return null;
        }

        /// <summary>
        /// Decides whether the caller belongs to the organization rather than being an external
        /// contact, and logs the reason for each positive result. Checks run in this order: email
        /// against queue addresses, mail server sender addresses and aliases, and employee emails;
        /// phone against voice queue numbers, employee phones and employee line URIs; mobile
        /// against SMS queue numbers; then the SIP endpoint and short-number rules for the media
        /// server whose ID equals mediaServerId.
        /// </summary>
        private bool IsInternalContact(Configuration.IConfigProvider configProvider, Guid mediaServerId)
        {
            // The checks are lambdas, so each configuration list is queried only when its step is
            // reached. Email comparisons ignore case.
            Func<string, bool> isQueueEmailAddress = emailAddress => configProvider.EmailQueues.Query<bool>(queueList => queueList.Any(queue => ((EmailQueue)queue).AllEmailAddresses.Any(address => emailAddress.Equals(address, StringComparison.CurrentCultureIgnoreCase))));
            Func<string, bool> isMailServerEmailAddress = emailAddress => configProvider.EmailMediaSmtpServers.Query<bool>(smtpServerList => smtpServerList.Any(smtpServer => smtpServer.FromEmailAddress.Equals(emailAddress, StringComparison.CurrentCultureIgnoreCase) || smtpServer.EmailAliases.Contains(emailAddress, StringComparison.CurrentCultureIgnoreCase)));
            Func<string, bool> isEmployeeEmailAddress = emailAddress => configProvider.Employees.Query<bool>(employeeList => employeeList.Any(employee => employee.EmailAddress != null && employee.EmailAddress.Equals(emailAddress, StringComparison.CurrentCultureIgnoreCase)));


            Func<string, bool> isQueuePhoneNumber = phoneNumber => configProvider.VoiceQueues.Query<bool>(queueList => queueList.Any(queue => queue.DN.Contains(phoneNumber)));
            Func<string, bool> isEmployeePhoneNumber = phoneNumber => configProvider.Employees.Query<bool>(employeeList => employeeList.Any(employee => employee.Phone != null && employee.Phone.Contains(phoneNumber)));
            Func<string, bool> isEmployeeLineURI = phoneNumber => configProvider.Employees.Query<bool>(employeeList => employeeList.Any(employee => employee.LineURI != null && employee.LineURI.Contains(phoneNumber)));

            Func<string, bool> isQueueMobileNumber = mobilePhoneNumber => configProvider.SmsQueues.Query<bool>(queueList => queueList.Any(queue => queue.DN.Contains(mobilePhoneNumber)));

            if (!string.IsNullOrEmpty(this.Email))
            {
                if (isQueueEmailAddress(this.Email))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the email address of a queue: {0}): it will not be searched nor upserted", this.Email);
                    return true;
                }

                if (isMailServerEmailAddress(this.Email))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has an email address configured on a Mail Server: {0}): it will not be searched nor upserted", this.Email);
                    return true;
                }

                if (isEmployeeEmailAddress(this.Email))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the email address of an employee: {0}): it will not be searched nor upserted", this.Email);
                    return true;
                }
            }

            if (IsValidPhoneNumber(Phone))
            {
                if (isQueuePhoneNumber(Phone))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the phone number of a queue: {0}): it will not be searched nor upserted", Phone);
                    return true;
                }

                if (isEmployeePhoneNumber(Phone))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the phone number of an employee: {0}): it will not be searched nor upserted", Phone);
                    return true;
                }

                if (isEmployeeLineURI(Phone))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the LineURI of an employee: {0}): it will not be searched nor upserted", Phone);
                    return true;
                }
            }

            if (IsValidPhoneNumber(MobilePhone))
            {
                if (isQueueMobileNumber(MobilePhone))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has the mobile phone number of a queue: {0}): it will not be searched nor upserted", MobilePhone);
                    return true;
                }
            }

            //One more possible check, is it is a SIP phone.
            var mediaServers = configProvider.MediaServers.Query(mediaServerList => mediaServerList.Where(mediaServer => ((Entity<MediaServerBase>)mediaServer).ID == mediaServerId));
            // On a NetSwitch media server, a caller whose Phone equals the LineUri of a known
            // endpoint device is internal.
            if (mediaServers.Any()&& mediaServers.First().MediaServerType == NodeTypes.NetSwitch 
                && configProvider.EntityCache.GetDevices<Endpoint>(ep => ep.LineUri == Phone).Any())
            {
                this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it is an SIP EndPoint): it will not be searched nor upserted", Phone);
                return true;
            }

            // Short numbers: when Phone has fewer characters than the server's MinDigitsDialed (a
            // leading '+' counts), the caller is internal. The exception is a NetSwitch server
            // where Phone is not an employee line URI: the number is only logged as PBX-internal
            // and is still searched. Example: with MinDigitsDialed 7, '4321' on such a NetSwitch
            // gives false.
            if (IsValidPhoneNumber(Phone) && mediaServers.Any() && Phone.Length < mediaServers.First().MinDigitsDialed)
            {
                if (mediaServers.First().MediaServerType == NodeTypes.NetSwitch && !isEmployeeLineURI(Phone))
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external, but internal to PBX (it has a phone number with less than {0} digits): it'll be searched or upserted", mediaServers.First().MinDigitsDialed);
                }
                else
                {
                    this.ConversationLog(Level.Info, MediaRecord, "Contact is not external (it has a phone number with less than {0} digits): it will not be searched nor upserted", mediaServers.First().MinDigitsDialed);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Directory counterpart of the other-key fallback. It tries each other attribute that has
        /// a value, in the order email, phone, mobile, and returns the first resolved hit that
        /// passes IsDirectoryContactValid. An exception stops the loop. Null is returned when no
        /// other key has a value or nothing matched.
        /// </summary>
        private async Task<Contact> GetValidDirectoryContactMatchingOtherStrongKey(StrongKeyType strongKeyType)
        {
            bool isOtherStrongKeyTypeFound = false;

            try
            {
                foreach (var otherStrongKeyType in GetOtherStrongKeyTypesHavingValues(strongKeyType))
                {
                    isOtherStrongKeyTypeFound = true;

                    DirectoryContact directoryContactModel;

                    switch (otherStrongKeyType)
                    {
                        case StrongKeyType.Phone:
                            directoryContactModel = BuildDirectoryContactModel(StrongKeyType.Phone);
                            break;

                        case StrongKeyType.Email:
                            directoryContactModel = BuildDirectoryContactModel(StrongKeyType.Email);
                            break;

                        case StrongKeyType.MobilePhone:
                        default:
                            directoryContactModel = BuildDirectoryContactModel(StrongKeyType.MobilePhone);
                            break;
                    }

                    var contacts = await Proxy.GetDirectoryContacts(directoryContactModel);
                    if (contacts != null && contacts.Any())
                    {
                        var contact = GetDirectoryContact(contacts);
                        if (contact != null && IsDirectoryContactValid(directoryContactModel, contact))
                        {
                            return contact;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            if (isOtherStrongKeyTypeFound)
            {
                this.ConversationLog(Level.Info, MediaRecord, "Directory contact not found using strong keys other than {0}", strongKeyType.ToString());
            }

            return null;
        }

        /// <summary>
        /// A directory hit is accepted when its digits contain the searched number's digits (a
        /// leading '+' is ignored). A searched phone or mobile may match the hit's phone or
        /// mobile. A searched email needs no further check.
        /// </summary>
        private bool IsDirectoryContactValid(DirectoryContact directoryContactModel, DirectoryContact directoryContact)
        {
            // Example: a searched '+15551234567' reduces to '15551234567'. That is contained in
            // '1555123456799', the digits of a hit phone '1 (555) 123-4567 x99', so the hit is
            // accepted.
            Regex rgx = new Regex("[^\\d]");

            if (!string.IsNullOrWhiteSpace(directoryContactModel.Phone))
            {
                if (!CollectionUtil.IsNullOrEmpty(directoryContact.Phone) && rgx.Replace(directoryContact.Phone, string.Empty).Contains(rgx.Replace(directoryContactModel.Phone, string.Empty)))
                {
                    return true;
                }

                if (!CollectionUtil.IsNullOrEmpty(directoryContact.MobilePhone) && rgx.Replace(directoryContact.MobilePhone, string.Empty).Contains(rgx.Replace(directoryContactModel.Phone, string.Empty)))
                {
                    return true;
                }
            }
            else if (!string.IsNullOrWhiteSpace(directoryContactModel.MobilePhone))
            {
                if (!CollectionUtil.IsNullOrEmpty(directoryContact.Phone) && rgx.Replace(directoryContact.Phone, string.Empty).Contains(rgx.Replace(directoryContactModel.MobilePhone, string.Empty)))
                {
                    return true;
                }

                if (!CollectionUtil.IsNullOrEmpty(directoryContact.MobilePhone) && rgx.Replace(directoryContact.MobilePhone, string.Empty).Contains(rgx.Replace(directoryContactModel.MobilePhone, string.Empty)))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attaches a contact to a conversation of the given media type. Unlike the voice path it
        /// does not peek first, and for Elasticsearch contacts it also copies the extension.
        /// contact must not be null: GetType would throw and the catch would return false. The
        /// proxy's result is not inspected, so true only means that no exception occurred.
        /// </summary>
        private async Task<bool> UpdateConversationContact(MediaType mediaType, string conversationId, Contact contact, bool updateTemporaryField)
        {
            try
            {
                ElasticsearchConversation elasticsearchConversation = new ElasticsearchConversation()
                {
                    MediaType = mediaType,
                    ConversationId = conversationId
                };

                if (contact.GetType() == typeof(ElasticsearchContact))
                {
                    elasticsearchConversation.Contacts = new List<LightDirectoryEntryModel>()
                    {
                        new LightDirectoryEntryModel()
                        {
                            Id = contact.Id,
                            Name =  contact.Name,
                            Phone = contact.Phone,
                            MobilePhone = contact.MobilePhone,
                            Email = contact.Email,
                            Extension = ((ElasticsearchContact)contact).Extension
                        }
                    };
                }
                else if (contact.GetType() == typeof(DirectoryContact))
                {
                    elasticsearchConversation.Directory = new List<LightDirectoryEntryModel>()
                    {
                        new LightDirectoryEntryModel()
                        {
                            Id = contact.Id,
                            Name =  contact.Name,
                            Phone = contact.Phone,
                            MobilePhone = contact.MobilePhone,
                            Email = contact.Email,
                            Type = ((DirectoryContact)contact).Type.ToString()
                        }
                    };
                }

                await Proxy.PutElasticsearchConversationContacts(elasticsearchConversation, updateTemporaryField);
                this.ConversationLog(Level.Info, MediaRecord, "Contacts upserted successfully in conversation Id {0}", conversationId);
                return true;
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, MediaRecord, "Unable to upsert contacts in conversation. {0}", ex.Message);
                return false;
            }
        }
        #endregion

        #region Private Support Methods
        /// <summary>
        /// Maps a node type to the media type recorded on cases and conversations. CallBack and
        /// every other unlisted type map to Voice, matching the default in InsertCase.
        /// </summary>
        private static MediaType GetMediaType(jaltaRen.Lookup.NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.EmailGateway:
                    return MediaType.Email;

                case NodeTypes.MultimediaItemGateway:
                    return MediaType.Chat;

                case NodeTypes.WebCallback:
                    return MediaType.WebCallback;

                case NodeTypes.ShortMessageServicesGateway:
                    return MediaType.ShortMessageInbound;

                default:
                    return MediaType.Voice;
            }
        }

        /// <summary>
        /// Builds a readable description of a search model for log messages. The email is written
        /// without a label, and a lone phone or lone mobile is described as matching either field.
        /// Example: a site key plus Phone '+15551234567' alone gives
        /// 'siteId:&lt;key&gt;;phone:+15551234567 OR mobilephone:+15551234567'. The trailing ' OR '
        /// is removed, or the trailing ';' when only the site key is present.
        /// </summary>
        private string GetSearchedContactProperties(ElasticsearchContact contactModel)
        {
            StringBuilder sb = new StringBuilder();
            string searchedProperties = "";

            try
            {
                if (contactModel.SiteKey != Guid.Empty)
                {
                    sb.Append("siteId:");
                    sb.Append(contactModel.SiteKey);
                    sb.Append(";");
                }

                if (!string.IsNullOrWhiteSpace(contactModel.Email))
                {
                    sb.Append(contactModel.Email);
                    sb.Append(" OR ");
                }

                if (!string.IsNullOrWhiteSpace(contactModel.Phone))
                {
                    sb.Append("phone:");
                    sb.Append(contactModel.Phone);
                    if (string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                    {
                        sb.Append(" OR mobilephone:");
                        sb.Append(contactModel.Phone);
                    }
                    sb.Append(" OR ");
                }

                if (!string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    sb.Append("mobilephone:");
                    sb.Append(contactModel.MobilePhone);
                    if (string.IsNullOrWhiteSpace(contactModel.Phone))
                    {
                        sb.Append(" OR phone:");
                        sb.Append(contactModel.MobilePhone);
                    }
                    sb.Append(" OR ");
                }

                if (sb.Length > 0)
                {
                    searchedProperties = sb.ToString();
                    if (searchedProperties.EndsWith(";"))
                    {
                        searchedProperties = searchedProperties.TrimEnd(';').Trim();
                    }
                    else if (searchedProperties.EndsWith(" OR "))
                    {
                        searchedProperties = searchedProperties.Substring(0, searchedProperties.Length - " OR ".Length);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return searchedProperties;
        }

        /// <summary>
        /// Joins the caller's usable email, phone and mobile with ';' for log prefixes, as in
        /// 'email;phone'. Returns 'Anonymous' when none is usable.
        /// </summary>
        private string GetStrongKeys()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (!string.IsNullOrWhiteSpace(Email))
                {
                    sb.Append(Email);
                    sb.Append(";");
                }

                if (IsValidPhoneNumber(Phone))
                {
                    sb.Append(Phone);
                    sb.Append(";");
                }

                if (IsValidPhoneNumber(MobilePhone))
                {
                    sb.Append(MobilePhone);
                    sb.Append(";");
                }

                if (sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                else
                {
                    sb.Append("Anonymous");
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return sb.ToString();
        }
       
        /// <summary>
        /// Describes the caller attributes other than the search key that the stored contact lacks
        /// or holds differently, plus the name when the stored one is blank or a different single
        /// word. The result is used for logging and as a change test. A null contact lists every
        /// usable attribute. Example: key Phone, a caller email with an empty stored email, and
        /// caller 'Jane Doe' with stored 'Doe' give 'Email:&lt;email&gt;;Name:Jane Doe'.
        /// </summary>
        private string GetPropertiesToUpdate(StrongKeyType strongKeyType, ElasticsearchContact elasticsearchContact)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                switch (strongKeyType)
                {
                    case StrongKeyType.Email:
                        if (IsValidPhoneNumber(Phone))
                        {
                            if (elasticsearchContact == null || elasticsearchContact.Phone != Phone)
                            {
                                sb.Append("Phone:");
                                sb.Append(Phone);
                                sb.Append(";");
                            }
                        }
                        if (IsValidPhoneNumber(MobilePhone))
                        {
                            if (elasticsearchContact == null || elasticsearchContact.MobilePhone != MobilePhone)
                            {
                                sb.Append("MobilePhone:");
                                sb.Append(MobilePhone);
                                sb.Append(";");
                            }
                        }
                        break;
                    case StrongKeyType.Phone:
                        if (!string.IsNullOrWhiteSpace(Email))
                        {
                            if (elasticsearchContact == null || elasticsearchContact.Email != Email)
                            {
                                sb.Append("Email:");
                                sb.Append(Email);
                                sb.Append(";");
                            }
                        }
                        if (IsValidPhoneNumber(MobilePhone))
                        {
                            if (elasticsearchContact == null || elasticsearchContact.MobilePhone != MobilePhone)
                            {
                                sb.Append("MobilePhone:");
                                sb.Append(MobilePhone);
                                sb.Append(";");
                            }
                        }
                        break;
                    case StrongKeyType.MobilePhone:
                        if (!string.IsNullOrWhiteSpace(Email))
                        {
                            if (elasticsearchContact == null || elasticsearchContact.Email != Email)
                            {
                                sb.Append("Email:");
                                sb.Append(Email);
                                sb.Append(";");
                            }
                        }
                        if (IsValidPhoneNumber(Phone))
                        {
                            if (elasticsearchContact == null || elasticsearchContact.Phone != Phone)
                            {
                                sb.Append("Phone:");
                                sb.Append(Phone);
                                sb.Append(";");
                            }
                        }
                        break;
                }

                // The name counts as a change under the same rule
                // UpdateElasticsearchContactProperties uses to replace it.
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    if (elasticsearchContact == null || string.IsNullOrWhiteSpace(elasticsearchContact.Name) || (elasticsearchContact.Name != Name && !elasticsearchContact.Name.Contains(" ")))
                    {
                        sb.Append("Name:");
                        sb.Append(Name);
                        sb.Append(";");
                    }
                }

                if (sb.Length > 0)
                {
                    // Removes the trailing ';'. When nothing was appended the result stays empty,
                    // which UpdateElasticsearchContact reads as no change.
                    sb.Remove(sb.Length - 1, 1);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(MediaRecord, ex);
            }

            return sb.ToString();
        }
        #endregion
    }
}
