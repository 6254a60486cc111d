/*
 * Builds odd-number bit sieves for finding primes in a window tied to a BigNumber start, and turns
 * RSA and DSA key specs into key objects that produce DER-encoded key structures. A static small
 * sieve is built once, when PrimeSieve is first used, and holds the small odd primes. The segment
 * constructor marks each of those primes' multiples in a window of odd offsets, and FindPrime then
 * tests only the offsets left unmarked. KeyEncoder.Create picks the RSA or DSA encoder by a key
 * type string. Each encoder checks the spec's runtime type before wrapping it in a nested key
 * class, whose GetEncoded assembles the bytes with Asn1Stream.
 */
using System;

namespace SqlFunctions
{
    /// <summary>
    /// Bit k stands for the odd value 2k+1, whether that is a number in the small sieve or an
    /// offset in a segment. A set bit means excluded; a clear bit means still a candidate.
    /// </summary>
    internal sealed class PrimeSieve
    {
        /// <summary>
        /// Packed bit array with 64 bits per long, since BitMask uses only the low six bits of an
        /// index.
        /// </summary>
        private long[] bits;
        /// <summary>
        /// Count of meaningful bits: 9600 for the small sieve, which covers odd numbers below
        /// 19200, or the requested length for a segment.
        /// </summary>
        private int size;

        /// <summary>
        /// Sieve of Eratosthenes over odd numbers only. For a prime p at bit index, marking starts
        /// at bit index+p, which is the number 3p, and steps p bits (2p in value), so only odd
        /// multiples are touched. For example, p=3 at bit 1 marks bits 4, 7, 10, which are 9, 15,
        /// 21.
        /// </summary>
        private PrimeSieve()
        {
            size = 9600;
            this.bits = new long[WordIndex(size - 1) + 1];
            // The number 1 is not prime, so bit 0 is set before sieving starts.
            this.SetBit(0);
            int index = 1;
            int step = 3;

            // Ends when NextClearBit finds no clear bit and returns -1, or when the prime reaches
            // size, because marking would then start past the last bit.
            do
            {
                this.MarkMultiples(size, index + step, step);
                // The next clear bit is the next prime, and its value is 2*index+1.
                index = this.NextClearBit(size, index + 1);
                step = 2 * index + 1;
            }
            while (index > 0 && step < size);
        }

        /// <summary>
        /// For every odd prime in the small sieve, marks the window offsets that the prime rules
        /// out, so the clear bits left are the offsets FindPrime will test.
        /// </summary>
        internal PrimeSieve(BigNumber start, int length)
        {
            this.bits = new long[WordIndex(length - 1) + 1];
            size = length;
            int offset = 0;
            // Starts at bit 1 (prime 3), because bit 0 of the small sieve was set at construction.
            int index = smallSieve.NextClearBit(smallSieve.size, offset);
            int prime = index * 2 + 1;
            // Both SegmentSieve objects are created once and reused for every prime.
            SegmentSieve value = new SegmentSieve();
            SegmentSieve scratch = new SegmentSieve();

            do
            {
                value.rK(start.czx);
                value.rr(prime, scratch);
                // offset becomes the prime minus the value read back from value.M[value.l] after
                // the two calls.
                offset = value.M[value.l];
                offset = prime - offset;

                // Bit k stands for the odd offset 2k+1, so an even offset is made odd by adding
                // the odd prime. For example, prime 3 with a value read of 1 gives offset 2, which
                // becomes 5. Marking then starts at bit 2 (offset 5) and steps 3 bits, covering
                // offsets 5, 11, 17.
                if (offset % 2 == 0)
                {
                    offset += prime;
                }

                // (offset-1)/2 turns the odd offset into its bit. Stepping prime bits advances the
                // offset by 2*prime, which skips the even multiples that have no bit.
                this.MarkMultiples(length, (offset - 1) / 2, prime);
                // The loop ends when the small sieve has no further clear bit and NextClearBit
                // returns -1, so every prime it holds is applied.
                index = smallSieve.NextClearBit(smallSieve.size, index + 1);
                prime = index * 2 + 1;
            }
            while (index > 0);
        }

