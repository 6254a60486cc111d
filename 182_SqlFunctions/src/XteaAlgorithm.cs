/*
 * Holds XTEA's sizes and defaults and creates XteaEncryptor2 or XteaDecryptor, passing the current
 * mode, padding and the Rounds count.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal class XteaAlgorithm : CipherAlgorithmBase
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public XteaAlgorithm()
        {
            // Only a 128-bit key and a 64-bit block are legal. XteaCore.LoadKey reads exactly 16
            // key bytes as four words.
            this.LegalKeySizesValue = new[] { new KeySizes(128, 128, 0) };
            this.LegalBlockSizesValue = new[] { new KeySizes(64, 64, 0) };

            // This count is passed to both transforms and replaces their field default of 32.
            this.Rounds = 64;
            this.BlockSizeValue = 64;
            this.FeedbackSizeValue = 64;

            this.KeySizeValue = 128;

            this.ModeValue = CipherMode.CBC;
            this.PaddingValue = PaddingMode.None;
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the value 64 set in the
        /// constructor is the one passed on.
        /// </summary>
        private int Rounds = 0;

        public override void GenerateKey()
        {
            // Requests KeySizeValue/8 = 16 bytes from CryptoHelper.ra and stores them through
            // WriteKey.
            this.WriteKey(CryptoHelper.ra(this.KeySizeValue / 8));
        }

        public override void GenerateIV()
        {
            // The IV length follows the block size, which is 8 bytes.
            this.WriteIV(CryptoHelper.ra(this.BlockSizeValue / 8));
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform transform = new XteaDecryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue, this.Rounds);
            return transform;
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform transform = new XteaEncryptor2(rgbKey, rgbIV, this.ModeValue, this.PaddingValue, this.Rounds);
            return transform;
        }
    }
}
