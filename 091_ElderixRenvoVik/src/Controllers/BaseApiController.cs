using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Http;
using System.Web.Http.Results;
using jaltaRen.Framework.Common.Logging;
using Elderix.RenvoVik.Models;
using Microsoft.Owin.Security;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using Newtonsoft.Json;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Query;
using Microsoft.OData.Edm;
using Microsoft.AspNet.OData.Builder;

namespace Elderix.RenvoVik.Controllers
{
    using Route = System.Web.Http.RouteAttribute;
    using RoutePrefix = System.Web.Http.RoutePrefixAttribute;
    using Infrastructure;
    using System.Net;
    using System.Web.Http.Description;
    using NSwag.Annotations;

    /// <summary>
    /// Provides the abstract base class for all your-personalized API controller implementation.
    /// </summary>
    public abstract class BaseApiController : ApiController
    {
        /// <summary>
        /// Holds one EDM model per entity type, shared by every controller instance and request.
        /// Only ClearCache empties it, so a type whose shape changes keeps its old model until
        /// then.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IEdmModel> mEdmCache = new ConcurrentDictionary<Type, IEdmModel>();

        protected BaseApiController()
        {
            // Every controller starts from the configured page size. GetODataQuerySettings turns
            // this into the OData PageSize, which drives both the framework next link and the
            // manual next link built when a page comes back exactly full.
            MaxCollectionResults = Settings.Default.DefaultPageSize;
        }

        /// <summary>
        /// Explicitly converts a given resource path (signified by its href value) to an absolute URI.
        /// </summary>
        /// <param name="href">The href (value).</param>
        /// <returns>Returns the URI representing the given href (value).</returns>
        [ApiExplorerSettings(IgnoreApi = true)]
        public Uri ToAbsoluteUri(string href)
        {
            var baseUrl = Request.RequestUri;
            var url = new Uri(href, UriKind.RelativeOrAbsolute);
            // An absolute href replaces the request URI outright. A relative href such as
            // "contacts/5" is resolved against the current request URI under the normal base-URI
            // rules.
            return new Uri(baseUrl, url);
        }

        /// <summary>
        /// Gets or sets the maximum number of results to return on collection operations.
        /// </summary>
        /// <value>The maximum number of items to return on collection operations.</value>
        /// <remarks>This only serves as a reference and is not enforced by the core API. It should be used by data aggregation controllers to retrieve no more than the number of items specified and should be taken into consideration by clients consuming your API.</remarks>
        protected int MaxCollectionResults
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the caller.
        /// </summary>
        /// <value>The caller.</value>
        protected UserInfoModel Caller
        {
            get
            {
                // This is built again from the OWIN user on every read, so code that reads Caller
                // several times inside one lambda repeats the conversion each time.
                return Authentication.User.ToUserViewModel();
            }
        }

        /// <summary>
        /// Gets the authentication middleware.
        /// </summary>
        /// <value>The authentication.</value>
        /// <include file="ApiSamples.xml" path="Api/AuthenticationManager/Property[@name='Authentication']" />
        protected IAuthenticationManager Authentication
        {
            get
            {
                return Request.GetOwinContext().Authentication;
            }
        }

        /// <summary>
        /// A new settings object is returned on each call. That matters because SetODataResults
        /// changes EnsureStableOrdering on the instance it receives.
        /// </summary>
        protected ODataQuerySettings GetODataQuerySettings()
        {
            return new ODataQuerySettings
            {
                PageSize = MaxCollectionResults
            };
        }


        /// <summary>
        /// With MaxNodeCount at 1000, a query whose parsed tree has more than 1000 nodes fails
        /// validation with an ODataException.
        /// </summary>
        protected static ODataValidationSettings GetODataValidationSettings()
        {
            // Limit the expression the API supports. Helps with cross-references between programming languages
            return new ODataValidationSettings()
            {
                MaxNodeCount = 1000
            };
        }

        protected void ClearCache()
        {
            jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Warning, "Clearing the EdmCache");
            mEdmCache.Clear();
        }

