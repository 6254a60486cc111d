/*
 * Serves per-user application profiles over HTTP: list by application, fetch one, create,
 * add-or-update, and delete. Every action first parses the caller's UserAttributeId as a Guid and
 * returns 401 when it is missing or malformed. That user id is then handed to
 * IApplicationProfileService together with the route values. The two read actions also filter by
 * site, using a flag taken once in the constructor from the cached Enterprise: callers who are not
 * system users see only profiles of their own site or with an empty site. Returned profiles get a
 * "self" link from AddLinks, and unexpected exceptions are logged and returned as 500.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Microsoft.OData.Edm;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

namespace Elderix.RenvoVik.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/applicationprofiles")]
    [OpenApiTag("ApplicationProfile", Description = "Experimental")]
    public class ApplicationProfileController : BaseApiController
    {
        private readonly IApplicationProfileService mProfileService;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Set once at construction. When true and the caller is not a system caller, the GET
        /// actions restrict profiles to the caller's site or to site-less profiles.
        /// </summary>
        private readonly Boolean mIsMultiTenant;

        public ApplicationProfileController(IApplicationProfileService profileService, IObservableEntityCache entityCache)
        {
            this.mProfileService = profileService;
            this.mEntityCache = entityCache;
            // A failure here is logged and rethrown, so no controller is built with site filtering
            // wrongly turned off.
            try
            {
                // The value is taken from the cached Enterprise device at construction, so this
                // instance never sees a later change to UseSiteBasedSecurity.
                this.mIsMultiTenant = mEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.Enterprise>().UseSiteBasedSecurity; //MultiTenant
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        [Route("{appname}", Name = "GetApplicationProfilesByApplication")]
        [ResponseType(typeof(ResourceCollection<ApplicationProfileModel>))]
        public IHttpActionResult GetApplicationProfilesByApplication(string appname)
        {
            try
            {
                // TryParse fails on a null, empty or malformed attribute, so such callers get 401
                // before the service is called.
                if (!Guid.TryParse(this.Caller.UserAttributeId, out Guid userId))
                {
                    Logger.Log(this, Level.Error, $"GetApplicationProfilesByApplication - There is no 'UserAttributeId' field in the calling identity");
                    return this.Unauthorized();
                }

                // The delegate receives the OData query options but does not read them itself; it
                // only builds the filtered, linked sequence.
                ResourceCollection collection = this.ODataMyCollection(delegate (ODataQueryOptions odata)
                {
                    var filtered = this.mProfileService.GetApplicationProfilesByUser(userId, appname).Where(p =>
                    {
                        // Example: with multi-tenancy on, a non-system caller at site A keeps
                        // profiles whose Site is A or Guid.Empty and loses site B's. With
                        // multi-tenancy off, or for a system caller, every profile passes.
                        return (mIsMultiTenant && !Caller.IsSystem ? p.Site == Caller.SiteRefId || p.Site == Guid.Empty : true);
                    });
                    // AddLinks changes the item in place and the same instance is returned.
                    // Because Select is lazy, the links are added only when the sequence is
                    // enumerated.
                    return filtered.Select(item =>
                    {
                        AddLinks(this.Request, item);
                        return item;
                    });
                });

                return this.Ok(collection);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{appname}/{profilenameorid}", Name = "GetApplicationProfileByApplicationAndProfileId")]
        [ResponseType(typeof(ApplicationProfileModel))]
        public IHttpActionResult GetApplicationProfileByApplicationAndProfileId(string appname, string profilenameorid)
        {
            try
            {
                if (!Guid.TryParse(this.Caller.UserAttributeId, out Guid userId))
                {
                    Logger.Log(this, Level.Error, $"GetApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return this.Unauthorized();
                }

                // The route value goes to the service unchanged. A null result gives 404 before
                // any site check, so a missing profile never yields 403.
                var profile = mProfileService.GetApplicationProfileByUser(userId, appname, profilenameorid);
                if (profile == null)
                    return this.NotFound();

                // This is the list filter's rule negated: the request is refused only when the
                // profile's site differs from the caller's and the profile is not site-less.
                if (mIsMultiTenant && !Caller.IsSystem && (this.Caller.SiteRefId != profile.Site && profile.Site != Guid.Empty))
                {
                    return new ForbiddenResult(this.Request, ErrorReason.Security.ToString());
                }

                AddLinks(this.Request, profile);
                return this.Ok(profile);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("", Name = "PostApplicationProfileByApplicationAndProfileId")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostApplicationProfileByApplicationAndProfileId([FromBody] ApplicationProfileModel value)
        {
            try
            {
                // The body is checked before the caller's identity, so a missing body yields 400
                // even for a caller without a user id.
                if (value == null)
                    return BadRequest("The body was null or could not be deserialzed");

                if (!Guid.TryParse(this.Caller.UserAttributeId, out Guid userId))
                {
                    Logger.Log(this, Level.Error, $"PostApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return this.Unauthorized();
                }
                // Any Id sent by the client is overwritten, so a POST always stores the profile
                // under a fresh id.
                value.Id = Guid.NewGuid();

                await this.mProfileService.AddOrUpdateApplicationProfile(userId, value);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                // Validation failures raised during the save come back as a validation-failed
                // result with their message instead of a 500.
                return new ValidationFailedResult(this.Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            return this.Ok();
        }

        [Route("{appname}/{profilenameorid}", Name = "PutApplicationProfileByApplicationAndProfileId")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutApplicationProfileByApplicationAndProfileId(string appName, string profileNameOrId, [FromBody] ApplicationProfileModel value)
        {
            try
            {
                if (value == null)
                    return BadRequest("The body was null or could not be deserialzed");

                if (!Guid.TryParse(this.Caller.UserAttributeId, out Guid userId))
                {
                    Logger.Log(this, Level.Error, $"PutApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return this.Unauthorized();
                }
                // The profile addressed by the route is the one added or updated, whatever the body says.
                value.Application = appName;
                // The route value decides Id and Name, in three cases. If an existing profile
                // matches, its Id and Name are kept and it is updated. Otherwise, if the route
                // value parses as a Guid, that Guid becomes the Id and the body's Name stays.
                // Otherwise the route value becomes the Name under a new Id. Example: PUT
                // .../myapp/dark with no profile "dark" stores a new profile named "dark".
                var existing = this.mProfileService.GetApplicationProfileByUser(userId, appName, profileNameOrId);
                if (existing != null)
                {
                    value.Id = existing.Id;
                    value.Name = existing.Name;
                }
                else if (Guid.TryParse(profileNameOrId, out Guid profileId))
                {
                    value.Id = profileId;
                }
                else
                {
                    value.Id = Guid.NewGuid();
                    value.Name = profileNameOrId;
                }
                await this.mProfileService.AddOrUpdateApplicationProfile(userId, value);
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(this.Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
            return this.Ok();
        }

        [Route("{appname}/{profilenameorid}", Name = "DeleteApplicationProfileByApplicationAndProfileId")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteApplicationProfileByApplicationAndProfileId(string appname, string profilenameorid)
        {
            try
            {
                if (!Guid.TryParse(this.Caller.UserAttributeId, out Guid userId))
                {
                    Logger.Log(this, Level.Error, $"DeleteApplicationProfileByApplicationAndProfileId - There is no 'UserAttributeId' field in the calling identity");
                    return this.Unauthorized();
                }
                // No lookup or site check is made here; the raw name-or-id goes straight to the
                // service, and 200 is returned whenever no exception is thrown.
                await this.mProfileService.DeleteApplicationProfile(userId, appname, profilenameorid);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

            return this.Ok();
        }

        public static void AddLinks(HttpRequestMessage request, ApplicationProfileModel model)
        {
            // The link is built from the named single-profile route with the profile's Id, so the
            // "self" link always addresses the profile by id, never by name.
            string _url = UrlRouteManager.GetUrl(request, "GetApplicationProfileByApplicationAndProfileId", new { appname = model.Application, profilenameorid = model.Id.ToString() });
            model.AddLink("self", _url);
        }
    }
}
