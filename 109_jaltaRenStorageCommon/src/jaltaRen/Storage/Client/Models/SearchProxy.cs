/*
 * Sends search requests to a storage service over HTTP and turns the JSON reply into a sequence of
 * SearchResultsItem. A query of up to 230 characters goes by GET, with the query as a path segment
 * and paging, site key and extended-search flag as URL parameters. A longer query goes by POST as
 * form fields, split on ';' into numbered items. Each search runs on a task started with
 * Task.Factory.StartNew that blocks on .Result inside it. A failure is logged and raised as an
 * HttpException carrying the HTTP status, which faults the returned task.
 */
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;

namespace jaltaRen.Storage.Client.Models
{
    /// <summary>
    /// Represents the search endpoint in StorageManager.
    /// </summary>
    public class SearchProxy
    {
        /// <summary>
        /// Defaults used when callers omit paging: start at the first result and take 50.
        /// </summary>
        private const int mDefaultSkipSize = 0;
        private const int mDefaultResultSize = 50;

        /// <summary>
        /// The GET base ends with a slash because the query is appended to it as a path segment;
        /// the POST base has none because the query travels in the body.
        /// </summary>
        private readonly Uri mSearchGETUri;
        private readonly Uri mSearchPOSTUri;

        /// <summary>
        /// Initializes a new instance of the SearchProxy class.
        /// </summary>
        /// <param name="searchUri">StorageManager base Uri.</param>
        public SearchProxy(Uri searchUri)
        {
            this.mSearchGETUri = searchUri.AppendPaths("mccwa/api/search/");
            // Appended like the GET endpoint, so the last segment of searchUri is always kept.
            this.mSearchPOSTUri = searchUri.AppendPaths("mccwa/api/search");
        }

