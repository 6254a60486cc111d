/*
 * Fetches received direct messages with count fixed at 200 and emits each row with a nextpage
 * value for reading further back. min_id is sent as since_id. max_id comes from nextpagetoken when
 * given and otherwise from max_id, so a paging token overrides a fixed upper bound.
 * PrepareNextPage runs per row through the handler passed to U.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	//  Retrieves the most recent direct messages sent to the authenticating user.
	////////////////////////////////////////////////////////////////////////
	internal class ListDirectMessagesOperation : ApiOperationBase, IApiOperation, IPageHandler
	{
		public void Execute(ApiContext context)
		{
			this.h = context;
			ExecutionScope scope = new ExecutionScope(this.h.HN());
			try
			{
				try
				{
					RunRequest(scope);
				}
				catch (Exception ex)
				{
					throw new ApiException(StringUtil.hK(ex));
				}
			}
			finally
			{
				if (!scope.h())
				{
					scope.L();
				}
			}
		}

		private void RunRequest(ExecutionScope scope)
		{			
			t();											   
			String url = "https://api.twitter.com/1.1/direct_messages.json";
			
			RequestParams requestParams = new RequestParams();
			
			if(!StringUtil.Sc(this.h.HT("min_id"))) {
				requestParams.c("since_id", this.h.HT("min_id")); 
			}
			if(!StringUtil.Sc(this.h.HT("nextpagetoken"))) {
				requestParams.c("max_id", this.h.HT("nextpagetoken"));
			} else if(!StringUtil.Sc(this.h.HT("max_id"))) {
				requestParams.c("max_id", this.h.HT("max_id"));
			}
			if(!StringUtil.Sc(this.h.HT("include_entities"))) {
				requestParams.c("include_entities", this.h.HT("include_entities"));
			}
			if(!StringUtil.Sc(this.h.HT("skip_status"))) {
				requestParams.c("skip_status", this.h.HT("skip_status"));
			}
			
			requestParams.c("count", "200");
			
			e(scope, "GET", url, requestParams);
			U(scope.O(), "/json", (IPageHandler)this);
		}

		/// <summary>
		/// Output columns come from the shared fragments, with g applied once with the "sender_"
		/// prefix and once with "recipient_".
		/// </summary>
		public String GetSchema()
		{
			TextBuilder builder = new TextBuilder();
			builder.wv("<rsb:info desc='Retrieves direct messages that have been received by the authenticated author.'>"); 
			builder.wv(ApiOperationBase.P);
			builder.wv("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
			builder.wv("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
			builder.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
			builder.wv("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
			builder.wv("<input name='skip_status' desc='When set to either true, t or 1 statuses will not be included in the returned user objects.' />");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.B(""));
			builder.wv(ApiOperationBase.V(""));
			builder.wv(ApiOperationBase.g("sender_"));
			builder.wv(ApiOperationBase.g("recipient_"));
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}

		/// <summary>
		/// Stores the row's id minus one as nextpage, with 0L as Qk's second argument. Example: a
		/// row whose id is 1000 gets nextpage "999". Since the schema describes max_id as
		/// inclusive, using this value as nextpagetoken makes the next request start just below the
		/// row already emitted.
		/// </summary>
		public void PrepareNextPage(ApiContext context) {
			context.HT().Gs("nextpage", "" + (StringUtil.Qk(context.HT().Hk("id"), 0L) - 1));
			context.HG();
		}

		public void ProcessPage(ItemList<ResultRow> page)
		{
		}	
	}
}
