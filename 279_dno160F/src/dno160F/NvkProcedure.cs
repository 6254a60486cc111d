/*
 * Three operations share one shape: i() returns a fixed XML descriptor of inputs and outputs, and
 * O(NNv) stores the inputs in I, builds header text from q.X() plus g(i), builds a request body,
 * passes both to q, and gives the string returned by q.N() to an NvJ instance. Nvk uses a
 * caller-written search query with page size preferences. NvZ uses a searchMoreWithId body holding
 * a search id and page index, with the same preferences. Nvt uses a getDeleted body built from a
 * filter. In every O, header, action name and namespace reach q before the body, and NvJ is
 * configured before it receives the result.
 */
using EvdeFen.NetSuite;
using Ws.Ay;
using Ws.Ayk.Mg;

namespace dno160F {
	/// <summary>
	/// Nvk pairs the descriptor method i with O. O reads the search inputs, assembles header and
	/// query body for q, and hands the raw result and two row XPaths to an NvJ set up from the same
	/// inputs.
	/// </summary>
	internal class Nvk : Npp, t {
		public string i() {
			// The descriptor is one verbatim XML string listing each accepted input with its
			// description and default. Npp.beo is appended before the closing rsb:info tag. Only
			// 'version' and 'query' carry required='true', and 'pagesize' defaults to 1000, the
			// same fallback O uses.
			string info = @"<rsb:info desc='Performs a search on NetSuite.'><ns prefix='netsuite' name='http://www.opsconnector.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='query' desc='The complete search query to submit to NetSuite. Do not include the soap Body tags.' required='true'/><input name='limit' desc='The maximum number of results to retrieve from NetSuite.'/><input name='pagesize' desc='The pagesize for each result set.' default='1000'/><input name='bodyfieldsonly' desc='A boolean determining if only body fields should be returned. Set this to false to return elements on line items.' default='true'/><input name='listnames' desc='A comma separated list of listnames to append to the output.'/><input name='tablename' desc='The name of the table being queried. This will be reflected in part of the aggregate output.'/><input name='isjoin'    desc='A boolean indicating if this is a join query. This will have an effect on the xpath and the names of the values that come back.' default='false'/><input name='pushonlist' desc='A list to push results on.'/><input name='pushrawxml' desc='A hack for pushing the exact raw xml. Used for handling anything not normally handled by the tables.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the query.'/>" + Npp.beo + "</rsb:info>";
			return info;
		}

