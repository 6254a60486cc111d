/*
 * Retrieves one page of the lists that a user is a member of and emits one output item per list.
 * Exec stores the context in _ctx and calls DoWork, turns any exception into an HTTP status error,
 * and disposes the HTTP and JSON helpers. DoWork loads OAuth settings if they are empty, runs the
 * standard checks, maps the member inputs and the paging input into the query, sends it, and
 * parses the response. ProcessListMemberships reads next_cursor and pushes each list together with
 * its user node.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class ListMemberships : Core, RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            try
            {
                _ctx = ctx;
                DoWork();
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }
            finally
            {
                _https.Dispose();
                _json1.Dispose();
            }
        }

        public void DoWork()
        {

            //make sure we have an oauth context
            if (AttributeHelpers.HasEmptyOAuth())
            {
                AttributeHelpers.CheckAndUpdateOAuthSettings(_ctx, null);
            }

            CheckFirewall();
            CheckProxy();

            SetCommonInput();

            String url = "https://api.twitter.com/1.1/lists/memberships.json";
            RequestParams param = new RequestParams();

            // The member inputs are renamed for the request: member_id is sent as user_id and
            // member_screen_name as screen_name.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("member_id")))
                param.Add("user_id", _ctx.GetInput("member_id"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("member_screen_name")))
                param.Add("screen_name", _ctx.GetInput("member_screen_name"));

            // Without a nextpagetoken, the cursor defaults to -1, which asks for the first page.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("nextpagetoken")))
                param.Add("cursor", _ctx.GetInput("nextpagetoken"));
            else
                param.Add("cursor", "-1");

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("filter_to_owned_lists")))
                param.Add("filter_to_owned_lists", _ctx.GetInput("filter_to_owned_lists"));

            try
            {
                _twOAuthContext.Request(_https, "GET", url, param, _ctx);
            }
            catch (Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            _json1.SetPerQuery("ReturnRawString=False");
            bool conversionok = false;

            try
            {
                _json1.SetEnableArrays(true);
                _json1.SetJson(ByteArrayToString(_https.GetResponse()));
                // The active node is the lists array, so the GetNumNodes call that follows counts
                // lists.
                _json1.SetActiveNode("/json/lists");                
                conversionok = true;
            }
            catch(Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            if (conversionok)
                ProcessListMemberships();
        }

        private void ProcessListMemberships()
        {
            int count = _json1.GetNumNodes();
            string nextpageoutput = "";
            // The cursor is read by absolute path. A value of 0 or null leaves nextpage empty. Any
            // other value is passed through unchanged for use as the next nextpagetoken.
            string nextpage = GetJsonText("/json/next_cursor");

            if (!nextpage.Equals("0") && !nextpage.Equals("null"))            
                nextpageoutput = nextpage;
                      
            for (int i = 1; i <= count; i++)
            {
                PushChildOutputs("/json/lists/[" + i + "]", "");
                // The same user node is pushed twice, once with the owner_ prefix and once with
                // the user_ prefix.
                PushChildOutputs("/json/lists/[" + i + "]/user", "owner_");
                PushChildOutputs("/json/lists/[" + i + "]/user", "user_");
                // All items on a page share one nextpage value.
                _ctx.SetOutput("nextpage", nextpageoutput);
                _ctx.PushItem();
            }
        }

        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Append("<rsb:info desc='Retrieves the lists a specified user is subscribed to in pages of 20 results per page.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='member_id' desc='The ID of the user for whom to return results for.' />");
            info.Append("<input name='member_screen_name' desc='The screen name of the user for whom to return results for.' />");
            info.Append("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use cursor. This breaks the results into pages. A single page contains 20 lists. Provide a value of -1 to begin paging. Provide values as returned in the response body&apos;s next_cursor and previous_cursor attributes to page back and forth in the list.' />");
            info.Append("<input name='filter_to_owned_lists' desc='When set to true, t or 1, will return just lists the authenticating user owns, and the user represented by user_id or screen_name is a member of.' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetListOutputs(""));
            info.Append(Core.GetUserOutputs("owner_"));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
