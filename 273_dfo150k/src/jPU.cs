using System;

namespace dfo150k {
	/// <summary>
	/// Utilities for the XML readers and writers opened by handle.
	/// </summary>
	class jPU {
		/// <summary>
		/// Open XML file for read or write.
		/// </summary>
		/// <param name="mode">Indicates whether the file can be read/created or write to it.</param>
		/// <param name="file">Reader/Writer file</param>
		/// <param name="schema">Schema file</param>
		/// <param name="tap">tap</param>
		/// <returns>The handle of the opened file.</returns>
		public static string O(int mode, string file, string schema, bD tap) {
			object doc = null;
			if (mode == ModeRead) {
				// Reader
				jPF rdi = new jPF();
				rdi.L(true);
				rdi.vL(file);
				doc = rdi;
			} else if (mode == ModeWrite) {
				// Writer
				jPc wtri = new jPc();
				wtri.H(ch.o(tap, file, true));
				doc = wtri;
			} else {
				throw new cD("Unknown open mode");
			}

			string s;
			System.Threading.Monitor.Enter(syncRoot);
			try {
				// Make sure the key won't be repeated.
				s = NextHandle();
				handles.H(s, doc);
			} finally {
				System.Threading.Monitor.Exit(syncRoot);
			}
			return s;
		}

		/// <summary>
		/// Close XML file
		/// </summary>
		/// <param name="handle">reader or writer handle.</param>
		public static void B(string handle) {
			if (handle != null && handles.ContainsKey(handle)) {
				object doc = handles.B(handle);
				if (doc is jPc) {
					jPc wtri = (jPc)doc;
					wtri.B();
				}

				// Remove from the hashtable.
				System.Threading.Monitor.Enter(syncRoot);
				try {
					handles.i(handle);
				} finally {
					System.Threading.Monitor.Exit(syncRoot);
				}
			} else {
				throw new cD("The handle '" + handle + "' is invalid.");
			}
		}

		/// <summary>
		/// Get the xml reader.
		/// </summary>
		public static jPF H(string handle) {
			object doc = GetHandle(handle);
			jPF rdi;
			if (doc is jPF) {
				rdi = (jPF)doc;
			} else {
				throw new cD("The mode is not matched. The handle is not a valid MyXMLReader handle.");
			}
			return rdi;
		}

		/// <summary>
		/// Get the xml writer.
		/// </summary>
		public static jPc R(string handle) {
			object doc = GetHandle(handle);
			jPc wtri;
			if (doc is jPc) {
				wtri = (jPc)doc;
			} else {
				throw new cD("The mode is not matched. The handle is not a valid MyXMLWriter handle.");
			}
			return wtri;
		}

		/// <summary>
		/// Generate new key for new opened file.
		/// </summary>
		/// <returns></returns>
		private static string NextHandle() {
			string s;
			System.Threading.Monitor.Enter(syncRoot);
			try {
				s = null;
				while (s == null || handles.ContainsKey(s)) {
					s = "" + ++lastHandle;
				}
			} finally {
				System.Threading.Monitor.Exit(syncRoot);
			}
			return s;
		}

		/// <summary>
		/// Get the result xml doc.
		/// </summary>
		/// <param name="handle">the result xml doc handle.</param>
		/// <returns></returns>
		private static object GetHandle(string handle) {
			object doc;
			if (handle != null && handles.ContainsKey(handle)) {
				doc = handles.B(handle);
			} else {
				throw new cD("The handle '" + handle + "' is invalid.");
			}
			return doc;
		}

		/// <summary>
		/// Evaluate the xpath and get the first result.
		/// </summary>
		public static string L(jPF reader, string xpath) {
			if (reader == null) {
				throw new cD("Reader must be set");
			}
			if (ch.fq(xpath)) {
				throw new cD("Invalid xpath.");
			}
			string result = jtU.B(reader, xpath);
			return result;
		}


		/// <summary>
		/// Evaluate the xpath and get nodeset results.
		/// </summary>
		/// <param name="reader">The resource</param>
		/// <param name="xpath">The xpath</param>
		/// <returns>All results.</returns>
		public static Rh<string> G(jPF reader, string xpath) {
			Rh<string> result = new Rh<string>();

			if (reader == null) {
				throw new cD("Reader must be set");
			}
			if (!ch.fq(xpath)) {
				if (xpath.EndsWith("]")) {
					result.Add(xpath);
				} else {
					int cnt = 1;
					while (true) {
						string nextP = xpath + "[" + (cnt++) + "]";
						if (reader.vW(nextP)) {
							result.Add(nextP);
						} else {
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Write a new element to xml doc.
		/// </summary>
		/// <param name="writer"></param>
		public static void A(jPc writer, int type, Rh<string> names, Rh<string> values, Rh<string> namespaces) {
			if (writer == null) {
				throw new cD("Writer must be set");
			}
			if (names == null || values == null || namespaces == null) {
				throw new cD("names, values and namespaces should not be null");
			}

			if (type == jPU.TypeElement || type == jPU.TypeAttribute || type == jPU.TypeEndElement) {
				for (int k = 0; k < names.m(); k++) {
					string name = names.i(k);
					string value = k < values.m() ? values.i(k) : null;
					string ns = k < namespaces.m() ? namespaces.i(k) : null;
					if (type == jPU.TypeElement) {
						if (value == null) {
							writer.C(name, ns);
						} else {
							writer.x(name, ns, value);
						}
					} else if (type == jPU.TypeAttribute && value != null) {
						writer.y(name, ns, value);
					} else if (type == jPU.TypeEndElement) {
						writer.f();
					}
				}

				if (type == jPU.TypeEndElement && names.m() <= 0) {
					// End the current one.
					writer.f();
				}
			} else {
				for (int k = 0; k < values.m(); k++) {
					string value = values.i(k);
					if (type == jPU.TypeString) {
						writer.N(value);
					} else if (type == jPU.TypeCharacterSection) {
						writer.t(value);
					} else if (type == jPU.TypeComment) {
						writer.p(value);
					} else if (type == jPU.TypeRaw) {
						writer.U(value);
					}
				}
			}
		}

		/// <summary>For the opening/writing of either an input or output.</summary>
		public static readonly int ModeWrite = 2;

		/// <summary>For opening/reading with an input.</summary>
		public static readonly int ModeRead = 1;

		/// <summary>Input is written as element</summary>
		public static readonly int TypeElement = 1;

		/// <summary>To close a started element</summary>
		public static readonly int TypeEndElement = 2;

		/// <summary>Input is written as attribute</summary>
		public static readonly int TypeAttribute = 3;

		/// <summary>Input is written as unparsed text</summary>
		public static readonly int TypeString = 4;

		/// <summary>Input is written as a character data section</summary>
		public static readonly int TypeCharacterSection = 5;

		/// <summary>Input is written as a comment</summary>
		public static readonly int TypeComment = 6;

		/// <summary>Input is written as raw text</summary>
		public static readonly int TypeRaw = 7;

		private static int lastHandle = 0;

		/// <summary>Hold the open readers and writers.</summary>
		private static RV handles = new RV();

		private static object syncRoot = new object();
	}
}
