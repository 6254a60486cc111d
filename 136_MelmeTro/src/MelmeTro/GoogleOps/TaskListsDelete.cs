/*
 * Deletes one task list. After authorizing, it sends REQUEST_DELETE to TURL + "users/@me/lists/" +
 * id and reports success by checking the status string the client returns. Info describes the
 * single required id input and the success output.
 */
using nsoftware.IPWorks;
using App.Pairs;
using System;
using System.Collections.Generic;

namespace MelmeTro.GoogleOps 
{ 
	public class TaskListsDelete : TaskCore, RSBOperation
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

			//Build Query Parameter
			string Id = ctx.GetInput("id");
			// A missing id stops the operation before any request is sent.
			if (ApiHelper.jI(Id)) //if required parameter not exist
			{
				throw new OperationException("The 'id' parameter must be specified.");
			}
			URL += Id;

			string res = "";
			//Send Request...
    		try
    		{
    			// No body is sent; the request is defined only by the list id in the path.
    			res = HttpRequest(REQUEST_DELETE,null,AuthToken,URL);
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
			ctx.SetOutput("success", ApiHelper.jY(Client.jM().Equals("HTTP/1.1 204 No Content")));
			// success is true only when Client.jM() exactly equals "HTTP/1.1 204 No Content"; any
			// other text gives false. The item is named after the id, so id "abc" is pushed as
			// "Delete List abc".
			ctx.PushItem("Delete List " + Id);
		}
		
		public string Info()
		{
			InfoBuilder SB = new InfoBuilder();
SB.qB("<rsb:info desc='Delete a task list in a Google account.'>");
SB.qB(NS);
SB.qB(IN_AUTHTOKEN);
SB.qB(IN_EMAIL);
SB.qB(IN_PASS);
SB.qB(IN_CORE_COMMON);
SB.qB(IN_SHARE_AUTH_TOKEN);
SB.qB(IN_API_KEY);  
SB.qB("<input name=id              desc='The task list identifier.' required='true'/>");
SB.qB("<output name=success        desc='Delete task list success or not.'/>");
SB.qB("</rsb:info>");
			string InfoRes = SB.jq();	
			return InfoRes;
		}
	} }
