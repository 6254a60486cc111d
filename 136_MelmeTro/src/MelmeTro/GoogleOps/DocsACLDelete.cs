/*
 * Deletes one ACL rule, addressing it directly by its aclid. Exec authorizes, sends a delete
 * request to that URL and reports success; Info describes the single required input and the
 * success output.
 */
using System;
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Performs delete operation against access control list entries in Google Docs.
    /// </summary>
    public class DocsACLDelete : DocsCore, RSBOperation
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

            string aclid = ctx.GetInput("aclid");
            if (ApiHelper.IsNullOrEmpty(aclid))
                throw new OperationException("The aclid must be specified.");

            // The lower-cased last path segment is used only in the text of the pushed item.
            string acl = ApiHelper.ToLower(aclid.Substring(aclid.LastIndexOf("/") + 1));
            // The aclid is the entry's full edit URL, as output by the add and list operations, so
            // it is requested as given.
            string url = aclid;
            string result = "";
            try
            {
                result = HttpRequest(REQUEST_DELETE, null, SID, url, "3.0");
                // Success and the item are set only when HttpRequest returns without throwing.
                ctx.SetOutput("success", "true");
                ctx.PushItem("Delete " + acl, null);
            }
            catch (RSBException e)
            {
                if (!ApiHelper.IsNullOrEmpty(result))
                    throw new OperationException(result);
                throw new OperationException(e);
            }
        }

        public string Info()
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<rsb:info desc='Delete an entry from the ACL of Google Docs.'>");
            u.AddLine(NS);
            u.AddLine(IN_AUTHTOKEN);
            u.AddLine(IN_EMAIL);
            u.AddLine(IN_PASS);
            u.AddLine(IN_CORE_COMMON);
            u.AddLine("<input name='aclid'       desc='The id of the ACL entry.' required='true' />");
            u.AddLine(IN_SHARE_AUTH_TOKEN);
            u.AddLine("<output name=success      desc='Indication that the operation was successfully completed.'  />");
            u.AddLine("</rsb:info>");

            string ret = u.toString();
            return ret;
        }

    }
}
