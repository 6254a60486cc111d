using System;
using System.Security.Cryptography;
using System.Text;

namespace SalesforceOps
{
    internal class CertificateStore : StoreBase, ICertificateStore
    {
		/// <summary>
		/// Store type codes accepted by Open. The File variants hold a source reference that is
		/// read first, while the Blob variants hold the content itself.
		/// </summary>
		private const int StorePemFile = 6;
		private const int StorePemBlob = 7;
		private const int StoreCertificateFile = 8;
		private const int StoreCertificateBlob = 9;
		private const int StoreSshPublicKeyBlob = 10;
		private const int StoreSshPublicKeyFile = 13;
		private const int StorePpkFile = 14;
		private const int StorePpkBlob = 15;
		private const int StoreXmlFile = 16;
		private const int StoreXmlBlob = 17;

		/// <summary>
		/// Error codes carried by StoreException.
		/// </summary>
		private const int ErrorCannotOpen = 271;
		private const int ErrorNotFound = 272;
		private const int ErrorKeyData = 280;
		private const int ErrorNotSupported = 702;

		/// <summary>
		/// Values returned by StoredKey.GetKeyType. GetKeyType also uses 0 and -1 for a store
		/// without a key.
		/// </summary>
		private const int KeyTypeRsa = 1;
		private const int KeyTypeDsa = 2;

		private const int BmpStringTag = 30;

		protected internal StoredKey Key = null;
		protected internal string Password = StoreBase.EmptyString;
		protected internal string Label = StoreBase.EmptyString;
		protected internal ObjectList Certificates = new ObjectList();
		protected internal string Subject = StoreBase.EmptyString;
		protected internal int KeyKind = 0;
		protected internal byte[] Fingerprint = StoreBase.EmptyBytes;
		protected internal byte[] RawData = StoreBase.EmptyBytes;
		protected internal byte[] PublicKeyBlob = StoreBase.EmptyBytes;
		protected internal string SourceText = null;

		
		protected internal CertificateStore() : base(new object())
		{
		}

		/// <summary>
		/// Opens the store from the supplied data according to the given store type.
		/// </summary>
		/// <param name="storeType">Type of the store</param>
		/// <param name="data">Store data</param>
		/// <param name="label">Password to any encrypted key data</param>
		/// <exception cref="StoreException">If the store cannot be opened.</exception>
		public virtual void Open(int storeType, byte[] data, string label)
		{
			// Store password and type.

			Label = label;
			// The store type is kept in KeyKind.
			KeyKind = storeType;

			ParseStore(storeType, data);
		}

	    public virtual void Reset() {
		    // Clears only the remembered source text. Parsed certificates and the key are kept.
		    SourceText = null;
	    }
	    
		/// <summary>
		/// Internal method which parses certificate information.
		/// </summary>
		/// <param name="storeType">Type of the store</param>
		/// <param name="data">Store data</param>
		/// <exception cref="StoreException">If the store cannot be opened.</exception>
	    private void ParseStore(int storeType, byte[] data)
	    