        /// <summary>
        /// Gives the word that holds a bit. Both constructors size the array as
        /// WordIndex(size-1)+1.
        /// </summary>
        private static int WordIndex(int bitIndex)
        {
            return CryptoHelper.JK(bitIndex, 6);
        }

        private static long BitMask(int bitIndex)
        {
            // The & 63 keeps the shift within 0..63, the bit's position inside its word.
            return 1L << (bitIndex & 63);
        }

        private bool IsSet(int bitIndex)
        {
            return (this.bits[WordIndex(bitIndex)] & BitMask(bitIndex)) != 0;
        }

        private void SetBit(int bitIndex)
        {
            this.bits[WordIndex(bitIndex)] |= BitMask(bitIndex);
        }

        /// <summary>
        /// Linear scan that returns the first clear bit at or after from. Returns -1 when from
        /// &gt;= limit or when no clear bit is found while the index stays below limit-1. Both
        /// constructors treat -1 as the end of their loops.
        /// </summary>
        private int NextClearBit(int limit, int from)
        {
            if (from >= limit)
            {
                return -1;
            }

            int index = from;

            do
            {
                if (!this.IsSet(index))
                {
                    return index;
                }

                index++;
            }
            while (index < limit - 1);

            return -1;
        }

        /// <summary>
        /// Sets bits start, start+step and so on while they stay below limit, and does nothing when
        /// start &gt;= limit. step must be positive or the loop never ends.
        /// </summary>
        private void MarkMultiples(int limit, int start, int step)
        {
            while (start < limit)
            {
                this.SetBit(start);
                start += step;
            }
        }

        /// <summary>
        /// Walks every bit of every word in order, keeping offset equal to 2k+1 for bit k. For each
        /// clear bit it builds a candidate from start and offset and returns the first one for
        /// which rJ(certainty, random) is true. Returns null when no clear bit yields such a
        /// candidate, so callers must handle null.
        /// </summary>
        internal BigNumber FindPrime(BigNumber start, int certainty, Random random)
        {
            int offset = 1;

            for (int wordIndex = 0; wordIndex < this.bits.Length; wordIndex++)
            {
                // Inverting the word makes clear bits, the candidates, appear as 1s, which are
                // tested from the low bit up.
                long word = ~this.bits[wordIndex];

                for (int bitIndex = 0; bitIndex < 64; bitIndex++)
                {
                    if ((word & 1L) == 1L)
                    {
                        BigNumber candidate = start.rE(BigNumber.rv(offset));

                        if (candidate.rJ(certainty, random))
                        {
                            return candidate;
                        }
                    }

                    word = CryptoHelper.JZ(word, 1);
                    // offset grows by 2 for every bit, clear or set, so it stays matched to the
                    // bit position across word boundaries.
                    offset += 2;
                }
            }

            return null;
        }

        /// <summary>
        /// Built once by the static initializer before the segment constructor reads it. It is
        /// shared by every PrimeSieve, and nothing here changes its bits afterward.
        /// </summary>
        private static PrimeSieve smallSieve = new PrimeSieve();
    }

    /// <summary>
    /// Base of the RSA and DSA encoders. Each subclass checks the spec's runtime type in
    /// GetPublicEncoding and GetPrivateEncoding before wrapping it in a key object.
    /// </summary>
    internal abstract class KeyEncoder
    {
        public abstract PrivateKeyInfo GetPublicEncoding(DsaVerifierParams spec);
        public abstract PublicKeyInfo GetPrivateEncoding(DsaVerifierParams spec);
        /// <summary>
        /// Set from the constructor argument; ForAlgorithm passes null.
        /// </summary>
        protected string algorithm = null;

        protected KeyEncoder(string algorithm)
        {
            this.algorithm = algorithm;
        }

        public static KeyEncoder ForAlgorithm(string keyType)
        {
            return Create(keyType, null);
        }

        /// <summary>
        /// The match is exact and case-sensitive through string.Equals, so "rsa" throws, and a null
        /// keyType throws a NullReferenceException from the Equals call. algorithm is only
        /// forwarded to the chosen encoder's constructor.
        /// </summary>
        public static KeyEncoder Create(string keyType, string algorithm)
        {
            if (keyType.Equals("RSA"))
            {
                return new RsaKeyEncoder(algorithm);
            }

            if (keyType.Equals("DSA"))
            {
                return new DsaKeyEncoder(algorithm);
            }

            throw new Exception("Unknown private key algorithm: " + keyType);
        }
    }

