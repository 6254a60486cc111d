/*
 * Asks the CRM organization service for its version. J checks the url and organization inputs,
 * builds the Organization.svc address from the organization value and passes a RetrieveVersion
 * SOAP body to AW on the service that tD returns. tb takes the execution result and passes it as
 * serverversion, the output declared in h. tD is the hook that subclasses override to create the
 * service differently.
 */
namespace alreza {
    using EvdeFen.DynamicsCRM;

	internal class bDV : bpM, by, bps
	{
		/// <summary>
		/// Help XML for the inputs; serverversion is the only output and matches the name used in
		/// tb.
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

			sb.Append("<output name='serverversion'/>");
			sb.Append("</rsb:info>");
			string helpstring = sb.ToString();
			return helpstring;
		}

		public void J(bau activity)
        {
			this.w(activity);
			bCy connProps = activity.oP();
			Cr.F(activity.oh(), connProps, false);
			// url is only checked with Cr.KY; the service address below comes from the
			// organization value alone.
			string url = activity.ov(bDh.f);
			if (Cr.KY(url)) {
				throw bgM.T("CoreException", "The URL attribute is null or empty.");
			}
			string orgname = activity.ov(bDh.O);
			if (Cr.KY(orgname)) {
				throw bgM.T("CoreException", "The URL attribute is null or empty.");
			}
			string orgurl = orgname + "/XRMServices/2011/Organization.svc";
			bnC op = bnC.w(this);
			bnV svc = this.tD(op);
			// rs exceptions pass through unchanged, so their type is kept; every other exception
			// is wrapped as a CoreException using bIq.q's message.
			try
            {
				svc.AW(orgurl, "<soap:Body>\n    <Execute xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\n      <request i:type=\"b:RetrieveVersionRequest\" xmlns:a=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:b=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n        <a:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" />\n        <a:RequestId i:nil=\"true\" />\n        <a:RequestName>RetrieveVersion</a:RequestName>\n      </request>\n    </Execute>\n  </soap:Body>\n</soap:Envelope>");
			} catch (rs e) {
				throw;
			} catch (System.Exception ex) {
				throw bgM.T("CoreException", bIq.q(ex));
			}
		}

		/// <summary>
		/// This is the default service factory and uses bnV.U with the shared field e; bDZ and bDq
		/// override it to use bnV.X.
		/// </summary>
		protected internal virtual bnV tD(bnC op)
        {
			bnV svc = bnV.U(e, op);
			return svc;
		}


		/// <summary>
		/// The result is cast to string, so a value of any other type throws InvalidCastException
		/// before anything is passed on.
		/// </summary>
		public void tb(object executionResult)
        {
			bvl.Pi("serverversion", (string)executionResult);
			bvl.oA();
		}
	}
}
