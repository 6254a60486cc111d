/*
 * Sets up a symmetric algorithm with one 128-bit block size, 128/192/256-bit keys, a 256-bit
 * default key, CBC mode and no padding. It creates AesEncryptor and AesDecryptor transforms that
 * carry the mode and padding chosen at creation time.
 */
using System.Security.Cryptography;

namespace SalesforceOps
{
	internal class AesAlgorithm:SymmetricCipherBase
	{
		public AesAlgorithm():base()
		{
			KeySizes[] keySizes = new KeySizes[1];
			// A range of 128 to 256 in steps of 64 allows exactly 128, 192 and 256 bits.
			keySizes[0] = new KeySizes(128, 256, 64);
			LegalKeySizesValue = keySizes;
			keySizes = new KeySizes[1];
			keySizes[0] = new KeySizes(128, 128, 0);
			LegalBlockSizesValue = keySizes;
			BlockSizeValue= 128;
			FeedbackSizeValue = 128;
			KeySizeValue = 256;
			ModeValue = CipherMode.CBC;
			PaddingValue = PaddingMode.None;
		}
		public override void GenerateKey()
		{
			// The key length follows KeySizeValue, so the default 256 / 8 gives 32 bytes; SetKey
			// stores a clone.
			this.SetKey(RandomBytes.KB(KeySizeValue / 8));
		}
		public override void GenerateIV()
		{
			// The IV length follows the block size: 128 / 8 = 16 bytes.
			this.SetIV(RandomBytes.KB(BlockSizeValue / 8));
		}
		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
		{
			ICryptoTransform transform = new AesDecryptor(rgbKey, rgbIV, ModeValue, PaddingValue);
			return transform;
		}
		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
			ICryptoTransform transform = new AesEncryptor(rgbKey, rgbIV, ModeValue, PaddingValue);
			return transform;
		}
	}
}
