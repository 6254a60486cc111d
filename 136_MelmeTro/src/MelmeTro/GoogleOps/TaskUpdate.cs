/*
 * Updates one task in a task list. Both the list id and the task id are required and form the
 * path. The JSON body holds whichever of title, notes, due and status were supplied, plus the task
 * id, and is sent with REQUEST_UPDATE and the JSON content type. The fields of the returned task
 * become outputs, and one item is pushed, named after the title in the response.
 */
using nsoftware.IPWorks;
using App.Pairs;
using System;

namespace MelmeTro.GoogleOps 
{ 
	public class TaskUpdate : TaskCore, RSBOperation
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
			string URL = TURL + "lists/";
		
			Client = new GoogleClient(ctx);
		
			//Common Query Parameter to all operation.
			//ONLY GOOGLE TASKS API Parameter...
			string TaskListId = ctx.GetInput("tasklistid");
			string TaskId = ctx.GetInput("taskid");
			// If either id is missing, the operation fails with one message that names both,
			// before any request is sent.
			if (ApiHelper.jI(TaskListId) || ApiHelper.jI(TaskId)) //if required parameter not exist
			{
				throw new OperationException("The 'tasklistid' and 'taskid' parameter must be specified.");
			}
			// With tasklistid "L1" and taskid "T9", the path becomes TURL + "lists/L1/tasks/T9".
			URL = URL + TaskListId + "/tasks/" + TaskId;
			
			//Build Query Parameter
			string Title = ctx.GetInput("title");
			string Notes = ctx.GetInput("notes");
			string Due = ctx.GetInput("due");
			string Status = ctx.GetInput("status");
			
			//Json to send
			QueryParameters jsonData = new QueryParameters();
			
			//Mandatory...
			if (Title != null) jsonData.qS("title", Title);
			// Each optional field goes into the body only when its input is not null; fields left
			// out are not sent at all. For example, giving only status "completed" produces a body
			// with just status and id.
			if (Notes != null) jsonData.qS("notes", Notes);
			if (Due != null) jsonData.qS("due", Due);
			if (Status != null) jsonData.qS("status", Status);

			// The task id is always added to the body, after the optional fields.
			jsonData.qS("id", TaskId);

			// BuildJsonData from the base class turns the collected parameters into the JSON
			// string that is sent.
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
			// Title is reused for the response: it is reset here so the item name reflects the
			// title the response returns, not the input.
			Title = "";
			for(int e=0; e < TotElements; e++)
			{
				String _value = _jparser.get_Value(e);
				ctx.SetOutput(_jparser.get_Attribute(e), _value);
				// The match on "title" is exact and case-sensitive. If the response has no such
				// field, the item is pushed as "Update Task " with nothing after it.
				if (_jparser.get_Attribute(e).Equals("title"))
				{
					Title = _jparser.get_Value(e);
				}
			}
			ctx.PushItem("Update Task " + Title);
		}
		
		/// <summary>
		/// The status values listed here appear only in this description; Exec sends whatever
		/// status text the caller supplies.
		/// </summary>
		public string Info()
		{			
			InfoBuilder SB = new InfoBuilder();
SB.qB("<rsb:info desc='Update a task in a Google account.'>");
SB.qB(NS);
SB.qB(IN_AUTHTOKEN);
SB.qB(IN_EMAIL);
SB.qB(IN_PASS);
SB.qB(IN_CORE_COMMON);
SB.qB(IN_SHARE_AUTH_TOKEN);
SB.qB(IN_API_KEY);   
SB.qB("<input name=taskid          desc='The task identifier.' required='true'/>");
SB.qB("<input name=tasklistid      desc='The task list identifier.' required='true'/>");
SB.qB("<input name=title           desc='The title of the task.'/>");
SB.qB("<input name=notes           desc='Notes describing the task.'/>");
SB.qB("<input name=due             desc='Due date of the task (as an RFC 3339 timestamp). For instance: 2010-10-15T11:03:47.681Z'/>");
SB.qB("<input name=status          desc='Status of the task. This is either needsAction or completed.' values='needsAction,completed'/>");
SB.qB("<output name=kind           desc='The type of the resource.'/>");
SB.qB("<output name=id             desc='The task identifier.'/>");
SB.qB("<output name=etag           desc='The ETag of the resource.'/>");
SB.qB("<output name=title          desc='The title of the task.'/>");
SB.qB("<output name=updated        desc='The last modification time of the task.'/>");
SB.qB("<output name=selflink       desc='The URL pointing to this task. Used to retrieve, update, or delete this task.'/>");
SB.qB("<output name=parent         desc='The parent task identifier. This field is omitted if it is a top-level task. This field is read-only.'/>");
SB.qB("<output name=position       desc='String indicating the position of the task among its sibling tasks under the same parent task or at the top level.'/>");
SB.qB("<output name=notes          desc='Notes describing the task.'/>");
SB.qB("<output name=status         desc='Status of the task. This is either needsAction or completed.'/>");
SB.qB("<output name=due            desc='Due date of the task (as an RFC 3339 timestamp).'/>");
SB.qB("<output name=completed      desc='Completion date of the task (as an RFC 3339 timestamp).'/>");
SB.qB("<output name=deleted        desc='Flag indicating whether the task has been deleted. The default is False.'/>");
SB.qB("<output name=hidden         desc='Flag indicating whether the task is hidden.'/>");
SB.qB("</rsb:info>");
			string InfoRes = SB.jq();	
			return InfoRes;
		}
	} }
