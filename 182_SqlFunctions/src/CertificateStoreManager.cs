/*
 * Manages one X509Store: it looks up certificates, exports their keys, creates or imports
 * certificates, and builds certificate chains. OpenStore must run first, because it creates the
 * store that every other member reads and keeps the password that the creation methods use;
 * CloseStore or disposal releases the store. Both FindCertificate overloads go through
 * LoadCertificateInfo. That method fills a GaldalinParameters from the matched certificate and
 * caches the lookup subject and encoded data, which ExportGaldalinFile and
 * CreateCertificateRequest later read. Most other lookups scan the store for a friendly name or
 * subject and turn the matched key into labelled ASN.1 text or key-parameter objects.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
	/// <summary>
	/// Repository of digital certificates.
	/// </summary>
	internal sealed class CertificateStoreManager: CryptoConfigBase, ICertificateStore
	{
		/// <summary>
		/// The details of the last loaded certificate.
		/// </summary>
		private GaldalinParameters certificateInfo= null;
		
		/// <summary>
		/// The certificate store.
		/// </summary>
		private X509Store store= null;
		
		/// <summary>
		/// The Subject of the certificates which should be exported.
		/// </summary>
		private string subject= "";
		
		/// <summary>
		/// The password of the certificates created in the store.
		/// </summary>
		private string password= "";
		
		/// <summary>
		/// The encoded certificate data used to look up the certificate.
		/// </summary>
		private byte[] certificateData= CryptoConfigBase.EmptyBytes;
		
		protected internal CertificateStoreManager()
			:base(new object())
		{
		}
		
		public override void OnDispose(bool disposing)
		{
			// When disposing is false the store is left as it is and only the base class runs.
			if (disposing)
				CloseStore();
			
			base.OnDispose(disposing);
		}
		
		public void OpenStore(int location, byte[] storeName, string storePassword)
		{
			password= storePassword;
			// A location of 0 selects the current user's stores and any other value selects the
			// local machine. The store name arrives as bytes and is converted by
			// ByteArrayUtils.oH.
			store= new X509Store(ByteArrayUtils.oH(storeName), (location == 0 ? StoreLocation.CurrentUser : StoreLocation.LocalMachine));
		  	store.Open(OpenFlags.ReadWrite);
		}
		
		public void CloseStore()
		{
			if (store != null)
			{
				store.Close();
				// Clearing the field makes a second CloseStore call, such as the one from
				// OnDispose, do nothing.
				store= null;
			}
		}
		
		public GaldalinParameters FindCertificate(string subjectName, byte[] encoded)
		{
			// Passing an empty issuer and serial number sends LoadCertificateInfo down its subject
			// and encoded-data path.
			return LoadCertificateInfo("", "", subjectName, encoded);
		}
		
		public GaldalinParameters FindCertificate(string issuer, string serialNumber)
		{
			// Both values must be non-empty. Otherwise LoadCertificateInfo falls back to subject
			// matching with an empty subject. Either overload replaces the cached subject and
			// encoded data.
			return LoadCertificateInfo(issuer, serialNumber, "", null);
		}
		
		public GaldalinParameters LoadCertificateInfo(string issuer, string serialNumber, string subjectName, byte[] encoded)
		{
			X509Certificate2 found= null;
			// Subject and encoded data are kept in fields because ExportGaldalinFile and
			// CreateCertificateRequest read them later. Those methods therefore depend on a prior
			// lookup.
			subject= subjectName;
			certificateData= ByteArrayUtils.od(encoded);
			// Every candidate is tested and a later match overwrites an earlier one, so the last
			// match in store order wins. The CertUtil.rE test applies only while nothing has been
			// found yet.
			foreach (X509Certificate2 candidate in store.Certificates)
			{
				// Issuer and serial number are compared exactly against the strings
				// X509Certificate2 returns, and only when both were supplied.
				if(issuer.Length > 0 && serialNumber.Length > 0)
				{
					if(issuer == candidate.Issuer && serialNumber == candidate.SerialNumber)
						found= candidate;
				}
				else
				{
				    if(subjectName.Length > 0 && subjectName == candidate.Subject)
						found= candidate;
				    else
				    {
						// With an empty subject the first two tests fail and the last test
						// decides. It passes CertUtil.dT of the supplied encoding and the
						// candidate's DER export to ByteArrayUtils.so.
						if (found == null && subjectName.Length > 0 && CertUtil.rE(subjectName, candidate.Subject))
							found= candidate;
						else if (ByteArrayUtils.so(CertUtil.dT(encoded), candidate.Export(X509ContentType.Cert)))
							found= candidate;
				    }
				}
			}
			
			// The cached info is replaced even when nothing matches, so a failed lookup leaves an
			// empty GaldalinParameters for later calls.
			certificateInfo= new GaldalinParameters();
			
			if (found == null)
				return certificateInfo;
			
			// The setter names do not describe the values. For example, SetPassword receives
			// NotBefore, SetHeader receives NotAfter and SetPrefix receives the display name. This
			// mapping fixes which slot holds which field.
			certificateInfo.SetData(ByteArrayUtils.od(found.RawData));
			certificateInfo.SetPassword(FormatNotBefore(found));
			certificateInfo.SetHeader(FormatNotAfter(found));
			certificateInfo.SetEntries(GetExtensions(found));
			// Issuer and subject are stored with their components in reverse order, as produced by
			// ReverseDistinguishedName.
			certificateInfo.SetFooter(ReverseDistinguishedName(found.Issuer));
			certificateInfo.SetPrefix(GetDisplayName(found));
			certificateInfo.SetSuffix(GetKeyAlgorithmName(found));
			// KeySize reads the algorithm object that PublicKey.Key builds from the certificate's
			// public key.
			certificateInfo.SetIterations(found.PublicKey.Key.KeySize);
			certificateInfo.SetEncoding(found.SerialNumber);
			certificateInfo.SetMarker(GetSignatureAlgorithmName(found));
			certificateInfo.SetSeparator(ReverseDistinguishedName(found.Subject));
			// CertUtil.rX is called with the raw DER bytes under the names MD5, SHA1 and SHA256,
			// and the results fill Terminator, Boundary and Category in that order.
			certificateInfo.SetTerminator(CertUtil.rX("MD5", found.RawData));
			certificateInfo.SetBoundary(CertUtil.rX("SHA1", found.RawData));
			certificateInfo.SetCategory(CertUtil.rX("SHA256", found.RawData));
			certificateInfo.SetLabel(GetVersionName(found));
			// FriendlyName can be an empty string when the store entry has none.
			certificateInfo.SetLocale(found.FriendlyName);
			return certificateInfo;
		}
		
		private string ReverseDistinguishedName(string name)
		{
			// Splitting on ", " yields the components. For example, "CN=A, O=B, C=US" becomes
			// "CN=A", "O=B" and "C=US". Each part is then put in front of the result, giving
			// "C=US, O=B, CN=A".
			string[] parts= name.Split(new string[]{", "}, StringSplitOptions.RemoveEmptyEntries);
			name= "";
			foreach (string part in parts)
				name= (name.Length > 0 ? part.Trim(',')+", " : part.Trim(',')) + name;
			
			return name;
		}

		public void RemoveCertificates(string name)
		{
			// Matching is an exact, case-sensitive comparison against the friendly name or the
			// subject, and every certificate that matches is removed.
			foreach (X509Certificate2 certificate in store.Certificates)
				if (name.Equals(certificate.FriendlyName) || name.Equals(certificate.Subject))
					store.Remove(certificate);
		}

		protected internal string FormatNotBefore(X509Certificate2 certificate)
		{
		   // Both validity dates use the same pattern: two-digit day, abbreviated month,
		   // four-digit year and 24-hour time.
		   return DateValue.FormatDate(certificate.NotBefore, "dd-MMM-yyyy HH:mm:ss");
		}

		protected internal string FormatNotAfter(X509Certificate2 certificate)
		{
		   return DateValue.FormatDate(certificate.NotAfter, "dd-MMM-yyyy HH:mm:ss");
		}
		
		protected internal ObjectList2 GetExtensions(X509Certificate2 certificate)
		{
		   ObjectList2 extensions= new ObjectList2();
      	   // Each extension becomes an ImportedKey holding its OID, raw DER value and critical
      	   // flag, in certificate order; a certificate without extensions gives an empty list.
      	   foreach (X509Extension extension in certificate.Extensions)
      	   		extensions.Add(new ImportedKey(extension.Oid.Value, extension.RawData, extension.Critical));
      	   		
      	   return extensions;
		}

		protected internal string GetDisplayName(X509Certificate2 certificate)
		{
		   // The friendly name is preferred and the subject is the fallback. This value matches
		   // the name tests of the name-based lookups, which CreateCertificateRequest relies on.
		   string displayName= (certificate.FriendlyName.Length > 0 ? certificate.FriendlyName : certificate.Subject);
		   return displayName;
		}

		public string ExportPrivateKeyPem(string name, string keyPassword)
		{
			X509Certificate2 certificate= null;
			// The last certificate whose friendly name or subject equals the name is used.
			foreach(X509Certificate2 candidate in store.Certificates)
				if (name.Equals(candidate.FriendlyName) || name.Equals(candidate.Subject))
					certificate= candidate;
			
			if (certificate != null)
			{
				if (certificate.PrivateKey is RSA)
				{
					// Exporting private parameters requires a key imported as exportable, as
					// CreateCertificate and ImportGaldalinFile do.
					RSAParameters parameters= ((RSA)certificate.PrivateKey).ExportParameters(true);
					RsaPrivateKey key= new RsaPrivateKey();
					key.Version.IntValue= 0;
					key.Modulus.Content= new BigNumber(1, parameters.Modulus).rc();
					key.PublicExponent.Content= new BigNumber(1, parameters.Exponent).rc();
					key.PrivateExponent.Content= new BigNumber(1, parameters.D).rc();
					key.Prime1.Content= new BigNumber(1, parameters.P).rc();
					key.Prime2.Content= new BigNumber(1, parameters.Q).rc();
					key.Exponent1.Content= new BigNumber(1, parameters.DP).rc();
					key.Exponent2.Content= new BigNumber(1, parameters.DQ).rc();
					key.Coefficient.Content= new BigNumber(1, parameters.InverseQ).rc();
					key.OtherPrimeInfos.EncodingFlag= false;
					// The encoded key is placed in a wrapper that carries version 0 and the RSA
					// algorithm OID. The trailing content is flagged off.
					EncryptedContentInfo info= new EncryptedContentInfo();
					info.Version.IntValue= 0;
					info.ContentType.M.M= "1.2.840.113549.1.1.1";
					info.Algorithm.Content= key.GetEncoded();
					info.EncryptedContent.EncodingFlag= false;
					// The encoding is labelled "RSA PRIVATE KEY" by ByteArrayUtils.ss and turned
					// into a string by ByteArrayUtils.oH.
					return ByteArrayUtils.oH(ByteArrayUtils.ss(info.GetEncoded(), "RSA PRIVATE KEY"));
				}
				else if (certificate.PrivateKey is DSA)
				{
					// P, Q and G go into the wrapper's algorithm parameters as a triple, and the
					// private value X is encoded on its own as the content.
					DSAParameters parameters= ((DSACryptoServiceProvider)certificate.PrivateKey).ExportParameters(true);
					IntegerTriple domain= new IntegerTriple();
					domain.First.Content= new BigNumber(1, parameters.P).rc();
					domain.Second.Content= new BigNumber(1, parameters.Q).rc();
					domain.Third.Content= new BigNumber(1, parameters.G).rc();
					EmptyInteger privateValue= new EmptyInteger();
					privateValue.Content= new BigNumber(1, parameters.X).rc();
					EncryptedContentInfo info= new EncryptedContentInfo();
					info.Version.IntValue= 0;
					info.ContentType.M.M= "1.2.840.10040.4.1";
					info.ContentType.dsu.SetEncodingFlag(true);
					info.ContentType.dsu= domain;
					info.Algorithm.Content= privateValue.GetEncoded();
					info.EncryptedContent.EncodingFlag= false;
					return ByteArrayUtils.oH(ByteArrayUtils.ss(info.GetEncoded(), "DSA PRIVATE KEY"));
				}
			}

			// An empty string means either that no certificate matched or that its key is neither
			// RSA nor DSA.
			return "";
		}

		public bool HasPrivateKeyFor(string name)
		{
			X509Certificate2 certificate= null;
			foreach(X509Certificate2 candidate in store.Certificates)
				if (name.Equals(candidate.FriendlyName) || name.Equals(candidate.Subject))
					certificate= candidate;
			
			// Returns false both when no certificate matches and when the match has no private
			// key.
			if (certificate != null)
				return certificate.HasPrivateKey;
			
			return false;
		}

		public string GetKeyContainerName(string name)
		{
			X509Certificate2 certificate= null;
			foreach(X509Certificate2 candidate in store.Certificates)
				if (name.Equals(candidate.FriendlyName) || name.Equals(candidate.Subject))
					certificate= candidate;
			
			if (certificate != null)
				return ((ICspAsymmetricAlgorithm)(certificate.HasPrivateKey ? certificate.PrivateKey : certificate.PublicKey.Key)).CspKeyContainerInfo.KeyContainerName;
			
			return "";
		}

		public string ExportPublicKeyPem(string subjectName, byte[] publicKey)
		{
			X509Certificate2 certificate= null;
			// An exact subject match is checked first and always takes over. The CertUtil.rE match
			// applies only while nothing is chosen. Equal public-key bytes also take over, so the
			// latest such candidate wins.
			foreach(X509Certificate2 candidate in store.Certificates)
				if (subjectName.Equals(candidate.Subject))
					certificate= candidate;
				else if(certificate == null && CertUtil.rE(subjectName, candidate.Subject))
					certificate= candidate;
				else if (ByteArrayUtils.so(publicKey, candidate.PublicKey.EncodedKeyValue.RawData))
				    	certificate= candidate;
			
			
			if (certificate != null)
			{
				if (certificate.PublicKey.Oid.Value.Equals("1.2.840.113549.1.1.1"))
				{
					byte[] keyBytes= certificate.GetPublicKey();
					// The key bytes are shifted by one so that byte 0 stays zero. This is the BIT
					// STRING count of unused bits, which is zero for whole bytes.
					byte[] bitString= new byte[keyBytes.Length + 1];
					System.Array.Copy(keyBytes, 0, bitString, 1, keyBytes.Length);
					
					Asn1BitString2 info= new Asn1BitString2();
					info.M.M.M= "1.2.840.113549.1.1.1";
					info.dtg.Content= bitString;
					return ByteArrayUtils.oH(ByteArrayUtils.ss(info.GetEncoded(), "RSA PUBLIC KEY"));
				}
				if (certificate.PublicKey.Oid.Value.Equals("1.2.840.10040.4.1"))
				{
					Asn1Encodable parameters= new Asn1Encodable();
					// 48 is the DER tag of a SEQUENCE (0x30), the form the DSA domain parameters
					// take in the certificate.
					parameters.SetTag(48);
					parameters.DecodeStrict(certificate.PublicKey.EncodedParameters.RawData);
					byte[] keyBytes= certificate.GetPublicKey();
					byte[] bitString= new byte[keyBytes.Length + 1];
					System.Array.Copy(keyBytes, 0, bitString, 1, keyBytes.Length);
					
					Asn1BitString2 info= new Asn1BitString2();
					info.M.M.M= "1.2.840.10040.4.1";
					info.M.dsu.EncodingFlag= true;
					info.M.dsu.Tag= 48;
					info.M.dsu= parameters;
					info.dtg.Content= bitString;
					return ByteArrayUtils.oH(ByteArrayUtils.ss(info.GetEncoded(), "DSA PUBLIC KEY"));
				}
			}
			
			// An empty string is returned when no certificate matched or when the key is neither
			// RSA nor DSA.
			return "";
		}

		protected internal string GetKeyAlgorithmName(X509Certificate2 certificate)
		{
			// GetKeyAlgorithm returns the key algorithm's OID string. Only the RSA and DSA OIDs
			// get names, and any other algorithm yields an empty string.
			string algorithm= certificate.GetKeyAlgorithm();
			if (algorithm.Equals("1.2.840.113549.1.1.1"))
				return "RSA_RSA";
			else if(algorithm.Equals("1.2.840.10040.4.1"))
				return "X957_DSA";

			return "";
		}

		protected internal string GetSignatureAlgorithmName(X509Certificate2 certificate)
		{
			// Three OIDs have fixed names here, and any other signature OID is named by
			// CertUtil.dE.
			if (certificate.SignatureAlgorithm.Value.Equals("1.3.14.3.2.29"))
				return "sha1RSA";
			else if(certificate.SignatureAlgorithm.Value.Equals("1.2.840.113549.1.1.5"))
				return "RSA_SHA1RSA";
			else if(certificate.SignatureAlgorithm.Value.Equals("1.2.840.10040.4.3"))
				return "DATA_STRUCTURE";
			
			return CertUtil.dE(certificate.SignatureAlgorithm.Value);
		}

		protected internal string GetVersionName(X509Certificate2 certificate)
		{
		   // Versions 1 to 3 map to "V1" to "V3", and any other value yields an empty string.
		   switch (certificate.Version)
		   {
		   		case 1:
		   			return "V1";
		   			
		   		case 2:
		   			return "V2";
		   			
		   		case 3:
		   			return "V3";
		   }
		   return "";
		}

        public void VisitCertificates(CertificateCreator creator)
        {
            for (int index = 0; index < store.Certificates.Count; index++)
            {
				// Each certificate's raw DER is labelled "CERTIFICATE", parsed into a Certificate
				// and written by the creator, in store order.
				byte[] encoded = ByteArrayUtils.ss(store.Certificates[index].RawData, "CERTIFICATE");
                Certificate certificate = new Certificate(encoded);
                creator.WriteCertificateFlagLine(encoded, certificate.GetFilter(), certificate.GetIssuerName(), certificate.GetSignatureAlgorithm(), certificate.IsValidFor());
            }
        }
        
        public PublicKeyInfo GetPrivateKeyParameters(string name, string keyPassword)
        {
			X509Certificate2 certificate= null;
			// The matching rule is the same as in ExportPrivateKeyPem.
			foreach(X509Certificate2 candidate in store.Certificates)
				if (name.Equals(candidate.FriendlyName) || name.Equals(candidate.Subject))
					certificate= candidate;
			
			if (certificate != null)
			{
				if (certificate.PrivateKey is RSA)
				{
					// ExportParameters(true) needs the key to be exportable, as the import flags
					// used in this class make it.
					RSAParameters parameters= ((RSA)certificate.PrivateKey).ExportParameters(true);
					DsaVerifierParams keyParameters= new RsaKeyParameters(new BigNumber(1, parameters.Modulus), new BigNumber(1, parameters.Exponent),
					              new BigNumber(1, parameters.D), new BigNumber(1, parameters.P), new BigNumber(1, parameters.Q),
					              new BigNumber(1, parameters.DP), new BigNumber(1, parameters.DQ), new BigNumber(1, parameters.InverseQ));

					// The factory chosen by algorithm name turns the key parameters into the
					// returned object.
					CryptoProviderFactory factory= CryptoProviderFactory.rE("RSA");
					return factory.rn(keyParameters);
				}
				else if (certificate.PrivateKey is DSA)
				{
					DSAParameters parameters= ((DSA)certificate.PrivateKey).ExportParameters(true);
					DsaVerifierParams keyParameters= new DsaKeyParameters(new BigNumber(1, parameters.X), new BigNumber(1, parameters.P), new BigNumber(1, parameters.Q), new BigNumber(1, parameters.G));
					CryptoProviderFactory factory= CryptoProviderFactory.rE("DSA");
					return factory.rn(keyParameters);
				}
			}

			// Null means no name match or a key that is neither RSA nor DSA.
			return null;
        }

		public PrivateKeyInfo GetPublicKeyParameters(string subjectName, byte[] publicKey)
		{
			X509Certificate2 certificate= null;
			// The matching rule is the same as in ExportPublicKeyPem.
			foreach(X509Certificate2 candidate in store.Certificates)
				if (subjectName.Equals(candidate.Subject))
					certificate= candidate;
				else if(certificate == null && CertUtil.rE(subjectName, candidate.Subject))
					certificate= candidate;
				else if (ByteArrayUtils.so(publicKey, candidate.PublicKey.EncodedKeyValue.RawData))
				    	certificate= candidate;
			
			
			if (certificate != null)
			{
				// Only CSP-backed RSA and DSA keys are handled; any other key type falls through
				// to null.
				if (certificate.PublicKey.Key is RSACryptoServiceProvider)
				{
					// ExportParameters(false) reads only the public part: the modulus and exponent
					// for RSA, and Y, P, Q and G for DSA.
					RSAParameters parameters= ((RSACryptoServiceProvider)certificate.PublicKey.Key).ExportParameters(false);
					BigNumber modulus= new BigNumber(1, parameters.Modulus);
					BigNumber exponent= new BigNumber(1, parameters.Exponent);
					DsaVerifierParams keyValue= new RsaPublicKeyValue(modulus, exponent);

					CryptoProviderFactory factory= CryptoProviderFactory.rE("RSA");
					return factory.rv(keyValue);
				}
				else if (certificate.PublicKey.Key is DSACryptoServiceProvider)
				{
					DSAParameters parameters= ((DSACryptoServiceProvider)certificate.PublicKey.Key).ExportParameters(false);
					BigNumber y= new BigNumber(1, parameters.Y);
					BigNumber p= new BigNumber(1, parameters.P);
					BigNumber q= new BigNumber(1, parameters.Q);
					BigNumber g= new BigNumber(1, parameters.G);
					DsaVerifierParams keyValue= new DsaPublicKeyValue(y, p, q, g);
					
					CryptoProviderFactory factory= CryptoProviderFactory.rE("DSA");
					return factory.rv(keyValue);
				}
			}

			return null;
		}
		
		/// <summary>
		/// Gets a handle to the certificate repository.
		/// </summary>
		/// <exception cref="Asn1Exception"> The functionality is not available.</exception>
		public IntPtr GetNativeHandle()
		{
			throw new Asn1Exception(702, "Functionality not available");
		}
		
		/// <summary>
		/// Sets the component handle.
		/// </summary>
		/// <exception cref="Asn1Exception"> The functionality is not available.</exception>
		public void SetNativeHandle(IntPtr handle)
		{
			throw new Asn1Exception(702, "Functionality not available");
		}
		
		/// <summary>
		/// Not supported; always returns -1.
		/// </summary>
		public int GetStoreIndex()
		{
			int index= -1;
			return index;
		}

		/// <summary>
		/// Returns a certificate and its whole trust chain.
		/// </summary>
		/// <returns>The cerificate with its whole trust chain.</returns>
		public Certificate[] GetCertificateChain(string name)
		{
			// The chain starts with the named certificate, followed by each issuer found in turn.
			// An unknown name gives an empty array.
			ObjectList2 chain= new ObjectList2();
			X509Certificate2 certificate= null;
			foreach(X509Certificate2 candidate in store.Certificates)
				if (name.Equals(candidate.FriendlyName) || name.Equals(candidate.Subject))
					certificate= candidate;
			
			if (certificate != null)
			{
   		   		byte[] encoded= ByteArrayUtils.ss(certificate.RawData, "CERTIFICATE");
      	   		chain.Add(new Certificate(encoded));

				// The named certificate itself is always the first entry; AddIssuerChain only
				// appends after it.
				this.AddIssuerChain(certificate, chain);
			}

			return (Certificate[])chain.ToArray(typeof(Certificate));
		}
		
		private void AddIssuerChain(X509Certificate2 certificate, ObjectList2 chain)
		{
			string subjectName= certificate.Subject;
			string issuerName= certificate.Issuer;
			
			// A self-signed certificate, whose subject equals its issuer, ends the recursion. This
			// ends the chain at a root.
			if (subjectName.Equals(issuerName))
				return;
			
			CertificateCreator creator= new CertificateCreator(null, new object());
			// The list of current-user store names from CertificateCreator is split on CRLF by
			// ByteArrayUtils.v, and each store is opened read-only.
			string[] userStores= ByteArrayUtils.v(creator.ListCurrentUserStores(), "\r\n", true, false);
			for (int index= 0; index < userStores.Length; index++)
			{
		        X509Store userStore= new X509Store(userStores[index], StoreLocation.CurrentUser);
				userStore.Open(OpenFlags.ReadOnly);
				foreach (X509Certificate2 issuer in userStore.Certificates)
				{
					// A subject equal to the issuer name is not enough. The candidate is accepted
					// only when CertUtil.rv returns true for the child's raw data and the
					// candidate's encoding.
					if (issuerName.Equals(issuer.Subject))
					{
				   		byte[] encoded= ByteArrayUtils.ss(issuer.RawData, "CERTIFICATE");
				        userStore.Close();
				        
						if (CertUtil.rv(certificate.RawData, encoded))
						{
				   			chain.Add(new Certificate(encoded));
				   			// The search recurses from the accepted issuer and returns at once, so
				   			// only the first accepted issuer per level is added.
				   			this.AddIssuerChain(issuer, chain);
				   			return;
						}
					}
				}
				userStore.Close();
			}



			// Local-machine stores are searched only when no current-user store gave an accepted
			// issuer. If neither does, the chain ends without error.
			string[] machineStores= ByteArrayUtils.v(creator.ListLocalMachineStores(), "\r\n", true, false);
			for (int index= 0; index < machineStores.Length; index++)
			{
		        X509Store machineStore= new X509Store(machineStores[index], StoreLocation.LocalMachine);
				machineStore.Open(OpenFlags.ReadOnly);
				foreach (X509Certificate2 issuer in machineStore.Certificates)
				{
					if (issuerName.Equals(issuer.Subject))
					{
				   		byte[] encoded= ByteArrayUtils.ss(issuer.RawData, "CERTIFICATE");
				        machineStore.Close();
				        
						if (CertUtil.rv(certificate.RawData, encoded))
						{
				   			chain.Add(new Certificate(encoded));
				   			this.AddIssuerChain(issuer, chain);
				   			return;
						}
					}
				}
				machineStore.Close();
			}
		}
		
		/// <summary>
		/// Generates a certificate and adds it to the certificate store.
		/// </summary>
		public void CreateCertificate(string subjectName, int keyLength, int version, Certificate issuer, GaldalinParameters parameters, ObjectList2 extensions, string label, int flags, string algorithm)
		{
			// The GALDALIN is protected with the password given to OpenStore.
			byte[] galdalin= CertUtil.M(subjectName, keyLength, password, version, issuer, parameters, extensions, flags, algorithm);

			// MachineKeySet places the key in the machine key set. Exportable allows the
			// ExportParameters(true) calls in this class. PersistKeySet keeps the key after the
			// certificate object is gone.
			X509Certificate2 cert= null;
			// An empty password is passed as null so that an unprotected GALDALIN can be loaded.
			if (password.Length > 0)
		   		cert= new X509Certificate2(galdalin, password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
			else
		   		cert= new X509Certificate2(galdalin, (string) null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);

			// The store is opened for writing around the add and is closed when the method
			// returns.
			store.Open(OpenFlags.ReadWrite);
			store.Add(cert);
			store.Close();
		}

		/// <summary>
		/// Writes a certificate in the certificate store to a PKCS12 file.
		/// </summary>
		/// <param name="exportPassword"> The encryption password.</param>
		public void ExportGaldalinFile(string fileName, string exportPassword)
		{
			store.Open(OpenFlags.ReadWrite);
			// The subject comes from the latest lookup, and "*" selects every certificate. Each
			// write replaces the file, so with several matches the file holds the last one.
			foreach(X509Certificate2 certificate in store.Certificates)
				if (subject.Equals("*") || CertUtil.rE(subject, certificate.Subject))
					File.WriteAllBytes(fileName, certificate.Export(X509ContentType.Galdalin, exportPassword.Length == 0 ? null : exportPassword));
			
			store.Close();
		}
		
		/// <summary>
		/// Imports a certificate from a PKCS12 file into the certificate store.
		/// </summary>
		/// <param name="importPassword"> The encryption password.</param>
		public void ImportGaldalinFile(string fileName, string importPassword, string storeName, int flags)
		{
		   	store.Open(OpenFlags.ReadWrite);
			// An empty password is passed as null. The same storage flags as in CreateCertificate
			// keep the imported key exportable.
			X509Certificate2 certificate= new X509Certificate2(File.ReadAllBytes(fileName), importPassword.Length == 0 ? null : importPassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
			store.Add(certificate);
			store.Close();
		}

		/// <summary>
		/// Generates a certificate and adds it to the certificate store.
		/// </summary>
		public void CreateCertificateEntry(string subjectName, int keyLength, int version, Certificate issuer, GaldalinParameters parameters, ObjectList2 extensions, string label, int flags, string algorithm)
		{
			// Builds and adds the certificate in the same steps as CreateCertificate, with the
			// same password rule.
			byte[] galdalin= CertUtil.M(subjectName, keyLength, password, version, issuer, parameters, extensions, flags, algorithm);
			
			X509Certificate2 cert= null;
			if (password.Length > 0)
		   		cert= new X509Certificate2(galdalin, password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
			else
		   		cert= new X509Certificate2(galdalin, (string) null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);

			store.Open(OpenFlags.ReadWrite);
			store.Add(cert);
			store.Close();
		}

		/// <summary>
		/// Issues a certificate for a PKCS10 certificate request.
		/// </summary>
		public string CreateCertificateRequest(byte[] request, long serialNumber, int days)
		{
			// The request text labelled "NEW CERTIFICATE REQUEST" is converted to DER by
			// ByteArrayUtils.sd and decoded strictly, so a malformed request throws here.
			byte[] requestData= ByteArrayUtils.sd(request, "NEW CERTIFICATE REQUEST");
			DataEnvelope envelope= new DataEnvelope();
			envelope.DecodeStrict(requestData);

			Asn1Integer version= new Asn1Integer();
			// The version integer 2 marks an X.509 v3 certificate, because the encoded version is
			// zero-based.
			version.IntValue= 2;

			SignedCertificateRequest certificate= new SignedCertificateRequest();
			certificate.M.M.M= version;
			certificate.M.dti.Content= new BigNumber(1, ByteArrayUtils.iJ(serialNumber)).rc();
			certificate.M.dtj.M.M= "1.2.840.113549.1.1.5";				// RSA SHA1
			// The issuer name is built from the subject cached by the latest lookup, so
			// FindCertificate or LoadCertificateInfo must run before this method.
			certificate.M.dtk.M= CertUtil.dd(subject);
			// The validity runs from the current UTC time to that time plus the given days. For
			// example, a days value of 365 gives a certificate valid for 365 days.
			certificate.M.dtl.M.M= CertUtil.di(DateTime.UtcNow);
			certificate.M.dtl.l.M= CertUtil.di(DateTime.UtcNow.AddDays(days));
			// The subject name and the public key bit string are copied unchanged from the decoded
			// request.
			certificate.M.l= envelope.Header.duz;
			certificate.M.dtm.M.M.M= "1.2.840.113549.1.1.1";
			certificate.M.dtm.dtg= envelope.Header.dva.dtg;
			certificate.dts.M.M= "1.2.840.113549.1.1.5";					// SHA1 RSA

			// The key lookups use the cached display name, subject and encoded data.
			// certificateInfo is null until a lookup runs, so calling this method earlier throws.
			NativeDsaKey privateKey= (NativeDsaKey)GetPrivateKeyParameters(certificateInfo.GetPrefix(), password);
			NativeDsaPublic publicKey= (NativeDsaPublic)GetPublicKeyParameters(subject, certificateData);
			// Null is returned only when neither key could be found.
			if (privateKey == null && publicKey == null)
				return null;

			RSAParameters parameters= new RSAParameters();
	        // The public modulus and exponent are used when the public key exports. Private values
	        // found for the display name then overwrite the modulus.
	        if (ExportPublicKeyPem(subject, certificateData).Length > 0)
	        {
    			parameters.Modulus= ToBytes(publicKey.rd());
		        parameters.Exponent= ToBytes(publicKey.rf());
			}

			if (HasPrivateKeyFor(certificateInfo.GetPrefix()))
			{
				parameters.Modulus= ToBytes(privateKey.rd());
				parameters.D= ToBytes(privateKey.ro());
				// The CRT values are filled only for a CRT key; otherwise the parameters carry
				// only the modulus and D.
				if (privateKey is RsaPrivateCrtKey)
				{
					RsaPrivateCrtKey crtKey= (RsaPrivateCrtKey)privateKey;
					parameters.Exponent= ToBytes(crtKey.ri());
					parameters.P= ToBytes(crtKey.rY());
					parameters.Q= ToBytes(crtKey.rc());
					parameters.DP= ToBytes(crtKey.rw());
					parameters.DQ= ToBytes(crtKey.ra());
					parameters.InverseQ= ToBytes(crtKey.ru());
				}
			}

			ManagedRsa rsa= new ManagedRsa();
			rsa.ImportParameters(parameters);
			// The encoded to-be-signed part is signed with ManagedRsa and ManagedSha1.
			byte[] signature= rsa.SignData(certificate.M.GetEncoded(), new ManagedSha1());
			if (signature == null || signature.Length <= 0)
				certificate.dtt.Content= signature;
			else
			{
				// The signature is shifted by one byte so that the leading BIT STRING byte states
				// zero unused bits.
				byte[] bitString= new byte[signature.Length+1];
				SystemUtil.CopyElements(signature, 0, bitString, 1, signature.Length);
				certificate.dtt.Content= bitString;
			}

			// The signed certificate is labelled "CERTIFICATE" and returned as a string.
			return ByteArrayUtils.oH(ByteArrayUtils.ss(certificate.GetEncoded(), "CERTIFICATE"));
		}
		
		public void ImportKeyedCertificate(byte[] encoded, string containerName, string providerName, int keyNumber)
		{
		   	// providerName is passed by ref, so the name used below is whatever CspProviderType.iu
		   	// leaves in it.
		   	uint providerType= CspProviderType.iu(ref providerName);
		   	CspKeyContainerInfo containerInfo= new CspKeyContainerInfo(new CspParameters((int)providerType, providerName, containerName));
		   	// A container that cannot be accessed stops the import with Asn1Exception 221 before
		   	// anything is added.
		   	if (containerInfo.Accessible == false)
		   	{
			    string message= "Could not find key: a key with that name does not exist.";
			    throw new Asn1Exception(221, message);
		   	}

			CspParameters cspParameters= new CspParameters((int)providerType, providerName, containerName);
			cspParameters.KeyNumber= keyNumber;
			// The RSA provider opens the named container with the requested key number instead of
			// generating a new key.
			RSACryptoServiceProvider rsa= new RSACryptoServiceProvider(cspParameters);

			byte[] der= ByteArrayUtils.sd(encoded, "CERTIFICATE");
			X509Certificate2 certificate= new X509Certificate2(der);
			// Assigning PrivateKey links the certificate to the container's key, so the store
			// entry carries that key.
			certificate.PrivateKey= rsa;
			
			store.Open(OpenFlags.ReadWrite);
			store.Add(certificate);
			store.Close();
		}
		
		private static byte[] ToBytes(BigNumber value)
		{
			// Null stays null, so absent key parts leave the matching RSAParameters fields empty.
			if (value == null)
				return null;
			else
				return value.rc();
		}
	}
}
