using System;
using System.Linq;
using System.Threading.Tasks;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using Microsoft.OData;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using NSwag.Annotations;

namespace Elderix.RenvoVik.Controllers
{
    using Route = System.Web.Http.RouteAttribute;
    using RoutePrefix = System.Web.Http.RoutePrefixAttribute;

    /// <summary>
    /// Provides operations to manage Contacts.
    /// </summary>
    [RoutePrefix("api/v1/contacts")]
    [System.Web.Http.Authorize]
    [System.Web.Http.Description.ApiExplorerSettings(IgnoreApi = true)]
    [OpenApiTag("Contacts", Description = "Experimental<br />Provides access to personal and shared contacts in the system. Also includes directory search for third party directory services like AD")]

    public class ContactsController : BaseConfigApiController
    {
        private readonly IStatistics mStatistics;

        public ContactsController(IStatistics statistics, IConfiguration configuration, ISecurity securityService, IObservableEntityCache entityCache)
            : base(configuration, securityService, entityCache)
        {
            // The statistics service is kept on the controller, but no action in this class uses
            // it.
            mStatistics = statistics;
        }

        /// <summary>
        /// Retrieves all Contacts that belong to the current authenticated user, or to the system account.
        /// </summary>
        /// <name>GetContacts</name>
        /// <filter>
        /// <parameter name="ids" value="The Ids of the resources (comma separated string)." />
        /// <parameter name="$count" value="Include the item count in the result set representation." />
        /// <parameter name="$expand" value="Succified properties will be included inline in the object." />
        /// <parameter name="$filter" value="An OData query expression used to filter results." />
        /// <parameter name="$orderby" value="An OData query expression used to sort results." />
        /// <parameter name="$skip" value="Controls the paging offset of results." />
        /// <parameter name="$select" value="Succified properties will be in the returned object." />
        /// <parameter name="$top" value="Controls the max number of items returned." />
        /// </filter>
        [Route("", Name = nameof(GetContacts))]
        [System.Web.Http.Description.ResponseType(typeof(ResourceCollection<ContactModel>))]
        public System.Web.Http.IHttpActionResult GetContacts()
        {
            try
            {
                var php = this.ODataMyCollection<ContactModel>(odata =>
                {
                    // The list holds shared contacts, whose FKUser is Guid.Empty, together with
                    // the caller's own personal contacts. The visibility rule is written out again
                    // here instead of calling IsVisibleTo, so the two must be kept in agreement.
                    return EntityCache.GetDevices<Contact>(item => item.FKUser == Guid.Empty || item.FKUser.ToString() == Caller.UserAttributeId)
                        .Select(item => item.ToModel());
                });

                return this.Ok(php);
                
            }
            catch (ODataException ex)
            {
                Logger.Log(this, ex);
                // OData query errors from parsing or validation become 400 responses with their
                // message. Anything else becomes a 500.
                return BadRequest(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Creates a new Contact which is either tied to a service user, or the system.
        /// </summary>
        /// <name>PostContact</name>
        [Route("", Name = nameof(PostContact))]
        [System.Web.Http.Description.ResponseType(typeof(ContactModel))]
        public async Task<System.Web.Http.IHttpActionResult> PostContact([System.Web.Http.FromBody]ContactModel value)
        {
            if (value == null)
            {
                return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
            }

            try
            {
                // A missing Id is treated as all-zero. A malformed Id is reported as a validation
                // failure.
                Guid parsedId = Guid.Empty;
                if (!string.IsNullOrEmpty(value.Id) && !Guid.TryParse(value.Id, out parsedId))
                {
                    return new ValidationFailedResult(Request, $"The id {value.Id} is not a valid identifier");
                }

                var item = EntityCache.GetDevice<Contact>(parsedId);
                if (item != null)
                {
                    return BadRequest($"The id {value.Id} already exists in the database. Specify a unique id or use a " +
                        $"PUT to update this resource");
                }

                // An all-zero Id means the caller did not choose one, so Contact.New supplies the
                // identity.
                if (parsedId == Guid.Empty)
                {
                    item = Contact.New();
                }
                else
                {
                    item = Contact.New(parsedId);
                }

                var result = (await AddOrUpdate(value, item)).ToModel();
                // Embedded resources are copied back from the request because ToModel builds a new
                // model from the saved contact.
                result.Embedded = value.Embedded;
                var path = UrlRouteManager.GetUrl(Request, nameof(GetContactById), new { id = result.Id });
                return Created(path, result);
                
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Gets a contact by its id.
        /// </summary>
        /// <name>GetContactById</name>
        /// <filter>
        /// <parameter name="$expand" value="Succified properties will be included inline in the object." />
        /// <parameter name="$select" value="Succified properties will be in the returned object." />
        /// </filter>
        [Route("{id}", Name = nameof(GetContactById))]
        [System.Web.Http.Description.ResponseType(typeof(ContactModel))]
        public System.Web.Http.IHttpActionResult GetContactById(string id)
        {
            try
            {
                var callerId = Caller.UserAttributeId;
                // A contact that exists but is another user's personal contact gives 404, the same
                // as a missing one, so other users' ids are not revealed.
                var component = EntityCache.GetDevice<Contact>(item => item.IsFuzzyIdentifierMatch(id) && IsVisibleTo(item, callerId));
                if (component == null)
                {
                    return NotFound();
                }

                var model = component.ToModel();
                return Ok(model);
                
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Edits/saves an existing contact which is either tied to a service user, or the system.
        /// </summary>
        /// <name>PutContactById</name>
        [Route("{id}", Name = nameof(PutContactById))]
        [System.Web.Http.Description.ResponseType(typeof(ContactModel))]
        public async Task<System.Web.Http.IHttpActionResult> PutContactById(string id, [System.Web.Http.FromBody]ContactModel value)
        {
            if (value == null)
            {
                return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
            }

            try
            {
                var callerId = Caller.UserAttributeId;
                var item = EntityCache.GetDevice<Contact>(i => i.IsFuzzyIdentifierMatch(id) && IsVisibleTo(i, callerId));
                if (item == null)
                {
                    return NotFound();
                }

                // PUT runs the same AddOrUpdate as POST, so the body can change IsPersonal and
                // move the contact between personal and shared.
                var result = (await AddOrUpdate(value, item)).ToModel();
                return Ok(result);
                
                
            }
            catch (ValidationException ex)
            {
                Logger.Log(this, ex);
                return new ValidationFailedResult(Request, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }

        /// <summary>
        /// Removes a contact from the system.
        /// </summary>
        /// <name>DeleteContactById</name>
        [Route("{id}", Name = nameof(DeleteContactById))]
        public async Task<System.Web.Http.IHttpActionResult> DeleteContactById(string id)
        {
            try
            {
                var callerId = Caller.UserAttributeId;
                // The same visibility check as read and update applies, so users can only delete
                // shared contacts or their own.
                var item = EntityCache.GetDevice<Contact>(i => i.IsFuzzyIdentifierMatch(id) && IsVisibleTo(i, callerId));
                if (item == null)
                {
                    return NotFound();
                }

                await ConfigurationService.DeleteContact(item);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

            return Ok();
        }

        private static bool IsVisibleTo(Contact item, string userAttributeId)
        {
            return item.FKUser == Guid.Empty || item.FKUser.ToString() == userAttributeId;
        }

        private async Task<Contact> AddOrUpdate(ContactModel value, Contact item)
        {
            // An empty name leaves the current name in place. The email, phone and mobile fields
            // below are always overwritten, even with null, so leaving one out of the body clears
            // it.
            var oldName = item.Name;
            var oldEmailAddress = item.EmailAddress;
            var oldPhoneNumber = item.PhoneNumber;
            var oldSMSNumber = item.SMSNumber;
            var oldFKUser = item.FKUser;

            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = value.Name;
            }

            item.EmailAddress = value.Email;
            item.PhoneNumber = value.Phone;
            item.SMSNumber = value.MobilePhone;
            // A personal contact is always assigned to the caller. It cannot be created for, or
            // handed over to, another user through this path.
            item.FKUser = value.IsPersonal ? new Guid(Caller.UserAttributeId) : Guid.Empty;

            // Validation runs after the fields are set and before saving. A failure throws a
            // ValidationException, which the actions turn into a validation-failed response. On
            // failure the previous field values are put back on the item.
            try
            {
                item.ValidateAndThrow();
            }
            catch (ValidationException)
            {
                item.Name = oldName;
                item.EmailAddress = oldEmailAddress;
                item.PhoneNumber = oldPhoneNumber;
                item.SMSNumber = oldSMSNumber;
                item.FKUser = oldFKUser;
                throw;
            }

            var result = await ConfigurationService.SaveContact(item);

            return result;
        }
    }
}
