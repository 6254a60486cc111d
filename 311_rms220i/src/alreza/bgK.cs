/*
 * Obtains a security token for CRM online over WS-Trust and reports its expiry time and encrypted
 * data. J calls Authenticate, which validates the url, user and password inputs, settles the URN
 * of the target service and the endpoint value, and then calls IssueToken. IssueToken builds the
 * security header either from the plain username token or from a token obtained from a separate
 * endpoint through bpL. It then passes the RequestTemplate envelope to bnV.M with the fixed
 * RST2.srf URL and pulls the EncryptedData element from the reply. Any failure reaches J's caller
 * as a CoreException.
 */
namespace alreza {
    using System.Text;
    using EvdeFen.DynamicsCRM;

    internal class bgK : by
	{
		/// <summary>
		/// Username token for the security header: {0} is the user and {1} the password, placed in
		/// the text as given, with a fixed u:Id.
		/// </summary>
		private static string UsernameTokenTemplate = "\n" +
			"<o:UsernameToken u:Id=\"uuid-14bed392-2320-44ae-859d-fa4ec83df57a-1\">\n" +
			"    <o:Username>{0}</o:Username>\n" +
			"    <o:Password\n" +
			"        Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{1}</o:Password>\n" +
		"</o:UsernameToken>";
		/// <summary>
		/// WS-Trust Issue request. {0} and {1} are the created and expiry times with Z appended,
		/// {2} the security token XML, {3} a new message GUID, {4} the URN placed in AppliesTo and
		/// {5} the login URL placed in a:To.
		/// </summary>
		private static string RequestTemplate = "\n" +
			"<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"\n" +
			"    xmlns:a=\"http://www.w3.org/2005/08/addressing\"\n" +
			"    xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">\n" +
			"    <soap:Header>\n" +
			"        <a:Action soap:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue\n" +
			"        </a:Action>\n" +
			"        <a:MessageID>urn:uuid:{3}\n" +
			"        </a:MessageID>\n" +
			"        <a:ReplyTo>\n" +
			"            <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>\n" +
			"        </a:ReplyTo>\n" +
			"        <a:To soap:mustUnderstand=\"1\">{5}\n" +
			"        </a:To>\n" +
			"        <o:Security soap:mustUnderstand=\"1\"\n" +
			"            xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n" +
			"            <u:Timestamp u:Id=\"_0\">\n" +
			"                <u:Created>{0}Z</u:Created>\n" +
			"                <u:Expires>{1}Z</u:Expires>\n" +
			"            </u:Timestamp>{2}\n" +
			"        </o:Security>\n" +
			"    </soap:Header>\n" +
			"    <soap:Body>\n" +
			"        <t:RequestSecurityToken xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">\n" +
			"            <wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">\n" +
			"                <a:EndpointReference>\n" +
			"                    <a:Address>{4}</a:Address>\n" +
			"                </a:EndpointReference>\n" +
			"            </wsp:AppliesTo>\n" +
			"            <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue\n" +
			"            </t:RequestType>\n" +
			"        </t:RequestSecurityToken>\n" +
			"    </soap:Body>\n" +
		"</soap:Envelope>";

