namespace dao160V {
	using EvdeFen.Sql;
	using System;

	/// <summary>
	/// OAuth procedures.
	/// </summary>
	internal class Djt : DR, sn {
		/// <summary>
		/// The current request.
		/// </summary>
		protected internal DUG M;

		/// <summary>
		/// The requested operation.
		/// </summary>
		protected internal string R;

		/// <summary>
		/// Used to return the metadata for this procedure.
		/// </summary>
		public string r() {
			var info = new DAt();
			info.DI("<rsb:info                     desc='Performs the desired stored procedure, after first setting up the connection.'>");
			info.DI("<input name='*'               desc='Inputs may vary for various operations.' />");
			info.DI("<output name='id'             desc='Id of the returned entity.' />");
			info.DI("<output name='*'              desc='Entities may be returned with many values.' />");
			info.DI("</rsb:info>");
			return info.ToString();
		}

		/// <summary>
		/// Executes the specified stored procedure after setting up the needed connection information.
		/// </summary>
		/// <param name="request">Request object that contains inputs and defines outputs.</param>
		public void w(DUG request) {
			this.R = "";
			this.M = request;
			DXK properties = request.MS();
			properties.MO(request.Mr());
			this.R = request.Mx("Operation");

			DR operation;
			if (this.R.Equals("googleauthGetOAuthAccessToken")) {
				operation = new DjP();
			} else if (this.R.Equals("googleauthGetOAuthAuthorizationURL")) {
				operation = new Djq();
			} else {
				throw DjR.T("OAuthException", "Unknown operation: {0}", this.R);
			}

			// Request properties are merged before d maps the user-facing names onto the OAuth
			// parameter names.
			this.m(request, properties);
			this.d(properties);

			try {
				request.xY(operation, properties, this);
			}
			catch (by thrown) {
				// A 401 anywhere in the message is rethrown as a clear credentials error; all
				// other errors pass through unchanged.
				if (thrown.m().Contains("401 Unauthorized")) {
					throw DjR.T("401", "Authorization process failed. Please check for missing or invalid OAuth credentials.");
				}
				throw thrown;
			}
		}

		/// <summary>
		/// Sets the outputs.
		/// </summary>
		/// <param name="outputs">Object that has the outputs (properties) of the procedure.</param>
		public void Sr(DXK outputs) {
			this.N(outputs);
			this.M.Mn();
		}

		/// <summary>
		/// Add handling of request properties for subclasses.
		/// </summary>
		protected internal virtual void m(DUG request, DXK properties) {
			Dnz.F(request, properties);
		}

		/// <summary>
		/// Just gets the output properties from the poperty bag and stores them in the member variables for 
		/// easier access.
		/// </summary>
		protected internal virtual void N(DXK outputs) {
			// Each raw OAuth response field is copied to its public output name, and its "ggl:"
			// counterpart is removed.
			if (outputs.MQ("authtoken").At() == false) {
				outputs.nu("OAuthAccessToken", outputs.MQ("authtoken"));
				outputs.MA("ggl:authtoken");
			}

			if (outputs.MQ("refresh_token").At() == false) {
				outputs.nu("OAuthRefreshToken", outputs.MQ("refresh_token"));
				outputs.MA("ggl:refresh_token");
			}

			if (outputs.MQ("expires_in").At() == false) {
				outputs.nu("ExpiresIn", outputs.MQ("expires_in"));
				outputs.MA("ggl:expires_in");
			}

			if (outputs.MQ("url").At() == false) {
				outputs.nu("URL", outputs.MQ("url"));
				outputs.MA("ggl:url");
			}
		}

		/// <summary>
		/// Sets the request properties.
		/// </summary>
		protected internal virtual void d(DXK inputs) {

			if (inputs.MQ("AuthMode").At() == false) {
				inputs.nu("authmode", inputs.MQ("AuthMode").ToUpper());
			}

			if (inputs.MQ("Scope").At() == false) {
				inputs.nu("scope", inputs.MQ("Scope"));
			}

			if (inputs.MQ("CallbackURL").At() == false) {
				inputs.nu("redirect_uri", inputs.MQ("CallbackURL"));
			}

			if (inputs.MQ("ApprovalPrompt").At() == false) {
				inputs.nu("approval_prompt", inputs.MQ("ApprovalPrompt").ToUpper());
			}

			if (inputs.MQ("ResponseType").At() == false) {
				inputs.nu("response_type", inputs.MQ("ResponseType").ToUpper());
			}

			if (inputs.MQ("AccessType").At() == false) {
				inputs.nu("access_type", inputs.MQ("AccessType").ToUpper());
			}

			// App mode forces offline access, overriding any AccessType given, so that a refresh
			// token is issued.
			if (inputs.MQ("authmode").At() == false) {
				string authMode = inputs.MQ("authmode");
				if (authMode.v("APP")) {
					inputs.nu("access_type", "OFFLINE");
				}
			}

			if (inputs.MQ("OAuthRefreshToken").At() == false) {
				inputs.nu("refreshToken", inputs.MQ("OAuthRefreshToken"));
			}

			if (inputs.MQ("Verifier").At() == false) {
				inputs.nu("code", inputs.MQ("Verifier"));
			}
		}
	}
}
