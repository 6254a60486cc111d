/*
 * Implements the user-authorization-URL operation in its PascalCase form. m returns a fixed
 * rsb:info descriptor. a prepares the context input the same way BAQ does, requires
 * OAuthAuthorizationUrl and OAuthClientId, builds a BiT from the input and gets the URL from
 * Big.i. It then writes the URL under url and the token and secret when present, copies the BiT's
 * UT entries out as OAuthParam: values only when OAuthVersion is 1.0, and finally calls xO.
 */
namespace dto150y
{
    using System;

    internal class BAd : iA
    {
        public string m()
        {
            // This descriptor declares ResponseType with CODE and IMPLICIT, and its signature list
            // adds RSA-SHA1 compared with the access-token descriptor. a does not read either
            // value itself.
            string str = "<rsb:info desc='Generates the user authorization URL. OAuth 2.0 will not access the network in this operation.'><ns name=http://www.melmetro.com/ns?OauthOps/v2/><input name='OAuthAuthorizationUrl'  desc='The URL to allow user authorization.' /><input name='OAuthClientId'          desc='The client Id.' /><input name='OAuthVersion'           desc='The OAuth version.' values='1.0,2.0' default='1.0' /><input name='CallbackUrl'            desc='The callback URL.' default='http://127.0.0.1/' /><input name='OAuthClientSecret'      desc='The client secret. Required for OAuth 1.0.'/><input name='OtherOptions'           desc='Other options to control the behavior of OAuth.'/><input name='OAuthParam:*'           desc='Other parameters. OAuth 1.0 only.'/><input name='OAuthRequestTokenUrl'   desc='The request URL. Required for OAuth 1.0. OAuth 1.0 only.'/><input name='SignMethod'             desc='The signature method used to calculate the signature for OAuth 1.0.' values='HMAC-SHA1,RSA-SHA1,PLAINTEXT' default='HMAC-SHA1' /><input name='Cert'                   desc='Path for the personal certificate GALDALIN file. OAuth 1.0 only.' /><input name='CertPassword'           desc='Personal certificate password. OAuth 1.0 only.' /><input name='ResponseType'           desc='The desired authorization grant type. OAuth 2.0 only.' values='CODE,IMPLICIT' default='CODE' /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=logfile                  desc='Specifies a file where the request and response XML are logged.'/><output name='Url'                   desc='The URL used to authorize the user.'/><output name='OAuthAccessToken'      desc='The request token. OAuth 1.0 only.'/><output name='OAuthTokenSecret'      desc='The request token secret. OAuth 1.0 only.'/><output name='OAuthParam:*'          desc='Other parameters sent from the server. OAuth 1.0 only.'/></rsb:info>";
            return str;
        }

        /// <summary>
        /// Both inputs are checked before the BiT is built, so a failed check throws before
        /// anything is written to the context.
        /// </summary>
        public void a(JJ context)
        {
            oR input;
            BiT oauth;
            string url;
            Rd keys;
            string key;
            bool flag;
            input = context.xE();
            input.xa(context.xU());
            BAR.B(context, input);
            BAR.F(input);
            // The two required checks run in this order, so an input missing both reports only
            // OAuthAuthorizationUrl.
            flag = !lR.sB(input.xW("OAuthAuthorizationUrl"));
            if (!flag)
            {
                throw new JR("OAuthOps", "The attribute OAuthAuthorizationUrl is required by GetUserAuthorizationURL.");
            }
            flag = !lR.sB(input.xW("OAuthClientId"));
            if (!flag)
            {
                throw new JR("OAuthOps", "The attribute OAuthClientId is required by GetUserAuthorizationURL.");
            }
            oauth = BiT.AT(input);
            oauth.AI(context);
            // Aw receives the input entries selected by the OAuthParam:* pattern before Big.i
            // runs.
            oauth.Aw(lR.XH(input, "OAuthParam:*"));
            // The third argument is true here. BAl passes false and builds its BiT from the
            // context instead.
            url = Big.i(oauth, context, true);
            // The URL is written under lower-case url with no check on its value.
            context.WI("url", url);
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
            // String.Equals is an exact ordinal match, so only the text 1.0 copies the extra
            // parameters. 2.0, or any other text, skips the loop.
            flag = !input.xW("OAuthVersion").Equals("1.0");
            if (!flag)
            {
                // Unlike BAQ, every key goes under the OAuthParam: prefix with no special names,
                // so a key oauth_callback_confirmed becomes OAuthParam:oauth_callback_confirmed.
                keys = oauth.UT().M();
                while (keys.xV())
                {
                    key = (string)keys.xg();
                    context.WI("OAuthParam:" + key, (string)oauth.UT().N(key));
                }
            }
            // xO runs last, after url and any token or parameter outputs have been written.
            context.xO();
        }
    }
}
