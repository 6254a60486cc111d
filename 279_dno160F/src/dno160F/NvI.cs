/*
 * Runs a getList request built from the indexed type, basereftype, internalid and scriptid inputs
 * and passes the response to an NvJ parser. i returns a fixed XML text that describes the
 * operation and its inputs. O first checks how many of each indexed input there are, then builds
 * one baseRef element for each type entry. It then configures q in a fixed order and parses
 * whatever string q.N() returns. Parser options come from the optional listnames,
 * pushexactnetsuiteaggregates and pushonlist inputs, and they are set before parsing.
 */
using System;
using System.Web;

using EvdeFen.NetSuite;

namespace dno160F
{
// XCEPT_OFF
	internal class NvI : Npp, t
	{
		/// <summary>
		/// Returns the same XML text on every call, with Npp.beo inserted just before the closing
		/// info element; no instance state is read.
		/// </summary>
		public string i()
		{
			string v = "<mirorel:info desc='Executes a GetList operation on NetSuite. Used to get information about various types of records such as custom fields.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='basereftype#' desc='The type of base reference being used which the Type is a part of. This value must be extended from BaseRef. For instance, RecordRef or CustomizationRef.'/><input name='type#' desc='The type of data to get a list of information about.'/><input name='internalid#' desc='The internalid for the given element we are listing information about.'/><input name='scriptid#' desc='The scriptid for the element we are listing information about.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='*' desc='Outputs may vary depending on the specified internalid and basereftype.'/>" + Npp.beo + "</mirorel:info>";
			return v;
		}

		/// <summary>
		/// Works in three stages: it checks the input counts, sends one request holding every
		/// baseRef, and hands the single response to the parser. Any exception from a check is
		/// thrown before q is touched.
		/// </summary>
		public void O(NNv input)
		{
			I = input;

			# region Check Inputs
			E("webservicesurl");
			Y("type", 0);
			Y("basereftype", 0);
			Y("internalid", 0);

			// The basereftype, type and internalid counts from xR must all be equal. For example,
			// 2 types, 2 basereftypes and 1 internalid throws here, before any request is built.
			// scriptid is not part of this check.
			if (input.xR("basereftype") != input.xR("type") || input.xR("basereftype") != input.xR("internalid"))
			{
				throw Nvo.v("GetList", "The number of inputs for type, baseref, and internalId must all match in order to perform a GetList call.");
			}
			# endregion 

			# region Send Request
			NgF refs = new NgF();

			// The same index i picks the matching entry from each indexed input. The baseRefs are
			// therefore emitted in type order, starting at index 0.
			for (int i = 0; i < input.xR("type"); i++ )
			{
				// An attribute is written only when that input has more than i entries; otherwise
				// it is an empty string. With 2 types and 1 scriptid, entry 0 gets a scriptId
				// attribute and entry 1 does not. Each value goes through hy.Op before it is
				// quoted.
				string internalIdAttr = (input.xR("internalid") > i) ? "internalId=\"" + hy.Op(input.ep("internalid", i)) + "\"" : "";
				string scriptIdAttr = (input.xR("scriptid") > i) ? "scriptId=\"" + hy.Op(input.ep("scriptid", i)) + "\"" : "";

				// Example: basereftype CustomizationRef, internalid 12, no scriptid and type
				// customRecordType gives xsi:type="platformCore:CustomizationRef" internalId="12",
				// then an extra space left by the empty scriptId, then type="customRecordType".
				// Each element ends with a line break.
				refs.VH(string.Format(@"      <platformMsgs:baseRef xsi:type=""platformCore:{0}"" {1} {2} type=""{3}""/>
", hy.Op(input.ep("basereftype", i)), internalIdAttr, scriptIdAttr, hy.Op(input.ep("type", i))));
			}

			// The order is k(), q.k(Q()), action, namespace, header, body, q.k(A()), and only then
			// q.N(). The body and the second q.k call come after the header is set.
			k();
			q.k(Q());
			q.h("getList");
			// With version 2013_1 this gives
			// urn:messages_2013_1.platform.webservices.netsuite.com.
			q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", input.xn("version")));

			// The header is the text from q.X() followed by the text g(input) returns, set on q in
			// one call.
			string header = q.X();
			header += g(input);
			q.j(header);

			// All baseRef lines collected in refs sit inside a single getList element, so every
			// entry travels in one request.
			string body = @"    <platformMsgs:getList>
" + refs.ToString() + @"    </platformMsgs:getList>";
			q.D(body);
			q.k(A());

			string response = q.N();
			# endregion

			# region Parse and Return
			NvJ parser = new NvJ(input);
			NDL<string> paths = new NDL<string>();
			NDL<string> listNames = new NDL<string>();
			// Only one record path is registered, so the parser reads records under
			// readresponselist/readresponse.
			paths.Add("/envelope/body/getlistresponse/readresponselist/readresponse/record");


			// Runs only when hy.ua is false for listnames. Each piece that NgU.o returns for the
			// comma separator is added to listNames in order.
			if (!hy.ua(input.xn("listnames"))) { string listNamesValue = input.xn("listnames"); string[] names = NgU.o(listNamesValue, ","); for (int i = 0; i < names.Length; i++) { listNames.Add(names[i]); } }

			// Each parser option is set only when hy.ua is false for its input, so options that
			// are absent keep the parser's own settings.
			if (!hy.ua(input.xn("pushexactnetsuiteaggregates"))) parser.Y(hy.r(input.xn("pushexactnetsuiteaggregates")));
			if (!hy.ua(input.xn("pushonlist"))) parser.o(input.xn("pushonlist"));
			// listNames is passed even when it is still empty because listnames was not given.
			parser.r(listNames);

			// Parsing comes last so that every option above is already applied to the response.
			parser.s(response, paths);
		# endregion
}
}
// XCEPT_ON
}
