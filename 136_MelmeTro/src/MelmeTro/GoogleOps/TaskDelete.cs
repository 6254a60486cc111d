using System;
using System.Text;
using App.Pairs;

namespace MelmeTro.GoogleOps {
    /// <summary>
    /// Delete a task.
    /// </summary>
    public class TaskDelete : TaskCore, RSBOperation {

        /// <summary>
        /// The executable section of this operation.
        /// </summary>
        /// <param name="ctx">The execution context represents the state of the service at the time of invocation</param>
        public void Exec(RSBContext ctx) {
            // Runs the same shared platform check as the other operations before any input is
            // read.
            if (ApiHelper.jj()) ApiHelper.kd(ctx, null);

            Context = ctx;
            
            // Authorizes before checking the inputs, so a missing id still costs an authorization
            // step.
            String GT_TP = Authorize(ctx, SERVICE);

            String url = TURL + "lists/";
            
            //The HTTP response returned from Google containing returned 
            //headers and result data (e.g. error status codes)
            Client = new GoogleClient(ctx);

            String taskListId = ctx.GetInput("tasklistid");
            String taskId = ctx.GetInput("taskid");
            if (ApiHelper.jI(taskListId) || ApiHelper.jI(taskId)) {
                throw new OperationException("The 'tasklistid' and 'taskid' parameter must be specified.");
            }
            url = url + taskListId + "/tasks/" + taskId;
 
            String response = "";
            try {
                // This call runs through Client, whose status line is read below.
                response = HttpRequest(REQUEST_DELETE, null, GT_TP, url);
            } catch (RSBException e) {
                // Here response is still empty because the assignment did not complete, so this
                // falls through to ParseJSONException, which always throws.
                if (!ApiHelper.jI(response)) throw new OperationException(response);
                ParseJSONException(e);
            }
            // Success means an exact "HTTP/1.1 204 No Content" status line; any other line gives
            // false without an error.
            ctx.SetOutput("success", ApiHelper.jY(Client.jM().Equals("HTTP/1.1 204 No Content")));
            ctx.PushItem("Delete Task " + taskId, null);
        }

        /// <summary>
        /// This is the info text for this operation. The format should conform to our standard XML format.
        /// </summary>
        /// <returns></returns>
        public String Info() {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info desc='");
            sb.Append("Delete a task in a Google account.");
            sb.Append("'>");
            sb.Append(Core.NS);
            sb.Append(Core.IN_AUTHTOKEN);
            sb.Append(Core.IN_EMAIL);
            sb.Append(Core.IN_PASS);
            sb.Append(Core.IN_CORE_COMMON);
            sb.Append(Core.IN_SHARE_AUTH_TOKEN);
            sb.Append(Core.IN_API_KEY);
            sb.Append("<input name=taskid          desc='The task identifier.' required='true'/>");
            sb.Append("<input name=tasklistid      desc='The task list identifier.' required='true'/>");
            sb.Append("<output name=success        desc='Delete task success or not.'/>");
            sb.Append("</rsb:info>");
            String s = sb.ToString();
            return s;
        }

    }
}
