/*
 * Favorites one status by POSTing its id to the favorites create endpoint, adding include_entities
 * only when a value is given, and returns the parsed "/json" body through f.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////
	// Favorites the status specified in the ID parameter as the authenticating user. Returns the favorite status when successful.
	////////////////////////////////////////////////////////////////////////
	internal class CreateFavoriteOperation : ApiOperationBase, IApiOperation
	{
		/// <summary>
		/// Stores the context in h first, because RunRequest reads every input through h. Any
		/// exception from RunRequest is rethrown as an ApiException built by StringUtil.hK, and the
		/// finally block calls scope.L() whenever scope.h() is false, whether or not the request
		/// failed.
		/// </summary>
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
			RequestParams requestParams = new RequestParams();
			
			m("id");											   
			String url = "https://api.twitter.com/1.1/favorites/create.json";
			
			t();
			
			requestParams.c("id", this.h.HT("id") );
			// id is always sent; include_entities is added only when Sc does not hold for it.
			if (!StringUtil.Sc(this.h.HT("include_entities")))
				requestParams.c("include_entities", this.h.HT("include_entities"));
			e(scope, "POST", url, requestParams);
			f(scope.O(), "/json");   
		}

		public String GetSchema()
		{
			TextBuilder builder = new TextBuilder();
			builder.wv("<rsb:info desc='Adds a favorite based on id.'>"); 
			builder.wv(ApiOperationBase.P);
			builder.wv("<input name='id' desc='The id of the status you want to favorite.' required='true'/>");
			builder.wv("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.D(""));
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}
	}
}
