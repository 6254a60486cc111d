/*
 * Follows a Twitter user by sending a POST to the friendships create endpoint, with the target
 * named by user_id or screen_name. Execute keeps the context in the inherited field h and runs
 * SendFollow inside a new ExecutionScope. It rewraps any exception as ApiException and, in
 * finally, calls scope.L only when scope.h returns false. GetDescription returns the markup that
 * lists the operation's inputs for the host.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.DataAccess
{
    internal class FollowUser : ApiOperationBase, IApiOperation
    {

        public void Execute(ApiContext context)
        {
            this.h = context;

            ExecutionScope scope = new ExecutionScope(this.h.HN());

            try
            {

                this.SendFollow(scope);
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

        private void SendFollow(ExecutionScope scope)
        {
            this.t();

            string userId = this.h.HT("user_id");

            string screenName = this.h.HT("screen_name");

            // True when StringUtil.Sc fails for at least one of the two inputs, so the error below
            // is raised only when Sc holds for both of them.
            bool check = !StringUtil.Sc(userId) || !StringUtil.Sc(screenName);

            if (!check)
            {
                throw ApiErrorFactory.U("User Follow", "The user_id or screen_name must be specified.");
            }

            string url = "https://api.twitter.com/1.1/friendships/create.json";

            RequestParams parameters = new RequestParams();

            // Each identifier is added only when it is neither null nor empty, so both are sent
            // when both are given.
            check = (userId == null || userId.Equals(String.Empty));

            if (!check)
            {
                parameters.c("user_id", userId);
            }

            check = (screenName == null || screenName.Equals(String.Empty));

            if (!check)
            {
                parameters.c("screen_name", screenName);
            }


            string follow = this.h.HT("follow");

            // follow is forwarded only when it is exactly the lowercase text true; any other
            // value, including True or null, leaves it out of the request entirely.
            check = !"true".Equals(follow);

            if (!check)
            {
                parameters.c("follow", follow);
            }

            this.e(scope, "POST", url, parameters);

            this.f(scope.O(), "/json");
        }


        public string GetDescription()
        {
            TextBuilder builder = new TextBuilder();

            builder.wv("<rsb:info desc='Begin following the specified screen name or id.'>");

            builder.wv(P);

            builder.wv("<input name='user_id' desc='The ID of the user to return results for.' />");

            builder.wv("<input name='screen_name' desc='The screen name of the user to return results for.' />");

            builder.wv("<input name='follow' desc='The screen name of the user to return results for. Default false.' values='true,false' default='false' />");

            builder.wv(H);

            builder.wv(g(""));

            builder.wv("</rsb:info>");

            string description = builder.ToString();

            return description;
        }

    }
}