	    {
			// File store types carry a source reference rather than the content. The text is kept
			// in SourceText and the real bytes are read through CryptoHelper.ReadSource before
			// parsing.
			string text = Strings.GetString(data);
			
			if (storeType == StorePemFile
					|| storeType == StoreCertificateFile
					|| storeType == StoreSshPublicKeyFile
					|| storeType == StorePpkFile
					|| storeType == StoreXmlFile
					)
			{
				SourceText = text;

				data = CryptoHelper.ReadSource(text);

				text = Strings.GetString(data);
			}
			
			// Empty or missing content leaves the store unchanged and raises no error.
			if (Strings.IsNullOrEmpty(text))
			{
				return;
			}

			// Number of certificates before this parse. It is compared after parsing to tell
			// whether this data added any certificate.
			int count = Certificates.GetCount();

			// See if we have an OpenSSL format.
			DataRecord match = CryptoHelper.PemPattern.Match(text);

			if (match.Success())
			{
				do
				{
					string block = match.Group(0);
					string header = match.Group(3);
					string format = match.Group(5);
					string kind = match.Group(7);
					string encryption = match.Group(8);
					string body = match.Group(9);

					// A PEM block without a header is only accepted for SSH public key stores,
					// where the format becomes "SSH2 " plus the matched kind. Certificate and PEM
					// store types fail here.
					if (header == null || header.Length == 0)
					{
						switch (storeType)
						{
							case StorePemFile:
							case StorePemBlob:
							case StoreCertificateFile:
							case StoreCertificateBlob:
								throw new StoreException(ErrorCannotOpen, "Cannot open certificate store: public key encoding method is unknown.");
							case StoreSshPublicKeyBlob:
							case StoreSshPublicKeyFile:
								format = "SSH2 " + kind;
								break;
						}

						// With no header, a non-empty Label is the only sign that the key is
						// private. Otherwise the key is treated as public.
						if (Label != null && Label.Length > 0)
						{
							kind = "PRIVATE";
						}
						else
						{
							kind = "PUBLIC";
						}
					}

					// If certificate; Don't store the private key.
					if (header != null && Strings.EqualsIgnoreCase(header,
							"CERTIFICATE"))
					{
						CertEntry entry = new CertEntry();

						entry.Holder = ParseCertificate(CryptoHelper.Unwrap(Strings.Base64Decode(body)));
						entry.Issuer = GetIssuerName(entry.Holder);

						Certificates.Add(entry);
					}
					else
					{
						if (Strings.EqualsIgnoreCase(kind,
								"PUBLIC"))
						{
							// The whole matched block, header lines included, is kept here as text
							// rather than just the body. Select later checks this blob against the
							// PEM pattern to pick a decoder.
							PublicKeyBlob = Encoding.ASCII.GetBytes(block);
						}

						Key = ParseKey(body, Label, encryption, kind, format, Password);
					}
				} while (match.NextMatch());
			}
			else if (storeType == StoreCertificateFile
					|| storeType == StoreCertificateBlob)
			{
				// Read the actual data stream from the certificate.

				try
				{
					CertEntry entry = new CertEntry();

					entry.Holder = ParseCertificate(CryptoHelper.Unwrap(data));
					entry.Issuer = GetIssuerName(entry.Holder);

					Certificates.Add(entry);
				}
				catch (StoreException ex)
				{
					throw new StoreException(ex, ErrorCannotOpen, "Invalid certificate.");
				}
			}
			else if (storeType == StoreSshPublicKeyFile
					|| storeType == StoreSshPublicKeyBlob)
			{
				// See if we have SSH key format.
				match = CryptoHelper.SshPublicKeyPattern.Match(text);

				// An SSH public key line yields only its base64 field. If the pattern does not
				// match, the raw data is taken to be the binary key blob.
				if (match.Success())
				{
					text = match.Group(2);
					data = Strings.Base64Decode(text);
				}

				PublicKeyBlob = data;

				Key = ParseKeyData(data, "", "", "PUBLIC", "SSH2 PUBLIC", Password);
			}
			else if (storeType == StorePpkFile
					|| storeType == StorePpkBlob)
			{
				// Determine if we are using PPK or PuTTY SSH (PuTTYgen) format.
				match = CryptoHelper.PpkPattern.Match(text);

				if (match.Success())
				{
					Key = ParsePpkKey(match, Label, Password);
				}
				else
				{
					throw new StoreException(ErrorCannotOpen, "Cannot open certificate store: PPK encoding method is unknown.");
				}
			}
			else if (storeType == StoreXmlFile || storeType == StoreXmlBlob)
			{
				// XML certificate stores.

				if (text.IndexOf("DSAKeyValue") >= 0
						|| text.IndexOf("RSAKeyValue") >= 0
						|| text.IndexOf("X509Data") >= 0)
				{
					// Both arguments are fixed here. Strict mode is switched on before the text is
					// loaded.
					XmlKeyReader reader = new XmlKeyReader(null, new object());

					// The XML is read in strict mode before the tree is searched for key and
					// certificate elements.
					reader.SetStrict(true);
					reader.Load(text);

					ObjectList keys = new ObjectList();

					ReadXmlKeys(reader.Root,
							Password,
							Certificates,
							keys);

					// The XML store fails only when it yields neither a certificate nor a key.
					if (Certificates.GetCount() <= count && keys.GetCount() <= 0)
					{
						throw new StoreException(ErrorCannotOpen, "Cannot open certificate store: XML encoding method is unknown.");
					}

					// Only the first key found in the XML is kept. Any further keys are ignored.
					if (keys.GetCount() > 0)
					{
						Key = (StoredKey) keys.GetItem(0);
					}
				}
				else
				{
					throw new StoreException(ErrorCannotOpen, "Cannot open certificate store: XML encoding method is unknown.");
				}
			}
			else
			{
				throw new StoreException(ErrorCannotOpen, "Cannot open certificate store: could not read store data.");
			}

			// Check to see if we can use the private key.

			if (Certificates.GetCount() == count && Key != null
					&& Key.GetPrivateKey() != null)
			{
				CertEntry entry = new CertEntry();

				entry.Holder = CreateKeyHolder(Key);

				entry.Issuer = GetIssuerName(entry.Holder);
				entry.HasPrivateKey = true;

				Certificates.Add(entry);
			}
	    }
		
		private static X509Holder CreateKeyHolder(StoredKey key)
		{
			X509Holder holder = new X509Holder();

			object keyPair = null;

			// Every key type other than DSA is handled as RSA, and its key parts are cast to the
			// RSA types.
			if (key.GetKeyType() == KeyTypeDsa)
			{
				keyPair = CryptoHelper.CreateDsaKeyPair((DsaPrivateKeyData) key.GetPrivateKey(), (DsaPublicKeyData) key.GetPublicKey());
			}
			else
			{
				keyPair = CryptoHelper.CreateRsaKeyPair((RsaPrivateKeyData) key.GetPrivateKey(), (RsaPublicKeyData) key.GetPublicKey());
			}

			try
			{
				// Generates a self-signed SHA1 certificate for the key pair, valid for 365 days,
				// with a unique CN so that several generated entries do not share a subject.
				holder.Certificate = CryptoHelper.CreateSelfSigned(keyPair, "CN=pem_key_" + Strings.NewUniqueId(), 1, 365, null, null, "SHA1");
			}
			catch (CryptographicException ex)
			{
				throw new StoreException(ex);
			}

			return holder;
		}
		
		private static X509Holder ParseCertificate(byte[] data)
		{
			X509Holder holder = new X509Holder();

			holder.Decode(data);

			return holder;
		}
		
		/// <summary>
		/// Extracts certificate data out of the tree and saves both keys and certificates
		/// </summary>
		/// <param name="node">The element to read.</param>
		/// <param name="password">Password passed to the created keys.</param>
		/// <param name="certificates">Receives the certificates found.</param>
		/// <param name="keys">Receives the keys found.</param>
		private static void ReadXmlKeys(XmlNode node, string password, ObjectList certificates, ObjectList keys)
		{
			if (node == null)
			{
				return;
			}

			if (node.IsNamed("X509Data"))
			{
				XmlNode certificateNode = node.FindChild("X509Certificate");

				if (certificateNode != null)
				{
					CertEntry entry = new CertEntry();

					entry.Holder = ParseCertificate(Strings.FromXmlBase64(certificateNode.GetText()));
					entry.Issuer = GetIssuerName(entry.Holder);

					certificates.Add(entry);
				}
			}
			else if (node.IsNamed("RSAKeyValue"))
			{
				RSAParameters rsa = new RSAParameters();
				// Child elements not named here are ignored. A missing element leaves its
				// RSAParameters field null.
				for (int i = 0; i < node.GetChildCount(); i++)
				{
					XmlNode child = node.GetChild(i);

					if (child.IsNamed("Modulus"))
					{
						rsa.Modulus = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("Exponent"))
					{
						rsa.Exponent = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("D"))
					{
						rsa.D = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("P"))
					{
						rsa.P = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("Q"))
					{
						rsa.Q = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("InverseQ"))
					{
						rsa.InverseQ = Strings.FromXmlBase64(child.GetText());
					}
				}

				keys.Add(new XmlRsaStoredKey(rsa, password));
			}
			else if (node.IsNamed("DSAKeyValue"))
			{
				DSAParameters dsa = new DSAParameters();

				for (int i = 0; i < node.GetChildCount(); i++)
				{
					XmlNode child = node.GetChild(i);

					if (child.IsNamed("P"))
					{
						dsa.P = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("Q"))
					{
						dsa.Q = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("G"))
					{
						dsa.G = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("Y"))
					{
						dsa.Y = Strings.FromXmlBase64(child.GetText());
					}
					else if (child.IsNamed("X"))
					{
						dsa.X = Strings.FromXmlBase64(child.GetText());
					}
				}

				keys.Add(new XmlDsaStoredKey(dsa, password));
			}
			else
			{
				for (int i = 0; i < node.GetChildCount(); i++)
				{
					ReadXmlKeys(node.GetChild(i), password, certificates, keys);
				}
			}
		}
		
