/*
 * Serves the api/v1/employees routes: listing, reading, creating, updating and deleting employees,
 * uploading photos, setting presence state, and listing the agent groups, queues and extensions
 * tied to one employee. Each action whose route takes an {id} resolves the employee through
 * GetEmployeeForRequest, passing a RuleParameters for the right it needs, or null for reads. It
 * then works through ConfigurationService, mConfiguration or the entity cache. Each action logs
 * any exception and turns its type into a status: ArgumentException or ODataException gives 400,
 * InvalidOperationException 403, UnauthorizedAccessException 401, DeviceNotFoundException 404,
 * ValidationException a validation-failed result, and anything else 500.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.Application.Data;

namespace Elderix.RenvoVik.Controllers
{
    [AuthorizeAttribute]
    [RoutePrefix("api/v1/employees")]  // We want webapi attribute routing
    [OpenApiTag("Employee", Description = "Using the keyword \"me\" instead of an ID will return data in the context of the calling user. This API supports real-time data updates through the signalR hub \"employeeHub\".")]
    public partial class EmployeeController : BaseConfigApiController
    {
        /// <summary>
        /// Dependencies handed in by the constructor; all are readonly, so they are fixed for the
        /// life of the controller instance.
        /// </summary>
        private readonly IConfiguration mConfiguration;
        private readonly IStatistics mStatistics;
        private readonly IEmployeeControl mEmployeeControl;
        private readonly IConversationControl mConversationControl;
        private readonly IFileUploadService mFileUpload;
        private readonly IObservableEntityCache mEntityCache;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ISearchService mSearchService;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IProviderManager mProviderManager;
        private readonly IContactIndexController mContactIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// Fixed two-entry list, Company and Contact, built once for each controller instance.
        /// </summary>
        private readonly List<NodeTypes> mVoiceNodeTypes = new List<NodeTypes>() { NodeTypes.Company, NodeTypes.Contact };
        /// <summary>
        /// Readonly, so only the constructor sets it; it holds the enterprise's
        /// UseSiteBasedSecurity flag as read at construction.
        /// </summary>
        private readonly bool mIsMultiTenant;

        /// <summary>
        /// The security service is passed only to the base class and is not kept in a field here;
        /// entityCache goes both to the base, which exposes it as EntityCache, and to mEntityCache.
        /// </summary>
        public EmployeeController(IStatistics statistics, IConfiguration configuration,
            IConversationControl conversationControl, IEmployeeControl employeeControl, ISecurity security, IObservableEntityCache entityCache, IFileUploadService fileUpload,
            IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController,
            ISearchService searchService,
            ICaseIndexController caseIndexController, IProviderManager providerManager, IContactIndexController contactIndexController, ISearch search)
            : base(configuration, security, entityCache)
        {
            this.mConfiguration = configuration;
            this.mStatistics = statistics;
            this.mEmployeeControl = employeeControl;
            this.mConversationControl = conversationControl;
            this.mFileUpload = fileUpload;
            this.mEntityCache = entityCache;
            this.mMessageIndexController = messageIndexController;
            this.mVoiceIndexController = voiceIndexController;
            this.mSearchService = searchService;
            this.mCaseIndexController = caseIndexController;
            this.mProviderManager = providerManager;
            this.mContactIndexController = contactIndexController;
            this.mSearch = search;
            try
            {
                // Reads the enterprise's site-based security flag once per controller instance. If
                // the enterprise lookup throws, the error is logged and rethrown, so no controller
                // is built with site filtering wrongly turned off.
                this.mIsMultiTenant = this.EntityCache.GetDevice<Enterprise>((Predicate<Enterprise>)null).UseSiteBasedSecurity;
            }
            catch (Exception x)
            {
                // Logged with the controller as the source, then rethrown with a bare throw so the
                // original stack trace is kept and construction fails.
                Logger.Log(this, x);
                throw;
            }   
            
        }

        /// <summary>
        /// Gets employees for the current control context
        /// </summary>
        /// <returns>ResourceCollection{Elderix.RenvoVik.Models.EmployeeModel}</returns>
        [Route("", Name = "GetEmployee")]
        [ResponseType(typeof(ResourceCollection<EmployeeModel>))]
        public IHttpActionResult GetEmployee()
        {
            // Builds the list from the entity cache rather than a database query, so filtering and
            // searching happen in memory over every cached employee.
            try
            {
                // Only assigned inside the callback given to ODataMyCollection, so the
                // SelectExpand check below relies on that callback having run.
                ODataQueryOptions queryOptions = null;
                // The caller is looked up once, outside the filter, so every cached employee is
                // checked against the same calling employee.
                var employee = this.GetCallingEmployee();
                var results = ODataMyCollection<EmployeeModel>(odata =>
                {
                    queryOptions = odata;
                    // A null result is treated as "no $search", which lets every employee the
                    // caller may access through.
                    var searchOptions = odata.SearchQuery();
                    // An employee matches when the caller passes CheckDeviceAccess and the search
                    // clause, with each "+" turned into a space, occurs case-insensitively in
                    // "FirstName LastName Reporting EmailAddress" joined by single spaces. For
                    // example, "jane+doe" becomes "jane doe" and matches "Jane Doe Sales jd@x" but
                    // not "Doe Jane ...". Because the fields are joined in that order, one clause
                    // can span adjacent fields.
                    return EntityCache.GetDevices<Employee>(item =>
                        this.CheckDeviceAccess(employee, item, null) && (searchOptions == null || (string.Format("{0} {1} {2} {3}", item.FirstName, item.LastName, item.Reporting, item.EmailAddress)).Contains(searchOptions.SearchClause.Replace("+", " "), StringComparison.InvariantCultureIgnoreCase)))
                        .Select(item =>
                        {
                            // Each match is turned into a model and given its links before it is
                            // handed back to the OData collection.
                            var model = ToModel(item);
                            AddLinks(Request, model);
                            return model;
                        });
                });
                // Expansion work runs only when the request carries $select or $expand.
                if (queryOptions.SelectExpand != null)
                {
                    // Expand names the caller may ask for; any other name goes to
                    // ValidateExpandOptions, together with the limit 2.
                    string[] allowedExpands = new string[] { "busyreasoncodes", "accountcodes", "agents", "conversations", "agentgroups", "queues", "agentgrouppresence" };
                    // An ODataException raised here reaches the first catch and becomes a 400 with
                    // the exception's message.
                    queryOptions.ValidateExpandOptions(allowedExpands, 2);
                    // The items are copied to a list so ExpandLinks can change each model in
                    // place; the expanded list is then attached under "items".
                    var items = results.GetItems<EmployeeModel>().ToList();
                    items.ForEach(item => this.ExpandLinks(queryOptions, item)); //issues#102878- add a function to determine wether expand the related resource or not.
                    results.AddEmbeddedResource("items", items);
                }
                return this.Ok(results);
            }
            catch (Microsoft.OData.ODataException x)
            {
                // Malformed or disallowed OData options give a 400 carrying the OData message.
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Creates a new employee with the specified attributes.
        /// </summary>
        /// <remarks>
        /// This API is deprecated. Use POST /api/v2/employees.
        /// </remarks>
        /// <param name="values">Employee model that contains the required and optional properties.</param>
        /// <returns>The new employee.</returns>
        [Route("", Name = "PostEmployee")]
        [ResponseType(typeof(EmployeeModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostEmployee([FromBody] System.Collections.Generic.IEnumerable<EmployeeUpdateModel> values)
        {
            // Takes an array of employees and creates each one in order, returning the models of
            // all created employees.
            try
            {
                // A missing body or one that is not an array throws here; the ArgumentException
                // catch below turns it into a 400 with this text.
                if (values == null)
                {
                    throw new System.ArgumentException("Body did not include an array");
                }

                // The create right is checked once, before any entry is handled; without it the
                // reply is 403 with the Security reason.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(this.Request, (ErrorReason.Security).ToString());
                }

                List<EmployeeModel> results = new List<EmployeeModel>();
                // Entries are handled one after another, each awaited before the next starts. An
                // empty array skips the loop and returns an empty array.
                foreach (var value in values)
                {
                    // A duplicate ID stops the loop with a 400. Entries before it have already
                    // gone through AddOrUpdateEmployee and EnableEmployeeForMediaTypes, and their
                    // models are not returned.
                    var existingEmployee = EntityCache.GetDevice<Employee>(value.Id);
                    if (existingEmployee != null)
                    {
                        return this.BadRequest(string.Format("An employee with ID {0} already exists", value.Id));
                    }
                    Employee match;
                    // A supplied ID is kept for the new employee; Guid.Empty means Employee.New()
                    // chooses the key.
                    if (value.Id != Guid.Empty)
                    {
                        match = Employee.New(value.Id);
                    }
                    else
                    {
                        match = Employee.New();
                    }
                    // Order matters: the employee is first added through AddOrUpdateEmployee, and
                    // media-type enablement then works on the employee that call returned.
                    var employee = await this.AddOrUpdateEmployee(value, match);
                    employee = await this.EnableEmployeeForMediaTypes(value, employee);
                    var location = UrlRouteManager.GetUrl(this.Request, "GetEmployeeById", new { id = employee.ID.ToString() });
                    var model = this.ToModel(employee);
                    AddLinks(this.Request, model);
                    results.Add(model);
                }
                // Models come back in the same order as the request entries.
                return Ok(results.ToArray());
            }
            catch (System.ArgumentException x)
            {
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (ValidationException x)
            {
                Logger.Log(this, x);
                // Failed business-rule validation gets its own result type rather than a plain
                // 400.
                return new ValidationFailedResult(this.Request, x.Message);
            }
            catch (UniqueConstraintException x)
            {
                Logger.Log(this, x);
                // A unique-constraint clash, such as a value another employee already holds, is
                // reported as a 400 with the store's message.
                return this.BadRequest(x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Updates the availability state for all the devices with the specified attributes asynchronously.
        /// </summary>
        /// <remarks>This API is deprecated. The equivalent is available via the API v2. </remarks>
        /// <param name="values">The employee model that contains the required and optional properties.</param>
        /// <returns>A void task.</returns>
        [Route("state", Name = "PutEmployeeState")]
        public async Task<IHttpActionResult> PutEmployeeState([FromBody] System.Collections.Generic.IEnumerable<PresenceStateUpdateModel> values)
        {
            // Each entry is applied through PutEmployeeStateById, keyed by its DeviceId.
            try
            {
                // All updates start together; awaiting WhenAll rethrows the first exception among
                // the failed tasks, which picks the status below. Other updates may already have
                // taken effect. A null body makes Select throw ArgumentNullException, an
                // ArgumentException, so it yields 400.
                await Task.WhenAll(values.Select(item => this.PutEmployeeStateById(item.DeviceId, item)));
            }
            catch (TimeoutException x)
            {
                Logger.Log(this, x);
                // A timeout in any update answers the whole batch with a request-timeout status.
                return this.RequestTimeout(x.Message);
            }
            catch (ArgumentException x)
            {
                Logger.Log(this, x);
                // Unlike the other actions, this 400 carries no message.
                return this.BadRequest();
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (System.Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
            // Reached only when every update finished without throwing.
            return Ok();
        }

        /// <summary>
        /// Gets the employee based on the specified ID.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <returns>The employee based on the specified ID.</returns>
        [Route("{id}", Name = "GetEmployeeById")]
        [ResponseType(typeof(EmployeeModel))]
        public IHttpActionResult GetEmployeeById(string id)
        {
            // Returns one employee, with links and any requested expansions; "me" is accepted as
            // the id, per the API tag.
            try
            {
                // No RuleParameters is passed, unlike the update and delete actions, which ask for
                // Edit or Delete rights.
                var employee = this.GetEmployeeForRequest(id, null);
                var model = this.ToModel(employee);
                AddLinks(this.Request, model);
                // The OData options are read from the request itself, because this route does not
                // go through ODataMyCollection.
                var ODataQueryOptions = BaseApiController.GetODataQueryOptions<EmployeeModel>(this.Request);
                // Unlike the list action, null is passed instead of a list of allowed expand
                // names.
                ODataQueryOptions.ValidateExpandOptions(null, 2);
                // Expansion changes the single model in place before it is returned.
                ExpandLinks(ODataQueryOptions, model); //issues#102878- add a function to determine wether expand the related resource or not.
                return this.Ok(model);
            }
            catch (Microsoft.OData.ODataException x)
            {
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                // An InvalidOperationException from the lookup or access check is answered as 403
                // with its message.
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Updates the employee with the specified ID with the values provided.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <param name="value">Employee model that contains the required and optional properties.</param>
        /// <returns>The updated employee.</returns>
        [Route("{id}", Name = "PutEmployeeById")]
        [ResponseType(typeof(EmployeeModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutEmployeeById(string id, [FromBody]EmployeeUpdateModel value)
        {
            try
            {
                // The Edit right is required; the employee is resolved before any change is made.
                var employeeMatch = this.GetEmployeeForRequest(id, new RuleParameters { Edit = true });
                // The existing employee is updated through the same AddOrUpdateEmployee used for
                // creation.
                var employee = await this.AddOrUpdateEmployee(value, employeeMatch);

                // Unlike creation, no media-type enablement follows and the returned model gets no
                // links.
                EmployeeModel model = ToModel(employee);
                return Ok(model);
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (ValidationException x)
            {
                Logger.Log(this, x);
                return new ValidationFailedResult(this.Request, x.Message);
            }
            catch (UniqueConstraintException x)
            {
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Updates the photo for the employee with the specified ID.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <param name="value">Model that contains the file data, the file extension, and original relative URL of the file to be stored.</param>
        /// <returns>File name of the newly uploaded photo.</returns>
        [Route("{id}/photo", Name = "PostEmployeePhotoById")]
        public async Task<IHttpActionResult> PostEmployeePhotoById(string id, [FromBody]FileUploadModel value)
        {
            // Replaces or clears an employee's photo, saves the employee, and then removes the old
            // file if it is no longer used.
            try
            {
                var match = this.GetEmployeeForRequest(id, new RuleParameters { Edit = true });
                // The old photo file is removed only after the new one has been saved, so a failed
                // decoding, validation or save keeps the file the stored PhotoUrl points at.
                var oldFileName = Path.GetFileName(match.PhotoUrl);

                // The literal "clear" in place of image data empties PhotoUrl instead of saving a
                // file. Path.GetFileName("") is "", so an old "abc.png" then differs from the new
                // name and is removed after the save.
                if (value.Base64String == "clear")
                {
                    match.PhotoUrl = "";
                }
                else
                {
                    // Files are keyed by the employee ID in "N" format, which is 32 hex digits
                    // with no hyphens, matching the key passed to RemoveOldFile below.
                    match.PhotoUrl = mFileUpload.DecodedAndSaveFile(match.ID.ToString("N"), value.Base64String, value.Config);
                }

                // Validation runs before saving, so a rejected PhotoUrl never reaches the store. A
                // newly saved file is still on disk at that point.
                match.Validate();
                if (!match.IsValid)
                {
                    // Broken rules are joined as "Property : Description" with " ," between them,
                    // for example "PhotoUrl : too long ,Name : required".
                    throw new ValidationException(string.Join(" ,", match.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray()));
                }

                await this.ConfigurationService.SaveEmployee(match);
                // When the new file has the same name as the old one, the file is not removed,
                // since the saved PhotoUrl now points at it.
                if (oldFileName != Path.GetFileName(match.PhotoUrl))
                {
                    mFileUpload.RemoveOldFile(match.ID.ToString("N"), oldFileName);
                }
                // Returns the whole stored PhotoUrl, not only the file name, under the key
                // newfilename.
                return this.Ok(new { newfilename = match.PhotoUrl });
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (ValidationException x)
            {
                Logger.Log(this, x);
                return new ValidationFailedResult(this.Request, x.Message);
            }
            catch (UniqueConstraintException x)
            {
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Deletes the employee with the specified ID.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <returns>Boolean that represents the status of the request.</returns>
        [Route("{id}", Name = "DeleteEmployeeById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteEmployeeById(string id)
        {
            // Deletes one employee after refusing self-deletion and checking the Delete right.
            try
            {
                // Runs before the lookup, so a caller is refused with 400 whenever
                // HelloIsItMeYourLookingFor returns true for the id, even with the Delete right.
                if (this.HelloIsItMeYourLookingFor(id))
                {
                    return this.BadRequest("You cannot delete yourself");
                }
                // The Delete right is checked as part of resolving the employee, so a missing
                // employee or missing right fails before anything is removed.
                var match = this.GetEmployeeForRequest(id, new RuleParameters { Delete = true });

                // Removal goes through ConfigurationService; the reply is an empty 200.
                await this.ConfigurationService.DeleteEmployee(match);
                return Ok();
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Gets the agent groups that the employee with the specified ID is associated with.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <returns>A list of agent groups that the employee with the specified ID is associated.</returns>
        [Route("{id}/agentgroups", Name = "GetAgentGroupsByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<AgentGroupModel>))]
        public IHttpActionResult GetAgentGroupsByEmployeeId(string id)
        {
            // Declared outside the try so the callback below can capture the resolved employee.
            Employee match;
            try
            {
                match = this.GetEmployeeForRequest(id, null);
                // The callback ignores its OData argument and returns every agent group for the
                // employee; ODataMyCollection receives that sequence.
                var agentGroups = this.ODataMyCollection<AgentGroupModel>(odata =>
                {
                    // Keyed by the resolved employee's ID, so "me" and explicit IDs reach the same
                    // query.
                    return this.mConfiguration.GetAgentGroupsForEmployee(match.ID);
                });
                return this.Ok(agentGroups);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (Microsoft.OData.ODataException x)
            {
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Gets the queues that the employee with the specified ID is associated with.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <returns>A list of queues that the employee with the specified ID is associated.</returns>
        [Route("{id}/queues", Name = "GetQueuesByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<QueueModel>))]
        public IHttpActionResult GetQueuesByEmployeeId(string id)
        {
            // Same flow as the agent-group action: resolve the employee with no RuleParameters,
            // then hand its queues to ODataMyCollection.
            Employee match;
            try
            {
                match = this.GetEmployeeForRequest(id, null);
                var queues = this.ODataMyCollection<QueueModel>(odata =>
                {
                    // Queue models come straight from mConfiguration, so no ToModel or AddLinks
                    // step runs here.
                    return this.mConfiguration.GetQueueModelsForEmployee(match.ID);
                });
                return this.Ok(queues);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (Microsoft.OData.ODataException x)
            {
                // Bad OData options in the query string give a 400 with the OData message, as in
                // the other list actions.
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }

        /// <summary>
        /// Gets the extensions that the employee with the specified ID is associated with.
        /// </summary>
        /// <param name="id">Key of the employee.</param>
        /// <returns>A list of extensions that the employee with the specified ID is associated.</returns>
        [Route("{id}/extensions", Name = "GetExtensionsByEmployeeId")]
        [ResponseType(typeof(ResourceCollection<ExtensionModel>))]
        public IHttpActionResult GetExtensionsByEmployeeId(string id)
        {
            // Same flow as the queue action, returning the extensions linked to the resolved
            // employee.
            Employee match;
            try
            {
                match = this.GetEmployeeForRequest(id, null);
                var extensions = this.ODataMyCollection<ExtensionModel>(odata =>
                {
                    // The employee's ID, not the raw route value, keys the lookup, so "me" has
                    // already been resolved to the caller.
                    return this.mConfiguration.GetExtensionsForEmployee(match.ID);
                });
                return this.Ok(extensions);
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(this, x);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException x)
            {
                Logger.Log(this, x);
                return this.NotFound();
            }
            catch (Microsoft.OData.ODataException x)
            {
                Logger.Log(this, x);
                return this.BadRequest(x.Message);
            }
            catch (InvalidOperationException x)
            {
                Logger.Log(this, x);
                // As in the other actions, an InvalidOperationException becomes a 403 that carries
                // the exception's message.
                return new ForbiddenResult(this.Request, x.Message);
            }
            catch (Exception x)
            {
                Logger.Log(this, x);
                return this.InternalServerError(x);
            }
        }
    }
}
