using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.AspNet.OData.Query;
using Microsoft.OData;

namespace Elderix.RenvoVik.Infrastructure
{
    public static class ODataQueryOptionsExtensions
    {
        /// <summary>
        /// This is a hack that was added once we started using the FastHierarchy returned
        /// by the EntityDirectoryService.
        /// We need to process the search clause specially because the incoming query string already contains an 
        /// escaped character for the forward slash (%2F) that shouldn't be turned back into a forward slash.
        /// 
        /// getter returns a SearchQueryOption that holds the search value.  If the search value can not be determined
        /// it will return null
        /// </summary>
        /// <returns>SearchQueryOption that holds the search value or null if the value can not be determined</returns>
        public static SearchQueryOption SearchQuery(this ODataQueryOptions options)
        {
            // A null result means either there is no query string or it has no $search key.
            SearchQueryOption searchQuery = null;
            string qStr = options.Request.RequestUri.Query;
            if (!string.IsNullOrEmpty(qStr))
            {
                // The placeholder tokens are turned back into their characters before parsing,
                // because the client sends them in place of characters that would otherwise be
                // altered in the query string.
                qStr = qStr.Replace("!fwdslash!", "/"); ;
                qStr = qStr.Replace("&lt;", "<");
                qStr = qStr.Replace("&%2343;", "+");
                qStr = qStr.Replace("!qmark!", "?");

                // Plus signs are encoded before ParseQueryString, because otherwise it would
                // decode "+" as a space; "a+b" must reach the search as "a+b".
                qStr = EncodeSpecialQueryStringCharacters(qStr);
                var httpValueCollection = HttpUtility.ParseQueryString(qStr);
                // Reading the raw RequestUri.Query instead of the framework's parsed options keeps
                // an encoded %2F from being decoded into a forward slash.
                var searchString = httpValueCollection.Get("$search");

                if (searchString != null)
                {
                    // Only single quotes at either end are stripped, so "'abc'" becomes "abc"
                    // while inner quotes are kept.
                    searchQuery = new SearchQueryOption
                    {
                        SearchClause = searchString.Trim('\'')
                    };
                }
            }
            return searchQuery;
        }

        private static string EncodeSpecialQueryStringCharacters(string original)
        {
            // We just need to encode the plus character (and possibly the & characters - whoever handles
            // them first would get an encoded character)
            return original.Replace("+", "%2B");
        }

        /// <summary>
        /// Gets the skip value from the ODataQueryOptions.  If the skip value is not included in the query it
        /// will return the provided default value.
        /// </summary>
        /// <returns>Integer that represents the skip value or defaultValue if skip is not included in the query</returns>
        public static int GetSkipValue(this ODataQueryOptions options, int defaultValue)
        {
            SkipQueryOption skip = options.Skip;
            // A skip present in the query always wins, even when it is zero.
            return null != skip ? skip.Value : defaultValue;
        }

        /// <summary>
        /// Gets the top value from the ODataQueryOptions.  If the top value is not included in the query it
        /// will return the provided default value.
        /// </summary>
        /// <returns>Integer that represents the top value or defaultValue if top is not included in the query</returns>
        public static int GetTopValue(this ODataQueryOptions options, int defaultValue)
        {
            TopQueryOption top = options.Top;
            return null != top ? top.Value : defaultValue;
        }

        /// <summary>
        /// Tests that the expansions in a query do not exceeded the specified maximum expand limit,
        /// and that if a list of expansions is specified then the query does not contain those expansions.
        /// </summary>
        /// <returns>Does nothing if the query does not contain expansions that are not allowed.  Throws an ODataException if the query does contain expansions that are not allowed.</returns>
        public static void ValidateExpandOptions(this ODataQueryOptions options, IEnumerable<string> disallowList = null, int maxExpansions = 2)
        {
            // A null options object or a missing $expand passes validation without throwing.
            var expandQueryOption = options?.SelectExpand;
            var expandRawValue = expandQueryOption?.RawExpand;

            // The count is of top-level comma-separated entries; commas nested inside parentheses
            // are still split, and whitespace is not trimmed.
            var expands = expandRawValue != null ? expandRawValue.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries) : null;
            if (expands != null && expands.Any())
            {
                // The limit check comes first, so with the default of 2, "a,b,c" is rejected for
                // its count before the disallow list is examined.
                if (expands.Count() > maxExpansions)
                {
                    throw new ODataException("The number of expansions cannot exceed " + maxExpansions);
                }

                // Matching against the disallow list is case-sensitive and uses each entry's navigation
                // name, trimmed and without nested options, so " Orders($select=Id)" matches "Orders".
                if (disallowList != null && disallowList.Any() && disallowList.Intersect(expands.Select(e => e.Split('(')[0].Trim())).Any())
                {
                    throw new ODataException("The expand clause is disallowed due to restrictions");
                }
            }
        }
    }

    public class SearchQueryOption
    {
        public string SearchClause { get; set; }
    }
}
