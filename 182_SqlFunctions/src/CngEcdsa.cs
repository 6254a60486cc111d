/*
 * Holds an ECDSA key pair as raw coordinate and private-scalar byte arrays, either imported from
 * EccKeyParameters or generated on demand through the Windows CNG functions in ncrypt.dll.
 * ExportKeyParameters calls GenerateKey only while no X coordinate is stored. GenerateKey opens
 * the software key storage provider, creates and finalizes a key for the curve chosen by
 * _curveIndex, and exports it as a private blob. ImportPrivateBlob then slices that blob into _qx,
 * _qy and _d. HandleError turns native status codes into Asn1Exception, and a finally block
 * releases the native handles.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
  // ECDSA key pair created through the Windows CNG key storage provider.
  internal sealed class CngEcdsa : EccAlgorithmBase
	{
    private const uint STATUS_SUCCESS = 0u;
    private const int NONE = 0;
    /// <summary>
    /// NCrypt failure codes that HandleError maps to fixed messages; any other nonzero status is
    /// reported by its hex value.
    /// </summary>
    private const uint NTE_INVALID_HANDLE = 0x80090026u;
    private const uint NTE_INVALID_PARAMETER = 0x80090027u;
    private const uint NTE_BUFFER_TOO_SMALL = 0x80090028u;
    private const uint NTE_NOT_SUPPORTED = 0x80090029u;
    /// <summary>
    /// Passed to NCryptSetProperty so the export policy is stored with the key in the provider, not
    /// only on this handle.
    /// </summary>
    private const uint NCRYPT_PERSIST_FLAG = 0x80000000u;
    private const string NCRYPT_EXPORT_POLICY_PROPERTY = "Export Policy";
    private const string NCRYPT_ECCPRIVATE_BLOB = "ECCPRIVATEBLOB";

    /// <summary>
    /// Selects the curve for GenerateKey: GetAlgorithmName maps 0, 1 and 2 to P-256, P-384 and
    /// P-521. The constructor sets it to 0, and only ImportKeyParameters changes it.
    /// </summary>
    private int _curveIndex;

    [System.Runtime.InteropServices.DllImport("ncrypt.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint NCryptOpenStorageProvider(out IntPtr hProvider, string pszProviderName, int dwFlags);
    [System.Runtime.InteropServices.DllImport("ncrypt.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint NCryptCreatePersistedKey(IntPtr hProvider, out IntPtr hKey, string pszAlgId, string pszKeyName, int dwLegacyKeySpec, int dwFlags);
    [System.Runtime.InteropServices.DllImport("ncrypt.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint NCryptSetProperty(IntPtr hObject, string pszProperty, byte[] pbInput, int cbInput, uint dwFlags);
    [System.Runtime.InteropServices.DllImport("ncrypt.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint NCryptFinalizeKey(IntPtr hKey, int dwFlags);
    [System.Runtime.InteropServices.DllImport("ncrypt.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint NCryptExportKey(IntPtr hKey, IntPtr hExportKey, string pszBlobType, IntPtr pParameterList, byte[] pbOutput, int cbOutput, out int pcbResult, int dwFlags);
    [System.Runtime.InteropServices.DllImport("ncrypt.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private static extern uint NCryptFreeObject(IntPtr hObject);

		/// <summary>
		/// A null _qx means no key exists yet. _d stays null for a key imported without a private
		/// part.
		/// </summary>
		private byte[] _d = null;
    private byte[] _qx = null;
    private byte[] _qy = null;

    public CngEcdsa()
		{
			_curveIndex = 0;
		}

    public override EccKeyParameters ExportKeyParameters(bool includePrivateParameters)
    {
      // The key is generated on first export, so a fresh instance yields a new P-256 key. After an
      // import, the stored values are returned instead.
      if (_qx == null)
      {
        GenerateKey();
      }

      EccKeyParameters eccParameters = new EccKeyParameters();
      eccParameters.CurveIndex = _curveIndex;
      // The stored arrays are handed out without copying, so a caller that changes them changes
      // this key.
      eccParameters.QX = _qx;
      eccParameters.QY = _qy;

      if (includePrivateParameters)
      {
        eccParameters.PrivateKey = _d;
      }
      return eccParameters;
    }

    public override void ImportKeyParameters(EccKeyParameters parameters)
    {
      // Both coordinates must be present and nonzero. The private key and curve index are taken as
      // given.
      if ((parameters.QX == null) || (new BigNumber(1, parameters.QX).GetSign() == 0) ||
          (parameters.QY == null) || (new BigNumber(1, parameters.QY).GetSign() == 0))
      {
        throw new CryptographicException("Specified ECC parameters are invalid.");
      }

			// The coordinates are copied, so later changes to the caller's arrays do not reach
			// this key.
			this._qx = new byte[parameters.QX.Length];
      Array.Copy(parameters.QX, 0, this._qx, 0, _qx.Length);

      this._qy = new byte[parameters.QY.Length];
      Array.Copy(parameters.QY, 0, this._qy, 0, _qy.Length);

			if (parameters.PrivateKey != null)
			{
				this._d = new byte[parameters.PrivateKey.Length];
        Array.Copy(parameters.PrivateKey, 0, this._d, 0, _d.Length);
			}
			else
			{
				// Clearing _d stops an earlier private key from pairing with the new public
				// coordinates.
				this._d = null;
			}
      this._curveIndex = parameters.CurveIndex;
    }

		public void ImportPrivateBlob(byte[] blob)
		{
      // The blob is an 8-byte header followed by X, Y and, for a private blob, the scalar, all of
      // one length. An even value in header byte 3 selects the private layout.
      bool isPrivate = (blob[3] % 2 == 0);
      int count = isPrivate ? 3 : 2;
      // Each part's length comes from the bytes after the header. A 104-byte private blob gives
      // (104 - 8) / 3 = 32, and a 72-byte public blob gives (72 - 8) / 2 = 32; anything under 32
      // is rejected.
      int rv = (blob.Length - 8) / count;

      if (rv < 32)
      {
        throw new Asn1Exception("Invalid CNGKey");
      }
      this._qx = new byte[rv];
      this._qy = new byte[rv];

      // X starts at offset 8, Y at 8 + rv, and the scalar at 8 + 2 * rv.
      int offset = 8;
      Array.Copy(blob, offset, this._qx, 0, _qx.Length);
      offset += rv;
      Array.Copy(blob, offset, this._qy, 0, _qy.Length);

      if (isPrivate)
      {
        this._d = new byte[rv];
        offset += rv;
        Array.Copy(blob, offset, this._d, 0, _d.Length);
      }
    }

    private String GetAlgorithmName()
    {
      if (_curveIndex == 0)
      {
        return ECDSA_P256_ALGORITHM_GROUP;
      }
      else if (_curveIndex == 1)
      {
        return ECDSA_P384_ALGORITHM_GROUP;
      }
      else if (_curveIndex == 2)
      {
        return ECDSA_P521_ALGORITHM_GROUP;
      }
      else
      {
        return "";
      }
    }

    private void OpenStorageProvider(ref IntPtr hProvider)
		{
      uint error = STATUS_SUCCESS;
      // A handle that is already nonzero is kept as it is, so the provider is opened only when no
      // handle exists yet.
      if (hProvider.Equals(IntPtr.Zero))
      {
        error = NCryptOpenStorageProvider(out hProvider, MS_KEY_STORAGE_PROVIDER, NONE);
        if (error != STATUS_SUCCESS)
        {
          HandleError(error);
        }
      }
    }

    /// <summary>
    /// Returns on success and throws on any other code. For example, 0x80090030 is not in the list
    /// and becomes "Inner Error: 0x80090030".
    /// </summary>
    private void HandleError(uint errorCode)
    {
      if (errorCode == STATUS_SUCCESS)
      {
        return;
      }
      if (errorCode == NTE_INVALID_HANDLE)
      {
        throw new Asn1Exception("Inner Error: The supplied handle is invalid.");
      }
      if ((errorCode == NTE_BUFFER_TOO_SMALL) || (errorCode == NTE_NOT_SUPPORTED))
      {
        throw new Asn1Exception("Inner Error: The buffer supplied to a function was too small.");
      }
      if (errorCode == NTE_INVALID_PARAMETER)
      {
        throw new Asn1Exception("Inner Error: The parameter is incorrect.");
      }
      throw new Asn1Exception("Inner Error: 0x" + Convert.ToString((Int64) errorCode, 16));
    }

    private void GenerateKey()
    {
      uint error = STATUS_SUCCESS;
      IntPtr hProvider = IntPtr.Zero;
      IntPtr hKey = IntPtr.Zero;
      try
      {
        OpenStorageProvider(ref hProvider);

        // With no key name, the key is not persisted in the provider. The algorithm name comes
        // from _curveIndex.
        error = NCryptCreatePersistedKey(hProvider, out hKey, GetAlgorithmName(), null, 0, 0);
        if (error != STATUS_SUCCESS)
        {
          HandleError(error);
        }

        // The export policy must be set before NCryptFinalizeKey. Without plaintext export, the
        // private blob export below is refused.
        byte[] export = BitConverter.GetBytes(EXPORT_POLICY_ALLOW_PLAINTEXT_EXPORT);
        error = NCryptSetProperty(hKey, NCRYPT_EXPORT_POLICY_PROPERTY, export, export.Length, NCRYPT_PERSIST_FLAG);
        if (error != STATUS_SUCCESS)
        {
          HandleError(error);
        }

        error = NCryptFinalizeKey(hKey, NONE);
        if (error != STATUS_SUCCESS)
        {
          HandleError(error);
          return;
        }
        int resultSize = 0;
        // The first export passes no buffer and only reports the needed size in resultSize. The
        // second call fills a buffer of exactly that size.
        error = NCryptExportKey(hKey, IntPtr.Zero, NCRYPT_ECCPRIVATE_BLOB, IntPtr.Zero, null, 0, out resultSize, NONE);
        if (error != STATUS_SUCCESS)
        {
          HandleError(error);
        }

        byte[] bytes = new byte[resultSize];
        error = NCryptExportKey(hKey, IntPtr.Zero, NCRYPT_ECCPRIVATE_BLOB, IntPtr.Zero, bytes, bytes.Length, out resultSize, NONE);
        if (error != STATUS_SUCCESS)
        {
          HandleError(error);
        }
        // Parsing the blob fills _qx, which also marks the key as generated for later exports.
        ImportPrivateBlob(bytes);
      }
      finally
      {
        // Both handles are released even when HandleError throws. FreeHandle skips zero handles,
        // so a failure before either handle was obtained is harmless.
        FreeHandle(ref hProvider);
        FreeHandle(ref hKey);
      }
    }

    /// <summary>
    /// Zeroing the handle after freeing it keeps a second call from freeing the same value twice.
    /// </summary>
    private void FreeHandle(ref IntPtr handle)
    {
      if (!handle.Equals(IntPtr.Zero))
      {
        NCryptFreeObject(handle);
        handle = IntPtr.Zero;
      }
    }

    public override void FromXmlString(String xmlString) { }

    public override string ToXmlString(bool includePrivateParameters)
		{
			string xmlString = "";
			return xmlString;
		}

		public override string SignatureAlgorithm
    {
      get
      {
        return "ECDsa";
      }
    }

		public override string KeyExchangeAlgorithm
    {
      get
      {
        return null;
      }
    }

		~CngEcdsa()
		{
		}

    protected override void Dispose(bool disposing)
		{}

    public static string EcPublicKeyOid = "1.2.840.10045.2.1";
    public static string P256CurveOid = "1.2.840.10045.3.1.7";
    public static string P384CurveOid = "1.3.132.0.34";
    public static string P521CurveOid = "1.3.132.0.35";
    public static string HashTypeName = "HASH";
    public static string HmacTypeName = "HMAC";
    public static string TlsPrfTypeName = "TLS_PRF";
    public static int CurveIdSlot0 = 0;
    public static int CurveIdSlot1 = 1;
    public static int CurveIdSlot2 = 2;
    public static int CurveIdSlot3 = 3;
    public static int CurveIdSlot4 = 4;
    public static int CurveIdSlot5 = 5;
    private static string ECDSA_P256_ALGORITHM_GROUP = "ECDSA_P256";
    private static string ECDSA_P384_ALGORITHM_GROUP = "ECDSA_P384";
    private static string ECDSA_P521_ALGORITHM_GROUP = "ECDSA_P521";
    private static string MS_KEY_STORAGE_PROVIDER = "Microsoft Software Key Storage Provider";
    private static int EXPORT_POLICY_ALLOW_PLAINTEXT_EXPORT = 2;
  }
}
