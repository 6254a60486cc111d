/*
 * Encrypts with Twofish. TwofishCore.ls fills a 40-word subkey array and a 1024-word table from
 * the key once, and in every mode EncryptBlock runs ld over WorkBuffer in place.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal sealed class TwofishEncryptor : EncryptionTransformBase
    {
        private uint[] subKeys = new uint[40];

        private uint[] sBoxes = new uint[128 * 8];

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal TwofishEncryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
            : base(iv, 16, 16, mode, padding)
        {
            TwofishCore.ls(key, this.subKeys, this.sBoxes);

            this.reusable = true;
            this.multiBlockEnabled = true;
        }

        protected override void EncryptBlock()
        {
            TwofishCore.ld(this.WorkBuffer, this.subKeys, this.sBoxes);
        }
    }
}