        protected static ODataQueryOptions GetODataQueryOptions<T>(HttpRequestMessage request) where T : class
        {
            IEdmModel model;
            var t = typeof(T);

            // Two requests can both miss the cache at once and each build a model. AddOrUpdate
            // lets the last one win, which is harmless because both models come from the same
            // type.
            if (!mEdmCache.TryGetValue(t, out model))
            {
                var builder = new ODataConventionModelBuilder();
                //If we don't supply the string in the EntitySet method it just uses the local class name.
                //Since we need all our queries to be pascal case it cannot use the property name from the TermsModel
                //hence we need to supply the root object name in the EntitySet method to allow it to create the expected EDM (entity data model)
                builder.EntitySet<T>(typeof(T).Name);
                model = builder.GetEdmModel();
                mEdmCache.AddOrUpdate(t, model, (a, b) => { return model; });
            }
            // Passing a null path makes the query options bind to the entity type itself rather
            // than to a routed OData path.
            return new ODataQueryOptions(new ODataQueryContext(model, t, null), request);
        }

        protected ResourceCollection ODataMyCollection<T>(Func<ODataQueryOptions, IEnumerable<T>> search) where T : class
        {
            var originalUri = Request.RequestUri;
            var odataRequest = Request;
            var settings = GetODataQuerySettings();
            ODataQueryOptions optionsWithoutExpand, optionsWithExpand, optionsWithDummy;

            // The query is only rewritten when it names fields ($filter, $orderby, $expand or
            // $select). Paging-only queries keep the original request so that its next link is
            // generated on that request.
            if (RequiresManipulation(originalUri))
            {
                var uriWithPascalCasing = BuildPascalCaseVarientFromCamel<T>(originalUri);
                odataRequest = new HttpRequestMessage(Request.Method, uriWithPascalCasing);
                optionsWithoutExpand = GetODataQueryOptions<T>(odataRequest);
                var uriExpandExtraPageItem = uriWithPascalCasing;

                if (uriWithPascalCasing.Contains("$expand"))
                {
                    // "$expand" becomes "$expand2", so the framework no longer sees an expand in
                    // these options. Only optionsWithoutExpand still carries the real expand
                    // clause.
                    uriExpandExtraPageItem = uriWithPascalCasing.Replace("$expand", "$expand2");
                }

                optionsWithExpand = GetODataQueryOptions<T>(new HttpRequestMessage(Request.Method, uriExpandExtraPageItem));
                var validationSettings = GetODataValidationSettings();
                optionsWithExpand.Validate(validationSettings); // throws an ODataException if there is a problem with the query

                // DirectorySearch paging relies on getting 1 extra entry than expected to determine if there are more results to load
                if (originalUri.AbsoluteUri.Contains("/RenvoVik/api/v1/directory/")
                    && optionsWithExpand.Top != null)
                {
                    // For a directory request with $top=10, this rewrites the text "$top=10" to
                    // "$top=11" in a copy of the URI. The extra row tells the caller whether a
                    // further page exists. If $top is written differently in the URI, the replace
                    // finds nothing and the copy keeps the same top.
                    string findText = "$top=" + ((optionsWithExpand.Top.Value) + 1).ToString();
                    string replaceText = "$top=" + ((optionsWithExpand.Top.Value)).ToString();
                    string dummyUri = uriExpandExtraPageItem.Replace(replaceText, findText);
                    optionsWithDummy = GetODataQueryOptions<T>(new HttpRequestMessage(Request.Method, dummyUri));
                    optionsWithDummy.Validate(validationSettings); // throws an ODataException if there is a problem with the query
                }
                else
                {
                    // Outside the directory path, the options used for the "dummy" results are the
                    // same ones used for the expand results.
                    optionsWithDummy = optionsWithExpand;
                }
            }
            else
            {
                optionsWithoutExpand = GetODataQueryOptions<T>(odataRequest);
                optionsWithExpand = optionsWithoutExpand;
                optionsWithDummy = optionsWithExpand;
            }

            var results = SetODataResults(search, optionsWithoutExpand, optionsWithExpand, settings, odataRequest, optionsWithDummy);

            // NextLink is only set when the framework cut the results at PageSize. A manually
            // built link is only tried when the framework produced none.
            var nextPageLink = odataRequest.ODataProperties().NextLink
                ?? optionsWithDummy.Request.ODataProperties().NextLink
                ?? optionsWithExpand.Request.ODataProperties().NextLink;

            if (nextPageLink != null)
            {
                nextPageLink = new Uri(nextPageLink.AbsoluteUri.Replace("$expand2", "$expand"));
                results.AddLink("next", FormatNextLinkUri(nextPageLink).ToString());
            }
            else if (results.Count > 0
                    && originalUri.AbsoluteUri.Contains("$skip", StringComparison.InvariantCultureIgnoreCase)
                    && originalUri.AbsoluteUri.Contains("$top", StringComparison.InvariantCultureIgnoreCase))
            {
                // for iOS clients, the page size id controlled by the API, not specified in the request.
                // as such, they will make a request that uses the $skip and $top parameters without providing either explicit value (e.g. "...&$skip&$top&")
                // the OData framework won't detect these as valid and just returns all results and no next.
                // To get around thus, we detect the scenario and generate the next link manually.
                var top = optionsWithExpand.Top != null ? optionsWithExpand.Top.Value : settings.PageSize.Value;
                var skip = optionsWithExpand.Skip != null ? optionsWithExpand.Skip.Value : 0;
                if (results.Count >= top)
                {
                    string replaceWith = "$skip=" + (skip + top).ToString();
                    string replaceMe = optionsWithExpand.Skip != null ? "$skip=" + optionsWithExpand.Skip.RawValue : "$skip";
                    string newURL = originalUri.AbsoluteUri.Replace(replaceMe, replaceWith);
                    if (!string.IsNullOrEmpty(newURL))
                    {
                        nextPageLink = new Uri(newURL);
                        results.AddLink("next", FormatNextLinkUri(nextPageLink).ToString());
                    }
                }
            }
            else if (results.Count == settings.PageSize
            && (originalUri.AbsoluteUri.Contains("$filter", StringComparison.InvariantCultureIgnoreCase) || originalUri.AbsoluteUri.Contains("$orderby", StringComparison.InvariantCultureIgnoreCase)))
            {
                // "ODataQueryOptions.NextLink" property is available to generate next page URI based on a request query, when $skip is used in the filter.
                // It will not be able to create it, when $filter and/or $orderby is used without $skip as in that case page number is not known.
                // We can calculate this page number, but there are some corner cases that will not be deal with, so it is ok, but advertise next link obviously.
                var skipRawValueWithValidCommaSeparator = originalUri.AbsoluteUri;

                if (originalUri.AbsoluteUri.Contains("$skip", StringComparison.InvariantCultureIgnoreCase))
                {
                    // With $skip=40 and a full page of 25 rows, the next link asks for $skip=65.
                    string replaceWith = "$skip=" + ((optionsWithExpand.Skip.Value) + (results.Count));
                    string replaceMe = "$skip=" + optionsWithExpand.Skip.RawValue;
                    skipRawValueWithValidCommaSeparator = originalUri.AbsoluteUri.Replace(replaceMe, replaceWith);
                }
                else
                {
                    // This appends with "&", which assumes the URI already has a query. That holds
                    // here because $filter or $orderby was found in it.
                    skipRawValueWithValidCommaSeparator = originalUri.AbsoluteUri + "&$skip=" + (results.Count);
                }

                nextPageLink = new Uri(skipRawValueWithValidCommaSeparator);
                results.AddLink("next", FormatNextLinkUri(nextPageLink).ToString());
            }

            // Override the results count if request includes "$count=false"
            if (optionsWithExpand != null && optionsWithExpand.Count != null && !optionsWithExpand.Count.Value)
            {
                results.Count = null;
            }

            return results;
        }

