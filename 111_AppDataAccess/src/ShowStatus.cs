/*
 * Fetches a single tweet by id from the statuses/show endpoint. Execute keeps the context, runs
 * LoadStatus inside an ExecutionScope and rethrows any exception as ApiException. LoadStatus
 * builds the URL from the required id, adds the two optional flags and passes the /json response
 * to f. GetDescription returns the rsb:info markup for the inputs and outputs.
 */
using System;

namespace App.DataAccess {
  internal class ShowStatus : ApiOperationBase, IApiOperation {
    internal static int[] ScratchIndexes;
    public void Execute(ApiContext context) {
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.LoadStatus(scope);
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

    private void LoadStatus(ExecutionScope scope) {
      m("id");
      t();

      string str = h.HT("id");

      // The id is joined into the path exactly as given.
      var reportURL = "https://api.twitter.com/1.1/statuses/show/" + str + ".json";

      var parameters = new RequestParams();
      // Both flags are read first, and each is sent only when it equals "true" exactly. "false" or
      // an empty value leaves it out of the query.
      var str1 = h.HT("trim_user");
      var str2 = h.HT("include_entities");
      if (str1.Equals("true"))
        parameters.c("trim_user", str1);
      if (str2.Equals("true"))
        parameters.c("include_entities", str2);

      e(scope, "GET", reportURL, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Shows a single status message.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='id' desc='The id of the status to retrieve.' required='true' />");
      stm.wv(ApiOperationBase.H);
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
      stm.wv("<input name='include_entities' desc='When set to true, each tweet will include a node called \"entities,\". This node offers a variety of metadata about the tweet in a discreet structure, including: user_mentions, urls, and hashtags.' values='true,false' default='false' />");
      stm.wv(ApiOperationBase.D(""));
      stm.wv(ApiOperationBase.V(""));
      stm.wv(ApiOperationBase.g("from_user_"));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }
  }
}
