/*
 * Reads one direct message by id with a GET to the show endpoint, adds include_entities only when
 * Sc does not hold for it, and parses the "/json" response through f. Execute rethrows failures as
 * ApiException and calls scope.L() in finally when scope.h() is false.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	// Retrieves the direct message matching the specified id.
	////////////////////////////////////////////////////////////////////////
	internal class ShowDirectMessageOperation : ApiOperationBase, IApiOperation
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
			m("id");
			
			t();
			string id = StringUtil.SU(this.h.HT("id").Trim());
			String url = "https://api.twitter.com/1.1/direct_messages/show.json";
			RequestParams requestParams = new RequestParams();
			requestParams.c("id", this.h.HT("id"));
			
			if(!StringUtil.Sc(this.h.HT("include_entities"))) {
				requestParams.c("include_entities", this.h.HT("include_entities"));
			}
			
			e(scope, "GET", url, requestParams);
			f(scope.O(), "/json");   
		}

		/// <summary>
		/// The schema marks id as required and include_entities as true or false. Its output fields
		/// come from B and V, plus g applied with the sender_ and recipient_ prefixes.
		/// </summary>
		public String GetSchema()
		{
			TextBuilder builder = new TextBuilder();
			builder.wv("<rsb:info desc='Retrieves direct messages that have been received by the authenticated author.'>"); 
			builder.wv(ApiOperationBase.P);
			builder.wv("<input name='id' desc='The id of the direct message to get.' required='true' />");  
			builder.wv("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.B(""));
			builder.wv(ApiOperationBase.V(""));
			builder.wv(ApiOperationBase.g("sender_"));
			builder.wv(ApiOperationBase.g("recipient_"));
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}		
	}
}
