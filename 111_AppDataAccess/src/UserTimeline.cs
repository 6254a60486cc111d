/*
 * Retrieves tweets posted by one user from the statuses/user_timeline endpoint, 200 per request.
 * It also defines UpdateStatusWithMedia, a subclass that adds nothing to UpdateStatus. Execute
 * keeps the context, runs LoadTimeline inside an ExecutionScope and rethrows any exception as
 * ApiException. LoadTimeline requires a user_id or a screen_name, maps the paging and filter
 * inputs to query parameters, and hands the /json response to U with this object as the
 * IPageHandler. SetNextPage stores an id one below the row's id under nextpage.
 */
using System;

namespace App.DataAccess {

  /// <summary>
  /// Posts exactly as UpdateStatus does, so both class names run the same media handling.
  /// </summary>
  internal class UpdateStatusWithMedia : UpdateStatus {
    public UpdateStatusWithMedia() : base() {
    }
  }

  internal class UserTimeline : ApiOperationBase, IApiOperation, IPageHandler {
    public void Execute(ApiContext context) {
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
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

      var url = "https://api.twitter.com/1.1/statuses/user_timeline.json";

      var str1 = h.HT("user_id");
      var str2 = h.HT("screen_name");
      var parameters = new RequestParams();
      // The error is raised before any request is made. If both user_id and screen_name are given,
      // both are forwarded.
      if (StringUtil.Sc(str1) && StringUtil.Sc(str2))
        throw ApiErrorFactory.U("Status User Timeline", "The user_id or screen_name must be specified.");
      if (!StringUtil.Sc(str1))
        parameters.c("user_id", str1);
      if (!StringUtil.Sc(str2))
        parameters.c("screen_name", str2);
      if (!StringUtil.Sc(h.HT("min_id")))
        parameters.c("since_id", h.HT("min_id"));
      // nextpagetoken overrides max_id when both are present.
      if (!StringUtil.Sc(h.HT("nextpagetoken")))
        parameters.c("max_id", h.HT("nextpagetoken"));
      else
        if (!StringUtil.Sc(h.HT("max_id")))
        parameters.c("max_id", h.HT("max_id"));
      if (h.HT("trim_user").Equals("true"))
        parameters.c("trim_user", h.HT("trim_user"));
      // The input named include_retweets is sent under the service name include_rts, with its
      // value passed through unchanged.
      if (!StringUtil.Sc(h.HT("include_retweets")))
        parameters.c("include_rts", h.HT("include_retweets"));
      parameters.c("count", "200");
      e(scope, "GET", url, parameters);
      U(scope.O(), "/json", (IPageHandler)this);
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Retrieves a timeline for the authenticated user or id. Only the most recent 3,200 tweets may be returned using this method.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='user_id' desc='The ID of the user to return results for. Helpful for distinguishing when a valid user ID is also a valid screen name.' />");
      stm.wv("<input name='screen_name' desc='The screen name of the user to return results for. Helpful for distinguishing when a valid screen name is also a user ID. ' />");
      stm.wv("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
      stm.wv("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID. ' />");
      stm.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
      stm.wv("<input name='include_retweets' desc='When set to true, the timeline will contain native retweets (if they exist) in addition to the standard stream of tweets. The output format of retweeted tweets is identical to the representation you see in home_timeline. Default true.' values='true,false' default='true' />");

      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv(ApiOperationBase.V(""));
      stm.wv(ApiOperationBase.g("from_user_"));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }

    public void SetNextPage(ApiContext row) {
      // Example: if StringUtil.Qk gives 3200 for the row's id, nextpage is "3199". Sent back as
      // nextpagetoken, it becomes the inclusive max_id, so the tweet with id 3200 is not fetched
      // again.
      row.HT().Gs("nextpage", ((StringUtil.Qk(row.HT().Hk("id"), 0) - 1)).ToString());
      row.HG();
    }

    /// <summary>
    /// Empty, so the result rows get no extra processing.
    /// </summary>
    public void HandleResult(ItemList<ResultRow> rows) {
    }
  }
}
