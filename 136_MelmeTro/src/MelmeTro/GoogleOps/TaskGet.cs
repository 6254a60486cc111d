/*
 * Fetches one task and copies its fields into outputs. Exec requires both tasklistid and taskid,
 * builds the URL from TURL and the two ids, and issues a GET with the token from Authorize. A
 * failed request goes to ParseJSONException, which always throws, so the response handling that
 * follows runs only after a successful request. That handling gives the response to a fresh EJSON
 * object stored in the inherited _jparser. For each index from 0 up to BG(), it sets an output
 * named LE(i) to LV(i) and keeps the value paired with the name title for the pushed item.
 */
using System;
using System.Text;
using App.Pairs;
using nsoftware.IPWorks;

namespace MelmeTro.GoogleOps {
    /// <summary>
    /// Get a task.
    /// </summary>
    public class TaskGet : TaskCore, RSBOperation {

        /// <summary>
        /// The executable section of this operation.
        /// </summary>
        /// <param name="ctx">The execution context represents the state of the service at the time of invocation</param>
        public void Exec(RSBContext ctx) {
            // When ApiHelper.jj() returns true, ApiHelper.kd receives the context before anything
            // else runs.
            if (ApiHelper.jj()) ApiHelper.kd(ctx, null);

            Context = ctx;
            
            // Context is assigned before Authorize is called, and the returned token is reused for
            // the HttpRequest below.
            String GT_TP = Authorize(ctx, SERVICE);

            String url = TURL + "lists/";

            //The HTTP response returned from Google containing returned 
            //headers and result data (e.g. error status codes)
            Client = new GoogleClient(ctx);

            String taskListId = ctx.GetInput("tasklistid");
            String taskId = ctx.GetInput("taskid");
            // No request is made unless both ids are non-empty, because the path needs both of
            // them.
            if (ApiHelper.jI(taskListId) || ApiHelper.jI(taskId)) {
                throw new OperationException("The 'tasklistid' and 'taskid' parameter must be specified.");
            }
            // For tasklistid L1 and taskid T9 the URL becomes TURL followed by lists/L1/tasks/T9,
            // with the ids inserted exactly as given.
            url = url + taskListId + "/tasks/" + taskId;
 
            String response = "";
            try {
                response = HttpRequest(REQUEST_GET, null, GT_TP, url);
            } catch (RSBException e) {
                if (!ApiHelper.jI(response)) throw new OperationException(response);
                // ParseJSONException always throws, so control never falls through from this catch
                // into the code below.
                ParseJSONException(e);
            }

            // Any parser left in _jparser is replaced, so a later GetJsonText call reads this
            // response.
            this._jparser = new EJSON();
            _jparser.Lx(true);
            _jparser.LG("CacheContent=true");
            _jparser.LG("ReturnRawString=false");
            _jparser.Lf(response);
            _jparser.LD("/json/");

            // count is read once, before the loop begins.
            int count = _jparser.BG();
            String title = "";
            // Every pair becomes an output under its own name, and nothing is checked against the
            // names that Info lists.
            for (int i = 0; i < count; i++) {
                String v = _jparser.LV(i);
                ctx.SetOutput(_jparser.LE(i), v);
                // The comparison is case-sensitive. If no pair is named exactly title, the pushed
                // item reads Get Task followed only by a trailing space.
                if (_jparser.LE(i).Equals("title")) {
                    title = v;
                }
            }
            ctx.PushItem("Get Task " + title, null);
        }

        /// <summary>
        /// This is the info text for this operation. The format should conform to our standard XML format.
        /// </summary>
        /// <returns></returns>
        public String Info() {
            // The outputs listed here are the names expected in the response, but Exec sets
            // outputs for whatever names actually come back.
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info desc='");
            sb.Append("Get a task in a Google account.");
            sb.Append("'>");
            sb.Append(Core.NS);
            sb.Append(Core.IN_AUTHTOKEN);
            sb.Append(Core.IN_EMAIL);
            sb.Append(Core.IN_PASS);
            sb.Append(Core.IN_CORE_COMMON);
            sb.Append(Core.IN_SHARE_AUTH_TOKEN);
            sb.Append(Core.IN_API_KEY);
            sb.Append("<input name=tasklistid      desc='The task list identifier.' required='true'/>");
            sb.Append("<input name=taskid          desc='The task identifier.' required='true'/>");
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
