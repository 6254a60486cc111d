/*
 * Searches tweets through the search/tweets endpoint, asking for 100 results per request. Execute
 * keeps the context, runs RunSearch inside an ExecutionScope and rethrows any exception as
 * ApiException. RunSearch requires searchterms and reads every optional input up front. It adds
 * each one for which StringUtil.Sc is false, then hands the array at /json/statuses to U with this
 * object as the IPageHandler. SetNextPage stores an id one below the current row's id under
 * nextpage, and a caller can send that back as nextpagetoken.
 */
using System;

namespace App.DataAccess {
  internal class SearchTweets : ApiOperationBase, IApiOperation, IPageHandler {
    public void Execute(ApiContext context) {
      this.h = context;
      ExecutionScope scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.RunSearch(scope);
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

    private void RunSearch(ExecutionScope scope) {
      m("searchterms");

      t();

      // The searchterms input is sent to the service under the name q.
      string q = h.HT("searchterms");
      string include_entities = h.HT("include_entities");
      string min_id = h.HT("min_id");
      string max_id = h.HT("max_id");
      string until = h.HT("until");
      string geocode = h.HT("geocode");
      string show_user = h.HT("show_user");
      string result_type = h.HT("result_type");
      string locale = h.HT("locale");
      string lang = h.HT("lang");

      string str = "https://api.twitter.com/1.1/search/tweets.json";
      var parameters = new RequestParams();
      if (!StringUtil.Sc(q))
        parameters.c("q", q);
      // Unlike the timeline classes, include_entities is forwarded with whatever value it holds,
      // not only when it is "true".
      if (!StringUtil.Sc(include_entities))
        parameters.c("include_entities", include_entities);
      // min_id is renamed to since_id.
      if (!StringUtil.Sc(min_id))
        parameters.c("since_id", min_id);
      // nextpagetoken takes priority over the max_id input, which is used only when no token is
      // present.
      if (!StringUtil.Sc(h.HT("nextpagetoken")))
        parameters.c("max_id", h.HT("nextpagetoken"));
      else
        if (!StringUtil.Sc(max_id))
        parameters.c("max_id", max_id);
      if (!StringUtil.Sc(until))
        parameters.c("until", until);
      if (!StringUtil.Sc(geocode))
        parameters.c("geocode", geocode);
      if (!StringUtil.Sc(show_user))
        parameters.c("show_user", show_user);
      if (!StringUtil.Sc(result_type))
        parameters.c("result_type", result_type);
      if (!StringUtil.Sc(locale))
        parameters.c("locale", locale);
      if (!StringUtil.Sc(lang))
        parameters.c("lang", lang);
      // count is always 100 here, half of the 200 used by the timeline operations.
      parameters.c("count", "100");

      e(scope, "GET", str, parameters);
      // The path /json/statuses points U at the statuses array, not at the /json root that the
      // timelines use.
      U(scope.O(), "/json/statuses", (IPageHandler)this);
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Searches for status messages.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='searchterms' desc='The query you need to search.' required='true' />");
      stm.wv("<input name='include_entities' desc='Whether or not to include entries.' values='true,false'/>");
      stm.wv("<input name='max_id' desc='Returns results with an ID less than (that is, older than) the specified ID.' />");
      stm.wv("<input name='nextpagetoken' desc='A universal token representing the next page of results. In this instance we use max_id.' />");
      stm.wv("<input name='min_id' desc='Returns results with an ID greater than (that is, more recent than) the specified ID.' />");
      stm.wv("<input name='geocode' desc='Returns tweets by users located within a given radius of the given latitude/longitude. The location is preferentially taking from the Geotagging API, but will fall back to their Twitter profile. The parameter value is specified by \"latitude,longitude,radius\", where radius units must be specified as either \"mi\" (miles) or \"km\" (kilometers). E.g. 37.781157,-122.398720,1mi' />");
      stm.wv("<input name='result_type' desc='Specifies what type of search results you would prefer to receive. The current default is \"mixed.\" Valid values include:    * mixed: Include both popular and real time results in the response.  *recent: return only the most recent results in the response  * popular: return only the most popular results in the response.' default='mixed' values='mixed,recent,popular' />");
      stm.wv("<input name='show_user' desc='When true, prepends : to the beginning of the tweet. This is useful for readers that do not display Atom's author field. The default is false.' default='false' values='true,false' />");
      stm.wv("<input name='until' desc='Returns tweets generated before the given date. Date should be formatted as YYYY-MM-DD.' />");
      stm.wv("<input name='locale' desc='Specify the language of the query you are sending (only ja is currently effective). This is intended for language-specific clients and the default should work in the majority of cases.' />");
      stm.wv("<input name='lang' desc='Specify the iso language code of the intended results. For example: en, fr, sp.' />");
      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv(ApiOperationBase.V(""));
      stm.wv(ApiOperationBase.g("from_user_"));
      stm.wv(ApiOperationBase.bfu);
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }

    public void SetNextPage(ApiContext row) {
      // Example: a row whose id gives 987 through StringUtil.Qk yields nextpage "986". Passed back
      // as nextpagetoken, it becomes max_id=986, so the next request starts below the tweet
      // already seen.
      row.HT().Gs("nextpage", ((StringUtil.Qk(row.HT().Hk("id"), 0) - 1)).ToString());
      row.HG();
    }

    /// <summary>
    /// Empty, so the result rows get no extra work.
    /// </summary>
    public void HandleResult(ItemList<ResultRow> rows) {
    }
  }
}
