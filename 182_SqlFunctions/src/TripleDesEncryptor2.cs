/*
 * Encrypts with triple DES, setting up its key schedules the same way as TripleDesDecryptor. In
 * every mode, EncryptBlock runs TripleDesCore.EncryptBlock on WorkBuffer in place.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal sealed class TripleDesEncryptor2 : EncryptionTransformBase
    {
        private uint[] key1 = new uint[32];

        private uint[] key2 = new uint[32];

        private uint[] key3 = new uint[32];

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal TripleDesEncryptor2(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
            : base(iv, 8, 8, mode, padding)
        {
            DesCipher.lr(key, 0, this.key1);
            DesCipher.lr(key, 8, this.key2);

            // With a 16-byte key, key3 becomes key1's array and the array it was initialized with
            // is dropped.
            if (key.Length == 24)
            {
                this.key3 = new uint[32];
                DesCipher.lr(key, 16, this.key3);
            }
            else
            {
                this.key3 = this.key1;
            }

            this.reusable = true;
            this.multiBlockEnabled = true;
        }

        protected override void EncryptBlock()
        {
            TripleDesCore.EncryptBlock(this.WorkBuffer, this.key1, this.key2, this.key3);
        }
    }
}
