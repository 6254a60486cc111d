/*
 * Reads values from an open XML reader by evaluating every map:* xpath under each repeat path and
 * pushing the results as items.
 */
namespace dfo150k {
	/// <summary>
	/// Gets values from an XML document by xpath, pushed as items or 
	/// as arrays.
	/// </summary>
	class jPh : tj {
		/// <summary>The type description.</summary>
		public string K() {
			string s = "<rsb:info desc='Gets values from an XML Document.'>" +
					"<input name='document' desc='The handle of the specified XML reader.' required='true'/>" +
					"<input name='map:*' desc='The xpath of the specified segment.' required='true'/>" +
					"<input name='repeatelement#' desc='The loop xpath.'/>" +
					"<input name='repeatmode' desc='The push mode.' values='ITEM,ARRAY' def='ITEM'/>" +
					"<output name='*' desc='The values' />" +
					"</rsb:info>";
			return s;
		}

		/// <summary>The tap engine's execution override.</summary>
		public void M(bD t) {
			jPF xmlreader = jPU.H(t.Ih("document"));
			RV map = ch.oN(t.Wv(), "map:*");

			Rh<string> repele = new Rh<string>();
			// An empty repeatelement adds an empty prefix. A non-empty one is expanded by jPU.G
			// into indexed paths, so /a/b becomes /a/b[1], /a/b[2] for as long as they match; a
			// path ending in ] is kept as is.
			for (int i = 0; i < t.IE("repeatelement"); i++) {
				string r = ch.G(t.In("repeatelement", i), "");
				if (ch.fq(r)) {
					repele.Add("");
				} else {
					repele.D(jPU.G(xmlreader, r));
				}
			}
			if (t.IE("repeatelement") <= 0) {
				repele.Add("");
			}
			bool isarray = ch.Z(ch.G(t.Ih("repeatmode"), "ITEM"), "ITEM");

			for (int i = 0; i < repele.m(); i++) {
				string er = repele.i(i);
				// A slash is appended so that /a/b[1] and title form /a/b[1]/title, while an empty
				// prefix leaves the map xpath unchanged.
				if (!ch.fq(er) && !er.EndsWith("/")) {
					er = er + "/";
				}

				//map
				RM kit = map.f();
				while (kit.WP()) {
					string key = (string)kit.Wh();
					string xpath = (string)map.B(key);

					string val = jPU.L(xmlreader, er + xpath);
					
					// When isarray holds, each repeat is pushed as its own item with only its
					// non-null values. Otherwise the values go into one item by index i, with
					// missing ones as empty strings, and that item is pushed once at the end.
					if (isarray) {
						if (val != null) {
							t.IJ(key, val);
						}
					} else {
						t.J(key, (val != null ? val : ""), i);
					}
				}
				if (isarray) {
					t.WA();
				}
			}
			if (!isarray) {
				t.WA();
			}
		}
	}
}
