/*
 * Creates a task list. The required title goes into a QueryParameters set, BuildJsonData turns
 * that set into a JSON body, and the body is sent with REQUEST_INSERT and the JSON content type to
 * the user's lists URL. Every top-level field of the response becomes an output, and one item is
 * pushed, named after the input title.
 */
using nsoftware.IPWorks;
using App.Pairs;
using System;
using System.Collections.Generic;

namespace MelmeTro.GoogleOps 
{ 
	public class TaskListsInsert : TaskCore, RSBOperation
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
			string URL = TURL + "users/@me/lists/";
		
			Client = new GoogleClient(ctx);
		
			//Common Query Parameter to all operation.
			//ONLY GOOGLE TASKS API Parameter...
			string Title = ctx.GetInput("title");
			// A missing title throws before any body is built or request is sent.
			if (ApiHelper.jI(Title)) //if required parameter not exist
			{
				throw new OperationException("The 'title' parameter must be specified.");
			}
			
			//Json to send
			QueryParameters jsonData = new QueryParameters();
			
			//Mandatory...
			jsonData.qS("title", Title);

			// The body carries only the title the caller supplied.
			string jsonToSend = this.BuildJsonData(jsonData);
			
			string res = "";
			//Send Request...
    		try
    		{
    			// Unlike the GET calls, this overload also takes the body and the content type;
    			// the two nulls fill the parameters that sit between the URL and the content type.
    			res = HttpRequest(REQUEST_INSERT,jsonToSend,AuthToken,URL,null,null,JSON_CONTENT_TYPE);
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

			// XPath "/json/" selects the root object, so the loop below copies each top-level
			// field of the created list.
			_jparser.XPath = "/json/";
			int TotElements = _jparser.Count;
			for(int e=0; e < TotElements; e++)
			{
				String _value = _jparser.get_Value(e);
				ctx.SetOutput(_jparser.get_Attribute(e), _value);
			}
			// The item name uses the input title, not the title in the response, so title
			// "Groceries" gives "Insert List Groceries".
			ctx.PushItem("Insert List " + Title);
		}
		
		public string Info()
		{
			InfoBuilder SB = new InfoBuilder();
SB.qB("<rsb:info desc='Insert a task list in a Google account.'>");
SB.qB(NS);
SB.qB(IN_AUTHTOKEN);
SB.qB(IN_EMAIL);
SB.qB(IN_PASS);
SB.qB(IN_CORE_COMMON);
SB.qB(IN_SHARE_AUTH_TOKEN);
SB.qB(IN_API_KEY);   
SB.qB("<input name=title           desc='The task list title.' required='true'/>");
SB.qB("<output name=kind           desc='The type of the resource.'/>");
SB.qB("<output name=id             desc='The task list identifier.'/>");
SB.qB("<output name=title          desc='The title of the task list.'/>");
SB.qB("<output name=updated        desc='The last modification time of the task list.'/>");
SB.qB("<output name=selflink       desc='The URL pointing to this task list. Used to retrieve, update, or delete this task list.'/>");
SB.qB("<output name=etag           desc='The ETag of the resource.'/>");
SB.qB("</rsb:info>");
			string InfoRes = SB.jq();	
			return InfoRes;
		}
	}
}
