using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
  /// <summary>
  /// DSA over BigNumber. A key is generated lazily on the first export if none was imported.
  /// </summary>
  internal sealed class ManagedDsa : DsaAlgorithmBase
	{
    public ManagedDsa() : this(false) { }

    private int counter = 0;
    private HashAlgorithm hash = new ManagedSha1();
    private BigNumber p = null;
    private BigNumber q = null;
    private BigNumber g = null;
    private BigNumber y = null;
    private BigNumber x = null;
    private BigNumber seed = null;
    /// <summary>
    /// When set, ImportParameters rejects a P whose bit length is outside LegalKeySizesValue.
    /// </summary>
    private bool enforceLegalKeySizes = false;

    public ManagedDsa(bool forceLegalKeySizes)
	  {
      enforceLegalKeySizes = forceLegalKeySizes;
      LegalKeySizesValue = new KeySizes[]
			{
        new KeySizes(512, 4096, 64)
      };

			// Use a safe default key size.
      KeySizeValue = 1024;
    }

    /// <summary>
    /// The result is r followed by s. Each is padded to exactly q's byte length, so a 160-bit q
    /// gives a 40-byte signature.
    /// </summary>
    public override byte[] CreateSignature(byte[] rgbHash)
    {
      if (rgbHash == null)
        throw new ArgumentNullException("rgbHash");
      if (g == null)
        throw new CryptographicException("DSA parameters not set.");
      if (x == null)
        throw new CryptographicException("Cannot sign without a private key.");
      // VerifySignature splits a signature at the hash length, so the hash must be as long as q in
      // bytes.
      int qLength = q.GetBitLength() / 8;
      Random random = new CryptoRandom();
      while (true)
      {
        // Pick the random k uniformly in (0, q).
        BigNumber k;
        do
        {
          k = new BigNumber(q.GetBitLength(), random);
        }
        while (k.GetSign() == 0 || k.CompareTo(q) >= 0);
        // The hash is read as a positive big-endian number.
        BigNumber h = new BigNumber(1, rgbHash);
        // Compute r = (g ^ k mod p) mod q
        BigNumber r = g.ModPow(k, p).Mod(q);
        // Compute k^(-1)
        BigNumber kInv = k.ModInverse(q);
        // Compute hash(message) + (x * r)
        BigNumber sum = h.Add(x.Multiply(r));
        // Compute s = inv(k) * (hash(message) + (x * r)) mod q
        BigNumber s = kInv.Multiply(sum).Mod(q);
        byte[] rB = CryptoHelper.ToUnsignedByteArray(r);
        byte[] sB = CryptoHelper.ToUnsignedByteArray(s);
        // If r or s has a different byte length than q, the attempt is discarded and retried with
        // a new k. That keeps the output width fixed.
        if (rB.Length == qLength && sB.Length == qLength)
        {
          byte[] eGM = new byte[rB.Length + sB.Length];
          Array.Copy(rB, 0, eGM, 0, rB.Length);
          Array.Copy(sB, 0, eGM, rB.Length, sB.Length);
          return eGM;
        }
      }
    }

		/// <summary>
		/// Builds P and Q from a random 160-bit seed, then G, X and Y. X is limited to 160 bits, so
		/// Q is assumed to be 160 bits.
		/// </summary>
		private void GenerateKey()
		{
      Random random = new CryptoRandom();
      byte[] randomBytes = new byte[20];
			bool validPQ = false;
      while (!validPQ)
      {
        // Find Q, a 160-bit prime number derived from a random seed.
        do
        {
          random.NextBytes(randomBytes);
          seed = new BigNumber(1, randomBytes);
          // Mod 2^160 keeps seed+1 within 160 bits before it is hashed.
          byte[] openB = CryptoHelper.ToUnsignedByteArray(seed.Add(BigNumber.One).Mod(SeedModulus));
          // Q is SHA-1(seed) XOR SHA-1(seed+1 mod 2^160).
          byte[] qHash = hash.ComputeHash(randomBytes);
          byte[] pHash = hash.ComputeHash(openB);
          byte[] hashB = new byte[20];
          int openholeIndex = 0;
          while (openholeIndex < hashB.Length)
          {
            hashB[openholeIndex] = (byte) (qHash[openholeIndex] ^ pHash[openholeIndex]);
            openholeIndex++;
          }
          // Set the most significant and the least significant bit of Q.
          hashB[0] |= 0x80;
          hashB[19] |= 0x1;
          q = new BigNumber(1, hashB);
        }
        while (!q.IsProbablePrime(20));

        // i is the offset added to the seed for the next hash, and it moves forward on every
        // attempt.
        int i = 2;
        // Number of 160-bit sections in P.
        int iter = (KeySizeValue - 1) / 160;
        // Bits of P that don't fit within the 160-bit sections.
        int powOfTwo = (KeySizeValue - 1) % 160;
			  // For a 1024-bit key, iter = 6 and powOfTwo = 63, so seven SHA-1 blocks are
			  // combined.
			  BigNumber w = null;

        counter = 0;
        // Limit the number of attempts to find P before a new seed is chosen.
        while (counter < 4096)
        {
				  int j = 0;
				  while (j <= iter)
          {
            // Compute the hash for the current 160-bit section.
            byte[] opm = CryptoHelper.ToUnsignedByteArray(seed.Add(BigNumber.ValueOf(i)).Add(BigNumber.ValueOf(j)).Mod(SeedModulus));
            BigNumber pStar = new BigNumber(1, hash.ComputeHash(opm));

					  // The first block sits at the bottom. Later blocks are shifted above it, and
					  // the last one is truncated to the leftover bits.
					  if (j == 0)
            {
              w = pStar;
            }
            else if (j == iter)
            {
              w = w.Add(pStar.Mod(BigNumber.One.ShiftLeft(powOfTwo)).Multiply(BigNumber.One.ShiftLeft(j * 160)));
            }
            else
            {
              w = w.Add(pStar.Multiply(BigNumber.One.ShiftLeft(j * 160)));
            }

					  j++;
          }
          // Adding the high bit forces the candidate to the full key size.
          BigNumber c = w.Add(BigNumber.One.ShiftLeft(KeySizeValue - 1));
          BigNumber r = c.Mod(Two.Multiply(q));
          // P = X - (r - 1), so that P - 1 is a multiple of 2Q.
          p = c.Subtract(r.Subtract(BigNumber.One));
          // Make sure that p is within the right bit range, and then check if it's a prime number.
          if (!(p.CompareTo(BigNumber.One.ShiftLeft(KeySizeValue - 1)) < 0 || !p.IsProbablePrime(10)))
          {
            validPQ = true;
            break;
          }
          // The next attempt starts past every offset this one used, so no hash input is reused.
          i = i + iter + 1;
          counter++;
        }
      }

			BigNumber a = Two;
      // (p-1)/q is exact because p ≡ 1 (mod q).
      BigNumber pGen = p.Subtract(BigNumber.One).Divide(q);
      // Candidates a run from 2 upward. The first one giving g > 1 is kept.
      while (a.CompareTo(p.Subtract(BigNumber.One)) < 0)
      {
        // G = a ^ ((p - 1) / q) mod p must be greater than 1.
        g = a.ModPow(pGen, p);
        if (g.CompareTo(BigNumber.One) > 0)
        {
          break;
        }
        a = a.Add(BigNumber.One);
      }

      // x \in (0, q)
      x = new BigNumber(160, random);
      while (x.CompareTo(BigNumber.Zero) <= 0 || !(x.CompareTo(q) < 0))
      {
        x = new BigNumber(160, random);
      }

      // y = g ^ x mod p
			y = g.ModPow(x, p);
    }

    /// <summary>
    /// Exporting with no key generates one, so the first call can take a long time.
    /// </summary>
    public override DSAParameters ExportParameters(bool includePrivateParameters)
    {
			if (g == null)
			{
				// The parameters are not set. Generate the key.
				GenerateKey();
			}

			DSAParameters dsaParameters = new DSAParameters();
      dsaParameters.P = CryptoHelper.ToUnsignedByteArray(p);
      dsaParameters.Q = CryptoHelper.ToUnsignedByteArray(q);
      dsaParameters.G = CryptoHelper.ToUnsignedByteArray(g);

			if (y != null)
			{
        dsaParameters.Y = CryptoHelper.ToUnsignedByteArray(y);
      }

			if (includePrivateParameters)
      {
        dsaParameters.X = CryptoHelper.ToUnsignedByteArray(x);
      }
      return dsaParameters;
    }

    /// <summary>
    /// P and Q must be nonzero, G must be present, and at least one of Y and X must be present.
    /// Fields that are absent keep their earlier values.
    /// </summary>
    public override void ImportParameters(DSAParameters parameters)
    {
      BigNumber pValue = null;
      BigNumber qValue = null;

      if (!((parameters.P != null) && ((pValue = new BigNumber(1, parameters.P)).GetSign() != 0) &&
        (parameters.Q != null) && ((qValue = new BigNumber(1, parameters.Q)).GetSign() != 0) &&
        (parameters.G != null) && ((parameters.Y != null) || (parameters.X != null))))
      {
        throw new CryptographicException("Specified DSA parameters are invalid.");
      }
      if (enforceLegalKeySizes && !CryptoHelper.IsLegalKeySize(LegalKeySizesValue, pValue.GetBitLength()))
      {
        CryptoHelper.ThrowInvalidKeySize(LegalKeySizesValue);
      }

			// Set up required parameters (G, P, Q).
      KeySizeValue = pValue.GetBitLength();
      p = pValue;
      q = qValue;
      g = new BigNumber(1, parameters.G);
      if (parameters.Y != null)
      {
        y = new BigNumber(1, parameters.Y);
      }
      if (parameters.X != null)
      {
        x = new BigNumber(1, parameters.X);
      }
    }

    public byte[] SignData(byte[] rgbData)
    {
      // Hashes with the instance's SHA-1, the same hash VerifyData uses.
      byte[] signature = this.SignData(rgbData, 0, rgbData.Length);
      return signature;
    }

    public byte[] SignData(byte[] rgbData, int ibStart, int cbSize)
    {
      byte[] rgbSignature = this.CreateSignature(hash.ComputeHash(rgbData, ibStart, cbSize));
      return rgbSignature;
    }

    public byte[] SignHash(byte[] rgbHash, string str)
    {
      byte[] rgbSignature;
      if (rgbHash == null)
        throw new ArgumentNullException("rgbHash");
      // The name only gates the call. The hash bytes are signed as given, whatever algorithm made
      // them.
      if (str != null && (str.Equals("SHA1") || str.Equals("1.3.14.3.2.26") ||
        str.Equals("SHA256") || str.Equals("2.16.840.1.101.3.4.2.1") ||
        str.Equals("SHA384") || str.Equals("2.16.840.1.101.3.4.2.2") ||
        str.Equals("SHA512") || str.Equals("2.16.840.1.101.3.4.2.3") ||
        str.Equals("SHA224") || str.Equals("2.16.840.1.101.3.4.2.4") ||
        str.Equals("RIPEMD160")))
      {
        rgbSignature = this.CreateSignature(rgbHash);
      }
      else
      {
        throw new CryptographicException("DSA signatures require SHA1, SHA256, SHA384, SHA512, SHA224, or RIPEMD160.");
      }
      return rgbSignature;
    }

    public bool VerifyData(byte[] rgbData, byte[] rgbSignature)
    {
      bool result = this.VerifySignature(hash.ComputeHash(rgbData), rgbSignature);
      return result;
    }

    public bool VerifyHash(byte[] rgbHash, string str, byte[] rgbSignature)
    {
      bool result;
      if (rgbHash == null)
        throw new ArgumentNullException("rgbHash");
      if (str != null && (str.Equals("SHA1") || str.Equals("1.3.14.3.2.26") ||
        str.Equals("SHA256") || str.Equals("2.16.840.1.101.3.4.2.1") ||
        str.Equals("SHA384") || str.Equals("2.16.840.1.101.3.4.2.2") ||
        str.Equals("SHA512") || str.Equals("2.16.840.1.101.3.4.2.3") ||
        str.Equals("SHA224") || str.Equals("2.16.840.1.101.3.4.2.4") ||
        str.Equals("RIPEMD160")))
      {
      	// Verify the signature of the data.
        result = this.VerifySignature(rgbHash, rgbSignature);
      }
      else
      {
        throw new CryptographicException("DSA signatures require SHA1, SHA256, SHA384, SHA512, SHA224, or RIPEMD160.");
      }
      return result;
    }

    /// <summary>
    /// The signature is split at rgbHash.Length. The first part is r and the rest is s.
    /// </summary>
    public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature)
    {
      // Throws if the parameters are incorrect.
      if (rgbHash == null)
        throw new ArgumentNullException("rgbHash");
      if (rgbSignature == null)
        throw new ArgumentNullException("rgbSignature");
      if (g == null)
        throw new CryptographicException("DSA parameters not set.");
      // Extract R and S from the signature.
      byte[] rB = new byte[rgbHash.Length];
      System.Array.Copy(rgbSignature, 0, rB, 0, rgbHash.Length);
      byte[] sB = new byte[rgbSignature.Length - rgbHash.Length];
      System.Array.Copy(rgbSignature, rgbHash.Length, sB, 0, rgbSignature.Length - rgbHash.Length);

      BigNumber r = new BigNumber(1, rB);
      BigNumber s = new BigNumber(1, sB);
      // r and s outside [1, q-1] are rejected before the modular inverse, which needs a nonzero s.
      if (r.GetSign() <= 0 || r.CompareTo(q) >= 0 || s.GetSign() <= 0 || s.CompareTo(q) >= 0)
      {
        return false;
      }
      BigNumber u1 = new BigNumber(1, rgbHash);

      // v = (G^((w * u1) mod q) * Y^((w * r) mod q) mod p) mod q
      // Where w = S^(-1) mod q, u1 = H(m).
      BigNumber w = s.ModInverse(q);
      // Compute H(m) * s^-1 mod q.
      BigNumber xLight = u1.Multiply(w).Mod(q);
      // Compute r * s^-1 mod q.
      BigNumber anyObj = r.Multiply(w).Mod(q);
      // Compute G^(H(m) * s^-1 mod q) mod P.
      BigNumber anyPart = g.ModPow(xLight, p);
      // Compute Y^(r * s^-1 mod q) mod P.
      BigNumber pubPart = y.ModPow(anyObj, p);
      // The signature is valid only when this value equals r.
      BigNumber comPart = anyPart.Multiply(pubPart).Mod(p).Mod(q);
      bool result = comPart.Equals(r);
      return result;
    }

    public override string KeyExchangeAlgorithm
    {
      get
      {
        return null;
      }
    }

    public override string SignatureAlgorithm
    {
      get
      {
        return "http://www.w3.org/2000/09/xmldsig#dsa-sha1";
      }
    }

    ~ManagedDsa()
    {
      Dispose(false);
    }

		protected override void Dispose(bool disposing) {}

		private static BigNumber Two = BigNumber.ValueOf(2L);
		/// <summary>
		/// 2^160, which wraps seed arithmetic to 160 bits.
		/// </summary>
		private static BigNumber SeedModulus = BigNumber.One.ShiftLeft(160);
  }
}
