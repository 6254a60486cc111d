/*
 * Decrypts with Twofish. TwofishCore.ls fills the subkey array and table from the key once, and
 * DecryptBlock transforms WorkBuffer in place with them.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal sealed class TwofishDecryptor : DecryptionTransformBase
    {
        private uint[] subKeys = new uint[40];

        /// <summary>
        /// Holds 128 * 8 = 1024 words, filled by TwofishCore.ls together with subKeys.
        /// </summary>
        private uint[] sBoxes = new uint[128 * 8];

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal TwofishDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
            : base(iv, 16, 16, mode, padding)
        {
            TwofishCore.ls(key, this.subKeys, this.sBoxes);

            this.reusable = true;
            this.multiBlockEnabled = true;
        }

        protected override void DecryptBlock()
        {
            // In CFB and OFB this calls ld, the same call TwofishEncryptor makes, because those
            // modes run the cipher forward to decrypt. Other modes call lf.
            if ((this.ChainMode == CipherMode.CFB) || (this.ChainMode == CipherMode.OFB))
            {
                TwofishCore.ld(this.WorkBuffer, this.subKeys, this.sBoxes);
            }
            else
            {
                TwofishCore.lf(this.WorkBuffer, this.subKeys, this.sBoxes);
            }
        }
    }
}
