namespace dfo150k {
	/// <summary>
	/// Opens an XML file for reading or writing.
	/// </summary>
	class jPM : tj {
		/// <summary>The type description.</summary>
		public string K() {
			string s = "<rsb:info desc='Begin read or write an XML Document. '> " +
					"<input name='xmlfile' desc='An XML file path. ' required='true'/>" +
					"<input name='mode' desc='Indicates whether the file can be read or write.' values='READ,WRITE' default='READ' required='true' />" +
					"<output name='edi:document' desc='The handle of the specified XML reader or writer.' />" +
					"<output name='edi:warning#' desc='The warnings of the specified XML reader or writer.' />" +
					"</rsb:info>";
			return s;
		}

		/// <summary>The tap engine's execution override.</summary>
		public void M(bD t) {
			int mode = t.Ih("mode").Equals("READ") ? jPU.ModeRead : jPU.ModeWrite;

			string doc = jPU.O(mode, t.Ih("xmlfile"), t.Ih("schemafile"), t);
			t.IJ("edi:document", doc);
			t.WA();
		}
	}
}
