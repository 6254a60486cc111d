/*
 * Runs a public-activity search against the service's "activities" endpoint and flattens the JSON
 * reply into named outputs, one pushed item per returned activity. Exec builds the query string
 * from the context inputs, sends a GET through the inherited HttpRequest, and loads the reply into
 * an EJSON parser. It then walks that parser with relative setPath moves, so the cursor position
 * is shared state across the nested loops. Each output name joins the JSON keys on the path, with
 * "#" added for values that come from arrays. Info returns the matching descriptor of inputs and
 * outputs.
 */
using System;
using nsoftware.IPWorks;
using rsb.txt;
using rsb.mime;
using rsb.util;
using rsb.db;
using App.Pairs;

namespace MelmeTro.GoogleOps {
    // Search all public activities.
    public class PlusActivitySearch : PlusCore, RSBOperation {

        /// <summary>
        /// Builds the request from the inputs, sends it, and turns each element of the reply's
        /// "items" array into one item. All outputs set for an element come before that element's
        /// PushItem call.
        /// </summary>
        public void Exec(RSBContext ctx) {

            if (ApiHelper.isScreenSaverMode()) {
                ApiHelper.doAction(ctx, null);
            }

            // Context and Client are set on inherited fields before HttpRequest is called below,
            // so any PlusCore code that the request runs can see them.
            Context = ctx;
            string reqstr = TURL + "activities";
            Client = new GoogleClient(ctx);

            // The query is always added and is the only parameter that opens with "?"; every
            // optional parameter below is added with "&" after it.
            string q = ctx.GetInput("query");
            reqstr += "?query=" + ApiHelper.urlEncode(q);

            String lan = ctx.GetInput("language");
            if (!ApiHelper.isEmpty(lan)) {
                reqstr += "&language=" + ApiHelper.urlEncode(lan);				// the preferred language to search with 
            }

            // The value is URL-encoded and passed on with no range check here. The def='10' in
            // Info is not sent by this code: an empty input leaves maxResults out of the URL.
            String maxR = ctx.GetInput("maxresults");
            if (!ApiHelper.isEmpty(maxR)) {
                reqstr += "&maxResults=" + ApiHelper.urlEncode(maxR);				// the maximum number of activities to include in the response, used for paging
            }

            String orderb = ctx.GetInput("orderby");
            if (!ApiHelper.isEmpty(orderb)) {
                // Lowercased before encoding, so an input of "Best" is sent as "best", which
                // matches the values='recent,best' list in Info.
                reqstr += "&orderBy=" + ApiHelper.urlEncode(orderb.ToLower());				// specifies how to order search results
            }

            String pToK = ctx.GetInput("pagetoken");
            if (!ApiHelper.isEmpty(pToK)) {
                reqstr += "&pageToken=" + ApiHelper.urlEncode(pToK);						// the continuation token, used to page through large result sets
            }

            // This is a GET with no body; the raw response text is kept in dt for the parser.
            string dt = HttpRequest(Core.REQUEST_GET, null, null, reqstr);

            // A new parser is made for each call. Content caching is on and raw-string return is
            // off before the response text is loaded as input.
            _jparser = new EJSON();
            _jparser.setCacheContent(true);
            _jparser.setOtherSettings("CacheContent=true");
            _jparser.setOtherSettings("ReturnRawString=false");
            _jparser.setInputData(dt);

            // The token is read once by absolute path before the cursor moves into "items". The
            // same value is then written onto every item below.
            string nPToken = GetJsonText("/json/nextPageToken/");
            // The cursor now sits on the "items" array, so getCount gives the number of
            // activities.
            _jparser.setPath("/json/items");

            int numItems = _jparser.getCount();
            // Array elements are addressed with 1-based "[i]" paths, so the loop runs from 1 to
            // numItems inclusive. A count of 0 pushes no items at all.
            for (int i = 1; i <= numItems; i++) {
                _jparser.setPath("./[" + i + "]");
                int numBprops = _jparser.getCount();
                // Inside an element, properties are read by 0-based index through getXName and
                // getXValue.
                for (int j = 0; j < numBprops; j++) {
                    string bpro = _jparser.getXName(j);
                    string bval = _jparser.getXValue(j);

                    // Only these four object-valued properties are walked into. Any other property
                    // is written under its own key, for example "verb" becomes output "verb".
                    if (bpro.Equals("actor") || bpro.Equals("object") || bpro.Equals("provider") || bpro.Equals("access")) {
                        // Every "./name" or "./[n]" move below has a matching ".." after its loop.
                        // Without that, the next relative path would resolve from the wrong node.
                        _jparser.setPath("./" + bpro);
                        int numcProps = _jparser.getCount();
                        for (int k = 0; k < numcProps; k++) {
                            string cpro = _jparser.getXName(k);
                            string cval = _jparser.getXValue(k);

                            // An "items" array under one of the four objects, such as
                            // access.items, gets one pass per element.
                            if (cpro.Equals("items")) {
                                _jparser.setPath("./" + cpro);
                                int numdProps = _jparser.getCount();
                                for (int l = 1; l <= numdProps; l++) {
                                    _jparser.setPath("./[" + l + "]");
                                    int numePros = _jparser.getCount();
                                    for (int m = 0; m < numePros; m++) {
                                        string epro = _jparser.getXName(m);
                                        string eval = _jparser.getXValue(m);
                                        // For example, access.items[2].id is written as
                                        // "accessitemsid#". Every element writes the same name
                                        // again, and the "#" marks it as a repeated value.
                                        ctx.SetOutput(bpro + cpro + epro + "#", eval);

                                    }
                                    _jparser.setPath("..");
                                }
                                _jparser.setPath("..");
                            } else if (cpro.Equals("name") || cpro.Equals("image") || cpro.Equals("actor") || cpro.Equals("replies") || cpro.Equals("plusoners") || cpro.Equals("resharers")) {
                                _jparser.setPath("./" + cpro);
                                int numdProps = _jparser.getCount();
                                for (int l = 0; l < numdProps; l++) {
                                    string epro = _jparser.getXName(l);
                                    string eval = _jparser.getXValue(l);
                                    // An "image" inside one of those children goes one level
                                    // further. For example, object.actor.image.url gives
                                    // "objectactorimageurl", while actor.image.url takes the else
                                    // branch below and gives "actorimageurl".
                                    if (epro.Equals("image")) {
                                        _jparser.setPath("./" + epro);
                                        int numePros = _jparser.getCount();
                                        for (int m = 0; m < numePros; m++) {
                                            string fpro = _jparser.getXName(m);
                                            string fval = _jparser.getXValue(m);
                                            ctx.SetOutput(bpro + cpro + epro + fpro, fval);

                                        }
                                        _jparser.setPath("..");
                                    } else {
                                        ctx.SetOutput(bpro + cpro + epro, eval);
                                    }
                                }
                                _jparser.setPath("..");
                            } else if (cpro.Equals("attachments")) {
                                _jparser.setPath("./" + cpro);
                                int numdProps = _jparser.getCount();
                                for (int l = 1; l <= numdProps; l++) {
                                    _jparser.setPath("./[" + l + "]");
                                    int numePros = _jparser.getCount();
                                    for (int m = 0; m < numePros; m++) {
                                        string epro = _jparser.getXName(m);
                                        string eval = _jparser.getXValue(m);
                                        // These three attachment fields are objects whose own
                                        // fields are flattened. For example,
                                        // object.attachments[1].fullImage.height gives
                                        // "objectattachmentsfullImageheight#".
                                        if (epro.Equals("image") || epro.Equals("fullImage") || epro.Equals("embed")) {
                                            _jparser.setPath("./" + epro);
                                            int numfProps = _jparser.getCount();
                                            for (int n = 0; n < numfProps; n++) {
                                                string fpro = _jparser.getXName(n);
                                                string fval = _jparser.getXValue(n);
                                                ctx.SetOutput(bpro + cpro + epro + fpro + "#", fval);

                                            }
                                            _jparser.setPath("..");
                                        } else {
                                            // Scalar attachment fields such as objectType give
                                            // "objectattachmentsobjectType#".
                                            ctx.SetOutput(bpro + cpro + epro + "#", eval);
                                        }
                                    }
                                    _jparser.setPath("..");
                                }
                                _jparser.setPath("..");
                            } else {
                                // Any other child is written as a plain value. For example,
                                // provider.title gives "providertitle".
                                ctx.SetOutput(bpro + cpro, cval);
                            }

                        }
                        // Returns the cursor from the child object to the item element before the
                        // next property index is read.
                        _jparser.setPath("..");
                    } else {
                        ctx.SetOutput(bpro, bval);
                    }
                }
                // Written on every item, so a caller can read the continuation token from any
                // pushed activity.
                ctx.SetOutput("nextpagetoken", nPToken);
                ctx.PushItem("Activity " + i, null);
                // Steps back from "[i]" to the items array, so the next "./[i+1]" resolves as a
                // sibling.
                _jparser.setPath("..");
            }

        }
        /// <summary>
        /// Returns the operation's descriptor: a description, the shared Core input fragments, then
        /// the inputs Exec reads and the outputs it can produce.
        /// </summary>
        public string Info() {
            InfoBuilder sb = new InfoBuilder();
            sb.append("<rsb:info desc='Search public activities.'>");
            sb.append(Core.NS);
            sb.append(Core.IN_AUTHTOKEN);
            sb.append(Core.IN_CORE_COMMON);
            sb.append(Core.IN_SHARE_AUTH_TOKEN);
            sb.append(Core.IN_API_KEY);
            // These input names are the exact keys passed to ctx.GetInput in Exec. Only query is
            // marked required.
            sb.append("<input name=query                                desc='Full-text search query string.' required='true'/>");
            sb.append("<input name=language                             desc='Specify the preferred language to search with. See search language codes for available values.'/>");
            sb.append("<input name=maxresults                           desc='The maximum number of activities to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 1 to 20, inclusive. (Default: 10)' def='10'/>");
            sb.append("<input name=orderby                              desc='Specifies how to order search results. Acceptable values are: \"best\" - Sort activities by relevance to the user, most relevant first. \"recent\" - Sort activities by published date, most recent first. (default)' values='recent,best'/>");
            sb.append("<input name=pagetoken                            desc='The continuation token, used to page through large result sets.'/>");

            // Output names are the concatenated JSON keys that Exec produces, written here in
            // lowercase.
            sb.append("<output name=kind                                desc='Identifies this resource as an activity. Value: \"plus#activity\".'/>");
            sb.append("<output name=placeholder                         desc='True if this activity is a placeholder.'/>");
            sb.append("<output name=title                               desc='Title of this activity.'/>");
            sb.append("<output name=published                           desc='The time at which this activity was initially published.'/>");
            sb.append("<output name=updated                             desc='The time at which this activity was last updated.'/>");
            sb.append("<output name=id                                  desc='The ID of this activity.'/>");
            sb.append("<output name=url                                 desc='The link to this activity.'/>");
            sb.append("<output name=actorid                             desc='The ID of the actor&apos;s person resource.'/>");
            sb.append("<output name=actordisplayname                    desc='The name of the actor, suitable for display.'/>");
            sb.append("<output name=actornamefamilyname                 desc='The family name (last name) of the actor.'/>");
            sb.append("<output name=actornamegivenname                  desc='The given name (first name) of the actor.'/>");
            sb.append("<output name=actorurl                            desc='The link to the actor&apos;s Google profile.'/>");
            sb.append("<output name=actorimageurl                       desc='The URL of the actor&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");

            sb.append("<output name=verb                                desc='This activity&apos;s verb, indicating what action was performed.'/>");

            sb.append("<output name=objectobjecttype                    desc='The type of the object.'/>");
            sb.append("<output name=objectid                            desc='The ID of the object. When resharing an activity, this is the ID of the activity being reshared.'/>");
            sb.append("<output name=objectactorid                       desc='ID of the original actor.'/>");
            sb.append("<output name=objectactordisplayname              desc='The original actor&apos;s name, suitable for display.'/>");
            sb.append("<output name=objectactorurl                      desc='A link to the original actor&apos;s Google profile.'/>");
            sb.append("<output name=objectactorimageurl                 desc='A URL that points to a thumbnail photo of the original actor.'/>");
            sb.append("<output name=objectcontent                       desc='The HTML-formatted content, suitable for display.'/>");
            sb.append("<output name=objectoriginalcontent               desc='The content (text) as provided by the author, stored without any HTML formatting.'/>");
            sb.append("<output name=objecturl                           desc='The URL that points to the linked resource.'/>");
            sb.append("<output name=objectrepliestotalitems             desc='Total number of comments on this activity.'/>");
            sb.append("<output name=objectrepliesselflink               desc='The URL for the collection of comments in reply to this activity.'/>");
            sb.append("<output name=objectplusonerstotalitems           desc='Total number of people who +1&apos;d this activity.'/>");
            sb.append("<output name=objectplusonersselflink             desc='The URL for the collection of people who +1&apos;d this activity.'/>");
            sb.append("<output name=objectresharerstotalitems           desc='Total number of people who reshared this activity.'/>");
            sb.append("<output name=objectresharersselflink             desc='The URL for the collection of resharers.'/>");

            // The "#" names are the ones Exec writes once per attachment element.
            sb.append("<output name=objectattachmentsobjecttype#        desc='The type of media object.'/>");
            sb.append("<output name=objectattachmentsdisplayname#       desc='The title of the attachment (such as a photo caption or an article title).'/>");
            sb.append("<output name=objectattachmentsid#                desc='The ID of the media object&apos;s resource.'/>");
            sb.append("<output name=objectattachmentscontent#           desc='If the attachment is an article, this property contains a snippet of text from the article.'/>");
            sb.append("<output name=objectattachmentsurl#               desc='The link to the attachment, should be of type text/html.'/>");
            sb.append("<output name=objectattachmentsimageurl#          desc='URL of the link.'/>");
            sb.append("<output name=objectattachmentsimagetype#         desc='Media type of the link.'/>");
            sb.append("<output name=objectattachmentsimageheight#       desc='The height, in pixels, of the linked resource.'/>");
            sb.append("<output name=objectattachmentsimagewidth#        desc='The width, in pixels, of the linked resource.'/>");
            sb.append("<output name=objectattachmentsfullimageurl#      desc='URL of the link.'/>");
            sb.append("<output name=objectattachmentsfullimagetype#     desc='Media type of the link.'/>");
            sb.append("<output name=objectattachmentsfullimageheight#   desc='The height, in pixels, of the linked resource.'/>");
            sb.append("<output name=objectattachmentsfullimagewidth#    desc='The width, in pixels, of the linked resource.'/>");
            sb.append("<output name=objectattachmentsembed#             desc='If the attachment is a video, the embeddable link.'/>");
            sb.append("<output name=objectattachmentsembedurl#          desc='URL of the link.'/>");
            sb.append("<output name=objectattachmentsembedtype#         desc='Media type of the link.'/>");

            sb.append("<output name=annotation                          desc='Additional content added by the person who shared this activity, applicable only when resharing an activity.'/>");
            sb.append("<output name=crosspostsource                     desc='If this activity is a crosspost from another system, this property specifies the ID of the original activity.'/>");
            sb.append("<output name=providertitle                       desc='Name of the service provider.'/>");
            sb.append("<output name=accesskind                          desc='Identifies this resource as a collection of access controls. Value: \"plus#acl\".'/>");
            sb.append("<output name=accessdescription                   desc='Description of the access granted, suitable for display.'/>");
            // These two come from the access.items array branch in Exec.
            sb.append("<output name=accessitemstype#                    desc='The type of entry describing to whom access is granted.'/>");
            sb.append("<output name=accessitemsid#                      desc='The ID of the entry. For entries of type \"person\" or \"circle\", this is the ID of the resource. For other types, this property is not set.'/>");
            sb.append("<output name=geocode                             desc='Latitude and longitude where this activity occurred. Format is latitude followed by longitude, space separated.'/>");
            sb.append("<output name=address                             desc='Street address where this activity occurred.'/>");
            sb.append("<output name=radius                              desc='Radius, in meters, of the region where this activity occurred, centered at the latitude and longitude identified in geocode.'/>");
            sb.append("<output name=placeId                             desc='ID of the place where this activity occurred.'/>");
            sb.append("<output name=placeName                           desc='Name of the place where this activity occurred.'/>");
            sb.append("<output name=etag                                desc='ETag of this response for caching purposes.'/>");
            // The closing tag must come last, after all input and output entries have been added.
            sb.append("</rsb:info>");
            return sb.str();
        }

    }

}
