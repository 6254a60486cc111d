/*
 * Declares a search contract that can either build the query's request URI or run the query and
 * return result items for a site key.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using jaltaRen.Storage.Common.Models;

namespace Ignite.Extensibility.Enterprise
{
    public interface ISearchProxy
    {
        Uri GetSearchUri(string query, Guid siteKey, int numberOfItemsToSkip = 0, int numberOfItemsToTake = 50);
        /// <summary>
        /// Shares the paging defaults of GetSearchUri, skip 0 and take 50, and alone adds the flag
        /// for turning extended search off.
        /// </summary>
        Task<IEnumerable<SearchResultsItem>> Search(string query, Guid siteKey, int numberOfItemsToSkip = 0, int numberOfItemsToTake = 50, bool disableExtendedSearch = false);
    }
}
