using System;

namespace SalesforceOps{
	/// <summary>
	/// Класс, осуществляющий проверку ssl сертификата источника 
	/// и вывод сведений о нём в выходные параметры.
	/// </summary>
	internal class SslCertificateValidator{

		public static string DefaultSslMode = InputDescriptions.F;
		public static string CertificateHeaderLine = InputDescriptions.l + InputDescriptions.B;
		public static string ConfigSslKey = InputDescriptions.E;
		public static string ConfigTrustKey = InputDescriptions.s;
		public static string ConfigDebugKey = InputDescriptions.M;

		protected internal NodeList sslStatuses = new NodeList();

		protected internal CommandContext outputContext = null;	

		protected internal byte[] certificateBytes = null;
		protected internal NodeList errorMessages = new NodeList();
		protected internal bool suppressErrors = true;
		private string effectiveDate = null;
		private string expirationDate = null;
		private string issuer = null;
		private string subject = null;
		private string serialNumber = null;

		private bool sslEnabled = true;

		public void SetSslEnabled(bool nesting){
			sslEnabled = nesting;
		}

		public void Finish(){
			if(sslEnabled){
				WriteSslInfo();
			}
			WriteErrors();
			outputContext.nD();
		}

        public void WriteField(string name, string value){
			if(sslEnabled){
				WriteSslInfo();
			}
			WriteErrors();
            outputContext.yB(name,value);
        }

		public void WriteSslInfo(){
			if(certificateBytes != null && certificateBytes.Length>0 ){
				if(subject == null){
					CertificateInfo cert = new CertificateInfo();
					cert.EB(certificateBytes);
					effectiveDate = cert.MO();
					this.issuer = cert.Mh();
					this.serialNumber = cert.MZ();
					this.expirationDate = cert.MV();
					subject = cert.EQ();
					
				}
				outputContext.yl("ssl:effectivedate",effectiveDate);
				outputContext.yl("ssl:expirationdate",this.expirationDate);
				outputContext.yl("ssl:issuer",this.issuer);
				outputContext.yl("ssl:subject",subject);
				outputContext.yl("ssl:serialnum",this.serialNumber);
			}
			
			
			if(!ConnectionUtils.xR(outputContext.yA("")) && BoolParser.Ec(outputContext.yA("")) && sslStatuses != null ){
				for(int oq=0;oq<sslStatuses.nA();oq++){
					outputContext.yl("ssl:status#", (string)sslStatuses.nF(oq));
				}
			}
		}

        /// <summary>
        /// Метод <c>WriteErrors</c> ищет и помещает в выходные параметры(outputContext) информацию об ошибках
        /// </summary>
        public void WriteErrors(){
			if(errorMessages != null && !suppressErrors ){
				for(int i=0;i<errorMessages.nA();i++){
					outputContext.yl("error#", (string)errorMessages.nF(i));
				}
			}
		}
		
        /// <summary>
        /// Метод <c>LogCertificateAcceptance</c> осуществляет логирование вызова ssl источника
        /// </summary>
        /// <param name="dictStartup">Объект(CommandContext), содержащий входные параметры</param>
        public static void LogCertificateAcceptance(CommandContext dictStartup, string in_hostname, byte[] byte_cert, bool accepted){
			try{
				string s_logfilename = dictStartup.yA("logfile");
				LogWriter h_log = null;
				if(!ConnectionUtils.xR(s_logfilename)){
					h_log = LogWriter.nF(s_logfilename);
					if(h_log != null){
						h_log.O(4,"User Authorized SSL Cert: [{0}] Server Cert: [{1}] Accepted: {2}",new string[] {in_hostname,ConnectionUtils.xc(byte_cert),ConnectionUtils.xy(accepted)});
					}
				}
			}catch(System.Exception){
				
			}
		}

        /// <summary>
        /// Метод <c>ValidateCertificate</c> осуществляет валидацию серверного сертификата от ssl источника, сравнивает его с доверительным сертификатом из входных параметров
        /// </summary>
        /// <param name="dictStartup">Объект(CommandContext), содержащий входные параметры</param>
        /// <param name="byte_cert">Массив byte[], содержащий серверный ssl сертификат в формате BASE64 кодированной строки</param>
        /// <param name="def_result">Результат сравнения по умолчанию, от источника</param>
		public static bool ValidateCertificate(CommandContext dictStartup, byte[] byte_cert, bool def_result){
			bool accepted = def_result;
			string in_trust = "";
			try{
				if(dictStartup == null){
					return accepted;
				}
				in_trust = dictStartup.yA(InputDescriptions.P);
				if(in_trust == null || in_trust.Length == 0 || in_trust.ToLower().Equals("trusted")){
					LogCertificateAcceptance(dictStartup,in_trust,byte_cert,accepted);
					return accepted;
				}else if(in_trust.Equals("*")){
					//accept all certificates
					LogCertificateAcceptance(dictStartup,in_trust,byte_cert,true);
					return true;
				}
				// compare the certificates.
				CertificateInfo q = new CertificateInfo();
				q.EB(byte_cert);
				if(StringUtil.nl(in_trust,q.Ey())){
					accepted = true;
				}else if(StringUtil.nl(in_trust,q.En())){
					accepted = true;
				}else if(in_trust.StartsWith("-----BEGIN RSA PUBLIC KEY-----")){
					// need to see if it starts with the begin and end bits
					// and replace the SPACES which were put here by various
					// agents with CRLF.
					string Eh = in_trust.Replace(" ","\r\n");
					Eh = Eh.Replace("\r\nRSA\r\nPUBLIC\r\n"," RSA PUBLIC ");
					if (Eh.StartsWith("\r")){
						Eh = StringUtil.ns(Eh,1);
					}
					if (Eh.StartsWith("\n")){
						Eh = StringUtil.ns(Eh,1);
					}
					if (!Eh.EndsWith("\r\n")){
						Eh += "\r\n";
					}
					
					if(q.MG().Equals(Eh)){
						accepted = true;
					}
				}else if(in_trust.StartsWith("-----BEGIN CERTIFICATE-----")){
					// Ugh.. another ASCII cert.  Fix it up too in the same manner.
					string Eh = in_trust.Replace(" ","\r\n");
					Eh = Eh.Replace("\r\nCERTIFICATE"," CERTIFICATE");
					if (Eh.StartsWith("\r")){
						Eh = StringUtil.ns(Eh,1);
					}
					if (Eh.StartsWith("\n")){
						Eh = StringUtil.ns(Eh,1);
					}
					if (!Eh.EndsWith("\r\n")){
						Eh += "\r\n";
					}
					byte[] ptJ;
					ptJ = new System.Text.ASCIIEncoding().GetBytes(Eh);
					
					accepted = true;
					if(ptJ.Length != byte_cert.Length){
						accepted = false;
					}else{
						for(int ol=0; ol<byte_cert.Length; ol++){
							if(byte_cert[ol] != ptJ[ol]){
								accepted = false;
								break;
							}
						}
					}
				}else{
					// ok - its a base64 encoded cert then.  
					// convert it and test each byte.
					accepted = true;
					q = new CertificateInfo();
					q.El(in_trust);
					if(q.Mi().Length != byte_cert.Length){
						accepted = false;
					}else{
						for(int ol=0; ol<byte_cert.Length; ol++){
							if(byte_cert[ol] != q.Mi()[ol]){
								accepted = false;
								break;
							}
						}
					}
				}
			}catch(System.Exception){
				accepted = false;
			}
			
			LogCertificateAcceptance(dictStartup,in_trust,byte_cert,accepted);
			return accepted;
		}
	}
}
