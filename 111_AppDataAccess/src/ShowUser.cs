/*
 * Fetches extended information for one Twitter user from the users/show endpoint by user_id or
 * screen_name. Execute keeps the context in h and runs RequestUser inside a fresh ExecutionScope.
 * It turns any exception into ApiException and calls scope.L in finally when scope.h returns
 * false. GetDescription lists the two inputs for the host.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.DataAccess
{
    internal class ShowUser : ApiOperationBase, IApiOperation
    {

        public void Execute(ApiContext context)
        {
            this.h = context;

            ExecutionScope scope = new ExecutionScope(this.h.HN());

            try
            {

                this.RequestUser(scope);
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


        private void RequestUser(ExecutionScope scope)
        {
            // t is called before any input is read or validated.
            this.t();

            string url = "https://api.twitter.com/1.1/users/show.json";

            string userId = this.h.HT("user_id");

            string screenName = this.h.HT("screen_name");

            // True unless both identifiers satisfy StringUtil.Sc; only in that case is the User
            // Show error raised.
            bool check = !StringUtil.Sc(userId) || !StringUtil.Sc(screenName);

            if (!check)
            {
                throw ApiErrorFactory.U("User Show", "The user_id or screen_name must be specified.");
            }

            RequestParams parameters = new RequestParams();

            // Each identifier that fails the check is forwarded, so giving both sends both in the
            // same request.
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

            // Sent as GET; f receives the scope only after e has been called with it.
            this.e(scope, "GET", url, parameters);

            this.f(scope.O(), "/json");
        }

        public String GetDescription()
        {
            TextBuilder builder = new TextBuilder();

            builder.wv("<rsb:info desc='Shows extended information of the specified screen name or id.'>");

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
