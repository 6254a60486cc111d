/*
 * Fetches one person's profile from "people/{userid}" and writes the profile fields as named
 * outputs under a single pushed item. Exec checks the user ID, asks for an auth token when the ID
 * is "me", passes that token to HttpRequest, and parses the reply as one JSON object. Nested
 * objects are flattened by joining keys, object arrays give "#" outputs per entry, and
 * languagesSpoken gives one repeated output per value. Info lists the inputs and outputs.
 */
using System;
using nsoftware.IPWorks;
using rsb.txt;
using rsb.mime;
using rsb.util;
using rsb.db;
using App.Pairs;

namespace MelmeTro.GoogleOps {
    // Get a person's profile.
    public class PlusPeopleGet : PlusCore, RSBOperation {

        /// <summary>
        /// Unlike the list operations, the reply is one object at "/json/", so there is no outer
        /// loop and exactly one PushItem at the end.
        /// </summary>
        public void Exec(RSBContext ctx) {

            if (ApiHelper.isScreenSaverMode()) {
                ApiHelper.doAction(ctx, null);
            }

            Context = ctx;
            string reqstr = TURL + "people/";
            Client = new GoogleClient(ctx);

            // An empty user ID throws before the request is built; otherwise the ID is URL-encoded
            // into the path.
            string pid = ctx.GetInput("userid");
            if (ApiHelper.isEmpty(pid)) {
                throw new OperationException("The 'userid' parameter must be specified.");
            } else {
                reqstr += ApiHelper.urlEncode(pid);
            }

            string authtoken = ctx.GetInput("authtoken");
            // The check is an exact, case-sensitive match. "me" with no token throws, while "Me"
            // or any other ID may go ahead without a token.
            if (pid.Equals("me") && ApiHelper.isEmpty(authtoken)) {
                throw new OperationException("The OAuth 'authtoken' must be specified if 'userid' is 'me'.");
            }

            string dt = "";
            try {
                // The auth token, which may be empty for any user ID other than "me", is passed as
                // HttpRequest's third argument. A failing request then follows the same rethrow or
                // ParseJSONException path as the other operations.
                dt = HttpRequest(Core.REQUEST_GET, null, authtoken, reqstr);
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
            // The cursor is placed on the root object, so getCount gives the number of top-level
            // profile properties.
            _jparser.setPath("/json/");

            int numBprops = _jparser.getCount();
            for (int j = 0; j < numBprops; j++) {
                string bpro = _jparser.getXName(j);
                string bval = _jparser.getXValue(j);

                // name and image are single objects. Their fields are flattened one level, for
                // example image.url gives "imageurl".
                if (bpro.Equals("name") || bpro.Equals("image")) {
                    _jparser.setPath("./" + bpro);
                    int numcProps = _jparser.getCount();
                    for (int k = 0; k < numcProps; k++) {
                        string cpro = _jparser.getXName(k);
                        string cval = _jparser.getXValue(k);
                        // The output value is the child's value alone. The output name joins the
                        // keys, for example
                        // "name"+"givenName".
                        ctx.SetOutput(bpro + cpro, cval);
                    }
                    _jparser.setPath("..");
                } else if (bpro.Equals("emails") || bpro.Equals("urls") || bpro.Equals("organizations") || bpro.Equals("placesLived")) {
                    _jparser.setPath("./" + bpro);
                    int numcProps = _jparser.getCount();
                    for (int k = 1; k <= numcProps; k++) {
                        _jparser.setPath("./" + "[" + k + "]");
                        int numdProps = _jparser.getCount();
                        for (int l = 0; l < numdProps; l++) {
                            string cpro = _jparser.getXName(l);
                            string cval = _jparser.getXValue(l);
                            ctx.SetOutput(bpro + cpro + "#", cval);
                        }
                        // Returns from the entry to the array, and the later ".." returns to the
                        // root, so the outer index j keeps reading top-level properties.
                        _jparser.setPath("..");
                    }
                    _jparser.setPath("..");
                } else if (bpro.Equals("languagesSpoken")) {
                    _jparser.setPath("./" + bpro);
                    int numcProps = _jparser.getCount();
                    for (int k = 0; k < numcProps; k++) {
                        string cval = _jparser.getXValue(k);
                        ctx.SetOutput("languagesspoken#", cval);
                    }
                    _jparser.setPath("..");
                } else {
                    // Every other top-level property, such as displayName, is written under its
                    // own key.
                    ctx.SetOutput(bpro, bval);
                }
            }

            // The single item is labelled with the user ID as given, for example "Get person me".
            ctx.PushItem("Get person " + pid, null);

        }
        /// <summary>
        /// Returns the descriptor for this operation. Its only operation-specific input is userid,
        /// which is required.
        /// </summary>
        public string Info() {
            InfoBuilder sb = new InfoBuilder();
            sb.append("<rsb:info desc='Get a person&apos;s profile.'>");
            sb.append(Core.NS);
            sb.append(Core.IN_AUTHTOKEN);
            sb.append(Core.IN_CORE_COMMON);
            sb.append(Core.IN_SHARE_AUTH_TOKEN);
            sb.append(Core.IN_API_KEY);
            sb.append("<input name=userid                       desc='The ID of the person to get the profile for. The special value \"me\" can be used to indicate the authenticated user, then you should specify the OAuth authtoken.' required='true'/>");
            sb.append("<output name=kind                        desc='The type of the resource. Value: \"plus#person\".'/>");
            sb.append("<output name=id                          desc='The ID of this person.'/>");
            sb.append("<output name=displayname                 desc='The name of this person, suitable for display.'/>");
            sb.append("<output name=nameformatted               desc='The full name of this person, including middle names, suffixes, etc.'/>");
            sb.append("<output name=namefamilyname              desc='The family name (last name) of this person.'/>");
            sb.append("<output name=namegivenname               desc='The given name (first name) of this person.'/>");
            sb.append("<output name=namemiddlename              desc='The middle name of this person.'/>");
            sb.append("<output name=namehonorificprefix         desc='The honorific prefixes (such as \"Dr.\" or \"Mrs.\") for this person.'/>");
            sb.append("<output name=namehonorificsuffix         desc='The honorific suffixes (such as \"Jr.\") for this person.'/>");
            sb.append("<output name=nickname                    desc='The nickname of this person.'/>");
            sb.append("<output name=birthday                    desc='The person&apos;s date of birth, represented as YYYY-MM-DD.'/>");
            sb.append("<output name=gender                      desc='The person&apos;s gender. Possible values are:\"male\" - Male gender. \"female\" - Female gender. \"other\" - Other.'/>");
            sb.append("<output name=currentlocation             desc='The current location for this person.'/>");
            sb.append("<output name=url                         desc='The URL of this person&apos;s profile.'/>");
            sb.append("<output name=imageurl                    desc='The URL of the person&apos;s profile photo. To re-size the image and crop it to a square, append the query string ?sz=x, where x is the dimension in pixels of each side.'/>");
            sb.append("<output name=hasapp                      desc='If \"true\", indicates that the person has installed the app that is making the request and has chosen to expose this install state to the caller. A value of \"false\" indicates that the install state cannot be determined (it is either not installed or the person has chosen to keep this information private).'/>");
            sb.append("<output name=aboutme                     desc='A short biography for this person.'/>");
            sb.append("<output name=relationshipstatus          desc='The person&apos;s relationship status.'/>");
            // The "#" outputs match the array branches in Exec and repeat once per array entry.
            sb.append("<output name=urlsvalue#                  desc='The URL value.'/>");
            sb.append("<output name=urlstype#                   desc='The type of URL.'/>");
            sb.append("<output name=urlsprimary#                desc='If \"true\", this URL is the person&apos;s primary URL.'/>");
            sb.append("<output name=organizationsname#          desc='The name of the organization.'/>");
            sb.append("<output name=organizationsdepartment#    desc='The department within the organization.'/>");
            sb.append("<output name=organizationstitle#         desc='The person&apos;s job title or role within the organization.'/>");
            sb.append("<output name=organizationstype#          desc='The type of organization.'/>");
            sb.append("<output name=organizationsstartdate#     desc='The date the person joined this organization.'/>");
            sb.append("<output name=organizationsenddate#       desc='The date the person left this organization.'/>");
            sb.append("<output name=organizationslocation#      desc='The location of this organization.'/>");
            sb.append("<output name=organizationsdescription#   desc='A short description of the person&apos;s role in this organization.'/>");
            sb.append("<output name=organizationsprimary#       desc='If \"true\", indicates this organization is the person&apos;s primary one (typically interpreted as current one).'/>");
            sb.append("<output name=placeslivedvalue#           desc='A place where this person has lived. For example: \"Seattle, WA\", \"Near Toronto\".'/>");
            sb.append("<output name=placeslivedprimary#         desc='If \"true\", this place of residence is this person&apos;s primary residence.'/>");
            sb.append("<output name=tagline                     desc='The brief description (tagline) of this person.'/>");
            sb.append("<output name=emailsvalue#                desc='The email address.'/>");
            sb.append("<output name=emailstype#                 desc='The type of address.'/>");
            sb.append("<output name=emailsprimary#              desc='If \"true\", indicates this email address is the person&apos;s primary one.'/>");
            sb.append("<output name=objecttype                  desc='Type of person within Google+. '/>");
            sb.append("<output name=etag                        desc='ETag of this response for caching purposes.'/>");
            // Closes the descriptor after the last output entry.
            sb.append("</rsb:info>");
            return sb.str();
        }

    }

}
