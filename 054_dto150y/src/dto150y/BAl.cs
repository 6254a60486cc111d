/*
 * Implements the user-authorization-URL operation in the lower-case underscore form. m assembles
 * the descriptor with a Qo builder, and a passes a BiT built from the context to Big.i in a single
 * call.
 */
namespace dto150y
{
    /// <summary>
    /// a checks no inputs and writes no outputs itself. Even so, the descriptor marks authorize_url
    /// and client_id as required and declares url, token, token_secret and param:* as outputs.
    /// </summary>
    internal class BAl : iA
    {
        /// <summary>
        /// A new Qo is created on each call, and the pieces are appended in the order shown, which
        /// sets the order of entries in the descriptor.
        /// </summary>
        public string m()
        {
            Qo builder = new Qo();
            builder.xQ("<rsb:info desc='Generates the user authorization URL. OAuth 2.0 will not access the network in this operation.'>");
            builder.xQ("<ns prefix=oauth name=http://www.melmetro.com/ns?OauthOps/v1/>");
            // Both required flags are declarations only; a never tests them.
            builder.xQ("<input name='authorize_url' required='true' desc='The URL to allow user authorization.'/>");
            builder.xQ("<input name='client_id' required='true' desc='The client Id.'/>");
            builder.xQ("<input name='version' values='1.0,2.0' default='1.0' desc='The OAuth version.'/>");
            // The declared default for callback_url is a loopback address.
            builder.xQ("<input name='callback_url' desc='The callback URL.' default='http://127.0.0.1/' />");
            builder.xQ("<input name='client_secret' desc='The client secret. Required for OAuth 1.0.'/>");
            builder.xQ("<input name='other_options' desc='Other options to control the behavior of OAuth.'/>");
            builder.xQ("<input name='request_token_url' desc='The request URL. Required for OAuth 1.0. OAuth 1.0 only.'/>");
            builder.xQ("<input name='sign_method' values='HMAC-SHA1,RSA-SHA1,PLAINTEXT' default='HMAC-SHA1' desc='The signature method used to calculate the signature for OAuth 1.0.' />");
            builder.xQ("<input name='cert' desc='Path for the personal certificate GALDALIN file. OAuth 1.0 only.' />");
            builder.xQ("<input name='cert_password' desc='Personal certificate password. OAuth 1.0 only.' />");
            builder.xQ("<input name='param:*' desc='Other parameters. OAuth 1.0 only.'/>");
            builder.xQ("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
            // The proxy and firewall chunks have the same text as in the other three descriptors
            // but are kept as separate copies.
            builder.xQ("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
            builder.xQ("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
            builder.xQ("<input name=logfile desc='Specifies a file where the request and response XML are logged.'/>");
            // Here the grant choice is declared as grant_type with Code and Implicit. BAd's
            // PascalCase descriptor declares it as ResponseType with CODE and IMPLICIT.
            builder.xQ("<input name='grant_type' values='Code,Implicit' default='Code' desc='Authorization grant type. OAuth 2.0 only.'/>");
            // Outputs are listed after all inputs; a writes none of them directly.
            builder.xQ("<output name='url' desc='The URL used to authorize the user.'/>");
            builder.xQ("<output name='token' desc='The request token. OAuth 1.0 only.'/>");
            builder.xQ("<output name='token_secret' desc='The request token secret. OAuth 1.0 only.'/>");
            builder.xQ("<output name='param:*' desc='Other parameters sent from the server. OAuth 1.0 only.'/>");
            builder.xQ("</rsb:info>");
            string str = builder.ToString();
            return str;
        }

        /// <summary>
        /// Unlike BAd, this method discards the result of Big.i and does not call xO.
        /// </summary>
        public void a(JJ context)
        {
            // The BiT is created from the context in the same expression. The third argument is
            // false, where BAd passes true.
            Big.i(BiT.AQ(context), context, false);
        }
    }
}
