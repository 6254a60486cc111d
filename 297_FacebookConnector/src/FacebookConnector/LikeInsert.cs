/*
 * Likes a Graph API object by POSTing to '<target>/likes' with the access token. Any response
 * other than the literal 'true' is treated as a failure.
 */
using System;
namespace FacebookConnector
{
    internal class LikeInsert : FacebookRequestBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            // Both target and accesstoken are checked with GetRequiredInput before the URL is
            // built. Here the target is also passed through HV.
            this.GetRequiredInput("target", p);
            this.GetRequiredInput("accesstoken", p);
            GraphClient e = new GraphClient(p);
            string url = FacebookRequestBase.GraphUrl + ConnectorHelpers.HV(p.Jd("target")) + "/likes?access_token=" + ConnectorHelpers.HV(p.Jd("accesstoken"));
            base.SendWithMethod(e, url, "POST");
            string text = e.HI();
            // The comparison is exact and case-sensitive. The response text, such as an error
            // body, is appended to the thrown message.
            bool flag = !text.Equals("true");
            if (flag)
            {
                throw new ApiException("Error attempting to like the id " + p.Jd("target") + ". " + text);
            }
        }
        public string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Inserts a like for a given id.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='target'             desc='The id or username of the object you are attempting to like. This may be an album, checkin, comment, photo, post, or status update.' required='true'/>");
            e.EC(CommonInfoXml.R);
            e.EC(CommonInfoXml.a);
            e.EC(CommonInfoXml.Q);
            e.EC(CommonInfoXml.w);
            e.EC(CommonInfoXml.s);
            e.EC(CommonInfoXml.f);
            e.EC("");
            e.EC("<output name='facebook:id'     desc='The id of the target you are liking.' />");
            e.EC("</rsb:info>");
            return e.El();
        }
    }
}
