/*
 * Finds federation endpoint data for a CRM organization through three fetches in a row. J
 * validates the url and organization inputs and builds the Organization.svc address.
 * GetImportLocation fetches that address's WSDL and takes its import location.
 * WriteRalranorAddress fetches that document, reads the issuer metadata address from its policy,
 * fetches that address too and hands the result to bpL.U. The first key it finds and that key's
 * value are passed under bDh.X and bDh.v; each fetch needs the previous one's result, so the order
 * is fixed.
 */
namespace alreza {
    using EvdeFen.DynamicsCRM;

    internal class bgJ : by
	{
		/// <summary>
		/// Help XML listing the url, timeout, proxy and firewall inputs and the stsurl output.
		/// </summary>
		public string h()
        {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<rsb:info>");
			sb.Append(bDJ.m);
			sb.Append("<input name='url'/>");
			sb.Append("<input name='timeout'           ");
			sb.Append("desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");

			sb.Append(
                "<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
                "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
                "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
                "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
                "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
                "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
                "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
                "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");

			sb.Append(
                "<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
                "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
                "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
                "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
                "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			sb.Append("<output name='stsurl'/>");
			sb.Append("</rsb:info>");
			string helpstring = sb.ToString();
			return helpstring;
		}

		public void J(bau activity)
        {
			bCy connProps = activity.oP();
			Cr.F(activity.oh(), connProps, false);
			string url = activity.ov(bDh.f);
			if (Cr.KY(url)) {
				throw bgM.T("CoreException", "The URL attribute is null or empty.");
			}
			string orgname = activity.ov(bDh.O);

			if (Cr.KY(orgname)) {
				throw bgM.T("CoreException", "The URL attribute is null or empty.");
			}
			string orgurl = orgname + "/XRMServices/2011/Organization.svc";
			string dotnetwsdlUrl = this.GetImportLocation(orgurl, connProps);

			this.WriteRalranorAddress(dotnetwsdlUrl, connProps, activity);
		}


		/// <summary>
		/// Fetches serviceUrl with ?wsdl appended and scans indices 0 to xp.k()-1 at
		/// /definitions/import. It takes xp.O(i) for the first i where xp.d(i) equals "location"
		/// exactly, including case. Any exception while fetching or parsing is rewrapped via bIq.q.
		/// If nothing was found, the error message includes the fetched XML.
		/// </summary>
		private string GetImportLocation(string serviceUrl, bCy connProps) {
			string retXml = "";
			string retUrl = "";
			try {
				retXml = bnV.O(connProps, serviceUrl + "?wsdl");
				aMD xp = new aMD();
				xp.a(retXml);
				xp.H("/definitions/import");
				int count = xp.k();
				for (int i = 0; i < count; i++) {
					if (xp.d(i).Equals("location")) {
						retUrl = xp.O(i);
						break;
					}
				}
			} catch (System.Exception ex) {
				throw bgM.T("CoreException", bIq.q(ex));
			}
			if (Cr.KY(retUrl)) {
				throw bgM.T("CoreException", "A valid import wsdl could not be obtained from {0}", new object[] { retXml });
			} else {
				return retUrl;
			}
		}

		/// <summary>
		/// doc.p receives the path before doc.a gets the XML, and doc.F then reads that same path,
		/// so all three path strings must match. When bpL.U returns false, an error is raised and
		/// nothing is passed to the activity. Only the first key from xpHelper.j is used; if
		/// keys.oZ() is false, both values stay empty strings and oA is still called.
		/// </summary>
		private void WriteRalranorAddress(string importUrl, bCy connProps, bau activity) {
			string retXml = bnV.O(connProps, importUrl);
			aX doc = new aX();
			doc.p("/definitions/Policy/ExactlyOne/All/EndorsingSupportingTokens/Policy/IssuedToken/Issuer/Metadata/Metadata/MetadataSection/MetadataReference/Address");
			doc.a(retXml);
			string ralranorUrl = doc.F("/definitions/Policy/ExactlyOne/All/EndorsingSupportingTokens/Policy/IssuedToken/Issuer/Metadata/Metadata/MetadataSection/MetadataReference/Address");
            buo xpHelper = new buo();
			string sSTSXML = bnV.O(connProps, ralranorUrl);
			if (bpL.U(sSTSXML, xpHelper)) {

				string adr = "";
				string aData = "";
				buX keys = xpHelper.j();
				if (keys.oZ()) {
					adr = (string)keys.oy();
					aData = (string)xpHelper.H(adr);
				}
				activity.Pi(bDh.X, adr);
				activity.Pi(bDh.v, aData);
				activity.oA();
			} else {
				throw bgM.T("CoreException", "The RALRANORUrl could not be obtained.");
			}
		}

	}
}
