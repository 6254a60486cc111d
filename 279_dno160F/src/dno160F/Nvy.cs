/*
 * Runs a getPostingTransactionSummary request and passes each postingtransactionsummary element of
 * the response to an NvJ parser. i returns a fixed XML text that describes the operation and its
 * inputs. O checks webservicesurl, fields and pageindex. It builds an optional filters block and
 * sets up q in the same k/Q/header/body/A order as the getList operation, then calls q.N(). The
 * parser gets a base path and b(false) before s is called with the response.
 */
using System.Web;

using EvdeFen.NetSuite;

namespace dno160F
{
// XCEPT_OFF
	internal class Nvy : Npp, t
	{
		/// <summary>
		/// Returns the same XML text on every call, with Npp.beo appended before the closing info
		/// element.
		/// </summary>
		public string i()
		{
			string v = "<mirorel:info desc='Executes a GetPostingTransactionSummary operation on NetSuite. Used to run reports.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='fields'    desc='The fields to retrieve.'/><input name='filters'   desc='The filters to use.'/><input name='pageindex' desc='The page index.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='*' desc='Outputs may vary depending on the specified internalid and basereftype.'/>" + Npp.beo + "</mirorel:info>";
			return v;
		}

		public void O(NNv input)
		{
			I = input;

			# region Check Inputs
			// These three inputs are checked before any request set-up. filters is optional and
			// handled below.
			E("webservicesurl");
			E("fields");
			E("pageindex");
			string filters = "";

			// When hy.ua is false for filters, the text is wrapped in a platformCore:filters
			// element on its own lines. Otherwise filters stays an empty string and no element is
			// emitted.
			if (!hy.ua(input.xn("filters")))
			{
				filters = "      <platformCore:filters>\r\n" + input.xn("filters") + "      </platformCore:filters>\r\n";
			}
			# endregion 

			# region Send Request
			// Same order as getList: k(), then q.k(Q()), then action and namespace, header, and
			// body, then q.k(A()), and only then q.N().
			k();
			q.k(Q());
			q.h("getPostingTransactionSummary");
			// With version 2013_1 this gives
			// urn:messages_2013_1.platform.webservices.netsuite.com.
			q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", input.xn("version")));

			// The header is the text from q.X() plus the text g(input) returns, set on q in one
			// call.
			string header = q.X();
			header += g(input);
			q.j(header);

			// The fields and filters inputs are inserted without hy.Op, so they must already be
			// markup that fits inside their elements. The page index value is read under the key
			// pageIndex.
			string body = @"    <platformMsgs:getPostingTransactionSummary>
      <platformCore:fields>
" + input.xn("fields") + @"      </platformCore:fields>
"+filters+@"      <platformMsgs:pageIndex>" + input.xn("pageIndex") + @"</platformMsgs:pageIndex>
    </platformMsgs:getPostingTransactionSummary>";
			// The body goes in before the second endpoint call, keeping the same order as the
			// getList request.
			q.D(body);
			q.k(A());

			string response = q.N();
			# endregion

			# region Parse and Return
			NvJ parser = new NvJ(input);
			NDL<string> paths = new NDL<string>();
			// Each postingtransactionsummary under postingtransactionsummarylist is treated as a
			// record.
			paths.Add("/envelope/body/getpostingtransactionsummaryresponse/getpostingtransactionsummaryresult/postingtransactionsummarylist/postingtransactionsummary");
			// This path and the b(false) call are both set on the parser before s runs, so they
			// apply to this response.
			parser.u("/envelope/body/getpostingtransactionsummaryresponse/getpostingtransactionsummaryresult/");
			parser.b(false);

			// The only parse step. It reads the raw string returned by q.N() above.
			parser.s(response, paths);
		# endregion
		}
	}
// XCEPT_ON
}
