using System;

namespace dfo150k {
	/// <summary>
	/// Wrapper handler. Used to wrap the low level XML 
	/// lexer in order to make it available in taps.
	/// </summary>
	class jPN : jPV, IDisposable {
		/// <summary>The default constructor.</summary>
		public jPN() : this(null) { }

		/// <summary>The internal XML lexer.</summary>
		private jUD lexer = null;

		/// <summary>A content handler for XML events.</summary>
		private jDt contentHandler = null;

		/// <summary>Constructor for build lexer.</summary>
		/// <param name="handler">Content handler for XML events.</param>
		public jPN(jDt handler) {
			contentHandler = handler;
			try {
				lexer = new jUD(this, this);

				// Enable validation or not.
				lexer.f(true);
				lexer.O(true);
				lexer.hK(true);

				lexer.hr("");
			} catch (jbM e) {
			}
		}

		/// <summary>
		/// Dispose overide.
		/// </summary>
		public void Dispose() {
			if (lexer != null) {
				lexer.Dispose();
				lexer = null;
			}
		}

		#region "XMLDocument"
		/// <summary>
		/// Validation
		/// </summary>
		/// <param name="validate"></param>
		public void L(bool validate) {
			try {
				lexer.f(validate);
			} catch (jbM e1) {
				throw new jAc(e1);
			}
		}

		/// <summary>
		/// Get attribute number
		/// </summary>
		/// <returns></returns>
		public int f() {
			int result = lexer.U().Count;
			return result;
		}

		/// <summary>
		/// Get attribute name
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string X(int index) {
			string result = ((jUG)lexer.U()[index]).f();
			return result;
		}

		/// <summary>
		/// Get attribute type
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string H(int index) {
			string result = ((jUG)lexer.U()[index]).C();
			return result;
		}

		/// <summary>
		/// Get element number
		/// </summary>
		/// <returns></returns>
		public int m() {
			int result = lexer.N().Count;
			return result;
		}

		/// <summary>
		/// Get element name(qualified name)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string p(int index) {
			string result = ((jUe)lexer.N()[index]).f();
			return result;
		}

		/// <summary>
		/// Get element local name
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string O(int index) {
			string result = ((jUe)lexer.N()[index]).m();
			return result;
		}

		/// <summary>
		/// Get element uri
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string k(int index) {
			string result = ((jUe)lexer.N()[index]).B();
			return result;
		}

		/// <summary>
		/// Get element value
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string t(int index) {
			string result = ((jUe)lexer.N()[index]).L();
			return result;
		}

		/// <summary>
		/// Get evdefen number
		/// </summary>
		/// <returns></returns>
		public int B() {
			int result = lexer.q().Count;
			return result;
		}

		/// <summary>
		/// Get evdefen local name
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string N(int index) {
			string result = ((jUL)lexer.q()[index]).X();
			return result;
		}

		/// <summary>
		/// Get evdefen prefixed name
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string q(int index) {
			string result = ((jUL)lexer.q()[index]).G();
			return result;
		}

		/// <summary>
		/// Get evdefen uri
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string U(int index) {
			string result = ((jUL)lexer.q()[index]).y();
			return result;
		}

