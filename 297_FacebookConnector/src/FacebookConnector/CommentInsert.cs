/*
 * Posts a comment to a Graph API object by building a '<target>/comments/?message=...' URL and
 * sending it with POST through PostActionBase.SendRequest. Describe publishes the accepted inputs
 * and the facebook:id output.
 */
namespace FacebookConnector
{
    internal class CommentInsert : PostActionBase, IApiCommand
    {
        public void Execute(IOperationContext p)
        {
            this.Context = p;
            // '/json' is passed as the response base path, rather than the '/json/data' that the
            // query commands use.
            this.Unquote("/json");
            string text = "";
            string arg = p.Jd("target");
            // The target goes into the path as given, while the message is passed through
            // ConnectorHelpers.HV. The message is the only query parameter, so it needs no leading
            // '&'.
            text = text + FacebookRequestBase.GraphUrl + arg + "/comments/?";
            text = text + "message=" + ConnectorHelpers.HV(p.Jd("message"));
            this.SendRequest(p, text, "POST");
        }
        public override string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info                    desc='Performs a generic search on a given type.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC(FacebookRequestBase.AccessTokenInput);
            e.EC("<input name='target'             desc='The id or username of the object you are inserting a comment for. Possible values include albums, checkin, link, note, photo, posts, status updates.' required='true'/>");
            e.EC("<input name='message'        desc='The message of the comment.' required='true'/>");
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