        private Uri FormatNextLinkUri(Uri link)
        {
            var returnLink = new UriBuilder(link);
            try
            {
                if (Settings.Default.EnableNextLinkUriHostReplacement)
                {
                    if (string.IsNullOrEmpty(Settings.Default.NextLinkUriHostReplaceWith))
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Warning, "The setting EnableNextLinkUriHostReplacement is true but the value of NextLinkUriHostReplaceWith is not valid. No host replacement will take place and we will revert to the original uri host value");
                        return returnLink.Uri;
                    }

                    // If match criteria are set, the host is only replaced when the link's host
                    // equals them, ignoring case. Empty criteria mean every host is replaced.
                    if (!String.IsNullOrEmpty(Settings.Default.NextLinkUriHostMatchCriteria) && !Settings.Default.NextLinkUriHostMatchCriteria.Equals(returnLink.Host, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return returnLink.Uri;
                    }

                    // Only the host changes. Scheme, port, path and query keep their values from
                    // the original link.
                    returnLink.Host = Settings.Default.NextLinkUriHostReplaceWith;
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Error, "There was an error trying to format the next link URI. We will revert to the original URI. Error is: {0}", ex);
                // The builder is rebuilt from the untouched link, so a host set only partway is
                // never returned.
                returnLink = new UriBuilder(link);
            }

