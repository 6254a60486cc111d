/*
 * Builds a signed SOAP request around a query and unpacks the reply. The constructor fixes the
 * key, ids and timestamps for the instance. It also reparses the query with this object as the
 * event sink; the Fire* handlers feed HttpsSignedXmlWriter, and its HU result becomes
 * CRM2011Query. With useHttps, Get2011ServiceQuery signs only the timestamp with the key itself
 * and sends the query in clear. Otherwise it derives a signing key and an encryption key from
 * fresh random nonces, signs six parts, and encrypts both the signature and the query.
 * ComputeXMLParameters records digests in CRM2011DigestValueList in signing order, and the request
 * builder indexes them in that same order.
 */
namespace MelmeTro.Mscrmv2Ops
{
	using CertificateValidation;
	using nsoftware.IPWorks;
	using System;
	using System.Security.Cryptography;
	using System.Xml;
	using nsoftware.IPWorksEncrypt;
	public class CRM2011ServiceHandler : IEXMLpEvents
	{
		/// <summary>
		/// Base secret: used directly to sign on the HTTPS path, and as the secret behind
		/// keyDerivation otherwise.
		/// </summary>
		private byte[] CRM2011Key;
		private string CRM2011Id;
		private string CRM2011Identifer;
		private string CRM2011URL;
		private string actionUrl;
		private string CRM2011Query;
		/// <summary>
		/// Fixed per instance, so repeated requests from one handler reuse the same message id,
		/// timestamp id and times.
		/// </summary>
		private string messageId;
		private string timestampId;
		/// <summary>
		/// Index 0 fills every Created element and index 1 every Expires element.
		/// </summary>
		private string[] times;
		private EXMLp CRM2011Parser;
		private DerivedKeyGenerator keyDerivation;
		/// <summary>
		/// Filled by ComputeXMLParameters in the order references are signed, then indexed by that
		/// same position when the sent Signature is built.
		/// </summary>
		private DigestList CRM2011DigestValueList;
		private bool useHttps = false;
		private InfoBuilder HttpsSignedXmlWriter = new InfoBuilder();
		/// <summary>
		/// Count of prefix declarations FireStartElement has already handled; later elements handle
		/// only those beyond this count.
		/// </summary>
		private int HttpsNumOfPrefix = 0;
		/// <summary>
		/// True between the start and end of b:Query or b:PagingCookie, so that FireCharacters
		/// turns &amp;quot; back into a double quote inside them.
		/// </summary>
		private bool inQueryTag = false;
		private bool inPagingCookieTag = false;

		public CRM2011ServiceHandler(string keyString, string id, string keyIdentifer, string url, string actionUrl, string query, bool useHttps)
		{
			this.CRM2011Key = StringHelper.Hs(keyString);
			this.CRM2011Id = id;
			this.CRM2011Identifer = keyIdentifer;
			this.CRM2011URL = url;
			this.actionUrl = actionUrl;
			this.useHttps = useHttps;
			// Runs the parse now, before keyDerivation exists; CRM2011Parser is assigned inside
			// Preprocesser and must be set before any Fire* handler runs.
			this.CRM2011Query = Preprocesser(query);
			this.messageId = "urn:uuid:" + Guid.NewGuid().ToString();
			// Used both as the Timestamp's u:Id in GetPortTemplate2 and as its reference in
			// BuildHttpSignature, so both texts carry the same value.
			this.timestampId = "uuid-" + Guid.NewGuid().ToString() + "-4";
			this.times = Core.GetCreatedAndExpiredDateTime();
			// Both times get the trailing Z before any template or signed fragment uses them, so
			// the signed Timestamp text matches the sent one.
			this.times[0] += "Z";
			this.times[1] += "Z";
			this.keyDerivation = new DerivedKeyGenerator(CRM2011Key);
			this.CRM2011DigestValueList = new DigestList();
		}

