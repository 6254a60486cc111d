/*
 * Calls a people/…/activities/public address built on the base string O, then turns each returned
 * activity into name/value pairs written to the same vs object d that supplied the inputs. y reads
 * userid, authtoken, maxresults and pagetoken from d with WR, builds the query string, sends the
 * request through n, loads the text into a new Jeu held in base.y, and walks it with relative
 * paths. Keys are made by joining the JSON property names along the path, and entries inside
 * arrays get a trailing "#". p returns an rsb:info description whose input names are the keys y
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EvdeFen.GoogleApps;
using rgo150T;

namespace rgo150T {
/// <summary>
/// PlusActivityList
/// </summary>
/// 
internal class ePJ : ePB, TA
{
  /// <summary>
  /// Order matters here: d is stored through eTL's Y and every input is checked before any request
  /// is sent, and base.y is replaced on each call, so parse state from an earlier call is not
  /// reused.
  /// </summary>
  public void y(vs d) {
    if (Dn.X()) { Dn.HL(d, null); }
    ((eTL)this).Y = d;

    // Starts from O; the user segment and the fixed /activities/public?alt=json tail are added
    // only after the user id passes the Dn.sI test below.
    string activitiesUrl = ePB.O + "people/";
    // check the passed in userId
    string userId = d.WR("userid");
    // When Dn.sI is true for the user id, the call ends here with the exception from eLz.A, before
    // any URL is finished or any request is made.
    if (Dn.sI(userId)) {
      throw eLz.A("PlusActivityListException", "The UserId parameter must be specified.");
    }
    // Example: with userid "me" the address becomes O + "people/" + Dn.sl("me") +
    // "/activities/public?alt=json". Because this tail already opens the query with ?alt=json,
    // later parameters are joined with &.
    activitiesUrl = activitiesUrl + Dn.sl(userId) + "/activities/public?alt=json";

    // check the authtoken
    string authToken = d.WR("authtoken");
    // string.Equals is ordinal and case-sensitive, so the token requirement applies only to
    // exactly "me". For any other id the token read above is still passed to n, whatever its
    // value.
    if (userId.Equals("me") && Dn.sI(authToken)) {
      throw eLz.A("PlusActivityListException", "The OAuth authtoken must be specified if the user Id is 'me'.");
    }
    // check the maxResults
    string maxResults = d.WR("maxresults");
    // The input key is lower-case maxresults, but the query parameter is written as maxResults. It
    // is added only when Dn.sI is false for the value; otherwise the request carries no maxResults
    // parameter.
    if (!Dn.sI(maxResults)) {
      activitiesUrl = activitiesUrl + "&maxResults=" + Dn.sl(maxResults);
    }
    // check the pageToken
    string pageToken = d.WR("pagetoken");
    // pageToken follows the same rule as maxResults and is appended after it.
    if (!Dn.sI(pageToken)) {
      activitiesUrl = activitiesUrl + "&pageToken=" + Dn.sl(pageToken);
    }

    // Starting with an empty string keeps result definitely assigned when it is used after the
    // try/catch, including the path where n throws.
    string result = "";
    try {
      // The auth token goes in the third argument, with eTz.U and null filling the leading slots.
      // ePe makes the same call with null in the token slot.
      result = n(eTz.U, null, authToken, activitiesUrl);
    } catch (vn e) {
      if (!Dn.sI(result)) {
      throw new Ds(result);
    }
      H(e);
    }
    // convert the result to json, so we can parse it
    base.y = new Jeu();
    // The new Jeu is set up with Y(true) and the two G settings before r receives the response
    // text, so the settings are in place when the text is loaded. Every later path call acts on
    // this instance.
    base.y.Y(true);
    base.y.G("CacheContent=true");
    base.y.G("ReturnRawString=false");
    base.y.r(result);

    // get the next page token
    string nextPageToken = o("/json/nextPageToken/");
    
    // The page token was read through o with an absolute path before the cursor moves here, and it
    // is kept in a local so every activity can repeat it. From here on, each D("./x") is matched
    // by a D(".."). After any nested walk the cursor is back at the level whose i() bounds the
    // enclosing loop.
    base.y.D("/json/items");
    int count = base.y.i();

    // count is taken once at the items level. With 3 items the loop visits ./[1], ./[2] and ./[3].
    // If count is 0, nothing is written to d, not even nextpagetoken.
    for(int activityIndex = 1; activityIndex <= count; activityIndex++) {
      base.y.D("./[" + activityIndex + "]");
      // outer level; actor/object/provider/access are nested objects, everything else is a plain value
      for(int outerIndex = 0; outerIndex < base.y.i(); outerIndex++) {
        // The positions passed to b and K start at 0, unlike the 1-based [n] selectors used to
        // reach array entries.
        string name = base.y.b(outerIndex);
        string value = base.y.K(outerIndex);
        // Only these four property names are descended into. Any other top-level name, such as
        // verb or geocode, goes to d directly with its K value as the key's value.
        if (name.Equals("actor") || name.Equals("object") || name.Equals("provider") || name.Equals("access")) {
          base.y.D("./" + name);
          // inside the actor/object, will have things like name, image, etc - possibly items, which is a collection!
          for(int innerIndex = 0; innerIndex < base.y.i(); innerIndex++) {
            string innerName = base.y.b(innerIndex);
            string innerValue = base.y.K(innerIndex);
            // For a collection such as access.items, an entry's properties are keyed as container
            // + "items" + property + "#", so type under access gives "accessitemstype#". Each
            // entry passes the same key to Wt, so the # marks keys that can repeat within one
            // activity.
            if (innerName.Equals("items")) {
              // this is a collection, of associative arrays
              base.y.D("./" + innerName);
              for(int itemIndex = 1; itemIndex <= base.y.i(); itemIndex++) { // 1-based, because xpath
                base.y.D("./[" + itemIndex + "]");
                for(int finalIndex = 0; finalIndex < base.y.i(); finalIndex++) {
                  string finalName = base.y.b(finalIndex);
                  string finalValue = base.y.K(finalIndex);
                  d.Wt(name + innerName + finalName + "#", finalValue);
                }
                base.y.D("..");
              }
              base.y.D("..");
            } else if (innerName.Equals("name") || innerName.Equals("image") || innerName.Equals("actor") || innerName.Equals("replies") || innerName.Equals("plusoners") || innerName.Equals("resharers")) {
              base.y.D("./" + innerName);
              for(int midIndex = 0; midIndex < base.y.i(); midIndex++) {
                string midName = base.y.b(midIndex);
                string midValue = base.y.K(midIndex);
                // Only a child called image is walked one level further, so object → actor → image
                // → url gives "objectactorimageurl". Other children, such as those under name,
                // stay one key each.
                if (midName.Equals("image")) {
                  base.y.D("./" + midName);
                  for(int finalIndex = 0; finalIndex < base.y.i(); finalIndex++) {
                    string finalName = base.y.b(finalIndex);
                    string finalValue = base.y.K(finalIndex);
                    d.Wt(name + innerName + midName + finalName, finalValue);
                  }
                  base.y.D("..");
                } else {
                  d.Wt(name + innerName + midName, midValue);
                }
              }
              base.y.D("..");
            } else if (innerName.Equals("attachments")) {
              // this is a collection, of associative arrays
              base.y.D("./" + innerName);
              for(int itemIndex = 1; itemIndex <= base.y.i(); itemIndex++) { // 1-based, because xpath
                base.y.D("./[" + itemIndex + "]");
                for(int midIndex = 0; midIndex < base.y.i(); midIndex++) {
                  string midName = base.y.b(midIndex);
                  string midValue = base.y.K(midIndex);
                  // Within each attachment only image, fullImage and embed are descended.
                  // fullImage → height gives "objectattachmentsfullImageheight#", while a plain
                  // property such as url gives "objectattachmentsurl#".
                  if (midName.Equals("image") || midName.Equals("fullImage") || midName.Equals("embed")) {
                    base.y.D("./" + midName);
                    for(int finalIndex = 0; finalIndex < base.y.i(); finalIndex++) {
                      string finalName = base.y.b(finalIndex);
                      string finalValue = base.y.K(finalIndex);
                      d.Wt(name + innerName + midName + finalName + "#", finalValue);
                    }
                    base.y.D("..");
                  } else {
                    d.Wt(name + innerName + midName + "#", midValue);
                  }
                }
                base.y.D("..");
              }
              base.y.D("..");
            } else {
              // Any other property of the four containers is written with a single prefix: actor →
              // id gives "actorid" and provider → title gives "providertitle".
              d.Wt(name + innerName, innerValue);
            }
          }
          // Returns from the container to the activity level, so the outer loop's next i() and
          // position refer to the activity again.
          base.y.D("..");
        } else {
          d.Wt(name, value);
        }
      } // end outer for-loop

      // add nextpagetoken to end of activity (with same name, for convenience)
      d.Wt("nextpagetoken", nextPageToken);
      // WB is called once per activity, after all of its values and the nextpagetoken entry have
      // gone to Wt. The label counts from 1, so the second item is labelled "Activity 2".
      d.WB("Activity " + activityIndex, null);
      // Steps back up to the items array. Without this step, the next ./[n] would be resolved
      // inside the current activity.
      base.y.D("..");
    } // end activities
  }
  /// <summary>
  /// returns the schema for this
  /// </summary>
  public string p() {
    // Builds the schema by passing fragments to uB in order and returning response.ToString(), so
    // the opening rsb:info element must come first and the closing tag last. The eTz members are
    // inserted in the same order in ePe.p.
    AQ response = new AQ();
    response.uB("<rsb:info desc='List all of the activities in the specified collection for a particular user.'>");
    response.uB(eTz.W);
    response.uB(eTz.bho);

    response.uB(eTz.M);
    response.uB(eTz.bhq);
    response.uB(eTz.bhr);

    // These input names are the exact keys y reads with WR: userid, maxresults and pagetoken. Only
    // userid is marked required, matching the exception y throws when it fails the check.
    response.uB("<input name=userid                               desc='The ID of the user to get activities for. The special value \"me\" can be used to indicate the authenticated user.' required='true'/>");
    // The def='20' is declared only in this schema; y itself adds maxResults to the address only
    // when a value is supplied.
    response.uB("<input name=maxresults                           desc='The maximum number of activities to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 1 to 100, inclusive. (Default: 20)' def='20'/>");
    response.uB("<input name=pagetoken                            desc='The continuation token, used to page through large result sets.'/>");

    // actual activity
    response.uB("<output name=kind                                desc='Identifies this resource as an activity. Value: \"plus#activity\".'/>");
    // Top-level outputs like these come from the plain branch of y, where the JSON property name
    // is the key.
    response.uB("<output name=placeholder                         desc='True if this activity is a placeholder.'/>");
    response.uB("<output name=title                               desc='Title of this activity.'/>");
    response.uB("<output name=published                           desc='The time at which this activity was initially published.'/>");
    response.uB("<output name=updated                             desc='The time at which this activity was last updated.'/>");
    response.uB("<output name=id                                  desc='The ID of this activity.'/>");
    response.uB("<output name=url                                 desc='The link to this activity.'/>");
    // object/actor/provider/access - just show the common items, for name,displayname,url
    response.uB("<output name=actorid                             desc='The ID of the actor&apos;s person resource.'/>");
    response.uB("<output name=actordisplayname                    desc='The name of the actor, suitable for display.'/>");
    response.uB("<output name=actornamefamilyname                 desc='The family name (last name) of the actor.'/>");
    response.uB("<output name=actornamegivenname                  desc='The given name (first name) of the actor.'/>");
    response.uB("<output name=actorurl                            desc='The link to the actor&apos;s Google profile.'/>");
    response.uB("<output name=actorimageurl                       desc='The URL of the actor&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");
    // the actual verb
    response.uB("<output name=verb                                desc='This activity&apos;s verb, indicating what action was performed.'/>");
    // the object (some of this is shared by actor - common to multiple)
    response.uB("<output name=objectobjecttype                    desc='The type of the object.'/>");
    response.uB("<output name=objectid                            desc='The ID of the object. When resharing an activity, this is the ID of the activity being reshared.'/>");
    response.uB("<output name=objectactorid                       desc='ID of the original actor.'/>");
    response.uB("<output name=objectactordisplayname              desc='The original actor&apos;s name, suitable for display.'/>");
    response.uB("<output name=objectactorurl                      desc='A link to the original actor&apos;s Google profile.'/>");
    response.uB("<output name=objectactorimageurl                 desc='A URL that points to a thumbnail photo of the original actor.'/>");
    response.uB("<output name=objectcontent                       desc='The HTML-formatted content, suitable for display.'/>");
    response.uB("<output name=objectoriginalcontent               desc='The content (text) as provided by the author, stored without any HTML formatting.'/>");
    response.uB("<output name=objecturl                           desc='The URL that points to the linked resource.'/>");
    response.uB("<output name=objectrepliestotalitems             desc='Total number of comments on this activity.'/>");
    response.uB("<output name=objectrepliesselflink               desc='The URL for the collection of comments in reply to this activity.'/>");
    response.uB("<output name=objectplusonerstotalitems           desc='Total number of people who +1&apos;d this activity.'/>");
    response.uB("<output name=objectplusonersselflink             desc='The URL for the collection of people who +1&apos;d this activity.'/>");
    response.uB("<output name=objectresharerstotalitems           desc='Total number of people who reshared this activity.'/>");
    response.uB("<output name=objectresharersselflink             desc='The URL for the collection of resharers.'/>");
    // Names ending in # match the keys y writes for collection entries, so each can occur once per
    // attachment.
    response.uB("<output name=objectattachmentsobjecttype#        desc='The type of media object.'/>");
    response.uB("<output name=objectattachmentsdisplayname#       desc='The title of the attachment (such as a photo caption or an article title).'/>");
    response.uB("<output name=objectattachmentsid#                desc='The ID of the media object&apos;s resource.'/>");
    response.uB("<output name=objectattachmentscontent#           desc='If the attachment is an article, this property contains a snippet of text from the article.'/>");
    response.uB("<output name=objectattachmentsurl#               desc='The link to the attachment, should be of type text/html.'/>");
    response.uB("<output name=objectattachmentsimageurl#          desc='URL of the link.'/>");
    response.uB("<output name=objectattachmentsimagetype#         desc='Media type of the link.'/>");
    response.uB("<output name=objectattachmentsimageheight#       desc='The height, in pixels, of the linked resource.'/>");
    response.uB("<output name=objectattachmentsimagewidth#        desc='The width, in pixels, of the linked resource.'/>");
    response.uB("<output name=objectattachmentsfullimageurl#      desc='URL of the link.'/>");
    response.uB("<output name=objectattachmentsfullimagetype#     desc='Media type of the link.'/>");
    response.uB("<output name=objectattachmentsfullimageheight#   desc='The height, in pixels, of the linked resource.'/>");
    response.uB("<output name=objectattachmentsfullimagewidth#    desc='The width, in pixels, of the linked resource.'/>");
    response.uB("<output name=objectattachmentsembed#             desc='If the attachment is a video, the embeddable link.'/>");
    response.uB("<output name=objectattachmentsembedurl#          desc='URL of the link.'/>");
    response.uB("<output name=objectattachmentsembedtype#         desc='Media type of the link.'/>");
    response.uB("<output name=annotation                          desc='Additional content added by the person who shared this activity, applicable only when resharing an activity.'/>");
    response.uB("<output name=crosspostsource                     desc='If this activity is a crosspost from another system, this property specifies the ID of the original activity.'/>");
    response.uB("<output name=providertitle                       desc='Name of the service provider.'/>");

    // additional returned items
    response.uB("<output name=accesskind                          desc='Identifies this resource as a collection of access controls. Value: \"plus#acl\".'/>");
    response.uB("<output name=accessdescription                   desc='Description of the access granted, suitable for display.'/>");
    // The access entries pass through the items branch of y, which is why they carry the
    // accessitems prefix and the trailing #.
    response.uB("<output name=accessitemstype#                    desc='The type of entry describing to whom access is granted.'/>");
    response.uB("<output name=accessitemsid#                      desc='The ID of the entry. For entries of type \"person\" or \"circle\", this is the ID of the resource. For other types, this property is not set.'/>");
    
    // These location outputs have no container prefix, so in y they are top-level properties
    // written by the plain branch.
    response.uB("<output name=geocode                             desc='Latitude and longitude where this activity occurred. Format is latitude followed by longitude, space separated.'/>");
    response.uB("<output name=address                             desc='Street address where this activity occurred.'/>");
    response.uB("<output name=radius                              desc='Radius, in meters, of the region where this activity occurred, centered at the latitude and longitude identified in geocode.'/>");
    response.uB("<output name=placeId                             desc='ID of the place where this activity occurred.'/>");
    response.uB("<output name=placeName                           desc='Name of the place where this activity occurred.'/>");

    response.uB("<output name=etag                                desc='ETag of this response for caching purposes.'/>");
    // Closes the rsb:info element opened at the start; it has to be the last fragment passed to
    // uB.
    response.uB("</rsb:info>");
    return response.ToString();
  }
}
} 
