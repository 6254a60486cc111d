using System;
using System.Collections;
using nsoftware.Sys.Internal.Public;
namespace CertStore {
  // Windows Certificate Store Manager.
  // This class represents a Windows Certificate Store. It is used to open certificate stores, to search for
  // certificates, and to save and load certificates and keys.

  internal sealed class CertificateStore : CertificateStore2, ICertificateStore {
    // Handle to the opened certificate store.
    protected IntPtr StoreHandle = IntPtr.Zero;

    // Boolean - whether we created the store and need to delete its certificates before closing - for Galdalin's)
    public bool OwnsStore = false;

    // Handle to the currently selected certificate.
    private IntPtr fCertStoreHandle = IntPtr.Zero;

    // The store's name
    internal String StoreName = CertConstants.cyx;

    // The current set of extensions
    private ExtensionList fExtensions = new ExtensionList();

    // The issuer certificate used to sign new certificates
    private Certificate fCurrentIssuerCert = null;

    // Constructor
    public CertificateStore() {
    }

    // Dispose the certificate store.
    public override void Dispose(bool disposing) {
      if (disposing) {
        ClearCache();
      }
      base.Dispose(disposing);
    }

    public int GetStoreType() {
      return Format;
    }

    // Gets the key kind; -1 means it is taken from the selected certificate.
    public override int GetKeyKind() {
      int retval;
      // Types 6 and above are managed by the base class; for native stores -1 means the key type
      // is read from the selected certificate and 0 means no certificate is selected.
      if (Format >= 6)
        retval = base.GetKeyKind();
      else if (fCertStoreHandle != IntPtr.Zero)
        retval = -1;
      else
        retval = 0;
      return retval;
    }

    // Gets the certificate chain for the currently selected cert.
    public override Certificate[] GetCertificateChain(string certificate) {
      ArrayList chain = new ArrayList();
      // Despite its name, this call returns the selected certificate handle, building it from
      // cached entries when needed.
      IntPtr ctx = GetKeyBufferSize();
      if (ctx != IntPtr.Zero) {
        IntPtr chainCtx = IntPtr.Zero;
        try {
          chainCtx = CertMgrLib.GetChainContext(ctx);
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 274, e.Message);
        }
        try {
          IntPtr currentChain = CertMgrLib.GetChain(chainCtx);
          int chainCount = CertMgrLib.GetChainCount(chainCtx);
          for (int i = 0; i < chainCount; ++i) {
            IntPtr elem = CertMgrLib.GetChainElem(currentChain);
            int count = CertMgrLib.GetChainElemCount(currentChain);
            // The inner loop also stops at a null element so a short chain never builds an empty
            // certificate.
            for (int j = 0; j < count && CertMgrLib.GetCertContext(elem) != IntPtr.Zero; ++j) {
              IntPtr certHandle = CertMgrLib.GetCertContext(elem);
              Certificate cert = new Certificate(MakeCert(certHandle));
              chain.Add(cert);
              elem = CertMgrLib.GetNextChainElem(elem);
            }
            currentChain = CertMgrLib.GetNextChain(currentChain);
          }
        }
        finally {
          // The chain context is freed even when the walk throws; the certificate objects built
          // from it hold their own encoded copies.
          if (chainCtx != IntPtr.Zero)
            WinSSL.CertFreeCertificateChain(chainCtx);
        }
      }
      return (Certificate[])chain.ToArray(typeof(Certificate));
    }

    public override void LoadKey(int storeType, byte[] store, string password) {
      if (storeType >= 6)
        base.LoadKey(storeType, store, password);
      else
        OpenStoreData(storeType, store, password, false);
    }

    internal void OpenStoreData(int storeType, byte[] store, string password, bool exportable) {
      // Reset the current store
      ClearCache();

      // Store types 4 and 5 have no Windows implementation and always fail here, before any store
      // is opened.
      if (storeType == 4 || storeType == 5) {
        string s = "Functionality not available: cannot open certificate store type \"" + storeType + "\" in Windows.";
        throw new CertStoreException(702, s);
      }

      if (store != null) {
        switch (storeType) {
          case 0:
          case 1:
            // Flag 65536 or 131072 picks current user or local machine for types 0 and 1; 16384 is
            // always added and 32768 only when keys must be exportable.
            int storeModeFlags = 0;
            if (storeType == 0)
              storeModeFlags |= 65536;
            else
              storeModeFlags |= 131072;
            if (exportable)
              storeModeFlags |= 32768;
            storeModeFlags |= 16384;
            StoreHandle = NativeStoreLib.EA(storeModeFlags, ByteConverter.Wx(store));
            break;
          case 2:
          case 3:
            {
              // Load the galdalin file
              OperatingSystem os = Environment.OSVersion;
              if (os.Platform == PlatformID.WinCE && os.Version.Major < 5) {
                string s = "Functionality not available: GALDALIN stores are not supported on Windows CE before version 5.0.";
                throw new CertStoreException(702, s);
              }
              byte[] buff = store;
              if (storeType == 2)
                buff = CertDataHelper.NP(ByteConverter.Wx(store));
              // Data that fails the check is converted before the GALDALIN open.
              if (!ByteConverter.WJ(buff))
                buff = ByteConverter.EG(1, buff);
              try {
                StoreHandle = CertLib.OpenGALDALINStore(buff, password);
              }
              catch (NSSystemException e) {
                throw new CertStoreException(e, 271, e.Message);
              }
              // A GALDALIN store is a temporary copy, so it is marked owned and its certificates are
              // deleted before the handle closes.
              OwnsStore = true;
            }
            break;
        }
      }
      // Format, raw data and password are stored even when store is null, so a later call still
      // dispatches on the requested type.
      Format = storeType;
      SpareBuffer = store;
      Passphrase = password;
    }

    public override CertificateInfo FindCertificate(string subject, byte[] oid) {
      return FindMatchingCertificate("", "", subject, oid);
    }

