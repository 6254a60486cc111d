/*
 * Retrieves a single direct message by id with a signed GET and emits it as one item. The sender
 * and recipient objects are flattened into prefixed outputs, and the message's entities are
 * emitted alongside. Exec stores the context in _ctx for DoWork and the Core helpers, reports
 * failures through ThrowHttpStatusError and disposes the HTTP and JSON objects in its finally
 * block.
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
public class DirectMessageGet : Core, MIRORELOperation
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

	    String idString = MirorelUtils.EncodeToRFC3986String(_ctx.GetInput("id").Trim());
	    String url = "https://api.twitter.com/1.1/direct_messages/show.json";

         QueryParams nvc = new QueryParams();
         nvc.Add("id", _ctx.GetInput("id"));

        // include_entities is forwarded only when it is non-empty; otherwise the parameter is left
        // out of the request.
        if(!MirorelUtils.IsEmpty(_ctx.GetInput("include_entities")))
        {
         nvc.Add("include_entities", _ctx.GetInput("include_entities"));
        }


		try
		{
	      response = this._twOAuthContext.Request(this._https, "GET", url, nvc, this._ctx);

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}


        this._json1.SetSetting("ReturnRawString=False");
        // A GET that returns an empty string produces no item and no error.
        if(!response.Equals(""))
        {

            bool validJson = false;

	        try{

				this._json1.SetJsonMode(true);

			    this._json1.SetJson(ByteArrayToString(this._https.GetResponse()));
			    this._json1.SetJSONPath(@"/json");

			    validJson = true;

			}catch(System.Exception e)
			{
			  throw new OperationException("Invalid response detected! Please check the logfile for details.");
			}

			//Push Message Outputs
			if(validJson){
		      // The message fields are pushed unprefixed, while the nested sender and recipient
		      // objects get the sender_ and recipient_ prefixes that Info declares through
		      // GetUserOutputs. Renaming a prefix on one side and not the other makes the declared
		      // outputs differ from the ones actually set.
		      this.PushChildOutputs(@"/json", "");
			  this.PushChildOutputs(@"/json/sender", "sender_");
			  this.PushChildOutputs(@"/json/recipient", "recipient_");
		      this.PushEntityOutputs(@"/json", "");
		    }

	      this._ctx.PushItem();

		}
}

	/* Info() - Required method for AddIn. */
	public String Info()
	{
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Retrieves direct messages that have been received by the authenticated author.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='id' desc='The id of the direct message to get.' required='true' />");
	        infile.Add("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
	        infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.GetMessageOutputs(""));
	        infile.Add(Core.GetEntityOutputs(""));
	        infile.Add(Core.GetUserOutputs("sender_"));
	        infile.Add(Core.GetUserOutputs("recipient_"));
	      infile.Add("</mirorel:info>");
        String s = infile.GetData();

	    return s;
	}



/*
* Constructor.
*/
public DirectMessageGet()
{}
}
}
