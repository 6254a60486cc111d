/*
 * Fetches the authenticated account's settings from the Twitter API and emits them as one output
 * item. Exec stores the context in the shared _ctx field that DoWork and the inherited Core
 * helpers read, so it must be set before DoWork runs. DoWork checks the firewall and proxy,
 * applies the common inputs, sends a signed GET, parses the body as JSON and pushes the account
 * outputs.
 */
using System;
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
public class AccountSettings : Core, MIRORELOperation
{
	/// <summary>
	/// Any failure inside DoWork, including the errors DoWork raises itself, is rewrapped by
	/// ThrowHttpStatusError. The finally block disposes the HTTP and JSON objects whether or not
	/// the call succeeded.
	/// </summary>
	public void Exec(MIRORELContext ctx)
	{
		try{

		this._ctx = ctx;
		this.DoWork();

		}
		catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}
		finally
		{
		  this._https.Dispose();
		  this._json1.Dispose();
		}

	}


	public void DoWork()
	{

	    if(MirorelUtils.IsDebug()){
	      MirorelUtils.LogInputs(this._ctx, null);
	    }

	    //Check Firewall
	    CheckFirewall();
	    CheckProxy();
	    SetCommonInput();

	    String url = "https://api.twitter.com/1.1/account/settings.json";

		try
		{
	      // The call takes no query parameters. The body is read afterwards from _https, not from
	      // the value Request returns.
	      this._twOAuthContext.Request(this._https, "GET", url, new QueryParams(), this._ctx);

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}


        this._json1.SetSetting("ReturnRawString=False");
        bool validJson = false;

        try{

			this._json1.SetJsonMode(true);

		    this._json1.SetJson(ByteArrayToString(this._https.GetResponse()));
		    this._json1.SetJSONPath(@"/json");

		    // As with the message operations, a body that fails to parse is thrown rather than
		    // ignored.
		    validJson = true;

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}

		//Push Message Outputs
		if(validJson){
	      this.PushAccountSettingOutputs(@"/json", "");
		}


      // An item is pushed only after the body has been parsed.
      this._ctx.PushItem();

}

	/* Info() - Required method for AddIn. */
	public String Info()
	{
        // Keep the outputs declared here in step with the names PushAccountSettingOutputs writes
        // in DoWork.
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Shows general information about the currently authenticated user.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.GetAccountOutptus(""));
	      infile.Add("</mirorel:info>");

        String s = infile.GetData();

	    return s;
	}



/*
* Constructor.
*/
public AccountSettings()
{}
}
}
