/*
 * Sends a NetSuite getSavedSearch SOAP request for one search type and hands the raw response to
 * NvJ together with a single record path. i returns the rsb:info XML that declares the inputs and
 * outputs, and O does the work. O first stores the input set on the base class, then builds the
 * request through the inherited q in a fixed order: setup calls, operation name and messages
 * namespace, account check, body, closing part, and finally the call that yields the response
 * text. The version input goes into both the namespace URN and the body's xmlns, so the two always
 * name the same API version.
 */
using dno750D;
using System;
using System.IO;

namespace dno160F
{
	/// <summary>
	/// Takes its request members (q, k, Q, A, E) from its base types; only i and O are declared
	/// here.
	/// </summary>
	internal class NvF : Npp, IProcedure
	{
		/// <summary>
		/// Builds the description anew on each call by joining a fixed XML literal with Npp.beo,
		/// which lands just before the closing rsb:info tag so its content sits inside the info
		/// element.
		/// </summary>
		public string i()
		{
			string ASJ = "<rsb:info desc='Performs a GetAll request against NetSuite to get all records in a type of list that cannot be searched.'><ns prefix='netsuite' name='http://www.vendor.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR-APPLICATION-ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='searchtype' desc='The search type to return saved searches for.' values='Account,AccountingPeriod,AppDefinition,AppPackage,AssemblyItem,Bin,Budget,CalendarEvent,Campaign,Classification,Contact,Customer,CustomerMessage,CustomRecord,Department,Employee,EntityGroup,File,Folder,GiftCertificate,GroupMember,InventoryNumber,Item,Issue,Job,Location,LotNumberedAssemblyItem,ManufacturingCostTemplate,ManufacturingOperationTask,ManufacturingRouting,Message,Nexus,Note,Opportunity,OtherNameCategory,Partner,PhoneCall,PriceLevel,PricingGroup,ProjectTask,PromotionCode,RevRecSchedule,RevRecTemplate,SalesRole,SerializedAssemblyItem,Solution,SiteCategory,Subsidiary,SupportCase,Task,TimeBill,Topic,Transaction,Vendor'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='*' desc='Outputs will vary depending on the record being returned.'/>" + Npp.beo + "</rsb:info>";
			return ASJ;
		}

		public void O(NNv nnv)
		{
			((NB)this).I = nnv;
			// E receives the two input names this procedure relies on besides the shared ones, and
			// searchtype's value is read straight after to build the record element.
			E("webservicesurl");
			E("searchtype");
			string text = nnv.xn("searchtype");
			// Only the piece taken by NgU.k(text, 0, 1) goes through ToLower; the piece from index
			// 1 to text.Length is joined back unchanged, so the rest of the search type keeps the
			// case it was given in.
			text = NgU.k(text, 0, 1).ToLower() + NgU.k(text, 1, text.Length);
			// Unlike the login procedure, which builds its own Nwq, this one calls the base k()
			// and then passes Q() to q before the operation is named.
			k();
			q.k(Q());
			q.h("getSavedSearch");
			// With the default version 2013_1 this URN reads
			// urn:messages_2013_1.platform.webservices.netsuite.com, and the body below declares
			// the same URN as its xmlns.
			q.b(string.Format("urn:messages_{0}.platform.webservices.netsuite.com", nnv.xn("version")));
			// arg_DE_0 holds the negation of hy.ua, and the branch negates it again, so the
			// exception is thrown exactly when hy.ua returns true for the account id.
			bool arg_DE_0 = !hy.ua(nnv.xn("accountid"));
			if (!arg_DE_0)
			{
				// The throw ends O before the body is formatted, so q.N() is never reached for
				// such input.
				throw Nvo.v("GetSavedSearch", "An account must be specified in order to login to NetSuite.", new object[0]);
			}
			// {0} takes the version and {1} takes the adjusted search type after hy.Op has
			// processed it; each line ends in \r\n and is indented by four or six spaces.
			string value = "    <getSavedSearch xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n      <record searchType=\"{1}\"/>\r\n    </getSavedSearch>\r\n";
			q.D(string.Format(value, nnv.xn("version"), hy.Op(text)));
			// q.k(A()) follows the body and comes before q.N(), the same order used by the
			// server-time procedure.
			q.k(A());
			// text2 is the string q.N() returns, and it is passed to NvJ unchanged.
			string text2 = q.N();
			NvJ nvJ = new NvJ(nnv);
			// The list holds one lowercase path from envelope down to the recordref elements under
			// recordreflist. nvJ.s receives both the response text and this list, and O returns
			// nothing after that call.
			NDL<string> nDL = new NDL<string>();
			nDL.Add("/envelope/body/getsavedsearchresponse/getsavedsearchresult/recordreflist/recordref");
			nvJ.s(text2, nDL);
		}
	}
}
