/*
 * Builds OData-backed, paged resource collections for Web API controllers and gives them helpers
 * for the caller's identity, absolute URIs and turning action results into exceptions.
 * ODataMyCollection is the main path. It can rewrite the query string with
 * BuildPascalCaseVarientFromCamel, then builds query options from an EDM model cached per result
 * type. It passes the options that keep $expand to the caller's search, and applies the other
 * options to filter and page the results. Finally it works out a "next" link, either from the link
 * OData sets on the request or by recomputing $skip from the original URI.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using Microsoft.AspNet.OData.Extensions;
using Csla;
using Csla.Validation;
using Microsoft.OData.Edm;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Elderix.DralelioConfig.Infrastructure;
using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;

namespace Elderix.DralelioConfig.Controllers
{
    public abstract class BaseApiController : ApiController
    {
        /// <summary>
        /// Set from the first loaded enterprise's UseSiteBasedSecurity. It stays false if loading
        /// throws, including when the collection is empty and First throws; the exception is only
        /// logged.
        /// </summary>
        public bool IsMultiTenant;
        /// <summary>
        /// Shared by all controller instances and keyed by result type. Two threads can both build
        /// a model for the same type, and the later AddOrUpdate wins.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, IEdmModel> mEdmCache = new ConcurrentDictionary<Type, IEdmModel>();

        protected BaseApiController()
        {
            // This page size caps ApplyTo results through GetODataQuerySettings and decides when a
            // full page needs a computed next link.
            MaxCollectionResults = Properties.Settings.Default.DefaultPageSize;
            try
            {
                IsMultiTenant = new EnterpriseCollection().Load().First().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        [ApiExplorerSettings(IgnoreApi = true)]
        public Uri ToAbsoluteUri(string href)
        {
            var baseUri = Request.RequestUri;
            var relativeUri = new Uri(href, UriKind.RelativeOrAbsolute);
            return new Uri(baseUri, relativeUri);
        }

        protected int MaxCollectionResults { get; set; }
        /// <summary>
        /// Rebuilt from the OWIN user on every access, not cached.
        /// </summary>
        protected UserInfoModel Caller { get { return Authentication.User.ToUserViewModel(); } }
        protected IAuthenticationManager Authentication
        {
            get
            {
                return Request.GetOwinContext().Authentication;
            }
        }

        /// <summary>
        /// With PageSize set, ApplyTo returns at most MaxCollectionResults items and may record a
        /// next link on the request.
        /// </summary>
        protected Microsoft.AspNet.OData.Query.ODataQuerySettings GetODataQuerySettings()
        {
            return new Microsoft.AspNet.OData.Query.ODataQuerySettings()
            {
                PageSize = MaxCollectionResults
            };
        }

        protected static Microsoft.AspNet.OData.Query.ODataValidationSettings GetODataValidationSettings()
        {
            return new Microsoft.AspNet.OData.Query.ODataValidationSettings();
        }

        protected static Microsoft.AspNet.OData.Query.ODataQueryOptions GetODataQueryOptions<T>(HttpRequestMessage request) where T : class
        {
            IEdmModel edmModel;
            var resultsType = typeof(T);

            if (!mEdmCache.TryGetValue(resultsType, out edmModel))
            {
                var odataModelBuilder = new Microsoft.AspNet.OData.Builder.ODataConventionModelBuilder();
                // The entity set is named after the type's simple name; the model is built once
                // per type and then served from mEdmCache.
                odataModelBuilder.EntitySet<T>(typeof(T).Name);
                edmModel = odataModelBuilder.GetEdmModel();
                mEdmCache.AddOrUpdate(resultsType, edmModel, (a, b) => { return edmModel; });
            }

            return new Microsoft.AspNet.OData.Query.ODataQueryOptions(new Microsoft.AspNet.OData.ODataQueryContext(edmModel, resultsType, null), request);
        }

        protected ResourceCollection ODataMyCollection<T>(Func<Microsoft.AspNet.OData.Query.ODataQueryOptions, IEnumerable<T>> search) where T : class
        {
            var originalUri = Request.RequestUri;
            Microsoft.AspNet.OData.Query.ODataQueryOptions optionsWithExpand, optionsWithoutExpand;
            HttpRequestMessage odataRequestWithExpand = Request;
            HttpRequestMessage odataRequestWithoutExpand = Request;
            var settings = GetODataQuerySettings();
            ResourceCollection resourceCollection;
            Uri nextLink;

            // Only queries containing $filter, $orderby, $expand or $select are rewritten;
            // otherwise both option sets come from the unchanged request.
            if (RequiresManipulation(originalUri))
            {
                var requestWithExpand = BuildPascalCaseVarientFromCamel<T>(originalUri);

                odataRequestWithExpand = new HttpRequestMessage(Request.Method, requestWithExpand);
                optionsWithExpand = GetODataQueryOptions<T>(odataRequestWithExpand);
                var requestWithExpodnExpand = requestWithExpand;
                if (requestWithExpand.Contains("$expand"))
                {
                    // Renaming $expand to $expand2 leaves the filtering and paging options without
                    // a $expand parameter, while optionsWithExpand still carries it for the search
                    // callback.
                    requestWithExpodnExpand = requestWithExpand.Replace("$expand", "$expand2");
                }
                odataRequestWithoutExpand = new HttpRequestMessage(Request.Method, requestWithExpodnExpand);
                optionsWithoutExpand = GetODataQueryOptions<T>(odataRequestWithoutExpand);
                var validationSettings = GetODataValidationSettings();
                // Validation runs only on the options that are applied to the results.
                optionsWithoutExpand.Validate(validationSettings);
            }
            else
            {
                optionsWithExpand = GetODataQueryOptions<T>(odataRequestWithExpand);
                optionsWithoutExpand = optionsWithExpand;
            }

            resourceCollection = SetODataResults(search, optionsWithExpand, optionsWithoutExpand, settings, odataRequestWithExpand);
            // The next link is read from the request behind optionsWithoutExpand, because ApplyTo
            // in SetODataResults runs with those options.
            nextLink = odataRequestWithoutExpand.ODataProperties().NextLink;
            if (nextLink != null)
            {
                // Restores $expand= from the $expand2= that the rewritten request carried before
                // the host is rewritten.
                resourceCollection.AddLink("next", FormatNextLinkUri(new Uri(nextLink.AbsoluteUri.Replace("$expand2=", "$expand="))).ToString());
            }
            else if (resourceCollection.Count > 0 && originalUri.AbsoluteUri.Contains("$skip", StringComparison.InvariantCultureIgnoreCase) && originalUri.AbsoluteUri.Contains("$top", StringComparison.InvariantCultureIgnoreCase))
            {
                // Reached when OData set no next link but the client sent both $skip and $top. For
                // example, $skip=20&$top=10 with 10 items returned turns "$skip=20" into
                // "$skip=30"; top falls back to the page size when unset.
                var top = optionsWithoutExpand.Top != null ? optionsWithoutExpand.Top.Value : settings.PageSize.Value;
                var skip = optionsWithoutExpand.Skip != null ? optionsWithoutExpand.Skip.Value : 0;
                if (resourceCollection.Count >= top)
                {
                    var newSkip = "$skip=" + (skip + top);
                    var oldSkip = optionsWithoutExpand.Skip != null ? "$skip=" + optionsWithoutExpand.Skip.RawValue : "$skip";
                    // The replacement is a case-sensitive match on the raw $skip text from the
                    // original URI.
                    var nextUri = originalUri.AbsoluteUri.Replace(oldSkip, newSkip);
                    if (!string.IsNullOrEmpty(nextUri))
                    {
                        nextLink = new Uri(nextUri);
                        // The scheme and host are left out of the link that is added.
                        resourceCollection.AddLink("next", nextLink.GetComponents(UriComponents.UserInfo | UriComponents.Port | UriComponents.Path | UriComponents.Query | UriComponents.Fragment, UriFormat.UriEscaped));
                    }
                }
            }
            else if (resourceCollection.Count == settings.PageSize)
            {
                // A full page with no OData next link gets one only when $filter or $orderby is
                // present. For example, with page size 50 and no $skip, 50 items append
                // "&$skip=50"; with $skip=50 the link gets $skip=100.
                if (originalUri.AbsoluteUri.Contains("$filter", StringComparison.InvariantCultureIgnoreCase) || originalUri.AbsoluteUri.Contains("$orderby", StringComparison.InvariantCultureIgnoreCase))
                {
                    var nextUri = originalUri.AbsoluteUri;
                    if (originalUri.AbsoluteUri.Contains("$skip", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var newSkip = "$skip=" + (optionsWithoutExpand.Skip.Value + resourceCollection.Count);
                        var oldSkip = "$skip=" + optionsWithoutExpand.Skip.RawValue;
                        nextUri = originalUri.AbsoluteUri.Replace(oldSkip, newSkip);
                    }
                    else
                    {
                        var newSkip = "&$skip=" + resourceCollection.Count;
                        nextUri = originalUri.AbsoluteUri + newSkip;
                    }
                    nextLink = new Uri(nextUri);
                    resourceCollection.AddLink("next", nextLink.GetComponents(UriComponents.UserInfo | UriComponents.Port | UriComponents.Path | UriComponents.Query | UriComponents.Fragment, UriFormat.UriEscaped));

                }
            }

            //If the caller does not want the count then we set the result set count to null
            if (optionsWithoutExpand != null && optionsWithoutExpand.Count != null && optionsWithoutExpand.Count.Value == false)
            {
                // Clearing Count drops the number that SetODataResults computed from the page.
                resourceCollection.Count = null;
            }
            return resourceCollection;
        }

        /// <summary>
        /// Replaces the host only when the feature is enabled and a replacement host is set. If a
        /// match criterion is set, only a host equal to it, ignoring case, is replaced. Any
        /// exception is logged and the link is returned unchanged.
        /// </summary>
        private Uri FormatNextLinkUri(Uri link)
        {
            var linkBuilder = new UriBuilder(link);

            try
            {
                if (Properties.Settings.Default.EnableNextLinkUriHostReplacement)
                {
                    if (string.IsNullOrEmpty(Properties.Settings.Default.NextLinkUriHostReplaceWith))
                    {
                        Logger.Log(this, Level.Warning, "The setting EnableNextLinkUriHostReplacement is true but the value of NextLinkUriHostReplaceWith is not valid. No host replacement will take place and we will revert to the original uri host value");
                        return linkBuilder.Uri;
                    }
                    if (!string.IsNullOrEmpty(Properties.Settings.Default.NextLinkUriHostMatchCriteria))
                    {
                        if (!Properties.Settings.Default.NextLinkUriHostMatchCriteria.Equals(linkBuilder.Host, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return linkBuilder.Uri;
                        }
                    }
                    linkBuilder.Host = Properties.Settings.Default.NextLinkUriHostReplaceWith;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "There was an error trying to format the next link URI. We will revert to the original URI. Error is: {0}", ex);
                return linkBuilder.Uri;
            }
            return linkBuilder.Uri;
        }

        protected virtual ResourceCollection SetODataResults<T>(Func<Microsoft.AspNet.OData.Query.ODataQueryOptions, IEnumerable<T>> search, Microsoft.AspNet.OData.Query.ODataQueryOptions optionsWithExpand, Microsoft.AspNet.OData.Query.ODataQueryOptions optionsWithoutExpand, Microsoft.AspNet.OData.Query.ODataQuerySettings settings, HttpRequestMessage odataRequestWithExpand)
        {
            // The search sees $expand so it can shape what it loads. Filtering, ordering and
            // paging then run in memory over AsQueryable with the expand-free options.
            var unsorted = search(optionsWithExpand);
            var result = optionsWithoutExpand.ApplyTo(unsorted.AsQueryable(), settings);
            ResourceCollection m = new ResourceCollection();
            m.AddEmbeddedResource("items", result);
            m.AddLink("self", odataRequestWithExpand.RequestUri.AbsolutePath);
            // The count covers only the items after paging, so it is the page size
            // rather than the total number of matches.
            var myResults = result.Cast<object>();
            // The non-generic queryable from ApplyTo is cast to object so that LINQ Count can be
            // used.
            m.Count = myResults.Count();
            return m;
        }

        /// <summary>
        /// The new request carries the current request's HTTP configuration and OWIN context,
        /// including its authentication.
        /// </summary>
        protected HttpRequestMessage CreateRequestMessage(HttpMethod method, string href)
        {
            var requestMessage = new HttpRequestMessage(method, href);
            requestMessage.SetConfiguration(Request.GetConfiguration());
            requestMessage.SetOwinContext(Request.GetOwinContext());
            return requestMessage;
        }

        /// <summary>
        /// Turns failure results into exceptions: a bad-request message becomes a CSLA
        /// ValidationException and an ExceptionResult rethrows its stored exception. Any other
        /// result passes without effect.
        /// </summary>
        protected static void CheckResult(IHttpActionResult result)
        {
            var badRequestResult = result as BadRequestErrorMessageResult;
            if (badRequestResult != null)
            {
                throw new Csla.Validation.ValidationException(badRequestResult.Message);
            }
            var exceptionResult = result as ExceptionResult;
            if (exceptionResult != null)
            {
                throw exceptionResult.Exception;
            }
        }

        /// <summary>
        /// With broken rules, responds 400 with their models as the body; otherwise falls back to
        /// the plain message overload.
        /// </summary>
        public IHttpActionResult BadRequest(Elderix.DralelioConfig.Models.ValidationException vex)
        {
            if (vex.BrokenRules != null)
            {
                var result = vex.BrokenRules.Select(a => a.ToModel());
                return Content(HttpStatusCode.BadRequest, result);
            }
            return BadRequest(vex.Message);
        }

       
        /// <summary>
        /// Rewrites camelCase property names in the query to the PascalCase names of T's public
        /// properties, after "=", after "," or between "%20". For example, "?$orderby=firstName"
        /// becomes "?$orderby=FirstName". Quoted values of enum properties compared with eq are
        /// then prefixed with the enum's full type name.
        /// </summary>
        internal static string BuildPascalCaseVarientFromCamel<T>(Uri originalUri)
        {
            var queryLessThan = originalUri.Query;
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var propertyNames = properties.Select(p => p.Name.FirstCharacterToLower());

            var enumValues = properties.Where(p => p.PropertyType.IsEnum).ToList();

            queryLessThan = propertyNames.Aggregate(queryLessThan, (current, item) =>
                {
                    var pascalCase = item.FirstCharacterToUpper();

                    return current.Replace("=" + item, "=" + pascalCase)
                                      .Replace("," + item, "," + pascalCase)
                                      .Replace("%20" + item + "%20", "%20" + pascalCase + "%20");
                });

            if (enumValues.Any())
            {
                queryLessThan = enumValues.Aggregate(queryLessThan, (current, item) =>
                    {
                        // The lookahead matches just before "Name%20eq%20%27value%27" and captures
                        // the value. It uses the PascalCase name, so it relies on the rename above
                        // having run first.
                        var regEx = new Regex(string.Format("(?={0}%20eq%20%27([A-Za-z0-9_]+)%27)", item.Name));

                        for (Match match = regEx.Match(current); match.Success; match = match.NextMatch())
                        {
                            for (var i = 1; i < match.Groups.Count; i++)
                            {
                                var group = match.Groups[i];
                                if (group.Success)
                                {
                                    var lowercaseValue = group.Value;
                                    // Parsing ignores case, and a value that names no member
                                    // throws from Enum.Parse.
                                    var enumValue = Enum.Parse(item.PropertyType, lowercaseValue, true);
                                    if (enumValue != null)
                                    {
                                        lowercaseValue = "%27" + lowercaseValue + "%27";
                                        // Nested type names have "+" turned into ".". Enum
                                        // Ns.Outer+Status with 'active' gives
                                        // "Ns.Outer.Status%27active%27", and the Replace on the
                                        // next line changes every such quoted literal in the
                                        // query.
                                        string fullyNamedValue = enumValue.GetType().FullName.Replace("+", ".") + lowercaseValue;
                                        current = current.Replace(lowercaseValue, fullyNamedValue);
                                    }
                                }
                            }
                        }
                        return current;
                    });
            }

            // The original string must contain "?$". Everything before it is kept and the
            // rewritten query, which starts with "?", is appended.
            var idxOfQueryOpts = originalUri.OriginalString.IndexOf("?$");
            return originalUri.OriginalString.Remove(idxOfQueryOpts) + queryLessThan;
        }

        /// <summary>
        /// The checks are case-sensitive, so an option spelled "$Filter" does not trigger a
        /// rewrite.
        /// </summary>
        private static bool RequiresManipulation(Uri originalUri)
        {
            return
                !string.IsNullOrEmpty(originalUri.Query) &&
                (originalUri.Query.Contains("$filter") ||
                 originalUri.Query.Contains("$orderby") ||
                 originalUri.Query.Contains("$expand") ||
                 originalUri.Query.Contains("$select"));
        }
    }
}
