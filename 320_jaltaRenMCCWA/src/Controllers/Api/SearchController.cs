/*
 * Message search endpoints. Get reads the query text and paging from the URL. AdvancedSearch reads
 * them from a URL-encoded form body. Both call ISearch.SearchQuery with SearchType.Messages and
 * return the result as IQueryable, so EnableQuery on Get can apply OData options to it. Any
 * exception is logged and returned as 500 with the exception message.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using Microsoft.AspNet.OData;

namespace jaltaRen.MCCWA.Controllers.Api
{
	public class SearchController : ApiController
	{
		private readonly ISearch mSearch;
		private readonly IHelper mHelper;

		public SearchController(ISearch search, IHelper helper)
		{
			mSearch = search;
			mHelper = helper;
		}

		[EnableQuery]
		// GET /search?query=<query> or /search?query=<query>&skip=0&top=15
		public IQueryable<SearchResultsItem> Get(string query)
		{
			try
			{
				// The caller's address is used only for the log text.
				string ipString = mHelper.RequestedFrom(Request);
				if (!string.IsNullOrEmpty(ipString))
				{
					ipString = string.Format(" from IP {0}", ipString);
				}
				int skip, top;
				bool disableExtendedSearch;
				// Stays false when the parameter is missing or not a boolean.
				bool.TryParse(mHelper.GetQueryValue(Request, "disableExtendedSearch"), out disableExtendedSearch);
				// The paged, site-scoped overload is used only when both skip and top parse. Given
				// skip=0 without top, the code falls through to the fixed 0 to 50 call.
				if (int.TryParse(mHelper.GetQueryValue(Request, "skip"), out skip)
					&& int.TryParse(mHelper.GetQueryValue(Request, "top"), out top))
				{
					Guid siteKey;
					// Global search will not pass in siteKey
					if (!Guid.TryParse(mHelper.GetQueryValue(Request, "sitekey"), out siteKey))
					{
						// Guid.Empty stands for a search across all sites and drops SiteKey from
						// the log line.
						siteKey = Guid.Empty;
					}
					Logger.Log(Level.Verbose, string.Format("Search requested{0} with the following parameters: Skip={1}, Top={2}{3}, Query='{4}'",
						ipString, skip, top, (siteKey == Guid.Empty) ? string.Empty : ", SiteKey=" + siteKey, query));

					return mSearch.SearchQuery(query,
						siteKey,
						skip,
						top,
						SearchType.Messages,
						disableExtendedSearch).AsQueryable();
				}

				Logger.Log(Level.Verbose, string.Format("Search requested{0}, Query='{1}'", ipString, query));

				// This overload takes no site key, and the first 50 results are requested from
				// offset 0.
				return (mSearch.SearchQuery(query,
						0,
						50,
						SearchType.Messages,
						disableExtendedSearch).AsQueryable());
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
				throw new HttpResponseException(mHelper.GetHttpResponseMessage(HttpStatusCode.InternalServerError, ex.Message));
			}
		}

		[HttpPost]
		[ActionName("AdvSearch")]
		public IQueryable<SearchResultsItem> AdvancedSearch()
		{
			try
			{
				NameValueCollection parsedForm = null;
				// Blocks until the body is read, then parses it as a URL-encoded form.
				Request.Content.ReadAsStringAsync().ContinueWith(action =>
				{
					parsedForm = HttpUtility.ParseQueryString(action.Result);
				}).Wait();

				if (parsedForm == null)
					throw new HttpResponseException(HttpStatusCode.BadRequest);

				// -1 marks a value as not supplied.
				int skip = -1, top = -1;
				Guid siteKey = Guid.Empty;
				string query = string.Empty;
				var disableExtendedSearch = false;

				// Flattens each key into one entry per value, so a repeated key is handled in
				// order and a later skip or top overwrites an earlier one.
				foreach (var param in parsedForm.AllKeys.SelectMany(parsedForm.GetValues, (k, v) => new { key = k, value = v }))
				{
					switch (param.key)
					{
						case "skip":
							// A non-numeric value throws here, which the catch turns into a 500,
							// as does a malformed sitekey.
							skip = int.Parse(param.value);
							break;
						case "top":
							top = int.Parse(param.value);
							break;
						case "sitekey":
							siteKey = Guid.Parse(param.value);
							break;
						case "disableExtendedSearch":
							bool.TryParse(param.value, out disableExtendedSearch);
							break;
						default:
							// Values of all other keys are joined with semicolons and the keys are
							// dropped; for example name=a&subject=b gives the query "a;b".
							query = (query == string.Empty) ? param.value : query + ";" + param.value;
							break;
					}
				}

				// If either paging value is missing, the request uses the unpaged 0 to 50 search
				// with no site key.
				if (skip != -1 && top != -1)
				{
					// Global search will not pass in siteKey
					Logger.Log(Level.Verbose, string.Format("Search requested with the following parameters: Skip={0}, Top={1}{2}, Query='{3}'",
						skip, top,
						(siteKey == Guid.Empty) ? string.Empty : ", SiteKey=" + siteKey, query));

					return mSearch.SearchQuery(query,
						siteKey,
						skip,
						top,
						SearchType.Messages,
						disableExtendedSearch).AsQueryable();
				}
				Logger.Log(Level.Verbose, string.Format("Search requested: Query='{0}'", query));

				return (mSearch.SearchQuery(query,
						0,
						50,
						SearchType.Messages,
						disableExtendedSearch).AsQueryable());
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
				throw new HttpResponseException(mHelper.GetHttpResponseMessage(HttpStatusCode.InternalServerError, ex.Message));
			}
		}
	}
}
