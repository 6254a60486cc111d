/*
 * Lists the public activities of one Google+ user, one page at a time, and flattens each activity
 * in the JSON reply into outputs on the RSB context. Exec builds the query URL from userid plus
 * optional paging inputs and sends a GET through the inherited HttpRequest with the caller's auth
 * token. It then walks /json/items with one EJSON parser cursor that descends by relative XPath
 * and climbs back with "..". Leaves are named by joining the keys on their path, array leaves get
 * a trailing "#", and one item is pushed per activity along with the page's nextpagetoken. Info
 * describes these inputs and outputs.
 */
using System;
using nsoftware.IPWorks;

using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {
/// <summary>
/// A control for listing the collection of the user's activities.
/// </summary>
public class PlusActivityList : PlusCore, RSBOperation {

    /// <summary>
    /// Validates userid, and also authtoken when userid is "me", then builds the paged URL and
    /// pushes one item per entry of the items array. An items array with no entries leaves the
    /// outer loop running from 1 to 0, so no item is pushed.
    /// </summary>
    public void Exec(RSBContext ctx) {

        if (ApiHelper.IsDebugEnabled()) {
            ApiHelper.SetTraceInfo(ctx, null);
        }

        // Context and Client are inherited members, set before HttpRequest runs, since the call
        // takes neither as an argument.
        Context = ctx;
        String URL = TURL + "people/";
        Client = new GoogleClient(ctx);

        String userId = ctx.GetInput("userid");
        if (ApiHelper.IsEmpty(userId)) {
            throw new OperationException("The 'userid' parameter must be specified.");
        }
        // For userid "me" this gives TURL + "people/me/activities/public?alt=json". The optional
        // parameters below are appended with "&" because the query string is already open.
        URL = URL + ApiHelper.UrlEncode(userId) + "/activities/public?" + "alt=json";

        String authToken = ctx.GetInput("authtoken");
        // This check runs after the URL is built but before any request is sent. Any other userid
        // may be used without a token.
        if (userId.Equals("me") && ApiHelper.IsEmpty(authToken)) {
            throw new OperationException("The OAuth 'authtoken' must be specified if 'userid' is 'me'.");
        }

        String maxResults = ctx.GetInput("maxresults");
        if (!ApiHelper.IsEmpty(maxResults)) {
            // For example, maxresults 5 adds "&maxResults=5". The value is URL-encoded but
            // otherwise passed through unchanged.
            URL = URL + "&maxResults=" + ApiHelper.UrlEncode(maxResults);
        }

        String pageToken = ctx.GetInput("pagetoken");
        if (!ApiHelper.IsEmpty(pageToken)) {
            // pagetoken takes a nextpagetoken value from an earlier call, which lets a caller step
            // through the collection page by page.
            URL = URL + "&pageToken=" + ApiHelper.UrlEncode(pageToken);
        }

        // sout stays empty unless HttpRequest returns normally.
        String sout = "";
        try {
            // The authtoken input, which may be empty for a userid other than "me", is passed as
            // the third argument.
            sout = HttpRequest(REQUEST_GET , null, authToken, URL);
        }
        catch (RSBException ce) {
            if (!ApiHelper.IsEmpty(sout)) throw new OperationException(sout);
            ParseJSONException(ce);
        }

        // A new parser is created per call and stored in the inherited _jparser field. All
        // navigation below moves this one cursor, so every descent is undone with ".." before the
        // enclosing loop reads again.
        _jparser = new nsoftware.IPWorks.EJSON();
        _jparser.SetCacheContent(true);_jparser.Config("CacheContent=true");
        _jparser.Config("ReturnRawString=false");
        _jparser.SetInputString(sout);

        // Read once, after the parser is loaded and before the cursor moves into items. The same
        // value is later written on every activity item.
        String nextPageToken = GetJsonText("/json/nextPageToken/");

        // From here on, the cursor sits on the items array.
        _jparser.SetXPath("/json/items");        
        // The entry count is stored once before the loop, and each pass ends back on items because
        // of its closing "..".
        int objectArraySize = _jparser.GetElementCount();
        for (int objectArrayIndex=1;objectArrayIndex<=objectArraySize;objectArrayIndex++) {
            // Array entries are addressed 1-based, from [1] through [objectArraySize], while keys
            // within an entry are read by zero-based index.
            _jparser.SetXPath("./[" + objectArrayIndex + "]");
            
            // Loops over each activity's top-level keys. The count is read again every pass, and
            // it stays valid only because every branch returns the cursor to this entry.
            for (int i=0;i<_jparser.GetElementCount();i++) {
                String elementName = _jparser.GetElementName(i);
                String elementValue = _jparser.GetElementValue(i);

                // Only these four keys are descended into. Other keys, such as kind, verb or etag,
                // are written under their own name.
                if (elementName.Equals("actor") || elementName.Equals("object") || elementName.Equals("provider") || elementName.Equals("access")) {
                    _jparser.SetXPath("./" + elementName);
                    for (int actorPropertyIndex=0;actorPropertyIndex<_jparser.GetElementCount();actorPropertyIndex++) {
                        String actorPropertyName = _jparser.GetElementName(actorPropertyIndex);
                        String actorPropertyValue = _jparser.GetElementValue(actorPropertyIndex);
                    
                        // For example, access.items[n].id is written as "accessitemsid#", with the
                        // same name used once per entry.
                        if (actorPropertyName.Equals("items")) {
                            _jparser.SetXPath("./" + actorPropertyName);
                            for (int actorPropertyArrayIndex=1;actorPropertyArrayIndex<=_jparser.GetElementCount();actorPropertyArrayIndex++) {
                                _jparser.SetXPath("./[" + actorPropertyArrayIndex + "]");
                                for (int actorPropertyArrayIndex2=0;actorPropertyArrayIndex2<_jparser.GetElementCount();actorPropertyArrayIndex2++) {
                                    String actorPropertyArrayIndex2Name = _jparser.GetElementName(actorPropertyArrayIndex2);
                                    String actorPropertyArrayIndex2Value = _jparser.GetElementValue(actorPropertyArrayIndex2);
                                    ctx.SetOutput(elementName + actorPropertyName + actorPropertyArrayIndex2Name + "#", actorPropertyArrayIndex2Value);
                                }
                                // Steps back from the entry to the items array under access, so
                                // the next [n] resolves against that array.
                                _jparser.SetXPath("..");
                            }
                            _jparser.SetXPath("..");
                        } 
                        else if (actorPropertyName.Equals("name") || actorPropertyName.Equals("image") || actorPropertyName.Equals("actor") || actorPropertyName.Equals("replies") || actorPropertyName.Equals("plusoners") || actorPropertyName.Equals("resharers")) {
                            _jparser.SetXPath("./" + actorPropertyName);
                                for (int objectPropertyIndex=0;objectPropertyIndex<_jparser.GetElementCount();objectPropertyIndex++) {                    
                                String objectPropertyName = _jparser.GetElementName(objectPropertyIndex);
                                String objectPropertyValue = _jparser.GetElementValue(objectPropertyIndex);

                                // Only image gets a fourth level, so object.actor.image.url gives
                                // "objectactorimageurl".
                                if (objectPropertyName.Equals("image")) {
                                    _jparser.SetXPath("./" + objectPropertyName);
                                    for (int objectAttachmentPropertyIndex=0;objectAttachmentPropertyIndex<_jparser.GetElementCount();objectAttachmentPropertyIndex++) {
                                        String objectAttachmentName = _jparser.GetElementName(objectAttachmentPropertyIndex);
                                        String objectAttachmentValue = _jparser.GetElementValue(objectAttachmentPropertyIndex);                                       
                                        ctx.SetOutput(elementName + actorPropertyName + objectPropertyName + objectAttachmentName, objectAttachmentValue);
                                    }
                                    _jparser.SetXPath("..");
                                } else {
                                    ctx.SetOutput(elementName + actorPropertyName + objectPropertyName, objectPropertyValue);
                                }
                            }
                            _jparser.SetXPath("..");
                        }
                        else if (actorPropertyName.Equals("attachments")) {
                            _jparser.SetXPath("./" + actorPropertyName);
                            // Named objectArrayIndex2 because C# does not allow a nested local to
                            // reuse the enclosing loop's name, objectArrayIndex.
                            for (int objectArrayIndex2=1;objectArrayIndex2<=_jparser.GetElementCount();objectArrayIndex2++) {
                                _jparser.SetXPath("./[" + objectArrayIndex2 + "]");
                                for (int objectPropertyIndex=0;objectPropertyIndex<_jparser.GetElementCount();objectPropertyIndex++) {
                                    String objectPropertyName = _jparser.GetElementName(objectPropertyIndex);
                                    String objectPropertyValue = _jparser.GetElementValue(objectPropertyIndex);

                                    // image, fullImage and embed are opened as sub-objects, so
                                    // object.attachments[n].embed.type becomes
                                    // "objectattachmentsembedtype#". Other keys are written
                                    // directly; url, for example, gives "objectattachmentsurl#".
                                    if (objectPropertyName.Equals("image") || objectPropertyName.Equals("fullImage") || objectPropertyName.Equals("embed")) {
                                        _jparser.SetXPath("./" + objectPropertyName);
                                        for (int objectAttachmentPropertyIndex=0;objectAttachmentPropertyIndex<_jparser.GetElementCount();objectAttachmentPropertyIndex++) {
                                            String objectAttachmentName = _jparser.GetElementName(objectAttachmentPropertyIndex);
                                            String objectAttachmentValue = _jparser.GetElementValue(objectAttachmentPropertyIndex);
                                            ctx.SetOutput(elementName + actorPropertyName + objectPropertyName + objectAttachmentName + "#", objectAttachmentValue);
                                        }
                                        _jparser.SetXPath("..");
                                    } else {
                                        ctx.SetOutput(elementName + actorPropertyName + objectPropertyName + "#" , objectPropertyValue);
                                    }
                                }
                                _jparser.SetXPath("..");
                            }
                            _jparser.SetXPath("..");
                        }
                        else {
                            // This handles plain values under a parent key; for example,
                            // provider.title becomes "providertitle".
                            ctx.SetOutput(elementName + actorPropertyName, actorPropertyValue);
                        }                   
                    }
                    // Returns from the parent key to the current activity entry, so the next
                    // zero-based index refers to that entry's keys.
                    _jparser.SetXPath("..");
            
                } else {
                    // Top-level leaves such as id, title or url keep their JSON key as the output
                    // name.
                    ctx.SetOutput(elementName, elementValue);
                }                
            }

            // Set again for each activity, just before its item is pushed, using the value read
            // before the loop began.
            ctx.SetOutput("nextpagetoken", nextPageToken);
            // Pushed after all outputs for this activity are set, and labelled by its 1-based
            // position in the page, such as "Activity 3".
            ctx.PushItem ("Activity " + objectArrayIndex, null );
            // Climbs from the entry back to the items array, which the next [n] resolves against.
            _jparser.SetXPath("..");
        }
    }

    /// <summary>
    /// Builds the descriptor from the shared namespace and authentication fragments, the userid,
    /// maxresults and pagetoken inputs, and the same flattened outputs as the single-activity
    /// fetch. Names ending in "#" are the ones written once per array entry.
    /// </summary>
    public String Info() {
        InfoBuilder info = new InfoBuilder();

info.Append("<rsb:info desc='List all of the activities in the specified collection for a particular user.'>");
info.Append(NS);
info.Append(IN_AUTHTOKEN);
info.Append(IN_CORE_COMMON);
info.Append(IN_SHARE_AUTH_TOKEN);
info.Append(IN_API_KEY);
// Marked required here and enforced in Exec, which also demands authtoken when userid is "me".
info.Append("<input name=userid                               desc='The ID of the user to get activities for. The special value \"me\" can be used to indicate the authenticated user.' required='true'/>");
// The default of 20 appears only in this descriptor. Exec adds maxResults to the URL only when the
// input is non-empty.
info.Append("<input name=maxresults                           desc='The maximum number of activities to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 1 to 100, inclusive. (Default: 20)' def='20'/>");
info.Append("<input name=pagetoken                            desc='The continuation token, used to page through large result sets.'/>");

info.Append("<output name=kind                                desc='Identifies this resource as an activity. Value: \"plus#activity\".'/>");
info.Append("<output name=placeholder                         desc='True if this activity is a placeholder.'/>");
info.Append("<output name=title                               desc='Title of this activity.'/>");
info.Append("<output name=published                           desc='The time at which this activity was initially published.'/>");
info.Append("<output name=updated                             desc='The time at which this activity was last updated.'/>");
info.Append("<output name=id                                  desc='The ID of this activity.'/>");
info.Append("<output name=url                                 desc='The link to this activity.'/>");
info.Append("<output name=actorid                             desc='The ID of the actor&apos;s person resource.'/>");
info.Append("<output name=actordisplayname                    desc='The name of the actor, suitable for display.'/>");
info.Append("<output name=actornamefamilyname                 desc='The family name (last name) of the actor.'/>");
info.Append("<output name=actornamegivenname                  desc='The given name (first name) of the actor.'/>");
info.Append("<output name=actorurl                            desc='The link to the actor&apos;s Google profile.'/>");
info.Append("<output name=actorimageurl                       desc='The URL of the actor&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");
info.Append("<output name=verb                                desc='This activity&apos;s verb, indicating what action was performed.'/>");
info.Append("<output name=objectobjecttype                    desc='The type of the object.'/>");
info.Append("<output name=objectid                            desc='The ID of the object. When resharing an activity, this is the ID of the activity being reshared.'/>");
info.Append("<output name=objectactorid                       desc='ID of the original actor.'/>");
info.Append("<output name=objectactordisplayname              desc='The original actor&apos;s name, suitable for display.'/>");
info.Append("<output name=objectactorurl                      desc='A link to the original actor&apos;s Google profile.'/>");
info.Append("<output name=objectactorimageurl                 desc='A URL that points to a thumbnail photo of the original actor.'/>");
info.Append("<output name=objectcontent                       desc='The HTML-formatted content, suitable for display.'/>");
info.Append("<output name=objectoriginalcontent               desc='The content (text) as provided by the author, stored without any HTML formatting.'/>");
info.Append("<output name=objecturl                           desc='The URL that points to the linked resource.'/>");
info.Append("<output name=objectrepliestotalitems             desc='Total number of comments on this activity.'/>");
info.Append("<output name=objectrepliesselflink               desc='The URL for the collection of comments in reply to this activity.'/>");
info.Append("<output name=objectplusonerstotalitems           desc='Total number of people who +1&apos;d this activity.'/>");
info.Append("<output name=objectplusonersselflink             desc='The URL for the collection of people who +1&apos;d this activity.'/>");
info.Append("<output name=objectresharerstotalitems           desc='Total number of people who reshared this activity.'/>");
info.Append("<output name=objectresharersselflink             desc='The URL for the collection of resharers.'/>");
info.Append("<output name=objectattachmentsobjecttype#        desc='The type of media object.'/>");
info.Append("<output name=objectattachmentsdisplayname#       desc='The title of the attachment (such as a photo caption or an article title).'/>");
info.Append("<output name=objectattachmentsid#                desc='The ID of the media object&apos;s resource.'/>");
info.Append("<output name=objectattachmentscontent#           desc='If the attachment is an article, this property contains a snippet of text from the article.'/>");
info.Append("<output name=objectattachmentsurl#               desc='The link to the attachment, should be of type text/html.'/>");
info.Append("<output name=objectattachmentsimageurl#          desc='URL of the link.'/>");
info.Append("<output name=objectattachmentsimagetype#         desc='Media type of the link.'/>");
info.Append("<output name=objectattachmentsimageheight#       desc='The height, in pixels, of the linked resource.'/>");
info.Append("<output name=objectattachmentsimagewidth#        desc='The width, in pixels, of the linked resource.'/>");
info.Append("<output name=objectattachmentsfullimageurl#      desc='URL of the link.'/>");
info.Append("<output name=objectattachmentsfullimagetype#     desc='Media type of the link.'/>");
info.Append("<output name=objectattachmentsfullimageheight#   desc='The height, in pixels, of the linked resource.'/>");
info.Append("<output name=objectattachmentsfullimagewidth#    desc='The width, in pixels, of the linked resource.'/>");
info.Append("<output name=objectattachmentsembed#             desc='If the attachment is a video, the embeddable link.'/>");
info.Append("<output name=objectattachmentsembedurl#          desc='URL of the link.'/>");
info.Append("<output name=objectattachmentsembedtype#         desc='Media type of the link.'/>");
info.Append("<output name=annotation                          desc='Additional content added by the person who shared this activity, applicable only when resharing an activity.'/>");
info.Append("<output name=crosspostsource                     desc='If this activity is a crosspost from another system, this property specifies the ID of the original activity.'/>");
info.Append("<output name=providertitle                       desc='Name of the service provider.'/>");
info.Append("<output name=accesskind                          desc='Identifies this resource as a collection of access controls. Value: \"plus#acl\".'/>");
info.Append("<output name=accessdescription                   desc='Description of the access granted, suitable for display.'/>");
info.Append("<output name=accessitemstype#                    desc='The type of entry describing to whom access is granted.'/>");
info.Append("<output name=accessitemsid#                      desc='The ID of the entry. For entries of type \"person\" or \"circle\", this is the ID of the resource. For other types, this property is not set.'/>");
info.Append("<output name=geocode                             desc='Latitude and longitude where this activity occurred. Format is latitude followed by longitude, space separated.'/>");
info.Append("<output name=address                             desc='Street address where this activity occurred.'/>");
info.Append("<output name=radius                              desc='Radius, in meters, of the region where this activity occurred, centered at the latitude and longitude identified in geocode.'/>");
info.Append("<output name=placeId                             desc='ID of the place where this activity occurred.'/>");
info.Append("<output name=placeName                           desc='Name of the place where this activity occurred.'/>");
info.Append("<output name=etag                                desc='ETag of this response for caching purposes.'/>");

info.Append("</rsb:info>");

        return info.Build();
    }
}
}
