/*
 * Logs in to NetSuite with user, password and account and returns the session cookies as one
 * string. O builds a fresh Nwq, pairs the platformMsgs and platformCore prefixes with their
 * versioned URNs, and fills a login body whose passport carries the credentials and an optional
 * role element. The call runs inside a try block. An error text containing
 * WS_CONCUR_SESSION_DISALLWD is reported as an errorCode field instead of being thrown, but only
 * when LogoutUnknownSessions is set; any other failure is rethrown as he. Afterwards each cookie
 * from q.A() is trimmed and the cookies are joined into a single cookies field.
 */
using dno750D;
using System;

namespace dno160F
{
	/// <summary>
	/// Uses the inherited q and E like the other procedures, but assigns q itself instead of going
	/// through k().
	/// </summary>
	internal class Nvp : Npp, IProcedure
	{
		/// <summary>
		/// The info closes with one declared output, cookies, which O fills from the cookie list.
		/// LogoutUnknownSessions is the only input added to the shared set, and it defaults to
		/// false, which is the same value flag starts with in O.
		/// </summary>
		public string i()
		{
			string ASJ = "<rsb:info desc='Login to NetSuite.'><ns prefix='netsuite' name='http://www.vendor.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR-APPLICATION-ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='LogoutUnknownSessions'  desc='A boolean indicating if you would like to log off unknown sessions.' default='false'/><output name='cookies' desc='The cookies associated witht the NetSuite session.' />" + Npp.beo + "</rsb:info>";
			return ASJ;
		}

		public void O(NNv nnv)
		{
			((NB)this).I = nnv;
			// user and password are checked by name here because both are placed into the passport
			// below.
			E("user");
			E("password");
			E("webservicesurl");
			// A new Nwq is built from nnv instead of through the base k(), and q.h() is called
			// with no arguments before the operation name is set.
			q = new Nwq(nnv);
			q.h();
			q.h("login");
			q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", nnv.xn("version")));
			// The login body uses exactly the prefixes platformMsgs and platformCore, so renaming
			// either one here needs the same change in the template.
			q.cd("platformMsgs", string.Format("urn:messages_{0}.platform.webservices.netsuite.com", nnv.xn("version")));
			q.cd("platformCore", string.Format("urn:core_{0}.platform.webservices.netsuite.com", nnv.xn("version")));
			// The exception is thrown when hy.ua returns true for the account id. That happens
			// after the namespaces are set but before g() is handed to q and before any body is
			// formatted.
			bool arg_122_0 = !hy.ua(nnv.xn("accountid"));
			if (!arg_122_0)
			{
				throw Nvo.v("Login", "An account must be specified in order to login to NetSuite.", new object[0]);
			}
			// q.j receives g() here, while the saved-search and server-time procedures pass Q() to
			// q.k instead.
			q.j(g());
			// {0} to {2} take user, password and account after hy.Op. {3} is either empty or a
			// role line ending in \r\n, placed just before the closing passport tag.
			string value = "    <login>\r\n      <platformMsgs:passport>\r\n        <platformCore:email>{0}</platformCore:email>\r\n        <platformCore:password>{1}</platformCore:password>\r\n        <platformCore:account>{2}</platformCore:account>\r\n        {3}      </platformMsgs:passport>\r\n    </login>\r\n";
			// With R as hy.Op's result for roleid, the line reads <platformCore:role
			// internalId="R"  /> followed by \r\n. The element is left out entirely when hy.ua
			// returns true for roleid.
			string text = hy.ua(nnv.xn("roleid")) ? "" : ("<platformCore:role internalId=\"" + hy.Op(nnv.xn("roleid")) + "\"  />\r\n");
			// The object-array form of string.Format fills all four placeholders at once, and the
			// role text is not passed through hy.Op a second time.
			q.D(string.Format(value, new object[]
			{
				hy.Op(nnv.xn("user")),
				hy.Op(nnv.xn("password")),
				hy.Op(nnv.xn("accountid")),
				text
			}));
			q.k(A());
			// flag stays false when hy.ua returns true for LogoutUnknownSessions. Otherwise flag
			// is the result of hy.r on the value, with false given as the second argument.
			bool flag = false;
			arg_122_0 = hy.ua(nnv.xn("LogoutUnknownSessions"));
			if (!arg_122_0)
			{
				flag = hy.r(nnv.xn("LogoutUnknownSessions"), false);
			}
			try
			{
				// q.g(true) and q.N() share one try block, so a failure in either one reaches the
				// catch. The text q.N() returns is not kept, because only cookies are output.
				q.g(true);
				q.N();
			}
			catch (Exception ex)
			{
				// Only the text from hy.Fu is carried forward; the original exception object is
				// not passed to he.
				string text2 = hy.Fu(ex);
				// arg_122_0 is false only when flag is true and the text contains
				// WS_CONCUR_SESSION_DISALLWD. That one case is recorded as errorCode, and every
				// other failure is thrown.
				arg_122_0 = (!flag || !text2.Contains("WS_CONCUR_SESSION_DISALLWD"));
				if (!arg_122_0)
				{
					// Execution then falls through to the cookie step, so the output holds
					// errorCode and cookies together before the single nnv.mc() call.
					nnv.eL("errorCode", "WS_CONCUR_SESSION_DISALLWD");
				}
				else
				{
					throw new he(text2);
				}
			}
			// The cookie list is read from q after the call, whether the call succeeded or ended
			// in the tolerated session error.
			NDL<string> nDL = q.A();
			string text3 = "";
			// Each cookie is cut back to the text before its first semicolon, and its attributes
			// are dropped. For example, "JSESSIONID=ab; Path=/" becomes "JSESSIONID=ab; ". The
			// result keeps a trailing "; ", and with no cookies it is an empty string.
			for (int i = 0; i < nDL.k(); i++)
			{
				string text4 = nDL.g(i);
				// arg_122_0 is reused here to test for a semicolon. A cookie without one, such as
				// a=1, is appended whole as "a=1; ".
				arg_122_0 = (text4.IndexOf(';') > -1);
				if (!arg_122_0)
				{
					text3 = text3 + text4 + "; ";
				}
				else
				{
					text3 = text3 + NgU.k(text4, 0, text4.IndexOf(';')) + "; ";
				}
			}
			// The joined string becomes the single cookies value declared in i. It is set once
			// after the loop and followed by the one nnv.mc() call in O.
			nnv.eL("cookies", text3);
			nnv.mc();
		}
	}
}
