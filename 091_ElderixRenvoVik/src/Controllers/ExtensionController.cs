/*
 * Serves read-only REST endpoints for extensions, filtered by what the calling employee may
 * access. The list action hands a query callback to ODataMyCollection, which passes in the OData
 * options. The callback filters the cached extensions by access and by an optional search term,
 * and maps each one to a model that carries hypermedia links. When the request has $select or
 * $expand, the models are then expanded one by one, and each "mediaserver" link is resolved by
 * calling MediaServerController in-process. The single-item action turns the lookup exceptions
 * from GetExtensionForRequest into 404, 403, 401 or 500 responses.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Microsoft.OData;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Extensions are accessible from Employees.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/extensions")]
    [OpenApiTag("Extension", Description = "Provides access to extensions")]
    public class ExtensionController : BaseConfigApiController
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref = "ExtensionController" /> class.
        /// </summary>
        /// <param name = "configuration">The configuration service to use.</param>
        /// <param name = "entityCache">The entity cache service to use.</param>
        public ExtensionController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
        }
        #endregion

        #region Action Methods

        /// <summary>
        /// GET: Get all extensions that the user has permission to view.
        /// </summary>
        /// <returns>HttpResult with a collection of matching <see cref="ExtensionModel"/>.</returns>
        [Route("", Name = "GetExtensions")]
        [ResponseType(typeof(ResourceCollection<ExtensionModel>))]
        public IHttpActionResult GetExtensions()
        {
            try
            {
                var caller = GetCallingEmployee();
                // Set inside the callback so the options can be used after the collection is
                // built; it stays null if the callback never ran, and the check below handles
                // that.
                ODataQueryOptions options = null;
                var models = this.ODataMyCollection(odata =>
                    {
                        options = odata;

                        var search = odata.SearchQuery();
                        return EntityCache.GetDevices<Extension>(item =>
                            {
                                // The search is a case-insensitive substring test over name,
                                // reporting and ID joined by spaces, so it can match across
                                // fields: for an extension with Name "Desk" and Reporting "Sales",
                                // the search "desk sal" matches "Desk Sales …".
                                return CheckDeviceAccess(caller, item) &&
                                       (search == null ||
                                        string.Format("{0} {1} {2}", item.Name, item.Reporting, item.ID)
                                               .Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase));
                            }).Select(item =>
                                {
                                    var model = item.ToModel();
                                    // Links must be added here because ExpandLinks later reads the
                                    // mediaserver href from them.
                                    AddLinks(Request, model);

                                    return model;
                                });
                    });

                // Expansion runs only after the whole collection is built, because each model
                // needs its links and the parsed options first.
                if (options != null && options.SelectExpand != null)
                {
                    options.ValidateExpandOptions(null, 2);
                    // Copies the collection items into a list, expands each one in place, then
                    // adds that list back as the "items" embedded resource.
                    var modelList = models.GetItems<ExtensionModel>().ToList();
                    modelList.ForEach(item => ExpandLinks(options, item));
                    models.AddEmbeddedResource("items", modelList);
                }

                return Ok(models);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                // OData parse or validation failures are the client's fault, so they become 400
                // with the message rather than 500.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// GET: Get an extension by its extension number.
        /// </summary>
        /// <param name="id">The ID of the extension.</param>
        /// <returns>HttpResult with a matching <see cref="ExtensionModel"/>.</returns>
        [Route("{id}", Name = "GetExtensionById")]
        [ResponseType(typeof(ExtensionModel))]
        public IHttpActionResult GetExtensionById(string id)
        {
            try
            {
                // All failures come from GetExtensionForRequest as exceptions; the catch blocks
                // below map them to status codes.
                var model = GetExtensionForRequest(id).ToModel();

                return Ok(model);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                // Raised when the access check fails, so the response is 403 carrying the security
                // reason text, not 401.
                return new ForbiddenResult(Request, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }
        #endregion

        #region Other

        /// <summary>
        /// Finds an extension by a fuzzy identifier match and then checks the caller's access;
        /// accessRights is passed on unchanged to CheckDeviceAccess, including when it is null.
        /// </summary>
        private Extension GetExtensionForRequest(string id, RuleParameters accessRights = null)
        {
            var result = EntityCache.GetDevice<Extension>(item => item.IsFuzzyIdentifierMatch(id));
            if (result == null)
            {
                // A missing extension is reported by throwing, so GetExtensionById answers 404.
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(result, accessRights))
            {
                // The message is the name of ErrorReason.Security, which GetExtensionById sends
                // back in its 403 response.
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return result;
        }

        /// <summary>
        /// Adds the hypermedia links which suppoer this <paramref name="model"/>.
        /// </summary>
        /// <param name="request">The HTTP request.</param>
        /// <param name="model">The model to include in the hypermedia <paramref name="model"/>.</param>
        internal static void AddLinks(HttpRequestMessage request, ExtensionModel model)
        {
            // self
            var url = UrlRouteManager.GetUrl(request, "GetExtensionById", new { id = model.Id.ToString() });
            // The self link is built from the GetExtensionById route and the model Id.
            model.AddLink("self", url);

            // related media servers
            url = UrlRouteManager.GetUrl(request, "GetMediaServerById", new { id = model.MediaServerRefId.ToString() });
            // This href is what ExpandLinks reads to build its in-process request for the media
            // server.
            model.AddLink("mediaserver", url);
        }

        /// <summary>
        /// Expand hypermedia links into embedded resources.
        /// </summary>
        /// <param name="options">The OData options.</param>
        /// <param name="model">The extension model.</param>
        private void ExpandLinks(ODataQueryOptions options, ExtensionModel model)
        {
            // Returns with no change when the request has no $expand.
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
            {
                return;
            }

            options.ValidateExpandOptions(null, 2);
            // A plain substring test on the raw expand text, so any expand string that contains
            // "mediaserver" triggers the media server lookup.
            if (options.SelectExpand.RawExpand.Contains("mediaserver"))
            {
                string mediaServerUri = model.Links.mediaserver.href;
                mediaServerUri = ToAbsoluteUri(mediaServerUri).ToString();
                // Builds a separate GET request aimed at the absolute media server URL, so the
                // nested controller sees the URL it would have received directly.
                var request = CreateRequestMessage(HttpMethod.Get, mediaServerUri);

                // The nested controller shares this controller's services, entity cache and
                // request context, so it runs under the same caller.
                var controller = new MediaServerController(ConfigurationService, null, SecurityService, EntityCache)
                {
                    RequestContext = RequestContext,
                    Request = request,
                };

                var result = controller.GetMediaServerById(model.MediaServerRefId.ToString());
                CheckResult(result);
                // The media server is embedded only when the call returned an OK result with a
                // MediaServerModel; any other result leaves the model unchanged here.
                var resourceResult = result as System.Web.Http.Results.OkNegotiatedContentResult<MediaServerModel>;
                if (resourceResult != null)
                {
                    model.AddEmbeddedResource("mediaserver", resourceResult.Content);
                }
            }
        }
        #endregion
    }
}
