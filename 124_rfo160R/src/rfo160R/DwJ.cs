/*
 * Obtains a SAML assertion from a WS-Trust token service and turns it into an OAuth token request
 * body. wu fills RequestTemplate with the timestamps from V, the escaped o, M and t, and a fresh
 * GUID. It posts the envelope as SOAP 1.2 to K over a connection built from the context's
 * properties, then reads the Assertion element from the reply. A SOAP fault or a missing assertion
 * ends in an exception; otherwise wu returns a saml2-bearer grant form body.
 */
namespace rfo160R {
	using System;
	using System.Security;

	internal sealed class DwJ : Dwg {
		#region Constructors and Destructors

		public DwJ(string idpName, string idpUrl, string idpUser, string idpPassword)
		  : base(idpName, idpUrl, idpUser, idpPassword) {
		}
		#endregion Contructors and destructors

		#region Public Methods

		public override string wu(DDX ctx) {
			string[] timestamps = DwJ.V();
			string body = DwJ.RequestTemplate;
			// Placeholder order: {0} Created, {1} Expires, {2} Username, {3} Password, {4}
			// MessageID, {5} AppliesTo address, {6} To header, and {7} text after RequestType,
			// which is empty here. Only the timestamps and the GUID go in unescaped. The template
			// must hold no other braces, because string.Format throws FormatException on a stray
			// one.
			string bodyStr = string.Format(body, timestamps[0], timestamps[1], SecurityElement.Escape(o), SecurityElement.Escape(M), Guid.NewGuid().ToString(), SecurityElement.Escape(t), SecurityElement.Escape(t), "");

			Diu conn = cn.J();
			Diu props = ctx.bj();
			string[] names = props.bu();
			for (int i = 0; i < names.Length; i++) {
				string name = names[i];
				// Every property is copied except those that iu.RR matches against "user" or
				// "password", so only the scheme branch below sets those two.
				if (!iu.RR("user", name) && !iu.RR("password", name)) {
					conn.gd(name, props.bA(name));
				}
			}

			string scheme = ctx.by("IdpSystemScheme");
			// With scheme "basic", the IdpSystem user name and password become the connection's
			// credentials; any other value sends the "none" scheme.
			if (iu.RR("basic", scheme)) {
				conn.gd("authscheme", "basic");
				conn.gd("user", ctx.by("IdpSystemUserName"));
				conn.gd("password", ctx.by("IdpSystemPassword"));
			} else {
				conn.gd("authscheme", "none");
			}

			string clientCert = ctx.by("idpSystemSSLClientCert");
			if (!iu.Up(clientCert)) {
				conn.gd("SSLClientCert", ctx.by("idpSystemSSLClientCert"));
				conn.gd("SSLClientCertType", ctx.by("idpSystemSSLClientCertType"));
				conn.gd("SSLClientCertPassword", ctx.by("idpSystemSSLClientCertPassword"));
				conn.gd("SSLClientCertSubject", ctx.by("idpSystemSSLClientCertSubject"));
			}

			string assertion = "";

			Dg http = new Dg(conn);
			String response = "";
			try {
				http.J("application/soap+xml");
				http.B(bodyStr);
				response = http.D(K);

				fcl doc = new fcl();
				doc.Qg(response);
				// The XPath has no namespace prefixes. When it does not match, assertion stays
				// empty and the check after the try block throws.
				if (doc.QQ("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/Assertion")) {
					doc.Y("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/Assertion");
					assertion = doc.s();
				}
			} catch (Exception e) {
				// The error message comes from the SOAP 1.2 fault Code/Value and Reason/Text when
				// present. It comes from iu.Fl(e) when http.J() gives nothing, and from http.H()
				// as a last resort. http.B() in finally runs on both the success and the rethrow
				// path.
				response = http.J();
				String responseMsg = "";
				if (iu.Up(response)) {
					responseMsg = iu.Fl(e);
				} else {
					fcl xml = new fcl();
					xml.Qg(response);
					if (xml.QQ("/Envelope/Body/Fault/Code/Value")) {
						xml.Y("/Envelope/Body/Fault/Code/Value");
						responseMsg = "Code: " + xml.M();

						xml.Y("/Envelope/Body/Fault/Reason/Text");
						responseMsg = responseMsg + ", Message:" + xml.M();
					}

					if (iu.Up(responseMsg)) {
						responseMsg = http.H();
					}
				}

				throw DwT.J("PingFederateException", DwT.e("Failed to get SAMLReponse Assertion: '{0}'", responseMsg));
			} finally {
				http.B();
			}

			if (iu.Up(assertion)) {
				throw DwT.J("PingFederateException", DwT.e("Failed to get SAMLReponse Assertion: '{0}'", "Assertion is null."));
			}

			DHJ bu = new DHJ();
			// Example: assertion A yields
			// "grant_type=urn:ietf:params:oauth:grant-type:saml2-bearer&assertion=" followed by
			// iu.UE(A).
			bu.wt("grant_type").wt("=").wt("urn:ietf:params:oauth:grant-type:saml2-bearer");
			bu.wt("&").wt("assertion").wt("=").wt(iu.UE(assertion));

			string result = bu.ToString();
			return (result);
		}
		#endregion Public Methods

