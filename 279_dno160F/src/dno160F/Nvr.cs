/*
 * Asks NetSuite for its server time with a getServerTime SOAP request and passes the response to
 * NvJ. O follows the same order as the saved-search procedure: store the inputs on the base class,
 * name the endpoint input to E, run the base k(), pass Q() to q, set the operation name and
 * messages namespace, require an account, add the one-element body, then A(), then q.N(). The
 * response text and one result path go to nvJ.s, and O itself returns nothing.
 */
using dno750D;

namespace dno160F
{
	/// <summary>
	/// Adds no members beyond i and O; everything else it uses comes from its base types.
	/// </summary>
	internal class Nvr : Npp, IProcedure
	{
		/// <summary>
		/// The info declares one output, servertime, and no inputs beyond the shared connection
		/// set. O writes no field by that name itself; it only hands the response text and a path
		/// to nvJ.s.
		/// </summary>
		public string i()
		{
			string ASJ = "<rsb:info desc='Gets server time from NetSuite. Useful for testing the connection.'><ns prefix='netsuite' name='http://www.vendor.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR-APPLICATION-ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='servertime' desc='The time on the NetSuite server.'/>" + Npp.beo + "</rsb:info>";
			return ASJ;
		}

		public void O(NNv nnv)
		{
			((NB)this).I = nnv;
			// webservicesurl is the only name passed to E. Apart from it, the request reads only
			// version and accountid.
			E("webservicesurl");
			// The base k() runs before q is used, and Q() is the first part handed to q.
			k();
			q.k(Q());
			q.h("getServerTime");
			// For the default version 2013_1 this URN is
			// urn:messages_2013_1.platform.webservices.netsuite.com.
			q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", nnv.xn("version")));
			// The exception is thrown exactly when hy.ua returns true for the account id, because
			// the branch negates arg_71_0, which is itself the negation of hy.ua. It fires before
			// the body is added, so q.N() is never reached.
			bool arg_71_0 = !hy.ua(nnv.xn("accountid"));
			if (!arg_71_0)
			{
				throw Nvo.v("GetServerTime", "An account must be specified in order to login to NetSuite.", new object[0]);
			}
			// The body is a single self-closing element, so {0} is its only placeholder. For
			// version 2013_1 it reads <getServerTime
			// xmlns="urn:messages_2013_1.platform.webservices.netsuite.com"/>.
			string value = "    <getServerTime xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\"/>\r\n";
			q.D(string.Format(value, nnv.xn("version")));
			// q.k(A()) comes after the body and before q.N(), in the same order as the
			// saved-search procedure.
			q.k(A());
			// text is the string q.N() returns, passed unchanged to nvJ.s.
			string text = q.N();
			NvJ nvJ = new NvJ(nnv);
			NDL<string> nDL = new NDL<string>();
			// The single lowercase path ends at getservertimeresult, one level below the response
			// element, while the saved-search path goes down to the recordref elements.
			nDL.Add("/envelope/body/getservertimeresponse/getservertimeresult");
			nvJ.s(text, nDL);
		}
	}
}
