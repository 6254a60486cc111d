/*
 * Makes the authenticated user follow another account by sending a signed POST to
 * friendships/create, then returns the response as one output item. Exec stores the context and
 * runs DoWork. It passes any exception to ThrowHttpStatusError and disposes _https and _json1 in a
 * finally block. DoWork requires at least one identifier and builds form parameters. It sends them
 * through _twOAuthContext, loads the response bytes into _json1 and pushes the /json node.
 */
using System;
using nsoftware.IPWorksSSL;
using melmetro;
using melmetro.oputils;
using CertStore;

namespace MelmeTro.TwitterOps {
    public class UserFollow : Core, RSBOperation {
        public void Exec(RSBContext ctx) {
            try {
                _ctx = ctx;
                DoWork();
            } catch (Exception ex) {
                ThrowHttpStatusError(RsbUtils.HO(ex));
            } finally {
            	_https.Dispose();
            	_json1.Dispose();
            }
        }

        public void DoWork() {
            if (RsbUtils.HH()) {
                RsbUtils.HL(this._ctx, null);
            }

            CheckFirewall();
            CheckProxy();

            SetCommonInput();
            
            //Check for required inputs
            string user_id = _ctx.GetInput("user_id");
            string screen_name = _ctx.GetInput("screen_name");
            // The exception is thrown only when Hc returns true for both inputs; when both are
            // given, both are sent.
            if (RsbUtils.Hc(user_id) && RsbUtils.Hc(screen_name))
                throw new OperationException("user_id or screen_name must be provide.");

            //Request URL
            var url = "https://api.twitter.com/1.1/friendships/create.json";
            
            //Create Parameters
            QueryParams parameters = new QueryParams();
            // These two checks test only for null or "", unlike the Hc test above.
            if (!(user_id == null || user_id.Equals(""))) {
                parameters.Gr("user_id", user_id);
            }

            if (!(screen_name == null || screen_name.Equals(""))) {
                parameters.Gr("screen_name", screen_name);
            }

            string follow = _ctx.GetInput("follow");
            // Only the literal lowercase "true" adds the parameter; a missing input is treated as
            // false.
            if ("true".Equals(follow)) 
            {
                parameters.Gr("follow", follow);
            }

            
            //Make the request
            try {
                // The returned string is not used; the body is read again from
                // _https.SSLEncodedIdentity below.
                _twOAuthContext.Request(_https, "POST", url, parameters, _ctx);
            } catch (Exception ex) {
                ThrowHttpStatusError(RsbUtils.HO(ex));
            }
            _json1.Config("ReturnRawString=False");
            
            //Parse user data
            bool parsable = false;
            try {
                _json1.BuildDOM = true;
                _json1.Json = ByteArrayToString(_https.SSLEncodedIdentity);
                // With the XPath at the response root, one PushChildOutputs call and one PushItem
                // produce exactly one output row.
                _json1.XPath = "/json";
                parsable = true;
            } catch (Exception e) {
                ThrowHttpStatusError(RsbUtils.HO(e));
            };
            
            if (parsable) {
            	PushChildOutputs("/json", "");
                _ctx.PushItem();
            }
        }

        #region Inputs and Outputs

        /// <summary>
        /// Builds the XML description: NS and the OAuth inputs, this operation's three inputs, the
        /// common inputs and the shared user outputs, then the closing tag.
        /// </summary>
        public string Info() {
            TextBuilder info = new TextBuilder();
            info.GB("<rsb:info desc='Begin following the specified screen name or id.'>");

            info.GB(NS);
            info.GB(OAUTH_INPUTS);

            info.GB("<input name='user_id' desc='The ID of the user to return results for.' />");
            info.GB("<input name='screen_name' desc='The screen name of the user to return results for.' />");
            info.GB("<input name='follow' desc='The screen name of the user to return results for. Default false.' values='true,false' default='false' />");
            
            info.GB(COMMOM_INPUTS);

            info.GB(GetUserOutputs(""));

            info.GB("</rsb:info>");

            return info.HG();
        }

        #endregion
    }
}
