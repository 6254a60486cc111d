/*
 * Reads the ACL feed of one Google Docs resource and pushes one item per rule. Exec authorizes,
 * builds the feed URL from the id input and fetches it. It then walks every feed entry, setting
 * the rule's edit link, update time, title, role, scope and type outputs before pushing each item.
 */
using System;
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Performs list operation against access control list entries in Google Docs.
    /// </summary>
    public class DocsACLList : DocsCore, RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsRssNetCompactFramework())
            {
                ApiHelper.InitRSBContext(ctx, null);
            }
            ctu = ctx;
            Client = new GoogleClient(ctx);
            string SID = Authorize(ctx, SERVICE);

            string url = SERVICE_URL;
            string id = ctx.GetInput("id");
            if (ApiHelper.IsNullOrEmpty(id))
                throw new OperationException("The id must be specified.");

            // Here the substring starts at the slash itself, so the slash is kept; an id without a
            // slash gets one prepended. For example, a/b/folder%3Ax gives /folder%3Ax and doc%3Ay
            // gives /doc%3Ay.
            string resourceid = id.LastIndexOf("/") >= 0 ? id.Substring(id.LastIndexOf("/")) : "/" + id;

            url = url + resourceid + "/acl";

            string result = "";
            try
            {
                // A GET with protocol version 3.0. Errors become OperationException, carrying the
                // reply text when there is any.
                result = HttpRequest(REQUEST_GET, null, SID, url, "3.0");
            }
            catch (RSBException e)
            {
                if (!ApiHelper.IsNullOrEmpty(result))
                    throw new OperationException(result);
                throw new OperationException(e);
            }

            // Entries are counted once and read by 1-based XPath position; an empty feed pushes no
            // items.
            RssXmlNavigator xp = new RssXmlNavigator(ctx, Client.getResponse());
            string PATH = "/feed/entry";
            int length = xp.CountPaths(PATH);
            for (int index = 1; index <= length; index++)
            {
                // The edit link of each entry is the aclid accepted by the update and delete
                // operations.
                ctx.SetOutput("aclid", xp.GetValue(PATH + "[" + index + "]/link[@rel='edit']", "href"));
                ctx.SetOutput("updated", xp.GetValue(PATH + "[" + index + "]/updated", null));
                ctx.SetOutput("title", xp.GetValue(PATH + "[" + index + "]/title", null));
                ctx.SetOutput("role", xp.GetValue(PATH + "[" + index + "]/gAcl:role", "value"));
                ctx.SetOutput("scope", xp.GetValue(PATH + "[" + index + "]/gAcl:scope", "value"));
                ctx.SetOutput("type", xp.GetValue(PATH + "[" + index + "]/gAcl:scope", "type"));
                // Outputs are overwritten for each entry and pushed with a running number, e.g.
                // Item #1, Item #2.
                ctx.PushItem("Item #" + index, null);
            }
        }

        public string Info()
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<rsb:info desc='Get all ACL entries of the ACL for a document, file, or collection.'>");
            u.AddLine(NS);
            u.AddLine(IN_AUTHTOKEN);
            u.AddLine(IN_EMAIL);
            u.AddLine(IN_PASS);
            u.AddLine(IN_CORE_COMMON);
            u.AddLine("<input name='id'          desc='The id of the documents, folder.' required='true' />");
            u.AddLine(IN_SHARE_AUTH_TOKEN);

            u.AddLine("<output name=aclid        desc='The id of the ACL entry.' />");
            u.AddLine("<output name=updated      desc='The updated time of the ACL entry.' />");
            u.AddLine("<output name=title        desc='The title of the ACL entry.' />");
            u.AddLine("<output name=role         desc='The role of the ACL entry.' />");
            u.AddLine("<output name=scope        desc='The scope of the ACL entry.' />");
            u.AddLine("<output name=type         desc='The scope type of the ACL entry.' />");
            u.AddLine("</rsb:info>");

            string ret = u.toString();
            return ret;
        }
    }
}