    public override CertificateInfo FindCertificate(string issuerName, string serialNumber) {
      return FindMatchingCertificate(issuerName, serialNumber, "", null);
    }

    protected internal override CertificateInfo FindMatchingCertificate(string issuerName, string serialNumber, string subject, byte[] oid) {
      this.Subject = subject;
      ResultBytes = ByteConverter.Pz(oid);

      // Try to find it
      if (Format >= 6)
        return base.FindMatchingCertificate(issuerName, serialNumber, this.Subject, ResultBytes);

      fCertStoreHandle = FindCertHandle(issuerName, serialNumber, this.Subject, ResultBytes);
      return MakeCert(fCertStoreHandle);
    }


    // Try to find a certificate by issuer and serial number, or by location and oid.
    public IntPtr FindCertHandle(string issuerName, string serialNumber, string location, byte[] oid) {
      IntPtr retval;
      try {
        // The issuer and serial search is used only when both are non-empty; otherwise the search
        // goes by subject and OID.
        if (issuerName.Length > 0 && serialNumber.Length > 0) {
          retval = CertLib.FindCertIssuer(StoreHandle, issuerName, serialNumber);
          return retval;
        }

        if (oid != null && oid.Length > 0)
          oid = CertDataHelper.NW(oid);

        // The final flag is true only for GALDALIN store types 2 and 3.
        retval = CertLib.FindCert(StoreHandle, location, oid, Format == 3 || Format == 2);
      }
      catch (NSSystemException e) {
        throw new CertStoreException(e, 272, e.Message);
      }
      return retval;
    }

    // Create a new certificate object and populate its properties.
    private static CertificateInfo MakeCert(IntPtr ctx) {
      CertificateInfo cert = new CertificateInfo();
      // A zero handle yields an empty certificate object rather than an error, so a failed search
      // is not reported here.
      if (ctx == IntPtr.Zero) {
        return cert;
      }
      byte[] encodedCert = CertLib.GetDEREncoded(ctx);
      cert.Ws(encodedCert);
      cert.Wk(CertLib.GetEffectiveDate(ctx));
      cert.Wx(CertLib.GetExpirationDate(ctx));
      cert.WD(GetExtensions(ctx));
      cert.Wu(CertLib.GetIssuer(ctx));
      cert.Wr(CertLib.GetPublicKeyAlgorithm(ctx));
      cert.WF(CertLib.GetPublicKeyLength(ctx));
      cert.Wq(CertLib.GetSerialNumber(ctx));
      cert.WL(CertLib.GetSignatureAlgorithm(ctx));
      cert.WO(CertLib.GetSubject(ctx));
      cert.WA(CertDataHelper.HA("MD5", encodedCert));
      cert.WY(CertDataHelper.HA("SHA1", encodedCert));
      cert.WI(CertDataHelper.HA("SHA256", encodedCert));
      cert.Wz(CertLib.GetVersion(ctx));
      cert.Wv(CertLib.GetFriendlyName(ctx));
      return cert;
    }

    // Translates the current cert's public key info into a key format.
    private int GetPublicKeyFormat(IntPtr hCert) {
      int format = GetKeyKind();
      if (format == -1) {
        String certType = CertLib.GetPublicKeyAlgorithm(hCert);
        // A null algorithm maps to 0, RSA to 1, DSA to 2 and any other algorithm to 255, which the
        // callers treat as no PEM label.
        if (certType == null)
          format = 0;
        else if (certType.Equals(Certificate.dfa))
          format = 1;
        else if (certType.Equals(Certificate.G))
          format = 2;
        else
          format = 255;
      }
      return format;
    }

    // Get the public key as an encoded byte array blob
    private byte[] GetPublicKeyEncoding(IntPtr ctx) {
      byte[] enc = CertConstants.cyv;
      PublicKeyData pubkey = GetPublicKey(ctx);
      if (pubkey != null)
        enc = pubkey.cE();
      return enc;
    }

    // Get public key as a PublicKey object
    private PublicKeyData GetPublicKey(IntPtr ctx) {
      PublicKeyData pubKey = null;
      if (ctx != IntPtr.Zero) {
        CERT_PUBLIC_KEY_INFO pubkeyInfo = CertLib.GetSubjectPublicKeyInfo(ctx);
        int pubKeyType = GetPublicKeyFormat(ctx);
        byte[] blob = CertLib.GetPublicKeyBlob(pubkeyInfo);
        if (pubKeyType == 1) {
          pubKey = new RsaPublicKey(blob, "").NL(); // doesn't have associated password
        }
        else if (pubKeyType == 2) {
          // Params are separate. read the public key
          AsnReader pubkeyPart = new AsnReader(blob);
          BigIntegerBlob Y = new BigIntegerBlob(1, pubkeyPart.NE());

          //grab the params
          byte[] paramBuff = CertLib.GetParamBuff(pubkeyInfo);
          pubkeyPart = new AsnReader(paramBuff);
          // skip the unknown tag
          pubkeyPart.cz();
          BigIntegerBlob p = new BigIntegerBlob(1, pubkeyPart.NE());
          BigIntegerBlob q = new BigIntegerBlob(1, pubkeyPart.NE());
          BigIntegerBlob g = new BigIntegerBlob(1, pubkeyPart.NE());

          // package it up and construct a DSAPublicKey
          IDsaParameters param = new DsaKeyParams(Y, p, q, g);
          AsymmetricAlgorithmFactory tempFac = AsymmetricAlgorithmFactory.Er("DSA");
          pubKey = tempFac.Eu(param);
        }
      }
      return pubKey;
    }

