/*
 * Declares the search-index operations the router relies on. They cover bulk conversation-state
 * checks, paged lookups of in-queue and system-inbox chat/SMS conversations, single-conversation
 * and contact searches, and reusable-case lookup by contact. Bulk state calls take page number,
 * page size and a timeout, and answer with per-item tuples.
 */
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Nest;
using Elasticsearch.Net;
using System.Security.Cryptography;
using SearchType = jaltaRen.MCC.Server.Common.Models.SearchType;

namespace Elderix.Routing.Common.Elasticsearch
{
    public interface ISearchIndexWrapper
    {
        /// <summary>
        /// Each result pairs a record with a bool; the caller also decides through timeoutIsSuccess
        /// how a timeout is to be treated.
        /// </summary>
        Task<List<Tuple<RouterStateRecord, bool>>> GetConversationState(List<RouterStateRecord> conversationList, int pageNumber, int pageSize, TimeSpan timeout, bool timeoutIsSuccess);
        /// <summary>
        /// The third tuple item is a nullable FolderNames, so an entry can come back with no
        /// folder.
        /// </summary>
        Task<List<Tuple<string, bool, FolderNames?>>> GetConversationExpiredState(List<string> conversationList, SearchType searchType, int pageNumber, int pageSize, TimeSpan timeout, bool timeoutIsSuccess);
        Task<bool> IsConversationStateValid(string conversationId, TimeSpan timeout);
        /// <summary>
        /// Paging is bounded by pageSize and maxPages, not a page number; notModifiedSince defaults
        /// to null when omitted.
        /// </summary>
        Task<List<SearchResultsItem>> GetInqueueConversations(DateTime conversationsBefore, int pageSize, int maxPages, TimeSpan timeout, DateTime? notModifiedSince = null);
        /// <summary>
        /// Unlike the other lookups, this one is synchronous.
        /// </summary>
        SearchResultsItem SearchConversation(string conversationId);
        Task<IEnumerable<ContactSearchResultItem>> SearchContactAsync(string searchCriteria, Guid siteKey);
        /// <summary>
        /// Both overloads are scoped by siteKey and return a string; this one takes one contact,
        /// the next a sequence of details.
        /// </summary>
        string FindReusableCase(string contact, Guid siteKey);
        string FindReusableCase(IEnumerable<string> contactDetails, Guid siteKey);
        Task<List<SearchResultsItem>> GetSystemInboxChatSMSConversations(DateTime conversationsBefore, int pageSize, int maxPages, TimeSpan timeout, DateTime? notModifiedSince = null);
    }

}
