/*
 * Publishes a post on a Graph API object's feed by POSTing to '<target>/feed/?' with each supplied
 * field as a query parameter. Execute rejects a post that has neither link nor message. It then
 * appends the optional fields in a fixed order, each value passed through ConnectorHelpers.HV, and
 * sends the URL with PostActionBase.SendRequest.
 */
namespace FacebookConnector
{
    internal class PostInsert : PostActionBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            // '/json' is passed as the response base path, as in the other insert commands, rather
            // than '/json/data'.
            this.Unquote("/json");
            string text = "";
            string arg = p.Jd("target");
            text = text + FacebookRequestBase.GraphUrl + arg + "/feed/?";
            // At least one of link or message is required. A post with only picture or name still
            // fails here, before any request is made.
            bool flag = (!ConnectorHelpers.HM(p.Jd("link")) || !ConnectorHelpers.HM(p.Jd("message")));
            if (!flag)
            {
                throw new ApiException("Either a link or a message must be specified when inserting a Post.");
            }
            flag = !ConnectorHelpers.HM(p.Jd("link"));
            if (flag)
            {
                // Every parameter, including the first, is written as '&name=value'. For example,
                // a post with only a message produces 'feed/?&message=...'.
                text = text + "&link=" + ConnectorHelpers.HV(p.Jd("link"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("message"));
            if (flag)
            {
                text = text + "&message=" + ConnectorHelpers.HV(p.Jd("message"));
            }
            // picture, name, caption and description are each optional and independent of one
            // another. When HM returns true for a value, nothing is added for it.
            flag = !ConnectorHelpers.HM(p.Jd("picture"));
            if (flag)
            {
                text = text + "&picture=" + ConnectorHelpers.HV(p.Jd("picture"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("name"));
            if (flag)
            {
                text = text + "&name=" + ConnectorHelpers.HV(p.Jd("name"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("caption"));
            if (flag)
            {
                text = text + "&caption=" + ConnectorHelpers.HV(p.Jd("caption"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("description"));
            if (flag)
            {
                text = text + "&description=" + ConnectorHelpers.HV(p.Jd("description"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("actions"));
            if (flag)
            {
                text = text + "&actions=" + ConnectorHelpers.HV(p.Jd("actions"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("place_id"));
            if (flag)
            {
                // The place_id input is sent under the parameter name 'place'. Every other input
                // keeps its own name.
                text = text + "&place=" + ConnectorHelpers.HV(p.Jd("place_id"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("tags"));
            if (flag)
            {
                // tags is sent as one value, so a comma-separated list of ids stays a single
                // parameter.
                text = text + "&tags=" + ConnectorHelpers.HV(p.Jd("tags"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("privacy"));
            if (flag)
            {
                text = text + "&privacy=" + ConnectorHelpers.HV(p.Jd("privacy"));
            }
            flag = !ConnectorHelpers.HM(p.Jd("object_attachment"));
            if (flag)
            {
                text = text + "&object_attachment=" + ConnectorHelpers.HV(p.Jd("object_attachment"));
            }
            // The URL is sent with POST only after all fields are appended. The target itself goes
            // into the path without HV.
            this.SendRequest(p, text, "POST");
        }
        public override string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Inserts a post to a given id.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='target'         desc='The id or username of the object you are inserting a post for. Possible id's include event, group, page, and users.' required='true'/>");
            e.EC("<input name='message'        desc='The message of the post.'/>");
            e.EC("<input name='link'           desc='A link attached to the post.'/>");
            e.EC("<input name='picture'        desc='A link to the picture included with this post.'/>");
            e.EC("<input name='name'           desc='The name of the link.'/>");
            e.EC("<input name='caption'        desc='The caption of the link (appears below the link).'/>");
            e.EC("<input name='description'    desc='A description of the link.'/>");
            e.EC("<input name='actions'        desc='A list of available actions on the post.'/>");
            e.EC("<input name='place_id'       desc='Facebook Page ID of the location associated with this .'/>");
            e.EC("<input name='tags'           desc='Comma-separated list of Facebook IDs of people tagged in this post.'/>");
            e.EC("<input name='object_attachment'     desc='Facebook ID for an existing picture in the User's photo album to use as the thumbnail image. The User must be the owner of the photo and the photo cannot be part of a message attachment.'/>");
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.s);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:id'     desc='The id of the status update.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
    }
}
