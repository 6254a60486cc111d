/*
 * Decrypts with XTEA. It loads four key words once, and DecryptBlock transforms WorkBuffer in
 * place with the rounds count chosen by XteaAlgorithm.
 */
namespace SqlFunctions
{
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Cryptography;

    internal sealed class XteaDecryptor : DecryptionTransformBase
    {
        private uint[] key = new uint[4];

        /// <summary>
        /// The constructor always overwrites this value. XteaAlgorithm passes 64.
        /// </summary>
        private int rounds = 32;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal XteaDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding, int rounds)
            : base(iv, 8, 8, mode, padding)
        {
            XteaCore.LoadKey(key, this.key);

            this.rounds = rounds;

            this.reusable = true;
            this.multiBlockEnabled = true;
        }

        protected override void DecryptBlock()
        {
            // CFB and OFB only run the cipher forward, so decryption in those modes uses
            // XteaEncrypt. Other modes use XteaDecrypt with the same rounds count.
            if ((this.ChainMode == CipherMode.CFB) || (this.ChainMode == CipherMode.OFB))
            {
                XteaCore.XteaEncrypt(this.WorkBuffer, this.key, this.rounds);
            }
            else
            {
                XteaCore.XteaDecrypt(this.WorkBuffer, this.key, this.rounds);
            }
        }
    }
}