		/// <summary>
		/// O runs in a fixed sequence. It stores the inputs, calls E and k, builds the header from
		/// q.X(), preferences and g(i), and gives q the header, the action 'search', the namespace,
		/// the query and A(). It then takes q.N()'s string and passes it to a configured NvJ.
		/// </summary>
		public void O(NNv i) {
			this.I = i;

			// Only 'webservicesurl' is passed to E here; Nvt passes 'filter' as well.
			this.E("webservicesurl");

			this.k();

			// The header starts from whatever q.X() returns. The search preferences and g(i) are
			// appended to it, and the combined string goes back through q.j.
			string testSoapMessage = this.q.X();

			// limit stays 0 unless the limit input passes both the ua and uv checks. A 0 limit
			// also skips every page size adjustment below, since each needs limit above 10 or
			// above 0.
			int limit = 0;

			if (!i.xn("limit").ua() && i.xn("limit").uv()) {
				limit = i.xn("limit").uL();
			}
			// pageSize starts at 1000. When the pagesize input fails its checks, this value is
			// used whatever limit is.
			int pageSize = 1000;

			//check for page size
			if (!i.xn("pagesize").ua() && i.xn("pagesize").uv()) {

				pageSize = i.xn("pagesize").uL();

				// Accepted sizes are 10 to 1000 inclusive; anything outside throws from Nvo.v
				// under the name 'Search'. Inside that range limit can shrink the size: pagesize
				// 1000 with limit 250 gives 250, limit 10 or 5 gives 10, and limit 0 or 1000 or
				// more keeps the requested size.
				if (pageSize < 10 || pageSize > 1000) {
					throw Nvo.v("Search", "The page size for searches must be at least 10 and can be no greater than 1000.");
				} else if (limit < pageSize && limit > 10) {
					pageSize = limit;
				} else if (limit < pageSize && limit <= 10 && limit > 0) {
					// A small positive limit sets the size to 10 rather than to the limit, keeping
					// it at the lower bound checked above; pagesize 500 with limit 3 gives 10.
					pageSize = 10;
				}

			}

			// bodyFieldsOnly stays empty unless r(true) on the bodyfieldsonly input yields false.
			// In that case an explicit false element, ending in CRLF, is inserted into the
			// preferences.
			string bodyFieldsOnly = "";
			if (!(i.xn("bodyfieldsonly").r(true))) {
				bodyFieldsOnly = "      <platformMsgs:bodyFieldsOnly>false</platformMsgs:bodyFieldsOnly>\r\n";
			}

			// The {1} slot sits at the start of the closing-tag line. When bodyFieldsOnly is empty
			// the closing tag keeps its indentation. When the element is present its CRLF pushes
			// the closing tag onto the next line. With pagesize 250 the block holds pageSize 250
			// and disableSystemNotesForCustomFields true.
			string searchPreferences = string.Format(@"    <platformMsgs:searchPreferences>
      <platformMsgs:pageSize>{0}</platformMsgs:pageSize>
      <platformMsgs:disableSystemNotesForCustomFields>true</platformMsgs:disableSystemNotesForCustomFields>
{1}    </platformMsgs:searchPreferences>
"
, pageSize, bodyFieldsOnly);
			testSoapMessage += searchPreferences;

			// g(i) is appended after the preferences, so its text follows the searchPreferences
			// block in the header string.
			testSoapMessage += g(i);

			// The header, the action name 'search' and the messages namespace are all given to q
			// before the query body and A() are set and before q.N() is called.
			this.q.j(testSoapMessage);
			this.q.h("search");
			// The namespace embeds the version input verbatim: with the default 2013_1 it becomes
			// urn:messages_2013_1.platform.webservices.netsuite.com.
			this.q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", i.xn("version")));


			// The query input is passed unchanged, with no wrapping or escaping added here. Its
			// descriptor asks for the complete search element without the soap Body tags.
			this.q.D(i.xn("query"));

			this.q.k(this.A());


			string rs = this.q.N();//returns the raw result of the search

			NDL<string> dRPath = new NDL<string>();

			// pushRawXML is true only when the pushrawxml input passes the ua check and r(false)
			// yields true. It changes the row XPath below and is also handed to the pusher through
			// W.
			bool pushRawXML = !i.xn("pushrawxml").ua() && i.xn("pushrawxml").r(false);

			// Join queries and raw pushes read whole searchrow elements; otherwise the path
			// descends to searchrow/basic. Either way recordlist/record is added second, so dRPath
			// holds exactly two entries.
			if ((!i.xn("isjoin").ua() && i.xn("isjoin").r(false)) || pushRawXML) {
				dRPath.Add("/envelope/body/searchresponse/searchresult/searchrowlist/searchrow");
			} else {
				dRPath.Add("/envelope/body/searchresponse/searchresult/searchrowlist/searchrow/basic");
			}

			dRPath.Add("/envelope/body/searchresponse/searchresult/recordlist/record");

			NDL<string> statusRPath = new NDL<string>();
			// Status details get their own single-entry path list, given to the pusher through t
			// separately from the data paths.
			statusRPath.Add("/envelope/body/searchresponse/searchresult/status/statusdetail");


			NDL<string> otherNodes = new NDL<string>();
			// Each entry of the array that listnames.o(",") returns is added to otherNodes in
			// order. Without a listnames input otherNodes stays empty but is still passed to r.
			if (!i.xn("listnames").ua()) {
				string listnames = i.xn("listnames");
				string[] apps = listnames.o(",");
				for (int j = 0; j < apps.Length; j++) {
					otherNodes.Add(apps[j]);
				}
			}
			// The pusher is built from the same inputs and configured through W, Y, o, t, X, u, C
			// and r. Every one of these calls comes before the final four-argument C that receives
			// the raw result.
			NvJ aggregatePusher = new NvJ(i);

			aggregatePusher.W(pushRawXML);
			// Y is called only when the pushexactnetsuiteaggregates input passes the ua check;
			// otherwise Y is not called at all.
			if (!(i.xn("pushexactnetsuiteaggregates").ua())) {
				aggregatePusher.Y(i.xn("pushexactnetsuiteaggregates").r(false));
			}

			// o receives the pushonlist input only when it passes the ua check.
			if (!i.xn("pushonlist").ua()) {
				aggregatePusher.o(i.xn("pushonlist"));
			}

			aggregatePusher.t(statusRPath);

			aggregatePusher.X(limit);
			// The base path given to u is the common prefix of the data and status paths, ending
			// in a slash.
			aggregatePusher.u("/envelope/body/searchresponse/searchresult/");
			aggregatePusher.C(i.xn("tablename"));
			aggregatePusher.r(otherNodes);

			// The raw string, both data paths, null and true go to the four-argument C. The
			// earlier C call took only the tablename input, so by their argument lists the two are
			// different overloads.
			aggregatePusher.C(rs, dRPath, null, true);

		}
	}

