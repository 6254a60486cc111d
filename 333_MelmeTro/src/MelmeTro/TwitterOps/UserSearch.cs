/*
 * Searches user accounts with a signed GET to users/search, 20 results per page, and pushes one
 * output item per result, each tagged with the next page number. DoWork requires searchterms, maps
 * it to q and picks the page from nextpagetoken or page. It sends the request through
 * _twOAuthContext and loads the response into _json1 at /json. It then works out the next page
 * number and passes it to PushOutputs. Exec passes any exception to ThrowHttpStatusError and
 * disposes _https and _json1 in a finally block.
 */
using System;
using nsoftware.IPWorksSSL;
using melmetro;
using melmetro.oputils;
using CertStore;

namespace MelmeTro.TwitterOps {
    public class UserSearch : Core, RSBOperation {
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
            var url = "https://api.twitter.com/1.1/users/search.json";

            //Check for required inputs
            String nextpage = _ctx.GetInput("nextpagetoken");
            var searchterms = _ctx.GetInput("searchterms");
            // searchterms is the only required input; the check of it below is repeated after this
            // throw.
            if (RsbUtils.Hc(searchterms))
                throw new OperationException("SearchTerms must be provided.");
           
            //Create Parameters
            QueryParams parameters = new QueryParams();	 
            if (!RsbUtils.Hc(_ctx.GetInput("searchterms")))
                parameters.Gr("q", _ctx.GetInput("searchterms"));
            if (!RsbUtils.Hc(_ctx.GetInput("include_entities")))
                parameters.Gr("include_entities", _ctx.GetInput("include_entities"));
            // nextpagetoken takes precedence over page. When neither is given, no page parameter
            // is sent.
            if (!RsbUtils.Hc(nextpage)) {
                parameters.Gr("page", nextpage);
            } else {
                if (!RsbUtils.Hc(_ctx.GetInput("page")))
                    parameters.Gr("page", _ctx.GetInput("page"));
            }
            // per_page is fixed at 20 and cannot be changed by any input.
            parameters.Gr("per_page", "20");
            
            //Make the request
            try {
                _twOAuthContext.Request(_https, "GET", url, parameters, _ctx);
            } catch (Exception ex) {
                ThrowHttpStatusError(RsbUtils.HO(ex));
            }
            _json1.Config("ReturnRawString=False");
            //Parse user data
            bool parsable = false;
            // If loading the JSON fails, ThrowHttpStatusError is called and parsable stays false,
            // so no items are pushed.
            try {
                _json1.BuildDOM = true;
                _json1.Json = ByteArrayToString(_https.SSLEncodedIdentity);
                _json1.XPath = "/json";
                parsable = true;
            } catch (Exception e) {
                ThrowHttpStatusError(RsbUtils.HO(e));
            };
            
            //Increment the page with every request
            if (RsbUtils.Hc(nextpage))
                nextpage = RsbUtils.Hc(_ctx.GetInput("page")) ? "1" : _ctx.GetInput("page");
            //We have all the data, will push to child table
            if (parsable)
                PushOutputs(""+(int.Parse(nextpage)+1));
        }
        
        /// <summary>
        /// nextPage is the requested page plus one. With no page inputs the page counts as 1,
        /// giving "2"; page "3" gives "4". A non-numeric page makes int.Parse throw in DoWork
        /// before this method runs. Every pushed row carries the same nextpage value.
        /// </summary>
        private void PushOutputs(string nextPage) {
        	string path1 = "/json";
        	int count = _json1.XPathCount;
            for (int i = 1; i <= count; i++) {
                PushChildOutputs(path1 + "/[" + i + "]", "");
                _ctx.SetOutput("nextpage" , nextPage);
                _ctx.PushItem();
            }
        }

        #region Inputs and Outputs

        /// <summary>
        /// Builds the XML description: NS, the OAuth inputs, searchterms (marked required), page,
        /// nextpagetoken and include_entities, the common inputs and the user outputs.
        /// </summary>
        public string Info() {
            TextBuilder info = new TextBuilder();
            info.GB("<rsb:info desc='Searches user accounts with a given query. Returns up to 1000 results, 20 results per page.'>");

            info.GB(NS);
            info.GB(OAUTH_INPUTS);

            info.GB("<input name='searchterms' desc='The query to use when searching.' required='true' />");
            info.GB("<input name='page' desc='Specifies the page of results to retrieve. For instance, 3.' />");
            info.GB("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use page.' />");
            info.GB("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
            
            info.GB(COMMOM_INPUTS);

            info.GB(GetUserOutputs(""));

            info.GB("</rsb:info>");

            return info.HG();
        }

        #endregion
    }
}
