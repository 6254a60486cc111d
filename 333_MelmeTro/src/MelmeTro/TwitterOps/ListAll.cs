/*
 * Lists the lists that a user subscribes to and emits one output item per list. Exec stores the
 * context in _ctx and calls DoWork, and it converts any exception to an HTTP status error. The
 * HTTP and JSON helpers are disposed in Exec's finally block. DoWork loads OAuth settings if they
 * are empty, runs the firewall, proxy and common-input checks, and checks that the caller is
 * identified. It then sends the request and parses the response, and ProcessUserOutputs pushes the
 * results.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class ListAll : Core, RSBOperation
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
            String url = "";

            url = "https://api.twitter.com/1.1/lists/list.json";

            // The call proceeds if a subscriber screen name or ID is given, or if both token and
            // secret_key are present. For example, a token without a secret_key and no subscriber
            // inputs throws.
            if (AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("subscriber_screen_name")) && AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("subscriber_id")) &&
               (AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("token")) || AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("secret_key"))))
            throw new OperationException("Either a screen name or user id must be specified to call this operation without authenticating.");
           
            RequestParams param = new RequestParams();

            // The subscriber inputs are renamed for the request: subscriber_id is sent as user_id
            // and subscriber_screen_name as screen_name.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("subscriber_id")))
                param.Add("user_id", _ctx.GetInput("subscriber_id"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("subscriber_screen_name")))
                param.Add("screen_name", _ctx.GetInput("subscriber_screen_name"));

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
                _json1.SetActiveNode("/json");                
                conversionok = true;
            }
            catch(Exception ex)
            {
                ThrowHttpStatusError(AttributeHelpers.GetInnerMostMessage(ex));
            }

            if (conversionok)
                ProcessUserOutputs();
        }

        private void ProcessUserOutputs()
        {
            // Each list element gives one item. Its own fields are pushed unprefixed, and its
            // nested user object is pushed with the prefix user_, so fields of the same name do
            // not collide.
            int count = _json1.GetNumNodes();
            for (int i = 1; i <= count; i++)
            {
                PushChildOutputs("/json/[" + i + "]", "");                
                PushChildOutputs("/json/[" + i + "]/user", "user_");
                _ctx.PushItem();
            }
        }

        /// <summary>
        /// The descriptor's user_ outputs match the prefix used in ProcessUserOutputs.
        /// </summary>
        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Append("<rsb:info desc='Retrieves all the lists a user is subscribed to.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='subscriber_id' desc='The ID of the user for whom to return results for.' />");
            info.Append("<input name='subscriber_screen_name' desc='The screen name of the user for whom to return results for.' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetListOutputs(""));
            info.Append(Core.GetUserOutputs("user_"));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
