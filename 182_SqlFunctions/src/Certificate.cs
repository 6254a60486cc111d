/*
 * Wraps one certificate taken from a store selected by a numeric store type. The store-based
 * constructors run Open, which records the store settings, builds an ICertificateStore through
 * CreateStore and asks it for the GaldalinParameters that most getters read from. Other members
 * call the store with the parameters' prefix, the subject or the cached certificate bytes. Both
 * certificateBytes and keyAlgorithm are filled on first use and reused afterwards. Dispose
 * releases the store, which a Clone shares with the original.
 */
using System;

namespace SqlFunctions
{
  internal sealed class Certificate : CloneableBase2, IStoreNames, IDisposable
  {
    /// <summary>
    /// Builds a new four-name array on each call.
    /// </summary>
    string[] IStoreNames.M() { string[] names = { "StoreType", "Store", "StorePassword", "Subject" }; return names; }
    bool IStoreNames.l() { var result = true; return result; }

    /// <summary>
    /// Only the store-based constructors create a store, so certificates built from bare parameters
    /// have nothing to release here.
    /// </summary>
    public void Dispose() { if (store != null) store.fb(); }

    private byte[] certificateBytes = PlatformInfo.EmptyBytes;
    private byte[] storeName = ByteArrayUtils.ov("MY");
    private string keyPassword = "";
    private string loadedSubject = "";
    private string storePassword = "";
    private string subject = "";
    /// <summary>
    /// -1 means not yet computed; GetKeyAlgorithm stores its first result here.
    /// </summary>
    private int keyAlgorithm = -1;
    private int storeType = 0;
    private GaldalinParameters parameters = null;
    /// <summary>
    /// Filled on the first GetExtensions call that finds parameters, then reused.
    /// </summary>
    private ObjectList2 extensions = null;
    private ICertificateStore store = null;
    private bool isNew = false;
    private bool isLoaded = false;

    /// <summary>
    /// With no store, every store-backed getter returns an empty string, null, zero or IntPtr.Zero.
    /// </summary>
    public Certificate() { isNew = true; parameters = new GaldalinParameters(); }

    public Certificate(GaldalinParameters parameters) { this.parameters = parameters; isNew = false; }

    /// <summary>
    /// Chains to this() first, so parameters start empty and are replaced by Open, and isNew is
    /// then set back to false.
    /// </summary>
    public Certificate(int storeType, byte[] storeName, string storePassword, string subject, byte[] encoded) : this() { isNew = false; Open(storeType, storeName, storePassword, subject, encoded); }

    public Certificate(int storeType, byte[] storeName, string storePassword, string subject) : this(storeType, storeName, storePassword, subject, PlatformInfo.EmptyBytes) { }

    public Certificate(int storeType, string storeName, string storePassword, string subject) : this(storeType, ByteArrayUtils.ov(storeName), storePassword, subject, PlatformInfo.EmptyBytes) { }

    /// <summary>
    /// A byte-array name selects store type 9 and a string name selects type 8; both use subject
    /// "*".
    /// </summary>
    public Certificate(byte[] storeName) : this(9, storeName, "", "*", PlatformInfo.EmptyBytes) { }

    public Certificate(string storeName) : this(8, ByteArrayUtils.ov(storeName), "", "*", PlatformInfo.EmptyBytes) { }

    private void Open(int type, byte[] name, string password, string subjectName, byte[] encoded)
    {
      // storeName and storeType must be set before CreateStore, which reads both; the key password
      // is the same as the store password.
      storeType = type; this.storeName = ByteArrayUtils.od(name); this.storePassword = password; this.subject = subjectName; certificateBytes = ByteArrayUtils.od(encoded); keyPassword = password; CreateStore();
      parameters = store.rG(subjectName, encoded); loadedSubject = subjectName; isLoaded = true;
    }

