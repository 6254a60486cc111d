/*
 * Exposes SymmetricAlgorithm's KeySize, BlockSize, FeedbackSize, IV and Key through virtual
 * get/set methods that write straight to the base properties. The base class's own checks
 * therefore still apply; for example, SymmetricAlgorithm rejects a KeySize outside LegalKeySizes
 * with a CryptographicException.
 */
using System.Security.Cryptography;

namespace CertificateValidation
{
    internal abstract class CryptoAlgorithmBase : SymmetricAlgorithm
    {
        public virtual int GetKeySize()
        {
            int ret = this.KeySize;
            return ret;
        }

        public virtual void SetKeySize(int value)
        {
            this.KeySize = value;

            return;
        }

        public virtual int GetBlockSize()
        {
            int ret = this.BlockSize;
            return ret;
        }

        public virtual void SetBlockSize(int value)
        {
            this.BlockSize = value;

            return;
        }

        public virtual int GetFeedbackSize()
        {
            int ret = this.FeedbackSize;
            return ret;
        }

        public virtual void SetFeedbackSize(int value)
        {
            this.FeedbackSize = value;

            return;
        }

        public virtual byte[] GetIV()
        {
            return this.IV;
        }

        public virtual void SetIV(byte[] value)
        {
            // The caller's array is cloned first, so the caller can change it afterwards without
            // touching the stored IV. A null argument fails here with NullReferenceException,
            // before the base setter sees it.
            value = (byte[])value.Clone();
            this.IV = value;

            return;
        }

        public virtual byte[] GetKey()
        {
            return this.Key;
        }

        public virtual void SetKey(byte[] value)
        {
            // Cloned for the same reason as the IV, and a null key likewise fails at Clone.
            value = (byte[])value.Clone();
            this.Key = value;

            return;
        }
    }
}
