/*
 * Builds WS-Security SOAP request envelopes for a single message and turns encrypted replies back
 * into plain envelopes. The constructor fixes every per-message value: IDs, Z-suffixed timestamps,
 * two random nonces and the body. It rewrites the body by giving a DFC parser this instance, and
 * output, which only F, O and Js(text) write, becomes the body. V then emits one of two envelopes.
 * With useTransportSecurity set, only the timestamp is signed, with sessionKey. Otherwise the
 * signature and body are encrypted under keys that IHp derives from sessionKey. R undoes the
 * second form using the nonce carried in the reply.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace rms220i {
    /// <summary>
    /// Each instance serves one message: digests, output and namespaceCount only accumulate, and V
    /// reuses the values the constructor fixed.
    /// </summary>
    internal class IHD : ID {
        /// <summary>
        /// Set from AC.Fs of the constructor's key. It is the signing key in the transport path and
        /// the secret behind keyDeriver in the encrypted path.
        /// </summary>
        private byte[] sessionKey;
        private string contextTokenId;
        private string contextTokenIdentifier;
        private string toAddress;
        private string soapAction;
        private string body;
        private string messageId;
        private string timestampId;
        /// <summary>
        /// Element 0 is written as u:Created and element 1 as u:Expires, both in the envelope and
        /// in the fragments that are digested, so the two copies stay identical.
        /// </summary>
        private string[] timestamps;
        private DFC parser;
        private string logFile;
        private string connectionId;
        private string serverVersion;
        private IHp keyDeriver;
        /// <summary>
        /// BuildReference adds one digest per reference in reference order, and V reads them back
        /// by the same index to fill the emitted Reference elements.
        /// </summary>
        private MsC digests;
        /// <summary>
        /// Label passed to every key derivation, both for the request keys in V and for the reply
        /// key in R.
        /// </summary>
        private static byte[] KeyLabel = new byte[] {
        };
        /// <summary>
        /// Written as the Nonce of DerivedKeyToken _0. V passes it through AC.Fs to derive the
        /// 24-byte signing key, so the token and the key come from the same nonce.
        /// </summary>
        private string derivedKeyNonce;
        /// <summary>
        /// Written as the Nonce of DerivedKeyToken _1. The 32-byte encryption key that both
        /// EncryptedData blocks point to is derived from it.
        /// </summary>
        private string encryptionKeyNonce;
        private bool useTransportSecurity = false;
        /// <summary>
        /// Format slots: {0} message ID, {1} To, {2} timestamp ID, {3} and {4} Created and Expires,
        /// {5} token ID, {6} token identifier, {7} and {8} the two nonces, {9} action. The u:Id
        /// values _2 and _4 to _7 must match the fragments that BuildMessageSignatureValue digests.
        /// The two placeholder elements are replaced by EncryptedData blocks before formatting.
        /// </summary>
        private static string EncryptedEnvelopeTemplate = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\"><s:Header><a:Action s:mustUnderstand=\"1\" u:Id=\"_4\">{9}</a:Action><a:MessageID u:Id=\"_5\">{0}</a:MessageID><a:ReplyTo u:Id=\"_6\"><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo><a:To s:mustUnderstand=\"1\" u:Id=\"_7\">{1}</a:To><o:Security s:mustUnderstand=\"1\" xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"><u:Timestamp u:Id=\"{2}\"><u:Created>{3}</u:Created><u:Expires>{4}</u:Expires></u:Timestamp><c:SecurityContextToken u:Id=\"{5}\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><c:Identifier>{6}</c:Identifier></c:SecurityContextToken><c:DerivedKeyToken u:Id=\"_0\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><o:SecurityTokenReference><o:Reference URI=\"#{5}\"/></o:SecurityTokenReference><c:Offset>0</c:Offset><c:Length>24</c:Length><c:Nonce>{7}</c:Nonce></c:DerivedKeyToken><c:DerivedKeyToken u:Id=\"_1\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><o:SecurityTokenReference><o:Reference URI=\"#{5}\"/></o:SecurityTokenReference><c:Nonce>{8}</c:Nonce></c:DerivedKeyToken><e:ReferenceList xmlns:e=\"http://www.w3.org/2001/04/xmlenc#\"><e:DataReference URI=\"#_3\"/><e:DataReference URI=\"#_8\"/></e:ReferenceList><EncryptedDataID8/></o:Security></s:Header><s:Body u:Id=\"_2\"><EncryptedDataID3/></s:Body></s:Envelope>";
        /// <summary>
        /// Slot {7} takes the whole Signature element and {8} the body. The Timestamp keeps the
        /// fixed id _0 that BuildTimestampSignatureValue references.
        /// </summary>
        private static string SignedEnvelopeTemplate = "<s:Envelope xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\"><s:Header><a:Action s:mustUnderstand=\"1\">{0}</a:Action><a:MessageID>{1}</a:MessageID><a:ReplyTo><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo><a:To s:mustUnderstand=\"1\">{2}</a:To><o:Security s:mustUnderstand=\"1\" xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"><u:Timestamp u:Id=\"_0\"><u:Created>{3}</u:Created><u:Expires>{4}</u:Expires></u:Timestamp><c:SecurityContextToken u:Id=\"{5}\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><c:Identifier>{6}</c:Identifier></c:SecurityContextToken>{7}</o:Security></s:Header><s:Body>{8}</s:Body></s:Envelope>";

        /// <summary>
        /// KeyInfo points at DerivedKeyToken _0, whose Length of 24 matches the 192-bit signing
        /// key. The self-closing SignedInfo children here become start and end tag pairs under
        /// exclusive canonicalization, which is the form the builders hash.
        /// </summary>
        private static string DerivedKeySignatureTemplate =
            "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"/><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"/>{0}</SignedInfo><SignatureValue>{1}</SignatureValue><KeyInfo><o:SecurityTokenReference xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"><o:Reference URI=\"#_0\" ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/sc/dk\"/></o:SecurityTokenReference></KeyInfo></Signature>";

        /// <summary>
        /// Emitted form of what BuildReference hashes with explicit end tags, and filled with the
        /// digest recorded during signing.
        /// </summary>
        private static string ReferenceTemplate =
            "<Reference URI=\"{0}\"><Transforms><Transform Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"/></Transforms><DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\"/><DigestValue>{1}</DigestValue></Reference>";

        /// <summary>
        /// Used in the transport path. It references the SecurityContextToken by id {2}. The o
        /// prefix is not declared here and is inherited from the enclosing Security element.
        /// </summary>
        private static string ContextTokenSignatureTemplate =
            "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"/><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"/>{0}</SignedInfo><SignatureValue>{1}</SignatureValue><KeyInfo><o:SecurityTokenReference><o:Reference URI=\"#{2}\" ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/sc/sct\"/></o:SecurityTokenReference></KeyInfo></Signature>";
        /// <summary>
        /// {0} is the element Id and {1} chooses Element or Content in the Type URI. {2} lets the
        /// body copy declare the o prefix, which the header copy inherits from Security. {3} holds
        /// the cipher text, and the key reference always points to DerivedKeyToken _1.
        /// </summary>
        private static string EncryptedDataTemplate = "<e:EncryptedData Id=\"{0}\" Type=\"http://www.w3.org/2001/04/xmlenc#{1}\" xmlns:e=\"http://www.w3.org/2001/04/xmlenc#\"><e:EncryptionMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#aes256-cbc\"/><KeyInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><o:SecurityTokenReference{2}><o:Reference URI=\"#_1\"/></o:SecurityTokenReference></KeyInfo><e:CipherData><e:CipherValue>{3}</e:CipherValue></e:CipherData></e:EncryptedData>";

        /// <summary>
        /// Wraps the decrypted body text in an envelope with an empty header, so no header from the
        /// reply is carried over.
        /// </summary>
        private static string DecryptedEnvelopeTemplate =
            "<s:Envelope xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">  <s:Header>  </s:Header>  <s:Body>{0}  </s:Body></s:Envelope>";

        /// <summary>
        /// Filled by F, O and Js(text) while NormalizeBody runs; NormalizeBody returns its contents
        /// as the body.
        /// </summary>
        private MCx output = new MCx();

        /// <summary>
        /// Number of the parser's namespace entries already written; F writes only the entries from
        /// this index onward.
        /// </summary>
        private int namespaceCount = 0;

        /// <summary>
        /// True from the b:Query start tag seen in F until its end tag in O. While it is set, Js
        /// replaces &amp;quot; with a quote character.
        /// </summary>
        private bool inQuery = false;

        private bool inPagingCookie = false;

        /// <summary>
        /// R writes decrypted replies to the log only when this is 3 or more and logFile is set.
        /// </summary>
        private int verbosity = 0;

        public IHD(string key, string contextTokenId, string contextTokenIdentifier, string toAddress, string soapAction, string body, bool useTransportSecurity, string connectionId, string logFile, int verbosity,
            string serverVersion) {
            this.sessionKey = AC.Fs(key);
            this.contextTokenId = contextTokenId;
            this.contextTokenIdentifier = contextTokenIdentifier;
            this.toAddress = toAddress;
            this.soapAction = soapAction;
            this.useTransportSecurity = useTransportSecurity;
            // The body is rewritten once, here. The digest, the encrypted body and the transport
            // body therefore all use the same text.
            this.body = this.NormalizeBody(body);
            // New GUIDs for each instance. The message ID fills a:MessageID. The timestamp ID is
            // the Timestamp u:Id in the encrypted form and the sixth reference signed there.
            this.messageId = "urn:uuid:" + System.Guid.NewGuid().ToString();
            this.timestampId = "uuid-" + System.Guid.NewGuid().ToString() + "-4";
            this.timestamps = IDR.R();
            // The same suffixed strings go into both the envelope and the signed fragments, so the
            // Z is in both.
            this.timestamps[0] = this.timestamps[0] + "Z";
            this.timestamps[1] = this.timestamps[1] + "Z";
            this.keyDeriver = new IHp(this.sessionKey);
            this.digests = new MsC();
            this.logFile = logFile;
            this.verbosity = verbosity;
            this.serverVersion = serverVersion;
            this.connectionId = connectionId;
            // Two separate 16-byte nonces, so the signing key and the encryption key are derived
            // from different seeds under the same secret and label.
            this.derivedKeyNonce = AC.Oz(IHD.RandomBytes(16));
            this.encryptionKeyNonce = AC.Oz(IHD.RandomBytes(16));
        }

        /// <summary>
        /// Draws from the platform's cryptographic random number generator. It supplies both nonces
        /// and each IV.
        /// </summary>
        private static byte[] RandomBytes(int length) {
            byte[] bytes = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) {
                rng.GetBytes(bytes);
            }
            return bytes;
        }

        /// <summary>
        /// Relies on six references, in the order body, Action, MessageID, ReplyTo, To, Timestamp,
        /// because parts is sized from references but filled at indexes 0 to 5. With fewer
        /// references it throws inside the try. Each part is written in exclusive-canonical form,
        /// with namespace declarations first and then attributes in canonical order. The digest
        /// covers this text and not the envelope, so any change to an id, attribute or value in the
        /// envelope template must also be made here.
        /// </summary>
        private string BuildMessageSignatureValue(string[] references, byte[] signingKey) {
            string result;
            try {
                string[] parts = new string[references.Length];
                // Only the body passes through Canonicalize. The header parts are literal text
                // built from the same fields the envelope receives.
                parts[0] = "<s:Body xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_2\">" + IHD.Canonicalize(this.body) + "</s:Body>";
                parts[1] = "<a:Action xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_4\" s:mustUnderstand=\"1\">" + this.soapAction + "</a:Action>";
                parts[2] = "<a:MessageID xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_5\">" + this.messageId + "</a:MessageID>";
                parts[3] = "<a:ReplyTo xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_6\"><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo>";
                parts[4] = "<a:To xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_7\" s:mustUnderstand=\"1\">" + this.toAddress + "</a:To>";
                // Uses timestampId, matching the reference "#" + timestampId that V puts last.
                string[] timestampParts = new string[7];
                timestampParts[0] = "<u:Timestamp xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"";
                timestampParts[1] = this.timestampId;
                timestampParts[2] = "\"><u:Created>";
                timestampParts[3] = this.timestamps[0];
                timestampParts[4] = "</u:Created><u:Expires>";
                timestampParts[5] = this.timestamps[1];
                timestampParts[6] = "</u:Expires></u:Timestamp>";
                parts[5] = string.Concat(timestampParts);

                // Has explicit end tags and an xmlns on SignedInfo, which is how the emitted
                // SignedInfo, inheriting that namespace from Signature, canonicalizes. The keyed
                // hash covers this text.
                string signedInfo = "<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></CanonicalizationMethod><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"></SignatureMethod>";

                // Each BuildReference call also stores its digest in digests, in the order V reads
                // them later.
                for (int index = 0; index < references.Length; index++) signedInfo += this.BuildReference(parts[index], references[index]);

                signedInfo += "</SignedInfo>";
                // The AC.Ft bytes of SignedInfo go into Nt.w with the signing key, and AC.Oz of
                // that result becomes the SignatureValue.
                byte[] data = AC.Ft(signedInfo);
                byte[] hash = Nt.w(data, signingKey);
                result = AC.Oz(hash);
            }
            catch (System.Exception) {
                // Any failure, including a references array shorter than six, comes out as this
                // error.
                throw IMv.H("CRM2011ServiceHandlerException",
                    "The HTTP XML signature could not be built.");
            }

            return result;
        }

        /// <summary>
        /// Signs only the Timestamp with id _0, the one element the transport envelope references.
        /// Only parts[0] is filled, so V passes exactly one reference, and the key is sessionKey
        /// itself rather than a derived key.
        /// </summary>
        private string BuildTimestampSignatureValue(string[] references, byte[] signingKey) {
            string result;
            try {
                string[] parts = new string[references.Length];
                // Must equal the canonical form of the Timestamp in SignedEnvelopeTemplate,
                // including the fixed id _0 and the Z-suffixed times.
                parts[0] =
                    "<u:Timestamp xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_0\"><u:Created>" + this.timestamps[0] +
                    "</u:Created><u:Expires>" + this.timestamps[1] + "</u:Expires></u:Timestamp>";

                string signedInfo = $"{"<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></CanonicalizationMethod>"}<SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"></SignatureMethod>";

                for (int index = 0; index < references.Length; index++) signedInfo += this.BuildReference(parts[index], references[index]);

                string completeSignedInfo = $"{signedInfo}</SignedInfo>";
                byte[] data = AC.Ft(completeSignedInfo);
                byte[] hash = Nt.w(data, signingKey);
                string encoded = AC.Oz(hash);
                result = encoded;
            }
            catch (System.Exception) {
                throw IMv.H("CRM2011ServiceHandlerException", "The HTTPS XML Signature could not be built.");
            }
            return result;
        }

        /// <summary>
        /// AC.Oz of the Nt.i result for content goes both into digests and into DigestValue. The
        /// returned Reference uses explicit end tags, because it goes only into the hashed
        /// SignedInfo. V emits ReferenceTemplate with the recorded digest instead.
        /// </summary>
        private string BuildReference(string content, string uri) {
            string result;
            try {
                byte[] digest = Nt.i(AC.Ft(content));
                string digestValue = AC.Oz(digest);
                this.digests.Add(digestValue);
                string[] parts = new string[5];
                parts[0] = "<Reference URI=\"";
                parts[1] = uri;
                parts[2] = "\"><Transforms><Transform Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></Transform></Transforms><DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\"></DigestMethod><DigestValue>";
                parts[3] = digestValue;
                parts[4] = "</DigestValue></Reference>";
                string reference = $"{string.Concat(parts)}";
                result = reference;
            }
            catch (System.Exception) {
                throw IMv.H("CRM2011ServiceHandlerException",
                    "The HTTP XML signature could not be built.");
            }
            return result;
        }

        /// <summary>
        /// Removes only those exact spellings of the soap:Body tags and the soap:Envelope close
        /// tag, so a soap:Body tag carrying attributes would remain. It then passes the text to a
        /// new DFC that is given this instance and returns what output has gathered. Any exception
        /// is rethrown wrapped in pv.
        /// </summary>
        private string NormalizeBody(string text) {
            text = text.Replace("</soap:Body>", "");
            text = text.Replace("<soap:Body>", "");
            text = text.Replace("</soap:Envelope>", "");
            try {
                // Kept in a field because F reads attribute and namespace data from it while
                // output is being built.
                this.parser = new DFC(this);
                this.parser.d(false);
                this.parser.H(false);
                this.parser.Gd("CacheContent=false");
                this.parser.Gd("CheckPendingException=false");
                this.parser.GQ(text);
                return this.output.ToString();
            }
            catch (System.Exception ex) {
                throw new pv(ex);
            }
        }

        /// <summary>
        /// Both templates contain &lt;a:MessageID, so position is found in either. The fixed
        /// SdkClientVersion element has no braces, so the later string.Format is not disturbed.
        /// </summary>
        private string AddSdkClientVersion(string envelope) {
            int position = envelope.IndexOf("<a:MessageID");
            MCx builder = new MCx(envelope);
            builder.bp(position,
                "<SdkClientVersion xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts\">9.0.9002.0</SdkClientVersion>");
            string result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Creates a new DFj for each call, sets the option string TransformOptions=EXC_C14N, then
        /// passes the xml after Transform=; the body digest covers the result.
        /// </summary>
        private static string Canonicalize(string xml) {
            DFj transformer = new DFj();
            transformer.E("TransformOptions=EXC_C14N");
            string result = transformer.E("Transform=" + xml);
            return result;
        }

        /// <summary>
        /// The two branches differ in key, references and whether content is encrypted. Every
        /// exception, including those the helper methods already raised, leaves as IMv.H with the
        /// CRM2011ServiceHandlerException category and AC.Fr of the exception.
        /// </summary>
        public string V() {
            try {
                string result;
                if (this.useTransportSecurity) {
                    string[] references = new string[1];
                    references[0] = "#_0";

                    // Also records the single digest at index 0 of digests, which the loop below
                    // reads back.
                    string signatureValue = this.BuildTimestampSignatureValue(references, this.sessionKey);
                    string referenceXml = "";
                    // Rebuilds each emitted Reference from the digest recorded during signing, so
                    // the visible DigestValue is the one inside the hashed SignedInfo.
                    for (int index = 0; index < references.Length; index++) {
                        referenceXml += string.Format(IHD.ReferenceTemplate, references[index], this.digests.L(index).ToString());
                    }

                    string signature = string.Format(IHD.ContextTokenSignatureTemplate, referenceXml, signatureValue, this.contextTokenId);

                    string envelope = IHD.SignedEnvelopeTemplate;
                    Version parsedVersion;
                    // Unless AC.OJ holds for serverVersion, the element is added for versions
                    // above 8.0: 9.1 parses and is added, 8.0 is not. A value that Version cannot
                    // parse, such as 9, falls back to string comparison with 8.0, where 9 sorts
                    // after it and is added, while 8 sorts before it.
                    if (!AC.OJ(this.serverVersion) && (Version.TryParse(this.serverVersion, out parsedVersion) ? parsedVersion > new Version(8, 0) : this.serverVersion.CompareTo("8.0") > 0))
                        envelope = this.AddSdkClientVersion(envelope);

                    // Slots follow SignedEnvelopeTemplate's order, which differs from
                    // EncryptedEnvelopeTemplate's. The body and signature are passed as format
                    // arguments, so braces in them do not affect formatting.
                    result = string.Format(
                        envelope,
                        this.soapAction,
                        this.messageId,
                        this.toAddress,
                        this.timestamps[0],
                        this.timestamps[1],
                        this.contextTokenId,
                        this.contextTokenIdentifier,
                        signature,
                        this.body);
                }
                else {
                    // Both keys come from sessionKey with the same label and differ only by nonce.
                    // 192 bits gives 24 bytes for signing, matching Length 24 on DerivedKeyToken
                    // _0, and 256 bits gives 32 bytes for the aes256-cbc method named in
                    // EncryptedDataTemplate.
                    byte[] signingNonce = AC.Fs(this.derivedKeyNonce);
                    byte[] encryptionNonce = AC.Fs(this.encryptionKeyNonce);
                    byte[] signingKey = this.keyDeriver.B(IHD.KeyLabel, signingNonce, 192);
                    byte[] encryptionKey = this.keyDeriver.B(IHD.KeyLabel, encryptionNonce, 256);

                    // Fixed order that BuildMessageSignatureValue's parts follow; the ids match
                    // the u:Id values in EncryptedEnvelopeTemplate.
                    string[] references = new string[6];
                    references[0] = "#_2";
                    references[1] = "#_4";
                    references[2] = "#_5";
                    references[3] = "#_6";
                    references[4] = "#_7";
                    references[5] = "#" + this.timestampId;

                    string signatureValue = this.BuildMessageSignatureValue(references, signingKey);
                    string referenceXml = "";
                    for (int index = 0; index < references.Length; index++) {
                        referenceXml += string.Format(IHD.ReferenceTemplate, references[index], this.digests.L(index).ToString());
                    }

                    string signature = string.Format(IHD.DerivedKeySignatureTemplate, referenceXml, signatureValue);

                    // The header signature and the body each get their own IV from RandomBytes.
                    byte[] iv = IHD.RandomBytes(16);

                    // The AC.Ft bytes of the whole Signature element go to Nt.g with iv and
                    // encryptionKey. The result fills EncryptedData _8 of type Element, which the
                    // ReferenceList names next to _3.
                    string encryptedSignature = Nt.g(AC.Ft(signature), iv, encryptionKey);
                    string encryptedHeader = string.Format(IHD.EncryptedDataTemplate, "_8", "Element", "", encryptedSignature);

                    byte[] bodyIv = IHD.RandomBytes(16);
                    // The body goes to Nt.g with its own IV and the same key, and the result
                    // becomes EncryptedData _3 of type Content inside s:Body.
                    string encryptedBody = Nt.g(AC.Ft(this.body), bodyIv, encryptionKey);
                    string encryptedContent = string.Format(IHD.EncryptedDataTemplate, "_3", "Content",
                        " xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"", encryptedBody);

                    string envelope = IHD.EncryptedEnvelopeTemplate;
                    Version parsedVersion;
                    if (!AC.OJ(this.serverVersion) && (Version.TryParse(this.serverVersion, out parsedVersion) ? parsedVersion > new Version(8, 0) : this.serverVersion.CompareTo("8.0") > 0))
                        envelope = this.AddSdkClientVersion(envelope);

                    // These blocks are inserted before string.Format, so they become part of the
                    // format string and must contain no { or } characters.
                    envelope = envelope.Replace("<EncryptedDataID8/>", encryptedHeader).Replace("<EncryptedDataID3/>", encryptedContent);

                    // Slot order for EncryptedEnvelopeTemplate, with the action last at {9}.
                    result = string.Format(
                        envelope,
                        this.messageId,
                        this.toAddress,
                        this.timestampId,
                        this.timestamps[0],
                        this.timestamps[1],
                        this.contextTokenId,
                        this.contextTokenIdentifier,
                        this.derivedKeyNonce,
                        this.encryptionKeyNonce,
                        this.soapAction);
                }

                return result;
            }
            catch (System.Exception ex) {
                throw IMv.H("CRM2011ServiceHandlerException", AC.Fr(ex));
            }
        }

        /// <summary>
        /// Returns the reply unchanged in the transport path, when reader.o rejects it, or when
        /// AC.OJ holds for the nonce read by j. Otherwise it decrypts the body CipherValue and
        /// wraps the plain text.
        /// </summary>
        public string R(string response) {
            string result;
            if (this.useTransportSecurity) {
                result = response;
            }
            else {
                IF reader = new IF();
                reader.H("/Envelope/Header/Security/DerivedKeyToken/Nonce");
                reader.H("/Envelope/Body/EncryptedData/CipherData/CipherValue");
                if (!reader.o(response)) {
                    result = response;
                }
                else {
                    string nonce = reader.j("/Envelope/Header/Security/DerivedKeyToken/Nonce", 1);
                    bool noNonce = AC.OJ(nonce);
                    if (noNonce) {
                        result = response;
                    }
                    else {
                        string cipherText = reader.c("/Envelope/Body/EncryptedData/CipherData/CipherValue");
                        byte[] cipherBytes = AC.Fs(cipherText);
                        // The first 16 bytes of cipherBytes serve as the IV, while the whole
                        // array, those bytes included, is passed to Nt.d.
                        byte[] iv = new byte[16];
                        Msw.N(cipherBytes, 0, iv, 0, 16);
                        string plainText = "";
                        // Only key derivation and Nt.d run inside the try; exceptions from reading
                        // or converting the CipherValue above leave unwrapped.
                        try {
                            // The key comes from the reply's own nonce, with the request's label
                            // and secret (256 bits, 32 bytes), so it need not equal the request's
                            // encryption key.
                            byte[] decryptionKey = this.keyDeriver.B(IHD.KeyLabel, AC.Fs(nonce), 256);
                            plainText = Nt.d(cipherBytes, iv, decryptionKey);
                        }
                        catch (System.Exception ex) {
                            throw IMv.H("CRM2011ServiceHandlerException", AC.Fr(ex));
                        }

                        string message = string.Format(IHD.DecryptedEnvelopeTemplate, plainText);
                        // Logs at level 3 only when a log file is named and verbosity is at least
                        // 3.
                        bool skipLog = AC.OJ(this.logFile) || this.verbosity < 3;
                        if (!skipLog) {
                            string logFormat = "Decrypted Message [Connection:{0}][Reponse]\r\n{1}\r\n";
                            DA.f(this.logFile).x(3, AC.kL(logFormat, new string[] { this.connectionId, message }));
                        }

                        result = message;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds text to output, replacing &amp;quot; with a quote inside b:Query or b:PagingCookie.
        /// Any exception is swallowed, and that text is then not added.
        /// </summary>
        public void Js(string text) {
            try {
                if (this.inQuery || this.inPagingCookie) text = text.Replace("&quot;", "\"");
                this.output.kC(text);
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// Does nothing, like the other empty members below, so output gets only what Js(text), F
        /// and O write.
        /// </summary>
        public void JO(string text) {
        }

        /// <summary>
        /// Clears the Query and PagingCookie flags on their end tags. For an empty element it
        /// writes nothing, because F has already closed the tag with /&gt;.
        /// </summary>
        public void O(string uri, string localName, string qualifiedName, bool isEmpty) {
            if (qualifiedName.Equals("b:Query")) {
                this.inQuery = false;
            }

            if (qualifiedName.Equals("b:PagingCookie")) {
                this.inPagingCookie = false;
            }

            if (!isEmpty) {
                this.output.kC("</").kC(qualifiedName).kC(">");
            }
        }

        public void JF(string text) {
        }

        public void JW(int code, string text) {
        }

        public void JJ(string text, string[] values) {
        }

        public void Jy(string text) {
        }

        public void Jh(string text) {
        }

        public void Jb(string text) {
        }

        public void Js(string name, string value) {
        }

        /// <summary>
        /// Sets the flags before writing, so Js sees them for the element's text. It then writes
        /// the tag name, each attribute, the namespace entries added since the last element, and
        /// either /&gt; or &gt;.
        /// </summary>
        public void F(string uri, string localName, string qualifiedName, bool isEmpty) {
            if (qualifiedName.Equals("b:Query")) this.inQuery = true;

            if (qualifiedName.Equals("b:PagingCookie")) this.inPagingCookie = true;

            this.output.kC("<").kC(qualifiedName);
            // Each attribute is written as an optional prefix with a colon, the name and the
            // quoted value exactly as parser.x returns it.
            int attributeCount = this.parser.Y();
            for (int index = 0; index < attributeCount; index++) {
                this.output.kC(" ");
                string prefix = this.parser.R(index);
                if (!prefix.Equals("")) {
                    this.output.kC(prefix).kC(":");
                }

                this.output.kC(this.parser.a(index));
                this.output.kC("=\"");
                this.output.kC(this.parser.x(index));
                this.output.kC("\"");
            }

            // namespaceCount only grows, so each namespace index is written once per instance, on
            // the first element where f() reaches it.
            int namespaces = this.parser.f();

            if (namespaces > this.namespaceCount) {
                for (int index = this.namespaceCount; index < namespaces; index++) {
                    this.output.kC(" ").kC("");
                    string prefix = this.parser.V(index);
                    if (!prefix.Equals("")) {
                        this.output.kC(":").kC(prefix);
                    }

                    this.output.kC("=\"").kC(this.parser.Q(index)).kC("\"");
                }

                this.namespaceCount = namespaces;
            }

            if (isEmpty) {
                this.output.kC("/>");
            }
            else {
                this.output.kC(">");
            }
        }

        public void JO(string name, string value) {
        }
    }
}