	/// <summary>
	/// Nvt follows the same descriptor-plus-O pattern for deleted records. It builds a getDeleted
	/// body from a filter and an optional page index, and hands the result through s instead of the
	/// configuration used by the search classes.
	/// </summary>
	internal class Nvt : Npp, t {
		public string i() {
			// This descriptor adds the 'filter' and 'pageindex' inputs and names
			// baseref_internalid as a known output alongside a wildcard.
			string info = @"<rsb:info desc='A list of records that have been deleted from NetSuite.'><ns prefix='netsuite' name='http://www.opsconnector.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='filter' desc='The complete filter to use when seaching for deleted results. Do not include the getDeleted tags.'/><input name='pageindex' desc='The current page number to request. Required in 2015_1 and higher versions.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='baseref_internalid' desc='The id of the deleted record.'/><output name='*' desc='Other outputs may also be returned.'/>" + Npp.beo + "</rsb:info>";
			return info;
		}

		public void O(NNv i) {
			this.I = i;

			this.E("webservicesurl");
			// Both 'webservicesurl' and 'filter' are passed to E here, where the search classes
			// pass only the first.
			this.E("filter");

			this.k();
			// q.k is called with Q() right after k and again with A() once the body is set, so
			// A()'s value is the last one given to q.k before q.N().
			this.q.k(Q());

			this.q.h("getDeleted");

			this.q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", i.xn("version")));

			// Unlike the search classes, no searchPreferences block is added; the header is q.X()
			// followed directly by g(i).
			string soapHeader = this.q.X();
			soapHeader += g(i);

			this.q.j(soapHeader);

			// The account check runs after the header is set but before any body is built or q.N()
			// is called. A missing accountid therefore throws from Nvo.v under the name
			// 'SearchDeleted' before any result string exists.
			if (i.xn("accountid").ua()) {
				throw Nvo.v("SearchDeleted", "An account must be specified in order to login to NetSuite.");
			}

			NgF sb = new NgF();
			// The body is assembled in an NgF through VH: an opening getDeleted element whose
			// namespace uses the version input, the raw filter text, an optional pageIndex line,
			// then the closing tag. With version 2015_1 and pageindex 2 it opens with
			// urn:messages_2015_1 and contains <pageIndex>2</pageIndex>.
			sb.VH(string.Format("    <getDeleted xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n", i.xn("version")));
			sb.VH(i.xn("filter"));
			// The pageIndex line is written only when the pageindex input passes the ua check; its
			// value is inserted without conversion.
			if (!i.xn("pageindex").ua()) {
				sb.VH(string.Format("      <pageIndex>{0}</pageIndex>\r\n", i.xn("pageindex")));
			}
			sb.VH("    </getDeleted>\r\n");
			this.q.D(sb.ToString());
			this.q.k(this.A());

			string rs = this.q.N();

			NvJ push = new NvJ(i);
			NDL<string> dRPath = new NDL<string>();
			// Deleted records come from a single deletedrecord path, with status details under a
			// separate path, both below the getdeletedresult prefix given to u.
			dRPath.Add("/envelope/body/getdeletedresponse/getdeletedresult/deletedrecordlist/deletedrecord");
			NDL<string> statusRPath = new NDL<string>();
			statusRPath.Add("/envelope/body/getdeletedresponse/getdeletedresult/status/statusdetail");

			push.u("/envelope/body/getdeletedresponse/getdeletedresult/");
			// b(false) is set before t and s. s takes only the raw string and the data paths,
			// unlike the four-argument C used by the search classes.
			push.b(false);
			push.t(statusRPath);
			push.s(rs, dRPath);
		}
	}

	/// <summary>
	/// NvZ repeats the Nvk flow for paging preferences, result paths and the pusher. Its body is a
	/// searchMoreWithId element carrying a search id and page index, and its paths sit under
	/// searchmorewithidresponse.
	/// </summary>
	internal class NvZ : Npp, t {
		public string i() {
			// This descriptor marks searchid and pageindex as required. It keeps the
			// result-shaping inputs of the search descriptor but has no query input.
			string info = @"<rsb:info desc='Gets more results from NetSuite given a search id and the page index to start searching on.'><ns prefix='netsuite' name='http://www.opsconnector.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='limit' desc='The maximum number of results to retrieve from NetSuite.'/><input name='pagesize' desc='The pagesize for each result set.' default='1000'/><input name='limit' desc='The total number of results to return.'/><input name='searchid' desc='The id of the search to continue returning results from.' required='true' /><input name='pageindex' desc='The index of the page to return results from.' required='true'/><input name='listnames' desc='A comma separated list of listnames to append to the output.'/><input name='tablename' desc='The name of the table being queried. This will be reflected in part of the aggregate output.'/><input name='isjoin'    desc='A boolean indicating if this is a join query. This will have an effect on the xpath and the names of the values that come back.' default='false'/><input name='pushonlist' desc='A list to push results on.'/><input name='pushrawxml' desc='A hack for pushing the exact raw xml. Used for handling anything not normally handled by the tables.'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the query.'/>" + Npp.beo + "</rsb:info>";
			return info;
		}

