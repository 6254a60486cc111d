/*
 * Fetches a single list by ID, or by slug and owner, and emits it as one output item. Exec stores
 * the context in _ctx and calls DoWork, turns any exception into an HTTP status error, and
 * disposes the HTTP and JSON helpers. DoWork loads OAuth settings if they are empty, runs the
 * standard checks, adds whichever identifiers are non-empty, sends the request, and parses the
 * response. It then pushes the list fields and its owner in one item.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class ListShow : Core, RSBOperation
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
           
            String url = "https://api.twitter.com/1.1/lists/show.json";
            RequestParams param = new RequestParams();

            // The id input is sent as list_id, and owner_user_id is sent as owner_id. No
            // combination of identifiers is validated here.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("id")))
                param.Add("list_id", _ctx.GetInput("id"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("slug")))
                param.Add("slug", _ctx.GetInput("slug"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("owner_user_id")))
                param.Add("owner_id", _ctx.GetInput("owner_user_id"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("owner_screen_name")))
                param.Add("owner_screen_name", _ctx.GetInput("owner_screen_name"));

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
                // The response is a single object, so the active node stays at its root.
                _json1.SetActiveNode("/json");
                conversionok = true;
            }
            catch(Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            if (conversionok)
            {
                // No loop is used. The list's fields and its user node, prefixed owner_, are
                // merged into exactly one pushed item.
                PushChildOutputs("/json", "");
                //list owner
                 PushChildOutputs("/json/user", "owner_");
                 _ctx.PushItem();
            }
        }


        /// <summary>
        /// The descriptor's owner_ user outputs match the prefix used when pushing the list's user
        /// node.
        /// </summary>
        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Append("<rsb:info desc='Retrieves a list specified by the list id or slug/full_name.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='id' desc='The ID of the list.' />");
            info.Append("<input name='slug' desc='An alternative to the id when specifying a list. If using the slug, either the owner_id or owner_screen_name must also be input.' />");
            info.Append("<input name='owner_user_id' desc='An alternative to the id when specifying a list. Must be used with a slug.' />");
            info.Append("<input name='owner_screen_name' desc='An alternative to the id when specifying a list. Must be used with a slug.' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetListOutputs(""));
            info.Append(Core.GetUserOutputs("owner_"));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
