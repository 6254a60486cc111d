/*
 * Adds one access rule to the ACL feed of a Google Docs resource. Exec authorizes against the docs
 * service and builds an ACL entry with BuildACLEntry from DocsCore. It posts that entry to the
 * resource's acl feed and, when the reply is an entry, copies the created rule's fields to the
 * outputs. Info describes the accepted inputs and the produced outputs.
 */
using System;
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Performs add operation against access control list entries in Google Docs.
    /// </summary>
    public class DocsACLAdd : DocsCore, RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsRssNetCompactFramework())
            {
                ApiHelper.InitRSBContext(ctx, null);
            }
            ctu = ctx;
            // Client is created before Authorize and HttpRequest, and the reply is later read back
            // from this same Client.
            Client = new GoogleClient(ctx);
            string SID = Authorize(ctx, SERVICE);

            string url = SERVICE_URL;
            string id = ctx.GetInput("id");
            string scope = ctx.GetInput("scope");
            // A missing type or role becomes an empty string, and both are lower-cased before the
            // entry is built. A type of default makes BuildACLEntry drop the scope value.
            string type = ApiHelper.IsNullOrEmpty(ctx.GetInput("type"), "");
            string role = ApiHelper.IsNullOrEmpty(ctx.GetInput("role"), "");

            // Notifications default to on; only an explicit false adds the query parameter that
            // turns them off.
            bool sendemails = ApiHelper.ToBoolean(ctx.GetInput("sendemails"), true);

            if (ApiHelper.IsNullOrEmpty(id) || ApiHelper.IsNullOrEmpty(scope))
                throw new OperationException("The id and scope must be specified.");

            string aclentry = BuildACLEntry(role.ToLower(), scope, type.ToLower());
            // Only the text after the last slash of id is kept, so .../full/document%3Aabc and
            // document%3Aabc both become /document%3Aabc. An id without a slash is used whole,
            // because LastIndexOf returns -1 and the substring then starts at 0.
            string resourceid = "/" + id.Substring(id.LastIndexOf("/") + 1);

            url = url + resourceid + "/acl";
            //if not send the emails, needs a parameter
            if (!sendemails)
                url += "?send-notification-emails=false";

            string result = "";
            try
            {
                // Posts the entry with protocol version 3.0. A failure is rethrown as
                // OperationException, carrying the reply text when there is any.
                result = HttpRequest(REQUEST_INSERT, aclentry, SID, url, "3.0");
            }
            catch (RSBException e)
            {
                if (!ApiHelper.IsNullOrEmpty(result))
                    throw new OperationException(result);
                throw new OperationException(e);
            }

            // Only a reply whose root node is an entry sets outputs. Otherwise Exec returns with
            // no outputs and no item.
            RssXmlNavigator xp = new RssXmlNavigator(ctx, Client.getResponse());
            if (xp.GetCurrentNodeName().Equals("entry"))
            {
                // The edit link's href is the aclid that the update and delete operations take as
                // input.
                ctx.SetOutput("aclid", xp.GetValue("/entry/link[@rel='edit']", "href"));
                ctx.SetOutput("updated", xp.GetValue("/entry/updated", null));
                ctx.SetOutput("title", xp.GetValue("/entry/title", null));
                ctx.SetOutput("role", xp.GetValue("/entry/gAcl:role", "value"));
                ctx.SetOutput("scope", xp.GetValue("/entry/gAcl:scope", "value"));
                ctx.SetOutput("type", xp.GetValue("/entry/gAcl:scope", "type"));
                ctx.SetOutput("success", "True");
                ctx.PushItem(scope + " added success", null);
            }
        }

        /// <summary>
        /// Builds the descriptor from the shared auth and common fragments plus the ACL-specific
        /// inputs and outputs.
        /// </summary>
        public string Info()
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<rsb:info desc='Add an entry to the ACL of Google Docs.'>");
            u.AddLine(NS);
            u.AddLine(IN_AUTHTOKEN);
            u.AddLine(IN_EMAIL);
            u.AddLine(IN_PASS);
            u.AddLine(IN_CORE_COMMON);
            u.AddLine("<input name='id'          desc='The id of the documents, folder.' required='true' />");
            u.AddLine("<input name='scope'       desc='The scope name to be added. It should be a user, group or an entire domain.' required='true' />");
            u.AddLine("<input name='type'        desc='The scope type of the ACL entry.' values='user,group,domain,default' def='user' />");
            u.AddLine("<input name='role'        desc='The role of the ACL entry.' values='owner,writer,reader' def='reader' />");
            u.AddLine("<input name='sendemails'  desc='True to send notification emails to these users who added to this ACL.' values='True,False' def='True' />");
            u.AddLine(IN_SHARE_AUTH_TOKEN);

            u.AddLine("<output name=aclid        desc='The id of the ACL entry.' />");
            u.AddLine("<output name=updated      desc='The updated time of the ACL entry.' />");
            u.AddLine("<output name=title        desc='The title of the ACL entry.' />");
            u.AddLine("<output name=role         desc='The role of the ACL entry.' />");
            u.AddLine("<output name=scope        desc='The scope of the ACL entry.' />");
            u.AddLine("<output name=success      desc='Indication that the operation was successfully completed.' />");
            u.AddLine("</rsb:info>");

            string ret = u.toString();
            return ret;
        }
    }
}
