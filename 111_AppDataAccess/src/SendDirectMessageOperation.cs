/*
 * Sends a direct message by POSTing the text and a recipient to the new-message endpoint, then
 * parses the "/json" reply with f. m("text") and t() run before the request is built, and the
 * recipient check below throws before anything is sent.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	// Sends a new direct message to the specified user from the authenticating user.
	////////////////////////////////////////////////////////////////////////
	internal class SendDirectMessageOperation : ApiOperationBase, IApiOperation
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
			m("text");
			
			t();
			
			String url = "https://api.twitter.com/1.1/direct_messages/new.json";
			RequestParams requestParams = new RequestParams();
			
			// The error is raised only when Sc holds for both recipient inputs. When both are
			// given, user_id and screen_name are both sent.
			if(StringUtil.Sc(this.h.HT("recipient_id")) && StringUtil.Sc(this.h.HT("recipient_screen_name"))) {
				throw ApiErrorFactory.U("Direct Message Send", "Either a recipient_id or recipient_screen_name must be specified when sending a direct message.");
			}

			if(!StringUtil.Sc(this.h.HT("recipient_id"))) {
				requestParams.c("user_id", this.h.HT("recipient_id"));
			}
			if(!StringUtil.Sc(this.h.HT("recipient_screen_name"))) {
				requestParams.c("screen_name", this.h.HT("recipient_screen_name"));
			}
			
			requestParams.c("text", this.h.HT("text"));
			e(scope, "POST", url, requestParams);
			f(scope.O(), "/json");
		}

		/// <summary>
		/// Marks text as required but both recipient inputs as optional, because the rule that one
		/// of them must be present is enforced in RunRequest rather than in the schema.
		/// </summary>
		public String GetSchema()
		{
			TextBuilder builder = new TextBuilder();
			builder.wv("<rsb:info desc='Sends a direct message from the authenticated user.'>"); 
			builder.wv(ApiOperationBase.P);
            builder.wv("<input name='recipient_screen_name' desc='The Twitter screen name to send the message to.' />");
            builder.wv("<input name='recipient_id' desc='The Twitter id to send the message to.' />");
			builder.wv("<input name='text' required='true' desc='The text of the message to send.' />");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.B(""));
			builder.wv(ApiOperationBase.g("sender_"));
			builder.wv(ApiOperationBase.g("recipient_"));
			builder.wv(ApiOperationBase.V(""));
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}		
	}
}
