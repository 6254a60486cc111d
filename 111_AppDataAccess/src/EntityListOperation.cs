/*
 * Lists ad entities, either the accounts themselves or one entity type under an account, chosen by
 * EntityType. The request carries with_deleted and, when a token is given, a cursor. Each data row
 * is emitted with accountId added in PrepareNextPage.
 */
using System;

namespace App.DataAccess
{
	// Retrieves all campaigns, line_items, promotion_tweets, and funding_instruments for a given account.
	internal class EntityListOperation : ApiOperationBase, IApiOperation, IPageHandler
	{
		private string accountId;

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
			// uses Twitters ADs API. 
			t();

			string url = "https://ads-api.twitter.com/1/accounts/"; 
			string entityType = this.h.HT("EntityType");
			
			// For any EntityType other than "accounts" (compared with Qh), the id from U and the
			// type are appended, giving accounts/{id}/{type}. For "accounts" the field keeps its
			// prior value, which is null on a new instance.
			if(!StringUtil.Qh(entityType, "accounts")) {
				// Need an account ID to specify any other entity type to access.
				accountId = this.U(this.h);
				url += accountId + "/" + entityType;
			}
			
			RequestParams requestParams = new RequestParams();
			requestParams.c("with_deleted", this.h.HT("includedeleted").ToLower());
						
			if(!StringUtil.Sc(this.h.HT("nextpagetoken"))) {
				requestParams.c("cursor", this.h.HT("nextpagetoken"));
			}
			
			e(scope, "GET", url, requestParams);
			
			U(scope.O(), "/json/data", (IPageHandler)this);   
		}
		

		public void PrepareNextPage(ApiContext context) {
			context.aI("accountId", this.accountId);
			context.HG();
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