		/// <summary>
		/// Reads a PuTTY key from the matched PPK text. Group 3 is the encryption name, group 6 the
		/// public blob and group 8 the private blob. The private blob is decrypted before its
		/// reader is created.
		/// </summary>
		private static StoredKey ParsePpkKey(DataRecord match, string password, string vendor)
		{
			// Parse PPK (PuTTYgen) header.
			string encryption = match.Group(3);

			string publicBlob = match.Group(6);

			string privateBlob = match.Group(8);

			SshReader privateReader = new SshReader(CryptoHelper.DecryptPpk(CryptoHelper.Unwrap(Strings.Base64Decode(privateBlob)), password, encryption));

			SshReader publicReader = new SshReader(CryptoHelper.Unwrap(Strings.Base64Decode(publicBlob)));

			string algorithm = "";

			try
			{
				algorithm = publicReader.ReadString();
			}
			catch (StoreException ex)
			{
				string message = "Cannot open certificate store: unknown key structure. Please verify that the PEM data is correctly encoded.";
				throw new StoreException(ex, ErrorCannotOpen, message);
			}

			// The algorithm name is the first string of the public blob and chooses the key class.
			// Only ssh-rsa and ssh-dss are accepted.
			if (Strings.EqualsIgnoreCase(algorithm, "ssh-rsa"))
			{
				return new PpkRsaStoredKey(publicReader, privateReader,
						vendor);
			}

			if (Strings.EqualsIgnoreCase(algorithm, "ssh-dss"))
			{
				return new PpkDsaStoredKey(publicReader, privateReader,
						vendor);
			}

			throw new StoreException(ErrorCannotOpen, "Cannot open certificate store: unrecognized SSH public key algorithm.");
		}

		/// <summary>
		/// Parses the certificate data and returns an appropriate certificate object (RSA/DSA).
		/// </summary>
		/// <param name="encoded">A string containing the semantically encoded key data (base64)</param>
		/// <param name="password">If encrypted, the password needed to decrypt the private key; otherwise null</param>
		/// <param name="encryption">If encrypted, the type of encryption; otherwise null</param>
		/// <param name="kind">PUBLIC or PRIVATE</param>
		/// <param name="format">OpenSSL or SSH encoded data</param>
		/// <param name="vendor">Certificate vendor code (in case of SSH encoded data)</param>
		/// <returns>Generated certificate</returns>
		/// <exception cref="StoreException">If the certificate cannot be parsed.</exception>
		private static StoredKey ParseKey(string encoded, string password, string encryption, string kind, string
				format, string vendor)
		{
			return ParseKeyData(Strings.Base64Decode(encoded),
					password, encryption, kind, format, vendor);
		}

		private static byte[] HexToBytes(string hex)
		{
			byte[] result = new byte[hex.Length / 2];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			}
			return result;
		}

