/*
 * Deletes one direct message by id through a signed POST and, when the API returns a body, emits
 * the deleted message's fields as one item. Exec puts the context into the shared _ctx field used
 * by DoWork and the Core helpers. Failures are rewrapped by ThrowHttpStatusError, and the finally
 * block disposes the HTTP and JSON objects.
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
public class DirectMessageDestroy : Core, MIRORELOperation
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
        String response = "";

	    if(MirorelUtils.IsDebug()){
	      MirorelUtils.LogInputs(this._ctx, null);
	    }

	    //Check Firewall
	    CheckFirewall();
	    CheckProxy();
	    CheckInput("id");
	    SetCommonInput();

	    // The id is trimmed and RFC 3986 encoded before it goes into the POST parameters.
	    String idString = MirorelUtils.EncodeToRFC3986String(_ctx.GetInput("id").Trim());
	    String url = "https://api.twitter.com/1.1/direct_messages/destroy.json";

        QueryParams nvc = new QueryParams();
        nvc.Add("id", idString);

		try
		{
	      response = this._twOAuthContext.Request(this._https, "POST", url, nvc, this._ctx);

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}


        this._json1.SetSetting("ReturnRawString=False");
        bool validJson = false;

		// An empty response string skips parsing and pushes no item, so the operation ends without
		// output and without an error.
		if(!response.Equals(""))
		{
	        try{

				this._json1.SetJsonMode(true);

			    this._json1.SetJson(ByteArrayToString(this._https.GetResponse()));
			    this._json1.SetJSONPath(@"/json");

			    validJson = true;

			}catch(System.Exception e)
			{
			  // A parse failure is replaced by a fixed message, and the original exception text is
			  // not carried into it. The resulting OperationException then passes through Exec's
			  // catch like any other error.
			  throw new OperationException("Invalid response detected! Please check the logfile for details.");
			}

			//Push Message Outputs
			if(validJson){
		      // Message fields are pushed unprefixed from /json, matching GetMessageOutputs with
		      // an empty prefix in Info.
		      this.PushChildOutputs(@"/json", "");
			}

	      this._ctx.PushItem();

		}

}

	/* Info() - Required method for AddIn. */
	public String Info()
	{
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Destroys the direct message matching the specified id.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='id' desc='The id of the direct message to destroy.' required='true' />");
	        infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.GetMessageOutputs(""));
	      infile.Add("</mirorel:info>");

        String s = infile.GetData();

	    return s;
	}



/*
* Constructor.
*/
public DirectMessageDestroy()
{}
}
}
