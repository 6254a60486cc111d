using System;

namespace App.DataAccess
{
	// Retrieves a list of available accounts that the user may select for making requests.
	internal class AccountListOperation : ApiOperationBase, IApiOperation
	{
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
			// uses Twitters ADs API. 
			t();

			string url = "https://ads-api.twitter.com/1/accounts/"; 

			e(scope, "GET", url, new RequestParams());
			
			f(scope.O(), "/json/data");   
		}

		public String GetSchema()
		{
			String str = "";
			return str;
		}
	}
}
