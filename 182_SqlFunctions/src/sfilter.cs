/*
 * Runs a TLS session over an IRecordTransport using the Windows SSPI status codes and calls that
 * the SSLSockFilter, WinSSL and CertLib wrappers expose. Inbound network bytes enter through
 * Write, are appended to one shared buffer, and Decrypt drives them through PerformHandshake until
 * the handshake finishes and through GetEncryptedData afterwards. Decrypted bytes are then handed
 * to transport.la or taken by Read. Outbound data goes through Send, which encrypts in chunks once
 * the session is secured. The expected order is the setters, then BeginHandshake, then Write and
 * Send; Send needs the sizes that GetStreamSizes records when the handshake succeeds.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using nsoftware.Sys.Internal.Public;
using System.Security.Cryptography;

namespace SqlFunctions
{
    /// <summary>
    /// Besides its own public methods, the type relies on SetError and ThrowPendingErrors, which it
    /// calls but does not declare.
    /// </summary>
    internal sealed class SslChannel : ConnectionOwner, TlsProtocolBase{
		// FORCE_GENERIC_SCHANNEL: this will work around the spurious 'QUIET' alert errors
		// that happen with Windows XP and WS3, and should have no other effect.
		private static bool FORCE_GENERIC_SCHANNEL = false;
		// ForcedGenericSchannel: same as above, but off unless forced. Keep it in sync.
		private static bool ForcedGenericSchannel = false;
		// static initialization: only do version-sensitive initialization once
		static SslChannel()
		{
			// this part of the static initialization sets the FORCE variables, just once
			FORCE_GENERIC_SCHANNEL = false;
			ForcedGenericSchannel = false; // keep in sync

			Version ver = Environment.OSVersion.Version;
			// Only version 5.1 turns the workaround on; every other version leaves both flags
			// false, so the alert check in GetEncryptedData is skipped there.
			if ( (ver.Major == 5) && (ver.Minor == 1) )// Win XP
			{
				FORCE_GENERIC_SCHANNEL = true;
				ForcedGenericSchannel = false;
			}

		}

		/// <summary>
		/// Request flags passed to every context call and alert build; PerformHandshake may OR one
		/// extra bit into a copy of them.
		/// </summary>
		private const uint ISC_REQ_FLAGS = 0xC11C;
		private const uint ISC_RET_EXTENDED_ERROR = 0x4000;
		private const uint SECBUFFER_DATA = 1;
		/// <summary>
		/// Status codes compared against the results of the SSLSockFilter calls; the negative one
		/// is written unchecked because it does not fit in a signed int as a literal.
		/// </summary>
		private const int SEC_I_CONTINUE_NEEDED = 0x00090312;
		private const int SEC_I_CONTEXT_EXPIRED = 0x00090317;
		private const int SEC_I_INCOMPLETE_CREDENTIALS = 0x00090320;
		private const int SEC_I_RENEGOTIATE = 0x00090321;
		private const int SEC_E_INCOMPLETE_MESSAGE = unchecked((int)0x80090318);
		private const int TLS_ALERT_NO_RENEGOTIATION = 100;

		/// <summary>
		/// Chain-policy error codes that Verify turns into readable text in hosterr.
		/// </summary>
		private const uint CERT_E_EXPIRED = 0x800B0101;
		private const uint CERT_E_VALIDITYPERIODNESTING = 0x800B0102;
		private const uint CERT_E_ROLE = 0x800B0103;
		private const uint CERT_E_PURPOSE = 0x800B0106;
		private const uint CERT_E_UNTRUSTEDROOT = 0x800B0109;
		private const uint CERT_E_CHAINING = 0x800B010A;
		private const uint CERT_E_REVOKED = 0x800B010C;
		private const uint CERT_E_UNTRUSTEDTESTROOT = 0x800B010D;
		private const uint CERT_E_REVOCATION_FAILURE = 0x800B010E;
		private const uint CERT_E_CN_NO_MATCH = 0x800B010F;
		private const uint CERT_E_WRONG_USAGE = 0x800B0110;
		private const uint CRYPT_E_REVOKED = 0x80092010;
		private const uint CRYPT_E_REVOCATION_OFFLINE = 0x80092013;
		private const uint TRUST_E_CERT_SIGNATURE = 0x80096004;
		private const uint TRUST_E_BASIC_CONSTRAINTS = 0x80096019;

		/// <summary>
		/// Protocol and algorithm identifiers used only by GetConnectionInfo to name the negotiated
		/// parameters.
		/// </summary>
		private const int SP_PROT_PCT1_SERVER = 0x1;
		private const int SP_PROT_PCT1_CLIENT = 0x2;
		private const int SP_PROT_SSL2_SERVER = 0x4;
		private const int SP_PROT_SSL2_CLIENT = 0x8;
		private const int SP_PROT_SSL3_SERVER = 0x10;
		private const int SP_PROT_SSL3_CLIENT = 0x20;
		private const int SP_PROT_TLS1_SERVER = 0x40;
		private const int SP_PROT_TLS1_CLIENT = 0x80;
		private const int SP_PROT_TLS1_1_SERVER = 0x100;
		private const int SP_PROT_TLS1_1_CLIENT = 0x200;
		private const int SP_PROT_TLS1_2_SERVER = 0x400;
		private const int SP_PROT_TLS1_2_CLIENT = 0x800;

		private const int CALG_DES = 0x6601;
		private const int CALG_RC2 = 0x6602;
		private const int CALG_3DES = 0x6603;
		private const int CALG_SKIPJACK = 0x660A;
		private const int CALG_CYLINK_MEK = 0x660C;
		private const int CALG_AES_128 = 0x660E;
		private const int CALG_AES_192 = 0x660F;
		private const int CALG_AES_256 = 0x6610;
		private const int CALG_AES = 0x6611;
		private const int CALG_RC4 = 0x6801;
		private const int CALG_MD5 = 0x8003;
		private const int CALG_SHA = 0x8004;
		private const int CALG_SHA_256 = 0x800C;
		private const int CALG_RSA_SIGN = 0x2400;
		private const int CALG_RSA_KEYX = 0xA400;
		private const int CALG_DH_EPHEM = 0xAA02;
		private const int CALG_KEA_KEYX = 0xAA04;

		/// <summary>
		/// handshaking is true while tokens are still being exchanged, handshakeComplete is true
		/// while records can be decrypted, and sessionSecured is true while outbound data must be
		/// encrypted and a close notify can be sent.
		/// </summary>
		private bool handshakeComplete = false;
		private bool sessionSecured = false;
		private bool remoteClosed = false;
		private bool handshaking = false;
		private bool isClient = true;
		private bool renegotiate = false;
		private bool reuseCredentials = false;
		private bool verifyPeer = true;
		private bool noClientAuth = false;
		private bool checkChain = false;
		private bool allowRenegotiation = true;
		private int protocols = 0;
		private int sessionFlags = 0;
		private int policyFlags = 0;
		/// <summary>
		/// The first plainCount bytes of buffer hold decrypted application data, and the bytes from
		/// plainCount up to bufferCount are still undecrypted records. Before the handshake
		/// completes, bufferCount alone counts the raw bytes.
		/// </summary>
		private int plainCount = 0;
		private int bufferCount = 0;
		private int headerSize = 0;
		/// <summary>
		/// Filled in by GetStreamSizes. Send splits data into pieces of at most maxMessageSize and
		/// places each one after headerSize bytes in encryptBuffer.
		/// </summary>
		private int maxMessageSize = 0;
		private int trailerSize = 0;
		private int chainFlags = 0;
		private string hostName = "";
		private string targetHost = "";
		private string appNames = "";
		private byte[] buffer = null;
		private byte[] encryptBuffer = null;
		/// <summary>
		/// sendLock serialises Send, and receiveLock serialises Write together with the Decrypt
		/// pass it starts. Read takes neither lock.
		/// </summary>
		private object sendLock = new object();
		private object receiveLock = new object();
		private CredentialHandle credentials = null;
        private SecHandle context = null;
		private Certificate certificate = null;
		private IRecordTransport transport = null;
		private ICertificateHandler handler = null;

		/// <summary>
		/// sflags becomes the chain-policy flags used by Verify, and bverify becomes the flags used
		/// to build the certificate chain.
		/// </summary>
		public SslChannel(bool isclient, bool noclientauth, int sprotocols, string anames, int sflags, bool reusecredentials, int bverify, bool bverifychain)
			:base(new object())
		{
			isClient = isclient;
			noClientAuth = noclientauth;
			protocols = sprotocols;
			appNames = anames;
			policyFlags = sflags;
			reuseCredentials = reusecredentials;
			chainFlags = bverify;
			checkChain = bverifychain;
		}


		/// <summary>
		/// Frees only the security context; credentials are left alone. Exceptions are swallowed
		/// because a finalizer must not throw.
		/// </summary>
		~SslChannel()
		{
			try {
				DeleteCoreContexts();
			} catch {}
		}


		public void SetHostName(string anames)
		{
			hostName = anames;
		}


		public void SetTargetHost(string cauth)
		{
			targetHost = cauth;
		}


		public void SetVerifyCertificate(bool verify)
		{
			verifyPeer = verify;
		}


        public void SetCertificateSource(Certificate mpcf)
        {
            certificate = mpcf;
        }


		public object GetCredentials()
		{
            return credentials;
		}


        /// <summary>
        /// The cast throws if the object is not a CredentialHandle, so only values obtained from
        /// GetCredentials can be passed back in.
        /// </summary>
        public void SetCredentials(object t)
        {
			credentials = (CredentialHandle)t;
		}


		public void SetSessionFlags(int cflags)
		{
            sessionFlags = cflags;
		}


		public void SetStatusHandler(EntryCache fs)
		{}


		public void SetLogger(ICertificateHandler bt)
		{
			handler = bt;
		}


		public void SetReuseCredentials(bool spersist)
		{
            reuseCredentials = spersist;
		}


		public void SetCheckChain(bool bverifychain)
		{
			checkChain = bverifychain;
		}


		public void SetAllowRenegotiation(bool allow)
		{
            allowRenegotiation = allow;
		}


		public object GetSecurityContext()
		{
            return context;
		}


        /// <summary>
        /// Allocates a new 64 KB buffer on every call, so any bytes left from an earlier session
        /// are dropped. Every exception, including the credential error, is rewrapped in an outer
        /// Asn1Exception.
        /// </summary>
        public void BeginHandshake(IRecordTransport fq)
        {
			transport = fq;
			buffer = new byte[65536];
            remoteClosed = false;
            handshakeComplete = sessionSecured = false;
            handshaking = true;
			IntPtr phCredential;

			try
			{
                // A null certificate source becomes IntPtr.Zero, so credentials are acquired
                // without a local certificate.
                phCredential = (certificate == null)? IntPtr.Zero : certificate.GetNativeHandle();
				
				// Cached credentials are kept only if they were built with exactly the current
				// flags, role, verification settings, protocols, names and certificate handle; any
				// difference disposes them so that new ones are acquired below.
				if (reuseCredentials && credentials != null)
				{
                    if (!credentials.MatchesContext(sessionFlags, isClient, verifyPeer, noClientAuth, protocols, hostName, appNames, phCredential))
                    {
						credentials.Dispose();
						credentials = null;
					}

				}

				if (!reuseCredentials || credentials == null) {

					try
					{
                        SecHandle aq = null;                        
						if (credentials != null)
						{
							credentials.Dispose();
							credentials = null;
						}
                        aq = CertLib.AcquireCredentials(sessionFlags, isClient, verifyPeer, noClientAuth, protocols, hostName, appNames, phCredential, null);
						credentials = new CredentialHandle(aq);
						// Records the settings these credentials were built with, so that
						// MatchesContext can compare them on the next call.
						credentials.SetContext(sessionFlags, isClient, verifyPeer, noClientAuth, protocols, hostName, appNames, phCredential);
					}
					catch (NSSystemException e)
					{
						throw new Asn1Exception(e, 273, e.Message);
					}
				}

				// Only a client sends the first handshake token. A server stays in the handshaking
				// state until the peer's first bytes arrive through Write.
				if (isClient)
				{
					handler.sa("Starting secure channel handshake.");
					StartHandshake();
				}

				// Sets plainCount equal to bufferCount, so no buffered bytes count as decrypted
				// data.
				plainCount = bufferCount;
			}
			catch (Exception e)
			{
				throw new Asn1Exception(e);
			}

		}


		/// <summary>
		/// After the handshake this reports decrypted bytes. With no TLS in progress it reports raw
		/// bytes, and during the handshake it always reports false, because those bytes are tokens
		/// rather than application data.
		/// </summary>
		public bool HasBufferedData()
		{
            if (handshakeComplete)
            {
                return  plainCount > 0;
            }
            else if (!handshaking)
            {
                return  bufferCount > 0;
            }
            else
            {
                return  false;
            }
		}


		/// <summary>
		/// Example: with bufferCount 100, plainCount 40, an empty 1024-byte target at offset 0 and
		/// count 64, count becomes min(1024, 64) = 64 and then min(40, 64) = 40. Forty bytes are
		/// copied out, the other 60 move to the front, and afterwards bufferCount is 60 and
		/// plainCount is 0.
		/// </summary>
		public int Read(byte[] data, int offset, int count)
		{
			count = Math.Min(data.Length - offset, count);

			if (handshakeComplete)
            {
                count = Math.Min(plainCount, count);
            }
            else
            {
                count = Math.Min(bufferCount, count);
			}
			
			Array.Copy(buffer, 0, data, offset, count);
			Array.Copy(buffer, count, buffer, 0, bufferCount - count);

            bufferCount -= count;

            if (handshakeComplete)
            {
                plainCount -= count;
            }
			

			// Once the remote end has closed and every buffered byte has been read, a close notify
			// is sent back and transport.dT(true) is called.
			if ((remoteClosed && bufferCount  == 0))
			{
				SendCloseNotify();
                transport.dT(true);
			}
			
			return  count;
		}


		/// <summary>
		/// The caller's bytes are appended after the bytes already buffered. bufferCount is
		/// advanced later, inside Decrypt, not here.
		/// </summary>
		public void Write(byte[] data, int offset, int count)
		{
			
            lock(receiveLock) {
                Array.Copy(data, offset, buffer, bufferCount, count);
                Decrypt(count);
            }
		}


		/// <summary>
		/// cFromNet is the number of new bytes that Write has just appended; a value of zero marks
		/// end of input from the peer.
		/// </summary>
		private void Decrypt(int cFromNet)
		{
			if (cFromNet == 0)
			{
				// no data from remote end. If we're in handshake stage, this signals an EOF from remote end
				if (handshaking)
				{
					string estr = "Remote end disconnected during SSL handshake.";
					handler.sa(estr);
					this.handshaking = false;
				}
			}
			else
			{
				bufferCount += cFromNet;

				if (handshaking){
					handler.sa("Receiving " + Convert.ToString(cFromNet) + " bytes of handshake data.");
				}

                // Each pass consumes as many complete records as possible. PerformHandshake and
                // GetEncryptedData return true only while undecrypted bytes remain that may still
                // form a record, so an incomplete record ends the loop until more bytes arrive.
                bool more = handshakeComplete || handshaking;
                while(more) {
					// A server reacts to a renegotiation request by going back to the handshaking
					// state inside the loop, so the remaining bytes are read as handshake tokens.
					if (renegotiate && !isClient)
					{
						handshaking = true;
						renegotiate = false;
					}
					
					if (handshaking)
					{
						more = PerformHandshake();
					}
					else if (handshakeComplete)
					{
						more = GetEncryptedData();
					}
				}
			}

			if (renegotiate)
			{
                // A client restarts the handshake itself by sending a new first token; in both
                // roles the handshaking state blocks Send until the handshake finishes.
                if (isClient)
                {
					StartHandshake();
				}
                handshaking = true;
				renegotiate = false;
			}

			if (!handshaking)
			{
				// Offers transport.la either the decrypted prefix or, with no TLS active, all the
				// raw bytes. Whatever it reports as taken is subtracted from both counters and
				// shifted out of the front of the buffer.
				int cTotal = (handshakeComplete)? plainCount : bufferCount;
				int cReceived = transport.la(buffer, 0, cTotal);

                if (handshakeComplete) {
					plainCount -= cReceived;
                }

				bufferCount -= cReceived;
                
				// Bunch the data down
                Array.Copy(buffer, cReceived, buffer, 0, bufferCount);

			}

			if ((remoteClosed && bufferCount == 0))
			{
				transport.dT(true);
			}

		}

		
		/// <summary>
		/// iPartial is passed on to the transport as given when the session is not yet secured;
		/// with encryption on, every record is sent with 1. Values 2 and 3 add a call to
		/// transport.du, with a copy of each plaintext chunk or with null.
		/// </summary>
		public void Send(byte[] baData, int iOffset, int iSize, int iPartial)
		{
			lock (sendLock)
			{

				// A pending error from earlier processing surfaces here first, before anything is
				// sent.
				ThrowPendingErrors();
				
				// While the handshake is running, the data is refused with a WouldBlock socket
				// error, so the caller can retry after the handshake.
				if (handshaking)
					throw new System.Net.Sockets.SocketException((int)System.Net.Sockets.SocketError.WouldBlock);

                if (sessionSecured)
                {
					// encrypt the buffer in chunks of the maximum message size
					while (iSize > 0)
					{
                        // Example: with iSize 40000 and maxMessageSize 16384, the loop sends
                        // chunks of 16384, 16384 and 7232 bytes.
                        int aq = Math.Min(iSize, maxMessageSize);
						
						Array.Copy(baData, iOffset, encryptBuffer, headerSize, aq);
						

						int idVal = 0;
						try
						{
                            // The plaintext was copied in after headerSize bytes so that header
                            // and trailer can be written around it in place. The return value is
                            // the total record length to send.
                            idVal = SSLSockFilter.Encrypt(encryptBuffer, headerSize, trailerSize, aq, context);
						}
						catch (NSSystemException e)
						{
							throw new Asn1Exception(e, 283, e.Message);
						}
						
						transport.i(encryptBuffer, 0, idVal, 1, aq);

                        if (iPartial == 2)
                        {
							byte[] m = new byte[aq];
							Array.Copy(baData, iOffset, m, 0, aq);
							transport.du(m);
                        }
                        else if (iPartial == 3)
                        {
                            transport.du(null);
                        }
						
                        iSize -= aq;
                        iOffset += aq;
					}
					
				}
                
                else
                    transport.i(baData, iOffset, iSize, iPartial, iSize);
			}

		}


		/// <summary>
		/// Produces the client's first token with an empty input. The token is sent only when the
		/// status says the exchange must continue and the output buffer is non-empty, and the
		/// native buffer is always freed after the send attempt.
		/// </summary>
		private void StartHandshake()
		{
            SecBuffer OutBuff;
			OutBuff = new SecBuffer();

			uint fContextAttr = 0;
			ulong tsExpiry = 0;

			uint dwReqFlags = ISC_REQ_FLAGS;

			int idVal = SSLSockFilter.InitalizeSecurityContext(credentials.GetCredentials(), targetHost, dwReqFlags, ref fContextAttr, ref tsExpiry, ref context, ref OutBuff);

			if (idVal == SEC_I_CONTINUE_NEEDED && OutBuff.cbBuffer != 0 && SSLSockFilter.GetPVBuffer(OutBuff) != IntPtr.Zero)
			{
				try
				{
                    if (handler != null)
                    {
						handler.sa("Sending " + Convert.ToString(OutBuff.cbBuffer) + " bytes of handshake data.");
					}
					
					Send(OutBuff);
					handshaking = true;
					
				}
				finally
				{
					SSLSockFilter.FreeContextBuffer(OutBuff);
				}
			}

		}

		// Processes and generates token(s) for inbound token(s).
		// This method will normally send at least 1 token.
		private bool PerformHandshake()
		{
			SecBuffer[] tkin = new SecBuffer[2];
			SecBuffer tkout;
			tkout = new SecBuffer();
			uint status;
	
			uint fContextAttr = 0;
			ulong tsExpiry = 0;

			int secStat = 0;

			status = ISC_REQ_FLAGS;

			// Mode names the peer whose certificate is inspected, so a server reports problems
			// with the "client" certificate.
			bool isServer = !isClient;

			string Mode;
			if (isServer)
            {
				Mode = "client";
			}
			else
            {
				Mode = "server";
            }

			// if it's us running in server mode, ask for the client certificate
			if (isServer && verifyPeer)
				status |= 0x00000002;

			// Consumes the undecrypted bytes from plainCount up to bufferCount. tkin receives any
			// input the call did not use, and tkout receives the reply token.
			secStat = SSLSockFilter.GetSecurityContext(buffer, tkin, status, credentials.GetCredentials(), isServer, bufferCount, plainCount, ref tkout, ref context, ref fContextAttr, ref tsExpiry);


			// If the message was processed successfully we need to send the produced tkout to the other end.
			if (secStat == 0 || secStat == SEC_I_CONTINUE_NEEDED || (secStat < 0 && ((fContextAttr & ISC_RET_EXTENDED_ERROR) != 0)))
			{
				if (tkout.cbBuffer != 0 && SSLSockFilter.GetPVBuffer(tkout) != IntPtr.Zero)
				{

					try
					{
						handler.sa("Sending " + Convert.ToString(tkout.cbBuffer) + " bytes of handshake data.");
						Send(tkout);
					}
					finally
					{
						SSLSockFilter.FreeContextBuffer(tkout);
					}
				}


			}


			// Returning false waits for more bytes, and nothing is discarded, so the partial
			// record is retried when Write appends the rest.
			if (secStat == SEC_E_INCOMPLETE_MESSAGE)
			{
				return false;
			}

			// A failed handshake clears handshaking and reports the error through DoneHandshake,
			// then DiscAndFree sends a close notify if one is possible.
			if (secStat < 0)
			{
				string estr = string.Format("Error during handshake: {0}", NSSystem.FormatMessage(secStat));
				handshaking = false;
				DoneHandshake(new Asn1Exception(276, estr));
				DiscAndFree();
				return false;
			}

			// Sort out the leftovers

			bufferCount = plainCount;

			// Truncates to the decrypted prefix, then lets SaveExtra keep the bytes the call did
			// not use and set bufferCount to cover them.
			SSLSockFilter.SaveExtra(buffer, tkin, ref bufferCount);
				
				
			if (secStat == 0)
			{
				// Okay, the handshake is complete and it was successful.
                if (!isServer || verifyPeer)
                {
					IntPtr hval = IntPtr.Zero;
					string hosterr = null;
					string subject = null;
					string issuer = null;
					string psCertData = null;
					int idVal;

					try
					{
						idVal = SSLSockFilter.QueryContextAttributes(context, ref hval);
						if (idVal != 0)
						{
							string sstr = "Can't find " + Mode + " certificate. Error " + idVal.ToString("X8");
							handler.sa(sstr);
							ReportError(new Asn1Exception(280, sstr));
						}
						else
                        {
							// A server passes an empty name, so no host name is matched against
							// the client certificate, while a client checks the certificate
							// against targetHost.
							idVal = Verify(hval, (isServer) ? "" : targetHost, (uint)((isServer) ? 1 : 2), ref hosterr, ref subject, ref issuer, ref psCertData);
                            if (idVal != 0)
                            {
								string sstr = "Error verifying " + Mode + " certificate: " + idVal.ToString("X8");
								handler.sa(sstr);

								ReportError(new Asn1Exception(280, sstr));
							}


						}

						// The one-element array is passed by reference, so its value after
						// handler.o returns decides the outcome, not idVal. A failed attribute
						// query or a failed verification starts it as false.
						bool[] OKToContinue = new bool[1];
                        OKToContinue[0] = (idVal == 0);

						handler.o(ByteArrayUtils.on(psCertData), subject, issuer, hosterr, OKToContinue);

						if (!OKToContinue[0])
						{
							handler.sa(Mode + " certificate verification failed. Aborting connection...");
							SystemException ex = new SystemException(Mode + " certificate verification failed. Connection aborted.");
							DoneHandshake(ex);
							return false;
						}
					}
					finally
					{
                        if (hval != IntPtr.Zero)
                        {
							WinSSL.CertFreeCertificateContext(hval);
						}
					}
				}
                // State changes before GetStreamSizes and DoneHandshake, so anything they trigger
                // already sees a secured session.
                handshaking = false;
				handshakeComplete = sessionSecured = true;
                
				handler.sa(GetConnectionInfo());
				
				GetStreamSizes();
				DoneHandshake(null);
			}

			// This status returns true so that the Decrypt loop calls PerformHandshake again.
			if (secStat == SEC_I_INCOMPLETE_CREDENTIALS)
			{
			    handler.sa("Client certificate requested from server.");
                return true;
			}

			// Returns true when undecrypted bytes remain after the prefix, so the Decrypt loop
			// keeps processing.
			return bufferCount > plainCount;
		}


		private string GetCertificatePem(IntPtr certContext)
		{
			byte[] der = CertLib.GetDEREncoded(certContext);
			// An empty or null encoding throws an exception without a message, which ends Verify's
			// chain walk.
			if (der == null || der.Length == 0)
			{
				throw new Exception();
			}
			byte[] pem = ByteArrayUtils.ss(ByteArrayUtils.od(der), "CERTIFICATE");
			return ByteArrayUtils.oX(pem);
		}


		// Decrypts loaded data

		private bool GetEncryptedData()
		{
            // Decrypts the first record that starts at plainCount, in place inside buffer.
            SecBuffer[] dataBuf = new SecBuffer[4];
			int msgStat = SSLSockFilter.DecryptData(dataBuf, context, buffer, plainCount, bufferCount);

			if (msgStat == SEC_E_INCOMPLETE_MESSAGE)
			{
				return false;
			}

			// Some client-server combos (XP client, 2003 server) deliver the QUIET signal
			// as a plain message with a TLS alert protocol signature.

			if (FORCE_GENERIC_SCHANNEL || ForcedGenericSchannel)
			{
				// Applies only when the workaround flag is set and decryption succeeded. If the
				// first data buffer found is empty and the record starts with byte 0x15, the
				// result is treated as SEC_I_CONTEXT_EXPIRED.
				if (msgStat == 0)
				{
					for (int i = 1; i < dataBuf.Length; i++)
					{
                        if (dataBuf[i].BufferType == SECBUFFER_DATA && dataBuf[i].cbBuffer == 0)
                        {
                            if (buffer[plainCount] == 0x15)
								msgStat = SEC_I_CONTEXT_EXPIRED;
                            break;
                        }
                    }
                }
            }


			if (msgStat == SEC_I_CONTEXT_EXPIRED)
			{

				// Clearing handshakeComplete stops the Decrypt loop, and remoteClosed makes Read
				// and Decrypt call transport.dT(true) once the buffered bytes are used up.
				remoteClosed = true;
				handshakeComplete = false;
				handler.sa("Remote end signaled end of session.");

                if (sessionSecured)
                {
					SendCloseNotify();
                }
				
            }
			else if (msgStat == SEC_I_RENEGOTIATE)
			{
                // When renegotiation is allowed, only a flag is set here; Decrypt performs the
                // restart after its loop.
                if (allowRenegotiation)
                {
                    renegotiate = true;
                }
				else
				{
					handler.sa("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
					SendAlert(false, TLS_ALERT_NO_RENEGOTIATION);
				}
			}
			
            else if (msgStat != 0)
            {
				// Before the decryption error is thrown, the connection is shut down only when
				// renegotiation is disabled.
				if (!allowRenegotiation)
				{
                    DiscAndFree();
				}
					
                string estr = "Error decrypting data: " + NSSystem.FormatMessage(msgStat);
				throw new Asn1Exception(284, estr);
            
            }
			
			// Locate TLS protocol data in message

			SSLSockFilter.LocateData(buffer, dataBuf, ref plainCount, ref bufferCount);

			return (handshakeComplete && bufferCount > plainCount);

		}


		/// <summary>
		/// Returns 0 or the chain-policy error code. hosterr, subject, issuer and the PEM text in
		/// pcertdata are filled in for the handler. Failures to build the chain or to run the
		/// policy check go through RaiseError, which throws, so they surface as exceptions.
		/// </summary>
		private int Verify(IntPtr certpointer, string certname, uint certflags, ref string hosterr, ref string subject, ref string issuer, ref string pcertdata)
		{
            IntPtr cchain = IntPtr.Zero;

			pcertdata = "";
            int idErr = 0;
			
            subject = CertLib.GetSubject(certpointer);
            issuer = CertLib.GetIssuer(certpointer);
			
			try
			{
				try
				{
                    cchain = CertMgrLib.GetChainContext(certpointer, chainFlags);
                }
				catch (NSSystemException e)
				{
					idErr = 274;
					RaiseError(new Asn1Exception(e));
					return idErr;
				}

                CERT_CHAIN_POLICY_STATUS sPolicyStatus = new CERT_CHAIN_POLICY_STATUS();
				
				bool bRet = SSLSockFilter.VerifyCertificateChainPolicy(certname, cchain, certflags, policyFlags, ref sPolicyStatus);
				
				if (!bRet)
				{
					idErr = 275;
					string estr = "Cannot verify certificate chain: " + NSSystem.FormatLastError();
					RaiseError(new Asn1Exception(275, estr));
					return idErr;
				}
                
				idErr = unchecked((int)sPolicyStatus.dwError);

				// Example: in server mode certname is empty, so an expired certificate gives "
				// [800B0101] A required certificate is not within its validity period." A status
				// of 0 replaces the whole text with "OK".
				hosterr = certname + " [" + sPolicyStatus.dwError.ToString("X8") + "] ";
				switch (sPolicyStatus.dwError) {
					case 0 :
						hosterr = "OK";
						break;
					case TRUST_E_CERT_SIGNATURE :
						hosterr += "The signature of the certificate cannot be verified.";
						break;
					case CERT_E_CN_NO_MATCH :
						hosterr += "The certificate's CN name does not match the passed value.";
						break;
					case CERT_E_UNTRUSTEDROOT :
						hosterr += "A certification chain processed correctly but terminated in a root certificate not trusted by the trust provider.";
						break;
					case CERT_E_UNTRUSTEDTESTROOT :
						hosterr += "The root certificate is a testing certificate and policy settings disallow test certificates.";
						break;
					case TRUST_E_BASIC_CONSTRAINTS:
						hosterr += "The certificate's basic constraints are invalid or missing.";
						break;
					case CERT_E_VALIDITYPERIODNESTING:
						hosterr += "The validity periods of the certification chain do not nest correctly.";
						break;
					case CERT_E_EXPIRED:
						hosterr += "A required certificate is not within its validity period.";
						break;
					case CERT_E_ROLE:
						hosterr += "A certificate that can only be used as an end-entity is being used as a CA or visa versa.";
						break;
					case CERT_E_PURPOSE:
						hosterr += "A certificate is being used for a non permitted purpose.";
						break;
					case CERT_E_CHAINING:
						hosterr += "A chain of certificates was not correctly created.";
						break;
					case CERT_E_REVOKED:
						hosterr += "A certificate in the chain has been explicitly revoked by its issuer.";
						break;
					case CERT_E_WRONG_USAGE:
						hosterr += "The certificate is not valid for the requested usage.";
						break;
                    case CRYPT_E_REVOKED:
                        hosterr += "The certificate or signature has been revoked.";
                        break;
                    case CRYPT_E_REVOCATION_OFFLINE:
                        hosterr += "Since the revocation server was offline, the called function was not able to complete the revocation check.";
                        break;
                    case CERT_E_REVOCATION_FAILURE:
						hosterr += "The revocation process could not continue. The certificates could not be checked.";
						break;
					default :
						hosterr += "(unknown status code)";
						break;
				};

                // With checkChain set, every element of every simple chain is added in PEM form,
                // separated by CRLF; without it, only the peer's own certificate is included.
                if (checkChain && cchain != IntPtr.Zero)
                {
					IntPtr pChain = CertMgrLib.GetChain(cchain);
					IntPtr pElem;
					
					int cchainsnum = CertMgrLib.GetChainCount(cchain);
					int i, j;
					
					for (i = 0; i < cchainsnum; i++)
					{
						pElem = CertMgrLib.GetChainElem(pChain);
						int celemsnum = CertMgrLib.GetChainElemCount(pChain);
						
						// The inner loop also stops at the first element with no certificate
						// context, even if the element count is higher.
						for (j = 0; j < celemsnum && CertMgrLib.GetCertContext(pElem) != IntPtr.Zero; j++)
						{
							IntPtr certcontext = CertMgrLib.GetCertContext(pElem);
							if (pcertdata.Length > 0)
								pcertdata += "\r\n";
							pcertdata += GetCertificatePem(certcontext);
							pElem = CertMgrLib.GetNextChainElem(pElem);
						}

						pChain = CertMgrLib.GetNextChain(pChain);
                    }
				}
                else
                    pcertdata = GetCertificatePem(certpointer);
            }
			finally
            {
				// The chain context is freed on every path, including the early returns and the
				// thrown errors.
				if (cchain != IntPtr.Zero)
                {
					WinSSL.CertFreeCertificateChain(cchain);
                }
            }

			return idErr;
		}


		/// <summary>
		/// Must run after the handshake and before the first encrypted Send, because Send relies on
		/// the three sizes and on encryptBuffer.
		/// </summary>
		private void GetStreamSizes()
		{
            // dynamically determine overhead
            SecPkgContext_StreamSizes ssCtx = new SecPkgContext_StreamSizes();

            int tStat = SSLSockFilter.QueryContextAttributes(context, ref ssCtx);

            if (tStat != 0)
            {
                RaiseError(new SystemException("Could not retrieve needed SSL parameters from the system: 0x" + tStat.ToString("x")));
            }
            else
            {
                headerSize = ssCtx.cbHeader;
                maxMessageSize = ssCtx.cbMaximumMessage;
                trailerSize = ssCtx.cbTrailer;

                try
                {
                    // A single buffer holds one maximum-size record with its header and trailer,
                    // so Send can encrypt in place.
                    encryptBuffer = new byte[headerSize + maxMessageSize + trailerSize];
                }
                catch (SystemException e)
                {
                    RaiseError(e);
                }
            }
		}


		/// <summary>
		/// Unlike RaiseError, this only reports the error and returns. Non-Asn1Exception errors are
		/// wrapped first, the transport gets them through transport.dQ, and a handler that is a
		/// CryptoConfigBase also receives OnError with the code and the original message.
		/// </summary>
		private void ReportError(Exception chandle)
		{
			Asn1Exception e;
            if (chandle is Asn1Exception) {
                e = (Asn1Exception)chandle;
            } else {
                e = new Asn1Exception(chandle);
            }

			if (transport != null) {
                transport.dQ(e);
            }

			if (handler != null)
            {
				CryptoConfigBase aN = handler as CryptoConfigBase;
                if (aN != null) {
                    aN.OnError(e.fa(), chandle.Message);
                }
            }
		}


		// send a bytestream received back from SChannel onto the underlying transport
		private void Send(SecBuffer pv)
		{
			// The native token is copied into a managed array and sent as a single write with
			// partial flag 1. Nothing is sent when no transport is set.
			byte[] idx = SSLSockFilter.GetBuffer(pv);
			
            if (transport != null) {
                transport.i(idx, 0, idx.Length, 1, idx.Length);
            }
		}


		private void DeleteCoreContexts()
		{
			// Get rid of the core context handle
            if (context != null)
            {
                // Setting the field to null afterwards makes repeated calls, including the
                // finalizer's, do nothing.
                WinSSL.DeleteSecurityContext(context);
                context = null;
            }
		}


		/// <summary>
		/// Does nothing unless the session is secured, and clears sessionSecured afterwards, so at
		/// most one close notify is produced. If applying the control token fails, the method
		/// returns early and sessionSecured stays set.
		/// </summary>
		private void SendCloseNotify()
        {
			if (sessionSecured)
			{

				SecBuffer OutBuff;
				OutBuff = new SecBuffer();

				uint fContextAttr = 0;
				ulong tsExpiry = 0;
				
                if (SSLSockFilter.ApplyControlToken(ref OutBuff, ref context) < 0)
                {
                    return;
                }
				
				// So - send the CLOSE_NOTIFY to the other end

				uint dwReqFlags = ISC_REQ_FLAGS;

				int secStat = SSLSockFilter.InitalizeSecurityContext(credentials.GetCredentials(), targetHost, dwReqFlags, ref fContextAttr, ref tsExpiry, ref context, ref OutBuff);
				
				if (secStat >= 0)
				{
					if (SSLSockFilter.GetPVBuffer(OutBuff) != IntPtr.Zero && OutBuff.cbBuffer != 0)
					{
						try
						{
							Send(OutBuff);
						}
						finally
						{
							SSLSockFilter.FreeContextBuffer(OutBuff);
						}
					}
				}

                sessionSecured = false;
			}
		}


		/// <summary>
		/// Exceptions are passed to SetError rather than thrown, so this can be called from failure
		/// paths.
		/// </summary>
		public void Shutdown()
		{
			try
			{
                SendCloseNotify();
			}
            catch(Exception e)
            {
                SetError(e);
            }
		}


        /// <summary>
        /// After the shutdown attempt, br.di is called when the handler also implements
        /// IStateHandler.
        /// </summary>
        private void DiscAndFree()
        {
            Shutdown();
            if (handler != null)
            {
                IStateHandler br = handler as IStateHandler;
                if (br != null) {
					br.di();
                }
            }
        }


		// This is used to send an Alert message to notify the other end of
		// some problem.

		private void SendAlert(bool fatal, int bKind)
		{
            SecBuffer cpcMessage = new SecBuffer();

            uint ulFlags = ISC_REQ_FLAGS;
            // !isClient tells the builder which role this end is playing. A negative status
            // throws, and otherwise the alert token is sent and then freed.
            int secStat = SSLSockFilter.BuildAlertMessage(ref cpcMessage, credentials.GetCredentials(), context, ulFlags, !isClient, fatal, (uint)bKind);

            if (secStat < 0)
            {
                throw new Asn1Exception("Error during build alert message: " + nsoftware.Sys.Internal.Public.NSSystem.FormatMessage(secStat));
            }

            if (SSLSockFilter.GetPVBuffer(cpcMessage) != IntPtr.Zero && cpcMessage.cbBuffer != 0)
            {
                try
                {
                    Send(cpcMessage);
                }
                finally
                {
                    SSLSockFilter.FreeContextBuffer(cpcMessage);
                }
            }

		}


        /// <summary>
        /// Builds a one-line summary of the negotiated parameters. Codes the tables do not cover
        /// are printed as hex: 8 digits for the protocol and 4 digits for the algorithms.
        /// </summary>
        private string GetConnectionInfo()
        {
            SecPkgContext_ConnectionInfo Info = new SecPkgContext_ConnectionInfo();
            if (SSLSockFilter.QueryContextAttributes(context, ref Info) != 0)
            {
                return "Connection info not available.";
            }

            string retstr = "Negotiated SSL parameters:";
		
			retstr += " Protocol: ";
			switch (Info.dwProtocol)
            {
				case SP_PROT_PCT1_SERVER:
				case SP_PROT_PCT1_CLIENT:
					retstr += "PCT1";
					break;
                case SP_PROT_SSL2_SERVER:
                case SP_PROT_SSL2_CLIENT:
					retstr += "SSL2";
					break;
                case SP_PROT_SSL3_SERVER:
                case SP_PROT_SSL3_CLIENT:
					retstr += "SSL3";
					break;
                case SP_PROT_TLS1_SERVER:
                case SP_PROT_TLS1_CLIENT:
					retstr += "TLS1";
					break;
                case SP_PROT_TLS1_1_SERVER:
                case SP_PROT_TLS1_1_CLIENT:
                    retstr += "TLS1.1";
                    break;
                case SP_PROT_TLS1_2_SERVER:
                case SP_PROT_TLS1_2_CLIENT:
                    retstr += "TLS1.2";
                    break;
                default:
					retstr += Info.dwProtocol.ToString("X8");
					break;
			}
			
			retstr += " Cipher: ";
			switch (Info.aiCipher)
            {
				case CALG_RC4:
					retstr += "RC4";
					break;
                case CALG_3DES:
					retstr += "Triple DES";
					break;
                case CALG_RC2:
					retstr += "RC2";
					break;
                case CALG_DES:
                // CALG_CYLINK_MEK is reported under the same label as DES.
                case CALG_CYLINK_MEK:
					retstr += "DES";
					break;
                case CALG_SKIPJACK:
					retstr += "Skipjack";
					break;
                case CALG_AES_128:
                case CALG_AES_192:
                case CALG_AES_256:
                case CALG_AES:
                    retstr += "AES";
                    break;
                default:
					retstr += Info.aiCipher.ToString("X4");
					break;
			}

			retstr += " Cipher strength: " + Info.dwCipherStrength;
			
			retstr += " Hash: ";
			switch (Info.aiHash)
            {
				case CALG_MD5:
					retstr += "MD5";
					break;
                case CALG_SHA:
					retstr += "SHA";
					break;
                case CALG_SHA_256:
                    retstr += "SHA256";
					break;
            default:
					retstr += Info.aiHash.ToString("X4");
					break;
			}

			// The hash strength is printed as 8 hex digits, unlike the other strengths; a value of
			// 160 appears as 000000A0.
			retstr += " Hash strength: " + Info.dwHashStrength.ToString("X8");
			
			retstr += " Key exchange: ";
			switch (Info.aiExch)
            {
				case CALG_RSA_KEYX:
				case CALG_RSA_SIGN:
					retstr += "RSA";
					break;
                case CALG_KEA_KEYX:
					retstr += "KEA";
					break;
                case CALG_DH_EPHEM:
					retstr += "DH Ephemeral";
					break;
            default:
					retstr += Info.aiExch.ToString("X4");
					break;
			}
			
			retstr += "Key exchange strength: " + Info.dwExchStrength;

            return retstr;
        }


		private void RaiseError(Exception ex) {
			throw ex;
		}


		/// <summary>
		/// Called on success with null and on failure or rejection with the cause. An error is
		/// wrapped and passed to SetError, br.fZ receives the error or null, and transport.sK is
		/// called in every case.
		/// </summary>
		private void DoneHandshake(Exception chandle)
        {
			Asn1Exception e = null;
			if (chandle != null) {
                if (chandle is Asn1Exception) {
                    e = (Asn1Exception)chandle;
                } else {
                    e = new Asn1Exception(chandle);
                }
				
				SetError(e);
			}

            if (handler != null)
            {
                IStateHandler br = handler as IStateHandler;
                if (br != null) {
					br.fZ(e);
                }
            }

            if (transport != null)
            {
                transport.sK();
            }
        }

	}

	/// <summary>
	/// An Asn1Exception carrying an error code and a message, built from the same two-argument form
	/// this class uses.
	/// </summary>
	internal sealed class SslError : Asn1Exception
	{
		public SslError(int idVal, string estr)
			: base(idVal, estr)
		{
		}
	}
}
