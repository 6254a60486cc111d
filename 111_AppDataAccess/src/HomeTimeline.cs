/*
 * Reads the authenticated user's home timeline from the statuses/home_timeline endpoint, asking
 * for 200 tweets per request. Execute stores the context, runs LoadTimeline inside an
 * ExecutionScope and rethrows any exception as ApiException. LoadTimeline maps the inputs to query
 * parameters and passes the response rooted at /json to U, with this object as the IPageHandler.
 * SetNextPage stores an id just below the current row's id under nextpage, and a later call can
 * pass that value back as nextpagetoken.
 */
using System;

namespace App.DataAccess {
  internal class HomeTimeline : ApiOperationBase, IApiOperation, IPageHandler {
    public void Execute(ApiContext context) {
      this.h = context;
      ExecutionScope scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.LoadTimeline(scope);
        }
        catch (System.Exception ex) {
          throw new ApiException(StringUtil.hK(ex));
        }
      }
      finally {
        if (!scope.h())
          scope.L();
      }
    }

    private void LoadTimeline(ExecutionScope scope) {
      t();

      var str = "https://api.twitter.com/1.1/statuses/home_timeline.json";
      var parameters = new RequestParams();

      // The min_id input is sent under the service's name since_id, which is the lower bound on
      // tweet ids.
      if (!StringUtil.Sc(h.HT("min_id")))
        parameters.c("since_id", h.HT("min_id"));
      // nextpagetoken wins over max_id. When both are given, only the token is sent as max_id, so
      // a paging token overrides an explicit upper bound.
      if (!StringUtil.Sc(h.HT("nextpagetoken")))
        parameters.c("max_id", h.HT("nextpagetoken"));
      else
        if (!StringUtil.Sc(h.HT("max_id")))
        parameters.c("max_id", h.HT("max_id"));
      // Each of these flags is sent only as the exact string "true". Any other value leaves the
      // flag out of the request.
      if (h.HT("trim_user").Equals("true"))
        parameters.c("trim_user", h.HT("trim_user"));
      var str1 = h.HT("include_entities");
      if (str1.Equals("true"))
        parameters.c("include_entities", str1);
      var str2 = h.HT("contributor_details");
      if (str2.Equals("true"))
        parameters.c("contributor_details", str2);
      var str3 = h.HT("exclude_replies");
      if (str3.Equals("true"))
        parameters.c("exclude_replies", str3);
      // count is fixed at 200 and is not read from the input.
      parameters.c("count", "200");
      e(scope, "GET", str, parameters);

      U(scope.O(), "/json", (IPageHandler)this);
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Retrieves a timeline of status updates for the authenticating user and that users friends. Returns up to 800 results at a maximum.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
      stm.wv("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
      stm.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
      stm.wv("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
      stm.wv("<input name='contributor_details' desc='The parameter enhances the contributors element of the status response.' values='true,false' default='false' />");
      stm.wv("<input name='exclude_replies' desc='This parameter will prevent replies from appearing in the returned timeline.' values='true,false' default='true' />");
      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv(ApiOperationBase.V(""));
      stm.wv(ApiOperationBase.g("from_user_"));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }

    public void SetNextPage(ApiContext row) {
      // Example: if StringUtil.Qk yields 1050 for the row's id, nextpage becomes "1049". Sent back
      // as nextpagetoken, that becomes max_id=1049, and because max_id is inclusive the tweet with
      // id 1050 is not returned twice.
      row.HT().Gs("nextpage", ((StringUtil.Qk(row.HT().Hk("id"), 0) - 1)).ToString());
      row.HG();
    }

    /// <summary>
    /// Left empty, so the result rows get no extra handling here.
    /// </summary>
    public void HandleResult(ItemList<ResultRow> rows) {
    }
  }
}
