/*
 * Lists the tasks in one Google task list. Exec authorizes, then builds a GET URL under TURL from
 * the required list id and the optional filters, sends it, and pushes one output item for each
 * entry in the response's items array. Authorize, HttpRequest, ParseJSONException, GetJsonText,
 * TURL and the _jparser and Client members are not declared here, so they come from the TaskCore
 * base that the sibling task operations also extend. Info returns the inputs and outputs, which
 * InfoBuilder assembles one line at a time.
 */
using nsoftware.IPWorks;
using App.Pairs;
using System;
using System.Collections.Generic;

namespace MelmeTro.GoogleOps 
{ 
	public class TaskList : TaskCore, RSBOperation
	{
		public void Exec(RSBContext ctx) 
		{
			//Init
			if (!ApiHelper.jj()) ApiHelper.kd(ctx, null); 

			this.Context = ctx;
			
			// Authenticate to Google and obtain OAuth Access token
			string AuthToken;
			// The token returned here is passed to HttpRequest when the request is sent below.
			AuthToken = Authorize(ctx, SERVICE);
			
			// Assign URL to TURL var
			string URL = TURL + "lists/";
		
			Client = new GoogleClient(ctx);
		
			//Common Query Parameter to all operation.
			//ONLY GOOGLE TASKS API Parameter...
			string TaskListId = ctx.GetInput("tasklistid");
			// A missing list id stops the operation before any request is made.
			if (ApiHelper.jI(TaskListId)) //if required parameter not exist
			{
				throw new OperationException("The 'tasklistid' parameter must be specified.");
			}
			// With tasklistid "abc", the path becomes TURL + "lists/abc/tasks".
			URL = URL + TaskListId + "/tasks";
			
			//Build Query Parameter
			string MaxResults = ctx.GetInput("maxresults");
			string PageToken = ctx.GetInput("pagetoken");
			string CompletedMax = ctx.GetInput("completedmax");
			string CompletedMin = ctx.GetInput("completedmin");
			string DueMax = ctx.GetInput("duemax");
			string DueMin = ctx.GetInput("duemin");
			string UpdatedMin = ctx.GetInput("updatedmin");
			bool ShowCompleted = ApiHelper.Q(ctx.GetInput("showcompleted"), true); //true by Default
			bool ShowDeleted = ApiHelper.Q(ctx.GetInput("showdeleted"), false); //false by Default
			bool ShowHidden = ApiHelper.Q(ctx.GetInput("showhidden"), false); //false by Default
		
			//Build Query Parameter
			URL = URL + "?showCompleted=" + ApiHelper.jY(ShowCompleted);
			URL = URL + "&showDeleted=" + ApiHelper.jY(ShowDeleted);
			URL = URL + "&showHidden=" + ApiHelper.jY(ShowHidden);

			// Optional filters are appended in this fixed order, and only when ApiHelper.jI
			// reports false for them. Their values go into the URL exactly as the caller gave
			// them.
			if (!ApiHelper.jI(MaxResults)) URL = URL + "&maxResults=" + MaxResults;
			if (!ApiHelper.jI(PageToken)) URL = URL + "&pageToken=" + PageToken;
			if (!ApiHelper.jI(CompletedMax)) URL = URL + "&completedMax=" + CompletedMax;
			if (!ApiHelper.jI(CompletedMin)) URL = URL + "&completedMin=" + CompletedMin;
			if (!ApiHelper.jI(DueMax)) URL = URL + "&dueMax=" + DueMax;
			if (!ApiHelper.jI(DueMin)) URL = URL + "&dueMin=" + DueMin;
			if (!ApiHelper.jI(UpdatedMin)) URL = URL + "&updatedMin=" + UpdatedMin;

			string res = "";
			//Send Request...
    		try
    		{
    			// On success, res holds the response body that the parser reads below.
    			res = HttpRequest(REQUEST_GET,null,AuthToken,URL);
    		}
    		catch (RSBException e) //error 40X tuser
    		{
    			if (!ApiHelper.jI(res))
    			{
    				throw new OperationException(res);
    			}
    			// The caught RSBException is handed to ParseJSONException from the base class.
    			ParseJSONException(e);
    		}
		
    		//Response...
    		_jparser = new EJSON();
			// Each call gets a fresh parser, configured and then loaded with the response body.
			_jparser.Conversion = true;
			_jparser.Config("CacheContent=true");
			_jparser.Config("ReturnRawString=false");
			_jparser.InputMessage = res;
    
			// The page token is read once, before XPath moves into the items array, and is then
			// repeated as an output on every pushed task.
			string nextpagetoken = this.GetJsonText("/json/nextPageToken/");

			_jparser.XPath = "/json/items";
			// Count at "/json/items" gives the number of array entries. The XPath addresses
			// entries starting at 1, so with three tasks c takes the values 1, 2 and 3. If items
			// is missing or empty, nothing is pushed, and nextpagetoken is never output either.
			int TotElements = _jparser.Count;
			for(int c=1; c <= TotElements; c++)
			{
				_jparser.XPath = "/json/items/[" + c + "]";

				// At a single entry, Count is the number of its fields. Each field name and its
				// value become an output of the same name.
				for(int e=0; e < _jparser.Count; e++)
				{
					String _value = _jparser.get_Value(e);
					ctx.SetOutput(_jparser.get_Attribute(e), _value);
				}
				ctx.SetOutput("nextpagetoken",nextpagetoken);
				// Each entry ends with a push named after its position, so the second task is
				// pushed as "Task 2".
				ctx.PushItem("Task " + c);
				_jparser.XPath = "/json/items/[" + c + "]"; //load original path
			}
		}
		
