/*
 * Exposes a Web API under api/v1/popularity for searching, reading, creating, updating and
 * deleting popularity records held in a search index. The search action takes the OData $search
 * clause and prefixes it with the caller's language, time zone and offset. It runs the clause
 * through ISearch and wraps the hits in a collection with self links. The single-record actions go
 * through the popularity index controller, and updates re-read stored properties to build their
 * response. A multi-tenant flag, read once at construction, decides whether a site ID is required.
 */
using AllowedODataQueryOptions = Elderix.DralelioConfig.Infrastructure.AllowedODataQueryOptions;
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
using Microsoft.AspNet.OData.Routing;
using Microsoft.OData;
using Microsoft.OData.Edm;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using Nest;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Controllers
{
  /// <summary>
  /// This class represents the API methods used for Popularity data
  /// </summary>
  [Authorize]
  [RoutePrefix("api/v1/popularity")]
  [ApiExplorerSettings(IgnoreApi = true)]
  [OpenApiTag("Popularity", Description = "You must use the keyword \"me\" to get data in the context of the calling user.")]
  public class PopularityController: BaseConfigApiController
  {
    /// <summary>
    /// Non-greedy pattern that matches each span from a '&lt;' to the nearest '&gt;'.
    /// GetPopularityRecord uses it to strip markup from text fields, so "&lt;b&gt;Ann&lt;/b&gt;"
    /// becomes "Ann". It is compiled once and shared by every instance.
    /// </summary>
    private static readonly Regex mHtmlRegex = new Regex(@"<.*?>", RegexOptions.Compiled);

    private readonly IPopularityIndexController mPopularityIndexController;
    private readonly ISearchService mSearchService;
    private readonly ISearch        mSearch;
    /// <summary>
    /// True when the Enterprise device uses site-based security. It is set only in the constructor,
    /// and GetPopularity and PostPopularity use it to decide whether a non-empty site ID is
    /// mandatory.
    /// </summary>
    private readonly bool           mIsMultiTenant;

    public PopularityController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache,
      IPopularityIndexController popularityIndexController, ISearchService searchService, ISearch search)
      : base(configuration, security, entityCache)
    {
      mPopularityIndexController = popularityIndexController;
      mSearchService             = searchService;
      mSearch                    = search;

      try
      {
        // Reads the Enterprise entry from the entity cache. Any failure is logged and rethrown, so
        // the controller is never built without a known tenancy mode.
        mIsMultiTenant = EntityCache.GetDevice<Enterprise>(null).UseSiteBasedSecurity;
      }
      catch (Exception ex)
      {
        Logger.Log(this, ex);
        throw;
      }
    }

    /// <summary>
    /// Get Popularity data in a collection
    /// </summary>
    /// <param name="offset">The offset used to determine finding last modified times in the last X days. This ranges from -840 to 840 (or the same range as node TimeZone settings in minutes). Positive values means west of GMT.</param>
    /// <param name="filterByEmployee">Set to true to only show the popular/last used activity for the calling employee.</param>
    /// <param name="siteId">Deprecated: No longer in use since popularity data is account-wide. This parameter will eventually be removed in an upcoming release.</param>
    /// <returns>If successful, returns ResourceCollection</returns>
    /// <response code="200">OK</response>
    /// <response code="400">BadRequest</response>
    /// <response code="500">InternalServerError</response>
    [Route("", Name = "GetPopularity")]
    [ResponseType(typeof(ResourceCollection<PopularityModel>))]
    [EnableQueryEx(AllowedODataQueryOptions = AllowedODataQueryOptions.Filter | AllowedODataQueryOptions.Expand |
                                              AllowedODataQueryOptions.OrderBy | AllowedODataQueryOptions.Top |
                                              AllowedODataQueryOptions.Skip | AllowedODataQueryOptions.Count |
                                              AllowedODataQueryOptions.Search)]
    public async Task<IHttpActionResult> GetPopularity([FromUri] int offset = int.MinValue,
      [FromUri] bool filterByEmployee = false, [FromUri] Guid? siteId = null)
    {
      try
      {
        //// Prepare the Employee filter for the query if operating per employee
        List<KeyValuePair<string, string>> orConditions = null;

        //// Prepare the search clause
        var odataQueryOptions = GetODataQueryOptions<PopularityModel>(Request);
        // SearchQuery yields null when the request has no $search option, and the action refuses
        // to run without one.
        var searchQuery       = odataQueryOptions.SearchQuery();
        if (searchQuery == null)
        {
          return BadRequest("You must specify a search clause in the format of $search='some clause'");
        }

        // Leading semicolons are removed because the clause is later appended after a DateDetails
        // prefix that ends in a semicolon. For example, ";;foo" becomes "foo" before it is
        // encoded.
        var searchClause = searchQuery.SearchClause.TrimStart(';');
        searchClause = mSearchService.EncodeSearchTerm(searchClause);

        var employee = GetCallingEmployee();

        if (filterByEmployee)
        {
          // The caller must exist and must not match the service identity, meaning the same
          // reporting ID and the same first and last name as the base class's service values.
          // Otherwise there is no person to filter results by.
          if (employee == null || (employee.Reporting == mServiceReportingId && employee.LastName == mServiceName && employee.FirstName == mServiceName))
          {
            return BadRequest("No calling employee detected");
          }
        }

        // Compute the client offset in minutes
        var adjustedOffset = offset != int.MinValue ? -offset : (int)(TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes);
        // The offset parameter counts minutes west of GMT, so it is negated into a UTC offset.
        // When it is omitted (int.MinValue), the server's current local UTC offset is used
        // instead. With offset=300, adjustedOffset is -300, and the first system zone whose base
        // offset is -05:00 is chosen. Only BaseUtcOffset is compared, and the local zone is the
        // fallback when no zone matches.
        var clientTimeZone = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(t => t.BaseUtcOffset == new TimeSpan(0, adjustedOffset, 0)) ?? TimeZoneInfo.Local;

        //// Prepend to the searchClause the users LangId as well as their offset (in minutes) so they can be applied correctly appropriately for clients who have a different timezone than the node
        searchClause = $"DateDetails:{(employee == null ? System.Globalization.CultureInfo.CurrentCulture.Name : employee.Language.GetLanguageCode())}|{clientTimeZone.Id}|{-adjustedOffset};{searchClause}";

        if (filterByEmployee)
        {
          // The employee cannot be null here, because the earlier filterByEmployee check already
          // returned on null. The condition restricts hits to records whose employeeid equals the
          // caller's ID.
          orConditions = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("employeeid", employee.ID.ToString()) };
        }

        // The search always starts at offset 0, so with both $skip and $top it fetches every hit
        // up to the end of the requested page. For example, skip 40 with top 20 requests 60 hits.
        // If either option is missing, the default page size is used.
        var top = Settings.Default.DefaultSearchPageSize;
        if (odataQueryOptions.Skip != null && odataQueryOptions.Top != null)
        {
          top = odataQueryOptions.Skip.Value + odataQueryOptions.Top.Value;
        }

        // Run the search
        if (!mIsMultiTenant)
        {
          // In single-tenant mode any supplied siteId is discarded, and every search passes
          // Guid.Empty as its site key.
          siteId = Guid.Empty;
        }
        else
        {
          if (employee != null)
          {
            // In multi-tenant mode the caller's own site overrides the query parameter. The
            // parameter only counts when no calling employee is found, and an empty result is
            // rejected just below.
            siteId = employee.SiteRefId;
          }
          if (!siteId.HasValue || siteId == Guid.Empty)
          {
            return BadRequest("Site ID must be specified");
          }
        }

        // Passes skip 0, the computed top and a 20000 ms timeout. Any fault surfaces here as the
        // exception rethrown by RunSearchAsync.
        var searchResults = await RunSearchAsync(searchClause, siteId.Value, 0, top, 20000, orConditions);

        //// Create and populate the resource collection
        var resourceCollection = ODataMyCollection((odata) => searchResults.Select(item =>
        {
          // Each hit gets a self link to the GetPopularityById route before it is handed to the
          // collection builder.
          item.AddLink("self", GetPopularityModelLocation(item));
          return item;
        }));

        var requestUri = new StringBuilder();
        // The collection's self link rebuilds the request from the GetPopularity route URL plus
        // the URL-decoded original query string.
        requestUri.Append(UrlRouteManager.GetUrl(Request, "GetPopularity", null));
        if (Request.RequestUri.Query != string.Empty)
        {
          requestUri.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
        }
        resourceCollection.AddLink("self", requestUri.ToString());

        //// Return the results
        return this.Ok(resourceCollection);
      }
      catch (ODataException oex)
      {
        // OData errors raised while handling query options become 400 with the message. Every
        // other failure becomes 500.
        Logger.Log(this, oex);
        return BadRequest(oex.Message);
      }
      catch (Exception e)
      {
        Logger.Log(this, e);
        return InternalServerError(e);
      }
    }

    /// <summary>
    /// Get a Popularity by ID
    /// </summary>
    /// <param name="id">The popularity ID</param>
    /// <returns>If successful, returns Popularity</returns>
    /// <response code="200">OK</response>
    /// <response code="404">NotFound</response>
    /// <response code="500">InternalServerError</response>
    [Route("{id}", Name = "GetPopularityById")]
    [ResponseType(typeof(PopularityModel))]
    public async Task<IHttpActionResult> GetPopularityById(string id)
    {
      try
      {
        // Peek and Read are synchronous, so the lookup runs on a pool thread. It returns null when
        // Peek reports the ID absent, which leads to the 404 branch below. Read errors are logged
        // inside the task and rethrown to the outer catch.
        var popularity = await Task<PopularityRecord>.Factory.StartNew(() =>
        {
          try
          {
            if (mPopularityIndexController.Peek(id))
            {
              return mPopularityIndexController.Read(id);
            }
          }
          catch (Exception ex)
          {
            Logger.Log(this, ex);
            throw;
          }
          return null;
        });
        if (popularity != null)
        {
          //// Get the requested URI
          var url        = UrlRouteManager.GetUrl(Request, "GetPopularityById", new { id = id });
          var requestUri = new StringBuilder();
          requestUri.Append(url);
          if (Request.RequestUri.Query != string.Empty)
          {
            requestUri.Append(WebUtility.UrlDecode(Request.RequestUri.Query));
          }
          // Add the self link to this Popularity
          var popularityModel = popularity.ToModel();
          popularityModel.AddLink("self", requestUri.ToString());

          //// Return the results
          return this.Ok(popularityModel);
        }
        else
        {
          Logger.Log(this, Level.Information, "Popularity {0} not found: it cannot be read", id);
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
    /// Create a Popularity
    /// </summary>
    /// <param name="popularityModel">The Popularity</param>
    /// <returns>If successful, returns Popularity</returns>
    /// <response code="201">Created</response>
    /// <response code="400">BadRequest</response>
    /// <response code="422">ValidationFailed</response>
    /// <response code="500">InternalServerError</response>
    [Route("", Name = "PostPopularity")]
    [ResponseType(typeof(PopularityModel))]
    public async Task<IHttpActionResult> PostPopularity([FromBody] PopularityModel popularityModel)
    {
      //// Make sure that the model is not null
      if (popularityModel == null)
      {
        return BadRequest("Invalid model format");
      }
      try
      {
        // A missing or empty ID is replaced by a code from TicketHelper.GetUniqueCode(6), while a
        // supplied ID is kept as it is. Dates are stored as UTC.
        var popularity = new PopularityRecord(string.IsNullOrEmpty(popularityModel.Id)? TicketHelper.GetUniqueCode(6) : popularityModel.Id)
        {
          SiteKey                     = popularityModel.SiteId,
          DateCreated                 = popularityModel.CreatedOn.UtcDateTime,
          DateModified                = popularityModel.ModifiedOn.UtcDateTime,
          EmployeeId                  = popularityModel.EmployeeId,
          EmployeeName                = popularityModel.EmployeeName,
          Liked                       = popularityModel.Liked,
          Reuses                      = popularityModel.Reuses,
        };

        // These values are nullable so we must only set them if they were submitted
        if (!string.IsNullOrEmpty(popularityModel.InteractionId))
        {
          // InteractionId and CaseId are assigned only when non-empty, so empty strings leave the
          // record's defaults.
          popularity.InteractionId = popularityModel.InteractionId;
        }
        if (!string.IsNullOrEmpty(popularityModel.CaseId))
        {
          popularity.CaseId = popularityModel.CaseId;
        }

        // A LikedOn whose date equals the date of DateTimeOffset.MinValue counts as not set, so
        // DateLiked keeps its default. LastReusedOn follows the same rule.
        if (popularityModel.LikedOn.HasValue && popularityModel.LikedOn.Value.Date != DateTimeOffset.MinValue.Date)
        {
          popularity.DateLiked = popularityModel.LikedOn.Value.UtcDateTime;
        }
        if (popularityModel.LastReusedOn.HasValue &&
            popularityModel.LastReusedOn.Value.Date != DateTimeOffset.MinValue.Date)
        {
          popularity.DateLastReused = popularityModel.LastReusedOn.Value.UtcDateTime;
        }

        // This check runs after the record is built but before the insert, so a multi-tenant
        // request with an empty SiteId is rejected without writing anything.
        if (mIsMultiTenant && popularity.SiteKey == Guid.Empty)
        {
          return BadRequest("Site ID must be specified in request model");
        }

        //// Save the Popularity...
        await mPopularityIndexController.InsertAsync(popularity);

        //// Return the saved Popularity...
        var savedPopularityModel  = popularity.ToModel();
        var popularityModelUri = GetPopularityModelLocation(savedPopularityModel);
        savedPopularityModel.AddLink("self", popularityModelUri);

        // Returns 201 with the by-ID location. The body comes from the record that was inserted,
        // not from a read of the index.
        return Created(popularityModelUri, savedPopularityModel);
      }
      catch (ArgumentException e)
      {
        // ArgumentException maps to 400 with its message, ValidationException to 422 through
        // ValidationFailedResult, and anything else to 500.
        Logger.Log(this, e);
        return BadRequest(e.Message);
      }
      catch (ValidationException v)
      {
        Logger.Log(this, v);
        return new ValidationFailedResult(Request, v.Message);
      }
      catch (Exception e)
      {
        Logger.Log(this, e);
        return InternalServerError(e);
      }
    }

    /// <summary>
    /// Update a Popularity
    /// </summary>
    /// <param name="popularityModel">The Popularity data</param>
    /// <param name="id">The Popularity ID</param>
    /// <param name="waitForCaseRefresh">Specifies if the consumer is waiting for the indexes to refresh before returning back.</param>
    /// <returns>If successful, returns Popularity</returns>
    /// <response code="200">OK</response>
    /// <response code="400">BadRequest</response>
    /// <response code="404">NotFound</response>
    /// <response code="422">ValidationFailed</response>
    /// <response code="500">InternalServerError</response>
    [Route("{id}", Name = "PutPopularityById")]
    [ResponseType(typeof(PopularityModel))]
    public async Task<IHttpActionResult> PutPopularityById([FromBody] PopularityModel popularityModel, string id, [FromUri] bool waitForCaseRefresh = false)
    {
      try
      {
        //// Make sure that there is a model
        if (popularityModel == null)
        {
          // The route id is copied onto the model after this check, so any ID in the body is
          // overwritten before conversion.
          return BadRequest("Invalid model format");
        }

        //// Make sure that the ID of the interaction is always set
        popularityModel.Id = id;

        //// Convert the model to an object that can be used
        var popularityRecord = GetPopularityRecord(popularityModel);

        // When waitForCaseRefresh is set, the synchronous Update is called with
        // PopularityPropertyName.CaseId on a pool thread. Otherwise UpdateAsync is awaited. In
        // both cases the response is read back from the index afterwards.
        if (waitForCaseRefresh)
        {
          await Task.Run(() =>
          {
            //// Update the Popularity indexes...
            mPopularityIndexController.Update(popularityRecord, PopularityPropertyName.CaseId);
          });
        }
        else
        {
          // Don't bother waiting for the Refresh event...
          await mPopularityIndexController.UpdateAsync(popularityRecord);
        }

        //// Return the modified Popularity
        var savedPopularityModel = GetUpdatedPopularityModelFromElasticsearch(id);
        // The returned model is rebuilt from stored properties by
        // GetUpdatedPopularityModelFromElasticsearch, so it reflects what the index holds rather
        // than the request body.
        savedPopularityModel.AddLink("self", GetPopularityModelLocation(savedPopularityModel));

        return Ok(savedPopularityModel);
      }
      catch (TimeoutException t)
      {
        // Exceptions map as follows: a timeout to RequestTimeout, an argument error to 400 with no
        // message, unauthorized access to 401, MissingRecordException to 404, and anything else to
        // 500.
        Logger.Log(this, t);
        return this.RequestTimeout(t.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log(this, e);
        return BadRequest();
      }
      catch (UnauthorizedAccessException ua)
      {
        Logger.Log(this, ua);
        return Unauthorized();
      }
      catch (MissingRecordException m)
      {
        Logger.Log(this, m);
        return NotFound();
      }
      catch (Exception e)
      {
        Logger.Log(this, e);
        return InternalServerError(e);
      }
    }

    /// <summary>
    /// Delete a Popularity by ID
    /// </summary>
    /// <param name="id">The Popularity ID</param>
    /// <returns>If successful, returns a status code of success.</returns>
    /// <response code="200">OK</response>
    /// <response code="404">NotFound</response>
    /// <response code="500">InternalServerError</response>
    [Route("{id}", Name = "DeletePopularityById")]
    public async Task<IHttpActionResult> DeletePopularityById(string id)
    {
      try
      {
        // The synchronous Delete runs on a pool thread with delayedCommit true. It returns 200
        // without confirming that a record existed, unless Delete itself throws
        // MissingRecordException.
        await Task.Run(() =>
        {

          //// Attempt to delete the Popularity by id in the indexes...
          mPopularityIndexController.Delete(id, delayedCommit: true);
        });

        return Ok();
      }
      catch (UnauthorizedAccessException ua)
      {
        Logger.Log(this, ua);
        return Unauthorized();
      }
      catch (MissingRecordException m)
      {
        Logger.Log(this, m);
        return NotFound();
      }
      catch (Exception e)
      {
        Logger.Log(this, e);
        return InternalServerError(e);
      }
    }


    /// <summary>
    /// Delete a Popularity by ID then Wait for Refresh
    /// </summary>
    /// <param name="id">The Popularity ID</param>
    /// <returns>If successful, returns a status code of success.</returns>
    /// <response code="200">OK</response>
    /// <response code="404">NotFound</response>
    /// <response code="500">InternalServerError</response>
    [Route("{id}/waitforrefresh", Name = "DeletePopularityByIdThenWaitForRefresh")]
    public async Task<IHttpActionResult> DeletePopularityByIdThenWaitForRefresh(string id)
    {
      try
      {
        // Identical to DeletePopularityById except that delayedCommit is false, which matches the
        // waitforrefresh route name.
        await Task.Run(() =>
        {
          //// Attempt to delete the Popularity by id in the indexes...
          mPopularityIndexController.Delete(id, delayedCommit: false);
        });

        return Ok();
      }
      catch (UnauthorizedAccessException ua)
      {
        Logger.Log(this, ua);
        return Unauthorized();
      }
      catch (MissingRecordException m)
      {
        Logger.Log(this, m);
        return NotFound();
      }
      catch (Exception e)
      {
        Logger.Log(this, e);
        return InternalServerError(e);
      }
    }

    private Task<IEnumerable<PopularityModel>> RunSearchAsync(string searchClause, Guid siteKey, int skip, int top,
      int timeoutInMilliseconds, List<KeyValuePair<string, string>> orConditions = null)
    {
      // No sort list is passed. The continuation runs whether or not the search faulted; a fault
      // is logged and its AggregateException rethrown, so the awaiting action's general catch
      // returns 500.
      return mSearch.SearchPopularityDetailsQueryAsync(searchClause, siteKey, skip, top, timeoutInMilliseconds, (IList<ISort>)null, orConditions).ContinueWith(task =>
      {
        if (task.Exception != null)
        {
          Logger.Log(this, Level.Information, "An error was encountered when searching for popularity in the system...");
          throw task.Exception;
        }

        // The result is reused when it is already a list and materialized otherwise. Entries whose
        // EmployeeName equals MoreItemsString are dropped, and each remaining entry is converted
        // with ToModel. The query is deferred, so filtering happens when the caller enumerates it.
        return from r in (task.Result as IList<PopularitySearchResultItem> ?? task.Result.ToList())
               where r.EmployeeName != PopularitySearchResultItem.MoreItemsString
               select r.ToModel();
      });
    }

    private string GetPopularityModelLocation(PopularityModel popularityModel)
    {
      var requestUri = new StringBuilder();
      try
      {
        // If route generation throws, the error is logged and an empty string is returned. Callers
        // then get an empty self link or Location instead of a failure.
        requestUri.Append(UrlRouteManager.GetUrl(Request, "GetPopularityById", new { id = popularityModel.Id }));
      }
      catch (Exception ex)
      {
        Logger.Log(this, ex);
      }
      return requestUri.ToString();
    }

    private PopularityRecord GetPopularityRecord(PopularityModel popularityModel)
    {
      Func<string, string> stripHtml = (value) =>
      {
        // Null, empty or whitespace-only values become null, and other values lose their tags, so
        // "<i>C1</i>" becomes "C1".
        return !string.IsNullOrWhiteSpace(value) ? mHtmlRegex.Replace(value, string.Empty) : null;
      };

      // DateTime.MinValue, which the UtcDateTime of a default DateTimeOffset yields, maps to null,
      // so an unset date is not written as a real one.
      Func<DateTime, DateTime?> convertToNullable = (value) => value == DateTime.MinValue ? null : (DateTime?)value;

      // Text fields go through stripHtml, so an empty InteractionId or CaseId arrives as null
      // rather than as an empty string.
      var record = new PopularityRecord(popularityModel.Id)
      {
        DateCreated                 = convertToNullable(popularityModel.CreatedOn.UtcDateTime),
        DateModified                = convertToNullable(popularityModel.ModifiedOn.UtcDateTime),
        EmployeeId                  = popularityModel.EmployeeId,
        EmployeeName                = stripHtml(popularityModel.EmployeeName),
        InteractionId               = stripHtml(popularityModel.InteractionId),
        CaseId                      = stripHtml(popularityModel.CaseId),
        Liked                       = popularityModel.Liked,
        Reuses                      = popularityModel.Reuses,
      };

      if (popularityModel.LikedOn.HasValue && popularityModel.LikedOn.Value.Date != DateTimeOffset.MinValue.Date)
      {
        record.DateLiked = popularityModel.LikedOn.Value.UtcDateTime;
      }
      if (popularityModel.LastReusedOn.HasValue &&
          popularityModel.LastReusedOn.Value.Date != DateTimeOffset.MinValue.Date)
      {
        record.DateLastReused = popularityModel.LastReusedOn.Value.UtcDateTime;
      }

      return record;
    }

    private PopularityModel GetUpdatedPopularityModelFromElasticsearch(string popularityId)
    {
      var updatedPopularityModel = new PopularityModel
      {
        Id = popularityId
      };
      try
      {
        var propertiesToRetrieve = new List<PopularityPropertyName>
        {
          PopularityPropertyName.DateCreated,
          PopularityPropertyName.DateModified,
          PopularityPropertyName.SiteKey,
          PopularityPropertyName.EmployeeId,
          PopularityPropertyName.EmployeeName,
          PopularityPropertyName.InteractionId,
          PopularityPropertyName.CaseId,
          PopularityPropertyName.Liked,
          PopularityPropertyName.DateLiked,
          PopularityPropertyName.Reuses,
          PopularityPropertyName.DateLastReused
        };
        // Read returns the listed properties as strings keyed by property name, and each is parsed
        // separately below.
        var updatedPopularityProperties = mPopularityIndexController.Read(popularityId, propertiesToRetrieve);

        DateTime createdOn;
        // Dates are parsed with the current culture. An empty or unparsable value leaves the
        // model's default in place.
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.DateCreated]) &&
            DateTime.TryParse(updatedPopularityProperties[PopularityPropertyName.DateCreated], CultureInfo.CurrentCulture,
              DateTimeStyles.None,
              out createdOn))
        {
          updatedPopularityModel.CreatedOn = createdOn.ToDateTimeOffset();
        }
        DateTime modifiedOn;
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.DateModified]) &&
            DateTime.TryParse(updatedPopularityProperties[PopularityPropertyName.DateModified], CultureInfo.CurrentCulture,
              DateTimeStyles.None,
              out modifiedOn))
        {
          updatedPopularityModel.ModifiedOn = modifiedOn.ToDateTimeOffset();
        }
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.SiteKey]))
        {
          updatedPopularityModel.SiteId = new Guid(updatedPopularityProperties[PopularityPropertyName.SiteKey]);
        }
        // Unlike SiteKey, EmployeeId is parsed unconditionally with the Guid constructor. An
        // empty, null or malformed value throws, and the catch below logs the exception and
        // rethrows it to PutPopularityById.
        updatedPopularityModel.EmployeeId = new Guid(updatedPopularityProperties[PopularityPropertyName.EmployeeId]);
        updatedPopularityModel.EmployeeName = updatedPopularityProperties[PopularityPropertyName.EmployeeName];
        updatedPopularityModel.InteractionId = updatedPopularityProperties[PopularityPropertyName.InteractionId];
        updatedPopularityModel.CaseId = updatedPopularityProperties[PopularityPropertyName.CaseId];

        bool liked;
        // Liked and Reuses are assigned only when the stored text is present and parses. Otherwise
        // the model keeps its defaults.
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.Liked]) && bool.TryParse(updatedPopularityProperties[PopularityPropertyName.Liked], out liked))
        {
          updatedPopularityModel.Liked = liked;
        }
        DateTime likedOn;
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.DateLiked]) &&
            DateTime.TryParse(updatedPopularityProperties[PopularityPropertyName.DateLiked], CultureInfo.CurrentCulture,
              DateTimeStyles.None,
              out likedOn))
        {
          updatedPopularityModel.LikedOn = likedOn.ToDateTimeOffset();
        }
        int reuses;
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.Reuses]) && int.TryParse(updatedPopularityProperties[PopularityPropertyName.Reuses], out reuses))
        {
          updatedPopularityModel.Reuses = reuses;
        }
        DateTime lastReusedOn;
        if (!string.IsNullOrEmpty(updatedPopularityProperties[PopularityPropertyName.DateLastReused]) &&
            DateTime.TryParse(updatedPopularityProperties[PopularityPropertyName.DateLastReused], CultureInfo.CurrentCulture,
              DateTimeStyles.None,
              out lastReusedOn))
        {
          updatedPopularityModel.LastReusedOn = lastReusedOn.ToDateTimeOffset();
        }
      }
      catch (Exception e)
      {
        Logger.Log(this, e);
        // Rethrown after logging so that PutPopularityById maps the exception type to an HTTP
        // status.
        throw;
      }
      return updatedPopularityModel;
    }
  }
}
