/*
 * Expands a secret into key bytes on demand, using a seed made of the label followed by the nonce.
 * NextByte serves bytes from block. When block is used up, it replaces lastHash with Nt.w of
 * lastHash under the secret, then takes Nt.w of buffer as the next block, where buffer holds
 * lastHash at offset 0 and the seed after it. S first advances to a byte offset and then returns
 * bits/8 bytes.
 */
using System;
using System.Data.Common;
using System.Security;
using System.Security.Permissions;

namespace rms220i
{
	internal sealed class IHA
	{
		private byte[] lastHash;

		private byte[] buffer;

		private byte[] block;

		private int blockOffset;

		private int position;

		private byte[] secret;

		private byte[] seed;

		public IHA(byte[] secret, byte[] label, byte[] nonce)
		{
			this.secret = secret;
			this.seed = new byte[label.Length + nonce.Length];
			Msw.N(label, 0, this.seed, 0, label.Length);
			Msw.N(nonce, 0, this.seed, label.Length, nonce.Length);
			this.lastHash = this.seed;
			// An empty block makes the first NextByte call compute a block before it returns
			// anything.
			this.block = new byte[0];
			this.blockOffset = 0;
			this.position = 0;
			// Room for a 20-byte lastHash plus the seed, so every Nt.w result copied in here must
			// be exactly 20 bytes long.
			this.buffer = new byte[20 + this.seed.Length];
		}

		private byte NextByte()
		{
			byte result;
			if (this.blockOffset >= this.block.Length)
			{
				try
				{
					this.lastHash = Nt.w(this.lastHash, this.secret);
					Msw.N(this.lastHash, 0, this.buffer, 0, this.lastHash.Length);
					Msw.N(this.seed, 0, this.buffer, this.lastHash.Length, this.seed.Length);
					this.block = Nt.w(this.buffer, this.secret);
					this.blockOffset = 0;
				}
				catch (System.Exception)
				{
					throw IMv.H("CRM2011ServiceHandlerException", "The keyed hash could not be computed.");
				}
			}
			this.position++;
			result = this.block[this.blockOffset++];
			return result;
		}

		public byte[] S(int bits, int offset)
		{
			while (this.position < offset)
			{
				this.NextByte();
			}
			// Bits are floored to whole bytes: 192 gives 24 bytes, and any value below 8 gives an
			// empty array. An offset at or below position skips nothing.
			int num = bits / 8;
			byte[] array = new byte[num];
			for (int i = 0; i < num; i++)
			{
				array[i] = this.NextByte();
			}
			return array;
		}
	}
}
