/*
 * Retweets one tweet by sending a POST to the statuses/retweet endpoint, with the id in the URL
 * path. Execute keeps the context, runs RunRetweet inside an ExecutionScope and rethrows any
 * exception as ApiException.
 */
using System;

namespace App.DataAccess {
  internal class Retweet : ApiOperationBase, IApiOperation {
    public void Execute(ApiContext context) {
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.RunRetweet(scope);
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

    private void RunRetweet(ExecutionScope scope) {
      m("id");
      // Unlike the destroy operation, the id travels only in the path and is not repeated as a
      // body parameter.
      var url = "https://api.twitter.com/1.1/statuses/retweet/" + h.HT("id") + ".json";
      t();

      var parameters = new RequestParams();
      // trim_user is forwarded only when it equals "true" exactly.
      var str1 = h.HT("trim_user");
      if (str1.Equals("true"))
        parameters.c("trim_user", str1);

      e(scope, "POST", url, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Updates an authors status. Authentication required.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='id' desc='The id of the status to retweet.' required='true'/>");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }
  }
}
