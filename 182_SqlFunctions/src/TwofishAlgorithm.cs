/*
 * Holds Twofish's legal sizes and defaults and creates TwofishEncryptor or TwofishDecryptor with
 * the current ModeValue and PaddingValue.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal class TwofishAlgorithm : CipherAlgorithmBase
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public TwofishAlgorithm()
        {
            // Keys may be 128 to 256 bits in 8-bit steps, so 16 to 32 bytes. The block size is
            // fixed at 128 bits.
            this.LegalKeySizesValue = new[] { new KeySizes(128, 256, 8) };
            this.LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };

            this.BlockSizeValue = 128;
            this.FeedbackSizeValue = 128;

            // The defaults are a 256-bit key, CBC chaining and no padding.
            this.KeySizeValue = 256;

            this.ModeValue = CipherMode.CBC;
            this.PaddingValue = PaddingMode.None;
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform transform = new TwofishDecryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
            return transform;
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform transform = new TwofishEncryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
            return transform;
        }

        public override void GenerateKey()
        {
            // Requests KeySizeValue/8 bytes from CryptoHelper.ra (32 at the default key size) and
            // stores them through WriteKey.
            this.WriteKey(CryptoHelper.ra(this.KeySizeValue / 8));
        }

        public override void GenerateIV()
        {
            // The IV matches the block size, 128/8 = 16 bytes.
            this.WriteIV(CryptoHelper.ra(this.BlockSizeValue / 8));
        }

        public override void WriteKey(byte[] key)
        {
            base.WriteKey(key);
        }
    }
}
