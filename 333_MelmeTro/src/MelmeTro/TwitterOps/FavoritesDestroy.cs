/*
 * Removes a status from the authenticated user's favorites with a signed POST and emits the
 * returned status as one item. Exec sets the shared _ctx field used by DoWork and the Core
 * helpers. It routes failures through ThrowHttpStatusError and disposes the HTTP and JSON objects
 * in its finally block.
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
public class FavoritesDestroy : Core, MIRORELOperation
{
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

	    QueryParams nvc = new QueryParams();
	    // id is checked before the endpoint and common inputs are set up, and before any network
	    // call.
	    CheckInput("id");

	    String url = "https://api.twitter.com/1.1/favorites/destroy.json";
	    SetCommonInput();

	    // id is the only request parameter.
	    nvc.Add("id", _ctx.GetInput("id"));

		try
		{
	      this._twOAuthContext.Request(this._https, "POST", url, nvc, this._ctx);

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}


        // There is no empty-body check, so every response is handed to the JSON parser.
        this._json1.SetSetting("ReturnRawString=False");
        bool validJson = false;

        try{

			this._json1.SetJsonMode(true);

		    // A parse failure is reported as an error, not ignored.
		    this._json1.SetJson(ByteArrayToString(this._https.GetResponse()));
		    this._json1.SetJSONPath(@"/json");

		    validJson = true;

		}catch(System.Exception e)
		{
			ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}

		//Push Message Outputs
		if(validJson){
	      // The status fields come unprefixed from /json, matching GetStatusOutputs with an empty
	      // prefix in Info.
	      this.PushChildOutputs(@"/json", "");
		}

      this._ctx.PushItem();
}

	/* Info() - Required method for AddIn. */
	public String Info()
	{
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Removes a favorite based on id.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='id' desc='The id of the status you want to remove from your favorites.' required='true'/>");
	        infile.Add("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
	        infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.GetStatusOutputs(""));
	      infile.Add("</mirorel:info>");

        String s = infile.GetData();

	    return s;
	}

/*
* Constructor.
*/
public FavoritesDestroy()
{}
}
}
