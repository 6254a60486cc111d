/*
 * Serves the employee REST endpoints under api/v1/employees: listing, creating, reading, updating
 * and deleting employees, replacing an employee's photo, and assigning or removing overtime. Each
 * action calls CheckAccess with CM_OPERATION, adding a Create, Edit or Delete flag for writes. It
 * loads Employee business objects, persists them through ConfigurationService, and maps them to
 * EmployeeModel with links. Exceptions are translated into HTTP results by type. The constructor
 * keeps the file upload service for photo handling and reads the enterprise's site-based security
 * flag into mIsMultiTenant. Creating several employees is not transactional: a uniqueness failure
 * deletes only the employee being created at that moment.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Csla;
using Csla.Core;
using Microsoft.OData;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.ModelBinding;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;

namespace Elderix.DralelioConfig.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/employees")]
    [OpenApiTag("Employee", Description = "Using the keyword \"me\" instead of an ID will return data in the context of the calling user.")]
    public partial class EmployeeController : BaseConfigApiController
    {
        private readonly IConfiguration mConfiguration;
        private readonly IFileUploadService mFileUpload;
        /// <summary>
        /// Set once in the constructor from the enterprise's UseSiteBasedSecurity; it stays false
        /// when loading the enterprise throws.
        /// </summary>
        private readonly bool mIsMultiTenant;
        private const string cEmail = "Email";
        private const string cChat = "Chat";
        private const string cSms = "SMS";
        private const string cOpenMedia = "OpenMedia";
        /// <summary>
        /// Node types grouped as voice, kept separate from the string media names above.
        /// </summary>
        private readonly List<NodeTypes> mVoiceNodeTypes = new List<NodeTypes> { NodeTypes.CCNode, NodeTypes.CCNodeVM };
        public EmployeeController(IConfiguration configuration, ISecurity security, IFileUploadService fileUpload) : base(configuration, security)
        {
            mConfiguration = configuration;
            mFileUpload = fileUpload;
            // A failure to read the enterprise is logged and swallowed, so the controller can
            // still be constructed and mIsMultiTenant keeps its default of false.
            try
            {
                var enterprise = Enterprise.Get();
                mIsMultiTenant = enterprise.UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Returns the full employee list. An ODataException raised while building it becomes 400,
        /// and anything else becomes 500.
        /// </summary>
        [Route("", Name = "GetEmployee")]
        [ResponseType(typeof(ResourceCollection<EmployeeModel>))]
        public IHttpActionResult GetEmployee()
        {
            try
            {
                var result = GetAllEmployees();
                if (!CheckAccess(RuleParameters.CM_OPERATION))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                return Ok(result);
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
        /// Creates one employee per element of the body array and returns the saved models in the
        /// same order. A duplicate ID returns 400 mid-loop, and employees saved earlier in the same
        /// request stay saved.
        /// </summary>
        [Route("", Name = "PostEmployee")]
        [ResponseType(typeof(EmployeeModel))]
        public async Task<IHttpActionResult> PostEmployee([FromBody] IEnumerable<EmployeeUpdateModel> values)
        {
            // Tracks the ID of the employee currently being created, so the uniqueness handler
            // below knows which record to remove.
            Guid currentID = Guid.Empty;
            System.Runtime.ExceptionServices.ExceptionDispatchInfo capturedException;

            try
            {
                // A missing body is turned into an ArgumentException, which the handler below maps
                // to 400 with this message.
                if (values == null)
                {
                    throw new ArgumentException("Body did not include an array");
                }
                if (!CheckAccess(RuleParameters.CM_OPERATION, new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                var results = new List<EmployeeModel>();
                foreach (var employeeModel in values)
                {
                    Employee employee = Employee.GetByID(employeeModel.Id);
                    if (employee != null)
                    {
                        return BadRequest($"An employee with ID {employeeModel.Id} already exists");
                    }

                    // A caller-supplied non-empty ID is kept as the new employee's key; an empty
                    // ID lets Employee.New() assign one.
                    employee = employeeModel.Id != Guid.Empty ? Employee.New(employeeModel.Id) : Employee.New();
                    currentID = employee.ID;
                    // POST passes EnableEmployeeForMediaTypes into AddOrUpdateEmployee. PUT
                    // instead calls UpsertEmployeeForMediaTypes before saving.
                    Employee savedEmployee = await AddOrUpdateEmployee(employeeModel, employee, EnableEmployeeForMediaTypes);

                    var url = UrlRouteManager.GetUrl(Request, "GetEmployeeById", new { id = savedEmployee.ID.ToString() });

                    var model = ToModel(savedEmployee);
                    AddLinks(Request, model);
                    // Expand options are read from the request's OData query and validated before
                    // ExpandLinks fills the requested links on the model.
                    var queryOptions = GetODataQueryOptions<EmployeeModel>(Request);
                    queryOptions.ValidateExpandOptions();
                    ExpandLinks(queryOptions, model);
                    results.Add(model);
                }

                return Ok(results.ToArray());
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);

                // When broken rules are present, the 400 body is the list of their
                // ErrorMessageCode values rather than the exception itself.
                if (ex.BrokenRules != null)
                {
                    return Content(HttpStatusCode.BadRequest, ex.BrokenRules.Select(a => a.ErrorMessageCode));
                }

                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
            {
                capturedException = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex);
                // .NET is not going to let us call an Async method inside the catch, so we have to jump through hoops.                
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

            // Control reaches this point only from the UniqueConstraintException handler, because
            // every other path inside the try returns.
            if (capturedException != null)
            {
                // Removes only the employee whose save failed. For a three-element body failing on
                // the second, the first remains and the second is deleted. The delete action's own
                // result is not inspected.
                if (currentID != Guid.Empty)
                {
                    await DeleteEmployeeById(currentID.ToString());
                }
                Logger.Log(this, capturedException.SourceException);
                return BadRequest(capturedException.SourceException.Message);
            }

            return InternalServerError(new Exception("Something went wrong"));
        }

        /// <summary>
        /// The route id is passed to GetEmployeeForRequest unparsed, so non-GUID values such as the
        /// "me" keyword reach the lookup.
        /// </summary>
        [Route("{id}", Name = "GetEmployeeById")]
        [ResponseType(typeof(EmployeeModel))]
        public IHttpActionResult GetEmployeeById(string id)
        {
            try
            {
                Employee employee = GetEmployeeForRequest(id);

                if (!CheckAccess(RuleParameters.CM_OPERATION))
                {
                    Logger.Log(this, Level.ERROR, "GetEmployeeById - Device access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                var model = ToModel(employee);
                AddLinks(Request, model);
                var queryOptions = GetODataQueryOptions<EmployeeModel>(Request);
                queryOptions.ValidateExpandOptions();
                ExpandLinks(queryOptions, model);


                return Ok(model);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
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

        /// <summary>
        /// Updates a single employee. Only the first element of the body array is used, and any
        /// further elements are ignored.
        /// </summary>
        [Route("{id}", Name = "PutEmployeeById")]
        [ResponseType(typeof(EmployeeModel))]
        public async Task<IHttpActionResult> PutEmployeeById(string id, [FromBody] IEnumerable<EmployeeUpdateModel> value)
        {
            try
            {
                if (value == null)
                {
                    throw new ArgumentException("Body did not include an array");
                }

                var newOrModifiedItem = value.FirstOrDefault();
                if (newOrModifiedItem == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                Guid newGuid;
                // The body ID goes through its string form; if that does not parse, the request is
                // rejected with 400 before any lookup.
                if (!Guid.TryParse(newOrModifiedItem.Id.ToString(), out newGuid))
                {
                    return BadRequest("Could not configure the requested employee id");
                }

                // When the body carries an empty ID the route ID is used instead. If the route ID
                // does not parse either, TryParse leaves newGuid as Guid.Empty and the route ID
                // itself (such as the "me" keyword) is passed to the lookup.
                if (newOrModifiedItem.Id == Guid.Empty)
                {
                    Logger.Log(this, Level.DEBUG, "newOrModifiedItem.Id is Empty [{0}], using id [{1}]", newOrModifiedItem.Id, id);
                    Guid.TryParse(id, out newGuid);
                }

                // A non-empty body ID takes precedence over the route. Body ID A with route "me"
                // loads A; an empty body ID with route B loads B.
                var employee = GetEmployeeForRequest(newGuid == Guid.Empty ? id : newGuid.ToString());

                if (!CheckAccess(RuleParameters.CM_OPERATION, new RuleParameters { Edit = true }))
                {
                    Logger.Log(this, Level.ERROR, "PutEmployeeById - access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                var results = new List<EmployeeModel>();

                // The media-type upsert runs before the main save, and the employee it returns is
                // the one handed to AddOrUpdateEmployee.
                var upsertedEmployee = await UpsertEmployeeForMediaTypes(newOrModifiedItem, employee);

                var savedEmployee = await AddOrUpdateEmployee(newOrModifiedItem, upsertedEmployee);

                var url = UrlRouteManager.GetUrl(Request, "GetEmployeeById", new { id = savedEmployee.ID.ToString() });

                var model = ToModel(savedEmployee);
                AddLinks(Request, model);

                results.Add(model);

                // The response is a one-element list. Unlike GET and POST, no expand options are
                // applied here.
                return Ok(results);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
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
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                if (ex.BrokenRules != null)
                {
                    return Content(HttpStatusCode.BadRequest, ex.BrokenRules.Select(a => a.ErrorMessageCode));
                }

                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Replaces or clears the employee's photo and returns the resulting URL as imageUrl.
        /// </summary>
        [Route("{id}/photo", Name = "PostEmployeePhotoById")]
        public async Task<IHttpActionResult> PostEmployeePhotoById(string id, [FromBody] FileUploadModel value)
        {
            try
            {
                Employee employee = GetEmployeeForRequest(id);

                if (!CheckAccess(RuleParameters.CM_OPERATION, new RuleParameters { Create = true }))
                {
                    Logger.Log(this, Level.ERROR, "PostEmployeePhotoById - Access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // The previous photo is removed only after the new one has been saved, so a failed
                // upload or validation keeps the employee's old file on disk.
                var oldFileName = Path.GetFileName(employee.PhotoUrl);

                // The literal body value "clear" empties PhotoUrl instead of decoding an upload.
                if (value.Base64String == "clear")
                {
                    employee.PhotoUrl = "";
                }
                else
                {
                    // Files are stored under the employee ID in "N" format, which is 32 hex digits
                    // without hyphens. The returned URL becomes the new PhotoUrl.
                    employee.PhotoUrl = mFileUpload.DecodedAndSaveFile(employee.ID.ToString("N"), value.Base64String, value.Config);
                }
                // A broken rule throws ValidationException, which the handler below turns into 400
                // with the exception as the body; nothing is saved in that case.
                employee.Validate();
                if (!employee.IsValid)
                {
                    var error = string.Join(" ,", employee.BrokenRulesCollection.Select(r => r.Property + " : " + r.Description).ToArray());
                    throw new ValidationException(employee.BrokenRulesCollection);
                }
                await ConfigurationService.SaveEntity(employee);
                // The old file is removed only when the name changed. Replacing "a.png" with
                // "b.png", or clearing it to "", removes "a.png"; a save that keeps the name
                // "a.png" leaves it, so the file just written is not deleted.
                if (oldFileName != Path.GetFileName(employee.PhotoUrl))
                {
                    mFileUpload.RemoveOldFile(employee.ID.ToString("N"), oldFileName);
                }

                return Ok(new { imageUrl = employee.PhotoUrl });
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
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
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Deletes an employee and responds with the remaining employee list rather than the
        /// deleted item.
        /// </summary>
        [Route("{id}", Name = "DeleteEmployeeById")]
        public async Task<IHttpActionResult> DeleteEmployeeById(string id)
        {
            try
            {
                Guid employeeGuid;
                // The id must be a GUID, so the "me" keyword accepted by the lookup is rejected
                // here with 400.
                if (!Guid.TryParse(id, out employeeGuid))
                {
                    return BadRequest("Could not configure the requested employee id");
                }

                // Checked before the lookup and access check, so a request that
                // HelloIsItMeYourLookingFor matches gets 400 without loading the employee.
                if (HelloIsItMeYourLookingFor(id))
                {
                    return BadRequest("You cannot delete yourself");
                }

                Employee employee = GetEmployeeForRequest(id);

                if (!CheckAccess(RuleParameters.CM_OPERATION, new RuleParameters { Delete = true }))
                {
                    Logger.Log(this, Level.ERROR, "DeleteEmployeeById - Access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // Each agent assigned to the employee has IsActive and IsRealTime cleared on the
                // loaded objects before the employee is deleted.
                foreach (Agent agent in employee.LoadAssignedAgents())
                {
                    agent.IsActive = false;
                    agent.IsRealTime = false;
                }

                await ConfigurationService.DeleteEntity<EmployeeCollection, Employee>(employee);
                return Ok(GetAllEmployees());

            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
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

        /// <summary>
        /// Lists the overtime entries assigned to one employee. The access check runs before the
        /// employee is loaded.
        /// </summary>
        [Route("{id}/overtime", Name = "GetOvertimeByEmployee")]
        [ResponseType(typeof(ResourceCollection<OvertimeModel>))]
        public IHttpActionResult GetOvertimeByEmployee(string id)
        {
            try
            {
                if (!CheckAccess(RuleParameters.CM_OPERATION))
                {
                    Logger.Log(this, Level.ERROR, "GetOvertimeByEmployee - Access check failed - Employee ID: [{0}]", id);
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                // new Guid throws FormatException for a non-GUID id such as "me", and the general
                // handler returns 500 for it.
                Employee employee = Employee.GetByID(new Guid(id));

                // The lambda maps each assigned overtime entry to its model, and ODataMyCollection
                // builds the response from that list.
                var result = ODataMyCollection(odata =>
                {
                    var dataOut = employee.AssignedOvertime.ToArray().Select(item => item.ToModel()).ToList();
                    return dataOut;
                });

                return Ok(result);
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
        /// Assigns existing overtime entries, listed by ID in the body's Members, to the employee,
        /// and returns their models.
        /// </summary>
        [Route("{id}/overtime", Name = "PostEmployeeOverTime")]
        [ResponseType(typeof(OvertimeModel))]
        public async Task<IHttpActionResult> PostEmployeeOverTime(string id, [FromBody] MemberUpdateModel values)
        {
            try
            {
                if (values == null)
                {
                    throw new ArgumentException("Body did not include an array");
                }
                if (!CheckAccess(RuleParameters.CM_OPERATION, new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));

                // Both the employee's IsScheduled flag and the server's Workforce Scheduling
                // license are required. Either one missing returns 403 before anything changes.
                if (!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                List<Guid> ids = values.Members.ToList();
                var results = new List<OvertimeModel>();

                // Assignments are made only in memory until the save below. An unknown ID returns
                // 400 mid-loop before any save, so no entry from this request is persisted.
                foreach (Guid otID in ids)
                {
                    Overtime overtime = Overtime.GetByID(otID);
                    if (overtime == null)
                    {
                        return BadRequest($"Overtime with ID {otID} does not exists!");
                    }

                    employee.AssignedOvertime.Add(overtime);
                    // In CSLA, MarkAsChild makes the entry save through its parent employee and
                    // MarkDirty flags it for update. FireOvertimeChanged is raised once for each
                    // entry added.
                    overtime.MarkAsChild();
                    overtime.MarkDirty();
                    employee.FireOvertimeChanged();

                    var model = overtime.ToModel();
                    var url = UrlRouteManager.GetUrl(Request, "GetOvertimeByID", new { id = model.Id.ToString() });
                    // Each result carries an "overtime" link built from the GetOvertimeByID route
                    // for that entry's ID.
                    model.AddLink("overtime", url, false);
                    results.Add(model);
                }

                // One save of the employee persists all assignments gathered in the loop.
                await ConfigurationService.SaveEntity(employee);

                return Ok(results.ToArray());
            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
        /// Removes one overtime assignment from the employee. It uses the same access and licensing
        /// gates as assignment, with Delete in place of Create.
        /// </summary>
        [Route("{id}/overtime/{otID}", Name = "DeleteEmployeeOverTime")]
        public async Task<IHttpActionResult> DeleteEmployeeOverTime(string id, string otID)
        {
            try
            {
                if (!CheckAccess(RuleParameters.CM_OPERATION, new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                Employee employee = Employee.GetByID(new Guid(id));

                if (!employee.IsScheduled || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                {
                    return new ForbiddenResult(Request, "Employee and server must be licensed for Workforce Scheduling!");
                }

                Overtime ot = Overtime.GetByID(new Guid(otID));
                // Remove reports whether the entry was in the employee's collection. That flag,
                // not the save, decides between 200 and 404.
                bool success = employee.AssignedOvertime.Remove(ot);

                // The employee is saved whether or not anything was removed, and the status is
                // chosen afterwards.
                await ConfigurationService.SaveEntity(employee);
                if (success)
                {
                    return Ok();
                }
                return NotFound();

            }
            catch (ArgumentException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (UniqueConstraintException ex)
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
    }
}
