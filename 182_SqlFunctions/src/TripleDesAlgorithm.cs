/*
 * Provides triple-DES transforms. CreateEncryptor and CreateDecryptor pass the key, IV, ModeValue
 * and PaddingValue to TripleDesEncryptor2 or TripleDesDecryptor, which build the key schedules.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal class TripleDesAlgorithm : DesKeyChecker
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public TripleDesAlgorithm()
        {
            // The only legal sizes are 128 and 192 bits. A 16-byte key reuses its first part as
            // the third key, while a 24-byte key supplies three separate parts.
            this.LegalKeySizesValue = new[] { new KeySizes(128, 192, 64) };
            this.KeySizeValue = 128;
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform transform = new TripleDesDecryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
            return transform;
        }

        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform transform = new TripleDesEncryptor2(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
            return transform;
        }

        /// <summary>
        /// Lets the base store the key, then applies JK to each 8-byte part in place: at offsets 0
        /// and 8 always, and at offset 16 only for a 24-byte key.
        /// </summary>
        public override void SetKey(byte[] key)
        {
            base.SetKey(key);
            JK(this.KeyValue, 0);
            JK(this.KeyValue, 8);
            if (this.KeyValue.Length == 24)
            {
                JK(this.KeyValue, 16);
            }
        }
    }
}
