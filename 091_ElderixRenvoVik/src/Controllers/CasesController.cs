/*
 * Serves the case endpoints under api/v1/cases, backed by a case search index. It lists cases from
 * a search clause, reads a case, checks that a case exists and finds a reusable case for given
 * contact info. It also creates, updates and deletes cases, and sets or queries per-case
 * distributed locks. Reads and writes go through the index controller, searches through the search
 * component and locks through the lock client, with blocking index calls moved onto pool threads.
 * Handlers find the caller with GetCallingEmployee, and in multi-tenant mode, read once in the
 * constructor, they tie the case to a site. Failures are logged and turned into 400, 403, 404 or
 * 500 results.
 */
using ErrorReason = Elderix.DralelioConfig.Models.ErrorReason;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using AllowedODataQueryOptions = Elderix.DralelioConfig.Infrastructure.AllowedODataQueryOptions;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Services;
using Elderix.RenvoVik.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Http;
using Microsoft.AspNet.OData.Query;
using System.Web.Http.Description;
using Microsoft.OData;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace Elderix.RenvoVik.Controllers
{
    [Authorize]
    [RoutePrefix("api/v1/cases")]
    [OpenApiTag("Cases", Description = "Provides access to Cases.")]
    public partial class CasesController : BaseConfigApiController
    {
        #region constructors

        /// <summary>
        /// Stores the injected services and reads the enterprise's site-based security setting into
        /// the multi-tenant flag. If that read throws, the error is logged and rethrown, so the
        /// controller cannot be built without knowing the tenancy mode.
        /// </summary>
        public CasesController(IConfiguration configuration, ISecurity security, jaltaRen.Configuration.BusinessObjects.Notifications.IObservableEntityCache entityCache, ISearchService searchService, jaltaRen.MCC.Server.Common.Elasticsearch.Search.ISearch search, jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.ICaseIndexController caseIndexController, jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient.IDistributedLockClient lockClient, IStatistics statistics) : base(configuration, security, entityCache)
        {
            mConfiguration = configuration;
            mSearchService = searchService;
            mSearch = search;
            mCaseIndexController = caseIndexController;
            mLockClient = lockClient;
            mStatistics = statistics;

            try
            {
                // Read once here; every handler that checks tenancy uses this cached value rather
                // than reading the setting again.
                mIsMultiTenantMode = entityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Exception, "Failed to determine if multi-tenant mode", e);
                throw;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Lists cases matching a required $search clause, limited to what the caller may see and
        /// to one site in multi-tenant mode. It prefixes the clause with language and time-zone
        /// details, runs the index search, adds a self link to each item and wraps them in an OData
        /// collection.
        /// </summary>
        [Route("", Name = "GetCases")]
        [ResponseType(typeof(ResourceCollection<CaseModel>))]
        [EnableQueryEx(AllowedODataQueryOptions = AllowedODataQueryOptions.Filter | AllowedODataQueryOptions.Expand | AllowedODataQueryOptions.OrderBy | AllowedODataQueryOptions.Top | AllowedODataQueryOptions.Skip | AllowedODataQueryOptions.Count | AllowedODataQueryOptions.Search)]
        public async Task<IHttpActionResult> GetCases([FromUri] int offset = int.MinValue /*GMT+0*/,
                                                      [FromUri] bool global = false,
                                                      [FromUri] Guid? siteId = null)
        {
            try
            {
                // Stays null for system callers with no calling employee, which means no extra OR
                // filter is sent to the search.
                List<KeyValuePair<string, string>> orConditions = null;
                ODataQueryOptions odataQueryOptions = GetODataQueryOptions<CaseModel>(Request);
                SearchQueryOption searchQueryOption = odataQueryOptions.SearchQuery();
                // A missing $search option is rejected before any work, because the search needs a
                // clause to run.
                if (searchQueryOption == null)
                {
                    return BadRequest("You must specify a search clause in the format of $search='some clause'");
                }

                string prefix = $"employeeid:";
                // Leading semicolons are trimmed so that the employeeid prefix test below can
                // match when the clause starts with an empty segment.
                string searchClause = searchQueryOption.SearchClause.TrimStart(';');
                searchClause = mSearchService.EncodeSearchTerm(searchClause);

                // An employeeid clause is rewritten into an agents.id clause. For example,
                // "employeeid:<g>;state:open", where <g> has agents A1 and A2, becomes
                // "agents.id:A1 OR A2;state:open".
                if (searchClause.StartsWith(prefix))
                {
                    int semiColonIndex = searchClause.IndexOf(";");

                    // The GUID is the text after the prefix, up to the first semicolon if there is
                    // one. An unparsable GUID, or an employee with no agents, leaves the clause
                    // unchanged.
                    if (Guid.TryParse((semiColonIndex == -1) ? searchClause.Substring(prefix.Length).Trim() :
                                                     searchClause.Substring(prefix.Length, (semiColonIndex - prefix.Length)).Trim(), out Guid employeeID))
                    {
                        IEnumerable<AgentModel> agentsForEmployee = mConfiguration.GetAgentsForEmployee(employeeID);
                        if (agentsForEmployee != null && agentsForEmployee.Any())
                        {
                            searchClause = $"agents.id:{string.Join(" OR ", agentsForEmployee.Select(a => a.Id).ToList())}" +
                                           $"{((semiColonIndex == -1) ? "" : searchClause.Substring(semiColonIndex))}";
                        }
                    }
                }

                Employee me = GetCallingEmployee();
                // The caller counts as a non-person when there is no employee or when the employee
                // matches the service reporting id and service name. Only system callers may
                // continue in that case, and they get no OR conditions.
                if ((me == null) || ((me.Reporting == mServiceReportingId) && (me.LastName == mServiceName) && (me.FirstName == mServiceName)))
                {
                    if (!Caller.IsSystem) return BadRequest("No calling employee detected");
                }
                else
                {
                    orConditions = GetOrConditions(global, me);
                }

                // Converts the requested offset into minutes east of UTC by flipping its sign. For
                // example, offset=-120 gives +120, that is UTC+2. When no offset is given
                // (int.MinValue), the server's current local offset is used.
                int adjustedOffset = (offset != int.MinValue) ? -offset :
                                     (int) TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes;
                // Picks the first system time zone whose base offset equals that many minutes, and
                // falls back to the server's local zone if none matches.
                TimeZoneInfo timeZoneInfo = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(t => t.BaseUtcOffset == new TimeSpan(0, adjustedOffset, 0)) ??
                                            TimeZoneInfo.Local;

                // Builds a clause of the form "DateDetails:<culture>|<zone id>|<offset>;<clause>",
                // where the offset has its sign flipped back. The culture is the current culture
                // for system callers and the employee's language code otherwise.
                searchClause = $"DateDetails:{((me == null) ? CultureInfo.CurrentCulture.Name : me.Language.GetLanguageCode())}" +
                               $"|{timeZoneInfo.Id}|{-adjustedOffset};{searchClause}";

                int size = Properties.Settings.Default.DefaultSearchPageSize;

                // The search always starts at position 0, so when both $skip and $top are given it
                // fetches skip+top items to cover the requested window. For example, skip 40 and
                // top 20 fetch 60. Otherwise the configured default page size is used.
                if ((odataQueryOptions.Skip != null) && (odataQueryOptions.Top != null))
                {
                    size = (int) odataQueryOptions.Skip.Value + (int) odataQueryOptions.Top.Value;
                }

                // In single-tenant mode any siteId argument is ignored and Guid.Empty is searched.
                // In multi-tenant mode any calling employee's site replaces the argument, so only
                // callers without an employee can pick a site, and they must pass a non-empty one.
                if (!mIsMultiTenantMode)
                {
                    siteId = Guid.Empty;
                }
                else
                {
                    if (me != null) siteId = me.SiteRefId;

                    if ((siteId == null) || (siteId == Guid.Empty))
                    {
                        return BadRequest("Site ID must be specified");
                    }
                }

                // Runs the search with a 20000 ms timeout. A search failure comes back as an
                // AggregateException, which reaches the general handler below and becomes a 500.
                IEnumerable<CaseModel> searchResults = await RunSearchAsync(searchClause, siteId.Value, 0, size, 20000, orConditions);

                ResourceCollection collection = ODataMyCollection(odata => searchResults.Select(item => {
                                                                                // The self link for each case is added inside the
                                                                                // projection, as the collection enumerates the
                                                                                // items.
                                                                                item.AddLink("self", UrlRouteManager.GetUrl(Request, "GetCaseById", new { id = item.Id }));
                                                                                return item;
                                                                            }));

                // The collection's self link is the GetCases route plus the URL-decoded query
                // string of this request.
                StringBuilder sb = new StringBuilder();
                sb.Append(UrlRouteManager.GetUrl(Request, "GetCases"));
                if (Request.RequestUri.Query != string.Empty)
                {
                    sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                }

                collection.AddLink("self", sb.ToString());
                return Ok(collection);
            }
            catch (ODataException oe)
            {
                Logger.Log(this, oe);
                return BadRequest(oe.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Reads one case. The optional month-year segment is turned into a creation-date hint for
        /// locating the record. The stored creation date is looked up first, and the full record is
        /// then read with that exact date.
        /// </summary>
        [Route("{id}/{monthYearCreated?}", Name = "GetCaseById")]
        [ResponseType(typeof(CaseModel))]
        public async Task<IHttpActionResult> GetCaseById(string id, string monthYearCreated = "")
        {
            try
            {
                // The index calls block, so they run on a pool thread. Any exception inside is
                // logged and turned into a null record, which the code below reports as 404 rather
                // than 500.
                jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord caseRecord = await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        DateTime? creationDate = EmailUtilities.GetDateCreatedFromMonthYearString(monthYearCreated);
                        // Both steps must succeed: the DateCreated property must be found, and its
                        // text must parse (current culture, adjusted to UTC). If the date does not
                        // parse, the case is treated as not found.
                        if (mCaseIndexController.Peek(id, CasePropertyName.DateCreated, out string dateCreatedString, creationDate, true) && DateTime.TryParse(dateCreatedString, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out DateTime creationDateTime))
                        {
                            return mCaseIndexController.Read(id, creationDateTime);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, e);
                    }

                    return null;
                });

                if (caseRecord != null)
                {
                    // Access is denied with 403 in two cases. In multi-tenant mode, a non-system
                    // caller whose site differs from the case's site key is refused. Any caller is
                    // refused when the case-level access check fails.
                    if ((mIsMultiTenantMode && !Caller.IsSystem && (Caller.SiteRefId != caseRecord.SiteKey)) ||
                        !SecurityService.CheckCaseAccess(caseRecord, Caller))
                    {
                        Logger.Log(this, Level.Warning, $"Caller [{Caller.Reporting} - {Caller.Name}] does not have permission to read case Id: [{id}]");
                        return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(UrlRouteManager.GetUrl(Request, "GetCaseById", new { id }));

                    if (Request.RequestUri.Query != string.Empty)
                    {
                        sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                    }

                    // The response link repeats the request's query string after the GetCaseById
                    // route URL.
                    CaseModel model = caseRecord.ToModel();
                    model.AddLink("self", sb.ToString());
                    return Ok(model);
                }
                else
                {
                    Logger.Log(this, Level.Exception, $"Case {id} not found: it cannot be read");
                    return NotFound();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Reports whether a case id exists in the index, hidden from the API explorer. It returns
        /// 200 with true when the Id property can be peeked. It returns 404 when the id is absent
        /// or the peek throws, because the exception is logged and treated as false.
        /// </summary>
        [Route("{id}/peek", Name = "PeekCaseById")]
        [ResponseType(typeof(bool))]
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PeekCaseById(string id)
        {
            try
            {
                if (await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if(mCaseIndexController.Peek(id, CasePropertyName.Id, out string value))
                        {
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, e);
                    }

                    return false;
                }))
                {
                    return Ok(true);
                }
                else
                {
                    Logger.Log(this, Level.Information, $"Case {id} not found");
                    return NotFound();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Finds an existing case that a new contact can reuse, searching by contact info within
        /// the caller's site and the site's look-back window. If nothing usable is found, it
        /// returns a newly generated unique code instead.
        /// </summary>
        [Route("{contactinfo}/find", Name = "FindUsableCase")]
        [ResponseType(typeof(string))]
        [HttpGet]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> FindUsableCase(string contactinfo, [FromUri] Guid? siteId = null)
        {
            // Decode contact info
            contactinfo = contactinfo.Replace(ToBase64("*"), "*").Replace(ToBase64("+"), "+").Replace(ToBase64("#"), "#");

            // Semicolons separate several contacts, and empty segments are dropped. For example,
            // "a;;b" gives ["a","b"]; an all-empty value is rejected with 400.
            string[] contacts = contactinfo.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries);
            // Verify contact info
            if (!contacts.Any())
            {
                Logger.Log(this, Level.Exception, $"Bad request, invalid contact information {contactinfo}");
                return BadRequest("Invalid contact information");
            }

            Employee callingEmployee = GetCallingEmployee();
            // In multi-tenant mode a real (non-service) calling employee always searches its own
            // site, whatever siteId was passed.
            if (mIsMultiTenantMode && (callingEmployee != null) && !((callingEmployee.Reporting == mServiceReportingId) && (callingEmployee.LastName == mServiceName) && (callingEmployee.FirstName == mServiceName)))
            {
                siteId = callingEmployee.SiteRefId;
            }

            // When no site is known yet, a real calling employee's site is used; a missing or
            // service caller must supply siteId or gets 400.
            if ((siteId == null) || (siteId == Guid.Empty))
            {
                Employee me = GetCallingEmployee();
                if ((me == null) || ((me.Reporting == mServiceReportingId) && (me.LastName == mServiceName) && (me.FirstName == mServiceName)))
                {
                    Logger.Log(this, Level.Exception, "Bad request, site ID must be specified", siteId);
                    return BadRequest("Site ID must be specified");
                }
                else
                {
                    siteId = me.SiteRefId;
                }
            }

            // Get info about calling agent's or supervisor's site
            Sites site = mConfiguration.GetSite((Guid) siteId);
            // A site not found in configuration yields -1 as the look-back value, and that value
            // is passed through to the search.
            int maxDaysToSearchBackForReusableOpenCase = ((site != null) ? site.MaxDaysToSearchBackForReusableOpenCase : -1);

            // The site is looked up with the real id first, for its look-back setting. The search
            // itself runs with Guid.Empty in single-tenant mode.
            if (!mIsMultiTenantMode) siteId = Guid.Empty;

            try
            {
                // Search for Cases matching the given contact info
                string caseId = await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Search failures are logged and turned into string.Empty, so they lead to
                        // a freshly generated code rather than a 500.
                        return mSearch.FindReusableCase(contacts, maxDaysToSearchBackForReusableOpenCase, (Guid) siteId);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, e);
                        return string.Empty;
                    }
                });

                return Ok((caseId != string.Empty) ? caseId : TicketHelper.GetUniqueCode()); //return a random number if no suitable case. Newly arrived case will get this temporary number assigned.
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Creates a case in the index from the posted model and returns 201 with the created case
        /// and its location. An empty model id is replaced with a generated unique code, so posting
        /// without an id always creates a new case.
        /// </summary>
        [Route("", Name = "PostCase")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(CaseModel))]
        public async Task<IHttpActionResult> PostCase([FromBody] CaseModel caseModel)
        {
            try
            {
                if (caseModel == null)
                {
                    return BadRequest("Invalid model format");
                }

                // A supplied id is used as given, so the caller decides the key whenever it sends
                // one.
                string id = ((string.IsNullOrEmpty(caseModel.Id)) ? TicketHelper.GetUniqueCode() : caseModel.Id);
                jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord caseRecord = new jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord(id)
                {
                    State = caseModel.State.ToString(),
                    SiteKey = caseModel.SiteId,
                    Subject = caseModel.Subject,
                    LastMediaType = caseModel.LastMediaType.ToString(),
                    LastQueueName = caseModel.LastQueueName,
                    LastQueueId = caseModel.LastQueueId,
                    LastQueueReporting = caseModel.LastQueueReporting,
                    LastAgentName = caseModel.LastAgentName,
                    LastAgentId = caseModel.LastAgentId,
                    LastAgentReporting = caseModel.LastAgentReporting,
                    DateCreated = caseModel.CreatedOn.UtcDateTime,
                    DateModified = caseModel.ModifiedOn.UtcDateTime,
                    WasReopened = caseModel.WasReopened,
                    Likes = caseModel.Likes,
                    Reuses = caseModel.Reuses,
                    Suggestable = caseModel.Suggestable,
                    LastWarningReason = caseModel.LastWarningReason,
                    LastWarnedBy = caseModel.LastWarnedBy,
                    GlobalReplyTemplateId = caseModel.GlobalReplyTemplateId,
                };

                // A warned-on or closed-on date whose calendar date equals DateTimeOffset.MinValue
                // counts as unset and is left off the record.
                if ((caseModel.LastWarnedOn != null) && (caseModel.LastWarnedOn.Value.Date != DateTimeOffset.MinValue.Date))
                {
                    caseRecord.DateLastWarned = caseModel.LastWarnedOn.Value.UtcDateTime;
                }

                if ((caseModel.ClosedOn != null) && (caseModel.ClosedOn.Value.Date != DateTimeOffset.MinValue.Date))
                {
                    caseRecord.DateClosed = caseModel.ClosedOn.Value.UtcDateTime;
                }

                // Each nested collection is copied only when it is present and non-empty;
                // otherwise the record keeps its default for that list.
                if ((caseModel.Notes != null) && (caseModel.Notes.Any()))
                {
                    caseRecord.Notes = caseModel.Notes.Select(n => new NestedNoteRecord(n.Id, n.Text, n.From, n.CreatedOn.UtcDateTime, n.ModifiedOn.UtcDateTime)).ToList();
                }

                if ((caseModel.Contacts != null) && (caseModel.Contacts.Any()))
                {
                    caseRecord.Contacts = caseModel.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
                }

                if ((caseModel.Directory != null) && (caseModel.Directory.Any()))
                {
                    caseRecord.Directory = caseModel.Directory.Select(d => new NestedDirectoryRecord(d.Id, d.Name, d.Email, d.Phone, d.MobilePhone, d.Type.ToString())).ToList();
                }

                if ((caseModel.MediaTypes != null) && (caseModel.MediaTypes.Any()))
                {
                    caseRecord.MediaTypes = caseModel.MediaTypes.Select(m => new NestedMediaTypeRecord(m.MediaType)).ToList();
                }

                if ((caseModel.Queues != null) && (caseModel.Queues.Any()))
                {
                    caseRecord.Queues = caseModel.Queues.Select(q => new NestedQueueRecord(q.Id, q.Reporting, q.Name)).ToList();
                }

                if ((caseModel.Agents != null) && (caseModel.Agents.Any()))
                {
                    caseRecord.Agents = caseModel.Agents.Select(a => new NestedAgentRecord(a.Id, a.Reporting, a.Name, a.LastAssignedToCaseOn.UtcDateTime)).ToList();
                }

                // The site check runs after the record is built but before the insert, so a
                // multi-tenant create with an empty site writes nothing.
                if (mIsMultiTenantMode && (caseRecord.SiteKey == Guid.Empty))
                    return BadRequest("Site ID must be specified in request model");

                await mCaseIndexController.InsertAsync(caseRecord);
                CaseModel createdCaseModel = caseRecord.ToModel();
                // If the location URL cannot be built, it is an empty string, and both the Created
                // result and the self link use that value.
                string caseModelLocation = GetCaseModelLocation(createdCaseModel);
                createdCaseModel.AddLink("self", caseModelLocation);

                return Created(caseModelLocation, createdCaseModel);
            }
            catch (ArgumentException ae)
            {
                Logger.Log(this, ae);
                return BadRequest(ae.Message);
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Updates a stored case from the body model. The route id overrides the body id. Query
        /// flags control whether empty contacts, user notes, warning reason or reply template id in
        /// the body erase the stored values or leave them alone.
        /// </summary>
        [Route("{id}", Name = "PutCaseById")]
        [ResponseType(typeof(CaseModel))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PutCaseById([FromBody] CaseModel caseModel, string id, [FromUri] bool updateContacts = false, [FromUri] bool deleteContactsIfEmpty = false, [FromUri] bool deleteUserNotesIfEmpty = false, [FromUri] bool deleteWarningReasonIfEmpty = false, [FromUri] bool deleteGlobalReplyReplateIdIfEmpty = false)
        {
            try
            {
                // The body's id is replaced so that the record built and written below always
                // targets the route's case.
                caseModel.Id = id;
                bool publishFollowUpRemoved = false;
                // Runs the read, merge and write on a pool thread. A null result means the access
                // check failed and is reported as 403 below.
                jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord caseRecord = await Task.Run(() =>
                {
                    CaseRecord oldCaseRecord = mCaseIndexController.Read(id);
                    // With updateContacts set, the new record carries only the id, contacts and
                    // directory, per GetCaseRecord.
                    CaseRecord updatedCaseRecord = GetCaseRecord(caseModel, updateContacts);

                    if (!SecurityService.CheckCaseAccess(oldCaseRecord, Caller))
                    {
                        Logger.Log(this, Level.Warning, $"Caller [{Caller.Reporting} - {Caller.Name}] does not have permission to update case Id: [{id}]");

                        return null;
                    }

                    // Contacts are erased only when the body sends an explicitly empty list and
                    // the delete flag is set; a null list never clears them. Otherwise, if the new
                    // record has no contacts but the stored one does, the stored contacts are
                    // kept.
                    if (caseModel.Contacts?.Count() == 0 && deleteContactsIfEmpty)
                    {
                        //delete contacts in the new body
                        updatedCaseRecord.Contacts.Clear();
                    }
                    else if (!(updatedCaseRecord.Contacts?.Count() > 0) && oldCaseRecord.Contacts?.Count() > 0)
                    {
                        updatedCaseRecord.Contacts = oldCaseRecord.Contacts;
                    }

                    // User notes follow the same rule as contacts: an explicit empty list plus the
                    // flag empties them, and a missing list keeps the stored notes.
                    if (caseModel.UserNotes?.Count() == 0 && deleteUserNotesIfEmpty)
                    {
                        updatedCaseRecord.UserNotes.Clear();
                    }
                    else if (!(updatedCaseRecord.UserNotes?.Count() > 0) && oldCaseRecord.UserNotes?.Count() > 0)
                    {
                        //Older notes copied to the new notes.
                        updatedCaseRecord.UserNotes = oldCaseRecord.UserNotes;
                    }
                    // The warning reason and reply template id are nulled on the record only when
                    // the body leaves them null and the matching flag is set.
                    if (caseModel.LastWarningReason == null && deleteWarningReasonIfEmpty)
                    {
                        updatedCaseRecord.LastWarningReason = null;
                    }
                    if (caseModel.GlobalReplyTemplateId == null && deleteGlobalReplyReplateIdIfEmpty)
                    {
                        updatedCaseRecord.GlobalReplyTemplateId = null;
                    }
                    // This must run before Update, because it compares the body with the stored
                    // state, and the write would replace that state.
                    publishFollowUpRemoved = ShouldPublishFollowUpRemovedEvent(caseModel);
                    mCaseIndexController.Update(updatedCaseRecord, true);

                    return updatedCaseRecord;
                });

                if (caseRecord != null)
                {
                    if (publishFollowUpRemoved)
                    {
                        // The event is published only after the write succeeded and the caller
                        // passed the access check.
                        PublishFollowUpRemovedEvent(caseRecord);
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(UrlRouteManager.GetUrl(Request, "GetCaseById", new { id }));
                    if (Request.RequestUri.Query != string.Empty)
                    {
                        sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                    }

                    CaseModel updatedCaseModel = caseRecord.ToModel();
                    updatedCaseModel.AddLink("self", sb.ToString());

                    return Ok(updatedCaseModel);
                }
                else
                {
                    Logger.Log(this, Level.Exception, $"Caller [{Caller.Reporting} - {Caller.Name}] does not have permission to update case Id: [{id}]");
                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }
            }
            catch (ArgumentException ae)
            {
                Logger.Log(this, ae);
                return BadRequest(ae.Message);
            }
            catch (ValidationException ve)
            {
                Logger.Log(this, ve);
                return new ValidationFailedResult(Request, ve.Message);
            }
            catch (MissingRecordException me)
            {
                Logger.Log(this, me);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Deletes a case after checking that the caller may access it. The record is read
        /// synchronously for the check, and the delete then runs on a pool thread.
        /// </summary>
        [Route("{id}", Name = "DeleteCaseById")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteCaseById(string id)
        {
            try
            {
                if(!SecurityService.CheckCaseAccess(mCaseIndexController.Read(id), Caller))
                {
                    Logger.Log(this, Level.Warning, $"Caller [{Caller.Reporting} - {Caller.Name}] does not have permission to delete case Id: [{id}]");

                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                await Task.Run(() => mCaseIndexController.Delete(id));

                return Ok();
            }
            catch (UnauthorizedAccessException ue)
            {
                Logger.Log(this, ue);
                return Unauthorized();
            }
            catch (MissingRecordException me)
            {
                Logger.Log(this, me);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Behaves like DeleteCaseById, including the access check and error mapping, but passes
        /// null and false as the extra Delete arguments.
        /// </summary>
        [Route("{id}/waitforrefresh", Name = "DeleteCaseByIdThenWaitForRefresh")]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> DeleteCaseByIdThenWaitForRefresh(string id)
        {
            try
            {
                if (!SecurityService.CheckCaseAccess(mCaseIndexController.Read(id), Caller))
                {
                    Logger.Log(this, Level.Warning, $"Caller [{Caller.Reporting} - {Caller.Name}] does not have permission to delete case Id: [{id}]");

                    return new ForbiddenResult(Request, ErrorReason.Security.ToString());
                }

                await Task.Run(() => mCaseIndexController.Delete(id, null, false));

                return Ok();
            }
            catch (UnauthorizedAccessException ue)
            {
                Logger.Log(this, ue);
                return Unauthorized();
            }
            catch (MissingRecordException me)
            {
                Logger.Log(this, me);
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Acquires or releases the distributed lock on a case for an owner and reports the
        /// outcome. On a failed acquire it also names the current holder when that holder resolves
        /// to a known employee.
        /// </summary>
        [Route("{id}/lock", Name = "PostLock")]
        [ResponseType(typeof(LockAttemptResult))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IHttpActionResult> PostLock(string id, [FromUri] bool acquire, [FromUri] string agentId = null)
        {
            try
            {
                Employee me = GetCallingEmployee();

                string ownerId;
                // Callers without a real employee must name an agent instead. The agentId must be
                // non-empty, a valid GUID and present in the entity cache, and each failure
                // returns its own 400 reason.
                if ((me == null) || ((me.Reporting == mServiceReportingId) && (me.LastName == mServiceName) && (me.FirstName == mServiceName)))
                {
                    if (string.IsNullOrEmpty(agentId))
                    {
                        string reason = "Calling employee and agent not specified";
                        Logger.Log(this, Level.Exception, reason);
                        return BadRequest(reason);
                    }
                    else if (!Guid.TryParse(agentId, out Guid agentGuid))
                    {
                        string reason = $"Invalid agentID {agentId}";
                        Logger.Log(this, Level.Exception, reason);
                        return BadRequest(reason);
                    }
                    else if (EntityCache.GetDevice<Agent>(agentGuid) == null)
                    {
                        string reason = $"Agent {agentId} not found";
                        Logger.Log(this, Level.Exception, reason);
                        return BadRequest(reason);
                    }
                    else
                    {
                        ownerId = agentId;
                    }
                }
                else
                {
                    // A real calling employee always owns the lock under its own employee ID, and
                    // any agentId argument is ignored.
                    ownerId = me.ID.ToString();
                }

                // Only acquiring checks that the case exists; a release is attempted even for an
                // unknown id.
                if (acquire)
                {
                    if (!await Task.Run(() => mCaseIndexController.Peek(id)))
                    {
                        string reason = $"Case {id} not found: it cannot be locked";
                        Logger.Log(this, Level.Exception, reason);
                        return BadRequest(reason);
                    }
                }

                bool lockAttemptResult = (acquire) ? await mLockClient.AcquireAsync(id, ownerId) :
                                                     await mLockClient.ReleaseAsync(id, ownerId);
                Logger.Log(this, Level.Info, (acquire) ? $"Acquired Lock result [{lockAttemptResult}] for case [{id}]" :
                                                           $"Released Lock result [{lockAttemptResult}] for case [{id}]");

                Employee owner = null;

                // After a failed acquire, the existing lock's owner string is parsed as a GUID and
                // looked up as an employee. An unparsable or unknown owner leaves the name and id
                // empty in the result.
                if ((!lockAttemptResult) && acquire)
                {
                    DistributedLockRecord distributedLockRecord = mLockClient.QueryLock(id);

                    if (distributedLockRecord != null)
                    {
                        owner = Guid.TryParse(distributedLockRecord.Owner, out Guid ownerId2) ? EntityCache.GetDevice<Employee>(ownerId2) :
                                                                                                null;
                    }
                    else
                    {
                        Logger.Log(this, Level.Warning, $"We failed to get a lock for case [{id}] but could not find the associated employee on the existing lock.");
                    }
                }

                return Ok(new LockAttemptResult
                          {
                              Result = lockAttemptResult,
                              EmployeeName = (owner != null) ? owner.Name : string.Empty,
                              EmployeeId = (owner != null) ? owner.ID.ToString() : string.Empty
                          });
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Reports whether a case is locked and by whom; it needs a real calling employee and
        /// otherwise returns 400.
        /// </summary>
        [Route("{id}/lock", Name = "GetLock")]
        [ResponseType(typeof(GetLockResult))]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IHttpActionResult GetLock(string id)
        {
            try
            {
                Employee me = GetCallingEmployee();
                if ((me == null) || ((me.Reporting == mServiceReportingId) && (me.LastName == mServiceName) && (me.FirstName == mServiceName)))
                {
                    string reason = "Could not determine calling employee";
                    Logger.Log(this, Level.Exception, reason);
                    return BadRequest(reason);
                }

                Employee owner = null;
                DistributedLockRecord distributedLockRecord = mLockClient.QueryLock(id);

                if (distributedLockRecord != null)
                {
                    // The owner text is parsed as a GUID and resolved to an employee only to get a
                    // display name. An unresolved owner is logged but still counts as an existing
                    // lock.
                    owner = Guid.TryParse(distributedLockRecord.Owner, out Guid ownerId) ? EntityCache.GetDevice<Employee>(ownerId) :
                                                                                                null;

                    if (owner == null)
                    {
                        Logger.Log(this, Level.Warning, $"We found a lock for case [{id}] but could not find the associated employee on the existing lock.");
                    }
                }

                return Ok(new GetLockResult
                          {
                              Exists = distributedLockRecord != null,
                              EmployeeName = (owner != null) ? owner.Name : string.Empty,
                              EmployeeId = (distributedLockRecord != null)? distributedLockRecord.Owner : null
                          });
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Decides whether an update ends a due follow-up, by comparing the stored state,
        /// agent-to-notify and notification time with the incoming model. Any error, including a
        /// property missing from the read result, is logged and yields false.
        /// </summary>
        private bool ShouldPublishFollowUpRemovedEvent(CaseModel caseModel)
        {
            try
            {
                List<CasePropertyName> casePropertyNames = new List<CasePropertyName>
                                                           {
                                                               CasePropertyName.State,
                                                               CasePropertyName.AgentIdToNotify,
                                                               CasePropertyName.NotificationDateTime
                                                           };
                Dictionary<CasePropertyName, string> caseProperties = mCaseIndexController.Read(caseModel.Id, casePropertyNames);

                string currentNotificationDateTimeString = caseProperties[CasePropertyName.NotificationDateTime];
                // Nothing is published unless a notification time is stored, parses, and is now or
                // already past. For example, a stored time of 09:00 UTC checked at 10:00
                // qualifies; one of 11:00 does not.
                if (string.IsNullOrEmpty(currentNotificationDateTimeString) ||
                    !DateTime.TryParse(currentNotificationDateTimeString, CultureInfo.CurrentCulture,
                                       DateTimeStyles.AdjustToUniversal, out DateTime currentNotificationDateTime) ||
                     (currentNotificationDateTime > DateTime.UtcNow))
                {
                    return false;
                }

                // Only a case stored as FollowUpRequired can trigger the event. Moving it to
                // WaitingForCustomer or Resolved always does, and staying in FollowUpRequired does
                // only if the agent or the notification time changes.
                if (caseProperties[CasePropertyName.State] == CaseState.FollowUpRequired.ToString())
                {
                    switch (caseModel.State)
                    {
                        case CaseState.WaitingForCustomer:
                        case CaseState.Resolved:
                            {
                                return true;
                            }
                        case CaseState.FollowUpRequired:
                            {
                                // The agent counts as changed only when the stored agent id parses
                                // and the model names a different non-empty GUID.
                                if (Guid.TryParse(caseProperties[CasePropertyName.AgentIdToNotify], out Guid currentAgentIdToNotify))
                                {
                                    if ((caseModel.AgentIdToNotify != null) &&
                                        (caseModel.AgentIdToNotify != Guid.Empty) &&
                                        (caseModel.AgentIdToNotify.Value != currentAgentIdToNotify))
                                    {
                                        return true;
                                    }
                                }

                                // The notification time counts as changed when the model gives a
                                // real date, not the MinValue date, that differs from the stored
                                // UTC time.
                                if ((caseModel.NotificationDateTime != null) &&
                                    (caseModel.NotificationDateTime.Value.Date != DateTimeOffset.MinValue.Date))
                                {
                                    if (caseModel.NotificationDateTime.Value.UtcDateTime != currentNotificationDateTime)
                                    {
                                        return true;
                                    }
                                }

                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return false;
        }

        /// <summary>
        /// Returns the Base64 text of the string's UTF-8 bytes, or the input unchanged if encoding
        /// throws. FindUsableCase uses it to find the encoded forms of "*", "+" and "#".
        /// </summary>
        private string ToBase64(string toEncode)
        {
            string result = toEncode;

            try
            {
                result = Convert.ToBase64String(ASCIIEncoding.UTF8.GetBytes(toEncode));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Exception, "Error encoding {0} to Base64: {1}", toEncode, e);
            }

            return result;
        }

        /// <summary>
        /// Builds the record sent to the index on update from the model. With updateContactsOnly,
        /// only the id, contacts and directory are set. Otherwise, text fields have markup stripped
        /// and unset dates become null.
        /// </summary>
        private CaseRecord GetCaseRecord(CaseModel caseModel, bool updateContactsOnly)
        {
            // Removes every "<...>" span, shortest match first; null or whitespace-only input
            // becomes null. For example, "<b>Hi</b>" gives "Hi", and "a < b > c" gives "a  c".
            Func<string, string> stripHtml = delegate (string value)
            {
                return ((!string.IsNullOrWhiteSpace(value)) ? mHtmlRegex.Replace(value, string.Empty) : null);
            };
            // Maps DateTime.MinValue to null, so a date the client left unset is not written as
            // year 1.
            Func<DateTime, DateTime?> handleDateTimeMinValue = delegate (DateTime value)
            {
                return ((value != DateTime.MinValue)? value : (DateTime?) null);
            };

            CaseRecord modelRecord = new CaseRecord(caseModel.Id);

            if (!updateContactsOnly)
            {
                modelRecord.State = stripHtml(caseModel.State.ToString());
                modelRecord.Subject = stripHtml(caseModel.Subject);
                modelRecord.LastMediaType = stripHtml(caseModel.LastMediaType.ToString());
                modelRecord.LastQueueName = stripHtml(caseModel.LastQueueName);
                modelRecord.LastQueueId = caseModel.LastQueueId;
                modelRecord.LastQueueReporting = stripHtml(caseModel.LastQueueReporting);
                modelRecord.LastAgentName = stripHtml(caseModel.LastAgentName);
                modelRecord.LastAgentId = caseModel.LastAgentId;
                modelRecord.LastAgentReporting = stripHtml(caseModel.LastAgentReporting);
                modelRecord.DateCreated = handleDateTimeMinValue(caseModel.CreatedOn.UtcDateTime);
                modelRecord.DateModified = handleDateTimeMinValue(caseModel.ModifiedOn.UtcDateTime);
                modelRecord.WasReopened = caseModel.WasReopened;
                modelRecord.Likes = caseModel.Likes;
                modelRecord.Reuses = caseModel.Reuses;
                modelRecord.Suggestable = caseModel.Suggestable;
                modelRecord.LastWarningReason = stripHtml(caseModel.LastWarningReason);
                modelRecord.LastWarnedBy = stripHtml(caseModel.LastWarnedBy);
                modelRecord.GlobalReplyTemplateId = stripHtml(caseModel.GlobalReplyTemplateId);

                if ((caseModel.LastWarnedOn != null) && (caseModel.LastWarnedOn.Value.Date != DateTimeOffset.MinValue.Date))
                {
                    modelRecord.DateLastWarned = caseModel.LastWarnedOn.Value.UtcDateTime;
                }

                try
                {
                    // DateStateModified is set to now only when the new state differs, ignoring
                    // case, from the stored one, read with the creation-date hint. If the read
                    // fails, it is logged and the field is left unset.
                    if(!String.IsNullOrEmpty(modelRecord.State) && !String.Equals(mCaseIndexController.Read(caseModel.Id, CasePropertyName.State, modelRecord.DateCreated),modelRecord.State, StringComparison.OrdinalIgnoreCase))
                    {
                        modelRecord.DateStateModified = DateTime.UtcNow;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Exception, "Failed to read state of case '{0}'.Exception: {1}", caseModel.Id, e.Message);

                }

                if ((caseModel.ClosedOn != null) && (caseModel.ClosedOn.Value.Date != DateTimeOffset.MinValue.Date))
                {
                    modelRecord.DateClosed = caseModel.ClosedOn.Value.UtcDateTime;
                }

                if ((caseModel.AgentIdToNotify != null) && (caseModel.AgentIdToNotify.Value != Guid.Empty))
                {
                    modelRecord.AgentIdToNotify = caseModel.AgentIdToNotify;
                }

                if ((caseModel.NotificationDateTime != null) && (caseModel.NotificationDateTime.Value.Date != DateTimeOffset.MinValue.Date))
                {
                    modelRecord.NotificationDateTime = caseModel.NotificationDateTime.Value.UtcDateTime;
                }

                if ((caseModel.Notes != null) && (caseModel.Notes.Any()))
                {
                    // Notes without an id get a new unique code, and unset (MinValue) created or
                    // modified times become the current UTC time.
                    modelRecord.Notes = caseModel.Notes.Select(n => new NestedNoteRecord(string.IsNullOrEmpty(n.Id) ? TicketHelper.GetUniqueCode() : n.Id,
                                                                                         n.Text,
                                                                                         n.From,
                                                                                         (n.CreatedOn.UtcDateTime == DateTime.MinValue) ? DateTime.UtcNow : n.CreatedOn.UtcDateTime,
                                                                                         (n.ModifiedOn.UtcDateTime == DateTime.MinValue) ? DateTime.UtcNow : n.ModifiedOn.UtcDateTime)).ToList();
                }

                if ((caseModel.UserNotes != null) && (caseModel.UserNotes.Any()))
                {
                    // User notes follow the same rules as notes: a missing id gets a new unique
                    // code and an unset time becomes now.
                    modelRecord.UserNotes = caseModel.UserNotes.Select(n => new NestedUserNoteRecord(string.IsNullOrEmpty(n.Id) ? TicketHelper.GetUniqueCode() : n.Id, 
                                                                                                     n.CustomerText,
                                                                                                     n.Text,
                                                                                                     n.From,
                                                                                                     (n.CreatedOn.UtcDateTime == DateTime.MinValue) ? DateTime.UtcNow : n.CreatedOn.UtcDateTime,
                                                                                                     (n.ModifiedOn.UtcDateTime == DateTime.MinValue) ? DateTime.UtcNow : n.ModifiedOn.UtcDateTime)).ToList();
                }  

                if ((caseModel.MediaTypes != null) && (caseModel.MediaTypes.Any()))
                {
                    modelRecord.MediaTypes = caseModel.MediaTypes.Select(m => new NestedMediaTypeRecord(m.MediaType)).ToList();
                }

                if ((caseModel.Queues != null) && (caseModel.Queues.Any()))
                {
                    modelRecord.Queues = caseModel.Queues.Select(q => new NestedQueueRecord(q.Id, q.Reporting, q.Name)).ToList();
                }

                if ((caseModel.Agents != null) && (caseModel.Agents.Any()))
                {
                    modelRecord.Agents = caseModel.Agents.Select(a => new NestedAgentRecord(a.Id, a.Reporting, a.Name, a.LastAssignedToCaseOn.UtcDateTime)).ToList();
                }
            }

            // Contacts and directory entries are copied in both modes, so a contacts-only update
            // still carries them.
            if ((caseModel.Contacts != null) && (caseModel.Contacts.Any()))
            {
                modelRecord.Contacts = caseModel.Contacts.Select(c => new NestedContactRecord(c.Id, c.Name, c.Email, c.Phone, c.MobilePhone, c.Extension)).ToList();
            }

            if ((caseModel.Directory != null) && (caseModel.Directory.Any()))
            {
                modelRecord.Directory = caseModel.Directory.Select(d => new NestedDirectoryRecord(d.Id, d.Name, d.Email, d.Phone, d.MobilePhone, d.Type.ToString())).ToList();
            }

            return modelRecord;
        }

        /// <summary>
        /// Runs the case search and turns the hits into CaseModel objects. A faulted search is
        /// logged and its AggregateException rethrown from the continuation. The MoreItemsString
        /// entry is dropped from the results.
        /// </summary>
        private Task<IEnumerable<CaseModel>> RunSearchAsync(string searchClause,
                                                            Guid siteKey,
                                                            int skip,
                                                            int top,
                                                            int timeoutInMilliseconds,
                                                            List<KeyValuePair<string, string>> orConditions = null)
        {
            return mSearch.SearchCasesAsync(searchClause, siteKey, skip, top, false, timeoutInMilliseconds, orConditions: orConditions).ContinueWith(task =>
            {
                if (task.Exception != null)
                {
                    Logger.Log(this, Level.Exception, "An error was encountered when searching for cases in the system...");
                    throw task.Exception;
                }
                else
                {
                    // A result that is already a list is used as is, and any other sequence is
                    // copied once into a list. Filtering then removes the entry whose subject is
                    // the SearchResultsItem.MoreItemsString value.
                    return ((task.Result as IList<jaltaRen.Storage.Common.Models.CaseSearchResultItem>) ?? task.Result.ToList()).Where(r => r.Subject != jaltaRen.Storage.Common.Models.SearchResultsItem.MoreItemsString).Select(c => c.ToModel());
                }
            });
        }

        /// <summary>
        /// Returns the GetCaseById URL for the model; a failure to build it is logged and gives an
        /// empty string.
        /// </summary>
        private string GetCaseModelLocation(CaseModel caseModel)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(UrlRouteManager.GetUrl(Request, "GetCaseById", new { id = caseModel.Id }));
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the field/value pairs passed to the search as OR conditions for the caller's
        /// visibility. A global view covers queues and agents, and a non-global view covers only
        /// cases last handled by the caller.
        /// </summary>
        private List<KeyValuePair<string, string>> GetOrConditions(bool global, Employee me)
        {
            List<KeyValuePair<string, string>> orConditions = null;

            if (global)
            {
                // Covers employees with no supervisor license or without may-see-all-queues. They
                // see their Email, Chat, Sms, OpenMedia or Unknown-type queues that pass the
                // device check, plus their agents. If both are empty, they fall back to
                // lastagentid equal to their own employee id.
                if ((me.SupervisorLicense == EmployeeSupervisorLicenseType.None) || (!me.IsMaySeeAllQueuesEnabled))
                {
                    orConditions = new List<KeyValuePair<string, string>>();
                    List<Guid> myQueueIDs = mConfiguration.GetQueuesForEmployee(me.ID).Where(q => ((q.MediaServerType.ToMediaType() == MediaType.Email) ||
                                                                                            (q.MediaServerType.ToMediaType() == MediaType.Chat) ||
                                                                                            (q.MediaServerType.ToMediaType() == MediaType.Sms) ||
                                                                                            (q.MediaServerType.ToMediaType() == MediaType.OpenMedia) ||
                                                                                            (q.MediaServerType.ToMediaType() == MediaType.Unknown)) &&
                                                                                            (CheckDeviceAccess(me, q, null))).Select(queue => queue.ID).ToList();
                    if (myQueueIDs.Any())
                    {
                        myQueueIDs.ForEach(queueId => orConditions.Add(new KeyValuePair<string, string>("queues.id", queueId.ToString())));
                    }

                    List<Guid> myAgentIDs = mConfiguration.GetAgentsForEmployee(me.ID).Select(a => a.Id).ToList();
                    if (myAgentIDs.Any())
                    {
                        myAgentIDs.ForEach(agentId => orConditions.Add(new KeyValuePair<string, string>("agents.id", agentId.ToString())));
                    }

                    if ((!myQueueIDs.Any()) && (!myAgentIDs.Any()))
                    {
                        orConditions.Add(new KeyValuePair<string, string>("lastagentid", me.ID.ToString()));
                    }
                }
                else
                {
                    // Supervisors allowed to see all queues get every cached queue that passes the
                    // device check. If none pass, null is returned, so no OR condition is sent at
                    // all.
                    List<Guid> allQueues = EntityCache.GetDevices<QueueBase>(delegate (QueueBase item)
                    {
                        return CheckDeviceAccess(me, item, null);
                    }).Select(q => q.ID).ToList();

                    if (allQueues.Any())
                    {
                        orConditions = new List<KeyValuePair<string, string>>();
                        allQueues.ForEach(queueId => orConditions.Add(new KeyValuePair<string, string>("queues.id", queueId.ToString())));
                    }
                }
            }
            else
            {
                // Non-global views match lastagentid against each of the employee's agents. For
                // example, agents A1 and A2 give two lastagentid pairs. With no agents, the
                // employee's own id is used.
                orConditions = new List<KeyValuePair<string, string>>();
                List<Guid> myAgentIDs = mConfiguration.GetAgentsForEmployee(me.ID).Select(a => a.Id).ToList();

                if (myAgentIDs.Any())
                {
                    myAgentIDs.ForEach(agentId => orConditions.Add(new KeyValuePair<string, string>("lastagentid", agentId.ToString())));
                }
                else
                {
                    orConditions.Add(new KeyValuePair<string, string>("lastagentid", me.ID.ToString()));
                }
            }

            return orConditions;
        }
        #endregion

        #region fields

        private readonly jaltaRen.MCC.Server.Common.Elasticsearch.Search.ISearch mSearch;
        private readonly jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.ICaseIndexController mCaseIndexController;
        private readonly IConfiguration mConfiguration;
        private readonly ISearchService mSearchService;
        private readonly jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient.IDistributedLockClient mLockClient;
        private readonly IStatistics mStatistics;
        /// <summary>
        /// Copied from the enterprise setting in the constructor and fixed for the controller's
        /// lifetime.
        /// </summary>
        private readonly bool mIsMultiTenantMode;
        /// <summary>
        /// Shared compiled pattern used by GetCaseRecord to strip tag-like spans; the lazy
        /// quantifier stops each match at the first '&gt;'.
        /// </summary>
        private static readonly Regex mHtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);

        #endregion

    }
}