		/// <summary>
		/// Parses the certificate data and returns an appropriate certificate object (RSA/DSA).
		/// </summary>
		/// <param name="data">Binary key data to import</param>
		/// <param name="password">If encrypted, the password needed to decrypt the private key; otherwise null</param>
		/// <param name="encryption">If encrypted, the type of encryption; otherwise null</param>
		/// <param name="kind">PUBLIC or PRIVATE</param>
		/// <param name="format">OpenSSL or SSH encoded data</param>
		/// <param name="vendor">Certificate vendor code (in case of SSH encoded data)</param>
		/// <returns>Generated certificate</returns>
		/// <exception cref="StoreException">If the certificate cannot be parsed.</exception>
		private static StoredKey ParseKeyData(byte[] data, string password, string encryption, string kind, string
				format, string vendor)
		{
			byte[] iv = null;
			string cipher = null;
			bool isPrivate = kind != null && Strings.EqualsIgnoreCase(kind, "PRIVATE");
			StoredKey key = null;

			// See if the private key is encrypted.
			if (encryption != null && encryption.Length > 0)
			{
				DataRecord headers = CryptoHelper.PemHeaderPattern.Match(encryption);

				// See if we have IV.
				if (headers.Success())
				{
					do
					{
						string name = headers.Group(1);

						string value = headers.Group(2);
						if (value != null && value.Length > 0)
						{
							value = value.Trim();

							if (Strings.EqualsIgnoreCase(name, "DEK-Info"))
							{
								string[] parts = Strings.Split(value, ",", true);

								cipher = parts[0];
								// FitLength(8, ...) sets the IV to 8 bytes, the block size of DES
								// and 3DES.
								iv = Strings.FitLength(8, HexToBytes(parts[1].Trim()));
							}
						}
					} while (headers.NextMatch());
				}
			}
			data = CryptoHelper.Unwrap(data);

			// Figure out what kind of key it is.
			if (Strings.EqualsIgnoreCase(format, "SSH2 ENCRYPTED PRIVATE"))
			{
				SshReader reader = new SshReader(data);
					
				// An SSH2 encrypted private key must start with this magic integer. Anything else
				// is rejected before the length, key type and cipher fields are read.
				if (reader.ReadInt() != 1064303083)
				{
					string message = "Cannot open certificate store: invalid header in \"" + format +
							"\" data.";
					throw new StoreException(ErrorCannotOpen, message);
				}
					
				int length = reader.ReadInt();
					
				string keyType = reader.ReadString();

				cipher = reader.ReadString();

				data = reader.ReadBytes();
					
				// The SSH2 encrypted blob has no IV, so null is passed and the last flag selects
				// SSH2-style decryption.
				data = CryptoHelper.DecryptPrivateKey(data, password, cipher, null,
						true);
					
				keyType = keyType.ToLower();
					
				// The key type is matched by lower-cased prefix, so trailing parameters in the
				// type string are accepted. Any other prefix leaves key null, and that is reported
				// below.
				if (keyType.StartsWith("if-modn{sign{rsa"))
				{
					key = new Ssh2RsaStoredKey(data, vendor);
				}
				else if (keyType.StartsWith("dl-modp{sign{dsa"))
				{
					key = new Ssh2DsaStoredKey(data, vendor);
				}
			}
			else if (Strings.EqualsIgnoreCase(format, "SSH2 PUBLIC"))
			{
				SshReader reader = new SshReader(data);

				string algorithm = "";

				try
				{
					algorithm = reader.ReadString();
				}
				catch (StoreException ex)
				{
					string message = "Cannot open certificate store: unknown key structure. Please verify that the PEM data is correctly encoded.";
					throw new StoreException(ex, ErrorCannotOpen, message);
				}

				if (Strings.EqualsIgnoreCase(algorithm, "ssh-rsa"))
				{
					key = new SshRsaPublicStoredKey(reader, vendor);
				}
				else if (Strings.EqualsIgnoreCase(algorithm, "ssh-dss"))
				{
					key = new SshDsaPublicStoredKey(reader, vendor);
				}
				else
				{
					string message = "Cannot open certificate store: unrecognized SSH public key algorithm.";
					throw new StoreException(ErrorCannotOpen, message);
				}
			}
			else if (isPrivate)
			{
				// PEM private keys are decrypted with the cipher and IV from DEK-Info. When no
				// DEK-Info was present, both are null.
				data = CryptoHelper.DecryptPrivateKey(data, password, cipher, iv, false);

				if (Strings.EqualsIgnoreCase(format, "RSA PRIVATE"))
				{
					key = new RsaPrivateStoredKey(data, vendor);
				}
				else if (Strings.EqualsIgnoreCase(format, "DSA PRIVATE"))
				{
					key = new DsaPrivateStoredKey(data, vendor);
				}
			}
			else
			{
				if (Strings.EqualsIgnoreCase(format, "RSA PUBLIC"))
				{
					key = new RsaPublicStoredKey(data, vendor);
				}
				else if (Strings.EqualsIgnoreCase(format, "DSA PUBLIC"))
				{
					key = new DsaPublicStoredKey(data, vendor);
				}
			}

			// Reached when format and kind match no supported combination, for public keys as well
			// as private ones.
			if (key == null)
			{
				string  message = "Cannot open certificate store: the private key format is unknown.";
				throw new StoreException(ErrorCannotOpen, message);
			}

			return key;
		}
		
		/// <summary>
		/// Returns the certificate matching the given subject name and thumbprint.
		/// </summary>
		public virtual StoreOptions FindCertificate(string subject, string thumbprint)
		{
			StoreOptions options = Select(subject, thumbprint,
					"", null);
			return options;
		}
		
		/// <summary>
		/// Returns an individual certificate, using its name and/or encoded data.
		/// </summary>
		/// <param name="name">Name of the certificate ("*" for the first one).</param>
		/// <param name="encoded">Encoded data of the certificate.</param>
		/// <returns>The Certificate object corresponding to the store individual.</returns>
		/// <exception cref="StoreException">Certificate cannot be found or parsed.</exception>
		public virtual StoreOptions FindCertificateByHash(string name, byte[] encoded)
		{
			StoreOptions options = Select("",
					"", name, encoded);
			return options;
		}

		/// <summary>
		/// Returns an individual certificate identified by subject name and thumbprint,
		/// or by name and/or encoded data.
		/// </summary>
		/// <param name="subject">Subject name of the certificate.</param>
		/// <param name="thumbprint">Thumbprint of the certificate.</param>
		/// <param name="name">Name of the certificate ("*" for the first one).</param>
		/// <param name="encoded">Encoded data of the certificate.</param>
		/// <returns>The Certificate object corresponding to the store individual.</returns>
		/// <exception cref="StoreException">Certificate cannot be found or parsed.</exception>
		protected internal virtual StoreOptions Select(string subject, string thumbprint, string name, byte[] encoded)
			
