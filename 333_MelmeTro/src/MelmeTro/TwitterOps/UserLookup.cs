/*
 * Looks up user records by id or screen name with a signed GET to users/lookup and emits one
 * output item for each element of the response array. DoWork requires at least one identifier and
 * forwards include_entities when it is given. It sends the request through _twOAuthContext, loads
 * the response into _json1 at /json, then hands off to PushOutputs. Exec passes any exception to
 * ThrowHttpStatusError and disposes _https and _json1 in a finally block.
 */
using System;
using nsoftware.IPWorksSSL;
using melmetro;
using melmetro.oputils;
using CertStore;

namespace MelmeTro.TwitterOps {
    public class UserLookup : Core, RSBOperation {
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

            //Request URL
            var url = "https://api.twitter.com/1.1/users/lookup.json";

            //Check for required inputs
            var user_id = _ctx.GetInput("user_id");
            var screen_name = _ctx.GetInput("screen_name");
            // The exception is thrown only when Hc returns true for both identifiers; a request
            // with only one of them is valid.
            if (RsbUtils.Hc(user_id) && RsbUtils.Hc(screen_name))
                throw new OperationException("user_id or screen_name must be provide.");

            //Create Parameters
            QueryParams parameters = new QueryParams();
            if (!RsbUtils.Hc(_ctx.GetInput("user_id")))
                parameters.Gr("user_id", _ctx.GetInput("user_id"));
            if (!RsbUtils.Hc(_ctx.GetInput("screen_name")))
                parameters.Gr("screen_name", _ctx.GetInput("screen_name"));
            // include_entities is passed on as given, with no check against true or false.
            if (!RsbUtils.Hc(_ctx.GetInput("include_entities")))
                parameters.Gr("include_entities", _ctx.GetInput("include_entities"));

            //Make the request
            try {
                // The parameters are appended to the URL, and failures from Request are passed to
                // ThrowHttpStatusError.
                _twOAuthContext.Request(_https, "GET", url, parameters, _ctx);
            } catch (Exception ex) {
                ThrowHttpStatusError(RsbUtils.HO(ex));
            }

            //Parse user data
            _json1.Config("ReturnRawString=False");
            //Parse user data
            bool parsable = false;
            try {
                _json1.BuildDOM = true;
                _json1.Json = ByteArrayToString(_https.SSLEncodedIdentity);
                // PushOutputs uses the XPathCount at this /json position to find how many array
                // elements to visit.
                _json1.XPath = "/json";
                parsable = true;
            } catch (Exception e) {
                ThrowHttpStatusError(RsbUtils.HO(e));
            };
            
            if (parsable) {
            	PushOutputs();
            }
        }
        
		/// <summary>
		/// Visits the elements by their 1-based index. For example, an XPathCount of 3 pushes
		/// /json/[1], /json/[2] and /json/[3], with a PushItem after each, giving three rows. A
		/// count of 0 pushes nothing.
		/// </summary>
		private void PushOutputs() {
        	string path1 = "/json";
        	int count = _json1.XPathCount;
        	//We have all the data, will push to child table
            for (int i = 1; i <= count; i++) {
                PushChildOutputs(path1 + "/[" + i + "]", "");
                _ctx.PushItem();
            }
        }

        #region Inputs and Outputs

        /// <summary>
        /// Builds the XML description: NS, the OAuth inputs, user_id, screen_name and
        /// include_entities, the common inputs and the user outputs.
        /// </summary>
        public string Info() {
            TextBuilder info = new TextBuilder();
            info.GB("<rsb:info desc='Looks up information on a specified user id or screen name.'>");

            info.GB(NS);
            info.GB(OAUTH_INPUTS);

            info.GB("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");
            info.GB("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");
            info.GB("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
            
            info.GB(COMMOM_INPUTS);

            info.GB(GetUserOutputs(""));

            info.GB("</rsb:info>");

            return info.HG();
        }

        #endregion
    }
}
