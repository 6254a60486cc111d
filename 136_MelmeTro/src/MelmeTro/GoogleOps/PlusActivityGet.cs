/*
 * Fetches a single Google+ activity by its ID and flattens the JSON reply into outputs on the RSB
 * context. Exec builds the request URL from the inherited base URL and sends a GET through the
 * inherited HttpRequest. It then walks the parsed document with one EJSON parser cursor, moving
 * down with relative XPath steps and back up with "..". Each leaf becomes an output whose name
 * joins the keys on its path, and values found inside JSON arrays get a trailing "#". Exec ends by
 * pushing one item, and Info describes the same inputs and outputs.
 */
using System;
using nsoftware.IPWorks;

using MelmeTro;
using App.Pairs;

namespace MelmeTro.GoogleOps {
/// <summary>
/// A control to get an activity.
/// </summary>
public class PlusActivityGet : PlusCore, RSBOperation {

    /// <summary>
    /// Validates 'id', requests the activity, maps every top-level key to outputs, and then pushes
    /// a single item. It throws OperationException when 'id' is empty, and a failed request goes to
    /// the catch below.
    /// </summary>
    public void Exec(RSBContext ctx) {

        if (ApiHelper.IsDebugEnabled()) {
            ApiHelper.SetTraceInfo(ctx, null);
        }

        // Context and Client are inherited members, set here before HttpRequest runs, since the
        // call takes neither as an argument.
        Context = ctx;
        String URL = TURL + "activities/";
        Client = new GoogleClient(ctx);

        String id = ctx.GetInput("id");
        if (ApiHelper.IsEmpty(id)) {
            throw new OperationException("The 'id' parameter must be specified.");
        }
        // The ID is URL-encoded before it is appended, so for id "abc" the request goes to TURL +
        // "activities/abc".
        URL = URL + ApiHelper.UrlEncode(id);
        
        // sout starts empty and is replaced only when HttpRequest returns normally.
        String sout = "";
        try {
            sout = HttpRequest(REQUEST_GET , null, null, URL);
        } 
        catch (RSBException ce) {
            if (!ApiHelper.IsEmpty(sout)) throw new OperationException(sout);
            ParseJSONException(ce);
        }

        // A new parser is created on each Exec and stored in the inherited _jparser field. Every
        // SetXPath below moves this one shared cursor, so each descent must be undone with ".."
        // before the enclosing loop reads its next element.
        _jparser = new nsoftware.IPWorks.EJSON();
        _jparser.SetCacheContent(true);_jparser.Config("CacheContent=true");
        _jparser.Config("ReturnRawString=false");
        _jparser.SetInputString(sout);
        // Puts the cursor on the root object, so GetElementCount and GetElementName index the
        // top-level keys.
        _jparser.SetXPath("/json/");

        int jpIndex = 0;

        // The count is read again on every pass. That is correct only because every branch below
        // brings the cursor back to /json/ before jpIndex advances.
        while (jpIndex < _jparser.GetElementCount()) {
            String elementName = _jparser.GetElementName(jpIndex);
            String elementValue = _jparser.GetElementValue(jpIndex);
            
            // Only these four keys are descended into. Any other top-level key, such as kind or
            // etag, is written under its own name by the else branch.
            if (elementName.Equals("actor") || elementName.Equals("object") || elementName.Equals("provider") || elementName.Equals("access")) {
                _jparser.SetXPath("./" + elementName);
                // Keys inside an object are read by zero-based index. The array loops below
                // address entries as [1], [2], …, so they start at 1 and run up to the count
                // inclusive.
                for (int actorPropertyIndex=0;actorPropertyIndex<_jparser.GetElementCount();actorPropertyIndex++) {
                    String actorPropertyName = _jparser.GetElementName(actorPropertyIndex);
                    String actorPropertyValue = _jparser.GetElementValue(actorPropertyIndex);
                    
                    // items is an array of objects. For access.items[n].type the output name is
                    // "access" + "items" + "type" + "#" = "accessitemstype#", and it is written
                    // once per entry under that same name.
                    if (actorPropertyName.Equals("items")) {
                        _jparser.SetXPath("./" + actorPropertyName);
                        for (int actorPropertyArrayIndex=1;actorPropertyArrayIndex<=_jparser.GetElementCount();actorPropertyArrayIndex++) {
                            // "./[n]" moves from the array to its n-th entry. The ".." after the
                            // inner loop steps back to the array, so the next [n+1] resolves
                            // against the array.
                            _jparser.SetXPath("./[" + actorPropertyArrayIndex + "]");
                            for (int actorPropertyArrayIndex2=0;actorPropertyArrayIndex2<_jparser.GetElementCount();actorPropertyArrayIndex2++) {
                                String actorPropertyArrayIndex2Name = _jparser.GetElementName(actorPropertyArrayIndex2);
                                String actorPropertyArrayIndex2Value = _jparser.GetElementValue(actorPropertyArrayIndex2);
                                ctx.SetOutput(elementName + actorPropertyName + actorPropertyArrayIndex2Name + "#", actorPropertyArrayIndex2Value);
                            }
                            _jparser.SetXPath("..");
                        }
                        _jparser.SetXPath("..");
                    } 
                    else if (actorPropertyName.Equals("name") || actorPropertyName.Equals("image") || actorPropertyName.Equals("actor") || actorPropertyName.Equals("replies") || actorPropertyName.Equals("plusoners") || actorPropertyName.Equals("resharers")) {
                        _jparser.SetXPath("./" + actorPropertyName);
                        for (int objectPropertyIndex=0;objectPropertyIndex<_jparser.GetElementCount();objectPropertyIndex++) {                    
                            String objectPropertyName = _jparser.GetElementName(objectPropertyIndex);
                            String objectPropertyValue = _jparser.GetElementValue(objectPropertyIndex);

                            // Only image gets a fourth level, so object.actor.image.url becomes
                            // "objectactorimageurl". Under the actor element, actor.image is
                            // already matched one level up, so its url falls to the else branch
                            // and gives "actorimageurl".
                            if (objectPropertyName.Equals("image")) {
                                _jparser.SetXPath("./" + objectPropertyName);
                                for (int objectAttachmentPropertyIndex=0;objectAttachmentPropertyIndex<_jparser.GetElementCount();objectAttachmentPropertyIndex++) {
                                    String objectAttachmentName = _jparser.GetElementName(objectAttachmentPropertyIndex);
                                    String objectAttachmentValue = _jparser.GetElementValue(objectAttachmentPropertyIndex);
                                    ctx.SetOutput(elementName + actorPropertyName + objectPropertyName + objectAttachmentName, objectAttachmentValue);
                                }
                                _jparser.SetXPath("..");
                            } else {
                                ctx.SetOutput(elementName + actorPropertyName+ objectPropertyName, objectPropertyValue);                                
                            }
                        }
                        _jparser.SetXPath("..");
                    }
                    else if (actorPropertyName.Equals("attachments")) {
                        _jparser.SetXPath("./" + actorPropertyName);
                        for (int objectArrayIndex=1;objectArrayIndex<=_jparser.GetElementCount();objectArrayIndex++) {
                            _jparser.SetXPath("./[" + objectArrayIndex + "]");
                            for (int objectPropertyIndex=0;objectPropertyIndex<_jparser.GetElementCount();objectPropertyIndex++) {
                                String objectPropertyName = _jparser.GetElementName(objectPropertyIndex);
                                String objectPropertyValue = _jparser.GetElementValue(objectPropertyIndex);

                                // Only image, fullImage and embed are opened as sub-objects. Other
                                // attachment keys are written directly, as in
                                // "objectattachmentsdisplayName#".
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
                        // This handles plain values under the four parent keys; for example,
                        // provider.title becomes "providertitle".
                        ctx.SetOutput(elementName + actorPropertyName, actorPropertyValue);

                    }
                }
                // Returns from the parent key to the root before the next top-level key is read.
                _jparser.SetXPath("..");
            } 
            else {
                // Top-level leaves such as id or url keep their JSON key as the output name.
                ctx.SetOutput(elementName, elementValue);
            }

            jpIndex++;
        }

        // The item is pushed once, after every SetOutput call for this activity, and is labelled
        // with the requested id.
        ctx.PushItem ("Get activity " + id, null);

    }

    /// <summary>
    /// Builds the operation's descriptor from the shared fragments NS, IN_AUTHTOKEN,
    /// IN_CORE_COMMON, IN_SHARE_AUTH_TOKEN and IN_API_KEY. It adds the required id input and one
    /// output entry per flattened name, and names ending in "#" are the ones Exec writes once per
    /// array entry.
    /// </summary>
    public String Info() {
        InfoBuilder info = new InfoBuilder();

info.Append("<rsb:info desc='Get an activity.'>");
info.Append(NS);
info.Append(IN_AUTHTOKEN);
info.Append(IN_CORE_COMMON);
info.Append(IN_SHARE_AUTH_TOKEN);
info.Append(IN_API_KEY);
// Marked required here, and Exec enforces the same rule by throwing when id is empty.
info.Append("<input name=id                                   desc='The ID of the activity to get.' required='true'/>");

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
