/*
 * Provides an authorized web API for listing, reading, creating, updating and deleting account
 * codes. The list actions load the whole account code collection and filter it in memory by device
 * access, reporting prefix, the caller's site, the requested type and an optional search clause.
 * The client list actions then build a tree of categories or groups. The single-item actions
 * resolve the id through GetAccountCodeForRequest, which throws exceptions that each action maps
 * to 401, 404 or 500. Writes pass through AddOrUpdate, which copies fields, validates and saves.
 * The multi-tenant flag is read once in the constructor and used by every filter.
 */
using Csla;
using static Elderix.RenvoVik.Services.UrlRouteManager;
using Microsoft.AspNet.SignalR.Infrastructure;
using Microsoft.OData;
using Elderix.DralelioConfig.Infrastructure;
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Properties;
using Elderix.DralelioConfig.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.AccountCodeCategories;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Http.Results;
using Microsoft.AspNet.OData.Query;


namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Every action below requires an authenticated caller, and each route template is relative to
    /// the api/v1/accountcodes prefix.
    /// </summary>
    [Authorize]
    [System.Web.Http.RoutePrefix("api/v1/accountcodes")]
    [OpenApiTag("AccountCode", Description = "Experimental<br />Provides administrative access to account codes")]
    public class AccountCodeController : BaseConfigApiController
    {
        /// <summary>
        /// When true, the list actions keep only account codes whose SiteRefId equals the calling
        /// employee's SiteRefId. Single lookups of a code from another site report not found rather
        /// than unauthorized, so the caller cannot tell it exists.
        /// </summary>
        private readonly bool mIsMultiTenant;
        /// <summary>
        /// First() throws when the enterprise collection is empty, so the controller also fails to
        /// construct in that case.
        /// </summary>
        public AccountCodeController(IConfiguration configuration, ISecurity security)
            : base(configuration, security)
        {
            try
            {
                // Read once per controller instance from the first enterprise record. If loading
                // fails, the error is logged and rethrown, so the controller is not created.
                mIsMultiTenant = new EnterpriseCollection().Load().First().UseSiteBasedSecurity;
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                throw;
            }
        }


        ///<summary>Gets all Client Visible Account Codes or Classification Codes (and Categories if they exist)</summary>
        ///<param name="type">The type of client account codes returned. Values are "account" or "classification"</param>
        ///<returns>All Account Codes</returns>
        ///<response code="200">Successful</response>
        ///<response code="400">Bad Request</response>
        ///<response code="500">Internal Server Error</response>
        [Route("client/checkSecurity/{type}/", Name = "GetClientAccountCodesWithSecurityCheck")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetClientAccountCodesWithSecurityCheck(string type)
        {
            // The type text is checked before any data is loaded, so a rejected value causes no
            // database work.
            if (!type.IsCleanInput())
            {
                return BadRequest("Invalid input)");
            }

            // Whether device access is enforced here depends on the CheckSecurityForAccountCodes
            // setting, while GetClientAccountCodes always enforces it.
            return GetAccountCodes(type, Settings.Default.CheckSecurityForAccountCodes);
        }


        /// <summary>
        /// Same listing as the checkSecurity route, but with device access always checked. The two
        /// templates differ in segment count, so a request cannot match both.
        /// </summary>
        [Route("client/{type}", Name = "GetClientAccountCodes")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetClientAccountCodes(string type)
        {
            if (!type.IsCleanInput())
            {
                return BadRequest("Invalid input)");
            }

            return GetAccountCodes(type, true);
        }


        /// <summary>
        /// Shared by both client list actions; checkAccess decides whether CheckDeviceAccess takes
        /// part in the filter. A type other than exactly "classification" or "account" turns off
        /// both type filters, so "all" or "Account" returns both kinds of code. The comparison is
        /// case-sensitive.
        /// </summary>
        private IHttpActionResult GetAccountCodes(string type, bool checkAccess)
        {
            try
            {
                // The caller is resolved once, outside the builder lambda, and its SiteRefId is
                // captured for the tenant filter below.
                var caller = GetCallingEmployee();

                var resource = ODataMyCollection<AccountCodeModel>(odata =>
                {
                    // With a search present, an item matches when its name and reporting value,
                    // joined by a space and lowercased, contain the lowercased clause. For
                    // example, name "Travel" and reporting "42" give "travel 42", which matches
                    // the clause "EL 4".
                    var search = odata.SearchQuery();

                    var isClassificationSearch = type == "classification";
                    // The filter below keeps an item only if every condition holds: access passes
                    // or is not checked, the reporting value does not start with "-", the site
                    // matches when multi-tenant, the type matches, and the search matches.
                    var isAccountCodeSearch = type == "account";

                    //first, build a collection of AccountCode model for the items that users have access to.
                    var accountCodes = new AccountCodeCollection().Load()
                        .OfType<AccountCode>().ToList()
                        .Where(item =>
                            (!checkAccess || CheckDeviceAccess(item)) && !item.Reporting.StartsWith("-") &&
                            (!mIsMultiTenant || item.SiteRefId == caller.SiteRefId) &&
                            (!isClassificationSearch || item.IsClassificationCodeEnabled) &&
                            (!isAccountCodeSearch || !item.IsClassificationCodeEnabled) &&
                            (search == null || string.Format("{0} {1}", item.Name, item.Reporting).ToLowerInvariant()
                                .Contains(search.SearchClause.ToLowerInvariant())))
                        .ToList();

                    // Enterprise settings are loaded again on each request, so the
                    // category-or-group choice follows the current DisplayAccountCodesInCategories
                    // value.
                    var useCategories = new EnterpriseCollection().Load().FirstOrDefault()
                        .DisplayAccountCodesInCategories;

                    if (useCategories) //then, build the tree structure with categories
                    {
                        // Both CreateAccountCodeModel overloads are passed, one for category nodes
                        // and one for leaf codes. At the top level, nulls are removed, along with
                        // nodes whose Label is empty and that have no children.
                        return AccountCodeCategoryFactory.BuildUnrootTree<AccountCodeModel>(accountCodes,
                                CreateAccountCodeModel, CreateAccountCodeModel)
                            .Where(item => item != null && (!item.Label.IsNullOrEmpty() ||
                                                            item.Children?.Any() == true))
                            .Select(item =>
                            {
                                // Links are added only to the top-level nodes the tree builder
                                // returns.
                                AddLinks(Request, item);
                                return item;
                            }).ToList();
                    }
                    else
                    {
                        //create a list of account code groups in order to get the hierarchical structure of account codes
                        var accountCodeGroups = new AccountCodeGroupCollection().Load();

                        // Group-based tree. A top-level node without an Id is kept only if it has
                        // at least one child, so group nodes, whose models are built without an
                        // Id, drop out when empty.
                        return AccountCodeCategoryFactory.BuildUnrootTree<AccountCodeModel>(accountCodeGroups,
                                accountCodes, CreateAccountCodeModel, CreateAccountCodeModel)
                            .Where(item => item != null && (item.Id != Guid.Empty ||
                                                            item.Children?.Any() == true))
                            .Select(item =>
                            {
                                AddLinks(Request, item);
                                return item;
                            }).ToList();
                    }
                });

                // The resource built by the OData helper is returned with status 200.
                return Ok(resource);
            }
            catch (ODataException ex)
            {
                // OData query problems become 400 responses carrying the exception message; any
                // other failure is logged and returned as 500.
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
        ///     Gets all Account Codes
        /// </summary>
        /// <returns>All Account Codes</returns>
        /// <response code="200">Successful</response>
        /// <response code="500">Internal Server Error</response>
        [Route("", Name = "GetAccountCode")]
        [ResponseType(typeof(ResourceCollection<AccountCodeModel>))]
        public IHttpActionResult GetAccountCode()
        {
            // Flat, unfiltered-by-type list. It always checks device access, builds no tree, and
            // does not apply the numeric reporting rule used for the client trees.
            try
            {
                var caller = GetCallingEmployee();

                var resource = ODataMyCollection<AccountCodeModel>(odata =>
                {
                    // The search works as in GetAccountCodes: a case-insensitive substring match
                    // on "name reporting".
                    var search = odata.SearchQuery();
                    return new AccountCodeCollection().Load()
                        .OfType<AccountCode>().ToList()
                        .Where(item => CheckDeviceAccess(item) && !item.Reporting.StartsWith("-") && (!mIsMultiTenant || item.SiteRefId == caller.SiteRefId) &&
                        (search == null || string.Format("{0} {1}", item.Name, item.Reporting).ToLowerInvariant()
                             .Contains(search.SearchClause.ToLowerInvariant())))
                        .Select(item =>
                        {
                            // Each item is converted to a model and given its links before it is
                            // added to the list.
                            var model = item.ToModel();
                            AddLinks(Request, model);
                            return model;
                        }).ToList();
                });

                return Ok(resource);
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
        ///     Creates an Account Codes
        /// </summary>
        /// <remarks>
        /// ## Sample Request
        /// ```http
        ///     POST /api/v1/accountcodes/
        ///     Content-Type: application/json
        ///
        ///     {
        ///         "accountCode1": {
        ///             "id": "97CB6CFB-1542-4E0E-8F7C-CC6196506F3D",
        ///             "name": "example name",
        ///             "reporting": "no. rep"
        ///             },
        ///     }
        /// ```
        /// </remarks>
        [Route("", Name = "PostAccountCode")]
        [ResponseType(typeof(AccountCodeModel))]
        public async Task<IHttpActionResult> PostAccountCode([FromBody] AccountCodeModel value)
        {
            try
            {
                // Creating requires the Create right on this operation group; the check runs
                // before the body is examined.
                string RequiredGroup = "uuid://OPERATION/devicechangemanagment";
                if (CheckAccess(RequiredGroup, new RuleParameters { Create = true}) == false)
                {
                    // A caller without the right receives 403, even when the body is null or
                    // invalid.
                    return new ForbiddenResult(Request, Properties.Resources.InsufficientPermissions);
                }

                if (value == null)
                {
                    return BadRequest(
                        "The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // The id's text form is checked, and a rejected value is logged at error level
                // before the 400 is returned.
                if (!value.Id.ToString().IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", value.Id.ToString());
                    return BadRequest("Invalid input");
                }



                // A POST with an id that already exists is refused with 400 rather than treated as
                // an update; the message points the caller to PUT.
                var accountCode = AccountCode.GetByID(value.Id);

                if (accountCode != null)
                {
                    return BadRequest(string.Format(
                        "The id {0} already exists in the database. Specify a unique id or use a PUT to update this resource",
                        value.Id));
                }

                // An empty Guid makes the code use AccountCode.New() without an id; any other id
                // is kept as supplied.
                accountCode = value.Id != Guid.Empty ? AccountCode.New(value.Id) : AccountCode.New();

                // The response model comes from the saved entity, so it carries the id actually
                // stored. Embedded is then copied from the request body onto it.
                var model = (await AddOrUpdate(value, accountCode)).ToModel();
                model.Embedded = value.Embedded;
                AddLinks(Request, model);

                // The Location header points at the GetAccountCodeById route for the new id.
                var location = Request.GetUrl("GetAccountCodeById", new {id = model.Id.ToString()});
                return Created(location, model);
            }
            catch (ValidationException ex)
            {
                // Validation failures from AddOrUpdate become 400; other errors become 500.
                Logger.Log(this, ex);
                return BadRequest(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }


        /// <summary>
        /// Gets the Account Code Info with the specified resource Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>AccountCodeModel</returns>
        /// <response code="200">Successful</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not Found</response>        
        [Route("{id}", Name = "GetAccountCodeById")]
        [ResponseType(typeof(AccountCodeModel))]
        public IHttpActionResult GetAccountCodeById(string id)
        {
            try
            {
                // The id may be a Guid or a name; GetAccountCodeForRequest accepts either.
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                // No rights are passed here, so CheckDeviceAccess receives null for the read
                // check.
                var model = GetAccountCodeForRequest(id).ToModel();
                AddLinks(Request, model);
                return Ok(model);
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
        /// Changes all attributes of an Account Codes
        /// </summary>
        /// <remarks>
        /// ## Sample Request
        /// ```http
        ///     PUT /api/v1/accountcodes/2B01DF4B-B5CB-4E96-AF94-CA8E0C512E4B
        ///     Content-Type: application/json
        ///
        ///     {
        ///         "accountCode1": {
        ///             "id": "97CB6CFB-1542-4E0E-8F7C-CC6196506F3D",
        ///             "name": "example name",
        ///             "reporting": "no. rep"
        ///             },
        ///     }
        /// ```
        /// </remarks>
        [Route("{id}", Name = "PutAccountCodeById")]
        [ResponseType(typeof(AccountCodeModel))]
        public async Task<IHttpActionResult> PutAccountCodeById(string id, [FromBody] AccountCodeModel value)
        {
            try
            {
                // The record is chosen by the route id; AddOrUpdate never assigns Id, so any id in
                // the body is ignored.
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                // The lookup, with the Edit right, runs before the null-body check, so a missing
                // or inaccessible code yields 404 or 401 even when the body is null.
                var accountCode = GetAccountCodeForRequest(id, new RuleParameters { Edit = true });

                if (value == null)
                {
                    return BadRequest(
                        "The body was incorrectly set resulting in a null object. Please inspect the value of the object");
                }

                // Unlike the GET and POST actions, no links are added to the returned model.
                var model = (await AddOrUpdate(value, accountCode)).ToModel();

                return Ok(model);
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
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }
        }




        /// <summary>
        /// Deletes the Account Code with the specified resource Id
        /// </summary>
        /// <param name="id">Account Code Identifier</param>
        [Route("{id}", Name = "DeleteAccountCodeById")]
        public async Task<IHttpActionResult> DeleteAccountCodeById(string id)
        {
            try
            {
                if (!id.IsCleanInput())
                {
                    if (Logger.ShouldLog(Level.Error))
                        Logger.Log(this, Level.Error, "Potentially malicious input detected: {0}", id);
                    return BadRequest("Invalid input");
                }

                // Deleting requires the Delete right; lookup failures map to 401 or 404 exactly as
                // in GET.
                var accountCode = GetAccountCodeForRequest(id, new RuleParameters { Delete = true });

                // The entity is removed through the configuration service; a ValidationException
                // raised there becomes 400.
                await ConfigurationService.DeleteEntity<AccountCodeCollection, AccountCode>(accountCode);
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
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return InternalServerError(ex);
            }

            // Reached only when the delete completed without an exception; the response has no
            // body.
            return Ok();
        }

        #region private members


        /// <summary>
        /// Every model gets a self link to GetAccountCodeById. An employee link is added only when
        /// EmployeeRefId has a value.
        /// </summary>
        private static void AddLinks(HttpRequestMessage request, AccountCodeModel model)
        {
            var selfLink = request.GetUrl("GetAccountCodeById", new { id = model.Id.ToString() });
            model.AddLink("self", selfLink, false);

            
            if (model.EmployeeRefId != null)
            {
                var employeeLink = request.GetUrl("GetEmployeeById", new { id = model.EmployeeRefId.Value.ToString() });
                model.AddLink("employee", employeeLink, false);
            }
        }

        /// <summary>
        /// Copies the request values onto the entity, validates it, and saves it. Name, Reporting
        /// and CategoryPath go through SetIfNotNull. IsClassificationCodeEnabled is always
        /// overwritten, so a body that omits the flag sets it to false on update.
        /// </summary>
        private async Task<AccountCode> AddOrUpdate(AccountCodeModel value, AccountCode item)
        {
            if (!string.IsNullOrEmpty(value.Name))
                item.Name = value.Name;

            item.Name = SetIfNotNull(value.Name, item.Name);
            item.Reporting = SetIfNotNull(value.Reporting, item.Reporting);
            item.IsClassificationCodeEnabled = value.IsClassificationCode;
            item.CategoryPath = SetIfNotNull(value.Path, item.CategoryPath);

            // Validation runs before saving, so an invalid entity is never passed to SaveEntity.
            item.ValidateAndThrow();
            return await ConfigurationService.SaveEntity(item);
        }


        /// <summary>
        ///     Gets the account code matching the given id or name, checking the caller's access to it
        /// </summary>
        /// <param name="id"></param>
        /// <param name="accessRights"></param>
        /// <returns></returns>
        private AccountCode GetAccountCodeForRequest(string id, RuleParameters accessRights = null)
        {
            // Resolves an account code for the single-item actions and enforces access. The checks
            // run in order: not found gives DeviceNotFoundException, failed access gives
            // UnauthorizedAccessException, and another site gives DeviceNotFoundException. For
            // example, a caller in site A asking for a code in site B gets 404.
            var caller = GetCallingEmployee();

            //If a GUID was passed in, search by the ID as well as by the Name.
            AccountCodeCollection searchResult = new AccountCodeCollection();
            // When id parses as a Guid, an ID criterion is added to the same collection as the
            // Name Like criterion below. Either one matches (Or) on the single Load call.
            if (Guid.TryParse(id, out Guid guid))
                searchResult.Where(AccountCode.Properties.ID, guid);


            AccountCode accountCode = null;
            // If the id text is rejected, no query runs, accountCode stays null, and the request
            // ends as not found.
            if (id.IsCleanInput())
            {
                // Name uses the Like operator, so more than one code can match; only the first
                // loaded result is used.
                accountCode = searchResult.Where(AccountCode.Properties.Name, id, CriteriaOperator.Like, CombinationOperator.Or).Load().FirstOrDefault();
            }
            if (accountCode == null)
                throw new DeviceNotFoundException(id);

            // accessRights is null for reads and carries Edit or Delete for writes.
            if (!CheckDeviceAccess(accountCode, accessRights))
                throw new UnauthorizedAccessException(id);

            if (this.mIsMultiTenant && accountCode.SiteRefId != caller.SiteRefId)
                throw new DeviceNotFoundException(id);

            return accountCode;
        }

        /// <summary>
        /// Creates account codes model based on  an  account code category.
        /// </summary>
        /// <param name="category">The category where the data will be generated from</param>
        /// <param name="childItems"> the child accountCodes belonging in this cateogry</param>
        /// <returns></returns>
        private AccountCodeModel CreateAccountCodeModel(AccountCodeCategory category,
            IEnumerable<AccountCodeModel> childItems)
        {
            // Category node: it has only a name and its children, which are sorted by Name.
            return new AccountCodeModel
            {
                Name = category.Name,
                Children = childItems.OrderBy(c => c.Name)
            };
        }

        /// <summary>
        /// Creates an account code model based on an account code group
        /// </summary>
        /// <param name="accountCodeGroup"></param>
        /// <param name="childItems"></param>
        /// <returns></returns>
        private AccountCodeModel CreateAccountCodeModel(AccountCodeGroup accountCodeGroup,
            IEnumerable<AccountCodeModel> childItems)
        {
            // Group node: built the same way as the category node, from the group's name, with
            // children sorted by Name.
            return new AccountCodeModel
            {
                Name = accountCodeGroup.Name,
                Children = childItems.OrderBy(c => c.Name)
            };
        }

        /// <summary>
        /// Creates en account code model
        /// </summary>
        /// <param name="accountCode">The account code to use in creating a model</param>
        /// <returns></returns>
        private AccountCodeModel CreateAccountCodeModel(AccountCode accountCode)
        {

            // Leaf node: a code whose reporting value is not a non-negative integer yields null
            // instead of a model. For example, "0042" parses to 42 and is kept, "12a" fails to
            // parse, and "-5" parses but is negative.
            if (int.TryParse(accountCode.Reporting, out int result) == false ||
                result < 0)
            {
                return null;
            }

            // Codes that pass become their regular model with no links added here.
            return accountCode.ToModel();
        }
        #endregion
    }
}
