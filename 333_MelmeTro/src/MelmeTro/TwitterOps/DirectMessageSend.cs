/*
 * Sends a direct message from the authenticated user with a signed POST and emits the created
 * message as one item, with sender, recipient and entity fields flattened into outputs. Exec
 * stores the context in _ctx, which DoWork and the Core helpers read. It routes every failure
 * through ThrowHttpStatusError and disposes the HTTP and JSON objects in its finally block.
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
public class DirectMessageSend : Core, MIRORELOperation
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
	    // Only text goes through CheckInput. The recipient rule is checked separately below,
	    // because either of two inputs satisfies it.
	    CheckInput("text");
	    SetCommonInput();

	    String url = "https://api.twitter.com/1.1/direct_messages/new.json";

        QueryParams nvc = new QueryParams();
        // At least one recipient input must be non-empty. When both are given, both user_id and
        // screen_name are sent.
        if(MirorelUtils.IsEmpty(_ctx.GetInput("recipient_id")) && MirorelUtils.IsEmpty(_ctx.GetInput("recipient_screen_name")))
          throw new OperationException("Either a recipient_id or recipient_screen_name must be specified when sending a direct message.");

        if(!MirorelUtils.IsEmpty(_ctx.GetInput("recipient_id")))
         nvc.Add("user_id", _ctx.GetInput("recipient_id"));

        if(!MirorelUtils.IsEmpty(_ctx.GetInput("recipient_screen_name")))
         nvc.Add("screen_name", _ctx.GetInput("recipient_screen_name"));

        nvc.Add("text", _ctx.GetInput("text"));

		try
		{
	      this._twOAuthContext.Request(this._https, "POST", url, nvc, this._ctx);

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}


        this._json1.SetSetting("ReturnRawString=False");
        bool validJson = false;

        // Emptiness is tested on the raw response bytes, not on a returned string. An empty body
        // pushes no item.
        if(this._https.GetResponse().Length > 0)
        {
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
		      // The prefixes used here must stay in line with the GetUserOutputs prefixes declared
		      // in Info.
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
	      infile.Add("<mirorel:info desc='Sends a direct message from the authenticated user.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='recipient_screen_name' desc='The Twitter screen name to send the message to.' />");
	        infile.Add("<input name='recipient_id' desc='The Twitter id to send the message to.' />");
	        infile.Add("<input name='text' required='true' desc='The text of the message to send.' />");
	        infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.GetMessageOutputs(""));
	        infile.Add(Core.GetUserOutputs("sender_"));
	        infile.Add(Core.GetUserOutputs("recipient_"));
	        infile.Add(Core.GetEntityOutputs(""));
	      infile.Add("</mirorel:info>");

        String s = infile.GetData();

	    return s;
	}


/*
* Constructor.
*/
public DirectMessageSend()
{}
}
}