    /// <summary>
    /// Holder of a modulus and public exponent with no setters. RsaKeyEncoder.GetPublicEncoding
    /// accepts only this type.
    /// </summary>
    internal sealed class RsaPublicKeySpec : DsaVerifierParams
    {
        private BigNumber modulus = null;
        private BigNumber exponent = null;

        public RsaPublicKeySpec(BigNumber modulus, BigNumber exponent)
        {
            this.modulus = modulus;
            this.exponent = exponent;
        }

        public BigNumber GetModulus()
        {
            return this.modulus;
        }

        public BigNumber GetExponent()
        {
            return this.exponent;
        }
    }

    /// <summary>
    /// Unsealed modulus and exponent pair. GetPrivateEncoding accepts it and its subclass
    /// RsaPrivateKeySpec.
    /// </summary>
    internal class RsaKeySpec : DsaVerifierParams
    {
        private BigNumber modulus = null;
        private BigNumber exponent = null;

        public RsaKeySpec(BigNumber modulus, BigNumber exponent)
        {
            this.modulus = modulus;
            this.exponent = exponent;
        }

        public BigNumber GetModulus()
        {
            return this.modulus;
        }

        public BigNumber GetExponent()
        {
            return this.exponent;
        }
    }

    /// <summary>
    /// Carries two modulus/exponent pairs: the first goes to the base RsaKeySpec and the second to
    /// these fields. GetModulus and GetExponent are hidden with new, not overridden, so the pair
    /// returned depends on the reference's static type. An RsaPrivateKeySpec reference gives the
    /// second pair; an RsaKeySpec reference gives the first.
    /// </summary>
    internal sealed class RsaPrivateKeySpec : RsaKeySpec
    {
        private BigNumber modulus = null;
        private BigNumber exponent = null;
        private BigNumber privateExponent = null;
        private BigNumber primeP = null;
        private BigNumber primeQ = null;
        private BigNumber crtCoefficient = null;

        /// <summary>
        /// keyModulus and keyExponent go to the base constructor; the other six values are stored
        /// here.
        /// </summary>
        public RsaPrivateKeySpec(BigNumber keyModulus, BigNumber modulus, BigNumber keyExponent, BigNumber exponent, BigNumber privateExponent, BigNumber primeP, BigNumber primeQ, BigNumber crtCoefficient) : base(keyModulus, keyExponent)
        {
            this.modulus = modulus;
            this.exponent = exponent;
            this.privateExponent = privateExponent;
            this.primeP = primeP;
            this.primeQ = primeQ;
            this.crtCoefficient = crtCoefficient;
        }

        public new BigNumber GetModulus()
        {
            return this.modulus;
        }

        public new BigNumber GetExponent()
        {
            return this.exponent;
        }

        public BigNumber GetPrivateExponent()
        {
            return this.privateExponent;
        }

        public BigNumber GetPrimeP()
        {
            return this.primeP;
        }

        public BigNumber GetPrimeQ()
        {
            return this.primeQ;
        }

        public BigNumber GetCrtCoefficient()
        {
            return this.crtCoefficient;
        }
    }

    internal sealed class RsaKeyEncoder : KeyEncoder
    {
        internal RsaKeyEncoder() : base(null)
        {
        }

        internal RsaKeyEncoder(string algorithm) : base(algorithm)
        {
        }

        public override PrivateKeyInfo GetPublicEncoding(DsaVerifierParams spec)
        {
            if (!(spec is RsaPublicKeySpec))
            {
                throw new Exception("KeySpec must be an RSA public key spec.");
            }

            return new RsaPublicKeyEncoding((RsaPublicKeySpec)spec);
        }

