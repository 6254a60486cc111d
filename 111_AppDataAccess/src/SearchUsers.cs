/*
 * Searches Twitter user accounts by query through users/search, 20 results per page, and keeps a
 * page counter in nextPage for the next call to continue from. Search adds q, include_entities,
 * page and per_page and works out the next page number. It sends the GET and hands it to U only
 * when the requested page is 50 or lower. SaveNextPage places nextPage on a row and calls HG.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;

namespace App.DataAccess

{
    internal class SearchUsers : ApiOperationBase, IApiOperation, IPageHandler
    {


        /// <summary>
        /// The initial 1 is replaced by the nextpagetoken input at the start of every Search.
        /// </summary>
        private string nextPage = "1";

        public void Execute(ApiContext context)
        {
            this.h = context;

            ExecutionScope scope = new ExecutionScope(this.h.HN());

            try
            {
                this.Search(scope);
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


        private void Search(ExecutionScope scope)
        {
            this.t();

            string url = "https://api.twitter.com/1.1/users/search.json";

            this.nextPage = this.h.HT("nextpagetoken");

            // page stays -1 when neither nextpagetoken nor page passes the check below; -1 is also
            // the second argument given to StringUtil.Z.
            int page = -1;

            string searchTerms = this.h.HT("searchterms");

            bool check = !StringUtil.Sc(searchTerms);

            if (!check)
            {
                throw ApiErrorFactory.U("User Search", "SearchTerms must be specified.");
            }

            RequestParams parameters = new RequestParams();

            check = StringUtil.Sc(this.h.HT("searchterms"));

            if (!check)
            {
                parameters.c("q", this.h.HT("searchterms"));
            }

            check = StringUtil.Sc(this.h.HT("include_entities"));

            if (!check)
            {
                parameters.c("include_entities", this.h.HT("include_entities"));
            }

            // nextpagetoken takes priority over page; the page input is read only when the token
            // fails this check.
            check = StringUtil.Sc(this.nextPage);

            if (!check)
            {
                parameters.c("page", this.nextPage);

                page = StringUtil.Z(this.nextPage, page);
            }
            else
            {
                check = StringUtil.Sc(this.h.HT("page"));

                if (!check)
                {
                    parameters.c("page", this.h.HT("page"));

                    page = StringUtil.Z(this.h.HT("page"), page);
                }
            }

            //  Default => 20
            parameters.c("per_page", "20");

            // Pages above 50 send no request; at 20 per page that keeps results within 1000, as
            // the description states.
            check = page > 50;

            if (!check)
            {
                // With no token, the next page is page + 1 when page is positive and 2 otherwise:
                // page 3 gives 4, and no page gives 2. With a token it is the token plus one, so 5
                // gives 6. A non-numeric token makes int.Parse throw FormatException, which
                // Execute rewraps as ApiException.
                check = !StringUtil.Sc(this.nextPage);

                if (!check)
                {
                    this.nextPage = (page > 0 ? page + 1 : 2) + "";
                }
                else
                {
                    this.nextPage = (int.Parse(this.nextPage) + 1) + "";
                }

                this.e(scope, "GET", url, parameters);

                this.U(scope.O(), "/json", (IPageHandler)this);
            }

        }

        public String GetDescription()
        {
            TextBuilder builder = new TextBuilder();

            builder.wv("<rsb:info desc='Searches user accounts with a given query. Returns up to 1000 results, 20 results per page.'>");

            builder.wv(P);

            builder.wv("<input name='searchterms' desc='The query to use when searching.' required='true' />");

            builder.wv("<input name='page' desc='Specifies the page of results to retrieve. For instance, 3.' />");

            builder.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use page.' />");

            builder.wv("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");

            builder.wv(H);

            builder.wv(g(""));

            builder.wv("</rsb:info>");

            string description = builder.ToString();

            return description;
        }

        public void SaveNextPage(ApiContext context)
        {
            // Passes the name nextpage and the current nextPage to the row's Gs, then calls
            // context.HG.
            context.HT().Gs("nextpage", this.nextPage);

            context.HG();
        }

        public void OnItemsParsed(ItemList<ResultRow> items)
        {

        }
    }
}
