/*
 * Lists up to 200 direct messages sent by the authenticated user per call and emits one item per
 * message. DoWork maps the optional min_id, max_id, nextpagetoken and include_entities inputs onto
 * API query parameters and sends a signed GET. When the response is non-empty and parses, NextPage
 * walks the JSON array and pushes an item for each element. Exec sets the shared _ctx field before
 * DoWork and disposes the HTTP and JSON objects in its finally block.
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
public class DirectMessageSent : Core, MIRORELOperation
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
	    SetCommonInput();

	    String url = "https://api.twitter.com/1.1/direct_messages/sent.json";

        QueryParams nvc = new QueryParams();
        // min_id is renamed to since_id for the API.
        if(!MirorelUtils.IsEmpty(_ctx.GetInput("min_id")))
         nvc.Add("since_id", _ctx.GetInput("min_id"));

		// nextpagetoken wins over max_id: if both are set, only nextpagetoken is sent, as max_id.
		if(!MirorelUtils.IsEmpty(_ctx.GetInput("nextpagetoken")))
	      nvc.Add("max_id", _ctx.GetInput("nextpagetoken"));
		else
		{
          if(!MirorelUtils.IsEmpty(_ctx.GetInput("max_id")))
            nvc.Add("max_id", _ctx.GetInput("max_id"));
		}

        if(!MirorelUtils.IsEmpty(_ctx.GetInput("include_entities")))
        {
         nvc.Add("include_entities", _ctx.GetInput("include_entities"));
        }

        //total 200 rows
        nvc.Add("count", "200");

		try
		{
	      this._twOAuthContext.Request(this._https, "GET", url, nvc, this._ctx);

		}catch(System.Exception e)
		{
		  ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}

        this._json1.SetSetting("ReturnRawString=False");
        bool validJson = false;

        // With an empty body, NextPage is not called and no item is pushed.
        if(this._https.GetResponse().Length > 0)
        {
	        try{

				this._json1.SetJsonMode(true);

			    this._json1.SetJson(ByteArrayToString(this._https.GetResponse()));
			    this._json1.SetJSONPath(@"/json");

			    validJson = true;

			}catch(System.Exception e)
			{
			  // The parse error detail is dropped in favour of a fixed message.
			  throw new OperationException("Invalid response detected! Please check the logfile for details.");
			}

			//Push Message Outputs
			if(validJson){
		      this.NextPage();
			}

	      }

}

    //Next Page
    void NextPage()
    {
         // The loop takes this count as the number of array elements and addresses them with
         // 1-based paths, /json/[1] through /json/[count]. A count of 0 pushes nothing.
         int count = this._json1.GetInt32();
	     int i = 1;

	     while(i <= count)
	     {
	      // Each item's nextpage is its own id minus one; for example, id 5001 gives 5000. Fed
	      // back as nextpagetoken, that value becomes max_id for the next request. A non-numeric
	      // id makes long.Parse throw, which aborts the remaining items.
	      this._ctx.SetOutput("nextpage", (long.Parse(GetJsonText(@"/json/[" + i + "]" + "/id")) - 1).ToString());
	      this._ctx.SetOutput("idlong", GetJsonText(@"/json/[" + i + "]" + "/id"));

	      // Outputs are set on the context before PushItem, so every SetOutput in this iteration
	      // lands in the same item.
	      this.PushChildOutputs(@"/json/[" + i + "]", "");
	      this.PushChildOutputs(@"/json/[" + i + "]/sender", "sender_");
	      this.PushChildOutputs(@"/json/[" + i + "]/recipient", "recipient_");
	      this.PushEntityOutputs(@"/json/[" + i + "]", "");
	      this._ctx.PushItem();
	      i++;
	     }
		  return;
    }

	/* Info() - Required method for AddIn. */
	public String Info()
	{
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Retrieves direct messages that have been sent by the authenticated author.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
	        infile.Add("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
	        infile.Add("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
	        infile.Add("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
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
public DirectMessageSent()
{}
}
}
