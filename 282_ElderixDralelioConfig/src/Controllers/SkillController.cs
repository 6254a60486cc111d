/*
 * Serves create, read, update and delete endpoints for skills under api/v1/skills. Reads load
 * through SkillCollection and are mapped to SkillModel. Creates and updates copy the model onto a
 * business object in AddOrUpdate, validate it and save it through ConfigurationService, while
 * deletes go through ConfigurationService.DeleteEntity. GetSkillForRequest is the shared lookup
 * behind the id routes: it optionally checks access rights, resolves the id as a Guid or as a
 * name, and throws UnauthorizedAccessException or DeviceNotFoundException, which the actions map
 * to 401 and 404. Post, put and delete also require the Workforce Scheduling license flag and
 * return 403 without it.
 */
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;
using Csla;
using Microsoft.OData;
using Microsoft.OData.Edm;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using ValidationException = Elderix.DralelioConfig.Models.ValidationException;

namespace Elderix.DralelioConfig.Controllers
{
    [OpenApiTag("Skill", Description = "Provides access to information relating to Skill in the system")]
    [Authorize]
    [RoutePrefix("api/v1/skills")]
    public class SkillController : BaseConfigApiController
    {
        /// <summary>
        /// Create a new controller with access to persistence management
        /// </summary>
        public SkillController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
        }

        /// <summary>
        /// Get the list of objects
        /// </summary>
        /// <returns>A collection containing values of type Skill</returns>
        [Route("", Name="GetSkill")]
        [ResponseType(typeof(ResourceCollection<SkillModel>))]
        public IHttpActionResult GetSkill()
        {
            try
            {
                // Check caller license
                GetCallingEmployee();
                // The loader passed to ODataMyCollection does not read its OData argument; it
                // loads every skill and maps each one to a model, and whatever ODataMyCollection
                // builds from that list is returned as 200.
                var resources = ODataMyCollection<SkillModel>(
                                            (odata) =>
                                                {
                                                    // OfType<Skill> drops any loaded item that is not a
                                                    // Skill, and any null, before mapping.
                                                    return new SkillCollection().Load().OfType<Skill>().ToList()
                                                        .Select((item) => item.ToModel()).ToList();
                                                });
                return Ok(resources);
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Create a new Skill object
        /// </summary>
        /// <param name="value">The value of the object to add</param>
        [Route("", Name = "PostSkill")]
        [ResponseType(typeof(SkillModel))]
        public async Task<IHttpActionResult> PostSkill([FromBody] SkillModel value)
        {
            try
            {
                // Creation is checked against this access subject with Create rights before the
                // license and body checks, so a caller without rights gets 403 even when the body
                // is malformed.
                String accessSubject = "uuid://OPERATION/devicechangemanagment";
                if (!CheckAccess(accessSubject, new RuleParameters() { Create = true }))
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);

                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");

                // Validate the request
                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // Only the Id is screened here, through its string form.
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning,
                            "Potentially malicious input detected: {0}", value.Id);
                    }

                    return BadRequest("Invalid input");
                }