    private void CreateStore()
    {
      // The order of the tests matters: 11 and 12 win over the platform flag, and the flag then
      // wins for every other type. In the fallback, 6 to 10 and 13 or higher use CertificateStore,
      // while 4, 5 and negative types throw.
      if (storeType == 11 || storeType == 12)
        store = new SystemStore();
      else if (CryptoConfigBase.UsePlatformSecurityApi)
        store = new MacStore();
      else if (storeType == 0 || storeType == 1)
        store = new CertificateStoreManager();
      else if (storeType >= 6)
      {
        store = new CertificateStore();

        // For types 7, 9, 10 and 13 or higher, a non-empty store name is copied into
        // certificateBytes.
        if (this.storeName.Length > 0 && storeType != 6 && storeType != 8)
          certificateBytes = ByteArrayUtils.od(this.storeName);
      }
      else if (storeType == 3 || storeType == 2)
        store = new PkcsStore();
      else
        throw new Asn1Exception(271, "Store type not supported.");

      // Every branch that does not throw reaches this call.
      store.lb(storeType, this.storeName, this.storePassword); // Load the certificate store
    }

    public ICertificateStore GetStore() { var result = store; return result; }

    public Certificate[] GetChain()
    {
      if (store == null)
        return null;

      // Any failure in the store is rethrown as Asn1Exception 274, with the inner exception's text
      // appended.
      try
      { return store.od(parameters.GetPrefix()); }
      catch (Exception e)
      { throw new Asn1Exception(274, "Unable to retrieve certificate chain: " + Asn1Exception.@or(e)); }
    }

    /// <summary>
    /// CertUtil.dib set to 1 selects the XML form, and any other value selects the certificate
    /// bytes.
    /// </summary>
    public byte[] GetData() { if (CertUtil.dib == 1) return GetPemData(); else return GetCertificateBytes(); }

    public byte[] GetCertificateBytes()
    {
      // An empty result is not cached, so later calls retry until the raw data is non-empty.
      if (certificateBytes == null || certificateBytes.Length == 0)
      {
        var raw = GetRawCertificate();

        // Types 13 and 10 keep the raw bytes; other types wrap them through ByteArrayUtils.ss with
        // the "CERTIFICATE" label.
        if (storeType == 13 || storeType == 10)
          certificateBytes = raw;
        else if (raw.Length > 0)
          certificateBytes = ByteArrayUtils.ss(raw, "CERTIFICATE");
      }

      return certificateBytes;
    }

    public byte[] GetPemData() { var data = GetKeyInfoXml(true); return data; }

    public byte[] GetKeyInfoXml(bool includeKey)
    {
      var raw = GetRawCertificate();
      string text = "";

      if (parameters == null)
        return PlatformInfo.EmptyBytes;

      // With disabled parameters and a non-empty raw certificate, the text is built as X509Data.
      // In every other case it uses the export text, and prefers the export key when includeKey is
      // set.
      if (!parameters.IsEnabled() && raw != null && raw.Length > 0)
      {
        text = "<X509Data><X509Certificate>";
        text += ByteArrayUtils.oH(ByteArrayUtils.c(raw, 0, raw.Length, true, 72));
        text += "</X509Certificate></X509Data>";
      }
      else
      {
        if (includeKey)
          text = GetExportKey();

        // Falls back to the plain export text when ByteArrayUtils.ir reports the key text.
        if (ByteArrayUtils.ir(text))
          text = GetExportText();
      }

      return ByteArrayUtils.ov(text);
    }

    public byte[] GetRawCertificate() { if (parameters == null) return PlatformInfo.EmptyBytes; else return parameters.GetData(); }

    public ObjectList2 GetExtensions() { if (extensions == null && parameters != null) extensions = parameters.GetEntries(); var result = extensions; return result; }

    public string GetFriendlyName() { if (parameters == null) return ""; else return parameters.GetLocale(); }

    public string GetSerialNumber() { if (parameters == null) return ""; else return parameters.GetPassword(); }

    public string GetThumbprint() { if (parameters == null) return ""; else return parameters.GetHeader(); }

