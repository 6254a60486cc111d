/*
 * Implements the XTEA and XXTEA block ciphers. Each Managed class holds the key size, block size,
 * mode and padding, and hands them with a key and IV to an encryptor or decryptor transform. That
 * transform loads the 16-byte key once into four big-endian words and calls the static core
 * routine on its WorkBuffer, transforming the bytes in place. XTEA always works on 8-byte blocks,
 * with a round count and variant taken from the provider. XXTEA treats a whole block, whose length
 * follows the IV, as an array of 32-bit words and derives its round count from that length.
 */
namespace SqlFunctions
{
	internal class XteaManaged : CipherAlgorithmBase
	{
		/// <summary>
		/// The constructor sets rounds to 64, and nothing in this class changes variant from 0;
		/// both values go unchanged into every transform it creates.
		/// </summary>
		private int rounds = 0;
		private int variant = 0;

		public XteaManaged()
		{
			this.LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(128, 128, 0)
			};
			this.LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(64, 64, 0)
			};
			// Each loop iteration in XteaCore2 updates both 32-bit halves, so this value means 64
			// full iterations. During decryption it takes the delta * rounds branch for the
			// starting sum.
			this.rounds = 64;
			BlockSizeValue = 64;
			FeedbackSizeValue = 64;
			KeySizeValue = 128;
			ModeValue = System.Security.Cryptography.CipherMode.CBC;
			PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}

		public override void GenerateKey()
		{
			// KeySizeValue / 8 turns 128 bits into 16 bytes, which is exactly what LoadKey reads.
			this.WriteKey(CryptoHelper.GetRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			// 64 / 8 gives an 8-byte IV, the same size as the fixed block.
			this.WriteIV(CryptoHelper.GetRandomBytes(BlockSizeValue / 8));
		}

		public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			System.Security.Cryptography.ICryptoTransform result = new XteaDecryptor2(rgbKey, rgbIV, ModeValue, PaddingValue, this.rounds, this.variant);
			return result;
		}

		public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			System.Security.Cryptography.ICryptoTransform result = new XteaEncryptor(rgbKey, rgbIV, ModeValue, PaddingValue, this.rounds, this.variant);
			return result;
		}
	}
	internal sealed class XteaEncryptor : EncryptionTransformBase
	{
		/// <summary>
		/// These are the key's four 32-bit words, filled once in the constructor so every block
		/// reuses them without parsing the key again.
		/// </summary>
		private uint[] keyWords = new uint[4];
		private int rounds = 32;
		private int variant = 0;

		internal XteaEncryptor(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding, int rounds, int variant) : base(iv, 8, 8, mode, padding)
		{
			XteaCore2.LoadKey(key, this.keyWords);
			this.rounds = rounds;
			this.variant = variant;
			reusable = true;
			multiBlockEnabled = true;
		}

		protected override void EncryptBlock()
		{
			XteaCore2.EncryptBlock(this.WorkBuffer, this.keyWords, this.rounds, this.variant);
		}
	}
	internal sealed class XteaDecryptor2 : DecryptionTransformBase
	{
		private uint[] keyWords = new uint[4];
		private int rounds = 32;
		private int variant = 0;

		internal XteaDecryptor2(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding, int rounds, int variant) : base(iv, 8, 8, mode, padding)
		{
			XteaCore2.LoadKey(key, this.keyWords);
			this.rounds = rounds;
			this.variant = variant;
			reusable = true;
			multiBlockEnabled = true;
		}

		/// <summary>
		/// CFB and OFB only ever run the forward cipher on feedback data, so decryption in those
		/// modes calls EncryptBlock; the other modes invert the block with DecryptBlock.
		/// </summary>
		protected override void DecryptBlock()
		{
			if (this.ChainMode == System.Security.Cryptography.CipherMode.CFB || this.ChainMode == System.Security.Cryptography.CipherMode.OFB)
			{
				XteaCore2.EncryptBlock(this.WorkBuffer, this.keyWords, this.rounds, this.variant);
			}
			else
			{
				XteaCore2.DecryptBlock(this.WorkBuffer, this.keyWords, this.rounds, this.variant);
			}
		}
	}
	internal sealed class XteaCore2 : XteaManaged
	{
		private static uint ReadUInt32(byte[] data, int offset)
		{
			// Reads four bytes big-endian: bytes 01 02 03 04 give 0x01020304.
			uint result = (uint)data[offset] << 24 & 4278190080u | (uint)data[offset + 1] << 16 & 16711680u | (uint)data[offset + 2] << 8 & 65280u | data[offset + 3] & 255u;
			return result;
		}

		private static void WriteUInt32(uint value, byte[] data, int offset)
		{
			data[offset] = (byte)(value >> 24);
			data[offset + 1] = (byte)(value >> 16);
			data[offset + 2] = (byte)(value >> 8);
			data[offset + 3] = (byte)value;
		}

		/// <summary>
		/// The key needs at least 16 bytes: a shorter one throws IndexOutOfRangeException, and
		/// bytes past the sixteenth are ignored.
		/// </summary>
		internal static void LoadKey(byte[] key, uint[] keyWords)
		{
			for (int i = 0; i < 4; i++)
			{
				keyWords[i] = XteaCore2.ReadUInt32(key, i * 4);
			}
		}

		internal static void EncryptBlock(byte[] block, uint[] key, int rounds, int variant)
		{
			uint delta = 2654435769u;
			uint sum = 0u;
			uint v0 = XteaCore2.ReadUInt32(block, 0);
			uint v1 = XteaCore2.ReadUInt32(block, 4);
			// Because + binds tighter than << and ^, variant 0 XORs v1 << 4 with (v1 >> 5) + v1
			// and then with sum + key word. Any other variant first computes ((v1 << 4) ^ (v1 >>
			// 5)) + v1 and XORs that with sum + key word. Decryption only inverts encryption when
			// it uses the same variant.
			if (variant == 0)
			{
				for (int i = 0; i < rounds; i++)
				{
					// The first half picks its key word from the low two bits of sum before sum
					// advances. The second half picks from bits 11 and 12 after it advances, so
					// the two halves usually draw different key words.
					v0 += v1 << 4 ^ (v1 >> 5) + v1 ^ sum + key[(int)(sum & 3u)];
					sum += delta;
					v1 += v0 << 4 ^ (v0 >> 5) + v0 ^ sum + key[(int)(sum >> 11 & 3u)];
				}
			}
			else
			{
				for (int i = 0; i < rounds; i++)
				{
					v0 += (v1 << 4 ^ v1 >> 5) + v1 ^ sum + key[(int)(sum & 3u)];
					sum += delta;
					v1 += (v0 << 4 ^ v0 >> 5) + v0 ^ sum + key[(int)(sum >> 11 & 3u)];
				}
			}
			XteaCore2.WriteUInt32(v0, block, 0);
			XteaCore2.WriteUInt32(v1, block, 4);
		}

		internal static void DecryptBlock(byte[] block, uint[] key, int rounds, int variant)
		{
			uint delta = 2654435769u;
			// Decryption has to start from the sum that encryption ended on, which is delta times
			// rounds in wrapping uint arithmetic. 3337565984 is what delta * 32 wraps to, so both
			// branches give the same start.
			uint sum = ((rounds == 32) ? 3337565984u : delta * (uint)rounds);
			uint v0 = XteaCore2.ReadUInt32(block, 0);
			uint v1 = XteaCore2.ReadUInt32(block, 4);
			if (variant == 0)
			{
				// Steps are undone in reverse: first v1 with the current sum, then sum steps back,
				// then v0, mirroring the encryption order.
				for (int i = 0; i < rounds; i++)
				{
					v1 -= v0 << 4 ^ (v0 >> 5) + v0 ^ sum + key[(int)(sum >> 11 & 3u)];
					sum -= delta;
					v0 -= v1 << 4 ^ (v1 >> 5) + v1 ^ sum + key[(int)(sum & 3u)];
				}
			}
			else
			{
				for (int i = 0; i < rounds; i++)
				{
					v1 -= (v0 << 4 ^ v0 >> 5) + v0 ^ sum + key[(int)(sum >> 11 & 3u)];
					sum -= delta;
					v0 -= (v1 << 4 ^ v1 >> 5) + v1 ^ sum + key[(int)(sum & 3u)];
				}
			}
			XteaCore2.WriteUInt32(v0, block, 0);
			XteaCore2.WriteUInt32(v1, block, 4);
		}
	}
	internal class XxteaManaged : CipherAlgorithmBase
	{
		public XxteaManaged()
		{
			this.LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(128, 128, 0)
			};
			this.LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(64, 2147483615, 32)
			};
			BlockSizeValue = 64;
			FeedbackSizeValue = 64;
			KeySizeValue = 128;
			ModeValue = System.Security.Cryptography.CipherMode.CBC;
			PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}

		public override void GenerateKey()
		{
			this.WriteKey(CryptoHelper.GetRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			// The transforms take their block size from iv.Length, so the IV length decides how
			// many bytes each XXTEA block covers.
			this.WriteIV(CryptoHelper.GetRandomBytes(BlockSizeValue / 8));
		}

		public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			System.Security.Cryptography.ICryptoTransform result = new XxteaDecryptor(rgbKey, rgbIV, ModeValue, PaddingValue);
			return result;
		}

		public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			System.Security.Cryptography.ICryptoTransform result = new XxteaEncryptor(rgbKey, rgbIV, ModeValue, PaddingValue);
			return result;
		}
	}
	internal sealed class XxteaEncryptor : EncryptionTransformBase
	{
		private uint[] keyWords = new uint[4];

		/// <summary>
		/// Block size and feedback size both come from the IV length rather than a fixed value.
		/// </summary>
		internal XxteaEncryptor(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding) : base(iv, iv.Length, iv.Length, mode, padding)
		{
			XxteaCore.LoadKey(key, this.keyWords);
			reusable = true;
			multiBlockEnabled = true;
		}

		protected override void EncryptBlock()
		{
			XxteaCore.EncryptBlock(this.WorkBuffer, this.keyWords);
		}
	}
	internal sealed class XxteaDecryptor : DecryptionTransformBase
	{
		private uint[] keyWords = new uint[4];

		internal XxteaDecryptor(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding) : base(iv, iv.Length, iv.Length, mode, padding)
		{
			XxteaCore.LoadKey(key, this.keyWords);
			reusable = true;
			multiBlockEnabled = true;
		}

		protected override void DecryptBlock()
		{
			if (this.ChainMode == System.Security.Cryptography.CipherMode.CFB || this.ChainMode == System.Security.Cryptography.CipherMode.OFB)
			{
				XxteaCore.EncryptBlock(this.WorkBuffer, this.keyWords);
			}
			else
			{
				XxteaCore.DecryptBlock(this.WorkBuffer, this.keyWords);
			}
		}
	}
	internal sealed class XxteaCore : XxteaManaged
	{
		private static uint ReadUInt32(byte[] data, int offset)
		{
			uint result = (uint)data[offset] << 24 & 4278190080u | (uint)data[offset + 1] << 16 & 16711680u | (uint)data[offset + 2] << 8 & 65280u | data[offset + 3] & 255u;
			return result;
		}

		private static void WriteUInt32(uint value, byte[] data, int offset)
		{
			data[offset] = (byte)(value >> 24);
			data[offset + 1] = (byte)(value >> 16);
			data[offset + 2] = (byte)(value >> 8);
			data[offset + 3] = (byte)value;
		}

		internal static void LoadKey(byte[] key, uint[] keyWords)
		{
			for (int i = 0; i < 4; i++)
			{
				keyWords[i] = XxteaCore.ReadUInt32(key, i * 4);
			}
		}

		internal static void EncryptBlock(byte[] block, uint[] key)
		{
			// For an 8-byte block, count is 2 and rounds is 52 / 2 + 6 = 32; for 16 bytes, count
			// is 4 and rounds is 19. A block shorter than 4 bytes makes count 0, and the division
			// throws DivideByZeroException.
			int count = block.Length >> 2;
			int rounds = 52 / count + 6;
			uint delta = 2654435769u;
			uint sum = 0u;
			uint[] words = new uint[count];
			for (int i = 0; i < words.Length; i++)
			{
				words[i] = XxteaCore.ReadUInt32(block, i * 4);
			}
			uint y = 0u;
			uint z = words[count - 1];
			uint e = 0u;
			// Each round adds delta to sum and walks the words left to right. Each word is mixed
			// from z, its left neighbour already updated this round, and y, its right neighbour
			// not yet updated. z starts as the last word, so word 0 also depends on the end of the
			// block.
			while (rounds-- > 0)
			{
				sum += delta;
				// e changes the choice of key word from round to round; it is XORed with the low
				// two bits of each word's position.
				e = (sum >> 2 & 3u);
				for (int i = 0; i < count - 1; i++)
				{
					y = words[i + 1];
					words[i] += (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (key[(i & 3) ^ (int)e] ^ z);
					z = words[i];
				}
				y = words[0];
				// The last word wraps around: its right neighbour is words[0], which has already
				// been updated this round.
				words[count - 1] += (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (key[((count - 1) & 3) ^ (int)e] ^ z);
				z = words[count - 1];
			}
			for (int i = 0; i < count; i++)
			{
				XxteaCore.WriteUInt32(words[i], block, i * 4);
			}
		}

		internal static void DecryptBlock(byte[] block, uint[] key)
		{
			int count = block.Length >> 2;
			int rounds = 52 / count + 6;
			uint delta = 2654435769u;
			// The loop subtracts delta each pass until sum reaches zero, which in wrapping
			// arithmetic takes exactly rounds passes.
			uint sum = delta * (uint)rounds;
			uint[] words = new uint[count];
			for (int i = 0; i < words.Length; i++)
			{
				words[i] = XxteaCore.ReadUInt32(block, i * 4);
			}
			uint y = words[0];
			uint z = 0u;
			uint e = 0u;
			while (sum != 0u)
			{
				e = (sum >> 2 & 3u);
				// Words are restored right to left. z is the left neighbour as it stood after this
				// round's encryption, and y is the right neighbour already restored, so both match
				// the values encryption used.
				for (int i = count - 1; i > 0; i--)
				{
					z = words[i - 1];
					words[i] -= (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (key[(i & 3) ^ (int)e] ^ z);
					y = words[i];
				}
				z = words[count - 1];
				// Word 0 uses key[e] because position 0 has low bits 0, and its left neighbour is
				// the last word, just as in encryption.
				words[0] -= (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (key[(int)e] ^ z);
				y = words[0];
				sum -= delta;
			}
			for (int i = 0; i < count; i++)
			{
				XxteaCore.WriteUInt32(words[i], block, i * 4);
			}
		}
	}
}
