/*
 * Implements an OAuth access-token operation in two parts. m returns a fixed rsb:info XML block
 * that declares the operation's inputs, outputs, defaults and allowed values. a runs the operation
 * against a JJ context: it prepares a copy of the context input, requires an access-token URL,
 * builds a BiT from that input and hands it to Big.w, choosing Big.w's last argument from the
 * AuthMode value. After Big.w returns, a reads the token, the token secret and every entry of the
 * BiT's UT collection back out of the BiT, writes them to the context as outputs, and finishes
 * with xO. HasHttpContext serves only the App-mode branch, which refuses to run while a web
 * request context is live.
 */
namespace dto150y
{
    using System;
using System.Reflection;

    /// <summary>
    /// BAV, BAd and BAl also implement iA and expose the same two public methods with the same
    /// signatures.
    /// </summary>
    internal class BAQ : iA
    {
        /// <summary>
        /// Returns the same literal on every call and never touches a context, so it can be called
        /// before or without a.
        /// </summary>
        public string m()
        {
            // The names declared here are the PascalCase forms that a reads (OAuthAccessTokenUrl,
            // AuthMode) and writes (OAuthAccessToken, OAuthTokenSecret, OAuthRefreshToken,
            // ExpiresIn, OAuthParam:*). Renaming one side without the other makes the descriptor
            // and a disagree.
            string str = "<rsb:info desc='For OAuth 1.0, exchange a request token for an access token. For OAuth 2.0, get an access token or get a new access token with the refresh token.'><ns name=http://www.melmetro.com/ns?OauthOps/v2/><input name='AuthMode'                 desc='The OAuth authentication flow. OAuth 2.0 only. If you choose the App mode, this operation will launch your browser and prompt you to authenticate with your account credentials. Set this parameter to Web to authenticate a Web app.' def='APP'/><input name='OAuthAccessTokenUrl'      desc='The URL to get the access token.' /><input name='Verifier'                 desc='The verifier code.'/><input name='OAuthVersion'             desc='The OAuth version.'  values='1.0,2.0' default='1.0'/><input name='OAuthClientId'            desc='The client Id.'/><input name='OAuthClientSecret'        desc='The client secret.'/><input name='OAuthRefreshToken'        desc='A token that may be used to obtain a new access token.'/><input name='CallbackUrl'              desc='The callback URL.' /><input name='OtherOptions'             desc='Other options to control the behavior of OAuth.'/><input name='OAuthParam:*'             desc='Other parameters.'/><input name='OAuthAuthorizationUrl'    desc='The URL to allow user authorization.'/><input name='OAuthAccessToken'         desc='The request token. OAuth 1.0 only.'/><input name='OAuthAccessTokenSecret'   desc='The request token secret. OAuth 1.0 only.'/><input name='SignMethod'               desc='The signature method used to calculate the signature for OAuth 1.0.' values='HMAC-SHA1,PLAINTEXT' default='HMAC-SHA1' /><input name='OAuthRequestTokenUrl'     desc='The request URL. Required for OAuth 1.0. OAuth 1.0 only.'/><input name='Cert'                     desc='Path for the GALDALIN personal certificate file. OAuth 1.0 only.' /><input name='CertPassword'             desc='Personal certificate password. OAuth 1.0 only.' /><input name='GrantType'                desc='Authorization grant type. OAuth 2.0 only.' values='CODE,PASSWORD,CLIENT,REFRESH' default='CODE' /><input name='PostData'                 desc='The HTTP POST data.'/><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=logfile                   desc='Specifies a file where the request and response XML are logged.'/><output name='OAuthAccessToken'        desc='The access token.'/><output name='OAuthTokenSecret'        desc='The access token secret.'/><output name='OAuthRefreshToken'       desc='A token that may be used to obtain a new access token.'/><output name='ExpiresIn'               desc='The remaining lifetime on the access token.'/><output name='OAuthParam:*'            desc='Other parameters sent from the server.'/></rsb:info>";
            return str;
        }