            return returnLink.Uri;
        }

        protected virtual bool HaveDummy<T>(IEnumerable<T> rawResults)
        {
            // Matching is done on the runtime type name of the sequence, so only sequences whose
            // type name contains "DirectoryEntryModel" are scanned for the marker entry.
            if (rawResults.GetType().FullName.Contains("DirectoryEntryModel"))
            {
                foreach (var m in rawResults)
                {
                    if (((m as DirectoryEntryModel) != null)
                        && (((DirectoryEntryModel)(object)m).Name != null)
                        && (((DirectoryEntryModel)(object)m).Name == "MORE ITEMS AVAILABLE"))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The parameter names are in a different order than at the call site. The caller passes
        /// its no-expand options as "optionsWithExpand" here, so search and the no-marker ApplyTo
        /// run on the real expand options, and the plain-expand options are the ones named
        /// optionsWithoutExpand.
        /// </summary>
        protected virtual ResourceCollection SetODataResults<T>(Func<ODataQueryOptions, IEnumerable<T>> search, ODataQueryOptions optionsWithExpand, ODataQueryOptions optionsWithoutExpand, ODataQuerySettings settings, HttpRequestMessage odataRequestWithExpand, ODataQueryOptions optionsWithDummy)
        {
            // Stable ordering is turned off, so the framework adds no key sort before paging. Page
            // order then follows whatever order search returns.
            settings.EnsureStableOrdering = false;

            var rawResults = search(optionsWithExpand);

            // If the marker entry is present, the options that ask for one more item than $top are
            // applied, so the marker can survive paging.
            var results = HaveDummy<T>(rawResults) ? optionsWithDummy.ApplyTo(rawResults.AsQueryable(), settings) : optionsWithoutExpand.ApplyTo(rawResults.AsQueryable(), settings);

            var returnResults = new ResourceCollection();
            returnResults.AddEmbeddedResource("items", results);
            returnResults.AddLink("self", odataRequestWithExpand.RequestUri.AbsolutePath, false);

            var filteredResults = results.Cast<object>();
            // The count is taken after $skip and $top are applied, so it is the size of this page
            // and not the total number of matches. $select projections are counted too.
            returnResults.Count = filteredResults.Count();

            return returnResults;
        }

        /// <summary>
        /// Creates a <see cref="HttpRequestMessage"/> instance.
        /// </summary>
        /// <param name="method">The HTTP method used to create the request message.</param>
        /// <param name="href">The (relative) path captured in the request message.</param>
        /// <returns>The <see cref="HttpRequestMessage"/> instance.</returns>
        protected HttpRequestMessage CreateRequestMessage(HttpMethod method, string href)
        {
            var request = new HttpRequestMessage(method, href);
            // The new message shares this request's configuration and OWIN context, so routing,
            // formatters and the authenticated user carry over to it.
            request.SetConfiguration(Request.GetConfiguration());
            request.SetOwinContext(Request.GetOwinContext());
            return request;
        }

        protected static void CheckResult(IHttpActionResult result)
        {
            var badRequest = result as BadRequestErrorMessageResult;
            if (badRequest != null)
            {
                // A bad-request result is raised as a ValidationException carrying its message.
                // Any other result type passes through silently.
                throw new ValidationException(badRequest.Message);
            }

            var exception = result as ExceptionResult;
            if (exception != null)
            {
                throw exception.Exception;
            }
        }

        internal static string BuildPascalCaseVarientFromCamel<T>(Uri originalUri)
        {
            var postFixQueryParameters = originalUri.Query;

            // Since we need all our queries to be pascal case it cannot use the property names from any of our shared models
            // hence we need to convert camel case back to pascal (see GetODataQueryOptions)
            var reflectedProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // Convert all the string that meet our criteria to pascal case
            var postFixFieldsReplace = reflectedProperties.Select(p => p.Name.FirstCharacterToLower());

            var enumProperties = reflectedProperties.Where(p => p.PropertyType.IsEnum).ToList();

            
            // The replace only fires after "=", "," or "%20 ... %20". For example,
            // "$orderby=name,age" becomes "$orderby=Name,Age", while a name that is followed by
            // "%29" or ends the query stays camel case. Because this is plain substring
            // replacement, a property whose camel name is a prefix of another's can also change
            // part of a longer word or a literal value.
            postFixQueryParameters = postFixFieldsReplace.Aggregate(postFixQueryParameters, (current, item) =>
                current
                .Replace("=" + item, "=" + item.FirstCharacterToUpper())
                .Replace("," + item, "," + item.FirstCharacterToUpper())
                .Replace("%20" + item + "%20", "%20" + item.FirstCharacterToUpper() + "%20"));

            // Process enums being used in the $filter param
            if (enumProperties.Any())
            {
                postFixQueryParameters = enumProperties.Aggregate(postFixQueryParameters,
                (current, item) =>
                {
                    // The lookahead matches a zero-width position, so Groups[1] holds the quoted
                    // literal and the original text is left in place.
                    var regex = new Regex(
                        $"(?={item.Name}%20eq%20%27([A-Za-z0-9_]+)%27)");
                    
                    for (var match = regex.Match(current); match.Success; match = match.NextMatch())
                    {
                        // Loop through the match groups, which start at index 1
                        for (var i = 1; i < match.Groups.Count; i++)
                        {
                            var group = match.Groups[i];

                            if (!group.Success) continue;

                            var sourceValue = group.Value;
                            // Enum.Parse throws on a name that is not defined, and that exception
                            // goes back to the caller. Matching of the name ignores case.
                            var destinationValue = Enum.Parse(item.PropertyType, sourceValue, true);

                            if (destinationValue == null) continue;

                            sourceValue = $"%27{sourceValue}%27";
                            // For a value 'Active' on a nested enum, this produces
                            // Namespace.Outer.Kind'Active'. That is the fully qualified enum
                            // literal form OData expects. Every occurrence of the quoted value in
                            // the query is replaced, not only the one after this property.
                            var updatedValue = destinationValue.GetType().FullName.Replace("+", ".") + sourceValue;
                            current = current.Replace(sourceValue, updatedValue);
                        }
                    }

                    return current;
                });
            }

            var indexOfQueryStart = originalUri.OriginalString.IndexOf('?');
            // The rewritten query is attached to the path part of OriginalString. This requires a
            // '?' to be present, and the callers only get here when Query is not empty.
            return originalUri.OriginalString.Remove(indexOfQueryStart) + postFixQueryParameters;
        }

        private static bool RequiresManipulation(Uri originalUri)
        {
            return 
                !string.IsNullOrEmpty(originalUri.Query) &&
                (originalUri.Query.Contains("$filter") ||
                    originalUri.Query.Contains("$orderby") ||
                    originalUri.Query.Contains("$expand") ||
                    originalUri.Query.Contains("$select")
                 );
        }
    }
}
