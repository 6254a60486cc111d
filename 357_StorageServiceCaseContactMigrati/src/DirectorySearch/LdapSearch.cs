/*
 * Searches the directory over LDAP for users, contacts and distribution groups whose fields match
 * a free-text term, and returns them as NestedDirectoryRecord entries. For each kind, a
 * Get...MatchingTerm method builds one OR-combined expression that the LDAP query runs as a coarse
 * filter: a GUID lookup, phone, SIP and tel patterns, prefix matches and name-word orderings. The
 * matching Search... method then narrows those candidates in memory with case-insensitive
 * substring checks and projects them. Search runs the three kinds in order and merges the results,
 * logging failures for each kind separately.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace StorageService.CaseContactMigration.DirectorySearch
{
    /// <summary>
    /// Holds no state; each search opens and disposes its own LdapContext, so calls do not share a
    /// connection.
    /// </summary>
    public class LdapSearch
    {
        /// <summary>
        /// Results are appended in the order users, contacts, groups. Each step has its own try, so
        /// a failure in one kind is logged and the later kinds still run, except in the user-step
        /// case below.
        /// </summary>
        public IEnumerable<NestedDirectoryRecord> Search(string term)
        {
            var records = new List<NestedDirectoryRecord>();

            try
            {
                // SearchUsers hands back a deferred sequence, so the directory query and the
                // in-memory filtering actually run here inside AddRange. Errors raised during that
                // enumeration land in this catch, not in the one inside SearchUsers.
                records.AddRange(SearchUsers(term));
            }
            catch (Exception e)
            {
                var exceptionMessage = e.Message;
                Logger.Log(this, Level.Error, exceptionMessage);

                // For this one HResult the contacts and groups searches are skipped and the list
                // is returned as it stands. Any other error falls through to the contacts step.
                if (e.HResult == -2147023541)
                {
                    return records;
                }
            }

            try
            {
                records.AddRange(SearchContacts(term));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, e.Message);
            }

            try
            {
                records.AddRange(SearchDistributionGroups(term));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, e.Message);
            }

            return records;
        }

        /// <summary>
        /// Candidates from GetUsersMatchingTerm are rechecked in memory. A user is kept if the term
        /// occurs, ignoring case, in the Id text, first or last name or e-mail, or, with
        /// punctuation stripped from both sides, in the phone, mobile, line URI or SIP field; or if
        /// the full name contains every word of a multi-word term.
        /// </summary>
        private IEnumerable<NestedDirectoryRecord> SearchUsers(string term)
        {
            IEnumerable<NestedDirectoryRecord> users = new List<NestedDirectoryRecord>();

            // Only building the query is covered here; executing it happens later in the caller.
            try
            {
                using (var ldapContext = new LdapContext())
                {
                    // Each record's name is first and last name joined by a space. Its phone is
                    // the line URI when that is non-empty, otherwise the telephone number, and the
                    // last field is always empty.
                    users = GetUsersMatchingTerm(ldapContext.Users, term)
                        .Where(u => u.Id.ToString().IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || (u.FirstName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || (u.LastName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || DoesFullNameContainsAllSubTerms(u.FullName ?? string.Empty, GetSubTerms(term))
                                    || (u.Email ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || RemovePhonePunctuation(u.TelephoneNumber).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0
                                    || RemovePhonePunctuation(u.MobileNumber).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0
                                    || RemovePhonePunctuation(u.LyncLineUri).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0
                                    || RemovePhonePunctuation(u.LyncSipAddress).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0)
                        .Select(u => new NestedDirectoryRecord(u.Id.ToString(), u.FirstName + " " + u.LastName, u.Email, string.IsNullOrEmpty(u.LyncLineUri) ? u.TelephoneNumber : u.LyncLineUri, u.MobileNumber, string.Empty));
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Cannot search for Active Directory users. {0}", e.Message);
            }

            // Still the empty list if building the query threw.
            return users;
        }

        /// <summary>
        /// Builds the directory filter as a single OR expression, so every user returned matched at
        /// least one clause, and SearchUsers then trims that set. Terms under three characters
        /// return an empty list without touching the directory.
        /// </summary>
        private static IEnumerable<User> GetUsersMatchingTerm(IQueryable<User> users, string term)
        {
            Guid termGuid;
            if (term.Length < 3)
            {
                return new List<User>();
            }
            // A term that parses as a GUID is treated only as an Id lookup. SingleOrDefault runs
            // at once and yields zero or one user, and none of the other clauses are tried.
            if (Guid.TryParse(term, out termGuid))
            {
                var matchingUsers = new List<User>();

                var userMatchingGuid = users.SingleOrDefault(u => u.Id == termGuid);
                if (userMatchingGuid != null)
                {
                    matchingUsers.Add(userMatchingGuid);
                }

                return matchingUsers;
            }

            // Exact matches of the raw term against the two phone fields.
            Expression<Func<User, bool>> predicate = u => u.TelephoneNumber == term;
            predicate = predicate.Or(u => u.MobileNumber == term);

            // Adds equality clauses for each pattern from GetFormattedPhoneNumbers on both the
            // telephone and mobile fields. For a non-numeric term the list is empty and the
            // predicate is left unchanged.
            var formattedPhoneNumbers = GetFormattedPhoneNumbers(term);
            predicate = formattedPhoneNumbers.Aggregate(predicate, (current, formattedPhoneNumber) => current.Or(u => u.TelephoneNumber == formattedPhoneNumber));
            predicate = formattedPhoneNumbers.Aggregate(predicate, (current, formattedPhoneNumber) => current.Or(u => u.MobileNumber == formattedPhoneNumber));
            // Adds SIP address and line URI clauses: the term followed by *, plus a sip: or tel:
            // prefixed form when the term lacks that prefix.
            predicate = GetFormattedLyncSipAddresses(term).Aggregate(predicate, (current, formattedLyncSipAddress) => current.Or(u => u.LyncSipAddress == formattedLyncSipAddress));
            predicate = GetFormattedLyncLineUris(term).Aggregate(predicate, (current, formattedLyncLineUri) => current.Or(u => u.LyncLineUri == formattedLyncLineUri));

            // These are prefix matches on e-mail and names, whereas the in-memory recheck uses
            // substrings.
            predicate = predicate.Or(u => u.Email.StartsWith(term));
            predicate = predicate.Or(u => u.FirstName.StartsWith(term));
            predicate = predicate.Or(u => u.LastName.StartsWith(term));

            // GetSubTerms yields no entries for a term without an inner space, otherwise two to
            // four.
            var subTerms = GetSubTerms(term);

            if (!subTerms.Any())
            {
                predicate = predicate.Or(u => u.FullName.StartsWith(term));
            }
            else
            {
                // For two or three words every ordering is tried, so a term "b a" can match a name
                // stored as "a... b...". Each word is followed by * and the words are separated by
                // single spaces.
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
                    // Reached only with four entries, since GetSubTerms returns 0, 2, 3 or 4. The
                    // fourth entry holds all remaining words joined by spaces, and here the full
                    // name must contain each entry with no ordering imposed.
                    default:
                        Expression<Func<User, bool>> containsPredicate = u => u.FullName.Contains(subTerms[0])
                                                     && u.FullName.Contains(subTerms[1])
                                                     && u.FullName.Contains(subTerms[2])
                                                     && u.FullName.Contains(subTerms[3]);
                        predicate = predicate.Or(containsPredicate);
                        break;
                }
            }

            // Returned as a deferred query that runs when the caller enumerates it.
            return users.Where(predicate);
        }

        /// <summary>
        /// Same flow as SearchUsers but without the line URI and SIP checks. The record's phone is
        /// always the telephone number.
        /// </summary>
        private IEnumerable<NestedDirectoryRecord> SearchContacts(string term)
        {
            IEnumerable<NestedDirectoryRecord> contacts = new List<NestedDirectoryRecord>();

            try
            {
                using (var ldapContext = new LdapContext())
                {
                    contacts = GetContactsMatchingTerm(ldapContext.Contacts, term)
                        .Where(c => c.Id.ToString().IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || (c.FirstName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || (c.LastName ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || DoesFullNameContainsAllSubTerms(c.FullName ?? string.Empty, GetSubTerms(term))
                                    || (c.Email ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || RemovePhonePunctuation(c.TelephoneNumber).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0
                                    || RemovePhonePunctuation(c.MobileNumber).IndexOf(RemovePhonePunctuation(term), StringComparison.OrdinalIgnoreCase) >= 0)
                        .Select(c => new NestedDirectoryRecord(c.Id.ToString(), c.FirstName + " " + c.LastName, c.Email, c.TelephoneNumber, c.MobileNumber, string.Empty));
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Cannot search for Active Directory contacts. {0}", e.Message);
            }

            return contacts;
        }

        /// <summary>
        /// Mirrors GetUsersMatchingTerm clause for clause, minus the SIP and line URI patterns. The
        /// same three-character minimum and GUID-only lookup apply.
        /// </summary>
        private static IEnumerable<Contact> GetContactsMatchingTerm(IQueryable<Contact> contacts, string term)
        {
            Guid termGuid;
            if (term.Length < 3)
            {
                return new List<Contact>();
            }
            if (Guid.TryParse(term, out termGuid))
            {
                var matchingContacts = new List<Contact>();

                var contactMatchingGuid = contacts.SingleOrDefault(c => c.Id == termGuid);
                if (contactMatchingGuid != null)
                {
                    matchingContacts.Add(contactMatchingGuid);
                }

                return matchingContacts;
            }

            Expression<Func<Contact, bool>> predicate = c => c.TelephoneNumber == term;
            predicate = predicate.Or(c => c.MobileNumber == term);

            var formattedPhoneNumbers = GetFormattedPhoneNumbers(term);
            predicate = formattedPhoneNumbers.Aggregate(predicate, (current, formattedPhoneNumber) => current.Or(c => c.TelephoneNumber == formattedPhoneNumber));
            predicate = formattedPhoneNumbers.Aggregate(predicate, (current, formattedPhoneNumber) => current.Or(c => c.MobileNumber == formattedPhoneNumber));

            predicate = predicate.Or(c => c.Email.StartsWith(term));
            predicate = predicate.Or(c => c.FirstName.StartsWith(term));
            predicate = predicate.Or(c => c.LastName.StartsWith(term));

            var subTerms = GetSubTerms(term);

            if (!subTerms.Any())
            {
                predicate = predicate.Or(c => c.FullName.StartsWith(term));
            }
            else
            {
                // Same word-count branching as for users: no words gives a prefix match, two or
                // three words give all orderings, four give contains-all.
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
                    // As for users, only a four-entry split reaches this branch.
                    default:
                        Expression<Func<Contact, bool>> containsPredicate = c => c.FullName.Contains(subTerms[0])
                                                     && c.FullName.Contains(subTerms[1])
                                                     && c.FullName.Contains(subTerms[2])
                                                     && c.FullName.Contains(subTerms[3]);
                        predicate = predicate.Or(containsPredicate);
                        break;
                }
            }

            return contacts.Where(predicate);
        }

        /// <summary>
        /// Groups are kept when the term occurs in the Id or e-mail, ignoring case, or when the
        /// name contains every word of a multi-word term. Records carry the name and e-mail, and
        /// both phone fields are empty.
        /// </summary>
        private IEnumerable<NestedDirectoryRecord> SearchDistributionGroups(string term)
        {
            IEnumerable<NestedDirectoryRecord> distributionGroups = new List<NestedDirectoryRecord>();

            try
            {
                using (var ldapContext = new LdapContext())
                {
                    distributionGroups = GetGroupsMatchingTerm(ldapContext.Groups, term)
                        .Where(g => g.Id.ToString().IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                                    || DoesFullNameContainsAllSubTerms(g.Name ?? string.Empty, GetSubTerms(term))
                                    || (g.Email ?? string.Empty).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)
                        .Select(g => new NestedDirectoryRecord(g.Id.ToString(), g.Name, g.Email, string.Empty, string.Empty, string.Empty));
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Cannot search for Active Directory groups. {0}", e.Message);
            }

            return distributionGroups;
        }

        /// <summary>
        /// Only e-mail and name are queried, with no phone clauses. Name takes the place of
        /// FullName in the word-ordering patterns, and the length and GUID rules match the other
        /// two kinds.
        /// </summary>
        private static IEnumerable<Group> GetGroupsMatchingTerm(IQueryable<Group> groups, string term)
        {
            Guid termGuid;
            if (term.Length < 3)
            {
                return new List<Group>();
            }
            if (Guid.TryParse(term, out termGuid))
            {
                var matchingGroups = new List<Group>();

                var groupMatchingGuid = groups.SingleOrDefault(c => c.Id == termGuid);
                if (groupMatchingGuid != null)
                {
                    matchingGroups.Add(groupMatchingGuid);
                }

                return matchingGroups;
            }

            Expression<Func<Group, bool>> predicate = c => c.Email.StartsWith(term);

            var subTerms = GetSubTerms(term);

            if (!subTerms.Any())
            {
                predicate = predicate.Or(c => c.Name.StartsWith(term));
            }
            else
            {
                switch (subTerms.Count)
                {
                    case 2:
                        predicate = predicate.Or(c => c.Name == subTerms[0] + "* " + subTerms[1] + "*");
                        predicate = predicate.Or(c => c.Name == subTerms[1] + "* " + subTerms[0] + "*");
                        break;
                    case 3:
                        predicate = predicate.Or(c => c.Name == subTerms[0] + "* " + subTerms[1] + "* " + subTerms[2] + "*");
                        predicate = predicate.Or(c => c.Name == subTerms[0] + "* " + subTerms[2] + "* " + subTerms[1] + "*");
                        predicate = predicate.Or(c => c.Name == subTerms[1] + "* " + subTerms[0] + "* " + subTerms[2] + "*");
                        predicate = predicate.Or(c => c.Name == subTerms[1] + "* " + subTerms[2] + "* " + subTerms[0] + "*");
                        predicate = predicate.Or(c => c.Name == subTerms[2] + "* " + subTerms[0] + "* " + subTerms[1] + "*");
                        predicate = predicate.Or(c => c.Name == subTerms[2] + "* " + subTerms[1] + "* " + subTerms[0] + "*");
                        break;
                    default:
                        Expression<Func<Group, bool>> containsPredicate = c => c.Name.Contains(subTerms[0])
                                                     && c.Name.Contains(subTerms[1])
                                                     && c.Name.Contains(subTerms[2])
                                                     && c.Name.Contains(subTerms[3]);
                        predicate = predicate.Or(containsPredicate);
                        break;
                }
            }

            return groups.Where(predicate);
        }

        /// <summary>
        /// Produces nothing unless the stripped term parses as a long, so a term with letters, or
        /// with more digits than a long can hold, gives an empty list. Example: "(555) 123-4567"
        /// strips to 5551234567 and becomes 5*5*5*1*2*3*4*5*6*7*.
        /// </summary>
        private static IEnumerable<string> GetFormattedPhoneNumbers(string term)
        {
            var termWithoutPhonePunctuation = RemovePhonePunctuation(term);
            long termNumeric;
            if (!long.TryParse(termWithoutPhonePunctuation, out termNumeric))
            {
                return new List<string>();
            }

            var wildcardedTermWithoutPhonePunctuation = new StringBuilder();
            foreach (var character in termWithoutPhonePunctuation)
            {
                wildcardedTermWithoutPhonePunctuation.Append(character);
                wildcardedTermWithoutPhonePunctuation.Append("*");
            }

            var formattedNumbers = new List<string>
            {
                wildcardedTermWithoutPhonePunctuation.ToString()
            };

            // Each configured prefix, split on commas with empty entries dropped, yields the
            // prefix, then *, then the pattern, unless the pattern text already starts with that
            // prefix. The check is against the starred form, so prefix 5 is skipped for the
            // example above, while 44 would give 44*5*5*5*....
            var phonePrefixes = Properties.Settings.Default.CommaSeparatedListOfPossiblePhonePrefixes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            formattedNumbers.AddRange(phonePrefixes.Where(phonePrefix => !wildcardedTermWithoutPhonePunctuation.ToString().StartsWith(phonePrefix))
                                                   .Select(phonePrefix => phonePrefix + "*" + wildcardedTermWithoutPhonePunctuation));

            return formattedNumbers;
        }

        /// <summary>
        /// Null or empty gives an empty string, so callers can call IndexOf on absent phone fields.
        /// Only these characters are removed and letters stay, so "a-b c" becomes "abc".
        /// </summary>
        private static string RemovePhonePunctuation(string myString)
        {
            if (string.IsNullOrEmpty(myString))
            {
                return string.Empty;
            }

            return myString.Replace("(", string.Empty)
                .Replace(")", string.Empty)
                .Replace("-", string.Empty)
                .Replace("+", string.Empty)
                .Replace(".", string.Empty)
                .Replace("*", string.Empty)
                .Replace(" ", string.Empty);
        }

        /// <summary>
        /// Example: jdoe gives jdoe* and sip:*jdoe*. A term that already starts with sip: (a
        /// case-sensitive check) gives only the first form.
        /// </summary>
        private static IEnumerable<string> GetFormattedLyncSipAddresses(string term)
        {
            var formattedNumbers = new List<string>
            {
                term + "*"
            };

            if (!term.StartsWith("sip:"))
            {
                formattedNumbers.Add("sip:" + "*" + term + "*");
            }

            return formattedNumbers;
        }

        /// <summary>
        /// Same scheme with the tel: prefix: 5551234 gives 5551234* and tel:*5551234*.
        /// </summary>
        private static IEnumerable<string> GetFormattedLyncLineUris(string term)
        {
            var formattedNumbers = new List<string>
            {
                term + "*"
            };

            if (!term.StartsWith("tel:"))
            {
                formattedNumbers.Add("tel:" + "*" + term + "*");
            }

            return formattedNumbers;
        }

        /// <summary>
        /// Returns an empty list for a null, blank or single-word term. Otherwise at least two
        /// words remain after splitting; the first three are kept as they are, and any further
        /// words are joined back into a fourth entry. Example: "a b c d e" gives a, b, c and "d e".
        /// </summary>
        private static List<string> GetSubTerms(string term)
        {
            var subTerms = new List<string>();

            if (string.IsNullOrWhiteSpace(term) || !term.Trim().Contains(' '))
            {
                return subTerms;
            }

            // Runs of spaces produce empty pieces, e.g. "a  b" splits into a, empty, b, and the
            // filter drops them.
            var nonEmptySubTerms = term.Trim().Split(' ').Where(x => !x.IsNullOrEmpty()).ToArray();

            for (int i = 0; i < nonEmptySubTerms.Length && i < 3; i++)
            {
                subTerms.Add(nonEmptySubTerms[i]);
            }

            if (nonEmptySubTerms.Length >= 4)
            {
                subTerms.Add(string.Join(" ", nonEmptySubTerms.Skip(3)));
            }

            return subTerms;
        }

        /// <summary>
        /// False for an empty list, so a single-word term never matches through this check.
        /// Otherwise every word must appear somewhere in the name, in any order, ignoring case.
        /// </summary>
        private static bool DoesFullNameContainsAllSubTerms(string fullName, IEnumerable<string> subTerms)
        {
            return subTerms.Any() && subTerms.All(subTerm => fullName.IndexOf(subTerm, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
