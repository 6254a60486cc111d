/*
 * Reports trending topics for a place, using up to two requests to the trends endpoints. With no
 * woeid input, LoadTrends first calls trends/closest with the optional latitude and longitude. The
 * trends/place request then runs with the woeid field. The phase field tells the shared row
 * callback SetTrendResults which of the two requests a row came from. In the trends phase, each
 * topic row gets an id, its search terms and the saved location fields.
 */
using System;

namespace App.DataAccess {
  internal class TrendsAtLocation : ApiOperationBase, IApiOperation, IPageHandler {
    /// <summary>
    /// Location values that are filled from the lookup or from the inputs and then copied onto
    /// every topic row.
    /// </summary>
    private string country = "";
    private string countryCode = "";
    private string latitude = "";
    private string longitude = "";
    private string woeid = "";
    /// <summary>
    /// Counts topic rows so that each one gets a distinct suffix in its id.
    /// </summary>
    private int topicCount = 0;
    /// <summary>
    /// Starts in the lookup phase and is set again before each request, so row handling matches the
    /// request currently in flight.
    /// </summary>
    private int phase = LookupPhase;
    private static int LookupPhase = 0;
    private static int TrendsPhase = 1;
    public void  Execute(ApiContext  context){
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.LoadTrends(scope);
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

    private void LoadTrends(ExecutionScope scope) {
      t();
      // With no woeid input, the closest location is looked up first. latitude and longitude are
      // sent only if given, and are kept for the output rows.
      if (StringUtil.Sc(h.HT("woeid"))) {
        var url = "https://api.twitter.com/1.1/trends/closest.json";
        var parameters = new RequestParams();
        if (!StringUtil.Sc(h.HT("latitude"))) {
          parameters.c("lat", h.HT("latitude"));
          latitude = h.HT("latitude");
                }

                if (!StringUtil.Sc(h.HT("longitude"))) {
                    parameters.c("long", h.HT("longitude"));
          longitude = h.HT("longitude");
                }

                phase = LookupPhase;
                e(scope, "GET", url, parameters);
        U(scope.O(), "/json", (IPageHandler)this);
      }
      else
        woeid = h.HT("woeid");
            // The place request follows in both cases and sends the current woeid field as id.
            var placeParams = new RequestParams();
            var url1 = "https://api.twitter.com/1.1/trends/place.json";
            placeParams.c("id", woeid);
            this.phase = TrendsPhase;
            var mappings = new RequestParams();
      mappings.c("/json/as_of", "date");
      e(scope, "GET", url1, placeParams);
      L(scope.O(), "/json/trends", (IPageHandler)this, mappings);
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Shows the trending topics.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='latitude' desc='The latitude to look for trends in.' default='40.7142' />");
      stm.wv("<input name='longitude' desc='The longitude to look for trends in.' default='-74.0064' />");
      stm.wv("<input name='woeid' desc='A Where On Earth id for the location. Input this to keep from making an extra request to get the woeid from Twitter each time.' />");
      stm.wv(ApiOperationBase.H);
      stm.wv("<output name=id              desc='A unique id of the topic in the format Date | #.'/>");
      stm.wv("<output name=woeid           desc='A Where On Earth id for the location. Input this to keep from making an extra request to get the woeid from Twitter each time.'/>");
      stm.wv("<output name=date            desc='Date the topic is trending.'/>");
      stm.wv("<output name=country         desc='The country the topic is trending in.'/>");
      stm.wv("<output name=countryCode     desc='The contry code the topic is trending in.'/>");
      stm.wv("<output name=topic           desc='The trending topic.'/>");
      stm.wv("<output name=search_terms    desc='The search terms you would need to search for this trending topic.'/>");
      stm.wv("<output name=events          desc='Any events associated with the topic.'/>");
      stm.wv("<output name=url             desc='A url to the Twitter seach for this topic.'/>");
      stm.wv("<output name=latitude        desc='The latitude where trends are being searched for.'/>");
      stm.wv("<output name=longitude       desc='The longitude where trends are being searched for.'/>");
      stm.wv("<output name=promoted_content  desc='Any promoted content that is associated with the topic.'/>");
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }

    public void SetTrendResults(ApiContext row) {
      // The lookup phase only copies values into the fields and never calls row.HG. The trends
      // phase calls it once for each topic.
      if (this.phase == LookupPhase) {
        if (StringUtil.Sc(woeid)) {
          this.country = row.HT().Hk("country");
          this.countryCode = row.HT().Hk("countrycode");
          this.woeid = row.HT().Hk("woeid");
                }
            } else
          if (this.phase == TrendsPhase) {
            this.topicCount += 1;

        // Example: the third topic row gets an id made of its date value followed by " | 3".
        row.aI("id", row.HT().Hk("date") + " | " + topicCount);

        row.aI("search_terms", row.HT().Hk("query"));
        row.aI("topic", row.HT().Hk("name"));
        // Every topic row repeats the same location fields. When woeid came from the input, no
        // lookup ran and these fields stay empty.
        row.aI("country", country);
        row.aI("countryCode", countryCode);
        row.aI("latitude", latitude);
        row.aI("longitude", longitude);
        row.aI("woeid", woeid);
                row.HG();
            }
    }

    /// <summary>
    /// Nothing is done with the final rows.
    /// </summary>
    public void HandleResult(ItemList<ResultRow> rows) {
    }
  }
}
