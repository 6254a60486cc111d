/*
 * Computes HMAC digests over a chosen hash: each sealed subclass only passes an algorithm name and
 * an optional key to HmacBase. The base constructor's order matters: the block size allocates the
 * pads, the hash name creates the inner and outer hash objects, and only then is the key hashed or
 * copied into the pads. HashCore feeds the inner pad and then the data to the inner hash in
 * block-sized chunks. HashFinal closes that hash and runs the outer pad plus its result through
 * the outer hash. The hashing flag locks the key from the first data until Initialize.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
    //##################################
    //### HMACMD5
    sealed class HmacMd5 : HmacBase
    {
        public HmacMd5() : this(null) { }
        public HmacMd5(byte[] key) : base("MD5", key) { }
    }
    
    //##################################
    //### HMACRIPEMD160
    sealed class HmacRipemd160 : HmacBase
    {
        public HmacRipemd160() : this(null) { }
        public HmacRipemd160(byte[] key) : base("RIPEMD160", key) { }
    }

    //##################################
    //### HMACSHA1
    sealed class HmacSha1 : HmacBase
    {
        public HmacSha1() : this(null) { }
        public HmacSha1(byte[] key) : base("SHA1", key) { }
    }

    //##################################
    //### HMACSHA224
    sealed class HmacSha224 : HmacBase
    {
        public HmacSha224() : this(null) { }
        public HmacSha224(byte[] key) : base("SHA224", key) { }
    }

    //##################################
    //### HMACSHA256
    sealed class HmacSha256 : HmacBase
    {
        public HmacSha256() : this(null) { }
        public HmacSha256(byte[] key) : base("SHA256", key) { }
    }

    //##################################
    //### HMACSHA384
    sealed class HmacSha384 : HmacBase
    {
        public HmacSha384() : this(null) { }
        public HmacSha384(byte[] key) : base("SHA384", key) { }
    }

    //##################################
    //### HMACSHA512
    sealed class HmacSha512 : HmacBase
    {
        public HmacSha512() : this(null) { }
        public HmacSha512(byte[] key) : base("SHA512", key) { }
    }

    //##################################
    //### HmacBase
    abstract class HmacBase : KeyedHashAlgorithm
    {
        private string hashName;
        private byte[] innerPad;
        private byte[] outerPad;
        /// <summary>
        /// Set by the first HashCore call; while true, ApplyKey throws and HashCore does not
        /// re-prime the inner hash.
        /// </summary>
        private bool hashing = false;
        private int blockSize = 64;
        private HashAlgorithm innerHash = null;
        private HashAlgorithm outerHash = null;
        private byte[] buffer = null;
        private int bufferCount = 0;

        protected HmacBase(string hashName, byte[] key)
        {
            SetBlockSizeForHash(hashName);
            SetHashName(hashName);
            ApplyKey(key);
        }

        public void SetBlockSizeForHash(string hashName)
        {
            // SHA384 and SHA512 use 128-byte blocks and the other listed names 64; any unlisted
            // name throws before the pads are allocated.
            if (StringUtil2.sa(hashName, "SHA1")) { blockSize = 64; }
            else if (StringUtil2.sa(hashName, "SHA224")) { blockSize = 64; }
            else if (StringUtil2.sa(hashName, "SHA256")) { blockSize = 64; }
            else if (StringUtil2.sa(hashName, "SHA384")) { blockSize = 128; }
            else if (StringUtil2.sa(hashName, "SHA512")) { blockSize = 128; }
            else if (StringUtil2.sa(hashName, "MD5")) { blockSize = 64; }
            else if (StringUtil2.sa(hashName, "RIPEMD160")) { blockSize = 64; }
            else { throw new CryptographicException("Keyed hash algorithm " + hashName + " is not supported."); }
            innerPad = new byte[blockSize];
            outerPad = new byte[blockSize];
        }

        public void SetHashName(string hashName)
        {
            this.hashName = hashName;
            this.innerHash = CreateHash(this.hashName);
            this.outerHash = CreateHash(this.hashName);
            this.hashing = false;
            this.HashSizeValue = CryptoHelper.rs(this.outerHash);
            this.HashValue = new byte[this.HashSizeValue / 8];
        }

        protected virtual HashAlgorithm CreateHash(string hashName)
        {
            return CryptoHelper.ri(hashName);
        }

        public override byte[] Key
        {
            get { return (byte[])base.Key; }
            set { ApplyKey(value); }
        }

        public void ApplyKey(byte[] key)
        {
            if (this.hashing) { throw new CryptographicException("Cannot set key once hashing has begun."); }
            if (key == null) { this.KeyValue = new byte[0]; }
            else
            {
                // A key longer than a block, say 100 bytes against 64, is replaced by its
                // inner-hash digest; a key of block length or shorter is copied.
                if (key.Length > blockSize) { this.KeyValue = this.innerHash.ComputeHash(key); }
                else { this.KeyValue = (byte[])key.Clone(); }
            }
            // Clearing first keeps a shorter new key from leaving bytes of an older one behind;
            // after the key is copied in, every byte including the zero tail is XORed with 0x36
            // for the inner pad and 0x5C for the outer.
            for (int i = 0; i < blockSize; ++i) { this.innerPad[i] = 0; this.outerPad[i] = 0; }
            System.Array.Copy((System.Array)this.KeyValue, 0, (System.Array)innerPad, 0, this.KeyValue.Length);
            System.Array.Copy((System.Array)this.KeyValue, 0, (System.Array)outerPad, 0, this.KeyValue.Length);
            for (int i = 0; i < blockSize; ++i) { this.innerPad[i] ^= 54; this.outerPad[i] ^= 92; }
        }

        protected override void Dispose(bool disposing) { base.Dispose(disposing); }

        public override void Initialize()
        {
            // Clearing the flag allows a new key and makes the next HashCore re-prime the inner
            // hash; any buffered bytes are dropped.
            this.hashing = false;
            this.bufferCount = 0;
            this.innerHash.Initialize();
            this.outerHash.Initialize();
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // The inner hash absorbs the full inner pad before any message byte, and a fresh block
            // buffer is allocated.
            if (!this.hashing)
            {
                this.innerHash.Initialize();
                this.innerHash.TransformBlock(this.innerPad, 0, blockSize, this.innerPad, 0);
                this.buffer = new byte[blockSize];
                this.hashing = true;
            }
            for (int i = 0; i < cbSize;)
            {
                // With a 64-byte block, 60 bytes buffered and 10 arriving, 4 bytes fill the block,
                // which goes to the inner hash, and the other 6 start the next one.
                int v = System.Math.Min(this.buffer.Length - this.bufferCount, cbSize - i);
                System.Array.Copy((System.Array)array, ibStart + i, (System.Array)this.buffer, this.bufferCount, v);
                this.bufferCount += v;
                i += v;
                if (this.bufferCount == this.buffer.Length)
                {
                    this.innerHash.TransformBlock(this.buffer, 0, this.buffer.Length, this.buffer, 0);
                    this.bufferCount = 0;
                }
            }
        }

        protected override byte[] HashFinal()
        {
            // The leftover partial block, possibly empty, closes the inner hash; its digest v is
            // then hashed after the outer pad, giving H(outer pad, H(inner pad, message)).
            this.innerHash.TransformFinalBlock(this.buffer, 0, this.bufferCount);
            this.bufferCount = 0;
            byte[] v = CryptoHelper.rd(this.innerHash);
            this.outerHash.Initialize();
            this.outerHash.TransformBlock(this.outerPad, 0, blockSize, this.outerPad, 0);
            this.outerHash.TransformFinalBlock(v, 0, v.Length);
            System.Array.Copy((System.Array)CryptoHelper.rd(this.outerHash), 0, (System.Array)this.HashValue, 0, this.HashSizeValue / 8);
            return this.HashValue;
        }
    }
}