		public string Get2011ServiceQuery()
		{
			try
			{
				string[] parameterIdList;
				string signatureValue;
				string parameterDigestString;
				string signatureString;
				// HTTPS path: the reference list has the single entry #_0, which matches u:Id="_0"
				// on the Timestamp in GetPortTemplate1.
				if (useHttps)
				{
					parameterIdList = new string[] { $"#{"_0"}" };
					// Signed with CRM2011Key itself; no derived key or nonce is sent on this path.
					signatureValue = BuildHttpsSignature(parameterIdList, CRM2011Key);
					parameterDigestString = "";
					for (int i = 0; i < parameterIdList.Length; i++)
					{
						// The signature builder's ComputeXMLParameters calls added one digest per
						// id in this order, so index i pairs each id with its own digest.
						parameterDigestString += string.Format(ParameterDigestSet, parameterIdList[i], CRM2011DigestValueList.UX(i).ToString());
					}

					// SignatureTemplate1's KeyInfo refers to #CRM2011Id, which is the u:Id of the
					// SecurityContextToken in the envelope.
					signatureString = string.Format(SignatureTemplate1, parameterDigestString, signatureValue, CRM2011Id);
					string Template = GetPortTemplate1;
					// The query goes into the body unencrypted. Placeholders {0} to {8} take
					// actionUrl, messageId, URL, Created, Expires, token id, identifier, signature
					// and query.
					string GetPortSoap = string.Format(Template, actionUrl, messageId, CRM2011URL, times[0], times[1], CRM2011Id, CRM2011Identifer, signatureString, CRM2011Query);
					return GetPortSoap;
				}

				// Two 16-byte random nonces: parameterKey seeds the signing key and digestKey the
				// encryption key. Both are sent base64-encoded as the Nonce of DerivedKeyToken _0
				// and _1.
				var parameterKey = new byte[16];
				var digestKey = new byte[16];
				using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
				{
					rand.GetBytes(parameterKey);
					rand.GetBytes(digestKey);
				}
				// 192 bits gives a 24-byte signing key, matching Offset 0 and Length 24 on
				// DerivedKeyToken _0. 256 bits gives the 32-byte key used for aes256-cbc below.
				var encryptQuery = keyDerivation.DeriveKeyBytes(EmptyLabel, parameterKey, 192);
				var encryptDigestValue = keyDerivation.DeriveKeyBytes(EmptyLabel, digestKey, 256);
				// Order matters: BuildHttpSignature fills its parts as body, Action, MessageID,
				// ReplyTo, To, Timestamp, and each part's u:Id matches the id at the same position
				// here.
				parameterIdList = new string[] { $"#{"_2"}", $"#{"_4"}", $"#{"_5"}", $"#{"_6"}", $"#{"_7"}", $"#{timestampId}" };
				signatureValue = BuildHttpSignature(parameterIdList, encryptQuery);
				parameterDigestString = "";
				for (int i = 0; i < parameterIdList.Length; i++)
				{
					parameterDigestString += string.Format(ParameterDigestSet, parameterIdList[i], CRM2011DigestValueList.UX(i).ToString());
				}

				// SignatureTemplate2's KeyInfo points at #_0, the derived signing key, not at the
				// context token.
				signatureString = string.Format(SignatureTemplate2, parameterDigestString, signatureValue);
				// Separate 16-byte IVs for the signature and the body, one per AES-CBC encryption.
				byte[] iv = new byte[16];
				byte[] bodyIv = new byte[16];
				using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
				{
					rand.GetBytes(iv);
					rand.GetBytes(bodyIv);
				}
				// The whole Signature element is encrypted with the 32-byte key and goes into the
				// header as EncryptedData _8 of type Element.
				string querySignature = CryptoHelper.EncryptAesCbc(StringHelper.He(signatureString), iv, encryptDigestValue);
				string signatureString1 = string.Format(SignatureTemplate3, $"{"_8"}", "Element", "", querySignature);
				string quertEncrytoData = CryptoHelper.EncryptAesCbc(StringHelper.He(CRM2011Query), bodyIv, encryptDigestValue);
				// The query becomes EncryptedData _3 of type Content. It sits in s:Body, outside
				// o:Security, so it needs its own xmlns:o declaration from SecurityTokenReference.
				string signatureString2 = string.Format(SignatureTemplate3, $"{"_3"}", "Content", SecurityTokenReference, quertEncrytoData);
				string GetPortTemplate = GetPortTemplate2;
				// The markers are swapped in before string.Format, so the inserted text is also
				// scanned for format items; a brace in it would make the format call fail.
				GetPortTemplate = GetPortTemplate.Replace("<EncryptedDataID8/>", signatureString1);
				GetPortTemplate = GetPortTemplate.Replace("<EncryptedDataID3/>", signatureString2);
				// Placeholders: {0} messageId, {1} URL, {2} timestampId, {3} and {4} times, {5}
				// token id, {6} identifier, {7} and {8} the two nonces, {9} actionUrl.
				string GetPortSoapEncrypted = string.Format(GetPortTemplate, messageId, CRM2011URL, timestampId, times[0], times[1], CRM2011Id, CRM2011Identifer, Convert.ToBase64String(parameterKey), Convert.ToBase64String(digestKey), actionUrl);
				return GetPortSoapEncrypted;
			}
			catch (System.Exception ex)
			{
				throw new ConnectorException(StringHelper.Hg(ex));
			}
		}