		/// <summary>
		/// Help XML built mostly from shared bDJ fragments, plus the logging, firewall, proxy and
		/// timeout inputs.
		/// </summary>
		public string h()
        {
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info>");
			sb.Append(bDJ.e);
			sb.Append(bDJ.m);
			sb.Append(bDJ.d);
			sb.Append(bDJ.l);
			sb.Append("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			sb.Append("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");

			sb.Append(
                "<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
                "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
                "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
                "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
                "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			sb.Append(
                "<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
                "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
                "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
                "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
                "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
                "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
                "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
                "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			sb.Append("<input name='timeout'           ");
			sb.Append("desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");

			sb.Append(bDJ.w);
			sb.Append(bDJ.b);
			sb.Append("</rsb:info>");
			string helpstring = sb.ToString();
			return helpstring;
		}

		/// <summary>
		/// The two values come from the SecurityTokenInfo that Authenticate returns. Any exception,
		/// including the CoreExceptions raised inside, is wrapped again with the "Failed to login
		/// CRM Server" message and Cr.wI's text.
		/// </summary>
		public void J(bau activity)
        {
			try
            {
				bgK.SecurityTokenInfo tt = this.Authenticate(activity);
				activity.Pi("expiredtime", tt.ExpiredTime);
				activity.Pi("securitydata", tt.SecurityData);
				activity.oA();
			} catch (System.Exception e) {
				throw bgM.T("CoreException", "Failed to login CRM Server: {0}", new object[] { Cr.wI(e) });
			}
		}
		private bgK.SecurityTokenInfo Authenticate(bau activity)
        {
			string url = activity.ov(bDh.O);
			if (Cr.KY(url)) {
				throw bgM.T("CoreException", "The URL attribute is null or empty.");
			}
			string user = activity.ov(bDh.Y);
			if (Cr.KY(user)) {
				throw bgM.T("CoreException", "The user attribute is null or empty");
			}
			string password = activity.ov(bDh.D);
			if (Cr.KY(password)) {
				throw bgM.T("CoreException", "The password attribute is null or empty");
			}

			// An explicit bDh.j value takes priority; otherwise the URN is derived from the URL,
			// which throws when no known host matches.
			string urnAddress = "";
			if (Cr.KY(activity.ov(bDh.j))) {
                urnAddress = GetUrnAddress(url);
			} else {
				urnAddress = activity.ov(bDh.j);
			}

			string ralranorEndpoint = activity.ov(bDh.X);
			if (Cr.KY(ralranorEndpoint) || Cr.KY(urnAddress)) {
				throw bgM.T("CoreExcecption", "The urnAddress or ralranorEndpoint could not be obtained.");
			}
			bCy cp = activity.oP();
			Cr.F(activity.oh(), cp, false);
			// The login URL is RST2.srf in both branches. Only when the endpoint equals that same
			// URL is null passed, which makes IssueToken use the plain username token instead of a
			// separate token request.
			if (ralranorEndpoint.Equals("https://login.microsoftonline.com/RST2.srf")) {
				return this.IssueToken(Cr.KF(user), Cr.KF(password), "https://login.microsoftonline.com/RST2.srf", null, urnAddress, cp);
			} else {
				return this.IssueToken(Cr.KF(user), Cr.KF(password), "https://login.microsoftonline.com/RST2.srf", ralranorEndpoint, urnAddress, cp);
			}
		}

		/// <summary>
		/// Builds the security header, wraps it in the envelope and reads the token from the reply.
		/// With an endpoint, bpL.e builds a request from the credentials, the MicrosoftOnline
		/// federation URN, the endpoint and the address data. The reply from that endpoint goes
		/// through bpL.H, and its result becomes the header content.
		/// </summary>
		private bgK.SecurityTokenInfo IssueToken(string user, string password, string loginUrl, string ralranorEndpoint, string urnAddress, bCy connProps) {
			string securityToken = "";
			if (Cr.KY(ralranorEndpoint)) {
				securityToken = string.Format(bgK.UsernameTokenTemplate, user, password);
			} else {
				bpL helper = new bpL();
				string addressData = connProps.oE(bDh.v);

				string ralranorRequest = helper.e(user, password, "urn:federation:MicrosoftOnline", ralranorEndpoint, addressData);
				string ralranorResponse = bnV.M(connProps, null, ralranorEndpoint, ralranorRequest, null, null, connProps.oE(bDh.hP), Cr.I(connProps.oE(bDh.hW), 0));
				securityToken = helper.H(ralranorResponse, addressData);
			}

			// times[0] fills Created and times[1] fills Expires. The same times[1], without the Z
			// suffix, becomes ExpiredTime, so the reported expiry is exactly the one sent.
			string[] times = bnq.C();
			string envelope = string.Format(bgK.RequestTemplate, times[0], times[1], securityToken, System.Guid.NewGuid().ToString(), urnAddress, loginUrl);
			string encryptedData = "";
			string response = bnV.M(connProps, null, loginUrl, envelope, null, null, connProps.oE(bDh.hP), Cr.I(connProps.oE(bDh.hW), 0));
			// A parse failure on a non-empty reply gives a generic message; with an empty reply,
			// the underlying exception's message is used instead.
			try {
				aMD parser = new aMD();
				parser.a(response);
				parser.H("/Envelope/Body/RequestSecurityTokenResponse/RequestedSecurityToken/EncryptedData");
				encryptedData = parser.C();
			} catch (System.Exception ex) {
				if (!Cr.KY(response)) {
					throw bgM.T("CoreException", "The security response could not be parsed");
				} else {
					throw bgM.T("CoreException", bIq.q(ex));
				}
			}

			bgK.SecurityTokenInfo result = new bgK.SecurityTokenInfo();

			result.ExpiredTime = (times[1]);
			result.SecurityData = encryptedData;
			return result;
		}


		/// <summary>
		/// Plain holder for IssueToken's result: ExpiredTime is the expiry string sent in the
		/// request, and SecurityData is the EncryptedData content taken from the reply by parser.C.
		/// </summary>
		internal sealed class SecurityTokenInfo {
			public string ExpiredTime;
			public string SecurityData;
		}
        
		private static string GetUrnAddress(string dynamicsUrl)
        {

			if (dynamicsUrl.ToLower().Contains("crm.dynamics.com"))
            {
				//NorthAmerica endpoint
				return "urn:crmna:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm2.dynamics.com"))
            {
				//SouthAmerica endpoint
				return "urn:crmsam:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm3.dynamics.com"))
            {
				//Canada endpoint
				return "urn:crmcan:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm4.dynamics.com"))
            {
				//EMEA endpoint
				return "urn:crmemea:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm5.dynamics.com"))
            {
				//APAC endpoint
				return "urn:crmapac:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm6.dynamics.com"))
            {
				//Oceania endpoint
				return "urn:crmoce:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm7.dynamics.com"))
            {
				//Japan endpoint
				return "urn:crmjpn:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm8.dynamics.com"))
            {
				//India endpoint
				return "urn:crmind:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm9.dynamics.com"))
            {
				//US Government Community Cloud endpoint
				return "urn:crmgcc:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm10.dynamics.com"))
            {
				//Preview endpoint
				return "urn:crmtip:dynamics.com";
			}
            if (dynamicsUrl.ToLower().Contains("crm11.dynamics.com"))
            {
				//UK endpoint
				return "urn:crmgbr:dynamics.com";
			}
			// A URL containing none of the listed hosts ends here with an error; setting the bDh.j
			// input bypasses this lookup.
			throw bgM.T("CoreException", "The URN address could not be obtained from the Dynamics CRM URL.");
		}
	}
}
