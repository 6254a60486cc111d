/*
 * Gets a SAML response from an identity provider's JSON API and turns it into an OAuth assertion
 * grant body. wu takes app_id from the last "/" segment of K. It posts api_key, username o,
 * password M and app_id as JSON to a fixed assertion endpoint, and reads data's samlResponse from
 * the reply.
 */
namespace rfo160R {
	using System;

	internal sealed class Dww : Dwg {
		#region Constructors and Destructors

		public Dww(string idpName, string idpUrl, string idpUser, string idpPassword)
		  : base(idpName, idpUrl, idpUser, idpPassword) {
		}
		#endregion Contructors and destructors

		#region Public Methods

		public override string wu(DDX ctx) {
			string idpOneLoginApiKey = ctx.by("oneloginapikey");
			string[] parts;
			string appId = "";
			string samlResponse = "";

			if (!iu.Up(K)) {
				// appId is the last entry that iu.Rx returns for "/"; when iu.Up holds for K,
				// appId stays "" and is sent that way.
				parts = iu.Rx(K, "/");
				if (parts != null && parts.Length > 0) {
					appId = parts[parts.Length - 1];
				}
			}

			DHJ bu = new DHJ();
			bu.wt("{").wt(iu.Uj("api_key")).wt(":").wt(iu.Uj(idpOneLoginApiKey)).wt(","); 
			bu.wt(iu.Uj("username")).wt(":").wt(iu.Uj(o)).wt(","); 
			bu.wt(iu.Uj("password")).wt(":").wt(iu.Uj(M)).wt(","); 
			bu.wt(iu.Uj("app_id")).wt(":").wt(iu.Uj(appId));
			bu.wt("}");

			Diu conn = cn.J();
			Diu mb = ctx.bj();
			string[] names = mb.bu();
			for (int i = 0; i < names.Length; i++) {
				string name = names[i];
				// As in DwJ.wu, the user and password properties are not copied into the
				// connection.
				if (!iu.RR("user", name) && !iu.RR("password", name)) {
					conn.gd(name, mb.bA(name));
				}
			}

			Dg http = new Dg(conn);
			try {
				http.J("application/json");
				http.B(bu.ToString());
				string response = http.D("https://api.onelogin.com/api/v3/saml/assertion");

				DQ path = new DQ(ctx);
				DHi rn = new DHi();
				rn.i("/data", "samlResponse");
				path.R(rn, new Qo<string>(), false);

				path.J(response);
				var ie = path.C();
				// Only the first row's samlResponse is used. With no rows it stays "", and, unlike
				// in DwJ.wu, the body below is still returned.
				if (ie != null && ie.V() > 0) {
					samlResponse = iu.Z(ie.gE(0).bA("samlResponse"), "");
				}
			} catch (Exception e) {
				string responseMsg = http.J();
				if (iu.Up(responseMsg)) {
					responseMsg = iu.Fl(e);
				}

				throw DwT.J("OneLoginException", DwT.e("Failed to get SAMLReponse Assertion: '{0}'", responseMsg));
			} finally {
				http.B();
			}

			DHJ sb = new DHJ();
			sb.wt("grant_type").wt("=").wt("assertion");
			// The result is "grant_type=assertion&assertion_type=" plus the iu.UB-encoded SAML 2.0
			// browser profile URN, then "&assertion=" plus the encoded samlResponse.
			sb.wt("&").wt("assertion_type").wt("=").wt(iu.UB("urn:oasis:names:tc:SAML:2.0:profiles:SSO:browser"));
			sb.wt("&").wt("assertion").wt("=").wt(iu.UB(samlResponse));

			string result = sb.ToString();
			return (result);
		}
		#endregion Public Methods
	}
}
