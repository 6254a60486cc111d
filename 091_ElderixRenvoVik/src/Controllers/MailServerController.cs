/*
 * Exposes SMTPServer entities as a REST resource under api/v1/mailservers, reading them from the
 * observable entity cache and writing changes through the configuration service. The list and
 * by-id reads convert each entity to a MailServerModel and attach a self link. Create and update
 * both pass through AddOrUpdate, which copies the supplied fields onto the entity, validates it
 * and saves it. When the enterprise uses site-based security, reads, updates and deletes hide or
 * refuse servers whose site differs from the caller's, unless the caller is the system. Failures
 * are logged and returned as HTTP error results rather than rethrown.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using System;
using System.Threading.Tasks;
using System.Web.Http;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using System.Net.Http;
using System.Web.Http.Description;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using System.Linq;

namespace Elderix.RenvoVik.Controllers
{

    [Authorize]
    [RoutePrefix("api/v1/mailservers")]
    [ApiExplorerSettings(IgnoreApi = false)]
    [OpenApiTag("MailServer", Description = "Provides access to media servers associated to this enterprise")]
    public class MailServerController : BaseApiController
    {
        /// <summary>
        /// Used only for saving and deleting; all lookups go through the entity cache instead.
        /// </summary>
        private readonly IConfiguration mConfiguration;
        private readonly IObservableEntityCache mEntityCache;
        /// <summary>
        /// Set once when the controller is constructed, from the enterprise's UseSiteBasedSecurity
        /// flag; when false, every site check below is skipped and all callers see all servers.
        /// </summary>
        private readonly bool mIsMultiTenant;

        public MailServerController(IConfiguration configuration, IObservableEntityCache entityCache)
        {
            mConfiguration = configuration;
            mEntityCache = entityCache;

            // If the enterprise cannot be read, the exception is logged and rethrown, so
            // construction fails and no action runs with the tenancy flag unset.
            try
            {
                mIsMultiTenant = mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }

        [Route("", Name = "GetMailServer")]
        [ResponseType(typeof(ResourceCollection<Models.MailServerModel>))]
        public IHttpActionResult GetMailServer()
        {
            try
            {
                // The filtered and mapped sequence is handed to ODataMyCollection; an
                // ODataException raised there becomes a 400 below.
                ResourceCollection collection = ODataMyCollection(odata =>
                {
                    return mEntityCache.GetDevices<SMTPServer>().Where(ms =>
                    {
                        var retVal = true;
                        // Example: in a multi-tenant setup, a non-system caller at site A keeps
                        // servers at site A and loses those at site B, while system callers keep
                        // everything.
                        if (mIsMultiTenant && !Caller.IsSystem && ms.SiteRefId != Caller.SiteRefId) { retVal = false; }
                        return retVal;
                    }).Select(item =>
                    {
                        var m = item.ToModel();
                        // Each item gets its own self link before it goes into the collection.
                        AddLinks(Request, m);
                        return m;
                    });
                });

                // Adds a link built from the collection's own self href plus an {id} placeholder,
                // so clients can form item URLs from it.
                collection.AddLink("mailserver", collection.Links.self.href + "/{id}", true);
                return this.Ok(collection);
            }
            catch (Microsoft.OData.ODataException ex)
            {
                Logger.Log(this, ex);
                // A malformed OData query is the client's error, so it returns 400 with the
                // parser's message instead of 500.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /** @interface apiIgnore */
        [Route("", Name = "PostMailServer")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(MailServerModel))]
        public async Task<IHttpActionResult> PostMailServer([FromBody]MailServerModel value)
        {
            // A body that could not be bound arrives as null and is rejected before the cache is
            // touched.
            if (value == null) { return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object"); }

            try
            {
                SMTPServer item = mEntityCache.GetDevice<SMTPServer>(value.Id);

                // Test if device exists first
                if (item != null) { return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a PUT to update this resource"); }
                // An empty Id lets Entity.New() create the entity without a caller-chosen id; any
                // other Id is kept, and the check above has ensured the cache does not already
                // hold it.
                item = value.Id == Guid.Empty ? Entity<SMTPServer>.New() : Entity<SMTPServer>.New(value.Id);

                // The entity returned by SaveMailServer, not the local one, is converted and sent
                // back.
                var s = (await AddOrUpdate(value, item)).ToModel();
                AddLinks(Request, s);

                // The Location header of the 201 response points at the GetMailServerById route
                // for the new id.
                var location = UrlRouteManager.GetUrl(Request, "GetMailServerById", new { id = s.Id.ToString() });
                return Created(location, s);
            }
            catch (ValidationException exVal)
            {
                Logger.Log(this, exVal);
                return new ValidationFailedResult(Request, exVal.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        [Route("{id}", Name = "GetMailServerById")]
        [ResponseType(typeof(MailServerModel))]
        public IHttpActionResult GetMailServerById(string id)
        {
            try
            {
                // The id string is matched loosely through IsFuzzyIdentifierMatch rather than
                // parsed as a Guid; if several servers match, the first one wins.
                var item = mEntityCache.GetDevices<SMTPServer>(x => x.IsFuzzyIdentifierMatch(id)).FirstOrDefault();
                if (item == null) { return NotFound(); }

                // Existence is checked before site, so a caller from another site gets 403 for a
                // server that exists, and 404 only when nothing matches.
                if (mIsMultiTenant && !Caller.IsSystem && item.SiteRefId != Caller.SiteRefId) { return new ForbiddenResult(Request, ErrorReason.Security.ToString()); }

                var model = item.ToModel();
                AddLinks(Request, model);
                return this.Ok(model);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /** @interface apiIgnore */
        [Route("{id}", Name = "PutMailServerById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(MailServerModel))]
        public async Task<IHttpActionResult> PutMailServerById(string id, [FromBody]MailServerModel value)
        {
            if (value == null) { return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object"); }

            try
            {
                // PUT never creates anything: an unknown id returns 404, unlike POST.
                SMTPServer item = mEntityCache.GetDevices<SMTPServer>(x => x.IsFuzzyIdentifierMatch(id)).FirstOrDefault();
                if (item == null) { return NotFound(); }

                if (mIsMultiTenant && !Caller.IsSystem && item.SiteRefId != Caller.SiteRefId) { return new ForbiddenResult(Request, ErrorReason.Security.ToString()); }

                // Only fields present in the body change; the rules are in AddOrUpdate.
                var s = (await AddOrUpdate(value, item)).ToModel();
                AddLinks(Request, s);
                return this.Ok(s);
            }
            catch (ValidationException exVal)
            {
                Logger.Log(this, exVal);
                return new ValidationFailedResult(Request, exVal.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /** @interface apiIgnore */
        [Route("{id}", Name = "DeleteMailServerById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteMailServerById(string id)
        {
            try
            {
                var item = mEntityCache.GetDevices<SMTPServer>(x => x.IsFuzzyIdentifierMatch(id)).FirstOrDefault();
                if (item == null) { return NotFound(); }

                if (mIsMultiTenant && !Caller.IsSystem && item.SiteRefId != Caller.SiteRefId) { return new ForbiddenResult(Request, ErrorReason.Security.ToString()); }

                // Ok is returned only after this delete completes; any exception from it becomes a
                // 500.
                await mConfiguration.DeleteMailServer(item);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        /// <summary>
        /// Sets the model's self link to the GetMailServerById URL for its Id; every model this
        /// controller returns passes through here.
        /// </summary>
        public static void AddLinks(HttpRequestMessage request, MailServerModel model)
        {
            // Self reference
            var selfUrl = UrlRouteManager.GetUrl(request, "GetMailServerById", new { id = model.Id.ToString() });
            model.AddLink("self", selfUrl);
        }

        /// <summary>
        /// Applies a partial update: strings overwrite only when non-empty, and nullable values
        /// only when they hold a value, so no field can be cleared here. For example, a body
        /// carrying only SmtpPort = 587 changes Port and leaves Name, passwords and every other
        /// field as they were. POST uses the same rules, so fields it omits keep the defaults from
        /// Entity.New(). If validation fails nothing is saved, and POST and PUT turn a
        /// ValidationException into a validation-failed result.
        /// </summary>
        private async Task<SMTPServer> AddOrUpdate(MailServerModel value, SMTPServer item)
        {
            if (!string.IsNullOrEmpty(value.Name)) { item.Name = value.Name; }

            // SMTP
            if (!string.IsNullOrEmpty(value.SmtpServer)) { item.OutgoingServerName = value.SmtpServer; }
            if (value.SmtpUsesSsl != null) { item.EnableSSL = value.SmtpUsesSsl.Value; }
            if (value.SmtpPort != null) { item.Port = value.SmtpPort.Value; }
            if (value.SmtpConnectionTimeoutSeconds != null) { item.OutgoingConnectionTimeout = value.SmtpConnectionTimeoutSeconds.Value; }
            if (!string.IsNullOrEmpty(value.SmtpFromName)) { item.FromName = value.SmtpFromName; }
            if (!string.IsNullOrEmpty(value.SmtpFromEmail)) { item.FromEmailAddress = value.SmtpFromEmail; }

            if (value.SmtpAuthenticationRequired != null) { item.IsSMTPAutheticationRequired = value.SmtpAuthenticationRequired.Value; }
            if (!string.IsNullOrEmpty(value.SmtpUsername)) { item.Username = value.SmtpUsername; }
            // The stored password is replaced only when a non-empty one is sent, so an update that
            // omits it keeps the existing password.
            if (!string.IsNullOrEmpty(value.SmtpPassword)) { item.Password = value.SmtpPassword; }

            // POP3/IMAP
            if (!string.IsNullOrEmpty(value.IncommingServerName)) { item.IncommingServerName = value.IncommingServerName; }
            if (value.IncommingEnableTLS != null) { item.IncommingEnableTLS = value.IncommingEnableTLS.Value; }
            if (value.IncommingPort != null) { item.IncommingPort = value.IncommingPort.Value; }
            if (value.IncommingConnectionTimeout != null) { item.IncommingConnectionTimeout = value.IncommingConnectionTimeout.Value; }
            if (!string.IsNullOrEmpty(value.IncommingFolder)) { item.IncommingFolder = value.IncommingFolder; }
            if (!string.IsNullOrEmpty(value.IncomingEmailAliases)) { item.EmailAliases = value.IncomingEmailAliases; }

            // This flag is stored on its own; the incoming username, password and domain below are
            // still copied when supplied, whatever its value.
            if (value.IncommingUserInfoSameAsOutgoingUserInfo != null) { item.IncommingUserInfoSameAsOutgoingUserInfo = value.IncommingUserInfoSameAsOutgoingUserInfo.Value; }
            if (!string.IsNullOrEmpty(value.IncommingUsername)) { item.IncommingUsername = value.IncommingUsername; }
            if (!string.IsNullOrEmpty(value.IncommingPassword)) { item.IncommingPassword = value.IncommingPassword; }
            if (!string.IsNullOrEmpty(value.IncommingDomain)) { item.IncommingDomain = value.IncommingDomain; }

            // Test that the entity is ok
            item.ValidateAndThrow();

            // Push entity update to the notification framework
            return await mConfiguration.SaveMailServer(item);
        }

    }
}
