/*
 * Runs the SSL3 and TLS 1.0 to 1.2 record and handshake protocol for one connection, acting as
 * either client or server. Incoming bytes enter through ProcessIncoming. ExtractRecord splits them
 * into records, DecryptRecord decrypts a record once a read cipher is active, and ProcessRecord
 * passes each record by content type to the handshake, alert, change-cipher-spec or
 * application-data handler. Outgoing data goes through WriteRecord, EncryptAndSend and Transmit to
 * the IRecordTransport. Two TlsSecurityContext objects are shared throughout: handshakeContext
 * gathers what the current handshake negotiates, and activeContext holds the ciphers that protect
 * records now. StartHandshake installs the transport and either sends the first hello or makes a
 * server wait for one, so it comes before any data moves.
 */
using System;
using System.Collections;
using System.Security.Cryptography;

#pragma warning disable 1591 // disable warnings about missing comments
namespace SqlFunctions {
    /// <summary>
    /// The numeric state field drives the connection. It is 0 after a client hello is sent, 1 after
    /// ServerHello is read, 2 while a server waits for ClientHello, 3 after a CertificateRequest is
    /// sent, 4 after a client Certificate is read, 8 while keys and Finished messages are
    /// exchanged, 10 once the handshake is complete and 20 once the connection is closed. Handlers
    /// check the state first and call UnexpectedMessage when a message arrives out of order.
    /// </summary>
    internal sealed class TlsContext : TlsProtocolBase {
        /// <summary>
        /// Selects the role. ExtractRecord accepts SSL2-framed input only when this is false. The
        /// Finished case of ProcessHandshakeMessage combines it with resumed to decide which side
        /// answers with its own ChangeCipherSpec and Finished.
        /// </summary>
        private bool isClient = true;
        /// <summary>
        /// SendApplicationData holds this across the wait for the handshake and the whole chunked
        /// write, so the records of two concurrent sends never interleave.
        /// </summary>
        private object sendLock = new object();
        /// <summary>
        /// Guards only the joining of pendingData with new input. ProcessRecords runs after the
        /// lock is released.
        /// </summary>
        private object receiveLock = new object();
        /// <summary>
        /// Tail of an incomplete record left over from the previous input. ProcessIncoming puts it
        /// in front of the next bytes, and SavePendingData sets or clears it.
        /// </summary>
        private byte[] pendingData = null;
        /// <summary>
        /// Context whose ciphers protect records right now. It is null before the first
        /// ChangeCipherSpec or resumption, and then records are written and read in plaintext.
        /// WriteRecord and ProcessRecord also use plaintext while its CreateClientCipher or
        /// CreateServerCipher reports false.
        /// </summary>
        private TlsSecurityContext activeContext = null;
        /// <summary>
        /// Values negotiated by the handshake in progress. SendClientHello, SendSsl2ClientHello,
        /// OnClientHello and OnSsl2ClientHello replace it with a fresh context.
        /// </summary>
        private TlsSecurityContext handshakeContext = null;
        /// <summary>
        /// IsHandshaking treats every value other than 10 and 20 as in progress, so this initial 0
        /// already counts as handshaking.
        /// </summary>
        private int state = 0;
        /// <summary>
        /// Transcript of handshake message bytes that Finished and CertificateVerify hash. A new
        /// one starts when a hello is sent or a ClientHello arrives, and CompleteHandshake sets it
        /// to null.
        /// </summary>
        private PacketBuffer handshakeMessages = null;
        private bool requireClientCert = false;
        /// <summary>
        /// Sent in the Certificate message, passed to CipherSuite.SelectSuites when a server picks
        /// a suite, and copied into each new context by CreateSecurityContext.
        /// </summary>
        private Certificate localCertificate = null;
        /// <summary>
        /// Cached session entry. A client resumes when its fingerprint matches the session id in
        /// ServerHello. CreateSecurityContext copies its fingerprint and payload into a new context
        /// when the label check passes.
        /// </summary>
        private CacheEntry2 session = null;
        /// <summary>
        /// CreateSecurityContext reuses the cached session only when this is true and the session's
        /// label matches targetHost.
        /// </summary>
        private bool verifyHostName = true;
        /// <summary>
        /// When true, OnCertificate stops after the first non-empty certificate in the peer's list.
        /// </summary>
        private bool renegotiating = false;
        /// <summary>
        /// Set when a session is resumed on either side. The Finished case reads it to decide
        /// whether this side still owes a ChangeCipherSpec and Finished.
        /// </summary>
        private bool resumed = false;
        /// <summary>
        /// Optional. FindSession returns null and StoreSession does nothing when it is unset.
        /// </summary>
        private EntryCache sessionStore = null;
        /// <summary>
        /// Holds two bits per protocol: 48 for SSL3, 192 for TLS1.0, 768 for TLS1.1 and 3072 for
        /// TLS1.2. The default 65535 sets all of them, so every version is enabled. Because SSL3 is
        /// enabled, StartClientHandshake sends the SSL2-format hello by default.
        /// </summary>
        private int protocols = 65535;
        private string targetHost = null;
        /// <summary>
        /// Non-null only between BeginBuffering and FlushBuffer. During that time Transmit appends
        /// records here instead of sending them, so a whole flight of handshake messages leaves in
        /// one transport call.
        /// </summary>
        private PacketBuffer outputBuffer = null;
        /// <summary>
        /// Filter given to CipherSuite.SelectSuites and CipherSuite.GetSuiteIds. SetCipherFilter
        /// keeps it upper case and uses "*" when nothing is given.
        /// </summary>
        private string cipherFilter = "*";
        /// <summary>
        /// Decrypted application bytes the transport did not accept yet. ProcessApplicationData
        /// fills it, and ReadUnreadData and FlushUnreadData hand it out.
        /// </summary>
        private byte[] unreadData = null;
        /// <summary>
        /// Start of a handshake message that ran past the end of its record. ProcessRecord joins
        /// the body of the next record to it.
        /// </summary>
        private byte[] partialHandshake = null;
        /// <summary>
        /// Only bit 31 is read. When it is set, VerifyPeerCertificate skips the client-side
        /// host-name check.
        /// </summary>
        private int flags = 0;
        /// <summary>
        /// When false, a HelloRequest or ClientHello received in state 10 gets warning alert 100
        /// instead of starting a new handshake.
        /// </summary>
        private bool renegotiationAllowed = true;
        private long processedBytes = 0L;
        private long byteLimit = DefaultByteLimit;
        /// <summary>
        /// Set by NotifyStateChange to the error handed to an IStateHandler. It is null after a
        /// successful handshake.
        /// </summary>
        protected internal Asn1Exception lastError = null;
        private IRecordTransport transport = null;
        /// <summary>
        /// Receives log text and certificate decisions. When it is also a CryptoConfigBase it
        /// receives errors through OnError, and when it is an IStateHandler it receives state
        /// changes through fZ.
        /// </summary>
        private ICertificateHandler handler = null;

        /// <summary>
        /// Only stores the role and flags. Nothing is sent or allocated until StartHandshake.
        /// </summary>
        public TlsContext(bool isClient, int flags)
        {
            this.isClient = isClient;
            this.flags = flags;
        }

        public void SetLocalCertificate(Certificate certificate)
        {
            this.localCertificate = certificate;
        }

        public void SetRequireClientCert(bool value)
        {
            this.requireClientCert = value;
        }

        public object GetSession()
        {
            object result = this.session;
            return result;
        }

        /// <summary>
        /// Any value that is not a CacheEntry2, null included, is ignored and the current session
        /// stays.
        /// </summary>
        public void SetSession(object value)
        {
            bool flag = !(value is CacheEntry2);
            if (!flag)
            {
                this.session = (CacheEntry2)value;
            }
        }

        public void SetSessionStore(EntryCache store)
        {
            this.sessionStore = store;
        }

        public void SetProtocols(int value)
        {
            this.protocols = value;
        }

        /// <summary>
        /// Each Is...Enabled test is true when either of its two bits is set. For example,
        /// protocols 64 gives 64 &amp; 192 = 64, which enables TLS1.0 only.
        /// </summary>
        public bool IsSsl3Enabled()
        {
            bool result = !((this.protocols & 48) == 0);
            return result;
        }

        public bool IsTls10Enabled()
        {
            bool result = !((this.protocols & 192) == 0);
            return result;
        }

        public bool IsTls11Enabled()
        {
            bool result = !((this.protocols & 768) == 0);
            return result;
        }

        public bool IsTls12Enabled()
        {
            bool result = !((this.protocols & 3072) == 0);
            return result;
        }

        public void SetTargetHost(string host)
        {
            this.targetHost = host;
        }

        /// <summary>
        /// Null or empty input becomes "*". The stored filter is upper case, so "aes" and "AES" are
        /// kept the same way.
        /// </summary>
        public void SetCipherFilter(string filter)
        {
            bool flag = filter != null && filter.Length != 0;
            if (!flag)
            {
                filter = "*";
            }
            this.cipherFilter = filter.ToUpper();
        }

        public void SetVerifyHostName(bool value)
        {
            this.verifyHostName = value;
        }

        public bool IsRenegotiating()
        {
            bool result = this.renegotiating;
            return result;
        }

        public void SetRenegotiating(bool value)
        {
            this.renegotiating = value;
        }

        public void SetRenegotiationAllowed(bool value)
        {
            this.renegotiationAllowed = value;
        }

        public bool IsRenegotiationAllowed()
        {
            bool result = this.renegotiationAllowed;
            return result;
        }

        /// <summary>
        /// True in state 0 before any handshake too, so SendApplicationData called before
        /// StartHandshake keeps calling WaitForTransport.
        /// </summary>
        public bool IsHandshaking()
        {
            bool result = this.state != 10 && !(this.state == 20);
            return result;
        }

        /// <summary>
        /// Returns null on every call.
        /// </summary>
        public object GetNoSession()
        {
            object result = null;
            return result;
        }

        /// <summary>
        /// Both contexts are cleared first, so no keys from an earlier handshake stay in use. A
        /// client sends its hello at once, while a server moves to state 2 and waits for
        /// ClientHello in ProcessIncoming. Any failure is passed to HandleError and rethrown
        /// wrapped in a new Asn1Exception, even when it already is one.
        /// </summary>
        public void StartHandshake(IRecordTransport recordTransport)
        {
            this.transport = recordTransport;
            try
            {
                this.activeContext = (this.handshakeContext = null);
                bool flag = !this.isClient;
                if (!flag)
                {
                    this.StartClientHandshake();
                }
                else
                {
                    this.state = 2;
                }
            }
            catch (Exception ex)
            {
                this.HandleError(ex);
                throw new Asn1Exception(ex);
            }
        }

        /// <summary>
        /// The first call sends a warning close alert (level 1, description 0), ignoring any
        /// failure, and moves to state 20. A second call, made once the state is 20, drops the
        /// transport reference, after which Transmit sends nothing and DeliverData reports every
        /// byte as taken.
        /// </summary>
        public void CloseConnection()
        {
            bool closed = this.state == 20;
            if (!closed)
            {
                try
                {
                    this.SendAlert(1, 0);
                }
                catch (Exception)
                {
                }
                this.state = 20;
            }
            else
            {
                this.transport = null;
            }
        }

        public bool HasUnreadData()
        {
            bool result = this.unreadData != null;
            return result;
        }

        /// <summary>
        /// Expects unreadData to be non-null, as HasUnreadData reports. Count is clamped to the
        /// room left in buffer and to the bytes held. For example, with 10 bytes held and 4 free in
        /// buffer, 4 are copied and the other 6 are kept through ByteArrayUtils.lQ. When all are
        /// taken the field becomes null.
        /// </summary>
        public int ReadUnreadData(byte[] buffer, int offset, int count)
        {
            count = Math.Min(buffer.Length - offset, count);
            count = Math.Min(this.unreadData.Length, count);
            SystemUtil.CopyElements(this.unreadData, 0, buffer, offset, count);
            bool consumed = count >= this.unreadData.Length;
            int result;
            if (!consumed)
            {
                this.unreadData = ByteArrayUtils.lQ(this.unreadData, count, this.unreadData.Length - count);
            }
            else
            {
                this.unreadData = null;
            }
            result = count;
            return result;
        }

        /// <summary>
        /// Prepends pendingData under receiveLock, then processes every complete record in the
        /// joined bytes. A zero count returns before anything is touched. For example, 3 leftover
        /// bytes plus 40 new ones give a 43-byte buffer; a complete record at its start is
        /// processed, and any incomplete tail is saved again. Failures go through HandleError and
        /// are rethrown as Asn1Exception.
        /// </summary>
        public void ProcessIncoming(byte[] buffer, int offset, int count)
        {
            bool empty = count == 0;
            if (empty)
                return;
            PacketBuffer packet = null;
            Exception ex = null;
            lock (this.receiveLock)
            {
                int num = (this.pendingData != null) ? this.pendingData.Length : 0;
                packet = new PacketBuffer(num + count);
                bool flag = num > 0;
                if (flag)
                {
                    packet.WriteBytes(this.pendingData);
                }
                packet.WriteRange(buffer, offset, count);
            }
            try
            {
                this.ProcessRecords(packet);
            }
            catch (Exception error)
            {
                ex = error;
            }
            bool flag2 = ex != null;
            if (flag2)
            {
                this.HandleError(ex);
                bool flag3 = ex is Asn1Exception;
                if (flag3)
                {
                    throw (Asn1Exception)ex;
                }
                throw new Asn1Exception(ex);
            }
            // If an incoming close alert moved the state to 20, the transport is told through
            // dT(true) once all records are processed.
            bool flag4 = this.state == 20 && this.transport != null;
            if (flag4)
            {
                this.transport.dT(true);
            }
        }

        /// <summary>
        /// After close, bytes go straight to transport.i without record framing or encryption.
        /// Otherwise the call waits until the handshake is finished and then writes protected
        /// records. Failures are reported through HandleError and rethrown as Asn1Exception.
        /// </summary>
        public void SendApplicationData(byte[] buffer, int offset, int count, int mode)
        {
            lock (this.sendLock)
            {
                bool flag = this.state == 20 && this.transport != null;
                if (flag)
                {
                    this.transport.i(buffer, offset, count, mode, count);
                    return;
                }
                while (this.IsHandshaking())
                {
                    this.WaitForTransport();
                }
                try
                {
                    this.WriteApplicationData(buffer, offset, count, mode);
                }
                catch (Exception ex)
                {
                    this.HandleError(ex);
                    bool flag2 = ex is Asn1Exception;
                    if (flag2)
                    {
                        throw;
                    }
                    throw new Asn1Exception(ex);
                }
            }
        }