        /// <summary>
        /// The RsaKeySpec test admits both RsaKeySpec and RsaPrivateKeySpec. The subclass test must
        /// stay before the fallback return, or private specs would get the two-value wrapper too.
        /// </summary>
        public override PublicKeyInfo GetPrivateEncoding(DsaVerifierParams spec)
        {
            if (!(spec is RsaKeySpec))
            {
                throw new Exception("KeySpec must be an RSA public key spec.");
            }

            if (spec is RsaPrivateKeySpec)
            {
                return new RsaPrivateKeyEncoding((RsaPrivateKeySpec)spec);
            }

            return new RsaPublicKeyNullParamsEncoding((RsaKeySpec)spec);
        }

        /// <summary>
        /// Public-key wrapper holding only a modulus and exponent. Equals accepts any
        /// NativeDsaPublic with equal values.
        /// </summary>
        private sealed class RsaPublicKeyEncoding : NativeDsaPublic, PrivateKeyInfo, IKeyEncoding, IKeyValue
        {
            private BigNumber modulus = null;
            private BigNumber exponent = null;

            internal RsaPublicKeyEncoding(RsaPublicKeySpec spec)
            {
                this.modulus = spec.GetModulus();
                this.exponent = spec.GetExponent();
            }

            public BigNumber GetExponent()
            {
                return this.exponent;
            }

            public BigNumber GetModulus()
            {
                return this.modulus;
            }

            /// <summary>
            /// Builds a SubjectPublicKeyInfo-shaped structure from the inside out. First comes the
            /// algorithm identifier (the rsaEncryption OID with NULL parameters), written with 48,
            /// the DER SEQUENCE tag. Then a SEQUENCE of the two INTEGERs (tag 2), a BIT STRING (tag
            /// 3) around it, and an outer SEQUENCE.
            /// </summary>
            public byte[] GetEncoded()
            {
                Asn1Stream stream = new Asn1Stream();
                stream.WriteOid("1.2.840.113549.1.1.1");
                stream.WriteNull();
                byte[] algorithmId = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteBytes(this.modulus.rc(), 2);
                stream.WriteBytes(this.exponent.rc(), 2);
                stream.SetSequenceTag();
                byte[] keyBytes = stream.GetEncodedBytes();
                // A BIT STRING's content starts with the count of unused bits, so the key bytes
                // are shifted by one and byte 0 is set to 0.
                byte[] bitString = new byte[keyBytes.Length + 1];
                Array.Copy(keyBytes, 0, bitString, 1, keyBytes.Length);
                bitString[0] = 0;
                stream = new Asn1Stream();
                stream.WriteBytes(algorithmId, 48);
                stream.WriteBytes(bitString, 3);
                stream.SetSequenceTag();
                return stream.GetEncodedBytes();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Compares by value through the other key's getters. If the other key returns a null
            /// modulus or exponent, calling Equals on it throws.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is NativeDsaPublic))
                {
                    return false;
                }

                NativeDsaPublic other = (NativeDsaPublic)obj;
                return other.GetModulus().Equals(this.modulus) && other.GetExponent().Equals(this.exponent);
            }
        }

        /// <summary>
        /// Wrapper for the modulus and exponent of a plain RsaKeySpec. Equals matches any
        /// NativeDsaKey with the same two values.
        /// </summary>
        private sealed class RsaPublicKeyNullParamsEncoding : NativeDsaKey, PublicKeyInfo, IKeyEncoding, IKeyValue
        {
            private BigNumber modulus = null;
            private BigNumber exponent = null;

            internal RsaPublicKeyNullParamsEncoding(RsaKeySpec spec)
            {
                this.modulus = spec.GetModulus();
                this.exponent = spec.GetExponent();
            }

            public BigNumber GetExponent()
            {
                return this.exponent;
            }

            public BigNumber GetModulus()
            {
                return this.modulus;
            }

            public byte[] GetEncoded()
            {
                return null;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (!(obj is NativeDsaKey))
                {
                    return false;
                }

                NativeDsaKey other = (NativeDsaKey)obj;
                return other.GetModulus().Equals(this.modulus) && other.GetExponent().Equals(this.exponent);
            }
        }

