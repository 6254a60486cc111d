/*
 * Fetches recent tweets that mention the authenticated user, from the statuses/mentions_timeline
 * endpoint. Execute keeps the context, runs LoadMentions inside an ExecutionScope and rethrows
 * every exception as ApiException. LoadMentions maps inputs the same way the home timeline does,
 * but without contributor_details or exclude_replies. It passes the /json response to f instead of
 * to a page handler, so this class sets no nextpage value.
 */
using System;

namespace App.DataAccess {
  internal class MentionsTimeline : ApiOperationBase, IApiOperation {
    public void Execute(ApiContext context) {
      this.h = context;
      ExecutionScope scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.LoadMentions(scope);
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

    private void LoadMentions(ExecutionScope scope) {
      t();

      var str = "https://api.twitter.com/1.1/statuses/mentions_timeline.json";

      var parameters = new RequestParams();

      // min_id is sent as since_id, the lower bound on tweet ids.
      if (!StringUtil.Sc(h.HT("min_id")))
        parameters.c("since_id", h.HT("min_id"));
      // When a nextpagetoken is present it is sent as max_id, and the max_id input is then
      // ignored.
      if (!StringUtil.Sc(h.HT("nextpagetoken")))
        parameters.c("max_id", h.HT("nextpagetoken"));
      else
        if (!StringUtil.Sc(h.HT("max_id")))
        parameters.c("max_id", h.HT("max_id"));
      // trim_user and include_entities are forwarded only when they equal "true" exactly. Any
      // other value leaves the parameter out.
      if (h.HT("trim_user").Equals("true"))
        parameters.c("trim_user", h.HT("trim_user"));
      var str1 = h.HT("include_entities");
      if (str1.Equals("true"))
        parameters.c("include_entities", str1);
      // The request size is fixed at 200 whatever the input says.
      parameters.c("count", "200");
      e(scope, "GET", str, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Shows recent mentions of a user in status updates / tweets. Can be used to return 800 results at a maximum.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID. There are limits to the number of Tweets which can be accessed through the API.' />");
      stm.wv("<input name='max_id' desc='Returns results with an ID less than (that is, older than) or equal to the specified ID.' />");
      stm.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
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
  }
}