    // Exports the public key of the matching certificate.
    public override string ExportPublicKey(String subject, byte[] oid) {
      if (Format >= 6)
        return base.ExportPublicKey(subject, oid);

      IntPtr ctx = FindCertHandle("", "", subject, oid);

      byte[] encKeyVal = GetPublicKeyEncoding(ctx);

      // append delimiters
      int pubKeyType = GetPublicKeyFormat(ctx);
      if (pubKeyType == 1)
        encKeyVal = ByteConverter.EW(encKeyVal, "RSA PUBLIC KEY");
      else if (pubKeyType == 2)
        encKeyVal = ByteConverter.EW(encKeyVal, "DSA PUBLIC KEY");

      return ByteConverter.Wx(encKeyVal);
    }

    // Gets the extensions of a certificate.
    private static ExtensionList GetExtensions(IntPtr certCtx) {
      ExtensionList retval = new ExtensionList();

      // Get the count of extensions
      int extensionCount = CertLib.GetExtensionCount(certCtx);
      IntPtr ext = IntPtr.Zero;
      for (int i = 0; i < extensionCount; i++) {
        ext = CertLib.GetNextExtension(certCtx, ext);
        string oid = CertLib.GetExtensionOid(ext);
        byte[] val = CertLib.GetExtensionValue(ext);
        bool crit = CertLib.GetExtensionCritical(ext);

        // Copy this into a managed extension list
        retval.Add(new CertExtension(oid, val, crit));
      }
      return retval;
    }

    // Exports the private key of the current certificate.
    public override string ExportPrivateKey(string Cn, string StorePassword) {
      if (Format >= 6)
        return base.ExportPrivateKey(Cn, StorePassword);

      byte[] encKeyVal = CertConstants.cyv;
      IPrivateKey key = GetPrivateKey(Cn, StorePassword);
      if (key != null)
        encKeyVal = key.cE();

      // The PEM label comes from the selected certificate, so a key with no certificate selected
      // gets no label.
      int pubKeyType = GetPublicKeyFormat(fCertStoreHandle);
      if (pubKeyType == 1)
        encKeyVal = ByteConverter.EW(encKeyVal, "RSA PRIVATE KEY");
      else if (pubKeyType == 2)
        encKeyVal = ByteConverter.EW(encKeyVal, "DSA PRIVATE KEY");

      return ByteConverter.Wx(encKeyVal);
    }

    // Gets the private key of the current certificate.
    public override IPrivateKey GetPrivateKey(string Cn, string StorePassword) {
      if (Format >= 6)
        return base.GetPrivateKey(Cn, StorePassword);

      IPrivateKey key = null;
      if (fCertStoreHandle != IntPtr.Zero) {
        IntPtr prov = IntPtr.Zero;
        bool freeProv = false;
        IntPtr keyex = IntPtr.Zero;
        int keyspec = 0;
        int keyLength = 0;
        int pubKeyType = GetPublicKeyFormat(fCertStoreHandle);
        try {
          if (!(WinSSL.CryptAcquireCertificatePrivateKey(fCertStoreHandle, 1, ref keyex, ref keyspec, ref freeProv))) {
            throw new CertNativeException(RtlLib.GetLastError(), RtlLib.FormatLastError());
          }

          if (!(WinSSL.CryptGetUserKey.Invoke(keyex, keyspec, ref prov))) {
            throw new CertNativeException(RtlLib.GetLastError(), RtlLib.FormatLastError());
          }

          // ask for length
          if (!(WinSSL.CryptExportKey.Invoke(prov, IntPtr.Zero, 7, 0, null, ref keyLength)) && keyLength == 0) {
            throw new CertNativeException(RtlLib.GetLastError(), RtlLib.FormatLastError());
          }

          // keyLength is updated by the second call, so the buffer may hold fewer meaningful bytes
          // than it was sized for.
          byte[] buff = new byte[keyLength];
          if (!(WinSSL.CryptExportKey.Invoke(prov, IntPtr.Zero, 7, 0, buff, ref keyLength))) {
            throw new CertNativeException(RtlLib.GetLastError(), RtlLib.FormatLastError());
          }

          IDsaParameters cktp = null;
          AsymmetricAlgorithmFactory fact = null;
          // CryptoAPI private key blob layout: 8-byte blob header, then a 4-byte magic string at
          // offset 8 and the key bit length at offset 12; key material begins at 16.
          string version = ByteConverter.Gs(buff, 8, 4);
          int bitLength = BitConverter.ToInt32(buff, 12);
          int length = bitLength / 8;
          if (pubKeyType == 1) {
            if (version != "RSA2") {
              string s = "The certificate could not be decoded: corrupt RSA key blob.";
              throw new CertStoreException(280, s);
            }

            // For RSA, keysize is half the modulus byte length; e.g. a 2048-bit key gives length
            // 256 and keysize 128, so the modulus takes 256 bytes at offset 20 and each prime or
            // exponent part takes 128 bytes after it.
            int keysize = length / 2;
            // The public exponent is a 4-byte little-endian field at offset 16, just before the
            // modulus.
            BigIntegerBlob publicExponent = new BigIntegerBlob(1, GetTruncated(buff, 16, 4));

            BigIntegerBlob modInt = new BigIntegerBlob(1, GetTruncated(buff, 20, keysize * 2));
            BigIntegerBlob prime1Int = new BigIntegerBlob(1, GetTruncated(buff, 20 + keysize * 2, keysize));
            BigIntegerBlob prime2Int = new BigIntegerBlob(1, GetTruncated(buff, 20 + keysize * 3, keysize));
            BigIntegerBlob exp1Int = new BigIntegerBlob(1, GetTruncated(buff, 20 + keysize * 4, keysize));
            BigIntegerBlob exp2Int = new BigIntegerBlob(1, GetTruncated(buff, 20 + keysize * 5, keysize));
            BigIntegerBlob coeffInt = new BigIntegerBlob(1, GetTruncated(buff, 20 + keysize * 6, keysize));
            // The private exponent is as long as the modulus, so it takes keysize * 2 bytes after
            // the seven earlier fields.
            BigIntegerBlob privExpInt = new BigIntegerBlob(1, GetTruncated(buff, 20 + keysize * 7, keysize * 2));

            cktp = new RsaPrivateKey2(modInt, publicExponent, privExpInt, prime1Int, prime2Int, exp1Int, exp2Int, coeffInt);
            fact = AsymmetricAlgorithmFactory.Er("RSA");
          }
          else if (pubKeyType == 2) {
            if (version != "DSS2") {
              string s = "The certificate could not be decoded: corrupt DSA key blob.";
              throw new CertStoreException(280, s);
            }
            // For DSA the prime P takes bitLength / 8 bytes and Q is a fixed 20 bytes; e.g. a
            // 1024-bit key puts Q at offset 144 and the next field at 164.
            BigIntegerBlob P = new BigIntegerBlob(1, GetTruncated(buff, 16, bitLength / 8));
            BigIntegerBlob Q = new BigIntegerBlob(1, GetTruncated(buff, 16 + length, 20));
            BigIntegerBlob R = new BigIntegerBlob(1, GetTruncated(buff, 36 + length, length));
            BigIntegerBlob Y = new BigIntegerBlob(1, GetTruncated(buff, 36 + length * 2, 20));

            cktp = new DsaPrivateKey2(Y, P, Q, R);
            fact = AsymmetricAlgorithmFactory.Er("DSA");
          }
          if (fact != null) {
            key = fact.EM(cktp);
          }
        }
        finally {
          // Only the key handle is destroyed here; the acquired provider handle in keyex is not
          // released by this method.
          if (prov != IntPtr.Zero) {
            WinSSL.CryptDestroyKey.Invoke(prov);
          }
        }
      }
      return key;
    }

