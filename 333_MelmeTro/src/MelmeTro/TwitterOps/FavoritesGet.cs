/*
 * Lists up to 200 favorited statuses per call and emits one item per status. DoWork turns the
 * optional filter and paging inputs into query parameters, sends a signed GET and parses the body.
 * NextPage then walks the JSON array, pushing each status with its entities, its author under the
 * from_user_ prefix and its place under the place_ prefix. Exec sets _ctx first and disposes the
 * HTTP and JSON objects afterwards.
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
public class FavoritesGet : Core, MIRORELOperation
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

	    String url = "https://api.twitter.com/1.1/favorites/list.json";

        QueryParams nvc = new QueryParams();
        if(!MirorelUtils.IsEmpty(_ctx.GetInput("min_id")))
         nvc.Add("since_id", _ctx.GetInput("min_id"));

		// nextpagetoken overrides max_id, and both are sent as the API's max_id.
		if(!MirorelUtils.IsEmpty(_ctx.GetInput("nextpagetoken")))
	      nvc.Add("max_id", _ctx.GetInput("nextpagetoken"));
		else
		{
          if(!MirorelUtils.IsEmpty(_ctx.GetInput("max_id")))
            nvc.Add("max_id", _ctx.GetInput("max_id"));
		}

        // user_id and screen_name are each forwarded when non-empty, so both may be sent together.
        if(!MirorelUtils.IsEmpty(_ctx.GetInput("user_id")))
         nvc.Add("user_id", _ctx.GetInput("user_id"));

        if(!MirorelUtils.IsEmpty(_ctx.GetInput("screen_name")))
         nvc.Add("screen_name", _ctx.GetInput("screen_name"));

		String includeEntities = _ctx.GetInput("include_entities");

        // include_entities is sent only for the exact, case-sensitive value "true". Values such as
        // "True", "1" or "false" leave it out.
        if(includeEntities.Equals("true"))
        {
         nvc.Add("include_entities", includeEntities);
        }
        //total 200 items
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

        // No empty-body check comes before parsing here.
        try{

			this._json1.SetJsonMode(true);

		    this._json1.SetJson(ByteArrayToString(this._https.GetResponse()));
		    this._json1.SetJSONPath(@"/json");

		    validJson = true;

		}catch(System.Exception e)
		{
			ThrowHttpStatusError(MirorelUtils.AppendMessage(e));
		}

		//Push Message Outputs
		if(validJson){
	      // Items are pushed only when the body parsed; a parse error is reported as an error.
	      this.NextPage();
		}
}

    //Next Page
    void NextPage()
    {
         // The loop uses this count as the array length and visits /json/[1] through /json/[count]
         // with 1-based indexes.
         int count = this._json1.GetInt32();
	     int i = 1;

	     while(i <= count)
	     {

         // An id that reads as the text "null" skips the nextpage and idlong outputs, so
         // long.Parse is never called on it. The rest of the item is still pushed.
         if(!GetJsonText(@"/json/[" + i + "]" + "/id").Equals("null"))
         {
	       // nextpage is the id minus one. For id 200 it is 199, and passing it back as
	       // nextpagetoken requests statuses with ids up to 199.
	       this._ctx.SetOutput("nextpage", (long.Parse(GetJsonText(@"/json/[" + i + "]" + "/id")) - 1).ToString());
	       this._ctx.SetOutput("idlong", GetJsonText(@"/json/[" + i + "]" + "/id"));
	     }

         this.PushChildOutputs(@"/json/[" + i + "]", "");
	     this.PushEntityOutputs(@"/json/[" + i + "]", "");

	     this.PushChildOutputs(@"/json/[" + i + "]/user", "from_user_");
	     this.PushChildOutputs(@"/json/[" + i + "]/place", "place_");

	     // from_user is set from the author's screen_name only when that value is non-empty.
	     String fromUser = GetJsonText(@"/json/[" + i + "]/user/screen_name");
	     if(!MirorelUtils.IsEmpty(fromUser))
	     {
	       this._ctx.SetOutput("from_user", fromUser);
	     }

		  this._ctx.PushItem();
		  i++;
	     }
    }

	/* Info() - Required method for AddIn. */
	public String Info()
	{
        // The from_user_ and place_ prefixes declared here must match the ones NextPage uses.
        TextBuilder infile = new TextBuilder();
	      infile.Add("<mirorel:info desc='Retrieves the favorites for a given user or the authenticated user if none is specified.'>");
	        infile.Add(Core.NS);
	        infile.Add(Core.OAUTH_INPUTS);
	        infile.Add("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID.' />");
	        infile.Add("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
	        infile.Add("<input name='user_id' desc='The id of the user to return results for.' />");
	        infile.Add("<input name='screen_name' desc='The screen name of the user to return results for.' />");
	        infile.Add("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
	        infile.Add(Core.COMMOM_INPUTS);
	        infile.Add(Core.GetEntityOutputs(""));
	        infile.Add(Core.GetStatusOutputs(""));
	        infile.Add(Core.GetUserOutputs("from_user_"));
	        infile.Add(Core.GetPlaceOutputs("place_"));
	      infile.Add("</mirorel:info>");

        String s = infile.GetData();

	    return s;
	}

/*
* Constructor.
*/
public FavoritesGet()
{}
}
}