		/// <summary>
		/// O mirrors Nvk's sequence, with one difference in order: q.k receives Q() right after the
		/// action and namespace are set, and A() after the body.
		/// </summary>
		public void O(NNv i) {
			this.I = i;

			this.E("webservicesurl");

			this.k();

			string testSoapMessage = this.q.X();

			int limit = 0;

			if (!i.xn("limit").ua() && i.xn("limit").uv()) {
				limit = i.xn("limit").uL();
			}
			int pageSize = 1000;

			//check for page size
			if (!i.xn("pagesize").ua() && i.xn("pagesize").uv()) {

				pageSize = i.xn("pagesize").uL();

				// Page size is still bounded to 10 through 1000 and throws under the name
				// 'SearchMoreWithId'. Only a limit above 10 and below the size replaces it:
				// pagesize 1000 with limit 300 gives 300. Limit 5 leaves 1000, since no branch
				// here raises small limits to 10.
				if (pageSize < 10 || pageSize > 1000) {
					throw Nvo.v("SearchMoreWithId", "The page size for searches must be at least 10 and can be no greater than 1000.");
				} else if (limit < pageSize && limit > 10 && limit > 0) {
					pageSize = limit;
				}

			}

			// The block is built by concatenation rather than string.Format and has no
			// bodyFieldsOnly slot, so it always holds just pageSize and the system-notes flag.
			string searchPreferences = @"    <platformMsgs:searchPreferences>
      <platformMsgs:pageSize>" + pageSize + @"</platformMsgs:pageSize>
      <platformMsgs:disableSystemNotesForCustomFields>true</platformMsgs:disableSystemNotesForCustomFields>
    </platformMsgs:searchPreferences>
";
			testSoapMessage += searchPreferences;

			testSoapMessage += g(i);

			this.q.j(testSoapMessage);

			// q.k first receives Q() here and later A() after the body is set, the same pairing
			// Nvt uses.
			this.q.k(Q());

			this.q.h("searchMoreWithId");

			this.q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", i.xn("version")));

			// The body reads i.xn with the keys searchId and pageIndex and inserts the values
			// verbatim. With searchId abc and pageIndex 3 the element holds
			// <searchId>abc</searchId> and <pageIndex>3</pageIndex>.
			string searchMore = string.Format(@"    <searchMoreWithId>
      <searchId>{0}</searchId>
      <pageIndex>{1}</pageIndex>
    </searchMoreWithId>
", i.xn("searchId"), i.xn("pageIndex"));

			this.q.D(searchMore);

			this.q.k(this.A());


			string rs = this.q.N();

			NDL<string> dRPath = new NDL<string>();

			bool pushRawXML = !i.xn("pushrawxml").ua() && i.xn("pushrawxml").r(false);

			// Path selection follows Nvk, except every path starts at
			// searchmorewithidresponse/searchresult, with no searchresponse element between body
			// and searchresult.
			if ((!i.xn("isjoin").ua() && i.xn("isjoin").r(false)) || pushRawXML) {
				dRPath.Add("/envelope/body/searchmorewithidresponse/searchresult/searchrowlist/searchrow");
			} else {
				dRPath.Add("/envelope/body/searchmorewithidresponse/searchresult/searchrowlist/searchrow/basic");
			}

			dRPath.Add("/envelope/body/searchmorewithidresponse/searchresult/recordlist/record");

			// The status path uses the same searchmorewithidresponse prefix so it lines up with
			// the data paths.
			NDL<string> statusRPath = new NDL<string>();
			statusRPath.Add("/envelope/body/searchmorewithidresponse/searchresult/status/statusdetail");


			NDL<string> otherNodes = new NDL<string>();
			if (!i.xn("listnames").ua()) {
				string listnames = i.xn("listnames");
				string[] apps = listnames.o(",");
				for (int j = 0; j < apps.Length; j++) {
					otherNodes.Add(apps[j]);
				}
			}
			NvJ aggregatePusher = new NvJ(i);

			aggregatePusher.W(pushRawXML);
			if (!(i.xn("pushexactnetsuiteaggregates").ua())) {
				aggregatePusher.Y(i.xn("pushexactnetsuiteaggregates").r(false));
			}

			if (!i.xn("pushonlist").ua()) {
				aggregatePusher.o(i.xn("pushonlist"));
			}

			aggregatePusher.t(statusRPath);

			aggregatePusher.X(limit);
			// The prefix given to u also starts at searchmorewithidresponse, matching the data and
			// status paths above.
			aggregatePusher.u("/envelope/body/searchmorewithidresponse/searchresult/");
			aggregatePusher.C(i.xn("tablename"));
			aggregatePusher.r(otherNodes);

			// The final hand-off matches Nvk: the raw result, the two data paths, null and true.
			aggregatePusher.C(rs, dRPath, null, true);

		}
	}
}
