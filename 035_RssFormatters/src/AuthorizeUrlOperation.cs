/*
 * Describes an operation for producing a user authorization URL for OAuth 1.0 or 2.0, and runs it
 * by handing the request context to OAuthFlow.B. Info only returns descriptive markup that lists
 * the accepted inputs, their defaults and the outputs, and it validates nothing. Exec keeps no
 * state of its own, so every input reaches it through the context it receives.
 */
using RssFormatters;
using System;
using System.IO;

namespace RssFormatters
{
	/// <summary>
	/// Generates the proper OAuth URL for the user to authorize the app.
	/// </summary>
	internal class AuthorizeUrlOperation : MelmeTro.RSBOperation
	{
		/// <summary>
		/// Returns the TextBuilder's ToString result after the fragments below are handed to it in
		/// order. Only authorize_url and client_id are marked required. The markup declares these
		/// defaults: version 1.0, callback_url a loopback address, timeout 60 seconds, sign_method
		/// HMAC-SHA1 and grant_type Code. Several inputs are documented as applying to a single
		/// OAuth version. The outputs are the URL and, for OAuth 1.0, the request token, its secret
		/// and any extra server parameters.
		/// </summary>
		public string Info()
		{
			TextBuilder sb = new TextBuilder();
			sb.vf("<rsb:info desc='Generates the user authorization URL. OAuth 2.0 will not access the network in this operation.'>");
			sb.vf("<ns prefix=oauth name=http://www.rssbus.com/ns?OauthOps/v1/>");
			sb.vf("<input name='authorize_url' required='true' desc='The URL to allow user authorization.'/>");
			sb.vf("<input name='client_id' required='true' desc='The client Id.'/>");
			sb.vf("<input name='version' values='1.0,2.0' default='1.0' desc='The OAuth version.'/>");
			sb.vf("<input name='callback_url' desc='The callback URL.' default='http://127.0.0.1/' />");
			sb.vf("<input name='client_secret' desc='The client secret. Required for OAuth 1.0.'/>");
			sb.vf("<input name='other_options' desc='Other options to control the behavior of OAuth.'/>");
			sb.vf("<input name='request_token_url' desc='The request URL. Required for OAuth 1.0. OAuth 1.0 only.'/>");
			sb.vf("<input name='sign_method' values='HMAC-SHA1,RSA-SHA1,PLAINTEXT' default='HMAC-SHA1' desc='The signature method used to calculate the signature for OAuth 1.0.' />");
			sb.vf("<input name='cert' desc='Path for the personal certificate GALDALIN file. OAuth 1.0 only.' />");
			sb.vf("<input name='cert_password' desc='Personal certificate password. OAuth 1.0 only.' />");
			sb.vf("<input name='param:*' desc='Other parameters. OAuth 1.0 only.'/>");
			sb.vf("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			sb.vf("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />");
			// The stated precedence of proxy_auto matches HttpRequestBase.Configure, which reads
			// none of the other proxy inputs when proxy_auto is true.
			sb.vf("<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />");
			sb.vf("<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />");
			sb.vf("<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />");
			sb.vf("<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />");
			sb.vf("<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />");
			sb.vf("<input name='proxy_authtoken'   desc='The proxy authentication token.' />");
			sb.vf("<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			sb.vf("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />");
			sb.vf("<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />");
			sb.vf("<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />");
			sb.vf("<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />");
			sb.vf("<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			sb.vf("<input name=logfile desc='Specifies a file where the request and response XML are logged.'/>");
			sb.vf("<input name='grant_type' values='Code,Implicit' default='Code' desc='Authorization grant type. OAuth 2.0 only.'/>");
			sb.vf("<output name='url' desc='The URL used to authorize the user.'/>");
			sb.vf("<output name='token' desc='The request token. OAuth 1.0 only.'/>");
			sb.vf("<output name='token_secret' desc='The request token secret. OAuth 1.0 only.'/>");
			sb.vf("<output name='param:*' desc='Other parameters sent from the server. OAuth 1.0 only.'/>");
			sb.vf("</rsb:info>");
			String info = sb.ToString();
			return info;
		}

		public void Exec(MelmeTro.RSBContext rsbContext)
		{
			// The context goes to OAuthClient.mx, and also, together with that call's result and
			// false, to OAuthFlow.B. This method adds no checks of its own, so the required inputs
			// declared in Info are not enforced here.
			OAuthFlow.B(OAuthClient.mx(rsbContext), rsbContext, false);
		}
	}
}