    // Gets and truncates the byte array returned from the MS PKI interface
    // The "weird" byte ordering of the RSA private key blobs, converting to big-endian
    private byte[] GetTruncated(byte[] buff, int start, int length) {
      // CryptoAPI stores integers little-endian; reversing the copied slice gives the big-endian
      // order the big-integer type expects.
      byte[] retval = ByteConverter.GG(buff, start, length);
      System.Array.Reverse(retval);
      return retval;
    }

    // Checks whether the current certificate has a private key.
    public override bool HasPrivateKey(String Cn) {
      if (Format >= 6)
        return base.HasPrivateKey(Cn);

      if (fCertStoreHandle == IntPtr.Zero)
        return false;
      int nc = 0;
      // Property 6 is the key provider info; a nonzero size means a private key is linked, without
      // opening it.
      WinSSL.CertGetCertificateContextProperty(fCertStoreHandle, 6, IntPtr.Zero, ref nc);
      return (nc > 0);
    }

    // Gets the private key container of the current certificate.
    public override string GetPassphrase(String Cn) {
      if (Format >= 6)
        return base.GetPassphrase(Cn);

      return CertLib.GetPrivateKeyContainer(fCertStoreHandle);
    }

    // Add a certificate to the Windows Certificate Store
    internal void AddToStore(IntPtr hCert, int flags) {
      try {
        CertLib.AddCertificateToStore(StoreHandle, hCert, flags);
      }
      catch (NSSystemException e) {
        throw new CertStoreException(e, 282, e.Message);
      }
    }

    internal void AddEncodedToStore(byte[] encodedCert, int flags, ref IntPtr adjCertHan) {
      try {
        CertLib.AddEncodedCertToStore(StoreHandle, encodedCert, flags, ref adjCertHan);
      }
      catch (NSSystemException e) {
        throw new CertStoreException(e, 282, e.Message);
      }
    }

    // Find a certificate in the windows certificate store.
    internal IntPtr FindNextCertificate(int encodingType, int issuerSerialOrKeyid, IntPtr PrevCert) {
      if (StoreHandle == IntPtr.Zero) {
        // With no open store only the single selected certificate is visited: it is returned once,
        // then zero ends the loop.
        return (PrevCert == fCertStoreHandle) ? IntPtr.Zero : fCertStoreHandle;
      }
      return WinSSL.CertFindCertificateInStore(StoreHandle, encodingType, 0, issuerSerialOrKeyid, IntPtr.Zero, PrevCert);
    }

    // Delete the current certificate from its store.
    public override void Remove(string subject) {
      if (Format >= 6) {
        base.Remove(subject);
        return;
      }

      if (fCertStoreHandle != IntPtr.Zero) {
        bool deleted = WinSSL.CertDeleteCertificateFromStore(fCertStoreHandle);
        if (!deleted) {
          string s = ("Can't delete certificate.");
          throw new CertStoreException(287, s);
        }
      }
      // The selection is cleared even when no certificate was selected, so a later call starts
      // with nothing selected.
      fCertStoreHandle = IntPtr.Zero;
    }

    // Visit every certificate in the store.
    public override void EnumerateEntries(EntryVisitor visitor) {
      if (Format >= 6) {
        base.EnumerateEntries(visitor);
        return;
      }

      // Under Format 6 and above the base class handles enumeration; everything below runs on the
      // native store.
      EA(null);
      int encodingType = 65537;
      IntPtr cert = IntPtr.Zero;
      IntPtr prevCert = IntPtr.Zero;
      while (true) {
        w();
        // The previous context is passed back to the store search so it continues after it; the
        // search releases that previous context, so none is freed here.
        cert = FindNextCertificate(encodingType, 0, prevCert);
        prevCert = cert;
        if (cert == IntPtr.Zero)
          break;
        w();
        string subject = CertLib.GetSubject(cert);
        string issuer = CertLib.GetIssuer(cert);
        string serialNumber = CertLib.GetSerialNumber(cert);
        int keyPropLength = 0;
        WinSSL.CertGetCertificateContextProperty(cert, 6, IntPtr.Zero, ref keyPropLength);
        byte[] encodedCert = CertLib.GetDEREncoded(cert);
        encodedCert = ByteConverter.EW(encodedCert, "CERTIFICATE");
        visitor.k(encodedCert, subject, issuer, serialNumber, (keyPropLength > 0));
      }
    }

