/*
 * Obtains a Graph API OAuth access token and returns it with a lifetime value. Execute sets up an
 * OAuthRequest with the versioned token endpoint and its success and failure messages. It then
 * takes one of two OAuthUrlBuilder.B paths depending on AuthMode, and the app path first runs
 * AuthorizationUrlOperation.BuildAuthorizationUrl on the same OAuthRequest. When the token's
 * expires value is under a day and extension is requested with client credentials, a second POST
 * exchanges the token. bbx holds the request for the whole call, so HandleTokenResponse can only
 * write through it after Execute has set it.
 */
namespace AdInsightsPaging
{
    using System;
    using System.Linq;

    /// <summary>
    /// Gets an access token, or a new access token by refresh token.
    /// </summary>
    internal class AccessTokenOperation : ApiOperationBase, IOperation, IHandler
    {
        /// <summary>
        /// Metadata info.
        /// </summary>
        public string Describe()
        {
            // Builds the description as one rsb:info XML fragment, with one input element per
            // accepted parameter and one output element per result, each carrying name, desc and
            // default or value lists as attributes.
            TextBuilder sbr = new TextBuilder();
            sbr.Up("<rsb:info desc='Get access token or get new access token by refresh token.'>");
            sbr.Up("<input name='Scope' desc='The specific permissions request from the user.'/>");
            sbr.Up("<input name='Extend_Access_Token' desc='Boolean indicating whether or not to automatically extend the access token. A client_id and client_secret must also be specified for this to work. Only available for OAUTH.' default='true'/>");
            sbr.Up("<input name='AuthMode' desc='The mode to get auth request. If you choose the App mode. It will launch your browser and auth your account. Only available for OAUTH.' values='App,Web' def='Web'/>");
            sbr.Up("<input name='Auth_Type' desc='An optional parameter to pass Facebook. Set the value to rerequest to request the same permissions again if the user declined some of them.'/>");
            sbr.Up("<input name='verifier' desc='The verifier code.'/>");
            sbr.Up("<input name='client_id' desc='The client id.'/>");
            sbr.Up("<input name='client_secret' desc='The client secret'/>");
            sbr.Up("<input name='callback_url' desc='The callback URL.'/>");
            sbr.Up("<input name='grant_type' values='Code,Password,Client,Refresh' default='Code' desc='Authorization grant type.'/>");

            sbr.Up("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            sbr.Up("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />");
            sbr.Up("<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />");
            sbr.Up("<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />");
            sbr.Up("<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />");
            sbr.Up("<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />");
            sbr.Up("<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />");
            sbr.Up("<input name='proxy_authtoken'   desc='The proxy authentication token.' />");
            sbr.Up("<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            sbr.Up("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />");
            sbr.Up("<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />");
            sbr.Up("<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />");
            sbr.Up("<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />");
            sbr.Up("<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            sbr.Up("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
            sbr.Up("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
            sbr.Up("<input name=internalconfig#     desc='Sets an internal configuration setting.'/>");

            sbr.Up("<output name='OAuthAccessToken' desc='The access token.'/>");
            sbr.Up("<output name='ExpiresIn' desc='The remaining lifetime on the access token.'/>");
            sbr.Up("</rsb:info>");

            return sbr.ToString();
        }

        public void Execute(OperationRequest request)
        {
            // bbx is set before anything else because HandleTokenResponse writes through it; every
            // bbx.vn call below reaches this same request object.
            bbx = request;

            OAuthRequest sd = OAuthRequest.iV(request);

            sd.T("2.0");
            string version = !StringUtil.UY(request.lc("version")) ? request.lc("version") : "2.2";
            sd.r(string.Format("https://graph.facebook.com/v{0}/oauth/access_token", version));

            sd.ir("Facebook Authorization Successful!");
            sd.iU("Facebook Authorization Failed!");

            // AuthMode is upper-cased before the compare, so "app", "App" and "APP" all take the
            // app branch, and any other value, "Web" included, takes the else branch.
            string authMode = StringUtil.M(request.lc("AuthMode"), "Web").ToUpper();

            try
            {

                // BuildAuthorizationUrl runs first so sd already carries the dialog URL, scope and
                // auth_type when OAuthUrlBuilder.B is called; the URL string it returns is not
                // used here.
                if (authMode.Equals("APP"))
                {
                    AuthorizationUrlOperation.BuildAuthorizationUrl(sd, request);
                    if (StringUtil.UY(request.lc("callback_url")))
                    {
                        sd.Ui("http://localhost/");
                    }
                    OAuthUrlBuilder.B(sd, request, true, 1);
                }
                else
                {
                    OAuthUrlBuilder.B(sd, request, true, 0);
                }
            }
            catch (Exception e)
            {
                // An exception from either builder path becomes a message from ErrorReporter.B and
                // is rethrown as ConnectorException, so no value reaches bbx.vn on failure.
                string msg = ErrorReporter.B(sd.qS(), null, StringUtil.li(e), "JSON", StringUtil.ip(ErrorCodes.H), StringUtil.ip(ErrorCodes.G));
                throw new ConnectorException(msg);
            }

            // ralranor is the "expires" entry of sd.qV() parsed as an int, or 0 when that key is
            // absent, so a missing value counts as less than a day.
            int ralranor = 0;
            if (sd.qV().ContainsKey("expires"))
            {
                ralranor = int.Parse((sd.qV().B("expires") as string));
            }

            // 60*60*24 is 86400, a day counted in seconds; an expires of 5183944 fails this test
            // and goes straight to the final else branch.
            if (StringUtil.UY(request.lc("Extend_Access_Token")) == false && ralranor < (60 * 60 * 24))
            {
                string extend = request.lc("Extend_Access_Token").ToLower();
                // Only "true", "t" or "1", compared after ToLower, enable the exchange, and both
                // client_id and client_secret must be set; "false" or a missing secret falls to
                // the one-hour branch.
                if ((extend.Equals("true") || extend.Equals("t") || extend.Equals("1")) && StringUtil.UY(request.lc("client_id")) == false && StringUtil.UY(request.lc("client_secret")) == false)
                {
                    PostRequest http = new PostRequest(request.lD());
                    http.I("application/x-www-form-urlencoded");
                    // sd.qX(), sd.I(), sd.o() and sd.qq() fill fb_exchange_token, client_id,
                    // client_secret and redirect_uri in that order, each passed through
                    // StringUtil.Up.
                    http.P(string.Format("fb_exchange_token={0}&grant_type=fb_exchange_token&client_id={1}&client_secret={2}&redirect_uri={3}", StringUtil.Up(sd.qX()), StringUtil.Up(sd.I()), StringUtil.Up(sd.o()), StringUtil.Up(sd.qq())));
                    http.B(string.Format("https://graph.facebook.com/v{0}/oauth/access_token", version));

                    RequestSender sender = new RequestSender(request);
                    // this is handed to sender.r, and the class implements IHandler, whose
                    // HandleTokenResponse writes OAuthAccessToken; this branch itself never passes
                    // OAuthAccessToken to bbx.vn.
                    sender.r(this);
                    sender.f(http.M(), new ColumnExtras(), "/json", true);
                    // The exchanged token is given 60*60*24*60 = 5184000, sixty days in seconds.
                    bbx.vn("ExpiresIn", ((int)(60 * 60 * 24 * 60)).ToString());
                }
                else
                {
                    // Without an exchange, ExpiresIn is 60*60 = 3600 and sd.qX() goes to bbx.vn
                    // unchanged.
                    bbx.vn("ExpiresIn", ((int)(60 * 60)).ToString());

                    bbx.vn("OAuthAccessToken", sd.qX());
                }
            }
            else
            {
                bbx.vn("ExpiresIn", ((int)(60 * 60)).ToString());

                bbx.vn("OAuthAccessToken", sd.qX());
            }

            ColumnExtras node = sd.qV();

            // This runs after the branches above, so an "expires" key in sd.qV() replaces the
            // ExpiresIn set there, the 5184000 of the exchange path included.
            if (node != null && node.r() > 0)
            {
                KeyEnumerator en = node.B();
                while (en.lz())
                {
                    string key = en.lg() as string;
                    if (key.Equals("expires"))
                    {
                        request.vn("ExpiresIn", node.B(key) as string);
                    }
                }
            }

            bbx.lm();
        }

        /// <summary>
        /// Refresh the access token.
        /// </summary>
        public void HandleTokenResponse(OperationRequest _config)
        {
            // Passes the "access_token" value read through _config.lc().lb to bbx.vn; bbx must
            // already hold the request stored at the start of Execute.
            bbx.vn("OAuthAccessToken", _config.lc().lb("access_token"));
        }
    }
}
