using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Microsoft.OData;
using Newtonsoft.Json;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// This class controls access to the resource where the payload is of the type SiteModel. It is a RESTFul resource. 
    /// The HttpVerbs: POST, GET, DELETE, PUT are all support for this resource where supported by RBAC
    /// </summary>
    [RoutePrefix("api/v1/sites")]   
    [OpenApiTag("Site", Description = "Provides access to information relating to sites and / or tenants in the system. ")]
    [Authorize]

    [ApiExplorerSettings(IgnoreApi = false)]
    public class SiteController : BaseConfigApiController
    {
        // DI services
        private readonly IMessageIndexController mMessageIndexController;
        /// <summary>
        /// These are held only to be handed to the EmployeeController built in ExpandLinks.
        /// </summary>
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        
        public SiteController(
            Services.IConfiguration configuration
            , Services.ISecurity security
            , IObservableEntityCache entityCache
            , IMessageIndexController messageIndexController
            , IVoiceIndexController voiceIndexController
            , ICaseIndexController caseIndexController
            , IContactIndexController contactIndexController
            , ISearch search)
            : base(configuration, security, entityCache)
        {
            mMessageIndexController = messageIndexController;   // for embedding employees
            mVoiceIndexController = voiceIndexController;       // for embedding employees
            mCaseIndexController = caseIndexController;         // for embedding employees
            mContactIndexController = contactIndexController;   // for embedding employees
            mSearch = search;                                   // for embedding employees
        }

        /// <summary>
        /// Route : api/v1/sites
        /// </summary>
        /// <returns></returns>
        [Route("", Name = "GetSite")]
        [ResponseType(typeof(ResourceCollection<SiteModel>))]
        public IHttpActionResult GetSite()
        {
            try
            {
                // Validation of security parameters is done in the logic layer so no
                // need for dealing with the result of GetCallingEmployee() [so make the call and discard]
                GetCallingEmployee();

                // get the resources and put them in a collection.
                var collection = ODataMyCollection<SiteModel>((odata) =>
                                 EntityCache.GetDevices<Sites>()
                                     .Select(item =>
                                     {
                                         var model = item.ToModel();
                                         // a link for every item.
                                         AddLinks(Request, model);
                                         
                                         // Build the correct links based on $select and $expand options
                                         ExpandLinks(odata, model);
                                         return model;
                                     }));

                // Add a templated link that addresses a single site
                collection.AddLink("sitetemplate", collection.Links.self.href + "/{id}", true);

                // The ODataException handler below turns a bad query option into a 400 instead of
                // a 500.
                return Ok(collection);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("", Name = "PostSite")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(SiteModel))]
        public async Task<IHttpActionResult> PostSite([FromBody] SiteModel value)
        {
            try
            {
                var operation = "uuid://OPERATION/devicechangemanagment";
                // Access is checked before the body, so a caller without the Create right gets 403
                // even for a null body.
                if (!this.CheckAccess(operation, new RuleParameters {Create = true}))
                {
                    return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Check if value already exists
                var item = EntityCache.GetDevice<Sites>(value.Id);
                if (item != null)
                {
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }

                // A supplied id is kept. Guid.Empty lets Sites.New() produce the id.
                item = value.Id != Guid.Empty ? Sites.New(value.Id) : Sites.New();

                var result = await AddOrUpdate(value, item);

                // Map back to a model
                var model = result.ToModel();
                // The request's Embedded block is copied onto the saved model so that
                // AddEmbeddedMediaServers can read the media servers the client sent.
                model.Embedded = value.Embedded;
                // This runs after SaveSite, so the site exists before any media server is posted
                // with its id as SiteRefId.
                await AddEmbeddedMediaServers(model);

                // Now that it's been added build conventional links for the resource
                AddLinks(Request, model);

                // The Location header uses the same route name as the self link, so both point at
                // GetSiteById.
                var location = UrlRouteManager.GetUrl(Request, "GetSiteById", new { id = model.Id.ToString(), });

                return Created(location, model);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Route : api/v1/sites/{id}
        /// Get the site for the resource identified by the specified id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Route("{id}", Name = "GetSiteById")]        
        [ResponseType(typeof(SiteModel))]
        public IHttpActionResult GetSiteById(string id)
        {
            try
            {
                // GET passes no access rights, so only the [Authorize] check applies before the
                // lookup.
                var model = GetSiteForRequest(id).ToModel();
                AddLinks(Request, model);

                // Build the correct links based on $select and $expand options
                var options = GetODataQueryOptions<SiteModel>(Request);
                ExpandLinks(options, model);

                return Ok(model);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                // An UnauthorizedAccessException from the rights check is reported as 401, not 403
                // as in PostSite.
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

        [Route("{id}", Name = "PutSiteById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(SiteModel))]
        public async Task<IHttpActionResult> PutSiteById(string id, [FromBody] SiteModel value)
        {
            try
            {
                // The site is looked up and the Edit right checked before the body. A missing site
                // or missing right wins over a null body.
                var item = GetSiteForRequest(id, new RuleParameters { Edit = true });

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Map back to a model
                var model = (await AddOrUpdate(value, item)).ToModel();

                return Ok(model);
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
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}", Name = "DeleteSiteById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteSiteById(string id)
        {
            try
            {
                var item = GetSiteForRequest(id, new RuleParameters { Delete = true });

                // The Delete right is checked inside GetSiteForRequest before anything is removed.
                await ConfigurationService.DeleteSite(item);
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

            // This is reached only when the delete completed, because every catch returns first.
            return Ok();
        }

        /// <summary>
        /// To be used by the Controllers
        /// </summary>
        /// <param name="request">The Request coming from the API infrastructure</param>
        /// <param name="model">The model being operated upon</param>
        public static void AddLinks(HttpRequestMessage request, SiteModel model)
        {
            // Build conventional uri's based on the UrlRouteManager.GetUrl
            string url = UrlRouteManager.GetUrl(request, "GetSiteById", new { id = model.Id.ToString(), });
            model.AddLink("self", url);

            // Generate a link for media servers using a QueryString
            url = UrlRouteManager.GetUrl(request, "GetMediaServer");
            // The guid is written unquoted, as an OData guid literal. For example, a site with id
            // 1b2c…e9 gets the link "…?$filter=siteRefId eq 1b2c…e9".
            url += $"?$filter=siteRefId eq {model.Id}";
            model.AddLink("mediaservers", url);

            // Generate a link for employees using a QueryString
            url = UrlRouteManager.GetUrl(request, "GetEmployee");
            url += $"?$filter=siteRefId eq {model.Id}";
            model.AddLink("employees", url);
        }

        #region Private members
        private async Task<Sites> AddOrUpdate(SiteModel value, Sites item)
        {
            // Assign properties
            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = value.Name;
            }

            // HACK: Currently this is hard coded
            if (item.EnterpriseRefId == Guid.Empty)
            {
                item.EnterpriseRefId = EntityCache.GetDevice<Enterprise>().ID;
            }

            // A null MailServerRefId leaves the current SmtpServerId unchanged.
            if (value.MailServerRefId != null)
            {
                item.SmtpServerId = value.MailServerRefId.Value;
            }

            // Validate the item
            item.ValidateAndThrow();

            // Save to the database
            return await ConfigurationService.SaveSite(item);
        }

        /// <summary>
        /// Add embedded MediaServers to the site model
        /// </summary>
        /// <param name="model">The model to attached the embedded mediaservers to</param>
        private async Task AddEmbeddedMediaServers(SiteModel model)
        {

            if (model.Embedded != null)
            {
                // Examine embedded property and Add any mediaservers to the site.
                var mediaservers =
                    model.GetEmbeddedResources<MediaServerModel>("mediaservers");
                if (mediaservers != null)
                {

                    // Add the MediaServers for the site from a MediaServerController
                    var controller = new MediaServerController(ConfigurationService, null, SecurityService, EntityCache)
                    {
                        RequestContext = this.RequestContext,
                        Request = Request
                    };

                    foreach (var mediaserver in mediaservers)
                    {
                        // Whatever SiteRefId the client sent is overwritten with the new site's
                        // id.
                        mediaserver.SiteRefId = model.Id;
                        // Invoke the post method and validate the results
                        CheckResult(await controller.PostMediaServer(mediaserver));
                    }
                }
            }
        }

        /// <summary>
        /// Examines the options for any $expand expression and add the links for the appropriate resources there in
        /// </summary>
        /// <param name="options"></param>
        /// <param name="model"></param>
        /// <remarks>This methods is written with basic support for $expand. For the time being only first level expansions are supported</remarks>
        private void ExpandLinks(ODataQueryOptions options, SiteModel model)
        {
            // If $expand isn't defined no massaging of the links is needed
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null) return;

            // This runs only when $select or $expand was given. Invalid expand options throw here.
            options
                .ValidateExpandOptions(null, 2);

            // RawExpand is a string so a plain text check is used
            if (options.SelectExpand.RawExpand.Contains("employees"))
            {
                // Get the href using the conventions of the model
                var href = model.Links.employees.href;

                if (!string.IsNullOrEmpty(href))
                {
                    // The employees link from AddLinks already carries the siteRefId filter, so
                    // this child controller answers with only this site's employees. That is why
                    // ExpandLinks must run after AddLinks.
                    var employees = new EmployeeController(null, ConfigurationService, null, null, SecurityService, EntityCache, null, mMessageIndexController, mVoiceIndexController, null, mCaseIndexController, null, mContactIndexController, mSearch);
                    var request = new HttpRequestMessage(HttpMethod.Get, href);
                    employees.RequestContext = RequestContext;
                    employees.Request = request;

                    // Any result other than a 200 with a ResourceCollection, such as an error or a
                    // forbidden result, fails this cast and leaves no embedded employees, without
                    // raising an error.
                    var result = employees.GetEmployee() as System.Web.Http.Results.OkNegotiatedContentResult<ResourceCollection>;
                    if (result != null)
                    {
                        model.AddEmbeddedResource("employees", result.Content);
                    }
                }
            }

            // RawExpand is a string so a plain text check is used
            if (options.SelectExpand.RawExpand.Contains("mediaservers"))
            {
                // Select is deferred, so the media server models and their links are built only
                // when the embedded collection is enumerated, not here.
                var mediaservers = EntityCache.GetDevices<MediaServerBase>(item => item.SiteRefId == model.Id)
                    .Select(item => 
                    { 
                        // Create the media server model
                        var result = item.ToModel(EntityCache);
                        
                        // Add link to the mediaserver so we can use additional query parameters
                        MediaServerController.AddLinks(Request, result);
                        
                        return result; 
                    });

                // create the mediaservers
                model.AddEmbeddedResource("mediaservers", mediaservers.AsQueryable());

            }
        }

        /// <summary>
        /// Return the site based on the request
        /// </summary>
        /// <param name="id">the guid or ID of the entity to search for (according to the fuzzy search rules)</param>
        /// <param name="accessRights">The Access rights requested</param>
        /// <returns></returns>
        private jaltaRen.Configuration.BusinessObjects.Sites GetSiteForRequest(string id, RuleParameters accessRights = null)
        {
            // Verify the requested access rights before touching the entity
            if (accessRights != null)
            {
                // Every write shares this one operation uuid. The RuleParameters flags (Create,
                // Edit, Delete) pick which right is checked.
                var operation = "uuid://OPERATION/devicechangemanagment";
                // The rights check runs before the lookup, so a caller without rights gets 401
                // whether or not the id exists.
                if (!this.CheckAccess(operation, accessRights))
                {
                    throw new UnauthorizedAccessException(ErrorReason.Security.ToString());
                }
            }

            // Get the entity based on the specified id            
            var item = EntityCache.GetDevice<Sites>(p => p.IsFuzzyIdentifierMatch(id));
            if (item == null)
            {
                throw new DeviceNotFoundException(id);
            }

            return item;
        }
        #endregion
    }
}
