/*
 * Builds an OAuth 2.0 authorization link for the facebook.com dialog endpoint and returns it as
 * the single output url. Execute turns the operation context into an OAuthRequest, BuildAuthUrl
 * configures that request and adds any scope, and TokenRequester.T produces the final string.
 */
namespace FacebookConnector
{
    internal class AuthorizationUrl : IApiCommand
    {
        public string Describe()
        {
            LineBuilder e = new LineBuilder();
            e.EC("<rsb:info desc='Generate user authorization url.'>");
            e.EC(FacebookRequestBase.NamespaceDeclaration);
            e.EC("<input name='client_id' required='true' desc='The client id.'/>");
            e.EC("<input name='callback_url' desc='The callback URL.'/>");
            e.EC("<input name='scope' desc='The specific permissions request from the user.'/>");
            e.EC("<input name='grant_type' values='Code,Implicit' default='Code' desc='Authorization grant type. Only available for OAUTH v2.0.'/>");
            e.EC("<output name='url' desc='The URL used to be user authorization.'/>");
            e.EC("</rsb:info>");
            return e.El();
        }
        public void Execute(IOperationContext p)
        {
            OAuthRequest request = OAuthRequest.Ia(p);
            p.Js("url", AuthorizationUrl.BuildAuthUrl(request, p));
            p.EM();
        }
        public static string BuildAuthUrl(OAuthRequest p, IOperationContext J)
        {
            // The version and the dialog address are set on the request before scope is added, and
            // all of it is in place before TokenRequester.T reads the request. Scope is added only
            // when ConnectorHelpers.HM returns false for it.
            p.IN("2.0");
            p.IM("https://www.facebook.com/dialog/oauth");
            string text = J.Jd("scope");
            bool flag = ConnectorHelpers.HM(text);
            if (!flag)
            {
                p.Iz().Eb("scope", text);
            }
            return TokenRequester.T(p, J, true);
        }
    }
}
