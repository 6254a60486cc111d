/*
 * Exchanges a refresh token for a new OAuth access token at a fixed token endpoint. h posts a
 * form-encoded body that asks for an XML reply, then sorts the reply by plain substring search. An
 * error becomes a thrown "500" error with its description. A token reply has five tags cut out
 * into outputs, plus an ExpiresIn derived from sessiontimeout. Anything else is rejected, and
 * http.B() in finally runs on every path.
 */
namespace rfo160R {
	using System;

	internal class Dwu : DJJ, DS {
		#region Public Methods

		public string j() {
			string result = "<rsb:info desc='Refreshes the oauth token, returning a new oauth token or session id.'><ns prefix='sf' name='http://www.melmetro.com/ns?SfOps/v1/'/><input name='refresh_token' desc='The refresh token used to retrieve a new oauth token or session id with.' required='true' /><input name='consumer_key'     desc='The consumer key associated with the Remote Access app.' required='true' /><input name='consumer_secret'  desc='The consumer secret associated with the Remote Access app.' /><input name='sessiontimeout'  desc='The Session Timeout defined in the salesforce Security Controls in minutes.' values='15,30,60,120,240,480,720' default='120' /><input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/><input name=showsslstatus       desc='Whether to return the list of SSL status messages.' values='FALSE,TRUE' default='FALSE'/><output name='instance_url' desc='Instance of Salesforce the OAuth token is valid for.' /><output name='oauthaccesstoken' desc='The OAuth token.' /><output name='id' desc='Id associated with the OAuth Token.' /><output name='issued_at' desc='When the OAuth Token was issued.' /><output name='signature' desc='Signature of the OAuth Token.' />" + DJJ.A + "</rsb:info>";
			return (result);
		}

		public void h(DDX ctx) {
			Dg http = new Dg(ctx.bj());

			try {
				// Each value goes through iu.UB, and client_secret is left out entirely when iu.Up
				// holds for consumer_secret. Example: key K and token R with no secret give
				// "grant_type=refresh_token&client_id=" + UB(K) + "&refresh_token=" + UB(R) +
				// "&format=xml".
				string body = "grant_type=refresh_token&client_id=" + iu.UB(ctx.by("consumer_key")) + (iu.Up(ctx.by("consumer_secret")) ? "" : "&client_secret=" + iu.UB(ctx.by("consumer_secret"))) + "&refresh_token=" + iu.UB(ctx.by("refresh_token")) + "&format=xml";
				http.B(body);
				String logFile = ctx.by("logfile");
				String responseStr = http.D("https://login.salesforce.com/services/oauth2/token");

				// The error test comes first, so a reply that contains "error" takes this branch
				// even if it also holds access_token.
				if (responseStr.IndexOf("error") > 0) {
					int beg_index = 0, end_index = 0;
					String error = "An error occurred!";
					// When both tags are missing, the test is -1 < -1, which is false, so the
					// default text stays.
					if (responseStr.IndexOf("<error>") < responseStr.IndexOf("</error>")) {
						beg_index = responseStr.IndexOf("<error>") + 7;
						end_index = responseStr.IndexOf("</error>");
						error = DHR.k(responseStr, beg_index, end_index);
						if (!iu.Up(error)) {
							error = "Salesforce returned error: " + error;
						}
					}

					String errorDesc = "No description available";
					if (responseStr.IndexOf("<error_description>") < responseStr.IndexOf("</error_description>")) {
						beg_index = responseStr.IndexOf("<error_description>") + 18;
						end_index = responseStr.IndexOf("</error_description>");
						if (!iu.Up(DHR.k(responseStr, beg_index, end_index))) {
							errorDesc = DHR.k(responseStr, beg_index, end_index);
						}
					}

					throw DwT.J("500", "{0} The description was: {1}", iu.Uh(error), iu.Uh(errorDesc));
				} else if (responseStr.IndexOf("access_token") > 0) {
					int beg_index = 0, end_index = 0;

					// Each start index is the IndexOf of the opening tag plus that tag's length,
					// for example 14 for "<access_token>" and 4 for "<id>".
					beg_index = responseStr.IndexOf("<access_token>") + 14;
					end_index = responseStr.IndexOf("</access_token>");
					String oauthAccessToken = DHR.k(responseStr, beg_index, end_index);
					ctx.nA("oauthaccesstoken", iu.Uh(oauthAccessToken));

					beg_index = responseStr.IndexOf("<instance_url>") + 14;
					end_index = responseStr.IndexOf("</instance_url>");
					String instanceUrl = DHR.k(responseStr, beg_index, end_index);
					ctx.nA("instance_url", iu.Uh(instanceUrl));

					beg_index = responseStr.IndexOf("<id>") + 4;
					end_index = responseStr.IndexOf("</id>");
					String id = DHR.k(responseStr, beg_index, end_index);
					ctx.nA("id", iu.Uh(id));

					beg_index = responseStr.IndexOf("<issued_at>") + 11;
					end_index = responseStr.IndexOf("</issued_at>");
					String issuedAt = DHR.k(responseStr, beg_index, end_index);
					ctx.nA("issued_at", iu.Uh(issuedAt));

					beg_index = responseStr.IndexOf("<signature>") + 11;
					end_index = responseStr.IndexOf("</signature>");
					String signature = DHR.k(responseStr, beg_index, end_index);
					ctx.nA("signature", iu.Uh(signature));

					// sessiontimeout is in minutes; with the default of 120 listed in j(),
					// ExpiresIn is 120 * 60 = 7200 seconds.
					int sessionTimeout = iu.f(ctx.by("sessiontimeout"), 120);
					ctx.nA("ExpiresIn", iu.BC(sessionTimeout * 60));
				} else {
					throw DwT.J("500", "Could not understand the response from Salesforce! Try to enable logging for more information.");
				}

				// Reached only on the token path, since both other branches throw.
				ctx.bg();
			} finally {
				http.B();
			}
		}
		#endregion Public Methods
	}
}
