/*
 * Fetches one page of ids for the accounts a user follows, using a signed GET to friends/ids. The
 * flow matches the followers operation: validate identifiers, set count from limit, set the
 * cursor, send through _twOAuthContext, then set _json1 to /json/ids and call PushOutputs. Exec
 * passes any exception to ThrowHttpStatusError and disposes _https and _json1 in a finally block.
 */
using System;
using nsoftware.IPWorksSSL;
using melmetro;
using melmetro.oputils;
using CertStore;

namespace MelmeTro.TwitterOps {
    public partial class UserFollowing : Core, RSBOperation {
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

        /// <summary>
        /// The order is fixed: the firewall, proxy and common-input setup run before any input is
        /// read or the request is sent.
        /// </summary>
        public void DoWork() {
            if (RsbUtils.HH()) {
                RsbUtils.HL(this._ctx, null);
            }

            CheckFirewall();
            CheckProxy();

            SetCommonInput();
            
            //Request URL
            var url = "https://api.twitter.com/1.1/friends/ids.json";

            //Check for required inputs
            if (RsbUtils.Hc(_ctx.GetInput("user_id")) && RsbUtils.Hc(_ctx.GetInput("screen_name")) && (RsbUtils.Hc(_ctx.GetInput("token")) || RsbUtils.Hc(_ctx.GetInput("secret_key")))) {
                throw new OperationException("Either a screen name or user id must be specified to call this operation without authenticating.");
            }
            
            
            //Create Parameters
            QueryParams parameters = new QueryParams();

            // limit overrides 5000 only when it is between 1 and 4999. For example, limit 50 sends
            // count=50, while limit 5000 or 0 sends count=5000.
            int count = 5000;
            
            if (!RsbUtils.Hc(_ctx.GetInput("limit"))) {
                int limit = RsbUtils.GI(_ctx.GetInput("limit"));
                if (limit > 0 && limit < count) {
                    count = limit;
                }
            }
            parameters.Gr("count", ""+count);
            
            if (!RsbUtils.Hc(_ctx.GetInput("user_id")))
                parameters.Gr("user_id", _ctx.GetInput("user_id"));
            if (!RsbUtils.Hc(_ctx.GetInput("screen_name")))
                parameters.Gr("screen_name", _ctx.GetInput("screen_name"));
            // Without a nextpagetoken the cursor "-1" starts at the first page. A cursor value
            // from an earlier response can be passed back through nextpagetoken.
            if (!RsbUtils.Hc(_ctx.GetInput("nextpagetoken")))
                parameters.Gr("cursor", _ctx.GetInput("nextpagetoken"));
            else parameters.Gr("cursor", "-1");
            
            //Make the request
            try {
                // Request's return value is ignored; the body is parsed from _https below.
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
                // Any exception while loading or navigating the JSON goes to ThrowHttpStatusError,
                // and PushOutputs is skipped.
                _json1.XPath = "/json/ids";
                parsable = true;
            } catch (Exception e) {
                ThrowHttpStatusError(RsbUtils.HO(e));
            };
            
            if (parsable) {
            	PushOutputs();
            }
        }

        #region Inputs and Outputs

        /// <summary>
        /// Builds the XML description in this order: NS, the OAuth inputs, the identifier and
        /// paging inputs, the common inputs, the user outputs and a user_id output.
        /// </summary>
        public string Info() {
            TextBuilder info = new TextBuilder();
            info.GB("<rsb:info desc='Retrieves a list of people the authenticated user or specified id is following.'>");

            info.GB(NS);
            info.GB(OAUTH_INPUTS);

            info.GB("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");
            info.GB("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");
            info.GB("<input name='nextpagetoken' desc='Breaks the results into pages. This is recommended for users who are distinguishing many users. Provide a value of -1 to begin paging. Provide values as returned in the response body's next_cursor and previous_cursor attributes to page back and forth in the list.' />");
            info.GB("<input name='maxuserlookup' desc='The maximum number of users to lookup. Each lookup operation is an extra request to Twitter and can get 100 users at a maximum per request.' default='100' />");
            info.GB("<input name='lookupusers' desc='Specifies whether or not to perform an additional request to lookup user information. Normally only Id's will be returned, but additional requests can be made to Twitter to retrieve user data.' default='false' />");
            info.GB("<input name='resultsreturned' desc='Number of results already returned - for use with maxuserlookup.' default='0' />");
            
            info.GB(COMMOM_INPUTS);

            info.GB(GetUserOutputs(""));
            info.GB("<output name='user_id' desc='Id of the user.' />");

            info.GB("</rsb:info>");

            return info.HG();
        }

        #endregion
    }
}