        /// <summary>
        /// Order matters. The input is prepared and checked before any BiT exists, Big.w runs next,
        /// and outputs are written only after it returns. If anything throws, xO is never reached.
        /// </summary>
        public void a(JJ context)
        {
            oR input;
            string authMode;
            BiT oauth;
            Rd keys;
            string key;
            bool flag;
            // The working input comes from xE and is then given xU's result through xa. Both steps
            // run before BAR.B and BAR.F, so those two calls see whatever xa applied.
            input = context.xE();
            input.xa(context.xU());
            BAR.B(context, input);
            BAR.F(input);
            // This check runs before BiT.AT. When lR.sB returns true for OAuthAccessTokenUrl, the
            // method throws JR and no BiT is built.
            flag = !lR.sB(input.xW("OAuthAccessTokenUrl"));
            if (!flag)
            {
                throw new JR("OAuthOps", "The attribute OAuthAccessTokenUrl is required by GetAccessToken.");
            }
            // The BiT is built from the prepared input, not from the context as in BAV's
            // BiT.AQ(context). AI and Aw then run on it before Big.w, and Aw receives the input
            // entries selected by the lower-case pattern oauthparam:*.
            oauth = BiT.AT(input);
            oauth.AI(context);
            oauth.Aw(lR.XH(input, "oauthparam:*"));
            // Because of ToUpper, the comparison with APP ignores case. app, App and APP all take
            // the App branch, and any other value takes the else branch.
            authMode = lR.Xl(context.Wg("AuthMode"), "Web").ToUpper();
            flag = !authMode.Equals("APP");
            if (!flag)
            {
                // App mode is refused when HasHttpContext finds a non-null HttpContext.Current.
                // The check comes first, so in that case Big.w is never reached.
                flag = !this.HasHttpContext();
                if (!flag)
                {
                    throw new JR("OAuth", "HTTP context should be null when App mode is set.");
                }
                // The two Big.w calls differ only in the last argument: 1 on the App branch, 0
                // otherwise. The third argument is true here, where BAV passes false.
                Big.w(oauth, context, true, 1);
            }
            else
            {
                Big.w(oauth, context, true, 0);
            }
            // The token and the secret are each written only when lR.sB returns false for them, so
            // either output may be absent from the result.
            flag = lR.sB(oauth.Ub());
            if (!flag)
            {
                context.WI("OAuthAccessToken", oauth.Ub());
            }
            flag = lR.sB(oauth.Ua());
            if (!flag)
            {
                context.WI("OAuthTokenSecret", oauth.Ua());
            }
            // Every UT key is written to exactly one output. expires_in goes to ExpiresIn,
            // refresh_token goes to OAuthRefreshToken, and any other key gets an OAuthParam:
            // prefix, so a key scope becomes OAuthParam:scope.
            keys = oauth.UT().M();
            while (keys.xV())
            {
                key = (string)keys.xg();
                flag = !Qy.v(key, "expires_in");
                if (!flag)
                {
                    context.WI("ExpiresIn", (string)oauth.UT().N(key));
                }
                else
                {
                    flag = !Qy.v(key, "refresh_token");
                    if (!flag)
                    {
                        context.WI("OAuthRefreshToken", (string)oauth.UT().N(key));
                    }
                    else
                    {
                        context.WI("OAuthParam:" + key, (string)oauth.UT().N(key));
                    }
                }
            }
            // xO runs once, after all WI calls, and only on the path where nothing threw.
            context.xO();
        }

        /// <summary>
        /// Reports whether System.Web's HttpContext.Current is non-null. It reaches that property
        /// entirely by reflection and never names System.Web types directly.
        /// </summary>
        private bool HasHttpContext()
        {
            Assembly webAssembly;
            byte[] publicKeyToken;
            System.Text.StringBuilder stringBuilder;
            string typeName;
            Type type;
            PropertyInfo property;
            object obj;
            bool flag;
            try
            {
                webAssembly = Assembly.LoadWithPartialName("System.Web");
                publicKeyToken = webAssembly.GetName().GetPublicKeyToken();
                stringBuilder = new System.Text.StringBuilder();
                // Each token byte becomes two lowercase hex digits, so a byte 0x0a appends 0a. The
                // joined text fills the PublicKeyToken part of an assembly-qualified name.
                for (int i = 0; i < publicKeyToken.Length; i++)
                {
                    stringBuilder.Append(publicKeyToken[i].ToString("x2"));
                }
                // Only the runtime's major and minor numbers are used, with .0.0 appended. An
                // Environment.Version of 4.0.30319.42000 gives Version=4.0.0.0.
                typeName = string.Concat(new object[]
			{
				"System.Web.HttpContext, System.Web, Version=",
				global::System.Environment.Version.Major,
				".",
				global::System.Environment.Version.Minor,
				".0.0, Culture=neutral, PublicKeyToken=",
				stringBuilder.ToString()
			});
                // Type.GetType returns null when the name does not resolve, and
                // LoadWithPartialName returns null when System.Web cannot be found. Either null
                // makes a later member access throw, and the catch turns that into false. Current
                // is static, which is why GetValue gets a null target.
                type = Type.GetType(typeName);
                property = type.GetProperty("Current");
                obj = property.GetValue(null, null);
                flag = (obj != null);
            }
            catch (Exception)
            {
                // Any failure along the way, including a missing assembly, type or property,
                // counts as no HTTP context rather than an error, so App mode goes ahead.
                flag = false;
            }
            return flag;
        }
    }
}