		{
			CertEntry found = null;
			int index = 0;

			while (index < Certificates.GetCount())
			{
				CertEntry entry = (CertEntry) Certificates.GetItem(index);
				// When both subject and thumbprint are given, the subject must match exactly and
				// the thumbprint without regard to case. The last matching entry is kept.
				if (subject.Length > 0 && thumbprint.Length > 0)
				{
					string entrySubject = GetSubjectName(entry.Holder);
					string entryThumbprint = GetThumbprint(entry.Holder);

					if (entrySubject.Equals(subject) && entryThumbprint.ToUpper().Equals(thumbprint.ToUpper()))
					{
						found = entry;
					}
				}
				else
				{
					string  issuer = GetIssuerName(entry.Holder);
					// "*" selects the first certificate. An exact issuer match, ignoring case,
					// ends the search at once. A substring issuer match only counts if nothing was
					// found yet. A byte match on the encoded certificate always overrides, so a
					// later entry can replace an earlier match.
					if (name.Equals("*"))
					{
						found = entry;
						break;
					}
					if (Strings.EqualsIgnoreCase(issuer, name))
					{
						found = entry;
						break;
					}

					if (found == null
							&& issuer.ToLower().IndexOf(name.ToLower()) > -1)
					{
						found = entry;
					}
					if (Strings.BytesEqual(encoded, 
							GetPublicKeyBytes(entry.Holder)))
					{
						found = entry;
					}
				}
				
				index++;
			}


			StoreOptions options = new StoreOptions();

			// A loaded public key blob takes precedence over any certificate found. Fingerprints
			// are then taken over the decoded key bytes, not over a certificate.
			if (PublicKeyBlob != null && PublicKeyBlob.Length > 0)
			{
				options.SetEncoded(PublicKeyBlob);
				if (Key != null && Key.GetKeyType() == KeyTypeRsa)
				{
					options.SetKeyAlgorithm(KeyUsage.Rsa);
				}
				else if (Key != null && Key.GetKeyType() == KeyTypeDsa)
				{
					options.SetKeyAlgorithm(KeyUsage.Dsa);
				}

				byte[] keyData = StoreBase.EmptyBytes;
				// The blob may hold a PEM block or raw base64, so it is checked against the PEM
				// pattern to choose the decoder.
				DataRecord pem = CryptoHelper.PemPattern.Match(Strings.GetAsciiString(PublicKeyBlob));
				if (pem.Success())
				{
					keyData = CryptoHelper.Decode(PublicKeyBlob);
				}
				else
				{
					keyData = CryptoHelper.Unwrap(PublicKeyBlob);
				}

				options.SetMd5Fingerprint(CryptoHelper.ComputeHash("MD5", keyData));
				options.SetSha1Fingerprint(CryptoHelper.ComputeHash("SHA1", keyData));
				options.SetSha256Fingerprint(CryptoHelper.ComputeHash("SHA256", keyData));

				if (Key != null)
				{
					options.SetKeySize(Key.GetKeySize());
				}
			}
			else if (found != null)
			{
				// Subject is set from the issuer name, and that value is also reported as the
				// name.
				Subject = GetIssuerName(found.Holder);

				byte[] encodedCertificate = GetPublicKeyBytes(found.Holder);

				options.SetEncoded(encodedCertificate);

				options.SetValidFrom(GetValidFrom(found.Holder));

				options.SetValidTo(GetValidTo(found.Holder));
				options.SetExtensions(GetExtensions(found.Holder));
				options.SetSubject(GetSubjectName(found.Holder));
	
				options.SetIssuer(found.Issuer);

				options.SetKeyAlgorithm(GetKeyAlgorithm(found.Holder));

				options.SetKeySize(GetKeySize(found.Holder));
				options.SetThumbprint(GetThumbprint(found.Holder));
				options.SetSignatureAlgorithm(GetSignatureAlgorithm(found.Holder));

				options.SetName(Subject);

				options.SetMd5Fingerprint(CryptoHelper.ComputeHash("MD5", encodedCertificate));
				options.SetSha1Fingerprint(CryptoHelper.ComputeHash("SHA1", encodedCertificate));
				options.SetSha256Fingerprint(CryptoHelper.ComputeHash("SHA256", encodedCertificate));
				options.SetVersion(GetVersion(found.Holder));
				options.SetAlias(found.Alias);
				options.SetHasPrivateKey(found.HasPrivateKey);
			}
			else if (Key == null)
			{
				throw new StoreException(ErrorNotFound, "Cannot find specified certificate.");
			}

			Fingerprint = options.GetFingerprint();
			return options;
		}
	    
		/// <summary>
		/// This store does not support deleting entries.
		/// </summary>
		public virtual void Delete(string name)
	    {
			throw new StoreException(ErrorNotSupported, "Not implemented.");
	    }

		/// <summary>
		/// Returns the encoded certificate data.
		/// </summary>
		protected internal byte[] GetPublicKeyBytes(X509Holder holder)
		{
			byte[] encoded = Strings.CopyBytes(holder.GetEncoded());
			return encoded;
		}
				
		/// <summary>
		/// Converts DateTime into a string.
		/// </summary>
		protected internal string GetValidFrom(X509Holder holder)
		{
			DateTime date = DateUtil.ParseUtc(holder.Certificate.Tbs.Validity.NotBefore.Value);
			string text = DateUtil.Format(date, "dd-MMM-yyyy HH:mm:ss");
			return text;
		}
				
		/// <summary>
		/// Converts DateTime into a string.
		/// </summary>
		protected internal string GetValidTo(X509Holder holder)
		{
			string value = holder.Certificate.Tbs.Validity.NotAfter.Value;
			
			// Convert YYMMDDHHMMSSZ into YYYYMMDDHHMMSSZ
			if (value.Length == 13)
			{
				int year = Strings.ParseInt(Strings.Substring(value, 0,
						2));
				if (year < 50)
				{
					value = "20" + value;
				}
			}
			
			DateTime date = DateUtil.ParseUtc(value);
			string text = DateUtil.Format(date, "dd-MMM-yyyy HH:mm:ss");
			return text;
		}
		/// <summary>
		/// Parses the Extensions structures.
		/// </summary>
		protected internal ObjectList GetExtensions(X509Holder holder)
		{
			ObjectList extensions = new ObjectList();
			if (holder.Certificate.Tbs.Extensions.IsPresent)
			{
				ExtensionList list = new ExtensionList();
				list.Decode(holder.Certificate.Tbs.Extensions.Bytes);
				for (int i = 0;
						i < list.GetCount(); i++)
				{
					ExtensionEntry extension = (ExtensionEntry)
							list.GetItem(i);
					extensions.Add(new CertExtension(extension.Oid.Value,
							extension.ExtnValue.Bytes,
							extension.Critical.IsPresent() && extension.Critical.Bytes[0] != 0));
				}
			}
			return extensions;
		}

		/// <summary>
		/// Builds the subject distinguished name.  
		/// </summary>
		protected internal string GetSubjectName(X509Holder holder)
		{
			StringBuilder result = new StringBuilder();
			ObjectList names = holder.Certificate.Tbs.Subject.Sequence.Items;
			for (int i = 0; i < names.GetCount();
					i++)
			{
				RelativeName relativeName = (RelativeName)names.GetItem(
						i);
				ObjectList attributes = relativeName.Items;
				for (int k = 0; k < attributes.GetCount(); k++)
				{
					NameAttribute attribute = (NameAttribute)
							attributes.GetItem(k);


					string attributeName = attribute.Oid.Value;

					string value;
					// A BMPString value, tag 30, holds UTF-16BE text. All other string types go
					// through the default decoding.
					if (attribute.Value.Tag == BmpStringTag)
					{
						value = Strings.DecodeText(attribute.Value.Bytes, "UTF-16BE");
					}
					else
					{
						value = Strings.GetString(attribute.Value.Bytes);
					}
					
					// Escape certain special characters.
					if (value.IndexOf(",") >= 0)
					{
						value = "\"" + value + "\"";
					}

					// Known OIDs are shown by their short name, for example CN. Unknown OIDs stay
					// in dotted form.
					if (CryptoHelper.GetAttributeName(attributeName) != null)
					{
						attributeName = CryptoHelper.GetAttributeName(attributeName);
					}

					result.Append(result.Length > 0 ? ", " : StoreBase.EmptyString).Append(attributeName).Append("=").Append(value);
				}
			}

			string text = result.ToString();
			return text;
		}
				