		/// <summary>
		/// Builds the description in a fixed order: header, the shared inputs from TaskCore
		/// constants, this operation's inputs, its outputs, and the closing tag. The method returns
		/// whatever SB.jq gives back.
		/// </summary>
		public string Info()
		{			
			InfoBuilder SB = new InfoBuilder();
SB.qB("<rsb:info desc='List all tasks in a Google account.'>");
SB.qB(NS);
SB.qB(IN_AUTHTOKEN);
SB.qB(IN_EMAIL);
SB.qB(IN_PASS);
SB.qB(IN_CORE_COMMON);
SB.qB(IN_SHARE_AUTH_TOKEN);
SB.qB(IN_API_KEY);   
SB.qB("<input name=tasklistid      desc='The task list identifier.' required='true'/>");
SB.qB("<input name=maxresults      desc='The maximum number of elements to return with this request.'/>");
SB.qB("<input name=pagetoken       desc='Token specifying the result page to return.'/>");
SB.qB("<input name=completedmax    desc='Upper bound for a task&apos;s completion date (as a RFC 3339 timestamp) to filter by. For instance: 2010-10-15T11:03:47.681Z'/>");
SB.qB("<input name=completedmin    desc='Lower bound for a task&apos;s completion date (as a RFC 3339 timestamp) to filter by. For instance: 2010-10-15T11:03:47.681Z'/>");
SB.qB("<input name=dueMax          desc='Upper bound for a task&apos;s due date (as a RFC 3339 timestamp) to filter by. For instance: 2010-10-15T11:03:47.681Z'/>");
SB.qB("<input name=dueMin          desc='Lower bound for a task&apos;s due date (as a RFC 3339 timestamp) to filter by. For instance: 2010-10-15T11:03:47.681Z'/>");
SB.qB("<input name=showcompleted   desc='Flag indicating whether completed tasks are returned in the result. Optional. The default is True.' values='true,false' default='true'/>");
SB.qB("<input name=showdeleted     desc='Flag indicating whether deleted tasks are returned in the result. Optional. The default is False.' values='true,false' default='false'/>");
SB.qB("<input name=showhidden      desc='Flag indicating whether hidden tasks are returned in the result. Optional. The default is False.' values='true,false' default='false'/>");	
SB.qB("<input name=updatedmin      desc='Lower bound for a task&apos;s last modification time (as a RFC 3339 timestamp) to filter by. For instance: 2010-10-15T11:03:47.681Z'/>");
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
SB.qB("<output name=nextpagetoken  desc='The token that can be used to request the next page of this result.'/>");
SB.qB("</rsb:info>");
			string InfoRes = SB.jq();	
			return InfoRes;
		}
	} }
