/*
 * Creates a task in a task list and copies the returned fields into outputs. Exec requires
 * tasklistid and title. It builds TURL plus lists/{id}/tasks and adds optional parent and previous
 * query parameters. It collects title, plus notes and due when they are given, into a
 * QueryParameters object that BuildJsonData turns into the request body. The body is sent with the
 * JSON content type and the token from Authorize. A failed request goes to ParseJSONException,
 * which always throws. On success, a fresh EJSON object in _jparser yields one output per
 * name/value pair, and the pushed item uses the title from the input rather than from the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Pairs;
using nsoftware.IPWorks;

namespace MelmeTro.GoogleOps {

    /// <summary>
    /// Insert a task.
    /// </summary>
    public class TaskInsert : TaskCore, RSBOperation {

        /// <summary>
        /// The executable section of this operation.
        /// </summary>
        /// <param name="ctx">The execution context represents the state of the service at the time of invocation</param>
        public void Exec(RSBContext ctx) {
            // When ApiHelper.jj() returns true, ApiHelper.kd receives the context first.
            if (ApiHelper.jj()) ApiHelper.kd(ctx, null);

            Context = ctx;
            
            // Context is assigned before Authorize is called, and the token it returns is used for
            // the insert request.
            String GT_TP = Authorize(ctx, SERVICE);

            String url = TURL + "lists/";

            //The HTTP response returned from Google containing returned 
            //headers and result data (e.g. error status codes)
            Client = new GoogleClient(ctx);

            // Get the tasks list
            String taskListId = ctx.GetInput("tasklistid");
            // The list id is checked before the URL is built, so no request is sent without it.
            if (ApiHelper.jI(taskListId)) {
                throw new OperationException("The 'tasklistid' parameter must be specified.");
            }
            // For tasklistid L1 the URL becomes TURL followed by lists/L1/tasks.
            url = url + taskListId + "/tasks";

            String parent = ctx.GetInput("parent");
            String previous = ctx.GetInput("previous");
            // The parent id is placed in the query exactly as given, with no encoding applied.
            if (!ApiHelper.jI(parent))
            {
                url = url + "?parent=" + parent;
            }
            if (!ApiHelper.jI(previous))
            {
                // TURL contains no question mark, so one is present only if parent was added.
                // Parent p1 with previous q2 gives tasks?parent=p1&previous=q2, and previous alone
                // gives tasks?previous=q2.
                url = url + (url.IndexOf("?") > 0 ? "&" : "?")+"previous=" + previous;
            }
            // PUT attribute list.
            String title = ctx.GetInput("title");
            // Title is checked after the URL is built but still before any request is sent.
            if (ApiHelper.jI(title)) {
                throw new OperationException("The 'title' parameter must be specified.");
            }
            //Put attribute data.
            QueryParameters attributes = new QueryParameters();
            // Title is always present in the body; the other keys appear only when their inputs
            // are non-empty.
            attributes.qS("title", title);

            String notes = ctx.GetInput("notes");
            // An empty notes input leaves the key out of the body entirely, rather than sending an
            // empty value.
            if (!ApiHelper.jI(notes))
            {
                attributes.qS("notes", notes);
            }

            // The due value is passed on as text without any format check; Info gives an RFC 3339
            // timestamp as its example.
            String due = ctx.GetInput("due");
            if (!ApiHelper.jI(due))
            {
                attributes.qS("due", due);
            }

            //convert attribute data to json format
            String data = BuildJsonData(attributes);

            String response = "";
            try {
                // The two nulls fill the parameters between the URL and the content type, and
                // JSON_CONTENT_TYPE labels the body that BuildJsonData produced.
                response = HttpRequest(REQUEST_INSERT, data, GT_TP, url, null,null,JSON_CONTENT_TYPE);
            } catch (RSBException e) {
                if (!ApiHelper.jI(response)) throw new OperationException(response);
                // ParseJSONException always throws, so the code below runs only after a successful
                // request.
                ParseJSONException(e);
            }

            //Parse Data.
            this._jparser = new EJSON();
            // A new EJSON object has just replaced any earlier parser in _jparser, and these calls
            // set it up before the response is handed to Lf.
            _jparser.Lx(true);
            _jparser.LG("CacheContent=true");
            _jparser.LG("ReturnRawString=false");
            _jparser.Lf(response);
            _jparser.LD("/json/");

            int count = _jparser.BG();
            // Every pair becomes an output under its own name, and nothing is filtered against the
            // names that Info lists.
            for (int i = 0; i < count; i++) {
                String v = _jparser.LV(i);
                ctx.SetOutput(_jparser.LE(i), v);
            }
            // The pushed text uses the title from the input, so it appears even if the response
            // carries no title.
            ctx.PushItem("Insert List " + title, null);
        }

        /// <summary>
        /// This is the info text for this operation. The format should conform to our standard XML format.
        /// </summary>
        /// <returns></returns>
        public String Info() {
            // The required flags on tasklistid and title match the two checks in Exec that throw
            // before any request is sent.
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info desc='");
            sb.Append("Insert a task in a Google account.");
            sb.Append("'>");
            sb.Append(Core.NS);
            sb.Append(Core.IN_AUTHTOKEN);
            sb.Append(Core.IN_EMAIL);
            sb.Append(Core.IN_PASS);
            sb.Append(Core.IN_CORE_COMMON);
            sb.Append(Core.IN_SHARE_AUTH_TOKEN);
            sb.Append(Core.IN_API_KEY);
            sb.Append("<input name=tasklistid      desc='The task list identifier.' required='true'/>");
            sb.Append("<input name=title           desc='The task list title.' required='true'/>");
            sb.Append("<input name=notes           desc='The notes describing the task.'/>");
            sb.Append("<input name=due             desc='The due date of the task (as an RFC 3339 timestamp). For instance: 2010-10-15T11:03:47.681Z'/>");
            sb.Append("<input name=parent          desc='The parent task identifier. If the task is created at the top level, this parameter is omitted.'/>");
            sb.Append("<input name=previous        desc='The previous sibling task identifier. If the task is created at the first position among its siblings, this parameter is omitted.'/>");
            sb.Append("<output name=kind           desc='The type of the resource.'/>");
            sb.Append("<output name=id             desc='The task identifier.'/>");
            sb.Append("<output name=etag           desc='The ETag of the resource.'/>");
            sb.Append("<output name=title          desc='The title of the task.'/>");
            sb.Append("<output name=updated        desc='The last modification time of the task.'/>");
            sb.Append("<output name=selflink       desc='The URL pointing to this task. Used to retrieve, update, or delete this task.'/>");
            sb.Append("<output name=parent         desc='The parent task identifier. This field is omitted if it is a top-level task. This field is read-only.'/>");
            sb.Append("<output name=position       desc='String indicating the position of the task among its sibling tasks under the same parent task or at the top level.'/>");
            sb.Append("<output name=notes          desc='Notes describing the task.'/>");
            sb.Append("<output name=status         desc='Status of the task. This is either needsAction or completed.'/>");
            sb.Append("<output name=due            desc='Due date of the task (as an RFC 3339 timestamp).'/>");
            sb.Append("<output name=completed      desc='Completion date of the task (as an RFC 3339 timestamp).'/>");
            sb.Append("<output name=deleted        desc='Flag indicating whether the task has been deleted. The default is False.'/>");
            sb.Append("<output name=hidden         desc='Flag indicating whether the task is hidden.'/>");
            sb.Append("</rsb:info>");
            String s = sb.ToString();
            return s;
        }

    }
}
