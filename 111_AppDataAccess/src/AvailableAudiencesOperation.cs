/*
 * Lists the available audiences for one account and emits each data row with that account's id
 * added. RunRequest resolves the account through U and stores it in accountId. PrepareNextPage,
 * called per row through the handler passed to U, writes it as the accountId column before HG.
 */
using System;


namespace App.DataAccess
{
	// Retrieves a list of available audiences that the user may select for making requests.
	internal class AvailableAudiencesOperation : ApiOperationBase, IApiOperation, IPageHandler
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
					this.RunRequest(scope);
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
			// uses Twitters Analytics API. 
			t();

			// Kept in the field rather than a local so PrepareNextPage can add it to each row.
			accountId = U(h);
			string url = "https://ads-api.twitter.com/1/insights/accounts/" + accountId + "/available_audiences";

			e(scope, "GET", url, new RequestParams());
			
			U(scope.O(), "/json/data", (IPageHandler)this);
		}

		public void PrepareNextPage(ApiContext context) {
			context.aI("accountId", accountId);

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
