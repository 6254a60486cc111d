/*
 * Runs an OAuth token request as a script operation: Info returns the operation's descriptor
 * markup, and Exec does the work. Exec copies the caller's input into a new item and fills gaps
 * from the current connection. It then maps the attributes to lowercase keys, builds the client
 * from that item and runs OAuthFlow.Q in app or web mode. The token, secret and every name
 * returned by S() become outputs, and one output item is pushed. IsWebAvailable guards app mode by
 * looking for a current HTTP context through reflection.
 */
using System;
using System.IO;
using System.Text;
using System.Data;

using MelmeTro;
using RssFormatters;

namespace RssFormatters{
	class GetAccessTokenOperation : MelmeTro.RSBOperation {
		
		/// <summary>
		/// Builds the operation's descriptor as one concatenated string of input and output
		/// declarations; Exec never calls it.
		/// </summary>
		public string Info() {
   return "<rsb:info desc='For OAuth 1.0, exchange a request token for an access token. For OAuth 2.0, get an access token or get a new access token with the refresh token.'>" +
			"<ns name=http://www.rssbus.com/ns?OauthOps/v2/>" +
			"<input name='AuthMode'                 desc='The OAuth authentication flow. OAuth 2.0 only. If you choose the App mode, this operation will launch your browser and prompt you to authenticate with your account credentials. Set this parameter to Web to authenticate a Web app.' def='APP'/>" +
			"<input name='OAuthAccessTokenUrl'      desc='The URL to get the access token.' />" +
			"<input name='Verifier'                 desc='The verifier code.'/>" +
			"<input name='OAuthVersion'             desc='The OAuth version.'  values='1.0,2.0' default='1.0'/>" +
			"<input name='OAuthClientId'            desc='The client Id.'/>" +
			"<input name='OAuthClientSecret'        desc='The client secret.'/>" + 
			"<input name='OAuthRefreshToken'        desc='A token that may be used to obtain a new access token.'/>" + 
			"<input name='CallbackUrl'              desc='The callback URL.' />" +
			"<input name='OtherOptions'             desc='Other options to control the behavior of OAuth.'/>" +
			"<input name='OAuthParam:*'             desc='Other parameters.'/>" +
			"<input name='OAuthAuthorizationUrl'    desc='The URL to allow user authorization.'/>" +
			"<input name='OAuthAccessToken'         desc='The request token. OAuth 1.0 only.'/>" +
			"<input name='OAuthAccessTokenSecret'   desc='The request token secret. OAuth 1.0 only.'/>" +
			"<input name='SignMethod'               desc='The signature method used to calculate the signature for OAuth 1.0.' values='HMAC-SHA1,PLAINTEXT' default='HMAC-SHA1' />" +
			"<input name='OAuthRequestTokenUrl'     desc='The request URL. Required for OAuth 1.0. OAuth 1.0 only.'/>" +
			"<input name='Cert'                     desc='Path for the GALDALIN personal certificate file. OAuth 1.0 only.' />" +
			"<input name='CertPassword'             desc='Personal certificate password. OAuth 1.0 only.' />" +
			"<input name='GrantType'                desc='Authorization grant type. OAuth 2.0 only.' values='CODE,PASSWORD,CLIENT,REFRESH' default='CODE' />" +
			"<input name='PostData'                 desc='The HTTP POST data.'/>" +
      
			"<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />"+
			"<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />"+
			"<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />"+
			"<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />"+
			"<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />"+
			"<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />"+
			"<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />"+
			"<input name='proxy_authtoken'   desc='The proxy authentication token.' />"+
			"<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>"+
			"<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />"+
			"<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />"+
			"<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />"+
			"<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />"+
			"<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>"+
			
      "<input name=logfile                   desc='Specifies a file where the request and response XML are logged.'/>"+

			"<output name='OAuthAccessToken'        desc='The access token.'/>" +
			"<output name='OAuthTokenSecret'        desc='The access token secret.'/>" +
			"<output name='OAuthRefreshToken'       desc='A token that may be used to obtain a new access token.'/>" +
			"<output name='ExpiresIn'               desc='The remaining lifetime on the access token.'/>" +
			"<output name='OAuthParam:*'            desc='Other parameters sent from the server.'/>" +
			"</rsb:info>";
		}
    
		#region Code Generated by RSBCodeGen v1