    public int CheckValidity()
    {
      // Now is formatted with "dd-MMM-yyyy HH:mm:ss", the last entry in DateValue.KnownFormats, so
      // ParseDate can read it back.
      var now = DateValue.ParseDate(DateValue.FormatNow("dd-MMM-yyyy HH:mm:ss"));
      // Without parameters both bounds are "", which ParseExact rejects, so ParseDate throws
      // Asn1Exception 202.
      var start = DateValue.ParseDate(GetSerialNumber());
      var end = DateValue.ParseDate(GetThumbprint());

      // The bounds are inclusive. A current time equal to the end compares as 0 and the method
      // returns 0; only a time strictly past the end returns 1.
      if (now.CompareTo(start) < 0)
        return -1;
      if (now.CompareTo(end) > 0)
        return 1;

      return 0;
    }

    /// <summary>
    /// Without parameters, the subject given to the constructor is returned.
    /// </summary>
    public string GetFilter() { if (parameters == null) return subject; else return parameters.GetSeparator(); }

    public string GetIssuerName() { if (parameters == null) return ""; else return parameters.GetFooter(); }

    public bool IsValidFor() { if (store == null) return false; else return store.of(parameters.GetPrefix()); }

    public string GetDataString() { if (CertUtil.dib == 1) return GetExportText(); else return GetStoreString(); }

    public string GetStoreString()
    {
      if (store == null) return "";
      return store.sl(subject, certificateBytes);
    }

    /// <summary>
    /// Requires both a store and a true IsValidFor.
    /// </summary>
    public string GetExportKey() { if (store == null || !IsValidFor()) return ""; return CertUtil.rb(this, true); }

    public string GetExportText() { if (store == null) return ""; return CertUtil.rb(this, false); }

    public int GetKeyAlgorithm()
    {
      if (store == null)
        return 0;

      // Asks the store first and maps the algorithm name only if the store also reports -1. An
      // empty name gives 0, "RSA_RSA" gives 1, "X957_DSA" gives 2 and anything else gives 255.
      // Because of this mapping, the cached value is never -1 after the first call with a store.
      if (keyAlgorithm == -1)
      {
        keyAlgorithm = store.fT();
        if (keyAlgorithm == -1)
        {
          var algorithm = GetKeyAlgorithmOid();

          if (algorithm == null || algorithm.Length == 0)
            keyAlgorithm = 0;
          else if (algorithm.Equals("RSA_RSA"))
            keyAlgorithm = 1;
          else if (algorithm.Equals("X957_DSA"))
            keyAlgorithm = 2;
          else
            keyAlgorithm = 255;
        }
      }

      return keyAlgorithm;
    }

    public string GetKeyAlgorithmOid() { if (parameters == null) return ""; return parameters.GetSuffix(); }

    public string GetSignatureAlgorithm() { if (parameters == null) return ""; else return parameters.GetEncoding(); }

    public string GetPublicKeyAlgorithm() { var result = parameters.GetTerminator(); return result; }

    public string GetPublicKeyValue() { var result = parameters.GetBoundary(); return result; }

    public string GetOrganization() { var result = parameters.GetCategory(); return result; }

    /// <summary>
    /// Uses keyPassword, which Open sets to the store password.
    /// </summary>
    public PublicKeyInfo GetPublicKeyInfo() { if (store == null) return null; else return store.sM(parameters.GetPrefix(), keyPassword); }

    public PrivateKeyInfo GetPrivateKeyInfo() { if (store == null) return null; else return store.sJ(subject, certificateBytes); }

    public IntPtr GetNativeHandle() { if (store == null) return IntPtr.Zero; else return store.fQ(); }

    /// <summary>
    /// This is a shallow copy: store, parameters and the byte arrays are shared, so disposing
    /// either copy releases the same store.
    /// </summary>
    public override object Clone() { var copy = MemberwiseClone(); return copy; }

    /// <summary>
    /// Parallel to KeyUsageNames, with entry i equal to 128 &gt;&gt; i; for example, bit 32 at
    /// index 2 pairs with "Key Encryption".
    /// </summary>
    protected internal static int[] KeyUsageBits = new int[] { 128, 64, 32, 16, 8, 4, 2, 1 };
    protected internal static string[] KeyUsageNames = new string[] { "Digital Signatures", "Key Authentication", "Key Encryption", "Data Encryption", "Key Agreement", "Certificate Signing", "Key Signing", "Encryption Only" };
  }
}
