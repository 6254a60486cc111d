/*
 * Deletes one direct message by POSTing its id to the destroy endpoint, then parses the "/json"
 * response with f. Execute wraps any failure in an ApiException and calls scope.L() in finally
 * unless scope.h() is true.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	// Destroys the direct message matching the specified id.
	////////////////////////////////////////////////////////////////////////
	internal class DestroyDirectMessageOperation : ApiOperationBase, IApiOperation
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
			string url = "";									
			m("id");
			
			t();   
			// The id is trimmed and passed through StringUtil.SU before it is sent, so surrounding
			// whitespace in the input never reaches the request.
			string id = StringUtil.SU(this.h.HT("id").Trim());
			url = "https://api.twitter.com/1.1/direct_messages/destroy.json";
			RequestParams requestParams = new RequestParams();
			requestParams.c("id", id);
			e(scope, "POST", url, requestParams);
			f(scope.O(), "/json");
		}

		public String GetSchema()
		{
			TextBuilder builder = new TextBuilder();
			builder.wv("<rsb:info desc='Destroys the direct message matching the specified id.'>");
			builder.wv(ApiOperationBase.P);
			builder.wv("<input name='id' desc='The id of the direct message to destroy.' required='true' />");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.B(""));
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}
	}
}
