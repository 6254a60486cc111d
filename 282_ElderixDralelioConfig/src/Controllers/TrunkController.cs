/*
 * Exposes trunks and trunk groups over HTTP under api/v1/trunks, with list, fetch, create, update
 * and delete actions for each. Every action runs inside a try block that logs any exception and
 * turns its type into a status code. Write actions first check the devicechangemanagment operation
 * through CheckAccess, then check the body and id, load or create the business object, merge the
 * request model into it through AddOrUpdateTrunk or AddOrUpdateTrunkGroup, validate it and save
 * it. Merging a trunk group also sets its outbound carrier plan and, when member ids are supplied,
 * reconciles its membership in ConfigureMembership. Deletes are passed on to
 * ConfigurationService.DeleteEntity.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Elderix.DralelioConfig.Models;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using Microsoft.OData;
using Csla;
using Elderix.DralelioConfig.Services;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Elderix.DralelioConfig.Infrastructure;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using Elderix.DralelioConfig.Properties;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Every action needs an authenticated caller; the finer per-operation and per-device checks
    /// are made inside the actions through CheckAccess and CheckDeviceAccess.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/trunks")]
    [OpenApiTag("Trunk", Description = "Experimental")]
    public class TrunkController : BaseConfigApiController
    {
        /// <summary>
        /// This controllers references
        /// </summary>
        private readonly IConfiguration mConfig;

        public TrunkController(IConfiguration configuration, ISecurity security) : base(configuration, security)
        {
            // Keeps its own reference to the same configuration object that is also handed to the
            // base controller.
            mConfig = configuration;
        }

        [Route("", Name = "GetTrunks")]
        [ResponseType(typeof(ResourceCollection<Trunk>))]
        public IHttpActionResult GetTrunks()
        {
            try
            {
                // OfType drops any loaded item that is not a Trunk, nulls included. ToList
                // materializes the result here, inside the try block, so load failures reach the
                // catch clauses below rather than surfacing later during serialization.
                var trunks = new TrunkCollection().Load().OfType<Trunk>().ToList();
                return Ok(trunks);
            }
            catch (ODataException odex)
            {
                // An ODataException is reported as 400 with only its message; any other exception
                // falls through to the general clause and becomes 500.
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get a specific trunk by its id
        /// </summary>
        /// <returns></returns>
        [Route("{id}", Name = "GetTrunkById")]
        [ResponseType(typeof(Trunk))]
        public IHttpActionResult GetTrunkById(string id)
        {
            try
            {
                // The raw id is screened before any lookup because GetTrunkForRequest uses the
                // same string as a Name Like criterion.
                if (!id.IsCleanInput())
                {
                    // The ShouldLog guard skips building the argument array when Warn logging is
                    // off.
                    if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Warn))
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Potentially malicious input detected: {0}", new object[] { id });
                    }
                    return BadRequest("Invalid input");
                }

                // Accepts either a trunk guid or a name. GetTrunkForRequest throws
                // DeviceNotFoundException when nothing matches, and the clause below turns that
                // into 404, so a missing trunk never reaches the access check.
                var device = GetTrunkForRequest(id);
                // Access is judged per device, after loading, so a caller can be refused one trunk
                // while being allowed another.
                var isSecure = CheckDeviceAccess(device);
                if (!isSecure)
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                return Ok<Trunk>(device);
            }
            catch (InvalidOperationException ioe)
            {
                // An InvalidOperationException becomes 403 with the exception's own message as the
                // reason.
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                // An UnauthorizedAccessException becomes 401 with no body.
                return Unauthorized();
            }
            catch (DeviceNotFoundException notFound)
            {
                Logger.Log(this, notFound);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Create a new Trunk
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("", Name = "PostTrunk")]
        [ResponseType(typeof(ResourceCollection<Trunk>))]
        public IHttpActionResult PostTrunk([FromBody] TrunkModel value)
        {
            // The access check runs before the body is looked at, so a caller without the
            // operation right gets 403 even when the body is null or malformed.
            try
            {
                //Check that the user has the required role of "devicechangemanagement"            
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                // Web API binds a missing or unreadable body as null, so this guard catches it
                // before any property is read.
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Warn))
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Potentially malicious input detected: {0}", new object[] { value.Id.ToString() });
                    }
                    return BadRequest("Invalid input");
                }
                // An id that already exists is rejected with 400 rather than overwritten; updates
                // must go through PutTrunk.
                var foundTrunk = Entity<Trunk>.GetByID(value.Id);
                if (foundTrunk != null)
                {
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }
                // An id whose string form parses as a guid is kept for the new trunk. The all-zero
                // guid string parses successfully but is excluded, so in that case the
                // parameterless Trunk.New() is used instead.
                var result = Guid.TryParse(value.Id.ToString(), out Guid id);
                Trunk trunk = result && id != Guid.Empty ? Trunk.New(id) : Trunk.New();
                trunk = AddOrUpdateTrunk(value, trunk);
                // Validation runs before Save, so rule failures raise ValidationException and come
                // back as 400 carrying the exception rather than reaching the store.
                trunk.ValidateAndThrow();
                // The object returned by Save, not the local trunk, is the one sent back to the
                // caller.
                var model = trunk.Save();
                return Ok<Trunk>(model);
            }
            catch (ValidationException valEx)
            {
                Logger.Log(this, valEx);
                return BadRequest(valEx);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Update an existing trunk
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("{id}", Name = "PutTrunk")]
        [ResponseType(typeof(Trunk))]
        public IHttpActionResult PutTrunk(string id, [FromBody] TrunkModel value)
        {
            // Each failing check returns before any trunk is loaded or changed. The checks run in
            // order: access, body, id screening, guid parse, then existence.
            try
            {
                //Check that the user has the required role of "devicechangemanagement"            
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
                    if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Warn))
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Potentially malicious input detected: {0}", new object[] { value.Id.ToString() });
                    }
                    return BadRequest("Invalid input");
                }
                Trunk foundTrunk;
                // Only a guid is accepted here, unlike GetTrunkById which also matches names; a
                // non-guid id returns 400.
                if (Guid.TryParse(id, out Guid trunkId))
                {
                    //try and find the existing trunk
                    foundTrunk = Trunk.GetByID(trunkId);
                }
                else
                {
                    //return a bad request error if the id is not a valid guid
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new TrunkGroup");
                }
                // An update never creates a trunk; an unknown guid returns 404.
                if (foundTrunk == null)
                {
                    return NotFound();
                }

                // Model values are merged over the stored ones, so fields the helper keeps from
                // the current trunk survive the update.
                foundTrunk = AddOrUpdateTrunk(value, foundTrunk);
                foundTrunk.ValidateAndThrow();
                var model = foundTrunk.Save();
                return Ok<Trunk>(model);
            }
            catch (ValidationException valEx)
            {
                Logger.Log(this, valEx);
                return BadRequest(valEx);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        [Route("{id}", Name = "Deletetrunk")]
        [ResponseType(typeof(MediaServerModel))]
        public IHttpActionResult DeleteTrunk(string id)
        {
            try
            {
                //Check that the user has the required role of "devicechangemanagement"            
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
                {
                    // Deletion checks the Delete flag of RuleParameters, whereas the create and
                    // update actions check Create.
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Warn))
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Potentially malicious input detected: {0}", new object[] { id });
                    }
                    return BadRequest("Invalid input");
                }
                Trunk foundTrunk;
                // Only a guid id can be deleted; a name or malformed value returns 400 before
                // anything is loaded.
                if (Guid.TryParse(id, out Guid trunkId))
                {
                    //try and find the existing trunk
                    foundTrunk = Trunk.GetByID(trunkId);
                }
                else
                {
                    //return a bad request error if the id is not a valid guid
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new Trunk");
                }
                // Both the collection type and the item type are given to DeleteEntity; any
                // exception it raises is mapped by the catch clauses below.
                ConfigurationService.DeleteEntity<TrunkCollection, Trunk>(foundTrunk);
                return Ok($"TrunkGroup with 'ID'='{id}' has been deleted successfully");
            }
            catch (ValidationException valEx)
            {
                Logger.Log(this, valEx);
                return BadRequest(valEx);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        /// <summary>
        /// Get all the trunk groups
        /// </summary>
        /// <returns></returns>
        [Route("groups", Name = "GetTrunksGroups")]
        [ResponseType(typeof(ResourceCollection<TrunkGroup>))]
        public IHttpActionResult GetTrunkGroups()
        {
            try
            {
                // Same load-filter-materialize pattern as GetTrunks, applied to trunk groups.
                var trunks = new TrunkGroupCollection().Load().OfType<TrunkGroup>().ToList();
                return Ok(trunks);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Get a specific trunk group by its id
        /// </summary>
        /// <returns></returns>
        [Route("groups/{id}", Name = "GetTrunkGroupById")]
        [ResponseType(typeof(Trunk))]
        public IHttpActionResult GetTrunkGroupById(string id)
        {
            try
            {

                TrunkGroup device;
                // Groups are looked up by guid only. There is no name match and no input screening
                // before the parse, so a non-guid id returns 400 straight away.
                if (Guid.TryParse(id, out Guid result))
                {
                    device = TrunkGroup.GetByID(result);
                }
                else
                {
                    //return a bad request error if the id is not a valid guid
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new TrunkGroup");
                }
                // A parseable guid with no stored group returns 404.
                if (device == null)
                {
                    return NotFound();
                }
                return Ok(device);
            }
            catch (InvalidOperationException ioe)
            {
                Logger.Log(this, ioe);
                return new ForbiddenResult(Request, ioe.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (DeviceNotFoundException notFound)
            {
                Logger.Log(this, notFound);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Create a new trunk group
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("groups", Name = "PostTrunkGroup")]
        [ResponseType(typeof(ResourceCollection<Trunk>))]
        public IHttpActionResult PostTrunkGroup([FromBody] TrunkGroupModel value)
        {
            try
            {
                //Check that the user has the required role of "devicechangemanagement"            
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    // Same order as PostTrunk: access, body, id screening, duplicate check, then
                    // creation.
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(jaltaRen.Framework.Common.Logging.Level.Warn))
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Potentially malicious input detected: {0}", new object[] { value.Id.ToString() });
                    }
                    return BadRequest("Invalid input");
                }
                // The duplicate check is made against TrunkGroup by the raw model id before that
                // id is parsed.
                var foundTrunk = TrunkGroup.GetByID(value.Id);
                if (foundTrunk != null)
                {
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource");
                }
                var result = Guid.TryParse(value.Id.ToString(), out Guid id);
                // Same rule as PostTrunk: the model id is used only when its string parses to a
                // guid other than Guid.Empty.
                TrunkGroup trunkGroup = result && id != Guid.Empty ? TrunkGroup.New(id) : TrunkGroup.New();
                // Merging can throw BadRequestException from ConfigureMembership. In that case
                // nothing is validated or saved.
                trunkGroup = AddOrUpdateTrunkGroup(value, trunkGroup);
                trunkGroup.ValidateAndThrow();
                var model = trunkGroup.Save();
                return Ok<TrunkGroup>(model);
            }
            catch (BadRequestException bre)
            {
                // BadRequestException is caught before the general Exception clause, so an
                // unparseable member id comes back as 400 with its message instead of 500.
                Logger.Log(this, bre);
                return BadRequest(bre.Message);
            }
            catch (ValidationException valEx)
            {
                Logger.Log(this, valEx);
                return BadRequest(valEx);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        /// <summary>
        /// Update an existing trunk group
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [Route("groups/{id}", Name = "PutTrunkGroup")]
        [ResponseType(typeof(Trunk))]
        public IHttpActionResult PutTrunkGroup(string id, [FromBody] TrunkGroupModel value)
        {
            try
            {
                //Check that the user has the required role of "devicechangemanagement"            
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Create = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }
                TrunkGroup foundTrunk;
                // Unlike PutTrunk, the id is not screened with IsCleanInput here; it is only
                // required to parse as a guid.
                if (Guid.TryParse(id, out Guid trunkId))
                {
                    //try and find the existing trunk group
                    foundTrunk = TrunkGroup.GetByID(trunkId);
                }
                else
                {
                    //return a bad request error if the id is not a valid guid
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new TrunkGroup");
                }
                if (foundTrunk == null)
                {
                    return NotFound();
                }

                // The merge replaces the outbound carrier plan and may change membership, so an
                // update that omits those fields still affects them.
                foundTrunk = AddOrUpdateTrunkGroup(value, foundTrunk);
                foundTrunk.ValidateAndThrow();
                var model = foundTrunk.Save();
                return Ok<TrunkGroup>(model);
            }
            catch (BadRequestException bre)
            {
                Logger.Log(this, bre);
                return BadRequest(bre.Message);
            }
            catch (ValidationException valEx)
            {
                Logger.Log(this, valEx);
                return BadRequest(valEx);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        [Route("groups/{id}", Name = "DeleteTrunkGroups")]
        [ResponseType(typeof(MediaServerModel))]
        public IHttpActionResult DeleteTrunkGroup(string id)
        {
            try
            {
                //Check that the user has the required role of "devicechangemanagement"            
                if (!CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters { Delete = true }))
                {
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }
                TrunkGroup foundTrunk;
                // Only a guid id is deleted; any other value returns 400 before a group is loaded.
                if (Guid.TryParse(id, out Guid trunkGroupId))
                {
                    //try and find the existing Trunk group
                    foundTrunk = TrunkGroup.GetByID(trunkGroupId);
                }
                else
                {
                    //return a bad request error if the id is not a valid guid
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new Trunk");
                }
                // The group is passed on as returned by GetByID, with the group collection and
                // group types as generic arguments.
                ConfigurationService.DeleteEntity<TrunkGroupCollection, TrunkGroup>(foundTrunk);
                return Ok($"TrunkGroup with 'ID'='{id}' has been deleted sucessfully");
            }
            catch (ValidationException valEx)
            {
                Logger.Log(this, valEx);
                return BadRequest(valEx);
            }
            catch (ODataException odex)
            {
                Logger.Log(this, odex);
                return BadRequest(odex.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }
        #region helper methods
        /// <summary>
        /// Return the trunk whose id or name matches the given value
        /// </summary>
        /// <param name="id"></param>
        /// <returns>the matching trunk; throws a DeviceNotFoundException if none is found</returns>
        private Trunk GetTrunkForRequest(string id)
        {

            // With a guid id, an ID criterion is added first and the Name criterion is joined with
            // Or, so a trunk matching either is accepted. For example, a guid string finds the
            // trunk with that ID or one whose name is like that string. A plain name such as
            // Trunk-A adds only the Name criterion. The first loaded match is returned.
            TrunkCollection c = new TrunkCollection();
            if (Guid.TryParse(id, out Guid guid))
            {
                // The return value is not kept, so this relies on Where adding the criterion to c
                // itself before the chained call below.
                c.Where(Trunk.Properties.ID, guid);
            }

            var t = c.Where(Trunk.Properties.Name, id, jaltaRen.Configuration.BusinessObjects.DataProviders.CriteriaOperator.Like, jaltaRen.Common.CombinationOperator.Or).Load().FirstOrDefault();
            if (t == null)
            {
                // Callers rely on this exception instead of a null result; GetTrunkById turns it
                // into 404.
                throw new DeviceNotFoundException(id);
            }

            return t;
        }

        private Trunk AddOrUpdateTrunk(TrunkModel model, Trunk trunk)
        {
            // Each field is passed through SetIfNotNull with the model value and the current
            // value, and the result is written back.
            trunk.Name = SetIfNotNull(model.Name, trunk.Name);
            trunk.Reporting = SetIfNotNull(model.Reporting, trunk.Reporting);
            trunk.Dialable = SetIfNotNull(model.Dialable, trunk.Dialable);
            // The media server ref id goes through SetIfNotEmpty rather than SetIfNotNull.
            trunk.MediaServerRefId = SetIfNotEmpty(model.MediaServerRefId, trunk.MediaServerRefId);
            // The media server object is loaded only when the id left on the trunk after the merge
            // equals the model's id. For example, if the model's id is empty and the stored id is
            // kept, the two differ and the existing media server link is left alone.
            if (trunk.MediaServerRefId == model.MediaServerRefId)
            {
                trunk.SetMediaServer(MediaServerBase.GetByID(trunk.MediaServerRefId));
            }

            return trunk;
        }

        private TrunkGroup AddOrUpdateTrunkGroup(TrunkGroupModel model, TrunkGroup trunkGroup)
        {
            // Same merge pattern as AddOrUpdateTrunk, without the Dialable field.
            trunkGroup.Name = SetIfNotNull(model.Name, trunkGroup.Name);
            trunkGroup.Reporting = SetIfNotNull(model.Reporting, trunkGroup.Reporting);
            trunkGroup.MediaServerRefId = SetIfNotEmpty(model.MediaServerRefId, trunkGroup.MediaServerRefId);
            if (trunkGroup.MediaServerRefId == model.MediaServerRefId)
            {
                // As for trunks, the media server is reloaded only when the merged ref id equals
                // the model's.
                trunkGroup.SetMediaServer(MediaServerBase.GetByID(trunkGroup.MediaServerRefId));
            }
            // The outbound carrier plan is set on every merge. A non-empty CarrierPlanRefID loads
            // that plan by id.
            if (model.CarrierPlanRefID != Guid.Empty)
            {
                trunkGroup.SetOutboundCarrierPlan(CarrierPlan.GetByID(model.CarrierPlanRefID));
            }
            else
            {
                // An empty CarrierPlanRefID, on update as well as create, gives the group the
                // first plan the collection loads, or null if it loads none.
                var defaultCarrierPlan = new CarrierPlanCollection().Load().FirstOrDefault();
                trunkGroup.SetOutboundCarrierPlan(defaultCarrierPlan);
            }

            // Membership is reconciled last, after the scalar fields and the carrier plan have
            // been set.
            ConfigureMembership(model, trunkGroup);
            return trunkGroup;
        }

        private void ConfigureMembership(TrunkGroupModel model, TrunkGroup trunkGroup)
        {
            // A null or empty member list leaves the current membership untouched, so this path
            // never empties a group.
            if (model.memberRefIds != null && model.memberRefIds.Length > 0)
            {
                //remove any members from the trunk group that are missing from the updated trunk group model
                foreach (Guid MemberRefId in trunkGroup.MemberIds)
                {
                    // Removal compares strings against Guid.ToString(), which is lowercase with
                    // hyphens. For example, a model entry written in uppercase does not match the
                    // existing member, which is erased here and then added again by the loop below
                    // because its text still parses.
                    if (!model.memberRefIds.Contains(MemberRefId.ToString()))
                    {
                        //remove the trunk if its currently a member of the group
                        trunkGroup.Members.Erase(MemberRefId);
                    }
                }

                //add any new members
                foreach (string MemberRefId in model.memberRefIds)
                {
                    // Every parseable id is loaded and passed to AddToGroup, including ids that
                    // are already members.
                    Guid RefId = Guid.Empty;
                    if (Guid.TryParse(MemberRefId, out RefId))
                    {
                        var trunk = Trunk.GetByID(RefId);
                        trunkGroup.AddToGroup(trunk);
                    }
                    else
                    {
                        // This throw comes after the removal loop has already changed the
                        // in-memory group. The exception leaves the caller before ValidateAndThrow
                        // and Save, so the partial change is not persisted.
                        throw new BadRequestException("One of the specified memberRefIDs in the body could not be parsed!");
                    }

                }
            }
        }

        /// <summary>
        /// Runs the action and returns true only when value is not null. For a non-nullable value
        /// type T the null test always passes.
        /// </summary>
        private static bool UpsertValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null)
            {
                setValueAction(value);
                return true;
            }
            return false;
        }
        #endregion
    }
}
