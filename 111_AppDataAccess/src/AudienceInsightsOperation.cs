using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	//  Returns Followers, frequency, interests, language data, lifestyle, and location data for a targeting audience.
	////////////////////////////////////////////////////////////////////////
	internal class AudienceInsightsOperation : ApiOperationBase, IApiOperation, IPageHandler
	{
		/// <summary>
		/// Input name/value pairs in the order added: accountid and audiencetype always,
		/// audiencevalue and interactiontype for ORGANIC only. This code only adds entries and
		/// never removes any.
		/// </summary>
		internal ItemList<String[]> requestPairs = new ItemList<String[]>();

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
			
			string accountId = U(this.h);
			string audienceType = this.h.HT("audiencetype");
			string audienceValue = this.h.HT("audiencevalue");
			string interactionType = this.h.HT("interactiontype");
			string url = "https://ads-api.twitter.com/1/insights/accounts/" + accountId;
			
			requestPairs.Add(new String[]{"accountid",accountId});
			requestPairs.Add(new String[]{"audiencetype",audienceType});
			
			RequestParams requestParams = new RequestParams();
			requestParams.c("audience_type", audienceType);
			
			// For ORGANIC both audiencevalue and interactiontype are needed; when Sc holds for
			// either one, the request is never sent and an error is thrown.
			if (StringUtil.Qh(audienceType, "ORGANIC")) {
				if(!StringUtil.Sc(audienceValue) && !StringUtil.Sc(interactionType)) {
					requestParams.c("audience_value", audienceValue);
					requestParams.c("interaction_type", interactionType);
					
					requestPairs.Add(new String[]{"audiencevalue",audienceValue});
					requestPairs.Add(new String[]{"interactiontype",interactionType});
				} else {
					throw ApiErrorFactory.U("500", "AudienceValue and InteractionType fields are required for audience type of 'ORGANIC'.");
				}
			}
			
			e(scope, "GET", url, requestParams);

			Paginator paginator = new Paginator(this.h);
			paginator.h(this);
			paginator.X(true);
			paginator.p(scope.O(), null, "/json/data/*", true);  
		}


		public void PrepareNextPage(ApiContext context) {
			ResultRow organicObject = context.Ha();

			StringUtil.iW(context.HT(), organicObject, true);
			
			context.Hu("*");
					
			String repEleName = organicObject.Hk("repeatelementname");
			String category = organicObject.Hk("results_name");
			String percentage = organicObject.Hk("results_percentage");
			String type_value = organicObject.Hk("results_value");
			
			// The first pass uses results_name and results_percentage, later passes use
			// results_1_, results_2_ and so on, and the loop stops at the first pass where Sc
			// holds for the name or the percentage. Example: a row with results_name and
			// results_1_name set but no results_2_name emits two rows, each with all request pairs
			// plus Category, Type, Percentage and TypeValue.
			for (int line = 1; !StringUtil.Sc(category) && !StringUtil.Sc(percentage); line++) {
				for (int j = 0; j < requestPairs.V(); j++) {
					context.aI(requestPairs.Gs(j)[0], requestPairs.Gs(j)[1]);
				}
				
				context.aI("Category", repEleName);
				context.aI("Type", category);
				context.aI("Percentage", percentage);
				context.aI("TypeValue", type_value);
				context.HG();
				category = organicObject.Hk("results_" + line + "_name");
				percentage = organicObject.Hk("results_" + line + "_percentage");
			}
		}

		public void ProcessPage(ItemList<ResultRow> page)
		{
		}

		public String GetSchema() 
		{
			TextBuilder builder = new TextBuilder();
			
			builder.wv("<rsb:info desc='Looks up information on a specified user id or screen name.'>");
			builder.wv(ApiOperationBase.P);
			builder.wv("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");
            builder.wv("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");
            builder.wv("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.g(""));
			
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}

	}
}
