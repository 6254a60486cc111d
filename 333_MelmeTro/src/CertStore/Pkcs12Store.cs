/*
 * Reads a password-protected PKCS#12-style container into two lists and serves certificates and
 * private keys from them. LoadKey takes the bytes, or a file path when format is 2, and
 * ParseGaldalin walks the authenticated safe, decrypting encrypted parts with the stored
 * passphrase, while ParseSafeContents turns certificate bags into Entries and shrouded key bags
 * into keyEntries. A certificate and its key share an alias, the hex local key id, which
 * FindKeyEntry matches. Key methods decrypt a key bag on demand and record its algorithm in
 * keyAlgorithm for later reads. Store rebuilds the container and writes it to the loaded path or
 * into SpareBuffer.
 */
using System;
using System.Security.Cryptography;
using Asn1;
namespace  CertStore
{
 /// <summary>
 /// PKCS#12 (GALDALIN) store. Certificates go into Entries and encrypted keys into keyEntries. The two
 /// are linked by alias, which holds the hex local key id.
 /// </summary>
 internal sealed class Pkcs12Store : CertificateStore2
 {
 /// <summary>
 /// Algorithm OID of the last key decrypted by GetPrivateKeyBytes, GetKeyKind or GetPrivateKey;
 /// empty until one of them runs.
 /// </summary>
 private string keyAlgorithm = CertConstants.EmptyString;
 private ExtensionList keyEntries = new ExtensionList();
 protected internal  Pkcs12Store()
 {
 }
 public override  void  LoadKey(int format, byte[] data, string password)
 {
 // These are kept before parsing because Decrypt reads the passphrase and Store reuses SpareBuffer
 // as the output path when format is 2.
 Passphrase = password;
 SpareBuffer = ByteConverter.CopyBytes(data);
 Format = format;
 // With format 2 data holds a file path; a missing file returns quietly and leaves the store
 // empty.
 if (format == 2)
 {
	FileEntry file = new FileEntry(ByteConverter.BytesToString(data));
	if (!file.Exists())
	{
	return;
	}
	ByteBuffer content = new ByteBuffer();
	// The file is read in 64 KiB chunks until Read returns zero or less.
	byte[] chunk = new byte[65536];
	int count = 0;
	try
	{
	FileInput input = new FileInput(file);
	try
	{
	while ((count = input.Read(chunk)) > 0)
	{
	content.AppendRange(chunk, 0, count);
	}
	}
	finally
	{
	input.Close();
	}
	}
	catch (Exception )
	{
	// Any open, read or close failure becomes error 305 naming the path.
	throw new CertStoreException(305, "Could not read file (" + file.GetPath() + ").");
	}
	data = content.ToArray();
 }
else
 {
	if (data.Length == 0)
	{
	return;
	}
 }
 try
 {
	this.ParseGaldalin(data);
 }
 catch (CertStoreException ex)
 {
	// Only a CertStoreException from parsing is rewrapped; other exception types pass through
	// unchanged.
	throw new CertStoreException(ex, "Cannot open cerificate store: Invalid format or the specified password is not correct.");
 }
 }
 private  void  ParseGaldalin(byte[] data)
 {
 GaldalinData galdalin = new GaldalinData();
 galdalin.Decode(data);
 AuthenticatedSafe safe = new AuthenticatedSafe();
 // When the outer content is not plain data, safe stays empty and no bags are read.
 if (galdalin.AuthSafe.Content.Value is DataContent)
 {
	safe.Decode(((DataContent)galdalin.AuthSafe.Content.Value).Bytes);
 }
 for (int index = 0; index < safe.Count(); index++)
 {
	ContentInfo info = (ContentInfo)safe.GetAt(index);
	// Plain parts are parsed directly, encrypted parts are decrypted with the stored passphrase
	// first, and other content types are skipped.
	if (info.Content.Value is DataContent)
	{
	this.ParseSafeContents(((DataContent)info.Content.Value).Bytes);
	}
	else
	if (info.Content.Value is EncryptedData)
	{
	EncryptedData encrypted = (EncryptedData)info.Content.Value;
	string algorithm = encrypted.EncryptedContentInfo.ContentEncryptionAlgorithm.Algorithm.Value;
	PublicKeyValue parameters = encrypted.EncryptedContentInfo.ContentEncryptionAlgorithm.Parameters;
	byte[] decrypted = this.Decrypt(encrypted.EncryptedContentInfo.EncryptedContent.Bytes, algorithm, parameters);
	this.ParseSafeContents(decrypted);
	}
 }
 }
 private  void  ParseSafeContents(byte[] data)
 {
 SafeContents contents = new SafeContents();
 contents.Decode(data);
 for (int i = 0; i < contents.Count(); i++)
 {
	SafeBag bag = (SafeBag)contents.GetAt(i);
	if (bag.BagValue.Value is CertBag)
	{
		CertBag certBag = (CertBag)bag.BagValue.Value;
		// Only X.509 certificate bags are kept; other certificate types are skipped.
		if (certBag.CertId.Value.Equals(AlgorithmOids.X509Certificate))
		{
		CertificateWrapper certificate = new CertificateWrapper();
		certificate.Decode(((X509CertData)certBag.CertValue.Value).Bytes);
		StoreEntry entry = new StoreEntry();
		// The alias is the hex local key id, equal to the alias of the key bag with the same id;
		// without that attribute it is empty.
		entry.Alias = this.GetAttribute(bag.BagAttributes.Items, AlgorithmOids.LocalKeyId);
		entry.FriendlyName = this.GetAttribute(bag.BagAttributes.Items, AlgorithmOids.FriendlyName);
		entry.Certificate = certificate;
		Entries.Add(entry);
		}
	}
	else
	if (bag.BagValue.Value is ShroudedKeyBag)
	{
		KeyEntry keyEntry = new KeyEntry();
		keyEntry.Alias = this.GetAttribute(bag.BagAttributes.Items, AlgorithmOids.LocalKeyId);
		keyEntry.FriendlyName = this.GetAttribute(bag.BagAttributes.Items, AlgorithmOids.FriendlyName);
		keyEntry.PrivateKey = (ShroudedKeyBag)bag.BagValue.Value;
		keyEntries.Add(keyEntry);
	}
 }
 }
 /// <summary>
 /// Uses the first value of the first attribute of this type with the expected tag: a local key id
 /// as OCTET STRING (tag 4) becomes hex, a friendly name as BMPString (tag 30) is decoded from
 /// UTF-16BE. Other tags are passed over; no match gives an empty string.
 /// </summary>
 private string GetAttribute(ExtensionList attributes, string type)
 {
 for (int i = 0; i < attributes.Size(); i++)
 {
	BagAttribute attribute = (BagAttribute)attributes.Get(i);
	if (attribute.AttributeType.Value.Equals(type))
	{
	PublicKeyValue value = attribute.AttributeValues.GetAt(0);
	byte[] bytes = value.Bytes;
	if (type.Equals(AlgorithmOids.LocalKeyId) && value.Tag == 4)
	{
		return string.Concat(ByteConverter.ToHex(bytes, 0, bytes.Length));
	}
	if (type.Equals(AlgorithmOids.FriendlyName) && value.Tag == 30)
	{
		string name = ByteConverter.DecodeString(bytes, "UTF-16BE");
		// Trailing NUL characters are stripped so a zero-terminated name yields plain text.
		while (name.Length > 0 && name[name.Length - 1] == 0)
		{
		name = ByteConverter.Substring(name, 0, name.Length - 1);
		}
		return name;
	}
	}
 }
 return CertConstants.EmptyString;
 }
 public override  string ExportPublicKey(string subject, byte[] encoded)
 {
 StoreEntry found = null;
 // The loop never stops early, so the last match wins: '*' selects the last entry, the subject is
 // a case-sensitive substring test, and an encoded match also selects.
 for (int i = 0; i < Entries.Size(); i++)
 {
	StoreEntry entry = (StoreEntry)Entries.Get(i);
	if (subject.Equals("*"))
	{
		found = entry;
	}
	else
	if (CertificateStore2.GetSubjectName(entry.Certificate).IndexOf(subject) > -1)
	{
		found = entry;
	}
	if (ByteConverter.BytesMatch(encoded, this.GetEncodedKey(entry.Certificate)))
	{
		found = entry;
	}
 }
 // If nothing matched, an empty string is returned.
 if (found == null)
 {
	return CertConstants.EmptyString;
 }
 string pem = CertificateStore2.GetPublicKeyPem(found.Certificate);
 return pem;
 }
 private byte[] Decrypt(byte[] data, string algorithm, PublicKeyValue parameters)
 {
 int keyBits = 0;
 // Key length in bits per PBE algorithm; two-key triple DES takes 16 bytes, three-key 24. An
 // unknown OID leaves 0 and matches no cipher branch below, giving EmptyBytes if derivation
 // succeeds.
 if (algorithm.Equals(AlgorithmOids.PbeSha1Rc4_128))
 {
	keyBits = 128;
 }
 else
 if (algorithm.Equals(AlgorithmOids.PbeSha1Rc4_40))
 {
	keyBits = 40;
 }
 else
 if (algorithm.Equals(AlgorithmOids.PbeSha1TripleDes3Key))
 {
	keyBits = 192;
 }
 else
 if (algorithm.Equals(AlgorithmOids.PbeSha1TripleDes2Key))
 {
	keyBits = 128;
 }
 else
 if (algorithm.Equals(AlgorithmOids.PbeSha1Rc2_128))
 {
	keyBits = 128;
 }
 else
 if (algorithm.Equals(AlgorithmOids.PbeSha1Rc2_40))
 {
	keyBits = 40;
 }
 // The parameters are re-encoded and decoded as PBE parameters to read the salt and iteration
 // count.
 byte[] encodedParameters = parameters.Encode();
 PbeParameters pbe = new PbeParameters();
 pbe.Decode(encodedParameters);
 Pkcs12KeyGenerator generator = new Pkcs12KeyGenerator();
 generator.SetSalt(pbe.Salt.Bytes);
 generator.SetDigest("SHA1");
 generator.SetPassword(Passphrase);
 try
 {
	// Key bytes are keyBits / 8, e.g. 192 / 8 = 24; the 8-byte IV matches the DES and RC2 block
	// size and the RC4 branch does not use it.
	byte[] key = generator.DeriveKey(pbe.Iterations.Value, keyBits / 8);
	byte[] iv = generator.DeriveIv(pbe.Iterations.Value, 8);
	System.Security.Cryptography.ICryptoTransform transform = null;
	if (algorithm.Equals(AlgorithmOids.PbeSha1Rc4_128) || algorithm.Equals(AlgorithmOids.PbeSha1Rc4_40))
	{
	return Rc4Cipher.Decrypt(data, key);
	}
	else
	if (algorithm.Equals(AlgorithmOids.PbeSha1TripleDes3Key) || algorithm.Equals(AlgorithmOids.PbeSha1TripleDes2Key))
	{
	System.Security.Cryptography.SymmetricAlgorithm cipher = ByteEncoder.CreateCipher("3des");
	ByteEncoder.SetPadding(cipher, System.Security.Cryptography.PaddingMode.PKCS7);
	ByteEncoder.SetMode(cipher, System.Security.Cryptography.CipherMode.CBC);
	transform = cipher.CreateDecryptor(key, iv);
	return transform.TransformFinalBlock(data, 0, data.Length);
	}
	else
	if (algorithm.Equals(AlgorithmOids.PbeSha1Rc2_128) || algorithm.Equals(AlgorithmOids.PbeSha1Rc2_40))
	{
	System.Security.Cryptography.SymmetricAlgorithm cipher = ByteEncoder.CreateCipher("rc2");
	ByteEncoder.SetPadding(cipher, System.Security.Cryptography.PaddingMode.PKCS7);
	ByteEncoder.SetMode(cipher, System.Security.Cryptography.CipherMode.CBC);
	ByteEncoder.SetEffectiveKeySize(cipher, keyBits);
	transform = cipher.CreateDecryptor(key, iv);
	return transform.TransformFinalBlock(data, 0, data.Length);
	}
 }
 catch (Exception )
 {
	// Any derivation or decryption failure, such as a padding error from a wrong password, becomes
	// error 271.
	throw new CertStoreException(271, "Cannot open certificate store: The specified password is not correct.");
 }
 return CertConstants.EmptyBytes;
 }
 public override  void  Remove(string alias)
 {
 // Removal always throws error 702.
 throw new CertStoreException(702, "Not implemented.");
 }
 private KeyEntry FindKeyEntry(string alias)
 {
 // First key entry whose alias equals the argument exactly, or null.
 for (int i = 0; i < keyEntries.Size(); i++)
 {
	KeyEntry entry = (KeyEntry)keyEntries.Get(i);
	if (entry.Alias.Equals(alias))
	{
	return entry;
	}
 }
 return null;
 }
 public override  string ExportPrivateKey(string alias, string password)
 {
 KeyEntry entry = this.FindKeyEntry(alias);
 if (entry == null)
 {
	throw new CertStoreException(289, "Unable to parse private key");
 }
 try
 {
	// GetPrivateKeyBytes must run first because it sets keyAlgorithm, which picks the PEM label;
	// algorithms other than RSA and DSA give an empty string.
	byte[] keyBytes = this.GetPrivateKeyBytes(entry.PrivateKey);
	if (keyAlgorithm.Equals(AlgorithmOids.Rsa))
	{
	return ByteConverter.BytesToString(ByteConverter.ToPem(keyBytes, "RSA PRIVATE KEY"));
	}
	else
	if (keyAlgorithm.Equals(AlgorithmOids.Dsa))
	{
	return ByteConverter.BytesToString(ByteConverter.ToPem(keyBytes, "DSA PRIVATE KEY"));
	}
	return "";
 }
 catch (Exception )
 {
	// Any failure, decryption errors included, becomes error 289.
	throw new CertStoreException(289, "Unable to parse private key");
 }
 }
 private byte[] GetPrivateKeyBytes(ShroudedKeyBag bag)
 {
 byte[] decrypted = null;
 if (bag != null)
 {
	string algorithm = bag.EncryptionAlgorithm.Algorithm.Value;
	PublicKeyValue parameters = bag.EncryptionAlgorithm.Parameters;
	decrypted = this.Decrypt(bag.EncryptedKey.Bytes, algorithm, parameters);
 }
 PrivateKeyInfo info = new PrivateKeyInfo();
 info.Decode(decrypted);
 // keyAlgorithm is set here and read by ExportPrivateKey afterwards.
 keyAlgorithm = info.PrivateKeyAlgorithm.Algorithm.Value;
 byte[] keyBytes;
 if (keyAlgorithm.Equals(AlgorithmOids.Rsa))
 {
	//the private key needs to be converted to be recognized by openssl 
	keyBytes = ByteConverter.CopyBytes(info.PrivateKey.Bytes);
	// Only version 0, the algorithm OID and the key octets go into the new structure, which is
	// then encoded.
	info = new PrivateKeyInfo();
	info.Version.Value = 0;
	info.PrivateKeyAlgorithm.Algorithm.Value = keyAlgorithm;
	info.PrivateKey.Bytes = keyBytes;
	keyBytes = ByteConverter.CopyBytes(info.Encode());
 }
 else
 if (keyAlgorithm.Equals(AlgorithmOids.Dsa))
 {
	// For DSA the whole decrypted structure is returned unchanged.
	keyBytes = ByteConverter.CopyBytes(decrypted);
 }
 else
 {
	// Any other algorithm gives null.
	keyBytes = null;
 }
 return keyBytes;
 }
 public override  bool HasPrivateKey(string alias)
 {
 bool found = this.FindKeyEntry(alias) != null;
 return found;
 }
 public override  string GetPassphrase(string alias)
 {
 KeyEntry entry = this.FindKeyEntry(alias);
 string name = entry == null ? CertConstants.EmptyString : entry.FriendlyName;
 return name;
 }
 public override  int GetKeyKind()
 {
 // Only the first key entry is decrypted: 1 for RSA, 2 for DSA, -1 for no key or another
 // algorithm. Decrypt errors are not caught here.
 if (keyEntries.Size() > 0)
 {
	ShroudedKeyBag bag = ((KeyEntry)keyEntries.Get(0)).PrivateKey;
	byte[] decrypted = null;
	string algorithm = bag.EncryptionAlgorithm.Algorithm.Value;
	PublicKeyValue parameters = bag.EncryptionAlgorithm.Parameters;
	decrypted = this.Decrypt(bag.EncryptedKey.Bytes, algorithm, parameters);
	PrivateKeyInfo info = new PrivateKeyInfo();
	info.Decode(decrypted);
	keyAlgorithm = info.PrivateKeyAlgorithm.Algorithm.Value;
	if (keyAlgorithm.Equals(AlgorithmOids.Rsa))
	{
	return 1;
	}
	else
	if (keyAlgorithm.Equals(AlgorithmOids.Dsa))
	{
	return 2;
	}
 }
 return -1;
 }
 public override  IPrivateKey GetPrivateKey(string alias, string password)
 {
 KeyEntry entry = this.FindKeyEntry(alias);
 if (entry == null)
 {
	throw new CertStoreException(289, "Unable to parse private key");
 }
 try
 {
	byte[] decrypted = null;
	if (entry.PrivateKey != null)
	{
	string algorithm = entry.PrivateKey.EncryptionAlgorithm.Algorithm.Value;
	PublicKeyValue parameters = entry.PrivateKey.EncryptionAlgorithm.Parameters;
	decrypted = this.Decrypt(entry.PrivateKey.EncryptedKey.Bytes, algorithm, parameters);
	}
	PrivateKeyInfo info = new PrivateKeyInfo();
	info.Decode(decrypted);
	keyAlgorithm = info.PrivateKeyAlgorithm.Algorithm.Value;
	if (keyAlgorithm.Equals(AlgorithmOids.Rsa))
	{
	RsaPrivateKeyStructure rsaKey = new RsaPrivateKeyStructure();
	// The key octets hold the RSA private key structure whose eight integers form the spec for the
	// RSA factory.
	rsaKey.Decode(info.PrivateKey.Bytes);
	BigIntegerBlob modulus = new BigIntegerBlob(1, rsaKey.Modulus.Bytes);
	BigIntegerBlob publicExponent = new BigIntegerBlob(1, rsaKey.PublicExponent.Bytes);
	BigIntegerBlob privateExponent = new BigIntegerBlob(1, rsaKey.PrivateExponent.Bytes);
	BigIntegerBlob prime1 = new BigIntegerBlob(1, rsaKey.Prime1.Bytes);
	BigIntegerBlob prime2 = new BigIntegerBlob(1, rsaKey.Prime2.Bytes);
	BigIntegerBlob exponent1 = new BigIntegerBlob(1, rsaKey.Exponent1.Bytes);
	BigIntegerBlob exponent2 = new BigIntegerBlob(1, rsaKey.Exponent2.Bytes);
	BigIntegerBlob coefficient = new BigIntegerBlob(1, rsaKey.Coefficient.Bytes);
	IDsaParameters keySpec = new RsaPrivateKey2(modulus, publicExponent, privateExponent, prime1, prime2, exponent1, exponent2, coefficient);
	AsymmetricAlgorithmFactory factory = AsymmetricAlgorithmFactory.GetInstance("RSA");
	return factory.GeneratePrivate(keySpec);
	}
	else
	if (keyAlgorithm.Equals(AlgorithmOids.Dsa))
	{
	DsaCertificateKey dsaParameters = new DsaCertificateKey();
	// DSA p, q and g come from the algorithm parameters, and the private value x from the key
	// octets read as a DER integer.
	dsaParameters.Decode(info.PrivateKeyAlgorithm.Parameters.Encode());
	DerInteger privateValue = new DerInteger();
	privateValue.Decode(info.PrivateKey.Bytes);
	BigIntegerBlob x = new BigIntegerBlob(1, privateValue.Bytes);
	BigIntegerBlob p = new BigIntegerBlob(1, dsaParameters.P.Bytes);
	BigIntegerBlob q = new BigIntegerBlob(1, dsaParameters.Q.Bytes);
	BigIntegerBlob g = new BigIntegerBlob(1, dsaParameters.G.Bytes);
	IDsaParameters keySpec = new DsaPrivateKey2(x, p, q, g);
	AsymmetricAlgorithmFactory factory = AsymmetricAlgorithmFactory.GetInstance("DSA");
	return factory.GeneratePrivate(keySpec);
	}
 }
 catch (Exception )
 {
	throw new CertStoreException(289, "Unable to parse private key");
 }
 // Reached when the algorithm is neither RSA nor DSA.
 return null;
 }
 public override  void  EnumerateEntries(EntryVisitor visitor)
 {
 for (int i = 0; i < Entries.Size(); i++)
 {
	CertificateWrapper certificate = ((StoreEntry)Entries.Get(i)).Certificate;
	// Each certificate is passed as PEM with subject, issuer, serial number and whether a key
	// entry shares its alias.
	visitor.Visit(ByteConverter.ToPem(this.GetEncodedKey(certificate), "CERTIFICATE"), CertificateStore2.GetSubjectName(certificate), this.GetIssuerName(certificate), this.GetSerialNumber(certificate), this.HasPrivateKey(((StoreEntry)Entries.Get(i)).Alias));
 }
 }
 public override  PublicKeyData GetPublicKey(string subject, byte[] encoded)
 {
 StoreEntry found = null;
 // Same selection as ExportPublicKey: the last match wins, and null is returned when none matches.
 for (int i = 0; i < Entries.Size(); i++)
 {
	StoreEntry entry = (StoreEntry)Entries.Get(i);
	if (subject.Equals("*"))
	{
	found = entry;
	}
	else
	if (CertificateStore2.GetSubjectName(entry.Certificate).IndexOf(subject) > -1)
	{
	found = entry;
	}
	if (ByteConverter.BytesMatch(encoded, this.GetEncodedKey(entry.Certificate)))
	{
	found = entry;
	}
 }
 if (found == null)
 {
	return null;
 }
 else
 {
	return this.BuildPublicKey(found.Certificate);
 }
 }
 public override  void  Store(string name, int kind, int size, Certificate certificate, CertificateInfo info, ExtensionList extensions, string text, int count, string option)
 {
 try
 {
	// The GALDALIN is built with the current passphrase. With format 2 it is written to the path given
	// at load time, otherwise it replaces SpareBuffer.
	byte[] data = CertDataHelper.BuildGaldalin(name, kind, Passphrase, size, certificate, info, extensions, count, option);
	if (Format == 2)
	{
	CertFileWriter writer = new CertFileWriter(ByteConverter.BytesToString(SpareBuffer));
	// The finally block closes the writer even when Write throws.
	try
	{
	writer.Write(data);
	}
	finally
	{
	writer.Close();
	}
	}
	else
	{
	SpareBuffer = ByteConverter.CopyBytes(data);
	}
 }
 catch (Exception ex)
 {
	// Any failure while building or writing is rethrown as error 291 with the original message.
	throw new CertStoreException(291, CertStoreException.GetMessage(ex));
 }
 }
 }
}
