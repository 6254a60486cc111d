/*
 * Writes to an open XML writer. It finds the jPc by its document handle, maps the type input to
 * one of jPU's type constants, gathers the numbered name, value and namespace inputs into lists
 * and passes them to jPU.A.
 */
namespace dfo150k {
	/// <summary>
	/// Write values to xml
	/// </summary>
	class jPb : tj {
		/// <summary>The type description.</summary>
		public string K() {
			string s = "<rsb:info desc='Puts values to an XML Document. '> " +
					"<input name='document' desc='The handle of the specified XML writer.' required='true'/>" +
					"<input name='type' desc='The input type.' values='ELEMENT,ENDELEMENT,ATTRIBUTE,STRING,EVDEFEN,COMMENT,RAW' default='ELEMENT'/>" +
					"<input name='name#' desc='The name of ELEMENT or ATTRIBUTE.'/>" +
					"<input name='value#' desc='The value of ELEMENT or ATTRIBUTE.  The value of EVDEFEN, COMMENT or RAW type.  If value is set for ELEMENT, means a simple XML element with no attributes and the specified value between the opening and closing tags." +
					"<input name='namespace#' desc='The namespace of ELEMENT or ATTRIBUTE.'/>" +
					"<output name='edi:warning#' desc='The warnings of the specified XML writer.' />" +
					"</rsb:info>";
			return s;
		}

		/// <summary>The tap engine's execution override.</summary>
		public void M(bD t) {
			// jPU.R throws cD when the handle is unknown or refers to a reader.
			jPc writer = jPU.R(t.Ih("document"));
			string intype = t.Ih("type");

			int type = -1;
			// Type names match case-sensitively, and EVDEFEN selects the character data section
			// type. Any other text throws before anything is written.
			if (intype.Equals("ELEMENT")) {
				type = jPU.TypeElement;
			} else if (intype.Equals("ENDELEMENT")) {
				type = jPU.TypeEndElement;
			} else if (intype.Equals("ATTRIBUTE")) {
				type = jPU.TypeAttribute;
			} else if (intype.Equals("STRING")) {
				type = jPU.TypeString;
			} else if (intype.Equals("EVDEFEN")) {
				type = jPU.TypeCharacterSection;
			} else if (intype.Equals("COMMENT")) {
				type = jPU.TypeComment;
			} else if (intype.Equals("RAW")) {
				type = jPU.TypeRaw;
			} else {
				throw new cD("Unknown input type.");
			}

			// The three lists may differ in length. jPU.A lets names drive element and attribute
			// writes and uses null for any value or namespace missing at an index.
			Rh<string> names = new Rh<string>();
			int num = t.IE("name");
			for (int i = 0; i < num; i++) {
				names.Add(t.In("name", i));
			}

			Rh<string> values = new Rh<string>();
			num = t.IE("value");
			for (int i = 0; i < num; i++) {
				values.Add(t.In("value", i));
			}

			Rh<string> namespaces = new Rh<string>();
			num = t.IE("namespace");
			for (int i = 0; i < num; i++) {
				namespaces.Add(t.In("namespace", i));
			}

			jPU.A(writer, type, names, values, namespaces);
		}
	}
}
