/*
 * Serves a Web API for global reply templates kept in a search index: listing, reading one,
 * counting tags, building a folder view, and creating, updating and deleting. List and folder
 * requests go through the reply template service. Single-record reads, writes and field removals
 * go to the index controller. Tag counts come from an aggregation on the search component. The
 * constructor reads a multi-tenant flag once from the cached Enterprise, and every action uses it
 * to decide whether site keys scope the data. Write actions check in a fixed order: first that the
 * caller holds a supervisor license or is the system caller, then that the template's site matches
 * the caller's site. Each action logs exceptions and maps them to an HTTP result by exception
 * type.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using AllowedODataQueryOptions = Elderix.DralelioConfig.Infrastructure.AllowedODataQueryOptions;
#region Usings

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Microsoft.OData;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;

#endregion Usings

namespace Elderix.RenvoVik.Controllers
{
    /// <summary>
    /// Provides access to Global Reply Templates. Using the keyword "me" instead of an ID will return data in the context of the calling user.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/globalreplytemplate")]
    [OpenApiTag("GlobalReplyTemplate", Description = "Provides access to Global Reply Templates. Using the keyword \"me\" instead of an ID will return data in the context of the calling user.")]
    public class GlobalReplyTemplateController : BaseConfigApiController
    {
        /// <summary>
        /// Reads and writes template records directly in the index. It is used for existence
        /// checks, full and partial reads, insert, update, single-field removal, queue removal and
        /// delete.
        /// </summary>
        private readonly IReplyTemplateIndexController mReplyTemplateIndexController;
        /// <summary>
        /// Used only to encode the free-text part of a $search value before it is placed into a
        /// search clause.
        /// </summary>
        private readonly ISearchService mSearchService;
        /// <summary>
        /// Runs the tag aggregations used by the tags and folder actions, through
        /// RunAggregationSearchAsync.
        /// </summary>
        private readonly ISearch mSearch;
        private readonly IReplyTemplateService mReplyTemplateService;
        /// <summary>
        /// Fixed when the constructor runs. When true, site keys decide which templates a caller
        /// may list, create, change or delete.
        /// </summary>
        private readonly bool mIsMultiTenant;

        public GlobalReplyTemplateController(IConfiguration configuration,
            ISecurity security,
            IObservableEntityCache entityCache,
            IReplyTemplateIndexController replyTemplateIndexController,
            ISearchService searchService,
            ISearch search,
            IReplyTemplateService replyTemplateService) : base(configuration, security, entityCache)
        {
            mReplyTemplateIndexController = replyTemplateIndexController;
            mSearchService = searchService;
            mSearch = search;
            mReplyTemplateService = replyTemplateService;
            
            // A failed Enterprise lookup is logged and rethrown, so the controller is never built
            // with an unknown tenancy mode.
            try
            {
                // Copies the Enterprise's UseSiteBasedSecurity setting into the multi-tenant flag.
                mIsMultiTenant = EntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                throw;
            }
        }

        /// <summary>
        /// Gets a list of the Global Reply Templates.
        /// </summary>
        /// <remarks>
        /// #### odata
        /// Allowed query string parts are `$filter`, `$expand`, `$orderby`, `$top`, `$skip`, `$count` and `$search`.
        /// 
        /// #### Filter
        /// This call supports the following filterable properties: `id`, `siteKey`, `name`, `media`, `tags`.
        /// All filterable properties support inequality and between filtering operators. The tag property also supports the contains operator.
        /// Filter statements should take the form: ([filterable property] [operator][value]) and ([filterable property] [operator][value]). Seperate multiple filters with a space.
        /// Strings should be wrapped with two single quotations - '.
        /// 
        /// #### expand
        /// Reply template has no properties to expand.
        /// 
        /// #### orderBy
        /// Results can be ordered by: `name`.
        /// 
        /// #### Search
        /// All string properties are case insensitively searchable. 
        /// </remarks>
        /// <param name="offset"> The offset used for calculations (prevents timezone conversion issues)</param>
        /// <param name="siteId">Return Reply Templates that are associated with the specified site.</param>
        /// <response code="200">Successful</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <returns>A list of global reply templates</returns>
        [EnableQueryEx(AllowedODataQueryOptions = AllowedODataQueryOptions.Filter | AllowedODataQueryOptions.Expand | AllowedODataQueryOptions.OrderBy | AllowedODataQueryOptions.Top | AllowedODataQueryOptions.Skip |
                                                  AllowedODataQueryOptions.Count | AllowedODataQueryOptions.Search)]
        [Route("", Name = "GetGlobalReplyTemplates")]
        [ResponseType(typeof(ResourceCollection<GlobalReplyTemplateModel>))]
        public async Task<IHttpActionResult> GetGlobalReplyTemplates([FromUri] int offset = int.MinValue, [FromUri] Guid? siteId = null)
        {
            try
            {
                // Stays null for the system caller, which leaves the service call without queue
                // restrictions.
                List<KeyValuePair<string, string>> orConditions = null;

                var odataOptions = GetODataQueryOptions<GlobalReplyTemplateModel>(Request);

                // Leading semicolons are trimmed from the $search value before it is encoded.
                // Without a $search option the clause starts as an empty string.
                var searchClause = odataOptions.SearchQuery() == null ? String.Empty : mSearchService.EncodeSearchTerm(odataOptions.SearchQuery().SearchClause.TrimStart(';'));

                var me = GetCallingEmployee();
                // The caller counts as "no employee" if there is no employee record, or if the
                // reporting id and both names equal mServiceReportingId and mServiceName. In that
                // case only a system caller may go on; anyone else gets 400.
                if (me == null || (me.Reporting == mServiceReportingId && me.LastName == mServiceName && me.FirstName == mServiceName))
                {
                    if (!Caller.IsSystem)
                    {
                        return BadRequest("No calling employee detected");
                    }
                }
                else
                {
                    // A real employee's queue visibility rules are passed to the service. The
                    // result is null for supervisors allowed to see all queues.
                    orConditions = GetOrConditions(me);
                }

                // No offset means set the offset based upon the local timezone of the server
                var adjustedOffset = offset != Int32.MinValue ? -offset : (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes;
                // adjustedOffset is the negated offset parameter; e.g. offset=-60 gives 60, and
                // the first system zone with a base UTC offset of +01:00 is picked. BaseUtcOffset
                // leaves out daylight saving, so the match uses standard offsets. If no zone
                // matches, the server's local zone is used.
                var localTimeZone = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(t => t.BaseUtcOffset == new TimeSpan(0, adjustedOffset, 0)) ?? TimeZoneInfo.Local;
                // Builds the clause as "DateDetails:lang|zoneId|offset", then ";" and the encoded
                // search if there is one. With offset=-60 the last part is -60 again, because
                // adjustedOffset is negated back. The server culture is used only when there is no
                // employee record at all.
                searchClause = $"DateDetails:{(me == null ? CultureInfo.CurrentCulture.Name : me.Language.GetLanguageCode())}|{localTimeZone.Id}|{-adjustedOffset}{(String.IsNullOrWhiteSpace(searchClause) ? String.Empty : ";" + searchClause)}";

                // Single-tenant mode forces an empty site id, whatever the query says. In
                // multi-tenant mode an employee's own site replaces the siteId parameter, so only
                // non-employee callers rely on it. A missing or empty site then gives 400.
                if (!mIsMultiTenant)
                {
                    siteId = Guid.Empty;
                }
                else
                {
                    if (me != null)
                    {
                        siteId = me.SiteRefId;
                    }

                    if (!siteId.HasValue || siteId == Guid.Empty)
                    {
                        return BadRequest("Site ID must be specified");
                    }
                }

                // The raw $orderby text is passed through unchanged, and the service interprets
                // it. An empty string means no ordering was requested.
                var orderBy = odataOptions.OrderBy != null ? odataOptions.OrderBy.RawValue : string.Empty;

                // Paging values Skip and Top, the ordering, the site and the queue conditions go
                // to the service. The service produces the page of models.
                var result = await mReplyTemplateService.GetGlobalReplyTemplatesAsync(searchClause, siteId.Value, 
                                                             odataOptions.Skip.Value, 
                                                             odataOptions.Top.Value, 
                                                             orderBy, 
                                                             20000, 
                                                             orConditions);

                var searchResults = result;

                // Each returned model gets a self link pointing to the by-id route for its Id.
                var response = ODataMyCollection(odata => searchResults.Select(item =>
                {
                    item.AddLink("self", GetGlobalReplyTemplateModelLocation(item));
                    return item;
                }));

                // The collection's self link is the named route plus the URL-decoded query string,
                // so it repeats the caller's OData options.
                var sb = new StringBuilder();
                sb.Append(UrlRouteManager.GetUrl(Request, "GetGlobalReplyTemplates"));
                if (Request.RequestUri.Query != string.Empty)
                {
                    sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                }

                response.AddLink("self", sb.ToString());

                return Ok(response);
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
        /// Gets a specific global reply template by it's id.
        /// </summary>
        /// <param name="id">Id of the reply template</param>
        /// <response code="200">Successful</response>
        /// <response code="404">Not Found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>A Reply template model</returns>
        [Route("{id}", Name = "GetGlobalReplyTemplateById")]
        [ResponseType(typeof(GlobalReplyTemplateModel))]
        public async Task<IHttpActionResult> GetGlobalReplyTemplateById(string id)
        {
            try
            {
                // Peek and Read are synchronous, so they run on a task. Peek is checked first, so
                // a missing id yields null and then 404 instead of an exception.
                var replyTemplateModel = await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        if (mReplyTemplateIndexController.Peek(id))
                        {
                            return mReplyTemplateIndexController.Read(id);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is logged here and rethrown to the outer handler, which
                        // logs it again and returns 500.
                        Logger.Log(this, e);
                        throw;
                    }
                    return null;
                });

                if (replyTemplateModel != null)
                {
                    var sb = new StringBuilder();
                    // The self link is built from the by-id route with the requested id, plus any
                    // decoded query string.
                    sb.Append(UrlRouteManager.GetUrl(Request, "GetGlobalReplyTemplateById", new
                    {
                        id
                    }));
                    if (Request.RequestUri.Query != string.Empty)
                    {
                        sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                    }

                    // The stored record is converted to the API model before the link is added.
                    var model = replyTemplateModel.ToModel();
                    model.AddLink("self", sb.ToString());

                    return Ok(model);
                }

                // A missing template is logged at Info level only, then reported as 404.
                Logger.Log(this, Level.Info, @"GlobalReplyTemplate {0} not found: it cannot be read", new object[] { id });
                return NotFound();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Gets the aggregations count for the specified property
        /// </summary>
        /// <remarks>
        /// Supported properties: tags
        /// </remarks>
        /// <response code="200">Successful</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>A list of aggregation models</returns>
        [Route("tags", Name = "GetGlobalReplyTemplateTags")]
        [ResponseType(typeof(ResourceCollection<AggregationResultModel>))]
        [EnableQueryEx(AllowedODataQueryOptions = AllowedODataQueryOptions.Filter | AllowedODataQueryOptions.Expand | AllowedODataQueryOptions.OrderBy | AllowedODataQueryOptions.Top | AllowedODataQueryOptions.Skip |
                                                  AllowedODataQueryOptions.Count | AllowedODataQueryOptions.Search)]
        public async Task<IHttpActionResult> GetGlobalReplyTemplateTags()
        {
            try
            {
                var odataOptions = GetODataQueryOptions<AggregationResultModel>(Request);
                
                // The clause is empty when $search is absent or blank. Otherwise it is the Tags
                // property name, a colon and the encoded term; e.g. $search=urgent gives "Tags:"
                // followed by the encoded "urgent".
                var searchClause = odataOptions.SearchQuery() == null || string.IsNullOrWhiteSpace(odataOptions.SearchQuery().SearchClause) ? 
                    string.Empty : 
                    $"{ReplyTemplatePropertyName.Tags}:{mSearchService.EncodeSearchTerm(odataOptions.SearchQuery().SearchClause)}";
                
                // Even this read action requires a supervisor or the system caller. A
                // ValidationException becomes a validation-failed result, and an
                // UnauthorizedAccessException becomes 401.
                CheckIfCallerIsSuperSupervisorOrSupervisorOrSystem();

                // Counts are grouped on the Tags.raw field of the index and limited by the
                // optional search clause.
                var results = await RunAggregationSearchAsync(ReplyTemplatePropertyName.Tags + ".raw", searchClause);
                var searchResults = results;

                // The lambda ignores the OData options, so the aggregation list is returned as
                // computed by SetODataResults.
                var response = ODataMyCollection(odata => searchResults);

                var sb = new StringBuilder();
                sb.Append(UrlRouteManager.GetUrl(Request, "GetGlobalReplyTemplateTags"));
                if (Request.RequestUri.Query != string.Empty)
                {
                    sb.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
                }

                // Self link built the same way as the list action's: the named route plus the
                // decoded query string.
                response.AddLink("self", sb.ToString());

                return Ok(response);
            }
            catch (ODataException e)
            {
                Logger.Log(this, e);
                // Each exception type maps to its own response: OData 400, access 401, validation
                // failure, or otherwise 500.
                return BadRequest(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request,e.Message);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Creates a folder based upon the tags available
        /// </summary>
        /// <param name="media">The reply template has a media attribute</param>
        /// <param name="level">The level of the requested folders</param>
        /// <param name="parentTags">The forward slash seperated tags of the folders parent</param>
        /// <response code="200">Successful</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>A reply template object</returns>
        [Route("folder/{media}/{level}/{parentTags?}", Name = "GetGlobalReplyTemplateFolder")]
        [ApiExplorerSettings(IgnoreApi = true)]
        [ResponseType(typeof(ReplyTemplateFolderModel))]
        public async Task<IHttpActionResult> GetGlobalReplyTemplateFolder(ReplyTemplateMediaType media, int level, string parentTags = "")
        {
            try
            {
                // Placeholder words in the route segment are turned back into characters; e.g.
                // "a!slash!b" becomes a\/b. Slash, backslash and double quote come out
                // backslash-escaped, so they stay escaped inside the quoted tag terms that
                // GetAggregationSearchTermForFolder builds next.
                parentTags = parentTags.Replace("!percent!", "%").Replace("!plus!", "+").Replace("!ampersand!", "&").Replace("!dot!", ".").Replace("!star!", "*").Replace("!slash!", "\\/").Replace("!colon!", ":").Replace("!lessthan!", "<").Replace("!greaterthan!", ">").Replace("!questionmark!", "?").Replace("!backslash!", "\\\\").Replace("!doublequotes!", "\\\"");

                // Tag counts are limited to templates with the requested media, or with no media,
                // and with the given parent tags.
                var results = await RunAggregationSearchAsync(ReplyTemplatePropertyName.Tags + ".raw", GetAggregationSearchTermForFolder(media, parentTags));

                // The service builds the folder model for the given level from these counts, the
                // caller id and the caller's queue conditions. For a caller with no employee
                // record who is not the system caller, GetQueueConditions throws.
                var folderModel = await mReplyTemplateService.GetGlobalReplyTemplateFolderAsync(Caller.Id, media, results, level, parentTags, GetQueueConditions());
                return Ok(folderModel);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log(this, e);
                return new ForbiddenResult(Request, e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Creates a new global reply template.
        /// </summary>
        /// <param name="globalReplyTemplateModel">The model to update the global reply template with</param>
        /// <response code="201">Created</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>A reply template object</returns>
        [Route("", Name = "PostGlobalReplyTemplate")]
        [ResponseType(typeof(GlobalReplyTemplateModel))]
        public async Task<IHttpActionResult> PostGlobalReplyTemplate([FromBody]GlobalReplyTemplateModel globalReplyTemplateModel)
        {
            try
            {
                // A body that could not be bound gives 400 before any access check.
                if (globalReplyTemplateModel == null)
                {
                    return BadRequest("Invalid model format");
                }

                // Throws for callers who are neither supervisors nor the system caller; the catch
                // blocks below map the exception.
                CheckIfCallerIsSuperSupervisorOrSupervisorOrSystem();

                // A client-supplied Id is kept as is. Otherwise a new id comes from
                // TicketHelper.GetUniqueCode(6).
                var templateId = string.IsNullOrEmpty(globalReplyTemplateModel.Id) ? TicketHelper.GetUniqueCode(6) : globalReplyTemplateModel.Id;

                // Dates are taken as UTC from the model's DateTimeOffset values. Template and
                // TemplateText are copied even when blank.
                var replyTemplateRecord = new ReplyTemplateRecord(templateId)
                {
                    DateCreated = globalReplyTemplateModel.CreatedOn.UtcDateTime,
                    DateModified = globalReplyTemplateModel.ModifiedOn.UtcDateTime,
                    Template = globalReplyTemplateModel.Template,
                    TemplateText = globalReplyTemplateModel.TemplateText
                };

                // In multi-tenant mode a non-system caller always writes to their own site,
                // whatever the body says. A system caller must send a non-empty SiteId, or gets
                // 400. In single-tenant mode SiteKey is never set.
                if (mIsMultiTenant)
                {
                    if (!Caller.IsSystem)
                    {
                        replyTemplateRecord.SiteKey = Caller.SiteRefId;
                    }
                    else if (globalReplyTemplateModel.SiteId != Guid.Empty)
                    {
                        replyTemplateRecord.SiteKey = globalReplyTemplateModel.SiteId;
                    }
                    else
                    {
                        return BadRequest("Site ID must be specified in request model");
                    }
                }

                // Optional text fields are set only when not blank, otherwise the record keeps its
                // defaults.
                if (!String.IsNullOrWhiteSpace(globalReplyTemplateModel.CustomerText))
                {
                    replyTemplateRecord.CustomerText = globalReplyTemplateModel.CustomerText;
                }

                if (!String.IsNullOrWhiteSpace(globalReplyTemplateModel.Media))
                {
                    replyTemplateRecord.Media = globalReplyTemplateModel.Media;
                }

                if (!String.IsNullOrWhiteSpace(globalReplyTemplateModel.Tags))
                {
                    replyTemplateRecord.Tags = globalReplyTemplateModel.Tags;
                }

                // Each queue keeps only its id, reporting value and name. A null or empty queue
                // list leaves Queues unset.
                if (globalReplyTemplateModel.Queues != null && globalReplyTemplateModel.Queues.Any())
                {
                    replyTemplateRecord.Queues = globalReplyTemplateModel.Queues.Select(q => new NestedQueueRecord(q.Id, q.Reporting, q.Name)).ToList();
                }

                // After the insert, the response is built from the in-memory record rather than
                // read back from the index.
                await mReplyTemplateIndexController.InsertAsync(replyTemplateRecord);

                var responseTemplate = replyTemplateRecord.ToModel();
                var location = GetGlobalReplyTemplateModelLocation(responseTemplate);
                responseTemplate.AddLink("self", location);
                // Returns 201 with the Location header and the self link both pointing to the
                // by-id route.
                return Created(location, responseTemplate);
            }
            catch (ArgumentException e)
            {
                // ArgumentException gives 400 with its message. This differs from the update
                // action, which returns 400 without a message.
                Logger.Log(this, e);
                return BadRequest(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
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
        /// Modifies a global reply template by it's id
        /// </summary>
        /// <param name="globalReplyTemplateModel">The model to update the reply template with</param>
        /// <param name="id">Id of the reply template</param>
        /// <response code="200">Successful</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Internal Server Error</response>
        /// <returns>A Reply template model</returns>
        [Route("{id}", Name = "PutGlobalReplyTemplateById")]
        [ResponseType(typeof(GlobalReplyTemplateModel))]
        public async Task<IHttpActionResult> PutGlobalReplyTemplateById([FromBody]GlobalReplyTemplateModel globalReplyTemplateModel, string id)
        {
            try
            {
                if (globalReplyTemplateModel == null)
                {
                    return BadRequest("Invalid model format");
                }

                // The role check runs first, then the site check. Both run before anything is
                // written, so a rejected caller changes nothing.
                CheckIfCallerIsSuperSupervisorOrSupervisorOrSystem();

                CheckIfTemplateBelongsToCallerSite(id);

                // The route id always replaces any Id in the body.
                globalReplyTemplateModel.Id = id;

                // Blank strings become null and markup is removed from TemplateText, Media and
                // Tags; see GetReplyTemplateRecord.
                var replyTemplateRecord = GetReplyTemplateRecord(globalReplyTemplateModel);

                // After the update, fields that ended up null are removed by separate calls.
                // Sending an empty Media or Tags, or no queues, therefore clears them from the
                // stored record.
                await mReplyTemplateIndexController.UpdateAsync(replyTemplateRecord);

                if (replyTemplateRecord.Media == null)
                {
                    mReplyTemplateIndexController.Remove(globalReplyTemplateModel.Id,
                        new[] { ReplyTemplatePropertyName.Media });
                }

                if (replyTemplateRecord.Tags == null)
                {
                    mReplyTemplateIndexController.Remove(globalReplyTemplateModel.Id,
                        new[] { ReplyTemplatePropertyName.Tags });
                }

                if (replyTemplateRecord.Queues == null)
                {
                    mReplyTemplateIndexController.RemoveQueues(globalReplyTemplateModel.Id);
                }

                // The response is read back from the index, so it shows what was stored, not what
                // was sent.
                var updatedModel = GetUpdatedGlobalReplyTemplateModelFromElasticsearch(id);

                updatedModel.AddLink("self", GetGlobalReplyTemplateModelLocation(updatedModel));
                return Ok(updatedModel);
            }
            catch (TimeoutException e)
            {
                // TimeoutException gives a request-timeout result with its message.
                // ArgumentException gives 400 without one.
                Logger.Log(this, e);
                return this.RequestTimeout(e.Message);
            }
            catch (ArgumentException e)
            {
                Logger.Log(this, e);
                return BadRequest();
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (MissingRecordException e)
            {
                // MissingRecordException gives 404.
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
        /// Deletes a reply template by it's id
        /// </summary>
        /// <param name="id">Id of the reply template</param>
        /// <response code="200">OK</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not Found</response>
        /// <response code="500">Internal Server Error</response>
        [Route("{id}", Name = "DeleteGlobalReplyTemplateById")]
        public async Task<IHttpActionResult> DeleteGlobalReplyTemplateById(string id)
        {
            try
            {
                // Same two checks, in the same order, as the update action. The site check reads
                // only the template's SiteKey.
                CheckIfCallerIsSuperSupervisorOrSupervisorOrSystem();

                CheckIfTemplateBelongsToCallerSite(id);

                // The synchronous Delete runs on the thread pool so the request can be awaited.
                await Task.Run(() => mReplyTemplateIndexController.Delete(id));
                return Ok();
            }
            catch (UnauthorizedAccessException e)
            {
                Logger.Log(this, e);
                return Unauthorized();
            }
            catch (ValidationException e)
            {
                Logger.Log(this, e);
                return new ValidationFailedResult(Request, e.Message);
            }
            catch (MissingRecordException e)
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
        /// Runs the search once with the expand-enabled options and embeds the results under
        /// "items". The other options and the settings are not used. The self link is the request
        /// path without the query string. Count is the number of items of type T in this result,
        /// not a total across pages.
        /// </summary>
        protected override ResourceCollection SetODataResults<T>(Func<ODataQueryOptions, IEnumerable<T>> search, ODataQueryOptions optionsWithExpand, ODataQueryOptions optionsWithoutExpand, ODataQuerySettings settings, System.Net.Http.HttpRequestMessage odataRequestWithExpand, ODataQueryOptions optionsWithDummy)
        {
            var response = new ResourceCollection();
            var searchResults = search(optionsWithExpand);

            response.AddEmbeddedResource("items", searchResults);
            response.AddLink("self", odataRequestWithExpand.RequestUri.AbsolutePath);

            var searchCollection = searchResults.OfType<T>();
            response.Count = searchCollection.Count();
            return response;
        }

        /// <summary>
        /// Uses the same "no employee" test as the list action; such a caller must be the system
        /// caller, or a ValidationException is thrown. Any other caller must be found in the
        /// employee cache by Caller.Id with a supervisor license other than None. If not, an
        /// UnauthorizedAccessException is thrown.
        /// </summary>
        private void CheckIfCallerIsSuperSupervisorOrSupervisorOrSystem()
        {
            var me = GetCallingEmployee();
            if (me == null || (me.Reporting == mServiceReportingId && me.LastName == mServiceName && me.FirstName == mServiceName))
            {
                if (!Caller.IsSystem)
                {
                    throw new ValidationException("No calling employee detected");
                }
            }
            else if (EntityCache.GetDevice<Employee>(item => item.ID.ToString().Equals(Caller.Id) && item.SupervisorLicense != EmployeeSupervisorLicenseType.None) == null)
            {
                throw new UnauthorizedAccessException();
            }
        }

        /// <summary>
        /// Does nothing in single-tenant mode or for the system caller. A template with an empty
        /// SiteKey passes for any site. A non-empty key that differs from the caller's site throws
        /// UnauthorizedAccessException.
        /// </summary>
        private void CheckIfTemplateBelongsToCallerSite(string id)
        {
            if (!mIsMultiTenant || Caller.IsSystem)
            {
                return;
            }

            var properties = mReplyTemplateIndexController.Read(id, new List<ReplyTemplatePropertyName> { ReplyTemplatePropertyName.SiteKey });
            var siteKey = properties[ReplyTemplatePropertyName.SiteKey];
            if (!String.IsNullOrEmpty(siteKey) && new Guid(siteKey) != Caller.SiteRefId)
            {
                throw new UnauthorizedAccessException();
            }
        }

        /// <summary>
        /// Builds a query string that starts with "#RAW". For Email with parent tags "Sales|EU" the
        /// result is #RAW((!_exists_:media) OR (media:email)) (tags:"Sales" tags:"EU"). For
        /// Unspecified, the media part matches no media, email, chat or sms.
        /// </summary>
        private string GetAggregationSearchTermForFolder(ReplyTemplateMediaType replyTemplateMediaType, string parentTags)
        {
            var searchClause = new StringBuilder();
            searchClause.Append("#RAW");

            // Unspecified lets through templates without media and the three named media. Any
            // other media value lets through that media and templates without media.
            if (replyTemplateMediaType == ReplyTemplateMediaType.Unspecified)
            {
                searchClause.AppendFormat("(!_exists_:{0})", ReplyTemplatePropertyName.Media.ToString().ToLower());
                searchClause.AppendFormat(" OR (media:{0}", ReplyTemplateMediaType.Email.ToString().ToLower());
                searchClause.AppendFormat(" OR media:{0}", ReplyTemplateMediaType.Chat.ToString().ToLower());
                searchClause.AppendFormat(" OR media:{0})", ReplyTemplateMediaType.Sms.ToString().ToLower());
            }
            else
            {
                searchClause.AppendFormat("((!_exists_:{0})", ReplyTemplatePropertyName.Media.ToString().ToLower());
                searchClause.AppendFormat(" OR (media:{0}))", replyTemplateMediaType.ToString().ToLower());
            }

            // Parent tags go inside the quotes unchanged, so any escaping comes only from the
            // replacements in GetGlobalReplyTemplateFolder. A pipe splits them into one quoted tag
            // term per part, all inside one parenthesised group.
            if (!string.IsNullOrEmpty(parentTags))
            {
                if (!parentTags.Contains("|"))
                {
                    searchClause.AppendFormat(" ({0}:\"{1}\")", ReplyTemplatePropertyName.Tags.ToString().ToLower(), parentTags);
                }
                else
                {
                    var parentTagList = parentTags.Split('|').Select(parentTag =>
                        $"{ReplyTemplatePropertyName.Tags.ToString().ToLower()}:\"{parentTag}\"");
                    searchClause.AppendFormat(" ({0})", String.Join(" ", parentTagList));
                }
            }

            return searchClause.ToString();
        }

        /// <summary>
        /// Returns null for the system caller, which means no queue limits. For a caller with no
        /// employee record who is not the system caller, throws BadRequestException. For an
        /// employee, returns GetOrConditions, which is null when they may see all queues.
        /// </summary>
        private List<KeyValuePair<string, string>> GetQueueConditions()
        {
            var me = GetCallingEmployee();
            if (me == null || (me.Reporting == mServiceReportingId && me.LastName == mServiceName && me.FirstName == mServiceName))
            {
                if (!Caller.IsSystem)
                {
                    throw new BadRequestException("No calling employee detected");
                }
            }
            else
            {
                var list = GetOrConditions(me);
                if (list == null)
                {
                    return null;
                }

                return list;
            }

            return null;
        }

        /// <summary>
        /// If building the URL throws, the error is logged and an empty string is returned. A bad
        /// link then never fails the request.
        /// </summary>
        private string GetGlobalReplyTemplateModelLocation(GlobalReplyTemplateModel globalReplyTemplateModel)
        {
            var sb = new StringBuilder();
            try
            {
                sb.Append(UrlRouteManager.GetUrl(Request, "GetGlobalReplyTemplateById", new
                {
                    id = globalReplyTemplateModel.Id
                }));
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// Aggregates on the given field with SearchType.Raw and a 20000 ms default timeout. If the
        /// search task failed, it logs at Info level and rethrows the task's AggregateException
        /// from inside the continuation. A result that is already an IList is used as is; otherwise
        /// it is materialized before each item is mapped to a model.
        /// </summary>
        private Task<IEnumerable<AggregationResultModel>> RunAggregationSearchAsync(string field, string searchTerms = "", int timeoutInMilliseconds = 20000)
        {
            return mSearch.AggregationAsync(field, searchTerms, null, SearchType.Raw, timeoutInMilliseconds).ContinueWith(task =>
            {
                if (task.Exception != null)
                {
                    Logger.Log(this, Level.Info, "An error was encountered when aggregating global reply templates...");
                    throw task.Exception;
                }

                var resultItems = task.Result as IList<jaltaRen.Storage.Common.Models.AggregationResultItem>;
                return (resultItems ?? task.Result.ToList()).Select(c => c.ToModel());
            });
        }
        
        private ReplyTemplateRecord GetReplyTemplateRecord(GlobalReplyTemplateModel globalReplyTemplateModel)
        {
            // This is used by the reply template editor to clear all properties from the resource if string.empty was passed into the update
            var stringReplyTemplate = new Func<string, string>(value => String.IsNullOrWhiteSpace(value) ? null : mHtmlRegex.Replace(value, String.Empty));
            // DateTime.MinValue becomes null. The model's default date therefore leaves the stored
            // date unset instead of writing year 1.
            var dateTimeReplyTemplate = new Func<DateTime, DateTime?>(value => value == DateTime.MinValue ? (DateTime?)null : value);
            // Template keeps its markup and only blank becomes null. The other converter also
            // removes tags with mHtmlRegex; e.g. "<b>Sales</b>" becomes "Sales".
            var stringNotReplyTemplate = new Func<string, string>(value => String.IsNullOrWhiteSpace(value) ? null : value);

            // CustomerText is copied as sent, so unlike the other strings a blank value is not
            // turned into null.
            var replyTemplateRecord = new ReplyTemplateRecord(globalReplyTemplateModel.Id)
            {
                DateCreated = dateTimeReplyTemplate(globalReplyTemplateModel.CreatedOn.UtcDateTime),
                DateModified = dateTimeReplyTemplate(globalReplyTemplateModel.ModifiedOn.UtcDateTime),
                CustomerText = globalReplyTemplateModel.CustomerText,
                Template = stringNotReplyTemplate(globalReplyTemplateModel.Template),
                TemplateText = stringReplyTemplate(globalReplyTemplateModel.TemplateText),
                Media = stringReplyTemplate(globalReplyTemplateModel.Media),
                Tags = stringReplyTemplate(globalReplyTemplateModel.Tags)
            };

            // A null or empty queue list leaves Queues at the record's default. The update action
            // removes stored queues when that value is null.
            if (globalReplyTemplateModel.Queues != null && globalReplyTemplateModel.Queues.Any())
            {
                replyTemplateRecord.Queues = globalReplyTemplateModel.Queues.Select(q => new NestedQueueRecord(q.Id, q.Reporting, q.Name)).ToList();
            }

            return replyTemplateRecord;
        }

        /// <summary>
        /// Builds the model from the stored record: a partial read for the scalar fields, then a
        /// second read for the nested queue fields. Any failure is logged and rethrown for the
        /// caller to map.
        /// </summary>
        private GlobalReplyTemplateModel GetUpdatedGlobalReplyTemplateModelFromElasticsearch(string replyTemplateId)
        {
            var templateModel = new GlobalReplyTemplateModel
            {
                Id = replyTemplateId
            };

            try
            {
                var propertyNames = new List<ReplyTemplatePropertyName>
                {
                    ReplyTemplatePropertyName.DateCreated,
                    ReplyTemplatePropertyName.DateModified,
                    ReplyTemplatePropertyName.SiteKey,
                    ReplyTemplatePropertyName.CustomerText,
                    ReplyTemplatePropertyName.Template,
                    ReplyTemplatePropertyName.TemplateText,
                    ReplyTemplatePropertyName.Media,
                    ReplyTemplatePropertyName.Tags
                };

                var updatedModelProperties = mReplyTemplateIndexController.Read(replyTemplateId, propertyNames);

                // modifiedDate is filled from the parsed creation date, not the modification date,
                // and is then passed to the nested queue read.
                DateTime? modifiedDate = null;
                DateTime replyTemplateCreated;
                // Dates are parsed with the current culture. A value that is empty or cannot be
                // parsed leaves the model's date at its default.
                if (!String.IsNullOrEmpty(updatedModelProperties[ReplyTemplatePropertyName.DateCreated]) && DateTime.TryParse(updatedModelProperties[ReplyTemplatePropertyName.DateCreated], CultureInfo.CurrentCulture, DateTimeStyles.None, out replyTemplateCreated))
                {
                    modifiedDate = replyTemplateCreated;
                    templateModel.CreatedOn = replyTemplateCreated.ToDateTimeOffset();
                }

                DateTime replyTemplateModified;
                if (!String.IsNullOrEmpty(updatedModelProperties[ReplyTemplatePropertyName.DateModified]) && DateTime.TryParse(updatedModelProperties[ReplyTemplatePropertyName.DateModified], CultureInfo.CurrentCulture, DateTimeStyles.None, out replyTemplateModified))
                {
                    templateModel.ModifiedOn = replyTemplateModified.ToDateTimeOffset();
                }

                // A non-empty site key is parsed as a Guid. Without one, SiteId keeps its default.
                if (!String.IsNullOrEmpty(updatedModelProperties[ReplyTemplatePropertyName.SiteKey]))
                {
                    templateModel.SiteId = new Guid(updatedModelProperties[ReplyTemplatePropertyName.SiteKey]);
                }

                // String fields are copied as stored and may be null when the index holds no
                // value.
                templateModel.CustomerText = updatedModelProperties[ReplyTemplatePropertyName.CustomerText];
                templateModel.Template = updatedModelProperties[ReplyTemplatePropertyName.Template];
                templateModel.TemplateText = updatedModelProperties[ReplyTemplatePropertyName.TemplateText];
                templateModel.Media = updatedModelProperties[ReplyTemplatePropertyName.Media];
                templateModel.Tags = updatedModelProperties[ReplyTemplatePropertyName.Tags];

                var queuePropertyNames = new List<NestedQueuePropertyName>
                {
                    NestedQueuePropertyName.Queues_Id,
                    NestedQueuePropertyName.Queues_Reporting,
                    NestedQueuePropertyName.Queues_Name
                };

                // Queues are read as nested records. If there are none, the model's Queues is left
                // unset.
                var updatedModelQueueRecords = mReplyTemplateIndexController.Read(replyTemplateId, queuePropertyNames, modifiedDate).GetNestedQueueRecords();
                if (updatedModelQueueRecords.Any())
                {
                    templateModel.Queues = updatedModelQueueRecords.Select(n => n.ToModel()).ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                throw;
            }

            return templateModel;
        }

        private List<KeyValuePair<string, string>> GetOrConditions(Employee me)
        {
            List<KeyValuePair<string, string>> orConditions = null;
            // Only a supervisor who may see all queues gets null, meaning no limit. Everyone else
            // gets conditions based on their queues.
            if (me.SupervisorLicense == EmployeeSupervisorLicenseType.None || !me.IsMaySeeAllQueuesEnabled)
            {
                // The first pair allows templates that have no queues at all.
                orConditions = new List<KeyValuePair<string, string>>
                                    {
                                        new KeyValuePair<string, string>("_missing_", "queues")
                                    };

                // Only the employee's queues whose media type is email, chat, SMS, open media or
                // voice are kept. Their ids are added as "queues.id" pairs; e.g. queues 12 and 15
                // give three pairs including the "_missing_" one.
                var queuesWithMedia = ConfigurationService.GetQueuesForEmployee(me.ID)
                    .Where(q => q.MediaServerType.ToMediaType() == MediaType.Email ||
                                q.MediaServerType.ToMediaType() == MediaType.Chat ||
                                q.MediaServerType.ToMediaType() == MediaType.Sms ||
                                q.MediaServerType.ToMediaType() == MediaType.OpenMedia ||
                                q.MediaServerType.ToMediaType() == MediaType.Voice)
                    .Select(queue => queue.ID)
                    .ToList();

                if (queuesWithMedia.Any())
                {
                    queuesWithMedia.ForEach(queueId => orConditions.Add(new KeyValuePair<string, string>("queues.id", queueId.ToString())));
                }
            }

            return orConditions;
        }

        /// <summary>
        /// Non-greedy, so each tag is removed on its own; "&lt;p&gt;a&lt;/p&gt;&lt;br&gt;" becomes
        /// "a". Since "." does not match a newline, a tag that spans lines is kept. The instance is
        /// static and compiled, and shared by all requests.
        /// </summary>
        private static readonly Regex mHtmlRegex = new Regex("<.*?>", RegexOptions.Compiled);
    }
}
