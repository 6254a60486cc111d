/*
 * Exposes an authorized REST API under api/v1/extensions for three tiers of configuration
 * entities: extensions, extension groups whose members are extensions, and extension divisions
 * whose members are groups. Each tier offers list, get-by-id, create, update and delete actions.
 * Create and update actions check the device change management permission, screen ids with
 * IsCleanInput, load or create the entity, copy request fields through an AddOrUpdate helper, then
 * validate and save; deletes check the Delete right and go through
 * ConfigurationService.DeleteEntity. Only the extension listing builds link-decorated models, and
 * it can embed the referenced media server on $expand by calling MediaServerController in-process.
 */
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using Microsoft.AspNet.OData.Query;
using IConfiguration = Elderix.DralelioConfig.Services.IConfiguration;

using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Extension Controller provides access to Extensions and Extension Groups.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/extensions")]
    [OpenApiTag("Extension", Description = "Provides access to extensions")]
    public class ExtensionController : BaseConfigApiController
    {
        /// <summary>
        /// Holds the same configuration instance that the constructor also hands to the base class.
        /// </summary>
        private IConfiguration _mConfig;

        /// <summary>
        /// Constructs an Extension Controller object with the injected Configuration Service.
        /// </summary>
        /// <param name="configuration">Config service.</param>
        /// <param name="security">Security service.</param>
        /// <param name="messageIndexController">Message index controller.</param>
        /// <param name="voiceIndexController">Voice index controller.</param>
        /// <param name="caseIndexController">Case index controller.</param>
        public ExtensionController(IConfiguration configuration, ISecurity security, IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController, ICaseIndexController caseIndexController) : base(configuration, security)
        {
            _mConfig = configuration;
        }

        #region Get Extension
        /// <summary>
        /// Returns a list of available <see cref="ExtensionModel"/>'s in a <see cref="ResourceModel"/> format.
        /// </summary>
        [Route("", Name = "GetExtensions")]
        [ResponseType(typeof(ResourceCollection<ExtensionModel>))]
        public IHttpActionResult GetExtensions()
        {
            // ODataException here comes from malformed query options and becomes 400; any other
            // exception becomes 500.
            try
            {
                // Assigned inside the callback so the $expand handling after ODataMyCollection
                // sees the same query options; it stays null if the callback never runs, which the
                // null-conditional check below tolerates.
                ODataQueryOptions options = null;
                var results = this.ODataMyCollection(odata =>
                {
                    options = odata;
                    // A null search result selects the plain, unfiltered load in the else branch.
                    var search = odata.SearchQuery();

                    var collection = new ExtensionCollection();
                    if (search != null)
                    {
                        // The term is lower-cased and '+' becomes a space, so a URL-style search
                        // such as "Front+Desk" is used as "front desk" in both Contains criteria.
                        string clause = search.SearchClause.ToLowerInvariant().Replace("+", " ");
                        // Name and Reporting criteria both get the same clause; whatever the
                        // provider returns is filtered again in memory below.
                        collection = collection.Where(Extension.Properties.Name, clause, CriteriaOperator.Contains)
                            .Where(Extension.Properties.Reporting, clause, CriteriaOperator.Contains).Load();
                    }
                    else
                        collection = collection.Load();

                    // Return a list of extensions to which the user has access
                    return collection.OfType<Extension>().ToList().Where(item =>
                    {
                        // An item is kept only if CheckDeviceAccess allows the current user and,
                        // when searching, the clause occurs in Name and Reporting joined by one
                        // space; e.g. Name "Desk" and Reporting "4101" give "desk 4101", which
                        // contains the clause "k 41" although neither field does.
                        return CheckDeviceAccess(item) &&
                        (search == null || $"{item.Name} {item.Reporting}".ToLowerInvariant().Contains(search.SearchClause.ToLowerInvariant().Replace("+", " ")));
                    }).Select(item =>
                    {
                        // Each remaining entity becomes a model carrying self and mediaserver
                        // links; ExpandLinks later reads the mediaserver href from it.
                        var model = item.ToModel();
                        AddLinks(Request, model);
                        return model;
                    }).ToList();
                });
                // Runs only when $select or $expand was supplied; expand options are validated
                // once here before any model is expanded.
                if (options?.SelectExpand != null)
                {
                    options.ValidateExpandOptions();
                    // Pulls the models built in the callback back out of the result collection so
                    // each can be enriched.
                    var resources = results.GetItems<ExtensionModel>().ToList();
                    resources.ForEach(r =>
                    {
                        ExpandLinks(options, r);
                    });
                    // The enriched list is added again under "items" so the response carries the
                    // expanded models.
                    results.AddEmbeddedResource("items", resources);
                }
                return Ok(results);
            }
            catch (ODataException e)
            {
                // Every failure path logs through the shared Logger before an HTTP result is
                // chosen.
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
        /// Returns a specific <see cref="ExtensionModel"/> from its unique string based ID.
        /// </summary>
        /// <param name="id">The unique Guid ID of the extension.</param>
        [Route("{id}", Name = "GetExtensionById")]
        [ResponseType(typeof(ExtensionModel))]
        public IHttpActionResult GetExtensionById(string id)
        {
            // Screening happens before the try block, so a rejected id never reaches the lookup
            // and is answered with 403 instead of 400.
            if (id.IsCleanInput())
            {
                try
                {
                    // GetExtensionForRequest accepts either a Guid or a name/reporting fragment
                    // and throws on a miss or on denied access; the catch clauses below turn those
                    // exceptions into HTTP results.
                    var model = GetExtensionForRequest(id).ToModel();
                    return Ok(model);
                }
                catch (InvalidOperationException e)
                {
                    Logger.Log(this, e);
                    // InvalidOperationException is raised by GetExtensionForRequest when
                    // CheckDeviceAccess denies the extension, hence 403.
                    return new ForbiddenResult(Request, e.Message);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Logger.Log(this, ex);
                    return Unauthorized();
                }
                catch (DeviceNotFoundException dnfe)
                {
                    Logger.Log(this, dnfe);
                    // DeviceNotFoundException means neither the Guid nor the text lookup found a
                    // match.
                    return NotFound();
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    return InternalServerError(e);
                }
            }
            else
            {
                // The raw id is written to the log at Critical level before the request is
                // refused.
                Logger.Log(this, Level.Critical, "Potentially dangerous input received: {0}", id);
                return new ForbiddenResult(Request, "Invalid request");
            }
        }

        /// <summary>
        /// Posts a new extension by accepting an <see cref="ExtensionModel"/> in the Body of the request.
        /// </summary>
        /// <param name="value">The <see cref="ExtensionModel"/> in a JSON Body containing all relevant properties needed to create a new extension.</param>
        [Route("", Name = "PostExtension")]
        [ResponseType(typeof(ExtensionModel))]
        public IHttpActionResult PostExtension([FromBody] ExtensionModel value)
        {
            try
            {
                Extension extension = null;
                // Creation requires the Create right; this check comes before the body null check,
                // so an unauthorized caller gets 403 even with an empty body.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The id is screened as text; a clean id is then looked up only to detect a
                // duplicate.
                if (value.Id.ToString().IsCleanInput())
                    extension = Entity<Extension>.GetByID(value.Id);

                else
                {
                    Logger.Log(this, Level.Critical, "Potentially dangerous input received: {0}", value.Id.ToString());
                    return BadRequest("The body contained invalid input");
                }

                // A hit means the id is already stored: POST never overwrites and directs the
                // caller to PUT.
                if (extension != null)
                {
                    // Return an improper input error if the extension already exists
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }

                Guid tryToParseId;
                // A non-empty Guid from the body becomes the new entity's key; Guid.Empty, e.g.
                // from a body without an id, falls back to the parameterless New().
                Extension model = Guid.TryParse(value.Id.ToString(), out tryToParseId) && tryToParseId != Guid.Empty ? Entity<Extension>.New(tryToParseId) : Entity<Extension>.New();

                // Copies the supplied fields onto the fresh entity and fills in a default class of
                // service.
                model = AddOrUpdateExtension(value, model);

                // Ensure that everything is valid!
                model.ValidateAndThrow();

                // Save is reached only after ValidateAndThrow passes; a ValidationException skips
                // saving and returns 400 with the exception.
                var result = model.Save();

                return Ok(result);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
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
        /// Updates an extension at the specified ID using an <see cref="ExtensionModel"/> in the Body of the request.
        /// </summary>
        /// <param name="id">The unique ID of a given Extension.</param>
        /// <param name="value">The <see cref="ExtensionModel"/> in a JSON Body containing properties that needs to be updated.</param>
        [Route("{id}", Name = "PutExtension")]
        [ResponseType(typeof(ExtensionModel))]
        public IHttpActionResult PutExtension(string id, [FromBody] ExtensionModel value)
        {
            try
            {
                // Updating requires the same Create right that POST uses.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Id screening comes after the body null check, so a null body is reported first
                // even when the id is also rejected.
                if (!id.IsCleanInput())
                {
                    return BadRequest("Potentially dangerous input detected.");
                }

                // Resolved through GetExtensionForRequest, so the id may also be a name or
                // reporting fragment and device access is enforced; this method has no dedicated
                // catch for that helper's InvalidOperationException or DeviceNotFoundException, so
                // both reach the generic handler and return 500.
                var model = GetExtensionForRequest(id);

                // Only fields the body supplies overwrite the loaded values, so PUT behaves as a
                // partial update.
                model = AddOrUpdateExtension(value, model);

                // Ensure that everything is valid!
                model.ValidateAndThrow();

                var result = model.Save();

                return Ok(result);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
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
        /// Deletes an extension from its specified <see cref="Guid"/> ID.
        /// </summary>
        /// <param name="id">The unique ID of the Extension to be deleted.</param>
        [Route("{id}", Name = "DeleteExtension")]
        [ResponseType(typeof(ExtensionModel))]
        public async Task<IHttpActionResult> DeleteExtension(string id)
        {
            try
            {
                // Deletion requires the Delete right rather than Create.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                if (!id.IsCleanInput())
                {
                    Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                Extension extension;
                // Only a Guid id is accepted here; names and reporting fragments are not resolved
                // as they are on GET.
                if (Guid.TryParse(id, out Guid extensionId))
                {
                    // A missing entity is thrown as DeviceNotFoundException so the dedicated catch
                    // below returns 404.
                    extension = Entity<Extension>.GetByID(extensionId);
                    if (extension == null)
                        throw new DeviceNotFoundException(id);
                }
                else
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new Extension");
                // Happy path
                await ConfigurationService.DeleteEntity<ExtensionCollection, Extension>(extension);

                // Reached only after the awaited DeleteEntity completes without throwing; its
                // exceptions fall to the catch clauses below.
                return Ok($"ExtensionGroup with 'ID'='{id}' has been deleted sucessfully");
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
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
        #endregion

        #region Get Extension Group

        /// <summary>
        /// Returns a list of <see cref="ExtensionGroup"/>'s.
        /// </summary>
        [Route("groups", Name = "GetExtensionGroups")]
        [ResponseType(typeof(ExtensionModel))]
        public IHttpActionResult GetExtensionGroups()
        {
            try
            {
                // Loads every group and returns the entities as loaded, with no model conversion,
                // links, per-device access filter or OData options.
                List<ExtensionGroup> extensionGroups = new ExtensionGroupCollection().Load().OfType<ExtensionGroup>().ToList();

                return Ok(extensionGroups);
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
        /// Returns a specific <see cref="ExtensionGroup"/> from its unique string based ID.
        /// </summary>
        /// <param name="id">The unique Guid ID of the Extension Group.</param>
        [Route("groups/{id}", Name = "GetExtensionGroupsById")]
        [ResponseType(typeof(ExtensionModel))]
        public IHttpActionResult GetExtensionGroupsById(string id)
        {
            // This action has no try block, so exceptions from the lookup are not logged or mapped
            // here.
            if (!id.IsCleanInput())
            {
                Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                return BadRequest("Invalid input");
            }

            ExtensionGroup extensionGroup;
            if (Guid.TryParse(id, out Guid extensionGroupId))
            {
                // Groups are read through EntityMembership with Extension as the member type,
                // matching the membership reconciliation in ConfigureMembership.
                extensionGroup = EntityMembership<ExtensionGroup, Extension, ExtensionCollection>.GetByID(extensionGroupId);
            }
            else
                return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new ExtensionGroup");
            return Ok(extensionGroup);
        }

        /// <summary>
        /// Posts a new extension group by accepting an <see cref="ExtensionGroupModel"/> in the Body of the request.
        /// </summary>
        /// <param name="value">The <see cref="ExtensionGroupModel"/> in a JSON Body containing all relevant properties needed to create a new extension group.</param>
        [Route("groups", Name = "PostExtensionGroup")]
        [ResponseType(typeof(ExtensionGroupModel))]
        public IHttpActionResult PostExtensionGroup([FromBody] ExtensionGroupModel value)
        {
            try
            {
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // The body id is screened as text before the duplicate lookup below uses it.
                if (!value.Id.ToString().IsCleanInput())
                {
                    return BadRequest("Potentially dangerous input detected");
                }

                // Return an improper input error if the extension group already exists
                if (EntityMembership<ExtensionGroup, Extension, ExtensionCollection>.GetByID(value.Id) != null)
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");

                Guid tryToParseId;
                // Same key rule as extensions: a non-empty Guid is kept, and Guid.Empty falls back
                // to New().
                ExtensionGroup model = Guid.TryParse(value.Id.ToString(), out tryToParseId) && tryToParseId != Guid.Empty ? Entity<ExtensionGroup>.New(tryToParseId) : Entity<ExtensionGroup>.New();

                // May throw BadRequestException for an unparsable member id; the first catch turns
                // that into 400 before anything is saved.
                model = AddOrUpdateExtensionGroup(value, model);

                // Ensure that everything is valid!
                model.ValidateAndThrow();

                var result = model.Save();
                // LoadMembers runs on the saved group before it is returned; the PUT path returns
                // its saved result without this call.
                result.LoadMembers();
                return Ok(result);
            }
            catch (BadRequestException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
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
        /// Updates an extension group at the specified ID using an <see cref="ExtensionGroupModel"/> in the Body of the request.
        /// </summary>
        /// <param name="id">The unique ID of a given Extension Group.</param>
        /// <param name="value">The <see cref="ExtensionGroupModel"/> in a JSON Body containing properties that needs to be updated.</param>
        [Route("groups/{id}", Name = "PutExtensionGroup")]
        [ResponseType(typeof(ExtensionGroupModel))]
        public IHttpActionResult PutExtensionGroup(string id, [FromBody] ExtensionGroupModel value)
        {
            try
            {
                // Same Create-right check as the other write actions.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                if (!id.IsCleanInput())
                {
                    Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                ExtensionGroup model;
                // Only a Guid id is accepted; there is no name lookup and no per-device access
                // check as in PutExtension.
                if (Guid.TryParse(id, out Guid extensionGroupId))
                {
                    model = EntityMembership<ExtensionGroup, Extension, ExtensionCollection>.GetByID(extensionGroupId);
                    if (model == null)
                        throw new DeviceNotFoundException(id);
                }
                else
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new ExtensionGroup");

                // Membership changes are applied to the loaded group in memory; Save is only
                // reached if validation afterwards succeeds.
                model = AddOrUpdateExtensionGroup(value, model);

                // Ensure that everything is valid!
                model.ValidateAndThrow();

                var result = model.Save();

                return Ok(result);
            }
            catch (BadRequestException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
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
        /// Deletes an extension group from its specified <see cref="Guid"/> ID.
        /// </summary>
        /// <param name="id">The unique ID of the Extension Group to be deleted.</param>
        [Route("groups/{id}", Name = "DeleteExtensionGroup")]
        [ResponseType(typeof(ExtensionGroupModel))]
        public async Task<IHttpActionResult> DeleteExtensionGroup(string id)
        {
            try
            {
                // Deleting a group needs the Delete right, like the other deletes.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (!id.IsCleanInput())
                {
                    Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                ExtensionGroup extensionGroup;
                if (Guid.TryParse(id, out Guid extensionGroupId))
                {
                    // The group must exist before DeleteEntity is called; a miss becomes 404
                    // through DeviceNotFoundException.
                    extensionGroup = EntityMembership<ExtensionGroup, Extension, ExtensionCollection>.GetByID(extensionGroupId);
                    if (extensionGroup == null)
                        throw new DeviceNotFoundException(id);
                }
                else
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new ExtensionGroup");
                // Happy path
                await ConfigurationService.DeleteEntity<ExtensionGroupCollection, ExtensionGroup>(extensionGroup);

                return Ok($"ExtensionGroup with 'ID'='{id}' has been deleted sucessfully");
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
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

        #endregion

        #region Get Extension Division

        /// <summary>
        /// Returns a list of available <see cref="ExtensionDivisionModel"/>'s in a <see cref="ResourceModel"/> format.
        /// </summary>
        [Route("divisions", Name = "GetExtensionDivisions")]
        [ResponseType(typeof(ResourceCollection<ExtensionDivisionModel>))]
        public IHttpActionResult GetExtensionsDivisions()
        {
            try
            {
                // Divisions are listed the same way as groups: all loaded entities, returned
                // without conversion or filtering.
                List<ExtensionDivision> extensionDivisions = new ExtensionDivisionCollection().Load().OfType<ExtensionDivision>().ToList();

                return Ok(extensionDivisions);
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
        /// Returns a specific <see cref="ExtensionDivisionModel"/> from its unique string based ID.
        /// </summary>
        /// <param name="id">The unique Guid ID of the Extension Division.</param>
        [Route("divisions/{id}", Name = "GetExtensionDivisionById")]
        [ResponseType(typeof(ExtensionDivisionModel))]
        public IHttpActionResult GetExtensionDivisionById(string id)
        {
            // The same screening and Guid-only rule as the group lookup applies to divisions.
            if (!id.IsCleanInput())
            {
                Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                return BadRequest("Invalid input");
            }

            ExtensionDivision extensionDivision;
            if (Guid.TryParse(id, out Guid extensionDivisionId))
            {
                // Divisions are read with ExtensionGroup as member type, since a division's
                // members are groups.
                extensionDivision = EntityMembership<ExtensionDivision, ExtensionGroup, ExtensionGroupCollection>.GetByID(extensionDivisionId);
            }
            else
                return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new Extension Division");
            return Ok(extensionDivision);
        }

        /// <summary>
        /// Posts a new extension division by accepting an <see cref="ExtensionDivisionModel"/> in the Body of the request.
        /// </summary>
        /// <param name="value">The <see cref="ExtensionDivisionModel"/> in a JSON Body containing all relevant properties needed to create a new extension division.</param>
        [Route("divisions", Name = "PostExtensionDivision")]
        [ResponseType(typeof(MediaServerModel))]
        public IHttpActionResult PostExtensionDivision([FromBody] ExtensionDivisionModel value)
        {
            try
            {
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                // Unlike the group POST, a rejected division id is also logged at Critical level.
                if (!value.Id.ToString().IsCleanInput())
                {
                    Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", value.Id.ToString());
                    return BadRequest("Invalid input");
                }

                // Return an improper input error if the extension division already exists
                if (EntityMembership<ExtensionDivision, ExtensionGroup, ExtensionGroupCollection>.GetByID(value.Id) != null)
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use PUT to update this resource");

                Guid tryToParseId;
                // A non-empty Guid from the body becomes the key; Guid.Empty falls back to New().
                ExtensionDivision model = Guid.TryParse(value.Id.ToString(), out tryToParseId) && tryToParseId != Guid.Empty ? Entity<ExtensionDivision>.New(tryToParseId) : Entity<ExtensionDivision>.New();

                // Resolves every listed member id as an extension group; an unparsable id surfaces
                // as BadRequestException.
                model = AddOrUpdateExtensionDivision(value, model);

                // Ensure that everything is valid!
                model.ValidateAndThrow();

                var result = model.Save();

                return Ok(result);
            }
            catch (BadRequestException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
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
        /// Updates an extension division at the specified ID using an <see cref="ExtensionDivisionModel"/> in the Body of the request.
        /// </summary>
        /// <param name="id">The unique ID of a given Extension Division.</param>
        /// <param name="value">The <see cref="ExtensionDivisionModel"/> in a JSON Body containing properties that needs to be updated.</param>
        [Route("divisions/{id}", Name = "PutExtensionDivision")]
        [ResponseType(typeof(MediaServerModel))]
        public IHttpActionResult PutExtensionDivision(string id, [FromBody] ExtensionDivisionModel value)
        {
            try
            {
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                if (!id.IsCleanInput())
                {
                    Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                ExtensionDivision model;
                // A division must already exist; a parseable but unknown Guid becomes 404.
                if (Guid.TryParse(id, out Guid extensionDivisionId))
                {
                    model = EntityMembership<ExtensionDivision, ExtensionGroup, ExtensionGroupCollection>.GetByID(extensionDivisionId);
                    if (model == null)
                        throw new DeviceNotFoundException(id);
                }
                else
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new ExtensionGroup");

                // Name and Reporting are only replaced when supplied and clean; membership is
                // reconciled when memberRefIds is non-empty.
                model = AddOrUpdateExtensionDivision(value, model);

                // Ensure that everything is valid!
                model.ValidateAndThrow();

                var result = model.Save();

                return Ok(result);
            }
            catch (BadRequestException e)
            {
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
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
        /// Deletes an extension division from its specified <see cref="Guid"/> ID.
        /// </summary>
        /// <param name="id">The unique ID of the Extension Division to be deleted.</param>
        [Route("divisions/{id}", Name = "DeleteExtensionDivision")]
        [ResponseType(typeof(MediaServerModel))]
        public async Task<IHttpActionResult> DeleteExtensionDivision(string id)
        {
            try
            {
                // Division deletion follows the same Delete-right, screening and Guid-only steps
                // as the other deletes.
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (!id.IsCleanInput())
                {
                    Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                ExtensionDivision extensionDivision;
                if (Guid.TryParse(id, out Guid extensionDivisionId))
                {
                    // Existence is confirmed before DeleteEntity so an unknown Guid yields 404
                    // rather than a delete attempt.
                    extensionDivision = EntityMembership<ExtensionDivision, ExtensionGroup, ExtensionGroupCollection>.GetByID(extensionDivisionId);
                    if (extensionDivision == null)
                        throw new DeviceNotFoundException(id);
                }
                else
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new Extension");
                // Happy path
                await ConfigurationService.DeleteEntity<ExtensionDivisionCollection, ExtensionDivision>(extensionDivision);

                return Ok($"ExtensionGroup with 'ID'='{id}' has been deleted sucessfully");
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return BadRequest(e);
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return NotFound();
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
        #endregion

        /// <summary>
        /// Resolves an extension by exact Guid first, then by Name and Reporting Contains criteria,
        /// taking the first match. Input that fails screening forces a null result even when the
        /// Guid lookup found something, so it ends in DeviceNotFoundException. A found extension
        /// must still pass CheckDeviceAccess with the optional accessRights, otherwise
        /// InvalidOperationException with the ErrorReason.Security text is thrown.
        /// </summary>
        private Extension GetExtensionForRequest(string id, RuleParameters accessRights = null)
        {
            ExtensionCollection collection = new ExtensionCollection();

            Guid guid;
            Extension extension = null;
            // A Guid that parses but matches nothing still falls through to the text search on its
            // string form below.
            if (Guid.TryParse(id, out guid))
                extension = collection.Where(Extension.Properties.ID, guid).Load().OfType<Extension>().FirstOrDefault();

            // Screening runs after the Guid query, so its result decides whether a found extension
            // is kept.
            var clean = id.IsCleanInput();
            if (!clean)
            {
                Logger.Log(this, Level.Critical, "Potentially malicious input detected: {0}", id);
                extension = null;
            }
            else if (extension == null)
                extension = collection
                    .Where(Extension.Properties.Name, id, CriteriaOperator.Contains)
                    .Where(Extension.Properties.Reporting, id, CriteriaOperator.Contains)
                    .Load().OfType<Extension>().FirstOrDefault();
            // Both the Guid and the fragment path end here when nothing matched.
            if (extension == null)
                throw new DeviceNotFoundException(id);

            // accessRights is passed through as given; the callers in this controller use the null
            // default.
            if (!CheckDeviceAccess(extension, accessRights))
                throw new InvalidOperationException(ErrorReason.Security.ToString());

            // Returns an extension to which the user has access
            return extension;
        }

        /// <summary>
        /// Adds a "self" link routed to GetExtensionById and a "mediaserver" link routed to
        /// GetMediaServerById, built from the model's Id and MediaServerRefId.
        /// </summary>
        internal static void AddLinks(HttpRequestMessage request, ExtensionModel model)
        {
            var url = UrlRouteManager.GetUrl(request, "GetExtensionById", new { id = model.Id.ToString() });
            model.AddLink("self", url);

            // The mediaserver link is built from whatever MediaServerRefId holds, including
            // Guid.Empty.
            var mediaServerUrl = UrlRouteManager.GetUrl(request, "GetMediaServerById", new { id = model.MediaServerRefId.ToString() });
            model.AddLink("mediaserver", mediaServerUrl, false);
        }

        /// <summary>
        /// Embeds the media server when the raw $expand text contains "mediaserver"; it is a
        /// substring test, so any expand string containing that word triggers it.
        /// </summary>
        private void ExpandLinks(ODataQueryOptions options, ExtensionModel model)
        {
            // Returns early for a $select-only query, where SelectExpand is set but RawExpand is
            // null.
            if (options == null || options.SelectExpand == null || options.SelectExpand.RawExpand == null)
                return;

            options.ValidateExpandOptions();
            if (options.SelectExpand.RawExpand.Contains("mediaserver"))
            {
                // The href stored by AddLinks is made absolute and wrapped in a GET message so the
                // nested controller receives a request shaped like a direct call.
                string result = model.Links.mediaserver.href;
                string url = ToAbsoluteUri(result).ToString();
                var request = CreateRequestMessage(HttpMethod.Get, url);
                // A new MediaServerController shares this controller's services and
                // RequestContext, so the same user context applies without an HTTP round-trip.
                var controller = new MediaServerController(ConfigurationService, SecurityService)
                {
                    RequestContext = RequestContext,
                    Request = request,
                };
                var actionResult = controller.GetMediaServerById(model.MediaServerRefId.ToString());
                // After CheckResult, only an Ok result carrying a MediaServerModel is embedded;
                // any other result leaves the model without an embedded media server.
                CheckResult(actionResult);
                if (actionResult is OkNegotiatedContentResult<MediaServerModel> okNegotiatedContent)
                {
                    model.AddEmbeddedResource("mediaserver", okNegotiatedContent.Content);
                }
            }
        }

        /// <summary>
        /// Name and Reporting change only when non-null and clean, then membership is reconciled;
        /// the same instance is returned, so callers' reassignment keeps the same object.
        /// </summary>
        private ExtensionGroup AddOrUpdateExtensionGroup(ExtensionGroupModel model, ExtensionGroup group)
        {
            UpsertValue(model.Name, value => group.Name = value);
            UpsertValue(model.Reporting, value => group.Reporting = value);
            ConfigureMembership(model, group);

            return group;
        }

        /// <summary>
        /// Each field goes through SetIfNotNull, or SetIfNotEmpty for MediaServerRefId, with the
        /// current value as fallback; unlike the group and division helpers, these fields are not
        /// screened with IsCleanInput.
        /// </summary>
        private Extension AddOrUpdateExtension(ExtensionModel model, Extension extension)
        {
            extension.Name = SetIfNotNull(model.Name, extension.Name);
            extension.Reporting = SetIfNotNull(model.Reporting, extension.Reporting);
            extension.MediaServerRefId = SetIfNotEmpty(model.MediaServerRefId, extension.MediaServerRefId);
            extension.AcdEnabled = SetIfNotNull(model.AcdEnabled, extension.AcdEnabled);
            extension.Dialable = SetIfNotNull(model.Dialable, extension.Dialable);
            extension.PortState = SetIfNotNull(model.PortState, extension.PortState);
            // When no class of service is set, the first loaded COS becomes the default; if the
            // collection is empty, CosRefId remains Guid.Empty.
            if (extension.CosRefId == Guid.Empty)
                extension.CosRefId = new COSCollection().Load().OfType<COS>().FirstOrDefault()?.ID ?? extension.CosRefId;
            
            return extension;
        }
        /// <summary>
        /// Same pattern as for groups: screened Name and Reporting, then member reconciliation with
        /// groups as members.
        /// </summary>
        private ExtensionDivision AddOrUpdateExtensionDivision(ExtensionDivisionModel model, ExtensionDivision division)
        {
            UpsertValue(model.Name, value => division.Name = value);
            UpsertValue(model.Reporting, value => division.Reporting = value);
            ConfigureDivisionMembership(model, division);
            return division;
        }

        /// <summary>
        /// A value that is null or fails IsCleanInput is silently dropped, so the old value stays
        /// and the request still succeeds; e.g. a rejected Name on PUT leaves the stored name
        /// unchanged.
        /// </summary>
        private static void UpsertValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null && value.ToString().IsCleanInput()) setValueAction(value);
        }

        /// <summary>
        /// A null or empty memberIds leaves membership untouched, so an empty array cannot clear a
        /// group; otherwise unlisted members are erased first, then every listed id is parsed and
        /// added.
        /// </summary>
        private void ConfigureMembership(ExtensionGroupModel model, ExtensionGroup group)
        {
            // There are no members to add
            if (model.memberIds == null || model.memberIds.Length == 0)
                return;
            // Remove members from the group if they are not in the existing memberIds list
            foreach (var id in group.MemberIds)
            {
                // The comparison uses the Guid's default ToString form, lower-case and hyphenated,
                // so a listed id in upper case or without hyphens does not match and that member
                // is erased before the loop below parses and adds it again.
                if (!model.memberIds.Contains(id.ToString()))
                    group.Members.Erase(id);
            }
            foreach (var m in model.memberIds)
            {
                Extension extensionReference;
                Guid guidReference = Guid.Empty;
                // An unparsable id throws midway, after erasures and earlier additions were
                // already applied to the in-memory group; the caller returns 400 and never saves.
                if (Guid.TryParse(m, out guidReference))
                {
                    extensionReference = Entity<Extension>.GetByID(guidReference);
                    group.AddToGroup(extensionReference);
                }
                else
                    throw new BadRequestException("One of the specified memberRefIDs in the body could not be parsed!");
            }
        }

        /// <summary>
        /// Same reconciliation as ConfigureMembership, over memberRefIds and with extension groups
        /// as members.
        /// </summary>
        private void ConfigureDivisionMembership(ExtensionDivisionModel model, ExtensionDivision division)
        {
            // There are no members to add
            if (model.memberRefIds == null || model.memberRefIds.Length == 0)
                return;
            // Remove members from the group if they are not in the existing memberIds list
            foreach (var id in division.MemberIds)
            {
                // Members are matched against the default lower-case hyphenated Guid strings, as
                // in ConfigureMembership.
                if (!model.memberRefIds.Contains(id.ToString()))
                    division.Members.Erase(id);
            }
            foreach (var m in model.memberRefIds)
            {
                ExtensionGroup groupReference;
                Guid guidReference = Guid.Empty;
                if (Guid.TryParse(m, out guidReference))
                {
                    // Each member group is loaded through EntityMembership with Extension as its
                    // member type before being added to the division.
                    groupReference = EntityMembership<ExtensionGroup, Extension, ExtensionCollection>.GetByID(guidReference); ;
                    division.AddToGroup(groupReference);
                }
                else
                    throw new BadRequestException("One of the specified memberRefIDs in the body could not be parsed!");
            }
        }
    }
}
