/*
 * Implements the access-token operation in a lower-case underscore form, with names such as
 * access_token_url, token and param:*. m assembles its rsb:info descriptor piece by piece with a
 * Qo builder and returns the builder's text. a builds a BiT directly from the context with BiT.AQ
 * and passes it to Big.w. Unlike BAQ, a does no input preparation, no required-field check and no
 * output writing of its own; access_token_url is marked required only in the descriptor. The
 * authmode branching and the HasHttpContext probe match BAQ's.
 */
namespace dto150y
{
    using System;
using System.Reflection;

    internal class BAV : iA
    {
        /// <summary>
        /// Each call creates a new Qo. The pieces are appended in the order shown, which fixes the
        /// order of inputs and outputs in the returned descriptor.
        /// </summary>
        public string m()
        {
            Qo builder = new Qo();
            builder.xQ("<rsb:info desc='For OAuth 1.0, exchange a request token for an access token. For OAuth 2.0, get an access token or get a new access token with the refresh token.'>");
            builder.xQ("<ns prefix=oauth name=http://www.melmetro.com/ns?OauthOps/v1/>");
            builder.xQ("<input name='authmode' desc='The OAuth authentication flow. OAuth 2.0 only. If you choose the App mode, this operation will launch your browser and prompt you to authenticate with your account credentials. Set this parameter to Web to authenticate a Web app.' def='App'/>");
            // required='true' is only a declaration; a in this class never checks
            // access_token_url.
            builder.xQ("<input name='access_token_url' required='true' desc='The URL to get the access token.'/>");
            builder.xQ("<input name='verifier' desc='The verifier code.'/>");
            builder.xQ("<input name='version' values='1.0,2.0' default='1.0' desc='The OAuth version.'/>");
            builder.xQ("<input name='client_id' desc='The client Id.'/>");
            builder.xQ("<input name='client_secret' desc='The client secret.'/>");
            builder.xQ("<input name='callback_url' desc='The callback URL.' />");
            builder.xQ("<input name='other_options' desc='Other options to control the behavior of OAuth.'/>");
            builder.xQ("<input name='authorize_url' desc='The URL to allow user authorization.'/>");
            builder.xQ("<input name='token' desc='The request token. OAuth 1.0 only.'/>");
            builder.xQ("<input name='token_secret' desc='The request token secret. OAuth 1.0 only.'/>");
            builder.xQ("<input name='sign_method' values='HMAC-SHA1,PLAINTEXT' default='HMAC-SHA1' desc='The signature method used to calculate the signature for OAuth 1.0.' />");
            builder.xQ("<input name='request_token_url' desc='The request URL. Required for OAuth 1.0. OAuth 1.0 only.'/>");
            builder.xQ("<input name='cert' desc='Path for the GALDALIN personal certificate file. OAuth 1.0 only.' />");
            builder.xQ("<input name='cert_password' desc='Personal certificate password. OAuth 1.0 only.' />");
            builder.xQ("<input name='grant_type' values='Code,Password,Client,Refresh' default='Code' desc='Authorization grant type. OAuth 2.0 only.'/>");
            builder.xQ("<input name='post_data' desc='The HTTP POST data.'/>");
            builder.xQ("<input name='param:*' desc='Other parameters.'/>");
            builder.xQ("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            // The proxy and firewall inputs are appended as prebuilt chunks with the same text as
            // in BAQ's literal. These are separate copies, so editing one does not change the
            // other.
            builder.xQ("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            builder.xQ("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            builder.xQ("<input name=logfile desc='Specifies a file where the request and response XML are logged.'/>");
            // Only token, token_secret and param:* are declared as outputs. Unlike BAQ, there are
            // no refresh-token or expiry outputs.
            builder.xQ("<output name='token' desc='The access token.'/>");
            builder.xQ("<output name='token_secret' desc='The access token secret.'/>");
            builder.xQ("<output name='param:*' desc='Other parameters sent from the server.'/>");
            builder.xQ("</rsb:info>");
            string str = builder.ToString();
            return str;
        }

        /// <summary>
        /// The whole run is the BiT.AQ call plus one Big.w call. This method itself writes no
        /// outputs and does not call xO.
        /// </summary>
        public void a(JJ context)
        {
            BiT oauth;
            string authMode;
            bool flag;
            // BiT.AQ receives the context itself, not a prepared copy of its input as in BAQ and
            // BAd.
            oauth = BiT.AQ(context);
            // Reads the lower-case authmode key. After ToUpper, any casing of app selects App
            // mode.
            authMode = lR.Xl(context.Wg("authmode"), "Web").ToUpper();
            flag = !authMode.Equals("APP");
            if (!flag)
            {
                // Same guard as in BAQ: a live HTTP context stops App mode with JR before Big.w
                // runs.
                flag = !this.HasHttpContext();
                if (!flag)
                {
                    throw new JR("OAuth", "HTTP context should be null when App mode is set.");
                }
                // The third argument is false where BAQ passes true. The last argument is 1 for
                // App mode and 0 otherwise.
                Big.w(oauth, context, false, 1);
            }
            else
            {
                Big.w(oauth, context, false, 0);
            }
        }

        /// <summary>
        /// Same reflection probe as BAQ.HasHttpContext, line for line. It returns true only when
        /// HttpContext.Current resolves to a non-null value, and false on any exception.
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
                // A null from LoadWithPartialName, or later from Type.GetType, leads to an
                // exception that the catch maps to false.
                webAssembly = Assembly.LoadWithPartialName("System.Web");
                publicKeyToken = webAssembly.GetName().GetPublicKeyToken();
                stringBuilder = new System.Text.StringBuilder();
                for (int i = 0; i < publicKeyToken.Length; i++)
                {
                    stringBuilder.Append(publicKeyToken[i].ToString("x2"));
                }
                // The version is major.minor of the running runtime plus .0.0, so a 4.0 runtime
                // gives Version=4.0.0.0. The token is the lowercase hex text built just above.
                typeName = string.Concat(new object[]
			{
				"System.Web.HttpContext, System.Web, Version=",
				global::System.Environment.Version.Major,
				".",
				global::System.Environment.Version.Minor,
				".0.0, Culture=neutral, PublicKeyToken=",
				stringBuilder.ToString()
			});
                type = Type.GetType(typeName);
                property = type.GetProperty("Current");
                obj = property.GetValue(null, null);
                flag = (obj != null);
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }
    }
}
