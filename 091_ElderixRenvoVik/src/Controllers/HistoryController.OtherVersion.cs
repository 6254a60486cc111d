/*
 * Serves three authorized Web API routes under api/v1/history that read conversation data through
 * the search service: a page of history, a history count, and scored suggestions. Each route reads
 * the OData $search clause, strips leading semicolons and encodes it, then resolves the calling
 * employee. It narrows the query for that employee by appending failed-route exclusions and by
 * building key/value or-conditions in GetOrConditions. Callers with no usable employee record get
 * through only when Caller.IsSystem is set, and they search by site id instead. Voice history
 * entries have their To addresses rewritten with the phone-number helpers before the results are
 * wrapped with ODataMyCollection.
 */
using AllowedODataQueryOptions = Elderix.DralelioConfig.Infrastructure.AllowedODataQueryOptions;
using FastMember;
using Microsoft.OData;
using Microsoft.OData.UriParser;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.CallRecording;
using jaltaRen.CallRecording.MIR;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Formatter.Deserialization;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;

namespace Elderix.RenvoVik.Controllers
{
	/// <summary>
	/// History routes
	/// </summary>
	[Authorize]
	[RoutePrefix("api/v1/history")]
	[OpenApiTag("History", Description = "Experimental")]
	public class HistoryController : BaseConfigApiController
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="configuration"></param>
		/// <param name="security"></param>
		/// <param name="entityCache"></param>
		/// <param name="searchService"></param>
		public HistoryController(IConfiguration configuration, ISecurity security, IObservableEntityCache entityCache, ISearchService searchService) 
			: base(configuration, security, entityCache)
		{
			// Kept so GetOrConditions can look up the employee's queues and agents; searchService
			// does every encoding, search, count and score call in this controller.
			mConfiguration = configuration;
			mSearchService = searchService;
		}

