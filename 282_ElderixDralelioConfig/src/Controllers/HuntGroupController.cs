using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Logging;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.Routing.Workflow.Common.Telephony;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Microsoft.OData;

namespace Elderix.DralelioConfig.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/huntgroups")]
    [OpenApiTag("HuntGroup", Description = "Experimental")]
    public class HuntGroupController : BaseConfigApiController
    {
        #region Fields

        private Services.IConfiguration mConfig;

        #endregion Fields

        #region Constructors

        public HuntGroupController(Services.IConfiguration configuration, Services.ISecurity security) : base(configuration, security)
        {
            this.mConfig = configuration;
        }
        #endregion
        #region HUNTGROUP Methods

        /// <summary>
        /// Retrieves all HuntGroups on the system.  Only returns HuntGroups that you are explicitly granted access to.
        /// </summary>
        /// <returns>A List of HuntGroups.</returns>
        /// <response code="200">OK.Request successful.</response>
        /// <response code="401">User not authenticated.Send a request with valid Authorization header</response>
        /// <response code="502">Bad Gateway.The server encountered a bad gateway condition and could not complete your request.Try sending the request again</response>
        /// <response code="403">Forbidden.You do not have permission to view this directory or page.Use an account with permissions to access this resource.</response>
        /// <response code="404">Not Found.The server cannot find the requested resource.Check the URI for errors.If this resource has been moved or removed, no further action is necessary.</response>
        /// <response code="424">Failed Dependency. Request failed due to failure of a previous request.Even though the method is / was supported the action was not taken</response>
        /// <response code="400">Bad Request.The server cannot or will not process the request due to an apparent client error(e.g., malformed request syntax, too large size, invalid request message framing, or deceptive request routing).Verify request parameters are correct</response>
        /// <response code="500">Internal Server Error.The server encountered an unexpected condition that prevented it from fulfilling the request.</response>

        /// <doc>
        ///(GET|HEAD /api/v1/huntgroups)
        ///</doc>
        [Route("", Name = "GetHuntGroups")]
        [ResponseType(typeof(ResourceCollection<HuntGroup>))]
        public IHttpActionResult GetHuntGroups()
        {
            try
            {
                var ret = new HuntGroupCollection().Load().OfType<jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup>().Where(item => CheckDeviceAccess(item)).ToList();
                return Ok(ret);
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
        /// Retrieves the specified huntgroup.
        /// </summary>
        /// <param name="id">The ID or Name of the huntgroup to retrieve.</param>
        /// <returns>The specified huntgroup.</returns>
        /// <response code="200">OK.Request successful.</response>
        /// <response code="401">User not authenticated.Send a request with valid Authorization header</response>
        /// <response code="404">Not Found.The server cannot find the requested resource.Check the URI for errors. If this resource has been moved or removed, no further action is necessary.</response>
        /// <response code="424">Failed Dependency. Request failed due to failure of a previous request.Even though the method is / was supported the action was not taken</response>
        /// <response code="502">Bad Gateway.The server encountered a bad gateway condition and could not complete your request.Try sending the request again</response>
        /// <response code="403">Forbidden.You do not have permission to view this directory or page.Use an account with permissions to access this resource.</response>
        /// <response code="400">Bad Request.The server cannot or will not process the request due to an apparent client error(e.g., malformed request syntax, too large size, invalid request message framing, or deceptive request routing).Verify request parameters are correct</response>
        /// <response code="500">Internal Server Error.The server encountered an unexpected condition that prevented it from fulfilling the request.</response>
        /// <doc>
        ///(GET|HEAD /api/v1/huntgroups/{id})
        ///</doc>
        [Route("{id}", Name = "GetHuntGroupById")]
        [ResponseType(typeof(HuntGroupModel))]
        public IHttpActionResult GetHuntGroupById(string id)
        {
            try
            {
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                    {
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    }

                    return BadRequest("Invalid input");
                }

                var ret = GetHuntGroupForRequest(id).ToModel();
                return Ok(ret);
            }
            catch (InvalidOperationException ex)
            {
                Logger.Log(this, ex);
                return new ForbiddenResult(this.Request, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Log(this, ex);
                return this.Unauthorized();
            }
            catch (DeviceNotFoundException ex)
            {
                Logger.Log(this, ex);
                return this.NotFound();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// This method is used to create a new 'HuntGroup' in the 'Dralelio' system.Note: The 'HuntGroup' resource ID will be automatically created if not provided in the request body.
        /// </summary>
        /// <response code="200">OK. HuntGroup Request Successful.</response>
        /// <response code="400">Bad Request. Your request had a malformed syntax.Please verify your request parameters and re-try.</response>
        /// <response code="401">User Not Authorized.Please send your request with valid values for Authorization header.</response>
        /// <response code="403">Forbidden. You do not have access with this service. Please contact your administrator to give you required permission to access this service.</response>
        /// <response code="404">Not Found. HuntGroup resource was not found at the specified location.Please verify your URI and re-try.</response>
        /// <response code="500">Internal Server Error. There is something wrong with the 'Dralelio' service. Please contact Elderix Support or Elderix administrator to correct this issue.</response>
        /// <response code="502">Bad Gateway.The server encountered a bad gateway condition and could not complete your request.Try sending the request again</response>
        /// <response code="424">Failed Dependency. Request failed due to failure of a previous request.Even though the method is / was supported the action was not taken</response>
        /// <doc>
        ///POST /api/v1/huntgroups
        ///</doc>
        [Route("", Name = "PostHuntGroup")]
        [ResponseType(typeof(ResourceCollection<HuntGroup>))]
        public IHttpActionResult PostHuntGroup([FromBody] HuntGroupModel value)
        {
            try
            {
                if (CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() { Create = true }) == false)
                {
                    return new ForbiddenResult(this.Request, Properties.Resources.InsufficientPermissions);
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                    {
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", value.Id.ToString());
                    }

                    return BadRequest("Invalid input");
                }

                if (HuntGroup.GetByID(value.Id) != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource", value.Id));
                }

                HuntGroup huntGroup;
                Guid guid;

                if (Guid.TryParse(value.Id.ToString(), out guid) && guid != Guid.Empty)
                {
                    huntGroup = jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup.New(guid);
                }
                else
                {
                    huntGroup = jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup.New();
                }

                huntGroup = AddOrUpdateHuntGroup(value, huntGroup);
                huntGroup.ValidateAndThrow();
                var response = huntGroup.Save();
                return Ok(response);
            }
            catch (BadRequestException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }

            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return this.InternalServerError(ex);
            }
        }

        /// <summary>
        /// This method returns the specified 'HuntGroup' resource. Once the 'HuntGroup' is retrieved successfully it will be updated with the new 'HuntGroup' object provided in the body of this message. When 'HuntGroup' is successfully updated, body of response method ('PUT') will contain the updated 'HuntGroup' object.
        /// </summary>
        /// <param name="id">'ID' of the resource(entity) which is going to be modified. 'ID' is required for this request. If the target resource is not found or an invalid 'ID' is provided then this method will return an error message in the body of response.
        /// </param>
        /// <response code="200">OK. HuntGroup Request Successful.</response>
        /// <response code="400">Bad Request. Your request had a malformed syntax.Please verify your request parameters and re-try.</response>
        /// <response code="401">User Not Authorized.Please send your request with valid values for Authorization header.</response>
        /// <response code="403">Forbidden. You do not have access with this service. Please contact your administrator to give you required permission to access this service.</response>
        /// <response code="404">Not Found. HuntGroup resource was not found at the specified location.Please verify your URI and re-try.</response>
        /// <response code="500">Internal Server Error. There is something wrong with the 'Dralelio' service. Please contact Elderix Support or Elderix administrator to correct this issue.</response>
        /// <response code="502">Bad Gateway.The server encountered a bad gateway condition and could not complete your request.Try sending the request again</response>
        /// <response code="424">Failed Dependency. Request failed due to failure of a previous request.Even though the method is / was supported the action was not taken</response>
        /// <doc>
        ///PUT /api/v1/huntgroups/{id}
        ///</doc>
        [Route("{id}", Name = "PutHuntGroup")]
        [ResponseType(typeof(HuntGroupModel))]
        public IHttpActionResult PutHuntGroup(string id, [FromBody] HuntGroupModel value)
        {
            try
            {
                if (CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() { Create = true }) == false)
                {
                    return new ForbiddenResult(this.Request, Properties.Resources.InsufficientPermissions);
                }

                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                    {
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", value.Id.ToString());
                    }

                    return BadRequest("Invalid input");
                }

                var huntGroup = GetHuntGroupForRequest(id);
                huntGroup = AddOrUpdateHuntGroup(value, huntGroup);
                huntGroup.ValidateAndThrow();
                var resp = huntGroup.Save();
                return this.Ok(resp.ToModel());
            }
            catch (BadRequestException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex.Message);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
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
        /// This method is used to delete the specified 'HuntGroup' using ID number.
        /// </summary>
        /// <param name="id">'ID' of the resource which is going to be deleted. 'ID' is required for this request. If the 'ID' cannot be parsed then this method will return an error message in the body of response.
        /// </param>
        /// <response code="200">OK. HuntGroup Request Successful.</response>
        /// <response code="400">Bad Request. Your request had a malformed syntax.Please verify your request parameters and re-try.</response>
        /// <response code="401">User Not Authorized.Please send your request with valid values for Authorization header.</response>
        /// <response code="403">Forbidden. You do not have access with this service. Please contact your administrator to give you required permission to access this service.</response>
        /// <response code="404">Not Found. HuntGroup resource was not found at the specified location.Please verify your URI and re-try.</response>
        /// <response code="500">Internal Server Error. There is something wrong with the 'Dralelio' service. Please contact Elderix Support or Elderix administrator to correct this issue.</response>
        /// <response code="502">Bad Gateway.The server encountered a bad gateway condition and could not complete your request.Try sending the request again</response>
        /// <response code="424">Failed Dependency. Request failed due to failure of a previous request.Even though the method is / was supported the action was not taken</response>
        /// <doc>
        ///DELETE /api/v1/huntgroups/{id}
        ///</doc>
        [Route("{id}", Name = "DeleteHuntGroup")]
        [ResponseType(typeof(HuntGroup))]
        public IHttpActionResult DeleteHuntGroup(string id)
        {
            try
            {
                if (this.CheckAccess("uuid://OPERATION/devicechangemanagment", new RuleParameters() { Create = true }) == false)
                {
                    return new ForbiddenResult(this.Request, Properties.Resources.InsufficientPermissions);
                }

                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                    {
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    }

                    return BadRequest("Invalid input");
                }

                HuntGroup HuntGroup = null;
                Guid guid;

                if (Guid.TryParse(id, out guid))
                {
                    HuntGroup = HuntGroup.GetByID(guid);
                }
                else
                {
                    return BadRequest($"The specified 'id'='{id}' could not be parsed, use POST to create a new HuntGroup");
                }

                if (HuntGroup != null && !CheckDeviceAccess(HuntGroup, null))
                {
                    return new ForbiddenResult(this.Request, Properties.Resources.InsufficientPermissions);
                }


                ConfigurationService.DeleteEntity<jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupCollection, HuntGroup>(HuntGroup);
                return Ok($"HuntGroup with 'ID'='{id}' has been deleted sucessfully");
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return BadRequest(ex);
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

        #endregion

        #region Private Methods

        /// <summary>
        /// Get HuntGroup by name...Enforce permissions.
        /// </summary>
        /// <param name="id">Unique Name OR Id of the HuntGroup</param>
        private HuntGroup GetHuntGroupForRequest(string id, RuleParameters accessRights = null)
        {
            var collection = new jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupCollection();

            Guid guid;
            if (Guid.TryParse(id, out guid))
            {
                collection.Where(HuntGroup.Properties.ID, guid, CriteriaOperator.Equals);
            }
            else
            {
                collection.Where(jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup.Properties.Name, id, CriteriaOperator.Like);
            }

            var huntGroup = collection.Load().OfType<jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup>().FirstOrDefault();

            if (huntGroup == null)
            {
                throw new DeviceNotFoundException(id);
            }

            if (!CheckDeviceAccess(huntGroup, accessRights))
            {
                throw new InvalidOperationException(ErrorReason.Security.ToString());
            }

            return huntGroup;
        }

        private HuntGroup AddOrUpdateHuntGroup(Elderix.DralelioConfig.Models.HuntGroupModel model, HuntGroup huntGroup)
        {
            // Update properties
            huntGroup.Name = SetIfNotNull(model.Name, huntGroup.Name);
            huntGroup.Reporting = SetIfNotNull(model.Reporting, huntGroup.Reporting);
            huntGroup.Dialable = SetIfNotNull(model.Dialable, huntGroup.Dialable);
            huntGroup.CosRefId = SetIfNotEmpty(model.CosRefId, huntGroup.CosRefId);
            huntGroup.PortState = SetIfNotEmpty(model.PortState, huntGroup.PortState);
            var previousMediaServerRefId = huntGroup.MediaServerRefId;
            huntGroup.MediaServerRefId = SetIfNotEmpty(model.MediaServerRefId, huntGroup.MediaServerRefId);
            if (previousMediaServerRefId != huntGroup.MediaServerRefId)
                huntGroup.SetMediaServer(jaltaRen.Configuration.BusinessObjects.MediaServerBase.GetByID(huntGroup.MediaServerRefId));

            huntGroup.Type = SetIfNotNull(model.Type, huntGroup.Type);
            huntGroup.Mode = SetIfNotNull(model.Mode, huntGroup.Mode);
            this.ConfigureMembership(model, huntGroup);
            return huntGroup;
        }

        private void SetParamsForTestingPurposesOnly(HuntGroupModel model, HuntGroup HuntGroup)
        {
            HuntGroup.CosRefId = new jaltaRen.Configuration.BusinessObjects.COSCollection().Load().OfType<jaltaRen.Configuration.BusinessObjects.COS>().FirstOrDefault().ID;
            HuntGroup.Type = jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupType.ANNOUNCEMENT;
            HuntGroup.Mode = jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupMode.SEQUENTIAL;
        }

        private void ConfigureMembership(HuntGroupModel model, jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup HuntGroup)
        {
            List<jaltaRen.Configuration.BusinessObjects.Extension> extensionsToMember = new List<jaltaRen.Configuration.BusinessObjects.Extension>();

            var nonMembers = HuntGroup.NonMembers;
            var members = HuntGroup.Members;

            //We will determine what groups we need to add.By using group types and extension
            //Don't add anything not of the proper type
            switch (HuntGroup.Type)
            {
                case HuntGroupType.DESTINATION_MUSIC:
                    extensionsToMember = new jaltaRen.Configuration.BusinessObjects.ExtensionCollection().Where(jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType, ExtensionType.TENANT_MUSIC_PLAYLIST).Load().OfType<jaltaRen.Configuration.BusinessObjects.Extension>().ToList();
                    break;

                case HuntGroupType.ANNOUNCEMENT:
                    extensionsToMember = new jaltaRen.Configuration.BusinessObjects.ExtensionCollection().Where(jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType, ExtensionType.ANNOUNC_SEQ).Load().OfType<jaltaRen.Configuration.BusinessObjects.Extension>().ToList();
                    break;

                case HuntGroupType.EXCEPTION_MUSIC:
                    extensionsToMember = new jaltaRen.Configuration.BusinessObjects.ExtensionCollection().Where(jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType, ExtensionType.DEFAULTED_EXCEPT_MUSIC).Load().OfType<jaltaRen.Configuration.BusinessObjects.Extension>().ToList();
                    break;

                default:
                    extensionsToMember = new jaltaRen.Configuration.BusinessObjects.ExtensionCollection().Where(jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType, ExtensionType.ANNOUNC_SEQ).Load().OfType<jaltaRen.Configuration.BusinessObjects.Extension>().ToList();
                    break;
            }

            //Remove extensions not included in the list
            if (model.memberRefIds != null && model.memberRefIds.Any())
            {
                foreach (var extId in HuntGroup.MemberIds)
                {
                    if (!model.memberRefIds.Contains(extId.ToString()))
                    {
                        //Remove it
                        HuntGroup.Members.Erase(extId);
                    }
                }

                //Add any from the 'default' collection
                foreach (var s in model.memberRefIds)
                {
                    Guid instId = Guid.Empty;
                    if (Guid.TryParse(s, out instId))
                    {
                        var ext = jaltaRen.Configuration.BusinessObjects.Extension.GetByID(instId);
                        if (extensionsToMember.Contains(ext))
                        {
                            HuntGroup.AddToGroup(HuntGroup.NonMembers.Find(ext.Name));
                        }
                    }
                    else
                    {
                        throw new BadRequestException("One of the specified memberRefIDs in the body could not be parsed!");
                    }
                }
            }
        }

        private static bool UpsertValue<T>(T value, Action<T> setValueAction)
        {
            if (value != null)
            {
                setValueAction.Invoke(value);
                return true;
            }

            return false;
        }
        #endregion

    }
}
