using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNet.OData.Query;
using Elderix.DralelioConfig.Models;
using Microsoft.OData;
using Elderix.DralelioConfig.Properties;

namespace Elderix.DralelioConfig.Models
{
    public static class ODataQueryOptionsExtensions
    {
        private static readonly String ValidationList = Settings.Default.InputValidationList;
        private static readonly Regex FindInvalidCharactersRegex = new Regex(ValidationList, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromSeconds(2));

        public static SearchQueryOption SearchQuery(this ODataQueryOptions options)
        {
            SearchQueryOption searchQuery = null;

            var uriQuery = options.Request.RequestUri.Query;
            if (!String.IsNullOrEmpty(uriQuery))       // Does the request URI include a query string?
            {
                //decode the URL and then re-encode special characters before we complete the URI query possess... note 
                //we preform the encoding befor the HttpUtility's decoding because the plus sign maps to a space and 
                //HttpUtility.UrlEncode encodes spaces with plus signs...
                uriQuery = EncodeSpecialQueryStringCharacters(uriQuery);
                uriQuery = WebUtility.UrlDecode(uriQuery);

                if (IsCleanInput(uriQuery) && uriQuery.Contains("$search="))
                {
                    var searchMatch = Regex.Match(uriQuery, @"\$search='(.*?)'");
                    searchQuery = new SearchQueryOption()
                    {
                        SearchClause = searchMatch.Groups[1].Value,
                    };
                } 
            }

            return searchQuery;
        }



        public static bool IsCleanInput(this string queryInput)
        {
            if (FindInvalidCharactersRegex.IsMatch(queryInput))
            {
                return false;
            }

            return true;
        }

        private static string EncodeSpecialQueryStringCharacters(string original)
        {
            return original
                .Replace("+", "%2B");
        }

        public static int GetSkipValue(this ODataQueryOptions options, int defaultValue)
        {
            return options.Skip?.Value ?? defaultValue;
        }

        public static int GetTopValue(this ODataQueryOptions options, int defaultValue)
        {
            return options.Top?.Value ?? defaultValue;
        }

        /// <summary>
        /// Verified the req$expand query is correct
        /// </summary>
        /// <param name="options">OData Options</param>
        /// <param name="disallowList">Optional enumeration that lists the disallowed expansions</param>
        /// <param name="maxExpansions">Optional limit on the maximum number of expansions permissible for a request</param>
        /// <exception cref="ODataException">Throws exception if expansion request fails validation checks</exception>
        public static void ValidateExpandOptions(this ODataQueryOptions options, IEnumerable<string> disallowList = null, int maxExpansions = 2)
        {
            if (options == null || options.SelectExpand == null || String.IsNullOrEmpty(options.SelectExpand.RawExpand))
                return;

            var singleExpansions = options.SelectExpand.RawExpand.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            if (singleExpansions.Any())
            {
                if (singleExpansions.Count() > maxExpansions)
                {
                    throw new ODataException("The number of expansions cannot exceed " + maxExpansions);
                }

                if (disallowList != null && disallowList.Any())
                {
                    if (disallowList.Intersect(singleExpansions).Any())
                    {
                        throw new ODataException("The expand clause is disallowed due to restrictions");
                    }
                }
            }
        }
    }

    public class SearchQueryOption
    {
        public String SearchClause { get; set; }
    }
}
