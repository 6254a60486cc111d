/*
 * Lists the values of one native NetSuite list type from schema metadata, without building a SOAP
 * request in this class. O gets an Lt of NwB entries keyed by string from NvL.E for the configured
 * version and sandbox flag. It walks the keys and stops at the first entry whose l matches the
 * type input, ignoring case. That entry is cast to NwU, and each item of its Y list is written to
 * nnv as a value field, with nnv.mc() after each one. If no entry matches, the method ends without
 * writing anything.
 */
using dno750D;
using System;

namespace dno160F
{
	/// <summary>
	/// Shares its base types with the request procedures, but O here does not use q at all.
	/// </summary>
	internal class Nvc : Npp, IProcedure
	{
		/// <summary>
		/// The info declares one output, value, which is the field O writes for each item. Of the
		/// inputs listed, O reads only version, usesandbox and type by name.
		/// </summary>
		public string i()
		{
			string ASJ = "<rsb:info desc='Describes the native lists in NetSuite. This will only return default table names and columns defined in the xsd schema files.'><ns prefix='netsuite' name='http://www.vendor.example/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR-APPLICATION-ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='type'             desc='Specifies the type to return results for.' required='true' /><input name='netsuitemetadatafolder'    desc='A directory where the schema files (xsd) files are located. If no files are found in the directory, they will be downloaded and saved here.' /><input name='exceptiononfilewrite'  desc='A boolean indicating if exceptions when trying to write the files should be thrown.' default='true' /><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='value'           desc='The value in the enumeration for the simple type.' />" + Npp.beo + "</rsb:info>";
			return ASJ;
		}

		/// <summary>
		/// The inputs reach k(nnv) first, and the list definitions come back from NvL.E as an Lt
		/// keyed by string.
		/// </summary>
		public void O(NNv nnv)
		{
			((NB)this).I = nnv;
			k(nnv);
			Lt<string, NwB> lt = NvL.E(nnv.xn("version"), hy.r(((NB)this).I.xn("usesandbox"), false));
			NDt nDt = lt.u();
			// Both the type input and each entry's l are lowercased, so the match ignores case: a
			// type of COUNTRY matches an l of Country. ToLower uses the current culture.
			string strB = nnv.xn("type").ToLower();
			// Keys are visited in the order the NDt enumerator gives them, and the loop stops at
			// the first match. If two entries share the same lowercased l, only the one visited
			// first is used.
			while (nDt.mZ())
			{
				string text = (string)nDt.ma();
				// Each key taken from the enumerator is looked up in lt to get the NwB whose l is
				// compared.
				NwB nwB = lt.E(text);
				if (nwB.l.ToLower().Equals(strB))
				{
					// The cast assumes the matched entry is an NwU. Any other NwB type makes it
					// throw InvalidCastException before any value field is written.
					NwU nwU = (NwU)nwB;
					// Y.k() is evaluated on every pass, and items are written in index order
					// starting from 0.
					for (int i = 0; i < nwU.Y.k(); i++)
					{
						// Each item gets its own value field followed by nnv.mc(), so a Y holding
						// three items produces three value-and-mc pairs.
						nnv.eL("value", nwU.Y.g(i));
						nnv.mc();
					}
					// Returning here skips the remaining keys. If the loop runs out without a
					// match, the method falls through and writes nothing, and no exception is
					// thrown.
					return;
				}
			}
		}
	}
}