        /// <summary>
        /// Private-key wrapper exposing eight values. Equals requires all eight to match another
        /// RsaPrivateCrtKey.
        /// </summary>
        private sealed class RsaPrivateKeyEncoding : RsaPrivateCrtKey, NativeDsaKey, PublicKeyInfo, IKeyEncoding, IKeyValue
        {
            private BigNumber modulus = null;
            private BigNumber exponent = null;
            private BigNumber privateExponent = null;
            private BigNumber primeP = null;
            private BigNumber primeQ = null;
            private BigNumber exponentP = null;
            private BigNumber exponentQ = null;
            private BigNumber crtCoefficient = null;

            /// <summary>
            /// The casts to RsaKeySpec select the base getters, so modulus and exponent come from
            /// the spec's first pair. The other six fields take, in order, the spec's GetModulus,
            /// GetExponent, GetPrivateExponent, GetPrimeP, GetPrimeQ and GetCrtCoefficient.
            /// </summary>
            internal RsaPrivateKeyEncoding(RsaPrivateKeySpec spec)
            {
                this.modulus = ((RsaKeySpec)spec).GetModulus();
                this.exponent = ((RsaKeySpec)spec).GetExponent();
                this.privateExponent = spec.GetModulus();
                this.primeP = spec.GetExponent();
                this.primeQ = spec.GetPrivateExponent();
                this.exponentP = spec.GetPrimeP();
                this.exponentQ = spec.GetPrimeQ();
                this.crtCoefficient = spec.GetCrtCoefficient();
            }

            public BigNumber GetPrivateExponent()
            {
                return this.privateExponent;
            }

            public BigNumber GetPrimeP()
            {
                return this.primeP;
            }

            public BigNumber GetPrimeQ()
            {
                return this.primeQ;
            }

            public BigNumber GetExponentP()
            {
                return this.exponentP;
            }

            public BigNumber GetExponentQ()
            {
                return this.exponentQ;
            }

            public BigNumber GetCrtCoefficient()
            {
                return this.crtCoefficient;
            }

            public BigNumber GetExponent()
            {
                return this.exponent;
            }

            public BigNumber GetModulus()
            {
                return this.modulus;
            }

            /// <summary>
            /// Produces a PKCS#8-shaped structure: version INTEGER 0, the same rsaEncryption
            /// algorithm identifier as the public form, then an OCTET STRING (tag 4). The OCTET
            /// STRING holds a SEQUENCE that opens with version 0 and lists the eight values as
            /// INTEGERs in the order written here. Changing that order changes what a reader of
            /// these bytes gets.
            /// </summary>
            public byte[] GetEncoded()
            {
                Asn1Stream stream = new Asn1Stream();
                stream.WriteOid("1.2.840.113549.1.1.1");
                stream.WriteNull();
                byte[] algorithmId = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteInt(0);
                stream.WriteBytes(this.modulus.rc(), 2);
                stream.WriteBytes(this.privateExponent.rc(), 2);
                stream.WriteBytes(this.exponent.rc(), 2);
                stream.WriteBytes(this.primeP.rc(), 2);
                stream.WriteBytes(this.primeQ.rc(), 2);
                stream.WriteBytes(this.exponentP.rc(), 2);
                stream.WriteBytes(this.exponentQ.rc(), 2);
                stream.WriteBytes(this.crtCoefficient.rc(), 2);
                stream.SetSequenceTag();
                byte[] keyBytes = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteInt(0);
                stream.WriteBytes(algorithmId, 48);
                stream.WriteBytes(keyBytes, 4);
                stream.SetSequenceTag();
                return stream.GetEncodedBytes();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (!(obj is RsaPrivateCrtKey))
                {
                    return false;
                }

                RsaPrivateCrtKey other = (RsaPrivateCrtKey)obj;
                return other.GetModulus().Equals(this.modulus) && other.GetPrivateExponent().Equals(this.privateExponent) && other.GetExponent().Equals(this.exponent) && other.GetPrimeP().Equals(this.primeP) && other.GetPrimeQ().Equals(this.primeQ) && other.GetExponentP().Equals(this.exponentP) && other.GetExponentQ().Equals(this.exponentQ) && other.GetCrtCoefficient().Equals(this.crtCoefficient);
            }
        }
    }