		public string Parse2011ServiceResponse(string response)
		{
			try
			{
				// Nothing was encrypted on the HTTPS path, so the reply is returned unchanged.
				if (useHttps)
				{
					return response;
				}

				var resParse = new XmlDocumentWrapper(null, response);
				// Index 2 selects the second DerivedKeyToken in the reply's Security header; its
				// nonce drives the decryption key.
				resParse.SetBasePath("/Envelope/Header/Security/DerivedKeyToken[2]/Nonce");
				string nonce = resParse.GetNamespaceDeclaration();
				resParse.SetBasePath("/Envelope/Body/EncryptedData/CipherData/CipherValue");
				var crypt = StringHelper.Hs(resParse.GetNamespaceDeclaration());
				var iv = new byte[16];
				// The first 16 bytes of the cipher value serve as the IV; the full array, IV
				// included, is passed to DecryptAesCbc.
				ArrayCopyHelper.W(crypt, 0, iv, 0, 16);
				// Same derivation as the request's encryption key: empty label, the reply's nonce
				// and 256 bits, giving 32 bytes.
				var dervieKey = keyDerivation.DeriveKeyBytes(EmptyLabel, StringHelper.Hs(nonce), 256);
				var encryptBody = CryptoHelper.DecryptAesCbc(crypt, iv, dervieKey);
				// The decrypted body is wrapped in BodyTemplate1, whose header is empty.
				return string.Format(BodyTemplate1, encryptBody);
			}
			catch (System.Exception ex)
			{
				// On failure, a fault parsed from the response is preferred; when Hc holds for it,
				// the exception text from Hg is used instead.
				string error = Core.ParseError(response, false);
				throw new ConnectorException(StringHelper.Hc(error) ? StringHelper.Hg(ex) : error);
			}
		}

		/// <summary>
		/// Builds the SignedInfo text over six parts and returns the encoded keyed hash of it under
		/// signByte. Each part repeats the namespace declarations it uses, as an element digested
		/// alone under exclusive canonicalization would carry them. Ids and values must therefore
		/// stay in step with GetPortTemplate2.
		/// </summary>
		private string BuildHttpSignature(string[] parameterIdList, byte[] signByte)
		{
			try
			{
				// Indexes 0 to 5 are set below, so parameterIdList needs at least six entries;
				// fewer ends in the ConnectorException below.
				var ParameterCollectoin = new string[parameterIdList.Length];
				// The body part uses SoapSerialize's output for the query, not the raw query text.
				ParameterCollectoin[0] = $"<s:Body xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{"_2"}\">{SoapSerialize(CRM2011Query)}</s:Body>";
				ParameterCollectoin[1] = $"<a:Action xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{"_4"}\" s:mustUnderstand=\"1\">{actionUrl}</a:Action>";
				ParameterCollectoin[2] = $"<a:MessageID xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{"_5"}\">{messageId}</a:MessageID>";
				ParameterCollectoin[3] = $"<a:ReplyTo xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{"_6"}\"><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo>";
				ParameterCollectoin[4] = $"<a:To xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{"_7"}\" s:mustUnderstand=\"1\">{CRM2011URL}</a:To>";
				ParameterCollectoin[5] = $"<u:Timestamp xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{timestampId}\"><u:Created>{times[0]}</u:Created><u:Expires>{times[1]}</u:Expires></u:Timestamp>";
				// Empty elements are written here with end tags, as canonical XML writes them,
				// while the sent SignatureTemplate2 uses self-closing tags; the hash covers this
				// form.
				var SignatureInfoList = "<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></CanonicalizationMethod><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"></SignatureMethod>";
				for (int i = 0; i < parameterIdList.Length; i++)
				{
					SignatureInfoList += ComputeXMLParameters(ParameterCollectoin[i], parameterIdList[i]);
				}

				SignatureInfoList += "</SignedInfo>";
				byte[] SignatureInfo = StringHelper.He(SignatureInfoList);
				var macBuf = CryptoHelper.ComputeHmacSha1(SignatureInfo, signByte);
				string SignatureValue = StringHelper.Hk(macBuf);
				return SignatureValue;
			}
			catch (System.Exception)
			{
				throw new ConnectorException("Build HTTP Xml Signature failed");
			}
		}

