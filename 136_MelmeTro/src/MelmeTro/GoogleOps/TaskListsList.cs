/*
 * Lists the task lists of the authorized account. The URL gets only the optional maxResults and
 * pageToken parameters. The response's items array is walked entry by entry: each entry's fields
 * become outputs and the entry is pushed as its own item, with the page token repeated on each
 * one. Info describes the two optional inputs and the per-list outputs.
 */
using nsoftware.IPWorks;
using App.Pairs;
using System;
using System.Collections.Generic;

namespace MelmeTro.GoogleOps 
{ 
	public class TaskListsList : TaskCore, RSBOperation
	{
		public void Exec(RSBContext ctx) 
		{
			//Init
			if (!ApiHelper.jj()) ApiHelper.kd(ctx, null); 

			this.Context = ctx;
			
			// Authenticate to Google and obtain OAuth Access token
			string AuthToken;
			AuthToken = Authorize(ctx, SERVICE);
			
			// Assign URL to TURL var
			string URL = TURL + "users/@me/lists";
		
			Client = new GoogleClient(ctx);
			//Build Query Parameter
			string MaxResults = ctx.GetInput("maxresults");
			string PageToken = ctx.GetInput("pagetoken");

			// When maxresults is given, it opens the query string with "?".
			if (!ApiHelper.jI(MaxResults)) URL = URL + "?maxResults=" + MaxResults;
			// The separator depends on whether "?" is already in the URL. With maxresults 20 and
			// pagetoken T, the URL ends "lists?maxResults=20&pageToken=T". With only pagetoken, it
			// ends "lists?pageToken=T".
			if (!ApiHelper.jI(PageToken)) URL = URL + (URL.IndexOf("?")>0 ? "&" : "?") + "pageToken=" + PageToken;

			string res = "";
			//Send Request...
    		try
    		{
    			res = HttpRequest(REQUEST_GET,null,AuthToken,URL);
    		}
    		catch (RSBException e) //error 40X tuser
    		{
    			if (!ApiHelper.jI(res))
    			{
    				throw new OperationException(res);
    			}
    			ParseJSONException(e);
    		}
		
    		//Response...
    		_jparser = new EJSON();
			_jparser.Conversion = true;
			_jparser.Config("CacheContent=true");
			_jparser.Config("ReturnRawString=false");
			_jparser.InputMessage = res;
    
			// The page token is read before XPath moves into the items array and is output with
			// every pushed list.
			string nextpagetoken = this.GetJsonText("/json/nextPageToken/");

			_jparser.XPath = "/json/items";
			int TotElements = _jparser.Count;
			// Entries are addressed starting at 1 and pushed as "List 1", "List 2" and so on. If
			// items is empty or missing, the loop never runs and no item is pushed.
			for(int c=1; c <= TotElements; c++)
			{
				_jparser.XPath = "/json/items/[" + c + "]";

				// At one entry, Count is the number of its fields, and each field becomes an
				// output with the same name.
				for(int e=0; e < _jparser.Count; e++)
				{
					String _value = _jparser.get_Value(e);
					ctx.SetOutput(_jparser.get_Attribute(e), _value);
				}
				ctx.SetOutput("nextpagetoken",nextpagetoken);
				ctx.PushItem("List " + c);
				_jparser.XPath = "/json/items/[" + c + "]"; //load original path
			}
		}
		
		public string Info()
		{
			InfoBuilder SB = new InfoBuilder();
SB.qB("<rsb:info desc='List all task lists in a Google account.'>");
SB.qB(NS);
SB.qB(IN_AUTHTOKEN);
SB.qB(IN_EMAIL);
SB.qB(IN_PASS);
SB.qB(IN_CORE_COMMON);
SB.qB(IN_SHARE_AUTH_TOKEN);
SB.qB(IN_API_KEY);        
SB.qB("<input name=maxresults      desc='The maximum number of elements to return with this request.'/>");
SB.qB("<input name=pagetoken       desc='Token specifying the result page to return.'/>");
SB.qB("<output name=kind           desc='The type of the resource.'/>");
SB.qB("<output name=id             desc='The task list identifier.'/>");
SB.qB("<output name=title          desc='The title of the task list.'/>");
SB.qB("<output name=updated        desc='The last modification time of the task list.'/>");
SB.qB("<output name=selflink       desc='The URL pointing to this task list. Used to retrieve, update, or delete this task list.'/>");
SB.qB("<output name=nextpagetoken  desc='The token that can be used to request the next page of this result.'/>");
SB.qB("</rsb:info>");
			string InfoRes = SB.jq();	
			return InfoRes;
		}
	} }
