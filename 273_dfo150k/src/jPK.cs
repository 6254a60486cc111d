namespace dfo150k {
	/// <summary>
	/// Loops over the xpaths of repeated elements in an XML document.
	/// </summary>
	class jPK : tj {
		/// <summary>The type description.</summary>
		public string K() {
			string s = "<rsb:info desc='Loop from an  Document.'>" +
					"<input name='document' desc='The handle of the specified X12 reader.' required='true'/>" +
					"<input name='xpath' desc='The xpath of the specified segment.' required='true'/>" +
					"<output name='xpath' desc='The xpath for each.' />" +
					"</rsb:info>";
			return s;
		}

		/// <summary>The tap engine's execution override.</summary>
		public void M(bD t) {
			Rh<string> result = jPU.G(jPU.H(t.Ih("document")), t.Ih("xpath"));
			for (int i = 0; i < result.m(); ++i) {
				t.IJ("xpath", result.i(i));
				t.WA();
			}
		}
	}
}