    /// <summary>
    /// Four-value holder accepted only by DsaKeyEncoder.GetPublicEncoding. DsaKeySpec has the same
    /// shape but is an unrelated type, so the two cannot be swapped.
    /// </summary>
    internal sealed class DsaPublicKeySpec : DsaVerifierParams
    {
        private BigNumber p = null;
        private BigNumber q = null;
        private BigNumber g = null;
        private BigNumber y = null;

        public DsaPublicKeySpec(BigNumber p, BigNumber q, BigNumber g, BigNumber y)
        {
            this.p = p;
            this.q = q;
            this.g = g;
            this.y = y;
        }

        public BigNumber GetP()
        {
            return this.p;
        }

        public BigNumber GetQ()
        {
            return this.q;
        }

        public BigNumber GetG()
        {
            return this.g;
        }

        public BigNumber GetY()
        {
            return this.y;
        }
    }

    internal sealed class DsaKeySpec : DsaVerifierParams
    {
        private BigNumber p = null;
        private BigNumber q = null;
        private BigNumber g = null;
        private BigNumber y = null;

        public DsaKeySpec(BigNumber p, BigNumber q, BigNumber g, BigNumber y)
        {
            this.p = p;
            this.q = q;
            this.g = g;
            this.y = y;
        }

        public BigNumber GetP()
        {
            return this.p;
        }

        public BigNumber GetQ()
        {
            return this.q;
        }

        public BigNumber GetG()
        {
            return this.g;
        }

        public BigNumber GetY()
        {
            return this.y;
        }
    }

    internal sealed class DsaKeyEncoder : KeyEncoder
    {
        internal DsaKeyEncoder() : base(null)
        {
        }

        internal DsaKeyEncoder(string algorithm) : base(algorithm)
        {
        }

        public override PrivateKeyInfo GetPublicEncoding(DsaVerifierParams spec)
        {
            if (!(spec is DsaPublicKeySpec))
            {
                throw new Exception("KeySpec must be a DSA public key spec.");
            }

            return new DsaPublicKeyEncoding((DsaPublicKeySpec)spec);
        }

        /// <summary>
        /// Only a DsaKeySpec passes; a DsaPublicKeySpec is rejected even though it has the same
        /// fields.
        /// </summary>
        public override PublicKeyInfo GetPrivateEncoding(DsaVerifierParams spec)
        {
            if (!(spec is DsaKeySpec))
            {
                throw new Exception("KeySpec must be a DSA public key spec.");
            }

            return new DsaPrivateKeyEncoding((DsaKeySpec)spec);
        }

        /// <summary>
        /// Inside DsaKeyEncoder this nested class shadows the outer DsaParameters, so the
        /// unqualified name means this class and global:: is needed for the outer type.
        /// </summary>
        private sealed class DsaParameters : global::DsaParameters
        {
            private BigNumber p = null;
            private BigNumber q = null;
            private BigNumber g = null;

            internal DsaParameters(BigNumber p, BigNumber q, BigNumber g)
            {
                this.p = p;
                this.q = q;
                this.g = g;
            }

            public BigNumber GetP()
            {
                return this.p;
            }

            public BigNumber GetQ()
            {
                return this.q;
            }

            public BigNumber GetG()
            {
                return this.g;
            }
        }

        private sealed class DsaPublicKeyEncoding : DsaPublicKey, IDsaKeyEncoding, PrivateKeyInfo, IKeyEncoding
        {
            private BigNumber publicValue = null;
            private global::DsaParameters parameters = null;

            /// <summary>
            /// The spec's first value becomes the public value, and its next three go to
            /// DsaParameters as its p, q and g.
            /// </summary>
            internal DsaPublicKeyEncoding(DsaPublicKeySpec spec)
            {
                this.publicValue = spec.GetP();
                this.parameters = new DsaParameters(spec.GetQ(), spec.GetG(), spec.GetY());
            }

            public BigNumber GetPublicValue()
            {
                return this.publicValue;
            }

            public global::DsaParameters GetParameters()
            {
                return parameters;
            }

