/*
 * Exposes workloads over HTTP as a REST resource with list, create, fetch, update and delete
 * actions, mapping business-layer WorkLoad objects to WorkLoadModel responses. Single-item actions
 * resolve their target through GetWorkLoadForRequest, which screens the id, checks the operation
 * permission when rights are passed, and looks the workload up by Guid or by name. Create and
 * update both go through AddOrUpdate, which copies model fields onto the entity, saves each
 * supplied media-type child, validates and then saves the workload. Responses carry hypermedia
 * links from AddLinks, and a fetch can embed related employees and media servers through
 * ExpandLinks. Exceptions are mapped to status codes, with DeviceNotFoundException becoming 404
 * and UnauthorizedAccessException becoming 401.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{

  [Authorize()]
  [RoutePrefix("api/v1/workloads")]
  [OpenApiTag("Workload", Description = "Provides access to information relating to Workloads in the system. ")]
  [ApiExplorerSettings(IgnoreApi = false)]
  public class WorkloadController : BaseConfigApiController
  {
    #region Constructor

    public WorkloadController(IConfiguration configuration, ISecurity security) : base(configuration, security)
    {
    }

    #endregion Constructor

    #region GET

    /// <summary>
    /// Returns every workload with no filtering or paging, so the response grows with the table; an
    /// ODataException maps to 400 and anything else to 500.
    /// </summary>
    [Route("", Name = "GetWorkLoad")]
    [ResponseType(typeof(ResourceCollection<WorkLoadModel>))]
    public IHttpActionResult GetWorkLoad()
    {
      try
      {
        this.GetCallingEmployee();

        // Load returns the whole collection; OfType keeps only WorkLoad instances before each is
        // converted with ToModel.
        return Ok(new jaltaRen.Configuration.BusinessObjects.WorkLoadCollection().Load().OfType<WorkLoad>().ToList().Select(item => item.ToModel()).ToList());
      }
      catch (Microsoft.OData.ODataException ode)
      {
        Logger.Log(this, ode);

        return BadRequest(ode.Message);
      }
      catch (Exception exc)
      {
        Logger.Log(this, exc);

        return InternalServerError(exc);
      }
    }

    #endregion GET


    #region POST

    [Route("", Name = "PostWorkLoad")]
    [ResponseType(typeof(WorkLoadModel))]
    public async Task<IHttpActionResult> PostWorkLoad([FromBody] WorkLoadModel value)
    {
      try
      {
        // Creation requires the Create right on the same operation that GetWorkLoadForRequest
        // checks for edit and delete, and it is checked before the body is read, so an
        // unauthorised caller gets 403 even with a null body.
        if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters
        {
          Create = true
        }))
        {
          return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
        }

        if (value == null)
        {
          return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
        }

        WorkLoad entity;

        // The Guid is screened through its string form, which also covers Guid.Empty when the
        // client omits an id.
        if (!value.Id.ToString().IsCleanInput())
        {
          Logger.Log(Level.Warning, "Potentially malicious input submitted: {0}", value.Id);
          return BadRequest("Invalid request");
        }

        // A matching existing id turns the POST into a 400 instead of an overwrite, which steers
        // clients to PUT for updates.
        entity = WorkLoad.GetByID(value.Id);

        if (entity != null)
        {
          return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
        }

        // An empty Guid lets WorkLoad.New choose the id; any other value is kept, so clients may
        // supply their own identifiers.
        entity = value.Id != Guid.Empty ? WorkLoad.New(value.Id) : WorkLoad.New();

        var addedValue = (await this.AddOrUpdate(value, entity)).ToModel();

        // If we've embedded resources, we need to populate those relationships too
        addedValue.Embedded = value.Embedded;

        AddLinks(Request, addedValue);

        // The Location header is built from the GetWorkLoadById route, so renaming that route
        // would break both this header and the self link.
        var uri = UrlRouteManager.GetUrl(Request, "GetWorkLoadById", new { id = addedValue.Id.ToString() });

        return Created(uri, addedValue);
      }
      catch (ValidationException ex)
      {
        Logger.Log(this, ex);
        // Validation failures raised by ValidateAndThrow inside AddOrUpdate surface here as 400
        // rather than 500.
        return this.BadRequest(ex);
      }
      catch (Exception exc)
      {
        Logger.Log(this, exc);

        return InternalServerError(exc);
      }
    }

    #endregion POST

    #region GET_BY_ID

    /// <summary>
    /// The id may be a Guid or a name; GetWorkLoadForRequest decides which. No access rights are
    /// passed, so reading needs no operation permission beyond the controller's Authorize.
    /// </summary>
    [Route("{id}", Name = "GetWorkLoadById")]
    [ResponseType(typeof(WorkLoadModel))]
    public IHttpActionResult GetWorkLoadById(string id)
    {
      try
      {
        if (!id.IsCleanInput())
        {
          Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
          return BadRequest("Invalid input detected");
        }

        var entity = GetWorkLoadForRequest(id);
        WorkLoadModel model = entity.ToModel();

        AddLinks(Request, model);

        // OData query options are read only so that $expand can ask for embedded employees or
        // media servers.
        var options = GetODataQueryOptions<WorkLoadModel>(Request);

        this.ExpandLinks(options, model);

        return Ok(model);
      }
      catch (UnauthorizedAccessException e)
      {
        Logger.Log(this, e);
        return Unauthorized();
      }
      catch (DeviceNotFoundException e)
      {
        Logger.Log(this, e);
        return NotFound();
      }
      catch (Exception exc)
      {
        Logger.Log(this, exc);
        return InternalServerError(exc);
      }
    }

    #endregion GET_BY_ID

    #region PUT_ID

    /// <summary>
    /// The lookup runs before the body null check, so a bad id or missing Edit right yields 404 or
    /// 401 even when the body is also null.
    /// </summary>
    [Route("{id}", Name = "PutWorkLoadById")]
    [ResponseType(typeof(WorkLoadModel))]
    public async Task<IHttpActionResult> PutWorkLoadById(string id, [FromBody]WorkLoadModel value)
    {
      try
      {
        if (!id.IsCleanInput())
        {
          Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
          return BadRequest("Invalid input detected");
        }

        WorkLoad entity = this.GetWorkLoadForRequest(id, new RuleParameters()
        {
          Edit = true
        });

        if (value == null)
        {
          return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
        }

        // Only fields present in the body change the entity; AddOrUpdate passes each through
        // SetIfNotNull with the current value.
        WorkLoadModel inserted = (await AddOrUpdate(value, entity)).ToModel();

        return Ok(inserted);
      }
      catch (UnauthorizedAccessException e)
      {
        Logger.Log(this, e);
        return Unauthorized();
      }
      catch (DeviceNotFoundException e)
      {
        Logger.Log(this, e);
        return NotFound();
      }
      catch (ValidationException ex)
      {
        Logger.Log(this, ex);
        return this.BadRequest(ex);
      }
      catch (Exception exc)
      {
        Logger.Log(this, exc);
        return InternalServerError(exc);
      }
    }

    #endregion PUT_ID

    #region DELETE_ID

    /// <summary>
    /// Needs the Delete right; an unknown id, or one belonging to another site in multi-tenant
    /// mode, yields 404.
    /// </summary>
    [Route("{id}", Name = "DeleteWorkLoadById")]
    public async Task<IHttpActionResult> DeleteWorkLoadById(string id)
    {
      try
      {
        if (!id.IsCleanInput())
        {
          Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);
          return BadRequest("Invalid input detected");
        }

        WorkLoad entity = this.GetWorkLoadForRequest(id, new RuleParameters()
        {
          Delete = true
        });

        await this.ConfigurationService.DeleteEntity<WorkLoadCollection, WorkLoad>(entity);
      }
      catch (UnauthorizedAccessException e)
      {
        Logger.Log(this, e);
        return Unauthorized();
      }
      catch (DeviceNotFoundException e)
      {
        Logger.Log(this, e);
        return NotFound();
      }
      catch (Exception exc)
      {
        Logger.Log(this, exc);
        return InternalServerError(exc);
      }

      // Reached only when the delete completes without throwing, and sends 200 with no body.
      return Ok();
    }

    #endregion DELETE_ID

    #region Helpers

    /// <summary>
    /// Public and static so other controllers can attach the same links without creating this
    /// controller.
    /// </summary>
    public static void AddLinks(HttpRequestMessage request, WorkLoadModel model)
    {
      var selfLink = UrlRouteManager.GetUrl(request, "GetWorkLoadById", new { id = model.Id.ToString() });

      model.AddLink("self", selfLink);

      var mediaserversLink = UrlRouteManager.GetUrl(request, "GetMediaServer", null);
      // The site id is appended unquoted into an OData $filter, so the media-server list is
      // narrowed to the workload's site.
      mediaserversLink += string.Format("?$filter=siteRefId eq {0}", model.SiteRefId);
      model.AddLink("mediaservers", mediaserversLink);

      var employeesLink = UrlRouteManager.GetUrl(request, "GetEmployee", null);
      employeesLink += string.Format("?$filter=siteRefId eq {0}", model.SiteRefId);
      model.AddLink("employees", employeesLink);
    }

    /// <summary>
    /// Media-type children are saved before the workload itself; if a later step throws, earlier
    /// saves are not rolled back here.
    /// </summary>
    private async Task<WorkLoad> AddOrUpdate(WorkLoadModel value, WorkLoad item)
    {
      item.Name = SetIfNotNull(value.Name, item.Name);
      item.ApplyRuleToOutgoingVoiceCall = SetIfNotNull(value.ApplyRuleToOutgoingVoiceCall, item.ApplyRuleToOutgoingVoiceCall).GetValueOrDefault();
      // In multi-tenant mode the site always comes from the client context and any SiteRefId in
      // the body is ignored, which keeps workloads inside the caller's site.
      item.SiteRefId = IsMultiTenant ? ClientContext.AssociatedSite : SetIfNotNull(value.SiteRefId, item.SiteRefId).Value;

      // The returned media type is discarded; each call works by mutating and saving the existing
      // child entity in place.
      await GetMediaType(value.VoiceWorkLoadMediaType, item, item.VoiceWorkLoadMediaType);
      await GetMediaType(value.EmailWorkLoadMediaType, item, item.EmailWorkLoadMediaType);
      await GetMediaType(value.ChatWorkLoadMediaType, item, item.ChatWorkLoadMediaType);
      await GetMediaType(value.SMSWorkLoadMediaType, item, item.SMSWorkLoadMediaType);
      await GetMediaType(value.OpenMediaWorkLoadMediaType, item, item.OpenMediaWorkLoadMediaType);
      // Throws ValidationException on failure, which POST and PUT turn into 400 before anything
      // for the workload is saved.
      item.ValidateAndThrow();
      return await this.ConfigurationService.SaveEntity(item);
    }

    /// <summary>
    /// A null model leaves the existing child untouched and unsaved, so clients can update one
    /// media type without sending the others.
    /// </summary>
    private async Task<WorkLoadMediaType> GetMediaType(WorkLoadMediaTypeModel value, WorkLoad workload, WorkLoadMediaType item)
    {
      if (value == null)
      {
        return item;
      }

      if (item == null)
      {
        // Children are expected to exist on every workload; a missing one falls through to the
        // generic catch and becomes 500.
        throw new System.InvalidOperationException("The WorkLoadMediaType did not exist! WorkLoadMediaType should be automatically created with new WorkLoads");
      }

      item.SiteRefId = IsMultiTenant ? ClientContext.AssociatedSite : SetIfNotNull(value.SiteRefId, item.SiteRefId).Value;
      item.IsOnHoldForSMS = SetIfNotNull(value.IsOnHoldForSMS, item.IsOnHoldForSMS).GetValueOrDefault();
      item.IsOnHoldForOpenMedia = SetIfNotNull(value.IsOnHoldForOpenMedia, item.IsOnHoldForOpenMedia).GetValueOrDefault();
      item.IsOnHoldForEmail = SetIfNotNull(value.IsOnHoldForEmail, item.IsOnHoldForEmail).GetValueOrDefault();
      item.IsOnHoldForChat = SetIfNotNull(value.IsOnHoldForChat, item.IsOnHoldForChat).GetValueOrDefault();
      item.IsOnHoldForVoice = SetIfNotNull(value.IsOnHoldForVoice, item.IsOnHoldForVoice).GetValueOrDefault();
      item.IsExcludedForSMS = SetIfNotNull(value.IsExcludedForSMS, item.IsExcludedForSMS).GetValueOrDefault();
      item.IsExcludedForOpenMedia = SetIfNotNull(value.IsExcludedForOpenMedia, item.IsExcludedForOpenMedia).GetValueOrDefault();
      item.IsExcludedForEmail = SetIfNotNull(value.IsExcludedForEmail, item.IsExcludedForEmail).GetValueOrDefault();
      item.IsExcludedForChat = SetIfNotNull(value.IsExcludedForChat, item.IsExcludedForChat).GetValueOrDefault();
      item.IsExcludedForVoice = SetIfNotNull(value.IsExcludedForVoice, item.IsExcludedForVoice).GetValueOrDefault();
      item.MaxContacts = SetIfNotNull(value.MaxContacts, item.MaxContacts).GetValueOrDefault();
      item.MediaType = SetIfNotNull(value.MediaType, item.MediaType).GetValueOrDefault();
      // Relinks the child to its parent workload on every update, so the child follows the id the
      // parent was created with.
      item.WorkLoadID = workload.ID;
      item.ValidateAndThrow();
      return await this.ConfigurationService.SaveEntity(item);
    }

    /// <summary>
    /// Posts each embedded media server through MediaServerController, sharing this request's
    /// context and so its caller identity.
    /// </summary>
    private async Task AddEmbeddedMediaServers(SiteModel model)
    {
      if (model.Embedded != null)
      {
        var mediaservers = model.GetEmbeddedResources<MediaServerModel>("mediaservers");
        if (mediaservers != null)
        {
          MediaServerController msc = new MediaServerController(this.ConfigurationService, this.SecurityService) { RequestContext = this.RequestContext, Request = this.Request };
          foreach (var mediaserver in mediaservers)
          {
            // We need to force create these related resources to be associated with *this* Site we've created.
            mediaserver.SiteRefId = model.Id;
            CheckResult(await msc.PostMediaServer(mediaserver));
          }
        }
      }
    }

    private void ExpandLinks(Microsoft.AspNet.OData.Query.ODataQueryOptions options, WorkLoadModel model)
    {
      if (options == null || options.SelectExpand == null)
      {
        return;
      }

      // Rejects expand requests that exceed the allowed depth before any related data is fetched.
      options.ValidateExpandOptions(null, 2);

      // RawExpand is matched as a substring, so any expand clause whose text contains the word
      // triggers the embedding.
      if (options.SelectExpand.RawExpand != null && options.SelectExpand.RawExpand.Contains("employees"))
      {
        var employeeLink = model.Links.employees.href;

        if (!string.IsNullOrEmpty(employeeLink))
        {
          // A separate request aimed at the employees link carries the site filter into
          // EmployeeController, whose GetEmployee reads its query from that request.
          HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, employeeLink);
          EmployeeController controller = new EmployeeController(this.ConfigurationService, this.SecurityService, null) { RequestContext = this.RequestContext, Request = request };

          var result = controller.GetEmployee() as System.Web.Http.Results.OkNegotiatedContentResult<ResourceCollection>;

          // Embedding is skipped silently when the employee call returns anything other than a
          // successful resource collection, such as an error result.
          if (result != null)
          {
            model.AddEmbeddedResource("employees", result);
          }
        }
      }

      if (options.SelectExpand.RawExpand != null && options.SelectExpand.RawExpand.Contains("mediaservers"))
      {
        // Loads all media servers and filters by site in memory, giving each converted model its
        // own links.
        var mediaservers = new jaltaRen.Configuration.BusinessObjects.MediaServerCollection().Load().OfType<MediaServerBase>().ToList()
          .Where(item => item.SiteRefId == model.SiteRefId)
          .Select(item =>
          {
            var m = item.ToModel();
            MediaServerController.AddLinks(this.Request, m);
            return m;
          }) as IEnumerable<MediaServerModel>;

        model.AddEmbeddedResource("mediaservers", mediaservers.AsQueryable());
      }
    }

    /// <summary>
    /// Passing null rights skips the permission check, which GET by id relies on; edit and delete
    /// pass the right they need.
    /// </summary>
    private WorkLoad GetWorkLoadForRequest(string id, RuleParameters accessRights = null)
    {
      var entities = new WorkLoadCollection();

      if (!id.IsCleanInput())
      {
        Logger.Log(Level.Warning, "Potentially malicious input detected: {0}", id);
        // A rejected id is reported as not found, so a screened input never reveals whether a
        // match exists.
        throw new DeviceNotFoundException(id);
      }

      if (accessRights != null && !CheckAccess("uuid://OPERATION/devicechangemanagment", accessRights))
      {
        throw new UnauthorizedAccessException(Properties.Resources.InsufficientPermissions);
      }

      Guid guid;

      if (Guid.TryParse(id, out guid))
      {
        entities.Where(WorkLoad.Properties.ID, guid);
      }
      else
      {
        // Names are matched with a Like operator, so only the first match is used when several
        // workloads share a similar name.
        entities.Where(WorkLoad.Properties.Name, id, CriteriaOperator.Like);
      }

      var item = entities.Load().FirstOrDefault();

      if (item == null)
      {
        throw new DeviceNotFoundException(id);
      }

      // A workload from another site is reported as not found rather than forbidden, hiding its
      // existence from other tenants.
      if (IsMultiTenant && item.SiteRefId != ClientContext.AssociatedSite)
      {
        throw new DeviceNotFoundException(id);
      }

      return item;
    }
    #endregion

  }
}
