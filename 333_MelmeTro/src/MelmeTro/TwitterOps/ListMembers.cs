/*
 * Retrieves one page of a list's members and emits one output item per member, each carrying the
 * cursor for the following page. Exec stores the context in _ctx and calls DoWork, turns any
 * exception into an HTTP status error, and disposes the HTTP and JSON helpers. DoWork loads OAuth
 * settings if they are empty, runs the standard checks, and builds the query from the list
 * identifiers and paging inputs. It then sends the request and parses the response with the active
 * node set on the users array. ProcessListMembers reads next_cursor and pushes each user.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class ListMembers : Core, RSBOperation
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
            string _url = "https://api.twitter.com/1.1/lists/members.json";
            string _list_id = _ctx.GetInput("list_id");
            RequestParams param = new RequestParams();

            // The list_id is kept in a local because ProcessListMembers echoes it into every item.
            if(!AttributeHelpers.IsNullOrEmpty(_list_id))
                param.Add("list_id", _list_id);

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("slug")))
                param.Add("slug", _ctx.GetInput("slug"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("owner_screen_name")))
                param.Add("owner_screen_name", _ctx.GetInput("owner_screen_name"));

            // The owner_user_id input is sent as owner_id.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("owner_user_id")))
                param.Add("owner_id", _ctx.GetInput("owner_user_id"));

            // A given nextpagetoken becomes the cursor. Otherwise the cursor is -1, so a call
            // without a token always requests the first page.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("nextpagetoken")))
                param.Add("cursor", _ctx.GetInput("nextpagetoken"));
            else
                param.Add("cursor", "-1");

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("include_entities")))
                param.Add("include_entities", _ctx.GetInput("include_entities"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("skip_status")))
                param.Add("skip_status", _ctx.GetInput("skip_status"));

            try
            {
                _twOAuthContext.Request(_https, "GET", _url, param, _ctx);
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
                // The active node is the users array, so the GetNumNodes call that follows counts
                // members rather than top-level keys.
                _json1.SetActiveNode("/json/users");                
                conversionok = true;
            }
            catch(Exception ex)
            {                
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            if (conversionok)
                ProcessListMembers(_list_id);
        }

        private void ProcessListMembers(string list_id)
        {
            int count = _json1.GetNumNodes();
            string nextpageoutput = "";
            // The cursor is read by absolute path, so the active node does not affect it. A value
            // of 0 or null becomes an empty nextpage. For example, 0 yields "", while 1234 yields
            // "1234", which can be fed back as nextpagetoken.
            string nextpage = GetJsonText("/json/next_cursor");

            if (!nextpage.Equals("0") && !nextpage.Equals("null"))            
                nextpageoutput = nextpage;
                     
            for (int i = 1; i <= count; i++)
            {
                PushChildOutputs("/json/users/[" + i + "]", "");

                // The list_id output is set only when it was an input. A list named by slug and
                // owner leaves it unset.
                if (!AttributeHelpers.IsNullOrEmpty(list_id))
                   _ctx.SetOutput("list_id", list_id);

                // Every item on the page carries the same nextpage value.
                _ctx.SetOutput("nextpage", nextpageoutput);
                _ctx.PushItem();
            }            
        }

        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            // The descriptor declares user outputs without a prefix, which matches how
            // ProcessListMembers pushes each member.
            info.Append("<rsb:info desc='Retrieves all the subscribers for a specified list. Returns 20 results per page.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='list_id' desc='The numerical id of the list. Either the list_id or slug/owner must be specified.' />");
            info.Append("<input name='slug' desc='You can identify a list by its slug instead of its numerical id. You must also specify the owner if specifying the slug.' />");
            info.Append("<input name='owner_screen_name' desc='The screen name of the user who owns the list being requested by a slug.' />");
            info.Append("<input name='owner_user_id' desc='The user ID of the user who owns the list being requested by a slug.' />");
            info.Append("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use cursor. This breaks the results into pages. A single page contains 20 members.' />");
            info.Append("<input name='include_entities' desc='When set to either true, t or 1, each tweet will include a node called entities.' />");
            info.Append("<input name='skip_status' desc='When set to either true, t or 1 statuses will not be included in the returned user objects.' default='true' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetUserOutputs(""));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
