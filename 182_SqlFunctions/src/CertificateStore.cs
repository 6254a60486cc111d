/*
 * Loads key and certificate material from one store and answers lookups on it. Load records the
 * password and store type, and ParseStore turns the data into CertificateEntry items in entries
 * and at most one current key. The data can be PEM blocks, a bare base64 certificate, an SSH2
 * public key, a PuTTY key or XML key values, and some store types read it from a file path first.
 * If a call loads a private key but no certificate, a self-signed certificate is generated for it.
 * The lookup, chain, export and enumeration methods all read the shared entries, currentKey and
 * publicKeyBlob state, so Load must run before them.
 */
using System;
using System.Security;
using System.Security.Cryptography;
namespace SqlFunctions
{
internal class CertificateStore:CryptoConfigBase,ICertificateStore
{
/// <summary>
/// The last key ParseStore decoded; each later key block replaces it. The lookups give it
/// precedence over certificates in several places.
/// </summary>
protected internal KeyBase currentKey = null;
/// <summary>
/// Starts empty and is passed as the last argument to every key constructor and decoder.
/// </summary>
protected internal string passphrase = "";
/// <summary>
/// Holds the password given to Load. It is the decryption password, and whether it is empty decides
/// PRIVATE or PUBLIC for PEM blocks that carry no label.
/// </summary>
protected internal string comment = "";
/// <summary>
/// Accumulates CertificateEntry items. It is never cleared, so repeated Load calls append to it.
/// </summary>
protected internal ObjectList2 entries = new ObjectList2();
protected internal string subject = "";
protected internal int keyType = 0;
/// <summary>
/// The data of the most recent FindEntry result.
/// </summary>
protected internal byte[] lastExport = CryptoConfigBase.EmptyBytes;
protected internal byte[] spareBuffer = CryptoConfigBase.EmptyBytes;
/// <summary>
/// The PEM block text or raw SSH2 data of a loaded public key. When it is non-empty, FindEntry
/// describes this key instead of any certificate.
/// </summary>
protected internal byte[] publicKeyBlob = CryptoConfigBase.EmptyBytes;
/// <summary>
/// For file-backed store types, the path text read by ParseStore. Reset sets it back to null.
/// </summary>
protected internal string pendingText = null;
protected internal CertificateStore():
base(new object())
{
}
/// <summary>
/// The password is saved before parsing because ParseStore and the key decoders read it from the
/// comment field.
/// </summary>
public virtual void Load(int storeType,byte[] data,string password)
{
comment = password;
keyType = storeType;
this.ParseStore(storeType,data);
}
public virtual void Reset()
{
this.pendingText = null;
}
private void ParseStore(int storeType,byte[] data)
{
string text = ByteArrayUtils.GetString(data);
// Types 6, 8, 13, 14 and 16 carry a path in data and are read from the file. All other types carry
// the content itself, converted to text here.
bool isInline = storeType!=6 && storeType!=8 && storeType!=13 && storeType!=14 && storeType!=16;
if(!isInline)
{
this.pendingText = text;
data = CertUtil.ReadStoreFile(text);
text = ByteArrayUtils.GetString(data);
}
// Empty text returns quietly: nothing is added and no certificate is generated.
if(ByteArrayUtils.IsNullOrEmpty(text))
{
return;
}
// The count before parsing lets the final step tell whether this call added any certificate.
int initialCount = entries.CountItems();
// Each PEM match is read through groups 0 (whole block), 3 (label), 5 (key kind), 7 (visibility),
// 8 (headers) and 9 (base64 body).
MatchEnumerator2 match = CertUtil.PemPattern.Match(text);
if(match.HasCurrent())
{
do
{
string block = match.GetGroup(0);
string label = match.GetGroup(3);
string keyKind = match.GetGroup(5);
string visibility = match.GetGroup(7);
string headers = match.GetGroup(8);
string body = match.GetGroup(9);
// A block with no label is rejected for types 6 to 9. For types 10 and 13 the key kind is built
// from the captured visibility before that visibility is overwritten. For example, "ENCRYPTED
// PRIVATE" gives "SSH2 ENCRYPTED PRIVATE", which DecodeKey handles.
if(label==null || label.Length==0)
{
switch(storeType)
{
case 6:
case 7:
case 8:
case 9:
throw new Asn1Exception(271,"Cannot open certificate store: public key encoding method is unknown.");
case 10:
case 13:
keyKind = "SSH2 "+visibility;
break;
}
if(comment!=null && comment.Length>0)
{
visibility = "PRIVATE";
}
else 
{
visibility = "PUBLIC";
}
}
// The label is compared case-insensitively, and the body is base64-decoded and then DER-decoded
// strictly.
if(label!=null && ByteArrayUtils.EqualsIgnoreCase(label,"CERTIFICATE"))
{
CertificateEntry entry = new CertificateEntry();
entry.Info = DecodeCertificate(CertUtil.DecodeBase64(ByteArrayUtils.GetBytes(body)));
entry.Subject = GetSubjectName(entry.Info);
entries.Add(entry);
}
else 
{
if(ByteArrayUtils.EqualsIgnoreCase(visibility,"PUBLIC"))
{
// The whole block text is kept, not the body, so FindEntry can later detect the PEM framing and
// decode it again.
publicKeyBlob = ByteArrayUtils.GetBytes(block);
}
currentKey = DecodePemKey(body,comment,headers,visibility,keyKind,passphrase);
}
}
while(match.MoveNext());
}
else if(storeType==8 || storeType==9)
{
try
{
CertificateEntry entry = new CertificateEntry();
entry.Info = DecodeCertificate(CertUtil.DecodeBase64(data));
entry.Subject = GetSubjectName(entry.Info);
entries.Add(entry);
}
catch(Asn1Exception ex)
{
throw new Asn1Exception(ex,271,"Invalid certificate.");
}
}
else if(storeType==13 || storeType==10)
{
// If the SSH2 public key pattern matches, group 2 replaces the data. Otherwise the whole input is
// used, and DecodeKey base64-decodes it.
match = CertUtil.Ssh2PublicKeyPattern.Match(text);
if(match.HasCurrent())
{
text = match.GetGroup(2);
data = ByteArrayUtils.GetBytes(text);
}
publicKeyBlob = data;
currentKey = DecodeKey(data,"","","PUBLIC","SSH2 PUBLIC",passphrase);
}
else if(storeType==14 || storeType==15)
{
match = CertUtil.PuttyKeyPattern.Match(text);
if(match.HasCurrent())
{
currentKey = ReadPuttyKey(match,comment,passphrase);
}
else 
{
throw new Asn1Exception(271,"Cannot open certificate store: PPK encoding method is unknown.");
}
}
else if(storeType==16 || storeType==17)
{
// This cheap text check rejects input that lacks all three element names before the tree is built.
if(text.IndexOf("DSAKeyValue")<0 && text.IndexOf("RSAKeyValue")<0 && text.IndexOf("X509Data")<0)
{
throw new Asn1Exception(271,"Cannot open certificate store: XML encoding method is unknown.");
}
XmlStreamParser parser = new XmlStreamParser(null,new object());
parser.SetBuildTree(true);
parser.WriteText(text);
ObjectList2 keys = new ObjectList2();
ParseXmlKeys(parser.CurrentNode,passphrase,entries,keys);
// The call fails unless the XML added at least one certificate or produced a key.
if(entries.CountItems()<=initialCount && keys.CountItems()<=0)
{
throw new Asn1Exception(271,"Cannot open certificate store: XML encoding method is unknown.");
}
if(keys.CountItems()>0)
{
// When the XML holds several keys, only the first one found is kept.
currentKey = (KeyBase)keys.ElementAt(0);
}
}
else 
{
// This is reached by types 6 and 7 without PEM framing and by any unlisted store type.
string message = "Cannot open certificate store: could not read store data.";
throw new Asn1Exception(271,message);
}
// A certificate is generated only when this call added none and the key has a private part (GetKey
// is not null). IsGenerated is later reported through SetEnabled.
if(entries.CountItems()==initialCount && currentKey!=null && currentKey.GetKey()!=null)
{
CertificateEntry entry = new CertificateEntry();
entry.Info = CreateCertificateForKey(currentKey);
entry.Subject = GetSubjectName(entry.Info);
entry.IsGenerated = true;
entries.Add(entry);
}
}
/// <summary>
/// Algorithm id 2 builds a DSA key pair and any other id builds an RSA pair. The subject gets a
/// fresh id appended, and signing uses SHA1. CryptographicException is wrapped in Asn1Exception.
/// </summary>
private static CertificateInfo CreateCertificateForKey(KeyBase key)
{
CertificateInfo info = new CertificateInfo();
object keyPair = null;
if(key.GetAlgorithmId()==2)
{
keyPair = CertUtil.CreateDsaKeyPair((DsaPrivateKey)key.GetKey(),(DsaPublicKey)key.GetPublicKey());
}
else 
{
keyPair = CertUtil.CreateRsaKeyPair((NativeDsaKey)key.GetKey(),(NativeDsaPublic)key.GetPublicKey());
}
try
{
info.Certificate = CertUtil.CreateSelfSignedCertificate(keyPair,"CN=pem_key_"+ByteArrayUtils.NewId(),1,365,null,null,"SHA1");
}
catch(CryptographicException ex)
{
throw new Asn1Exception(ex);
}
return info;
}
/// <summary>
/// DecodeStrict throws on malformed DER, so callers see an ASN.1 error rather than a partial
/// certificate.
/// </summary>
private static CertificateInfo DecodeCertificate(byte[] encoded)
{
CertificateInfo info = new CertificateInfo();
info.DecodeStrict(encoded);
return info;
}
/// <summary>
/// Walks the tree depth-first. An X509Data element with an X509Certificate child yields a
/// certificate, RSAKeyValue and DSAKeyValue elements yield keys, and any other element is searched
/// recursively. Matched elements are not searched further. Child elements with other names are
/// ignored, and fields that are missing stay null.
/// </summary>
private static void ParseXmlKeys(XPathNode node,string passphrase,ObjectList2 certificates,ObjectList2 keys)
{
if(node==null)
{
return;
}
if(node.MatchesNodeName("X509Data"))
{
XPathNode certificateNode = node.FindChild("X509Certificate");
if(certificateNode!=null)
{
CertificateEntry entry = new CertificateEntry();
entry.Info = DecodeCertificate(ByteArrayUtils.FromBase64(certificateNode.GetText()));
entry.Subject = GetSubjectName(entry.Info);
certificates.Add(entry);
}
}
else if(node.MatchesNodeName("RSAKeyValue"))
{
RSAParameters rsa = default(RSAParameters);
for(int i = 0;i<node.GetChildCount();i ++)
{
XPathNode child = node.GetChildAt(i);
if(child.MatchesNodeName("Modulus"))
{
rsa.Modulus = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("Exponent"))
{
rsa.Exponent = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("D"))
{
rsa.D = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("P"))
{
rsa.P = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("Q"))
{
rsa.Q = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("InverseQ"))
{
rsa.InverseQ = ByteArrayUtils.FromBase64(child.GetText());
}
}
keys.Add(new RsaParametersKey(rsa,passphrase));
}
else if(node.MatchesNodeName("DSAKeyValue"))
{
DSAParameters dsa = default(DSAParameters);
for(int i = 0;i<node.GetChildCount();i ++)
{
XPathNode child = node.GetChildAt(i);
if(child.MatchesNodeName("P"))
{
dsa.P = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("Q"))
{
dsa.Q = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("G"))
{
dsa.G = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("Y"))
{
dsa.Y = ByteArrayUtils.FromBase64(child.GetText());
}
else if(child.MatchesNodeName("X"))
{
dsa.X = ByteArrayUtils.FromBase64(child.GetText());
}
}
keys.Add(new DsaParametersKey(dsa,passphrase));
}
else 
{
for(int i = 0;i<node.GetChildCount();i ++)
{
ParseXmlKeys(node.GetChildAt(i),passphrase,certificates,keys);
}
}
}
/// <summary>
/// Groups 3, 6 and 8 supply the encryption name, the public blob and the private blob. The private
/// blob is decrypted with the password before the buffers are built.
/// </summary>
private static KeyBase ReadPuttyKey(MatchEnumerator2 match,string password,string passphrase)
{
string encryption = match.GetGroup(3);
string publicText = match.GetGroup(6);
string privateText = match.GetGroup(8);
PacketBuffer privateBuffer = new PacketBuffer(CertUtil.DecryptPuttyKey(CertUtil.DecodeBase64(ByteArrayUtils.GetBytes(privateText)),password,encryption));
PacketBuffer publicBuffer = new PacketBuffer(CertUtil.DecodeBase64(ByteArrayUtils.GetBytes(publicText)));
string algorithm = "";
try
{
// Reading the algorithm name first leaves the public buffer positioned after it for the key
// constructors.
algorithm = publicBuffer.ReadString();
}
catch(Asn1Exception ex)
{
string message = "Cannot open certificate store: unknown key structure. Please verify that the PEM data is correctly encoded.";
throw new Asn1Exception(ex,271,message);
}
if(ByteArrayUtils.EqualsIgnoreCase(algorithm,"ssh-rsa"))
{
return new RsaSplitBlobKey(publicBuffer,privateBuffer,passphrase);
}
if(ByteArrayUtils.EqualsIgnoreCase(algorithm,"ssh-dss"))
{
return new DsaSplitBlobKey(publicBuffer,privateBuffer,passphrase);
}
throw new Asn1Exception(271,"Cannot open certificate store: unrecognized SSH public key algorithm.");
}
/// <summary>
/// The body is passed as text bytes, and DecodeKey does the base64 decoding.
/// </summary>
private static KeyBase DecodePemKey(string body,string password,string headers,string visibility,string keyKind,string passphrase)
{
KeyBase key = DecodeKey(ByteArrayUtils.GetBytes(body),password,headers,visibility,keyKind,passphrase);
return key;
}
/// <summary>
/// Picks a key class from the key kind and visibility, decrypting private data first. Any kind or
/// format it does not recognise ends in the error at the bottom.
/// </summary>
private static KeyBase DecodeKey(byte[] data,string password,string headers,string visibility,string keyKind,string passphrase)
{
byte[] iv = null;
string cipher = null;
bool isPrivate = visibility!=null && ByteArrayUtils.EqualsIgnoreCase(visibility,"PRIVATE");
KeyBase key = null;
string message;
if(headers!=null && headers.Length>0)
{
MatchEnumerator2 header = CertUtil.PemHeaderPattern.Match(headers);
if(header.HasCurrent())
{
do
{
string name = header.GetGroup(1);
string value = header.GetGroup(2);
if(value!=null && value.Length>0)
{
value = value.Trim();
// A DEK-Info header holds the cipher name and the hex IV separated by a comma, for example
// "DES-EDE3-CBC,0011223344556677". If several headers match, the last one wins.
if(ByteArrayUtils.EqualsIgnoreCase(name,"DEK-Info"))
{
string[] parts = ByteArrayUtils.Split(value,",",true);
cipher = parts[0];
iv = ByteArrayUtils.DecodeHex(8,ByteArrayUtils.GetBytes(parts[1]));
}
}
}
while(header.MoveNext());
}
}
// Every branch below works on the decoded bytes.
data = CertUtil.DecodeBase64(data);
if(ByteArrayUtils.EqualsIgnoreCase(keyKind,"SSH2 ENCRYPTED PRIVATE"))
{
PacketBuffer buffer = new PacketBuffer(data);
// The first 32-bit word must equal a fixed value and the second is skipped. After them come the
// key format string, the cipher name and the encrypted blob.
if(buffer.ReadUInt32()!=1064303083)
{
message = "Cannot open certificate store: invalid header in \""+keyKind+"\" data.";
throw new Asn1Exception(271,message);
}
buffer.ReadUInt32();
string keyFormat = buffer.ReadString();
cipher = buffer.ReadString();
data = buffer.ReadBlob();
data = CertUtil.DecryptPrivateKey(data,password,cipher,null,true);
// The format is lowercased and matched by prefix. An unmatched format leaves key null and leads to
// the error below.
keyFormat = keyFormat.ToLower();
if(keyFormat.StartsWith("if-modn{sign{rsa"))
{
key = new RsaBlobKey(data,passphrase);
}
else if(keyFormat.StartsWith("dl-modp{sign{dsa"))
{
key = new DsaBlobKey(data,passphrase);
}
}
else if(ByteArrayUtils.EqualsIgnoreCase(keyKind,"SSH2 PUBLIC"))
{
// The algorithm string is read first so the key constructors start at the fields that follow it.
PacketBuffer buffer = new PacketBuffer(data);
string algorithm = "";
try
{
algorithm = buffer.ReadString();
}
catch(Asn1Exception ex)
{
message = "Cannot open certificate store: unknown key structure. Please verify that the PEM data is correctly encoded.";
throw new Asn1Exception(ex,271,message);
}
if(ByteArrayUtils.EqualsIgnoreCase(algorithm,"ssh-rsa"))
{
key = new RsaPublicBlobKey(buffer,passphrase);
}
else if(ByteArrayUtils.EqualsIgnoreCase(algorithm,"ssh-dss"))
{
key = new DsaPublicBlobKey(buffer,passphrase);
}
else 
{
message = "Cannot open certificate store: unrecognized SSH public key algorithm.";
throw new Asn1Exception(271,message);
}
}
else if(isPrivate)
{
// Uses the cipher and IV from DEK-Info, which stay null when no such header was present.
data = CertUtil.DecryptPrivateKey(data,password,cipher,iv,false);
if(ByteArrayUtils.EqualsIgnoreCase(keyKind,"RSA PRIVATE"))
{
key = new EncryptedRsaKey(data,passphrase);
}
else if(ByteArrayUtils.EqualsIgnoreCase(keyKind,"DSA PRIVATE"))
{
key = new DsaAsn1Key(data,passphrase);
}
}
else 
{
// Public PEM kinds need no decryption.
if(ByteArrayUtils.EqualsIgnoreCase(keyKind,"RSA PUBLIC"))
{
key = new RsaPkcs1Key(data,passphrase);
}
else if(ByteArrayUtils.EqualsIgnoreCase(keyKind,"DSA PUBLIC"))
{
key = new DsaPemKey(data,passphrase);
}
}
// Any kind not matched above ends here, public kinds included, and reports an unknown private key
// format.
if(key==null)
{
message = "Cannot open certificate store: the private key format is unknown.";
throw new Asn1Exception(271,message);
}
return key;
}
public virtual GaldalinParameters GetCertificate(string issuer,string thumbprint)
{
GaldalinParameters result = this.FindEntry(issuer,thumbprint,"",null);
return result;
}
public virtual GaldalinParameters GetCertificate(string subjectName,byte[] rawData)
{
GaldalinParameters result = this.FindEntry("","",subjectName,rawData);
return result;
}
/// <summary>
/// Search mode depends on the arguments. When issuer and thumbprint are both non-empty, it needs an
/// exact issuer string and a case-insensitive thumbprint, and the last match wins. Otherwise it
/// searches by subject name and raw bytes.
/// </summary>
protected internal virtual GaldalinParameters FindEntry(string issuer,string thumbprint,string subjectName,byte[] rawData)
{
CertificateEntry found = null;
for(int i = 0;i<entries.CountItems();i ++)
{
CertificateEntry entry = (CertificateEntry)entries.ElementAt(i);
if(issuer.Length>0 && thumbprint.Length>0)
{
string entryIssuer = this.GetIssuerName(entry.Info);
string entryThumbprint = this.GetThumbprint(entry.Info);
if(entryIssuer.Equals(issuer) && entryThumbprint.ToUpper().Equals(thumbprint.ToUpper()))
{
found = entry;
}
}
else 
{
string name = GetSubjectName(entry.Info);
// "*" selects the first entry, and a case-insensitive exact subject match stops the search.
if(subjectName.Equals("*"))
{
found = entry;break;
}
if(ByteArrayUtils.EqualsIgnoreCase(name,subjectName))
{
found = entry;break;
}
// A case-insensitive substring match counts only while nothing is found yet. An empty subjectName
// is a substring of every name, so it picks the first entry unless a raw-bytes match follows.
if(found==null && name.ToLower().IndexOf(subjectName.ToLower())>-1)
{
found = entry;
}
// A raw-bytes match replaces any earlier choice and the loop continues.
if(ByteArrayUtils.EqualBytes(rawData,this.GetRawData(entry.Info)))
{
found = entry;
}
}
}
GaldalinParameters result = new GaldalinParameters();
// A loaded public key blob takes precedence over any certificate that was found.
if(publicKeyBlob!=null && publicKeyBlob.Length>0)
{
result.SetData(publicKeyBlob);
if(currentKey.GetAlgorithmId()==1)
{
result.SetSuffix("RSA_RSA");
}
else if(currentKey.GetAlgorithmId()==2)
{
result.SetSuffix("X957_DSA");
}
byte[] keyData = CryptoConfigBase.EmptyBytes;
// The blob is either PEM text or base64 data, so it is decoded by whichever form the PEM pattern
// detects.
MatchEnumerator2 pem = CertUtil.PemPattern.Match(ByteArrayUtils.GetAsciiString(publicKeyBlob));
if(!pem.HasCurrent())
{
keyData = CertUtil.DecodeBase64(publicKeyBlob);
}
else 
{
keyData = CertUtil.DecodePem(publicKeyBlob);
}
// The MD5, SHA1 and SHA256 fingerprints are taken over the decoded key bytes, not over a
// certificate.
result.SetTerminator(CertUtil.ComputeFingerprint("MD5",keyData));
result.SetBoundary(CertUtil.ComputeFingerprint("SHA1",keyData));
result.SetCategory(CertUtil.ComputeFingerprint("SHA256",keyData));
if(currentKey!=null)
{
result.SetIterations(currentKey.GetKeySize());
}
}
else if(found!=null)
{
// Copies the certificate's fields into the result. The subject name is also stored in the subject
// field.
this.subject = GetSubjectName(found.Info);
byte[] encoded = this.GetRawData(found.Info);
result.SetData(encoded);
result.SetPassword(this.GetNotBefore(found.Info));
result.SetHeader(this.GetNotAfter(found.Info));
result.SetEntries(this.GetExtensions(found.Info));
result.SetFooter(this.GetIssuerName(found.Info));
result.SetPrefix(found.Subject);
result.SetSuffix(this.GetPublicKeyAlgorithm(found.Info));
result.SetIterations(this.GetKeySize(found.Info));
result.SetEncoding(this.GetThumbprint(found.Info));
result.SetMarker(this.GetSignatureAlgorithm(found.Info));
result.SetSeparator(this.subject);
result.SetTerminator(CertUtil.ComputeFingerprint("MD5",encoded));
result.SetBoundary(CertUtil.ComputeFingerprint("SHA1",encoded));
result.SetCategory(CertUtil.ComputeFingerprint("SHA256",encoded));
result.SetLabel(this.GetVersion(found.Info));
result.SetLocale(found.Location);
result.SetEnabled(found.IsGenerated);
}
else if(currentKey==null)
{
// Throws only when there is no blob, no certificate match and no key. A key without a blob and
// without a matching certificate gives an empty result.
throw new Asn1Exception(272,"Cannot find specified certificate.");
}
// The last result's data is remembered in lastExport.
lastExport = result.GetData();
return result;
}
public virtual void Save(string path)
{
throw new Asn1Exception(702,"Not implemented.");
}
protected internal byte[] GetRawData(CertificateInfo cert)
{
byte[] encoded = ByteArrayUtils.Copy(cert.GetEncoded());
return encoded;
}
protected internal string GetNotBefore(CertificateInfo cert)
{
DateTime date = DateValue.ParseDate(cert.Certificate.TbsCertificate.Validity.NotBefore.Value);
// The validity start is formatted as "dd-MMM-yyyy HH:mm:ss".
string text = DateValue.FormatDate(date,"dd-MMM-yyyy HH:mm:ss");
return text;
}
protected internal string GetNotAfter(CertificateInfo cert)
{
string value = cert.Certificate.TbsCertificate.Validity.NotAfter.Value;
// A 13-character value is an X.509 UTCTime "YYMMDDHHMMSSZ". Years below 50 get "20" prepended, so
// "301231235959Z" becomes "20301231235959Z". Years of 50 and above stay two-digit for ParseDate.
if(value.Length==13)
{
int year = ByteArrayUtils.ParseInt(ByteArrayUtils.Substring(value,0,2));
if(year<50)
{
value = "20"+value;
}
}
DateTime date = DateValue.ParseDate(value);
string text = DateValue.FormatDate(date,"dd-MMM-yyyy HH:mm:ss");
return text;
}
/// <summary>
/// Returns an empty list when the certificate has no extensions. Otherwise each extension becomes
/// an ImportedKey built from its OID, its value and a flag that is true when DefaultVersion is
/// present with a non-zero first byte.
/// </summary>
protected internal ObjectList2 GetExtensions(CertificateInfo cert)
{
ObjectList2 result = new ObjectList2();
if(cert.Certificate.TbsCertificate.Extensions.EncodingFlag)
{
ExtensionList list = new ExtensionList();
list.DecodeStrict(cert.Certificate.TbsCertificate.Extensions.Content);
for(int i = 0;i<list.IsEncodingSet();i ++)
{
DefaultedSequence extension = (DefaultedSequence)list.GetChild(i);
result.Add(new ImportedKey(extension.Preamble.Value,extension.Marker.Content,extension.DefaultVersion.IsEncodingSet() && extension.DefaultVersion.Content[0]!=0));
}
}
return result;
}
/// <summary>
/// Joins every attribute of every RDN in encoded order as "type=value", separated by ", ".
/// BMPString values (tag 30) are decoded as UTF-16BE, values containing a comma are quoted, and
/// known OIDs become short names, for example CN=Test, O="A, B".
/// </summary>
protected internal string GetIssuerName(CertificateInfo cert)
{
ObjectList2 names = cert.Certificate.TbsCertificate.Issuer.Sequence.Children;
string result = "";
for(int i = 0;i<names.CountItems();i ++)
{
RelativeDistinguishedName rdn = (RelativeDistinguishedName)names.ElementAt(i);
ObjectList2 attributes = rdn.Children;
for(int j = 0;j<attributes.CountItems();j ++)
{
FlaggedAttribute attribute = (FlaggedAttribute)attributes.ElementAt(j);
string type = attribute.Oid.Value;
string value = "";
if(attribute.Value.Tag==30)
{
value = ByteArrayUtils.DecodeString(attribute.Value.Content,"UTF-16BE");
}
else 
{
value = ByteArrayUtils.GetString(attribute.Value.Content);
}
if(value.IndexOf(",")>=0)
{
value = "\""+value+"\"";
}
if(CertUtil.GetOidName(type)!=null)
{
type = CertUtil.GetOidName(type);
}
string previous = result;
string[] parts = new string[5];
parts[0]=previous;
parts[1]=result.Length>0?", ":"";
parts[2]=type;
parts[3]="=";
parts[4]=value;
result = string.Concat(parts);
}
}
return result;
}
/// <summary>
/// Wraps the whole SubjectPublicKeyInfo in PEM for the rsaEncryption and id-dsa OIDs. Other
/// algorithms return the DER bytes converted to text.
/// </summary>
protected internal static string GetPublicKeyBlob(CertificateInfo cert)
{
byte[] encoded = cert.Certificate.TbsCertificate.SubjectPublicKeyInfo.GetEncoded();
string oid = cert.Certificate.TbsCertificate.SubjectPublicKeyInfo.Algorithm.Oid.Value;
if(oid.Equals("1.2.840.113549.1.1.1"))
{
encoded = ByteArrayUtils.ToPem(encoded,"RSA PUBLIC KEY");
}
else if(oid.Equals("1.2.840.10040.4.1"))
{
encoded = ByteArrayUtils.ToPem(encoded,"DSA PUBLIC KEY");
}
string text = ByteArrayUtils.GetString(encoded);
return text;
}
/// <summary>
/// Returns an empty string for any algorithm other than RSA or DSA.
/// </summary>
protected internal string GetPublicKeyAlgorithm(CertificateInfo cert)
{
string oid = cert.Certificate.TbsCertificate.SubjectPublicKeyInfo.Algorithm.Oid.Value;
string algorithm;
if(oid.Equals("1.2.840.113549.1.1.1"))
{
algorithm = "RSA_RSA";
}
else if(oid.Equals("1.2.840.10040.4.1"))
{
algorithm = "X957_DSA";
}
else 
{
algorithm = "";
}
return algorithm;
}
/// <summary>
/// RSA keys are sized from their modulus and DSA keys, stored as a bare integer, from that integer.
/// Any other key type gives 0.
/// </summary>
protected internal int GetKeySize(CertificateInfo cert)
{
Asn1Encodable publicKey = cert.Certificate.TbsCertificate.SubjectPublicKeyInfo.PublicKey;
int size;
if(publicKey is RsaPublicKeyInfo)
{
size = this.ComputeKeySize(((RsaPublicKeyInfo)publicKey).Modulus.Content);
}
else if(publicKey is Asn1RawInteger)
{
size = this.ComputeKeySize(((Asn1RawInteger)publicKey).Content);
}
else 
{
size = 0;
}
return size;
}
private int ComputeKeySize(byte[] value)
{
int bits = new BigNumber(value).BitLength();
// Rounds the bit length up to whole bytes, for example 2047 bits gives (2047+7)/8*8 = 2048.
int size = (bits+7)/8*8;
return size;
}
/// <summary>
/// Builds the value from the serial number as uppercase hex, left-padded to two digits per serial
/// byte. For example, the bytes 00 0A give 10, which is "A" and is padded to "000A".
/// </summary>
protected internal string GetThumbprint(CertificateInfo cert)
{
byte[] serial = cert.Certificate.TbsCertificate.SerialNumber.Content;
string hex = new BigNumber(1,serial).ToRadixString(16).ToUpper();
int length = hex.Length;
for(;length<serial.Length*2;length ++)
{
hex = "0"+hex;
}
return hex;
}
/// <summary>
/// Four OIDs have fixed names here, and every other OID is named by CertUtil.GetAlgorithmName.
/// </summary>
protected internal string GetSignatureAlgorithm(CertificateInfo cert)
{
string oid = cert.Certificate.SignatureAlgorithm.Oid.Value;
string algorithm;
if(oid.Equals("1.3.14.3.2.29"))
{
algorithm = "sha1RSA";
}
else if(oid.Equals("1.2.840.113549.1.1.5"))
{
algorithm = "RSA_SHA1RSA";
}
else if(oid.Equals("1.2.840.10040.4.3"))
{
algorithm = "DATA_STRUCTURE";
}
else if(oid.Equals("1.2.840.113549.1.1.4"))
{
algorithm = "RSA_MD5";
}
else 
{
algorithm = CertUtil.GetAlgorithmName(oid);
}
return algorithm;
}
/// <summary>
/// Uses the same formatting rules as GetIssuerName, applied to the subject. It is static so
/// ParseStore's static helpers can fill CertificateEntry.Subject.
/// </summary>
protected internal static string GetSubjectName(CertificateInfo cert)
{
ObjectList2 names = cert.Certificate.TbsCertificate.Subject.Sequence.Children;
string result = "";
for(int i = 0;i<names.CountItems();i ++)
{
RelativeDistinguishedName rdn = (RelativeDistinguishedName)names.ElementAt(i);
ObjectList2 attributes = rdn.Children;
for(int j = 0;j<attributes.CountItems();j ++)
{
FlaggedAttribute attribute = (FlaggedAttribute)attributes.ElementAt(j);
string type = attribute.Oid.Value;
string value = "";
if(attribute.Value.Tag==30)
{
value = ByteArrayUtils.DecodeString(attribute.Value.Content,"UTF-16BE");
}
else 
{
value = ByteArrayUtils.GetString(attribute.Value.Content);
}
if(value.IndexOf(",")>=0)
{
value = "\""+value+"\"";
}
if(CertUtil.GetOidName(type)!=null)
{
type = CertUtil.GetOidName(type);
}
string previous = result;
string[] parts = new string[5];
parts[0]=previous;
parts[1]=result.Length>0?", ":"";
parts[2]=type;
parts[3]="=";
parts[4]=value;
result = string.Concat(parts);
}
}
return result;
}
protected internal string GetVersion(CertificateInfo cert)
{
string version;
// X.509 encodes its versions as 0, 1 and 2, which map to V1, V2 and V3. Any other number gives an
// empty string.
switch(((Asn1Version)cert.Certificate.TbsCertificate.Version.Element).Number)
{
case 0:version = "V1";break;
case 1:version = "V2";break;
case 2:version = "V3";break;
default:version = "";break;
}
return version;
}
/// <summary>
/// Ignores both arguments and returns the loaded key's GetKey result, or null when no key is
/// loaded.
/// </summary>
public virtual PublicKeyInfo GetPrivateKey(string subjectName,string password)
{
PublicKeyInfo key;
if(currentKey!=null)
{
key = currentKey.GetKey();
}
else 
{
key = null;
}
return key;
}
/// <summary>
/// A loaded key wins over every certificate. The certificate search is case-sensitive and does not
/// stop early, so later "*" or exact matches replace earlier ones, and a raw-bytes match overrides
/// them all.
/// </summary>
public virtual PrivateKeyInfo GetPublicKey(string subjectName,byte[] rawData)
{
if(currentKey!=null)
{
return currentKey.GetPublicKey();
}
CertificateEntry found = null;
for(int i = 0;i<entries.CountItems();i ++)
{
CertificateEntry entry = (CertificateEntry)entries.ElementAt(i);
if(subjectName.Equals("*"))
{
found = entry;
}
else if(GetSubjectName(entry.Info).Equals(subjectName))
{
found = entry;
}
else if(found==null && GetSubjectName(entry.Info).IndexOf(subjectName)>-1)
{
found = entry;
}
if(ByteArrayUtils.EqualBytes(rawData,this.GetRawData(entry.Info)))
{
found = entry;
}
}
if(found==null)
{
return null;
}
return this.GetPublicKeyParameters(found.Info);
}
/// <summary>
/// Rebuilds a provider key from the certificate. RSA uses the modulus and exponent as unsigned
/// integers. DSA takes p, q and g from the algorithm parameters and y from the key. Any failure
/// becomes error 280.
/// </summary>
protected internal PrivateKeyInfo GetPublicKeyParameters(CertificateInfo cert)
{
if(cert==null)
{
return null;
}
PrivateKeyInfo result = null;
Asn1Encodable publicKey = cert.Certificate.TbsCertificate.SubjectPublicKeyInfo.PublicKey;
CryptoProviderFactory factory;
string message;
if(publicKey is RsaPublicKeyInfo)
{
try
{
factory = CryptoProviderFactory.GetInstance("RSA");
BigNumber modulus = new BigNumber(1,((RsaPublicKeyInfo)publicKey).Modulus.Content);
BigNumber exponent = new BigNumber(1,((RsaPublicKeyInfo)publicKey).Exponent.Content);
result = factory.GeneratePublic(new RsaPublicKeyValue(modulus,exponent));
}
catch(Exception)
{
message = "Could not validate key data.";
throw new Asn1Exception(280,message);
}
}
else if(publicKey is Asn1RawInteger)
{
try
{
IntegerTriple parameters = new IntegerTriple();
parameters.DecodeStrict(cert.Certificate.TbsCertificate.SubjectPublicKeyInfo.Algorithm.Parameters.GetEncoded());
BigNumber y = new BigNumber(1,((Asn1RawInteger)publicKey).Content);
BigNumber p = new BigNumber(1,parameters.First.Content);
BigNumber q = new BigNumber(1,parameters.Second.Content);
BigNumber g = new BigNumber(1,parameters.Third.Content);
DsaVerifierParams keyValue = new DsaPublicKeyValue(y,p,q,g);
factory = CryptoProviderFactory.GetInstance("DSA");
result = factory.GeneratePublic(keyValue);
}
catch(Exception)
{
message = "Could not validate key data.";
throw new Asn1Exception(280,message);
}
}
else 
{
throw new Asn1Exception(280,"Unrecognized public key format.");
}
return result;
}
/// <summary>
/// Unlike GetPublicKey, a matching certificate takes precedence over the loaded key here. With
/// neither, the encoded bytes stay empty.
/// </summary>
public virtual string GetPublicKeyPem(string subjectName,byte[] rawData)
{
CertificateEntry found = null;
for(int i = 0;i<entries.CountItems();i ++)
{
CertificateEntry entry = (CertificateEntry)entries.ElementAt(i);
if(subjectName.Equals("*"))
{
found = entry;
}
else if(GetSubjectName(entry.Info).Equals(subjectName))
{
found = entry;
}
else if(found==null && GetSubjectName(entry.Info).IndexOf(subjectName)>-1)
{
found = entry;
}
if(ByteArrayUtils.EqualBytes(rawData,this.GetRawData(entry.Info)))
{
found = entry;
}
}
byte[] encoded = CryptoConfigBase.EmptyBytes;
PrivateKeyInfo publicKey = null;
string algorithm = "";
if(found!=null && found.Info!=null)
{
publicKey = this.GetPublicKeyParameters(found.Info);
algorithm = this.GetPublicKeyAlgorithm(found.Info);
}
else if(currentKey!=null)
{
publicKey = currentKey.GetPublicKey();
if(currentKey.GetAlgorithmId()==1)
{
algorithm = "RSA_RSA";
}
else if(currentKey.GetAlgorithmId()==2)
{
algorithm = "X957_DSA";
}
}
if(publicKey!=null)
{
encoded = publicKey.ToByteArray();
}
if(algorithm.Equals("RSA_RSA"))
{
encoded = ByteArrayUtils.ToPem(encoded,"RSA PUBLIC KEY");
}
else if(algorithm.Equals("X957_DSA"))
{
encoded = ByteArrayUtils.ToPem(encoded,"DSA PUBLIC KEY");
}
string text = ByteArrayUtils.GetString(encoded);
return text;
}
/// <summary>
/// The PEM label follows GetKeyType, where 1 is RSA and 2 is DSA. Other types return the raw bytes
/// as text, and any exception returns null.
/// </summary>
public virtual string ExportPrivateKeyPem(string subjectName,string password)
{
try
{
if(currentKey==null)
{
return null;
}
PublicKeyInfo key = currentKey.GetKey();
byte[] encoded = CryptoConfigBase.EmptyBytes;
if(key!=null)
{
encoded = key.ToByteArray();
}
switch(this.GetKeyType())
{
case 1:encoded = ByteArrayUtils.ToPem(encoded,"RSA PRIVATE KEY");break;
case 2:encoded = ByteArrayUtils.ToPem(encoded,"DSA PRIVATE KEY");break;
}
return ByteArrayUtils.GetString(encoded);
}
catch(Exception)
{
return null;
}
}
/// <summary>
/// True only when a key is loaded and it has a private part. Exceptions are treated as false.
/// </summary>
public virtual bool HasPrivateKey(string subjectName)
{
try
{
if(currentKey==null)
{
return false;
}
return (currentKey.GetKey()!=null);
}
catch(Exception)
{
return false;
}
}
public virtual string GetPassword(string subjectName)
{
string password = "";
return password;
}
/// <summary>
/// Returns 0 when nothing is loaded, -1 when only certificates are loaded, and otherwise the key's
/// algorithm id.
/// </summary>
public virtual int GetKeyType()
{
int type;
if(currentKey==null)
{
if(entries.CountItems()>0)
{
type = -1;
}
else 
{
type = 0;
}
}
else 
{
type = currentKey.GetAlgorithmId();
}
return type;
}
/// <summary>
/// Starts from the last entry whose subject equals the name, or else the first entry. An empty
/// store gives an empty array.
/// </summary>
public virtual Certificate[] GetCertificateChain(string subjectName)
{
ObjectList2 chain = new ObjectList2();
CertificateInfo start = null;
for(int i = 0;i<entries.CountItems();i ++)
{
CertificateEntry entry = (CertificateEntry)entries.ElementAt(i);
if(entry.Subject.Equals(subjectName))
{
start = entry.Info;
}
}
if(start==null && entries.CountItems()>0)
{
start = ((CertificateEntry)entries.ElementAt(0)).Info;
}
if(start!=null)
{
chain.Add(new Certificate(ByteArrayUtils.ToPem(this.GetRawData(start),"CERTIFICATE")));
this.BuildChain(start,chain);
}
Certificate[] result = (Certificate[])chain.ToArray(typeof(Certificate));
return result;
}
/// <summary>
/// Stops at a certificate whose subject equals its issuer. Otherwise it appends the first entry
/// named as issuer whose signature check passes and recurses from it. A failing check is skipped
/// and the search goes on, and when no issuer is found the chain ends.
/// </summary>
private void BuildChain(CertificateInfo cert,ObjectList2 chain)
{
string subjectName = GetSubjectName(cert);
string issuerName = this.GetIssuerName(cert);
if(subjectName.Equals(issuerName))
{
return ;
}
for(int i = 0;i<entries.CountItems();i ++)
{
CertificateEntry entry = (CertificateEntry)entries.ElementAt(i);
string entrySubject = GetSubjectName(entry.Info);
if(issuerName.Equals(entrySubject))
{
Certificate issuerCertificate = new Certificate(ByteArrayUtils.ToPem(this.GetRawData(entry.Info),"CERTIFICATE"));
try
{
if(CertUtil.VerifySignature(cert.Certificate,issuerCertificate))
{
chain.Add(issuerCertificate);
this.BuildChain(entry.Info,chain);
return ;
}
}
catch(CryptographicException)
{
}
}
}
}
/// <summary>
/// Writes one line per entry, in entries order. Each line has the PEM certificate, subject, issuer
/// and the serial-based value from GetThumbprint.
/// </summary>
public virtual void Enumerate(CertificateCreator creator)
{
for(int i = 0;i<entries.CountItems();i ++)
{
CertificateInfo info = ((CertificateEntry)entries.ElementAt(i)).Info;
creator.WriteCertificateFlagLine(ByteArrayUtils.ToPem(this.GetRawData(info),"CERTIFICATE"),GetSubjectName(info),this.GetIssuerName(info),this.GetThumbprint(info),false);
}
}
public virtual void AddEntry(string subjectName,int keySize,int validity,Certificate issuer,GaldalinParameters parameters,ObjectList2 extensions,string algorithm,int flags,string password)
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual void Rekey(string subjectName,string password)
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual void Encrypt(string subjectName,string password,string algorithm,int iterations)
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual void Write(byte[] data,string password,string algorithm,int iterations)
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual void Append(string subjectName,int keySize,int validity,Certificate issuer,GaldalinParameters parameters,ObjectList2 extensions,string algorithm,int flags,string password)
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual string ReadAll(byte[] data,long offset,int length)
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual IntPtr GetHandle()
{
throw new Asn1Exception(702,"Functionality not available");
}
public virtual void SetHandle(IntPtr handle)
{
throw new Asn1Exception(702,"Functionality not available");
}
}
}
