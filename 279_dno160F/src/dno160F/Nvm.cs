/*
 * Fetches the roles available to a user from the REST roles endpoint and writes one output row per
 * role entry. O sends the user and password in an NLAuth authorization value and loads the reply
 * into a p JSON object. Each array element's account, role and data center fields are then copied
 * out through GetJsonValue. When the request fails, O tries to load the error body as JSON and
 * read its error message. It then throws either a plain he exception or one that also carries that
 * message. GetJsonValue swallows its own failures, so a missing field becomes an empty or partial
 * value rather than an exception.
 */
using System;
using System.Web;

using EvdeFen.NetSuite;

namespace dno160F
{
// XCEPT_OFF
	internal class Nvm : Npp, t
	{
		/// <summary>
		/// Returns a fixed XML text that lists the inputs and the seven outputs. Unlike the other
		/// operations, Npp.beo is not appended here.
		/// </summary>
		public string i()
		{
			string v = "<mirorel:info desc='Gets the user roles and associated accounts and web service urls for a given user and password.'><ns prefix='netsuite' name='http://www.melmetro.com/ns?NetsuiteOps/v1/'/><input name='webservicesurl' desc='The url for the web services the user is connecting to. For example: https://webservices.na1.netsuite.com' /><input name='resturl'   desc='The url for the rest domain the user is connecting to. For example: https://rest.na1.netsuite.com' /><input name='systemurl' desc='The url for the system domain the user is connecting to. For example: https://system.na1.netsuite.com' /><input name='roleid'    desc='The id of the role for the user.' /><input name='accountid' desc='The account associated with the user.' /><input name='user'      desc='Your netsuite user name.' /><input name='password'  desc='Your netsuite password.' /><input name='consumerkey'      desc='You consumer key for the integration.' /><input name='consumersecret'   desc='Your consumer secret for the integration.' /><input name='tokenid'          desc='Your token id for the user.' /><input name='tokensecret'      desc='Your token secret for the user.' /><input name='cookies'   desc='Optional cookies to pass to NetSuite in case a session is already established.' /><input name='applicationid'   desc='As of version 2015.2, requests to NetSuite require an application ID or token-based authentication details.'  default='YOUR_APPLICATION_ID' /><input name='version'   desc='The version of the NetSuite API in usage.' default='2013_1' required='true'/><input name='usesandbox'  desc='A boolean indicating if you would like to use the sandbox.' default='false'/><input name='warningAsError'  desc='A boolean indicating if warnings should be returned as errors.' default='false'/><input name='disableMandatoryCustomFieldValidation'  desc='A boolean indicating if mandatory custom field validation should be disabled.' default='false'/><input name='ignoreReadOnlyFields'  desc='A boolean indicating if you would like to use the sandbox.' default='true'/><input name='useaggregatepostfix'  desc='A boolean indicating if you would like to append the aggregate postfix to aggregate column names.' default='true'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><output name='account_internalid'   desc='The internal id of the account.'/><output name='account_name'         desc='The NetSuite name of the account.'/><output name='role_internalid'      desc='The internal id of the role.'/><output name='role_name'            desc='The NetSuite name for the role.'/><output name='restdomain'           desc='The rest domain on NetSuite.'/><output name='systemdomain'         desc='The system domain on NetSuite.'/><output name='webservicesdomain'    desc='The web services domain on NetSuite.'/></mirorel:info>";
			return v;
		}

		public void O(NNv input)
		{
			I = input;

			# region Check Inputs
			// user, password and resturl are checked before any HTTP work starts.
			E("user");
			E("password");
			E("resturl");
			# endregion 

			# region Send Request
			NX http = D();
			p json = new p();
			string user = input.xn("user");
			string password = input.xn("password");

			// For user u1 and password pw the value is NLAuth nlauth_email=u1,
			// nlauth_signature=pw. Both values are inserted as given.
			http.j("NLAuth nlauth_email=" + user + ", nlauth_signature=" + password);

			try
			{
				string response = "";
				// The request goes to the resturl input followed by /rest/roles. The reply text is
				// loaded straight into json.
				response = http.s(input.xn("resturl") + "/rest/roles");
				json.ki(response);
			}
			catch (System.Exception ex)
			{
				string message = "";
				
				try
				{
					// Runs only when hy.ua is false for http.f(). That text is loaded into the
					// same json object and its /json/error/message value is read. Any exception
					// here is caught and ignored, which leaves message empty.
					if (!hy.ua(http.f()))
					{
						json.ki(http.f());
						message = GetJsonValue(json, "/json/error/message");
					}
				}
				catch (Exception)
				{
				}

				// With no message, he is thrown from hy.Fu(ex). Otherwise Nvo.v gets both the
				// hy.Fu(ex) text and the message.
				if (hy.ua(message))
				{
					throw new he(hy.Fu(ex));
				}
				else
				{
					throw Nvo.v("{0}\r\n Inner Exception: {1}", hy.Fu(ex), message);
				}
			}
			finally
			{
				// Runs whether the request succeeded or threw. http.r() is called only when
				// http.u() is false.
				if (!http.u())
				{
					http.r();
				}
			}
			# endregion 

			# region Parse and Return
			// Parsing is reached only after a successful request, because every catch path above
			// throws.
			json.w("/json");
			// json.C() is read at the /json position selected just above, and gives the loop
			// count.
			int count = json.C();

			for (int i = 0; i < count; i++)
			{
				// The JSON index is 1-based, so i = 0 reads /json/[1]/account/internalId and i = 2
				// reads /json/[3]/....
				input.eL("account_internalId", GetJsonValue(json, "/json/[" + (i+1) + "]/account/internalId"));
				input.eL("account_name", GetJsonValue(json, "/json/[" + (i + 1) + "]/account/name"));
				input.eL("role_internalId", GetJsonValue(json, "/json/[" + (i + 1) + "]/role/internalId"));
				input.eL("role_name", GetJsonValue(json, "/json/[" + (i + 1) + "]/role/name"));
				input.eL("restDomain", GetJsonValue(json, "/json/[" + (i + 1) + "]/dataCenterURLs/restDomain"));
				input.eL("systemDomain", GetJsonValue(json, "/json/[" + (i + 1) + "]/dataCenterURLs/systemDomain"));
				input.eL("webservicesDomain", GetJsonValue(json, "/json/[" + (i + 1) + "]/dataCenterURLs/webservicesDomain"));
				// Called once after each element's seven values are set, so each role entry forms
				// its own group of outputs.
				input.mc();
			}
			# endregion
		}

		/// <summary>
		/// Moves json to path and reads the value with json.u(). It strips one pair of surrounding
		/// double quotes and passes the result through hy.OI. An empty value skips the quote check,
		/// because IndexOf returns -1 and the &amp;&amp; stops before value[value.Length - 1] is
		/// read. For a quoted value of 5 characters, NgU.k gets 1 and 4. Any exception is caught,
		/// so the method returns whatever value held at that moment. That is an empty string if the
		/// path lookup itself failed.
		/// </summary>
		string GetJsonValue(p json, string path)
		{
			string value = "";

			try
			{
				json.w(path);
				value = json.u();

				if (value.IndexOf('"') == 0 && value[value.Length - 1] == '"')
				{
					value = NgU.k(value, 1, value.Length - 1);
				}

				value = hy.OI(value);
			}
			catch (System.Exception)
			{
			}

			return value;
		}
	}
// XCEPT_ON
}
