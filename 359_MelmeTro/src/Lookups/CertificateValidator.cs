/*
 * Decides whether a server certificate is accepted by comparing it with a trusted value read from
 * the context's inputs, then logs the decision. ValidateServerCertificate chooses a comparison
 * from the form of the trusted value, and every path through it calls LogCertificateResult before
 * returning. The logging step catches all exceptions, so a logging failure never changes the
 * result.
 */
using System;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using MelmeTro;
using System.Text;
using System.Net.Security;

using nsoftware.IPWorksSSL;

namespace Lookups {
  internal class CertificateValidator {
    public static string LogFileKey = InputNameConstants.L;
    public static string ServerCertKey = InputNameConstants.s + InputNameConstants.o;
    public static string VerbosityKey = InputNameConstants.y;
    public static string AcceptedKey = InputNameConstants.N;
    public static string SourceKey = InputNameConstants.b;

    protected internal ColumnList ContextInputs = new ColumnList();
    protected internal RSBContext Context = null;
    protected internal byte[] ServerCertificate = null;
    protected internal ColumnList CertificateInputs = new ColumnList();
    protected internal bool IsEnabled = true;
    private string trustedCerts = null;
    private string storedValue1 = null;
    private string storedValue2 = null;
    private string storedValue3 = null;
    private string storedValue4 = null;
    private bool useSystemStore = true;
    /// <summary>
    /// Writes one tab-separated line only when a log file input is set and the verbosity taken from
    /// the input is at least 4. Lower values, such as "3", write nothing. Any exception is
    /// swallowed, including the one raised when a null context reaches context.GetInput.
    /// </summary>
    public static void LogCertificateResult(RSBContext context, string userCert, byte[] serverCert, bool accepted) {
			try{
				string logFile = context.GetInput("logfile");
				if (!Conversions.WA(logFile)){
					string verbosityText = context.GetInput("verbosity");
					int verbosity = Conversions.WD(verbosityText, 0);
					string timestamp = Conversions.WX(Conversions.WD(), Conversions.crl);
					if (verbosity >= 4){
						Conversions.r(context, timestamp + "\t4\tUser Authorized SSL Cert: [" + userCert + "] Server Cert: [" + Conversions.Wp(serverCert) + "] Accepted: " + Conversions.DZ(accepted) + "\n", logFile, true);
					}
				}
			}catch(Exception){}
    }
    /// <summary>
    /// Returns defaultResult unchanged when context is null or the trusted input is null, empty or
    /// "trusted" in any case, and "*" accepts any certificate. Otherwise the first matching branch
    /// decides: Dt against by() or bN() of the loaded certificate, an RSA public key block, a PEM
    /// certificate block, or, last, the trusted text loaded into a second ECertMgr whose bu() bytes
    /// must equal serverCert byte for byte.
    /// </summary>
    public static bool ValidateServerCertificate(RSBContext context, byte[] serverCert, bool defaultResult) {
      bool accepted = defaultResult;
      string trusted = "";
      try{
				trusted = context == null ? "" : context.GetInput(InputNameConstants.p);
				if (context == null){
					LogCertificateResult(context, trusted, serverCert, accepted);
					return accepted;
				}
				if (trusted == null || trusted.Length <= 0 || trusted.ToLower().Equals("trusted")){
					LogCertificateResult(context, trusted, serverCert, accepted);
					return accepted;
				}
				if (trusted.Equals("*")){
					
					LogCertificateResult(context, trusted, serverCert, true);
					return true;
				}
				ECertMgr certMgr = new ECertMgr();
				certMgr.bm(serverCert);
				if (CertificateTextHelper.Dt(trusted, certMgr.by())){
					accepted = true;
				}else if (CertificateTextHelper.Dt(trusted, certMgr.bN())){
					accepted = true;
				}else if (trusted.StartsWith("-----BEGIN RSA PUBLIC KEY-----")){
					// Spaces become CRLF and the split header words are joined again, so
					// "-----BEGIN RSA PUBLIC KEY----- AB" becomes "-----BEGIN RSA PUBLIC
					// KEY-----\r\nAB\r\n". The trailing CRLF is required for the exact match
					// against certMgr.bb().
					string text = trusted.Replace(" ", "\r\n");
					text = text.Replace("\r\nRSA\r\nPUBLIC\r\n", " RSA PUBLIC ");
					if (text.StartsWith("\r")){
						text = CertificateTextHelper.DQ(text, 1);
					}
					if (text.StartsWith("\n")){
						text = CertificateTextHelper.DQ(text, 1);
					}
					if (!text.EndsWith("\r\n")){
						text += "\r\n";
					}
					if (certMgr.bb().Equals(text)){
						accepted = true;
					}
				}else if (trusted.StartsWith("-----BEGIN CERTIFICATE-----")){
					// "-----BEGIN CERTIFICATE----- AB -----END CERTIFICATE-----" is rebuilt as
					// "-----BEGIN CERTIFICATE-----\r\nAB\r\n-----END CERTIFICATE-----\r\n", and
					// its ASCII bytes are compared with serverCert. A length mismatch rejects the
					// certificate before the loop runs.
					string text = trusted.Replace(" ", "\r\n");
					text = text.Replace("\r\nCERTIFICATE", " CERTIFICATE");
					if (text.StartsWith("\r")){
						text = CertificateTextHelper.DQ(text, 1);
					}
					if (text.StartsWith("\n")){
						text = CertificateTextHelper.DQ(text, 1);
					}
					if (!text.EndsWith("\r\n")){
						text += "\r\n";
					}
					byte[] trustedBytes = new ASCIIEncoding().GetBytes(text);
					accepted = true;
					if (trustedBytes.Length != serverCert.Length){
						accepted = false;
					}else{
						for (int index = 0; index < serverCert.Length; index++){
							if (serverCert[index] != trustedBytes[index]){
								accepted = false;
								break;
							}
						}
					}
				}else{
					accepted = true;
					certMgr = new ECertMgr();
					certMgr.bE(trusted);
					if (certMgr.bu().Length != serverCert.Length){
						accepted = false;
					}else{
						for (int index = 0; index < serverCert.Length; index++){
							if (serverCert[index] != certMgr.bu()[index]){
								accepted = false;
								break;
							}
						}
					}
				}
      }catch(Exception){
				// Any exception in the checks above rejects the certificate instead of falling
				// back to defaultResult.
				accepted = false;
      }
      LogCertificateResult(context, trusted, serverCert, accepted);
      return accepted;
    }
  }
}