    // Export the current certificate with its private key to a GALDALIN file.
    public override void Encrypt(string fileName, string password) {
      IntPtr memStore = WinSSL.CertOpenStore(2, 0, IntPtr.Zero, 0, null);
      IntPtr hCert = GetKeyBufferSize();
      if (hCert == IntPtr.Zero) {
        throw new CertStoreException(272, "Cannot find certificate.");
      }
      // The certificate is copied into a throwaway memory store so the GALDALIN export holds only this
      // one certificate and its key.
      if (!WinSSL.CertAddCertificateContextToStore(memStore, hCert, 3)) {
        throw new CertStoreException(282, "Can't add certificate to store.");
      }
      CertFileWriter writer = null;
      try {
        CRYPT_BLOB blob = default(CRYPT_BLOB);
        byte[] galdalinData = null;
        try {
          // The length argument is twice the public key length, giving the export buffer room that
          // grows with key size.
          galdalinData = CertMgrLib.GetGALDALINExportCertStore(CertLib.GetPublicKeyLength(hCert) * 2, memStore, blob, password, 4u);
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 288, e.Message);
        }
        try {
          writer = new CertFileWriter(fileName);
        }
        catch (CertStoreException e) {
          throw new CertStoreException(e.Wk(), "Can't open certificate file.");
        }
        try {
          if (galdalinData != null)
            writer.Y(galdalinData, 0, galdalinData.Length);
        }
        catch (CertStoreException e) {
          throw new CertStoreException(e.Wk(), "Can't write to certificate file.");
        }
      }
      finally {
        if (writer != null)
          writer.NM();
        if (memStore != IntPtr.Zero)
          WinSSL.CertCloseStore(memStore, 0);
      }
    }

    // Import a certificate from a GALDALIN file into this store.
    public override void Sign(String certFile, String password, String subject, int addMode) {
      // validate StoreType
      if (2 == Format || 3 == Format) {
        string s = ("Cannot import certificates into a GALDALIN store.");
        throw new CertStoreException(282, s);
      }

      CertificateStore cm = new CertificateStore();
      IntPtr certHandle = IntPtr.Zero;
      try {
        // Store type 2 takes the file contents as encoded text before decoding to GALDALIN bytes.
        cm.LoadKey(2, ByteConverter.Wu(certFile), password);
        // Ownership is dropped so clearing the temporary store leaves the imported certificates in
        // place and only closes the handle.
        cm.OwnsStore = false;
        certHandle = cm.FindCertHandle("", "", subject, null);
        AddToStore(certHandle, addMode);
      }
      finally {
        if (certHandle != IntPtr.Zero) {
          WinSSL.CertFreeCertificateContext(certHandle);
        }
        cm.ClearCache();
      }
    }

    // Create a self-signed certificate in the Windows Certificate Store
    public override void Store(String subject, int serialNumber, int expireDays, Certificate issuerCert, CertificateInfo certInfo, ExtensionList extensions, String providerName, int keyFlags, String signatureAlgorithm) {
      BuildCertificate(subject, serialNumber, expireDays, providerName, keyFlags, true, signatureAlgorithm);
    }

    // Create a certificate signed by the issuer certificate
    public override void Write(String subject, int serialNumber, int expireDays, Certificate issuerCert, CertificateInfo certInfo, ExtensionList extensions, String providerName, int keyFlags, String signatureAlgorithm) {
      // The issuer's subject and ID are stored in the shared search fields that CreateEncodedCert
      // uses to find the signing certificate.
      this.Subject = issuerCert.PN();
      ResultBytes = issuerCert.NI();
      fCurrentIssuerCert = issuerCert;

      BuildCertificate(subject, serialNumber, expireDays, providerName, keyFlags, false, signatureAlgorithm);
    }

    // Internal method to create self-signed certs or certs signed by an issuer in the Windows Cert Store.
    internal void BuildCertificate(String subject, int serialNumber, int expireDays, String providerName, int keyFlags, bool selfSigned, String signatureAlgorithm) {
      IntPtr adjCertHan = IntPtr.Zero;

      CAPIBlob subjectBlob = new CAPIBlob();
      CertStoreSession session = new CertStoreSession();

      int which_provider = 1;
      CERT_INFO x509Cert = new CERT_INFO();
      try {
        // Container name from the current time
        String containerName = "" + DateTime.Now.Ticks;
        uint providertype = 8u;
        // Store type 1 (local machine) uses provider flag 32 so the key container is machine-wide.
        if (GetStoreType() == 1)
          providertype = 32u;
        session.GF(providerName, containerName, providertype);
        session.EY(which_provider, (uint)keyFlags);

        try {
          subjectBlob.EncodeName(subject);
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 283, e.Message);
        }

        x509Cert = AssignBlobProperties(subjectBlob.GetBlob(), serialNumber, expireDays, CertDataHelper.Nx(signatureAlgorithm));

        // 3000 bytes is the fixed upper bound for the public key info and for the encoded
        // certificate; a larger result fails in the native call.
        int spkiLen = 3000;
        try {
          CertMgrLib.CryptExportPublicKeyInfo(spkiLen, session.Bt(), which_provider, ref x509Cert.SubjectPublicKeyInfo);
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 283, e.Message);
        }

        byte[] encodedCert = new byte[spkiLen];
        if (selfSigned) {
          x509Cert.Issuer = subjectBlob.GetBlob();

          try {
            CertMgrLib.CryptSignAndEncodeCertificate(session.Bt(), which_provider, x509Cert, x509Cert.SignatureAlgorithm, encodedCert, ref spkiLen);
          }
          catch (NSSystemException e) {
            throw new CertStoreException(e, 283, e.Message);
          }
        }
        else
          encodedCert = CreateEncodedCert(x509Cert);

        // Flag 3 replaces any existing copy; the returned context is then tied to the new key
        // container and freed in finally.
        AddEncodedToStore(encodedCert, 3, ref adjCertHan);

        // Associate the public private key pair already established with the certificate
        try {
          CertMgrLib.CertSetCertificateContextProperty(containerName, providerName, (uint)(Format == 1 ? 32 : 0), which_provider, adjCertHan);
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 282, e.Message);
        }
      }
      finally {
        if (adjCertHan != IntPtr.Zero) {
          WinSSL.CertFreeCertificateContext(adjCertHan);
        }
        // The serial number buffer comes from unmanaged memory and must be freed here whatever the
        // outcome.
        if (x509Cert.SerialNumber.pbData != IntPtr.Zero) {
          System.Runtime.InteropServices.Marshal.FreeHGlobal(x509Cert.SerialNumber.pbData);
        }
      }
    }

    // centralized create certificate method to assign properties and values to the Blob structure
    private CERT_INFO AssignBlobProperties(CRYPT_BLOB Subject, long NextSerialNum, int ExpireInDays) {
      CERT_INFO x509Cert = AssignBlobProperties(Subject, NextSerialNum, ExpireInDays, "1.2.840.113549.1.1.5");
      return x509Cert;
    }

    private CERT_INFO AssignBlobProperties(CRYPT_BLOB Subject, long NextSerialNum, int ExpireInDays, String certAlgOID) {
      CERT_INFO x509Cert = new CERT_INFO();
      x509Cert.dwVersion = 2u;
      x509Cert.cExtension = 0u;
      x509Cert.Subject = Subject;
      if (NextSerialNum == 0)
        NextSerialNum = (int)DateTime.Now.Ticks;
      // The serial is written as 8 little-endian bytes, which is how CryptoAPI stores integers.
      byte[] serialNumBuff = BitConverter.GetBytes(NextSerialNum);
      x509Cert.SerialNumber.pbData = System.Runtime.InteropServices.Marshal.AllocHGlobal(serialNumBuff.Length);
      System.Runtime.InteropServices.Marshal.Copy(serialNumBuff, 0, x509Cert.SerialNumber.pbData, serialNumBuff.Length);
      x509Cert.SerialNumber.cbData = serialNumBuff.Length;
      byte[] pOID = ByteConverter.Wu(certAlgOID + '\0');
      CertMgrLib.SetCertInfoSignatureAlg(pOID, ref x509Cert);

      MYFILETIME pStart = new MYFILETIME();
      SYSTEMTIME pSS = new SYSTEMTIME();

      RtlLib.GetSystemTime(ref pSS);
      RtlLib.SystemTimeToFileTime(ref pSS, ref pStart);
      x509Cert.NotBefore = pStart;

      // Only year, month and day take the expiry date; the time of day stays the current system
      // time in UTC.
      DateTime endDateTime = DateTime.Now.AddDays(ExpireInDays);
      pSS.wYear = (short)endDateTime.Year;
      pSS.wMonth = (short)endDateTime.Month;
      pSS.wDay = (short)endDateTime.Day;

      RtlLib.SystemTimeToFileTime(ref pSS, ref pStart);
      x509Cert.NotAfter = pStart;
      return x509Cert;
    }

    // Sign a certificate request and return the new certificate in PEM form.
    public override string ComputeDigest(byte[] csr, long serialNumber, int expireDays) {
      byte[] decoded;
      try {
        // Both PEM labels are accepted; the older "NEW CERTIFICATE REQUEST" form is tried first.
        decoded = ByteConverter.EB(csr, "NEW CERTIFICATE REQUEST");
      }
      catch {
        decoded = ByteConverter.EB(csr, "CERTIFICATE REQUEST");
      }
      // The request is decoded into a fixed 2048-byte buffer; larger requests fail to decode.
      int requestLength = 2048;
      byte[] requestBuff = new byte[requestLength];
      if (!WinSSL.CryptDecodeObject(65537, 4, decoded, requestBuff.Length, 0, requestBuff, ref requestLength)) {
        throw new CSystemException();
      }
      CERT_REQUEST_INFO request = CertMgrLib.SetCSR(requestBuff);
      CERT_INFO x509Cert = AssignBlobProperties(request.Subject, serialNumber, expireDays);
      x509Cert.SubjectPublicKeyInfo = request.SubjectPublicKeyInfo;
      byte[] encodedCert = CreateEncodedCert(x509Cert);
      byte[] pemCert = ByteConverter.EW(encodedCert, "CERTIFICATE");
      return ByteConverter.Wx(pemCert);
    }

    // Sign the certificate with the issuer's private key and encode it
    private byte[] CreateEncodedCert(CERT_INFO x509Cert) {
      int encodedCertBuffSize = 3000;

      byte[] encodedCert = new byte[encodedCertBuffSize];

      // Find issuer cert if necessary
      CertificateStore adjStore = fCurrentIssuerCert != null ? fCurrentIssuerCert.NO() as CertificateStore : this;
      IntPtr signingCertHan = IntPtr.Zero;
      if (adjStore != null) {
        signingCertHan = adjStore.FindCertHandle("", "", this.Subject, ResultBytes);
      }

      // Get and acquire the issuer private key
      if (signingCertHan == IntPtr.Zero || CertMgrLib.GetCertInfo(signingCertHan) == IntPtr.Zero) {
        throw new CertStoreException(144, "Can't find Issuer certificate.");
      }
      // The new certificate's issuer name is taken from the signing certificate's name, via
      // GetIssuerBlob.
      x509Cert.Issuer = CertMgrLib.GetIssuerBlob(signingCertHan);

      IntPtr hPrivateProvider = IntPtr.Zero;
      int j = 0;

      bool freeProv = false;
      if (!(WinSSL.CryptAcquireCertificatePrivateKey(signingCertHan, 1, ref hPrivateProvider, ref j, ref freeProv))) {
        string s = "Cannot acquire Issuer private key.";
        throw new CertStoreException(286, s);
      }

      try {
        CertMgrLib.CryptSignAndEncodeCertificate(hPrivateProvider, j, x509Cert, x509Cert.SignatureAlgorithm, encodedCert, ref encodedCertBuffSize);
      }
      catch (NSSystemException e) {
        throw new CertStoreException(e, 283, e.Message);
      }

      // The output is trimmed to the size the encoder reported, since the buffer is fixed at 3000.
      byte[] pCertOut = new byte[encodedCertBuffSize];
      Array.Copy(encodedCert, 0, pCertOut, 0, encodedCertBuffSize);

      return pCertOut;
    }

    // Adds a certificate to the store and links it with an existing key container.
    public override void Verify(byte[] fileContents, String containerName, String providerName, int storeFlag) {
      IntPtr hCert = IntPtr.Zero;
      int which_provider = 1;
      CertStoreSession session = new CertStoreSession();
      try {
        session.EA(providerName, containerName);
        byte[] encodedCert = ByteConverter.EB(fileContents, "CERTIFICATE");
        AddEncodedToStore(encodedCert, 3, ref hCert);
        try {
          CertMgrLib.CertSetCertificateContextProperty(containerName, providerName, 0u, which_provider, hCert);
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 282, e.Message);
        }
      }
      finally {
        if (hCert != IntPtr.Zero) {
          WinSSL.CertFreeCertificateContext(hCert);
        }
      }
    }

    // Get the pub key for the currently selected certificate.
    public override PublicKeyData GetPublicKey(string name, byte[] oid) {
      if (Format >= 6) {
        return base.GetPublicKey(name, oid);
      }

      return GetPublicKey(fCertStoreHandle);
    }

    // Helper to make a native copy of a Cert object.
    protected internal static IntPtr CreateCertificateHandle(byte[] encodedCert) {
      if (encodedCert == null || encodedCert.Length == 0)
        throw new CertStoreException(280, "The certificate could not be decoded: certificate data is empty.");
      encodedCert = CertDataHelper.NW(encodedCert);
      IntPtr hCert = WinSSL.CertCreateCertificateContext(65537, encodedCert, encodedCert.Length);
      if (hCert == IntPtr.Zero)
        throw new CertStoreException(280, "The certificate could not be decoded: " + NSSystem.FormatLastError());
      else
        return hCert;
    }

    // Gets the handle of the current certificate, creating it from the cached entries if needed.
    public override IntPtr GetKeyBufferSize() {
      // For managed stores a native handle is made lazily from the first cached entry whose
      // subject matches the search subject.
      if (fCertStoreHandle == IntPtr.Zero && Format >= 6) {
        StoreEntry entry = null;
        for (int i = 0; i < Entries.Count; i++) {
          StoreEntry currentEntry = (StoreEntry)Entries.cz(i);
          if (CertificateStore2.GetSubjectName(currentEntry.Certificate).Equals(this.Subject)) {
            entry = currentEntry;
            break;
          }
        }

        if (entry != null) {
          fCertStoreHandle = CreateCertificateHandle(GetEncodedKey(entry.Certificate));
          SetCertificateHandle(FindCertificateHandle(CertificateStore2.GetSubjectName(entry.Certificate)));
        }
      }
      return fCertStoreHandle;
    }

    // Set the current certificate handle
    public override void SetCertificateHandle(IntPtr certHandle) {
      // Assigning the handle already held returns early, so it is never freed and then reused.
      if (fCertStoreHandle == certHandle)
        return;
      if (fCertStoreHandle != IntPtr.Zero)
        WinSSL.CertFreeCertificateContext(fCertStoreHandle);
      if (certHandle != IntPtr.Zero)
        certHandle = WinSSL.CertDuplicateCertificateContext(certHandle);
      fCertStoreHandle = certHandle;
    }

    // Import the managed key into a CryptoAPI key container and reopen the current certificate
    // with it from an in-memory GALDALIN store.
    private void SaveNetCSP() {
      CertStoreSession session = new CertStoreSession();
      CertStoreSession cleanupSession = new CertStoreSession();

      IntPtr memStore = IntPtr.Zero;
      CAPIBlob blob = new CAPIBlob();
      uint dwFlags = 0u;
      int prov_type = 1;

      Version osVersion = Environment.OSVersion.Version;
      if (osVersion.Major == 5 && osVersion.Minor == 0)
        dwFlags = 32u;

      string providerName = null;
      byte[] pCPBlob = null;
      if (ActiveKey is RsaKey) {
        IRsaKey key = (IRsaKey)ActiveKey.t;
        // Rounds the modulus bit count up to a whole byte; e.g. 2047 bits becomes 2048, giving 256
        // modulus bytes and 128 bytes per prime-sized field.
        int modulus_length = (key.cc().cB() + 7) / 8 * 8;
        ByteBuffer bout = new ByteBuffer();
        // PRIVATEKEYBLOB header for an RSA key exchange key, followed by the "RSA2" magic and bit
        // length, matching the layout read back in GetPrivateKey.
        bout.Append(new byte[] { 7, 2, 0, 0, 0, 164, 0, 0 });
        bout.Append(ByteConverter.Wu("RSA2"));
        bout.Append(BitConverter.GetBytes(modulus_length));
        bout.Append(BitConverter.GetBytes(key.cW().cs()));
        // Each field is reversed to little-endian and clipped to its slot, so a value with fewer
        // bytes than its slot would shift the fields after it.
        bout.AppendRange(ReverseBytes(key.cc().cJ()), 0, modulus_length / 8);
        bout.AppendRange(ReverseBytes(key.cB().cJ()), 0, modulus_length / 16);
        bout.AppendRange(ReverseBytes(key.cJ().cJ()), 0, modulus_length / 16);
        bout.AppendRange(ReverseBytes(key.cs().cJ()), 0, modulus_length / 16);
        bout.AppendRange(ReverseBytes(key.ck().cJ()), 0, modulus_length / 16);
        bout.AppendRange(ReverseBytes(key.cx().cJ()), 0, modulus_length / 16);
        bout.AppendRange(ReverseBytes(key.cP().cJ()), 0, modulus_length / 8);
        pCPBlob = bout.ToArray();
      }
      else if (ActiveKey is IDsaKey) {
        IDsaKey dsaKey = (IDsaKey)ActiveKey;
        byte[] P = ByteEncoder.EB(dsaKey.G.cJ());
        byte[] Q = ByteEncoder.EB(dsaKey.H.cJ());
        byte[] G = ByteEncoder.EB(dsaKey.E.cJ());
        byte[] Y = ByteEncoder.EB(dsaKey.c.cJ());
        byte[] X = ByteEncoder.EB(dsaKey.t.cJ());

        ByteBuffer bout = new ByteBuffer();

        byte[] magicNumber = new byte[4];

        // PRIVATEKEYBLOB header for a DSS signature key with the "DSS4" layout: bit lengths of P
        // and Q, a zero magic, the X bit length, then a counter of all ones and an empty seed.
        bout.Append(new byte[] { 7, 3, 0, 0, 0, 34, 0, 0 });
        bout.Append(ByteConverter.Wu("DSS4"));
        bout.Append(BitConverter.GetBytes(P.Length * 8));
        bout.Append(BitConverter.GetBytes(Q.Length * 8));
        bout.Append(magicNumber);
        bout.Append(BitConverter.GetBytes(X.Length * 8));
        bout.Append(new byte[] { 255, 255, 255, 255 });
        //Sha1Seed
        bout.Append(new byte[20]);
        bout.AppendRange(ReverseBytes(ByteConverter.Pz(P)), 0, P.Length);
        bout.AppendRange(ReverseBytes(ByteConverter.Pz(Q)), 0, Q.Length);
        bout.AppendRange(ReverseBytes(ByteConverter.Pz(G)), 0, G.Length);
        bout.AppendRange(ReverseBytes(ByteConverter.Pz(Y)), 0, Y.Length);
        bout.AppendRange(ReverseBytes(ByteConverter.Pz(X)), 0, X.Length);
        pCPBlob = bout.ToArray();
        providerName = "Microsoft Base DSS Cryptographic Provider";
        prov_type = 2;
      }

      // The container name comes from the array's object hash, so it differs per call rather than
      // per key content.
      string containerName = "pem_key_" + pCPBlob.GetHashCode();
      CertStoreSession.BW(ref providerName);

      try {
        try {
          // If the first open fails, it is retried with flag 32, the same value forced on Windows
          // 2000 above.
          session.GF(providerName, containerName, dwFlags);
        }
        catch {
          dwFlags = 32u;
          session.GF(providerName, containerName, dwFlags);
        }

        session.EI(pCPBlob, 1u);

        CertMgrLib.CertSetCertificateContextProperty(containerName, providerName, dwFlags, prov_type, fCertStoreHandle);

        // Create temp in memory store and add this temp cert to the store
        //
        memStore = WinSSL.CertOpenStore(2, 0, IntPtr.Zero, 0, null);
        blob.Allocate(12000);
        bool b;
        b = WinSSL.CertAddCertificateContextToStore(memStore, fCertStoreHandle, 3);
        if (!b) {
          throw new CertNativeException(NSSystem.GetLastError(), "Can't add certificate to store.");
        }

        CRYPT_BLOB nativeCopy = blob.GetBlob();
        // Re-exports the single certificate into a GALDALIN blob so it can be reopened with its key
        // bound; the GALDALIN store then becomes owned and its certificates are deleted when the cache
        // is cleared.
        b = WinSSL.GALDALINExportCertStore(memStore, nativeCopy, "-", 4u);
        if (!b) {
          throw new CertNativeException(NSSystem.GetLastError(), "Can't export certificate.");
        }

        try {
          StoreHandle = CertLib.OpenGALDALINStore(nativeCopy, "-");
        }
        catch (NSSystemException e) {
          throw new CertStoreException(e, 271, e.Message);
        }
        OwnsStore = true;
      }
      finally {
        if (memStore != IntPtr.Zero)
          WinSSL.CertCloseStore(memStore, 0);
        // The temporary key container is always removed with flag 16 on the way out, even after a
        // failure.
        cleanupSession.GF(providerName, containerName, dwFlags | 16u);
      }
    }

    // Find the cert where subject == Subject.
    public IntPtr FindCertificateHandle(string Subject) {
      // With no native store but a managed key, the certificate and key are first loaded into a
      // temporary GALDALIN store so the search can run.
      if (StoreHandle == IntPtr.Zero) {
        // if a certificate is selected with a managed key,
        // import it into a temporary store first.
        if (fCertStoreHandle != IntPtr.Zero && ActiveKey != null)
          SaveNetCSP();
        else {
          return fCertStoreHandle;
        }
      }

      try {
        return CertLib.FindCert(StoreHandle, Subject, null);
      }
      catch (NSSystemException e) {
        throw new CertStoreException(e, 274, e.Message);
      }
    }

    // Helper to convert MSB to LSB or vice-versa.
    private static byte[] ReverseBytes(byte[] buff) {
      System.Array.Reverse(buff, 0, buff.Length);
      return buff;
    }

    // Reset the state of cert store object
    public override void ClearCache() {
      // Release the current certificate
      if (fCertStoreHandle != IntPtr.Zero)
        WinSSL.CertFreeCertificateContext(fCertStoreHandle);

      // Owned stores are emptied before closing so temporary GALDALIN imports leave no certificates or
      // keys behind.
      if (OwnsStore)
        CertLib.DeleteCertificatesFromStore(StoreHandle);

      // Close opened store
      if (StoreHandle != IntPtr.Zero)
        WinSSL.CertCloseStore(StoreHandle, 0);

      // Every handle and flag is reset so a second ClearCache or Dispose frees nothing twice.
      StoreHandle = IntPtr.Zero;
      OwnsStore = false;
      fCertStoreHandle = IntPtr.Zero;
      StoreName = CertConstants.cyx;
    }
  }

}
