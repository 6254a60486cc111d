/*
 * Builds a URI-friendly identifier for a Web API description from its HTTP method, its route path
 * and the names of its query parameters.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace CloudLinkProxy.Areas.HelpPage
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
            string path = description.RelativePath;
            // Splitting on '?' puts the route path at index 0 and the query at index 1; a path
            // with no '?' has one part and gets no query suffix.
            string[] urlParts = path.Split('?');
            string localPath = urlParts[0];
            string queryKeyString = null;
            if (urlParts.Length > 1)
            {
                string query = urlParts[1];
                // Only the query keys are kept, joined by underscores, so "name={name}&id={id}"
                // yields "name_id".
                string[] queryKeys = HttpUtility.ParseQueryString(query).AllKeys;
                queryKeyString = String.Join("_", queryKeys);
            }

            System.Text.StringBuilder friendlyPath = new System.Text.StringBuilder();
            // For GET and "api/Values/{id}?name={name}", slashes become hyphens and braces are
            // dropped, giving "GET-api-Values-id"; the query suffix then makes it
            // "GET-api-Values-id_name".
            friendlyPath.AppendFormat("{0}-{1}",
                description.HttpMethod.Method,
                localPath.Replace("/", "-").Replace("{", String.Empty).Replace("}", String.Empty));
            if (queryKeyString != null)
            {
                // Dots in key names become hyphens.
                friendlyPath.AppendFormat("_{0}", queryKeyString.Replace('.', '-'));
            }
            return friendlyPath.ToString();
        }
    }
}