                // An Id that already exists is rejected with 400, so POST never overwrites a
                // record; changes to an existing skill go through PUT.
                jaltaRen.Configuration.BusinessObjects.CCS.Skill item = jaltaRen.Configuration.BusinessObjects.CCS.Skill.GetByID(value.Id);
                if (item != null)
                    return BadRequest(String.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));

                // A non-empty Id is kept as the new skill's key; Guid.Empty falls back to the
                // parameterless Skill.New().
                item = value.Id != Guid.Empty ? jaltaRen.Configuration.BusinessObjects.CCS.Skill.New(value.Id) : jaltaRen.Configuration.BusinessObjects.CCS.Skill.New();
                var result = (await AddOrUpdate(value, item)).ToModel();
                result.Embedded = value.Embedded;
                // The Location of the 201 response is the GetSkillById route for the saved Id.
                // This can differ from the posted Id: a body with Guid.Empty gets back the Id of
                // the record that was actually created.
                var url = UrlRouteManager.GetUrl(Request, "GetSkillById", new { id = result.Id.ToString() });
                return Created(url, result);
            }
            catch (ValidationException e)
            {
                // Validation failures become 400 carrying the exception; any other error is logged
                // and returned as 500.
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get Skill record based on its id
        /// </summary>
        /// <param name="id">Skill Id</param>
        /// <returns>Skill record on this id</returns>
        [Route("{id}", Name = "GetSkillById")]
        [ResponseType(typeof(SkillModel))]
        public IHttpActionResult GetSkillById(string id)
        {
            try
            {
                // The raw route id is screened here before the lookup, and GetSkillForRequest
                // screens it a second time.
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning,
                            "Potentially malicious input detected: {0}", id);
                    }

                    return BadRequest("Invalid input");
                }

                // No access rights are passed, so GetSkillForRequest skips its access check and
                // only resolves the id; a missing skill surfaces as DeviceNotFoundException and
                // becomes 404.
                var result = GetSkillForRequest(id).ToModel();
                GetODataQueryOptions<SkillModel>(Request);

                return Ok(result);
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
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Update a whole object
        /// </summary>
        [Route("{id}", Name = "PutSkillById")]
        [ResponseType(typeof(SkillModel))]
        public async Task<IHttpActionResult> PutSkillById(string id, [FromBody] SkillModel value)
        {
            try
            {
                // Unlike POST, PUT does not check the access subject here; that check happens
                // inside GetSkillForRequest with Edit rights.
                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");

                // A null body skips this screen and is rejected only after the lookup. So with a
                // null body, an unknown id or missing rights yields 404 or 401 rather than 400.
                if (value != null && !value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(this, Level.Warning,
                            "Potentially malicious input detected: {0}", value.Id);
                    }

                    return BadRequest("Invalid input");
                }
                var item = GetSkillForRequest(id, new RuleParameters() { Edit = true });
                if (value == null)
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");

                // The route id alone selects the record. value.Id is screened but does not pick or
                // change the key, because AddOrUpdate copies only Name and SiteRefId.
                var result = (await AddOrUpdate(value, item)).ToModel();
                return Ok(result);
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
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>Deletes a Skill by its id</summary>
        [Route("{id}", Name = "DeleteSkillById")]
        public async Task<IHttpActionResult> DeleteSkillById(string id)
        {
            try
            {
                // The license check comes before the id screen, so an unlicensed caller gets 403
                // even when the id is invalid.
                if (!LicenseTracker.Get().GetLicenseInformation().IsLicensedForWorkforceScheduling)
                    return new ForbiddenResult(Request, "You must be licensed for Workforce Scheduling!");

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Warning))
                            Logger.Log(this, Level.Warning, "Potentially malicious input detected: {0}", id);

                    return BadRequest("Invalid input");
                }

               // Delete rights are checked inside the lookup, and the resolved business object is
               // handed to DeleteEntity together with its collection type.
               var item = GetSkillForRequest(id, new RuleParameters() { Delete = true });
               await ConfigurationService.DeleteEntity<SkillCollection, jaltaRen.Configuration.BusinessObjects.CCS.Skill>(item);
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
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
            // Reached only when the try block completes, since every catch returns its own result
            // first.
            return Ok();
        }

        /// <summary>Adds the HATEOAS links to the model based on the callers permissions</summary>
        public static void AddLinks(HttpRequestMessage request, SkillModel model)
        {
            // The self link targets the GetSkillById route with the model's Id, which is the same
            // route POST uses for its Location.
            var url = UrlRouteManager.GetUrl(request, "GetSkillById", new { id = model.Id.ToString() });
            model.AddLink("self", url);
        }

        private async Task<jaltaRen.Configuration.BusinessObjects.CCS.Skill> AddOrUpdate(SkillModel value, jaltaRen.Configuration.BusinessObjects.CCS.Skill item)
        {
            // SetIfNotNull receives the incoming value and the current value on the item as its
            // fallback.
            item.Name = this.SetIfNotNull(value.Name, item.Name);
            // In multi-tenant mode the site always comes from ClientContext.AssociatedSite and the
            // posted SiteRefId is ignored; otherwise the posted or current SiteRefId is taken
            // through .Value.
            item.SiteRefId = IsMultiTenant ? ClientContext.AssociatedSite : this.SetIfNotNull(value.SiteRefId, item.SiteRefId).Value;
            // Validation runs after every field is assigned and before saving. The entity returned
            // by SaveEntity, not the local item, is what callers convert into the response.
            item.ValidateAndThrow();
            return await ConfigurationService.SaveEntity(item);
        }

        private void ExpandLinks(ODataQueryOptions options, SkillModel model)
        {
            // With no options, or with no $select/$expand clause, nothing is checked; otherwise
            // the expand options are validated and the model is not touched.
            if (options?.SelectExpand == null) 
                return;
            options.ValidateExpandOptions();
        }

        private jaltaRen.Configuration.BusinessObjects.CCS.Skill GetSkillForRequest(string id, RuleParameters accessRights = null)
        {
            // Access is checked only when rights are passed: GET by id passes none, while PUT and
            // DELETE pass Edit and Delete. A failed check throws, and the callers map that to 401.
            if (accessRights != null && !CheckAccess("uuid://OPERATION/devicechangemanagment", accessRights))
                throw new UnauthorizedAccessException(Properties.Resources.InsufficientPermissions);

            SkillCollection coll = new SkillCollection();
            // A Guid id adds an ID filter and is matched by that filter only. An id that is not a
            // Guid is matched by name only.
            if(Guid.TryParse(id, out Guid parsedId))
            {
                coll.Where(jaltaRen.Configuration.BusinessObjects.CCS.Skill.Properties.ID, parsedId);
            }
            jaltaRen.Configuration.BusinessObjects.CCS.Skill item;
            
            // An unclean id yields a null item, after the warning is logged, and so ends as
            // DeviceNotFoundException (404) rather than 400.
            if (!id.IsCleanInput())
            {
                if (Logger.ShouldLog(Level.Warning))
                {
                    Logger.Log(this, Level.Warning,
                        "Potentially malicious input detected: {0}", id);
                }

                item = null;
            }
            else
            {
                // For example, an id that parses as a Guid loads the ID-filtered collection and
                // takes its first row. An id such as "Nurse" is matched by name with a Like
                // comparison, and if several skills match, only the first one loaded is returned.
                if (Guid.TryParse(id, out _))
                    item = coll.Load().FirstOrDefault();
                else
                    item = coll.Where(jaltaRen.Configuration.BusinessObjects.CCS.Skill.Properties.Name, id, CriteriaOperator.Like).Load().FirstOrDefault();
            }

            // A missing record and a rejected id both end here, so callers get the same not-found
            // result for either.
            if (item == null)
                throw new DeviceNotFoundException(id);

            return item;
        }
    }
}