		/// <summary>
		/// Returns the public key of the certificate in PEM form.  
		/// </summary>
		protected internal static string GetPublicKeyPem(X509Holder holder)
		{
			byte[] encoded = holder.Certificate.Tbs.PublicKeyInfo.GetEncoded();

			string algorithm = holder.Certificate.Tbs.PublicKeyInfo.Algorithm.Oid.Value;

			if (algorithm.Equals(Oids.Rsa))
			{
				encoded = Strings.ToPem(encoded, "RSA PUBLIC KEY");
			}
			else if (algorithm.Equals(Oids.Dsa))
			{
				encoded = Strings.ToPem(encoded, "DSA PUBLIC KEY");
			}

			string text = Strings.GetString(encoded);
			return text;
		}
				
		/// <summary>
		/// Returns the Algorithm for the certificate based on the certificate type.
		/// </summary>
		protected internal string GetKeyAlgorithm(X509Holder holder)
		{
			string oid = holder.Certificate.Tbs.PublicKeyInfo.Algorithm.Oid.Value;
			
			string algorithm;
			if (oid.Equals(Oids.Rsa))
			{
				algorithm = KeyUsage.Rsa;
			}
			else if (oid.Equals(Oids.Dsa))
			{
				algorithm = KeyUsage.Dsa;
			}
			else
			{
				algorithm = "";
			}
			return algorithm;
		}

		/// <summary>
		/// Returns the key size based on the type of certificate.
		/// </summary>
		protected internal int GetKeySize(X509Holder holder)
		{
			Asn1Object keyData = holder.Certificate.Tbs.PublicKeyInfo.KeyData;
			
			int size;
			// An RSA key is sized by its modulus and a DSA key by its public value Y. Any other
			// key type reports 0.
			if (keyData is RsaKeyStructure)
			{
				size = RoundKeySize(((RsaKeyStructure) keyData).Modulus.Bytes);
			}
			else if (keyData is Asn1Integer)
			{
				size = RoundKeySize(((Asn1Integer) keyData).Bytes);
			}
			else
			{
				size = 0;
			}
			return size;
		}

		/// <summary>
		/// Rounds the bit length up to a whole byte. 1023 bits gives (1023+7)/8*8 = 1024, and 2047
		/// gives 2048.
		/// </summary>
		private int RoundKeySize(byte[] value)
		{
			int bits = (new BigNumber(value)).GetBitLength();
			int size = (bits + 7) / 8 * 8;
			return size;
		}
		
		/// <summary>
		/// Returns the serial number as an upper-case hex string.
		/// </summary>
		protected internal string GetThumbprint(X509Holder holder)
		{
			byte[] serial = holder.Certificate.Tbs.SerialNumber.Bytes;

			// Keeps leading zeros that the hex conversion drops, padding to two digits per serial
			// byte. For example, serial bytes 00 0A give "A", padded to "000A".
			string hex = (new BigNumber(1, serial)).ToString(16).ToUpper();

			for (int i = hex.Length; i < (serial.Length * 2); i++)
			{
				hex = "0" + hex;
			}

			string text = hex;
			return text;
		}
				
		/// <summary>
		/// Returns the signature algorithm of the certificate.
		/// </summary>
		protected internal string GetSignatureAlgorithm(X509Holder holder)
		{
			string oid = holder.Certificate.SignatureAlgorithm.Oid.Value;

			string algorithm;
			if (oid.Equals(Oids.Sha1Rsa))
			{
				algorithm = "sha1RSA";
			}
			else if (oid.Equals(Oids.RsaSha1Rsa))
			{
				algorithm = "RSA_SHA1RSA";
			}
			else if (oid.Equals(Oids.DataStructure))
			{
				algorithm = "DATA_STRUCTURE";
			}
			else if (oid.Equals(Oids.RsaMd5))
			{
				algorithm = "RSA_MD5";
			}
			else
			{
				algorithm = CryptoHelper.GetAlgorithmName(oid);
			}
			return algorithm;
		}
				
		/// <summary>
		/// Builds the issuer distinguished name.  
		/// </summary>
		protected internal static string GetIssuerName(X509Holder holder)
		{
			ObjectList names = holder.Certificate.Tbs.Issuer.Sequence.Items;
			string result = StoreBase.EmptyString;

			for (int i = 0; i < names.GetCount();
					i++)
			{
				RelativeName relativeName = (RelativeName)names.GetItem(
						i);
				ObjectList attributes = relativeName.Items;
				for (int k = 0; k < attributes.GetCount(); k++)
				{
					NameAttribute attribute = (NameAttribute)
							attributes.GetItem(k);


					string attributeName = attribute.Oid.Value;

					string value;
					if (attribute.Value.Tag == BmpStringTag)
					{
						value = Strings.DecodeText(attribute.Value.Bytes, "UTF-16BE");
					}
					else
					{
						value = Strings.GetString(attribute.Value.Bytes);
					}
					
					// Escape certain special characters.
					if (value.IndexOf(",") >= 0)
					{
						value = "\"" + value + "\"";
					}

					if (CryptoHelper.GetAttributeName(attributeName) != null)
					{
						attributeName = CryptoHelper.GetAttributeName(attributeName);
					}

					result = result + (result.Length > 0 ? ", " : StoreBase.EmptyString) + attributeName + "=" + value;
				}
			}
			
			string text = result;
			return text;
		}

