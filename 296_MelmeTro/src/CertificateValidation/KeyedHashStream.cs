/*
 * Produces key bytes from a key, a label and a nonce by chaining keyed hashes. The seed is the
 * label followed by the nonce. Before each new block, the chain value is rehashed, and the block
 * is then the keyed hash of that value joined with the seed. NextByte refills the block when it is
 * used up, and GenerateBytes skips to an offset and then collects whole bytes.
 */
namespace CertificateValidation
{
	using System;
	using System.Security.Cryptography;
	using MelmeTro;
	internal sealed class KeyedHashStream
	{
		private byte[] previousHash;
		private byte[] buffer;
		private byte[] block;
		private int blockPosition;
		private int bytesGenerated;
		private byte[] key;
		private byte[] seed;
		public KeyedHashStream(byte[] key, byte[] label, byte[] nonce)
		{
			this.key = key;
			this.seed = new byte[label.Length + nonce.Length];
			ArrayCopyHelper.W(label, 0, this.seed, 0, label.Length);
			ArrayCopyHelper.W(nonce, 0, this.seed, label.Length, nonce.Length);
			this.previousHash = this.seed;
			this.block = new byte[0];
			blockPosition = 0;
			bytesGenerated = 0;
			// Sized for a 20-byte chain value plus the seed; the first chain value is the seed
			// itself, but it is replaced before the buffer is first filled.
			this.buffer = new byte[20 + this.seed.Length];
		}

		private byte NextByte()
		{
			if (blockPosition >= this.block.Length)
			{
				try
				{
					this.previousHash = CryptoHelper.ComputeHmacSha1(this.previousHash, this.key);
					ArrayCopyHelper.W(this.previousHash, 0, this.buffer, 0, this.previousHash.Length);
					ArrayCopyHelper.W(this.seed, 0, this.buffer, this.previousHash.Length, this.seed.Length);
					this.block = CryptoHelper.ComputeHmacSha1(this.buffer, this.key);
					blockPosition = 0;
				}
				catch (System.Exception)
				{
					throw new ConnectorException("Compute keyed hash failed");
				}
			}

			bytesGenerated++;
			return this.block[blockPosition++];
		}

		public byte[] GenerateBytes(int bitCount, int offset)
		{
			while (bytesGenerated < offset)
			{
				this.NextByte();
			}

			// Integer division: 192 bits give 24 bytes, and 256 bits give 32, which is one 20-byte
			// block plus 12 bytes of the next.
			var byteCount = bitCount / 8;
			var buf = new byte[byteCount];
			for (var i = 0; i < byteCount; i++)
			{
				buf[i] = this.NextByte();
			}

			return buf;
		}
	}
}
