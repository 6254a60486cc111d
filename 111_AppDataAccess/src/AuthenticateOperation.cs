/*
 * Obtains OAuth tokens and emits them as one row with access_token and secret_key. Execute first
 * requires the client id and secret, then takes one of three paths, each ending in OAuthHelper.L:
 * app-only authentication with a client_credentials grant, APP mode with a callback url, or WEB
 * mode with an auth token. Unlike the other operations, it does not extend ApiOperationBase and
 * uses only that class's static schema fragments.
 */
using System;

namespace App.DataAccess
{
	////////////////////////////////////////////////////////////////////////////
	// Retrieves the XAuth Token and Secret associated with the User and Password provided. This is used to authenticate to the Twitter service.
	////////////////////////////////////////////////////////////////////////////
	internal class AuthenticateOperation : IApiOperation
	{
		public string GetSchema()
		{
			TextBuilder builder = new TextBuilder();
			builder.wv("<rsb:info desc='Authenticate to Twitter service. Gets the XAuth Token and Secret key associated with the User and Password provided.'>"); 
			builder.wv(ApiOperationBase.I);
			builder.wv(ApiOperationBase.bft);
			builder.wv("<input name='callbackurl' desc='The url Twitter should return to after going through the authorization prompt'/>");
			builder.wv("<input name='verifier' desc='The verifier code. Only available for OAUTH v1.0.'/>");
			builder.wv("<input name='authtoken' desc='The request token. Only available for OAUTH v1.0.'/>");
			builder.wv("<input name='secret_key' desc='The request token secret. Only available for OAUTH v1.0.'/>");
			builder.wv("<input name='oauth_client_id' desc='The consumer key for your twitter app.'/>");
			builder.wv("<input name='oauth_client_secret' desc='The consumer secret key for your twitter app.'/>");
			builder.wv("<input name='authmode' desc='Enter either APP or WEB. The mode to get auth request. If you choose the App mode, you do not need specify the verifier, token, secret_key both. It will launch your browser and auth your account. Only available for OAUTH v1.0.' def='APP'/>");
			builder.wv("<input name='use_app_only_authentication' desc='Boolean indicating if you retrieving a token for an Application Only Login.' default='false'/>");
			builder.wv(ApiOperationBase.H);
			builder.wv(ApiOperationBase.bfu);
			builder.wv("</rsb:info>");

			String schema = builder.ToString();
			return schema;
		}

		public void Execute(ApiContext context)
        {
			OAuthSession oauth = new OAuthSession(context);
			
			if(StringUtil.Sc(context.HT("oauth_client_id")) || StringUtil.Sc(context.HT("oauth_client_secret"))) {
				throw ApiErrorFactory.U("Auth", "The OAuthClientId and OAuthClientSecret connection properties must be specified.");
			}

			// authmode is passed through QJ with "Web" and then upper-cased, so input such as
			// "app" or "Web" passes the check and the comparisons below only ever see APP or WEB.
			string authMode = StringUtil.QJ(context.HT("authmode"), "Web").ToUpper(); // APP or WEB
			if(!authMode.Equals("APP") && !authMode.Equals("WEB")) {
				throw ApiErrorFactory.U("Auth", "Invalid AuthMode. Set AuthMode to 'Web' or 'App'.");   
			}
			
			oauth.RW("Twitter Authorization Successful!");
					
			oauth.Rg("Twitter Authorization Failed!");
			// App-only authentication is chosen only when QQ on use_app_only_authentication
			// returns true; otherwise authMode picks the flow.
			if(!StringUtil.QQ(context.HT("use_app_only_authentication"), false)) {
				if(authMode.Equals("APP")) {
					if(!StringUtil.Sc(context.HT("callbackurl"))) {
						oauth.j((context.HT("callbackurl")));
					} else {
						oauth.j("");
					}
					OAuthHelper.L(oauth, context, true, 1);
				} else {
					// The request is refused only when Sc holds for authtoken, user and password
					// together; otherwise authtoken goes to oauth.L exactly as read.
					if(StringUtil.Sc(context.HT("authtoken"))) { 
						if(StringUtil.Sc(context.HT("user")) && StringUtil.Sc(context.HT("password"))) { 
							throw ApiErrorFactory.U("Auth", "Either user/password or oauth access token/secret must be specified.");
						}
					}
					oauth.L(context.HT("authtoken"));
					OAuthHelper.L(oauth, context, true, 0);
				}
			} else { 
				// Application-Only Authentication
				oauth.g("2.0");
				oauth.S("https://api.twitter.com/oauth2/token");
				RequestParams getParams = oauth.cK();
				getParams.c("grant_type", "client_credentials");
				oauth.RX(getParams);
				oauth.Y("client");
				
				OAuthHelper.L(oauth, context, true, 0);
			}
			
			// The access token goes through StringUtil.So only when cV() equals
			// "client_credentials"; in every other case it is stored as cc() returns it.
			if(oauth.cV().Equals("client_credentials")) {
				context.aI("access_token", StringUtil.So(oauth.cc()));
			} else {
				context.aI("access_token", oauth.cc());
			}
			context.aI("secret_key", oauth.cJ());
			context.HG();
        }
	}
}
