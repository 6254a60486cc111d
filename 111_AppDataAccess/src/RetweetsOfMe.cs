/*
 * Lists the authenticated user's tweets that others have retweeted, via the
 * statuses/retweets_of_me endpoint. Execute keeps the context, runs LoadRetweets inside an
 * ExecutionScope and rethrows any exception as ApiException. LoadRetweets builds the query from
 * the inputs and hands the /json response to f. The class also implements IPageHandler, and its
 * SetNextPage stores an id one below the row's id under nextpage.
 */
using System;

namespace App.DataAccess {
  internal class RetweetsOfMe : ApiOperationBase, IApiOperation, IPageHandler {
    public void Execute(ApiContext context) {
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.LoadRetweets(scope);
        }
        catch (Exception ex) {
          throw new ApiException(StringUtil.hK(ex));
        }
      }
      finally {
        if (!scope.h())
          scope.L();
      }
    }

    private void LoadRetweets(ExecutionScope scope) {
      t();
      var url =
        "https://api.twitter.com/1.1/statuses/retweets_of_me.json";
            var parameters = new RequestParams();
            // The min_id input is sent under the name since_id.
            if (!StringUtil.Sc(h.HT("min_id")))
        parameters.c("since_id", h.HT("min_id"));
      // The nextpagetoken input takes priority. max_id is used only when no token is given.
      if (!StringUtil.Sc(h.HT("nextpagetoken")))
        parameters.c("max_id", h.HT("nextpagetoken"));
      else
        if (!StringUtil.Sc(h.HT("max_id")))
        parameters.c("max_id", h.HT("max_id"));
      // Both boolean flags are added only when they are the exact string "true".
      if (h.HT("trim_user").Equals("true"))
        parameters.c("trim_user", h.HT("trim_user"));
      var str2 = h.HT("include_entities");
      if (str2.Equals("true"))
        parameters.c("include_entities", str2);

            // The page size is fixed at 100; the page input is sent when given.
            parameters.c("count", "100");
            // page and nextpagetoken are handled independently, so a single request can carry both
            // page and max_id.
            if (!StringUtil.Sc(h.HT("page")))
              parameters.c("page", h.HT("page"));
            e(scope, "GET", url, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Shows retweets of the users status updates.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
      stm.wv("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
      stm.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
      stm.wv("<input name='page' desc='Specifies the page of results to retrieve.' />");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
      stm.wv("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv(ApiOperationBase.V(""));
      stm.wv(ApiOperationBase.g("user_"));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }

    public void SetNextPage(ApiContext row) {
      // Example: if StringUtil.Qk gives 500 for the row's id, nextpage is set to "499". A later
      // call can pass that back as nextpagetoken to continue with older tweets.
      row.HT().Gs("nextpage", ((StringUtil.Qk(row.HT().Hk("id"), 0) - 1)).ToString());
      row.HG();
    }

    /// <summary>
    /// Empty, so the rows are left as they are.
    /// </summary>
    public void HandleResult(ItemList<ResultRow> rows) {
    }
  }
}
