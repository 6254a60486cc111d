/*
 * Answers routing questions about conversations by querying a search proxy and reading the folder
 * each search hit is filed under. Single and batch checks look conversations up by their quoted
 * IDs. Batch checks slice one page from the caller's list and send a single ID query joined with
 * OR. Two paging loops gather older in-queue items and older system-inbox chat or SMS items.
 * Reusable-case lookups first read a per-site look-back window from the configuration provider,
 * then delegate to the proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elderix.Routing.Common.Logging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Common.Configuration;
using IConfigProvider = Elderix.Routing.Common.Configuration.IConfigProvider;
using SearchType = jaltaRen.MCC.Server.Common.Models.SearchType;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class SearchIndexWrapper : ISearchIndexWrapper
    {
        private readonly ISearch mSearchProxy;
        private readonly IConfigProvider mConfigProvider;

        public SearchIndexWrapper(ISearch searchProxy, IConfigProvider configProvider)
        {
            mSearchProxy = searchProxy;
            mConfigProvider = configProvider;
        }

        public async Task<bool> IsConversationStateValid(string conversationId, TimeSpan timeout)
        {
            // The ID is wrapped in double quotes so it is searched as one exact term; the timeout
            // is cast to whole milliseconds, so 1.5 seconds becomes 1500.
            var searchResultList = await mSearchProxy.SearchMessageAsync(string.Format("\"{0}\"", conversationId), false, (int)timeout.TotalMilliseconds);
            return ValidConversationState(searchResultList, conversationId);
        }

        public SearchResultsItem SearchConversation(string conversationId)
        {
            var searchResultList = mSearchProxy.SearchMessage(string.Format("\"{0}\"", conversationId), false);

            // Both zero hits and more than one hit return null, so callers can tell them apart
            // only from the log level and message.
            if (!searchResultList.Any())
            {
                this.ConversationLog(Level.Info, conversationId, "No search results for this conversation.");
                return null;
            }

            if (searchResultList.Count() > 1)
            {
                this.ConversationLog(Level.Warn, conversationId, "There was more than one result when searching for this conversation!");
                return null;
            }

            return searchResultList.First();
        }

        public async Task<List<Tuple<RouterStateRecord, bool>>> GetConversationState(List<RouterStateRecord> conversationList, int pageNumber, int pageSize, TimeSpan timeout, bool timeoutIsSuccess)
        {
            // Paging happens before empty IDs are dropped, so a page can hold fewer than pageSize
            // records; pageNumber 2 with pageSize 10 takes items 20 to 29, then removes any with a
            // null or empty ID.
            var pageResult = conversationList.Skip(pageNumber * pageSize).Take(pageSize).ToList().Where(c => !string.IsNullOrEmpty(c.ConversationId)).ToList();

            // One ID gives a query like Id:"a", several give Id:("a" OR "b"), with the Id property
            // name taken from PropertyName.
            var searchString = pageResult.Count == 1
                ? string.Format("{0}:{1}", PropertyName.Id, string.Format("\"{0}\"", pageResult[0].ConversationId))
                : string.Format("{0}:({1})", PropertyName.Id, string.Join(" OR ", pageResult.Select(p => string.Format("\"{0}\"", p.ConversationId))));

            try
            {
                // skip is 0 and take equals pageSize because the query already names only this
                // page's conversations.
                var searchResultList = await mSearchProxy.SearchQueryAsync(searchString, skip: 0, take: pageSize, searchType: SearchType.Messages, timeout: (int)timeout.TotalMilliseconds);

                // Each record is matched to its own hit by ID, so hits can come back in any order.
                return pageResult.Select(curConversation =>
                {
                    return new Tuple<RouterStateRecord, bool>(curConversation, ValidConversationState(searchResultList, curConversation.ConversationId));
                }).ToList();
            }
            catch (Exception ex)
            {
                // Any failure of the query, such as a timeout, is logged here and falls through to
                // the fallback below instead of propagating.
                Logger.Log(this, ex);
            }

            // On failure every record on the page gets timeoutIsSuccess as its validity, letting
            // the caller choose whether an unreachable index counts as valid.
            return pageResult.Select(curConversation =>
            {
                return new Tuple<RouterStateRecord, bool>(curConversation, timeoutIsSuccess);
            }).ToList();
        }

        public async Task<List<Tuple<string, bool, FolderNames?>>> GetConversationExpiredState(List<string> conversationList, SearchType searchType, int pageNumber, int pageSize, TimeSpan timeout, bool timeoutIsSuccess)
        {
            var pageResult = conversationList.Skip(pageNumber * pageSize).Take(pageSize).ToList().Where(c => !string.IsNullOrEmpty(c)).ToList();

            var searchString = pageResult.Count == 1
                ? string.Format("{0}:{1}", PropertyName.Id, string.Format("\"{0}\"", pageResult[0]))
                : string.Format("{0}:({1})", PropertyName.Id, string.Join(" OR ", pageResult.Select(p => string.Format("\"{0}\"", p))));

            try
            {
                // Unlike GetConversationState, the search type comes from the caller rather than
                // being fixed to messages.
                var searchResultList = await mSearchProxy.SearchQueryAsync(searchString, skip: 0, take: pageSize, searchType: searchType, timeout: (int)timeout.TotalMilliseconds);

                return pageResult.Select(curConversation =>
                {
                    // Item1 tells whether the conversation is finished, and Item2 gives the folder
                    // it was found in, if any.
                    var conversationState = ValidConversationExpiredState(searchResultList, curConversation);
                    return new Tuple<string, bool, FolderNames?>(curConversation, conversationState.Item1, conversationState.Item2);
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return pageResult.Select(curConversation =>
            {
                // On failure the flag is inverted: with timeoutIsSuccess true, every conversation
                // is reported as not expired, with no folder.
                return new Tuple<string, bool, FolderNames?>(curConversation, !timeoutIsSuccess, null);
            }).ToList();
        }

        public async Task<List<SearchResultsItem>> GetInqueueConversations(DateTime conversationsBefore, int pageSize, int maxPages, TimeSpan timeout, DateTime? notModifiedSince = null)
        {
            // Conditions are joined by semicolons; the cutoff applies to the internal
            // last-modified time and is inclusive, so items modified exactly at
            // conversationsBefore match.
            var searchString = $"{PropertyName.Folder}:{FolderNames.InQueue};{PropertyName.InternalLastModified}:<={conversationsBefore.ToElasticsearchDateTimeSearchFormat()}";

            if (notModifiedSince != null)
            {
                // When given, this adds a second inclusive cutoff on the regular LastModified
                // field.
                searchString += $";{PropertyName.LastModified}:<={notModifiedSince.Value.ToElasticsearchDateTimeSearchFormat()}";
            }

            var searchResultList = new List<SearchResultsItem>();
            // Page n skips n times pageSize items; with maxPages 0 no query runs and an empty list
            // is returned.
            for (var pageNumber = 0; pageNumber < maxPages; ++pageNumber)
            {
                var pagedResults = await mSearchProxy.SearchQueryAsync(searchString, skip: pageNumber * pageSize, take: pageSize, searchType: SearchType.Messages, timeout: (int)timeout.TotalMilliseconds);

                if (pagedResults == null)
                {
                    break;
                }

                // A page larger than pageSize is trimmed to pageSize and the loop goes on. A page
                // of pageSize items or fewer is added whole and ends the loop, so with pageSize 50
                // a page of exactly 50 also stops paging.
                if (pagedResults.Count() > pageSize)
                {
                    searchResultList.AddRange(pagedResults.Take(pageSize));
                }
                else
                {
                    searchResultList.AddRange(pagedResults);
                    break;
                }
            }
            return searchResultList;
        }

        public async Task<List<SearchResultsItem>> GetSystemInboxChatSMSConversations(DateTime conversationsBefore, int pageSize, int maxPages, TimeSpan timeout, DateTime? notModifiedSince = null)
        {
            // Selects items in the system inbox folder whose full type is Chat or SMS, with the
            // same inclusive internal last-modified cutoff.
            var searchString = $"{PropertyName.Folder}:{FolderNames.InboxSystem};{PropertyName.FullType}:{"Chat"} OR {"SMS"};{PropertyName.InternalLastModified}:<={conversationsBefore.ToElasticsearchDateTimeSearchFormat()}";

            if (notModifiedSince != null)
            {
                searchString += $";{PropertyName.LastModified}:<={notModifiedSince.Value.ToElasticsearchDateTimeSearchFormat()}";
            }

            var searchResultList = new List<SearchResultsItem>();
            // Paging works the same way as in GetInqueueConversations: stop on a null page or on
            // one no larger than pageSize.
            for (var pageNumber = 0; pageNumber < maxPages; ++pageNumber)
            {
                var pagedResults = await mSearchProxy.SearchQueryAsync(searchString, skip: pageNumber * pageSize, take: pageSize, searchType: SearchType.Messages, timeout: (int)timeout.TotalMilliseconds);

                if (pagedResults == null)
                {
                    break;
                }

                if (pagedResults.Count() > pageSize)
                {
                    searchResultList.AddRange(pagedResults.Take(pageSize));
                }
                else
                {
                    searchResultList.AddRange(pagedResults);
                    break;
                }
            }
            return searchResultList;
        }

        public Task<IEnumerable<ContactSearchResultItem>> SearchContactAsync(string searchCriteria, Guid siteKey)
        {
            // Returns the proxy's task directly without awaiting it; the numeric arguments after
            // the site key are fixed.
            return mSearchProxy.SearchContactQueryAsync(searchCriteria, siteKey, 0, 50, 0);
        }
       
        /// <summary>
        /// Returns false when the ID has no hit, or when its folder is Handled, ContactNotFound,
        /// Fatal or Archive. It returns true for any other folder, and also when an exception is
        /// caught and logged.
        /// </summary>
        private bool ValidConversationState(IEnumerable<SearchResultsItem> searchResultList, string conversationId)
        {
            try
            {
                var conversation = searchResultList.FirstOrDefault(s => s.Id == conversationId);

                if (conversation == null)
                {
                    this.ConversationLog(Level.Warn, conversationId, "SearchIndexWrapper::ValidConversationState: Unable to find conversation in search results.");
                    return false;
                }

                // Folder is a string, so it is compared case-sensitively with each enum member's
                // name.
                if (conversation.Folder == FolderNames.Handled.ToString()
                    || conversation.Folder == FolderNames.ContactNotFound.ToString()
                    || conversation.Folder == FolderNames.Fatal.ToString()
                    || conversation.Folder == FolderNames.Archive.ToString())
                {
                    this.ConversationLog(Level.Warn, conversationId, "SearchIndexWrapper::ValidConversationState: The conversation is not in a valid state [{0}]", conversation.Folder);
                    return false;
                }

                this.ConversationLog(Level.Debug, conversationId, "SearchIndexWrapper::ValidConversationState: The conversation is in a valid state [{0}]", conversation.Folder);
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, conversationId, ex.Message);
            }

            return true;
        }

        /// <summary>
        /// This works the other way round from ValidConversationState. It returns (true, folder)
        /// for a hit in one of the four terminal folders, (false, folder) for a hit in any other
        /// folder, and (false, null) when there is no hit.
        /// </summary>
        private Tuple<bool, FolderNames?> ValidConversationExpiredState(IEnumerable<SearchResultsItem> searchResultList, string conversationId)
        {
            SearchResultsItem conversation = null;
            try
            {
                conversation = searchResultList.FirstOrDefault(s => s.Id == conversationId);

                if (conversation == null)
                {
                    this.ConversationLog(Level.Warn, conversationId, "Unable to find conversation in search results.");
                    return new Tuple<bool, FolderNames?>(false, null);
                }

                if (conversation.Folder != FolderNames.Handled.ToString()
                    && conversation.Folder != FolderNames.ContactNotFound.ToString()
                    && conversation.Folder != FolderNames.Fatal.ToString()
                    && conversation.Folder != FolderNames.Archive.ToString())
                {
                    this.ConversationLog(Level.Warn, conversationId, "The conversation is still active [{0}]", conversation.Folder);
                    // The stored folder string is turned back into a FolderNames value, ignoring
                    // case, so the caller learns which active folder holds the conversation.
                    return new Tuple<bool, FolderNames?>(false, (FolderNames)Enum.Parse(typeof(FolderNames), conversation.Folder, true));
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Error, conversationId, ex.Message);
            }

            // Reached when the hit is in a terminal folder or an exception was caught; the folder
            // is reported only if a hit had already been found.
            return new Tuple<bool, FolderNames?>(true, conversation != null ? (FolderNames?)Enum.Parse(typeof(FolderNames), conversation.Folder, true) : (FolderNames?)null);
        }


        public string FindReusableCase(string contactDetail, Guid siteKey)
        {
            var site = mConfigProvider.GetSite(siteKey);
            // A missing site gives -1, which is passed to the proxy unchanged as the look-back day
            // count.
            var daysToSearchBack = site != null ? site.MaxDaysToSearchBackForReusableOpenCase : -1;

            //look for active conversations with the same contact detail info
            return this.mSearchProxy.FindReusableCase(new List<string>() { contactDetail }, daysToSearchBack, siteKey);            
        }

        /// <summary>
        /// Same as the single-detail overload, but several contact details are searched together in
        /// one proxy call.
        /// </summary>
        public string FindReusableCase(IEnumerable<string> contactDetails, Guid siteKey)
        {
            var site = mConfigProvider.GetSite(siteKey);
            var daysToSearchBack = site != null ? site.MaxDaysToSearchBackForReusableOpenCase : -1;

            //look for active conversations with the same contact detail info
            return this.mSearchProxy.FindReusableCase(contactDetails, daysToSearchBack, siteKey);
        }
    }
}