		/// <summary>
		/// Same scheme as BuildHttpSignature, but with one part: the Timestamp with u:Id _0, signed
		/// under signByte.
		/// </summary>
		private string BuildHttpsSignature(string[] parameterIdList, byte[] signByte)
		{
			try
			{
				var ParameterCollectoin = new string[parameterIdList.Length];
				ParameterCollectoin[0] = $"<u:Timestamp xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"{"_0"}\"><u:Created>{times[0]}</u:Created><u:Expires>{times[1]}</u:Expires></u:Timestamp>";
				var SignatureInfoList = "<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></CanonicalizationMethod><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"></SignatureMethod>";
				for (int i = 0; i < parameterIdList.Length; i++)
				{
					SignatureInfoList += ComputeXMLParameters(ParameterCollectoin[i], parameterIdList[i]);
				}

				SignatureInfoList += "</SignedInfo>";
				byte[] SignatureInfo = StringHelper.He(SignatureInfoList);
				var macBuf = CryptoHelper.ComputeHmacSha1(SignatureInfo, signByte);
				string SignatureValue = StringHelper.Hk(macBuf);
				return SignatureValue;
			}
			catch (System.Exception)
			{
				throw new ConnectorException("Build HTTPS Xml Signature failed");
			}
		}

		/// <summary>
		/// Digests one part and returns its Reference element. It also adds the digest to
		/// CRM2011DigestValueList, so the order of calls sets each digest's position there.
		/// </summary>
		private string ComputeXMLParameters(string parameter, string id)
		{
			try
			{
				var sha1 = CryptoHelper.ComputeSha1(StringHelper.He(parameter));
				string DigestResult = StringHelper.Hk(sha1);
				CRM2011DigestValueList.Add(DigestResult);
				return "<Reference URI=\"" + id + "\"><Transforms><Transform Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></Transform></Transforms><DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\"></DigestMethod><DigestValue>" + DigestResult + "</DigestValue></Reference>";
			}
			catch (System.Exception)
			{
				throw new ConnectorException("Build HTTP Xml Digest failed");
			}
		}

		/// <summary>
		/// Strips the soap:Body start and end tags and the soap:Envelope end tag, then parses the
		/// rest with this object as event sink and returns HttpsSignedXmlWriter.HU() afterwards.
		/// </summary>
		private string Preprocesser(string query)
		{
			query = query.Replace("</soap:Body>", "");
			query = query.Replace("<soap:Body>", "");
			query = query.Replace("</soap:Envelope>", "");
			try
			{
				// Assigned before the parse starts, because FireStartElement calls CRM2011Parser
				// while handling each start tag.
				CRM2011Parser = new EXMLp(this);
				CRM2011Parser.q(false);
				CRM2011Parser.dq(query);
				return HttpsSignedXmlWriter.HU();
			}
			catch (System.Exception ex)
			{
				throw new ConnectorException(ex);
			}
		}

		/// <summary>
		/// Passes two settings to one EXMLSig instance, first the EXC_C14N transform option and
		/// then the text after "Transform=", and returns the second call's result.
		/// </summary>
		private static string SoapSerialize(string SignedInfoList)
		{
			var canonicalizer = new EXMLSig();
			canonicalizer.fM("TransformOptions=EXC_C14N");
			string TransformList = canonicalizer.fM("Transform=" + SignedInfoList);
			return TransformList;
		}

