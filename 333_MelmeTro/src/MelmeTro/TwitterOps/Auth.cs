/*
 * Obtains Twitter OAuth credentials and returns them as access_token and secret_key outputs in a
 * single item. Exec first validates the client credentials and the auth mode. It then configures a
 * TwitterOAuthContext for one of three paths: the APP flow, the WEB flow with a request token or
 * user/password, or the application-only client-credentials flow. It hands that context to
 * OAuthBase.GetAuth and reads the resulting token back from the same context.
 */
using System;
using System.Net;
using System.Security;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Microsoft.Win32;

using MelmeTro.oputils;
using MelmeTro.oputils.oauth;

using CertStore;

namespace MelmeTro.TwitterOps
{
public class Auth : MIRORELOperation
{
	/* Info() - Required method for AddIn. */
	public String Info()
	{
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Authenticate to Twitter service. Gets the XAuth Token and Secret key associated with the User and Password provided.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.USERREQ);
	        infile.Add(Core.PASSREQ);
	        infile.Add("<input name='verifier' desc='The verifier code. Only available for OAUTH v1.0.'/>");
	        infile.Add("<input name='authtoken' desc='The request token. Only available for OAUTH v1.0.'/>");
	        infile.Add("<input name='secret_key' desc='The request token secret. Only available for OAUTH v1.0.'/>");
	        infile.Add("<input name='oauth_client_id' desc='The consumer key for your twitter app.'/>");
	        infile.Add("<input name='oauth_client_secret' desc='The consumer secret key for your twitter app.'/>");
	        infile.Add("<input name='authmode' desc='Enter either APP or WEB. The mode to get auth request. If you choose the App mode, you do not need specify the verifier, token, secret_key both. It will launch your browser and auth your account. Only available for OAUTH v1.0.' def='APP'/>");
	        infile.Add("<input name='use_app_only_authentication' desc='Boolean indicating if you retrieving a token for an Application Only Login.' default='false'/>");
            infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.AUTH_OUTPUTS);
	      infile.Add("</mirorel:info>");
        String s = infile.GetData();

	    return s;
	}

	public void Exec(MIRORELContext ctx)
	{

	    if(MirorelUtils.IsDebug()){
	      MirorelUtils.LogInputs(ctx, null);
	    }

	    TwitterOAuthContext octx = new TwitterOAuthContext(ctx);

		// The client id and secret are required on every path, including app-only authentication.
		if(MirorelUtils.IsEmpty(ctx.GetInput("oauth_client_id")) || MirorelUtils.IsEmpty(ctx.GetInput("oauth_client_secret")))
		{
		  throw new OperationException("A Client ID and Client Secret must be specified.");
		}

		// An empty authmode falls back to Web, and the value is upper-cased, so 'app', 'App' and
		// 'APP' all select the same branch. Any other value, such as 'desktop', is rejected.
		String action = MirorelUtils.GetValue(ctx.GetInput("authmode"), "Web").ToUpper();
		if(!(action.Equals("APP") || action.Equals("WEB")))
		{
		  throw new OperationException("Please enter either APP or WEB as the AuthMode.");
		}

	    octx.SetSuccessMsg("Twitter Authorization Successful!");
	    octx.SetFailedMsg("Twitter Authorization Failed!");


		// use_app_only_authentication defaults to false, so the APP/WEB branch runs unless it is
		// true. When it is true, authmode is still validated above but otherwise ignored.
		if(!MirorelUtils.GetBool(ctx.GetInput("use_app_only_authentication"),false)){
		    if(action.Equals("APP"))
		    {
	            // The APP flow uses a loopback callback URL.
	            octx.SetCallbackURL("http://127.0.0.1/");

	          OAuthBase.GetAuth(octx, ctx ,true, 1);
		    }
		    else
		    {
		      // The WEB flow throws only when authtoken, user and password are all empty. A user
		      // alone or a password alone is enough to pass this check.
		      if(MirorelUtils.IsEmpty(ctx.GetInput("authtoken")))
		      {
		        if(MirorelUtils.IsEmpty(ctx.GetInput("user")) && MirorelUtils.IsEmpty(ctx.GetInput("password")))
		        {
		          throw new OperationException("Either user/password or auth token/token_secret must be specified.");
		        }
		      }
		      // The token is set from authtoken even when that input is empty.
		      octx.SetToken(ctx.GetInput("authtoken"));

	          OAuthBase.GetAuth(octx, ctx ,true, 0);
		    }
		}else{
	      // In the app-only flow, the context is switched to version 2.0, pointed at the oauth2
	      // token endpoint and given grant_type=client_credentials in its parameters before
	      // GetAuth runs.
	      octx.SetVersion("2.0");
	      octx.SetAccessTokenURL("https://api.twitter.com/oauth2/token");

	      QueryParams nvc = octx.GetParameters();
	      nvc.Add("grant_type","client_credentials");
	      octx.SetParameters(nvc);

          OAuthBase.GetAuth(octx, ctx ,true, 0);
		}

		// The grant type is read back from the context after GetAuth. A client-credentials token
		// is wrapped by ToBearerToken, and any other token is output unchanged.
		if(octx.GetGrantType().Equals("client_credentials"))
		{
	      ctx.SetOutput("access_token", MirorelUtils.ToBearerToken(octx.GetToken()));
		}else{
	      ctx.SetOutput("access_token", octx.GetToken());
		}

	  ctx.SetOutput("secret_key", octx.GetTokenSecret());


	  ctx.PushItem();

	}

/*
* Constructor.
*/
public Auth()
{}
}
}