		/// <summary>
		/// Get evdefen name(local name + prefixed name)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string y(int index) {
			string result = ((jUL)lexer.q()[index]).q();
			return result;
		}

		/// <summary>
		/// Get the uri of the current element.
		/// </summary>
		/// <returns></returns>
		public string L() {
			string result = lexer.vX();
			return result;
		}

		/// <summary>
		/// Get the system identifier of entity
		/// </summary>
		/// <returns></returns>
		public string a() {
			string result = lexer.vH();
			return result;
		}

		/// <summary>
		/// Get public identifier of the entity.
		/// </summary>
		/// <returns></returns>
		public string i() {
			string result = lexer.vp();
			return result;
		}

		/// <summary>
		/// Get the content of processing instruction.
		/// </summary>
		/// <returns></returns>
		public string H() {
			string result = lexer.vt();
			return result;
		}

		/// <summary>
		/// Set the character encoding to use when parsing the document
		/// </summary>
		/// <param name="value"></param>
		public void vI(string value) {
			try {
				lexer.hr(value);
			} catch (jbM e) {
				throw new jAc(e);
			}
		}

		/// <summary>
		/// Get encoding
		/// </summary>
		/// <returns></returns>
		public string y() {
			string result = lexer.vO();
			return result;
		}

		/// <summary>
		/// Get the qualified name (may be empty if namespace processing is not being performed)
		/// </summary>
		/// <returns></returns>
		public string p() {
			string result = lexer.vL();
			return result;
		}

		/// <summary>
		/// Get local name
		/// </summary>
		/// <returns></returns>
		public string Wx() {
			string result = lexer.vk();
			return result;
		}

		/// <summary>
		/// Get the value of the attribute local name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public string Z(string name) {
			try {
				return lexer.L(name);
			} catch (jbM e) {
				throw new jAc(e);
			}
		}

		/// <summary>
		/// Evaluate the xpath expression.
		/// </summary>
		/// <param name="xpath"></param>
		/// <returns></returns>
		public bool vW(string xpath) {
			try {
				return lexer.D(xpath);
			} catch (jbM e) {
				throw new jAc(e);
			}
		}

		/// <summary>
		/// URL to open as an input source.
		/// </summary>
		/// <param name="systemId"></param>
		public void vF(string systemId) {
			try {
				lexer.G(systemId);
			} catch (jbM e) {
				throw new jAc(e);
			}
		}

		/// <summary>
		/// XML document to open as an input source.
		/// </summary>
		/// <param name="text"></param>
		public void vL(string text) {
			try {
				lexer.m(text);
			} catch (jbM e) {
				throw new jAc(e);
			}
		}

		/// <summary>
		/// Parse the XML document.
		/// </summary>
		public void j() {
			try {
				lexer.k();
			} catch (jbM e) {
				throw new jAc(e);
			}
		}
		#endregion "XMLDocument"

		#region "ContentHandler"
		/// <summary>
		/// Receive notification of character data.
		/// </summary>
		/// <param name="text"></param>
		public virtual void Wo(byte[] text) {
			if (contentHandler != null) {
				contentHandler.QK(text);
			}
		}

		/// <summary>
		/// Receive notification of empty tag.
		/// </summary>
		/// <param name="name"></param>
		public virtual void Wx(string name) {
			if (contentHandler != null) {
				contentHandler.Qb(name);
			}
		}

		/// <summary>
		/// Receive notification of the beginning of an element.
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="lName"></param>
		/// <param name="qName"></param>
		/// <param name="hasMoreAttri"></param>
		public virtual void M(string uri, string lName, string qName, bool hasMoreAttri) {
			if (contentHandler != null) {
				contentHandler.F(uri, lName, qName, hasMoreAttri);
			}
		}

		/// <summary>
		/// Receive notification of the end of an element.
		/// </summary>
		/// <param name="name"></param>
		public virtual void Wc(string name) {
			if (contentHandler != null) {
				contentHandler.QE(name);
			}
		}

		/// <summary>
		/// Begin prefix-uri mapping scope.
		/// </summary>
		/// <param name="uri"></param>
		public virtual void Wd(int id, string uri) {
			if (contentHandler != null) {
				contentHandler.vI(id, uri);
			}
		}

		/// <summary>
		/// Receive an notification of a processing instruction.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="data"></param>
		public virtual void Wr(string target, string[] data) {
			if (contentHandler != null) {
				contentHandler.vW(target, data);
			}
		}

		/// <summary>
		/// Get notified when EVDEFEN sections begins.
		/// </summary>
		public virtual void WY(string text) {
			if (contentHandler != null) {
				contentHandler.Qh(text);
			}
		}

		/// <summary>
		/// End of prefix-uri mapping scope.
		/// </summary>
		/// <param name="prefix"></param>
		public virtual void Wz(string prefix) {
			if (contentHandler != null) {
				contentHandler.QP(prefix);
			}
		}

		/// <summary>
		/// To record a comment
		/// </summary>
		/// <param name="text"></param>
		public virtual void vg(string text) {
			if (contentHandler != null) {
				contentHandler.QT(text);
			}
		}

		/// <summary>
		/// Receive notification of skipped entity.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="other"></param>
		public virtual void WK(string value, string other) {
			if (contentHandler != null) {
				contentHandler.vv(value, other);
			}
		}
		#endregion "ContentHandler"

		#region "LexicalHandler"
		/// <summary>
		/// Get end notification of an entity.
		/// </summary>
		/// <param name="uri">uri of namespace</param>
		/// <param name="lName">local name</param>
		/// <param name="qName">qualified name</param>
		/// <param name="hasMoreAttri">to show if there are more attributes</param>
		public virtual void l(string uri, string lName, string qName, bool hasMoreAttri) {
			if (contentHandler != null) {
				contentHandler.u(uri, lName, qName, hasMoreAttri);
			}
		}

		/// <summary>
		/// Get the notification for the start tag.
		/// </summary>
		/// <param name="value">qualified name</param>
		/// <param name="other">system id</param>
		public virtual void Wb(string value, string other) {
			if (contentHandler != null) {
				contentHandler.vQ(value, other);
			}
		}
		#endregion "LexicalHandler"
	}
}
