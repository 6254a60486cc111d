using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Net;
using System.Security;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Searches an LDAP server (OpenLDAP or any other that the OLE DB ADSI provider can't probe)
    /// under one base, page by page with the paged-results control: each collection returned is
    /// one page of at most pageSize entries.
    /// </summary>
    internal class OpenLDAPHelper
    {
        private readonly string baseOfSearch;
        private readonly LdapDirectoryIdentifier server;
        private readonly AuthType authType;
        private readonly NetworkCredential credential;
        private readonly int pageSize;

        public OpenLDAPHelper(string baseOfSearch, string ldapHost, int ldapPort, AuthType authType, string username, SecureString password, int pageSize)
        {
            this.baseOfSearch = baseOfSearch;
            server = new LdapDirectoryIdentifier(ldapHost, ldapPort);
            this.authType = authType;
            credential = new NetworkCredential(username, password);
            this.pageSize = pageSize;
        }

        /// <summary>
        /// Runs the LDAP filter over the subtree under the search base, loading the given attributes.
        /// </summary>
        public IEnumerable<SearchResultEntryCollection> PagedSearch(string searchFilter, string[] attributesToLoad)
        {
            using (LdapConnection connection = new LdapConnection(server, credential, authType))
            {
                connection.SessionOptions.ProtocolVersion = 3;
                connection.Bind();
                SearchRequest request = new SearchRequest(baseOfSearch, searchFilter, SearchScope.Subtree, attributesToLoad);
                PageResultRequestControl paging = new PageResultRequestControl(pageSize);
                request.Controls.Add(paging);
                while (true)
                {
                    SearchResponse response = (SearchResponse)connection.SendRequest(request);
                    yield return response.Entries;
                    PageResultResponseControl next = response.Controls.OfType<PageResultResponseControl>().FirstOrDefault();
                    if (next == null || next.Cookie == null || next.Cookie.Length == 0)
                        yield break;
                    paging.Cookie = next.Cookie;
                }
            }
        }

        /// <summary>
        /// The same paged search, for a filter that SqlToLdapConverter has built from a SQL where clause.
        /// </summary>
        public IEnumerable<SearchResultEntryCollection> PagedSearchbySqlToLdapParse(string ldapFilter, string[] attributesToLoad)
        {
            return PagedSearch(ldapFilter, attributesToLoad);
        }
    }
}
