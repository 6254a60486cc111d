/*
 * Runs a getDataCenterUrls request for the given account and passes the response to an NvJ parser,
 * which reads the datacenterurls element. i returns a fixed XML text that describes the operation,
 * its inputs and the restdomain, webservicesdomain and systemdomain outputs. O prepares q with
 * C(false) instead of the k/Q/header sequence used by the other operations. It sets the action and
 * namespace, checks that accountid is given, and sets a body that carries only the account. It
 * then sets a fixed endpoint built from the sandbox flag and version, and calls q.N(). No header
 * is added to q here.
 */
using System.Web;

using EvdeFen.NetSuite;

namespace dno160F
{
// XCEPT_OFF
	internal class NvU : Npp, t
	{
		/// <summary>
		/// Returns the same XML text on every call, with Npp.beo appended before the closing info
		/// element.
		/// </summary>
		public string i()
		{
			string v = "<mirorel:info desc='Returns the data center urls associated specified user, password, and account.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='restdomain' desc='URL used by external client applications to access NetSuite through a RESTlet.'/><output name='webservicesdomain' desc='URL used by external client applications to access NetSuite through Web services.'/><output name='systemdomain' desc='URL to the NetSuite system domain associated with the given account.'/>" + Npp.beo + "</mirorel:info>";
			return v;
		}

		public void O(NNv input)
		{
			I = input;

			# region Send Request
			// Set-up here is C(false) followed by only the action and namespace. No q.X() or
			// g(input) header is built for this call.
			C(false);

			q.h("getDataCenterUrls");
			// With version 2013_1 the namespace is
			// urn:messages_2013_1.platform.webservices.netsuite.com. The same version value also
			// fills the body's xmlns and ends the endpoint path.
			q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", input.xn("version")));

			// accountid is the only input checked. The check runs after the action and namespace
			// are set but before any body or endpoint, so a missing account throws before q.N() is
			// ever called.
			if (hy.ua(input.xn("accountid")))
			{
				throw Nvo.v("GetDataCenterUrls", "An account must be specified in order to login to NetSuite.");
			}

			// A verbatim string, so each doubled quote becomes a single quote character. {0} takes
			// the version and {1} takes the account.
			string body = @"    <getDataCenterUrls xmlns=""urn:messages_{0}.platform.webservices.netsuite.com"">
      <account>{1}</account>
    </getDataCenterUrls>
";
			// Only the account value goes through hy.Op; the version is inserted as given.
			q.D(string.Format(body, input.xn("version"), hy.Op(input.xn("accountid"))));
			// The host comes from Npp.r with the text webservices and the hy.r result for
			// usesandbox. The path ends in NetSuitePort_ plus the version, for example
			// /services/NetSuitePort_2013_1. The webservicesurl input is not used here.
			q.k("https://" + Npp.r("webservices", hy.r(input.xn("usesandbox"))) + "/services/NetSuitePort_" + I.xn("version"));
			string response = q.N();
			# endregion

			# region Parse and Return
			NvJ parser = new NvJ(input);
			NDL<string> paths = new NDL<string>();
			// One path is registered, pointing at the datacenterurls element under
			// getdatacenterurlsresult.
			paths.Add("/envelope/body/getdatacenterurlsresponse/getdatacenterurlsresult/datacenterurls");

			// The parser gets the raw response string from q.N() and the single path. No parser
			// options are set first.
			parser.s(response, paths);
			# endregion
		}
	}
// XCEPT_ON
}