        public void SetLogger(ICertificateHandler value)
        {
            this.handler = value;
        }

        /// <summary>
        /// Uses CryptoHelper.rY when the active context, or failing that the handshake context, is
        /// TLS1.0 or TLS1.1, meaning IsTls10OrLater is true and neither IsSsl3 nor IsTls12 is true.
        /// Every other case uses CryptoHelper.ri.
        /// </summary>
        private HashAlgorithm CreateHash(string name)
        {
            bool useAlternate = this.activeContext != null && this.activeContext.IsTls10OrLater() && !this.activeContext.IsSsl3() && !this.activeContext.IsTls12();
            if (!useAlternate)
            {
                useAlternate = this.handshakeContext != null && this.handshakeContext.IsTls10OrLater() && !this.handshakeContext.IsSsl3() && !this.handshakeContext.IsTls12();
            }
            HashAlgorithm result;
            if (useAlternate)
            {
                result = CryptoHelper.rY(name);
            }
            else
            {
                result = CryptoHelper.ri(name);
            }
            return result;
        }

        /// <summary>
        /// Only reports the error, to transport.dQ and to OnError when the handler is a
        /// CryptoConfigBase. It neither throws nor changes the state.
        /// </summary>
        private void ReportError(int code, string message)
        {
            if (this.transport != null)
            {
                this.transport.dQ(new Asn1Exception(code, message));
            }
            if (this.handler != null)
            {
                CryptoConfigBase config = this.handler as CryptoConfigBase;
                if (config != null)
                {
                    config.OnError(code, message);
                }
            }
        }

        /// <summary>
        /// Wraps any non-Asn1Exception, reports it to the transport and to OnError with the code
        /// from error.fa(), and also calls NotifyStateChange unless the state is 10. So an error
        /// after a completed handshake does not reach the state handler.
        /// </summary>
        private void HandleError(Exception ex)
        {
            Asn1Exception error;
            if (ex is Asn1Exception)
            {
                error = (Asn1Exception)ex;
            }
            else
            {
                error = new Asn1Exception(ex);
            }
            if (this.transport != null)
            {
                this.transport.dQ(error);
            }
            if (this.handler != null)
            {
                CryptoConfigBase config = this.handler as CryptoConfigBase;
                if (config != null)
                {
                    config.OnError(error.fa(), ex.Message);
                }
            }
            if (this.state != 10)
            {
                this.NotifyStateChange(error);
            }
        }

        private void Log(string message)
        {
            if (this.handler != null)
            {
                this.handler.sa(message);
            }
        }

        /// <summary>
        /// Without a handler, a certificate is accepted only when code equals
        /// TlsUtilities.ZeroCode. With a handler, the one-element array starts at that same answer
        /// and handler.o may overwrite it. The result is whatever accepted[0] holds when the call
        /// returns. A non-zero code is put in brackets in front of the message.
        /// </summary>
        private bool ConfirmCertificate(byte[] data, Certificate certificate, uint code, string message)
        {
            bool result;
            if (this.handler != null)
            {
                bool[] accepted = new bool[]
                {
                    code == TlsUtilities.ZeroCode
                };
                if (code != TlsUtilities.ZeroCode)
                {
                    message = "[" + ByteArrayUtils.oG((int)code) + "] " + message;
                }
                this.handler.o(data, certificate.GetFilter(), certificate.GetIssuerName(), message, accepted);
                result = accepted[0];
            }
            else
            {
                result = code == TlsUtilities.ZeroCode;
            }
            return result;
        }

        /// <summary>
        /// Receives null from CompleteHandshake for success and an error from HandleError for
        /// failure. lastError is set only when the handler is an IStateHandler. transport.sK is
        /// called in either case.
        /// </summary>
        private void NotifyStateChange(Asn1Exception error)
        {
            if (this.handler != null)
            {
                IStateHandler stateHandler = this.handler as IStateHandler;
                if (stateHandler != null)
                {
                    this.lastError = error;
                    stateHandler.fZ(error);
                }
            }
            if (this.transport != null)
            {
                this.transport.sK();
            }
        }

        private void WaitForTransport()
        {
            if (this.transport != null)
            {
                this.transport.sZ();
            }
        }

        /// <summary>
        /// Starts with 16384 bytes of capacity and replaces any buffer already present.
        /// </summary>
        private void BeginBuffering()
        {
            this.outputBuffer = new PacketBuffer(16384);
        }

        /// <summary>
        /// The field is cleared before Transmit so that Transmit sends the collected bytes to the
        /// transport instead of appending them to themselves. The callers use a finally block, so a
        /// flight cut short by an exception still sends what was built.
        /// </summary>
        private void FlushBuffer()
        {
            PacketBuffer buffer = this.outputBuffer;
            this.outputBuffer = null;
            this.Transmit(buffer);
        }

        /// <summary>
        /// Splits the data into records of at most 16384 bytes. For example, 40000 bytes become
        /// records of 16384, 16384 and 7232 bytes. The handshake check runs again before every
        /// chunk, so a handshake that starts between chunks finishes before the next chunk is
        /// written.
        /// </summary>
        private void WriteApplicationData(byte[] buffer, int offset, int count, int mode)
        {
            int remaining = count;
            while (remaining > 0)
            {
                int chunk = Math.Min(16384, remaining);
                while (this.IsHandshaking())
                {
                    this.WaitForTransport();
                }
                this.WriteRecord(23, this.activeContext.Version, buffer, offset, chunk);
                // Mode 2 passes a copy of each chunk, made by ByteArrayUtils.lQ, to transport.du
                // after it is written. Mode 3 passes null. Other modes pass nothing.
                bool flag = mode == 2 && this.transport != null;
                if (flag)
                {
                    byte[] data = ByteArrayUtils.lQ(buffer, offset, chunk);
                    this.transport.du(data);
                }
                else
                {
                    bool flag2 = mode == 3 && this.transport != null;
                    if (flag2)
                    {
                        this.transport.du(null);
                    }
                }
                offset += chunk;
                remaining -= chunk;
            }
        }

        /// <summary>
        /// Uses GetLength rather than the size of the backing array, so only the written bytes are
        /// sent.
        /// </summary>
        private void SendRecord(byte type, short version, PacketBuffer packet)
        {
            this.WriteRecord(type, version, packet.GetBuffer(), 0, packet.GetLength());
        }

        /// <summary>
        /// Builds the 5-byte record header (type, version, 2-byte length) followed by the data. It
        /// encrypts only when an active context exists and CreateClientCipher reports true.
        /// </summary>
        private void WriteRecord(byte type, short version, byte[] data, int offset, int length)
        {
            PacketBuffer record = this.CreateRecordHeader(type, version);
            record.WriteUInt16(length);
            record.WriteRange(data, offset, length);
            bool flag = this.activeContext == null || !this.activeContext.CreateClientCipher();
            if (!flag)
            {
                // Moves the read position back to the start because EncryptAndSend parses the
                // header again from the front of this same buffer.
                record.ResetPosition();
                this.EncryptAndSend(record);
                return;
            }
            this.Transmit(record);
        }

        /// <summary>
        /// The length must be filled in before the bytes are appended to the transcript, so the
        /// transcript holds the final header. Every message sent this way becomes part of what
        /// Finished and CertificateVerify hash.
        /// </summary>
        private void SendHandshakeMessage(PacketBuffer message)
        {
            this.SetHandshakeLength(message);
            this.handshakeMessages.WriteBytes(message.GetBuffer());
            this.SendRecord(22, this.handshakeContext.Version, message);
        }

        /// <summary>
        /// The 4-byte handshake header is not counted. For example, a 42-byte message gets 38
        /// written as a 24-bit value at offset 1.
        /// </summary>
        private void SetHandshakeLength(PacketBuffer message)
        {
            int length = message.GetLength() - 4;
            message.WriteUInt24At(1, length);
        }

        /// <summary>
        /// Turns a plaintext record into a protected one. It reads the header back, adds an
        /// explicit IV for block ciphers on TLS1.1 or later, appends the data, the MAC and block
        /// padding, encrypts it all as one unit, and sends it under a new header that carries the
        /// ciphertext length.
        /// </summary>
        private void EncryptAndSend(PacketBuffer record)
        {
            byte type = record.ReadByte();
            short version = record.ReadInt16();
            int length = record.ReadInt16();
            PacketBuffer plain = new PacketBuffer();
            int blockSize = (int)this.activeContext.WriteCipher.transport.GetBlockSizeBytes();
            // Stream ciphers and versions before TLS1.1 get no explicit IV. Otherwise blockSize
            // bytes from CryptoHelper.ra are placed before the data and encrypted with it.
            bool flag = this.activeContext.WriteCipher.transport.IsStreamCipher() || !this.activeContext.IsTls11OrLater();
            if (!flag)
            {
                byte[] iv = CryptoHelper.ra(blockSize);
                plain.WriteBytes(iv);
            }
            byte[] data = record.ReadBytes(length);
            plain.WriteBytes(data);
            // Takes the next write sequence number, so every record sent consumes exactly one, in
            // the order records are sent.
            long sequence = this.activeContext.WriteCipher.NextSequence();
            // The MAC covers only the plaintext data, not the IV.
            this.AppendMac(data, plain, sequence, type);
            bool flag2 = this.activeContext.WriteCipher.transport.IsStreamCipher();
            if (!flag2)
            {
                int size = plain.GetLength();
                // Padding makes the plaintext plus one length byte a multiple of the block size.
                // With blockSize 16 and 37 bytes: 16 - 38 % 16 = 10, so 10 padding bytes and the
                // length byte give 48. With 47 bytes the result is 16, which is reduced to 0, so
                // only the length byte is added.
                int padding = blockSize - (size + 1) % blockSize;
                bool flag3 = padding == blockSize;
                if (flag3)
                {
                    padding = 0;
                }
                // Each padding byte holds the padding count, and one more byte with that count
                // ends the record.
                for (int i = 0; i < padding; i++)
                {
                    plain.WriteByte(padding);
                }
                plain.WriteByte(padding);
            }
            byte[] encrypted = this.activeContext.WriteCipher.transport.Encrypt(plain.ToArray());
            PacketBuffer output = this.CreateRecordHeader(type, version);
            output.WriteUInt16(encrypted.Length);
            output.WriteBytes(encrypted);
            this.Transmit(output);
        }

        /// <summary>
        /// Outside buffering, the bytes go to transport.i with mode 1 and are dropped when there is
        /// no transport. Inside buffering, they are appended to outputBuffer.
        /// </summary>
        private void Transmit(PacketBuffer packet)
        {
            byte[] data = packet.GetBuffer();
            int length = packet.GetLength();
            bool flag = this.outputBuffer == null;
            if (flag)
            {
                bool flag2 = this.transport != null;
                if (flag2)
                {
                    this.transport.i(data, 0, length, 1, length);
                }
            }
            else
            {
                this.outputBuffer.WriteRange(data, 0, length);
            }
        }

        /// <summary>
        /// Returns only type and version, 3 bytes. Callers append the 2-byte length themselves.
        /// </summary>
        private PacketBuffer CreateRecordHeader(byte type, short version)
        {
            PacketBuffer packet = new PacketBuffer();
            packet.AppendByte(type);
            packet.WriteInt16(version);
            PacketBuffer result = packet;
            return result;
        }

        /// <summary>
        /// The 3 zero bytes are a length placeholder that SetHandshakeLength fills in once the body
        /// is written.
        /// </summary>
        private PacketBuffer CreateHandshakeMessage(byte type)
        {
            PacketBuffer packet = new PacketBuffer();
            packet.AppendByte(type);
            packet.WriteUInt24(0);
            PacketBuffer result = packet;
            return result;
        }