            /// <summary>
            /// Builds the DSA parameters as three INTEGERs (p, q, g) wrapped with 48, the SEQUENCE
            /// tag. It pairs them with the id-dsa OID 1.2.840.10040.4.1 as the algorithm
            /// identifier. The public value INTEGER goes into a BIT STRING with a leading 0
            /// unused-bits byte, and both parts are wrapped in an outer SEQUENCE.
            /// </summary>
            public byte[] GetEncoded()
            {
                Asn1Stream stream = new Asn1Stream();
                stream.WriteBytes(parameters.GetP().rc(), 2);
                stream.WriteBytes(parameters.GetQ().rc(), 2);
                stream.WriteBytes(parameters.GetG().rc(), 2);
                byte[] parameterBytes = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteOid("1.2.840.10040.4.1");
                stream.WriteBytes(parameterBytes, 48);
                byte[] algorithmId = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteBytes(this.publicValue.rc(), 2);
                byte[] keyBytes = stream.GetEncodedBytes();
                byte[] bitString = new byte[keyBytes.Length + 1];
                Array.Copy(keyBytes, 0, bitString, 1, keyBytes.Length);
                bitString[0] = 0;
                stream = new Asn1Stream();
                stream.WriteBytes(algorithmId, 48);
                stream.WriteBytes(bitString, 3);
                stream.SetSequenceTag();
                return stream.GetEncodedBytes();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Equal when the other DsaPublicKey has the same p, q and g, read through its
            /// GetParameters, and the same public value.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is DsaPublicKey))
                {
                    return false;
                }

                DsaPublicKey other = (DsaPublicKey)obj;
                global::DsaParameters otherParameters = other.GetParameters();
                return otherParameters.GetP().Equals(parameters.GetP()) && otherParameters.GetQ().Equals(parameters.GetQ()) && otherParameters.GetG().Equals(parameters.GetG()) && other.GetPublicValue().Equals(this.publicValue);
            }
        }

        /// <summary>
        /// Built from its spec exactly as the public form is, but it encodes in the private-key
        /// layout and compares only with a DsaPrivateKey.
        /// </summary>
        private sealed class DsaPrivateKeyEncoding : DsaPrivateKey, IDsaKeyEncoding, PublicKeyInfo, IKeyEncoding
        {
            private BigNumber publicValue = null;
            private global::DsaParameters parameters = null;

            internal DsaPrivateKeyEncoding(DsaKeySpec spec)
            {
                this.publicValue = spec.GetP();
                this.parameters = new DsaParameters(spec.GetQ(), spec.GetG(), spec.GetY());
            }

            public BigNumber GetPublicValue()
            {
                return this.publicValue;
            }

            public global::DsaParameters GetParameters()
            {
                return parameters;
            }

            /// <summary>
            /// The parameters and algorithm identifier are built exactly as in the public form. The
            /// value INTEGER then goes into an OCTET STRING (tag 4) after a version INTEGER 0, not
            /// into a BIT STRING.
            /// </summary>
            public byte[] GetEncoded()
            {
                Asn1Stream stream = new Asn1Stream();
                stream.WriteBytes(parameters.GetP().rc(), 2);
                stream.WriteBytes(parameters.GetQ().rc(), 2);
                stream.WriteBytes(parameters.GetG().rc(), 2);
                byte[] parameterBytes = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteOid("1.2.840.10040.4.1");
                stream.WriteBytes(parameterBytes, 48);
                byte[] algorithmId = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteBytes(this.publicValue.rc(), 2);
                byte[] keyBytes = stream.GetEncodedBytes();
                stream = new Asn1Stream();
                stream.WriteInt(0);
                stream.WriteBytes(algorithmId, 48);
                stream.WriteBytes(keyBytes, 4);
                stream.SetSequenceTag();
                return stream.GetEncodedBytes();
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Equal when the other DsaPrivateKey has the same p, q, g and public value.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is DsaPrivateKey))
                {
                    return false;
                }

                DsaPrivateKey other = (DsaPrivateKey)obj;
                global::DsaParameters otherParameters = other.GetParameters();
                return otherParameters.GetP().Equals(parameters.GetP()) && otherParameters.GetQ().Equals(parameters.GetQ()) && otherParameters.GetG().Equals(parameters.GetG()) && other.GetPublicValue().Equals(this.publicValue);
            }
        }
    }
}
