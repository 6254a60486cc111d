/*
 * Stops following a Twitter user by posting to the friendships destroy endpoint with user_id,
 * screen_name or both. Execute sets h to the context and runs SendUnfollow inside a new
 * ExecutionScope. It rewraps failures as ApiException and calls scope.L in finally when scope.h
 * returns false.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.DataAccess

{
    internal class UnfollowUser : ApiOperationBase, IApiOperation
    {

        public void Execute(ApiContext context)
        {
            this.h = context;

            ExecutionScope scope = new ExecutionScope(this.h.HN());

            try
            {

                this.SendUnfollow(scope);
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

        private void SendUnfollow(ExecutionScope scope)
        {
            this.t();

            string userId = this.h.HT("user_id");

            string screenName = this.h.HT("screen_name");

            string url = "https://api.twitter.com/1.1/friendships/destroy.json";

            // Raises the User Unfollow error only when both identifiers satisfy StringUtil.Sc; one
            // identifier that fails the check is enough to proceed.
            bool check = !StringUtil.Sc(userId) || !StringUtil.Sc(screenName);

            if (!check)
            {
                throw ApiErrorFactory.U("User Unfollow", "The user_id or screen_name must be specified.");
            }

            RequestParams parameters = new RequestParams();

            // These checks reuse the locals read above rather than reading h again as the other
            // operations do.
            check = StringUtil.Sc(userId);

            if (!check)
            {
                parameters.c("user_id", userId);
            }

            check = StringUtil.Sc(screenName);

            if (!check)
            {
                parameters.c("screen_name", screenName);
            }

            // Sent as POST, after which f receives the scope.
            this.e(scope, "POST", url, parameters);

            this.f(scope.O(), "/json");
        }

        /// <summary>
        /// The returned markup lists only user_id and screen_name; unlike FollowUser there is no
        /// follow input.
        /// </summary>
        public String GetDescription()
        {
            TextBuilder builder = new TextBuilder();

            builder.wv("<rsb:info desc='Stop following the specified screen name or id.'>");

            builder.wv(P);

            builder.wv("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");

            builder.wv("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");

            builder.wv(H);

            builder.wv(g(""));

            builder.wv("</rsb:info>");

            string description = builder.ToString();

            return description;
        }

    }
}
