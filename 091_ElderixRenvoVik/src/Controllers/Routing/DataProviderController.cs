using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
namespace Elderix.RenvoVik.Controllers.Routing
{
    using Elderix.RenvoVik.Infrastructure;
    using Elderix.RenvoVik.Services;
    using NSwag.Annotations;
    using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using System.Threading.Tasks;
    using System;
    using System.Linq;
    using System.Web.Http;
    using System.Web.Http.Description;
    using System.Net.Http;
    using Elderix.RenvoVik.Models;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;

    /// <summary>
    /// This API is provided as a preview only
    /// The API methods and properties may change without notice
    /// Data providers provide access to external data sources from routing workflows
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/routing/dataproviders")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [OpenApiTag("DataProvider", Description = "Experimental<br />Data providers provide access to external data sources from routing workflows")]
    public class DataProviderController : BaseConfigApiController
    {
        /// <summary>
        ///     Initializes an instance of the DataProviderController class.
        /// </summary>
        /// <param name="configuration">
        ///     The configuration of the solution.
        /// </param>
        /// <param name="security">
        ///     The security of the solution.
        /// </param>
        /// <param name="entityCache">
        ///     The entity cache of the solution.
        /// </param>
        /// 
        public DataProviderController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
        }
        /// <summary>
        /// Retrieves the set of defined data providers
        /// </summary>
        /// <remarks><p class="description">This API method reads the collection of data providers in the cluster. </p>
        /// <p class="intro">\GET https://myserver:8888/api/v1/routing/dataproviders</p><p class="intro">
        /// This method also supports OData with some rules<ul>
        /// <li>Supported operators: or, and, eq, contains, startswith, year, month, day, hour</li>
        /// <li>Supported names/columns : id, name</li>
        /// <li>For pagination, OData supports '$skip' and '$top'</li>
        /// <li>For sorting, OData supports '$orderby' (like $orderby=id asc,name)</li>
        /// </ul></p><p class="intro">Example odata filters<ul>
        /// <li>$filter=name eq 'MyData'</li>
        /// <li>$filter=startswith(name,'My')</li>
        /// </ul></p>
        /// <hr /><div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div><div class="scope">developernetworkservices</div></div>
        /// </remarks>
        ///
        [Route("", Name = "GetDataProviders")]
        [ResponseType(typeof(ResourceCollection<DataProviderModel>))]
        public IHttpActionResult GetDataProviders()
        {
            // Every failure is mapped to an HTTP result here, so no exception leaves the action.
            // OData query errors become 400 and anything else becomes 500.
            try
            {
                // The caller is resolved once, outside the OData callback, so that every item
                // checked in the filter is checked against the same employee.
                var callingEmployee = this.GetCallingEmployee();
                // ODataMyCollection applies any $filter, $orderby, $skip and $top to the sequence
                // this callback returns, so the callback only has to narrow the set by access and
                // search.
                var collection = this.ODataMyCollection(odata =>
                {
                    // A null search means no search term was given, and then every provider the
                    // caller may see is kept.
                    var search = odata.SearchQuery();
                    // string.Format turns a null Name into an empty string, so the Contains call
                    // never runs on null. The match is a substring match that ignores case, so the
                    // search "data" finds a provider named "MyDataSource".
                    var devices = this.EntityCache.GetDevices<DatabaseProvider>(item => this.CheckDeviceAccess(callingEmployee, item) && (search == null || string.Format("{0}", item.Name).Contains(search.SearchClause, StringComparison.InvariantCultureIgnoreCase)));
                    // Select is lazy, so ToModel and AddLinks run for each item only when the
                    // collection is enumerated, and only for the items kept by the filter.
                    var models = devices.Select(item =>
                        {
                            var model = ModelExtensions.ToModel(item);
                            // Each model gets its own self link, built from the
                            // GetDataProviderById route and the model's Id.
                            AddLinks(this.Request, model);
                            return model;
                        });
                    return models;
                });
                // Both catch blocks log before they answer, so every failure reaches the log as
                // well as the caller.
                return this.Ok(collection);
            }
            catch(Microsoft.OData.ODataException exception)
            {
                // ODataException comes from a malformed or unsupported query. It is reported as
                // 400 with the parser's message, not as a server fault.
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return this.BadRequest(exception.Message);
            }
            catch (Exception exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        /// <summary>
        /// Creates a new data provider
        /// </summary>
        /// <remarks><p class="description">This API method is used to create a new data provider.</p>
        /// <p class="intro">\POST https://myserver:8888/api/v1/routing/dataproviders.<br />
        /// Example Body : <br />
        /// {<br />
        ///  "displayName": string,<br />
        ///  "active": true,<br />
        ///  "isEnabled": true,<br />
        ///  "requiresConfiguration": false,<br />
        /// 	"id": string,<br />
        ///  "name": string (required)<br />
        /// } <br />
        /// </p><p class="intro" >
        /// <strong>name</strong> is a required field in the data provider qshape.<br /><span class="description">It must contain characters in the set [a-z,A-Z,0-9]</span>
        /// <br />It must be string.Name for the data provider model.  This value must be unique otherwise you will receive a error.
        /// <pre style="width:auto">"name": "MyDataProvider"</pre></p>
        /// <p class="intro">
        /// <strong>id</strong> is a optional field in the requested body. Mutualy exclusive with: "name"<br />
        /// It must be of the format hh-hhhhhhhhhhhh (where h is a hex digit)<br />
        /// </p><p class="intro">
        /// <strong>isEnabled</strong> is a read-only field in the data provider model.
        /// <br />It must be boolean. Defines if the version of OIG is supported by the current API.
        /// </p>
        /// <p class="intro">
        /// <strong>requiresConfiguration</strong> is a read-only field in the data provider model.
        /// <br />It must be boolean. Defines if the data provider requires configuration.
        /// </p>
        /// </p><p class="intro" >
        /// <strong>_links</strong> is a read only executable link in the response.<br />
        /// It represents the URLs for this data provider that are recognized by the server.
        /// <pre style="width:auto">
        /// "_links": {
        ///     "self": { "href": "https://localhost:8887/api/v1/routing/dataproviders/29-4cc178dab27e", "type":"GET" }
        /// }</pre></p>
        /// <p class="intro">
        /// <strong>active</strong> is a read-only field in the output.
        /// <br />It must be boolean. Defines if the data provider is currently active.
        /// </p>
        /// <p class="intro">
        /// <strong>name</strong> is a read-only field in the request response.
        /// <br />It must be a string (length 64). This is the user-friendly name that is used as a secondary identifier.
        /// <pre width="auto">"name": "MyDataProvider"</pre>
        /// </p><p class="intro">
        /// <strong>displayName</strong> field in the request response.
        /// <br />It must be a string.This is the group's name formatted for the current system locale.
        /// <pre width="auto">"displayName": "My Data Provider"</pre>
        /// </p>
        /// <p class="description">Note that the response body and URI used for create will be the same as that of the get operation.</p>
        /// <p style="color:red"><strong>Note</strong> that names must be unique, and the values in the name or id fields must be unique</p>
        /// <hr /><div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div></div>
        /// </remarks>
        /// 
        [Route("", Name = "PostDataProviders")]
        [ResponseType(typeof(DataProviderModel))]
        public async Task<IHttpActionResult> PostDataProviders([FromBody]DataProviderModel value)
        {
            // The access check runs before the body is read, so a caller without create rights
            // gets 403 even when the body is null or invalid.
            try
            {
                // Creation is checked against this operation-level property, because no device
                // exists yet to check access against.
                string checkedPropertyName = "uuid://OPERATION/devicechangemanagment";
                if (!this.CheckAccess(checkedPropertyName, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() { Create = true }))
                {
                    return new Elderix.RenvoVik.Infrastructure.ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                }

                // Web API binds an unreadable or empty body to null, so this guard comes before
                // any use of value.
                if (value == null)
                {
                    return this.BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // This lookup uses the Id exactly, not the fuzzy match used by GetForRequest. When
                // value.Id is Guid.Empty, a stored provider would only be found if one had that
                // Id.
                var device = this.EntityCache.GetDevice<DatabaseProvider>(value.Id);
                if (device != null)
                {
                    // A duplicate Id is refused with 400 and a pointer to PUT, so POST never
                    // overwrites an existing provider.
                    return this.BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }

                // Guid.Empty means the caller supplied no id, so New() chooses one. Any other
                // value is kept as the new provider's Id.
                device = value.Id == default(Guid) ? DatabaseProvider.New() : DatabaseProvider.New(value.Id);
                // AddOrUpdate validates the item before saving. A ValidationException from it is
                // mapped to the validation-failed result below.
                var dataProviderModel = (await AddOrUpdate(value, device)).ToModel();
                // Embedded data from the request is copied onto the response as given. The saved
                // item does not carry it.
                dataProviderModel.Embedded = value.Embedded;
                AddLinks(this.Request, dataProviderModel);
                // The Location header points at the GET route for the Id the save returned, so it
                // is correct even when the server chose the Id.
                string uri = UrlRouteManager.GetUrl(this.Request, "GetDataProviderById", new { id = dataProviderModel.Id.ToString() });
                return this.Created(uri, dataProviderModel);
            }
            catch (Elderix.RenvoVik.Models.ValidationException exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return new ValidationFailedResult(this.Request, exception.Message);
            }
            catch (Exception exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        /// <summary>
        /// Retrieves the specified data provider
        /// </summary>
        /// <remarks><p class="description">This API method reads the data provider with the specified identifier.</p>
        /// <p class="intro">\GET https://myserver:8888/api/v1/routing/dataproviders/[UUID|FuzzyId]
        /// <br />Example request GET https://myserver:8888/api/v1/routing/dataproviders/29-e839b0c14f4c </p><hr />
        /// <div class="scopes">
        /// <span>Permission Scopes</span>
        /// <div class="scope">datamanagment</div>
        /// <div class="scope">developernetworkservices</div>
        /// </div>
        /// </remarks>
        ///
        [Route("{id}", Name = "GetDataProviderById")]
        [ResponseType(typeof(DataProviderModel))]
        public IHttpActionResult GetDataProviderById(string id)
        {
            // UnauthorizedAccessException, which GetForRequest throws on a failed access check,
            // maps to 401 and DeviceNotFoundException maps to 404.
            try
            {
                // With no access rights given, GetForRequest performs the default device access
                // check for reading.
                var datbaseProviderModel = this.GetForRequest(id).ToModel();
                AddLinks(this.Request, datbaseProviderModel);
                return this.Ok(datbaseProviderModel);
            }
            catch (UnauthorizedAccessException uae)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, uae);
                return this.Unauthorized();
            }
            catch (Elderix.RenvoVik.Infrastructure.DeviceNotFoundException dnfe)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, dnfe);
                return this.NotFound();
            }
            catch (Exception exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        /// <summary>
        /// Updates the specified data provider
        /// </summary>
        /// <remarks><p class="description">This API method replaces the data provider with the specified identifier.</p>
        /// <p class="intro">\PUT https://myserver:8888/api/v1/routing/dataproviders/[UUID|FuzzyId].<br/>
        /// Example Body :<br />
        /// {<br />
        ///  "displayName": string,<br />
        ///  "active": true,<br />
        ///  "isEnabled": true,<br />
        ///  "requiresConfiguration": false,<br />
        /// 	"id": string,<br />
        ///  "name": string (required)<br />
        /// } <br />
        /// </p><p class="intro" >
        /// <strong>name</strong> is a required field in the data provider qshape.<br /><span class="description">It must contain characters in the set [a-z,A-Z,0-9]</span>
        /// <br />It must be string.Name for the data provider model.  This value must be unique otherwise you will receive a error.
        /// <pre style="width:auto">"name": "MyDataProvider"</pre></p>
        /// <p class="intro">
        /// <strong>id</strong> is a optional field in the requested body. Mutualy exclusive with: "name"<br />
        /// It must be of the format hh-hhhhhhhhhhhh (where h is a hex digit)<br />
        /// </p><p class="intro">
        /// <strong>isEnabled</strong> is a read-only field in the data provider model.
        /// <br />It must be boolean. Defines if the version of OIG is supported by the current API.
        /// </p>
        /// <p class="intro">
        /// <strong>requiresConfiguration</strong> is a read-only field in the data provider model.
        /// <br />It must be boolean. Defines if the data provider requires configuration.
        /// </p>
        /// </p><p class="intro" >
        /// <strong>_links</strong> is a read only executable link in the response.<br />
        /// It represents the URLs for this data provider that are recognized by the server.
        /// <pre style="width:auto">
        /// "_links": {
        ///     "self": { "href": "https://localhost:8887/api/v1/routing/dataproviders/29-4cc178dab27e", "type":"GET" }
        /// }</pre></p>
        /// <p class="intro">
        /// <strong>active</strong> is a read-only field in the output.
        /// <br />It must be boolean. Defines if the data provider is currently active.
        /// </p>
        /// <p class="intro">
        /// <strong>name</strong> is a read-only field in the request response.
        /// <br />It must be a string (length 64). This is the user-friendly name that is used as a secondary identifier.
        /// <pre width="auto">"name": "MyDataProvider"</pre>
        /// </p><p class="intro">
        /// <strong>displayName</strong> field in the request response.
        /// <br />It must be a string.This is the group's name formatted for the current system locale.
        /// <pre width="auto">"displayName": "My Data Provider"</pre>
        /// </p>
        /// <p class="description">This API returns the updated resource.</p>
        /// <hr /><div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div></div>
        /// </remarks>
        /// 
        [Route("{id}", Name = "PutDataProviderById")]
        [ResponseType(typeof(DataProviderModel))]
        public async Task<IHttpActionResult> PutDataProviderById(string id, [FromBody]DataProviderModel value)
        {
            // This action answers 401, 404, validation failure or 500 in place of the updated
            // provider.
            try
            {
                // The lookup and the edit-rights check run before the body is examined, so an
                // unknown id gives 404 even when the body is null.
                var device = this.GetForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters(){ Edit = true});
                if (value == null)
                {
                    return this.BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Unlike POST, the response carries no _links and no Embedded data.
                var dataProviderModel = (await AddOrUpdate(value, device)).ToModel();
                return this.Ok(dataProviderModel);
            }
            catch (UnauthorizedAccessException uae)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, uae);
                return this.Unauthorized();
            }
            catch (Elderix.RenvoVik.Infrastructure.DeviceNotFoundException dnfe)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, dnfe);
                return this.NotFound();
            }
            catch (Elderix.RenvoVik.Models.ValidationException exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return new ValidationFailedResult(this.Request, exception.Message);
            }
            catch (Exception exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
        }

        
        /// <summary>
        /// Deletes the specified data provider
        /// </summary>
        /// <remarks><p class="description">This API method deletes the data provider with the specified identifier.
        /// <br />Users cannot delete "system"</p>
        /// <p class="intro">\DELETE https://myserver:8888/api/v1/routing/dataproviders/[UUID|FuzzyId].</p>
        /// <hr /><div class="scopes"><span>Permission Scopes</span><div class="scope">datamanagment</div></div>
        /// </remarks>
        /// 
        [Route("{id}", Name = "DeleteDataProviderById")]
        public async Task<IHttpActionResult> DeleteDataProviderById(string id)
        {
            // Each failure returns from its catch block. The 200 at the end is reached only when
            // the delete completed.
            try
            {
                // Delete rights are checked on the provider that was found. A missing provider
                // throws DeviceNotFoundException, which becomes 404.
                var dataProvider = this.GetForRequest(id, new jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters() {  Delete = true});
                // ValidationException from the configuration service, for example when a provider
                // may not be deleted, is reported as a validation failure and not as a server
                // error.
                await this.ConfigurationService.DeleteDataProvider(dataProvider);
            }
            catch (UnauthorizedAccessException uae)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, uae);
                return this.Unauthorized();
            }
            catch (Elderix.RenvoVik.Infrastructure.DeviceNotFoundException dnfe)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, dnfe);
                return this.NotFound();
            }
            catch (Elderix.RenvoVik.Models.ValidationException exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return new ValidationFailedResult(this.Request, exception.Message);
            }
            catch (Exception exception)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, exception);
                return this.InternalServerError(exception);
            }
            return this.Ok();
        }

        /// <summary>
        /// The self link uses the route name, so it follows any change to the route template.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, DataProviderModel model)
        {
            string url = UrlRouteManager.GetUrl(request, "GetDataProviderById", new { id = model.Id.ToString() });
            model.AddLink("self", url);
        }
        /// <summary>
        /// Only Name is copied from the request. Every other model field is ignored, and a null or
        /// empty Name keeps the current name. For example, PUT with "name": "" leaves the name
        /// unchanged and only validates and saves again.
        /// </summary>
        private async Task<DatabaseProvider> AddOrUpdate(DataProviderModel value, DatabaseProvider item)
        {
            if (!string.IsNullOrEmpty(value.Name))
                item.Name = value.Name;

            // Validation runs on the merged item before saving, so an invalid name never reaches
            // the configuration service.
            ModelExtensions.ValidateAndThrow(item);

            return await this.ConfigurationService.SaveDataProvider(item);
        }

        /// <summary>
        /// A null accessRights value asks CheckDeviceAccess for its default check, which read
        /// requests use.
        /// </summary>
        private DatabaseProvider GetForRequest(string id, jaltaRen.Configuration.EnterpriseServices.Client.Management.RuleParameters accessRights = null)
        {
            // The id may be a UUID or a fuzzy identifier. The first provider that matches is
            // returned.
            var device = this.EntityCache.GetDevice<DatabaseProvider>(item => item.IsFuzzyIdentifierMatch(id));
            if (device == null)
                throw new Elderix.RenvoVik.Infrastructure.DeviceNotFoundException(id);

            // This check runs only after the device is found, so a caller without rights can still
            // tell a missing id (404) from one it may not use.
            if (!this.CheckDeviceAccess(device, accessRights))
                throw new UnauthorizedAccessException(ErrorReason.Security.ToString());
            return device;
        }
    }
}
