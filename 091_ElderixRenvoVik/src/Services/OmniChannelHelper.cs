/*
 * Finds, updates or creates a contact record in a contact search index, using the email, phone,
 * mobile phone and name fixed at construction. Email, phone and mobile phone act as strong keys.
 * UpsertContactHavingPhone first searches by phone through GetContacts and
 * GetElasticsearchContacts, which build an OR query string. GetContact then narrows the hits to a
 * single contact by name, GetPropertiesToUpdate works out what differs, and the
 * UpdateElasticsearchContact overloads write the record, clear empty fields and read it back. When
 * the phone search yields nothing, the other strong keys are tried in turn, and a new contact is
 * inserted only when no search finds anything. Most methods catch and log their own exceptions,
 * then return null, false or a partly filled object instead of throwing.
 */
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using Elderix.RenvoVik.Controllers;
using Elderix.RenvoVik.Infrastructure.DirectorySearch;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// One instance carries the values of one lookup, and every method reads those values. Only the
    /// constructor sets the private properties, so create a new instance to search with different
    /// data.
    /// </summary>
    public class OmniChannelHelper
    {
        /// <summary>
        /// The lazy pattern removes each shortest span from '&lt;' to the next '&gt;', so
        /// "&lt;b&gt;555&lt;/b&gt;0123" becomes "5550123". It is applied to the phone inputs here
        /// and again before every write to the index.
        /// </summary>
        private static readonly Regex mHtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);

        private readonly ISearch mSearch;
        private readonly IContactIndexController mContactIndexController;
        /// <summary>
        /// When true, IsPhoneFoundInActiveDirectory returns false without running a directory
        /// query.
        /// </summary>
        private readonly bool mDisableLdapSearching;

        /// <summary>
        /// These are the fields that can identify a contact. Each search uses one key, and an
        /// update fills in the other keys from this instance's values.
        /// </summary>
        public enum StrongKeyType
        {
            Email,
            Phone,
            MobilePhone
        }

        /// <summary>
        /// Used only to tag log entries.
        /// </summary>
        private string ConversationId { get; set; }
        private string Name { get; set; }
        private Guid SiteKey { get; set; }
        private string Email { get; set; }
        private string Phone { get; set; }
        private string MobilePhone { get; set; }
        /// <summary>
        /// When true, searches pass SiteKey to the index, and
        /// CanContactWithPhoneBeIndexedAsExternalContact skips the directory lookup.
        /// </summary>
        private Boolean IsMultiTenant { get; set; }

        /// <summary>
        /// Phone and MobilePhone have tags stripped, and null becomes an empty string. Email and
        /// Name are stored as given and may be null. Any exception is logged, which leaves the
        /// fields assigned before it in place and the rest at their defaults.
        /// </summary>
        public OmniChannelHelper(string conversationId, Guid siteKey, string email, string phone, string mobilePhone, string name, ISearch search, IContactIndexController contactIndexController, bool isMultiTenant, bool disableLdapSearching)
        {
            try
            {
                this.ConversationId = conversationId;
                this.SiteKey = siteKey;
                this.Email = email;
                this.Phone = OmniChannelHelper.mHtmlRegex.Replace(phone ?? string.Empty, string.Empty);
                this.MobilePhone = OmniChannelHelper.mHtmlRegex.Replace(mobilePhone ?? string.Empty, string.Empty);
                this.Name = name;
                this.mSearch = search;
                this.mContactIndexController = contactIndexController;
                this.IsMultiTenant = isMultiTenant;
                this.mDisableLdapSearching = disableLdapSearching;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Returns true when the phone passes every filter and either matches an indexed contact,
        /// is absent from the directory, or maps to a directory entry that counts as a contact. The
        /// ref arguments are assigned only on the paths that find a match, so on other paths the
        /// caller's values are left as they were.
        /// </summary>
        public bool CanContactWithPhoneBeIndexedAsExternalContact(IConfiguration configuration, Guid mediaServerId, bool isReverseSearchRequired, ref DirectoryEntryModel activeDirectoryContact, ref ContactSearchResultItem elasticsearchContactItem)
        {
            try
            {
                // Rejects a phone that is empty or that DirectoryController.CheckValidPhoneNumbers
                // does not accept.
                if (string.IsNullOrEmpty(this.Phone) || 
                    !DirectoryController.CheckValidPhoneNumbers(Phone))
                {
                    return false;
                }

                // An unknown media server id rejects the phone. So does a phone shorter than that
                // server's MinDigitsDialed: with MinDigitsDialed 7, "12345" (5 characters) returns
                // false.
                List<MediaServerBase> mediaServerList = configuration.MediaServers.Query(mediaServerList => mediaServerList.Where(mediaServer => mediaServer.ID == mediaServerId)).ToList();
                if (!mediaServerList.Any() || this.Phone.Length < mediaServerList.First().MinDigitsDialed)
                {
                    return false;
                }

                // This is a comma-separated list of prefixes from settings. RemoveEmptyEntries
                // drops blank items, so a value such as ",," yields no prefixes.
                string[] dialAsIsExclusionList = Settings.Default.DialAsIsExclusionList.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                // Only the first four characters at most are checked for '*' or '#'. Taking
                // Math.Min-style care keeps Substring in range for short numbers. "12*4" is
                // rejected, while "12345*" passes this check.
                int amountOfDigitsToTake = this.Phone.Length < 4 ? this.Phone.Length : 4;

                if (this.Phone.Substring(0, amountOfDigitsToTake).Contains('*') || this.Phone.Substring(0, amountOfDigitsToTake).Contains('#'))
                {
                    return false;
                }

                // Any configured prefix that the phone starts with rejects it. With the list
                // "9,00", the phone "0044123" is rejected through "00".
                if (dialAsIsExclusionList.Length != 0)
                {
                    foreach (var stringToCompare in dialAsIsExclusionList)
                    {
                        if (this.Phone.StartsWith(stringToCompare))
                        {
                            return false;
                        }
                    }
                }

                // A phone equal to the Dialable value of any voice agent or extension
                // (case-insensitive, current culture) is treated as internal and rejected.
                if ((new Func<string, bool>(phone => configuration.GetVoiceAgents().Any(a => a.Dialable.Equals(phone, StringComparison.CurrentCultureIgnoreCase))
                                                     || configuration.GetExtensions().Any(e => e.Dialable.Equals(phone, StringComparison.CurrentCultureIgnoreCase))))(this.Phone))
                {
                    ////Ignore the custom ANI
                    return false;
                }

                // The same number goes into both Phone and MobilePhone, so a contact that stores
                // it in either field matches. The search below uses the default top of 1, so at
                // most one result is requested.
                ElasticsearchContact criteria = new ElasticsearchContact { Phone = this.Phone, MobilePhone = this.Phone };
                if (isReverseSearchRequired)
                {
                    // Adds the last ten characters at most, in reverse order, as extra query
                    // clauses on the reversephone and reversemobilephone fields.
                    criteria.ReversePhone = ReverseAndKeepUpTo10Digits(this.Phone);
                    criteria.ReverseMobilePhone = ReverseAndKeepUpTo10Digits(this.Phone);
                }

                // Blocks on the task. Search exceptions surface wrapped in an AggregateException
                // and are caught by the handler below.
                IEnumerable<ContactSearchResultItem> elasticsearchResults = GetElasticsearchContacts(criteria).Result;

                if (elasticsearchResults.Any())
                {
                    elasticsearchContactItem = elasticsearchResults.First();
                    return true;
                }

                // The directory is consulted only in single-tenant mode. An entry that is found
                // qualifies when it is an ADContact, or when the setting lets AD users and groups
                // qualify too.
                if (!this.IsMultiTenant && this.IsPhoneFoundInActiveDirectory(this.Phone, ref activeDirectoryContact))
                {
                    return (activeDirectoryContact.Type == DirectoryEntryType.ADContact) ||
                        Settings.Default.TreatADUsersAndGroupsLikeADContactsForOutboundInteractions;
                }

                // The phone matched neither the index nor the directory, so it may be indexed.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            // Reached only after an exception was logged.
            return false;
        }

        public async Task<ElasticsearchContact> UpsertContactHavingPhone(IConfiguration configuration, bool isReverseSearchRequired)
        {
            try
            {
                string searchedProperties;
                // The model holds Phone, plus ReversePhone when requested, and searchedProperties
                // receives a readable description for the logs. GetContacts returns null when the
                // search fails, and that is handled the same way as no hits.
                var contacts = this.GetContacts(this.BuildElasticsearchContactModel(StrongKeyType.Phone, isReverseSearchRequired), out searchedProperties);

                if (contacts != null && contacts.Any())
                {
                    // This returns null when GetContact cannot settle on one contact or the write
                    // fails. In either case the other strong keys are tried next, but a new
                    // contact is not created on this branch.
                    var contact = await UpdateElasticsearchContact(searchedProperties, StrongKeyType.Phone, contacts);
                    if (contact != null)
                    {
                        return contact;
                    }

                    return await this.UpdateElasticsearchContactMatchingOtherStrongKey(StrongKeyType.Phone, searchedProperties, isReverseSearchRequired);
                }

                // Creation happens only when no other strong key leads to a contact. That includes
                // the case where there are no other keys with values.
                return (await this.UpdateElasticsearchContactMatchingOtherStrongKey(StrongKeyType.Phone, searchedProperties, isReverseSearchRequired)) ??
                    this.CreateElasticsearchContact();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Builds a model from the constructor values and inserts it. InsertElasticsearchContact
        /// catches its own failures and returns null, which is passed straight back. The final
        /// return serves only an exception raised in this method itself, and it returns the built
        /// but unsaved model.
        /// </summary>
        public ElasticsearchContact CreateElasticsearchContact()
        {
            ElasticsearchContact elasticsearchContact = null;
            try
            {
                Logger.Log(this, Level.Detail, this.ConversationId,
                    "Creating elastic search contact...");

                elasticsearchContact = this.BuildElasticsearchContact();

                // Create the Elasticsearch contact
                return this.InsertElasticsearchContact(elasticsearchContact);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return elasticsearchContact;
        }

        /// <summary>
        /// Reverses the whole string and keeps the first ten characters, which is the last ten
        /// characters of the input in reverse order. "12345678901234" becomes "4321098765". It
        /// counts characters, not digits, and an empty string returns empty.
        /// </summary>
        public static string ReverseAndKeepUpTo10Digits(string s)
        {
            var charArray = s.ToCharArray();
            Array.Reverse(charArray);
            string reversed = new string(charArray);
            return reversed.Substring(0, Math.Min(reversed.Length, 10));
        }

        /// <summary>
        /// A single hit is returned through the ref argument. With several hits, the user, group
        /// and contact counts are logged and the first hit in search order is used.
        /// </summary>
        private bool IsPhoneFoundInActiveDirectory(string phone, ref DirectoryEntryModel activeDirectoryContact)
        {
            if (this.mDisableLdapSearching)
            {
                return false;
            }

            var search = new LdapSearch(true);
            var ldapResults = search.Search(phone).ToList();
            if (!ldapResults.Any())
            {
                // This phone # is not the phone # of a AD record
                return false;
            }

            if (ldapResults.Count == 1)
            {
                activeDirectoryContact = ldapResults.First();
                return true;
            }

            var usersCount = ldapResults.Count(r => r.Type == DirectoryEntryType.ADUser);
            var groupsCount = ldapResults.Count(r => r.Type == DirectoryEntryType.ADGroup);
            var contactsCount = ldapResults.Count(r => r.Type == DirectoryEntryType.ADContact);
            Logger.Log(this, Level.Detail, this.ConversationId,
                $"Found many Active Directory records matching phone number {phone}: {usersCount} user(s), {groupsCount} group(s), {contactsCount} contact(s), will use the first one.");

            activeDirectoryContact = ldapResults.First();

            return true;
        }

        /// <summary>
        /// Keeps the model's Id when one is present, and otherwise takes a code from
        /// TicketHelper.GetUniqueCode(6). It throws, and the handler logs the exception and returns
        /// null, when the model is null or when email, phone and mobile phone are all blank after
        /// tag stripping. On success it returns a new model built from the stored record.
        /// </summary>
        private ElasticsearchContact InsertElasticsearchContact(ElasticsearchContact elasticsearchContact)
        {
            try
            {
                if (elasticsearchContact == null)
                {
                    throw new Exception("Invalid model format");
                }

                ContactRecord contact = new ContactRecord(!string.IsNullOrEmpty(elasticsearchContact.Id) ? elasticsearchContact.Id : TicketHelper.GetUniqueCode(6))
                {
                    Name = elasticsearchContact.Name,
                    Email = elasticsearchContact.Email
                };
                // Null becomes an empty string here, so the whitespace check below also covers
                // missing phones.
                contact.Phone = OmniChannelHelper.mHtmlRegex.Replace(elasticsearchContact.Phone ?? string.Empty, string.Empty);
                contact.MobilePhone = OmniChannelHelper.mHtmlRegex.Replace(elasticsearchContact.MobilePhone ?? string.Empty, string.Empty);
                contact.SiteKey = elasticsearchContact.SiteKey;

                // Validate contact information
                if (string.IsNullOrWhiteSpace(contact.Email) && string.IsNullOrWhiteSpace(contact.Phone) && string.IsNullOrWhiteSpace(contact.MobilePhone))
                {
                    throw new Exception("Contact information must be specified in request model");
                }

                this.mContactIndexController.Insert(contact, true);

                // Send back the light data
                ElasticsearchContact response = new ElasticsearchContact();
                response.Name = contact.Name;
                response.Email = contact.Email;
                response.Phone = contact.Phone;
                response.MobilePhone = contact.MobilePhone;
                response.Id = contact.Id;
                // The record's nullable values are filled in for the response: a missing SiteKey
                // becomes Guid.Empty, and missing dates become the current UTC time.
                response.SiteKey = contact.SiteKey ?? Guid.Empty;
                response.DateCreated = contact.DateCreated ?? DateTime.UtcNow;
                response.DateModified = contact.DateModified ?? DateTime.UtcNow;

                return response;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Copies only the non-blank constructor values and leaves the rest null. Spaces are
        /// removed from the phone numbers, so "555 0123" is stored as "5550123". The search model
        /// built by BuildElasticsearchContactModel keeps Phone without this change.
        /// </summary>
        private ElasticsearchContact BuildElasticsearchContact()
        {
            ElasticsearchContact elasticsearchContact = new ElasticsearchContact();

            try
            {
                elasticsearchContact.SiteKey = this.SiteKey;

                if (!string.IsNullOrWhiteSpace(this.Email))
                {
                    elasticsearchContact.Email = this.Email;
                }
                if (!string.IsNullOrWhiteSpace(this.Phone))
                {
                    //remove space in phone fields
                    elasticsearchContact.Phone = this.Phone.Replace(" ", "");
                }
                if (!string.IsNullOrWhiteSpace(this.MobilePhone))
                {
                    //remove space in phone fields
                    elasticsearchContact.MobilePhone = this.MobilePhone.Replace(" ", "");
                }
                if (!string.IsNullOrWhiteSpace(this.Name))
                {
                    elasticsearchContact.Name = this.Name;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return elasticsearchContact;
        }

        /// <summary>
        /// Searches each other strong key that has a value, in the order Email, Phone, MobilePhone,
        /// and returns the first contact that updates successfully. searchedProperties is a local
        /// copy that grows into "A then B then C" for the not-found log. That log is written only
        /// when no contact is returned, including after an exception.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContactMatchingOtherStrongKey(StrongKeyType strongKeyType, string searchedProperties, bool isReverseSearchRequired)
        {
            try
            {
                foreach (var otherStrongKeyType in this.GetOtherStrongKeyTypesHavingValues(strongKeyType))
                {
                    var elasticsearchContactModel = this.BuildElasticsearchContactModel(otherStrongKeyType, isReverseSearchRequired);
                    string searchedPropertiesAppended;
                    var contacts = this.GetContacts(elasticsearchContactModel, out searchedPropertiesAppended);

                    // Appended before the hit check, so later lookups and the final log show every
                    // search tried so far.
                    searchedProperties = $"{searchedProperties} then {searchedPropertiesAppended}";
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
                Logger.Log(this, ex);
            }

            Logger.Log(this, Level.Detail, this.ConversationId,
                $"Elasticsearch contact not found (searched '{searchedProperties}')");

            return null;
        }

        /// <summary>
        /// With Phone as the strong key, an email set and a blank mobile phone, the result is
        /// [Email]. The list is empty when no other key has a value.
        /// </summary>
        private IEnumerable<StrongKeyType> GetOtherStrongKeyTypesHavingValues(StrongKeyType strongKeyType)
        {
            List<StrongKeyType> otherStrongKeyTypesHavingValues = new List<StrongKeyType>();

            if (strongKeyType != StrongKeyType.Email && !string.IsNullOrWhiteSpace(this.Email))
            {
                otherStrongKeyTypesHavingValues.Add(StrongKeyType.Email);
            }

            if (strongKeyType != StrongKeyType.Phone && !string.IsNullOrWhiteSpace(this.Phone))
            {
                otherStrongKeyTypesHavingValues.Add(StrongKeyType.Phone);
            }

            if (strongKeyType != StrongKeyType.MobilePhone && !string.IsNullOrWhiteSpace(this.MobilePhone))
            {
                otherStrongKeyTypesHavingValues.Add(StrongKeyType.MobilePhone);
            }

            return otherStrongKeyTypesHavingValues;
        }

        /// <summary>
        /// Picks one contact from the hits and computes the fields that differ. When nothing
        /// differs, it returns the picked contact unchanged, and that is null when no single
        /// contact could be picked. When something differs but no contact was picked, it only logs
        /// and returns null.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContact(string searchedProperties, StrongKeyType strongKeyType, IEnumerable<ElasticsearchContact> contacts)
        {
            try
            {
                string searchAnalysis;
                var contactToUpdate = this.GetContact(searchedProperties, contacts.ToArray(), out searchAnalysis);
                var propertiesToUpdate = this.GetPropertiesToUpdate(strongKeyType, contactToUpdate);
                // GetPropertiesToUpdate returns an empty string when nothing differs, and also
                // when it fails.
                if (propertiesToUpdate == string.Empty)
                {
                    Logger.Log(this, Level.Detail, this.ConversationId,
                        $"{searchAnalysis}: No properties to update for contact with strong key {strongKeyType}.");

                    return contactToUpdate;
                }

                Logger.Log(this, Level.Detail, this.ConversationId,
                    string.Format(contactToUpdate == null
                        ? "{0}: No contacts found to update with strong key {2}. Cannot update with newly available data ({1})."
                        : "{0}: updating it now with newly available data ({1}). Strong key {2}",
                        searchAnalysis, propertiesToUpdate, strongKeyType));

                if (contactToUpdate != null)
                {
                    // The in-memory contact is modified first, and then it is persisted.
                    return await this.UpdateElasticsearchContact(contactToUpdate, strongKeyType);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Copies this instance's values onto the contact, keeping its strong key field, and then
        /// writes the result.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContact(ElasticsearchContact contactToUpdate, StrongKeyType strongKeyType)
        {
            try
            {
                this.UpdateElasticsearchContactProperties(contactToUpdate, strongKeyType);
                return await UpdateElasticsearchContact(contactToUpdate);
                
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Converts the model to a ContactRecord, with blank values as null and tags stripped, and
        /// sends it with UpdateAsync. Each of Phone, MobilePhone and Email that is empty is then
        /// removed from the stored record, and the stored values are read back. Throws, and
        /// therefore logs and returns null, when the model is null.
        /// </summary>
        private async Task<ElasticsearchContact> UpdateElasticsearchContact(ElasticsearchContact contactToUpdate)
        {
            try
            {
                if (contactToUpdate == null)
                {
                    throw new Exception("Invalid model format");
                }

                var contact = GetContactRecord(contactToUpdate);
                await this.mContactIndexController.UpdateAsync(contact, 0);

                // The removals run only when at least one of the three fields still has a value.
                // When all three are empty, no field is removed.
                if (!contact.Phone.IsNullOrEmpty() || !contact.MobilePhone.IsNullOrEmpty() || !contact.Email.IsNullOrEmpty())
                {
                    if (contact.Phone.IsNullOrEmpty())
                    {
                        mContactIndexController.Remove(contact.Id, ContactPropertyName.Phone);
                    }
                    if (contact.MobilePhone.IsNullOrEmpty())
                    {
                        mContactIndexController.Remove(contact.Id, ContactPropertyName.MobilePhone);
                    }
                    if(contact.Email.IsNullOrEmpty())
                    { 
                        mContactIndexController.Remove(contact.Id, ContactPropertyName.Email);
                    }
                }
                // ToModel supplies the Id used to read back the stored values.
                return GetUpdatedElasticsearchContact(contact.ToModel());
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Reads SiteKey, Name, Phone, MobilePhone and Email from the index by id. SiteKey is
        /// parsed into a Guid only when it is non-empty. If parsing or reading throws, the handler
        /// logs it and returns the object with whatever fields were set before the failure, never
        /// null.
        /// </summary>
        private ElasticsearchContact GetUpdatedElasticsearchContact(DirectoryEntryModel directoryEntryModel)
        {
            ElasticsearchContact updatedContact = new ElasticsearchContact();
            try
            {   
                List<ContactPropertyName> properties = new List<ContactPropertyName>
                { 
                    ContactPropertyName.SiteKey,
                    ContactPropertyName.Name,
                    ContactPropertyName.Phone,
                    ContactPropertyName.MobilePhone,
                    ContactPropertyName.Email
                };

                var contactDictionaryValues = mContactIndexController.Read(directoryEntryModel.Id, properties);

                if (!string.IsNullOrEmpty(contactDictionaryValues[ContactPropertyName.SiteKey]))
                {
                    updatedContact.SiteKey = new Guid(contactDictionaryValues[ContactPropertyName.SiteKey]);
                }
                   
                updatedContact.Id = directoryEntryModel.Id;
                updatedContact.Name = contactDictionaryValues[ContactPropertyName.Name];
                updatedContact.Phone = contactDictionaryValues[ContactPropertyName.Phone];
                updatedContact.MobilePhone = contactDictionaryValues[ContactPropertyName.MobilePhone];
                updatedContact.Email = contactDictionaryValues[ContactPropertyName.Email];
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return updatedContact;
        }

        /// <summary>
        /// Blank values become null and the other values have tags stripped. Only Id, Name, Email,
        /// Phone and MobilePhone are copied into the record.
        /// </summary>
        private static ContactRecord GetContactRecord(ElasticsearchContact elasticsearchContact)
        {
            Func<string, string> cleanHtmlTags = value => !string.IsNullOrWhiteSpace(value) ? OmniChannelHelper.mHtmlRegex.Replace(value, string.Empty) : null;
            ContactRecord contact = new ContactRecord(elasticsearchContact.Id)
            {
                Name = cleanHtmlTags.Invoke(elasticsearchContact.Name),
                Email = cleanHtmlTags.Invoke(elasticsearchContact.Email),
                Phone = cleanHtmlTags.Invoke(elasticsearchContact.Phone),
                MobilePhone = cleanHtmlTags.Invoke(elasticsearchContact.MobilePhone)
            };

            return contact;
        }

        /// <summary>
        /// Overwrites each field other than the strong key with this instance's value when that
        /// value is non-blank and differs. Name is replaced whenever it is non-blank and differs,
        /// whatever the existing name looks like.
        /// </summary>
        private void UpdateElasticsearchContactProperties(ElasticsearchContact contactToUpdate, StrongKeyType strongKeyType)
        {
            try
            {
                if (strongKeyType != StrongKeyType.Email)
                {
                    this.UpdateElasticsearchContactProperty(contactToUpdate, StrongKeyType.Email);
                }

                if (strongKeyType != StrongKeyType.Phone)
                {
                    this.UpdateElasticsearchContactProperty(contactToUpdate, StrongKeyType.Phone);
                }

                if (strongKeyType != StrongKeyType.MobilePhone)
                {
                    this.UpdateElasticsearchContactProperty(contactToUpdate, StrongKeyType.MobilePhone);
                }

                if (!string.IsNullOrWhiteSpace(this.Name) && contactToUpdate.Name != Name)
                {
                    contactToUpdate.Name = Name;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// A blank value on this instance never clears the existing field. Only a non-blank,
        /// different value replaces it.
        /// </summary>
        private void UpdateElasticsearchContactProperty(ElasticsearchContact contactToUpdate, StrongKeyType strongKeyType)
        {
            try
            {
                switch (strongKeyType)
                {
                    case StrongKeyType.Email:
                        if (!string.IsNullOrWhiteSpace(this.Email) && contactToUpdate.Email != this.Email)
                        {
                            contactToUpdate.Email = this.Email;
                        }
                        break;
                    case StrongKeyType.Phone:
                        if (!string.IsNullOrWhiteSpace(this.Phone) && contactToUpdate.Phone != this.Phone)
                        {
                            contactToUpdate.Phone = this.Phone;
                        }
                        break;
                    case StrongKeyType.MobilePhone:
                        if (!string.IsNullOrWhiteSpace(this.MobilePhone) && contactToUpdate.MobilePhone != this.MobilePhone)
                        {
                            contactToUpdate.MobilePhone = this.MobilePhone;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private string GetPropertiesToUpdate(StrongKeyType strongKeyType, ElasticsearchContact elasticsearchContact)
        {
            StringBuilder propertiesToUpdate = new StringBuilder();
            try
            {
                switch (strongKeyType)
                {
                    case StrongKeyType.Email:
                        if (!string.IsNullOrWhiteSpace(this.Phone) && (elasticsearchContact == null || elasticsearchContact.Phone != this.Phone))
                        {
                            propertiesToUpdate.Append("Phone:");
                            propertiesToUpdate.Append(this.Phone);
                            propertiesToUpdate.Append(";");
                        }
                        if (!string.IsNullOrWhiteSpace(this.MobilePhone) && (elasticsearchContact == null || elasticsearchContact.MobilePhone != this.MobilePhone))
                        {
                            propertiesToUpdate.Append("MobilePhone:");
                            propertiesToUpdate.Append(this.MobilePhone);
                            propertiesToUpdate.Append(";");
                        }
                        break;
                    case StrongKeyType.Phone:
                        if (!string.IsNullOrWhiteSpace(this.Email) && (elasticsearchContact == null || elasticsearchContact.Email != this.Email))
                        {
                            propertiesToUpdate.Append("Email:");
                            propertiesToUpdate.Append(this.Email);
                            propertiesToUpdate.Append(";");
                        }
                        if (!string.IsNullOrWhiteSpace(this.MobilePhone) && (elasticsearchContact == null || elasticsearchContact.MobilePhone != this.MobilePhone))
                        {
                            propertiesToUpdate.Append("MobilePhone:");
                            propertiesToUpdate.Append(this.MobilePhone);
                            propertiesToUpdate.Append(";");
                        }
                        break;
                    case StrongKeyType.MobilePhone:
                        if (!string.IsNullOrWhiteSpace(this.Email) && (elasticsearchContact == null || elasticsearchContact.Email != this.Email))
                        {
                            propertiesToUpdate.Append("Email:");
                            propertiesToUpdate.Append(this.Email);
                            propertiesToUpdate.Append(";");
                        }
                        if (!string.IsNullOrWhiteSpace(this.Phone) && (elasticsearchContact == null || elasticsearchContact.Phone != this.Phone))
                        {
                            propertiesToUpdate.Append("Phone:");
                            propertiesToUpdate.Append(this.Phone);
                            propertiesToUpdate.Append(";");
                        }
                        break;
                }

                if (!string.IsNullOrWhiteSpace(this.Name))
                {
                    // The name can only updated if:
                    // - The existing name is missing
                    // - The new name differs from the existing name and the existing name does not have any space (assuming it is a mere Phone #)
                    if ((elasticsearchContact == null ||
                        string.IsNullOrWhiteSpace(elasticsearchContact.Name) ||
                        (elasticsearchContact.Name != Name && !elasticsearchContact.Name.Contains(" "))))
                    {
                        propertiesToUpdate.Append("Name:");
                        propertiesToUpdate.Append(this.Name);
                        propertiesToUpdate.Append(";");
                    }
                }

                // Drops the trailing ';', so "Name:Ann;" becomes "Name:Ann".
                if (propertiesToUpdate.Length > 0)
                {
                    propertiesToUpdate.Remove(propertiesToUpdate.Length - 1, 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return propertiesToUpdate.ToString();
        }

        /// <summary>
        /// Chooses one contact. No hits gives null, and one hit is returned as it is. With several
        /// hits, a Name is required, and a case-insensitive substring match on it must leave
        /// exactly one. When none match, a shorter name is tried: the first five characters if the
        /// name is longer than five, the first three if it is longer than three, otherwise the
        /// whole name. With Name "Jonathan", the full name misses "Jonathon Smith", but "Jonat"
        /// matches it. searchAnalysis always receives a text for the logs.
        /// </summary>
        private ElasticsearchContact GetContact(string searchedProperties, IList<ElasticsearchContact> contacts, out string searchAnalysis)
        {
            try
            {
                if (contacts == null || !contacts.Any())
                {
                    searchAnalysis = $"{"No Elasticsearch contacts found"} (searched '{searchedProperties}')";
                    return null;
                }

                if (contacts.Count == 1)
                {
                    searchAnalysis = $"{"Elasticsearch contact found"}: '{contacts[0].Id}' (searched '{searchedProperties}')";
                    return contacts[0];
                }

                if (string.IsNullOrWhiteSpace(this.Name))
                {
                    searchAnalysis = $"{"Too many Elasticsearch contacts found"} (searched '{searchedProperties}')";
                    return null;
                }

                var contactsMatchingName = contacts.Where(contact => !string.IsNullOrWhiteSpace(contact.Name) && contact.Name.ToLowerInvariant().Contains(this.Name.ToLowerInvariant())).ToList();
                if (contactsMatchingName.Count == 1)
                {
                    searchAnalysis = $"{"Elasticsearch contact found"}: '{contactsMatchingName[0].Id}' (searched '{searchedProperties};name contains {Name}')";
                    return contactsMatchingName[0];
                }

                if (contactsMatchingName.Count > 1)
                {
                    searchAnalysis = $"{"Too many Elasticsearch contacts found"} (searched '{searchedProperties};name contains {this.Name}')";
                }
                else
                {
                    const int maxShorterNameLength = 5;
                    var shorterName = this.Name.Length > maxShorterNameLength ? this.Name.Substring(0, maxShorterNameLength) : (this.Name.Length > 3 ? this.Name.Substring(0, 3) : this.Name);
                    // Equal only when the name has three characters or fewer, such as "Al". In
                    // that case no shorter name exists to retry with.
                    if (shorterName.ToLowerInvariant() == this.Name.ToLowerInvariant())
                    {
                        searchAnalysis = $"{"Too many Elasticsearch contacts found"} (searched '{searchedProperties}', found no match whose name contains '{Name}', and the name is too small to try to refine the search)";
                        return null;
                    }

                    var contactsMatchingPartOfName = contacts.Where(contact => !string.IsNullOrWhiteSpace(contact.Name) && contact.Name.ToLowerInvariant().Contains(shorterName.ToLowerInvariant())).ToList();

                    switch(contactsMatchingPartOfName.Count)
                    {
                        case 0:
                            searchAnalysis = $"{"Too many Elasticsearch contacts found"} (searched '{searchedProperties}', found too many matches, found no match whose name contains '{this.Name}', then found no match whose name contains the shorter name '{shorterName}')";
                            break;
                        case 1:
                            searchAnalysis = $"{"Elasticsearch contact found"}: '{contactsMatchingPartOfName[0].Id}' (searched '{searchedProperties}', found too many matches, found no match whose name contains '{Name}', then found a match using the shorter name '{shorterName}')";
                            return contactsMatchingPartOfName[0];                           
                        default:
                            searchAnalysis = $"{"Too many Elasticsearch contacts found"} (searched '{searchedProperties}', found too many matches, found no match whose name contains '{this.Name}', then found too many matches whose name contains the shorter name '{shorterName}')";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                searchAnalysis = "Search analysis failed";
            }

            return null;
        }

        /// <summary>
        /// Asks for five results at most and maps each one, turning SiteId into SiteKey and
        /// DateCreatedUtc into DateCreated. searchedProperties is assigned before the try block, so
        /// it is set even when the search fails. A failure returns null, which callers check for.
        /// </summary>
        private List<ElasticsearchContact> GetContacts(ElasticsearchContact contactModel, out string searchedProperties)
        {
            searchedProperties = this.GetSearchedContactProperties(contactModel);
            const int maxContactsCount = 5;
            try
            {
                var result = this.GetElasticsearchContacts(contactModel, maxContactsCount);
                return result.Result.Select(c =>
                        new ElasticsearchContact
                        {
                            Id = c.Id,
                            SiteKey = c.SiteId,
                            Name = c.Name,
                            Email = c.Email,
                            Phone = c.Phone,
                            MobilePhone = c.MobilePhone,
                            DateCreated = c.DateCreatedUtc,
                            DateModified = c.DateModified
                        }).ToList();
            }
            catch (Exception ex)
            {
                // Blocking on .Result wraps search errors in AggregateException. The log message
                // unwraps one level, or two when nested, to show the underlying cause.
                if (ex is AggregateException)
                {
                    // Let the user know that the underlying Contact Index is probably on a node not available
                    Logger.Log(this, Level.Error, this.ConversationId,
                        $"Elasticsearch contact could not be searched (tried to search '{searchedProperties}'). {(ex.InnerException is AggregateException ? ex.InnerException.InnerException : ex.InnerException)}");
                }
                else
                {
                    Logger.Log(this, ex);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an empty list without querying when the model has no email, phone, mobile phone
        /// or reverse value. A model with only a Name counts as empty. Otherwise it joins field
        /// clauses with OR. When one phone field is missing, the other phone's value is also
        /// searched in it, so Phone "5550123" alone gives "phone:5550123 OR mobilephone:5550123".
        /// None of the models built in this class set Name, so the name clause is skipped for them.
        /// </summary>
        private async Task<IEnumerable<ContactSearchResultItem>> GetElasticsearchContacts(ElasticsearchContact contactModel, int top = 1)
        {
            // Validate at least one search param is available
            if (string.IsNullOrWhiteSpace(contactModel.Email) && string.IsNullOrWhiteSpace(contactModel.Phone) && string.IsNullOrWhiteSpace(contactModel.ReversePhone) && string.IsNullOrWhiteSpace(contactModel.MobilePhone) && string.IsNullOrWhiteSpace(contactModel.ReverseMobilePhone))
            {
                Logger.Log(Level.Info, "<{0}> No search parameters found...", this.GetType().Name);
                return new List<ContactSearchResultItem>();
            }

            // Build search string adhoc
            var queryString = "";
            var tempString = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(contactModel.Name))
            {
                tempString.Append("name:");
                tempString.Append(EscapeQueryStringTerm(contactModel.Name));
                tempString.Append(" OR ");
            }
            if (!string.IsNullOrWhiteSpace(contactModel.Email))
            {
                // Email is quoted as a phrase, so only backslash and double quote need escaping.
                tempString.Append("email:\"");
                tempString.Append(EscapeQueryStringPhrase(contactModel.Email));
                tempString.Append("\" OR ");
            }
            if (!string.IsNullOrWhiteSpace(contactModel.Phone))
            {
                tempString.Append("phone:");
                tempString.Append(EscapeQueryStringTerm(contactModel.Phone));
                if (string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    tempString.Append(" OR mobilephone:");
                    tempString.Append(EscapeQueryStringTerm(contactModel.Phone));
                }
                tempString.Append(" OR ");
            }
            if (!string.IsNullOrWhiteSpace(contactModel.ReversePhone))
            {
                tempString.Append("reversephone:");
                tempString.Append(EscapeQueryStringTerm(contactModel.ReversePhone));
                if (string.IsNullOrWhiteSpace(contactModel.ReverseMobilePhone))
                {
                    tempString.Append(" OR reversemobilephone:");
                    tempString.Append(EscapeQueryStringTerm(contactModel.ReversePhone));
                }
                tempString.Append(" OR ");
            }

            if (!string.IsNullOrWhiteSpace(contactModel.MobilePhone))
            {
                tempString.Append("mobilephone:");
                tempString.Append(EscapeQueryStringTerm(contactModel.MobilePhone));
                if (string.IsNullOrWhiteSpace(contactModel.Phone))
                {
                    tempString.Append(" OR phone:");
                    tempString.Append(EscapeQueryStringTerm(contactModel.MobilePhone));
                }
                tempString.Append(" OR ");
            }
            if (!string.IsNullOrWhiteSpace(contactModel.ReverseMobilePhone))
            {
                tempString.Append("reversemobilephone:");
                tempString.Append(EscapeQueryStringTerm(contactModel.ReverseMobilePhone));
                if (string.IsNullOrWhiteSpace(contactModel.ReversePhone))
                {
                    tempString.Append(" OR reversephone:");
                    tempString.Append(EscapeQueryStringTerm(contactModel.ReverseMobilePhone));
                }
                tempString.Append(" OR ");
            }
            // Removes the trailing " OR " that the last clause leaves behind.
            if (tempString.Length > 0)
            {
                queryString = tempString.ToString();
                if (queryString.EndsWith(" OR "))
                {
                    queryString = queryString.Substring(0, queryString.Length - " OR ".Length);
                }
            }

            // Site scoping comes from this instance, not from the model's SiteKey. The key is
            // passed only in multi-tenant mode, and Guid.Empty is passed otherwise.
            var siteKey = this.IsMultiTenant ? this.SiteKey : Guid.Empty;
            return await this.mSearch.SearchContactQueryAsync(queryString, siteKey, 0, top);
        }

        /// <summary>
        /// Drops '&lt;' and '&gt;' and puts a backslash before each query-syntax character and each
        /// whitespace character. "+1 (55)" becomes "\+1\ \(55\)".
        /// </summary>
        private static string EscapeQueryStringTerm(string value)
        {
            var escaped = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '<' || c == '>')
                {
                    continue;
                }
                if ("+-=&|!(){}[]^\"~*?:\\/".IndexOf(c) >= 0 || char.IsWhiteSpace(c))
                {
                    escaped.Append('\\');
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
        /// are not doubled again. a"b\c becomes a\"b\\c.
        /// </summary>
        private static string EscapeQueryStringPhrase(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Produces a readable version of the query for logs, with unescaped values and an
        /// unlabelled email. It starts with "siteId:&lt;key&gt;;" when SiteKey is set. With Phone
        /// "555" and no mobile, the result is "siteId:&lt;key&gt;;phone:555 OR mobilephone:555".
        /// </summary>
        private string GetSearchedContactProperties(ElasticsearchContact contactModel)
        {
            StringBuilder searchedProperties = new StringBuilder();
            string searchedQueryString = "";
            try
            {
                if (contactModel.SiteKey != Guid.Empty)
                {
                    searchedProperties.Append("siteId:");
                    searchedProperties.Append(contactModel.SiteKey);
                    searchedProperties.Append(";");
                }
                if (!string.IsNullOrWhiteSpace(contactModel.Email))
                {
                    searchedProperties.Append(contactModel.Email);
                    searchedProperties.Append(" OR ");
                }
                if (!string.IsNullOrWhiteSpace(contactModel.Phone))
                {
                    searchedProperties.Append("phone:");
                    searchedProperties.Append(contactModel.Phone);
                    if (string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                    {
                        searchedProperties.Append(" OR mobilephone:");
                        searchedProperties.Append(contactModel.Phone);                        
                    }
                    searchedProperties.Append(" OR ");
                }
                if (!string.IsNullOrWhiteSpace(contactModel.ReversePhone))
                {
                    searchedProperties.Append("reversephone:");
                    searchedProperties.Append(contactModel.ReversePhone);
                    if (string.IsNullOrWhiteSpace(contactModel.ReverseMobilePhone))
                    {
                        searchedProperties.Append(" OR reversemobilephone:");
                        searchedProperties.Append(contactModel.ReversePhone);
                    }
                    searchedProperties.Append(" OR ");
                }

                if (!string.IsNullOrWhiteSpace(contactModel.MobilePhone))
                {
                    searchedProperties.Append("mobilephone:");
                    searchedProperties.Append(contactModel.MobilePhone);
                    if (string.IsNullOrWhiteSpace(contactModel.Phone))
                    {
                        searchedProperties.Append(" OR phone:");
                        searchedProperties.Append(contactModel.MobilePhone);                        
                    }
                    searchedProperties.Append(" OR ");
                }
                if (!string.IsNullOrWhiteSpace(contactModel.ReverseMobilePhone))
                {
                    searchedProperties.Append("reversemobilephone:");
                    searchedProperties.Append(contactModel.ReverseMobilePhone);
                    if (string.IsNullOrWhiteSpace(contactModel.ReversePhone))
                    {
                        searchedProperties.Append(" OR reversephone:");
                        searchedProperties.Append(contactModel.ReverseMobilePhone);
                    }

                    searchedProperties.Append(" OR ");
                }
                if (searchedProperties.Length > 0)
                {
                    searchedQueryString = searchedProperties.ToString();
                    // The ';' ending occurs only when the site key is the sole entry. Otherwise
                    // the trailing " OR " is removed.
                    if (searchedQueryString.EndsWith(";"))
                    {
                        searchedQueryString = searchedQueryString.TrimEnd(';').Trim();
                    }
                    else if (searchedQueryString.EndsWith(" OR "))
                    {
                        searchedQueryString = searchedQueryString.Substring(0, searchedQueryString.Length - " OR ".Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return searchedQueryString;
        }

        /// <summary>
        /// The model carries SiteKey and one strong key, plus its reversed form when requested.
        /// Email is copied even when blank, and a blank email model then makes
        /// GetElasticsearchContacts return no results. Phones are copied only when non-blank.
        /// </summary>
        private ElasticsearchContact BuildElasticsearchContactModel(StrongKeyType strongKeyType, bool isReverseSearchRequired)
        {
            ElasticsearchContact elasticsearchContactModel = new ElasticsearchContact();
            try
            {
                elasticsearchContactModel.SiteKey = this.SiteKey;
                switch (strongKeyType)
                {
                    case StrongKeyType.Email:
                        elasticsearchContactModel.Email = this.Email;
                        break;
                    case StrongKeyType.Phone:
                        if (!string.IsNullOrWhiteSpace(this.Phone))
                        {
                            elasticsearchContactModel.Phone = this.Phone;
                            if (isReverseSearchRequired)
                            {
                                elasticsearchContactModel.ReversePhone = OmniChannelHelper.ReverseAndKeepUpTo10Digits(this.Phone);
                            }
                        }
                        break;
                    case StrongKeyType.MobilePhone:
                        if (!string.IsNullOrWhiteSpace(this.MobilePhone))
                        {
                            elasticsearchContactModel.MobilePhone = this.MobilePhone;
                            if (isReverseSearchRequired)
                            {
                                elasticsearchContactModel.ReverseMobilePhone = OmniChannelHelper.ReverseAndKeepUpTo10Digits(this.MobilePhone);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return elasticsearchContactModel;
        }
    }
}