        /// <summary>
        /// Searches for Storage by query asynchronously.
        /// </summary>
        /// <param name="query">Query to search Storage.</param>
        /// <returns>Task that represents the asynchronous search operation.</returns>
        [Obsolete("This method is deprecated, please use the overload having the siteKey instead.", error: true)]
        public System.Threading.Tasks.Task<IEnumerable<SearchResultsItem>> Search(string query, int numberOfItemsToSkip = mDefaultSkipSize, int numberOfItemsToTake = mDefaultResultSize)
        {
            // Queries longer than 230 characters switch to a form POST, while a query of exactly
            // 230 still goes by GET. A null query throws NullReferenceException here, before any
            // task starts. This overload passes Guid.Empty as the site key to the POST path, while
            // its GET URL carries no sitekey at all.
            if (query.Length > 230)
            {
                return this.SearchWithLargeQueryString(query, Guid.Empty, numberOfItemsToSkip, numberOfItemsToTake);
            }

            // A new HttpClient is created and disposed for each call. A transport failure in
            // GetAsync surfaces from .Result as an AggregateException, bypassing the log line
            // below.
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                using (var httpClient = new HttpClient())
                {
                    var url = this.GetSearchUri(query, numberOfItemsToSkip, numberOfItemsToTake);
                    var httpResponse = httpClient.GetAsync(url).Result;

                    if (httpResponse.IsSuccessStatusCode)
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<SearchResultsItem>>(httpResponse.Content.ReadAsStringAsync().Result);
                    }

                    // A non-success status is logged with the URL, then raised as an HttpException
                    // with the numeric code.
                    Logger.Log(this, Level.Error, "Received error {0} for search request {1}", httpResponse.StatusCode, url);
                    throw new HttpException((int)httpResponse.StatusCode, string.Format("Search request failed with error code {0}", httpResponse.StatusCode));
                }
            });
        }

        /// <summary>
        /// Same flow as the obsolete overload, but the site key and the extended-search flag are
        /// sent on both the GET and the POST path.
        /// </summary>
        public System.Threading.Tasks.Task<IEnumerable<SearchResultsItem>> Search(string query, Guid siteKey, int numberOfItemsToSkip = mDefaultSkipSize, int numberOfItemsToTake = mDefaultResultSize, bool disableExtendedSearch = false)
        {
            if (query.Length > 230)
            {
                return this.SearchWithLargeQueryString(query, siteKey, numberOfItemsToSkip, numberOfItemsToTake, disableExtendedSearch);
            }

            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                using (var httpClient = new HttpClient())
                {
                    var url = this.GetSearchUri(query, siteKey, numberOfItemsToSkip, numberOfItemsToTake, disableExtendedSearch);
                    var httpResponse = httpClient.GetAsync(url).Result;

                    if (httpResponse.IsSuccessStatusCode)
                    {
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<SearchResultsItem>>(httpResponse.Content.ReadAsStringAsync().Result);
                    }

                    Logger.Log(this, Level.Error, "Received error {0} for search request {1}", httpResponse.StatusCode, url);
                    throw new HttpException((int)httpResponse.StatusCode, string.Format("Search request failed with error code {0}", httpResponse.StatusCode));
                }
            });
        }

        /// <summary>
        /// Gets the Uri to search for the supplied query.
        /// </summary>
        /// <param name="query">Query to search Storage.</param>
        /// <returns>Uri to search Storage for the supplied query.</returns>
        [Obsolete("This method is deprecated, please use the overload having the siteKey instead.", error: true)]
        public Uri GetSearchUri(string query, int numberOfItemsToSkip = mDefaultSkipSize, int numberOfItemsToTake = mDefaultResultSize)
        {
            // Adds only the skip and top parameters. The 230-character switch lives in Search, so
            // a long query still yields a GET URL here.
            return this.mSearchGETUri.AppendPaths(query).AppendQueries($"skip={numberOfItemsToSkip}", $"top={numberOfItemsToTake}");
        }

        public Uri GetSearchUri(string query, Guid siteKey, int numberOfItemsToSkip = mDefaultSkipSize, int numberOfItemsToTake = mDefaultResultSize, bool disableExtendedSearch = false)
        {
            // Example: skip 0, take 50 and a false flag give skip=0, top=50, sitekey set to the
            // Guid in its default hyphenated form, and disableextendedsearch=False, with a capital
            // F because of bool.ToString.
            return this.mSearchGETUri.AppendPaths(query).AppendQueries($"skip={numberOfItemsToSkip}", $"top={numberOfItemsToTake}", $"sitekey={siteKey}", $"disableextendedsearch={disableExtendedSearch}");
        }

        /// <summary>
        /// Performs the search using a POST request instead of a GET request to handle long query strings.
        /// </summary>
        private System.Threading.Tasks.Task<IEnumerable<SearchResultsItem>> SearchWithLargeQueryString(string query, Guid siteKey, int numberOfItemsToSkip, int numberOfItemsToTake, bool disableExtendedSearch = false)
        {
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Starts as an empty message so the catch can read StatusCode even when the POST
                // throws before any response; that status is then 500 Internal Server Error.
                var httpResponse = new HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
                try
                {
                    using (var httpClient = new HttpClient())
                    {
                        // The 20-second limit applies only to this POST path; the GET path keeps
                        // HttpClient's default timeout of 100 seconds.
                        httpClient.Timeout = TimeSpan.FromSeconds(20);
                        httpResponse = httpClient.PostAsync(this.mSearchPOSTUri, GetPostContent(query, siteKey, numberOfItemsToSkip, numberOfItemsToTake, disableExtendedSearch)).Result;
                        // Turns a non-success status into an exception caught below. By then
                        // httpResponse already holds the real status, so the rethrown
                        // HttpException carries that code.
                        httpResponse.EnsureSuccessStatusCode();
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<SearchResultsItem>>(httpResponse.Content.ReadAsStringAsync().Result);
                    }
                }
                catch (Exception ex)
                {
                    // Failures from .Result arrive as AggregateException, so the inner exception's
                    // message is logged when it is non-empty. The new HttpException replaces the
                    // caught one, whose details survive only in this log line.
                    Logger.Log(this, Level.Error, "Received error {0} for POST Uri {1} (query string: {2}): {3}", httpResponse.StatusCode, this.mSearchPOSTUri, query, ex.InnerException != null && ex.InnerException.Message != string.Empty ? ex.InnerException.Message : ex.Message);
                    throw new HttpException((int)httpResponse.StatusCode, string.Format("Search request failed with error code {0}", httpResponse.StatusCode));
                }
            });
        }

        /// <summary>
        /// Example: "a;b" with default paging produces item0=a, item1=b, skip=0, top=50, sitekey
        /// and disableExtendedSearch=False, form-url-encoded. Empty segments are kept, so "a;;b"
        /// yields three items with item1 empty. A null or empty query sends no item keys. The flag
        /// key here is camel-cased, unlike the GET parameter.
        /// </summary>
        private static HttpContent GetPostContent(string query, Guid siteKey, int numberOfItemsToSkip = mDefaultSkipSize, int numberOfItemsToTake = mDefaultResultSize, bool disableExtendedSearch = false)
        {
            var postData = new List<KeyValuePair<string, string>>();
            if (!string.IsNullOrEmpty(query))
            {
                var splits = query.Split(';');
                postData.AddRange(splits.Select((t, i) => new KeyValuePair<string, string>($"item{i}", t)));
            }

            postData.Add(new KeyValuePair<string, string>("skip", numberOfItemsToSkip.ToString()));
            postData.Add(new KeyValuePair<string, string>("top", numberOfItemsToTake.ToString()));
            postData.Add(new KeyValuePair<string, string>("sitekey", siteKey.ToString()));
            postData.Add(new KeyValuePair<string, string>("disableExtendedSearch", disableExtendedSearch.ToString()));
            return new FormUrlEncodedContent(postData);
        }
    }
}