        /// <summary>
        /// Handles one framed record. After close, the raw bytes are passed to the transport.
        /// Otherwise the record is decrypted if a read cipher is active, the header is read or a
        /// pending split handshake message is completed, and the record is passed on by content
        /// type.
        /// </summary>
        private void ProcessRecord(PacketBuffer record)
        {
            PacketBuffer packet = record;
            bool closed = this.state == 20;
            if (closed)
            {
                // In state 20 the whole record, header included, is handed to the transport
                // without being decrypted.
                this.DeliverData(packet.GetBuffer(), 0, packet.GetLength());
                return;
            }
            bool flag = this.activeContext == null || !this.activeContext.CreateServerCipher();
            if (!flag)
            {
                packet = this.DecryptRecord(packet);
            }
            byte type = 0;
            int version = (this.activeContext != null) ? this.activeContext.Version : ((this.handshakeContext != null) ? this.handshakeContext.Version : this.GetHighestVersion());
            int length = 0;
            bool flag2 = this.partialHandshake != null;
            if (flag2)
            {
                // Skips the 5-byte header of the new record and appends its body to the saved
                // part. The joined bytes are treated as handshake data (type 22) whatever type the
                // new record declared, and length becomes the joined size.
                byte[] data = TlsUtilities.Concat(this.partialHandshake, packet.GetBytesFrom(5));
                packet = new PacketBuffer(data);
                type = 22;
                length = data.Length;
                this.partialHandshake = null;
            }
            else
            {
                type = packet.ReadByte();
                version = (int)packet.ReadInt16();
                length = (int)packet.ReadInt16();
            }
            switch (type)
            {
                case 22:
                    this.ProcessHandshakeRecord(packet, length);
                    break;
                case 21:
                    this.ProcessAlert(packet);
                    break;
                case 20:
                    this.ProcessChangeCipherSpec();
                    break;
                case 23:
                    this.ProcessApplicationData(packet, length);
                    break;
                default:
                    {
                        // An unknown content type is accepted only in state 2, where a server
                        // still waits for its first hello. The original record, not the decrypted
                        // packet, is read as an SSL2 record.
                        bool flag3 = this.state == 2;
                        if (flag3)
                        {
                            this.ProcessSsl2Record(record);
                        }
                        else
                        {
                            throw new Asn1Exception(278, "SSL data packet with unknown Content Type");
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads the 2-byte SSL2 header with its top bit masked off, then the message type. Only a
        /// ClientHello (type 1) is accepted; it starts a new transcript holding the bytes after the
        /// header.
        /// </summary>
        private void ProcessSsl2Record(PacketBuffer record)
        {
            record.ResetPosition();
            int length = (int)(record.ReadInt16() & 32767);
            byte type = record.ReadByte();
            if (type == 1)
            {
                this.handshakeMessages = new PacketBuffer();
                this.RecordHandshakeBytes(type, record, 2, length);
                this.OnSsl2ClientHello(record);
                return;
            }
            throw new Asn1Exception(278, "SSL 2.0 not supported");
        }

        /// <summary>
        /// A type of 0 (HelloRequest) is never added to the transcript.
        /// </summary>
        private void RecordHandshakeBytes(byte type, PacketBuffer packet, int offset, int length)
        {
            bool flag = type == 0;
            if (!flag)
            {
                this.handshakeMessages.WriteRange(packet.GetBuffer(), offset, length);
            }
        }

        /// <summary>
        /// Decrypts the record body, removes the explicit IV, MAC and padding, checks the padding
        /// and MAC, and returns a new record buffer holding the plaintext with its adjusted length,
        /// positioned at the start.
        /// </summary>
        private PacketBuffer DecryptRecord(PacketBuffer record)
        {
            PacketBuffer result = new PacketBuffer();
            byte type = record.ReadByte();
            result.AppendByte(type);
            short version = record.ReadInt16();
            result.WriteInt16(version);
            int length = record.ReadInt16();
            byte[] encrypted = record.ReadBytes(length);
            CipherSuite suite = this.activeContext.ReadCipher.transport;
            byte[] plain = suite.Decrypt(encrypted);
            int size = plain.Length;
            int padding = 0;
            int start = 0;
            bool flag = !suite.IsStreamCipher();
            if (flag)
            {
                // The last plaintext byte is the padding count. A count at or above the plaintext
                // size sends fatal alert 20 and throws.
                padding = (int)plain[size - 1];
                bool flag2 = padding < 0 || padding >= size;
                if (flag2)
                {
                    this.SendAlert(2, 20);
                    throw new Asn1Exception(286, "Invalid padding found in encrypted packet");
                }
                bool flag3 = this.activeContext.IsTls11OrLater();
                if (flag3)
                {
                    start += (int)suite.GetBlockSizeBytes();
                }
            }
            int macLength = (int)suite.GetMacLength();
            // For example, with 48 bytes of plaintext, MAC length 20 and padding 10, end = 48 - 20
            // - 11 = 17. On TLS1.1 with 16-byte blocks, start is 16, so one byte of data remains.
            int end = size - macLength - ((!suite.IsStreamCipher()) ? (padding + 1) : 0);
            // Takes the next read sequence number, so records must be decrypted in the order they
            // were sent.
            long sequence = this.activeContext.ReadCipher.NextSequence();
            byte[] mac = this.ComputeMac(this.activeContext.ReadCipher, plain, start, end - start, sequence, type);
            bool flag4 = !suite.IsStreamCipher();
            if (flag4)
            {
                bool flag5 = this.activeContext.IsTls10OrLater();
                if (flag5)
                {
                    // Only TLS checks the padding contents. It compares the bytes before the final
                    // count byte with the count and sends fatal alert 20 on the first mismatch.
                    // SSL3 does not check the padding bytes.
                    for (int i = size - 2; i > size - 1 - padding; i--)
                    {
                        bool flag6 = plain[i] != (byte)padding;
                        if (flag6)
                        {
                            this.SendAlert(2, 20);
                            throw new Asn1Exception(286, "Invalid padding found in encrypted packet");
                        }
                    }
                }
            }
            // Compares the received MAC with the computed one byte by byte. The first difference
            // sends fatal alert 20 and throws.
            for (int j = 0; j < macLength; j++)
            {
                bool flag7 = plain[end + j] != mac[j];
                if (flag7)
                {
                    this.SendAlert(2, 20);
                    throw new Asn1Exception(286, "Invalid MAC found in encrypted packet");
                }
            }
            // Writes a fresh 2-byte length for the data without IV, MAC and padding. The position
            // is reset so ProcessRecord can read the header from the start.
            result.WriteUInt16(end - start);
            result.WriteRange(plain, start, end - start);
            result.ResetPosition();
            return result;
        }

        /// <summary>
        /// When nothing remains after offset the field becomes null, so input that ended exactly on
        /// a record boundary leaves nothing pending.
        /// </summary>
        private void SavePendingData(PacketBuffer packet, int offset)
        {
            int remaining = packet.GetLength() - offset;
            bool flag = remaining == 0;
            if (flag)
            {
                this.pendingData = null;
                return;
            }
            this.pendingData = packet.GetBytesFrom(offset);
        }

        /// <summary>
        /// Returns the next complete record starting at offset, or null after saving the incomplete
        /// tail. TLS framing needs 5 header bytes plus the declared length; for example, 25
        /// remaining bytes with a declared length of 20 form one record. A first byte that is not a
        /// valid content type makes a client throw, while a server reads it as SSL2 framing: a
        /// 15-bit length plus a 2-byte header.
        /// </summary>
        private PacketBuffer ExtractRecord(PacketBuffer packet, int offset)
        {
            int remaining = packet.GetLength() - offset;
            bool flag = remaining < 5;
            if (flag)
            {
                this.SavePendingData(packet, offset);
                return null;
            }
            byte type = packet.GetByteAt(offset);
            bool flag2 = TlsUtilities.IsValidContentType(type);
            if (flag2)
            {
                int length = (int)packet.ReadUInt16At(offset + 3);
                bool flag3 = remaining < length + 5;
                if (flag3)
                {
                    this.SavePendingData(packet, offset);
                    return null;
                }
                return new PacketBuffer(packet.GetBuffer(), offset, length + 5);
            }
            else
            {
                bool flag4 = this.isClient;
                if (flag4)
                {
                    throw new Asn1Exception(276, "Unrecognized SSL packet data received.");
                }
                int length = packet.ReadUInt16At(0) & 32767;
                bool flag5 = remaining < length + 2;
                if (flag5)
                {
                    this.SavePendingData(packet, offset);
                    return null;
                }
                return new PacketBuffer(packet.GetBuffer(), offset, length + 2);
            }
        }

        /// <summary>
        /// Advances offset by the size of each record until ExtractRecord returns null or an empty
        /// record. The final null return is what stores or clears pendingData.
        /// </summary>
        private void ProcessRecords(PacketBuffer packet)
        {
            int offset = 0;
            bool flag = true;
            while (flag)
            {
                PacketBuffer record = this.ExtractRecord(packet, offset);
                bool flag2 = record == null || record.GetLength() == 0;
                if (!flag2)
                {
                    offset += record.GetLength();
                    this.ProcessRecord(record);
                }
                else
                {
                    flag = false;
                }
            }
        }

        /// <summary>
        /// Delivers bytes already waiting before new ones, so order is kept. If the transport does
        /// not take all the old bytes, the new record's data is appended behind the rest and
        /// nothing new is delivered. Otherwise the new data is delivered and whatever is refused
        /// becomes unreadData. When there is no transport, nothing is stored.
        /// </summary>
        private void ProcessApplicationData(PacketBuffer packet, int length)
        {
            bool flag = this.transport != null;
            if (flag)
            {
                int delivered = 0;
                // The position sits just after the 5-byte header that ProcessRecord read, so data
                // starts here.
                int start = (int)packet.GetPosition();
                byte[] data = packet.GetBuffer();
                bool flag2 = this.unreadData != null;
                if (flag2)
                {
                    delivered = this.DeliverData(this.unreadData, 0, this.unreadData.Length);
                    bool flag3 = delivered < this.unreadData.Length;
                    if (flag3)
                    {
                        PacketBuffer combined = new PacketBuffer(this.unreadData.Length - delivered + length);
                        combined.WriteRange(this.unreadData, delivered, this.unreadData.Length - delivered);
                        combined.WriteRange(data, start, length);
                        this.unreadData = combined.GetBuffer();
                        return;
                    }
                }
                delivered = this.DeliverData(data, start, length);
                bool flag4 = delivered < length;
                if (flag4)
                {
                    this.unreadData = ByteArrayUtils.lQ(data, start + delivered, length - delivered);
                }
                else
                {
                    this.unreadData = null;
                }
            }
        }

        /// <summary>
        /// Callers treat the value returned by transport.la as the number of bytes it took. Without
        /// a transport every byte counts as taken.
        /// </summary>
        private int DeliverData(byte[] data, int offset, int length)
        {
            int result;
            if (this.transport != null)
            {
                result = this.transport.la(data, offset, length);
            }
            else
            {
                result = length;
            }
            return result;
        }

        private void FlushUnreadData()
        {
            bool flag = this.transport != null && this.unreadData != null;
            if (flag)
            {
                this.DeliverData(this.unreadData, 0, this.unreadData.Length);
            }
        }

        /// <summary>
        /// A close notify (description 0) first hands out any unread data, answers with its own
        /// close alert unless already closed, ignoring failures, and moves to state 20. Other fatal
        /// alerts (level 2) go through HandleError without throwing. Warnings are only logged.
        /// </summary>
        private void ProcessAlert(PacketBuffer packet)
        {
            byte level = packet.ReadByte();
            byte description = packet.ReadByte();
            string name = TlsUtilities.GetAlertName((int)description);
            bool flag = description == 0;
            if (flag)
            {
                this.FlushUnreadData();
                this.Log("Received ALERT_CLOSE_NOTIFY, closing SSL connection");
                bool flag2 = this.state != 20;
                if (flag2)
                {
                    try
                    {
                        this.SendAlert(1, 0);
                    }
                    catch (Asn1Exception)
                    {
                    }
                }
                this.state = 20;
            }
            else
            {
                bool flag3 = level == 2;
                if (flag3)
                {
                    this.HandleError(new Asn1Exception(286, "Received fatal alert: " + name));
                }
                else
                {
                    this.Log("Warning Alert: " + name);
                }
            }
        }

        /// <summary>
        /// Switches only the read side: the active context takes the handshake's read cipher,
        /// resets it, copies the negotiated values and picks its PRF. The write side switches in
        /// SendChangeCipherSpec. activeContext must already exist here.
        /// </summary>
        private void ProcessChangeCipherSpec()
        {
            this.activeContext.ReadCipher = this.handshakeContext.ReadCipher;
            this.activeContext.ReadCipher.Reset();
            this.Log("ChangeCipherSpec message received. Switching read context");
            this.activeContext.CopyFrom(this.handshakeContext);
            this.activeContext.SelectPrfAlgorithm();
        }

        /// <summary>
        /// A record may hold several handshake messages, or the start of one that continues in
        /// later records. For example, with length 100 and two messages of 60 body bytes each, the
        /// first (total 64) is processed, 36 bytes remain, and the second, needing 64, is saved in
        /// partialHandshake.
        /// </summary>
        private void ProcessHandshakeRecord(PacketBuffer packet, int length)
        {
            while (length > 0)
            {
                int position = (int)packet.GetPosition();
                int messageLength = packet.ReadUInt24At(position + 1);
                int total = messageLength + 4;
                bool flag = total == length;
                if (flag)
                {
                    // When the message fills the rest of the record exactly, the record buffer is
                    // parsed directly instead of being copied.
                    this.ProcessHandshakeMessage(packet);
                    this.partialHandshake = null;
                    length -= total;
                }
                else
                {
                    bool flag2 = total < length;
                    if (flag2)
                    {
                        PacketBuffer message = new PacketBuffer(packet.ReadBytes(total));
                        this.ProcessHandshakeMessage(message);
                        this.partialHandshake = null;
                        length -= total;
                    }
                    else
                    {
                        this.partialHandshake = packet.GetBytesFrom(position);
                        length = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Adds each message to the transcript and calls its handler. CertificateVerify and
        /// Finished are recorded only after they are checked, because their checks hash the
        /// transcript of the messages before them. A ClientHello starts a new transcript. After
        /// ClientKeyExchange the keys are derived at once.
        /// </summary>
        private void ProcessHandshakeMessage(PacketBuffer packet)
        {
            int position = (int)packet.GetPosition();
            byte type = packet.ReadByte();
            int length = packet.ReadUInt24();
            int total = length + 4;
            switch (type)
            {
            case 1:
                this.handshakeMessages = new PacketBuffer();
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnClientHello(packet, length);
                return;
            case 2:
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnServerHello(packet, length);
                return;
            case 11:
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnCertificate(packet, length);
                return;
            case 12:
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnServerKeyExchange(packet, length);
                return;
            case 13:
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnCertificateRequest(packet, length);
                return;
            case 15:
                this.OnCertificateVerify(packet, length);
                this.RecordHandshakeBytes(type, packet, position, total);
                return;
            case 14:
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnServerHelloDone(length);
                return;
            case 16:
                this.RecordHandshakeBytes(type, packet, position, total);
                this.OnClientKeyExchange(packet, length);
                this.DeriveKeys(this.handshakeContext);
                return;
            case 20:
                this.OnFinished(packet, length);
                this.RecordHandshakeBytes(type, packet, position, total);
                // The reply is due when flag is false. A resumed client and a server in a full
                // handshake send ChangeCipherSpec and Finished now. A client in a full handshake
                // and a resumed server already sent theirs before receiving the peer's Finished.
                bool flag = (!this.isClient || !this.resumed) && (this.isClient || this.resumed);
                if (!flag)
                {
                    this.SendChangeCipherSpec();
                    this.SendFinished(this.handshakeContext);
                }
                this.CompleteHandshake();
                return;
            case 0:
                this.OnHelloRequest(packet, length);
                return;
            default:
                break;
            }
            this.Log("Unexpected Handshake message: " + type);
        }

        /// <summary>
        /// Starts a new handshake only in state 10, and only if renegotiation is allowed; otherwise
        /// it sends warning alert 100. In any other state the request is ignored apart from the log
        /// line.
        /// </summary>
        private void OnHelloRequest(PacketBuffer packet, int length)
        {
            this.Log("HelloRequest message received; server wants to renegotiate connection");
            bool flag = this.state == 10;
            if (flag)
            {
                bool flag2 = !this.IsRenegotiationAllowed();
                if (flag2)
                {
                    this.Log("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
                    this.SendAlert(1, 100);
                    return;
                }
                this.SendClientHello();
            }
        }

        /// <summary>
        /// Server side of the hello. It builds a fresh handshake context, records the client's
        /// version and 32-byte hello random, looks up the offered session, chooses a cipher suite
        /// and the null compression method, then sends the server flight. A ClientHello in state 10
        /// is refused with warning alert 100 when renegotiation is disallowed.
        /// </summary>
        private void OnClientHello(PacketBuffer packet, int length)
        {
            this.Log("ClientHello message received");
            bool flag = this.state != 10 || this.IsRenegotiationAllowed();
            if (!flag)
            {
                this.Log("Renegotiate is disabled. Send NO_RENEGOTIATION alert message.");
                this.SendAlert(1, 100);
                return;
            }
            bool flag2 = this.state != 10 && this.state != 2;
            if (flag2)
            {
                this.UnexpectedMessage("ClientHello");
            }
            this.handshakeContext = this.CreateSecurityContext();
            // The version the client offered is stored in the CipherSuite property.
            // ReadRsaClientKeyExchange compares it later with the first two bytes of the decrypted
            // pre-master secret.
            short version = packet.ReadInt16();
            this.handshakeContext.CipherSuite = version;
            // For example, an offer of 771 with TLS1.2 disabled but TLS1.1 enabled is answered
            // with 770.
            version = this.NegotiateVersion(version);
            this.handshakeContext.Version = version;
            // The client's 32-byte hello random goes into MasterSecret. The master-secret
            // computation and DeriveKeys read it from there.
            this.handshakeContext.MasterSecret = packet.ReadBytes(32);
            byte[] sessionId = packet.ReadBytes(packet.ReadByte());
            CacheEntry2 cached = this.FindSession(sessionId);
            bool flag3 = cached == null;
            if (flag3)
            {
                // An unknown or missing session id is replaced by a new 32-byte id, and cached
                // stays null, so a full handshake follows.
                sessionId = this.GenerateSessionId();
            }
            // Cipher suite ids take two bytes each, so 8 bytes of list give 4 suites.
            int count = packet.ReadInt16() / 2;
            int[] suites = new int[count];
            for (int i = 0; i < count; i++)
            {
                suites[i] = (int)packet.ReadInt16();
            }
            CipherSuite suite = CipherSuite.SelectSuites(suites, this.localCertificate, this.cipherFilter, this.requireClientCert);
            bool flag4 = suite == null;
            if (flag4)
            {
                this.SendAlert(2, 40);
                throw new Asn1Exception(278, "Could not agree on a cipher suite");
            }
            this.Log("Choosing Cipher Suite " + suite);
            byte[] compressions = packet.ReadBytes((int)packet.ReadByte());
            int compression = -1;
            // Only the null method 0 is accepted. If the client does not offer it, compression
            // stays -1, fatal alert 40 is sent and the handshake fails.
            for (int j = 0; j < compressions.Length; j++)
            {
                bool flag5 = compressions[j] == 0;
                if (flag5)
                {
                    compression = (int)compressions[j];
                    break;
                }
            }
            bool flag6 = compression != 0;
            if (flag6)
            {
                this.SendAlert(2, 40);
                throw new Asn1Exception(278, "Could not agree on a compression method");
            }
            // ClientRandom carries the session id that SendServerHello echoes back.
            this.handshakeContext.ClientRandom = sessionId;
            this.handshakeContext.ReadCipher.UseTransport(suite);
            this.handshakeContext.ReadCipher.SetVersion(compression);
            // The write side gets a clone, so reading and writing keep separate cipher objects.
            this.handshakeContext.WriteCipher.UseTransport(suite.Clone());
            this.handshakeContext.WriteCipher.SetVersion(compression);
            this.handshakeContext.SelectPrfAlgorithm();
            this.SendServerHandshake(cached);
        }

        /// <summary>
        /// Handles a ClientHello in SSL2 framing that offers version 768 or higher. Cipher specs
        /// are 3 bytes each. Any offered session id is replaced, so this path never resumes a
        /// session. The challenge becomes the 32-byte client random.
        /// </summary>
        private void OnSsl2ClientHello(PacketBuffer packet)
        {
            this.Log("ClientHello (SSL2) message received");
            short version = packet.ReadInt16();
            bool flag = version < 768;
            if (flag)
            {
                throw new Asn1Exception(278, "SSL2 not supported");
            }
            this.handshakeContext = this.CreateSecurityContext();
            this.handshakeContext.CipherSuite = version;
            version = this.NegotiateVersion(version);
            this.handshakeContext.Version = version;
            int count = packet.ReadInt16() / 3;
            int sessionIdLength = packet.ReadInt16();
            int challengeLength = packet.ReadInt16();
            int[] suites = new int[count];
            for (int i = 0; i < count; i++)
            {
                suites[i] = packet.ReadUInt24();
            }
            CipherSuite suite = CipherSuite.SelectSuites(suites, this.localCertificate, this.cipherFilter, this.requireClientCert);
            bool flag2 = suite == null;
            if (flag2)
            {
                this.SendAlert(2, 40);
                throw new Asn1Exception(278, "Could not agree on a cipher suite");
            }
            this.Log("Choosing Cipher Suite " + suite);
            byte[] sessionId = packet.ReadBytes(sessionIdLength);
            sessionId = this.GenerateSessionId();
            byte[] challenge = packet.ReadBytes(challengeLength);
            // Challenges of 16 to 31 bytes are right-aligned in 32 zero bytes; for example, a
            // 16-byte challenge fills bytes 16 to 31. Longer ones keep their last 32 bytes, and
            // shorter ones are rejected.
            bool flag3 = challengeLength < 16;
            if (flag3)
            {
                throw new Asn1Exception(278, "SSL2 ClientHello challenge too short");
            }
            bool flag4 = challengeLength >= 16 && challengeLength < 32;
            if (flag4)
            {
                byte[] padded = new byte[32];
                SystemUtil.CopyElements(challenge, 0, padded, padded.Length - challengeLength, challengeLength);
                challenge = padded;
            }
            else
            {
                bool flag5 = challengeLength > 32;
                if (flag5)
                {
                    byte[] trimmed = new byte[32];
                    SystemUtil.CopyElements(challenge, challenge.Length - trimmed.Length, trimmed, 0, trimmed.Length);
                    challenge = trimmed;
                }
            }
            this.handshakeContext.ClientRandom = sessionId;
            this.handshakeContext.MasterSecret = challenge;
            this.handshakeContext.ReadCipher.UseTransport(suite);
            this.handshakeContext.WriteCipher.UseTransport(suite.Clone());
            this.handshakeContext.ReadCipher.SetVersion(0);
            this.handshakeContext.WriteCipher.SetVersion(0);
            this.handshakeContext.SelectPrfAlgorithm();
            this.SendServerHandshake(null);
        }

        /// <summary>
        /// Sends ServerHello, then either resumes or runs a full handshake. On resumption the
        /// cached payload becomes the master secret, the keys are derived, and ChangeCipherSpec and
        /// Finished go out at once. Otherwise Certificate (if a non-anonymous suite and certificate
        /// exist), ServerKeyExchange, an optional CertificateRequest and ServerHelloDone are
        /// buffered and sent together.
        /// </summary>
        private void SendServerHandshake(CacheEntry2 cached)
        {
            this.SendServerHello(this.handshakeContext);
            this.state = 8;
            bool flag = this.activeContext == null;
            if (flag)
            {
                // A server needs an active context before the client's ChangeCipherSpec arrives,
                // because ProcessChangeCipherSpec writes into it.
                this.activeContext = this.CreateSecurityContext();
            }
            bool flag2 = cached != null;
            if (flag2)
            {
                this.handshakeContext.ServerRandom = cached.GetPayload();
                this.resumed = true;
                this.DeriveKeys(this.handshakeContext);
                this.SendChangeCipherSpec();
                this.SendFinished(this.handshakeContext);
                return;
            }
            this.BeginBuffering();
            try
            {
                bool flag3 = this.localCertificate != null && !this.handshakeContext.ReadCipher.transport.IsAnonymous();
                if (flag3)
                {
                    this.SendCertificate();
                }
                this.SendServerKeyExchange();
                bool flag4 = this.requireClientCert && !this.handshakeContext.ReadCipher.transport.IsAnonymous();
                if (flag4)
                {
                    this.SendCertificateRequest();
                }
                this.SendServerHelloDone();
            }
            finally
            {
                this.FlushBuffer();
            }
        }

        /// <summary>
        /// Client side. It stores the server's version, 32-byte random (in SessionId), session id
        /// (in ClientRandom), suite and compression, and skips any extensions. If the session id
        /// matches the cached session, the keys are derived at once and the handshake continues as
        /// a resumption in state 8.
        /// </summary>
        private void OnServerHello(PacketBuffer packet, int length)
        {
            this.Log("ServerHello message received");
            bool flag = this.state != 0;
            if (flag)
            {
                this.UnexpectedMessage("ServerHello");
            }
            short version = packet.ReadInt16();
            length -= 2;
            this.handshakeContext.SessionId = packet.ReadBytes(32);
            length -= 32;
            byte[] sessionId = packet.ReadBytes(packet.ReadByte());
            length -= sessionId.Length + 1;
            int suiteId = (int)packet.ReadInt16();
            byte compression = packet.ReadByte();
            length -= 3;
            this.handshakeContext.Version = version;
            this.handshakeContext.ClientRandom = sessionId;
            this.handshakeContext.ReadCipher.SelectTransport(suiteId);
            this.handshakeContext.ReadCipher.SetVersion((int)compression);
            this.handshakeContext.WriteCipher.SelectTransport(suiteId);
            this.handshakeContext.WriteCipher.SetVersion((int)compression);
            this.handshakeContext.SelectPrfAlgorithm();
            // The fixed fields take 2 + 32 + 1 + id length + 3 bytes. For example, a 32-byte
            // session id uses 70, so a message length of 70 means there are no extensions.
            bool flag2 = length > 0;
            if (flag2)
            {
                int extensionsLength = (int)packet.ReadInt16();
                bool flag3 = extensionsLength > 0;
                if (flag3)
                {
                    packet.ReadBytes(extensionsLength);
                }
            }
            this.Log("Selected " + this.handshakeContext.ReadCipher.transport + " cipher suite");
            this.state = 1;
            this.resumed = false;
            // An empty session id never resumes. A match sets state 8, so the server's
            // ChangeCipherSpec and Finished come next.
            bool flag4 = this.session != null && sessionId.Length > 0;
            if (flag4)
            {
                bool flag5 = this.session.MatchesFingerprint(sessionId);
                if (flag5)
                {
                    this.state = 8;
                    this.DeriveKeys(this.handshakeContext);
                    bool flag6 = this.activeContext == null;
                    if (flag6)
                    {
                        this.activeContext = this.handshakeContext;
                    }
                    else
                    {
                        this.activeContext.CopyFrom(this.handshakeContext);
                    }
                    this.resumed = true;
                    this.Log("Resuming previous SSL session.");
                }
            }
        }

        /// <summary>
        /// Accepted in state 1 on a client or state 3 on a server. It reads the 24-bit list of
        /// 24-bit-length certificates, takes the first one as the peer certificate and verifies it.
        /// On a server it moves to state 4.
        /// </summary>
        private void OnCertificate(PacketBuffer packet, int length)
        {
            this.Log("Certificate message received");
            bool flag = (this.isClient && this.state != 1) || (!this.isClient && this.state != 3);
            if (flag)
            {
                this.UnexpectedMessage("Certificate");
            }
            ObjectList2 certificates = new ObjectList2();
            int total = (int)packet.ReadUInt24();
            int read = 0;
            while (read < total)
            {
                int certificateLength = (int)packet.ReadUInt24();
                read += 3;
                bool flag2 = certificateLength > 0;
                if (flag2)
                {
                    byte[] certificate = packet.ReadBytes(certificateLength);
                    certificates.Add(certificate);
                    read += certificateLength;
                    bool flag3 = this.IsRenegotiating();
                    if (flag3)
                    {
                        break;
                    }
                }
            }
            bool flag4 = certificates.CountItems() > 0;
            if (flag4)
            {
                this.handshakeContext.PeerCertificate = new Certificate((byte[])certificates.ElementAt(0));
            }
            bool flag5 = this.handshakeContext.PeerCertificate == null;
            if (flag5)
            {
                bool flag6 = !this.isClient && this.requireClientCert;
                if (flag6)
                {
                    // A server that requires client certificates fails the handshake when the list
                    // is empty and no peer certificate is known.
                    throw new Asn1Exception(276, "Client did not send any certificates and SSLAuthenticateClients is true");
                }
            }
            this.VerifyPeerCertificate(this.handshakeContext.PeerCertificate, certificates);
            bool flag7 = !this.isClient;
            if (flag7)
            {
                this.state = 4;
            }
        }

        /// <summary>
        /// Only valid in state 4, after the client's Certificate. The signature is checked against
        /// a hash of the transcript up to but not including this message: SSL3 uses ComputeSsl3Hash
        /// with the master secret held in ServerRandom, later versions use ComputeVerifyHash.
        /// </summary>
        private void OnCertificateVerify(PacketBuffer packet, int length)
        {
            this.Log("CertificateVerify message received");
            bool flag = this.state != 4;
            if (flag)
            {
                this.UnexpectedMessage("CertificateVerify");
            }
            byte[] signature = packet.ReadBytes(packet.ReadInt16());
            byte[] messages = this.GetHandshakeMessages();
            byte[] hash;
            bool flag2 = this.handshakeContext.IsSsl3();
            if (flag2)
            {
                hash = this.ComputeSsl3Hash(null, this.handshakeContext.ServerRandom, messages);
            }
            else
            {
                hash = this.handshakeContext.ComputeVerifyHash(messages);
            }
            bool flag3 = !this.handshakeContext.VerifySignature(hash, signature);
            if (flag3)
            {
                this.Log("Could not validate client certificate verify message");
                throw new Asn1Exception(276, "Could not verify certificate verify signature");
            }
            this.state = 8;
        }

        private void OnServerKeyExchange(PacketBuffer packet, int length)
        {
            this.Log("ServerKeyExchange message received");
            bool flag = this.state != 1;
            if (flag)
            {
                this.UnexpectedMessage("ServerKeyExchange");
            }
            // Key exchange types 1 and 2 carry RSA parameters. Every other type is read as
            // Diffie-Hellman parameters.
            switch (this.handshakeContext.ReadCipher.transport.GetKeyExchange())
            {
            case 1:
            case 2:
                this.ReadRsaServerParams(packet, length);
                return;
            default:
                this.ReadDhServerParams(packet, length);
                return;
            }
        }

        /// <summary>
        /// The certificate types and authority names are read and discarded. Setting
        /// IsSecureRenegotiation is what makes OnServerHelloDone send Certificate and
        /// CertificateVerify.
        /// </summary>
        private void OnCertificateRequest(PacketBuffer packet, int length)
        {
            this.Log("CertificateRequest message received");
            bool flag = this.state != 1;
            if (flag)
            {
                this.UnexpectedMessage("CertificateRequest");
            }
            int count = (int)(packet.ReadByte() & 65535);
            int[] types = new int[count];
            for (int i = 0; i < count; i++)
            {
                types[i] = (int)packet.ReadByte();
            }
            int authoritiesLength = (int)packet.ReadInt16();
            packet.ReadBytes(authoritiesLength);
            this.handshakeContext.IsSecureRenegotiation = true;
        }

        /// <summary>
        /// Reads three 2-byte-length values and passes them to SetPrime, SetPublicKey and
        /// SetPeerPublicKey in that order. The raw bytes they span are what the server signed, and
        /// the signature is checked unless the suite is anonymous.
        /// </summary>
        private void ReadDhServerParams(PacketBuffer packet, int length)
        {
            DiffieHellmanExchange exchange = DiffieHellmanExchange.CreateClientExchange();
            int start = (int)packet.GetPosition();
            exchange.SetPrime(packet.ReadBytes(packet.ReadInt16()));
            exchange.SetPublicKey(packet.ReadBytes(packet.ReadInt16()));
            exchange.SetPeerPublicKey(packet.ReadBytes(packet.ReadInt16()));
            int end = (int)packet.GetPosition();
            byte[] parameters = packet.GetRange(start, end - start);
            bool flag = !this.handshakeContext.ReadCipher.transport.IsAnonymous();
            if (flag)
            {
                this.VerifyServerKeyExchange(parameters, packet);
            }
            this.handshakeContext.KeyExchange = exchange;
        }

        /// <summary>
        /// Reads the modulus and exponent, each with a 2-byte length. The signature over them is
        /// checked before the parameters are stored, without regard to anonymity.
        /// </summary>
        private void ReadRsaServerParams(PacketBuffer packet, int length)
        {
            RSAParameters rsaParameters = default(RSAParameters);
            int start = (int)packet.GetPosition();
            rsaParameters.Modulus = packet.ReadBytes((int)packet.ReadInt16());
            rsaParameters.Exponent = packet.ReadBytes((int)packet.ReadInt16());
            int end = (int)packet.GetPosition();
            byte[] parameters = packet.GetRange(start, end - start);
            this.VerifyServerKeyExchange(parameters, packet);
            this.handshakeContext.SetRsaParameters(rsaParameters);
        }

        /// <summary>
        /// Moves to state 8 and sends the client flight in one buffered write: an optional
        /// Certificate, ClientKeyExchange (which also derives the keys), an optional
        /// CertificateVerify, ChangeCipherSpec and Finished.
        /// </summary>
        private void OnServerHelloDone(int length)
        {
            this.Log("ServerHelloDone message received");
            this.state = 8;
            this.BeginBuffering();
            try
            {
                bool flag = this.handshakeContext.IsSecureRenegotiation;
                if (flag)
                {
                    this.SendCertificate();
                }
                this.SendClientKeyExchange();
                bool flag2 = this.handshakeContext.IsSecureRenegotiation;
                if (flag2)
                {
                    this.SendCertificateVerify();
                }
                this.SendChangeCipherSpec();
                this.SendFinished(this.handshakeContext);
            }
            finally
            {
                this.FlushBuffer();
            }
        }

        /// <summary>
        /// Only valid in state 8. The expected value is computed from the transcript, which does
        /// not yet contain this message, using the peer-side label from GetExporterLabel(false).
        /// The first byte that differs sends fatal alert 40 and throws.
        /// </summary>
        private void OnFinished(PacketBuffer packet, int length)
        {
            bool flag = this.state != 8;
            if (flag)
            {
                this.UnexpectedMessage("Finished");
            }
            byte[] received = packet.ReadBytes(length);
            byte[] label = this.activeContext.GetExporterLabel(false);
            byte[] expected = this.ComputeFinishedData(this.activeContext, label);
            for (int i = 0; i < expected.Length; i++)
            {
                bool flag2 = expected[i] != received[i];
                if (flag2)
                {
                    this.SendAlert(2, 40);
                    throw new Asn1Exception(286, "Could not verify the Finished message received");
                }
            }
            this.Log("Finished message received and verified successfully");
        }

        private void OnClientKeyExchange(PacketBuffer packet, int length)
        {
            // State 4 is accepted as well as 8, because a client that sent a certificate sends
            // ClientKeyExchange before CertificateVerify.
            bool flag = this.state != 8 && this.state != 4;
            if (flag)
            {
                this.UnexpectedMessage("ClientKeyExchange");
            }
            switch (this.handshakeContext.ReadCipher.transport.GetKeyExchange())
            {
            case 1:
            case 2:
                this.ReadRsaClientKeyExchange(packet, length);
                return;
            default:
                this.ReadDhClientKeyExchange(packet, length);
                return;
            }
        }

        /// <summary>
        /// TLS1.0 and later put a 2-byte length before the encrypted secret; SSL3 uses the whole
        /// body. If the first two decrypted bytes do not equal the offered version, 48 bytes from
        /// CryptoHelper.ra are used instead and the handshake goes on. Both sides then hold
        /// different secrets, and the Finished check fails. The secret is zeroed after use.
        /// </summary>
        private void ReadRsaClientKeyExchange(PacketBuffer packet, int length)
        {
            this.Log("ClientKeyExchange message with rsa encrypted pre-master-secret received");
            int size = length;
            bool flag = this.handshakeContext.IsTls10OrLater();
            if (flag)
            {
                size = (int)packet.ReadInt16();
            }
            byte[] encrypted = packet.ReadBytes(size);
            byte[] preMasterSecret = this.handshakeContext.EncryptRsaSecret(encrypted);
            byte major = (byte)(this.handshakeContext.CipherSuite >> 8);
            byte minor = (byte)(this.handshakeContext.CipherSuite & 255);
            bool flag2 = preMasterSecret[0] != major || preMasterSecret[1] != minor;
            if (flag2)
            {
                preMasterSecret = CryptoHelper.ra(48);
                this.Log("Failed to decrypt Client RSA pre-master-secret, generating new " +
                                "random one");
            }
            this.GenerateMasterSecret(preMasterSecret);
            this.ClearBytes(preMasterSecret);
        }

        /// <summary>
        /// An empty public value is rejected with one of two errors, chosen by whether a peer
        /// certificate exists. Otherwise the shared secret, without a leading zero byte, becomes
        /// the pre-master secret, and the secret array is zeroed.
        /// </summary>
        private void ReadDhClientKeyExchange(PacketBuffer packet, int length)
        {
            this.Log("ClientKeyExchange with client's diffie-hellman public key received");
            byte[] publicKey = packet.ReadBytes((int)packet.ReadInt16());
            bool flag = publicKey.Length != 0;
            if (flag)
            {
                this.handshakeContext.KeyExchange.SetPeerPublicKey(publicKey);
            }
            else
            {
                bool flag2 = this.handshakeContext.PeerCertificate == null;
                if (flag2)
                {
                    throw new Asn1Exception(276, "Client has no certificate and didn't provide DH keys");
                }
                throw new Asn1Exception(278, "Certificates with Fixed Diffie-Hellman keys not supported at this time");
            }
            byte[] secret = this.handshakeContext.KeyExchange.GetSharedSecret();
            this.GenerateMasterSecret(TlsSecurityContext.StripLeadingZero(secret));
            this.ClearBytes(secret);
        }

        /// <summary>
        /// Logs the negotiated version, cipher and key sizes, releases the transcript, enters state
        /// 10 and reports success with a null error. Versions other than 768 to 771 add no protocol
        /// name to the log text.
        /// </summary>
        private void CompleteHandshake()
        {
            string text = "Negotiated SSL parameters:";
            text += " Protocol: ";
            switch (this.activeContext.Version)
            {
            case 768:
                text += "SSL3";
                break;
            case 769:
                text += "TLS1";
                break;
            case 770:
                text += "TLS1.1";
                break;
            case 771:
                text += "TLS1.2";
                break;
            }
            CipherSuite suite = this.activeContext.ReadCipher.transport;
            text = text + " Cipher: " + suite.GetCipherAlgorithm() + " Cipher strength: " + suite.GetKeySize() * 8;
            text = text + " Hash: " + suite.GetHashName();
            text = text + " Hash Strength: " + ByteArrayUtils.si(suite.GetMacLength(), 4);
            text = text + " Key exchange: " + suite.GetKeyExchangeName();
            text = text + " Key exchange strength: " + this.activeContext.GetKeyBitLength();
            this.Log(text);
            this.handshakeMessages = null;
            this.state = 10;
            this.NotifyStateChange(null);
        }

        /// <summary>
        /// Sends fatal alert 10 and always throws, so callers stop at this point.
        /// </summary>
        private void UnexpectedMessage(string message)
        {
            this.SendAlert(2, 10);
            this.Log("Unexpected " + message + " message received from peer. Aborting.");
            throw new Asn1Exception(276, message);
        }

        /// <summary>
        /// When SSL3 is enabled, the first hello uses SSL2 framing. With the default protocols of
        /// 65535 that is the case.
        /// </summary>
        private void StartClientHandshake()
        {
            bool flag = this.IsSsl3Enabled();
            if (flag)
            {
                this.SendSsl2ClientHello();
                return;
            }
            this.SendClientHello();
        }

        /// <summary>
        /// The SSL2 hello starts with a 2-byte header whose top bit is set and whose low 15 bits
        /// give the length of the rest. Then come type 1, the highest version, three lengths,
        /// 24-bit suite ids, the session id and a 16-byte challenge. The first 16 bytes of
        /// MasterSecret are zeroed and the last 16 are sent, which matches how a server
        /// right-aligns a 16-byte challenge in 32 bytes. The transcript gets everything after the
        /// 2-byte header.
        /// </summary>
        private void SendSsl2ClientHello()
        {
            this.state = 0;
            this.partialHandshake = null;
            this.handshakeMessages = new PacketBuffer();
            this.handshakeContext = this.CreateSecurityContext();
            PacketBuffer packet = new PacketBuffer();
            packet.WriteUInt16(0);
            packet.AppendByte(1);
            this.handshakeContext.CipherSuite = this.GetHighestVersion();
            packet.WriteInt16(this.handshakeContext.CipherSuite);
            int[] suites = CipherSuite.GetSuiteIds(this.cipherFilter, this.handshakeContext.CipherSuite);
            byte[] sessionId = this.handshakeContext.ClientRandom;
            bool flag = sessionId == null;
            if (flag)
            {
                sessionId = CryptoConfigBase.EmptyBytes;
            }
            packet.WriteUInt16(suites.Length * 3);
            packet.WriteUInt16(sessionId.Length);
            packet.WriteUInt16(16);
            for (int i = 0; i < suites.Length; i++)
            {
                packet.WriteUInt24(suites[i]);
            }
            packet.WriteBytes(sessionId);
            for (int j = 0; j < 16; j++)
            {
                this.handshakeContext.MasterSecret[j] = 0;
            }
            packet.WriteRange(this.handshakeContext.MasterSecret, 16, 16);
            int length = packet.GetLength() - 2;
            // For example, 47 bytes after the header give 47 | 32768 = 32815 in the first two
            // bytes.
            length = ((length & 32767) | 32768);
            packet.WriteUInt16At(0, length);
            this.handshakeMessages.WriteRange(packet.GetBuffer(), 2, packet.GetLength() - 2);
            this.Transmit(packet);
            this.Log("ClientHello (SSL2) message sent");
        }

        /// <summary>
        /// Starts a new handshake: state 0, a new transcript and a new context. The hello carries
        /// the highest enabled version, the 32-byte random from MasterSecret, any session id from
        /// ClientRandom, the filtered suites, a compression list holding only method 0 and, when it
        /// is not empty, the server-name extension.
        /// </summary>
        private void SendClientHello()
        {
            this.state = 0;
            this.partialHandshake = null;
            this.handshakeMessages = new PacketBuffer();
            this.handshakeContext = this.CreateSecurityContext();
            PacketBuffer packet = this.CreateHandshakeMessage(1);
            this.handshakeContext.CipherSuite = this.GetHighestVersion();
            packet.WriteInt16(this.handshakeContext.CipherSuite);
            packet.WriteBytes(this.handshakeContext.MasterSecret);
            bool flag = this.handshakeContext.ClientRandom != null;
            if (flag)
            {
                packet.WriteByte(this.handshakeContext.ClientRandom.Length);
                packet.WriteBytes(this.handshakeContext.ClientRandom);
            }
            else
            {
                packet.WriteByte(0);
            }
            int[] suites = CipherSuite.GetSuiteIds(this.cipherFilter, this.handshakeContext.CipherSuite);
            packet.WriteUInt16(suites.Length * 2);
            for (int i = 0; i < suites.Length; i++)
            {
                packet.WriteUInt16(suites[i]);
            }
            packet.WriteByte(1);
            packet.WriteByte(0);
            PacketBuffer extensions = this.BuildServerNameExtension();
            bool flag2 = extensions.GetLength() > 0;
            if (flag2)
            {
                packet.WriteUInt16(extensions.GetLength());
                packet.WriteBytes(extensions.ToArray());
            }
            this.SendHandshakeMessage(packet);
            this.Log("ClientHello message sent");
        }

        /// <summary>
        /// Returns an empty buffer when IsIpAddress returns false, and SendClientHello then writes
        /// no extensions block. Otherwise it writes extension type 0, the extension length, the
        /// list length, name type 0, the name length and the name. For a 9-byte host these lengths
        /// are 14, 12 and 9.
        /// </summary>
        private PacketBuffer BuildServerNameExtension()
        {
            PacketBuffer packet = new PacketBuffer();
            bool flag = TlsContext.IsIpAddress(this.targetHost);
            if (flag)
            {
                byte[] host = ByteArrayUtils.oE(this.targetHost);
                packet.WriteUInt16(0);
                packet.WriteUInt16(host.Length + 1 + 2 + 2);
                packet.WriteUInt16(host.Length + 1 + 2);
                packet.WriteByte(0);
                packet.WriteUInt16(host.Length);
                packet.WriteBytes(host);
            }
            return packet;
        }

        /// <summary>
        /// Echoes the negotiated version, the server's 32-byte random from SessionId, the session
        /// id kept in ClientRandom, the chosen suite id and the compression value from
        /// ReadCipher.GetVersion.
        /// </summary>
        private void SendServerHello(TlsSecurityContext context)
        {
            PacketBuffer packet = this.CreateHandshakeMessage(2);
            packet.WriteInt16(context.Version);
            packet.WriteBytes(context.SessionId);
            packet.WriteByte(context.ClientRandom.Length);
            packet.WriteBytes(context.ClientRandom);
            packet.WriteUInt16(context.ReadCipher.transport.GetSuiteId());
            packet.WriteByte(context.ReadCipher.GetVersion());
            this.SendHandshakeMessage(packet);
            this.Log("ServerHello message sent");
        }

        private void SendServerHelloDone()
        {
            PacketBuffer packet = this.CreateHandshakeMessage(14);
            this.SendHandshakeMessage(packet);
            this.Log("ServerHelloDone message sent");
        }

        /// <summary>
        /// Asks for certificate types 1 and 2 and lists the distinguished names gathered by
        /// CertificateChainBuilder. The 2-byte total is written as 0 first and filled in once every
        /// name and its 2-byte length are written. State 3 makes OnCertificate accept the client's
        /// reply.
        /// </summary>
        private void SendCertificateRequest()
        {
            PacketBuffer packet = this.CreateHandshakeMessage(13);
            packet.WriteByte(2);
            packet.WriteByte(1);
            packet.WriteByte(2);
            TlsContext.CertificateChainBuilder builder = new TlsContext.CertificateChainBuilder();
            ObjectList2 authorities = builder.GetCertificateChain();
            int position = (int)packet.GetPosition();
            packet.WriteUInt16(0);
            int total = 0;
            int index = 0;
            while (index < authorities.CountItems())
            {
                byte[] authority = (byte[])authorities.ElementAt(index);
                packet.WriteUInt16(authority.Length);
                packet.WriteBytes(authority);
                total += authority.Length + 2;
                index++;
            }
            packet.WriteUInt16At(position, total);
            this.SendHandshakeMessage(packet);
            this.state = 3;
            this.Log("CertificateRequest message sent");
        }

        /// <summary>
        /// The ChangeCipherSpec record goes out before the write cipher is switched, so it is sent
        /// under the old keys and the Finished that follows uses the new ones. A server keeps the
        /// new cipher state as its session labelled with targetHost, and a client puts it in the
        /// session store. The server, and a client without an active context, then adopt the
        /// handshake context as the active one.
        /// </summary>
        private void SendChangeCipherSpec()
        {
            PacketBuffer packet = new PacketBuffer();
            packet.WriteByte(1);
            this.SendRecord(20, this.handshakeContext.Version, packet);
            bool flag = !this.isClient;
            if (flag)
            {
                this.session = this.handshakeContext.CreateCipherState();
                this.session.SetLabel(this.targetHost);
            }
            else
            {
                this.StoreSession(this.handshakeContext.CreateCipherState());
            }
            bool flag2 = this.isClient && this.activeContext != null;
            if (!flag2)
            {
                this.activeContext = this.handshakeContext;
            }
            this.activeContext.WriteCipher = this.handshakeContext.WriteCipher;
            this.activeContext.WriteCipher.Reset();
            this.Log("ChangeCipherSpec message sent. Switching write context");
        }

        /// <summary>
        /// Uses the own-side label from GetExporterLabel(true), whereas OnFinished checks the
        /// peer's message with GetExporterLabel(false).
        /// </summary>
        private void SendFinished(TlsSecurityContext context)
        {
            byte[] label = context.GetExporterLabel(true);
            PacketBuffer packet = this.CreateHandshakeMessage(20);
            packet.WriteBytes(this.ComputeFinishedData(context, label));
            this.SendHandshakeMessage(packet);
            this.Log("Finished message sent");
        }

        /// <summary>
        /// Uses the handshake version when a handshake context exists, otherwise the active one.
        /// Level 1 is sent for warnings and 2 for fatal alerts.
        /// </summary>
        private void SendAlert(int level, int description)
        {
            PacketBuffer packet = new PacketBuffer(2);
            packet.WriteByte(level);
            packet.WriteByte(description);
            short version = (this.handshakeContext != null) ? this.handshakeContext.Version : this.activeContext.Version;
            this.SendRecord(21, version, packet);
        }

        private byte[] GetHandshakeMessages()
        {
            byte[] result = this.handshakeMessages.ToArray();
            return result;
        }

        /// <summary>
        /// Sends the local certificate chain, or an empty list when there is no certificate. If the
        /// chain cannot be read, only the certificate itself is sent. The last element of a chain
        /// longer than one is left out: for leaf, intermediate and root, two certificates go out.
        /// Entries without raw bytes are skipped.
        /// </summary>
        private void SendCertificate()
        {
            PacketBuffer packet = this.CreateHandshakeMessage(11);
            bool flag = this.localCertificate == null;
            if (flag)
            {
                packet.WriteUInt24(0);
            }
            else
            {
                PacketBuffer list = new PacketBuffer();
                Certificate[] chain = null;
                try
                {
                    chain = this.localCertificate.GetChain();
                }
                catch (Asn1Exception)
                {
                    this.ReportError(279, "Could not get certificate chain for our certificate");
                    chain = new Certificate[]
                    {
                        this.localCertificate
                    };
                }
                for (int i = 0; i < chain.Length; i++)
                {
                    bool isRoot = i == chain.Length - 1 && i > 0;
                    if (isRoot)
                    {
                        break;
                    }
                    byte[] raw = chain[i].GetRawCertificate();
                    bool flag3 = raw != null && raw.Length > 0;
                    if (flag3)
                    {
                        list.WriteUInt24(raw.Length);
                        list.WriteBytes(raw);
                    }
                }
                packet.WriteUInt24(list.GetLength());
                packet.WriteRange(list.GetBuffer(), 0, list.GetLength());
            }
            this.SendHandshakeMessage(packet);
            this.Log("Certificate sent to peer");
        }

        /// <summary>
        /// Only key exchange types 2 (when IsRsaKeyLarge is true) and 5 to 10 send this message.
        /// Every other type sends nothing.
        /// </summary>
        private void SendServerKeyExchange()
        {
            int keyExchange = this.handshakeContext.ReadCipher.transport.GetKeyExchange();
            switch (keyExchange)
            {
            case 2:
                bool flag = this.handshakeContext.IsRsaKeyLarge();
                if (flag)
                {
                    this.SendRsaServerKeyExchange();
                }
                break;
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
                this.SendDhServerKeyExchange();
                break;
            }
        }

        /// <summary>
        /// Publishes the shared RSA parameters as modulus then exponent, each without a leading
        /// zero and with a 2-byte length, followed by a signature over the client random, the
        /// server random and these bytes.
        /// </summary>
        private void SendRsaServerKeyExchange()
        {
            RSAParameters parameters = TlsSecurityContext.GetSharedRsaParameters();
            byte[] modulus = TlsSecurityContext.StripLeadingZero(parameters.Modulus);
            byte[] exponent = TlsSecurityContext.StripLeadingZero(parameters.Exponent);
            this.handshakeContext.SetRsaParameters(parameters);
            PacketBuffer data = new PacketBuffer(modulus.Length + exponent.Length + 4);
            data.WriteUInt16(modulus.Length);
            data.WriteBytes(modulus);
            data.WriteUInt16(exponent.Length);
            data.WriteBytes(exponent);
            byte[] serverParams = data.ToArray();
            PacketBuffer packet = this.CreateHandshakeMessage(12);
            packet.WriteBytes(serverParams);
            byte[] signature = this.SignServerParams(serverParams);
            packet.WriteUInt16(signature.Length);
            packet.WriteBytes(signature);
            this.SendHandshakeMessage(packet);
            this.Log("ServerKeyExchange message with ephemeral RSA keys sent");
        }

        /// <summary>
        /// Writes three 2-byte-length values taken from GetPrivateValue, GetPublicKey and
        /// GetPeerValue, the first and third without a leading zero byte. Unless the suite is
        /// anonymous a signature follows. The exchange is kept so ReadDhClientKeyExchange can
        /// finish it.
        /// </summary>
        private void SendDhServerKeyExchange()
        {
            DiffieHellmanExchange exchange = DiffieHellmanExchange.CreateServerExchange();
            exchange.LoadStandardGroup(this.handshakeContext.ReadCipher.transport.IsExport());
            byte[] prime = TlsSecurityContext.StripLeadingZero(exchange.GetPrivateValue());
            byte[] generator = exchange.GetPublicKey();
            byte[] publicValue = TlsSecurityContext.StripLeadingZero(exchange.GetPeerValue());
            PacketBuffer data = new PacketBuffer(prime.Length + generator.Length + publicValue.Length + 6);
            data.WriteUInt16(prime.Length);
            data.WriteBytes(prime);
            data.WriteUInt16(generator.Length);
            data.WriteBytes(generator);
            data.WriteUInt16(publicValue.Length);
            data.WriteBytes(publicValue);
            byte[] serverParams = data.ToArray();
            PacketBuffer packet = this.CreateHandshakeMessage(12);
            packet.WriteBytes(serverParams);
            bool flag = !this.handshakeContext.ReadCipher.transport.IsAnonymous();
            if (flag)
            {
                byte[] signature = this.SignServerParams(serverParams);
                packet.WriteUInt16(signature.Length);
                packet.WriteBytes(signature);
            }
            this.handshakeContext.KeyExchange = exchange;
            this.SendHandshakeMessage(packet);
            this.Log("ServerKeyExchange message with Diffie-Hellman keys sent");
        }

        /// <summary>
        /// The master secret is set inside the RSA or Diffie-Hellman branch, so DeriveKeys must run
        /// after it.
        /// </summary>
        private void SendClientKeyExchange()
        {
            switch (this.handshakeContext.WriteCipher.transport.GetKeyExchange())
            {
            case 1:
            case 2:
                this.SendRsaClientKeyExchange();
                break;
            default:
                this.SendDhClientKeyExchange();
                break;
            }
            this.DeriveKeys(this.handshakeContext);
        }

        /// <summary>
        /// Puts the offered version into the first two of 48 bytes from CryptoHelper.ra, derives
        /// the master secret from them, encrypts them into the message and zeroes the array
        /// afterwards.
        /// </summary>
        private void SendRsaClientKeyExchange()
        {
            byte[] preMasterSecret = CryptoHelper.ra(48);
            preMasterSecret[0] = (byte)(this.handshakeContext.CipherSuite >> 8);
            preMasterSecret[1] = (byte)(this.handshakeContext.CipherSuite & 255);
            this.GenerateMasterSecret(preMasterSecret);
            PacketBuffer packet = this.CreateHandshakeMessage(16);
            this.handshakeContext.EncryptPreMasterSecret(preMasterSecret, packet);
            this.SendHandshakeMessage(packet);
            this.Log("ClientKeyExchange message with encrypted pre-master-secret sent");
            this.ClearBytes(preMasterSecret);
        }

        private void SendDhClientKeyExchange()
        {
            this.handshakeContext.KeyExchange.GenerateKeyPair();
            byte[] publicValue = this.handshakeContext.KeyExchange.GetPeerValue();
            PacketBuffer packet = this.CreateHandshakeMessage(16);
            // An odd-length value loses its first byte; for example, 129 bytes become 128 sent
            // bytes taken from index 1.
            bool oddLength = (publicValue.Length & 1) != 0;
            if (oddLength)
            {
                packet.WriteUInt16(publicValue.Length - 1);
                packet.WriteRange(publicValue, 1, publicValue.Length - 1);
            }
            else
            {
                packet.WriteUInt16(publicValue.Length);
                packet.WriteBytes(publicValue);
            }
            this.SendHandshakeMessage(packet);
            this.Log("ClientKeyExchange message with Diffie-Hellman public key sent");
            byte[] secret = this.handshakeContext.KeyExchange.GetSharedSecret();
            this.GenerateMasterSecret(TlsSecurityContext.StripLeadingZero(secret));
            this.ClearBytes(secret);
        }

        /// <summary>
        /// Sends nothing without a local certificate. Otherwise it signs a hash of the transcript
        /// so far, computed the same way OnCertificateVerify checks it.
        /// </summary>
        private void SendCertificateVerify()
        {
            bool flag = this.localCertificate == null;
            if (!flag)
            {
                PacketBuffer packet = this.CreateHandshakeMessage(15);
                byte[] messages = this.GetHandshakeMessages();
                byte[] hash;
                bool flag2 = this.handshakeContext.IsSsl3();
                if (flag2)
                {
                    hash = this.ComputeSsl3Hash(null, this.handshakeContext.ServerRandom, messages);
                }
                else
                {
                    hash = this.handshakeContext.ComputeVerifyHash(messages);
                }
                byte[] signature = this.handshakeContext.SignHashes(hash);
                packet.WriteUInt16(signature.Length);
                packet.WriteBytes(signature);
                this.SendHandshakeMessage(packet);
            }
        }

        /// <summary>
        /// The master secret kept in ServerRandom is the key. SSL3 uses the MD5 and SHA1
        /// construction in ComputeSsl3Hash. Later versions hash the transcript and run it through
        /// activeContext.ComputeKeyBlock, sized by the suite's verify data size. The write suite is
        /// used, or the read suite when the write suite is not set yet.
        /// </summary>
        private byte[] ComputeFinishedData(TlsSecurityContext context, byte[] label)
        {
            byte[] secret = context.ServerRandom;
            byte[] messages = this.GetHandshakeMessages();
            if (context.IsSsl3())
            {
                return this.ComputeSsl3Hash(label, secret, messages);
            }
            byte[] hash = context.ComputeVerifyHash(messages);
            CipherSuite suite = context.WriteCipher.transport;
            if (suite == null)
            {
                suite = context.ReadCipher.transport;
            }
            return this.activeContext.ComputeKeyBlock(secret, label, hash, suite.GetVerifyDataSize());
        }

        /// <summary>
        /// Hashes transcript, optional label and secret with the inner pad, then hashes secret,
        /// outer pad and that inner hash. This is done once with MD5 and once with SHA1, and the
        /// two are joined: 16 + 20 = 36 bytes.
        /// </summary>
        private byte[] ComputeSsl3Hash(byte[] label, byte[] secret, byte[] messages)
        {
            HashAlgorithm md5 = HashAlgorithm.Create("MD5");
            HashAlgorithm sha1 = HashAlgorithm.Create("SHA1");
            PacketBuffer data = new PacketBuffer();
            data.WriteBytes(messages);
            bool flag = label != null;
            if (flag)
            {
                data.WriteBytes(label);
            }
            data.WriteBytes(secret);
            byte[] md5Hash = this.HashOuter(md5, secret, CipherSuite.md5OuterPad, this.HashInner(md5, data.ToArray(), CipherSuite.md5InnerPad));
            byte[] sha1Hash = this.HashOuter(sha1, secret, CipherSuite.sha1OuterPad, this.HashInner(sha1, data.ToArray(), CipherSuite.sha1InnerPad));
            return TlsUtilities.Concat(md5Hash, sha1Hash);
        }

        /// <summary>
        /// The 48-byte result is stored in ServerRandom, which is where DeriveKeys,
        /// ComputeFinishedData and the cached session read the master secret from.
        /// </summary>
        private void GenerateMasterSecret(byte[] preMasterSecret)
        {
            this.LogBytes("pre-master-secret", preMasterSecret);
            this.handshakeContext.ServerRandom = (this.handshakeContext.IsTls10OrLater() ? this.ComputeTlsMasterSecret(preMasterSecret) : this.ComputeSsl3MasterSecret(preMasterSecret));
            this.LogBytes("master-secret", this.handshakeContext.ServerRandom);
            this.Log("Master Secret Key generated");
        }

        /// <summary>
        /// The seed is the label, then the client random (held in MasterSecret), then the server
        /// random (held in SessionId). ComputePrf stretches it to 48 bytes.
        /// </summary>
        private byte[] ComputeTlsMasterSecret(byte[] preMasterSecret)
        {
            byte[] label = TlsUtilities.MasterSecretLabel;
            byte[] clientRandom = this.handshakeContext.MasterSecret;
            this.LogBytes("client-random", clientRandom);
            byte[] serverRandom = this.handshakeContext.SessionId;
            this.LogBytes("server-random", serverRandom);
            byte[] seed = TlsUtilities.ConcatThree(label, clientRandom, serverRandom);
            byte[] result = this.handshakeContext.ComputePrf(preMasterSecret, seed, 48);
            return result;
        }

        /// <summary>
        /// Same as the TLS form but without a label in the seed.
        /// </summary>
        private byte[] ComputeSsl3MasterSecret(byte[] preMasterSecret)
        {
            byte[] clientRandom = this.handshakeContext.MasterSecret;
            this.LogBytes("client-random", clientRandom);
            byte[] serverRandom = this.handshakeContext.SessionId;
            this.LogBytes("server-random", serverRandom);
            byte[] seed = TlsUtilities.Concat(clientRandom, serverRandom);
            byte[] result = this.handshakeContext.ComputePrf(preMasterSecret, seed, 48);
            return result;
        }

        /// <summary>
        /// The pad is hashed after the data. CryptoHelper.rd then gives the result.
        /// </summary>
        private byte[] HashInner(HashAlgorithm hash, byte[] data, byte[] pad)
        {
            hash.Initialize();
            hash.TransformBlock(data, 0, data.Length, data, 0);
            hash.TransformFinalBlock(pad, 0, pad.Length);
            byte[] result = CryptoHelper.rd(hash);
            return result;
        }

        private byte[] HashOuter(HashAlgorithm hash, byte[] secret, byte[] pad, byte[] inner)
        {
            hash.Initialize();
            hash.TransformBlock(secret, 0, secret.Length, secret, 0);
            hash.TransformBlock(pad, 0, pad.Length, pad, 0);
            hash.TransformFinalBlock(inner, 0, inner.Length);
            byte[] result = CryptoHelper.rd(hash);
            return result;
        }

        /// <summary>
        /// Every new context defaults to version 769 and copies the session id, peer certificate
        /// and master secret from an active context, so a renegotiation offers the current session.
        /// A valid cached session whose label matches targetHost overrides these when
        /// verifyHostName is true. The own random is 4 bytes of Unix time in seconds plus 28 bytes
        /// from WritePadding, stored in MasterSecret on a client and in SessionId on a server.
        /// </summary>
        private TlsSecurityContext CreateSecurityContext()
        {
            TlsSecurityContext context = new TlsSecurityContext();
            context.IsClient = this.isClient;
            context.Version = 769;
            context.LocalCertificate = this.localCertificate;
            bool flag = this.activeContext != null;
            if (flag)
            {
                context.ClientRandom = this.activeContext.ClientRandom;
                context.PeerCertificate = this.activeContext.PeerCertificate;
                context.ServerRandom = this.activeContext.ServerRandom;
            }
            bool flag2 = this.session != null && this.session.IsValid();
            if (flag2)
            {
                bool flag3 = this.verifyHostName && this.session.MatchesLabel(this.targetHost);
                if (flag3)
                {
                    context.ClientRandom = this.session.GetFingerprint();
                    context.ServerRandom = this.session.GetPayload();
                }
            }
            PacketBuffer random = new PacketBuffer();
            random.WriteUInt32FromLong(SystemUtil.UnixTimeMillis() / 1000L);
            random.WritePadding(28);
            bool flag4 = this.isClient;
            if (flag4)
            {
                context.MasterSecret = random.ToArray();
            }
            else
            {
                context.SessionId = random.ToArray();
            }
            return context;
        }

        /// <summary>
        /// Expands the master secret over the server random followed by the client random into 256
        /// bytes. These are sliced in order: client MAC key, server MAC key, client key, server
        /// key, client IV, server IV. For example, 20-byte MACs, 16-byte keys and 16-byte blocks
        /// use 104 of the 256 bytes.
        /// </summary>
        private void DeriveKeys(TlsSecurityContext context)
        {
            byte[] secret = context.ServerRandom;
            CipherSuite suite = context.ReadCipher.transport;
            byte[] label = context.IsSsl3() ? CryptoConfigBase.EmptyBytes : TlsUtilities.KeyExpansionLabel;
            byte[] seed = TlsUtilities.Concat(context.SessionId, context.MasterSecret);
            byte[] keyBlock = context.ComputeKeyBlock(secret, label, seed, 256);
            this.LogBytes("Key Block", keyBlock);
            PacketBuffer block = new PacketBuffer(keyBlock);
            byte[] clientMacKey = block.ReadBytes(suite.GetMacLength());
            this.LogBytes("Client MAC Key", clientMacKey);
            byte[] serverMacKey = block.ReadBytes(suite.GetMacLength());
            this.LogBytes("Server MAC Key", serverMacKey);
            byte[] clientKey = block.ReadBytes(suite.GetKeySize());
            byte[] serverKey = block.ReadBytes(suite.GetKeySize());
            // Export suites derive the final keys again from the short keys, using the client
            // random then server random seed. Their IVs come from a separate block computed with
            // an empty secret, twice the block size long.
            bool flag = suite.IsExport();
            if (flag)
            {
                seed = TlsUtilities.Concat(context.MasterSecret, context.SessionId);
                clientKey = context.ComputeKeyBlock(clientKey, TlsUtilities.ClientWriteKeyLabel, seed, suite.GetIvLength());
                serverKey = context.ComputeKeyBlock(serverKey, TlsUtilities.ServerWriteKeyLabel, seed, suite.GetIvLength());
                block = new PacketBuffer(context.ComputeKeyBlock(CryptoConfigBase.EmptyBytes, TlsUtilities.IvBlockLabel, seed, 2 * suite.GetBlockSizeBytes()));
            }
            byte[] clientIv = block.ReadBytes(suite.GetBlockSizeBytes());
            byte[] serverIv = block.ReadBytes(suite.GetBlockSizeBytes());
            this.LogBytes("Client Encryption Key", clientKey);
            this.LogBytes("Server Encryption Key", serverKey);
            this.LogBytes("Client IV", clientIv);
            this.LogBytes("server IV", serverIv);
            context.InitializeCiphers(clientMacKey, serverMacKey);
            context.InitializeClientCipher(clientKey, clientIv);
            context.InitializeServerCipher(serverKey, serverIv);
        }

        /// <summary>
        /// Works out one status code and message for the peer certificate. Later checks overwrite
        /// earlier ones, so an expired certificate whose host name also does not match is reported
        /// only with 275. Any non-zero code is logged and reported. The handler, or the code alone
        /// when there is no handler, then decides; a rejection sends fatal alert 46 and throws.
        /// </summary>
        private bool VerifyPeerCertificate(Certificate certificate, ObjectList2 chain)
        {
            uint code = TlsUtilities.ZeroCode;
            string message = "OK";
            int validity = (int)certificate.CheckValidity();
            bool flag = validity != 0;
            if (flag)
            {
                message = "A required certificate is not within its validity period.";
                code = TlsUtilities.FirstCode;
            }
            string pem = "";
            // pem collects text built by ByteArrayUtils for each received certificate, separated
            // by CRLF. It is used for chain building and passed to the handler.
            for (int i = 0; i < chain.CountItems(); i++)
            {
                byte[] data = (byte[])chain.ElementAt(i);
                bool flag2 = pem.Length > 0;
                if (flag2)
                {
                    pem += "\r\n";
                }
                pem += ByteArrayUtils.oX(ByteArrayUtils.ss(data, "CERTIFICATE"));
            }
            try
            {
                TlsContext.CertificateChainBuilder builder = new TlsContext.CertificateChainBuilder();
                Certificate leaf = certificate;
                // With more than one received certificate, the chain is built from a certificate
                // made from all of them, not just the first.
                bool flag3 = chain.CountItems() > 1 && pem.Length > 0;
                if (flag3)
                {
                    leaf = new Certificate(9, pem, "", certificate.GetFilter());
                }
                bool flag4 = builder.BuildChain(leaf) != 0;
                if (flag4)
                {
                    code = TlsUtilities.SecondCode;
                    message = "A certification chain processed correctly but terminated in a " +
                        "root certificate not trusted by the trust provider.";
                }
            }
            catch (Exception ex)
            {
                this.ReportError(280, "Error verifying certificate chain: " + ex);
                code = TlsUtilities.SecondCode;
                message = "The certification chain could not be built or verified.";
            }
            bool flag5 = this.isClient;
            if (flag5)
            {
                // Clients compare the certificate's name with targetHost unless bit 31 of flags is
                // set. Servers never check names.
                bool nameMatches = (this.flags & 2147483648L) != 0L || TlsUtilities.MatchesCommonName(certificate.GetFilter(), this.targetHost);
                if (!nameMatches)
                {
                    code = 275u;
                    message = "Server name does not match server certificate";
                }
            }
            string role = this.isClient ? "Server" : "Client";
            bool flag6 = code != TlsUtilities.ZeroCode;
            if (flag6)
            {
                string[] parts = new string[6];
                parts[0] = "Error verifying ";
                parts[1] = role;
                parts[2] = " certificate: ";
                parts[3] = ByteArrayUtils.lv(code, 4, true);
                parts[4] = " ";
                parts[5] = message;
                string text = string.Concat(parts);
                this.Log(text);
                this.ReportError(280, text);
            }
            bool accepted = this.ConfirmCertificate(ByteArrayUtils.on(pem), certificate, code, message);
            if (!accepted)
            {
                this.SendAlert(2, 46);
                this.Log(role + " certificate validation failed. Aborting connection...");
                throw new Asn1Exception(280, role + " certificate validation failed. Connection aborted.");
            }
            return accepted;
        }

        /// <summary>
        /// Uses the write cipher state, so it belongs to outgoing records only.
        /// </summary>
        private void AppendMac(byte[] data, PacketBuffer output, long sequence, byte type)
        {
            byte[] mac = this.ComputeMac(this.activeContext.WriteCipher, data, 0, data.Length, sequence, type);
            output.WriteBytes(mac);
        }

        /// <summary>
        /// The version of the active context, not the cipher state passed in, chooses between the
        /// TLS and SSL3 MAC forms.
        /// </summary>
        private byte[] ComputeMac(MessageSession cipherState, byte[] data, int offset, int length, long sequence, byte type)
        {
            byte[] result;
            if (this.activeContext.IsTls10OrLater())
            {
                result = this.ComputeTlsMac(cipherState, data, offset, length, sequence, type);
                return result;
            }
            result = this.ComputeSsl3Mac(cipherState, data, offset, length, sequence, type);
            return result;
        }

        /// <summary>
        /// MAC input is the 8-byte sequence number, the type byte, the 2-byte version, the 2-byte
        /// length and the data, which is 13 header bytes. For example, 100 data bytes give 113
        /// bytes of input.
        /// </summary>
        private byte[] ComputeTlsMac(MessageSession cipherState, byte[] data, int offset, int length, long sequence, byte type)
        {
            PacketBuffer buffer = new PacketBuffer(13 + length);
            buffer.WriteUInt64(sequence);
            buffer.AppendByte(type);
            buffer.WriteInt16(this.activeContext.Version);
            buffer.WriteUInt16(length);
            buffer.WriteRange(data, offset, length);
            return cipherState.transport.ComputeHash(buffer.ToArray());
        }

        /// <summary>
        /// SSL3 MAC: hash the key, inner pad, sequence number, type, length and data, then hash the
        /// key, outer pad and that inner result. Unlike the TLS form, it includes no version.
        /// </summary>
        private byte[] ComputeSsl3Mac(MessageSession cipherState, byte[] data, int offset, int length, long sequence, byte type)
        {
            CipherSuite suite = cipherState.transport;
            byte[] macKey = suite.GetMacKey();
            byte[] innerPad = suite.GetInnerPad();
            PacketBuffer buffer = new PacketBuffer(macKey.Length + 8 + 1 + 2 + length + innerPad.Length);
            buffer.WriteBytes(macKey);
            buffer.WriteBytes(innerPad);
            buffer.WriteUInt64(sequence);
            buffer.AppendByte(type);
            buffer.WriteUInt16(length);
            buffer.WriteRange(data, offset, length);
            string hashName = suite.GetHashName();
            byte[] inner = TlsContext.Hash(hashName, buffer.ToArray());
            byte[] outer = TlsUtilities.ConcatThree(macKey, suite.GetOuterPad(), inner);
            return TlsContext.Hash(hashName, outer);
        }

        private static byte[] Hash(string name, byte[] data)
        {
            byte[] result = HashAlgorithm.Create(name).ComputeHash(data);
            return result;
        }

        /// <summary>
        /// Both sides sign client random + server random + the raw parameter bytes. The hash is
        /// MD5SHA1 for RSA suites and SHA1 otherwise, and CreateHash picks the helper by version. A
        /// bad signature sends warning alert 40 and throws.
        /// </summary>
        private void VerifyServerKeyExchange(byte[] parameters, PacketBuffer packet)
        {
            byte[] data = TlsUtilities.ConcatThree(this.handshakeContext.MasterSecret, this.handshakeContext.SessionId, parameters);
            HashAlgorithm hash = null;
            bool flag = this.handshakeContext.ReadCipher.transport.UsesRsa();
            if (flag)
            {
                hash = this.CreateHash("MD5SHA1");
            }
            else
            {
                hash = this.CreateHash("SHA1");
            }
            data = hash.ComputeHash(data);
            byte[] signature = packet.ReadBytes(packet.ReadInt16());
            bool flag2 = !this.handshakeContext.VerifySignature(data, signature);
            if (flag2)
            {
                this.SendAlert(1, 40);
                throw new Asn1Exception(276, "Failed to verify key exchange signature");
            }
        }

        /// <summary>
        /// Mirrors VerifyServerKeyExchange: the same data and hash choice, signed with the local
        /// key through SignHashes.
        /// </summary>
        private byte[] SignServerParams(byte[] parameters)
        {
            byte[] data = TlsUtilities.ConcatThree(this.handshakeContext.MasterSecret, this.handshakeContext.SessionId, parameters);
            bool flag = this.handshakeContext.ReadCipher.transport.UsesRsa();
            if (flag)
            {
                data = this.CreateHash("MD5SHA1").ComputeHash(data);
            }
            else
            {
                data = this.CreateHash("SHA1").ComputeHash(data);
            }
            byte[] result = this.handshakeContext.SignHashes(data);
            return result;
        }

        /// <summary>
        /// Returns 32 bytes from CryptoHelper.ra.
        /// </summary>
        private byte[] GenerateSessionId()
        {
            byte[] result = CryptoHelper.ra(32);
            return result;
        }

        /// <summary>
        /// Overwrites the array in place, so pre-master and shared secrets do not stay in memory
        /// after use.
        /// </summary>
        private void ClearBytes(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = 0;
            }
        }

        private void StoreSession(CacheEntry2 entry)
        {
            bool flag = this.sessionStore != null;
            if (flag)
            {
                this.sessionStore.Add(entry);
            }
        }

        private CacheEntry2 FindSession(byte[] sessionId)
        {
            bool flag = this.sessionStore != null;
            CacheEntry2 result;
            if (flag)
            {
                result = this.sessionStore.Get(sessionId);
                return result;
            }
            result = null;
            return result;
        }

        /// <summary>
        /// Returns the highest enabled version. For example, with TLS1.2 off and TLS1.1 on it
        /// returns 770. It throws when no version bit is set.
        /// </summary>
        private short GetHighestVersion()
        {
            bool flag = this.IsTls12Enabled();
            if (flag)
            {
                return 771;
            }
            bool flag2 = this.IsTls11Enabled();
            if (flag2)
            {
                return 770;
            }
            bool flag3 = this.IsTls10Enabled();
            if (flag3)
            {
                return 769;
            }
            bool flag4 = this.IsSsl3Enabled();
            if (flag4)
            {
                return 768;
            }
            throw new Asn1Exception(278, "No supported protocol versions enabled");
        }

        /// <summary>
        /// Lowers the offered version step by step to the highest enabled one. For example, 772
        /// becomes 771, and with TLS1.2 and TLS1.1 disabled it ends at 769. Below 768 it throws. If
        /// it ends at SSL3 and SSL3 is disabled, fatal alert 40 is sent before throwing.
        /// </summary>
        private short NegotiateVersion(short version)
        {
            bool flag = (int)version < 768;
            if (flag)
            {
                throw new Asn1Exception(278, "SSL 2.0 not supported");
            }
            if ((int)version > 771)
            {
                version = 771;
            }
            if ((int)version > 770 && !this.IsTls12Enabled())
            {
                version = 770;
            }
            if ((int)version > 769 && !this.IsTls11Enabled())
            {
                version = 769;
            }
            if ((int)version > 768 && !this.IsTls10Enabled())
            {
                version = 768;
            }
            bool flag2 = version == 768 && !this.IsSsl3Enabled();
            if (flag2)
            {
                this.SendAlert(2, 40);
                throw new Asn1Exception(276, "Client wants SSL3 protocol and it's disabled, or both SSL3 and " +
                                "TLS1 are disabled");
            }
            return (short)version;
        }

        internal static bool IsIpAddress(string host)
        {
            // A null or empty host gives false, so no server-name extension is built when no
            // target host is set.
            if (host == null || host.Length == 0)
            {
                return false;
            }
            try
            {
                System.Net.IPAddress.Parse(host);
                return false;
            }
            catch
            {
                return true;
            }
        }

        internal void LogBytes(string label, byte[] data)
        {
        }

        private static long DefaultByteLimit = 1073741824L;

        /// <summary>
        /// Receives callbacks from CertificateCreator. One use records the status of a chain check;
        /// the other collects distinguished names from the Root store and encodes them for a
        /// CertificateRequest.
        /// </summary>
        private sealed class CertificateChainBuilder : IChainPolicy
        {
            private Hashtable certificates;
            private Hashtable oidMap;
            private int chainResult = 0;

            /// <summary>
            /// Returns the status given by the last OnCertificateDepth callback during
            /// ListCertificateDetails, or 0 if none was made. VerifyPeerCertificate treats any
            /// non-zero value as an untrusted chain.
            /// </summary>
            public int BuildChain(Certificate certificate)
            {
                CertificateCreator creator = new CertificateCreator(this, this);
                creator.SetCertificate(certificate);
                creator.ListCertificateDetails();
                int result = this.chainResult;
                return result;
            }

            /// <summary>
            /// The OID map must exist before listing starts, because CacheCertificate encodes each
            /// subject as it arrives. Entries are gathered from the Root store listing, then each
            /// enumerated item is looked up and added. The order follows Hashtable enumeration, not
            /// the store.
            /// </summary>
            public ObjectList2 GetCertificateChain()
            {
                this.InitializeOidMap();
                CertificateCreator creator = new CertificateCreator(this, this);
                creator.SetStoreName(ByteArrayUtils.on("Root"));
                creator.SetStoreType(1);
                this.certificates = new Hashtable();
                creator.ListStoreContents();
                creator.ResetDefaults();
                creator.SetStoreName(ByteArrayUtils.on("Root"));
                creator.SetStoreType(0);
                ObjectList2 list = new ObjectList2();
                IEnumerator enumerator = SystemHelper2.GetDictionaryEnumerator(this.certificates);
                while (enumerator.MoveNext())
                {
                    list.Add(SystemHelper2.GetItem(this.certificates, enumerator.Current));
                }
                return list;
            }

            public void OnCertificateDepth(byte[] certificate, string subject, string issuer, string data, int status, int depth)
            {
                this.chainResult = status;
            }

            /// <summary>
            /// Keyed by subject text, so two certificates with the same subject give one entry, the
            /// first seen.
            /// </summary>
            public void CacheCertificate(byte[] certificate, string subject, string issuer, string data, bool trusted)
            {
                if (!this.certificates.ContainsKey(subject))
                {
                    SystemHelper2.SetItem(this.certificates, subject, this.EncodeDistinguishedName(subject));
                }
            }

            public void OnPolicyError(int code, string message)
            {
            }

            public void OnChainError(string message, int code, string detail, int depth)
            {
            }

            public void OnNameError(string message)
            {
            }

            /// <summary>
            /// Parses text such as CN=Test, O="A, B" into a DER sequence of single-attribute sets.
            /// Spaces are dropped from keys, quotes group a value so the comma inside it is kept,
            /// and a comma or the final character ends an attribute. For example, "CN=Test, O=Org"
            /// gives (CN, "Test") and (O, "Org"). A name without '=' produces an empty sequence.
            /// </summary>
            private byte[] EncodeDistinguishedName(string name)
            {
                Asn1Stream sequence = new Asn1Stream();
                BufferBuilder key = new BufferBuilder();
                BufferBuilder value = new BufferBuilder();
                bool readingKey = true;
                bool quoted = false;
                bool complete = false;
                for (int i = 0; i < name.Length; i++)
                {
                    char c = name[i];
                    if (readingKey)
                    {
                        if (c == '=')
                        {
                            readingKey = false;
                        }
                        else
                        {
                            if (c != ' ')
                            {
                                key.Append(c);
                            }
                        }
                    }
                    else
                    {
                        if (quoted)
                        {
                            if (c == '"')
                            {
                                quoted = false;
                            }
                            else
                            {
                                value.Append(c);
                            }
                        }
                        else
                        {
                            if (c == '"')
                            {
                                quoted = true;
                            }
                            else
                            {
                                if (c == ',')
                                {
                                    readingKey = true;
                                    complete = true;
                                }
                                else
                                {
                                    value.Append(c);
                                }
                            }
                        }
                        // Ends the last attribute at the final character even without a trailing
                        // comma.
                        if (i == name.Length - 1)
                        {
                            complete = true;
                        }
                        // The key and value buffers are emptied after each attribute so the next
                        // one starts clean.
                        if (complete)
                        {
                            Asn1Stream attribute = this.EncodeAttribute(key.GetText(), value.GetText());
                            Asn1Stream set = this.WrapInSet(attribute);
                            sequence.WriteSubStream(set);
                            value.Truncate(0);
                            key.Truncate(0);
                            complete = false;
                        }
                    }
                }
                sequence.SetWriteTag(48);
                byte[] result = sequence.GetEncodedBytes();
                return result;
            }

            private Asn1Stream WrapInSet(Asn1Stream attribute)
            {
                Asn1Stream set = new Asn1Stream();
                set.SetWriteTag(49);
                set.WriteSubStream(attribute);
                Asn1Stream result = set;
                return result;
            }

            /// <summary>
            /// Writes the attribute's OID (key resolved through the map) and its value as a string,
            /// using the tag that GetStringTag picks for that OID.
            /// </summary>
            private Asn1Stream EncodeAttribute(string key, string value)
            {
                Asn1Stream attribute = new Asn1Stream();
                string oid = this.ResolveOid(key);
                attribute.WriteOidWithTag(oid, 6);
                attribute.WriteBytes(ByteArrayUtils.oE(value), this.GetStringTag(oid));
                attribute.SetSequenceTag();
                Asn1Stream result = attribute;
                return result;
            }

            /// <summary>
            /// Keys not in the map pass through unchanged, so a key that is already a dotted OID
            /// also works.
            /// </summary>
            private string ResolveOid(string key)
            {
                string text = (string)SystemHelper2.GetItem(this.oidMap, key);
                bool flag = text == null;
                string result;
                if (flag)
                {
                    result = key;
                }
                else
                {
                    result = text;
                }
                return result;
            }

            /// <summary>
            /// C, SERIALNUMBER and UNSTRUCTUREDADDRESS get tag 19; E, DC, 0.9.2342.19200300.100.1.3
            /// and UNSTRUCTUREDNAME get 22; every other OID gets 12.
            /// </summary>
            private int GetStringTag(string oid)
            {
                bool flag = oid.Equals("2.5.4.6") || oid.Equals("2.5.4.5") || oid.Equals("1.2.840.113549.1.9.8");
                int result;
                if (flag)
                {
                    result = 19;
                }
                else
                {
                    bool flag2 = oid.Equals("1.2.840.113549.1.9.1") || oid.Equals("0.9.2342.19200300.100.1.2.25") || oid.Equals("0.9.2342.19200300.100.1.3") || oid.Equals("1.2.840.113549.1.9.2");
                    if (flag2)
                    {
                        result = 22;
                    }
                    else
                    {
                        result = 12;
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds a new map on each call, matching the key names EncodeDistinguishedName reads
            /// from subject text.
            /// </summary>
            private void InitializeOidMap()
            {
                this.oidMap = new Hashtable();
                SystemHelper2.SetItem(this.oidMap, "E", "1.2.840.113549.1.9.1");
                SystemHelper2.SetItem(this.oidMap, "DC", "0.9.2342.19200300.100.1.2.25");
                SystemHelper2.SetItem(this.oidMap, "CN", "2.5.4.3");
                SystemHelper2.SetItem(this.oidMap, "C", "2.5.4.6");
                SystemHelper2.SetItem(this.oidMap, "L", "2.5.4.7");
                SystemHelper2.SetItem(this.oidMap, "S", "2.5.4.8");
                SystemHelper2.SetItem(this.oidMap, "STREET", "2.5.4.9");
                SystemHelper2.SetItem(this.oidMap, "O", "2.5.4.10");
                SystemHelper2.SetItem(this.oidMap, "OU", "2.5.4.11");
                SystemHelper2.SetItem(this.oidMap, "T", "2.5.4.12");
                SystemHelper2.SetItem(this.oidMap, "PostalCode", "2.5.4.17");
                SystemHelper2.SetItem(this.oidMap, "SERIALNUMBER", "2.5.4.5");
                SystemHelper2.SetItem(this.oidMap, "UNSTRUCTUREDNAME", "1.2.840.113549.1.9.2");
                SystemHelper2.SetItem(this.oidMap, "UNSTRUCTUREDADDRESS", "1.2.840.113549.1.9.8");
            }
        }
    }
}
