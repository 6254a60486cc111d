/*
 * Looks up an organization's pricing decimal precision in two requests. J first posts the fixed
 * Discovery body to Discovery.svc with nh. tb must then receive an "OrganizationIdResp" list and
 * store its elements in n and V before J checks V. J next posts a Retrieve of the organization
 * entity with id V to Organization.svc with AS. tb stores the "PricingDecimalPrecisionResp" value
 * in E, and J writes it and calls oA. The service comes from the virtual cn, which bDM and bDs
 * override.
 */
using System;

namespace alreza
{
	internal class bDK : bpM, by, bps
	{
		/// <summary>
		/// tb fills V and n from an OrganizationIdResp result, and V becomes the id in the Retrieve
		/// body. E holds the PricingDecimalPrecisionResp value that J outputs.
		/// </summary>
		protected internal string V = "";
		protected internal string n = "";
		protected internal string E = "";

		public bDK()
		{
		}

		/// <summary>
		/// Takes no placeholders. It always asks for organizations with the Default access type and
		/// the Current release.
		/// </summary>
		private static string DiscoveryTemplate = "\n  <soap:Body>\n      <dis:Execute xmlns:dis=\"http://schemas.microsoft.com/xrm/2011/Contracts/Discovery\">\n         <dis:request xsi:type=\"dis:RetrieveOrganizationsRequest\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\n            <dis:AccessType>Default</dis:AccessType>\n            <dis:Release>Current</dis:Release>\n         </dis:request>\n      </dis:Execute>\n   </soap:Body>\n</soap:Envelope>";

		/// <summary>
		/// {0} takes the entity name and {1} the id. AllColumns is fixed to true.
		/// </summary>
		private static string RetrieveOrganizationTemplate = "\n   <soap:Body>\n     <Retrieve xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n         <entityName>{0}</entityName>\n         <id>{1}</id>\n         <columnSet xmlns:con=\"http://schemas.microsoft.com/xrm/2011/Contracts\">\n            <con:AllColumns>true</con:AllColumns>\n         </columnSet>\n      </Retrieve>\n   </soap:Body>\n</soap:Envelope>";

		/// <summary>
		/// Builds the rsb:info description: the shared bDu fragments, an organizationname input,
		/// the timeout, proxy, certificate, Kerberos, firewall and logging inputs, and a wildcard
		/// output.
		/// </summary>
		public string h()
		{
			bIa info = new bIa();
			info.tx("<rsb:info  desc='Returns information about a specific entity and its columns in MSCRM.'>");
			info.tx(bDu.y);
			info.tx(bDu.G);
			info.tx("<input name='organizationname'/>");
			info.tx("<input name='timeout'           desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			info.tx("<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			info.tx("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			info.tx("<input name='kerberoskdc'       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/><input name='kerberosrealm'     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");
			info.tx("<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' /><input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' /><input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' /><input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' /><input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			info.tx("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			info.tx("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");
			info.tx("");
			info.tx("<output name=*   desc='Organziation may be returned with many values.' />");
			info.tx("</rsb:info>");
			return info.ToString();
		}

		public void J(bau input)
		{
			this.w(input);
			string serverUrl = input.ov(bDh.O);
			string organizationName = this.Au(serverUrl, input.ov(bDh.W));
			// The service is created before the try block, so a failure in cn is not wrapped as a
			// CoreException.
			bnV service = this.cn();

			try
			{
				service.nh(serverUrl + "/XRMServices/2011/Discovery.svc", this.a("organizationId"));

				// An empty V after discovery stops the run before the second request, with a
				// message asking for the organization name.
				if (Cr.KY(this.V))
				{
					throw bgM.T("Describe Organization", "Specify the organization name for Dynamics CRM Online or Dynamics CRM 2011 with claim-based authentication.", new object[0]);
				}

				// a("pricingDecimalPrecision") is evaluated only here, after discovery, because
				// its body reads V.
				service.AS(serverUrl + "/XRMServices/2011/Organization.svc", this.a("pricingDecimalPrecision"));
				// Only E is written, under "pricingdecimalprecision", and oA runs once after both
				// requests.
				input.Pi("pricingdecimalprecision", this.E);
				input.oA();
			}
			catch (rs error)
			{
				throw;
			}
			catch (Exception exception)
			{
				throw bgM.T("CoreException", bIq.q(exception), new object[0x0]);
			}
		}

		/// <summary>
		/// Dispatches on element 0. An empty list leaves responseType empty, so neither branch
		/// matches and nothing is stored. Any other response type is ignored in the same way.
		/// </summary>
		public void tb(object result)
		{
			string responseType = "";
			La<string> response = (La<string>)result;
			int count = response.a();

			if (count > 0)
			{
				responseType = response.Am(0);
			}

			if (Cr.Wv(responseType, "OrganizationIdResp"))
			{
				this.n = response.Am(1);
				this.V = response.Am(2);
			}
			else
			{
				if (Cr.Wv(responseType, "PricingDecimalPrecisionResp"))
				{
					this.E = response.Am(1);
				}
			}
		}

		/// <summary>
		/// Only "organizationId" and "pricingDecimalPrecision", compared with Cr.Wv, produce a
		/// body. Any other value throws "Unknown service type".
		/// </summary>
		protected internal virtual string a(string serviceType)
		{
			string body;

			if (Cr.Wv(serviceType, "organizationId"))
			{
				body = bDK.DiscoveryTemplate;
			}
			else
			{
				if (Cr.Wv(serviceType, "pricingDecimalPrecision"))
				{
					string template = bDK.RetrieveOrganizationTemplate;

					string[] args = new string[2];
					args[0] = "organization";
					args[1] = this.V;
					body = Cr.Wo(template, args);
				}
				else
				{
					throw bgM.T("Describe Organization", "Unknown service type", new object[0]);
				}
			}

			return body;
		}

		protected internal virtual string Au(string url, string organization)
		{
			string hostAndPath = "";

			if (url.ToLower().StartsWith("http://"))
			{
				hostAndPath = buq.k(url, 7);
			}
			else
			{
				if (url.ToLower().StartsWith("https://"))
				{
					hostAndPath = buq.k(url, 8);
				}
			}

			string pathOrganization = "";
			string[] parts = buq.M(hostAndPath, "/");

			if (2 <= parts.Length)
			{
				pathOrganization = parts[1];
			}

			// A non-empty organization argument yields an empty result. Otherwise the path
			// organization is returned, or an empty string when there is none.
			string name = Cr.KY(organization) ? (Cr.KY(pathOrganization) ? "" : pathOrganization) : "";
			return name;
		}

		/// <summary>
		/// Virtual so that subclasses can build the service with bnV.X. The variables are always a
		/// new bnM built from this operation.
		/// </summary>
		protected internal virtual bnV cn()
		{
			bnV service = bnV.U(this.e, new bnM(this));
			return service;
		}
	}
}
