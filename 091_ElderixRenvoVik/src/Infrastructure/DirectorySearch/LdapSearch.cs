/*
 * Searches one or more LDAP directories for users, contacts and distribution groups that match a
 * free-text term, and turns each hit into a DirectoryEntryModel. The constructor sets the
 * directory paths, taken from the caller or read from settings, and whether only phone fields are
 * matched. Search runs the three lookups one after another, while SearchAsync starts them as
 * parallel tasks and merges them in a continuation. Each lookup builds a directory predicate from
 * the term and its phone, SIP, line URI, email and name variants, then re-checks the returned
 * records in memory before mapping them. Lookup failures are logged instead of propagated.
 */
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using LdapContext = StorageService.CaseContactMigration.DirectorySearch.LdapContext;
using User = StorageService.CaseContactMigration.DirectorySearch.User;
using Contact = StorageService.CaseContactMigration.DirectorySearch.Contact;
using Group = StorageService.CaseContactMigration.DirectorySearch.Group;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;

namespace Elderix.RenvoVik.Infrastructure.DirectorySearch
{
    public class LdapSearch
    {
        /// <summary>
        /// When true, the query predicates match only phone, mobile, SIP and line URI fields, and
        /// group searches return nothing unless the term is a GUID. Only the constructor sets it.
        /// </summary>
        private readonly bool mSearchOnlyPhoneOrMobilePhone = false;
        /// <summary>
        /// Directory paths searched in turn. This is never null after construction, but it is empty
        /// when neither the caller nor the settings supply any, and GetLdapPaths then substitutes a
        /// single empty path.
        /// </summary>
        private readonly List<string> mldapPathList;

        public LdapSearch()
            : this(false, new List<string>())
        {
        }

        public LdapSearch(bool searchOnlyPhoneOrMobilePhone)
            : this(searchOnlyPhoneOrMobilePhone, new List<string>())
        {
        }

        public LdapSearch(List<string> ldapPathList)
            : this(false, ldapPathList)
        {
        }

        /// <summary>
        /// All other constructors funnel here. A null or empty list falls back to the
        /// pipe-delimited paths in settings, so an explicitly empty list behaves exactly like the
        /// parameterless constructor.
        /// </summary>
        public LdapSearch(bool searchOnlyPhoneOrMobilePhone, List<string> ldapPathList)
        {
            mldapPathList = ldapPathList != null && ldapPathList.Any() ? ldapPathList : GetLdapPathsFromConfigSettings();
            mSearchOnlyPhoneOrMobilePhone = searchOnlyPhoneOrMobilePhone;
        }

        /// <summary>
        /// Returns the configured paths, or a one-element list holding an empty string when there
        /// are none, so each search loop still runs once and opens a single LdapContext.
        /// </summary>
        public List<string> GetLdapPaths()
        {
            // if there are no paths then return a member value that is an empty string
            if (!mldapPathList.Any())
            {
                return new List<string>() { string.Empty };
            }

            return mldapPathList;
        }

        /// <summary>
        /// The synchronous search passes an identity formatter, so the dialable fields carry the
        /// directory's phone values unchanged. RunSearch also fixes dialAsIs to false, so user
        /// entries never take the raw term as their dialable number.
        /// </summary>
        public IEnumerable<DirectoryEntryModel> Search(string term)
        {
            return RunSearch(term, (n, b) => n);
        }

        /// <summary>
        /// dialAsIs and formatPhoneNumberFunc are forwarded to the user and contact lookups, and
        /// the returned task completes only after all three lookup tasks have finished.
        /// </summary>
        public async Task<IEnumerable<DirectoryEntryModel>> SearchAsync(string term, bool dialAsIs, Func<string, bool, string> formatPhoneNumberFunc)
        {
            return await RunSearchAsync(term, dialAsIs, formatPhoneNumberFunc);
        }

        /// <summary>
        /// Splits the LdapADsPathPipeDelimitedList setting on '|' and drops empty pieces, so
        /// 'a||b|' yields ['a','b']. Pieces are not trimmed. A whitespace-only setting yields an
        /// empty list; a null setting throws in Trim, which is logged and also yields an empty
        /// list.
        /// </summary>
        private List<string> GetLdapPathsFromConfigSettings()
        {
            var ldapPathList = new List<string>();

            try
            {
                var ldapPaths = Settings.Default.LdapADsPathPipeDelimitedList;

                // if there are no paths then return an empty list
                if (!string.IsNullOrEmpty(ldapPaths.Trim()))
                {
                    ldapPathList = ldapPaths.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.Message);
            }

            return ldapPathList;
        }

