/*
 * Handles the Facebook authorization command. Describe returns the XML descriptor of its inputs
 * and outputs. Authorize configures an OAuth request against the Graph access_token endpoint and
 * runs it in App or Web mode. When the returned lifetime is short and the settings allow it,
 * Authorize swaps the token for an extended one before it records the token and expires values.
 */
namespace FacebookConnector
{
    internal class AuthorizeAction : IApiCommand
    {
        public string Describe()
        {
            LineBuilder info = new LineBuilder();
            info.EC("<rsb:info desc=\'Get access token or get new access token by refresh token.\'>");
            info.EC(FacebookRequestBase.NamespaceDeclaration);
            info.EC("<input name=\'verifier\' desc=\'The verifier code.\'/>");
            info.EC("<input name=\'client_id\' desc=\'The client id.\'/>");
            info.EC("<input name=\'client_secret\' desc=\'The client secret\'/>");
            info.EC("<input name=\'callback_url\' desc=\'The callback URL.\'/>");
            info.EC("<input name=\'scope\' desc=\'The specific permissions request from the user.\'/>");
            info.EC("<input name=\'authmode\' desc=\'The mode to get auth request. If you choose the App mode. It will launch your browser and auth your account. Only available for OAUTH.\' values=\'App,Web\' def=\'Web\'/>");
            info.EC("<input name=\'grant_type\' values=\'Code,Password,Client,Refresh\' default=\'Code\' desc=\'Authorization grant type. Only available for OAUTH.\'/>");
            info.EC("<input name=\'extend_access_token\' desc=\'Boolean indicating whether or not to automatically extend the access token. A client_id and client_secret must also be specified for this to work. Only available for OAUTH.\' default=\'true\'/>");
            info.EC(CommonInfoXml.R);
            info.EC(CommonInfoXml.a);
            info.EC(CommonInfoXml.Q);
            info.EC(CommonInfoXml.w);
            info.EC(CommonInfoXml.s);
            info.EC(CommonInfoXml.f);
            info.EC("<output name=\'token\' desc=\'The access token.\'/>");
            info.EC("<output name=\'expires\' desc=\'The remaining lifetime on the access token.\'/>");
            info.EC("</rsb:info>");
            string result = info.El();
            return result;
        }

        public void Authorize(IOperationContext context)
        {
            OAuthRequest request = OAuthRequest.Ia(context);
            request.IN("2.0");
            request.IH("https://graph.facebook.com/oauth/access_token");
            request.Iy("Facebook Authorization Successful!");
            request.IR("Facebook Authorization Failed!");
            // The mode is upper-cased, so 'app', 'App' and 'APP' all take the App branch; 'Web' is
            // passed as the fallback.
            string mode = ConnectorHelpers.EQ(context.Jd("authmode"), "Web").ToUpper();
            if (mode.Equals("APP"))
            {
                AuthorizationUrl.BuildAuthUrl(request, context);
                if (ConnectorHelpers.HM(context.Jd("callback_url")))
                {
                    request.Iu("http://localhost/");
                }
                // TokenRequester.V is called with a final argument of 1 in App mode and 0 in Web
                // mode; the extension step below also passes 0.
                TokenRequester.V(request, context, true, 1);
            }
            else
            {
                TokenRequester.V(request, context, true, 0);
            }
            int expiresIn = 0;
            if (request.Iz().ContainsKey("expires"))
            {
                // int.Parse throws a FormatException if the 'expires' entry is not numeric, and
                // the whole call fails.
                expiresIn = int.Parse((string)request.Iz().EC("expires"));
            }
            // Extension is tried only below 86400, so an 'expires' of 5000 qualifies and 90000
            // does not.
            if (!ConnectorHelpers.HM(context.Jd("extend_access_token")) && expiresIn < 86400)
            {
                string extend = context.Jd("extend_access_token").ToLower();
                // 'true', 't' and '1' are matched after ToLower, and client_id and client_secret
                // must both pass the check.
                if ((extend.Equals("true") || extend.Equals("t") || extend.Equals("1")) && !ConnectorHelpers.HM(context.Jd("client_id")) && !ConnectorHelpers.HM(context.Jd("client_secret")))
                {
                    request.IV("");
                    // The token already obtained is sent back as fb_exchange_token, with
                    // grant_type fb_exchange_token, in a second request on the same object.
                    request.Iz().Eb("fb_exchange_token", request.If());
                    request.Iz().Eb("grant_type", "fb_exchange_token");
                    TokenRequester.V(request, context, true, 0);
                    context.Js("expires", System.Convert.ToString(5184000));
                }
            }
            else
            {
                context.Js("expires", System.Convert.ToString(3600));
            }
            context.Js("token", request.If());
            ParamCollection parameters = request.Iz();
            // The loop runs after the fixed 5184000 or 3600 values, so an 'expires' entry left in
            // the request parameters is written last.
            if (parameters != null && parameters.Ey() > 0)
            {
                IParamEnumerator keys = parameters.ER();
                while (keys.Ew())
                {
                    string key = (string)keys.Ed();
                    if (key.Equals("expires"))
                    {
                        context.Js("expires", (string)parameters.EC(key));
                    }
                }
            }
            context.EM();
        }
    }
}
