/*
 * Decrypts with triple DES. The constructor builds the 32-word key schedules from the key once,
 * and DecryptBlock transforms WorkBuffer in place through TripleDesCore.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal sealed class TripleDesDecryptor : DecryptionTransformBase
    {
        /// <summary>
        /// Each schedule is filled by DesCipher.lr from one 8-byte part of the key.
        /// </summary>
        private uint[] key1 = new uint[32];

        private uint[] key2 = new uint[32];

        private uint[] key3 = new uint[32];

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal TripleDesDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
            : base(iv, 8, 8, mode, padding)
        {
            DesCipher.lr(key, 0, this.key1);
            DesCipher.lr(key, 8, this.key2);

            // A 24-byte key yields three separate schedules. Any other length makes key3 the same
            // array as key1, so the first 8 bytes act as both outer keys.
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

        protected override void DecryptBlock()
        {
            // CFB and OFB only ever run the cipher forward to produce the keystream, so decryption
            // in those modes calls EncryptBlock. Every other mode calls DecryptBlock.
            if ((this.ChainMode == CipherMode.CFB) || (this.ChainMode == CipherMode.OFB))
            {
                TripleDesCore.EncryptBlock(this.WorkBuffer, this.key1, this.key2, this.key3);
            }
            else
            {
                TripleDesCore.DecryptBlock(this.WorkBuffer, this.key1, this.key2, this.key3);
            }
        }
    }
}
