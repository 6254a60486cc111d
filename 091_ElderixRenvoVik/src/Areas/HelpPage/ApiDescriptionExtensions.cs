/*
 * Builds a dash-separated identifier for a Web API action from its HTTP method, its relative path
 * with braces removed, and the names of its query-string keys.
 */
using System;
using System.Web.Http.Description;

namespace Elderix.RenvoVik.Areas.HelpPage
{
    public static class ApiDescriptionExtensions
    {
        /// <summary>
        /// Generates an URI-friendly ID for the <see cref="ApiDescription"/>. E.g. "Get-Values-id_name" instead of "GetValues/{id}?name={name}"
        /// </summary>
        /// <param name="description">The <see cref="ApiDescription"/>.</param>
        /// <returns>The ID as a string.</returns>
        public static string GetFriendlyId(this ApiDescription description)
        {
            // split[0] is the path and split[1] the query. With no '?' the array has one element,
            // and no query suffix is added.
            string[] split = description.RelativePath.Split('?');
            string path = split[0];
            string queryKeyString = null;

            if (split.Length > 1)
            {
                // Only key names are kept. Values are dropped and the keys are joined with
                // underscores.
                var queryKeys = System.Web.HttpUtility.ParseQueryString(split[1]).AllKeys;
                queryKeyString = String.Join("_", queryKeys);
            }

            System.Text.StringBuilder friendlyPath = new System.Text.StringBuilder();
            // For GET and "api/items/{id}?sort={s}&page.size={p}", the path becomes
            // "GET-api-items-id".
            friendlyPath.AppendFormat("{0}-{1}", description.HttpMethod.Method, path.Replace("/", "-").Replace("{", String.Empty).Replace("}", String.Empty));

            if (queryKeyString != null)
            {
                // The query suffix turns dots in key names into dashes, giving "_sort_page-size".
                // Dots in the path are left unchanged.
                friendlyPath.AppendFormat("_{0}", queryKeyString.Replace('.', '-'));
            }

            return friendlyPath.ToString();
        }
    }
}
