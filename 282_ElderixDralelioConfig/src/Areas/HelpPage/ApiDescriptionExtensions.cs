using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Http.Description;

namespace Elderix.DralelioConfig.Areas.HelpPage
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
            // Only the text after the first '?' is read as query keys; the parameter values are
            // ignored.
            var path = description.RelativePath.Split('?');
            var relativePath = path[0];
            var queryKeys = path.Length > 1 ? HttpUtility.ParseQueryString(path[1]).AllKeys : null;
            var friendlyPath = new StringBuilder();
            // Example: GET with "api/values/{id}?name={name}" gives "GET-api-values-id_name".
            friendlyPath.AppendFormat("{0}-{1}", description.HttpMethod.Method, relativePath.Replace("/", "-").Replace("{", string.Empty).Replace("}", string.Empty));
            if (queryKeys != null)
            {
                // Dots in query key names become dashes, so "a.b" becomes "a-b".
                friendlyPath.AppendFormat("_{0}", string.Join("_", queryKeys).Replace('.', '-'));
            }

            return friendlyPath.ToString();
        }
    }
}
