/*
 * Wraps the SymmetricAlgorithm properties in virtual get/set methods and supplies an AES-shaped
 * algorithm that builds AesEncryptor and AesDecryptor transforms. AesCipher fixes the legal and
 * default sizes in its constructor, and the key and IV setters copy the arrays they receive. Each
 * Create call hands the new transform the ModeValue and PaddingValue current at that moment.
 */
using System.Security.Cryptography;

namespace App.SapSchemaGenerator
{
    abstract class BlockCipherBase : SymmetricAlgorithm
    {
        public virtual int GetKeySize()
        {
            int get = this.KeySize;
            return get;
        }
        public virtual void SetKeySize(int value)
        {
            this.KeySize = value;
        }
        public virtual int GetBlockSize()
        {
            int get = this.BlockSize;
            return get;
        }
        public virtual void SetBlockSize(int value)
        {
            this.BlockSize = value;
        }
        public virtual int GetFeedbackSize()
        {
            int get = this.FeedbackSize;
            return get;
        }
        public virtual void SetFeedbackSize(int value)
        {
            this.FeedbackSize = value;
        }
        public virtual byte[] GetIV()
        {
            byte[] get = this.IV;
            return get;
        }
        public virtual void SetIV(byte[] value)
        {
            // Clones the array, so later changes to the caller's buffer do not reach the stored
            // IV; a null value throws NullReferenceException at the Clone call.
            this.IV = (byte[])value.Clone();
        }
        public virtual byte[] GetKey()
        {
            byte[] get = this.Key;
            return get;
        }
        public virtual void SetKey(byte[] value)
        {
            this.Key = (byte[])value.Clone();
        }
        public override CipherMode Mode
        {
            get
            {
                CipherMode get = base.Mode;
                return get;
            }
            set
            {
                // CTS and the CBC-through-CFB range (CBC, ECB, OFB and CFB in the CipherMode enum)
                // are stored directly; any other value goes through the base setter first, so its
                // validation runs before ModeValue is assigned.
                if (!(CipherMode.CTS == value || (CipherMode.CBC <= value && value <= CipherMode.CFB)))
                {
                    base.Mode = value;
                }
                this.ModeValue = value;
            }
        }
    }
    class AesCipher : BlockCipherBase
    {
        public AesCipher()
        {
            // Key sizes from 128 to 256 bits in steps of 64 are legal, giving 128, 192 and 256;
            // 128 bits is the only legal block size.
            this.LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 256, 64) };
            this.LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            this.BlockSizeValue = 128;
            this.FeedbackSizeValue = 128;
            this.KeySizeValue = 256;
            this.ModeValue = CipherMode.CBC;
            this.PaddingValue = PaddingMode.None;
        }
        public override void GenerateKey()
        {
            // Passes KeySizeValue / 8 as the length, e.g. 256 / 8 = 32 for the default key.
            this.SetKey(RandomBytesProvider.s(this.KeySizeValue / 8));
        }
        public override void GenerateIV()
        {
            this.SetIV(RandomBytesProvider.s(this.BlockSizeValue / 8));
        }
        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            // The transform receives the mode and padding set at this call, so changing Mode
            // afterwards does not affect it.
            ICryptoTransform mvh = new AesDecryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
            return mvh;
        }
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            ICryptoTransform mvh = new AesEncryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue);
            return mvh;
        }
    }
}
