/*
 * Encrypts with XTEA. It loads four key words once, and in every mode EncryptBlock runs
 * XteaEncrypt on WorkBuffer in place.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal sealed class XteaEncryptor2 : EncryptionTransformBase
    {
        private uint[] key = new uint[4];

        /// <summary>
        /// The constructor replaces this value with the rounds count passed in, which XteaAlgorithm
        /// sets to 64.
        /// </summary>
        private int rounds = 32;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal XteaEncryptor2(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding, int rounds)
            : base(iv, 8, 8, mode, padding)
        {
            XteaCore.LoadKey(key, this.key);

            this.rounds = rounds;

            this.reusable = true;
            this.multiBlockEnabled = true;
        }

        protected override void EncryptBlock()
        {
            XteaCore.XteaEncrypt(this.WorkBuffer, this.key, this.rounds);
        }
    }
}
