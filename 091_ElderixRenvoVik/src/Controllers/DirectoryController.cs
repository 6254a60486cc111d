/*
 * Serves a Web API contact directory under api/v1/directory: a paged list search, a lookup by id,
 * and create, update, replace and delete of contacts held in the Elasticsearch contact index. A
 * search starts one task per source: in-memory employees, queues, endpoints, extensions and
 * database contacts, the Elasticsearch index, an LDAP searcher and each configured external SQL
 * query. It then merges their results and may put a "dummy" entry built from the typed text first.
 * An OData $filter on Type is reduced to filter targets that decide which sources run at all. In
 * multi-tenant mode, read once at construction, every route compares the caller's site with the
 * requested or stored site before touching data, and write routes also pass a permission rule.
 * Writes strip HTML, validate email and phone formats against the caller's voice media server, and
 * then rewrite copies of the contact nested in conversations and cases.
 */
using SearchType = jaltaRen.MCC.Server.Common.Models.SearchType;
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.OData;
using Microsoft.OData.UriParser;
using Microsoft.OData.UriParser;
using Microsoft.OData.UriParser;
using Microsoft.OData.Edm;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Infrastructure.DirectorySearch;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Nest;

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Every route acts for the authenticated Caller supplied by the base controller. The tenancy
    /// flag, the service-account check and CheckAccess are applied in that order on writes before
    /// any index call. The injected services are stored once per instance and shared by all of its
    /// route and helper methods, which run partly on worker tasks.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/directory")]
    [OpenApiTag("Directory", Description = "Provides access to the contact directory. This includes Employees, Queues, Database Contacts, Elasticsearch Contacts, and Active Directory Users, Contacts and Groups")]
    public class DirectoryController : BaseConfigApiController
    {
        #region Properties

        /// <summary>
        /// Live statistics source: attaches presence to employees, queues and extensions, and gives
        /// agent states used to prefer an agent that is neither logged out nor offline.
        /// </summary>
        private readonly IStatistics mStatistics;
        /// <summary>
        /// Elasticsearch query service: runs the contact query for the list search, and finds the
        /// conversations and cases that nest a contact so their copies can be rewritten.
        /// </summary>
        private readonly ISearch mSearch;
        /// <summary>
        /// The one store that create, update, replace and delete write to; also read for a stored
        /// contact's site, for re-reading fields after an update, and for the by-id lookup.
        /// </summary>
        private readonly IContactIndexController mContactIndexController;
        /// <summary>
        /// Index controllers for message conversations, voice conversations and cases; used only to
        /// push rewritten nested contact lists back after a contact changes.
        /// </summary>
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        /// <summary>
        /// Kept apart from the base class copy and used for media server lists, an employee's
        /// assignable extensions and an employee's agents.
        /// </summary>
        private readonly IConfiguration mConfiguration;
        /// <summary>
        /// Copied from the enterprise device's UseSiteBasedSecurity at construction. When true,
        /// site ids are enforced on every route and in-memory searches are narrowed to a site; when
        /// false the list search forces the site to Guid.Empty and LDAP may run.
        /// </summary>
        private readonly bool mIsMultiTenant;
        /// <summary>
        /// Maps lower-cased ContactModel property names to index property names for $orderby. Only
        /// these five fields can be sorted on; SearchElasticContacts drops any other term. Keys are
        /// lower-cased so that 'Email desc' and 'email desc' both match, e.g. 'name asc' maps to
        /// ContactPropertyName.Name ascending.
        /// </summary>
        private readonly Dictionary<string, jaltaRen.MCC.Server.Common.Models.ContactPropertyName> contactPropertyNameDictionary = new Dictionary<string, jaltaRen.MCC.Server.Common.Models.ContactPropertyName>()
        {
            {SearchService.GetPropertyName<ContactModel, string>(c => c.Name).ToLower(), jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Name},
            {SearchService.GetPropertyName<ContactModel, string>(c => c.Email).ToLower(), jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Email},
            {SearchService.GetPropertyName<ContactModel, string>(c => c.Phone).ToLower(), jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Phone},
            {SearchService.GetPropertyName<ContactModel, string>(c => c.MobilePhone).ToLower(), jaltaRen.MCC.Server.Common.Models.ContactPropertyName.MobilePhone},
            {SearchService.GetPropertyName<ContactModel, string>(c => c.Id).ToLower(), jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Id}
        };

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statistics">The statistics service</param>
        /// <param name="configuration">The configuration service</param>
        /// <param name="security">The security service</param>
        /// <param name="entityCache">The entity cache</param>
        /// <param name="search">The search service</param>
        /// <param name="contactIndexController">The elasticsearch contact index controller</param>
        /// <param name="messageIndexController">The elasticsearch message index controller</param>
        /// <param name="voiceIndexController">The elasticsearch voice index controller</param>
        /// <param name="caseIndexController">The elasticsearch case index controller</param>
        public DirectoryController(
            IStatistics statistics,
            IConfiguration configuration,
            ISecurity security,
            IObservableEntityCache entityCache,
            ISearch search,
            IContactIndexController contactIndexController,
            IMessageIndexController messageIndexController,
            IVoiceIndexController voiceIndexController,
            ICaseIndexController caseIndexController)
            : base(configuration, security, entityCache)
        {
            mConfiguration = configuration;
            mStatistics = statistics;
            mSearch = search;
            mContactIndexController = contactIndexController;
            mMessageIndexController = messageIndexController;
            mVoiceIndexController = voiceIndexController;
            mCaseIndexController = caseIndexController;
            // The tenancy mode is read once per instance, not per request, so a change to the
            // enterprise setting only applies to instances built after the change.
            try
            {
                var device = entityCache.GetDevice<Enterprise>(null);
                mIsMultiTenant = device.UseSiteBasedSecurity;
            }
            catch (Exception exc)
            {
                // Rethrowing makes construction fail, so no route runs without a known tenancy
                // mode.
                Logger.Log(this, Level.Exception, "Failed to determine if multi-tenant mode", exc);
                throw;
            }
        }

        #endregion

        #region Routes

        /// <summary>
        /// Search the directory, returning a paging result
        /// </summary>
        /// <remarks>
        /// Search queries support several basic prefixes to limit the search to a specific type of directory entry.
        /// * When searching for employees using AgentId, callers must use the provided AgentId for the agent which will automatically translate into the employee
        /// * When searching for employees using media, a semicolon must follow the media type, e.g. "media:email;Fred"
        /// </remarks>
        /// <param name="siteId">For multi-tenant sites, the siteId is defaulted to the users primary site. This parameter allows for searching for directory entries across an alternate site.</param>
        /// <param name="mediaServerId">For specific number dialing, this parameter allows the usage of the media servers that are associated with a site/tenant.</param>
        /// <param name="voiceOnly">This parameter provides a means to return only Contact records with a voice number (Phone or MobilePhone) at the database query level.</param>
        /// <response code="401">Unauthorized - Invalid or expired token.</response>
        /// <response code="403">Forbidden - Contacts from one site are not available to a user from another site.</response>
        [Route("", Name = "GetDirectoryEntries")]
        [ResponseType(typeof(ResourceCollection<DirectoryEntryModel>))]
        public async Task<IHttpActionResult> GetDirectoryEntries(Guid? siteId = null, Guid? mediaServerId = null, bool? voiceOnly = false)
        {
            try
            {
                IEnumerable<DirectoryEntryModel> searchResults;
                var dialAsIs = false;
                // dialAsIs is read from the raw query string rather than bound as a parameter. A
                // missing key yields a default pair whose null value fails TryParse, leaving
                // false. SingleOrDefault throws when the key appears twice, and the general catch
                // turns that into a 500.
                var dialAsIsParameter = Request.GetQueryNameValuePairs().SingleOrDefault(m => m.Key == "dialAsIs");
                if (Boolean.TryParse(dialAsIsParameter.Value, out var d))
                {
                    dialAsIs = d;
                }
                var odata = GetODataQueryOptions<DirectoryEntryModel>(Request);
                // For paging purposes, instead of setting the skip properly, we will for the time in the paging function just add the skip value to the top value and set the skip value to 0
                var top = Settings.Default.DefaultSearchPageSize;
                if (odata.Skip != null && odata.Top != null) top = odata.Skip.Value + odata.Top.Value;
                var searchQuery = odata.SearchQuery();
                // A request without $search gives an empty clause, which is still searched rather
                // than rejected.
                string searchClause = searchQuery == null ? string.Empty : searchQuery.SearchClause;
                if (mIsMultiTenant)
                {
                    // No site in the URL: an employee caller defaults to their own site. A caller
                    // with no employee record, or one whose record matches the base controller's
                    // service identity (Reporting equal to mServiceReportingId and both names
                    // equal to mServiceName), must name the site and gets 400.
                    if (siteId == null || siteId.Value == Guid.Empty)
                    {
                        // Try to make sure they are actually a service account and not just someone who did a query for *
                        var callingEmployee = GetCallingEmployee();
                        if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                        {
                            return BadRequest("Site ID must be specified in URL when using a service access token");
                        }
                        siteId = callingEmployee.SiteRefId;
                    }
                    else if (!Caller.IsSystem && siteId.Value != Caller.SiteRefId)
                    {
                        // A named site other than the caller's own is refused with 403 unless the
                        // caller is the system.
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                else
                {
                    // Single-tenant: Guid.Empty is what the per-source filters read as no site
                    // restriction, whatever siteId was sent.
                    siteId = Guid.Empty;
                }
                // The raw $orderby text is passed along; only the Elasticsearch contact search
                // turns it into sort fields.
                string sort = odata.OrderBy != null ? odata.OrderBy.RawValue : string.Empty;
                // A null mediaServerId becomes Guid.Empty, which makes reverse phone matching
                // consider every media server that has a country. A null voiceOnly becomes false.
                searchResults = await RunSearchAsync(searchClause, siteId.Value, mediaServerId ?? Guid.Empty, 0, top, odata.Filter, dialAsIs, sort, voiceOnly ?? false);
                // Each result gets a self link to its by-id route carrying a $filter on its own
                // Type, so following that link searches only that source.
                var rc = ODataMyCollection<DirectoryEntryModel>(options => searchResults.Select(AddSelfLink));
                StringBuilder sb = new StringBuilder();
                // The collection's self link is the route URL plus the original query.
                sb.Append(UrlRouteManager.GetUrl(Request, "GetDirectoryEntries", null));
                if (Request.RequestUri.Query != string.Empty)
                {
                    // '+' is escaped to %2B before UrlDecode so it survives as a literal plus
                    // instead of becoming a space; e.g. '?$search=a+b' stays 'a+b' in the link.
                    var query = EncodeSpecialQueryStringCharacters(Request.RequestUri.Query);
                    sb.Append(WebUtility.UrlDecode(query));
                }
                rc.AddLink("self", sb.ToString(), false);
                return Ok(rc);
            }
            catch (ODataException oe)
            {
                // OData parse errors in $filter, $orderby or $search become 400 with the parser's
                // message; anything else, including faults from any search task, becomes 500.
                Logger.Log(this, oe);
                return BadRequest(oe.Message);
            }
            catch (Exception eer)
            {
                Logger.Log(this, eer);
                return InternalServerError(eer);
            }
        }

        /// <summary>
        /// Search the directory for a directory entry by id
        /// </summary>
        /// <remarks>
        /// Search queries support several basic prefixes to limit the search to a specific type of directory entry.
        /// * Contacts which have been modified in Elasticsearch should specify the DateModified using the alt ts parameter, ex. ?$filter=Type eq Elderix.RenvoVik.Models.DirectoryEntryType'ElasticContact'&ts=2015-05-01T02:57:15.822Z
        /// * When searching for employees using AgentId, callers must use the provided AgentId for the agent which will automatically translate into the employee
        /// * When searching for employees using media, a semicolon must follow the media type, e.g. "media:email;Fred"
        /// </remarks>
        /// <param name="id">Id of the item</param>
        /// <response code="401">Unauthorized - Invalid or expired token.</response>
        /// <response code="403">Forbidden - Contacts from one site are not available to a user from another site.</response>
        /// <response code="404">NotFound - Entity must exist to be returned.</response>
        [Route("{id}", Name = "GetDirectoryEntryById")]
        [ResponseType(typeof(DirectoryEntryModel))]
        public async Task<IHttpActionResult> GetDirectoryEntryById(string id)
        {
            try
            {
                var oDataQueryOptions = GetODataQueryOptions<DirectoryEntryModel>(Request);
                // Search with the id as the search query
                var searchResults = await RunSearchAsync(id, oDataQueryOptions.Filter);
                // An empty model, whether from no match or from several, surfaces as 404.
                if (string.IsNullOrEmpty(searchResults.Id))
                {
                    return NotFound();
                }
                // The site check happens after the lookup, against the entry's own SiteId, so a
                // cross-site id gives 403, not 404. An entry with Guid.Empty as SiteId fails it
                // for a non-system caller whose site is set.
                if (mIsMultiTenant && !Caller.IsSystem && Caller.SiteRefId != searchResults.SiteId)
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
                var sb = new StringBuilder();
                sb.Append(UrlRouteManager.GetUrl(Request, "GetDirectoryEntryById", new { id = searchResults.Id }));
                if (Request.RequestUri.Query != string.Empty)
                {
                    sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                }
                searchResults.AddLink("self", sb.ToString(), false);
                return Ok(searchResults);
            }
            catch (ODataException oe)
            {
                Logger.Log(this, oe);
                return BadRequest(oe.Message);
            }
            catch (Exception eer)
            {
                Logger.Log(this, eer);
                return InternalServerError(eer);
            }
        }

        /// <summary>
        /// Create a contact directory entry
        /// </summary>
        /// <remarks>
        /// The MobilePhone number will be utilized for SMS/Callback.
        /// </remarks>
        /// <param name="directoryEntryModel">The model to use in populating the properties of the object to create</param>
        /// <response code="400">BadRequest - Model cannot be null</response>
        /// <response code="401">Unauthorized - Invalid or expired token.</response>
        /// <response code="403">Forbidden - Not Authorized - An attempt was made to create a contact in another tenant.</response>
        [Route(Name = "PostDirectoryEntry")]
        [ResponseType(typeof(DirectoryEntryModel))]
        public async Task<IHttpActionResult> PostDirectoryEntry([FromBody] DirectoryEntryModel directoryEntryModel)
        {
            try
            {
                // A body that fails to bind arrives as null and is rejected before any site or
                // permission work.
                if (directoryEntryModel == null)
                {
                    return BadRequest("Invalid model format");
                }
                if (mIsMultiTenant)
                {
                    // Same site resolution as the list route, but taken from and written back to
                    // the body, so the stored SiteKey below is the resolved site.
                    if (directoryEntryModel.SiteId == Guid.Empty)
                    {
                        // Try to make sure they are actually a service account and not just someone who did a query for *
                        var callingEmployee = GetCallingEmployee();
                        if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                        {
                            return BadRequest("Site ID must be specified in request model");
                        }
                        directoryEntryModel.SiteId = callingEmployee.SiteRefId;
                    }
                    else if (!Caller.IsSystem && directoryEntryModel.SiteId != Caller.SiteRefId)
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                // Creation needs the contact-edit operation rule with Create set; the rule itself
                // is evaluated by the base CheckAccess.
                var operationKey = "uuid://OPERATION/mayeditcontacts";
                var mayEditContactsRuleParam = new RuleParameters { Create = true };
                // Ensure that an Employee has permission to create contacts before proceeding
                if (!CheckAccess(operationKey, mayEditContactsRuleParam))
                {
                    // The employee is looked up only to name them in the warning; callers with no
                    // employee record still get 403.
                    var callingEmployee = GetCallingEmployee();
                    if (callingEmployee != null)
                    {
                        Logger.Log(this, Level.Warning, "Cannot create contact[{0}] because employee[{1}] does not have permission to create contacts.", directoryEntryModel.Name, callingEmployee.Reporting);
                    }
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
                // A missing id is replaced by TicketHelper.GetUniqueCode(6); a supplied id is used
                // unchanged as the document id.
                var directoryEntryModelId = string.IsNullOrEmpty(directoryEntryModel.Id) ? TicketHelper.GetUniqueCode(6) : directoryEntryModel.Id;

                // Name first loses HTML tags and then any ';', ',', '<' or '>'; e.g. 'Smith,
                // <b>Ann</b>' becomes 'Smith, Ann' and then 'Smith Ann'. A blank name becomes null
                // and stays null. Other fields only lose tags, and blank ones become null.
                var htmlRegex = new Regex(@"[;,<>]");
                var name = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Name);
                var contact = new ContactRecord(directoryEntryModelId)
                {
                    Name = name.IsNullOrEmpty() ? name : htmlRegex.Replace(name, string.Empty),
                    Email = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Email),
                    Phone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Phone),
                    MobilePhone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.MobilePhone),
                    SiteKey = directoryEntryModel.SiteId,
                    Extension = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Extension)
                };
                // Custom fields come from the body's Custom dictionary with implicitly lower-cased
                // keys. If that conversion yields null, the query string pairs are used instead,
                // minus siteid, name, email, phone and mobilephone.
                var customFields = directoryEntryModel.Custom.ToImplicityLowerCasedKeyDictionary() ?? GetCustomFieldsFromQueryString();
                // An empty set leaves Custom unset on the record.
                if (customFields.Any())
                {
                    contact.Custom = customFields;
                }

                // Check if we have at least one contact information for the contact.
                if (String.IsNullOrWhiteSpace(contact.Email) &&
                    String.IsNullOrWhiteSpace(contact.Phone) &&
                    String.IsNullOrWhiteSpace(contact.MobilePhone))
                {
                    return BadRequest("Contact information must be specified in request model");
                }

                // The server chosen here sets the digit minimum that ValidateContact applies to
                // phone numbers.
                var mediaServer = GetCallerVoiceMediaServer();
                string errorString;
                if (!ValidateContact(contact, mediaServer, out errorString))
                {
                    return BadRequest(errorString);
                }

                // Insert happens only after validation, so any 400 above leaves the index
                // untouched.
                await mContactIndexController.InsertAsync(contact, true);
                var createdContact = contact.ToModel();
                // Dialable forms are computed for the response only, from the stored numbers, with
                // dialAsIs false.
                createdContact.PhoneDialable = FormatPhoneNumberForOutboundCall(createdContact.Phone, false);
                createdContact.MobilePhoneDialable = FormatPhoneNumberForOutboundCall(createdContact.MobilePhone, false);
                // The Location header and the self link are the same by-id URL with a Type filter,
                // so a GET on it goes straight to the Elasticsearch source.
                var sLocation = GetDirectoryEntryModelLocation(createdContact);
                createdContact.AddLink("self", sLocation, false);
                // Return HTTP 201 with Location set to the Get URI and the contact in the body
                return Created(sLocation, createdContact);
            }
            catch (ArgumentException aex)
            {
                Logger.Log(this, aex);
                return BadRequest(aex.Message);
            }
            catch (ValidationException vex)
            {
                Logger.Log(this, vex);
                return new ValidationFailedResult(Request, vex.Message);
            }
            catch (Exception eer)
            {
                Logger.Log(this, eer);
                return InternalServerError(eer);
            }
        }
        /// <summary>
        /// Updates a contact directory entry.
        /// </summary>
        /// <remarks>
        /// The MobilePhone number will be utilized for SMS/Callback.
        /// </remarks>
        /// <param name="directoryEntryModel">The model to use in populating the properties of the object to create</param>
        /// <param name="id">Id of the contact</param>
        /// <response code="400">BadRequest - Invalid model format.</response>
        /// <response code="401">Unauthorized - Invalid or expired token.</response>
        /// <response code="403">Forbidden - Not Authorized - An attempt was made to update a contact in another tenant.</response>
        /// <response code="404">NotFound - Entity must exist to be updated.</response>
        /// <response code="408">RequestTimeout.</response>
        [Route("{id}", Name = "PutDirectoryEntryById")]
        [ResponseType(typeof(DirectoryEntryModel))]
        public async Task<IHttpActionResult> PutDirectoryEntryById([FromBody] DirectoryEntryModel directoryEntryModel, string id)
        {
            try
            {
                if (directoryEntryModel == null)
                {
                    return BadRequest("Invalid model format");
                }
                if (mIsMultiTenant)
                {
                    // Same body-based site resolution as create. The body's SiteId only takes part
                    // in these checks, because GetContactRecord does not copy it onto the record.
                    if (directoryEntryModel.SiteId == Guid.Empty)
                    {
                        // Try to make sure they are actually a service account and not just someone who did a query for *
                        var callingEmployee = GetCallingEmployee();
                        if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                        {
                            return BadRequest("Site ID must be specified in request model");
                        }
                        directoryEntryModel.SiteId = callingEmployee.SiteRefId;
                    }
                    else if (!Caller.IsSystem && directoryEntryModel.SiteId != Caller.SiteRefId)
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                    // The stored contact's site decides, whatever site the body names
                    if (!Caller.IsSystem && !IsStoredContactInCallerSite(id))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                var operationKey = "uuid://OPERATION/mayeditcontacts";
                // Editing needs the contact-edit operation rule with Edit set, the same rule
                // create uses with Create.
                var mayEditContactsRuleParam = new RuleParameters { Edit = true };
                // Ensure that an Employee has permission to edit contacts before proceeding
                if (!CheckAccess(operationKey, mayEditContactsRuleParam))
                {
                    var callingEmployee = GetCallingEmployee();
                    if (callingEmployee != null)
                    {
                        Logger.Log(this, Level.Warning, "Cannot edit contact Id[{0}] because employee[{1}] does not have permission to edit contacts.", id, callingEmployee.Reporting);
                    }
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
                // The route id overrides any id in the body, so the body cannot point the update
                // at another document.
                directoryEntryModel.Id = id;
                // Cleans fields the same way create does, but sets no SiteKey.
                var contact = GetContactRecord(directoryEntryModel);

                var mediaServer = GetCallerVoiceMediaServer();
                string errorString;
                if (!ValidateContact(contact, mediaServer, out errorString))
                {
                    return BadRequest(errorString);
                }
                // Blank fields were turned into null above.
                await mContactIndexController.UpdateAsync(contact);
                // Remove null values
                if (!contact.Phone.IsNullOrEmpty() ||
                    !contact.MobilePhone.IsNullOrEmpty() ||
                    !contact.Email.IsNullOrEmpty() ||
                    !contact.Extension.IsNullOrEmpty())
                {
                    if (contact.Phone.IsNullOrEmpty()) mContactIndexController.Remove(contact.Id, jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Phone);
                    if (contact.MobilePhone.IsNullOrEmpty()) mContactIndexController.Remove(contact.Id, jaltaRen.MCC.Server.Common.Models.ContactPropertyName.MobilePhone);
                    if (contact.Email.IsNullOrEmpty()) mContactIndexController.Remove(contact.Id, jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Email);
                    if (contact.Extension.IsNullOrEmpty()) mContactIndexController.Remove(contact.Id, jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Extension);
                }
                // Re-reads site, name, phones, email and extension, so the response and the nested
                // copies show what the index holds after the removals. If the read fails, the
                // request's own values are used.
                var dma = GetUpdatedDirectoryEntryModelFromElasticsearch(contact.ToModel());
                // Nested copies in conversations and cases are rewritten from the re-read model
                // under the same id.
                UpdateNestedContactInConversations(dma);
                UpdateNestedContactInCases(dma);
                // Dialable forms are derived from the re-read numbers for the response only.
                dma.PhoneDialable = FormatPhoneNumberForOutboundCall(dma.Phone, false);
                dma.MobilePhoneDialable = FormatPhoneNumberForOutboundCall(dma.MobilePhone, false);
                dma.AddLink("self", GetDirectoryEntryModelLocation(dma), false);
                return Ok(dma);
            }
            catch (TimeoutException te)
            {
                // A timeout becomes 408. ArgumentException becomes a bare 400,
                // UnauthorizedAccessException 401 and MissingRecordException 404.
                Logger.Log(this, te);
                return this.RequestTimeout(te.Message);
            }
            catch (ArgumentException ae)
            {
                Logger.Log(this, ae);
                return BadRequest();
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (MissingRecordException mre)
            {
                Logger.Log(this, mre);
                return NotFound();
            }
            catch (Exception eer)
            {
                Logger.Log(this, eer);
                return InternalServerError(eer);
            }
        }

        /// <summary>
        /// Updates a contact directory entry.
        /// </summary>
        /// <remarks>
        /// The MobilePhone number will be utilized for SMS/Callback.
        /// </remarks>
        /// <param name="directoryEntryModel">The model to use in populating the properties of the object to create</param>
        /// <param name="id">Id of the contact</param>
        /// <response code="400">BadRequest - Invalid model format.</response>
        /// <response code="401">Unauthorized - Invalid or expired token.</response>
        /// <response code="403">Forbidden - Not Authorized - An attempt was made to replace a contact in another tenant.</response>
        /// <response code="404">NotFound - Entity must exist to be updated.</response>
        [Route("{id}/replace", Name = "ReplaceDirectoryEntryById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [HttpPut]
        public async Task<IHttpActionResult> ReplaceDirectoryEntryById([FromBody] DirectoryEntryModel directoryEntryModel, string id)
        {
            try
            {
                if (directoryEntryModel == null)
                {
                    return BadRequest("Invalid model format");
                }
                if (mIsMultiTenant)
                {
                    if (directoryEntryModel.SiteId == Guid.Empty)
                    {
                        // Try to make sure they are actually a service account and not just someone who did a query for *
                        var callingEmployee = GetCallingEmployee();
                        if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                        {
                            return BadRequest("Site ID must be specified in request model");
                        }
                        directoryEntryModel.SiteId = callingEmployee.SiteRefId;
                    }
                    else if (!Caller.IsSystem && directoryEntryModel.SiteId != Caller.SiteRefId)
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                    // The stored contact's site decides, whatever site the body names
                    if (!Caller.IsSystem && !IsStoredContactInCallerSite(id))
                    {
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }
                }
                // Replacing deletes the stored contact with this id, so it needs the delete
                // permission rather than edit.
                var operationKey = "uuid://OPERATION/maydeletecontacts";
                var mayDeleteContactsRuleParam = new RuleParameters { Delete = true };
                // Ensure that an Employee has permission to delete contacts before replacing one
                if (!CheckAccess(operationKey, mayDeleteContactsRuleParam))
                {
                    var callingEmployee = GetCallingEmployee();
                    if (callingEmployee != null)
                    {
                        Logger.Log(this, Level.Warning, "Cannot replace contact Id[{0}] because employee[{1}] does not have permission to delete contacts.", id, callingEmployee.Reporting);
                    }
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
                // The synchronous Delete is wrapped in Task.Run so that the route can await it.
                await Task.Run(() =>
                {
                    mContactIndexController.Delete(id, null, true);
                });
                // After the delete, every conversation and case that nested the old id has that
                // entry rewritten from the body: its Id, name, email and phones. The body's Id may
                // differ from the route id, which moves references to another contact. No contact
                // document is created here, and the case search is narrowed to the body's SiteId.
                UpdateNestedContactInConversations(directoryEntryModel, id);
                UpdateNestedContactInCases(directoryEntryModel, id);
                // Success returns 200 with no body.
                return Ok();
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (MissingRecordException mre)
            {
                Logger.Log(this, mre);
                return NotFound();
            }
            catch (Exception eer)
            {
                Logger.Log(this, eer);
                return InternalServerError(eer);
            }
        }

        /// <summary>
        /// Deletes the contact with the specified ID.
        /// </summary>
        /// <param name="id">The id of the contact directory entry to delete</param>
        /// <response code="401">Unauthorized - Invalid or expired token.</response>
        /// <response code="403">Forbidden - Not Authorized - An attempt was made to delete a contact in another tenant.</response>
        /// <response code="404">NotFound - Entity must exist to be deleted.</response>
        [Route("{id}", Name = "DeleteDirectoryEntryById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteDirectoryEntryById(string id)
        {
            try
            {
                // No body is involved, so only the stored contact's site is compared; system
                // callers and single-tenant deployments skip the check.
                if (mIsMultiTenant && !Caller.IsSystem && !IsStoredContactInCallerSite(id))
                {
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
                // Same delete rule as replace.
                var operationKey = "uuid://OPERATION/maydeletecontacts";
                var mayDeleteContactsRuleParam = new RuleParameters { Delete = true };
                // Ensure that an Employee has permission to delete contacts before proceeding
                if (!CheckAccess(operationKey, mayDeleteContactsRuleParam))
                {
                    var callingEmployee = GetCallingEmployee();
                    if (callingEmployee != null)
                    {
                        Logger.Log(this, Level.Warning, "Cannot delete contact Id[{0}] because employee[{1}] does not have permission to delete contacts.", id, callingEmployee.Reporting);
                    }
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
                // Unlike replace, this route leaves copies nested in conversations and cases as
                // they were.
                await Task.Run(() =>
                {
                    mContactIndexController.Delete(id, null, true);
                });
                return Ok();
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.Log(this, uae);
                return Unauthorized();
            }
            catch (MissingRecordException mre)
            {
                Logger.Log(this, mre);
                return NotFound();
            }
            catch (Exception eer)
            {
                Logger.Log(this, eer);
                return InternalServerError(eer);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns whether the stored contact with the given id belongs to the caller's site; a contact stored without a site belongs to no caller's site.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool IsStoredContactInCallerSite(string id)
        {
            // Reads only the SiteKey property. An empty key returns false, so a contact stored
            // without a site is off limits to every non-system caller in multi-tenant mode. A
            // SiteKey that is not Guid text makes new Guid throw, which the calling route turns
            // into 500.
            var siteKey = mContactIndexController.Read(id, jaltaRen.MCC.Server.Common.Models.ContactPropertyName.SiteKey);
            return !String.IsNullOrEmpty(siteKey) && new Guid(siteKey) == Caller.SiteRefId;
        }

        /// <summary>
        /// Returns a index record contact based on a directory entry model.
        /// </summary>
        /// <param name="directoryEntryModel"></param>
        /// <returns></returns>
        private ContactRecord GetContactRecord(DirectoryEntryModel directoryEntryModel)
        {
            // Same cleaning as create: tags are stripped, blanks become null, and the name loses
            // ';', ',', '<' and '>'. The id is taken from the model, which the update route has
            // already set to the route id.
            var htmlRegex = new Regex(@"[;,<>]");
            var name = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Name);
            var contact = new ContactRecord(directoryEntryModel.Id)
            {
                Name = name.IsNullOrEmpty() ? name : htmlRegex.Replace(name, string.Empty),
                Email = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Email),
                Phone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Phone),
                MobilePhone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.MobilePhone),
                Extension = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Extension)
            };
            // Body Custom first and query-string pairs as fallback, as in create; an empty result
            // leaves Custom unset.
            var customFields = directoryEntryModel.Custom.ToImplicityLowerCasedKeyDictionary() ?? GetCustomFieldsFromQueryString();
            if (customFields.Any())
            {
                contact.Custom = customFields;
            }
            return contact;
        }

        /// <summary>
        /// Returns the custom fields from the query string.
        /// </summary>
        /// <returns></returns>
        private IDictionary<ImplicitlyLowerCasedKey, object> GetCustomFieldsFromQueryString()
        {
            // Keys are compared lower-cased, so 'Email' and 'EMAIL' are both excluded. Keys such
            // as extension are not excluded and become custom fields. ToDictionary throws
            // ArgumentException on repeated keys, which the write routes report as 400.
            return ControllerContext
                .Request
                .GetQueryNameValuePairs()
                .Where(a => a.Key.ToLower() != "siteid" &&
                            a.Key.ToLower() != "name" &&
                            a.Key.ToLower() != "email" &&
                            a.Key.ToLower() != "phone" &&
                            a.Key.ToLower() != "mobilephone")
                .ToDictionary(a => a.Key, a => (object)a.Value)
                .ToImplicityLowerCasedKeyDictionary();
        }

        /// <summary>
        /// Search the provided path using the given search clause
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <param name="mediaServerRefId"></param>
        /// <param name="skip"></param>
        /// <param name="top"></param>
        /// <param name="filter"></param>
        /// <param name="dialAsIs"></param>
        /// <param name="sort"></param>
        /// <param name="voiceOnly"></param>
        /// <returns></returns>
        private Task<IEnumerable<DirectoryEntryModel>> RunSearchAsync(string searchClause, Guid siteKey, Guid mediaServerRefId, int skip, int top, FilterQueryOption filter, bool dialAsIs, string sort = "", bool voiceOnly = false)
        {
            // Undoes placeholder escapes in the typed text: '!fwdslash!' to '/', '&lt;' to '<',
            // '&#43;' to '+' and '!qmark!' to '?'; e.g. 'a!fwdslash!b' searches for 'a/b'. On an
            // empty clause, endpoints, extensions and database contacts match every record,
            // employees and queues match none, and LDAP is skipped.
            searchClause = searchClause.Replace("!fwdslash!", "/").Replace("&lt;", "<").Replace("&#43;", "+").Replace("!qmark!", "?");
            // Computed once and shared by every source task; empty targets mean every source runs.
            var filterTargets = GetFilterTargets(filter);
            // Each source runs as its own task and returns an empty list when the Type filter
            // excludes it, so the merge can read every Result without null checks.
            var dummyContactSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Dummy))
                {
                    return new List<DirectoryEntryModel>();
                }
                return new List<DirectoryEntryModel> { BuildDummyContact(searchClause, dialAsIs) };
            });
            var employeeSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Employee))
                {
                    return new List<DirectoryEntryModel>();
                }
                // In-memory sources receive the resolved site key; Guid.Empty or single-tenant
                // mode means no narrowing.
                return SearchEmployees(searchClause, siteKey);
            });
            var queueSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Queue))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchQueues(searchClause, siteKey);
            });
            var endPointSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.EndPoint))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchEndPoints(searchClause, siteKey);
            });
            var dbContactsSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.DbContact))
                {
                    return new List<DirectoryEntryModel>();
                }
                // Database contacts get no site key; SearchDbContacts narrows them by owner
                // instead.
                return SearchDbContacts(searchClause, dialAsIs);
            });
            var elasticContactsSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.ElasticContact))
                {
                    return new List<DirectoryEntryModel>();
                }
                // Only the Elasticsearch source receives paging, media server, sort and the
                // voiceOnly flag.
                return SearchElasticContacts(searchClause, siteKey, mediaServerRefId, skip, top, dialAsIs, sort, voiceOnly);
            });
            var extensionSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Extension))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchExtensions(searchClause, siteKey);
            });
            // LDAP runs only when the enterprise has not disabled it, the clause is not blank, the
            // deployment is single-tenant and the filter allows an AD user, contact or group.
            // Otherwise an empty task keeps the merge uniform.
            var enterprise = EntityCache.GetDevice<Enterprise>(null);
            var ldapSearcher = new LdapSearch();
            var ldapSearchTask = !enterprise.DisableLdapSearching && !String.IsNullOrWhiteSpace(searchClause) && !mIsMultiTenant && ShouldQueryType(filterTargets, new[] { DirectoryEntryType.ADUser, DirectoryEntryType.ADContact, DirectoryEntryType.ADGroup })
                ? ldapSearcher.SearchAsync(searchClause, dialAsIs, FormatPhoneNumberForOutboundCall)
                : Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
                {
                    return new List<DirectoryEntryModel>();
                });
            var externalSearchTasks = new List<Task<IEnumerable<DirectoryEntryModel>>>();
            // One task per entry in Settings.Default.SearchExternalContacts. They share the
            // ElasticContact Type filter, so filtering that type out also drops every external
            // query.
            foreach (var extSearch in Settings.Default.SearchExternalContacts)
            {
                var task = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
                {
                    if (!ShouldQueryType(filterTargets, DirectoryEntryType.ElasticContact))
                    {
                        return new List<DirectoryEntryModel>();
                    }
                    return SearchExternalContacts(extSearch, searchClause, siteKey, skip, top, sort);
                });
                externalSearchTasks.Add(task);
            }

            var tasks = new List<Task<IEnumerable<DirectoryEntryModel>>>
            {
                employeeSearchTask,
                queueSearchTask,
                dbContactsSearchTask,
                elasticContactsSearchTask,
                ldapSearchTask,
                endPointSearchTask,
                dummyContactSearchTask,
                extensionSearchTask
            };
            tasks.AddRange(externalSearchTasks);
            // Waits for every task, including the dummy one. Reading Result on a faulted task
            // inside the continuation throws AggregateException, which faults the returned task
            // and reaches the route's general catch.
            return Task<IEnumerable<DirectoryEntryModel>>.Factory.ContinueWhenAll(tasks.ToArray(), t =>
            {
                // Merge order is employees, queues, database contacts, Elasticsearch contacts,
                // LDAP, endpoints, extensions, then external queries. Duplicates across sources
                // are kept, and lazy source queries are enumerated here, on the continuation.
                var searchResults = new List<DirectoryEntryModel>();
                searchResults.AddRange(employeeSearchTask.Result);
                searchResults.AddRange(queueSearchTask.Result);
                searchResults.AddRange(dbContactsSearchTask.Result);
                searchResults.AddRange(elasticContactsSearchTask.Result);
                searchResults.AddRange(ldapSearchTask.Result);
                searchResults.AddRange(endPointSearchTask.Result);
                searchResults.AddRange(extensionSearchTask.Result);
                for (var i = 0; i < externalSearchTasks.Count; i++)
                {
                    searchResults.AddRange(externalSearchTasks[i].Result);
                }
                if (dummyContactSearchTask.Result.Any())
                {
                    var entry = dummyContactSearchTask.Result.FirstOrDefault();
                    var entryPhonesInCaseOfNoMatch = searchResults.Any(x =>
                        (!String.IsNullOrEmpty(x.Email) && !String.IsNullOrEmpty(entry.Email) && x.Email.ToLower().Equals(entry.Email.ToLower())) ||
                        (!String.IsNullOrEmpty(x.Phone) && !String.IsNullOrEmpty(entry.Phone) && x.Phone.Equals(entry.Phone)) ||
                        (!String.IsNullOrEmpty(x.MobilePhone) && !String.IsNullOrEmpty(entry.MobilePhone) && x.MobilePhone.Equals(entry.MobilePhone)));
                    if (!entryPhonesInCaseOfNoMatch)
                    {
                        searchResults.Insert(0, entry);
                    }
                }
                return searchResults;
            });
        }

        /// <summary>
        /// Search the provided path using the given search clause
        /// </summary>
        /// <param name="id"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private Task<DirectoryEntryModel> RunSearchAsync(string id, FilterQueryOption filter)
        {
            // Same filter handling as the list search, but the id is used as is, with no
            // placeholder unescaping.
            var filterTargets = GetFilterTargets(filter);
            var employeeSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Employee))
                {
                    return new List<DirectoryEntryModel>();
                }
                // Every in-memory source is searched with Guid.Empty, so no site narrowing happens
                // here; GetDirectoryEntryById checks the found entry's site afterwards.
                return SearchEmployees(id, Guid.Empty);
            });
            var queueSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Queue))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchQueues(id, Guid.Empty);
            });
            var endPointSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.EndPoint))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchEndPoints(id, Guid.Empty);
            });
            var dbContactsSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.DbContact))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchDbContacts(id, false);
            });
            var elasticContactsSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.ElasticContact))
                {
                    return new List<DirectoryEntryModel>();
                }
                // Elasticsearch contacts are read directly by document id rather than searched.
                return ReadElasticContact(id);
            });
            var extensionSearchTask = Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
            {
                if (!ShouldQueryType(filterTargets, DirectoryEntryType.Extension))
                {
                    return new List<DirectoryEntryModel>();
                }
                return SearchExtensions(id, Guid.Empty);
            });
            var enterprise = EntityCache.GetDevice<Enterprise>(null);
            var ldapSearcher = new LdapSearch();
            // LDAP here depends only on the enterprise switch and the filter, and is given the id
            // with dialAsIs false.
            var ldapSearchTask = !enterprise.DisableLdapSearching && ShouldQueryType(filterTargets, new[] { DirectoryEntryType.ADUser, DirectoryEntryType.ADContact, DirectoryEntryType.ADGroup })
                ? ldapSearcher.SearchAsync(id, false, FormatPhoneNumberForOutboundCall)
                : Task<IEnumerable<DirectoryEntryModel>>.Factory.StartNew(() =>
                {
                    return new List<DirectoryEntryModel>();
                });
            return Task<DirectoryEntryModel>.Factory.ContinueWhenAll(new Task[]
            {
                employeeSearchTask,
                queueSearchTask,
                dbContactsSearchTask,
                elasticContactsSearchTask,
                ldapSearchTask,
                endPointSearchTask,
                extensionSearchTask
            }, tasks =>
            {
                // The sum covers employees, queues, database contacts, Elasticsearch contacts,
                // extensions and LDAP. An entry is returned only when that sum is exactly one,
                // picked by the checks below in order; e.g. one queue and one LDAP match give two
                // and an empty model.
                if (employeeSearchTask.Result.Count() + queueSearchTask.Result.Count() + dbContactsSearchTask.Result.Count() + elasticContactsSearchTask.Result.Count() + extensionSearchTask.Result.Count() + ldapSearchTask.Result.Count() == 1)
                {
                    if (employeeSearchTask.Result.Any())
                    {
                        return employeeSearchTask.Result.ToList()[0];
                    }
                    if (queueSearchTask.Result.Any())
                    {
                        return queueSearchTask.Result.ToList()[0];
                    }
                    if (dbContactsSearchTask.Result.Any())
                    {
                        return dbContactsSearchTask.Result.ToList()[0];
                    }
                    if (elasticContactsSearchTask.Result.Any())
                    {
                        return elasticContactsSearchTask.Result.ToList()[0];
                    }
                    if (ldapSearchTask.Result.Any())
                    {
                        return ldapSearchTask.Result.ToList()[0];
                    }
                    if (endPointSearchTask.Result.Any())
                    {
                        return endPointSearchTask.Result.ToList()[0];
                    }
                    if (extensionSearchTask.Result.Any())
                    {
                        return extensionSearchTask.Result.ToList()[0];
                    }
                }
                // An empty model has no Id, which the route reports as 404.
                return new DirectoryEntryModel();
            });
        }

        /// <summary>
        ///  Returns a list of query targets based upon query criteria.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private Dictionary<int, BinaryOperatorKind> GetFilterTargets(FilterQueryOption filter)
        {
            // Maps each Type comparison in $filter to its enum integer and operator; e.g. "Type eq
            // X or Type eq Y" yields two entries, both Equal. A later comparison on the same value
            // overwrites the earlier operator, and comparisons on other properties are ignored.
            var filterTargets = new Dictionary<int, BinaryOperatorKind>();
            try
            {
                var binaryOperatorNodes = new List<BinaryOperatorNode>();
                // Collects the leaf comparisons under and/or nodes of the filter's root.
                GetBinaryOperatorNodes(GetFilterBinaryOperator(filter), ref binaryOperatorNodes);
                if (binaryOperatorNodes.Any())
                {
                    foreach (var binaryOperatorNode in binaryOperatorNodes.Select(binaryOperatorNode => new
                    {
                        binaryOperatorNode,
                        singleValuePropertyAccessNode = GetBinaryOperatorSingleValuePropertyAccessNode(binaryOperatorNode)
                    }).Where(a => a.singleValuePropertyAccessNode != null && IsSingleValuePropertyAccessNodePropertyNameMatchingValue(a.singleValuePropertyAccessNode, "Type")).Select(a => a.binaryOperatorNode))
                    {
                        // The key is -1 when the constant is not an enum value or its text is not
                        // an integer.
                        var filterTarget = GetODataEnumValueBackingInteger(GetConstantNodeODataEnumValue(GetBinaryOperatorConstantNode(binaryOperatorNode)));
                        if (!filterTargets.ContainsKey(filterTarget))
                        {
                            filterTargets.Add(filterTarget, binaryOperatorNode.OperatorKind);
                        }
                        else
                        {
                            filterTargets[filterTarget] = binaryOperatorNode.OperatorKind;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // On failure, the targets gathered so far are returned after logging and
                // ClearCache; an empty set means search everything.
                Logger.Log(this, exc);
                ClearCache();
            }
            return filterTargets;
        }

        /// <summary>
        /// Builds a dummy contact based on the search string.
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="dialAsIs"></param>
        /// <returns></returns>
        private DirectoryEntryModel BuildDummyContact(string searchClause, bool dialAsIs = false)
        {
            // Name is always the raw clause, and Email is set only when the clause is a valid
            // address.
            var dm = new DirectoryEntryModel
            {
                Name = searchClause,
                Type = DirectoryEntryType.Dummy
            };
            if (EmailUtilities.CheckValidEmail(searchClause))
            {
                dm.Email = searchClause;
            }
            // Check if the search clause is a phone number.
            searchClause = searchClause.Replace(" ", "").Replace("(", "").Replace(")", "").Replace(".", "").Replace(",", "").Replace("-", "");
            // Needs an optional leading '+' followed only by digits, '*' or '#'.
            if (CheckValidPhoneNumbers(searchClause))
            {
                bool isExtension = IsPhoneNumberAnExtension(searchClause);
                bool isValidNonExtensionPhoneNumber = IsValidNonExtensionPhoneNumber(searchClause);
                bool isValidSMSPhoneNumber = IsValidSMSPhoneNumber(searchClause);

                // With a caller voice server whose MinDigitsDialed is 7, '1234' counts as an
                // extension and '5551234567' as a regular number; both get
                // FormatPhoneNumberForOutboundCall. Otherwise, if the caller has an SMS agent, the
                // digits are used unformatted. If neither applies, the dummy keeps only its name
                // and perhaps an email.
                if (isExtension || isValidNonExtensionPhoneNumber)
                {
                    var phoneNumberDialable = FormatPhoneNumberForOutboundCall(searchClause, dialAsIs);
                    dm.Phone = searchClause;
                    dm.PhoneDialable = phoneNumberDialable;
                    dm.MobilePhone = searchClause;
                    dm.MobilePhoneDialable = phoneNumberDialable;
                }
                else if (isValidSMSPhoneNumber)
                {
                    dm.Phone = searchClause;
                    dm.PhoneDialable = searchClause;
                    dm.MobilePhone = searchClause;
                    dm.MobilePhoneDialable = searchClause;
                }
            }
            return dm;
        }

        /// <summary>
        /// Search employees in memory
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchEmployees(string searchClause, Guid siteKey)
        {
            var ids = new string[] { };
            var mediaType = string.Empty;
            // 'agentid:<guid>' replaces the clause with that agent's employee id, so the employee
            // filter matches by id. An unparsable guid or unknown agent leaves the clause as
            // typed, prefix included.
            if (searchClause.StartsWith("agentid:"))
            {
                Guid agentId;
                if (Guid.TryParse(searchClause.Substring("agentid:".Length).Trim(), out agentId))
                {
                    var agent = ConfigurationService.GetAgentById(agentId);
                    if (agent != null)
                    {
                        searchClause = agent.EmployeeRefId.ToString();
                    }
                }
            }            
            else if (searchClause.StartsWith("id:"))
            {
                // 'id:a OR b' becomes an exact id list and clears the text. Only ' OR ' with
                // surrounding spaces separates ids.
                ids = searchClause.Substring("id:".Length).Trim().Split(new[] { " OR " }, StringSplitOptions.None);
                searchClause = string.Empty;
            }
            else if (searchClause.StartsWith("media:"))
            {
                // 'media:email;Fred' gives media 'email' and text 'Fred'; the media is
                // lower-cased, the text keeps its case. 'media:voice' alone gives empty text,
                // which lists everyone with that media.
                mediaType = searchClause.Substring("media:".Length).Trim().ToLower();
                if (mediaType.Contains(";"))
                {
                    var mediaTypeEndIndex = mediaType.IndexOf(";", StringComparison.Ordinal);
                    mediaType = mediaType.Substring(0, mediaTypeEndIndex);
                    var searchClauseEndIndex = searchClause.IndexOf(";", StringComparison.Ordinal);
                    searchClause = searchClause.Substring(searchClauseEndIndex + 1);
                }
                else
                {
                    searchClause = string.Empty;
                }
            }
            // Agents are narrowed to the site only in multi-tenant mode with a site given. The
            // query is lazy and re-evaluated on each use.
            var agents = EntityCache.GetDevices<Agent>(null).Where(a => !mIsMultiTenant || siteKey == Guid.Empty || a.SiteRefId == siteKey);
            // Extensions count only with no media filter or the voice media; for any other media
            // they stay null and extension matching is skipped.
            var extensions = string.IsNullOrEmpty(mediaType) || mediaType == "voice" ? EntityCache.GetDevices<Extension>(null).Where(e => !mIsMultiTenant || siteKey == Guid.Empty || e.SiteRefId == siteKey) : null;
            // Employee-extension links whose extension is in scope and whose employee has no agent
            // of the requested media; with no media filter, no agent at all.
            var employeeExtensions = extensions != null ? EntityCache.GetDevices<EmployeeExtensionMember>(null).Where(ee => extensions.Any(e => e.ID == ee.ExtensionRefId) && !GetAgentsMatchingMediaType(agents, mediaType).Any(a => a.EmployeeRefId == ee.EmployeeRefId)) : null;
            // Media with no text: one model per matching agent plus one per extension-only
            // employee. An employee with several matching agents appears several times.
            if (!string.IsNullOrEmpty(mediaType) && string.IsNullOrEmpty(searchClause))
            {
                var agentModels = GetAgentsMatchingMediaType(agents, mediaType).Select(a => BuildDirectoryEntryModelForEmployee(ConfigurationService.GetEmployeeById(a.EmployeeRefId)));
                if (employeeExtensions != null)
                {
                    var extensionOnlyModels = employeeExtensions.Select(ee => BuildDirectoryEntryModelForEmployee(ConfigurationService.GetEmployeeById(ee.EmployeeRefId)));
                    return agentModels.Concat(extensionOnlyModels);
                }
                return agentModels;
            }
            IEnumerable<DirectoryEntryModel> searchResultsByAgent = null;
            IEnumerable<DirectoryEntryModel> searchResultsByExtension = null;
            // Kept only for voice, where employees reachable through an extension but no agent
            // must still pass the media test.
            var idsOfEmployeesHavingExtensionsButNoAgents = mediaType == "voice" && employeeExtensions != null
                ? employeeExtensions.Select(ee => ee.EmployeeRefId) : null;
            if (!string.IsNullOrEmpty(searchClause))
            {
                // Agents whose Dialable contains the text, case-insensitive, restricted to the
                // requested media.
                searchResultsByAgent = GetAgentsMatchingMediaType(agents, mediaType).Where(a => a.Dialable.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase)).Select(a => BuildDirectoryEntryModelForEmployee(ConfigurationService.GetEmployeeById(a.EmployeeRefId)));
                if (extensions != null && employeeExtensions != null)
                {
                    // With a media filter only voice gets here with links, and those links are
                    // already limited to extension-only employees, so the id condition holds for
                    // each of them.
                    var extensionsHavingDialableNumberMatchingSearchClause = extensions.Where(e => e.Dialable.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase));
                    searchResultsByExtension = employeeExtensions.Where(ee => extensionsHavingDialableNumberMatchingSearchClause.Any(x => x.ID == ee.ExtensionRefId) && (string.IsNullOrEmpty(mediaType) || (idsOfEmployeesHavingExtensionsButNoAgents != null && idsOfEmployeesHavingExtensionsButNoAgents.Any(id => id == ee.EmployeeRefId))))
                        .Select(ee => BuildDirectoryEntryModelForEmployee(ConfigurationService.GetEmployeeById(ee.EmployeeRefId)));
                }
                // For voice with SIPCC licensing, employees whose LineURI equals the text or whose
                // Name contains it are returned at once, replacing every other match.
                if (mediaType == "voice" && ConfigurationService.LicenseInfo.IsLicensedForSIPCC)
                {
                    var employees = EntityCache.GetDevices<Employee>(e => e.LineURI == searchClause || e.Name.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase));
                    if (employees != null && employees.Any())
                    {
                        List<DirectoryEntryModel> deModel = new List<DirectoryEntryModel>();
                        employees.ForEach((e) => deModel.Add(BuildDirectoryEntryModelForEmployee(e)));
                        return deModel;

                    }
                }
            }
            IEnumerable<DirectoryEntryModel> searchResultsByEmployee = null;
            var idsOfEmployeesHavingAgentsMatchingMediaType = GetAgentsMatchingMediaType(agents, mediaType).Select(a => a.EmployeeRefId);
            // Site first. Then the employee must be in the id list, equal the text as an id, or
            // contain it in 'first last email reporting lineuri'. With a media filter they must
            // also have an agent of that media or, for voice, an extension-only link. E.g. 'ann
            // sm' matches Ann Smith across the space.
            searchResultsByEmployee = EntityCache.GetDevices<Employee>(e => {
                if(mIsMultiTenant && siteKey != Guid.Empty && e.SiteRefId != siteKey) return false;

                var allEmployeeContactDetails = $"{e.FirstName} {e.LastName} {e.EmailAddress} {e.Reporting} {e.LineURI}";
                if (!(ids.Contains(e.ID.ToString()) || (!string.IsNullOrEmpty(searchClause) && (string.Equals(e.ID.ToString(), searchClause, StringComparison.CurrentCultureIgnoreCase) || allEmployeeContactDetails.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase))))) return false;

                return string.IsNullOrEmpty(mediaType) || idsOfEmployeesHavingAgentsMatchingMediaType.Any(id => id == e.ID) || (idsOfEmployeesHavingExtensionsButNoAgents != null && idsOfEmployeesHavingExtensionsButNoAgents.Any(id => id == e.ID));
            }).Select((e) => BuildDirectoryEntryModelForEmployee(e));
            
            // Merges employee matches with agent and extension matches. Distinct uses
            // DirectoryEntryModel's default equality. All of these are lazy queries, so models are
            // built when the merge enumerates them, and the Any checks here build them too.
            if ((searchResultsByAgent == null || !searchResultsByAgent.Any()) &&
                (searchResultsByExtension == null || !searchResultsByExtension.Any()))
            {
                return searchResultsByEmployee;
            }
            if (searchResultsByAgent == null || !searchResultsByAgent.Any())
            {
                return searchResultsByEmployee.Concat(searchResultsByExtension).Distinct();
            }
            if (searchResultsByExtension == null || !searchResultsByExtension.Any())
            {
                return searchResultsByEmployee.Concat(searchResultsByAgent).Distinct();
            }
            return searchResultsByEmployee.Concat(searchResultsByAgent).Concat(searchResultsByExtension).Distinct();
        }

        /// <summary>
        /// Search extensions in memory
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchExtensions(string searchClause, Guid siteKey)
        {
            var ids = new string[] { };
            // The id list is parsed but the text is kept, so an 'id:' search matches by the list
            // or by the text appearing in the details.
            if (!string.IsNullOrEmpty(searchClause) && searchClause.StartsWith("id:"))
            {
                ids = searchClause.Substring("id:".Length).Trim().Split(new[] { " OR " }, StringSplitOptions.None);
            }
            var extensions =
                from e in EntityCache.GetDevices<Extension>(e => {
                    // Only short code, hotline and dial-by-location extensions are listed, and
                    // only those that are real-time and costed.
                    if (e.ExtType != ExtensionType.ShortCode && e.ExtType != ExtensionType.Hotline && e.ExtType != ExtensionType.DialByLocation) return false;
                    if (mIsMultiTenant && siteKey != Guid.Empty && e.SiteRefId != siteKey) return false;
                    if (!e.IsRealTime || !e.IsCosted) return false;
                    var allContactDetails = $"{e.Name} {e.Dialable} {e.Reporting}";
                    // An empty clause matches every eligible extension.
                    return(string.IsNullOrEmpty(searchClause) || allContactDetails.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase) || (ids.Any() && ids.Contains(e.ID.ToString())));
                })
                select new DirectoryEntryModel
                {
                    Id = e.ID.ToString(),
                    SiteId = e.SiteRefId,
                    Name = e.Name,
                    Extension = e.Reporting,
                    Type = DirectoryEntryType.Extension,
                    Presence = mStatistics.GetPresenceForExtension(e.ID)
                };
            // ToArray runs the query inside the source task, so presence is read there rather than
            // in the merge.
            return extensions.ToArray();
        }

        /// <summary>
        /// Gets a list of agents between voice, chat, email, device related to a employee.
        /// </summary>
        /// <param name="agents"></param>
        /// <param name="mediaType"></param>
        /// <returns></returns>
        private IEnumerable<Agent> GetAgentsMatchingMediaType(IEnumerable<Agent> agents, string mediaType)
        {
            // An empty media returns all agents. The ordinal comparison works because the media
            // was already lower-cased.
            if (!string.IsNullOrEmpty(mediaType))
            {
                return agents.Where(a => String.CompareOrdinal(mediaType, GetLowercaseMediaTypeFromNodeType(a.MediaServerType)) == 0);
            }
            return agents;
        }

        /// <summary>
        /// Gets lower case media type from a specific media server type.
        /// </summary>
        /// <param name="nodetype"></param>
        /// <returns></returns>
        private string GetLowercaseMediaTypeFromNodeType(NodeTypes nodetype)
        {
            // Every other node type, including both SIP voice types, maps to 'voice'.
            switch (nodetype)
            {
                case NodeTypes.EmailMediaServer:
                    return "email";
                case NodeTypes.ChatMediaServer:
                    return "chat";
                case NodeTypes.SMSMediaServer:
                    return "sms";
                case NodeTypes.OpenMediaServer:
                    return "openmedia";
                default:
                    return "voice";
            }
        }

        /// <summary>
        /// Builds a DirectoryEntryModel for an employee.
        /// </summary>
        /// <param name="employee"></param>
        /// <returns></returns>
        private DirectoryEntryModel BuildDirectoryEntryModelForEmployee(Employee employee)
        {
            // A missing employee is logged and yields null, which callers add to results as they
            // are.
            if (employee == null)
            {
                Logger.Log(this, Level.Exception, "DirectoryEntryModel could not be created due to the fact employee was null");
                return null;
            }
            // MobilePhone comes from the employee's Pager field and the photo from the email
            // address.
            var model = new DirectoryEntryModel
            {
                Id = employee.ID.ToString(),
                SiteId = employee.SiteRefId,
                Name = employee.FirstName + " " + employee.LastName,
                Email = employee.EmailAddress,
                MobilePhone = employee.Pager,
                Type = DirectoryEntryType.Employee,
                PhotoUrl = employee.EmailAddress.GetGravatarPhotoUrl()
            };
            try
            {
                // Only SIP soft phone and SIP UA agents count as voice agents; the first one is
                // the default choice.
                var allAgents = EntityCache.GetAgentsByEmployeeId(employee.ID).Where(a => a.MediaServerType == jaltaRen.Lookup.NodeTypes.SIPSoftPhoneMediaServer || a.MediaServerType == jaltaRen.Lookup.NodeTypes.SipUaMediaServer).ToList();
                var selectedVoiceAgent = allAgents.FirstOrDefault();
                Models.ExtensionModel selectedExtension = null;
                // Phone priority: LineURI, then the SIP address, then a voice agent's Dialable,
                // then extensions, then employee.Phone. The voice agent, and so
                // VoiceMediaServerType, is still set when LineURI or the SIP address wins.
                if (!string.IsNullOrEmpty(employee.LineURI) || !string.IsNullOrEmpty(EntityCache.GetSipAddress(employee)))
                {
                    model.Phone = string.IsNullOrEmpty(employee.LineURI) ? EntityCache.GetSipAddress(employee) : employee.LineURI;
                }
                else
                {
                    // With more than one voice agent, the first that is neither logged out nor
                    // offline replaces the default first agent.
                    if (allAgents.Count > 1)
                    {
                        foreach (var agent in allAgents)
                        {
                            var state = mStatistics.GetAgentState(agent.ID).CurrentState;
                            if (state != CurrentState.LoggedOut && state != CurrentState.OFFLINE)
                            {
                                selectedVoiceAgent = agent;
                                break;
                            }
                        }
                    }
                    if (selectedVoiceAgent != null)
                    {
                        model.Phone = selectedVoiceAgent.Dialable;
                    }
                    // This is derived below if all attempts to find a index record have failed
                    if (String.IsNullOrEmpty(model.Phone))
                    {
                        // search for extension id's based off of what is assigned to the selected employee element.
                        var assignableExtensionsForEmployee = mConfiguration.GetExtensionsForEmployee(employee.ID);
                        // Exactly one assignable extension supplies the phone.
                        if (assignableExtensionsForEmployee.Count() == 1)
                        {
                            selectedExtension = assignableExtensionsForEmployee.FirstOrDefault();
                            if (selectedExtension != null)
                            {
                                model.Phone = selectedExtension.Reporting;
                            }
                        }
                        // search for this specific index record for this specific employee.
                        else if (assignableExtensionsForEmployee.Count() > 1)
                        {
                            // get all extensions assigned to employee with NO "*" (shift keys appended)
                            if (assignableExtensionsForEmployee.Any(i => i.Reporting.Contains("*")))
                            {
                                var assignableExtensionsForEmployeeNoShiftKeys = assignableExtensionsForEmployee.Where(i => !i.Reporting.Contains("*")).ToList();
                                if(assignableExtensionsForEmployeeNoShiftKeys.Count == 1)
                                {
                                    selectedExtension = assignableExtensionsForEmployeeNoShiftKeys.First();
                                    model.Phone = selectedExtension.Reporting;
                                }
                            }
                            else
                            {
                                selectedExtension = assignableExtensionsForEmployee.First();
                                if (selectedExtension != null)
                                {
                                    model.Phone = selectedExtension.Reporting;
                                }
                            }
                        }
                    }
                    if (String.IsNullOrEmpty(model.Phone))
                    {
                        model.Phone = employee.Phone;
                    }
                }
                // Presence is attached for every employee, whichever source gave the phone.
                model.Presence = mStatistics.GetPresenceForEmployee(employee.ID);
                model.PhoneDialable = FormatPhoneNumberForOutboundCall(model.Phone, false);
                model.MobilePhoneDialable = FormatPhoneNumberForOutboundCall(model.MobilePhone, false);
                if (selectedVoiceAgent != null)
                {
                    model.VoiceMediaServerType = selectedVoiceAgent.MediaServerType.ToMediaServerType();
                }
                // When an extension supplied the phone and presence has no voice entries, one
                // entry with that extension's id and reason 'is_extension' is added.
                if (selectedExtension != null && !model.Presence.Voice.Any())
                {
                    model.Presence.Voice =
                        new List<jaltaRen.Framework.ContactCenterManagement.DataTransferObjects.PresenceStateModel>
                        {
                            new jaltaRen.Framework.ContactCenterManagement.DataTransferObjects.PresenceStateModel
                            {
                                DeviceId = selectedExtension.Id.ToString(),
                                Reason = "is_extension"
                            }
                        };
                }
            }
            catch (Exception exc)
            {
                // Failures are logged and rethrown, faulting whichever search or merge is
                // enumerating the models.
                Logger.Log(this, exc);
                throw;
            }
            return model;
        }

        /// <summary>
        /// Search queues in memory
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchQueues(string searchClause, Guid siteKey)
        {
            var ids = new string[] { };
            var mediaType = string.Empty;
            // Same 'id:' and 'media:' prefixes as the employee search; 'agentid:' is not
            // recognized here.
            if (searchClause.StartsWith("id:"))
            {
                ids = searchClause.Substring("id:".Length).Trim().Split(new[] { " OR " }, StringSplitOptions.None);
                searchClause = string.Empty;
            }
            else if (searchClause.StartsWith("media:"))
            {
                mediaType = searchClause.Substring("media:".Length).Trim().ToLower();
                if (mediaType.Contains(";"))
                {
                    var mediaTypeEndIndex = mediaType.IndexOf(";", StringComparison.Ordinal);
                    mediaType = mediaType.Substring(0, mediaTypeEndIndex);
                    var searchClauseEndIndex = searchClause.IndexOf(";", StringComparison.Ordinal);
                    searchClause = searchClause.Substring(searchClauseEndIndex + 1);
                }
                else
                {
                    searchClause = string.Empty;
                }
            }
            var queues = EntityCache.GetDevices<QueueBase>(q => {
                                    var allContactDetails = $"{q.Name} {q.Reporting} {q.Dialable}";
                                    // By operator precedence: (text non-empty and (details contain
                                    // it or IDString equals it)) or the id is in the list.
                                    var matchesSearchClause = !string.IsNullOrEmpty(searchClause) &&
                                       (allContactDetails.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase) || string.Equals(q.IDString, searchClause, StringComparison.CurrentCultureIgnoreCase)) ||
                                       (ids.Any() && ids.Contains(q.ID.ToString()));
                                    // With a media filter, empty text matches every queue and the
                                    // queue's server type must map to the requested media; e.g.
                                    // 'media:chat' lists all chat queues.
                                    if (!string.IsNullOrEmpty(mediaType))
                                    {
                                        if (string.IsNullOrEmpty(searchClause))
                                        {
                                            matchesSearchClause = true;
                                        }
                                        switch (q.MediaServerType)
                                        {
                                            case NodeTypes.EmailMediaServer:
                                                matchesSearchClause = matchesSearchClause && mediaType == "email";
                                                break;
                                            case NodeTypes.ChatMediaServer:
                                                matchesSearchClause = matchesSearchClause && mediaType == "chat";
                                                break;
                                            case NodeTypes.SMSMediaServer:
                                                matchesSearchClause = matchesSearchClause && mediaType == "sms";
                                                break;
                                            case NodeTypes.OpenMediaServer:
                                                matchesSearchClause = matchesSearchClause && mediaType == "openmedia";
                                                break;
                                            default:
                                                matchesSearchClause = matchesSearchClause && mediaType == "voice";
                                                break;
                                        }
                                    }
                                    // Site narrowing applies only to matches, and only in
                                    // multi-tenant mode with a site given.
                                    if (!matchesSearchClause || !mIsMultiTenant || siteKey == Guid.Empty)
                                    {
                                        return matchesSearchClause;
                                    }
                                    return q.SiteRefId == siteKey;
                                })
                            .Select(q =>
                            {
                                var queue = new DirectoryEntryModel
                                {
                                    Id = q.IDString,
                                    SiteId = q.SiteRefId,
                                    Name = q.Name,
                                    Type = DirectoryEntryType.Queue
                                };
                                // Dialable fills Email, MobilePhone or Phone by server type; chat,
                                // open media and other queues get none of the three.
                                switch (q.MediaServerType)
                                {
                                    case NodeTypes.EmailMediaServer:
                                        queue.Email = q.Dialable;
                                        break;
                                    case NodeTypes.SMSMediaServer:
                                        queue.MobilePhone = q.Dialable;
                                        break;
                                    case NodeTypes.SIPSoftPhoneMediaServer:
                                    case NodeTypes.SipUaMediaServer:
                                        queue.Phone = q.Dialable;
                                        break;
                                }
                                queue.Presence = mStatistics.GetPresenceForQueue(q.ID);
                                queue.PhoneDialable = FormatPhoneNumberForOutboundCall(queue.Phone, false);
                                queue.MobilePhoneDialable = FormatPhoneNumberForOutboundCall(queue.MobilePhone, false);
                                // Defaults to true. For email, chat, open media, SMS and SIP UA
                                // queues it is true only when the in-queue routing workflow exists
                                // and has EnableValidationRule set.
                                queue.IsMediaQueueWorkflowValidated = true;
                                switch (q.MediaServerType)
                                {
                                    case NodeTypes.EmailMediaServer:
                                    case NodeTypes.ChatMediaServer:
                                    case NodeTypes.OpenMediaServer:
                                    case NodeTypes.SMSMediaServer:
                                    case NodeTypes.SipUaMediaServer:
                                        {
                                            var callFlow = q.FKInQueueRoutingWorkflow == Guid.Empty ? null : EntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow>(c => c.ID == q.FKInQueueRoutingWorkflow);
                                            queue.IsMediaQueueWorkflowValidated = callFlow != null && callFlow.EnableValidationRule;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                return queue;
                            });
            // ToArray builds the models, including presence lookups, inside the source task.
            return queues.ToArray();
        }

        /// <summary>
        /// Search endpoints in memory.
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchEndPoints(string searchClause, Guid siteKey)
        {
            var endpointDirectoryEntryModels =
                from e in EntityCache.GetDevices<Endpoint>(e => {
                    // The id list is parsed inside the predicate, once per endpoint checked.
                    string[] ids = new string[] { };
                    if (searchClause.StartsWith("id:"))
                    {
                        ids = searchClause.Substring("id:".Length).Trim().Split(new[] { " OR " }, StringSplitOptions.None);
                    }
                    var allContactDetails = $"{e.Name} {e.Reporting} {e.Dialable}";
                    // An empty clause matches every endpoint through Contains. Otherwise a match
                    // needs the text in name, reporting or dialable, the text equal to the id, or
                    // the id in the 'id:' list.
                    var matchesSearchClause = allContactDetails.Contains(searchClause, StringComparison.InvariantCultureIgnoreCase) || String.Equals(e.ID.ToString(), searchClause, StringComparison.CurrentCultureIgnoreCase) || ids.Contains(e.ID.ToString());
                    if (!matchesSearchClause || !mIsMultiTenant || siteKey == Guid.Empty)
                    {
                        return matchesSearchClause;
                    }
                    return e.SiteRefId == siteKey;
                })
                select new DirectoryEntryModel
                {
                    Id = e.ID.ToString(),
                    SiteId = e.SiteRefId,
                    Name = e.Name,
                    Type = DirectoryEntryType.EndPoint,
                    Phone = e.Dialable,
                    PhoneDialable = FormatPhoneNumberForOutboundCall(e.Dialable, false)
                };
            return endpointDirectoryEntryModels.ToArray();
        }

        /// <summary>
        /// Search database contacts.
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="dialAsIs"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchDbContacts(string searchClause, bool dialAsIs)
        {
            // Visible contacts are those with no owner or owned by Caller.UserAttributeId, and the
            // text must appear in the joined name, email, phone, SMS number and id. Scoping is by
            // owner only.
            var contacts =
                        from c in EntityCache.GetDevices<Contact>(c => (c.FKUser == Guid.Empty || c.FKUser.ToString() == Caller.UserAttributeId) && $"{c.Name} {c.EmailAddress} {c.PhoneNumber} {c.SMSNumber} {c.ID.ToString()}".Contains(searchClause, StringComparison.InvariantCultureIgnoreCase))
                        select new DirectoryEntryModel
                        {
                            Id = c.ID.ToString(),
                            SiteId = c.SiteRefId,
                            Name = c.Name,
                            Email = c.EmailAddress,
                            Phone = c.PhoneNumber,
                            MobilePhone = c.SMSNumber,
                            Type = DirectoryEntryType.DbContact,
                            PhotoUrl = c.EmailAddress.GetGravatarPhotoUrl(),
                            PhoneDialable = FormatPhoneNumberForOutboundCall(c.PhoneNumber, dialAsIs),
                            MobilePhoneDialable = FormatPhoneNumberForOutboundCall(c.SMSNumber, dialAsIs)
                        };
            return contacts.ToArray();
        }

        /// <summary>
        /// Gets all possible phone (as appropriate) numbers iterating through a given phone number based on available media servers.
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <param name="siteKey"></param>
        /// <param name="mediaServerRefId"></param>
        /// <param name="isE164"></param>
        /// <returns></returns>
        private IEnumerable<String> GetReversePhoneNumbers(string phoneNumber, Guid siteKey, Guid mediaServerRefId, bool isE164)
        {
            var maybeStrippedPhoneNumber = string.Empty;
            var reverseNumbers = new List<string>();
            
            // An E.164 number loses its leading '+' before stripping and reversing.
            phoneNumber = isE164 ? phoneNumber.Substring(1) : phoneNumber;

            // A given media server: StripPhoneNumber from the base class may rewrite the number
            // for it. On true the rewritten number is reversed, otherwise the original is.
            if (mediaServerRefId != Guid.Empty)
            {
                var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                maybeStrippedPhoneNumber = phoneNumber;
                if (mediaServer != null && StripPhoneNumber(ref maybeStrippedPhoneNumber, mediaServer, isE164, out var preferredOutboundPhoneNumber))
                {
                    reverseNumbers.Add(ReverseAndKeepUpTo10Digits(maybeStrippedPhoneNumber));
                }
                else
                {
                    reverseNumbers.Add(ReverseAndKeepUpTo10Digits(phoneNumber));
                }
            }
            else
            {
                // Without one, every media server with a country is tried, limited to the site
                // when given, giving one candidate per server. With none, the number itself is
                // used, so the list always holds at least one entry.
                var mediaServers = mConfiguration.MediaServers.Query(list => list.Where(mediaServer => mediaServer.CountryRefID != Guid.Empty && (siteKey == Guid.Empty || mediaServer.SiteRefId == siteKey))).ToList();
                if (mediaServers.Any())
                {
                    foreach (var mediaServer in mediaServers)
                    {
                        maybeStrippedPhoneNumber = phoneNumber;
                        if (mediaServer != null && StripPhoneNumber(ref maybeStrippedPhoneNumber, mediaServer, isE164, out var preferredOutboundPhoneNumber))
                        {
                            reverseNumbers.Add(ReverseAndKeepUpTo10Digits(maybeStrippedPhoneNumber));
                        }
                        else
                        {
                            reverseNumbers.Add(ReverseAndKeepUpTo10Digits(phoneNumber));
                        }
                    }
                }
                else
                {
                    reverseNumbers.Add(ReverseAndKeepUpTo10Digits(phoneNumber));
                }
            }
            // Distinct collapses servers that produce the same candidate; e.g. '15551234567' with
            // no servers gives only '7654321555'.
            return reverseNumbers.Distinct();
        }

        /// <summary>
        /// Reverses the digits in a phone number and keeps up to 10 digits.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string ReverseAndKeepUpTo10Digits(string s)
        {
            // Reversing puts the last digits first, so the kept 10 characters are the number's
            // last 10 digits. E.g. '0015551234567' and '5551234567' both give '7654321555',
            // letting numbers that differ only in leading prefix digits share a key.
            var charArray = s.ToCharArray();
            Array.Reverse(charArray);
            var reverseNumber = new string(charArray);
            return reverseNumber.Substring(0, Math.Min(reverseNumber.Length, 10));
        }

        /// <summary>
        /// Returns a search term for reversephone for the given reverse numbers.
        /// </summary>
        /// <param name="reversePhoneNumbers"></param>
        /// <returns></returns>
        private string GetReversePhoneSearchClause(IEnumerable<String> reversePhoneNumbers)
        {
            // ['123','456'] gives 'reversephone:123 OR reversephone:456'; an empty list gives an
            // empty string.
            var finalReversePhoneNumber = string.Empty;
            foreach (var maybeStrippedReversePhoneNumber in reversePhoneNumbers)
            {
                var reversePhone = "reversephone:" + maybeStrippedReversePhoneNumber;
                finalReversePhoneNumber += finalReversePhoneNumber.IsNullOrEmpty() ? reversePhone : $" OR {reversePhone}";
            }
            return finalReversePhoneNumber;
        }

        /// <summary>
        /// Returns a search term for reversemobilephone for the given reverse numbers.
        /// </summary>
        /// <param name="reversePhoneNumbers"></param>
        /// <returns></returns>
        private string GetReverseMobilePhoneSearchClause(IEnumerable<String> reversePhoneNumbers)
        {
            // Same joining as the reverse phone clause but with the reversemobilephone field.
            var finalReversePhoneNumber = string.Empty;
            foreach (var maybeStrippedReversePhoneNumber in reversePhoneNumbers)
            {
                var reverseMobilePhone = "reversemobilephone:" + maybeStrippedReversePhoneNumber;
                finalReversePhoneNumber += finalReversePhoneNumber.IsNullOrEmpty() ? reverseMobilePhone : $" OR {reverseMobilePhone}";
            }
            return finalReversePhoneNumber;
        }

        /// <summary>
        /// Search the configured external contact database.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <param name="skip"></param>
        /// <param name="top"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchExternalContacts(string query, string searchClause, Guid siteKey, int skip, int top, string sort = "")
        {
            var sw = new Stopwatch();
            sw.Start();
            var directoryEntryModels = new List<DirectoryEntryModel>();
            // Each configured entry is '<database provider guid>~<query format>'. No rows come
            // back unless it splits into exactly two parts, the first parses as a Guid, and the
            // provider exists.
            var queryWithoutMessageConnectorGuid = query.Split('~').ToList();
            var messageConnectorId = Guid.Empty;
            if (queryWithoutMessageConnectorGuid.Count == 2)
            {
                var messageconnectorIdIsValid = Guid.TryParse(queryWithoutMessageConnectorGuid[0], out messageConnectorId);
                if (messageconnectorIdIsValid)
                {
                    var databaseProvider = EntityCache.GetDevice<DatabaseProvider>(messageConnectorId);
                    if (databaseProvider != null)
                    {
                        // Single quotes in the clause are doubled before it fills the {0} slot of
                        // the format, e.g. O'Neil becomes O''Neil; a null clause fills it with an
                        // empty string.
                        var escapedSearchClause = (searchClause ?? string.Empty).Replace("'", "''");
                        var query2 = String.Format(queryWithoutMessageConnectorGuid[1], escapedSearchClause);
                        var databaseDataCommand = new DatabaseRunOnServerDataCommand(databaseProvider, DatabaseDataCommand.DBActionType.QueryForceText, query2);
                        databaseDataCommand = Csla.DataPortal.Execute(databaseDataCommand);
                        var result = databaseDataCommand.Result;
                        // A first table holding a column named ExecuteReaderException is treated
                        // as a failed query and yields no rows.
                        if (result != null && result.Tables.Count > 0 && !result.Tables[0].Columns.Contains("ExecuteReaderException"))
                        {
                            // Paging is applied in memory to the first table, skip then top; the
                            // list route passes skip 0.
                            var externalRows = result.Tables[0].AsEnumerable().Skip(skip).Take(top);

                            foreach (var externalRow in externalRows)
                            {
                                try
                                {
                                    // Columns are read by position, up to four, and missing ones
                                    // give empty strings. Column 0 becomes Name, 1 Phone, 2
                                    // MobilePhone and 3 Email.
                                    var t = externalRow.ItemArray.Length > 0 ? externalRow[0].ToString() : "";
                                    var em = externalRow.ItemArray.Length > 1 ? externalRow[1].ToString() : "";
                                    var mp = externalRow.ItemArray.Length > 2 ? externalRow[2].ToString() : "";
                                    var pe = externalRow.ItemArray.Length > 3 ? externalRow[3].ToString() : "";
                                    Logger.Log(this, Level.Info, "SearchExternalContacts::: Name:{0} Email:{1} MobilePhone:{2} Extension: {3}", t, pe, mp, em);
                                    // Each row gets a fresh Guid on every search and the
                                    // ElasticContact type, so the same row gets a different id
                                    // each time.
                                    directoryEntryModels.Add(new DirectoryEntryModel
                                    {
                                        Id = Guid.NewGuid().ToString(),
                                        Type = DirectoryEntryType.ElasticContact,
                                        Email = pe,
                                        Name = t,
                                        MobilePhone = mp,
                                        Phone = em
                                    });
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
            }
            // Searches slower than one second are logged as warnings along with the clause.
            sw.Stop();
            if (sw.Elapsed.TotalMilliseconds > 1000)
            {
                Logger.Log(this, Level.Warning, "SearchExternalContacts took longer than 1 second [{0}] searchClause [{1}]", sw.Elapsed.TotalMilliseconds, searchClause);
            }
            return directoryEntryModels;
        }

        /// <summary>
        /// Search the elasticsearch index using the provided search terms
        /// </summary>
        /// <param name="searchClause"></param>
        /// <param name="siteKey"></param>
        /// <param name="mediaServerRefId"></param>
        /// <param name="skip"></param>
        /// <param name="top"></param>
        /// <param name="dialAsIs"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> SearchElasticContacts(string searchClause, Guid siteKey, Guid mediaServerRefId, int skip, int top, bool dialAsIs, string sort = "", bool voiceOnly = false)
        {
            var rawSearchClause = searchClause;
            var isNumberSearch = false;
            var isE164FormatNumberSearch = false;
            // A clause counts as a number when it starts with '+' and passes the E.164 check, or
            // when it is all digits.
            if (!searchClause.IsNullOrEmpty())
            {
                if (searchClause.StartsWith("+"))
                {
                    if (CheckPhoneNumberConformToE164Format(searchClause))
                    {
                        isNumberSearch = true;
                        isE164FormatNumberSearch = true;
                    }
                }
                else if (CheckStringIsNumeric(searchClause))
                {
                    isNumberSearch = true;
                }
            }
            if (isNumberSearch)
            {
                // E.g. '5551234567', with no media server given and none configured, becomes
                // '5551234567 OR reversephone:7654321555 OR reversemobilephone:7654321555'.
                var reverseNumbers = GetReversePhoneNumbers(searchClause, siteKey, mediaServerRefId, isE164FormatNumberSearch);
                searchClause = $"{searchClause} OR {GetReversePhoneSearchClause(reverseNumbers)} OR {GetReverseMobilePhoneSearchClause(reverseNumbers)}";
            }
            else if (!Regex.IsMatch(searchClause, @"(?i)(^|\s)ReversePhone:|(^|\s)ReverseMobilePhone:"))
            {
                var phoneMatches = Regex.Match(searchClause, @"(?i)(^|\s)Phone:\+?(?<Number>\d+)").Groups["Number"].Value;
                var mobilePhoneMatches = Regex.Match(searchClause, @"(?i)(^|\s)MobilePhone:\+?(?<Number>\d+)").Groups["Number"].Value;
                if (!String.IsNullOrEmpty(phoneMatches))
                {
                    var reverseNumbers = GetReversePhoneNumbers(phoneMatches, siteKey, mediaServerRefId, isE164FormatNumberSearch);
                    searchClause = $"{searchClause} OR {GetReversePhoneSearchClause(reverseNumbers)}";
                }
                if (!String.IsNullOrEmpty(mobilePhoneMatches))
                {
                    var reverseNumbers = GetReversePhoneNumbers(mobilePhoneMatches, siteKey, mediaServerRefId, isE164FormatNumberSearch);
                    searchClause = $"{searchClause} OR {GetReverseMobilePhoneSearchClause(reverseNumbers)}";
                }
            }

            var sorts = new List<ISort>();
            // Prepare sorting fields.
            if (!String.IsNullOrWhiteSpace(sort))
            {
                // Each comma-separated term is 'field [direction]', descending unless the second
                // word contains 'asc'. 'name asc,email' sorts by Name ascending then Email
                // descending. A space after the comma makes the first word empty, so ' email' is
                // dropped.
                foreach (var s in sort.Split(','))
                {
                    var sortTerms = s.Split(' ');
                    if (sortTerms.Length == 0 || !contactPropertyNameDictionary.ContainsKey(sortTerms[0].ToLower()))
                    {
                        // Throw away an invalid property name.
                        continue;
                    }
                    var sortOrder = SortOrder.Descending;
                    if (sortTerms.Length > 1 && sortTerms[1].ToLower().Contains("asc"))
                    {
                        sortOrder = SortOrder.Ascending;
                    }
                    sorts.Add(new FieldSort { Field = contactPropertyNameDictionary[sortTerms[0].ToLower()].ToString(), Order = sortOrder });
                }
            }

            // The condition is handed to SearchContactQuery as extra query terms.
            var customTerms = "";
            if (voiceOnly)
            {
                // The return contacts should have a voice number: either phone or mobile phone.
                customTerms = "(_exists_:phone OR _exists_:mobilephone) AND (!mobilephone:\"\" OR !phone:\"\")";
            }
            var results = mSearch.SearchContactQuery(searchClause, siteKey, skip, top, 0, sorts, null, customTerms);
            // A lazy projection, built when the merge enumerates it. With dialAsIs both dialable
            // fields hold the raw typed text instead of each contact's own formatted numbers.
            return results.Select(c => new DirectoryEntryModel
            {
                Id = c.Id,
                SiteId = c.SiteId,
                Name = c.Name,
                Email = c.Email,
                Phone = c.Phone,
                MobilePhone = c.MobilePhone,
                PhoneDialable = dialAsIs ? rawSearchClause : FormatPhoneNumberForOutboundCall(c.Phone, false),
                MobilePhoneDialable = dialAsIs ? rawSearchClause : FormatPhoneNumberForOutboundCall(c.MobilePhone, false),
                Type = DirectoryEntryType.ElasticContact,
                Custom = c.Custom,
                CreatedOn = c.DateCreatedUtc.ToDateTimeOffset(),
                ModifiedOn = c.DateModified.ToDateTimeOffset(),
                Extension = c.Extension
            });
        }

        /// <summary>
        /// Read the specified contact id in Elasticsearch
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private IEnumerable<DirectoryEntryModel> ReadElasticContact(string id)
        {
            var directoryEntryModels = new List<DirectoryEntryModel>();
            try
            {
                var dateCreatedString = string.Empty;
                // Read needs the creation date, so DateCreated is peeked first. If it is missing
                // or unparsable in the current culture, the list stays empty and the by-id route
                // reports 404.
                if (mContactIndexController.Peek(id, jaltaRen.MCC.Server.Common.Models.ContactPropertyName.DateCreated, out dateCreatedString))
                {
                    DateTime dateCreated;
                    if (DateTime.TryParse(dateCreatedString, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out dateCreated))
                    {
                        var modelFromElasticContactIndex = mContactIndexController.Read(id, dateCreated).ToModel();
                        modelFromElasticContactIndex.PhoneDialable = FormatPhoneNumberForOutboundCall(modelFromElasticContactIndex.Phone, false);
                        modelFromElasticContactIndex.MobilePhoneDialable = FormatPhoneNumberForOutboundCall(modelFromElasticContactIndex.MobilePhone, false);
                        directoryEntryModels.Add(modelFromElasticContactIndex);
                    }
                }
            }
            catch (Exception exc)
            {
                // Read failures are logged and give an empty list.
                Logger.Log(this, exc);
            }
            return directoryEntryModels;
        }

        /// <summary>
        /// Returns if we should query a specific object type based on a series of filter targets.
        /// </summary>
        /// <param name="filterTargets"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool ShouldQueryType(Dictionary<int, BinaryOperatorKind> filterTargets, DirectoryEntryType type)
        {
            // Wraps one type in an array so single sources and the three-type LDAP group share one
            // rule.
            return ShouldQueryType(filterTargets, new[] { type });
        }

        /// <summary>
        /// Returns if we should query a specific object type based on a series of filter targets.
        /// </summary>
        /// <param name="filterTargets"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        private bool ShouldQueryType(Dictionary<int, BinaryOperatorKind> filterTargets, IEnumerable<DirectoryEntryType> types)
        {
            // No targets means every source runs. An eq target turns a source on when one of its
            // types has that value; a ne target does so when any of its types differs from it.
            // Targets only turn sources on and the filter's and/or is ignored: 'Type eq Queue or
            // Type eq Employee' runs both. Other operators turn nothing on.
            bool shouldQueryType;
            try
            {
                // If no filter is specified, search everything
                if (!filterTargets.Any())
                {
                    shouldQueryType = true;
                }
                // Otherwise, start assuming we're going to search nothing and see if we change our minds
                else
                {
                    shouldQueryType = false;
                    foreach (var filterTarget in filterTargets)
                    {
                        switch (filterTarget.Value)
                        {
                            case BinaryOperatorKind.Equal:
                                if (types.Any(type => (int)type == filterTarget.Key))
                                {
                                    shouldQueryType = true;
                                }
                                break;
                            case BinaryOperatorKind.NotEqual:
                                if (types.Any(type => (int)type != filterTarget.Key))
                                {
                                    shouldQueryType = true;
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any error falls back to querying.
                Logger.Log(this, exc);
                shouldQueryType = true;
            }
            return shouldQueryType;
        }

        /// <summary>
        /// Returns the root binary operator in an odata filter query
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private BinaryOperatorNode GetFilterBinaryOperator(FilterQueryOption filter)
        {
            try
            {
                // Only a filter whose root is a binary operator yields targets; a root 'not' or
                // function call gives null, no targets, and so every source runs.
                if (filter != null && filter.FilterClause != null) return filter.FilterClause.Expression as BinaryOperatorNode;
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return null;
        }

        private SingleValuePropertyAccessNode GetBinaryOperatorSingleValuePropertyAccessNode(BinaryOperatorNode binaryOperator)
        {
            try
            {
                // The property access may sit on either side; the left side is tried first.
                if (binaryOperator != null) return (binaryOperator.Left as SingleValuePropertyAccessNode ?? binaryOperator.Right as SingleValuePropertyAccessNode);
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return null;
        }

        /// <summary>
        /// A node whose left side is itself a binary operator is treated as and/or and both sides
        /// are walked. Any other node is collected as a comparison; e.g. 'Type eq A or (Type eq B
        /// and Name eq C)' collects three.
        /// </summary>
        private void GetBinaryOperatorNodes(BinaryOperatorNode binaryOperator, ref List<BinaryOperatorNode> binaryOperatorNodes)
        {
            try
            {
                if (binaryOperator != null)
                {
                    var subBinaryOperatorLeft = binaryOperator.Left as BinaryOperatorNode;
                    if (subBinaryOperatorLeft != null)
                    {
                        GetBinaryOperatorNodes(subBinaryOperatorLeft, ref binaryOperatorNodes);
                        var subBinaryOperatorRight = binaryOperator.Right as BinaryOperatorNode;
                        if (subBinaryOperatorRight != null)
                        {
                            GetBinaryOperatorNodes(subBinaryOperatorRight, ref binaryOperatorNodes);
                        }
                    }
                    else
                    {
                        binaryOperatorNodes.Add(binaryOperator);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the property name, so only a property named 'Type' is
        /// used.
        /// </summary>
        private bool IsSingleValuePropertyAccessNodePropertyNameMatchingValue(SingleValuePropertyAccessNode singleValuePropertyAccessNode, string value)
        {
            try
            {
                if (singleValuePropertyAccessNode?.Property != null)
                {
                    return (singleValuePropertyAccessNode.Property.Name == value);
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return false;
        }

        /// <summary>
        /// Like the property lookup, either side works, so 'Type eq X' and 'X eq Type' give the
        /// same target.
        /// </summary>
        private ConstantNode GetBinaryOperatorConstantNode(BinaryOperatorNode binaryOperator)
        {
            try
            {
                if (binaryOperator != null) return (binaryOperator.Left as ConstantNode ?? binaryOperator.Right as ConstantNode);
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return null;
        }

        /// <summary>
        /// Null when the constant is not an OData enum value.
        /// </summary>
        private ODataEnumValue GetConstantNodeODataEnumValue(ConstantNode constantNode)
        {
            try
            {
                if (constantNode?.Value != null)
                {
                    return constantNode.Value as ODataEnumValue;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return null;
        }

        /// <summary>
        /// -1 for a null value or text that is not an integer.
        /// </summary>
        private int GetODataEnumValueBackingInteger(ODataEnumValue oDataEnumValue)
        {
            try
            {
                if (oDataEnumValue != null)
                {
                    Int32 value;
                    if (Int32.TryParse(oDataEnumValue.Value, out value))
                    {
                        return value;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return -1;
        }

        /// <summary>
        /// Mutates and returns the same model instance. Each read property overwrites the model's
        /// value, empty ones included, so a cleared field comes back cleared. SiteId changes only
        /// when a key is stored.
        /// </summary>
        private DirectoryEntryModel GetUpdatedDirectoryEntryModelFromElasticsearch(DirectoryEntryModel directoryEntryModel)
        {
            var dma = directoryEntryModel;
            try
            {
                var properties = new List<jaltaRen.MCC.Server.Common.Models.ContactPropertyName>
                {
                    jaltaRen.MCC.Server.Common.Models.ContactPropertyName.SiteKey,
                    jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Name,
                    jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Phone,
                    jaltaRen.MCC.Server.Common.Models.ContactPropertyName.MobilePhone,
                    jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Email,
                    jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Extension
                };
                // One read fetches just the six listed properties, indexed by property name.
                var contact = mContactIndexController.Read(directoryEntryModel.Id, properties);
                if (contact != null)
                {
                    if (!String.IsNullOrEmpty(contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.SiteKey]))
                    {
                        dma.SiteId = new Guid(contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.SiteKey]);
                    }
                    dma.Name = contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Name];
                    dma.Phone = contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Phone];
                    dma.MobilePhone = contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.MobilePhone];
                    dma.Email = contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Email];
                    dma.Extension = contact[jaltaRen.MCC.Server.Common.Models.ContactPropertyName.Extension];
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return dma;
        }

        private string GetDirectoryEntryModelLocation(DirectoryEntryModel directoryEntryModel)
        {
            // Gives the by-id URL followed by ?$filter=Type eq
            // Elderix.RenvoVik.Models.DirectoryEntryType'ElasticContact' for an Elasticsearch
            // contact. On failure, whatever had been appended is returned, possibly an empty
            // string.
            var sb = new StringBuilder();
            try
            {
                sb.Append(UrlRouteManager.GetUrl(Request, "GetDirectoryEntryById", new { id = directoryEntryModel.Id }));
                sb.Append("?$filter=Type eq Elderix.RenvoVik.Models.DirectoryEntryType'");
                sb.Append(directoryEntryModel.Type);
                sb.Append("'");
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Optional '+' then only digits, '*' or '#', after trimming; '+1*2#' passes and '555 1234'
        /// fails on the inner space.
        /// </summary>
        public static bool CheckValidPhoneNumbers(string phoneNumber)
        {
            return !String.IsNullOrWhiteSpace(phoneNumber) && Regex.IsMatch(phoneNumber.Trim(), @"^\+?[\*#0-9]+$");
        }

        /// <summary>
        /// Digits only, at least the server's MinDigitsDialed, or 7 with no server; with 7,
        /// '5551234' passes while '555123' and '+5551234' fail.
        /// </summary>
        public static bool CheckMinimumPhoneNumbers(string phoneNumber, MediaServerBase callerVoiceMediaServer)
        {
            if (String.IsNullOrEmpty(phoneNumber))
            {
                return false;
            }
            var regexPattern = @"^\d{" + (callerVoiceMediaServer != null ? callerVoiceMediaServer.MinDigitsDialed : 7) + @",}$";
            return Regex.IsMatch(phoneNumber.Trim(), regexPattern);
        }

        /// <summary>
        /// Blank text is rejected first, then only digits may remain after trimming.
        /// </summary>
        public static bool CheckStringIsNumeric(string stringToCheck)
        {
            return !String.IsNullOrWhiteSpace(stringToCheck) && Regex.IsMatch(stringToCheck.Trim(), @"^\d*$");
        }

        /// <summary>
        /// Optional '+', a first digit 1-9, then 1 to 14 more digits, 2 to 15 in all.
        /// '+442071234567' passes; '+0123' fails.
        /// </summary>
        public static bool CheckPhoneNumberConformToE164Format(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return false;
            }
            return Regex.IsMatch(phoneNumber.Trim(), @"^\+?[1-9]\d{1,14}$");
        }

        /// <summary>
        /// One or more digits after trimming; '12a' and '+12' fail.
        /// </summary>
        public static bool CheckValidExtension(string extension)
        {
            if (String.IsNullOrEmpty(extension))
            {
                return false;
            }
            return Regex.IsMatch(extension.Trim(), @"^\d{1,}$");
        }

        /// <summary>
        /// Uses the server of the caller's first SIP soft phone or SIP UA agent. Service identity,
        /// no such agent or an unknown server gives false. After dropping '#' and '*', an all-digit
        /// number shorter than MinDigitsDialed is an extension; with 7, '*1234#' becomes '1234' and
        /// passes.
        /// </summary>
        private bool IsPhoneNumberAnExtension(string phoneNumber)
        {
            try
            {
                var mediaServerRefId = Guid.Empty;
                var voiceNodeTypes = new List<NodeTypes> { NodeTypes.SIPSoftPhoneMediaServer, NodeTypes.SipUaMediaServer };
                var callingEmployee = GetCallingEmployee();
                // Try to make sure they are actually a service account and not just someone who did a query for *
                if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                {
                    Logger.Log(Level.Exception, "The calling employee could not be found so no attempt will be made to format phone number {0}", phoneNumber);
                    return false;
                }
                var agent = EntityCache.GetAgentsByEmployeeId(callingEmployee.ID).FirstOrDefault(a => voiceNodeTypes.Contains(a.MediaServerType));

                if (agent != null)
                {
                    mediaServerRefId = agent.MediaServerRefId;
                }
                if (string.IsNullOrWhiteSpace(phoneNumber) || mediaServerRefId == Guid.Empty)
                {
                    return false;
                }
                var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(Level.Exception, "A media server wasn't found so no attempt will be made to format phone number {0}", phoneNumber);
                    return false;
                }
                phoneNumber = phoneNumber.Replace("#", "");
                phoneNumber = phoneNumber.Replace("*", "");
                if (string.IsNullOrEmpty(phoneNumber))
                {
                    return false;
                }
                phoneNumber = phoneNumber.Trim();
                // Check if the extension returned is a valid extension (1-[minDigitsDialed - 1]).
                if (Regex.IsMatch(phoneNumber, @"^[0-9]+$") && phoneNumber.Length < mediaServer.MinDigitsDialed)
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return false;
        }

        /// <summary>
        /// Same caller and server lookup as the extension check. A leading '+' is replaced through
        /// AppendIDDPrefix applied to the rest with spaces removed. The result must be digits, '*'
        /// or '#' and at least MinDigitsDialed long; with 7, '5551234' passes and '123' fails, and
        /// '*' and '#' count toward the length.
        /// </summary>
        private bool IsValidNonExtensionPhoneNumber(string phoneNumber)
        {
            try
            {
                var mediaServerRefId = Guid.Empty;
                var voiceNodeTypes = new List<NodeTypes> { NodeTypes.SIPSoftPhoneMediaServer, NodeTypes.SipUaMediaServer };
                var callingEmployee = GetCallingEmployee();
                // Try to make sure they are actually a service account and not just someone who did a query for *
                if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                {
                    Logger.Log(Level.Exception, "The calling employee could not be found so no attempt will be made to format phone number {0}", phoneNumber);
                    return false;
                }
                var agent = EntityCache.GetAgentsByEmployeeId(callingEmployee.ID).FirstOrDefault(a => voiceNodeTypes.Contains(a.MediaServerType));

                if (agent != null)
                {
                    mediaServerRefId = agent.MediaServerRefId;
                }
                if (string.IsNullOrWhiteSpace(phoneNumber) || mediaServerRefId == Guid.Empty)
                {
                    return false;
                }
                var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(Level.Exception, "A media server wasn't found so no attempt will be made to format phone number {0}", phoneNumber);
                    return false;
                }
                if (phoneNumber.StartsWith("+"))
                {
                    phoneNumber = AppendIDDPrefix(phoneNumber.Remove(0, 1).Replace(" ", string.Empty), mediaServer);
                }

                phoneNumber = phoneNumber.Trim();
                if (string.IsNullOrEmpty(phoneNumber))
                {
                    return false;
                }
                if (Regex.IsMatch(phoneNumber, @"^\+?[\*#0-9]+$") && phoneNumber.Length >= mediaServer.MinDigitsDialed)
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return false;
        }

        /// <summary>
        /// Needs the caller to have an SMS agent whose server exists. Then any run of digits with
        /// an optional '+' passes, whatever its length.
        /// </summary>
        private bool IsValidSMSPhoneNumber(string phoneNumber)
        {
            try
            {
                var mediaServerRefId = Guid.Empty;
                var smsNodeTypes = new List<NodeTypes> { NodeTypes.SMSMediaServer };
                var callingEmployee = GetCallingEmployee();
                // Try to make sure they are actually a service account and not just someone who did a query for *
                if (callingEmployee == null || (callingEmployee.Reporting == mServiceReportingId && callingEmployee.LastName == mServiceName && callingEmployee.FirstName == mServiceName))
                {
                    Logger.Log(Level.Exception, "The calling employee could not be found so no attempt will be made to format phone number {0}", phoneNumber);
                    return false;
                }
                var agent = EntityCache.GetAgentsByEmployeeId(callingEmployee.ID).FirstOrDefault(a => smsNodeTypes.Contains(a.MediaServerType));

                if (agent != null)
                {
                    mediaServerRefId = agent.MediaServerRefId;
                }
                if (string.IsNullOrWhiteSpace(phoneNumber) || mediaServerRefId == Guid.Empty)
                {
                    return false;
                }
                var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerRefId);
                if (mediaServer == null)
                {
                    Logger.Log(Level.Exception, "A media server wasn't found so no attempt will be made to format phone number {0}", phoneNumber);
                    return false;
                }
                phoneNumber = phoneNumber.Trim();
                if (string.IsNullOrEmpty(phoneNumber))
                {
                    return false;
                }
                if (Regex.IsMatch(phoneNumber, @"^\+?[0-9]+$"))
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
            return false;
        }

        /// <summary>
        /// Updates a contact wherever it is nested inside other conversations.
        /// </summary>
        /// <param name="directoryEntryModel"></param>
        /// <param name="id"></param>
        private void UpdateNestedContactInConversations(DirectoryEntryModel directoryEntryModel, string id = null)
        {
            try
            {
                // Finds up to 500 conversations nesting 'contacts.id:<id>', dropping the item
                // whose Subject is SearchResultsItem.MoreItemsString; only those found are
                // rewritten.
                const int count = 500;
                var searchResultsItems = mSearch.SearchQuery("contacts.id:" + (id ?? directoryEntryModel.Id), 0, count, SearchType.Relevance).Where(sri => sri.Subject != SearchResultsItem.MoreItemsString);
                if (searchResultsItems != null && searchResultsItems.Any())
                {
                    foreach (var item in searchResultsItems)
                    {
                        try
                        {
                            // Voice conversations go to the voice index and every other media to
                            // the message index.
                            if (item.Media == jaltaRen.Storage.Common.Models.MediaType.Voice)
                            {
                                // The record sent to Update carries only its id and the nested
                                // contacts copied from the hit, with the changed one rewritten.
                                var voiceRecord = new VoiceRecord(item.Id)
                                {
                                    Contacts = item.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList()
                                };
                                // First throws when no nested contact has the id; that
                                // conversation is logged and skipped and the loop continues.
                                var nestedVoiceContact = voiceRecord.Contacts.First(c => c.Id == (id ?? directoryEntryModel.Id));
                                // The id changes only when the replace route passes an old id.
                                // Name, email and phones are cleaned, blanks become null, and
                                // Extension keeps the hit's value.
                                nestedVoiceContact.Id = directoryEntryModel.Id;
                                nestedVoiceContact.Name = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Name);
                                nestedVoiceContact.Email = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Email);
                                nestedVoiceContact.Phone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Phone);
                                nestedVoiceContact.MobilePhone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.MobilePhone);
                                mVoiceIndexController.Update(voiceRecord, true);
                                Logger.Log(Level.Debug, $"ElasticUpdate - UpdateNestedContactInConversations - ID: [{id}] - Folder: [{voiceRecord.Folder?.ToString() ?? string.Empty}]");
                            }
                            else
                            {
                                var messageRecord = new MsgRecord(item.Id)
                                {
                                    Contacts = item.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList()
                                };
                                var nestedMessageContact = messageRecord.Contacts.First(c => c.Id == (id ?? directoryEntryModel.Id));
                                nestedMessageContact.Id = directoryEntryModel.Id;
                                nestedMessageContact.Name = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Name);
                                nestedMessageContact.Email = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Email);
                                nestedMessageContact.Phone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Phone);
                                nestedMessageContact.MobilePhone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.MobilePhone);
                                mMessageIndexController.Update(messageRecord, true);
                            }
                            Logger.Log(this, Level.Debug, "Updated nested contact id {0} in Elasticsearch {1} conversation {2}", id ?? directoryEntryModel.Id, item.Media.ToString(), item.Id);
                        }
                        catch (Exception exc)
                        {
                            Logger.Log(this, Level.Exception, "Could not update nested contact {0} in Elasticsearch {1} conversation {2}. Exception: {3}", id ?? directoryEntryModel.Id, item.Media.ToString(), item.Id, exc.Message);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and never rethrown, so the calling route still succeeds.
                Logger.Log(this, Level.Exception, "Could not update nested contact id {0} nested in Elasticsearch conversations. Exception: {1}", id ?? directoryEntryModel.Id, exc.Message);
            }
        }

        /// <summary>
        /// Updates a contact wherever it is nested inside other cases.
        /// </summary>
        /// <param name="directoryEntryModel"></param>
        /// <param name="id"></param>
        private void UpdateNestedContactInCases(DirectoryEntryModel directoryEntryModel, string id = null)
        {
            try
            {
                // Finds up to 100 cases nesting the id, narrowed to the model's SiteId, with the
                // same placeholder item dropped.
                const int count = 100;
                var searchResultsItems = mSearch.SearchCases("contacts.id:" + (id ?? directoryEntryModel.Id), directoryEntryModel.SiteId, 0, count).Where(csri => csri.Subject != SearchResultsItem.MoreItemsString);
                if (searchResultsItems != null && searchResultsItems.Any())
                {
                    foreach (var item in searchResultsItems)
                    {
                        try
                        {
                            var caseRecord = new CaseRecord(item.Id)
                            {
                                Contacts = item.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList()
                            };
                            // A case without a matching nested id throws here and is logged and
                            // skipped on its own.
                            var nestedCaseContact = caseRecord.Contacts.First(c => c.Id == (id ?? directoryEntryModel.Id));
                            nestedCaseContact.Id = directoryEntryModel.Id;
                            nestedCaseContact.Name = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Name);
                            nestedCaseContact.Email = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Email);
                            nestedCaseContact.Phone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.Phone);
                            nestedCaseContact.MobilePhone = StripHtmlOrSetToNullIfIsNullOrWhiteSpace(directoryEntryModel.MobilePhone);
                            mCaseIndexController.Update(caseRecord, true);
                            Logger.Log(this, Level.Debug, "Update nested contact id {0} in Elasticsearch case {1}", id ?? directoryEntryModel.Id, item.Id);
                        }
                        catch (Exception exc)
                        {
                            Logger.Log(this, Level.Exception, "Could not update nested contact {0} in Elasticsearch case {1}. Exception: {2}", id ?? directoryEntryModel.Id, item.Id, exc.Message);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(this, Level.Exception, "Could not update nested contact id {0} nested in Elasticsearch cases. Exception: {1}", id ?? directoryEntryModel.Id, exc.Message);
            }
        }

        /// <summary>
        /// Non-greedy, so '&lt;b&gt;x&lt;/b&gt;' loses each tag separately and keeps 'x'; a lone
        /// '&lt;' with no closing '&gt;' stays.
        /// </summary>
        private static readonly Regex mHtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);
        /// <summary>
        /// Blank text becomes null, otherwise tags are removed without trimming; e.g. '
        /// &lt;i&gt;Ann&lt;/i&gt; ' becomes ' Ann '.
        /// </summary>
        private static string StripHtmlOrSetToNullIfIsNullOrWhiteSpace(string value) => (string.IsNullOrWhiteSpace(value)) ? null : mHtmlRegex.Replace(value, string.Empty);
        /// <summary>
        /// Only '+' is escaped, so that the UrlDecode that follows keeps it as a plus rather than a
        /// space.
        /// </summary>
        private static string EncodeSpecialQueryStringCharacters(string original) => original.Replace("+", "%2B");

        /// <summary>
        /// Checks email, phone, extension, then mobile phone, and returns the first failure's
        /// message. A number starting with '+' must be E.164. A phone without '+' needs at least
        /// MinDigitsDialed digits unless the caller's voice server is SIP UA; a mobile phone needs
        /// them always. With 10, phone '5551234' fails.
        /// </summary>
        private static bool ValidateContact(ContactRecord contact, MediaServerBase callerVoiceMediaServer, out string errorString)
        {
            errorString = string.Empty;

            if (!contact.Email.IsNullOrEmpty() && !EmailUtilities.CheckValidEmail(contact.Email))
            {
                errorString = "Invalid email address.";
                return false;
            }
            if (!contact.Phone.IsNullOrEmpty())
            {
                if (contact.Phone.StartsWith("+"))
                {
                    if (!CheckPhoneNumberConformToE164Format(contact.Phone))
                    {
                        errorString = "Invalid E.164 phone number format.";
                        return false;
                    }
                }
                else if ((callerVoiceMediaServer == null || callerVoiceMediaServer.MediaServerType != NodeTypes.SipUaMediaServer) && !CheckMinimumPhoneNumbers(contact.Phone, callerVoiceMediaServer))
                {
                    errorString = "Invalid phone number. Phone number for external contacts cannot be less then mediaserver's 'Minimum digits to dial locally'.";
                    return false;
                }
            }
            if (!contact.Extension.IsNullOrEmpty() && !CheckValidExtension(contact.Extension))
            {
                errorString = "Invalid extension.";
                return false;
            }
            if (!contact.MobilePhone.IsNullOrEmpty())
            {
                if (contact.MobilePhone.StartsWith("+"))
                {
                    if (!CheckPhoneNumberConformToE164Format(contact.MobilePhone))
                    {
                        errorString = "Invalid E.164 phone number format.";
                        return false;
                    }
                }
                else if (!CheckMinimumPhoneNumbers(contact.MobilePhone, callerVoiceMediaServer))
                {
                    errorString = "Invalid mobile phone number.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the media server for the employee's current voice agent.
        /// </summary>
        /// <returns></returns>
        private MediaServerBase GetCallerVoiceMediaServer()
        {
            MediaServerBase callerVoiceMediaServer = null;
            // Phone-family media servers except plain SIP media servers.
            var voiceServers = mConfiguration.MediaServers.Query(list => list.Where(ms => ms.MediaServerFamilyType == NodeFamilies.Phone && ms.MediaServerType != NodeTypes.SIPMediaServer));

            // Caller.Id must be Guid text; anything else makes new Guid throw.
            var callingEmployee = mConfiguration.GetEmployeeById(new Guid(Caller.Id));
            if (callingEmployee != null)
            {
                var callingEmployeeAgentsHavingVoiceMs = mConfiguration.GetAgentsForEmployee(callingEmployee.ID).Where(a => voiceServers.Any(ms => ms.ID == a.MediaServerRefId));
                AgentModel activeVoiceAgent = null;
                // The loop does not stop early, so the last agent in enumeration order that is
                // neither logged out nor offline is used.
                foreach (var agent in callingEmployeeAgentsHavingVoiceMs)
                {
                    var state = mStatistics.GetAgentState(agent.Id).CurrentState;
                    if (state != CurrentState.LoggedOut && state != CurrentState.OFFLINE)
                    {
                        activeVoiceAgent = agent;
                    }
                }
                if (activeVoiceAgent != null)
                {
                    callerVoiceMediaServer = voiceServers.FirstOrDefault(ms => ms.ID == activeVoiceAgent.MediaServerRefId);
                }
                else
                {
                    // With no active voice agent, the first voice server in the caller's site is
                    // used, or null if none.
                    callerVoiceMediaServer = voiceServers.FirstOrDefault(ms => ms.SiteRefId == Caller.SiteRefId);
                }
            }
            else if (voiceServers != null && voiceServers.Any())
            {
                var leastMDD = voiceServers.Min(ms => ms.MinDigitsDialed);
                callerVoiceMediaServer = voiceServers.FirstOrDefault(ms => ms.MinDigitsDialed == leastMDD);
            }
            return callerVoiceMediaServer;
        }
        #endregion

        /// <summary>
        /// Used in the list route's projection: adds the by-id link with a Type filter to the item
        /// and returns the same instance so it fits Select.
        /// </summary>
        private DirectoryEntryModel AddSelfLink(DirectoryEntryModel item)
        {
            var location = GetDirectoryEntryModelLocation(item);
            item.AddLink("self", location);
            return item;
        }
    }
}
