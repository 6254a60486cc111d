/*
 * Deletes one tweet through the Twitter statuses/destroy endpoint. Execute stores the context in
 * h, runs RunDestroy inside an ExecutionScope and rethrows any exception as an ApiException.
 * RunDestroy sends a POST that carries the required id both in the URL path and again as a body
 * parameter.
 */
using System;

namespace App.DataAccess {
  internal class DestroyStatus : ApiOperationBase, IApiOperation {
    public void Execute(ApiContext context) {
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.RunDestroy(scope);
        }
        catch (Exception ex) {
          // Any failure, including one raised inside the helpers, reaches the caller only as an
          // ApiException built from StringUtil.hK(ex).
          throw new ApiException(StringUtil.hK(ex));
        }
      }
      finally {
        if (!scope.h())
          scope.L();
      }
    }

    private void RunDestroy(ExecutionScope scope) {
      m("id");
      var url = "https://api.twitter.com/1.1/statuses/destroy/" + h.HT("id") + ".json";
      t();

      var parameters = new RequestParams();
      parameters.c("id", h.HT("id"));
      // trim_user is sent only when it is exactly the lowercase string "true", so "True" or
      // "false" leaves it out.
      var str1 = h.HT("trim_user");
      if (str1.Equals("true"))
        parameters.c("trim_user", str1);

      e(scope, "POST", url, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Deletes a status/tweet.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='id' desc='The numerical ID of the desired status to delete.' required='true'/>");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }
  }
}
