/*
 * Lists the batches of a Salesforce Bulk API job and writes one record per batch. h keeps the
 * request document in C, calls B(doc), builds the job's batch URL from U and jobid, and packs the
 * URL, session and two XPath strings into a new Diu. doc.yv is then given a new DwP, that Diu and
 * this object, and DwP.h reads exactly the keys set here. nj adds each batch's 'id' value to C as
 * 'Id' and closes the record with C.bg().
 */
using System;
using Rssp;
using adecj;
using agemini;

namespace rfo160R
{
	class DwK : DJJ, DS, Pe
	{
		#region " Service Info "

		/// <summary>
		/// Gets the info wsdl data for the service.
		/// </summary>
		/// <returns>The info wsdl data for the service.</returns>
		public string j()
		{
			// Describes the service; 'jobid' is the only required input, and DJJ.A is appended
			// before the closing tag.
			string infodata =
	@"<rsb:info desc='Gets the results of the batch.'><ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/><input name='serverurl' desc='Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password.' /><input name='loginurl'  desc='URL to the Salesforce server used for logging in. Needed if providing user and password to this call.' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' /><input name='sessionid' desc='Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login.' /><input name='user'      desc='Your Salesforce user name. This is required if no serverurl and sessionid have been provided.' source='sf_user' /><input name='password'  desc='Your Salesforce password. This is required if no serverurl and sessionid have been provided.' source='sf_password' /><input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com.' source='sf_accesstoken'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name='logfile'           desc='The file where exchanged/transferred data is logged.'/><input name=internalconfig#     desc='Sets an internal configuration setting.'/><input name='jobid' desc='The id of the job.' required='true' /><output name='id' desc='The id of the batch.' /><output name='done' desc='Boolean that indicates if all of the records have been returned. If false, the querylocator value can be passed to subsequent calls to &apos;salesforceQueryMore&apos;.' /><output name='querylocator' desc='Server-side query identifier for calls to &apos;salesforceQueryMore&apos;. Use this value for the first call to &apos;salesforceQueryMore&apos;.' /><output name='totalrecords' desc='The total number of records matching the query.' /><output name='*' desc='Further output varies dependent upon the query.' />"
				+ DJJ.A + "</rsb:info>";
			return infodata;
		}

		#endregion

		#region " ProcessQuery "
		/// <summary>
		/// Selects the data from the server
		/// </summary>
		public void h(DDX doc)
		{
			String jobid;
			if (iu.U())
			{
				iu.sa(doc, null);
			}
			// Set before anything else because nj writes only to C, so C must already hold the
			// request document.
			C = doc;

			B(doc);
			jobid = C.by("jobid");

			String url = U.Substring(0, U.IndexOf("/Soap/")) + "/async/"
					+ DHR.k(U, U.IndexOf("/c/") + 3, U.LastIndexOf("/"))
					+ "/job/" + jobid + "/batch/";
			Diu resd = doc.bn();
			// resd starts from doc.bn() and is given doc.bj() through iu.va before the keys below
			// are added.
			iu.va(doc.bj(), resd, false);
			resd.gd("url", url);
			resd.gd("session_id", H);
			// These keys match what DwP.h reads: 'url' and 'session_id' for the request,
			// 'repeatElementXPath' for a normal reply with one batchInfo per match, and
			// 'errorElementXPath' for when the request threw.
			resd.gd("repeatElementXPath", "/batchInfoList/batchInfo");
			resd.gd("errorElementXPath", "/error");
			doc.yv(new DwP(), resd, this);
		}
		/// <summary>
		/// Copies only the 'id' field of one batch item to the saved document as 'Id' and ends that
		/// record; other batchInfo fields are not copied.
		/// </summary>
		public void nj(Diu doc)
		{
			C.nA("Id", doc.bA("id"));
			C.bg();
		}
		#endregion
	}
}
