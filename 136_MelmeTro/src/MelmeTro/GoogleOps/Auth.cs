/*
 * Implements the Google authentication operation. Exec picks one of two paths from the client_id
 * input: the inherited Authorize call with the service input, or an OAuth 2.0 exchange through
 * OAuthContext and OAuthBase against Google's token endpoint. Both paths write the token to the
 * authtoken output. The OAuth path also copies refresh_token and expires_in from the returned
 * parameters. Info returns the XML that describes the operation's inputs and outputs.
 */
using System;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using MelmeTro;
using MelmeTro.oputils;
using MelmeTro.oputils.oauth;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
	/// <summary>
	///Get Authentication Token.
	///This is the implementation of the Auth operation for the Google provider.
	///</summary>
	public class Auth : Core, RSBOperation
	{
		/// <summary>
		/// Runs one authentication request and writes authtoken, plus any OAuth extras, to the
		/// context outputs.
		/// </summary>
		public void Exec( RSBContext ctx )
		{
			// Store the context on the base class before any helper or Authorize call runs.
			Context = ctx;
			string authtoken;

			// if we're grabbing format info, dump the results
			if (ApiHelper.jj())
			{
				// There is no return here, so execution continues into authentication after this
				// call.
				ApiHelper.kd(ctx, null);
			}

			//also check if the user is trying to authenticate via OAuth
			if (!ApiHelper.jI(ctx.GetInput("client_id"))) 
			{
				// ApiHelper.jI on client_id selects the path; this branch passes only the service
				// input to the inherited Authorize.
				authtoken = Authorize(ctx, ctx.GetInput("service"));
			} 
			else 
			{
				// The OAuth context is built from the request inputs, and the settings below are
				// layered onto it before GetAuth runs.
				OAuthContext ocontext = OAuthContext.CreateFromRSBContext(ctx); 
				ocontext.SetVersion("2.0"); 
				ocontext.SetSuccessMsg("Google OAuth Get Authorization Successful!"); 
				ocontext.SetFailedMsg("Google OAuth Get Authorization Failed!"); 

				// oauth 2 requires these parms
				ocontext.SetAccessTokenURL(@"https://accounts.google.com/o/oauth2/token"); 
				
				//Obtain the auth mode
				string authMode = ApiHelper.kk(ctx.GetInput("authmode"), "Web").ToUpper();
				// Because the value was upper-cased, inputs such as "app" or "App" also take this
				// branch; any other value falls to the web branch.
				if (authMode.Equals("APP")) 
				{
					// The authorization URL is prepared first, and the callback is then fixed to
					// the local loopback address rather than taken from input.
					GetUserAuthorizationURL.GetUserAuthURL(ocontext, ctx);
					ocontext.SetCallbackURL(@"http://127.0.0.1/");
					// This app branch passes 1 as the last argument, while the web branch passes
					// 0.
					OAuthBase.GetAuth(ocontext, ctx, true, 1);
				} 
				else 
				{
					// In web mode, the caller supplies the authorization code, any refresh token,
					// and the redirect URI that was registered with the application.
					ocontext.SetVerifier(ctx.GetInput("code")); 
					ocontext.SetRefreshToken(ctx.GetInput("refreshToken")); 
					ocontext.SetCallbackURL(ctx.GetInput("redirect_uri")); 
					OAuthBase.GetAuth(ocontext, ctx, true, 0);
				}
				
				//Get the authentication token from OAuth context object.
				authtoken = ocontext.GetToken();
				
				//Get the parameters and set values as these parameters can be used in other operations.
				//Currently, we are only setting the refresh_token and expires_in values.
				QueryParameters paramColl = ocontext.GetParameters();
				// The parameters are walked only when the collection exists and qz reports a
				// positive value.
				if (paramColl != null && paramColl.qz() > 0) 
				{
					ParameterEnumerator e = paramColl.jY();
					while (e.qk())
					{
						string key = (string) e.qf();
						// Keys are lower-cased so that matching against the two names below
						// ignores case; every other key is skipped.
						key = key.ToLower();
						if (key.Equals("refresh_token")) 
						{
							// If a key repeats, the later value overwrites the earlier output.
							ctx.SetOutput("refresh_token", (string) paramColl.qB(key));
						}
						if (key.Equals("expires_in")) 
						{
							ctx.SetOutput("expires_in", (string) paramColl.qB(key));
						}
					}
				}
			}

			// Both branches assign authtoken, so it is always set before this line.
			ctx.SetOutput("authtoken", authtoken);
			// Exactly one result item is pushed for each call.
			ctx.PushItem("Google authentication", null);
		}

		/// <summary>
		///returns the xml describing the input and output interface
		/// </summary>
		public String Info()
		{
			// The output is built as consecutive fragments of an rsb:info element.
			StringBuilder infoBuff = new StringBuilder();
			// NS, IN_EMAIL_AUTH and IN_PASS_AUTH are inherited members and are placed right after
			// the opening tag.
			infoBuff.Append("<rsb:info desc='Authenticate to the Google Calendar service.'>" + NS + IN_EMAIL_AUTH + IN_PASS_AUTH);
			infoBuff.Append("<input name=service          desc='The service identifier to authenticate with (i.e. blogger, cl (calendar), writely (docs), wise (spreadsheets) etc.). Refer to &apos;http://code.google.com/apis/base/faq_gdata.html#clientlogin&apos; for details. ClientLogin required parameter.'/>" + 
				"<input name='code'            desc='The authorization code returned from the initial request. OAUTH v2 only.'/>" +
				"<input name='refreshToken'    desc='The refresh token returned from the initial request to get the access token. OAUTH v2 only.'/>" +
				"<input name='client_id'       desc='The client_id obtained during application registration. OAUTH v2 only.'/>" +
				"<input name='client_secret'   desc='The client secret obtained during application registration. OAUTH v2 only.'/>" +
				"<input name='redirect_uri'    desc='The URI registered with the application. OAUTH v2 only.'/>" +
				"<input name='grant_type'      values='CODE,REFRESH' default='CODE' desc='Authorization grant type. OAUTH v2 only.' />" +
				"<input name='scope'           desc='Indicates the Google API access your application is requesting. Refer to: http://code.google.com/apis/gdata/faq.html#AuthScopes. OAUTH v2 only.'/>" +
				"<input name='response_type'   values='CODE,TOKEN' default='CODE' desc='Determines if the Google OAuth 2.0 endpoint returns an authorization code. OAUTH v2 only.'/>" +
				"<input name='state'           desc='Indicates any state which may be useful to your application upon receipt of the response. OAUTH v2 only.'/>" +
				"<input name='access_type'     values='ONLINE,OFFLINE' default='ONLINE' desc='Indicates if your application needs to access a Google API when the user is not present at the browser. OAUTH v2 only.'/>" +
				"<input name='approval_prompt' values='AUTO,FORCE' default='AUTO' desc='Indicates if the user should be re-prompted for consent. OAUTH v2 only.'/>" + 
				"<input name='authmode'        values='APP,WEB' def='WEB' desc='The mode to get auth request. If you choose the App mode. It will launch your browser and auth your account. Only available for OAUTH v2.0.' />");
			// Four CommonConstants fragments are placed between the inputs and the output
			// declarations.
			infoBuff.Append(CommonConstants.x + CommonConstants.G + CommonConstants.D + CommonConstants.S);

			// The three outputs listed here match the names that Exec writes.
			infoBuff.Append("<output name=authtoken     desc='The authentication token returned from Google. This can be used in subsequent calls to other operations for this particular service.'/>");
			infoBuff.Append("<output name=refresh_token desc='A token that may be used to obtain a new access token. OAUTH v2 only.'/>");
			infoBuff.Append("<output name=expires_in    desc='The remaining lifetime on the access token. OAUTH v2 only.'/>");
			infoBuff.Append("</rsb:info>");
			string omgInfo = infoBuff.ToString();
			return omgInfo;
		}
	}
}
