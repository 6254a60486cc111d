/*
 * Serves account codes over the api/v1/accountcodes routes for listing, creating, reading,
 * updating and deleting. Reads come from the entity cache. They keep only codes the caller may
 * access, drop codes whose reporting value starts with a dash and, when site-based security is on,
 * drop codes from other sites. Single-item actions resolve the id through
 * GetAccountCodeForRequest, which throws exceptions that each action maps to 404 or 401. Writes go
 * through AddOrUpdate, which copies model fields onto the entity, validates it and saves it
 * through the configuration service. The client listing routes return the filtered codes arranged
 * as a tree of categories or groups.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using Microsoft.OData;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller, and ApiExplorer ignores the controller while
    /// NSwag still gets a tag description for it.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/accountcodes")]
    [ApiExplorerSettings(IgnoreApi = true)]
    [OpenApiTag("AccountCodes", Description = "Experimental<br />Provides administrative access to account codes")]
    public class AccountCodeController : BaseConfigApiController
    {
        /// <summary>
        /// Set only in the constructor from the enterprise's UseSiteBasedSecurity. When true, each
        /// listing and single-item lookup also requires the item's SiteRefId to equal the caller's.
        /// </summary>
        private readonly bool mIsMultiTenant;

        /// <summary>
        /// Because the flag is read here, each controller instance keeps the enterprise setting it
        /// saw when it was built.
        /// </summary>
        public AccountCodeController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache)
            : base(configuration, security, entityCache)
        {
            try
            {
                // If the enterprise device cannot be read, the failure is logged and rethrown,
                // so no controller is built with site filtering wrongly turned off.
                mIsMultiTenant = EntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                throw;
            }
        }

        #region Client Account Codes
        /// <summary>
        ///     Gets account codes of a certain type.
        /// </summary>
        /// <param name="type">account type being requested: status, classification or account</param>
        /// <returns>Returns a collection of account codes.</returns>
        [Route("client/checkSecurity/{type}/", Name = "GetClientAccountCodesWithSecurityCheck")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetClientAccountCodesWithSecurityCheck(string type)
        {
            // The CheckSecurityForAccountCodes setting decides whether the per-device access
            // filter runs. The dash, site and type filters in GetAccountCodes apply either way.
            return GetAccountCodes(type, Settings.Default.CheckSecurityForAccountCodes);
        }

        /// <summary>
        ///     Gets account codes of a certain type.
        /// </summary>
        /// <param name="type">account type being requested: status, classification or account</param>
        /// <returns>Returns a collection of account codes.</returns>
        [Route("client/{type}", Name = "GetClientAccountCodes")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetClientAccountCodes(string type)
        {
            // This route always passes true, so the per-device access check is always applied.
            return GetAccountCodes(type, true);
        }

        #endregion
        /// <summary>
        ///     Gets the collection of resources.
        /// </summary>
        /// <remarks>
        ///     Supports OData queries and a universal odata $search on the name and reporting code.
        /// </remarks>
        /// <returns>Returns the collection of account codes.</returns>
        [Route("", Name = "GetAccountCode")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetAccountCode()
        {
            try
            {
                // The caller is resolved once, outside the query lambda, and reused for the access
                // and site comparison of every cached item.
                var caller = GetCallingEmployee();
                // The lambda receives the parsed OData query and returns the models. An
                // ODataException raised while the request is handled is logged and returned as 400
                // with its message.
                var collection = ODataMyCollection(odata =>
                {
                    // The search is null when no $search is given, and then every item passes that
                    // part of the filter.
                    var search = odata.SearchQuery();
                    // Name and reporting code are joined with a space and matched as a
                    // case-insensitive substring. For example, name "Travel" and reporting "TR01"
                    // give "Travel TR01", so a search for "el tr" matches across the joined space.
                    return
                        EntityCache.GetDevices<AccountCode>(
                            item => CheckDeviceAccess(caller, item)
                                    && !item.Reporting.StartsWith("-")
                                    && (!mIsMultiTenant || item.SiteRefId == caller.SiteRefId)
                                    && (search == null ||
                                        string.Format("{0} {1}", item.Name, item.Reporting).Contains(
                                            search.SearchClause, StringComparison.InvariantCultureIgnoreCase))).Select(
                                                item =>
                                                {
                                                    // Each returned model gets its self link, plus an
                                                    // employee link when it has one.
                                                    var model = item.ToModel();
                                                    AddLinks(Request, model);
                                                    return model;
                                                });
                });

                return Ok(collection);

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
        ///     Adds a new Account Code
        /// </summary>
        /// <param name="value">The specification for how to create the new Account Code</param>
        /// <returns>Returns the created Account Codes</returns>
        [Route("", Name = "PostAccountCode")]
        [ResponseType(typeof(AccountCodeModel))]
        public async Task<IHttpActionResult> PostAccountCode([FromBody] AccountCodeModel value)
        {
            try
            {
                const string CanRunAdmin = "uuid://OPERATION/devicechangemanagment";
                // The create right on the device change management operation is checked before the
                // body is inspected, so an unauthorized caller gets 403 even when the body is
                // empty.
                if (!CheckAccess(CanRunAdmin, new RuleParameters {Create = true}))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                if (value == null)
                {
                    return BadRequest(
                        "The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // An id that is already in the cache gives 400 instead of overwriting the existing
                // code, because updates belong to the PUT route.
                var item = EntityCache.GetDevice<AccountCode>(value.Id);
                if (item != null)
                {
                    return BadRequest(string.Format("The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource",
                                                    value.Id));
                }

                // A body with no id (Guid.Empty) uses the parameterless factory. Otherwise the
                // client-supplied id is kept for the new code.
                item = value.Id != Guid.Empty ? AccountCode.New(value.Id) : AccountCode.New();

                // AddOrUpdate validates and saves the code, and a ValidationException from it
                // becomes a ValidationFailedResult.
                var model = (await AddOrUpdate(value, item)).ToModel();
                // The request's Embedded value is copied onto the response model, replacing
                // whatever ToModel produced for it.
                model.Embedded = value.Embedded;

                AddLinks(Request, model);

                // The Location header uses the route named GetAccountCodeById, the same name
                // AddLinks uses, so renaming that route affects both.
                var url = UrlRouteManager.GetUrl(Request, "GetAccountCodeById", new
                {
                    id = model.Id.ToString()
                });
                return Created(url, model);
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        /// <summary>
        ///     Gets a specific Account Code.
        /// </summary>
        /// <param name="id">The GUID for the Account Code</param>
        /// <returns>Returns the specified Account Code</returns>
        [Route("{id}", Name = "GetAccountCodeById")]
        [ResponseType(typeof(AccountCodeModel))]
        public IHttpActionResult GetAccountCodeById(string id)
        {
            try
            {
                // No access rights are passed here, so the lookup runs CheckDeviceAccess with a
                // null rule set.
                var model = GetAccountCodeForRequest(id).ToModel();
                AddLinks(Request, model);
                return Ok(model);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                // A failed device-access check on this item is reported as 401.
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
        ///     Modifies an existing Account Code.
        /// </summary>
        /// <param name="id">The GUID for the Account Code</param>
        /// <returns>Returns the modified Account Code</returns>
        [Route("{id}", Name = "PutAccountCodeById")]
        [ResponseType(typeof(AccountCodeModel))]
        public async Task<IHttpActionResult> PutAccountCodeById(string id, [FromBody] AccountCodeModel value)
        {
            try
            {
                // The lookup and the edit-right check run before the body null check, so an
                // unknown id gives 404 even when the body is missing.
                var item = GetAccountCodeForRequest(id, new RuleParameters { Edit = true });
                if (value == null)
                {
                    return BadRequest("The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Unlike GET and POST, the PUT response model gets no links added.
                var model = (await AddOrUpdate(value, item)).ToModel();
                return Ok(model);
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
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }


        /// <summary>
        ///     Removes the specified Account Code.
        /// </summary>
        /// <param name="id">The GUID for the Account Code</param>
        [Route("{id}", Name = "DeleteAccountCodeById")]
        public async Task<IHttpActionResult> DeleteAccountCodeById(string id)
        {
            try
            {
                var item = GetAccountCodeForRequest(id, new RuleParameters {Delete = true});
                // The configuration service performs the deletion, and a ValidationException it
                // throws becomes a ValidationFailedResult.
                await ConfigurationService.DeleteAccountCode(item);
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
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }

            // A successful delete returns 200 with no body.
            return Ok();
        }

        /// <summary>
        /// The type comparison is exact and case-sensitive. "classification" keeps only codes with
        /// IsClassificationCodeEnabled and "account" keeps only codes without it. Any other value,
        /// such as "status" or "Account", applies no type filter.
        /// </summary>
        private IHttpActionResult GetAccountCodes(string type, bool checkAccess)
        {
            try
            {
                var caller = GetCallingEmployee();
                var collection = ODataMyCollection(odata =>
                {
                    var search = odata.SearchQuery();
                    var accountCodes = EntityCache.GetDevices<AccountCode>(
                        item => (!checkAccess || CheckDeviceAccess(caller, item))
                                && !item.Reporting.StartsWith("-")
                                && (!mIsMultiTenant || item.SiteRefId == caller.SiteRefId)
                                && (type != "classification" || item.IsClassificationCodeEnabled)
                                && (type != "account" || !item.IsClassificationCodeEnabled)
                                && (search == null ||
                                    string.Format("{0} {1}", item.Name, item.Reporting).Contains(
                                        search.SearchClause, StringComparison.InvariantCultureIgnoreCase)));

                    // The enterprise device is read again on each request here, so this layout
                    // choice follows the current setting, unlike the site flag fixed at
                    // construction.
                    if (EntityCache.GetDevice<Enterprise>().DisplayAccountCodesInCategories)
                    {
                        // In the category tree, codes that CreateAccountCodeModel turns into null
                        // are discarded at the top level. Top-level nodes are also dropped when
                        // they have neither a label nor any children.
                        return AccountCodeCategoryFactory.BuildUnrootTree(
                                                                accountCodes, CreateAccountCodeModel, CreateAccountCodeModel)
                                                                .Where(item => item != null &&
                                                                    (!item.Label.IsNullOrEmpty() || (item.Children != null && item.Children.Any())))
                                                                .Select(item =>
                                                                {
                                                                    // Links are added only to the top-level nodes this
                                                                    // sequence yields, not to the children nested inside
                                                                    // them.
                                                                    AddLinks(Request, item);
                                                                    return item;
                                                                });
                    }

                    // In the group tree, groups pass the same access and site rules as the codes.
                    // Group nodes are built without an Id, so they keep Guid.Empty and survive the
                    // filter only when they have children, while leaf codes pass through their own
                    // non-empty Id.
                    return
                        AccountCodeCategoryFactory.BuildUnrootTree(
                                                        EntityCache.GetDevices<AccountCodeGroup>(
                                                            item =>
                                                            {
                                                                if (checkAccess && !CheckDeviceAccess(caller, item))
                                                                {
                                                                    return false;
                                                                }
                                                                if (mIsMultiTenant && item.SiteRefId != caller.SiteRefId)
                                                                {
                                                                    return false;
                                                                }
                                                                return true;
                                                            }), accountCodes, CreateAccountCodeModel, CreateAccountCodeModel)
                                                            .Where(item => item != null &&
                                                                (item.Id != Guid.Empty ||
                                                                (item.Children != null && item.Children.Any())))
                                                            .Select(item =>
                                                            {
                                                                AddLinks(Request, item);
                                                                return item;
                                                            });
                });

                return Ok(collection);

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
        /// The self link always points at GetAccountCodeById. An employee link is added only when
        /// EmployeeRefId has a value.
        /// </summary>
        private static void AddLinks(System.Net.Http.HttpRequestMessage request, AccountCodeModel model)
        {
            var self = UrlRouteManager.GetUrl(request, "GetAccountCodeById", new
            {
                id = model.Id.ToString()
            });
            model.AddLink("self", self);

            if (model.EmployeeRefId.HasValue)
            {
                var employee = UrlRouteManager.GetUrl(request, "GetEmployeeById", new
                {
                    id = model.EmployeeRefId.Value.ToString()
                });
                model.AddLink("employee", employee);
            }
        }

        /// <summary>
        /// A null or empty Name leaves the entity's name unchanged. Reporting, the classification
        /// flag and the category path are always overwritten, even with null. ValidateAndThrow runs
        /// before saving, so a code that fails validation never reaches the service. The entity
        /// returned by the service is what callers turn into the response.
        /// </summary>
        private async Task<AccountCode> AddOrUpdate(AccountCodeModel value, AccountCode item)
        {
            if (!string.IsNullOrEmpty(value.Name))
            {
                item.Name = value.Name;
            }
            item.Reporting = value.Reporting;

            item.IsClassificationCodeEnabled = value.IsClassificationCode;

            item.CategoryPath = value.Path;
            item.ValidateAndThrow();

            return await ConfigurationService.SaveAccountCode(item);
        }

        /// <summary>
        /// The checks run in this order: an unknown id throws DeviceNotFoundException, a failed
        /// access check throws UnauthorizedAccessException, and a site mismatch throws
        /// DeviceNotFoundException again. The site check uses not-found, so a code from another
        /// site looks absent rather than forbidden to the caller.
        /// </summary>
        private AccountCode GetAccountCodeForRequest(string id, RuleParameters accessRights = null)
        {
            var caller = GetCallingEmployee();
            // The id string is matched through IsFuzzyIdentifierMatch on each cached code rather
            // than parsed as a Guid first.
            var item = EntityCache.GetDevice<AccountCode>(
                    device => device.IsFuzzyIdentifierMatch(id));
            if (item == null)
            {
                throw new DeviceNotFoundException(id);
            }
            if (!CheckDeviceAccess(item, accessRights))
            {
                throw new UnauthorizedAccessException(id);
            }
            if(mIsMultiTenant && item.SiteRefId != caller.SiteRefId)
            {
                throw new DeviceNotFoundException(id);
            }
            return item;
        }

        /// <summary>
        /// A category node carries only its name, with its children ordered by Name using the
        /// default string comparison.
        /// </summary>
        private AccountCodeModel CreateAccountCodeModel(AccountCodeCategory category, IEnumerable<AccountCodeModel> childItems)
        {
            return new AccountCodeModel
            {
                Name = category.Name,
                Children = childItems.OrderBy(c => c.Name)
            };
        }

        /// <summary>
        /// A group node carries the group's name and reporting code, with its children ordered by
        /// Name. Its Id stays at its default, which the group-tree filter relies on.
        /// </summary>
        private AccountCodeModel CreateAccountCodeModel(AccountCodeGroup accountCodeGroup, IEnumerable<AccountCodeModel> childItems)
        {
            return new AccountCodeModel
            {
                Name = accountCodeGroup.Name,
                Reporting = accountCodeGroup.Reporting,
                Children = childItems.OrderBy(c => c.Name)
            };
        }

        private AccountCodeModel CreateAccountCodeModel(AccountCode accountCode)
        {
            // Validate is called here without throwing, so that IsValid is current before it is
            // read.
            accountCode.Validate();
            // Invalid codes and system reason codes become null, so the tree builder's callers
            // must tolerate null entries.
            if (!accountCode.IsValid || accountCode.IsSystemReasonCode())
            {
                return null;
            }
            var result = accountCode.ToModel();
            return result;
        }

    }
}
