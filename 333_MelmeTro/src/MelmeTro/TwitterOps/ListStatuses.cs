/*
 * Fetches a page of tweets from a list and emits one output item per tweet, each carrying a
 * nextpage value for fetching older tweets. Exec stores the context in _ctx and calls DoWork,
 * turns any exception into an HTTP status error, and disposes the HTTP and JSON helpers. DoWork
 * loads OAuth settings if they are empty, runs the standard checks, and builds the query from the
 * list identifiers, an ID range, flags and a fixed count. It then sends the request and parses the
 * response. ProcessStatusOutputs pushes each tweet with its entities and any retweeted original.
 */
using System;
using MelmeTro.oputils.oauth;
using CertStore;

namespace MelmeTro.TwitterOps
{
    public class ListStatuses : Core, RSBOperation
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
            String url = "https://api.twitter.com/1.1/lists/statuses.json";
            RequestParams param = new RequestParams();

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("list_id")))
                param.Add("list_id", _ctx.GetInput("list_id"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("slug")))
                param.Add("slug", _ctx.GetInput("slug"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("owner_user_id")))
                param.Add("owner_id", _ctx.GetInput("owner_user_id"));

            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("owner_screen_name")))
                param.Add("owner_screen_name", _ctx.GetInput("owner_screen_name"));

            // The min_id input is sent as since_id.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("min_id")))
                param.Add("since_id", _ctx.GetInput("min_id"));

            // A nextpagetoken takes precedence over max_id. When both are given, the token alone
            // is sent as max_id and the max_id input is ignored.
            if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("nextpagetoken")))            
                param.Add("max_id", _ctx.GetInput("nextpagetoken"));           
            else
            {
                 if (!AttributeHelpers.IsNullOrEmpty(_ctx.GetInput("max_id")))
                     param.Add("max_id", _ctx.GetInput("max_id"));
            }

            // These flags are sent only when the input equals exactly "true", and the comparison
            // is case-sensitive. An input of "True", "1" or "false" sends nothing.
            if (_ctx.GetInput("trim_user").Equals("true"))
                 param.Add("trim_user", _ctx.GetInput("trim_user"));

            if (_ctx.GetInput("include_retweets").Equals("true"))
                param.Add("include_rts", _ctx.GetInput("include_retweets"));

            String _includeentities = _ctx.GetInput("include_entities");

            if (_includeentities.Equals("true"))
                  param.Add("include_entities", _includeentities);

            //only want 400 tweets
            param.Add("count", "400");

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
                ProcessStatusOutputs();
        }

        /// <summary>
        /// Retrieves all standard and extra tweets outputs if exists
        /// </summary>
        private void ProcessStatusOutputs()
        {
            // The response is counted at /json, one node per tweet.
            int count = _json1.GetNumNodes();

            for (int i = 1; i <= count; i++)
            {
                //set next page
                if (!GetJsonText("/json/[" + i + "]/id").Equals("null"))
                {
                    // The nextpage is one below the tweet's id. For example, an id of 1000 gives
                    // "999". When that value is passed back as nextpagetoken, it becomes max_id,
                    // which includes its own value, so the next call starts just past this tweet.
                    _ctx.SetOutput("nextpage", Convert.ToString(long.Parse(GetJsonText("/json/[" + i + "]/id")) - 1));
                    _ctx.SetOutput("idlong", GetJsonText("/json/[" + i + "]/id"));
                }

                //tweet/status
                PushChildOutputs("/json/[" + i + "]", "");
                PushEntityOutputs("/json/[" + i + "]", "");  

                // The retweet fields are pushed only when the key exists, with the prefix
                // retweeted_status_. Plain tweets add none of these outputs.
                if(_json1.KeyExists("/json/[" + i + "]/retweeted_status"))                        
                    PushChildOutputs("/json/[" + i + "]/retweeted_status", "retweeted_status_");                                                           

                _ctx.PushItem(); 
            }
        }

        /// <summary>
        /// The descriptor lists the trim_user, include_retweets and include_entities inputs as true
        /// or false, though only the exact "true" has an effect in DoWork.
        /// </summary>
        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            info.Append("<rsb:info desc='Shows mentions of a user in status updates / tweets.'>");
            info.Append(Core.NS);
            info.Append(Core.OAUTH_INPUTS);
            info.Append("<input name='list_id' desc='The numerical id of the list.'/>");
            info.Append("<input name='slug' desc='An alternative to the id when specifying a list. If using the slug, either the owner_id or owner_screen_name must also be input.' />");
            info.Append("<input name='owner_user_id' desc='An alternative to the id when specifying a list. Must be used with a slug.' />");
            info.Append("<input name='owner_screen_name' desc='An alternative to the id when specifying a list. Must be used with a slug.' />");
            info.Append("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
            info.Append("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
            info.Append("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
            info.Append("<input name='include_retweets' desc='When set to true, the timeline will contain native retweets (if they exist) in addition to the standard stream of tweets. The output format of retweeted tweets is identical to the representation you see in home_timeline. Default false.' values='true,false' default='false' />");
            info.Append("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
            info.Append(Core.COMMOM_INPUTS);
            info.Append(Core.GetStatusOutputs(""));
            info.Append("</rsb:info>");

            return info.Build();
        }
    }
}
