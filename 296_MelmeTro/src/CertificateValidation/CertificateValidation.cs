/*
 * Decides whether a certificate byte array should be accepted by comparing it with an expected
 * value read from the request context, and wraps an XML parser for the same context.
 * ValidateCertificate reads the expected value and decides in one of four ways: shortcut rules for
 * empty, "trusted" and "*" values, a comparison against fields from a certificate manager, a match
 * against PEM text, or a byte-for-byte match against bytes the manager derives from the value. It
 * logs every outcome through LogCertificateDecision before returning. XmlDocumentWrapper builds
 * and feeds its parser in the constructor, and most other members forward one call to that parser.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Security;
using nsoftware.IPWorks;
namespace CertificateValidation {
	internal class CertificateValidator{
		protected internal DigestList primaryBuffer = new DigestList();
		protected internal MelmeTro.RSBContext context = null;
		protected internal byte[] certificateBytes = null;
		protected internal DigestList secondaryBuffer = new DigestList();
		protected internal bool isTrusted = true;
		public CertificateValidator() {
		}
		/// <summary>
		/// Writes one tab-separated line holding the expected value, the certificate and the
		/// decision, but only when the context's "verbosity" input is 4 or more. Any exception,
		/// including one from a null context, is caught and ignored, so logging can never change or
		/// abort a validation result.
		/// </summary>
		public static void LogCertificateDecision(MelmeTro.RSBContext rsbContext, string userCertificate, byte[] serverCertificate, bool accepted) {
			try {
				string logFile = rsbContext.GetInput("logfile");
				if ( ! StringHelper.Hc ( logFile ) ) {
					string verbosityText = rsbContext.GetInput("verbosity");
					int verbosity = StringHelper.HU ( verbosityText, 0 );
					string timestamp = StringHelper.Hk ( StringHelper.t (), StringHelper.v );
					if ( verbosity >= 4 ) {
						string[] parts = { timestamp, "\t4\tUser Authorized SSL Cert: [", userCertificate, "] Server Cert: [", StringHelper.Hk ( serverCertificate ), "] Accepted: ", StringHelper.UZ ( accepted ), "\n" };
						StringHelper.t ( rsbContext, string.Concat(parts), logFile, true );
					}
				}
			}
			catch (Exception) {
			}
		}
		public static string LogFileKey = CommonInfoFragments.B;
		public static string CertificateKeyName = CommonInfoFragments.l+CommonInfoFragments.X;
		public static string ServerCertificateKey = CommonInfoFragments.o;
		public static string UserCertificateKey = CommonInfoFragments.J;
		public static string ConfigKey = CommonInfoFragments.f;
		/// <summary>
		/// Returns defaultAccepted when there is no context, or when the expected value is null,
		/// empty or "trusted" in any letter case. It returns true for "*". Any other value is
		/// matched against the certificate. Any exception during matching rejects the certificate,
		/// even when defaultAccepted is true.
		/// </summary>
		public static bool ValidateCertificate(MelmeTro.RSBContext rsbContext, byte[] serverCertificate, bool defaultAccepted) {
			bool accepted = defaultAccepted;
			string expected = "";
			try {
				expected = rsbContext == null ? "" : rsbContext.GetInput(CommonInfoFragments.a);
				if ( rsbContext == null ) {
					LogCertificateDecision ( rsbContext, expected, serverCertificate, accepted );
					return accepted;
				}
				if ( expected == null || expected.Length == 0 || expected.ToLower ().Equals ( "trusted" ) ) {
					LogCertificateDecision ( rsbContext, expected, serverCertificate, accepted );
					return accepted;
				}
				if ( expected.Equals ( "*" ) ) {
					LogCertificateDecision ( rsbContext, expected, serverCertificate, true );
					return true;
				}
				nsoftware.IPWorksSSL.ECertMgr certManager = new nsoftware.IPWorksSSL.ECertMgr ();
				certManager.q ( serverCertificate );
				// A match on either manager value accepts at once, and the PEM and byte
				// comparisons below are skipped.
				if ( TextHelper.UT ( expected, certManager.ff () ) || TextHelper.UT ( expected, certManager.fo () ) ) {
					accepted = true;
				}
				else if ( expected.StartsWith ( "-----BEGIN RSA PUBLIC KEY-----" ) ) {
					// The expected PEM is stored with spaces in place of line breaks. Turning
					// every space into CRLF also splits the header, so "-----BEGIN RSA PUBLIC
					// KEY-----" becomes "-----BEGIN\r\nRSA\r\nPUBLIC\r\nKEY-----" until the next
					// line rejoins it.
					string pem = expected.Replace ( " ", "\r\n" );
					pem = pem.Replace ( "\r\nRSA\r\nPUBLIC\r\n", " RSA PUBLIC " );
					if ( pem.StartsWith ( "\r" ) ) {
						pem = TextHelper.Us ( pem, 1 );
					}
					if ( pem.StartsWith ( "\n" ) ) {
						pem = TextHelper.Us ( pem, 1 );
					}
					// The text must end in exactly one CRLF to equal the manager's PEM output, so
					// a trailing break is added when it is missing.
					if ( ! pem.EndsWith ( "\r\n" ) ) {
						pem = pem + "\r\n";
					}
					if ( certManager.fr ().Equals ( pem ) ) {
						accepted = true;
					}
				}
				else if ( expected.StartsWith ( "-----BEGIN CERTIFICATE-----" ) ) {
					string pem = expected.Replace ( " ", "\r\n" );
					// Rejoins "-----BEGIN\r\nCERTIFICATE-----" into "-----BEGIN CERTIFICATE-----"
					// after the spaces were turned into CRLF. The END line is rejoined the same
					// way.
					pem = pem.Replace ( "\r\nCERTIFICATE", " CERTIFICATE" );
					if ( pem.StartsWith ( "\r" ) ) {
						pem = TextHelper.Us ( pem, 1 );
					}
					if ( pem.StartsWith ( "\n" ) ) {
						pem = TextHelper.Us ( pem, 1 );
					}
					if ( ! pem.EndsWith ( "\r\n" ) ) {
						pem = pem + "\r\n";
					}
					byte[] pemBytes = new ASCIIEncoding ().GetBytes ( pem );
					// The certificate bytes must equal the ASCII bytes of the rebuilt PEM text. A
					// length difference rejects before the loop, and the loop stops at the first
					// differing byte because accepted is part of its condition.
					accepted = pemBytes.Length == serverCertificate.Length;
					for ( int i = 0; accepted && i < serverCertificate.Length; i++ ) {
						if ( serverCertificate[i] != pemBytes[i] ) {
							accepted = false;
						}
					}
				}
				else {
					accepted = true;
					certManager = new nsoftware.IPWorksSSL.ECertMgr ();
					// The expected value is given to a fresh manager, and the bytes it yields are
					// compared with the certificate using the same length check and early-exit
					// loop as the PEM branch.
					certManager.t ( expected );
					byte[] expectedBytes = certManager.fp ();
					accepted = expectedBytes.Length == serverCertificate.Length;
					for ( int i = 0; accepted && i < serverCertificate.Length; i++ ) {
						if ( serverCertificate[i] != expectedBytes[i] ) {
							accepted = false;
						}
					}
				}
			}
			catch (Exception) {
				accepted = false;
			}
			// Every path that reaches this point is logged here. Each early return above logs for
			// itself.
			LogCertificateDecision ( rsbContext, expected, serverCertificate, accepted );
			return accepted;
		}
	}
	internal class XmlDocumentWrapper{
		protected internal MelmeTro.RSBContext requestContext;
		protected internal EXMLp xmlParser;
		public static string RootPath = "/";
		private string[] attributeNames = null;
		protected internal XmlDocumentWrapper() {
		}
		/// <summary>
		/// Creates the parser, configures it to cache content, loads the input and sets the base
		/// path to "//". With a non-null context it also collects the input item's "attr#"
		/// attribute names.
		/// </summary>
		public XmlDocumentWrapper(MelmeTro.RSBContext context, string input) {
			requestContext = context;
			xmlParser = new EXMLp();
			xmlParser.q ( true );
			xmlParser.dt ( "CacheContent=true" );
			xmlParser.dq ( input );
			SetBasePath ( "//" );
			if ( requestContext != null ) {
				attributeNames = requestContext.GetInputItem ().ListAttrs ( "attr#" );
			}
		}
		public virtual int GetNodeCount() {
			int result = xmlParser.fr();
			return result;
		}
		public virtual string GetNodeName(int index) {
			string result = xmlParser.C ( index );
			return result;
		}
		public virtual string GetNodeValue(int index) {
			string result = xmlParser.P ( index );
			return result;
		}
		public virtual string GetNodeType(int index) {
			string result = xmlParser.j ( index );
			return result;
		}
		public virtual string GetNodePrefix(int index) {
			string result = xmlParser.m ( index );
			return result;
		}
		public virtual int GetAttributeCount() {
			int result = xmlParser.ff();
			return result;
		}
		public virtual string GetNodeNamespace(int index) {
			string result = xmlParser.I ( index );
			return result;
		}
		public virtual string GetNodeLocalName(int index) {
			string result = xmlParser.x ( index );
			return result;
		}
		public virtual string GetNodeDepth(int index) {
			string result = xmlParser.b ( index );
			return result;
		}
		public virtual string GetNodeParent(int index) {
			string result = xmlParser.S ( index );
			return result;
		}
		public virtual string GetCurrentPath() {
			string result = xmlParser.fo();
			return result;
		}
		public virtual string GetDocumentText() {
			string result = xmlParser.fJ();
			return result;
		}
		public virtual string GetEncoding() {
			string result = xmlParser.fl();
			return result;
		}
		public virtual string GetSchemaLocation() {
			string result = xmlParser.fX();
			return result;
		}
		public virtual void SetBasePath(string path) {
			xmlParser.z ( path );
		}
		public virtual bool HasXPath(string path) {
			// Sends the query "HasXPath=" followed by the path to the parser, then passes the
			// reply and false to a helper to get the result.
			bool result = StringHelper.Hc ( xmlParser.dt ( "HasXPath=" + path ), false );
			return result;
		}
		public virtual string GetQualifiedName() {
			string result = xmlParser.fB();
			return result;
		}
		public virtual string GetBaseUri() {
			string result = xmlParser.fa();
			return result;
		}
		public virtual string GetNamespaceDeclaration() {
			string result = xmlParser.fk();
			return result;
		}
		public virtual string GetTextAt(int index) {
			string result = xmlParser.V ( index );
			return result;
		}
		public virtual int GetChildCount() {
			int result = xmlParser.fp();
			return result;
		}
		public virtual string GetNodeXml(int index) {
			string result = xmlParser.R ( index );
			return result;
		}
	}
}
