/*
 * Lists the comments on one activity by calling "activities/{id}/comments" and writes each
 * comment's fields as named outputs, one pushed item per comment. Exec checks the required
 * activity ID, adds the optional paging and sort parameters, sends a GET, and walks the reply with
 * an EJSON parser using relative path moves. Nested "actor" fields are joined into output names,
 * and "inReplyTo" array entries are marked with "#". Info describes the same inputs and outputs.
 */
using System;
using nsoftware.IPWorks;
using rsb.txt;
using rsb.mime;
using rsb.util;
using rsb.db;
using App.Pairs;

namespace MelmeTro.GoogleOps {
    // List all of the comments for an activity.
    public class PlusCommentList : PlusCore, RSBOperation {

        /// <summary>
        /// Builds and sends the request, then pushes one item per entry in the reply's "items"
        /// array.
        /// </summary>
        public void Exec(RSBContext ctx) {

            if (ApiHelper.isScreenSaverMode()) {
                ApiHelper.doAction(ctx, null);
            }

            Context = ctx;
            string reqstr = TURL + "activities/";
            Client = new GoogleClient(ctx);

            // A missing or empty activity ID stops the call with OperationException before any
            // request is sent.
            string ac = ctx.GetInput("activityid");
            if (ApiHelper.isEmpty(ac)) {
                throw new OperationException("The 'activityid' parameter must be specified.");
            } else {
                // alt=json is added right after the path so that every optional parameter below
                // can start with "&".
                reqstr += ApiHelper.urlEncode(ac) + "/comments?alt=json";
            }

            String maxR = ctx.GetInput("maxresults");
            if (!ApiHelper.isEmpty(maxR)) {
                reqstr += "&maxResults=" + ApiHelper.urlEncode(maxR);				// the maximum number of comments to include in the response, used for paging
            }

            String sortO = ctx.GetInput("sortorder");
            if (!ApiHelper.isEmpty(sortO)) {
                // Lowercased, so "Descending" is sent as "descending", which matches
                // values='ascending,descending' in Info.
                reqstr += "&sortOrder=" + ApiHelper.urlEncode(sortO.ToLower());				// specifies how to order the comments
            }

            String pToK = ctx.GetInput("pagetoken");
            if (!ApiHelper.isEmpty(pToK)) {
                reqstr += "&pageToken=" + ApiHelper.urlEncode(pToK);						// the continuation token, used to page through large result sets
            }

            string dt = "";
            // A failing request raises RSBException. Then either the text in dt is thrown as an
            // OperationException, or the exception is passed to the inherited ParseJSONException.
            try {
                dt = HttpRequest(Core.REQUEST_GET, null, null, reqstr);
            } catch (RSBException rex) {
                if (!ApiHelper.isEmpty(dt)) {
                    throw new OperationException(dt);
                } else {
                    ParseJSONException(rex);
                }
            }

            _jparser = new EJSON();
            _jparser.setCacheContent(true);
            _jparser.setOtherSettings("CacheContent=true");
            _jparser.setOtherSettings("ReturnRawString=false");
            _jparser.setInputData(dt);

            // The token is read by absolute path before moving into "items", and is then copied
            // onto every comment.
            string nPToken = GetJsonText("/json/nextPageToken/");
            _jparser.setPath("/json/items");

            int numItems = _jparser.getCount();
            // Comments are addressed with 1-based "[i]" paths, and their properties with 0-based
            // indexes.
            for (int i = 1; i <= numItems; i++) {
                _jparser.setPath("./[" + i + "]");
                int numBprops = _jparser.getCount();
                for (int j = 0; j < numBprops; j++) {
                    string bpro = _jparser.getXName(j);
                    string bval = _jparser.getXValue(j);
                    // The actor object is flattened. For example, actor.displayName gives
                    // "actordisplayName", and actor.image.url goes through the inner branch to
                    // give "actorimageurl".
                    if (bpro.Equals("actor")) {
                        _jparser.setPath("./" + bpro);
                        int numcProps = _jparser.getCount();
                        for (int k = 0; k < numcProps; k++) {
                            string cpro = _jparser.getXName(k);
                            string cval = _jparser.getXValue(k);
                            if (cpro.Equals("image")) {
                                _jparser.setPath("./" + cpro);
                                int numdProps = _jparser.getCount();
                                for (int l = 0; l < numdProps; l++) {
                                    string dpro = _jparser.getXName(l);
                                    string dval = _jparser.getXValue(l);
                                    ctx.SetOutput(bpro + cpro + dpro, dval);
                                }
                                _jparser.setPath("..");
                            } else {
                                ctx.SetOutput(bpro + cpro, cval);
                            }
                        }
                        _jparser.setPath("..");
                    } else if (bpro.Equals("inReplyTo")) {
                        _jparser.setPath("./" + bpro);
                        int numcProps = _jparser.getCount();
                        for (int k = 1; k <= numcProps; k++) {
                            _jparser.setPath("./[" + k + "]");
                            int numdProps = _jparser.getCount();
                            for (int l = 0; l < numdProps; l++) {
                                string dpro = _jparser.getXName(l);
                                string dval = _jparser.getXValue(l);
                                ctx.SetOutput(bpro + dpro + "#", dval);
                            }
                            _jparser.setPath("..");
                        }
                        _jparser.setPath("..");
                    } else {
                        // Any other property, such as "object", is written with its value as
                        // returned by getXValue and is not walked into.
                        ctx.SetOutput(bpro, bval);
                    }
                }
                // The same token is set before each PushItem, so every comment carries it.
                ctx.SetOutput("nextpagetoken", nPToken);
                ctx.PushItem("Comment " + i, null);
                // Moves back from "[i]" to the items array so the next element path resolves.
                _jparser.setPath("..");
            }

        }
        /// <summary>
        /// Returns the descriptor for this operation. Its input names match the GetInput keys in
        /// Exec, and only activityid is required.
        /// </summary>
        public string Info() {
            InfoBuilder sb = new InfoBuilder();
            sb.append("<rsb:info desc='List all of the comments for an activity.'>");
            sb.append(Core.NS);
            sb.append(Core.IN_AUTHTOKEN);
            sb.append(Core.IN_CORE_COMMON);
            sb.append(Core.IN_SHARE_AUTH_TOKEN);
            sb.append(Core.IN_API_KEY);
            sb.append("<input name=activityid             desc='The ID of the activity to get comments for.' required='true'/>");
            sb.append("<input name=maxresults             desc='The maximum number of activities to include in the response, used for paging. For any response, the actual number returned may be less than the specified maxResults. Acceptable values are 0 to 100, inclusive. (Default: 20)' def='20'/>");
            sb.append("<input name=pagetoken              desc='The continuation token, used to page through large result sets.'/>");
            sb.append("<input name=sortorder              desc='The order in which to sort the list of comments. Acceptable values are: \"ascending\" - Sort oldest comments first. (default) \"descending\" - Sort newest comments first.' values='ascending,descending'/>");
            sb.append("<output name=kind                  desc='Identifies this resource as a comment. Value: \"plus#comment\".'/>");
            sb.append("<output name=id                    desc='The ID of this comment.'/>");
            sb.append("<output name=published             desc='The time at which this comment was initially published.'/>");
            sb.append("<output name=updated               desc='The time at which this comment was last updated.'/>");
            sb.append("<output name=actorid               desc='The ID of the actor.'/>");
            sb.append("<output name=actordisplayname      desc='The name of this actor, suitable for display.'/>");
            sb.append("<output name=actorurl              desc='A link to the person resource for this actor.'/>");
            sb.append("<output name=actorimageurl         desc='The URL of the actor&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");
            sb.append("<output name=verb                  desc='This comment&apos;s verb, indicating what action was performed.'/>");
            sb.append("<output name=objectobjecttype      desc='The object type of this comment.'/>");
            sb.append("<output name=objectcontent         desc='The content of this comment.'/>");
            sb.append("<output name=selflink              desc='Link to this comment resource.'/>");
            // The "#" outputs come from the inReplyTo array walk in Exec.
            sb.append("<output name=inreplytoid#          desc='The id of the activity.'/>");
            sb.append("<output name=inreplytourl#         desc='The url of the activity.'/>");
            sb.append("<output name=etag                  desc='ETag of this response for caching purposes.'/>");
            sb.append("</rsb:info>");
            return sb.str();
        }

    }

}
