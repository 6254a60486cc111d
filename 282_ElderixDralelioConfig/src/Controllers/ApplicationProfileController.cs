using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Extensions;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using jaltaRen.Framework.Common.Logging;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using UrlRouteManager = Elderix.RenvoVik.Services.UrlRouteManager;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// This is the DRALELIO configuration controller for application profiles, it extends the <see cref="BaseApiController"/>, see that for more details. Below are the routes that are exposed.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/applicationprofiles")]
    [OpenApiTag("ApplicationProfile", Description = "Experimental")]
    public class ApplicationProfileController : BaseApiController
    {
        #region Private Variables

        private readonly IApplicationProfileService mProfileService;

        #endregion

        #region Constructors

        /// <summary>
        /// This is the controller constructor
        /// </summary>
        /// <param name="profileService">The instance of the <see cref="IApplicationProfileService"/> that will be injected</param>
        public ApplicationProfileController(IApplicationProfileService profileService)
        {
            mProfileService = profileService;
        }

        #endregion

        #region API Methods - GET

        /// <summary>
        /// This is the API method 'GetApplicationProfiles' with the url "api/v1/applicationprofiles/{appname}", it retrieves all the application profiles for a user
        /// </summary>
        /// <returns>The IHttpActionResult with the application profiles added as hyper-links for the caller</returns>
        /// <response code="200">The call succeeded. Resulting set of application profiles contained within the results object. <see cref="ResourceCollection{ApplicationProfileModel}"/></response>
        [Route("{appname}", Name = "GetApplicationProfilesByApplication")]
        [ResponseType(typeof(ResourceCollection<ApplicationProfileModel>))]
        public IHttpActionResult GetApplicationProfilesByApplication(string appname)
        {
            try
            {
                // Profiles are keyed by the caller's user attribute id, so a missing or non-GUID
                // value is answered with 401 rather than returning another user's data or an empty
                // list.
                if (!Guid.TryParse(Caller.UserAttributeId, out var userId))
                {
                    Logger.Log(this, Level.Error, "GetApplicationProfilesByApplication - There is no 'UserAttributeId' field in the calling identity");
                    return Unauthorized();
                }

                // The select runs inside ToList, so every returned profile gets its self link
                // before the collection is wrapped for the response.
                var collection = ODataMyCollection(odata => mProfileService.GetApplicationProfilesByUser(userId, appname)
                               .Select(item =>
                               {
                                   AddLinks(Request, item);
                                   return item;
                               }).ToList());
                return Ok(collection);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        /// <summary>
        /// This is the API method 'GetProfile' with the url "api/v1/applicationprofiles/{appname}/{profilenameorid}", that gets an application profile based on the name or ID
        /// </summary>
        /// <param name="appname">The name of the application the profile belongs to</param>
        /// <param name="profilenameorid">The name or id</param>
        /// <returns>The IHttpActionResult with the hyper linked resource JSON (if the user has access)</returns>
        /// <response code="200">The call succeeded. Resource is contained within results object. <see cref="ApplicationProfileModel"/></response>
        [Route("{appname}/{profilenameorid}", Name = "GetApplicationProfileByApplicationAndProfileId")]
        [ResponseType(typeof(ApplicationProfileModel))]
        public IHttpActionResult GetApplicationProfileByApplicationAndProfileId(string appname, string profilenameorid)
        {
            try
            {
                if (!Guid.TryParse(Caller.UserAttributeId, out var userId))
                {
                    Logger.Log(this, Level.Error, "GetApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return Unauthorized();
                }

                // Only profiles owned by this user are looked up; a name or id that matches
                // nothing for this user gives 404, even if it exists for someone else.
                var profile = mProfileService.GetApplicationProfileByUser(userId, appname, profilenameorid);
                if (profile == null)
                {
                    return NotFound();
                }

                // Links are added after the null check because building the self link reads the
                // profile's application and id.
                AddLinks(Request, profile);

                return Ok(profile);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        #endregion

        #region API Methods - POST

        /// <summary>
        /// 'POST' method, this is the URL: "api/v1/applicationprofiles", for adding application profile objects
        /// </summary>
        /// <param name="value">The application profile</param>
        /// <returns>Ok IHttpActionResult for anybody who can call </returns>
        /// <response code="200">Success</response> 
        /// <response code="401">Unauthenticated</response>    
        /// <response code="403">Forbidden</response> 
        [Route("", Name = "PostApplicationProfileByApplicationAndProfileId")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostApplicationProfileByApplicationAndProfileId([FromBody] ApplicationProfileModel value)
        {
            try
            {
                // Checked before the caller so a missing or unparseable body returns 400 without
                // touching the identity.
                if (value == null) return BadRequest("The body was null or could not be deserialzed");

                if (!Guid.TryParse(Caller.UserAttributeId, out var userId))
                {
                    Logger.Log(this, Level.Error, "PostApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return Unauthorized();
                }

                // the ID in the body must be generated and set in the body, to make sure the consumer knows what the ID is
                value.Id = Guid.NewGuid();

                await mProfileService.AddOrUpdateApplicationProfile(userId, value);
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return BadRequest(ve);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }

            return Ok();
        }


        #endregion

        #region API Methods - PUT

        /// <summary>
        /// 'PUT' method, this is the URL: "api/v1/applicationprofiles/{appname}/{profilenameorid}", for adding or editing application profile objects
        /// </summary>
        /// <param name="value">The application profile</param>
        /// <returns>Ok IHttpActionResult for anybody who can call </returns>
        /// <response code="200">Success</response> 
        /// <response code="401">Unauthenticated</response>    
        /// <response code="403">Forbidden</response> 
        [Route("{appname}/{profilenameorid}", Name = "PutApplicationProfileByApplicationAndProfileId")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutApplicationProfileByApplicationAndProfileId(string appName, string profileNameOrId, [FromBody] ApplicationProfileModel value)
        {
            try
            {
                if (value == null) return BadRequest("The body was null or could not be deserialzed");

                if (!Guid.TryParse(Caller.UserAttributeId, out var userId))
                {
                    Logger.Log(this, Level.Error, "PutApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return Unauthorized();
                }

                // The profile addressed by the URL is the one added or updated, whatever the body says.
                value.Application = appName;
                var existing = mProfileService.GetApplicationProfileByUser(userId, appName, profileNameOrId);
                if (existing != null)
                {
                    value.Id = existing.Id;
                    value.Name = existing.Name;
                }
                else if (Guid.TryParse(profileNameOrId, out var profileId))
                {
                    value.Id = profileId;
                }
                else
                {
                    value.Id = Guid.NewGuid();
                    value.Name = profileNameOrId;
                }

                await mProfileService.AddOrUpdateApplicationProfile(userId, value);
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return BadRequest(ve);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }

            return Ok();
        }

        #endregion

        #region API Methods - DELETE

        /// <summary>
        /// 'DELETE' method, this is the URL: "api/v1/applicationprofiles/{appname}/{profilenameorid}", for deleting an application profile
        /// </summary>
        /// <param name="appname">The name of the application the profile belongs to</param>
        /// <param name="profilenameorid">The id or name of the application profile</param>
        /// <returns>Ok IHttpActionResult for anybody who can call </returns>
        /// <response code="200">Success</response> 
        /// <response code="401">Unauthenticated</response>    
        /// <response code="403">Forbidden</response> 
        [Route("{appname}/{profilenameorid}", Name = "DeleteApplicationProfileByApplicationAndProfileId")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteApplicationProfileByApplicationAndProfileId(string appname, string profilenameorid)
        {
            try
            {
                if (!Guid.TryParse(Caller.UserAttributeId, out var userId))
                {
                    Logger.Log(this, Level.Error, "DeleteApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return Unauthorized();
                }

                // Nothing here reports whether a profile was actually removed, so this returns 200
                // whenever the service call does not throw.
                await mProfileService.DeleteApplicationProfile(userId, appname, profilenameorid);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
            return Ok();
        }
        #endregion

        #region Hateoas Methods

        /// <summary>
        /// Builds the self link from the profile's application and id, never its name, so the link
        /// stays valid after a rename; the route name must match the GET-by-id route above.
        /// </summary>
        public static void AddLinks(HttpRequestMessage request, ApplicationProfileModel model)
        {
            // The tuple supplies values for {appname} and {profilenameorid} in that order.
            var url = UrlRouteManager.GetUrl(request, "GetApplicationProfileByApplicationAndProfileId", new { appname = model.Application, profilenameorid = model.Id.ToString() });
            model.AddLink("self", url, false);
        }

        #endregion
    }
}
