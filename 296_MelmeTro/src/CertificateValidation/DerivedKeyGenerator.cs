/*
 * Derives key bytes from a stored secret: each DeriveKeyBytes call starts a fresh KeyedHashStream
 * at offset zero, so equal label, nonce and length always give equal bytes.
 */
namespace CertificateValidation
{
	using System.Security.Cryptography;
	using MelmeTro;
	internal sealed class DerivedKeyGenerator
	{
		private byte[] key;
		internal DerivedKeyGenerator(byte[] secret)
		{
			this.key = new byte[secret.Length];
			ArrayCopyHelper.W(secret, 0, this.key, 0, secret.Length);
		}

		public byte[] DeriveKeyBytes(byte[] label, byte[] nonce, int bitLength)
		{
			var stream = new KeyedHashStream(this.key, label, nonce);
			var derivedKey = stream.GenerateBytes(bitLength, 0);
			return derivedKey;
		}
	}
}
