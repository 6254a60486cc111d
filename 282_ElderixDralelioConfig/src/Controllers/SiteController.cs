/*
 * Exposes REST endpoints under api/v1/sites to list, create, read, update and delete site records.
 * Lookups by id go through GetSiteForRequest, which checks permissions when access rights are
 * passed and then resolves the id as a GUID or a name. Writes go through Add or Update, which copy
 * fields from the incoming SiteModel onto a Sites business object, validate it and save it through
 * ConfigurationService. Returned models get hypermedia links from AddLinks, and ExpandLinks embeds
 * employees and media servers when the OData $expand option asks for them. Exceptions are logged
 * and mapped to HTTP results such as not found, unauthorized, bad request or internal server
 * error.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Csla;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using Microsoft.OData;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using Microsoft.AspNet.OData.Formatter;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using Newtonsoft.Json;
using System.Xml.Serialization;
using jaltaRen.Lookup;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Provides site management related functionality
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/sites")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("Site", Description = "Provides access to information relating to sites and / or tenants in the system. ")]
    public class SiteController : BaseConfigApiController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SiteController"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="security">The security.</param>
        public SiteController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }
        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <returns></returns>
        [Route("", Name = "GetSite")]
        [ResponseType(typeof(ResourceCollection<SiteModel>))]
        public IHttpActionResult GetSite()
        {
            // Listing makes no CheckAccess call of its own. An ODataException from query handling
            // becomes a 400, and any other exception becomes a 500.
            try
            {
                var employee = GetCallingEmployee();

                // The lambda receives the request's OData options, which ExpandLinks uses to embed
                // sub-resources into each site model.
                var items = ODataMyCollection(odata =>
                {
                    SiteCollection siteCollection = new SiteCollection();
                    // Every site is loaded, and OfType keeps only entries that are Sites
                    // instances.
                    var modelView = siteCollection.Load().OfType<Sites>().ToList();
                    return modelView.Select(item =>
                    {
                        var model = item.ToModel();
                        // Links must be added before ExpandLinks runs, because ExpandLinks reads
                        // model.Links.employees.href to build the employee request.
                        AddLinks(Request, model);
                        ExpandLinks(odata, model);
                        return model;
                    }).ToList();
                });

                // Appends "/{id}" to the collection's self href, so a self href ending in
                // api/v1/sites gives a sitetemplate link ending in api/v1/sites/{id}.
                var link = items.Links.self.href + "/{id}";
                items.AddLink("sitetemplate", link, true);

                return Ok(items);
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

        /// <summary>
        /// Posts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [Route("", Name = "PostSite")]
        [ApiExplorerSettings(IgnoreApi = false)]
        [ResponseType(typeof(SiteModel))]
        public async Task<IHttpActionResult> PostSite([FromBody]SiteModel value)
        {
            try
            {
                // Creating a site requires Create rights on this operation. A caller without them
                // gets 403 before the body is examined.
                var checkPNAccess = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(checkPNAccess, new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The Guid id is screened in its string form. The warning is logged only when that
                // level is enabled, and the request is rejected either way.
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", value.Id.ToString());
                    }
                    return BadRequest("Invalid input");
                }

                // An existing id is rejected with 400 rather than overwritten, because PUT is the
                // route for updating an existing site.
                Sites item = Sites.GetByID(value.Id);
                if (item != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }
                // Guid.Empty means the body carried no id, so Sites.New() is called without one.
                // Otherwise the requested id is kept.
                item = value.Id == Guid.Empty ? Sites.New() : Sites.New(value.Id); //if no site id given create the default

                // Add validates before saving, so an invalid site raises ValidationException,
                // which the catch below turns into 400.
                var siteItem = await Add(value, item);
                var model = siteItem.ToModel();
                // Copies the request's embedded resources onto the model built from the saved
                // item, so that AddEmbeddedMediaServers can read them and create each media server
                // under the new site's id.
                model.Embedded = value.Embedded;
                await AddEmbeddedMediaServers(model);
                AddLinks(Request, model);

                //create canonical link
                var link = UrlRouteManager.GetUrl(Request, "GetSiteById", new { id = model.Id.ToString() });
                // Returns 201 with a Location that points at the GetSiteById route for the new id.
                return Created(link, model);
            }
            catch (ValidationException vex)
            {
                Logger.Log(this, vex);
                return BadRequest(vex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        [Route("{id}", Name = "GetSiteById")]
        [ResponseType(typeof(SiteModel))]
        public IHttpActionResult GetSiteById(string id)
        {
            try
            {
                // Rejects the id before any lookup when IsCleanInput fails, logging it at warning
                // level if that level is enabled.
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }
                // No access rights are passed, so GetSiteForRequest skips the permission check and
                // only resolves the site. A missing site raises DeviceNotFoundException, which
                // maps to 404.
                var item = GetSiteForRequest(id);
                var model = item.ToModel();
                AddLinks(Request, model);
                // The query options come from the request, so ?$expand=employees or
                // ?$expand=mediaservers embeds those resources in the single model.
                var options = GetODataQueryOptions<SiteModel>(Request);
                ExpandLinks(options, model);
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
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Puts the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [Route("{id}", Name = "PutSiteById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        [ResponseType(typeof(SiteModel))]
        public async Task<IHttpActionResult> PutSiteById(string id, [FromBody]SiteModel value)
        {
            try
            {
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
                    }
                    return BadRequest("Invalid input");
                }
                // Edit rights are checked and the site is resolved before the body null check. An
                // unauthorized caller therefore gets 401, and an unknown id gets 404, even when
                // the body is empty.
                var item = GetSiteForRequest(id, new RuleParameters { Edit = true });
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // Update merges the body into the stored site, validates it and saves it, and the
                // saved item is converted back to a model for the response.
                var model = (await Update(value, item)).ToModel();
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
            catch (ValidationException vex)
            {
                Logger.Log(this, vex);
                return BadRequest(vex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Deletes the by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        [Route("{id}", Name = "DeleteSiteById")]
        [ApiExplorerSettings(IgnoreApi = false)]
        public async Task<IHttpActionResult> DeleteSiteById(string id)
        {
            try
            {
                // GetSiteForRequest checks Delete rights and resolves the id as a GUID or a name
                // before the entity is handed to ConfigurationService for deletion.
                var item = GetSiteForRequest(id, new RuleParameters { Delete = true });
                await ConfigurationService.DeleteEntity<SiteCollection, Sites>(item);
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

            // Reached only when neither the lookup nor the delete threw, and it returns 200 with
            // no body.
            return Ok();
        }

        #region Private

        /// <summary>
        /// Adds the links.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="model">The model.</param>
        public static void AddLinks(HttpRequestMessage request, SiteModel model)
        {
            // The self link uses the same GetSiteById route as the Created location in PostSite.
            var link = UrlRouteManager.GetUrl(request, "GetSiteById", new { id = model.Id.ToString() });
            model.AddLink("self", link);

            link = UrlRouteManager.GetUrl(request, "GetMediaServer");
            // Appends an OData filter to the media server route, giving "...?$filter=siteRefId eq
            // <site id>", so following the link lists only this site's servers.
            link += string.Format("?$filter=siteRefId eq {0}", model.Id);
            model.AddLink("mediaservers", link);


            link = UrlRouteManager.GetUrl(request, "GetEmployee");
            link += string.Format("?$filter=siteRefId eq {0}", model.Id);
            model.AddLink("employees", link);
        }

        /// <summary>
        /// Adds the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private async Task<Sites> Add(SiteModel value, Sites item)
        {
            // A site without an enterprise reference is attached to the first enterprise that
            // EnterpriseCollection loads.
            if (item.EnterpriseRefId == Guid.Empty)
            {
                Enterprise _enterprise = new EnterpriseCollection().Load().FirstOrDefault();
                item.EnterpriseRefId = _enterprise.ID;
            }

            //set secure smtp server
            if (value.MailServerRefId != null)
            {
                // MailServerRefId is assigned only when its string form passes IsCleanInput.
                // Otherwise the current SMTP server id is kept and no error is reported.
                if (value.MailServerRefId.ToString().IsCleanInput())
                    item.SmtpServerId = (Guid)value.MailServerRefId;
            }

            // SetIfNotNull receives the model's name together with the item's current name as the
            // alternative.
            item.Name = SetIfNotNull(value.Name, item.Name);
            // TimeZoneRegionFromDB.NoValue means the body set no time zone, so the item's time
            // zone is assigned only for any other value.
            if (value.TimeZone != TimeZoneRegionFromDB.NoValue) //needs to be something
                item.TimeZoneRefId = value.TimeZone;

            item.LanguageRefId = SetIfNotNull(value.Language, item.LanguageRefId);
            // The fallback for SetIfNotEmpty depends on how many computers LookUpManager.Computers
            // holds. With exactly one, that computer's ID is used; with zero or two or more,
            // Guid.Empty is used.
            item.DefaultServerRefId = SetIfNotEmpty(value.DefaultServerRefID, LookUpManager.Computers.Count == 1 ? LookUpManager.Computers[0].ID : Guid.Empty); //default to the only target if its the only target we have
            
            // Validation runs before saving, so an invalid site throws ValidationException and
            // nothing is saved.
            item.ValidateAndThrow();
            return await ConfigurationService.SaveEntity<Sites>(item);
        }

        /// <summary>
        /// Updates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private async Task<Sites> Update(SiteModel value, Sites item)
        {
            // Update follows the same steps as Add for enterprise, mail server, name and time
            // zone. It differs in how it treats the language and the default server.
            if (item.EnterpriseRefId == Guid.Empty)
            {
                Enterprise _enterprise = new EnterpriseCollection().Load().FirstOrDefault();
                item.EnterpriseRefId = _enterprise.ID;
            }

            //set secure smtp server
            if (value.MailServerRefId != null)
            {
                if (value.MailServerRefId.ToString().IsCleanInput())
                    item.SmtpServerId = (Guid)value.MailServerRefId;
            }

            item.Name = SetIfNotNull(value.Name, item.Name);
            if (value.TimeZone != TimeZoneRegionFromDB.NoValue) //needs to be something
                item.TimeZoneRefId = value.TimeZone;
            
            // Update skips the language when it is Languages.None, so an absent language never
            // overwrites the stored one.
            if (value.Language != Languages.None)
                item.LanguageRefId = value.Language;

            // Here the fallback is the stored default server instead of the single-computer choice
            // used by Add.
            item.DefaultServerRefId = SetIfNotEmpty(value.DefaultServerRefID, item.DefaultServerRefId);

            // Validates the merged item before saving, as in Add.
            item.ValidateAndThrow();
            return await ConfigurationService.SaveEntity<Sites>(item);
        }

        /// <summary>
        /// Add embedded media servers
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private async Task AddEmbeddedMediaServers(SiteModel model)
        {
            //do defaults set all only if its not null we want to avoid wiping out prior settings
            if (model.Embedded != null)
            {
                // Reads the embedded resources stored under "mediaservers" and converts them to
                // MediaServerModel instances.
                var mediaservers = model.GetEmbeddedResources<MediaServerModel>("mediaservers");
                if (mediaservers != null)
                {
                    // The MediaServerController shares this controller's services, request context
                    // and request, so it works with the same caller and builds URLs from the same
                    // request.
                    var controller = new MediaServerController(ConfigurationService, SecurityService) { RequestContext = this.RequestContext, Request = this.Request };
                    foreach (var item in mediaservers)
                    {
                        // Each server is tied to the new site's id before posting, which replaces
                        // any SiteRefId the body supplied.
                        item.SiteRefId = model.Id; //set to the sites governing id
                        var response = await controller.PostMediaServer(item);
                        // Servers are posted one at a time in body order, and each response is
                        // passed to CheckResult before the next post.
                        CheckResult(response);
                    }
                }
            }
        }

        /// <summary>
        /// Incorporate requested sub objects
        /// </summary>
        /// <param name="options"></param>
        /// <param name="model"></param>
        private void ExpandLinks(ODataQueryOptions options, SiteModel model)
        {
            //return if no $expand details are recieved
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
                return;

            //only allow certain selections
            options.ValidateExpandOptions(null, maxExpansions: 2);

            // RawExpand is matched by substring, so $expand=employees,mediaservers runs both
            // blocks below.
            if (options.SelectExpand.RawExpand.Contains("employees"))
            {
                var link = model.Links.employees.href;
                if (!string.IsNullOrEmpty(link))
                {
                    // A new GET request is built for the employees href, which already carries the
                    // siteRefId filter from AddLinks, and EmployeeController reads the query from
                    // this request.
                    var request = new HttpRequestMessage(HttpMethod.Get, link);
                    var controller = new EmployeeController(ConfigurationService, SecurityService, null) { RequestContext = this.RequestContext, Request = request };
                    // Any result other than an OkNegotiatedContentResult of ResourceCollection,
                    // such as an error result, casts to null, and then no employees are embedded.
                    var response = controller.GetEmployee() as OkNegotiatedContentResult<ResourceCollection>;
                    if (response != null)
                        model.AddEmbeddedResource("employees", response.Content);
                }
            }

            if (options.SelectExpand.RawExpand.Contains("mediaservers"))
            {
                // Loads every media server and filters them in memory by SiteRefId. The Select is
                // deferred, so each server is converted and given links only when the embedded
                // sequence is read.
                var sites = new MediaServerCollection().Load().OfType<MediaServerBase>().ToList()
                        .Where(item => item.SiteRefId == model.Id).Select(item =>
                        {
                            var m = item.ToModel();
                            MediaServerController.AddLinks(Request, m);
                            return m;
                        });

                model.AddEmbeddedResource("mediaservers", sites.AsQueryable());
            }
        }
        /// <summary>
        /// Gets the site for request.
        /// </summary>
        /// <param name="id">The unique value.</param>
        /// <param name="accessRights">The access rights.</param>
        /// <returns></returns>
        private Sites GetSiteForRequest(string id, RuleParameters accessRights = null)
        {
            // The permission check runs only when access rights are supplied, so GetSiteById can
            // read a site without one.
            if (accessRights != null && !CheckAccess("uuid://OPERATION/devicechangemanagment", accessRights))
            {
                throw new UnauthorizedAccessException(Properties.Resources.InsufficientPermissions);
            }

            SiteCollection collection = new SiteCollection();
            Sites item = null;

            var q = id;
            // A parsable GUID is looked up by ID; any other value falls through to the name
            // lookup below.
            if (Guid.TryParse(q, out Guid guidId))
            {
                // A value that parses as a GUID is looked up by ID only, never by name.
                item = collection.Where(Sites.Properties.ID, guidId).Load().FirstOrDefault();
            }
            else if (q.IsCleanInput())
            {
                // A non-GUID value that passes IsCleanInput is matched against Name with the Like
                // operator, and the first match is taken. A value that fails the check leaves item
                // null.
                item = collection.Where(Sites.Properties.Name, q, CriteriaOperator.Like).Load().FirstOrDefault();
            }

            if (item == null)
            {
                // Both a failed lookup and a rejected name end here, and callers map this
                // exception to 404.
                throw new DeviceNotFoundException(id);
            }

            return item;
        }
        #endregion
    }
}
