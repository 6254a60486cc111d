/*
 * Fetches one activity from O + "activities/" + the given id and turns the returned object into
 * name/value pairs written back to the vs object d. y checks the id, sends the request through n
 * without an auth token, loads the response into a new Jeu kept in base.y, and walks it from
 * /json/ with relative paths. Keys are built by joining property names, with "#" added for entries
 * of arrays. The walk matches ePJ.y but runs once over a single object rather than once per array
 * entry. p returns the rsb:info description whose single input is the key y reads.
 */
using System;
using System.Windows.Forms;

using EvdeFen.GoogleApps;
using rgo150T;

namespace rgo150T {
/// <summary>
/// PlusActivityGet
/// </summary>
/// 
internal class ePe : ePB, TA
{
  /// <summary>
  /// Order matters here: d is stored through eTL's Y and the id is checked before any request, and
  /// base.y is replaced on every call.
  /// </summary>
  public void y(vs d) {
    if (Dn.X()) { Dn.HL(d, null); }
    ((eTL)this).Y = d;

    // get the activity path
    string activityUrl = O + "activities/";
    string id = d.WR("id");
    // When Dn.sI is true for the id, eLz.A supplies the exception and no request is made.
    // Otherwise the id passes through Dn.sl before it is appended.
    if (Dn.sI(id)) {
      throw eLz.A("PlusActivityGetException", "The Id must be specified.");
    } else {
      // Example: id abc gives O + "activities/" + Dn.sl("abc"). Unlike the list call, no ?alt=json
      // or other query string is added.
      activityUrl += Dn.sl(id);
    }

    // The empty starting value keeps result definitely assigned after the try/catch.
    string result = "";
    try {
      // The token slot is null, so no authtoken input is read or sent for this call.
      result = n(eTz.U, null, null, activityUrl);
    } catch (vn e) {
      if (!Dn.sI(result)) {
      throw new Ds(result);
    }
      H(e);
    }
    // convert the result to json, so we can parse it
    base.y = new Jeu();
    // Same Jeu set-up as the list call: Y(true) and the two G settings come before r receives the
    // response text.
    base.y.Y(true);
    base.y.G("CacheContent=true");
    base.y.G("ReturnRawString=false");
    base.y.r(result);

    // outer level; actor/object/provider/access are nested objects, everything else is a plain value
    base.y.D("/json/");
    // The cursor sits at the response root /json/. count is read once, which holds because every
    // descent below is undone with D("..") before the next outer step.
    int count = base.y.i();
    // Positions here start at 0, while array entries further down are reached with 1-based [n]
    // selectors.
    for(int outerIndex = 0; outerIndex < count; outerIndex++) {
      string name = base.y.b(outerIndex);
      string value = base.y.K(outerIndex);
      // Only actor, object, provider and access are descended into. Top-level properties such as
      // title, verb or etag go to d under their own name.
      if (name.Equals("actor") || name.Equals("object") || name.Equals("provider") || name.Equals("access")) {
        base.y.D("./" + name);
        // inside the actor/object, will have things like name, image, etc - possibly items, which is a collection!
        for(int innerIndex = 0; innerIndex < base.y.i(); innerIndex++) {
          string innerName = base.y.b(innerIndex);
          string innerValue = base.y.K(innerIndex);
          // Entries of items are keyed as container + "items" + property + "#", so access → items
          // → id gives "accessitemsid#". The same key reaches Wt once per entry.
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
              // An image child is walked one level further, so actor → image → url gives
              // "actorimageurl".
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
                // Inside an attachment only image, fullImage and embed are walked; embed → type
                // yields "objectattachmentsembedtype#".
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
            // The remaining container properties get a single prefix, so object → objectType gives
            // "objectobjectType".
            d.Wt(name + innerName, innerValue);
          }
        }
        // Returns to /json/ so the next outer position refers to the root object again.
        base.y.D("..");
      } else {
        d.Wt(name, value);
      }
    } // end outer for-loop

    // WB is called once, after every key has gone to Wt. The label uses the raw id, not the Dn.sl
    // form used in the address.
    d.WB("Get activity " + id, null);
  }
  /// <summary>
  /// returns the schema for this
  /// </summary>
  public string p() {
    // Schema fragments are passed to uB in order and the built text is returned. The eTz members
    // follow the opening element in the same order as in ePJ.p.
    AQ response = new AQ();
    response.uB("<rsb:info desc='Get an activity.'>");
    response.uB(eTz.W);
    response.uB(eTz.bho);

    response.uB(eTz.M);
    response.uB(eTz.bhq);
    response.uB(eTz.bhr);

    // id is the key y reads with WR and is the only input. It is marked required, matching the
    // exception y throws when it fails the check.
    response.uB("<input name=id                                   desc='The ID of the activity to get.' required='true'/>");

    // actual activity
    response.uB("<output name=kind                                desc='Identifies this resource as an activity. Value: \"plus#activity\".'/>");
    // Top-level outputs are written by the plain branch of y, with the JSON name as the key.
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
    // The # outputs correspond to collection entries, so each may appear once per attachment.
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
    // The access items carry # because y walks them through the items branch.
    response.uB("<output name=accessitemstype#                    desc='The type of entry describing to whom access is granted.'/>");
    response.uB("<output name=accessitemsid#                      desc='The ID of the entry. For entries of type \"person\" or \"circle\", this is the ID of the resource. For other types, this property is not set.'/>");
    
    // These have no prefix: in y they come from top-level properties of the activity.
    response.uB("<output name=geocode                             desc='Latitude and longitude where this activity occurred. Format is latitude followed by longitude, space separated.'/>");
    response.uB("<output name=address                             desc='Street address where this activity occurred.'/>");
    response.uB("<output name=radius                              desc='Radius, in meters, of the region where this activity occurred, centered at the latitude and longitude identified in geocode.'/>");
    response.uB("<output name=placeId                             desc='ID of the place where this activity occurred.'/>");
    response.uB("<output name=placeName                           desc='Name of the place where this activity occurred.'/>");

    response.uB("<output name=etag                                desc='ETag of this response for caching purposes.'/>");
    // The closing tag comes last to end the element opened at the start.
    response.uB("</rsb:info>");
    return response.ToString();
  }
}
} 
