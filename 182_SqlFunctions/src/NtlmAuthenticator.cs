/*
 * Implements the client side of NTLM authentication. It builds the negotiate and authenticate
 * messages itself, or it hands all token work to NtlmNativeBridge when native mode is chosen or no
 * user name and password are given. GetToken is the entry point: an empty token starts an
 * exchange, and a non-empty token is parsed as the server's challenge. CreateAuthenticateMessage
 * keeps the negotiated flags in negotiateFlags and derives per-direction signing and sealing keys,
 * which DecryptMessage later uses through lazily built decryptors. In managed mode a server
 * instance returns PlatformInfo.EmptyBytes. Native handles live in credentialsHandle and
 * contextHandle and are freed by ReleaseHandles or the finalizer.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SqlFunctions
{

internal sealed class NtlmAuthenticator : PlatformInfo
{
	/// <summary>
	/// Holds the flags of the current exchange. The negotiate step sets it, the challenge's flags
	/// replace it, and it is then adjusted, echoed in the authenticate message and read by all key
	/// derivation.
	/// </summary>
	private int negotiateFlags = 0;
	private bool isServer = false;

	/// <summary>
	/// Built on first use from the sealing keys and cached for later DecryptMessage calls.
	/// </summary>
	private ICryptoTransform clientSealingTransform = null;
	private ICryptoTransform serverSealingTransform = null;

	private byte[] clientSigningKey = null;
	private byte[] clientSealingKey = null;
	private byte[] serverSigningKey = null;
	private byte[] serverSealingKey = null;

	/// <summary>
	/// Encoding for the domain, user and workstation strings. The negotiate step resets it to
	/// ASCII, and it switches to utf-16 when the challenge sets bit 1.
	/// </summary>
	private String charset = "ASCII";
	private String userName = "";
	private String domain = "";
	private String password = "";
	private String workstation = "";
	private String targetName = "";

	private bool useNative = false;
	private bool nativeFlag = false;
	/// <summary>
	/// When true, the LM response is the NT response array itself rather than one computed from the
	/// LM hash.
	/// </summary>
	private bool lmResponseOption = true;

	private Object credentialsHandle = null;
	private Object contextHandle = null;

	private int nativeOptions = 0;

	/// <summary>
	/// Selects the v2 response path in CreateAuthenticateMessage.
	/// </summary>
	private bool ntlm2Session = false;
	private bool useSigning = false;
	private Certificate channelBindingCertificate = null;

	/// <summary>
	/// Each of these strings is appended to the session key and hashed with Md5 to derive one
	/// direction's signing or sealing key.
	/// </summary>
	private static string ClientSigningMagic = "session key to client-to-server signing key magic constant\0";
	private static string ClientSealingMagic = "session key to client-to-server sealing key magic constant\0";
	private static string ServerSigningMagic = "session key to server-to-client signing key magic constant\0";
	private static string ServerSealingMagic = "session key to server-to-client sealing key magic constant\0";

	/// <summary>
	/// Kept as UInt32 because the value does not fit a positive int; it is cast to int when the
	/// flags are built.
	/// </summary>
	private static UInt32 Negotiate56Flag = 0x80000000;
	private static byte VersionMajor = 0;
	private static byte VersionMinor = 0;
	private static int VersionBuild = 0;
	/// <summary>
	/// Written as the last byte of the version block.
	/// </summary>
	private static int NtlmRevision = 15;

	private static byte[] LmMagic = { 0x4B, 0x47, 0x53, 0x21, 0x40, 0x23, 0x24, 0x25 };

	private static byte[] MechanismOid =
	{ 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x12, 0x01, 0x02, 0x02 };

	// constructors

	public NtlmAuthenticator(bool server, bool native, bool nativeOption) : base()
	{
		isServer = server;
		useNative = native;
		nativeFlag = nativeOption;
	}


	// public methods

	public void SetUseLmResponse(bool value)
	{
		lmResponseOption = value;
	}

	public void SetChannelBindings(Certificate certificate)
	{
		channelBindingCertificate = certificate;
	}

	~NtlmAuthenticator()
	{
		this.ReleaseHandles();
	}

	public void ReleaseHandles()
	{
		// In native mode the bridge is called even when both handles are still null.
		if (useNative || credentialsHandle != null || contextHandle != null)
		{
			NtlmNativeBridge.FreeHandles(ref credentialsHandle, ref contextHandle);
		}

		// Once this runs explicitly, the finalizer will not run it a second time.
		GC.SuppressFinalize(this);
	}

	public static bool ContainsSignatureOid(string text)
	{
		if (ByteArrayUtils.ir(text))
		{
			return false;
		}

		return CertificateOidMatcher.sf(ByteArrayUtils.oo(text), MechanismOid) > 0;
	}

	public byte[] GetToken(String mechanism, String user, String domainName, String pass, String target, byte[] token, object context)
	{
		if (domainName.Length == 0)
		{
			int index = user.IndexOf("\\");
			if (index > -1)
			{
				domainName = ByteArrayUtils.lE(user, 0, index);
				user = ByteArrayUtils.sw(user, index + 1);
			}
			else
			{
				index = user.IndexOf("@");
				if (index > -1)
				{
					domainName = ByteArrayUtils.sw(user, index + 1);
					user = ByteArrayUtils.lE(user, 0, index);
				}
			}
		}

		// Either way the four cached fields end up equal to this call's values; the managed
		// message builders read them from there.
		if (!user.Equals(userName) || !domainName.Equals(this.domain) || !pass.Equals(password) || !target.Equals(this.targetName))
		{
			userName = user;
			this.domain = domainName;
			password = pass;
			this.targetName = target;
		}

		// A blank user name and password route to the native path just as native mode does.
		if ((userName.Length == 0 && password.Length == 0) || useNative)
		{
			// An empty token marks a new exchange, so the old handles are freed before a fresh
			// context is requested.
			if (token.Length == 0)
			{
				NtlmNativeBridge.FreeHandles(ref credentialsHandle, ref contextHandle);
			}

			return NtlmNativeBridge.GetAuthenticationToken(mechanism, target, user, domainName, pass, token, isServer, ref credentialsHandle, ref contextHandle, context, nativeFlag, nativeOptions);
		}
		else
		{
			if (!isServer)
			{
				// An empty token builds the first message; any other token is taken as the
				// server's challenge.
				if (token.Length == 0)
				{
					return CreateNegotiateMessage();
				}
				else
				{
					return CreateAuthenticateMessage(token);
				}
			}

			return PlatformInfo.EmptyBytes;
		}
	}

	private void SetupServerSealing()
	{
		// Built only once, and only after CreateAuthenticateMessage has derived serverSealingKey;
		// until then the transform stays null.
		if (serverSealingTransform == null && serverSealingKey != null)
		{
			SymmetricCipher cipher = new SymmetricCipher();
			try
			{
				cipher.rr(serverSealingKey);
				serverSealingTransform = cipher.CreateDecryptor();
			}
			catch (CryptographicException e)
			{
				throw new Asn1Exception(e);
			}
		}
	}

	private void SetupClientSealing()
	{
		if (clientSealingTransform == null && clientSealingKey != null)
		{
			SymmetricCipher cipher = new SymmetricCipher();
			try
			{
				cipher.rr(clientSealingKey);
				clientSealingTransform = cipher.CreateDecryptor();
			}
			catch (CryptographicException e)
			{
				throw new Asn1Exception(e);
			}
		}
	}

	public byte[] DecryptMessage(byte[] data, int length, bool[] result)
	{
		// result is a one-element array that serves as an out value, and only the native path
		// writes result[0].
		if (useNative)
		{
			bool blToken = false;

			byte[] decryptedNative = NtlmNativeBridge.DecryptMessage(contextHandle, data, length, ref blToken);

			result[0] = blToken;

			return decryptedNative;
		}

		// The first 16 bytes are taken as the signature and the rest of data is decrypted; the
		// length argument is used only on the native path.
		byte[] signature = ByteArrayUtils.lQ(data, 0, 16);

		byte[] decrypted = new byte[data.Length - signature.Length];

		ICryptoTransform CryptTransform = null;

		// Each side decrypts with the other side's sealing key: a server reads what the client
		// sealed, and a client reads what the server sealed.
		if (isServer)
		{
			this.SetupClientSealing();
			CryptTransform = clientSealingTransform;
		}
		else
		{
			this.SetupServerSealing();
			CryptTransform = serverSealingTransform;
		}

		try
		{
			if (CryptTransform != null)
			{
				CryptTransform.TransformBlock(data, signature.Length, decrypted.Length, decrypted, 0);
			}
		}
		catch (Exception e)
		{
			throw new Asn1Exception(e);
		}


		return decrypted;
	}

	public void SetNtlm2Session(bool value)
	{
		ntlm2Session = value;
	}

	public bool GetNtlm2Session()
	{
		bool value = ntlm2Session;

		return value;
	}

	public void SetUseSigning(bool value)
	{
		useSigning = value;
	}

	public bool GetUseSigning()
	{
		bool value = useSigning;

		return value;
	}

	// private methods

	private static void WriteVersion(PacketBuffer buffer)
	{
		// Writes the eight-byte version block: major, minor, a 16-bit build number, three zero
		// bytes and the revision.
		buffer.AppendByte(NtlmAuthenticator.VersionMajor);
		buffer.AppendByte(NtlmAuthenticator.VersionMinor);
		buffer.WriteUInt16(NtlmAuthenticator.VersionBuild);
		buffer.WriteBytes(new byte[3]);
		buffer.WriteByte(NtlmAuthenticator.NtlmRevision);
	}

	/// <summary>
	/// flags is a one-element array so that the callee can OR a bit into the caller's value.
	/// </summary>
	private static void AddStringBufferWithFlag(PacketBuffer buffer, String text, String encodingName, int fieldOffset, int[] flags, int flag)
	{
		AddBufferWithFlag(buffer, GetBytes(text, encodingName), fieldOffset, flags, flag);
	}

	private static void AddBufferWithFlag(PacketBuffer buffer, byte[] data, int fieldOffset, int[] flags, int flag)
	{
		// The flag is set only for non-empty data, so an empty domain or workstation leaves its
		// bit clear and its descriptor zero.
		if (data.Length > 0)
		{
			AddBuffer(buffer, data, fieldOffset);
			flags[0] |= flag;
		}
	}

	private static void AddStringBuffer(PacketBuffer buffer, String text, String encodingName, int fieldOffset)
	{
		AddBuffer(buffer, GetBytes(text, encodingName), fieldOffset);
	}

	private static void AddBuffer(PacketBuffer buffer, byte[] data, int fieldOffset)
	{
		// Fills the eight-byte descriptor at fieldOffset with the length twice and then the
		// payload offset, which is the buffer length before the data is appended. Empty data
		// leaves the descriptor as it was written.
		if (data.Length > 0)
		{
			buffer.WriteUInt16At(fieldOffset, data.Length);
			buffer.WriteUInt16At(fieldOffset + 2, data.Length);
			buffer.WriteUInt32At(fieldOffset + 4, buffer.GetLength());
			buffer.WriteBytes(data);
		}
	}

	private byte[] CreateNegotiateMessage()
	{
		PacketBuffer message = new LittleEndianPacketBuffer();
		message.WriteNullTerminatedString("");
		// Message type 1. The next zero reserves the flags slot that is overwritten at 0x0C at the
		// end, and the two zero 64-bit fields are the domain and workstation descriptors at 0x10
		// and 0x18.
		message.WriteUInt32(1);
		message.WriteUInt32(0);
		message.WriteUInt64(0);
		message.WriteUInt64(0);

		charset = "ASCII";

		String hostName = "";
		// A failure to get the host name is ignored, and the name stays empty.
		try
		{
			hostName = SystemHelper2.GetHostName();
		}
		catch (Exception)
		{
		}

		// A server records its host name as targetName, while a client uses the upper-cased host
		// name as workstation unless one is already set.
		if (isServer)
		{

			targetName = hostName;

		}
		else if (workstation.Length <= 0)
		{

			workstation = ToUpperName(hostName);

		}

		WriteVersion(message);

		// These are the base flags of every negotiate message. Signing adds 0x10 and 0x20, which
		// later gate signing and sealing key derivation, and 0x40000000, which in the v2 path
		// makes the client send a new encrypted session key.
		int[] flags = new int[] { (int)NtlmAuthenticator.Negotiate56Flag | 0x20000000 | 0x02000000 | 0x00080000 | 0x00008000 | 0x00000200 | 0x00000004 | 0x00000002 | 0x00000001 };
		if (GetUseSigning())
		{
			flags[0] = flags[0] | 0x00000010 | 0x00000020 | 0x40000000;
		}

		// Captured before the domain and workstation bits are ORed in, so those bits appear only
		// in the flags written into the message.
		negotiateFlags = flags[0];

		AddStringBufferWithFlag(message, this.domain, charset, 0x00000010, flags, 0x00001000);
		AddStringBufferWithFlag(message, this.workstation, charset, 0x00000018, flags, 0x00002000);

		// Writes the final flags, including any bits added by AddStringBufferWithFlag, into the
		// slot reserved at 0x0C.
		message.WriteUInt32At(0x0000000C, flags[0]);

		byte[] result = message.ToArray();

		return result;
	}

	private byte[] CreateAuthenticateMessage(byte[] challengeMessage)
	{
		// The challenge is read in order: signature, type 2, target name descriptor, flags, the
		// 8-byte challenge, 8 reserved bytes, and then the optional target info descriptor and
		// version.
		PacketBuffer reader = new LittleEndianPacketBuffer(challengeMessage);

		String signature = reader.ReadNullTerminatedString();
		if (!signature.Equals("NTLMSSP"))
		{
			throw new Asn1Exception(0, "Could not process server's NTLM authentication token: invalid signature.");
		}
		if (reader.ReadUInt32() != 2)
		{
			throw new Asn1Exception(0, "Could not process server's NTLM authentication token: invalid message type.");
		}

		// Only the length and offset of the target name descriptor are kept; the second 16-bit
		// field is read and dropped.
		int targetNameLength = reader.ReadInt16();
		reader.ReadInt16();

		int targetNameOffset = reader.ReadUInt32();

		String serverTarget = "";

		int flags = reader.ReadUInt32();
		// The reply starts from the server's flags, and the steps below narrow or extend it.
		negotiateFlags = flags;

		// Bit 1 selects utf-16 and clears bit 2 from the reply. Without bit 1, bit 2 must be set,
		// and charset keeps its current value.
		if ((flags & 1) == 1)
		{
			this.negotiateFlags &= ~0x00000002;
			charset = "utf-16";
		}
		else if ((flags & 2) != 2)
		{
			throw new Asn1Exception(0, "Could not process server's NTLM authentication token: no charset negotiated.");
		}

		// The challenge must offer 0x00080000 or 0x00000200, as the error text states.
		if ((flags & 0x00080000) != 0x00080000 && (flags & 0x00000200) != 0x00000200)
		{
			throw new Asn1Exception(0, "Could not process server's NTLM authentication token: no NTLM version negotiated.");
		}

		if ((flags & 0x00080000) != 0x00080000)
		{
			this.negotiateFlags &= ~0x00080000;
		}

		// With bit 4 set, the target name is read from its offset and 0x00800000 is added to the
		// reply flags; that bit later empties the v2 LM response.
		if ((flags & 0x00000004) == 0x00000004)
		{
			byte[] targetNameBytes = reader.GetRange(targetNameOffset, targetNameLength);
			serverTarget = GetString(targetNameBytes, charset);
			this.negotiateFlags = this.negotiateFlags | 0x00800000;
		}

		// challenge is the server's 8 bytes that every response below is computed over; the
		// reserved 8 bytes are skipped.
		byte[] challenge = reader.ReadBytes(8);
		byte[] reserved = reader.ReadBytes(8);

		PacketBuffer targetInfoBuffer = null;

		ObjectList2 targetInfo = new ObjectList2();

		// Target info depends on the server's flags, not on the adjusted reply flags.
		if ((flags & 0x00800000) == 0x00800000)
		{
			int targetInfoLength = reader.ReadInt16();
			reader.ReadInt16();
			int targetInfoOffset = reader.ReadUInt32();

			targetInfoBuffer = new LittleEndianPacketBuffer(reader.GetRange(targetInfoOffset, targetInfoLength));

			TargetInfoItem item = new TargetInfoItem(targetInfoBuffer);

			// Items are read until one has M equal to 0. That stopping item is not added, and the
			// v2 path appends a fresh TargetInfoItem() after any channel-binding entry.
			while (item.M != 0)
			{
				targetInfo.AddItem(item);

				item = new TargetInfoItem(targetInfoBuffer);
			}
		}

		if ((flags & 0x02000000) == 0x02000000)
		{
			// The server's version block is read only to move past it, and its values are not
			// used.
			byte versionMajor = reader.ReadByte();
			byte versionMinor = reader.ReadByte();
			short versionBuild = reader.ReadInt16();
			byte[] versionReserved = reader.ReadBytes(3);
			byte revision = reader.ReadByte();
		}

		// The header reserves six eight-byte descriptors starting at 0x0C. They are filled at the
		// end, once the payloads are known.
		PacketBuffer message = new LittleEndianPacketBuffer();
		message.WriteNullTerminatedString("");
		message.WriteUInt32(3); //Message Type
		message.WriteUInt64(0); //LM response
		message.WriteUInt64(0); //NT response
		message.WriteUInt64(0); //Domain
		message.WriteUInt64(0); //User
		message.WriteUInt64(0); //Workstation
		message.WriteUInt64(0); //Encrypted random session key

		message.WriteUInt32(this.negotiateFlags); //Flags
		WriteVersion(message);

		// The NT hash is needed on both paths: the v2 path keys v2Hash with it.
		byte[] ntHash = this.GetNtHash();

		byte[] ntResponse = null;
		byte[] lmResponse = null;
		byte[] encryptedSessionKey = PlatformInfo.EmptyBytes;
		byte[] sessionKey = null;

		if (GetNtlm2Session())
		{
			byte[] clientChallenge = CryptoHelper.ra(8);
			// v2Hash is ComputeHmacMd5 keyed by the NT hash over the utf-16 bytes of the
			// upper-cased user name followed by the domain exactly as given.
			byte[] v2Hash = ComputeHmacMd5(GetBytes(userName.ToUpper() + domain, "utf-16"), ntHash);

			if ((this.negotiateFlags & 0x00800000) == 0x00800000)
			{
				lmResponse = new byte[0];
			}
			else
			{
				lmResponse = CalculateV2Response(v2Hash, clientChallenge, challenge);
			}

			byte[] channelBindingHash = GetChannelBindingHash();
			if (channelBindingHash != null)
			{
				// Entry type 10 carries the channel-binding hash when a certificate was set.
				targetInfo.Add(new TargetInfoItem(10, channelBindingHash));
			}

			targetInfo.Add(new TargetInfoItem());

			// clientChallenge goes into both the v2 LM response and this blob, and the blob
			// becomes the client data of the NT response.
			byte[] blob = CreateNtlmV2Blob(targetInfo, clientChallenge);
			ntResponse = CalculateV2Response(v2Hash, blob, challenge);
			// Keys are made only when 0x10 or 0x20 was negotiated. Otherwise sessionKey stays null
			// and no signing or sealing keys are derived.
			if ((this.negotiateFlags & 0x00000030) != 0)
			{
				// baseKey is ComputeHmacMd5 over ByteArrayUtils.sH(challenge, blob) keyed by
				// v2Hash, and that result is then hashed again with the same key.
				byte[] baseKey = ComputeHmacMd5(ByteArrayUtils.sH(challenge, blob), v2Hash);
				baseKey = ComputeHmacMd5(baseKey, v2Hash);

				sessionKey = baseKey;

				// With 0x40000000, a new key from CryptoHelper.ra(16) becomes the session key and
				// is sent encrypted under baseKey. Without it, baseKey is the session key and the
				// encrypted field stays empty.
				if ((this.negotiateFlags & 0x40000000) == 0x40000000)
				{
					sessionKey = CryptoHelper.ra(16);
					encryptedSessionKey = EncryptSessionKey(baseKey, sessionKey, 0, sessionKey.Length);
				}
			}
		}
		else
		{
			// With 0x00080000, the NT response covers Md5 of the server challenge followed by the
			// client challenge, and the LM response is the client challenge followed by 16 zero
			// bytes.
			if ((this.negotiateFlags & 0x00080000) == 0x00080000)
			{
				byte[] clientChallenge = CryptoHelper.ra(8);

				PacketBuffer challenges = new LittleEndianPacketBuffer();

				challenges.WriteBytes(challenge);
				challenges.WriteBytes(clientChallenge);

				// DesEncrypt uses only the first 8 bytes of the 16-byte Md5 result.
				ntResponse = CalculateResponse(ntHash, Md5(challenges.ToArray()));
				lmResponse = new byte[24];

				SystemUtil.CopyElements(clientChallenge, 0, lmResponse, 0, 8);

				for (int index = 8; index < 24; index++)
				{
					lmResponse[index] = 0x00;
				}
			}
			else
			{
				ntResponse = CalculateResponse(ntHash, challenge);
				if (lmResponseOption)
				{
					// lmResponse then shares the same array as ntResponse.
					lmResponse = ntResponse;
				}
				else
				{
					byte[] lmHash = GetLmHash(password);
					lmResponse = CalculateResponse(lmHash, challenge);
				}
			}

			if ((this.negotiateFlags & 0x00000030) != 0)
			{
				byte[] userSessionKey = Md4(ntHash);
				// In this branch a new key from CryptoHelper.ra(16) is always sent encrypted,
				// whatever the 0x40000000 bit holds.
				if ((this.negotiateFlags & 0x00080000) == 0x00080000)
				{
					byte[] baseKey = ComputeHmacMd5(ByteArrayUtils.sH(challenge, ByteArrayUtils.lQ(lmResponse, 0, 8)), userSessionKey);

					sessionKey = CryptoHelper.ra(16);
					encryptedSessionKey = EncryptSessionKey(baseKey, sessionKey, 0, sessionKey.Length);
				}
				else
				{
					sessionKey = GetLmSessionKey(userSessionKey, lmResponse, challenge);
				}
			}
		}

		// Signing keys need bit 0x10 and sealing keys need bit 0x20; each pair holds one key per
		// direction.
		if ((this.negotiateFlags & 0x10) == 0x10)
		{
			clientSigningKey = DeriveSigningKey(sessionKey, "Client");
			serverSigningKey = DeriveSigningKey(sessionKey, "Server");
		}

		if ((this.negotiateFlags & 0x20) == 0x20)
		{
			clientSealingKey = DeriveSealingKey(sessionKey, "Client");
			serverSealingKey = DeriveSealingKey(sessionKey, "Server");
		}

		// The descriptors are filled in this order, so the payloads follow the header as domain,
		// user, workstation, LM response, NT response and encrypted session key. An empty payload
		// keeps its zero descriptor.
		AddStringBuffer(message, domain, charset, 0x0000001c);
		AddStringBuffer(message, userName, charset, 0x00000024);
		AddStringBuffer(message, this.workstation, charset, 0x0000002c);
		AddBuffer(message, lmResponse, 0x0000000c);
		AddBuffer(message, ntResponse, 0x00000014);
		AddBuffer(message, encryptedSessionKey, 0x00000034);

		byte[] result = message.ToArray();
		return result;
	}

	private byte[] GetChannelBindingHash()
	{
		// Without a certificate no channel-binding entry is added.
		if (channelBindingCertificate == null)
		{
			return null;
		}

		byte[] certificateHash = null;
		try
		{
			HashAlgorithm sha = new Sha256Hasher();
			sha.Initialize();

			certificateHash = sha.ComputeHash(channelBindingCertificate.GetRawCertificate());
		}
		catch (CryptographicException e)
		{
			throw new Asn1Exception(e);
		}

		byte[] prefix = ByteArrayUtils.on("tls-server-end-point:");

		// applicationData is ByteArrayUtils.on of the "tls-server-end-point:" prefix followed by
		// the Sha256Hasher digest of the raw certificate. Md5 of the ChannelBindingsHolder's fa()
		// output is the value placed in target info.
		byte[] applicationData = new byte[prefix.Length + certificateHash.Length];

		SystemUtil.CopyElements(prefix, 0, applicationData, 0, prefix.Length);
		SystemUtil.CopyElements(certificateHash, 0, applicationData, prefix.Length, certificateHash.Length);

		ChannelBindingsHolder bindings = new ChannelBindingsHolder();
		bindings.J = applicationData;
		return Md5(bindings.fa());
	}

	private static byte[] CreateNtlmV2Blob(ObjectList2 targetInfo, byte[] clientChallenge)
	{
		PacketBuffer blob = new LittleEndianPacketBuffer();

		// Blob layout: two 1 bytes, two 0 bytes, four zero bytes, the 64-bit timestamp, the client
		// challenge, four zero bytes, each item's fa() bytes, and four closing zero bytes.
		blob.WriteByte(1);
		blob.WriteByte(1);
		blob.WriteByte(0);
		blob.WriteByte(0);
		blob.WriteUInt32(0);

		long timestamp = SystemUtil.UnixTimeMillis();
		// The milliseconds are shifted by a fixed offset and then multiplied by 10000, giving a
		// count of 100-nanosecond units.
		timestamp += 11644473600000L;
		timestamp *= 10000L;

		blob.WriteUInt64(timestamp);

		blob.WriteBytes(clientChallenge);
		blob.WriteUInt32(0);

		int index;

		if (targetInfo != null)
		{
			for (index = 0; index < targetInfo.CountItems(); index++)
			{
				TargetInfoItem item = (TargetInfoItem)targetInfo.ElementAt(index);
				blob.WriteBytes(item.fa());
			}
		}

		blob.WriteUInt32(0);

		return blob.GetBuffer();
	}

	private static byte[] GetBytes(String text, String encodingName)
	{
		try
		{
			// Any failure, including an encoding name that GetEncoding does not know, is rethrown
			// as Asn1Exception.
			return Encoding.GetEncoding(encodingName).GetBytes(text);
		}
		catch (Exception e)
		{
			throw new Asn1Exception(e, 0, "Could not get bytes for charset \"" + encodingName + "\".");
		}
	}

	private static String GetString(byte[] data, String encodingName)
	{
		try
		{
			return Encoding.GetEncoding(encodingName).GetString(data, 0, data.Length);
		}
		catch (Exception e)
		{
			throw new Asn1Exception(e, 0, "Could not get string for charset \"" + encodingName + "\".");
		}
	}

	private byte[] GetLmSessionKey(byte[] userSessionKey, byte[] lmResponse, byte[] challenge)
	{
		byte[] key = null;

		byte[] lmHash = GetLmHash(this.password);

		// Bit 0x80 takes precedence over 0x00400000. With neither bit, the key is the
		// userSessionKey passed in, which is the MD4 of the NT hash.
		if ((negotiateFlags & 0x00000080) == 0x00000080)
		{
			byte[] lmHashPart = ByteArrayUtils.lQ(lmHash, 0, 7);
			byte[] responsePart = ByteArrayUtils.lQ(lmResponse, 0, 8);

			byte[] firstHalf = new byte[8];
			DesEncrypt(lmHashPart, responsePart, firstHalf, 0);

			byte[] secondHalf = new byte[8];
			DesEncrypt(ByteArrayUtils.sH(lmHashPart, new byte[] { 0xBD, 0xBD, 0xBD, 0xBD }), responsePart, secondHalf, 0);

			key = ByteArrayUtils.sH(firstHalf, secondHalf);
		}
		else
		{
			if ((negotiateFlags & 0x00400000) == 0x00400000)
			{
				byte[] lmHashPart = ByteArrayUtils.lQ(lmHash, 0, 7);

				key = ByteArrayUtils.sH(lmHashPart, new byte[8]);
			}
			else
			{
				key = userSessionKey;
			}
		}

		return key;
	}

	private byte[] DeriveSigningKey(byte[] sessionKey, String side)
	{
		if (sessionKey == null)
		{
			return null;
		}

		byte[] key = null;

		// Without 0x00080000 no signing key is derived, and null is returned.
		if ((this.negotiateFlags & 0x00080000) == 0x00080000)
		{
			// The side is compared after upper-casing, so "Client" and "client" both match; any
			// other text yields the server key.
			if (side.ToUpper().Equals("CLIENT"))
			{
				key = Md5(ByteArrayUtils.sH(sessionKey, ByteArrayUtils.ov(NtlmAuthenticator.ClientSigningMagic)));
			}
			else
			{
				key = Md5(ByteArrayUtils.sH(sessionKey, ByteArrayUtils.ov(NtlmAuthenticator.ServerSigningMagic)));
			}
		}
		else
		{
			key = null;
		}

		return key;
	}

	private byte[] DeriveSealingKey(byte[] sessionKey, String side)
	{
		if (sessionKey == null)
		{
			return null;
		}

		byte[] key = null;

		if ((this.negotiateFlags & 0x00080000) == 0x00080000)
		{
			// The key material before hashing depends on the flags: the whole session key with
			// 0x20000000, otherwise ByteArrayUtils.lQ(sessionKey, 0, 7) with the 56 bit, or
			// lQ(sessionKey, 0, 5) without it.
			if ((0x20000000 & this.negotiateFlags) == 0x20000000)
			{
				key = sessionKey;
			}
			else
			{
				if ((this.negotiateFlags & NtlmAuthenticator.Negotiate56Flag) == NtlmAuthenticator.Negotiate56Flag)
				{
					key = ByteArrayUtils.lQ(sessionKey, 0, 7);
				}
				else
				{
					key = ByteArrayUtils.lQ(sessionKey, 0, 5);
				}
			}

			if (side.ToUpper().Equals("CLIENT"))
			{
				key = Md5(ByteArrayUtils.sH(key, ByteArrayUtils.ov(NtlmAuthenticator.ClientSealingMagic)));
			}
			else
			{
				key = Md5(ByteArrayUtils.sH(key, ByteArrayUtils.ov(NtlmAuthenticator.ServerSealingMagic)));
			}
		}
		else
		{
			// Without 0x00080000 the side is ignored, so both directions get the same key, namely
			// lQ(sessionKey, 0, 8) with fixed trailing bytes written over it.
			if ((this.negotiateFlags & NtlmAuthenticator.Negotiate56Flag) == NtlmAuthenticator.Negotiate56Flag)
			{
				key = ByteArrayUtils.lQ(sessionKey, 0, 8);
				key[key.Length - 1] = (byte)0xA0;
			}
			else
			{
				key = ByteArrayUtils.lQ(sessionKey, 0, 8);
				key[5] = 0xE5;
				key[6] = 0x38;
				key[7] = 0xB0;
			}
		}

		return key;
	}

	private static byte[] Md4(byte[] data)
	{
		try
		{
			// A CryptographicException becomes Asn1Exception, while other exceptions pass through
			// unchanged.
			return (new Md4Hash()).ComputeHash(data);
		}
		catch (CryptographicException e)
		{
			throw new Asn1Exception(e, 0, "Could not create MD4 hash.");
		}
	}

	private static byte[] Md5(byte[] data)
	{
		try
		{
			return new Md5Hasher().ComputeHash(data);
		}
		catch (CryptographicException e)
		{
			throw new Asn1Exception(e, 0, "Could not create MD5 hash.");
		}
	}

	private byte[] EncryptSessionKey(byte[] key, byte[] data, int offset, int count)
	{
		try
		{
			SymmetricCipher cipher = new SymmetricCipher();

			cipher.rr(key);

			ICryptoTransform transform = cipher.CreateEncryptor();

			// The whole range is transformed in a single TransformFinalBlock call, and any failure
			// becomes Asn1Exception.
			return transform.TransformFinalBlock(data, offset, count);
		}
		catch (Exception e)
		{
			throw new Asn1Exception(e);
		}
	}

	private static byte[] ExtendDesKey(byte[] key)
	{
		byte[] extended = new byte[8];

		// Spreads 56 key bits over 8 bytes, seven per byte in the high bits; for example, key[0] =
		// 0xFF gives extended[0] = 0xFE.
		extended[0] = (byte)(key[0] & 0xfe);
		extended[1] = (byte)(((key[0] << 7) | ((key[1] & 0xFF) >> 1)) & 0xfe);
		extended[2] = (byte)(((key[1] << 6) | ((key[2] & 0xFF) >> 2)) & 0xfe);
		extended[3] = (byte)(((key[2] << 5) | ((key[3] & 0xFF) >> 3)) & 0xfe);
		extended[4] = (byte)(((key[3] << 4) | ((key[4] & 0xFF) >> 4)) & 0xfe);
		extended[5] = (byte)(((key[4] << 3) | ((key[5] & 0xFF) >> 5)) & 0xfe);
		extended[6] = (byte)(((key[5] << 2) | ((key[6] & 0xFF) >> 6)) & 0xfe);
		extended[7] = (byte)((key[6] << 1) & 0xfe);

		for (int index = 0; index < extended.Length; index++)
		{
			byte value = extended[index];
			// Bit 0 is set when bits 7 to 1 hold an even number of ones, so every byte ends with
			// odd parity. 0xFE has seven ones and stays 0xFE.
			bool evenParity = (((value >> 7) ^ (value >> 6) ^ (value >> 5) ^ (value >> 4) ^ (value >> 3) ^ (value >> 2) ^ (value >> 1)) & 0x01) == 0;

			if (evenParity)
			{
				extended[index] |= 0x01;
			}
		}

		return extended;
	}

	private static void DesEncrypt(byte[] key, byte[] data, byte[] output, int offset)
	{
		try
		{
			// When either DesKeyChecker test holds for the key, the eight output bytes are zeroed
			// instead of encrypted.
			if(DesKeyChecker.rw(key) || DesKeyChecker.rc(key))
			{
				for (int index = offset; index < offset + 8; index++)
				{
					output[index] = 0;
				}
			}
			else
			{
				DesCipher des = new DesCipher();
				CryptoHelper.rl(des, PaddingMode.None);
				CryptoHelper.rM(des, CipherMode.ECB);
				CryptoHelper.rr(des, key);

				ICryptoTransform encryptor = des.CreateEncryptor();
				// Only the first 8 bytes of data are encrypted, into output at offset.
				encryptor.TransformBlock(data, 0, 8, output, offset);
			}
		}
		catch (Exception e)
		{
			throw new Asn1Exception(e, 0, "Could not DES-encrypt data.");
		}
	}

	private static byte[] CalculateResponse(byte[] hash, byte[] challenge)
	{
		byte[] response = new byte[24];

		// key1 and key2 are lQ of the hash at offsets 0 and 7, and key3 is hash bytes 14 and 15
		// followed by five zero bytes. Each extended key encrypts the challenge into its own
		// 8-byte third of the 24-byte response.
		byte[] key1 = ByteArrayUtils.lQ(hash, 0, 7);
		byte[] key2 = ByteArrayUtils.lQ(hash, 7, 7);

		byte[] key3 = new byte[7];
		key3[0] = hash[14];
		key3[1] = hash[15];

		NtlmAuthenticator.DesEncrypt(ExtendDesKey(key1), challenge, response, 0);
		NtlmAuthenticator.DesEncrypt(ExtendDesKey(key2), challenge, response, 8);
		NtlmAuthenticator.DesEncrypt(ExtendDesKey(key3), challenge, response, 16);

		return response;
	}

	private static string ToUpperName(string name)
	{
		// string.ToUpper follows the current culture's casing rules.
		String upper = name.ToUpper();

		return upper;
	}

	private byte[] GetNtHash()
	{
		// GetBytes with "utf-16" gives little-endian UTF-16 without a byte order mark, which is
		// the input hashed by Md4.
		byte[] hash = Md4(GetBytes(password, "utf-16"));

		return hash;
	}

	private static byte[] GetLmHash(string text)
	{
		// Only the first 14 bytes of the upper-cased password count, split into two halves of 7
		// with zero padding; "Password12" gives "PASSWOR" and "D12" plus four zero bytes. Each
		// half, extended, encrypts LmMagic into 8 of the 16 hash bytes.
		byte[] bytes = GetBytes(text.ToUpper(), "US-ASCII");
		byte[] firstHalf = new byte[7];
		byte[] secondHalf = new byte[7];

		int index = 0;

		for (index = 0; index < Math.Min(7, bytes.Length); index++)
		{
			firstHalf[index] = bytes[index];
		}

		for (; index < 7; index++)
		{
			firstHalf[index] = 0;
		}

		for (index = 7; index < Math.Min(14, bytes.Length); index++)
		{
			secondHalf[index - 7] = bytes[index];
		}

		for (; index < 14; index++)
		{
			secondHalf[index - 7] = 0;
		}

		byte[] hash = new byte[16];

		NtlmAuthenticator.DesEncrypt(ExtendDesKey(firstHalf), NtlmAuthenticator.LmMagic, hash, 0);
		NtlmAuthenticator.DesEncrypt(ExtendDesKey(secondHalf), NtlmAuthenticator.LmMagic, hash, 8);

		return hash;
	}

	private static byte[] ComputeHmacMd5(byte[] data, byte[] key)
	{
		try
		{
			// The argument order is data first and key second, and every caller follows it.
			HmacMd5 hmac = new HmacMd5(key);
			return hmac.ComputeHash(data);
		}
		catch (CryptographicException e)
		{
			throw new Asn1Exception(e);
		}
	}

	private static byte[] CalculateV2Response(byte[] hash, byte[] clientData, byte[] challenge)
	{
		// The response is the HMAC over challenge followed by clientData, then clientData itself.
		// With an 8-byte client challenge, the 16-byte HMAC plus 8 bytes gives 24 bytes.
		byte[] input = new byte[challenge.Length + clientData.Length];

		SystemUtil.CopyElements(challenge, 0, input, 0, challenge.Length);
		SystemUtil.CopyElements(clientData, 0, input, challenge.Length, clientData.Length);

		byte[] proof = ComputeHmacMd5(input, hash);
		byte[] response = new byte[proof.Length + clientData.Length];

		SystemUtil.CopyElements(proof, 0, response, 0, proof.Length);
		SystemUtil.CopyElements(clientData, 0, response, proof.Length, clientData.Length);

		return response;
	}
}
}