		public void FireCharacters(byte[] text)
		{
			try
			{
				string strText = StringHelper.HN(text);
				// Inside b:Query or b:PagingCookie, &quot; is turned back into a double quote;
				// elsewhere the text passes as the parser reports it.
				if (inQueryTag || inPagingCookieTag)
				{
					strText = strText.Replace("&quot;", "\"");
				}

				HttpsSignedXmlWriter.Uf(strText);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Comments, like the other events whose handlers below are empty, are left out of the
		/// rebuilt query.
		/// </summary>
		public void FireComment(string s)
		{
		}

		public void FireEndElement(string np, string element, string qName, bool isEmpty)
		{
			// The flags are cleared before the isEmpty check, so a self-closed b:Query or
			// b:PagingCookie also leaves its flag false.
			if (qName.Equals("b:Query"))
			{
				inQueryTag = false;
			}

			if (qName.Equals("b:PagingCookie"))
			{
				inPagingCookieTag = false;
			}

			// A self-closed element already got "/>" in FireStartElement, so no end tag is added.
			if (isEmpty)
			{
				return;
			}

			HttpsSignedXmlWriter.Uf("</").Uf(qName).Uf(">");
		}

		public void FireEndPrefixMapping(string s)
		{
		}

		public void FireError(int i, string s)
		{
		}

		public void FireEvalEntity(string s, string[] strings)
		{
		}

		public void FireIgnorableWhitespace(string s)
		{
		}

		public void FireMeta(string s)
		{
		}

		public void FirePI(string s)
		{
		}

		public void FireSpecialSection(string s, string s1)
		{
		}

		public void FireStartElement(string np, string element, string qName, bool isEmpty)
		{
			int attributeCount;
			int i;
			string attrNamespace;
			int numOfPrefix;
			// The flags are set before the element's text events arrive, so FireCharacters treats
			// text inside these elements differently.
			if (qName.Equals("b:Query"))
			{
				inQueryTag = true;
			}

			if (qName.Equals("b:PagingCookie"))
			{
				inPagingCookieTag = true;
			}

			HttpsSignedXmlWriter.Uf("<").Uf(qName);
			attributeCount = CRM2011Parser.fr();
			for (i = 0; i < attributeCount; i++)
			{
				HttpsSignedXmlWriter.Uf(" ");
				attrNamespace = CRM2011Parser.j(i);
				// An empty namespace string gets neither a prefix nor a colon.
				if (!attrNamespace.Equals(""))
				{
					HttpsSignedXmlWriter.Uf(attrNamespace).Uf(":");
				}

				HttpsSignedXmlWriter.Uf(CRM2011Parser.C(i));
				HttpsSignedXmlWriter.Uf("=\"");
				HttpsSignedXmlWriter.Uf(CRM2011Parser.m(i));
				HttpsSignedXmlWriter.Uf("\"");
			}

			numOfPrefix = CRM2011Parser.fp();
			// Only prefixes beyond those already handled are processed, then the count is raised.
			// For example, counts 0 then 2 on the root handle indexes 0 and 1 there, and a later
			// count of 3 handles only index 2.
			if (numOfPrefix > HttpsNumOfPrefix)
			{
				for (i = HttpsNumOfPrefix; i < numOfPrefix; i++)
				{
					HttpsSignedXmlWriter.Uf(" ").Uf("");
					attrNamespace = CRM2011Parser.V(i);
					if (!attrNamespace.Equals(""))
					{
						HttpsSignedXmlWriter.Uf(":").Uf(attrNamespace);
					}

					HttpsSignedXmlWriter.Uf("=\"").Uf(CRM2011Parser.R(i)).Uf("\"");
				}

				HttpsNumOfPrefix = numOfPrefix;
			}

			// Choosing "/>" here means FireEndElement adds nothing for that element.
			if (isEmpty)
			{
				HttpsSignedXmlWriter.Uf("/>");
			}
			else
			{
				HttpsSignedXmlWriter.Uf(">");
			}
		}

		public void FireStartPrefixMapping(string s, string s1)
		{
		}

		/// <summary>
		/// A zero-length label, so each derivation seed is just the nonce.
		/// </summary>
		private static byte[] EmptyLabel = new byte[] { };
		private static string KeyNonce = "871CjXAloRv/Q3hUnom80A==";
		/// <summary>
		/// Added only to the body EncryptedData, which lies outside o:Security where the o prefix
		/// is declared; the header one gets an empty string.
		/// </summary>
		private static string SecurityTokenReference = " xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"";
		/// <summary>
		/// Non-HTTPS request template. The &lt;EncryptedDataID8/&gt; and &lt;EncryptedDataID3/&gt;
		/// markers are replaced before formatting, and the element ids here (_2, _4 to _7 and the
		/// timestamp) must match BuildHttpSignature's parts.
		/// </summary>
		private static string GetPortTemplate2 = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\"><s:Header><a:Action s:mustUnderstand=\"1\" u:Id=\"_4\">{9}</a:Action><a:MessageID u:Id=\"_5\">{0}</a:MessageID><a:ReplyTo u:Id=\"_6\"><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo><a:To s:mustUnderstand=\"1\" u:Id=\"_7\">{1}</a:To><o:Security s:mustUnderstand=\"1\" xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"><u:Timestamp u:Id=\"{2}\"><u:Created>{3}</u:Created><u:Expires>{4}</u:Expires></u:Timestamp><c:SecurityContextToken u:Id=\"{5}\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><c:Identifier>{6}</c:Identifier></c:SecurityContextToken><c:DerivedKeyToken u:Id=\"_0\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><o:SecurityTokenReference><o:Reference URI=\"#{5}\"/></o:SecurityTokenReference><c:Offset>0</c:Offset><c:Length>24</c:Length><c:Nonce>{7}</c:Nonce></c:DerivedKeyToken><c:DerivedKeyToken u:Id=\"_1\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><o:SecurityTokenReference><o:Reference URI=\"#{5}\"/></o:SecurityTokenReference><c:Nonce>{8}</c:Nonce></c:DerivedKeyToken><e:ReferenceList xmlns:e=\"http://www.w3.org/2001/04/xmlenc#\"><e:DataReference URI=\"#_3\"/><e:DataReference URI=\"#_8\"/></e:ReferenceList><EncryptedDataID8/></o:Security></s:Header><s:Body u:Id=\"_2\"><EncryptedDataID3/></s:Body></s:Envelope>";
		/// <summary>
		/// HTTPS request template; the Timestamp with id _0 is the only signed reference.
		/// </summary>
		private static string GetPortTemplate1 = "<s:Envelope xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\"><s:Header><a:Action s:mustUnderstand=\"1\">{0}</a:Action><a:MessageID>{1}</a:MessageID><a:ReplyTo><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo><a:To s:mustUnderstand=\"1\">{2}</a:To><o:Security s:mustUnderstand=\"1\" xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"><u:Timestamp u:Id=\"_0\"><u:Created>{3}</u:Created><u:Expires>{4}</u:Expires></u:Timestamp><c:SecurityContextToken u:Id=\"{5}\" xmlns:c=\"http://schemas.xmlsoap.org/ws/2005/02/sc\"><c:Identifier>{6}</c:Identifier></c:SecurityContextToken>{7}</o:Security></s:Header><s:Body>{8}</s:Body></s:Envelope>";
		private static string SignatureTemplate2 = "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"/><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"/>{0}</SignedInfo><SignatureValue>{1}</SignatureValue><KeyInfo><o:SecurityTokenReference xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\"><o:Reference URI=\"#_0\" ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/sc/dk\"/></o:SecurityTokenReference></KeyInfo></Signature>";
		private static string ParameterDigestSet = "<Reference URI=\"{0}\"><Transforms><Transform Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"/></Transforms><DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\"/><DigestValue>{1}</DigestValue></Reference>";
		private static string SignatureTemplate1 = "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignedInfo><CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"/><SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"/>{0}</SignedInfo><SignatureValue>{1}</SignatureValue><KeyInfo><o:SecurityTokenReference><o:Reference URI=\"#{2}\" ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/sc/sct\"/></o:SecurityTokenReference></KeyInfo></Signature>";
		/// <summary>
		/// Shared by both encrypted parts: {0} id, {1} Element or Content, {2} extra namespace
		/// text, {3} cipher text. Its KeyInfo points at DerivedKeyToken _1, the 32-byte key.
		/// </summary>
		private static string SignatureTemplate3 = "<e:EncryptedData Id=\"{0}\" Type=\"http://www.w3.org/2001/04/xmlenc#{1}\" xmlns:e=\"http://www.w3.org/2001/04/xmlenc#\"><e:EncryptionMethod Algorithm=\"http://www.w3.org/2001/04/xmlenc#aes256-cbc\"/><KeyInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><o:SecurityTokenReference{2}><o:Reference URI=\"#_1\"/></o:SecurityTokenReference></KeyInfo><e:CipherData><e:CipherValue>{3}</e:CipherValue></e:CipherData></e:EncryptedData>";
		private static string BodyTemplate1 = "<s:Envelope xmlns:a=\"http://www.w3.org/2005/08/addressing\" xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">  <s:Header>  </s:Header>  <s:Body>{0}  </s:Body></s:Envelope>";
	}
}
