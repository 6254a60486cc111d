/*
 * Changes the role of an existing ACL rule while keeping its scope. Exec first fetches the ACL
 * feed that holds the rule, finds the entry whose edit link equals aclid, and reads its role,
 * scope and type. It then rebuilds the entry with BuildACLEntry, applying the new role if one is
 * given, sends it as an update to aclid, and copies the returned entry to the outputs. The two
 * requests must run in this order because the update body needs the current scope and type.
 */
using MelmeTro.GoogleOps;
using App.Pairs;

namespace MelmeTro.GoogleOps
{
    /// <summary>
    /// Performs update operation against access control list entries in Google Docs.
    /// </summary>    
    public class DocsACLUpdate : DocsCore, RSBOperation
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

            // Cutting aclid at its last slash gives the feed that lists the rule. For example,
            // .../document%3Aabc/acl/user%3Ax becomes .../document%3Aabc/acl.
            string url = aclid.Substring(0, aclid.LastIndexOf("/"));
            string result = "";
            try
            {
                result = HttpRequest(REQUEST_GET, null, SID, url, "3.0");
            }
            catch (RSBException e)
            {
                if (!ApiHelper.IsNullOrEmpty(result))
                    throw new OperationException(result);
                throw new OperationException(e);
            }

            string role = "";
            string scope = "";
            string type = "";

            RssXmlNavigator xp = new RssXmlNavigator(ctx, Client.getResponse());
            string PATH = "/feed/entry";
            int length = xp.CountPaths(PATH);
            for (int index = 1; index <= length; index++)
            {
                // Matching is an exact, case-sensitive string comparison against the edit href,
                // and the first match ends the search.
                if (aclid.Equals(xp.GetValue(PATH + "[" + index + "]/link[@rel='edit']", "href")))
                {
                    role = xp.GetValue(PATH + "[" + index + "]/gAcl:role", "value");
                    scope = xp.GetValue(PATH + "[" + index + "]/gAcl:scope", "value");
                    type = xp.GetValue(PATH + "[" + index + "]/gAcl:scope", "type");
                    break;
                }
            }
            // Type marks a match: when no entry matched it is still empty, and Exec stops before
            // sending any update.
            if (ApiHelper.IsNullOrEmpty(type))
                throw new OperationException("The entry of ACL can not be found, please make sure your aclid item exist in ACL.");
            // Without a role input the current role is sent back unchanged; scope and type always
            // come from the feed.
            if (!ApiHelper.IsNullOrEmpty(ctx.GetInput("role")))
                role = ctx.GetInput("role");

            // Role and type are lower-cased, and a rule of type default is rebuilt without a scope
            // value.
            string aclentry = BuildACLEntry(role.ToLower(), scope, type.ToLower());

            // The update goes to the entry's own edit URL rather than to the feed used for the
            // lookup.
            url = aclid;
            result = "";
            try
            {
                result = HttpRequest(REQUEST_UPDATE, aclentry, SID, url, "3.0");
            }
            catch (RSBException e)
            {
                if (!ApiHelper.IsNullOrEmpty(result))
                    throw new OperationException(result);
                throw new OperationException(e);
            }

            // A fresh navigator parses the update reply from the client, and outputs are set only
            // when its root is an entry.
            xp = new RssXmlNavigator(ctx, Client.getResponse());
            if (xp.GetCurrentNodeName().Equals("entry"))
            {
                ctx.SetOutput("aclid", xp.GetValue("/entry/link[@rel='edit']", "href"));
                ctx.SetOutput("updated", xp.GetValue("/entry/updated", null));
                ctx.SetOutput("title", xp.GetValue("/entry/title", null));
                ctx.SetOutput("role", xp.GetValue("/entry/gAcl:role", "value"));
                ctx.SetOutput("scope", xp.GetValue("/entry/gAcl:scope", "value"));
                ctx.SetOutput("type", xp.GetValue("/entry/gAcl:scope", "type"));
                ctx.SetOutput("success", "True");
                ctx.PushItem(scope + " updated success", null);
            }
        }

        /// <summary>
        /// Descriptor with aclid required and role optional, plus the outputs that Exec sets from
        /// the updated entry.
        /// </summary>
        public string Info()
        {
            InfoBuilder u = new InfoBuilder();
            u.AddLine("<rsb:info desc='Update the ACL of Google Docs.'>");
            u.AddLine(NS);
            u.AddLine(IN_AUTHTOKEN);
            u.AddLine(IN_EMAIL);
            u.AddLine(IN_PASS);
            u.AddLine(IN_CORE_COMMON);
            u.AddLine("<input name='aclid'       desc='The id of the ACL entry.' required='true' />");
            u.AddLine("<input name='role'        desc='The role of the ACL entry.' values='owner,writer,reader' def='reader' />");
            u.AddLine(IN_SHARE_AUTH_TOKEN);

            u.AddLine("<output name=acl          desc='The id of the ACL entry.' />");
            u.AddLine("<output name=updated      desc='The updated time of the ACL entry.' />");
            u.AddLine("<output name=title        desc='The title of the ACL entry.' />");
            u.AddLine("<output name=role         desc='The role of the ACL entry.' />");
            u.AddLine("<output name=scope        desc='The scope of the ACL entry.' />");
            u.AddLine("<output name=success      desc='Indication that the operation was successfully completed.'  />");
            u.AddLine("</rsb:info>");

            string ret = u.toString();
            return ret;
        }
    }
}