		#region Protected Internal Methods

		/// <summary>
		/// Returns [created, expires], both formatted with Q; expires is built from created's L()
		/// plus 3000000000. Q carries no offset because the template appends a literal Z.
		/// </summary>
		protected internal new static string[] V() {
			String[] timestamp = new String[2];
			ic date1 = ic.V();
			long i = date1.L();
			ic date2 = new ic(i + 3000000000L, false, false).Y();
			timestamp[0] = date1.sr(DwJ.Q);
			timestamp[1] = date2.sr(DwJ.Q);
			return timestamp;
		}
		#endregion Protected Internal Methods

		#region Protected Internal Fields

		protected internal static string Q = "yyyy-MM-dd'T'HH:mm:ss.fff";
		#endregion Protected Internal Fields

		#region Private Fields

		private static string RequestTemplate = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\"\n    xmlns:a=\"http://www.w3.org/2005/08/addressing\"\n    xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">\n  <s:Header>\n    <a:Action s:mustUnderstand=\"1\">http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue</a:Action>\n    <a:MessageID>urn:uuid:{4}</a:MessageID>\n    <a:ReplyTo>\n      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>\n    </a:ReplyTo>\n    <a:To s:mustUnderstand=\"1\">{6}</a:To>\n    <o:Security s:mustUnderstand=\"1\"\n        xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n      <u:Timestamp u:Id=\"_0\">\n        <u:Created>{0}Z</u:Created>\n        <u:Expires>{1}Z</u:Expires>\n      </u:Timestamp>\n      <o:UsernameToken u:Id=\"uuid-14bed392-2320-44ae-859d-fa4ec83df57a-1\">\n        <o:Username>{2}</o:Username>\n        <o:Password\n            Type=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText\">{3}</o:Password>\n      </o:UsernameToken>\n    </o:Security>\n  </s:Header>\n  <s:Body>\n    <t:RequestSecurityToken xmlns:t=\"http://docs.oasis-open.org/ws-sx/ws-trust/200512\">\n      <t:RequestType>http://docs.oasis-open.org/ws-sx/ws-trust/200512/Issue</t:RequestType>{7}\n      <wsp:AppliesTo xmlns:wsp=\"http://schemas.xmlsoap.org/ws/2004/09/policy\">\n        <a:EndpointReference>\n          <a:Address>{5}</a:Address>\n        </a:EndpointReference>\n      </wsp:AppliesTo>\n    </t:RequestSecurityToken>\n  </s:Body>\n</s:Envelope>";
		#endregion Private Fields
	}
}
