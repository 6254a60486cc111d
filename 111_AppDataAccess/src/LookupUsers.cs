/*
 * Looks up a user's profile through the Twitter users/lookup endpoint. Execute stores the context
 * in h, runs RequestLookup inside an ExecutionScope, rewraps failures as ApiException and calls
 * scope.L in finally when scope.h returns false. RequestLookup requires user_id or screen_name and
 * forwards user_id, screen_name and include_entities as given when each fails the Sc check. It
 * then sends a GET through e and hands the scope to f.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.DataAccess

{
    internal class LookupUsers : ApiOperationBase, IApiOperation
    {

        public void Execute(ApiContext context)
        {
            this.h = context;

            ExecutionScope scope = new ExecutionScope(this.h.HN());

            try
            {

                this.RequestLookup(scope);
            }

            catch (System.Exception ex)
            {
                throw new ApiException(StringUtil.hK(ex));
            }

            finally
            {

                bool closed = scope.h();

                if (!closed)
                {
                    scope.L();
                }

            }
        }


        /// <summary>
        /// user_id and screen_name are read into locals for the check below, then read again from h
        /// when the parameters are added.
        /// </summary>
        private void RequestLookup(ExecutionScope scope)
        {
            this.t();

            string url = "https://api.twitter.com/1.1/users/lookup.json";

            string userId = this.h.HT("user_id");

            string screenName = this.h.HT("screen_name");

            // Passes when either identifier fails the Sc check; unlike the follower and friend id
            // operations, token and secret_key give no alternative here.
            bool check = !StringUtil.Sc(userId) || !StringUtil.Sc(screenName);

            if (!check)
            {
                throw ApiErrorFactory.U("User Lookup", "Either a screen name or user Id must be specified to call this operation with app-only authentication.");
            }

            RequestParams parameters = new RequestParams();

            check = StringUtil.Sc(this.h.HT("user_id"));

            if (!check)
            {
                parameters.c("user_id", this.h.HT("user_id"));
            }

            check = StringUtil.Sc(this.h.HT("screen_name"));

            if (!check)
            {
                parameters.c("screen_name", this.h.HT("screen_name"));
            }

            // include_entities is passed through as given, so any text reaches the endpoint
            // unchanged; the default false named in the description is never added here.
            check = StringUtil.Sc(this.h.HT("include_entities"));

            if (!check)
            {
                parameters.c("include_entities", this.h.HT("include_entities"));
            }

            this.e(scope, "GET", url, parameters);

            // f receives the scope only after e has been called with it.
            this.f(scope.O(), "/json");
        }

        public String GetDescription()
        {
            TextBuilder builder = new TextBuilder();

            builder.wv("<rsb:info desc='Looks up information on a specified user id or screen name.'>");

            builder.wv(P);

            builder.wv("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");

            builder.wv("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");

            builder.wv("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");

            builder.wv(H);

            builder.wv(g(""));

            builder.wv("</rsb:info>");

            string description = builder.ToString();

            return description;
        }

    }
}
