/*
 * Requests statistics for one account from the ads stats endpoint and turns each returned data row
 * into one or more output rows. Execute stores the context and runs RunRequest. RunRequest reads
 * granularity and accountId, may look up the account's time zone through AccountListOperation, and
 * fills requestParams with entity, time range, metric groups and placement. It then hands the
 * response to L with this object as page handler. PrepareNextPage and AddCommonColumns read the
 * fields RunRequest leaves behind, so RunRequest must run first on the same instance.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	// Retrieves entity-level stats for an account.
	////////////////////////////////////////////////////////////////////////
	internal class AccountStatsOperation : ApiOperationBase, IApiOperation, IPageHandler
	{
		/// <summary>
		/// Hour-level pattern with the minute and second parts fixed to 00 and a literal Z, so
		/// every start_time and end_time sent is cut to the hour.
		/// </summary>
		private String TimeFormat = "yyyy-MM-dd'T'HH:00:00'Z'";

		/// <summary>
		/// Number of values per metric, taken from the first metric that has a value; it is set
		/// only while still 0, so it keeps that count for every later row this instance handles.
		/// </summary>
		private int periodCount = 0;

		private RequestParams requestParams = null;

		private string[] metrics;

		private string granularity;

		private string accountId;

		public void Execute(ApiContext context)
		{
			base.h = context;

			ExecutionScope scope = new ExecutionScope(base.h.HN());
			try {
				try {
					RunRequest(scope);
				} catch (Exception ex) {
					throw new ApiException(StringUtil.hK(ex));
				}
			} finally {
				if (!(scope.h())) {
					scope.L();
				}
			}
		}

		/// <summary>
		/// Runs AccountListOperation and throws when it returns no rows. It fills accountId from
		/// the first row when Sc holds for accountId, and returns a time zone only when granularity
		/// is not HOUR. With one account it returns that account's zone; with several, it returns
		/// the zone of the row whose id equals accountId, and "" when none matches. Because it can
		/// set accountId, it must run before RunRequest builds the URL.
		/// </summary>
		private String GetAccountTimeZone()
		{
			// Reference the available accounts to retrieve the time zone for the account
			ResultRow[] accounts = base.h.al(new AccountListOperation(), base.h.HN());

			// if no account is available, throw an exception
			if (accounts.Length == 0) {
				throw ApiErrorFactory.U("500", "You must specify the AccountID connection property.");
			}
			if (StringUtil.Sc(accountId)) {
				// without an account ID, the first available account is used
				accountId = accounts[0].Hk("id");
			}
			if (!StringUtil.Qh(granularity, "HOUR")) {
				if (accounts.Length == 1) {
					return accounts[0].Hk("timezone");
				} else {
					for (int num = 0; num < accounts.Length; num++) {
						if (accounts[num].Hk("id").Equals(accountId)) {
							return accounts[num].Hk("timezone");
						}           
					}
				}
			}
			return "";
		}

		private void RunRequest(ExecutionScope scope)
		{
			t();

			string timeZone = "";

			granularity = base.h.HT("granularity");
			accountId = base.h.HT("accountId");

			// For HOUR with an accountId the lookup is skipped, timeZone stays "" and SetTimeRange
			// leaves the times unconverted.
			if (StringUtil.Sc(accountId) || !StringUtil.Qh(granularity, "HOUR")) {
				timeZone = this.GetAccountTimeZone();
			}

			string url = "https://ads-api.twitter.com/1/stats/accounts/" + accountId;

			this.requestParams = new RequestParams();
			
			this.metrics = StringUtil.Qf(base.h.HT("metrics"), ",");
			string entityIds = base.h.HT("entityId");
			string entity = base.h.HT("entity");
			
			// entity and entityIds go together: when Sc holds for both, the account itself becomes
			// the entity; when it holds for just one, the request is refused.
			if (StringUtil.Sc(entityIds) && StringUtil.Sc(entity)) {
				// Neither value given: the stats are requested for the account itself.
				entityIds = accountId;
				entity = "ACCOUNT";
			} else if (StringUtil.Sc(entityIds) || StringUtil.Sc(entity)) {
				// You should both specify these parameters or neither of them.
				throw ApiErrorFactory.U("500", "You must specify the Entity and EntityId fields.");
			}
			
			this.requestParams.c("entity", entity); 
			this.requestParams.c("entity_ids", entityIds);
			
			// SetTimeRange must come before GetMetricGroups, which needs the start it returns; it
			// also adds start_time and end_time to requestParams.
			SyncTimestamp startTime = this.SetTimeRange(timeZone);
			this.requestParams.c("granularity", granularity);
			this.requestParams.c("metric_groups", this.GetMetricGroups(entity, startTime));
			this.requestParams.c("placement", base.h.HT("placement"));

			e(scope, "GET", url, this.requestParams);
			
			RequestParams columns = new RequestParams();
			columns.c("/json/request/params/start_time", "start_time");
			columns.c("/json/request/params/end_time", "end_time");
			columns.c("/json/request/params/entity", "entitytype");
			columns.c("/json/request/params/placement", "placement");

			L(scope.O(), "/json/data", this, columns);
		}
		
		/// <summary>
		/// With neither input, both bounds come from SyncTimestamp.L() and start is shifted by -7.
		/// With one input, the other bound is parsed from the same value and shifted by 7 or -7.
		/// With both inputs, each is parsed. The result of D is then compared with 7, before any
		/// time-zone conversion.
		/// </summary>
		private SyncTimestamp SetTimeRange(string timeZone)
		{
			string startValue = base.h.HT("starttime");
			string endValue = base.h.HT("endtime");
			SyncTimestamp start;
			SyncTimestamp end;

			// Imposed twitter validation uses UTC times for input.
			if (StringUtil.Sc(startValue) && StringUtil.Sc(endValue)) {
				// Neither time given: the last 7 days up to now.
				end = SyncTimestamp.L();
				start = SyncTimestamp.L();
				start.L(-7);
			} else if (!StringUtil.Sc(startValue) && StringUtil.Sc(endValue)) {
				// If the user specifies the starttime and not the end time...
				start = SyncTimestamp.i(startValue, false, true);
				end = SyncTimestamp.i(startValue, false, true);
				end.L(7);
			} else if (StringUtil.Sc(startValue) && !StringUtil.Sc(endValue)) {
				// If the user specifies the endtime but not the starttime...
				end = SyncTimestamp.i(endValue, false, true);
				start = SyncTimestamp.i(endValue, false, true);
				start.L(-7);
			} else {
				start = SyncTimestamp.i(startValue, false, true);
				end = SyncTimestamp.i(endValue, false, true);
			}

			// Maximum interval length for request is 7 days
			if (end.D(start, 0) > 7L) {
				throw ApiErrorFactory.U("500", "Time window must not exceed 7 days. Please correct the values of StartTime and EndTime fields.");
			}

			// In case a time zone was successfully parsed...
			if (!StringUtil.Sc(timeZone)) {
				start = SyncTimestamp.X(start.K(), timeZone);
				end = SyncTimestamp.X(end.K(), timeZone);
			}
			this.requestParams.c("start_time", start.QF(this.TimeFormat));
			this.requestParams.c("end_time", end.QF(this.TimeFormat));
			
			SyncTimestamp rangeStart = start;
			return rangeStart;
		}


		/// <summary>
		/// CAMPAIGN, LINE_ITEM and PROMOTED_TWEET share one list, which also gets
		/// LIFE_TIME_VALUE_MOBILE_CONVERSION when QQ of start against the fixed cutoff is above 0.
		/// ACCOUNT, FUNDING_INSTRUMENT and ORGANIC_TWEET have shorter fixed lists, and any other
		/// entity throws.
		/// </summary>
		private string GetMetricGroups(string entity, SyncTimestamp start)
		{
			SyncTimestamp cutoff = SyncTimestamp.c(1436832000L, false);
			bool withLifetimeValue = false;
			String groups;
			
			// determine mobile metrics available for use
			if (start.QQ(cutoff) > 0) {
				withLifetimeValue = true;
			}
			
			if (StringUtil.Qh(entity, "ACCOUNT")) {
				groups = "ENGAGEMENT";
			} else if (StringUtil.Qh(entity, "FUNDING_INSTRUMENT")) {
				groups = "ENGAGEMENT,BILLING";
			} else if (StringUtil.Qh(entity, "CAMPAIGN")) {
				groups = "ENGAGEMENT,BILLING,VIDEO,MEDIA,WEB_CONVERSION,MOBILE_CONVERSION" + (withLifetimeValue?",LIFE_TIME_VALUE_MOBILE_CONVERSION":"");
			} else if (StringUtil.Qh(entity, "LINE_ITEM")) {
				groups = "ENGAGEMENT,BILLING,VIDEO,MEDIA,WEB_CONVERSION,MOBILE_CONVERSION" + (withLifetimeValue?",LIFE_TIME_VALUE_MOBILE_CONVERSION":"");
			} else if (StringUtil.Qh(entity, "PROMOTED_TWEET")) {
				groups = "ENGAGEMENT,BILLING,VIDEO,MEDIA,WEB_CONVERSION,MOBILE_CONVERSION" + (withLifetimeValue?",LIFE_TIME_VALUE_MOBILE_CONVERSION":"");
			} else if (StringUtil.Qh(entity, "ORGANIC_TWEET")) {
				groups = "ENGAGEMENT,VIDEO";
			} else {
				throw ApiErrorFactory.U("500", "You have specified an invalid entity. Please refer to documentation for available entities.");
			}
			return groups;
		}


		/// <summary>
		/// For any granularity but TOTAL, each metric field that has a value is split on commas and
		/// removed from the row with HQ. One row is then emitted per index, carrying that index's
		/// value for each metric, the id, and StartTime and EndTime built from start_time moved by
		/// index and index + 1 (L for DAY, V otherwise). Example: a metric field "5,7,9" gives
		/// periodCount 3 and three rows with 5, 7 and 9. For TOTAL, one row keeps the row's own
		/// start_time and end_time.
		/// </summary>
		public void PrepareNextPage(ApiContext context) {
			String startTime = context.HT().Hk("start_time");
			String endTime = context.HT().Hk("end_time");
			
			if (!StringUtil.Qh(granularity, "TOTAL")) {
				ResultRow organicObject = context.HT();
								
				RequestParams valuesByMetric = new RequestParams();
				foreach (String text in metrics) {
					String value = organicObject.Hk(text);
					if (!StringUtil.Sc(value)) {
						string[] values = StringUtil.Qf(organicObject.Hk(text), ",");
						valuesByMetric.c(text, values);
						organicObject.HQ(text);
						if (periodCount == 0) {
							periodCount = values.Length;
						}
					}
				}
				
				String key_id = organicObject.Hk("id");
				for (int index = 0; index < periodCount; index++) {
					foreach (String key in metrics) {
						string[] periodValues = (string[]) valuesByMetric.X(key);
						if (periodValues != null) {
							context.aI(key, periodValues[index]);
						}
					}
					context.aI("id", key_id);
					
					SyncTimestamp start = SyncTimestamp.A(startTime);
					SyncTimestamp end = SyncTimestamp.A(startTime);
					
					if (StringUtil.Qh(granularity, "DAY")) {
						start.L(index);
						end.L(index + 1);
					} else {
						start.V(index);
						end.V(index + 1);
					}
					
					context.aI("StartTime", start.ToString());
					context.aI("EndTime", end.ToString());
					
					this.AddCommonColumns(context);
					context.HG();
				}
			}
			else {
				context.aI("StartTime", startTime);
				context.aI("EndTime", endTime);
				
				this.AddCommonColumns(context);
				
				context.HG();
			}
		}

		/// <summary>
		/// Copies the account and the entity, placement and granularity that RunRequest stored in
		/// requestParams, so every emitted row carries the request settings.
		/// </summary>
		private void AddCommonColumns(ApiContext context)
		{
			context.aI("AccountId", accountId);
			context.aI("Entity", (String) this.requestParams.X("entity"));
			context.aI("Placement", (String) this.requestParams.X("placement"));
			context.aI("Granularity", (String) this.requestParams.X("granularity"));
		}

		public void ProcessPage(ItemList<ResultRow> page)
		{
		}

		public String GetSchema()
		{
			String str = "";
			return str;
		}
	}
}
