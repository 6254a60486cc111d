/*
 * Operation that returns an OAuth access token and secret. Exec prepares _input the way
 * Core.CommonSetup begins. It then either outputs the token already resolved by
 * Connection.SetupConnection, or calls twitterAuth with the caller's auth token and key.
 * twitterAuth reports its rows back through FireItem into the inherited results list, and each row
 * is then copied to the output.
 */
using MelmeTro;
using System.Dynamic;
using System;
using CertStore;

namespace MelmeTro.TwitteradoOps
{
  public class GetAccessToken : Core, RSBOperation, RSBCallback
  {
    public void Exec(RSBContext ctx)
    {
	_ctx = ctx;
	_input = ctx.CreateItem ();
	AttributeHelpers.Y (ctx.GetInputItem (), _input, false);
	Connection.SetupConnection(ctx, _input);		


	// When SetupConnection yields a token, one row with twitter:access_token and
	// twitter:secret_key is pushed without calling twitterAuth; nothing is added to results here.
	if (!AttributeHelpers.Hc(_input.GetAttr ("token"))) {
		ItemStore langService = ((ContextAdapter)ctx).GL();
		Record connection = langService.Gx ("_connection");
		ctx.SetOutput ("twitter:secret_key", _input.GetAttr("secret_key"));
		ctx.SetOutput ("twitter:access_token", _input.GetAttr("token"));
		ctx.PushItem ();
	} else {
		try {
			// The caller's authtoken and authkey replace the token and secret set by
			// SetupConnection, and any failure is wrapped in OperationException.
			_input.SetAttr ("token", _input.GetAttr ("authtoken"));
			_input.SetAttr ("secret_key", _input.GetAttr ("authkey"));
			ctx.Call ("twitterAuth", _input, this);
		} catch (Exception ioe) {
			throw new OperationException (ioe);
		}
	}

	int i=0;
	for (;i < results.GI ();i+=1) {
		Record result = (Record)results.Gx(i);
		// The output item's record takes each result's GI() and Gz() values through GJ and Gu, and
		// each result is pushed as its own row.
		Record output = ((ItemAdapter)_ctx.GetOutputItem ()).GY();
		output.GJ (result.GI ());
		output.Gu(result.Gz ());
		_ctx.PushItem ();
	}

    }
    /// <summary>
    /// Describes the inputs and outputs as rsb:info markup assembled through InfoBuilder.
    /// </summary>
    public String Info()
    {
	InfoBuilder sInfo = new InfoBuilder ();
	sInfo.GB ("<rsb:info                     desc='Gets the OAuth token from Facebook.'>");
	sInfo.GB ("<input name='AuthMode'        description='The type of authentication mode to use. Use App for getting authentication tokens via a Windows forms app. Use Web for getting authentication tokens via a Web app.' />");
	sInfo.GB ("<input name='AuthToken'       description='The auth token returned by GetOAuthAuthorizationUrl. Only required for the Web auth mode.'/>");
	sInfo.GB ("<input name='AuthKey'         description='The AuthKey parameter returned by GetOAuthAuthorizationUrl. Only required for the Web auth mode.'/>");
	sInfo.GB ("<input name='Scope'           description='A comma-separated list of permissions to request from the user. Please check the Facebook API for a list of available permissions.'/>");
	sInfo.GB ("<input name='Callback_URL'    description='The URL the user will be redirected to after authorizing your application. Only needed when the auth mode is Web. Note that this must match the site URL and app domain you have specified in your Facebook app settings.'/>");
	sInfo.GB ("<input name='Verifier'        description='The verifier returned from Facebook after the user has authorized your app to have access to their data. This value will be returned as a parameter to the to the callback URL in GetAuthURL.'/>");
	sInfo.GB ("<output name='Token'          description='The access token used for communication with Facebook.'/>");
	sInfo.GB ("<output name='Expires'        description='The remaining lifetime on the access token. A -1 denotes that it will not expire.'/>");
	sInfo.GB ("</rsb:info>");
	return sInfo.HG ();
    }
    public void FireItem(RSBItem item)
    {
	Record busIteminfo = ((ItemAdapter)item).GY();
	results.Add (busIteminfo);
    }
  }
}
