/*
 * Serves as ISearchIndexWrapper when no index is available. Each method ignores its arguments and
 * at once returns an empty result of the expected shape, with no shared state, so calls may come
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Ninject.Infrastructure.Language;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using SearchType = jaltaRen.MCC.Server.Common.Models.SearchType;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class NullSearchIndexWrapper : ISearchIndexWrapper
    {
        /// <summary>
        /// Each call builds a new empty list, so a caller that adds to or sorts it affects nothing
        /// else; page number, page size, timeout and timeoutIsSuccess are not read.
        /// </summary>
        public Task<List<Tuple<RouterStateRecord, bool>>> GetConversationState(List<RouterStateRecord> conversationList, int pageNumber, int pageSize, TimeSpan timeout, bool timeoutIsSuccess)
        {
            return Task.FromResult(new List<Tuple<RouterStateRecord, bool>>());
        }

        public Task<List<Tuple<string, bool, FolderNames?>>> GetConversationExpiredState(List<string> conversationList, SearchType searchType, int pageNumber, int pageSize, TimeSpan timeout, bool timeoutIsSuccess)
        {
            return Task.FromResult(new List<Tuple<string, bool, FolderNames?>>());
        }

        /// <summary>
        /// Reports false, so no conversation id counts as valid here.
        /// </summary>
        public Task<bool> IsConversationStateValid(string conversationId, TimeSpan timeout)
        {
            return Task.FromResult(false);
        }

        public Task<List<SearchResultsItem>> GetInqueueConversations(DateTime conversationsBefore, int pageSize, int maxPages, TimeSpan timeout, DateTime? notModifiedSince = null)
        {
            return Task.FromResult(new List<SearchResultsItem>());
        }

        /// <summary>
        /// Returns a new default-constructed item rather than null, so the caller gets an object
        /// whose properties hold only their initial values.
        /// </summary>
        public SearchResultsItem SearchConversation(string conversationId)
        {
            return new SearchResultsItem();
        }

        public Task<IEnumerable<ContactSearchResultItem>> SearchContactAsync(string searchCriteria, Guid siteKey)
        {
            return Task.FromResult(new List<ContactSearchResultItem>().ToEnumerable());
        }

        /// <summary>
        /// Returns string.Empty for no reusable case, while NullSearch.FindReusableCase returns
        /// null in the same situation.
        /// </summary>
        public string FindReusableCase(string contact, Guid siteKey)
        {
            return string.Empty;
        }
        public string FindReusableCase(IEnumerable<string>contactDetails, Guid siteKey)
        {
            return string.Empty;
        }
        public Task<List<SearchResultsItem>> GetSystemInboxChatSMSConversations(DateTime conversationsBefore, int pageSize, int maxPages, TimeSpan timeout, DateTime? notModifiedSince = null)
        {
            return Task.FromResult(new List<SearchResultsItem>());
        }
    }
}
