/*
 * Updates a task list. The required id is appended to the lists path, and a JSON body holding the
 * optional title plus the id is sent with REQUEST_UPDATE and the JSON content type. The fields of
 * the returned list become outputs, and one item is pushed, named after the title in the response.
 */
using nsoftware.IPWorks;
using App.Pairs;
using System;
using System.Collections.Generic;

namespace MelmeTro.GoogleOps 
{ 
	public class TaskListsUpdate : TaskCore, RSBOperation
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
			string Id = ctx.GetInput("id");
			// A missing id stops the operation before any body is built or request is sent.
			if (ApiHelper.jI(Id)) //if required parameter not exist
			{
				throw new OperationException("The 'id' parameter must be specified.");
			}
			URL = URL + Id;
			
			//Build Query Parameter
			string Title = ctx.GetInput("title");
			
			//Json to send
			QueryParameters jsonData = new QueryParameters();
			
			//Mandatory...
			if (Title != null) jsonData.qS("title", Title);
			// The id is always placed in the body as well as in the path. The title, just above,
			// is added whenever GetInput returned something other than null, so an empty title is
			// still sent.
			jsonData.qS("id", Id);

			string jsonToSend = this.BuildJsonData(jsonData);
			
			string res = "";
			//Send Request...
    		try
    		{
    			// The body and JSON content type go with the update request; the two nulls fill
    			// the parameters between the URL and the content type.
    			res = HttpRequest(REQUEST_UPDATE,jsonToSend,AuthToken,URL,null,null,JSON_CONTENT_TYPE);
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

			_jparser.XPath = "/json/";
			int TotElements = _jparser.Count;
			// Title is reset so the item name comes only from the response. If the response has no
			// "title" field, the name ends at "Update List ".
			Title = "";
			for(int e=0; e < TotElements; e++)
			{
				String _value = _jparser.get_Value(e);
				ctx.SetOutput(_jparser.get_Attribute(e), _value);
				if (_jparser.get_Attribute(e).Equals("title"))
				{
					Title = _jparser.get_Value(e);
				}
			}
			// If the response's title is "Work", the item is pushed as "Update List Work".
			ctx.PushItem("Update List " + Title);
		}
		
		public string Info()
		{
			InfoBuilder SB = new InfoBuilder();
SB.qB("<rsb:info desc='Update a task list in a Google account.'>");
SB.qB(NS);
SB.qB(IN_AUTHTOKEN);
SB.qB(IN_EMAIL);
SB.qB(IN_PASS);
SB.qB(IN_CORE_COMMON);
SB.qB(IN_SHARE_AUTH_TOKEN);
SB.qB(IN_API_KEY);  
SB.qB("<input name=id              desc='The task list identifier.' required='true'/>");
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
