/*
 * Turns SSL handshake and transfer callbacks into outputs on an RSBContext.
 * FireSSLServerAuthentication runs ValidateServerCertificate, which checks the server certificate
 * against a trust setting read from the context and logs each decision. It then stores the
 * certificate and the verdict in instance fields. FireSSLStatus and FireError collect messages in
 * lists that PublishOutput later writes as repeated outputs, certificate details first and then
 * errors, before pushing the item. Errors are written only while CertificateAccepted is false.
 */
namespace App.Pairs
{
    using System;
    using nsoftware.IPWorksSSL;
    using MelmeTro;
    public class SslCertificateHandler //events
    {
		/// <summary>
		/// Certificate details and collected errors are set on the context before PushItem, so they
		/// are in place when the item is pushed.
		/// </summary>
		public void PublishOutput() {
			if (showSslOutputs) ApplySslOutputs();
			ApplyErrorOutputs();
			Context.PushItem();
		}
		/// <summary>
		/// Same sequence as the parameterless overload, but the item is pushed with an explicit
		/// name and value.
		/// </summary>
		public void PublishOutput(string name, string value) {
			if (showSslOutputs) ApplySslOutputs();
			ApplyErrorOutputs();
			Context.PushItem(name, value);
		}
		public void ApplySslOutputs() {
			ECertMgr certMgr;
			int i;
			// Skipped until a handshake callback has stored the server certificate. The five
			// values are read from the certificate once and cached in fields. The subject field
			// doubles as the already-loaded flag, so later calls only republish the cached values.
			if (ServerCertificate != null && ServerCertificate.Length > 0) {
				if (subject == null) {
					certMgr = new ECertMgr();
					certMgr.LoadCertificateFromBytes(ServerCertificate);
					effectiveDate = certMgr.GetSubject();
					issuer = certMgr.GetSerialNumber();
					serialNumber = certMgr.GetValidTo();
					expirationDate = certMgr.GetIssuer();
					subject = certMgr.GetPublicKey();
				}
				Context.SetOutput("ssl:effectivedate", effectiveDate);
				Context.SetOutput("ssl:expirationdate", expirationDate);
				Context.SetOutput("ssl:issuer", issuer);
				Context.SetOutput("ssl:subject", subject);
				Context.SetOutput("ssl:serialnum", serialNumber);
			}
			// Statuses are written only when the showsslstatus input passes the ApiHelper.jI check
			// and reads as true through GetAsBool. Each SslStatuses entry goes to the repeated
			// ssl:status# output.
			if (!ApiHelper.jI(Context.GetInput("showsslstatus")) && MelmeTro.RSBUtils.GetAsBool(Context.GetInput("showsslstatus")) && SslStatuses != null) {
				for (i = 0; i < SslStatuses.qf(); i++) {
					Context.SetOutput("ssl:status#", (string) SslStatuses.qr(i));
				}
			}
		}
		public void ApplyErrorOutputs() {
			int i;
			// CertificateAccepted starts true, so errors are emitted only after a validation has
			// rejected the server certificate.
			if (Errors != null && !CertificateAccepted) {
				for (i = 0; i < Errors.qf(); i++) {
					Context.SetOutput("error#", (string) Errors.qr(i));
				}
			}
		}
		/// <summary>
		/// Appends one tab-separated line to the logfile input when the verbosity level from
		/// ApiHelper.b is 4 or more. The line holds the timestamp, level 4, the trusted value, the
		/// server certificate and the decision. Every exception inside is swallowed, so logging
		/// cannot change the validation result or abort the callback.
		/// </summary>
		public static void LogCertificateDecision(RSBContext context, string trustedCert, byte[] serverCert, bool accepted) {
			string logFile;
			string verbosity;
			int level;
			string timestamp;
			try {
				logFile = context.GetInput("logfile");
				if (!ApiHelper.jI(logFile)) {
					verbosity = context.GetInput("verbosity");
					level = ApiHelper.b(verbosity, 0);
					timestamp = ApiHelper.kT(ApiHelper.jq(), ApiHelper.cps);
					if (level >= 4) {
						ApiHelper.I(context, timestamp + "\t4\tUser Authorized SSL Cert: [" + trustedCert + "] Server Cert: [" + ApiHelper.jt(serverCert) + "] Accepted: " + ApiHelper.jY(accepted) + "\n", logFile, true);
					}
				}
			} catch {
			}
		}
		/// <summary>
		/// Returns defaultAccepted unchanged when there is no context, or when the trust input is
		/// empty or "trusted" in any letter case, and returns true for "*". Otherwise the input is
		/// tested against the certificate's thumbprint and store name. Next it is treated as PEM
		/// text, and failing both PEM prefixes, as a certificate file path whose bytes must equal
		/// serverCert. Any exception yields false, and every path logs its decision before
		/// returning.
		/// </summary>
		public static bool ValidateServerCertificate(RSBContext context, byte[] serverCert, bool defaultAccepted) {
			bool accepted = defaultAccepted;
			string trusted = "";
			ECertMgr certMgr;
			string pem;
			byte[] pemBytes;
			int i;

			try {
						
				trusted = context == null ? "" : context.GetInput(CommonConstants.A);
				if (context == null) {
					LogCertificateDecision(context, trusted, serverCert, accepted);
					return accepted;
				}
				if (trusted == null || trusted.Length == 0 || trusted.ToLower().Equals("trusted")) {
					LogCertificateDecision(context, trusted, serverCert, accepted);
					return accepted;
				}
				if (trusted.Equals("*")) {
					LogCertificateDecision(context, trusted, serverCert, true);
					return true;
				}
				certMgr = new ECertMgr();
				certMgr.LoadCertificateFromBytes(serverCert);
				if (StringHelper.qx(trusted, certMgr.GetThumbprint()) == true) accepted = true;
				else if (StringHelper.qx(trusted, certMgr.GetStoreName()) == true) accepted = true;
				else if (trusted.StartsWith("-----BEGIN RSA PUBLIC KEY-----")) {
					// Space-separated PEM text is rebuilt into CRLF lines. "-----BEGIN RSA PUBLIC
					// KEY----- AAA" first becomes
					// "-----BEGIN\r\nRSA\r\nPUBLIC\r\nKEY-----\r\nAAA", and the next Replace
					// restores the header words, giving "-----BEGIN RSA PUBLIC KEY-----\r\nAAA".
					// The END line is restored the same way.
					pem = trusted.Replace(" ", "\r\n");
					pem = pem.Replace("\r\nRSA\r\nPUBLIC\r\n", " RSA PUBLIC ");
					if (pem.StartsWith("\r")) pem = StringHelper.qt(pem, 1);
					if (pem.StartsWith("\n")) pem = StringHelper.qt(pem, 1);
					if (!(pem.EndsWith("\r\n"))) pem += "\r\n";
					if (certMgr.GetValidFrom().Equals(pem)) accepted = true;
				} else if (trusted.StartsWith("-----BEGIN CERTIFICATE-----")) {
					pem = trusted.Replace(" ", "\r\n");
					// Same rebuild for a certificate: "-----BEGIN\r\nCERTIFICATE-----" becomes
					// "-----BEGIN CERTIFICATE-----" again.
					pem = pem.Replace("\r\nCERTIFICATE", " CERTIFICATE");
					if (pem.StartsWith("\r")) pem = StringHelper.qt(pem, 1);
					if (pem.StartsWith("\n")) pem = StringHelper.qt(pem, 1);
					if (!(pem.EndsWith("\r\n"))) pem += "\r\n";
					// The rebuilt text is compared byte for byte, as ASCII, with the encoded
					// server certificate. A length difference rejects without scanning.
					pemBytes = new System.Text.ASCIIEncoding().GetBytes(pem);
					accepted = true;
					if (pemBytes.Length != serverCert.Length) {
						accepted = false;
					} else {
						for (i = 0; i < serverCert.Length; i++) {
							if (serverCert[i] != pemBytes[i]) {
								accepted = false;
								break;
							}
						}
					}
				} else {
					// Any other value is taken as a certificate file path. If loading throws, the
					// catch below rejects the certificate.
					accepted = true;
					certMgr = new ECertMgr();
					certMgr.LoadCertificateFromFile(trusted);
					if (certMgr.GetCertificateBytes().Length != serverCert.Length) {
						accepted = false;
					} else {
						for (i = 0; i < serverCert.Length; i++) {
							if (serverCert[i] != certMgr.GetCertificateBytes()[i]) {
								accepted = false;
								break;
							}
						}
					}
				}                
			} catch {
				accepted = false;
			}
			LogCertificateDecision(context, trusted, serverCert, accepted);
			return accepted;
		}
        public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
        }
        /// <summary>
        /// Adds the message as a repeated log# output when showlog reads as true. Failures are
        /// ignored.
        /// </summary>
        public void LogMessage(int level, string message) {
			try {
				if (!ApiHelper.jI(Context.GetInput("showlog"))) {
					if (MelmeTro.RSBUtils.GetAsBool(Context.GetInput("showlog"))) {
						Context.SetOutput("log#", message);
					}
				}
			} catch {}
        }
        public void FireStartTransfer(int direction) {
        }
        public void OnTransferProgress(int direction, long bytesTransferred, int percentDone) {
        }
        public void FireEndTransfer(int direction) {
        }
        public void FireError(int errorCode, string description) {
            // Collected errors are written by ApplyErrorOutputs only after a rejection.
            Errors.Add(description);
        }
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			try {
				// accept[0] carries the incoming verdict in as the default and the final verdict
				// out. CertificateAccepted keeps a copy that gates error output, and the
				// certificate is stored for ApplySslOutputs.
				CertificateAccepted = accept[0] = ValidateServerCertificate(Context, certEncoded, accept[0]);
				ServerCertificate = certEncoded;
			} catch {}
        }
        public void FireSSLStatus(string message) {
            SslStatuses.Add(message);
        }

        public static string StatusInputKey = CommonConstants.W;
        public static string LogInputKey = CommonConstants.com + CommonConstants.r;
        public static string SslVerifyKey = CommonConstants.L;
        public static string CertOutputKey = CommonConstants.M;
        public static string TrustedInputKey = CommonConstants.B;

        protected internal EntryList SslStatuses = new EntryList();
        protected internal RSBContext Context = null;
        protected internal byte[] ServerCertificate = null;
        protected internal EntryList Errors = new EntryList();
        protected internal bool CertificateAccepted = true;
        private string effectiveDate = null;
        private string expirationDate = null;
        private string issuer = null;
        private string subject = null;
        private string serialNumber = null;
        private bool showSslOutputs = true;
    }
}