		/// <summary>
		/// Order matters: connection values are merged before MapOAuthAttributes so they also reach
		/// the lowercase keys, and the client is built only after both steps, from the finished
		/// item.
		/// </summary>
		public void Exec(RSBContext context) {
  
			// Every later step reads and writes authItem, which is seeded from the input item.
			var authItem = context.CreateItem();
			authItem.CopyFrom(context.GetInputItem());

			OAuthHelper.CopyConnectionAttributes(context, authItem);
      
      OAuthHelper.MapOAuthAttributes(authItem);

			// Only this attribute is checked here. The check uses the original name, which
			// MapOAuthAttributes leaves in place beside access_token_url.
			if (FormatterHelpers.Ve(authItem.GetAttr("OAuthAccessTokenUrl"))) {
				throw new RSBException("OAuthOps", "The attribute OAuthAccessTokenUrl is required by GetAccessToken.");
			}

			// Settings are created from the mapped item, then given the context and the result of
			// FormatterHelpers.KM for the oauthparam:* pattern.
			OAuthClient requestSettings = OAuthClient.mS(authItem);
			requestSettings.mw(context);
			requestSettings.H(FormatterHelpers.KM(authItem, "oauthparam:*"));
      
      // Upper-casing makes the APP test case-insensitive, so an input of "app" or "App" becomes
      // "APP" and takes the app branch. Any other value, such as "Web", takes the web branch.
      String authMode = FormatterHelpers.l(context.GetInput("AuthMode"), "Web").ToUpper();
			if (authMode.Equals("APP")) {
				// App mode throws when a current HTTP context is found. The final argument to Q is
				// 1 for app mode and 0 otherwise.
				if (IsWebAvailable()) {
					throw new RSBException("OAuth", "HTTP context should be null when App mode is set.");
				}
				OAuthFlow.Q(requestSettings, context, true, 1);
			} else {
				OAuthFlow.Q(requestSettings, context, true, 0);
			}

			// Token and secret are set as outputs only when Ve is false for them, so either output
			// can be absent.
			if (!FormatterHelpers.Ve(requestSettings.o())) {
				context.SetOutput("OAuthAccessToken", requestSettings.o());
			}
			if (!FormatterHelpers.Ve(requestSettings.x())) {
				context.SetOutput("OAuthTokenSecret", requestSettings.x());
			}

			// Walks every name in the collection returned by S(). expires_in and refresh_token map
			// to their own outputs, and every other name becomes OAuthParam:<name>; for example,
			// scope becomes OAuthParam:scope.
			var it = requestSettings.S().m();
			while (it.KU()) {
				 var name = (String) it.KK();
				 if (StringHelper.vG(name, "expires_in")) {
					context.SetOutput("ExpiresIn", (string) requestSettings.S().T(name));
				 } else if (StringHelper.vG(name, "refresh_token")) {
					context.SetOutput("OAuthRefreshToken", (string) requestSettings.S().T(name));
				 } else {
					context.SetOutput("OAuthParam:" + name, (string) requestSettings.S().T(name));
				 }
			}

			// One item is pushed per Exec call, after all outputs have been set.
			context.PushItem();
		}

		/// <summary>
		/// Returns true only when System.Web's HttpContext.Current is non-null. Any exception
		/// yields false, including the null dereference that follows when the assembly or type
		/// cannot be found.
		/// </summary>
		private bool IsWebAvailable() {
			try {
				var asm = System.Reflection.Assembly.LoadWithPartialName("System.Web");
				var pcToekn = asm.GetName().GetPublicKeyToken();
				var sb = new StringBuilder(); 
				// Formats the public key token as lowercase hex, two digits per byte; for example,
				// bytes 0x0A and 0xFF give "0aff".
				for (var i =0; i < pcToekn.Length; i++) {
					sb.Append(pcToekn[i].ToString("x2"));
				}

				// The assembly-qualified name pins the version to the running runtime's major and
				// minor numbers; for example, runtime 4.0 gives Version=4.0.0.0.
				String type = "System.Web.HttpContext, System.Web, Version=" + Environment.Version.Major + "." + Environment.Version.Minor + ".0.0, Culture=neutral, PublicKeyToken=" + sb.ToString();
				var webtype =  Type.GetType(type);
				var property = webtype.GetProperty("Current"); 
				// Current is static, so GetValue is called with a null target.
				var value = property.GetValue(null, null); 
				return value != null;

			} catch (Exception) { 
				// HttpContext not found is OK.
			}
			return false;
		}
		#endregion
	}
}
