/*
 * Lists the retweets of one tweet through the statuses/retweets endpoint, with the required id
 * placed in the URL path. Execute keeps the context, runs LoadRetweets inside an ExecutionScope
 * and rethrows any exception as ApiException. LoadRetweets passes the /json response to f.
 */
using System;

namespace App.DataAccess {
  internal class RetweetsOfStatus : ApiOperationBase, IApiOperation {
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
      m("id");

      // The id is joined into the path exactly as it was given.
      var url = "https://api.twitter.com/1.1/statuses/retweets/" + h.HT("id") + ".json";
      var parameters = new RequestParams();
      // Unlike the timeline operations, count comes from the input here. It is omitted whenever
      // StringUtil.Sc(str1) is true.
      var str1 = h.HT("count");
      if (!StringUtil.Sc(str1))
        parameters.c("count", str1);
      // trim_user is sent only as the exact string "true".
      var str2 = h.HT("trim_user");
      if (str2.Equals("true"))
        parameters.c("trim_user", str2);

      e(scope, "GET", url, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Shows retweets of a given status update / tweet.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='id' desc='Id of the tweet.' required='true' />");
      stm.wv("<input name='count' desc='Specifies the number of records to retrieve. Must be less than or equal to 200.' />");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID. Default false.' values='true,false' default='false' />");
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
