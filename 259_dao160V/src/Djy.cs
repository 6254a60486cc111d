namespace dao160V {
	using EvdeFen.Sql;
	using System;

	/// <summary>
	/// Provides the ability to test the connection in the designer.
	/// </summary>
	internal class Djy : Djc, DR {
		/// <summary>
		/// Executes the specified stored procedure after setting up the needed connection information.
		/// </summary>
		/// <param name="request">Request object that contains inputs and defines outputs.</param>
		public void w(DUG request) {
			v = request.MS();
			Dnz.F(request, v);

			// The test fails before any network call when no access token is given.
			if (v.MQ("oauthaccesstoken").At()) {
				throw DjR.T("TestConnectionException", "You must provide the OAuth access token. Refer to the help documentation to obtain the access token.");
			}

			try {
				// The test calls the management service, not reporting, so the account is checked
				// without running a data query.
				v.nu("service", "management");
				request.SA(new Djo(), v);

				// If we get here then we're good.
				request.SK("success", "true");
				request.Mn();
			}
			catch (Exception thrown) {
				throw DjR.T("TestConnectionException", "Connection failed: {0}", thrown.Message);
			}
		}

		/// <summary>
		/// Used to return the metadata for this procedure.
		/// </summary>
		public string r() {
			var info = new DAt();
			info.DI("<rsb:info                     desc='Test the connection to Google Analytics.'>");
			info.DI("<output name='success'        desc='Whether the test was successful or not.' />");
			info.DI("</rsb:info>");
			return info.ToString();
		}
	}
}
