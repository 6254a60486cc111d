/*
 * Makes the authenticated user stop following an account by calling friendships/destroy through
 * Request with the GET method. DoWork reads the identifiers once, requires at least one and adds
 * each one given as a parameter. It loads the response bytes into _json1 at /json and calls
 * PushChildOutputs for that node. Exec passes any exception to ThrowHttpStatusError and disposes
 * _https and _json1 in a finally block.
 */
using System;
using nsoftware.IPWorksSSL;
using melmetro;
using melmetro.oputils;
using CertStore;

namespace MelmeTro.TwitterOps {
    public class UserUnfollow : Core, RSBOperation {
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
            var user_id = _ctx.GetInput("user_id");
            var screen_name = _ctx.GetInput("screen_name");
            
            //Request URL
            var url = "https://api.twitter.com/1.1/friendships/destroy.json";
            
            // The exception is thrown only when Hc returns true for both identifiers.
            if (RsbUtils.Hc(user_id) && RsbUtils.Hc(screen_name))
                throw new OperationException("user_id or screen_name must be provide.");
            
            //Create Parameters
            QueryParams parameters = new QueryParams();
            // The locals read above are reused here, so each input is read from the context only
            // once.
            if (!RsbUtils.Hc(user_id))
               	parameters.Gr("user_id", user_id);
            if (!RsbUtils.Hc(screen_name))
                parameters.Gr("screen_name", screen_name);
            
            //Make the request
            try {
                // The method passed is "GET", so Request appends these parameters to the URL and
                // sends no form body.
                _twOAuthContext.Request(_https, "GET", url, parameters, _ctx);
            } catch (Exception ex) {
                ThrowHttpStatusError(RsbUtils.HO(ex));
            }
            _json1.Config("ReturnRawString=False");
            
            //Parse user data
            bool parsable = false;
            try {
                _json1.BuildDOM = true;
                _json1.Json = ByteArrayToString(_https.SSLEncodedIdentity);
                _json1.XPath = "/json";
                parsable = true;
            } catch (Exception e) {
                ThrowHttpStatusError(RsbUtils.HO(e));
            };
            
            if (parsable) {
            	PushChildOutputs("/json", "");
            }
        }

        #region Inputs and Outputs

        /// <summary>
        /// Builds the XML description: NS, the OAuth inputs, the two identifier inputs, the common
        /// inputs and the user outputs.
        /// </summary>
        public string Info() {
            TextBuilder info = new TextBuilder();
            info.GB("<rsb:info desc='Stop following the specified screen name or id.'>");

            info.GB(NS);
            info.GB(OAUTH_INPUTS);

            info.GB("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");
            info.GB("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");
            
            info.GB(COMMOM_INPUTS);

            info.GB(GetUserOutputs(""));

            info.GB("</rsb:info>");
            return info.HG();
        }

        #endregion
    }
}
