/*
 * Reads users and security groups from Active Directory and turns each search result into an
 * ActiveDirectoryUser or ActiveDirectoryGroup. The public FindUsersUnder and FindGroupsUnder
 * overloads pass an LDAP filter and a mapping lambda to SearchDirectory. SearchDirectory gets a
 * DirectorySearcher from GetDirectorySearcherFor, runs a paged search and maps every result,
 * reading attributes through ReadProperty. When the starting entry is itself a group, the searcher
 * matches the group's members by distinguished name instead of searching beneath the entry.
 * GetUsersInForest repeats the user search once per domain of the current forest.
 * ExtractDomainFrom and NormalizePath derive each object's parent domain and its LDAP-scheme sync
 * path from its result path.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Properties;
using jaltaRen.Security;

namespace jaltaRen.Framework.Common.ActiveDirectory
{
	public static class ActiveDirectoryUtil
	{
		private static readonly Regex mLdapPathRegex = new Regex(@"(?<scheme>.*)://(?<syncPath>.+)");

		private const string mAccountName = "SAMAccountName";
		private const string mEmailAddress = "mail";
		private const string mFirstName = "givenName";
		private const string mLastName = "sn";
		private const string mSecurityIdentifier = "objectSid";
		private const string mSipAddress = "msRTCSIP-PrimaryUserAddress";
		private const string mLineUri = "msRTCSIP-Line";
		private const string mUserSipEnabled = "msRTCSIP-UserEnabled";
		private const string mDistinguishedName = "distinguishedName";
		private const string mCommonName = "cn";
		private const string mObjectClass = "objectClass";
		private const string mMembers = "member";

		/// <summary>
		/// Only these attributes are requested from the server, so ReadProperty finds any other
		/// attribute empty and passes null to its converter.
		/// </summary>
		private static readonly string[] mPropertiesToLoad = new[]
		{
			mAccountName, 
			mEmailAddress, 
			mFirstName, 
			mLastName, 
			mSecurityIdentifier, 
			mSipAddress, 
			mDistinguishedName,
			mCommonName, 
			mLineUri, 
			mUserSipEnabled, 
			mMembers
		};

		public static string ExtractDomainFrom(string ldapPath)
		{
			var split = ldapPath.Split(',');
			var dcSplit = split.FirstOrDefault(aSplit => aSplit.ToUpper().Contains("DC="));
			if (dcSplit != null)
			{
				return dcSplit.Substring(dcSplit.IndexOf('=') + 1);
			}
			return null;
		}

		public static string NormalizePath(string ldapPath)
		{
			var match = mLdapPathRegex.Match(ldapPath);
			if (match.Success)
			{
				return string.Format("LDAP://{0}", match.Groups["syncPath"]);
			}
			return string.Empty;
		}

		/// <summary>
		/// Collects users from every domain in the forest of the current context into one list;
		/// results from separate domains are appended, not merged.
		/// </summary>
		public static List<ActiveDirectoryUser> GetUsersInForest()
		{
			var users = new List<ActiveDirectoryUser>();
			using (Forest currentForest = Forest.GetCurrentForest())
			{
				foreach (Domain domain in currentForest.Domains)
				{
					// Each Domain and its directory entry are disposed as soon as that domain's
					// users are read.
					using (domain)
					using (var domainDirectoryEntry = domain.GetDirectoryEntry())
					{
						users.AddRange(FindUsersUnder(domainDirectoryEntry));
					}
				}
			}
			return users;
		}

		/// <summary>
		/// Logs which path failed and rethrows, so the caller still sees the exception.
		/// </summary>
		public static IList<ActiveDirectoryUser> FindUsersUnder(string ldapPath)
		{
			try
			{
				using (var searcher = new DirectoryEntry(ldapPath))
				{
					return FindUsersUnder(searcher);
				}
			}
			catch (Exception ae)
			{
				Logger.Log(Level.Warning, "Unable to find users under {0}", ldapPath);
				throw ae;
			}
		}

		/// <summary>
		/// Matches user objects whose category is person. Multi-valued attributes keep only their
		/// first value, the binary SID is converted to a string, and a missing SIP-enabled flag
		/// becomes false.
		/// </summary>
		public static IList<ActiveDirectoryUser> FindUsersUnder(DirectoryEntry directoryEntry)
		{
			var activeDirectoryUsers = SearchDirectory(directoryEntry, "(&(objectClass=user)(objectCategory=person))",
				result => new ActiveDirectoryUser
				{
					UserName = result.ReadProperty(mAccountName),
					EmailAddress = result.ReadProperty(mEmailAddress),
					FirstName = result.ReadProperty(mFirstName),
					LastName = result.ReadProperty(mLastName),
					SecurityIdentifier = result.ReadProperty(mSecurityIdentifier, aSidBytes => NTAccountManager.ToSidString((byte[]) aSidBytes)),
					SipAddress = result.ReadProperty(mSipAddress),
					DistinguishedName = result.ReadProperty(mDistinguishedName),
					CommonName = result.ReadProperty(mCommonName),
					LineUri = result.ReadProperty(mLineUri),
					UserSipEnabled = result.ReadProperty(mUserSipEnabled, aObject => aObject != null && (bool) aObject),
					ParentDomain = ExtractDomainFrom(result.Path),
					SyncPath = NormalizePath(result.Path)
				});

			// A non-empty DefaultADUserDomain setting overrides the parent domain derived from
			// each result path, for every user found.
			if (!string.IsNullOrEmpty(Settings.Default.DefaultADUserDomain))
			{
				Logger.Log(Level.Info, "Updating parent domain using setting [{0}]", Settings.Default.DefaultADUserDomain);
				activeDirectoryUsers.ForEach(u => u.ParentDomain = Settings.Default.DefaultADUserDomain);
			}

			return activeDirectoryUsers;
		}

		public static IList<ActiveDirectoryGroup> FindGroupsUnder(string ldapPath)
		{
			using (var searcher = new DirectoryEntry(ldapPath))
			{
				return FindGroupsUnder(searcher);
			}
		}

		/// <summary>
		/// Selects groups whose groupType matches 0x80000000 under the LDAP bitwise-AND matching
		/// rule. Each group's members are flattened into one string of distinguished names, each
		/// followed by '|', e.g. "CN=a,DC=x|CN=b,DC=x|".
		/// </summary>
		public static IList<ActiveDirectoryGroup> FindGroupsUnder(DirectoryEntry directoryEntry)
		{
			return SearchDirectory(directoryEntry,
								   string.Format("(&(objectClass=group)(groupType{0}={1}))", ":1.2.840.113556.1.4.803:",
												 0x80000000.ToString()), result => 
												 {
													 var memberData = new StringBuilder();
													foreach (var member in result.Properties[mMembers])
													{
														memberData.AppendFormat("{0}|", member);
													}

													return new ActiveDirectoryGroup
														{
															SecurityIdentifier = result.ReadProperty(mSecurityIdentifier, sidBytes => NTAccountManager.ToSidString((byte[])sidBytes)),
															DistinguishedName = result.ReadProperty(mDistinguishedName),
															CommonName = result.ReadProperty(mCommonName),
															MemberData = memberData.ToString(),
															SyncPath = NormalizePath(result.Path)
														};
												 });

		}

		/// <summary>
		/// Builds the searcher for a start entry. A group is expanded into a filter over its
		/// members; any other entry is searched with classFilter across its whole subtree.
		/// </summary>
		private static DirectorySearcher GetDirectorySearcherFor(DirectoryEntry directoryEntry, string classFilter)
		{
			if (directoryEntry.Properties[mObjectClass].Contains("group"))
			{
				var filter = new StringBuilder(classFilter);
				// Drops the closing ')' of the class filter so an OR of member clauses can be
				// nested inside it. For example, "(&(objectClass=user)(objectCategory=person))"
				// with members a and b becomes
				// "(&(objectClass=user)(objectCategory=person)(|(distinguishedName=a)(distinguishedName=b)))".
				filter.Remove(filter.Length - 1, 1).Append("(|");
				foreach (var member in directoryEntry.Properties[mMembers])
				{
					filter.AppendFormat("({0}={1})", mDistinguishedName, EscapeFilterValue(Convert.ToString(member)));
				}
				filter.Append("))");
				// No search root is passed here, so the member search is not limited to the
				// group's own subtree; a group with no members gets a null filter.
				return new DirectorySearcher(CollectionUtil.IsNullOrEmpty(directoryEntry.Properties[mMembers]) ? null : filter.ToString(), mPropertiesToLoad);
			}
			return new DirectorySearcher(directoryEntry, classFilter, mPropertiesToLoad, SearchScope.Subtree);
		}

		/// <summary>
		/// Replaces the characters that have special meaning in LDAP filters with backslash and two
		/// hex digits, so a member DN containing "(" or "*" is matched literally.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			var escaped = new StringBuilder();
			foreach (var c in value)
			{
				switch (c)
				{
					case '\\': escaped.Append(@"\5c"); break;
					case '*': escaped.Append(@"\2a"); break;
					case '(': escaped.Append(@"\28"); break;
					case ')': escaped.Append(@"\29"); break;
					case '\0': escaped.Append(@"\00"); break;
					default: escaped.Append(c); break;
				}
			}
			return escaped.ToString();
		}

		/// <summary>
		/// Casts the first value to string; a missing attribute gives null.
		/// </summary>
		private static string ReadProperty(this SearchResult searchResult, string propertyName)
		{
			return searchResult.ReadProperty(propertyName, aObject => (string) aObject);
		}

		/// <summary>
		/// Hands the converter the first value, or null when the attribute has no values; a
		/// converter exception is logged with the attribute, target type and object path, then
		/// rethrown.
		/// </summary>
		private static T ReadProperty<T>(this SearchResult searchResult, string propertyName, Func<object, T> converter)
		{
			var resultPropertyValueCollection = searchResult.Properties[propertyName];
			try
			{
				return converter(resultPropertyValueCollection.Count > 0 ? resultPropertyValueCollection[0] : null);
			}
			catch (Exception ae)
			{
				Logger.Log(Level.Warning, "Unable to cast value of '{0}' property to {1} for {2}", propertyName, typeof(T), searchResult.Path);
				throw ae;
			}
		}

		/// <summary>
		/// Runs the search and maps each SearchResult through action into a new list; an empty
		/// search yields an empty list.
		/// </summary>
		private static IList<T> SearchDirectory<T>(DirectoryEntry directoryEntry, string classFilter, Func<SearchResult, T> action) where T : ActiveDirectoryObject
		{
			var foundObjects = new List<T>();
			using (var searcher = GetDirectorySearcherFor(directoryEntry, classFilter))
			{
				// don't do search if filter construction didn't yield valid filter
				if (searcher.Filter != null)
				{
					// A non-zero page size makes the searcher fetch results in pages, so large
					// directories are not cut off at the server's per-query limit.
					searcher.PageSize = int.MaxValue;

					using (var searchResultCollection = searcher.FindAll())
					{
						// AddRange enumerates the results before the collection is disposed at the
						// end of the using block.
						foundObjects.AddRange(searchResultCollection.Cast<SearchResult>().Select(action));
					}
				}
			}

			return foundObjects;
		}
	}
}
