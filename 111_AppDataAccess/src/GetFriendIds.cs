/*
 * Retrieves the ids of the accounts a user follows from the Twitter friends/ids endpoint, page by
 * page, in the same way as GetFollowerIds. RequestIds builds count, user_id, screen_name and
 * cursor, sets mode to ModeIds and sends a GET through the scope. It passes the result to U with
 * this object as page handler and finishes with LookupUserDetails. Execute wraps that call in an
 * ExecutionScope, turns any failure into ApiException and calls scope.L when scope.h returns
 * false.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.DataAccess

{
    internal partial class GetFriendIds : ApiOperationBase, IApiOperation, IPageHandler
    {

        public void Execute(ApiContext context)
        {
            this.h = context;

            ExecutionScope scope = new ExecutionScope(this.h.HN());

            try
            {

                this.RequestIds(scope);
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


        private void RequestIds(ExecutionScope scope)
        {
            this.t();

            string url = "https://api.twitter.com/1.1/friends/ids.json";

            // Because && is evaluated before ||, the check holds if user_id or screen_name fails
            // the Sc check, or if token and secret_key both fail it. Only if none of these hold is
            // the User Following error thrown.
            bool check = !StringUtil.Sc(this.h.HT("user_id")) || !StringUtil.Sc(this.h.HT("screen_name"))

                || !StringUtil.Sc(this.h.HT("token")) && !StringUtil.Sc(this.h.HT("secret_key"));

            if (!check)
            {
                throw ApiErrorFactory.U("User Following", "Either a screen name or user Id must be specified to call this operation with app-only authentication.");
            }

            RequestParams parameters = new RequestParams();

            // 5000 is both the default and the upper bound; limit replaces it only when the value
            // from StringUtil.SS is from 1 to 4999, so limit 50 sends count 50 and limit 6000
            // sends 5000.
            int count = 5000;

            check = StringUtil.Sc(this.h.HT("limit"));

            if (!check)
            {
                int limit = StringUtil.SS(this.h.HT("limit"));

                check = limit <= 0 || !(limit < count);

                if (!check)
                {
                    count = limit;
                }
            }

            parameters.c("count", count + "");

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

            check = StringUtil.Sc(this.h.HT("nextpagetoken"));

            if (!check)
            {
                // A supplied nextpagetoken is forwarded as the cursor unchanged; otherwise -1 asks
                // for the first page, as the nextpagetoken description states.
                parameters.c("cursor", this.h.HT("nextpagetoken"));
            }
            else
            {
                parameters.c("cursor", "-1");
            }

            this.mode = ModeIds;

            this.e(scope, "GET", url, parameters);

            this.U(scope.O(), "/json", (IPageHandler)this);

            // Called last, after the id request has been sent and its scope handed to U.
            this.LookupUserDetails(scope);

        }


        public String GetDescription()
        {
            TextBuilder builder = new TextBuilder();

            builder.wv("<rsb:info desc='Retrieves a list of people the authenticated user or specified id is following.'>");

            builder.wv(P);

            builder.wv("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");

            builder.wv("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID.' />");

            builder.wv("<input name='nextpagetoken' desc='Breaks the results into pages. This is recommended for users who are distinguishing many users. Provide a value of -1 to begin paging. Provide values as returned in the response body's next_cursor and previous_cursor attributes to page back and forth in the list.' />");

            builder.wv("<input name='maxuserlookup' desc='The maximum number of users to lookup. Each lookup operation is an extra request to Twitter and can get 100 users at a maximum per request.' default='100' />");

            builder.wv("<input name='lookupusers' desc='Specifies whether or not to perform an additional request to lookup user information. Normally only Id's will be returned, but additional requests can be made to Twitter to retrieve user data.' default='false' />");

            builder.wv("<input name='resultsreturned' desc='Number of results already returned - for use with maxuserlookup.' default='0' />");

            builder.wv(H);

            builder.wv(g(""));

            builder.wv("<output name='user_id' desc='Id of the user.' />");

            builder.wv("</rsb:info>");


            string description = builder.ToString();

            return description;
        }

        public void CaptureIds(ApiContext context)
        {
            // Branches on the mode set in RequestIds; a mode other than ModeIds or ModeLookup
            // makes this do nothing.
            if (this.mode == ModeIds)
            {
                bool empty = StringUtil.Sc(context.HT().Hk("ids"));

                if (!empty)
                {
                    // ids is replaced only when the row's ids entry fails the Sc check; otherwise
                    // the ids from an earlier capture, or the single empty string it starts with,
                    // stay in place.
                    this.ids = StringUtil.Qf(context.HT().Hk("ids"), ",");
                }

                this.nextPage = context.HT().Hk("nextpage");
            }
            else if (this.mode == ModeLookup)
            {
                // Copies the nextPage captured from the id page onto each lookup row and sets
                // user_id from the row's id, so both the paging value and the id are on the row
                // before HG runs.
                context.aI("nextpage", this.nextPage);

                context.aI("user_id", context.HT().Hk("id"));

                context.HG();
            }
        }

        public void OnItemsParsed(ItemList<ResultRow> items) { }

        /// <summary>
        /// mode starts as ModeIds, and RequestIds sets it to ModeIds again before every id request.
        /// </summary>
        private int mode = ModeIds;

        private string nextPage = null;

        private string[] ids = { "" };

        private static int ModeIds = 0;
        private static int ModeLookup = 1;

    }

}