        /// <summary>
        /// Runs users, contacts and groups in that order on the calling thread. The lookups return
        /// lazy sequences, so the directory queries and the phone formatter actually execute inside
        /// AddRange. That is why each block has its own catch: one kind failing does not stop the
        /// others.
        /// </summary>
        private IEnumerable<DirectoryEntryModel> RunSearch(string search, Func<string, bool, string> formatPhoneNumberFunc)
        {
            var directoryEntries = new List<DirectoryEntryModel>();

            try
            {
                directoryEntries.AddRange(SearchUsers(search, false, formatPhoneNumberFunc));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.Message);

                // A user lookup that fails with this particular HResult ends the whole search
                // early. Contacts and groups are skipped, and only what was already added is
                // returned.
                if (ex.HResult == -2147023541)
                {
                    return directoryEntries;
                }
            }

            try
            {
                directoryEntries.AddRange(SearchContacts(search, false, formatPhoneNumberFunc));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.Message);
            }

            try
            {
                directoryEntries.AddRange(SearchDistributionGroups(search));
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, ex.Message);
            }

            return directoryEntries;
        }

        /// <summary>
        /// Starts the three lookups as independent tasks. Each task only builds a lazy sequence, so
        /// the queries themselves run when the continuation enumerates the results, always in the
        /// order users, contacts, groups.
        /// </summary>
        private Task<IEnumerable<DirectoryEntryModel>> RunSearchAsync(string search, bool dialAsIs, Func<string, bool, string> formatPhoneNumberFunc)
        {
            var searchUsersTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() => this.SearchUsers(search, dialAsIs, formatPhoneNumberFunc));
            var searchContactsTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() => this.SearchContacts(search, dialAsIs, formatPhoneNumberFunc));
            var searchDistributionGroupsTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() => this.SearchDistributionGroups(search));

            // ContinueWhenAll waits for every task, whether or not it faulted, so a failure in one
            // lookup never blocks merging the others' entries.
            return Task<IEnumerable<DirectoryEntryModel>>.Factory.ContinueWhenAll(new Task[] { searchUsersTask, searchContactsTask, searchDistributionGroupsTask }, tasks =>
            {
                var directoryEntries = new List<DirectoryEntryModel>();

                // A faulted task is skipped, because reading Result on it would rethrow its
                // exception wrapped in an AggregateException.
                if (!searchUsersTask.IsFaulted && (searchUsersTask.Exception == null))
                {
                    try
                    {
                        // The user directory query actually runs here, while AddRange enumerates
                        // the deferred sequence.
                        directoryEntries.AddRange(searchUsersTask.Result);

                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, ex.Message);

                        // Same early exit as in RunSearch: this HResult from enumerating users
                        // returns without adding contacts or groups.
                        if (ex.HResult == -2147023541)
                        {
                            return directoryEntries;
                        }
                    }
                }

                if (!searchContactsTask.IsFaulted && (searchContactsTask.Exception == null))
                {
                    try
                    {
                        directoryEntries.AddRange(searchContactsTask.Result);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, ex.Message);
                    }
                }

                if (!searchDistributionGroupsTask.IsFaulted && (searchDistributionGroupsTask.Exception == null))
                {
                    try
                    {
                        directoryEntries.AddRange(searchDistributionGroupsTask.Result);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, ex.Message);
                    }
                }

                return directoryEntries;
            });
        }

        /// <summary>
        /// Queries every directory path for users and joins the per-path results lazily, so a user
        /// found under two paths appears twice. GetUsersMatchingTerm is called eagerly, so errors
        /// raised while building the query, such as a null term, are caught and logged here. The
        /// deferred query and the mapping run later, when the caller enumerates.
        /// </summary>
        private IEnumerable<DirectoryEntryModel> SearchUsers(string term, bool dialAsIs, Func<string, bool, string> formatPhoneNumberFunc)
        {
            IEnumerable<DirectoryEntryModel> directoryEntryModels = new List<DirectoryEntryModel>();

            try
            {
                foreach (var ldapPath in GetLdapPaths())
                {
                    using (new DebugStopWatch($"Ldap SearchUsers for search term: {term} took"))
                    {
                        // A fresh LdapContext is opened for each path and disposed at the end of
                        // the block. Each path's work is wrapped in a DebugStopWatch labelled with
                        // the term.
                        using (var ldapContext = new LdapContext(ldapPath))
                        {
                            // Each candidate is re-checked in memory, ignoring case, against: Id;
                            // first and last name; all subterms in FullName; email, using the
                            // email: part of the term if present; and punctuation-stripped
                            // telephone, mobile, line URI and SIP address. Phone prefers
                            // LyncLineUri over TelephoneNumber. With dialAsIs, both dialable
                            // fields hold the search term itself; otherwise they come from
                            // formatPhoneNumberFunc called with false.
                            directoryEntryModels = directoryEntryModels
                                .Concat(GetUsersMatchingTerm(ldapContext.Users, term)   
                                    .Where(u =>
                                        //The fail-safe logic is in place in case our Linq queries provide a false-positive - that is a user that should not be included in the results.
                                        //We use fail-safe logic to validate users again for cases:
                                        // 1. SQL wildcards and/or precedence causes a user to be pulled in when it shouldn't
                                        // 2. Empty result sets checks as AD version of SQL Empty/Null string precedence varies
                                        u.Id.ToString().IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        (u.FirstName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        (u.LastName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        DoesFullNameContainsAllSubTerms(u.FullName ?? string.Empty, GetSubTerms(term)) ||
                                        (u.Email ?? string.Empty).IndexOf((getEmailFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        RemovePhonePunctuation(u.TelephoneNumber).IndexOf(RemovePhonePunctuation(getPhoneNumberFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        RemovePhonePunctuation(u.MobileNumber).IndexOf(RemovePhonePunctuation(getMobilePhoneNumberFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        RemovePhonePunctuation(u.LyncLineUri).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        RemovePhonePunctuation(u.LyncSipAddress).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0)
                                    .Select(u => new DirectoryEntryModel
                                    {
                                        Id = u.Id.ToString(),
                                        Name = u.FirstName + " " + u.LastName,
                                        Email = u.Email,
                                        Phone = string.IsNullOrEmpty(u.LyncLineUri) ? u.TelephoneNumber : u.LyncLineUri,
                                        MobilePhone = u.MobileNumber,
                                        PhoneDialable = dialAsIs ? term : formatPhoneNumberFunc.Invoke(string.IsNullOrEmpty(u.LyncLineUri) ? u.TelephoneNumber : u.LyncLineUri, false),
                                        MobilePhoneDialable = dialAsIs ? term : formatPhoneNumberFunc.Invoke(u.MobileNumber, false),
                                        Type = DirectoryEntryType.ADUser
                                    })
                                );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Cannot search for Active Directory users. {0}", ex.Message);
            }

            return directoryEntryModels;
        }

        /// <summary>
        /// Builds the directory-side filter for users. A term that parses as a GUID is looked up by
        /// exact Id and returns zero or one user without trying any other field. Otherwise the
        /// predicate ORs together phone, mobile, SIP and line URI conditions. Unless phone-only
        /// mode is on, it also adds email, first name, last name and full name conditions.
        /// </summary>
        private IEnumerable<User> GetUsersMatchingTerm(IQueryable<User> users, string term)
        {
            // Terms under three characters, such as 'jo', return an empty list without querying
            // the directory.
            if (term.Length < 3)
            {
                return new List<User>();
            }
            else
            {
                Guid termGuid;
                if (Guid.TryParse(term, out termGuid))
                {
                    var usersMatchingTerm = new List<User>();
                    // SingleOrDefault runs the query immediately, unlike the deferred Where
                    // returned at the end.
                    var exactGuidMatch = users.SingleOrDefault(u => u.Id == termGuid);
                    if (exactGuidMatch != null)
                    {
                        usersMatchingTerm.Add(exactGuidMatch);
                    }
                    return usersMatchingTerm;
                }

                // A tagged term such as 'phone:555;mobilephone:777' targets the two fields
                // separately (555 and 777). Without tags, the whole term is compared against both
                // numbers.
                var phone = getPhoneNumberFromSearchTerm(term) ?? term;
                var mobilePhone = getMobilePhoneNumberFromSearchTerm(term) ?? term;
                Expression<Func<User, bool>> predicate = u => u.TelephoneNumber == phone;
                predicate = predicate.Or(u => u.MobileNumber == mobilePhone);

                // Adds one OR clause per wildcarded form from GetFormattedPhoneNumbers. A
                // non-numeric term adds none, leaving just the exact equality above.
                predicate = GetFormattedPhoneNumbers(phone).Aggregate(predicate, (current, formattedPhoneNumber) => current.Or(u => u.TelephoneNumber == formattedPhoneNumber));

                predicate = GetFormattedPhoneNumbers(mobilePhone).Aggregate(predicate, (current, formattedMobilePhoneNumber) => current.Or(u => u.MobileNumber == formattedMobilePhoneNumber));

                // SIP address and line URI forms are built from the whole term, not from any
                // phone: part.
                predicate = GetFormattedLyncSipAddresses(term).Aggregate(predicate, (current, formattedLyncSipAddress) => current.Or(u => u.LyncSipAddress == formattedLyncSipAddress));

                predicate = GetFormattedLyncLineUris(term).Aggregate(predicate, (current, formattedLyncLineUri) => current.Or(u => u.LyncLineUri == formattedLyncLineUri));

                // In phone-only mode the predicate stops before this block, so name and email text
                // never match.
                if (!mSearchOnlyPhoneOrMobilePhone)
                {
                    var email = getEmailFromSearchTerm(term) ?? term;
                    // Email is matched by prefix, using the email: part of the term when present.
                    predicate = predicate.Or(u => u.Email.StartsWith(email));
                    predicate = predicate.Or(u => u.FirstName.StartsWith(term));
                    predicate = predicate.Or(u => u.LastName.StartsWith(term));

                    // Subterms exist only for multi-word terms; a single word falls back to a
                    // FullName prefix match.
                    var subTerms = GetSubTerms(term);
                    if (!subTerms.Any())
                    {
                        predicate = predicate.Or(u => u.FullName.StartsWith(term));
                    }
                    else
                    {
                        // With two words, FullName is compared against both word orders with '*'
                        // after each word, the LDAP wildcard form: 'john smith' gives 'john*
                        // smith*' and 'smith* john*'. With three words, all six orders are tried.
                        switch (subTerms.Count)
                        {
                            case 2:
                                predicate = predicate.Or(u => u.FullName == subTerms[0] + "* " + subTerms[1] + "*");
                                predicate = predicate.Or(u => u.FullName == subTerms[1] + "* " + subTerms[0] + "*");
                                break;

                            case 3:
                                predicate = predicate.Or(u => u.FullName == subTerms[0] + "* " + subTerms[1] + "* " + subTerms[2] + "*");
                                predicate = predicate.Or(u => u.FullName == subTerms[0] + "* " + subTerms[2] + "* " + subTerms[1] + "*");
                                predicate = predicate.Or(u => u.FullName == subTerms[1] + "* " + subTerms[0] + "* " + subTerms[2] + "*");
                                predicate = predicate.Or(u => u.FullName == subTerms[1] + "* " + subTerms[2] + "* " + subTerms[0] + "*");
                                predicate = predicate.Or(u => u.FullName == subTerms[2] + "* " + subTerms[0] + "* " + subTerms[1] + "*");
                                predicate = predicate.Or(u => u.FullName == subTerms[2] + "* " + subTerms[1] + "* " + subTerms[0] + "*");
                                break;

                            // Four subterms, where the fourth holds every word past the third, are
                            // matched only by FullName containing each of them.
                            default:
                                Expression<Func<User, bool>> containsPredicate;
                                containsPredicate = u => u.FullName.Contains(subTerms[0]);
                                containsPredicate = containsPredicate.And(u => u.FullName.Contains(subTerms[1]));
                                containsPredicate = containsPredicate.And(u => u.FullName.Contains(subTerms[2]));
                                containsPredicate = containsPredicate.And(u => u.FullName.Contains(subTerms[3]));
                                predicate = predicate.Or(containsPredicate);
                                break;
                        }
                    }
                }

                // Returns a deferred query; nothing is sent to the directory until the sequence is
                // enumerated.
                return users.Where(predicate);
            }
        }

        /// <summary>
        /// Contact counterpart of SearchUsers, with the same per-path loop and deferred
        /// concatenation. The in-memory re-check omits the SIP and line URI fields, and Phone is
        /// always TelephoneNumber. dialAsIs is handed to formatPhoneNumberFunc rather than
        /// replacing the number with the search term.
        /// </summary>
        private IEnumerable<DirectoryEntryModel> SearchContacts(string term, bool dialAsIs, Func<string, bool, string> formatPhoneNumberFunc)
        {
            IEnumerable<DirectoryEntryModel> directoryEntryModels = new List<DirectoryEntryModel>();

            try
            {
                foreach (var ldapPath in GetLdapPaths())
                {
                    using (new DebugStopWatch($"Ldap SearchContacts for search term: {term} took"))
                    {
                        using (var ldapContext = new LdapContext(ldapPath))
                        {
                            // Candidates are re-checked, ignoring case, against Id, names, all
                            // subterms in FullName, email, and punctuation-stripped phone and
                            // mobile, then mapped as ADContact entries.
                            directoryEntryModels = directoryEntryModels
                                .Concat(GetContactsMatchingTerm(ldapContext.Contacts, term)
                                    .Where(c =>
                                        //The fail-safe logic is in place in case our Linq queries provide a false-positive - that is a user that should not be included in the results.
                                        //We use fail-safe logic to validate users again for cases:
                                        // 1. SQL wildcards and/or precedence causes a user to be pulled in when it shouldn't
                                        // 2. Empty result sets checks as AD version of SQL Empty/Null string precedence varies
                                        c.Id.ToString().IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        (c.FirstName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        (c.LastName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        DoesFullNameContainsAllSubTerms(c.FullName ?? string.Empty, GetSubTerms(term)) ||
                                        (c.Email ?? string.Empty).IndexOf((getEmailFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        RemovePhonePunctuation(c.TelephoneNumber).IndexOf(RemovePhonePunctuation(getPhoneNumberFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        RemovePhonePunctuation(c.MobileNumber).IndexOf(RemovePhonePunctuation(getMobilePhoneNumberFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0)
                                    .Select(c => new DirectoryEntryModel
                                    {
                                        Id = c.Id.ToString(),
                                        Name = c.FirstName + " " + c.LastName,
                                        Email = c.Email,
                                        Phone = c.TelephoneNumber,
                                        MobilePhone = c.MobileNumber,
                                        PhoneDialable = formatPhoneNumberFunc.Invoke(c.TelephoneNumber, dialAsIs),
                                        MobilePhoneDialable = formatPhoneNumberFunc.Invoke(c.MobileNumber, dialAsIs),
                                        Type = DirectoryEntryType.ADContact
                                    })
                                );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Cannot search for Active Directory contacts. {0}", ex.Message);
            }

            return directoryEntryModels;
        }

        /// <summary>
        /// Same filter construction as GetUsersMatchingTerm, minus the SIP and line URI clauses.
        /// Under three characters yields nothing, a GUID does an exact Id lookup, and phone-only
        /// mode limits the predicate to telephone and mobile.
        /// </summary>
        private IEnumerable<Contact> GetContactsMatchingTerm(IQueryable<Contact> contacts, string term)
        {
            if (term.Length < 3)
            {
                return new List<Contact>();
            }
            else
            {
                Guid termGuid;
                if (Guid.TryParse(term, out termGuid))
                {
                    var contactsMatchingTerm = new List<Contact>();
                    // Executes immediately and returns at most one contact.
                    var exactGuidMatch = contacts.SingleOrDefault(c => c.Id == termGuid);
                    if (exactGuidMatch != null)
                    {
                        contactsMatchingTerm.Add(exactGuidMatch);
                    }
                    return contactsMatchingTerm;
                }

                var phone = getPhoneNumberFromSearchTerm(term) ?? term;
                var mobilePhone = getMobilePhoneNumberFromSearchTerm(term) ?? term;
                Expression<Func<Contact, bool>> predicate = c => c.TelephoneNumber == phone;
                predicate = predicate.Or(c => c.MobileNumber == mobilePhone);

                predicate = GetFormattedPhoneNumbers(phone).Aggregate(predicate, (current, formattedPhoneNumber) => current.Or(c => c.TelephoneNumber == formattedPhoneNumber));

                predicate = GetFormattedPhoneNumbers(mobilePhone).Aggregate(predicate, (current, formattedMobilePhoneNumber) => current.Or(c => c.MobileNumber == formattedMobilePhoneNumber));


                if (!mSearchOnlyPhoneOrMobilePhone)
                {
                    var email = getEmailFromSearchTerm(term) ?? term;
                    predicate = predicate.Or(c => c.Email.StartsWith(email));
                    predicate = predicate.Or(c => c.FirstName.StartsWith(term));
                    predicate = predicate.Or(c => c.LastName.StartsWith(term));

                    var subTerms = GetSubTerms(term);
                    if (!subTerms.Any())
                    {
                        predicate = predicate.Or(c => c.FullName.StartsWith(term));
                    }
                    else
                    {
                        // Subterm handling mirrors the user filter: two or three words try every
                        // word order as 'word*' patterns, and four subterms require FullName to
                        // contain each one.
                        switch (subTerms.Count)
                        {
                            case 2:
                                predicate = predicate.Or(c => c.FullName == subTerms[0] + "* " + subTerms[1] + "*");
                                predicate = predicate.Or(c => c.FullName == subTerms[1] + "* " + subTerms[0] + "*");
                                break;

                            case 3:
                                predicate = predicate.Or(c => c.FullName == subTerms[0] + "* " + subTerms[1] + "* " + subTerms[2] + "*");
                                predicate = predicate.Or(c => c.FullName == subTerms[0] + "* " + subTerms[2] + "* " + subTerms[1] + "*");
                                predicate = predicate.Or(c => c.FullName == subTerms[1] + "* " + subTerms[0] + "* " + subTerms[2] + "*");
                                predicate = predicate.Or(c => c.FullName == subTerms[1] + "* " + subTerms[2] + "* " + subTerms[0] + "*");
                                predicate = predicate.Or(c => c.FullName == subTerms[2] + "* " + subTerms[0] + "* " + subTerms[1] + "*");
                                predicate = predicate.Or(c => c.FullName == subTerms[2] + "* " + subTerms[1] + "* " + subTerms[0] + "*");
                                break;

                            default:
                                Expression<Func<Contact, bool>> containsPredicate;
                                containsPredicate = c => c.FullName.Contains(subTerms[0]);
                                containsPredicate = containsPredicate.And(c => c.FullName.Contains(subTerms[1]));
                                containsPredicate = containsPredicate.And(c => c.FullName.Contains(subTerms[2]));
                                containsPredicate = containsPredicate.And(c => c.FullName.Contains(subTerms[3]));
                                predicate = predicate.Or(containsPredicate);
                                break;
                        }
                    }
                }

                return contacts.Where(predicate);
            }
        }

        /// <summary>
        /// Group lookup across all paths. Groups have no phone fields, so only Id, Name (all
        /// subterms) and email are re-checked in memory. The entries carry just Id, Name, Email and
        /// the ADGroup type.
        /// </summary>
        private IEnumerable<DirectoryEntryModel> SearchDistributionGroups(string term)
        {
            IEnumerable<DirectoryEntryModel> directoryEntryModels = new List<DirectoryEntryModel>();

            try
            {
                foreach (var ldapPath in GetLdapPaths())
                {
                    using (new DebugStopWatch($"Ldap SearchDistributionGroups for search term: {term} took"))
                    {
                        using (var ldapContext = new LdapContext(ldapPath))
                        {
                            directoryEntryModels = directoryEntryModels
                                .Concat(GetGroupsMatchingTerm(ldapContext.Groups, term)
                                    .Where(g =>
                                        //The fail-safe logic is in place in case our Linq queries provide a false-positive - that is a user that should not be included in the results.
                                        //We use fail-safe logic to validate users again for cases:
                                        // 1. SQL wildcards and/or precedence causes a user to be pulled in when it shouldn't
                                        // 2. Empty result sets checks as AD version of SQL Empty/Null string precedence varies
                                        g.Id.ToString().IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                        DoesFullNameContainsAllSubTerms(g.Name ?? string.Empty, GetSubTerms(term)) ||
                                        (g.Email ?? string.Empty).IndexOf((getEmailFromSearchTerm(term) ?? term), StringComparison.OrdinalIgnoreCase) >= 0)
                                    .Select(g => new DirectoryEntryModel
                                    {
                                        Id = g.Id.ToString(),
                                        Name = g.Name,
                                        Email = g.Email,
                                        Type = DirectoryEntryType.ADGroup
                                    })
                                );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Cannot search for Active Directory groups. {0}", ex.Message);
            }

            return directoryEntryModels;
        }

        /// <summary>
        /// Group filter: under three characters gives nothing, and a GUID gives an exact Id match.
        /// Any other term in phone-only mode gives nothing, since no group condition involves a
        /// phone field.
        /// </summary>
        private IEnumerable<Group> GetGroupsMatchingTerm(IQueryable<Group> groups, string term)
        {
            if (term.Length < 3)
            {
                return new List<Group>();
            }
            else
            {
                Guid termGuid;
                if (Guid.TryParse(term, out termGuid))
                {
                    var groupsMatchingTerm = new List<Group>();
                    var exactGuidMatch = groups.SingleOrDefault(g => g.Id == termGuid);
                    if (exactGuidMatch != null)
                    {
                        groupsMatchingTerm.Add(exactGuidMatch);
                    }
                    return groupsMatchingTerm;
                }

                // Checked after the GUID branch, so a GUID term still finds a group when only
                // phones are searched.
                if (mSearchOnlyPhoneOrMobilePhone)
                {
                    return new List<Group>();
                }

                var email = getEmailFromSearchTerm(term) ?? term;
                // The predicate starts from an email prefix match, then adds Name conditions built
                // from the subterms the same way as for users and contacts.
                Expression<Func<Group, bool>> predicate = g => g.Email.StartsWith(email);

                var subTerms = GetSubTerms(term);
                if (!subTerms.Any())
                {
                    predicate = predicate.Or(g => g.Name.StartsWith(term));
                }
                else
                {
                    switch (subTerms.Count)
                    {
                        case 2:
                            predicate = predicate.Or(g => g.Name == subTerms[0] + "* " + subTerms[1] + "*");
                            predicate = predicate.Or(g => g.Name == subTerms[1] + "* " + subTerms[0] + "*");
                            break;

                        case 3:
                            predicate = predicate.Or(g => g.Name == subTerms[0] + "* " + subTerms[1] + "* " + subTerms[2] + "*");
                            predicate = predicate.Or(g => g.Name == subTerms[0] + "* " + subTerms[2] + "* " + subTerms[1] + "*");
                            predicate = predicate.Or(g => g.Name == subTerms[1] + "* " + subTerms[0] + "* " + subTerms[2] + "*");
                            predicate = predicate.Or(g => g.Name == subTerms[1] + "* " + subTerms[2] + "* " + subTerms[0] + "*");
                            predicate = predicate.Or(g => g.Name == subTerms[2] + "* " + subTerms[0] + "* " + subTerms[1] + "*");
                            predicate = predicate.Or(g => g.Name == subTerms[2] + "* " + subTerms[1] + "* " + subTerms[0] + "*");
                            break;

                        default:
                            Expression<Func<Group, bool>> containsPredicate;
                            containsPredicate = g => g.Name.Contains(subTerms[0]);
                            containsPredicate = containsPredicate.And(g => g.Name.Contains(subTerms[1]));
                            containsPredicate = containsPredicate.And(g => g.Name.Contains(subTerms[2]));
                            containsPredicate = containsPredicate.And(g => g.Name.Contains(subTerms[3]));
                            predicate = predicate.Or(containsPredicate);
                            break;
                    }
                }

                return groups.Where(predicate);
            }
        }

        /// <summary>
        /// Turns a numeric term into LDAP wildcard patterns. '555-1234' is stripped to '5551234',
        /// which parses as a long, and becomes '5*5*5*1*2*3*4*'. Each configured prefix the pattern
        /// does not already start with adds another entry; with a prefix of 9 that is
        /// '9*5*5*5*1*2*3*4*'. Text that is not all digits after stripping, or has more digits than
        /// a long can hold, produces an empty list.
        /// </summary>
        private static IEnumerable<string> GetFormattedPhoneNumbers(string term)
        {
            var termWithoutPunctuation = RemovePhonePunctuation(term);
            if (!long.TryParse(termWithoutPunctuation, out _))
            {
                return new List<string>();
            }

            var wildcardedTermWithoutPhonePunctuation = new StringBuilder();
            foreach (var c in termWithoutPunctuation)
            {
                wildcardedTermWithoutPhonePunctuation.Append(c);
                wildcardedTermWithoutPhonePunctuation.Append("*");
            }

            var list = new List<string> { wildcardedTermWithoutPhonePunctuation.ToString() };
            // Prefixes come from the comma-separated setting, with empty pieces removed. They are
            // compared against the wildcarded string, so a single-digit prefix already leading the
            // number is skipped. A multi-digit prefix such as 91 does not match the start of
            // '9*1*...' and is still added.
            var phonePrefixes = Settings.Default.CommaSeparatedListOfPossiblePhonePrefixes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            list.AddRange(phonePrefixes.Where(phonePrefix => !wildcardedTermWithoutPhonePunctuation.ToString().StartsWith(phonePrefix)).Select(phonePrefix => phonePrefix + "*" + wildcardedTermWithoutPhonePunctuation.ToString()));

            return list;
        }

        /// <summary>
        /// Strips parentheses, hyphens, plus signs, dots, asterisks and spaces, so '+1 (555)
        /// 123-4567' becomes '15551234567'. Null or empty input returns an empty string, so callers
        /// can pass missing directory values directly.
        /// </summary>
        private static string RemovePhonePunctuation(string myString)
        {
            if (!string.IsNullOrEmpty(myString))
            {
                return myString.Replace("(", string.Empty).Replace(")", string.Empty).Replace("-", string.Empty).Replace("+", string.Empty).Replace(".", string.Empty).Replace("*", string.Empty).Replace(" ", string.Empty);
            }

            return string.Empty;
        }

        /// <summary>
        /// 'abc' gives 'abc*' and 'sip:*abc*'. A term already starting with 'sip:' (case-sensitive)
        /// gets only the first form.
        /// </summary>
        private static IEnumerable<string> GetFormattedLyncSipAddresses(string term)
        {
            var list = new List<string> { term + "*" };
            if (!term.StartsWith("sip:" ))
            {
                list.Add("sip:" + "*" + term + "*");
            }

            return list;
        }

        /// <summary>
        /// Same scheme for line URIs with the 'tel:' prefix: '5551234' gives '5551234*' and
        /// 'tel:*5551234*'.
        /// </summary>
        private static IEnumerable<string> GetFormattedLyncLineUris(string term)
        {
            var list = new List<string> { term + "*" };
            if (!term.StartsWith("tel:"))
            {
                list.Add("tel:" + "*" + term + "*");
            }

            return list;
        }

        /// <summary>
        /// Splits a multi-word term into at most four subterms: the first three words, then
        /// everything after them joined by single spaces. 'a b c d e' yields ['a','b','c','d e']. A
        /// null, blank or single-word term returns an empty list, which callers treat as a
        /// single-word search.
        /// </summary>
        private static List<string> GetSubTerms(string term)
        {
            var subTerms = new List<string>();

            if (string.IsNullOrWhiteSpace(term) || !term.Trim().Contains(' '))
            {
                return subTerms;
            }

            // Pieces that CollectionUtil.IsNullOrEmpty reports are dropped before counting.
            var splitResults = term.Trim().Split(' ').Where(x => !CollectionUtil.IsNullOrEmpty(x)).ToArray();
            for (var iCounter = 0; (iCounter < splitResults.Length) && (iCounter < 3); iCounter++)
            {
                subTerms.Add(splitResults[iCounter]);
            }

            // Only the fourth slot can hold several words, which is why the query builders treat
            // four subterms with Contains instead of permutations.
            if (splitResults.Length >= 4)
            {
                subTerms.Add(string.Join(" ", splitResults.Skip(3)));
            }

            return subTerms;
        }

        /// <summary>
        /// True only when there is at least one subterm and every one occurs somewhere in fullName,
        /// ignoring case. An empty list returns false rather than the vacuous true that All alone
        /// would give.
        /// </summary>
        private static bool DoesFullNameContainsAllSubTerms(string fullName, IEnumerable<string> subTerms)
        {
            return subTerms.Any() && subTerms.All(subTerm => fullName.IndexOf(subTerm, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Pulls the value of a 'phone:' tag out of a semicolon-separated term: 'email:x;phone:555'
        /// gives '555'. Detection lowercases each piece, and the first matching piece wins. Null
        /// comes back when no piece carries the tag, so callers fall back to the whole term with
        /// ??.
        /// </summary>
        private static string getPhoneNumberFromSearchTerm(string searchTerm)
        {
            var possiblePhoneNumber = searchTerm.Split(';').FirstOrDefault(x => x.ToLower().Contains("phone:"));

            if (!CollectionUtil.IsNullOrEmpty(possiblePhoneNumber))
            {
                return possiblePhoneNumber.Replace("phone:", "");
            }
            return possiblePhoneNumber;
        }

        /// <summary>
        /// Same extraction for 'mobilephone:': 'phone:555;mobilephone:777' gives '777'.
        /// </summary>
        private static string getMobilePhoneNumberFromSearchTerm(string searchTerm)
        {

            var possibleMobileNumber = searchTerm.Split(';').FirstOrDefault(x => x.ToLower().Contains("mobilephone:"));

            if (!CollectionUtil.IsNullOrEmpty(possibleMobileNumber))
            {
                return possibleMobileNumber.Replace("mobilephone:", "");
            }
            return possibleMobileNumber;
        }

        /// <summary>
        /// Same extraction for 'email:': 'email:ann;phone:555' gives 'ann', which the email
        /// conditions then use in place of the full term.
        /// </summary>
        private static string getEmailFromSearchTerm(string searchTerm)
        {
            var possibleEmail = searchTerm.Split(';').FirstOrDefault(x => x.ToLower().Contains("email:"));

            if (!CollectionUtil.IsNullOrEmpty(possibleEmail))
            {
                return possibleEmail.Replace("email:", "");
            }
            return possibleEmail;
        }
    }
}