		/// <summary>
		/// Returns the X.509 version of the certificate.
		/// </summary>
		protected internal string GetVersion(X509Holder holder)
		{
			string version;
			// The stored version is zero-based: 0, 1 and 2 map to V1, V2 and V3. Any other value
			// gives an empty string.
			switch (((Asn1Int)
					holder.Certificate.Tbs.Version.Value).Value)
			{
				case 0:
				{
					version = "V1";
					break;
				}

				case 1:
				{
					version = "V2";
					break;
				}

				case 2:
				{
					version = "V3";
					break;
				}

				default:
				{
					version = "";
					break;
				}
			}
			return version;
		}
	    
		/// <summary>
		/// This method returns the private key of the store.
		/// </summary>
		public virtual PrivateKey GetPrivateKey(string name, string password)
		{
			PrivateKey privateKey;
			if (Key != null)
			{
				privateKey = Key.GetPrivateKey();
			}
			else
			{
				privateKey = null;
			}
			return privateKey;
		}

		/// <summary>
		/// This method returns the public key for the certificate specified.
		/// </summary>
		public virtual PublicKey GetPublicKey(string name, byte[] encoded)
		{
			CertEntry found;
			PublicKey publicKey;
			// Certificates are only searched when no key is loaded. A loaded key always answers,
			// whatever name is given.
			if (Key == null)
			{
				found = null;
				int index = 0;
				while (index < Certificates.GetCount())
				{
					CertEntry entry = (CertEntry) Certificates.GetItem(index);
					// Here "*" keeps the last certificate, not the first, and the exact issuer
					// match does not stop the loop. An encoded-bytes match overrides both.
					if (name.Equals("*"))
					{
						found = entry;
					}
					else if (GetIssuerName(entry.Holder).Equals(name))
					{
						found = entry;
					}
					else if (found == null
							&& GetIssuerName(entry.Holder).IndexOf(name) > -1)
					{
						found = entry;
					}

					if (Strings.BytesEqual(encoded, 
							GetPublicKeyBytes(entry.Holder)))
					{
						found = entry;
					}
					index++;
				}
				publicKey = found == null ? null : CreatePublicKey(found.Holder);
			}
			else
			{
				publicKey = Key.GetPublicKey();
			}
			return publicKey;
		}

		/// <summary>
		/// This method returns the public key for the certificate specified.
		/// </summary>
		protected internal PublicKey CreatePublicKey(X509Holder holder)
		{
			PublicKey publicKey;

			if (holder == null)
			{
				publicKey = null;
			}
			else
			{
				publicKey = null;
				
				Asn1Object keyData = holder.Certificate.Tbs.PublicKeyInfo.KeyData;
				if (keyData is RsaKeyStructure)
				{
					try
					{
						KeyFactory factory = KeyFactory.GetInstance("RSA");
						BigNumber modulus = new BigNumber(1, ((RsaKeyStructure) keyData).Modulus.Bytes);
						BigNumber exponent = new BigNumber(1, ((RsaKeyStructure) keyData).Exponent.Bytes);
						publicKey = factory.GeneratePublic(new RsaPublicKeySpec(modulus, exponent));
					}
					catch (Exception)
					{
						string message = "Could not validate key data.";
						throw new StoreException(ErrorKeyData, message);
					}
				}
				else if (keyData is Asn1Integer)
				{
					try
					{
						DsaParameterSet parameters = new DsaParameterSet();
						// DSA domain parameters P, Q and G come from the algorithm parameters,
						// while Y is the key data itself. All four are needed for the key spec.
						parameters.Decode(holder.Certificate.Tbs.PublicKeyInfo.Algorithm.Parameters.GetEncoded());

						BigNumber y = new BigNumber(1, ((Asn1Integer) keyData).Bytes);
						BigNumber p = new BigNumber(1, parameters.P.Bytes);
						BigNumber q = new BigNumber(1, parameters.Q.Bytes);
						BigNumber g = new BigNumber(1, parameters.G.Bytes);
						KeySpec spec = new DsaPublicKeySpec(y, p, q, g);
						KeyFactory factory = KeyFactory.GetInstance("DSA");
						publicKey = factory.GeneratePublic(spec);
					}
					catch (Exception)
					{
						string message = "Could not validate key data.";
						throw new StoreException(ErrorKeyData, message);
					}
				}
				else
				{
					throw new StoreException(ErrorKeyData, "Unrecognized public key format.");
				}
			}
			return publicKey;
		}

		/// <summary>
		/// Returns the public key of the certificate specified in PEM form.
		/// </summary>
		public virtual string GetPublicKeyString(string name, byte[] encoded)
		{
			CertEntry found = null;
			int index = 0;
			while (index < Certificates.GetCount())
			{
				CertEntry entry = (CertEntry) Certificates.GetItem(index);
				if (name.Equals("*"))
				{
					found = entry;
				}
				else if (GetIssuerName(entry.Holder).Equals(name))
				{
					found = entry;
				}
				else if (found == null
						&& GetIssuerName(entry.Holder).IndexOf(name) > -1)
				{
					found = entry;
				}
				if (Strings.BytesEqual(encoded, 
						GetPublicKeyBytes(entry.Holder)))
				{
					found = entry;
				}
				index++;
			}
				
			byte[] keyBytes = StoreBase.EmptyBytes;
				
			PublicKey publicKey = null;
				
			string algorithm = StoreBase.EmptyString;
				
			// A matching certificate takes precedence over the loaded key. If neither exists, the
			// key bytes stay empty and no PEM wrapper is added.
			if (found != null
					&& found.Holder != null)
			{
				publicKey = CreatePublicKey(found.Holder);
				algorithm = GetKeyAlgorithm(found.Holder);
			}
			else if (Key != null)
			{
				publicKey = Key.GetPublicKey();
				if (Key.GetKeyType() == KeyTypeRsa)
				{
					algorithm = KeyUsage.Rsa;
				}
				else if (Key.GetKeyType() == KeyTypeDsa)
				{
					algorithm = KeyUsage.Dsa;
				}
			}

			if (publicKey != null)
			{
				keyBytes = publicKey.GetEncoded();
			}
			
			// An algorithm other than RSA or DSA leaves the bytes without a PEM wrapper.
			if (algorithm.Equals(KeyUsage.Rsa))
			{
				keyBytes = Strings.ToPem(keyBytes, "RSA PUBLIC KEY");
			}
			else if (algorithm.Equals(KeyUsage.Dsa))
			{
				keyBytes = Strings.ToPem(keyBytes, "DSA PUBLIC KEY");
			}

			string text = Strings.GetString(keyBytes);
				
			return text;
		}

