/*
 * Lists up to 200 received direct messages per call and emits one item per message, each carrying
 * a nextpage value for fetching older messages. DoWork builds the query from optional paging and
 * filter inputs and sends a signed GET. If the body is non-empty and parses, DoWork hands off to
 * NextPage, which walks the JSON array and pushes the items. Exec sets the shared _ctx field first
 * and disposes the HTTP and JSON objects afterwards.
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
public class DirectMessageList : Core, MIRORELOperation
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

	    String url = "https://api.twitter.com/1.1/direct_messages.json";

        QueryParams nvc = new QueryParams();
        // The min_id input is sent under the API's since_id name.
        if(!MirorelUtils.IsEmpty(_ctx.GetInput("min_id")))
         nvc.Add("since_id", _ctx.GetInput("min_id"));

		// A nextpagetoken takes precedence over max_id. Both map to the API's max_id, so when both
		// are given the max_id input is dropped.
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

        // skip_status is forwarded only when non-empty, and its value is passed through unchanged.
        if(!MirorelUtils.IsEmpty(_ctx.GetInput("skip_status")))
        {
         nvc.Add("skip_status", _ctx.GetInput("skip_status"));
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

        // An empty body yields no items and no error. A non-empty body that fails to parse raises
        // an OperationException with a fixed message.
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
		      this.NextPage();
			}

	      }

}

    //Next Page
    void NextPage()
    {
         // This count, read after the path was set to /json, is used as the array length. Elements
         // are addressed with 1-based paths, so i runs from 1 through count, giving /json/[1] to
         // /json/[count]; a count of 0 pushes nothing.
         int count = this._json1.GetInt32();
	     int i = 1;

	     while(i <= count)
	     {
	      // nextpage is the message id minus one. An id of 1000 gives 999, which, passed back as
	      // nextpagetoken, becomes max_id and so starts the next page just below this message.
	      // long.Parse throws if the id text is not a number, and the remaining items are then
	      // skipped.
	      this._ctx.SetOutput("nextpage", (long.Parse(GetJsonText(@"/json/[" + i + "]" + "/id")) - 1).ToString());
	      this._ctx.SetOutput("idlong", GetJsonText(@"/json/[" + i + "]" + "/id"));

	      // All SetOutput calls in this iteration land in the item that PushItem closes below.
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
	      infile.Add("<mirorel:info desc='Retrieves direct messages that have been received by the authenticated author.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
	        infile.Add("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
	        infile.Add("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
	        infile.Add("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
	        infile.Add("<input name='skip_status' desc='When set to either true, t or 1 statuses will not be included in the returned user objects.' />");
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
public DirectMessageList()
{}
}
}
