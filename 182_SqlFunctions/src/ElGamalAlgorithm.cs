/*
 * Implements ElGamal encryption over BigNumber values. Key material is either imported through
 * ImportParameters or generated on the first ExportParameters call. EncryptMessage and
 * DecryptMessage both need the generator to be set, and decryption also needs the private key.
 * Encryption pads the message into a block the size of the modulus, draws a random k and returns
 * the pair (g^k mod p, m·y^k mod p). Decryption divides out a^x and strips the padding.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
	/// <summary>
	/// An implementation of the ElGamal algorithm.
	/// </summary>
	internal sealed class ElGamalAlgorithm : ElGamalAlgorithmBase
	{
		public ElGamalAlgorithm() : this(false)
		{
		}

		private BigNumber modulus = null; // p
		private BigNumber generator = null; // g
		private BigNumber publicKey = null; // y
		private BigNumber privateKey = null; // x
		/// <summary>
		/// When true, ImportParameters checks the modulus bit length against LegalKeySizesValue
		/// before accepting it.
		/// </summary>
		private bool InstanceCreation = false;

		public ElGamalAlgorithm(bool legalSizesCheck)
		{
			InstanceCreation = legalSizesCheck;
			// Legal sizes run from 512 to 4096 bits in 64-bit steps. The 1024-bit default sets the
			// modulus size used by GenerateKey.
			LegalKeySizesValue = new KeySizes[]{new KeySizes(512, 4096, 64)};
			KeySizeValue = 1024;
		}

		public override byte[] Decrypt(byte[][] rgb)
		{
			byte[] result = this.DecryptMessage(rgb);
			return result;
		}

		public override byte[][] Encrypt(byte[] rgb)
		{
			byte[][] result = this.EncryptMessage(rgb);
			return result;
		}

		public override ElGamalKeyParameters ExportParameters(bool includePrivateParameters)
		{
			// Keys are generated lazily with strictTest set, so q gets KeySizeValue - 1 bits.
			if (this.generator == null) {
				this.GenerateKey(true);
			}

			ElGamalKeyParameters parameters = new ElGamalKeyParameters();
			parameters.Modulus = CryptoHelper.ToUnsignedByteArray(this.modulus);
			parameters.Generator = CryptoHelper.ToUnsignedByteArray(this.generator);
			parameters.PublicKey = CryptoHelper.ToUnsignedByteArray(this.publicKey);
			if (includePrivateParameters) {
				parameters.PrivateKey = CryptoHelper.ToUnsignedByteArray(this.privateKey);
			}
			return parameters;
		}

		public override void ImportParameters(ElGamalKeyParameters parameters)
		{
			BigNumber p = null;
			bool valid;
			// The modulus must be present and nonzero, and the generator and public key must be
			// present; the private key is optional.
			if (parameters.Modulus != null && (p = new BigNumber(1, parameters.Modulus)).GetSign() != 0 && parameters.Generator != null) {
				valid = parameters.PublicKey != null;
			} else {
				valid = false;
			}
			if (!valid) {
				throw new CryptographicException("Specified ElGamal parameters are invalid.");
			}
			if (InstanceCreation && !CryptoHelper.IsLegalKeySize(LegalKeySizesValue, p.GetBitLength())) {
				CryptoHelper.ThrowInvalidKeySize(LegalKeySizesValue);
			}
			// The key size follows the imported modulus, so a 2048-bit p sets KeySizeValue to
			// 2048.
			KeySizeValue = p.GetBitLength();
			this.modulus = p;
			this.generator = new BigNumber(1, parameters.Generator);
			if (parameters.PublicKey != null) {
				this.publicKey = new BigNumber(1, parameters.PublicKey);
			}
			if (parameters.PrivateKey != null) {
				this.privateKey = new BigNumber(1, parameters.PrivateKey);
			}
		}

		/// <summary> Return the exchange algorithm identifier. </summary>
		public override string KeyExchangeAlgorithm {
			get {
				string StdKey0 = null;

				return StdKey0;
			}
		}
		
		/// <summary> Return the signature algorithm identifier. </summary>
		public override string SignatureAlgorithm {
			get {
				string StdKey1 = "http://www.w3.org/2000/09/xmldsig#elgamal";

				return StdKey1;
			}
		}

		~ElGamalAlgorithm()
		{
			Dispose(false);
		}
		
		protected override void Dispose(bool disposing) {}

		/// <summary> Decrypt data. </summary>
		private byte[] DecryptMessage(byte[][] rgb)
		{
			if (rgb == null) {
				// The ciphertext must be the two-part array made by EncryptMessage.
				throw new ArgumentNullException("rgb");
			}
			if (rgb.Length != 2) {
				throw new CryptographicException("Invlid ElGamal data.");
			}
			if (this.generator == null) {
				throw new CryptographicException("ElGamal parameters not set.");
			}
			if (this.privateKey == null) {
				throw new CryptographicException("Cannot decrypt without a private key.");
			}
			// The number of bytes the modulus needs, e.g. (1024 + 7) / 8 = 128.
			int blockLength = (this.modulus.GetBitLength() + 7) / 8;
			BigNumber a = new BigNumber(1, rgb[0]);
			BigNumber b = new BigNumber(1, rgb[1]);
			// For a prime p, a^(p-1-x) is the inverse of a^x mod p. Multiplying by b therefore
			// removes y^k and recovers the padded block.
			BigNumber message = a.ModPow(this.modulus.Subtract(BigNumber.One).Subtract(this.privateKey), this.modulus);
			message = message.Multiply(b).Mod(this.modulus);
			byte[] block = message.ToByteArray();

			if (block.Length > blockLength) {
				throw new CryptographicException("Invalid cipher text length.");
			}

			// A first byte above 2 means the block lacks the marker that EncryptMessage writes,
			// for example when the wrong private key is used.
			if (block[0] > 2) {
				string error = "Invalid cipher text. The data may not have been encrypted with the public key corresponding to the specified private key data.";
				throw new CryptographicException(error);
			}

			// The padding runs from index 1 up to the first zero byte. For example, [2, eight
			// nonzero bytes, 0, 'h', 'i'] stops at index 9 and yields the two message bytes.
			int index = 1;
			while (index < block.Length && block[index] != 0) {
				index++;
			}

			// Fewer than 8 padding bytes, or no zero delimiter at all, means the block did not
			// come from EncryptMessage.
			if (index < 9) {
				throw new CryptographicException("Inadequate amount of padding in encrypted message.");
			}
			if (index == block.Length) {
				throw new CryptographicException("No delimiter between padding and encrypted data found.");
			}
			byte[] result = new byte[block.Length - index - 1];
			Array.Copy(block, index + 1, result, 0, result.Length);

			return result;
		}


		/// <summary> Encrypt the data. </summary>
		public byte[][] EncryptMessage(byte[] rgb)
		{
			if (rgb == null) {
				throw new ArgumentNullException("rgb");
			}
			if (this.generator == null) {
				throw new CryptographicException("ElGamal parameters not set.");
			}
			int blockLength = (this.modulus.GetBitLength() + 7) / 8;
			// Eleven bytes are reserved for the leading zero, the marker, at least 8 padding bytes
			// and the delimiter. A 128-byte block therefore carries at most 117 message bytes.
			if (rgb.Length > blockLength - 11) {
				throw new CryptographicException("Message too long.");
			}
			byte[] block = new byte[blockLength];
			// The layout is a leading zero, marker 2, random padding, a zero delimiter and the
			// message right-aligned at the end.
			block[1] = 2;

			CryptoHelper.FillRandom(block, 2, blockLength - rgb.Length - 3);

			// Zero bytes in the padding become 1 so that DecryptMessage's scan cannot stop early.
			// The zero at blockLength - rgb.Length - 1 is left in place as the delimiter.
			for (int index = 2; index < blockLength - rgb.Length - 1; index++) {
				if (block[index] == 0) {
					block[index] = 1;
				}
			}

			Array.Copy(rgb, 0, block, blockLength - rgb.Length, rgb.Length);
			BigNumber message = new BigNumber(1, block);
			BigNumber k = new BigNumber(1, CryptoHelper.GetRandomBytes(KeySizeValue - 1));

			// If k exceeds p - 1, a fresh k is drawn.
			if (k.CompareTo(this.modulus.Subtract(BigNumber.One)) > 0) {
				k = new BigNumber(1, CryptoHelper.GetRandomBytes(KeySizeValue - 1));
			}

			byte[][] result = new byte[2][];
			// The first element is g^k mod p and the second is m·y^k mod p; DecryptMessage reads
			// them as a and b.
			result[0] = this.generator.ModPow(k, this.modulus).ToByteArray();

			BigNumber shared = this.publicKey.ModPow(k, this.modulus);
			result[1] = message.Multiply(shared).Mod(this.modulus).ToByteArray();

			return result;
		}

		/// <summary> Generate a new random ElGamal key pair. </summary>
		private void GenerateKey(bool strictTest)
		{
			Random random = new CryptoRandom();
			int bits = KeySizeValue - 1;
			BigNumber q;
			BigNumber a;
			BigNumber b;
			bool retry;

			// Without strictTest, the size of q comes from EstBits instead of KeySizeValue - 1.
			if (!strictTest)
			{
				bits = this.EstBits(KeySizeValue);
			}

			q = new BigNumber(bits, 100, random);
			this.modulus = new BigNumber(KeySizeValue, 100, random);

			do {
				this.generator = new BigNumber(KeySizeValue / 2, random);
				a = this.generator.ModPow(new BigNumber(2, random), this.modulus);
				b = this.generator.ModPow(q, this.modulus);
				// Generators for which either test power is 1 are redrawn.
				retry = a.CompareTo(BigNumber.One) == 0 || b.CompareTo(BigNumber.One) == 0;
			} while (retry);

			// The private key is redrawn until it is below p - 1, and the public key is then g^x
			// mod p.
			do {
				this.privateKey = new BigNumber(KeySizeValue, random);
				retry = this.privateKey.CompareTo(this.modulus.Subtract(BigNumber.One)) >= 0;
			} while (retry);
			this.publicKey = this.generator.ModPow(this.privateKey, this.modulus);
		}
		
		/// <summary> Estimate the number of bits needed to hide a value of the given number of bits. </summary>
		private int EstBits(int number)
		{
			int bits;

			// A table lookup by key size: 1024 gives 165 and 2048 gives 225. Above 5120 the value
			// is number / 8 + 200, so 6144 gives 968.
			if (number <= 512) {
				bits = 119;
			} else if (number <= 768) {
				bits = 145;
			} else if (number <= 1024) {
				bits = 165;
			} else if (number <= 1280) {
				bits = 183;
			} else if (number <= 1536) {
				bits = 198;
			} else if (number <= 1792) {
				bits = 212;
			} else if (number <= 2048) {
				bits = 225;
			} else if (number <= 2304) {
				bits = 237;
			} else if (number <= 2816) {
				bits = 249;
			} else if (number <= 3072) {
				bits = 259;
			} else if (number <= 3328) {
				bits = 269;
			} else if (number <= 3584) {
				bits = 279;
			} else if (number <= 3840) {
				bits = 288;
			} else if (number <= 4096) {
				bits = 296;
			} else if (number <= 4352) {
				bits = 305;
			} else if (number <= 4608) {
				bits = 313;
			} else if (number <= 4864) {
				bits = 320;
			} else if (number <= 5120) {
				bits = 328;
			} else {
				bits = number / 8 + 200;
			}

			return bits;
		}
	}
}