		/// <summary>
		/// This method returns the private key in PEM form.
		/// </summary>
		public virtual string GetPrivateKeyPem(string name, string password)
		{
			try
			{
				// Returns null both when no key is loaded and when encoding fails, so callers
				// cannot tell the two cases apart.
				if (Key == null)
				{
					return null;
				}

				PrivateKey privateKey = Key.GetPrivateKey();
				byte[] keyBytes = StoreBase.EmptyBytes;

				if (privateKey != null)
				{
					keyBytes = privateKey.GetEncoded();
				}

				// Key is not null here, so GetKeyType returns the loaded key's own type, and only
				// RSA or DSA gets a PEM wrapper.
				int keyType = GetKeyType();
				switch (keyType)
				{
					case KeyTypeRsa:
						keyBytes = Strings.ToPem(keyBytes, "RSA PRIVATE KEY");
						break;
					case KeyTypeDsa:
						keyBytes = Strings.ToPem(keyBytes, "DSA PRIVATE KEY");
						break;
				}

				string text = Strings.GetString(keyBytes);
				return text;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// This method returns whether the certificate has a private key.
		/// </summary>
		public virtual bool HasPrivateKey(string name)
		{
			try
			{
				if (Key == null)
				{
					return false;
				}

				// Any exception thrown while reading the private key is reported as false.
				return Key.GetPrivateKey() != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns an empty alias.
		/// </summary>
		public virtual string GetAliasFor(string name)
		{
			string alias = StoreBase.EmptyString;
			return alias;
		}

		/// <summary>
		/// Returns the key type of the store: the type of the loaded key, -1 if only
		/// certificates are present, or 0 if the store is empty.
		/// </summary>
		public virtual int GetKeyType()
		{
			int keyType;
			if (Key == null)
			{
				if (Certificates.GetCount() > 0)
				{
					keyType = -1;
				}
				else
				{
					keyType = 0;
				}
			}
			else
			{
				keyType = Key.GetKeyType();
			}
			return keyType;
		}

		/// <summary>
		/// Returns the entire certificate chain (first certificate would be the certificate that matches the given name).
		/// </summary>
		public virtual KeyUsage[] GetCertificateChain(string name)
		{
			ObjectList chain = new ObjectList();

			X509Holder holder = null;
			int index = 0;
			while (index < Certificates.GetCount())
			{
				CertEntry entry = (CertEntry) Certificates.GetItem(index);
				// The last certificate whose issuer equals name becomes the chain head. With no
				// match, the first stored certificate is used.
				if (entry.Issuer.Equals(name))
				{
					holder = entry.Holder;
				}
				index++;
			}

			if (holder == null
					&& Certificates.GetCount() > 0)
			{
				holder = ((CertEntry) Certificates.GetItem(0)).Holder;
			}

			if (holder != null)
			{
				chain.Add(new KeyUsage(Strings.ToPem(
						GetPublicKeyBytes(holder),
						"CERTIFICATE")));

				AddIssuers(holder, chain);
			}

			KeyUsage[] result = (KeyUsage[]) chain.ToArray(typeof(KeyUsage));
			return result;
		}
				
		/// <summary>
		/// Recursive call to check for Certificate Authority certificates.
		/// </summary>
		private void AddIssuers(X509Holder holder, ObjectList chain)
		{
			string issuer = GetIssuerName(holder);
			string subject = GetSubjectName(holder);

			// A certificate whose issuer equals its subject is treated as a root, and the
			// recursion stops there.
			if (issuer.Equals(subject))
			{
				return;
			}

			for (int i = 0; i < Certificates.GetCount(); i++)
			{
				CertEntry entry = (CertEntry) Certificates.GetItem(i);
				string  entrySubject = GetSubjectName(entry.Holder);

				// A candidate is chosen by comparing this certificate's issuer with the
				// candidate's subject name. It is added only if VerifyIssuer succeeds. Signature
				// errors skip the candidate instead of ending the chain.
				if (issuer.Equals(entrySubject))
				{
					KeyUsage certificate = new KeyUsage(Strings.ToPem(
							GetPublicKeyBytes(entry.Holder),
							"CERTIFICATE"));

					try
					{
						if (CryptoHelper.VerifyIssuer(holder.Certificate, certificate))
						{
							chain.Add(certificate);

							AddIssuers(entry.Holder,
									chain);
							// Only the first verified candidate is followed, so each level adds at
							// most one certificate.
							return;
						}
					}
					catch (CryptographicException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Passes every certificate in the store to the given visitor.
		/// </summary>
		public virtual void Enumerate(IStoreVisitor visitor)
		{
			for (int i = 0; i < Certificates.GetCount(); i++)
			{
				X509Holder holder = ((CertEntry) Certificates.GetItem(i)).Holder;

				visitor.Visit(Strings.ToPem(
						GetPublicKeyBytes(holder),
						"CERTIFICATE"),
						GetIssuerName(holder),
						GetSubjectName(holder),
						GetThumbprint(holder),
						false);
			}
		}

		//
		// Not implemented methods.
		//

		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual void Add(string name, int keySize, int validity, KeyUsage usage, StoreOptions options, ObjectList extensions, string
	        issuer, int serial, string algorithm)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual void Import(string name, string password)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual void ImportKey(string data, string name, string password, int keyType)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual void ImportBlob(byte[] data, string name, string password, int keyType)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual void AddKey(string name, int keySize, int validity, KeyUsage usage, StoreOptions options, ObjectList extensions, string
	        issuer, int serial, string algorithm)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual string ReadKeyData(byte[] data, long offset, int length)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual IntPtr GetHandle()
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}


		/// <summary>
		/// Not supported by this store.
		/// </summary>
		public virtual void SetHandle(IntPtr handle)
		{
			throw new StoreException(ErrorNotSupported, "Functionality not available");
		}
				
    }
}
