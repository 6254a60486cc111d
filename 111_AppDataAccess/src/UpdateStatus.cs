/*
 * Posts a new tweet through the statuses/update endpoint, sending the text input as status along
 * with optional reply, location and media ids. Execute keeps the context, runs PostStatus inside
 * an ExecutionScope and rethrows any exception as ApiException. Media ids come from one of two
 * sources. When MediaFilePath inputs exist, a TwitterMediaUpload operation is passed to h.Ts and
 * the MediaId# values of its first row are joined. Otherwise the MediaId inputs are joined
 * directly.
 */
using System;

namespace App.DataAccess {
  internal class UpdateStatus : ApiOperationBase, IApiOperation {
    public void Execute(ApiContext context) {
      this.h = context;
      var scope = new ExecutionScope(this.h.HN());
      try {
        try {
          this.PostStatus(scope);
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

    private void PostStatus(ExecutionScope scope) {
      m("text");
      var url = "https://api.twitter.com/1.1/statuses/update.json";
      t();


      var parameters = new RequestParams();

      // The input is named text, but the service parameter is status.
      parameters.c("status", h.HT("text"));

      var str1 = h.HT("trim_user");
      if (str1.Equals("true"))
        parameters.c("trim_user", str1);

      // These optional values are checked for null and "" directly instead of through
      // StringUtil.Sc.
      var str2 = h.HT("in_reply_to_status_id");
      if (str2 != null && !(str2.Equals("")))
        parameters.c("in_reply_to_status_id", str2);

      var str3 = h.HT("lat");
      if (str3 != null && !(str3.Equals("")))
        parameters.c("lat", str3);

      var str4 = h.HT("long");
      if (str4 != null && !(str4.Equals("")))
        parameters.c("long", str4);

      var str5 = h.HT("place_id");
      if (str5 != null && !(str5.Equals("")))
        parameters.c("place_id", str5);

      var str6 = h.HT("display_coordinates");
      // display_coordinates, like trim_user, is sent only as the exact string "true".
      if (str6.Equals("true"))
        parameters.c("display_coordinates", str6);

      var allmediaIDs = "";
      // MediaFilePath takes precedence, and the MediaId inputs are then not read at all.
      if (h.HN("MediaFilePath") > 0) {
        var mediaRows = h.Ts((IApiOperation) new TwitterMediaUpload(), h.HN(), null);
        // The loop runs from 1 up to the value of mediaRows[0].HI("MediaId") and reads MediaId#1,
        // MediaId#2 and so on. The ids are joined with commas into one value such as 11,22,33.
        for (var j = 1; j <= mediaRows[0].HI("MediaId"); j++) {
          if (!StringUtil.Sc(allmediaIDs))
            allmediaIDs += ",";
          allmediaIDs += mediaRows[0].Hk("MediaId#" + j);
        }
      } else if (h.HN("MediaId") > 0) {
        // Up to four MediaId inputs are accepted. Five or more raise an error with code "500"
        // instead of posting the tweet.
        if(h.HN("MediaId")<5) {
          for (var i = 0; i < h.HN("MediaId"); i++) {
            var mediaId = h.ak("MediaId",i);
            if(!StringUtil.Sc(allmediaIDs))
              allmediaIDs += ",";
            allmediaIDs += mediaId;
          }
        } else {
          throw ApiErrorFactory.U("500", "You may include up to 4 photos or 1 animated GIF or 1 video in a Tweet!");
        }
      }
      if(!StringUtil.Sc(allmediaIDs)){
        parameters.c("media_ids", allmediaIDs);
      }

      e(scope, "POST", url, parameters);
      f(scope.O(), "/json");
    }

    public string GetDescription() {
      TextBuilder stm = new TextBuilder();
      stm.wv("<rsb:info desc='Updates an authors status. Authentication required.'>");
      stm.wv(ApiOperationBase.P);
      stm.wv("<input name='text' desc='The text of the new status. (Up to 140 characters.)' required='true'/>");
      stm.wv("<input name='trim_user' desc='When set to true, each tweet returned in a timeline will include a user object including only the status authors numerical ID.' values='true,false' default='false' />");
      stm.wv("<input name='in_reply_to_status_id' desc='The ID of an existing status that the update is in reply to. ' />");
      stm.wv("<input name='lat' desc='The latitude of the location this tweet refers to. This parameter will be ignored unless it is inside the range -90.0 to +90.0 (North is positive) inclusive. It will also be ignored if there is not a corresponding long parameter.' />");
      stm.wv("<input name='long' desc='The longitude of the location this tweet refers to. The valid ranges for longitude are -180.0 to +180.0 (East is positive) inclusive. This parameter will be ignored if outside that range, if it is not a number, if geo_enabled is disabled, or if there not a corresponding lat parameter.' />");
      stm.wv("<input name='place_id' desc='A place in the world. These IDs can be retrieved from geo/reverse_geocode. ' />");
      stm.wv("<input name='display_coordinates' desc='Whether or not to put a pin on the exact coordinates a tweet has been sent from. ' values='true,false' default='false' />");
      stm.wv(ApiOperationBase.H);
      stm.wv(ApiOperationBase.D(""));
      stm.wv("</rsb:info>");
      string description = stm.ToString();
      return description;
    }
  }
}