		/// <summary>
		/// Gets the conversation history.
		/// </summary>
		/// <param name="offset">The offset is the timezone minutes.</param>
		/// <param name="global"></param>
		/// <param name="siteId"></param>
		/// <returns>ResourceCollection<ConversationModel></returns>
		[Route("", Name = "GetHistory")]
		[ResponseType(typeof(ResourceCollection<ConversationModel>))]
		[EnableQueryEx(AllowedODataQueryOptions = AllowedODataQueryOptions.Filter
													| AllowedODataQueryOptions.Expand 
													| AllowedODataQueryOptions.OrderBy 
													| AllowedODataQueryOptions.Top 
													| AllowedODataQueryOptions.Skip 
													| AllowedODataQueryOptions.Count 
													| AllowedODataQueryOptions.Search)]
		public IHttpActionResult GetHistory([FromUri]int offset=int.MinValue, [FromUri]bool global=false, [FromUri]Guid? siteId = null)
		{
			try
			{
				// Stays null for system callers, so their search carries no or-constraint from
				// this controller.
				List<KeyValuePair<string, string>>? orConditions = null;
				
				var odataOriginal = GetODataQueryOptions<ConversationModel>(Request);

				var searchQueryOption = odataOriginal.SearchQuery();

				// A missing $search option is rejected with 400; an empty clause is still accepted
				// here, unlike in GetSuggestions.
				if (searchQueryOption == null)
				{
					return BadRequest("You must specify a search clause in the format of $search='some clause'");
				}
				// Leading semicolons are stripped, so ';;status:open' becomes 'status:open';
				// encoding happens before the access filters below are appended, so those filters
				// are passed unencoded.
				var searchClause = searchQueryOption.SearchClause.TrimStart(';');
				searchClause = mSearchService.EncodeSearchTerm(searchClause);

				// GetHistory no longer supports ModelService since that is GLOBAL.CONVERSATION_V1 which ignores access rights and is incredibly slow.
				var me = GetCallingEmployee();

				// The caller counts as having no employee when none is found, or when its
				// Reporting and both name fields match mServiceReportingId and mServiceName; such
				// callers pass only when Caller.IsSystem is true.
				if (me is null || me.Reporting==mServiceReportingId && me.LastName == mServiceName && me.FirstName == mServiceName)
				{
					if (!Caller.IsSystem)
					{
						return BadRequest("No calling employee detected");
					}
				}
				else
				{
					// The same test as GetOrConditions' restricted branch: without a supervisor
					// license or without may-see-all-queues, conversations whose failed route
					// reason is OnHold or Screening are excluded.
					if (me.SupervisorLicense == EmployeeSupervisorLicenseType.None || !me.IsMaySeeAllQueuesEnabled)
					{
						// The separator is added only when a clause exists: 'status:open' becomes
						// 'status:open;failedroutereason:NOT OnHold;failedroutereason:NOT
						// Screening', and an empty clause gets the two exclusions alone.
						searchClause += (!string.IsNullOrEmpty(searchClause) ? ";" : string.Empty) + "failedroutereason:NOT " + (FailedRouteReason.OnHold).ToString();
						searchClause += ";failedroutereason:NOT " + (FailedRouteReason.Screening).ToString();
					}
					orConditions = GetOrConditions(global, me);
				}

				// int.MinValue marks a missing offset; the server's own UTC offset is then
				// negated, so a server at UTC+02:00 gives -120 minutes and tz becomes -02:00.
				var timezoneOffset = offset != int.MinValue ? offset : (int)-TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes;
				var tz = new TimeSpan(0, timezoneOffset, 0);
				var orderBy = odataOriginal.OrderBy?.RawValue ?? String.Empty;
				var skip = 0;
				// Page size defaults to the DefaultSearchPageSize setting and skip to 0; $skip and
				// $top from the request replace them when present.
				var take = Settings.Default.DefaultSearchPageSize;

				if (odataOriginal.Skip is not null) skip = odataOriginal.Skip.Value;
				if (odataOriginal.Top is not null) take = odataOriginal.Top.Value;

				// Any resolved employee, including a system caller whose record matched the
				// service markers, searches with its own language code; a null employee searches
				// by siteId with the current culture name.
				var conversations = me is not null
					? mSearchService.IssueSearch(me, searchClause, me.Language.GetLanguageCode(), tz, skip, take, orderBy, orConditions)
					: mSearchService.IssueSearch(siteId, searchClause, CultureInfo.CurrentCulture.Name, tz, skip, take, orderBy, orConditions);

				var mediaServerId = GetAgentMediaServerRefID();
				var mediaServer = EntityCache.GetDevice<MediaServerBase>(mediaServerId);

				// Without the media server found in the entity cache, a warning is logged and
				// addresses are returned as stored.
				if (mediaServer is null)
				{
					Logger.Log(this, Level.Warning, "GetHistory() - Cannot get the mediaServer, so phone numbers will be shown as they are.");
				}
				else
				{
					conversations.Where(conversation => conversation.MediaType == MediaType.Voice).ToList().ForEach(conversation => {
						// Only voice conversations are rewritten; each ToAddress is split on ';'
						// into parties, with empty entries dropped.
						var parties = conversation.ToAddress.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

						var toAddress = String.Empty;

						foreach (var party in parties)
						{
							// Splitting on '<' and '>' turns 'Desk<1234>' into two pieces and a
							// bare '1234' into one; a party giving zero or more than two pieces
							// adds nothing to the rebuilt address.
							var strings = party.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);

							// If is formatted as "name"<phone-number>
							if (strings.Length == 2)
							{
								toAddress += $"{strings[0]} <{RemoveODD(FormatPhoneNumberForOutboundCall(strings[1], false), mediaServer)}>;";
							}

							// If is formatted as phone-number
							else if (strings.Length == 1 && !string.IsNullOrEmpty(strings[0]))
							{
								// If is formatted as an agent name (which not start with "+")
								if (!conversation.Contacts.Any(contact => !string.IsNullOrEmpty(contact.Name) && contact.Name.Equals(strings[0], StringComparison.InvariantCultureIgnoreCase)))
								{
									// Reached when no contact's non-empty Name equals the piece,
									// ignoring case; a piece that does match a contact name is
									// kept verbatim instead.
									toAddress += $"{RemoveODD(FormatPhoneNumberForOutboundCall(strings[0], false), mediaServer)};";
								}
								else
								{
									toAddress += $"{strings[0]};";
								}
							}
						}

						// If no party survived, ToAddress keeps its original value; otherwise the
						// trailing separator is trimmed, so 'Desk <n1>;n2;' ends as 'Desk
						// <n1>;n2'.
						if (!string.IsNullOrEmpty(toAddress))
						{
							conversation.ToAddress = toAddress.Trim(';');
						}
					});
				}

				// The lambda ignores its options argument and returns the results already fetched
				// with the computed skip, take and order.
				var result = ODataMyCollection<ConversationModel>(odata => conversations);

				return Ok(result);
			}
			catch (ODataException oex)
			{
				// ODataException and BadRequestException become 400 with their message; any other
				// exception is logged and returned as 500.
				Logger.Log(this, oex);
				return BadRequest(oex.Message);
			}
			catch (BadRequestException bex)
			{
				Logger.Log(this, bex);
				return BadRequest(bex.Message);
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return InternalServerError(ex);
			}
		}

		/// <summary>
		/// Gets the history item count.
		/// </summary>
		/// <param name="global"></param>
		/// <param name="siteId"></param>
		/// <returns>long</returns>
		[Route("count", Name = "GetHistoryCount")]
		[ResponseType(typeof(long))]
		public IHttpActionResult GetHistoryCount([FromUri]bool global=false, [FromUri]Guid? siteId = null)
		{
			try
			{
				List<KeyValuePair<string, string>>? orConditions = null;

				var searchQuery = GetODataQueryOptions<ConversationModel>(Request).SearchQuery();

				if (searchQuery == null)
				{
					return BadRequest("You must specify a search clause in the format of $search='some clause'");
				}
				// Same trimming and encoding as GetHistory; the count uses no paging, ordering or
				// time zone, only the clause and or-conditions.
				var searchClause = searchQuery.SearchClause.TrimStart(';');
				searchClause = mSearchService.EncodeSearchTerm(searchClause);

				// GetHistoryCount no longer supports ModelService since that is GLOBAL.CONVERSATION_V1 which ignores access rights and it wasn't including all the filters anyway

				var me = GetCallingEmployee();

				// Same caller test as GetHistory: a missing or service-marked employee is allowed
				// only for system callers.
				if (me is null || me.Reporting==mServiceReportingId && me.LastName == mServiceName && me.FirstName == mServiceName)
				{
					if (!Caller.IsSystem)
					{
						return BadRequest("No calling employee detected");
					}
				}
				else
				{
					if (me.SupervisorLicense == EmployeeSupervisorLicenseType.None || !me.IsMaySeeAllQueuesEnabled)
					{
						// Appended exactly as in GetHistory, keeping the count under the same
						// filter as the history list.
						searchClause += (!string.IsNullOrEmpty(searchClause) ? ";" : string.Empty) + "failedroutereason:NOT " + (FailedRouteReason.OnHold).ToString();
						searchClause += ";failedroutereason:NOT " + (FailedRouteReason.Screening).ToString();
					}
					orConditions = GetOrConditions(global, me);
				}

				// The employee overload is used whenever an employee was resolved, otherwise the
				// siteId overload.
				var count = me is not null
					? mSearchService.IssueCount(me, searchClause, orConditions)
					: mSearchService.IssueCount(siteId, searchClause, orConditions);

				return Ok(count);
			}
			catch (ODataException oex)
			{
				Logger.Log(this, oex);
				return BadRequest(oex.Message);
			}
			catch (BadRequestException bex)
			{
				Logger.Log(this, bex);
				return BadRequest(bex.Message);
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return InternalServerError(ex);
			}
		}

		/// <summary>
		/// Get score records for suggested cases to handle
		/// </summary>
		/// <param name="offset">The offset is the timezone minutes.</param>
		/// <param name="siteId"></param>
		/// <param name="caseIdToExclude"></param>
		/// <returns></returns>
		[Route("suggestions", Name = "GetSuggestions")]
		[ApiExplorerSettings(IgnoreApi = true)]
		[ResponseType(typeof(ResourceCollection<ScoreModel>))]
		public IHttpActionResult GetSuggestions([FromUri] int offset = int.MinValue, [FromUri] Guid? siteId = null, [FromUri]string caseIdToExclude = "")
		{
			try
			{
				List<KeyValuePair<string, string>>? orConditions = null;

				var odataOriginal = GetODataQueryOptions<ConversationModel>(Request);

				var searchQuery = odataOriginal.SearchQuery();

				if (searchQuery == null)
				{
					return BadRequest("You must specify a search clause in the format of $search='some clause'");
				}
				var searchClause = searchQuery.SearchClause.TrimStart(';');
				searchClause = mSearchService.EncodeSearchTerm(searchClause);

				// Unlike the history routes, a clause that is empty after trimming and encoding is
				// rejected here.
				if (string.IsNullOrEmpty(searchClause))
				{
					return BadRequest("You must specify a valid search clause in the format of $search='some clause'");
				}

				var me = GetCallingEmployee();

				if (me is null || me.Reporting==mServiceReportingId && me.LastName == mServiceName && me.FirstName == mServiceName)
				{
					if (!Caller.IsSystem)
					{
						return BadRequest("No calling employee detected");
					}
				}
				else
				{
					// Suggestions always ask for the global conditions with forSuggestions set,
					// and get none of the failed-route exclusions the history routes append.
					orConditions = GetOrConditions(true, me, true);
				}

				var skip = 0;
				var take = Settings.Default.DefaultSearchPageSize;

				if (odataOriginal.Skip != null) skip = odataOriginal.Skip.Value;
				if (odataOriginal.Top != null) take = odataOriginal.Top.Value;

				// A null employee uses the siteId overload, which is given no or-conditions.
				var scoreModels =  me is not null
					? mSearchService.IssueScoreSearch(me, searchClause, caseIdToExclude, skip, take, orConditions)
					: mSearchService.IssueScoreSearch(siteId, searchClause, caseIdToExclude, skip, take);

				var result = ODataMyCollection<ScoreModel>(odata => scoreModels);

				return Ok(result);
			}
			catch (ODataException oex)
			{
				Logger.Log(this, oex);
				return BadRequest(oex.Message);
			}
			catch (BadRequestException bex)
			{
				Logger.Log(this, bex);
				return BadRequest(bex.Message);
			}
			catch (Exception ex)
			{
				Logger.Log(this, ex);
				return InternalServerError(ex);
			}
		}

		/// <summary>
		/// Runs the search with the expand-aware options, embeds the hits under 'items', links
		/// 'self' to the request path without its query string, and sets Count to the number of
		/// hits of type T.
		/// </summary>
		protected override ResourceCollection SetODataResults<T>(Func<ODataQueryOptions, IEnumerable<T>> search, ODataQueryOptions optionsWithExpand, ODataQueryOptions optionsWithoutExpand, ODataQuerySettings settings, HttpRequestMessage odataRequestWithExpand, ODataQueryOptions optionsWithDummy)
		{
			var result = new ResourceCollection();
			var hits = search(optionsWithExpand);
			result.AddEmbeddedResource("items", hits);
			result.AddLink("self", odataRequestWithExpand.RequestUri.AbsolutePath, templated: false);
			var history = hits.OfType<T>();
			result.Count = history.Count();
			return result;
		}

		/// <summary>
		/// Builds the pairs callers send as or-conditions; for a global restricted employee E with
		/// accessible queues Q1 and Q2 it returns [handlingemployeeid=E, lastqueueid=Q1,
		/// lastqueueid=Q2], while non-global history gets only handlingemployeeid=E.
		/// </summary>
		private List<KeyValuePair<string, string>>? GetOrConditions(bool global, Employee me, bool forSuggestions = false)
		{
			List<KeyValuePair<string, string>>? orConditions = null;

			// Storage allows only one or clause
			if (global)
			{
				// SupervisorRole here and not TeamLeadRole as we only use access to Supervisor role in this query			
				if (me.SupervisorLicense == EmployeeSupervisorLicenseType.None || !me.IsMaySeeAllQueuesEnabled)
				{
					orConditions = new List<KeyValuePair<string, string>> { new ("handlingemployeeid", me.ID.ToString()) };
					// Queues come from configuration and must have an email, chat, SMS, open media
					// or voice media type and pass CheckDeviceAccess.
					var queueIds = mConfiguration.GetQueuesForEmployee(me.ID)
								.Where(q => (q.MediaServerType.ToMediaType() == MediaType.Email 
											|| q.MediaServerType.ToMediaType() == MediaType.Chat
											|| q.MediaServerType.ToMediaType() == MediaType.Sms
											|| q.MediaServerType.ToMediaType() == MediaType.OpenMedia
											|| q.MediaServerType.ToMediaType() == MediaType.Voice)
											&& CheckDeviceAccess(me, q))
								.Select(queue => queue.ID).ToList();

					if (queueIds.Any())
					{
						queueIds.ForEach(queueId => orConditions.Add(new KeyValuePair<string, string>("lastqueueid", queueId.ToString())));
					}
					// Suggestions also admit each agent id from GetAgentsForEmployee plus the
					// '_missing_'/'queues' pair, which is added even when no agents are found.
					if (forSuggestions) {
						var agentIds = mConfiguration.GetAgentsForEmployee(me.ID).Select(a => a.Id).ToList();
						if (agentIds.Any())
						{
							agentIds.ForEach(agentId => orConditions.Add(new KeyValuePair<string, string>("agents.id", agentId.ToString())));
						}

						orConditions.Add(new KeyValuePair<string, string>("_missing_", "queues"));
					}
				}
				else
				{
					// No need to filter as Supervisor
					// Neither need to filter same team as already constrains on queue ids and they all are constrained by team

					var queueIds = EntityCache.GetDevices<QueueBase>(item => CheckDeviceAccess(me, item))
								.Select(q => q.ID).ToList();

					// Supervisors who may see all queues take every cached QueueBase that
					// CheckDeviceAccess allows, with no media-type filter; when none pass, null is
					// returned and no or-constraint is sent.
					if (queueIds.Any())
					{
						orConditions = new List<KeyValuePair<string, string>> { new ("handlingemployeeid", me.ID.ToString()) };
						queueIds.ForEach(queueId => orConditions.Add(new KeyValuePair<string, string>("lastqueueid", queueId.ToString())));
					}
				}
			}
			else
			{
				// A non-global suggestion call returns null, though GetSuggestions always passes
				// global as true.
				if (!forSuggestions) {
					orConditions = new List<KeyValuePair<string, string>> { new ("handlingemployeeid", me.ID.ToString()) };
				}
			}

			return orConditions;
		}

		/// <summary>
		/// Source of the employee's queues and agents for GetOrConditions.
		/// </summary>
		private readonly IConfiguration mConfiguration;
		/// <summary>
		/// Search backend shared by all three routes.
		/// </summary>
		private readonly ISearchService mSearchService;
	}
}
